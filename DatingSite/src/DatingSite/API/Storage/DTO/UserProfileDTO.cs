/*
 * Profile view of a user, returned by GetUserProfile and SearchUsers. It has the same fields as
 * UserDTO except Md5Password, which it has no field for. The parameterless constructor uses empty
 * strings, zeros and DateTime.MinValue.
 */
using System;

using DatingSite.API.Storage.DataObjects;

namespace DatingSite.API.Storage.DTO
{
	public class UserProfileDTO
	{
		public int ID;
		public string UserName;
		public string FullName;
		public string Email;
		public DateTime BirthDate;
		public string Town;
		public string Gender;
		public int VisitoursCount;
		public DateTime LastActivity;


		public UserProfileDTO()
		{
			ID = 0;
			UserName = "";
			FullName = "";
			Email = "";
			BirthDate = new DateTime();
			Town = "";
			Gender = "";
			VisitoursCount = 0;
			LastActivity = new DateTime();
		}
		
		/// <summary>
		/// Copies every UserDTO field but Md5Password, so the password hash stays out of any
		/// profile built from a stored user record.
		/// </summary>
		public UserProfileDTO(UserDTO aUser)
		{
			ID = aUser.ID;
			UserName = aUser.UserName;
			FullName = aUser.FullName;
			Email = aUser.Email;
			BirthDate = aUser.BirthDate;
			Town = aUser.Town;
			Gender = aUser.Gender;
			VisitoursCount = aUser.VisitoursCount;
			LastActivity = aUser.LastActivity;
		}

		public UserProfileDTO(int aID, string aUserName, 
			string aFullName, string aEmail, DateTime aBirthDate, string aTown, string aGender, 
			int aVisitoursCount, DateTime aLastActivity)
		{
			ID = aID;
			UserName = aUserName;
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
