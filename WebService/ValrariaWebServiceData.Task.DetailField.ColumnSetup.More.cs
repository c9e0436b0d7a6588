/*
 * Exposes data-access operations as SOAP web methods that all follow one pattern: get an access
 * object for the caller's login string from GetAddressBookMaster, switch off PopulateFieldLabels,
 * make a single call, and copy any result into a ref parameter. An MxException is turned into a
 * false return plus an ErrorMessage holding the exception's detail and message. Other exception
 * types are not caught and leave the method. Each method asks the factory for its own access
 * object on every call, and the methods keep no state of their own.
 */
using System.Collections;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

	public partial class ValrariaWebServiceData : System.Web.Services.WebService
	{
        /// <summary>
        /// Applies a culture string to a task access object. Returns true unless the call raises an
        /// MxException.
        /// </summary>
        [WebMethod]
        public bool TaskAccessSetObjectCulture(
            string          sLoginString,
            string          sCultureString,
            out ErrorMessage errMsg)
        {
            // Starts true and is cleared only in the catch, so any run that reaches the return
            // without an MxException reports success.
            bool isSuccess=true;
            // An out parameter must be assigned before the method returns. Null tells the caller
            // that no error occurred.
            errMsg=null;
            
            try
            {
                // Create data access class.
                TaskAccess dataAccessTaskAccess=GetAddressBookMaster().CreateTaskAccess(sLoginString);
                // Switched off before the call, so this request runs without filling in field
                // labels.
                dataAccessTaskAccess.PopulateFieldLabels=false;

                // Call MxAccess Methods.
                dataAccessTaskAccess.SetObjectCulture(sCultureString);
            }
            catch(MxException mxe)
            {
                // Only an MxException reaches this point. The ErrorMessage below copies its two
                // text fields so they can travel in the SOAP response.
                isSuccess=false;
                errMsg=new ErrorMessage();
                errMsg.Detail=mxe.ErrorDetail;
                errMsg.Message=mxe.ErrorMessage;
            }

            return isSuccess;
        }
        /// <summary>
        /// Moves the user-defined setup table item with the given key one position down. Nothing is
        /// returned beyond the success flag.
        /// </summary>
        [WebMethod]
        public bool DetailFieldAccessUdfSetupTableItemMoveDown(
            string          sLoginString,
            string          udfSetupTableItemKey,
            out ErrorMessage errMsg)
        {
            bool isSuccess=true;
            errMsg=null;
            
            try
            {
                // Create data access class.
                DetailFieldAccess dataAccessDetailFieldAccess=GetAddressBookMaster().CreateDetailFieldAccess(sLoginString);
                dataAccessDetailFieldAccess.PopulateFieldLabels=false;

                // Call MxAccess Methods.
                dataAccessDetailFieldAccess.UdfSetupTableItemMoveDown(udfSetupTableItemKey);
            }
            catch(MxException mxe)
            {
                isSuccess=false;
                errMsg=new ErrorMessage();
                errMsg.Detail=mxe.ErrorDetail;
                errMsg.Message=mxe.ErrorMessage;
            }

            return isSuccess;
        }
        [WebMethod]
        public bool ColumnSetupAccessReadCampaignUdfColumnSetupMergeFields(
            string          sLoginString,
            ref Option[]    ReturnValue,
            out ErrorMessage errMsg)
        {
            // ReturnValue is ref rather than out, so if an MxException is thrown before it is
            // reassigned, the caller gets back the array it passed in.
            bool isSuccess=true;
            errMsg=null;
            
            try
            {
                // Create data access class.
                ColumnSetupAccess dataAccessColumnSetupAccess=GetAddressBookMaster().CreateColumnSetupAccess(sLoginString);
                dataAccessColumnSetupAccess.PopulateFieldLabels=false;

                // Call MxAccess Methods.
                OptionList pOptionList=dataAccessColumnSetupAccess.ReadCampaignUdfColumnSetupMergeFields();
                // The array is sized to the list count, so an empty list yields a zero-length
                // array rather than null. For example, three options give an array of length 3
                // with indexes 0 to 2.
                ReturnValue = new Option[pOptionList.Count];
                for (int i=0; i<pOptionList.Count; i++)
                {
                    // Slots in a new array start as null, so each Option is created before its
                    // seven properties are copied one by one from the matching list entry.
                    ReturnValue[i] = new Option();
                    ReturnValue[i].Inactive = pOptionList[i].Inactive;
                    ReturnValue[i].AlternateSortValue = pOptionList[i].AlternateSortValue;
                    ReturnValue[i].FieldValue = pOptionList[i].FieldValue;
                    ReturnValue[i].DisplayValue = pOptionList[i].DisplayValue;
                    ReturnValue[i].InternalOptionListId = pOptionList[i].InternalOptionListId;
                    ReturnValue[i].OptionListId = pOptionList[i].OptionListId;
                    ReturnValue[i].Key = pOptionList[i].Key;
                }
            }
            catch(MxException mxe)
            {
                isSuccess=false;
                errMsg=new ErrorMessage();
                errMsg.Detail=mxe.ErrorDetail;
                errMsg.Message=mxe.ErrorMessage;
            }

            return isSuccess;
        }
        /// <summary>
        /// Reads the prefix for the currency identified by sCurrencyKey. On failure ReturnValue
        /// keeps whatever string the caller supplied.
        /// </summary>
        [WebMethod]
        public bool FavoriteListAccessReadCurrencyPrefix(
            string          sLoginString,
            string          sCurrencyKey,
            ref string      ReturnValue,
            out ErrorMessage errMsg)
        {
            bool isSuccess=true;
            errMsg=null;
            
            try
            {
                // Create data access class.
                FavoriteListAccess dataAccessFavoriteListAccess=GetAddressBookMaster().CreateFavoriteListAccess(sLoginString);
                dataAccessFavoriteListAccess.PopulateFieldLabels=false;

                // Call MxAccess Methods.
                ReturnValue=dataAccessFavoriteListAccess.ReadCurrencyPrefix(sCurrencyKey);
            }
            catch(MxException mxe)
            {
                isSuccess=false;
                errMsg=new ErrorMessage();
                errMsg.Detail=mxe.ErrorDetail;
                errMsg.Message=mxe.ErrorMessage;
            }

            return isSuccess;
        }
        /// <summary>
        /// Removes the given entry keys from one favorite list. The ArrayList is passed through
        /// unchanged, so its contents and element types are whatever the caller sent.
        /// </summary>
        [WebMethod]
        public bool FavoriteListAccessRemoveEntriesFromFavoriteList(
            string          sLoginString,
            string          sFavoriteListKey,
            ArrayList       pListOfEntryKeys,
            out ErrorMessage errMsg)
        {
            bool isSuccess=true;
            errMsg=null;
            
            try
            {
                // Create data access class.
                FavoriteListAccess dataAccessFavoriteListAccess=GetAddressBookMaster().CreateFavoriteListAccess(sLoginString);
                dataAccessFavoriteListAccess.PopulateFieldLabels=false;

                // Call MxAccess Methods.
                dataAccessFavoriteListAccess.RemoveEntriesFromFavoriteList(sFavoriteListKey,pListOfEntryKeys);
            }
            catch(MxException mxe)
            {
                isSuccess=false;
                errMsg=new ErrorMessage();
                errMsg.Detail=mxe.ErrorDetail;
                errMsg.Message=mxe.ErrorMessage;
            }

            return isSuccess;
        }

        /// <summary>
        /// Same flow as the task version above, but on a document access object.
        /// </summary>
        [WebMethod]
        public bool DocumentAccessSetObjectCulture(
            string          sLoginString,
            string          sCultureString,
            out ErrorMessage errMsg)
        {
            bool isSuccess=true;
            errMsg=null;
            
            try
            {
                // Create data access class.
                DocumentAccess dataAccessDocumentAccess=GetAddressBookMaster().CreateDocumentAccess(sLoginString);
                dataAccessDocumentAccess.PopulateFieldLabels=false;

                // Call MxAccess Methods.
                dataAccessDocumentAccess.SetObjectCulture(sCultureString);
            }
            catch(MxException mxe)
            {
                isSuccess=false;
                errMsg=new ErrorMessage();
                errMsg.Detail=mxe.ErrorDetail;
                errMsg.Message=mxe.ErrorMessage;
            }

            return isSuccess;
        }
        /// <summary>
        /// Converts dAmount in the given currency to its corporate-currency equivalent as of
        /// sEffectiveDateTime. The date is passed on as a string, and no parsing happens here.
        /// </summary>
        [WebMethod]
        public bool OptionAccessCalculateCorporateCurrencyEquivalent(
            string          sLoginString,
            string          sCurrencyKey,
            double          dAmount,
            string          sEffectiveDateTime,
            ref double      ReturnValue,
            out ErrorMessage errMsg)
        {
            bool isSuccess=true;
            errMsg=null;
            
            try
            {
                // Create data access class.
                OptionAccess dataAccessOptionAccess=GetAddressBookMaster().CreateOptionAccess(sLoginString);
                dataAccessOptionAccess.PopulateFieldLabels=false;

                // Call MxAccess Methods.
                ReturnValue=dataAccessOptionAccess.CalculateCorporateCurrencyEquivalent(sCurrencyKey,dAmount,sEffectiveDateTime);
            }
            catch(MxException mxe)
            {
                isSuccess=false;
                errMsg=new ErrorMessage();
                errMsg.Detail=mxe.ErrorDetail;
                errMsg.Message=mxe.ErrorMessage;
            }

            return isSuccess;
        }
    }

