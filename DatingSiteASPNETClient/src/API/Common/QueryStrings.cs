namespace DatingSiteASPNETClient.API.Common {
  /// <summary>
  /// This class holds all the used query strings in all pages
  /// in the Dating Site application.
  /// </summary>
  public class QueryStrings {
    public const string USER_ID = "user_id";
    public const string FRIEND_ID = "friend_id";
    public const string CATEGORY_ID = "category_id";
    public const string USER_NAME = "user_name";
    public const string POPUP_FINISHED_HANDLER_CONTROL = "finished_handler";
    public const string POPUP_NAME = "popup_name";
    public const string CONVERSATION_FIRST_USER_ID = "first_user_id";
    /// <summary>
    /// The value is "seconds_user_id"; the link builder and the handler share this constant, so
    /// they agree.
    /// </summary>
    public const string CONVERSATION_SECOND_USER_ID = "seconds_user_id";
    public const string RETURN_URL = "ReturnUrl";
  }
}
