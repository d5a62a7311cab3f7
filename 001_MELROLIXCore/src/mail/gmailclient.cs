/*
 * Sends one HTML mail through smtp.gmail.com on port 587 with TLS, logging in with the sender
 * address and password. Nothing is returned, and any failure, including a malformed address, is
 * stored in main.sError.
 */
using System.Net;
using System.Net.Mail;
using System.Security.Cryptography.X509Certificates;

namespace MELROLIX.Core.mail
{
	/// <summary>
	/// Summary description for gmailclient.
	/// </summary>
	public class gmailclient
	{
		
		
		public static void SendGmail(string MailFrom, string MailFromDisplayName, string MailFromPassword,  string MailTo, string subject, string gMailMessage)
		{
            try
            {


                MailAddress from = new MailAddress(MailFrom, MailFromDisplayName);
                MailAddress to = new MailAddress(MailTo);
                string fromPassword = MailFromPassword;
                string body = gMailMessage;

                using (SmtpClient smtp = new SmtpClient())
                {
                    smtp.Host = "smtp.gmail.com";
                    smtp.Port = 587;
                    smtp.EnableSsl = true;
                    smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                    // Order matters: setting UseDefaultCredentials resets Credentials, so it must
                    // come before the explicit credential below.
                    smtp.UseDefaultCredentials = false;
                    // The login name is the bare address; the display name only appears in the
                    // From header.
                    smtp.Credentials = new System.Net.NetworkCredential(from.Address, fromPassword);

                    using (var message = new MailMessage(from, to)
                    {
                        Subject = subject,
                        Body = body
                    })
                    {
                        // The body is sent as HTML, so plain text with angle brackets or line
                        // breaks is shown as markup.
                        message.IsBodyHtml = true;
                        smtp.Send(message);
                    }
                }
            }
            catch (System.Exception e)
            {
                // A failed send is left in sError for the caller.
                main.sError = e.Message.ToString();
            }
		}


	}
}
