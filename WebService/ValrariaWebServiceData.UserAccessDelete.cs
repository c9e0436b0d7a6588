using System;
using System.Web;
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// This class is used to provide web services for the Data module.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	///<summary>
	///Delete a user access by DB key.
	///</summary>
	///<param name='sLoginString'>
	///The login string used to log the current user in to the Valraria Addressbook name space.
	///The login string contains the Valraria server machine, the Valraria name space and the Valraria user account.
	///</param>
	///<param name='userKey'>
	///The string containing the userKey of the user access.
	///</param>
	///<param name='notesTransferTo'>
	///The string containing the userKey of the user to transfer notes to.
	///If null, notes will not be transferred to anyone.
	///</param>
	///<param name='casesTransferTo'>
	///The string containing the userKey of the user to transfer support cases to.
	///If null, cases will not be transferred to anyone.
	///</param>
	///<param name='errMsg'>
	///The string containing the error message from the server.
	///</param>
	///<returns>
	///true if the delete operation is successful, false otherwise.
	///</returns>
	[WebMethod]
	public Boolean UserAccessDelete(string sLoginString, 
		string userKey, 
        string notesTransferTo, 
        string casesTransferTo, 
        out ErrorMessage errMsg)
	{
		// Starts true so any run that reaches the end without an MxException reports success; only
		// the catch below turns it false.
		bool bret = true;
		// An out parameter must be assigned on every path; it stays null on success, so callers
		// should test the return value before reading it.
		errMsg = null;

		try
		{	
			AddressBookMaster abMaster = GetAddressBookMaster();
			UserAccess userAccess = abMaster.CreateUserAccess(sLoginString);
			// Field labels are turned off for this object, which is used only to delete.
			userAccess.PopulateFieldLabels = false;

			// A null transfer key means nothing is handed over for that kind of item.
			userAccess.Delete(userKey, notesTransferTo, casesTransferTo);

		}
		catch(MxException ex)
		{
			// Only MxException is caught here; any other exception propagates to the caller.
			bret = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}

		return bret;
	}
}
