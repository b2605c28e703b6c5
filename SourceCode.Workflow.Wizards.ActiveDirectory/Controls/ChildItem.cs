using System.ComponentModel;

namespace SourceCode.Workflow.Wizards.ActiveDirectory.Controls
{
	/// <summary>
	/// A selectable item within a checkbox list
	/// </summary>
	public class ChildItem<T> : INotifyPropertyChanged
	{

		#region Events

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion
	
		#region Member Variables

		private T _value;
		private bool _selected;
		#endregion

		#region Properties

		/// <summary>
		/// Gets or Sets the value of the checkbox item.
		/// </summary>
		/// <value>The value.</value>
		public T Value
		{
			// Value and Selected raise no PropertyChanged, so bound views do not refresh when they
			// are set in code.
			get { return _value; }
			set { _value = value; }
		}

		/// <summary>
		/// Gets or sets whether the list item is selected
		/// </summary>
		/// <value><c>true</c> if [selected]; otherwise, <c>false</c>.</value>
		public bool Selected
		{
			get { return _selected; }
			set { _selected = value; }
		}
		#endregion
	}
}
