using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

using SourceCode.Workflow.Design.References.Event;
using SourceCode.Workflow.Wizards.References.Event.Pages;
using SourceCode.Framework;
using System.ComponentModel.Design;
using SourceCode.Workflow.VisualDesigners.WizardHost;
using SourceCode.Workflow.Wizards.References.Event.Resources;
using SourceCode.Workflow.Authoring;


namespace SourceCode.Workflow.Wizards.References.Event.Shared
{
  /// <summary>
  /// This is the access method editor userControl for accessors of type event
  /// </summary>
  public partial class MethodCallEditor : UserControl, IDisposable
  {
    #region variables

    /// <summary>This is the window handle</summary>
    private IntPtr _windowHandle;

    ///<summary>An instance of a Reference event item</summary>
    private ReferenceEventItem _soaEventItem;

    /// <summary>
    /// The process doubles as the service provider for the mini-wizard, supplying IDesignerHost and
    /// IWizardService.
    /// </summary>
    private Process _process;

    ///<summary>An instance of a the selectd item as a ExecutableMemberCall</summary>
    private ExecutableMemberCall _selectedItem;

    ///<summary>An instance of a Wizardhost service</summary>
    private SourceCode.Framework.IWizardHostService _wizardHostService;

    ///<summary>An instance of a PersistableObjectList of ExecutableMemberCalls </summary>
    private PersistableObjectList<ExecutableMemberCall> _executableMemberCalls;

    ///<summary>An array of miniwizard pages</summary>
    static private IWizardPage[] _miniWizardPages;
    /// <summary>
    /// Have any errors occured?
    /// </summary>
    public bool _error = false;

    ///<summary>The added item</summary>
    private ExecutableMemberCall _addeditem;

    ///<summary>an instance of a designer transaction</summary>
    private System.ComponentModel.Design.DesignerTransaction _transaction;
    /// <summary>
    /// Set by both Dispose and the finalizer so a second Dispose call returns early.
    /// </summary>
    private bool _isDisposed;

    #endregion

    /// <summary>
    /// Handles a double click on the method call list
    /// </summary>
    public delegate void DoubleClickEventHandler(object sender, MouseButtonEventArgs e);

    /// <summary>
    /// Handles a selection change on the method call list
    /// </summary>
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    /// <summary>
    /// The constructor
    /// The initializecomponente gets called
    /// </summary>
    public MethodCallEditor()
    {
      // Builds methodCallList from the XAML; every other member assumes it exists, until
      // Dispose(true) sets it to null.
      InitializeComponent();
    }

    #region properties

    /// <summary>
    /// This handles the doubleclick event
    /// </summary>
    public event DoubleClickEventHandler OnDoubleClicked;

    /// <summary>
    /// This handles the selectionchanged event
    /// </summary>
    public event SelectionChangedEventHandler OnSelectionChanged;
    
    /// <summary>
    /// This property returns the added item
    /// </summary>
    public ExecutableMemberCall AddedItem
    {
      get
      {
        return _addeditem;
      }
    }

    /// <summary>
    /// (readwrite) Sets or returns the miniwizard pages
    /// </summary>
    static internal IWizardPage[] MiniWizardPages
    {
      get
      {
        return MethodCallEditor._miniWizardPages;
      }
      set
      {
        MethodCallEditor._miniWizardPages = value;
      }
    }

    /// <summary>
    /// (readwrite) Sets or returns the selected item
    /// </summary>
    public ExecutableMemberCall SelectedItem
    {
      get
      {
        return _selectedItem;
      }
      set
      {
        _selectedItem = value;
      }
    }

    /// <summary>
    /// (read) Gets the ExecutableMemberCall list from the process
    /// </summary>
    public PersistableObjectList<ExecutableMemberCall> ExecutableMemberCalls
    {
      get
      {
        return _executableMemberCalls;
      }
    }
    #endregion

    /// <summary>
    /// This function handles the mouse double click event
    /// </summary>
    /// <param name="sender">Who has sent the message?</param>
    /// <param name="e">What are the eventargs?</param>
    private void MethodCallList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
      if (OnDoubleClicked != null)
      {
        OnDoubleClicked(sender, e);
      }
    }

    /// <summary>
    /// This function handles the selectionchanged event
    /// </summary>
    /// <param name="sender">Who has sent the message?</param>
    /// <param name="e">What are the eventargs?</param>
    private void MethodCallList_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (methodCallList.SelectedItem is MethodCallListBoxItem)
      {
        // A selection that is not a MethodCallListBoxItem, including a cleared selection, leaves
        // SelectedItem at its previous value.
        SelectedItem = (methodCallList.SelectedItem as MethodCallListBoxItem).ExecutableMemberCall;
      }

