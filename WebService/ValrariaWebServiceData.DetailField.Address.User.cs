/*
 * Exposes three address-book operations as web methods that share one pattern: get the master
 * object from GetAddressBookMaster, create an access object bound to the caller's login string,
 * switch off field-label population, make one data-layer call, and copy its result into the
 * service-side types. Results go back through ref parameters, so the bool return only reports
 * success. Each method catches MxException, returns false and fills errMsg from the exception's
 * detail and message; other exception types are not caught and leave the method. The insert method
 * merges the caller's address into a data-layer Address before inserting it, then copies every
 * field back to the caller.
 */
using System.Xml.Serialization;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Reports through ReturnValue whether the data layer finds the name already used as an
    /// opportunity UDF setup name in the given folder; ignoreKey is passed through unchanged.
    /// </summary>
    [WebMethod()]
    public bool DetailFieldAccessIsOpportunityUdfSetupNameTakenInFolder(string sLoginString, string folderKey, string name, string ignoreKey, ref bool ReturnValue, out ErrorMessage errMsg) {
        // Starts as true; only the catch block below sets it to false.
        bool bRetVal = true;
        // An out parameter must be assigned on every path; null here means no error unless the
        // catch block replaces it.
        errMsg = null;
        try {
            AddressBookMaster masterObj = GetAddressBookMaster();
            DetailFieldAccess detailFieldAccess = masterObj.CreateDetailFieldAccess(sLoginString);
            // Field-label population is switched off before the single call, as in every method in
            // this file.
            detailFieldAccess.PopulateFieldLabels = false;
            // If the call throws MxException, ReturnValue keeps the value the caller sent in.
            ReturnValue = detailFieldAccess.IsOpportunityUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        }
        catch (Valraria.Data.MxException ex) {
            // The caller has to check this return value, because ReturnValue was never set on this
            // path.
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bRetVal;
    }
    
    /// <summary>
    /// Builds a data-layer Address from sParentKey, overlays the caller's editable values, inserts
    /// it, and on success rewrites pAddress from the inserted object so the caller gets back the
    /// stored values, field metadata and Key.
    /// </summary>
    [WebMethod()]
    public bool AddressAccessInsert(string sLoginString, ref Address pAddress, string sParentKey, out ErrorMessage errMsg) {
        // Stays true unless the data layer throws MxException.
        bool bRetVal = true;
        errMsg = null;
        try {
            AddressBookMaster masterObj = GetAddressBookMaster();
            AddressAccess addressAccess = masterObj.CreateAddressAccess(sLoginString);
            addressAccess.PopulateFieldLabels = false;
            // The object passed to Insert is this new one, not pAddress; pAddress only supplies
            // values and receives the results afterwards.
            Valraria.Data.Address pParentAddress = new Valraria.Data.Address(sParentKey);
            // A field takes caller input only when the data-layer copy marks it Modifiable. Within
            // it, a null or empty Value keeps the existing value, but Tag is copied even when
            // empty. For example, City with Value "" and Tag "a" keeps its City value and gets Tag
            // "a".
            if (pParentAddress.Description.Modifiable) {
                if (pAddress.Description.Value != null && pAddress.Description.Value != "")
                    pParentAddress.Description.Value = pAddress.Description.Value;
                pParentAddress.Description.Tag = pAddress.Description.Tag;
            }
            // Same merge rule as Description, applied to AddressLine1.
            if (pParentAddress.AddressLine1.Modifiable) {
                if (pAddress.AddressLine1.Value != null && pAddress.AddressLine1.Value != "")
                    pParentAddress.AddressLine1.Value = pAddress.AddressLine1.Value;
                pParentAddress.AddressLine1.Tag = pAddress.AddressLine1.Tag;
            }
            // Same merge rule, applied to AddressLine2.
            if (pParentAddress.AddressLine2.Modifiable) {
                if (pAddress.AddressLine2.Value != null && pAddress.AddressLine2.Value != "")
                    pParentAddress.AddressLine2.Value = pAddress.AddressLine2.Value;
                pParentAddress.AddressLine2.Tag = pAddress.AddressLine2.Tag;
            }
            // Same merge rule, applied to City.
            if (pParentAddress.City.Modifiable) {
                if (pAddress.City.Value != null && pAddress.City.Value != "")
                    pParentAddress.City.Value = pAddress.City.Value;
                pParentAddress.City.Tag = pAddress.City.Tag;
            }
            // Same merge rule, applied to StateProvince.
            if (pParentAddress.StateProvince.Modifiable) {
                if (pAddress.StateProvince.Value != null && pAddress.StateProvince.Value != "")
                    pParentAddress.StateProvince.Value = pAddress.StateProvince.Value;
                pParentAddress.StateProvince.Tag = pAddress.StateProvince.Tag;
            }
            // Same merge rule, applied to ZipCode.
            if (pParentAddress.ZipCode.Modifiable) {
                if (pAddress.ZipCode.Value != null && pAddress.ZipCode.Value != "")
                    pParentAddress.ZipCode.Value = pAddress.ZipCode.Value;
                pParentAddress.ZipCode.Tag = pAddress.ZipCode.Tag;
            }
            // Country is the last of the seven merged fields. A field added to Address is ignored
            // here unless it gets its own block, and also its own lines in the copy-back below.
            if (pParentAddress.Country.Modifiable) {
                if (pAddress.Country.Value != null && pAddress.Country.Value != "")
                    pParentAddress.Country.Value = pAddress.Country.Value;
                pParentAddress.Country.Tag = pAddress.Country.Tag;
            }
            // If this throws, none of the copy-back lines run, so pAddress reaches the caller just
            // as it was sent.
            addressAccess.Insert(pParentAddress);
            // The copy-back replaces all fifteen properties of each field, Value included. Input
            // that the merge skipped is therefore overwritten: a caller who sends City
            // "Springfield" for a City that is not Modifiable gets back the City value held by the
            // inserted object.
            pAddress.Description.Modifiable = pParentAddress.Description.Modifiable;
            pAddress.Description.MustBeUserOrGroupKey = pParentAddress.Description.MustBeUserOrGroupKey;
            pAddress.Description.MustBeUserKey = pParentAddress.Description.MustBeUserKey;
            pAddress.Description.MaximumCharacters = pParentAddress.Description.MaximumCharacters;
            pAddress.Description.MinimumCharacters = pParentAddress.Description.MinimumCharacters;
            pAddress.Description.Value = pParentAddress.Description.Value;
            pAddress.Description.Key = pParentAddress.Description.Key;
            pAddress.Description.OptionListDefined = pParentAddress.Description.OptionListDefined;
            pAddress.Description.OptionListExclusive = pParentAddress.Description.OptionListExclusive;
            pAddress.Description.Mandatory = pParentAddress.Description.Mandatory;
            pAddress.Description.OptionListId = pParentAddress.Description.OptionListId;
            pAddress.Description.ResourceId = pParentAddress.Description.ResourceId;
            pAddress.Description.FieldLabel = pParentAddress.Description.FieldLabel;
            pAddress.Description.FieldName = pParentAddress.Description.FieldName;
            pAddress.Description.Tag = pParentAddress.Description.Tag;
            // AddressLine1 gets the same fifteen-property copy as Description.
            pAddress.AddressLine1.Modifiable = pParentAddress.AddressLine1.Modifiable;
            pAddress.AddressLine1.MustBeUserOrGroupKey = pParentAddress.AddressLine1.MustBeUserOrGroupKey;
            pAddress.AddressLine1.MustBeUserKey = pParentAddress.AddressLine1.MustBeUserKey;
            pAddress.AddressLine1.MaximumCharacters = pParentAddress.AddressLine1.MaximumCharacters;
            pAddress.AddressLine1.MinimumCharacters = pParentAddress.AddressLine1.MinimumCharacters;
            pAddress.AddressLine1.Value = pParentAddress.AddressLine1.Value;
            pAddress.AddressLine1.Key = pParentAddress.AddressLine1.Key;
            pAddress.AddressLine1.OptionListDefined = pParentAddress.AddressLine1.OptionListDefined;
            pAddress.AddressLine1.OptionListExclusive = pParentAddress.AddressLine1.OptionListExclusive;
            pAddress.AddressLine1.Mandatory = pParentAddress.AddressLine1.Mandatory;
            pAddress.AddressLine1.OptionListId = pParentAddress.AddressLine1.OptionListId;
            pAddress.AddressLine1.ResourceId = pParentAddress.AddressLine1.ResourceId;
            pAddress.AddressLine1.FieldLabel = pParentAddress.AddressLine1.FieldLabel;
            pAddress.AddressLine1.FieldName = pParentAddress.AddressLine1.FieldName;
            pAddress.AddressLine1.Tag = pParentAddress.AddressLine1.Tag;
            // AddressLine2 gets the same fifteen-property copy.
            pAddress.AddressLine2.Modifiable = pParentAddress.AddressLine2.Modifiable;
            pAddress.AddressLine2.MustBeUserOrGroupKey = pParentAddress.AddressLine2.MustBeUserOrGroupKey;
            pAddress.AddressLine2.MustBeUserKey = pParentAddress.AddressLine2.MustBeUserKey;
            pAddress.AddressLine2.MaximumCharacters = pParentAddress.AddressLine2.MaximumCharacters;
            pAddress.AddressLine2.MinimumCharacters = pParentAddress.AddressLine2.MinimumCharacters;
            pAddress.AddressLine2.Value = pParentAddress.AddressLine2.Value;
            pAddress.AddressLine2.Key = pParentAddress.AddressLine2.Key;
            pAddress.AddressLine2.OptionListDefined = pParentAddress.AddressLine2.OptionListDefined;
            pAddress.AddressLine2.OptionListExclusive = pParentAddress.AddressLine2.OptionListExclusive;
            pAddress.AddressLine2.Mandatory = pParentAddress.AddressLine2.Mandatory;
            pAddress.AddressLine2.OptionListId = pParentAddress.AddressLine2.OptionListId;
            pAddress.AddressLine2.ResourceId = pParentAddress.AddressLine2.ResourceId;
            pAddress.AddressLine2.FieldLabel = pParentAddress.AddressLine2.FieldLabel;
            pAddress.AddressLine2.FieldName = pParentAddress.AddressLine2.FieldName;
            pAddress.AddressLine2.Tag = pParentAddress.AddressLine2.Tag;
            // City gets the same fifteen-property copy.
            pAddress.City.Modifiable = pParentAddress.City.Modifiable;
            pAddress.City.MustBeUserOrGroupKey = pParentAddress.City.MustBeUserOrGroupKey;
            pAddress.City.MustBeUserKey = pParentAddress.City.MustBeUserKey;
            pAddress.City.MaximumCharacters = pParentAddress.City.MaximumCharacters;
            pAddress.City.MinimumCharacters = pParentAddress.City.MinimumCharacters;
            pAddress.City.Value = pParentAddress.City.Value;
            pAddress.City.Key = pParentAddress.City.Key;
            pAddress.City.OptionListDefined = pParentAddress.City.OptionListDefined;
            pAddress.City.OptionListExclusive = pParentAddress.City.OptionListExclusive;
            pAddress.City.Mandatory = pParentAddress.City.Mandatory;
            pAddress.City.OptionListId = pParentAddress.City.OptionListId;
            pAddress.City.ResourceId = pParentAddress.City.ResourceId;
            pAddress.City.FieldLabel = pParentAddress.City.FieldLabel;
            pAddress.City.FieldName = pParentAddress.City.FieldName;
            pAddress.City.Tag = pParentAddress.City.Tag;
            // StateProvince gets the same fifteen-property copy.
            pAddress.StateProvince.Modifiable = pParentAddress.StateProvince.Modifiable;
            pAddress.StateProvince.MustBeUserOrGroupKey = pParentAddress.StateProvince.MustBeUserOrGroupKey;
            pAddress.StateProvince.MustBeUserKey = pParentAddress.StateProvince.MustBeUserKey;
            pAddress.StateProvince.MaximumCharacters = pParentAddress.StateProvince.MaximumCharacters;
            pAddress.StateProvince.MinimumCharacters = pParentAddress.StateProvince.MinimumCharacters;
            pAddress.StateProvince.Value = pParentAddress.StateProvince.Value;
            pAddress.StateProvince.Key = pParentAddress.StateProvince.Key;
            pAddress.StateProvince.OptionListDefined = pParentAddress.StateProvince.OptionListDefined;
            pAddress.StateProvince.OptionListExclusive = pParentAddress.StateProvince.OptionListExclusive;
            pAddress.StateProvince.Mandatory = pParentAddress.StateProvince.Mandatory;
            pAddress.StateProvince.OptionListId = pParentAddress.StateProvince.OptionListId;
            pAddress.StateProvince.ResourceId = pParentAddress.StateProvince.ResourceId;
            pAddress.StateProvince.FieldLabel = pParentAddress.StateProvince.FieldLabel;
            pAddress.StateProvince.FieldName = pParentAddress.StateProvince.FieldName;
            pAddress.StateProvince.Tag = pParentAddress.StateProvince.Tag;
            // ZipCode gets the same fifteen-property copy.
            pAddress.ZipCode.Modifiable = pParentAddress.ZipCode.Modifiable;
            pAddress.ZipCode.MustBeUserOrGroupKey = pParentAddress.ZipCode.MustBeUserOrGroupKey;
            pAddress.ZipCode.MustBeUserKey = pParentAddress.ZipCode.MustBeUserKey;
            pAddress.ZipCode.MaximumCharacters = pParentAddress.ZipCode.MaximumCharacters;
            pAddress.ZipCode.MinimumCharacters = pParentAddress.ZipCode.MinimumCharacters;
            pAddress.ZipCode.Value = pParentAddress.ZipCode.Value;
            pAddress.ZipCode.Key = pParentAddress.ZipCode.Key;
            pAddress.ZipCode.OptionListDefined = pParentAddress.ZipCode.OptionListDefined;
            pAddress.ZipCode.OptionListExclusive = pParentAddress.ZipCode.OptionListExclusive;
            pAddress.ZipCode.Mandatory = pParentAddress.ZipCode.Mandatory;
            pAddress.ZipCode.OptionListId = pParentAddress.ZipCode.OptionListId;
            pAddress.ZipCode.ResourceId = pParentAddress.ZipCode.ResourceId;
            pAddress.ZipCode.FieldLabel = pParentAddress.ZipCode.FieldLabel;
            pAddress.ZipCode.FieldName = pParentAddress.ZipCode.FieldName;
            pAddress.ZipCode.Tag = pParentAddress.ZipCode.Tag;
            // Country gets the same fifteen-property copy.
            pAddress.Country.Modifiable = pParentAddress.Country.Modifiable;
            pAddress.Country.MustBeUserOrGroupKey = pParentAddress.Country.MustBeUserOrGroupKey;
            pAddress.Country.MustBeUserKey = pParentAddress.Country.MustBeUserKey;
            pAddress.Country.MaximumCharacters = pParentAddress.Country.MaximumCharacters;
            pAddress.Country.MinimumCharacters = pParentAddress.Country.MinimumCharacters;
            pAddress.Country.Value = pParentAddress.Country.Value;
            pAddress.Country.Key = pParentAddress.Country.Key;
            pAddress.Country.OptionListDefined = pParentAddress.Country.OptionListDefined;
            pAddress.Country.OptionListExclusive = pParentAddress.Country.OptionListExclusive;
            pAddress.Country.Mandatory = pParentAddress.Country.Mandatory;
            pAddress.Country.OptionListId = pParentAddress.Country.OptionListId;
            pAddress.Country.ResourceId = pParentAddress.Country.ResourceId;
            pAddress.Country.FieldLabel = pParentAddress.Country.FieldLabel;
            pAddress.Country.FieldName = pParentAddress.Country.FieldName;
            pAddress.Country.Tag = pParentAddress.Country.Tag;
            // The record key is copied last, after all field data, and only on success.
            pAddress.Key = pParentAddress.Key;
        }
        catch (Valraria.Data.MxException ex) {
            // No line before Insert writes to pAddress, so on this path the caller's object is
            // unchanged.
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bRetVal;
    }
    
    /// <summary>
    /// Fetches the rights for userKey and converts each one to a service-side type chosen by its
    /// exact runtime type, so the caller receives typed rights rather than bare Right objects.
    /// </summary>
    [WebMethod()]
    public bool UserAccessGetUserPermissionRights(string sLoginString, string userKey, ref Right[] ReturnValue, out ErrorMessage errMsg) {
        // Stays true unless an MxException is caught.
        bool bRetVal = true;
        errMsg = null;
        try {
            AddressBookMaster masterObj = GetAddressBookMaster();
            UserAccess userAccess = masterObj.CreateUserAccess(sLoginString);
            userAccess.PopulateFieldLabels = false;
            RightList value = userAccess.GetUserPermissionRights(userKey);
            // The array has one slot per list entry. If GetUserPermissionRights throws first,
            // ReturnValue still holds the caller's original array.
            ReturnValue = new Right[value.Count];
            for (int c = 0; c < value.Count; c++) {
                // Null entries stay null at the same index, so positions match the source list.
                // The checks below use GetType() equality rather than is, so only exact types
                // match. An instance of a subclass of one of the four types falls through to the
                // plain Right branch and keeps only its Key.
                if (value[c] == null)
                    ReturnValue[c] = null;
                else if (value[c].GetType() == typeof(Valraria.Data.SecurityPermissions)) {
                    // The service-side SecurityPermissions type is separate from
                    // Valraria.Data.SecurityPermissions, so each property is copied by hand. A
                    // property added to one type must be added here too.
                    ReturnValue[c] = new SecurityPermissions();
                    (ReturnValue[c] as SecurityPermissions).Delete = (value[c] as Valraria.Data.SecurityPermissions).Delete;
                    (ReturnValue[c] as SecurityPermissions).Modify = (value[c] as Valraria.Data.SecurityPermissions).Modify;
                    (ReturnValue[c] as SecurityPermissions).Insert = (value[c] as Valraria.Data.SecurityPermissions).Insert;
                    (ReturnValue[c] as SecurityPermissions).Read = (value[c] as Valraria.Data.SecurityPermissions).Read;
                    (ReturnValue[c] as SecurityPermissions).RightCode = (value[c] as Valraria.Data.SecurityPermissions).RightCode;
                    (ReturnValue[c] as SecurityPermissions).Key = (value[c] as Valraria.Data.SecurityPermissions).Key;
                }
                else if (value[c].GetType() == typeof(Valraria.Data.SecurityPrinting)) {
                    // Printing rights copy Access, RightCode and Key.
                    ReturnValue[c] = new SecurityPrinting();
                    (ReturnValue[c] as SecurityPrinting).Access = (value[c] as Valraria.Data.SecurityPrinting).Access;
                    (ReturnValue[c] as SecurityPrinting).RightCode = (value[c] as Valraria.Data.SecurityPrinting).RightCode;
                    (ReturnValue[c] as SecurityPrinting).Key = (value[c] as Valraria.Data.SecurityPrinting).Key;
                }
                else if (value[c].GetType() == typeof(Valraria.Data.SecurityRole)) {
                    // Role rights copy the same three properties as printing rights.
                    ReturnValue[c] = new SecurityRole();
                    (ReturnValue[c] as SecurityRole).Access = (value[c] as Valraria.Data.SecurityRole).Access;
                    (ReturnValue[c] as SecurityRole).RightCode = (value[c] as Valraria.Data.SecurityRole).RightCode;
                    (ReturnValue[c] as SecurityRole).Key = (value[c] as Valraria.Data.SecurityRole).Key;
                }
                else if (value[c].GetType() == typeof(Valraria.Data.SecurityPrivilege)) {
                    // Privilege rights copy the same three properties.
                    ReturnValue[c] = new SecurityPrivilege();
                    (ReturnValue[c] as SecurityPrivilege).Access = (value[c] as Valraria.Data.SecurityPrivilege).Access;
                    (ReturnValue[c] as SecurityPrivilege).RightCode = (value[c] as Valraria.Data.SecurityPrivilege).RightCode;
                    (ReturnValue[c] as SecurityPrivilege).Key = (value[c] as Valraria.Data.SecurityPrivilege).Key;
                }
                else
                {
                    // Fallback for any other runtime type: the result is a base Right holding only
                    // the Key, and any other data on the source right is dropped.
                    ReturnValue[c] = new Right();
                    ReturnValue[c].Key = value[c].Key;
                }
            }
        }
        catch (Valraria.Data.MxException ex) {
            // If the list was already fetched, ReturnValue may hold a new array that is only
            // partly filled when this runs.
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // True means ReturnValue holds one converted entry for each right returned for userKey.
        return bRetVal;
    }
    
}
