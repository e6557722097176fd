// Stand-in for the cloud REST API (public/..., signed in by bearer token) and the legacy cloud web
// service (legacy/..., credentials in each request), answered from the users file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CloudServer
{
    public partial class StandInCloud
    {
        /// <summary>
        /// The domain of the legacy service: the client files its access answer under this domain (Quantum).
        /// </summary>
        private const uint LegacyDomain = 10;

        private readonly Dictionary<string, (User User, bool Open, int Changes)> _sessions = new Dictionary<string, (User, bool, int)>();

        /// <summary>
        /// Connection-log entries and diagnostics received, as their JSON.
        /// </summary>
        public List<JObject> ConnectionLog { get; } = new List<JObject>();

        public List<JObject> Diagnostics { get; } = new List<JObject>();

        /// <summary>
        /// Uploaded configuration files by chair serial number and file name ("serial/name").
        /// </summary>
        public Dictionary<string, byte[]> Configurations { get; } = new Dictionary<string, byte[]>();

        private void CloudApi(HttpListenerRequest request, HttpListenerResponse response, string name)
        {
            User user = BearerUser(request);
            if (user == null)
            {
                SendJson(response, 401, Status("GENERAL_FAILURE", "Not signed in."));
                return;
            }

            JObject body = ReadJson(request);
            switch (name)
            {
                case "getUserDetails":
                    JObject details = Status("GENERAL_SUCCESS", string.Empty);
                    details["userId"] = user.UserId;
                    details["userFirstname"] = user.FirstName;
                    details["userLastname"] = user.LastName;
                    details["enrolledBU"] = user.EnrolledBU;
                    details["access"] = new JArray(user.Access.Select(access =>
                    {
                        var sent = (JObject)access.DeepClone();
                        sent["featureAccess"] = access["featureAccess"]?.ToString(Formatting.None) ?? string.Empty;
                        return sent;
                    }));
                    details["programmingDevice"] = new JObject
                    {
                        ["maxNrDevices"] = user.MaxNrDevices,
                        ["registeredDevices"] = JArray.FromObject(user.Devices)
                    };
                    SendJson(response, 200, details);
                    break;
                case "registerProgrammingDevice":
                    var device = body.ToObject<Device>();
                    if (string.IsNullOrEmpty(device.Uuid))
                    {
                        SendJson(response, 200, Status("DEVICE_REGISTER_FAILED", "The device has no UUID."));
                    }
                    else if (!user.Register(device, out bool known))
                    {
                        SendJson(response, 200, Status("REGISTER_FAILED_NO_FREE_SLOT", $"All {user.MaxNrDevices} device slots are taken."));
                    }
                    else
                    {
                        SendJson(response, 200, Status("GENERAL_SUCCESS", $"{(known ? "Device updated" : "Device registered")}: {user.Devices.Count} of {user.MaxNrDevices} slots taken."));
                    }

                    break;
                case "queryUsers":
                    var ids = (body["listOfUsers"]?["userIds"] as JArray ?? new JArray()).Select(id => (int?)id["userId"]).ToList();
                    SendJson(response, 200, new JObject { ["listOfUsers"] = UserList(ids.Where(id => id != null).Select(id => id.Value)) });
                    break;
                default:
                    Send(response, 404, "text/plain", Encoding.UTF8.GetBytes("Not found: public/" + name));
                    break;
            }
        }

        /// <summary>
        /// The legacy service answers HTTP 200 with a status text; every request carries the user's
        /// e-mail and password (the configuration upload in headers, the rest in the JSON body).
        /// </summary>
        private void LegacyApi(HttpListenerRequest request, HttpListenerResponse response, string name)
        {
            if (name == "uploadConfigFile")
            {
                UploadConfiguration(request, response);
                return;
            }

            JObject body = ReadJson(request);
            User user = Users.FirstOrDefault(u => u.UserName == (string)body["userEmail"]);
            string refusal = user == null ? "Invalid user or password" : user.Refusal((string)body["password"]);
            if (refusal != null)
            {
                SendJson(response, 200, Status("INVALID_USER_OR_PASSWORD", refusal));
                return;
            }

            string sessionId = (string)body["sessionID"] ?? string.Empty;
            _sessions.TryGetValue(sessionId, out var session);
            bool openSession = session.Open && session.User == user;
            switch (name)
            {
                case "accesslevelget_v2":
                    // The answer is the access for the legacy service's domain; it holds until the
                    // earlier of its access-level and licence expiry, so an expired access is refused.
                    JObject access = user.Access.FirstOrDefault(a => (uint?)a["domainCode"] == LegacyDomain);
                    DateTime end = new[] { access?["accessLevelExpiration"], access?["licenseExpiration"] }.Min(date => (DateTime?)date ?? DateTime.MinValue);
                    if (end <= DateTime.Now)
                    {
                        SendJson(response, 200, Status("INVALID_USER_OR_PASSWORD", access == null ? $"No access for domain {LegacyDomain}" : $"Access for domain {LegacyDomain} expired"));
                        break;
                    }

                    JObject reply = Status("USER_VALIDATION_SUCCESS", string.Empty);
                    reply["accessLevel"] = (string)access["accessLevel"] ?? "User";
                    reply["grantedAccessPeriod"] = ((int)Math.Min((int?)access["revalidatePeriod"] ?? 0, (end - DateTime.Now).TotalSeconds)).ToString();
                    reply["deviceOSList"] = new JArray(Enumerable.Range(0, user.MaxNrDevices).Select(slot => slot < user.Devices.Count ? user.Devices[slot].OperatingSystem : string.Empty));
                    reply["listOfRegisteredDevice"] = new JArray(user.Devices.Select(d => new JObject { ["deviceHash"] = d.Uuid, ["deviceName"] = d.Name, ["deviceOS"] = d.OperatingSystem }));
                    reply["userName"] = user.FirstName + " " + user.LastName;
                    reply["userId"] = user.UserId.ToString();
                    reply["lastLogin"] = (user.LastLogin ?? DateTime.Now).ToUniversalTime().ToString("ddd MMM dd HH:mm:ss 'UTC' yyyy", CultureInfo.InvariantCulture);
                    user.LastLogin = DateTime.Now;
                    SendJson(response, 200, reply);
                    break;
                case "device":
                    var device = new Device { Name = (string)body["deviceName"], Uuid = (string)body["deviceHash"], OperatingSystem = (string)body["platform"] };
                    if (string.IsNullOrEmpty(device.Uuid))
                    {
                        SendJson(response, 200, Status("DEVICE_REG_FAILED", "The device has no hash."));
                    }
                    else if (!user.Register(device, out bool known))
                    {
                        SendJson(response, 200, Status("DEVICE_LIMIT", $"All {user.MaxNrDevices} device slots are taken."));
                    }
                    else
                    {
                        SendJson(response, 200, Status(known ? "DEVICE_ALREADY_REGISTERED" : "DEVICE_REG_SUCCESS", $"{user.Devices.Count} of {user.MaxNrDevices} slots taken."));
                    }

                    break;
                case "getData":
                    var ids = (body["listOfUsers"] as JArray ?? new JArray()).Select(id => int.TryParse((string)id["userId"], out int value) ? value : (int?)null);
                    JObject data = Status("GET_USER_DATA_SUCCESS", string.Empty);
                    data["listOfUsers"] = new JArray(UserList(ids.Where(id => id != null).Select(id => id.Value)).Select(u => { u["userId"] = u["userId"].ToString(); return u; }));
                    SendJson(response, 200, data);
                    break;
                case "connectionLog":
                    ConnectionLog.Add(body);
                    SendJson(response, 200, Status("CONNECTION_LOG_SUCCESS", $"Entry {ConnectionLog.Count} stored."));
                    break;
                case "sessionCreate":
                    string id = Guid.NewGuid().ToString("N");
                    _sessions[id] = (user, true, 0);
                    JObject created = Status("SESSION_CREATE_SUCCESS", string.Empty);
                    created["sessionID"] = id;
                    SendJson(response, 200, created);
                    break;
                case "sessionAddToChangeLog":
                    if (openSession)
                    {
                        _sessions[sessionId] = (user, true, session.Changes + 1);
                    }

                    SendJson(response, 200, openSession ? Status("SESSION_ADD_SUCCESS", $"Change {session.Changes + 1} stored.") : Status("SESSION_UNKNOWN", "No open session " + sessionId + "."));
                    break;
                case "sessionEnd":
                    if (openSession)
                    {
                        _sessions[sessionId] = (user, false, session.Changes);
                    }

                    SendJson(response, 200, openSession ? Status("SESSION_END_SUCCESS", $"Session ended after {session.Changes} changes.") : Status("SESSION_UNKNOWN", "No open session " + sessionId + "."));
                    break;
                case "diagnostics":
                    Diagnostics.Add(body);
                    int errors = (body["errorLog"] as JArray)?.Count ?? 0;
                    SendJson(response, 200, Status("UPLOAD_DIAGNOSTIC_SUCCESS", $"{errors} errors stored for chair {(string)body["chairInfo"]?["chairSerialNumber"]}."));
                    break;
                default:
                    Send(response, 404, "text/plain", Encoding.UTF8.GetBytes("Not found: legacy/" + name));
                    break;
            }
        }

        /// <summary>
        /// A multipart upload of one file, with the credentials and the chair in headers.
        /// </summary>
        private void UploadConfiguration(HttpListenerRequest request, HttpListenerResponse response)
        {
            User user = Users.FirstOrDefault(u => u.UserName == request.Headers["userID"]);
            string refusal = user == null ? "Invalid user or password" : user.Refusal(request.Headers["password"]);
            string boundary = (request.ContentType ?? string.Empty).Split(';').Select(p => p.Trim())
                .FirstOrDefault(p => p.StartsWith("boundary="))?.Substring("boundary=".Length);
            byte[] body = ReadBody(request);
            if (refusal != null || boundary == null)
            {
                SendJson(response, 200, Status(refusal != null ? "INVALID_USER_OR_PASSWORD" : "UPLOAD_CONFIG_FAILED", refusal ?? "Not a multipart upload."));
                return;
            }

            // Latin-1 keeps one character per byte, so text positions are byte positions. The line
            // break before the closing boundary belongs to the multipart frame, not to the file.
            string text = Encoding.GetEncoding(28591).GetString(body);
            string frame = Regex.Escape("--" + boundary);
            Match part = Regex.Match(text, frame + "\r?\n(?<headers>.*?)\r?\n\r?\n(?<file>.*?)\r?\n" + frame + "--", RegexOptions.Singleline);
            string fileName = Regex.Match(part.Groups["headers"].Value, "filename=\"([^\"]*)\"").Groups[1].Value;
            if (!part.Success || fileName.Length == 0)
            {
                SendJson(response, 200, Status("UPLOAD_CONFIG_FAILED", "No file in the upload."));
                return;
            }

            Group file = part.Groups["file"];
            Configurations[request.Headers["chairSeriaNumber"] + "/" + fileName] = body.Skip(file.Index).Take(file.Length).ToArray();
            SendJson(response, 200, Status("UPLOAD_CONFIG_SUCCESS", $"{fileName} ({file.Length} bytes) stored for chair {request.Headers["chairSeriaNumber"]}."));
        }

        private JArray UserList(IEnumerable<int> ids)
        {
            return new JArray(ids.Select(id => Users.FirstOrDefault(u => u.UserId == id)).Where(u => u != null).Select(u => new JObject
            {
                ["userId"] = u.UserId, ["userName"] = u.UserName, ["userFirstName"] = u.FirstName, ["userLastName"] = u.LastName
            }));
        }

        private static JObject Status(string statusCode, string message)
        {
            return new JObject { ["statusCode"] = statusCode, ["message"] = message };
        }
    }
}
