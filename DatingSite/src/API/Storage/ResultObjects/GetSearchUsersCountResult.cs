/*
 * Holds a MethodStatus and a search match count; Count stays zero unless the two-argument
 * constructor supplies it, and the parameterless form reports InternalServerError.
 */
using DatingSite.API.Storage.StatusObjects;

namespace API.Storage.ResultObjects
{
	public class GetSearchUsersCountResult
	{
		public MethodStatus Status;
		public int Count;

		public GetSearchUsersCountResult()
		{
			Status = MethodStatus.InternalServerError;
			Count = 0;
		}

		public GetSearchUsersCountResult(MethodStatus aStatus)
		{
			Status = aStatus;
			Count = 0;
		}

		public GetSearchUsersCountResult(MethodStatus aStatus, int aCount)
		{
			Status = aStatus;
			Count = aCount;
		}
	}
}
