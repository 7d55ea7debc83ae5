/*
 * Data-access failure type whose constructors pass to Exception; the cause-only form adds a fixed
 * message and keeps the cause inner.
 */
using System;

namespace DatingSite.API.Common.Exceptions
{
	/// <summary>
	/// DalException class
	/// </summary>
	public class DalException : Exception
	{
		public DalException() : base()
		{
		}

		public DalException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException)
		{
		}

		public DalException(Exception aInnerException) : base("Exception in Data Access Layer", aInnerException)
		{
		}
	}
}
