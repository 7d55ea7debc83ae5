/*
 * Pairs a user ID with a count of new messages; the parameterless constructor sets both to zero.
 */
namespace DatingSite.API.Storage.DTO
{
    public class NewMessagesCountDTO
{
	public int UserID;
	public int NewMessagesCount;


	public NewMessagesCountDTO()
	{
		UserID = 0;
		NewMessagesCount = 0;
	}
	
	public NewMessagesCountDTO(int aUserID, int aNewMessagesCount)
	{
        UserID = aUserID;
		NewMessagesCount = aNewMessagesCount;
	}
}
}
