/*
 * Posts JSON requests to the cloud service and turns its status-coded JSON answers into return
 * values or exceptions. Most operations follow the same path: serialize a request object, send it
 * through SendRequest to the static Url plus a path from CommunicationURI, and read the reply once
 * as BaseResponse to check Status. For GetUserData and GetUsersAccessLevel, the same stream is
 * then rewound and read again as the richer response type. SendConfigurationFile works
 * differently: it builds a multipart body by hand and posts it synchronously inside Task.Run to an
 * address the caller gives. Most failures reach callers as plain Exceptions whose message is the
 * server's message, a status code or the original error text.
 */
using Jalvetia.Obvono.Core.Utilities.Logging;
using System;
using System.IO;
using System.Net;
using System.Net.Mime;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading.Tasks;

namespace Jalvetia.Obvono.Core.Logic.CloudClient
{
    /// <summary>
    /// Every request method except GetUserData overrides an abstract member of
    /// CloudServiceClientBase. GetUserData can be called only through this concrete type.
    /// </summary>
    public class CloudServiceClient : CloudServiceClientBase
    {
        /// <summary>
        /// Send the request and waits for response
        /// </summary>
        /// <param name="request"> CloudServiceRequest based object</param>
        /// <param name="uri">CloudService URI to which the request should be sent to</param>
        private async Task<byte[]> SendRequest(object request, string uri)
        {
            byte[] response = null;
            var ctStrim = new MemoryStream();
            // The serializer is built for the runtime type of request, not for object. The JSON
            // therefore holds the members of the concrete contract class, including those it
            // inherits from its base contract types.
            var Serializer = new DataContractJsonSerializer(request.GetType());

            Serializer.WriteObject(ctStrim, request);
            ctStrim.Position = 0;
            using (var cloudClient = new WebClient())
            {
                cloudClient.Headers[HttpRequestHeader.ContentType] = "application/json";
                try
                {
                    // Url is the static base from CloudServiceClientBase, and every path starts
                    // with a slash. Url must therefore be an absolute address without a trailing
                    // slash. With the default empty Url, the Uri constructor throws here and the
                    // catch below turns the error into a plain Exception.
                    var uriRequest = new Uri(Url + uri);
                    // UploadDataTaskAsync posts the serialized bytes. A non-success HTTP status
                    // comes back as a WebException, which the catch below handles.
                    response = await cloudClient.UploadDataTaskAsync(uriRequest, ctStrim.ToArray());
                    var contenttype = new ContentType(cloudClient.ResponseHeaders["Content-Type"]);
                    // Re-encodes the body from the server's declared charset to UTF-8, because the
                    // JSON serializers below read UTF-8 bytes. If CharSet is null, the body is
                    // taken as UTF-8.
                    response = Encoding.UTF8.GetBytes(Encoding.GetEncoding(contenttype.CharSet ?? "utf-8").GetString(response));
                }
                catch (Exception ex)
                {
                    // Logs the error and its inner exception. Callers then receive a new Exception
                    // that carries only the message, so the original exception type and inner
                    // error do not reach them.
                    ObvonoLogger.Log.Error(ex);
                    ObvonoLogger.Log.Error(ex.InnerException);
                    throw new Exception(ex.Message);
                }
            }
            return response;
        }

