using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using SourceCode.Framework;
using SourceCode.ProjectSystem;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.References.Event;
using SourceCode.Workflow.VisualDesigners.WizardHost;
using SourceCode.Workflow.Wizards.References.Event.Shared;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.WizardFramework.Localization;
using ResourceStrings = SourceCode.Workflow.Wizards.References.Event.Resources.Resources;

namespace SourceCode.Workflow.Wizards.References.Event.Pages
{
    public partial class ClassSelectionPage : WizardPage
    {
        DispatcherTimer _timer;
        /// <summary>
        /// This is static and shared by all pages. Opening a new page changes the mode that earlier
        /// instances report.
        /// </summary>
        static bool _isConstructor;

        private ExecutableMemberCall _constructorCall;
        private Process _process;
        private bool _loading;
        private Assembly _activeAssembly;
        private IWizardHostService _wizardHostService;
        static int _iMethodToSelect;

        static ExecutableMemberCall _prevObj;

        bool _isexpanded;

        /// <summary>
        /// This chains to the three-argument constructor first, so the tree is bound and the mode
        /// flag is set before _prevObj is assigned here. _prevObj is static and is later read by
        /// the tree-walking helpers.
        /// </summary>
        public ClassSelectionPage(Process process, ExecutableMemberCall executableMemberCall, ExecutableMemberCall constructorCall, ExecutableMemberCall prevObj) : this(process, executableMemberCall, constructorCall)
        {
            // In method-call mode the constructor call itself is remembered as the item to
            // reselect. In constructor mode the separately passed previous call is remembered
            // instead.
            if (constructorCall != null)
            {
                PageHelpIndex = "57009";
                _prevObj = constructorCall;
            }
            else
            {
                PageHelpIndex = "57003";
                _prevObj = prevObj;

            }

            tvReferences.Focusable = true;
            tvReferences.GotFocus += tvReferences_GotFocus;
            tvReferences.Loaded += new RoutedEventHandler(tvReferences_Loaded);
        }


        public ClassSelectionPage(Process process, ExecutableMemberCall executableMemberCall, ExecutableMemberCall constructorCall)
            : base(executableMemberCall)
        {
            _process = process;
            _constructorCall = constructorCall;

            // InitializeComponent must run first, because the ribbon setup and the tree binding
            // use the named controls it creates.
            InitializeComponent();
            InitializeK2Ribbon();

            if (constructorCall == null)
            {
                // The flag is static, so every instance shares the value last set by any
                // constructor. IsConstructor, InitializeResources and OnValidate all read it, so
                // it must be assigned before those calls below.
                _isConstructor = true;
                this.addReference.Visibility = Visibility.Visible;
            }
            else
            {
                _isConstructor = false;
                this.addReference.Visibility = Visibility.Collapsed;
            }

            // The tree is bound before the resources load, and the titles depend on the mode flag
            // set above.
            InitializeReferences();
            InitializeResources();
        }

        /// <summary>
        /// Returns a bool indicating whether the current method call is for a
        /// constructor or a method.
        /// </summary>
        static public bool IsConstructor
        {
            get
            {
                return _isConstructor;
            }
        }

        /// <summary>
        /// Returns the executable member call being edited as an Method Call object.
        /// </summary>
        public ExecutableMemberCall MemberCall
        {
            get
            {
                // The as-cast already yields null for other types, so the null return below covers
                // a missing DataObject as well.
                if (this.DataObject is ExecutableMemberCall)
                    return this.DataObject as ExecutableMemberCall;

                return null;
            }
        }

        /// <summary>
        /// Service provided by the wizard host to obtain diagnostic information about the
        /// wizard host.
        /// </summary>
        public IWizardHostService WizardHostService
        {
            get
            {
                return _wizardHostService;
            }
            set
            {
                _wizardHostService = value;
            }
        }


