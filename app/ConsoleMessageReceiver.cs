using System.IO;
using MessageHandler;
using MessageHandler.Interface;

namespace Obvono.App
{
    /// <summary>
    /// Writes each program message to the console, prefixed with its type.
    /// </summary>
    public class ConsoleMessageReceiver : IReceiveMessage
    {
        private readonly TextWriter _output;

        public ConsoleMessageReceiver(TextWriter output)
        {
            _output = output;
        }

        public void GetMessage(MessageProvider aMessageProvider)
        {
            _output.WriteLine("{0}: {1}", aMessageProvider.Type, aMessageProvider.Text);
        }
    }
}
