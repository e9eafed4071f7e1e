using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Manager.Tests
{
    /// <summary>
    /// Answers the modal dialogs a job opens, as its user would: a timer on the test's UI thread
    /// (it ticks inside the dialog's own message loop) hands each new modal form to the answer.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        private readonly Timer _timer = new Timer { Interval = 200 };
        private readonly HashSet<Form> _answered = new HashSet<Form>();
        public readonly List<string> Seen = new List<string>();

        public Dialogs(Action<Form> answer)
        {
            _timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !_answered.Contains(f)).ToList())
                {
                    _answered.Add(form);
                    Seen.Add(form.GetType().Name + ": " + form.Text + " " + Texts(form));
                    answer(form);
                }
            };
            _timer.Start();
        }

        private static string Texts(Control control) =>
            string.Join(" ", control.Controls.Cast<Control>().Select(c => c.Text + " " + Texts(c)));

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
