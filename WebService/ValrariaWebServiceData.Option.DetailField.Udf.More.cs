using System.Collections;
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;
using MxUdfSetupTableItem = Valraria.Data.UdfSetupTableItem;

/// <summary>
/// ValrariaWebServiceData
/// 
/// Web service providing programmatic access to Valraria data. It exposes the methods of the Valraria.Data classes, 
/// where each method handles the login to and destruction of the proper access class. The harmless errors (e.g., the
/// user's permissions prevent the data access) are returned as parameters; the harmful errors (e.g., the user's login 
/// is bogus or data is corrupt) result in thrown exceptions.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// Allows you to change the culture for objects that use this login object.
    /// </summary>
    /// <param name="sLoginString">Login string that you are changing the culture for.</param>
    /// <param name="sCultureString">Culture to apply</param>
    /// <returns>True if the culture is successfully set and false otherwise.</returns>
    [WebMethod]
    public bool OptionAccessSetObjectCulture(string sLoginString,
        string sCultureString,
        out ErrorMessage errMsg)
    {
        // Starts true and turns false only in the MxException handler, so any other exception
        // leaves the method without a return value and reaches the client as a SOAP fault.
        bool bReturnValue = true;
        errMsg = null;

        try
        {
            // Each call gets its own access object from the shared master and keeps none of it
            // between requests; the login string is passed to every access object, so each request
            // is authorised on its own.
            AddressBookMaster abm = GetAddressBookMaster();

            OptionAccess oa = abm.CreateOptionAccess(sLoginString);
            // Field labels are switched off on every access object before use, here and in each
            // method below.
            oa.PopulateFieldLabels = false;
            // The culture is applied to objects that use this login, not to the service as a
            // whole.
            oa.SetObjectCulture(sCultureString);
        }
        catch (MxException me)
        {
            // Only MxException is turned into a false return with an ErrorMessage; every other
            // exception type propagates to the caller unchanged.
            bReturnValue = false;
            // errMsg stays null on success, so callers can test it for null as well as checking
            // the return value.
            errMsg = new ErrorMessage();
            errMsg.Detail = me.ErrorDetail;
            errMsg.Message = me.ErrorMessage;
        }
        return bReturnValue;
    }

    /// <summary>
    /// This method allows the caller to retrieve UDF information by the parent entity as well as the UDF id. It allows 
    /// the caller to give an optional separator that deliniates UDFs in the string that is built and returned.
    /// </summary>
    /// <param name="sLoginString">Login used to access Valraria Enterprise data. Typically serial number + ":" + login name.</param>
    /// <param name="iFieldId">Valraria UDF id.</param>
    /// <param name="sParentKey">The key of the entity that owns the UDF (i.e. contact, company, opportunity, activity).</param>
    /// <param name="sSeparator">Optional separating string that will be inserted between UDF values in the resulting return field</param>
    /// <param name="ReturnValue">Formatted representation of the UDF value(s).</param>
    /// <param name="errMsg">Set to an ErrorMessage object if an error occurs due to use; otherwise, this remains null.</param>
    /// <returns>False if the action could not be completed due to a user problem; true otherwise.</returns>
    [WebMethod]
    public bool DetailFieldAccessGetFieldValue(
            string sLoginString,
            int iFieldId,
            string sParentKey,
            string sSeparator,
            ref string ReturnValue,
            out ErrorMessage errMsg) 
    {
        bool bReturnValue = true;
        errMsg = null;

        try 
        {
            AddressBookMaster abm = GetAddressBookMaster();

            DetailFieldAccess dfa = abm.CreateDetailFieldAccess(sLoginString);
            dfa.PopulateFieldLabels = false;
            // When an MxException is thrown here, ReturnValue keeps whatever the caller passed in
            // by ref, because it is assigned only on success.
            ReturnValue = dfa.GetFieldValue(iFieldId, sParentKey, sSeparator);
        } 
        catch (MxException me) 
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = me.ErrorDetail;
            errMsg.Message = me.ErrorMessage;
        }
        return bReturnValue;
    }

    /// <summary>
    /// Updates one UDF setup table item. The client's item is copied onto a fresh library item, the
    /// library saves it, and then the saved state, including its metadata, is copied back into the
    /// ref parameter.
    /// </summary>
    [WebMethod]
    public bool UdfAccessUdfSetupTableItemUpdate(
                string sLoginString,
                string udfSetupKey,
                ref UdfSetupTableItem item,
                out ErrorMessage errMsg) 
    {
        bool bReturnValue = true; 
        errMsg = null;

        try 
        {
            AddressBookMaster abm = GetAddressBookMaster();
            UdfAccess ua = abm.CreateUdfAccess(sLoginString);
            ua.PopulateFieldLabels = false;

            // A fresh library item is built instead of trusting the client's object. Which
            // properties accept client values is decided by this item's own Modifiable flags, not
            // by the flags the client sends.
            MxUdfSetupTableItem mxItem = new MxUdfSetupTableItem();
            // A null or empty key leaves the new item without a key. Any other key is applied with
            // ResetKey before properties are set, so the values are set on the keyed item.
            if(item.Key != null && item.Key.Length > 0)
                mxItem.ResetKey(item.Key);
            // Non-modifiable properties are skipped completely, so client changes to them,
            // including Tag, are dropped without an error.
            if(mxItem.Name.Modifiable) 
            {
                // A null client value keeps the library's default instead of overwriting it with
                // null. Tag is copied even when null.
                if(item.Name.Value != null)
                    mxItem.Name.Value = item.Name.Value;
                mxItem.Name.Tag = item.Name.Tag;
            }
            if(mxItem.AlternateSortValue.Modifiable) 
            {
                if(item.AlternateSortValue.Value != null)
                    mxItem.AlternateSortValue.Value = item.AlternateSortValue.Value;
                mxItem.AlternateSortValue.Tag = item.AlternateSortValue.Tag;
            }
            if(mxItem.CreationDate.Modifiable) 
            {
                // The time part, the date part and the combined Value are each applied only when
                // not null. Value is assigned after the two parts, so when it is set it is the
                // last write to the date.
                if(item.CreationDate.TimeValue != null)
                    mxItem.CreationDate.TimeValue = item.CreationDate.TimeValue;
                if(item.CreationDate.DateValue != null)
                    mxItem.CreationDate.DateValue = item.CreationDate.DateValue;
                if(item.CreationDate.Value != null)
                    mxItem.CreationDate.Value = item.CreationDate.Value;
                mxItem.CreationDate.Tag = item.CreationDate.Tag;
            }
            if(mxItem.Creator.Modifiable) 
            {
                if(item.Creator.Value != null)
                    mxItem.Creator.Value = item.Creator.Value;
                mxItem.Creator.Tag = item.Creator.Tag;
            }
            if(mxItem.RequestedBy.Modifiable) 
            {
                if(item.RequestedBy.Value != null)
                    mxItem.RequestedBy.Value = item.RequestedBy.Value;
                mxItem.RequestedBy.Tag = item.RequestedBy.Tag;
            }
            if(mxItem.IsSystemField.Modifiable) 
            {
                // These flags are copied with no null check, so the client's value always replaces
                // the default while the property is modifiable.
                mxItem.IsSystemField.Value = item.IsSystemField.Value;
                mxItem.IsSystemField.Tag = item.IsSystemField.Tag;
            }
            if(mxItem.IsInactive.Modifiable) 
            {
                mxItem.IsInactive.Value = item.IsInactive.Value;
                mxItem.IsInactive.Tag = item.IsInactive.Tag;
            }
            if(mxItem.Owner.Modifiable) 
            {
                if(item.Owner.Value != null)
                    mxItem.Owner.Value = item.Owner.Value;
                mxItem.Owner.Tag = item.Owner.Tag;
            }
            if(mxItem.ReadAccess.Modifiable) 
            {
                if(item.ReadAccess.Value != null)
                    mxItem.ReadAccess.Value = item.ReadAccess.Value;
                mxItem.ReadAccess.Tag = item.ReadAccess.Tag;
            }

            // The item is passed by ref, so the library may replace or change mxItem. All values
            // copied back below come from the item as the library left it after the save.
            ua.UdfSetupTableItemUpdate(udfSetupKey, ref mxItem);

            // Every property's metadata (modifiability, character limits, option lists, labels) is
            // copied back along with the value. This lets the client learn the real constraints
            // even for properties it could not change. A property added to the item must be copied
            // both here and in the input block above, or its value will not round-trip.
            item.Name.Modifiable = mxItem.Name.Modifiable;
            item.Name.MustBeUserOrGroupKey = mxItem.Name.MustBeUserOrGroupKey;
            item.Name.MustBeUserKey = mxItem.Name.MustBeUserKey;
            item.Name.MaximumCharacters = mxItem.Name.MaximumCharacters;
            item.Name.MinimumCharacters = mxItem.Name.MinimumCharacters;
            item.Name.Value = mxItem.Name.Value;
            item.Name.Key = mxItem.Name.Key;
            item.Name.OptionListDefined = mxItem.Name.OptionListDefined;
            item.Name.OptionListExclusive = mxItem.Name.OptionListExclusive;
            item.Name.Mandatory = mxItem.Name.Mandatory;
            item.Name.OptionListId = mxItem.Name.OptionListId;
            item.Name.ResourceId = mxItem.Name.ResourceId;
            item.Name.FieldLabel = mxItem.Name.FieldLabel;
            item.Name.FieldName = mxItem.Name.FieldName;
            item.Name.Tag = mxItem.Name.Tag;
            item.AlternateSortValue.Modifiable = mxItem.AlternateSortValue.Modifiable;
            item.AlternateSortValue.MustBeUserOrGroupKey = mxItem.AlternateSortValue.MustBeUserOrGroupKey;
            item.AlternateSortValue.MustBeUserKey = mxItem.AlternateSortValue.MustBeUserKey;
            item.AlternateSortValue.MaximumCharacters = mxItem.AlternateSortValue.MaximumCharacters;
            item.AlternateSortValue.MinimumCharacters = mxItem.AlternateSortValue.MinimumCharacters;
            item.AlternateSortValue.Value = mxItem.AlternateSortValue.Value;
            item.AlternateSortValue.Key = mxItem.AlternateSortValue.Key;
            item.AlternateSortValue.OptionListDefined = mxItem.AlternateSortValue.OptionListDefined;
            item.AlternateSortValue.OptionListExclusive = mxItem.AlternateSortValue.OptionListExclusive;
            item.AlternateSortValue.Mandatory = mxItem.AlternateSortValue.Mandatory;
            item.AlternateSortValue.OptionListId = mxItem.AlternateSortValue.OptionListId;
            item.AlternateSortValue.ResourceId = mxItem.AlternateSortValue.ResourceId;
            item.AlternateSortValue.FieldLabel = mxItem.AlternateSortValue.FieldLabel;
            item.AlternateSortValue.FieldName = mxItem.AlternateSortValue.FieldName;
            item.AlternateSortValue.Tag = mxItem.AlternateSortValue.Tag;
            item.CreationDate.Modifiable = mxItem.CreationDate.Modifiable;
            // The date property exposes NullPossible in place of the string limits the other
            // properties report.
            item.CreationDate.NullPossible = mxItem.CreationDate.NullPossible;
            item.CreationDate.TimeValue = mxItem.CreationDate.TimeValue;
            item.CreationDate.DateValue = mxItem.CreationDate.DateValue;
            item.CreationDate.Value = mxItem.CreationDate.Value;
            // The date pattern comes from the static MxDateTime setting, not from the saved item,
            // so every date property reports the same pattern.
            item.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            item.CreationDate.Key = mxItem.CreationDate.Key;
            item.CreationDate.OptionListDefined = mxItem.CreationDate.OptionListDefined;
            item.CreationDate.OptionListExclusive = mxItem.CreationDate.OptionListExclusive;
            item.CreationDate.Mandatory = mxItem.CreationDate.Mandatory;
            item.CreationDate.OptionListId = mxItem.CreationDate.OptionListId;
            item.CreationDate.ResourceId = mxItem.CreationDate.ResourceId;
            item.CreationDate.FieldLabel = mxItem.CreationDate.FieldLabel;
            item.CreationDate.FieldName = mxItem.CreationDate.FieldName;
            item.CreationDate.Tag = mxItem.CreationDate.Tag;
            item.Creator.Modifiable = mxItem.Creator.Modifiable;
            item.Creator.MustBeUserOrGroupKey = mxItem.Creator.MustBeUserOrGroupKey;
            item.Creator.MustBeUserKey = mxItem.Creator.MustBeUserKey;
            item.Creator.MaximumCharacters = mxItem.Creator.MaximumCharacters;
            item.Creator.MinimumCharacters = mxItem.Creator.MinimumCharacters;
            item.Creator.Value = mxItem.Creator.Value;
            item.Creator.Key = mxItem.Creator.Key;
            item.Creator.OptionListDefined = mxItem.Creator.OptionListDefined;
            item.Creator.OptionListExclusive = mxItem.Creator.OptionListExclusive;
            item.Creator.Mandatory = mxItem.Creator.Mandatory;
            item.Creator.OptionListId = mxItem.Creator.OptionListId;
            item.Creator.ResourceId = mxItem.Creator.ResourceId;
            item.Creator.FieldLabel = mxItem.Creator.FieldLabel;
            item.Creator.FieldName = mxItem.Creator.FieldName;
            item.Creator.Tag = mxItem.Creator.Tag;
            item.RequestedBy.Modifiable = mxItem.RequestedBy.Modifiable;
            item.RequestedBy.MustBeUserOrGroupKey = mxItem.RequestedBy.MustBeUserOrGroupKey;
            item.RequestedBy.MustBeUserKey = mxItem.RequestedBy.MustBeUserKey;
            item.RequestedBy.MaximumCharacters = mxItem.RequestedBy.MaximumCharacters;
            item.RequestedBy.MinimumCharacters = mxItem.RequestedBy.MinimumCharacters;
            item.RequestedBy.Value = mxItem.RequestedBy.Value;
            item.RequestedBy.Key = mxItem.RequestedBy.Key;
            item.RequestedBy.OptionListDefined = mxItem.RequestedBy.OptionListDefined;
            item.RequestedBy.OptionListExclusive = mxItem.RequestedBy.OptionListExclusive;
            item.RequestedBy.Mandatory = mxItem.RequestedBy.Mandatory;
            item.RequestedBy.OptionListId = mxItem.RequestedBy.OptionListId;
            item.RequestedBy.ResourceId = mxItem.RequestedBy.ResourceId;
            item.RequestedBy.FieldLabel = mxItem.RequestedBy.FieldLabel;
            item.RequestedBy.FieldName = mxItem.RequestedBy.FieldName;
            item.RequestedBy.Tag = mxItem.RequestedBy.Tag;
            item.IsSystemField.Modifiable = mxItem.IsSystemField.Modifiable;
            // The flag properties have no character limits or user/group key rules, so only their
            // shared metadata is copied back.
            item.IsSystemField.Value = mxItem.IsSystemField.Value;
            item.IsSystemField.Key = mxItem.IsSystemField.Key;
            item.IsSystemField.OptionListDefined = mxItem.IsSystemField.OptionListDefined;
            item.IsSystemField.OptionListExclusive = mxItem.IsSystemField.OptionListExclusive;
            item.IsSystemField.Mandatory = mxItem.IsSystemField.Mandatory;
            item.IsSystemField.OptionListId = mxItem.IsSystemField.OptionListId;
            item.IsSystemField.ResourceId = mxItem.IsSystemField.ResourceId;
            item.IsSystemField.FieldLabel = mxItem.IsSystemField.FieldLabel;
            item.IsSystemField.FieldName = mxItem.IsSystemField.FieldName;
            item.IsSystemField.Tag = mxItem.IsSystemField.Tag;
            item.IsInactive.Modifiable = mxItem.IsInactive.Modifiable;
            item.IsInactive.Value = mxItem.IsInactive.Value;
            item.IsInactive.Key = mxItem.IsInactive.Key;
            item.IsInactive.OptionListDefined = mxItem.IsInactive.OptionListDefined;
            item.IsInactive.OptionListExclusive = mxItem.IsInactive.OptionListExclusive;
            item.IsInactive.Mandatory = mxItem.IsInactive.Mandatory;
            item.IsInactive.OptionListId = mxItem.IsInactive.OptionListId;
            item.IsInactive.ResourceId = mxItem.IsInactive.ResourceId;
            item.IsInactive.FieldLabel = mxItem.IsInactive.FieldLabel;
            item.IsInactive.FieldName = mxItem.IsInactive.FieldName;
            item.IsInactive.Tag = mxItem.IsInactive.Tag;
            item.Owner.Modifiable = mxItem.Owner.Modifiable;
            item.Owner.MustBeUserOrGroupKey = mxItem.Owner.MustBeUserOrGroupKey;
            item.Owner.MustBeUserKey = mxItem.Owner.MustBeUserKey;
            item.Owner.MaximumCharacters = mxItem.Owner.MaximumCharacters;
            item.Owner.MinimumCharacters = mxItem.Owner.MinimumCharacters;
            item.Owner.Value = mxItem.Owner.Value;
            item.Owner.Key = mxItem.Owner.Key;
            item.Owner.OptionListDefined = mxItem.Owner.OptionListDefined;
            item.Owner.OptionListExclusive = mxItem.Owner.OptionListExclusive;
            item.Owner.Mandatory = mxItem.Owner.Mandatory;
            item.Owner.OptionListId = mxItem.Owner.OptionListId;
            item.Owner.ResourceId = mxItem.Owner.ResourceId;
            item.Owner.FieldLabel = mxItem.Owner.FieldLabel;
            item.Owner.FieldName = mxItem.Owner.FieldName;
            item.Owner.Tag = mxItem.Owner.Tag;
            item.ReadAccess.Modifiable = mxItem.ReadAccess.Modifiable;
            item.ReadAccess.MustBeUserOrGroupKey = mxItem.ReadAccess.MustBeUserOrGroupKey;
            item.ReadAccess.MustBeUserKey = mxItem.ReadAccess.MustBeUserKey;
            item.ReadAccess.MaximumCharacters = mxItem.ReadAccess.MaximumCharacters;
            item.ReadAccess.MinimumCharacters = mxItem.ReadAccess.MinimumCharacters;
            item.ReadAccess.Value = mxItem.ReadAccess.Value;
            item.ReadAccess.Key = mxItem.ReadAccess.Key;
            item.ReadAccess.OptionListDefined = mxItem.ReadAccess.OptionListDefined;
            item.ReadAccess.OptionListExclusive = mxItem.ReadAccess.OptionListExclusive;
            item.ReadAccess.Mandatory = mxItem.ReadAccess.Mandatory;
            item.ReadAccess.OptionListId = mxItem.ReadAccess.OptionListId;
            item.ReadAccess.ResourceId = mxItem.ReadAccess.ResourceId;
            item.ReadAccess.FieldLabel = mxItem.ReadAccess.FieldLabel;
            item.ReadAccess.FieldName = mxItem.ReadAccess.FieldName;
            item.ReadAccess.Tag = mxItem.ReadAccess.Tag;
            // The item key is copied back last. After a save that started without a key, this is
            // where the client receives the key the library assigned.
            item.Key = mxItem.Key;
        } 
        catch (MxException me) 
        {
            // On failure the item passed by ref is left partly or wholly unchanged, depending on
            // where the exception was thrown, so callers should not rely on its contents when
            // false is returned.
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = me.ErrorDetail;
            errMsg.Message = me.ErrorMessage;
        }
        return bReturnValue;
    }

    /// <summary>
    /// Saves the dependency list for one master UDF item. DependentItems is an untyped ArrayList
    /// and is passed to the library unchanged, so the library decides what element types it
    /// accepts.
    /// </summary>
    [WebMethod]
    public bool UdfAccessSaveDependencies(
                string sLoginString, 
                string MasterItemKey, 
                ArrayList DependentItems, 
                out ErrorMessage errMsg) 
    {
        bool bReturnValue = true; 
        errMsg = null;

        try 
        {
            AddressBookMaster abm = GetAddressBookMaster();
            UdfAccess ua = abm.CreateUdfAccess(sLoginString);
            ua.PopulateFieldLabels = false;
            ua.SaveDependencies(MasterItemKey, DependentItems);
        } 
        catch (MxException me) 
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = me.ErrorDetail;
            errMsg.Message = me.ErrorMessage;
        }
        return bReturnValue;
    }

    /// <summary>
    /// Saves a setting by UDF list key.
    /// </summary>
    /// <param name="sLoginString">Login used to access Valraria Enterprise data. Typically serial number + ":" + login name.</param>
    /// <param name="sKeyFieldListKey">UDF list key whose meaning you will save a keyfield for.</param>
    /// <param name="errMsg">Set to an ErrorMessage object if an error occurs due to use; otherwise, this remains null.</param>
    /// <returns>False if the action could not be completed due to a user problem; true otherwise.</returns>
    [WebMethod]
    public bool OpportunityAccessSaveKeyFieldSettings(
                string sLoginString,
                string sKeyFieldListKey,
                out ErrorMessage errMsg)
    {
        // Default return value is true
        bool bReturnValue = true;
        errMsg = null;

        try
        {
            AddressBookMaster abm = GetAddressBookMaster();

            OpportunityAccess oa = abm.CreateOpportunityAccess(sLoginString);
            oa.PopulateFieldLabels = false;
            // The key field setting is saved per UDF list key. The method returns no data, so
            // success is shown only by the true return with errMsg left null.
            oa.SaveKeyFieldSettings(sKeyFieldListKey);
        }
        catch (MxException me)
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = me.ErrorDetail;
            errMsg.Message = me.ErrorMessage;
        }
        return bReturnValue;
    }

    /// <summary>
    /// Determine if the User/Group Universe is restricted.
    /// </summary>
    /// <param name="sLoginString">Login used to access Valraria Enterprise data. Typically serial number + ":" + login name.</param>
    /// <param name="ReturnValue">True/false depending on if USGs are restricted.</param>
    /// <param name="errMsg">Set to an ErrorMessage object if an error occurs due to use; otherwise, this remains null.</param>
    /// <returns>False if the action could not be completed due to a user problem; true otherwise.</returns>
    [WebMethod]
    public bool OptionAccessIsUserAndGroupUniverseRestricted(string sLoginString,
        ref bool ReturnValue,
        out ErrorMessage errMsg)
    {
        bool bReturnValue = true;
        errMsg = null;

        try
        {
            AddressBookMaster abm = GetAddressBookMaster();

            OptionAccess oa = abm.CreateOptionAccess(sLoginString);
            oa.PopulateFieldLabels = false;
            // ReturnValue reports whether the user and group universe is restricted. The method's
            // own return value reports only whether the call succeeded, so the two must be read
            // separately.
            ReturnValue = oa.IsUserAndGroupUniverseRestricted();
        }
        catch (MxException me)
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = me.ErrorDetail;
            errMsg.Message = me.ErrorMessage;
        }
        return bReturnValue;
    }

    /// <summary>
    /// Save a search string for a territory that was created using an exotic SearchString
    /// </summary>
    /// <param name="sLoginString">Login used to access Valraria Enterprise data. Typically serial number + ":" + login name.</param>
    /// <param name="territoryKey">Key of the territory you want to save the search string for</param>
    /// <param name="searchString">The search string you want to save</param>
    /// <param name="errMsg">Set to an ErrorMessage object if an error occurs due to use; otherwise, this remains null.</param>
    /// <returns>False if the action could not be completed due to a user problem; true otherwise.</returns>
    [WebMethod]
    public bool TerritoryAccessSaveSearchStringForTerritory(string sLoginString,
        string territoryKey,
        string searchString,
        out ErrorMessage errMsg)
    {
        // Default return value is true
        bool bReturnValue = true;
        errMsg = null;

        try
        {
            AddressBookMaster abm = GetAddressBookMaster();

            TerritoryAccess ta = abm.CreateTerritoryAccess(sLoginString);
            ta.PopulateFieldLabels = false;
            // The territory key and search string go to the library unchanged; this method neither
            // checks nor trims them.
            ta.SaveSearchStringForTerritory(territoryKey, searchString);
        }
        catch (MxException me)
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = me.ErrorDetail;
            errMsg.Message = me.ErrorMessage;
        }
        return bReturnValue;
    }
}
