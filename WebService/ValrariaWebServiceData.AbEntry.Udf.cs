/*
 * Two web methods that pass a login string to access objects made by the address book master and
 * report the outcome as a bool plus an ErrorMessage out parameter. One sets a default startup view
 * option. The other fetches the logged-in user's group list and copies each group, field by field,
 * into web-service Group objects. Both switch off PopulateFieldLabels on the access object before
 * calling it. Both catch only MxException, copying its detail and message into errMsg.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    [WebMethod]
    public bool AbEntryAccessSetDefaultStartupViewOption(string sLoginString, string option, out ErrorMessage errMsg)
    {
        // The result starts as true and errMsg as null, and only the catch block changes them, so
        // a successful call returns true with a null errMsg.
        bool bReturnValue = true;
        errMsg = null;


        try
        {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();


// The access object is created for this login string, so the option is set in that login's
// context.
AbEntryAccess abEntryAccessObj = addressBookMaster.CreateAbEntryAccess(sLoginString);
            abEntryAccessObj.PopulateFieldLabels = false;


abEntryAccessObj.SetDefaultStartupViewOption(option);


        }
        catch (Valraria.Data.MxException mxEx)
        {
            // Only MxException is turned into a false result. Any other exception type escapes
            // this method and reaches the web service caller unhandled.
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        return bReturnValue;
    }
    [WebMethod]
    public bool UdfAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
    {
        bool bReturnValue = true;
        errMsg = null;


        try
        {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();


// The same login string is used twice: once to create the access object and again as the argument
// that selects whose groups are returned.
UdfAccess udfAccessObj = addressBookMaster.CreateUdfAccess(sLoginString);
            udfAccessObj.PopulateFieldLabels = false;
            Valraria.Data.GroupList groupListObj = udfAccessObj.GetGroupListForLoggedInUser(sLoginString);

            // Because ReturnValue is a ref parameter, this assignment replaces the caller's array
            // at once. An empty group list yields a zero-length array. If an MxException arises
            // before this line, the caller's original array stays as it was. If one arises inside
            // the loop, the caller gets the new array with the remaining entries still null.
            ReturnValue = new Group[groupListObj.Count];
            for (int co = 0; co < groupListObj.Count; co++)
            {
                // Each Group is built fresh and filled by copying every property of its three
                // sub-objects. A property added to those types would have to be added to all three
                // blocks.
                ReturnValue[co] = new Group();
                ReturnValue[co].InternalGroupId.MustBeUserOrGroupKey = groupListObj[co].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[co].InternalGroupId.MustBeUserKey = groupListObj[co].InternalGroupId.MustBeUserKey;
                ReturnValue[co].InternalGroupId.MaximumCharacters = groupListObj[co].InternalGroupId.MaximumCharacters;
                ReturnValue[co].InternalGroupId.MinimumCharacters = groupListObj[co].InternalGroupId.MinimumCharacters;
                ReturnValue[co].InternalGroupId.Value = groupListObj[co].InternalGroupId.Value;
                ReturnValue[co].InternalGroupId.Key = groupListObj[co].InternalGroupId.Key;
                ReturnValue[co].InternalGroupId.OptionListDefined = groupListObj[co].InternalGroupId.OptionListDefined;
                ReturnValue[co].InternalGroupId.OptionListExclusive = groupListObj[co].InternalGroupId.OptionListExclusive;
                ReturnValue[co].InternalGroupId.Mandatory = groupListObj[co].InternalGroupId.Mandatory;
                ReturnValue[co].InternalGroupId.OptionListId = groupListObj[co].InternalGroupId.OptionListId;
                ReturnValue[co].InternalGroupId.ResourceId = groupListObj[co].InternalGroupId.ResourceId;
                ReturnValue[co].InternalGroupId.Modifiable = groupListObj[co].InternalGroupId.Modifiable;
                ReturnValue[co].InternalGroupId.FieldLabel = groupListObj[co].InternalGroupId.FieldLabel;
                ReturnValue[co].InternalGroupId.FieldName = groupListObj[co].InternalGroupId.FieldName;
                ReturnValue[co].InternalGroupId.Tag = groupListObj[co].InternalGroupId.Tag;

                // These are the same fifteen properties as for InternalGroupId, copied in the same
                // order, here for the Name sub-object.
                ReturnValue[co].Name.MustBeUserOrGroupKey = groupListObj[co].Name.MustBeUserOrGroupKey;
                ReturnValue[co].Name.MustBeUserKey = groupListObj[co].Name.MustBeUserKey;
                ReturnValue[co].Name.MaximumCharacters = groupListObj[co].Name.MaximumCharacters;
                ReturnValue[co].Name.MinimumCharacters = groupListObj[co].Name.MinimumCharacters;
                ReturnValue[co].Name.Value = groupListObj[co].Name.Value;
                ReturnValue[co].Name.Key = groupListObj[co].Name.Key;
                ReturnValue[co].Name.OptionListDefined = groupListObj[co].Name.OptionListDefined;
                ReturnValue[co].Name.OptionListExclusive = groupListObj[co].Name.OptionListExclusive;
                ReturnValue[co].Name.Mandatory = groupListObj[co].Name.Mandatory;
                ReturnValue[co].Name.OptionListId = groupListObj[co].Name.OptionListId;
                ReturnValue[co].Name.ResourceId = groupListObj[co].Name.ResourceId;
                ReturnValue[co].Name.Modifiable = groupListObj[co].Name.Modifiable;
                ReturnValue[co].Name.FieldLabel = groupListObj[co].Name.FieldLabel;
                ReturnValue[co].Name.FieldName = groupListObj[co].Name.FieldName;
                ReturnValue[co].Name.Tag = groupListObj[co].Name.Tag;

                // The same fifteen properties again, for the Id sub-object, followed by the
                // group's own Key.
                ReturnValue[co].Id.MustBeUserOrGroupKey = groupListObj[co].Id.MustBeUserOrGroupKey;
                ReturnValue[co].Id.MustBeUserKey = groupListObj[co].Id.MustBeUserKey;
                ReturnValue[co].Id.MaximumCharacters = groupListObj[co].Id.MaximumCharacters;
                ReturnValue[co].Id.MinimumCharacters = groupListObj[co].Id.MinimumCharacters;
                ReturnValue[co].Id.Value = groupListObj[co].Id.Value;
                ReturnValue[co].Id.Key = groupListObj[co].Id.Key;
                ReturnValue[co].Id.OptionListDefined = groupListObj[co].Id.OptionListDefined;
                ReturnValue[co].Id.OptionListExclusive = groupListObj[co].Id.OptionListExclusive;
                ReturnValue[co].Id.Mandatory = groupListObj[co].Id.Mandatory;
                ReturnValue[co].Id.OptionListId = groupListObj[co].Id.OptionListId;
                ReturnValue[co].Id.ResourceId = groupListObj[co].Id.ResourceId;
                ReturnValue[co].Id.Modifiable = groupListObj[co].Id.Modifiable;
                ReturnValue[co].Id.FieldLabel = groupListObj[co].Id.FieldLabel;
                ReturnValue[co].Id.FieldName = groupListObj[co].Id.FieldName;
                ReturnValue[co].Id.Tag = groupListObj[co].Id.Tag;
                ReturnValue[co].Key = groupListObj[co].Key;
            }

        }
        catch (Valraria.Data.MxException mxEx)
        {
            // The error path mirrors the one in the startup view method: false is returned, and
            // errMsg is built from the exception's ErrorDetail and ErrorMessage.
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        return bReturnValue;
    }
    }
