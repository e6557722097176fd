/*
 * Turns raw monitor bytes into display strings for enum, float and int32 parameters. Each subclass
 * reads the bytes with BitConverter according to a MonitorDataType and applies the conversion
 * factor where it uses one. It then passes the result and the parameter id through an optional
 * PatchPredicate before formatting with the invariant culture. GetValueIndexes and GetUnit supply
 * the enum value list and the unit symbol that go with a value. The float decoding is also exposed
 * as a static method, which MonitorRoot.SetMonitorValue uses to store values.
 */
using System;
using System.Globalization;
using jalvetia.x1meta;

namespace Jalvetia.Obvono.Core.DataModel
{
  public abstract class MonitorValue
  {
    public abstract string GetValueIndexes(BaseMonitorValue baseMonitor);

    public abstract string GetUnit(BaseMonitorValue baseMonitor);

    public abstract string GetValue(MonitorDataType canDataType, float conversionFactor, byte[] data, uint dataSize, uint guid);
  }

  internal class MonitorValueEnum : MonitorValue, IMonitorValueTemplate<int>
  {
    private Func<int, uint, int> _patchPredicate;

    public Func<int, uint, int> PatchPredicate
    {
      get { return this._patchPredicate; }
      set { this._patchPredicate = value; }
    }

    /// <summary>
    /// Returns the display type's enumerator values joined by commas, or an empty string for any
    /// other kind of parameter.
    /// </summary>
    public override string GetValueIndexes(BaseMonitorValue baseMonitor)
    {
      if (baseMonitor is EnumMonitorValue enumMonitor)
      {
        return string.Join(",", enumMonitor.EnumParamTypeRef.EnumDispTypeRef.EnumeratorValues);
      }

      return string.Empty;
    }

    public override string GetUnit(BaseMonitorValue baseMonitor)
    {
      return string.Empty;
    }

    /// <summary>
    /// Decodes an enum value as an int; conversionFactor is not used, and dataSize appears only in
    /// the error message. Int8 and Bool read one unsigned byte, so 0xFF gives 255. Uint32 values
    /// above int.MaxValue wrap to negative through the unchecked cast.
    /// </summary>
    public override string GetValue(MonitorDataType canDataType, float conversionFactor, byte[] data, uint dataSize, uint guid)
    {
      int value = 0;
      if (canDataType.Equals(MonitorDataType.Data_Type_Int8))
      {
        value = data[0];
      }
      else if (canDataType.Equals(MonitorDataType.Data_Type_Bool))
      {
        value = data[0];
      }

      // Int8 and Bool are handled again in this chain because, without those branches, they would
      // reach the throwing else even though the first block already read them.
      if (canDataType.Equals(MonitorDataType.Data_Type_Int16))
      {
        value = BitConverter.ToInt16(data, 0);
      }
      else if (canDataType.Equals(MonitorDataType.Data_Type_Uint16))
      {
        value = BitConverter.ToUInt16(data, 0);
      }
      else if (canDataType.Equals(MonitorDataType.Data_Type_Bool))
      {
        value = data[0];
      }
      else if (canDataType.Equals(MonitorDataType.Data_Type_Int8))
      {
        value = data[0];
      }
      else if (canDataType.Equals(MonitorDataType.Data_Type_Int32))
      {
        value = BitConverter.ToInt32(data, 0);
      }
      else if (canDataType.Equals(MonitorDataType.Data_Type_Uint32))
      {
        value = (int)BitConverter.ToUInt32(data, 0);
      }
      else
      {
        throw new Exception(string.Format("Unsupported Data_type: {0} for Enum and dataSize: {1}", canDataType, dataSize));
      }

      // The predicate receives the decoded value and the id, and its result replaces the value.
      if (PatchPredicate != null)
      {
        value = PatchPredicate(value, guid);
      }

      return value.ToString(CultureInfo.InvariantCulture);
    }
  }

  internal class MonitorValueFloat : MonitorValue, IMonitorValueTemplate<float>
  {
    private Func<float, uint, float> _patchPredicate;

    public Func<float, uint, float> PatchPredicate
    {
      get { return this._patchPredicate; }
      set { this._patchPredicate = value; }
    }

    public override string GetValueIndexes(BaseMonitorValue baseMonitor)
    {
      return string.Empty;
    }

