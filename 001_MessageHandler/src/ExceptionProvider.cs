/*
 * Message that also keeps its exception; the exception text goes in as the argument to "{0}", so
 * braces inside it are never read as format placeholders.
 */
using System;

namespace MessageHandler {
  public class ExceptionProvider : MessageProvider {
    readonly Exception mException;

    public ExceptionProvider(MessageType aTyp, Exception ex)
      : base(aTyp, "{0}", ex.Message) {
      mException = ex;
    }

    public Exception Exception {
      get { return mException; }
    }
  }
}
