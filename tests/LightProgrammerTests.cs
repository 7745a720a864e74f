/*
 * Tests the light programmer's packet encoders, its timed bit output and the multimedia timer's
 * finalizer. The Program test runs real timers and waits with Thread.Sleep, so its results depend
 * on wall-clock time. It collects ticks under a lock because Ticked fires while the test thread
 * sleeps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using NUnit.Framework;

namespace Galritro.Tests
{
    [TestFixture]
    public class LightProgrammerTests
    {
        [Test]
        public void EncodeFreq_GivesHeaderBlockOffsetAndChecksum_AndRefusesFrequenciesOutsideTheBand()
        {
            CollectionAssert.AreEqual(new[] { 0x3A, 0x15, 0xD7, 0x00, 0x26 }, LightProgrammer.EncodeFreq("458.6"));
            // Values on either side of the accepted band throw FormatException instead of being
            // encoded.
            Assert.Throws<FormatException>(() => LightProgrammer.EncodeFreq("480"));
            Assert.Throws<FormatException>(() => LightProgrammer.EncodeFreq("239.9"));
        }

        [Test]
        public void InitTickData_EncodesAlphaNumericAndPaddedNumericButtonPackets()
        {
            using (var lp = new LightProgrammer())
            {
                // The returned count is the nine encoded bytes times twelve, plus one: 109 for
                // this packet on button 1.
                Assert.AreEqual(9 * 12 + 1, lp.InitTickData(1, "CA1234567 2 Hi"));
                CollectionAssert.AreEqual(new[] { 0xC5, 0x08, 0x11, 0x23, 0x45, 0x67, 0x48, 0x69, 0x5E }, lp.EncodedBytes);

                lp.InitTickData(5, "CN1234567 1 1 E");
                CollectionAssert.AreEqual(new[] { 0xDB, 0x08, 0xC1, 0x23, 0x45, 0x67, 0x1C, 0xAC, 0x3B }, lp.EncodedBytes);
            }
        }

        [Test]
        public void Program_TicksEachBitInOrderThenStops_AndCancelStopsIt()
        {
            var ticks = new List<LightProgrammerEventArgs>();
            using (var lp = new LightProgrammer(2, 28))
            {
                // Ticked can arrive off the test thread, so the list is only touched under its
                // lock.
                lp.Ticked += (s, e) => { lock (ticks) ticks.Add(e); };
                lp.InitFreqData("458.6");
                var bits = lp.BitArray.ToList();
                Assert.AreEqual(new[] { false, true, false, false }, bits.Take(4).ToArray()); // 0x3A: a start pair, then its high bits

                lp.Program();
                // Allows two milliseconds per bit, plus half a second of margin, for the whole bit
                // array to play out.
                Thread.Sleep(bits.Count * 2 + 500);
                lock (ticks)
                {
                    // Ticks must be numbered 0 to count−1 in order, and each bit must show as
                    // Black when set and White when clear.
                    CollectionAssert.AreEqual(Enumerable.Range(0, bits.Count), ticks.Select(t => t.Ticks));
                    CollectionAssert.AreEqual(bits.Select(b => b ? Color.Black : Color.White), ticks.Select(t => t.TickColor));
                }
                // A finished run leaves BitArray empty.
                Assert.AreEqual(0, lp.BitArray.Count);

                // A 10 ms interval makes the run long enough that cancelling after 100 ms lands
                // partway through it.
                lp.TickInterval = 10;
                lp.InitFreqData("458.6");
                ticks.Clear();
                lp.Program();
                Thread.Sleep(100);
                lp.Cancel();
                // After 50 ms of settling the count is taken, and 200 ms later it must not have
                // grown, so no tick fires after Cancel.
                Thread.Sleep(50);
                int afterCancel;
                lock (ticks)
                    afterCancel = ticks.Count;
                Thread.Sleep(200);
                Assert.Greater(afterCancel, 0);
                Assert.Less(afterCancel, bits.Count);
                lock (ticks)
                    Assert.AreEqual(afterCancel, ticks.Count);
            }
        }

        [DllImport("Winmm.dll")]
        static extern uint timeKillEvent(uint uTimerID);

        [Test]
        public void MultimediaTimer_LeftRunningWithoutDispose_IsKilledWhenFinalized()
        {
            uint id = 0;
            // The timer is created and started on a thread that then ends, so no local in this
            // method keeps it reachable when GC.Collect runs.
            var starter = new Thread(() =>
            {
                var timer = new MultimediaTimer();
                timer.Start(1000, true);
                id = Dialogs.Get<uint>(timer, "_id");
            });
            starter.Start();
            starter.Join();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // timeKillEvent returns 0 only when it kills a live timer, so a non-zero result shows
            // the finalizer had already killed it.
            Assert.AreNotEqual(0u, timeKillEvent(id), "the native timer was still running");
        }
    }
}
