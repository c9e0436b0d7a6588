/*
 * Gives ASP.NET pages static helpers built around the page Session: login checks for admin and
 * main pages, portal context and names, the help URL, visitor name and key fields, column setup
 * keys, customer service defaults, sorting culture, config-driven option lists and small client
 * scripts. Most getters first read a Session entry. When the entry is absent they derive the value
 * from web.config AppSettings, or from data-access objects created from Session["maxAb"] with
 * Session["loginString"], and store it back so later calls skip the work. Login must have filled
 * "maxAb", "loginString" and "StringResourceManager" before these helpers run.
 */
using Valraria;
using Valraria.Data;
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;

using System.DirectoryServices;
using System.Security.Principal;
using System.Threading;

using System.Resources;

using Valraria.External.Comparers;

namespace Valraria.External
{
	public partial class ExternalSessionManagement
	{
		//Resources
		private const string CultureForSortingSessionID = "_CultureForSorting";

		/// <summary>
		/// Every member is static, so an instance carries no state of its own; all per-user state
		/// lives in the page Session.
		/// </summary>
		public ExternalSessionManagement()
		{}

		/// <summary>
		/// Returns an empty string whatever page is passed; p is not read.
		/// </summary>
		public static string GetCookiePath(System.Web.UI.Page p)
		{
			String sPath = "";
			return sPath;
		}

		// Handling of session management exceptions will be handled differently in Administration. Since one administrator can
		// log into several different functions, it will be up to the admin to manually restart each application.
		public static string CheckAdminLogin(System.Web.UI.Page p, string sRedirectOnFail)
		{
			// The result is the login string from CheckLogin, which is returned only when the
			// session also carries the admin marker.
			string sRetValue = "";
			// CheckLogin throws on a new session, a missing login or an empty login. With a
			// redirect target the user is sent there. Response.Redirect(string) ends the response
			// by throwing ThreadAbortException, so the lines after it do not run. With an empty
			// target the original exception reaches the caller.
			try
			{
				sRetValue = CheckLogin(p);
			}
			catch (Exception e)
			{
				if (0 != sRedirectOnFail.Length)
				{
					p.Response.Redirect(sRedirectOnFail);
				}
				else
				{
					throw e;
				}
			}
			// Only the presence of "blIsAdminMode" is tested, not its value, so any non-null
			// object in that slot counts as admin mode.
			if (null == p.Session["blIsAdminMode"])
			{
				if (0 != sRedirectOnFail.Length)
				{
					p.Response.Redirect(sRedirectOnFail);
				}
				else
				{
					throw new Exception(((RenvaZa.StrResourceMgr) p.Session["StringResourceManager"]).GetString(-1, "MSG_SESSION_NO_ADMIN_LOGIN"));
				}
			}
			return sRetValue;
		}

		public static string CheckMainLogin(System.Web.UI.Page p, string sRedirectOnFail)
		{
			// This is the mirror of CheckAdminLogin: the same login test, but the session must not
			// carry "blIsAdminMode". An admin session therefore cannot pass this check, and a main
			// session cannot pass the admin one.
			string sRetValue = "";
			try
			{
				sRetValue = CheckLogin(p);
			}
			catch (Exception e)
			{
				if (0 != sRedirectOnFail.Length)
				{
					p.Response.Redirect(sRedirectOnFail);
				}
				else
				{
					throw e;
				}
			}
			// This is the reverse of the admin test: any non-null "blIsAdminMode" entry, whatever
			// its value, rejects the main login.
			if (null != p.Session["blIsAdminMode"])
			{
				if (0 != sRedirectOnFail.Length)
				{
					p.Response.Redirect(sRedirectOnFail);
				}
				else
				{
					throw new Exception(((RenvaZa.StrResourceMgr) p.Session["StringResourceManager"]).GetString(-1, "MSG_SESSION_NO_MAIN_LOGIN"));
				}
			}
			return sRetValue;
		}

		private static string CheckLogin(System.Web.UI.Page p)
		{
			// The checks run in this order: a new session, then a missing login, then an empty
			// login. Each throws UnauthorizedAccessException with a localized message, so callers
			// can tell why the login failed. The returned login string is the credential that
			// every data-access factory call in this class passes on.
			if (p.Session.IsNewSession)
			{
				throw new UnauthorizedAccessException(((RenvaZa.StrResourceMgr) p.Session["StringResourceManager"]).GetString(-1, "MSG_SESSION_NEW"));
			}
			if (p.Session["loginString"] == null)
			{
				throw new UnauthorizedAccessException(((RenvaZa.StrResourceMgr) p.Session["StringResourceManager"]).GetString(-1, "MSG_SESSION_NULL_LOGIN"));
			}
			// CompareTo("") == 0 is true only for the empty string. A login string made only of
			// blanks passes this check.
			if (p.Session["loginString"].ToString().CompareTo("") == 0)
			{
				throw new UnauthorizedAccessException(((RenvaZa.StrResourceMgr) p.Session["StringResourceManager"]).GetString(-1, "MSG_SESSION_EMPTY_LOGIN"));
			}

			return p.Session["loginString"].ToString();
		}

		/// <summary>
		/// Escape closes the window. Enter runs sOnEnter only when it is non-empty; the script
		/// checks key code 13. sOnEnter is inserted as raw script text.
		/// </summary>
		public static void SetupDialogKeypressEvents(System.Web.UI.Page p, string sOnEnter)
		{
			string sScriptBlock;
			sScriptBlock =  "  <script language=\"javascript\">        \r\n";
			sScriptBlock += "\t  document.onkeypress = keyhandler;     \r\n";			
			sScriptBlock += "    function keyhandler(e)                \r\n";
			sScriptBlock += "    {                                     \r\n";
			// The handler reads the key from e.which when document.layers exists, and from
			// window.event.keyCode otherwise. Key code 27 closes the window.
			sScriptBlock += "      if (document.layers)                \r\n";
			sScriptBlock += "        Key = e.which;                    \r\n";
			sScriptBlock += "      else                                \r\n";
			sScriptBlock += "        Key = window.event.keyCode;       \r\n";
			sScriptBlock += "      if (Key == 27)                      \r\n";
			sScriptBlock += "      {                                   \r\n";
			sScriptBlock += "        window.close();                   \r\n";
			sScriptBlock += "      }                                   \r\n";
			// With an empty sOnEnter no Enter branch is written, so the Enter key keeps its normal
			// browser behaviour.
			if (0 < sOnEnter.Length)
			{
				sScriptBlock += "      if (Key == 13)                      \r\n";
				sScriptBlock += "        " + sOnEnter + "                  \r\n";
			}
			sScriptBlock += "    }                                     \r\n";
			sScriptBlock += "  </script>                               \r\n";
			// The block is registered under a fixed key, and the page keeps only the first script
			// registered under a given key. A second call on the same page therefore does not
			// replace the first handler.
			p.RegisterStartupScript("KeypressEventHandling", sScriptBlock);
		}

		// Code to force default to particular button folows...

		private static string GetDefaultButtonScript()
		{
			// DefaultTrap acts only when document.all exists. On key code 13 it cancels the
			// event's default action and clicks the element whose id was passed in.
			string sForceDefaultScript = @"
				<SCRIPT language=javascript>
				function DefaultTrap(btnid, event)
				{
					if (document.all)
					{
						btn = document.getElementById(btnid);
						if (event.keyCode == 13)
						{
							event.returnValue = false;
							event.cancel = true;
							btn.click();
						}
					}
				}
				</SCRIPT>";
			return sForceDefaultScript;
		}

