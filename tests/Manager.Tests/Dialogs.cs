using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Manager.Tests
{
    /// <summary>
    /// Answers the modal dialogs a job opens, as its user would: a timer on the test's UI thread
    /// (it ticks inside the dialog's own message loop) hands each new modal form to the answer.
    /// A dialog the answer left open for 15 seconds is cancelled, so no test waits on one forever.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        private readonly Timer _timer = new Timer { Interval = 200 };
        private readonly Dictionary<Form, DateTime> _answered = new Dictionary<Form, DateTime>();
        public readonly List<string> Seen = new List<string>();

        public Dialogs(Action<Form> answer)
        {
            _timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && _answered.ContainsKey(f) && DateTime.Now - _answered[f] > TimeSpan.FromSeconds(15)).ToList())
                {
                    Seen.Add(form.GetType().Name + ": left open, cancelled");
                    _answered[form] = DateTime.MaxValue;
                    form.DialogResult = DialogResult.Cancel;
                }
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !_answered.ContainsKey(f)).ToList())
                {
                    _answered.Add(form, DateTime.Now);
                    Seen.Add(form.GetType().Name + ": " + form.Text + " " + Texts(form));
                    try
                    {
                        answer(form);
                    }
                    catch (Exception ex)
                    {
                        // An answer that fails (an unexpected dialog) cancels it rather than stop the timer.
                        Seen.Add(ex.GetType().Name + ": " + ex.Message);
                        form.DialogResult = DialogResult.Cancel;
                    }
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
