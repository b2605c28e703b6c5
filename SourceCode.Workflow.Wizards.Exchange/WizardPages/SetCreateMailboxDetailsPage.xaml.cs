/*
 * Gathers a user name plus a server, storage group and mailbox database for a create-mailbox
 * Exchange event, and writes them into the event item on save. On each activation the page asks
 * ExchangeManagementDataHelper whether an Exchange environment is connected and records its
 * version string. It then fills any empty boxes from the environment defaults. The three
 * server-side boxes are hidden only when that filling fully succeeded outside edit mode. The
 * stored version string decides both which boxes are shown and which validation runs, and an
 * unrecognised version throws. The field-part event handlers keep the server, storage group and
 * database boxes in step when the author picks a structured value in one of them.
 */
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.Exchange;
using SourceCode.Workflow.Wizards.Common;
using SourceCode.Workflow.Wizards.Exchange.Resources;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;


namespace SourceCode.Workflow.Wizards.Exchange.WizardPages
{
    public partial class SetCreateMailboxDetailsPage : CreateMailboxPage
    {
        /// <summary>
        /// Version string shared by validation, visibility and population; it holds "not_connected"
        /// until TryPopulateFields finds a connection, and every branch below matches it
        /// case-insensitively by substring, so any value containing "exchange2013" in any case is
        /// treated as 2013.
        /// </summary>
        string _exchangeVersion = "not_connected";

        public SetCreateMailboxDetailsPage(global::SourceCode.Workflow.Design.Exchange.ExchangeEvent exEvent) : base(exEvent)
        {
            PageHelpIndex = "62006";
            InitializeComponent();
        }

        public SetCreateMailboxDetailsPage() : this(new ExchangeEvent()) { }

        /// <summary>
        /// Validate the page
        /// </summary>
        public override void DoValidation()
        {
            base.DoValidation();

            // The user name combo is required for every version, including the not-connected
            // state.
            ValidateComboBoxIsNotEmpty(comboUserName, ExchangeWizardResources.errorEmptyUserName);

            // Version tests run in the same order here, in SetAdvancedFieldsVisibility and in
            // TryPopulateFields, with 2007 first, so a string that matches several names always
            // takes the first matching branch.
            if (_exchangeVersion.ToLowerInvariant().Contains("exchange2007"))
            {
                this.Validate2007Fields();
            }
            else if (_exchangeVersion.ToLowerInvariant().Contains("exchange2010") ||
                _exchangeVersion.ToLowerInvariant().Contains("exchange2013") ||
                _exchangeVersion.ToLowerInvariant().Contains("exchange2016"))
            {
                // For 2010, 2013 and 2016 the called method checks nothing, so the user name above
                // is the only requirement.
                this.Validate2010Fields();
            }
            else if (_exchangeVersion.ToLowerInvariant().Contains("not_connected"))
            {
                this.ValidateNotConnectedFields();
            }
            else
            {
                // Any other version string stops validation with an exception instead of marking
                // the page invalid.
                throw new Exception(ExchangeWizardResources.errorExchangeVersionNotSupported);
            }
        }

        private void ValidateNotConnectedFields()
        {
            // Without a connection only the mailbox database is checked; SetAdvancedFieldsVisibility
            // shows that box in this state so it can be filled in.
            ValidateTextBoxIsNotEmpty(txtMailboxDatabaseName, ExchangeWizardResources.errorEmptyMailboxDatabaseName);

        }

        private void Validate2010Fields()
        {
        }

        private void Validate2007Fields()
        {
            // New mode reports one combined error if any of the three boxes is empty, while every
            // other mode reports each empty box on its own.
            if (this.Wizard.WizardMode == Framework.WizardModes.NewMode)
            {
                if (this.txtServerName.IsEmpty || this.txtStorageGroupName.IsEmpty || this.txtMailboxDatabaseName.IsEmpty)
                {
                    // The message is attached to the user name combo, not to the empty box; for
                    // example, a server filled in with storage group and database empty still
                    // gives a single errorAdvancedSetting message.
                    this.ShowK2Error(comboUserName, ExchangeWizardResources.errorAdvancedSetting);

                    IsValid = false;
                }
                else
                {
                    return;
                }
            }
            else
            {
                // Up to three separate messages can appear here, one per empty box.
                ValidateTextBoxIsNotEmpty(txtServerName, ExchangeWizardResources.errorEmptyServerName);
                ValidateTextBoxIsNotEmpty(txtStorageGroupName, ExchangeWizardResources.errorEmptyStorageGroupName);
                ValidateTextBoxIsNotEmpty(txtMailboxDatabaseName, ExchangeWizardResources.errorEmptyMailboxDatabaseName);
            }
        }

