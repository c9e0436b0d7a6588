/*
 * Fills the email server preference controls (SMTP encryption, IMAP folder names, port numbers)
 * from stored configuration settings, each value going to both a read-only label and an editable
 * control. Every read goes through GetConfigSetting, which opens config access with the address
 * book master and login string held in session and returns the first setting matching the key
 * under the MA_EMPLOYEE application, or the caller's default when none exists. The boolean,
 * integer and string readers are thin wrappers over it. CheckForValueInRange validates typed
 * numbers and shows or clears an error label, while the nested types pair a system field reader
 * with its options and a tree node with its member list.
 */
using System;
using System.Web;
using System.Collections;
using System.Web.UI.WebControls;
using System.Text;
using System.Web.UI;
using System.Data.SqlClient;

using Valraria.Data;
using RenvaZa;

public partial class Content_Preferences : MaxAdminContentPage
{
    #region EMAIL SERVER PREFERENCE SETTINGS
    /// <summary>
    /// A stored value other than SSL or TLS, including the empty default, is turned into NONE, so
    /// the SelectedValue set below always matches one of the three items added here.
    /// </summary>
    private void GetSmtpEncryption()
    {
        string smtpEncryptionKeyCode = "SmtpEncryption";
        string smtpEncryption = GetConfigSettingString(smtpEncryptionKeyCode, "");
        //validate that only SSL, TLS, NONE can be set
        if (smtpEncryption.CompareTo("SSL") != 0 &&
            smtpEncryption.CompareTo("TLS") != 0)
            smtpEncryption = "NONE";

        // The list is cleared and rebuilt on each call so repeated loads do not duplicate options;
        // item values stay fixed codes while only the display text comes from localized resources.
        SMTPEncryption.Items.Clear();
        SMTPEncryption.Items.Add(new ListItem(this.m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_ENCRYPTION_NONE"), "NONE"));
        SMTPEncryption.Items.Add(new ListItem(this.m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_ENCRYPTION_SSL"), "SSL"));
        SMTPEncryption.Items.Add(new ListItem(this.m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_ENCRYPTION_TLS"), "TLS"));
        SMTPEncryption.SelectedValue = smtpEncryption;
        // The label shows the localized text of the chosen item, so a stored TLS displays the
        // GEN_PREF_EMAIL_ENCRYPTION_TLS resource string rather than the raw code.
        SMTPEncryptionLabel.Text = SMTPEncryption.SelectedItem.Text;
    }

    private void GetImapSentItemsFolder()
    {
        string imapSentItemsFolderKeyCode = "ImapSentItemsFolder";
        // With no stored setting the folder name falls back to "Sent Items"; label and text box
        // always receive the same value.
        string imapSentItemsFolder = GetConfigSettingString(imapSentItemsFolderKeyCode,"Sent Items");
        IMAPServerSentItemsFolder.Text = imapSentItemsFolder;
        IMAPServerSentItemsFolderTextBox.Text = imapSentItemsFolder;
    }

    private void GetImapDeletedItemsFolder()
    {
        string imapDeletedItemsFolderKeyCode = "ImapDeletedItemsFolder";
        // With no stored setting the folder name falls back to "Deleted Items".
        string imapDeletedItemsFolder = GetConfigSettingString(imapDeletedItemsFolderKeyCode, "Deleted Items");
        IMAPServerDeletedItemsFolder.Text = imapDeletedItemsFolder;
        IMAPServerDeletedItemsFolderTextBox.Text = imapDeletedItemsFolder;
    }

    /// <summary>
    /// Shared by every port field: the caller supplies the key and default, and the integer is
    /// written as text to both the label and the text box.
    /// </summary>
    private void GetServerPort(Label box, TextBox box2, string keyCode, int defaultVal)
    {
        int port = GetConfigSettingInteger(keyCode, defaultVal);
        box.Text = port.ToString();
        box2.Text = port.ToString();
    }
    #endregion EMAIL SERVER PREFERENCE SETTINGS

    #region Helper methods
    /// <summary>
    /// Booleans are stored as integers, and any nonzero value reads as true; a true default is
    /// passed as 1, so a missing setting yields true.
    /// </summary>
    private bool GetConfigSettingBoolean(string keyCode, bool boolDefault)
    {
        int tempVal = GetConfigSettingInteger(keyCode, (boolDefault ? 1 : 0));

        return(tempVal != 0);
    }

    /// <summary>
    /// The string out-value is filled but discarded here.
    /// </summary>
    private int GetConfigSettingInteger(string keyCode, int intDefault)
    {
        int tempVal = 0;
        string tempStringVal = "";

        GetConfigSetting(keyCode, ref tempVal, ref tempStringVal, intDefault, "");

        return(tempVal);
    }
    /// <summary>
    /// The integer out-value is filled but discarded here, and 0 is passed as its unused default.
    /// </summary>
    private string GetConfigSettingString(string keyCode, string stringDefault)
    {
        int tempVal = 0;
        string tempStringVal = "";

        GetConfigSetting(keyCode, ref tempVal, ref tempStringVal, 0, stringDefault);

        return tempStringVal;
    }

    /// <summary>
    /// Needs the maxAb and loginString session entries; if loginString is missing, calling ToString
    /// on the null session value throws NullReferenceException.
    /// </summary>
    private void GetConfigSetting(string keyCode, ref int intVal, ref string stringVal, int intDefault, string stringDefault)
    {
        AddressBookMaster abMaster = (AddressBookMaster)Session["maxAb"];
        string strLogin = Session["loginString"].ToString();

        ConfigSettingAccess oAccess = abMaster.CreateConfigSettingAccess(strLogin);

        //This filter is used to get the results that apply to KeyCode and ApplicationCode

        var filter = MxSearchString.MakeAND(
            MxSearchString.MakeEQ("ApplicationCode", "MA_EMPLOYEE"),
            MxSearchString.MakeEQ("KeyCode", keyCode));

        //we'll use readlist, the collection class will handle empty results and return nothing

        ConfigSettingList results = oAccess.ReadList(filter);

        // Defaults are assigned before the result check so an empty result list leaves the
        // caller's defaults in place.
        intVal = intDefault;
        stringVal = stringDefault;

        // When several rows match the filter, only the first one is used.
        if (0 < results.Count)
        {
            ConfigSetting cs = results[0];
            // A found row overwrites both out-values, so the string default is replaced even when
            // the caller asked only for the integer, and vice versa.
            intVal = cs.IntegerValue.Value;
            stringVal = cs.StringValue.Value;
        }
    }

    /// <summary>
    /// Returns true when the value is out of range, not when it is valid.
    /// </summary>
    private bool CheckForValueInRange(string s, int minimum, int maximum, Label lbl)
    {
        int val = -1;
        bool bOutOfRange = false;
        try
        {
            // Text that does not parse becomes -1, so it is reported as out of range whenever the
            // minimum is above -1; for example "abc" checked against 1 to 65535 shows the message.
            val = Int32.Parse(s);
        }
        catch (Exception)
        {
            val = -1;
        }

        if (val < minimum ||
            val > maximum)
        {
            lbl.Visible = true;
            // The message resource is formatted with the minimum and maximum as its two arguments.
            lbl.Text = String.Format(m_StrResMgr.GetString(-1, "MSG_UDF_VALID_LENGTH"),
                minimum.ToString(), maximum.ToString());
            bOutOfRange = true;
        }
        else
        {
            lbl.Visible = false;
            lbl.Text = "";
        }

        return bOutOfRange;
    }


    string ADD_NEW_VALUE_LINK = "<span class=NewItemLink>&lt;&lt; Add New Value... &gt;&gt;</span>";

    ArrayList CandidateList = null;
    
    /// <summary>
    /// Name of the session slot used for the candidate list.
    /// </summary>
    string CandidateListSessionId = "__CandidateListSessionId";
    
    #endregion


    /// <summary>
    /// Bundles a system field reader delegate with its field name, an inactive-items flag and a
    /// branch number; constructors without a flag set it to false, and those without a branch set
    /// it to 0.
    /// </summary>
    private class SystemFieldLoaderStub
    {
        private ReadSystemFieldMethod rsfmMethod;

        private int branch;
        private string sFieldName;
        private bool bAllowedInactiveItems;

        public ReadSystemFieldMethod Method
        {
            get
            {
                return rsfmMethod;
            }
        }
        public int Branch
        {
            get 
            { 
                return branch; 
            }
        }
        public string FieldName
        {
            get 
            { 
                return sFieldName; 
            }
        }
        public bool AllowedInactiveItems
        {
            get
            {
                return bAllowedInactiveItems;
            }
        }

        public SystemFieldLoaderStub(ReadSystemFieldMethod method, string fieldName, bool allowedInactiveItems)
        {
            rsfmMethod = method;
            sFieldName = fieldName;
            bAllowedInactiveItems = allowedInactiveItems;
            branch = 0;
        }

        public SystemFieldLoaderStub(ReadSystemFieldMethod method, string fieldName, bool allowedInactiveItems, int branchparameter)
        {
            rsfmMethod = method;
            sFieldName = fieldName;
            bAllowedInactiveItems = allowedInactiveItems;
            branch = branchparameter;
        }

        public SystemFieldLoaderStub(ReadSystemFieldMethod method, string fieldName)
        {
            rsfmMethod = method;
            sFieldName = fieldName;
            bAllowedInactiveItems = false;
            branch = 0;
        }

        public SystemFieldLoaderStub(ReadSystemFieldMethod method, string fieldName, int branchparameter)
        {
            rsfmMethod = method;
            sFieldName = fieldName;
            bAllowedInactiveItems = false;
            branch = branchparameter;
        }
    }


    /// <summary>
    /// Pairs a tree node with the list of members shown beneath it; ItemName is the display name,
    /// which defaults to the node text.
    /// </summary>
    private class RootNode
    {
        public TreeNode Node;
        public IList MemberList;
        public string ItemName;

        public RootNode(string NodeText,
            string NodeValue,
            IList Members)
        {
            Node = new TreeNode(NodeText, NodeValue);
            Node.SelectAction = TreeNodeSelectAction.Expand; // set to auto expand

            MemberList = Members;
            ItemName = NodeText;
        }

        public RootNode(string NodeText,
            string NodeValue,
            IList Members,
            string ItemDisplayName)
        {
            Node = new TreeNode(NodeText, NodeValue);
            Node.SelectAction = TreeNodeSelectAction.Expand; // set to auto expand

            MemberList = Members;
            ItemName = ItemDisplayName;
        }

        public RootNode(UdfSetupTable oUdfSetup)
        {
            Node = new TreeNode(oUdfSetup.Name.Value, oUdfSetup.Key);
            Node.SelectAction = TreeNodeSelectAction.Expand; // set to auto expand

            MemberList = oUdfSetup.Items;
            ItemName = oUdfSetup.Name.Value;
        }

        public RootNode(UdfSetupTable oUdfSetup, bool allowedInactiveItems)
        {
            string key = oUdfSetup.Key + ",";
            if (allowedInactiveItems)
                key += "I";

            Node = new TreeNode(oUdfSetup.Name.Value, key);
            Node.SelectAction = TreeNodeSelectAction.Expand; // set to auto expand

            MemberList = oUdfSetup.Items;
            ItemName = oUdfSetup.Name.Value;
        }

        /// <summary>
        /// Wraps an existing node; ItemName is left null here.
        /// </summary>
        public RootNode(TreeNode ExistingNode,
            IList Members)
        {
            Node = ExistingNode;
            MemberList = Members;
        }

        public RootNode()
        {
            Node = null;
            MemberList = null;
        }
    }


    #region The webform definition
    enum ButtonLocation { Top, Bottom, Both };

    public enum OpportuntyPreferenceKind {Stage, Rating, Reason};
    #endregion


    #region Delegate definitions
    /// <summary>
    /// Fills a root node's branch, typically from its MemberList.
    /// </summary>
    delegate void PopulateTreeBranchMethod(RootNode oNode);

    delegate UdfSetupList ReadSomeUdfSetupList(string searchString, bool readItems);

    delegate UdfSetup ReadSystemFieldMethod();
    #endregion
}
