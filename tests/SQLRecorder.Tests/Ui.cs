using SQLRecorder;
using SQLRecorder.shared;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SQLRecorder.Tests
{
    /// <summary>
    /// Each test gets its own settings folder and an empty licence registry, and drives Form1 the
    /// way a user does: ticking boxes, clicking buttons and menus, answering dialogs.
    /// </summary>
    public abstract class FormTest : IDisposable
    {
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "sqlrecorder-" + Guid.NewGuid().ToString("N"));
        protected Form1 Form;

        static FormTest()
        {
            // Mono keeps HKLM in files; a fresh folder per test run keeps the machine's own apart.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "sqlrecorder-registry-" + Guid.NewGuid().ToString("N")));
        }

        protected FormTest()
        {
            Directory.CreateDirectory(Folder);
            common.xmlpath = Path.Combine(Folder, "Recorder.xml");
            // versions.xml ships beside SQLRecorder.exe, and so lies beside the tests too.
            common.versionpath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "versions.xml");
            Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\TorteLio", false);
            detail.servername = detail.company = detail.filename = detail.FilePath = detail.ConnectionString = null;
            detail.ForceDisplay = false;
        }

        public void Dispose()
        {
            if (Form != null) Form.Dispose();
            Directory.Delete(Folder, true);
        }

        /// <summary>Opens Form1 and returns the texts of the dialogs its start showed.</summary>
        protected List<string> Open()
        {
            Form = new Form1();
            return Dialogs(() => { Form.Show(); Application.DoEvents(); });
        }

        protected T Get<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        protected ToolStripMenuItem Menu(string name)
        {
            return Get<ToolStripMenuItem>(name);
        }

        /// <summary>
        /// Runs the action; each dialog that opens meanwhile is handed to answer (closed when there
        /// is none). Returns the dialogs' texts, a message box's message for a message box.
        /// </summary>
        protected static List<string> Dialogs(Action action, Action<Form> answer = null)
        {
            List<string> texts = new List<string>();
            List<Form> handled = new List<Form>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !handled.Contains(f)).ToList())
                {
                    handled.Add(f);
                    FieldInfo message = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    texts.Add(message != null ? (string)message.GetValue(f) : f.Text);
                    // Answered after the tick returns, so a dialog the answer opens gets its own tick.
                    Form dialog = f;
                    f.BeginInvoke((Action)(() => { if (answer != null && message == null) answer(dialog); else dialog.Close(); }));
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        protected static T Control<T>(Form dialog) where T : Control
        {
            return dialog.Controls.OfType<T>().First();
        }

        protected static Button Button(Form dialog, string text)
        {
            return dialog.Controls.OfType<Button>().First(b => b.Text == text);
        }
    }
}
