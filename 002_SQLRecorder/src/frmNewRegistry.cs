/*
 * Decodes a typed licence key with the shared default key. When the decoded text splits into
 * exactly seven '|'-separated fields, it saves the key and each field through registration's
 * setters and then closes with OK. Cancel or Escape closes the dialog without storing anything.
 */
using SQLRecorder.shared;
using System;
using System.Windows.Forms;

namespace SQLRecorder
{
    /// <summary>
    /// Settings > Register: stores the licence key the vendor issued. A key that does not decode
    /// to the seven fields of writeXMLConfig is refused and nothing is stored.
    /// </summary>
    public class frmNewRegistry : Form
    {
        private TextBox txtkey = new TextBox { Left = 12, Top = 32, Width = 360 };
        private Button btnRegister = new Button { Text = "Register", Left = 216, Top = 64 };
        private Button btnCancel = new Button { Text = "Cancel", Left = 297, Top = 64, DialogResult = DialogResult.Cancel };

        public frmNewRegistry()
        {
            Text = "Register";
            ClientSize = new System.Drawing.Size(384, 99);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "License Key:", Left = 12, Top = 12, Width = 360 });
            Controls.AddRange(new Control[] { txtkey, btnRegister, btnCancel });
            AcceptButton = btnRegister;
            CancelButton = btnCancel;
            btnRegister.Click += btnRegister_Click;
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            string msg = registration.decregistration(txtkey.Text, common._defaultKey);
            // company|email|type|install|expiry|count|support, as writeXMLConfig builds it.
            string[] values = msg == null ? new string[0] : msg.Split('|');
            // Any other count is refused and the dialog stays open for another try. A null decode
            // counts as zero fields, and a company name containing '|' would give eight.
            if (values.Length != 7)
            {
                MessageBox.Show("The License Key is not valid.", "Register");
                return;
            }

            // The key is stored as typed, next to the fields decoded from it.
            registration.setLicenseKey(txtkey.Text);
            registration.setCompanyName(values[0]);
            registration.setRegisteredEmail(values[1]);
            registration.setLicenseType(values[2]);
            registration.setInstallDate(values[3]);
            registration.setExpirationDate(values[4]);
            registration.setLicenseCount(values[5]);
            registration.setSupportFlag(values[6]);
            // The Register button has no DialogResult of its own, so the dialog closes only here,
            // after every setter has run; a refused key leaves it open.
            DialogResult = DialogResult.OK;
        }
    }
}
