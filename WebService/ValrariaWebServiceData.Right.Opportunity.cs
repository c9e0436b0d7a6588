/*
 * Exposes two web methods that each read one piece of data for the caller identified by a login
 * string. Both follow the same path: fetch the AddressBookMaster from GetAddressBookMaster, create
 * an access object from the login string, clear PopulateFieldLabels, call one read, and hand the
 * result back through a ref parameter. An MxException is turned into an ErrorMessage and a false
 * return, while other exception types leave the method uncaught. The stage list method also copies
 * each stage, field by field, into a newly built OpportunityStage array.
 */
using System;
using System.Web;
using System.Web.Caching;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Web.Services;
using System.Collections.Generic;
using System.Net.Mail;
using System.Xml.Serialization;
using Valraria.Data;

/// <summary>
/// Valraria HTTP Services
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    #region AddressBookMasterAccess Web Methods - Completed
    /// <summary>
    /// Returns the server/database specified in the login string.
    /// </summary>
    /// <param name="sLoginString">Login string consisting of Database Name, UserID, Password. This function returns the server/database that this login string points to.</param>
    /// <param name="ReturnValue">The server/database specified in the login string.</param>
    /// <param name="errMsg">Error information.</param>
    /// <returns>status of the operation call. False for failure, True for success.</returns>
    [WebMethod()]
    public bool RightAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Starts true, and only the MxException handler sets it to false, so reaching the return
        // without that exception means success.
        bool returnValue = true;
        // As an out parameter, errMsg must be assigned on every path, and null is what the caller
        // sees on success.
        errMsg = null;
        try
        {
            // A new access object is created from the login string on every call, so this method
            // keeps no state between requests.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            RightAccess rightAccess = addressBookMaster.CreateRightAccess(sLoginString);
            // The flag is set on the new access object before it is queried, so the setting is in
            // place when the read runs.
            rightAccess.PopulateFieldLabels = false;

            // ReturnValue is passed by ref, so if the read throws, the value the caller passed in
            // is left unchanged.
            ReturnValue = rightAccess.GetLoggedInDbServer();
        }
        catch (MxException ex)
        {
            returnValue = false;
            // The message and detail are copied from the exception, so the caller gets the failure
            // description even though the exception itself goes no further.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return returnValue;
    }
    /// <summary>
    /// Opportunity stage is the step of opportunity according to the sales process of the enterprise. Opportunity management happens at each stage.
    /// </summary>
    /// <param name="sLoginString">Login string consisting of Database Name, UserID, Password. Standard Login String yields all opportunity stages that the login user has access rights to.</param>
    /// <param name="ReturnValue">List of opportunity stages that the login user has rights to.</param>
    /// <param name="errMsg">Error information.</param>
    /// <returns>status of the operation call. False for failure, True for success.</returns>
    [WebMethod()]
    public bool OpportunityAccessReadOpportunityStageList(string sLoginString, ref OpportunityStage[] ReturnValue, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        // Same contract as the method above: null on success, filled only by the MxException
        // handler.
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            OpportunityAccess opportunityAccess = addressBookMaster.CreateOpportunityAccess(sLoginString);
            // Set before ReadOpportunityStageList so the read runs with the setting already in
            // place.
            opportunityAccess.PopulateFieldLabels = false;

            OpportunityStageList data = opportunityAccess.ReadOpportunityStageList();

            // The array is sized from data.Count, so an empty stage list yields a zero-length
            // array, not null. It is assigned before the loop, so a failure during copying would
            // leave a partly filled array with the caller.
            ReturnValue = new OpportunityStage[data.Count];
            for (int i = 0; i < data.Count; i++)
            {
                // Each field written below is a property of Name, From, To, Order or
                // IsSystemStage, so the OpportunityStage constructor must create those objects. A
                // null one would throw a NullReferenceException, which the MxException handler
                // does not catch.
                ReturnValue[i] = new OpportunityStage();
                // Name carries text-field metadata: character limits and user or group key
                // constraints, plus the value, key, option-list settings, label and tag.
                ReturnValue[i].Name.MustBeUserOrGroupKey = data[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = data[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = data[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = data[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = data[i].Name.Value;
                ReturnValue[i].Name.Key = data[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = data[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = data[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = data[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = data[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = data[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = data[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = data[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = data[i].Name.FieldName;
                ReturnValue[i].Name.Tag = data[i].Name.Tag;
                // From, To and Order are copied with the same shape: the value with its minimum
                // and maximum bounds in place of character limits, then the shared metadata.
                ReturnValue[i].From.Value = data[i].From.Value;
                ReturnValue[i].From.MaximumValue = data[i].From.MaximumValue;
                ReturnValue[i].From.MinimumValue = data[i].From.MinimumValue;
                ReturnValue[i].From.Key = data[i].From.Key;
                ReturnValue[i].From.OptionListDefined = data[i].From.OptionListDefined;
                ReturnValue[i].From.OptionListExclusive = data[i].From.OptionListExclusive;
                ReturnValue[i].From.Mandatory = data[i].From.Mandatory;
                ReturnValue[i].From.OptionListId = data[i].From.OptionListId;
                ReturnValue[i].From.ResourceId = data[i].From.ResourceId;
                ReturnValue[i].From.Modifiable = data[i].From.Modifiable;
                ReturnValue[i].From.FieldLabel = data[i].From.FieldLabel;
                ReturnValue[i].From.FieldName = data[i].From.FieldName;
                ReturnValue[i].From.Tag = data[i].From.Tag;
                ReturnValue[i].To.Value = data[i].To.Value;
                ReturnValue[i].To.MaximumValue = data[i].To.MaximumValue;
                ReturnValue[i].To.MinimumValue = data[i].To.MinimumValue;
                ReturnValue[i].To.Key = data[i].To.Key;
                ReturnValue[i].To.OptionListDefined = data[i].To.OptionListDefined;
                ReturnValue[i].To.OptionListExclusive = data[i].To.OptionListExclusive;
                ReturnValue[i].To.Mandatory = data[i].To.Mandatory;
                ReturnValue[i].To.OptionListId = data[i].To.OptionListId;
                ReturnValue[i].To.ResourceId = data[i].To.ResourceId;
                ReturnValue[i].To.Modifiable = data[i].To.Modifiable;
                ReturnValue[i].To.FieldLabel = data[i].To.FieldLabel;
                ReturnValue[i].To.FieldName = data[i].To.FieldName;
                ReturnValue[i].To.Tag = data[i].To.Tag;
                ReturnValue[i].Order.Value = data[i].Order.Value;
                ReturnValue[i].Order.MaximumValue = data[i].Order.MaximumValue;
                ReturnValue[i].Order.MinimumValue = data[i].Order.MinimumValue;
                ReturnValue[i].Order.Key = data[i].Order.Key;
                ReturnValue[i].Order.OptionListDefined = data[i].Order.OptionListDefined;
                ReturnValue[i].Order.OptionListExclusive = data[i].Order.OptionListExclusive;
                ReturnValue[i].Order.Mandatory = data[i].Order.Mandatory;
                ReturnValue[i].Order.OptionListId = data[i].Order.OptionListId;
                ReturnValue[i].Order.ResourceId = data[i].Order.ResourceId;
                ReturnValue[i].Order.Modifiable = data[i].Order.Modifiable;
                ReturnValue[i].Order.FieldLabel = data[i].Order.FieldLabel;
                ReturnValue[i].Order.FieldName = data[i].Order.FieldName;
                ReturnValue[i].Order.Tag = data[i].Order.Tag;
                // IsSystemStage copies only its value and the shared metadata, with no bounds or
                // character limits.
                ReturnValue[i].IsSystemStage.Value = data[i].IsSystemStage.Value;
                ReturnValue[i].IsSystemStage.Key = data[i].IsSystemStage.Key;
                ReturnValue[i].IsSystemStage.OptionListDefined = data[i].IsSystemStage.OptionListDefined;
                ReturnValue[i].IsSystemStage.OptionListExclusive = data[i].IsSystemStage.OptionListExclusive;
                ReturnValue[i].IsSystemStage.Mandatory = data[i].IsSystemStage.Mandatory;
                ReturnValue[i].IsSystemStage.OptionListId = data[i].IsSystemStage.OptionListId;
                ReturnValue[i].IsSystemStage.ResourceId = data[i].IsSystemStage.ResourceId;
                ReturnValue[i].IsSystemStage.Modifiable = data[i].IsSystemStage.Modifiable;
                ReturnValue[i].IsSystemStage.FieldLabel = data[i].IsSystemStage.FieldLabel;
                ReturnValue[i].IsSystemStage.FieldName = data[i].IsSystemStage.FieldName;
                ReturnValue[i].IsSystemStage.Tag = data[i].IsSystemStage.Tag;
                // IsOverlapping and the stage Key are plain values on the stage itself, so they
                // are assigned directly.
                ReturnValue[i].IsOverlapping = data[i].IsOverlapping;
                ReturnValue[i].Key = data[i].Key;
            }
        }
        catch (MxException ex)
        {
            // Error handling matches the first method, and any stages already copied stay in
            // ReturnValue alongside the false result.
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return returnValue;
    }
    #endregion
}
