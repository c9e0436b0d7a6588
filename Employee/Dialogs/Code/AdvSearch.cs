using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Employee.Dialogs;
using Valraria.Web;

namespace Valraria.Employee
{
	/// <summary>What a field is (MaxField.Type), in RenvaZa.MaxFieldType's numbers.</summary>
	public enum eMaxField
	{
		USERDEF = RenvaZa.MaxFieldType.UDF,
		PROFILE = RenvaZa.MaxFieldType.SimpleTable
	}

	/// <summary>The data types of a user-defined field (UdfDefinition.DataType) that the value-set dialog treats apart.</summary>
	public enum eMaxDataType
	{
		TABLE = UdfDefinition.dtTABLE
	}

	public partial class Search
	{
		public static String LIKE(String field, int value)
		{
			return LIKE(field, value.ToString());
		}

		/// <summary>
		/// The lead condition of the selected item (0 not leads, 1 all entries, 2 leads, 3 the
		/// user's leads); "" for all entries or no selection.
		/// </summary>
		public static String GetLeadsSearchString(RadioButtonList rbList, String UserID)
		{
			if (rbList == null || rbList.SelectedIndex < 0)
				return "";
			switch (rbList.SelectedIndex)
			{
				case 0:
					return EQ("LeadStatus", "0");
				case 2:
					return EQ("LeadStatus", "1");
				case 3:
					return AND(EQ("LeadStatus", "1"), EQ("AccountManager", UserID));
			}
			return "";
		}

		/// <summary>
		/// The list's new search string: the new search added to the current one (OR), the current
		/// one narrowed by it (AND), or the new one in its place, as the option (ModifyCurrentListItems) says.
		/// </summary>
		public static String ApplyModifyCurrentListOption(Page page, String currentSearchString, String newSearchString, int option)
		{
			switch ((SessionVars.ModifyCurrentListItems)option)
			{
				case SessionVars.ModifyCurrentListItems.Add:
					return OR(currentSearchString, newSearchString);
				case SessionVars.ModifyCurrentListItems.Narrow:
					return AND(currentSearchString, newSearchString);
			}
			return newSearchString;
		}
	}

	/// <summary>
	/// Builds the search string of the advanced search's rows (ValueSets) with the data library's
	/// search-string builder.
	/// </summary>
	public class AdvancedSearch
	{
		private readonly MaxDataContainer m_Container;

		public AdvancedSearch(MaxDataContainer container)
		{
			m_Container = container;
		}

		/// <summary>
		/// All rows (bMatchAll) or one of them; each row all or one of its values, as its
		/// DoMatchAll says. No rows give the empty "AND()" (or "OR()").
		/// </summary>
		public string ConstructFieldsSearchString(bool bMatchAll, ArrayList valueSets)
		{
			List<string> rows = new List<string>();
			if (valueSets != null)
				foreach (ValueSet vs in valueSets)
					rows.Add(ProcessValueSet(vs));
			rows.RemoveAll(r => r.Length == 0);
			if (rows.Count == 0)
				return bMatchAll ? "AND()" : "OR()";
			return bMatchAll ? MxSearchString.MakeAND(rows.ToArray()) : MxSearchString.MakeOR(rows.ToArray());
		}

		private static string ProcessValueSet(ValueSet vs)
		{
			string field = vs.FieldCodeClean;
			List<string> conditions = new List<string>();
			foreach (ValueRange vr in vs.Values)
			{
				string from = HttpUtility.HtmlDecode(vr.NonQuotedFrom);
				string to = HttpUtility.HtmlDecode(vr.NonQuotedTo);
				if (string.Compare(to, MxSearchString.NoValueAssignedCode, true) == 0)
					conditions.Add(Equal(vs, field, MxSearchString.NoValueAssignedCode));
				else if (vs.IsTable || vs.IsAbEntryKey)
					// The stored value (an option's code, an entry's key) is To; From is what the list shows.
					conditions.Add(Equal(vs, field, to.Length > 0 ? to : from));
				else if (vs.IsDate)
					conditions.Add(Range(vs, field, MxDate(from), MxDate(to.Length > 0 ? to : from)));
				else if (vs.IsRange || to.Length > 0)
					conditions.Add(Range(vs, field, from, to));
				else if (vs.NoLike || vs.IsNumeric)
					conditions.Add(Equal(vs, field, from));
				else
					conditions.Add(vs.IsEqual ? MxSearchString.MakeLIKE(field, from.Replace("*", "%") + "%") : MxSearchString.MakeNLIKE(field, from.Replace("*", "%") + "%"));
			}
			return vs.DoMatchAll ? MxSearchString.MakeAND(conditions.ToArray()) : MxSearchString.MakeOR(conditions.ToArray());
		}

