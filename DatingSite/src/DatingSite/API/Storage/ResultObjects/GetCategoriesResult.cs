/*
 * Wraps the outcome of a category lookup: a method status and an array of category DTOs.
 */
using DatingSite.API.Storage.DTO;
using DatingSite.API.Storage.StatusObjects;

namespace DatingSite.API.Storage.ResultObjects
{
	public class GetCategoriesResult
	{
		// ctor
		public GetCategoriesResult()
		{
			Status = MethodStatus.InternalServerError;
            // Starts with an empty array, so callers can iterate Categories without a null check,
            // unless the third constructor is passed null.
            Categories = new CategoryDTO[0];
		}
		// ctor
		public GetCategoriesResult( MethodStatus aStatus )
		{
			Status = aStatus;
            Categories = new CategoryDTO[0];
		}
		// ctor
		public GetCategoriesResult( MethodStatus aStatus, CategoryDTO[] aCategories )
		{
			Status = aStatus;
            Categories = aCategories;
		}
		// Результат
		public MethodStatus	Status;
        public CategoryDTO[] Categories;
	}
}
