/*
 * User's picture data and name. The struct holds a reference to the byte array, so copies share
 * the same bytes.
 */
namespace DatingSite.API.Storage.DataObjects
{
	public struct PictureDTO
	{
		public int ID;
		public int UserID;
		public byte[] PictureBytes;
		public string PictureName;


		public PictureDTO(int aID, int aUserID, 
			byte[] aPictureBytes, string aPictureName)
		{
			ID = aID;
			UserID = aUserID;
			PictureBytes = aPictureBytes;
			PictureName = aPictureName;
		}
	}
}