		private static string Equal(ValueSet vs, string field, string value)
		{
			return vs.IsEqual ? MxSearchString.MakeEQ(field, value) : MxSearchString.MakeNEQ(field, value);
		}

		private static string Range(ValueSet vs, string field, string from, string to)
		{
			return vs.IsEqual ? MxSearchString.MakeRANGE(field, from, to) : MxSearchString.MakeNRANGE(field, from, to);
		}

		/// <summary>A date as the user typed it (the page's culture) in the stored form; other text as it is.</summary>
		private static string MxDate(string text)
		{
			DateTime date;
			return DateTime.TryParse(text, out date) ? date.ToString("yyyy-MM-dd") : text;
		}
	}

	/// <summary>
	/// The last advanced search of an owner type, kept in the session: its rows (ValueSets) and its
	/// options (SearchSettings) as the dialog's lists' selected indexes.
	/// </summary>
	public class LastSearchStorage
	{
		/// <summary>SearchConditions' index: 0 all rows must match, 1 one of them.</summary>
		public int MatchAllCondition;
		/// <summary>Whether each "find matching" item (entry types, opportunity statuses) is checked.</summary>
		public object[] FindMatching;
		/// <summary>ModifyCurrentListOptions' index (SessionVars.ModifyCurrentListItems).</summary>
		public int MCLCondition;
		/// <summary>LeadConditions' index; -1 for none.</summary>
		public int LeadCondition;

		private readonly HttpSessionState m_Session;
		private readonly string m_OwnerType;

		public LastSearchStorage(Page page, string ownerType)
		{
			m_Session = page.Session;
			m_OwnerType = ownerType;
			MatchAllCondition = 0;
			FindMatching = FindMatchingSlots(null);
			MCLCondition = (int)SessionVars.ModifyCurrentListItems.Replace;
			LeadCondition = 1;
			SearchSettings settings = m_Session[SettingsTag] as SearchSettings;
			if (settings != null)
				settings.GetSettings(ref MatchAllCondition, ref FindMatching, ref MCLCondition, ref LeadCondition);
		}

		/// <summary>Whether rows of a search of this owner type were saved.</summary>
		public bool IsSet
		{
			get { return m_Session[ValuesTag] != null; }
		}

		public void SaveSearchSettings(int iMatchAll, object[] findMatching, int iModifyCurrentList, int iLeadCondition)
		{
			MatchAllCondition = iMatchAll;
			FindMatching = FindMatchingSlots(findMatching);
			MCLCondition = iModifyCurrentList;
			LeadCondition = iLeadCondition;
			SearchSettings settings = new SearchSettings();
			settings.SetSettings(MatchAllCondition, FindMatching, MCLCondition, LeadCondition);
			m_Session[SettingsTag] = settings;
		}

		/// <summary>The options as the dialog's lists show them; a list not given (null) saves none.</summary>
		public void SaveSearchSettings(RadioButtonList searchConditions, RadioButtonList modifyCurrentList, CheckBoxList findMatching, RadioButtonList leadConditions)
		{
			List<object> matching = new List<object>();
			if (findMatching != null)
				foreach (ListItem item in findMatching.Items)
					matching.Add(item.Selected);
			SaveSearchSettings(searchConditions.SelectedIndex, matching.ToArray(), modifyCurrentList.SelectedIndex, leadConditions == null ? -1 : leadConditions.SelectedIndex);
		}

		public void SaveSearchValues(ArrayList valueSets)
		{
			m_Session[ValuesTag] = new ArrayList(valueSets ?? new ArrayList());
		}

		public ArrayList GetSearchValues()
		{
			ArrayList values = m_Session[ValuesTag] as ArrayList;
			return values == null ? new ArrayList() : new ArrayList(values);
		}

		public void SetMatchAllCondition(RadioButtonList searchConditions)
		{
			Select(searchConditions, MatchAllCondition);
		}

		/// <summary>Narrow, when it is disabled, gives Replace.</summary>
		public void SetModifyCurrentList(RadioButtonList modifyCurrentList, bool isNarrowDisabled)
		{
			int option = MCLCondition;
			if (isNarrowDisabled && option == (int)SessionVars.ModifyCurrentListItems.Narrow)
				option = (int)SessionVars.ModifyCurrentListItems.Replace;
			Select(modifyCurrentList, option);
		}

		public void SetLeadCondition(RadioButtonList leadConditions)
		{
			Select(leadConditions, LeadCondition);
		}

		public void SetFindMatching(CheckBoxList findMatching)
		{
			for (int i = 0; i < findMatching.Items.Count && i < FindMatching.Length; i++)
				findMatching.Items[i].Selected = FindMatching[i] is bool && (bool)FindMatching[i];
		}

		private static void Select(ListControl list, int index)
		{
			if (index >= 0 && index < list.Items.Count)
				list.SelectedIndex = index;
		}

