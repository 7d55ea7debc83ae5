/*
 * Failure type for code and image generation; constructors pass to Exception, and the cause-only
 * form supplies a fixed image message with the cause kept inner.
 */
using System;

namespace DatingSite.API.Common.Exceptions
{
	/// <summary>
	/// SecureImageException class
	/// </summary>
	public class SecureImageException : Exception
	{
		public SecureImageException() : base()
		{
		}

		public SecureImageException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException)
		{
		}

		public SecureImageException(Exception aInnerException) : base("Exception occur when generating secure image.", aInnerException)
		{
		}
	}
}
