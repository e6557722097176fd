/*
 * Named texts for status messages. They are static fields, not const, so callers read them at run
 * time instead of having the values copied in. Some values use spaces where the field names use
 * underscores.
 */
namespace MessageHandler {
  public static class StandardisedMessages {
    public static string CONNECTED = "CONNECTED";
    public static string DISCONNECTED = "DISCONNECTED";
    public static string RECONNECTCAN = "RECONNECTCAN";
    public static string DISCONNECTCAN = "DISCONNECTCAN";
    public static string LANGUAGE_CHANGED = "LANGUAGE CHANGED";
    public static string ACCESSLEVEL_CHANGED = "ACCESSLEVEL CHANGED";
    public static string REMOTE_SUBS_EXPIRED = "REMOTE SUBSCRIBTION EXPIRED";
    public static string READ_GOBEX_ERROR = "READ GOBEX ERROR";
  }
}
