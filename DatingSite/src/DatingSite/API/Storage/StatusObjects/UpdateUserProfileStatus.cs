/*
 * Outcomes of a profile update, including an email that is already in use.
 */
namespace DatingSite.API.Storage.StatusObjects
{
	public enum UpdateUserProfileStatus
	{
		Success,
		EmailAlreadyExists,
		InvalidParameters,
		OperationNotPerformed,
		InvalidSession,
		InternalServerError
	}
}
