/*
 * Reads the picture page address and the exception log file name from appSettings; a missing key
 * yields null.
 */
namespace DatingSiteASPNETClient.API.Common {
  using System.Configuration;

  public class SiteConfigurations {

    #region appSettings properties

    public static string WebServiceGetPicturePage {
      get{return ConfigurationSettings.AppSettings["WebServiceGetPicturePage"];}
    }

    public static string ExceptionLogFileName {
      get{return ConfigurationSettings.AppSettings["ExceptionLogFileName"];}
    }
    #endregion
  }
}