		/// <summary>
		/// The script is registered under one fixed key, so several controls on a page share a
		/// single DefaultTrap function. Each control's onkeydown then passes defaultButton.ID,
		/// which DefaultTrap looks up with getElementById.
		/// </summary>
		public static void SetDefaultButton(System.Web.UI.Page p, TextBox control, ImageButton defaultButton)
		{
			string sForceDefaultScript = GetDefaultButtonScript();
			p.RegisterStartupScript("ForceDefaultToScript", sForceDefaultScript);
			control.Attributes.Add("onkeydown", "DefaultTrap('" + defaultButton.ID + "',event);");
		}
		/// <summary>
		/// Same as the TextBox/ImageButton overload, for a DropDownList that triggers an
		/// ImageButton.
		/// </summary>
		public static void SetDefaultButton(System.Web.UI.Page p, DropDownList control, ImageButton defaultButton)
		{
			string sForceDefaultScript = GetDefaultButtonScript();
			p.RegisterStartupScript("ForceDefaultToScript", sForceDefaultScript);
			control.Attributes.Add("onkeydown", "DefaultTrap('" + defaultButton.ID + "',event);");
		}
		/// <summary>
		/// Same registration and onkeydown wiring, for a TextBox that triggers a plain Button.
		/// </summary>
		public static void SetDefaultButton(System.Web.UI.Page p, TextBox control, Button defaultButton)
		{
			string sForceDefaultScript = GetDefaultButtonScript();
			p.RegisterStartupScript("ForceDefaultToScript", sForceDefaultScript);
			control.Attributes.Add("onkeydown", "DefaultTrap('" + defaultButton.ID + "',event);");
		}
		/// <summary>
		/// Same registration and onkeydown wiring, for a DropDownList that triggers a plain Button.
		/// </summary>
		public static void SetDefaultButton(System.Web.UI.Page p, DropDownList control, Button defaultButton)
		{
			string sForceDefaultScript = GetDefaultButtonScript();
			p.RegisterStartupScript("ForceDefaultToScript", sForceDefaultScript);
			control.Attributes.Add("onkeydown", "DefaultTrap('" + defaultButton.ID + "',event);");
		}

		public static bool ResetGridIfTimedOut(System.Web.UI.Page p)
		{
			// Returns true only when CheckMainLogin fails. The empty redirect argument makes
			// CheckMainLogin throw instead of redirecting, so the failure lands in the catch
			// below.
			Boolean bTimedOut = false;

			try
			{
				string sLoginString = ExternalSessionManagement.CheckMainLogin(p, "");
			}
			catch (Exception e)
			{
				// On failure the dialog asks its caller to resubmit: the script submits the
				// AmTemplate form reached through window.dialogArguments. Any exception, including
				// a missing admin marker mismatch, takes this path.
				p.RegisterStartupScript("Bla", "<Script Language=javascript>window.dialogArguments.AmTemplate.submit();</script>");
				bTimedOut = true;
			}

			return bTimedOut;
		}

		public static string GetFullPageUrl(System.Web.UI.Page p, string sRelativePathFromBase)
		{
			// sFullPath is empty at this point, so the base is always read from
			// Session["urlBase"], which must be set. Otherwise ToString on null throws.
			string sFullPath = "";
			if (0 == sFullPath.Length)
			{
				sFullPath = p.Session["urlBase"].ToString() + "/";
			}
			// Slashes are trimmed from both ends of the relative part so that exactly one
			// separator joins it to the base. For example, base "/portal" and "/Help/x.htm/" give
			// "/portal/Help/x.htm".
			return sFullPath + sRelativePathFromBase.Trim("/".ToCharArray());
		}

		// Returns the URL for help. If the string is non-empty, the help is turned on.
		// If it is empty, then... there is no help.
		public static string GetHelpURL(System.Web.UI.Page p)
		{
			string sHelpURL = "";
			// A missing "helpAlternativeUrl" makes ToString throw on null. The empty catch then
			// leaves sHelpURL empty, so the context-based fallback below runs.
			try
			{
				sHelpURL = p.Session["helpAlternativeUrl"].ToString();
			}
			catch (Exception e)
			{
			}
			// The fallback reads Session["_context"] directly, so that entry must exist. Contexts
			// other than the two known ones leave the URL empty.
			if (0 == sHelpURL.Length)
			{
				// No alternate help page has been supplied, so look for one specific to the CRM product.
				if (0 == p.Session["_context"].ToString().CompareTo("MA_PARTNER"))
				{
					sHelpURL = GetFullPageUrl(p, "Help/MA_PARTNER/MaWebPart.htm");
				}
				else if (0 == p.Session["_context"].ToString().CompareTo("MA_CUSTOMER"))
				{
					sHelpURL = GetFullPageUrl(p, "Help/MA_CUSTOMER/MaWebCust.htm");
				}
			}
			// Wipe out help URL if help is turned off.
			if (!Boolean.Parse(p.Session["helpVisible"].ToString()))
			{
				// "helpVisible" must hold text that Boolean.Parse accepts ("true" or "false", any
				// case). A missing or other value makes this method throw rather than default.
				sHelpURL = "";
			}
			return sHelpURL;
		}

		public static bool OkToIncludeImportanceStarsInPortal(System.Web.UI.Page p)
		{
			// The setting must parse as a boolean. When the entry is missing or unparsable the
			// result is true, so only an explicit "false" hides the stars.
			Boolean bRetVal = false;
			try
			{
				bRetVal = Boolean.Parse(p.Session["okToIncludeImportanceStarsInPortal"].ToString());
			}
			catch (Exception e)
			{
				bRetVal = true;
			}
			return bRetVal;
		}

		public static string GetUserIdLine(System.Web.UI.Page p)
		{
			string sUser = "";
			// Both names are HTML-encoded before they are wrapped in markup. Either getter may run
			// a data read and cache its result in the session the first time.
			sUser = "<font color=#004b8c>" + p.Server.HtmlEncode(GetPortalUserClassName(p)) + ": </font>" + "<b>" + p.Server.HtmlEncode(GetCurrentUserFullName(p)) + "</b> ";

			return sUser;
		}

		public static string GetHtmlStarValue(System.Web.UI.Page p, int i)
		{
			// Emits one image tag per unit of i, so i = 3 gives three tags in a row, and i <= 0
			// gives an empty string. The star URL is built once, outside the loop.
			string s = "";
			string t = GetFullPageUrl(p, "Images/Star.gif");
			for (int j = 0; j < i; j++)
			{
				s += "<img src=\"" + t + "\" border=\"0\"></img>";
			}
			return s;
		}

		public static void GetCurrentUserKeyFields(System.Web.UI.Page p, out string sClientId, out string sContactNumber)
		{
			// Both out values start empty, so a failed or empty lookup yields two empty strings.
			sClientId = "";
			sContactNumber = "";
			try
			{
				// Missing cache entries make ToString throw on null, which triggers the fetch. If
				// only "visitorCNO" is missing, sClientId has already been set, and the fetch then
				// overwrites both values.
				sClientId = p.Session["visitorCID"].ToString();
				sContactNumber = p.Session["visitorCNO"].ToString();
			}
			catch (Exception e)
			{
				// Not cached, so need to fetch.
				AbEntryAccess abAccess = ((AddressBookMaster) p.Session["maxAb"]).CreateAbEntryAccess(p.Session["loginString"].ToString());
				// The visitor entry is read with a KEY search on Session["visitorKey"]. If no
				// entry comes back, nothing is cached, so the next call tries the read again.
				AbEntryList lstAbs = abAccess.ReadList("KEY(\"" + p.Session["visitorKey"].ToString() + "\")", 1);
				// Only the first entry is used. Both values are cached together, so later calls
				// are served from the session.
				foreach (AbEntry abent in lstAbs)
				{
					sClientId = abent.ClientId.ToString();
					sContactNumber = abent.ContactNumber.ToString();
					p.Session["visitorCID"] = sClientId;
					p.Session["visitorCNO"] = sContactNumber;
					break; // Only need the first (and only selected) one...
				}
			}
		}

		public static bool IsValidEmailAddress(string sEmailAddress)
		{
			// Rules enforced: an '@' that is not the first character, and exactly one '@'. There
			// must be a '.' after the '@' with at least one character between them, and no "..".
			// The text after the last '.' must be 1 to 3 characters. A null argument throws.
			bool bIsValid = false;
			
			int iAtPos = sEmailAddress.IndexOf("@");
			if (iAtPos > 0)
			{
				int iDotPosAfterAt = sEmailAddress.IndexOf(".",iAtPos);
				if (iDotPosAfterAt > iAtPos + 1)
				{
					int iDomainLength = sEmailAddress.Length - sEmailAddress.LastIndexOf(".") - 1;
					if (iDomainLength >= 1 && iDomainLength <= 3 && -1 == sEmailAddress.IndexOf("..") && sEmailAddress.LastIndexOf("@") == iAtPos)
					{
						bIsValid = true;
					}
				}
			}
			return bIsValid;
		}

