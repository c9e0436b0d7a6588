/*
 * Keeps a user's ConfigSetting rows in an ArrayList that is also stored in session state under one
 * key. Load queries the database only when the session holds no list or a read is forced, fetching
 * rows with an empty ApplicationCode, the user's ID as TaskCode, and KeyCode "Preferences" or
 * "HIDE_ICONBAR_COMPONENT_TABS". The setters update the matching entry or append one marked "NEW",
 * then re-store the list. Save inserts the marked entries and updates the rest.
 */
using System;
using System.Web.UI;
using Valraria.Data;
using System.Collections;


namespace Valraria.External
{
	/// <summary>
	/// The Preferences class is a simple wrapper for working with the
	/// user's ConfigSetting records.
	/// </summary>
	public class Preferences
	{
		// store the list of settings in the session to reduce
		// the number of trips to the database
		private const string sessionID = "__prefs__";
		private ArrayList Settings;
		private Page Page;
		private string UserID;
	
		public Preferences( Page page )
		{
			Page = page;
			Settings = new ArrayList();
		}


		public void Load( AddressBookMaster Master, string LoginString, User user, bool ForceDBRead )
		{
			// UserID is only assigned here and NewSetting copies it into TaskCode, so Load must
			// run before any setter adds a new key.
			UserID = user.UserId.Value;

			// this means we havn't loaded the settings _yet_
			if( Page.Session[ sessionID ] == null || ForceDBRead )
			{
				string Where = Search.AND( Search.AND( Search.EQ( "ApplicationCode", "" ),
							   Search.EQ( "TaskCode", UserID ) ),
							   Search.EQ( "KeyCode", "Preferences" ) );
				ConfigSettingAccess ConfigAccess = Master.CreateConfigSettingAccess( LoginString );
				ConfigSettingList List = ConfigAccess.ReadList( Where );
				ConfigSetting Setting;

				// read the ConfigSettings into an ArrayList
				foreach( Object o in List )
				{
					Setting = ( ConfigSetting ) o;
					Settings.Add( Setting );
				}

				// Get the information for Control Bar readback.
				Where = Search.AND( Search.AND( Search.EQ( "ApplicationCode", "" ), 
						Search.EQ( "TaskCode", UserID ) ),
						Search.EQ( "KeyCode", "HIDE_ICONBAR_COMPONENT_TABS" ) );
				List = ConfigAccess.ReadList( Where );
			
				// read the ConfigSettings into an ArrayList
				foreach( Object o in List )
				{
					Setting = ( ConfigSetting ) o;
					Settings.Add( Setting );
				}
				

				StoreSettingsInSession();
			}
			else
			{
				Settings = ( ArrayList ) Page.Session[ sessionID ];
			}
		}
	
		public void Save( AddressBookMaster Master, string LoginString)
		{
			ConfigSettingAccess ConfigAccess = Master.CreateConfigSettingAccess( LoginString );

			// update the settings in the database
			for( int i = 0; i < Settings.Count; i++ )
			{
				ConfigSetting Setting = ( ConfigSetting ) Settings[ i ];

				// "NEW" marks entries made by NewSetting. Clearing it before Insert makes the
				// stored row match the empty ApplicationCode that Load queries for, and the next
				// Save updates the row instead of inserting it again.
				if( Setting.ApplicationCode.Value == "NEW" )
				{
					Setting.ApplicationCode.Value = "";
					ConfigAccess.Insert( Setting );
				}
				else
					ConfigAccess.Update( Setting );
			}

			StoreSettingsInSession();
		}
		
		/// <summary>
		/// An entry's key is its SubKeyCode, or its KeyCode when SubKeyCode is empty; the first
		/// match wins, and -1 means none. A row with KeyCode "HIDE_ICONBAR_COMPONENT_TABS" and an
		/// empty SubKeyCode matches that name, while NewSetting("Sort", 1) makes an entry that
		/// matches "Sort".
		/// </summary>
		private int getSettingIndex( string settingKey )
		{
			for( int i = 0; i < Settings.Count; i++ )
			{
				string s = ( ( ConfigSetting ) Settings[ i ] ).SubKeyCode.Value; 
				if( s == "" )
					s = ( ( ConfigSetting ) Settings[ i ] ).KeyCode.Value;

				if( s == settingKey )
					return i;
			}

			return -1;
		}

		public ConfigSetting GetSetting( string settingKey )
		{
			int i;
			if( ( i = getSettingIndex( settingKey ) ) != -1 )
				return ( ConfigSetting ) Settings[ i ];
			else
				return null;
		}		
		
		/// <summary>
		/// Only IntegerValue changes on an existing entry; its StringValue stays as it was.
		/// </summary>
		public void SetSetting( string settingKey, int intValue )
		{
			int i;
			if( ( i = getSettingIndex( settingKey ) ) != -1 )
				( ( ConfigSetting ) Settings[ i ] ).IntegerValue.Value = intValue;
			else
				NewSetting( settingKey, intValue );

			StoreSettingsInSession();
		}

		public void SetSetting( string settingKey, string stringValue )
		{
			int i;
			if( ( i = getSettingIndex( settingKey ) ) != -1 )
				( ( ConfigSetting ) Settings[ i ] ).StringValue.Value = stringValue;
			else
				NewSetting( settingKey, stringValue );

			StoreSettingsInSession();
		}

		/// <summary>
		/// The key is derived as in getSettingIndex, so a setting taken from GetSetting resolves to
		/// the first entry with that key.
		/// </summary>
		public void SetSetting( ConfigSetting setting, int intValue )
		{
			string s;
			s = setting.SubKeyCode.Value;

			if( s == "" )
				s = setting.KeyCode.Value;

			SetSetting( s, intValue );
		}
		
		public void SetSetting( ConfigSetting setting, string stringValue )
		{
			string s;
			s = setting.SubKeyCode.Value;
			
			if( s == "" )
				s = setting.KeyCode.Value;
			
			SetSetting( s, stringValue );
		}

		private void NewSetting( string settingKey, int intValue )
		{
			ConfigSetting Setting = new ConfigSetting();
			Setting.ApplicationCode.Value = "NEW";
			Setting.SubKeyCode.Value = settingKey;
			Setting.KeyCode.Value = "Preferences";
			Setting.TaskCode.Value = UserID;
			Setting.IntegerValue.Value = intValue;
			Setting.StringValue.Value = "";
			Settings.Add( Setting );
		}

		/// <summary>
		/// Unlike the int version, this leaves IntegerValue unset.
		/// </summary>
		private void NewSetting( string settingKey, string stringValue )
		{
			ConfigSetting Setting = new ConfigSetting();
			Setting.ApplicationCode.Value = "NEW";
			Setting.SubKeyCode.Value = settingKey;
			Setting.KeyCode.Value = "Preferences";
			Setting.TaskCode.Value = UserID;
			Setting.StringValue.Value = stringValue;
			Settings.Add( Setting );
		}

		/// <summary>
		/// Session.Add replaces any value already under sessionID, so calling this after each
		/// change is harmless.
		/// </summary>
		private void StoreSettingsInSession()
		{
			Page.Session.Add( sessionID, Settings );
		}
	}
}
