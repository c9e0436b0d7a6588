namespace Valraria.Employee.Dialogs
{
	using System;
	using Valraria.Data;

	/// <summary>
	/// The rest of the favorite list properties dialog: filling the form, as the column setup
	/// properties dialog fills its own (name, description, owner and read access).
	/// </summary>
	public partial class FavoriteListsProperties
	{
		private void PopulateForm()
		{
			txtDescription.MaxLength = 2047;
			FavoriteList oOriginal = null;
			if (m_sMode.CompareTo("ADD") == 0)
			{
				txtName.Text = "";
				txtDescription.Text = "";
				oOriginal = new FavoriteList(m_iDataType == DATATYPE_CSCASE ? new CSCase().Key : new AbEntry().Key);
				oOriginal.SetFieldLabels();
				oOriginal.Owner.Value = ((User)Session["loggedInUser"]).Key;
			}
			else
			{
				string entityKey = m_iDataType == DATATYPE_CSCASE ? new CSCase().Key : new AbEntry().Key;
				foreach (FavoriteList item in oFavoriteListAccess.ReadList(Search.KEY(entityKey)))
				{
					if (item.Key.CompareTo(m_sKey) == 0)
					{
						oOriginal = item;
						break;
					}
				}
				if (oOriginal == null)
				{
					Controls.Clear();
					SessionVars.AlertAndClose(this, Server.HtmlDecode(m_StrResMgr.GetString(-1, "MSG_FavoriteListDialogErrorMissing")));
					return;
				}
				txtName.Text = oOriginal.Name.Value;
				txtDescription.Text = oFavoriteListAccess.GetDescription(oOriginal.Key);
			}
			DecorateLabel(labelFullAccess, oOriginal.Owner);
			DecorateLabel(labelReadAccess, oOriginal.ReadAccess);
			txtName.MaxLength = oOriginal.Name.MaximumCharacters;

			optList = oOptionAccess.ReadList(OPTIONLIST_OWNER_SPECIAL, "", "", 0, true);
			optReadList = oOptionAccess.ReadList(oOriginal.ReadAccess, true);
			FillCombo(optList, fieldFullAccess, AccessName(oOriginal.Owner.Value));
			FillCombo(optReadList, fieldReadAccess, AccessName(oOriginal.ReadAccess.Value));
		}

		/// <summary>
		/// The name shown for an owner or read-access key: a user's name, a group's name in brackets,
		/// "removed" when neither is there any more; empty for none.
		/// </summary>
		private string AccessName(string key)
		{
			if (key == "")
				return "";
			try
			{
				string name = userAccess.GetUsersFriendlyNameByKey(key);
				if (name == "")
				{
					name = groupAccess.GetGroup(key).Name.Value;
					if (name != "")
						name = "[" + name + "]";
				}
				return name;
			}
			catch (Exception)
			{
				return m_StrResMgr.GetString(-1, "MNU_REMOVED");
			}
		}
	}
}
