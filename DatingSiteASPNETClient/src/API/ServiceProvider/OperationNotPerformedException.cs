/*
 * Exception raised by DatingSiteServiceProvider when a service call returns OperationNotPerformed;
 * a message constructor is optional.
 */
namespace DatingSiteASPNETClient.API.ServiceProvider
{
	using System;

	public class OperationNotPerformedException : ApplicationException
	{
		public OperationNotPerformedException()
		{
		}

		public OperationNotPerformedException(string aMessage) : base(aMessage)
		{
		}
	}
}
