using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;

namespace Valraria.Employee
{
	/// <summary>
	/// The helpers over the data library that the dialogs use (as the external portal's MaxData has them).
	/// </summary>
	public partial class MaxData
	{
		/// <summary>
		/// The user with this key, or null when there is none.
		/// </summary>
		public static User GetUserByKey(UserAccess uAccess, string UserKey)
		{
			UserList userList = uAccess.ReadList(Search.KEY(UserKey));
			return userList.Count > 0 ? userList[0] : null;
		}

		/// <summary>
		/// The user id of the user with this key (kept in the session); a deleted user's composed name when there is none.
		/// </summary>
		public static string GetUserIDByKey(Page p, UserAccess uAccess, string UserKey)
		{
			string SessionName = "__SessionUserID_" + UserKey;
			if (p.Session[SessionName] != null)
				return (string)p.Session[SessionName];
			try
			{
				UserList userList = uAccess.ReadList(Search.KEY(UserKey));
				if (userList.Count > 0)
				{
					string result = userList[0].UserId.Value;
					p.Session.Add(SessionName, result);
					return result;
				}
				return Valraria.Data.User.ComposeDeletedUserDisplayName(UserKey);
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// The display name of the user with this key (kept in the session); "(deleted)" names for users no longer there.
		/// </summary>
		public static string GetUserDisplayNameByKey(Page p, UserAccess uAccess, string UserKey)
		{
			string UserID = GetUserIDByKey(p, uAccess, UserKey);
			string SessionName = "__SessionDisplayName_" + UserID;
			if (p.Session[SessionName] != null)
				return (string)p.Session[SessionName];
			string result;
			try
			{
				UserList userList = uAccess.ReadList(Search.EQ("UserId", UserID));
				if (userList.Count > 0)
					result = userList[0].DisplayName;
				else if (!string.IsNullOrEmpty(UserID))
					result = UserID + " (deleted)";
				else
					result = "";
			}
			catch
			{
				result = "";
			}
			p.Session.Add(SessionName, result);
			return result;
		}

		public static string ParseDateTimeToMxDate(DateTime date)
		{
			return date.ToString(MXDATE_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
		}

		public static void BindOptionList(ListControl listControl, OptionList optList)
		{
			if (optList != null && optList.Count > 0)
			{
				listControl.DataSource = optList;
				listControl.DataValueField = "FieldValue";
				listControl.DataTextField = "DisplayValue";
				listControl.DataBind();
			}
		}

		/// <summary>
		/// Lets the text box take only a number with decimals (checked in the browser).
		/// </summary>
		public static void RestrictInputForDouble(TextBox textBox)
		{
			textBox.Attributes.Add("onkeypress", "return (event.keyCode >= 48 && event.keyCode <= 57) || event.keyCode == 46 || event.keyCode == 44 || event.keyCode == 45;");
		}

		/// <summary>
		/// The customer-service representatives and managers, each once, sorted by name.
		/// </summary>
		public static OptionList ReadCSManagersAndRepresentativesList(Page p, CSCaseAccess cscAccess)
		{
			OptionList csManAndRepList = cscAccess.ReadCSRepresentativesList();
			foreach (Option manItem in cscAccess.ReadCSManagersList())
			{
				bool found = false;
				foreach (Option item in csManAndRepList)
					if (item.FieldValue == manItem.FieldValue) { found = true; break; }
				if (!found)
					csManAndRepList.Add(manItem);
			}
			System.Collections.ArrayList list = new System.Collections.ArrayList(csManAndRepList);
			list.Sort(new Valraria.Employee.Comparers.OptionsComparer());
			OptionList sorted = new OptionList();
			foreach (Option o in list)
				sorted.Add(o);
			return sorted;
		}
	}
}
