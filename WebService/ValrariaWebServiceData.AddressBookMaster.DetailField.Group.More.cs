/*
 * Exposes a few Valraria.Data operations as SOAP web methods on the partial ValrariaWebServiceData
 * service. Each method follows the same path. It sets success to true and errMsg to null, runs one
 * operation, and returns success. Every method except the initialization call first builds an
 * access object from the address book master using the caller's login string. Only
 * Valraria.Data.MxException is caught; it turns into a false result plus an ErrorMessage holding
 * the exception's detail and message. Results go back through ref parameters, and the team list is
 * copied field by field into the service's own Team types.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.XPath;
using System.Xml.Serialization;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{      
    #region AddressBookMaster Public Interface Methods

    /// <summary>
    /// Passes the database connection details and reset credentials unchanged to the static
    /// InitializeAddressBookAuth. Unlike the other methods here, it needs no login string and no
    /// access object from the address book master.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterInitializeAddressBookAuth(
        string dsnName,
        string addrBookName,
        string dbName,
        string dbServer,
        string resetUser,
        string resetPwd,
        bool isPartialReset,
        out ErrorMessage errMsg)
    {
        // Stays true unless an MxException is caught. errMsg is set to null up front because an
        // out parameter must be assigned on every path before the method returns.
        bool success = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster.InitializeAddressBookAuth(
                dsnName,
                addrBookName,
                dbName,
                dbServer,
                resetUser,
                resetPwd,
                isPartialReset);
        }
        catch (Valraria.Data.MxException ex)
        {
            // Only MxException becomes a false result with an error message. An exception of any
            // other type is not caught here and leaves the method.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return success;
    }
    #endregion

    #region DetailFieldAccess Public Interface Methods

    /// <summary>
    /// Writes one detail field for the record named by sParentKey. The field id, value and
    /// separator are passed through without checks, so any validation happens inside
    /// DetailFieldAccess.SetFieldValue.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessSetFieldValue(
        string sLoginString,
        int iFieldId,
        string sParentKey,
        string value,
        string sSeparator,
        out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
            // A new access object is created from the login string on every call, so settings made
            // on it below apply to this call's object only.
            Valraria.Data.DetailFieldAccess detailFieldAccess = abm.CreateDetailFieldAccess(sLoginString);


            // Set before SetFieldValue runs, so the flag is already in effect for that call; every
            // access-based method here sets it to false the same way before its operation.
            detailFieldAccess.PopulateFieldLabels = false;


            detailFieldAccess.SetFieldValue(                    
                    iFieldId,
                    sParentKey,
                    value,
                    sSeparator);
        }
        catch (Valraria.Data.MxException ex)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return success;
    }
    #endregion

    #region GroupAccess Public Interface Methods

    /// <summary>
    /// The key comes back through the ref parameter ReturnValue, while the bool return value
    /// reports success.
    /// </summary>
    [WebMethod]
    public bool GroupAccessReadCorporateCurrencyKey(
        string sLoginString,
        ref string ReturnValue,
        out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
            Valraria.Data.GroupAccess groupAccess = abm.CreateGroupAccess(sLoginString);


            groupAccess.PopulateFieldLabels = false;

            // ReturnValue is assigned only after the read succeeds, so when an MxException is
            // thrown the caller's original string comes back unchanged.
            ReturnValue = groupAccess.ReadCorporateCurrencyKey();
        }
        catch (Valraria.Data.MxException ex)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return success;
    }
    #endregion

    #region TeamAccess Public Interface Methods

    /// <summary>
    /// Converts the Valraria.Data team list into the service's own Team array. SalesTeam and
    /// MarketingTeam entries are created as those derived service types, so the caller receives
    /// them as such.
    /// </summary>
    [WebMethod]
    public bool TeamAccessReadList(
        string sLoginString,
        ref Team[] ReturnValue,
        out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
            Valraria.Data.TeamAccess teamAccess = abm.CreateTeamAccess(sLoginString);


            teamAccess.PopulateFieldLabels = false;

            // If ReadList throws, ReturnValue still holds the caller's array. Once the next line
            // runs it is replaced, so an MxException thrown later in the loop would leave a partly
            // filled array behind.
            Valraria.Data.TeamList teamList = teamAccess.ReadList();
            // The result has the same length as the list, so index i of the result mirrors index i
            // of teamList. An empty list gives an empty array.
            ReturnValue = new Team[teamList.Count];

            for (int i = 0; i < teamList.Count; i++)
            {
                // A null entry stays null in the same slot instead of being skipped, which keeps
                // the result aligned with teamList by index.
                if (teamList[i] == null) 
                    ReturnValue[i] = null;
                    
                else if (teamList[i].GetType() == typeof(Valraria.Data.SalesTeam))
                {
                    // The branch is picked by exact runtime type with GetType() == typeof, not by
                    // is or as. An object whose type derives from SalesTeam but is not SalesTeam
                    // itself falls through to the plain Team branch below. The copies that follow
                    // assume the new SalesTeam already holds a non-null Name, since they write
                    // into its properties.
                    ReturnValue[i] = new SalesTeam();


                    (ReturnValue[i] as SalesTeam).Name.MustBeUserOrGroupKey = (teamList[i] as Valraria.Data.SalesTeam).Name.MustBeUserOrGroupKey;
                    (ReturnValue[i] as SalesTeam).Name.MustBeUserKey = (teamList[i] as Valraria.Data.SalesTeam).Name.MustBeUserKey;
                    (ReturnValue[i] as SalesTeam).Name.MaximumCharacters = (teamList[i] as Valraria.Data.SalesTeam).Name.MaximumCharacters;
                    (ReturnValue[i] as SalesTeam).Name.MinimumCharacters = (teamList[i] as Valraria.Data.SalesTeam).Name.MinimumCharacters;
                    (ReturnValue[i] as SalesTeam).Name.Value = (teamList[i] as Valraria.Data.SalesTeam).Name.Value;
                    (ReturnValue[i] as SalesTeam).Name.Key = (teamList[i] as Valraria.Data.SalesTeam).Name.Key;
                    (ReturnValue[i] as SalesTeam).Name.OptionListDefined = (teamList[i] as Valraria.Data.SalesTeam).Name.OptionListDefined;
                    (ReturnValue[i] as SalesTeam).Name.OptionListExclusive = (teamList[i] as Valraria.Data.SalesTeam).Name.OptionListExclusive;
                    (ReturnValue[i] as SalesTeam).Name.Mandatory = (teamList[i] as Valraria.Data.SalesTeam).Name.Mandatory;
                    (ReturnValue[i] as SalesTeam).Name.OptionListId = (teamList[i] as Valraria.Data.SalesTeam).Name.OptionListId;
                    (ReturnValue[i] as SalesTeam).Name.ResourceId = (teamList[i] as Valraria.Data.SalesTeam).Name.ResourceId;
                    (ReturnValue[i] as SalesTeam).Name.Modifiable = (teamList[i] as Valraria.Data.SalesTeam).Name.Modifiable;
                    (ReturnValue[i] as SalesTeam).Name.FieldLabel = (teamList[i] as Valraria.Data.SalesTeam).Name.FieldLabel;
                    (ReturnValue[i] as SalesTeam).Name.FieldName = (teamList[i] as Valraria.Data.SalesTeam).Name.FieldName;
                    (ReturnValue[i] as SalesTeam).Name.Tag = (teamList[i] as Valraria.Data.SalesTeam).Name.Tag;
                    (ReturnValue[i] as SalesTeam).Type = (teamList[i] as Valraria.Data.SalesTeam).Type;
                    (ReturnValue[i] as SalesTeam).TeamId = (teamList[i] as Valraria.Data.SalesTeam).TeamId;
                    (ReturnValue[i] as SalesTeam).Key = (teamList[i] as Valraria.Data.SalesTeam).Key;
                }           
                else if (teamList[i].GetType() == typeof(Valraria.Data.MarketingTeam))
                {
                    // Mirrors the SalesTeam branch property for property. A property added to Name
                    // must be copied in all three branches, or it keeps whatever value the
                    // constructor gave it.
                    ReturnValue[i] = new MarketingTeam();


                    (ReturnValue[i] as MarketingTeam).Name.MustBeUserOrGroupKey = (teamList[i] as Valraria.Data.MarketingTeam).Name.MustBeUserOrGroupKey;
                    (ReturnValue[i] as MarketingTeam).Name.MustBeUserKey = (teamList[i] as Valraria.Data.MarketingTeam).Name.MustBeUserKey;
                    (ReturnValue[i] as MarketingTeam).Name.MaximumCharacters = (teamList[i] as Valraria.Data.MarketingTeam).Name.MaximumCharacters;
                    (ReturnValue[i] as MarketingTeam).Name.MinimumCharacters = (teamList[i] as Valraria.Data.MarketingTeam).Name.MinimumCharacters;
                    (ReturnValue[i] as MarketingTeam).Name.Value = (teamList[i] as Valraria.Data.MarketingTeam).Name.Value;
                    (ReturnValue[i] as MarketingTeam).Name.Key = (teamList[i] as Valraria.Data.MarketingTeam).Name.Key;
                    (ReturnValue[i] as MarketingTeam).Name.OptionListDefined = (teamList[i] as Valraria.Data.MarketingTeam).Name.OptionListDefined;
                    (ReturnValue[i] as MarketingTeam).Name.OptionListExclusive = (teamList[i] as Valraria.Data.MarketingTeam).Name.OptionListExclusive;
                    (ReturnValue[i] as MarketingTeam).Name.Mandatory = (teamList[i] as Valraria.Data.MarketingTeam).Name.Mandatory;
                    (ReturnValue[i] as MarketingTeam).Name.OptionListId = (teamList[i] as Valraria.Data.MarketingTeam).Name.OptionListId;
                    (ReturnValue[i] as MarketingTeam).Name.ResourceId = (teamList[i] as Valraria.Data.MarketingTeam).Name.ResourceId;
                    (ReturnValue[i] as MarketingTeam).Name.Modifiable = (teamList[i] as Valraria.Data.MarketingTeam).Name.Modifiable;
                    (ReturnValue[i] as MarketingTeam).Name.FieldLabel = (teamList[i] as Valraria.Data.MarketingTeam).Name.FieldLabel;
                    (ReturnValue[i] as MarketingTeam).Name.FieldName = (teamList[i] as Valraria.Data.MarketingTeam).Name.FieldName;
                    (ReturnValue[i] as MarketingTeam).Name.Tag = (teamList[i] as Valraria.Data.MarketingTeam).Name.Tag;
                    (ReturnValue[i] as MarketingTeam).Type = (teamList[i] as Valraria.Data.MarketingTeam).Type;
                    (ReturnValue[i] as MarketingTeam).TeamId = (teamList[i] as Valraria.Data.MarketingTeam).TeamId;
                    (ReturnValue[i] as MarketingTeam).Key = (teamList[i] as Valraria.Data.MarketingTeam).Key;
                }           
                else
                {
                    // Reached for any other runtime type. The entry is sent as a plain Team, so
                    // only Name, TeamId, Type and Key are carried over.
                    ReturnValue[i] = new Team();


                    ReturnValue[i].Name.MustBeUserOrGroupKey = teamList[i].Name.MustBeUserOrGroupKey;
                    ReturnValue[i].Name.MustBeUserKey = teamList[i].Name.MustBeUserKey;
                    ReturnValue[i].Name.MaximumCharacters = teamList[i].Name.MaximumCharacters;
                    ReturnValue[i].Name.MinimumCharacters = teamList[i].Name.MinimumCharacters;
                    ReturnValue[i].Name.Value = teamList[i].Name.Value;
                    ReturnValue[i].Name.Key = teamList[i].Name.Key;
                    ReturnValue[i].Name.OptionListDefined = teamList[i].Name.OptionListDefined;
                    ReturnValue[i].Name.OptionListExclusive = teamList[i].Name.OptionListExclusive;
                    ReturnValue[i].Name.Mandatory = teamList[i].Name.Mandatory;
                    ReturnValue[i].Name.OptionListId = teamList[i].Name.OptionListId;
                    ReturnValue[i].Name.ResourceId = teamList[i].Name.ResourceId;
                    ReturnValue[i].Name.Modifiable = teamList[i].Name.Modifiable;
                    ReturnValue[i].Name.FieldLabel = teamList[i].Name.FieldLabel;
                    ReturnValue[i].Name.FieldName = teamList[i].Name.FieldName;
                    ReturnValue[i].Name.Tag = teamList[i].Name.Tag;
                    ReturnValue[i].TeamId = teamList[i].TeamId;
                    ReturnValue[i].Type = teamList[i].Type;
                    ReturnValue[i].Key = teamList[i].Key;
                }    
            }
        }
        catch (Valraria.Data.MxException ex)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return success;
    }
    #endregion

    #region OpportunityAccess Public Interface Methods

    /// <summary>
    /// Sets the culture on the opportunity access object built for this request; the culture string
    /// goes to SetObjectCulture unchanged.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessSetObjectCulture(
        string sLoginString,
        string sCultureString,
        out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
            Valraria.Data.OpportunityAccess opportunityAccess = abm.CreateOpportunityAccess(sLoginString);


            opportunityAccess.PopulateFieldLabels = false;
            opportunityAccess.SetObjectCulture(sCultureString);
        }
        catch (Valraria.Data.MxException ex)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return success;
    }
    #endregion
}
