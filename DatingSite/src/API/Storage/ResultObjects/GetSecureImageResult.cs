/*
 * Bundles a MethodStatus with image bytes and a SessionID string; only the three-argument
 * constructor sets real data, and the others leave an empty array and an empty string.
 */
using DatingSite.API.Storage.StatusObjects;

namespace API.Storage.ResultObjects
{
	public class GetSecureImageResult
	{
		public MethodStatus Status;
		public byte[] ImageBytes;
		public string SessionID;

		/// <summary>
		/// With no arguments the result reports InternalServerError.
		/// </summary>
		public GetSecureImageResult()
		{
			Status = MethodStatus.InternalServerError;
			ImageBytes = new byte[0];
			SessionID = "";
		}

		public GetSecureImageResult(MethodStatus aStatus)
		{
			Status = aStatus;
			ImageBytes = new byte[0];
			SessionID = "";
		}

		public GetSecureImageResult(MethodStatus aStatus, byte[] aImageBytes, string aSessionID)
		{
			Status = aStatus;
			ImageBytes = aImageBytes;
			SessionID = aSessionID;
		}
	}
}
