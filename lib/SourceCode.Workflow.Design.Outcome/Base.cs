using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.SimpleRules;

namespace SourceCode.Workflow.Design.Outcome.Base
{
    /// <summary>An outcome an activity can end with: its name, and the rule that must hold for it.</summary>
    public class OutcomeItem : K2Object
    {
        private SimpleRule _rule;

        public OutcomeItem()
        {
            Rule = new SimpleRule();
        }

        public SimpleRule Rule
        {
            get { return _rule; }
            set { OnNotifyPropertyChanged("Rule", ref _rule, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            SaveItem(content, "Rule", _rule);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            Rule = LoadItem(content, "Rule", _rule);
        }
    }

    /// <summary>A succeeding rule that ends its activity with one of its outcomes (found by name).</summary>
    public abstract class OutcomeSucceedingRule : ExecutableItem
    {
        private readonly K2ObjectCollection<OutcomeSucceedingRule, OutcomeItem> _outcomes;

        protected OutcomeSucceedingRule()
        {
            _outcomes = new K2ObjectCollection<OutcomeSucceedingRule, OutcomeItem>(this);
        }

        public K2ObjectCollection<OutcomeSucceedingRule, OutcomeItem> Outcomes
        {
            get { return _outcomes; }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetListProperty("Outcomes", _outcomes);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            content.GetListProperty("Outcomes", _outcomes);
        }
    }
}
