/*
 * Stores and loads a user's external links as XML kept in configuration settings, matched by the
 * key code "ExternalLinks" and the portal's application code. Save serializes the dataset given to
 * the constructor, deletes all matching settings, then inserts the XML again in pieces of at most
 * 2000 characters, each numbered by its SubKeyCode. ReadLinksToXml first inserts an empty links
 * document when nothing matches, then reads the pieces back and joins them in numeric SubKeyCode
 * order. Both public methods use the config access object and filter fixed in the constructor.
 */
using System;
using System.Collections;
using System.Xml;
using System.Data;
using System.IO;
using System.Text; 
using System.Web;
using System.Web.SessionState;
using Valraria.Data;
using Valraria.External;


namespace Valraria.External 
{
	/// <summary>
	/// Reads and saves the external links of a user as configuration settings.
	/// </summary>
	public class ExtLinkAccess
	{
		/// <summary>
		/// The session must already hold an AddressBookMaster under "maxAb" and a value under
		/// "loginString". The config access object, application code and filter are set here for
		/// the life of this instance.
		/// </summary>
		public ExtLinkAccess(DataSet linksDS, System.Web.SessionState.HttpSessionState UserSession, System.Web.UI.Page p)
		{
			ds = linksDS;
			Session = UserSession;
			
			ab = (AddressBookMaster)Session["maxAb"];
			LoginString = Session["loginString"].ToString();
			oCfgAcc = ab.CreateConfigSettingAccess(LoginString);

			APP_CODE = ExternalSessionManagement.GetPortalExtendedContext(p);
			// Example: with application code "A1" the filter reads
			// AND(EQ(KeyCode,"ExternalLinks"),EQ(ApplicationCode,"A1")). Save uses the same filter
			// for deleting and ReadLinksToXml uses it for reading.
			EXT_LINKS_SEARCH_STRING = "AND(EQ(KeyCode,\"" + KEY_CODE +"\"),EQ(ApplicationCode,\"" + APP_CODE +"\"))";
		}
		#region class members
		private const string KEY_CODE = "ExternalLinks";

		string APP_CODE = "";

		AddressBookMaster ab;
		ConfigSettingAccess oCfgAcc;
		DataSet ds;
		System.Web.SessionState.HttpSessionState Session;
		string LoginString;
		string EXT_LINKS_SEARCH_STRING = "";

		#endregion
		#region Public Members

		public void Save()
		{
			SaveLinkSettings();
		}

		public string ReadLinksToXml()
		{
			return ReadExtLinksFromDB(Session);
		}

		#endregion
		#region support functions


