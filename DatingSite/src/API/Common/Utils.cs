/*
 * Computes MD5 digests as lowercase hex strings. Also sends e-mail through System.Web.Mail, taking
 * the SMTP server and an optional login from SiteGlobals and turning any send failure into a
 * SendMailException.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using DatingSite.API.Common;
using DatingSite.API.Common.Exceptions;

namespace API.Common
{
	/// <summary>
	/// Utils class
	/// </summary>
	public class Utils
	{

		#region Public static methods used to get encrpted passwords

		public static string GetMd5Hash(string aData)
		{
			// The text is turned into bytes with the system's default code page before hashing, so
			// non-ASCII characters hash according to that encoding.
			string hashString = GetMd5Hash(Encoding.Default.GetBytes(aData));
			return hashString;
		}

		public static string GetMd5Hash(byte[] aData)
		{
			MD5 md5Hasher = new MD5CryptoServiceProvider();
			byte[] pwdhash = md5Hasher.ComputeHash(aData);

			StringBuilder sb = new StringBuilder();
			foreach (byte pb in pwdhash)
			{
				// Each byte becomes two lowercase, zero-padded hex digits (byte 10 gives "0a"), so
				// the 16-byte digest always becomes 32 characters.
				sb.AppendFormat("{0:x2}", pb);
			}
			string hashString = sb.ToString();
			return hashString;
		}

		#endregion

		#region Common utils methods

		/// <summary>
		/// Send Email
		/// </summary>
		/// <param name="aSenderEmail">e-mail of sender</param>
		/// <param name="aReceiverEmail">e-mail of receiver</param>
		/// <param name="aSubject">subject title of email</param>
		/// <param name="aBody">body content of email</param>
		public static void SendEmail(	
			string aSenderEmail,
			string aReceiverEmail,
			string aSubject,
			string aBody)
		{
			try
			{
				System.Web.Mail.MailMessage email = new System.Web.Mail.MailMessage();
				email.From = aSenderEmail;
				email.To = aReceiverEmail;
				email.Subject = aSubject;
				email.Body = aBody;

				// The server is set on the static SmtpMail class just before each send.
				System.Web.Mail.SmtpMail.SmtpServer = SiteGlobals.GetSMTPServer();

				string userName = SiteGlobals.GetSMTPServerUserName();
				string password = SiteGlobals.GetSMTPServerPassword();
				if (userName != null && password != null)
				{
					// Login fields are added only when both values are non-null and at least one
					// is non-empty, so a username of "" with a password of "x" still turns
					// authentication on.
					if (userName.Length != 0 || password.Length != 0)
					{
						email.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpauthenticate", 1);
						email.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendusername", userName);
						email.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendpassword", password);
					}
				}			

				System.Web.Mail.SmtpMail.Send(email);

			}
			catch(Exception ex)
			{
				// Failures from the configuration lookups and from the send itself alike come out
				// as SendMailException, with the same message and the original as inner exception.
				throw new SendMailException(ex.Message, ex);
			}		
		}

		#endregion
	}
}
