using System;
using System.Threading;
using System.Runtime.InteropServices;

namespace GalviTix.CanOpen
{
    /// <summary>
    /// Gobex client on one SDO object (0x2005 on the X1): reads and writes values by GUID through the
    /// channels of GobexSubIndex. Every exchange starts from the device status Ready and hands the
    /// device back Ready. Status keeps the last status read, EntryStatus the one found by Poll or
    /// CheckReachableAndReady.
    /// </summary>
    public sealed class JalvetiaSdoGobex
    {
        #region CONSTANTS
        private const UInt32 DefaultTimeout = 3000;
        private const UInt32 TransferTimeout = 90000;
        private const int PollIntervalMs = 5;
        private const int MaxPollCount = 400;
        #endregion
        private SdoSession session_;
        private UInt32 sdoIndex_;
        private bool log_;
        #region PROPERTIES
        private UInt32 guid_; // .Guid { get; set; }
        private UInt32? dataSize_; // .DataSize { get; set; }
        private UInt32 simpleValue_; // .SimpleValue { get; set; }
        private byte[] extData_; // .ExtData { get; set; }
        private UInt32[] bulkGuids_; // .BulkGuids { get; set; }
        private GobexStatus status_; // .Status { get; set; }
        private GobexStatus? entryStatus_; // .EntryStatus { get; set; }
        #endregion
        #region CONSTRUCTORS
        public JalvetiaSdoGobex(SdoSession session, UInt32 sdoIndex, bool log)
        {
            session_ = session;
            sdoIndex_ = sdoIndex;
            log_ = log;
        }
        #endregion
        #region PROPERTIES
        /// <summary>
        /// GUID of the value Read and WriteExt work on.
        /// </summary>
        public UInt32 Guid
        {
            get { return guid_; }
            set { guid_ = value; }
        }
        /// <summary>
        /// Bytes of the last reply; for WriteExt the number of bytes of ExtData to write.
        /// </summary>
        public UInt32? DataSize
        {
            get { return dataSize_; }
            set { dataSize_ = value; }
        }
        /// <summary>
        /// The value of a reply of up to 4 bytes (little-endian).
        /// </summary>
        public UInt32 SimpleValue
        {
            get { return simpleValue_; }
            set { simpleValue_ = value; }
        }
        /// <summary>
        /// The bytes of the last reply, short or extended; for WriteExt the bytes to write.
        /// </summary>
        public byte[] ExtData
        {
            get { return extData_; }
            set { extData_ = value; }
        }
        /// <summary>
        /// GUIDs ReadBulk asks for; the reply is a GUID/value pair of 4 bytes each per GUID known.
        /// </summary>
        public UInt32[] BulkGuids
        {
            get { return bulkGuids_; }
            set { bulkGuids_ = value; }
        }
        public GobexStatus Status
        {
            get { return status_; }
            set { status_ = value; }
        }
        public GobexStatus? EntryStatus
        {
            get { return entryStatus_; }
            set { entryStatus_ = value; }
        }
        #endregion
        #region FUNCTIONS
        /// <summary>
        /// Pings the object and reads the device status into EntryStatus and Status. False if the
        /// node does not answer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Poll()
        {
            entryStatus_ = null;
            if (!session_.Ping(sdoIndex_, (UInt32)GobexSubIndex.None))
                return false;
            status_ = ReadStatus();
            entryStatus_ = status_;
            return true;
        }

        /// <summary>
        /// Poll, and true only if the device is Ready for a new exchange.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool CheckReachableAndReady()
        {
            return Poll() && status_ == GobexStatus.Ready;
        }

        /// <summary>
        /// Reads the value of Guid into ExtData (and SimpleValue for a short one); an empty value
        /// gives an empty ExtData. False if the device was not ready or answered otherwise than
        /// with data or Ready; Status then tells.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Read()
        {
            if (!CheckReachableAndReady())
                return false;
            session_.WriteUInt32(sdoIndex_, (UInt32)GobexSubIndex.Guid, DefaultTimeout, guid_);
            return ReadReply();
        }

        /// <summary>
        /// Reads the values of BulkGuids in one exchange; ExtData gets the GUID/value pairs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ReadBulk()
        {
            if (!CheckReachableAndReady())
                return false;
            byte[] guids = new byte[bulkGuids_.Length * sizeof(UInt32)];
            Buffer.BlockCopy(bulkGuids_, 0, guids, 0, guids.Length);
            session_.WriteBuffer(sdoIndex_, (UInt32)GobexSubIndex.BulkGuids, DefaultTimeout, guids);
            return ReadReply();
        }

