using System;
using RabbitMQ.Client;

namespace Jalvetia.Obvono.Core.Comm.RemoteAccess.Client {
  /// <summary>
  /// Pending request entry, matched to its reply by correlation id.
  /// </summary>
  public class Message {
    /// <summary>
    /// Unique identifier of the message 
    /// </summary>
    public string CorrelationId { get; set; }

    /// <summary>
    /// Threading wait handle
    /// </summary>
    public ExtendedEventWaitHandle WaitHandle { get; set; }

    /// <summary>
    /// Delegate for progress handler, the message need to know if message was asynchronous 
    /// to process progress: separate triggers from publicly exposed events to consumer apps  
    /// </summary>
    public EventHandler<int> ProgressHandler { get; set; }

    /// <summary>
    /// Response payload for the message - deserialization left to type to the client app
    /// The actual result need to be decoded by the client app to desired type instead of server 
    /// because the server doesn't know and doesn't need to know type of the results of remote calls
    /// and also client apps (nuget packages) don't have (and must not to have) reference to server app (exe)
    /// </summary>
    public byte[] ResponseData { get; set; }

    /// <summary>
    /// Response basic properties. Type content is important for protocol and error, 
    /// specified type is very likely to be exposed via public interface at some point - so client can distinguish errors
    /// </summary>
    public IBasicProperties BasicProperties { get; set; }
  }
}
