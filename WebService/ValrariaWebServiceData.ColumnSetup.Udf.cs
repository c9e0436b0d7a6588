/*
 * Exposes two web methods that wrap data-layer calls and report MxException failures through a
 * bool result and an out ErrorMessage instead of throwing. Each method gets the shared address
 * book master, creates an access object from the caller's login string, turns off field label
 * population, makes one call and hands the result back through the ref parameter. Exceptions of
 * any other type are not caught and propagate to the caller.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Serialization;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{

    #region ColumnSetupAccess Members

    [WebMethod]
    public bool ColumnSetupAccessReadOpportunityUdfColumnSetupMergeFields
        (string sLoginString
        , ref Option[] ReturnValue
        ,  out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        // An out parameter must be assigned on every path; null here means the call succeeded.
        errMsg = null;
        try
        {
            AddressBookMaster moMaster = GetAddressBookMaster();

            ColumnSetupAccess columnSetupAccess = moMaster.CreateColumnSetupAccess(sLoginString);
            columnSetupAccess.PopulateFieldLabels = false;

            //Perform work
            OptionList result = columnSetupAccess.ReadOpportunityUdfColumnSetupMergeFields();

            //Move results to an array
            ReturnValue = new Option[result.Count];
            // Copies each of the seven fields into a new Option, one element at a time; an empty
            // list gives a zero-length array, not null.
            for (int i = 0; i < result.Count; i++)
            {
                ReturnValue[i] = new Option();
                ReturnValue[i].Inactive = result[i].Inactive;
                ReturnValue[i].AlternateSortValue = result[i].AlternateSortValue;
                ReturnValue[i].FieldValue = result[i].FieldValue;
                ReturnValue[i].DisplayValue = result[i].DisplayValue;
                ReturnValue[i].InternalOptionListId = result[i].InternalOptionListId;
                ReturnValue[i].OptionListId = result[i].OptionListId;
                ReturnValue[i].Key = result[i].Key;
            }
        }
        catch (MxException ex)
        {
            // If the read throws, the assignment to ReturnValue never runs, so the caller keeps
            // the value it passed in.
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bSuccess;
    }


    #endregion


    #region UdfAccess Members




    [WebMethod]
    public bool UdfAccessGetBestEmailAddress
         (string sLoginString
        , string sParentKey
        , bool bCheckAll
        , bool bInherit
        , ref string ReturnValue
        , out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster moMaster = GetAddressBookMaster();

            UdfAccess udfAccess = moMaster.CreateUdfAccess(sLoginString);
            udfAccess.PopulateFieldLabels = false;

            //Perform work
            ReturnValue = udfAccess.GetBestEmailAddress(sParentKey, bCheckAll, bInherit);
        }
        catch (MxException ex)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // True unless an MxException was caught, in which case errMsg holds its detail and
        // message.
        return bSuccess;
    }

    #endregion

}
