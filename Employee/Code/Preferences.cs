using System;
using System.Collections;
using System.Web.UI;
using Valraria.Data;

namespace Valraria.Employee
{
	/// <summary>
	/// The user's preferences: their ConfigSetting rows (KeyCode "Preferences", the setting's name
	/// in SubKeyCode; and "HIDE_ICONBAR_COMPONENT_TABS"), kept in the session between reads.
	/// </summary>
	public class Preferences
	{
		private const string sessionID = "__prefs__";
		private ArrayList Settings;
		private Page Page;
		private string UserID;

		public Preferences(Page page)
		{
			Page = page;
			Settings = new ArrayList();
		}

		/// <summary>
		/// Reads the user's rows, or takes the session's list (the login read them) unless
		/// ForceDBRead.
		/// </summary>
		public void Load(AddressBookMaster Master, string LoginString, User user, bool ForceDBRead)
		{
			if (user != null)
				UserID = user.UserId.Value;
			if (Page.Session[sessionID] == null || ForceDBRead)
			{
				ConfigSettingAccess ConfigAccess = Master.CreateConfigSettingAccess(LoginString);
				foreach (string keyCode in new string[] { "Preferences", "HIDE_ICONBAR_COMPONENT_TABS" })
				{
					string Where = Search.AND(Search.AND(Search.EQ("ApplicationCode", ""), Search.EQ("TaskCode", UserID)), Search.EQ("KeyCode", keyCode));
					foreach (ConfigSetting Setting in ConfigAccess.ReadList(Where))
						Settings.Add(Setting);
				}
				StoreSettingsInSession();
			}
			else
			{
				Settings = (ArrayList)Page.Session[sessionID];
			}
		}

		/// <summary>
		/// Inserts the new settings and updates the others.
		/// </summary>
		public void Save(AddressBookMaster Master, string LoginString)
		{
			ConfigSettingAccess ConfigAccess = Master.CreateConfigSettingAccess(LoginString);
			foreach (ConfigSetting Setting in Settings)
			{
				if (Setting.ApplicationCode.Value == "NEW")
				{
					Setting.ApplicationCode.Value = "";
					ConfigAccess.Insert(Setting);
				}
				else
					ConfigAccess.Update(Setting);
			}
			StoreSettingsInSession();
		}

		public ConfigSetting GetSetting(string settingKey)
		{
			int i = getSettingIndex(settingKey);
			return i != -1 ? (ConfigSetting)Settings[i] : null;
		}

		public void SetSetting(string settingKey, int intValue)
		{
			int i = getSettingIndex(settingKey);
			if (i != -1)
				((ConfigSetting)Settings[i]).IntegerValue.Value = intValue;
			else
				Settings.Add(NewSetting(settingKey, "", intValue));
			StoreSettingsInSession();
		}

		public void SetSetting(string settingKey, string stringValue)
		{
			int i = getSettingIndex(settingKey);
			if (i != -1)
				((ConfigSetting)Settings[i]).StringValue.Value = stringValue;
			else
				Settings.Add(NewSetting(settingKey, stringValue, null));
			StoreSettingsInSession();
		}

		private int getSettingIndex(string settingKey)
		{
			for (int i = 0; i < Settings.Count; i++)
			{
				ConfigSetting setting = (ConfigSetting)Settings[i];
				string s = setting.SubKeyCode.Value;
				if (string.IsNullOrEmpty(s))
					s = setting.KeyCode.Value;
				if (s == settingKey)
					return i;
			}
			return -1;
		}

		private ConfigSetting NewSetting(string settingKey, string stringValue, int? intValue)
		{
			ConfigSetting Setting = new ConfigSetting();
			Setting.ApplicationCode.Value = "NEW";
			Setting.SubKeyCode.Value = settingKey;
			Setting.KeyCode.Value = "Preferences";
			Setting.TaskCode.Value = UserID;
			Setting.StringValue.Value = stringValue;
			if (intValue.HasValue)
				Setting.IntegerValue.Value = intValue.Value;
			return Setting;
		}

		private void StoreSettingsInSession()
		{
			Page.Session.Add(sessionID, Settings);
		}
	}
}
