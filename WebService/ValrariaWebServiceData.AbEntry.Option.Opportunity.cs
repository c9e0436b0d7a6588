/*
 * Exposes three SOAP web methods on the partial web service class that relay address book, option
 * and opportunity reads to access objects. Each method gets the address book master, creates an
 * access object from the caller's login string, turns off field label population, runs one read
 * and writes its result to the ref parameter. An MxException becomes an ErrorMessage with a false
 * return. Other exceptions are not caught here.
 */
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria.Data;

/// <summary>
/// Valraria Web Service
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region Address Book


    #region AbEntryAccess


    [WebMethod]
    public bool AbEntryAccessReadContactCount(string sLoginString, string parentKey, ref int ReturnValue,
        out ErrorMessage errMsg)
    {
        var blSucceeded = true;
        // errMsg stays null on success, so callers should check the returned bool before reading
        // it.
        errMsg = null;

        try
        {
            var addressBookMaster = GetAddressBookMaster();
            var abEntryAccess = addressBookMaster.CreateAbEntryAccess(sLoginString);
            abEntryAccess.PopulateFieldLabels = false;
            // ReturnValue is assigned only after the read returns, so if it throws, the caller's
            // incoming value is left unchanged.
            ReturnValue = abEntryAccess.ReadContactCount(parentKey);
        }
        catch (MxException ex)
        {
            blSucceeded = false;
            // The exception's detail and message are copied into a new ErrorMessage so the caller
            // gets them as plain data.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return blSucceeded;


    }

    #endregion


    #region OptionAccess


    [WebMethod]
    public bool OptionAccessSalesTeamKeyToInt(string sLoginString, string sSalesTeamKey, ref int ReturnValue,
        out ErrorMessage errMsg)
    {
        var blSucceeded = true;
        errMsg = null;

        try
        {
            var addressBookMaster = GetAddressBookMaster();
            // Each call builds a fresh access object tied to this login string and keeps it only
            // in a local variable, so nothing is shared between requests.
            var optionAccess = addressBookMaster.CreateOptionAccess(sLoginString);
            optionAccess.PopulateFieldLabels = false;
            ReturnValue = optionAccess.SalesTeamKeyToInt(sSalesTeamKey);
        }
        catch (MxException ex)
        {
            blSucceeded = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return blSucceeded;


    }

    #endregion


    #region OpportunityAccess


    [WebMethod]
    public bool OpportunityAccessReadSalesTeamList(string sLoginString, ref Option[] ReturnValue,
        out ErrorMessage errMsg)
    {
        var blSucceeded = true;
        errMsg = null;

        try
        {
            var addressBookMaster = GetAddressBookMaster();
            var opportunityAccess = addressBookMaster.CreateOpportunityAccess(sLoginString);
            opportunityAccess.PopulateFieldLabels = false;
            var objOptionList = opportunityAccess.ReadSalesTeamList();
            // The array is sized to the list first, so an empty list yields a zero-length array
            // rather than null.
            ReturnValue = new Option[objOptionList.Count];
            for (var intCounter = 0; intCounter < objOptionList.Count; intCounter++)
            {
                // Each entry is copied field by field into a new Option, so the caller receives
                // only these seven fields.
                ReturnValue[intCounter] = new Option();
                ReturnValue[intCounter].Inactive = objOptionList[intCounter].Inactive;
                ReturnValue[intCounter].AlternateSortValue = objOptionList[intCounter].AlternateSortValue;
                ReturnValue[intCounter].FieldValue = objOptionList[intCounter].FieldValue;
                ReturnValue[intCounter].DisplayValue = objOptionList[intCounter].DisplayValue;
                ReturnValue[intCounter].InternalOptionListId = objOptionList[intCounter].InternalOptionListId;
                ReturnValue[intCounter].OptionListId = objOptionList[intCounter].OptionListId;
                ReturnValue[intCounter].Key = objOptionList[intCounter].Key;
            }
        }
        catch (MxException ex)
        {
            blSucceeded = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return blSucceeded;


    }

    #endregion

    #endregion
}
