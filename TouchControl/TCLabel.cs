using System.Windows.Forms;

namespace TouchControl
{
    /// <summary>
    /// The label that shows the URL an HTTP request button will call. A URL's query holds '&amp;'
    /// characters, which a plain Label takes as mnemonic markers and hides, so this one shows
    /// its text exactly as set.
    /// </summary>
    public class TCLabel : Label
    {
        public TCLabel()
        {
            this.UseMnemonic = false;
        }
    }
}
