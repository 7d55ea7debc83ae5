/*
 * Holds a MethodStatus and one UserProfileDTO; when no profile is passed, a new default
 * UserProfileDTO is created, so UserProfile is null only if null is passed explicitly.
 */
using DatingSite.API.Storage.DTO;
using DatingSite.API.Storage.StatusObjects;

namespace DatingSite.API.Storage.ResultObjects
{
	public class GetUserProfileResult
	{
		public MethodStatus Status;
		public UserProfileDTO UserProfile;

		public GetUserProfileResult()
		{
			Status = MethodStatus.InternalServerError;
			UserProfile = new UserProfileDTO();
		}

		public GetUserProfileResult(MethodStatus aStatus)
		{
			Status = aStatus;
			UserProfile = new UserProfileDTO();
		}

		public GetUserProfileResult(MethodStatus aStatus, UserProfileDTO aUserProfile)
		{
			Status = aStatus;
			UserProfile = aUserProfile;
		}
	}
}
