/*
 * Exposes address-book operations as web methods on the partial ValrariaWebServiceData service,
 * each one a thin wrapper over the Valraria.Data library. Every method gets an AddressBookMaster
 * from GetAddressBookMaster, and most then open an access object from the caller's login string,
 * turn off PopulateFieldLabels and forward the arguments unchanged. Results travel back through
 * ref parameters, while the bool return and the out ErrorMessage report failure. Only MxException
 * is translated, into false with its Message and Detail copied. NoteAccessSetDefaultCSCaseNote
 * also maps a serialisable DefaultNote into the library's DefaultNote before the call and copies
 * the library's full field state back afterwards.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Valraria.Data;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.UI;
using System.Web.UI.WebControls;

using Valraria;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{   

    #region AddressBookMaster method implementations
    #region LoginWireless
    /// <summary>
    /// Logs in with a user id and password instead of a login string, unlike the other methods, and
    /// hands the library's result string to the caller in ReturnValue. Because ReturnValue is ref
    /// and is assigned only after LoginWireless returns, a failed login leaves it holding whatever
    /// value the caller sent in.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterLoginWireless(string sUserId, string sPassword, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as success, and only the MxException handler below switches it to false. A true
        // return with a null errMsg is therefore the success signal for callers.
        bool bRet = true;
        // An out parameter must be assigned on every path. Null here means no error, and the catch
        // block replaces it with a populated ErrorMessage.
        errMsg = null;
        
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();            
            ReturnValue = addressBookMaster.LoginWireless(sUserId, sPassword);
        }
        catch(MxException ex)
        {
            // Only MxException is turned into a false return. Any other exception type leaves the
            // method without reaching this handler, so neither the return value nor errMsg is
            // produced for it.
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bRet;
    }
    #endregion//LoginWireless
    #endregion//AddressBookMaster method implementations

    #region CampaignAccess
    #region Delete
    /// <summary>
    /// Deletes the campaign access record identified by sKey through a CampaignAccess object bound
    /// to the caller's login string. Nothing is returned beyond the bool, so success or failure is
    /// all the caller learns.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessDelete(string sLoginString, string sKey, out ErrorMessage errMsg)
    {

        bool bRet = true;
        errMsg = null;
        try
        {


            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // The access object is held only in this local variable and lives for this call alone,
            // so no access state is kept on the service between requests.
            CampaignAccess ObjCampaignAccess = addressBookMaster.CreateCampaignAccess(sLoginString);
            // Every method here that opens an access object clears PopulateFieldLabels before
            // using it. Keep the assignment ahead of the operation call so the setting is in force
            // when the library runs.
            ObjCampaignAccess.PopulateFieldLabels = false;


            // sKey is forwarded as given, with no null or empty check in this method. Any
            // validation is left to the library, and only its MxException is reported back.
            ObjCampaignAccess.Delete(sKey);
        }
        catch(MxException ex)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bRet;
    }
    #endregion//Delete

    #endregion//CampaignAccess

    #region AbEntryAccess method implementations
    #region UpdateOpportunityRoleContacts
    /// <summary>
    /// Passes the two entry keys through unchanged to the library's UpdateOpportunityRoleContacts.
    /// They are forwarded by position as source, then target, so swapping the arguments would swap
    /// their roles.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessUpdateOpportunityRoleContacts(string sLoginString, string sourceKey, string targetKey, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            AbEntryAccess ObjAbEntryAccess;
            ObjAbEntryAccess = addressBookMaster.CreateAbEntryAccess(sLoginString);
            ObjAbEntryAccess.PopulateFieldLabels = false;
            ObjAbEntryAccess.UpdateOpportunityRoleContacts(sourceKey,targetKey);
        }
        catch(MxException ex)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bRet;
    }
    #endregion//UpdateOpportunityRoleContacts
    #endregion//AbEntryAccess method implementations

    #region MxAbAccess method implementations
    #region GetLoggedInDbServer
    /// <summary>
    /// Puts the string returned by GetLoggedInDbServer into ReturnValue. It uses a NewsItemAccess
    /// object even though it sits in the MxAbAccess region, so it depends on CreateNewsItemAccess
    /// accepting the login string.
    /// </summary>
    [WebMethod]
    public bool NewsItemAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            NewsItemAccess newsItemAccess;
            newsItemAccess = addressBookMaster.CreateNewsItemAccess(sLoginString);
            newsItemAccess.PopulateFieldLabels = false;
            
            ReturnValue = newsItemAccess.GetLoggedInDbServer();
        }
        catch(MxException ex)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bRet;
    }
    #endregion//GetLoggedInDbServer
    #endregion//MxAbAccess method implementations

    #region DetailFieldAccess
    #region GetBestEmailAddress
    /// <summary>
    /// Looks up an email address for the record keyed by sParentKey and places the string the
    /// library returns in ReturnValue. The flags bCheckAll and bInherit go to the library unchanged
    /// and in that order. On an MxException, ReturnValue keeps the caller's original value.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessGetBestEmailAddress(string sLoginString, string sParentKey, bool bCheckAll, bool bInherit, ref string ReturnValue, out ErrorMessage errMsg)
    {


        bool bRet = true;
        errMsg = null;
        try
        {

            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            DetailFieldAccess ObjDetailFieldAccess = addressBookMaster.CreateDetailFieldAccess(sLoginString);
            ObjDetailFieldAccess.PopulateFieldLabels = false;


            ReturnValue = ObjDetailFieldAccess.GetBestEmailAddress(sParentKey, bCheckAll, bInherit);
        }
        catch(MxException ex)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bRet;
    }
    #endregion//GetBestEmailAddress

    #endregion//DetailFieldAccess

    #region CSCaseAccess method implementations
    #region IsUserNotificationTemplateDefinedForCSCaseCreate
    /// <summary>
    /// Returns the library's yes/no answer through the ref bool ReturnValue, separately from the
    /// method's own bool result. A true return only means the call succeeded, and the answer itself
    /// must be read from ReturnValue. On an MxException, ReturnValue is left as the caller passed
    /// it.
    /// </summary>
    [WebMethod]
    public bool CSCaseAccessIsUserNotificationTemplateDefinedForCSCaseCreate(string sLoginString, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            CSCaseAccess ObjCSCaseAccess;
            ObjCSCaseAccess = addressBookMaster.CreateCSCaseAccess(sLoginString);
            ObjCSCaseAccess.PopulateFieldLabels = false;
            
            ReturnValue = ObjCSCaseAccess.IsUserNotificationTemplateDefinedForCSCaseCreate();
        }
        catch(MxException ex)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bRet;
    }
    #endregion//IsUserNotificationTemplateDefinedForCSCaseCreate
    #endregion//CSCaseAccess method implementations

    #region NoteAccess
    #region SetDefaultCSCaseNote
    /// <summary>
    /// Maps the caller's DefaultNote into a library note and has the library apply the default CS
    /// case note for sUserKey. It then writes the library's complete note state back into
    /// pDefaultNote through the ref parameter. pDefaultNote and each of its field objects must be
    /// non-null, because their members are read without checks and a NullReferenceException is not
    /// caught here.
    /// </summary>
    [WebMethod]
    public bool NoteAccessSetDefaultCSCaseNote(string sLoginString, ref DefaultNote pDefaultNote, string sUserKey, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;

        try
        {

            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            NoteAccess ObjNoteAccess = addressBookMaster.CreateNoteAccess(sLoginString);
            ObjNoteAccess.PopulateFieldLabels = false;
            // The caller's note is copied field by field into a fresh library DefaultNote rather
            // than passed through, because the library call needs its own Valraria.Data type; the
            // web-facing DefaultNote is only a serialisable mirror of it.
            Valraria.Data.DefaultNote par_pNote = new Valraria.Data.DefaultNote();

            // A null or empty key is skipped, so the fresh note keeps its own key. For example,
            // Key = "" never reaches ResetKey, and the key the caller gets back is whatever the
            // library note holds after the call.
            if(pDefaultNote.Key != null && pDefaultNote.Key.Length>0)par_pNote.ResetKey(pDefaultNote.Key);
            // The Modifiable test reads the fresh library note, not the caller's copy, so a caller
            // cannot force a write by sending Modifiable = true. Fields the library reports as not
            // modifiable keep the library's values. RecordId and Type copy Value with no null
            // test, unlike the other fields below.
            if(par_pNote.RecordId.Modifiable)
            {
                par_pNote.RecordId.Value = pDefaultNote.RecordId.Value;
                par_pNote.RecordId.Tag = pDefaultNote.RecordId.Tag;
            }
            if(par_pNote.Owner.Modifiable)
            {
                // A null incoming Value is skipped so the library note's own value survives, while
                // Tag is copied even when it is null.
                if(pDefaultNote.Owner.Value != null)par_pNote.Owner.Value = pDefaultNote.Owner.Value;
                par_pNote.Owner.Tag = pDefaultNote.Owner.Tag;
            }
            if(par_pNote.ReadAccess.Modifiable)
            {
                if(pDefaultNote.ReadAccess.Value != null)par_pNote.ReadAccess.Value = pDefaultNote.ReadAccess.Value;
                par_pNote.ReadAccess.Tag = pDefaultNote.ReadAccess.Tag;
            }
            if(par_pNote.Type.Modifiable)
            {
                par_pNote.Type.Value = pDefaultNote.Type.Value;
                par_pNote.Type.Tag = pDefaultNote.Type.Tag;
            }
            if(par_pNote.TypeName.Modifiable)
            {
                if(pDefaultNote.TypeName.Value != null)par_pNote.TypeName.Value = pDefaultNote.TypeName.Value;
                par_pNote.TypeName.Tag = pDefaultNote.TypeName.Tag;
            }
            if(par_pNote.DateTime.Modifiable)
            {
                // The three parts are written only when non-null, in the order time, date, then
                // Value, so Value is the last one applied.
                if(pDefaultNote.DateTime.TimeValue != null)par_pNote.DateTime.TimeValue = pDefaultNote.DateTime.TimeValue;
                if(pDefaultNote.DateTime.DateValue != null)par_pNote.DateTime.DateValue = pDefaultNote.DateTime.DateValue;
                if(pDefaultNote.DateTime.Value != null)par_pNote.DateTime.Value = pDefaultNote.DateTime.Value;
                par_pNote.DateTime.Tag = pDefaultNote.DateTime.Tag;
            }
            if(par_pNote.Creator.Modifiable)
            {
                if(pDefaultNote.Creator.Value != null)par_pNote.Creator.Value = pDefaultNote.Creator.Value;
                par_pNote.Creator.Tag = pDefaultNote.Creator.Tag;
            }
            if(par_pNote.Category.Modifiable)
            {
                if(pDefaultNote.Category.Value != null)par_pNote.Category.Value = pDefaultNote.Category.Value;
                par_pNote.Category.Tag = pDefaultNote.Category.Tag;
            }
            if(par_pNote.Text.Modifiable)
            {
                if(pDefaultNote.Text.Value != null)par_pNote.Text.Value = pDefaultNote.Text.Value;
                par_pNote.Text.Tag = pDefaultNote.Text.Tag;
            }

            // Nothing in pDefaultNote changes before this call. If it throws an MxException, the
            // caller's note comes back exactly as sent and only errMsg reports the failure.
            ObjNoteAccess.SetDefaultCSCaseNote(par_pNote, sUserKey);
            // From here every listed property of every field is copied back without null checks,
            // so nulls from the library overwrite caller values. This includes metadata such as
            // limits, option-list settings, Mandatory, Modifiable and labels. For example, an
            // Owner.Value that was skipped on input because it was null returns holding the
            // library note's Owner value.
            pDefaultNote.RecordId.Modifiable = par_pNote.RecordId.Modifiable;
            pDefaultNote.RecordId.Value = par_pNote.RecordId.Value;
            pDefaultNote.RecordId.MaximumValue = par_pNote.RecordId.MaximumValue;
            pDefaultNote.RecordId.MinimumValue = par_pNote.RecordId.MinimumValue;
            pDefaultNote.RecordId.Key = par_pNote.RecordId.Key;
            pDefaultNote.RecordId.OptionListDefined = par_pNote.RecordId.OptionListDefined;
            pDefaultNote.RecordId.OptionListExclusive = par_pNote.RecordId.OptionListExclusive;
            pDefaultNote.RecordId.Mandatory = par_pNote.RecordId.Mandatory;
            pDefaultNote.RecordId.OptionListId = par_pNote.RecordId.OptionListId;
            pDefaultNote.RecordId.ResourceId = par_pNote.RecordId.ResourceId;
            pDefaultNote.RecordId.FieldLabel = par_pNote.RecordId.FieldLabel;
            pDefaultNote.RecordId.FieldName = par_pNote.RecordId.FieldName;
            pDefaultNote.RecordId.Tag = par_pNote.RecordId.Tag;
            pDefaultNote.Owner.MustBeUserOrGroupKey = par_pNote.Owner.MustBeUserOrGroupKey;
            pDefaultNote.Owner.MustBeUserKey = par_pNote.Owner.MustBeUserKey;
            pDefaultNote.Owner.MaximumCharacters = par_pNote.Owner.MaximumCharacters;
            pDefaultNote.Owner.MinimumCharacters = par_pNote.Owner.MinimumCharacters;
            pDefaultNote.Owner.Value = par_pNote.Owner.Value;
            pDefaultNote.Owner.Key = par_pNote.Owner.Key;
            pDefaultNote.Owner.OptionListDefined = par_pNote.Owner.OptionListDefined;
            pDefaultNote.Owner.OptionListExclusive = par_pNote.Owner.OptionListExclusive;
            pDefaultNote.Owner.Mandatory = par_pNote.Owner.Mandatory;
            pDefaultNote.Owner.OptionListId = par_pNote.Owner.OptionListId;
            pDefaultNote.Owner.ResourceId = par_pNote.Owner.ResourceId;
            pDefaultNote.Owner.Modifiable = par_pNote.Owner.Modifiable;
            pDefaultNote.Owner.FieldLabel = par_pNote.Owner.FieldLabel;
            pDefaultNote.Owner.FieldName = par_pNote.Owner.FieldName;
            pDefaultNote.Owner.Tag = par_pNote.Owner.Tag;
            pDefaultNote.ReadAccess.MustBeUserOrGroupKey = par_pNote.ReadAccess.MustBeUserOrGroupKey;
            pDefaultNote.ReadAccess.MustBeUserKey = par_pNote.ReadAccess.MustBeUserKey;
            pDefaultNote.ReadAccess.MaximumCharacters = par_pNote.ReadAccess.MaximumCharacters;
            pDefaultNote.ReadAccess.MinimumCharacters = par_pNote.ReadAccess.MinimumCharacters;
            pDefaultNote.ReadAccess.Value = par_pNote.ReadAccess.Value;
            pDefaultNote.ReadAccess.Key = par_pNote.ReadAccess.Key;
            pDefaultNote.ReadAccess.OptionListDefined = par_pNote.ReadAccess.OptionListDefined;
            pDefaultNote.ReadAccess.OptionListExclusive = par_pNote.ReadAccess.OptionListExclusive;
            pDefaultNote.ReadAccess.Mandatory = par_pNote.ReadAccess.Mandatory;
            pDefaultNote.ReadAccess.OptionListId = par_pNote.ReadAccess.OptionListId;
            pDefaultNote.ReadAccess.ResourceId = par_pNote.ReadAccess.ResourceId;
            pDefaultNote.ReadAccess.Modifiable = par_pNote.ReadAccess.Modifiable;
            pDefaultNote.ReadAccess.FieldLabel = par_pNote.ReadAccess.FieldLabel;
            pDefaultNote.ReadAccess.FieldName = par_pNote.ReadAccess.FieldName;
            pDefaultNote.ReadAccess.Tag = par_pNote.ReadAccess.Tag;
            pDefaultNote.Type.Modifiable = par_pNote.Type.Modifiable;
            pDefaultNote.Type.Value = par_pNote.Type.Value;
            pDefaultNote.Type.MaximumValue = par_pNote.Type.MaximumValue;
            pDefaultNote.Type.MinimumValue = par_pNote.Type.MinimumValue;
            pDefaultNote.Type.Key = par_pNote.Type.Key;
            pDefaultNote.Type.OptionListDefined = par_pNote.Type.OptionListDefined;
            pDefaultNote.Type.OptionListExclusive = par_pNote.Type.OptionListExclusive;
            pDefaultNote.Type.Mandatory = par_pNote.Type.Mandatory;
            pDefaultNote.Type.OptionListId = par_pNote.Type.OptionListId;
            pDefaultNote.Type.ResourceId = par_pNote.Type.ResourceId;
            pDefaultNote.Type.FieldLabel = par_pNote.Type.FieldLabel;
            pDefaultNote.Type.FieldName = par_pNote.Type.FieldName;
            pDefaultNote.Type.Tag = par_pNote.Type.Tag;
            pDefaultNote.TypeName.MustBeUserOrGroupKey = par_pNote.TypeName.MustBeUserOrGroupKey;
            pDefaultNote.TypeName.MustBeUserKey = par_pNote.TypeName.MustBeUserKey;
            pDefaultNote.TypeName.MaximumCharacters = par_pNote.TypeName.MaximumCharacters;
            pDefaultNote.TypeName.MinimumCharacters = par_pNote.TypeName.MinimumCharacters;
            pDefaultNote.TypeName.Value = par_pNote.TypeName.Value;
            pDefaultNote.TypeName.Key = par_pNote.TypeName.Key;
            pDefaultNote.TypeName.OptionListDefined = par_pNote.TypeName.OptionListDefined;
            pDefaultNote.TypeName.OptionListExclusive = par_pNote.TypeName.OptionListExclusive;
            pDefaultNote.TypeName.Mandatory = par_pNote.TypeName.Mandatory;
            pDefaultNote.TypeName.OptionListId = par_pNote.TypeName.OptionListId;
            pDefaultNote.TypeName.ResourceId = par_pNote.TypeName.ResourceId;
            pDefaultNote.TypeName.Modifiable = par_pNote.TypeName.Modifiable;
            pDefaultNote.TypeName.FieldLabel = par_pNote.TypeName.FieldLabel;
            pDefaultNote.TypeName.FieldName = par_pNote.TypeName.FieldName;
            pDefaultNote.TypeName.Tag = par_pNote.TypeName.Tag;
            pDefaultNote.DateTime.Modifiable = par_pNote.DateTime.Modifiable;
            pDefaultNote.DateTime.NullPossible = par_pNote.DateTime.NullPossible;
            pDefaultNote.DateTime.TimeValue = par_pNote.DateTime.TimeValue;
            pDefaultNote.DateTime.DateValue = par_pNote.DateTime.DateValue;
            pDefaultNote.DateTime.Value = par_pNote.DateTime.Value;
            // The pattern is read from the static MxDateTime.MxDateTimePattern rather than from
            // the library note's own DateTime field.
            pDefaultNote.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pDefaultNote.DateTime.Key = par_pNote.DateTime.Key;
            pDefaultNote.DateTime.OptionListDefined = par_pNote.DateTime.OptionListDefined;
            pDefaultNote.DateTime.OptionListExclusive = par_pNote.DateTime.OptionListExclusive;
            pDefaultNote.DateTime.Mandatory = par_pNote.DateTime.Mandatory;
            pDefaultNote.DateTime.OptionListId = par_pNote.DateTime.OptionListId;
            pDefaultNote.DateTime.ResourceId = par_pNote.DateTime.ResourceId;
            pDefaultNote.DateTime.FieldLabel = par_pNote.DateTime.FieldLabel;
            pDefaultNote.DateTime.FieldName = par_pNote.DateTime.FieldName;
            pDefaultNote.DateTime.Tag = par_pNote.DateTime.Tag;
            pDefaultNote.Creator.MustBeUserOrGroupKey = par_pNote.Creator.MustBeUserOrGroupKey;
            pDefaultNote.Creator.MustBeUserKey = par_pNote.Creator.MustBeUserKey;
            pDefaultNote.Creator.MaximumCharacters = par_pNote.Creator.MaximumCharacters;
            pDefaultNote.Creator.MinimumCharacters = par_pNote.Creator.MinimumCharacters;
            pDefaultNote.Creator.Value = par_pNote.Creator.Value;
            pDefaultNote.Creator.Key = par_pNote.Creator.Key;
            pDefaultNote.Creator.OptionListDefined = par_pNote.Creator.OptionListDefined;
            pDefaultNote.Creator.OptionListExclusive = par_pNote.Creator.OptionListExclusive;
            pDefaultNote.Creator.Mandatory = par_pNote.Creator.Mandatory;
            pDefaultNote.Creator.OptionListId = par_pNote.Creator.OptionListId;
            pDefaultNote.Creator.ResourceId = par_pNote.Creator.ResourceId;
            pDefaultNote.Creator.Modifiable = par_pNote.Creator.Modifiable;
            pDefaultNote.Creator.FieldLabel = par_pNote.Creator.FieldLabel;
            pDefaultNote.Creator.FieldName = par_pNote.Creator.FieldName;
            pDefaultNote.Creator.Tag = par_pNote.Creator.Tag;
            pDefaultNote.Category.MustBeUserOrGroupKey = par_pNote.Category.MustBeUserOrGroupKey;
            pDefaultNote.Category.MustBeUserKey = par_pNote.Category.MustBeUserKey;
            pDefaultNote.Category.MaximumCharacters = par_pNote.Category.MaximumCharacters;
            pDefaultNote.Category.MinimumCharacters = par_pNote.Category.MinimumCharacters;
            pDefaultNote.Category.Value = par_pNote.Category.Value;
            pDefaultNote.Category.Key = par_pNote.Category.Key;
            pDefaultNote.Category.OptionListDefined = par_pNote.Category.OptionListDefined;
            pDefaultNote.Category.OptionListExclusive = par_pNote.Category.OptionListExclusive;
            pDefaultNote.Category.Mandatory = par_pNote.Category.Mandatory;
            pDefaultNote.Category.OptionListId = par_pNote.Category.OptionListId;
            pDefaultNote.Category.ResourceId = par_pNote.Category.ResourceId;
            pDefaultNote.Category.Modifiable = par_pNote.Category.Modifiable;
            pDefaultNote.Category.FieldLabel = par_pNote.Category.FieldLabel;
            pDefaultNote.Category.FieldName = par_pNote.Category.FieldName;
            pDefaultNote.Category.Tag = par_pNote.Category.Tag;
            pDefaultNote.Text.MustBeUserOrGroupKey = par_pNote.Text.MustBeUserOrGroupKey;
            pDefaultNote.Text.MustBeUserKey = par_pNote.Text.MustBeUserKey;
            pDefaultNote.Text.MaximumCharacters = par_pNote.Text.MaximumCharacters;
            pDefaultNote.Text.MinimumCharacters = par_pNote.Text.MinimumCharacters;
            pDefaultNote.Text.Value = par_pNote.Text.Value;
            pDefaultNote.Text.Key = par_pNote.Text.Key;
            pDefaultNote.Text.OptionListDefined = par_pNote.Text.OptionListDefined;
            pDefaultNote.Text.OptionListExclusive = par_pNote.Text.OptionListExclusive;
            pDefaultNote.Text.Mandatory = par_pNote.Text.Mandatory;
            pDefaultNote.Text.OptionListId = par_pNote.Text.OptionListId;
            pDefaultNote.Text.ResourceId = par_pNote.Text.ResourceId;
            pDefaultNote.Text.Modifiable = par_pNote.Text.Modifiable;
            pDefaultNote.Text.FieldLabel = par_pNote.Text.FieldLabel;
            pDefaultNote.Text.FieldName = par_pNote.Text.FieldName;
            pDefaultNote.Text.Tag = par_pNote.Text.Tag;
            // The key is copied last, after all field values, so the caller receives the key the
            // library note holds after SetDefaultCSCaseNote. That key can differ from the one
            // sent, for instance when ResetKey was skipped for an empty key.
            pDefaultNote.Key = par_pNote.Key;

        }
        catch(MxException ex)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // Reached both on success and after an MxException. errMsg is non-null only in the second
        // case.
        return bRet;
    }
    #endregion//SetDefaultCSCaseNote

    #endregion//NoteAccess

}
