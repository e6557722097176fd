using System;

namespace GalviTix.CanOpen
{
    /// <summary>
    /// An SDO job that ended with an error; Result holds the stack or SDO abort code when there is one
    /// (PortStack.GetPortSdoErrorText turns it into text).
    /// </summary>
    public class JalvetiaSdoIoException : JalvetiaCanIoException
    {
        public JalvetiaSdoIoException(string message)
            : base(message)
        {
        }

        public JalvetiaSdoIoException(string message, uint result)
            : base(message + " (" + PortStack.GetPortSdoErrorText(result) + ")")
        {
            Result = result;
        }

        public uint Result { get; private set; }
    }
}
