/*
 * Filter that passes a message only if its type is one of the types given at construction.
 */
using System.Linq;
using MessageHandler.Interface;

namespace MessageHandler {
  public class MessageTypeFilter : IMessagefilter {
    readonly MessageType[] mAllowedMessageType;

    public MessageTypeFilter(params MessageType[] aAllowedMessageType) {
      mAllowedMessageType = aAllowedMessageType;
    }

    public bool UnFiltered(MessageProvider aMessageProvider) {
      // With no types given the array is empty and Any returns false, so every message is dropped.
      // A repeated type changes nothing.
      return mAllowedMessageType.Any(errortype => aMessageProvider.Type == errortype);
    }
  }
}
