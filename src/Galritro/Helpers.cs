/*
 * Provides static helpers for Windows Forms input: filling combo boxes with number ranges,
 * checking RICs and text, comparing version strings and showing message boxes titled with
 * Globals.AppName. RIC checking runs in two steps that share state through the text box colour.
 * ValidateRic paints the text red when parsing or the range check fails, and IsFieldValid later
 * reads that colour to set or clear the ErrorProvider message. The About settings file is found
 * and loaded relative to the current working directory.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Windows.Forms;

namespace Galritro
{
    internal static class Helpers
    {
        /// <summary>
        /// Adds factor, 2×factor … total×factor; total 4 with factor 5 gives 5, 10, 15, 20, and a
        /// total below 1 adds nothing.
        /// </summary>
        public static void PopulateCmbByFactor(int total, int factor, ComboBox cmb)
        {
            for (int i = 1; i < total + 1; i++)
            {
                int result = i * factor;
                cmb.Items.Add(result);
            }
        }

        public static string GetAboutFilePath()
        {
            // Resolves against the process's working directory, which need not be the executable's
            // folder.
            return Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + Globals.AboutFile;
        }

        /// <summary>
        /// To be used on the About form to get the XML settings for displaying the copyright
        /// screen.
        /// </summary>
        /// <returns></returns>
        public static XmlNode GetAboutSettings()
        {
            XmlDataDocument doc = new XmlDataDocument();
            // A null resolver keeps external DTDs and entities from being fetched during the load.
            doc.XmlResolver = null;
            doc.Load(Helpers.GetAboutFilePath());
            // FirstChild is the first node of any kind, so the file must begin with its root
            // element; a leading XML declaration or comment would be returned instead, and the
            // callers' element lookups would find nothing.
            return doc.FirstChild;
        }
        
        /// <summary>
        /// Tests, by the rules, if a RIC is valid.
        /// </summary>
        /// <param name="ric">Validates a RIC if by the rules of the design.</param>
        /// <returns></returns>
        public static bool IsInvalidRic(int ric)
        {
            // Rejects values outside 8 to 2097143 and the two eight-value blocks below; for
            // example, 7, 2097144 and 2007664 are invalid while 2007672 is valid.
            if (ric >= Globals.MaxRic || ric < Globals.MinRic)
                return true;
            else if (ric >= 2007664 && ric <= 2007671)
                return true;
            else if (ric >= 2045056 && ric <= 2045063)
                return true;
            else
                return false;
        }


        /// <summary>
        /// Validates the user inputted RIC.
        /// </summary>
        /// <param name="tb"></param>
        /// <param name="ep"></param>
        public static void ValidateRic(TextBox tb, ErrorProvider ep)
        {
            int ric;
            bool pass = int.TryParse(tb.Text, out ric);

            // Text that is not a number, or that overflows int, fails TryParse and is only painted
            // red.
            if (pass)
            {
                tb.ForeColor = Color.Black;
                if (IsInvalidRic(ric))
                {
                    tb.ForeColor = Color.Red;
                    pass = false;
                }
            }
            else
                tb.ForeColor = Color.Red;

            // Only the passing path clears the ErrorProvider; a failure sets no message here and
            // leaves that to IsFieldValid.
            if (pass)
            {
                tb.ForeColor = Color.Black;
                ep.Clear();
            }
        }

        public static void PopulateCmb(int total, ComboBox cmb)
        {
            PopulateCmb(total, 1, cmb);
        }

        public static void PopulateCmb(int total, int start, ComboBox cmb)
        {
            // Adds start through total inclusive, and nothing when start exceeds total.
            for (int i = start; i < total+1; i++)
                cmb.Items.Add(i);
        }

        public static bool IsAlphaNumeric(string strToCheck)
        {
            System.Text.RegularExpressions.Regex objNotWholePattern = new System.Text.RegularExpressions.Regex("[^a-zA-Z0-9]");
            // Returns true when no character falls outside ASCII letters and digits, so an empty
            // string also passes.
            return !objNotWholePattern.IsMatch(strToCheck);
        }

        public static void ReplaceChar(KeyPressEventArgs e, char oldChar, char newChar)
        {
            if (e.KeyChar == oldChar)
                e.KeyChar = newChar; 
        }

        public static void ShowMsg(string message)
        {
            ShowMsg(message, MessageBoxIcon.Error);
        }

        public static void ShowMsg(string message, MessageBoxIcon icon)
        {
            MessageBox.Show(message, Globals.AppName, MessageBoxButtons.OK, icon);
        }

        public static bool IsFileVersionCompatible(string fileVersion, string psdVersion)
        {
            try
            {
                // Compares single characters at positions 0 and 2: "1.2.0" against "1.2.7" passes,
                // while "2.2" against "1.2" fails. Null or too-short strings throw and are caught,
                // returning false.
                if (!fileVersion[0].Equals(psdVersion[0])) //MAJOR number doesn't match
                    return false;

                return fileVersion[2].Equals(psdVersion[2]); //MINOR number

            }
            catch (Exception)
            {
                return false;
            }


        }

        /// <summary>
        /// 入力された情報の妥当性を確めています（Red色になったり、なんたらかんたらし）
        /// </summary>
        /// <param name="tb"></param>
        /// <param name="errMsg"></param>
        /// <param name="ep"></param>
        /// <returns></returns>
        public static bool IsFieldValid( TextBox tb, string errMsg, ErrorProvider ep)
        {
            bool success;
            // The red text set by ValidateRic is the only invalid-input signal read here.
            if (tb.ForeColor == Color.Red)
            {
                ep.SetError(tb, errMsg);
                success = false;
            }
            else
            {
                ep.SetError(tb, string.Empty);
                success = true;
            }
            return success;
        }

    }
}
