#region Using directives


using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;  
using Valraria.Data;  
using System.Web.Services;  
#endregion

/// <summary>
/// Valraria Web Service Data Methods
/// </summary>

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns the database name of the AB that this user session connected to
    /// The method will return an error if the user is not logged in, or if 
    /// the login session has been closed (i.e. 30 min have elapsed since the user last
    /// performed a request).
    /// </summary>
    /// <param name="sLoginString">The login string of the current user</param>
    /// <param name="ReturnValue">The result database name</param>
    /// <returns>Succeed the return value is true, Fail the return value is false</returns>
    [WebMethod]
    public bool TaskAccessGetLoggedInDbServer(String sLoginString,
                                              ref String ReturnValue,
                                              out ErrorMessage errMsg)
    {

        // errMsg is an out parameter, so every path must assign it. It stays null whenever the
        // call succeeds, and callers can rely on that.
        const bool Succeed = true;
        const bool Fail = false;
        errMsg = null;
        // Only the catch below turns this to Fail, so any path that finishes normally reports
        // success.
        bool retResult = Succeed;

        try
        {
            // Creating the access object sits inside the try, so an MxException thrown while
            // creating it is reported through errMsg the same way as one from the read.
            AddressBookMaster AbMaster = GetAddressBookMaster();
            TaskAccess taskAccess = AbMaster.CreateTaskAccess(sLoginString);

            // Set before the read so that the read runs with it already off.
            taskAccess.PopulateFieldLabels = false;

            // ReturnValue is passed by ref and is only assigned once the read returns. On failure
            // the caller gets back whatever value it sent.
            ReturnValue = taskAccess.GetLoggedInDbServer();
        }
        catch (MxException mxExp)
        {
            // Only MxException is handled. Any other exception leaves the method without setting
            // errMsg or a result, and reaches the caller as a SOAP fault.
            retResult = Fail;
            errMsg = new ErrorMessage();

            errMsg.Detail = mxExp.ErrorDetail;
            errMsg.Message = mxExp.ErrorMessage;

        }

        return retResult;
    }

    /// <summary>
    /// Gets all users that can be sorted by a column.
    /// 
    /// The list includes all users, groups of users, and the "Everyone" group.
    /// </summary>
    /// <param name="sLoginString">The login string of the current user</param>
    /// <param name="ReturnValue">An ArrayList of all sortable users</param>
    /// <returns>Succeed the return value is true, Fail the return value is false</returns>
    [WebMethod]
    public bool ColumnSetupAccessGetSortedUserList(String sLoginString,
                                                   ref ArrayList ReturnValue,
                                                   out ErrorMessage errMsg)
    {

        const bool Succeed = true;
        const bool Fail = false;
        errMsg = null;
        bool retResult = Succeed;

        try
        {
            AddressBookMaster AbMaster = GetAddressBookMaster();
            ColumnSetupAccess columnSetupAccess = AbMaster.CreateColumnSetupAccess(sLoginString);

            columnSetupAccess.PopulateFieldLabels = false;

            // On failure this is never reached, so ReturnValue keeps the list the caller passed
            // in, which may be null.
            ReturnValue = columnSetupAccess.GetSortedUserList();
        }
        catch (MxException mxExp)
        {
            retResult = Fail;
            errMsg = new ErrorMessage();

            errMsg.Detail = mxExp.ErrorDetail;
            errMsg.Message = mxExp.ErrorMessage;

        }

        return retResult;
    }
    /// <summary>
    /// Returns a currency prefix given the key and language
    /// The method will return an error if the user is not logged in, or if 
    /// the login session has been closed (i.e. 30 min have elapsed since the user last
    /// performed a request).
    /// </summary>
    /// <param name="sLoginString">The login string of the current user</param>
    /// <param name="sCurrencyKey">The key of the currency for which to return the string</param>
    /// <param name="ReturnValue">The return string</param>
    /// <returns>Succeed the return value is true, Fail the return value is false</returns>
    [WebMethod]
    public bool OpportunityAccessReadCurrencyPrefix(String sLoginString,
                                             String sCurrencyKey,
                                             ref String ReturnValue,
                                             out ErrorMessage errMsg)
    {

        const bool Succeed = true;
        const bool Fail = false;
        errMsg = null;

        bool retResult = Succeed;
        try
        {
            AddressBookMaster AbMaster = GetAddressBookMaster();
            OpportunityAccess opportunityAccess = AbMaster.CreateOpportunityAccess(sLoginString);

            opportunityAccess.PopulateFieldLabels = false;

            // sCurrencyKey is passed on as given, and this method does no checks of its own.
            ReturnValue = opportunityAccess.ReadCurrencyPrefix(sCurrencyKey);
        }
        catch (MxException mxExp)
        {
            retResult = Fail;
            errMsg = new ErrorMessage();

            errMsg.Detail = mxExp.ErrorDetail;
            errMsg.Message = mxExp.ErrorMessage;

        }

        return retResult;
    }

    /// <summary>
    /// Deletes the specified key field list preset.
    /// </summary>
    /// <param name="sLoginString">The login string of the current user</param>
    /// <param name="sKeyFieldListKey">The key field list preset key</param>
    [WebMethod]
    public bool UdfAccessDeleteKeyFieldList(String sLoginString,
                                            String sKeyFieldListKey,
                                            out ErrorMessage errMsg)
    {

        const bool Succeed = true;
        const bool Fail = false;
        errMsg = null;
        bool retResult = Succeed;

        try
        {
            AddressBookMaster AbMaster = GetAddressBookMaster();
            UdfAccess UserDefinedAccessObject = AbMaster.CreateUdfAccess(sLoginString);

            UserDefinedAccessObject.PopulateFieldLabels = false;

            // There is no result value besides the bool. True only means DeleteKeyFieldList
            // returned without an MxException.
            UserDefinedAccessObject.DeleteKeyFieldList(sKeyFieldListKey);
        }
        catch (MxException mxExp)
        {
            retResult = Fail;
            errMsg = new ErrorMessage();

            errMsg.Detail = mxExp.ErrorDetail;
            errMsg.Message = mxExp.ErrorMessage;

        }

        return retResult;
    }

}
