using System.Windows.Forms;
using MessageHandler.Interface;

namespace MessageHandler {
  public class MessageViewProvider : IReceiveMessage {

    /// <summary>
    /// Shows a modal box with the text only, blocking the calling thread until it is closed.
    /// </summary>
    public void GetMessage(MessageProvider aMessageProvider) {
      MessageBox.Show(aMessageProvider.Text);
    }
  }
}
