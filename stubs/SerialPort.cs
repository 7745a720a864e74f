// Stand-in for System.dll's System.IO.Ports.SerialPort, compiled into Galritro.exe off Windows.
//
// Mono's SerialPort on Linux never raises DataReceived, and SerialComms receives only through
// that event. This class hands every call SerialComms makes on to Mono's SerialPort (System
// referenced under the alias sys) and raises DataReceived from a reader thread while data waits.
extern alias sys;

namespace System.IO.Ports
{
    using System.Reflection;
    using System.Threading;

    /// <summary>
    /// Forwards each member to the wrapped port; between Open and Close a background thread polls
    /// BytesToRead every 10 ms and raises DataReceived, always with SerialData.Chars, never Eof as
    /// .NET can.
    /// </summary>
    internal class SerialPort : IDisposable
    {
        readonly sys::System.IO.Ports.SerialPort _port;
        Thread _reader;

        public event SerialDataReceivedEventHandler DataReceived;

        public SerialPort(string portName)
        {
            _port = new sys::System.IO.Ports.SerialPort(portName);
        }

        public SerialPort(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits)
        {
            _port = new sys::System.IO.Ports.SerialPort(portName, baudRate, parity, dataBits, stopBits);
        }

        public bool IsOpen
        {
            get { return _port.IsOpen; }
        }

        public bool DtrEnable
        {
            get { return _port.DtrEnable; }
            set { _port.DtrEnable = value; }
        }

        public bool RtsEnable
        {
            get { return _port.RtsEnable; }
            set { _port.RtsEnable = value; }
        }

        public static string[] GetPortNames()
        {
            return sys::System.IO.Ports.SerialPort.GetPortNames();
        }

        public void Open()
        {
            _port.Open();
            _reader = new Thread(ReadLoop) { IsBackground = true, Name = "SerialPort reader" };
            _reader.Start();
        }

        public void Close()
        {
            _port.Close();
            if (_reader != null && _reader != Thread.CurrentThread)
                _reader.Join();
            _reader = null;
        }

        public void Dispose()
        {
            Close();
            _port.Dispose();
        }

        public void DiscardInBuffer()
        {
            _port.DiscardInBuffer();
        }

        public void DiscardOutBuffer()
        {
            _port.DiscardOutBuffer();
        }

        public void Write(string text)
        {
            _port.Write(text);
        }

        public string ReadExisting()
        {
            return _port.ReadExisting();
        }

        void ReadLoop()
        {
            var args = (SerialDataReceivedEventArgs)Activator.CreateInstance(typeof(SerialDataReceivedEventArgs),
                BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { SerialData.Chars }, null);
            try
            {
                while (_port.IsOpen)
                {
                    var handler = DataReceived;
                    // Unlike .NET, this fires on every pass while unread bytes remain, so a
                    // handler that leaves them is called again.
                    if (_port.BytesToRead > 0 && handler != null)
                        handler(this, args);
                    else
                        Thread.Sleep(10);
                }
            }
            catch (IOException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }
    }
}
