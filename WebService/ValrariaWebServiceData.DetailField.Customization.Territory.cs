/*
 * Exposes four web methods that each run a single operation on behalf of the user identified by a
 * login string. Each method gets an AddressBookMaster, asks it for a detail-field, customization
 * or territory access object built from that string, turns off field-label population, and makes
 * one call. Success returns true with errMsg null. An MxException returns false and is copied into
 * a new ErrorMessage. Any other exception type is not caught and leaves the method.
 */
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Data.Odbc;
using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	[WebMethod]
	public bool DetailFieldAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool bReturn = true;

		errMsg = null;

		try
        {
            AddressBookMaster aAddressBookMaster = GetAddressBookMaster();
            DetailFieldAccess detailFieldAccess = aAddressBookMaster.CreateDetailFieldAccess(sLoginString);
            detailFieldAccess.PopulateFieldLabels = false;

            // ReturnValue is a ref parameter, so if the call throws it keeps whatever value the
            // caller passed in.
            ReturnValue = detailFieldAccess.GetLoggedInUserKey();
		}

		catch (MxException MxExc)
		{
			// Once bReturn is false, the caller should use errMsg rather than ReturnValue.
			bReturn = false;

			errMsg = new ErrorMessage();
            errMsg.Detail = MxExc.ErrorDetail;
            errMsg.Message = MxExc.ErrorMessage;
		}
		return bReturn;
    }

	[WebMethod]
	public bool CustomizationAccessDeleteCustomization(string sLoginString, string customizationKey ,out ErrorMessage errMsg)
	{
		bool bReturn = true;

		errMsg = null;

		try
        {
            AddressBookMaster aAddressBookMaster = GetAddressBookMaster();
            CustomizationAccess customizationAccess = aAddressBookMaster.CreateCustomizationAccess(sLoginString);
            customizationAccess.PopulateFieldLabels = false;

			// DeleteCustomization returns nothing here, so the true result is the only sign that
			// the delete completed.
			customizationAccess.DeleteCustomization(customizationKey);
		}

		catch (MxException MxExc)
		{
			bReturn = false;

			errMsg = new ErrorMessage();
			errMsg.Detail = MxExc.ErrorDetail;
			errMsg.Message = MxExc.ErrorMessage;
		}
		return bReturn;
	}
	[WebMethod]
	public bool TerritoryAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool bReturn = true;

		errMsg = null;

		try
		{
			AddressBookMaster aAddressBookMaster = GetAddressBookMaster();
			TerritoryAccess territoryAccess = aAddressBookMaster.CreateTerritoryAccess(sLoginString);
			territoryAccess.PopulateFieldLabels = false;

			// The caller's value is replaced only when GetLoggedInDbServer completes without
			// throwing.
			ReturnValue = territoryAccess.GetLoggedInDbServer();
		}

		catch (MxException MxExc)
		{
			bReturn = false;

			errMsg = new ErrorMessage();
			errMsg.Detail = MxExc.ErrorDetail;
			errMsg.Message = MxExc.ErrorMessage;
		}
		return bReturn;
	}
	[WebMethod]
	public bool DetailFieldAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool bReturn = true;

		errMsg = null;

		try
		{
			AddressBookMaster aAddressBookMaster = GetAddressBookMaster();
			DetailFieldAccess detailFieldAccess = aAddressBookMaster.CreateDetailFieldAccess(sLoginString);
			detailFieldAccess.PopulateFieldLabels = false;

			// This follows the same pattern as the first method and shares its ref and error
			// behaviour.
			ReturnValue = detailFieldAccess.ReadCorporateCurrencyKey();
		}

		catch (MxException MxExc)
		{
			bReturn = false;

			errMsg = new ErrorMessage();
			errMsg.Detail = MxExc.ErrorDetail;
			errMsg.Message = MxExc.ErrorMessage;
		}
		return bReturn;
	}
}