        public override void SaveData()
        {
            // All four boxes are saved even when hidden, so values written by TryPopulateFields
            // are stored with the event.
            EventItem.UserName = comboUserName.SolriVo;
            EventItem.ServerName = txtServerName.SolriVo;
            EventItem.StorageGroupName = txtStorageGroupName.SolriVo;
            EventItem.MailboxDatabaseName = txtMailboxDatabaseName.SolriVo;

            base.SaveData();
        }

        protected override bool OnActivate()
        {
            // Population runs on every activation, before the base activation, through a new
            // helper each time; it writes only into empty boxes, so values already present survive
            // revisiting the page.
            TryPopulateFields();

            return base.OnActivate();
        }

        private void SetAdvancedFieldsVisibility(Visibility visibility)
        {
            // Every branch shows or hides the same nine controls; they differ in IsRequired: 2007
            // leaves it untouched, 2010 to 2016 clear it on all three boxes, and the not-connected
            // state clears it on the server and storage group only.
            if (_exchangeVersion.ToLowerInvariant().Contains("exchange2007"))
            {
                this.txtServerName.Visibility = visibility;
                this.lblServerName.Visibility = visibility;
                this.btnServerNameContextBrowser.Visibility = visibility;

                this.txtStorageGroupName.Visibility = visibility;
                this.lblStorageGroupName.Visibility = visibility;
                this.btnStorageGroupNameContextBrowser.Visibility = visibility;

                this.txtMailboxDatabaseName.Visibility = visibility;
                this.lblMailboxDatabaseName.Visibility = visibility;
                this.btnMailboxDatabaseNameContextBrowser.Visibility = visibility;
            }
            else if (_exchangeVersion.ToLowerInvariant().Contains("exchange2010") ||
                _exchangeVersion.ToLowerInvariant().Contains("exchange2013") ||
                _exchangeVersion.ToLowerInvariant().Contains("exchange2016"))
            {
                this.txtServerName.Visibility = visibility;
                this.lblServerName.Visibility = visibility;
                this.btnServerNameContextBrowser.Visibility = visibility;
                this.txtServerName.IsRequired = false;

                this.txtStorageGroupName.Visibility = visibility;
                this.lblStorageGroupName.Visibility = visibility;
                this.btnStorageGroupNameContextBrowser.Visibility = visibility;
                this.txtStorageGroupName.IsRequired = false;

                this.txtMailboxDatabaseName.Visibility = visibility;
                this.lblMailboxDatabaseName.Visibility = visibility;
                this.btnMailboxDatabaseNameContextBrowser.Visibility = visibility;
                this.txtMailboxDatabaseName.IsRequired = false;
            }
            else if (_exchangeVersion.ToLowerInvariant().Contains("not_connected"))
            {
                this.txtServerName.Visibility = visibility;
                this.lblServerName.Visibility = visibility;
                this.btnServerNameContextBrowser.Visibility = visibility;

                this.txtStorageGroupName.Visibility = visibility;
                this.lblStorageGroupName.Visibility = visibility;
                this.btnStorageGroupNameContextBrowser.Visibility = visibility;

                this.txtMailboxDatabaseName.Visibility = visibility;
                this.lblMailboxDatabaseName.Visibility = visibility;
                this.btnMailboxDatabaseNameContextBrowser.Visibility = visibility;

                // The mailbox database box keeps its required setting here, matching the single
                // check in ValidateNotConnectedFields.
                this.txtServerName.IsRequired = false;
                this.txtStorageGroupName.IsRequired = false;
            }
            else
            {
                // Reached when a connection reported an unrecognised version; visibility is never
                // changed in that case.
                throw new Exception(ExchangeWizardResources.errorExchangeVersionNotSupported);
            }
        }

