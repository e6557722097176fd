/*
 * Appends one tab-separated line per message to a log file: local time as dd.MM.yyyy HH:mm:ss,
 * then the type's enum name, then the text. The file is reopened in append mode on each call, and
 * write errors are ignored.
 */
using System;
using System.IO;

namespace MessageHandler {
  public class FileErrorProvider : Interface.IReceiveMessage {
    readonly string mLogfilename;

    public FileErrorProvider(string aLogfilename) {
      mLogfilename = aLogfilename;
    }

    public void GetMessage(MessageProvider aMessageProvider) {
      try {
        using (TextWriter writer = new StreamWriter(mLogfilename, true)) {
          writer.WriteLine("{0}\t{1}\t{2}", DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"), aMessageProvider.Type, aMessageProvider.Text);
        }
      } catch (Exception) {}
    }
  }
}
