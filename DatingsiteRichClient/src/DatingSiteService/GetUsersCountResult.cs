/*
 * Reply holding a user count alongside a general MethodStatus outcome.
 */
namespace DatingsiteRichClient.DatingSiteService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class GetUsersCountResult {
        public MethodStatus Status;

        public int Count;
    }
}
