/*
 * Exposes two web-service operations that forward a caller's login string and data to access
 * objects made by the shared AddressBookMaster and turn any MxException into a false result plus
 * an ErrorMessage. The territory update builds a fresh Territory business object and copies the
 * caller's key and editable field values into it. It then runs Update and copies every field's
 * value and metadata back into the caller's ref Territory, so the caller sees the state after the
 * update. The UDF operation passes two folder keys straight to UdfAccess. Both methods follow the
 * same order: get the master, create the access object for the login, turn off label population,
 * make one call, and report success or failure through the bool and the out parameter.
 */
using System.Web;
using System.Web.Services;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {


    #region Administration service - 
    // Administration Service

    [WebMethod]
    public bool TerritoryAccessUpdate(string sLoginString, ref Territory pTerritory, out ErrorMessage errMsg) {
	
        // Success is the default, and only the MxException handler turns it to false, so a normal
        // run through the try block returns true.
        bool result = true;
        // The out parameter is assigned up front so the success path returns a null error; only
        // the catch block replaces it with a filled ErrorMessage.
        errMsg = null;

        // Only MxException is caught below, so any other exception thrown here, including a null
        // field on the incoming Territory, reaches the web-service caller instead of a false
        // result.
        try {
            AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
            // The access object is created from the caller's login string, so every later call on
            // oAccess runs under that login.
            Valraria.Data.TerritoryAccess oAccess = addressBookMaster.CreateTerritoryAccess(sLoginString);
            // The flag is set before the Update call, so the FieldLabel values copied back to the
            // caller later come from whatever the business object holds under this setting.
            oAccess.PopulateFieldLabels = false;
            // A new business object serves as the target of the copy. Its Modifiable flags decide
            // which incoming fields are used, before the update has run.
            Valraria.Data.Territory oBusinessObject = new Valraria.Data.Territory();

            // Set the key of the BusinessObject (if one exists)
            if (null != pTerritory.Key && pTerritory.Key.Length > 0)
                oBusinessObject.ResetKey(pTerritory.Key);

            // Set the fields for the BusinessObject
            if (oBusinessObject.Name.Modifiable) {
		    // A null incoming Value leaves the business object's own value in place rather than
		    // clearing it, while the Tag on the next line is copied even when null. The same
		    // pattern holds for every string field up to LastApplyDate.
		    if (null != pTerritory.Name.Value)
		        oBusinessObject.Name.Value = pTerritory.Name.Value;
		    // The Tag is copied whenever the field is modifiable, whether or not a Value was sent.
		    oBusinessObject.Name.Tag = pTerritory.Name.Tag;
	    }
            // A field whose Modifiable flag is false on the fresh business object is skipped
            // entirely, so neither its Value nor its Tag from the caller reaches Update.
            if (oBusinessObject.AccountManager.Modifiable) {
		    if (null != pTerritory.AccountManager.Value)
		        oBusinessObject.AccountManager.Value = pTerritory.AccountManager.Value;
		    oBusinessObject.AccountManager.Tag = pTerritory.AccountManager.Tag;
	    }
            if (oBusinessObject.AlternateSortValue.Modifiable) {
		    if (null != pTerritory.AlternateSortValue.Value)
		        oBusinessObject.AlternateSortValue.Value = pTerritory.AlternateSortValue.Value;
		    oBusinessObject.AlternateSortValue.Tag = pTerritory.AlternateSortValue.Tag;
	    }
            if (oBusinessObject.Creator.Modifiable) {
		    if (null != pTerritory.Creator.Value)
		        oBusinessObject.Creator.Value = pTerritory.Creator.Value;
		    oBusinessObject.Creator.Tag = pTerritory.Creator.Tag;
	    }
            // Date fields carry three values. Each is copied only when non-null, in the order
            // TimeValue, DateValue, then Value, so a caller can send any subset.
            if (oBusinessObject.CreationDate.Modifiable) {
		    if (null != pTerritory.CreationDate.TimeValue)
		        oBusinessObject.CreationDate.TimeValue = pTerritory.CreationDate.TimeValue;
		    if (null != pTerritory.CreationDate.DateValue)
		        oBusinessObject.CreationDate.DateValue = pTerritory.CreationDate.DateValue;
		    // Value is assigned after TimeValue and DateValue, so if the setters affect one
		    // another, the last one sent wins.
		    if (null != pTerritory.CreationDate.Value)
		        oBusinessObject.CreationDate.Value = pTerritory.CreationDate.Value;
		    // As with the string fields, the Tag is copied even when none of the three date values
		    // was sent.
		    oBusinessObject.CreationDate.Tag = pTerritory.CreationDate.Tag;
	    }
            if (oBusinessObject.ModifiedBy.Modifiable) {
		    if (null != pTerritory.ModifiedBy.Value)
		        oBusinessObject.ModifiedBy.Value = pTerritory.ModifiedBy.Value;
		    oBusinessObject.ModifiedBy.Tag = pTerritory.ModifiedBy.Tag;
	    }
            if (oBusinessObject.LastModifyDate.Modifiable) {
		    if (null != pTerritory.LastModifyDate.TimeValue)
		        oBusinessObject.LastModifyDate.TimeValue = pTerritory.LastModifyDate.TimeValue;
		    if (null != pTerritory.LastModifyDate.DateValue)
		        oBusinessObject.LastModifyDate.DateValue = pTerritory.LastModifyDate.DateValue;
		    if (null != pTerritory.LastModifyDate.Value)
		        oBusinessObject.LastModifyDate.Value = pTerritory.LastModifyDate.Value;
		    oBusinessObject.LastModifyDate.Tag = pTerritory.LastModifyDate.Tag;
	    }
            if (oBusinessObject.LastApplyDate.Modifiable) {
		    if (null != pTerritory.LastApplyDate.TimeValue)
		        oBusinessObject.LastApplyDate.TimeValue = pTerritory.LastApplyDate.TimeValue;
		    if (null != pTerritory.LastApplyDate.DateValue)
		        oBusinessObject.LastApplyDate.DateValue = pTerritory.LastApplyDate.DateValue;
		    if (null != pTerritory.LastApplyDate.Value)
		        oBusinessObject.LastApplyDate.Value = pTerritory.LastApplyDate.Value;
		    oBusinessObject.LastApplyDate.Tag = pTerritory.LastApplyDate.Tag;
	    }
            // Unlike the other fields, CatchAll has no null check: when it is modifiable, its
            // incoming Value is copied even if null, so a null here overwrites the business
            // object's value.
            if (oBusinessObject.CatchAll.Modifiable) {
		    oBusinessObject.CatchAll.Value = pTerritory.CatchAll.Value;
		    oBusinessObject.CatchAll.Tag = pTerritory.CatchAll.Tag;
	    }
		
            // Inform the service to perform an Update operation given the set business object
		oAccess.Update(oBusinessObject);

            // Return the OUT values...
            pTerritory.Name.Modifiable = oBusinessObject.Name.Modifiable;
            // The copy-back runs only after Update returns without throwing. If Update raises
            // MxException, control jumps to the catch and pTerritory keeps the values the caller
            // sent.
            pTerritory.Name.MustBeUserOrGroupKey = oBusinessObject.Name.MustBeUserOrGroupKey;
            pTerritory.Name.MustBeUserKey = oBusinessObject.Name.MustBeUserKey;
            pTerritory.Name.MaximumCharacters = oBusinessObject.Name.MaximumCharacters;
            pTerritory.Name.MinimumCharacters = oBusinessObject.Name.MinimumCharacters;
            // The Value returned to the caller is the one held after Update, not the one sent, so
            // a value the update changed or rejected shows up here.
            pTerritory.Name.Value = oBusinessObject.Name.Value;
            // The Key of each field is copied back too, even though it was never sent into the
            // business object above.
            pTerritory.Name.Key = oBusinessObject.Name.Key;
            pTerritory.Name.OptionListDefined = oBusinessObject.Name.OptionListDefined;
            pTerritory.Name.OptionListExclusive = oBusinessObject.Name.OptionListExclusive;
            pTerritory.Name.Mandatory = oBusinessObject.Name.Mandatory;
            pTerritory.Name.OptionListId = oBusinessObject.Name.OptionListId;
            pTerritory.Name.ResourceId = oBusinessObject.Name.ResourceId;
            pTerritory.Name.FieldLabel = oBusinessObject.Name.FieldLabel;
            pTerritory.Name.FieldName = oBusinessObject.Name.FieldName;
            pTerritory.Name.Tag = oBusinessObject.Name.Tag;
            pTerritory.AccountManager.Modifiable = oBusinessObject.AccountManager.Modifiable;
            pTerritory.AccountManager.MustBeUserOrGroupKey = oBusinessObject.AccountManager.MustBeUserOrGroupKey;
            pTerritory.AccountManager.MustBeUserKey = oBusinessObject.AccountManager.MustBeUserKey;
            pTerritory.AccountManager.MaximumCharacters = oBusinessObject.AccountManager.MaximumCharacters;
            pTerritory.AccountManager.MinimumCharacters = oBusinessObject.AccountManager.MinimumCharacters;
            pTerritory.AccountManager.Value = oBusinessObject.AccountManager.Value;
            pTerritory.AccountManager.Key = oBusinessObject.AccountManager.Key;
            pTerritory.AccountManager.OptionListDefined = oBusinessObject.AccountManager.OptionListDefined;
            pTerritory.AccountManager.OptionListExclusive = oBusinessObject.AccountManager.OptionListExclusive;
            pTerritory.AccountManager.Mandatory = oBusinessObject.AccountManager.Mandatory;
            pTerritory.AccountManager.OptionListId = oBusinessObject.AccountManager.OptionListId;
            pTerritory.AccountManager.ResourceId = oBusinessObject.AccountManager.ResourceId;
            pTerritory.AccountManager.FieldLabel = oBusinessObject.AccountManager.FieldLabel;
            pTerritory.AccountManager.FieldName = oBusinessObject.AccountManager.FieldName;
            pTerritory.AccountManager.Tag = oBusinessObject.AccountManager.Tag;
            pTerritory.AlternateSortValue.Modifiable = oBusinessObject.AlternateSortValue.Modifiable;
            pTerritory.AlternateSortValue.MustBeUserOrGroupKey = oBusinessObject.AlternateSortValue.MustBeUserOrGroupKey;
            pTerritory.AlternateSortValue.MustBeUserKey = oBusinessObject.AlternateSortValue.MustBeUserKey;
            pTerritory.AlternateSortValue.MaximumCharacters = oBusinessObject.AlternateSortValue.MaximumCharacters;
            pTerritory.AlternateSortValue.MinimumCharacters = oBusinessObject.AlternateSortValue.MinimumCharacters;
            pTerritory.AlternateSortValue.Value = oBusinessObject.AlternateSortValue.Value;
            pTerritory.AlternateSortValue.Key = oBusinessObject.AlternateSortValue.Key;
            pTerritory.AlternateSortValue.OptionListDefined = oBusinessObject.AlternateSortValue.OptionListDefined;
            pTerritory.AlternateSortValue.OptionListExclusive = oBusinessObject.AlternateSortValue.OptionListExclusive;
            pTerritory.AlternateSortValue.Mandatory = oBusinessObject.AlternateSortValue.Mandatory;
            pTerritory.AlternateSortValue.OptionListId = oBusinessObject.AlternateSortValue.OptionListId;
            pTerritory.AlternateSortValue.ResourceId = oBusinessObject.AlternateSortValue.ResourceId;
            pTerritory.AlternateSortValue.FieldLabel = oBusinessObject.AlternateSortValue.FieldLabel;
            pTerritory.AlternateSortValue.FieldName = oBusinessObject.AlternateSortValue.FieldName;
            pTerritory.AlternateSortValue.Tag = oBusinessObject.AlternateSortValue.Tag;
            pTerritory.Creator.Modifiable = oBusinessObject.Creator.Modifiable;
            pTerritory.Creator.MustBeUserOrGroupKey = oBusinessObject.Creator.MustBeUserOrGroupKey;
            pTerritory.Creator.MustBeUserKey = oBusinessObject.Creator.MustBeUserKey;
            pTerritory.Creator.MaximumCharacters = oBusinessObject.Creator.MaximumCharacters;
            pTerritory.Creator.MinimumCharacters = oBusinessObject.Creator.MinimumCharacters;
            pTerritory.Creator.Value = oBusinessObject.Creator.Value;
            pTerritory.Creator.Key = oBusinessObject.Creator.Key;
            pTerritory.Creator.OptionListDefined = oBusinessObject.Creator.OptionListDefined;
            pTerritory.Creator.OptionListExclusive = oBusinessObject.Creator.OptionListExclusive;
            pTerritory.Creator.Mandatory = oBusinessObject.Creator.Mandatory;
            pTerritory.Creator.OptionListId = oBusinessObject.Creator.OptionListId;
            pTerritory.Creator.ResourceId = oBusinessObject.Creator.ResourceId;
            pTerritory.Creator.FieldLabel = oBusinessObject.Creator.FieldLabel;
            pTerritory.Creator.FieldName = oBusinessObject.Creator.FieldName;
            pTerritory.Creator.Tag = oBusinessObject.Creator.Tag;
            // Date fields return NullPossible and the date pattern in place of the user-key and
            // character-limit flags used for the string fields.
            pTerritory.CreationDate.NullPossible = oBusinessObject.CreationDate.NullPossible;
            pTerritory.CreationDate.TimeValue = oBusinessObject.CreationDate.TimeValue;
            pTerritory.CreationDate.DateValue = oBusinessObject.CreationDate.DateValue;
            pTerritory.CreationDate.Value = oBusinessObject.CreationDate.Value;
            // The pattern comes from the static MxDateTime.MxDateTimePattern rather than from the
            // business object, so all three date fields report the same pattern.
            pTerritory.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pTerritory.CreationDate.Key = oBusinessObject.CreationDate.Key;
            pTerritory.CreationDate.OptionListDefined = oBusinessObject.CreationDate.OptionListDefined;
            pTerritory.CreationDate.OptionListExclusive = oBusinessObject.CreationDate.OptionListExclusive;
            pTerritory.CreationDate.Mandatory = oBusinessObject.CreationDate.Mandatory;
            pTerritory.CreationDate.OptionListId = oBusinessObject.CreationDate.OptionListId;
            pTerritory.CreationDate.ResourceId = oBusinessObject.CreationDate.ResourceId;
            pTerritory.CreationDate.Modifiable = oBusinessObject.CreationDate.Modifiable;
            pTerritory.CreationDate.FieldLabel = oBusinessObject.CreationDate.FieldLabel;
            pTerritory.CreationDate.FieldName = oBusinessObject.CreationDate.FieldName;
            pTerritory.CreationDate.Tag = oBusinessObject.CreationDate.Tag;
            pTerritory.ModifiedBy.Modifiable = oBusinessObject.ModifiedBy.Modifiable;
            pTerritory.ModifiedBy.MustBeUserOrGroupKey = oBusinessObject.ModifiedBy.MustBeUserOrGroupKey;
            pTerritory.ModifiedBy.MustBeUserKey = oBusinessObject.ModifiedBy.MustBeUserKey;
            pTerritory.ModifiedBy.MaximumCharacters = oBusinessObject.ModifiedBy.MaximumCharacters;
            pTerritory.ModifiedBy.MinimumCharacters = oBusinessObject.ModifiedBy.MinimumCharacters;
            pTerritory.ModifiedBy.Value = oBusinessObject.ModifiedBy.Value;
            pTerritory.ModifiedBy.Key = oBusinessObject.ModifiedBy.Key;
            pTerritory.ModifiedBy.OptionListDefined = oBusinessObject.ModifiedBy.OptionListDefined;
            pTerritory.ModifiedBy.OptionListExclusive = oBusinessObject.ModifiedBy.OptionListExclusive;
            pTerritory.ModifiedBy.Mandatory = oBusinessObject.ModifiedBy.Mandatory;
            pTerritory.ModifiedBy.OptionListId = oBusinessObject.ModifiedBy.OptionListId;
            pTerritory.ModifiedBy.ResourceId = oBusinessObject.ModifiedBy.ResourceId;
            pTerritory.ModifiedBy.FieldLabel = oBusinessObject.ModifiedBy.FieldLabel;
            pTerritory.ModifiedBy.FieldName = oBusinessObject.ModifiedBy.FieldName;
            pTerritory.ModifiedBy.Tag = oBusinessObject.ModifiedBy.Tag;
            pTerritory.LastModifyDate.NullPossible = oBusinessObject.LastModifyDate.NullPossible;
            pTerritory.LastModifyDate.TimeValue = oBusinessObject.LastModifyDate.TimeValue;
            pTerritory.LastModifyDate.DateValue = oBusinessObject.LastModifyDate.DateValue;
            pTerritory.LastModifyDate.Value = oBusinessObject.LastModifyDate.Value;
            pTerritory.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pTerritory.LastModifyDate.Key = oBusinessObject.LastModifyDate.Key;
            pTerritory.LastModifyDate.OptionListDefined = oBusinessObject.LastModifyDate.OptionListDefined;
            pTerritory.LastModifyDate.OptionListExclusive = oBusinessObject.LastModifyDate.OptionListExclusive;
            pTerritory.LastModifyDate.Mandatory = oBusinessObject.LastModifyDate.Mandatory;
            pTerritory.LastModifyDate.OptionListId = oBusinessObject.LastModifyDate.OptionListId;
            pTerritory.LastModifyDate.ResourceId = oBusinessObject.LastModifyDate.ResourceId;
            pTerritory.LastModifyDate.Modifiable = oBusinessObject.LastModifyDate.Modifiable;
            pTerritory.LastModifyDate.FieldLabel = oBusinessObject.LastModifyDate.FieldLabel;
            pTerritory.LastModifyDate.FieldName = oBusinessObject.LastModifyDate.FieldName;
            pTerritory.LastModifyDate.Tag = oBusinessObject.LastModifyDate.Tag;
            pTerritory.LastApplyDate.NullPossible = oBusinessObject.LastApplyDate.NullPossible;
            pTerritory.LastApplyDate.TimeValue = oBusinessObject.LastApplyDate.TimeValue;
            pTerritory.LastApplyDate.DateValue = oBusinessObject.LastApplyDate.DateValue;
            pTerritory.LastApplyDate.Value = oBusinessObject.LastApplyDate.Value;
            pTerritory.LastApplyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pTerritory.LastApplyDate.Key = oBusinessObject.LastApplyDate.Key;
            pTerritory.LastApplyDate.OptionListDefined = oBusinessObject.LastApplyDate.OptionListDefined;
            pTerritory.LastApplyDate.OptionListExclusive = oBusinessObject.LastApplyDate.OptionListExclusive;
            pTerritory.LastApplyDate.Mandatory = oBusinessObject.LastApplyDate.Mandatory;
            pTerritory.LastApplyDate.OptionListId = oBusinessObject.LastApplyDate.OptionListId;
            pTerritory.LastApplyDate.ResourceId = oBusinessObject.LastApplyDate.ResourceId;
            pTerritory.LastApplyDate.Modifiable = oBusinessObject.LastApplyDate.Modifiable;
            pTerritory.LastApplyDate.FieldLabel = oBusinessObject.LastApplyDate.FieldLabel;
            pTerritory.LastApplyDate.FieldName = oBusinessObject.LastApplyDate.FieldName;
            pTerritory.LastApplyDate.Tag = oBusinessObject.LastApplyDate.Tag;
            // CatchAll returns only the shared metadata and has no user-key or character-limit
            // flags.
            pTerritory.CatchAll.Value = oBusinessObject.CatchAll.Value;
            pTerritory.CatchAll.Key = oBusinessObject.CatchAll.Key;
            pTerritory.CatchAll.OptionListDefined = oBusinessObject.CatchAll.OptionListDefined;
            pTerritory.CatchAll.OptionListExclusive = oBusinessObject.CatchAll.OptionListExclusive;
            pTerritory.CatchAll.Mandatory = oBusinessObject.CatchAll.Mandatory;
            pTerritory.CatchAll.OptionListId = oBusinessObject.CatchAll.OptionListId;
            pTerritory.CatchAll.ResourceId = oBusinessObject.CatchAll.ResourceId;
            pTerritory.CatchAll.Modifiable = oBusinessObject.CatchAll.Modifiable;
            pTerritory.CatchAll.FieldLabel = oBusinessObject.CatchAll.FieldLabel;
            pTerritory.CatchAll.FieldName = oBusinessObject.CatchAll.FieldName;
            pTerritory.CatchAll.Tag = oBusinessObject.CatchAll.Tag;
            // The record key is copied last, so the caller gets whatever key the business object
            // holds after Update, even if none was sent in.
            pTerritory.Key = oBusinessObject.Key;
        }
        catch (MxException e)
        {
            // Any MxException from getting the master, creating the access object or running
            // Update ends up here. The method then returns false and fills the ErrorMessage
            // instead of throwing.
            result = false;
            // A new ErrorMessage is built for each failure, and only its Detail and Message are
            // filled from the exception.
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // A single return point serves both outcomes: true with a null errMsg, or false with
        // errMsg set.
        return result;

    }
    // TerritoryAccessUpdate

    [WebMethod]
    public bool UdfAccessUdfSetupCloneCampaignFolderContents(string sLoginString, string udfSetupFolderKey, string udfSetupFolderToCloneKey, out ErrorMessage errMsg) {
    
	// Same contract as the territory update: true with a null error unless an MxException occurs.
	bool result = true;
	errMsg = null;

	try {
		AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
		// The UDF access object is created from the caller's login string, so the clone runs under
		// that login.
		Valraria.Data.UdfAccess oAccess = addressBookMaster.CreateUdfAccess(sLoginString);
		// The flag is set before the clone call, in the same order as in the territory update.
		oAccess.PopulateFieldLabels = false;
		
            // Both keys are passed through unchecked, in this order: udfSetupFolderKey first, then
            // udfSetupFolderToCloneKey. Empty or null keys are handled only by UdfAccess, whose
            // MxException would be reported through errMsg.
            oAccess.UdfSetupCloneCampaignFolderContents(udfSetupFolderKey, udfSetupFolderToCloneKey);
	}
	catch (MxException e) {
		// Failure is reported only for MxException; other exception types reach the caller.
		result = false;
		errMsg = new ErrorMessage ();
		errMsg.Detail = e.ErrorDetail;
		errMsg.Message = e.ErrorMessage;
	}

	// No data comes back beyond the bool and the error message, so the caller cannot see the
	// cloned contents from this call.
	return result;

    }
    // UdfAccessUdfSetupCloneCampaignFolderContents

    #endregion

}
