/*
 * Failure type for e-mail sending; constructors pass to Exception, and the cause-only form
 * supplies a fixed sending message with the cause kept inner.
 */
using System;

namespace DatingSite.API.Common.Exceptions
{
	/// <summary>
	/// SendMailException class
	/// </summary>
	public class SendMailException : Exception
	{
		public SendMailException() : base()
		{
		}

		public SendMailException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException)
		{
		}

		public SendMailException(Exception aInnerException) : base("Exception occur when sending e-mail.", aInnerException)
		{
		}
	}
}
