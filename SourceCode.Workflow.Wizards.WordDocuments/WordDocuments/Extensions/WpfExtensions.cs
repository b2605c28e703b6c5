/*
 * Helpers that search WPF trees: downward through the logical tree, upward through logical
 * parents, and downward through the visual tree. Searches are recursive and the enumerators are
 * lazy, so the work happens as results are read.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace SourceCode.Workflow.Wizards.Common.Extensions
{
	public static class WpfExtensions
	{
		public static IEnumerable<T> GetLocigalChildElements<T>(this FrameworkElement element) where T : class
		{
			var children = LogicalTreeHelper.GetChildren(element);
			foreach (var child in children)
			{
				// Descendants of a child are yielded before the child itself; a non-element child
				// such as plain text is not searched but can still match T.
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

		public static T FindChild<T>(this FrameworkElement element, string name) where T : class
		{
			// FindName looks in each descendant's name scope; the first hit is returned even when
			// it is not a T, which gives null.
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

		public static T GetParent<T>(this FrameworkElement element) where T : class
		{
			var parent = element.Parent;

			// The element itself is never matched; the climb stops at a parent that is null or not
			// a FrameworkElement.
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

		public static IEnumerable<T> GetVisualChildElements<T>(this DependencyObject dependencyObject) where T : DependencyObject
		{
			for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(dependencyObject); i++)
			{
				var child = System.Windows.Media.VisualTreeHelper.GetChild(dependencyObject, i);

				// A matching child is yielded and its own children are not searched; only
				// non-matching children are descended into.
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
}
