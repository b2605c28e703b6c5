/*
 * Wraps a directory browser item as a tree node that a data-bound view can show and load lazily. A
 * node whose item reports children starts with one shared placeholder child, so the tree shows an
 * expand arrow without querying the item. The first time IsExpanded is set while only that
 * placeholder is present, the placeholder is swapped for real child nodes built from
 * Item.GetChildren(). Changes to selection and expansion raise PropertyChanged so that bound
 * controls stay in step.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using SourceCode.Workflow.Design.ActiveDirectory;

namespace SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages
{
    public class ADBrowserViewModel : INotifyPropertyChanged
    {
        private readonly ObservableCollection<ADBrowserViewModel> _children;

        private bool _isExpanded;

        private bool _isSelected;

        public ADBrowserItem Item { get; private set; }

        public ObservableCollection<ADBrowserViewModel> Children { get { return _children; } }

        /// <summary>
        /// True only when the sole child is the shared placeholder instance, meaning the children
        /// have not been loaded yet; the check compares by reference against the static instance.
        /// </summary>
        public bool HasDummyChild { get { return Children.Count == 1 && Children[0] == _dummyChild; } }

        public bool IsExpanded { 
            get { return _isExpanded; } 
            set 
            {
                if (value != _isExpanded)
                {
                    _isExpanded = value;
                    OnPropertyChanged("IsExpanded");
                }

                // This check runs on every set, whether the value changed or not and even when
                // collapsing.
                if (HasDummyChild)
                {
                    // The placeholder is removed before loading, so HasDummyChild is false on
                    // every later set and children load at most once; if GetChildren yields
                    // nothing, the node ends with no children.
                    Children.Remove(_dummyChild);
                    LoadChildren();
                }
            }
        }

        public bool IsSelected 
        { 
            get { return _isSelected; } 
            set 
            {
                if (value != _isSelected)
                {
                    _isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        /// <summary>
        /// Only items reporting HasChildren get the placeholder; other nodes start empty and never
        /// load children.
        /// </summary>
        public ADBrowserViewModel(ADBrowserItem item)
        {
            Item = item;

            _children = new ObservableCollection<ADBrowserViewModel>();
            if (item.HasChildren)
                _children.Add(_dummyChild);
        }

        /// <summary>
        /// One placeholder is shared by every node; the parameterless constructor leaves its Item
        /// and children collection unset, so it serves only as a marker.
        /// </summary>
        private static readonly ADBrowserViewModel _dummyChild = new ADBrowserViewModel();

        private ADBrowserViewModel(){}

        /// <summary>
        /// Appends one new node per item, and each new node gets its own placeholder if its item
        /// has children.
        /// </summary>
        private void LoadChildren()
        {
            foreach (var item in Item.GetChildren())
            {
                _children.Add(new ADBrowserViewModel(item));
            }
        }
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when something has subscribed; the properties pass their own
        /// names.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion // INotifyPropertyChanged Members
    }
}
