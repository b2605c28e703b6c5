/*
 * Base for objects that raise PropertyChanged; the event field is left out of serialization, so
 * subscribers are not serialized with the object.
 */
namespace SourceCode.Workflow.Common.ItemReference;

using System.ComponentModel;
[Serializable]
public abstract class Notifier : INotifyPropertyChanged {
    [field: NonSerialized]
    public event PropertyChangedEventHandler? PropertyChanged;
    protected virtual void OnPropertyChanged(string propertyName) { if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); } }
}
