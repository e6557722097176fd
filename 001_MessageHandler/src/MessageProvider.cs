/*
 * Immutable message made of a type and a text, where the text is built with string.Format from a
 * format string and its arguments.
 */
using System;

namespace MessageHandler {
  ///<summary>
  /// createor for UserMessages/Ausgabenachrichten
  ///</summary>
  public class MessageProvider {
    readonly string mText;
    readonly MessageType mType;

    public MessageProvider(MessageType aMessageType, string aText, params object[] aArray) {
      mType = aMessageType;
      // Only an explicit null array leaves Text null. With no arguments the array is empty, so a
      // placeholder such as "{0}" throws FormatException.
      if (aArray != null)
        mText = string.Format(aText, aArray);
    }

    public MessageType Type {
      get { return mType; }
    }

    public string Text {
      get { return mText; }
    }
  }
}
