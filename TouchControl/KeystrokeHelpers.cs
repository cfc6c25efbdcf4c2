/*
 * A small dialog of buttons that splices bracketed key names such as {Ctrl Down}, {PgUp} or {F5}
 * into a script text box on the DeviceConfig form, at that box's caret. InitializeComponent lays
 * the buttons out on three tab pages and wires each button's Click event to one of the handlers
 * below. Every handler runs the same steps: pick the target box, remember the caret, insert its
 * token, move the caret past the token, scroll, clear any selection and hand focus back to the
 * box. The target is chosen on each click: txtScriptEdit while it is visible, txtAHKScript
 * otherwise. The form keeps no state of its own and relies on DeviceConfig.instance holding both
 * text boxes whenever a button is clicked.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace TouchControl {
    ///<summary>Summary description for KeystrokeHelpers.</summary>
    public partial class KeystrokeHelpers : System.Windows.Forms.Form {

        ///<summary>The constructor.</summary>
        public KeystrokeHelpers() {
            // Builds the tab control, the three tab pages and all their buttons, and subscribes
            // each Click handler below. No button exists, and so none can fire, until this call
            // returns.
            InitializeComponent();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKCtrl_Click(object sender, EventArgs e) {
            // This first handler spells the target choice out as an if/else. The later handlers
            // use a conditional expression that picks the same box.
            TextBox txtAHKTextBox;
            // Visibility is checked on every click, so showing or hiding the editing box on
            // DeviceConfig redirects the next insertion without any change here. If
            // DeviceConfig.instance is null, this throws a NullReferenceException before any text
            // is touched.
            if (DeviceConfig.instance.txtScriptEdit.Visible) {
                txtAHKTextBox = DeviceConfig.instance.txtScriptEdit;
            }
            else {
                // Fallback target, used whenever the editing box is hidden.
                txtAHKTextBox = DeviceConfig.instance.txtAHKScript;
            }
            // The caret index is saved first because the Text assignment below replaces the whole
            // content. Afterwards SelectionStart no longer marks where the token went, so the
            // saved value is the only reliable base for the new caret.
            int cursorPosition = txtAHKTextBox.SelectionStart;
            // String.Insert places the token at the caret and removes nothing. If text was
            // selected, it stays and the token lands just in front of it. On an empty box
            // SelectionStart is 0, so the content becomes exactly {Ctrl}. SelectionStart is read
            // again here and still equals cursorPosition, because nothing has changed the box
            // since it was saved.
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{Ctrl}");
            // Select activates the target box before its caret is repositioned, since the click
            // left this helper form active.
            txtAHKTextBox.Select();
            // The offset 6 is the length of {Ctrl}, which puts the caret right after the closing
            // brace. With the caret at 10, the token fills indexes 10 to 15 and the caret moves to
            // 16. Every handler below follows the same rule: its offset equals its token's length,
            // so changing a token means changing its number as well.
            txtAHKTextBox.SelectionStart = cursorPosition + 6;
            // Scrolling comes after the caret is moved, so in a long script the view follows to
            // the end of the inserted token rather than to the old position.
            txtAHKTextBox.ScrollToCaret();
            // Sets the selection length to zero so nothing appears highlighted. The caret placed
            // by the previous steps stays where it is.
            txtAHKTextBox.DeselectAll();
            // Returns keyboard focus from this helper form to the script box, so the user can keep
            // typing straight after the token.
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKCtrlDown_Click(object sender, EventArgs e) {
            // Same target choice as in btnAHKCtrl_Click, compressed into one conditional:
            // txtScriptEdit when visible, else txtAHKScript.
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            // Saved before the Text assignment, which would otherwise lose the insertion point.
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{Ctrl Down}");
            txtAHKTextBox.Select();
            // {Ctrl Down} is 11 characters, counting the space. In an empty box the content
            // becomes {Ctrl Down} and the caret ends at 11, the new text length.
            txtAHKTextBox.SelectionStart = cursorPosition + 11;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKCtrlUp_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            // The Down and Up buttons insert independent tokens. Whether a script releases what it
            // presses depends on the order in which the user clicks them.
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{Ctrl Up}");
            txtAHKTextBox.Select();
            // {Ctrl Up} is 9 characters, so a caret at 20 ends at 29.
            txtAHKTextBox.SelectionStart = cursorPosition + 9;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKLCtrl_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            // The side-specific variant adds one letter to the name, so its offset grows by one
            // compared with {Ctrl}.
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{LCtrl}");
            txtAHKTextBox.Select();
            // {LCtrl} is 7 characters. A caret at 0 ends at 7, directly after the brace.
            txtAHKTextBox.SelectionStart = cursorPosition + 7;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKLCtrlDown_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{LCtrl Down}");
            txtAHKTextBox.Select();
            // {LCtrl Down} is 12 characters. Inserted at 3, it spans indexes 3 to 14 and the caret
            // lands at 15.
            txtAHKTextBox.SelectionStart = cursorPosition + 12;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKLCtrlUp_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{LCtrl Up}");
            txtAHKTextBox.Select();
            // {LCtrl Up} counts 10 characters, hence the offset of 10.
            txtAHKTextBox.SelectionStart = cursorPosition + 10;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKRCtrl_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            // Right-hand Ctrl token. It has the same length as its left-hand counterpart, so the
            // offsets in this group match the LCtrl group one for one.
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{RCtrl}");
            txtAHKTextBox.Select();
            // {RCtrl} is 7 characters, the same as {LCtrl}.
            txtAHKTextBox.SelectionStart = cursorPosition + 7;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKRCtrlDown_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{RCtrl Down}");
            txtAHKTextBox.Select();
            // {RCtrl Down} is 12 characters. A caret at 50 ends at 62.
            txtAHKTextBox.SelectionStart = cursorPosition + 12;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKRCtrlUp_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{RCtrl Up}");
            txtAHKTextBox.Select();
            // {RCtrl Up} is 10 characters, matching {LCtrl Up}.
            txtAHKTextBox.SelectionStart = cursorPosition + 10;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKAlt_Click(object sender, EventArgs e) {
            // From here the Alt buttons on the first tab page follow; only the token and its
            // length differ from the Ctrl handlers.
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{Alt}");
            txtAHKTextBox.Select();
            // {Alt} is 5 characters, the shortest token on the Ctrl/Alt/Shift page. A caret at 2
            // moves to 7.
            txtAHKTextBox.SelectionStart = cursorPosition + 5;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKAltDown_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{Alt Down}");
            txtAHKTextBox.Select();
            // {Alt Down} is 10 characters, so the caret ends 10 places after where it started.
            txtAHKTextBox.SelectionStart = cursorPosition + 10;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKAltUp_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{Alt Up}");
            txtAHKTextBox.Select();
            // {Alt Up} is 8 characters. In an empty box the caret ends at 8, which equals the new
            // text length.
            txtAHKTextBox.SelectionStart = cursorPosition + 8;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKLAlt_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            // Left-hand Alt token, inserted in front of any selected text rather than in place of
            // it.
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{LAlt}");
            txtAHKTextBox.Select();
            // {LAlt} is 6 characters, one more than {Alt}.
            txtAHKTextBox.SelectionStart = cursorPosition + 6;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKLAltDown_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{LAlt Down}");
            txtAHKTextBox.Select();
            // {LAlt Down} is 11 characters, so a caret at 40 becomes 51.
            txtAHKTextBox.SelectionStart = cursorPosition + 11;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKLAltUp_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{LAlt Up}");
            txtAHKTextBox.Select();
            // {LAlt Up} is 9 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 9;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKRAlt_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            // Right-hand Alt token. It is as long as the left-hand one, so the offsets below
            // mirror the LAlt handlers.
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{RAlt}");
            txtAHKTextBox.Select();
            // {RAlt} is 6 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 6;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKRAltDown_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{RAlt Down}");
            txtAHKTextBox.Select();
            // {RAlt Down} is 11 characters. Inserted at 0 into the text abc, it gives {RAlt
            // Down}abc with the caret at 11, just before the a.
            txtAHKTextBox.SelectionStart = cursorPosition + 11;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKRAltUp_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{RAlt Up}");
            txtAHKTextBox.Select();
            // {RAlt Up} is 9 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 9;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKShift_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            // The button for this handler is labelled Shft, but the inserted token is the full
            // name {Shift}. The offset follows the token, not the label.
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{Shift}");
            txtAHKTextBox.Select();
            // {Shift} is 7 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 7;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKShiftDown_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{Shift Down}");
            txtAHKTextBox.Select();
            // {Shift Down} is 12 characters. A caret at 8 moves to 20.
            txtAHKTextBox.SelectionStart = cursorPosition + 12;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKShiftUp_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{Shift Up}");
            txtAHKTextBox.Select();
            // {Shift Up} is 10 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 10;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKLShift_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            // The LShft button inserts the full name {LShift}.
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{LShift}");
            txtAHKTextBox.Select();
            // {LShift} is 8 characters, one more than {Shift}.
            txtAHKTextBox.SelectionStart = cursorPosition + 8;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKLShiftDown_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{LShift Down}");
            txtAHKTextBox.Select();
            // {LShift Down} is 13 characters, the longest token on the first tab page. From 0 the
            // caret ends at 13.
            txtAHKTextBox.SelectionStart = cursorPosition + 13;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKLShiftUp_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{LShift Up}");
            txtAHKTextBox.Select();
            // {LShift Up} is 11 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 11;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKRShift_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            // The RShft button likewise inserts the full name {RShift}.
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{RShift}");
            txtAHKTextBox.Select();
            // {RShift} is 8 characters, the same as {LShift}.
            txtAHKTextBox.SelectionStart = cursorPosition + 8;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKRShiftDown_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{RShift Down}");
            txtAHKTextBox.Select();
            // {RShift Down} is 13 characters. A caret at 100 ends at 113.
            txtAHKTextBox.SelectionStart = cursorPosition + 13;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKRShiftUp_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{RShift Up}");
            txtAHKTextBox.Select();
            // {RShift Up} is 11 characters, the last offset on the Ctrl/Alt/Shift page.
            txtAHKTextBox.SelectionStart = cursorPosition + 11;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKLWin_Click(object sender, EventArgs e) {
            // The Win Keys tab page starts here. Its handlers write into the same target box
            // chosen by visibility.
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{LWin}");
            txtAHKTextBox.Select();
            // {LWin} is 6 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 6;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKLWinDown_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{LWin Down}");
            txtAHKTextBox.Select();
            // {LWin Down} is 11 characters, so a caret at 5 moves to 16.
            txtAHKTextBox.SelectionStart = cursorPosition + 11;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKLWinUp_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{LWin Up}");
            txtAHKTextBox.Select();
            // {LWin Up} is 9 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 9;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKRWin_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            // Right-hand Win token. Its length matches {LWin}, so the three RWin offsets repeat
            // the LWin ones.
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{RWin}");
            txtAHKTextBox.Select();
            // {RWin} is 6 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 6;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKRWinDown_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{RWin Down}");
            txtAHKTextBox.Select();
            // {RWin Down} is 11 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 11;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKRWinUp_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{RWin Up}");
            txtAHKTextBox.Select();
            // {RWin Up} is 9 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 9;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKTab_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            // The navigation and editing keys on the Win Keys page follow. Each inserts a single
            // token and has no Down or Up variant.
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{Tab}");
            txtAHKTextBox.Select();
            // {Tab} is 5 characters. A caret at 12 ends at 17.
            txtAHKTextBox.SelectionStart = cursorPosition + 5;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKEnter_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            // Inserts the key name {Enter}. No line break is added to the box, so the script stays
            // on the current line.
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{Enter}");
            txtAHKTextBox.Select();
            // {Enter} is 7 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 7;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKSpace_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            // Inserts the key name {Space} rather than a literal blank, so the space stays visible
            // in the script text.
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{Space}");
            txtAHKTextBox.Select();
            // {Space} is 7 characters, the same as {Enter}.
            txtAHKTextBox.SelectionStart = cursorPosition + 7;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKPgUp_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            // The PgUp button inserts the abbreviated name {PgUp}, exactly as its label reads.
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{PgUp}");
            txtAHKTextBox.Select();
            // {PgUp} is 6 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 6;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKUp_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            // {Up} is only 4 characters, the shortest token on the Win Keys page.
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{Up}");
            txtAHKTextBox.Select();
            // The offset is therefore 4. A caret at 0 ends at 4.
            txtAHKTextBox.SelectionStart = cursorPosition + 4;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKPgDn_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            // {PgDn} mirrors {PgUp} in length.
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{PgDn}");
            txtAHKTextBox.Select();
            // {PgDn} is 6 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 6;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKLeft_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{Left}");
            txtAHKTextBox.Select();
            // {Left} is 6 characters, so a caret at 30 becomes 36.
            txtAHKTextBox.SelectionStart = cursorPosition + 6;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKDown_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{Down}");
            txtAHKTextBox.Select();
            // {Down} is 6 characters. This is the arrow key token; it is unrelated to the Down
            // suffix in tokens such as {Ctrl Down}.
            txtAHKTextBox.SelectionStart = cursorPosition + 6;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKRight_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{Right}");
            txtAHKTextBox.Select();
            // {Right} is 7 characters, one more than {Left}.
            txtAHKTextBox.SelectionStart = cursorPosition + 7;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKHome_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{Home}");
            txtAHKTextBox.Select();
            // {Home} is 6 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 6;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKEnd_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{End}");
            txtAHKTextBox.Select();
            // {End} is 5 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 5;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKBack_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            // The button labelled Back inserts the short name {BS}, not {Back}. Anything that
            // searches scripts for this key has to look for {BS}.
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{BS}");
            txtAHKTextBox.Select();
            // {BS} is 4 characters, so the offset is 4 even though the label is Back.
            txtAHKTextBox.SelectionStart = cursorPosition + 4;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKIns_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{Ins}");
            txtAHKTextBox.Select();
            // {Ins} is 5 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 5;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKDel_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{Del}");
            txtAHKTextBox.Select();
            // {Del} is 5 characters. A caret at 9 ends at 14.
            txtAHKTextBox.SelectionStart = cursorPosition + 5;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKEsc_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{Esc}");
            txtAHKTextBox.Select();
            // {Esc} is 5 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 5;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKCapsLock_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            // Inserts the {CapsLock} token only; the Caps Lock state of the keyboard is not read
            // or changed here.
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{CapsLock}");
            txtAHKTextBox.Select();
            // {CapsLock} is 10 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 10;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKScrollLock_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{ScrollLock}");
            txtAHKTextBox.Select();
            // {ScrollLock} is 12 characters, the longest token on the Win Keys page. From 0 the
            // caret ends at 12.
            txtAHKTextBox.SelectionStart = cursorPosition + 12;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKNumLock_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            // Like CapsLock, this only writes the key name into the script text.
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{NumLock}");
            txtAHKTextBox.Select();
            // {NumLock} is 9 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 9;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        //AHK FKEYS
        ///<summary>Add key to AHK script</summary>
        private void btnAHKF1_Click(object sender, EventArgs e) {
            // The FKeys tab page starts here. Its 24 handlers differ only in the function key
            // number and the offset derived from it.
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{F1}");
            txtAHKTextBox.Select();
            // {F1} is 4 characters, like every single-digit function key from F1 to F9.
            txtAHKTextBox.SelectionStart = cursorPosition + 4;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKF2_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{F2}");
            txtAHKTextBox.Select();
            // {F2} is 4 characters. A caret at 7 moves to 11.
            txtAHKTextBox.SelectionStart = cursorPosition + 4;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKF3_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{F3}");
            txtAHKTextBox.Select();
            // {F3} is 4 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 4;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKF4_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{F4}");
            txtAHKTextBox.Select();
            // {F4} is 4 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 4;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKF5_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{F5}");
            txtAHKTextBox.Select();
            // {F5} is 4 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 4;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKF6_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{F6}");
            txtAHKTextBox.Select();
            // {F6} is 4 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 4;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKF7_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{F7}");
            txtAHKTextBox.Select();
            // {F7} is 4 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 4;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKF8_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{F8}");
            txtAHKTextBox.Select();
            // {F8} is 4 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 4;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKF9_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{F9}");
            txtAHKTextBox.Select();
            // {F9} is 4 characters, the last single-digit key.
            txtAHKTextBox.SelectionStart = cursorPosition + 4;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKF10_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            // Two-digit names need one more character, so from F10 through F24 each token is five
            // characters long.
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{F10}");
            txtAHKTextBox.Select();
            // {F10} is 5 characters. A caret at 0 ends at 5, while the F1 to F9 handlers use 4.
            txtAHKTextBox.SelectionStart = cursorPosition + 5;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKF11_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{F11}");
            txtAHKTextBox.Select();
            // {F11} is 5 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 5;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKF12_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{F12}");
            txtAHKTextBox.Select();
            // {F12} is 5 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 5;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKF13_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{F13}");
            txtAHKTextBox.Select();
            // {F13} is 5 characters. F13 and the keys above it get buttons here just like F1 to
            // F12.
            txtAHKTextBox.SelectionStart = cursorPosition + 5;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKF14_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{F14}");
            txtAHKTextBox.Select();
            // {F14} is 5 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 5;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKF15_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{F15}");
            txtAHKTextBox.Select();
            // {F15} is 5 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 5;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKF16_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{F16}");
            txtAHKTextBox.Select();
            // {F16} is 5 characters. A caret at 60 ends at 65.
            txtAHKTextBox.SelectionStart = cursorPosition + 5;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKF17_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{F17}");
            txtAHKTextBox.Select();
            // {F17} is 5 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 5;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKF18_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{F18}");
            txtAHKTextBox.Select();
            // {F18} is 5 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 5;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKF19_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{F19}");
            txtAHKTextBox.Select();
            // {F19} is 5 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 5;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKF20_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{F20}");
            txtAHKTextBox.Select();
            // {F20} is 5 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 5;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKF21_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{F21}");
            txtAHKTextBox.Select();
            // {F21} is 5 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 5;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKF22_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{F22}");
            txtAHKTextBox.Select();
            // {F22} is 5 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 5;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKF23_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{F23}");
            txtAHKTextBox.Select();
            // {F23} is 5 characters.
            txtAHKTextBox.SelectionStart = cursorPosition + 5;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            txtAHKTextBox.Focus();
        }

        ///<summary>Add key to AHK script</summary>
        private void btnAHKF24_Click(object sender, EventArgs e) {
            var txtAHKTextBox = DeviceConfig.instance.txtScriptEdit.Visible ? DeviceConfig.instance.txtScriptEdit : DeviceConfig.instance.txtAHKScript;
            var cursorPosition = txtAHKTextBox.SelectionStart;
            // F24 is the highest function key with a button on the FKeys page.
            txtAHKTextBox.Text = txtAHKTextBox.Text.Insert(txtAHKTextBox.SelectionStart, "{F24}");
            txtAHKTextBox.Select();
            // {F24} is 5 characters, so a caret at 3 ends at 8.
            txtAHKTextBox.SelectionStart = cursorPosition + 5;
            txtAHKTextBox.ScrollToCaret();
            txtAHKTextBox.DeselectAll();
            // As in every handler, focus returns to the script box, so the dialog can stay open
            // while the user keeps editing.
            txtAHKTextBox.Focus();
        }
    }
}
