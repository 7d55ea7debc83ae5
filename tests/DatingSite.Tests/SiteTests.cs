/*
 * Drives the running web site over HTTP as a browser would, and checks what visitors, members and
 * admins see. Browser keeps one cookie jar per visitor, stores the last response in Page and the
 * final address in Url, and builds each form post from that page's hidden fields. A Get of the
 * form page must therefore come before Submit or PostBack. The tests create members and admins
 * through ServiceTests, act through one or more Browsers, then check labels, redirects, served
 * bytes and database rows.
 */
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
		/// <summary>
		/// A postback link with an empty argument, its target captured; its text follows.
		/// </summary>
		private const string POSTBACK_LINK = "__doPostBack\\((?:&#39;|')([^&']*)(?:&#39;|'),(?:&#39;|')(?:&#39;|')\\)\"[^>]*>";

		/// <summary>
		/// Every request of this Browser shares this container, so the login cookie carries over;
		/// two Browser objects act as two separate visitors.
		/// </summary>
		private readonly CookieContainer mCookies = new CookieContainer();
		/// <summary>
		/// Body of the last response, set only by Send; Submit, PostBack and PostBackInRow parse
		/// it, so it must hold the form being posted.
		/// </summary>
		public string Page;
		/// <summary>
		/// Base for relative paths, replaced by the response's final address, so "/x" resolves from
		/// the root and "x" resolves from the current page's folder.
		/// </summary>
		public Uri Url = new Uri("http://127.0.0.1:8080/");

		public string Get(string aPath)
		{
			// A null body makes Send issue a GET.
			return Send(new Uri(Url, aPath), null);
		}

		/// <summary>
		/// Leaves Page and Url untouched, so a form page fetched earlier can still be submitted
		/// after an image or file download; an error status throws here, unlike Send.
		/// </summary>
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
			// Hidden fields carry the page state, so each post starts from the values the page
			// rendered, HTML-decoded; a hidden input without a value is posted as empty.
			Dictionary<string, string> lFields = new Dictionary<string, string>();
			foreach (Match lInput in Regex.Matches(Page, "<input[^>]*type=\"hidden\"[^>]*>"))
			{
				Match lName = Regex.Match(lInput.Value, "name=\"([^\"]*)\"");
				Match lValue = Regex.Match(lInput.Value, "value=\"([^\"]*)\"");
				if (lName.Success)
					lFields[lName.Groups[1].Value] = lValue.Success ? HttpUtility.HtmlDecode(lValue.Groups[1].Value) : "";
			}
			// Given pairs override hidden fields of the same name, e.g. "__EVENTTARGET", x,
			// "__EVENTARGUMENT", "" replaces the page's postback fields.
			for (int i = 0; i + 1 < aNamesAndValues.Length; i += 2)
				lFields[aNamesAndValues[i]] = aNamesAndValues[i + 1];
			// An odd count makes the last name a button with value "submit": LogIn passes two
			// pairs plus "ButtonSubmit", so ButtonSubmit=submit is posted.
			if (aNamesAndValues.Length % 2 == 1)
				lFields[aNamesAndValues[aNamesAndValues.Length - 1]] = "submit";

			// The first form's action is posted to, with entities such as &amp; decoded; if no
			// form matches, the empty action resolves to the current Url.
			string lAction = HttpUtility.HtmlDecode(Regex.Match(Page, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
			if (Page.Contains("multipart/form-data"))
			{
				// A value "file:NAME:BASE64" is sent as the file NAME.
				StringBuilder lParts = new StringBuilder();
				// The boundary is the fixed word BOUNDARY, and every field, hidden or given,
				// becomes one part.
				foreach (KeyValuePair<string, string> lField in lFields)
				{
					// For "file:me.jpg:QUJD", element 1 is the file name and element 2 is the
					// base64 content.
					string[] lFile = lField.Value.StartsWith("file:") ? lField.Value.Split(':') : null;
					lParts.Append("--BOUNDARY\r\nContent-Disposition: form-data; name=\"" + lField.Key + "\"");
					if (lFile != null)
						lParts.Append("; filename=\"" + lFile[1] + "\"\r\nContent-Type: application/octet-stream\r\n\r\n"
							+ Encoding.GetEncoding(28591).GetString(Convert.FromBase64String(lFile[2])) + "\r\n");
					else
						lParts.Append("\r\n\r\n" + Encoding.GetEncoding(28591).GetString(Encoding.UTF8.GetBytes(lField.Value)) + "\r\n");
				}
				lParts.Append("--BOUNDARY--\r\n");
				return Send(new Uri(Url, lAction), Encoding.GetEncoding(28591).GetBytes(lParts.ToString()), "multipart/form-data; boundary=BOUNDARY");
			}
			StringBuilder lBody = new StringBuilder();
			// Every pair, the last included, is followed by "&".
			foreach (KeyValuePair<string, string> lField in lFields)
				lBody.Append(HttpUtility.UrlEncode(lField.Key) + "=" + HttpUtility.UrlEncode(lField.Value) + "&");
			return Send(new Uri(Url, lAction), Encoding.UTF8.GetBytes(lBody.ToString()), "application/x-www-form-urlencoded");
		}

		/// <summary>
		/// Follows a postback link in the table row that holds aRowText.
		/// </summary>
		public string PostBackInRow(string aRowText, string aLinkText)
		{
			// The tempered pattern stops each match at the first "</tr>", and Singleline lets "."
			// cross line breaks inside a row.
			foreach (Match lRow in Regex.Matches(Page, "<tr[^>]*>(?:(?!</tr>).)*</tr>", RegexOptions.Singleline))
			{
				Match lLink = Regex.Match(lRow.Value, POSTBACK_LINK + Regex.Escape(aLinkText) + "<");
				// The row text must be the whole text between two tags, and the link must sit in
				// that same row; the first such row wins.
				if (lRow.Value.Contains(">" + aRowText + "<") && lLink.Success)
					return Submit("__EVENTTARGET", lLink.Groups[1].Value, "__EVENTARGUMENT", "");
			}
			// Assert.True(false) throws, so the test fails with the row text and the null return
			// is never reached.
			Assert.True(false, "no row " + aRowText);
			return null;
		}

		/// <summary>
		/// Follows a postback link of the page (a pager, link button or command) by its text.
		/// </summary>
		public string PostBack(string aLinkText)
		{
			// Takes the first link on the page with that exact text, e.g. "2" for a pager's second
			// page.
			Match lLink = Regex.Match(Page, POSTBACK_LINK + Regex.Escape(aLinkText) + "<");
			Assert.True(lLink.Success, "no link " + aLinkText);
			return Submit("__EVENTTARGET", lLink.Groups[1].Value, "__EVENTARGUMENT", "");
		}

		/// <summary>
		/// Posts when a body is given, otherwise gets; either way the response becomes Page and
		/// Url.
		/// </summary>
		private string Send(Uri aUrl, byte[] aBody, string aContentType = null)
		{
			HttpWebRequest lRequest = (HttpWebRequest)WebRequest.Create(aUrl);
			lRequest.CookieContainer = mCookies;
			if (aBody != null)
			{
				lRequest.Method = "POST";
				lRequest.ContentType = aContentType;
				lRequest.GetRequestStream().Write(aBody, 0, aBody.Length);
			}
			HttpWebResponse lResponse;
			try { lResponse = (HttpWebResponse)lRequest.GetResponse(); }
			catch (WebException lExc) when (lExc.Response != null) { lResponse = (HttpWebResponse)lExc.Response; }
			using (lResponse)
			{
				// HttpWebRequest follows redirects by default, so this is the final address; tests
				// read redirects to the login page from it.
				Url = lResponse.ResponseUri;
				// The body is always read as UTF-8, whatever the response headers say.
				Page = new StreamReader(lResponse.GetResponseStream(), Encoding.UTF8).ReadToEnd();
			}
			return Page;
		}

		public void LogIn(string aUserName, string aPassword)
		{
			// A redirect to the login page keeps its query string, so staying on that page lets
			// the login return to the page first asked for.
			if (!Url.AbsolutePath.EndsWith("LoginPage.aspx"))
				Get("/LoginPage.aspx");
			// Posts the MD5 of the password in the hidden field, as the page's script would; the
			// plain password itself is never posted.
			Submit("TextBoxUserName", aUserName, "HtmlInputHiddenPasswordMD5", Utils.GetMd5Hash(aPassword), "ButtonSubmit");
		}
	}

	public class SiteTests
	{
		public SiteTests()
		{
			TestConfiguration.Keep();
		}

		/// <summary>
		/// Null when the span is missing or holds nested tags, since its content may not contain
		/// "&lt;"; tests use null to mean "label not shown".
		/// </summary>
		private static string Label(string aPage, string aID)
		{
			Match lLabel = Regex.Match(aPage, "<span id=\"" + aID + "\"[^>]*>([^<]*)</span>");
			return lLabel.Success ? HttpUtility.HtmlDecode(lLabel.Groups[1].Value) : null;
		}

		[Fact]
		public void HomePageShowsTheMemberCount()
		{
			string lName;
			ServiceTests.NewMember(out lName);
			string lPage = new Browser().Get("/Default.aspx");
			// The count is taken after a member is added, so it is at least one and is compared to
			// the page as text.
			Assert.Equal(ServiceTests.Sql("SELECT count(*) FROM \"Users\"").ToString(), Label(lPage, "LabelUsersCount"));
		}

		[Fact]
		public void LogInWithReturnUrlAndRolesThenLogOut()
		{
			string lName;
			ServiceTests.NewMember(out lName);
			Browser lMember = new Browser();

			// A protected page asked for without a login redirects to the login page, which shows
			// the unauthorized-access label.
			lMember.Get("/Search/UsersSearchPage.aspx");
			Assert.EndsWith("/LoginPage.aspx", lMember.Url.AbsolutePath);
			Assert.NotNull(Label(lMember.Page, "LabelUnAuthorizedAccessWarning"));
			lMember.LogIn(lName, "wrong");
			Assert.Equal("Грешно потребителско име или парола.", Label(lMember.Page, "LabelInvalidCredentials"));
			// After a failed try the browser is still on the login page with its query, so the
			// correct login goes back to the search page.
			lMember.LogIn(lName, "secret");
			Assert.Equal("/Search/UsersSearchPage.aspx", lMember.Url.AbsolutePath);
			// The style sheet and the script, linked from the site's root, reach a logged-in member too.
			string lPage = lMember.Page;
			foreach (string lFile in new[] { "styles/site.css", "scripts/site.js" })
			{
				Assert.Contains("\"/" + lFile + "\"", lPage);
				// Goes up five folders from the test output to the client sources, so the served
				// file must equal the source text exactly.
				Assert.Equal(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../DatingSiteASPNETClient/src", lFile)),
					lMember.Get("/" + lFile));
			}

			// A member without the admin role is sent to the login page.
			lMember.Get("/Admin/AdminDefaultPage.aspx");
			Assert.EndsWith("/LoginPage.aspx", lMember.Url.AbsolutePath);

			lMember.Get("/LogoutPage.aspx");
			// After logout the cookie no longer opens protected pages.
			lMember.Get("/FriendsList/FriendsListPage.aspx");
			Assert.EndsWith("/LoginPage.aspx", lMember.Url.AbsolutePath);

			string lAdminName;
			ServiceTests.NewAdmin(out lAdminName);
			Browser lAdmin = new Browser();
			lAdmin.LogIn(lAdminName, "admin");
			Assert.Equal("/Admin/AdminDefaultPage.aspx", lAdmin.Url.AbsolutePath);
		}

		/// <summary>
		/// Reads the secure image's digits with tesseract (apt tesseract-ocr), as a person reads them;
		/// a misread digit only costs another try.
		/// </summary>
		internal static string ReadCode(byte[] aPng)
		{
			// convert flattens the PNG onto white, makes it gray and black-and-white, removes
			// specks and enlarges it; tesseract then reads one line of digits only. The result is
			// "" if nothing was read.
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
		public void RegistrationWithTheSecureImage()
		{
			string lTaken;
			ServiceTests.NewMember(out lTaken);
			string lName = ServiceTests.NewName();
			Browser lVisitor = new Browser();
			string[] lProfile = { "IncludeUserProfile$TextBoxUserName", lName, "IncludeUserProfile$TextBoxEmail", lName + "@example.test",
				"IncludeUserProfile$TextBoxFullName", "Нов Член", "IncludeUserProfile$TextBoxTown", "Пловдив",
				"IncludeUserProfile$DropDownListGender", "F", "IncludeUserProfile$TextBoxBirthDate", "01.02.1995" };
			// Each try reloads the form and then fetches a new image; GetBytes leaves Page as the
			// form, so Submit posts it. A null code uses the OCR reading.
			Func<string[], string, string> lRegister = (aProfile, aCode) =>
			{
				lVisitor.Get("/UserRegistrationPage.aspx");
				string lCode = ReadCode(lVisitor.GetBytes("/GetSecureImage.aspx"));
				List<string> lFields = new List<string>(aProfile) { "TextBoxSecureImage", aCode ?? lCode, "ButtonSubmit" };
				return lVisitor.Submit(lFields.ToArray());
			};

			lRegister(lProfile, "wrong");
			Assert.Equal("Грешен код.", Label(lVisitor.Page, "LabelWrongSecureImageText"));

			// Same profile with the taken user name; up to eight tries, since a misread code shows
			// the wrong-code label before the name check can show.
			string[] lTakenName = (string[])lProfile.Clone();
			lTakenName[1] = lTaken;
			for (int i = 0; i < 8 && Label(lVisitor.Page, "IncludeUserProfile_LabelUserNameAlreadyExists") == null; i++)
				lRegister(lTakenName, null);
			Assert.Equal("Това потребителско име е заето.", Label(lVisitor.Page, "IncludeUserProfile_LabelUserNameAlreadyExists"));

			// Up to eight tries with the free name, until the browser lands on the success page.
			for (int i = 0; i < 8 && !lVisitor.Url.AbsolutePath.EndsWith("SuccessfulRegistrationPage.aspx"); i++)
				lRegister(lProfile, null);
			Assert.Equal("/SuccessfulRegistrationPage.aspx", lVisitor.Url.AbsolutePath);

			// The new member logs in with the mailed password and lands on the friends list.
			string lPassword = ServiceTests.MailedPassword(lName);
			lVisitor.LogIn(lName, lPassword);
			Assert.Equal("/FriendsList/FriendsListPage.aspx", lVisitor.Url.AbsolutePath);
		}

		[Fact]
		public void OperationNotPerformedPageAndTheErrorLog()
		{
			string lName;
			int lUserID = ServiceTests.NewMember(out lName);
			Browser lMember = new Browser();
			lMember.LogIn(lName, "secret");
			lMember.Get("/Profile/ChangePasswordPage.aspx");
			// The row goes away while the member's login cookie stays valid.
			ServiceTests.Sql("DELETE FROM \"Users\" WHERE \"ID\" = @p0", lUserID);

			// The member's service session outlives the member, whose last activity can no longer
			// be written. The posted form is logged by the names of its fields alone.
			string lPasswordMd5 = Utils.GetMd5Hash(lName);
			lMember.Submit("HtmlInputHiddenOldPass", lPasswordMd5, "ButtonChangePassword");
			Assert.Contains("Действието не беше извършено.", lMember.Page);
			// The site appends its errors to this fixed file.
			string lLog = File.ReadAllText("/tmp/datingsite/site-errors.log");
			Assert.Contains("OperationNotPerformedException", lLog);
			Assert.Contains("HtmlInputHiddenOldPass", lLog);
			Assert.DoesNotContain(lPasswordMd5, lLog);
		}

		/// <summary>
		/// Encodes a blank bitmap; different sizes give different bytes, so pictures can be told
		/// apart.
		/// </summary>
		private static byte[] Jpeg(int aWidth, int aHeight)
		{
			MemoryStream lJpeg = new MemoryStream();
			new System.Drawing.Bitmap(aWidth, aHeight).Save(lJpeg, System.Drawing.Imaging.ImageFormat.Jpeg);
			return lJpeg.ToArray();
		}

		/// <summary>
		/// Returns an odd count, so ButtonSubmitPersonalInfo is posted as the pressed button.
		/// </summary>
		private static string[] Profile(string aUserName, string aEmail, string aTown)
		{
			return new[] { "IncludeUserProfile$TextBoxUserName", aUserName, "IncludeUserProfile$TextBoxEmail", aEmail,
				"IncludeUserProfile$TextBoxFullName", "Test Member", "IncludeUserProfile$TextBoxTown", aTown,
				"IncludeUserProfile$DropDownListGender", "M", "IncludeUserProfile$TextBoxBirthDate", "03.04.1990", "ButtonSubmitPersonalInfo" };
		}

		[Fact]
		public void EditProfileChangePasswordAndUploadPicture()
		{
			string lName, lOtherName;
			int lUserID = ServiceTests.NewMember(out lName);
			ServiceTests.NewMember(out lOtherName);
			Browser lMember = new Browser();
			lMember.LogIn(lName, "secret");

			lMember.Get("/Profile/EditProfilePage.aspx");
			lMember.Submit(Profile(lName, lName + "@example.test", "Русе"));
			Assert.Equal("Русе", ServiceTests.Sql("SELECT \"Town\" FROM \"Users\" WHERE \"ID\" = @p0", lUserID));
			// Another member's e-mail is refused with the e-mail-taken label.
			lMember.Submit(Profile(lName, lOtherName + "@example.test", "Русе"));
			Assert.Equal("Този e-mail вече е регистриран.", Label(lMember.Page, "IncludeUserProfile_LabelEmailAlreadyExists"));

			lMember.Get("/Profile/ChangePasswordPage.aspx");
			// The three hidden fields hold MD5s; the old one is wrong at first, then element 1 is
			// replaced by the right one.
			string[] lChange = { "HtmlInputHiddenOldPass", Utils.GetMd5Hash("wrong"), "HtmlInputHiddenNewPass", Utils.GetMd5Hash("new"),
				"HtmlInputHiddenNewPassConfirm", Utils.GetMd5Hash("new"), "ButtonChangePassword" };
			lMember.Submit(lChange);
			Assert.Equal("Грешна парола.", Label(lMember.Page, "LabelWrongPassword"));
			lChange[1] = Utils.GetMd5Hash("secret");
			lMember.Submit(lChange);
			// On success the popup page only closes itself; the new password is checked with a
			// fresh Browser.
			Assert.Contains("window.close();", lMember.Page);
			Browser lAgain = new Browser();
			lAgain.LogIn(lName, "new");
			Assert.Equal("/FriendsList/FriendsListPage.aspx", lAgain.Url.AbsolutePath);

			// Only a .jpg under the size limit is taken.
			string lUpload = "/Resources/UploadResourcePage.aspx?finished_handler=IncludePopupFinishedHandler&popup_name=UploadPicture";
			lMember.Get(lUpload);
			// JPEG bytes under a .png name are refused, and so are 300000 zero bytes under a .jpg
			// name; the popup stays open both times.
			lMember.Submit("HtmlInputFileUploadFile", "file:me.png:" + Convert.ToBase64String(Jpeg(20, 20)), "ButtonSubmit");
			Assert.DoesNotContain("window.close();", lMember.Page);
			lMember.Submit("HtmlInputFileUploadFile", "file:big.jpg:" + Convert.ToBase64String(new byte[300000]), "ButtonSubmit");
			Assert.DoesNotContain("window.close();", lMember.Page);
			byte[] lPicture = Jpeg(60, 30);
			// A real JPEG under a .jpg name is stored; the page reports back to its opener through
			// the given handler and popup name, then closes.
			lMember.Submit("HtmlInputFileUploadFile", "file:me.jpg:" + Convert.ToBase64String(lPicture), "ButtonSubmit");
			Assert.Contains("window.opener.__doPostBack('IncludePopupFinishedHandler', 'UploadPicture')", lMember.Page);
			Assert.Contains("window.close();", lMember.Page);

			lMember.Get("/Profile/EditProfilePage.aspx");
			Assert.Contains("src=\"../GetPicture.aspx?user_id=" + lUserID + "\"", lMember.Page);
			// The served picture must equal the uploaded bytes exactly.
			Assert.Equal(lPicture, lMember.GetBytes("/GetPicture.aspx?user_id=" + lUserID));
		}

		[Fact]
		public void ViewAMembersProfileAndPicture()
		{
			string lName, lOtherName;
			ServiceTests.NewMember(out lName);
			int lOtherID = ServiceTests.NewMember(out lOtherName, "Бургас", "F");
			DatingSiteWebService lService = new DatingSiteWebService();
			byte[] lPicture = Jpeg(40, 40);
			// Uploads through the service with a session from AuthenticateUser, so the picture
			// exists before any page is opened.
			lService.UploadUserPicture(lOtherID, lPicture, lService.AuthenticateUser(lOtherName, Utils.GetMd5Hash("secret")).SessionID);
			Browser lMember = new Browser();
			lMember.LogIn(lName, "secret");

			lMember.Get("/Profile/ViewProfilePage.aspx?user_id=" + lOtherID);
			Assert.Equal(lOtherName, Label(lMember.Page, "LabelUserName"));
			Assert.Equal("Бургас", Label(lMember.Page, "LabelTown"));
			Assert.Equal("жена", Label(lMember.Page, "LabelGender"));
			// The first member's view is counted, making it one visitor.
			Assert.Equal("1", Label(lMember.Page, "LabelVisitoursCount"));
			Assert.Contains("href=\"ViewPicturePage.aspx?user_id=" + lOtherID + "\"", lMember.Page);

			lMember.Get("/Profile/ViewPicturePage.aspx?user_id=" + lOtherID);
			Assert.Contains("src=\"../GetPicture.aspx?user_id=" + lOtherID + "\"", lMember.Page);
			Assert.Equal(lPicture, lMember.GetBytes("/GetPicture.aspx?user_id=" + lOtherID));
		}

		[Fact]
		public void SearchWithFiltersAcrossPages()
		{
			// Twelve members in a fresh town: the first female, the rest male, with ages 20 + i.
			// lName ends as the last one (age 31), who also appears in the results.
			string lTown = ServiceTests.NewName(), lName = null;
			int[] lIDs = new int[12];
			for (int i = 0; i < 12; i++)
				lIDs[i] = ServiceTests.NewMember(out lName, lTown, i == 0 ? "F" : "M", 20 + i);
			Browser lMember = new Browser();
			lMember.LogIn(lName, "secret");
			Func<string, string, string, string, int> lSearch = (aTown, aGender, aFrom, aTo) =>
			{
				lMember.Get("/Search/UsersSearchPage.aspx");
				lMember.Submit("TextBoxTown", aTown, "DropDownListGender", aGender, "TextBoxAgeFrom", aFrom, "TextBoxAgeTo", aTo, "ButtonSearch");
				return Regex.Matches(lMember.Page, "ViewProfilePage.aspx\\?user_id=").Count;
			};

			// Ten results per page: the twelve show as 10 and then 2.
			Assert.Equal(10, lSearch(lTown, "", "", ""));
			Assert.Contains("AddFriendPage.aspx?user_id=", lMember.Page);
			lMember.PostBack("2");
			Assert.Equal(2, Regex.Matches(lMember.Page, "ViewProfilePage.aspx\\?user_id=").Count);
			Assert.Equal(1, lSearch(lTown, "F", "", ""));
			// Ages 25 to 27 match i = 5, 6 and 7, so three.
			Assert.Equal(3, lSearch(lTown, "", "25", "27"));
			Assert.Equal(0, lSearch(lTown + "x", "", "", ""));
			Assert.Contains("Няма намерени потребители.", lMember.Page);

			// A page that no longer exists shows the last one.
			Assert.Equal(10, lSearch(lTown, "", "", ""));
			// Nine members are left, which fit on one page, so the page-2 link of the earlier
			// results brings back page 1.
			ServiceTests.Sql("DELETE FROM \"Users\" WHERE \"ID\" = ANY(@p0)", new[] { lIDs[0], lIDs[1], lIDs[2] });
			lMember.PostBack("2");
			Assert.Equal(9, Regex.Matches(lMember.Page, "ViewProfilePage.aspx\\?user_id=").Count);
		}

		[Fact]
		public void AdminDeletesMembersAndDownloadsTheirConversation()
		{
			// Names that sort first, so that both are on the admin's first page.
			string lFirst = "00" + ServiceTests.NewName(), lSecond = "00" + ServiceTests.NewName(), lIgnored;
			int lFirstID = ServiceTests.NewMember(out lIgnored), lSecondID = ServiceTests.NewMember(out lIgnored);
			// Renames both in one statement: CASE gives lFirst to lFirstID and lSecond to the
			// other row, and WHERE limits the change to the two IDs.
			ServiceTests.Sql("UPDATE \"Users\" SET \"UserName\" = CASE WHEN \"ID\" = @p0 THEN @p1 ELSE @p2 END WHERE \"ID\" IN (@p0, @p3)",
				lFirstID, lFirst, lSecond, lSecondID);
			DatingSiteWebService lService = new DatingSiteWebService();
			lService.SendMessage(lFirstID, lSecondID, "Среща в седем?", lService.AuthenticateUser(lFirst, Utils.GetMd5Hash("secret")).SessionID);
			string lAdminName;
			ServiceTests.NewAdmin(out lAdminName);
			Browser lAdmin = new Browser();
			lAdmin.LogIn(lAdminName, "admin");

			// Following this link in both members' rows makes the page offer the
			// HyperlinkGetConversationXml link.
			lAdmin.PostBackInRow(lFirst, "За разговор");
			lAdmin.PostBackInRow(lSecond, "За разговор");
			Match lXmlLink = Regex.Match(lAdmin.Page, "<a id=\"HyperlinkGetConversationXml\" href=\"([^\"]*)\"");
			Assert.True(lXmlLink.Success);
			// The href is HTML-decoded (&amp;) before fetching, and the XML bytes are read as
			// UTF-8.
			string lXml = Encoding.UTF8.GetString(lAdmin.GetBytes(HttpUtility.HtmlDecode(lXmlLink.Groups[1].Value)));
			Assert.Contains("<MessageText>Среща в седем?</MessageText>", lXml);
			Assert.Contains("<UserNameFrom>" + lFirst + "</UserNameFrom>", lXml);

			lAdmin.PostBackInRow(lFirst, "Изтрий");
			lAdmin.PostBackInRow(lSecond, "Изтрий");
			// The rows are gone from the database, and neither name remains on the refreshed page.
			Assert.Equal(0L, ServiceTests.Sql("SELECT count(*) FROM \"Users\" WHERE \"ID\" IN (@p0, @p1)", lFirstID, lSecondID));
			Assert.DoesNotContain(lFirst, lAdmin.Page);
		}

		/// <summary>
		/// Returns the first postback target that ends with aTargetPart, so a generated ID such as
		/// a repeated row's control is found by its last part.
		/// </summary>
		private static string PostBackTarget(string aPage, string aTargetPart)
		{
			Match lLink = Regex.Match(aPage, "__doPostBack\\((?:&#39;|')([^&']*" + Regex.Escape(aTargetPart) + ")(?:&#39;|')");
			Assert.True(lLink.Success, "no link " + aTargetPart);
			return lLink.Groups[1].Value;
		}

		[Fact]
		public void FriendsListsAndTheirPopups()
		{
			string lName, lFriendName, lOtherName;
			int lUserID = ServiceTests.NewMember(out lName);
			int lFriendID = ServiceTests.NewMember(out lFriendName);
			int lOtherID = ServiceTests.NewMember(out lOtherName);
			Browser lMember = new Browser();
			lMember.LogIn(lName, "secret");

			// Adding oneself is refused with a label.
			lMember.Get("/FriendsList/AddFriendPage.aspx?user_id=" + lUserID);
			Assert.Equal("Не можете да добавите себе си.", Label(lMember.Page, "LabelSelfAddingWarning"));
			lMember.Get("/FriendsList/AddFriendPage.aspx?user_id=" + lFriendID);
			// The first option with a numeric value in the category list.
			string lNewFriendsID = Regex.Match(lMember.Page, "<option[^>]*value=\"(\\d+)\"").Groups[1].Value;
			lMember.Submit("DropDownListCategories", lNewFriendsID, "ButtonAddFriend");
			Assert.Contains("window.close();", lMember.Page);
			lMember.Get("/FriendsList/AddFriendPage.aspx?user_id=" + lFriendID);
			// A second add of the same member is refused.
			lMember.Submit("DropDownListCategories", lNewFriendsID, "ButtonAddFriend");
			Assert.Equal("Този потребител вече е ваш приятел.", Label(lMember.Page, "LabelFriendAlreadyExists"));

			string lAddCategory = "/FriendsList/AddCategoryPage.aspx?finished_handler=IncludePopupFinishedHandler&popup_name=AddCategory";
			lMember.Get(lAddCategory);
			lMember.Submit("TextBoxCategoryName", "Работа", "ButtonAddCategoryName");
			// A successful add reports to the opener through the handler and popup name from the
			// query string; a second category with the same name is refused.
			Assert.Contains("window.opener.__doPostBack('IncludePopupFinishedHandler', 'AddCategory')", lMember.Page);
			lMember.Get(lAddCategory);
			lMember.Submit("TextBoxCategoryName", "Работа", "ButtonAddCategoryName");
			Assert.Equal("Вече има категория с това име.", Label(lMember.Page, "LabelCategoryNameAlreadyExists"));

			// The IDs come from the database, since the popups take them from the query string.
			object lCategoryID = ServiceTests.Sql("SELECT \"ID\" FROM \"Categories\" WHERE \"UserID\" = @p0 AND \"CategoryName\" = @p1", lUserID, "Работа");
			lMember.Get("/FriendsList/RenameCategoryPage.aspx?category_id=" + lCategoryID + "&finished_handler=IncludePopupFinishedHandler&popup_name=RenameCategory");
			lMember.Submit("TextBoxCategoryName", "Колеги", "ButtonChangeCategoryName");
			Assert.Contains("window.close();", lMember.Page);
			object lFriendEntryID = ServiceTests.Sql("SELECT f.\"ID\" FROM \"Friends\" f JOIN \"Categories\" c ON c.\"ID\" = f.\"CategoryID\" WHERE c.\"UserID\" = @p0", lUserID);
			lMember.Get("/FriendsList/MoveFriendPage.aspx?friend_id=" + lFriendEntryID + "&finished_handler=IncludePopupFinishedHandler&popup_name=MoveFriend");
			lMember.Submit("DropDownListCategories", lCategoryID.ToString(), "ButtonMoveFriend");
			Assert.Equal(lCategoryID, ServiceTests.Sql("SELECT \"CategoryID\" FROM \"Friends\" WHERE \"ID\" = @p0", lFriendEntryID));

			// The list shows what the popups did once a popup reports that it finished.
			lMember.Get("/FriendsList/EditFriendsListPage.aspx");
			// Inserted behind the page's back, so it only shows up if the finished-popup postback
			// reloads the list.
			ServiceTests.Sql("INSERT INTO \"Categories\" (\"UserID\", \"CategoryName\") VALUES (@p0, @p1)", lUserID, "Семейство");
			lMember.Submit("__EVENTTARGET", "IncludePopupFinishedHandler", "__EVENTARGUMENT", "AddCategory");
			Assert.Contains("Семейство", lMember.Page);
			// Newlines are replaced because "." does not cross them; the friend must come after
			// the renamed heading and before the next <h3>.
			Assert.Matches("Колеги(?:(?!<h3>).)*" + lFriendName, lMember.Page.Replace("\n", " "));
			Assert.DoesNotMatch("<h3>Нови контакти\\s*<a", lMember.Page);
			Assert.Matches("<h3>Колеги\\s*<a", lMember.Page);

			// Each delete link is found by the end of its generated ID and posted back; the
			// friend, then the category, disappear.
			lMember.Submit("__EVENTTARGET", PostBackTarget(lMember.Page, "LinkButtonDeleteFriend"), "__EVENTARGUMENT", "");
			Assert.DoesNotContain(lFriendName, lMember.Page);
			lMember.Submit("__EVENTTARGET", PostBackTarget(lMember.Page, "LinkButtonDeleteCategory"), "__EVENTARGUMENT", "");
			Assert.DoesNotContain("Колеги", lMember.Page);

			lMember.Get("/FriendsList/FriendsListPage.aspx");
			Assert.Contains("Нови контакти", lMember.Page);

			// Renaming another member's category: the service refuses the session, and the site
			// sends the browser to the login page.
			object lOthersCategoryID = ServiceTests.Sql("SELECT \"ID\" FROM \"Categories\" WHERE \"UserID\" = @p0", lOtherID);
			lMember.Get("/FriendsList/RenameCategoryPage.aspx?category_id=" + lOthersCategoryID);
			lMember.Submit("TextBoxCategoryName", "Чужда", "ButtonChangeCategoryName");
			Assert.EndsWith("/LoginPage.aspx", lMember.Url.AbsolutePath);
		}

		[Fact]
		public void DialogSendsMessagesAndTheUnreadCountClears()
		{
			string lName, lFriendName;
			int lUserID = ServiceTests.NewMember(out lName);
			int lFriendID = ServiceTests.NewMember(out lFriendName);
			Browser lMember = new Browser(), lFriend = new Browser();
			lMember.LogIn(lName, "secret");
			lFriend.LogIn(lFriendName, "secret");

			lMember.Get("/Messages/DialogPage.aspx?user_id=" + lFriendID + "&user_name=" + lFriendName);
			Assert.Contains("<title>Разговор с " + lFriendName + "</title>", lMember.Page);
			Assert.Contains("src=\"MessagesDisplayPage.aspx?user_id=" + lFriendID + "\"", lMember.Page);
			Assert.Contains("src=\"MessageInputPage.aspx?user_id=" + lFriendID + "\"", lMember.Page);

			lMember.Get("/Messages/MessageInputPage.aspx?user_id=" + lFriendID);
			Assert.DoesNotContain("refreshDisplay();", lMember.Page);
			lMember.Submit("TextBoxDialog", "Здравей!\nКак си? a<b", "ButtonSend");
			Assert.Contains("refreshDisplay();", lMember.Page);
			lMember.Get("/Messages/MessagesDisplayPage.aspx?user_id=" + lFriendID);
			Assert.Contains("Здравей!<br>Как си? a&lt;b", lMember.Page);

			// The sender is a new friend of the recipient, with one unread message until it is read.
			lFriend.Get("/FriendsList/FriendsListPage.aspx");
			Assert.Matches("Нови контакти(?:(?!<h3>).)*" + lName + "(?:(?!</li>).)*\\(1 нови съобщения\\)", lFriend.Page.Replace("\n", " "));
			lFriend.Get("/Messages/MessagesDisplayPage.aspx?user_id=" + lUserID);
			// A postback of the display page renders the posted scroll position back as a scrollTo
			// call.
			lFriend.Submit("HtmlInputHiddenScrollYPosition", "120");
			Assert.Contains("window.scrollTo(0, 120);", lFriend.Page);
			lFriend.Get("/FriendsList/FriendsListPage.aspx");
			Assert.DoesNotContain("нови съобщения", lFriend.Page);

			// The reply travels the other way and shows in the first member's display.
			lFriend.Get("/Messages/MessageInputPage.aspx?user_id=" + lUserID);
			lFriend.Submit("TextBoxDialog", "Добре съм.", "ButtonSend");
			lMember.Get("/Messages/MessagesDisplayPage.aspx?user_id=" + lFriendID);
			Assert.Contains("Добре съм.", lMember.Page);
		}
	}
}
