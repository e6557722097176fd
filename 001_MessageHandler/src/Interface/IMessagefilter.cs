/*
 * Filter contract: UnFiltered returns true when a message may pass.
 */
namespace MessageHandler.Interface {
  public interface IMessagefilter {
    bool UnFiltered(MessageProvider aMessageProvider);
  }
}
