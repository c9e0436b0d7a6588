/*
 * Exposes Valraria.Data operations as web methods: a detail-field setting, a currency-prefix
 * lookup, insertion of a key field definition list, and a search-string builder. The first three
 * share one shape: fetch the AddressBookMaster with GetAddressBookMaster, create an access object
 * bound to the caller's login string, switch PopulateFieldLabels off, then make one data call.
 * Every method returns true on success; an MxException becomes a false return plus an ErrorMessage
 * carrying its detail and message. Other exception types are not caught and propagate out of the
 * method. The insert method copies the caller's list into a Valraria.Data object, inserts it, then
 * writes the resulting state back through its ref parameter.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;


public partial class ValrariaWebServiceData : WebService {

    /// <summary>
    /// Passes bVal straight to SetShowTreeViewSetting and returns nothing else. A false return
    /// means only that an MxException was raised on the way.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessSetShowTreeViewSetting(string sLoginString, bool bVal, out ErrorMessage errMsg) {
        bool blnReturn = true;
        // The out parameter must be assigned on every path. On success it stays null, so callers
        // can test errMsg against null as well as the bool.
        errMsg = null;
        try {
            AddressBookMaster objAddressBookMaster = GetAddressBookMaster();
            // A new access object is built from the login string on every request. None of the
            // methods here keep access objects between calls.
            DetailFieldAccess oAccess = objAddressBookMaster.CreateDetailFieldAccess(sLoginString);
            oAccess.PopulateFieldLabels = false;
            oAccess.SetShowTreeViewSetting(bVal);
        } catch (MxException exMx) {
            // Any MxException from GetAddressBookMaster, access creation or the setting call lands
            // here. The handler copies only ErrorDetail and ErrorMessage onto the reply.
            blnReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exMx.ErrorDetail;
            errMsg.Message = exMx.ErrorMessage;
        }
        return blnReturn;
    }
    [WebMethod]
    public bool CampaignAccountAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg) {
        bool blnReturn = true;
        errMsg = null;
        try {
            AddressBookMaster objAddressBookMaster = GetAddressBookMaster();
            CampaignAccountAccess oAccess = objAddressBookMaster.CreateCampaignAccountAccess(sLoginString);
            oAccess.PopulateFieldLabels = false;
            // The prefix comes from ReadCurrencyPrefix unchanged for sCurrencyKey. This method
            // adds no validation of the key.
            ReturnValue = oAccess.ReadCurrencyPrefix(sCurrencyKey);
        } catch (MxException exMx) {
            blnReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exMx.ErrorDetail;
            errMsg.Message = exMx.ErrorMessage;
        }
        return blnReturn;
    }
    [WebMethod]
    public bool UdfAccessInsertKeyFieldDefinitionList(string sLoginString, ref KeyFieldDefinitionList KeyFieldDefList, out ErrorMessage errMsg) {
        bool blnReturn = true;
        errMsg = null;
        try {
            AddressBookMaster objAddressBookMaster = GetAddressBookMaster();
            UdfAccess oAccess = objAddressBookMaster.CreateUdfAccess(sLoginString);
            oAccess.PopulateFieldLabels = false;
            // The parameter's type is named without qualification, while this object is explicitly
            // a Valraria.Data.KeyFieldDefinitionList. Every value therefore moves between them
            // member by member, and a member added to one type must be copied by hand in both
            // directions below.
            Valraria.Data.KeyFieldDefinitionList oKeyFieldDefinitionList = new Valraria.Data.KeyFieldDefinitionList();
            // The key is reset only for a non-empty key. A null or zero-length key, for example
            // "", skips ResetKey and leaves the new object's own key in place.
            if (((KeyFieldDefList.Key != null) && (KeyFieldDefList.Key.Length > 0))) oKeyFieldDefinitionList.ResetKey(KeyFieldDefList.Key);      
            // The Modifiable test reads the new server-side object, not the caller's data. For a
            // field that is not modifiable, the caller's Value and Tag are ignored.
            if (oKeyFieldDefinitionList.Owner.Modifiable) {
                // A null Value is skipped, so the server object's default survives. Tag is copied
                // regardless, so a null Tag from the caller replaces whatever Tag the new object
                // had.
                if (KeyFieldDefList.Owner.Value != null) oKeyFieldDefinitionList.Owner.Value = KeyFieldDefList.Owner.Value;                
                oKeyFieldDefinitionList.Owner.Tag = KeyFieldDefList.Owner.Tag;
            }            
            if (oKeyFieldDefinitionList.Name.Modifiable) {
                if (KeyFieldDefList.Name.Value != null) oKeyFieldDefinitionList.Name.Value = KeyFieldDefList.Name.Value;                
                oKeyFieldDefinitionList.Name.Tag = KeyFieldDefList.Name.Tag;
            }            
            if (oKeyFieldDefinitionList.Creator.Modifiable) {
                if (KeyFieldDefList.Creator.Value != null) oKeyFieldDefinitionList.Creator.Value = KeyFieldDefList.Creator.Value;                
                oKeyFieldDefinitionList.Creator.Tag = KeyFieldDefList.Creator.Tag;
            }            
            if (oKeyFieldDefinitionList.RequestedBy.Modifiable) {
                if (KeyFieldDefList.RequestedBy.Value != null) oKeyFieldDefinitionList.RequestedBy.Value = KeyFieldDefList.RequestedBy.Value;                
                oKeyFieldDefinitionList.RequestedBy.Tag = KeyFieldDefList.RequestedBy.Tag;
            }            
            if (oKeyFieldDefinitionList.CreationDate.Modifiable) {
                // Date fields take TimeValue, DateValue and Value in that order, each only when
                // non-null. Value is assigned last, so it is the final write if the three
                // properties share state; keep this order when editing.
                if (KeyFieldDefList.CreationDate.TimeValue != null) oKeyFieldDefinitionList.CreationDate.TimeValue = KeyFieldDefList.CreationDate.TimeValue;
                if (KeyFieldDefList.CreationDate.DateValue != null) oKeyFieldDefinitionList.CreationDate.DateValue = KeyFieldDefList.CreationDate.DateValue;
                if (KeyFieldDefList.CreationDate.Value != null) oKeyFieldDefinitionList.CreationDate.Value = KeyFieldDefList.CreationDate.Value;                
                oKeyFieldDefinitionList.CreationDate.Tag = KeyFieldDefList.CreationDate.Tag;
            }            
            if (oKeyFieldDefinitionList.LastModifiedDate.Modifiable) {
                // Uses the same pattern and order as CreationDate. Each null part leaves the
                // corresponding server default untouched.
                if (KeyFieldDefList.LastModifiedDate.TimeValue != null) oKeyFieldDefinitionList.LastModifiedDate.TimeValue = KeyFieldDefList.LastModifiedDate.TimeValue;
                if (KeyFieldDefList.LastModifiedDate.DateValue != null) oKeyFieldDefinitionList.LastModifiedDate.DateValue = KeyFieldDefList.LastModifiedDate.DateValue;
                if (KeyFieldDefList.LastModifiedDate.Value != null) oKeyFieldDefinitionList.LastModifiedDate.Value = KeyFieldDefList.LastModifiedDate.Value;                        
                oKeyFieldDefinitionList.LastModifiedDate.Tag = KeyFieldDefList.LastModifiedDate.Tag;
            }            
            if (oKeyFieldDefinitionList.LastModifiedBy.Modifiable) {
                if (KeyFieldDefList.LastModifiedBy.Value != null) oKeyFieldDefinitionList.LastModifiedBy.Value = KeyFieldDefList.LastModifiedBy.Value;                
                oKeyFieldDefinitionList.LastModifiedBy.Tag = KeyFieldDefList.LastModifiedBy.Tag;
            }
            // Each field's Modifiable rule has been applied by this point. If the insert throws,
            // the copy-back below is skipped and the caller's ref argument keeps the values it
            // sent.
            oAccess.InsertKeyFieldDefinitionList(oKeyFieldDefinitionList);
            // The copy-back runs for every field whether or not it was modifiable on input. The
            // caller thus receives the definition metadata (key rules, character limits, option
            // list settings, mandatory flag, labels) along with any values set during the insert.
            KeyFieldDefList.Owner.MustBeUserOrGroupKey = oKeyFieldDefinitionList.Owner.MustBeUserOrGroupKey;
            KeyFieldDefList.Owner.MustBeUserKey = oKeyFieldDefinitionList.Owner.MustBeUserKey;
            KeyFieldDefList.Owner.MaximumCharacters = oKeyFieldDefinitionList.Owner.MaximumCharacters;
            KeyFieldDefList.Owner.MinimumCharacters = oKeyFieldDefinitionList.Owner.MinimumCharacters;
            // Value and Key are overwritten from the server object too. A value the caller sent
            // that was skipped above, for a non-modifiable field or a null, is replaced by the
            // object's value.
            KeyFieldDefList.Owner.Value = oKeyFieldDefinitionList.Owner.Value;
            KeyFieldDefList.Owner.Key = oKeyFieldDefinitionList.Owner.Key;
            KeyFieldDefList.Owner.OptionListDefined = oKeyFieldDefinitionList.Owner.OptionListDefined;
            KeyFieldDefList.Owner.OptionListExclusive = oKeyFieldDefinitionList.Owner.OptionListExclusive;
            KeyFieldDefList.Owner.Mandatory = oKeyFieldDefinitionList.Owner.Mandatory;
            KeyFieldDefList.Owner.OptionListId = oKeyFieldDefinitionList.Owner.OptionListId;
            KeyFieldDefList.Owner.ResourceId = oKeyFieldDefinitionList.Owner.ResourceId;
            KeyFieldDefList.Owner.Modifiable = oKeyFieldDefinitionList.Owner.Modifiable;
            KeyFieldDefList.Owner.FieldLabel = oKeyFieldDefinitionList.Owner.FieldLabel;
            KeyFieldDefList.Owner.FieldName = oKeyFieldDefinitionList.Owner.FieldName;
            KeyFieldDefList.Owner.Tag = oKeyFieldDefinitionList.Owner.Tag;

            // The Name field repeats the same fifteen-member copy as Owner. A member added to
            // these field types needs a line in each of the five text-style field blocks.
            KeyFieldDefList.Name.MustBeUserOrGroupKey = oKeyFieldDefinitionList.Name.MustBeUserOrGroupKey;
            KeyFieldDefList.Name.MustBeUserKey = oKeyFieldDefinitionList.Name.MustBeUserKey;
            KeyFieldDefList.Name.MaximumCharacters = oKeyFieldDefinitionList.Name.MaximumCharacters;
            KeyFieldDefList.Name.MinimumCharacters = oKeyFieldDefinitionList.Name.MinimumCharacters;
            KeyFieldDefList.Name.Value = oKeyFieldDefinitionList.Name.Value;
            KeyFieldDefList.Name.Key = oKeyFieldDefinitionList.Name.Key;
            KeyFieldDefList.Name.OptionListDefined = oKeyFieldDefinitionList.Name.OptionListDefined;
            KeyFieldDefList.Name.OptionListExclusive = oKeyFieldDefinitionList.Name.OptionListExclusive;
            KeyFieldDefList.Name.Mandatory = oKeyFieldDefinitionList.Name.Mandatory;
            KeyFieldDefList.Name.OptionListId = oKeyFieldDefinitionList.Name.OptionListId;
            KeyFieldDefList.Name.ResourceId = oKeyFieldDefinitionList.Name.ResourceId;
            KeyFieldDefList.Name.Modifiable = oKeyFieldDefinitionList.Name.Modifiable;
            KeyFieldDefList.Name.FieldLabel = oKeyFieldDefinitionList.Name.FieldLabel;
            KeyFieldDefList.Name.FieldName = oKeyFieldDefinitionList.Name.FieldName;
            KeyFieldDefList.Name.Tag = oKeyFieldDefinitionList.Name.Tag;

            // This copies Creator, and RequestedBy follows directly with the same members.
            KeyFieldDefList.Creator.MustBeUserOrGroupKey = oKeyFieldDefinitionList.Creator.MustBeUserOrGroupKey;
            KeyFieldDefList.Creator.MustBeUserKey = oKeyFieldDefinitionList.Creator.MustBeUserKey;
            KeyFieldDefList.Creator.MaximumCharacters = oKeyFieldDefinitionList.Creator.MaximumCharacters;
            KeyFieldDefList.Creator.MinimumCharacters = oKeyFieldDefinitionList.Creator.MinimumCharacters;
            KeyFieldDefList.Creator.Value = oKeyFieldDefinitionList.Creator.Value;
            KeyFieldDefList.Creator.Key = oKeyFieldDefinitionList.Creator.Key;
            KeyFieldDefList.Creator.OptionListDefined = oKeyFieldDefinitionList.Creator.OptionListDefined;
            KeyFieldDefList.Creator.OptionListExclusive = oKeyFieldDefinitionList.Creator.OptionListExclusive;
            KeyFieldDefList.Creator.Mandatory = oKeyFieldDefinitionList.Creator.Mandatory;
            KeyFieldDefList.Creator.OptionListId = oKeyFieldDefinitionList.Creator.OptionListId;
            KeyFieldDefList.Creator.ResourceId = oKeyFieldDefinitionList.Creator.ResourceId;
            KeyFieldDefList.Creator.Modifiable = oKeyFieldDefinitionList.Creator.Modifiable;
            KeyFieldDefList.Creator.FieldLabel = oKeyFieldDefinitionList.Creator.FieldLabel;
            KeyFieldDefList.Creator.FieldName = oKeyFieldDefinitionList.Creator.FieldName;
            KeyFieldDefList.Creator.Tag = oKeyFieldDefinitionList.Creator.Tag;
            KeyFieldDefList.RequestedBy.MustBeUserOrGroupKey = oKeyFieldDefinitionList.RequestedBy.MustBeUserOrGroupKey;
            KeyFieldDefList.RequestedBy.MustBeUserKey = oKeyFieldDefinitionList.RequestedBy.MustBeUserKey;
            KeyFieldDefList.RequestedBy.MaximumCharacters = oKeyFieldDefinitionList.RequestedBy.MaximumCharacters;
            KeyFieldDefList.RequestedBy.MinimumCharacters = oKeyFieldDefinitionList.RequestedBy.MinimumCharacters;
            KeyFieldDefList.RequestedBy.Value = oKeyFieldDefinitionList.RequestedBy.Value;
            KeyFieldDefList.RequestedBy.Key = oKeyFieldDefinitionList.RequestedBy.Key;
            KeyFieldDefList.RequestedBy.OptionListDefined = oKeyFieldDefinitionList.RequestedBy.OptionListDefined;
            KeyFieldDefList.RequestedBy.OptionListExclusive = oKeyFieldDefinitionList.RequestedBy.OptionListExclusive;
            KeyFieldDefList.RequestedBy.Mandatory = oKeyFieldDefinitionList.RequestedBy.Mandatory;
            KeyFieldDefList.RequestedBy.OptionListId = oKeyFieldDefinitionList.RequestedBy.OptionListId;
            KeyFieldDefList.RequestedBy.ResourceId = oKeyFieldDefinitionList.RequestedBy.ResourceId;
            KeyFieldDefList.RequestedBy.Modifiable = oKeyFieldDefinitionList.RequestedBy.Modifiable;
            KeyFieldDefList.RequestedBy.FieldLabel = oKeyFieldDefinitionList.RequestedBy.FieldLabel;
            KeyFieldDefList.RequestedBy.FieldName = oKeyFieldDefinitionList.RequestedBy.FieldName;
            KeyFieldDefList.RequestedBy.Tag = oKeyFieldDefinitionList.RequestedBy.Tag;
            // Date fields carry NullPossible and the three value parts instead of the user-key and
            // character-limit members. The copy block for them is shaped differently from the text
            // fields.
            KeyFieldDefList.CreationDate.NullPossible = oKeyFieldDefinitionList.CreationDate.NullPossible;
            KeyFieldDefList.CreationDate.TimeValue = oKeyFieldDefinitionList.CreationDate.TimeValue;
            KeyFieldDefList.CreationDate.DateValue = oKeyFieldDefinitionList.CreationDate.DateValue;
            KeyFieldDefList.CreationDate.Value = oKeyFieldDefinitionList.CreationDate.Value;
            // The pattern comes from the static Valraria.Data.MxDateTime.MxDateTimePattern, not
            // from the field. Both date fields receive the same pattern string.
            KeyFieldDefList.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            KeyFieldDefList.CreationDate.Key = oKeyFieldDefinitionList.CreationDate.Key;
            KeyFieldDefList.CreationDate.OptionListDefined = oKeyFieldDefinitionList.CreationDate.OptionListDefined;
            KeyFieldDefList.CreationDate.OptionListExclusive = oKeyFieldDefinitionList.CreationDate.OptionListExclusive;
            KeyFieldDefList.CreationDate.Mandatory = oKeyFieldDefinitionList.CreationDate.Mandatory;
            KeyFieldDefList.CreationDate.OptionListId = oKeyFieldDefinitionList.CreationDate.OptionListId;
            KeyFieldDefList.CreationDate.ResourceId = oKeyFieldDefinitionList.CreationDate.ResourceId;
            KeyFieldDefList.CreationDate.Modifiable = oKeyFieldDefinitionList.CreationDate.Modifiable;
            KeyFieldDefList.CreationDate.FieldLabel = oKeyFieldDefinitionList.CreationDate.FieldLabel;
            KeyFieldDefList.CreationDate.FieldName = oKeyFieldDefinitionList.CreationDate.FieldName;
            KeyFieldDefList.CreationDate.Tag = oKeyFieldDefinitionList.CreationDate.Tag;
            // This mirrors the CreationDate block member for member, including the shared static
            // pattern.
            KeyFieldDefList.LastModifiedDate.NullPossible = oKeyFieldDefinitionList.LastModifiedDate.NullPossible;
            KeyFieldDefList.LastModifiedDate.TimeValue = oKeyFieldDefinitionList.LastModifiedDate.TimeValue;
            KeyFieldDefList.LastModifiedDate.DateValue = oKeyFieldDefinitionList.LastModifiedDate.DateValue;
            KeyFieldDefList.LastModifiedDate.Value = oKeyFieldDefinitionList.LastModifiedDate.Value;
            KeyFieldDefList.LastModifiedDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            KeyFieldDefList.LastModifiedDate.Key = oKeyFieldDefinitionList.LastModifiedDate.Key;
            KeyFieldDefList.LastModifiedDate.OptionListDefined = oKeyFieldDefinitionList.LastModifiedDate.OptionListDefined;
            KeyFieldDefList.LastModifiedDate.OptionListExclusive = oKeyFieldDefinitionList.LastModifiedDate.OptionListExclusive;
            KeyFieldDefList.LastModifiedDate.Mandatory = oKeyFieldDefinitionList.LastModifiedDate.Mandatory;
            KeyFieldDefList.LastModifiedDate.OptionListId = oKeyFieldDefinitionList.LastModifiedDate.OptionListId;
            KeyFieldDefList.LastModifiedDate.ResourceId = oKeyFieldDefinitionList.LastModifiedDate.ResourceId;
            KeyFieldDefList.LastModifiedDate.Modifiable = oKeyFieldDefinitionList.LastModifiedDate.Modifiable;
            KeyFieldDefList.LastModifiedDate.FieldLabel = oKeyFieldDefinitionList.LastModifiedDate.FieldLabel;
            KeyFieldDefList.LastModifiedDate.FieldName = oKeyFieldDefinitionList.LastModifiedDate.FieldName;
            KeyFieldDefList.LastModifiedDate.Tag = oKeyFieldDefinitionList.LastModifiedDate.Tag;

            // LastModifiedBy returns to the text-field member set used by Owner and Name.
            KeyFieldDefList.LastModifiedBy.MustBeUserOrGroupKey = oKeyFieldDefinitionList.LastModifiedBy.MustBeUserOrGroupKey;
            KeyFieldDefList.LastModifiedBy.MustBeUserKey = oKeyFieldDefinitionList.LastModifiedBy.MustBeUserKey;
            KeyFieldDefList.LastModifiedBy.MaximumCharacters = oKeyFieldDefinitionList.LastModifiedBy.MaximumCharacters;
            KeyFieldDefList.LastModifiedBy.MinimumCharacters = oKeyFieldDefinitionList.LastModifiedBy.MinimumCharacters;
            KeyFieldDefList.LastModifiedBy.Value = oKeyFieldDefinitionList.LastModifiedBy.Value;
            KeyFieldDefList.LastModifiedBy.Key = oKeyFieldDefinitionList.LastModifiedBy.Key;
            KeyFieldDefList.LastModifiedBy.OptionListDefined = oKeyFieldDefinitionList.LastModifiedBy.OptionListDefined;
            KeyFieldDefList.LastModifiedBy.OptionListExclusive = oKeyFieldDefinitionList.LastModifiedBy.OptionListExclusive;
            KeyFieldDefList.LastModifiedBy.Mandatory = oKeyFieldDefinitionList.LastModifiedBy.Mandatory;
            KeyFieldDefList.LastModifiedBy.OptionListId = oKeyFieldDefinitionList.LastModifiedBy.OptionListId;
            KeyFieldDefList.LastModifiedBy.ResourceId = oKeyFieldDefinitionList.LastModifiedBy.ResourceId;
            KeyFieldDefList.LastModifiedBy.Modifiable = oKeyFieldDefinitionList.LastModifiedBy.Modifiable;
            KeyFieldDefList.LastModifiedBy.FieldLabel = oKeyFieldDefinitionList.LastModifiedBy.FieldLabel;
            KeyFieldDefList.LastModifiedBy.FieldName = oKeyFieldDefinitionList.LastModifiedBy.FieldName;
            KeyFieldDefList.LastModifiedBy.Tag = oKeyFieldDefinitionList.LastModifiedBy.Tag;
            // The list-level members are copied last. Key here is whatever the object holds after
            // the insert, which may differ from the key the caller sent or that ResetKey set.
            KeyFieldDefList.DisplayName = oKeyFieldDefinitionList.DisplayName;
            KeyFieldDefList.Key = oKeyFieldDefinitionList.Key;
                        
        } catch (MxException exMx) {
            // An MxException raised partway through the copy-back leaves KeyFieldDefList partly
            // updated. Fields copied before the throw hold server values and the rest hold the
            // caller's.
            blnReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exMx.ErrorDetail;
            errMsg.Message = exMx.ErrorMessage;
        }
        return blnReturn;
    }
    [WebMethod]
    public bool MxSearchStringMakeNRANGE(string sFieldName, string sLowSearch, string sHighSearch, ref string ReturnValue, out ErrorMessage errMsg) {
        bool blnReturn = true;
        errMsg = null;
        try {            
            // The field name, low bound and high bound are passed unchanged in that order. The
            // resulting search string is returned through ReturnValue, which keeps the caller's
            // value if MakeNRANGE throws.
            ReturnValue = MxSearchString.MakeNRANGE(sFieldName, sLowSearch, sHighSearch);
        } catch (MxException exMx) {
            // The same error shape as the other methods applies here. Only an MxException from
            // MakeNRANGE produces a false return, and any other exception propagates to the
            // caller.
            blnReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exMx.ErrorDetail;
            errMsg.Message = exMx.ErrorMessage;
        }
        return blnReturn;
    }        
}
