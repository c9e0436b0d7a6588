/*
 * Exposes two web methods that each get an address book master, delegate the work to it and report
 * an MxException as a false result with an ErrorMessage rather than throwing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    [WebMethod]
    public bool AppointmentAccessGetDescription (String sLoginString, String appointmentKey, ref String ReturnValue, out ErrorMessage errMsg)
    {
		bool bSuccess = true;
		// errMsg stays null on success; only an MxException is turned into false, and any other
		// exception propagates to the caller.
		errMsg = null;
		try
		{
            AddressBookMaster ab = GetAddressBookMaster();
            AppointmentAccess appointmentAccess = ab.CreateAppointmentAccess(sLoginString);
            appointmentAccess.PopulateFieldLabels = false;
            // If an MxException is thrown before this assignment, ReturnValue keeps whatever value
            // the caller passed in.
            ReturnValue = appointmentAccess.GetDescription(appointmentKey);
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
    public bool AddressBookMasterImportXmlToDb (ref int customizationId, string xmlString, ref CustomizationAction action, string loginString, out ErrorMessage errMsg)
    {
		bool bSuccess = true;
		errMsg = null;
		try
		{
			AddressBookMaster addressBookMaster = GetAddressBookMaster ();
			CustomizationAction xaction = action;
			// customizationId is passed by ref, so any value the import writes to it reaches the
			// caller.
			addressBookMaster.ImportXmlToDb(ref customizationId, xmlString, xaction, loginString);
			action = xaction;
		}
		catch(MxException e)
		{
			bSuccess = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bSuccess;
    }
}
