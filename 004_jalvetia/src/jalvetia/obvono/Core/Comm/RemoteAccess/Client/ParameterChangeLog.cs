using System;
using System.Globalization;

namespace Jalvetia.Obvono.Core.Comm.RemoteAccess.Client {

  /// <summary>
  /// A parameter change of the remote client: the parameter's name as the server's read reply
  /// gives it (LogText), else its GUID, and old and new value as ChangeLogHelper shows them.
  /// </summary>
  public class ParameterChangeLog : RemoteChangeLog {
    public ParameterChangeLog(ActionType action, ParameterData before, ParameterData after) {
      Action = action;
      Timestamp = DateTime.Now;
      Guid = after.Guid;
      Parameter = string.IsNullOrEmpty(before.LogText) ? $"0x{after.Guid:X8}" : before.LogText;
      OldValue = Value(before);
      NewValue = Value(after);
    }

    /// <summary>
    /// A change as the server logs it and names it in its reply to a write (this class's text).
    /// </summary>
    public ParameterChangeLog(ActionType action, string logText) {
      Action = action;
      Timestamp = DateTime.Now;
      string[] change = logText.Substring(ChangeLogHelper.GetActionName(action).Length + 2).Split(new[] { ": " }, 2, StringSplitOptions.None);
      string[] values = change[1].Split(new[] { " -> " }, 2, StringSplitOptions.None);
      Parameter = change[0];
      OldValue = values[0];
      NewValue = values[1];
    }

    public ActionType Action { get; }

    public override string ToString() {
      return $"{ChangeLogHelper.GetActionName(Action)}: {Parameter}: {OldValue} -> {NewValue}";
    }

    /// <summary>
    /// The value in the field of its type; a value ChangeLogHelper can't name (an enum without its
    /// type) is shown as it is.
    /// </summary>
    private static string Value(ParameterData data) {
      object value = data.ValueIntSpecified ? data.ValueInt : data.ValueFloatSpecified ? data.ValueFloat
        : data.ValueEnumSpecified ? (object)data.ValueEnum : data.ValueString;
      string text = ChangeLogHelper.GetParameterValue(ProtoHelper.ToBaseParameter(data, out _), value);
      return string.IsNullOrEmpty(text) ? Convert.ToString(value, CultureInfo.InvariantCulture) : text.TrimEnd('\0');
    }
  }
}
