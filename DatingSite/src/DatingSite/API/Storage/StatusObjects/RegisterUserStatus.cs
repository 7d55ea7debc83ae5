/*
 * Outcomes of registration, separating duplicate email, duplicate user name and wrong secure image
 * text.
 */
namespace DatingSite.API.Storage.StatusObjects
{
	public enum RegisterUserStatus
	{
		Success,
		EmailAlreadyExists,
		UserNameAlreadyExists,
		WrongSecureImageText,
		InvalidParameters,
		InternalServerError
	}
}
