/*
 * Starts the program against a private temporary folder: it copies the sample system from the test
 * output folder into it, builds settings that point every log, the simulated system and the
 * settings folder there, then initialises startup and a shell with a captured console. Tests drive
 * it through Run, which returns only the output of that one command line. Dispose disconnects the
 * shell and then deletes the folder.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using Obvono.App;

namespace Obvono.Tests
{
    /// <summary>
    /// The program as it starts, with its settings in a fresh folder and its console captured; the
    /// simulated system is a copy of stubs/sample-system in that folder.
    /// </summary>
    public sealed class TestHost : IDisposable
    {
        public TestHost(bool showMessageBox = false, NameValueCollection settings = null)
        {
            Folder = Path.Combine(Path.GetTempPath(), "obvono-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            string sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample-system");
            foreach (string file in Directory.GetFiles(sample, "*", SearchOption.AllDirectories))
            {
                // The path below the sample folder is kept, so sample-system/a/b.x becomes
                // Folder/system/a/b.x.
                string copy = Path.Combine(Folder, "system", file.Substring(sample.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            var values = new NameValueCollection
            {
                { "ErrorLog", Path.Combine(Folder, "logs", "errors.log") },
                { "DetailLog", Path.Combine(Folder, "logs", "detail.log") },
                { "TraceLog", Path.Combine(Folder, "logs", "trace.log") },
                { "ShowMessageBox", showMessageBox ? "true" : "false" },
                { "SimulatedSystem", Path.Combine(Folder, "system") },
                { "AppSettingsFolder", Path.Combine(Folder, "settings") },
            };
            if (settings != null)
            {
                // Caller settings are applied last and replace any default with the same key.
                foreach (string key in settings) values[key] = settings[key];
            }
            // Startup is initialised with the settings and the captured console before the shell
            // is built with the same two objects.
            Settings = new Settings(values);
            Startup.Initialize(Settings, Console);
            Shell = new Shell(Settings, Console);
        }

        public string Folder { get; }
        public Settings Settings { get; }
        public StringWriter Console { get; } = new StringWriter();
        public Shell Shell { get; }

        public string Run(string line)
        {
            // The buffer is cleared first, so the returned text holds only this command's output.
            Console.GetStringBuilder().Clear();
            Shell.Execute(line);
            return Console.ToString();
        }

        public string PathOf(string name) => Path.Combine(Folder, name);

        public void Dispose()
        {
            Shell.Disconnect();
            // An IOException while deleting the folder is ignored, so a file still in use does not
            // fail the test.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
