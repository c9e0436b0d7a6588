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
    /// Returns true and leaves errMsg null on success. On MxException it returns false with errMsg
    /// filled. Any other exception type reaches the web service caller unhandled.
    /// </summary>
    [WebMethod]
    public bool CustomizationAccessReadCustomizationStrList(string sLoginString, int customizationId,
        string customizationType, ref CustomizationString[] ReturnValue, out ErrorMessage errMsg)
    {
        bool RetVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            CustomizationAccess CustomizationAccessObj = abm.CreateCustomizationAccess(sLoginString);
            // Set before ReadCustomizationStrList so the read uses this setting.
            CustomizationAccessObj.PopulateFieldLabels = false;
            CustomizationStringList customizationStrings = CustomizationAccessObj.ReadCustomizationStrList(customizationId, customizationType);
            // An empty list gives a zero-length array, not null. If an MxException comes before
            // this line, ReturnValue keeps whatever the caller passed in.
            ReturnValue = new CustomizationString[customizationStrings.Count];
            for (Int32 ctrLp = 0; ctrLp < customizationStrings.Count; ctrLp++)
            {
               	// Each entry is copied field by field into a new CustomizationString rather than
               	// returned as the data-layer object. A field added to the type is not returned
               	// until it is copied here.
               	ReturnValue[ctrLp] = new CustomizationString();
                ReturnValue[ctrLp].LastModifyDate = customizationStrings[ctrLp].LastModifyDate;
	            ReturnValue[ctrLp].ModifiedBy = customizationStrings[ctrLp].ModifiedBy;
	            ReturnValue[ctrLp].Comment = customizationStrings[ctrLp].Comment;
	            ReturnValue[ctrLp].Value = customizationStrings[ctrLp].Value;
	            ReturnValue[ctrLp].DefaultValue = customizationStrings[ctrLp].DefaultValue;
	            ReturnValue[ctrLp].ResourceId = customizationStrings[ctrLp].ResourceId;
	            ReturnValue[ctrLp].ResourceType = customizationStrings[ctrLp].ResourceType;
	            ReturnValue[ctrLp].CustomizationType = customizationStrings[ctrLp].CustomizationType;
	            ReturnValue[ctrLp].CustomizationId = customizationStrings[ctrLp].CustomizationId;
	            ReturnValue[ctrLp].Key = customizationStrings[ctrLp].Key;
            }
        }
        catch (MxException err)
        {
            RetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }
        return (RetVal);
    }

    /// <summary>
    /// Searches groups with sSearchString, passing iMaxRecords to ReadList. Returns true and leaves
    /// errMsg null on success. On MxException it returns false with errMsg filled. Other exception
    /// types are not caught.
    /// </summary>
    [WebMethod]
    public bool GroupAccessReadList(string sLoginString, string sSearchString, Int32 iMaxRecords, ref Group[] ReturnValue,
        out ErrorMessage errMsg)
    {
        bool RetVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            GroupAccess GroupAccessObj = abm.CreateGroupAccess(sLoginString);
            // Set before ReadList so the read uses this setting.
            GroupAccessObj.PopulateFieldLabels = false;
            GroupList groupList = GroupAccessObj.ReadList(sSearchString, iMaxRecords);
            // Sized from the list count, so three matches give a three-element array and none
            // gives an empty one. An MxException before this line leaves the caller's ReturnValue
            // untouched.
            ReturnValue = new Group[groupList.Count];
            for (Int32 ctrLp = 0; ctrLp < groupList.Count; ctrLp++)
            {
               	// The following lines assign into InternalGroupId, Name and Id without creating
               	// them, so the Group constructor must supply those objects. A null one throws
               	// NullReferenceException, which the MxException handler does not catch.
               	ReturnValue[ctrLp] = new Group();
                // The same fifteen properties are copied for InternalGroupId, Name and Id. A
                // property added to one block must be added to the other two to keep the copies
                // matching.
                ReturnValue[ctrLp].InternalGroupId.MustBeUserOrGroupKey = groupList[ctrLp].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[ctrLp].InternalGroupId.MustBeUserKey = groupList[ctrLp].InternalGroupId.MustBeUserKey;
                ReturnValue[ctrLp].InternalGroupId.MaximumCharacters = groupList[ctrLp].InternalGroupId.MaximumCharacters;
                ReturnValue[ctrLp].InternalGroupId.MinimumCharacters = groupList[ctrLp].InternalGroupId.MinimumCharacters;
                ReturnValue[ctrLp].InternalGroupId.Value = groupList[ctrLp].InternalGroupId.Value;
                ReturnValue[ctrLp].InternalGroupId.Key = groupList[ctrLp].InternalGroupId.Key;
                ReturnValue[ctrLp].InternalGroupId.OptionListDefined = groupList[ctrLp].InternalGroupId.OptionListDefined;
                ReturnValue[ctrLp].InternalGroupId.OptionListExclusive = groupList[ctrLp].InternalGroupId.OptionListExclusive;
                ReturnValue[ctrLp].InternalGroupId.Mandatory = groupList[ctrLp].InternalGroupId.Mandatory;
                ReturnValue[ctrLp].InternalGroupId.OptionListId = groupList[ctrLp].InternalGroupId.OptionListId;
                ReturnValue[ctrLp].InternalGroupId.ResourceId = groupList[ctrLp].InternalGroupId.ResourceId;
                ReturnValue[ctrLp].InternalGroupId.Modifiable = groupList[ctrLp].InternalGroupId.Modifiable;
                ReturnValue[ctrLp].InternalGroupId.FieldLabel = groupList[ctrLp].InternalGroupId.FieldLabel;
                ReturnValue[ctrLp].InternalGroupId.FieldName = groupList[ctrLp].InternalGroupId.FieldName;
                ReturnValue[ctrLp].InternalGroupId.Tag = groupList[ctrLp].InternalGroupId.Tag;
                ReturnValue[ctrLp].Name.MustBeUserOrGroupKey = groupList[ctrLp].Name.MustBeUserOrGroupKey;
                ReturnValue[ctrLp].Name.MustBeUserKey = groupList[ctrLp].Name.MustBeUserKey;
                ReturnValue[ctrLp].Name.MaximumCharacters = groupList[ctrLp].Name.MaximumCharacters;
                ReturnValue[ctrLp].Name.MinimumCharacters = groupList[ctrLp].Name.MinimumCharacters;
                ReturnValue[ctrLp].Name.Value = groupList[ctrLp].Name.Value;
                ReturnValue[ctrLp].Name.Key = groupList[ctrLp].Name.Key;
                ReturnValue[ctrLp].Name.OptionListDefined = groupList[ctrLp].Name.OptionListDefined;
                ReturnValue[ctrLp].Name.OptionListExclusive = groupList[ctrLp].Name.OptionListExclusive;
                ReturnValue[ctrLp].Name.Mandatory = groupList[ctrLp].Name.Mandatory;
                ReturnValue[ctrLp].Name.OptionListId = groupList[ctrLp].Name.OptionListId;
                ReturnValue[ctrLp].Name.ResourceId = groupList[ctrLp].Name.ResourceId;
                ReturnValue[ctrLp].Name.Modifiable = groupList[ctrLp].Name.Modifiable;
                ReturnValue[ctrLp].Name.FieldLabel = groupList[ctrLp].Name.FieldLabel;
                ReturnValue[ctrLp].Name.FieldName = groupList[ctrLp].Name.FieldName;
                ReturnValue[ctrLp].Name.Tag = groupList[ctrLp].Name.Tag;
                ReturnValue[ctrLp].Id.MustBeUserOrGroupKey = groupList[ctrLp].Id.MustBeUserOrGroupKey;
                ReturnValue[ctrLp].Id.MustBeUserKey = groupList[ctrLp].Id.MustBeUserKey;
                ReturnValue[ctrLp].Id.MaximumCharacters = groupList[ctrLp].Id.MaximumCharacters;
                ReturnValue[ctrLp].Id.MinimumCharacters = groupList[ctrLp].Id.MinimumCharacters;
                ReturnValue[ctrLp].Id.Value = groupList[ctrLp].Id.Value;
                ReturnValue[ctrLp].Id.Key = groupList[ctrLp].Id.Key;
                ReturnValue[ctrLp].Id.OptionListDefined = groupList[ctrLp].Id.OptionListDefined;
                ReturnValue[ctrLp].Id.OptionListExclusive = groupList[ctrLp].Id.OptionListExclusive;
                ReturnValue[ctrLp].Id.Mandatory = groupList[ctrLp].Id.Mandatory;
                ReturnValue[ctrLp].Id.OptionListId = groupList[ctrLp].Id.OptionListId;
                ReturnValue[ctrLp].Id.ResourceId = groupList[ctrLp].Id.ResourceId;
                ReturnValue[ctrLp].Id.Modifiable = groupList[ctrLp].Id.Modifiable;
                ReturnValue[ctrLp].Id.FieldLabel = groupList[ctrLp].Id.FieldLabel;
                ReturnValue[ctrLp].Id.FieldName = groupList[ctrLp].Id.FieldName;
                ReturnValue[ctrLp].Id.Tag = groupList[ctrLp].Id.Tag;
	            ReturnValue[ctrLp].Key = groupList[ctrLp].Key;
            }
        }
        catch (MxException err)
        {
            RetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }
        return (RetVal);
    }
}
