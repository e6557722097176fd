/*
 * Presents a byte-array parameter's values as UTF-8 strings: ActualValue, ConnectValue and
 * PendingWriteValue decode the base byte arrays on read and re-encode on write. Each setter
 * returns early when the new string equals the current decoded one, so an unchanged value never
 * reassigns the base array.
 */
using System.Text;

namespace Jalvetia.Obvono.Core.DataModel
{
  public class StringParameter : ByteArrayParameter
  {
    private StringParameterType _stringTypeRef;

    public override string ActLangDisplayName
    {
      get { return StringTypeRef.ActLangDisplayName; }
    }

    public string DefaultValue
    {
      get { return Encoding.UTF8.GetString(StringTypeRef.DefaultValue); }
    }

    public StringParameter()
    {
      // All three values start as empty byte arrays so that the getters can decode them without
      // null checks.
      base.ActualValue = Encoding.UTF8.GetBytes(string.Empty);
      base.ConnectValue = Encoding.UTF8.GetBytes(string.Empty);
      base.PendingWriteValue = Encoding.UTF8.GetBytes(string.Empty);
      DataType = ParameterDataType.String;
    }

    /// <summary>
    /// The type object is copied into a new StringParameterType rather than shared with the source.
    /// </summary>
    public StringParameter(StringParameter oldParam) : base(oldParam)
    {
      ActualValue = oldParam.ActualValue;
      ConnectValue = oldParam.ConnectValue;
      PendingWriteValue = oldParam.PendingWriteValue;
      StringTypeRef = new StringParameterType(oldParam.StringTypeRef);
    }

    public new string ActualValue
    {
      get
      {
        if (base.ActualValue != null)
        {
          return Encoding.UTF8.GetString(base.ActualValue, 0, base.ActualValue.Length);
        }
        else
        {

          return string.Empty;
        }
      }

      set
      {
        // A null string is ignored rather than stored. The comparison decodes base.ActualValue, so
        // this setter, unlike the getter, needs it to be non-null.
        if (value == null || value.Equals(Encoding.UTF8.GetString(base.ActualValue, 0, base.ActualValue.Length)))
        {
          return;
        }

        base.ActualValue = Encoding.UTF8.GetBytes(value);
      }
    }

    public string ConnectValue
    {
      get
      {
        return Encoding.UTF8.GetString(base.ConnectValue, 0, base.ConnectValue.Length);
      }

      set
      {
        if (value.Equals(Encoding.UTF8.GetString(base.ConnectValue, 0, base.ConnectValue.Length)))
        {
          return;
        }

        base.ConnectValue = Encoding.UTF8.GetBytes(value);
      }
    }

    public StringParameterType StringTypeRef
    {
      get
      {
        return _stringTypeRef;
      }
      set
      {
        // Raises the change notification only when the new type differs by Equals; value must not
        // be null.
        if (value.Equals(StringTypeRef))
        {
          return;
        }

        _stringTypeRef = value;

        OnPropertyChanged("StringTypeRef");
      }
    }

    public string PendingWriteValue
    {
      get
      {
        return Encoding.UTF8.GetString(base.PendingWriteValue, 0, base.PendingWriteValue.Length);
      }

      set
      {
        if (base.PendingWriteValue != null && value.Equals(Encoding.UTF8.GetString(base.PendingWriteValue, 0, base.PendingWriteValue.Length)))
        {
          return;
        }

        base.PendingWriteValue = Encoding.UTF8.GetBytes(value);
      }
    }

    /// <summary>
    /// Clone goes through the copy constructor, so the copy gets its own type object.
    /// </summary>
    public override BaseParameter Clone()
    {
      return new StringParameter(this);
    }
  }
}
