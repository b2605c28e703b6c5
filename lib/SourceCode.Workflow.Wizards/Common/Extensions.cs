using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using PropertyType = SourceCode.SmartObjects.Client.PropertyType;
using SmartProperty = SourceCode.SmartObjects.Client.SmartProperty;

namespace SourceCode.Workflow.Wizards.Common.Extensions
{
    public static class WizardExtensions
    {
        /// <summary>
        /// Matches the exact type only, so a subclass of T does not count.
        /// </summary>
        public static bool HasPageOfType<T>(this WizardPageCollection pages) where T : WizardPage
        {
            return pages.Cast<WizardPage>().Any(p => p.GetType() == typeof(T));
        }

        public static T GetPage<T>(this WizardPageCollection pages) where T : WizardPage
        {
            // Unlike HasPageOfType, this also accepts subclasses of T and returns the first match, or
            // null when none exists.
            return pages.Cast<WizardPage>().FirstOrDefault(p => p.GetType() == typeof(T) || p.GetType().IsSubclassOf(typeof(T))) as T;
        }

        public static IEnumerable<T> GetPages<T>(this WizardPageCollection pages) where T : WizardPage
        {
            // Only strict subclasses are returned; a page whose type is exactly T is left out.
            return pages.Cast<WizardPage>().Where(p => p.GetType().IsSubclassOf(typeof(T))).Cast<T>();
        }

        public static WizardPage GetPage(this WizardPageCollection pages, Type pageType)
        {
            return pages.Cast<WizardPage>().FirstOrDefault(p => p.GetType() == pageType || p.GetType().IsSubclassOf(pageType));
        }

        /// <summary>The first enabled page of type T (or a subclass) that does not validate; null when all do.</summary>
        public static T GetFirstIncompletePage<T>(this WizardPageCollection pages) where T : WizardPage
        {
            return pages.OfType<T>().FirstOrDefault(p => p.Enabled && !p.Validate());
        }

        /// <summary>
        /// Adds the pages one at a time in the order given.
        /// </summary>
        public static void Add(this WizardPageCollection collection, params WizardPage[] pages)
        {
            foreach (var page in pages)
            {
                collection.Add(page);
            }
        }

        public static IEnumerable<WizardPage> Pages(this Wizard wizard)
        {
            return wizard.Pages.Cast<WizardPage>();
        }
    }

	public static class WpfExtensions
	{
		/// <summary>
		/// Walks the logical tree depth-first and yields a node's matching descendants before the
		/// node itself. Nodes that are not FrameworkElement are not descended into, though they are
		/// still yielded if they match T.
		/// </summary>
		public static IEnumerable<T> GetLocigalChildElements<T>(this FrameworkElement element) where T : class
		{
			var children = LogicalTreeHelper.GetChildren(element);
			foreach (var child in children)
			{
				if (child is FrameworkElement)
				{
					foreach (T foundChild in GetLocigalChildElements<T>(child as FrameworkElement))
					{
						yield return foundChild;
					}
				}
				if (child is T)
				{
					yield return child as T;
				}
			}
		}

		/// <summary>
		/// Returns the first name match found through any logical descendant's name scope. If that
		/// object is not a T, the result is null and the search stops there.
		/// </summary>
		public static T FindChild<T>(this FrameworkElement element, string name) where T : class
		{
			foreach (FrameworkElement foundChild in element.GetLocigalChildElements<FrameworkElement>())
			{
				var foundObject = foundChild.FindName(name);
				if (foundObject != null)
				{
					return foundObject as T;
				}
			}

			return null;
		}

		/// <summary>
		/// Climbs logical parents only and stops with null at the first parent that is not a
		/// FrameworkElement.
		/// </summary>
		public static T GetParent<T>(this FrameworkElement element) where T : class
		{
			var parent = element.Parent;

			if (element.Parent is T)
			{
				return element.Parent as T;
			}
			if (parent is FrameworkElement)
			{
				return GetParent<T>(parent as FrameworkElement);
			}

			return null;
		}

