/*
 * Edits one set of pager-button settings held in a typed dataset bound to the controls, and sends
 * it to a device either through a LightProgrammer that emits timed ticks or over a serial port
 * using line commands. The serial path is a state machine: _commsMode picks the handler for each
 * reply, and _currentCmd names the last command so the next one in the chain can be sent. Reading
 * walks +B, +F, +M1 to +M5 and, on one variant, +C1 to +C5. Programming writes the same values,
 * then reads them back and compares them with a snapshot. Serial and timer events reach the UI
 * thread through BeginInvoke.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Xml;
using Galritro.Properties;
using Timer = System.Timers.Timer;

#endregion

namespace Galritro.UI {
    public partial class MainForm : Form {
        #region Class Members

        #region List

        /// <summary>
        /// Messages gathered during a read (replies containing FAIL) or a validation (snapshot and
        /// read-back values that differ). DisplayErrors shows and empties it, so each count it
        /// reports covers one operation.
        /// </summary>
        List<string> _errorList;

        #endregion

        #region Generic

        ErrorProvider _ep;
        /// <summary>
        /// Serial link; its RxDataReceived event feeds RxDataReceived on the UI thread.
        /// </summary>
        SerialComms _serialComms;
        /// <summary>
        /// Watchdog for each serial step: restarted after every command that expects a reply, and
        /// its expiry aborts the operation through OperationTimedOut. Its interval is
        /// ConnectTimeout while connecting and OperationTimeout once a read or test-mode command is
        /// sent.
        /// </summary>
        Timer _tmrTimeout;
        /// <summary>
        /// Delay between a programming reply and the next write: RxDataReceived starts it, and on
        /// expiry it stops itself and passes the latest _rxData to ParseTxData.
        /// </summary>
        Timer _tmrProgTimer;
        /// <summary>
        /// Copy of psdDs taken at the start of programming; validation compares the device
        /// read-back, which lands in psdDs, against it.
        /// </summary>
        PsdDs _progData;
        /// <summary>
        /// Name of the last command sent, without suffix (for example "+M3"). ParseRxData, UpdateDs
        /// and ParseTxData switch on it to decide what the reply means and what to send next.
        /// </summary>
        string _currentCmd;
        /// <summary>
        /// Selects which handler RxDataReceived applies to an incoming reply.
        /// </summary>
        CommsMode _commsMode;
        /// <summary>
        /// Full text of the last command including its carriage return, used only in log and error
        /// lines.
        /// </summary>
        string _currentTxd;
        /// <summary>
        /// Last reply text, written by the serial event before the UI thread handles it.
        /// </summary>
        string _rxData;

        LightProgrammer _lightProgrammer;
        /// <summary>
        /// 1-based number of the message button shown in the editor; the light programmer sends the
        /// settings of this one button.
        /// </summary>
        int _selectedButton;
        /// <summary>
        /// Tick count of the current light-programmer packet; UpdateScreen treats tick
        /// _lpPacketLength - 1 as the last one.
        /// </summary>
        int _lpPacketLength;
        /// <summary>
        /// Time between consecutive ticks of one programming run, measured with _stopWatch.
        /// </summary>
        List<TimeSpan> _timerList;
        Stopwatch _stopWatch;

        /// <summary>
        /// True while the read that follows programming runs, so EndRead validates instead of only
        /// reporting.
        /// </summary>
        bool _isValidating;
        /// <summary>
        /// True during a serial handshake or a light-programmer preamble; ResetAfterError then
        /// leaves Program and Read disabled.
        /// </summary>
        bool _isConnecting;
        bool _isConnected;
        /// <summary>
        /// Set once a read or a file load has filled psdDs; SetConnected enables Program only when
        /// this is true.
        /// </summary>
        bool _deviceRead;

        #endregion

        #region Control Appearances

        /// <summary>
        /// Background of the number label of the selected button; the other labels get
        /// _labelBackColor.
        /// </summary>
        Color _labelSelectedBackColor = Color.Green;
        Color _labelBackColor = Color.Transparent;
        #endregion

        #region Controls

        TableLayoutPanel tloMain;
        Panel pnlInfo;
        Button btnClear;
        Button btnProgram;
        ListBox lstInfo;
        Button btnConnectDisconnect;

        GroupBox grpButtons;
        RadioButton rdoButtNo5;
        RadioButton rdoButtNo4;
        RadioButton rdoButtNo3;
        RadioButton rdoButtNo2;
        RadioButton rdoButtNo1;
        Label lblButtNo;
        Panel pnlButtOrientation;
        RadioButton rdoHorizontal;
        RadioButton rdoVertical;
        Label lblButtOrientation;

        MenuStrip mnuMainMenu;
        ToolStripMenuItem mnuFile;
        ToolStripMenuItem loadToolStripMenuItem;
        ToolStripMenuItem saveToolStripMenuItem;
        ToolStripSeparator toolStripSeparator1;
        ToolStripMenuItem exitToolStripMenuItem;
        ToolStripMenuItem mnuOptions;
        ToolStripMenuItem mnuHelp;
        ToolStripMenuItem mnuAbout;

        StatusStrip sspStatus;
        ToolStripProgressBar tspProgressBar;
        ToolStripStatusLabel tspStatus;

        GroupBox grpBtnMessages;
        ComboBox cmbPagerType;
        TextBox txtMessage;
        NumericUpDown nudBeepLevel;
        TextBox txtRicCode;
        Label lblHighMessage;
        Label lblHighRicCode;
        Label lblHighPagerType;
        Label lblHighBeepLevel;
        Label lblDiv;
        Label lbl1;
        Label lbl5;
        Label lbl4;
        Label lbl3;
        Label lbl2;
        GroupBox grpGeneral;
        TextBox txtFrequency;
        Label lblFrequency;
        Panel pnlDeviceImage;
        OpenFileDialog ofdOpenFile;
        SaveFileDialog sfdSaveFile;
        BindingSource bisInput;
        BindingSource bisGeneral;
        OpenFileDialog ofdUpload;
        PsdDs psdDs;
        private BindingSource bisPagerType;
        private RadioButton rdoMsg5;
        private RadioButton rdoMsg4;
        private RadioButton rdoMsg3;
        private RadioButton rdoMsg2;
        private RadioButton rdoMsg1;
        private Label lblButton;
        private Button btnRead;
        private GroupBox grpProgramInstructions;
        private Label lblProgramInstructions;
        private FlowLayoutPanel flwControls;
        private Panel pnlMsgGen;
        private ToolStripMenuItem mnuConfig;
        private FlowLayoutPanel floProgControls;
        private Panel pnlButtonControls;
        private CheckBox chkProgramFrequency;
        private CheckBox chkIsOutput;
        private Panel pnlInfoControls;
        private IContainer components = null;

        #endregion

        #region Properties

        /// <summary>
        /// ProgMode 1 selects the light programmer; any other value means the serial programmer.
        /// </summary>
        public static bool IsLightProgrammer {
            get { return Settings.Default.ProgMode == 1; }
        }

        /// <summary>
        /// Raw PcbVariant setting cast to the enum; Variant.Undefined makes the load handler open
        /// the config dialog.
        /// </summary>
        public static Variant PcbVariant {
            get { return (Variant)Settings.Default.PcbVariant; }
        }

        /// <summary>
        /// True when the selected pager type Id is "CN", the numeric type created in
        /// CreateDefaultValues.
        /// </summary>
        public bool IsNumeric {
            get { return cmbPagerType.SelectedValue.Equals("CN"); }
        }
        #endregion

        #endregion Class Members 

        #region Delegates

        /// <summary>
        /// Signatures used with BeginInvoke to run work from background events on the UI thread.
        /// </summary>
        private delegate void UpdateDelegate(LightProgrammerEventArgs e);
        private delegate void ProcessData();
        private delegate void RxData(string rxData);

        #endregion

        #region Constructor

        public MainForm() {
            InitializeComponent();
            // With en-GB, double.Parse reads a dot as the decimal separator, so stored frequencies
            // such as "458.6" parse the same whatever the machine's regional settings; log
            // timestamps also use this layout.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
            // Paints through an off-screen buffer, which avoids flicker when the list background
            // changes colour on every tick.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }

        #endregion


        #region Event Handlers

        private void OnMnuAbout_Click(object sender, EventArgs e)
        {
            AboutForm af = new AboutForm();
            af.ShowDialog();
        }

        /// <summary>
        /// Last step of every serial read. One read chain serves both the Read button and
        /// post-programming verification, and _isValidating picks which completion runs.
        /// </summary>
        private void EndRead() {
            _tmrTimeout.Stop();
            if (_isValidating) ValidateProgData();
            else ReadComplete();
        }

        /// <summary>
        /// Applies the programmer mode. Light mode shows the instructions, maximises the window and
        /// forces the serial port closed. On variant _12865500 Read and Program follow the
        /// connection state; on other variants Program is usable only in light mode and Read is
        /// hidden there. The frequency-only checkbox is cleared each time.
        /// </summary>
        private void ChangeProgMode()
        {
            bool lp = IsLightProgrammer;
            grpProgramInstructions.Visible = lp;
            chkProgramFrequency.Visible = lp;
            chkProgramFrequency.Checked = false;

            if (lp) {
                this.WindowState = FormWindowState.Maximized;
                ChangeConnectionState(true);
            }

            if (PcbVariant != Variant._12865500)
            {
                btnProgram.Enabled = lp;
                btnRead.Visible = !lp;
            }
            else
            {
                btnProgram.Enabled = _isConnected;
                btnRead.Visible = true;
                btnRead.Enabled = _isConnected;
            }
        }

        /// <summary>
        /// Called from EndRead once the verification read has refilled psdDs. Runs the three table
        /// comparisons, each appending to _errorList, then reports and ends programming as failed
        /// when any mismatch was found.
        /// </summary>
        private void ValidateProgData() {
            tspProgressBar.Style = ProgressBarStyle.Blocks;
            
            ValidateGeneralProgData();
            ValidateInputsProgData();
            ValidateRicCodesProgData();

            _isValidating = false;

            bool hasFailed = _errorList.Count > 0;
            DisplayErrors(Lits.StatusProgramComplete + " " + _errorList.Count + " " + Lits.Validation.ToLower() + " " + Lits.Errors.ToLower());
            SerialProgramComplete(hasFailed);
        }

        /// <summary>
        /// Compares each RIC code row of the snapshot with the read-back, column by column from
        /// index 1, so column 0 is not compared. Values are compared as strings, so "0001234" and
        /// "1234" differ. Mismatches go to the list box and _errorList.
        /// </summary>
        private void ValidateRicCodesProgData() {
            int rowCount = psdDs.RicCodes.Count;

            for (int index = 0; index < rowCount; index++) {
                PsdDs.RicCodesRow txdRow = (PsdDs.RicCodesRow)_progData.RicCodes.Rows[index];
                PsdDs.RicCodesRow rxdRow = (PsdDs.RicCodesRow)psdDs.RicCodes.Rows[index];

                for (int offset = 1; offset < psdDs.RicCodes.Columns.Count; offset++) {
                    string txdVal = txdRow[offset].ToString();
                    string rxdVal = rxdRow[offset].ToString();
                    bool isOk = txdVal.Equals(rxdVal);

                    if (!isOk) {
                        string str = Lits.RicCode + " " + (index + 1) + ", " + psdDs.RicCodes.Columns[offset].Caption + ", <TX>" + txdVal + " " + '≠' + " <RX>" + rxdVal;
                        InsertLstMsg(str);
                        _errorList.Add(str);
                    }
                }
            }
        }

        /// <summary>
        /// Same comparison for the Input rows. The row index plus 1 is the button number in the
        /// message, so a difference on row 2 is reported with number 3.
        /// </summary>
        private void ValidateInputsProgData() {
            int rowCount = psdDs.Input.Rows.Count;

            for (int index = 0; index < rowCount; index++) {
                PsdDs.InputRow txdRow = (PsdDs.InputRow)_progData.Input.Rows[index];
                PsdDs.InputRow rxdRow = (PsdDs.InputRow)psdDs.Input.Rows[index];

                for (int offset = 1; offset < psdDs.Input.Columns.Count; offset++) {
                    string txdVal = txdRow[offset].ToString();
                    string rxdVal = rxdRow[offset].ToString();
                    bool isOk = txdVal.Equals(rxdVal);

                    if (!isOk) {
                        string str = Lits.Input + " " + (index + 1) + ", " + psdDs.Input.Columns[offset].Caption + ", <TX>" + txdVal + " " + '≠' + " <RX>" + rxdVal;
                        InsertLstMsg(str);
                        _errorList.Add(str);
                    }
                }
            }
        }

        /// <summary>
        /// General has one row, and every column including index 0 is compared. The FrequencyBlock
        /// that EncodeFreq wrote before the snapshot must therefore match the value the device
        /// returns for +B.
        /// </summary>
        private void ValidateGeneralProgData() {
            PsdDs.GeneralRow txdRow = _progData.General[0];
            PsdDs.GeneralRow rxdRow = psdDs.General[0];

            for (int offset = 0; offset < psdDs.General.Columns.Count; offset++) {
                string txdVal = txdRow[offset].ToString();
                string rxdVal = rxdRow[offset].ToString();
                bool isOk = txdVal.Equals(rxdVal);

                if (!isOk) {
                    var str = psdDs.General.Columns[offset].Caption + ", <TX>" + txdVal + " " + '≠' + " <RX>" + rxdVal;
                    InsertLstMsg(str);
                    _errorList.Add(str);
                }
            }
        }

        /// <summary>
        /// Completion of a plain read: refreshes the bound controls, re-enables the buttons and
        /// Save, marks the device as read so SetConnected allows programming, and reports any FAIL
        /// replies collected in _errorList.
        /// </summary>
        private void ReadComplete()
        {
            UpdateBindings();

            InsertInfoLstMsg(Lits.StatusReadComplete);
            btnConnectDisconnect.Enabled = true;
            SetStatus(Lits.StatusReadComplete);
            tspProgressBar.Style = ProgressBarStyle.Blocks;
            ToggleAll(true);
            ResetVars();
            _deviceRead = true;

            saveToolStripMenuItem.Enabled = true;
            DisplayErrors(Lits.StatusReadComplete + " " + _errorList.Count + " " + Lits.Read.ToLower() + " " + Lits.Errors.ToLower());
        }

        /// <summary>
        /// Builds a header plus one line per error and shows it, with an error icon if any exist.
        /// It then empties _errorList for the next operation.
        /// </summary>
        void DisplayErrors(string initialMsg) {
            StringBuilder sb = new StringBuilder();
            sb.Append(initialMsg + "\n\n");
            foreach (var error in _errorList) sb.Append(error + '\n');
            Helpers.ShowMsg(sb.ToString(), _errorList.Count > 0 ? MessageBoxIcon.Error : MessageBoxIcon.Information);
            _errorList.Clear();
        }

        /// <summary>
        /// Runs on CheckedChanged of the five count radios and when called directly. Picks the
        /// device picture and which message buttons and number labels are available, then selects a
        /// default button whose handler moves bisInput to its row. Counts: 1 uses only button 5; 2
        /// uses 1 and 3; 3 uses 1, 3 and 5; 4 uses 1 to 4; 5 uses all.
        /// </summary>
        private void OnNumberOfButts_CheckedChanged(object sender, EventArgs e) {
            var rb = sender as RadioButton;

            switch (rb.Text) {
                case "1":
                    pnlDeviceImage.BackgroundImage = Images.butt1;
                    ToggleButtons(false, false, false, false, true);
                    ToggleLabels(false, false, false, false, true);
                    rdoMsg5.Checked = true;
                    OnRdoMessage_Click(rdoMsg5, EventArgs.Empty);
                    
                    break;
                case "2":
                    pnlDeviceImage.BackgroundImage = Images.butt2h;
                    ToggleButtons(true, false, true, false, false);
                    ToggleLabels(true, false, true, false, false);
                    // For 2 or 3 buttons, vertical is forced and its handler called directly, so
                    // the picture and enabled buttons match even when vertical was already checked
                    // and no event fires.
                    rdoVertical.Checked = true;
                    OnButtOrientation_CheckedChanged(rdoVertical, EventArgs.Empty);
                    rdoMsg1.Checked = true;
                    OnRdoMessage_Click(rdoMsg1, EventArgs.Empty);
                    
                    break;
                case "3":
                    pnlDeviceImage.BackgroundImage = Images.butt3h;
                    ToggleButtons(true, false, true, false, true);
                    ToggleLabels(true, false, true, false, true);
                    rdoVertical.Checked = true;
                    OnButtOrientation_CheckedChanged(rdoVertical, EventArgs.Empty);
                    rdoMsg1.Checked = true;
                    OnRdoMessage_Click(rdoMsg1, EventArgs.Empty);
                    
                    break;
                case "4":
                    pnlDeviceImage.BackgroundImage = Images.butt4;
                    ToggleButtons(true, true, true, true, false);
                    ToggleLabels(true, true, true, true, false);
                    rdoMsg1.Checked = true;
                    OnRdoMessage_Click(rdoMsg1, EventArgs.Empty);
                    
                    break;
                case "5":
                    pnlDeviceImage.BackgroundImage = Images.butt5;
                    ToggleButtons(true, true, true, true, true);
                    ToggleLabels(true, true, true, true, true);
                    rdoMsg1.Checked = true;
                    OnRdoMessage_Click(rdoMsg1, EventArgs.Empty);
                    
                    break;
            }
            // Orientation applies only to the 2- and 3-button layouts.
            pnlButtOrientation.Enabled = rdoButtNo2.Checked || rdoButtNo3.Checked;
        }

        void ToggleButtons(bool enable1, bool enable2, bool enable3, bool enable4, bool enable5) {
            rdoMsg1.Enabled = enable1;
            rdoMsg2.Enabled = enable2;
            rdoMsg3.Enabled = enable3;
            rdoMsg4.Enabled = enable4;
            rdoMsg5.Enabled = enable5;
        }
        void ToggleLabels(bool enable1, bool enable2, bool enable3, bool enable4, bool enable5) {
            lbl1.Visible = enable1;
            lbl2.Visible = enable2;
            lbl3.Visible = enable3;
            lbl4.Visible = enable4;
            lbl5.Visible = enable5;
        }

        /// <summary>
        /// Only rdoVertical's CheckedChanged is wired here. That is enough because the two
        /// orientation radios share a panel, so switching either one changes rdoVertical.
        /// Horizontal uses buttons 2 and 4, vertical uses 1 and 3, and the 3-button layout also
        /// keeps 5. When the count is not 2, the 3-button pictures are used.
        /// </summary>
        private void OnButtOrientation_CheckedChanged(object sender, EventArgs e) {
            bool isHorizontal = rdoHorizontal.Checked;

            if (rdoButtNo2.Checked) pnlDeviceImage.BackgroundImage = (isHorizontal ? Images.butt2h : Images.butt2v);
            else pnlDeviceImage.BackgroundImage = (rdoHorizontal.Checked ? Images.butt3h : Images.butt3v);

            if (isHorizontal) {
                rdoMsg2.Checked = true;
                OnRdoMessage_Click(rdoMsg2, EventArgs.Empty);
            } else {
                rdoMsg1.Checked = true;
                OnRdoMessage_Click(rdoMsg1, EventArgs.Empty);
            }

            ToggleButtons(!isHorizontal, isHorizontal, !isHorizontal, isHorizontal, !rdoButtNo2.Checked);
            ToggleLabels(!isHorizontal, isHorizontal, !isHorizontal, isHorizontal, !rdoButtNo2.Checked);
        }

        /// <summary>
        /// Startup order matters. Default rows are added before the button handler moves bisInput
        /// onto them. The light programmer is created before the config dialog, whose close handler
        /// updates it. When no variant is configured, the dialog opens modally first, so
        /// UpdateLayout runs twice: from its close handler and at the end here.
        /// </summary>
        private void OnMainForm_Load(object sender, EventArgs e) {
            Globals.AppName = "Galritro Ltd. 12-86 PSD";
            Text = Globals.AppName + " v" + Application.ProductVersion + " < " + Lits.Disconnected + " >";

            _ep = new ErrorProvider();
            _errorList = new List<string>();

            _serialComms = new SerialComms();
            _serialComms.RxDataReceived += OnSerialComms_RxDataReceived;

            _tmrProgTimer = new Timer(Globals.ProgramInterval);
            _tmrProgTimer.Elapsed += OnTmrProgTimer_Elapsed;
            
            _tmrTimeout = new Timer(Globals.ConnectTimeout);
            _tmrTimeout.Elapsed += OnTmrTimeout_Elapsed;

            _timerList = new List<TimeSpan>();
            _stopWatch = new Stopwatch();

            CreateDefaultValues();

            OnNumberOfButts_CheckedChanged(rdoButtNo1, EventArgs.Empty);

            _lightProgrammer = new LightProgrammer(Settings.Default.TickInterval, Settings.Default.PreambleLength);
            _lightProgrammer.Ticked += OnLightProgrammer_Ticked;

            if (PcbVariant == Variant.Undefined)
            {
                ConfigForm cf = new ConfigForm(psdDs);
                cf.FormClosed += OnConfigForm_FormClosed;
                cf.ShowDialog();
            }
            
            UpdateLayout();
        }

        /// <summary>
        /// Re-applies settings after the config dialog: tick interval and preamble length go to the
        /// light programmer, and light mode drops any serial connection.
        /// </summary>
        void OnConfigForm_FormClosed(object sender, EventArgs e) {
            if (IsLightProgrammer) _serialComms.Disconnect();
            lstInfo.BackColor = Color.White;
            _lightProgrammer.TickInterval = Settings.Default.TickInterval;
            _lightProgrammer.PreambleLength = Settings.Default.PreambleLength;
            UpdateLayout();
        }

        void UpdateLayout() {
            SetModel();
            ChangeProgMode();
        }

        /// <summary>
        /// Queues the screen update to the UI thread without waiting, since the tick may arrive on
        /// another thread.
        /// </summary>
        void OnLightProgrammer_Ticked(object sender, LightProgrammerEventArgs e) {
            UpdateDelegate cb = UpdateScreen;
            BeginInvoke(cb, new object[] { e });
        }

        /// <summary>
        /// Layout shared by the two board variants: a fixed five-button row, number labels moved to
        /// match the board picture, and the count radios locked except 5. Checking 5 raises its
        /// CheckedChanged handler when it was not already checked.
        /// </summary>
        void SetPcbVariant() {
            lbl5.Location = new Point(51, 20);
            lbl1.Location = new Point(97, 20);
            lbl2.Location = new Point(143, 20);
            lbl3.Location = new Point(189, 20);
            lbl4.Location = new Point(236, 20);
            rdoButtNo1.Enabled = false;
            rdoButtNo2.Enabled = false;
            rdoButtNo3.Enabled = false;
            rdoButtNo4.Enabled = false;
            rdoButtNo5.Checked = true;

            pnlDeviceImage.BackgroundImage = Images.pcb;
        } 

        /// <summary>
        /// Arranges the editor for the configured variant. Only _12860000 lets the user choose 1 to
        /// 4 buttons, and only _12865500 shows the Is Output checkbox; Undefined leaves the layout
        /// unchanged. OnChkIsOutput_CheckedChanged is called with nulls, which it ignores, to
        /// recompute whether the detail fields are editable.
        /// </summary>
        void SetModel() {
            switch (PcbVariant)
            {
                case Variant._12860000:
                    lbl1.Location = new Point(114, 77);
                    lbl2.Location = new Point(114, 48);
                    lbl3.Location = new Point(158, 48);
                    lbl4.Location = new Point(158, 77);
                    lbl5.Location = new Point(136, 62);

                    rdoButtNo1.Enabled = true;
                    rdoButtNo2.Enabled = true;
                    rdoButtNo3.Enabled = true;
                    rdoButtNo4.Enabled = true;
                    rdoButtNo1.Checked = true;

                    pnlDeviceImage.BackgroundImage = Images.butt1;
                    chkIsOutput.Visible = false;
                    break;
                case Variant._12865000:
                    SetPcbVariant();
                    chkIsOutput.Visible = false;
                    break;
                case Variant._12865500:
                    SetPcbVariant();
                    chkIsOutput.Visible = true;
                    btnRead.Visible = true;
                    btnProgram.Visible = true;
                    break;
            }
            OnChkIsOutput_CheckedChanged(null, null);
        }

        /// <summary>
        /// Runs on the UI thread for every tick: the list background shows the tick colour and the
        /// progress bar steps. During programming, the time since the previous tick is recorded and
        /// the stopwatch restarted; with _lpPacketLength 50 the run ends when Ticks reaches 49.
        /// During a connect preamble, only the status and progress are reset at the end.
        /// </summary>
        void UpdateScreen(LightProgrammerEventArgs e) {
            lstInfo.BackColor = e.TickColor;
            tspProgressBar.PerformStep();

            if (!_isConnecting) {
                _timerList.Add(_stopWatch.Elapsed);
                _stopWatch.Reset();
                _stopWatch.Start();

                if (e.Ticks >= _lpPacketLength - 1) DisplayLightProgResults();
            } else {
                if (e.Ticks >= _lpPacketLength - 1) {
                    SetStatus("...");
                    tspProgressBar.Value = 0;
                }
            }
        }

        /// <summary>
        /// Lists each recorded interval, then the minimum, maximum and mean. Min and max start from
        /// the first sample; with no samples both stay 0 and the mean is NaN.
        /// </summary>
        void DisplayLightProgResults() {
            AddLstMsg("Program Complete. Processed " + _timerList.Count + " bits.");
            AddLstMsg("---------------------------------------------------------------");
            double maxTime = 0, minTime = 0;

            for (int i = 0; i < _timerList.Count; i++) {
                double ts = _timerList[i].TotalMilliseconds;
                if (i == 0) maxTime = minTime = ts;
                if (ts < minTime) minTime = ts;
                if (ts > maxTime) maxTime = ts;
                string str = "Bit: {0}, {1}ms";
                AddLstMsg(string.Format(str, i, ts.ToString()));
            }
            AddLstMsg("---------------------------------------------------------------");
            AddLstMsg("Fastest tick: " + minTime);
            AddLstMsg("Slowest tick: " + maxTime);

            AddLstMsg("Average tick: " + GetAverageTime(_timerList).ToString("0.0000"));

            btnProgram.Text = "Program";
            btnConnectDisconnect.Enabled = true;
            LightProgramComplete();
        }

        /// <summary>
        /// Mean in milliseconds; for example, intervals of 10, 12 and 14 ms give 12. An empty list
        /// divides 0 by 0 and returns NaN.
        /// </summary>
        public double GetAverageTime(List<TimeSpan> list) {
            double total = 0;
            foreach (TimeSpan l in list) total += l.TotalMilliseconds;
            return total / list.Count;
        }

        /// <summary>
        /// Appends at the end, while InsertLstMsg and InsertInfoLstMsg put the newest lines at the
        /// top.
        /// </summary>
        void AddLstMsg(string msg) {
            lstInfo.Items.Add(msg);
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a pool thread by default, so the work is queued to
        /// the UI thread before it touches controls.
        /// </summary>
        void OnTmrTimeout_Elapsed(object sender, ElapsedEventArgs e) {
            if (InvokeRequired) BeginInvoke(new ProcessData(OperationTimedOut));
            else OperationTimedOut();
        }

        void OperationTimedOut() {
            _tmrTimeout.Stop();
            ResetAfterError(Lits.DeviceNotResponding, string.Empty);
        }

        /// <summary>
        /// Common abort path for timeouts and reply parse errors: stops the watchdog, drops
        /// buffered serial data, clears per-operation state and shows the error. When rxd is not
        /// empty, the last command and reply are appended. Program and Read are re-enabled unless a
        /// connect attempt was in progress.
        /// </summary>
        void ResetAfterError(string errorMsg, string rxd) {
            _tmrTimeout.Stop();
            if(rxd.Length > 0) errorMsg = errorMsg + " <TX>" + _currentTxd.Trim() + "<RX>" + rxd;
            InsertInfoLstMsg(Lits.OperationFailed);
            SetStatus("...");
            tspProgressBar.Style = ProgressBarStyle.Blocks;
            btnConnectDisconnect.Enabled = true;
            _serialComms.ClearBuffers();
            ResetVars();
            if(!_isConnecting) ToggleAll(true);
            Helpers.ShowMsg(errorMsg);
        }

        void ToggleAll(bool enabled) {
            ToggleControlButts(enabled);
        }

        void ToggleControlButts(bool isConnected) {
            btnProgram.Enabled = isConnected;
            btnRead.Enabled = isConnected;
        }

        /// <summary>
        /// Clears per-operation state and turns IsListening off until the next command sets it
        /// again.
        /// </summary>
        void ResetVars() {
            _currentTxd = string.Empty;
            _rxData = string.Empty;
            _isValidating = false;
            _serialComms.IsListening = false;
        }

        void SetStatus(string msg) {
            tspStatus.Text = Lits.DefaultStatus + ' ' + msg;
        }

        /// <summary>
        /// Highlights the label of the selected button; for example, 3 colours lbl3 and resets the
        /// other four.
        /// </summary>
        void SetButtonLabel(int buttNo) {
            lbl1.BackColor = buttNo == 1 ? _labelSelectedBackColor : _labelBackColor;
            lbl2.BackColor = buttNo == 2 ? _labelSelectedBackColor : _labelBackColor;
            lbl3.BackColor = buttNo == 3 ? _labelSelectedBackColor : _labelBackColor;
            lbl4.BackColor = buttNo == 4 ? _labelSelectedBackColor : _labelBackColor;
            lbl5.BackColor = buttNo == 5 ? _labelSelectedBackColor : _labelBackColor;
        }

        /// <summary>
        /// Stores the reply and queues RxDataReceived on the UI thread; _rxData is also what the
        /// programming timer later passes on.
        /// </summary>
        void OnSerialComms_RxDataReceived(object sender, RxDataReceivedEventArgs e) {
            _rxData = e.RxData;
            RxData cb = RxDataReceived;
            BeginInvoke(cb, new object[] { _rxData });
        }

        /// <summary>
        /// Read commands are the command name, '?' and a carriage return, e.g. "+M2?". Reading mode
        /// routes the reply to ParseRxData.
        /// </summary>
        void SendReadCmd(string cmd) {
            _tmrTimeout.Interval = Globals.OperationTimeout;
            _serialComms.IsListening = true;
            _commsMode = CommsMode.Reading;
            _currentCmd = cmd;

            var cmdString = cmd + "?" + '\r';
            _currentTxd = cmdString;
            _serialComms.Write(cmdString);
        }

        /// <summary>
        /// Writes RIC code index as command +C(index+1), sending the decimal value from RicCodes
        /// column 1 as six hex digits: 1234567 becomes "+C1=12D687". The UI thread then sleeps 150
        /// ms. ParseRicCode does the reverse.
        /// </summary>
        void SendRicCodeCmd(int index) {
            string cmd = "+C" + (index + 1);
            int ricCode = int.Parse(psdDs.RicCodes[index][1].ToString());
            var cmdString = cmd + "=" + ricCode.ToString("X6") + '\r';
            _currentTxd = cmdString;
            _currentCmd = cmd;
            _serialComms.Write(cmdString);
            Thread.Sleep(150);
        }

        /// <summary>
        /// Builds the output byte for +C5. All bits start at 1, and a bit is cleared for each
        /// button marked as output in column 4 of its Input row: button 1 on bit 5, button 4 on bit
        /// 0, button 5 on bit 1. Buttons 1 and 5 marked give 255 ^ 32 ^ 2 = 221, sent as "DD".
        /// These are the three buttons for which OnRdoMessage_Click enables the checkbox.
        /// </summary>
        int CalcOutputs() {
            int bitMap = 255;

            if((bool)psdDs.Input[0][4]) bitMap ^= (1 << 5);
            if((bool)psdDs.Input[3][4]) bitMap ^= (1 << 0);
            if((bool)psdDs.Input[4][4]) bitMap ^= (1 << 1);

            return bitMap;
        }

        /// <summary>
        /// Inverse of CalcOutputs: a cleared bit means the button is an output. For example, 221
        /// sets buttons 1 and 5 and clears button 4; the other bits are ignored.
        /// </summary>
        void ParseOutputs(int bitMap) {
            psdDs.Input[0][4] = (bitMap & (1 << 5)) == 0;
            psdDs.Input[3][4] = (bitMap & (1 << 0)) == 0;
            psdDs.Input[4][4] = (bitMap & (1 << 1)) == 0;
        }

        /// <summary>
        /// Stops itself so each start yields one ParseTxData call, then hands the latest reply to
        /// the UI thread.
        /// </summary>
        void OnTmrProgTimer_Elapsed(object sender, ElapsedEventArgs e) {
            _tmrProgTimer.Stop();
            RxData cb = ParseTxData;
            BeginInvoke(cb, new object[] { _rxData });
        }

        /// <summary>
        /// Dispatches a reply by mode. Programming replies are handled after _tmrProgTimer runs
        /// out, while read replies are parsed at once. The connect handshake waits for a reply
        /// containing "1286", sends test mode, and counts as connected once a reply contains
        /// "TESTMODE"; other replies in those modes are ignored. A FormatException from parsing
        /// aborts the operation.
        /// </summary>
        void RxDataReceived(string rxData) {
            try {
                switch (_commsMode) {
                    case CommsMode.Programming:
                        _tmrProgTimer.Start();
                        break;
                    case CommsMode.Reading:
                        ParseRxData(rxData);
                        break;
                    case CommsMode.Connect:
                        if (rxData.Contains("1286")) SendTestModeCmd();
                        break;
                    case CommsMode.TestMode:
                        if (rxData.Contains("TESTMODE")) SetConnected();
                        break;
                    case CommsMode.None:
                        break;
                }
            } catch (FormatException fe) {
                ResetAfterError(fe.Message, rxData);
            }
        }

        /// <summary>
        /// Starts the read chain shared by Read and post-programming verification. It begins with
        /// +B so the frequency block is stored before the +F reply is decoded.
        /// </summary>
        void InitRead() {
            _commsMode = CommsMode.Reading;
            ToggleAll(false);
            btnConnectDisconnect.Enabled = false;
            tspProgressBar.Value = 0;
            ResetTimeout();
            _serialComms.IsListening = true;
            InsertInfoLstMsg(_isValidating ? Lits.StatusValidationStarted : Lits.StatusReadStarted);
            SetStatus(_isValidating ? Lits.StatusValidating : Lits.StatusReading);
            tspProgressBar.Style = ProgressBarStyle.Marquee;
            SendReadCmd("+B");
            
        }

        /// <summary>
        /// A port not ready for writing is not retried: the connection is forced closed and must be
        /// reopened. BeginValidation also calls this with null arguments.
        /// </summary>
        private void OnBtnRead_Click(object sender, EventArgs e)
        {
            if (_serialComms.IsPortReadyForWriting()) InitRead();
            else ChangeConnectionState(true);
        }

        /// <summary>
        /// Colours the frequency red when the text is not a number or lies outside FreqMin to
        /// FreqMax inclusive; with limits of 400 and 480, "500" would turn red. A valid value
        /// clears the error icon; an invalid one does not set it here.
        /// </summary>
        void OnTxtFrequency_TextChanged(object sender, EventArgs e) {
            var txtBox = sender as TextBox;
            double freq = -1;
            bool isValid = double.TryParse(txtBox.Text, out freq);

            if (isValid)
                if (freq > Globals.FreqMax || freq < Globals.FreqMin) isValid = false;

            if (isValid) isValid = IsFreqValid(freq);

            if (isValid) ClearError(txtBox);

            txtFrequency.ForeColor = isValid ? Color.Black : Color.Red;
        }

        bool IsFreqValid(double freq) {
            return true;
        }

        /// <summary>
        /// Second handshake step: sends "+PR" and a carriage return, then switches to TestMode so
        /// the next reply is checked for "TESTMODE".
        /// </summary>
        void SendTestModeCmd() {
            _tmrTimeout.Interval = Globals.OperationTimeout;
            _serialComms.IsListening = true;
            _commsMode = CommsMode.TestMode;
            _currentCmd = "+PR";
            var cmdString = _currentCmd + '\r';
            _currentTxd = cmdString;
            _serialComms.Write(cmdString);
        }

        /// <summary>
        /// A read reply counts as failed only when it contains "FAIL". The failure is logged with
        /// the command text in _errorList, and the read carries on.
        /// </summary>
        bool HasReadErrors(string data) {
            var hasError = false;
            var msg = string.Empty;

            if (data.Contains("FAIL")) {
                msg = Lits.ParamaterError + " " + _currentTxd;
                hasError = true;
            }

            if (msg.Length > 0) _errorList.Add(msg);

            return hasError;
        }

        /// <summary>
        /// Stop then Start restarts the full countdown for the next reply.
        /// </summary>
        void ResetTimeout() {
            _tmrTimeout.Stop();
            _tmrTimeout.Start();
        }

        /// <summary>
        /// Handles one read reply: logs it, stores it unless it failed, and sends the next read.
        /// Order: +B, +F, +M1 to +M5, then on variant _12865500 +C1 to +C5; the chain ends in
        /// EndRead after +M5 or +C5. A failed step keeps going, so later values are still read.
        /// </summary>
        void ParseRxData(string rxData) {
            var hasFailed = HasReadErrors(rxData);

            InsertLstMsg("<TX>" + _currentTxd.Trim() + "<RX>" + rxData);

            switch (_currentCmd) {
                case "+B":
                    if (!hasFailed) UpdateDs(rxData);
                    ResetTimeout();
                    SendReadCmd("+F");

                    break;
                case "+F":
                    if (!hasFailed) UpdateDs(rxData);
                    ResetTimeout();
                    SendReadCmd("+M1");

                    break;
                case "+M1":
                    if (!hasFailed) UpdateDs(rxData);
                    ResetTimeout();
                    SendReadCmd("+M2");
                    break;
                case "+M2":
                    if (!hasFailed) UpdateDs(rxData);
                    ResetTimeout();
                    SendReadCmd("+M3");
                    break;
                case "+M3":
                    if (!hasFailed) UpdateDs(rxData);
                    ResetTimeout();
                    SendReadCmd("+M4");
                    break;
                case "+M4":
                    if (!hasFailed) UpdateDs(rxData);
                    ResetTimeout();
                    SendReadCmd("+M5");
                    break;
                case "+M5":
                    if (!hasFailed) UpdateDs(rxData);

                    if (PcbVariant == Variant._12865500) {
                        ResetTimeout();
                        SendReadCmd("+C1");
                    } else EndRead();
                    break;

                case "+C1": // RIC Code 1.
                    if (!hasFailed) UpdateDs(rxData);
                    
                    ResetTimeout();
                    SendReadCmd("+C2");
                    break;
                case "+C2": // RIC Code 2.
                    if (!hasFailed) UpdateDs(rxData);

                    ResetTimeout();
                    SendReadCmd("+C3");
                    break;
                case "+C3": // RIC Code 3.
                    if (!hasFailed) UpdateDs(rxData);

                    ResetTimeout();
                    SendReadCmd("+C4");
                    break;
                case "+C4": // RIC Code 4.
                    if (!hasFailed) UpdateDs(rxData);

                    ResetTimeout();
                    SendReadCmd("+C5");
                    break;
                case "+C5": // Receiver Configuration.
                    if (!hasFailed) UpdateDs(rxData);

                    EndRead();
                    break;
            }
        }

        /// <summary>
        /// Turns frequency text into the +F value and, as a side effect, writes the two-hex-digit
        /// FrequencyBlock into psdDs. After dividing by 10, the integer part must be 24 to 47,
        /// otherwise a FormatException is thrown. For "462.5": 46.25 gives block 46, stored as "16"
        /// (46 - 24 = 22). The fraction 250000 millionths times 64000 over 1000000 gives 16000,
        /// returned as "3E80".
        /// </summary>
        string EncodeFreq(string strfreq) {
            var freq = double.Parse(strfreq);
            int block = (int)(freq /= 10);

            if (block < 24 || block >= 48) throw new FormatException(Lits.ErrorFrequency);

            int freqBlock = block - 24;
            long pulse = (long)(freq *= 1000000);
            long shift = pulse - block * 1000000;

            shift *= 64000;
            shift /= 1000000;
            psdDs.General[0].FrequencyBlock = freqBlock.ToString("X2");
            return shift.ToString("X4");
        }

        /// <summary>
        /// Inverse of EncodeFreq: "3E80" with block "16" gives 16000 / 64000 + 46 = 46.25, and
        /// times 10 that is "462.5". Formatting uses the culture set in the constructor.
        /// </summary>
        string DecodeFreq(string freqAsHex, string freqBlock) {
            var varShift = int.Parse(freqAsHex, System.Globalization.NumberStyles.HexNumber);
            int block = int.Parse(freqBlock, System.Globalization.NumberStyles.HexNumber) + 24;
            double freq = varShift / 64000.0 + block;
            freq *= 10;
            return freq.ToString();
        }

        string DecodeFreqs(string freqAsHex, string freqBlock)
        {
            var varShift = int.Parse(freqAsHex, System.Globalization.NumberStyles.HexNumber);
            int block = int.Parse(freqBlock, System.Globalization.NumberStyles.HexNumber) + 24;
            double freq = varShift / 64000.0 + block;
            freq *= 10;
            return freq.ToString();
        }

        /// <summary>
        /// Writes one read reply into psdDs according to _currentCmd, then refreshes the bound
        /// controls. Any exception, such as a short reply in Substring or a non-hex digit, is
        /// rethrown as a FormatException whose message starts with the reply. RxDataReceived turns
        /// that into ResetAfterError.
        /// </summary>
        void UpdateDs(string rxData) {
            try {
                switch (_currentCmd) {
                    case "+B":
                        // +B must be stored before +F arrives, because DecodeFreq needs this
                        // block.
                        psdDs.General[0].FrequencyBlock = rxData;
                        break;
                    case "+F":
                        psdDs.General[0].Frequency = DecodeFreq(rxData, psdDs.General[0].FrequencyBlock);
                        break;
                    case "+M1":
                        ParseInput(rxData, 0);
                        break;
                    case "+M2":
                        ParseInput(rxData, 1);
                        break;
                    case "+M3":
                        ParseInput(rxData, 2);
                        break;
                    case "+M4":
                        ParseInput(rxData, 3);
                        break;
                    case "+M5":
                        ParseInput(rxData, 4);
                        break;
                    case "+C1": // RIC Code 1.
                        ParseRicCode(rxData, 0);
                        break;
                    case "+C2": // RIC Code 2.
                        ParseRicCode(rxData, 1);
                        break;
                    case "+C3": // RIC Code 3.
                        ParseRicCode(rxData, 2);
                        break;
                    case "+C4": // RIC Code 4.
                        ParseRicCode(rxData, 3);
                        break;
                    case "+C5": // Receiver Configuration.
                        ParseReceiverConfig(rxData);
                        break;
                }
                UpdateBindings();
            } catch (Exception ex) {
                throw new FormatException(rxData + ". " + ex.Message);
            }
        }

        /// <summary>
        /// Makes the three binding sources re-read psdDs after code changed it, so the controls
        /// show the new values.
        /// </summary>
        private void UpdateBindings()
        {
            bisGeneral.ResetBindings(false);
            bisPagerType.ResetBindings(false);
            bisInput.ResetBindings(false);
        }

        /// <summary>
        /// The reply layout matches what SendInputProgCmd writes: two type letters, seven RIC
        /// digits, a separator, one beep digit, a separator, then the message. "CN0001234 2 555"
        /// gives type CN, RIC "0001234", beep 2 and message "555". Any prefix other than CA is
        /// taken as CN, and replies shorter than 12 characters throw.
        /// </summary>
        void ParseInput(string rxData, int index) {
            psdDs.Input[index].PagerTypeFk = rxData.StartsWith("CA") ? "CA" : "CN";
            psdDs.Input[index].RicCode = rxData.Substring(2, 7);
            psdDs.Input[index].BeepLevel = Convert.ToInt32(rxData.Substring(10, 1));
            psdDs.Input[index].Message = rxData.Substring(12);
        }

        /// <summary>
        /// The reply is hex and is stored as seven decimal digits: "12D687" becomes "1234567", and
        /// "FF" becomes "0000255".
        /// </summary>
        void ParseRicCode(string rxData, int index) {
            var n = int.Parse(rxData, System.Globalization.NumberStyles.HexNumber);
            psdDs.RicCodes[index][1] = n.ToString("0000000");
        }

        /// <summary>
        /// The reply has three hex fields: two digits of unit ID with the pager type in bit 7, two
        /// digits of outputs, and the rest as the default value. "8ADD00" gives PagerType 0 and
        /// UnitID "10" from 0x8A, marks buttons 1 and 5 as outputs from 0xDD, and sets default 0.
        /// SendReceiverConfigCmd builds the same layout.
        /// </summary>
        void ParseReceiverConfig(string rxData) {
            int unitID = int.Parse(rxData.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            int output = int.Parse(rxData.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
            int defaultVal = int.Parse(rxData.Substring(4), System.Globalization.NumberStyles.HexNumber);
            

            psdDs.General[0].PagerType = (unitID & 0x80) > 0 ? 0 : 1;
            psdDs.General[0].UnitID = CalcID(unitID);
            psdDs.General[0].OutputDefaultVal = defaultVal;
            ParseOutputs(output);
        }

        /// <summary>
        /// Keeps the low seven bits, the same as unitID &amp; 0x7F, as two decimal digits; 0x85
        /// gives "05".
        /// </summary>
        string CalcID(int unitID) {
            var bitVal = 1;
            int id = 0;

            for (int i = 0; i < 7; i++) {
                if ((unitID & bitVal) > 0) id += bitVal;
                bitVal *= 2;
            }
            return id.ToString("00");
        }

        /// <summary>
        /// Seeds the two pager types and one General row, then five Input rows and five RicCodes
        /// rows. The post-increment loop sees i = 1 to 5 inside the body, giving "Message 1" to
        /// "Message 5". Later code indexes Input rows 0 to 4 and General row 0 without checks, so
        /// these rows must exist.
        /// </summary>
        void CreateDefaultValues() {
            psdDs.PagerType.Rows.Add("CA", "Alpha Numeric");
            psdDs.PagerType.Rows.Add("CN", "Numeric");
            psdDs.General.AddGeneralRow("458.6", "00", "1286", "00", 0, 0);
            int i = 0;
            while (i++ <= 4) psdDs.Input.AddInputRow(1, "1234567", "Message " + i, false, "CA");
            i = 0;
            while (i++ <= 4) psdDs.RicCodes.AddRicCodesRow("1234567");
        }

        /// <summary>
        /// Newest first: inserted at the top of the list.
        /// </summary>
        void InsertLstMsg(string msg) {
            lstInfo.Items.Insert(0, msg);
        }

        /// <summary>
        /// Status lines get a timestamp and angle brackets, setting them apart from TX/RX lines.
        /// </summary>
        void InsertInfoLstMsg(string msg) {
            lstInfo.Items.Insert(0, "< " + DateTime.Now + " " + msg + " >");
        }

        /// <summary>
        /// In light mode, Connect sends the preamble: the progress maximum and _lpPacketLength are
        /// set to its length, and _isConnecting makes UpdateScreen skip timing. Otherwise the
        /// button toggles the serial connection.
        /// </summary>
        void OnBtnConnectDisconnect_Click(object sender, EventArgs e) {
            if (IsLightProgrammer) {
                _isConnecting = true;
                tspProgressBar.Value = 0;
                tspProgressBar.Maximum = _lightProgrammer.PreambleLength;
                _lpPacketLength = _lightProgrammer.PreambleLength;
                SetStatus("Connecting...");
                lstInfo.Items.Clear();
                lstInfo.BackColor = Color.White;
                _lightProgrammer.Connect();
            } else ChangeConnectionState(false);
        }

        void ClearList() {
            lstInfo.Items.Clear();
            SetStatus("...");
        }

        /// <summary>
        /// Ends the handshake. Program and Save are enabled only when psdDs was filled by a read or
        /// a load; otherwise only Read is, so a fresh connection must read first.
        /// </summary>
        void SetConnected() {
            _tmrTimeout.Stop();
            Text = Globals.AppName + " v" + Application.ProductVersion + " < " + Lits.Connected + " >";
            InsertInfoLstMsg(Lits.Connected);
            btnConnectDisconnect.Text = Lits.Disconnect;
            SetStatus(Lits.Connected);
            tspProgressBar.Style = ProgressBarStyle.Blocks;
            btnConnectDisconnect.Enabled = true;
            _isConnected = true;
            _isConnecting = false;

            if (_deviceRead) {
                ToggleAll(true);
                saveToolStripMenuItem.Enabled = true;
            } else btnRead.Enabled = true;
        }

        /// <summary>
        /// Connects only when not forced and the button says Connect; every other call disconnects,
        /// so passing true always ends disconnected. An empty ComPort setting does nothing, and a
        /// busy port re-enables the button. A successful open starts the ConnectTimeout watchdog,
        /// sets Connect mode and raises DTR, and RxDataReceived continues the handshake. Disconnect
        /// drops DTR and waits 500 ms on the UI thread before closing.
        /// </summary>
        public void ChangeConnectionState(bool forceDisconnect) {
            bool shouldConnect = !forceDisconnect && btnConnectDisconnect.Text.Equals(Lits.Connect);

            if (shouldConnect) {
                string port = Settings.Default.ComPort;
                if (port.Length < 1) return;
                btnConnectDisconnect.Enabled = false;
                _serialComms.Disconnect();
                if (!SerialComms.IsPortInUse(port)) {
                    _tmrTimeout.Interval = Globals.ConnectTimeout;
                    _tmrTimeout.Start();
                    _serialComms.Connect(port);
                    _serialComms.IsListening = true;
                    _commsMode = CommsMode.Connect;
                    _isConnecting = true;
                    _serialComms.DTREnable = true;
                    SetStatus(Lits.Connecting);
                    tspProgressBar.Style = ProgressBarStyle.Marquee;
                } else btnConnectDisconnect.Enabled = true;
            } else {
                _serialComms.DTREnable = false;
                Thread.Sleep(500);
                _serialComms.Disconnect();
                Text = Globals.AppName + " v" + Application.ProductVersion + " < " + Lits.Disconnected + " >";
                InsertInfoLstMsg(Lits.Disconnected);
                SetStatus(Lits.Disconnected);
                btnConnectDisconnect.Text = Lits.Connect;
                _isConnected = false;
                ToggleControlButts(false);
            }
        }

        /// <summary>
        /// Releases the light programmer and closes the serial port through a forced disconnect.
        /// </summary>
        private void OnMainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            _lightProgrammer.Dispose();
            ChangeConnectionState(true);
        }

        private void OnLoadToolStripMenuItem_Click(object sender, EventArgs e) {
            LoadData();
        }

        /// <summary>
        /// Reads the file twice. First it goes into a temporary dataset to check that General row 0
        /// has ProductID "1286"; only then is psdDs cleared and read again, so a rejected file
        /// leaves the current data untouched. Binding on bisGeneral is suspended while the table is
        /// empty. Format, XML and constraint errors are reported; other exceptions propagate.
        /// </summary>
        private void LoadData() {
            try {
                ofdOpenFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                DialogResult result = ofdOpenFile.ShowDialog();
                if (result.Equals(DialogResult.OK)) {
                    var ds = new PsdDs();
                    ds.ReadXml(ofdOpenFile.FileName);

                    // A missing ID is thrown with an empty message, so only the generic
                    // read-problem text is shown.
                    if (ds.General[0].IsProductIDNull()) throw new XmlException(string.Empty);

                    string productID = ds.General[0].ProductID;
                    if (!productID.Equals("1286")) throw new XmlException(string.Format(" This file belongs to the {0} PSD.", productID));

                    _deviceRead = true;
                    saveToolStripMenuItem.Enabled = true;
                    
                    ToggleAll(true);

                    // Loaded data alone does not enable device operations without a connection.
                    if (!_isConnected) {
                        btnProgram.Enabled = false;
                        btnRead.Enabled = false;
                    }

                    bisGeneral.SuspendBinding();
                    psdDs.Clear();
                    psdDs.ReadXml(ofdOpenFile.FileName);
                    bisGeneral.ResumeBinding();
                    psdDs.Input[0].PagerTypeFk = ds.Input[0].PagerTypeFk;
                    UpdateBindings();
                    // Moves the editor to button 1.
                    SelectButton(1);
                    Helpers.ShowMsg(Lits.LoadSuccess, MessageBoxIcon.Information);
                }
            } catch (FormatException ex) {
                Helpers.ShowMsg(Lits.FileReadProblem + " " + ex.Message);
            } catch (XmlException ex) {
                Helpers.ShowMsg(Lits.FileReadProblem + " " + ex.Message);
            } catch (ConstraintException ex) {
                Helpers.ShowMsg(Lits.FileReadProblem + " " + ex.Message);
            }
        }

        private void OnExitToolStripMenuItem_Click(object sender, EventArgs e) {
            Close();
        }

        private void OnSaveToolStripMenuItem_Click(object sender, EventArgs e) {
            SaveData();
        }

        /// <summary>
        /// AcceptChanges commits pending row edits before writing. The path is declared outside the
        /// try so the error messages can name it.
        /// </summary>
        private void SaveData() {
            var path = string.Empty;
            try {
                sfdSaveFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                DialogResult result = sfdSaveFile.ShowDialog();
                if (result.Equals(DialogResult.OK)) {
                    path = sfdSaveFile.FileName;
                    psdDs.AcceptChanges();
                    psdDs.WriteXml(path);
                    Helpers.ShowMsg(Lits.SaveXmlSuccess + path, MessageBoxIcon.Information);
                }
            } catch (IOException ex) {
                Helpers.ShowMsg(Lits.XmlSaveError + path + " " + ex.Message);
            } catch (XmlException ex) {
                Helpers.ShowMsg(Lits.XmlSaveError + path + " " + ex.Message);
            } catch (ConstraintException ex) {
                Helpers.ShowMsg(Lits.XmlSaveError + path + " " + ex.Message);
            }
        }

        /// <summary>
        /// Wired to CheckedChanged of the five message radios, and also called directly. The button
        /// number is the first character of the radio text minus '0' (48), so "3" gives 3, and
        /// moving bisInput to row 2 makes every bound detail control show that button. Is Output is
        /// enabled only for buttons 1, 4 and 5, the ones CalcOutputs maps to bits.
        /// </summary>
        private void OnRdoMessage_Click(object sender, EventArgs e) {
            var rb = sender as RadioButton;
            var btn = rb.Text.Trim()[0] - 48;
            SetButtonLabel(btn);

            chkIsOutput.Enabled = btn == 1 || btn == 4 || btn == 5;

            _selectedButton = btn;
            bisInput.Position = btn - 1;
            ClearError(txtMessage);
        }

        void ClearError(Control control) {
            _ep.SetError(control, string.Empty);
        }

        private void OnBtnClear_Click(object sender, EventArgs e) {
            ClearList();
        }

        /// <summary>
        /// Checks the fields first. In light mode the button toggles between Program and Cancel.
        /// Program builds tick data for either the frequency alone or the selected button's
        /// settings, and uses the returned length as the progress maximum and end tick. It also
        /// clears the timing list and starts the stopwatch before the first tick. In serial mode,
        /// programming starts only on a port ready for writing; otherwise the connection is forced
        /// closed.
        /// </summary>
        private void OnBtnProgram_Click(object sender, EventArgs e) {
            // Cleared so UpdateScreen records tick timings for this run.
            _isConnecting = false;
            if (FieldsValidated()) {
                btnConnectDisconnect.Enabled = false;
                if (IsLightProgrammer) {
                    if (btnProgram.Text.Equals("Program")) {
                        btnProgram.Text = "Cancel";
                        tspProgressBar.Value = 0;
                        SetStatus("Programming...");

                        if (chkProgramFrequency.Checked) _lpPacketLength = _lightProgrammer.InitFreqData(psdDs.General[0].Frequency); 
                        else {
                            string lpStr = BuildLpString();
                            _lpPacketLength = _lightProgrammer.InitTickData(_selectedButton, lpStr);
                        }

                        tspProgressBar.Maximum = _lpPacketLength;
                        lstInfo.BackColor = Color.White;
                        lstInfo.Items.Clear();
                        _timerList.Clear();
                        _stopWatch.Reset();
                        _stopWatch.Start();
                        _lightProgrammer.Program();
                    } else {
                        btnConnectDisconnect.Enabled = true;
                        btnProgram.Text = "Program";
                        lstInfo.BackColor = Color.White;
                        SetStatus("Operation cancelled.");
                        tspProgressBar.Value = 0;
                        _lightProgrammer.Cancel();
                    }
                } else {
                    if (_serialComms.IsPortReadyForWriting()) InitProgram();
                    else ChangeConnectionState(true);
                }
            }
        }

        /// <summary>
        /// Runs the handler first, then checks the radio. Checking it can raise CheckedChanged
        /// again, with the same result.
        /// </summary>
        void SelectButton(int buttNo) {
            var rb = FindMsgButton(buttNo);
            OnRdoMessage_Click(rb, EventArgs.Empty);
            rb.Checked = true;
        }

        /// <summary>
        /// Looks up rdoMsg1 to rdoMsg5 by name among the panel's direct children. A number outside
        /// 1 to 5 throws, because the result array is empty.
        /// </summary>
        RadioButton FindMsgButton(int buttNo) {
            return (RadioButton)pnlButtonControls.Controls.Find("rdoMsg" + buttNo, false)[0];
        }

        /// <summary>
        /// For each enabled button whose pager type is CN, the message may hold only digits,
        /// spaces, square brackets, E, U and '-', and must not be empty. "123-45" passes and "12A"
        /// fails. The first failing button is selected and flagged, and checking stops there.
        /// </summary>
        bool NumericsValid() {
            for (int i = 0; i < 5; i++) {
                var rb = FindMsgButton(i + 1);
                var info = psdDs.Input[i];

                if (rb.Enabled) {
                    if (info.PagerTypeFk.Equals("CN")) {
                        if (!Regex.IsMatch(info.Message, @"^([\d \[\]EU-])+$")) {
                            SelectButton(i + 1);
                            _ep.SetError(txtMessage, Lits.NumericMsgInvalid);
                            return false;
                        }
                        ClearError(txtMessage);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Checks the frequency, then the RIC code of the shown button, then the numeric messages,
        /// stopping at the first failure. The two format strings get the configured limits.
        /// </summary>
        bool FieldsValidated() {
            var errorMsg = string.Format(Lits.ErrorFrequency, Globals.FreqMin, Globals.FreqMax);
            if (!Helpers.IsFieldValid(txtFrequency, errorMsg, _ep)) return false;

            errorMsg = string.Format(Lits.ErrorRicCode, Globals.MinRic, Globals.MaxRic);
            if (!Helpers.IsFieldValid(txtRicCode, errorMsg, _ep)) return false;

            if (!NumericsValid()) return false;

            return true;
        }

        /// <summary>
        /// Commits pending edits in psdDs, then copies it as the reference for validation.
        /// </summary>
        void StoreProgData() {
            psdDs.AcceptChanges();
            _progData = (PsdDs)psdDs.Copy();
        }

        /// <summary>
        /// Order matters: SendFreqProgCmd runs EncodeFreq, which rewrites FrequencyBlock in psdDs.
        /// The snapshot is taken afterwards, so it holds the block that +B will send and validation
        /// will compare.
        /// </summary>
        void InitProgram() {
            _commsMode = CommsMode.Programming;
            ToggleAll(false);
            btnConnectDisconnect.Enabled = false;
            ResetTimeout();
            _serialComms.IsListening = true;
            ClearList();
            InsertInfoLstMsg(Lits.StatusProgramStarted);
            SetStatus(Lits.StatusProgramming);
            tspProgressBar.Style = ProgressBarStyle.Marquee;

            SendFreqProgCmd();
            StoreProgData();
        }

        /// <summary>
        /// Sends "cmd=value", taking the value from General row 0 by the enum member's name; +B
        /// with FrequencyBlock "16" writes "+B=16".
        /// </summary>
        void SendGeneralProgCmd(string cmd, GeneralColumns columnName) {
            var cmdString = cmd + "=" + psdDs.General[0][columnName.ToString()] + '\r';
            _currentTxd = cmdString;
            _currentCmd = cmd;
            _serialComms.Write(cmdString);
        }

        /// <summary>
        /// The payload is type, RIC, space, beep level, space, message, e.g. "+M1=CA1234567 1
        /// Message 1"; ParseInput reads this layout back.
        /// </summary>
        void SendInputProgCmd(string cmd, int index) {
            var cmdString = cmd + '=' + psdDs.Input[index].PagerTypeFk +
                            psdDs.Input[index].RicCode + " " + psdDs.Input[index].BeepLevel +
                            " " + psdDs.Input[index].Message + '\r';

            _currentTxd = cmdString;
            _currentCmd = cmd;
            _serialComms.Write(cmdString);
        }

        /// <summary>
        /// Builds +C5 from three two-digit hex fields: the unit ID plus 128 when PagerType is 0,
        /// the CalcOutputs byte, and the default value. UnitID "10", PagerType 0, buttons 1 and 5
        /// as outputs and default 0 give "+C5=8ADD00".
        /// </summary>
        void SendReceiverConfigCmd() {
            var unitID = int.Parse(psdDs.General[0].UnitID);
            var pagerType = psdDs.General[0].PagerType == 0 ? (1 << 7) : 0;
            var ID = unitID + pagerType;
            var strUnitID = ID.ToString("X2");
            var strOutputs = CalcOutputs().ToString("X2");
            var strDefault = psdDs.General[0].OutputDefaultVal.ToString("X2");
            var cmdString = string.Format("{0}={1}{2}{3}{4}", "+C5", strUnitID, strOutputs, strDefault, '\r');

            _currentTxd = cmdString;
            _currentCmd = "+C5";
            _serialComms.Write(cmdString);
        }

        /// <summary>
        /// Sends the encoded frequency. EncodeFreq also stores the matching FrequencyBlock, which
        /// the next step sends with +B.
        /// </summary>
        void SendFreqProgCmd() {
            var cmd = "+F";
            var cmdString = cmd + "=" + EncodeFreq(psdDs.General[0].Frequency) + '\r';

            _currentTxd = cmdString;
            _currentCmd = cmd;
            _serialComms.Write(cmdString);
        }

        /// <summary>
        /// During programming only an exact "OK" counts as success. Anything else stops the
        /// watchdog and shows a message, with TX/RX detail only when the reply contains FAIL.
        /// </summary>
        bool HasWriteErrors(string data) {
            if (data.Equals("OK")) return false;

            _tmrTimeout.Stop();
            string msg = string.Empty;
            if (data.Contains("FAIL")) msg = Lits.ParamaterError + " <TX>" + _currentTxd.Trim() + "<RX>" + data;
            Helpers.ShowMsg(Lits.OperationFailed + " " + msg);
            return true;
        }

        /// <summary>
        /// Handles one programming reply after the programming delay. It logs the reply, ends
        /// programming as failed on anything but OK, and otherwise restarts the watchdog and writes
        /// the next value. Order: +F, +B, +M1 to +M5, then on variant _12865500 +C1 to +C4 and +C5;
        /// the last write starts verification. Any exception while building the next command aborts
        /// through ResetAfterError.
        /// </summary>
        void ParseTxData(string rxData) {
            var msg = string.Empty;

            try {
                msg = "<TX>" + _currentTxd.Trim() + "<RX>" + rxData;
                InsertLstMsg(msg);

                if (HasWriteErrors(rxData)) {
                    SerialProgramComplete(true);
                    return;
                }

                switch (_currentCmd) {
                    case "+F": // General
                        ResetTimeout();
                        SendGeneralProgCmd("+B", GeneralColumns.FrequencyBlock);
                        break;
                    case "+B":
                        ResetTimeout();
                        SendInputProgCmd("+M1", 0);
                        break;
                    case "+M1": // First Button.
                        ResetTimeout();
                        SendInputProgCmd("+M2", 1);
                        break;
                    case "+M2":
                        ResetTimeout();
                        SendInputProgCmd("+M3", 2);
                        break;
                    case "+M3":
                        ResetTimeout();
                        SendInputProgCmd("+M4", 3);
                        break;
                    case "+M4":
                        ResetTimeout();
                        SendInputProgCmd("+M5", 4);
                        break;
                    case "+M5":
                        if (PcbVariant == Variant._12865500) {
                            ResetTimeout();
                            SendRicCodeCmd(0);
                        } else BeginValidation();
                        break;
                    case "+C1": // RIC Code 1.
                        ResetTimeout();
                        SendRicCodeCmd(1);
                        break;
                    case "+C2": // RIC Code 2.
                        ResetTimeout();
                        SendRicCodeCmd(2);
                        break;
                    case "+C3": // RIC Code 3.
                        ResetTimeout();
                        SendRicCodeCmd(3);
                        break;
                    case "+C4": // RIC Code 4.
                        ResetTimeout();
                        SendReceiverConfigCmd();
                        break;
                    case "+C5": // Rx Config.
                        BeginValidation();
                        break;
                }
            } catch (Exception e) {
                ResetAfterError(e.Message, msg);
            }
        }

        /// <summary>
        /// Switches to the verification read. The flag makes EndRead call ValidateProgData, and the
        /// buffers are emptied so no leftover programming reply is parsed as read data.
        /// </summary>
        void BeginValidation() {
            _tmrTimeout.Stop();
            _isValidating = true;
            _serialComms.ClearBuffers();
            OnBtnRead_Click(null, null);
        }

        void OnTxtRicCode_TextChanged(object sender, EventArgs e) {
            Helpers.ValidateRic(sender as TextBox, _ep);
        }

        /// <summary>
        /// Restores the light-programmer controls after a finished run.
        /// </summary>
        void LightProgramComplete() {
            btnProgram.Text = "Program";
            lstInfo.BackColor = Color.White;
            btnConnectDisconnect.Enabled = true;
            SetStatus(string.Empty);
            tspProgressBar.Value = 0;
        }

        /// <summary>
        /// Shared end of serial programming, reached from a failed write or after validation. It
        /// re-enables the controls and shows the outcome in the log and status.
        /// </summary>
        void SerialProgramComplete(bool hasFailed) {
            _tmrTimeout.Stop();
            ResetVars();
            InsertInfoLstMsg(hasFailed ? Lits.StatusProgamFailed : Lits.StatusProgramComplete);
            ToggleAll(true);
            btnConnectDisconnect.Enabled = true;
            SetStatus(hasFailed ? Lits.StatusProgamFailed : Lits.StatusProgramComplete);
            tspProgressBar.Style = ProgressBarStyle.Blocks;
        }

        /// <summary>
        /// Same payload layout as the serial +M command, but taken from the controls of the shown
        /// button, e.g. "CA1234567 1 Message 1". The message is trimmed.
        /// </summary>
        string BuildLpString() {
            string str = "{0}{1} {2} {3}";
            return string.Format(str, cmbPagerType.SelectedValue, txtRicCode.Text, nudBeepLevel.Value, txtMessage.Text.Trim());
        }

        /// <summary>
        /// Treats black text as a valid RIC and pads it to seven digits; "42" becomes "0000042".
        /// </summary>
        private void OnTxtRicCode_Validated(object sender, EventArgs e)
        {
            var txt = sender as TextBox;
            if (txt.ForeColor == Color.Black) txt.Text = int.Parse(txt.Text).ToString("0000000");
        }

        /// <summary>
        /// Same dialog as at startup; its close handler reapplies the settings and the layout.
        /// </summary>
        private void OnMnuConfig_Click(object sender, EventArgs e)
        {
            ConfigForm cf = new ConfigForm(psdDs);
            cf.FormClosed += OnConfigForm_FormClosed;
            cf.ShowDialog();
        }

        /// <summary>
        /// Frequency-only light programming does not use button settings, so these groups are
        /// disabled while that checkbox is ticked.
        /// </summary>
        void ToggleProgModeControls(bool enabled)
        {
            grpBtnMessages.Enabled = enabled;
            grpButtons.Enabled = enabled;
        }

        private void OnChkProgramFrequency_CheckedChanged(object sender, EventArgs e)
        {
            var chk = sender as CheckBox;
            ToggleProgModeControls(!chk.Checked);
        }

        /// <summary>
        /// On _12865500 the detail fields are editable only while the shown button is not an
        /// output; other variants always allow editing.
        /// </summary>
        private void OnChkIsOutput_CheckedChanged(object sender, EventArgs e)
        {
            if (PcbVariant == Variant._12865500) pnlInfoControls.Enabled = !chkIsOutput.Checked && (!rdoButtNo1.Checked || !rdoButtNo4.Checked || !rdoButtNo5.Checked);
            else pnlInfoControls.Enabled = true;
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the designer container, which holds the binding sources, then the form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Generated Code

        /// <summary>
        /// Designer-built layout. The editor controls bind to psdDs through bisInput (the current
        /// Input row) and bisGeneral, using OnPropertyChanged so edits reach the dataset at once.
        /// The pager type combo lists PagerType rows, shows Type and stores Id into PagerTypeFk.
        /// Limits set here: RIC text 7 characters, message 34, beep level 1 to 4, frequency text 8.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.tloMain = new System.Windows.Forms.TableLayoutPanel();
            this.flwControls = new System.Windows.Forms.FlowLayoutPanel();
            this.grpButtons = new System.Windows.Forms.GroupBox();
            this.pnlDeviceImage = new System.Windows.Forms.Panel();
            this.lbl2 = new System.Windows.Forms.Label();
            this.lbl5 = new System.Windows.Forms.Label();
            this.lbl1 = new System.Windows.Forms.Label();
            this.lbl4 = new System.Windows.Forms.Label();
            this.lbl3 = new System.Windows.Forms.Label();
            this.pnlButtOrientation = new System.Windows.Forms.Panel();
            this.rdoHorizontal = new System.Windows.Forms.RadioButton();
            this.rdoVertical = new System.Windows.Forms.RadioButton();
            this.lblButtOrientation = new System.Windows.Forms.Label();
            this.rdoButtNo5 = new System.Windows.Forms.RadioButton();
            this.rdoButtNo4 = new System.Windows.Forms.RadioButton();
            this.rdoButtNo3 = new System.Windows.Forms.RadioButton();
            this.rdoButtNo2 = new System.Windows.Forms.RadioButton();
            this.rdoButtNo1 = new System.Windows.Forms.RadioButton();
            this.lblButtNo = new System.Windows.Forms.Label();
            this.pnlMsgGen = new System.Windows.Forms.Panel();
            this.grpBtnMessages = new System.Windows.Forms.GroupBox();
            this.pnlInfoControls = new System.Windows.Forms.Panel();
            this.lblHighPagerType = new System.Windows.Forms.Label();
            this.lblHighBeepLevel = new System.Windows.Forms.Label();
            this.lblHighRicCode = new System.Windows.Forms.Label();
            this.cmbPagerType = new System.Windows.Forms.ComboBox();
            this.bisInput = new System.Windows.Forms.BindingSource(this.components);
            this.psdDs = new Galritro.UI.PsdDs();
            this.bisPagerType = new System.Windows.Forms.BindingSource(this.components);
            this.lblHighMessage = new System.Windows.Forms.Label();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.txtRicCode = new System.Windows.Forms.TextBox();
            this.nudBeepLevel = new System.Windows.Forms.NumericUpDown();
            this.chkIsOutput = new System.Windows.Forms.CheckBox();
            this.pnlButtonControls = new System.Windows.Forms.Panel();
            this.rdoMsg3 = new System.Windows.Forms.RadioButton();
            this.rdoMsg1 = new System.Windows.Forms.RadioButton();
            this.rdoMsg2 = new System.Windows.Forms.RadioButton();
            this.rdoMsg5 = new System.Windows.Forms.RadioButton();
            this.rdoMsg4 = new System.Windows.Forms.RadioButton();
            this.lblDiv = new System.Windows.Forms.Label();
            this.lblButton = new System.Windows.Forms.Label();
            this.grpGeneral = new System.Windows.Forms.GroupBox();
            this.chkProgramFrequency = new System.Windows.Forms.CheckBox();
            this.txtFrequency = new System.Windows.Forms.TextBox();
            this.bisGeneral = new System.Windows.Forms.BindingSource(this.components);
            this.lblFrequency = new System.Windows.Forms.Label();
            this.grpProgramInstructions = new System.Windows.Forms.GroupBox();
            this.lblProgramInstructions = new System.Windows.Forms.Label();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.floProgControls = new System.Windows.Forms.FlowLayoutPanel();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnProgram = new System.Windows.Forms.Button();
            this.btnConnectDisconnect = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.lstInfo = new System.Windows.Forms.ListBox();
            this.mnuMainMenu = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.loadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.sspStatus = new System.Windows.Forms.StatusStrip();
            this.tspProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.tspStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.ofdOpenFile = new System.Windows.Forms.OpenFileDialog();
            this.sfdSaveFile = new System.Windows.Forms.SaveFileDialog();
            this.ofdUpload = new System.Windows.Forms.OpenFileDialog();
            this.tloMain.SuspendLayout();
            this.flwControls.SuspendLayout();
            this.grpButtons.SuspendLayout();
            this.pnlDeviceImage.SuspendLayout();
            this.pnlButtOrientation.SuspendLayout();
            this.pnlMsgGen.SuspendLayout();
            this.grpBtnMessages.SuspendLayout();
            this.pnlInfoControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bisInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.psdDs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bisPagerType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBeepLevel)).BeginInit();
            this.pnlButtonControls.SuspendLayout();
            this.grpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bisGeneral)).BeginInit();
            this.grpProgramInstructions.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.floProgControls.SuspendLayout();
            this.mnuMainMenu.SuspendLayout();
            this.sspStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // tloMain
            // 
            this.tloMain.ColumnCount = 1;
            this.tloMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tloMain.Controls.Add(this.flwControls, 0, 1);
            this.tloMain.Controls.Add(this.pnlInfo, 0, 2);
            this.tloMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tloMain.Location = new System.Drawing.Point(0, 0);
            this.tloMain.Name = "tloMain";
            this.tloMain.RowCount = 3;
            this.tloMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tloMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 327F));
            this.tloMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tloMain.Size = new System.Drawing.Size(569, 503);
            this.tloMain.TabIndex = 46;
            // 
            // flwControls
            // 
            this.flwControls.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.flwControls.AutoSize = true;
            this.flwControls.Controls.Add(this.grpButtons);
            this.flwControls.Controls.Add(this.pnlMsgGen);
            this.flwControls.Controls.Add(this.grpProgramInstructions);
            this.flwControls.Location = new System.Drawing.Point(3, 29);
            this.flwControls.Name = "flwControls";
            this.flwControls.Size = new System.Drawing.Size(563, 321);
            this.flwControls.TabIndex = 49;
            // 
            // grpButtons
            // 
            this.grpButtons.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.grpButtons.Controls.Add(this.pnlDeviceImage);
            this.grpButtons.Controls.Add(this.pnlButtOrientation);
            this.grpButtons.Controls.Add(this.rdoButtNo5);
            this.grpButtons.Controls.Add(this.rdoButtNo4);
            this.grpButtons.Controls.Add(this.rdoButtNo3);
            this.grpButtons.Controls.Add(this.rdoButtNo2);
            this.grpButtons.Controls.Add(this.rdoButtNo1);
            this.grpButtons.Controls.Add(this.lblButtNo);
            this.grpButtons.Location = new System.Drawing.Point(3, 3);
            this.grpButtons.Name = "grpButtons";
            this.grpButtons.Size = new System.Drawing.Size(298, 315);
            this.grpButtons.TabIndex = 0;
            this.grpButtons.TabStop = false;
            this.grpButtons.Text = "Button Layout";
            // 
            // pnlDeviceImage
            // 
            this.pnlDeviceImage.BackgroundImage = Galritro.UI.Images.butt1;
            this.pnlDeviceImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlDeviceImage.Controls.Add(this.lbl2);
            this.pnlDeviceImage.Controls.Add(this.lbl5);
            this.pnlDeviceImage.Controls.Add(this.lbl1);
            this.pnlDeviceImage.Controls.Add(this.lbl4);
            this.pnlDeviceImage.Controls.Add(this.lbl3);
            this.pnlDeviceImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlDeviceImage.ForeColor = System.Drawing.Color.Yellow;
            this.pnlDeviceImage.Location = new System.Drawing.Point(9, 92);
            this.pnlDeviceImage.Name = "pnlDeviceImage";
            this.pnlDeviceImage.Size = new System.Drawing.Size(280, 185);
            this.pnlDeviceImage.TabIndex = 50;
            // 
            // lbl2
            // 
            this.lbl2.AutoSize = true;
            this.lbl2.BackColor = System.Drawing.Color.Transparent;
            this.lbl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl2.ForeColor = System.Drawing.Color.Yellow;
            this.lbl2.Location = new System.Drawing.Point(114, 48);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(16, 16);
            this.lbl2.TabIndex = 49;
            this.lbl2.Text = "2";
            this.lbl2.Visible = false;
            // 
            // lbl5
            // 
            this.lbl5.AutoSize = true;
            this.lbl5.BackColor = System.Drawing.Color.Transparent;
            this.lbl5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl5.ForeColor = System.Drawing.Color.Yellow;
            this.lbl5.Location = new System.Drawing.Point(136, 62);
            this.lbl5.Name = "lbl5";
            this.lbl5.Size = new System.Drawing.Size(16, 16);
            this.lbl5.TabIndex = 49;
            this.lbl5.Text = "5";
            this.lbl5.Visible = false;
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.BackColor = System.Drawing.Color.Transparent;
            this.lbl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl1.ForeColor = System.Drawing.Color.Yellow;
            this.lbl1.Location = new System.Drawing.Point(114, 77);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(16, 16);
            this.lbl1.TabIndex = 49;
            this.lbl1.Text = "1";
            this.lbl1.Visible = false;
            // 
            // lbl4
            // 
            this.lbl4.AutoSize = true;
            this.lbl4.BackColor = System.Drawing.Color.Transparent;
            this.lbl4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl4.ForeColor = System.Drawing.Color.Yellow;
            this.lbl4.Location = new System.Drawing.Point(158, 77);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new System.Drawing.Size(16, 16);
            this.lbl4.TabIndex = 49;
            this.lbl4.Text = "4";
            this.lbl4.Visible = false;
            // 
            // lbl3
            // 
            this.lbl3.AutoSize = true;
            this.lbl3.BackColor = System.Drawing.Color.Transparent;
            this.lbl3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl3.ForeColor = System.Drawing.Color.Yellow;
            this.lbl3.Location = new System.Drawing.Point(158, 48);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(16, 16);
            this.lbl3.TabIndex = 49;
            this.lbl3.Text = "3";
            this.lbl3.Visible = false;
            // 
            // pnlButtOrientation
            // 
            this.pnlButtOrientation.Controls.Add(this.rdoHorizontal);
            this.pnlButtOrientation.Controls.Add(this.rdoVertical);
            this.pnlButtOrientation.Controls.Add(this.lblButtOrientation);
            this.pnlButtOrientation.Location = new System.Drawing.Point(9, 46);
            this.pnlButtOrientation.Name = "pnlButtOrientation";
            this.pnlButtOrientation.Size = new System.Drawing.Size(280, 25);
            this.pnlButtOrientation.TabIndex = 2;
            // 
            // rdoHorizontal
            // 
            this.rdoHorizontal.AutoSize = true;
            this.rdoHorizontal.Location = new System.Drawing.Point(167, 4);
            this.rdoHorizontal.Name = "rdoHorizontal";
            this.rdoHorizontal.Size = new System.Drawing.Size(72, 17);
            this.rdoHorizontal.TabIndex = 1;
            this.rdoHorizontal.TabStop = true;
            this.rdoHorizontal.Text = "Horizontal";
            this.rdoHorizontal.UseVisualStyleBackColor = true;
            // 
            // rdoVertical
            // 
            this.rdoVertical.AutoSize = true;
            this.rdoVertical.Location = new System.Drawing.Point(101, 4);
            this.rdoVertical.Name = "rdoVertical";
            this.rdoVertical.Size = new System.Drawing.Size(60, 17);
            this.rdoVertical.TabIndex = 1;
            this.rdoVertical.TabStop = true;
            this.rdoVertical.Text = "Vertical";
            this.rdoVertical.UseVisualStyleBackColor = true;
            this.rdoVertical.CheckedChanged += new System.EventHandler(this.OnButtOrientation_CheckedChanged);
            // 
            // lblButtOrientation
            // 
            this.lblButtOrientation.AutoSize = true;
            this.lblButtOrientation.Location = new System.Drawing.Point(-3, 6);
            this.lblButtOrientation.Name = "lblButtOrientation";
            this.lblButtOrientation.Size = new System.Drawing.Size(95, 13);
            this.lblButtOrientation.TabIndex = 0;
            this.lblButtOrientation.Text = "Button Orientation:";
            // 
            // rdoButtNo5
            // 
            this.rdoButtNo5.AutoSize = true;
            this.rdoButtNo5.Location = new System.Drawing.Point(258, 23);
            this.rdoButtNo5.Name = "rdoButtNo5";
            this.rdoButtNo5.Size = new System.Drawing.Size(31, 17);
            this.rdoButtNo5.TabIndex = 1;
            this.rdoButtNo5.Text = "5";
            this.rdoButtNo5.UseVisualStyleBackColor = true;
            this.rdoButtNo5.CheckedChanged += new System.EventHandler(this.OnNumberOfButts_CheckedChanged);
            // 
            // rdoButtNo4
            // 
            this.rdoButtNo4.AutoSize = true;
            this.rdoButtNo4.Location = new System.Drawing.Point(221, 23);
            this.rdoButtNo4.Name = "rdoButtNo4";
            this.rdoButtNo4.Size = new System.Drawing.Size(31, 17);
            this.rdoButtNo4.TabIndex = 1;
            this.rdoButtNo4.Text = "4";
            this.rdoButtNo4.UseVisualStyleBackColor = true;
            this.rdoButtNo4.CheckedChanged += new System.EventHandler(this.OnNumberOfButts_CheckedChanged);
            // 
            // rdoButtNo3
            // 
            this.rdoButtNo3.AutoSize = true;
            this.rdoButtNo3.Location = new System.Drawing.Point(184, 23);
            this.rdoButtNo3.Name = "rdoButtNo3";
            this.rdoButtNo3.Size = new System.Drawing.Size(31, 17);
            this.rdoButtNo3.TabIndex = 1;
            this.rdoButtNo3.Text = "3";
            this.rdoButtNo3.UseVisualStyleBackColor = true;
            this.rdoButtNo3.CheckedChanged += new System.EventHandler(this.OnNumberOfButts_CheckedChanged);
            // 
            // rdoButtNo2
            // 
            this.rdoButtNo2.AutoSize = true;
            this.rdoButtNo2.Location = new System.Drawing.Point(147, 23);
            this.rdoButtNo2.Name = "rdoButtNo2";
            this.rdoButtNo2.Size = new System.Drawing.Size(31, 17);
            this.rdoButtNo2.TabIndex = 1;
            this.rdoButtNo2.Text = "2";
            this.rdoButtNo2.UseVisualStyleBackColor = true;
            this.rdoButtNo2.CheckedChanged += new System.EventHandler(this.OnNumberOfButts_CheckedChanged);
            // 
            // rdoButtNo1
            // 
            this.rdoButtNo1.AutoSize = true;
            this.rdoButtNo1.Checked = true;
            this.rdoButtNo1.Location = new System.Drawing.Point(110, 23);
            this.rdoButtNo1.Name = "rdoButtNo1";
            this.rdoButtNo1.Size = new System.Drawing.Size(31, 17);
            this.rdoButtNo1.TabIndex = 1;
            this.rdoButtNo1.TabStop = true;
            this.rdoButtNo1.Text = "1";
            this.rdoButtNo1.UseVisualStyleBackColor = true;
            this.rdoButtNo1.CheckedChanged += new System.EventHandler(this.OnNumberOfButts_CheckedChanged);
            // 
            // lblButtNo
            // 
            this.lblButtNo.AutoSize = true;
            this.lblButtNo.BackColor = System.Drawing.SystemColors.Control;
            this.lblButtNo.Location = new System.Drawing.Point(6, 25);
            this.lblButtNo.Name = "lblButtNo";
            this.lblButtNo.Size = new System.Drawing.Size(98, 13);
            this.lblButtNo.TabIndex = 0;
            this.lblButtNo.Text = "Number of Buttons:";
            // 
            // pnlMsgGen
            // 
            this.pnlMsgGen.Controls.Add(this.grpBtnMessages);
            this.pnlMsgGen.Controls.Add(this.grpGeneral);
            this.pnlMsgGen.Location = new System.Drawing.Point(307, 3);
            this.pnlMsgGen.Name = "pnlMsgGen";
            this.pnlMsgGen.Size = new System.Drawing.Size(253, 315);
            this.pnlMsgGen.TabIndex = 49;
            // 
            // grpBtnMessages
            // 
            this.grpBtnMessages.Controls.Add(this.pnlInfoControls);
            this.grpBtnMessages.Controls.Add(this.chkIsOutput);
            this.grpBtnMessages.Controls.Add(this.pnlButtonControls);
            this.grpBtnMessages.Controls.Add(this.lblDiv);
            this.grpBtnMessages.Controls.Add(this.lblButton);
            this.grpBtnMessages.Location = new System.Drawing.Point(3, 0);
            this.grpBtnMessages.Name = "grpBtnMessages";
            this.grpBtnMessages.Size = new System.Drawing.Size(247, 244);
            this.grpBtnMessages.TabIndex = 6;
            this.grpBtnMessages.TabStop = false;
            this.grpBtnMessages.Text = "Button Messages";
            // 
            // pnlInfoControls
            // 
            this.pnlInfoControls.Controls.Add(this.lblHighPagerType);
            this.pnlInfoControls.Controls.Add(this.lblHighBeepLevel);
            this.pnlInfoControls.Controls.Add(this.lblHighRicCode);
            this.pnlInfoControls.Controls.Add(this.cmbPagerType);
            this.pnlInfoControls.Controls.Add(this.lblHighMessage);
            this.pnlInfoControls.Controls.Add(this.txtMessage);
            this.pnlInfoControls.Controls.Add(this.txtRicCode);
            this.pnlInfoControls.Controls.Add(this.nudBeepLevel);
            this.pnlInfoControls.Location = new System.Drawing.Point(9, 64);
            this.pnlInfoControls.Name = "pnlInfoControls";
            this.pnlInfoControls.Size = new System.Drawing.Size(223, 125);
            this.pnlInfoControls.TabIndex = 19;
            // 
            // lblHighPagerType
            // 
            this.lblHighPagerType.AutoSize = true;
            this.lblHighPagerType.Location = new System.Drawing.Point(-2, 6);
            this.lblHighPagerType.Name = "lblHighPagerType";
            this.lblHighPagerType.Size = new System.Drawing.Size(65, 13);
            this.lblHighPagerType.TabIndex = 10;
            this.lblHighPagerType.Text = "Pager Type:";
            // 
            // lblHighBeepLevel
            // 
            this.lblHighBeepLevel.AutoSize = true;
            this.lblHighBeepLevel.Location = new System.Drawing.Point(-3, 32);
            this.lblHighBeepLevel.Name = "lblHighBeepLevel";
            this.lblHighBeepLevel.Size = new System.Drawing.Size(60, 13);
            this.lblHighBeepLevel.TabIndex = 12;
            this.lblHighBeepLevel.Text = "Beep level:";
            // 
            // lblHighRicCode
            // 
            this.lblHighRicCode.AutoSize = true;
            this.lblHighRicCode.Location = new System.Drawing.Point(-2, 59);
            this.lblHighRicCode.Name = "lblHighRicCode";
            this.lblHighRicCode.Size = new System.Drawing.Size(55, 13);
            this.lblHighRicCode.TabIndex = 13;
            this.lblHighRicCode.Text = "RIC code:";
            // 
            // cmbPagerType
            // 
            this.cmbPagerType.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bisInput, "PagerTypeFk", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cmbPagerType.DataSource = this.bisPagerType;
            this.cmbPagerType.DisplayMember = "Type";
            this.cmbPagerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPagerType.FormattingEnabled = true;
            this.cmbPagerType.Location = new System.Drawing.Point(68, 3);
            this.cmbPagerType.Name = "cmbPagerType";
            this.cmbPagerType.Size = new System.Drawing.Size(100, 21);
            this.cmbPagerType.TabIndex = 7;
            this.cmbPagerType.ValueMember = "Id";
            // 
            // bisInput
            // 
            this.bisInput.DataMember = "Input";
            this.bisInput.DataSource = this.psdDs;
            // 
            // psdDs
            // 
            this.psdDs.DataSetName = "PsdDs";
            this.psdDs.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // bisPagerType
            // 
            this.bisPagerType.DataMember = "PagerType";
            this.bisPagerType.DataSource = this.psdDs;
            // 
            // lblHighMessage
            // 
            this.lblHighMessage.AutoSize = true;
            this.lblHighMessage.Location = new System.Drawing.Point(-2, 85);
            this.lblHighMessage.Name = "lblHighMessage";
            this.lblHighMessage.Size = new System.Drawing.Size(53, 13);
            this.lblHighMessage.TabIndex = 14;
            this.lblHighMessage.Text = "Message:";
            // 
            // txtMessage
            // 
            this.txtMessage.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bisInput, "Message", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtMessage.Location = new System.Drawing.Point(68, 82);
            this.txtMessage.MaxLength = 34;
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new System.Drawing.Size(152, 41);
            this.txtMessage.TabIndex = 11;
            // 
            // txtRicCode
            // 
            this.txtRicCode.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bisInput, "RicCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtRicCode.Location = new System.Drawing.Point(68, 56);
            this.txtRicCode.MaxLength = 7;
            this.txtRicCode.Name = "txtRicCode";
            this.txtRicCode.Size = new System.Drawing.Size(53, 20);
            this.txtRicCode.TabIndex = 9;
            this.txtRicCode.Text = "1234567";
            this.txtRicCode.TextChanged += new System.EventHandler(this.OnTxtRicCode_TextChanged);
            this.txtRicCode.Validated += new System.EventHandler(this.OnTxtRicCode_Validated);
            // 
            // nudBeepLevel
            // 
            this.nudBeepLevel.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bisInput, "BeepLevel", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.nudBeepLevel.Location = new System.Drawing.Point(68, 30);
            this.nudBeepLevel.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.nudBeepLevel.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudBeepLevel.Name = "nudBeepLevel";
            this.nudBeepLevel.Size = new System.Drawing.Size(34, 20);
            this.nudBeepLevel.TabIndex = 8;
            this.nudBeepLevel.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // chkIsOutput
            // 
            this.chkIsOutput.AutoSize = true;
            this.chkIsOutput.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bisInput, "IsOutput", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkIsOutput.Location = new System.Drawing.Point(77, 195);
            this.chkIsOutput.Name = "chkIsOutput";
            this.chkIsOutput.Size = new System.Drawing.Size(69, 17);
            this.chkIsOutput.TabIndex = 18;
            this.chkIsOutput.Text = "Is Output";
            this.chkIsOutput.UseVisualStyleBackColor = true;
            this.chkIsOutput.CheckedChanged += new System.EventHandler(this.OnChkIsOutput_CheckedChanged);
            // 
            // pnlButtonControls
            // 
            this.pnlButtonControls.Controls.Add(this.rdoMsg3);
            this.pnlButtonControls.Controls.Add(this.rdoMsg1);
            this.pnlButtonControls.Controls.Add(this.rdoMsg2);
            this.pnlButtonControls.Controls.Add(this.rdoMsg5);
            this.pnlButtonControls.Controls.Add(this.rdoMsg4);
            this.pnlButtonControls.Location = new System.Drawing.Point(53, 21);
            this.pnlButtonControls.Name = "pnlButtonControls";
            this.pnlButtonControls.Size = new System.Drawing.Size(182, 24);
            this.pnlButtonControls.TabIndex = 17;
            // 
            // rdoMsg3
            // 
            this.rdoMsg3.AutoSize = true;
            this.rdoMsg3.Location = new System.Drawing.Point(74, 2);
            this.rdoMsg3.Name = "rdoMsg3";
            this.rdoMsg3.Size = new System.Drawing.Size(31, 17);
            this.rdoMsg3.TabIndex = 1;
            this.rdoMsg3.Text = "3";
            this.rdoMsg3.UseVisualStyleBackColor = true;
            this.rdoMsg3.CheckedChanged += new System.EventHandler(this.OnRdoMessage_Click);
            // 
            // rdoMsg1
            // 
            this.rdoMsg1.AutoSize = true;
            this.rdoMsg1.Location = new System.Drawing.Point(0, 2);
            this.rdoMsg1.Name = "rdoMsg1";
            this.rdoMsg1.Size = new System.Drawing.Size(31, 17);
            this.rdoMsg1.TabIndex = 1;
            this.rdoMsg1.Text = "1";
            this.rdoMsg1.UseVisualStyleBackColor = true;
            this.rdoMsg1.CheckedChanged += new System.EventHandler(this.OnRdoMessage_Click);
            // 
            // rdoMsg2
            // 
            this.rdoMsg2.AutoSize = true;
            this.rdoMsg2.Location = new System.Drawing.Point(37, 2);
            this.rdoMsg2.Name = "rdoMsg2";
            this.rdoMsg2.Size = new System.Drawing.Size(31, 17);
            this.rdoMsg2.TabIndex = 1;
            this.rdoMsg2.Text = "2";
            this.rdoMsg2.UseVisualStyleBackColor = true;
            this.rdoMsg2.CheckedChanged += new System.EventHandler(this.OnRdoMessage_Click);
            // 
            // rdoMsg5
            // 
            this.rdoMsg5.AutoSize = true;
            this.rdoMsg5.Checked = true;
            this.rdoMsg5.Location = new System.Drawing.Point(148, 2);
            this.rdoMsg5.Name = "rdoMsg5";
            this.rdoMsg5.Size = new System.Drawing.Size(31, 17);
            this.rdoMsg5.TabIndex = 1;
            this.rdoMsg5.TabStop = true;
            this.rdoMsg5.Text = "5";
            this.rdoMsg5.UseVisualStyleBackColor = true;
            this.rdoMsg5.CheckedChanged += new System.EventHandler(this.OnRdoMessage_Click);
            // 
            // rdoMsg4
            // 
            this.rdoMsg4.AutoSize = true;
            this.rdoMsg4.Location = new System.Drawing.Point(111, 2);
            this.rdoMsg4.Name = "rdoMsg4";
            this.rdoMsg4.Size = new System.Drawing.Size(31, 17);
            this.rdoMsg4.TabIndex = 1;
            this.rdoMsg4.Text = "4";
            this.rdoMsg4.UseVisualStyleBackColor = true;
            this.rdoMsg4.CheckedChanged += new System.EventHandler(this.OnRdoMessage_Click);
            // 
            // lblDiv
            // 
            this.lblDiv.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDiv.Location = new System.Drawing.Point(8, 52);
            this.lblDiv.Name = "lblDiv";
            this.lblDiv.Size = new System.Drawing.Size(220, 2);
            this.lblDiv.TabIndex = 16;
            // 
            // lblButton
            // 
            this.lblButton.AutoSize = true;
            this.lblButton.Location = new System.Drawing.Point(6, 26);
            this.lblButton.Name = "lblButton";
            this.lblButton.Size = new System.Drawing.Size(41, 13);
            this.lblButton.TabIndex = 10;
            this.lblButton.Text = "Button:";
            // 
            // grpGeneral
            // 
            this.grpGeneral.Controls.Add(this.chkProgramFrequency);
            this.grpGeneral.Controls.Add(this.txtFrequency);
            this.grpGeneral.Controls.Add(this.lblFrequency);
            this.grpGeneral.Location = new System.Drawing.Point(3, 250);
            this.grpGeneral.Name = "grpGeneral";
            this.grpGeneral.Size = new System.Drawing.Size(247, 65);
            this.grpGeneral.TabIndex = 7;
            this.grpGeneral.TabStop = false;
            this.grpGeneral.Text = "General";
            // 
            // chkProgramFrequency
            // 
            this.chkProgramFrequency.AutoSize = true;
            this.chkProgramFrequency.Location = new System.Drawing.Point(148, 15);
            this.chkProgramFrequency.Name = "chkProgramFrequency";
            this.chkProgramFrequency.Size = new System.Drawing.Size(89, 17);
            this.chkProgramFrequency.TabIndex = 49;
            this.chkProgramFrequency.Text = "Program Freq";
            this.chkProgramFrequency.UseVisualStyleBackColor = true;
            this.chkProgramFrequency.CheckedChanged += new System.EventHandler(this.OnChkProgramFrequency_CheckedChanged);
            // 
            // txtFrequency
            // 
            this.txtFrequency.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bisGeneral, "Frequency", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtFrequency.Location = new System.Drawing.Point(76, 13);
            this.txtFrequency.MaxLength = 8;
            this.txtFrequency.Name = "txtFrequency";
            this.txtFrequency.Size = new System.Drawing.Size(53, 20);
            this.txtFrequency.TabIndex = 1;
            this.txtFrequency.TextChanged += new System.EventHandler(this.OnTxtFrequency_TextChanged);
            // 
            // bisGeneral
            // 
            this.bisGeneral.DataMember = "General";
            this.bisGeneral.DataSource = this.psdDs;
            // 
            // lblFrequency
            // 
            this.lblFrequency.AutoSize = true;
            this.lblFrequency.Location = new System.Drawing.Point(6, 16);
            this.lblFrequency.Name = "lblFrequency";
            this.lblFrequency.Size = new System.Drawing.Size(60, 13);
            this.lblFrequency.TabIndex = 0;
            this.lblFrequency.Text = "Frequency:";
            // 
            // grpProgramInstructions
            // 
            this.grpProgramInstructions.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.grpProgramInstructions.Controls.Add(this.lblProgramInstructions);
            this.grpProgramInstructions.Location = new System.Drawing.Point(3, 324);
            this.grpProgramInstructions.Name = "grpProgramInstructions";
            this.grpProgramInstructions.Size = new System.Drawing.Size(200, 315);
            this.grpProgramInstructions.TabIndex = 8;
            this.grpProgramInstructions.TabStop = false;
            this.grpProgramInstructions.Text = "Program Instructions";
            this.grpProgramInstructions.Visible = false;
            // 
            // lblProgramInstructions
            // 
            this.lblProgramInstructions.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProgramInstructions.Location = new System.Drawing.Point(6, 16);
            this.lblProgramInstructions.Name = "lblProgramInstructions";
            this.lblProgramInstructions.Size = new System.Drawing.Size(188, 295);
            this.lblProgramInstructions.TabIndex = 0;
            this.lblProgramInstructions.Text = resources.GetString("lblProgramInstructions.Text");
            // 
            // pnlInfo
            // 
            this.pnlInfo.Controls.Add(this.floProgControls);
            this.pnlInfo.Controls.Add(this.btnClear);
            this.pnlInfo.Controls.Add(this.lstInfo);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInfo.Location = new System.Drawing.Point(3, 356);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(563, 144);
            this.pnlInfo.TabIndex = 6;
            // 
            // floProgControls
            // 
            this.floProgControls.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.floProgControls.Controls.Add(this.btnRead);
            this.floProgControls.Controls.Add(this.btnProgram);
            this.floProgControls.Controls.Add(this.btnConnectDisconnect);
            this.floProgControls.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.floProgControls.Location = new System.Drawing.Point(314, 93);
            this.floProgControls.Name = "floProgControls";
            this.floProgControls.Size = new System.Drawing.Size(243, 29);
            this.floProgControls.TabIndex = 49;
            // 
            // btnRead
            // 
            this.btnRead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRead.Enabled = false;
            this.btnRead.Location = new System.Drawing.Point(165, 3);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(75, 23);
            this.btnRead.TabIndex = 6;
            this.btnRead.Text = "Read";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.OnBtnRead_Click);
            // 
            // btnProgram
            // 
            this.btnProgram.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProgram.Enabled = false;
            this.btnProgram.Location = new System.Drawing.Point(84, 3);
            this.btnProgram.Name = "btnProgram";
            this.btnProgram.Size = new System.Drawing.Size(75, 23);
            this.btnProgram.TabIndex = 4;
            this.btnProgram.Text = "Program";
            this.btnProgram.UseVisualStyleBackColor = true;
            this.btnProgram.Click += new System.EventHandler(this.OnBtnProgram_Click);
            // 
            // btnConnectDisconnect
            // 
            this.btnConnectDisconnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConnectDisconnect.Location = new System.Drawing.Point(3, 3);
            this.btnConnectDisconnect.Name = "btnConnectDisconnect";
            this.btnConnectDisconnect.Size = new System.Drawing.Size(75, 23);
            this.btnConnectDisconnect.TabIndex = 3;
            this.btnConnectDisconnect.Text = "Connect";
            this.btnConnectDisconnect.UseVisualStyleBackColor = true;
            this.btnConnectDisconnect.Click += new System.EventHandler(this.OnBtnConnectDisconnect_Click);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClear.Location = new System.Drawing.Point(12, 96);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(41, 23);
            this.btnClear.TabIndex = 2;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.OnBtnClear_Click);
            // 
            // lstInfo
            // 
            this.lstInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstInfo.FormattingEnabled = true;
            this.lstInfo.HorizontalScrollbar = true;
            this.lstInfo.Location = new System.Drawing.Point(9, 3);
            this.lstInfo.Name = "lstInfo";
            this.lstInfo.Size = new System.Drawing.Size(548, 82);
            this.lstInfo.TabIndex = 1;
            this.lstInfo.TabStop = false;
            // 
            // mnuMainMenu
            // 
            this.mnuMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuOptions,
            this.mnuHelp});
            this.mnuMainMenu.Location = new System.Drawing.Point(0, 0);
            this.mnuMainMenu.Name = "mnuMainMenu";
            this.mnuMainMenu.Size = new System.Drawing.Size(569, 24);
            this.mnuMainMenu.TabIndex = 47;
            this.mnuMainMenu.Text = "menuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(35, 20);
            this.mnuFile.Text = "File";
            // 
            // loadToolStripMenuItem
            // 
            this.loadToolStripMenuItem.Name = "loadToolStripMenuItem";
            this.loadToolStripMenuItem.Size = new System.Drawing.Size(98, 22);
            this.loadToolStripMenuItem.Text = "Load";
            this.loadToolStripMenuItem.Click += new System.EventHandler(this.OnLoadToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(98, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.OnSaveToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(95, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(98, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.OnExitToolStripMenuItem_Click);
            // 
            // mnuOptions
            // 
            this.mnuOptions.CheckOnClick = true;
            this.mnuOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuConfig});
            this.mnuOptions.Name = "mnuOptions";
            this.mnuOptions.Size = new System.Drawing.Size(56, 20);
            this.mnuOptions.Text = "Options";
            // 
            // mnuConfig
            // 
            this.mnuConfig.Name = "mnuConfig";
            this.mnuConfig.Size = new System.Drawing.Size(117, 22);
            this.mnuConfig.Text = "Config...";
            this.mnuConfig.Click += new System.EventHandler(this.OnMnuConfig_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAbout});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(40, 20);
            this.mnuHelp.Text = "Help";
            // 
            // mnuAbout
            // 
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Size = new System.Drawing.Size(103, 22);
            this.mnuAbout.Text = "About";
            this.mnuAbout.Click += new System.EventHandler(this.OnMnuAbout_Click);
            // 
            // sspStatus
            // 
            this.sspStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tspProgressBar,
            this.tspStatus});
            this.sspStatus.Location = new System.Drawing.Point(0, 481);
            this.sspStatus.Name = "sspStatus";
            this.sspStatus.Size = new System.Drawing.Size(569, 22);
            this.sspStatus.TabIndex = 48;
            this.sspStatus.Text = "statusStrip1";
            // 
            // tspProgressBar
            // 
            this.tspProgressBar.Maximum = 0;
            this.tspProgressBar.Name = "tspProgressBar";
            this.tspProgressBar.Size = new System.Drawing.Size(100, 16);
            this.tspProgressBar.Step = 1;
            // 
            // tspStatus
            // 
            this.tspStatus.Name = "tspStatus";
            this.tspStatus.Size = new System.Drawing.Size(113, 17);
            this.tspStatus.Text = "Status: Disconnected.";
            // 
            // ofdOpenFile
            // 
            this.ofdOpenFile.DefaultExt = "pelnotec";
            this.ofdOpenFile.Filter = "Galritro files (*.pelnotec) | *.pelnotec";
            this.ofdOpenFile.Title = "Select Galritro 12-13SE *.pelnotec file";
            // 
            // sfdSaveFile
            // 
            this.sfdSaveFile.DefaultExt = "pelnotec";
            this.sfdSaveFile.Filter = "Galritro files (*.pelnotec) | *.pelnotec";
            // 
            // ofdUpload
            // 
            this.ofdUpload.DefaultExt = "wav";
            this.ofdUpload.Filter = "WAV files (*.wav) | *.wav|All files (*.*) | *.*";
            this.ofdUpload.Title = "Select a file to upload";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(569, 503);
            this.Controls.Add(this.sspStatus);
            this.Controls.Add(this.mnuMainMenu);
            this.Controls.Add(this.tloMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Galritro 12-86 PSD";
            this.Load += new System.EventHandler(this.OnMainForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnMainForm_FormClosed);
            this.tloMain.ResumeLayout(false);
            this.tloMain.PerformLayout();
            this.flwControls.ResumeLayout(false);
            this.grpButtons.ResumeLayout(false);
            this.grpButtons.PerformLayout();
            this.pnlDeviceImage.ResumeLayout(false);
            this.pnlDeviceImage.PerformLayout();
            this.pnlButtOrientation.ResumeLayout(false);
            this.pnlButtOrientation.PerformLayout();
            this.pnlMsgGen.ResumeLayout(false);
            this.grpBtnMessages.ResumeLayout(false);
            this.grpBtnMessages.PerformLayout();
            this.pnlInfoControls.ResumeLayout(false);
            this.pnlInfoControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bisInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.psdDs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bisPagerType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBeepLevel)).EndInit();
            this.pnlButtonControls.ResumeLayout(false);
            this.pnlButtonControls.PerformLayout();
            this.grpGeneral.ResumeLayout(false);
            this.grpGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bisGeneral)).EndInit();
            this.grpProgramInstructions.ResumeLayout(false);
            this.pnlInfo.ResumeLayout(false);
            this.floProgControls.ResumeLayout(false);
            this.mnuMainMenu.ResumeLayout(false);
            this.mnuMainMenu.PerformLayout();
            this.sspStatus.ResumeLayout(false);
            this.sspStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
