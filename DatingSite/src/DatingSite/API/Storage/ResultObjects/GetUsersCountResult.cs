/*
 * Holds a MethodStatus and a user count that stays zero unless supplied; the parameterless
 * constructor reports InternalServerError.
 */
namespace DatingSite.API.Storage.ResultObjects
{
	using DatingSite.API.Storage.StatusObjects;
	public class GetUsersCountResult
	{
		public MethodStatus Status;
		public int Count;

		public GetUsersCountResult()
		{
			Status = MethodStatus.InternalServerError;
			Count = 0;
		}

		public GetUsersCountResult(MethodStatus aStatus)
		{
			Status = aStatus;
			Count = 0;
		}

		public GetUsersCountResult(MethodStatus aStatus, int aCount)
		{
			Status = aStatus;
			Count = aCount;
		}
	}
}
