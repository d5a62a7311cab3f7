/*
 * Sends plain mail through a named SMTP host in three ways: with the process's default
 * credentials, with a given user, password and port, or with default credentials and one
 * attachment. Each checks only the recipient with conversion.ValidateEmailAddress before sending,
 * and none throws. The result is always a status string: the invalid-address text, a sent message
 * with the local time, or the exception message. Callers must read the text to know the outcome.
 */
using System;
using System.Net.Mail;
using System.Net.Mime;
using System.Net;
namespace MELROLIX.Core.mail
{
	/// <summary>
	/// Summary description for MailClient.
	/// </summary>
	public class mailclient
	{
		

		public static string SendMessage(string Host, 
			string sendTo, 
			string sendFrom, 
			string sendSubject, 
			string sendMessage)
		{
			string retVal = "";
			try
			{
				bool bValidSendTo = conversion.ValidateEmailAddress(sendTo);
				if(bValidSendTo == false)
				{
					// If validation fails for "bob@", the result is "Invalid recipient email
					// address: bob@" and the host is never contacted.
					retVal = "Invalid recipient email address: " + sendTo;
					return retVal;
				}
				// The sender address is not checked beforehand; if it is malformed, MailMessage
				// throws and its message is returned instead.
				MailMessage msg = new MailMessage(sendFrom, sendTo, sendSubject, sendMessage);
				SmtpClient client = new SmtpClient
	{
		Host = Host,
		UseDefaultCredentials = true
	};
				client.Send(msg);
				// DateTime.Now is local time, formatted by the current culture.
				retVal = "Message sent to " + sendTo + " at " + DateTime.Now.ToString() + ".";
			}
			catch(Exception ex)
			{
				retVal = ex.Message.ToString();
			}
			return retVal;
		}
		public static string SendMessage(string Host,
			string username, 
			string password, 
			int port,
            string sendTo,
            string sendFrom,
            string sendSubject,
            string sendMessage)
		{
            string retVal = "";
			try
			{
				bool bValidSendTo = conversion.ValidateEmailAddress(sendTo);
				if(bValidSendTo == false)
				{
					retVal = "Invalid recipient email address: " + sendTo;
					return retVal;
				}
				MailMessage msg = new MailMessage(sendFrom, sendTo, sendSubject, sendMessage);
				// UseDefaultCredentials and EnableSsl are not set here; only the host, credential
				// and port differ from the first overload.
				SmtpClient client = new SmtpClient
	{
		Host = Host,
        Credentials = new NetworkCredential(username, password),
        Port = port
    };
				client.Send(msg);
				retVal = "Message sent to " + sendTo + " at " + DateTime.Now.ToString() + ".";
			}
			catch(Exception ex)
			{
				retVal = ex.Message.ToString();
			}
			return retVal;
		}
        public static string SendMessage(string Host,
           string sendTo,
           string sendFrom,
           string sendSubject,
           string sendMessage, 
           Attachment attach)
        {
            string retVal = "";
            try
            {
                bool bValidSendTo = conversion.ValidateEmailAddress(sendTo);
                if (bValidSendTo == false)
                {
                    retVal = "Invalid recipient email address: " + sendTo;
                    return retVal;
                }
                MailMessage msg = new MailMessage(sendFrom, sendTo, sendSubject, sendMessage);
				SmtpClient client = new SmtpClient();
				client.Host = Host;
				client.UseDefaultCredentials = true;
				msg.Attachments.Add(attach);
                client.Send(msg);
                retVal = "Message sent to " + sendTo + " at " + DateTime.Now.ToString() + ".";
            }
            catch (Exception ex)
            {
                retVal = ex.Message.ToString();
            }
            return retVal;
        }
	}
}
