/*
 * Result of adding a category: a status plus the added category. Status defaults to
 * InternalServerError, and AddedCategory is an empty CategoryDTO unless a category is passed in.
 */
using DatingSite.API.Storage.DTO;
using DatingSite.API.Storage.StatusObjects;

namespace DatingSite.API.Storage.ResultObjects
{
	public class AddCategoryResult
	{
		public CategoryDTO AddedCategory;
		public AddRenameCategoryStatus Status;


		public AddCategoryResult()
		{
			AddedCategory = new CategoryDTO();
			Status = AddRenameCategoryStatus.InternalServerError;
		}

		public AddCategoryResult(AddRenameCategoryStatus aStatus)
		{
			AddedCategory = new CategoryDTO();
			Status = aStatus;
		}

		public AddCategoryResult(AddRenameCategoryStatus aStatus, CategoryDTO aAddedCategory)
		{
			AddedCategory = aAddedCategory;
			Status = aStatus;
		}
	}
}