		public static string GetCurrentUserFullName(System.Web.UI.Page p)
		{
			// The name comes from the "visitorFullName" cache, or is built from the visitor's
			// address book entry and then cached.
			string sFullName = "";
			try
			{
				sFullName = p.Session["visitorFullName"].ToString();
			}
			catch (Exception e)
			{
				AbEntryAccess abAccess = ((AddressBookMaster) p.Session["maxAb"]).CreateAbEntryAccess(p.Session["loginString"].ToString());
				AbEntryList lstAbs = abAccess.ReadList("KEY(\"" + p.Session["visitorKey"].ToString() + "\")", 1);
				foreach (AbEntry abent in lstAbs)
				{
					// The exact runtime type name is compared, so an entry whose type is a
					// subclass of these three matches none of the branches. sFullName then stays
					// empty and becomes "Unknown".
					if (0 == abent.GetType().ToString().CompareTo("Valraria.Data.Company"))
					{
						Company comp = (Company) abent;
						sFullName = comp.CompanyName.ToString();
					}
					if (0 == abent.GetType().ToString().CompareTo("Valraria.Data.Individual"))
					{
						Individual indi = (Individual) abent;
						// For people the name is assembled as MrMs, first, middle and last name. A
						// single-letter first or middle name gets a period, so "J" becomes "J.",
						// as in "Mr J.  Smith" before the space cleanup below.
						sFullName = indi.MrMs.ToString();
						sFullName += " ";
						sFullName += indi.FirstName.ToString();
						if (1 == indi.FirstName.ToString().Length)
						{
							sFullName += ".";
						}
						sFullName += " ";
						sFullName += indi.MiddleName.ToString();
						if (1 == indi.MiddleName.ToString().Length)
						{
							sFullName += ".";
						}
						sFullName += " ";
						sFullName += indi.LastName.ToString();
					}
					if (0 == abent.GetType().ToString().CompareTo("Valraria.Data.Contact"))
					{
						Contact cont = (Contact) abent;
						sFullName = cont.MrMs.ToString();
						sFullName += " ";
						sFullName += cont.FirstName.ToString();
						if (1 == cont.FirstName.ToString().Length)
						{
							sFullName += ".";
						}
						sFullName += " ";
						sFullName += cont.MiddleName.ToString();
						if (1 == cont.MiddleName.ToString().Length)
						{
							sFullName += ".";
						}
						sFullName += " ";
						sFullName += cont.LastName.ToString();
					}
					// A single pass replaces each pair of spaces with one, and Trim removes the
					// edges. For an empty MrMs and an empty middle name, " Ann  Lee" becomes " Ann
					// Lee" and then "Ann Lee".
					sFullName = sFullName.Replace("  "," ");
					sFullName = sFullName.Trim();

					// An entry that produced no text gets "Unknown". That value is cached, so the
					// entry is not read again this session.
					if (0 == sFullName.Length)
					{
						sFullName = "Unknown";
					}

					// The cache is written only when an entry was found. With no entry the method
					// returns "" and the next call repeats the read.
					p.Session["visitorFullName"] = sFullName;

					break; // Only need the first (and only selected) one...
				}
			}
			return sFullName;
		}

		public static bool IsSessionVariableTrue(System.Web.UI.Page p, string sSessionVar)
		{
			// Only a stored bool true gives true. A missing entry fails the unboxing with
			// NullReferenceException, and a non-bool entry with InvalidCastException. Both cases
			// return false, and, unlike GetSessionVariableBool, nothing is written back.
			bool bRetVal = false;
			try
			{
				if ((bool) p.Session[sSessionVar])
				{
					bRetVal = true;
				}
			}
			catch (Exception e)
			{
				// Not in the session cache, so...
			}
			return bRetVal;
		}

		public static string GetPortalName(System.Web.UI.Page p)
		{
			string sName = "";
			// GetPortalContext redirects to the error page for an unknown context. The else branch
			// below is reached only if that redirect does not end the request.
			string sContext = GetPortalContext(p);
			if (0 == sContext.CompareTo("MA_PARTNER"))
			{
				sName = Resources.Internal.GEN_PARTNER_TITLE;
			}
			else if (0 == sContext.CompareTo("MA_CUSTOMER"))
			{
				sName = Resources.Internal.GEN_CUSTOMER_TITLE;
			}
			else
			{
				// Report error about unkndown context name...
			}
			// The short portal name is cached once as the text before the first space of the
			// title; for example, "Alpha Portal" stores "Alpha". The title must contain a space,
			// because a -1 from IndexOf makes Substring throw.
			if(p.Session["_portalName"]== null)
				p.Session["_portalName"] = sName.Substring(0,sName.IndexOf(' '));
			return sName;
		}

		public static string GetPortalUserClassName(System.Web.UI.Page p)
		{
			// This is a cache-or-compute lookup. The class name comes from the session, or else
			// from the context's default name in the string resources.
			string sUserClassName = GetSessionVariableString(p, "_portalUserClassName","");
			if (0 == sUserClassName.Length)
			{
				// The user class name isn't in the session, so...
				string sContext = GetPortalContext(p);

				if (0 == sContext.CompareTo("MA_PARTNER"))
				{
					sUserClassName = ((RenvaZa.StrResourceMgr) p.Session["StringResourceManager"]).GetString(-1, "GEN_DefaultNamePartner");
				}
				else if (0 == sContext.CompareTo("MA_CUSTOMER"))
				{
					sUserClassName = ((RenvaZa.StrResourceMgr) p.Session["StringResourceManager"]).GetString(-1, "GEN_DefaultNameCustomer");
				}
				else
				{
					// Report error about unknown context name...
				}
				// Set the session variable.
				p.Session["_portalUserClassName"] = sUserClassName;
			}
			return sUserClassName;
		}

		//Returns List of CS Key Fields
		public static OptionList GetKeyFieldListListForCSCases(System.Web.UI.Page p)
		{
			// The result is the subset of case key-field options whose integer key is listed in
			// the portal's CustomerService/KeyFieldListSettings config value. ApplicationCode is
			// the extended context.
			OptionList optionlist = new OptionList();

			//Read ConfigSetting table to find out which KeyFields are needed for this Portal
			string sKeyFieldSettings = "";

			ConfigSettingAccess conSetAccess = ((AddressBookMaster)p.Session["maxAb"]).CreateConfigSettingAccess(p.Session["loginString"].ToString());
			ConfigSettingList conSetList = conSetAccess.ReadList("AND(EQ(ApplicationCode,\"" + GetPortalExtendedContext(p) + "\"),EQ(TaskCode,CustomerService),EQ(KeyCode,KeyFieldListSettings))");
			if(0 < conSetList.Count)
			{
				String sKeyFields = conSetList.Item(0).StringValue.ToString();
				// The list is normalised so every key is wrapped in commas. For example, " 12, 7
				// ,3," becomes "12,7,3," after removing spaces, then "12,7,3" after the edge trim,
				// then ",12,7,3,". A search for ",2," then cannot match inside "12". Only the
				// first config row is used.
				sKeyFieldSettings = "," + sKeyFields.Replace(" ","").Trim(", ".ToCharArray()) + ",";
			}
			else
			{
				// With no config row the settings string is empty, so no key matches and the
				// method returns an empty list.
				sKeyFieldSettings = "";
			}

			//Read total list of possible Cs Keyfields using OptionAccess
			OptionAccess optAccess = ((AddressBookMaster)p.Session["maxAb"]).CreateOptionAccess(p.Session["loginString"].ToString());
			CSCaseAccess csAccess = ((AddressBookMaster)p.Session["maxAb"]).CreateCSCaseAccess(p.Session["loginString"].ToString());
			// The portal culture string is set on the case access before the candidate options are
			// read.
			csAccess.SetObjectCulture(MaxData.GetPortalCultureString(p));
			OptionList CStempList = csAccess.ReadKeyFieldListList(new CSCase());
			foreach(Option option in CStempList)
			{
				try
				{
					// An option whose value does not convert to an int throws here. The empty
					// catch skips that option, and the rest are still examined.
					int key = optAccess.KeyFieldListKeyToInt(option.FieldValue);
					if(-1 < sKeyFieldSettings.IndexOf("," + key.ToString() + ","))
					{
						optionlist.Add(option);
					}
				}
				catch(Exception ex)
				{}
			}

			return optionlist;
		}

		//Returns List of BOTH Company and Lead Key Fields for Companies
		public static OptionList GetKeyFieldListListForCompanies(System.Web.UI.Page p, bool bLead)
		{
			// Type code 1 selects Company in GetKeyFieldListListForAbEntries; bLead selects the
			// lead variant.
			return(GetKeyFieldListListForAbEntries(p,1,bLead));
		}

