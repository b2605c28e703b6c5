using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Mail;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Common.SharePoint.ProcessFields;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.SharePoint.ProcessFields;
using SourceCode.Workflow.WizardFramework.Controls;

namespace SourceCode.Workflow.Wizards.Validation
{
    /// <summary>Checks of typed values the wizard pages share.</summary>
    public static class StandardValidation
    {
        public static bool IsDate(string value)
        {
            DateTime date;
            return DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out date)
                || DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
        }

        public static bool IsNumber(string value)
        {
            decimal number;
            return decimal.TryParse(value, NumberStyles.Number, CultureInfo.CurrentCulture, out number)
                || decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number);
        }

        /// <summary>
        /// Whether the field can give e-mail addresses: every literal part is one or more
        /// addresses separated by ';' or ','; field parts are resolved at run time and pass.
        /// </summary>
        public static bool IsEmail(SolriVo field)
        {
            if (field == null || field.Parts.Count == 0)
                return false;
            foreach (SolriVoPart part in field.Parts)
            {
                if (!(part is ValueTypePart))
                    continue;
                string[] addresses = part.DesignTimeValue.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (addresses.Length == 0 || !addresses.All(IsEmailAddress))
                    return false;
            }
            return true;
        }

        public static bool IsEmpty(K2TextBox textBox)
        {
            return textBox == null || textBox.IsEmpty;
        }

        /// <summary>Whether the text is an absolute http(s) address.</summary>
        public static bool IsUrl(string value)
        {
            Uri uri;
            return !string.IsNullOrEmpty(value) && Uri.TryCreate(value.Trim(), UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>A box holding field parts passes (they are resolved at run time); typed text must be an address.</summary>
        public static bool IsUrl(K2TextBox textBox)
        {
            if (IsEmpty(textBox))
                return false;
            return !textBox.SolriVo.Parts.Cast<SolriVoPart>().All(p => p is ValueTypePart) || IsUrl(textBox.DesignTimeValue);
        }

        /// <summary>
        /// The box's address as an absolute URI without a trailing '/'; "http://" is put before an
        /// address typed without a scheme. Null with the reason in errorMessage when it is no address.
        /// </summary>
        public static string GetFormattedUri(K2TextBox textBox, out string errorMessage)
        {
            errorMessage = string.Empty;
            string value = IsEmpty(textBox) ? string.Empty : textBox.DesignTimeValue.Trim();
            if (value.Length > 0 && value.IndexOf("://", StringComparison.Ordinal) < 0)
                value = "http://" + value;
            if (!IsUrl(value))
            {
                errorMessage = string.Format(CultureInfo.CurrentCulture, "'{0}' is not a valid URL.", value);
                return null;
            }
            return new Uri(value).AbsoluteUri.TrimEnd('/');
        }

        /// <summary>Whether a web server answers at the address (any HTTP answer counts).</summary>
        public static bool IsWebServer(string url, out string errorMessage)
        {
            errorMessage = string.Empty;
            if (!IsUrl(url))
            {
                errorMessage = string.Format(CultureInfo.CurrentCulture, "'{0}' is not a valid URL.", url);
                return false;
            }
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "HEAD";
                request.UseDefaultCredentials = true;
                request.Timeout = 15000;
                using (request.GetResponse())
                    return true;
            }
            catch (WebException ex)
            {
                if (ex.Response != null)
                {
                    ex.Response.Close();
                    return true;
                }
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>Whether the typed text of the box is at most maxLength characters.</summary>
        public static bool IsValidCharCount(K2TextBox textBox, int maxLength)
        {
            return IsEmpty(textBox) || textBox.SolriVo.Text.Length <= maxLength;
        }

        /// <summary>
        /// An event name must be given and must not be the name of another event of the same activity.
        /// </summary>
        public static bool IsValidK2ObjectName(Event evt, string name, out string errorMessage)
        {
            errorMessage = string.Empty;
            if (string.IsNullOrEmpty(name) || name.Trim().Length == 0)
                errorMessage = "A name is required.";
            else if (evt != null && evt.Activity != null && evt.Activity.Events.Cast<Event>().Any(e => !ReferenceEquals(e, evt) && string.Equals(e.Name, name, StringComparison.OrdinalIgnoreCase)))
                errorMessage = string.Format(CultureInfo.CurrentCulture, "The activity already has an event named '{0}'.", name);
            return errorMessage.Length == 0;
        }

        /// <summary>
        /// Whether the part names a process XML field made for SharePoint steps (DefaultField.CreateXMLField)
        /// with one of the given item types.
        /// </summary>
        public static bool IsValidSPIntegrationField(Process process, XmlFieldPart part, ItemTypes[] itemTypes)
        {
            if (process == null || part == null || !process.XmlFields.Contains(part.XmlFieldName))
                return false;
            ItemTypes? type = DefaultField.GetItemType(process.XmlFields[part.XmlFieldName]);
            return type.HasValue && Array.IndexOf(itemTypes, type.Value) >= 0;
        }

        private static bool IsEmailAddress(string value)
        {
            try
            {
                return new MailAddress(value.Trim()).Address == value.Trim();
            }
            catch (FormatException)
            {
                return false;
            }
        }
    }
}
