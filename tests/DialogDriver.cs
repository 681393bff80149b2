using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jalvotia.Tests
{
    /// <summary>
    /// Answers the windows the add-in opens while a test runs, as a user would: each form that
    /// appears is handed once to the answer registered for its caption. Message boxes are answered
    /// with a DialogResult. Shown lists the captions of all windows that appeared.
    /// </summary>
    public class DialogDriver : IDisposable
    {
        readonly Timer timer = new Timer { Interval = 50 };
        readonly HashSet<Form> seen = new HashSet<Form>();
        readonly Dictionary<Form, DateTime> unanswered = new Dictionary<Form, DateTime>();
        readonly Dictionary<string, Queue<Action<Form>>> answers = new Dictionary<string, Queue<Action<Form>>>();
        public readonly List<string> Shown = new List<string>();

        /// <summary>
        /// The first exception an answer threw.
        /// </summary>
        public Exception Failure;

        public DialogDriver()
        {
            timer.Tick += (sender, e) => Answer();
            timer.Start();
        }

        /// <summary>
        /// The next window with this caption gets this answer.
        /// </summary>
        public DialogDriver On(string caption, Action<Form> answer)
        {
            if (!answers.ContainsKey(caption))
            {
                answers[caption] = new Queue<Action<Form>>();
            }
            answers[caption].Enqueue(answer);
            return this;
        }

        public DialogDriver On(string caption, DialogResult result)
        {
            return On(caption, form => form.DialogResult = result);
        }

        void Answer()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.Visible && form.Modal && unanswered.ContainsKey(form) && DateTime.Now - unanswered[form] > TimeSpan.FromSeconds(20))
                {
                    // Nobody answers it: closed, so that no test waits for ever.
                    unanswered.Remove(form);
                    Failure = Failure ?? new Exception("Unanswered window: " + form.Text);
                    form.DialogResult = DialogResult.Cancel;
                }
                if (!form.Visible || seen.Contains(form))
                {
                    continue;
                }
                seen.Add(form);
                unanswered[form] = DateTime.Now;
                string caption = form.Text.StartsWith("Jalvotia [") ? "Jalvotia" : form.Text;
                Shown.Add(form.Text);
                Queue<Action<Form>> queue;
                if (answers.TryGetValue(caption, out queue) && queue.Count > 0)
                {
                    // Posted, so that this tick ends: an answer may open another window, which
                    // the next ticks answer.
                    unanswered.Remove(form);
                    Action<Form> answer = queue.Dequeue();
                    form.BeginInvoke((Action)(() =>
                    {
                        try
                        {
                            answer(form);
                        }
                        catch (Exception e)
                        {
                            // Closed, so that the add-in goes on and the test can fail.
                            Failure = Failure ?? e;
                            form.Close();
                        }
                    }));
                }
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
            if (Failure != null)
            {
                throw new Exception("An answer to a window failed; shown: " + string.Join(", ", Shown), Failure);
            }
        }
    }
}
