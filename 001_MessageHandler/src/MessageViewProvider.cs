using System.Threading;
using System.Windows.Forms;
using MessageHandler.Interface;

namespace MessageHandler {
  public class MessageViewProvider : IReceiveMessage {

    /// <summary>
    /// Shows a modal box with the text only, blocking the calling thread until it is closed; the
    /// thread keeps its synchronization context (the box would leave a WinForms one behind, which
    /// background workers started later on that thread post their completions to).
    /// </summary>
    public void GetMessage(MessageProvider aMessageProvider) {
      SynchronizationContext context = SynchronizationContext.Current;
      MessageBox.Show(aMessageProvider.Text);
      SynchronizationContext.SetSynchronizationContext(context);
    }
  }
}
