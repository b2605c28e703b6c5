// dllwrap interop wrapper for DataField
using SourceCode.Workflow.Authoring;

namespace MelneLin {

/// <summary>
/// Wraps one authoring data field and passes every property read and write straight to it. The
/// public parameterless constructor sets no wrapped field, but every property reads through it, so
/// a usable instance comes from the internal constructor.
/// </summary>
public class DataFieldClass : MelneLin.DataField, IDataField
{
  /// <summary>
  /// The one authoring field that all properties read and write; it is assigned only by the
  /// internal constructor.
  /// </summary>
  private SourceCode.Workflow.Authoring.DataField _authoringDataField;
  public DataFieldClass()
  {
  }

  internal DataFieldClass(SourceCode.Workflow.Authoring.DataField authoringDataField)
  {
    _authoringDataField = authoringDataField;
  }

  //property boolean Audit
  public virtual System.Boolean Audit {
    get {
      return _authoringDataField.Audit;
    }
    set {
      _authoringDataField.Audit = value;
    }
  }


  //property boolean Hidden
  public virtual System.Boolean Hidden {
    get {
      return _authoringDataField.Hidden;
    }
    set {
      _authoringDataField.Hidden = value;
    }
  }


  //property string MetaData
  public virtual System.String MetaData {
    get {
      return _authoringDataField.MetaData;
    }
    set {
      _authoringDataField.MetaData = value;
    }
  }


  //property string Name
  public virtual System.String Name {
    get {
      return _authoringDataField.Name;
    }
    set {
      _authoringDataField.Name = value;
    }
  }


  //property boolean OnDemand
  public virtual System.Boolean OnDemand {
    get {
      return _authoringDataField.OnDemand;
    }
    set {
      _authoringDataField.OnDemand = value;
    }
  }


  //property enumDataType Type
  public virtual EnumDataType Type {
    get {
      // Each of the eight authoring data types maps to the enum member of the same name; any other
      // authoring value is reported as TypeString.
      switch (_authoringDataField.Type)
      {
        case DataTypes.Binary:
          return MelneLin.EnumDataType.TypeBinary;
        case DataTypes.Boolean:
          return MelneLin.EnumDataType.TypeBoolean;
        case DataTypes.Date:
          return MelneLin.EnumDataType.TypeDate;
        case DataTypes.Decimal:
          return MelneLin.EnumDataType.TypeDecimal;
        case DataTypes.Double:
          return MelneLin.EnumDataType.TypeDouble;
        case DataTypes.Integer:
          return MelneLin.EnumDataType.TypeInteger;
        case DataTypes.Long:
          return MelneLin.EnumDataType.TypeLong;
        case DataTypes.String:
          return MelneLin.EnumDataType.TypeString;
      }

      // The fallback here makes an unrecognised authoring type look like a string field, which
      // also switches Value to its null-to-empty rule.
      return MelneLin.EnumDataType.TypeString;
    }
    set {
      // Only the eight listed enum members change the authoring type; any other value, for example
      // (EnumDataType)99, matches no case and leaves the current type as it was.
      switch ((EnumDataType)value)
      {
        case MelneLin.EnumDataType.TypeBinary:
          _authoringDataField.Type = DataTypes.Binary;
          break;
        case MelneLin.EnumDataType.TypeBoolean:
          _authoringDataField.Type = DataTypes.Boolean;
          break;
        case MelneLin.EnumDataType.TypeDate:
          _authoringDataField.Type = DataTypes.Date;
          break;
        case MelneLin.EnumDataType.TypeDecimal:
          _authoringDataField.Type = DataTypes.Decimal;
          break;
        case MelneLin.EnumDataType.TypeDouble:
          _authoringDataField.Type = DataTypes.Double;
          break;
        case MelneLin.EnumDataType.TypeInteger:
          _authoringDataField.Type = DataTypes.Integer;
          break;
        case MelneLin.EnumDataType.TypeLong:
          _authoringDataField.Type = DataTypes.Long;
          break;
        case MelneLin.EnumDataType.TypeString:
          _authoringDataField.Type = DataTypes.String;
          break;
      }
    }
  }


  //property object Value
  public virtual System.Object Value {
    get {
      var r = default (System.Object);
      // The Type getter runs first, so for a string field a null stored value comes back as
      // string.Empty; for every other type a null is returned as null.
      if (Type == EnumDataType.TypeString)
      {
        if (_authoringDataField.Value == null)
        {
          r = string.Empty;
        }
        else
        {
          r = _authoringDataField.Value;
        }
      }
      else
      {
        r = _authoringDataField.Value;
      }

      return r;
    }
    set {
      // The value is stored as given, with no conversion or check against the current Type.
      _authoringDataField.Value = value;
    }
  }
}
}
