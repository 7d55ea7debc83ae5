/*
 * Searches users by town, gender and age range with server-side paging in a DataGrid. A search
 * click stores the criteria in view state and shows page 0. Page changes reuse the stored
 * criteria, so paging follows the submitted search even if the boxes were edited. Each display
 * first asks the service for the total count, then fetches only the rows for the requested page.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DatingSiteASPNETClient.API.UI;
using DatingSiteASPNETClient.DatingSiteService;
using DatingSiteASPNETClient.API.ServiceProvider;
using System.Diagnostics;

namespace DatingSiteASPNETClient.Search
{
	public class UsersSearchPage : DatingSiteASPNETClient.API.UI.BaseDatingSitePage
	{
		protected System.Web.UI.WebControls.DropDownList DropDownListGender;
		protected System.Web.UI.WebControls.TextBox TextBoxTown;
		protected System.Web.UI.WebControls.TextBox TextBoxAgeFrom;
		protected System.Web.UI.WebControls.TextBox TextBoxAgeTo;
		protected System.Web.UI.WebControls.DataGrid DataGridSearchResults;
		protected System.Web.UI.WebControls.Button ButtonSearch;
		protected System.Web.UI.HtmlControls.HtmlTableRow HtmlTableRowSearchResults;
		protected System.Web.UI.HtmlControls.HtmlTableRow HtmlTableRowNoSearchResults;
		protected System.Web.UI.WebControls.Literal LiteralMaleGenderText;
		protected System.Web.UI.WebControls.Literal LiteralFemaleGenderText;

		/// <summary>
		/// These view state keys hold the last submitted criteria between postbacks.
		/// </summary>
		private const string VIEW_STATE_KEY_AGE_FROM = "AgeFrom";
		private const string VIEW_STATE_KEY_AGE_TO = "AgeTo";
		private const string VIEW_STATE_KEY_TOWN = "Town";
		private const string VIEW_STATE_KEY_GENDER = "Gender";
		
		private int AgeFrom 
		{
			get
			{
				// Before any search, the key is absent and Convert.ToInt32(null) gives 0.
				return Convert.ToInt32(ViewState[VIEW_STATE_KEY_AGE_FROM]);
			}

			set 
			{
				ViewState[VIEW_STATE_KEY_AGE_FROM] = value;
			} 
		}

		private int AgeTo 
		{
			get
			{
				return Convert.ToInt32(ViewState[VIEW_STATE_KEY_AGE_TO]);
			}

			set 
			{
				ViewState[VIEW_STATE_KEY_AGE_TO] = value;
			} 
		}

		private string Town 
		{
			get
			{
				return Convert.ToString(ViewState[VIEW_STATE_KEY_TOWN]);
			}

			set 
			{
				ViewState[VIEW_STATE_KEY_TOWN] = value;
			} 
		}

		private string Gender 
		{
			get
			{
				// When the key is absent, Convert.ToString(null) gives an empty string.
				return Convert.ToString(ViewState[VIEW_STATE_KEY_GENDER]);
			}

			set 
			{
				ViewState[VIEW_STATE_KEY_GENDER] = value;
			} 
		}
		
		protected override void InitializeComponent()
		{
			this.ButtonSearch.Click += new System.EventHandler(this.ButtonSearch_Click);
			this.DataGridSearchResults.PageIndexChanged += 
				new System.Web.UI.WebControls.DataGridPageChangedEventHandler(
									this.DataGridSearchResults_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// This is called from the grid markup for each row. An unknown gender returns an empty
		/// string.
		/// </summary>
		protected string GetGenderAsText(string aGender)
		{
			string Result = string.Empty;
			
			switch (aGender)
			{
				case Genders.MALE :
					Result = LiteralMaleGenderText.Text;
					break;
				case Genders.FEMALE :
					Result = LiteralFemaleGenderText.Text;
					break;
				default :
					Debug.Fail("Unexpected gender.");
					break;
			}

			return Result;			
		}
		
		/// <summary>
		/// The count comes first because the grid uses VirtualItemCount for custom paging, which
		/// builds the pager from the total while the data source holds just one page.
		/// </summary>
		private void ShowSearchResultsAtPage(int aPage)
		{
			GetSearchUsersCountResult CountResult;
			CountResult = DatingSiteServiceProvider.GetSearchUsersCount(
													Town, 
													Gender, 
													AgeFrom, 
													AgeTo,
													WebServiceSessionID);
			
			DataGridSearchResults.VirtualItemCount = CountResult.Count;

			if (CountResult.Count > 0)
			{
				HtmlTableRowSearchResults.Visible = true;
				HtmlTableRowNoSearchResults.Visible = false;

				// The page count is rounded up. For example, 23 results with PageSize 10 give
				// ceiling(2.3) = 3 pages.
				int CalculatedPageCount = Convert.ToInt32(Math.Ceiling((Convert.ToDouble(
					DataGridSearchResults.VirtualItemCount) / DataGridSearchResults.PageSize)));

				// A requested page past the last one is moved to the last page. For example, page
				// 5 of 3 pages becomes page 2. The count is positive in this branch, so the result
				// is never negative.
				if (aPage >= CalculatedPageCount)
					aPage = CalculatedPageCount - 1;

				DataGridSearchResults.CurrentPageIndex = aPage;
 
				SearchUsersResult Result;
				Result = DatingSiteServiceProvider.SearchUsers(
										aPage, 
										DataGridSearchResults.PageSize, 
										Town, 
										Gender, 
										AgeFrom,
										AgeTo,
										WebServiceSessionID);

				// Only the rows of the chosen page are bound, while the pager numbering comes from
				// VirtualItemCount.
				DataGridSearchResults.DataSource = Result.Users;
				DataGridSearchResults.DataBind();
			}
			else
			{
				HtmlTableRowSearchResults.Visible = false;
				HtmlTableRowNoSearchResults.Visible = true;

				// Binding null clears any rows left from an earlier search.
				DataGridSearchResults.DataSource = null;
				DataGridSearchResults.DataBind();
			}
		}

		private int GetAgeFromString(string aAge)
		{	
			// An empty box means no age bound and becomes 0. Other text goes to Convert.ToInt32
			// and throws if it is not numeric.
			if (aAge.Equals(string.Empty))
				return 0;
			else
				return Convert.ToInt32(aAge);
		}

		private void ButtonSearch_Click(object sender, System.EventArgs e)
		{
			if (Page.IsValid)
			{
				// The criteria are stored before searching so that later page clicks repeat this
				// exact search.
				AgeFrom = GetAgeFromString(TextBoxAgeFrom.Text.Trim());
				AgeTo = GetAgeFromString(TextBoxAgeTo.Text.Trim());
				Town = TextBoxTown.Text.Trim();
				Gender = DropDownListGender.SelectedValue;
				
				// A new search always starts at the first page.
				ShowSearchResultsAtPage(0);
			}
		}

		private void DataGridSearchResults_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The new index may be clamped if the result count has dropped since the pager was
			// rendered.
			ShowSearchResultsAtPage(e.NewPageIndex);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				// Both result rows start hidden, and only ShowSearchResultsAtPage reveals one of
				// them.
				HtmlTableRowSearchResults.Visible = false;
				HtmlTableRowNoSearchResults.Visible = false;
			}
		}
	}
}
