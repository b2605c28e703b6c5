/*
 * Collects the settings for one wizard entry in a dialog and writes them to the designer database,
 * either as a new entry or as an update of an existing one. btnUpload_Click loads a layout XML
 * file, and isXmlValid checks it against a schema. btnAcceptChanges_Click then checks every input,
 * builds the event XML from the template resource with the layout embedded, and calls InjectXml or
 * UpdateWizard, depending on whether LoadWizard ran first. GetCategories fills the category combo
 * and the name-to-id map that both save paths use. A successful save closes the form through
 * DisposeData.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Data.SqlClient;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Windows.Forms;
using System.Xml.Schema;

namespace SourceCode.SmartWizards.RegistrationTool
{
    public partial class Add_Wizard : Form
    {
        private int _wizardId;
        /// <summary>
        /// Set only by LoadWizard; btnAcceptChanges_Click reads it to choose UpdateWizard over
        /// InjectXml.
        /// </summary>
        private bool isUpdate;
        private string _wizardDisplayName = string.Empty;
        private string _wizardName = string.Empty;
        private string _wizardDescription = string.Empty;
        private string _wizardPath = string.Empty;
        private string _dropImage = string.Empty;
        private string _wizardImage = string.Empty;
        /// <summary>
        /// Parsed layout root. isXmlValid sets it on upload, and btnAcceptChanges_Click parses it
        /// again from txtLayout before saving, so the saved layout is whatever the text box holds
        /// at that moment.
        /// </summary>
        private XElement _wizardLayout;
        /// <summary>
        /// Full event document built from the template resource. In edit mode LoadWizard fills it
        /// from the stored row, but btnAcceptChanges_Click replaces it with a fresh copy of the
        /// template before saving.
        /// </summary>
        private XElement _wizardEventXml;
        /// <summary>
        /// Read once per form instance from the appSettings key "ConnectionString". Every database
        /// method builds its connection from this string.
        /// </summary>
        private string _connectionString = System.Configuration.ConfigurationManager.AppSettings["ConnectionString"];
        /// <summary>
        /// Shared by all database methods. Each method assigns a new connection and command here,
        /// so a nested call such as GetCategories inside LoadWizard replaces the caller's objects.
        /// </summary>
        private SqlConnection sqlCon;
        private SqlCommand sqlCommand;
        private Add_Category addCategory;
        /// <summary>
        /// Category name found by LoadWizard for the stored link. btnAcceptChanges_Click uses it to
        /// restore the combo selection when the combo has none.
        /// </summary>
        private string _selectedItem = string.Empty;
        /// <summary>
        /// Maps category name to id. It is never cleared, so it keeps growing across GetCategories
        /// calls. When two rows share a name, the first id read is kept.
        /// </summary>
        private Dictionary<string, int> category = new Dictionary<string, int>();
        /// <summary>
        /// Front-end codes stored for the loaded entry, lowercased, for example "forms" for a
        /// stored "Forms". UpdateWizard compares the checkboxes with this list to decide what to
        /// insert or delete.
        /// </summary>
        private List<string> eventTypes = new List<string>();
        private string categorySelected = string.Empty;
        
        /// <summary>
        /// Initialize class.
        /// </summary>
        public Add_Wizard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Category name that GetCategories selects after it refills the combo. Set it before the
        /// form loads for it to take effect on the first fill.
        /// </summary>
        public string categoryToSelect
        {
            get
            {
                return categorySelected;
            }
            set
            {
                categorySelected = value;
            }
        }
        /// <summary>
        /// Retrieves the file path and the file data from the file system.
        /// </summary>
        /// <param name="sender">The object which fires the event.</param>
        /// <param name="e">The event arguments.</param>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd;
            Stream fileStream;
            StreamReader streamReader;

            try
            {
                // Reads a layout file chosen by the user into txtLayout and then checks it against
                // the schema.
                if (btnUpload.Enabled)
                {
                    using (ofd = new OpenFileDialog())
                    {
                        ofd.DefaultExt = "*.xml";
                        ofd.Filter = "XML Document (*.xml)|*.xml";

                        // If the dialog is cancelled, FileName stays empty and the block below is
                        // skipped.
                        ofd.ShowDialog();

                        if(ofd.FileName != "")
                        {
                            // This test is case-sensitive, so a file named "LAYOUT.XML" is
                            // rejected with the incorrect-file message even though the dialog
                            // filter shows it.
                            if (ofd.FileName.EndsWith(".xml"))
                            {
                                using (fileStream = ofd.OpenFile())
                                {
                                    using (streamReader = new StreamReader(fileStream))
                                    {
                                        txtLayout.Text = streamReader.ReadToEnd();
                                        // If validation fails, isXmlValid empties txtLayout, and
                                        // the empty-field check in btnAcceptChanges_Click then
                                        // blocks the save. A parse failure is rethrown and lands
                                        // in the catch below.
                                        this.isXmlValid();
                                    }
                                }
                            }
                            else
                            {
                                MessageBox.Show(String.Format(Resource.IncorrectFile_Message, ".xml"), Resource.IncorrectFile);
                            }
                        }
                    }
                }
            }
            catch (IOException ex)
            {
                MessageBox.Show(ex.Message, "Error Occured");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Occured");
            }
            finally
            {
                ofd = null;
                fileStream = null;
                streamReader = null;
            }
        }
        
        /// <summary>
        /// Takes the user entered properties for the form and then stores the user input into local variables.
        /// The local variables are stored into the database ProcessExtendedEvent table.
        /// </summary>
        /// <param name="sender">The object which fires the event.</param>
        /// <param name="e">The event arguments.</param>
        private void btnAcceptChanges_Click(object sender, EventArgs e)
        {
            // If the Load handler runs after LoadWizard, GetCategories clears the combo and its
            // selection. This puts the loaded category back before the required-field check reads
            // SelectedItem.
            if(!String.IsNullOrEmpty(_selectedItem) && this.cmbCategory.SelectedItem == null)
            {
                this.cmbCategory.SelectedItem = _selectedItem;
                this.cmbCategory.Select();
            }

            // All seven text fields and a category selection are required. A single empty field
            // shows the generic error and stops before anything is parsed or saved.
            if(String.IsNullOrEmpty(this.txtDisplayName.Text) || String.IsNullOrEmpty(this.txtWizardName.Text) || String.IsNullOrEmpty(this.txtWizardDescription.Text)
                || String.IsNullOrEmpty(this.txtLayout.Text) || String.IsNullOrEmpty(this.txtWizardPath.Text) || String.IsNullOrEmpty(this.txtDropImage.Text)
                || String.IsNullOrEmpty(this.txtWizardImage.Text) || this.cmbCategory.SelectedItem == null)
            {
                MessageBox.Show(Resource.Error_Message, Resource.Wizard_Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The template path must name an existing directory on this machine; only the folder
            // is checked, not its contents.
            if (!checkPathExists())
            {
                MessageBox.Show(String.Format(Resource.Incorrect_Path_Error, this.txtWizardPath.Text), Resource.Incorrect_Path, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            _wizardDisplayName = this.txtDisplayName.Text;
            _wizardName = this.txtWizardName.Text;
            _wizardDescription = this.txtWizardDescription.Text;
            _wizardPath = this.txtWizardPath.Text;
            _dropImage = this.txtDropImage.Text;
            _wizardImage = this.txtWizardImage.Text;

            try
            {
                // Both parses happen on each click, so a layout edited or reloaded since upload is
                // picked up. In edit mode the stored event XML is rebuilt from the template rather
                // than modified.
                _wizardLayout = XElement.Parse(this.txtLayout.Text);
                _wizardEventXml = XElement.Parse(Resource.EventXml);

                // The name attribute gets the wizard name with every space removed. For example,
                // "Leave Request Wizard" becomes "LeaveRequestWizard". LoadWizard later shows this
                // stripped value in txtWizardName.
                if (_wizardName.Contains(" "))
                {
                    _wizardEventXml.Attribute("name").Value = _wizardName.Replace(" ", "");
                }
                else
                {
                    _wizardEventXml.Attribute("name").Value = _wizardName;
                }

                _wizardEventXml.Attribute("description").Value = _wizardDescription;

                // The layout root must have a direct WizardPages child. Without one,
                // XPathSelectElement returns null, and the resulting NullReferenceException is
                // shown by the catch below.
                foreach (XElement xel in _wizardLayout.XPathSelectElement("WizardPages").Elements())
                {
                    // Each child of WizardPages must carry a Name attribute. For a page named
                    // "Start", the generated uiXml path ends in WizardPage[@Name='Start'].
                    string pageName = xel.Attribute("Name").Value;
                    
                    XElement page = new XElement("Page", "SourceCode.WebDesigner.Designer.Events.SmartWizard.SmartWizardPage");
                    XAttribute pageUiXml = new XAttribute("uiXml", "Event/EventItemProperties/Property/Value/SmartWizard/WizardPages/WizardPage[@Name='" + pageName + "']");
                    page.Add(pageUiXml);
                    // One Page element is appended to the template's Pages list for each layout
                    // page, in document order, so page order in the event follows the layout file.
                    _wizardEventXml.XPathSelectElement("EventPageDetails/SilverlightWizard/Pages").Add(page);
                }

                _wizardEventXml.XPathSelectElement("EventPageDetails/DropImage").Value = _dropImage;
                _wizardEventXml.XPathSelectElement("EventPageDetails/WizardImage").Value = _wizardImage;
                // The parsed layout element itself is embedded under the WizardXML property.
                // LoadWizard reads it back from Value/SmartWizard, so a layout whose root has
                // another name is saved but not shown again by LoadWizard.
                _wizardEventXml.XPathSelectElement("EventItemProperties/Property[Name='WizardXML']/Value").Add(_wizardLayout);
                _wizardEventXml.XPathSelectElement("EventItemProperties/Property[Name='WizardPath']/Value").Value = _wizardPath;

                // Non-SQL errors thrown inside InjectXml or UpdateWizard, such as a category name
                // missing from the map, reach the general catch below.
                if (!isUpdate)
                {
                    this.InjectXml();
                }
                else
                {
                    this.UpdateWizard();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// Method clears variables and destroys class.
        /// </summary>
        private void DisposeData()
        {
            // Called only after a successful save. It clears the built XML and some input copies,
            // then closes the dialog.
            _wizardName = string.Empty;
            _wizardDescription = string.Empty;
            _wizardPath = string.Empty;
            _wizardLayout = null;
            _wizardEventXml = null;
            this.Close();
        }

        /// <summary>
        /// Inserts a new entry: the event row first, then its category link, then one front-end row
        /// per checked box. The statements run one after another with no transaction, so rows
        /// written before a failure stay in place.
        /// </summary>
        private void InjectXml()
        {
            try
            {
                sqlCon = new SqlConnection();
                sqlCon.ConnectionString = _connectionString;
                sqlCommand = new SqlCommand();
                sqlCommand.Connection = sqlCon;

                // @WizardName takes the display name, not the space-stripped wizard name. The
                // stripped name appears only inside the event XML.
                sqlCommand.Parameters.AddWithValue("@WizardName", _wizardDisplayName);
                sqlCommand.Parameters.AddWithValue("@WizardDescription", _wizardDescription);
                sqlCommand.Parameters.AddWithValue("@WizardXml", _wizardEventXml.ToString());
                sqlCommand.Parameters.AddWithValue("@DropImage", _dropImage);
                sqlCommand.Parameters.AddWithValue("@WizardImage", _wizardImage);

                // OUTPUT returns the new identity value, so ExecuteScalar below yields the id
                // directly. The 32-pixel image name fills Image, DropImage and TooltipImage, while
                // Xsl gets an empty string and the remaining columns get literal constants.
                sqlCommand.CommandText = @"INSERT INTO Designer.ProcessExtendedEvent
                                           (Name, Description, Xml, Image, Xsl, DropImage, WizardImage, TooltipImage, Excluded, SmartObjectMethodId, ExtendType)
                                           OUTPUT [INSERTED].[Id]
                                           VALUES (@WizardName, @WizardDescription, @WizardXml,
                                           @DropImage, N'', @DropImage, @WizardImage, @DropImage, 0, 0, 4)";

                sqlCon.Open();
                // The cast requires the Id column to come back as an int; any other type throws
                // InvalidCastException.
                int extendedEventId = (int)sqlCommand.ExecuteScalar();

                // The parameters from the first insert stay on the command. The later statements
                // only reference @ID and @CategoryID, which are added here.
                sqlCommand.Parameters.Add("@ID", SqlDbType.Int);
                sqlCommand.Parameters["@ID"].Value = extendedEventId;

                sqlCommand.Parameters.Add("@CategoryID", SqlDbType.Int);
                // The combo text must be a key in the category map; a name typed into the combo
                // but missing from the map throws KeyNotFoundException.
                sqlCommand.Parameters["@CategoryID"].Value = category[cmbCategory.SelectedItem.ToString()];

                sqlCommand.CommandText = @"INSERT INTO Designer.ProcessEventCategoryEvent
                                         (ProcessEventCategoryId, ProcessEventId)
                                         VALUES (@CategoryID, @ID)";
                sqlCommand.ExecuteNonQuery();

                // Each checked box adds one ProcessEventType row with its own front-end code.
                // Unchecked boxes add nothing, so an entry can have zero rows.
                if (this.chbDocument.Checked)
                {
                    sqlCommand.CommandText = @"INSERT INTO Designer.ProcessEventType (FrontEnd, ProcessEventId)" + 
                                             "VALUES (N'document', @ID)";
                    sqlCommand.ExecuteNonQuery();
                }

                if (this.chbList.Checked)
                {
                    sqlCommand.CommandText = @"INSERT INTO Designer.ProcessEventType (FrontEnd, ProcessEventId)" + 
                                            "VALUES (N'list', @ID)";
                    sqlCommand.ExecuteNonQuery();
                }

                if (this.chbInfo.Checked)
                {
                    sqlCommand.CommandText = @"INSERT INTO Designer.ProcessEventType (FrontEnd, ProcessEventId)" + 
                                             "VALUES (N'infopath', @ID)";
                    sqlCommand.ExecuteNonQuery();
                }

                if (this.chbForms.Checked)
                {
                    sqlCommand.CommandText = @"INSERT INTO Designer.ProcessEventType (FrontEnd, ProcessEventId)" + 
                                                "VALUES (N'Forms', @ID)";
                    sqlCommand.ExecuteNonQuery();
                }

                if (this.chbSharePoint2013.Checked)
                {
                    sqlCommand.CommandText = @"INSERT INTO Designer.ProcessEventType (FrontEnd, ProcessEventId)" +
                                                "VALUES (N'FormsSP', @ID)";
                    sqlCommand.ExecuteNonQuery();
                }

                sqlCon.Close();

                // The form closes only when every statement succeeded. After a SqlException the
                // dialog stays open with its inputs intact.
                this.DisposeData();
            }
            catch(SqlException ex)
            {
                MessageBox.Show(ex.Message, Resource.SQL_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Add_Wizard_Load(object sender, EventArgs e)
        {
            this.GetCategories();
        }

        /// <summary>
        /// Refills the combo with non-system category names in sorted order, then selects
        /// categoryToSelect when it matches an item. The combo is also re-enabled on every call.
        /// </summary>
        public void GetCategories()
        {
            List<string> ctgry = new List<string>();

            try
            {
                this.cmbCategory.Items.Clear();
                this.cmbCategory.Enabled = true;
                sqlCon = new SqlConnection();
                sqlCon.ConnectionString = _connectionString;
                sqlCommand = new SqlCommand();
                sqlCommand.Connection = sqlCon;

                sqlCommand.CommandText = @"SELECT [Id], [Name] FROM ProcessEventCategory WHERE [System] = 0";

                sqlCon.Open();
                SqlDataReader reader = sqlCommand.ExecuteReader();

                while (reader.Read())
                {
                    // A name already in the map keeps its first id. The same name is still added
                    // to the combo list, so duplicate names appear twice.
                    if (!category.ContainsKey(reader["Name"].ToString()))
                    {
                        category.Add(reader["Name"].ToString(), int.Parse(reader["Id"].ToString()));
                    }

                    ctgry.Add(reader.GetString(1));
                }

                reader.Close();
                sqlCon.Close();

                // The default string sort orders names alphabetically, so combo order does not
                // follow the order of the query results.
                ctgry.Sort();
                
                foreach (string item in ctgry)
                {
                    this.cmbCategory.Items.Add(item);
                }

                cmbCategory.SelectedItem = categoryToSelect;
                cmbCategory.Select();
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message, Resource.SQL_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnAddCategory_Click(object sender, EventArgs e)
        {
            // Shows the category dialog modally. Clearing the checkbox afterwards fires
            // chbNewCategory_CheckedChanged, which re-enables the combo; GetCategories then
            // reloads the list so a newly created category can be chosen.
            this.addCategory = new Add_Category();
            this.addCategory.ShowDialog(this);
            this.chbNewCategory.Checked = false;
            this.GetCategories();
        }

        /// <summary>
        /// Switches the form to edit mode and fills every control from the stored entry, its
        /// front-end rows and its category link. In edit mode, btnAcceptChanges_Click calls
        /// UpdateWizard instead of InjectXml.
        /// </summary>
        public void LoadWizard(int wizardId)
        {
            try
            {
                isUpdate = true;
                _wizardId = wizardId;
                sqlCon = new SqlConnection();
                sqlCon.ConnectionString = _connectionString;
                sqlCommand = new SqlCommand();
                sqlCommand.Connection = sqlCon;

                sqlCommand.Parameters.Add("@ID", SqlDbType.Int);
                sqlCommand.Parameters["@ID"].Value = _wizardId;

                sqlCommand.CommandText = @"SELECT [Id], [Name], [Description], [Xml], [Image], [Xsl], [DropImage], [WizardImage], [TooltipImage], [Excluded], [ExtendType], [Scope], [SmartObjectMethodId], [ClientSide] FROM Designer.ProcessExtendedEvent WHERE Id = @ID";

                sqlCon.Open();
                SqlDataReader sqlReader = sqlCommand.ExecuteReader();

                // If no row has this id, the loop body never runs and the text fields stay as they
                // were.
                while (sqlReader.Read())
                {
                    this.txtDisplayName.Text = sqlReader["Name"].ToString();
                    this.txtWizardDescription.Text = sqlReader["Description"].ToString();
                    this.txtDropImage.Text = sqlReader["DropImage"].ToString();
                    this.txtWizardImage.Text = sqlReader["WizardImage"].ToString();
                    _wizardEventXml = XElement.Parse(sqlReader["Xml"].ToString());
                    this.txtWizardName.Text = _wizardEventXml.Attribute("name").Value;
                    // Shows only the embedded SmartWizard element, which is what
                    // btnAcceptChanges_Click embeds again on save.
                    this.txtLayout.Text = _wizardEventXml.XPathSelectElement("EventItemProperties/Property[Name='WizardXML']/Value/SmartWizard").ToString();
                    this.txtWizardPath.Text = _wizardEventXml.XPathSelectElement("EventItemProperties/Property[Name='WizardPath']/Value").Value;
                }

                sqlReader.Close();

                sqlCommand.CommandText = @"SELECT [ProcessEventId], [FrontEnd] FROM Designer.ProcessEventType WHERE ProcessEventId = @ID";

                sqlReader = sqlCommand.ExecuteReader();

                while (sqlReader.Read())
                {
                    string type = sqlReader.GetString(1);
                    // Codes are lowercased before they are stored and matched, so a stored
                    // "FormsSP" checks the last box and is recorded as "formssp". Codes not listed
                    // in the switch are recorded but tick no box.
                    eventTypes.Add(type.ToLower());

                    switch (type.ToLower())
                    {
                        case "document":
                            this.chbDocument.Checked = true;
                            break;

                        case "list":
                            this.chbList.Checked = true;
                            break;

                        case "infopath":
                            this.chbInfo.Checked = true;
                            break;

                        case "forms":
                            this.chbForms.Checked = true;
                            break;

                        case "formssp":
                            this.chbSharePoint2013.Checked = true;
                            break;
                    }
                }

                sqlReader.Close();

                sqlCommand.CommandText = @"SELECT [ProcessEventCategoryId], [ProcessEventId] FROM ProcessEventCategoryEvent WHERE ProcessEventId = @ID";

                // ExecuteScalar returns the first column of the first row; with no category link
                // it returns null and no category is selected.
                int? categoryId = sqlCommand.ExecuteScalar() as int?;
                sqlCon.Close();
                // GetCategories opens its own connection in sqlCon and fills the name-to-id map
                // that the loop below searches.
                this.GetCategories();

                foreach (KeyValuePair<string, int> s in category)
                {
                    // A null categoryId never equals an int, so an entry with no category link
                    // leaves _selectedItem empty. With duplicate ids, the last matching name wins.
                    if (s.Value == categoryId)
                    {
                        _selectedItem = s.Key;
                        this.cmbCategory.SelectedItem = _selectedItem;
                    }
                }

                sqlCon.Close();
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message, Resource.SQL_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the edited fields back to the row for _wizardId, re-points its category link,
        /// then adds or removes front-end rows only for boxes whose state differs from the loaded
        /// list.
        /// </summary>
        public void UpdateWizard()
        {
            try
            {
                sqlCon = new SqlConnection();
                sqlCon.ConnectionString = _connectionString;
                sqlCommand = new SqlCommand();
                sqlCommand.Connection = sqlCon;

                sqlCommand.Parameters.AddWithValue("@WizardName", _wizardDisplayName);
                sqlCommand.Parameters.AddWithValue("@WizardDescription", _wizardDescription);
                sqlCommand.Parameters.AddWithValue("@WizardXml", _wizardEventXml.ToString());
                sqlCommand.Parameters.AddWithValue("@DropImage", _dropImage);
                sqlCommand.Parameters.AddWithValue("@WizardImage", _wizardImage);
                sqlCommand.Parameters.Add("@ID", SqlDbType.Int);
                sqlCommand.Parameters["@ID"].Value = _wizardId;

                // As on insert, the 32-pixel image name goes into Image, DropImage and
                // ToolTipImage.
                sqlCommand.CommandText = @"UPDATE Designer.ProcessExtendedEvent
                                         SET Name = @WizardName, Description = @WizardDescription, Xml = @WizardXml,
                                         Image = @DropImage, DropImage = @DropImage, WizardImage = @WizardImage, ToolTipImage = @DropImage
                                         WHERE Id = @ID";

                sqlCon.Open();
                sqlCommand.ExecuteNonQuery();

                sqlCommand.Parameters.Add("@CategoryID", SqlDbType.Int);
                sqlCommand.Parameters["@CategoryID"].Value = category[cmbCategory.SelectedItem.ToString()];

                // This only updates an existing link row. If the entry has no category link, zero
                // rows change and none is created.
                sqlCommand.CommandText = @"UPDATE Designer.ProcessEventCategoryEvent
                                         SET ProcessEventCategoryId = @CategoryID
                                         WHERE ProcessEventId = @ID";
                sqlCommand.ExecuteNonQuery();

                // Each box is compared with eventTypes. For example, if "document" and "forms"
                // were loaded and the user ticks Lists and clears Forms, one 'list' row is
                // inserted and the 'Forms' row is deleted, while 'document' is left alone.
                if (this.chbDocument.Checked && !eventTypes.Contains("document"))
                {
                    sqlCommand.CommandText = @"INSERT INTO Designer.ProcessEventType
                                             (FrontEnd, ProcessEventId)
                                             VALUES (N'document', @ID)";
                    sqlCommand.ExecuteNonQuery();
                }
                else if (!this.chbDocument.Checked && eventTypes.Contains("document"))
                {
                    sqlCommand.CommandText = @"DELETE ProcessEventType WHERE ProcessEventId = @ID AND FrontEnd = N'document';";
                    sqlCommand.ExecuteNonQuery();
                }

                if (this.chbList.Checked && !eventTypes.Contains("list"))
                {
                    sqlCommand.CommandText = @"INSERT INTO Designer.ProcessEventType
                                             (FrontEnd, ProcessEventId)
                                             VALUES (N'list', @ID)";
                    sqlCommand.ExecuteNonQuery();
                }
                else if (!this.chbList.Checked && eventTypes.Contains("list"))
                {
                    sqlCommand.CommandText = @"DELETE Designer.ProcessEventType WHERE ProcessEventId = @ID AND FrontEnd = N'list';";
                    sqlCommand.ExecuteNonQuery();
                }

                if (this.chbInfo.Checked && !eventTypes.Contains("infopath"))
                {
                    sqlCommand.CommandText = @"INSERT INTO Designer.ProcessEventType
                                             (FrontEnd, ProcessEventId)
                                             VALUES (N'infopath', @ID)";
                    sqlCommand.ExecuteNonQuery();
                }
                else if (!this.chbInfo.Checked && eventTypes.Contains("infopath"))
                {
                    sqlCommand.CommandText = @"DELETE Designer.ProcessEventType WHERE ProcessEventId = @ID AND FrontEnd = N'infopath';";
                    sqlCommand.ExecuteNonQuery();
                }

                if (this.chbForms.Checked && !eventTypes.Contains("forms"))
                {
                    sqlCommand.CommandText = @"INSERT INTO Designer.ProcessEventType
                                             (FrontEnd, ProcessEventId)
                                             VALUES (N'Forms', @ID)";
                    sqlCommand.ExecuteNonQuery();
                }
                else if (!this.chbForms.Checked && eventTypes.Contains("forms"))
                {
                    sqlCommand.CommandText = @"DELETE Designer.ProcessEventType WHERE ProcessEventId = @ID AND FrontEnd = N'Forms'";
                    sqlCommand.ExecuteNonQuery();
                }

                if (this.chbSharePoint2013.Checked && !eventTypes.Contains("formssp"))
                {
                    sqlCommand.CommandText = @"INSERT INTO Designer.ProcessEventType
                                             (FrontEnd, ProcessEventId)
                                             VALUES (N'FormsSP', @ID)";
                    sqlCommand.ExecuteNonQuery();
                }
                else if (!this.chbSharePoint2013.Checked && eventTypes.Contains("formssp"))
                {
                    sqlCommand.CommandText = @"DELETE Designer.ProcessEventType WHERE ProcessEventId = @ID AND FrontEnd = N'FormsSP'";
                    sqlCommand.ExecuteNonQuery();
                }

                sqlCon.Close();
                this.DisposeData();
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message, Resource.SQL_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Picks the 32x32 image. Only the bare file name is kept, for example "icon.png" from
        /// "C:\img\icon.png", so the directory is not stored.
        /// </summary>
        private void btnBrowseImage32_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.DefaultExt = "*.png";
                ofd.Filter = "PNG Files (*.png)|*.png";

                ofd.ShowDialog();

                if (ofd.FileName != "")
                {
                    // The extension test is case-sensitive, so a name ending in ".PNG" gets the
                    // incorrect-file message.
                    if (ofd.FileName.EndsWith(".png"))
                    {
                        Bitmap imageSize = new Bitmap(ofd.FileName);
                        // For a bitmap, PhysicalDimension is its pixel size, so the width and
                        // height must both be exactly 32.
                        Size size = imageSize.PhysicalDimension.ToSize();

                        if (size.Width != 32 || size.Height != 32)
                        {
                            MessageBox.Show(Resource.ImageError32);
                        }
                        else
                        {
                            this.txtDropImage.Text = ofd.SafeFileName;
                        }
                    }
                    else
                    {
                        MessageBox.Show(String.Format(Resource.IncorrectFile_Message, ".png"), Resource.IncorrectFile);
                    }
                }
            }
            catch (IOException ex)
            {
                // Only IOException is caught here. Other exceptions, such as one raised by Bitmap
                // for a file it cannot read as an image, are not handled in this method.
                MessageBox.Show(ex.Message, "Error Occured");
            }
        }

        /// <summary>
        /// Same flow as btnBrowseImage32_Click for the 64x64 image. The result goes into
        /// txtWizardImage, and a wrong size shows ImageError64.
        /// </summary>
        private void btnBrowseImage64_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.DefaultExt = "*.png";
                ofd.Filter = "PNG Files (*.png)|*.png";

                ofd.ShowDialog();

                if (ofd.FileName != "" && ofd.FileName.EndsWith(".png"))
                {
                    if (ofd.FileName.EndsWith(".png"))
                    {
                        Bitmap imageSize = new Bitmap(ofd.FileName);
                        Size size = imageSize.PhysicalDimension.ToSize();

                        // A 64x32 image fails this check because both dimensions must be exactly
                        // 64.
                        if (size.Width != 64 || size.Height != 64)
                        {
                            MessageBox.Show(Resource.ImageError64);
                        }
                        else
                        {
                            this.txtWizardImage.Text = ofd.SafeFileName;
                        }
                    }
                    else
                    {
                        MessageBox.Show(String.Format(Resource.IncorrectFile_Message, ".png"), Resource.IncorrectFile);
                    }
                }
            }
            catch (IOException ex)
            {
                MessageBox.Show(ex.Message, "Error Occured");
            }
        }

        private void chbNewCategory_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox switches between choosing an existing category in the combo and
            // creating a new one with the button; only one of the two is enabled at a time.
            if (this.chbNewCategory.Checked)
            {
                this.btnAddCategory.Enabled = true;
                this.cmbCategory.Enabled = false;
            }
            else
            {
                this.btnAddCategory.Enabled = false;
                this.cmbCategory.Enabled = true;
            }
        }

        private bool checkPathExists()
        {
            // Directory.Exists returns false for an empty string, for a path to a file, and for a
            // directory that cannot be accessed.
            if (Directory.Exists(this.txtWizardPath.Text))
            {
                return true;
            }

            return false;

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Parses txtLayout and checks it against the schema resource. On parse failure it clears
        /// txtLayout and rethrows. Each schema error shows its own message box, clears txtLayout
        /// and makes the method return false.
        /// </summary>
        private bool isXmlValid()
        {
            bool result;
            Type type;
            XmlSchemaSet schemas;
            XmlReader schemaReader;
            XmlReaderSettings settings;

            try
            {
                // Invalid XML throws XmlException here; the catch below clears txtLayout and
                // rethrows it to btnUpload_Click.
                _wizardLayout = XElement.Parse(txtLayout.Text);
                result = true;

                schemas = new XmlSchemaSet();
                // The schema text comes from the resource file and is added with no target
                // namespace override, so the schema's own target namespace applies.
                schemaReader = XElement.Parse(Resource.SmarWizards_Shema).CreateReader();
                schemas.Add(null, schemaReader);

                string msg = "";

                settings = new XmlReaderSettings
                {
                    ConformanceLevel = ConformanceLevel.Auto,
                    IgnoreWhitespace = true,
                    CloseInput = true,
                    Schemas = schemas,
                    ValidationType = ValidationType.Schema
                };

                XmlReader xmlReader = _wizardLayout.CreateReader();
                XmlReader.Create(xmlReader, settings);

                // Validate calls the handler once for each problem found, so a layout with three
                // errors shows three message boxes.
                XDocument.Load(xmlReader).Validate(schemas, (o, e) =>
                {
                    msg = e.Message;

                    if (msg.Equals(String.Empty))
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                        type = o.GetType();

                        // The reported location is the parent of the failing node. An error on an
                        // attribute of element X names X. An error on a child element names its
                        // parent, and an error on the root names the root itself.
                        if (type.Name.Equals("XAttribute"))
                        {
                            msg = String.Format(Resource.Validation_Error, e.Message, (o as XAttribute).Parent.Name);
                        }
                        else if (type.Name.Equals("XElement"))
                        {
                            if ((o as XElement).Parent != null)
                            {
                                msg = String.Format(Resource.Validation_Error, e.Message, (o as XElement).Parent.Name);
                            }
                            else
                            {
                                msg = String.Format(Resource.Validation_Error, e.Message, (o as XElement).Name);
                            }
                        }

                        MessageBox.Show(msg, Resource.Error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        // Clearing the text makes the required-field check in
                        // btnAcceptChanges_Click fail, so a layout that fails the schema cannot be
                        // saved without another upload.
                        this.txtLayout.Text = "";
                        result = false;
                    }
                });

                return result;
            }
            catch (Exception)
            {
                txtLayout.Text = "";
                throw;
            }
            finally
            {
                schemas = null;
                schemaReader = null;
                settings = null;
                type = null;
            }
        }
    }
}