        public override void InitializeData()
        {
            // The combo's reference source, "ADUser" type and process XML fields are set before
            // its value; the three boxes are loaded with the saved values, and the population
            // methods leave any box that is not empty alone.
            comboUserName.FromReferenceEventItem = this.EventItem;
            comboUserName.ItemReferenceType = "ADUser";
            comboUserName.Fields = this.ExchangeEvent.Activity.Process.XmlFields;
            comboUserName.SolriVo = this.EventItem.UserName;

            txtServerName.SolriVo = this.EventItem.ServerName;
            txtStorageGroupName.SolriVo = this.EventItem.StorageGroupName;
            txtMailboxDatabaseName.SolriVo = this.EventItem.MailboxDatabaseName;

            base.InitializeData();
        }

        /// <summary>
        /// This method tries to populate fields on an new Exchange Event
        /// with the default values filled in on the environment.
        /// 
        /// Any exceptions completing this task are ignored as it is very difficult to get environment 
        /// settings to work for all supported versions and the task of catching them until this has
        /// been achieved is too great.
        /// </summary>
        private void TryPopulateFields()
        {
            // Starts true in edit mode, so the advanced boxes are always shown when editing; the
            // population helpers can only add to it through |=, never clear it.
            bool fieldsNotpopulated = this.Wizard.WizardMode == Framework.WizardModes.EditMode;

            ExchangeManagementDataHelper helper = new ExchangeManagementDataHelper();

            // Only try populate fields when connected to an Exchange environment
            if (helper.IsConnected)
            {
                // The only place the version string is replaced; when not connected it keeps
                // whatever value it already had.
                _exchangeVersion = helper.ExchangeVersion;

                if (_exchangeVersion.ToLowerInvariant().Contains("exchange2007"))
                {
                    fieldsNotpopulated |= this.TryPopulateExchange2007Fields(helper);
                }
                else if (_exchangeVersion.ToLowerInvariant().Contains("exchange2010") ||
                    _exchangeVersion.ToLowerInvariant().Contains("exchange2013") ||
                    _exchangeVersion.ToLowerInvariant().Contains("exchange2016"))
                {
                    fieldsNotpopulated |= this.TryPopulateExchange2010Fields(helper);
                }
                else
                {
                    // A connected but unrecognised version throws here, before the filter and
                    // visibility steps below run.
                    throw new Exception(ExchangeWizardResources.errorExchangeVersionNotSupported);
                }
            }
            else
            {
                // Without a connection nothing is filled in and all three boxes are shown.
                fieldsNotpopulated = true;
            }

            // The filter is reapplied on every activation, before visibility changes.
            this.SetFieldPartFilterTypes();
            // Example: new mode, connected to 2010, default server listed and exactly one database
            // found gives false, so the boxes are hidden; edit mode always gives Visible.
            this.SetAdvancedFieldsVisibility(fieldsNotpopulated ? Visibility.Visible : Visibility.Hidden);
        }

        private bool TryPopulateExchange2007Fields(ExchangeManagementDataHelper helper)
        {
            // Set to true by each step that can't produce a value; an exception from the helper
            // also sets it, so a failure shows up as visible boxes instead of an error.
            bool fieldsNotpopulated = false;
            try
            {
                // Check the default server that is still available
                if (!helper.GetExchangeServers().ConvertAll(delegate (string s) { return s.ToLowerInvariant(); }).Contains(helper.DefaultEnvironmentField.ExchangeServer.ToLowerInvariant()))
                {
                    // A default server that is no longer listed can still be written below; the flag
                    // only keeps the fields visible so the author can see it.
                    fieldsNotpopulated = true;
                }

                // The default server is written as a reference to the environment field, not as
                // literal text, and only into an empty box.
                if (txtServerName.IsEmpty)
                {
                    // Try set server name from context.
                    this.txtServerName.SolriVo = new SolriVo(new[] {
                        new Design.ArtifactLibraryFieldPart(helper.DefaultEnvironmentField)
                    });
                }

                // Now try populate default storage group.
                string storageGroupName = helper.DefaultEnvironmentField.DefaultStorageGroup;

                if (string.IsNullOrEmpty(storageGroupName))
                {
                    // With no default storage group, the server's groups are listed; exactly one
                    // is taken, while zero or several leave the name empty and set the flag.
                    var storageGroups = helper.GetStorageGroups(helper.DefaultEnvironmentField.ExchangeServer);

                    if (storageGroups.Count == 1)
                    {
                        storageGroupName = storageGroups[0];
                    }
                    else
                    {
                        fieldsNotpopulated = true;
                    }
                }

                // If we got here and still don't have a value then we don't 
                // populate mailbox database.
                if (!string.IsNullOrEmpty(storageGroupName) && this.txtStorageGroupName.IsEmpty)
                {
                    // Only an empty box is filled, but the storageGroupName found here is still
                    // used for the database lookup below even when the box already had a value.
                    this.txtStorageGroupName.SolriVo = new SolriVo(new[] {
                        new Design.ValueTypePart(storageGroupName)
                    });
                }

                // Now try populate default mailbox database.
                string mailboxDatabaseName = helper.DefaultEnvironmentField.DefaultMailboxDatabase;

                if (string.IsNullOrEmpty(mailboxDatabaseName) && !string.IsNullOrEmpty(storageGroupName))
                {
                    // Databases are looked up within the chosen group; this step is skipped when
                    // there is a default database or no storage group name is known.
                    var mailboxDatabases = helper.GetMailboxDatabases(helper.DefaultEnvironmentField.ExchangeServer, storageGroupName);

                    if (mailboxDatabases.Count == 1)
                    {
                        mailboxDatabaseName = mailboxDatabases[0];
                    }
                    else
                    {
                        fieldsNotpopulated = true;
                    }
                }

                // mailboxDatabaseName now holds the default or the single listed database; an
                // empty value means neither was found and the box is left alone.
                if (!string.IsNullOrEmpty(mailboxDatabaseName) && this.txtMailboxDatabaseName.IsEmpty)
                {
                    this.txtMailboxDatabaseName.SolriVo = new SolriVo(new[] {
                        new Design.ValueTypePart(mailboxDatabaseName)
                    });
                }
            }
            catch (Exception)
            {
                // Any exception, such as a null default server name reaching ToLowerInvariant,
                // only marks the fields as not populated.
                fieldsNotpopulated = true;
            }

            return fieldsNotpopulated;
        }

