/*
 * Holds a parsed parameter model: functional blocks and functional block arrays keyed by uint id,
 * enum type definitions and exception handler parameters. Id lookups walk every array, block and
 * parameter through GetParameterRef, and SetTextContainer, GetParameter, the instance
 * GetSimpleParametersValue and SetSimpleValue all build on it. Values come in as raw bytes through
 * SetMonitorValue or as whole parameter objects through SetSimpleValue. They go out as copies from
 * GetParameter or packed into a uint by GetSimpleParametersValue. Dispose disposes the enum
 * definitions and entities and empties all three collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvetia.Obvono.Core.Extensions.Parameter;
using Jalvetia.Obvono.Core.Utilities.Logging;
using jalvetia.x1meta;
using Jalvetia.Edes.Output;

namespace Jalvetia.Obvono.Core.DataModel
{
  public class MonitorRoot: IDisposable
  {
    public int CountOfParams { get; set; }

    public Dictionary<uint, EnumTypeDefinition> EnumDefinesByGuid { get; set; } /// dictionary of enum data types which include the enum iterations

    /// <summary>
    /// Each value is expected to be a FunctionalBlockArray or a FunctionalBlock; GetAllparamGuids
    /// and GetParameterRef cast every non-array entry to FunctionalBlock, so any other entity type
    /// fails there with an InvalidCastException.
    /// </summary>
    public Dictionary<uint, EntityBase> FuncBlocksAndArraysByGuid { get; set; }

    public List<ExceptionHandlerParams> ExceptionHandlerParams { get; set; }

    /// <summary>
    /// Resolves every id from GetAllparamGuids through GetParameterRef, so each parameter costs a
    /// full search. The container is assigned to the parameter itself and, for enum, float32 and
    /// int32 parameters, also to their type object; enum parameters additionally pass it on to
    /// their display type.
    /// </summary>
    public void SetTextContainer(SystemLanguageStorage textContainer)
    {
      foreach (var guid in GetAllparamGuids())
      {
        var param = GetParameterRef(guid);

        // sets text container for base parameter
        param.TextContainer = textContainer;

        if (param is EnumMonitorValue enumMv)
        {//sets text container for enum parameter type
          enumMv.EnumParamTypeRef.EnumDispTypeRef.TextContainer = textContainer;
          enumMv.EnumParamTypeRef.TextContainer = textContainer;
        }
        else if (param is Float32MonitorValue float32Mv)
        {//sets text container for float32 parameter type
          float32Mv.Float32ParamTypeRef.TextContainer = textContainer;
        }
        else if (param is Int32MonitorValue int32Mv)
        {//sets text container for int32 parameter type
          int32Mv.Int32ParamTypeRef.TextContainer = textContainer;
        }
      }
    }

    /// <summary>
    /// Flattens the two-level layout: the parameters of every block inside each array, plus the
    /// parameters of each standalone block, in dictionary enumeration order. Ids are not
    /// de-duplicated, and FuncBlocksAndArraysByGuid must be non-null before this is called.
    /// </summary>
    public List<uint> GetAllparamGuids()
    {
      var guids = new List<uint>();
      foreach (var fnb in FuncBlocksAndArraysByGuid)
      {
        if (fnb.Value is FunctionalBlockArray fba)
        {
          foreach (var item in fba.FnBlocksByGuid)
          {
            foreach (var subitem in item.Value.ParamsByGuid)
            {
              BaseParameter param = subitem.Value;
              guids.Add(param.Guid);
            }
          }
        }
        else
        {
          foreach (var item in ((FunctionalBlock)fnb.Value).ParamsByGuid)
          {
            BaseParameter param = item.Value;

            guids.Add(param.Guid);
          }
        }
      }
      return guids;
    }

    /// <summary>
    /// Returns a new object built by the matching type's copy constructor instead of the stored
    /// reference. Types are tested in the order building block, block array, block, monitor value,
    /// and the first match wins. An unknown id, or a monitor value whose DataType is not Enum,
    /// Float or Int32, yields null.
    /// </summary>
    public void GetParameter(uint guid, out EntityBase entity)
    {
      var entityRef = GetParameterRef(guid);
      if (entityRef != null && (entityRef is BuildingBlock))
      {
        entity = new BuildingBlock(entityRef as BuildingBlock);
      }
      else if (entityRef != null && (entityRef is FunctionalBlockArray))
      {
        entity = new FunctionalBlockArray(entityRef as FunctionalBlockArray);
      }
      else if (entityRef != null && (entityRef is FunctionalBlock))
      {
        entity = new FunctionalBlock(entityRef as FunctionalBlock);
      }
      else if (entityRef != null && (entityRef is BaseMonitorValue))
      {
        BaseMonitorValue parameter = entityRef as BaseMonitorValue;
        switch (parameter.DataType)
        {
          case ParameterDataType.Enum:
            entity = new EnumMonitorValue(parameter as EnumMonitorValue);
            break;
          case ParameterDataType.Float:
            entity = new Float32MonitorValue(parameter as Float32MonitorValue);
            break;
          case ParameterDataType.Int32:
            entity = new Int32MonitorValue(parameter as Int32MonitorValue);
            break;
          default:
            ObvonoLogger.Log.Warn("Unknown Data Type");
            entity = null;
            break;
        }
      }
      else
      {
        entity = null;
      }
    }

    /// <summary>
    /// Packs one parameter value into a uint without any lookup. Enum values pass through
    /// unchanged, int32 values keep their bits, and floats are returned as their IEEE 754 bit
    /// pattern. A null parameter gives 0, and a DataType other than Enum, Float or Int32 throws.
    /// </summary>
    public static uint GetSimpleParametersValue(BaseParameter parameter)
    {
      uint value = 0;

      if (parameter != null)
      {
        switch (parameter.DataType)
        {
          case ParameterDataType.Enum:
            value = parameter.AsType<EnumMonitorValue>().ActualValue;
            break;
          case ParameterDataType.Float:
            var fi32 = parameter.AsType<Float32MonitorValue>();
            var curentValue = fi32.ActualValue;

            // A TargetScale of 0 or 1 leaves the value unscaled. Example: ActualValue 5.0 with
            // TargetScale 2 becomes 2.5, and the float bits of 2.5, 0x40200000, are returned.
            if (fi32.Float32ParamTypeRef.TargetScale != 0 && fi32.Float32ParamTypeRef.TargetScale != 1)
            {
              curentValue = curentValue / fi32.Float32ParamTypeRef.TargetScale;
            }

            value = BitConverter.ToUInt32(BitConverter.GetBytes(curentValue), 0);
            break;
          case ParameterDataType.Int32:
            // In an unchecked context the cast keeps the two's-complement bits, so -1 is returned
            // as 4294967295.
            value = (uint)parameter.AsType<Int32MonitorValue>().ActualValue;
            break;
          default:
            throw new Exception("Unknown data type!");
        }
      }

      return value;
    }

    /// <summary>
    /// Reads the access mode from the type object chosen by DataType. If DataType and the runtime
    /// type disagree, the default EAccessMode is returned. A DataType other than Enum, Float or
    /// Int32 throws, and so does a null parameter.
    /// </summary>
    internal static EAccessMode GetParametersAccLevel(BaseMonitorValue parameter)
    {
      EAccessMode result = default(EAccessMode);

      switch (parameter.DataType)
      {
        case ParameterDataType.Enum:
          if (parameter is EnumMonitorValue enumParameter)
          {
            result = enumParameter.EnumParamTypeRef.AccessMode;
          }

          break;
        case ParameterDataType.Float:
          if (parameter is Float32MonitorValue f32Parameter)
          {
            result = f32Parameter.Float32ParamTypeRef.AccessMode;
          }

          break;
        case ParameterDataType.Int32:
          if (parameter is Int32MonitorValue i32Parameter)
          {
            result = i32Parameter.Int32ParamTypeRef.AccessMode;
          }

          break;
        default:
          throw new Exception("Unknown data type!");
      }

      return result;
    }

    /// <summary>
    /// Looks up the id and returns the monitor value as a uint. Ids of building blocks, blocks and
    /// block arrays throw, and so do ids that are not found. Unlike the static overload, float
    /// values are neither scaled nor bit-cast but converted numerically.
    /// </summary>
    public uint GetSimpleParametersValue(uint guid)
    {
      var entityRef = GetParameterRef(guid);
      uint value = 0;

      if (entityRef != null && (entityRef is BuildingBlock))
      {
        throw new Exception("GUID - Building Block is not supported");
      }
      else if (entityRef != null && (entityRef is FunctionalBlockArray))
      {
        throw new Exception("GUID -Functional Block Array is not supported");
      }
      else if (entityRef != null && (entityRef is FunctionalBlock))
      {
        throw new Exception("GUID - Functional Block is not supported");
      }
      else if (entityRef != null && (entityRef is BaseMonitorValue))
      {
        BaseMonitorValue parameter = entityRef as BaseMonitorValue;
        switch (parameter.DataType)
        {
          case ParameterDataType.Enum:
            value = parameter.AsType<EnumMonitorValue>().ActualValue;
            break;
          case ParameterDataType.Float:
            // Convert.ToUInt32 rounds to the nearest integer with ties to even, so 2.5 gives 2 and
            // 3.5 gives 4. It throws OverflowException for values below -0.5.
            value = Convert.ToUInt32(parameter.AsType<Float32MonitorValue>().ActualValue);
            break;
          case ParameterDataType.Int32:
            value = (uint)parameter.AsType<Int32MonitorValue>().ActualValue;
            break;
          default:
            throw new Exception("Unknown data type!");
        }
      }
      else
      {
        throw new Exception("GUID - is not supported");
      }

      return value;
    }

    /// <summary>
    /// Searches all arrays, their blocks and those blocks' parameters, then all standalone blocks
    /// and their parameters, for an entity whose Guid equals the id. Returns null when the
    /// collection is null or nothing matches.
    /// </summary>
    public EntityBase GetParameterRef(uint guid)
    {
      EntityBase entityRef = null;

      if (FuncBlocksAndArraysByGuid != null)
      {
        foreach (var item in FuncBlocksAndArraysByGuid)
        {
          if (item.Value is FunctionalBlockArray fb)
          {//check functional block arrays
            if (fb.Guid == guid)
            {//check functional block array
              entityRef = fb;
              // These breaks leave only the inner loop. A match inside an array or block parameter
              // keeps the outer loops running, so a later match with the same id overwrites entityRef.
              break;
            }

            if (fb.FnBlocksByGuid != null)
            {
              foreach (var blockPair in fb.FnBlocksByGuid)
              {
                if (blockPair.Value.Guid == guid)
                {//check functional blocks from functional block array
                  entityRef = blockPair.Value;
                  break;
                }

                foreach (var paramPair in blockPair.Value.ParamsByGuid)
                {
                  var param = paramPair.Value;
                  if (param.Guid == guid)
                  {//check params from functional block
                    entityRef = param;
                    break;
                  }
                }
              }
            }
          }
          else
          {//check functional block
            // Entries that are not arrays are cast to FunctionalBlock. A null value passes the
            // cast and is then skipped by the null checks below.
            var fblock = (FunctionalBlock)item.Value;

            if (fblock != null && fblock.Guid == guid)
            {
              entityRef = fblock;
              // This break sits directly in the outer loop, so a standalone block whose own id
              // matches ends the whole search.
              break;
            }

            if (fblock != null && fblock.ParamsByGuid != null)
            {
              foreach (var paramPair in fblock.ParamsByGuid)
              {
                var param = paramPair.Value;
                if (param.Guid == guid)
                {//check params from functional block
                  entityRef = param;
                  break;
                }
              }
            }
          }
        }
      }

      return entityRef;
    }

    /// <summary>
    /// Decodes raw bytes into the parameter's ActualValue according to DataType, using BitConverter
    /// in machine byte order; Int32 and Enum read the first four bytes. A decoding error is only
    /// logged for Int32, while Enum and Float let it propagate. Q16 and any other DataType leave
    /// the parameter unchanged.
    /// </summary>
    public static void SetMonitorValue(BaseParameter baseParameter, byte[] value)
    {
      switch (baseParameter.DataType)
      {
        case ParameterDataType.Int32:
          var param = baseParameter.AsType<Int32MonitorValue>();
          try
          {
            param.ActualValue = BitConverter.ToInt32(value, 0);
          }
          catch (Exception ex)
          {
            ObvonoLogger.Log.Error(ex);
          }

          break;
        case ParameterDataType.Enum:
          var param1 = baseParameter.AsType<EnumMonitorValue>();
          param1.ActualValue = BitConverter.ToUInt32(value, 0);
          break;
        case ParameterDataType.Float:
          var param2 = baseParameter.AsType<Float32MonitorValue>();
          // Float bytes are decoded with the parameter's own CAN data type and factor by
          // MonitorValueFloat.GetValue, the same routine that produces float display strings.
          param2.ActualValue = MonitorValueFloat.GetValue(param2.CANDataType, param2.conversationFactor, value);
          break;
        case ParameterDataType.Q16:
          break;
      }
    }

    /// <summary>
    /// Copies ActualValue from the given object into the stored parameter with the same Guid, but
    /// only when the stored entity has the same runtime type; otherwise nothing changes. Q16,
    /// String and ByteArray are ignored silently, Undefined and Reference are logged, and a null
    /// argument does nothing.
    /// </summary>
    public void SetSimpleValue(BaseMonitorValue baseMonitorValue)
    {
      if (baseMonitorValue != null)
      {
        switch (baseMonitorValue.DataType)
        {
          case ParameterDataType.Enum:
            if (baseMonitorValue.AsType<EnumMonitorValue>() is EnumMonitorValue baseEnum && GetParameterRef(baseEnum.Guid) is EnumMonitorValue enumParameter)
            {
              enumParameter.ActualValue = baseEnum.ActualValue;
            }

            break;
          case ParameterDataType.Float:
            if (baseMonitorValue.AsType<Float32MonitorValue>() is Float32MonitorValue baseF32 && GetParameterRef(baseF32.Guid) is Float32MonitorValue f32Parameter)
            {
              f32Parameter.ActualValue = baseF32.ActualValue;
            }

            break;
          case ParameterDataType.Int32:
            if (baseMonitorValue.AsType<Int32MonitorValue>() is Int32MonitorValue baseI32 && GetParameterRef(baseI32.Guid) is Int32MonitorValue i32Parameter)
            {
              i32Parameter.ActualValue = baseI32.ActualValue;
            }

            break;
          case ParameterDataType.Q16:
          case ParameterDataType.String:
          case ParameterDataType.ByteArray:
            break;
          case ParameterDataType.Undefined:
          case ParameterDataType.Reference:
            ObvonoLogger.Log.Warn("Unsuported data type!");
            break;
        }
      }
    }

    /// <summary>
    /// Dispose(bool disposing) executes in two distinct scenarios.
    /// If disposing equals true, the method has been called directly
    /// or indirectly by a user's code. Managed and unmanaged resources
    /// can be disposed.
    /// If disposing equals false, the method has been called by the
    /// runtime from inside the finalizer and you should not reference
    /// other objects. Only unmanaged resources can be disposed.
    /// </summary>
    /// <param name="disposing">false if called by the runtime.</param>
    protected virtual void Dispose(bool disposing)
    {
      // The values of both dictionaries are disposed before the dictionaries are cleared, so that
      // no disposed entity stays reachable through this root. ExceptionHandlerParams entries are
      // only removed, not disposed.
      if (disposing)
      {
        if (this.EnumDefinesByGuid != null)
        {
          foreach (var item in this.EnumDefinesByGuid.Values)
          {
            item.Dispose();
          }

          this.EnumDefinesByGuid.Clear();
        }

        if (this.ExceptionHandlerParams != null)
        {
          this.ExceptionHandlerParams.Clear();
        }

        if (this.FuncBlocksAndArraysByGuid != null)
        {
          foreach (var item in this.FuncBlocksAndArraysByGuid.Values)
          {
            item.Dispose();
          }

          this.FuncBlocksAndArraysByGuid.Clear();
        }
      }
    }

    /// <see cref="System.IDisposable.Dispose"/>
    public void Dispose()
    {
      // Call our helper method.
      // Specifying true for the parameter of disposing
      // to cleanup managed resources as well as unmanaged.
      // Specify false if called by runtime.
      this.Dispose(true);

      // Tell the GC that the Finalize process no longer needs
      // to be run for this object.
      GC.SuppressFinalize(this);
    }
  }
}
