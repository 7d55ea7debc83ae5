/*
 * Full user record, including the MD5 password hash. As a struct, its default value has ID 0,
 * which GetUserProfile treats as a missing user. UserProfileDTO copies it without Md5Password.
 */
using System;

namespace DatingSite.API.Storage.DataObjects
{
	public struct UserDTO
	{
		public int ID;
		public string UserName;
		public string Md5Password;
		public string FullName;
		public string Email;
		public DateTime BirthDate;
		public string Town;
		public string Gender;
		public int VisitoursCount;
		public DateTime LastActivity;


		public UserDTO(int aID, string aUserName, string aMd5Password, 
			string aFullName, string aEmail, DateTime aBirthDate, string aTown, string aGender, 
			int aVisitoursCount, DateTime aLastActivity)
		{
			ID = aID;
			UserName = aUserName;
			Md5Password = aMd5Password;
			FullName = aFullName;
			Email = aEmail;
			BirthDate = aBirthDate;
			Town = aTown;
			Gender = aGender;
			VisitoursCount = aVisitoursCount;
			LastActivity = aLastActivity;
		}
	}
}