        /// <summary>
        /// Same as the 2007 version without storage groups: databases are listed per server. As in
        /// 2007, the server box is only set when empty.
        /// </summary>
        private bool TryPopulateExchange2010Fields(ExchangeManagementDataHelper helper)
        {
            bool fieldsNotpopulated = false;
            try
            {
                // Check the default server that is still available
                if (!helper.GetExchangeServers().ConvertAll(delegate (string s) { return s.ToLowerInvariant(); }).Contains(helper.DefaultEnvironmentField.ExchangeServer.ToLowerInvariant()))
                {
                    fieldsNotpopulated = true;
                }

                if (txtServerName.IsEmpty)
                {
                    // Try set server name from context.
                    this.txtServerName.SolriVo = new SolriVo(new[] {
                        new Design.ArtifactLibraryFieldPart(helper.DefaultEnvironmentField)
                    });
                }

                // Now try populate default mailbox database.
                string mailboxDatabaseName = helper.DefaultEnvironmentField.DefaultMailboxDatabase;

                if (string.IsNullOrEmpty(mailboxDatabaseName))
                {
                    // Databases are listed for the default server alone; as in 2007, exactly one
                    // is taken and zero or several set the flag.
                    var mailboxDatabases = helper.GetMailboxDatabases(helper.DefaultEnvironmentField.ExchangeServer);

                    if (mailboxDatabases.Count == 1)
                    {
                        mailboxDatabaseName = mailboxDatabases[0];
                    }
                    else
                    {
                        fieldsNotpopulated = true;
                    }
                }

                // Written only into an empty box, as a plain value part.
                if (!string.IsNullOrEmpty(mailboxDatabaseName) && this.txtMailboxDatabaseName.IsEmpty)
                {
                    this.txtMailboxDatabaseName.SolriVo = new SolriVo(new[] {
                        new Design.ValueTypePart(mailboxDatabaseName)
                    });
                }
            }
            catch (Exception)
            {
                fieldsNotpopulated = true;
            }

            return fieldsNotpopulated;
        }

        private void SetFieldPartFilterTypes()
        {
            // Limits what the mailbox database box accepts to these seven part types, including
            // ExchangeMailboxDatabaseValueTypePart, which txtMailboxDatabaseName_AddingFieldPart
            // turns into storage group and server values.
            this.txtMailboxDatabaseName.FieldPartFilter = new[]
            {
                typeof(Design.ValueTypePart),
                typeof(Design.DataFieldPart),
                typeof(Design.XmlFieldPart),
                typeof(Workflow.Functions.Design.FunctionFieldPart),
                typeof(Design.WorkflowContextFieldPart),
                typeof(Design.SmartObjectFieldPart),
                typeof(ExchangeMailboxDatabaseValueTypePart)
            };
        }

