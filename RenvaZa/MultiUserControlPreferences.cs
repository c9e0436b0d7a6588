/*
 * Keeps per-session display preferences for the multiple-user control as named boolean settings,
 * and also holds a class of fixed message strings. Building MultiUserControlPreferences with a
 * session calls Load at once. Load either copies the setting objects from an instance already
 * cached under a fixed session key, or builds defaults and caches this instance through Save. Each
 * MUCPBoolSetting carries a key code and a value, and its Load replaces the value only when given
 * a ConfigSetting whose code matches. Messages holds user-facing error texts, some with a {0}
 * placeholder.
 */
using System;
using Valraria.Data;

namespace RenvaZa
{
	/// <summary>
	/// This class is basically a container class designed to hold the user's (or admin's) preferences
	/// about How the Multiple user control is displayed. 
	/// </summary>
	public class MultiUserControlPreferences
	{
		/// <summary>
		/// Session key under which the whole preferences object is cached; Load reads it and Save
		/// writes it.
		/// </summary>
		private const string SessionID = "__MultiUserControlPreferences";

		/// <summary>
		/// After Load takes values from session, these fields point at the same setting objects as
		/// the cached instance, so changing a Value here also changes the cached object.
		/// </summary>
		public MUCPBoolSetting DoGrouping; 
		public MUCPBoolSetting GroupByAllUsers;
		public MUCPBoolSetting GroupByDisabledUsers;
		public MUCPBoolSetting GroupByDepartments;
		public MUCPBoolSetting GroupByDivisions;
		public MUCPBoolSetting GroupBySecurityGroups;
		public MUCPBoolSetting GroupByTeams;

		private System.Web.SessionState.HttpSessionState Session;

		public MultiUserControlPreferences(System.Web.SessionState.HttpSessionState SessionObject)
		{
			Session = SessionObject;
			// Load assigns all seven fields in both branches, so none is null once construction
			// finishes.
			Load();
		}

		/// <summary>
		/// Pulls settings from session if they are set,
		/// otherwise uses defaults and stores them in session. 
		/// </summary>
		public void Load()
		{
			// Whatever is stored under this key must be a MultiUserControlPreferences, or the cast
			// below throws InvalidCastException.
			if (Session[SessionID] != null)
			{
				MultiUserControlPreferences d = (MultiUserControlPreferences)Session[SessionID];
				DoGrouping = d.DoGrouping;
				GroupByAllUsers = d.GroupByAllUsers;
				GroupByDisabledUsers = d.GroupByDisabledUsers;
				GroupByDepartments = d.GroupByDepartments;
				GroupByDivisions = d.GroupByDivisions;
				GroupBySecurityGroups = d.GroupBySecurityGroups;
				GroupByTeams = d.GroupByTeams;
			}
			else
			{
				// Defaults are true for every grouping except disabled users; the key codes are
				// what MUCPBoolSetting.Load matches against ConfigSetting.KeyCode.
				DoGrouping = new MUCPBoolSetting("DisplayUsersByGroups", true);
				GroupByAllUsers = new MUCPBoolSetting("DisplayUsersByAllUsers", true);
				GroupByDisabledUsers = new MUCPBoolSetting("DisplayUsersByDisabled", false);
				GroupByDepartments = new MUCPBoolSetting("DisplayUsersByDep", true);
				GroupByDivisions = new MUCPBoolSetting("DisplayUsersByDiv", true);	
				GroupBySecurityGroups = new MUCPBoolSetting("DisplayUsersBySecGroups", true);
				GroupByTeams = new MUCPBoolSetting("DisplayUsersByTeams", true);
				// Caching this instance means later constructions in the same session copy these
				// same setting objects instead of rebuilding defaults.
				Save();
			}
		}

		public void Save()
		{
			// Replaces any earlier entry under the key.
			Session[SessionID] = this;
		}
	}

	/// <summary>
	/// This class is simple Valraria.Data.ConfigSetting abstraction. 
	/// This class uses whatever default is given until a matching
	/// Config Setting is loaded.
	/// </summary>
	public class MUCPBoolSetting
	{
		/// <summary>
		/// Compared case-insensitively against incoming config keys.
		/// </summary>
		private string Code;
		public bool Value;
	
		public MUCPBoolSetting(string KeyCode, bool DefaultValue)
		{
			Value = DefaultValue;
			Code = KeyCode;
		}

		/// <summary>
		/// Sets value from a Valraria.Data.ConfigSetting object
		/// if its KeyCode matches this setting's code. 
		/// </summary>
		public void Load(ConfigSetting Setting)
		{
			// Both sides are upper-cased, so the code "DisplayUsersByDep" matches the key
			// "displayusersbydep". A setting with any other key leaves Value unchanged, so one
			// ConfigSetting can be offered to each setting in turn.
			if (Setting.KeyCode.Value.ToUpper() == Code.ToUpper())
			{
				// Only "YES" in any letter case gives true. Any other text, such as "Y" or "TRUE",
				// sets the value to false.
				Value = Setting.StringValue.Value.ToUpper() == "YES";
			}
		}
	}

	public class Messages
	{
		public const string ErrorMessageNoAddressBookSelected = "You have to select an address book to log in.";
		public const string ErrorMessageInvalidUserID = "Invalid User ID.";
		public const string ErrorMessageEnterPassword = "Please enter the password.";
		public const string ErrorMessageDBServerUnavailable = "The database server is not available. The Administrator may be performing maintenance.  Try again later.";

		public const string ErrorMessageLoginNotAdministrator = "This user is not an Administrator.";
		public const string ErrorMessageVersionTooNew = "The selected Address Book has been upgraded for a newer version of the software. Access from this site is no longer possible.";
		public const string ErrorMessageVersionTooOld = "The selected Address Book is for an older version of the software. Access from this site is not possible until the Address Book is upgraded.";
		public const string ErrorMessageNonSQL = "The selected Address Book is not stored in Microsoft SQL. Access from this site is not possible.";
		public const string ErrorMessageIncompatible = "The selected Address Book is not compatible with the software. Access from this site is not possible.";
		/// <summary>
		/// These three are short codes, not display text.
		/// </summary>
		public const string IncompatibleNew="NEW";
		public const string IncompatibleOld="OLD";
		public const string IncompatibleSQL="SQLONLY";
		public const string ErrorMessageSysDBName = "The requested database name '{0}' is the system database.";
		public const string ErrorMessageExistDBName = "The database '{0}' already exists. It may contain important data. A good backup is always recommended. Do you really want to replace this one with a new Valraria database?";
		public const string ErrorLoginFailed = "Login failed for user '{0}'.";
		
		public const string ErrorLoginABFailed = "Failed to logon to the Address Book due to an invalid User ID and/or password.";
		public const string ErrorLoginABNoAdmin = "{0} cannot logon as an/the Valraria Administrator.";
		public const string ErrorNoRightsToCreateAB = "You do not have enough rights to create new Valraria Address Book. You have to be a member of 'System Administrators' SQL Server Role or a member of 'Security Administrators' and 'Database Creators' SQL Server Roles in order to do so.";
		public const string ErrorSALogonAB = "SA can only logon as an/the Database Administrator.";
		public const string ErrorEmployNotValrariaDB = "The existing database '{0}' is not a Valraria database, so this database cannot be employed.";
		public const string ErrorEmployError = "Internal error, cannot employ '{0}' database.";
		public const string ErrorRemoveDB = "Cannot remove the existing database '{0}', check if the database is currently in use.";
		public const string ErrorCreateValrariaDB = "Cannot create Valraria database '{0}'.";

		public Messages(){}
	}

}
