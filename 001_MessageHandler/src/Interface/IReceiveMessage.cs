/*
 * Sink contract for distributers, file writers and views; receives one message per call.
 */
namespace MessageHandler.Interface {
  public interface IReceiveMessage {
    void GetMessage(MessageProvider aMessageProvider);
  }
}
