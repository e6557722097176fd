/*
 * Writes a byte buffer through the static SdoSession, which must be set before any call; SendBlob
 * checks and scales the timeout, pings, then writes, and either returns true or throws.
 */
using System;

namespace GalviTix.CanOpen
{
    public class ATS_X1_CANAPI
    {
        public static byte[] MemoryDomData { get; set; }
        public static GalviTix.CanOpen.SdoSession SdoSession { get; set; }

        public static bool SendBlob(int timeout, byte[] blob)
        {
            // Accepted range is 50 to 60000 inclusive, so the scaled value written below spans 500
            // to 600000.
            if (timeout < 50 || timeout > 60000)
                throw new Exception("SendBlob, not a valid timeout param!");

            //set to 100ys
            timeout = timeout * 10;

            if (!SdoSession.Ping(0x1018, 0))
                throw new Exception("SendBlob, Ping, no connection!");

            try
            {
                SdoSession.WriteBuffer(0x5F01, 0, (uint)timeout, blob);
            }
            catch (Exception exc)
            {
                throw new Exception("SendBlob, could not write blob ! " + exc.Message);
            }

            return true;
        }

    }
}
