/*
 * Exposes data operations on news items, resources and user-defined fields as ASP.NET web methods
 * on a partial web-service class. Each method gets the AddressBookMaster, creates an access object
 * for the caller's login string, turns off field-label population, makes one data-layer call, and
 * copies any result into a ref parameter. An MxException is caught and turned into a false return
 * plus an ErrorMessage holding its detail and message. Other exception types are not caught here,
 * and success returns true with errMsg left null.
 */
using System;
using System.Data;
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
    /// Passes the culture string to SetObjectCulture on a news-item access object created for this
    /// login; the caller gets back only the success flag.
    /// </summary>
    [WebMethod]
    public bool NewsItemAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {
        // result only becomes false in the catch block; errMsg is an out parameter, so it is set
        // to null up front to be assigned on every path.
        bool result = true;
        errMsg = null;
        try
        {
            AddressBookMaster loAddressBookMaster = GetAddressBookMaster();
            NewsItemAccess loNewsItemAccess = loAddressBookMaster.CreateNewsItemAccess(sLoginString);
            // Each method in this class disables field-label population on its access object
            // before making the data-layer call.
            loNewsItemAccess.PopulateFieldLabels = false;
            loNewsItemAccess.SetObjectCulture(sCultureString);
        }
        catch (MxException MxEx)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = MxEx.ErrorDetail;
            errMsg.Message = MxEx.ErrorMessage;
        }
        return result;
    }

    /// <summary>
    /// Fetches the resource for locKey and returns it to the caller as the web-service Resource
    /// type.
    /// </summary>
    [WebMethod]
    public bool ResourceAccessGetLocation(string sLoginString, string locKey, ref Resource ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;
        try
        {
            AddressBookMaster loAddressBookMaster = GetAddressBookMaster();
            ResourceAccess loResourceAccess = loAddressBookMaster.CreateResourceAccess(sLoginString);
            loResourceAccess.PopulateFieldLabels = false;
            // If GetLocation throws an MxException, the replacement below never runs, so the
            // caller's ReturnValue comes back unchanged alongside the error.
            Valraria.Data.Resource loTempResource = loResourceAccess.GetLocation(locKey);
            // The caller's incoming ReturnValue is ignored and replaced; the fields are copied one
            // by one because the web-service Resource is a separate type from
            // Valraria.Data.Resource.
            ReturnValue = new Resource();
            ReturnValue.Name.MustBeUserOrGroupKey = loTempResource.Name.MustBeUserOrGroupKey;
            ReturnValue.Name.MustBeUserKey = loTempResource.Name.MustBeUserKey;
            ReturnValue.Name.MaximumCharacters = loTempResource.Name.MaximumCharacters;
            ReturnValue.Name.MinimumCharacters = loTempResource.Name.MinimumCharacters;
            ReturnValue.Name.Value = loTempResource.Name.Value;
            ReturnValue.Name.Key = loTempResource.Name.Key;
            ReturnValue.Name.OptionListDefined = loTempResource.Name.OptionListDefined;
            ReturnValue.Name.OptionListExclusive = loTempResource.Name.OptionListExclusive;
            ReturnValue.Name.Mandatory = loTempResource.Name.Mandatory;
            ReturnValue.Name.OptionListId = loTempResource.Name.OptionListId;
            ReturnValue.Name.ResourceId = loTempResource.Name.ResourceId;
            ReturnValue.Name.Modifiable = loTempResource.Name.Modifiable;
            ReturnValue.Name.FieldLabel = loTempResource.Name.FieldLabel;
            ReturnValue.Name.FieldName = loTempResource.Name.FieldName;
            ReturnValue.Name.Tag = loTempResource.Name.Tag;
            // Type and Key sit directly on the resource, not on Name, so they are copied
            // separately after the Name fields.
            ReturnValue.Type = loTempResource.Type;
            ReturnValue.Key = loTempResource.Key;
        }
        catch (MxException MxEx)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = MxEx.ErrorDetail;
            errMsg.Message = MxEx.ErrorMessage;
        }
        return result;
    }

    /// <summary>
    /// Passes both folder keys to the UdfAccess method in the same order they arrive; this method
    /// adds no checks of its own.
    /// </summary>
    [WebMethod]
    public bool UdfAccessUdfSetupCloneOpportunityFolderContents(string sLoginString, string udfSetupFolderKey, string udfSetupFolderToCloneKey, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;
        try
        {
            AddressBookMaster loAddressBookMaster = GetAddressBookMaster();
            UdfAccess loUdfAccess = loAddressBookMaster.CreateUdfAccess(sLoginString);
            loUdfAccess.PopulateFieldLabels = false;
            loUdfAccess.UdfSetupCloneOpportunityFolderContents(udfSetupFolderKey, udfSetupFolderToCloneKey);
        }
        catch (MxException MxEx)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = MxEx.ErrorDetail;
            errMsg.Message = MxEx.ErrorMessage;
        }
        return result;
    }

    /// <summary>
    /// Maps the caller's resource onto a new data-layer Resource, saves it, and writes the saved
    /// state back into the same ref argument.
    /// </summary>
    [WebMethod]
    public bool ResourceAccessUpdate(string sLoginString, ref Resource resource, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;
        try
        {
            AddressBookMaster loAddressBookMaster = GetAddressBookMaster();
            ResourceAccess loResourceAccess = loAddressBookMaster.CreateResourceAccess(sLoginString);
            loResourceAccess.PopulateFieldLabels = false;
            // A fresh data-layer object is built instead of reusing the caller's, so only the
            // fields copied below reach Update.
            Valraria.Data.Resource loTempResource = new Valraria.Data.Resource();
            // The key is applied only when it is non-null and non-empty; an empty key leaves the
            // new object's default key in place.
            if ((resource.Key != null) && (resource.Key.Length > 0)) loTempResource.ResetKey(resource.Key);
            // Modifiable is read from the freshly built object, not from the caller's resource, so
            // the caller cannot turn this check on or off.
            if (loTempResource.Name.Modifiable)
            {
                // A null Name.Value keeps the object's default value, while Tag is copied even
                // when it is null.
                if (resource.Name.Value != null) loTempResource.Name.Value = resource.Name.Value;
                loTempResource.Name.Tag = resource.Name.Tag;
            }
            // Type is copied whether or not Name is modifiable.
            loTempResource.Type = resource.Type;

            // Update
            loResourceAccess.Update(loTempResource);

            // The copy-back runs only after Update succeeds, so values Update set, such as Key,
            // reach the caller; on an MxException the caller's resource is left as it was sent.
            resource.Name.MustBeUserOrGroupKey = loTempResource.Name.MustBeUserOrGroupKey;
            resource.Name.MustBeUserKey = loTempResource.Name.MustBeUserKey;
            resource.Name.MaximumCharacters = loTempResource.Name.MaximumCharacters;
            resource.Name.MinimumCharacters = loTempResource.Name.MinimumCharacters;
            resource.Name.Value = loTempResource.Name.Value;
            resource.Name.Key = loTempResource.Name.Key;
            resource.Name.OptionListDefined = loTempResource.Name.OptionListDefined;
            resource.Name.OptionListExclusive = loTempResource.Name.OptionListExclusive;
            resource.Name.Mandatory = loTempResource.Name.Mandatory;
            resource.Name.OptionListId = loTempResource.Name.OptionListId;
            resource.Name.ResourceId = loTempResource.Name.ResourceId;
            resource.Name.Modifiable = loTempResource.Name.Modifiable;
            resource.Name.FieldLabel = loTempResource.Name.FieldLabel;
            resource.Name.FieldName = loTempResource.Name.FieldName;
            resource.Name.Tag = loTempResource.Name.Tag;
            resource.Type = loTempResource.Type;
            resource.Key = loTempResource.Key;
        }
        catch (MxException MxEx)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = MxEx.ErrorDetail;
            errMsg.Message = MxEx.ErrorMessage;
        }
        return result;
    }

    /// <summary>
    /// Reads one field value for iFieldId under sParentKey, passing sSeparator through to the data
    /// layer; ReturnValue is overwritten only on success.
    /// </summary>
    [WebMethod]
    public bool UdfAccessGetFieldValue(string sLoginString, int iFieldId, string sParentKey, string sSeparator, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;
        try
        {
            AddressBookMaster loAddressBookMaster = GetAddressBookMaster();
            UdfAccess loUdfAccess = loAddressBookMaster.CreateUdfAccess(sLoginString);
            loUdfAccess.PopulateFieldLabels = false;
            ReturnValue = loUdfAccess.GetFieldValue(iFieldId, sParentKey, sSeparator);
        }
        catch (MxException MxEx)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = MxEx.ErrorDetail;
            errMsg.Message = MxEx.ErrorMessage;
        }
        return result;
    }
}
