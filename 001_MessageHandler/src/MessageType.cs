/*
 * Categories of message, which MessageTypeFilter matches when routing.
 */
namespace MessageHandler {
  public enum MessageType {
    Info,
    Hint,
    Warning,
    CodeError,
    Error,
    Trace,
    Event,
  }
}
