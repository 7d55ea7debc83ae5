namespace DatingSiteASPNETClient.API.Common.Exceptions {
  using System;
  using System.Web;
  using System.Diagnostics;
  using System.Text;
  using System.IO;

  public class LoggingExceptionHandler {
    /// <summary>
    /// Appends one formatted record to a file in the temp folder; failures while logging are
    /// swallowed, only reported to the debugger.
    /// </summary>
    public static void HandleException(Exception aException) {
      // Open the log file for append and write the log.
      StreamWriter streamWriter = null;
      // we lock the file before open operation
      lock(mSynchRoot) {
        try {
          // configure the path to the file
          string filename = SiteConfigurations.ExceptionLogFileName;
          // The file name is appended directly to the temp path, which already ends with a
          // separator.
          string pathToFile = System.IO.Path.GetTempPath() + filename;
          // format the all the exception information before writing in a file
          string exceptionInformation = FormatExceptionInformation(aException);
          // open the file for appending
          streamWriter = File.AppendText(pathToFile);
          // write to the file
          streamWriter.WriteLine(exceptionInformation);
        } catch (Exception ex ) {
          Debug.Fail("Error while logging exception!", ex.ToString() );
        }
        finally {
          // we must ensure the stream will be closed
          if ( streamWriter != null )
            streamWriter.Close();
        }
      }
    }

    /// <summary>
    /// Needs a current HTTP request, and TargetSite is only set on a thrown exception; either being
    /// null throws here and the record is lost.
    /// </summary>
    private static string FormatExceptionInformation(Exception aException) {
      string now = DateTime.Now.ToString("G");
      string type = aException.GetType().ToString();
      string message = aException.Message;
      string source = aException.Source;
      string targetMethodName = aException.TargetSite.Name;
      string innerExceptions = GetInnerExceptions(aException);
      string stacTrace = aException.StackTrace;
      string path = HttpContext.Current.Request.Path;
      // Only the names of the posted fields are written: their values may hold passwords.
      string form = String.Join("&", HttpContext.Current.Request.Form.AllKeys);
      string queryString = HttpContext.Current.Request.QueryString.ToString();
      
      StringBuilder sb = new StringBuilder();
      sb.AppendFormat( "DATE AND TIME: {0}{1}", now, Environment.NewLine);
      sb.AppendFormat( "TYPE: {0}{1}", type, Environment.NewLine);
      sb.AppendFormat( "MESSAGE: {0}{1}", message, Environment.NewLine);
      sb.AppendFormat( "SOURCE OBJECT: {0}{1}", source, Environment.NewLine);
      sb.AppendFormat( "SOURCE METHOD: {0}{1}", targetMethodName, Environment.NewLine);
      sb.AppendFormat( "INNER EXCEPTIONS: {0}{1}", innerExceptions, Environment.NewLine);
      sb.AppendFormat( "STACTRACE: {0}{1}", stacTrace, Environment.NewLine);
      sb.AppendFormat( "PATH: {0}{1}", path, Environment.NewLine );
      sb.AppendFormat( "FORM: {0}{1}", form, Environment.NewLine );
      sb.AppendFormat( "QUERY STRING: {0}{1}", queryString, Environment.NewLine );

      // add a new line after the full exception is written
      sb.Append( Environment.NewLine );

      return sb.ToString();
    }

    /// <summary>
    /// Walks the whole InnerException chain, one message per line, innermost last; an empty string
    /// when there is none.
    /// </summary>
    private static string GetInnerExceptions(Exception aException) {
      StringBuilder tempSb = new StringBuilder();
      Exception innerException = aException.InnerException;
      while ( innerException != null ) {
        tempSb.Append(innerException.Message);
        tempSb.Append(Environment.NewLine);
        innerException = innerException.InnerException;
      }

      return tempSb.ToString();
    }

    private static object mSynchRoot = new object();
  }
}
