/*
 * Reply holding per-user counts of new messages, plus a general MethodStatus outcome.
 */
namespace DatingsiteRichClient.DatingSiteService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class GetNewMessagesCountsResult {
        public MethodStatus Status;

        public NewMessagesCountDTO[] NewMessagesCounts;
    }
}
