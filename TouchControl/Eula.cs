/*
 * Shows a read-only license dialog whose text is built in the constructor, headed by a shortened
 * product version and an optional beta tag. Pressing OK sets the form's DialogResult to Yes, which
 * closes a modally shown form. The decline handler sets No, though the designer hides that button.
 * Callers read DialogResult after the dialog closes to learn the user's choice.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
namespace TouchControl
{
    public partial class Eula : Form
    {
        public Eula(string productVersion)
        {
            InitializeComponent();
            // Wiring these here lets Escape route to the decline button and Enter trigger OK
            // without a mouse click.
            this.CancelButton = btnDeclineEula;
            this.AcceptButton = btnAcceptEula;
            // The " (BETA)" suffix is added only while DeviceConfig.BETA is true.
            txtEula.Text = "TouchControl Server " + parseServerVersion(productVersion) + (DeviceConfig.BETA ? " (BETA)" : "") + "\r\n\r\n";
            txtEula.Text += "This software is for use with the TouchControl iOS & Apple Watch app only.\r\n\r\n";
            txtEula.Text += "No warranties.\r\n\r\n";
            txtEula.Text += "ALL PRODUCTS AND SERVICES ARE PROVIDED, AS IS, WITHOUT WARRANTY OF ANY KIND, EITHER EXPRESS OR IMPLIED, INCLUDING, BUT NOT LIMITED TO, THE IMPLIED WARRANTY OF FITNESS FOR A PARTICULAR PURPOSE. I DO NOT WARRANT, GUARANTEE, OR MAKE ANY REPRESENTATIONS REGARDING THE USE, OR THE RESULTS OF THE USE, OF THE PRODUCTS, SERVICES OR WRITTEN MATERIALS IN THE TERMS OF CORRECTNESS, ACCURACY, RELIABILITY, CURRENTNESS OR OTHERWISE. THE ENTIRE RISK AS TO THE RESULTS AND PERFORMANCE OF THE PRODUCTS AND SERVICES ARE ASSUMED BY YOU. IF THE PRODUCTS, SERVICES  OR WRITTEN MATERIALS ARE DEFECTIVE, YOU, AND NOT I, ASSUME THE ENTIRE COST OF ALL NECESSARY SERVICING, REPAIR OR CORRECTION.\r\n\r\n";
            txtEula.Text += "THIS IS THE ONLY WARRANTY OF ANY KIND, EITHER EXPRESS OR IMPLIED, THAT IS MADE BY ME. NO ORAL OR WRITTEN INFORMATION OR ADVICE GIVEN BY ME SHALL CREATE A WARRANTY OR IN ANY WAY INCREASE THE SCOPE OF THIS WARRANTY, AND YOU MAY NOT RELY ON SUCH INFORMATION OR ADVICE TO DO SO.\r\n\r\n";
            txtEula.Text += "Limitation & Exclusion Of Liability\r\n\r\n";
            txtEula.Text += "These warranties exclude all incidental or consequential damages.  Example Vendor Co. will not be liable for any damages whatsoever, including without limitation, damages for loss of business profits, business interruption, loss of business information, or other pecuniary loss.\r\n\r\n";
            txtEula.Text += "Copyrights\r\n\r\n";
            txtEula.Text += "This software and information contains copyrighted material and other proprietary information.  You may not modify, publish, transmit, participate in the transfer or sale of, create derivative works of, or in any way exploit, in whole or in part, any Proprietary or other Material.\r\n\r\n";
            txtEula.Text += "All images, text, contents, products and code are my property.  Reproduction is prohibited.  You may not use, copy, emulate, clone, rent, lease, sell, modify, decompile, disassemble, otherwise reverse engineer, except as provided for in this agreement or expressly in writing.\r\n\r\n";
            txtEula.Text += "Example Vendor Co. reserves all rights not expressly granted here.\r\n\r\n";
            txtEula.Text += "This software is free to use when used with the TouchControl iOS and Apple Watch app as outlined on http://www.vendor.example.  All other use prohibited.\r\n\r\n";
            txtEula.Text += "Copyright © 2010-" + DateTime.Now.Year.ToString() + "\r\n";
            txtEula.Text += "Example Vendor Co.";
            // Clearing the selection puts the caret at the start, so the text does not open fully
            // highlighted.
            txtEula.Select(0, 0);
            btnAcceptEula.Focus();
        }

        private string parseServerVersion(string versionString)
        {
            string[] splitVersion = versionString.Split(new char[] { '.' });

            StringBuilder sb = new StringBuilder();
            // The first part is always kept, even when it is "0"; an empty input yields an empty
            // string.
            sb.Append(splitVersion[0]);
            if (splitVersion.Length > 1)
            {
                // A middle part is kept when it or any later part is nonzero, so zeros are kept
                // only between significant parts.
                if (splitVersion[1] != "0" || (splitVersion.Length > 2 && splitVersion[2] != "0") || (splitVersion.Length > 3 && splitVersion[3] != "0"))
                {
                    sb.Append(".");
                    sb.Append(splitVersion[1]);
                }
            }
            if (splitVersion.Length > 2)
            {
                if (splitVersion[2] != "0" || (splitVersion.Length > 3 && splitVersion[3] != "0"))
                {
                    sb.Append(".");
                    sb.Append(splitVersion[2]);
                }
            }
            // Any parts after the fourth are ignored.
            if (splitVersion.Length > 3 && splitVersion[3] != "0")
            {
                sb.Append(".");
                sb.Append(splitVersion[3]);
            }
            return sb.ToString();
        }

        private void btnAcceptEula_Click(object sender, EventArgs e)
        {
            // Assigning DialogResult closes a form shown with ShowDialog, and Yes signals
            // acceptance.
            DialogResult = DialogResult.Yes;
        }

        private void btnDeclineEula_Click(object sender, EventArgs e)
        {
            // No signals that the terms were declined.
            DialogResult = DialogResult.No; 
        }
    }
}
