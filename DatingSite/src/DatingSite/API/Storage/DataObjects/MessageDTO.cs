/*
 * Message between two users, with both user IDs and names, send time, text and a new flag. The
 * parameterless constructor sets zeros, empty strings, DateTime.MinValue and false.
 */
using System;

namespace DatingSite.API.Storage.DataObjects
{
	public class MessageDTO
	{
		public int ID;
		public int UserIDFrom;
		public int UserIDTo;
		public string UserNameFrom;
		public string UserNameTo;
		public DateTime TimeSent;
		public string MessageText;
		public bool IsNew;


		public MessageDTO()
		{
			ID = 0;
			UserIDFrom = 0;
			UserIDTo = 0;
			UserNameFrom = "";
			UserNameTo = "";
			TimeSent = new DateTime();
			MessageText = "";
			IsNew = false;
		}
		
		/// <summary>
		/// aMessageData is stored in MessageText.
		/// </summary>
		public MessageDTO(int aID, int aUserIDFrom, int aUserIDTo, 
			string aUserNameFrom, string aUserNameTo,
			DateTime aTimeSent, string aMessageData, bool aIsNew)
		{
			ID = aID;
			UserIDFrom = aUserIDFrom;
			UserIDTo = aUserIDTo;
			UserNameFrom = aUserNameFrom;
			UserNameTo = aUserNameTo;
			TimeSent = aTimeSent;
			MessageText = aMessageData;
			IsNew = aIsNew;
		}
	}
}
