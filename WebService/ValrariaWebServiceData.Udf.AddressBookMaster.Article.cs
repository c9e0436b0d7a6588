/*
 * Exposes calls on an AddressBookMaster and on the access objects it creates as web methods. Each
 * method gets the master from GetAddressBookMaster, creates a UdfAccess or ArticleAccess from the
 * caller's login string where one is needed, makes one call, and passes any string result back
 * through the ref parameter. Success is reported as the bool return value. An MxException is
 * turned into an ErrorMessage in the out parameter.
 */
using System.Resources;
using System.Web;
using System.Web.Services;
using System.Web.SessionState;
using System.Web.UI;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/**********************************************************
	 *  UdfAccessGetKeyFieldDefinitionListDescription
	 **********************************************************/
	
	/*
     * DESCRIPTION: calls UdfAccess.GetKeyFieldDefinitionListDescription
	 *   see ddk doc for more details
     * PARAMETERS: (use/meaning varies depending on method)
     *   
     * RETURNS: (use/meaning varies depending on method)
*/
   [WebMethod]
   public bool UdfAccessGetKeyFieldDefinitionListDescription(string sLoginString, string sKeyFieldDefinitionList, ref string ReturnValue, out ErrorMessage errMsg)
   {
       // retVal flips to false only in the MxException catch, so any other exception type escapes
       // the web method rather than producing a false result.
       bool retVal = true;
       // errMsg is an out parameter and must be assigned on every path; it stays null on success,
       // so callers should test the bool before reading it.
       errMsg = null;
			  try
			  {
				AddressBookMaster addressBookMaster = GetAddressBookMaster();
                // The access object is a local created for this one request from the login string
                // and is not stored anywhere by this class.
                UdfAccess udfAccess = addressBookMaster.CreateUdfAccess(sLoginString);
                // Set before the lookup so that it applies to this access object's call below.
                udfAccess.PopulateFieldLabels = false;
                
                // If this call throws, ReturnValue keeps whatever the caller passed in, because it
                // is a ref parameter and is never reset.
                ReturnValue = udfAccess.GetKeyFieldDefinitionListDescription(sKeyFieldDefinitionList);
				
           }
           catch (MxException mxEx)
           {
               retVal = false;

               // Copies only the detail and message of the exception into a new ErrorMessage to
               // send back to the caller.
               errMsg = new ErrorMessage();
               errMsg.Detail = mxEx.ErrorDetail;
               errMsg.Message = mxEx.ErrorMessage;
           }
       return retVal;
   }

   /**********************************************************
    *  AddressBookMasterGetCurrentSqlDatabaseName
    **********************************************************/
	
	/*
     * DESCRIPTION: calls AddressBookMaster.GetCurrentSqlDatabaseName
	 *   see ddk doc for more details
     * PARAMETERS: (use/meaning varies depending on method)
     *   
     * RETURNS: (use/meaning varies depending on method)
     */
   [WebMethod]
   public bool AddressBookMasterGetCurrentSqlDatabaseName(ref string ReturnValue, out ErrorMessage errMsg)
   {
       bool retVal = true;
       errMsg = null;
			  try
			  {
				// This method takes no login string, so no access object is created; it reads
				// straight from the master.
				AddressBookMaster addressBookMaster = GetAddressBookMaster();
                                              
                ReturnValue = addressBookMaster.GetCurrentSqlDatabaseName();
				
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

   /**********************************************************
    *  AddressBookMasterSetAlternateFieldStringsResourceManager
    **********************************************************/
	
	/*
     * DESCRIPTION: calls AddressBookMaster.SetAlternateFieldStringsResourceManager
	 *   see ddk doc for more details
     * PARAMETERS: (use/meaning varies depending on method)
     *   
     * RETURNS: (use/meaning varies depending on method)
     */
   [WebMethod]
   public bool AddressBookMasterSetAlternateFieldStringsResourceManager(ResourceManager rm, out ErrorMessage errMsg)
   {
       bool retVal = true;
       errMsg = null;
			  try
			  {
				AddressBookMaster addressBookMaster = GetAddressBookMaster();
                
                // Unlike the other methods, this one changes the master object instead of reading
                // from it, and reports only success or failure.
                addressBookMaster.SetAlternateFieldStringsResourceManager(rm);
				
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
   
   /**********************************************************
    *  ArticleAccessReadCurrencyPrefix
    **********************************************************/

	/*
     * DESCRIPTION: calls ArticleAccess.ReadCurrencyPrefix
	 *   see ddk doc for more details
     * PARAMETERS: (use/meaning varies depending on method)
     *   
     * RETURNS: (use/meaning varies depending on method)
     */
   [WebMethod]
   public bool ArticleAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg)
   {
       bool retVal = true;
       errMsg = null;
			  try
			  {
				AddressBookMaster addressBookMaster = GetAddressBookMaster();
                // Follows the same per-request pattern as the UdfAccess method, creating the
                // access object from the login string.
                ArticleAccess articleAccess = addressBookMaster.CreateArticleAccess(sLoginString);
                articleAccess.PopulateFieldLabels = false;
                
                // The currency key is passed through unchanged, and the prefix that comes back is
                // returned via ReturnValue.
                ReturnValue = articleAccess.ReadCurrencyPrefix(sCurrencyKey);
				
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