		//Returns List of BOTH Individual and Lead Key Fields for Individuals
		public static OptionList GetKeyFieldListListForIndividuals(System.Web.UI.Page p, bool bLead)
		{
			// Type code 2 selects Individual; bLead selects the lead variant.
			return(GetKeyFieldListListForAbEntries(p,2,bLead));
		}

		//Returns List of BOTH Contact and Lead Key Fields for Contacts
		public static OptionList GetKeyFieldListListForContacts(System.Web.UI.Page p, bool bLead)
		{
			// Type code 3 selects Contact; bLead selects the lead variant.
			return(GetKeyFieldListListForAbEntries(p,3,bLead));
		}

		//iType 1 = Companies, 2 = Individuals, 3 = Contacts
		private static OptionList GetKeyFieldListListForAbEntries(System.Web.UI.Page p, int iType, bool bLead)
		{
			// Filters key-field options the same way as the case version, but reads the setting
			// under TaskCode Leads. An iType outside 1 to 3 returns an empty list before any read
			// is made.
			OptionList optionlist = new OptionList();

			//Read ConfigSetting table to find out which KeyFields are needed for this Portal
			string sKeyFieldSettings = "";

			ConfigSettingAccess conSetAccess = ((AddressBookMaster)p.Session["maxAb"]).CreateConfigSettingAccess(p.Session["loginString"].ToString());
			string sConfigKey = "";
			switch(iType)
			{
				case 1:
					sConfigKey = "Company";
					break;
				case 2:
					sConfigKey = "Individual";
					break;
				case 3:
					sConfigKey = "Contact";
					break;
				default:
					return optionlist;
			}
			if(bLead)
			{
				sConfigKey += "Lead";
			}
			// The KeyCode is built from the type name plus an optional "Lead". For example, iType
			// 2 with bLead gives "KeyFieldListIndividualLead", and iType 1 without it gives
			// "KeyFieldListCompany".
			ConfigSettingList conSetList = conSetAccess.ReadList("AND(EQ(ApplicationCode,\"" + GetPortalExtendedContext(p) + "\"),EQ(TaskCode,Leads),EQ(KeyCode,KeyFieldList" + sConfigKey + "))");
			if(0 < conSetList.Count)
			{
				String sKeyFields = conSetList.Item(0).StringValue.ToString();
				sKeyFieldSettings = "," + sKeyFields.Replace(" ","").Trim(", ".ToCharArray()) + ",";
			}
			else
			{
				sKeyFieldSettings = "";
			}

			//Read total list of possible Ab Keyfields using OptionAccess
			OptionAccess optAccess = ((AddressBookMaster)p.Session["maxAb"]).CreateOptionAccess(p.Session["loginString"].ToString());
			AbEntryAccess abAccess = ((AddressBookMaster)p.Session["maxAb"]).CreateAbEntryAccess(p.Session["loginString"].ToString());
			OptionList abTemplist = null;
			switch(iType)
			{
				case 1:
					Valraria.Data.Company comp = new Valraria.Data.Company();
					// A fresh entry of the chosen type is passed to ReadKeyFieldListList as a
					// template. For leads its LeadStatus is set to 1 first.
					if (bLead) comp.LeadStatus.Value = 1;
					abTemplist = abAccess.ReadKeyFieldListList(comp);
				break;
				case 2:
					Valraria.Data.Individual indi = new Valraria.Data.Individual();
					if (bLead) indi.LeadStatus.Value = 1;
					abTemplist = abAccess.ReadKeyFieldListList(indi);
				break;
				case 3:
					Valraria.Data.Contact cont = new Valraria.Data.Contact();
					if (bLead) cont.LeadStatus.Value = 1;
					abTemplist = abAccess.ReadKeyFieldListList(cont);
				break;
				default:
					return optionlist;
			}
			// This is the same comma-wrapped membership test as in the case version. Options that
			// fail to convert are skipped.
			foreach(Option option in abTemplist)
			{
				try
				{
					int key = optAccess.KeyFieldListKeyToInt(option.FieldValue);
					if(-1 < sKeyFieldSettings.IndexOf("," + key.ToString() + ","))
					{
						optionlist.Add(option);
					}
				}
				catch(Exception ex)
				{}
			}

			return optionlist;
		}


		//Returns List of Opp Key Fields
		public static OptionList GetKeyFieldListListForOpportunities(System.Web.UI.Page p)
		{
			// Keeps the opportunity key-field options whose keys appear in the
			// Opportunities/KeyFieldListSettings config value for the extended context.
			OptionList optionlist = new OptionList();

			//Read ConfigSetting table to find out which KeyFields are needed for this Portal
			string sKeyFieldSettings = "";

			ConfigSettingAccess conSetAccess = ((AddressBookMaster)p.Session["maxAb"]).CreateConfigSettingAccess(p.Session["loginString"].ToString());
			ConfigSettingList conSetList = conSetAccess.ReadList("AND(EQ(ApplicationCode,\"" + GetPortalExtendedContext(p) + "\"),EQ(TaskCode,Opportunities),EQ(KeyCode,KeyFieldListSettings))");
            if (0 < conSetList.Count)
			{
				String sKeyFields = conSetList.Item(0).StringValue.ToString();
				sKeyFieldSettings = "," + sKeyFields.Replace(" ","").Trim(", ".ToCharArray()) + ",";
			}
			else
			{
				sKeyFieldSettings = "";
			}

			//Read total list of possible Opp Keyfields using OptionAccess
			OptionAccess optAccess = ((AddressBookMaster)p.Session["maxAb"]).CreateOptionAccess(p.Session["loginString"].ToString());
			OpportunityAccess oppAccess = ((AddressBookMaster)p.Session["maxAb"]).CreateOpportunityAccess(p.Session["loginString"].ToString());
			OptionList oppTemplist = oppAccess.ReadKeyFieldListList(new Opportunity());
			foreach(Option option in oppTemplist)
			{
				try
				{
					int key = optAccess.KeyFieldListKeyToInt(option.FieldValue);
					if(-1 < sKeyFieldSettings.IndexOf("," + key.ToString() + ","))
					{
						optionlist.Add(option);
					}
				}
				catch(Exception ex)
				{}
			}

			return optionlist;
		}

		//Returns List of Strategies for Opportunities
		public static OptionList GetStrategyListForOpportunities(System.Web.UI.Page p)
		{
			// Same filter pattern for opportunity strategies, using the
			// Opportunities/StrategySettings value. Keys are converted with
			// OpportunityStrategyKeyToInt.
			OptionList optionlist = new OptionList();

			//Read ConfigSetting table to find out which Strategies are needed for this Portal
			string sStrategySettings = "";

			ConfigSettingAccess conSetAccess = ((AddressBookMaster)p.Session["maxAb"]).CreateConfigSettingAccess(p.Session["loginString"].ToString());
			ConfigSettingList conSetList = conSetAccess.ReadList("AND(EQ(ApplicationCode,\"" + GetPortalExtendedContext(p) + "\"),EQ(TaskCode,Opportunities),EQ(KeyCode,StrategySettings))");
			if(0 < conSetList.Count)
			{
				String sStrategies = conSetList.Item(0).StringValue.ToString();
				sStrategySettings = "," + sStrategies.Replace(" ","").Trim(", ".ToCharArray()) + ",";
			}
			else
			{
				sStrategySettings = "";
			}

			//Read total list of possible Opp Strategies using OpportunityAccess
			OptionAccess optAccess = ((AddressBookMaster)p.Session["maxAb"]).CreateOptionAccess(p.Session["loginString"].ToString());
			OpportunityAccess oppAccess = ((AddressBookMaster)p.Session["maxAb"]).CreateOpportunityAccess(p.Session["loginString"].ToString());
			OptionList oppTemplist = oppAccess.ReadLibraryOpportunityStrategyList(false,true);
			foreach(Option option in oppTemplist)
			{
				try
				{
					int key = optAccess.OpportunityStrategyKeyToInt(option.FieldValue);
					if(-1 < sStrategySettings.IndexOf("," + key.ToString() + ","))
					{
						optionlist.Add(option);
					}
				}
				catch(Exception ex)
				{}
			}

			return optionlist;
		}

