using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design
{
    /// <summary>A line drawn by the line wizard: it keeps the wizard's state like an event does.</summary>
    public class DefaultLine : Line, IWizardConfigurable
    {
        private WizardDefinition _wizardDefinition;

        public WizardDefinition WizardDefinition
        {
            get { return _wizardDefinition; }
            set { OnNotifyPropertyChanged("WizardDefinition", ref _wizardDefinition, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            SaveItem(content, "WizardDefinition", _wizardDefinition);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            WizardDefinition = LoadItem(content, "WizardDefinition", _wizardDefinition);
        }
    }

    /// <summary>The state of the line wizard on a line.</summary>
    public class DefaultLineWizardDefinition : WizardDefinition
    {
        public DefaultLineWizardDefinition()
        {
        }

        public DefaultLineWizardDefinition(WizardElement registeredWizard)
            : base(registeredWizard)
        {
        }
    }
}

namespace SourceCode.Workflow.Design.SimpleRules
{
    /// <summary>How a comparison expression compares its two sides.</summary>
    public enum ComparisonOperator
    {
        Equal,
        NotEqual,
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual
    }

    /// <summary>One term of a simple rule.</summary>
    public abstract class Expression : PersistableContainerObject
    {
    }

    /// <summary>A value (a field with its parts) as a term of a rule.</summary>
    public class ValueExpression : Expression
    {
        private SolriVo _value;

        public ValueExpression()
        {
        }

        public ValueExpression(SolriVo value)
        {
            Value = value;
        }

        public SolriVo Value
        {
            get { return _value; }
            set { OnNotifyPropertyChanged("Value", ref _value, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            if (_value != null)
                content.SetProperty("Value", _value);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Value"))
                Value = (SolriVo)content.GetPropertyAsPersistableObject("Value");
        }
    }

    /// <summary>Left Operator Right, e.g. a Yes/No field Equal "true".</summary>
    public class ComparisonExpression : Expression
    {
        private Expression _left;
        private Expression _right;
        private ComparisonOperator _operator;

        public Expression Left
        {
            get { return _left; }
            set { OnNotifyPropertyChanged("Left", ref _left, value); }
        }

        public Expression Right
        {
            get { return _right; }
            set { OnNotifyPropertyChanged("Right", ref _right, value); }
        }

        public ComparisonOperator Operator
        {
            get { return _operator; }
            set { OnNotifyPropertyChanged("Operator", ref _operator, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("Operator", _operator);
            if (_left != null)
                content.SetProperty("Left", _left);
            if (_right != null)
                content.SetProperty("Right", _right);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Operator"))
                _operator = (ComparisonOperator)content.GetPropertyAsEnum("Operator", typeof(ComparisonOperator));
            if (content.HasProperty("Left"))
                Left = (Expression)content.GetPropertyAsPersistableObject("Left");
            if (content.HasProperty("Right"))
                Right = (Expression)content.GetPropertyAsPersistableObject("Right");
        }
    }

    /// <summary>An expression of a rule with the nesting level it stands at.</summary>
    public class ExpressionLevelPair : PersistableContainerObject
    {
        private Expression _expression;
        private int _level;

        public ExpressionLevelPair()
        {
        }

        public ExpressionLevelPair(Expression expression)
        {
            Expression = expression;
        }

        public Expression Expression
        {
            get { return _expression; }
            set { OnNotifyPropertyChanged("Expression", ref _expression, value); }
        }

        public int Level
        {
            get { return _level; }
            set { OnNotifyPropertyChanged("Level", ref _level, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("Level", _level);
            if (_expression != null)
                content.SetProperty("Expression", _expression);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Level"))
                _level = content.GetPropertyAsInteger("Level");
            if (content.HasProperty("Expression"))
                Expression = (Expression)content.GetPropertyAsPersistableObject("Expression");
        }
    }

    /// <summary>The expressions of a simple rule, all of which must hold.</summary>
    public class SimpleRule : PersistableContainerObject
    {
        private readonly PersistableObjectList<ExpressionLevelPair> _expressions;

        public SimpleRule()
        {
            _expressions = new PersistableObjectList<ExpressionLevelPair>(this);
        }

        public PersistableObjectList<ExpressionLevelPair> Expressions
        {
            get { return _expressions; }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetListProperty("Expressions", _expressions);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            content.GetListProperty("Expressions", _expressions);
        }
    }

    /// <summary>A line rule made of a simple rule: the line is followed when the rule holds.</summary>
    public class SimpleLineRule : ExecutableItem
    {
        private SimpleRule _rule;

        public SimpleLineRule()
        {
            _rule = new SimpleRule();
        }

        public SimpleRule Rule
        {
            get { return _rule; }
            set { OnNotifyPropertyChanged("Rule", ref _rule, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("Rule", _rule);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Rule"))
                Rule = (SimpleRule)content.GetPropertyAsPersistableObject("Rule");
        }
    }
}
