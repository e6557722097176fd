/*
 * Pass-all filter, the default for distributer input and subscriptions.
 */
using MessageHandler.Interface;

namespace MessageHandler {
  class WithoutFilter : IMessagefilter {
    public bool UnFiltered(MessageProvider aMessageProvider) {
      return true;
    }
  }
}