        /// <summary>
        /// In order to switch selection programatically, we have to expand the tree node 
        /// or else the treenode wont show up in itemcontainergenerator.
        /// We then walk recursively through the tree expanding treenodes, to get to the 
        /// treeview item that we want to set the focus on.
        /// </summary>
        private static bool ExpandAndSelectMethod(ItemsControl parentContainer, object itemToSelect)
        {
            int counter = 0;
            // For each item in the parent container, which itemscontrol they have?
            foreach (object currentItem in parentContainer.Items)
            {
                //and all treeview items
                TreeViewItem currentContainer = parentContainer.ItemContainerGenerator.ContainerFromItem(currentItem) as TreeViewItem;

                if (currentContainer != null)
                {
                    //update the iscontrol and focus all of those
                    currentContainer.IsSelected = true;
                    currentContainer.BringIntoView();
                    currentContainer.Focus();

                    if (currentContainer.Items.Count > 0)
                    {
                        currentContainer.IsExpanded = true;

                        for (int iMethod = 0; iMethod < currentContainer.Items.Count; iMethod++)
                        {
                            // Methods are matched by their reflection signature text, not by
                            // reference. Two overloads only match if their ToString output is
                            // identical.
                            if (_prevObj.ExecutableMethodItem.ToString() == ((MethodBaseItem)currentContainer.Items[iMethod]).CurrentMethodBase.ToString())
                            {
                                _iMethodToSelect = iMethod;

                                // Containers for the expanded node do not exist until WPF
                                // generates them, so selection is retried when the generator's
                                // status changes. The break right after means the captured iMethod
                                // keeps the matched index.
                                currentContainer.ItemContainerGenerator.StatusChanged +=
                                    delegate
                                    {
                                        ExpandAndSelectMethod(currentContainer, currentContainer.Items[iMethod]);
                                    };

                                break;
                            }
                        }
                    }

                    // counter only advances for items whose container already exists. The walk
                    // stops at the realized container whose position equals the last matched
                    // method index.
                    if (counter == _iMethodToSelect)
                    {
                        break;
                    }
                    counter++;
                }
            }
            return true;
        }



