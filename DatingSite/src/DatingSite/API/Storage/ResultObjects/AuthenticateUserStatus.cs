/*
 * Outcomes of an authentication attempt, telling rejected credentials apart from server failures.
 */
namespace DatingSite.API.Storage.ResultObjects
{
	public enum AuthenticateUserStatus
	{
		Success,
		InvalidCredentials,
		InternalServerError
	}
}