		//Returns List of Possible SalesTeams for Opportunities
		public static OptionList GetSalesTeamListForOpportunities(System.Web.UI.Page p)
		{
			// Same filter pattern for sales teams, using the Opportunities/SalesTeamSettings
			// value. Keys are converted with SalesTeamKeyToInt.
			OptionList optionlist = new OptionList();

			//Read ConfigSetting table to find out which SalesTeams are needed for this Portal
			string sSalesTeamSettings = "";

			ConfigSettingAccess conSetAccess = ((AddressBookMaster)p.Session["maxAb"]).CreateConfigSettingAccess(p.Session["loginString"].ToString());
			ConfigSettingList conSetList = conSetAccess.ReadList("AND(EQ(ApplicationCode,\"" + GetPortalExtendedContext(p) + "\"),EQ(TaskCode,Opportunities),EQ(KeyCode,SalesTeamSettings))");
			if(0 < conSetList.Count)
			{
				String sSalesTeams = conSetList.Item(0).StringValue.ToString();
				sSalesTeamSettings = "," + sSalesTeams.Replace(" ","").Trim(", ".ToCharArray()) + ",";
			}
			else
			{
				sSalesTeamSettings = "";
			}

			//Read total list of possible SalesTeams using OpportunityAccess
			OptionAccess optAccess = ((AddressBookMaster)p.Session["maxAb"]).CreateOptionAccess(p.Session["loginString"].ToString());
			OpportunityAccess oppAccess = ((AddressBookMaster)p.Session["maxAb"]).CreateOpportunityAccess(p.Session["loginString"].ToString());
			OptionList oppTemplist = oppAccess.ReadSalesTeamList();
			foreach(Option option in oppTemplist)
			{
				try
				{
					int key = optAccess.SalesTeamKeyToInt(option.FieldValue);
					if(-1 < sSalesTeamSettings.IndexOf("," + key.ToString() + ","))
					{
						optionlist.Add(option);
					}
				}
				catch(Exception ex)
				{}
			}

			return optionlist;
		}

		// Pic up this base string from a config setting (don't allow this to be retrieved without overrides in the config
		// file because it represents a base that shouldn't be visible to the client). This base will be ANDed to the front of
		// every search string.
		public static string ApplyBaseToCsCaseSearchString(System.Web.UI.Page p, string sSearchString)
		{
			// The cases work out as follows. With no base configured, the input comes back
			// unchanged. With a base and a non-empty input, the result is Search.AND(input, base).
			// With a base and an empty input, the base alone is returned.
			string sCompleteSearchString = sSearchString;
			string sBaseSearchString = "";

			try
			{
				// A missing AppSettings key returns null, so ToString throws. The catch treats
				// that the same as an empty base.
				sBaseSearchString = System.Configuration.ConfigurationSettings.AppSettings["CustomerServiceBaseSearchString"].ToString();
			}
			catch (Exception e)
			{
				// The config parameter is not available.
				sBaseSearchString = "";
			}
			if (0 < sBaseSearchString.Length)
			{
				if (0 < sCompleteSearchString.Length)
				{
					sCompleteSearchString = Search.AND(sCompleteSearchString, sBaseSearchString);
				}
				else
				{
					sCompleteSearchString = sBaseSearchString;
				}
			}
			return sCompleteSearchString;
		}

		public static string GetAbEntryColumnSetupKey(System.Web.UI.Page p)
		{
			// Each wrapper passes the object type, its session cache key, its web.config key and a
			// "USERID/NAME" default for the shared lookup.
			return GetColumnSetupKey(p, "AbEntry", "externalAbEntryColumnSetup", "AddressBookColumnSetup", "MASTER/*Default Address Book View");
		}

		public static string GetOpportunityColumnSetupKey(System.Web.UI.Page p)
		{
			return GetColumnSetupKey(p, "Opportunity", "externalOpportunityColumnSetup", "OpportunityColumnSetup", "MASTER/*Default Opportunity View");
		}

		public static string GetCSCaseColumnSetupKey(System.Web.UI.Page p)
		{
			return GetColumnSetupKey(p, "CSCase", "externalCSCaseColumnSetup", "CustomerServiceColumnSetup", "MASTER/*Default Customer Service View");
		}

		private static string GetColumnSetupKey(System.Web.UI.Page p, string sObjectName, string sSessionKey, string sAppSettingsKey, string sDefaultSetting)
		{
			// This user id is used when the configured name has no "/" after its first character.
			string sDefaultUserId = "MASTER";
			string sColumnSetupKey = "";
			try
			{
				// A cached key is used as is. Only an empty value triggers the lookup below.
				sColumnSetupKey = GetSessionVariableString(p, sSessionKey, "");
			}
			catch
			{
				sColumnSetupKey = "";
			}
			if (0 == sColumnSetupKey.Length)
			{
				// The column setup key isn't in the session, so...
				string sUsersCompleteName = sDefaultSetting.ToUpper();
				// A missing AppSettings key makes ToUpper throw on null, and the catch falls back
				// to the default. Both paths are uppercased, so the name comparison below ignores
				// case.
				try
				{
					sUsersCompleteName = ConfigurationSettings.AppSettings[sAppSettingsKey].ToUpper();
				}
				catch (Exception e)
				{
					sUsersCompleteName = sDefaultSetting.ToUpper();
				}
				int iPos = sUsersCompleteName.IndexOf("/");
				string sUserId = "";
				string sUserName = "";
				if (0 < iPos)
				{
					sUserId = sUsersCompleteName.Substring(0, iPos);
					sUserName = sUsersCompleteName.Substring(iPos + 1, sUsersCompleteName.Length - iPos - 1);
				}
				else
				{
					sUserId = sDefaultUserId;
					sUserName = sUsersCompleteName.TrimStart("/".ToCharArray());
				}
				sUserId = sUserId.ToUpper();

				// Now use this to match an user id and key in the user's column setup list and make that the cached key.
				string sLoginString = p.Session["loginString"].ToString();
				AddressBookMaster abmaster =  (AddressBookMaster) p.Session["maxAb"];

				if (0 < sUserId.Length && 0 < sUserName.Length)
				{
					ColumnSetupAccess csa = abmaster.CreateColumnSetupAccess(sLoginString);
					ColumnSetupList lscs = new ColumnSetupList();
					// Company, Individual and Contact share the AbEntry list. An object name not
					// listed here leaves lscs empty, so the key stays empty.
					if (sObjectName.CompareTo("AbEntry") == 0 ||
						sObjectName.CompareTo("Company") == 0 ||
						sObjectName.CompareTo("Individual") == 0 ||
						0 == sObjectName.CompareTo("Contact"))
					{
						lscs = csa.ReadList("AND(EQ(ColumnSetupType,AbEntry),EQ(VisibilityCheck,false))",0);
					}
					else if (0 == sObjectName.CompareTo("Opportunity"))
					{
						lscs = csa.ReadList("AND(EQ(ColumnSetupType,Opportunity),EQ(VisibilityCheck,false))",0);
					}
					else if (0 == sObjectName.CompareTo("CSCase"))
					{
						lscs = csa.ReadCSCaseColumnSetupList();
					}
					else if (0 == sObjectName.CompareTo("Campaign"))
					{
						lscs = csa.ReadCampaignColumnSetupList();
					}

					string sAlternateColumnSetupKey = "";

					Valraria.Data.UserAccess ua = abmaster.CreateUserAccess(sLoginString);
					OptionAccess oa = abmaster.CreateOptionAccess(sLoginString);

					// The loop does not stop at the first match, so the last qualifying setup in
					// the list wins in both cases. An exact match needs the name to match and the
					// owner key to map to sUserId. The fallback is a setup with that name and no
					// owner.
					foreach (ColumnSetup cs in lscs)
					{
						if (cs.Name.Value.ToUpper().CompareTo(sUserName) == 0 && 0 == cs.Owner.Value.Length)
						{
							sAlternateColumnSetupKey = cs.Key;
						}
						if (0 == cs.Name.Value.ToUpper().CompareTo(sUserName))
						{
							if (0 == OptionAccess.UserOrGroupKeyToId(cs.Owner.Value).CompareTo(sUserId))
							{
								sColumnSetupKey = cs.Key;
							}
						}
					}
					// If an exact match wasn't found, use the alternate answer. (This attempts to compensate
					// for the names being case sensitive while the web.config is hand editted...)
					if (0 == sColumnSetupKey.Length)
					{
						sColumnSetupKey = sAlternateColumnSetupKey;
					}
				}
			}
			// The key is stored even when it is empty. An empty cached value has length 0, so an
			// unmatched lookup is repeated on every call.
			p.Session[sSessionKey] = sColumnSetupKey;
			return sColumnSetupKey;
		}

