/*
 * Wizard definition that adds an AdvancedMode flag on top of WizardDefinition. The flag is saved
 * only when true, read back as a bool on load, and copied on clone. A false value therefore leaves
 * no key in the saved data.
 */
namespace SourceCode.Workflow.Design.Exchange
{
   using System.Drawing.Design;
   using SourceCode.Framework.Design;
   using SourceCode.Workflow.Design.Common.Extensions;
    using SourceCode.Framework;

   [K2Image(typeof(Resources.ExchangeEventImage32))]
   public class ExchangeWizardDefinition : WizardDefinition
   {
       public string StrAdvancedMode = "AdvancedMode";
       private bool _advancedMode = false;

       public bool AdvancedMode
       {
           get { return this._advancedMode; }
           set
           {
               this.OnNotifyPropertyChanged(StrAdvancedMode, ref this._advancedMode, value);
           }
       }
       protected override void OnSave(ISerializationInfo content)
       {
           content.SetPropertyIfTrue(StrAdvancedMode, AdvancedMode);
           base.OnSave(content);
       }

       protected override void OnLoad(ISerializationInfo content)
       {
           // The value is assigned through the setter before the base load, so the change is
           // raised under StrAdvancedMode.
           this.AdvancedMode = content.GetBoolIfPresent(StrAdvancedMode);

           base.OnLoad(content);
       }
       public override T Clone<T>()
       {
           var result = base.Clone<ExchangeWizardDefinition>();
           // The bool is copied by value onto the base clone.
           result.AdvancedMode = this._advancedMode;
           return result as T;
       }
       

   }
}
