/*
 * Gets merge field lists and per-record field values from a web merge service and sends merge
 * notes back to it, all as downloads of query-string URLs. Each public request calls GetMergeURL,
 * which first refreshes the base URL and login from TalkToBrowser, then hands the full URL to
 * Download. Download retries after HTTP 401 and 407 replies, moving from default credentials to
 * saved ones to ones the user types in. Typed credentials are saved under the current user's
 * registry through Ecred, and LoadPassword reads them back through Dcred. Proxy settings are read
 * once, in the constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Net;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Xml;

namespace CyteDor
{
    class TalkToServer
    {
	    /// <summary>
	    /// Registry value names under m_sRegKeyName; proxy and server credentials are kept apart,
	    /// and LoadPassword and SavePassword choose one set by their ForProxy flag.
	    /// </summary>
	    private const string	m_sRegProxy_Id   = "ProxyId";
	    private const string	m_sRegProxy_Pwd  = "ProxyPwd";
	    private const string	m_sRegProxy_Dom  = "ProxyDomain";
	    private const string	m_sRegServer_Id  = "ServerId";
	    private const string	m_sRegServer_Pwd = "ServerPwd";
	    private const string	m_sRegServer_Dom = "ServerDomain";
	    private const string	m_sRegKeyName    = @"Software\Valraria Software\Valraria\Modules\CyteDor";

        /// <summary>
        /// Null when no proxy is configured; Download gives it to the WebClient only after a 407
        /// reply.
        /// </summary>
        private WebProxy	m_Proxy;
        /// <summary>
        /// Last values taken from TalkToBrowser; LoadBaseURL compares fresh values with these two
        /// to decide WasChanged.
        /// </summary>
        private string		m_sBaseURL = "";
        private string		m_sLogin = "";

        public TalkToServer()
        {
            // Proxy settings are read only here, so registry changes made later are not seen by
            // this instance.
            SetupProxy();
        }

        // does not need values
        public bool LoadBaseURL(ref bool WasChanged)
        {
	    // WasChanged is written only when a URL comes back; on an empty URL the caller's flag is
	    // left as it was, the cached URL is cleared and the user is told. Returns true for any
	    // non-empty URL, changed or not.
	    Logger.Enter("LoadBaseURL");

	    string	sNewBaseURL = TalkToBrowser.GetURL();
	    string	sNewLogin   = TalkToBrowser.GetLogin();
	    bool	ret = false;

	    if(sNewBaseURL.Length == 0)
	    {
		    Utilities.ShowMessage("THIN_CLIENT_NOT_RUNNING");
		    Logger.Log("Thin client is not running or is not functioning properly");
		    m_sBaseURL = "";
	    }
	    else
	    {
		    // A new login alone also counts, e.g. the same URL with a different login sets
		    // WasChanged to true.
		    WasChanged = sNewBaseURL != m_sBaseURL || sNewLogin != m_sLogin;
		    if(WasChanged)
		    {
			    m_sBaseURL = sNewBaseURL;
			    m_sLogin   = sNewLogin;
		    }
		    ret = true;
	    }

	    Logger.Leave("LoadBaseURL");
	    return ret;
        }

        // needs values
        public bool GetFieldNameList(mxTable Table, ref ArrayList Names, ref ArrayList DisplayNames)
        {
	    // Both lists are cleared first, so every failure leaves the caller with two empty lists;
	    // on success they stay aligned, index i of Names pairing with index i of DisplayNames.
	    Logger.Enter("GetFieldNameList");
	    string	request = "";
	    string	url = GetMergeURL();
	    string	data = "";
	    int		i;
	    bool	ret = false;

	    Names.Clear();
	    DisplayNames.Clear();

	    if(url.Length == 0)
	    {
		    Logger.Log("No URL");
		    goto cleanup;
	    }

	    Logger.Log("URL = " + url);

	    // Maps the table to a request name; tblNoneAtAll or any other value returns false at once.
	    switch(Table)
	    {
		    case mxTable.tblClients:	request = "FieldListAbEntry";		break;
		    case mxTable.tblUsers:		request = "FieldListUser";			break;
		    case mxTable.tblOpps:		request = "FieldListOpportunity";	break;
		    case mxTable.tblCases:		request = "FieldListCSCase";		break;
		    default:
			    return false;
	    }
	    url += "&request=" + request;
	    Logger.Log("URL + params = " + url);

	    byte[]	rawdata = null;
	    if(!Download(url, ref rawdata))
	    {
		    Logger.Log("Download has failed");
		    goto cleanup;
	    }

	    // Bytes are read as ASCII, so any byte above 127 turns into '?'.
	    data = Encoding.ASCII.GetString(rawdata);
	    if(data.Length == 0)
	    {
		    Logger.Log("Server returned empty string");
		    goto cleanup;
	    }

	    XmlDocument	doc = new XmlDocument();
	    // A malformed response makes LoadXml throw, and that exception is not caught here.
	    doc.LoadXml(data);
	    // The root must be the document's very first node and be named MergeFields.
	    XmlNode		root = doc.FirstChild;
	    if(root == null || root.Name != "MergeFields")
	    {
		    Logger.Log("Bad XML: \r\n" + data);
		    goto cleanup;
	    }

	    XmlNodeList	fields = root.ChildNodes;
	    for(i = 0; i < fields.Count; i++)
	    {
		    XmlNode	f = fields[i];
		    string	fname = "";
		    string	fdisp = "";
		    XmlAttribute	att;

		    att = f.Attributes["name"];
		    if(att != null)
			    fname = att.Value;

		    att = f.Attributes["friendlyName"];
		    if(att != null)
			    fdisp = System.Web.HttpUtility.HtmlDecode(att.Value);

		    // A field is kept only if it has both a non-empty name and a non-empty friendlyName;
		    // the friendly name is HTML-decoded, e.g. "A &amp; B" becomes "A & B".
		    if(fname.Length > 0 && fdisp.Length > 0)
		    {
			    Names.Add(fname);
			    DisplayNames.Add(fdisp);
		    }
	    }
	    ret = true;

    cleanup:
	    Logger.Leave("GetFieldNameList");
	    return ret;
        }

        /// <summary>
        /// Returns "" when LoadBaseURL fails, and callers test for zero length; otherwise the base
        /// URL followed by /Services/Merge.aspx?LoginString= and the login, not URL-encoded.
        /// </summary>
        private string GetMergeURL()
        {
	    bool	WasChanged = false;
	    string	url = "";

	    if(!LoadBaseURL(ref WasChanged))
		    return "";

	    url = m_sBaseURL + "/Services/Merge.aspx?LoginString=" + m_sLogin;
	    
	    return url;
        }

        /// <summary>
        /// Asks for a single field through GetFieldValueList; returns "" when the list comes back
        /// empty, otherwise its first entry, which can be a real value, the field name itself, or
        /// "Undefined".
        /// </summary>
        public string GetFieldValue(string RecId, string FieldName)
        {
	    Logger.Enter("GetFieldValue");
	    string		value = "";

	    ArrayList	Field = new ArrayList();
	    Field.Add(FieldName);

	    Logger.Log(string.Format("Getting field '{0}'", FieldName));

	    ArrayList	List = GetFieldValueList(RecId, Field);
	    if(List.Count > 0)
	    {
		    value = List[0] as string;
		    Logger.Log(string.Format("Got value '{0}' for field '{1}'", value, FieldName));
	    }
	    else
		    Logger.Log(string.Format("Did not get any value for field '{0}'", FieldName));

	    Logger.Leave("GetFieldValue");
	    return value;
        }

        /// <summary>
        /// On success the result has one entry per FieldNames element, in the same order; on any
        /// failure it is empty.
        /// </summary>
        public ArrayList GetFieldValueList(string RecId, ArrayList FieldNames)
        {
	    Logger.Enter("GetFieldValueList");
	    ArrayList	values = new ArrayList();
	    string		data = "";
	    int			i;

	    bool		IsFirst = true;
	    string		url = "";

	    url = GetMergeURL();
	    if(url.Length == 0)
		    goto cleanup;

	    // RecId is appended as given; field names are URL-encoded and comma-joined, skipping
	    // non-string entries, e.g. "First Name" and "City" give First+Name,City.
	    url += "&key=" + RecId + "&listOfFields=";
	    for(i = 0; i < FieldNames.Count; i++)
	    {
		    string	sField = FieldNames[i] as string;
		    if(sField != null)
		    {
			    if(!IsFirst)
				    url += ",";

			    url += System.Web.HttpUtility.UrlEncode(sField);

			    IsFirst = false;
		    }
	    }

	    byte[]	rawdata = null;
	    if(!Download(url, ref rawdata))
	    {
		    Logger.Log("Download has failed");
		    goto cleanup;
	    }

	    data = Encoding.ASCII.GetString(rawdata);

	    XmlDocument doc = new XmlDocument();
	    doc.LoadXml(data);
	    XmlNode	  root = doc.FirstChild;
	    if(root == null || root.Name != "AbEntries")
	    {
		    Logger.Log("Bad XML:\r\n" + data);
		    goto cleanup;
	    }

	    // Only the first AbEntry record is read; its attributes are the field values.
	    XmlNode	rec = root.FirstChild;
	    if(rec == null || rec.Name != "AbEntry")
	    {
		    Logger.Log("Bad XML:\r\n" + data);
		    goto cleanup;
	    }

	    // Each position gets "Undefined" for a non-string entry, the field name itself when the
	    // record has no such attribute, or else the HTML-decoded attribute value.
	    for(i = 0; i < FieldNames.Count; i++)
	    {
		    string	val = "Undefined";
		    string	fld = FieldNames[i] as string;
		    if(fld != null)
		    {
			    XmlAttribute	att = rec.Attributes[fld];
			    if(att != null)
				    val = System.Web.HttpUtility.HtmlDecode(att.Value);
			    else
				    val = fld;
		    }
		    values.Add(val);
	    }

    cleanup:
	    Logger.Leave("GetFieldValueList");
	    return values;
        }

        /// <summary>
        /// Only print, fax and email map to a request; any other action returns false. The reply
        /// body is ignored, so true means only that the download finished.
        /// </summary>
        public bool WriteMergeNote(string RecId, string Note, mxMergeAction Action)
        {
	    Logger.Enter("WriteMergeNote");
	    string	request = "";
	    string	url = GetMergeURL();
	    bool	ret = false;

	    if(url.Length == 0)
	    {
		    Logger.Log("No URL");
		    goto cleanup;
	    }

	    if(Action == mxMergeAction.actPrint)
		    request = "NotePrint";
	    else if(Action == mxMergeAction.actFax)
		    request = "NoteFax";
	    else if(Action == mxMergeAction.actEmail)
		    request = "NoteEmail";
	    else
	    {
		    Logger.Log("Bad Action");
		    goto cleanup;
	    }

	    // Angle brackets become fixed tokens before URL encoding, so the sent note holds those
	    // tokens rather than %3C and %3E.
	    Note = PreUrlEncode(Note);
	    Note = System.Web.HttpUtility.UrlEncode(Note);

	    url += "&request=" + request;
	    url += "&key=" + RecId;
	    url += "&note=" + Note;

	    byte[]	rawdata = null;
	    if(!Download(url, ref rawdata))
	    {
		    Logger.Log("Download has failed");
		    goto cleanup;
	    }

	    string	data = Encoding.ASCII.GetString(rawdata);

	    // this server request does not return anything back

	    ret = true;

    cleanup:
	    Logger.Leave("WriteMergeNote");
	    return ret;
        }

        /// <summary>
        /// Copies src one character at a time, swapping each '&lt;' and '&gt;' for its token, e.g.
        /// "a&lt;b&gt;" becomes "a$LT40444692b$GT40444692".
        /// </summary>
        private string PreUrlEncode(string src)
        {
	    int		i;
	    StringWriter	w = new StringWriter();

	    for(i = 0; i < src.Length; i++)
	    {
		    if(src[i] == '<')
			    w.Write("$LT40444692");
		    else if(src[i] == '>')
			    w.Write("$GT40444692");
		    else
			    w.Write(src[i]);
	    }

	    return w.ToString();
        }

	// proxies
        private void SetupProxy()
        {
		Logger.Enter("SetupProxy");

		// m_Proxy stays null unless ProxyEnable is non-zero and ProxyServer is non-empty.
		m_Proxy = null;

		RegistryKey	root = Registry.CurrentUser;
		RegistryKey	k = root.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings");
		if(k == null)
		{
			Logger.Log("Cannot open Internet setting registry entry");
			goto cleanup;
		}

		int	enabled = Convert.ToInt32(k.GetValue("ProxyEnable", 0));
		if(enabled == 0)
		{
			Logger.Log("Proxy is not in use");
			goto cleanup;
		}

		string	server = k.GetValue("ProxyServer", "") as string;
		if(server.Length == 0)
		{
			Logger.Log("Proxy server name empty");
			goto cleanup;
		}

		Logger.Log(string.Format("Using proxy {0}", server));
		// The ProxyServer string is passed to WebProxy exactly as stored in the registry.
		m_Proxy = new WebProxy(server);

		string	bypass = k.GetValue("ProxyOverride", "") as string;
		// Local bypass is turned on only when the override value is exactly "<local>"; a list with
		// other entries leaves it off.
		if(bypass == "<local>")
		{
			Logger.Log("Bypassing local servers");
			m_Proxy.BypassProxyOnLocal = true;
		}

    cleanup:
	    Logger.Leave("SetupProxy");
	    return;
	}

    	// credentials
	public bool Download(string URL, ref byte[] rawdata)
	{
		Logger.Enter("Download");

		bool		ret = false;
		WebClient	webclient = new WebClient();

		// Count how many 401 and 407 replies have come back, and so pick the next credential
		// source to try.
		int		proxyAuthAttempts = 0;
		int		serverAuthAttempts = 0;
		// True means there are no new credentials to apply; a catch sets one to false so the next
		// pass applies the next source, and both are set back to true before every download.
		bool		proxyAuthNeeded = true;
		bool		serverAuthNeeded = true;

		while(true)
		{
			try
			{
				// this is really needed only on the first round,
				// install the proxy to the client
				if(m_Proxy != null && !proxyAuthNeeded)
				{
					// First 407: try the saved proxy credentials; if none are stored, the counter
					// moves to 2 so the dialog appears on this same pass.
					if(proxyAuthAttempts == 1)
					{
						Logger.Log("Trying to use saved proxy credentials");

						string	u;
						string	p;
						string	d;
						if(LoadPassword(true, out u, out p, out d))
						{
							m_Proxy.UseDefaultCredentials = false;
							// info about diferent types on credentials and their uses here:
							// http://msdn.microsoft.com/en-us/library/system.net.icredentials.aspx
							m_Proxy.Credentials = new ProxyCredentials(u, p);
						}
						else
							proxyAuthAttempts++;
					}

					// Second and later 407s: ask the user; cancelling ends Download with false.
					// Typed proxy credentials are saved with an empty domain.
					if(proxyAuthAttempts > 1)
					{
						Logger.Log("Asking for proxy credentials");
						ProxyPasswordAsker	asker = new ProxyPasswordAsker();
						asker.ShowDialog();
						if(asker.DialogResult == DialogResult.OK)
						{
							m_Proxy.UseDefaultCredentials = false;
							m_Proxy.Credentials = new ProxyCredentials(asker.m_sUserId, asker.m_sPassword);
							SavePassword(true, asker.m_sUserId, asker.m_sPassword, "");
						}
						else
							goto cleanup;
					}

					// The proxy is given to the client only after a 407; until then the WebClient
					// uses its default proxy.
					webclient.Proxy = m_Proxy;
				}

				if(!serverAuthNeeded)
				{
					// First 401 tries the default Windows credentials, the second tries saved
					// ones, and if none are saved the dialog appears on that same pass; later 401s
					// always show the dialog.
					if(serverAuthAttempts == 1)
					{
						Logger.Log("Trying to use default server credentials");
						webclient.UseDefaultCredentials = true;
					}

					if(serverAuthAttempts == 2)
					{
						Logger.Log("Trying to use saved server credentials");

						string	u;
						string	p;
						string	d;
						if(LoadPassword(false, out u, out p, out d))
						{
							webclient.UseDefaultCredentials = false;
							webclient.Credentials = new NetworkCredential(u, p, d);
						}
						else
							serverAuthAttempts++;
					}

					if(serverAuthAttempts > 2)
					{
						Logger.Log("Asking for server credentials");
						ServerPasswordAsker	asker = new ServerPasswordAsker();
						asker.ShowDialog();
						if(asker.DialogResult == DialogResult.OK)
						{
							webclient.UseDefaultCredentials = false;
							webclient.Credentials = new NetworkCredential(asker.m_sUserId, asker.m_sPassword, asker.m_sDomain);
							SavePassword(false, asker.m_sUserId, asker.m_sPassword, asker.m_sDomain);
						}
						else
							goto cleanup;
					}
				}

				proxyAuthNeeded = true;
				serverAuthNeeded = true;

				// On success the break after the try ends the loop and Download returns true.
				rawdata = webclient.DownloadData(URL);
			}
			catch(WebException e)
			{
				// The status is found by looking for "(401)" in the exception text; any other
				// WebException is shown to the user and makes Download return false, and other
				// exception types are not caught.
				if(WebExceptionStatus.ProtocolError == e.Status &&
					e.Message.Contains("(401)"))
				{
					Logger.Log("HTTP error 401 was received");
					serverAuthAttempts++;
					serverAuthNeeded = false;
					continue;
				}

				// A 407 is retried only when a proxy is configured; otherwise it falls through to
				// the error path.
				if(WebExceptionStatus.ProtocolError == e.Status &&
					e.Message.Contains("(407)") && m_Proxy != null)
				{
					Logger.Log("HTTP error 407 was received");
					proxyAuthAttempts++;
					proxyAuthNeeded = false;
					continue;
				}

				Utilities.ShowException(e);
				goto cleanup;
			}

			break;
		}

		ret = true;

	cleanup:
		Logger.Leave("Download");
		return ret;
	}

	private bool LoadPassword(bool ForProxy, out string sId, out string sPwd, out string sDomain)
    	{
		// Returns false, with all three outputs empty, when the key is missing or when the id or
		// password value is empty; the domain may be empty. A stored value that Dcred cannot
		// decrypt comes back as "".
		bool	ret = false;
		Logger.Enter("LoadPassword()");

		// discriminate between proxy and server
		string sRegId;
		string sRegPwd;
		string sRegDom;
		if(ForProxy)
		{
			sRegId  = m_sRegProxy_Id;
			sRegPwd = m_sRegProxy_Pwd;
			sRegDom = m_sRegProxy_Dom;
		}
		else
		{
			sRegId  = m_sRegServer_Id;
			sRegPwd = m_sRegServer_Pwd;
			sRegDom = m_sRegServer_Dom;
		}

		RegistryKey	root = Registry.CurrentUser;
		sId = "";
		sPwd = "";
		sDomain = "";

		RegistryKey	k = root.OpenSubKey(m_sRegKeyName);
		if(k == null)
		{
			Logger.Log("Cannot open add-in registry entry");
			goto cleanup;
		}

		sId = k.GetValue(sRegId, "") as string;
		if(sId.Length == 0)
		{
			Logger.Log("Proxy id registry value is empty");
			goto cleanup;
		}

		sPwd = k.GetValue(sRegPwd, "") as string;
		if(sPwd.Length == 0)
		{
			Logger.Log("Proxy pwd registry value is empty");
			goto cleanup;
		}

		sDomain = k.GetValue(sRegDom, "") as string;

		sId     = Dcred(sId);
		sPwd    = Dcred(sPwd);
		sDomain = Dcred(sDomain);

		ret = true;

	cleanup:
		Logger.Leave("LoadPassword()");
		return ret;
    	}

    	private void SavePassword(bool ForProxy, string sId, string sPwd, string sDomain)
    	{
		Logger.Enter("SavePassword()");

		// discriminate between proxy and server
		string sRegId;
		string sRegPwd;
		string sRegDom;
		if(ForProxy)
		{
			sRegId  = m_sRegProxy_Id;
			sRegPwd = m_sRegProxy_Pwd;
			sRegDom = m_sRegProxy_Dom;
		}
		else
		{
			sRegId  = m_sRegServer_Id;
			sRegPwd = m_sRegServer_Pwd;
			sRegDom = m_sRegServer_Dom;
		}

		RegistryKey	root = Registry.CurrentUser;
		// CreateSubKey opens the key or makes it, so all three values are written each time,
		// replacing earlier ones.
		RegistryKey	k = root.CreateSubKey(m_sRegKeyName);
		if(k == null)
		{
			Logger.Log("Cannot create add-in registry entry");
			goto cleanup;
		}

		k.SetValue(sRegId,  Ecred(sId));
		k.SetValue(sRegPwd, Ecred(sPwd));
		k.SetValue(sRegDom, Ecred(sDomain));

    cleanup:
	    Logger.Leave("SavePassword()");
	    return;
    	}

	// encryption
	internal static string Ecred(string s)
	{
		// Returns "" when encryption throws; it uses the same key and IV as Dcred, so a stored
		// value can be read back.
		string		ret = "";
		byte[]		key = {1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24};
		byte[]		iv =  {  8,  2,  6,  5, 4,   3, 7, 12};

		try
		{
			TripleDES	d = new TripleDES(key, iv);
			ret = d.Encrypt(s);
		}
		catch(Exception)
		{
			ret = "";
		}

		return ret;
    	}

    	internal static string Dcred(string s)
	{
		// Mirror of Ecred: decrypts with the same key and IV and returns "" when decryption
		// throws.
		string		ret = "";
		byte[]		key = {1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24};
		byte[]		iv =  {  8,  2,  6,  5, 4,   3, 7, 12};

		try
		{
			TripleDES	d = new TripleDES(key, iv);
			ret = d.Decrypt(s);
		}
		catch(Exception)
		{
			ret = "";
		}

		return ret;
    	}
    }

} // CyteDor
