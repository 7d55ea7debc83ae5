/*
 * Carries a MethodStatus and conversation XML text; Xml is an empty string unless passed in, and
 * the parameterless constructor assumes InternalServerError.
 */
using DatingSite.API.Storage.StatusObjects;

namespace API.Storage.ResultObjects
{
	public class GetConversationXmlResult
	{
		public MethodStatus Status;
		public string Xml;

		public GetConversationXmlResult()
		{
			Status = MethodStatus.InternalServerError;
			Xml = "";
		}

		public GetConversationXmlResult(MethodStatus aStatus)
		{
			Status = aStatus;
			Xml = "";
		}

		public GetConversationXmlResult(MethodStatus aStatus, string aXml)
		{
			Status = aStatus;
			Xml = aXml;
		}
	}
}
