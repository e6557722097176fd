/*
 * Turns change-log entries into display text: action names, parameter names with their menu
 * location, and parameter values as strings. A name comes from the parameter's own display text
 * or, when its text Guid is 0, from its type definition. A location comes from walking a group,
 * menu and hidden-node tree for leaves whose parameter Guid matches. Values are decoded from raw
 * boxed data by data type, and enum values can be translated through the parameter's text
 * container.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Extensions.Parameter;
using Jalvetia.Obvono.Core.Utilities.Logging;
using Jalvetia.Edes.Output;

namespace Jalvetia.Obvono.Core.Comm.RemoteAccess.Client {

  public class ChangeLogHelper {

    /// <summary>
    /// The server's action texts, with texts of its own for parameter changes, which the server
    /// leaves empty.
    /// </summary>
    public static string GetActionName(ActionType action) {
      // Only the two parameter actions get texts here; every other action falls through to the
      // server helper's text.
      switch (action) {
        case ActionType.paramChanged:
          return "Parameter changed";
        case ActionType.bulkParamChanged:
          return "Parameters changed";
        default:
          return Server.ChangeLogHelper.GetActionName(action);
      }
    }

    /// <summary>
    /// this might be too time consuming but it will give you the full path of the param
    /// </summary>
    internal static string GetParameterName(BaseParameter baseParameter, List<MenuModelNode> treeModel) {
      // A null parameter yields an empty string rather than null.
      if (baseParameter == null) {
        return "";
      }

      string fullPath = "";
      // A nonzero own text Guid takes precedence over the type's name, and 0 means the parameter
      // has no name of its own; the type-ref lookups below may still give null.
      if (baseParameter.DisplayNameTextGuid > 0) {
        fullPath = baseParameter.ActLangDisplayName;
      }
      else {
        switch (baseParameter.DataType) {
          case ParameterDataType.Enum:
            fullPath = (baseParameter as EnumParameter)?.EnumParamTypeRef.ActLangDisplayName;
            break;

          case ParameterDataType.Float:
            fullPath = (baseParameter as Float32Parameter)?.Float32ParamTypeRef.ActLangDisplayName;
            break;

          case ParameterDataType.Int32:
            fullPath = (baseParameter as Int32Parameter)?.Int32ParamTypeRef.ActLangDisplayName;
            break;

          case ParameterDataType.String:
            fullPath = (baseParameter as StringParameter)?.StringTypeRef.ActLangDisplayName;
            break;
        }
      }
      // The tree is searched only when a name was found; a null or empty name is returned as it
      // is.
      if (fullPath?.Length > 0) {
        try {
          if (treeModel != null) {
            // Each match appends a bracket, and the breaks only leave the leaf loop, so a
            // parameter placed in several menus or hidden nodes gets one bracket per place, e.g.
            // "Speed [Drive/Setup/Expert] [Drive/Setup]". Group and menu names here are the raw
            // node names, not looked-up texts.
            foreach (var treeNode in treeModel) {
              string nameGroup = treeNode.Name;
              if (treeNode.SubEntries != null) {
                foreach (var subEntry in treeNode.SubEntries) {
                  string nameMenu = subEntry.Name;
                  if (subEntry is MenuModelNode) {
                    var node = (MenuModelNode) subEntry;
                    if (node.HiddenNodes != null) {
                      foreach (var hiddenNode in node.HiddenNodes) {
                        if (hiddenNode != null && hiddenNode.Leafs != null) {
                          foreach (var leaf in hiddenNode.Leafs) {
                            if (baseParameter.Guid == leaf.Param.Guid) {
                              fullPath = fullPath + " [" + nameGroup + "/" +
                                                                  nameMenu + "/" +
                                                                  hiddenNode.Name + "]";
                              break;
                            }
                          }
                        }
                      }
                    }
                    if (node.Leafs != null) {
                      foreach (var leaf in ((MenuModelNode) subEntry).Leafs) {
                        if (leaf.Param != null && baseParameter.Guid == leaf.Param.Guid) {
                          fullPath = fullPath + " [" + nameGroup + "/" +
                                                              nameMenu + "]";
                          break;
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
        catch (Exception ex) {
          // Errors during the walk are logged, and the name with any brackets appended so far is
          // still returned.
          ObvonoLogger.Log.Error(ex, "Exception while getting parameter name!");
        }
      }

      return fullPath;
    }

    internal static string GetParameterNameLang(BaseParameter baseParameter, ELanguage? language) {
      // Text Guid 0 means no name exists, so the text container is not asked and an empty string
      // comes back.
      var guid = GetParameterNameGuid(baseParameter);
      if (guid > 0) {
        // Without a language the container's default text is used.
        if (language.HasValue) {
          return baseParameter.TextContainer.GetTextFromDictionary(guid, language.Value);
        }
        return baseParameter.TextContainer.GetDefaultTextFromDictionary((guid));
      }
      return string.Empty;
    }

    private static uint GetParameterNameGuid(BaseParameter baseParameter) {
      if (baseParameter == null) {
        return 0;
      }
      // Same precedence as GetParameterName: the own Guid first, then the type definition's; data
      // types not listed give 0.
      if (baseParameter.DisplayNameTextGuid > 0) {
        return baseParameter.DisplayNameTextGuid;
      }
      switch (baseParameter.DataType) {
        case ParameterDataType.Enum:
          return baseParameter.AsType<EnumParameter>().EnumParamTypeRef.DisplayNameTextGuid;

        case ParameterDataType.Float:
          return baseParameter.AsType<Float32Parameter>().Float32ParamTypeRef.DisplayNameTextGuid;

        case ParameterDataType.Int32:
          return baseParameter.AsType<Int32Parameter>().Int32ParamTypeRef.DisplayNameTextGuid;

        case ParameterDataType.String:
          return baseParameter.AsType<StringParameter>().StringTypeRef.DisplayNameTextGuid;
      }
      return 0;
    }

    /// <summary>
    /// Builds only the location, using default-language texts for group and menu names looked up by
    /// their text Guids, while hidden node names are used raw. Each place found appends
    /// "group/menu/hidden " or "group/menu " with a trailing space; no match gives an empty string,
    /// and errors are logged with the path built so far returned.
    /// </summary>
    internal static string GetParameterPathDefaultLang(BaseParameter baseParameter, List<MenuModelNode> treeModel) {
      string fullPath = string.Empty;
      try {
        if (treeModel != null) {
          foreach (var treeNode in treeModel) {
            string nameGroup = baseParameter?.TextContainer?.GetDefaultTextFromDictionary(treeNode.TextGuid);
            if (treeNode.SubEntries != null) {
              foreach (var subEntry in treeNode.SubEntries) {
                string nameMenu = baseParameter?.TextContainer?.GetDefaultTextFromDictionary(subEntry.TextGuid);
                if (subEntry is MenuModelNode) {
                  var node = (MenuModelNode)subEntry;
                  if (node.HiddenNodes != null) {
                    foreach (var hiddenNode in node.HiddenNodes) {
                      if (hiddenNode?.Leafs != null) {
                        foreach (var leaf in hiddenNode.Leafs) {
                          if (baseParameter.Guid == leaf.Param.Guid) {
                            fullPath = fullPath + nameGroup + "/" +
                                       nameMenu + "/" +
                                       hiddenNode.Name + " ";
                            break;
                          }
                        }
                      }
                    }
                  }
                  if (node.Leafs != null) {
                    foreach (var leaf in node.Leafs) {
                      if (leaf.Param != null && baseParameter.Guid == leaf.Param.Guid) {
                        fullPath = fullPath + nameGroup + "/" +
                                   nameMenu + " ";
                        break;
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
      catch (Exception ex) {
        ObvonoLogger.Log.Error(ex, "Exception while getting param path!");
      }

      return fullPath;
    }

    /// <summary>
    /// This method doesn't get text from dictionary neither using ELanguage translations.
    /// </summary>
    public static string GetParameterValue(BaseParameter baseParameter, object val) {
      string result = "";
      try {
        // Null input yields an empty string; a boxed value whose type does not match the data type
        // makes a cast throw, which the catch turns into an empty result.
        if (baseParameter == null || val == null) {
          return "";
        }

        switch (baseParameter.DataType) {
          case ParameterDataType.Enum: {
              // The raw value must be a boxed uint; the enum's text comes from its type reference
              // without translation.
              uint u = (uint)val;

              result = DataModelHelper.LookupEnumValue(baseParameter.AsType<EnumParameter>().EnumParamTypeRef, u);
            }
            break;

          case ParameterDataType.Float:
            // An already decoded float is printed with the invariant culture, so the decimal
            // separator is a point and no scale is applied.
            if (val is float) {
              result = BitConverter.ToSingle(BitConverter.GetBytes((float)val), 0).ToString(CultureInfo.InvariantCulture);
            }
            else {
              // Otherwise the uint holds the IEEE 754 bit pattern, reinterpreted as a float and
              // multiplied by the target scale; scales 0 and 1 leave it unchanged. Example: bits
              // 0x3F800000 give 1.0, and with scale 10 the text is "10".
              float value = BitConverter.ToSingle(BitConverter.GetBytes((uint)val), 0);
              float scale = baseParameter.AsType<Float32Parameter>().Float32ParamTypeRef.TargetScale;
              if (scale != 0.0F && scale != 1.0F) {
                value *= scale;
              }
              result = value.ToString(CultureInfo.InvariantCulture);
            }
            break;

          case ParameterDataType.Int32:
            // The signed value is printed as unsigned, so -1 becomes "4294967295".
            result = BitConverter.ToUInt32(BitConverter.GetBytes((int)val), 0).ToString();
            break;

          case ParameterDataType.String:
            // String values arrive as UTF-8 bytes.
            result = Encoding.UTF8.GetString((byte[])val);
            break;
        }
      }
      catch (Exception ex) {
        ObvonoLogger.Log.Error(ex, "Failed to get param value as string!");
      }

      return result;
    }

    /// <summary>
    /// Parameter value with enum values translated to the given language
    /// </summary>
    public static string GetParameterValue(BaseParameter baseParameter, object value, ELanguage? language) {
      if (baseParameter == null || value == null) {
        return "";
      }
      // Only enums are translated; every other type goes to the untranslated overload.
      if (baseParameter.DataType != Core.DataModel.ParameterDataType.Enum) {
        return GetParameterValue(baseParameter, value);
      }
      var typeDef = ((EnumParameter)baseParameter).EnumParamTypeRef.EnumDispTypeRef;
      var uintVal = (uint)value;
      // EnumeratorValues and DisplayNameGuids are read as parallel lists: the index of the
      // matching value picks the text Guid. Example: values [0, 5] with Guids [g0, g5] and value 5
      // give the text of g5.
      for (var i = 0; i < typeDef.DisplayNameGuids.Count; i++) {
        if (uintVal == typeDef.EnumeratorValues[i]) {
          if (language.HasValue) {
            return baseParameter.TextContainer.GetTextFromDictionary(typeDef.DisplayNameGuids[i], language.Value);
          }
          return baseParameter.TextContainer.GetDefaultTextFromDictionary(typeDef.DisplayNameGuids[i]);
        }
      }
      // A value not among the enumerators shows this marker instead of an empty string.
      return "?invVal!";
    }

    public static string GetConnectParameterValue(BaseParameter baseParameter, ELanguage? language) {
      // Dispatch is by runtime type; numeric and enum connect values go through the language
      // overload, so enums come back translated.
      if (baseParameter is Float32Parameter float32Param) {
        return GetParameterValue(float32Param, float32Param.ConnectValue, language);
      }
      if (baseParameter is Int32Parameter int32Param) {
        return GetParameterValue(int32Param, int32Param.ConnectValue, language);
      }
      if (baseParameter is EnumParameter enumParam) {
        return GetParameterValue(enumParam, enumParam.ConnectValue, language);
      }
      if (baseParameter is StringParameter stringParam) {
        // String connect values are already text and are returned unchanged.
        return stringParam.ConnectValue;
      }
      // Any other parameter type, or null, gives an empty string.
      return string.Empty;
    }
  }
}
