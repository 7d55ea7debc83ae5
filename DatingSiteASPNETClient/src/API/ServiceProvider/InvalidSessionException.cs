/*
 * Exception raised by DatingSiteServiceProvider for an InvalidSession status, except from
 * UpdateLastActivity and RefreshAdminSession.
 */
namespace DatingSiteASPNETClient.API.ServiceProvider
{
	using System;

	public class InvalidSessionException : ApplicationException
	{
		public InvalidSessionException()
		{
		}

		public InvalidSessionException(string aMessage) : base(aMessage)
		{
		}
	}
}
