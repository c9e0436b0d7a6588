/*
 * Exposes two web methods that share one pattern: get the address book master, create an access
 * object for the login string with field labels turned off, then run a single call. Failure is
 * reported as a false return plus an ErrorMessage copied from the caught MxException; any other
 * exception type propagates to the caller.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

[WebMethod] public bool ArticleAccessDelete(string sLoginString, System.String sKey, out ErrorMessage errMsg) {
	// Starts true so success needs no extra assignment; only the catch block sets false.
	bool bReturnValue = true;
	// The out parameter must be assigned on every path, so it stays null on success.
	errMsg = null;

    try {
		AddressBookMaster addressBookMaster = GetAddressBookMaster();
		Valraria.Data.ArticleAccess aArticleAccess = addressBookMaster.CreateArticleAccess(sLoginString);
		aArticleAccess.PopulateFieldLabels = false;		
		aArticleAccess.Delete(sKey);
    }
	catch(Valraria.Data.MxException e) {
		bReturnValue = false;
		errMsg = new ErrorMessage();
		errMsg.Detail = e.ErrorDetail;
		errMsg.Message = e.ErrorMessage;
	}						

	return bReturnValue;
}

[WebMethod] public bool NoteAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
	bool bReturnValue = true;
	errMsg = null;

    try {
		AddressBookMaster addressBookMaster = GetAddressBookMaster();
		Valraria.Data.NoteAccess aNoteAccess = addressBookMaster.CreateNoteAccess(sLoginString);
		aNoteAccess.PopulateFieldLabels = false;		
		// If the call throws, the ref ReturnValue keeps whatever value the caller passed in.
		ReturnValue = aNoteAccess.GetLoggedInDbServer();
    }
	catch(Valraria.Data.MxException e) {
		bReturnValue = false;
		errMsg = new ErrorMessage();
		errMsg.Detail = e.ErrorDetail;
		errMsg.Message = e.ErrorMessage;
	}						

	return bReturnValue;
}

}
