using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace TouchControl.Tests
{
    /// <summary>
    /// Presses the main window's handlers on its UI thread as the designer wires them, and answers
    /// the message boxes they show; reads the private members of the program's forms; finds the
    /// forms open. Under Mono a message box is a form of its own (MessageBox+MessageBoxForm),
    /// its text in the private field msgbox_text.
    /// </summary>
    internal static class Press
    {
        internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>A member field of owner (the program's controls are private to their form); any thread.</summary>
        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Any).GetValue(owner);
        }

        /// <summary>A member field of the main window, read on its UI thread.</summary>
        internal static T Field<T>(string name)
        {
            return TestProgram.Ui(() => Field<T>(TestProgram.Window, name));
        }

        internal static void SetField(object owner, string name, object value)
        {
            owner.GetType().GetField(name, Any).SetValue(owner, value);
        }

        /// <summary>Calls a member method of owner (a handler takes sender and e) on this thread.</summary>
        internal static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, Any).Invoke(owner, args);
        }

        /// <summary>Runs handler(sender, e) (e defaults to EventArgs.Empty); returns the texts of the message boxes it showed, each answered with answer.</summary>
        internal static List<string> Handler(string handler, object e = null, DialogResult answer = DialogResult.OK, object sender = null)
        {
            return Run(() => Call(TestProgram.Window, handler, sender, e ?? EventArgs.Empty), answer);
        }

        /// <summary>
        /// Runs action on the UI thread; returns the texts of the message boxes it showed, each
        /// answered with answer, once it has ended. Fails when it has not ended in timeoutMs.
        /// </summary>
        internal static List<string> Run(Action action, DialogResult answer = DialogResult.OK, int timeoutMs = 30000)
        {
            List<string> texts = new List<string>();
            List<Form> answered = new List<Form>();
            IAsyncResult done = TestProgram.Window.BeginInvoke(action);
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!done.IsCompleted)
            {
                if (DateTime.Now > end)
                {
                    throw new TimeoutException("Handler did not return; message boxes: " + string.Join(" | ", texts));
                }
                Thread.Sleep(50);
                TestProgram.Ui(() =>
                {
                    foreach (Form f in OpenForms())
                    {
                        if (IsBox(f))
                        {
                            if (!answered.Contains(f))
                            {
                                answered.Add(f);
                                texts.Add(BoxText(f));
                            }
                            // Set on every pass: a result set before the box has become modal
                            // is kept but does not close it.
                            f.DialogResult = answer;
                        }
                    }
                });
            }
            TestProgram.Window.EndInvoke(done);
            return texts;
        }

        /// <summary>
        /// Presses the button of the next message box and returns its text; fails at once if
        /// the pending handler failed or returned instead, and after 20 s when no box with that
        /// button has come.
        /// </summary>
        internal static string Answer(string button, Task pending = null)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (true)
            {
                if (pending != null && pending.IsFaulted)
                {
                    throw pending.Exception.InnerException;
                }
                Assert.False(pending != null && pending.IsCompleted, "the handler returned without a message box");
                string text = TestProgram.Ui(() =>
                {
                    foreach (Form f in OpenForms())
                    {
                        Button b = Find<Button>(f, x => x.Text.Replace("&", "") == button);
                        if (IsBox(f) && b != null)
                        {
                            string message = BoxText(f);
                            b.PerformClick();
                            return message;
                        }
                    }
                    return null;
                });
                if (text != null)
                {
                    return text;
                }
                Assert.True(DateTime.Now < end, "no message box with " + button + "; open: " + OpenWindows());
                Thread.Sleep(100);
            }
        }

        /// <summary>The first visible open form of type T, or null; any thread.</summary>
        internal static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
        }

        /// <summary>The visible forms other than the main window (on the UI thread).</summary>
        internal static List<Form> OpenForms()
        {
            List<Form> forms = new List<Form>();
            foreach (Form f in Application.OpenForms)
            {
                if (f.Visible && f != TestProgram.Window)
                {
                    forms.Add(f);
                }
            }
            return forms;
        }

        internal static bool IsBox(Form f)
        {
            return f.GetType().Name == "MessageBoxForm";
        }

        /// <summary>The text of a message box; null for another form.</summary>
        internal static string BoxText(Form f)
        {
            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return text == null ? null : (string)text.GetValue(f);
        }

        /// <summary>The open forms with their texts and buttons, for a failure message.</summary>
        internal static string OpenWindows()
        {
            return TestProgram.Ui(() => string.Join(", ", OpenForms().ConvertAll(f => f.GetType().Name + " '" + f.Text + "' " + (BoxText(f) ?? "") + " [" + string.Join("|", ButtonTexts(f)) + "]")));
        }

        /// <summary>The first control under parent (at any depth) of type T that match accepts.</summary>
        internal static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                T found = (c is T && match((T)c)) ? (T)c : Find(c, match);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static List<string> ButtonTexts(Control parent)
        {
            List<string> texts = new List<string>();
            foreach (Control c in parent.Controls)
            {
                if (c is Button) texts.Add(c.Text);
                texts.AddRange(ButtonTexts(c));
            }
            return texts;
        }
    }
}
