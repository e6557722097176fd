using System.Collections.Specialized;
using System.Configuration;

namespace Obvono.App
{
    /// <summary>
    /// The program's settings, read from the appSettings of App.config.
    /// </summary>
    public class Settings
    {
        private readonly NameValueCollection _values;

        public Settings(NameValueCollection values)
        {
            _values = values;
        }

        public static Settings Load()
        {
            return new Settings(ConfigurationManager.AppSettings);
        }

        public string Language => Get("Language", "en-GB");
        public string ErrorLog => Get("ErrorLog", "obvono-errors.log");
        public string DetailLog => Get("DetailLog", "obvono-detail.log");
        public string TraceLog => Get("TraceLog", "obvono-trace.log");
        public bool ShowMessageBox => Get("ShowMessageBox", "false") == "true";
        public string CanAdapter => Get("CanAdapter", "simulated");
        public int CanChannel => int.Parse(Get("CanChannel", "1"));
        public string SimulatedSystem => Get("SimulatedSystem", "system");
        public string BluetoothLink => Get("BluetoothLink", "simulated");
        public string CloudBaseUrl => Get("CloudBaseUrl", "http://127.0.0.1:5080/");
        public string SignInAuthority => Get("SignInAuthority", "http://127.0.0.1:5080");
        public string SignInClientId => Get("SignInClientId", "obvono");
        public string SignInRedirectUri => Get("SignInRedirectUri", "http://127.0.0.1/obvono/signin");
        public string LegacyCloudUrl => Get("LegacyCloudUrl", "http://127.0.0.1:5080/legacy");
        public string UpdateServerUrl => Get("UpdateServerUrl", "http://127.0.0.1:5080/");
        public string AppSettingsFolder => Get("AppSettingsFolder", "settings");
        public string RemoteBrokerUri => Get("RemoteBrokerUri", "amqp://guest:guest@127.0.0.1:5672/");
        public string DnsServers => Get("DnsServers", "127.0.0.1");
        public int RemoteResponseTimeout => int.Parse(Get("RemoteResponseTimeout", "10000"));

        public string Get(string key, string fallback)
        {
            string value = _values[key];
            return string.IsNullOrEmpty(value) ? fallback : value;
        }
    }
}
