/*
 * Describes one parameter by its name, type and direction strings and its reflection
 * ParameterInfo, as a bindable item that raises PropertyChanged when Name, Type, Direction,
 * Configured or its rendered content change. A SolriVo mapping is held in MapTo, and
 * ParameterContent hands out a FieldPartRenderer that points at that mapping. Clear resets the
 * item to unconfigured with an empty mapping. Disposal clears handlers and references, and
 * releases the renderer only on an explicit Dispose call.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.WizardFramework.Controls;


namespace SourceCode.Workflow.Wizards.References.Event.Shared
{
    // Represents a ObservableParameter
    public class ObservableParameter : INotifyPropertyChanged, IDisposable
    {
        #region Fields

        private string _name;
        private string _type;
        private string _direction;
        private bool _configured;
        /// <summary>
        /// Reflection metadata for the parameter, set only from outside and cleared on dispose; its
        /// setter raises no notification.
        /// </summary>
        private ParameterInfo _originalParameter;
        private SolriVo _mapTo;
        /// <summary>
        /// Cached renderer handed out by ParameterContent; it is replaced each time MapTo is set
        /// and disposed only by Dispose(true).
        /// </summary>
        private FieldPartRenderer _renderer;

        #endregion Fields

        #region Constructors
        public ObservableParameter()
        {

        }


        public ObservableParameter(string name, string type, string direction)
        {
            _name = name;
            _type = type;
            _direction = direction;
        }

        #endregion Constructors

        #region Public Properties
        /// <summary>
        /// .Net Framework .NET CLR type for entity
        /// </summary>
        public string Type
        {
            get { return _type; }
            set { _type = value; NotifyPropertyChanged("Type"); }
        }

        /// <summary>
        /// Reference to Direction
        /// </summary>
        public string Direction
        {
            get { return _direction; }
            set { _direction = value; NotifyPropertyChanged("Direction"); }
        }

        /// <summary>
        /// Parameter Unique Name
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; NotifyPropertyChanged("Name"); }
        }
        /// <summary>
        /// If true then the user has selected to change this item
        /// </summary>
        public bool Configured
        {
            get { return _configured; }
            set { _configured = value; NotifyPropertyChanged("Configured"); }
        }

        public ParameterInfo OriginalParameter
        {
            get { return _originalParameter; }
            set { _originalParameter = value; }
        }



        public FieldPartRenderer ParameterContent
        {
            // Returns null while no mapping exists; otherwise it reuses or lazily creates the
            // cached renderer and re-points it at the current mapping on every read, so the
            // renderer reflects the latest MapTo value.
            get
            {
                if (_mapTo != null)
                {
                    if (_renderer == null)
                    {
                        _renderer = new FieldPartRenderer();
                    }
                    _renderer.SolriVo = _mapTo;
                    return _renderer;
                }

                return null;
            }
            private set
            {
                _renderer = value;
                NotifyPropertyChanged("ParameterContent");
            }
        }         

        public SolriVo MapTo
        {
            get { return _mapTo; }
            // Each assignment builds a fresh renderer and stores it through the private
            // ParameterContent setter, which raises the ParameterContent notification; assigning
            // null still notifies, but the getter then returns null.
            set
            {
                _mapTo = value;
                FieldPartRenderer temp = new FieldPartRenderer();
                temp.SolriVo = _mapTo;
                ParameterContent = temp;
            }
        }
        #endregion Public Properties

        #region INotifyPropertyChanged implementation

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given name when at least one handler is attached; with
        /// none it does nothing.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Preformns a Reset of the current ObservableParameter
        /// </summary>
        public void Clear()
        {
            // The flag is written to the field, so no Configured notification is raised; only the
            // MapTo assignment below notifies, as ParameterContent.
            _configured = false;
            MapTo = new SolriVo();
        }

        #endregion Public Methods

        #region IDisposable Members

        ~ObservableParameter()
        {
            // Finalizer path: the renderer is not touched and only references are dropped.
            this.Dispose(false);
            this._isDisposed = true;
        }

        /// <summary>
        /// Releases the resources held by this object
        /// </summary>
        public void Dispose()
        {
            // Repeated calls return here, so the renderer is disposed at most once.
            if (this._isDisposed)
                return;
            Dispose(true);
            System.GC.SuppressFinalize(this);
            this._isDisposed = true;
        }


        /// <summary>
        /// Disposes of the current object
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Only an explicit Dispose reaches the renderer; any exception it throws is swallowed
            // so the references below are still cleared.
            if (disposing
                && (_renderer != null))
            {
                //guard this next call so that some
                //code crap in the user control does not
                //cause any problems.
                if (null != this._renderer)
                {
                    try
                    {
                        _renderer.Dispose();
                    }
                    catch { }
                }
            }
            //the code below will do the cleanup for both flows

            this.PropertyChanged = null;
            this._mapTo = null;
            this._originalParameter = null;
            this._renderer = null;
        }

        private bool _isDisposed;
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        #endregion IDisposable Members
    }
}
