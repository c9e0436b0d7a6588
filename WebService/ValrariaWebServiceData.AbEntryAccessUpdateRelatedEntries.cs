/*
 * Exposes a web method that opens address book entry access for the caller's login string and
 * updates related entries from a source key to a target key, reporting failure through an error
 * message.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService {
	[WebMethod]
	public bool AbEntryAccessUpdateRelatedEntries(string sLoginString, string sourceKey, string targetKey, out ErrorMessage errMsg) {
		bool ret = true;
		errMsg = null;
		try {
			AddressBookMaster mstr = GetAddressBookMaster();
			AbEntryAccess ac = mstr.CreateAbEntryAccess(sLoginString);
			ac.PopulateFieldLabels = false;
			ac.UpdateRelatedEntries(sourceKey, targetKey);
		}
		catch (MxException e) {
			// Only MxException is caught here; it is converted into a false result and an
			// ErrorMessage, while errMsg stays null on success.
			ret = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return ret;
	}
}
