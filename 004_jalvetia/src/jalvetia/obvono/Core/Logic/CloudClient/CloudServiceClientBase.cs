/*
 * Declares the operations every cloud client implements and holds settings that all clients share
 * through static members. Url is the base address CloudServiceClient puts in front of each path
 * from CommunicationURI. It starts empty, so it must be set to an absolute address before the
 * first request.
 */
using System;
using System.Threading.Tasks;

namespace Jalvetia.Obvono.Core.Logic.CloudClient
{
    public abstract class CloudServiceClientBase
    {
        public static string Url { get => _url; set => _url = value; }

        private static string _url = string.Empty;

        public abstract Task<bool> TryRegisterNewDevice(Device aDeviceInfo);

        /// <summary>
        /// Static and mutable, so it is shared process-wide. The warning span is 5 minutes shorter
        /// than the 60-minute timeout.
        /// </summary>
        public static TimeSpan IdleTimeout = TimeSpan.FromMinutes(60);

        public static TimeSpan IdleWarningTimeout = TimeSpan.FromMinutes(55);

        public abstract Task<bool> SendConfigurationFile(string uploadUrl, ChairConfiguration configData);

        public abstract Task<bool> SendErrorLog(ChairDiagnostics configData);

        public abstract Task<UserAccessLevelResponse> GetUsersAccessLevel(UserDetails userDetails);

        public abstract Task<bool> AddConnectionLogEntryAsync(ConnectionLogEntry entry);
        public abstract Task<string> CreateConnectionLogSessionAsync(ConnectionLogSessionCreate entry);
        public abstract Task<bool> AddToConnectionLogSessionAsync(ConnectionLogSessionAdd entry);
        public abstract Task<bool> EndConnectionLogSessionAsync(ConnectionLogSessionEnd entry);
        public abstract Task<ConnectionLogEntry[]> GetAllConnLogEntriesAsync();
    }
}
