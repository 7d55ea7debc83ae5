using System;
using System.Web;
using System.Web.UI;
using DatingSiteASPNETClient.API.Common;

namespace DatingSiteASPNETClient.API.UI {
  public class BaseDatingSitePage : Page {
    #region Properties

    /// <summary>
    /// Holds the forms ticket name, which LogIn sets to the member id; a non-numeric name throws
    /// FormatException.
    /// </summary>
    protected int UserID {
      get{return Convert.ToInt32(User.Identity.Name);}
    }

    protected string WebServiceSessionID {
      get{return SiteUtility.WebServiceSessionID;}
    }

    #endregion

    #region web form event handlers

    protected override void OnInit(EventArgs e) {
      //
      // CODEGEN: This call is required by the ASP.NET Web Form Designer.
      //
      InitializeComponent();
      // Handlers are wired in InitializeComponent before base.OnInit so that Load and control
      // events are attached before the page raises them.
      base.OnInit(e);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    protected virtual void InitializeComponent() {

    }
    #endregion
  }
}
