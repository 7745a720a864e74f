using System;
using System.Windows.Forms;
using System.IO;

namespace Galritro.UI
{
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
        }

        private void AboutForm_Load(object sender, EventArgs e)
        {
            lblProductName.Text = "Galritro 12-86 PSD";
            lblCompanyName.Text = "© " + DateTime.Now.Year + " Bluefin Signal Works";
            this.Text = "About " + Globals.AppName;

            var aboutFile = Helpers.GetAboutFilePath();
            lblVersion.Text = "v" + Application.ProductVersion;
            // All ten elements must exist under the file's first node; a missing one makes the
            // indexer return null, and reading InnerText then throws.
            if (File.Exists(aboutFile))
            {
                var settings = Helpers.GetAboutSettings();
                lblProductName.Text = settings["ProductName"].InnerText;
                lblCompanyName.Text = settings["CompanyName"].InnerText;
                lblAddy1.Text = settings["Address1"].InnerText;
                lblAddy2.Text = settings["Address2"].InnerText;
                lblAddy3.Text = settings["Address3"].InnerText;
                lblAddy4.Text = settings["Address4"].InnerText;
                lblAddy5.Text = settings["Address5"].InnerText;
                lblData1.Text = settings["Data1"].InnerText;
                lblData2.Text = settings["Data2"].InnerText;
                lblData3.Text = settings["Data3"].InnerText;
                //http://msdn.microsoft.com/en-us/library/96a23h5t.aspx
                //http://msdn.microsoft.com/en-us/library/ms247280.aspx
                string logoFile = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + Globals.LogoFile;
                // The logo is looked for only when the settings file exists.
                if (File.Exists(logoFile))
                    pcbLogo.ImageLocation = logoFile;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// base.Dispose() runs the Dispose(bool) override below, which also releases components.
        /// </summary>
        private void AboutForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            //seems like you need to clean up components manually
            base.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
