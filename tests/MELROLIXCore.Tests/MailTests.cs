/*
 * Sends mail through the library's SMTP helpers to a Python SMTP server started for each test. The
 * server saves each accepted message as a file in a fresh inbox folder, and the tests then search
 * those files for headers and bodies. xUnit creates a new instance per test, so every test gets
 * its own server process and inbox.
 */
using MELROLIX.Core.mail;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace MELROLIXCore.Tests
{
    /// <summary>Mail delivered to a local aiosmtpd server on 127.0.0.1:2525 (smtp_server.py).</summary>
    public class MailTests : IDisposable
    {
        readonly string inbox = Path.Combine(Path.GetTempPath(), "melrolix-inbox-" + Guid.NewGuid().ToString("N"));
        readonly Process server;

        public MailTests()
        {
            Directory.CreateDirectory(inbox);
            server = Process.Start(new ProcessStartInfo("/usr/bin/python3", "smtp_server.py 2525 \"" + inbox + "\"")
            { WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory, UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the server prints ready, so no message is sent before it listens.
            Assert.Equal("ready", server.StandardOutput.ReadLine());
        }

        public void Dispose()
        {
            // The server is stopped and waited for before the inbox is deleted, so it writes no
            // more files while the folder goes.
            server.Kill();
            server.WaitForExit();
            Directory.Delete(inbox, true);
        }

        string Delivered()
        {
            // All delivered files are joined into one string, so a check passes whichever file
            // holds the text.
            return string.Concat(Directory.GetFiles(inbox).Select(File.ReadAllText));
        }

        [Fact]
        public void SendMessageDeliversWithCredentials()
        {
            string result = mailclient.SendMessage("127.0.0.1", "mailer", "secret", 2525, "dba@contoso.com", "sqlprod01@contoso.com", "Backup report", "All backups done");
            Assert.StartsWith("Message sent to dba@contoso.com at ", result);
            Assert.Contains("Subject: Backup report", Delivered());
            Assert.Contains("All backups done", Delivered());
        }

        [Fact]
        public void SendMessageWithAWrongPasswordGivesTheRefusal()
        {
            string result = mailclient.SendMessage("127.0.0.1", "mailer", "wrong", 2525, "dba@contoso.com", "sqlprod01@contoso.com", "Backup report", "All backups done");
            // A refusal comes back as the server's reply text rather than an exception, and
            // nothing is delivered.
            Assert.StartsWith("535 5.7.8 Authentication credentials invalid", result);
            Assert.Empty(Directory.GetFiles(inbox));
            // A recipient that is not an address gives a message instead of a send.
            Assert.StartsWith("Invalid recipient email address: ", mailclient.SendMessage("127.0.0.1", "mailer", "secret", 2525, "nobody", "a@b.com", "s", "m"));
        }

        [Fact]
        public void ExchangeClientSendsThroughTheMailSettings()
        {
            // No server is passed, because host and credentials come from the mail settings. The
            // third argument is the body and the fourth the subject.
            exchangeclient.sendMail("sqlprod01@contoso.com", "dba@contoso.com", "Agent job failed", "Job alert");
            Assert.Contains("Subject: Job alert", Delivered());
            Assert.Contains("Agent job failed", Delivered());
        }
    }
}
