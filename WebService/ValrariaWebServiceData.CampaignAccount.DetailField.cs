/*
 * Exposes two web methods that each turn a login string into a data-access object from the address
 * book master, switch off field label population, run one query and hand the result back through a
 * ref parameter. An MxException becomes a false return value with an ErrorMessage holding the
 * exception's detail and message. On success errMsg stays null and true is returned. Other
 * exception types are not caught here and leave the method. The group method also copies each
 * returned group, field by field, into a new Group array for the caller.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns the logged-in session's database server as a string through ReturnValue. If creating
    /// the access object or the query throws MxException, ReturnValue keeps whatever the caller
    /// passed in.
    /// </summary>
    [WebMethod]
    public bool CampaignAccountAccessGetLoggedInDbServer(String sLoginString, ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool retval = true;
        errMsg = null;

        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            CampaignAccountAccess oCampaignAccountAccess = oAddressBookMaster.CreateCampaignAccountAccess(sLoginString);

            // Set before the query, so the call runs with label population off.
            oCampaignAccountAccess.PopulateFieldLabels = false; 

            ReturnValue = oCampaignAccountAccess.GetLoggedInDbServer();
        }
        catch (MxException e)
        {
            retval = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return retval;
    }

    /// <summary>
    /// Returns the logged-in user's groups through ReturnValue as an array of Group objects built
    /// here, not the GroupList the access object returns.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessGetGroupListForLoggedInUser(String sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
    {
        bool retval = true;
        errMsg = null;

        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            DetailFieldAccess oDetailFieldAccess = oAddressBookMaster.CreateDetailFieldAccess(sLoginString);

            oDetailFieldAccess.PopulateFieldLabels = false; 

            // The login string is used twice: once to create the access object and again as the
            // query's own argument.
            GroupList oRetVal = oDetailFieldAccess.GetGroupListForLoggedInUser(sLoginString);

            // An empty list gives a zero-length array, not null. If an MxException is thrown
            // during the copy loop, ReturnValue already holds this array, and slots after the
            // failing index are still null.
            ReturnValue = new Group[oRetVal.Count];

            for (int i = 0; i < oRetVal.Count; i++)
            {
                // The copy writes into the InternalGroupId, Name and Id members of the new Group.
                // Each must be non-null right after construction, or a NullReferenceException
                // leaves the method uncaught.
                ReturnValue[i] = new Group();

                // Each of the three fields copies the same fifteen properties: key rules, length
                // limits, value and key, option list settings, mandatory and modifiable flags,
                // resource id, label, name and tag. Any property of the field type not listed here
                // does not reach the caller.
                ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = oRetVal[i].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[i].InternalGroupId.MustBeUserKey = oRetVal[i].InternalGroupId.MustBeUserKey;
                ReturnValue[i].InternalGroupId.MaximumCharacters = oRetVal[i].InternalGroupId.MaximumCharacters;
                ReturnValue[i].InternalGroupId.MinimumCharacters = oRetVal[i].InternalGroupId.MinimumCharacters;
                ReturnValue[i].InternalGroupId.Value = oRetVal[i].InternalGroupId.Value;
                ReturnValue[i].InternalGroupId.Key = oRetVal[i].InternalGroupId.Key;
                ReturnValue[i].InternalGroupId.OptionListDefined = oRetVal[i].InternalGroupId.OptionListDefined;
                ReturnValue[i].InternalGroupId.OptionListExclusive = oRetVal[i].InternalGroupId.OptionListExclusive;
                ReturnValue[i].InternalGroupId.Mandatory = oRetVal[i].InternalGroupId.Mandatory;
                ReturnValue[i].InternalGroupId.OptionListId = oRetVal[i].InternalGroupId.OptionListId;
                ReturnValue[i].InternalGroupId.ResourceId = oRetVal[i].InternalGroupId.ResourceId;
                ReturnValue[i].InternalGroupId.Modifiable = oRetVal[i].InternalGroupId.Modifiable;
                ReturnValue[i].InternalGroupId.FieldLabel = oRetVal[i].InternalGroupId.FieldLabel;
                ReturnValue[i].InternalGroupId.FieldName = oRetVal[i].InternalGroupId.FieldName;
                ReturnValue[i].InternalGroupId.Tag = oRetVal[i].InternalGroupId.Tag;

                ReturnValue[i].Name.MustBeUserOrGroupKey = oRetVal[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = oRetVal[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = oRetVal[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = oRetVal[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = oRetVal[i].Name.Value;
                ReturnValue[i].Name.Key = oRetVal[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = oRetVal[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = oRetVal[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = oRetVal[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = oRetVal[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = oRetVal[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = oRetVal[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = oRetVal[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = oRetVal[i].Name.FieldName;
                ReturnValue[i].Name.Tag = oRetVal[i].Name.Tag;

                ReturnValue[i].Id.MustBeUserOrGroupKey = oRetVal[i].Id.MustBeUserOrGroupKey;
                ReturnValue[i].Id.MustBeUserKey = oRetVal[i].Id.MustBeUserKey;
                ReturnValue[i].Id.MaximumCharacters = oRetVal[i].Id.MaximumCharacters;
                ReturnValue[i].Id.MinimumCharacters = oRetVal[i].Id.MinimumCharacters;
                ReturnValue[i].Id.Value = oRetVal[i].Id.Value;
                ReturnValue[i].Id.Key = oRetVal[i].Id.Key;
                ReturnValue[i].Id.OptionListDefined = oRetVal[i].Id.OptionListDefined;
                ReturnValue[i].Id.OptionListExclusive = oRetVal[i].Id.OptionListExclusive;
                ReturnValue[i].Id.Mandatory = oRetVal[i].Id.Mandatory;
                ReturnValue[i].Id.OptionListId = oRetVal[i].Id.OptionListId;
                ReturnValue[i].Id.ResourceId = oRetVal[i].Id.ResourceId;
                ReturnValue[i].Id.Modifiable = oRetVal[i].Id.Modifiable;
                ReturnValue[i].Id.FieldLabel = oRetVal[i].Id.FieldLabel;
                ReturnValue[i].Id.FieldName = oRetVal[i].Id.FieldName;
                ReturnValue[i].Id.Tag = oRetVal[i].Id.Tag;

                // The group's own Key is copied separately from the Key inside each of its fields.
                ReturnValue[i].Key = oRetVal[i].Key;
            }
        }
        catch (MxException e)
        {
            retval = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return retval;
    }

}
