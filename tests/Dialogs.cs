using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Galritro.Tests
{
    /// <summary>
    /// Answers the windows a test's action opens, from a WinForms timer that also ticks inside
    /// modal loops: every message box is read into Messages and closed, every other window is
    /// handed to the test's handler until the handler returns true.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        /// <summary>
        /// If this nested type is not found, this is null, no form matches it, and message boxes
        /// reach the handler instead.
        /// </summary>
        static readonly Type MessageBoxForm = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);

        /// <summary>
        /// A WinForms timer ticks on the thread that created it, and only while that thread pumps
        /// messages, as modal dialog loops do.
        /// </summary>
        readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 100 };
        readonly Func<Form, bool> _handler;
        /// <summary>
        /// Answered forms are skipped on later ticks, so a form still closing is not read or
        /// handled twice.
        /// </summary>
        readonly HashSet<Form> _done = new HashSet<Form>();
        public readonly List<string> Messages = new List<string>();

        public Dialogs(Func<Form, bool> handler = null)
        {
            _handler = handler;
            _timer.Tick += OnTick;
            _timer.Start();
        }

        void OnTick(object sender, EventArgs e)
        {
            // Snapshot first: closing a form changes Application.OpenForms, which would break the
            // enumeration.
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Visible || _done.Contains(form))
                    continue;
                if (form.GetType() == MessageBoxForm)
                {
                    _done.Add(form);
                    Messages.Add(Get<string>(form, "msgbox_text"));
                    form.Close();
                }
                else if (_handler != null && _handler(form))
                    _done.Add(form);
            }
        }

        public void Dispose()
        {
            _timer.Dispose();
        }

        /// <summary>Pumps messages until the condition holds; false after the timeout.</summary>
        public static bool WaitFor(Func<bool> condition, int timeoutMs = 10000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > timeoutMs)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static T Get<T>(object owner, string field)
        {
            var type = owner.GetType();
            // GetField does not return private fields declared on base classes, so walk up. An
            // unknown field name ends in a NullReferenceException once type becomes null.
            while (type.GetField(field, Any) == null)
                type = type.BaseType;
            return (T)type.GetField(field, Any).GetValue(owner);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, Any).Invoke(owner, args);
        }

        /// <summary>Answers a FileDialog's window with a path, as a user typing it and pressing Open or Save.</summary>
        public static bool AnswerFile(FileDialog dialog, Form form, string path)
        {
            // False when this window is not the dialog's own form, so the handler can leave it for
            // another tick.
            if (form != Get<Form>(dialog, "form"))
                return false;
            Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
            // Posted rather than called, so the click runs from the form's queue after this tick
            // returns.
            form.BeginInvoke((Action)Get<Button>(dialog, "openSaveButton").PerformClick);
            return true;
        }
    }
}
