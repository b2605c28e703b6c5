/*
 * Lists wizard rows from a SQL Server database in a read-only grid and lets the user add, edit,
 * delete or reload them. Load and Refresh call DisplayWizards, which checks the configured
 * connection string, runs a join query and binds the result to the grid, showing a placeholder
 * label when it is empty. Clicking a row header enables Edit and Delete, and clicking a cell
 * disables them. The add, edit and delete paths reload the grid and then disable both buttons, so
 * an action always starts from a fresh row-header click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace SourceCode.SmartWizards.RegistrationTool
{
    public partial class ManageWizards : Form
    {
        #region Variables

        /// <summary>
        /// Read from app settings when the form is created. If the key is absent this is null, and
        /// the first Contains call in IsValidSQLConnectionString throws a NullReferenceException,
        /// which Load and Refresh report before closing the form.
        /// </summary>
        private string _connectionString = ConfigurationManager.AppSettings["ConnectionString"];

        #endregion Variables

        #region Constructors

        public ManageWizards()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Events

        /// <summary>
        /// Handles the Click event of the btnAddWizard control.
        /// </summary>
        /// <param name="sender">Event caller.</param>
        /// <param name="e">System.EventArgs event data.</param>
        private void btnAddWizard_Click(object sender, EventArgs e)
        {
            try
            {
                // ShowDialog blocks until Add_Wizard closes, so the reload below sees whatever
                // that dialog saved.
                var awForm = new Add_Wizard();
                awForm.ShowDialog();
                DisplayWizards();
                btnDeleteWizard.Enabled = false;
                btnEditWizard.Enabled = false;
            }
            catch (SqlException error)
            {
                throw;
            }
            catch (Exception error)
            {
                throw;
            }
        }

        /// <summary>
        /// Handles the RowHeaderMouseClick event of the dgvWizards control.
        /// </summary>
        /// <param name="sender">Event caller.</param>
        /// <param name="e">System.Windows.Forms.DataGridViewCellMouseEventArgs event data.</param>
        private void dgvWizards_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Delete works on every selected row, but Edit reads only CurrentRow. For example,
            // selecting three rows by their headers leaves Delete on and turns Edit off.
            btnDeleteWizard.Enabled = true;
            btnEditWizard.Enabled = true;
            if (dgvWizards.SelectedRows.Count > 1)
            {
                btnEditWizard.Enabled = false;
            }
        }

        #endregion Events

        #region Methods

        /// <summary>
        /// Displays the wizards.
        /// </summary>
        public void DisplayWizards()
        {
            SqlConnection sqlConnection = null;
            SqlCommand sqlCommand = null;
            SqlDataReader sqlDataReader = null;
            DataTable sqlDataTable = null;

            try
            {
                // Throws MissingMemberException before any connection is opened when either
                // keyword is absent.
                IsValidSQLConnectionString(_connectionString);
                using (sqlConnection = new SqlConnection(_connectionString))
                {
                    sqlConnection.Open();

                    // Only rows with ExtendType 4 whose linked category has System = 0 are
                    // returned. Because of the inner joins, a wizard linked to two such categories
                    // appears twice.
                    using (sqlCommand =
                        new SqlCommand(
                            "SELECT PEE.[Id], PEE.[Name], PEE.[Description], PEE.[Image], PEE.[DropImage], PEE.[WizardImage], PEE.[TooltipImage], PEE.[Excluded], PEE.[ExtendType], PEE.[Scope], PEE.[SmartObjectMethodId], PEE.[ClientSide] FROM Designer.ProcessExtendedEvent AS PEE INNER JOIN Designer.ProcessEventCategoryEvent AS PECE ON PECE.ProcessEventId = PEE.Id INNER JOIN Designer.ProcessEventCategory AS PEC ON PECE.ProcessEventCategoryId = PEC.Id WHERE PEE.[ExtendType] = 4 AND PEC.System = 0",
                            sqlConnection))
                    {
                        sqlCommand.CommandType = CommandType.Text;

                        using (sqlDataReader = sqlCommand.ExecuteReader())
                        {
                            using (sqlDataTable = new DataTable())
                            {
                                if (sqlDataReader != null)
                                {
                                    sqlDataTable.Load(sqlDataReader);
                                    dgvWizards.DataSource = sqlDataTable;
                                    dgvWizards.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

                                    // AllowUserToAddRows is off, so the grid has no blank new-row
                                    // line and RowCount equals the number of rows loaded. Zero
                                    // rows shows the "No Wizards Loaded." label over the grid.
                                    if (dgvWizards.RowCount < 1)
                                    {
                                        lblNoWizards.Visible = true;
                                    }
                                    else
                                    {
                                        lblNoWizards.Visible = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (SqlException error)
            {
                throw;
            }
            catch (Exception error)
            {
                throw;
            }
        }

        /// <summary>
        /// Checks if the connection string is in the correct format.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        public void IsValidSQLConnectionString(string connectionString)
        {
            try
            {
                // These are plain case-sensitive substring tests. "data source=..." in lower case,
                // or the "Server=" form of the keyword, fails even if the string would open a
                // connection.
                if (!connectionString.Contains("Data Source"))
                {
                    throw new MissingMemberException(Resource.Error_InvalidSQLConnectionString + Environment.NewLine + _connectionString);
                }
                if (!connectionString.Contains("Initial Catalog"))
                {
                    throw new MissingMemberException(Resource.Error_InvalidSQLConnectionString + Environment.NewLine + _connectionString);
                }
            }
            catch (SqlException error)
            {
                throw;
            }
            catch (Exception error)
            {
                throw;
            }
        }

        #endregion Methods

        private void btnDeleteWizard_Click(object sender, EventArgs e)
        {
            SqlConnection sqlConnection = null;
            SqlCommand sqlCommand = null;

            try
            {
                // Row indexes are collected before any delete runs. The grid is not rebound until
                // after the loop, so each index still points at the same bound row when its Id is
                // read.
                var selectedrows = new List<int>();

                foreach (DataGridViewRow row in dgvWizards.SelectedRows)
                    selectedrows.Add(row.Index);

                if (
                    MessageBox.Show(Resource.Confirm_Wizards_Delete, Resource.Confirm_Delete, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    foreach (int row in selectedrows)
                    {
                        // A separate connection and command are opened for each selected row, so
                        // each delete commits on its own. If an SqlException occurs midway, the
                        // earlier rows stay deleted and the grid is not reloaded, because the
                        // catch only shows a message.
                        using (sqlConnection = new SqlConnection(_connectionString))
                        {
                            sqlConnection.Open();
                            using (sqlCommand = new SqlCommand("DELETE Designer.ProcessExtendedEvent WHERE Id = @ID", sqlConnection))
                            {
                                sqlCommand.Parameters.Add("@ID", SqlDbType.Int);
                                // The key is taken from the bound "Id" column, which the
                                // DisplayWizards query selects as PEE.[Id].
                                sqlCommand.Parameters["@ID"].Value = dgvWizards.Rows[row].Cells["Id"].Value;
                                sqlCommand.ExecuteNonQuery();

                                using (var dlgWizard = new Add_Wizard())
                                {
                                    dlgWizard.GetCategories();
                                }
                            }
                        }

                       
                    }
                    DisplayWizards();
                    btnDeleteWizard.Enabled = false;
                    btnEditWizard.Enabled = false;
                }
            }
            catch (SqlException error)
            {
                // Only SqlException is handled here; any other exception leaves this handler.
                MessageBox.Show(error.Message, Resource.SQL_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgvWizards_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Any cell click disables both buttons, even in a row that is already selected, so
            // enabling them requires a row-header click.
            btnDeleteWizard.Enabled = false;
            btnEditWizard.Enabled = false;
        }

        private void btnEditWizard_Click(object sender, EventArgs e)
        {
            try
            {
                var awForm = new Add_Wizard {Text = "Edit Wizard"};
                // CurrentRow is the row of the grid's current cell, which a header click moves to
                // that row. The Id is converted through its string form to an int for LoadWizard.
                awForm.LoadWizard(int.Parse(dgvWizards.CurrentRow.Cells["Id"].Value.ToString()));
                // Turns the edit bitmap resource into an Icon through a Windows icon handle, so
                // the dialog's title bar shows the edit image instead of the default icon.
                var icon = new Bitmap(Properties.Resources.EditSmartWizard16);
                var iconHandle = icon.GetHicon();
                var fromHandleIcon = Icon.FromHandle(iconHandle);
                awForm.Icon = fromHandleIcon;
                awForm.ShowDialog();
                // Reloads after the dialog closes so edits appear, then disables the buttons
                // because the rebound grid has had no new header click.
                DisplayWizards();
                btnDeleteWizard.Enabled = false;
                btnEditWizard.Enabled = false;
            }
                // SQL Exception
            catch (SqlException error)
            {
                MessageBox.Show(error.Message, Resource.SQL_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, Resource.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnEditCategory_Click(object sender, EventArgs e)
        {
            // The grid is not reloaded afterwards, so changes to categories show up only after
            // Refresh or the next add, edit or delete.
            var newCategory = new ManageCategories();
            newCategory.ShowDialog();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {

            try
            {
                DisplayWizards();
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message, Resource.SQL_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Program passes this form to Application.Run, so closing it here ends the
                // application.
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        private void ManageWizards_Activated(object sender, EventArgs e)
        {
            // Only repaints the grid with its current data; it does not query the database.
            dgvWizards.Refresh();
        }

        private void ManageWizards_Load(object sender, EventArgs e)
        {
            try
            {
                // The first load happens here rather than in the constructor. A failure therefore
                // shows a message and closes the form instead of throwing out of construction.
                DisplayWizards();
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message, Resource.SQL_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }
    }
}