		/// <summary>
		/// The flags given, filled up with false to the number the search catalog keeps for the
		/// owner type (3 entry types, 6 opportunity statuses).
		/// </summary>
		private object[] FindMatchingSlots(object[] given)
		{
			int slots = m_OwnerType == "ABENTRY" ? 3 : m_OwnerType == "OPPORTUNITY" ? 6 : 0;
			object[] flags = new object[Math.Max(slots, given == null ? 0 : given.Length)];
			for (int i = 0; i < flags.Length; i++)
				flags[i] = given != null && i < given.Length && given[i] is bool && (bool)given[i];
			return flags;
		}

		private string SettingsTag
		{
			get { return "__lastSearchSettings_" + m_OwnerType; }
		}

		private string ValuesTag
		{
			get { return "__lastSearchValues_" + m_OwnerType; }
		}
	}

	public partial class ValueSet
	{
		public bool IsDate;
		public bool NoLike;
		public bool IsNumeric;
		/// <summary>A field with an option list (a basic one, or a UDF of the table type): its values are codes.</summary>
		public bool IsTable;

		private void InitKind(MaxField maxField)
		{
			IsDate = maxField.IsDate;
			NoLike = maxField.NoLike;
			IsNumeric = maxField.IsNumeric;
			IsTable = maxField.Type == (int)eMaxField.PROFILE
				|| (maxField.Definition != null && maxField.Definition.DataType == (int)eMaxDataType.TABLE);
		}

		/// <summary>
		/// The row as the advanced search lists it: "Field = a OR b" ("&lt;&gt;" when not equal),
		/// cut to 80 characters and "...".
		/// </summary>
		public string BuildListItem()
		{
			string value = FieldName + (IsEqual ? " = " : " <> ");
			for (int i = 0; i < Count; i++)
			{
				ValueRange range = (ValueRange)Values[i];
				value += (IsTable || IsAbEntryKey) ? Convert.ToString(range.From) : range.DisplayString();
				if (i < Count - 1)
					value += DoMatchAll ? " AND " : " OR ";
			}
			return value.Length > 80 ? value.Substring(0, 80) + "..." : value;
		}
	}

	public partial class ValueRange
	{
		public const string DisplaySeparator = " TO ";
		public const char ValueSeparator = '|';

		/// <summary>Whether the range has an upper end (To holds more than quotes).</summary>
		public bool IsToSet()
		{
			return NonQuotedTo.Length > 0;
		}

		public string DisplayString()
		{
			return IsToSet() ? From + DisplaySeparator + To : Convert.ToString(From);
		}

		/// <summary>"From|To", or From alone: the form a list item's value keeps the range in.</summary>
		public string ValueString()
		{
			return IsToSet() ? From + ValueSeparator.ToString() + To : Convert.ToString(From);
		}

		/// <summary>Reads From and To back from a ValueString (split at the first '|').</summary>
		public void ResolveValue(string valueString)
		{
			string[] parts = (valueString ?? "").Split(new char[] { ValueSeparator }, 2);
			From = parts[0];
			To = parts.Length > 1 ? parts[1] : "";
		}
	}
}

namespace Valraria.Employee.Dialogs
{
	/// <summary>The kinds of MaxField.Type that the merge field tree shows as basic fields; any other is a UDF.</summary>
	public static class FieldType
	{
		public const int ftStandard = RenvaZa.MaxFieldType.Simple;
		public const int ftDerived = RenvaZa.MaxFieldType.SimpleTable;
	}
}

namespace Valraria.Employee.Dialogs.AdvSearch
{
	public partial class SearchDocuments
	{
		/// <summary>
		/// The entries (or opportunities) of the checked types (statuses) that have a document as
		/// the form describes it, with the lead option for entries; "" when no type is checked.
		/// </summary>
		private string ConstructSearchString()
		{
			string types = "";
			foreach (ListItem item in cklistTypes.Items)
				if (item.Selected)
					types = Search.OR(types, m_iDataType == DATATYPE_ABENTRY ? Search.EQ("AbEntryType", item.Value) : Search.EQ("Status", item.Value));
			if (types.Length == 0)
				return "";

			string docClause = GenerateDocClause(txtText.Text, txtFromDate.Text, txtUntilDate.Text, txtDocName.Text, txtMinSize.Text,
				cmbCreator.SelectedValue, cmbOwner.SelectedValue, chkSearchAllDates.Checked, cmbDocCategory.SelectedValue);
			string leads = "";
			if (m_iDataType == DATATYPE_ABENTRY)
				leads = Search.GetLeadsSearchString(rbLeadsOptions, ((User)Session["loggedInUser"]).Key);
			return Search.AND(Search.AND(docClause, types), leads);
		}
	}
}
