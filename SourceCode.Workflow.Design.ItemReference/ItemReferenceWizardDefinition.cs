using System.Linq;
using SourceCode.Framework;
using SourceCode.Configuration;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.ItemReference
{
    /// <summary>
    ///     Represents a Item Reference wizard definition
    /// </summary>
    public class ItemReferenceWizardDefinition : WizardDefinition
    {
        private SolriVo _eventName;
        private ReferenceItemEventAction _selectedAction;
        private const string _eventNameConstant = "EntityName";
        private const string _selectedActionConstant = "SelectedAction";

        /// <summary>
        ///  Initializes a new instance of the <see cref="ItemReferenceWizardDefinition"/>
        /// </summary>
        /// <param name="registeredWizard">The registered wizard</param>
        public ItemReferenceWizardDefinition(WizardElement registeredWizard)
            : base(registeredWizard) 
        {
        }

        /// <summary>
        /// Parameterless constructor, for creating the definition without a registered wizard
        /// element.
        /// </summary>
        public ItemReferenceWizardDefinition() 
        {
        }

        /// <summary>
        ///     Gets or sets the event name for which the item events will be retrieved from. For example sharePoint lists are events.
        /// </summary>
        public SolriVo EventName
        {
            get { return _eventName; }
            set { OnNotifyPropertyChanged(_eventNameConstant, ref _eventName, value); }
        }

        /// <summary>
        ///     Gets or sets the selected <see cref="ReferenceItemEventAction"/>
        /// </summary>
        public ReferenceItemEventAction SelectedAction
        {
            get { return _selectedAction; }
            set { OnNotifyPropertyChanged(_selectedActionConstant, ref _selectedAction, value); }
        }

        /// <summary>
        /// Clones an instance of the <see cref="ItemReferenceWizardDefinition"/>
        /// </summary>
        /// <returns>An instance of the <see cref="ItemReferenceWizardDefinition"/> clone</returns>
        public override T Clone<T>()
        {
            ItemReferenceWizardDefinition result = base.Clone<ItemReferenceWizardDefinition>();

            // A null or empty event name is left unset on the clone rather than cloned.
            if(!SolriVo.IsNullOrEmpty(_eventName))
            {
                result.EventName = _eventName.Clone<SolriVo>();
            }         

            // SelectedAction is an enum, so plain assignment gives the clone its own value.
            result.SelectedAction = SelectedAction;

            return result as T;
        }

        /// <summary>
        /// Performs loading of an instance of the <see cref="ItemReferenceWizardDefinition"/>
        /// </summary>
        /// <param name="content"><see cref="ISerializationInfo"/> containing the event arguments</param>
        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);

            // Each property is read only when present, so content saved without it keeps the
            // current value.
            if(content.HasProperty(_eventNameConstant))
            {
                EventName = (SolriVo)content.GetPropertyAsPersistableObject(_eventNameConstant);
            }

            if(content.HasProperty(_selectedActionConstant))
            {
                // The stored enum is converted back to ReferenceItemEventAction by type, the
                // reverse of SetProperty in OnSave.
                SelectedAction = (ReferenceItemEventAction)content.GetPropertyAsEnum(_selectedActionConstant, typeof(ReferenceItemEventAction));
            }
        }

        /// <summary>
        /// Performs saving on an instance of the <see cref="ItemReferenceWizardDefinition"/>
        /// </summary>
        /// <param name="content"><see cref="ISerializationInfo"/> containing the event arguments</param>
        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);

            // A null or empty event name is not written, so OnLoad leaves EventName as it is when
            // loading that content.
            if(!SolriVo.IsNullOrEmpty(_eventName))
            {
                content.SetProperty(_eventNameConstant, _eventName);
            }

            // SelectedAction is always written, so a saved definition always records the chosen
            // item kind.
            content.SetProperty(_selectedActionConstant, _selectedAction);
        }
    }
}
