/*
 * Drives MainForm end to end against a Python device script that each test starts on a port path
 * inside a fresh temp directory. Tests reach private controls and fields by name through
 * Dialogs.Get, press buttons with PerformClick, and poll with Dialogs.WaitFor for the form title
 * or for the count of messages gathered in _dialogs. ConnectAndRead is the shared first step and
 * leaves exactly one message, so later checks index Messages from 1.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Galritro.Properties;
using Galritro.UI;
using NUnit.Framework;

namespace Galritro.Tests
{
    /// <summary>
    /// The serial jobs against the stand-in device stubs/psd_device.py on a pseudo-terminal.
    /// </summary>
    [TestFixture, RequiresSTA]
    public class SerialTests
    {
        /// <summary>
        /// Per-test state: SetUp creates each of these and TearDown releases them, so no process,
        /// port or form carries over between tests.
        /// </summary>
        Process _device;
        string _dir;
        MainForm _form;
        Dialogs _dialogs;

        [SetUp]
        public void SetUp()
        {
            // The GUID suffix gives each test its own directory, which TearDown deletes
            // recursively.
            _dir = Path.Combine(Path.GetTempPath(), "galritro-serial-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
            var port = Path.Combine(_dir, "ttyPSD");
            // The script is found two directories above the test binaries, so moving the build
            // output breaks this path.
            var script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "stubs", "psd_device.py");
            _device = Process.Start(new ProcessStartInfo("python3", script + " " + port) { UseShellExecute = false, RedirectStandardOutput = true });
            // The script creates the port path once it is listening; the form must not try to
            // connect before then.
            Assert.IsTrue(Dialogs.WaitFor(() => File.Exists(port)), "the stand-in device did not start");

            // ComPort is read when Connect is clicked, not when the form is built, which is why
            // Connect_ToAMissingPort_ShowsItsError can change it after SetUp.
            Settings.Default.ComPort = port;
            Settings.Default.PcbVariant = (int)Variant._12865500;
            Settings.Default.ProgMode = 0;
            _form = new MainForm();
            _form.Show();
            _dialogs = new Dialogs();
        }

        [TearDown]
        public void TearDown()
        {
            _dialogs.Dispose();
            _form.Close();
            // WaitForExit comes before Directory.Delete, so the killed process is gone before its
            // port file is removed.
            _device.Kill();
            _device.WaitForExit();
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Looks members up by name at run time, so renaming a control in MainForm fails these
        /// tests only when they run.
        /// </summary>
        T Field<T>(string name)
        {
            return Dialogs.Get<T>(_form, name);
        }

        PsdDs Data
        {
            get { return Field<PsdDs>("psdDs"); }
        }

        bool Listed(string line)
        {
            // Matches a whole logged exchange exactly, in the form <TX>command<RX>reply.
            return Field<ListBox>("lstInfo").Items.Cast<string>().Contains(line);
        }

        void ConnectAndRead()
        {
            Field<Button>("btnConnectDisconnect").PerformClick();
            Assert.IsTrue(Dialogs.WaitFor(() => _form.Text.EndsWith("< Connected >")), "not connected");
            Assert.AreEqual("Status: Connected", Field<ToolStripStatusLabel>("tspStatus").Text);
            Field<Button>("btnRead").PerformClick();
            Assert.IsTrue(Dialogs.WaitFor(() => _dialogs.Messages.Count == 1, 20000), "the read did not end");
            // The expected text includes its two trailing newlines, so it must match exactly.
            Assert.AreEqual("Read complete. 0 read errors\n\n", _dialogs.Messages[0]);
        }

        [Test]
        public void ConnectThenRead_FillsTheDataSetFromTheDevice_AndDisconnectCloses()
        {
            ConnectAndRead();

            var general = Data.General[0];
            Assert.AreEqual("439.5125", general.Frequency);
            Assert.AreEqual("12", general.UnitID);
            Assert.AreEqual(0, general.PagerType);
            Assert.AreEqual("Fire exit 1", Data.Input[0].Message);
            Assert.AreEqual(2, Data.Input[0].BeepLevel);
            Assert.AreEqual("CN", Data.Input[3].PagerTypeFk);
            Assert.AreEqual("0045678", Data.Input[3].RicCode);
            // Column 4 of each Input row holds the boolean value.
            CollectionAssert.AreEqual(new object[] { true, false, false, true, false }, Enumerable.Range(0, 5).Select(i => Data.Input[i][4]));
            CollectionAssert.AreEqual(new[] { "0001111", "0002222", "0100000", "2000000" }, Enumerable.Range(0, 4).Select(i => Data.RicCodes[i].Ric));
            Assert.IsTrue(Listed("<TX>+B?<RX>13"));
            Assert.AreEqual("Alpha Numeric", Field<ComboBox>("cmbPagerType").Text);

            // SIGSTOP freezes the device without closing the port, so the next read gets no reply
            // and must end through the form's timeout. The buttons must then be enabled again.
            Process.Start("kill", "-STOP " + _device.Id).WaitForExit();
            Field<Button>("btnRead").PerformClick();
            Assert.IsTrue(Dialogs.WaitFor(() => _dialogs.Messages.Count == 2, 10000), "the read did not time out");
            Assert.AreEqual("The device is not responding. Check that it is powered and connected to the selected COM port.", _dialogs.Messages[1]);
            Assert.IsTrue(Field<Button>("btnRead").Enabled);
            Assert.IsTrue(Field<Button>("btnProgram").Enabled);

            Field<Button>("btnConnectDisconnect").PerformClick();
            StringAssert.EndsWith("< Disconnected >", _form.Text);
        }

        [Test]
        public void Program_WritesEverythingAndValidatesWithoutError_AndReportsAFail()
        {
            ConnectAndRead();
            // The frequency is typed into the text box, while the other values are set on the data
            // row directly.
            Field<TextBox>("txtFrequency").Text = "458.6";
            Data.General[0].UnitID = "20";
            Data.General[0].PagerType = 1;
            Field<Button>("btnProgram").PerformClick();
            Assert.IsTrue(Dialogs.WaitFor(() => _dialogs.Messages.Count == 2, 40000), "the program did not end");
            Assert.AreEqual("Program complete. 0 validation errors\n\n", _dialogs.Messages[1]);
            Assert.IsTrue(Listed("<TX>+B=15<RX>OK"));
            Assert.IsTrue(Listed("<TX>+C5=14DE00<RX>OK"));

            // The device refuses this beep level with FAIL. The error message quotes that
            // exchange, and the status label shows that the program failed.
            Data.Input[1].BeepLevel = 5;
            Field<Button>("btnProgram").PerformClick();
            Assert.IsTrue(Dialogs.WaitFor(() => _dialogs.Messages.Count == 3, 20000), "the program did not end");
            Assert.AreEqual("Operation failed. The device refused the value. <TX>+M2=CN0023456 5 112<RX>FAIL", _dialogs.Messages[2]);
            Assert.AreEqual("Status: Program failed.", Field<ToolStripStatusLabel>("tspStatus").Text);
        }

        [Test]
        public void Connect_ToAMissingPort_ShowsItsError()
        {
            Settings.Default.ComPort = Path.Combine(_dir, "missing");
            Field<Button>("btnConnectDisconnect").PerformClick();
            Assert.IsTrue(Dialogs.WaitFor(() => _dialogs.Messages.Count == 1));
            // The expected text is the operating system's error string for a missing file.
            Assert.AreEqual("No such file or directory", _dialogs.Messages[0]);
            Assert.IsTrue(Field<Button>("btnConnectDisconnect").Enabled);
        }

        [Test]
        public void SerialComms_PassesOnEachPacketEndingInCr()
        {
            // BuildRxPacket is called directly on a buffer filled by hand, so no port is opened.
            var comms = new SerialComms();
            var packets = new StringBuilder();
            comms.RxDataReceived += (s, e) => packets.Append(e.RxData + "|");
            var buffer = Dialogs.Get<StringBuilder>(comms, "_inBuffer");

            // Without a CR nothing is raised, and the partial text stays in the buffer.
            buffer.Append("TESTMO");
            Dialogs.Call(comms, "BuildRxPacket");
            Assert.AreEqual("", packets.ToString());
            buffer.Append("DE\r+B");
            // The packet is passed on without its CR, and the text after it stays buffered.
            Dialogs.Call(comms, "BuildRxPacket");
            Assert.AreEqual("TESTMODE|", packets.ToString());
            Assert.AreEqual("+B", buffer.ToString());
            // Two complete packets in one call raise two events, in order.
            buffer.Append("?\r13\r");
            Dialogs.Call(comms, "BuildRxPacket");
            Assert.AreEqual("TESTMODE|+B?|13|", packets.ToString());
        }
    }
}