		public static string GetPortalContext(System.Web.UI.Page p)
		{
			String sContext = "";
			try
			{
				// web.config must define "Context". The default argument is evaluated before the
				// session is read, so a missing key throws even when "_context" is cached, and the
				// method ends in the error redirect.
				sContext = GetSessionVariableString(p, "_context", ConfigurationSettings.AppSettings["Context"].ToUpper());
			}
			catch
			{
				sContext = "";
			}
			// Only "MA_PARTNER" and "MA_CUSTOMER" are accepted. Any other value stores a localized
			// message and LoginAdmin.aspx as the error login page, then redirects to Error.aspx. A
			// valid value is written back to "_context".
			if (0 != sContext.CompareTo("MA_PARTNER") && 0 != sContext.CompareTo("MA_CUSTOMER"))
			{
				String sMessage = ((RenvaZa.StrResourceMgr) p.Session["StringResourceManager"]).GetString(-1, "MSG_LoginErrorBadContext");
				p.Session["lastErrorException"] = sMessage;
				p.Session["errorLoginPage"] = "LoginAdmin.aspx";
				p.Response.Redirect("Error.aspx");
			}
			else
			{
				p.Session["_context"] = sContext;
			}
			return sContext;
		}
		public static string GetPortalSubContext(System.Web.UI.Page p)
		{
			// web.config must define "SubContext". ToUpper on a missing key throws here, and
			// nothing catches it.
			return GetSessionVariableString(p, "_subcontext", ConfigurationSettings.AppSettings["SubContext"].ToUpper());
		}
		public static string GetPortalExtendedContext(System.Web.UI.Page p)
		{
			// The two parts are joined with no separator, for example "MA_PARTNER" followed by the
			// subcontext. The key-field and option filters above use this as the ApplicationCode.
			return ExternalSessionManagement.GetPortalContext(p) + ExternalSessionManagement.GetPortalSubContext(p);
		}

		public static string GetErrorLoginPage(System.Web.UI.Page p)
		{
			// Falls back to Default.aspx when no error page has been recorded in the session.
			return GetSessionVariableString(p, "errorLoginPage", "Default.aspx");
		}

		// MA API functions needs User Key while the web.config provides a User ID, so the following functions
		// handle the translation...
		public static string GetEventsCalendarUser(System.Web.UI.Page p)
		{
			// The calendar user is the first user whose UserId is MASTER. Its key is cached. When
			// no such user exists the result is empty and nothing is cached, so the read is
			// repeated on every call.
			string sCalendarUserKey = GetSessionVariableString(p, "eventsCalendarUser", "");
			if (0 == sCalendarUserKey.Length)
			{
				// The user key for the calendar isn't in the session, so...
				Valraria.Data.UserAccess ua = ((AddressBookMaster)p.Session["maxAb"]).CreateUserAccess(p.Session["loginString"].ToString());
				UserList lsu = ua.ReadList("EQ(UserId,\"MASTER\")", 0);
				IEnumerator iter = lsu.GetEnumerator();
				if (iter.MoveNext())
				{
					sCalendarUserKey = ((User)iter.Current).Key;
					// Set the session variable.
					p.Session["eventsCalendarUser"] = sCalendarUserKey.ToString();
				}
			}
			return sCalendarUserKey;
		}
		public static int GetCustomerServiceInitialQueue(System.Web.UI.Page p)
		{
			int iCustomerServiceInitialQueue = 0;
			// A missing entry defaults to "0", and text that Convert.ToInt32 cannot parse also
			// gives 0.
			string sCustomerServiceInitialQueue = GetSessionVariableString(p, "customerServiceInitialQueue", "0");
			try
			{
				iCustomerServiceInitialQueue = Convert.ToInt32(sCustomerServiceInitialQueue);
			}
			catch
			{
				iCustomerServiceInitialQueue = 0;
			}
			return iCustomerServiceInitialQueue;
		}
		public static int GetCustomerServiceInitialOrigin(System.Web.UI.Page p)
		{
			int iCustomerServiceInitialOrigin = 0;
			// Same parsing as the initial queue: missing or non-numeric values give 0.
			string sCustomerServiceInitialOrigin = GetSessionVariableString(p, "customerServiceInitialOrigin", "0");
			try
			{
				iCustomerServiceInitialOrigin = Convert.ToInt32(sCustomerServiceInitialOrigin);
			}
			catch
			{
				iCustomerServiceInitialOrigin = 0;
			}
			return iCustomerServiceInitialOrigin;
		}
		public static string GetCustomerServiceInitialAssignedTo(System.Web.UI.Page p)
		{
			string sCustomerServiceInitialAssignedToKey = "";
			// The session holds a user ID, which is turned into a user key through
			// MaxData.GetUserKeyByID. An empty ID, or any failure during the lookup, returns "".
			string sCustomerServiceInitialAssignedToID = GetSessionVariableString(p, "customerServiceInitialAssignedTo", "");
			try
			{
				if (0 < sCustomerServiceInitialAssignedToID.Length)
				{
					Valraria.Data.UserAccess ua = ((AddressBookMaster)p.Session["maxAb"]).CreateUserAccess(p.Session["loginString"].ToString());
					sCustomerServiceInitialAssignedToKey = MaxData.GetUserKeyByID(p, ua, sCustomerServiceInitialAssignedToID);
				}
			}
			catch
			{
				sCustomerServiceInitialAssignedToKey = "";
			}
			return sCustomerServiceInitialAssignedToKey;
		}
		public static string GetCustomerServiceInitialOwner(System.Web.UI.Page p)
		{
			string sCustomerServiceInitialOwnerKey = "";
			// Same ID-to-key translation as the assigned-to getter, with the same empty result on
			// an empty ID or any failure.
			string sCustomerServiceInitialOwnerID = GetSessionVariableString(p, "customerServiceInitialOwner", "");
			try
			{
				if (0 < sCustomerServiceInitialOwnerID.Length)
				{
					Valraria.Data.UserAccess ua = ((AddressBookMaster)p.Session["maxAb"]).CreateUserAccess(p.Session["loginString"].ToString());
					sCustomerServiceInitialOwnerKey = MaxData.GetUserKeyByID(p, ua, sCustomerServiceInitialOwnerID);
				}
			}
			catch
			{
				sCustomerServiceInitialOwnerKey = "";
			}
			return sCustomerServiceInitialOwnerKey;
		}
		public static int GetCustomerServiceInitialStatus(System.Web.UI.Page p)
		{
			// 57999 is the fixed default. It is used both when the entry is missing and when the
			// stored text does not parse.
			int iStatus = 57999;
			string sStatus = GetSessionVariableString(p, "customerServiceInitialStatus", "57999");
			try
			{
				iStatus = Convert.ToInt32(sStatus);
			}
			catch
			{
				iStatus = 57999;
			}
			return iStatus;
		}
		public static string GetCustomerServiceNoteCategory(System.Web.UI.Page p)
		{
			// This getter and the ones after it return the raw session string, or "" when the
			// entry is absent. Nothing is converted or cached.
			return GetSessionVariableString(p, "customerServiceNoteCategory", "");
		}
		public static string GetCustomerServiceDocCategory(System.Web.UI.Page p)
		{
			return GetSessionVariableString(p, "customerServiceDocCategory", "");
		}
		public static string GetOpportunityNoteCategory(System.Web.UI.Page p)
		{
			return GetSessionVariableString(p, "opportunityNoteCategory", "");
		}
		public static string GetOpportunityDocCategory(System.Web.UI.Page p)
		{
			return GetSessionVariableString(p, "opportunityDocCategory", "");
		}
		public static string GetOpportunityDefaultTeamId(System.Web.UI.Page p)
		{
			return GetSessionVariableString(p, "opportunityDefaultTeam", "");
		}
		public static string GetOpportunityDefaultTeamLeaderId(System.Web.UI.Page p)
		{
			return GetSessionVariableString(p, "opportunityDefaultTeamLeader", "");
		}
		public static string GetAbEntryNoteCategory(System.Web.UI.Page p)
		{
			return GetSessionVariableString(p, "abentryNoteCategory", "");
		}
		public static string GetAbEntryDocCategory(System.Web.UI.Page p)
		{
			return GetSessionVariableString(p, "abentryDocCategory", "");
		}
		// The following functions prepare strings for passing information to JS
		// routines as arguments, and retrieving them back when the JS functions call
		// new pages...
		public static string EncodeJS(System.Web.UI.Page p, string s)
		{
			string sRetVal = "";
			// Apostrophes are swapped for a fixed marker before URL-encoding, so the result can
			// sit inside a single-quoted script string. Only inputs that do not already contain
			// the marker come back unchanged through DecodeJS.
			sRetVal = p.Server.UrlEncode(s.Replace("'", "hd@tu^de27sgb4"));
			return sRetVal;
		}
		public static string DecodeJS(System.Web.UI.Page p, string s)
		{
			string sRetVal = "";
			// The steps run in the reverse order to EncodeJS: first URL-decode, which restores the
			// marker's escaped characters, then turn the marker back into apostrophes.
			sRetVal = p.Server.UrlDecode(s);
			sRetVal = sRetVal.Replace("hd@tu^de27sgb4", "'");
			return sRetVal;
		}
		// Reads a string UDF settings for opportunities.
		public static string GetOpportunityUdfSettings(System.Web.UI.Page p)
		{
			// This is a raw session read with an empty default.
			return GetSessionVariableString(p, "opportunityUdfSettings", "");
		}

