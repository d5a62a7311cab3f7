using System;
using System.Net.Mail;
using System.Security.Cryptography.X509Certificates;

namespace MELROLIX.Core.mail
{
	/// <summary>
	/// Sends an email to a user using an Exchange client and a given email address
	/// </summary>	
	public class exchangeclient
	{
        public static void sendMail(string sFrom, string sTo, string sBody, string sSubject)
        {
            try
            {
                // An empty host means the SMTP host comes from the application's mail settings;
                // a failed send is left in sError for the caller.
                SmtpClient client = new SmtpClient("");
                client.DeliveryMethod = SmtpDeliveryMethod.Network;
                client.Send(sFrom, sTo, sSubject, sBody);
            }
            catch (Exception e)
            {
                main.sError = e.Message.ToString();
            }
        }
	}
}
