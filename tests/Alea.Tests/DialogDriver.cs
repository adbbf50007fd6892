using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Alea.Common.SystemTools;

namespace Alea.Tests
{
    /// <summary>
    /// Answers the modal dialogs that a job opens, in their order, as a user would: each answer gets the next
    /// dialog that is not a progress dialog. A dialog that no answer is left for is closed and reported.
    /// </summary>
    internal sealed class DialogDriver : IDisposable
    {
        private readonly Queue<Action<Form>> _answers;
        private readonly HashSet<Form> _seen = new HashSet<Form>();
        /// <summary>
        /// A Forms timer ticks on the UI thread, which a modal dialog's message loop keeps pumping,
        /// so Answer runs while the dialog is open.
        /// </summary>
        private readonly Timer _timer = new Timer { Interval = 50 };

        public List<string> Unexpected { get; } = new List<string>();

        public DialogDriver(params Action<Form>[] answers)
        {
            _answers = new Queue<Action<Form>>(answers);
            _timer.Tick += (sender, e) => Answer();
            _timer.Start();
        }

        private void Answer()
        {
            // Copied with ToList, since answering or closing a form changes Application.OpenForms.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                // _seen.Add lets a dialog that stays open across ticks be answered once. Progress
                // dialogs are skipped without using up an answer.
                if (!form.Visible || !form.Modal || form is DlgProgress || !_seen.Add(form)) continue;
                if (_answers.Count > 0) _answers.Dequeue()(form);
                else
                {
                    Unexpected.Add(form.Text + ": " + string.Join(" ", Controls(form).Select(c => c.Text)));
                    form.Close();
                }
            }
        }

        /// <summary>
        /// Depth first, each control before its children.
        /// </summary>
        public static IEnumerable<Control> Controls(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));

        /// <summary>Types the text into the dialog's first text field (a file name or a folder) and accepts.</summary>
        public static Action<Form> Type(string text) => form =>
        {
            // A drop-down list combo box takes no typed text, so it is passed over.
            var field = Controls(form).First(c => c is TextBox || c is ComboBox && ((ComboBox)c).DropDownStyle != ComboBoxStyle.DropDownList);
            field.Text = text;
            ((IButtonControl)form.AcceptButton).PerformClick();
        };

        public static Action<Form> Press(DialogResult result) => form => form.DialogResult = result;

        public void Dispose()
        {
            _timer.Dispose();
            // The timer is stopped first, then any dialog that got no answer fails the test.
            if (Unexpected.Count > 0) throw new InvalidOperationException("Unexpected dialogs: " + string.Join(" | ", Unexpected));
        }
    }
}
