/*
 * Appends each message to a log file as a block: a 78-dash separator line, then local time, type
 * and text separated by tabs, then the exception's full ToString when the message is an
 * ExceptionProvider. The file is opened in append mode and closed for every message, and any
 * failure to write is swallowed.
 */
using System;
using System.IO;
using MessageHandler.Interface;

namespace MessageHandler {
  public class DetailFileErrorProvider : IReceiveMessage {
    readonly string mLogfilename;

    public DetailFileErrorProvider(string aLogfilename) {
      mLogfilename = aLogfilename;
    }

    public void GetMessage(MessageProvider aMessageProvider) {
      try {
        using (TextWriter times = new StreamWriter(mLogfilename, true)) {
          times.WriteLine(new string('-', 78));
          times.WriteLine("{0}\t{1}\t{2}", DateTime.Now, aMessageProvider.Type, aMessageProvider.Text);

          var provider = aMessageProvider as ExceptionProvider;
          if (provider != null) {
            times.WriteLine(provider.Exception.ToString());
          }
        }
      } catch (Exception) {}
    }
  }
}
