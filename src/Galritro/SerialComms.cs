/*
 * Wraps one serial port at 9600 baud, 8 data bits, no parity and one stop bit, and turns incoming
 * text into lines ending in a carriage return, which are raised through RxDataReceived. Connect
 * creates and opens the port that Write, ClearBuffers and the DTR property act on. Bytes that
 * arrive on the port's receive thread are added to a shared buffer under a lock on that buffer,
 * and BuildRxPacket cuts complete lines off its front. While IsListening is false, incoming data
 * is discarded instead. Most errors are caught and shown through Helpers.ShowMsg rather than
 * thrown.
 */
namespace Galritro
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.IO.Ports;
    using System.Threading;

    /// <summary>
    /// Carries one received line, without its ending carriage return, to RxDataReceived
    /// subscribers.
    /// </summary>
    public class RxDataReceivedEventArgs : EventArgs
    {
        private string _rxData;

        public string RxData
        {
            get { return _rxData; }
            set { _rxData = value; }
        }

        public RxDataReceivedEventArgs(string rxData)
        {
            _rxData = rxData;
        }
    }

    public class SerialComms
    {
        SerialPort _sp;
        /// <summary>
        /// When false, OnSp_DataReceived discards incoming data instead of buffering it.
        /// </summary>
        bool _isListening;
        /// <summary>
        /// Holds received text that has not yet reached a carriage return. It is also the lock
        /// object shared by the receive handler and ClearBuffers.
        /// </summary>
        StringBuilder _inBuffer;

        public event EventHandler<RxDataReceivedEventArgs> RxDataReceived;

        public bool IsListening
        {
            get { return _isListening; }
            set { _isListening = value; }
        }

        public bool DTREnable
        {
            get
            {
                // Before Connect has run there is no port, so the property reads false and setting
                // it has no effect.
                if (_sp != null)
                    return _sp.DtrEnable;
                else
                    return false;
            }
            set
            {
                if (_sp != null)
                    _sp.DtrEnable = value;
            }
        }

        public SerialComms()
        {
            _inBuffer = new StringBuilder();
        }

        private void OnRxDataReceived(RxDataReceivedEventArgs e)
        {
            // The delegate is copied to a local first so that the null check and the call use the
            // same subscriber list if another thread unsubscribes in between.
            EventHandler<RxDataReceivedEventArgs> handler = RxDataReceived;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Tests a port by opening a temporary instance: a successful open means the port is free,
        /// and the using block closes it again. Access-denied and I/O failures are shown to the
        /// user and count as in use; other exception types are not caught here.
        /// </summary>
        public static bool IsPortInUse(string portName)
        {
            SerialPort sp;
            try
            {
                using (sp = new SerialPort(portName))
                {
                    sp.Open();
                    return false;
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                Helpers.ShowMsg(ex.Message);
                return true;
            }
            catch (System.IO.IOException ex)
            {
                Helpers.ShowMsg(ex.Message);
                return true;
            }
        }

        /// <summary>
        /// Discards both driver buffers and the partial line held in _inBuffer. Any failure,
        /// including having no port yet, is swallowed.
        /// </summary>
        public void ClearBuffers()
        {
            try
            {
                _sp.DiscardInBuffer();
                _sp.DiscardOutBuffer();
                lock (_inBuffer)
                    _inBuffer.Length = 0;
            }
            catch (Exception)
            { }
        }

        public void Connect(string portName)
        {
            try
            {
                // Replaces any earlier port object. If opening fails, the message is shown and _sp
                // stays assigned but closed.
                _sp = new SerialPort(portName, 9600, Parity.None, 8, StopBits.One);
                _sp.DataReceived += new SerialDataReceivedEventHandler(OnSp_DataReceived);
                _sp.RtsEnable = true;   // To make sure the GP2 has power.
                _sp.Open();
            }
            catch (Exception ex)
            {
                Helpers.ShowMsg(ex.Message);
            }
        }

        public void Disconnect()
        {
            try
            {
                if (_sp != null)
                    if (_sp.IsOpen)
                    {
                        ClearBuffers();
                        _sp.Close();
                    }
            }
            catch (Exception)
            {
                // Dispose runs only when clearing or closing the open port threw.
                _sp.Dispose();
            }
        }

        public bool IsPortReadyForWriting()
        {
            if (_sp == null)
                return false;
            if (!_sp.IsOpen)
                return false;
            try
            {
                ClearBuffers();
                // Writing an empty string tests the open port without sending any bytes. The
                // ClearBuffers call before it drops any half-received line.
                _sp.Write(string.Empty);
                return true;
            }
            catch (InvalidOperationException ex)
            {
                Helpers.ShowMsg(ex.Message);
                return false;
            }
            catch (System.IO.IOException ex)
            {
                Helpers.ShowMsg(ex.Message);
                return false;
            }
            catch (UnauthorizedAccessException ex)
            {
                Helpers.ShowMsg(ex.Message);
                return false;
            }
            catch (Exception ex)
            {
                Helpers.ShowMsg(ex.Message);
                return false;
            }
        }

        public void Write(string data)
        {
            try
            {
                _sp.Write(data);
                // Each write blocks the calling thread for 150 ms after the data has been passed
                // to the port.
                Thread.Sleep(150);
            }
            catch (Exception ex)
            {
                Helpers.ShowMsg(ex.Message);
            }
        }

        private void BuildRxPacket()
        {
            int EOPIndex;
            // Emits every complete line in the buffer, oldest first. With "OK\rAB" it raises "OK"
            // and leaves "AB" for the next arrival; "\r\r" raises two empty strings.
            while ((EOPIndex = _inBuffer.ToString().IndexOf('\r')) > -1)
            {
                string rxDataString = _inBuffer.ToString().Substring(0, EOPIndex);
                _inBuffer.Remove(0, EOPIndex + 1);
                OnRxDataReceived(new RxDataReceivedEventArgs(rxDataString));
            }
        }
        /// <summary>
        /// Retrieves the a string[] array that contains all the device 
        /// serial port names.
        /// </summary>
        /// <returns>string[] containing port names.</returns>
        public static string[] GetPorts()
        {
            return SerialPort.GetPortNames();
        }

        /// <summary>
        /// Runs on the port's receive thread, so RxDataReceived handlers are called on that thread
        /// while the buffer lock is held.
        /// </summary>
        private void OnSp_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                if (_isListening)
                {
                    lock (_inBuffer)
                    {
                        _inBuffer.Append(_sp.ReadExisting());
                        BuildRxPacket();
                    }
                }
                else
                    ClearBuffers();
            }
            catch (Exception)
            {
                // A failed read or a subscriber that throws resets all buffers, which drops any
                // partial line.
                ClearBuffers();
            }
        }
    }
}
