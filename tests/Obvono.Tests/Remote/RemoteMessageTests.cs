/*
 * Checks three separate rules: Encryption round trips with a fixed secret and channel name,
 * ProtoHelper puts each parameter value in a field chosen by its type and reads it back, and
 * ExtendedEventWaitHandle lengthens a timed wait. Each test builds its own objects and shares no
 * state with the others.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Threading;
using Jalvetia.Obvono.Core.Comm.RemoteAccess;
using Jalvetia.Obvono.Core.Comm.RemoteAccess.Client;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Utilities.Security;
using Xunit;

namespace Obvono.Tests.Remote
{
    /// <summary>
    /// The rules of the remote messages: bodies encrypted with a key from the shared secret and the
    /// channel name, parameter values in the protobuf field of their type, and the client's wait that
    /// progress messages extend.
    /// </summary>
    public class RemoteMessageTests
    {
        [Fact]
        public void KeyComesFromSecretAndChannelAnotherChannelReadsNothing()
        {
            byte[] ping = Encoding.UTF8.GetBytes("Ping");
            byte[] encrypted = new Encryption("s3cret-key", "remote-test-crypt").EncryptBytes(ping);

            // The same secret and channel give the same bytes on a second call, so this encryption
            // carries no per-call randomness.
            Assert.Equal(encrypted, new Encryption("s3cret-key", "remote-test-crypt").EncryptBytes(ping));
            Assert.Equal(ping, new Encryption("s3cret-key", "remote-test-crypt").DecryptBytes(encrypted));
            // A wrong channel name or a wrong secret gives an empty array instead of an exception,
            // so callers must treat an empty result as failure.
            Assert.Empty(new Encryption("s3cret-key", "remote-test-other").DecryptBytes(encrypted));
            Assert.Empty(new Encryption("other-key", "remote-test-crypt").DecryptBytes(encrypted));
            // The channel name is checked when the object is built, and "short" is refused with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => new Encryption("s3cret-key", "short"));
        }

        [Fact]
        public void ParameterValuesTravelInTheFieldOfTheirType()
        {
            // The terminator stays in the ValueString bytes. Only the decoded parameter's
            // ActualValue drops it, and the Guid survives the byte round trip.
            ParameterData text = ProtoHelper.ToParameterDataProto(new StringParameter { Guid = 0x81E20002 }, "Bob\0");
            Assert.Equal("Bob\0", Encoding.UTF8.GetString(text.ValueString));
            var decoded = (StringParameter)ProtoHelper.ToBaseParameter(ProtoHelper.ToByteArray(text));
            Assert.Equal("Bob", decoded.ActualValue);
            Assert.Equal(0x81E20002u, decoded.Guid);

            // A Float32 value is passed as its raw uint bit pattern and lands in ValueFloat as the
            // float the assertion names. Decoding still picks Float32Parameter.
            ParameterData number = ProtoHelper.ToParameterDataProto(new Float32Parameter { Guid = 0x80600003 }, 0x3F800000u);
            Assert.Equal(1.0f, number.ValueFloat);
            Assert.IsType<Float32Parameter>(ProtoHelper.ToBaseParameter(ProtoHelper.ToByteArray(number)));

            // A message with a Guid but no value field set decodes to null, not to a parameter
            // holding a default value.
            Assert.Null(ProtoHelper.ToBaseParameter(ProtoHelper.ToByteArray(new ParameterData { Guid = 0x80600001 })));
        }

        [Fact]
        public void ProgressBuysOneMoreWaitPeriodHoweverManyCame()
        {
            using (var handle = new ExtendedEventWaitHandle(false, EventResetMode.ManualReset))
            {
                // Both extensions happen before the wait starts.
                handle.ExtendWaitPeriod();
                handle.ExtendWaitPeriod();
                var watch = Stopwatch.StartNew();

                // Worked timing: a 300 ms wait plus one extra 300 ms period ends near 600 ms. If
                // both extensions counted, the wait would last about 900 ms, which is above the
                // 880 ms upper bound.
                Assert.False(handle.WaitOne(300));
                Assert.InRange(watch.ElapsedMilliseconds, 590, 880);
            }
        }
    }
}