        /// <summary>
        /// Writes DataSize bytes of ExtData as the value of Guid. True when the device took them and
        /// is Ready again.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool WriteExt()
        {
            if (!CheckReachableAndReady())
                return false;
            UInt32 size = dataSize_ ?? (UInt32)extData_.Length;
            session_.WriteUInt32(sdoIndex_, (UInt32)GobexSubIndex.Guid, DefaultTimeout, guid_);
            session_.WriteUInt32(sdoIndex_, (UInt32)GobexSubIndex.Size, DefaultTimeout, size);
            session_.WriteUInt32(sdoIndex_, (UInt32)GobexSubIndex.Command, DefaultTimeout, (UInt32)GobexCommand.WriteExt);
            if (WaitWhileBusy() != GobexStatus.ExtWriteReady)
                return Failed("WriteExt");

            byte[] data = new byte[size];
            Buffer.BlockCopy(extData_, 0, data, 0, (int)Math.Min(size, (UInt32)extData_.Length));
            session_.WriteBuffer(sdoIndex_, (UInt32)GobexSubIndex.ExtData, TransferTimeout, data);
            if (WaitWhileBusy() != GobexStatus.Ready)
                return Failed("WriteExt data");
            return true;
        }

        /// <summary>
        /// Sends Cancel at once, whatever the device is doing: it drops the exchange under way.
        /// </summary>
        public void DirectCancel()
        {
            session_.WriteUInt32(sdoIndex_, (UInt32)GobexSubIndex.Command, DefaultTimeout, (UInt32)GobexCommand.Cancel);
        }

        /// <summary>
        /// Hands the channel back: an exchange left open on the device is cancelled.
        /// </summary>
        public void Close()
        {
            if (status_ == GobexStatus.DataReady || status_ == GobexStatus.ExtDataReady || status_ == GobexStatus.ExtWriteReady)
                DirectCancel();
            status_ = GobexStatus.Unknown;
        }

        /// <summary>
        /// Sends Read, waits while Busy, fetches the reply from Data or ExtData and sends Finish.
        /// </summary>
        private bool ReadReply()
        {
            session_.WriteUInt32(sdoIndex_, (UInt32)GobexSubIndex.Command, DefaultTimeout, (UInt32)GobexCommand.Read);
            GobexStatus replied = WaitWhileBusy();
            if (replied == GobexStatus.Ready)
            {
                // an empty value: the exchange is complete at once
                dataSize_ = 0;
                extData_ = new byte[0];
                simpleValue_ = 0;
                return true;
            }
            if (replied != GobexStatus.DataReady && replied != GobexStatus.ExtDataReady)
                return Failed("Read");

            UInt32 size = session_.ReadUInt32(sdoIndex_, (UInt32)GobexSubIndex.Size, DefaultTimeout);
            byte[] reply = new byte[size];
            UInt32 channel = (UInt32)(replied == GobexStatus.DataReady ? GobexSubIndex.Data : GobexSubIndex.ExtData);
            UInt32 got = size == 0 ? 0 : session_.ReadBuffer(sdoIndex_, channel, TransferTimeout, reply);
            session_.WriteUInt32(sdoIndex_, (UInt32)GobexSubIndex.Command, DefaultTimeout, (UInt32)GobexCommand.Finish);
            if (got != size)
                return Failed("Read size " + got + " of " + size);

            dataSize_ = size;
            extData_ = reply;
            if (replied == GobexStatus.DataReady)
            {
                byte[] value = new byte[sizeof(UInt32)];
                Buffer.BlockCopy(reply, 0, value, 0, (int)Math.Min(size, (UInt32)value.Length));
                simpleValue_ = BitConverter.ToUInt32(value, 0);
            }
            return true;
        }

        private GobexStatus WaitWhileBusy()
        {
            for (int i = 0; ; ++i)
            {
                status_ = ReadStatus();
                if (status_ != GobexStatus.Busy || i >= MaxPollCount)
                    return status_;
                Thread.Sleep(PollIntervalMs);
            }
        }

        private GobexStatus ReadStatus()
        {
            return (GobexStatus)session_.ReadUInt32(sdoIndex_, (UInt32)GobexSubIndex.Status, DefaultTimeout);
        }

        private bool Failed(string step)
        {
            if (log_)
                Console.WriteLine("[JalvetiaSdoGobex] " + step + " failed: Guid=0x" + guid_.ToString("X8") + ", Status=" + status_);
            return false;
        }
        #endregion
    }
}
