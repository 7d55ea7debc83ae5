/*
 * Outcomes of adding a friend, including a duplicate friend and an invalid session.
 */
namespace DatingSite.API.Storage.StatusObjects
{
	public enum AddFriendStatus
	{
		Success,
		InvalidSession,
		FriendAlreadyExist,
		InvalidParameters,
		InternalServerError
	}
}
