using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

/// <summary>
/// ValrariaWebServiceData provides the web methods for accessing data through a login session.
/// </summary>
public partial class ValrariaWebServiceData : WebService
{
    /// <summary>
    /// Checks the login session and returns the name of the database server that the login session is connected to.
    /// Use this method as a login check method to verify that the login string is valid.
    /// </summary>
    /// <param name="sLoginString">Login session identifier created by ValrariaWebServiceAccess.UserAccessLogin
    /// <POST HREF="AdvRef/webservices/data/connectioninformation/classes/UserAccess.htm#LoginString">LoginString</POST>
    /// </param>
    /// <param name="ReturnValue">the value returned by this method call</param>
    /// <param name="errMsg">Returning Parm - Populated only when the return value of the function is false</param>
    /// <returns>True: Successful
    /// False: Unsuccessful, see the errMsg argument for the returned error message</returns>
    /// <seealso cref="UserAccess.GetLoggedInDbServer">UserAccess.GetLoggedInDbServer</seealso>
    [WebMethod]
    public bool UserAccessGetLoggedInDbServer
    (
		    string sLoginString,
		    ref string ReturnValue,
		    out ErrorMessage errMsg)		
    {
        // set the return value to true and will be set to 
        // false if there any exceptions.
        bool returnValue = true;
        // errMsg is an out parameter, so it must be assigned on every path. It stays null when the
        // call succeeds.
        errMsg = null;

        // Only MxException is turned into a false result with errMsg. Any other exception is not
        // caught here and leaves the method.
        try
        {
            //
            // Get the AddressBookMaster class
            //
			Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            
            //
            // Create the UserAccess class
            //
			Valraria.Data.UserAccess userAccess = addressBookMaster.CreateUserAccess(sLoginString);
            userAccess.PopulateFieldLabels = false;
            
            // ReturnValue is a ref parameter. If an MxException is raised before this assignment,
            // the caller gets back the value it sent in.
            ReturnValue = userAccess.GetLoggedInDbServer();

        }
        catch (Valraria.Data.MxException mxException)
        {
            returnValue = false;
            // A new ErrorMessage is built only here, so a non-null errMsg always goes with a false
            // return.
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }

        // The result is true unless the catch block ran.
        return (returnValue);
    }
    
    
    /// <summary>
    /// Check the logged in session and returns the list of groups for the 
    /// logged-in user.
    /// </summary>
    ///
    /// <param name="sLoginString">Login session identifier created by ValrariaWebServiceAccess.UserAccessLogin
    ///     <POST HREF="AdvRef/webservices/data/connectioninformation/classes/UserAccess.htm#LoginString">LoginString</POST>
    /// </param>
    /// <param name="ReturnValue">the value returned by this method call</param>
    /// <param name="errMsg">
    ///     Returning Parm - Populated only when the return value of the function is false
    /// </param>
    ///
    /// <returns>
    ///     True: Successful
    ///     False: Unsuccessful, see the errMsg argument for the returned error message
    /// </returns>
    /// <seealso cref="OpportunityAccess.GetGroupListForLoggedInUser">OpportunityAccess.GetGroupListForLoggedInUser</seealso>
    [WebMethod]
    public bool OpportunityAccessGetGroupListForLoggedInUser
    (
		        string sLoginString,
		        ref Group[] ReturnValue,
		        out ErrorMessage errMsg
    )
    {
        // set the return value to true and will be set to 
        // false if there any exceptions.
        bool returnValue = true;
        // Must be assigned on every path because it is an out parameter. It stays null when the
        // call succeeds.
        errMsg = null;
     

        // Only MxException is reported through errMsg. Other exceptions leave the method uncaught.
        try
        {
			//
            // Get the AddressBookMaster class
            //
			Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();

            //
            // Create the OpportunityAccess class
            //
            Valraria.Data.OpportunityAccess opportunityAccess = addressBookMaster.CreateOpportunityAccess(sLoginString);
            opportunityAccess.PopulateFieldLabels = false;
            
            // Get the group list available to the logged in user.
            Valraria.Data.GroupList groupList =  opportunityAccess.GetGroupListForLoggedInUser(sLoginString);
            // The array is sized from Count, so an empty group list gives a zero-length array, not
            // null. ReturnValue is set here, before the copy loop, so an MxException raised during
            // the loop returns false with a partly filled array.
            ReturnValue = new Group[groupList.Count];

            for (int p = 0; p < groupList.Count; p++)
            {
                // Array elements start as null, so each Group has to be created before its members
                // are set. The copies below dereference InternalGroupId, Name and Id at once, so a
                // new Group must already hold non-null instances of them.
                ReturnValue[p] = new Group();
                // Each Valraria.Data group is copied member by member into the service's own
                // Group type. InternalGroupId, Name and Id each get the same fifteen properties. A
                // property added to one block needs adding to the other two.
                ReturnValue[p].InternalGroupId.MustBeUserOrGroupKey = groupList[p].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[p].InternalGroupId.MustBeUserKey = groupList[p].InternalGroupId.MustBeUserKey;
                ReturnValue[p].InternalGroupId.MaximumCharacters = groupList[p].InternalGroupId.MaximumCharacters;
                ReturnValue[p].InternalGroupId.MinimumCharacters = groupList[p].InternalGroupId.MinimumCharacters;
                ReturnValue[p].InternalGroupId.Value = groupList[p].InternalGroupId.Value;
                ReturnValue[p].InternalGroupId.Key = groupList[p].InternalGroupId.Key;
                ReturnValue[p].InternalGroupId.OptionListDefined = groupList[p].InternalGroupId.OptionListDefined;
                ReturnValue[p].InternalGroupId.OptionListExclusive = groupList[p].InternalGroupId.OptionListExclusive;
                ReturnValue[p].InternalGroupId.Mandatory = groupList[p].InternalGroupId.Mandatory;
                ReturnValue[p].InternalGroupId.OptionListId = groupList[p].InternalGroupId.OptionListId;
                ReturnValue[p].InternalGroupId.ResourceId = groupList[p].InternalGroupId.ResourceId;
                ReturnValue[p].InternalGroupId.Modifiable = groupList[p].InternalGroupId.Modifiable;
                ReturnValue[p].InternalGroupId.FieldLabel = groupList[p].InternalGroupId.FieldLabel;
                ReturnValue[p].InternalGroupId.FieldName = groupList[p].InternalGroupId.FieldName;
                ReturnValue[p].InternalGroupId.Tag = groupList[p].InternalGroupId.Tag;
                ReturnValue[p].Name.MustBeUserOrGroupKey = groupList[p].Name.MustBeUserOrGroupKey;
                ReturnValue[p].Name.MustBeUserKey = groupList[p].Name.MustBeUserKey;
                ReturnValue[p].Name.MaximumCharacters = groupList[p].Name.MaximumCharacters;
                ReturnValue[p].Name.MinimumCharacters = groupList[p].Name.MinimumCharacters;
                ReturnValue[p].Name.Value = groupList[p].Name.Value;
                ReturnValue[p].Name.Key = groupList[p].Name.Key;
                ReturnValue[p].Name.OptionListDefined = groupList[p].Name.OptionListDefined;
                ReturnValue[p].Name.OptionListExclusive = groupList[p].Name.OptionListExclusive;
                ReturnValue[p].Name.Mandatory = groupList[p].Name.Mandatory;
                ReturnValue[p].Name.OptionListId = groupList[p].Name.OptionListId;
                ReturnValue[p].Name.ResourceId = groupList[p].Name.ResourceId;
                ReturnValue[p].Name.Modifiable = groupList[p].Name.Modifiable;
                ReturnValue[p].Name.FieldLabel = groupList[p].Name.FieldLabel;
                ReturnValue[p].Name.FieldName = groupList[p].Name.FieldName;
                ReturnValue[p].Name.Tag = groupList[p].Name.Tag;
                ReturnValue[p].Id.MustBeUserOrGroupKey = groupList[p].Id.MustBeUserOrGroupKey;
                ReturnValue[p].Id.MustBeUserKey = groupList[p].Id.MustBeUserKey;
                ReturnValue[p].Id.MaximumCharacters = groupList[p].Id.MaximumCharacters;
                ReturnValue[p].Id.MinimumCharacters = groupList[p].Id.MinimumCharacters;
                ReturnValue[p].Id.Value = groupList[p].Id.Value;
                ReturnValue[p].Id.Key = groupList[p].Id.Key;
                ReturnValue[p].Id.OptionListDefined = groupList[p].Id.OptionListDefined;
                ReturnValue[p].Id.OptionListExclusive = groupList[p].Id.OptionListExclusive;
                ReturnValue[p].Id.Mandatory = groupList[p].Id.Mandatory;
                ReturnValue[p].Id.OptionListId = groupList[p].Id.OptionListId;
                ReturnValue[p].Id.ResourceId = groupList[p].Id.ResourceId;
                ReturnValue[p].Id.Modifiable = groupList[p].Id.Modifiable;
                ReturnValue[p].Id.FieldLabel = groupList[p].Id.FieldLabel;
                ReturnValue[p].Id.FieldName = groupList[p].Id.FieldName;
                ReturnValue[p].Id.Tag = groupList[p].Id.Tag;
                // The group-level Key is copied separately from the Key inside each of the three
                // fields.
                ReturnValue[p].Key = groupList[p].Key;
       
            }

        } catch (Valraria.Data.MxException mxException)
        {
            // Any result already placed in ReturnValue is left as it is. Only the flag and errMsg
            // report the failure.
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        
        return (returnValue);
    }
}
