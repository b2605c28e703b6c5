/*
 * Builds one 450-pixel-wide row with a check box in a 150-pixel left column and a description
 * label in a 290-pixel right column, with a 10-pixel gap between them. The check box carries the
 * id in its Tag and element name. Callers reach it through the CheckBox property, or hook its
 * Checked and Unchecked events through this grid.
 */
using System;
using System.Windows.Controls;
using System.Windows;

namespace SourceCode.Workflow.Wizards.Crm.Common
{
    public class SPK2CheckBox : Grid
    {
        private CheckBox MyCheckBox;

        public SPK2CheckBox(string internalName, string name, string description, int id, int tabIndex)
        {
            Name = internalName;
            Width = 450;
            // NaN leaves the height unset, so the single Auto row sizes the grid to the taller of
            // the check box and the label.
            Height = Double.NaN;
            AllowDrop = true;

            // The three column widths sum to 450, matching Width, so neither child is clipped or
            // stretched.
            ColumnDefinition cd = new ColumnDefinition();
            cd.Width = new GridLength(150);
            this.ColumnDefinitions.Add(cd);
            cd = new ColumnDefinition();
            cd.Width = new GridLength(10);
            this.ColumnDefinitions.Add(cd);
            cd = new ColumnDefinition();
            cd.Width = new GridLength(290);
            this.ColumnDefinitions.Add(cd);

            RowDefinition r = new RowDefinition();
            r.Height = new GridLength(0, GridUnitType.Auto);
            this.RowDefinitions.Add(r);

            Label nameLabel = new Label();
            nameLabel.HorizontalAlignment = HorizontalAlignment.Left;
            nameLabel.HorizontalContentAlignment = HorizontalAlignment.Left;
            nameLabel.VerticalAlignment = VerticalAlignment.Center;
            nameLabel.VerticalContentAlignment = VerticalAlignment.Center;
            nameLabel.Content = description;

            MyCheckBox = new CheckBox();
            MyCheckBox.HorizontalAlignment = HorizontalAlignment.Left;
            MyCheckBox.HorizontalContentAlignment = HorizontalAlignment.Left;
            MyCheckBox.VerticalAlignment = VerticalAlignment.Center;
            MyCheckBox.VerticalContentAlignment = VerticalAlignment.Center;
            // The prefix keeps the element name from starting with a digit, which WPF does not
            // accept for Name; for an id of 7 the name becomes CHK_7.
            MyCheckBox.Name = "CHK_" + id.ToString();
            MyCheckBox.Content = name;
            MyCheckBox.Tag = id;
            MyCheckBox.TabIndex = tabIndex;
            
            this.Children.Add(MyCheckBox);
            this.Children.Add(nameLabel);

            Grid.SetColumn(MyCheckBox, 0);
            Grid.SetRow(MyCheckBox, 0);
            Grid.SetColumn(nameLabel, 2);
            Grid.SetRow(nameLabel, 0);
        }

        #region Public Properties

        public CheckBox CheckBox
        {
            get { return MyCheckBox; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Handlers are attached to the inner check box, so the sender they receive is that
        /// CheckBox, not this grid.
        /// </summary>
        public event RoutedEventHandler Checked
        {
            add { MyCheckBox.Checked += value; }
            remove { MyCheckBox.Checked -= value; }
        }

        public event RoutedEventHandler Unchecked
        {
            add { MyCheckBox.Unchecked += value; }
            remove { MyCheckBox.Unchecked -= value; }
        }

        #endregion
    }
}