        //****************************************
        // These events help make the control work for 2007
        //****************************************
        private void txtServerName_FieldPartAdded(object sender, Workflow.Authoring.SolriVoPart part)
        {
            // Reacts only to an environment-field part whose field is an ExchangeServerField;
            // every other part is ignored.
            if (part is Design.ArtifactLibraryFieldPart && ((Design.ArtifactLibraryFieldPart)part).Field != null && ((Design.ArtifactLibraryFieldPart)part).Field is Design.Exchange.EnvironmentSettings.ExchangeServerField)
            {
                Design.Exchange.EnvironmentSettings.ExchangeServerField serverField = ((Design.ArtifactLibraryFieldPart)part).Field as Design.Exchange.EnvironmentSettings.ExchangeServerField;

                // That server's default storage group and default database fill only boxes that
                // are still empty, each as a plain value part.
                if (txtStorageGroupName.IsEmpty)
                {
                    Authoring.SolriVo storageGroupField = new Authoring.SolriVo();
                    storageGroupField.Parts.Add(new Design.ValueTypePart(serverField.DefaultStorageGroup));
                    txtStorageGroupName.SolriVo = storageGroupField;
                }

                if (txtMailboxDatabaseName.IsEmpty)
                {
                    Authoring.SolriVo mailboxDatabaseField = new Authoring.SolriVo();
                    mailboxDatabaseField.Parts.Add(new Design.ValueTypePart(serverField.DefaultMailboxDatabase));
                    txtMailboxDatabaseName.SolriVo = mailboxDatabaseField;
                }
            }
        }

        private bool txtStorageGroupName_AddingFieldPart(object sender, Workflow.Authoring.SolriVoPart part)
        {
            // Every exit returns true, so the part is always allowed; the other boxes are adjusted
            // only while the server box is still empty.
            if (!txtServerName.IsEmpty)
            {
                return true;
            }

            // Only storage-group value parts carry a server to copy; any other part passes through
            // with no side effect.
            Design.Exchange.ExchangeStorageGroupValueTypePart valueTypePart = part as Design.Exchange.ExchangeStorageGroupValueTypePart;

            if (valueTypePart == null)
            {
                return true;
            }

            this.txtStorageGroupName.Clear();

            // When the picked group names its server, the server box is reset to null and then set
            // to that server part alone.
            if (valueTypePart.ExchangeServer != null)
            {
                this.txtServerName.SolriVo = null;

                this.txtServerName.SolriVo = new SolriVo(new SourceCode.Workflow.Authoring.SolriVoPart[]
                {
                    valueTypePart.ExchangeServer,
                });
            }

            return true;
        }

        private bool txtMailboxDatabaseName_AddingFieldPart(object sender, Workflow.Authoring.SolriVoPart part)
        {
            // A picked database part can fill in both of its parents: its storage group and that
            // group's server.
            Design.Exchange.ExchangeMailboxDatabaseValueTypePart valueTypePart = part as Design.Exchange.ExchangeMailboxDatabaseValueTypePart;

            if (valueTypePart == null)
            {
                return true;
            }

            Design.Exchange.ExchangeStorageGroupValueTypePart groupValueTypePart = valueTypePart.ExchangeStorageGroup;

            if (groupValueTypePart == null)
            {
                return true;
            }

            // The database box is emptied before the part is added, as the storage group handler
            // does for its own box.
            this.txtMailboxDatabaseName.Clear();

            // Each parent is written only when empty, so an existing storage group or server is
            // never replaced, even if it differs from the picked database's.
            if (txtStorageGroupName.IsEmpty)
            {
                this.txtStorageGroupName.SolriVo = null;

                this.txtStorageGroupName.SolriVo = new SolriVo(new SourceCode.Workflow.Authoring.SolriVoPart[]
                {
                    groupValueTypePart,
                });
            }

            if (this.txtServerName.IsEmpty && groupValueTypePart.ExchangeServer != null)
            {
                this.txtServerName.SolriVo = null;

                this.txtServerName.SolriVo = new SolriVo(new SourceCode.Workflow.Authoring.SolriVoPart[]
                {
                    groupValueTypePart.ExchangeServer,
                });
            }

            // As in the storage group handler, every exit returns true.
            return true;
        }
    }
}
