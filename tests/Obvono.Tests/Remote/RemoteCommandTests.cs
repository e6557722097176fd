/*
 * Runs a served system and a remote client in one process. The TestHost's shell serves the
 * connected system on a named channel, and a second Shell with the same settings and console
 * connects as the client, so one console text holds the output of both sides. Most tests go
 * through "remote" commands, while two use the client MessageHandler directly to send raw protobuf
 * bodies by method name. Each test closes the client and then the server in finally, so the
 * channels are closed even when an assertion fails. Messages that reach the other side
 * asynchronously are awaited by polling the console.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using Jalvetia.Obvono.Core.Comm.RemoteAccess;
using Obvono.App;
using Obvono.Tests.Cloud;
using Xunit;

namespace Obvono.Tests.Remote
{
    using MessageHandler = Jalvetia.Obvono.Core.Comm.RemoteAccess.Client.MessageHandler;

    /// <summary>
    /// Remote assistance through the local RabbitMQ broker (.ci/rabbitmq starts it): one program serves its
    /// connected system on a channel, another (a second shell on the same console) calls its commands.
    /// </summary>
    public class RemoteCommandTests
    {
        [Fact]
        public void ServedSystemAnswersTheRemoteClientsCallsAndChat()
        {
            using (var cloud = new CloudHost())
            {
                TestHost host = cloud.Host;
                host.Run("connect can");
                // The client must give the same channel name and key to join.
                Assert.Contains("Serving the system on channel remote-test-calls", host.Run("remote serve remote-test-calls s3cret-key"));
                // The client shell shares the host's console, so its output lands in the same
                // buffer.
                var client = new Shell(host.Settings, host.Console);
                // the server's user may write Max speed (the client's shell starts with nobody signed in)
                host.Run("login anna.berg dealer-pass");
                try
                {
                    // Connecting reports the protocol version, and the server logs the new client
                    // on the shared console.
                    Assert.Contains("Connected to channel remote-test-calls: protocol version 1", Run(host, client, "remote connect remote-test-calls s3cret-key"));
                    Assert.Contains("Remote server: ClientConnected", host.Console.ToString());

                    // The write runs on the server at the server's access level, and 75 is then
                    // read back from the device.
                    Assert.Contains("0x80600001 = 75", Run(host, client, "remote call DoWriteGobexValue 0x80600001 75"));
                    Assert.Contains("0x80600001 = 75", host.Run("gobex read 0x80600001"));

                    File.WriteAllText(host.PathOf("note.txt"), "remote note");
                    // WriteFileAsync copies the local file to the system path and reports that
                    // path with its result.
                    Assert.Contains("/meta/note.txt: True", Run(host, client, "remote call WriteFileAsync " + host.PathOf("note.txt") + " /meta/note.txt"));
                    // ReadFileAsync copies the file back into a second local file, completing the
                    // round trip.
                    Run(host, client, "remote call ReadFileAsync /meta/note.txt " + host.PathOf("back.txt"));
                    Assert.Equal("remote note", File.ReadAllText(host.PathOf("back.txt")));

                    // A chat from the client is shown by the server right away, within this call's
                    // output.
                    Assert.Contains("Info: Chat from the client: hello there", Run(host, client, "remote call SendChatMessage hello there"));
                    host.Run("remote chat hi");
                    // The server's chat reaches the client asynchronously, so the test polls the
                    // console for it.
                    Assert.True(Eventually(() => host.Console.ToString().Contains("Info: Chat from the server: hi")));
                }
                finally
                {
                    client.Execute("remote close");
                    host.Run("remote close");
                }
            }
        }

        [Fact]
        public void EveryServerCommandAnswersFromTheConnectedSystemAndChangesAreListed()
        {
            using (var cloud = new CloudHost())
            {
                TestHost host = cloud.Host;
                host.Run("connect can");
                host.Run("remote serve remote-test-all s3cret-key");
                var client = new Shell(host.Settings, host.Console);
                host.Run("login anna.berg dealer-pass");
                try
                {
                    Run(host, client, "remote connect remote-test-all s3cret-key");

                    // ReadGobexStringsBulk reads several text parameters in one call.
                    Assert.Contains("0x81E20003 = \"system/menu.pb\"", Run(host, client, "remote call ReadGobexStringsBulk 0x81E20002 0x81E20003"));
                    Assert.Contains("EE_PROGRAMMER_ACCESS_STATUS_READY_FOR_APPLICATION_UPDATE", Run(host, client, "remote call GetSystemProgrammerState"));
                    // The set returns True, and the next read shows the new state.
                    Assert.Contains(": True", Run(host, client, "remote call SetSystemProgrammerState EE_PROGRAMMER_ACCESS_COMMAND_REQUEST_CONFIGURABLE"));
                    Assert.Contains("EE_PROGRAMMER_ACCESS_STATUS_CONFIGURABLE", Run(host, client, "remote call GetSystemProgrammerState"));
                    // Deleting a missing file, like removing a missing directory below, reports
                    // False instead of failing.
                    Assert.Contains("/nosuch.bin: False", Run(host, client, "remote call DeleteFileAsync /nosuch.bin"));
                    Assert.Contains("/no-such-dir: False", Run(host, client, "remote call RemoveDirectory /no-such-dir"));

                    // The words after the GUID are joined into one text value.
                    Assert.Contains("0x80600006 = \"Anna Berg\"", Run(host, client, "remote call DoWriteGobexValue 0x80600006 Anna Berg"));
                    // A bulk write takes pairs of GUID and value and answers with the values
                    // written.
                    Assert.Contains("0x80600006 = \"Bo\"", Run(host, client, "remote call DoWriteGobexBulkValuesAsync 0x80600001 70 0x80600006 Bo"));
                    Assert.Contains("0x80600006 = \"Bo\"", host.Run("gobex string 0x80600006"));
                    Run(host, client, "remote call DoWriteGobexValue 0x80600001 75");
                    // remote changes lists the parameter changes the server made, with their old
                    // and new values.
                    string changes = Run(host, client, "remote changes");
                    // A bulk write is reported as "Parameters changed", and a single write as
                    // "Parameter changed".
                    Assert.Contains("Parameters changed: Max speed: 60 -> 70", changes);
                    Assert.Contains("Parameter changed: Max speed: 70 -> 75", changes);
                }
                finally
                {
                    client.Execute("remote close");
                    host.Run("remote close");
                }
            }
        }

        [Fact]
        public void EachParameterAWriteChangesIsLoggedOnceWithTheValueWritten()
        {
            using (var cloud = new CloudHost())
            {
                TestHost host = cloud.Host;
                host.Run("connect can");
                host.Run("remote serve remote-test-changes s3cret-key");
                var client = new Shell(host.Settings, host.Console);
                host.Run("login anna.berg dealer-pass");
                try
                {
                    Run(host, client, "remote connect remote-test-changes s3cret-key");
                    // 77 snaps to 75 on the step grid before it is written, and the change lists
                    // the 75 that was written.
                    Run(host, client, "remote call DoWriteGobexValue 0x80600001 77");
                    // Lowering Speed limit to 50 also pulls Max speed from 75 down to 50, so this
                    // one write causes two changes.
                    Run(host, client, "remote call DoWriteGobexValue 0x80600002 50");

                    string changes = Run(host, client, "remote changes");
                    string trace = File.ReadAllText(host.PathOf("logs/trace.log"));
                    foreach (string change in new[] { "Parameter changed: Max speed: 60 -> 75", "Parameter changed: Speed limit: 80 -> 50", "Parameter changed: Max speed: 75 -> 50" })
                    {
                        Assert.Contains(change, changes);
                        // The change texts contain no regular-expression metacharacters, so each
                        // pattern matches literally, and Single checks that each change appears in
                        // the trace exactly once.
                        Assert.Single(Regex.Matches(trace, change));
                    }
                }
                finally
                {
                    client.Execute("remote close");
                    host.Run("remote close");
                }
            }
        }

        [Fact]
        public void MediaFilesGoBothWaysAndTheLinkStaysAliveWhileIdle()
        {
            using (var host = new TestHost())
            {
                host.Run("connect can");
                host.Run("remote serve remote-test-media s3cret-key");
                var client = new Shell(host.Settings, host.Console);
                try
                {
                    Run(host, client, "remote connect remote-test-media s3cret-key");
                    // Writes a 100000-byte file to send.
                    File.WriteAllBytes(host.PathOf("photo.png"), new byte[100000]);

                    // The client sends the file, and the server reports its name and size.
                    Assert.Contains("Media file from the client: photo.png (100000 bytes)", Run(host, client, "remote media " + host.PathOf("photo.png")));
                    // The same file goes from the server to the client and arrives asynchronously.
                    host.Run("remote media " + host.PathOf("photo.png"));
                    Assert.True(Eventually(() => host.Console.ToString().Contains("Media file from the server: photo.png (100000 bytes)")));

                    // After 12 seconds with no traffic, the link quality must still read Good and
                    // no loss may have been logged.
                    Thread.Sleep(12000);
                    Assert.Contains("Remote connection quality: Good", host.Console.ToString());
                    Assert.DoesNotContain("connection to the client lost", host.Console.ToString());
                }
                finally
                {
                    client.Execute("remote close");
                    host.Run("remote close");
                }
            }
        }

        [Fact]
        public void WrongSecretIsRefusedWithTheProgramsMessage()
        {
            using (var host = new TestHost())
            {
                host.Run("connect can");
                host.Run("remote serve remote-test-secret s3cret-key");
                var client = new Shell(host.Settings, host.Console);
                try
                {
                    // A wrong key fails at decryption, and the client shows both the error
                    // reported for the message and the program's own error.
                    string output = Run(host, client, "remote connect remote-test-secret other-key");

                    Assert.Contains("Error: wrongKey;Unable to decrypt message body. Wrong key?", output);
                    Assert.Contains("Error: Wrong channel or key. (WrongChannelOrKey)", output);
                    // After the refused connect the client holds no channel, so later calls are
                    // refused locally.
                    Assert.Contains("No remote channel", Run(host, client, "remote call Ping"));
                }
                finally
                {
                    // Only the server is closed here.
                    host.Run("remote close");
                }
            }
        }

        [Fact]
        public void CommandsOfAClientThatHasNotConnectedAreNotRun()
        {
            using (var cloud = new CloudHost())
            {
                TestHost host = cloud.Host;
                host.Run("login anna.berg dealer-pass");
                host.Run("connect can");
                host.Run("remote serve remote-test-connect s3cret-key");
                var client = new MessageHandler(new RemoteClientSettings(5000));
                // Opening the channel sends no Connect message, so the server does not treat this
                // client as connected.
                client.OpenChannel(new Uri(host.Settings.RemoteBrokerUri), "remote-test-connect", "s3cret-key");
                try
                {
                    // The write is a protobuf ParameterData that asks for Max speed = 20.
                    byte[] write = ProtoHelper.ToByteArray(new ParameterData { Guid = 0x80600001, ValueInt = 20 });

                    // The message is delivered and answered, but the reply is empty and the device
                    // keeps 60.
                    Assert.True(client.SendMessage(write, out byte[] reply, null, "DoWriteGobexValue", 5000));
                    Assert.Empty(reply);
                    Assert.Contains("0x80600001 = 60", host.Run("gobex read 0x80600001"));

                    // After Connect with protocol version 1, the same write is carried out, and
                    // the reply holds the value written.
                    client.SendMessage(ProtoHelper.ToByteArray(new RemoteSettings { ProtocolVersion = 1 }), out _, null, "Connect", 5000);
                    client.SendMessage(write, out reply, null, "DoWriteGobexValue", 5000);
                    Assert.Equal(20, ProtoHelper.ToProtoBuffer<ParameterData>(reply).ValueInt);
                    Assert.Contains("0x80600001 = 20", host.Run("gobex read 0x80600001"));
                }
                finally
                {
                    client.CloseChannel();
                    host.Run("remote close");
                }
            }
        }

        [Fact]
        public void ARequestThatTimesOutOnALiveLinkIsNotAnswered()
        {
            using (var host = new TestHost())
            {
                host.Run("connect can");
                host.Run("remote serve remote-test-delay s3cret-key");
                var client = new MessageHandler(new RemoteClientSettings(5000));
                client.OpenChannel(new Uri(host.Settings.RemoteBrokerUri), "remote-test-delay", "s3cret-key");
                try
                {
                    // Connects first, so that the failure below comes from the wait running out
                    // and not from an unconnected client.
                    client.SendMessage(ProtoHelper.ToByteArray(new RemoteSettings { ProtocolVersion = 1 }), out _, null, "Connect", 5000);

                    // Sends ServerDelay with 3000 and waits only 1000; the wait runs out, so
                    // SendMessage returns false and the reply stays empty.
                    Assert.False(client.SendMessage(BitConverter.GetBytes(3000), out byte[] reply, null, "ServerDelay", 1000));
                    Assert.Empty(reply);
                }
                finally
                {
                    client.CloseChannel();
                    host.Run("remote close");
                }
            }
        }

        private static string Run(TestHost host, Shell shell, string line)
        {
            // Clears the shared console first, so the returned text is only what this command
            // printed, including any server output printed meanwhile.
            host.Console.GetStringBuilder().Clear();
            shell.Execute(line);
            return host.Console.ToString();
        }

        private static bool Eventually(Func<bool> condition)
        {
            // Polls every 50 ms for up to 10 seconds, and returns false if the condition never
            // holds.
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed > TimeSpan.FromSeconds(10)) return false;
                Thread.Sleep(50);
            }
            return true;
        }
    }
}
