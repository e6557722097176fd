/*
 * Fans a message out to subscribed receivers. The input filter is checked once for the whole
 * message, and then each subscription's own output filter decides whether its receiver gets it. A
 * subscription pairs a receiver with a filter, and the filter defaults to a pass-all one. The
 * distributer is itself a receiver, so distributers can be nested or registered with
 * MessageProviderBase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MessageHandler.Interface;

namespace MessageHandler {
  public class MessageDistributer : IReceiveMessage {
    readonly List<FilteredReceiver> _MessageReceiver = new List<FilteredReceiver>();
    readonly IMessagefilter _InputFilter;

    public MessageDistributer()
      : this(new WithoutFilter()) {}

    public MessageDistributer(IMessagefilter aInputFilter) {
      if (aInputFilter == null) throw new ArgumentNullException("aInputFilter");
      _InputFilter = aInputFilter;
    }

    public void GetMessage(MessageProvider aMessageProvider) {
      // The copy lets a receiver add or delete subscriptions during delivery without breaking the
      // foreach, which would throw if the live list changed.
      List<FilteredReceiver> tempReceiver = _MessageReceiver.ToList();
      // This throws even when the input filter would drop the message, so at least one
      // subscription must exist before anything is sent.
      if (tempReceiver.Count == 0) throw new NotSupportedException("No type registered due to message distributer");
      if (_InputFilter.UnFiltered(aMessageProvider)) {
        foreach (FilteredReceiver aReceiver in tempReceiver) {
          if (aReceiver.Filter.UnFiltered(aMessageProvider)) aReceiver.Receiver.GetMessage(aMessageProvider);
        }
      }
    }

    public void AddSubscription(IReceiveMessage aReceiveMessage) {
      var ausgangsfilter = new WithoutFilter();
      _MessageReceiver.Add(new FilteredReceiver(aReceiveMessage, ausgangsfilter));
    }

    public void AddSubscription(IReceiveMessage aReceiveMessage, IMessagefilter aAusgangsfilter) {
      _MessageReceiver.Add(new FilteredReceiver(aReceiveMessage, aAusgangsfilter));
    }

    public void DeleteSubscription(IReceiveMessage aReceiveMessage) {
      // Only the first subscription holding that receiver reference is removed. If there is none,
      // Find returns null and Remove(null) does nothing.
      FilteredReceiver item = _MessageReceiver.Find(aReceiver => aReceiver.Receiver == aReceiveMessage);
      _MessageReceiver.Remove(item);
    }
  }

  class FilteredReceiver {
    public IMessagefilter Filter;
    public IReceiveMessage Receiver;

    public FilteredReceiver(IReceiveMessage aReceiver, IMessagefilter aFilter) {
      Receiver = aReceiver;
      Filter = aFilter;
    }
  }
}
