/*
 * Pairs a MethodStatus with the MessageDTO array of a conversation; MessageDTO is imported from
 * the DataObjects namespace, not from DTO.
 */
using DatingSite.API.Storage.DataObjects;
using DatingSite.API.Storage.StatusObjects;

namespace DatingSite.API.Storage.ResultObjects
{
	public class GetConversationResult
	{
		public MethodStatus Status;
		public MessageDTO[] Messages;

		/// <summary>
		/// Without arguments the status is InternalServerError and Messages is empty.
		/// </summary>
		public GetConversationResult()
		{
			Status = MethodStatus.InternalServerError;
			Messages = new MessageDTO[0];
		}

		public GetConversationResult(MethodStatus aStatus)
		{
			Status = aStatus;
			Messages = new MessageDTO[0];
		}

		public GetConversationResult(MethodStatus aStatus, MessageDTO[] aMessages)
		{
			Status = aStatus;
			Messages = aMessages;
		}
	}
}
