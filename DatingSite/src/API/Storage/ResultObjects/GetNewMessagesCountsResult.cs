/*
 * Wraps a MethodStatus with an array of NewMessagesCountDTO entries so a call can return both
 * together.
 */
using DatingSite.API.Storage.DTO;
using DatingSite.API.Storage.StatusObjects;

namespace API.Storage.ResultObjects
{
	public class GetNewMessagesCountsResult
	{
		public MethodStatus Status;
		public NewMessagesCountDTO[] NewMessagesCounts;

		/// <summary>
		/// Defaults to InternalServerError so a result that is never filled in reports failure, and
		/// uses an empty array rather than null.
		/// </summary>
		public GetNewMessagesCountsResult()
		{
			Status = MethodStatus.InternalServerError;
			NewMessagesCounts = new NewMessagesCountDTO[0];
		}

		public GetNewMessagesCountsResult(MethodStatus aStatus)
		{
			Status = aStatus;
			NewMessagesCounts = new NewMessagesCountDTO[0];
		}

		public GetNewMessagesCountsResult(MethodStatus aStatus, NewMessagesCountDTO[] aNewMessagesCounts)
		{
			Status = aStatus;
			NewMessagesCounts = aNewMessagesCounts;
		}
	}
} 
