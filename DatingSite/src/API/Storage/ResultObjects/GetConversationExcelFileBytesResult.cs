/*
 * Pairs a MethodStatus with the bytes of an exported conversation file; only the two-argument
 * constructor supplies bytes, the others leave an empty array, and the parameterless one reports
 * InternalServerError.
 */
using DatingSite.API.Storage.StatusObjects;

namespace API.Storage.ResultObjects
{
	public class GetConversationExcelFileBytesResult
	{
		public MethodStatus Status;
		public byte[] FileBytes;

		public GetConversationExcelFileBytesResult()
		{
			Status = MethodStatus.InternalServerError;
			FileBytes = new byte[0];
		}

		public GetConversationExcelFileBytesResult(MethodStatus aStatus)
		{
			Status = aStatus;
			FileBytes = new byte[0];
		}

		public GetConversationExcelFileBytesResult(MethodStatus aStatus, byte[] aFileBytes)
		{
			Status = aStatus;
			FileBytes = aFileBytes;
		}
	}
}
