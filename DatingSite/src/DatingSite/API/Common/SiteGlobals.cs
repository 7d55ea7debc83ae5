using System;
using System.Configuration;

namespace DatingSite.API.Common
{
	/// <summary>
	/// SiteGlobals class will be used for route all internally used configuring key
	/// so configuring key will be managed from one place (that way, we don't need to maintain two copies of configuring information)
	/// </summary>
	public class SiteGlobals
	{
		#region Configuration values

		/// <summary>
		/// The host configuration collection name configured in app.config
		/// </summary>
		public const string SITE_CONFIG_COLLECTION = "siteAppSettings";

		/// <summary>
		/// Configured in app.config file, applied on all projects
		/// </summary>
		public const string SITE_DATABASE_CONNECTION_STRING = "siteDatabaseConnectionString";
		/// <summary>
		/// Read through GetConfigurationValueAsInt32, so the fallbacks described there apply.
		/// </summary>
		public const string SITE_SESSION_TIMEOUT = "siteSessionTimeout";

		public const string SITE_SMTP_SERVER = "siteSMTPServer";
		public const string SITE_SMTP_SERVER_USERNAME = "siteSMTPServerUserName";
		public const string SITE_SMTP_SERVER_PASSWORD = "siteSMTPServerPassword";
		public const string SITE_DEFAULT_SENDER_EMAIL_ADDRESS = "siteDefaultSenderEmailAddress";

		public const string SITE_REGISTRATION_EMAIL_SUBJECT = "siteRegistrationEmailSubject";
		public const string SITE_REGISTRATION_EMAIL_TEMPLATE_FILE = "siteRegistrationEmailTemplateFile";

		public const string SITE_USER_NOPICTURE_FILE = "siteUserNoPictureFile";

		#endregion

		#region Public methods

		/// <summary>
		/// Get database connection string 
		/// </summary>
		/// <returns></returns>
		public static string GetDatabaseConnectionString()
		{
			string connectionString = GetConfigurationValueAsString(SITE_DATABASE_CONNECTION_STRING);
			return connectionString;
		}

		/// <summary>
		/// Get Session Timeout
		/// </summary>
		/// <returns></returns>
		public static int GetSessionTimeout()
		{
			// A missing key gives 0 and a non-numeric value gives -1. Neither is reported as an
			// error.
			int sessionTimeout = GetConfigurationValueAsInt32(SITE_SESSION_TIMEOUT);
			return sessionTimeout;
		}
		
		/// <summary>
		/// Get SMTP server
		/// </summary>
		/// <returns></returns>
		public static string GetSMTPServer()
		{
			string smtpServer = GetConfigurationValueAsString(SITE_SMTP_SERVER);
			return smtpServer;
		}

		/// <summary>
		/// Get SMTP server user name
		/// </summary>
		/// <returns></returns>
		public static string GetSMTPServerUserName()
		{
			string userName = GetConfigurationValueAsString(SITE_SMTP_SERVER_USERNAME);
			return userName;
		}

		/// <summary>
		/// Get SMTP server password
		/// </summary>
		/// <returns></returns>
		public static string GetSMTPServerPassword()
		{
			string password = GetConfigurationValueAsString(SITE_SMTP_SERVER_PASSWORD);
			return password;
		}

		/// <summary>
		/// Get DefaultSenderEmailAddress
		/// </summary>
		/// <returns></returns>
		public static string GetDefaultSenderEmailAddress()
		{
			string defaultSenderEmailAddress = GetConfigurationValueAsString(SITE_DEFAULT_SENDER_EMAIL_ADDRESS);
			return defaultSenderEmailAddress;
		}

		/// <summary>
		/// Get RegistrationEmailSubject
		/// </summary>
		/// <returns></returns>
		public static string GetRegistrationEmailSubject()
		{
			string registrationEmailSubject = GetConfigurationValueAsString(SITE_REGISTRATION_EMAIL_SUBJECT);
			return registrationEmailSubject;
		}

		/// <summary>
		/// Get RegistrationEmailTemplateFile
		/// </summary>
		/// <returns></returns>
		public static string GetRegistrationEmailTemplateFile()
		{
			string registrationEmailTemplateFile = GetConfigurationValueAsString(SITE_REGISTRATION_EMAIL_TEMPLATE_FILE);
			return registrationEmailTemplateFile;
		}

		/// <summary>
		/// Get UserNoPictureFile
		/// </summary>
		/// <returns></returns>
		public static string GetUserNoPictureFile()
		{
			string userNoPictureFile = GetConfigurationValueAsString(SITE_USER_NOPICTURE_FILE);
			return userNoPictureFile;
		}

		#endregion

		#region Public static methods to get configuration varaible from the app.config

		public static string GetConfigurationValueAsString(string aConfigurationKey)
		{
			try
			{
				// An absent key gives null here.
				string value = ConfigurationSettings.AppSettings[aConfigurationKey];
				return value;
			}
			catch (System.NullReferenceException)
			{
				// Treated the same as a missing key.
				return null;
			}
		}

		public static int GetConfigurationValueAsInt32(string aConfigurationKey)
		{
			try
			{
				// Convert.ToInt32 turns a null string into 0, so a missing key yields 0. Only a
				// non-numeric or out-of-range value yields -1.
				int value = Convert.ToInt32(SiteGlobals.GetConfigurationValueAsString(aConfigurationKey));
				return value;
			}
			catch
			{
				// A configured value of -1 cannot be told apart from a failed read.
				return -1;
			}
		}

		public static Int16 GetConfigurationValueAsInt16(string aConfigurationKey)
		{
			try
			{
				string keyValue = SiteGlobals.GetConfigurationValueAsString(aConfigurationKey);
				// A missing key yields 0; an invalid or out-of-range value yields -1.
				return Convert.ToInt16(keyValue);
			}
			catch
			{
				return -1;
			}
		}

		public static Int64 GetConfigurationValueAsInt64(string aConfigurationKey)
		{
			try
			{
				string keyValue = SiteGlobals.GetConfigurationValueAsString(aConfigurationKey);
				return Convert.ToInt64(keyValue);
			}
			catch
			{
				return -1;
			}
		}

		public static byte GetConfigurationValueAsByte(string aConfigurationKey)
		{
			try
			{
				string keyValue = SiteGlobals.GetConfigurationValueAsString(aConfigurationKey);
				return Convert.ToByte(keyValue);
			}
			catch
			{
				// The fallback is 255, which a configured "255" also yields.
				return unchecked((byte)-1);
			}
		}

		public static bool GetConfigurationValueAsBool(string aConfigurationKey)
		{
			try
			{
				string keyValue = SiteGlobals.GetConfigurationValueAsString(aConfigurationKey);
				// A missing key, an unparsable value and a configured "false" all give false.
				return Convert.ToBoolean(keyValue);
			}
			catch
			{
				return false;
			}
		}

		public static DateTime GetConfigurationValueAsDateTime(string aConfigurationKey)
		{
			try
			{
				string keyValue = SiteGlobals.GetConfigurationValueAsString(aConfigurationKey);
				// A missing key gives DateTime.MinValue from Convert itself. An unparsable value
				// gives the same value through the catch.
				return Convert.ToDateTime(keyValue);
			}
			catch
			{
				return DateTime.MinValue;
			}
		}

		#endregion
	}
}
