/*
 * Exposes two web methods that wrap the data layer for SOAP callers: each gets the address book
 * master, creates an access object bound to the caller's login string, turns off field-label
 * population, and hands the result back through a ref parameter. The bool return and out
 * ErrorMessage report failure, and only MxException is caught; any other exception propagates.
 */
using Microsoft.VisualBasic;
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    #region Campaign

    //*---------------*
    //* CampaignAccess
    //*---------------*

    [WebMethod]
    public bool CampaignAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg) {
        // Starts as success; only the MxException handler flips it, so callers should read
        // ReturnValue only when this returns true.
        bool bRtrnValue = true;
        // Out parameters must be assigned on every path; null means no error.
        errMsg = null;
        try {
            //Get the object model and campaign access object

            AddressBookMaster amAddressBook = GetAddressBookMaster();
            CampaignAccess ca = amAddressBook.CreateCampaignAccess(sLoginString);
            ca.PopulateFieldLabels = false;
            ReturnValue = ca.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        } catch (MxException Ex) {
            bRtrnValue = false;
            // Copies the exception's detail and message into the error returned to the caller.
            errMsg = new ErrorMessage();
            errMsg.Detail = Ex.ErrorDetail;
            errMsg.Message = Ex.ErrorMessage;
        }
        return bRtrnValue;
    }

    //*------------*
    //* EmailAccess
    //*------------*
    [WebMethod]
    public bool EmailAccessIsEmailAddressDefinedForLoggedInUser(string sLoginString, ref Boolean ReturnValue, out ErrorMessage errMsg)
    {
        bool bRtrnValue; //thats individual return value - its a method return
        bRtrnValue = true;
        errMsg = null;
        try { 
            //Get the object model and Email access object
            AddressBookMaster amAddressBook;
            EmailAccess emailAccess;
            amAddressBook = GetAddressBookMaster();
            emailAccess = amAddressBook.CreateEmailAccess(sLoginString);
            emailAccess.PopulateFieldLabels = false;
            // Assigned last, so on an MxException the caller's ReturnValue keeps whatever value
            // was passed in.
            ReturnValue = emailAccess.IsEmailAddressDefinedForLoggedInUser();
        }
        catch (MxException Ex)
        {
            bRtrnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = Ex.ErrorDetail;
            errMsg.Message = Ex.ErrorMessage; 
        }
        return bRtrnValue;
    }
    #endregion

}
