/*
 * Returns matching UserProfileDTO entries with a MethodStatus; the status-only and parameterless
 * constructors leave Users as an empty array, so callers can loop over it without a null check.
 */
using DatingSite.API.Storage.DTO;
using DatingSite.API.Storage.StatusObjects;

namespace API.Storage.ResultObjects
{
	public class SearchUsersResult
	{
		public MethodStatus Status;
		public UserProfileDTO[] Users;

		public SearchUsersResult()
		{
			Status = MethodStatus.InternalServerError;
			Users = new UserProfileDTO[0];
		}

		public SearchUsersResult(MethodStatus aStatus)
		{
			Status = aStatus;
			Users = new UserProfileDTO[0];
		}

		public SearchUsersResult(MethodStatus aStatus, UserProfileDTO[] aUsers)
		{
			Status = aStatus;
			Users = aUsers;
		}
	}
} 
