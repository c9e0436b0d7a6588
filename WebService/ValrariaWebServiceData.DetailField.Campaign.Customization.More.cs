/*
 * Exposes library operations as SOAP web methods, each wrapping a single Valraria.Data call. Most
 * methods get the shared AddressBookMaster, create an access object from the caller's login
 * string, turn off field-label population, make one call and return its result through a ref
 * parameter. The delete-customization and default-note methods instead rebuild the client's object
 * as a library object, run the call, and copy the library object's state back into the ref
 * argument. Every method returns true unless the library throws MxException; that exception is
 * converted into an ErrorMessage, and any other exception is not caught here.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Checks a campaign UDF setup name against a folder and puts the answer in ReturnValue. The
    /// bool return value only says whether the call finished without an MxException, so a client
    /// must check both. folderKey, name and ignoreKey are passed to the library unchanged.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessIsCampaignUdfSetupNameTakenInFolder(string sLoginString, string folderKey, string name,
        string ignoreKey, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        // Success is the default; only the catch block sets this to false, so an exception type
        // other than MxException leaves the method without any return value at all.
        bool bReturnValue = true;
        // errMsg is an out parameter, so the compiler requires it to be assigned on every path;
        // null here means no error occurred.
        errMsg = null;
        try
        {
            // The access object is built for each request from the login string; this method keeps
            // nothing between calls.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            DetailFieldAccess myDetailFieldAccess = addressBookMaster.CreateDetailFieldAccess(sLoginString);
            // In this file every access object has field labels turned off before its first call.
            myDetailFieldAccess.PopulateFieldLabels = false;
            // ReturnValue is assigned only if the library call returns. Because it is passed by
            // ref, after an MxException the client gets back the value it sent in.
            ReturnValue = myDetailFieldAccess.IsCampaignUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        }
        catch (MxException mxEx)
        {
            // On MxException the library's detail and message are copied into a new ErrorMessage,
            // and the client receives false with that message.
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        return bReturnValue;
    }

    /// <summary>
    /// Returns, through ReturnValue, the database server that the campaign access object reports
    /// for the given login. On failure ReturnValue keeps the client's original string.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bReturnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            CampaignAccess myCampaignAccess = addressBookMaster.CreateCampaignAccess(sLoginString);
            myCampaignAccess.PopulateFieldLabels = false;
            // The string comes straight from the library call and is not changed here.
            ReturnValue = myCampaignAccess.GetLoggedInDbServer();
        }
        catch (MxException mxEx)
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        return bReturnValue;
    }

    /// <summary>
    /// Deletes a customization string, using the client's object to identify and describe it. After
    /// the call it writes the library object's fields back into customizationStr, which is passed
    /// by ref.
    /// </summary>
    [WebMethod]
    public bool CustomizationAccessDeleteCustomizationStr(string sLoginString, ref CustomizationString customizationStr, out ErrorMessage errMsg)
    {
        bool bReturnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            CustomizationAccess myCustomizationAccess = addressBookMaster.CreateCustomizationAccess(sLoginString);
            myCustomizationAccess.PopulateFieldLabels = false;

            // A fresh library object is built from the client's copy rather than passed through,
            // because the SOAP type and the Valraria.Data type are distinct classes.
            Valraria.Data.CustomizationString pCustomizationStr = new Valraria.Data.CustomizationString();
                                                          
            // ResetKey runs only for a non-empty key. A null or "" key is skipped, so the new
            // object keeps the key it was created with.
            if (customizationStr.Key != null && customizationStr.Key.Length > 0)
                pCustomizationStr.ResetKey(customizationStr.Key);
                    
            // Each guarded field is copied only when the client sent a non-null value, so omitted
            // values keep the library object's defaults instead of being set to null.
            if (customizationStr.Comment != null)
                pCustomizationStr.Comment = customizationStr.Comment;

            if (customizationStr.Value != null)
                pCustomizationStr.Value = customizationStr.Value;

            if (customizationStr.DefaultValue != null)
                pCustomizationStr.DefaultValue = customizationStr.DefaultValue;

            if (customizationStr.ResourceId != null)
                pCustomizationStr.ResourceId = customizationStr.ResourceId;

            // ResourceType has no null check here, unlike the fields around it.
            pCustomizationStr.ResourceType =customizationStr.ResourceType;

            if (customizationStr.CustomizationType != null)
                pCustomizationStr.CustomizationType = customizationStr.CustomizationType;

            // CustomizationId is copied without a null check, the same as ResourceType.
            pCustomizationStr.CustomizationId =customizationStr.CustomizationId;

            // The delete runs on the rebuilt library object, not on the client's SOAP object.
            myCustomizationAccess.DeleteCustomizationStr(pCustomizationStr);

            // LastModifyDate and ModifiedBy are never sent to the library object, yet they are
            // copied back. The client therefore gets whatever values the library object holds for
            // them after the delete.
            customizationStr.LastModifyDate = pCustomizationStr.LastModifyDate;
            customizationStr.ModifiedBy = pCustomizationStr.ModifiedBy;
            customizationStr.Comment = pCustomizationStr.Comment;
            customizationStr.Value = pCustomizationStr.Value;
            customizationStr.DefaultValue = pCustomizationStr.DefaultValue;
            customizationStr.ResourceId = pCustomizationStr.ResourceId;
            customizationStr.ResourceType = pCustomizationStr.ResourceType;
            customizationStr.CustomizationType = pCustomizationStr.CustomizationType;
            customizationStr.CustomizationId = pCustomizationStr.CustomizationId;
            // Key is copied back last. If the key was skipped on input, the client now sees the
            // library object's own key.
            customizationStr.Key = pCustomizationStr.Key;
        }
        catch (MxException mxEx)
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        return bReturnValue;
    }

    /// <summary>
    /// Sets a default address-book entry note for sUserKey. The client's note is rebuilt field by
    /// field as a library DefaultNote, saved, and then fully copied back, including field metadata,
    /// into the ref pDefaultNote.
    /// </summary>
    [WebMethod]
    public bool NoteAccessSetDefaultAbEntryNote(string sLoginString, ref DefaultNote pDefaultNote, string sUserKey, out ErrorMessage errMsg)
    {
        bool bReturnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            NoteAccess myNoteAccess = addressBookMaster.CreateNoteAccess(sLoginString);
            myNoteAccess.PopulateFieldLabels = false;

            Valraria.Data.DefaultNote itmDefaultNote = new Valraria.Data.DefaultNote();
                                                          
            // The key rule matches the customization method: a null or empty key is not applied.
            if (pDefaultNote.Key != null && pDefaultNote.Key.Length > 0)
                itmDefaultNote.ResetKey(pDefaultNote.Key);
                    
            // A field is copied in only when the library object marks it Modifiable. The client's
            // value and Tag for a non-modifiable field are ignored, and that field keeps its
            // library default.
            if (itmDefaultNote.RecordId.Modifiable)
            {
                // RecordId's Value is copied with no null check. The string-like fields below copy
                // Value only when it is non-null.
                itmDefaultNote.RecordId.Value = pDefaultNote.RecordId.Value;
                itmDefaultNote.RecordId.Tag = pDefaultNote.RecordId.Tag;
            }

            if (itmDefaultNote.Owner.Modifiable)
            {
                // A null Value leaves the library default in place, but Tag is copied either way.
                // For example, Owner.Value null with Tag "x" gives the default owner with Tag "x".
                if (pDefaultNote.Owner.Value != null)
                    itmDefaultNote.Owner.Value = pDefaultNote.Owner.Value;
                itmDefaultNote.Owner.Tag = pDefaultNote.Owner.Tag;
            }

            if (itmDefaultNote.ReadAccess.Modifiable)
            {
                if (pDefaultNote.ReadAccess.Value != null)
                    itmDefaultNote.ReadAccess.Value = pDefaultNote.ReadAccess.Value;
                itmDefaultNote.ReadAccess.Tag = pDefaultNote.ReadAccess.Tag;
            }

            if (itmDefaultNote.Type.Modifiable)
            {
                // Type's Value is copied unconditionally, like RecordId's.
                itmDefaultNote.Type.Value = pDefaultNote.Type.Value;
                itmDefaultNote.Type.Tag = pDefaultNote.Type.Tag;
            }

            if (itmDefaultNote.TypeName.Modifiable)
            {
                if (pDefaultNote.TypeName.Value != null)
                    itmDefaultNote.TypeName.Value = pDefaultNote.TypeName.Value;
                itmDefaultNote.TypeName.Tag = pDefaultNote.TypeName.Tag;
            }

            // The date-time field has three value parts, each copied only if non-null. They are
            // applied in the order TimeValue, DateValue, Value, and Tag is copied even if all
            // three are null.
            if (itmDefaultNote.DateTime.Modifiable)
            {
                if (pDefaultNote.DateTime.TimeValue != null)
                    itmDefaultNote.DateTime.TimeValue = pDefaultNote.DateTime.TimeValue;
            
                if (pDefaultNote.DateTime.DateValue != null)
                    itmDefaultNote.DateTime.DateValue = pDefaultNote.DateTime.DateValue;
            
                if (pDefaultNote.DateTime.Value != null)
                    itmDefaultNote.DateTime.Value = pDefaultNote.DateTime.Value;
                itmDefaultNote.DateTime.Tag = pDefaultNote.DateTime.Tag;
            }

            if (itmDefaultNote.Creator.Modifiable)
            {
                if (pDefaultNote.Creator.Value != null)
                    itmDefaultNote.Creator.Value = pDefaultNote.Creator.Value;
                itmDefaultNote.Creator.Tag = pDefaultNote.Creator.Tag;
            }

            if (itmDefaultNote.Category.Modifiable)
            {
                if (pDefaultNote.Category.Value != null)
                    itmDefaultNote.Category.Value = pDefaultNote.Category.Value;
                itmDefaultNote.Category.Tag = pDefaultNote.Category.Tag;
            }

            if (itmDefaultNote.Text.Modifiable)
            {
                if (pDefaultNote.Text.Value != null)
                    itmDefaultNote.Text.Value = pDefaultNote.Text.Value;
                itmDefaultNote.Text.Tag = pDefaultNote.Text.Tag;
            }

            // The save uses the rebuilt note and the separate sUserKey argument. The copy-back
            // below runs only if this call returns without throwing.
            myNoteAccess.SetDefaultAbEntryNote(itmDefaultNote, sUserKey);

            // The copy-back covers more than values. Range limits, option-list settings,
            // Mandatory, Modifiable, labels and names all come from the library object, so the
            // client receives the field definitions as they stand after the save.
            pDefaultNote.RecordId.Value = itmDefaultNote.RecordId.Value;
            pDefaultNote.RecordId.MaximumValue = itmDefaultNote.RecordId.MaximumValue;
            pDefaultNote.RecordId.MinimumValue = itmDefaultNote.RecordId.MinimumValue;
            pDefaultNote.RecordId.Key = itmDefaultNote.RecordId.Key;
            pDefaultNote.RecordId.OptionListDefined = itmDefaultNote.RecordId.OptionListDefined;
            pDefaultNote.RecordId.OptionListExclusive = itmDefaultNote.RecordId.OptionListExclusive;
            pDefaultNote.RecordId.Mandatory = itmDefaultNote.RecordId.Mandatory;
            pDefaultNote.RecordId.OptionListId = itmDefaultNote.RecordId.OptionListId;
            pDefaultNote.RecordId.ResourceId = itmDefaultNote.RecordId.ResourceId;
            pDefaultNote.RecordId.Modifiable = itmDefaultNote.RecordId.Modifiable;
            pDefaultNote.RecordId.FieldLabel = itmDefaultNote.RecordId.FieldLabel;
            pDefaultNote.RecordId.FieldName = itmDefaultNote.RecordId.FieldName;
            pDefaultNote.RecordId.Tag = itmDefaultNote.RecordId.Tag;
            // The string-like fields carry character limits and user-or-group key flags in place
            // of the minimum and maximum values used by RecordId and Type.
            pDefaultNote.Owner.MustBeUserOrGroupKey = itmDefaultNote.Owner.MustBeUserOrGroupKey;
            pDefaultNote.Owner.MustBeUserKey = itmDefaultNote.Owner.MustBeUserKey;
            pDefaultNote.Owner.MaximumCharacters = itmDefaultNote.Owner.MaximumCharacters;
            pDefaultNote.Owner.MinimumCharacters = itmDefaultNote.Owner.MinimumCharacters;
            pDefaultNote.Owner.Value = itmDefaultNote.Owner.Value;
            pDefaultNote.Owner.Key = itmDefaultNote.Owner.Key;
            pDefaultNote.Owner.OptionListDefined = itmDefaultNote.Owner.OptionListDefined;
            pDefaultNote.Owner.OptionListExclusive = itmDefaultNote.Owner.OptionListExclusive;
            pDefaultNote.Owner.Mandatory = itmDefaultNote.Owner.Mandatory;
            pDefaultNote.Owner.OptionListId = itmDefaultNote.Owner.OptionListId;
            pDefaultNote.Owner.ResourceId = itmDefaultNote.Owner.ResourceId;
            pDefaultNote.Owner.Modifiable = itmDefaultNote.Owner.Modifiable;
            pDefaultNote.Owner.FieldLabel = itmDefaultNote.Owner.FieldLabel;
            pDefaultNote.Owner.FieldName = itmDefaultNote.Owner.FieldName;
            pDefaultNote.Owner.Tag = itmDefaultNote.Owner.Tag;
            pDefaultNote.ReadAccess.MustBeUserOrGroupKey = itmDefaultNote.ReadAccess.MustBeUserOrGroupKey;
            pDefaultNote.ReadAccess.MustBeUserKey = itmDefaultNote.ReadAccess.MustBeUserKey;
            pDefaultNote.ReadAccess.MaximumCharacters = itmDefaultNote.ReadAccess.MaximumCharacters;
            pDefaultNote.ReadAccess.MinimumCharacters = itmDefaultNote.ReadAccess.MinimumCharacters;
            pDefaultNote.ReadAccess.Value = itmDefaultNote.ReadAccess.Value;
            pDefaultNote.ReadAccess.Key = itmDefaultNote.ReadAccess.Key;
            pDefaultNote.ReadAccess.OptionListDefined = itmDefaultNote.ReadAccess.OptionListDefined;
            pDefaultNote.ReadAccess.OptionListExclusive = itmDefaultNote.ReadAccess.OptionListExclusive;
            pDefaultNote.ReadAccess.Mandatory = itmDefaultNote.ReadAccess.Mandatory;
            pDefaultNote.ReadAccess.OptionListId = itmDefaultNote.ReadAccess.OptionListId;
            pDefaultNote.ReadAccess.ResourceId = itmDefaultNote.ReadAccess.ResourceId;
            pDefaultNote.ReadAccess.Modifiable = itmDefaultNote.ReadAccess.Modifiable;
            pDefaultNote.ReadAccess.FieldLabel = itmDefaultNote.ReadAccess.FieldLabel;
            pDefaultNote.ReadAccess.FieldName = itmDefaultNote.ReadAccess.FieldName;
            pDefaultNote.ReadAccess.Tag = itmDefaultNote.ReadAccess.Tag;
            // Type is copied back with the same members as RecordId: value, range, option-list
            // data, flags, labels and Tag.
            pDefaultNote.Type.Value = itmDefaultNote.Type.Value;
            pDefaultNote.Type.MaximumValue = itmDefaultNote.Type.MaximumValue;
            pDefaultNote.Type.MinimumValue = itmDefaultNote.Type.MinimumValue;
            pDefaultNote.Type.Key = itmDefaultNote.Type.Key;
            pDefaultNote.Type.OptionListDefined = itmDefaultNote.Type.OptionListDefined;
            pDefaultNote.Type.OptionListExclusive = itmDefaultNote.Type.OptionListExclusive;
            pDefaultNote.Type.Mandatory = itmDefaultNote.Type.Mandatory;
            pDefaultNote.Type.OptionListId = itmDefaultNote.Type.OptionListId;
            pDefaultNote.Type.ResourceId = itmDefaultNote.Type.ResourceId;
            pDefaultNote.Type.Modifiable = itmDefaultNote.Type.Modifiable;
            pDefaultNote.Type.FieldLabel = itmDefaultNote.Type.FieldLabel;
            pDefaultNote.Type.FieldName = itmDefaultNote.Type.FieldName;
            pDefaultNote.Type.Tag = itmDefaultNote.Type.Tag;
            pDefaultNote.TypeName.MustBeUserOrGroupKey = itmDefaultNote.TypeName.MustBeUserOrGroupKey;
            pDefaultNote.TypeName.MustBeUserKey = itmDefaultNote.TypeName.MustBeUserKey;
            pDefaultNote.TypeName.MaximumCharacters = itmDefaultNote.TypeName.MaximumCharacters;
            pDefaultNote.TypeName.MinimumCharacters = itmDefaultNote.TypeName.MinimumCharacters;
            pDefaultNote.TypeName.Value = itmDefaultNote.TypeName.Value;
            pDefaultNote.TypeName.Key = itmDefaultNote.TypeName.Key;
            pDefaultNote.TypeName.OptionListDefined = itmDefaultNote.TypeName.OptionListDefined;
            pDefaultNote.TypeName.OptionListExclusive = itmDefaultNote.TypeName.OptionListExclusive;
            pDefaultNote.TypeName.Mandatory = itmDefaultNote.TypeName.Mandatory;
            pDefaultNote.TypeName.OptionListId = itmDefaultNote.TypeName.OptionListId;
            pDefaultNote.TypeName.ResourceId = itmDefaultNote.TypeName.ResourceId;
            pDefaultNote.TypeName.Modifiable = itmDefaultNote.TypeName.Modifiable;
            pDefaultNote.TypeName.FieldLabel = itmDefaultNote.TypeName.FieldLabel;
            pDefaultNote.TypeName.FieldName = itmDefaultNote.TypeName.FieldName;
            pDefaultNote.TypeName.Tag = itmDefaultNote.TypeName.Tag;
            // The date-time field also returns NullPossible and all three value parts. Value parts
            // the client sent as null now come back with the library's values.
            pDefaultNote.DateTime.NullPossible = itmDefaultNote.DateTime.NullPossible;
            pDefaultNote.DateTime.TimeValue = itmDefaultNote.DateTime.TimeValue;
            pDefaultNote.DateTime.DateValue = itmDefaultNote.DateTime.DateValue;
            pDefaultNote.DateTime.Value = itmDefaultNote.DateTime.Value;
            // The pattern is read from a static member of the library's MxDateTime class, not from
            // the note instance, so every note returned here gets the same pattern.
            pDefaultNote.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pDefaultNote.DateTime.Key = itmDefaultNote.DateTime.Key;
            pDefaultNote.DateTime.OptionListDefined = itmDefaultNote.DateTime.OptionListDefined;
            pDefaultNote.DateTime.OptionListExclusive = itmDefaultNote.DateTime.OptionListExclusive;
            pDefaultNote.DateTime.Mandatory = itmDefaultNote.DateTime.Mandatory;
            pDefaultNote.DateTime.OptionListId = itmDefaultNote.DateTime.OptionListId;
            pDefaultNote.DateTime.ResourceId = itmDefaultNote.DateTime.ResourceId;
            pDefaultNote.DateTime.Modifiable = itmDefaultNote.DateTime.Modifiable;
            pDefaultNote.DateTime.FieldLabel = itmDefaultNote.DateTime.FieldLabel;
            pDefaultNote.DateTime.FieldName = itmDefaultNote.DateTime.FieldName;
            pDefaultNote.DateTime.Tag = itmDefaultNote.DateTime.Tag;
            pDefaultNote.Creator.MustBeUserOrGroupKey = itmDefaultNote.Creator.MustBeUserOrGroupKey;
            pDefaultNote.Creator.MustBeUserKey = itmDefaultNote.Creator.MustBeUserKey;
            pDefaultNote.Creator.MaximumCharacters = itmDefaultNote.Creator.MaximumCharacters;
            pDefaultNote.Creator.MinimumCharacters = itmDefaultNote.Creator.MinimumCharacters;
            pDefaultNote.Creator.Value = itmDefaultNote.Creator.Value;
            pDefaultNote.Creator.Key = itmDefaultNote.Creator.Key;
            pDefaultNote.Creator.OptionListDefined = itmDefaultNote.Creator.OptionListDefined;
            pDefaultNote.Creator.OptionListExclusive = itmDefaultNote.Creator.OptionListExclusive;
            pDefaultNote.Creator.Mandatory = itmDefaultNote.Creator.Mandatory;
            pDefaultNote.Creator.OptionListId = itmDefaultNote.Creator.OptionListId;
            pDefaultNote.Creator.ResourceId = itmDefaultNote.Creator.ResourceId;
            pDefaultNote.Creator.Modifiable = itmDefaultNote.Creator.Modifiable;
            pDefaultNote.Creator.FieldLabel = itmDefaultNote.Creator.FieldLabel;
            pDefaultNote.Creator.FieldName = itmDefaultNote.Creator.FieldName;
            pDefaultNote.Creator.Tag = itmDefaultNote.Creator.Tag;
            // Category and Text below follow the same copy-back member set as Owner.
            pDefaultNote.Category.MustBeUserOrGroupKey = itmDefaultNote.Category.MustBeUserOrGroupKey;
            pDefaultNote.Category.MustBeUserKey = itmDefaultNote.Category.MustBeUserKey;
            pDefaultNote.Category.MaximumCharacters = itmDefaultNote.Category.MaximumCharacters;
            pDefaultNote.Category.MinimumCharacters = itmDefaultNote.Category.MinimumCharacters;
            pDefaultNote.Category.Value = itmDefaultNote.Category.Value;
            pDefaultNote.Category.Key = itmDefaultNote.Category.Key;
            pDefaultNote.Category.OptionListDefined = itmDefaultNote.Category.OptionListDefined;
            pDefaultNote.Category.OptionListExclusive = itmDefaultNote.Category.OptionListExclusive;
            pDefaultNote.Category.Mandatory = itmDefaultNote.Category.Mandatory;
            pDefaultNote.Category.OptionListId = itmDefaultNote.Category.OptionListId;
            pDefaultNote.Category.ResourceId = itmDefaultNote.Category.ResourceId;
            pDefaultNote.Category.Modifiable = itmDefaultNote.Category.Modifiable;
            pDefaultNote.Category.FieldLabel = itmDefaultNote.Category.FieldLabel;
            pDefaultNote.Category.FieldName = itmDefaultNote.Category.FieldName;
            pDefaultNote.Category.Tag = itmDefaultNote.Category.Tag;
            pDefaultNote.Text.MustBeUserOrGroupKey = itmDefaultNote.Text.MustBeUserOrGroupKey;
            pDefaultNote.Text.MustBeUserKey = itmDefaultNote.Text.MustBeUserKey;
            pDefaultNote.Text.MaximumCharacters = itmDefaultNote.Text.MaximumCharacters;
            pDefaultNote.Text.MinimumCharacters = itmDefaultNote.Text.MinimumCharacters;
            pDefaultNote.Text.Value = itmDefaultNote.Text.Value;
            pDefaultNote.Text.Key = itmDefaultNote.Text.Key;
            pDefaultNote.Text.OptionListDefined = itmDefaultNote.Text.OptionListDefined;
            pDefaultNote.Text.OptionListExclusive = itmDefaultNote.Text.OptionListExclusive;
            pDefaultNote.Text.Mandatory = itmDefaultNote.Text.Mandatory;
            pDefaultNote.Text.OptionListId = itmDefaultNote.Text.OptionListId;
            pDefaultNote.Text.ResourceId = itmDefaultNote.Text.ResourceId;
            pDefaultNote.Text.Modifiable = itmDefaultNote.Text.Modifiable;
            pDefaultNote.Text.FieldLabel = itmDefaultNote.Text.FieldLabel;
            pDefaultNote.Text.FieldName = itmDefaultNote.Text.FieldName;
            pDefaultNote.Text.Tag = itmDefaultNote.Text.Tag;
            // Key is copied last, so the client receives whatever key the library object holds
            // after the save, even if it sent none.
            pDefaultNote.Key = itmDefaultNote.Key;
        }
        catch (MxException mxEx)
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        return bReturnValue;
    }

    /// <summary>
    /// Reads the "my work day" force-startup setting for sUserKey into ReturnValue. The login
    /// string selects the access context, and sUserKey selects whose setting is read.
    /// </summary>
    [WebMethod]
    public bool ConfigSettingAccessGetMyWorkDayForceStartup(string sLoginString, string sUserKey, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool bReturnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            ConfigSettingAccess myConfigSettingAccess = addressBookMaster.CreateConfigSettingAccess(sLoginString);
            myConfigSettingAccess.PopulateFieldLabels = false;
            // The library's bool goes to ReturnValue. The method's own bool return only reports
            // success or failure.
            ReturnValue = myConfigSettingAccess.GetMyWorkDayForceStartup(sUserKey);
        }
        catch (MxException mxEx)
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        return bReturnValue;
    }

    /// <summary>
    /// Calls MxSearchString.MakeLIST directly, the only method in this file that needs no login and
    /// no AddressBookMaster.
    /// </summary>
    [WebMethod]
    public bool MxSearchStringMakeLIST(string[] sKeys, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bReturnValue = true;
        errMsg = null;
        try
        {
            // sKeys is passed as received. Whatever MakeLIST does with null or empty arrays
            // reaches the client unchanged, unless it throws MxException.
            ReturnValue = MxSearchString.MakeLIST(sKeys);
        }
        catch (MxException mxEx)
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        return bReturnValue;
    }

    /// <summary>
    /// Writes the show-tasks-and-appointments option for sUserKey. There is no ReturnValue
    /// parameter, so the bool return value is the only sign that the write succeeded.
    /// </summary>
    [WebMethod]
    public bool ConfigSettingAccessSetMyWorkDayShowTasksAndAppointments(string sLoginString, string sUserKey, bool bOption, out ErrorMessage errMsg)
    {
        bool bReturnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            ConfigSettingAccess myConfigSettingAccess = addressBookMaster.CreateConfigSettingAccess(sLoginString);
            myConfigSettingAccess.PopulateFieldLabels = false;
            // bOption is passed straight through; this method does not read the setting back to
            // confirm the write.
            myConfigSettingAccess.SetMyWorkDayShowTasksAndAppointments(sUserKey, bOption);
        }
        catch (MxException mxEx)
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        return bReturnValue;
    }

    /// <summary>
    /// Looks up the prefix for the currency identified by sCurrencyKey and returns it in
    /// ReturnValue. If the lookup throws MxException, the client's original string is returned
    /// along with false.
    /// </summary>
    [WebMethod]
    public bool CurrencyAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bReturnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            CurrencyAccess myCurrencyAccess = addressBookMaster.CreateCurrencyAccess(sLoginString);
            myCurrencyAccess.PopulateFieldLabels = false;
            ReturnValue = myCurrencyAccess.ReadCurrencyPrefix(sCurrencyKey);
        }
        catch (MxException mxEx)
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        return bReturnValue;
    }
}
