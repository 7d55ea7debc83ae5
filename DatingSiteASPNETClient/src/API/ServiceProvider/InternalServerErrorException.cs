/*
 * Exception raised by DatingSiteServiceProvider when a service call returns InternalServerError; a
 * message constructor is optional.
 */
namespace DatingSiteASPNETClient.API.ServiceProvider
{
	using System;

	public class InternalServerErrorException : ApplicationException
	{
		public InternalServerErrorException()
		{
		}

		public InternalServerErrorException(string aMessage) : base(aMessage)
		{
		}
	}
}
