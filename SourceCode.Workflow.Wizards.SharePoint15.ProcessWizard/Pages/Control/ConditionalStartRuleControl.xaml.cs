/*
 * Maps conditional-start filter operators to and from localized display text for WPF binding, and
 * holds the data for one filter row. OperationConverter.Convert turns a nullable Operator into a
 * Filter* resource string, and ConvertBack compares text against those same strings to get the
 * Operator back. FilterItem keeps a left and right SolriVo operand, an operator, a logic joiner
 * and UI flags. Only its Right setter raises PropertyChanged. GetFilterTitle joins the parts into
 * readable text such as "(Title EqualTo Draft) ". PropertyItem pairs a property name with a
 * SmartObject PropertyType.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.ComponentModel;

using SourceCode.SharePoint15.WorkflowIntegration.Objects.ConditionalStartRules;
using SourceCode.Workflow.Authoring;
using General = SourceCode.SharePoint15.WorkflowIntegration.Objects.General;

using SourceCode.Workflow.Design.Filters;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Pages;
using SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard;
using SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Resources;
using SourceCode.SmartObjects.Client;

namespace SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Pages.Control
{
    // The Filter* strings are in Resources/Resource.resx, not in the Resource beside this part's root.
    using Resource = SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Resources.Resource;

    /// <summary>
    /// Plain name/type pair; the parameterless constructor leaves Name null and Type at the enum's
    /// default value.
    /// </summary>
    public class PropertyItem
    {
        public PropertyItem()
        {
            
        }
        public PropertyItem(string name, PropertyType type)
        {
            Name = name;
            Type = type;
        }
        public string Name { get; set; }
        public SourceCode.SmartObjects.Client.PropertyType Type { get; set; }
    }

    public class OperationConverter : IValueConverter
    {
        /// <summary>
        /// A null operator yields Resource.FilterNone, while an Operator value with no case here
        /// falls to default and returns the empty string.
        /// </summary>
        internal static string ConvertOperationToString(Operator? operation)
        {
            var result = string.Empty;
            switch (operation)
            {
                case Operator.Changed:
                    result = Resource.FilterChanged;
                    break;
                case Operator.EqualTo:
                    result = Resource.FilterEquals;
                    break;
                case Operator.NotEqualTo:
                    result = Resource.FilterNotEquals;
                    break;
                case Operator.GreaterThan:
                    result = Resource.FilterGreaterThan;
                    break;
                case Operator.LessThan:
                    result = Resource.FilterLessThan;
                    break;
                case Operator.LessThanOrEqualTo:
                    result = Resource.FilterLessThanOrEqualTo;
                    break;
                case Operator.GreaterThanOrEqualTo:
                    result = Resource.FilterGreaterThanOrEqualTo;
                    break;
                case Operator.Contains:
                    result = Resource.FilterContains;
                    break;
                case Operator.StartsWith:
                    result = Resource.FilterStartsWith;
                    break;
                case Operator.EndsWith:
                    result = Resource.FilterEndsWith;
                    break;
                case Operator.IsNull:
                    result = Resource.FilterIsNull;
                    break;
                case Operator.IsNotNull:
                    result = Resource.FilterIsNotNull;
                    break;
                case Operator.IsEmpty:
                    result = Resource.FilterIsEmpty;
                    break;
                case Operator.IsNotEmpty:
                    result = Resource.FilterIsNotEmpty;
                    break;
                case null:
                    result = Resource.FilterNone;
                    break;
                default:
                    break;
            }
            return result;
        }
        /// <summary>
        /// Each branch uses ordinal string Equals against a resource text in turn, so if two texts
        /// were identical the earlier branch wins. Text matching none, including FilterNone and the
        /// empty string, falls back to EqualTo, so null through Convert then ConvertBack comes back
        /// as EqualTo, not null. A null argument throws NullReferenceException at the first Equals.
        /// </summary>
        internal static SourceCode.SharePoint15.WorkflowIntegration.Objects.ConditionalStartRules.Operator ConvertStringToOperation(string operation)
        {
            var result = Operator.EqualTo;

            if (operation.Equals(SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Resources.Resource.FilterEquals))
            {
                result = Operator.EqualTo;
            }
            else if (operation.Equals(SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Resources.Resource.FilterNotEquals))
            {
                result = Operator.NotEqualTo;
            }
            else if (operation.Equals(SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Resources.Resource.FilterContains))
            {
                result = Operator.Contains;
            }
            else if (operation.Equals(SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Resources.Resource.FilterEndsWith))
            {
                result = Operator.EndsWith;
            }
            else if (operation.Equals(SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Resources.Resource.FilterGreaterThan))
            {
                result = Operator.GreaterThan;
            }
            else if (operation.Equals(SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Resources.Resource.FilterLessThan))
            {
                result = Operator.LessThan;
            }
            else if (operation.Equals(SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Resources.Resource.FilterStartsWith))
            {
                result = Operator.StartsWith;
            }
            else if (operation.Equals(SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Resources.Resource.FilterIsNull))
            {
                result = Operator.IsNull;
            }
            else if (operation.Equals(SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Resources.Resource.FilterIsNotNull))
            {
                result = Operator.IsNotNull;
            }
            else if (operation.Equals(SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Resources.Resource.FilterIsEmpty))
            {
                result = Operator.IsEmpty;
            }
            else if (operation.Equals(SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Resources.Resource.FilterIsNotEmpty))
            {
                result = Operator.IsNotEmpty;
            }
            else if (operation.Equals(SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Resources.Resource.FilterGreaterThanOrEqualTo))
            {
                result = Operator.GreaterThanOrEqualTo;
            }
            else if (operation.Equals(SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Resources.Resource.FilterLessThanOrEqualTo))
            {
                result = Operator.LessThanOrEqualTo;
            }
            else if (operation.Equals(SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Resources.Resource.FilterChanged))
            {
                result = Operator.Changed;
            }
            return result;
        }

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The "as Operator?" cast gives null for any value that is not a boxed Operator, so
            // such values display as FilterNone.
            return ConvertOperationToString(value as Operator?);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null bound value throws here through ToString; other text goes through
            // ConvertStringToOperation, so unmatched text becomes EqualTo.
            return ConvertStringToOperation(value.ToString());
        }

        #endregion
    }

    //Implemented to bind to Filteritem instead of envitem - need for more intuitive management of envfield switching
    public class FilterItem: INotifyPropertyChanged
    {
        // backing fields
        Operator? _operation;
        /// <summary>
        /// Backing field for Right, the one property whose setter notifies bindings.
        /// </summary>
        SolriVo _right;

        #region Populated Externally
        
        public FilterLine FilterLine {get;set;}
        public bool RightEnabled { get; set; }
        public bool OperationEnabled { get; set; }
        public string LastType { get; set; }
        /// <summary>
        /// LeftEnabled starts true while RightEnabled and OperationEnabled start false until set
        /// externally.
        /// </summary>
        public bool LeftEnabled { get; set; } = true ;
        #endregion

        public FilterItem()
        {
            Level = 0;
        }
        public FilterItem(SolriVo left, Operator @operator, SolriVo right) :
            this(left, @operator, right, false)
        { }

        /// <summary>
        /// Logic stays null here, so GetFilterTitle prints no joiner for this item until Logic is
        /// set. Right is assigned through its setter, but no handler can be attached yet, so no
        /// event is seen.
        /// </summary>
        public FilterItem(SolriVo left, Operator @operator, SolriVo right, bool first)
        {
            _operation = @operator;

            Left = left;
            Right = right;

            Level = 0;
        }

        public SolriVo Left { get; set; }
        public FilterOperator? Logic { get; set; }
        public Operator? Operation { get { return _operation; } set { _operation = value; } }
        /// <summary>
        /// Setting Left, Operation, Logic or the flags raises no event, so only changes to Right
        /// refresh bound controls.
        /// </summary>
        public SolriVo Right { get { return _right; } 
            set {
                _right = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Right"));
        }}
        
        public int Level { get; set; }
        public System.Windows.Window Window { get; set; }
        public object Context { get; set; }
        public List<string> Operations { get; set; }
        public List<string> LogicList { get; set; }

        /// <summary>
        /// Operation must be non-null because its Value is read, or InvalidOperationException is
        /// thrown; Left must be non-null too. The operator is printed by its enum name, not the
        /// localized text. Example: Left is a single SharePointField part titled Title, Operation
        /// EqualTo, Right text Draft, which gives "(Title EqualTo Draft) ". With
        /// includeLogicOperator and Logic set, Logic's name comes first. The trailing space lets
        /// titles be concatenated.
        /// </summary>
        public string GetFilterTitle(bool includeLogicOperator)
        {
            string leftSide = string.Empty;
            string rightSide = string.Empty;
            string operation = string.Empty;

            // check what the left side is
            if (this.Left.Parts.Count == 1 && this.Left.Parts[0].Value is SharePointField)
            {
                // Left shows the field's Title only when it is exactly one part holding a
                // SharePointField; otherwise its Text is used.
                leftSide = ((this.Left.Parts[0]).Value as SharePointField).Title;
            }
            else
            {
                leftSide = this.Left.Text;
            }

            // check operation
            operation = this.Operation.Value.ToString();

            // check what the right side is

            if (this.Right != null && this.Right.Parts.Count > 0 && (this.Right.Parts[0].Value as SharePointField != null))
            {
                // A SharePointField in the first part wins whatever the part count. Otherwise Text
                // is used only for exactly one part, so a null Right or a multi-part expression
                // without a leading field leaves rightSide empty.
                rightSide = (this.Right.Parts[0].Value as SharePointField).Title;
            }
            else if (this.Right != null && this.Right.Parts.Count == 1)
            {
                rightSide = this.Right.Text;
            }
            // check for a first logic marker
            if (includeLogicOperator && this.Logic != null)
            {
                // Format index {3} puts the Logic name before the bracketed condition.
                return string.Format("{3} ({0} {1} {2}) ", leftSide, operation, rightSide, this.Logic.ToString());
            }
            return string.Format("({0} {1} {2}) ", leftSide, operation, rightSide);
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
