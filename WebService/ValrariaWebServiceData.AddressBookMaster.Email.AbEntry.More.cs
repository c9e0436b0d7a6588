/*
 * Exposes several address book data operations as web methods on the partial service class. Each
 * method gets an AddressBookMaster from GetAddressBookMaster and, in all but the first, creates an
 * access object for the given login string, turns off field label population and forwards the
 * call. Results go back through ref parameters. An MxException becomes a false return plus an
 * ErrorMessage holding the exception's detail and message. Other exception types are not caught
 * here and leave the method. On success errMsg stays null.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    /// <summary>
    /// Asks the master object directly, with no access object. ReturnValue is ref, so if an
    /// MxException is thrown it keeps whatever value the caller passed in.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterGetConnectionSqlDatabaseName(string loginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // ret starts true and is cleared only in the catch block, so a true result means no
        // MxException was raised.
        bool ret = true;
        // As an out parameter, errMsg must be assigned before any return; null is what callers see
        // on success.
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            ReturnValue = addressBookMaster.GetConnectionSqlDatabaseName(loginString);
        }
        catch(MxException ex)
        {
            ret = false;
            // The returned ErrorMessage carries only the detail and message from the MxException,
            // not the exception itself.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return ret;
    }

    [WebMethod]
    public bool EmailAccessInsertEmailNote(string sLoginString, string sToKey, string sTo, string sCc, string sBcc, string sSubject, string sBody, bool bIncludeBodyInNote, string sNoteText, bool bMentionDocumentAdded, out ErrorMessage errMsg)
    {
	bool ret = true;
	errMsg = null;
	try
	{
	    AddressBookMaster addressBookMaster = GetAddressBookMaster();
	    // The access object is bound to the caller's login string, so the note is written under
	    // that login's context.
	    EmailAccess emailAccess = addressBookMaster.CreateEmailAccess(sLoginString);
	    // Field labels are switched off before the call, as in every other method here that
	    // creates an access object.
	    emailAccess.PopulateFieldLabels = false;
	    // All nine note arguments are passed through unchanged and in the same order; nothing is
	    // returned beyond the success flag.
	    emailAccess.InsertEmailNote(sToKey, sTo, sCc, sBcc, sSubject, sBody, bIncludeBodyInNote, sNoteText, bMentionDocumentAdded);
	}
	catch(MxException ex)
	{
	    ret = false;
	    errMsg = new ErrorMessage();
	    errMsg.Detail = ex.ErrorDetail;
	    errMsg.Message = ex.ErrorMessage;
	}
	return ret;
    }

    [WebMethod]
    public bool AbEntryAccessSetDefaultStartupFavoriteList(string sLoginString, string favoriteListKey, out ErrorMessage errMsg)
    {
	bool ret = true;
	errMsg = null;
	try
	{
	    AddressBookMaster addressBookMaster = GetAddressBookMaster();
	    AbEntryAccess abEntryAccess = addressBookMaster.CreateAbEntryAccess(sLoginString);
	    abEntryAccess.PopulateFieldLabels = false;
	    // The favorite list key is forwarded as given, with no check here on whether it is empty
	    // or exists.
	    abEntryAccess.SetDefaultStartupFavoriteList(favoriteListKey);
	}
	catch(MxException ex)
	{
	    ret = false;
	    errMsg = new ErrorMessage();
	    errMsg.Detail = ex.ErrorDetail;
	    errMsg.Message = ex.ErrorMessage;
	}
	return ret;
    }
		
    [WebMethod]
    public bool TeamAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
    {
	bool ret = true;
	errMsg = null;
	try
	{
	    AddressBookMaster addressBookMaster = GetAddressBookMaster();

	    TeamAccess teamAccess = addressBookMaster.CreateTeamAccess(sLoginString);
	    teamAccess.PopulateFieldLabels = false;

	    // The login string is used twice: once to create the access object and again to choose
	    // whose groups are listed.
	    GroupList groupList = teamAccess.GetGroupListForLoggedInUser(sLoginString);
	    // The array is sized from Count, so an empty group list yields an empty array rather than
	    // null. Because ReturnValue is ref, it is replaced here. If an MxException occurs later in
	    // the loop, the caller gets false together with a partly filled array.
	    ReturnValue = new Group[groupList.Count];
	    for (int i=0; i < groupList.Count; i++)
	    {
		// Each entry is a new Group, filled property by property from the matching list item
		// rather than holding a reference to it.
		ReturnValue[i] = new Group();
		// Copies all fifteen properties of InternalGroupId. The same fifteen follow for Name and
		// for Id.
		ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = groupList[i].InternalGroupId.MustBeUserOrGroupKey;
		ReturnValue[i].InternalGroupId.MustBeUserKey = groupList[i].InternalGroupId.MustBeUserKey;
		ReturnValue[i].InternalGroupId.MaximumCharacters = groupList[i].InternalGroupId.MaximumCharacters;
		ReturnValue[i].InternalGroupId.MinimumCharacters = groupList[i].InternalGroupId.MinimumCharacters;
		ReturnValue[i].InternalGroupId.Value = groupList[i].InternalGroupId.Value;
		ReturnValue[i].InternalGroupId.Key = groupList[i].InternalGroupId.Key;
		ReturnValue[i].InternalGroupId.OptionListDefined = groupList[i].InternalGroupId.OptionListDefined;
		ReturnValue[i].InternalGroupId.OptionListExclusive = groupList[i].InternalGroupId.OptionListExclusive;
		ReturnValue[i].InternalGroupId.Mandatory = groupList[i].InternalGroupId.Mandatory;
		ReturnValue[i].InternalGroupId.OptionListId = groupList[i].InternalGroupId.OptionListId;
		ReturnValue[i].InternalGroupId.ResourceId = groupList[i].InternalGroupId.ResourceId;
		ReturnValue[i].InternalGroupId.Modifiable = groupList[i].InternalGroupId.Modifiable;
		ReturnValue[i].InternalGroupId.FieldLabel = groupList[i].InternalGroupId.FieldLabel;
		ReturnValue[i].InternalGroupId.FieldName = groupList[i].InternalGroupId.FieldName;
		ReturnValue[i].InternalGroupId.Tag = groupList[i].InternalGroupId.Tag;
		// Same fifteen properties as above, now for the Name field.
		ReturnValue[i].Name.MustBeUserOrGroupKey = groupList[i].Name.MustBeUserOrGroupKey;
		ReturnValue[i].Name.MustBeUserKey = groupList[i].Name.MustBeUserKey;
		ReturnValue[i].Name.MaximumCharacters = groupList[i].Name.MaximumCharacters;
		ReturnValue[i].Name.MinimumCharacters = groupList[i].Name.MinimumCharacters;
		ReturnValue[i].Name.Value = groupList[i].Name.Value;
		ReturnValue[i].Name.Key = groupList[i].Name.Key;
		ReturnValue[i].Name.OptionListDefined = groupList[i].Name.OptionListDefined;
		ReturnValue[i].Name.OptionListExclusive = groupList[i].Name.OptionListExclusive;
		ReturnValue[i].Name.Mandatory = groupList[i].Name.Mandatory;
		ReturnValue[i].Name.OptionListId = groupList[i].Name.OptionListId;
		ReturnValue[i].Name.ResourceId = groupList[i].Name.ResourceId;
		ReturnValue[i].Name.Modifiable = groupList[i].Name.Modifiable;
		ReturnValue[i].Name.FieldLabel = groupList[i].Name.FieldLabel;
		ReturnValue[i].Name.FieldName = groupList[i].Name.FieldName;
		ReturnValue[i].Name.Tag = groupList[i].Name.Tag;
		// Same fifteen properties again, for the Id field.
		ReturnValue[i].Id.MustBeUserOrGroupKey = groupList[i].Id.MustBeUserOrGroupKey;
		ReturnValue[i].Id.MustBeUserKey = groupList[i].Id.MustBeUserKey;
		ReturnValue[i].Id.MaximumCharacters = groupList[i].Id.MaximumCharacters;
		ReturnValue[i].Id.MinimumCharacters = groupList[i].Id.MinimumCharacters;
		ReturnValue[i].Id.Value = groupList[i].Id.Value;
		ReturnValue[i].Id.Key = groupList[i].Id.Key;
		ReturnValue[i].Id.OptionListDefined = groupList[i].Id.OptionListDefined;
		ReturnValue[i].Id.OptionListExclusive = groupList[i].Id.OptionListExclusive;
		ReturnValue[i].Id.Mandatory = groupList[i].Id.Mandatory;
		ReturnValue[i].Id.OptionListId = groupList[i].Id.OptionListId;
		ReturnValue[i].Id.ResourceId = groupList[i].Id.ResourceId;
		ReturnValue[i].Id.Modifiable = groupList[i].Id.Modifiable;
		ReturnValue[i].Id.FieldLabel = groupList[i].Id.FieldLabel;
		ReturnValue[i].Id.FieldName = groupList[i].Id.FieldName;
		ReturnValue[i].Id.Tag = groupList[i].Id.Tag;
		// Key is copied directly on the group itself, not on one of its fields.
		ReturnValue[i].Key = groupList[i].Key;
	    }
	}
	catch(MxException ex)
	{
	    ret = false;
	    errMsg = new ErrorMessage();
	    errMsg.Detail = ex.ErrorDetail;
	    errMsg.Message = ex.ErrorMessage;
	}
	return ret;
    }

    [WebMethod]
    public bool TaskAccessSetCarryForwardFlag(string sLoginString, bool carryForward, out ErrorMessage errMsg)
    {
	bool ret = true;
	errMsg = null;
	try
	{
	    AddressBookMaster addressBookMaster = GetAddressBookMaster();

	    // The task access object is created for this login, so the carry-forward flag is set in
	    // that login's context.
	    TaskAccess taskAccess = addressBookMaster.CreateTaskAccess(sLoginString);
	    taskAccess.PopulateFieldLabels = false;
	    // The flag is forwarded unchanged; both true and false are passed through.
	    taskAccess.SetCarryForwardFlag(carryForward);
	}
	catch(MxException ex)
	{
	    ret = false;
	    errMsg = new ErrorMessage();
	    errMsg.Detail = ex.ErrorDetail;
	    errMsg.Message = ex.ErrorMessage;
	}
	return ret;
    }

    [WebMethod]
    public bool CSCaseAccessSetCSCaseDefaultStatus(string sLoginString, int iStatusId, out ErrorMessage errMsg)
    {
	bool ret = true;
	errMsg = null;
	try
	{
	    AddressBookMaster addressBookMaster = GetAddressBookMaster();

	    CSCaseAccess csCaseAccess = addressBookMaster.CreateCSCaseAccess(sLoginString);
	    csCaseAccess.PopulateFieldLabels = false;
	    // The status id is passed through as given, with no range check here. An invalid id
	    // surfaces only if the access layer throws an MxException.
	    csCaseAccess.SetCSCaseDefaultStatus(iStatusId);
	}
	catch(MxException ex)
	{
	    ret = false;
	    errMsg = new ErrorMessage();
	    errMsg.Detail = ex.ErrorDetail;
	    errMsg.Message = ex.ErrorMessage;
	}
	return ret;
    }
}
