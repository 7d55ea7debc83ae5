/*
 * Outcomes of a password change, returned for both user and admin accounts.
 */
namespace DatingSite.API.Storage.StatusObjects
{
	public enum ChangePasswordStatus
	{
		Success,
		WrongPassword,
		InvalidParameters,
		OperationNotPerformed,
		InvalidSession,
		InternalServerError
	}
}
