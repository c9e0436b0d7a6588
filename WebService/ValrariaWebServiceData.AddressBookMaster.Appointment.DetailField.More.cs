/*
 * Exposes several data-layer operations as SOAP web methods on the partial web service class, all
 * following one pattern. Each method gets the address book master from GetAddressBookMaster and,
 * except for the database size query, creates a login-specific access object from it, turns off
 * field label population, and calls one operation. Results travel back through ref parameters,
 * while the bool return and the out ErrorMessage report success. Only Valraria.Data.MxException is
 * caught and turned into an error message; any other exception propagates to the web service
 * runtime.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region AddressBookMaster Methods
    #region AddressBookMaster.AddressBookMaster.GetDatabaseUsedSize
    /// <summary>
    /// Unlike the other methods here, this calls the master directly with the login string and
    /// creates no access object. Because ReturnValue is ref and is only assigned after the call
    /// returns, a failure leaves the caller's incoming value unchanged.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterGetDatabaseUsedSize(
    string loginString,
    ref int ReturnValue,
    out ErrorMessage errMsg)
    {
        // success starts true and is cleared only in the catch block. Assigning errMsg null up
        // front satisfies the out-parameter rule on every path, so a successful call returns true
        // with a null error message.
        bool success = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            ReturnValue = addressBookMaster.GetDatabaseUsedSize(
            loginString);
        }
        catch (Valraria.Data.MxException mxe)
        {
            success = false;
            // A fresh ErrorMessage is built only on failure, copying the exception's detail and
            // message fields, so callers must check the bool before reading errMsg.
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return success;
    }
    #endregion AddressBookMaster.AddressBookMaster.GetDatabaseUsedSize
    #endregion AddressBookMaster Methods
    #region AppointmentAccess Methods
    #region Turn Off Alarm
    /// <summary>
    /// Turn off the alarm for the list of appointments
    /// </summary>
    [WebMethod]
    public Boolean AppointmentAccessTurnOffAlarm(
    string sLoginString,
    ArrayList appointmentKeyList,
    out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster amaster = GetAddressBookMaster();
            Valraria.Data.AppointmentAccess appointmentAccess = amaster.CreateAppointmentAccess(sLoginString);
            // Every access object in this file has PopulateFieldLabels set to false before its
            // operation is called; a new method copied from these should keep that step before the
            // call.
            appointmentAccess.PopulateFieldLabels = false;
            // The key list is passed through unchanged, and nothing is returned beyond the success
            // flag.
            appointmentAccess.TurnOffAlarm(
            appointmentKeyList);
        }
        catch (Valraria.Data.MxException mxe)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return success;
    }
    #endregion Turn Off Alarm
    #endregion AppointmentAccess Methods
    #region DetailFieldAccess Methods
    #region DetailFieldAccess.DetailFieldAccess Web Service Methods


    /// <summary>
    /// Moves the user-defined setup table item identified by the key; the caller learns only
    /// whether the data layer raised an MxException.
    /// </summary>
    [WebMethod]
    public Boolean DetailFieldAccessUdfSetupTableItemMoveUp(
    string sLoginString,
    string udfSetupTableItemKey,
    out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster amaster = GetAddressBookMaster();
            Valraria.Data.DetailFieldAccess detailFieldAccess = amaster.CreateDetailFieldAccess(sLoginString);
            detailFieldAccess.PopulateFieldLabels = false;
            detailFieldAccess.UdfSetupTableItemMoveUp(
            udfSetupTableItemKey);
        }
        catch (Valraria.Data.MxException mxe)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return success;
    }
    #endregion DetailFieldAccess.DetailFieldAccess Web Service Methods
    #endregion DetailFieldAccess Methods
    #region NoteAccess Methods
    #region NoteAccess.NoteAccess.ReadNoteCount
    [WebMethod]
    public bool NoteAccessReadNoteCount(string sLoginString, string parentKey, ref int ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.NoteAccess noteAccess = addressBookMaster.CreateNoteAccess(sLoginString);
            noteAccess.PopulateFieldLabels = false;
            // The count for the given parent key is written to ReturnValue only if ReadNoteCount
            // returns normally.
            ReturnValue = noteAccess.ReadNoteCount(
            parentKey);
        }
        catch (Valraria.Data.MxException mxe)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return success;
    }
    #endregion NoteAccess.NoteAccess.ReadNoteCount
    #endregion NoteAccess Methods
    #region OptionAccess Methods
    #region OptionAccess.OptionAccess Web Service Methods


    /// <summary>
    /// Both lists are handed to the data layer by ref, so whatever arrays it leaves in Departments
    /// and Divisions, including replaced ones, are sent back to the caller.
    /// </summary>
    [WebMethod]
    public bool OptionAccessReadDepartmentsAndDivisions(string sLoginString, ref ArrayList Departments, ref ArrayList Divisions, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster amaster = GetAddressBookMaster();
            Valraria.Data.OptionAccess optionAccess = amaster.CreateOptionAccess(sLoginString);
            optionAccess.PopulateFieldLabels = false;
            optionAccess.ReadDepartmentsAndDivisions(ref Departments, ref Divisions);
        }
        catch (Valraria.Data.MxException mxe)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return success;
    }
    #endregion OptionAccess.OptionAccess Web Service Methods
    #endregion OptionAccess Methods
    #region OpportunityAccess Methods
    #region OpportunityAccess.OpportunityAccess Web Service Methods

    [WebMethod]
    public bool OpportunityAccessGetReasonListForStatus(
    string sLoginString, int status, ref Option[] ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster amaster = GetAddressBookMaster();
            Valraria.Data.OpportunityAccess opportunityAccess = amaster.CreateOpportunityAccess(sLoginString);
            opportunityAccess.PopulateFieldLabels = false;
            // The data layer's OptionList is not returned directly; each entry is copied into the
            // web service's own Option type.
            Valraria.Data.OptionList listForStatus = opportunityAccess.GetReasonListForStatus(status);
            // The array is sized from Count, so an empty reason list yields a zero-length array
            // rather than null; for example, three reasons give an array of three new Option
            // objects.
            ReturnValue = new Option[listForStatus.Count];
            // Seven properties are copied per entry; a property added to Option stays at its
            // default unless a matching copy line is added here.
            for (int i = 0; i < listForStatus.Count; i++)
            {
                ReturnValue[i] = new Option();
                ReturnValue[i].Inactive = listForStatus[i].Inactive;
                ReturnValue[i].AlternateSortValue = listForStatus[i].AlternateSortValue;
                ReturnValue[i].FieldValue = listForStatus[i].FieldValue;
                ReturnValue[i].DisplayValue = listForStatus[i].DisplayValue;
                ReturnValue[i].InternalOptionListId = listForStatus[i].InternalOptionListId;
                ReturnValue[i].OptionListId = listForStatus[i].OptionListId;
                ReturnValue[i].Key = listForStatus[i].Key;
            }
        }
        catch (Valraria.Data.MxException mxe)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return success;
    }

    #endregion OpportunityAccess.OpportunityAccess Web Service Methods
    #endregion OpportunityAccess Methods
    #region SearchCatalogAccess Methods
    #region SearchCatalogAccess.SearchCatalogAccess.ReadSearchString
    [WebMethod]
    public bool SearchCatalogAccessReadSearchString(string sLoginString, string sSearchCatalog, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.SearchCatalogAccess searchCatalogAccess = addressBookMaster.CreateSearchCatalogAccess(sLoginString);
            searchCatalogAccess.PopulateFieldLabels = false;
            // The catalog name is passed through as given, and the resulting search string
            // replaces the caller's ReturnValue only when the read succeeds.
            ReturnValue = searchCatalogAccess.ReadSearchString(
            sSearchCatalog);
        }
        catch (Valraria.Data.MxException mxe)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return success;
    }


    #endregion SearchCatalogAccess.SearchCatalogAccess.ReadSearchString
    #endregion SearchCatalogAccess Methods
}