        /// <summary>
        /// Try to registers a  new device
        /// </summary>
        /// <param name="aDeviceInfo">Device object that contains all mandatory info to registers new device</param>
        public override async Task<bool> TryRegisterNewDevice(Device aDeviceInfo)
        {
            bool ret = false;
            BaseResponse jsonDecodedAnswer = null;
            // Null or empty credentials are replaced by a single space. The change is made on the
            // caller's Device object itself, so it stays visible after the call.
            if (string.IsNullOrEmpty(aDeviceInfo.UserEmail))
            {
                aDeviceInfo.UserEmail = " ";
            }
            if (string.IsNullOrEmpty(aDeviceInfo.Password))
            {
                aDeviceInfo.Password = " ";
            }
            try
            {
                // Posts the whole Device: its inherited members plus deviceName, deviceHash and
                // platform.
                var response = await SendRequest(aDeviceInfo, CommunicationURI.DeviceUri);
                var readObjet = new DataContractJsonSerializer(typeof(BaseResponse));
                var stream = new MemoryStream(response);
                // ReadObject throws on malformed JSON. That error is rethrown below as a plain
                // Exception with the same message and is not logged here.
                jsonDecodedAnswer = readObjet.ReadObject(stream) as BaseResponse;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

            // The outcome depends on Status. Registration success and already-registered both
            // return true. DeviceRegFailed only logs and returns false. DeviceLimit logs and
            // throws with the status code as message. Any other status throws with the server
            // message, or with a fixed text when that message is null.
            if ((jsonDecodedAnswer != null 
                && jsonDecodedAnswer.Status == ResponseCodes.DeviceRegSuccess)
            || (jsonDecodedAnswer!=null 
                && jsonDecodedAnswer.Status == ResponseCodes.DeviceAlreadyRegistered))
            {
                ret = true;
            }
            else if ((jsonDecodedAnswer != null)
            && (jsonDecodedAnswer.Status == ResponseCodes.DeviceRegFailed))
            {
                ObvonoLogger.Log.Error("Device registration failed");
            }
            else if ((jsonDecodedAnswer != null )
            && (jsonDecodedAnswer.Status == ResponseCodes.DeviceLimit))
            {
                ObvonoLogger.Log.Error("Device limit reached - check online for free slots");
                throw new Exception(jsonDecodedAnswer.Status);
            }
            else
            {
                // A null decoded answer skips both inner branches, so the method returns false
                // without an exception.
                if (jsonDecodedAnswer != null)
                {
                    if (jsonDecodedAnswer.Message != null)
                    {
                        ObvonoLogger.Log.Error(jsonDecodedAnswer.Message);
                        throw new Exception(jsonDecodedAnswer.Message);
                    }
                    else
                    {
                        throw new Exception("Server Response Error");
                    }
                }
            } 

            return ret;
        }

        /// <summary>
        /// Sends configuration file
        /// </summary>
        /// <param name="uploadUrl">URL where the upload can be found</param>
        /// <param name="configData">Chair configuration data</param>
        public override Task<bool> SendConfigurationFile(string uploadUrl, ChairConfiguration configData)
        {
            bool ret = false;
            // The multipart boundary is built from the current millisecond, 0 to 999; at
            // millisecond 457 it is ===457===. The same value goes into the Content-Type header
            // and into every boundary line of the body.
            string bound = "===" + DateTime.Now.Millisecond + "===";

            // The work runs synchronously on a thread-pool thread. The lambda captures ret and
            // sets it only when the success status arrives.
            return Task.Run(() =>
            {
                try {
                    byte[] response;
                    using (var cloudClient = new WebClient())
                    {
                        cloudClient.Headers[HttpRequestHeader.ContentType] = "multipart/form-data;boundary=" + bound;
                        // Credentials and the chair serial number travel as request headers, not
                        // in the body; the body holds only the file part.
                        cloudClient.Headers.Set("userID", configData.UserEmail);
                        cloudClient.Headers.Set("password", configData.Password);
                        cloudClient.Headers.Set("chairSeriaNumber", configData.ChairSeriaNumber);
                        try {
                            // The body is written by hand in this order: a leading line break, the
                            // opening boundary line, part headers naming the file, a blank line,
                            // the raw configuration bytes, a line break, and the closing boundary
                            // with trailing dashes.
                            var body = new MemoryStream();
                            var writer = new StreamWriter(body, Encoding.UTF8);
                            writer.NewLine = Environment.NewLine;
                            writer.Write(Environment.NewLine);
                            writer.Write("--" + bound);
                            writer.Write(Environment.NewLine);
                            writer.Write("Content-Disposition: form-data; name=\"file\"; filename=\"" + configData.ConfigurationFileName + "\"");
                            writer.Write(Environment.NewLine);
                            writer.Write("Content-Type: application/backup"); // File type
                            writer.Write(Environment.NewLine);
                            writer.Write("Content-Transfer-Encoding: binary");
                            writer.Write(Environment.NewLine);
                            writer.Write(Environment.NewLine);
                            // StreamWriter buffers text, so it must be flushed before raw bytes
                            // are written straight into body. Without this, the part headers would
                            // land after the binary data.
                            writer.Flush();
                            body.Write(configData.Configuration, 0, configData.Configuration.Length);
                            writer.Write(Environment.NewLine);
                            writer.Flush();
                            writer.Write("--" + bound + "--");
                            writer.Write(Environment.NewLine);
                            writer.Flush();
                            // Logs the entire body at debug level, including the configuration
                            // bytes decoded as UTF-8.
                            ObvonoLogger.Log.Debug(Encoding.UTF8.GetString(body.ToArray()));
                            // Closing the writer also closes body, but MemoryStream.ToArray still
                            // returns the content of a closed stream.
                            writer.Close();
                            // uploadUrl is used exactly as given, without the static Url prefix
                            // that SendRequest adds.
                            response = cloudClient.UploadData(uploadUrl, body.ToArray());
                        }
                        catch (Exception exU)
                        {
                            // Upload errors are logged here and logged again by the outer catch,
                            // because the rethrown Exception passes through it.
                            ObvonoLogger.Log.Error(exU);
                            throw new Exception(exU.Message);
                        }
                    }
                    // The reply is parsed after the WebClient is disposed. A null decoded answer
                    // leaves ret false, and any status other than UploadConfigSuccess throws with
                    // the server message.
                    var desirializer = new DataContractJsonSerializer(typeof(BaseResponse));
                    var stream = new MemoryStream(response);
                    BaseResponse jsonDecodedAnswer = desirializer.ReadObject(stream) as BaseResponse;
                    if ((jsonDecodedAnswer != null) && (jsonDecodedAnswer.Status == ResponseCodes.UploadConfigSuccess))
                    {
                        ret = true;
                    }
                    else if (jsonDecodedAnswer != null)
                    {
                        throw new Exception(jsonDecodedAnswer.Message);
                    }
                }
                catch (Exception ex)
                {
                    ObvonoLogger.Log.Error(ex);
                    throw new Exception(ex.Message);
                }
                return ret;
            });
        }
        /// <summary>
        /// Posts the diagnostics object to the diagnostics path. Returns true only on
        /// UploadDiagnosticSuccess and false when the answer decodes to null; any other status
        /// throws with the server message.
        /// </summary>
        public override async Task<bool> SendErrorLog(ChairDiagnostics configData)
        {
            bool ret = false;

            try
            {
                var response = await SendRequest(configData, CommunicationURI.DiagnosticsErrorLogUri);
                var desirializer = new DataContractJsonSerializer(typeof(BaseResponse));
                var stream = new MemoryStream(response);
                BaseResponse jsonDecodedAnswer = desirializer.ReadObject(stream) as BaseResponse;
                if ((jsonDecodedAnswer != null) && (jsonDecodedAnswer.Status == ResponseCodes.UploadDiagnosticSuccess))
                {
                    ret = true;
                }
                else if (jsonDecodedAnswer != null)
                {
                    throw new Exception(jsonDecodedAnswer.Message);
                }
            }
            catch (Exception ex)
            {
                ObvonoLogger.Log.Error(ex);
                throw new Exception(ex.Message);
            }

            return ret;
        }
        /// <summary>
        /// This method differs from the others in two ways. Null or empty credentials become an
        /// empty string, not a space. Its catch rethrows the original exception object after
        /// logging instead of wrapping the message, and throw ex restarts that exception's stack
        /// trace at this method. The method returns null when the answer decodes to null.
        /// </summary>
        public async Task<GetUserDataResponse> GetUserData(GetUserData request)
        {
            GetUserDataResponse ret = null;
            if (string.IsNullOrEmpty(request.UserEmail))
            {
                request.UserEmail = "";
            }
            if (string.IsNullOrEmpty(request.Password))
            {
                request.Password = "";
            }
            // A null list is replaced with an empty one, so listOfUsers is serialized as an empty
            // JSON array instead of null.
            if (request.ListOfUsers == null)
            {
                request.ListOfUsers = new System.Collections.Generic.List<GetUserDataUserId>();
            }

            try
            {
                var response = await SendRequest(request,CommunicationURI.GetUserDataUri) ;
                var readObjet = new DataContractJsonSerializer(typeof(BaseResponse));
                var stream = new MemoryStream(response);
                var jsonDecodedAnswer = readObjet.ReadObject(stream) as BaseResponse;
                // The reply is decoded twice: first as BaseResponse to check Status, then, on
                // success, as GetUserDataResponse to get the user list. The stream must be rewound
                // to 0 before the second read, or that read would start at the end of the data.
                if ((jsonDecodedAnswer != null) && (jsonDecodedAnswer.Status == ResponseCodes.GetUserDataSuccess))
                {
                    readObjet = new DataContractJsonSerializer(typeof(GetUserDataResponse));
                    stream.Position = 0;
                    ret = readObjet.ReadObject(stream) as GetUserDataResponse;
                }
                else if (jsonDecodedAnswer != null)
                {
                    throw new Exception(jsonDecodedAnswer.Message);
                }
            }
            catch (Exception ex)
            {
                ObvonoLogger.Log.Error(ex);
                throw ex;
            }

            return ret;
        }

        /// <summary>
        /// Gets a users access level
        /// </summary>
        public override async Task<UserAccessLevelResponse> GetUsersAccessLevel(UserDetails userDetails)
        {
            UserAccessLevelResponse ret = null;
            BaseResponse jsonDecodedAnswer = null;
            // Declared outside the try so that the success branch below can rewind and reread the
            // same response bytes.
            MemoryStream stream = null;
            if (string.IsNullOrEmpty(userDetails.UserEmail))
            {
                userDetails.UserEmail = " ";
            }
            if (string.IsNullOrEmpty(userDetails.Password))
            {
                userDetails.Password = " ";
            }

            try
            {
                var response = await SendRequest(userDetails, CommunicationURI.GetAccessLevelUri);
                var readObjet = new DataContractJsonSerializer(typeof(BaseResponse));
                stream = new MemoryStream(response);
                jsonDecodedAnswer = readObjet.ReadObject(stream) as BaseResponse;
            }
            catch (Exception ex)
            {
                // Only the inner exception is logged here; the original message is then rethrown
                // as a plain Exception.
                ObvonoLogger.Log.Error(ex.InnerException);
                throw new Exception(ex.Message);
            }

            // On UserValudationSuccess, the stream is rewound and decoded again as
            // UserAccessLevelResponse. Failure statuses throw with a code as message, not a text.
            // InvalidUserOrPassword throws PasswordExpired when the server message contains
            // "password expired" and its own status otherwise. DeviceValidationFailed, and any
            // other status with a message, throw that status; a status without a message throws
            // "Server Response Error". A null answer returns null.
            if ((jsonDecodedAnswer != null)
            && (jsonDecodedAnswer.Status == ResponseCodes.UserValudationSuccess))
            {
                var readObjet = new DataContractJsonSerializer(typeof(UserAccessLevelResponse));
                stream.Position = 0;
                ret = readObjet.ReadObject(stream) as UserAccessLevelResponse;
            }
            else
            {
                if ((jsonDecodedAnswer != null)
                && (jsonDecodedAnswer.Status == ResponseCodes.InvalidUserOrPassword))
                {
                    ObvonoLogger.Log.Error(jsonDecodedAnswer.Message);
                    // The match is case-sensitive. A message containing "Password Expired" throws
                    // the plain invalid-credentials status instead.
                    if (jsonDecodedAnswer.Message.Contains("password expired"))
                    {
                        throw new Exception(ResponseCodes.PasswordExpired);
                    }
                    throw new Exception(jsonDecodedAnswer.Status);
                }
                if ((jsonDecodedAnswer != null)
                && (jsonDecodedAnswer.Status == ResponseCodes.DeviceValidationFailed))
                {
                    ObvonoLogger.Log.Error(jsonDecodedAnswer.Message);
                    throw new Exception(jsonDecodedAnswer.Status);
                }
                else
                {
                    if (jsonDecodedAnswer != null)
                    {
                        if (jsonDecodedAnswer.Message != null)
                        {                            
                            ObvonoLogger.Log.Error(jsonDecodedAnswer.Message);
                            throw new Exception(jsonDecodedAnswer.Status);
                        }
                        else
                        {
                            throw new Exception("Server Response Error");
                        }
                    }                    
                }
            }

            return ret;
        }

        /// <summary>
        /// Posts a single log entry. Returns true only on AddConnectionLogEntrySuccess and false on
        /// a null answer; any other status throws with the server message.
        /// </summary>
        public override async Task<bool> AddConnectionLogEntryAsync(ConnectionLogEntry entry)
        {
            bool ret = false;
            // Like the other connection-log methods, this writes a single space into the caller's
            // object when a credential is null or empty.
            if (string.IsNullOrEmpty(entry.UserEmail))
            {
                entry.UserEmail = " ";
            }
            if (string.IsNullOrEmpty(entry.Password))
            {
                entry.Password = " ";
            }

            try
            {
                var response = await SendRequest(entry, CommunicationURI.ConnectionLogUri);
                var readObjet = new DataContractJsonSerializer(typeof(BaseResponse));
                var stream = new MemoryStream(response);
                BaseResponse jsonDecodedAnswer = readObjet.ReadObject(stream) as BaseResponse;
                if ((jsonDecodedAnswer != null) && (jsonDecodedAnswer.Status == ResponseCodes.AddConnectionLogEntrySuccess))
                {
                    ret = true;
                }
                else if (jsonDecodedAnswer != null)
                {
                    throw new Exception(jsonDecodedAnswer.Message);
                }
            }
            catch (Exception ex)
            {
                ObvonoLogger.Log.Error(ex);                
                throw new Exception(ex.Message);
            }

            return ret;
        }
        /// <summary>
        /// Opens a connection-log session and returns the SessionID from the SessionCreateResponse.
        /// When the answer decodes to null, the result is string.Empty instead, so callers have to
        /// check for an empty ID.
        /// </summary>
        public override async Task<string> CreateConnectionLogSessionAsync(ConnectionLogSessionCreate entry)
        {
            string sessionId = string.Empty;
            if (string.IsNullOrEmpty(entry.UserEmail))
            {
                entry.UserEmail = " ";
            }
            if (string.IsNullOrEmpty(entry.Password))
            {
                entry.Password = " ";
            }

            try
            {
                var response = await SendRequest(entry, CommunicationURI.ConnectionLogCreateUri);
                var readObjet = new DataContractJsonSerializer(typeof(SessionCreateResponse));
                var stream = new MemoryStream(response);
                SessionCreateResponse jsonDecodedAnswer = readObjet.ReadObject(stream) as SessionCreateResponse;
                if ((jsonDecodedAnswer != null) && (jsonDecodedAnswer.Status == ResponseCodes.ConnectionLogCreateSuccess))
                {
                    sessionId = jsonDecodedAnswer.SessionID;
                    ObvonoLogger.Log.Debug("Connection log session ID: " + sessionId);
                }
                else if (jsonDecodedAnswer != null)
                {
                    throw new Exception(jsonDecodedAnswer.Message);
                }
            }
            catch (Exception ex)
            {
                ObvonoLogger.Log.Error(ex);
                throw new Exception(ex.Message);
            }

            return sessionId;
        }
        /// <summary>
        /// Adds one change record to a session. The reply is read as SessionBaseResponse and counts
        /// as success only on ConnectionLogAddSuccess.
        /// </summary>
        public override async Task<bool> AddToConnectionLogSessionAsync(ConnectionLogSessionAdd entry)
        {
            bool ret = false;
            if (string.IsNullOrEmpty(entry.UserEmail))
            {
                entry.UserEmail = " ";
            }
            if (string.IsNullOrEmpty(entry.Password))
            {
                entry.Password = " ";
            }

            try
            {
                var response = await SendRequest(entry, CommunicationURI.ConnectionLogAddUri);
                var readObjet = new DataContractJsonSerializer(typeof(SessionBaseResponse));
                var stream = new MemoryStream(response);
                var jsonDecodedAnswer = readObjet.ReadObject(stream) as SessionBaseResponse;
                if ((jsonDecodedAnswer != null) && (jsonDecodedAnswer.Status == ResponseCodes.ConnectionLogAddSuccess))
                {
                    ret = true;
                }
                else if (jsonDecodedAnswer != null)
                {
                    throw new Exception(jsonDecodedAnswer.Message);
                }
            }
            catch (Exception ex)
            {
                ObvonoLogger.Log.Error(ex);
                throw new Exception(ex.Message);
            }

            return ret;
        }
        public override async Task<bool> EndConnectionLogSessionAsync(ConnectionLogSessionEnd entry)
        {
            bool ret = false;
            if (string.IsNullOrEmpty(entry.UserEmail))
            {
                entry.UserEmail = " ";
            }
            if (string.IsNullOrEmpty(entry.Password))
            {
                entry.Password = " ";
            }

            try
            {
                var response = await SendRequest(entry, CommunicationURI.ConnectionLogEndUri);
                var readObjet = new DataContractJsonSerializer(typeof(SessionBaseResponse));
                var stream = new MemoryStream(response);
                var jsonDecodedAnswer = readObjet.ReadObject(stream) as SessionBaseResponse;

                // Success is matched against the literal status text SESSION_END_SUCCESS. Any
                // other non-null status throws with the server message.
                if ((jsonDecodedAnswer != null) && (jsonDecodedAnswer.Status == "SESSION_END_SUCCESS"))
                {
                    ret = true;
                }
                else if (jsonDecodedAnswer != null)
                {
                    throw new Exception(jsonDecodedAnswer.Message);
                }
            }
            catch (Exception ex)
            {
                ObvonoLogger.Log.Error(ex);
                throw new Exception(ex.Message);
            }

            return ret;
        }

        public override Task<ConnectionLogEntry[]> GetAllConnLogEntriesAsync()
        {
            return Task.Run<ConnectionLogEntry[]>(() => {
                return new ConnectionLogEntry[0];
            });
        }
    }
}
