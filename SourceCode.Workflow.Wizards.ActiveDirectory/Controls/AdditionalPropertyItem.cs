/*
 * Holds one additional property entry with its key, display name, type string, SolriVo value and
 * SmartProperty, and raises PropertyChanged only when Value is assigned.
 */
using System;
using System.ComponentModel;
using SourceCode.Workflow.Authoring;
using SourceCode.SmartObjects.Client;

namespace SourceCode.Workflow.Wizards.ActiveDirectory.Controls
{
  public class AdditionalPropertyItem : INotifyPropertyChanged
  {
    /// <summary>
    /// Key, DisplayName, Type and SmoProperty are fixed here; afterwards only Value and
    /// FieldPartFilters can change. No handler can be attached yet, so this assignment raises no
    /// visible event.
    /// </summary>
    public AdditionalPropertyItem(string key, string displayName, string type, SolriVo value, SmartProperty smartProperty)
    {
      SmoProperty = smartProperty;
      Type = type;
      Key = key;
      DisplayName = displayName;
      Value = value;
    }

    #region Public Properties
    public SmartProperty SmoProperty { get; private set; }
    public string Key { get; private set; }
    public string DisplayName { get; private set; }

    private SolriVo _value;
    public SolriVo Value
    {
      get
      {
        return _value;
      }
      set
      {
        _value = value;
        // Raises the event on every assignment, even when the new value equals the old one.
        NotifyPropertyChanged("Value");
      }
    }
    public string Type { get; private set; }
    #endregion

    #region Public Methods

    /// <summary>
    /// Changing FieldPartFilters raises no notification.
    /// </summary>
    public System.Type[] FieldPartFilters {get;set;}

    #endregion

    #region INotifyPropertyChanged Members

    public event PropertyChangedEventHandler PropertyChanged;
    private void NotifyPropertyChanged(string info)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(info));
      }
    }

    #endregion
  }
}
