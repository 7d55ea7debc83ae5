namespace DatingSiteASPNETClient.API.Common {
  /// <summary>
  /// This class holds the roles the users might have in the Dating Site
  /// application.
  /// </summary>
  public class DatingSiteRoles {
    /// <summary>
    /// These values go into the ticket user data and are matched by IsInRole.
    /// </summary>
    public const string ADMIN = "admin";
    public const string USER = "user";
  }
}
