/*
 * Exposes three SOAP web methods on the partial web service class, and each follows one pattern:
 * it gets the address book master, creates an access object from the caller's login string, turns
 * off field-label population and calls one operation on it. Each returns true on success. When an
 * MxException is thrown, it returns false and fills errMsg from that exception; other exception
 * types are not caught and leave the method. Results travel back through ref parameters, which
 * keep the caller's incoming values when the call fails. The note method also copies the client's
 * note into a fresh DefaultNote before the call, then copies the stored note's values and field
 * metadata back into the caller's object afterwards.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;


using Valraria.Data;

public partial class ValrariaWebServiceData : WebService {
    /// <summary>
    /// Stores the caller's default campaign note for sUserKey and returns it updated through the
    /// ref parameter. If the exception comes from SetDefaultCampaignNote or any earlier step,
    /// pDefaultNote is returned exactly as the caller sent it, because the copy-back only runs
    /// after that call returns normally.
    /// </summary>
    [WebMethod]
    public bool NoteAccessSetDefaultCampaignNote(string sLoginString, ref DefaultNote pDefaultNote, string sUserKey, out ErrorMessage errMsg) 
    {
        // Starts true and is cleared only in the catch, so any run that reaches the return without
        // an MxException reports success.
        bool bSucceeded = true;
        // The out parameter must be assigned on every path; null here tells the caller there is no
        // error detail.
        errMsg = null;

        try {
            AddressBookMaster pAddressBookMaster = GetAddressBookMaster();

            // A new NoteAccess is created on every request from the login string, so no access
            // object is reused between calls in this method.
            NoteAccess pNoteAccess = pAddressBookMaster.CreateNoteAccess(sLoginString);
            // Set before SetDefaultCampaignNote so that the setting is already in place when the
            // note is stored.
            pNoteAccess.PopulateFieldLabels = false;

            // The note passed on is built fresh rather than taken from the request. Only fields
            // that the fresh note reports as Modifiable receive client data, and every other field
            // keeps the value a new DefaultNote starts with.
            Valraria.Data.DefaultNote pDefaultNoteVarMxOut = new Valraria.Data.DefaultNote();
                                
            // ResetKey runs only for a non-null, non-empty key. A key of null or "" leaves the
            // fresh note's key as constructed, so no existing key is applied to it.
            if ((pDefaultNote.Key != null) && (pDefaultNote.Key.Length > 0)) 
                pDefaultNoteVarMxOut.ResetKey(pDefaultNote.Key);
            
            // Modifiable is read from the fresh note, not from the client's object, so a client
            // cannot open a field for writing by marking it Modifiable in its request.
            if (pDefaultNoteVarMxOut.RecordId.Modifiable) 
            {
                // RecordId.Value is copied with no null check, as Type.Value is further down. The
                // text-like fields below check for null first.
                pDefaultNoteVarMxOut.RecordId.Value = pDefaultNote.RecordId.Value;
                pDefaultNoteVarMxOut.RecordId.Tag = pDefaultNote.RecordId.Tag;
            }
            
            if (pDefaultNoteVarMxOut.Owner.Modifiable) 
            {
                // A null client value leaves the fresh note's own Owner value in place, while Tag
                // is copied whether or not Value is null. ReadAccess, TypeName, Creator, Category
                // and Text follow the same rule.
                if (pDefaultNote.Owner.Value != null) 
                    pDefaultNoteVarMxOut.Owner.Value = pDefaultNote.Owner.Value;

                pDefaultNoteVarMxOut.Owner.Tag = pDefaultNote.Owner.Tag;
            }
            
            if (pDefaultNoteVarMxOut.ReadAccess.Modifiable) 
            {
                if (pDefaultNote.ReadAccess.Value != null) 
                    pDefaultNoteVarMxOut.ReadAccess.Value = pDefaultNote.ReadAccess.Value;

                pDefaultNoteVarMxOut.ReadAccess.Tag = pDefaultNote.ReadAccess.Tag;
            }
            
            if (pDefaultNoteVarMxOut.Type.Modifiable) 
            {
                // Copied as soon as Type is modifiable, with no null check on Value.
                pDefaultNoteVarMxOut.Type.Value = pDefaultNote.Type.Value;
                pDefaultNoteVarMxOut.Type.Tag = pDefaultNote.Type.Tag;
            }
            
            if (pDefaultNoteVarMxOut.TypeName.Modifiable) 
            {
                if (pDefaultNote.TypeName.Value != null) 
                    pDefaultNoteVarMxOut.TypeName.Value = pDefaultNote.TypeName.Value;

                pDefaultNoteVarMxOut.TypeName.Tag = pDefaultNote.TypeName.Tag;
            }
            
            if (pDefaultNoteVarMxOut.DateTime.Modifiable) 
            {
                // The three DateTime parts are checked one by one, so a client can send only
                // DateValue, for example, and TimeValue and Value keep the fresh note's defaults.
                if (pDefaultNote.DateTime.TimeValue != null) 
                    pDefaultNoteVarMxOut.DateTime.TimeValue = pDefaultNote.DateTime.TimeValue;

                if (pDefaultNote.DateTime.DateValue != null) 
                    pDefaultNoteVarMxOut.DateTime.DateValue = pDefaultNote.DateTime.DateValue;

                if (pDefaultNote.DateTime.Value != null) 
                    pDefaultNoteVarMxOut.DateTime.Value = pDefaultNote.DateTime.Value;

                // Tag is copied even when all three date and time parts were null.
                pDefaultNoteVarMxOut.DateTime.Tag = pDefaultNote.DateTime.Tag;
            }
            
            if (pDefaultNoteVarMxOut.Creator.Modifiable) 
            {
                if (pDefaultNote.Creator.Value != null) 
                    pDefaultNoteVarMxOut.Creator.Value = pDefaultNote.Creator.Value;

                pDefaultNoteVarMxOut.Creator.Tag = pDefaultNote.Creator.Tag;
            }
            
            if (pDefaultNoteVarMxOut.Category.Modifiable) 
            {
                if (pDefaultNote.Category.Value != null) 
                    pDefaultNoteVarMxOut.Category.Value = pDefaultNote.Category.Value;

                pDefaultNoteVarMxOut.Category.Tag = pDefaultNote.Category.Tag;
            }
            
            if (pDefaultNoteVarMxOut.Text.Modifiable) 
            {
                if (pDefaultNote.Text.Value != null) 
                    pDefaultNoteVarMxOut.Text.Value = pDefaultNote.Text.Value;

                pDefaultNoteVarMxOut.Text.Tag = pDefaultNote.Text.Tag;
            }
                                
            // Everything after this line is the copy-back. It runs only when this call returns
            // without throwing, which is why a failure leaves the caller's note untouched.
            pNoteAccess.SetDefaultCampaignNote(pDefaultNoteVarMxOut, sUserKey);

            // The copy-back overwrites the caller's values and also each field's rules:
            // Modifiable, Mandatory, limits, option-list data, Key, FieldName, FieldLabel and
            // ResourceId. The client therefore learns which fields it may change next time. There
            // are no null checks here, so a null on the stored note replaces a value the client
            // sent.
            pDefaultNote.RecordId.Modifiable = pDefaultNoteVarMxOut.RecordId.Modifiable;
            pDefaultNote.RecordId.Value = pDefaultNoteVarMxOut.RecordId.Value;
            pDefaultNote.RecordId.MaximumValue = pDefaultNoteVarMxOut.RecordId.MaximumValue;
            pDefaultNote.RecordId.MinimumValue = pDefaultNoteVarMxOut.RecordId.MinimumValue;
            pDefaultNote.RecordId.Key = pDefaultNoteVarMxOut.RecordId.Key;
            pDefaultNote.RecordId.OptionListDefined = pDefaultNoteVarMxOut.RecordId.OptionListDefined;
            pDefaultNote.RecordId.OptionListExclusive = pDefaultNoteVarMxOut.RecordId.OptionListExclusive;
            pDefaultNote.RecordId.Mandatory = pDefaultNoteVarMxOut.RecordId.Mandatory;
            pDefaultNote.RecordId.OptionListId = pDefaultNoteVarMxOut.RecordId.OptionListId;
            pDefaultNote.RecordId.ResourceId = pDefaultNoteVarMxOut.RecordId.ResourceId;
            pDefaultNote.RecordId.FieldLabel = pDefaultNoteVarMxOut.RecordId.FieldLabel;
            pDefaultNote.RecordId.FieldName = pDefaultNoteVarMxOut.RecordId.FieldName;
            pDefaultNote.RecordId.Tag = pDefaultNoteVarMxOut.RecordId.Tag;
            // The text-like fields carry MustBeUserKey, MustBeUserOrGroupKey and character limits,
            // while RecordId and Type above carry MinimumValue and MaximumValue instead. Each
            // block copies the properties that belong to its field's kind.
            pDefaultNote.Owner.MustBeUserOrGroupKey = pDefaultNoteVarMxOut.Owner.MustBeUserOrGroupKey;
            pDefaultNote.Owner.MustBeUserKey = pDefaultNoteVarMxOut.Owner.MustBeUserKey;
            pDefaultNote.Owner.MaximumCharacters = pDefaultNoteVarMxOut.Owner.MaximumCharacters;
            pDefaultNote.Owner.MinimumCharacters = pDefaultNoteVarMxOut.Owner.MinimumCharacters;
            pDefaultNote.Owner.Value = pDefaultNoteVarMxOut.Owner.Value;
            pDefaultNote.Owner.Key = pDefaultNoteVarMxOut.Owner.Key;
            pDefaultNote.Owner.OptionListDefined = pDefaultNoteVarMxOut.Owner.OptionListDefined;
            pDefaultNote.Owner.OptionListExclusive = pDefaultNoteVarMxOut.Owner.OptionListExclusive;
            pDefaultNote.Owner.Mandatory = pDefaultNoteVarMxOut.Owner.Mandatory;
            pDefaultNote.Owner.OptionListId = pDefaultNoteVarMxOut.Owner.OptionListId;
            pDefaultNote.Owner.ResourceId = pDefaultNoteVarMxOut.Owner.ResourceId;
            pDefaultNote.Owner.Modifiable = pDefaultNoteVarMxOut.Owner.Modifiable;
            pDefaultNote.Owner.FieldLabel = pDefaultNoteVarMxOut.Owner.FieldLabel;
            pDefaultNote.Owner.FieldName = pDefaultNoteVarMxOut.Owner.FieldName;
            pDefaultNote.Owner.Tag = pDefaultNoteVarMxOut.Owner.Tag;
            pDefaultNote.ReadAccess.MustBeUserOrGroupKey = pDefaultNoteVarMxOut.ReadAccess.MustBeUserOrGroupKey;
            pDefaultNote.ReadAccess.MustBeUserKey = pDefaultNoteVarMxOut.ReadAccess.MustBeUserKey;
            pDefaultNote.ReadAccess.MaximumCharacters = pDefaultNoteVarMxOut.ReadAccess.MaximumCharacters;
            pDefaultNote.ReadAccess.MinimumCharacters = pDefaultNoteVarMxOut.ReadAccess.MinimumCharacters;
            pDefaultNote.ReadAccess.Value = pDefaultNoteVarMxOut.ReadAccess.Value;
            pDefaultNote.ReadAccess.Key = pDefaultNoteVarMxOut.ReadAccess.Key;
            pDefaultNote.ReadAccess.OptionListDefined = pDefaultNoteVarMxOut.ReadAccess.OptionListDefined;
            pDefaultNote.ReadAccess.OptionListExclusive = pDefaultNoteVarMxOut.ReadAccess.OptionListExclusive;
            pDefaultNote.ReadAccess.Mandatory = pDefaultNoteVarMxOut.ReadAccess.Mandatory;
            pDefaultNote.ReadAccess.OptionListId = pDefaultNoteVarMxOut.ReadAccess.OptionListId;
            pDefaultNote.ReadAccess.ResourceId = pDefaultNoteVarMxOut.ReadAccess.ResourceId;
            pDefaultNote.ReadAccess.Modifiable = pDefaultNoteVarMxOut.ReadAccess.Modifiable;
            pDefaultNote.ReadAccess.FieldLabel = pDefaultNoteVarMxOut.ReadAccess.FieldLabel;
            pDefaultNote.ReadAccess.FieldName = pDefaultNoteVarMxOut.ReadAccess.FieldName;
            pDefaultNote.ReadAccess.Tag = pDefaultNoteVarMxOut.ReadAccess.Tag;
            pDefaultNote.Type.Modifiable = pDefaultNoteVarMxOut.Type.Modifiable;
            pDefaultNote.Type.Value = pDefaultNoteVarMxOut.Type.Value;
            pDefaultNote.Type.MaximumValue = pDefaultNoteVarMxOut.Type.MaximumValue;
            pDefaultNote.Type.MinimumValue = pDefaultNoteVarMxOut.Type.MinimumValue;
            pDefaultNote.Type.Key = pDefaultNoteVarMxOut.Type.Key;
            pDefaultNote.Type.OptionListDefined = pDefaultNoteVarMxOut.Type.OptionListDefined;
            pDefaultNote.Type.OptionListExclusive = pDefaultNoteVarMxOut.Type.OptionListExclusive;
            pDefaultNote.Type.Mandatory = pDefaultNoteVarMxOut.Type.Mandatory;
            pDefaultNote.Type.OptionListId = pDefaultNoteVarMxOut.Type.OptionListId;
            pDefaultNote.Type.ResourceId = pDefaultNoteVarMxOut.Type.ResourceId;
            pDefaultNote.Type.FieldLabel = pDefaultNoteVarMxOut.Type.FieldLabel;
            pDefaultNote.Type.FieldName = pDefaultNoteVarMxOut.Type.FieldName;
            pDefaultNote.Type.Tag = pDefaultNoteVarMxOut.Type.Tag;
            pDefaultNote.TypeName.MustBeUserOrGroupKey = pDefaultNoteVarMxOut.TypeName.MustBeUserOrGroupKey;
            pDefaultNote.TypeName.MustBeUserKey = pDefaultNoteVarMxOut.TypeName.MustBeUserKey;
            pDefaultNote.TypeName.MaximumCharacters = pDefaultNoteVarMxOut.TypeName.MaximumCharacters;
            pDefaultNote.TypeName.MinimumCharacters = pDefaultNoteVarMxOut.TypeName.MinimumCharacters;
            pDefaultNote.TypeName.Value = pDefaultNoteVarMxOut.TypeName.Value;
            pDefaultNote.TypeName.Key = pDefaultNoteVarMxOut.TypeName.Key;
            pDefaultNote.TypeName.OptionListDefined = pDefaultNoteVarMxOut.TypeName.OptionListDefined;
            pDefaultNote.TypeName.OptionListExclusive = pDefaultNoteVarMxOut.TypeName.OptionListExclusive;
            pDefaultNote.TypeName.Mandatory = pDefaultNoteVarMxOut.TypeName.Mandatory;
            pDefaultNote.TypeName.OptionListId = pDefaultNoteVarMxOut.TypeName.OptionListId;
            pDefaultNote.TypeName.ResourceId = pDefaultNoteVarMxOut.TypeName.ResourceId;
            pDefaultNote.TypeName.Modifiable = pDefaultNoteVarMxOut.TypeName.Modifiable;
            pDefaultNote.TypeName.FieldLabel = pDefaultNoteVarMxOut.TypeName.FieldLabel;
            pDefaultNote.TypeName.FieldName = pDefaultNoteVarMxOut.TypeName.FieldName;
            pDefaultNote.TypeName.Tag = pDefaultNoteVarMxOut.TypeName.Tag;
            // NullPossible is copied back only for DateTime, because no other field in this method
            // exposes it.
            pDefaultNote.DateTime.Modifiable = pDefaultNoteVarMxOut.DateTime.Modifiable;
            pDefaultNote.DateTime.NullPossible = pDefaultNoteVarMxOut.DateTime.NullPossible;
            pDefaultNote.DateTime.TimeValue = pDefaultNoteVarMxOut.DateTime.TimeValue;
            pDefaultNote.DateTime.DateValue = pDefaultNoteVarMxOut.DateTime.DateValue;
            pDefaultNote.DateTime.Value = pDefaultNoteVarMxOut.DateTime.Value;
            // The pattern comes from the static MxDateTime.MxDateTimePattern rather than from the
            // stored note, so it is the same for every request.
            pDefaultNote.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pDefaultNote.DateTime.Key = pDefaultNoteVarMxOut.DateTime.Key;
            pDefaultNote.DateTime.OptionListDefined = pDefaultNoteVarMxOut.DateTime.OptionListDefined;
            pDefaultNote.DateTime.OptionListExclusive = pDefaultNoteVarMxOut.DateTime.OptionListExclusive;
            pDefaultNote.DateTime.Mandatory = pDefaultNoteVarMxOut.DateTime.Mandatory;
            pDefaultNote.DateTime.OptionListId = pDefaultNoteVarMxOut.DateTime.OptionListId;
            pDefaultNote.DateTime.ResourceId = pDefaultNoteVarMxOut.DateTime.ResourceId;
            pDefaultNote.DateTime.FieldLabel = pDefaultNoteVarMxOut.DateTime.FieldLabel;
            pDefaultNote.DateTime.FieldName = pDefaultNoteVarMxOut.DateTime.FieldName;
            pDefaultNote.DateTime.Tag = pDefaultNoteVarMxOut.DateTime.Tag;
            pDefaultNote.Creator.MustBeUserOrGroupKey = pDefaultNoteVarMxOut.Creator.MustBeUserOrGroupKey;
            pDefaultNote.Creator.MustBeUserKey = pDefaultNoteVarMxOut.Creator.MustBeUserKey;
            pDefaultNote.Creator.MaximumCharacters = pDefaultNoteVarMxOut.Creator.MaximumCharacters;
            pDefaultNote.Creator.MinimumCharacters = pDefaultNoteVarMxOut.Creator.MinimumCharacters;
            pDefaultNote.Creator.Value = pDefaultNoteVarMxOut.Creator.Value;
            pDefaultNote.Creator.Key = pDefaultNoteVarMxOut.Creator.Key;
            pDefaultNote.Creator.OptionListDefined = pDefaultNoteVarMxOut.Creator.OptionListDefined;
            pDefaultNote.Creator.OptionListExclusive = pDefaultNoteVarMxOut.Creator.OptionListExclusive;
            pDefaultNote.Creator.Mandatory = pDefaultNoteVarMxOut.Creator.Mandatory;
            pDefaultNote.Creator.OptionListId = pDefaultNoteVarMxOut.Creator.OptionListId;
            pDefaultNote.Creator.ResourceId = pDefaultNoteVarMxOut.Creator.ResourceId;
            pDefaultNote.Creator.Modifiable = pDefaultNoteVarMxOut.Creator.Modifiable;
            pDefaultNote.Creator.FieldLabel = pDefaultNoteVarMxOut.Creator.FieldLabel;
            pDefaultNote.Creator.FieldName = pDefaultNoteVarMxOut.Creator.FieldName;
            pDefaultNote.Creator.Tag = pDefaultNoteVarMxOut.Creator.Tag;
            pDefaultNote.Category.MustBeUserOrGroupKey = pDefaultNoteVarMxOut.Category.MustBeUserOrGroupKey;
            pDefaultNote.Category.MustBeUserKey = pDefaultNoteVarMxOut.Category.MustBeUserKey;
            pDefaultNote.Category.MaximumCharacters = pDefaultNoteVarMxOut.Category.MaximumCharacters;
            pDefaultNote.Category.MinimumCharacters = pDefaultNoteVarMxOut.Category.MinimumCharacters;
            pDefaultNote.Category.Value = pDefaultNoteVarMxOut.Category.Value;
            pDefaultNote.Category.Key = pDefaultNoteVarMxOut.Category.Key;
            pDefaultNote.Category.OptionListDefined = pDefaultNoteVarMxOut.Category.OptionListDefined;
            pDefaultNote.Category.OptionListExclusive = pDefaultNoteVarMxOut.Category.OptionListExclusive;
            pDefaultNote.Category.Mandatory = pDefaultNoteVarMxOut.Category.Mandatory;
            pDefaultNote.Category.OptionListId = pDefaultNoteVarMxOut.Category.OptionListId;
            pDefaultNote.Category.ResourceId = pDefaultNoteVarMxOut.Category.ResourceId;
            pDefaultNote.Category.Modifiable = pDefaultNoteVarMxOut.Category.Modifiable;
            pDefaultNote.Category.FieldLabel = pDefaultNoteVarMxOut.Category.FieldLabel;
            pDefaultNote.Category.FieldName = pDefaultNoteVarMxOut.Category.FieldName;
            pDefaultNote.Category.Tag = pDefaultNoteVarMxOut.Category.Tag;
            pDefaultNote.Text.MustBeUserOrGroupKey = pDefaultNoteVarMxOut.Text.MustBeUserOrGroupKey;
            pDefaultNote.Text.MustBeUserKey = pDefaultNoteVarMxOut.Text.MustBeUserKey;
            pDefaultNote.Text.MaximumCharacters = pDefaultNoteVarMxOut.Text.MaximumCharacters;
            pDefaultNote.Text.MinimumCharacters = pDefaultNoteVarMxOut.Text.MinimumCharacters;
            pDefaultNote.Text.Value = pDefaultNoteVarMxOut.Text.Value;
            pDefaultNote.Text.Key = pDefaultNoteVarMxOut.Text.Key;
            pDefaultNote.Text.OptionListDefined = pDefaultNoteVarMxOut.Text.OptionListDefined;
            pDefaultNote.Text.OptionListExclusive = pDefaultNoteVarMxOut.Text.OptionListExclusive;
            pDefaultNote.Text.Mandatory = pDefaultNoteVarMxOut.Text.Mandatory;
            pDefaultNote.Text.OptionListId = pDefaultNoteVarMxOut.Text.OptionListId;
            pDefaultNote.Text.ResourceId = pDefaultNoteVarMxOut.Text.ResourceId;
            pDefaultNote.Text.Modifiable = pDefaultNoteVarMxOut.Text.Modifiable;
            pDefaultNote.Text.FieldLabel = pDefaultNoteVarMxOut.Text.FieldLabel;
            pDefaultNote.Text.FieldName = pDefaultNoteVarMxOut.Text.FieldName;
            pDefaultNote.Text.Tag = pDefaultNoteVarMxOut.Text.Tag;
            // The note's own Key is copied last, so the caller receives the key the stored note
            // holds after the call, even when an empty incoming key meant ResetKey was skipped.
            pDefaultNote.Key = pDefaultNoteVarMxOut.Key;
        }
        catch(MxException pMxException) {
            // Only MxException is handled here. Any other exception escapes the web method and
            // never produces an ErrorMessage.
            bSucceeded = false;
            // A new ErrorMessage is created only on failure, so a caller can rely on errMsg being
            // non-null exactly when the method returns false.
            errMsg = new ErrorMessage();
            errMsg.Detail = pMxException.ErrorDetail;
            errMsg.Message = pMxException.ErrorMessage;
        }
        
        return bSucceeded;
    }

    /// <summary>
    /// Reads the corporate currency key for the login into ReturnValue. Because the parameter is
    /// ref, a failed call leaves it holding whatever the caller passed in, so the bool must be
    /// checked before the value is used.
    /// </summary>
    [WebMethod]
    public bool ConfigSettingAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bSucceeded = true;
        errMsg = null;

        try {
            AddressBookMaster pAddressBookMaster = GetAddressBookMaster();

            // The access object is created per request from the login string, following the same
            // pattern as the note method.
            ConfigSettingAccess pConfigSettingAccess = pAddressBookMaster.CreateConfigSettingAccess(sLoginString);
            // Set before the read so that it applies to ReadCorporateCurrencyKey.
            pConfigSettingAccess.PopulateFieldLabels = false;

            // Assigned only when the read returns. A throw skips this line, so the caller's
            // ReturnValue stays unchanged.
            ReturnValue = pConfigSettingAccess.ReadCorporateCurrencyKey();
        }
        catch(MxException pMxException) {
            // On MxException the method returns false and errMsg carries the exception's
            // ErrorDetail and ErrorMessage, while ReturnValue is left as sent.
            bSucceeded = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = pMxException.ErrorDetail;
            errMsg.Message = pMxException.ErrorMessage;
        }
        
        return bSucceeded;
    }

    /// <summary>
    /// Returns the count of visible campaigns for one favorite list through ReturnValue. On failure
    /// the ref int keeps the caller's value, for example a 0 sent in stays 0, which cannot be told
    /// apart from a real count of zero without the bool.
    /// </summary>
    [WebMethod]
    public bool FavoriteListAccessGetNumberOfVisibleCampaigns(string sLoginString, string sFavoriteListKey, ref int ReturnValue, out ErrorMessage errMsg)
    {
        bool bSucceeded = true;
        errMsg = null;

        try {
            AddressBookMaster pAddressBookMaster = GetAddressBookMaster();

            // A new FavoriteListAccess is built from the login string for each call, and it
            // carries the per-request PopulateFieldLabels setting that follows.
            FavoriteListAccess pFavoriteListAccess = pAddressBookMaster.CreateFavoriteListAccess(sLoginString);
            pFavoriteListAccess.PopulateFieldLabels = false;

            // sFavoriteListKey is passed through unchanged, with no null or empty check at this
            // layer.
            ReturnValue = pFavoriteListAccess.GetNumberOfVisibleCampaigns(sFavoriteListKey);
        }
        catch(MxException pMxException) {
            // The same error mapping as the other two methods: success becomes false, and the
            // exception's ErrorDetail and ErrorMessage are copied into a new ErrorMessage.
            bSucceeded = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = pMxException.ErrorDetail;
            errMsg.Message = pMxException.ErrorMessage;
        }
        
        // Reached on both paths, so the bool is the only reliable signal of whether ReturnValue
        // was updated.
        return bSucceeded;
    }    
}
