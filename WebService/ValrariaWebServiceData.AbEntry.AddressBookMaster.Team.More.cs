/*
 * Exposes Valraria.Data operations as SOAP web methods that all follow one pattern. Every method
 * except AddressBookMasterRemoveAddressBook gets an AddressBookMaster from GetAddressBookMaster,
 * creates an access object from the caller's login string, sets PopulateFieldLabels to false, and
 * makes one call. Results come back through ref parameters, with Valraria.Data lists and records
 * copied property by property into the service's own TeamMember, Option and Resource types. Each
 * method returns true with errMsg null on success. An MxException becomes false plus a filled
 * ErrorMessage.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{


    /// <summary>
    /// The ten options are forwarded to MoveContact in the same order they arrive. ReturnValue is
    /// assigned only after MoveContact returns, so when an MxException is caught the caller gets
    /// back the string it passed in.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessMoveContact(string sLoginString, string sourceKey, string targetKey, bool useMainAddress, bool prefixNotes, string prefixText, bool maintainAssociation, bool updateRelatedEntries, bool updateFavoriteLists, bool updateCampaigns, bool deleteSourceEntry, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ret_val = true;
        // As an out parameter errMsg must be set on every path; null together with a true result
        // is how success is reported.
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
            AbEntryAccess abEntryAccess;
            abEntryAccess = abm.CreateAbEntryAccess(sLoginString);
            abEntryAccess.PopulateFieldLabels = false;
            ReturnValue = abEntryAccess.MoveContact(sourceKey, targetKey, useMainAddress, prefixNotes,
                                          prefixText, maintainAssociation, updateRelatedEntries, updateFavoriteLists,
                                          updateCampaigns, deleteSourceEntry);
        }

        catch (Valraria.Data.MxException myException)
        {
            // Only MxException is translated here: its ErrorDetail and ErrorMessage go into a new
            // ErrorMessage and the method returns false. Any other exception type leaves the
            // method and reaches the ASP.NET web service runtime, which sends it to the client as
            // a SOAP fault.
            ret_val = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = myException.ErrorDetail;
            errMsg.Message = myException.ErrorMessage;
        }



        return ret_val;
    }



    [WebMethod]
    public bool AddressBookMasterRemoveAddressBook(string dbName, string user, string password, out ErrorMessage errMsg)
    {
        bool ret_val = true;
        errMsg = null;
        try
        {
            // This call is static and takes the database name and credentials directly, so no
            // login string, AddressBookMaster instance or access object is involved.
            Valraria.Data.AddressBookMaster.RemoveAddressBook(dbName, user, password);
        }

        catch (Valraria.Data.MxException myException)
        {
            ret_val = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = myException.ErrorDetail;
            errMsg.Message = myException.ErrorMessage;
        }



        return ret_val;
    }



    [WebMethod]
    public bool TeamAccessRemoveMembersInTeam(string sLoginString, string teamKey, string otherTeamKey, ref TeamMember[] ReturnValue, out ErrorMessage errMsg)
    {
        bool ret_val = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
            TeamAccess teamAccess;
            teamAccess = abm.CreateTeamAccess(sLoginString);
            teamAccess.PopulateFieldLabels = false;
            Valraria.Data.TeamMemberList teamMemberListReturnValue = teamAccess.RemoveMembersInTeam(teamKey, otherTeamKey);
            // The array length is taken from Count, so an empty list gives a zero-length array
            // rather than null. ReturnValue is replaced before the loop runs. If an MxException is
            // thrown while copying, the caller receives a partly filled array instead of its
            // original value.
            ReturnValue = new TeamMember[teamMemberListReturnValue.Count];
            for (int i = 0; i < teamMemberListReturnValue.Count; i++)
            {
                // Each Valraria.Data team member is copied into a new service-side TeamMember. Six
                // properties are copied: MemberRight, MemberRole, UserName, User, Team and Key.
                // For a Count of 3, indexes 0 to 2 are filled.
                ReturnValue[i] = new TeamMember();

                ReturnValue[i].MemberRight = teamMemberListReturnValue[i].MemberRight;
                ReturnValue[i].MemberRole = teamMemberListReturnValue[i].MemberRole;
                ReturnValue[i].UserName = teamMemberListReturnValue[i].UserName;
                ReturnValue[i].User = teamMemberListReturnValue[i].User;
                ReturnValue[i].Team = teamMemberListReturnValue[i].Team;
                ReturnValue[i].Key = teamMemberListReturnValue[i].Key;
            }
        }

        catch (Valraria.Data.MxException myException)
        {
            ret_val = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = myException.ErrorDetail;
            errMsg.Message = myException.ErrorMessage;
        }


        return ret_val;
    }



    [WebMethod]
    public bool OpportunityAccessReadIsOpportunityScheduled(string sLoginString, string sOpportunityKey, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool ret_val = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
            OpportunityAccess opportunityAccess;
            opportunityAccess = abm.CreateOpportunityAccess(sLoginString);
            opportunityAccess.PopulateFieldLabels = false;
            // The boolean answer is written to ReturnValue only when the read succeeds; on an
            // MxException the incoming value is kept.
            ReturnValue = opportunityAccess.ReadIsOpportunityScheduled(sOpportunityKey);
        }

        catch (Valraria.Data.MxException myException)
        {
            ret_val = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = myException.ErrorDetail;
            errMsg.Message = myException.ErrorMessage;
        }



        return ret_val;
    }



    [WebMethod]
    public bool GroupAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {
        bool ret_val = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
            GroupAccess groupAccess;
            groupAccess = abm.CreateGroupAccess(sLoginString);
            groupAccess.PopulateFieldLabels = false;
            // SetObjectCulture returns nothing, so the caller learns of success only through the
            // true result and null errMsg.
            groupAccess.SetObjectCulture(sCultureString);
        }

        catch (Valraria.Data.MxException myException)
        {
            ret_val = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = myException.ErrorDetail;
            errMsg.Message = myException.ErrorMessage;
        }



        return ret_val;
    }



    [WebMethod]
    public bool SearchCatalogAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ret_val = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
            SearchCatalogAccess searchCatalogAccess;
            searchCatalogAccess = abm.CreateSearchCatalogAccess(sLoginString);
            searchCatalogAccess.PopulateFieldLabels = false;
            // The server name string is passed back through ReturnValue unchanged.
            ReturnValue = searchCatalogAccess.GetLoggedInDbServer();
        }

        catch (Valraria.Data.MxException myException)
        {
            ret_val = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = myException.ErrorDetail;
            errMsg.Message = myException.ErrorMessage;
        }



        return ret_val;
    }



    [WebMethod]
    public bool AbEntryAccessSetDefaultStartupViewSearchCatalog(string sLoginString, string searchCatalogKey, out ErrorMessage errMsg)
    {
        bool ret_val = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
            AbEntryAccess abEntryAccess;
            abEntryAccess = abm.CreateAbEntryAccess(sLoginString);
            abEntryAccess.PopulateFieldLabels = false;
            // The search catalog key is forwarded as given; there is no result beyond the success
            // flag.
            abEntryAccess.SetDefaultStartupViewSearchCatalog(searchCatalogKey);
        }

        catch (Valraria.Data.MxException myException)
        {
            ret_val = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = myException.ErrorDetail;
            errMsg.Message = myException.ErrorMessage;
        }



        return ret_val;
    }



    [WebMethod]
    public bool ColumnSetupAccessDelete(string sLoginString, string sKey, out ErrorMessage errMsg)
    {
        bool ret_val = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
            ColumnSetupAccess columnSetupAccess;
            columnSetupAccess = abm.CreateColumnSetupAccess(sLoginString);
            columnSetupAccess.PopulateFieldLabels = false;
            // The column setup is deleted by its key; a failure reported as MxException turns into
            // a false result.
            columnSetupAccess.Delete(sKey);
        }

        catch (Valraria.Data.MxException myException)
        {
            ret_val = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = myException.ErrorDetail;
            errMsg.Message = myException.ErrorMessage;
        }



        return ret_val;
    }



    [WebMethod]
    public bool CSCaseAccessReadStatusOptionListForEscalate(string sLoginString, ref Option[] ReturnValue, out ErrorMessage errMsg)
    {
        bool ret_val = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
            CSCaseAccess cSCaseAccess;
            cSCaseAccess = abm.CreateCSCaseAccess(sLoginString);
            cSCaseAccess.PopulateFieldLabels = false;
            // The escalation status options are copied into service Option objects. Seven
            // properties are copied, from Inactive through Key, the same mapping the other
            // option-list methods in this class use.
            Valraria.Data.OptionList optionListReturnValue = cSCaseAccess.ReadStatusOptionListForEscalate();
            ReturnValue = new Option[optionListReturnValue.Count];
            for (int i = 0; i < optionListReturnValue.Count; i++)
            {
                ReturnValue[i] = new Option();

                ReturnValue[i].Inactive = optionListReturnValue[i].Inactive;
                ReturnValue[i].AlternateSortValue = optionListReturnValue[i].AlternateSortValue;
                ReturnValue[i].FieldValue = optionListReturnValue[i].FieldValue;
                ReturnValue[i].DisplayValue = optionListReturnValue[i].DisplayValue;
                ReturnValue[i].InternalOptionListId = optionListReturnValue[i].InternalOptionListId;
                ReturnValue[i].OptionListId = optionListReturnValue[i].OptionListId;
                ReturnValue[i].Key = optionListReturnValue[i].Key;
            }
        }

        catch (Valraria.Data.MxException myException)
        {
            ret_val = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = myException.ErrorDetail;
            errMsg.Message = myException.ErrorMessage;
        }


        return ret_val;
    }



    [WebMethod]
    public bool CSCaseAccessReadCSManagersList(string sLoginString, ref Option[] ReturnValue, out ErrorMessage errMsg)
    {
        bool ret_val = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
            CSCaseAccess cSCaseAccess;
            cSCaseAccess = abm.CreateCSCaseAccess(sLoginString);
            cSCaseAccess.PopulateFieldLabels = false;
            // The managers list arrives as an OptionList and is flattened into an Option array in
            // the same way as the escalation status list.
            Valraria.Data.OptionList optionListReturnValue = cSCaseAccess.ReadCSManagersList();
            ReturnValue = new Option[optionListReturnValue.Count];
            for (int i = 0; i < optionListReturnValue.Count; i++)
            {
                ReturnValue[i] = new Option();

                ReturnValue[i].Inactive = optionListReturnValue[i].Inactive;
                ReturnValue[i].AlternateSortValue = optionListReturnValue[i].AlternateSortValue;
                ReturnValue[i].FieldValue = optionListReturnValue[i].FieldValue;
                ReturnValue[i].DisplayValue = optionListReturnValue[i].DisplayValue;
                ReturnValue[i].InternalOptionListId = optionListReturnValue[i].InternalOptionListId;
                ReturnValue[i].OptionListId = optionListReturnValue[i].OptionListId;
                ReturnValue[i].Key = optionListReturnValue[i].Key;
            }
        }

        catch (Valraria.Data.MxException myException)
        {
            ret_val = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = myException.ErrorDetail;
            errMsg.Message = myException.ErrorMessage;
        }


        return ret_val;
    }



    [WebMethod]
    public bool ResourceAccessInsert(string sLoginString, ref Resource resource, out ErrorMessage errMsg)
    {
        bool ret_val = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
            ResourceAccess resourceAccess;
            resourceAccess = abm.CreateResourceAccess(sLoginString);
            resourceAccess.PopulateFieldLabels = false;
            Valraria.Data.Resource resourceInsert = new Valraria.Data.Resource();
            // Name is copied from the caller only when Name on the freshly created
            // Valraria.Data.Resource reports Modifiable. Otherwise the new object's own Name value
            // and Tag stay in place.
            if (resourceInsert.Name.Modifiable)
            {
                // A null or empty Name value keeps the default from the new
                // Valraria.Data.Resource, but the Tag is still copied. A null resource or Name
                // throws NullReferenceException, which the catch below does not handle.
                if (resource.Name.Value != null)
                    if (resource.Name.Value != "") resourceInsert.Name.Value = resource.Name.Value;
                resourceInsert.Name.Tag = resource.Name.Tag;
            }
            // Type is copied whatever Modifiable says.
            resourceInsert.Type = resource.Type;
            resourceAccess.Insert(resourceInsert);
            // After Insert, every Name property, Type and Key are copied back from resourceInsert
            // into the caller's ref resource. The caller therefore sees exactly what
            // resourceInsert holds after the insert, not what it sent.
            resource.Name.MustBeUserOrGroupKey = resourceInsert.Name.MustBeUserOrGroupKey;
            resource.Name.MustBeUserKey = resourceInsert.Name.MustBeUserKey;
            resource.Name.MaximumCharacters = resourceInsert.Name.MaximumCharacters;
            resource.Name.MinimumCharacters = resourceInsert.Name.MinimumCharacters;
            // Because Value is copied back unconditionally, a caller that sent an empty Name value
            // gets back whatever default resourceInsert kept. For example, sending "" returns the
            // new Resource's default, not "".
            resource.Name.Value = resourceInsert.Name.Value;
            resource.Name.Key = resourceInsert.Name.Key;
            resource.Name.OptionListDefined = resourceInsert.Name.OptionListDefined;
            resource.Name.OptionListExclusive = resourceInsert.Name.OptionListExclusive;
            resource.Name.Mandatory = resourceInsert.Name.Mandatory;
            resource.Name.OptionListId = resourceInsert.Name.OptionListId;
            resource.Name.ResourceId = resourceInsert.Name.ResourceId;
            resource.Name.Modifiable = resourceInsert.Name.Modifiable;
            resource.Name.FieldLabel = resourceInsert.Name.FieldLabel;
            resource.Name.FieldName = resourceInsert.Name.FieldName;
            resource.Name.Tag = resourceInsert.Name.Tag;
            resource.Type = resourceInsert.Type;
            // Key is read from resourceInsert after Insert has run, so the caller's resource ends
            // up with the key resourceInsert carries at that point.
            resource.Key = resourceInsert.Key;
        }

        catch (Valraria.Data.MxException myException)
        {
            ret_val = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = myException.ErrorDetail;
            errMsg.Message = myException.ErrorMessage;
        }


        return ret_val;
    }



    [WebMethod]
    public bool OptionAccessGetUsersWhoCanSeeOrModifyCalendarOfLoggedInUser(string sLoginString, bool bModify, ref Option[] ReturnValue, out ErrorMessage errMsg)
    {
        bool ret_val = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
            OptionAccess optionAccess;
            optionAccess = abm.CreateOptionAccess(sLoginString);
            optionAccess.PopulateFieldLabels = false;
            // bModify is passed straight through, so one web method serves both variants of the
            // query: who can see the calendar and who can modify it. The resulting OptionList is
            // copied into Option objects like the other lists in this class.
            Valraria.Data.OptionList optionListReturnValue = optionAccess.GetUsersWhoCanSeeOrModifyCalendarOfLoggedInUser(bModify);
            ReturnValue = new Option[optionListReturnValue.Count];
            for (int i = 0; i < optionListReturnValue.Count; i++)
            {
                ReturnValue[i] = new Option();

                ReturnValue[i].Inactive = optionListReturnValue[i].Inactive;
                ReturnValue[i].AlternateSortValue = optionListReturnValue[i].AlternateSortValue;
                ReturnValue[i].FieldValue = optionListReturnValue[i].FieldValue;
                ReturnValue[i].DisplayValue = optionListReturnValue[i].DisplayValue;
                ReturnValue[i].InternalOptionListId = optionListReturnValue[i].InternalOptionListId;
                ReturnValue[i].OptionListId = optionListReturnValue[i].OptionListId;
                ReturnValue[i].Key = optionListReturnValue[i].Key;
            }
        }

        catch (Valraria.Data.MxException myException)
        {
            ret_val = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = myException.ErrorDetail;
            errMsg.Message = myException.ErrorMessage;
        }


        return ret_val;
    }



}