		private void SaveLinkSettings()
		{
			string tempStr ="";
			//read values
			StringBuilder sb = new StringBuilder(tempStr);
			// note that we can use UI_FINDERSDS.GetXml() to get the content. StringWriter is used
			// in this implementation to allow tweaking output from XmlTextWriter.
			StringWriter stringWrite = new StringWriter(sb);
			XmlTextWriter xmlWrite = new XmlTextWriter(stringWrite);
			// IgnoreSchema writes only the rows, so the stored text holds data without an inline
			// schema.
			ds.WriteXml(xmlWrite, XmlWriteMode.IgnoreSchema);

			string buffer = sb.ToString();

			// Every matching setting is removed before inserting, so pieces left from a longer
			// earlier save cannot be joined into the next read. A delete that fails is skipped
			// silently.
			ConfigSettingList cs = oCfgAcc.ReadList(EXT_LINKS_SEARCH_STRING);
			foreach (ConfigSetting cfg in cs)
			{
				try{oCfgAcc.Delete(cfg);}catch{}
			}
			
			ConfigSetting cfgLinks = new ConfigSetting();
			cfgLinks.ApplicationCode.Value = APP_CODE;
			cfgLinks.KeyCode.Value = KEY_CODE; 

			int subLength =2000;
			int segment, toSave = 1; //we have at least one
			int lastModuleLength;
			int length = Convert.ToInt32(buffer.Length);
			int extra=0; 
			int count = 0;

			if(length>2000)
			{
				// Example: a 4500-character buffer gives segment 2 and extra 500, so toSave is 3.
				// The pieces are characters 0–1999, 2000–3999 and 4000–4499, stored under subkeys
				// "0", "1" and "2".
				segment = Convert.ToInt32(length/2000);
				extra = Convert.ToInt32(length%2000);
				toSave = segment + 1; //+1 we we have last item which is less than 2000
				for(int i = 0; i< toSave; i++)
				{
					if (i==toSave-1)
					{
						lastModuleLength = extra;
					} 
					else
					{
						lastModuleLength=subLength;
					}					
					string tmp = buffer.Substring(i*2000, lastModuleLength); //last item may be less than 2000
					// The same ConfigSetting object is reused for every insert; only its subkey
					// and value change between calls.
					cfgLinks.SubKeyCode.Value = i.ToString();
					cfgLinks.StringValue.Value = tmp;
					oCfgAcc.Insert(cfgLinks);
					count++;
				}
			}
			else
			{
				// A buffer of 2000 characters or fewer, including exactly 2000, is stored as a
				// single piece under subkey "0".
				cfgLinks.SubKeyCode.Value = "0";
				cfgLinks.StringValue.Value = buffer;
				oCfgAcc.Insert(cfgLinks);
			}
		}


		private string ReadExtLinksFromDB(HttpSessionState Session)
		{
			ConfigSettingList cs = oCfgAcc.ReadList(EXT_LINKS_SEARCH_STRING);

			ConfigSetting aSetting = new ConfigSetting();
			// When the list is empty this inserts an empty Groups/Links document. The list is then
			// read again so that the new entry, if the insert succeeded, is part of the joined
			// result.
			CreateConfigEntries(Session, oCfgAcc, cs, aSetting);

			//refress cs before use
			cs = oCfgAcc.ReadList(EXT_LINKS_SEARCH_STRING);
			string buffer = BuildDataSet(cs);

			return buffer;
		}

		private void CreateConfigEntries(HttpSessionState Session, ConfigSettingAccess oCfgAcc, ConfigSettingList oCfgs, ConfigSetting oCfg)
		{
			//must create some settings if there are not
			if (oCfgs.Count == 0)
			{
				try
				{
					oCfg.ApplicationCode.Value = APP_CODE;
					oCfg.KeyCode.Value = KEY_CODE;
					oCfg.SubKeyCode.Value = "0"; // need a subkey in order to save the config setting

					string initialSetting =
						"<?xml version=\"1.0\" standalone=\"yes\"?>" +
						"<ExtLinksDS>" +
						"<Groups>" +
						"</Groups>" +
						"<Links>" +
						"</Links>" +
						"</ExtLinksDS>";
					  
					oCfg.StringValue.Value = initialSetting;
					oCfgAcc.Insert(oCfg);

				}
				catch
				{
				}
			}

		}

		private static string BuildDataSet(ConfigSettingList oCfgs)
		{
			string buffer = "";
			// Keys are the subkeys padded to ten digits, so string order matches numeric order.
			// For example, "2" becomes "0000000002" and sorts before "0000000010", whereas
			// unpadded "10" would sort before "2". A duplicate subkey makes SortedList.Add throw.
			SortedList sortCfg = new SortedList();

			foreach (ConfigSetting cfg in oCfgs)
			{
				// Settings whose subkey is "-1" are left out of the joined text.
				if( 0 != cfg.SubKeyCode.Value.CompareTo("-1"))
				{
					sortCfg.Add(cfg.SubKeyCode.Value.PadLeft(10,'0'),cfg);
				}
			}

			foreach (ConfigSetting cfg in sortCfg.Values)
			{
				buffer += cfg.StringValue.Value;
			}
			return buffer;
		}

		#endregion
	}
}
