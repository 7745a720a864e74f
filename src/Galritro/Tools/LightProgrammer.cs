/*
 * Turns frequency and message data into a timed sequence of black and white ticks. EncodeFreq or
 * Encode builds a byte list ending in a one-byte sum checksum, and BuildBitArray expands that list
 * into bits. A periodic MultimediaTimer then walks the bits and raises Ticked with Black for a one
 * and White for a zero. Calls must run in order: Connect replaces the bits with an alternating
 * preamble and plays it. When the end is reached the timer stops and the list is cleared;
 * InitFreqData or InitTickData then loads the payload and Program plays it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Timers;

namespace Galritro
{
    internal class LightProgrammer : IDisposable
    {
        /// <summary>
        /// Calls OnMmTimer_Timer every TickInterval milliseconds while started, on the timer's
        /// callback thread rather than the caller's thread.
        /// </summary>
        private MultimediaTimer _mmTimer;
        private int _bitIndex;

        #region <Events>
        public event EventHandler<LightProgrammerEventArgs> Ticked;
        #endregion <Events>

        #region <Properties>
        public List<bool> BitArray
        {
            get { return _bitArray; }
        }

        public List<int> EncodedBytes
        {
            get { return _encodedBytes; }
        }
        #endregion <Properties>

        #region <.ctors>

        /// <summary>
        /// Defaults to a 96 ms tick and a 28-bit preamble.
        /// </summary>
        public LightProgrammer() :
            this(96, 28)
        {

        }
        #endregion <.ctors>

        /// <summary>
        /// This is the same list EncodedBytes returns. The Init methods clear it before replacing
        /// it, so a reference taken earlier ends up empty.
        /// </summary>
        public List<int> _encodedBytes;

        public List<bool> _bitArray;

        #region <Public Properties>
        public uint TickInterval
        {
            get { return _tickInterval; }
            set { _tickInterval = value; }
        }

        public int PreambleLength
        {
            get { return _preambleLength; }
            set { _preambleLength = value; }
        }
        #endregion <Public Properties>

        #region <Non-Public Properties>
        private uint _tickInterval;
        private int _preambleLength;
        #endregion <Non-Public Properties>


        #region <These functions are to make LightProgrammer IDispose Pattern compliant>
        private bool _disposed = false;

        public LightProgrammer(uint tickInterval, int preambleLength)
        {
            TickInterval = tickInterval;
            PreambleLength = preambleLength;
            _encodedBytes = new List<int>();
            _bitArray = new List<bool>();
            _mmTimer = new MultimediaTimer();
            _mmTimer.Timer += OnMmTimer_Timer;

        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this); //why this should be put in http://msdn.microsoft.com/en-us/library/fs2xkftw(v=vs.71).aspx
        }

        /// <summary>
        /// Only an explicit Dispose releases the timer; on the finalizer path the timer is left to
        /// its own finalizer.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                    _mmTimer.Dispose();
            }
            _disposed = true;
        }

        ~LightProgrammer() //why should you maually put distructor in .cs file? http://msdn.microsoft.com/en-us/library/66x97423%28v=vs.80%29.aspx
        {
            Dispose(false);
        }
        #endregion <>

        #region <Non-Public Functions>
        /// <summary>
        /// Maps buttons 1 to 5 to sub-tone bytes; the 0 returned for any other button makes Encode
        /// throw NotImplementedException.
        /// </summary>
        private int GetButtonCode(int button)
        {
            switch (button)
            {
                case 1:
                    return 0xc5;
                case 2:
                    return 0xca;
                case 3:
                    return 0xd4;
                case 4:
                    return 0xe8;
                case 5:
                    return 0xdb;
                default:
                    return 0x00;
            }
        }

        /// <summary>
        /// Packs a numeric-message character into four bits: digits become 0–9 by subtracting '0',
        /// and the six symbols take 10–15. Any other character falls through to c - 48.
        /// </summary>
        private int GetNumericCharMap(int c) 
        {
            switch ((char)c)
            {
                case ' ':
                    return 12;
                case '-':
                    return 13;
                case 'E':
                    return 10;
                case 'U':
                    return 11;
                case '[':
                    return 15;
                case ']':
                    return 14;
                default:
                    return c - 48;
            }
        }

        /// <summary>
        /// Returns encoded freqency data as a list of integer
        /// </summary>
        /// <param name="strfreq">Freq. in MHz</param>
        /// <returns></returns>
        static public List<int> EncodeFreq(string strfreq)
        {
            List<int> lstFreq = new List<int>();
            lstFreq.Add(0x3a); //3A

            int i_upperFreq;
            long i_lowerFreq;
            int freqOffset;

            // Dividing by 10 leaves the tens as the integer part; 427.5 becomes 42.75, so
            // i_upperFreq is 42, and only inputs from 240 up to below 480 pass the check.
            var dubFreq = double.Parse(strfreq);
            dubFreq /= 10;
            i_upperFreq = (int)dubFreq;

            // Out-of-range values throw FormatException, the same exception double.Parse throws
            // for unparseable text.
            if (i_upperFreq < 24 || i_upperFreq >= 48)
                throw new FormatException(Lits.ErrorFrequency);

            freqOffset = i_upperFreq - 24;

            long i_freq = (long)(dubFreq * 1000000);
            // Keeps the fractional part in millionths: 42750000 - 42000000 = 750000.
            i_lowerFreq = i_freq - (i_upperFreq * 1000000);

            // Scales the fraction to 0–63999 in long arithmetic, multiplying before dividing:
            // 750000 × 64000 / 1000000 = 48000, or 0xBB80. The result fits the four hex digits
            // that are split into two bytes below.
            i_lowerFreq *= 64000;
            i_lowerFreq /= 1000000;

            lstFreq.Add(freqOffset);
            var strHex = i_lowerFreq.ToString("X4");
            var hex1 = Int32.Parse(strHex.Substring(0, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
            var hex2 = Int32.Parse(strHex.Substring(2), System.Globalization.NumberStyles.AllowHexSpecifier);
            lstFreq.Add(hex1);
            lstFreq.Add(hex2);
            byte checksum = 0;
            for (int i = 0; i < lstFreq.Count; i++)
                checksum += (byte)lstFreq[i];
            // Appends the sum of all earlier bytes modulo 256; 427.5 yields 3A 12 BB 80 followed
            // by 87.
            lstFreq.Add(checksum);

            return lstFreq;
        }

        private List<int> Encode(int button, string data)
        {
            // Reads data by position: chars 0–1 are the type prefix, where "CN" means numeric,
            // char 2 is the zone digit, chars 3–8 are six RIC digits and char 10 is a digit
            // counted from 1. The message starts at index 12.
            bool isNumeric = data.StartsWith("CN");

            List<int> encodedBytes = new List<int>();

            int subTone = GetButtonCode(button);

            if (subTone == 0)
                throw new NotImplementedException("There is no button code mapped to button " + button);

            encodedBytes.Add(subTone); // put sub-tone

            string msg = data.Substring(12); //drop the preambles
            int msgLen = msg.Length;
            // adjust message byte length for numeric bytes if not byte length sibmers at 2.
            if (isNumeric) 
            {
                // Numeric messages pack two characters per byte, so an odd length gets a trailing
                // space, code 12; "3238777" becomes 8 characters and 4 bytes.
                if (msgLen % 2 == 1) //if odd number, add dummy space and make it an even number
                {
                    msg += ' ';
                    msgLen = msg.Length; //get the new length
                }
                msgLen /= 2; //divide by two. ex: 32387777   3,2 / 3,8 / 7,7 / 7,7/ = 4 bytes.
            }
            // The length byte is 6 plus the message byte count, so a four-byte numeric message
            // gives 10.
            int dataLen = 6 + msgLen;
            encodedBytes.Add(dataLen);

            // continue constructing the message header
            var zn = data[2] - '0'; //zone 0
            // The header byte carries the zone in the low nibble and data[10] - '1' in the high
            // nibble. Zone '1' with data[10] '2' gives 0x11, and a numeric message also sets 0x40
            // and 0x80, giving 0xD1.
            var md = data[10] - '0' - 1;
            md = md << 4; //shift the bits 4 positions to left.
            zn = zn | md; //it becomes like 0001 0000
            if (isNumeric)
            {
                zn |= 0x40; //so if this is a numeric message, its mode becomes 0101 0000
                zn |= 0x80;
            }
            encodedBytes.Add(zn);

            // next there are three bytes of RIC.
            int idx = 3;
            int msgByte;
            // Packs the six RIC digits two decimal digits per byte, so "123456" gives 0x12, 0x34,
            // 0x56.
            for (; idx < 9; idx += 2)
            {
                msgByte = data[idx] - '0';
                msgByte = msgByte << 4;
                msgByte = msgByte | (data[idx + 1] - '0');
                encodedBytes.Add(msgByte);
            }

            //next will be the encoded message
            if (isNumeric)
            {
                idx = 0;
                for (; idx < msg.Length; idx += 2)
                {
                    // The first character fills the high nibble, so "7 " becomes 7 << 4 | 12 =
                    // 0x7C.
                    int msgByte1 = GetNumericCharMap(msg[idx]);
                    int msgByte2 = GetNumericCharMap(msg[idx + 1]);
                    msgByte = msgByte1;
                    msgByte = msgByte << 4;
                    msgByte = msgByte | msgByte2;
                    encodedBytes.Add(msgByte);
                }
            }
            else
            {
                idx = 0;
                for (; idx < msg.Length; idx++)
                    encodedBytes.Add(msg[idx]);
            }
            byte checksum = 0;
            idx = 0;
            for (; idx < encodedBytes.Count; idx++)
                checksum += (byte)encodedBytes[idx];
            encodedBytes.Add(checksum);
            return encodedBytes;
        }

        private void OnMmTimer_Timer(object sender, EventArgs e)
        {
            // Stops the timer and clears the bit list at the end, so each loaded sequence plays
            // once.
            if (_bitIndex >= _bitArray.Count)
            {
                _mmTimer.Stop();
                _bitIndex = 0;
                _bitArray.Clear();
            }
            else
            {
                var color = _bitArray[_bitIndex] ? Color.Black : Color.White;
                OnTicked(new LightProgrammerEventArgs(color, _bitIndex));
                _bitIndex++;
            }
        }

        private void OnTicked(LightProgrammerEventArgs e)
        {
            // Raises Ticked with a null sender; handlers get the colour and bit index only from
            // the event args.
            if (Ticked != null)
                Ticked(null, e);
        }

        private List<bool> BuildBitArray()
        {
            List<bool> bits = new List<bool>();

            // Sends each byte most significant bit first, with a 0-then-1 pair before each nibble,
            // so one byte takes 12 bits. The closing 0 makes the total 12 × bytes + 1, for example
            // 61 for the five frequency bytes.
            for (int i = 0; i < _encodedBytes.Count; i++)
            {
                int data = _encodedBytes[i];
                int bit = 0x80;
                for (int j = 0; j < 8; j++)
                {
                    if (j == 0 || j == 4)
                    {
                        bits.Add(false);
                        bits.Add(true);
                    }
                    int bb = data & bit;
                    bits.Add(bb == 0 ? false : true);
                    bit /= 2;
                }
            }
            bits.Add(false);
            return bits;
        }
        #endregion <Non-Public Functions>

        #region <Public Functions>

        public void Connect()
        {
            // Overwrites any loaded payload with the preamble, so the payload must be loaded after
            // the preamble has finished.
            InitPreamble();
            _mmTimer.Start(TickInterval, true);
        }

        public int InitFreqData(string freq)
        {
            _encodedBytes.Clear();
            _encodedBytes = EncodeFreq(freq);
            _bitArray.Clear();
            _bitArray = BuildBitArray();
            
            return _bitArray.Count;
        }

        public int InitTickData(int button, string msg)
        {
            _encodedBytes.Clear();
            _encodedBytes = Encode(button, msg);
            _bitArray.Clear();
            _bitArray = BuildBitArray();

            return _bitArray.Count;
        }

        public void Program()
        {

            // Plays whatever the bit list holds; with nothing loaded since the preamble ended, it
            // stops on the first tick.
            _mmTimer.Start(TickInterval, true);
        }

        private void InitPreamble()
        {
            _bitArray.Clear();
            var bit = false;
            // Alternates starting with true, so the default 28 bits run 1, 0, 1, 0 and end on 0.
            for (int i = 0; i < PreambleLength; i++)
                _bitArray.Add(bit = !bit);
        }

        public void Cancel()
        {
            // Also empties the encoded bytes, so a new Init call is needed before Program.
            _mmTimer.Stop();
            _bitIndex = 0;
            _bitArray.Clear();
            _encodedBytes.Clear();

        }
        #endregion <Public Functions>
    }

    internal class LightProgrammerEventArgs : EventArgs
    {
        #region <Public Properties>
        public Color TickColor
        {
            get { return _tickColor; }
            set { _tickColor = value; }
        }

        public int Ticks
        {
            get { return _ticks; }
            set { _ticks = value; }
        }
        #endregion <Public Properties>

        #region <Non-Public Fields>
        private Color _tickColor;
        private int _ticks;
        #endregion <Non-Public Field>

        #region <.ctors>
        public LightProgrammerEventArgs(Color color, int tickCount)
        {
            TickColor = color;
            Ticks = tickCount;
        }
        #endregion <.ctors>
    }
}
