/*
 * Outcomes returned by RenameCategory, including a category name that already exists.
 */
namespace DatingSite.API.Storage.StatusObjects
{
	public enum AddRenameCategoryStatus
	{
		Success,
		CategoryNameExist,
		InvalidParameters,
		OperationNotPerformed,
		InvalidSession,
		InternalServerError
	}
}
