using System;
using System.Globalization;
using System.Linq;
using System.Net.Mail;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;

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
