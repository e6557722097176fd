using System.Threading;

namespace Jalvetia.Obvono.Core.Comm.RemoteAccess.Client {
  /// <summary>
  /// EventWaitHandle that can be extended by Progress messages to wait indefinitely
  /// till the operation finish or an error is received from the server.
  /// </summary>
  public class ExtendedEventWaitHandle : EventWaitHandle {
    // singlethread access only - progress message handler resets the waiting period
    private bool _extendTimeout = false;

    public ExtendedEventWaitHandle(bool initialState, EventResetMode eventResetMode) : base(initialState, eventResetMode)
    {
    }

    /// <summary>
    /// Each extension buys one more full timeout period; a wait with several progress messages but
    /// only one flag set still extends only once.
    /// </summary>
    public override bool WaitOne(int timeout) {
      if (base.WaitOne(timeout)) {
        return true;
      }
      if (_extendTimeout) {
        _extendTimeout = false;
        // The flag is cleared before recursing, so the wait ends unless another progress message
        // arrives within the new period.
        return WaitOne(timeout);
      }
      return false;
    }

    public void ExtendWaitPeriod() {
      _extendTimeout = true;
    }
  }
}
