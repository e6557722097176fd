/*
 * Global single-slot entry point. SendMessage forwards to whichever receiver was registered last
 * and silently drops messages until one is registered.
 */
namespace MessageHandler
{
  public static class MessageProviderBase
  {
    static Interface.IReceiveMessage mReceiveMessage;

    public static void SendMessage(MessageProvider aMessageProvider)
    {
      if (mReceiveMessage != null) {
        mReceiveMessage.GetMessage(aMessageProvider);
      }
    }
    
    public static void RegisterMessageReceiver(Interface.IReceiveMessage aReceiveMessage)
    {
      mReceiveMessage = aReceiveMessage;
    }
  }
}
