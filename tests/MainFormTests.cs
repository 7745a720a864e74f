/*
 * Drives MainForm end to end on an STA thread. Controls are found by name, and private fields and
 * methods are reached by reflection through Dialogs. A modal window is answered by a Dialogs timer
 * that is created before the click that opens it. SetUp writes known values into the user-scoped
 * Settings.Default before each test, because the form reads them when it opens and ConfigForm
 * saves them. Without that, one test's choices would carry into the next. Each test gets its own
 * temporary folder, which TearDown removes along with any form still open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Galritro.Properties;
using Galritro.UI;
using NUnit.Framework;

namespace Galritro.Tests
{
    [TestFixture, RequiresSTA]
    public class MainFormTests
    {
        MainForm _form;
        string _dir;

        [SetUp]
        public void SetUp()
        {
            // TickInterval 5 keeps light-mode runs short, and PreambleLength 28 is the value the
            // flash count in LightConnect expects.
            Settings.Default.PcbVariant = (int)Variant._12860000;
            Settings.Default.ProgMode = 0;
            Settings.Default.PreambleLength = 28;
            Settings.Default.TickInterval = 5;
            // A fresh GUID-named folder keeps one test's files out of another's reach; TearDown
            // deletes it with its contents.
            _dir = Path.Combine(Path.GetTempPath(), "galritro-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
        }

        [TearDown]
        public void TearDown()
        {
            // A form the test already closed, as Exit does, is disposed and must not be closed
            // again.
            if (_form != null && !_form.IsDisposed)
                _form.Close();
            _form = null;
            Directory.Delete(_dir, true);
        }

        #region Helpers

        MainForm Open()
        {
            _form = new MainForm();
            _form.Show();
            // Show returns before the form is shown on screen, so WaitFor pumps messages until
            // Visible is true or ten seconds pass.
            Assert.IsTrue(Dialogs.WaitFor(() => _form.Visible));
            return _form;
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Controls.Find with true searches all nested containers, and Single throws on zero or
            // several matches. Each name used must therefore be unique in the whole form.
            return (T)parent.Controls.Find(name, true).Single();
        }

        T Field<T>(string name)
        {
            return Dialogs.Get<T>(_form, name);
        }

        PsdDs Data
        {
            // The form's own data set, read from its private psdDs field, so assertions see what
            // the bindings wrote.
            get { return Field<PsdDs>("psdDs"); }
        }

        /// <summary>Options > Config..., where <paramref name="choose"/> fills the dialog before Ok.</summary>
        void Configure(Action<ConfigForm> choose)
        {
            // The Dialogs timer must be running before the menu click, because PerformClick only
            // returns after ConfigForm's modal loop ends. The handler fills the dialog, presses Ok
            // and returns true so the dialog is not handled twice.
            using (new Dialogs(f =>
            {
                var cf = f as ConfigForm;
                if (cf == null)
                    return false;
                choose(cf);
                Find<Button>(cf, "btnOk").PerformClick();
                return true;
            }))
            {
                Field<ToolStripMenuItem>("mnuConfig").PerformClick();
            }
        }

        static void RunProgram()
        {
            // Main is private and static, so it is found by reflection. Application.Run inside it
            // blocks until the main form closes, so a Dialogs handler must close that form for the
            // call to return.
            typeof(MainForm).Assembly.GetType("Galritro.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        #endregion

        [Test]
        public void Start_OpensConfigUntilAModelIsChosen_AndTheNextStartGoesStraightToMainForm()
        {
            // -1 is Variant.Undefined, the state in which start-up is expected to open ConfigForm
            // first.
            Settings.Default.PcbVariant = -1;
            bool stayedOpen = false, mainFormShown = false;
            using (new Dialogs(f =>
            {
                var cf = f as ConfigForm;
                if (cf != null)
                {
                    // Closing with no model chosen must be refused, so the form should still be
                    // visible. Then index 0, Variant._12860000, is chosen and confirmed.
                    cf.Close();
                    stayedOpen = cf.Visible;
                    Find<ComboBox>(cf, "cmbModel").SelectedIndex = 0;
                    Find<Button>(cf, "btnOk").PerformClick();
                    return true;
                }
                // MainForm only counts once no ConfigForm is open, so a main window shown behind
                // the dialog is not taken for a direct start.
                if (f is MainForm && !Application.OpenForms.OfType<ConfigForm>().Any())
                {
                    mainFormShown = true;
                    f.Close();
                    return true;
                }
                return false;
            }))
                RunProgram();

            Assert.IsTrue(stayedOpen, "Config closed with no model chosen");
            Assert.IsTrue(mainFormShown);
            // Reload re-reads the saved user settings, so the assertion proves the model was
            // persisted and not only set in memory.
            Settings.Default.Reload();
            Assert.AreEqual((int)Variant._12860000, Settings.Default.PcbVariant);

            bool configShown = false;
            using (new Dialogs(f =>
            {
                // Every window is closed; seeing a ConfigForm among them would mean the saved
                // model was not used.
                configShown |= f is ConfigForm;
                f.Close();
                return true;
            }))
                RunProgram();
            Assert.IsFalse(configShown);
        }

        [Test]
        public void Config_12865500_SavesTheModel_UndoesAnOutOfRangeRic_AndTheLayoutFollows()
        {
            Open();
            string undone = null, formatted = null;
            Configure(cf =>
            {
                // Index 2 is Variant._12865500, the model whose layout the assertions below check.
                Find<ComboBox>(cf, "cmbModel").SelectedIndex = 2;
                var ric = Find<TextBox>(cf, "txtRic1");
                ric.SelectAll();
                ric.Paste("2000001");
                // The Validating handler is called by reflection with a fresh CancelEventArgs. The
                // out-of-range 2000001 must be put back to the 1234567 the box held before, and
                // the short 12345 must be zero-padded to seven digits.
                Dialogs.Call(cf, "OnTxtRic_Validating", ric, new CancelEventArgs());
                undone = ric.Text;
                ric.SelectAll();
                ric.Paste("12345");
                Dialogs.Call(cf, "OnTxtRic_Validating", ric, new CancelEventArgs());
                formatted = ric.Text;
                Find<ComboBox>(cf, "cmbUnitID").SelectedItem = "20";
                // ValidateChildren runs any remaining validation before Ok is pressed.
                cf.ValidateChildren();
            });

            Assert.AreEqual("1234567", undone);
            Assert.AreEqual("0012345", formatted);
            Assert.AreEqual("20", Data.General[0].UnitID);
            Assert.AreEqual((int)Variant._12865500, Settings.Default.PcbVariant);
            // With this model the output check box and the Read button show, button 5 is selected
            // and button 1 is disabled.
            Assert.IsTrue(Find<CheckBox>(_form, "chkIsOutput").Visible);
            Assert.IsTrue(Find<RadioButton>(_form, "rdoButtNo5").Checked);
            Assert.IsFalse(Find<RadioButton>(_form, "rdoButtNo1").Enabled);
            Assert.IsTrue(Find<Button>(_form, "btnRead").Visible);
        }

        [Test]
        public void Config_LightMode_ShowsTheInstructionsAndEnablesProgram()
        {
            Open();
            Configure(cf =>
            {
                // Index 1 of the programming mode list is stored as ProgMode 1. The preamble
                // length must reach the form's light programmer, checked through its private
                // _preambleLength.
                Find<ComboBox>(cf, "cmbProgMode").SelectedIndex = 1;
                Find<NumericUpDown>(cf, "nudPreambleBitLength").Value = 40;
            });

            Assert.AreEqual(1, Settings.Default.ProgMode);
            Assert.IsTrue(Find<GroupBox>(_form, "grpProgramInstructions").Visible);
            Assert.IsTrue(Find<Button>(_form, "btnProgram").Enabled);
            Assert.AreEqual(40, Dialogs.Get<int>(Field<object>("_lightProgrammer"), "_preambleLength"));
        }

        [Test]
        public void ButtonLayout_EnablesTheButtonsOfEachLayout_AndEditsTheSelectedButtonsMessage()
        {
            Open();
            // With two buttons the orientation panel is enabled and only message 1 starts enabled.
            // Choosing horizontal moves the selection to message 2 and disables message 1.
            Find<RadioButton>(_form, "rdoButtNo2").Checked = true;
            Assert.IsTrue(Find<Panel>(_form, "pnlButtOrientation").Enabled);
            Assert.IsTrue(Find<RadioButton>(_form, "rdoMsg1").Enabled);
            Assert.IsFalse(Find<RadioButton>(_form, "rdoMsg2").Enabled);

            Find<RadioButton>(_form, "rdoHorizontal").Checked = true;
            Assert.IsTrue(Find<RadioButton>(_form, "rdoMsg2").Checked);
            Assert.IsFalse(Find<RadioButton>(_form, "rdoMsg1").Enabled);

            // Four buttons disable the orientation choice and message 5.
            Find<RadioButton>(_form, "rdoButtNo4").Checked = true;
            Assert.IsFalse(Find<Panel>(_form, "pnlButtOrientation").Enabled);
            Assert.IsFalse(Find<RadioButton>(_form, "rdoMsg5").Enabled);
            Find<RadioButton>(_form, "rdoMsg3").Checked = true;
            var message = Find<TextBox>(_form, "txtMessage");
            Assert.AreEqual("Message 3", message.Text);
            message.Text = "Hello";
            // Message 3 is row index 2 of Input, so text typed in the box is written to the
            // zero-based row of the selected message.
            Assert.AreEqual("Hello", Data.Input[2].Message);
        }

        [Test]
        public void Program_RefusesRedFieldsAndNumericMessagesWithOtherCharacters()
        {
            // ProgMode is set before Open so the form starts in light mode.
            Settings.Default.ProgMode = 1;
            Open();
            var errors = Field<ErrorProvider>("_ep");
            var frequency = Find<TextBox>(_form, "txtFrequency");
            var ric = Find<TextBox>(_form, "txtRicCode");
            var program = Find<Button>(_form, "btnProgram");

            frequency.Text = "475.1";
            Assert.AreEqual(Color.Red, frequency.ForeColor);
            // A red frequency makes Program set its error text and nothing more: the button keeps
            // its Program caption and Connect stays enabled. Then 427.5, the lower edge, turns the
            // field black again.
            program.PerformClick();
            Assert.AreEqual("The frequency must be between 427.5 and 475 MHz.", errors.GetError(frequency));
            Assert.AreEqual("Program", program.Text);
            Assert.IsTrue(Find<Button>(_form, "btnConnectDisconnect").Enabled);
            frequency.Text = "427.5";
            Assert.AreEqual(Color.Black, frequency.ForeColor);

            // 2097144 is refused as in HelpersTests, and 0000008, a zero-padded small RIC, is
            // accepted.
            ric.Text = "2097144";
            Assert.AreEqual(Color.Red, ric.ForeColor);
            Assert.IsFalse((bool)Dialogs.Call(_form, "FieldsValidated"));
            ric.Text = "0000008";
            Assert.IsTrue((bool)Dialogs.Call(_form, "FieldsValidated"));

            // With pager type CN the message may not hold a letter such as A. Digits, dash, space,
            // square brackets, E and U pass.
            Find<ComboBox>(_form, "cmbPagerType").SelectedValue = "CN";
            Find<TextBox>(_form, "txtMessage").Text = "12A";
            Assert.IsFalse((bool)Dialogs.Call(_form, "FieldsValidated"));
            Find<TextBox>(_form, "txtMessage").Text = "0-9 [E]U";
            Assert.IsTrue((bool)Dialogs.Call(_form, "FieldsValidated"));
        }

        [Test]
        public void LightConnect_FlashesThePreambleOnTheInfoList()
        {
            Settings.Default.ProgMode = 1;
            Open();
            var info = Find<ListBox>(_form, "lstInfo");
            var colors = new List<Color>();
            // Every BackColor change of the list is recorded, giving the flash sequence.
            info.BackColorChanged += (s, e) => colors.Add(info.BackColor);
            Find<Button>(_form, "btnConnectDisconnect").PerformClick();

            // WaitFor pumps messages until the status reads Status: ..., and only then are the
            // colors compared.
            Assert.IsTrue(Dialogs.WaitFor(() => Field<ToolStripStatusLabel>("tspStatus").Text == "Status: ..."));
            // The first recorded change is skipped. The rest must be 14 Black–White pairs, which
            // is 28 changes for the preamble length of 28 set in SetUp.
            CollectionAssert.AreEqual(Enumerable.Repeat(new[] { Color.Black, Color.White }, 14).SelectMany(c => c), colors.Skip(1));
        }

        [Test]
        public void LightProgram_FlashesTheButtonOrFrequencyPacketAndListsTheTicks_AndCancels()
        {
            Settings.Default.ProgMode = 1;
            Open();
            var info = Find<ListBox>(_form, "lstInfo");
            var program = Find<Button>(_form, "btnProgram");
            Func<string, bool> listed = line => info.Items.Cast<string>().Contains(line);

            // While running, the button reads Cancel. It must go back to Program once the
            // completion line with its bit count and an average tick line are listed.
            program.PerformClick();
            Assert.AreEqual("Cancel", program.Text);
            Assert.IsTrue(Dialogs.WaitFor(() => listed("Program Complete. Processed 193 bits.")));
            Assert.IsTrue(info.Items.Cast<string>().Any(l => l.StartsWith("Average tick: ")));
            Assert.AreEqual("Program", program.Text);

            // Checking Program Frequency switches to the frequency packet, seen in the shorter
            // 61-bit run.
            Find<CheckBox>(_form, "chkProgramFrequency").Checked = true;
            program.PerformClick();
            Assert.IsTrue(Dialogs.WaitFor(() => listed("Program Complete. Processed 61 bits.")));

            // A second click right after the first cancels the run before it completes.
            program.PerformClick();
            program.PerformClick();
            Assert.AreEqual("Status: Operation cancelled.", Field<ToolStripStatusLabel>("tspStatus").Text);
            // WaitFor with a condition that never holds just pumps messages for one second while
            // the cancelled run winds down; its false result is ignored.
            Dialogs.WaitFor(() => false, 1000);
            Assert.AreEqual("Program", program.Text);
            // No Program Complete line may remain, including those listed by earlier runs. So the
            // list is expected to be emptied when a run starts, and the cancelled run must add no
            // such line.
            Assert.IsFalse(info.Items.Cast<string>().Any(l => l.StartsWith("Program Complete")));
        }

        [Test]
        public void SaveThenLoad_RestoresTheDataSet()
        {
            Open();
            var path = Path.Combine(_dir, "set.pelnotec");
            Find<TextBox>(_form, "txtFrequency").Text = "460.125";
            Data.Input[4].Message = "Saved";
            // The save dialog is answered with the path, and the text of the single message box is
            // captured and checked.
            using (var dialogs = new Dialogs(f => Dialogs.AnswerFile(Field<SaveFileDialog>("sfdSaveFile"), f, path)))
            {
                Field<ToolStripMenuItem>("saveToolStripMenuItem").PerformClick();
                CollectionAssert.AreEqual(new[] { "The data was saved to " + path }, dialogs.Messages);
            }

            // Both values are changed before loading, so the assertions see loaded data and not
            // leftovers.
            Find<TextBox>(_form, "txtFrequency").Text = "430";
            Data.Input[4].Message = "Changed";
            // The config dialog is opened and confirmed with no change before the load.
            Configure(cf => { });
            using (var dialogs = new Dialogs(f => Dialogs.AnswerFile(Field<OpenFileDialog>("ofdOpenFile"), f, path)))
            {
                Field<ToolStripMenuItem>("loadToolStripMenuItem").PerformClick();
                CollectionAssert.AreEqual(new[] { "The file was loaded." }, dialogs.Messages);
            }
            Assert.AreEqual("460.125", Data.General[0].Frequency);
            Assert.AreEqual("460.125", Find<TextBox>(_form, "txtFrequency").Text);
            Assert.AreEqual("Saved", Data.Input[4].Message);
            // Input still has exactly five rows, so loading replaces the rows rather than adding
            // the file's rows to them.
            Assert.AreEqual(5, Data.Input.Rows.Count);
        }

        [Test]
        public void Load_RefusesAnotherProductsFileAndABrokenFile()
        {
            Open();
            var other = Path.Combine(_dir, "other.pelnotec");
            var broken = Path.Combine(_dir, "broken.pelnotec");
            // A file written by PsdDs itself but with ProductID 1386 serves as another product's
            // file. The second file stops mid-element, so it is not valid XML.
            var ds = new PsdDs();
            ds.General.AddGeneralRow("458.6", "00", "1386", "00", 0, 0);
            ds.WriteXml(other);
            File.WriteAllText(broken, "<PsdDs><General><Frequency>458.6</Frequency>");

            foreach (var path in new[] { other, broken })
                using (var dialogs = new Dialogs(f => Dialogs.AnswerFile(Field<OpenFileDialog>("ofdOpenFile"), f, path)))
                {
                    Field<ToolStripMenuItem>("loadToolStripMenuItem").PerformClick();
                    // Each failed load shows exactly one message box with the shared opening, and
                    // the message for the other product's file names that product.
                    Assert.AreEqual(1, dialogs.Messages.Count);
                    StringAssert.StartsWith("There was a problem reading the file.", dialogs.Messages[0]);
                    if (path == other)
                        StringAssert.EndsWith("This file belongs to the 1386 PSD.", dialogs.Messages[0]);
                }
            // Neither failed load may change the current data, so ProductID stays 1286.
            Assert.AreEqual("1286", Data.General[0].ProductID);
        }

        [Test]
        public void About_ShowsItsTexts_OrThoseOfAboutSalInTheWorkingFolder()
        {
            Open();
            Func<string> productName = () =>
            {
                string text = null;
                // Opens About, reads the product label, closes the window with its Close button
                // and returns the label text.
                using (new Dialogs(f =>
                {
                    if (!(f is AboutForm))
                        return false;
                    text = Find<Label>(f, "lblProductName").Text;
                    Find<Button>(f, "btnClose").PerformClick();
                    return true;
                }))
                    Field<ToolStripMenuItem>("mnuAbout").PerformClick();
                return text;
            };
            Assert.AreEqual("Galritro 12-86 PSD", productName());

            var cwd = Environment.CurrentDirectory;
            // about.sal is read from the working folder. This one has every element, with only
            // ProductName and CompanyName filled.
            File.WriteAllText(Path.Combine(_dir, "about.sal"), "<About><ProductName>Own Name</ProductName><CompanyName>C</CompanyName>" +
                "<Address1/><Address2/><Address3/><Address4/><Address5/><Data1/><Data2/><Data3/></About>");
            try
            {
                Environment.CurrentDirectory = _dir;
                Assert.AreEqual("Own Name", productName());
            }
            finally
            {
                // The working folder is restored in finally so later tests keep their paths, and
                // so TearDown can delete _dir, which Windows refuses while it is the current
                // directory.
                Environment.CurrentDirectory = cwd;
            }
        }

        [Test]
        public void Clear_EmptiesTheInfoList_AndExitCloses()
        {
            Open();
            var info = Find<ListBox>(_form, "lstInfo");
            info.Items.Add("line");
            Find<Button>(_form, "btnClear").PerformClick();
            Assert.AreEqual(0, info.Items.Count);

            Field<ToolStripMenuItem>("exitToolStripMenuItem").PerformClick();
            // Exit leaves the form disposed, which TearDown then detects and skips.
            Assert.IsTrue(_form.IsDisposed);
        }
    }
}