    /// <summary>
    /// Expects a Float32MonitorValue; a unit with no symbol becomes an empty string.
    /// </summary>
    public override string GetUnit(BaseMonitorValue baseMonitor)
    {
      string unit = JalvetiaUnits.LookupUnitScientificSymbol((baseMonitor as Float32MonitorValue).Float32ParamTypeRef.Unit);
      return unit == null ? string.Empty : unit;
    }

    /// <summary>
    /// A conversionFactor of 0 means no scaling. Example: the Int16 bytes 0x10 0x00 decode to 16,
    /// and a factor of 0.5 gives 8.0. Int8 reads one unsigned byte.
    /// </summary>
    public static float GetValue(MonitorDataType canDataType, float conversionFactor, byte[] data)
    {
      float value;

      if (canDataType.Equals(MonitorDataType.Data_Type_Int16))
      {
        value = BitConverter.ToInt16(data, 0);
      }
      else if (canDataType.Equals(MonitorDataType.Data_Type_Uint16))
      {
        value = BitConverter.ToUInt16(data, 0);
      }
      else if (canDataType.Equals(MonitorDataType.Data_Type_Float32))
      {
        value = BitConverter.ToSingle(data, 0);
      }
      else if (canDataType.Equals(MonitorDataType.Data_Type_Int32))
      {
        value = BitConverter.ToInt32(data, 0);
      }
      else if (canDataType.Equals(MonitorDataType.Data_Type_Uint32))
      {
        value = BitConverter.ToUInt32(data, 0);
      }
      else if (canDataType.Equals(MonitorDataType.Data_Type_Int8))
      {
        value = data[0];
      }
      else
      {
        throw new Exception(string.Format("Unsupported Data_type: {0} for Float", canDataType));
      }

      if (conversionFactor != 0)
      {
        value = conversionFactor * value;
      }

      return value;
    }

    public override string GetValue(MonitorDataType canDataType, float conversionFactor, byte[] data, uint dataSize, uint guid)
    {
      var value = GetValue(canDataType, conversionFactor, data);

      if (PatchPredicate != null)
      {
        value = PatchPredicate(value, guid);
      }

      // Formats with three decimals, so 8.0 becomes "8.000".
      return value.ToString("F3", CultureInfo.InvariantCulture);
    }
  }

  internal class MonitorValueInt32 : MonitorValue, IMonitorValueTemplate<int>
  {
    private Func<int, uint, int> _patchPredicate;

    public Func<int, uint, int> PatchPredicate
    {
      get { return this._patchPredicate; }
      set { this._patchPredicate = value; }
    }

    public override string GetValueIndexes(BaseMonitorValue baseMonitor)
    {
      return string.Empty;
    }

    public override string GetUnit(BaseMonitorValue baseMonitor)
    {
      string unit = JalvetiaUnits.LookupUnitScientificSymbol((baseMonitor as Int32MonitorValue).Int32ParamTypeRef.Unit);
      return unit == null ? string.Empty : unit;
    }

    /// <summary>
    /// Unlike the enum formatter, Int8 and Bool are not accepted here and throw.
    /// </summary>
    public override string GetValue(MonitorDataType canDataType, float conversionFactor, byte[] data, uint dataSize, uint guid)
    {
      int value;

      switch (canDataType)
      {
        case MonitorDataType.Data_Type_Int16:
          value = Convert.ToInt32(BitConverter.ToInt16(data, 0));
          break;
        case MonitorDataType.Data_Type_Uint16:
          value = Convert.ToInt32(BitConverter.ToUInt16(data, 0));
          break;
        case MonitorDataType.Data_Type_Int32:
          value = Convert.ToInt32(BitConverter.ToInt32(data, 0));
          break;
        case MonitorDataType.Data_Type_Uint32:
          // Convert.ToInt32 throws when the value is above int.MaxValue.
          value = Convert.ToInt32(BitConverter.ToUInt32(data, 0));
          break;
        case MonitorDataType.Data_Type_Float32:
          // Float32 bytes are read as a float and rounded to the nearest integer.
          value = Convert.ToInt32(BitConverter.ToSingle(data, 0));
          break;
        default:
          throw new Exception("Unsupported Data_type: " + canDataType.ToString() + " for Int32 and dataSize: " + dataSize.ToString());
      }

      // The product is computed in float and truncated toward zero by the cast: a factor of 0.5 on
      // 5 gives 2.5, which is returned as 2.
      if (conversionFactor != 0)
      {
        value = (int)(conversionFactor * value);
      }

      if (PatchPredicate != null)
      {
        value = PatchPredicate(value, guid);
      }

      return value.ToString(CultureInfo.InvariantCulture);
    }
  }
}
