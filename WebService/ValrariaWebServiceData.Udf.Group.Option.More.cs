/*
 * Exposes four SOAP operations on a partial web service class, and every one runs the same path:
 * fetch the AddressBookMaster, create an access object from the caller's login string, switch off
 * PopulateFieldLabels, run one operation, then hand the result back. Results travel through ref
 * parameters, while the bool return value and the out ErrorMessage report success or failure. Only
 * MxException is turned into an ErrorMessage; any other exception leaves the method unhandled.
 * Where the operation yields library objects, they are rebuilt field by field as global:: wire
 * types before being returned.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Moves the UDF setup table item identified by the given key down one place by passing the key
    /// straight to UdfAccess, and reports only success or failure.
    /// </summary>
    [WebMethod]
    public bool UdfAccessUdfSetupTableItemMoveDown(string sLoginString, string udfSetupTableItemKey, out ErrorMessage errMsg)
    {
        // Starts true, and only the catch block sets it false, so success simply means that no
        // MxException was thrown.
        bool bReturnValue = true;
        // An out parameter must be assigned on every path, and null tells the caller that there is
        // no error to read.
        errMsg = null;        
        try
        {
            AddressBookMaster AddressBookMaster1 = GetAddressBookMaster();
            UdfAccess UdfAccess1 = AddressBookMaster1.CreateUdfAccess(sLoginString);
            // Set before the operation runs, in the same order used by every method in this file.
            UdfAccess1.PopulateFieldLabels = false;
            UdfAccess1.UdfSetupTableItemMoveDown(udfSetupTableItemKey);
        }
        catch (MxException ex)
        {
            // Only MxException is mapped here; any other exception type is not caught by this
            // method.
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // On failure the caller gets false together with the ErrorMessage that the catch block
        // filled in.
        return bReturnValue;
    }
    /// <summary>
    /// Reads the rights for a group's user roles and converts each entry into the matching wire
    /// subtype of Right, so that callers receive concrete types.
    /// </summary>
    [WebMethod]
    public bool GroupAccessGetGroupUserRoleRights(string sLoginString, string groupKey, ref global::Right[] ReturnValue, out ErrorMessage errMsg)
    {
        // Same convention as the other methods: true unless an MxException is caught.
        bool bReturnValue = true;
        errMsg = null;        
        try
        {
            // A fresh access object is created from the login string on every call, and none is
            // kept between calls.
            AddressBookMaster AddressBookMaster1 = GetAddressBookMaster();
            GroupAccess GroupAccess1 = AddressBookMaster1.CreateGroupAccess(sLoginString);
            GroupAccess1.PopulateFieldLabels = false;
            RightList RightList1 = GroupAccess1.GetGroupUserRoleRights(groupKey);

            // The array is sized from Count, so an empty RightList yields an empty array rather
            // than null.
            ReturnValue = new Right[RightList1.Count];
            for (int i = 0; i < RightList1.Count; i++)
            {
                // Null entries stay null at the same index, so positions in the output match
                // positions in RightList1.
                if (RightList1[i] == null)
                {
                    ReturnValue[i] = null;
                }
                else if (RightList1[i].GetType() == typeof(Valraria.Data.SecurityPermissions))
                {
                    // The global:: types are the service's own wire classes, and they share names
                    // with the Valraria.Data types. Each field is copied by hand so the
                    // serializer sees only the wire type.
                    ReturnValue[i] = new global::SecurityPermissions();
                    ((global::SecurityPermissions)ReturnValue[i]).Delete = ((Valraria.Data.SecurityPermissions)RightList1[i]).Delete;
                    ((global::SecurityPermissions)ReturnValue[i]).Modify = ((Valraria.Data.SecurityPermissions)RightList1[i]).Modify;
                    ((global::SecurityPermissions)ReturnValue[i]).Insert = ((Valraria.Data.SecurityPermissions)RightList1[i]).Insert;
                    ((global::SecurityPermissions)ReturnValue[i]).Read = ((Valraria.Data.SecurityPermissions)RightList1[i]).Read;
                    ((global::SecurityPermissions)ReturnValue[i]).RightCode = ((Valraria.Data.SecurityPermissions)RightList1[i]).RightCode;
                    ((global::SecurityPermissions)ReturnValue[i]).Key = ((Valraria.Data.SecurityPermissions)RightList1[i]).Key;
                }
                else if (RightList1[i].GetType() == typeof(Valraria.Data.SecurityPrinting))
                {
                    // The branches compare exact runtime types with GetType() instead of using
                    // "is", so a subclass of one of these types falls through to the generic Right
                    // branch. The printing, role and privilege branches each copy the same three
                    // fields: Access, RightCode and Key.
                    ReturnValue[i] = new global::SecurityPrinting();
                    ((global::SecurityPrinting)ReturnValue[i]).Access = ((Valraria.Data.SecurityPrinting)RightList1[i]).Access;
                    ((global::SecurityPrinting)ReturnValue[i]).RightCode = ((Valraria.Data.SecurityPrinting)RightList1[i]).RightCode;
                    ((global::SecurityPrinting)ReturnValue[i]).Key = ((Valraria.Data.SecurityPrinting)RightList1[i]).Key;
                }
                else if (RightList1[i].GetType() == typeof(Valraria.Data.SecurityRole))
                {
                    // Copies the same three fields as the printing branch, Access, RightCode and
                    // Key, this time into a SecurityRole.
                    ReturnValue[i] = new global::SecurityRole();
                    ((global::SecurityRole)ReturnValue[i]).Access = ((Valraria.Data.SecurityRole)RightList1[i]).Access;
                    ((global::SecurityRole)ReturnValue[i]).RightCode = ((Valraria.Data.SecurityRole)RightList1[i]).RightCode;
                    ((global::SecurityRole)ReturnValue[i]).Key = ((Valraria.Data.SecurityRole)RightList1[i]).Key;
                }
                else if (RightList1[i].GetType() == typeof(Valraria.Data.SecurityPrivilege))
                {
                    // Copies the same three fields again, Access, RightCode and Key, into a
                    // SecurityPrivilege.
                    ReturnValue[i] = new global::SecurityPrivilege();
                    ((global::SecurityPrivilege)ReturnValue[i]).Access = ((Valraria.Data.SecurityPrivilege)RightList1[i]).Access;
                    ((global::SecurityPrivilege)ReturnValue[i]).RightCode = ((Valraria.Data.SecurityPrivilege)RightList1[i]).RightCode;
                    ((global::SecurityPrivilege)ReturnValue[i]).Key = ((Valraria.Data.SecurityPrivilege)RightList1[i]).Key;
                }
                else
                {
                    // Fallback for any other type: only Key is carried over, read through the
                    // MxObject base, so any RightCode or access flags on the entry are not
                    // returned.
                    ReturnValue[i] = new global::Right();
                    ReturnValue[i].Key = ((Valraria.Data.MxObject)RightList1[i]).Key;
                }
            }
        }
        catch (MxException ex)
        {
            // The same MxException mapping is used as in the other methods.
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // If an MxException is raised before the array is allocated, ReturnValue keeps whatever
        // value the caller passed in.
        return bReturnValue;
    }
    /// <summary>
    /// Turns a sales team leader key into its string form using OptionAccess, and returns it
    /// through the ref parameter.
    /// </summary>
    [WebMethod]
    public bool OptionAccessSalesTeamLeaderKeyToString(string sLoginString, string sSalesTeamLeaderKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Success flag, same pattern as above.
        bool bReturnValue = true;
        errMsg = null;        
        try
        {
            AddressBookMaster AddressBookMaster1 = GetAddressBookMaster();
            OptionAccess OptionAccess1 = AddressBookMaster1.CreateOptionAccess(sLoginString);
            OptionAccess1.PopulateFieldLabels = false;
            // ReturnValue is assigned only when the call succeeds, so on an MxException the
            // caller's original ref value is left in place.
            ReturnValue = OptionAccess1.SalesTeamLeaderKeyToString(sSalesTeamLeaderKey);
        }
        catch (MxException ex)
        {
            // Failure path: false plus the detail and message taken from the MxException.
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bReturnValue;
    }
    /// <summary>
    /// Returns the groups that belong to the logged-in user, copying each one into a global::Group
    /// wire object.
    /// </summary>
    [WebMethod]
    public bool DocumentAccessGetGroupListForLoggedInUser(string sLoginString, ref global::Group[] ReturnValue, out ErrorMessage errMsg)
    {
        // Success flag, same pattern as above.
        bool bReturnValue = true;
        errMsg = null;        
        try
        {
            AddressBookMaster AddressBookMaster1 = GetAddressBookMaster();
            DocumentAccess DocumentAccess1 = AddressBookMaster1.CreateDocumentAccess(sLoginString);
            DocumentAccess1.PopulateFieldLabels = false;
            // The login string is used twice, first to create the access object and again as the
            // argument to the query.
            GroupList GroupList1 = DocumentAccess1.GetGroupListForLoggedInUser(sLoginString);
            // As with the rights list, an empty GroupList produces a zero-length array.
            ReturnValue = new global::Group[GroupList1.Count];
            for (int i = 0; i < GroupList1.Count; i++)
            {
                // The nested InternalGroupId, Name and Id objects are written to directly, so this
                // needs them to exist on a newly constructed global::Group.
                ReturnValue[i] = new global::Group();
                // Each of the three fields copies the same fifteen properties in the same order:
                // key rules, character limits, the value and its key, option list settings,
                // Mandatory, ResourceId, Modifiable, the label and name, and Tag.
                ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = GroupList1[i].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[i].InternalGroupId.MustBeUserKey = GroupList1[i].InternalGroupId.MustBeUserKey;
                ReturnValue[i].InternalGroupId.MaximumCharacters = GroupList1[i].InternalGroupId.MaximumCharacters;
                ReturnValue[i].InternalGroupId.MinimumCharacters = GroupList1[i].InternalGroupId.MinimumCharacters;
                ReturnValue[i].InternalGroupId.Value = GroupList1[i].InternalGroupId.Value;
                ReturnValue[i].InternalGroupId.Key = GroupList1[i].InternalGroupId.Key;
                ReturnValue[i].InternalGroupId.OptionListDefined = GroupList1[i].InternalGroupId.OptionListDefined;
                ReturnValue[i].InternalGroupId.OptionListExclusive = GroupList1[i].InternalGroupId.OptionListExclusive;
                ReturnValue[i].InternalGroupId.Mandatory = GroupList1[i].InternalGroupId.Mandatory;
                ReturnValue[i].InternalGroupId.OptionListId = GroupList1[i].InternalGroupId.OptionListId;
                ReturnValue[i].InternalGroupId.ResourceId = GroupList1[i].InternalGroupId.ResourceId;
                ReturnValue[i].InternalGroupId.Modifiable = GroupList1[i].InternalGroupId.Modifiable;
                ReturnValue[i].InternalGroupId.FieldLabel = GroupList1[i].InternalGroupId.FieldLabel;
                ReturnValue[i].InternalGroupId.FieldName = GroupList1[i].InternalGroupId.FieldName;
                ReturnValue[i].InternalGroupId.Tag = GroupList1[i].InternalGroupId.Tag;
                // Name receives the same fifteen properties, in the same order as InternalGroupId.
                ReturnValue[i].Name.MustBeUserOrGroupKey = GroupList1[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = GroupList1[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = GroupList1[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = GroupList1[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = GroupList1[i].Name.Value;
                ReturnValue[i].Name.Key = GroupList1[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = GroupList1[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = GroupList1[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = GroupList1[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = GroupList1[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = GroupList1[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = GroupList1[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = GroupList1[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = GroupList1[i].Name.FieldName;
                ReturnValue[i].Name.Tag = GroupList1[i].Name.Tag;
                // Id receives the same fifteen properties once more.
                ReturnValue[i].Id.MustBeUserOrGroupKey = GroupList1[i].Id.MustBeUserOrGroupKey;
                ReturnValue[i].Id.MustBeUserKey = GroupList1[i].Id.MustBeUserKey;
                ReturnValue[i].Id.MaximumCharacters = GroupList1[i].Id.MaximumCharacters;
                ReturnValue[i].Id.MinimumCharacters = GroupList1[i].Id.MinimumCharacters;
                ReturnValue[i].Id.Value = GroupList1[i].Id.Value;
                ReturnValue[i].Id.Key = GroupList1[i].Id.Key;
                ReturnValue[i].Id.OptionListDefined = GroupList1[i].Id.OptionListDefined;
                ReturnValue[i].Id.OptionListExclusive = GroupList1[i].Id.OptionListExclusive;
                ReturnValue[i].Id.Mandatory = GroupList1[i].Id.Mandatory;
                ReturnValue[i].Id.OptionListId = GroupList1[i].Id.OptionListId;
                ReturnValue[i].Id.ResourceId = GroupList1[i].Id.ResourceId;
                ReturnValue[i].Id.Modifiable = GroupList1[i].Id.Modifiable;
                ReturnValue[i].Id.FieldLabel = GroupList1[i].Id.FieldLabel;
                ReturnValue[i].Id.FieldName = GroupList1[i].Id.FieldName;
                ReturnValue[i].Id.Tag = GroupList1[i].Id.Tag;
                // The group's own Key is separate from the keys of its three fields and is copied
                // last.
                ReturnValue[i].Key = GroupList1[i].Key;
            }
        }
        catch (MxException ex)
        {
            // Same MxException mapping as the other methods.
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // Returns false only when the catch block ran.
        return bReturnValue;
    }
}
