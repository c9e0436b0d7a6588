using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.XPath;
using System.Xml.Serialization;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{      
    #region AddressBookMaster Public Interface Methods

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
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return success;
    }
    #endregion

    #region DetailFieldAccess Public Interface Methods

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
            Valraria.Data.DetailFieldAccess detailFieldAccess = abm.CreateDetailFieldAccess(sLoginString);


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

            Valraria.Data.TeamList tmp = teamAccess.ReadList();
            ReturnValue = new Team[tmp.Count];

            for (int i = 0; i < tmp.Count; i++)
            {
                if (tmp[i] == null) 
                    ReturnValue[i] = null;
                    
                else if (tmp[i].GetType() == typeof(Valraria.Data.SalesTeam))
                {
                    ReturnValue[i] = new SalesTeam();


                    (ReturnValue[i] as SalesTeam).Name.MustBeUserOrGroupKey = (tmp[i] as Valraria.Data.SalesTeam).Name.MustBeUserOrGroupKey;
                    (ReturnValue[i] as SalesTeam).Name.MustBeUserKey = (tmp[i] as Valraria.Data.SalesTeam).Name.MustBeUserKey;
                    (ReturnValue[i] as SalesTeam).Name.MaximumCharacters = (tmp[i] as Valraria.Data.SalesTeam).Name.MaximumCharacters;
                    (ReturnValue[i] as SalesTeam).Name.MinimumCharacters = (tmp[i] as Valraria.Data.SalesTeam).Name.MinimumCharacters;
                    (ReturnValue[i] as SalesTeam).Name.Value = (tmp[i] as Valraria.Data.SalesTeam).Name.Value;
                    (ReturnValue[i] as SalesTeam).Name.Key = (tmp[i] as Valraria.Data.SalesTeam).Name.Key;
                    (ReturnValue[i] as SalesTeam).Name.OptionListDefined = (tmp[i] as Valraria.Data.SalesTeam).Name.OptionListDefined;
                    (ReturnValue[i] as SalesTeam).Name.OptionListExclusive = (tmp[i] as Valraria.Data.SalesTeam).Name.OptionListExclusive;
                    (ReturnValue[i] as SalesTeam).Name.Mandatory = (tmp[i] as Valraria.Data.SalesTeam).Name.Mandatory;
                    (ReturnValue[i] as SalesTeam).Name.OptionListId = (tmp[i] as Valraria.Data.SalesTeam).Name.OptionListId;
                    (ReturnValue[i] as SalesTeam).Name.ResourceId = (tmp[i] as Valraria.Data.SalesTeam).Name.ResourceId;
                    (ReturnValue[i] as SalesTeam).Name.Modifiable = (tmp[i] as Valraria.Data.SalesTeam).Name.Modifiable;
                    (ReturnValue[i] as SalesTeam).Name.FieldLabel = (tmp[i] as Valraria.Data.SalesTeam).Name.FieldLabel;
                    (ReturnValue[i] as SalesTeam).Name.FieldName = (tmp[i] as Valraria.Data.SalesTeam).Name.FieldName;
                    (ReturnValue[i] as SalesTeam).Name.Tag = (tmp[i] as Valraria.Data.SalesTeam).Name.Tag;
                    (ReturnValue[i] as SalesTeam).Type = (tmp[i] as Valraria.Data.SalesTeam).Type;
                    (ReturnValue[i] as SalesTeam).TeamId = (tmp[i] as Valraria.Data.SalesTeam).TeamId;
                    (ReturnValue[i] as SalesTeam).Key = (tmp[i] as Valraria.Data.SalesTeam).Key;
                }           
                else if (tmp[i].GetType() == typeof(Valraria.Data.MarketingTeam))
                {
                    ReturnValue[i] = new MarketingTeam();


                    (ReturnValue[i] as MarketingTeam).Name.MustBeUserOrGroupKey = (tmp[i] as Valraria.Data.MarketingTeam).Name.MustBeUserOrGroupKey;
                    (ReturnValue[i] as MarketingTeam).Name.MustBeUserKey = (tmp[i] as Valraria.Data.MarketingTeam).Name.MustBeUserKey;
                    (ReturnValue[i] as MarketingTeam).Name.MaximumCharacters = (tmp[i] as Valraria.Data.MarketingTeam).Name.MaximumCharacters;
                    (ReturnValue[i] as MarketingTeam).Name.MinimumCharacters = (tmp[i] as Valraria.Data.MarketingTeam).Name.MinimumCharacters;
                    (ReturnValue[i] as MarketingTeam).Name.Value = (tmp[i] as Valraria.Data.MarketingTeam).Name.Value;
                    (ReturnValue[i] as MarketingTeam).Name.Key = (tmp[i] as Valraria.Data.MarketingTeam).Name.Key;
                    (ReturnValue[i] as MarketingTeam).Name.OptionListDefined = (tmp[i] as Valraria.Data.MarketingTeam).Name.OptionListDefined;
                    (ReturnValue[i] as MarketingTeam).Name.OptionListExclusive = (tmp[i] as Valraria.Data.MarketingTeam).Name.OptionListExclusive;
                    (ReturnValue[i] as MarketingTeam).Name.Mandatory = (tmp[i] as Valraria.Data.MarketingTeam).Name.Mandatory;
                    (ReturnValue[i] as MarketingTeam).Name.OptionListId = (tmp[i] as Valraria.Data.MarketingTeam).Name.OptionListId;
                    (ReturnValue[i] as MarketingTeam).Name.ResourceId = (tmp[i] as Valraria.Data.MarketingTeam).Name.ResourceId;
                    (ReturnValue[i] as MarketingTeam).Name.Modifiable = (tmp[i] as Valraria.Data.MarketingTeam).Name.Modifiable;
                    (ReturnValue[i] as MarketingTeam).Name.FieldLabel = (tmp[i] as Valraria.Data.MarketingTeam).Name.FieldLabel;
                    (ReturnValue[i] as MarketingTeam).Name.FieldName = (tmp[i] as Valraria.Data.MarketingTeam).Name.FieldName;
                    (ReturnValue[i] as MarketingTeam).Name.Tag = (tmp[i] as Valraria.Data.MarketingTeam).Name.Tag;
                    (ReturnValue[i] as MarketingTeam).Type = (tmp[i] as Valraria.Data.MarketingTeam).Type;
                    (ReturnValue[i] as MarketingTeam).TeamId = (tmp[i] as Valraria.Data.MarketingTeam).TeamId;
                    (ReturnValue[i] as MarketingTeam).Key = (tmp[i] as Valraria.Data.MarketingTeam).Key;
                }           
                else
                {
                    ReturnValue[i] = new Team();


                    ReturnValue[i].Name.MustBeUserOrGroupKey = tmp[i].Name.MustBeUserOrGroupKey;
                    ReturnValue[i].Name.MustBeUserKey = tmp[i].Name.MustBeUserKey;
                    ReturnValue[i].Name.MaximumCharacters = tmp[i].Name.MaximumCharacters;
                    ReturnValue[i].Name.MinimumCharacters = tmp[i].Name.MinimumCharacters;
                    ReturnValue[i].Name.Value = tmp[i].Name.Value;
                    ReturnValue[i].Name.Key = tmp[i].Name.Key;
                    ReturnValue[i].Name.OptionListDefined = tmp[i].Name.OptionListDefined;
                    ReturnValue[i].Name.OptionListExclusive = tmp[i].Name.OptionListExclusive;
                    ReturnValue[i].Name.Mandatory = tmp[i].Name.Mandatory;
                    ReturnValue[i].Name.OptionListId = tmp[i].Name.OptionListId;
                    ReturnValue[i].Name.ResourceId = tmp[i].Name.ResourceId;
                    ReturnValue[i].Name.Modifiable = tmp[i].Name.Modifiable;
                    ReturnValue[i].Name.FieldLabel = tmp[i].Name.FieldLabel;
                    ReturnValue[i].Name.FieldName = tmp[i].Name.FieldName;
                    ReturnValue[i].Name.Tag = tmp[i].Name.Tag;
                    ReturnValue[i].TeamId = tmp[i].TeamId;
                    ReturnValue[i].Type = tmp[i].Type;
                    ReturnValue[i].Key = tmp[i].Key;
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
