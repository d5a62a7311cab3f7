/*
 * Covers start-up licensing and the instance menus. Opening the form writes a trial licence to
 * both the settings file and the registry, and rebuilds registry values that disagree with the
 * file. It also enforces the server limit and manages the subscription list through New Instance
 * and Set Instance. Dialogs runs an action, collects the texts of the dialogs it raises, and can
 * hand each dialog to a callback. Restart disposes the form before reopening, so the start-up
 * checks run again.
 */
using SQLRecorder.shared;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using reader = MELROLIX.Core.registry.reader;

namespace SQLRecorder.Tests
{
    public class StartTests : FormTest
    {
        /// <summary>
        /// The exact wording expected in the limit message, including its spelling.
        /// </summary>
        const string Limit = "You have reached you License Limit and will no longer be able to add any additional Servers to be Documented.";

        string[] SetInstance()
        {
            // Item texts of the Set Instance submenu, in menu order.
            return Menu("setInstanceToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
        }

        void Restart()
        {
            // Disposing before Open makes the start-up logic run again on a fresh form.
            Form.Dispose();
            Open();
        }

        [Fact]
        public void FirstStartStoresTheTrialLicenceInBothStores()
        {
            // A first open must raise no dialog.
            Assert.Empty(Open());

            Assert.True(File.Exists(common.xmlpath));
            // The registry key equals the one read through registration, so both stores hold the
            // same licence.
            Assert.Equal(registration.getLicenseKey(), reader.readLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder\License", "License Key"));
            Assert.Equal("Trial", registration.getLicenseType());
            Assert.Equal("Example Software Vendor, LLC.", Get<TextBox>("txtcompanyname").Text);
            // With no boxes ticked, only the documentation tab shows.
            Assert.Equal(new[] { Get<TabPage>("tbdoc") }, Get<TabControl>("tabControl1").TabPages.Cast<TabPage>());
            // The list is still empty: no server, and no decryption error shown as one.
            Assert.Equal(new[] { "" }, SetInstance());
        }

        [Fact]
        public void DisagreeingStoresAreRebuiltFromTheSettingsFile()
        {
            Open();
            // SRV1 is stored through registration, then both registry values are overwritten so
            // the registry disagrees with the settings file.
            registration.writesubscriptions("SRV1");
            MELROLIX.Core.registry.writer.writeLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder\License", "License Key", "changed");
            MELROLIX.Core.registry.writer.writeLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder\Subscriptions", "Subscription", "");

            Restart();

            // After restart, the registry matches the file again: the company name is restored,
            // and SRV1 is back in storage and in the menu.
            Assert.True(registration.MatchXMLRegistry());
            Assert.Equal("Example Software Vendor, LLC.", reader.readLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder\License", "Company Name"));
            Assert.Equal(new[] { "SRV1" }, registration.ReadSubscriptions());
            Assert.Equal(new[] { "SRV1" }, SetInstance());
        }

        [Fact]
        public void LicenceLimitWarnsAndRefusesNewInstance()
        {
            Open();
            foreach (string server in new[] { "SRV1", "SRV2", "SRV3" })
                registration.writesubscriptions(server);
            // The form is disposed without reopening, so the next Open's dialogs can be captured.
            Form.Dispose();

            // With three servers stored, opening shows the limit warning once. New Instance then
            // shows only that warning, with no input dialog.
            Assert.Equal(new[] { Limit }, Open());
            Assert.Equal(new[] { Limit }, Dialogs(() => Menu("newInstanceToolStripMenuItem").PerformClick()));
            // The refused New Instance added nothing; exactly three servers remain.
            Assert.Equal(new[] { "SRV1", "SRV2", "SRV3" }, registration.ReadSubscriptions());
        }

        [Fact]
        public void NewInstanceStoresTheNameOnceAndSetInstanceSelectsIt()
        {
            Open();
            // SRV1 is entered twice. The New Instance dialog opens both times, but only one entry
            // is stored.
            for (int i = 0; i < 2; i++)
            {
                Assert.Equal(new[] { "New Instance" }, Dialogs(() => Menu("newInstanceToolStripMenuItem").PerformClick(), db =>
                {
                    Control<TextBox>(db).Text = "SRV1";
                    Button(db, "OK").PerformClick();
                }));
            }
            Assert.Equal(new[] { "SRV1" }, registration.ReadSubscriptions());
            Assert.Equal(new[] { "SRV1" }, SetInstance());

            Get<TextBox>("txtserverinstance").Text = "";
            // Choosing the first Set Instance item copies its text into the server box.
            Menu("setInstanceToolStripMenuItem").DropDownItems[0].PerformClick();
            Assert.Equal("SRV1", Get<TextBox>("txtserverinstance").Text);

            // Cancel changes nothing.
            Dialogs(() => Menu("newInstanceToolStripMenuItem").PerformClick(), db =>
            {
                Control<TextBox>(db).Text = "SRV2";
                Button(db, "Cancel").PerformClick();
            });
            Assert.Equal(new[] { "SRV1" }, registration.ReadSubscriptions());
        }

        [Fact]
        public void RegisterRefusesAKeyThatDoesNotDecode()
        {
            Open();
            string key = registration.getLicenseKey();
            string settings = File.ReadAllText(common.xmlpath);

            var texts = Dialogs(() => Menu("registerToolStripMenuItem").PerformClick(), nr =>
            {
                // The entered text does not decode as a key. After Register is clicked, the test
                // closes the dialog itself.
                Control<TextBox>(nr).Text = "not a key";
                Button(nr, "Register").PerformClick();
                nr.Close();
            });

            // Texts in order: the Register dialog, then the error message box it raised.
            Assert.Equal(new[] { "Register", "The License Key is not valid." }, texts);
            // A refused key leaves the settings file and the registry key unchanged.
            Assert.Equal(settings, File.ReadAllText(common.xmlpath));
            Assert.Equal(key, reader.readLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder\License", "License Key"));
        }

        [Fact]
        public void DisclaimerShowsTheCompanyName()
        {
            Open();
            string shown = null;
            Dialogs(() => Menu("disclaimerToolStripMenuItem").PerformClick(), ab =>
            {
                // The text is read from the dialog's text box before the dialog is closed.
                shown = Control<TextBox>(ab).Text;
                ab.Close();
            });

            Assert.StartsWith("Internal Use Only Disclaimer", shown);
            Assert.Contains("internal use of Example Software Vendor, LLC. employees", shown);
            // The placeholder must be replaced by the company name, never shown raw.
            Assert.DoesNotContain("{CompanyName}", shown);
        }
    }
}