		// A central place to get session variables and check their existance at the same time...

		public static string GetSessionVariableString(System.Web.UI.Page p, string sVariable, string sDefault)
		{
			string sRetVal = "";
			// The null check comes before ToString, so a missing entry returns the default instead
			// of throwing. The default is not stored.
			if (null != p.Session[sVariable])
			{
				sRetVal = p.Session[sVariable].ToString();
			}
			else
			{
				sRetVal = sDefault;
			}
			return sRetVal;
		}

		public static bool GetSessionVariableBool(System.Web.UI.Page p, string sVariable, bool bDefault)
		{
			// A missing entry fails the unboxing and a non-bool entry fails the cast, and both
			// keep bDefault. The value is then always written back, so a default or a replaced
			// non-bool entry stays in the session from then on.
			bool bRetVal = bDefault;
			try
			{
				bRetVal = (bool) p.Session[sVariable];
			}
			catch (Exception e)
			{
				// Not in the session cache, so...
			}
			p.Session[sVariable] = bRetVal;

			return bRetVal;
		}

		public static int GetInterestsTypeId(System.Web.UI.Page p)
		{
			// Each known context maps to a fixed type id. Any other context gives 0, although
			// GetPortalContext redirects to the error page for such contexts first.
			int iInterestTypeId = 0;
			string sContext = ExternalSessionManagement.GetPortalContext(p);
			if (0 == sContext.CompareTo("MA_PARTNER"))
			{
				iInterestTypeId = 57996;
			}
			else if (0 == sContext.CompareTo("MA_CUSTOMER"))
			{
				iInterestTypeId = 57995;
			}
			return iInterestTypeId;
		}

		public static void SetCultureForSorting(System.Web.UI.Page p, object lcid)
		{
			try
			{
				// lcid must be a string. "as String" turns any other object into null, and
				// int.Parse(null) throws. That case, and non-numeric text, store the current
				// thread culture's LCID instead; for example, "42" stores the int 42.
				p.Session[CultureForSortingSessionID] = int.Parse(lcid as String);
			}
			catch
			{
				p.Session[CultureForSortingSessionID] = Thread.CurrentThread.CurrentCulture.LCID;
			}
		}

		public static int GetCultureForSorting(System.Web.UI.Page p)
		{
			try
			{
				// The stored value must be a boxed int. A missing entry fails the unboxing, and
				// the current thread culture's LCID is returned without being stored.
				return (int) p.Session[CultureForSortingSessionID];
			}
			catch
			{
				return Thread.CurrentThread.CurrentCulture.LCID;
			}
		}

		// Routines to determine on which module the user is performing searches, mainly so
		// the filter selections can go to the appropriate "more filters" pages..
		public static bool IsCurrentPageOpportunity(System.Web.UI.Page p)
		{
			// Shortcut id 0 is Opportunity, 1 Lead, 2 Event, 3 News, 4 Case and 5 KBase. A missing
			// id gives -1, so all six checks return false.
			return (0 == GetCurrentPageId(p));
		}
		public static bool IsCurrentPageLead(System.Web.UI.Page p)
		{
			return (1 == GetCurrentPageId(p));
		}
		public static bool IsCurrentPageEvent(System.Web.UI.Page p)
		{
			return (2 == GetCurrentPageId(p));
		}
		public static bool IsCurrentPageNews(System.Web.UI.Page p)
		{
			return (3 == GetCurrentPageId(p));
		}
		public static bool IsCurrentPageCase(System.Web.UI.Page p)
		{
			return (4 == GetCurrentPageId(p));
		}
		public static bool IsCurrentPageKBase(System.Web.UI.Page p)
		{
			return (5 == GetCurrentPageId(p));
		}

		public static int GetCurrentPageId(System.Web.UI.Page p)
		{
			int iPageId = -1;
			try
			{
				// A missing "_selectedShortcut" makes ToString throw, and non-numeric text makes
				// int.Parse throw. Both give -1.
				iPageId = int.Parse(p.Session["_selectedShortcut"].ToString());
			}
			catch (System.Exception ex)
			{
				iPageId = -1;
			}
			return iPageId;
		}

		// Helpers to assist in taking values from the DataRow and converting the proper way into the
		// Custom CS Case Wizard config structure...
		private static void SetConfigValueFromFile(DataRow oRow, ref string ConfigField, string sFieldName)
		{
			// The field keeps its previous value when the column is missing (the DataRow indexer
			// throws), when the cell is DBNull, or when conversion fails. The explicit throw on
			// DBNull sends that case to the same restore.
			string sOldValue = ConfigField;
			try
			{
				if (System.DBNull.Value != oRow[sFieldName])
				{
					ConfigField = oRow[sFieldName].ToString();
				}
				else
				{
					throw new Exception();
				}
			}
			catch (Exception e)
			{
				ConfigField = sOldValue;
			}
		}
		/// <summary>
		/// Same keep-on-failure rule. bool.Parse accepts "true" or "false" in any case and rejects
		/// anything else, leaving the old value.
		/// </summary>
		private static void SetConfigValueFromFile(DataRow oRow, ref bool ConfigField, string sFieldName)
		{
			bool bOldValue = ConfigField;
			try
			{
				if (System.DBNull.Value != oRow[sFieldName])
				{
					ConfigField = bool.Parse(oRow[sFieldName].ToString());
				}
				else
				{
					throw new Exception();
				}
			}
			catch (Exception e)
			{
				ConfigField = bOldValue;
			}
		}
		/// <summary>
		/// Same keep-on-failure rule. Text that int.Parse rejects leaves the field as it was.
		/// </summary>
		private static void SetConfigValueFromFile(DataRow oRow, ref int ConfigField, string sFieldName)
		{
			int iOldValue = ConfigField;
			try
			{
				if (System.DBNull.Value != oRow[sFieldName])
				{
					ConfigField = int.Parse(oRow[sFieldName].ToString());
				}
				else
				{
					throw new Exception();
				}
			}
			catch (Exception e)
			{
				ConfigField = iOldValue;
			}
		}