        /// <summary>
        /// In order to switch selection programatically, we have to expand the tree node 
        /// or else the treenode wont show up in itemcontainergenerator.
        /// We then walk recursively through the tree expanding treenodes, to get to the 
        /// treeview item that we want to set the focus on.
        /// </summary>
        private static bool ExpandAndSelectItem(ItemsControl parentContainer, object itemToSelect)
        {
            int objectToSelect = 0;
            // For each item in the parent container, which itemscontrol they have?
            foreach (object currentItem in parentContainer.Items)
            {
                //and all treeview items
                TreeViewItem currentContainer = parentContainer.ItemContainerGenerator.ContainerFromItem(currentItem) as TreeViewItem;

                EventHandler handleOpenState = delegate
                {
                    ExpandAndSelectItem(currentContainer, currentContainer.Items[objectToSelect]);
                };

                if (currentItem == itemToSelect && currentContainer != null)
                {
                    if (currentContainer.Items.Count > 0)
                    {
                        currentContainer.IsExpanded = true;
                        // The type's full name is split on dots, so any namespace segment or the
                        // type name can match a child node's name. For example, "A.B.C" yields
                        // "A", "B" and "C".
                        String[] iSelect = _prevObj.Type.FullName.Split('.');
                        // Substring(5) requires the method text to be at least five characters
                        // long. Otherwise it throws ArgumentOutOfRangeException.
                        String iMethod = _prevObj.ExecutableMethodItem.ToString().Substring(5);
                        //find the correct thing to expand
                        for (int i = 0; i < currentContainer.Items.Count; i++)
                        {
                            if (currentContainer.Items[i].GetType() == typeof(NamespaceItem))
                            {
                                string nameSpaceName = ((NamespaceItem)currentContainer.Items[i]).Namespace;
                                foreach (string s in iSelect)
                                {
                                    if (nameSpaceName == s)
                                    {
                                        objectToSelect = i;
                                        break;
                                    }
                                }
                            }
                            else if (currentContainer.Items[i].GetType() == typeof(TypeInfoItem))
                            {
                                string typeName = ((TypeInfoItem)currentContainer.Items[i]).CurrentType.Name;
                                foreach (string s in iSelect)
                                {
                                    if (typeName == s)
                                    {
                                        objectToSelect = i;
                                        break;
                                    }
                                }
                            }
                            else if (currentContainer.Items[i].GetType() == typeof(MethodBaseItem) && ((MethodBaseItem)currentContainer.Items[i]).CurrentMethodBase.ToString().Substring(5) == iMethod)
                            {
                                objectToSelect = i;
                                break;
                            }

                        }

                        //if not all is generated, then generate and try select once this statement has been updated
                        if (currentContainer.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated && currentContainer != null)
                        {
                            currentContainer.ItemContainerGenerator.StatusChanged +=
                                handleOpenState;
                        }
                        //try select again once all loaded

                    }
                    //once all is select and foxed, break out of funtion
                    currentContainer.IsSelected = true;
                    currentContainer.BringIntoView();
                    currentContainer.Focus();
                    return true;
                }
                else
                {
                    if (currentContainer != null)
                    {
                        // Each iteration creates a new delegate that was never subscribed.
                        // Removing a handler that was never added has no effect.
                        currentContainer.ItemContainerGenerator.StatusChanged -= handleOpenState;
                    }
                }
            }

            // This is a depth-first fallback. It expands each node so its children get containers,
            // then searches inside it. When the item is not found there, the node's previous
            // expanded state is restored.
            foreach (object currentItem in parentContainer.Items)
            {
                EventHandler h = null;
                TreeViewItem currentContainer = parentContainer.ItemContainerGenerator.ContainerFromItem(currentItem) as TreeViewItem;

                if (currentContainer != null && currentContainer.Items.Count > 0)
                {
                    bool isExpanded = currentContainer.IsExpanded;
                    currentContainer.IsExpanded = true; //if it isnt expanding, expand it.
                    if (currentContainer.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
                    {
                        // The handler fires on every status change but acts only once generation
                        // is complete. It then unsubscribes itself so it runs once.
                        h = delegate
                        {
                            // After the item containers are generated we need to attempt to select the
                            // item again.  Until everything is expanded we won't find the proper item
                            if (currentContainer.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
                            {
                                if (!ExpandAndSelectItem(currentContainer, itemToSelect))
                                {
                                    // The node was expanded only for the search, so it is
                                    // collapsed again when the item was not found beneath it.
                                    currentContainer.IsExpanded = false;
                                }

                                if (currentContainer != null)
                                {
                                    currentContainer.ItemContainerGenerator.StatusChanged -= h;
                                }
                            }
                        };

                        if (currentContainer != null)
                        {
                            currentContainer.ItemContainerGenerator.StatusChanged += h;
                        }
                    }

                    // Try to select the itemToSelect, but we may need to wait for the item container
                    // generation to occur.
                    else if (!ExpandAndSelectItem(currentContainer, itemToSelect))
                    {
                        // If we didn't find the item to select then we need to collapse everything that
                        // we just expanded.
                        currentContainer.IsExpanded = isExpanded;
                    }
                    else
                    {
                        return true;
                    }
                }

                if (currentContainer != null && currentContainer.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
                {
                    currentContainer.ItemContainerGenerator.StatusChanged -= h;
                }

            }
            // False tells the caller to restore that node's expansion state.
            return false;
        }

        /// <summary>
        /// Initializes the resource for current page. This reads the resources from the Resources.Resources class.
        /// </summary>
        private void InitializeResources()
        {
            try
            {
                using (ResManager manager = new ResManager("SourceCode.Workflow.Wizards.References.Event.Resources.Resources"))
                {
                    manager.InitializeResources(this);
                }

                if (_isConstructor)
                {
                    this.TitleBarContent = ResourceStrings.titleSelectConstructor;
                    this.InfoBarContent = ResourceStrings.infoSelectConstructor;
                }
                else
                {
                    this.TitleBarContent = ResourceStrings.titleSelectMethod;
                    this.InfoBarContent = ResourceStrings.infoSelectMethod;
                }
            }
            catch (Exception ex)
            {
                ModalWindow.ShowMessage(Wizard.Host.WindowHandle, ModalWindowIconTypes.Critical, ResourceStrings.MessageBoxTitle_Exception,
                    ex.Message.ToString(), ModalWindowButtonTypes.OK);
            }


        }

        /// <summary>
        /// This initializes the ribbon bars on the wizardpage.
        /// </summary>
        private void InitializeK2Ribbon()
        {
            addReference.SetContent(ResourceStrings.addproject_references,
                ResourceStrings.AddImage, System.Drawing.Imaging.ImageFormat.Png);
        }


        /// <summary>
        /// Initialized the treeview datasource based on the references assembly used in the 
        /// whole parser workflow. As there is reference for MethodCall and Constructor
        /// we will use different method to create the datasource.
        /// </summary>
        private void InitializeReferences()
        {
            if (_process != null)
            {
                // Method Call
                if (_constructorCall != null)
                {
                    // Method-call mode shows only the type of the existing constructor call. It
                    // looks up that call's reference by name in the process references.
                    Reference reference = _process.References[_constructorCall.Reference];

                    Type[] arrTypes = new Type[] { _constructorCall.Type };

                    TypeInfoItem[] typeInfos = new TypeInfoItem[arrTypes.Length];
                    for (int i = 0; i < arrTypes.Length; i++)
                    {
                        typeInfos[i] = new TypeInfoItem(reference, arrTypes[i]);
                    }

                    List<TypeInfoItem> sortedTypeInfos = new List<TypeInfoItem>();

                    foreach (TypeInfoItem info in typeInfos)
                    {
                        sortedTypeInfos.Add(info);
                    }

                    // Sort the references
                    sortedTypeInfos.Sort(delegate(TypeInfoItem InfoItem1, TypeInfoItem InfoItem2)
                        {
                            return InfoItem1.CurrentReference.ToString().CompareTo(
                                InfoItem2.CurrentReference.ToString());
                        });

                    tvReferences.DataContext = sortedTypeInfos;
                }
                else
                // Constructor
                {
                    // Sort references
                    List<Reference> references = new List<Reference>();

                    foreach (Reference myref in _process.References)
                    {
                        references.Add(myref);
                    }

                    // string.CompareTo is culture-sensitive, so the order follows the current
                    // culture rather than ordinal code points.
                    references.Sort(delegate(Reference myref1, Reference myref2)
                    {
                        return myref1.Name.CompareTo(myref2.Name);
                    });

                    tvReferences.DataContext = references;
                }
            }
        }


        /// <summary>
        /// Returns a reference based on the executing type of the MethodBase.
        /// </summary>
        private Reference GetReference(MethodBase methodBase)
        {
            Reference reference = null;

            if (methodBase != null)
            {
                if (methodBase.ReflectedType != null)
                {
                    if (_process != null)
                    {
                        Assembly asm = methodBase.ReflectedType.Assembly;

                        foreach (Reference myref in _process.References)
                        {
                            if (File.Exists(myref.Path))
                            {
                                // Every reference file that exists on disk is loaded from its
                                // bytes and compared by full assembly name. This loads the
                                // assembly into the current application domain on each comparison
                                // until a match is found.
                                if (Assembly.Load(File.ReadAllBytes(myref.Path)).FullName.Equals(asm.FullName))
                                {
                                    reference = myref;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return reference;
        }

        /// <summary>
        /// This method is called when the propertywizard is executed.
        /// Here we are just selecting it from the PropertyWizardDefinitions collection and
        /// specifying it as a parameter for the wizard launch.
        /// </summary>
        private void RunThisPropertyWizard(string propwiz)
        {
            try
            {
                // Get a handle on the parent process wizard
                IWizardConfigurable process = _process;
                // Define a null PropertyWizardDefinition object
                PropertyWizardDefinition pwd = null;

                // Loop through the PropertyWizardDefinitions collection and check to see if the wizard that we want to start up has the same name
                // as the one provided.
                foreach (PropertyWizardDefinition o in process.WizardDefinition.PropertyWizardDefinitions)
                {
                    // The last definition with a matching name wins. If none matches, pwd stays
                    // null and CreateInstance throws.
                    if (o.RegisteredItem.Name == propwiz)
                    {
                        pwd = o;
                    }
                }

                // Create an instance of the PropertyWizard based on the definition
                IPropertyWizard wizard = pwd.CreateInstance();

                // Initialize the PropertyWizard - optionally passing a custom reference to some context.
                WizardInitializeArgs args = new WizardInitializeArgs(_process, false, 0);

                try
                {
                    // This requires the page to be hosted in an HwndSource, because the window
                    // handle is used as the owner of the launched wizard.
                    WizardHost.RunWizard((PresentationSource.FromVisual(this) as System.Windows.Interop.HwndSource).Handle, wizard, args, _process, _process, null, true, true, true, true, true, true);
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                // The references may have changed while the wizard ran, so the tree items are
                // refreshed and the layout is recalculated.
                tvReferences.Items.Refresh();
                UpdateLayout();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// ----------------------------------------------------------------------------
        /// <summary>
        /// Unhook any events
        /// </summary>
        /// <param name="disposing"></param>
        /// ----------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A new delegate for the same instance method compares equal to the subscribed
                // one, so this removes the handler that was added in the constructor.
                tvReferences.Loaded -= new RoutedEventHandler(tvReferences_Loaded);
                tvReferences = null;
                this.classSelectionPage = null;
                this.gridMain = null;
                this.addReference = null;
            }


            // These fields are cleared whether or not disposing is true.
            _activeAssembly = null;
            _constructorCall = null;
            _wizardHostService = null;
            _process = null;

            base.Dispose(disposing);
        }

        /// ----------------------------------------------------------------------------
        /// <summary>
        /// The wizard page has been deactivated. Any changes to the wizard page controls
        /// should be stored in the Wizards Object to preserve it when moving to next page.
        /// </summary>
        /// ----------------------------------------------------------------------------
        protected override bool OnDeactivate()
        {
            // The member call is written only when a method or constructor node is selected. Any
            // other selection returns false.
            if (tvReferences.SelectedItem is MethodBaseItem && MemberCall != null)
            {
                MethodBaseItem genMethod = tvReferences.SelectedItem as MethodBaseItem;
                Reference reference = genMethod.CurrentReference;

                // With no reference on the selected item, nothing is written, but the method still
                // returns true.
                if (reference != null)
                {
                    ExecutableMemberCall method = MemberCall;
                    method.CopyLocal = reference.CopyLocal;
                    method.Reference = reference.Name;
                    method.ReferencePath = reference.Path;
                    // Update the type based on the reflected type object
                    method.Type = genMethod.CurrentMethodBase.ReflectedType;
                    method.ExecutableMethodItem = genMethod.CurrentMethodBase;
                }

                return true;
            }

            return false;
        }

        /// ----------------------------------------------------------------------------
        /// <summary>
        /// Validates that page is filled correctly. 
        /// </summary>
        /// <returns>bool</returns>
        /// ----------------------------------------------------------------------------
        protected override bool OnValidate()
        {
            MethodBaseItem methodBaseItem = tvReferences.SelectedItem as MethodBaseItem;
            bool isValid = false;

            // This first check enforces the page mode: constructor mode needs a constructor, and
            // method mode needs a non-constructor method.
            if (_isConstructor)
            {
                if (methodBaseItem != null && methodBaseItem.IsConstructor)
                {
                    HideK2Error(tvReferences);
                    isValid = true;
                }
                else
                {
                    ShowK2Error(tvReferences, ResourceStrings.errorSelectConstructor);
                }
            }
            else
            {
                if (methodBaseItem != null && !methodBaseItem.IsConstructor)
                {
                    HideK2Error(tvReferences);
                    isValid = true;
                }
                else
                {
                    ShowK2Error(tvReferences, ResourceStrings.errorSelectMethod);
                }
            }

            // The checks that follow can overwrite the earlier result. When a method node of the
            // right kind is selected, the token checks can still reject it.
            string[] split = null;

            if (tvReferences.SelectedItem == null)
            {
                ShowK2Error(tvReferences, "Please select one of the items provided in the list.");
                isValid = false;
            }
            else if ((tvReferences.SelectedItem.GetType().Name) != "MethodBaseItem")
            {
                if (_isConstructor)
                {
                    ShowK2Error(tvReferences, "Please select a valid constructor.");
                    isValid = false;
                }
                else
                {
                    ShowK2Error(tvReferences, "Please select a valid method.");
                    isValid = false;
                }
            }
            else
            {
                // The signature text is split on spaces so each part can be compared on its own.
                split = ((MethodBaseItem)tvReferences.SelectedItem).CurrentMethodBase.ToString().Split(' ');
            }
            if (split != null && isValid)
            {
                foreach (string currentString in split)
                {
                    // The comparison is case-insensitive, because both sides are lowered before
                    // comparing.
                    if (currentString.ToLower() == "ByRef)".ToLower() || currentString.ToLower() == "ByRef,".ToLower())
                    {
                        ShowK2Error(tvReferences, ResourceStrings.String_Method_ByRef_error);
                        isValid = false;
                        break;
                    }
                    else
                    {
                        HideK2Error(tvReferences);
                        isValid = true;
                    }
                }
            }
            // A declaring type with no public properties means there is nothing to configure on
            // the later page, so Finish is enabled.
            if (methodBaseItem != null && (methodBaseItem.CurrentMethodBase.ReflectedType.GetProperties().Length == 0) && this.Parent is IModalWindow)
            {
                ((IModalWindow)this.Parent).EnableButton(ModalWindowButtonTypes.Finish);
            }
            return isValid;
        }

        private void TvReferences_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            MethodBaseItem currentSelection = tvReferences.SelectedItem as MethodBaseItem;

            if (currentSelection != null)
            {
                //Get all of the fields int the selected class
                PropertyInfo[] propInfo = currentSelection.CurrentMethodBase.ReflectedType.GetProperties();

                ParameterInfo[] parameter = currentSelection.CurrentMethodBase.GetParameters();
                ParameterInfo returnParameter = null;

                if (currentSelection.CurrentMethodBase is MethodInfo)
                {
                    returnParameter = (currentSelection.CurrentMethodBase as MethodInfo).ReturnParameter;
                }

                // Mini-wizard page 1 is needed only when the member has parameters or a non-void
                // return value. Constructors have no ReturnParameter here, so only their
                // parameters count.
                if (parameter.Length == 0 && (returnParameter == null || returnParameter.ParameterType == typeof (void)))
                {
                    Shared.MethodCallEditor.MiniWizardPages[1].Enabled = false;
                }
                else
                {
                    Shared.MethodCallEditor.MiniWizardPages[1].Enabled = true;
                }
                // Page 2 is enabled only when the reflected type exposes public properties.
                if (propInfo.Length == 0)
                {
                    Shared.MethodCallEditor.MiniWizardPages[2].Enabled = false;
                }
                else
                {
                    Shared.MethodCallEditor.MiniWizardPages[2].Enabled = true;
                }

                // Example: a parameterless void member on a type with no public properties leaves both
                // pages disabled. Finish is enabled and Next is disabled, because there is no
                // further page to visit.
                if (propInfo.Length == 0 && parameter.Length == 0 && (returnParameter == null || returnParameter.ParameterType == typeof (void)) && this.Parent is IModalWindow)
                {
                    ((IModalWindow)Parent).EnableButton(ModalWindowButtonTypes.Finish);
                    ((IModalWindow)Parent).DisableButton(ModalWindowButtonTypes.Next);
                }
            }
        }

        void tvReferences_GotFocus(object sender, RoutedEventArgs e)
        {
            SelectTreeItem();
        }

        /// <summary>
        /// Selects the member of the call edited before: the tree node of its reference is
        /// expanded down to it. Nothing changes once the user has selected a node.
        /// </summary>
        private void SelectTreeItem()
        {
            if (_prevObj == null || _prevObj.Type == null || tvReferences.SelectedItem != null)
                return;
            foreach (object item in tvReferences.Items)
            {
                Reference reference = item as Reference ?? (item is TypeInfoItem ? ((TypeInfoItem)item).CurrentReference : null);
                if (reference != null && reference.Name == _prevObj.Reference)
                {
                    ExpandAndSelectItem(tvReferences, item);
                    return;
                }
            }
        }

        void tvReferences_Loaded(object sender, RoutedEventArgs e)
        {
            // Background priority delays focusing until after pending layout and render work. By
            // then the tree has its containers.
            Dispatcher.BeginInvoke(new ThreadStart(FocusTreeView), DispatcherPriority.Background, null);
        }

        void FocusTreeView()
        {
            tvReferences.Focus();
        }

        private void AddReference_Click(object sender, RoutedEventArgs e)
        {
            // This runs the property wizard registered under this name, which can add references
            // to the process.
            RunThisPropertyWizard("FDA04D27-504A-4D24-A5BC-854E8CF395E0");
            // The tree is rebuilt from the process references because the wizard may have added
            // entries. It uses the same culture-sensitive name sort as constructor mode.
            List<Reference> references = new List<Reference>();

            foreach (Reference myref in _process.References)
            {
                references.Add(myref);
            }

            references.Sort(delegate(Reference myref1, Reference myref2)
            {
                return myref1.Name.CompareTo(myref2.Name);
            });

            tvReferences.DataContext = references;
            tvReferences.Items.Refresh();
        }
    }
}
