using System;
using System.Windows.Forms;

namespace SmartObjectServiceTester.Controls
{
    /// <summary>A date picker whose Text is empty until a date is picked.</summary>
    public class ucDateTimePicker : UserControl
    {
        public DateTimePicker dateTimePickerNullDate;

        public ucDateTimePicker()
        {
            dateTimePickerNullDate = new DateTimePicker { Dock = DockStyle.Fill, ShowCheckBox = true, Checked = false };
            Controls.Add(dateTimePickerNullDate);
            Height = dateTimePickerNullDate.Height;
        }

        public override string Text
        {
            get { return dateTimePickerNullDate.Checked ? dateTimePickerNullDate.Value.ToString() : string.Empty; }
            set
            {
                DateTime date;
                dateTimePickerNullDate.Checked = DateTime.TryParse(value, out date);
                if (dateTimePickerNullDate.Checked) dateTimePickerNullDate.Value = date;
            }
        }
    }
}
