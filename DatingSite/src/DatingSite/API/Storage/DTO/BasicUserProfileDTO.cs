/*
 * Carries the profile fields a user supplies when registering or editing. The parameterless
 * constructor sets every string to empty and BirthDate to DateTime.MinValue, so no field starts
 * null.
 */
using System;

namespace DatingSite.API.Storage.DTO
{
	public class BasicUserProfileDTO
	{
		public string	UserName;
		public string	FullName;
		public string	Email;
		public DateTime	BirthDate;
		public string	Town;
		public string	Gender;


		public BasicUserProfileDTO()
		{
			UserName = "";
			FullName = "";
			Email = "";
			BirthDate = new DateTime();
			Town = "";
			Gender = "";
		}

		public BasicUserProfileDTO(string aUserName, string aFullName, string aEmail, DateTime aBirthDate, string aTown, string aGender) 
        {
			UserName = aUserName;
			FullName = aFullName;
			Email = aEmail;
			BirthDate = aBirthDate;
			Town = aTown;
			Gender = aGender;
		}
	}
}
