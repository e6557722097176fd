/*
 * Tests how program messages are routed. Through TestHost, a command error reaches the console,
 * the tab-separated errors.log and a detail.log holding the exception. Info reaches only the
 * console, and an error can raise a modal message box. Directly, MessageDistributer is checked for
 * its input and subscriber filters, its subscriptions and its behaviour without subscribers, along
 * with message text formatting and a file log aimed at a missing folder. Collector keeps the text
 * of each message it receives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using MessageHandler;
using MessageHandler.Interface;
using Xunit;

namespace Obvono.Tests
{
    /// <summary>
    /// Program messages routed to the console, the two log files and the message box.
    /// </summary>
    public class MessageTests
    {
        [Fact]
        public void CommandErrorReachesConsoleAndBothLogs()
        {
            using (var host = new TestHost())
            {
                // A template path in a missing folder makes the command fail with
                // DirectoryNotFoundException.
                string console = host.Run("template " + host.PathOf("missing/t.xltx"));

                Assert.StartsWith("Error: Could not find a part of the path", console);
                string errors = File.ReadAllText(host.PathOf("logs/errors.log"));
                // Each errors.log line holds a date of two, two and four digits and a time, then
                // the type and the text, separated by tabs.
                Assert.Matches(new Regex(@"^\d\d\.\d\d\.\d{4} \d\d:\d\d:\d\d\tError\tCould not find a part of the path"), errors);
                string detail = File.ReadAllText(host.PathOf("logs/detail.log"));
                // detail.log starts with a 78-dash rule and contains the exception type.
                Assert.StartsWith(new string('-', 78), detail);
                Assert.Contains("DirectoryNotFoundException", detail);
            }
        }

        [Fact]
        public void InfoReachesConsoleButNotTheErrorLogs()
        {
            using (var host = new TestHost())
            {
                string console = host.Run("template " + host.PathOf("t.xltx"));

                Assert.StartsWith("Info: Template written to", console);
                // Info alone creates neither log file.
                Assert.False(File.Exists(host.PathOf("logs/errors.log")));
                Assert.False(File.Exists(host.PathOf("logs/detail.log")));
            }
        }

        [Fact]
        public void ConnectionEventsAndTheWarningsOfTheCanAccessAreProgramMessages()
        {
            using (var host = new TestHost())
            {
                string connect = host.Run("connect can");

                // Connecting prints an event first. The warning about the unreadable
                // update/xfwlist.xpb also goes to errors.log, so warnings are logged there too.
                Assert.StartsWith("Event: CONNECTED", connect);
                Assert.Contains("Warning: Can not read file: update/xfwlist.xpb", connect);
                Assert.Contains("\tWarning\tCan not read file: update/xfwlist.xpb", File.ReadAllText(host.PathOf("logs/errors.log")));
                // Disconnecting prints exactly one event line and nothing else.
                Assert.Equal("Event: DISCONNECTED" + Environment.NewLine, host.Run("disconnect"));
            }
        }

        [Fact]
        public void ErrorIsShownInAMessageBoxWhenTheSettingIsOn()
        {
            using (var host = new TestHost(showMessageBox: true))
            {
                // The command runs on its own thread because the box blocks it. The test polls up
                // to 100 times at 100 ms, about 10 s, for the box to open.
                var command = new Thread(() => host.Run("nosuchcommand"));
                command.Start();
                Form box = null;
                for (int i = 0; i < 100 && box == null; i++)
                {
                    Thread.Sleep(100);
                    box = Application.OpenForms.Cast<Form>().FirstOrDefault();
                }
                Assert.NotNull(box);
                // The box is modal: the command waits until it is closed.
                Assert.True(command.IsAlive);
                Assert.Contains("OK", box.Controls.Cast<Control>().Select(c => c.Text));
                // The box is closed on its own thread through Invoke. After that the command must
                // end within 10 s.
                box.Invoke(new Action(box.Close));
                Assert.True(command.Join(10000));
            }
        }

        [Fact]
        public void DistributerWithoutSubscribersThrowsEvenForFilteredMessages()
        {
            // Only Error passes this distributer's filter, yet an Info message still throws
            // because nobody is subscribed.
            var distributer = new MessageDistributer(new MessageTypeFilter(MessageType.Error));

            Assert.Throws<NotSupportedException>(() => distributer.GetMessage(new MessageProvider(MessageType.Info, "x")));
        }

        [Fact]
        public void InputFilterAndSubscriberFilterMustBothPass()
        {
            // The input filter passes Error and Warning, and the subscriber's filter passes
            // Warning and Info, so only Warning gets through both.
            var distributer = new MessageDistributer(new MessageTypeFilter(MessageType.Error, MessageType.Warning));
            var receiver = new Collector();
            distributer.AddSubscription(receiver, new MessageTypeFilter(MessageType.Warning, MessageType.Info));

            foreach (MessageType type in new[] { MessageType.Info, MessageType.Warning, MessageType.Error })
            {
                distributer.GetMessage(new MessageProvider(type, type.ToString()));
            }

            Assert.Equal(new[] { "Warning" }, receiver.Texts);
        }

        [Fact]
        public void DeleteSubscriptionRemovesOnlyTheFirstRegistration()
        {
            var distributer = new MessageDistributer();
            var receiver = new Collector();
            // The same receiver is subscribed twice. After one delete a message arrives once, so
            // one registration remains.
            distributer.AddSubscription(receiver);
            distributer.AddSubscription(receiver);

            distributer.DeleteSubscription(receiver);
            distributer.GetMessage(new MessageProvider(MessageType.Info, "once"));

            Assert.Equal(new[] { "once" }, receiver.Texts);
        }

        [Fact]
        public void MessageTextIsFormattedButAnExceptionTextKeepsItsBraces()
        {
            Assert.Equal("a 1 b", new MessageProvider(MessageType.Info, "a {0} b", 1).Text);
            // A message text is formatted with its arguments, while an exception's message is
            // taken as it is, braces included.
            Assert.Equal("bad {value}", new ExceptionProvider(MessageType.Error, new Exception("bad {value}")).Text);
        }

        [Fact]
        public void FileLogIgnoresWriteErrors()
        {
            // The folder does not exist, so the write fails. The test passes as long as GetMessage
            // does not throw.
            var log = new FileErrorProvider(Path.Combine(Path.GetTempPath(), "no-such-dir-" + Guid.NewGuid(), "x.log"));

            log.GetMessage(new MessageProvider(MessageType.Error, "lost"));
        }

        private class Collector : IReceiveMessage
        {
            public readonly List<string> Texts = new List<string>();

            public void GetMessage(MessageProvider aMessageProvider) => Texts.Add(aMessageProvider.Text);
        }
    }
}
