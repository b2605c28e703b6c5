using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace SourceCode.SmartWizards.RegistrationTool
{
    /// <summary>
    /// Lists the SmartWizard categories (non-system ones) of the designer database and adds,
    /// renames and deletes them.
    /// </summary>
    public partial class ManageCategories : Form
    {
        private string _connectionString = ConfigurationManager.AppSettings["ConnectionString"];

        public ManageCategories()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the grid with the categories.
        /// </summary>
        public void DisplayCategories()
        {
            using (var sqlConnection = new SqlConnection(_connectionString))
            {
                sqlConnection.Open();
                using (var sqlCommand = new SqlCommand("SELECT [Id], [Name] FROM Designer.ProcessEventCategory WHERE [System] = 0 ORDER BY [Name]", sqlConnection))
                {
                    using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                    {
                        var sqlDataTable = new DataTable();
                        sqlDataTable.Load(sqlDataReader);
                        dgvCategories.DataSource = sqlDataTable;
                    }
                }
            }
            btnEditCategory.Enabled = false;
            btnDeleteCategory.Enabled = false;
        }

        private void ManageCategories_Load(object sender, EventArgs e)
        {
            try
            {
                DisplayCategories();
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message, Resource.SQL_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        private void dgvCategories_SelectionChanged(object sender, EventArgs e)
        {
            // Renaming works on one category at a time; deleting on any selection.
            btnDeleteCategory.Enabled = dgvCategories.SelectedRows.Count > 0;
            btnEditCategory.Enabled = dgvCategories.SelectedRows.Count == 1;
        }

        private void btnAddCategory_Click(object sender, EventArgs e)
        {
            using (var addCategory = new Add_Category())
            {
                addCategory.ShowDialog(this);
            }
            RefreshCategories();
        }

        private void btnEditCategory_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dgvCategories.SelectedRows[0];
            using (var editCategory = new Add_Category((int)row.Cells["Id"].Value, row.Cells["Name"].Value.ToString()))
            {
                editCategory.ShowDialog(this);
            }
            RefreshCategories();
        }

        private void btnDeleteCategory_Click(object sender, EventArgs e)
        {
            var ids = new List<int>();
            foreach (DataGridViewRow row in dgvCategories.SelectedRows)
                ids.Add((int)row.Cells["Id"].Value);

            if (MessageBox.Show(Resource.Confirm_Categories_Delete, Resource.Confirm_Delete, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            try
            {
                using (var sqlConnection = new SqlConnection(_connectionString))
                {
                    sqlConnection.Open();
                    using (var sqlCommand = new SqlCommand("DELETE Designer.ProcessEventCategory WHERE Id = @ID AND [System] = 0", sqlConnection))
                    {
                        sqlCommand.Parameters.Add("@ID", SqlDbType.Int);
                        foreach (int id in ids)
                        {
                            sqlCommand.Parameters["@ID"].Value = id;
                            sqlCommand.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message, Resource.SQL_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            RefreshCategories();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshCategories();
        }

        private void RefreshCategories()
        {
            try
            {
                DisplayCategories();
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message, Resource.SQL_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
