/*
 * Reply holding a single count for a user search, plus status.
 */
namespace DatingsiteRichClient.DatingSiteService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class GetSearchUsersCountResult {
        public MethodStatus Status;

        public int Count;
    }
}
