/*
 * Administrator record with ID, login name and MD5 password hash; the constructor's aAdminName
 * fills UserName.
 */
namespace DatingSite.API.Storage.DataObjects
{
	public struct AdminDTO
	{
		public int ID;
		public string UserName;
		public string Md5Password;


		public AdminDTO(int aID, string aAdminName, string aMd5Password)
		{
			ID = aID;
			UserName = aAdminName;
			Md5Password = aMd5Password;
		}
	}
}
