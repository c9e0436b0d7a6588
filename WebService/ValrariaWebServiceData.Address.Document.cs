/*
 * Exposes two web methods that wrap address-book and document access objects for remote callers.
 * Each method gets the address book master, creates an access object from the caller's login
 * string, turns off field-label population, and runs one operation. The result comes back through
 * a ref parameter and success through the bool return value. An MxException is caught and turned
 * into an ErrorMessage carrying its detail and message, and the method returns false. Any other
 * exception type is not caught.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    [WebMethod]
    public bool AddressAccessCalculateCorporateCurrencyEquivalent(string sLoginString, 
                                                                  string sCurrencyKey, 
                                                                  double dAmount, 
                                                                  string sEffectiveDateTime, 
                                                                  ref double ReturnValue, 
                                                                  out ErrorMessage errMsg)
    {
        // retVal starts true and errMsg starts null, and only the MxException handler changes
        // them, so a successful call reports no error.
        bool retVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster AbMaster = GetAddressBookMaster();
            AddressAccess addressAccess = AbMaster.CreateAddressAccess(sLoginString);
            addressAccess.PopulateFieldLabels = false;
            // The cast throws InvalidCastException, not MxException, if addressAccess is not an
            // MxAbAccess, so the catch below does not handle it. ReturnValue is assigned last, so
            // on any failure the caller's value is unchanged.
            ReturnValue = ((MxAbAccess)addressAccess).CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        }
        catch (MxException mxEx)
        {
            retVal = false;
            // The ErrorMessage is created only in this handler, so errMsg is non-null exactly when
            // the method returns false.
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }

        return retVal;
    }

    [WebMethod]
    public bool DocumentAccessReadDashboardList(string sLoginString, 
                                                ref Option[] ReturnValue, 
                                                out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster AbMaster = GetAddressBookMaster();
            DocumentAccess docAccess = AbMaster.CreateDocumentAccess(sLoginString);
            docAccess.PopulateFieldLabels = false;
            // The dashboard list is read before ReturnValue is assigned, so an MxException thrown
            // here leaves the caller's array unchanged.
            OptionList options = docAccess.ReadDashboardList();

            //Move values one by one from the OptionList object to the array of Option objects
            ReturnValue = new Option[ options.Count ];

            // An empty OptionList gives a zero-length array and a true result. Otherwise each
            // index i gets a fresh Option whose seven fields are copied from options[i], so a list
            // of three entries fills indexes 0 to 2.
            for (int i = 0; i < options.Count; i++)
            {
                ReturnValue[i] = new Option();
                ReturnValue[i].Inactive = options[i].Inactive;
                ReturnValue[i].AlternateSortValue = options[i].AlternateSortValue;
                ReturnValue[i].FieldValue = options[i].FieldValue;
                ReturnValue[i].DisplayValue = options[i].DisplayValue;
                ReturnValue[i].InternalOptionListId = options[i].InternalOptionListId;
                ReturnValue[i].OptionListId = options[i].OptionListId;
                ReturnValue[i].Key = options[i].Key;
            }                          
        }
        catch (MxException mxEx)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }

        return retVal;
    }
}
