/*
 * Exposes three SOAP operations, one each on opportunity, group and action-plan data, all built
 * the same way: get the address book master, create an access object bound to the caller's login
 * string, switch off field-label population, then make one call. A failure raised as MxException
 * becomes a false return plus an ErrorMessage carrying its detail and message. Any other exception
 * type is not caught here and leaves the web method.
 */
using System;
using System.Web;
using System.Web.Services;
using Valraria.Data;

//
// Wrapper of objects from MxDataAccess.dll assembly
// for use via SOAP
//
    public partial class ValrariaWebServiceData : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns true and sets ReturnValue to the key field settings on success; if any step
        /// throws MxException, ReturnValue keeps whatever value the caller passed in.
        /// </summary>
        [WebMethod()]
        public Boolean OpportunityAccessReadKeyFieldSettings(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
        {
            Boolean r = true;
            // Assigned before the try because an out parameter must be set on every path, so a
            // successful call reports a null error.
            errMsg = null;
            try
            {
                AddressBookMaster oMaster = GetAddressBookMaster();
                OpportunityAccess opportunityAccess = oMaster.CreateOpportunityAccess(sLoginString);
                opportunityAccess.PopulateFieldLabels = false; // auto populate field labels not supported for interactive objects, set by default
                ReturnValue = opportunityAccess.ReadKeyFieldSettings();
            }
            catch (MxException eX)
            {
                r = false;
                errMsg = new ErrorMessage();
                errMsg.Detail = eX.ErrorDetail;
                errMsg.Message = eX.ErrorMessage;
            }
            return r;
        }

        /// <summary>
        /// Converts dAmount from the currency named by sCurrencyKey into its corporate currency
        /// equivalent; sEffectiveDateTime is passed through as a string without being parsed here.
        /// </summary>
        [WebMethod()]
        public Boolean GroupAccessCalculateCorporateCurrencyEquivalent(string sLoginString,
                                                                string sCurrencyKey,
                                                                double dAmount,
                                                                string sEffectiveDateTime,
                                                                ref double ReturnValue,
                                                                out ErrorMessage errMsg)
        {
            Boolean r = true;
            errMsg = null;
            try
            {
                AddressBookMaster oMaster = GetAddressBookMaster();
                GroupAccess groupAccess = oMaster.CreateGroupAccess(sLoginString);
                groupAccess.PopulateFieldLabels = false; // auto populate field labels not supported for interactive objects, set by default
                ReturnValue = groupAccess.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
            }
            catch (MxException eX)
            {
                r = false;
                errMsg = new ErrorMessage();
                errMsg.Detail = eX.ErrorDetail;
                errMsg.Message = eX.ErrorMessage;
            }
            return r;
        }

        /// <summary>
        /// Only success or failure comes back to the caller. The culture is set on an access object
        /// that lives in a local variable and is not kept after this call returns.
        /// </summary>
        [WebMethod()]
        public Boolean ActionPlanAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
        {
            Boolean r = true;
            errMsg = null;
            try
            {
                AddressBookMaster oMaster = GetAddressBookMaster();
                ActionPlanAccess actionPlanAccess = oMaster.CreateActionPlanAccess(sLoginString);
                actionPlanAccess.PopulateFieldLabels = false; // auto populate field labels not supported for interactive objects, set by default
                actionPlanAccess.SetObjectCulture(sCultureString);
            }
            catch (MxException eX)
            {
                r = false;
                errMsg = new ErrorMessage();
                errMsg.Detail = eX.ErrorDetail;
                errMsg.Message = eX.ErrorMessage;
            }
            return r;
        }
    }

