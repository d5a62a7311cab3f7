/*
 * Builds a fixed-size dialog in code with a read-only, scrolling text box and an OK button. OK is
 * also the Enter key's default and closes the form with DialogResult.OK.
 */
using SQLRecorder.shared;
using System.Windows.Forms;

namespace SQLRecorder
{
    /// <summary>
    /// Settings > Disclaimer: shows the stored disclaimer with the registered company name filled
    /// in, as docs.CreateDisclaimer writes it.
    /// </summary>
    public class AboutBox1 : Form
    {
        private TextBox txtdisclaimer = new TextBox { Left = 12, Top = 12, Width = 460, Height = 300, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        private Button btnOK = new Button { Text = "OK", Left = 397, Top = 322, DialogResult = DialogResult.OK };

        public AboutBox1()
        {
            Text = "Disclaimer";
            ClientSize = new System.Drawing.Size(484, 357);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            // Read once, in the constructor, so a registration saved while this dialog is open
            // shows only when it is next opened.
            txtdisclaimer.Text = registration.getDisclaimer().Replace("{CompanyName}", registration.getCompanyName());
            Controls.AddRange(new Control[] { txtdisclaimer, btnOK });
            AcceptButton = btnOK;
        }
    }
}
