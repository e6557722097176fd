/*
 * Registers the shell commands for cloud work: online and offline login, user details, device
 * registration, user queries, feature access, the legacy cloud service and the web update
 * download. One Cloud object is made per Register call and is captured by every handler, so the
 * sign-in state from login is what the later commands see. Its online service, legacy service and
 * offline users storage are each created on first use, and both services share that one storage.
 * Asynchronous cloud calls are blocked on through Wait, and a refused answer is turned into an
 * InvalidOperationException by Accepted so that the shell reports it as the command's error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Core.Logic;
using Jalvetia.Edes.Output;
using Jalvetia.Obvono.Branding;
using Jalvetia.Obvono.Branding.Logic.AccessLevel;
using Jalvetia.Obvono.Cloud.DataTypes.Enums;
using Jalvetia.Obvono.Cloud.Extensions;
using Jalvetia.Obvono.Cloud.Logic;
using Jalvetia.Obvono.Cloud.Logic.Local;
using Jalvetia.Obvono.Cloud.Models;
using Jalvetia.Obvono.Cloud.Models.DataStorage;
using Jalvetia.Obvono.Cloud.Models.Request.Body;
using Jalvetia.Obvono.Cloud.Models.Response;
using Jalvetia.Obvono.Cloud.Services.Legacy;
using Jalvetia.Obvono.Cloud.Services.OidcClientService.MyEvvodor;
using Jalvetia.Obvono.Cloud.Utilities.OidcClientEnvironment;
using Jalvetia.Obvono.Core.DataModel.Branding;
using Jalvetia.Obvono.Core.DataModel.FeatureVisibility;
using Jalvetia.Obvono.Core.Logic.CloudClient;
using Jalvetia.Obvono.Core.Utilities.Security;
using Jalvetia.Obvono.Logic.CloudClient;
using Obvono.Stubs.Cloud;
using X1FlashWriterLib.Core;
using BaseResponse = Jalvetia.Obvono.Cloud.Models.Response.BaseResponse;
using RegisteredDevice = Jalvetia.Obvono.Cloud.Models.RegisteredDevice;
using Exception = jalvetia.ex1.logicalMaster.errorHandling.Exception;
using Device = X1FlashWriterLib.Core.Device;

namespace Obvono.App
{
    /// <summary>
    /// Cloud sign-in (OIDC) with user details, device registration, user query and feature
    /// access; offline login from the encrypted users storage; the legacy cloud service; the web
    /// update download.
    /// </summary>
    public static class CloudCommands
    {
        /// <summary>
        /// The pass phrase and salt given to the Encryption of the offline users storage; changing
        /// either means a storage written before can no longer be read with the new pair.
        /// </summary>
        public const string UsersStoragePass = "Obvono offline users";
        public const string UsersStorageSalt = "Obvono users storage";

        public static void Register(Shell shell)
        {
            // The Cloud constructor sets the cloud environment URLs right away, so they are in
            // place before any command runs.
            var cloud = new Cloud(shell.Settings);
            const string loginUsage = "login <user> <password> [pin] | login offline <id> <pin>";
            shell.Register("login", "login <user> <password> [pin]", "signs in to the cloud, a PIN keeps the user for offline login; login offline <id> <pin>", args =>
            {
                // The first word picks the form. In the online form it is the user name, the
                // password is required, and a third word, if present, is the PIN.
                if (Shell.Arg(args, 0, loginUsage) == "offline")
                {
                    // int.Parse throws FormatException on an id that is not a number, so the
                    // offline login is never attempted.
                    cloud.LoginOffline(int.Parse(Shell.Arg(args, 1, loginUsage)), Shell.Arg(args, 2, loginUsage));
                }
                else
                {
                    cloud.Login(args[0], Shell.Arg(args, 1, loginUsage), args.Length > 2 ? args[2] : null);
                }
            });
            shell.Register("user", "user", "reads the signed-in user's details from the cloud", args =>
                Describe(shell.Output, cloud.UserDetails()));
            shell.Register("register", "register [name]", "registers this programming device in the cloud", args =>
                Startup.Info("{0}", cloud.Register(ThisDevice(args.Length > 0 ? args[0] : null))));
            const string usersUsage = "users query <id...> | users offline";
            shell.Register("users", usersUsage, "cloud users by ID, or the users that can log in offline", args =>
            {
                // "offline" lists the users kept in the encrypted storage with their remaining
                // offline time. "query" needs at least one numeric id, and any other first word is
                // a usage error.
                if (Shell.Arg(args, 0, usersUsage) == "offline")
                {
                    foreach (OfflineUserDetails user in cloud.Online.OfflineUsers())
                    {
                        shell.Output.WriteLine("  {0,-6} {1,-30} {2} left", user.UserId, user.Name, user.RemainingOfflineTime);
                    }
                }
                else if (args[0] == "query")
                {
                    WriteUsers(shell.Output, cloud.QueryUsers(Ids(args.Skip(1), usersUsage)));
                }
                else
                {
                    throw new ArgumentException("Usage: " + usersUsage);
                }
            });
            shell.Register("features", "features [brand] [feature...]", "the cloud feature access of the signed-in user", args =>
                cloud.Features(shell.Output, args.Length > 0 ? uint.Parse(args[0]) : (uint)BrandingFactory.Type, args.Skip(1)));
            shell.Register("legacy", "legacy <subcommand> ...", "the legacy cloud service (legacy alone lists the subcommands)", args =>
                cloud.Legacy.Run(shell, args));
            const string downloadUsage = "download <url|name> <file>";
            shell.Register("download", downloadUsage, "downloads a file from the web update server", args =>
            {
                string url = Shell.Arg(args, 0, downloadUsage);
                string file = Shell.Arg(args, 1, downloadUsage);
                // A full absolute URL is used as given, and anything else is treated as a file
                // name on the update server.
                if (!Uri.IsWellFormedUriString(url, UriKind.Absolute))
                {
                    // A name is looked up below the brand's web update folder on the update server.
                    string brandFolder = new Uri(BrandingFactory.CreateProcessManager().Process.WebUpdateUri()).AbsolutePath.TrimStart('/');
                    url = new Uri(new Uri(new Uri(shell.Settings.UpdateServerUrl), brandFolder), url).ToString();
                }

                using (var webClient = new WebClientProvider())
                {
                    // The download is awaited synchronously, so the file exists when its length is
                    // read below. Disposing the provider happens only after the transfer has
                    // finished.
                    Wait(webClient.DownloadFile(url, file));
                }

                Startup.Info("Downloaded {0} to {1} ({2} bytes).", url, file, new FileInfo(file).Length);
            });
        }

        /// <summary>
        /// GetAwaiter().GetResult() blocks the calling thread and rethrows the task's own exception
        /// rather than an AggregateException, so the shell shows the real error message.
        /// </summary>
        private static T Wait<T>(Task<T> task)
        {
            return task.GetAwaiter().GetResult();
        }

        private static void Wait(Task task)
        {
            task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Example: "users query 5 7" reaches here as the words 5 and 7 and gives [5, 7]. A
        /// non-numeric word throws FormatException, and no ids at all is reported as a usage error.
        /// </summary>
        private static List<int> Ids(IEnumerable<string> words, string usage)
        {
            List<int> ids = words.Select(int.Parse).ToList();
            if (ids.Count == 0) throw new ArgumentException("Usage: " + usage);
            return ids;
        }

        /// <summary>
        /// The identifier is the MD5 hash of the machine name taken as a 16-byte Guid and written
        /// as 32 hex digits without hyphens. It is the same on every run on one machine, while the
        /// shown name can be chosen freely.
        /// </summary>
        private static RegisteredDevice ThisDevice(string name)
        {
            using (MD5 md5 = MD5.Create())
            {
                return new RegisteredDevice
                {
                    Name = name ?? Environment.MachineName,
                    UniversallyUniqueIdentifier = new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName))).ToString("N"),
                    OperatingSystem = Environment.OSVersion.VersionString,
                    Hardware = Environment.Is64BitOperatingSystem ? "x64" : "x86",
                    AppVersion = typeof(CloudCommands).Assembly.GetName().Version.ToString()
                };
            }
        }

        /// <summary>
        /// A refused answer becomes the command's error.
        /// </summary>
        private static T Accepted<T>(T response, string what) where T : BaseResponse
        {
            // A null answer counts as refused. The reason part is omitted when the message is
            // empty or only repeats the status code; otherwise it is added in parentheses, e.g.
            // "Sign-in refused: X (text)".
            if (response == null || response.StatusCode != ResponseStatusCode.GENERAL_SUCCESS)
            {
                throw new InvalidOperationException(string.Format("{0} refused: {1}{2}", what,
                    response == null ? "no answer" : response.StatusCode.ToString(),
                    string.IsNullOrEmpty(response?.Message) || response.Message == response.StatusCode.ToString() ? string.Empty : " (" + response.Message + ")"));
            }

            return response;
        }

        private static void Describe(TextWriter output, UserDetailsResponse user)
        {
            output.WriteLine("User {0}: {1} {2}, BU {3}, last login {4}", user.Id, user.FirstName, user.LastName, user.EnrolledBU, user.LastLogin);
            // A null access list or device list is shown as empty, so devices prints "0 of 0" when
            // the cloud sent no programming device record.
            foreach (CloudUserAccess access in user.Access ?? new List<CloudUserAccess>())
            {
                output.WriteLine("  brand {0} {1}: {2} until {3:yyyy-MM-dd HH:mm}, licence {4} until {5:yyyy-MM-dd HH:mm}, revalidate every {6} s, {7}, {8} feature rules: {9}",
                    access.DomainCode, access.DomainName, access.AccessLevel, access.AccessLevelExpiration, access.LicenseType, access.LicenseExpiration,
                    access.RevalidatePeriod, access.FeatureAccessResource, access.FeatureAccess?.Count ?? 0, access.IsValid() ? "valid" : "expired");
            }

            ProgrammingDevice devices = user.ProgrammingDevice;
            output.WriteLine("  devices: {0} of {1}", devices?.RegisteredDevices?.Count ?? 0, devices?.MaxNrDevices ?? 0);
            foreach (RegisteredDevice device in devices?.RegisteredDevices ?? new List<RegisteredDevice>())
            {
                output.WriteLine("    {0} ({1}, {2}, {3}, {4})", device.Name, device.UniversallyUniqueIdentifier, device.OperatingSystem, device.Hardware, device.AppVersion);
            }
        }

        private static void WriteUsers(TextWriter output, QueryUsersResponse users)
        {
            // A null response or user list prints nothing instead of failing.
            foreach (CloudUser user in users?.Users ?? new List<CloudUser>())
            {
                output.WriteLine("  {0,-6} {1,-20} {2} {3}", user.Id, user.Username, user.FirstName, user.LastName);
            }
        }

        /// <summary>
        /// The cloud services of one program run; they are made on first use.
        /// </summary>
        private sealed class Cloud
        {
            private readonly Settings _settings;
            private readonly SignInBrowser _browser = new SignInBrowser();
            /// <summary>
            /// The storage, the online service and the legacy service start as null and are created
            /// by their properties on first access.
            /// </summary>
            private UsersStorageWrapper _usersStorage;
            private MyEvvoDorOidcClientService _online;
            private Legacy _legacy;
            /// <summary>
            /// Set only after a successful online authorization, and cleared by each login attempt
            /// and by offline login. RequireSignIn checks this flag.
            /// </summary>
            private bool _signedIn;

            public Cloud(Settings settings)
            {
                _settings = settings;
                CloudEnvironment.SetCloud(BrandingFactory.Type, settings.CloudBaseUrl, null);
                // The legacy cloud URL is registered under the Quantum branding type, separately
                // from the base URL of the current brand.
                CloudEnvironment.SetCloud(BrandingType.Quantum, settings.LegacyCloudUrl, null);
            }

            /// <summary>
            /// The environment carries the sign-in authority, the brand's base URL, the client id,
            /// the redirect URI and the shared _browser. The browser's Username and Password, set
            /// in Login, are what the sign-in page is answered with.
            /// </summary>
            public MyEvvoDorOidcClientService Online => _online ?? (_online = new MyEvvoDorOidcClientService(
                new MyEvvodorOidcClientEnvironment(_settings.SignInAuthority, CloudEnvironment.CurrentCloudBaseUrl(BrandingFactory.Type),
                    _settings.SignInClientId, _settings.SignInRedirectUri, _browser),
                _settings.AppSettingsFolder, null, UsersStorage));

            public Legacy Legacy => _legacy ?? (_legacy = new Legacy(new LegacyCloudService(_settings.AppSettingsFolder, null, UsersStorage)));

            private UsersStorageWrapper UsersStorage
            {
                get
                {
                    if (_usersStorage == null)
                    {
                        // The folder is created before the storage wrapper is made on it. The
                        // handler reports a storage that cannot be written instead of failing the
                        // command.
                        Directory.CreateDirectory(_settings.AppSettingsFolder);
                        _usersStorage = new UsersStorageWrapper(_settings.AppSettingsFolder, new Encryption(UsersStoragePass, UsersStorageSalt));
                        _usersStorage.UsersStorageNotAccessible += (sender, e) =>
                            Startup.Info("The offline users storage in {0} cannot be written.", _settings.AppSettingsFolder);
                    }

                    return _usersStorage;
                }
            }

            /// <summary>
            /// The sign-in page is answered by the stand-in browser with the user's name and password;
            /// with a PIN, the user's details are kept for offline login.
            /// </summary>
            public void Login(string username, string password, string pin)
            {
                // State is reset before the attempt, so a refused or failed sign-in leaves no user
                // signed in and empty access levels.
                _signedIn = false;
                Online.CurrentUserDetails = null;
                SetAccessLevels(new UserDetailsResponse());
                _browser.Username = username;
                _browser.Password = password;
                // Accepted throws on a refused authorization, so _signedIn stays false below.
                Accepted(Wait(Online.GetAuthorization()), "Sign-in");
                // Set before UserDetails is called because that method first calls RequireSignIn.
                _signedIn = true;
                UserDetailsResponse user = UserDetails();
                if (pin != null)
                {
                    // The PIN is stored under the user's cloud id, and that id is what "login
                    // offline <id> <pin>" later expects.
                    Online.UpdateUserStorage(new OfflineLogin { Id = user.Id, Pin = pin }, user);
                }
                SetAccessLevels(user);

                Startup.Info("Signed in as {0} {1} (user {2}){3}.", user.FirstName, user.LastName, user.Id, pin != null ? "; kept for offline login" : string.Empty);
                Startup.Event(MessageHandler.StandardisedMessages.ACCESSLEVEL_CHANGED);
            }

            /// <summary>
            /// The user of the offline store replaces any user signed in online: the cloud requests
            /// need an online sign-in again.
            /// </summary>
            public void LoginOffline(int id, string pin)
            {
                UserDetailsResponse user = Online.GetUserDetailsOffline(new OfflineLogin { Id = id, Pin = pin });
                // Access levels are set before Accepted can throw, so a refused offline login
                // still clears any levels left by an earlier user.
                bool accepted = user.StatusCode == ResponseStatusCode.GENERAL_SUCCESS;
                // Offline login never counts as an online sign-in, so user, register and users
                // query refuse until the next online login.
                _signedIn = false;
                SetAccessLevels(accepted ? user : new UserDetailsResponse());
                Accepted(user, "Offline login");
                Startup.Info("Signed in offline as {0} {1} (user {2}); offline time left {3:d\\d\\ hh\\:mm}.", user.FirstName, user.LastName, user.Id, Online.OfflineTimeCountdown);
                Startup.Event(MessageHandler.StandardisedMessages.ACCESSLEVEL_CHANGED);
            }

            /// <summary>
            /// The brand's access-level model takes the user's level per brand from the user's
            /// unexpired access entries.
            /// </summary>
            private static void SetAccessLevels(UserDetailsResponse user)
            {
                // Expired access entries are dropped, so a user with none left, or the empty
                // response used on reset, ends up with no access levels.
                AccessLevelContext.SetUserAccessLevels((user.Access ?? new List<CloudUserAccess>()).Where(access => access.IsValid())
                    .Select(access => new KeyValuePair<uint, EAccessLevel>(access.DomainCode, access.AccessLevel)));
            }

            public UserDetailsResponse UserDetails()
            {
                RequireSignIn();
                return Accepted(Wait(Online.GetUserDetails()), "User details");
            }

            public string Register(RegisteredDevice device)
            {
                RequireSignIn();
                return Accepted(Wait(Online.RegisterProgrammingDevice(device)), "Device registration").Message;
            }

            public QueryUsersResponse QueryUsers(List<int> ids)
            {
                RequireSignIn();
                // Unlike the other requests, this answer is not checked by Accepted, so a refused
                // query prints whatever user list it carries, possibly nothing.
                return Wait(Online.QueryUsers(ids));
            }

            /// <summary>
            /// The user's access for the brand must hold an unexpired access level and licence; each
            /// feature is then checked at the user's access level.
            /// </summary>
            public void Features(TextWriter output, uint brandId, IEnumerable<string> names)
            {
                // Checks the stored user details rather than the _signedIn flag, so this command
                // needs those details to hold a successful status.
                UserDetailsResponse user = Online.CurrentUserDetails;
                if (user?.StatusCode != ResponseStatusCode.GENERAL_SUCCESS)
                {
                    throw new InvalidOperationException("Not signed in; use login first.");
                }

                CloudUserAccess access = user.FindAccess(brandId) ?? throw new InvalidOperationException(string.Format("User {0} has no access for brand {1}.", user.Id, brandId));
                if (!access.IsValid())
                {
                    throw new InvalidOperationException(string.Format("The access of user {0} for brand {1} has expired (access level until {2:yyyy-MM-dd}, licence until {3:yyyy-MM-dd}).",
                        user.Id, brandId, access.AccessLevelExpiration, access.LicenseExpiration));
                }

                var visibility = new CloudFeatureVisibilityManager(Online);
                // Named features are parsed with Enum.Parse, which is case-sensitive and throws on
                // an unknown name. With no names, every feature the user may read at this level
                // and brand is listed.
                List<FeatureType> features = names.Any()
                    ? names.Select(name => (FeatureType)Enum.Parse(typeof(FeatureType), name)).ToList()
                    : Enum.GetValues(typeof(FeatureType)).Cast<FeatureType>().Where(feature => visibility.IsReadAccessLevel(feature, access.AccessLevel, brandId)).ToList();
                output.WriteLine("Brand {0}, access level {1}:", brandId, access.AccessLevel);
                foreach (FeatureType feature in features)
                {
                    output.WriteLine("  {0,-40} read {1,-8} write {2}", feature,
                        visibility.CheckReadVisibility(feature, access.AccessLevel, brandId), visibility.CheckWriteVisibility(feature, access.AccessLevel, brandId));
                }
            }

            private void RequireSignIn()
            {
                if (!_signedIn) throw new InvalidOperationException("Not signed in to the cloud; use login first.");
            }
        }

        /// <summary>
        /// The legacy cloud service: the access level of an e-mail and password, then the requests
        /// that carry them.
        /// </summary>
        private sealed class Legacy
        {
            /// <summary>
            /// The legacy login is separate from the online login; its e-mail and password are sent
            /// again with every later legacy request.
            /// </summary>
            public const string Usage = "legacy login <email> <password> | register [name] | users <id...> | log <chair> | "
                + "session start <chair> | session add <parameter> <old> <new> | session end [reason] | upload config <file> <chair> | upload diagnostics <chair>";

            private readonly LegacyCloudService _service;
            private readonly CloudServiceClient _client = new CloudServiceClient();
            private CloudUserLogin _login;
            private UserDetailsResponse _user;
            /// <summary>
            /// Set by "session start" and cleared by "session end". "session add" and "session end"
            /// refuse while it is null.
            /// </summary>
            private string _sessionId;

            public Legacy(LegacyCloudService service)
            {
                _service = service;
            }

            public void Run(Shell shell, string[] args)
            {
                TextWriter output = shell.Output;
                string command = Shell.Arg(args, 0, Usage);
                string sub = args.Length > 1 ? args[1] : null;
                if (command == "login")
                {
                    var login = new CloudUserLogin { Username = Shell.Arg(args, 1, Usage), Password = Shell.Arg(args, 2, Usage) };
                    // _login is cleared first and set only after Accepted succeeds, so after a
                    // refused sign-in every other subcommand is refused until a new legacy login
                    // succeeds. _user is assigned in the same step, so a non-null _login always
                    // comes with its details.
                    _login = null;
                    _user = Accepted(Wait(_service.GetUserDetails(login)), "Legacy sign-in");
                    _login = login;
                    Describe(output, _user);
                    Startup.Event(MessageHandler.StandardisedMessages.ACCESSLEVEL_CHANGED);
                    return;
                }

                if (_login == null) throw new InvalidOperationException("Not signed in to the legacy cloud service; use legacy login first.");
                // The switch key joins the second word only for session and upload. For example,
                // "upload config f c" becomes "upload config", while "register name" stays
                // "register".
                switch (command + (command == "session" || command == "upload" ? " " + sub : string.Empty))
                {
                    case "register":
                        // The optional name for the registration is the second word; without one,
                        // the machine name is used.
                        Accepted(Wait(_service.RegisterProgrammingDevice(_login, ThisDevice(args.Length > 1 ? args[1] : null))), "Legacy device registration");
                        Startup.Info("Device registered with the legacy cloud service.");
                        break;
                    case "users":
                        WriteUsers(output, Wait(_service.QueryUsers(_login, Ids(args.Skip(1), Usage))));
                        break;
                    case "log":
                        // Connection log requests go through CloudServiceClient rather than the
                        // legacy service. Without a CAN connection, the master and power base
                        // fields are left empty.
                        Wait(_client.AddConnectionLogEntryAsync(LogEntry(shell.Can, Shell.Arg(args, 1, Usage))));
                        Startup.Info("Connection logged.");
                        break;
                    case "session start":
                        // The chair number is the third word, because the second one is "start".
                        ConnectionLogEntry entry = LogEntry(shell.Can, Shell.Arg(args, 2, Usage));
                        _sessionId = Wait(_client.CreateConnectionLogSessionAsync(new ConnectionLogSessionCreate
                        {
                            UserEmail = entry.UserEmail, Password = entry.Password, UserIdObvonoW = entry.UserIdObvonoW, IpAddressObvonoW = entry.IpAddressObvonoW,
                            AccessLevelObvonoW = entry.AccessLevelObvonoW, countryOfOriginObvonoW = System.Globalization.RegionInfo.CurrentRegion.TwoLetterISORegionName,
                            UserIdObvonoR = entry.UserIdObvonoR, IpAddressObvonoR = entry.IpAddressObvonoR, AccessLevelObvonoR = entry.AccessLevelObvonoR,
                            WheelchairSn = entry.WheelchairSn, LogicalMasterSn = entry.LogicalMasterSn, LogicalMasterModel = entry.LogicalMasterModel,
                            PowerbaseSn = entry.PowerbaseSn, PowerbaseModel = entry.PowerbaseModel
                        }));
                        Startup.Info("Connection-log session {0} started.", _sessionId);
                        break;
                    case "session add":
                        Wait(_client.AddToConnectionLogSessionAsync(new ConnectionLogSessionAdd
                        {
                            UserEmail = _login.Username, Password = _login.Password, SessionID = Session(), ChangeType = ChangeTypes.Parameter.ToString(),
                            ChangedParameterName = Shell.Arg(args, 2, Usage), ChangedParameterTreeNode = string.Empty, ChangedParameterConnectionValue = Shell.Arg(args, 3, Usage),
                            ChangedParameterNewValue = Shell.Arg(args, 4, Usage), ChangedConfiguration = string.Empty, LoadedSeatPreset = string.Empty
                        }));
                        Startup.Info("Change of {0} added to session {1}.", args[2], _sessionId);
                        break;
                    case "session end":
                        Wait(_client.EndConnectionLogSessionAsync(new ConnectionLogSessionEnd
                        {
                            UserEmail = _login.Username, Password = _login.Password, SessionID = Session(), ConnectionTermination = args.Length > 2 ? args[2] : "Disconnected"
                        }));
                        Startup.Info("Session {0} ended.", _sessionId);
                        _sessionId = null;
                        break;
                    case "upload config":
                        string file = Shell.Arg(args, 2, Usage);
                        // The file is read fully into memory, and only its name, without the
                        // folder, is sent along with the chair serial number.
                        Wait(_client.SendConfigurationFile(CloudServiceClientBase.Url + CommunicationURI.UploadConfigFileUri, new ChairConfiguration
                        {
                            UserEmail = _login.Username, Password = _login.Password, ChairSeriaNumber = Shell.Arg(args, 3, Usage),
                            ConfigurationFileName = Path.GetFileName(file), Configuration = File.ReadAllBytes(file)
                        }));
                        Startup.Info("Configuration {0} uploaded.", file);
                        break;
                    case "upload diagnostics":
                        Wait(_client.SendErrorLog(new ChairDiagnostics
                        {
                            UserEmail = _login.Username, Password = _login.Password, ChairInformations = new ChairInfo { ChairSerialNumber = Shell.Arg(args, 2, Usage) },
                            SystemDetails = shell.Can?.Devices.Select(SystemDetail).ToArray() ?? new SystemInfo[0],
                            ErrorLog = shell.Can == null ? new Error[0] : SeatCommands.ReadErrors(shell.RequireGobex(), SeatCommands.ErrorHandler(shell)).Select(ErrorEntry).ToArray()
                        }));
                        Startup.Info("Diagnostics uploaded.");
                        break;
                    default:
                        throw new ArgumentException("Usage: " + Usage);
                }
            }

            private string Session()
            {
                return _sessionId ?? throw new InvalidOperationException("No connection-log session; use legacy session start first.");
            }

            /// <summary>
            /// This program is the writing side; the remote (reading) side is not known here. The
            /// logical master and power base are those of the system connected over CAN, if any.
            /// </summary>
            private ConnectionLogEntry LogEntry(CanConnection can, string chair)
            {
                // The logical master and power base come from the SDO side of the connected system
                // and are null when there is no connection or no such device.
                HwVersion master = can?.Sdo.LogicalMaster?.HwVersion, powerBase = can?.Sdo.PowerBase?.HwVersion;
                return new ConnectionLogEntry
                {
                    UserEmail = _login.Username, Password = _login.Password, UserIdObvonoW = _user.Id.ToString(), IpAddressObvonoW = string.Empty,
                    AccessLevelObvonoW = _user.Access?.FirstOrDefault()?.AccessLevel.ToString() ?? string.Empty, UserIdObvonoR = string.Empty,
                    IpAddressObvonoR = string.Empty, AccessLevelObvonoR = string.Empty, WheelchairSn = chair, LogicalMasterSn = master?.SerialNumber().ToString() ?? string.Empty,
                    LogicalMasterModel = master?.ModelNumber() ?? string.Empty, PowerbaseSn = powerBase?.SerialNumber().ToString() ?? string.Empty,
                    PowerbaseModel = powerBase?.ModelNumber() ?? string.Empty, SessionID = _sessionId ?? string.Empty
                };
            }

            /// <summary>
            /// The hardware version is sent as "major.minor". A device without a main application
            /// version gets an empty software version.
            /// </summary>
            private static SystemInfo SystemDetail(Device device)
            {
                HwVersion hardware = device.HwVersion;
                return new SystemInfo
                {
                    SystemName = device.DeviceName, OemInfo = hardware.OemInformation().Trim(), Model = hardware.ModelNumber(),
                    SwVersion = device.MainApplicationSwVersion?.GetVersionString() ?? string.Empty,
                    HwVersion = hardware.MajorHwVersion() + "." + hardware.MinorHwVersion(), SerialNumber = hardware.SerialNumber().ToString()
                };
            }

            /// <summary>
            /// The error type here is the logical master's error record rather than
            /// System.Exception. Its timestamp fields are written zero-padded in the year-month-day
            /// hours:minutes:seconds layout.
            /// </summary>
            private static Error ErrorEntry(Exception error)
            {
                return new Error
                {
                    ErrorId = error.id.ToString(), DeviceType = error.deviceType.ToString(), DeviceSerialNumber = error.deviceSerialNumber.ToString(),
                    Date = string.Format("{0:D4}-{1:D2}-{2:D2} {3:D2}:{4:D2}:{5:D2}", error.timestamp.date.year, error.timestamp.date.month, error.timestamp.date.day,
                        error.timestamp.time.hours, error.timestamp.time.minutes, error.timestamp.time.seconds)
                };
            }
        }
    }
}
