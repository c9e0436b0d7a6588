/*
 * Shows a mobile page that lists customer service cases matching a search string kept in session,
 * after the access and read-rights checks pass. Page_Load sets up the footer links and passes the
 * stored string to DisplaySearchResults. That method reads one record past the limit to detect
 * overflow, turns the hits into a key query, and reads a display table through the column setup,
 * building a two-column table itself if that read throws. It then writes the rows into a table
 * panel. Each column's text is split into lines by DisplayColumnFields, which shows each line as a
 * phone call control, an email link or encoded text, depending on what the column setup says the
 * column holds.
 */
namespace Valraria.Wireless.Content.CSCases
{
	using System;
	using System.Web.UI.MobileControls;
	using System.Configuration;

	/// <summary>
	/// Implements IRequiresSessionState because the string resource manager, the saved search
	/// string and the user rights all come from the session.
	/// </summary>
	public class SearchResults : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
		protected System.Web.UI.MobileControls.Panel bPanel;
		protected System.Web.UI.MobileControls.Form SearchResultForm;
		/// <summary>
		/// Loaded from the session at the start of each Page_Load, before any message is looked up,
		/// and used for every user-visible string on the page.
		/// </summary>
		private RenvaZa.StrResourceMgr m_StrMgr;

		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile) Context.Profile; }
		}

		protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax) Context.ApplicationInstance; }
		}

		/// <summary> Handles the Load event of the Page object </summary>
		/// <param name="sender">Object that fired the event</param>
		/// <param name="e">Arguments that go with the event</param>
		protected void Page_Load(object sender, EventArgs e)
		{
			SessionManagement.CheckAccess(this);

			m_StrMgr = (RenvaZa.StrResourceMgr)Session["StringResourceMgr"];

			// A user without the case read right gets the no-rights page with the view message,
			// and no search runs.
			if (SessionManagement.CurrentUser(this).Rights.CustomerServiceRead.Value == false)
			{
				UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "GEN_CSCASES_VIEW"));
			}
			else
			{
				Image logoLink = (Image) SearchResultForm.Footer.FindControl("mainLink");
				Image backLink = (Image) SearchResultForm.Footer.FindControl("backLink");

				// With no saved search string, the page renders without results and the header
				// label is left as it is.
				if (Session["__cscase_srchstr"] != null)
				{
					// The details page's back-link entry is cleared and this page's entry is set,
					// so the footer's back and logo images are wired to this page before results
					// are rendered.
					BackLinkManagement.Clear(this, "blCSCaseDetailsPage");
					BackLinkManagement.Set(this, SearchResultForm.Footer, backLink, logoLink, "blCSCaseSearchResultsPage");
					DisplaySearchResults((String) Session["__cscase_srchstr"]);
				}
			}
		}

		/// <summary>Display the search results for the given search string</summary>
		/// <param name="SearchString">The string to search for</param>
		private void DisplaySearchResults(string SearchString)
		{
			// These defaults apply when the matching app setting is missing or does not parse: 5
			// records for devices without script and 200 for the rest.
			int NonJavaAppMaxRecPerPage = 5;
			int JavaAppMaxRecToRetrieve = 200;
			// Collects one note per settings read, recording success or the exception message,
			// plus the chosen record limit.
			string TraceTickMsgCached = "";

			// A device whose script major version is below 1 takes the script-less path. For
			// example, a reported version 0.0 gives true.
			bool bIsPIE = (Device.EcmaScriptVersion.Major < 1);

			// Support for non-MS accessible wireless browser. Nokia,Series60,reqwirelessweb/.0 (compatible;Obigo/WAP2.0[,MS Internet Explorer 4.01? otherwise
			// Some wireless browsers returning differently from the standard Request.Browser 
			System.Web.Mobile.MobileCapabilities mcp = (System.Web.Mobile.MobileCapabilities) Request.Browser;
			string strBrowser = mcp["browser"];
			// A browser capability string containing "ReqwirelessWeb" is forced onto the
			// script-less path, whatever script version it reports.
			if ((strBrowser != null) && (strBrowser.IndexOf("ReqwirelessWeb") > -1 ))
			{
				bIsPIE = true;
			}

			bool bSkipOneRecItemList = false;

			//Only devices with script support get paginated results
			this.SearchResultForm.Paginate = !bIsPIE;

			// MAX_FETCH_CHARS caps the first column's link text at 30 characters through
			// Common.CutOff.
			int SCALE_FACTOR = 30;
			int MAX_FETCH_CHARS = SCALE_FACTOR;

			// Both the case access and the column setup access come from the session's address
			// book master and are created for the current login string.
			Valraria.Data.AddressBookMaster ab = SessionManagement.ABMaster(this);
			Valraria.Data.CSCaseAccess caseAccess = ab.CreateCSCaseAccess(SessionManagement.LoginString(this));
			Valraria.Data.ColumnSetupAccess colSetupAccess = ab.CreateColumnSetupAccess(SessionManagement.LoginString(this));
			string caseColumnID = SessionManagement.GetCSCaseColumnSetupKey(this);
			Valraria.Data.ColumnList cols = new Valraria.Data.ColumnList();
			System.Data.DataTable cachedView = new System.Data.DataTable();

			// These flags tell DisplayColumnFields whether the second or third display column
			// should be parsed for phone numbers or email addresses. They are set from the column
			// setup, or fixed in the fallback path.
			bool bIsPhoneInColumn2 = false;
			bool bIsPhoneInColumn3 = false;
			bool bIsEmailInColumn2 = false;
			bool bIsEmailInColumn3 = false;

			//The non Java based app retrieves only 5 records, Java based app retrieve up to the value specified in 
			//JavaMaxRecToRetrieve setting
			try
			{
				// Int32.Parse throws on a missing (null) or non-numeric setting, and in that case
				// the default of 5 stays.
				NonJavaAppMaxRecPerPage = Int32.Parse(ConfigurationSettings.AppSettings["NonJavaMaxRecPerPage"]);
				TraceTickMsgCached += "No exception on NonJavaAppKey. ";
			}
			catch (Exception ex)
			{
				TraceTickMsgCached += String.Format("Exception on NonJavaAppKey! {0}. ", ex.Message);
			}

			try
			{
				JavaAppMaxRecToRetrieve = Int32.Parse(ConfigurationSettings.AppSettings["JavaMaxRecToRetrieve"]);
				TraceTickMsgCached += "No exception on JavaAppKey. ";
			}
			catch (Exception ex)
			{
				TraceTickMsgCached += String.Format("Exception on JavaAppKey! {0}. ", ex.Message);
			}

			try
			{
				// Convert.ToBoolean returns false for a null string, so a missing key gives false.
				// A non-boolean string throws, and the default false stays.
				bSkipOneRecItemList = Convert.ToBoolean(ConfigurationSettings.AppSettings["SkipOneRecordList"]);
			}
			catch
			{
				//Swallow exception and leave as default setting
			}

			string strMessage = "";
			// Devices with script get the larger limit (default 200) because their form is
			// paginated. Script-less devices get the per-page limit (default 5).
			int maxExpectRec = (!bIsPIE) ? JavaAppMaxRecToRetrieve : NonJavaAppMaxRecPerPage;
			TraceTickMsgCached += String.Format("MaxRecords set to {0}. ", maxExpectRec);

			// Asking for one record more than the limit detects overflow. With a limit of 5,
			// getting 6 records back means more than 5 cases match, so only the over-limit message
			// is shown and nothing is listed.
			Valraria.Data.CSCaseList testCaseList = caseAccess.ReadList(SearchString, maxExpectRec + 1);
			Label ListMsgLabel = (Label) ActiveForm.Header.FindControl("SearchResultLabel");
			if (maxExpectRec + 1 == testCaseList.Count)
			{
				ListMsgLabel.Text = String.Format(this.m_StrMgr.GetString(-1, "MSG_SEARCH_RESULT_OVERLIMIT"), maxExpectRec)
					+ " " + this.m_StrMgr.GetString(-1, "MSG_SEARCH_RESULT_OVERLIMIT_ADMIN");
				return;
			}

			//Only rebuild the search string when records were found
			if (testCaseList.Count > 0)
			{
				//Build a search key from the keys of the found cases
				SearchString = "";
				// Fewer than 40 hits become OR(KEY(a),KEY(b),...), and 40 or more become
				// LIST(a,b,...); Substring(1) drops the leading comma. For keys 7 and 9 the result
				// is OR(KEY(7),KEY(9)). With zero hits, the original search string is kept.
				if (testCaseList.Count < 40)
				{
					foreach (Valraria.Data.CSCase aCase in testCaseList)
						SearchString += String.Format(",KEY({0})", aCase.Key);
					SearchString = "OR(" + SearchString.Substring(1) + ")";
				}
				else
				{
					foreach (Valraria.Data.CSCase aCase in testCaseList)
						SearchString += String.Format(",{0}", aCase.Key);
					SearchString = "LIST(" + SearchString.Substring(1) + ")";
				}
			}

			//presearch our datatable with the resultset
			try
			{
				// The column list and the view are read with the same column setup key, so the
				// phone and email checks below describe the same columns the view returns.
				cols = colSetupAccess.ReadColumnList(caseColumnID);
				cachedView = colSetupAccess.ReadCSCaseView(caseColumnID, SearchString, maxExpectRec,
					MaxData.GetPortalCultureString(this), MaxData.GetUsersAndGroupsHashForGrids(this, colSetupAccess));

				bIsPhoneInColumn2 = GetIsPhoneInColumn(cols, 3); //value 3 means Column2 column
				bIsPhoneInColumn3 = GetIsPhoneInColumn(cols, 5); //value 5 means Column3 column
				bIsEmailInColumn2 = GetIsEmailInColumn(cols, 3); //value 3 means Column2 column
				bIsEmailInColumn3 = GetIsEmailInColumn(cols, 5); //value 5 means Column3 column
			}
			catch
			{
				//This is a client server install and old sql odbc drivers may not be able to handle some syntax.
				//In that case the results are read as a list and the datatable is built here.

				Valraria.Data.CSCaseList sCaseList;
				// The fallback reads up to the limit itself, not the limit plus one, using the
				// rebuilt key search string.
				sCaseList = caseAccess.ReadList(SearchString, maxExpectRec);
				sCaseList = SortEntries(sCaseList);

				// The six columns follow the view's layout: key, type, then data and sort pairs
				// for two display columns. This lets the rendering code below index rows by
				// position 0 to 5 and sort by SORT0001 and SORT0002.
				System.Data.DataColumn keyColumn = new System.Data.DataColumn();
				keyColumn.ColumnName = "KEY";
				cachedView.Columns.Add(keyColumn);

				System.Data.DataColumn typeColumn = new System.Data.DataColumn();
				typeColumn.ColumnName = "TYPE";
				cachedView.Columns.Add(typeColumn);

				System.Data.DataColumn column2Column = new System.Data.DataColumn();
				column2Column.ColumnName = "DATA0001";
				cachedView.Columns.Add(column2Column);

				System.Data.DataColumn sort2Column = new System.Data.DataColumn();
				sort2Column.ColumnName = "SORT0001";
				cachedView.Columns.Add(sort2Column);

				System.Data.DataColumn column3Column = new System.Data.DataColumn();
				column3Column.ColumnName = "DATA0002";
				cachedView.Columns.Add(column3Column);

				System.Data.DataColumn sort3Column = new System.Data.DataColumn();
				sort3Column.ColumnName = "SORT0002";
				cachedView.Columns.Add(sort3Column);

				foreach (Valraria.Data.CSCase sCase in sCaseList)
				{
					// Built from the case's type name without the "Valraria.Data." prefix, plus
					// the status with spaces removed. For example, a status of "In Progress" gives
					// the suffix "_InProgress".
					string TYPE_CSCASE = sCase.GetType().ToString().Replace("Valraria.Data.", "") + "_" + sCase.StatusName.ToString().Replace(" ", "");
					System.Data.DataRow newRow = cachedView.NewRow();
					newRow[0] = sCase.Key;
					newRow[1] = TYPE_CSCASE;

					// Status fills the second display column and the parent name fills the third,
					// with the same text used for both data and sort.
					string FIELD_COLUMN_2_DATA = sCase.StatusName.Value.ToString();
					string FIELD_COLUMN_2_SORT = sCase.StatusName.Value.ToString();
					newRow[2] = FIELD_COLUMN_2_DATA;
					newRow[3] = FIELD_COLUMN_2_SORT;

					string FIELD_COLUMN_3_DATA = sCase.ParentName.Value.ToString();
					string FIELD_COLUMN_3_SORT = sCase.ParentName.Value.ToString();
					newRow[4] = FIELD_COLUMN_3_DATA;
					newRow[5] = FIELD_COLUMN_3_SORT;

					cachedView.Rows.Add(newRow);
				}

				//Only the third column may hold phone numbers and email addresses
				bIsPhoneInColumn2 = false;
				bIsPhoneInColumn3 = true;
				bIsEmailInColumn2 = false;
				bIsEmailInColumn3 = true;
			}

			//Compute the string to display
			strMessage = "";
			// Picks one of three messages: nothing found, one found, or a count format. For
			// example, 12 rows gives the RECS format filled with 12.
			if (0 == cachedView.Rows.Count)
			{
				strMessage = m_StrMgr.GetString(-1, "MSG_STR_CSCASES_FOUND_NOTHING");
			}
			else
			{
				if (1 == cachedView.Rows.Count)
				{
					strMessage = m_StrMgr.GetString(-1, "MSG_STR_CSCASES_FOUND_ONE");
				}
				else strMessage = String.Format(m_StrMgr.GetString(-1, "MSG_STR_CSCASES_FOUND_RECS"), cachedView.Rows.Count);
			}

			//Devices without script support get a message when not all records can be displayed
			if ((cachedView.Rows.Count > maxExpectRec) && (true == bIsPIE))
			{
				ListMsgLabel.Text = strMessage + String.Format(
					m_StrMgr.GetString(-1, "MSG_STR_OPP_CANT_DISPLAY")
					+ m_StrMgr.GetString(-1, "MSG_STR_OPP_CANT_DISPLAY_HINT"), (maxExpectRec));
			}

			ListMsgLabel.Text = strMessage;

			// Rows are written as raw HTML table markup in literal controls, wrapped around mobile
			// Link and PhoneCall controls. The finished panel is added to bPanel only when there
			// is at least one row.
			Panel tmpPanel = new Panel();
			tmpPanel.Controls.Add(new System.Web.UI.LiteralControl("<table width=100%>"));

			System.Data.DataView contactView;
			// The default view sorts by SORT0001 alone when the table has fewer than six columns,
			// and otherwise by SORT0001 then SORT0002.
			contactView = cachedView.DefaultView;
			//Sort according to if Column3 column exist
			if (cachedView.Columns.Count < 6)
				contactView.Sort = "SORT0001"; //Just sort Column2 column
			else contactView.Sort = "SORT0001, SORT0002"; //Sort on Column2 and then on Column3 column
			string firstColumnData, firstColumnSort, secondColumnData;

			if (0 < cachedView.Rows.Count)
			{
				foreach (System.Data.DataRowView row in contactView)
				{
					//Begin first column
					if (cachedView.Columns.Count > 3)
					{
						// Row positions: 0 is the key, 1 the type, 2 the first column's data, 4
						// the second column's data.
						string key = row[0].ToString();
						firstColumnSort = row[1].ToString();
						firstColumnData = row[2].ToString();
						string URL_OPPORTUNITY = "Details.aspx?key=" + this.Server.UrlEncode(key);

						string strIn = firstColumnData;
						string str1stSeg = "";
						string str2ndSeg = "";
						// Only the first line of the first column becomes the link, and the rest
						// is shown below it. Skipping two characters steps over a CR LF pair; for
						// example, "Open\r\nACME" gives the link "Open" and the remainder "ACME".
						int iIndex = strIn.IndexOf('\r');
						if (iIndex > -1)
						{
							str1stSeg = strIn.Substring(0, iIndex);
							str2ndSeg = strIn.Substring(iIndex + 2, strIn.Length - iIndex - 2);
						}
						else str1stSeg = strIn;

						if (str1stSeg.Length > MAX_FETCH_CHARS)
							str1stSeg = Common.CutOff(str1stSeg, MAX_FETCH_CHARS);

						//Desperate not to show blank entries
						if (0 == str1stSeg.Trim().Length)
						{
							// A first line that is empty or only spaces gets a default label, so
							// the link still has text to select.
							str1stSeg = m_StrMgr.GetString(-1, "GEN_FIRST_COLUMN_DEFAULT");
						}

						Link link1 = new Link();
						link1.Text = str1stSeg;
						link1.Wrapping = Wrapping.Wrap;
						// The link opens Details.aspx with the URL-encoded case key.
						link1.NavigateUrl = URL_OPPORTUNITY;

						// The link goes into a left-aligned cell, and the remaining lines of the
						// first column follow as their own rows, rendered as column 1.
						tmpPanel.Controls.Add(MakeLiteralControl("<tr><td align=left>"));
						tmpPanel.Controls.Add(link1);
						DisplayColumnFields(tmpPanel, bIsPhoneInColumn2, bIsEmailInColumn2, str2ndSeg, key, 1);
					}

					//Handle Column3 column data if any
					if (cachedView.Columns.Count > 5)
					{
						string key = row[0].ToString();
						secondColumnData = row[4].ToString();
						// The third column's text (position 4) is rendered right-aligned by
						// passing column 2.
						DisplayColumnFields(tmpPanel, bIsPhoneInColumn3, bIsEmailInColumn3, secondColumnData, key, 2);
					}
				} //End foreach
				tmpPanel.Controls.Add(MakeLiteralControl("</table>"));

				this.bPanel.Controls.Add(tmpPanel);
			}
		}

		/// <summary>
		/// Maps the caller's column code to a zero-based position with (col - 3) / 2, so 3 gives 0
		/// and 5 gives 1. Returns true when the column at that position has any of the three
		/// markers in its text. A list shorter than the position gives false.
		/// </summary>
		private bool GetIsEmailInColumn(Valraria.Data.ColumnList colList, int col)
		{
			int idx = 0;
			bool bIsEmailInColumn = false;
			int colNum = ((col - 3) / 2);

			foreach (Valraria.Data.Column column in colList.Values)
			{
				if (colNum == idx)
				{
					if (((column.Text.Value.IndexOf(@"{U.58850}") > -1) )
						|| ((column.Text.Value.IndexOf(@"{U.58852}") > -1) )
						|| ((column.Text.Value.IndexOf(@"{U.58853}") > -1) ))
					{
						bIsEmailInColumn = true;
						break;
					}
				}
				idx++;
			}
			return bIsEmailInColumn;
		}

		/// <summary>
		/// Uses the same position mapping as GetIsEmailInColumn: code 3 checks the first listed
		/// column and 5 the second. Returns true when that column's text holds any of the markers
		/// {C.Phone1} to {C.Phone4}.
		/// </summary>
		private bool GetIsPhoneInColumn(Valraria.Data.ColumnList colList, int col)
		{
			int idx = 0;
			bool bIsPhoneInColumn = false;
			int colNum = ((col - 3) / 2);

			foreach (Valraria.Data.Column column in colList.Values)
			{
				if (colNum == idx)
				{
					if (((column.Text.Value.IndexOf(@"{C.Phone1}") > -1) )
						|| ((column.Text.Value.IndexOf(@"{C.Phone2}") > -1) )
						|| ((column.Text.Value.IndexOf(@"{C.Phone3}") > -1) )
						|| ((column.Text.Value.IndexOf(@"{C.Phone4}") > -1) ))
					{
						bIsPhoneInColumn = true;
						break;
					}
				}
				idx++;
			}
			return bIsPhoneInColumn;
		}

		private string ExtractEmailAddressAndDescription(string field, ref string phoneDescriptionFront, ref string phoneDescriptionBehind)
		{
			string emailAddress = "";
			bool bDone = false;
			bool bSecondDone = false;
			int idx = field.IndexOf('@');
			int startIdx = idx;
			int endIdx = idx;
			if (idx > -1)
			{
				while (!bDone)
				{
					if ((startIdx > 0) && (field[startIdx - 1] != ' ' && field[startIdx - 1] != '\n')) startIdx--;
					else bDone = true;
				}
				while (!bSecondDone)
				{
					if ((endIdx < field.Length - 1) && (field[endIdx + 1] != ' ' && field[endIdx + 1] != '\r')) endIdx++;
					else bSecondDone = true;
				}
				emailAddress = field.Substring(startIdx, endIdx - startIdx + 1);
				if (startIdx > 0)
					phoneDescriptionFront = field.Substring(0, startIdx);
				if (endIdx < field.Length - 1)
					phoneDescriptionBehind = field.Substring(endIdx + 1, field.Length - endIdx - 1);
			}
			return emailAddress;
		}

		/// <summary>
		/// Starts at the first '(' if there is one, else the first '+', else the first digit. It
		/// then extends over digits, spaces, hyphens, dots and ')'. For example, "Work (555)
		/// 123-4567" starts at '(' and yields "(555) 123-4567" with front "Work ".
		/// </summary>
		private string ExtractPhoneNumberAndDescription(string field, ref string phoneDescriptionFront, ref string phoneDescriptionBehind)
		{
			string phoneNumber = "";
			bool bDone = false;
			int startIdx = -1;
			int endIdx = -1;
			char[] digits = new Char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
			if (field.IndexOf('(') > -1)
				startIdx = field.IndexOf('(');
			else if (field.IndexOf('+') > -1)
				startIdx = field.IndexOf('+');
			else startIdx = field.IndexOfAny(digits);
			if (startIdx > -1)
			{
				endIdx = startIdx;
				while (!bDone)
				{
					if ((endIdx < field.Length - 1) &&
						((field[endIdx + 1] == ' ') || (field[endIdx + 1] == '-') || (field[endIdx + 1] == '.') || (field[endIdx + 1] == ')') || (Char.IsNumber(field, endIdx + 1))))
						endIdx++;
					else bDone = true;
				}//End while
				// A span shorter than 7 characters, separators included, is rejected. For example,
				// "12 34" (5 characters) returns empty, so the caller falls back to email or plain
				// text.
				if ((endIdx - startIdx + 1) < 7)
				{ return phoneNumber; }
				phoneNumber = field.Substring(startIdx, endIdx - startIdx + 1);
				if (startIdx > 0)
					phoneDescriptionFront = field.Substring(0, startIdx);
				if (endIdx < field.Length - 1)
					phoneDescriptionBehind = field.Substring(endIdx + 1, field.Length - endIdx - 1);
			}
			return phoneNumber;
		}//End ExtractPhoneNumberAndDescription

		private System.Web.UI.LiteralControl MakeLiteralControl(string html)
		{
			return new System.Web.UI.LiteralControl(html);
		}

		private Link MakeEmailControl(string sKey, string emailAddress)
		{
			// The case key is wrapped in an Encodable named "key" and passed with the address to
			// UrlManagement.AppointmentWriteEmail to build the link target.
			Encodable tmpEncodable = new Encodable(this, "key", true, sKey);
			Link emailLink = new Link();
			emailLink.Text = emailAddress;
			emailLink.Wrapping = Wrapping.Wrap;
			// BreakAfter false keeps the trailing description text on the same line as the
			// address.
			emailLink.BreakAfter = false;
			emailLink.NavigateUrl = UrlManagement.AppointmentWriteEmail(tmpEncodable, emailAddress);
			return emailLink;
		}

		private System.Web.UI.MobileControls.PhoneCall MakePhoneCallControl(string phoneNumber)
		{
			PhoneCall phoneCall = new PhoneCall();
			// BreakAfter false keeps the trailing description text on the same line as the number.
			phoneCall.BreakAfter = false;
			phoneCall.PhoneNumber = phoneNumber;
			phoneCall.ForeColor = System.Drawing.Color.Blue;
			return phoneCall;
		}

		/// <summary>
		/// Returns false and adds nothing when no number is found, so the caller can try email or
		/// plain text next. Otherwise it writes one table row: the HTML-encoded front text, the
		/// call control, then the encoded trailing text. Column 1 aligns left and any other value
		/// aligns right.
		/// </summary>
		private bool DisplayPhoneNumber(Panel controlPanel, string field, int column)
		{
			bool bDisplayed = false;
			string phoneNumber = "";
			string phoneDescriptionFront = "";
			string phoneDescriptionBehind = "";
			phoneNumber = ExtractPhoneNumberAndDescription(field, ref phoneDescriptionFront, ref phoneDescriptionBehind);
			if (phoneNumber != "")
			{
				bDisplayed = true;
				PhoneCall tempPhoneCall = MakePhoneCallControl(phoneNumber);

				if (column == 1)
					controlPanel.Controls.Add(MakeLiteralControl(string.Format("<tr><td align=left>{0}", this.Server.HtmlEncode(phoneDescriptionFront))));
				else controlPanel.Controls.Add(MakeLiteralControl(string.Format("<tr><td align=right>{0}", this.Server.HtmlEncode(phoneDescriptionFront))));
				controlPanel.Controls.Add(tempPhoneCall);
				controlPanel.Controls.Add(MakeLiteralControl(string.Format("{0}</td></tr>", this.Server.HtmlEncode(phoneDescriptionBehind))));
			}
			return bDisplayed;
		}

		/// <summary>
		/// Works like DisplayPhoneNumber, but with an email link built from the case key. It
		/// returns false and adds nothing when the field has no '@'.
		/// </summary>
		private bool DisplayEmailAddress(Panel controlPanel, string field, string key, int column)
		{
			bool bDisplayed = false;
			string emailAddress = "";
			string emailDescriptionFront = "";
			string emailDescriptionBehind = "";
			emailAddress = ExtractEmailAddressAndDescription(field, ref emailDescriptionFront, ref emailDescriptionBehind);
			if (emailAddress != "")
			{
				bDisplayed = true;
				Link tempEmailLink = MakeEmailControl(key, emailAddress);
				if (column == 1)
					controlPanel.Controls.Add(MakeLiteralControl(string.Format("<tr><td align=left>{0}", this.Server.HtmlEncode(emailDescriptionFront))));
				else controlPanel.Controls.Add(MakeLiteralControl(string.Format("<tr><td align=right>{0}", this.Server.HtmlEncode(emailDescriptionFront))));
				controlPanel.Controls.Add(tempEmailLink);
				controlPanel.Controls.Add(MakeLiteralControl(string.Format("{0}</td></tr>", this.Server.HtmlEncode(emailDescriptionBehind))));
			}
			return bDisplayed;
		}

		/// <summary>
		/// An empty segment produces no row. Any other text is HTML-encoded before it is written,
		/// left-aligned for column 1 and right-aligned otherwise.
		/// </summary>
		private void DisplayText(Panel controlPanel, string field, int column)
		{
			if (field.Length > 0)
			{
				if (column == 1)
					controlPanel.Controls.Add(MakeLiteralControl("<tr><td align=left>"));
				else controlPanel.Controls.Add(MakeLiteralControl("<tr><td align=right>"));
				controlPanel.Controls.Add(MakeLiteralControl(this.Server.HtmlEncode(field)));
				controlPanel.Controls.Add(MakeLiteralControl("</td></tr>"));
			}
		}

		private void DisplayColumnFields(Panel controlPanel, bool IsPhoneNumberDefinedInColumn, bool IsEmailAddressDefinedInColumn, string stringOfFields, string key, int column)
		{
			if (stringOfFields.Length > 0)
			{
				bool phoneDisplayed = false;
				bool emailDisplayed = false;
				string stringOfFieldsSeg = "";
				string stringOfFieldsRestString = "";
				int idx = stringOfFields.IndexOf('\r');
				if (idx > -1)
					stringOfFieldsSeg = stringOfFields.Substring(0, idx);
				else stringOfFieldsSeg = stringOfFields;
				if (IsPhoneNumberDefinedInColumn)
					phoneDisplayed = DisplayPhoneNumber(controlPanel, stringOfFieldsSeg, column);
				if (IsEmailAddressDefinedInColumn && !phoneDisplayed)
					emailDisplayed = DisplayEmailAddress(controlPanel, stringOfFieldsSeg, key, column);
				if (!(phoneDisplayed || emailDisplayed))
					DisplayText(controlPanel, stringOfFieldsSeg, column);
				if (idx > -1)
				{
					// Skips the CR and the character after it. The length is the total minus the
					// segment minus two, so the remainder runs to the end of the string.
					stringOfFieldsRestString = stringOfFields.Substring(idx + 2, stringOfFields.Length - stringOfFieldsSeg.Length - 2);
					DisplayColumnFields(controlPanel, IsPhoneNumberDefinedInColumn, IsEmailAddressDefinedInColumn, stringOfFieldsRestString, key, column);
				}
			}
		}

		/// <summary>
		/// Copies each case into a new list in the same order. The on-screen order comes from the
		/// DataView sort applied later.
		/// </summary>
		private Valraria.Data.CSCaseList SortEntries(Valraria.Data.CSCaseList orig)
		{
			Valraria.Data.CSCaseList retlist = new Valraria.Data.CSCaseList();

			foreach (Valraria.Data.CSCase a in orig)
			{
				retlist.Add(a);
			}

			return retlist;
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before the base OnInit, so designer wiring is in place before
		/// base initialization and Page_Load.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion
	}
}