		/// <summary>
		/// Visual-tree search that does not look inside a child once that child matches T, so
		/// nested matches under a match are never returned.
		/// </summary>
		public static IEnumerable<T> GetVisualChildElements<T>(this DependencyObject dependencyObject) where T : DependencyObject
		{
			for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(dependencyObject); i++)
			{
				var child = System.Windows.Media.VisualTreeHelper.GetChild(dependencyObject, i);

				if (child != null && child is T)
				{
					yield return child as T;
				}
				else
				{
					foreach (T childOfChild in GetVisualChildElements<T>(child))
					{
						if (childOfChild != null)
						{
							yield return childOfChild;
						}
					}
				}
			}
		}
	}

    public static class WizardInitializeArgsExtensions
    {
        /// <summary>
        /// Resolves the owning process from a Process, Line or Activity parent; any other parent,
        /// including null, yields null, so callers must check the result.
        /// </summary>
        public static SourceCode.Workflow.Authoring.Process GetProcess(this SourceCode.Framework.WizardInitializeArgs args)
        {
            if (args.Parent is SourceCode.Workflow.Authoring.Process)
            {
                return args.Parent as SourceCode.Workflow.Authoring.Process;
            }
            else if (args.Parent is SourceCode.Workflow.Authoring.Line)
            {
                return (args.Parent as SourceCode.Workflow.Authoring.Line).Process;
            }
            else if (args.Parent is SourceCode.Workflow.Authoring.Activity)
            {
                return (args.Parent as SourceCode.Workflow.Authoring.Activity).Process;
            }

            return null;
        }
    }

    public static class SolriVoExtensions
    {
        /// <summary>
        /// True only when the field has at least one part and every part is a ValueTypePart; an
        /// empty field gives false.
        /// </summary>
        public static bool IsOnlyValueTypes(this SolriVo field)
        {
            return field.Parts.Count > 0 && field.Parts<ValueTypePart>().Count() == field.Parts.Count;
        }

        public static System.Collections.Generic.IEnumerable<SolriVoPart> Parts(this SolriVo field)
        {
            return field.Parts.Cast<SolriVoPart>();
        }

        public static System.Collections.Generic.IEnumerable<TPart> Parts<TPart>(this SolriVo field) where TPart : SolriVoPart
        {
            return field.Parts.Cast<SolriVoPart>().OfType<TPart>();
        }

        /// <summary>
        /// Only the first part's value type is checked, and a field with no parts is never of any
        /// type.
        /// </summary>
        public static bool IsTypeOf(this SolriVo field, System.Type type)
        {
            return field.Parts().Count() > 0 && field.Parts[0].ValueType == type;
        }

        public static bool IsTypeOf<T>(this SolriVo field)
        {
            return field.IsTypeOf(typeof (T));
        }
    }

    public static class K2TextBoxExtensions
    {
        /// <summary>Only data fields whose type holds the values of the SmartObject property are offered.</summary>
        public static void AddFieldPartFilter(this K2TextBox textBox, SmartProperty property)
        {
            switch (property.Type)
            {
                case PropertyType.Number:
                case PropertyType.Autonumber:
                    textBox.DataFieldTypeFilter = new[] { DataTypes.Integer, DataTypes.Long, DataTypes.Number };
                    break;
                case PropertyType.Decimal:
                    textBox.DataFieldTypeFilter = new[] { DataTypes.Decimal, DataTypes.Float, DataTypes.Double, DataTypes.Number, DataTypes.Integer, DataTypes.Long };
                    break;
                case PropertyType.DateTime:
                case PropertyType.Date:
                case PropertyType.Time:
                    textBox.DataFieldTypeFilter = new[] { DataTypes.DateTime, DataTypes.Date };
                    break;
                case PropertyType.YesNo:
                case PropertyType.Bool:
                    textBox.DataFieldTypeFilter = new[] { DataTypes.Boolean, DataTypes.YesNo };
                    break;
                case PropertyType.File:
                case PropertyType.Image:
                    textBox.DataFieldTypeFilter = new[] { DataTypes.Binary };
                    break;
                default:
                    textBox.DataFieldTypeFilter = new[] { DataTypes.String, DataTypes.Text };
                    break;
            }
        }
    }
}
