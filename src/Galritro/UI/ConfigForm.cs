/*
 * Dialog that edits programming settings. The COM port, board model, programming mode and
 * light-mode timing values are saved to application Settings, while unit ID, pager type and four
 * RIC codes are bound directly to the PsdDs passed in. On load it fills the lists, binds the
 * controls and then restores the saved selections; the selection-change handlers enable or disable
 * panels to match the chosen model and mode. The form cannot close until a model is chosen.
 */
namespace Galritro.UI
{
    using System;
    using System.Windows.Forms;
    using Galritro.Properties;
    using System.ComponentModel;

    public partial class ConfigForm : Form
    {
        /// <summary>
        /// Shared with the caller; the bound controls write their edits straight into it.
        /// </summary>
        PsdDs _psdDs;
        ErrorProvider _ep = new ErrorProvider();

        public ConfigForm(PsdDs psdDs)
        {
            _psdDs = psdDs;
            InitializeComponent();
        }

        private void ConfigForm_Load(object sender, EventArgs e)
        {
            PopulatePorts();
            // Unit IDs are the strings "00" to "99", filled in before binding so that a bound
            // UnitID such as "07" can match an item.
            for (int i = 0; i < 100; i++)
                cmbUnitID.Items.Add(i.ToString("00"));
            BindControls();
            cmbPorts.SelectedItem = Settings.Default.ComPort;
            // Setting the model fires OnCmbModel_SelectedIndexChanged, which forces programming
            // mode to Serial. The saved mode is therefore restored on the next line, after it.
            cmbModel.SelectedIndex = (int)MainForm.PcbVariant;
            cmbProgMode.SelectedIndex = Settings.Default.ProgMode;
            nudPreambleBitLength.Value = Settings.Default.PreambleLength;
            // The tick interval control has a Maximum of 200, so the saved value has to fall
            // within its range for this assignment.
            nudTickInterval.Value = Settings.Default.TickInterval;
        }

        private void BindControls()
        {
            // General
            cmbUnitID.DataBindings.Add("SelectedItem", _psdDs.General, "UnitID");
            cmbUnitID.DataBindings.DefaultDataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            cmbPagerType.DataBindings.DefaultDataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            // The pager type is stored as an index: 0 is Alpha Numeric and 1 is Numeric, following
            // the item order.
            cmbPagerType.DataBindings.Add("SelectedIndex", _psdDs.General, "PagerType");
            // RIC Codes
            txtRic1.DataBindings.DefaultDataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            // The four text boxes map in order to RicCodes entries 0 to 3.
            txtRic1.DataBindings.Add("Text", _psdDs.RicCodes[0], "Ric");
            txtRic2.DataBindings.DefaultDataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            txtRic2.DataBindings.Add("Text", _psdDs.RicCodes[1], "Ric");
            txtRic3.DataBindings.DefaultDataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            txtRic3.DataBindings.Add("Text", _psdDs.RicCodes[2], "Ric");
            txtRic4.DataBindings.DefaultDataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            txtRic4.DataBindings.Add("Text", _psdDs.RicCodes[3], "Ric");
        }

        private bool IsModelSelected()
        {
            if (cmbModel.SelectedIndex == -1)
            {
                _ep.SetError(cmbModel, "Please select a model.");
                return false;
            }
            return true;
        }

        private void OnBtnOk_Click(object sender, EventArgs e)
        {
            if (!IsModelSelected())
                return;
            // The COM port is not saved here because OnCmbPorts_SelectedIndexChanged saves it as
            // soon as it is selected.
            Settings.Default.PcbVariant = cmbModel.SelectedIndex;
            Settings.Default.ProgMode = cmbProgMode.SelectedIndex;
            Settings.Default.PreambleLength = (int)nudPreambleBitLength.Value;
            Settings.Default.TickInterval = (uint)nudTickInterval.Value;
            Settings.Default.Save();
            // Close raises FormClosing, which checks the model selection once more.
            Close();
        }

        private void PopulatePorts()
        {
            cmbPorts.Items.AddRange(SerialComms.GetPorts());
        }

        private void OnConfigForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Dispose();
        }

        private void OnCmbPorts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Saved right away, so the choice persists even if the dialog is later left another
            // way.
            Settings.Default.ComPort = cmbPorts.SelectedItem.ToString();
            Settings.Default.Save();
        }

        private void OnRdoType_CheckedChanged(object sender, EventArgs e)
        {
            cmbProgMode.SelectedIndex = 0;
        }

        private void OnCmbProgMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is Serial and 1 is Light. Light mode enables the timing fields and disables
            // port selection.
            bool isSerial = cmbProgMode.SelectedIndex == 0;
            pnlLightOptions.Enabled = !isSerial;
            cmbPorts.Enabled = isSerial;
        }

        private void OnCmbModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only that model enables the RIC codes and unit options, and it locks programming
            // mode to Serial.
            bool is5500 = cmbModel.SelectedIndex == (int)Variant._12865500;
            grpRicCodes.Enabled = is5500;
            pnlV5500Controls.Enabled = is5500;
            cmbProgMode.SelectedIndex = 0;
            cmbProgMode.Enabled = !is5500;
        }

        private void OnTxtRic_Validating(object sender, CancelEventArgs e)
        {
            TextBox txtRic = sender as TextBox;
            string ric = txtRic.Text;
            int r = 0;
            try
            {
                // Text that does not parse, or a nonzero value outside 1 to 2000000, makes Undo
                // revert the last edit. Validation is never cancelled, so focus still moves on.
                r = int.Parse(ric);
                if (r != 0)
                {
                    if (r < 1 || r > 2000000)
                    {
                        txtRic.Undo();
                        return;
                    }
                }
            }
            catch (Exception)
            {
                txtRic.Undo();
                return;
            }
            // Pads valid values to seven digits: "42" becomes "0000042" and "0" becomes "0000000".
            txtRic.Text = r.ToString("0000000");
        }

        private void OnConfigForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Keeps the dialog open, with the error provider's message shown, until a model is
            // picked.
            if (!IsModelSelected())
                e.Cancel = true;
        }
    }
}
