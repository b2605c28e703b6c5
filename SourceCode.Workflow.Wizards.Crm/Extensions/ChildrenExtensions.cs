/*
 * Walks a WPF element's logical or visual tree recursively and lazily yields the descendants of a
 * requested type; each walk runs only as the result is enumerated.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace SourceCode.Workflow.Wizards.Crm.Extensions
{
    public static class ChildrenExtensions
    {
        public static IEnumerable<T> GetLocigalChildElements<T>(this FrameworkElement element)
            where T: class
        {
            foreach(var child in LogicalTreeHelper.GetChildren(element))
            {
                // Descendants are yielded before the child itself, so deeper matches come first;
                // children that are not FrameworkElements, such as text, are not descended into.
                if(child is FrameworkElement)
                    foreach(var descendant in ((FrameworkElement)child).GetLocigalChildElements<T>())
                        yield return descendant;

                // Matches the exact type of T or a subclass of it.
                if(child.GetType() == typeof(T) || child.GetType().IsSubclassOf(typeof(T)))
                    yield return child as T;
            }
        }

        public static IEnumerable<T> GetVisualChildElements<T>(this DependencyObject dependencyObject)
            where T : DependencyObject
        {
            for(int i = 0; i < VisualTreeHelper.GetChildrenCount(dependencyObject); i++)
            {
                var child = VisualTreeHelper.GetChild(dependencyObject, i);
                
                // A child of type T is yielded without searching beneath it, so matches nested
                // inside another match are not returned.
                if(child != null && child is T)
                    yield return child as T;
                else
                    foreach(T childOfChild in child.GetVisualChildElements<T>())
                        if(childOfChild != null)
                            yield return childOfChild;
            }
        }
    }
}
