/*
 * General outcome returned directly by many service calls and stored in the Status field of the
 * result classes.
 */
namespace DatingSite.API.Storage.StatusObjects
{
	public enum MethodStatus
	{
		Success,
		InvalidSession,
		InvalidParameters,
		OperationNotPerformed,
		InternalServerError
	}
}
