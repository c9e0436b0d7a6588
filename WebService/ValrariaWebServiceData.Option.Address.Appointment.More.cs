/*
 * Five web methods, each reaching one data-layer operation for the caller identified by a login
 * string. Each method gets the address book master, creates the matching access object from the
 * login string, turns off field-label population, and calls a single read or action. Success is
 * reported through the bool result. An MxException is turned into an ErrorMessage carrying its
 * detail and message, while any other exception leaves the method uncaught.
 */
using System;
using System.Web;
using System.Web.Services;
using Valraria.Data;
using System.Collections;

public partial class ValrariaWebServiceData : WebService {    

    [WebMethod]
    public bool OptionAccessReadAllKeyFieldListLists(string sLoginString, ref Option[] ReturnValue, out ErrorMessage errMsg)
    {
        // Stays true unless an MxException is caught, and errMsg stays null on success.
        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            OptionAccess oaccess = abMaster.CreateOptionAccess(sLoginString);
            // Labels are switched off before the read, and none of the properties copied below is
            // a label.
            oaccess.PopulateFieldLabels = false;
            OptionList opList = oaccess.ReadAllKeyFieldListLists();
            // The array is sized from the list count, so an empty list yields a zero-length array,
            // not null.
            ReturnValue = new Option[opList.Count];
            for (int i = 0; i < opList.Count; i++)
            {
                // Each entry becomes a new Option holding seven copied properties, so later
                // changes to the returned items do not touch the list.
                ReturnValue[i] = new Option();
                ReturnValue[i].Inactive = opList[i].Inactive;
                ReturnValue[i].AlternateSortValue = opList[i].AlternateSortValue;
                ReturnValue[i].FieldValue = opList[i].FieldValue;
                ReturnValue[i].DisplayValue = opList[i].DisplayValue;
                ReturnValue[i].InternalOptionListId = opList[i].InternalOptionListId;
                ReturnValue[i].OptionListId = opList[i].OptionListId;
                ReturnValue[i].Key = opList[i].Key;
            }
        }
        catch (MxException e)
        {
            bSuccess = false;
            // If the exception comes after the array is assigned, the caller receives a partly
            // filled array along with false.
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bSuccess;
    }

    [WebMethod]
    public bool AddressAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            AddressAccess aaccess = abMaster.CreateAddressAccess(sLoginString);
            aaccess.PopulateFieldLabels = false;
            // ReturnValue is assigned only when the read returns, so on an MxException the caller
            // gets back the value it passed in.
            ReturnValue = aaccess.ReadCorporateCurrencyKey();
        }
        catch (MxException e)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bSuccess;
    }

    [WebMethod]
    public bool AppointmentAccessSnoozeAlarms(string sLoginString, ArrayList appointmentKeyList,
      DateTime snoozeUntil, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            AppointmentAccess apptAccess = abMaster.CreateAppointmentAccess(sLoginString);
            apptAccess.PopulateFieldLabels = false;
            // Nothing is returned here, so true only means SnoozeAlarms raised no MxException.
            apptAccess.SnoozeAlarms(appointmentKeyList, snoozeUntil);
        }
        catch (MxException e)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bSuccess;
    }

    [WebMethod]
    public bool AbEntryAccessReadDefaultStartupViewOption(string sLoginString, 
      ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            AbEntryAccess aaccess = abMaster.CreateAbEntryAccess(sLoginString);
            aaccess.PopulateFieldLabels = false;
            // As in the other reads, a failure leaves the caller's ReturnValue unchanged.
            ReturnValue = aaccess.ReadDefaultStartupViewOption();
        }
        catch (MxException e)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bSuccess;
    }

    [WebMethod]
    public bool EmailAccessIsEmailLoggingDefinedForLoggedInUser(string sLoginString, 
      ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            EmailAccess access = abMaster.CreateEmailAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // The bool answer and the success flag are separate, so false here can still come with
            // a true result.
            ReturnValue = access.IsEmailLoggingDefinedForLoggedInUser();
        }
        catch (MxException e)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bSuccess;
    }
    
}
