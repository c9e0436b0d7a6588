/*
 * Exposes four web methods that each run one operation on an access object built by
 * AddressBookMaster from the caller's login string. Every method follows the same sequence: create
 * the access object, turn off its field-label population, make the call, and hand results back
 * through ref parameters. An MxException becomes a false return plus an ErrorMessage holding the
 * exception's detail and message. Exceptions of other types are not caught and leave the method.
 */
using Valraria.Data;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.XPath;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool CustomizationAccessClearCustomizationStr(string sLoginString, int customizationId, out ErrorMessage errMsg)
    {
        // ret is cleared only in the catch, so a call that finishes without an MxException returns
        // true with errMsg left null.
        bool ret = true;
        errMsg = null;
        try
        {
            AddressBookMaster am = GetAddressBookMaster();
            CustomizationAccess customizationAccess = am.CreateCustomizationAccess(sLoginString);
            customizationAccess.PopulateFieldLabels = false;

            customizationAccess.ClearCustomizationStr(customizationId);
        }
        catch (MxException ex)
        {
            // On failure no partial result is reported; the caller gets false and the error text
            // copied from the exception.
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return ret;
    }

    [WebMethod]
    public bool OptionAccessReadRelatedKeyFieldListList(string sLoginString, string sKeyFieldListKey, ref Option[] ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;
        try
        {
            AddressBookMaster am = GetAddressBookMaster();
            OptionAccess optionAccess = am.CreateOptionAccess(sLoginString);
            optionAccess.PopulateFieldLabels = false;

            OptionList list = optionAccess.ReadRelatedKeyFieldListList(sKeyFieldListKey);

            // The array is sized from the list count, so an empty list produces an empty array
            // rather than null. If the read throws an MxException, ReturnValue keeps whatever the
            // caller passed in, because it is a ref parameter.
            ReturnValue = new Option[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                // Each entry is a new Option filled field by field from the list element, copying
                // seven properties.
                ReturnValue[i] = new Option();
                ReturnValue[i].Inactive = list[i].Inactive;
                ReturnValue[i].AlternateSortValue = list[i].AlternateSortValue;
                ReturnValue[i].FieldValue = list[i].FieldValue;
                ReturnValue[i].DisplayValue = list[i].DisplayValue;
                ReturnValue[i].InternalOptionListId = list[i].InternalOptionListId;
                ReturnValue[i].OptionListId = list[i].OptionListId;
                ReturnValue[i].Key = list[i].Key;


            }
        }
        catch (MxException ex)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return ret;
    }


    [WebMethod]
    public bool TaskAccessSetCarryForward(string sLoginString, bool b, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;
        try
        {
            AddressBookMaster am = GetAddressBookMaster();
            TaskAccess taskAccess = am.CreateTaskAccess(sLoginString);
            taskAccess.PopulateFieldLabels = false;

            // The method returns right after this assignment, so any effect of the flag comes from
            // the CarryForward setter itself.
            taskAccess.CarryForward = b;
        }
        catch (MxException ex)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return ret;
    }

    [WebMethod]
    public bool OpportunityAccessIsCompletionReasonActive(string sLoginString, string ReasonKey, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;
        try
        {
            AddressBookMaster am = GetAddressBookMaster();
            OpportunityAccess oppAccess = am.CreateOpportunityAccess(sLoginString);
            oppAccess.PopulateFieldLabels = false;

            // ReturnValue is assigned only when the check succeeds; after an MxException it still
            // holds the caller's value, so the bool result must be checked first.
            ReturnValue = oppAccess.IsCompletionReasonActive(ReasonKey);
        }
        catch (MxException ex)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return ret;
    }
}
