using System;
using System.IO;
using System.Web;
using System.Web.Hosting;
using DatingSite.API.Managers;
using DatingSite.API.Storage.DTO;
using DatingSite.API.Storage.StatusObjects;

namespace DatingSite.Tests
{
	/// <summary>
	/// The service hosted in-process in its own web root (web.config, templates, bin), so that a
	/// test can read a guest session's secure image code.
	/// </summary>
	public class ServiceHost : MarshalByRefObject
	{
		public static ServiceHost Create()
		{
			string lWebRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
				"../../../../../003_DatingSite/src/DatingSite"));
			return (ServiceHost)ApplicationHost.CreateApplicationHost(typeof(ServiceHost), "/", lWebRoot);
		}

		/// <summary>
		/// GetSecureImage, then RegisterUser with the image's code, or a wrong one.
		/// </summary>
		public RegisterUserStatus Register(string aUserName, string aEmail, bool aRightCode)
		{
			HttpContext.Current = new HttpContext(new SimpleWorkerRequest("DatingSiteWebService.asmx", "", new StringWriter()));
			DatingSiteWebService lService = new DatingSiteWebService();
			string lGuestSessionID = lService.GetSecureImage().SessionID;
			string lCode = SessionManager.Instance.GetGuestSessionSecureImageText(lGuestSessionID);
			return lService.RegisterUser(new BasicUserProfileDTO(aUserName, "New Member", aEmail, new DateTime(1990, 5, 1), "Sofia", "F"),
				aRightCode ? lCode : lCode + "X", lGuestSessionID);
		}
	}
}
