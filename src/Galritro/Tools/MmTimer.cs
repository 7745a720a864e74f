using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace System.Timers
{
    /// <summary>
    /// Wraps the Winmm timeSetEvent timer. Timer is raised on a thread owned by the system, not on
    /// the caller's thread.
    /// </summary>
    public class MultimediaTimer : IDisposable
    {
        #region << Interop stuff >>
        #region << Constants >>
        /// <summary>
        /// TIME_CALLBACK_FUNCTION is 0, so combining it changes no bits.
        /// </summary>
        [Flags]
        public enum fuEvent : uint
        {
            TIME_ONESHOT = 0,  //program timer for single event
            TIME_PERIODIC = 1,  //program for continuous periodic event
            TIME_CALLBACK_FUNCTION = 0x0000, // callback is function
        }
        #endregion

        #region << imports >>
        [DllImport("Winmm.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern uint timeSetEvent(uint uDelay, uint uResolution,
            CallbackDelegate lpTimeProc, UIntPtr dwUser, uint fuEvent);
        [DllImport("Winmm.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern uint timeKillEvent(uint uTimerID);
        [DllImport("Winmm.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern uint timeGetTime();
        [DllImport("Winmm.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern uint timeBeginPeriod(uint uPeriod);
        [DllImport("Winmm.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern uint timeEndPeriod(uint uPeriod);
        #endregion

        #endregion

        #region << IDisposable Members >>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this); //why this should be put in http://msdn.microsoft.com/en-us/library/fs2xkftw(v=vs.71).aspx
        }

        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                Stop(); // also when finalized, or the native timer fires into a collected callback
            }
            _disposed = true;
        }

        ~MultimediaTimer() //why should you maually put distructor in .cs file? http://msdn.microsoft.com/en-us/library/66x97423%28v=vs.80%29.aspx
        {
            Dispose(false);
        }
        #endregion
        #region << Events >>
        public event EventHandler Timer; //why EventHandler

        protected virtual void OnTimer(EventArgs e) //Why 'protected virtual' and not 'Private'
        {
            EventHandler handler = Timer;
            if (handler != null)
                handler(this, e);
        }
        #endregion
        #region << Private Data >>
        private bool _disposed = false;
        // keeps track of the timer id as returned from timeSetEvent
        private uint _id = 0;
        // Stores the API Callback fired by the timer. We keep track of the object
        // so that it is not garbage collected. Better safe...
        private CallbackDelegate _apiCallback;

        private delegate void CallbackDelegate(uint uTimerID, uint uMsg,
                    UIntPtr dwUser, UIntPtr dw1, UIntPtr dw2);
        #endregion
        #region << Public Functions >>
        public MultimediaTimer()
        {
            // The same delegate instance goes to every timeSetEvent call, so native code is never
            // handed a delegate that lived for only one call.
            _apiCallback = new CallbackDelegate(CallBackFunction);
        }

        public void Stop()
        {
            // Reading and zeroing _id under the lock stops a concurrent Start and Stop from both
            // killing, or losing, the same id.
            lock (this) //Why lock, where is lock used for, why not syncronized
            {
                if (_id != 0)
                {
                    timeKillEvent(_id);
                    _id = 0;
                }
            }
        }

        public void Start(uint ms, bool repeat)
        {
            // Stopping first keeps at most one native timer per instance. Otherwise the old id
            // would be overwritten and its timer would keep firing.
            Stop();
            fuEvent Mode = repeat ? fuEvent.TIME_PERIODIC : 0; //Repetition Mode
            lock (this) //Why lock, where is lock used for
            {
                // Start Timer
                _id = timeSetEvent(ms, 0, _apiCallback, UIntPtr.Zero, (uint)Mode);
                // timeSetEvent returns 0 on failure. The resolution of 0 requests the finest
                // timing.
                if (_id == 0)
                    throw new Exception("timeSetEvent error");
            }
        }
        #endregion
        private void CallBackFunction(uint uTimerID, uint uMsg,
            UIntPtr dwUser, UIntPtr dw1, UIntPtr dw2)
        {
            OnTimer(new EventArgs());
        }
    }
}
