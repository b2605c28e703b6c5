using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace SourceCode.SmartWizards.RegistrationTool
{
    /// <summary>
    /// Adds a SmartWizard category to the designer database, or renames one.
    /// </summary>
    public partial class Add_Category : Form
    {
        private string _connectionString = ConfigurationManager.AppSettings["ConnectionString"];
        private int _categoryId;

        public Add_Category()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the dialog on an existing category, which is renamed on OK.
        /// </summary>
        public Add_Category(int categoryId, string categoryName) : this()
        {
            _categoryId = categoryId;
            this.txtCategoryName.Text = categoryName;
            this.Text = "Edit Category";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = this.txtCategoryName.Text.Trim();

            if (name.Length == 0)
            {
                MessageBox.Show(Resource.Category_Error, Resource.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            try
            {
                using (var sqlConnection = new SqlConnection(_connectionString))
                {
                    sqlConnection.Open();
                    using (var sqlCommand = new SqlCommand("SELECT COUNT(*) FROM Designer.ProcessEventCategory WHERE Name = @Name AND Id <> @ID", sqlConnection))
                    {
                        sqlCommand.Parameters.AddWithValue("@Name", name);
                        sqlCommand.Parameters.AddWithValue("@ID", _categoryId);

                        if ((int)sqlCommand.ExecuteScalar() > 0)
                        {
                            MessageBox.Show(String.Format(Resource.DuplicateCategoryError, name), Resource.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                        sqlCommand.CommandText = _categoryId == 0
                            ? "INSERT INTO Designer.ProcessEventCategory (Name, [System]) VALUES (@Name, 0)"
                            : "UPDATE Designer.ProcessEventCategory SET Name = @Name WHERE Id = @ID";
                        sqlCommand.ExecuteNonQuery();
                    }
                }

                // The wizard dialog that opened this one selects the new category when it reloads
                // its list.
                var addWizard = this.Owner as Add_Wizard;
                if (addWizard != null)
                {
                    addWizard.categoryToSelect = name;
                }

                this.DialogResult = DialogResult.OK;
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message, Resource.SQL_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
