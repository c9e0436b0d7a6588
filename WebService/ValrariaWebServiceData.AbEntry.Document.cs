/*
 * Exposes two web methods that get an access object for the caller's login string from the address
 * book master, run one data operation, and report the outcome as a bool plus an ErrorMessage. Only
 * MxException is caught and turned into errMsg; any other exception propagates out of the method.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;


public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    [WebMethod]
    public bool	AbEntryAccessUpdateCSCases(String sLoginString, String sourceKey, String targetKey, out ErrorMessage errMsg)
	{
		bool retVal = true;
		errMsg = null;

		try
		{
            Valraria.Data.AddressBookMaster oMaster = GetAddressBookMaster();
            Valraria.Data.AbEntryAccess abEntryAccess = oMaster.CreateAbEntryAccess(sLoginString);
            abEntryAccess.PopulateFieldLabels = false;		// Disregard any pre-populated field names

			abEntryAccess.UpdateCSCases(sourceKey, targetKey);

		}
        catch (Valraria.Data.MxException ex)
		{
			// On a data-layer failure the method returns false, with Message and Detail copied
			// from the exception; on success errMsg stays null.
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}

		return retVal;
	}

	[WebMethod]
	public bool DocumentAccessGetDocumentList(String sLoginString, String sFolderKey, ref Option[] ReturnValue, out ErrorMessage errMsg)
	{
		bool retVal = true;
		errMsg = null;

		try
		{
            Valraria.Data.AddressBookMaster oMaster = GetAddressBookMaster();
            Valraria.Data.DocumentAccess documentAccess = oMaster.CreateDocumentAccess(sLoginString);
            documentAccess.PopulateFieldLabels = false;		// Disregard any pre-populated field names

			Valraria.Data.OptionList oOptionList;
			oOptionList = documentAccess.GetDocumentList(sFolderKey);
			// The array is sized from Count, so an empty list yields an empty array. If
			// GetDocumentList throws, ReturnValue keeps whatever the caller passed in.
			ReturnValue = new Option[oOptionList.Count];
			for(int iIndex = 0; iIndex < oOptionList.Count; iIndex++)
			{
				// Each entry becomes a new Option with seven fields copied across.
				ReturnValue[iIndex] = new Option(); 
				ReturnValue[iIndex].Inactive = oOptionList[iIndex].Inactive;
				ReturnValue[iIndex].AlternateSortValue = oOptionList[iIndex].AlternateSortValue;
				ReturnValue[iIndex].FieldValue = oOptionList[iIndex].FieldValue;
                ReturnValue[iIndex].DisplayValue = oOptionList[iIndex].DisplayValue;
				ReturnValue[iIndex].InternalOptionListId = oOptionList[iIndex].InternalOptionListId;
				ReturnValue[iIndex].OptionListId = oOptionList[iIndex].OptionListId;
				ReturnValue[iIndex].Key = oOptionList[iIndex].Key;
			}

		}
        catch (Valraria.Data.MxException ex)
		{
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}	

		return retVal;
	}

}
