/*
 * Stores a DataSet as XML in configuration settings, keyed by QInfoList and the portal's extended
 * context, and reads it back as one string. The constructor needs the maxAb and loginString
 * session entries and builds the settings access used by every later call. Saving replaces all
 * matching rows with pieces of at most 2000 characters, while reading first inserts an empty root
 * row when none exist.
 */
using System;
using System.Data;
using System.Xml;
using System.Web;
using System.Web.UI; 
using System.Web.Security;
using System.Web.SessionState;
using System.IO;
using System.Text;
using Valraria;
using RenvaZa;
using Valraria.Data;
using Valraria.External;

namespace Valraria.External
{
	/// <summary>
	/// Saves and reads the QInfo data set as configuration settings.
	/// </summary>
	public class QInfoAccess
	{
		private const string sKeyName = "QInfoList";

		private AddressBookMaster ab;
		private ConfigSettingAccess oCfgAcc;
		private ConfigSettingList oCfgs;
		private ConfigSetting oCfgSetting;

		private DataSet ds;
		private HttpSessionState Session;
		private Page Page;
		private string LoginString;

		public QInfoAccess(DataSet qinfoDS, Page p)
		{
			this.Page = p;
			this.ds = qinfoDS;
			this.Session = p.Session;
			ab = (AddressBookMaster) p.Session["maxAb"];
			LoginString =  Session["loginString"].ToString();
			oCfgAcc = ab.CreateConfigSettingAccess(LoginString);
		}

		public void Save()
		{
			SaveQInfoSettings();
		}
		
		public string ReadQInfoToXml()
		{
			return ReadQInfoFromDB( Session );
		}

		/// <summary>
		/// Example: 4500 characters gives iMax 3, and SubKeyCode 0, 1 and 2 hold 2000, 2000 and 500
		/// characters. At an exact multiple such as 4000, the last piece inserted has zero
		/// characters.
		/// </summary>
		private void SaveQInfoSettings()
		{
			string strBuff		= "";
			StringBuilder sb	= new StringBuilder(strBuff);
			StringWriter sw		= new StringWriter(sb);
			XmlTextWriter xtw	= new XmlTextWriter(sw);		
			ds.WriteXml(xtw, XmlWriteMode.IgnoreSchema);
			string strDataset = sb.ToString();
		
			oCfgs = oCfgAcc.ReadList("AND(EQ(KeyCode,\"" + sKeyName + "\"),EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(Page) + "\"))" ,0);	
			oCfgSetting = new ConfigSetting();
			
			// Rows are deleted from last to first, and a failed delete is ignored.
			for (int i = oCfgs.Count-1; i >= 0 ; i--)
			{
				try
				{
					oCfgAcc.Delete(oCfgs.Item(i));
				}
				catch 
				{
				}
			}
		
			oCfgSetting.KeyCode.Value = sKeyName;
			oCfgSetting.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(Page);
		
			int iMax = 1;
			int iLen = 0;
			int iRemainder = 0;

			iLen = Convert.ToInt32(strDataset.Length);
			iRemainder = 0;

			int iTotal = 0;			
		
			if (iLen > 2000)
			{
				int iFullChunks = Convert.ToInt32(iLen/2000);
				iRemainder = Convert.ToInt32(iLen%2000);
			
				iMax = iFullChunks + 1;
				for (int i = 0; i < iMax ; i++)
				{
					string subString;
					int substringCount;

					if (i == iMax-1) substringCount = iRemainder;
					else substringCount = 2000;
					
					subString = strDataset.Substring(i*2000, substringCount);
					oCfgSetting.SubKeyCode.Value = i.ToString();
					oCfgSetting.StringValue.Value = subString;
					// The one ConfigSetting object is reused, with only SubKeyCode and StringValue
					// changed for each insert.
					oCfgAcc.Insert(oCfgSetting);
					iTotal ++;
				}

			}

			else
			{
				oCfgSetting.SubKeyCode.Value = "0";
				oCfgSetting.StringValue.Value = strDataset;
				oCfgAcc.Insert(oCfgSetting);
			}
		}

		private string ReadQInfoFromDB( HttpSessionState Session )
		{
			ConfigSettingList oCfgs =  oCfgAcc.ReadList("AND(EQ(KeyCode,\"" + sKeyName + "\"),EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(Page) + "\"))" ,0);	
			ConfigSetting oCfg = new ConfigSetting();
			CreateConfigEntries(oCfgs, oCfg);
			// The list is read again so that a row just inserted by CreateConfigEntries is
			// included.
			oCfgs =  oCfgAcc.ReadList("AND(EQ(KeyCode,\"" + sKeyName + "\"),EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(Page) + "\"))" ,0);		
			string QInfoString =  BuildDataSet(oCfgs); 
			return QInfoString;
		}


		private void CreateConfigEntries(ConfigSettingList oCfgs, ConfigSetting oCfg)
		{
			/* Do nothing - objects for all fields we are looking for were found */
					
			if (oCfgs.Count == 0)
			{
				try
				{
					oCfg.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(Page);
					oCfg.KeyCode.Value = sKeyName;
					oCfg.SubKeyCode.Value = "0";
					string strDataset = "<QInfoDS></QInfoDS>";
					oCfg.StringValue.Value = strDataset;
					oCfgAcc.Insert(oCfg);
				}
				catch 
				{
				}

			}
		}

		/// <summary>
		/// Joins the rows in list order rather than by SubKeyCode and skips SubKeyCode "-1". An
		/// empty list gives an empty string.
		/// </summary>
		private static string BuildDataSet(ConfigSettingList oCfgs)
		{
			string strData = "";
			foreach (ConfigSetting oCfg in oCfgs)
			{
					if (oCfg.SubKeyCode.Value.CompareTo("-1") != 0)
					{
						strData += oCfg.StringValue.Value;
					}
			}
			return (strData);
		}


	}
}
