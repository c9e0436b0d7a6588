/*
 * Exposes four web methods that each forward one call to an access object built from the address
 * book master for the caller's login string. Each one creates the access object, sets
 * PopulateFieldLabels to false, calls a single operation and hands its result back through the ref
 * parameter. An MxException is caught and copied into an ErrorMessage, and the method returns
 * false; other exceptions are not caught here. On success it returns true and errMsg stays null.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;
						
public partial class ValrariaWebServiceData : System.Web.Services.WebService {
	#region UdfAccess
	[WebMethod]
	public bool UdfAccessIsAbEntryUdfSetupNameTakenInFolder(string sLoginString, string folderKey, string name, string ignoreKey, ref bool ReturnValue, out ErrorMessage errMsg) {
		bool bSuccess = true;
		errMsg = null;
		
		try {
			AddressBookMaster masterObj = GetAddressBookMaster();
			UdfAccess accessObj = masterObj.CreateUdfAccess(sLoginString);
			accessObj.PopulateFieldLabels = false;

			// The folder key, name and ignore key are passed through unchanged; this method does
			// no checking of its own.
			ReturnValue = accessObj.IsAbEntryUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
		} catch (MxException ex) {
			bSuccess = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		
		// ReturnValue is a ref parameter, so if the call throws before assigning it, the caller
		// gets back whatever value it sent in.
		return bSuccess;
	}
	#endregion
	#region TaskAccess
	[WebMethod]
	public bool TaskAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
		bool bSuccess = true;
		errMsg = null;
		
		try {
			AddressBookMaster masterObj = GetAddressBookMaster();
			TaskAccess accessObj = masterObj.CreateTaskAccess(sLoginString);
			accessObj.PopulateFieldLabels = false;

			ReturnValue = accessObj.ReadCorporateCurrencyKey();
		} catch (MxException ex) {
			bSuccess = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		
		return bSuccess;
	}
	#endregion
	#region UserAccess
	[WebMethod]
	public bool UserAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg) {
		bool bSuccess = true;
		errMsg = null;
		
		try {
			AddressBookMaster masterObj = GetAddressBookMaster();
			UserAccess accessObj = masterObj.CreateUserAccess(sLoginString);
			accessObj.PopulateFieldLabels = false;

			// The effective date is passed on as a string; no parsing happens in this method.
			ReturnValue = accessObj.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
		} catch (MxException ex) {
			bSuccess = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		
		return bSuccess;
	}
	#endregion
	#region OptionAccess
	[WebMethod]
	public bool OptionAccessReadUdfNames(string sLoginString, string sObjectKey, ref Option[] ReturnValue, out ErrorMessage errMsg) {
		bool bSuccess = true;
		errMsg = null;
		
		try {
			AddressBookMaster masterObj = GetAddressBookMaster();
			OptionAccess accessObj = masterObj.CreateOptionAccess(sLoginString);
			accessObj.PopulateFieldLabels = false;

			OptionList optList = accessObj.ReadUdfNames(sObjectKey);
			// The array is sized from the list count, so an empty list gives an empty array, not
			// null.
			ReturnValue = new Option[optList.Count];
			
			// Each entry is copied field by field into a new Option, so three options in the list
			// give a three-element array.
			for (int i=0; i<optList.Count; i++) {
				ReturnValue[i] = new Option();
				ReturnValue[i].Inactive = optList[i].Inactive;
				ReturnValue[i].AlternateSortValue = optList[i].AlternateSortValue;
				ReturnValue[i].FieldValue = optList[i].FieldValue;
				ReturnValue[i].DisplayValue = optList[i].DisplayValue;
				ReturnValue[i].InternalOptionListId = optList[i].InternalOptionListId;
				ReturnValue[i].OptionListId = optList[i].OptionListId;
				ReturnValue[i].Key = optList[i].Key;
			}
		} catch (MxException ex) {
			bSuccess = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		
		return bSuccess;
	}
	#endregion
}
