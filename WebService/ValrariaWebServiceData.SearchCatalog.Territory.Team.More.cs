/*
 * Exposes Valraria.Data operations as web methods, each built on one pattern. The method obtains
 * an AddressBookMaster from GetAddressBookMaster and creates an access object bound to the
 * caller's login string. It switches that object's field label population off, makes one data
 * call, and copies the result into the service's own types through the ref ReturnValue parameter.
 * The bool return is the success flag. Only MxException is caught and turned into an ErrorMessage,
 * so any other exception leaves the method unhandled.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    /// <summary>
    /// Returns, through ReturnValue, the key that the search catalog access object reports for the
    /// user bound to sLoginString.
    /// </summary>
    [WebMethod]
    public bool SearchCatalogAccessGetLoggedInUserKey(
        string sLoginString,
        ref string ReturnValue,
        out ErrorMessage errMsg)
    {
        // Starts true and is cleared only in the catch block, so a call that returns normally
        // reports success even when ReturnValue is null or empty.
        bool isMethodCallSucceed = true;
        // errMsg is an out parameter and must be assigned on every path; null here tells the
        // caller there was no error.
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            SearchCatalogAccess searchCatalogAccess = addressBookMaster.CreateSearchCatalogAccess(sLoginString);
            // Set on the freshly created access object before its data call, as every method in
            // this class does with its access object.
            searchCatalogAccess.PopulateFieldLabels = false;

            // ReturnValue is ref, so if GetLoggedInUserKey throws, the value the caller sent in is
            // left unchanged.
            ReturnValue = searchCatalogAccess.GetLoggedInUserKey( );
        }
        catch (MxException mex)
        {
            isMethodCallSucceed = false;
            errMsg = new ErrorMessage();
            // Both the detail and the message come from the MxException, and the caller sees them
            // only when the method returns false.
            errMsg.Detail = mex.ErrorDetail;
            errMsg.Message = mex.ErrorMessage;
        }

        return isMethodCallSucceed;
    }
    /// <summary>
    /// Reads the currency prefix for sCurrencyKey and returns it as a string through ReturnValue.
    /// </summary>
    [WebMethod]
    public bool TerritoryAccessReadCurrencyPrefix(
        string sLoginString,
        string sCurrencyKey,
        ref string ReturnValue,
        out ErrorMessage errMsg)
    {
        bool isMethodCallSucceed = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            TerritoryAccess territoryAccess = addressBookMaster.CreateTerritoryAccess(sLoginString);
            territoryAccess.PopulateFieldLabels = false;

            // The key is forwarded without any check here, so an empty or unknown key is handled,
            // or rejected with an MxException, by ReadCurrencyPrefix.
            ReturnValue = territoryAccess.ReadCurrencyPrefix(sCurrencyKey);
        }
        catch (MxException mex)
        {
            isMethodCallSucceed = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mex.ErrorDetail;
            errMsg.Message = mex.ErrorMessage;
        }

        return isMethodCallSucceed;
    }

    /// <summary>
    /// Adds a user to a team and returns the created member converted to the service's TeamMember
    /// type. Role and right travel as ref parameters.
    /// </summary>
    [WebMethod]
    public bool TeamAccessAddTeamMember(
        string sLoginString,
        string teamKey,
        string userKey,
        string userName,
        ref TeamMemberRoles role,
        ref TeamMemberRights right,
        ref TeamMember ReturnValue,
        out ErrorMessage errMsg)
    {
        bool isMethodCallSucceed = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            TeamAccess teamAccess = addressBookMaster.CreateTeamAccess(sLoginString);
            teamAccess.PopulateFieldLabels = false;

            // The service's TeamMemberRoles and TeamMemberRights are the Valraria.Data enums
            // themselves, so role and right pass through unchanged.
            Valraria.Data.TeamMemberRoles tempRole = role;
            Valraria.Data.TeamMemberRights tempRight = right;

            Valraria.Data.TeamMember member = teamAccess.AddTeamMember(teamKey, userKey, userName, tempRole, tempRight);
            // AddTeamMember receives tempRole and tempRight by value, so these lines send back
            // exactly the role and right the caller passed in.
            role = tempRole;
            right = tempRight;

            // The service's own TeamMember type is distinct from Valraria.Data.TeamMember, so
            // each field is copied across one by one. Any field added to either type must also be
            // added here.
            ReturnValue = new TeamMember();
            ReturnValue.MemberRight = member.MemberRight;
            ReturnValue.MemberRole = member.MemberRole;
            ReturnValue.UserName = member.UserName;
            ReturnValue.User = member.User;
            ReturnValue.Team = member.Team;
            ReturnValue.Key = member.Key;
        }
        catch (MxException mex)
        {
            isMethodCallSucceed = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mex.ErrorDetail;
            errMsg.Message = mex.ErrorMessage;
        }

        return isMethodCallSucceed;
    }

    /// <summary>
    /// Lists library opportunity strategies as Option entries. Both flags are forwarded unchanged,
    /// so any filtering they select is done by ReadLibraryOpportunityStrategyList.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessReadLibraryOpportunityStrategyList(           
        string sLoginString, 
        bool bWithSteps,
        bool bWithoutSteps,
        ref Option[] ReturnValue,
        out ErrorMessage errMsg)
    {
        bool isMethodCallSucceed = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            OpportunityAccess opportunityAccess = addressBookMaster.CreateOpportunityAccess(sLoginString);
            opportunityAccess.PopulateFieldLabels = false;

            Valraria.Data.OptionList opList = opportunityAccess.ReadLibraryOpportunityStrategyList(bWithSteps, bWithoutSteps);
            // The array is sized from the list count, so an empty list gives a zero-length array
            // rather than null. For example, three options fill indices 0 to 2.
            ReturnValue = new Option[opList.Count];
            for (int i=0;i<opList.Count;i++)
            {
                // Each slot needs its own new Option before its fields can be set. The seven
                // fields are copied one by one because the service's Option is a separate type
                // from the Valraria.Data option items.
                ReturnValue[i] = new Option();
                ReturnValue[i].Inactive = opList[i].Inactive;
                ReturnValue[i].AlternateSortValue = opList[i].AlternateSortValue;
                ReturnValue[i].FieldValue = opList[i].FieldValue;
                ReturnValue[i].DisplayValue = opList[i].DisplayValue;
                ReturnValue[i].InternalOptionListId = opList[i].InternalOptionListId;
                ReturnValue[i].OptionListId = opList[i].OptionListId;
                ReturnValue[i].Key = opList[i].Key;
            }
        }
        catch (MxException mex)
        {
            isMethodCallSucceed = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mex.ErrorDetail;
            errMsg.Message = mex.ErrorMessage;
        }

        return isMethodCallSucceed;
    }

    /// <summary>
    /// Lists users for the given sales team key as Option entries. The copy loop matches the
    /// strategy list method field for field.
    /// </summary>
    [WebMethod]
	public bool OpportunityAccessReadUserList(
        string sLoginString, 
        string sSalesTeamKey,
        ref Option[] ReturnValue,
        out ErrorMessage errMsg)
    {
        bool isMethodCallSucceed = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            OpportunityAccess opportunityAccess = addressBookMaster.CreateOpportunityAccess(sLoginString);
            opportunityAccess.PopulateFieldLabels = false;

            Valraria.Data.OptionList opList = opportunityAccess.ReadUserList(sSalesTeamKey);
            // A zero count yields an empty array; opList itself must not be null, or reading Count
            // throws before the catch could help, since only MxException is caught.
            ReturnValue = new Option[opList.Count];
            for (int i=0;i<opList.Count;i++)
            {
                ReturnValue[i] = new Option();
                ReturnValue[i].Inactive = opList[i].Inactive;
                ReturnValue[i].AlternateSortValue = opList[i].AlternateSortValue;
                ReturnValue[i].FieldValue = opList[i].FieldValue;
                ReturnValue[i].DisplayValue = opList[i].DisplayValue;
                ReturnValue[i].InternalOptionListId = opList[i].InternalOptionListId;
                ReturnValue[i].OptionListId = opList[i].OptionListId;
                ReturnValue[i].Key = opList[i].Key;
            }
        }
        catch (MxException mex)
        {
            isMethodCallSucceed = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mex.ErrorDetail;
            errMsg.Message = mex.ErrorMessage;
        }

        return isMethodCallSucceed;
    }

    /// <summary>
    /// Unlike the other methods, this one creates no access object. It passes loginString straight
    /// to ReadCustomizationList, so no PopulateFieldLabels setting applies here.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterReadCustomizationList(
        string loginString, 
        ref Customization[] ReturnValue,
        out ErrorMessage errMsg)
    {
        bool isMethodCallSucceed = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            CustomizationList aList = addressBookMaster.ReadCustomizationList(loginString);
            // One Customization is built per list item. If the list is empty, the caller receives
            // a zero-length array.
            ReturnValue = new Customization[aList.Count];
            for(int i=0;i<aList.Count;i++)
            {
                ReturnValue[i] = new Customization();
                // The XmlTag values are static members of Valraria.Data.Customization, so every
                // element gets the same tag names. Only the fields from LastModifyDate onward vary
                // per item.
                ReturnValue[i].XmlTag_Customization = Valraria.Data.Customization.XmlTag_Customization;
                ReturnValue[i].XmlTag_Customization_ID = Valraria.Data.Customization.XmlTag_Customization_ID;
                ReturnValue[i].XmlTag_Description = Valraria.Data.Customization.XmlTag_Description;
                ReturnValue[i].XmlTag_Customization_Entities = Valraria.Data.Customization.XmlTag_Customization_Entities;
                ReturnValue[i].XmlTag_Customization_Entity = Valraria.Data.Customization.XmlTag_Customization_Entity;
                ReturnValue[i].XmlTag_Class = Valraria.Data.Customization.XmlTag_Class;
                ReturnValue[i].XmlTag_String = Valraria.Data.Customization.XmlTag_String;
                ReturnValue[i].XmlTag_Resource_Category = Valraria.Data.Customization.XmlTag_Resource_Category;
                ReturnValue[i].XmlTag_Resource_ID = Valraria.Data.Customization.XmlTag_Resource_ID;
                ReturnValue[i].XmlTag_Default_Value = Valraria.Data.Customization.XmlTag_Default_Value;
                ReturnValue[i].XmlTag_Custom_Value = Valraria.Data.Customization.XmlTag_Custom_Value;
                ReturnValue[i].XmlTag_Comment = Valraria.Data.Customization.XmlTag_Comment;
                ReturnValue[i].XmlTag_Modify_By = Valraria.Data.Customization.XmlTag_Modify_By;
                ReturnValue[i].XmlTag_Last_Modify_Date = Valraria.Data.Customization.XmlTag_Last_Modify_Date;
                ReturnValue[i].XmlTag_Customization_Strings = Valraria.Data.Customization.XmlTag_Customization_Strings;
                ReturnValue[i].XmlTag_Type = Valraria.Data.Customization.XmlTag_Type;
                ReturnValue[i].XmlTag_Version = Valraria.Data.Customization.XmlTag_Version;
                ReturnValue[i].LastModifyDate = aList[i].LastModifyDate;
                ReturnValue[i].ModifiedBy = aList[i].ModifiedBy;
                ReturnValue[i].Description = aList[i].Description;
                ReturnValue[i].CustomizationId = aList[i].CustomizationId;
                ReturnValue[i].Key = aList[i].Key;
            }
        }
        catch (MxException mex)
        {
            isMethodCallSucceed = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mex.ErrorDetail;
            errMsg.Message = mex.ErrorMessage;
        }

        return isMethodCallSucceed;
    }

    /// <summary>
    /// Converts dAmount in the currency identified by sCurrencyKey into its corporate currency
    /// equivalent at sEffectiveDateTime and returns it through ReturnValue.
    /// </summary>
    [WebMethod]
    public bool ConfigSettingAccessCalculateCorporateCurrencyEquivalent(
        string sLoginString, 
        string sCurrencyKey,
        double dAmount,
        string sEffectiveDateTime,
        ref double ReturnValue,
        out ErrorMessage errMsg)
    {
        bool isMethodCallSucceed = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            ConfigSettingAccess accObj = addressBookMaster.CreateConfigSettingAccess(sLoginString);
            accObj.PopulateFieldLabels = false;

            // The effective date stays a string here, so parsing it and any currency lookup happen
            // inside CalculateCorporateCurrencyEquivalent. A failure there surfaces as an
            // MxException or escapes uncaught.
            ReturnValue = accObj.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        }
        catch (MxException mex)
        {
            // On failure ReturnValue keeps the caller's original double, so callers must check the
            // bool result before using it.
            isMethodCallSucceed = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mex.ErrorDetail;
            errMsg.Message = mex.ErrorMessage;
        }

        return isMethodCallSucceed;
    }  
}
