/*
 * Holds the constants the rest of the application shares: file names and extension, input
 * patterns, the frequency range, timer intervals and RIC limits. It also holds AppName, which is
 * set at runtime and used as the title of message boxes and the About window.
 */
namespace Galritro
{
    public static class Globals
    {
        #region <Literals>
        //these should all be contained in a resource as they should be accessible to other languages
        public const string Fail = "FAIL";
        public const string ProgOk = "OK";

        public const string GalritroFileExt = ".sal";
        public const string SignOnId = "1286";
        public const string ProductID = "12-86";
        public const string TestMode = "TESTMODE";
        public const string TX = "<TX>";
        public const string RX = "<RX>";
        public const string CrLf = "\r\n";
        public const string AlphaNumericId = "CA";
        public const string NumericId = "CN";

        public const string AboutFile = "about.sal";
        public const string LogoFile = "logo.sal";
        /// <summary>
        /// Anchored at both ends, so the whole text must consist only of digits, space, '[', ']',
        /// 'E', 'U' and '-', the same characters LightProgrammer packs into four-bit codes.
        /// </summary>
        public const string RegExNumeric = @"^([\d \[\]EU-])+$";
        public const string RegExRic = @"\d{7}";

        public const long ChannelSpacing = 2500;
        public const double FreqMin = 427.5;
        public const double FreqMax = 475;

        public const char Cr = (char)0x0D;
        public const char NotEqual = '≠';
        public const char EqualTo = '=';
        public const int ProgramInterval = 800;

        public const int ConnectTimeout = 25000;
        public const int OperationTimeout = 5000;

        public const int MaxInputs = 4;

        public const int MaxRicCodes = 4;
        /// <summary>
        /// IsInvalidRic accepts values from 8 up to MaxRic - 1; MaxRic itself is rejected.
        /// </summary>
        public const int MinRic = 8;
        public const int MaxRic = 2097144;
        #endregion <Literals>

        #region <Properties>
        public static string AppName { get; set; }
        #endregion <Properties>

    }
}
