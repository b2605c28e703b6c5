using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using SourceCode.SmartWizards.RegistrationTool;
using Xunit;

namespace SourceCode.Tests
{
    /// <summary>
    /// No SQL Server here: the designer database is a loopback port that takes the connection and
    /// drops it, so each database call is followed up to the server it goes to.
    /// </summary>
    public class Part032RegistrationToolTests : IDisposable
    {
        readonly TcpListener _database = new TcpListener(IPAddress.Loopback, 0);
        int _connections;

        public Part032RegistrationToolTests()
        {
            _database.Start();
            Accept();
        }

        void Accept()
        {
            _database.BeginAcceptTcpClient(ar =>
            {
                try { var client = _database.EndAcceptTcpClient(ar); _connections++; client.Close(); Accept(); }
                catch (ObjectDisposedException) { }
            }, null);
        }

        public void Dispose() => _database.Stop();

        string ConnectionString => "Data Source=127.0.0.1," + ((IPEndPoint)_database.LocalEndpoint).Port + ";Initial Catalog=Designer;User ID=u;Password=p;Connect Timeout=5;Pooling=false";

        /// <summary>The tool reads this from its config file when a form is made.</summary>
        static T WithConnection<T>(T form, string connectionString) where T : Form
        {
            form.GetType().GetField("_connectionString", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, connectionString);
            return form;
        }

        /// <summary>Runs the action, answering every message box it shows; gives their captions.</summary>
        static List<string> AnsweringMessageBoxes(System.Action action)
        {
            var captions = new List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && !f.InvokeRequired).ToList())
                    {
                        captions.Add(box.Text);
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return captions;
        }

        [Fact]
        public void ListingWizardsQueriesTheConfiguredDatabaseAndReportsItsError()
        {
            using (var form = WithConnection(new ManageWizards(), ConnectionString))
            {
                var captions = AnsweringMessageBoxes(() => { form.Show(); Application.DoEvents(); });

                Assert.Equal(new[] { "SQL Server Error" }, captions);
                Assert.True(_connections > 0);
                Assert.False(form.Visible);
            }
        }

        [Fact]
        public void ManagingCategoriesListsThemFromTheDatabase()
        {
            using (var form = WithConnection(new ManageCategories(), ConnectionString))
            {
                var captions = AnsweringMessageBoxes(() => { form.Show(); Application.DoEvents(); });

                Assert.Equal(new[] { "SQL Server Error" }, captions);
                Assert.True(_connections > 0);
            }
        }

        [Theory]
        [InlineData("<SmartWizard ForEach=\"true\"><WizardPages><WizardPage Name=\"P1\"><Body><TextBox Name=\"t\" /></Body></WizardPage></WizardPages></SmartWizard>", true)]
        [InlineData("<SmartWizard><WizardPages><WizardPage><Body /></WizardPage></WizardPages></SmartWizard>", false)]
        public void AnUploadedLayoutIsCheckedAgainstTheLayoutSchema(string layout, bool valid)
        {
            using (var form = new Add_Wizard())
            {
                var box = form.Controls.Find("txtLayout", true).Single();
                box.Text = layout;
                bool result = !valid;
                var captions = AnsweringMessageBoxes(() => result = (bool)typeof(Add_Wizard).GetMethod("isXmlValid", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null));

                Assert.Equal(valid, result);
                Assert.Equal(valid ? layout : "", box.Text);
                Assert.Equal(valid ? new string[0] : new[] { "CALRELIO Tools Error" }, captions);
            }
        }

        [Fact]
        public void AcceptingAFilledWizardBuildsItsEventAndInsertsItIntoTheDatabase()
        {
            using (var form = WithConnection(new Add_Wizard(), ConnectionString))
            {
                foreach (var field in new[] { "txtDisplayName", "txtWizardName", "txtWizardDescription", "txtDropImage", "txtWizardImage" })
                    form.Controls.Find(field, true).Single().Text = "My Wizard";
                form.Controls.Find("txtWizardPath", true).Single().Text = System.IO.Path.GetTempPath();
                form.Controls.Find("txtLayout", true).Single().Text = "<SmartWizard><WizardPages><WizardPage Name=\"P1\" /></WizardPages></SmartWizard>";
                var category = (ComboBox)form.Controls.Find("cmbCategory", true).Single();
                category.SelectedIndex = category.Items.Add("Approvals");
                var captions = AnsweringMessageBoxes(() => typeof(Add_Wizard).GetMethod("btnAcceptChanges_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty }));

                Assert.Equal(new[] { "SQL Server Error" }, captions);
                Assert.True(_connections > 0);
                var eventXml = (System.Xml.Linq.XElement)typeof(Add_Wizard).GetField("_wizardEventXml", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Assert.Equal("MyWizard", eventXml.Attribute("name").Value);
                Assert.Equal("P1", eventXml.Descendants("WizardPage").Single().Attribute("Name").Value);
            }
        }

        [Theory]
        [InlineData("", 0)]
        [InlineData("   ", 0)]
        [InlineData("Approvals", 1)]
        public void AddingACategoryNeedsANameBeforeTheDatabaseIsAsked(string name, int connections)
        {
            using (var dialog = WithConnection(new Add_Category(), ConnectionString))
            {
                dialog.Show();
                dialog.Controls["txtCategoryName"].Text = name;
                var captions = AnsweringMessageBoxes(() => ((Button)dialog.AcceptButton).PerformClick());

                Assert.Equal(new[] { connections == 0 ? "CALRELIO Tools Warning" : "SQL Server Error" }, captions);
                Assert.Equal(connections, _connections);
                Assert.Equal(DialogResult.None, dialog.DialogResult);
            }
        }

        [Theory]
        [InlineData("Server=db;Initial Catalog=Designer")]
        [InlineData("Data Source=db;Database=Designer")]
        public void ConnectionStringMustNameDataSourceAndCatalog(string connectionString)
        {
            using (var form = new ManageWizards())
            {
                var error = Assert.Throws<MissingMemberException>(() => form.IsValidSQLConnectionString(connectionString));
                Assert.StartsWith("The SQL Connection string in the SourceCode.SmartWizards.RegistrationTool.exe.config is incorrect.", error.Message);
            }
        }
    }
}
