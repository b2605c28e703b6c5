using System.Collections.Generic;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design
{
    /// <summary>The state of a wizard that keeps nothing beyond its registration.</summary>
    public class DefaultWizardDefinition : WizardDefinition
    {
        public DefaultWizardDefinition()
        {
        }

        public DefaultWizardDefinition(WizardElement registeredWizard)
            : base(registeredWizard)
        {
        }
    }

    /// <summary>The state of a property wizard that keeps nothing beyond its registration.</summary>
    public class DefaultPropertyWizardDefinition : PropertyWizardDefinition
    {
        public DefaultPropertyWizardDefinition()
        {
        }

        public DefaultPropertyWizardDefinition(PropertyWizardElement registeredPropertyWizard)
            : base(registeredPropertyWizard)
        {
        }
    }
}

namespace SourceCode.Workflow.Design.Filters
{
    /// <summary>How two filter conditions are joined.</summary>
    public enum FilterOperator
    {
        AND,
        OR
    }

    /// <summary>How the two sides of a filter condition are compared.</summary>
    public enum FilterOperation
    {
        Equals,
        NotEquals,
        GreaterThan,
        GreaterThanOrEquals,
        LessThan,
        LessThanOrEquals,
        Contains,
        StartsWith,
        EndsWith,
        IsBlank,
        IsNotBlank
    }

    /// <summary>One entry of a filter, at a nesting level (brackets).</summary>
    public abstract class MethodFilterItem : PersistableObject
    {
        private int _level;

        public int Level
        {
            get { return _level; }
            set { OnNotifyPropertyChanged("Level", ref _level, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("Level", _level);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Level"))
                _level = content.GetPropertyAsInteger("Level");
        }
    }

    /// <summary>The operator joining the conditions before and after it.</summary>
    public class FilterOperatorItem : MethodFilterItem
    {
        private FilterOperator _operator;

        public FilterOperator Operator
        {
            get { return _operator; }
            set { OnNotifyPropertyChanged("Operator", ref _operator, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("Operator", _operator);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Operator"))
                _operator = (FilterOperator)content.GetPropertyAsEnum("Operator", typeof(FilterOperator));
        }
    }

    /// <summary>A condition: Left compared with Right.</summary>
    public class FilterValue : MethodFilterItem
    {
        private SolriVo _left;
        private SolriVo _right;
        private FilterOperation _operation;

        public SolriVo Left
        {
            get { return _left; }
            set { OnNotifyPropertyChanged("Left", ref _left, value); }
        }

        public SolriVo Right
        {
            get { return _right; }
            set { OnNotifyPropertyChanged("Right", ref _right, value); }
        }

        public FilterOperation Operation
        {
            get { return _operation; }
            set { OnNotifyPropertyChanged("Operation", ref _operation, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("Operation", _operation);
            if (_left != null)
                content.SetProperty("Left", _left);
            if (_right != null)
                content.SetProperty("Right", _right);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Operation"))
                _operation = (FilterOperation)content.GetPropertyAsEnum("Operation", typeof(FilterOperation));
            if (content.HasProperty("Left"))
                _left = (SolriVo)content.GetPropertyAsPersistableObject("Left");
            if (content.HasProperty("Right"))
                _right = (SolriVo)content.GetPropertyAsPersistableObject("Right");
        }
    }

    /// <summary>A filter of a SmartObject method: conditions and the operators between them.</summary>
    public class MethodFilter : PersistableObject
    {
        private readonly PersistableObjectList<MethodFilterItem> _items;

        public MethodFilter()
        {
            _items = new PersistableObjectList<MethodFilterItem>(this);
        }

        public PersistableObjectList<MethodFilterItem> Items
        {
            get { return _items; }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetListProperty("Items", _items);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            content.GetListProperty("Items", _items);
        }
    }
}

namespace SourceCode.Workflow.Design.SmartFormat.Filters
{
    /// <summary>A bracketed group of filter entries, from Start to End, with the groups inside it.</summary>
    public class GroupData
    {
        private readonly GroupDataCollection _groups = new GroupDataCollection();

        public int Start { get; set; }
        public int End { get; set; }

        public GroupDataCollection Groups
        {
            get { return _groups; }
        }
    }

    /// <summary>The groups inside a group, in order.</summary>
    public class GroupDataCollection : List<GroupData>
    {
    }
}