		public static ArrayList LoadCustomCaseWizardData(System.Web.UI.Page p)
		{
			// The result lists the wizards read so far. If the file, the "CSCaseWizard" table or
			// the DataSet read fails, the outer catch returns what has been collected, which may
			// be an empty list.
			System.Collections.ArrayList alWizards = new ArrayList();
			try
			{
				string sFileName = p.Request.PhysicalApplicationPath + "/config/customcscasewizards.xml";	// This is the best I've got - in /config/customcscasewizards.xml
				System.Data.DataSet ds = new System.Data.DataSet("CustomCSCaseWizards");
				ds.ReadXml(sFileName);
				foreach (DataRow oRow in ds.Tables["CSCaseWizard"].Rows)
				{
					try
					{
						// A row needs a non-empty Id and MenuOption to be used. A DBNull cell
						// turns into "" and so fails the check, while a missing column throws and
						// the row is skipped.
						if (0 < oRow["Id"].ToString().Length &&
							0 < oRow["MenuOption"].ToString().Length
							)
						{
							// Add a good entry...
							CustomCSCaseWizard cw = new CustomCSCaseWizard((RenvaZa.StrResourceMgr) p.Session["StringResourceManager"]);
							// Each setter overwrites the constructor's value only when the row
							// holds a usable value for that column. Other fields keep the wizard's
							// own defaults.
							SetConfigValueFromFile(oRow, ref cw.Id, "Id");
							SetConfigValueFromFile(oRow, ref cw.MenuOption, "MenuOption");
							SetConfigValueFromFile(oRow, ref cw.DefaultOrigin, "DefaultOrigin");
							SetConfigValueFromFile(oRow, ref cw.DefaultType, "DefaultType");
							SetConfigValueFromFile(oRow, ref cw.DefaultProduct, "DefaultProduct");
							SetConfigValueFromFile(oRow, ref cw.DefaultCategory, "DefaultCategory");
							SetConfigValueFromFile(oRow, ref cw.DefaultPriority, "DefaultPriority");
							SetConfigValueFromFile(oRow, ref cw.DefaultSeverity, "DefaultSeverity");
							SetConfigValueFromFile(oRow, ref cw.DefaultAssignedTo, "DefaultAssignedTo");
							SetConfigValueFromFile(oRow, ref cw.DefaultOwner, "DefaultOwner");
							SetConfigValueFromFile(oRow, ref cw.DefaultQueue, "DefaultQueue");
							SetConfigValueFromFile(oRow, ref cw.ShowOrigin, "ShowOrigin");
							SetConfigValueFromFile(oRow, ref cw.ShowType, "ShowType");
							SetConfigValueFromFile(oRow, ref cw.ShowProduct, "ShowProduct");
							SetConfigValueFromFile(oRow, ref cw.ShowCategory, "ShowCategory");
							SetConfigValueFromFile(oRow, ref cw.ShowPriority, "ShowPriority");
							SetConfigValueFromFile(oRow, ref cw.ShowSeverity, "ShowSeverity");
							SetConfigValueFromFile(oRow, ref cw.MandatoryOrigin, "MandatoryOrigin");
							SetConfigValueFromFile(oRow, ref cw.MandatoryType, "MandatoryType");
							SetConfigValueFromFile(oRow, ref cw.MandatoryProduct, "MandatoryProduct");
							SetConfigValueFromFile(oRow, ref cw.MandatoryCategory, "MandatoryCategory");
							SetConfigValueFromFile(oRow, ref cw.OriginPrompt, "OriginPrompt");
							SetConfigValueFromFile(oRow, ref cw.TypePrompt, "TypePrompt");
							SetConfigValueFromFile(oRow, ref cw.ProductPrompt, "ProductPrompt");
							SetConfigValueFromFile(oRow, ref cw.CategoryPrompt, "CategoryPrompt");
							SetConfigValueFromFile(oRow, ref cw.PriorityPrompt, "PriorityPrompt");
							SetConfigValueFromFile(oRow, ref cw.SeverityPrompt, "SeverityPrompt");
							SetConfigValueFromFile(oRow, ref cw.SubjectPrompt, "SubjectPrompt");
							SetConfigValueFromFile(oRow, ref cw.UdfPrompt1, "UdfPrompt1");
							SetConfigValueFromFile(oRow, ref cw.UdfTypeId1, "UdfTypeId1");
							SetConfigValueFromFile(oRow, ref cw.MandatoryUdf1, "MandatoryUdf1");
							SetConfigValueFromFile(oRow, ref cw.DefaultUdf1, "DefaultUdf1");
							SetConfigValueFromFile(oRow, ref cw.UdfPrompt2, "UdfPrompt2");
							SetConfigValueFromFile(oRow, ref cw.UdfTypeId2, "UdfTypeId2");
							SetConfigValueFromFile(oRow, ref cw.MandatoryUdf2, "MandatoryUdf2");
							SetConfigValueFromFile(oRow, ref cw.DefaultUdf2, "DefaultUdf2");
							SetConfigValueFromFile(oRow, ref cw.UdfPrompt3, "UdfPrompt3");
							SetConfigValueFromFile(oRow, ref cw.UdfTypeId3, "UdfTypeId3");
							SetConfigValueFromFile(oRow, ref cw.MandatoryUdf3, "MandatoryUdf3");
							SetConfigValueFromFile(oRow, ref cw.DefaultUdf3, "DefaultUdf3");
							SetConfigValueFromFile(oRow, ref cw.DescriptionPrompt1, "DescriptionPrompt1");
							SetConfigValueFromFile(oRow, ref cw.DescriptionPrompt2, "DescriptionPrompt2");
							SetConfigValueFromFile(oRow, ref cw.HeaderStep1, "HeaderStep1");
							SetConfigValueFromFile(oRow, ref cw.HeaderStep2, "HeaderStep2");
							SetConfigValueFromFile(oRow, ref cw.HeaderStep3, "HeaderStep3");
							alWizards.Add(cw);
						}
					}
					catch (Exception e)
					{
					}
				}
			}
			catch
			{
			}
			return alWizards;
		}

		public static void SortOptionList(ref OptionList oOptionList)
		{
			// The items are copied out, sorted with OptionsComparer, then written back into the
			// same list object after Clear. The order is whatever that comparer defines.
			// ArrayList.Sort is not stable, so items that compare equal may change their relative
			// order.
			ArrayList lb = new ArrayList(oOptionList.Count);
			foreach(Option b in oOptionList)
			{
				lb.Add(b);
			}         
			lb.Sort(new OptionsComparer());

			oOptionList.Clear();

			foreach (object o in lb)
			{
				oOptionList.Add((Option) o);
			};
		}

		/// <summary>
		/// These are the InternalGroupId values that grant admin or config rights, one pair per
		/// portal context.
		/// </summary>
		private static string GroupNameAdminCustomer = ".C_ADM.00";
		private static string GroupNameAdminPartner = ".P_ADM.00";
		private static string GroupNameConfigCustomer = ".C_CFG.00";
		private static string GroupNameConfigPartner = ".P_CFG.00";

		public static bool AssertAccessGroupMembership(System.Web.UI.Page p, bool bCheckConfigRight, bool bCheckAdminRight)
		{
			// The result is true when a requested right is held. If both rights are requested,
			// either one is enough; for example, a user in only the config group passes a call
			// that asks for both.
			bool bAccessGranted = false;
			bool bConfigAccess = false, bAdminAccess = false;

			// This routine is only doing admin or config checks, so return true if none is requested
			if (!bCheckConfigRight && !bCheckAdminRight)
				return true;

			try
			{
				// Reading the groups needs "maxAb", "loginString", "currentUser" and "_context" in
				// the session. Any failure, including a missing entry, denies access.
				Valraria.Data.UserAccess ua = ((AddressBookMaster)p.Session["maxAb"]).CreateUserAccess(p.Session["loginString"].ToString());
				GroupList gl = ua.ReadGroupList((User)p.Session["currentUser"]);
				string sContext = p.Session["_context"].ToString().ToUpper();

				// Only the groups of the current context are checked. An unknown context sets
				// neither flag, so access is denied.
				foreach (Valraria.Data.Group g in gl)
				{
					if (0 == sContext.CompareTo("MA_PARTNER"))
					{
						if (0 == g.InternalGroupId.ToString().CompareTo(GroupNameAdminPartner))
							bAdminAccess = true;
						if (0 == g.InternalGroupId.ToString().CompareTo(GroupNameConfigPartner))
							bConfigAccess = true;
					}
					else if (0 == sContext.CompareTo("MA_CUSTOMER"))
					{
						if (0 == g.InternalGroupId.ToString().CompareTo(GroupNameAdminCustomer))
							bAdminAccess = true;
						if (0 == g.InternalGroupId.ToString().CompareTo(GroupNameConfigCustomer))
							bConfigAccess = true;
					}
				}
			}
			catch
			{
				// If we could not read the group list of the current user, deny access
				return false;
			}

			// A right that is held but not requested does not count. For example, an admin-only
			// member calling with only bCheckConfigRight set gets false.
			if (bCheckConfigRight && bConfigAccess)
				bAccessGranted = true;
			else if (bCheckAdminRight && bAdminAccess)
				bAccessGranted = true;

			return bAccessGranted;
		}
	}
}
