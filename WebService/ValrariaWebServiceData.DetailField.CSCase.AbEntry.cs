/*
 * Exposes three address-book operations as SOAP web methods: cloning the contents of one UDF setup
 * campaign folder into another, setting a CS case's solution note, and looking up an address-book
 * entry key from a data machine id and sequence number. Each method builds an access object for
 * the caller's login string from the shared address book master and disables field label
 * population before its single call. Each method converts an MxException into an ErrorMessage and
 * returns false.
 */
using System.Web;
using System.Web.Services;

using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    [WebMethod]
    public bool DetailFieldAccessUdfSetupCloneCampaignFolderContents(string sLoginString,string udfSetupFolderKey, string udfSetupFolderToCloneKey, out ErrorMessage errMsg)
    { 
        // Success is assumed up front and cleared only in the catch block, so errMsg stays null
        // whenever true is returned.
        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            DetailFieldAccess detailFieldAccess = abMaster.CreateDetailFieldAccess(sLoginString);
            detailFieldAccess.PopulateFieldLabels = false;
            detailFieldAccess.UdfSetupCloneCampaignFolderContents( udfSetupFolderKey, udfSetupFolderToCloneKey);

        }
        catch (MxException ex)
        {
            // Only MxException is turned into a false result; any other exception escapes to the
            // web service framework instead of filling errMsg.
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;

        }
        return bSuccess;


    }

    [WebMethod]
    public bool CSCaseAccessSetSolutionNote(string sLoginString, string sCSCaseKey, string sSolutionNote, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            CSCaseAccess csCaseAccess = abMaster.CreateCSCaseAccess(sLoginString);
            csCaseAccess.PopulateFieldLabels = false;
            csCaseAccess.SetSolutionNote(sCSCaseKey, sSolutionNote);
        }
        catch (MxException ex)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;

        }

        return bSuccess;

    }


    [WebMethod]
    public bool AbEntryAccessReadAbEntryKeyFromIds(string sLoginString, long dataMachineId, long sequenceNumber, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            AbEntryAccess abEntryAccess = abMaster.CreateAbEntryAccess(sLoginString);
            abEntryAccess.PopulateFieldLabels = false;
            // ReturnValue is passed by ref and assigned only when the read succeeds, so on an
            // MxException the caller gets back the value it sent in.
            ReturnValue = abEntryAccess.ReadAbEntryKeyFromIds(dataMachineId,sequenceNumber);

        }
        catch (MxException ex)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;

        }

        return bSuccess;

    }
}
