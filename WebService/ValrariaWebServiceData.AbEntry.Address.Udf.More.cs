/*
 * Exposes address-book operations as SOAP web methods that each report success through a bool
 * return, a ref result parameter and an out ErrorMessage. Every method except
 * AddressBookMasterGetDBList takes a login string, gets an AddressBookMaster from
 * GetAddressBookMaster, asks it for an access object bound to that login, turns off
 * PopulateFieldLabels on it and makes one read call. AddressAccessReadList then copies each
 * returned address, field by field, into a new Address array. AddressBookMasterGetDBList instead
 * calls a static AddressBookMaster method with server credentials. In every method an MxException
 * is turned into a false return plus an ErrorMessage, and any other exception leaves the method.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Security.Cryptography;

using Valraria.Data;

    /// <summary>
    /// Summary description for Valraria WebServiceData.
    /// </summary>
    public partial class ValrariaWebServiceData : System.Web.Services.WebService
    {
        /*============================================================
        * AbEntryAccess_Module
        * ============================================================*/
        /* __________________________________
         * Operation: ReadCurrencyPrefix
         * __________________________________*/
        #region <MethodDoc>
        /// <summary>
        /// 
        /// <para>The <c>AbEntryAccessReadCurrencyPrefix</c> method calls the AbEntryAccess.ReadCurrencyPrefix(sCurrencyKey) method.</para> 
        /// 
        /// <para>Reads the currency prefix setting for the specified currency. The currency prefix setting determines
        /// whether the currency symbol is displayed to the left of the amount or to the right. </para> 
        /// 
        /// </summary>
        [WebMethod]
        #endregion
        public bool AbEntryAccessReadCurrencyPrefix(string sLoginString,
            string sCurrencyKey,
            ref string ReturnValue,
            out ErrorMessage errMsg)
        {
            // The result starts as success, and only the MxException handler below sets it to
            // false, so a read that returns normally always yields true.
            bool ret = true;
            // errMsg is an out parameter and must be assigned on every path, so it is set to null
            // here and stays null on success.
            errMsg = null;

            try
            {
            	// The master and the access object are created anew on each call from the login
            	// string the client sends, and this method keeps neither of them after it returns.
            	AddressBookMaster objMaster = GetAddressBookMaster();
            	AbEntryAccess abEntryAccess = objMaster.CreateAbEntryAccess(sLoginString);
            	// PopulateFieldLabels is switched off on the access object before the read, so the
            	// setting is already in place when the read runs.
            	abEntryAccess.PopulateFieldLabels = false;
                // The ref parameter is assigned only after ReadCurrencyPrefix returns, so if it
                // throws, ReturnValue still holds whatever value the caller passed in.
                ReturnValue = abEntryAccess.ReadCurrencyPrefix(sCurrencyKey);
            }
            catch (MxException ex)
            {
                // Only MxException is caught, and other exception types leave the web method
                // unhandled. The exception's ErrorDetail and ErrorMessage are copied into a new
                // ErrorMessage, so the caller gets both texts and a false return.
                ret = false;
                errMsg = new ErrorMessage();
                errMsg.Detail = ex.ErrorDetail;
                errMsg.Message = ex.ErrorMessage;
            }
            // Callers should test this bool before using ReturnValue, because on failure
            // ReturnValue has not been set by the read.
            return ret;
        }
        /*============================================================
        * AddressAccess_Module
        * ============================================================*/
        /* __________________________________
         * Operation: ReadList
         * __________________________________*/
        #region <MethodDoc>
        /// <summary>
        /// 
        /// <para>The <c>AddressAccessReadList</c> method calls the AddressAccess.ReadList(sSearchString, iMaxRecords) method.</para> 
        /// 
        /// <para>Reads addresses based on a search string.</para> 
        /// 
        /// </summary>
        [WebMethod]
        #endregion
        public bool AddressAccessReadList(string sLoginString,
            string sSearchString,
            int iMaxRecords,
            ref Address[] ReturnValue,
            out ErrorMessage errMsg)
        {
            bool ret = true;
            errMsg = null;

            try
            {
            	AddressBookMaster objMaster = GetAddressBookMaster();
            	// The address access object is bound to the caller's login string, just as the
            	// other access objects in these methods are.
            	AddressAccess addressAccess = objMaster.CreateAddressAccess(sLoginString);
            	addressAccess.PopulateFieldLabels = false;
                // The search string and iMaxRecords are passed on unchanged, so any limit on how
                // many addresses come back is applied inside ReadList, not here.
                AddressList retObj = addressAccess.ReadList(sSearchString, iMaxRecords);		
                // The array size comes from retObj.Count. For example, a count of 3 gives three
                // slots filled by i = 0, 1, 2, and a count of 0 gives an empty array rather than
                // null.
                ReturnValue = new Address[retObj.Count];		
                for (int i = 0; i < retObj.Count; i++)
                {
		            // Every property line below writes into sub-objects such as Description and
		            // AddressLine1 without creating them. This depends on the Address constructor
		            // supplying them; a null sub-object would raise a NullReferenceException,
		            // which the MxException handler does not catch.
		            ReturnValue[i] = new Address();
		            // Each of the seven field objects (Description, AddressLine1, AddressLine2,
		            // City, StateProvince, ZipCode, Country) gets the same 15 properties, copied
		            // one by one into the new Address's own field object. The source field object
		            // itself is never handed out. A property added to the field type will not
		            // reach clients until a line for it is added to each of the seven blocks.
		            ReturnValue[i].Description.MustBeUserOrGroupKey = retObj[i].Description.MustBeUserOrGroupKey;
		            ReturnValue[i].Description.MustBeUserKey = retObj[i].Description.MustBeUserKey;
		            ReturnValue[i].Description.MaximumCharacters = retObj[i].Description.MaximumCharacters;
		            ReturnValue[i].Description.MinimumCharacters = retObj[i].Description.MinimumCharacters;
		            ReturnValue[i].Description.Value = retObj[i].Description.Value;
		            ReturnValue[i].Description.Key = retObj[i].Description.Key;
		            ReturnValue[i].Description.OptionListDefined = retObj[i].Description.OptionListDefined;
		            ReturnValue[i].Description.OptionListExclusive = retObj[i].Description.OptionListExclusive;
		            ReturnValue[i].Description.Mandatory = retObj[i].Description.Mandatory;
		            ReturnValue[i].Description.OptionListId = retObj[i].Description.OptionListId;
		            ReturnValue[i].Description.ResourceId = retObj[i].Description.ResourceId;
		            ReturnValue[i].Description.Modifiable = retObj[i].Description.Modifiable;            
		            // FieldLabel is copied as ReadList left it, and ReadList ran with
		            // PopulateFieldLabels set to false.
		            ReturnValue[i].Description.FieldLabel = retObj[i].Description.FieldLabel;
		            ReturnValue[i].Description.FieldName = retObj[i].Description.FieldName;
		            ReturnValue[i].Description.Tag = retObj[i].Description.Tag;
		            // AddressLine1's block has the same 15 properties in the same order as
		            // Description's. Keeping every block in this order makes a skipped property
		            // easy to spot.
		            ReturnValue[i].AddressLine1.MustBeUserOrGroupKey = retObj[i].AddressLine1.MustBeUserOrGroupKey;
		            ReturnValue[i].AddressLine1.MustBeUserKey = retObj[i].AddressLine1.MustBeUserKey;
		            ReturnValue[i].AddressLine1.MaximumCharacters = retObj[i].AddressLine1.MaximumCharacters;
		            ReturnValue[i].AddressLine1.MinimumCharacters = retObj[i].AddressLine1.MinimumCharacters;
		            ReturnValue[i].AddressLine1.Value = retObj[i].AddressLine1.Value;
		            ReturnValue[i].AddressLine1.Key = retObj[i].AddressLine1.Key;
		            ReturnValue[i].AddressLine1.OptionListDefined = retObj[i].AddressLine1.OptionListDefined;
		            ReturnValue[i].AddressLine1.OptionListExclusive = retObj[i].AddressLine1.OptionListExclusive;
		            ReturnValue[i].AddressLine1.Mandatory = retObj[i].AddressLine1.Mandatory;
		            ReturnValue[i].AddressLine1.OptionListId = retObj[i].AddressLine1.OptionListId;
		            ReturnValue[i].AddressLine1.ResourceId = retObj[i].AddressLine1.ResourceId;
		            ReturnValue[i].AddressLine1.Modifiable = retObj[i].AddressLine1.Modifiable;            
		            ReturnValue[i].AddressLine1.FieldLabel = retObj[i].AddressLine1.FieldLabel;
		            ReturnValue[i].AddressLine1.FieldName = retObj[i].AddressLine1.FieldName;
		            ReturnValue[i].AddressLine1.Tag = retObj[i].AddressLine1.Tag;
		            ReturnValue[i].AddressLine2.MustBeUserOrGroupKey = retObj[i].AddressLine2.MustBeUserOrGroupKey;
		            ReturnValue[i].AddressLine2.MustBeUserKey = retObj[i].AddressLine2.MustBeUserKey;
		            ReturnValue[i].AddressLine2.MaximumCharacters = retObj[i].AddressLine2.MaximumCharacters;
		            ReturnValue[i].AddressLine2.MinimumCharacters = retObj[i].AddressLine2.MinimumCharacters;
		            ReturnValue[i].AddressLine2.Value = retObj[i].AddressLine2.Value;
		            ReturnValue[i].AddressLine2.Key = retObj[i].AddressLine2.Key;
		            ReturnValue[i].AddressLine2.OptionListDefined = retObj[i].AddressLine2.OptionListDefined;
		            ReturnValue[i].AddressLine2.OptionListExclusive = retObj[i].AddressLine2.OptionListExclusive;
		            ReturnValue[i].AddressLine2.Mandatory = retObj[i].AddressLine2.Mandatory;
		            ReturnValue[i].AddressLine2.OptionListId = retObj[i].AddressLine2.OptionListId;
		            ReturnValue[i].AddressLine2.ResourceId = retObj[i].AddressLine2.ResourceId;
		            ReturnValue[i].AddressLine2.Modifiable = retObj[i].AddressLine2.Modifiable;            
		            ReturnValue[i].AddressLine2.FieldLabel = retObj[i].AddressLine2.FieldLabel;
		            ReturnValue[i].AddressLine2.FieldName = retObj[i].AddressLine2.FieldName;
		            ReturnValue[i].AddressLine2.Tag = retObj[i].AddressLine2.Tag;
		            // The City, StateProvince, ZipCode and Country blocks repeat that pattern,
		            // each reading only from the matching field of retObj[i].
		            ReturnValue[i].City.MustBeUserOrGroupKey = retObj[i].City.MustBeUserOrGroupKey;
		            ReturnValue[i].City.MustBeUserKey = retObj[i].City.MustBeUserKey;
		            ReturnValue[i].City.MaximumCharacters = retObj[i].City.MaximumCharacters;
		            ReturnValue[i].City.MinimumCharacters = retObj[i].City.MinimumCharacters;
		            ReturnValue[i].City.Value = retObj[i].City.Value;
		            ReturnValue[i].City.Key = retObj[i].City.Key;
		            ReturnValue[i].City.OptionListDefined = retObj[i].City.OptionListDefined;
		            ReturnValue[i].City.OptionListExclusive = retObj[i].City.OptionListExclusive;
		            ReturnValue[i].City.Mandatory = retObj[i].City.Mandatory;
		            ReturnValue[i].City.OptionListId = retObj[i].City.OptionListId;
		            ReturnValue[i].City.ResourceId = retObj[i].City.ResourceId;
		            ReturnValue[i].City.Modifiable = retObj[i].City.Modifiable;            
		            ReturnValue[i].City.FieldLabel = retObj[i].City.FieldLabel;
		            ReturnValue[i].City.FieldName = retObj[i].City.FieldName;
		            ReturnValue[i].City.Tag = retObj[i].City.Tag;
		            ReturnValue[i].StateProvince.MustBeUserOrGroupKey = retObj[i].StateProvince.MustBeUserOrGroupKey;
		            ReturnValue[i].StateProvince.MustBeUserKey = retObj[i].StateProvince.MustBeUserKey;
		            ReturnValue[i].StateProvince.MaximumCharacters = retObj[i].StateProvince.MaximumCharacters;
		            ReturnValue[i].StateProvince.MinimumCharacters = retObj[i].StateProvince.MinimumCharacters;
		            ReturnValue[i].StateProvince.Value = retObj[i].StateProvince.Value;
		            ReturnValue[i].StateProvince.Key = retObj[i].StateProvince.Key;
		            ReturnValue[i].StateProvince.OptionListDefined = retObj[i].StateProvince.OptionListDefined;
		            ReturnValue[i].StateProvince.OptionListExclusive = retObj[i].StateProvince.OptionListExclusive;
		            ReturnValue[i].StateProvince.Mandatory = retObj[i].StateProvince.Mandatory;
		            ReturnValue[i].StateProvince.OptionListId = retObj[i].StateProvince.OptionListId;
		            ReturnValue[i].StateProvince.ResourceId = retObj[i].StateProvince.ResourceId;
		            ReturnValue[i].StateProvince.Modifiable = retObj[i].StateProvince.Modifiable;            
		            ReturnValue[i].StateProvince.FieldLabel = retObj[i].StateProvince.FieldLabel;
		            ReturnValue[i].StateProvince.FieldName = retObj[i].StateProvince.FieldName;
		            ReturnValue[i].StateProvince.Tag = retObj[i].StateProvince.Tag;
		            ReturnValue[i].ZipCode.MustBeUserOrGroupKey = retObj[i].ZipCode.MustBeUserOrGroupKey;
		            ReturnValue[i].ZipCode.MustBeUserKey = retObj[i].ZipCode.MustBeUserKey;
		            ReturnValue[i].ZipCode.MaximumCharacters = retObj[i].ZipCode.MaximumCharacters;
		            ReturnValue[i].ZipCode.MinimumCharacters = retObj[i].ZipCode.MinimumCharacters;
		            ReturnValue[i].ZipCode.Value = retObj[i].ZipCode.Value;
		            ReturnValue[i].ZipCode.Key = retObj[i].ZipCode.Key;
		            ReturnValue[i].ZipCode.OptionListDefined = retObj[i].ZipCode.OptionListDefined;
		            ReturnValue[i].ZipCode.OptionListExclusive = retObj[i].ZipCode.OptionListExclusive;
		            ReturnValue[i].ZipCode.Mandatory = retObj[i].ZipCode.Mandatory;
		            ReturnValue[i].ZipCode.OptionListId = retObj[i].ZipCode.OptionListId;
		            ReturnValue[i].ZipCode.ResourceId = retObj[i].ZipCode.ResourceId;
		            ReturnValue[i].ZipCode.Modifiable = retObj[i].ZipCode.Modifiable;            
		            ReturnValue[i].ZipCode.FieldLabel = retObj[i].ZipCode.FieldLabel;
		            ReturnValue[i].ZipCode.FieldName = retObj[i].ZipCode.FieldName;
		            ReturnValue[i].ZipCode.Tag = retObj[i].ZipCode.Tag;
		            ReturnValue[i].Country.MustBeUserOrGroupKey = retObj[i].Country.MustBeUserOrGroupKey;
		            ReturnValue[i].Country.MustBeUserKey = retObj[i].Country.MustBeUserKey;
		            ReturnValue[i].Country.MaximumCharacters = retObj[i].Country.MaximumCharacters;
		            ReturnValue[i].Country.MinimumCharacters = retObj[i].Country.MinimumCharacters;
		            ReturnValue[i].Country.Value = retObj[i].Country.Value;
		            ReturnValue[i].Country.Key = retObj[i].Country.Key;
		            ReturnValue[i].Country.OptionListDefined = retObj[i].Country.OptionListDefined;
		            ReturnValue[i].Country.OptionListExclusive = retObj[i].Country.OptionListExclusive;
		            ReturnValue[i].Country.Mandatory = retObj[i].Country.Mandatory;
		            ReturnValue[i].Country.OptionListId = retObj[i].Country.OptionListId;
		            ReturnValue[i].Country.ResourceId = retObj[i].Country.ResourceId;
		            ReturnValue[i].Country.Modifiable = retObj[i].Country.Modifiable;            
		            ReturnValue[i].Country.FieldLabel = retObj[i].Country.FieldLabel;
		            ReturnValue[i].Country.FieldName = retObj[i].Country.FieldName;
		            ReturnValue[i].Country.Tag = retObj[i].Country.Tag;
                    // This is the key of the address record itself, separate from the Key property
                    // of each field copied above. It is the last value set for each element.
                    ReturnValue[i].Key = retObj[i].Key;
                }
            }
            catch (MxException ex)
            {
                // ReturnValue is assigned only after ReadList returns, so if ReadList throws,
                // ReturnValue keeps the array the caller sent.
                ret = false;
                errMsg = new ErrorMessage();
                errMsg.Detail = ex.ErrorDetail;
                errMsg.Message = ex.ErrorMessage;
            }
            return ret;
        }
        /*============================================================
        * UdfAccess_Module
        * ============================================================*/
        /* __________________________________
         * Operation: ReadMaxExchangeDistributionFieldName
         * __________________________________*/
        #region <MethodDoc>
        /// <summary>
        /// 
        /// <para>The <c>UdfAccessReadMaxExchangeDistributionFieldName</c> method calls the UdfAccess.ReadMaxExchangeDistributionFieldName() method.</para> 
        /// 
        /// <para>Reads the longname of the field that the UDF is
        ///             bound to.</para> 
        /// 
        /// </summary>
        [WebMethod]
        #endregion
        public bool UdfAccessReadMaxExchangeDistributionFieldName(string sLoginString,
            ref string ReturnValue,
            out ErrorMessage errMsg)
        {
            bool ret = true;
            errMsg = null;

            try
            {
            	// Same sequence as the other methods, but with a UdfAccess object. The read takes
            	// no arguments beyond the login the access object was created with.
            	AddressBookMaster objMaster = GetAddressBookMaster();
            	UdfAccess udfAccess = objMaster.CreateUdfAccess(sLoginString);
            	udfAccess.PopulateFieldLabels = false;
                // The string from ReadMaxExchangeDistributionFieldName is passed back as returned,
                // with no check for null or empty.
                ReturnValue = udfAccess.ReadMaxExchangeDistributionFieldName();
            }
            catch (MxException ex)
            {
                ret = false;
                errMsg = new ErrorMessage();
                errMsg.Detail = ex.ErrorDetail;
                errMsg.Message = ex.ErrorMessage;
            }
            return ret;
        }
        /*============================================================
        * DetailFieldAccess_Module
        * ============================================================*/
        /* __________________________________
         * Operation: ReadMaxExchangeDistributionFieldName
         * __________________________________*/
        #region <MethodDoc>
        /// <summary>
        /// 
        /// <para>The <c>DetailFieldAccessReadMaxExchangeDistributionFieldName</c> method calls the DetailFieldAccess.ReadMaxExchangeDistributionFieldName() method.</para> 
        /// 
        /// <para>Reads the longname of the field that the UDF is
        ///             bound to.</para> 
        /// 
        /// </summary>
        [WebMethod]
        #endregion
        public bool DetailFieldAccessReadMaxExchangeDistributionFieldName(string sLoginString,
            ref string ReturnValue,
            out ErrorMessage errMsg)
        {
            bool ret = true;
            errMsg = null;

            try
            {
            	AddressBookMaster objMaster = GetAddressBookMaster();
            	// This method has the same operation name as the UdfAccess one above but calls it
            	// on a DetailFieldAccess object. The two results come from separate access types
            	// and may differ.
            	DetailFieldAccess detailFieldAccess = objMaster.CreateDetailFieldAccess(sLoginString);
            	detailFieldAccess.PopulateFieldLabels = false;
                // As in the other wrappers, ReturnValue changes only if the read returns without
                // throwing.
                ReturnValue = detailFieldAccess.ReadMaxExchangeDistributionFieldName();
            }
            catch (MxException ex)
            {
                ret = false;
                errMsg = new ErrorMessage();
                errMsg.Detail = ex.ErrorDetail;
                errMsg.Message = ex.ErrorMessage;
            }
            return ret;
        }
        /*============================================================
        * AppointmentAccess_Module
        * ============================================================*/
        /* __________________________________
         * Operation: ReadAppointmentCount
         * __________________________________*/
        #region <MethodDoc>
        /// <summary>
        /// 
        /// <para>The <c>AppointmentAccessReadAppointmentCount</c> method calls the AppointmentAccess.ReadAppointmentCount(parentKey) method.</para> 
        /// 
        /// </summary>
        [WebMethod]
        #endregion
        public bool AppointmentAccessReadAppointmentCount(string sLoginString,
            string parentKey,
            ref int ReturnValue,
            out ErrorMessage errMsg)
        {
            bool ret = true;
            errMsg = null;

            try
            {
            	AddressBookMaster objMaster = GetAddressBookMaster();
            	// The appointment access object is created from the same login string, and label
            	// population is switched off on it before the count is read.
            	AppointmentAccess appointmentAccess = objMaster.CreateAppointmentAccess(sLoginString);
            	appointmentAccess.PopulateFieldLabels = false;
                // parentKey is passed through unchanged, and the int count is written to the ref
                // parameter only on success. On failure it keeps the value the caller supplied.
                ReturnValue = appointmentAccess.ReadAppointmentCount(parentKey);
            }
            catch (MxException ex)
            {
                ret = false;
                errMsg = new ErrorMessage();
                errMsg.Detail = ex.ErrorDetail;
                errMsg.Message = ex.ErrorMessage;
            }
            return ret;
        }
        /*============================================================
        * AddressBookMaster_Module
        * ============================================================*/
        /* __________________________________
         * Operation: AddressBookMasterGetDBList
         * __________________________________*/
        #region <MethodDoc>
        /// <summary>
        /// 
        /// <para>The <c>AddressBookMasterGetDBList</c> method calls the AddressBookMaster.GetDBList(dbServer, dbUser, dbPwd, ref sysDBCol, ref userDBCol) method.</para> 
        /// 
        /// <para>Gets a list of all the available address books.</para> 
        /// 
        /// </summary>
        [WebMethod]
        #endregion
        public bool AddressBookMasterGetDBList(string dbServer,
            string dbUser,
            string dbPwd,
            ref StringCollection sysDBCol,
            ref StringCollection userDBCol,
            out ErrorMessage errMsg)
        {
            bool ret = true;
            errMsg = null;

            try
            {
                // GetDBList is called statically, with no login string and no master instance from
                // GetAddressBookMaster. The server name, user and password go straight to it. Both
                // collections are passed by ref, so GetDBList may fill them in place or replace
                // them, and that result is what goes back to the caller.
                AddressBookMaster.GetDBList(dbServer,dbUser,dbPwd,
                ref sysDBCol,
                ref userDBCol);
            }
            catch (MxException ex)
            {
                // If GetDBList throws an MxException, sysDBCol and userDBCol keep whatever state
                // GetDBList left them in. The caller should rely on them only when the method
                // returns true.
                ret = false;
                errMsg = new ErrorMessage();
                errMsg.Detail = ex.ErrorDetail;
                errMsg.Message = ex.ErrorMessage;
            }
            // The false-and-ErrorMessage pattern used by the other methods applies here too, so
            // callers handle every method in this class the same way.
            return ret;
        }
	}