      if (OnSelectionChanged != null)
      {
        OnSelectionChanged(sender, e);
      }
    }

    public void SetSelectedItem()
    {
      if (SelectedItem != null)
      {
        foreach (MethodCallListBoxItem item in methodCallList.Items)
        {
          // Matching is by method name only, so when several calls share a name the last one in
          // list order ends up selected.
          if (item.ExecutableMemberCall.ExecutableMethodItem.Name == SelectedItem.ExecutableMethodItem.Name)
          {
            methodCallList.SelectedItem = item;
          }
        }
      }
    }

    /// <summary>
    /// This function initializes the methodcalllistbox to the latest values
    /// </summary>
    /// <param name="windowHandle">the window handle to the page</param>
    /// <param name="soaEventItem">The soaEventItem that has the configuration</param>
    /// <param name="wizardHostService">An instance to the host</param>
    public void Initialize(IntPtr windowHandle, Process process, IWizardHostService wizardHostService, ReferenceEventItem soaEventItem, bool membermoved, int direction, ExecutableMemberCall membercall)
    {
      _windowHandle = windowHandle;
      _soaEventItem = soaEventItem;
      _process = process;
      _wizardHostService = wizardHostService;
      // When membermoved is true, direction 0 moves the call down and any other value moves it up;
      // both paths end in a refresh.
      if (!membermoved)
      {
        RefreshFromModel();
      }
      else
      {
        if (direction == 0)
        {
          MoveDown(membercall);
        }
        else
        {
          MoveUp(membercall);
        }
      }
    }

    /// <summary>
    /// This function updates the methodcalllistbox with the latest values
    /// </summary>
    private void RefreshFromModel()
    {
      // The list box is rebuilt from the model each time, so any item objects taken from it
      // earlier no longer belong to it afterwards.
      methodCallList.Items.Clear();
      _executableMemberCalls = _soaEventItem.ExecutableMemberCalls;

      if (_executableMemberCalls == null)
      {
        return;
      }

      foreach (ExecutableMemberCall executableMemberCall in _executableMemberCalls)
      {
        // Calls without a method item stay in the model but are not shown, so list box positions
        // can differ from model indexes.
        if (executableMemberCall.ExecutableMethodItem != null)
        {
          // add the method to list box
          methodCallList.Items.Add(new MethodCallListBoxItem(executableMemberCall));
        }
      }

      foreach (object item in methodCallList.Items)
      {
        // Reference comparison: after an edit the selection is restored only if SelectedItem is
        // still the same object held in the model.
        if ((item as MethodCallListBoxItem).ExecutableMemberCall == SelectedItem)
        {
          methodCallList.SelectedItem = item;
        }
      }
    }

    /// <summary>
    /// This function moves the selected item up
    /// </summary>
    /// <param name="membercall"></param>
    private void MoveUp(ExecutableMemberCall membercall)
    {
      //do a decrease of one on the ExecutableMemberCalls
      _executableMemberCalls = _soaEventItem.ExecutableMemberCalls;
      // i counts every model entry, including those without a method item, so it stays a valid
      // model index for DoMoveUp.
      int i = 0;
      foreach (ExecutableMemberCall executablemembercall in _executableMemberCalls)
      {
        if (executablemembercall.ExecutableMethodItem != null)
        {
          // A call is identified by its type's full name plus its method name, so every entry
          // matching both is a candidate to move.
          if (executablemembercall.Type.FullName == membercall.Type.FullName && executablemembercall.ExecutableMethodItem.Name == membercall.ExecutableMethodItem.Name)
          {
            //if its not constructor, move it up
            if (!executablemembercall.IsConstructor)
            {
              //move the node
              if (i != 0)
              {
                // A method directly below its own type's constructor stays put; a constructor of
                // another type may be passed.
                if (_soaEventItem.ExecutableMemberCalls[i-1].IsConstructor)
                {
                  if (_soaEventItem.ExecutableMemberCalls[i-1].Type.FullName == membercall.Type.FullName)
                  {
                    new Exception("This method cannot move above it's constructor.");
                  }
                  else
                  {
                    DoMoveUp(i, executablemembercall);
                  }
                }
                else
                {
                  DoMoveUp(i, executablemembercall);
                }
              }
            }
            else//its a constructor so has to be moved up
            {
              // Constructors move up unconditionally; DoMoveUp itself ignores index 0.
              DoMoveUp(i, executablemembercall);
            }
          }
        }
        i++;
      }
      // The loop does not return after a move, so the moved entry can be met again at its new
      // index and moved further up.
      RefreshFromModel();
    }

    /// <summary>
    /// This function moves the selected item down
    /// </summary>
    /// <param name="membercall"></param>
    private void MoveDown(ExecutableMemberCall membercall)
    {
      //do a increase of one on the ExecutableMemberCalls
      _executableMemberCalls = _soaEventItem.ExecutableMemberCalls;
      int i = 0;
      foreach (ExecutableMemberCall executablemembercall in _executableMemberCalls)
      {
        if (executablemembercall.ExecutableMethodItem != null)
        {
          if (executablemembercall.Type.FullName == membercall.Type.FullName && executablemembercall.ExecutableMethodItem.Name == membercall.ExecutableMethodItem.Name)
          {
            //if its a constructor, move it down
            if (executablemembercall.IsConstructor)
            {
              // A constructor already at the end of the list is left where it is.
              if (i < _soaEventItem.ExecutableMemberCalls.Count - 1)
              {
                if (!_soaEventItem.ExecutableMemberCalls[i + 1].IsConstructor)
                {
                  // A constructor never moves below a method of its own type; the loop then keeps
                  // looking for another matching entry.
                  if (_soaEventItem.ExecutableMemberCalls[i+1].Type.FullName == membercall.Type.FullName)
                  {
                    new Exception("This constructor cannot move below it's methods.");
                    i++;
                    continue;
                  }
                  else
                  {
                    DoMoveDown(i, executablemembercall);
                  }
                }
                else
                {
                  DoMoveDown(i, executablemembercall);
                }
                // Returns after the first move so the entry just shifted to i + 1 is not found and
                // moved again.
                RefreshFromModel();
                return;
              }
            }
            else//its not a constructor so just move it
            {
              DoMoveDown(i, executablemembercall);
              RefreshFromModel();
              return;
            }
          }
        }
        i++;
      }
    }

    /// <summary>
    /// This function moves the specified item up
    /// </summary>
    /// <param name="index">The index</param>
    /// <param name="executableMembercall">the member call</param>
    private void DoMoveUp(int index, ExecutableMemberCall executableMembercall)
    {
      if (index != 0)
      {
        // Remove then insert at index - 1: with [A, B, C] and index 2 the result is [A, C, B].
        _soaEventItem.ExecutableMemberCalls.RemoveAt(index);
        _soaEventItem.ExecutableMemberCalls.Insert(index - 1, executableMembercall);
      }
    }

    /// <summary>
    /// This function moves the specified item down
    /// </summary>
    /// <param name="index">The index</param>
    /// <param name="executableMembercall">the member call</param>
    private void DoMoveDown(int index, ExecutableMemberCall executableMembercall)
    {
      // Placeholder appended to the end so the list never shrinks during the swap, then removed
      // again at the end.
      ExecutableMemberCall removeme = new ExecutableMemberCall();

      if (index < _soaEventItem.ExecutableMemberCalls.Count - 1)
      {
        _soaEventItem.ExecutableMemberCalls.Insert(_soaEventItem.ExecutableMemberCalls.Count, removeme);

        // With [A, B, C] and index 0: append X gives [A, B, C, X], remove A gives [B, C, X],
        // insert at 1 gives [B, A, C, X], and dropping X gives [B, A, C].
        _soaEventItem.ExecutableMemberCalls.RemoveAt(index);
        _soaEventItem.ExecutableMemberCalls.Insert(index + 1, executableMembercall);

        _soaEventItem.ExecutableMemberCalls.RemoveAt(_soaEventItem.ExecutableMemberCalls.Count - 1);
      }
    }

    /// <summary>
    /// This function adds a methodcall to the collection
    /// </summary>
    public void AddMethodCall(bool isConstructor)
    {
      //add a method call
      ExecutableMemberCall executableMemberCall = new ExecutableMemberCall(_soaEventItem);
      // The new call is not in the list yet; it is added only if the wizard finishes.
      StartMethodCallMiniWizard(executableMemberCall, isConstructor);
      // Refreshes whatever the wizard outcome, so a cancelled add still rebuilds the list.
      RefreshFromModel();
    }

    /// <summary>
    /// This function edits the specified methodcall
    /// </summary>
    /// <param name="executableMemberCall"></param>
    public void EditMethodCall(ExecutableMemberCall executableMemberCall)
    {
      if (executableMemberCall != null)
      {
        StartMethodCallMiniWizard(executableMemberCall, executableMemberCall.IsConstructor);
        RefreshFromModel();
      }
    }

    /// <summary>
    /// This function edits the current selection
    /// </summary>
    public void EditMethodCall()
    {
      EditMethodCall(SelectedItem);
    }

    /// <summary>
    /// This function removes the specified methodcall
    /// </summary>
    /// <param name="executableMemberCall"></param>
    public void RemoveMethodCall(ExecutableMemberCall executableMemberCall)
    {
      // Nothing happens until RefreshFromModel has loaded the list at least once through
      // Initialize.
      if (_executableMemberCalls != null)
      {
        _executableMemberCalls.Remove(executableMemberCall);

        RefreshFromModel();
      }
    }

    /// <summary>
    /// This function removes the current selection
    /// </summary>
    public void RemoveMethodCall()
    {
      RemoveMethodCall(SelectedItem);
    }

    /// <summary>
    /// This function removes all methodcalls
    /// </summary>
    public void RemoveAllMethodCalls()
    {
      if (_executableMemberCalls != null)
      {
        _executableMemberCalls.Clear();

        RefreshFromModel();
      }
    }

    /// <summary>
    /// This function starts the methodcall miniwizard
    /// </summary>
    /// <param name="executableMemberCall">An instance of the ExecutableMemberCall class</param>
    /// <param name="isConstructor">Is this method executable a constructor</param>
    private void StartMethodCallMiniWizard(ExecutableMemberCall executableMemberCall, bool isConstructor)
    {
      // create wizards and insert the customised page
      // into the wizard
      //is this a constructor
      ExecutableMemberCall currentItem = null;
      ExecutableMemberCall lastItem = null;
      // Only a method call receives the current selection for the class page; both branches pass
      // the last item in the list.
      if (!isConstructor && _soaEventItem != null && _soaEventItem.ExecutableMemberCalls != null)
      {
        //assign the current selection
        currentItem = SelectedItem;
        //assign the last item in the list
        if (_executableMemberCalls.Count > 0)
        {
          // _executableMemberCalls is read here without a null check, so Initialize must already
          // have loaded a list.
          lastItem = _executableMemberCalls[_executableMemberCalls.Count - 1];
        }
      }
      else
      {
        //get the last item that this method was created under
        if (_executableMemberCalls != null && _executableMemberCalls.Count > 0)
        {
          lastItem = _executableMemberCalls[_executableMemberCalls.Count - 1];
        }
      }

      // Held in a static field because the finish handlers read page 0 from it, so all editor
      // instances share the most recent wizard's pages.
      MiniWizardPages = new IWizardPage[] {
        new ClassSelectionPage(_process, executableMemberCall, currentItem, lastItem),
        new ConfigureMethodCallPage(executableMemberCall),
        new ConfigurePropertiesPage(executableMemberCall),
        };

      // Width and height are swapped here, and RunMiniWizard takes height before width, so the two
      // swaps cancel and the real width ends up in width.
      int height = (int)(MiniWizardPages[0] as ClassSelectionPage).Width;
      int width = (int)(MiniWizardPages[0] as ClassSelectionPage).Height;

      // _process is passed as the IServiceProvider.
      RunMiniWizard(MiniWizardPages, global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.miniWizardTitle, width, height, _process, _wizardHostService);
    }

    /// <summary>
    /// This function runs the miniwizard
    /// </summary>
    /// <param name="pages">An array of pages</param>
    /// <param name="title">The title of the page</param>
    /// <param name="height">The height</param>
    /// <param name="width">The width</param>
    /// <param name="serviceProvider">An instance to the service provider</param>
    private void RunMiniWizard(IWizardPage[] pages, string title, int height, int width, IServiceProvider serviceProvider, IWizardHostService wizardHostService)
    {
      IModalWindow modalWindow = null;
      foreach (object page in pages)
      {
        // The host service is injected through reflection into any page that has a writable
        // WizardHostService property of that type; other pages are skipped.
        PropertyInfo property = page.GetType().GetProperty ("WizardHostService",
        typeof (IWizardHostService));
        if ((property != null) && property.CanWrite)
        {
          property.SetValue (page, wizardHostService, null);
        }
      }

      // start a transaction which will commit


      try
      {

        IDesignerHost host = (IDesignerHost)serviceProvider.GetService(typeof(IDesignerHost));
        if (host != null)
        {
          // Without a designer host no transaction exists, so neither a finish nor a cancel adds
          // the call or commits.
          _transaction = host.CreateTransaction("CustomMiniWizard");
        }

        IWizardService wizardService = serviceProvider.GetService(typeof(IWizardService)) as IWizardService;

        if (wizardService != null)
        {
          List<IWizardPage> allPages = new List<IWizardPage>();
          allPages.AddRange(pages);
          modalWindow = wizardService.RunMiniWizard(_windowHandle, allPages, null, serviceProvider, title, false, null);
          // Finish adds the call from the class page only if it is not already in the list, so
          // editing an existing call does not add it twice.
          if ((modalWindow.MostRecentButtonClicked == ModalWindowButtonTypes.Finish) && (_transaction != null))
          {
            //try get teh id of the last added item
            if (_soaEventItem != null)
            {
              ExecutableMemberCall addeditem = (_miniWizardPages[0] as ClassSelectionPage).MemberCall;
              _addeditem = addeditem;
              if (!_soaEventItem.ExecutableMemberCalls.Contains(addeditem))
              {
                _soaEventItem.ExecutableMemberCalls.Add(addeditem);
              }
            }
            _transaction.Commit();
            RefreshFromModel();
            return;
          }
          else if ((modalWindow.MostRecentButtonClicked == ModalWindowButtonTypes.Cancel) && (_transaction != null))
          {
            _transaction.Cancel();
            return;
          }
          //don't worry about the cancel case - when the transaction goes out of scope
          //it automatically disposes once
        }
        else
        {
          // Fallback when no IWizardService is available: the window is non-modal here and
          // completion comes through the Finish and Cancel handlers.
          modalWindow = SourceCode.Workflow.VisualDesigners.WizardHost.ModalWindow.ShowModalWindow(_windowHandle, pages, new Size(width, height), false);
          modalWindow.SetTitle(title);
          modalWindow.FinishClicked += new EventHandler<ModalWindowButtonClickEventArgs>(this.miniWizard_FinishClicked);
          modalWindow.CancelClicked += new EventHandler<ModalWindowButtonClickEventArgs>(this.miniWizard_CancelClicked);
          modalWindow.Show();
        }
      }
      finally
      {
        // The finally block runs when RunMiniWizard returns, which in the fallback path can be
        // right after Show returns.
        if (_transaction != null)
        {
          ((IDisposable)_transaction).Dispose();
          _transaction = null;
        }

        if (modalWindow != null)

        {
          // remove event handlers

          modalWindow.FinishClicked -= new EventHandler<ModalWindowButtonClickEventArgs>(this.miniWizard_FinishClicked);
          // Handlers are detached before disposal so a disposed window cannot call back into this
          // editor.
          modalWindow.CancelClicked -= new EventHandler<ModalWindowButtonClickEventArgs>(this.miniWizard_CancelClicked);
          modalWindow.Dispose();

        }
      }
    }

    private void miniWizard_CancelClicked(object sender, ModalWindowButtonClickEventArgs e)
    {
      if (_transaction != null)
      {
        _transaction.Cancel();
      }
    }

    /// <summary>
    /// Mirrors the Finish branch in RunMiniWizard for windows shown through
    /// ModalWindow.ShowModalWindow.
    /// </summary>
    private void miniWizard_FinishClicked(object sender, ModalWindowButtonClickEventArgs e)
    {
      if (_transaction != null)
      {
        //try get teh id of the last added item
        if (_soaEventItem != null)
        {
          ExecutableMemberCall addeditem = (_miniWizardPages[0] as ClassSelectionPage).MemberCall;
          _addeditem = addeditem;
          if (!_soaEventItem.ExecutableMemberCalls.Contains(addeditem))
          {
            _soaEventItem.ExecutableMemberCalls.Add(addeditem);
          }
        }
        _transaction.Commit();
        RefreshFromModel();
      }
    }

    ~MethodCallEditor()
    {
      Dispose(false);
      _isDisposed = true;
    }

    public void Dispose()
    {
      if (_isDisposed)
      {
        return;
      }

      Dispose(true);
      GC.SuppressFinalize(this);
      _isDisposed = true;
    }

    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Clears the static page array shared by every editor instance, not only this one's.
        MethodCallEditor._miniWizardPages = null;

        methodCallList = null;

      }

      // These references are released whether disposing is true or false, so the finalizer path
      // clears them as well.
      OnSelectionChanged = null;
      OnDoubleClicked = null;
      _executableMemberCalls = null;
      _process = null;
      _selectedItem = null;
      _soaEventItem = null;
      _transaction = null;
      _wizardHostService = null;
    }

    public bool IsDisposed
    {
      get { return _isDisposed; }
    }
  }
}
