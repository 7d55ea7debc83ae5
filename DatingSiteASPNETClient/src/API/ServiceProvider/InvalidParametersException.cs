/*
 * Exception raised by DatingSiteServiceProvider when a service call returns InvalidParameters; a
 * message constructor is optional.
 */
namespace DatingSiteASPNETClient.API.ServiceProvider
{
	using System;

	public class InvalidParametersException : ApplicationException
	{
		public InvalidParametersException()
		{
		}

		public InvalidParametersException(string aMessage) : base(aMessage)
		{
		}
	}
}
