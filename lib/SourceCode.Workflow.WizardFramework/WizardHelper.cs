using System;
using System.ComponentModel.Design;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Media.Imaging;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.WizardFramework
{
    /// <summary>Helpers the wizards share.</summary>
    public static class WizardHelper
    {
        /// <summary>
        /// The activity a new event goes into: the activity itself, or the activity of the event
        /// or event item the wizard was dropped on; on the process, a new activity that holds it.
        /// </summary>
        public static Activity GetEventActivity(object parent)
        {
            Process process = parent as Process;
            if (process != null)
            {
                Activity holder = new Activity(SourceCode.Workflow.Authoring.Design.NameGenerationService.GenerateUniqueName(process.Activities, "Activity"));
                process.Activities.Add(holder);
                return holder;
            }
            Activity activity = parent as Activity;
            if (activity != null)
                return activity;
            Event evt = parent as Event;
            if (evt != null)
                return evt.Activity;
            EventItem item = parent as EventItem;
            if (item != null)
                return item.Activity;
            throw new ArgumentException("Events can only be added to an activity or a process, not to " + (parent == null ? "nothing" : parent.GetType().Name) + ".", "parent");
        }

        /// <summary>The field part that dragged data holds (the object browser's stream of a persistable object), or null.</summary>
        public static SolriVoPart DroppedFieldPart(object data)
        {
            MemoryStream stream = data as MemoryStream;
            return stream == null ? null : new SerializationInfoProvider().Load(new MemoryStream(stream.ToArray())) as SolriVoPart;
        }

        /// <summary>
        /// The field-part wizard that a field part's wizard definition is registered for, made by
        /// the studio's wizard service for the object the part's field belongs to; null when the
        /// part names no wizard.
        /// </summary>
        public static SolriVoPartWizard CreateFieldPartWizard(IWizardService wizards, SolriVoPart part, object container)
        {
            IWizardConfigurable configurable = part as IWizardConfigurable;
            if (configurable == null || configurable.WizardDefinition == null || string.IsNullOrEmpty(configurable.WizardDefinition.Name))
                return null;
            SolriVoPartWizard wizard = (SolriVoPartWizard)wizards.CreateWizard(configurable.WizardDefinition.Name);
            wizard.ContainerObject = container;
            return wizard;
        }

        /// <summary>The first enabled page that does not validate, or null when all do.</summary>
        public static WizardPage GetErrorPage(IWizardHostService host, WizardPageCollection pages)
        {
            return pages.FirstOrDefault(p => p.Enabled && !p.Validate());
        }

        /// <summary>The designer's help service, when the host offers one.</summary>
        public static IHelpService GetHelpService(IServiceProvider serviceProvider)
        {
            return serviceProvider == null ? null : serviceProvider.GetService(typeof(IHelpService)) as IHelpService;
        }

        /// <summary>Asks the site at url for a response with the credentials and tells the user whether it answered.</summary>
        public static bool TestConnection(PropertyWizard wizard, string url, ICredentials credentials)
        {
            string error = null;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Credentials = credentials ?? CredentialCache.DefaultCredentials;
                request.Timeout = 30000;
                using (request.GetResponse())
                {
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            MessageBox.Show(error == null ? "The connection to " + url + " succeeded." : "The connection to " + url + " failed: " + error,
                "Test Connection", MessageBoxButton.OK, error == null ? MessageBoxImage.Information : MessageBoxImage.Error);
            return error == null;
        }
    }

}

namespace SourceCode.Workflow.WizardFramework.Controls
{
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows.Media.Imaging;

    /// <summary>Image helpers of the wizard pages.</summary>
    public static class CommonMethods
    {
        /// <summary>A WPF image of a GDI+ image, written through the given format.</summary>
        public static BitmapSource CreateBitmapFromSource(this System.Drawing.Image image, ImageFormat format)
        {
            if (image == null)
                return null;
            MemoryStream stream = new MemoryStream();
            image.Save(stream, format);
            stream.Position = 0;
            BitmapImage bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.StreamSource = stream;
            bitmap.EndInit();
            bitmap.Freeze();
            return bitmap;
        }
    }
}
