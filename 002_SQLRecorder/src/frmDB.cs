using SQLRecorder.shared;
using System;
using System.Linq;
using System.Windows.Forms;

namespace SQLRecorder
{
    /// <summary>
    /// Database > New Instance: asks for a SQL Server instance name. OK stores a new name in the
    /// subscription list and makes it the current server; Cancel changes nothing.
    /// </summary>
    public class frmDB : Form
    {
        private TextBox txtinstance = new TextBox { Left = 12, Top = 32, Width = 260 };
        private Button btnOK = new Button { Text = "OK", Left = 116, Top = 64, DialogResult = DialogResult.OK };
        private Button btnCancel = new Button { Text = "Cancel", Left = 197, Top = 64, DialogResult = DialogResult.Cancel };

        public frmDB()
        {
            Text = "New Instance";
            ClientSize = new System.Drawing.Size(284, 99);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "SQL Server Instance:", Left = 12, Top = 12, Width = 260 });
            Controls.AddRange(new Control[] { txtinstance, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            btnOK.Click += btnOK_Click;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtinstance.Text.Length <= 0)
                return;

            detail.servername = txtinstance.Text;
            // Matching is exact, as in Form1.btnStart_Click.
            if (!registration.ReadSubscriptions().Contains(txtinstance.Text))
                registration.writesubscriptions(txtinstance.Text);
        }
    }
}
