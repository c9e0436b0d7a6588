/*
 * Exposes two web methods on the shared partial web-service class that read customization strings
 * and groups for a caller identified by a login string and hand them back as arrays. Each method
 * follows the same path: obtain the address-book master, create an access object bound to the
 * login string, switch off PopulateFieldLabels, run one read, then copy every returned item
 * property by property into a new array element. Both report success through a bool return and an
 * ErrorMessage out parameter, which stays null on success. Only MxException is caught and turned
 * into that message; any other exception leaves the method.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns true and fills ReturnValue with one CustomizationString per stored entry for the
    /// given customization id and type; returns false with errMsg filled when the read raises
    /// MxException.
    /// </summary>
    [WebMethod]
    public bool CustomizationAccessReadCustomizationStrList(string sLoginString, int customizationId,
        string customizationType, ref CustomizationString[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as success; only the MxException handler below sets it to false.
        bool RetVal = true;
        // An out parameter must be assigned on every path, so it is cleared before any work that
        // could throw.
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            // The access object is created per call from the caller's login string, so each
            // request reads under its own login.
            CustomizationAccess CustomizationAccessObj = abm.CreateCustomizationAccess(sLoginString);
            // The flag is set on the fresh object before the read call below.
            CustomizationAccessObj.PopulateFieldLabels = false;
            CustomizationStringList ReturnValue1 = CustomizationAccessObj.ReadCustomizationStrList(customizationId, customizationType);
            // The array is sized from the list's Count, so three entries give indexes 0 to 2 and
            // an empty list gives a zero-length array with a true result. If MxException is thrown
            // before this assignment, ReturnValue keeps whatever array the caller passed in.
            ReturnValue = new CustomizationString[ReturnValue1.Count];
            for (Int32 ctrLp = 0; ctrLp < ReturnValue1.Count; ctrLp++)
            {
               	// Each slot starts as a new object and receives the ten properties copied below,
               	// so the caller gets separate CustomizationString instances rather than the list's
               	// own items.
               	ReturnValue[ctrLp] = new CustomizationString();
                ReturnValue[ctrLp].LastModifyDate = ReturnValue1[ctrLp].LastModifyDate;
	            ReturnValue[ctrLp].ModifiedBy = ReturnValue1[ctrLp].ModifiedBy;
	            ReturnValue[ctrLp].Comment = ReturnValue1[ctrLp].Comment;
	            ReturnValue[ctrLp].Value = ReturnValue1[ctrLp].Value;
	            ReturnValue[ctrLp].DefaultValue = ReturnValue1[ctrLp].DefaultValue;
	            ReturnValue[ctrLp].ResourceId = ReturnValue1[ctrLp].ResourceId;
	            ReturnValue[ctrLp].ResourceType = ReturnValue1[ctrLp].ResourceType;
	            ReturnValue[ctrLp].CustomizationType = ReturnValue1[ctrLp].CustomizationType;
	            ReturnValue[ctrLp].CustomizationId = ReturnValue1[ctrLp].CustomizationId;
	            ReturnValue[ctrLp].Key = ReturnValue1[ctrLp].Key;
            }
        }
        catch (MxException err)
        {
            // The flag is set false here, and the method then returns normally instead of
            // rethrowing.
            RetVal = false;
            errMsg = new ErrorMessage();
            // ErrorDetail and ErrorMessage of the exception are carried to the caller as Detail
            // and Message.
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }
        return (RetVal);
    }

    /// <summary>
    /// Returns true and fills ReturnValue with the groups that match sSearchString, as returned by
    /// ReadList called with iMaxRecords; returns false with errMsg filled when MxException is
    /// raised.
    /// </summary>
    [WebMethod]
    public bool GroupAccessReadList(string sLoginString, string sSearchString, Int32 iMaxRecords, ref Group[] ReturnValue,
        out ErrorMessage errMsg)
    {
        bool RetVal = true;
        errMsg = null;
        try
        {
            // Same setup as the customization read: master, then an access object bound to the
            // login string.
            AddressBookMaster abm = GetAddressBookMaster();
            GroupAccess GroupAccessObj = abm.CreateGroupAccess(sLoginString);
            GroupAccessObj.PopulateFieldLabels = false;
            // Search text and record limit are passed to ReadList unchanged; the length of the
            // resulting array is whatever Count this list reports.
            GroupList ReturnValue1 = GroupAccessObj.ReadList(sSearchString, iMaxRecords);
            ReturnValue = new Group[ReturnValue1.Count];
            for (Int32 ctrLp = 0; ctrLp < ReturnValue1.Count; ctrLp++)
            {
               	// The copy below writes into the InternalGroupId, Name and Id sub-objects of this
               	// new Group, so it relies on the Group constructor having created all three.
               	ReturnValue[ctrLp] = new Group();
                // For each of the three fields the same fifteen properties are copied in the same
                // order, covering key rules, length limits, value, option-list settings, flags,
                // label, name and tag.
                ReturnValue[ctrLp].InternalGroupId.MustBeUserOrGroupKey = ReturnValue1[ctrLp].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[ctrLp].InternalGroupId.MustBeUserKey = ReturnValue1[ctrLp].InternalGroupId.MustBeUserKey;
                ReturnValue[ctrLp].InternalGroupId.MaximumCharacters = ReturnValue1[ctrLp].InternalGroupId.MaximumCharacters;
                ReturnValue[ctrLp].InternalGroupId.MinimumCharacters = ReturnValue1[ctrLp].InternalGroupId.MinimumCharacters;
                ReturnValue[ctrLp].InternalGroupId.Value = ReturnValue1[ctrLp].InternalGroupId.Value;
                ReturnValue[ctrLp].InternalGroupId.Key = ReturnValue1[ctrLp].InternalGroupId.Key;
                ReturnValue[ctrLp].InternalGroupId.OptionListDefined = ReturnValue1[ctrLp].InternalGroupId.OptionListDefined;
                ReturnValue[ctrLp].InternalGroupId.OptionListExclusive = ReturnValue1[ctrLp].InternalGroupId.OptionListExclusive;
                ReturnValue[ctrLp].InternalGroupId.Mandatory = ReturnValue1[ctrLp].InternalGroupId.Mandatory;
                ReturnValue[ctrLp].InternalGroupId.OptionListId = ReturnValue1[ctrLp].InternalGroupId.OptionListId;
                ReturnValue[ctrLp].InternalGroupId.ResourceId = ReturnValue1[ctrLp].InternalGroupId.ResourceId;
                ReturnValue[ctrLp].InternalGroupId.Modifiable = ReturnValue1[ctrLp].InternalGroupId.Modifiable;
                ReturnValue[ctrLp].InternalGroupId.FieldLabel = ReturnValue1[ctrLp].InternalGroupId.FieldLabel;
                ReturnValue[ctrLp].InternalGroupId.FieldName = ReturnValue1[ctrLp].InternalGroupId.FieldName;
                ReturnValue[ctrLp].InternalGroupId.Tag = ReturnValue1[ctrLp].InternalGroupId.Tag;
                ReturnValue[ctrLp].Name.MustBeUserOrGroupKey = ReturnValue1[ctrLp].Name.MustBeUserOrGroupKey;
                ReturnValue[ctrLp].Name.MustBeUserKey = ReturnValue1[ctrLp].Name.MustBeUserKey;
                ReturnValue[ctrLp].Name.MaximumCharacters = ReturnValue1[ctrLp].Name.MaximumCharacters;
                ReturnValue[ctrLp].Name.MinimumCharacters = ReturnValue1[ctrLp].Name.MinimumCharacters;
                ReturnValue[ctrLp].Name.Value = ReturnValue1[ctrLp].Name.Value;
                ReturnValue[ctrLp].Name.Key = ReturnValue1[ctrLp].Name.Key;
                ReturnValue[ctrLp].Name.OptionListDefined = ReturnValue1[ctrLp].Name.OptionListDefined;
                ReturnValue[ctrLp].Name.OptionListExclusive = ReturnValue1[ctrLp].Name.OptionListExclusive;
                ReturnValue[ctrLp].Name.Mandatory = ReturnValue1[ctrLp].Name.Mandatory;
                ReturnValue[ctrLp].Name.OptionListId = ReturnValue1[ctrLp].Name.OptionListId;
                ReturnValue[ctrLp].Name.ResourceId = ReturnValue1[ctrLp].Name.ResourceId;
                ReturnValue[ctrLp].Name.Modifiable = ReturnValue1[ctrLp].Name.Modifiable;
                ReturnValue[ctrLp].Name.FieldLabel = ReturnValue1[ctrLp].Name.FieldLabel;
                ReturnValue[ctrLp].Name.FieldName = ReturnValue1[ctrLp].Name.FieldName;
                ReturnValue[ctrLp].Name.Tag = ReturnValue1[ctrLp].Name.Tag;
                ReturnValue[ctrLp].Id.MustBeUserOrGroupKey = ReturnValue1[ctrLp].Id.MustBeUserOrGroupKey;
                ReturnValue[ctrLp].Id.MustBeUserKey = ReturnValue1[ctrLp].Id.MustBeUserKey;
                ReturnValue[ctrLp].Id.MaximumCharacters = ReturnValue1[ctrLp].Id.MaximumCharacters;
                ReturnValue[ctrLp].Id.MinimumCharacters = ReturnValue1[ctrLp].Id.MinimumCharacters;
                ReturnValue[ctrLp].Id.Value = ReturnValue1[ctrLp].Id.Value;
                ReturnValue[ctrLp].Id.Key = ReturnValue1[ctrLp].Id.Key;
                ReturnValue[ctrLp].Id.OptionListDefined = ReturnValue1[ctrLp].Id.OptionListDefined;
                ReturnValue[ctrLp].Id.OptionListExclusive = ReturnValue1[ctrLp].Id.OptionListExclusive;
                ReturnValue[ctrLp].Id.Mandatory = ReturnValue1[ctrLp].Id.Mandatory;
                ReturnValue[ctrLp].Id.OptionListId = ReturnValue1[ctrLp].Id.OptionListId;
                ReturnValue[ctrLp].Id.ResourceId = ReturnValue1[ctrLp].Id.ResourceId;
                ReturnValue[ctrLp].Id.Modifiable = ReturnValue1[ctrLp].Id.Modifiable;
                ReturnValue[ctrLp].Id.FieldLabel = ReturnValue1[ctrLp].Id.FieldLabel;
                ReturnValue[ctrLp].Id.FieldName = ReturnValue1[ctrLp].Id.FieldName;
                ReturnValue[ctrLp].Id.Tag = ReturnValue1[ctrLp].Id.Tag;
	            // The group's own Key is copied last, separately from the three field objects.
	            ReturnValue[ctrLp].Key = ReturnValue1[ctrLp].Key;
            }
        }
        catch (MxException err)
        {
            // Same handling as the customization read: the failure flag is set, the exception is
            // not rethrown, and the result array keeps whatever state it reached before the throw.
            RetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }
        // On success errMsg is still the null set at the start, so callers can test the bool or
        // the message.
        return (RetVal);
    }
}
