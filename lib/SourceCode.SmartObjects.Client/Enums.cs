namespace SourceCode.SmartObjects.Client
{
    public enum PropertyType { Text, Memo, Number, Decimal, Autonumber, Autoguid, DateTime, Date, Time, YesNo, Guid, File, Image, HyperLink, Xml, MultiValue, Bool, Enum, Key, GloballyUniqueId }

    public enum MethodType { List, Read, Create, Update, Delete, Execute }

    public enum ValueBehaviour { None, Optional, Required, System }

    public enum JoinType { Inner, Left, Right }

    public enum JoinScope { All, From, To }

    public enum SortOrder { Ascending, Descending }

    public enum CrudSeverity { Information, Warning, Error }
}
