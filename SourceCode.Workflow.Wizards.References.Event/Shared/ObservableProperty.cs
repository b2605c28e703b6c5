/*
 * Describes one property by name, type and direction strings and its reflection PropertyInfo, as a
 * bindable item with two SolriVo mappings, Assign and Retrieve, and four flags for assigning or
 * retrieving before or after. Each mapping has its own FieldPartRenderer, exposed through
 * AssignPropertyContent and RetrievePropertyContent, that is rebuilt whenever the mapping is set
 * and re-pointed at it on every read. Setters for the strings, flags and mappings raise
 * PropertyChanged under the matching property name. Clear resets everything to unconfigured, and
 * disposal releases both renderers only on an explicit Dispose call.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.WizardFramework.Controls;


namespace SourceCode.Workflow.Wizards.References.Event.Shared
{
    // Represents a ObservableProperty
    public class ObservableProperty : INotifyPropertyChanged, IDisposable
    {
        #region Fields

        private string _name;
        private string _type;
        private string _direction;
        private bool _configured;
        /// <summary>
        /// The four timing flags start false and are reset to false by Clear; each setter raises a
        /// notification named after its property.
        /// </summary>
        private bool _assignBefore = false;
        private bool _assignAfter = false;
        private bool _retrieveBefore = false;
        private bool _retrieveAfter = false;
       
        /// <summary>
        /// Reflection metadata for the wrapped property, supplied by the four-argument constructor
        /// or the setter; the setter raises no notification.
        /// </summary>
        private PropertyInfo _originalProperty;
        private SolriVo _assign;
        private SolriVo _retrieve;

        /// <summary>
        /// Cached renderers for the Assign and Retrieve mappings; each is replaced when its mapping
        /// is set and disposed only by Dispose(true).
        /// </summary>
        private FieldPartRenderer _assignRenderer;
        private FieldPartRenderer _retrieveRenderer;

        #endregion Fields

        #region Constructors
        public ObservableProperty()
        {

        }


        /// <summary>
        /// Writes the fields directly, so no notifications are raised; both mappings stay null, so
        /// both content properties return null until Assign or Retrieve is set.
        /// </summary>
        public ObservableProperty(PropertyInfo originalProperty, string name, string type, string direction)
        {
            _originalProperty = originalProperty;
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

        public bool AssignBefore
        {
            get { return _assignBefore; }
            set { _assignBefore = value; NotifyPropertyChanged("AssignBefore"); }
        }

        public bool AssignAfter
        {
            get { return _assignAfter; }
            set { _assignAfter = value; NotifyPropertyChanged("AssignAfter"); }
        }

        public bool RetrieveBefore
        {
            get { return _retrieveBefore; }
            set { _retrieveBefore = value; NotifyPropertyChanged("RetrieveBefore"); }
        }

        public bool RetrieveAfter
        {
            get { return _retrieveAfter; }
            set { _retrieveAfter = value; NotifyPropertyChanged("RetrieveAfter"); }
        }

        public PropertyInfo OriginalProperty
        {
            get { return _originalProperty; }
            set { _originalProperty = value; }
        }



        public FieldPartRenderer AssignPropertyContent
        {
            // Null while no Assign mapping exists; otherwise the cached renderer is created on
            // first read and re-pointed at the current mapping on every read.
            get
            {
                if (_assign != null)
                {
                    if (_assignRenderer == null)
                    {
                        _assignRenderer = new FieldPartRenderer();
                    }
                    _assignRenderer.SolriVo = _assign;
                    return _assignRenderer;
                }

                return null;
            }
            private set
            {
                _assignRenderer = value;
                NotifyPropertyChanged("AssignPropertyContent");
            }
        }         

        public SolriVo Assign
        {
            get { return _assign; }
            // Builds a fresh renderer for the new value and stores it through the private content
            // setter, which raises AssignPropertyContent; assigning null still notifies, and
            // readers then get null.
            set
            {
                _assign = value;
                FieldPartRenderer temp = new FieldPartRenderer();
                temp.SolriVo = _assign;
                AssignPropertyContent = temp;
            }
        }
        public FieldPartRenderer RetrievePropertyContent
        {
            
            // Same lazy pattern as the assign side, keyed on the Retrieve mapping.
            get
            {
                if (_retrieve != null)
                {
                    if (_retrieveRenderer == null)
                    {
                        _retrieveRenderer = new FieldPartRenderer();
                    }
                    _retrieveRenderer.SolriVo = _retrieve;
                    return _retrieveRenderer;
                }

                return null;
            }
            private set
            {
                _retrieveRenderer = value;
                NotifyPropertyChanged("RetrievePropertyContent");
            }
        } 

        public SolriVo Retrieve
        {
            get { return _retrieve; }
            // Replaces the retrieve renderer and raises RetrievePropertyContent through the
            // private setter.
            set
            {
                _retrieve = value;
                FieldPartRenderer temp = new FieldPartRenderer();
                temp.SolriVo = _retrieve;
                RetrievePropertyContent = temp;
            }
        }

        #endregion Public Properties

        #region INotifyPropertyChanged implementation

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given name only when handlers are attached.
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
        /// Preformns a Reset of the current ObservableProperty
        /// </summary>
        public void Clear()
        {
            // Configured is cleared through the field and raises no notification; each of the six
            // assignments below goes through its setter and notifies, giving both mappings fresh
            // empty SolriVo objects and new renderers.
            _configured = false;
            Assign = new SolriVo();
            AssignAfter = false;
            AssignBefore = false;
            Retrieve = new SolriVo();
            RetrieveAfter = false;
            RetrieveBefore = false;
        }

        #endregion Public Methods

        #region IDisposable Members

        ~ObservableProperty()
        {
            // Finalizer path: the renderers are not touched; only references and handlers are
            // dropped.
            this.Dispose(false);
            this._isDisposed = true;
        }

        /// <summary>
        /// Releases the resources held by this object
        /// </summary>
        public void Dispose()
        {
            // A second call returns here, so each renderer is disposed at most once.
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
            // Only an explicit Dispose releases the two renderers, assign first, then retrieve.
            if (disposing)
            {
                if ((_assignRenderer != null))
                {
                    //guard this next call so that some
                    //code crap in the user control does not
                    //cause any problems.
                    if (null != this._assignRenderer)
                    {
                        _assignRenderer.Dispose();
                    }
                }
                if ((_retrieveRenderer != null))
                {
                    //guard this next call so that some
                    //code crap in the user control does not
                    //cause any problems.
                    if (null != this._retrieveRenderer)
                    {
                        _retrieveRenderer.Dispose();
                    }

                }
            }

            //the code below will do the cleanup for both flows
            this._retrieveRenderer = null;
            this._originalProperty = null;
            this._retrieve = null;
            this._assignRenderer = null;
            this.PropertyChanged = null;
            this._assign = null;
        }

        /// <summary>
        /// Set by Dispose() and by the finalizer once cleanup has run; read through IsDisposed.
        /// </summary>
        private bool _isDisposed;
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        #endregion IDisposable Members
    }
}
