using System;
using System.IO;
using Jalvetia.Obvono.Branding;
using Jalvetia.Obvono.Core.Comm.Can;
using Jalvetia.Obvono.Core.DataModel.Branding;
using Jalvetia.Obvono.Core.DataModel.SeatConfiguration;
using Jalvetia.Obvono.Core.Utilities.Infrastructure;
using Jalvetia.Obvono.Core.Utilities.Infrastructure.Generic;
using Jalvetia.Obvono.Core.Utilities.Infrastructure.Pride;
using Jalvetia.Obvono.Core.Utilities.Localization;
using Jalvetia.Obvono.Resource.Localization;
using MessageHandler;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace Obvono.App
{
    /// <summary>
    /// What the application does when it starts: logging, texts and the routing of program messages.
    /// </summary>
    public static class Startup
    {
        public static MessageDistributer Initialize(Settings settings, TextWriter console)
        {
            foreach (string log in new[] { settings.ErrorLog, settings.DetailLog, settings.TraceLog })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(log)));
            }
            var config = new LoggingConfiguration();
            config.AddRule(LogLevel.Debug, LogLevel.Fatal, new FileTarget("trace") { FileName = Path.GetFullPath(settings.TraceLog) });
            LogManager.Configuration = config;

            ObvonoResourceProvider.Initialize(AppResources.ResourceManager, settings.Language);
            Dependencies.Localize();
            ObvonoInfrastructureProvider.Initialize(BrandingFactory.Type == BrandingType.Pride
                ? (IInfrastructureManager)new InfrastructureManagerPride()
                : new InfrastructureManagerGeneric());

            var distributer = new MessageDistributer();
            distributer.AddSubscription(new ConsoleMessageReceiver(console));
            distributer.AddSubscription(new FileErrorProvider(settings.ErrorLog),
                new MessageTypeFilter(MessageType.Warning, MessageType.CodeError, MessageType.Error));
            distributer.AddSubscription(new DetailFileErrorProvider(settings.DetailLog),
                new MessageTypeFilter(MessageType.CodeError, MessageType.Error));
            if (settings.ShowMessageBox)
            {
                distributer.AddSubscription(new MessageViewProvider(), new MessageTypeFilter(MessageType.Error));
            }
            MessageProviderBase.RegisterMessageReceiver(distributer);
            return distributer;
        }

        /// <summary>
        /// Sends a command's failure as a program message.
        /// </summary>
        public static void ReportError(Exception ex)
        {
            MessageProviderBase.SendMessage(new ExceptionProvider(MessageType.Error, ex));
        }

        public static void Info(string text, params object[] args)
        {
            MessageProviderBase.SendMessage(new MessageProvider(MessageType.Info, text, args));
        }

        /// <summary>
        /// Sends an event of the program (one of the StandardisedMessages) as a program message.
        /// </summary>
        public static void Event(string standardisedMessage)
        {
            MessageProviderBase.SendMessage(new MessageProvider(MessageType.Event, "{0}", standardisedMessage));
        }

        /// <summary>
        /// Routes the messages that the CAN access raises to the program messages of their types.
        /// </summary>
        public static void Route(ICanAccess access)
        {
            EventHandler<string> As(MessageType type) => (sender, text) => MessageProviderBase.SendMessage(new MessageProvider(type, "{0}", text));
            access.CodeErrorMessage += As(MessageType.CodeError);
            access.ErrorMessage += As(MessageType.Error);
            access.WarningMessage += As(MessageType.Warning);
            access.InfoMessage += As(MessageType.Info);
            access.FileInfoMessage += As(MessageType.Info);
            access.TraceMessage += As(MessageType.Trace);
        }
    }
}
