using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using API.Common;
using Xunit;

namespace DatingSite.Tests
{
	/// <summary>
	/// A visitor of the web site that start.sh serves: keeps its cookies and posts the page's form
	/// as a browser posts it, with the MD5 that the page's script would put into a hidden field.
	/// </summary>
	public class Browser
	{
		private readonly CookieContainer mCookies = new CookieContainer();
		public string Page;
		public Uri Url = new Uri("http://127.0.0.1:8080/");

		public string Get(string aPath)
		{
			return Send(new Uri(Url, aPath), null);
		}

		public byte[] GetBytes(string aPath)
		{
			HttpWebRequest lRequest = (HttpWebRequest)WebRequest.Create(new Uri(Url, aPath));
			lRequest.CookieContainer = mCookies;
			using (WebResponse lResponse = lRequest.GetResponse())
			{
				MemoryStream lBytes = new MemoryStream();
				lResponse.GetResponseStream().CopyTo(lBytes);
				return lBytes.ToArray();
			}
		}

		/// <summary>
		/// Posts the page's form: its hidden fields, the given name and value pairs, and the button
		/// or postback target named first.
		/// </summary>
		public string Submit(params string[] aNamesAndValues)
		{
			Dictionary<string, string> lFields = new Dictionary<string, string>();
			foreach (Match lInput in Regex.Matches(Page, "<input[^>]*type=\"hidden\"[^>]*>"))
			{
				Match lName = Regex.Match(lInput.Value, "name=\"([^\"]*)\"");
				Match lValue = Regex.Match(lInput.Value, "value=\"([^\"]*)\"");
				if (lName.Success)
					lFields[lName.Groups[1].Value] = lValue.Success ? HttpUtility.HtmlDecode(lValue.Groups[1].Value) : "";
			}
			for (int i = 0; i + 1 < aNamesAndValues.Length; i += 2)
				lFields[aNamesAndValues[i]] = aNamesAndValues[i + 1];
			if (aNamesAndValues.Length % 2 == 1)
				lFields[aNamesAndValues[aNamesAndValues.Length - 1]] = "submit";

			StringBuilder lBody = new StringBuilder();
			foreach (KeyValuePair<string, string> lField in lFields)
				lBody.Append(HttpUtility.UrlEncode(lField.Key) + "=" + HttpUtility.UrlEncode(lField.Value) + "&");
			string lAction = HttpUtility.HtmlDecode(Regex.Match(Page, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
			return Send(new Uri(Url, lAction), lBody.ToString());
		}

		private string Send(Uri aUrl, string aBody)
		{
			HttpWebRequest lRequest = (HttpWebRequest)WebRequest.Create(aUrl);
			lRequest.CookieContainer = mCookies;
			if (aBody != null)
			{
				lRequest.Method = "POST";
				lRequest.ContentType = "application/x-www-form-urlencoded";
				byte[] lBytes = Encoding.UTF8.GetBytes(aBody);
				lRequest.GetRequestStream().Write(lBytes, 0, lBytes.Length);
			}
			HttpWebResponse lResponse;
			try { lResponse = (HttpWebResponse)lRequest.GetResponse(); }
			catch (WebException lExc) when (lExc.Response != null) { lResponse = (HttpWebResponse)lExc.Response; }
			using (lResponse)
			{
				Url = lResponse.ResponseUri;
				Page = new StreamReader(lResponse.GetResponseStream(), Encoding.UTF8).ReadToEnd();
			}
			return Page;
		}

		public static string Md5(string aPassword)
		{
			return Utils.GetMd5Hash(aPassword);
		}

		public void LogIn(string aUserName, string aPassword)
		{
			if (!Url.AbsolutePath.EndsWith("LoginPage.aspx"))
				Get("/LoginPage.aspx");
			Submit("TextBoxUserName", aUserName, "HtmlInputHiddenPasswordMD5", Md5(aPassword), "ButtonSubmit");
		}
	}

	public class SiteTests
	{
		public SiteTests()
		{
			TestConfiguration.Keep();
		}

		private static string Label(string aPage, string aID)
		{
			Match lLabel = Regex.Match(aPage, "<span id=\"" + aID + "\"[^>]*>([^<]*)</span>");
			return lLabel.Success ? HttpUtility.HtmlDecode(lLabel.Groups[1].Value) : null;
		}

		[Fact]
		public void W1_HomePageShowsTheMemberCount()
		{
			string lName;
			ServiceTests.NewMember(out lName);
			string lPage = new Browser().Get("/Default.aspx");
			Assert.Equal(new DatingSiteWebService().GetUsersCount().Count.ToString(), Label(lPage, "LabelUsersCount"));
		}

		[Fact]
		public void W2_LogInWithReturnUrlAndRolesThenLogOut()
		{
			string lName;
			ServiceTests.NewMember(out lName);
			Browser lMember = new Browser();

			lMember.Get("/Search/UsersSearchPage.aspx");
			Assert.EndsWith("/LoginPage.aspx", lMember.Url.AbsolutePath);
			Assert.NotNull(Label(lMember.Page, "LabelUnAuthorizedAccessWarning"));
			lMember.LogIn(lName, "wrong");
			Assert.Equal("Грешно потребителско име или парола.", Label(lMember.Page, "LabelInvalidCredentials"));
			lMember.LogIn(lName, "secret");
			Assert.Equal("/Search/UsersSearchPage.aspx", lMember.Url.AbsolutePath);

			lMember.Get("/Admin/AdminDefaultPage.aspx");
			Assert.EndsWith("/LoginPage.aspx", lMember.Url.AbsolutePath);

			lMember.Get("/LogoutPage.aspx");
			lMember.Get("/FriendsList/FriendsListPage.aspx");
			Assert.EndsWith("/LoginPage.aspx", lMember.Url.AbsolutePath);

			string lAdminName = ServiceTests.NewName();
			ServiceTests.Sql("INSERT INTO \"AdminCredentials\" (\"UserName\", \"Md5Password\") VALUES (@p0, @p1)", lAdminName, Browser.Md5("admin"));
			Browser lAdmin = new Browser();
			lAdmin.LogIn(lAdminName, "admin");
			Assert.Equal("/Admin/AdminDefaultPage.aspx", lAdmin.Url.AbsolutePath);
		}

		/// <summary>
		/// Reads the secure image's digits with tesseract (apt tesseract-ocr), as a person reads them;
		/// a misread digit only costs another try.
		/// </summary>
		private static string ReadCode(byte[] aPng)
		{
			string lFile = Path.GetTempFileName();
			File.WriteAllBytes(lFile, aPng);
			System.Diagnostics.Process lOcr = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("sh",
				"-c \"convert " + lFile + " -background white -flatten -colorspace gray -threshold 70% -morphology Open Disk:1 -resize 300% png:- | tesseract - - --psm 7 -c tessedit_char_whitelist=0123456789\"")
				{ RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false });
			string lText = lOcr.StandardOutput.ReadToEnd().Trim();
			lOcr.WaitForExit();
			return lText;
		}

		[Fact]
		public void W3_RegistrationWithTheSecureImage()
		{
			string lTaken;
			ServiceTests.NewMember(out lTaken);
			string lName = ServiceTests.NewName();
			Browser lVisitor = new Browser();
			string[] lProfile = { "IncludeUserProfile$TextBoxUserName", lName, "IncludeUserProfile$TextBoxEmail", lName + "@example.test",
				"IncludeUserProfile$TextBoxFullName", "Нов Член", "IncludeUserProfile$TextBoxTown", "Пловдив",
				"IncludeUserProfile$DropDownListGender", "F", "IncludeUserProfile$TextBoxBirthDate", "01.02.1995" };
			Func<string[], string, string> lRegister = (aProfile, aCode) =>
			{
				lVisitor.Get("/UserRegistrationPage.aspx");
				string lCode = ReadCode(lVisitor.GetBytes("/GetSecureImage.aspx"));
				List<string> lFields = new List<string>(aProfile) { "TextBoxSecureImage", aCode ?? lCode, "ButtonSubmit" };
				return lVisitor.Submit(lFields.ToArray());
			};

			lRegister(lProfile, "wrong");
			Assert.Equal("Грешен код.", Label(lVisitor.Page, "LabelWrongSecureImageText"));

			string[] lTakenName = (string[])lProfile.Clone();
			lTakenName[1] = lTaken;
			for (int i = 0; i < 8 && Label(lVisitor.Page, "IncludeUserProfile_LabelUserNameAlreadyExists") == null; i++)
				lRegister(lTakenName, null);
			Assert.Equal("Това потребителско име е заето.", Label(lVisitor.Page, "IncludeUserProfile_LabelUserNameAlreadyExists"));

			for (int i = 0; i < 8 && !lVisitor.Url.AbsolutePath.EndsWith("SuccessfulRegistrationPage.aspx"); i++)
				lRegister(lProfile, null);
			Assert.Equal("/SuccessfulRegistrationPage.aspx", lVisitor.Url.AbsolutePath);

			string lPassword = ServiceTests.MailedPassword(lName);
			lVisitor.LogIn(lName, lPassword);
			Assert.Equal("/FriendsList/FriendsListPage.aspx", lVisitor.Url.AbsolutePath);
		}

		[Fact]
		public void W10_OperationNotPerformedPageAndTheErrorLog()
		{
			string lName;
			int lUserID = ServiceTests.NewMember(out lName);
			Browser lMember = new Browser();
			lMember.LogIn(lName, "secret");
			ServiceTests.Sql("DELETE FROM \"Users\" WHERE \"ID\" = @p0", lUserID);

			// The member's service session outlives the member, whose last activity can no longer
			// be written.
			lMember.Get("/Default.aspx");
			Assert.Contains("Действието не беше извършено.", lMember.Page);
			Assert.Contains("OperationNotPerformedException", File.ReadAllText("/tmp/datingsite/site-errors.log"));
		}
	}
}
