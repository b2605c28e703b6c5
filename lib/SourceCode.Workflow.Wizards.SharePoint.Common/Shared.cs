using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;

namespace SourceCode.Workflow.Wizards.SharePoint.Common
{
    /// <summary>Set-up of the field text boxes and small helpers the wizard pages share.</summary>
    public class Shared
    {
        /// <summary>
        /// Gives the text box the context its browser shows: the activity of the event the host's
        /// current wizard configures, or the host's services when the wizard configures nothing yet.
        /// </summary>
        public static void AddContextService(K2TextBox k2TextBox, IWizardHostService wizardHost)
        {
            if (wizardHost == null)
                return;
            Wizard wizard = wizardHost.CurrentWizard as Wizard;
            if (wizard != null)
            {
                k2TextBox.PluginContext = ContextOf(wizard) ?? (object)wizardHost.ServiceProvider;
                if (k2TextBox.ParentWindow == null)
                    k2TextBox.ParentWindowHandle = wizardHost.WindowHandle;
            }
            k2TextBox.AddContextService(wizardHost);
        }

        public static void AddContextService(K2TextBox k2TextBox, PropertyWizard baseWizard)
        {
            if (baseWizard == null || baseWizard.Host == null)
                return;
            Wizard wizard = baseWizard.Host.CurrentWizard as Wizard;
            k2TextBox.PluginContext = (wizard == null ? null : ContextOf(wizard)) ?? (object)baseWizard.Host.ServiceProvider;
            if (k2TextBox.ParentWindow == null)
            {
                k2TextBox.ParentWindow = baseWizard.Host.AvalonWindowObject as Window;
                if (k2TextBox.ParentWindow == null)
                    k2TextBox.ParentWindowHandle = baseWizard.Host.WindowHandle;
            }
            k2TextBox.AddContextService(baseWizard);
        }

        /// <summary>As above, with the environment field type an empty box takes by default.</summary>
        public static void AddContextService(K2TextBox k2TextBox, PropertyWizard baseWizard, Type environmentField)
        {
            if (baseWizard != null && baseWizard.Host != null)
            {
                k2TextBox.DefaultTypeToSelect = environmentField;
                AddContextService(k2TextBox, baseWizard);
            }
        }

        /// <summary>The activity of the event the wizard's definition belongs to, when it belongs to one.</summary>
        private static object ContextOf(Wizard wizard)
        {
            Event evt = wizard.Definition == null ? null : wizard.Definition.Container as Event;
            return evt == null ? null : evt.Activity;
        }

        /// <summary>A field holding the text as its one value.</summary>
        public static SolriVo GetNewSolriVo(string value)
        {
            return new SolriVo(new ValueTypePart(value));
        }

        /// <summary>Whether a mouse event landed on a row of a list view (its text or the row border).</summary>
        public static bool IsListViewItemSelected(System.Windows.Input.MouseButtonEventArgs e)
        {
            object target = e.Device == null ? null : e.Device.Target;
            if (target is System.Windows.Controls.TextBlock && ((System.Windows.Controls.TextBlock)target).Parent is System.Windows.Controls.GridViewRowPresenter)
                return true;
            return target is System.Windows.Controls.Border && ((System.Windows.Controls.Border)target).Child is System.Windows.Controls.GridViewRowPresenter;
        }

        public static System.Windows.Controls.Image GetImage(Bitmap image)
        {
            return new System.Windows.Controls.Image { Source = CommonMethods.CreateBitmapFromSource(image, ImageFormat.Png) };
        }
    }

    /// <summary>The field part types a wizard input accepts.</summary>
    public static class FieldFilters
    {
        /// <summary>No field parts: the input takes typed values only.</summary>
        public static Type[] Empty
        {
            get { return new Type[] { }; }
        }

        public static Type[] ValueTypeParts
        {
            get { return new Type[] { typeof(ValueTypePart) }; }
        }

        /// <summary>Content comes from an XML field only.</summary>
        public static Type[] ContentField
        {
            get { return new Type[] { typeof(XmlFieldPart) }; }
        }
    }
}
