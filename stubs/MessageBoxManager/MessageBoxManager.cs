// Stand-in for the MessageBoxManager helper (MessageBoxManager.dll): while registered, the Abort, Retry and Ignore buttons of a message box that opens carry the texts set here.
using System.Collections.Generic;
using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// Relabels message box buttons. Under Mono a message box is an ordinary form of
    /// Application.OpenForms; while registered, each idle pass of the message loop (the message
    /// box runs its own) looks for a newly opened one, renames its buttons and widens them to fit.
    /// A native Windows message box is not such a form, so there it keeps its own labels.
    /// </summary>
    public static class MessageBoxManager
    {
        public static string Abort = "Abort";
        public static string Retry = "Retry";
        public static string Ignore = "Ignore";

        private static bool registered;

        // The message boxes already relabelled while registered.
        private static readonly List<Form> relabelled = new List<Form>();

        public static void Register()
        {
            if (!registered)
            {
                Application.Idle += Application_Idle;
                registered = true;
            }
        }

        public static void Unregister()
        {
            if (registered)
            {
                Application.Idle -= Application_Idle;
                registered = false;
                relabelled.Clear();
            }
        }

        private static void Application_Idle(object sender, EventArgs e)
        {
            relabelled.RemoveAll(f => f.IsDisposed);

            foreach (Form form in Application.OpenForms)
            {
                if (form.GetType().Name != "MessageBoxForm" || relabelled.Contains(form))
                {
                    continue;
                }
                relabelled.Add(form);

                List<Button> buttons = new List<Button>();
                foreach (Control control in form.Controls)
                {
                    Button button = control as Button;
                    if (button != null)
                    {
                        buttons.Add(button);
                        string label = labelFor(button.Text);
                        if (label != null)
                        {
                            button.Text = label;
                        }
                    }
                }
                fitButtons(form, buttons);
            }
        }

        /// <summary>
        /// The text for a button that carries a standard label, or null for any other button.
        /// </summary>
        private static string labelFor(string text)
        {
            switch (text.Replace("&", ""))
            {
                case "Abort":
                    return Abort;
                case "Retry":
                    return Retry;
                case "Ignore":
                    return Ignore;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Widens the buttons whose text no longer fits and lays the row out again, centred,
        /// widening the box when the row needs more room.
        /// </summary>
        private static void fitButtons(Form form, List<Button> buttons)
        {
            if (buttons.Count == 0)
            {
                return;
            }
            buttons.Sort((a, b) => a.Left.CompareTo(b.Left));

            int margin = buttons[0].Left;
            int gap = buttons.Count > 1 ? Math.Max(buttons[1].Left - buttons[0].Right, 4) : 0;
            int rowWidth = -gap;
            foreach (Button button in buttons)
            {
                button.Width = Math.Max(button.Width, TextRenderer.MeasureText(button.Text, button.Font).Width + 16);
                rowWidth += button.Width + gap;
            }

            int extra = rowWidth + 2 * margin - form.ClientSize.Width;
            if (extra > 0)
            {
                form.ClientSize = new Size(form.ClientSize.Width + extra, form.ClientSize.Height);
                form.Left -= extra / 2;
            }

            int left = (form.ClientSize.Width - rowWidth) / 2;
            foreach (Button button in buttons)
            {
                button.Left = left;
                left += button.Width + gap;
            }
        }
    }
}
