/*
 * Exposes three web methods that forward calls to the Valraria.Data layer. Each one gets an
 * AddressBookMaster from GetAddressBookMaster, creates an access object for the caller's login
 * string, switches off field-label population and then runs one operation. Results go back through
 * ref parameters. The bool return value stays true unless a Valraria.Data.MxException is caught;
 * in that case errMsg carries that exception's message and detail. Exceptions of any other type
 * are not caught here and leave the method.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;

public partial class ValrariaWebServiceData : System.Web.Services.WebService 
{
    /// <summary>
    /// Inserts a group and sends the stored state back to the caller through the same ref
    /// parameter, so the caller's Group object is both the input and the output.
    /// </summary>
    [WebMethod()]
    public bool GroupAccessInsert(String sLoginString, ref Group group, out ErrorMessage errMsg)
    {
        // Only the MxException handler sets this to false. A true result with a null errMsg is how
        // success is reported.
        bool boolResult = true;
        // Assigned first because errMsg is an out parameter and must be set on every path,
        // including the successful one.
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster objAddressBookMaster = GetAddressBookMaster();
            Valraria.Data.GroupAccess objGroupAccess = objAddressBookMaster.CreateGroupAccess(sLoginString);
            // Set before Insert so the setting applies to that operation.
            objGroupAccess.PopulateFieldLabels = false;
            
            // Convert parameter to group object
                        Valraria.Data.Group objGroup = new Valraria.Data.Group();
                        // A field is copied in only when the fresh data-layer object marks it
                        // Modifiable. For a non-modifiable field, both the caller's value and its
                        // tag are ignored.
                        if ( objGroup.InternalGroupId.Modifiable)
                        {
                            // A null or empty value keeps the data-layer default, but the Tag on
                            // the next line is still copied. For example, a Name of "" with a tag
                            // "x" leaves Name.Value at its default and sets Name.Tag to "x".
                            if ( group.InternalGroupId.Value != null && group.InternalGroupId.Value != "")
                objGroup.InternalGroupId.Value = group.InternalGroupId.Value;
                            objGroup.InternalGroupId.Tag = group.InternalGroupId.Tag;
            
          
        
                        }
                        if ( objGroup.Name.Modifiable)
                        {
                            if ( group.Name.Value != null && group.Name.Value != "")
                objGroup.Name.Value = group.Name.Value;
                            objGroup.Name.Tag = group.Name.Tag;
            
          
        
                        }
                        // Id follows the same rule as the two fields above: it is copied only if
                        // Modifiable, the value is copied only if non-empty, and the tag is always
                        // copied.
                        if ( objGroup.Id.Modifiable)
                        {
                            if ( group.Id.Value != null && group.Id.Value != "")
                objGroup.Id.Value = group.Id.Value;
                            objGroup.Id.Tag = group.Id.Tag;
            
          
        
                        }
            
            // Perform insert
            objGroupAccess.Insert(objGroup);
            
            // Convert group object to parameter
                        group.InternalGroupId.MustBeUserOrGroupKey = objGroup.InternalGroupId.MustBeUserOrGroupKey;
                        // The copy back is unconditional. Unlike the copy in, it overwrites every
                        // property of all three fields, including validation limits, option-list
                        // settings and labels, with whatever the data-layer object holds after
                        // Insert.
                        group.InternalGroupId.MustBeUserKey = objGroup.InternalGroupId.MustBeUserKey;
                        group.InternalGroupId.MaximumCharacters = objGroup.InternalGroupId.MaximumCharacters;
                        group.InternalGroupId.MinimumCharacters = objGroup.InternalGroupId.MinimumCharacters;
                        group.InternalGroupId.Value = objGroup.InternalGroupId.Value;
                        group.InternalGroupId.Key = objGroup.InternalGroupId.Key;
                        group.InternalGroupId.OptionListDefined = objGroup.InternalGroupId.OptionListDefined;
                        group.InternalGroupId.OptionListExclusive = objGroup.InternalGroupId.OptionListExclusive;
                        group.InternalGroupId.Mandatory = objGroup.InternalGroupId.Mandatory;
                        group.InternalGroupId.OptionListId = objGroup.InternalGroupId.OptionListId;
                        group.InternalGroupId.ResourceId = objGroup.InternalGroupId.ResourceId;
                        group.InternalGroupId.Modifiable = objGroup.InternalGroupId.Modifiable;
                        group.InternalGroupId.FieldLabel = objGroup.InternalGroupId.FieldLabel;
                        group.InternalGroupId.FieldName = objGroup.InternalGroupId.FieldName;
                        group.InternalGroupId.Tag = objGroup.InternalGroupId.Tag;
                        group.Name.MustBeUserOrGroupKey = objGroup.Name.MustBeUserOrGroupKey;
                        group.Name.MustBeUserKey = objGroup.Name.MustBeUserKey;
                        group.Name.MaximumCharacters = objGroup.Name.MaximumCharacters;
                        group.Name.MinimumCharacters = objGroup.Name.MinimumCharacters;
                        group.Name.Value = objGroup.Name.Value;
                        group.Name.Key = objGroup.Name.Key;
                        group.Name.OptionListDefined = objGroup.Name.OptionListDefined;
                        group.Name.OptionListExclusive = objGroup.Name.OptionListExclusive;
                        group.Name.Mandatory = objGroup.Name.Mandatory;
                        group.Name.OptionListId = objGroup.Name.OptionListId;
                        group.Name.ResourceId = objGroup.Name.ResourceId;
                        group.Name.Modifiable = objGroup.Name.Modifiable;
                        group.Name.FieldLabel = objGroup.Name.FieldLabel;
                        group.Name.FieldName = objGroup.Name.FieldName;
                        group.Name.Tag = objGroup.Name.Tag;
                        group.Id.MustBeUserOrGroupKey = objGroup.Id.MustBeUserOrGroupKey;
                        group.Id.MustBeUserKey = objGroup.Id.MustBeUserKey;
                        group.Id.MaximumCharacters = objGroup.Id.MaximumCharacters;
                        group.Id.MinimumCharacters = objGroup.Id.MinimumCharacters;
                        group.Id.Value = objGroup.Id.Value;
                        group.Id.Key = objGroup.Id.Key;
                        group.Id.OptionListDefined = objGroup.Id.OptionListDefined;
                        group.Id.OptionListExclusive = objGroup.Id.OptionListExclusive;
                        group.Id.Mandatory = objGroup.Id.Mandatory;
                        group.Id.OptionListId = objGroup.Id.OptionListId;
                        group.Id.ResourceId = objGroup.Id.ResourceId;
                        group.Id.Modifiable = objGroup.Id.Modifiable;
                        group.Id.FieldLabel = objGroup.Id.FieldLabel;
                        group.Id.FieldName = objGroup.Id.FieldName;
                        group.Id.Tag = objGroup.Id.Tag;
                        // The group's Key is read only after Insert, so the caller receives
                        // whatever key the data-layer object holds once the insert is done.
                        group.Key = objGroup.Key;
            
        }
        catch (Valraria.Data.MxException ex)
        {
            // If Insert throws, the copy back above is skipped, so the caller's group keeps the
            // values it was sent with.
            boolResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return boolResult;
    }

    /// <summary>
    /// Looks up a CSCase key from a data machine id and a sequence number, and returns it as a
    /// string in ReturnValue.
    /// </summary>
    [WebMethod()]
    public bool CSCaseAccessReadCSCaseKeyFromIds(String sLoginString, long dataMachineId, long sequenceNumber, ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool boolResult = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster objAddressBookMaster = GetAddressBookMaster();
            Valraria.Data.CSCaseAccess objCSCaseAccess = objAddressBookMaster.CreateCSCaseAccess(sLoginString);
            objCSCaseAccess.PopulateFieldLabels = false;
            
            // Call specified method
            ReturnValue = objCSCaseAccess.ReadCSCaseKeyFromIds(dataMachineId, sequenceNumber);
            
        }
        catch (Valraria.Data.MxException ex)
        {
            // On failure ReturnValue is not written, so because it is a ref parameter the caller
            // sees the value it passed in.
            boolResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return boolResult;
    }

    /// <summary>
    /// The existence check is returned in ReturnValue, separately from the call's success flag. A
    /// false ReturnValue with a true result means no matching record; a false result means the
    /// check itself failed.
    /// </summary>
    [WebMethod()]
    public bool MECISyncScheduleAccessRecordExists(String sLoginString, String sUserId, String sSyncTable, String sParent, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool boolResult = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster objAddressBookMaster = GetAddressBookMaster();
            Valraria.Data.MECISyncScheduleAccess objMECISyncScheduleAccess = objAddressBookMaster.CreateMECISyncScheduleAccess(sLoginString);
            objMECISyncScheduleAccess.PopulateFieldLabels = false;
            
            // Call specified method
            ReturnValue = objMECISyncScheduleAccess.RecordExists(sUserId, sSyncTable, sParent);
            
        }
        catch (Valraria.Data.MxException ex)
        {
            // As in the other methods, ReturnValue is left unchanged here, so callers must test
            // the bool result before they trust it.
            boolResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return boolResult;
    }

}
