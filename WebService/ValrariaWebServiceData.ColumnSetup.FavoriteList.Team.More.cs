/*
 * Four SOAP web methods each take a login string, use the shared address book master to create a
 * data-access object for that login, and run one operation on it. Each reports failure through a
 * false return value and an ErrorMessage out parameter built from a caught MxException; any other
 * exception type is not caught and leaves the method. The insert method copies the caller's column
 * setup into a new data object, inserts it, and then writes every field's value and metadata back
 * into the ref parameter. The other three return a count, a string, or an array of options
 * converted from an option list.
 */
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Builds a new server-side column setup from the caller's one, inserts it, then overwrites the
    /// caller's object with the inserted record's state. The Modifiable checks read the new object,
    /// not the caller's, so any field the new object reports as not modifiable ignores the caller's
    /// input entirely. The caller's ref object is the only way the inserted values reach the
    /// client.
    /// </summary>
    [WebMethod]
    public bool ColumnSetupAccessInsert(string sLoginString,ref ColumnSetup pColumnSetup,out ErrorMessage errMsg)
    {
        // Success is assumed; only the MxException handler sets this to false.
        bool retVal =true;
        // An out parameter must be assigned on every path; on success the caller receives null
        // here.
        errMsg = null;
        try
        {
            AddressBookMaster MxAddressBook = GetAddressBookMaster();
            ColumnSetupAccess MxColumnSetupAccess = MxAddressBook.CreateColumnSetupAccess(sLoginString);
            // Every method in this file sets this to false before its first call on the access
            // object.
            MxColumnSetupAccess.PopulateFieldLabels = false;
            Valraria.Data.ColumnSetup MxColumnSetup = new Valraria.Data.ColumnSetup();
            if(MxColumnSetup.Name.Modifiable==true)
            {
                // A null or empty Name is skipped, so the new object keeps its own Name; for
                // example, sending "" leaves the default in place. The Tag is still copied either
                // way.
                if(pColumnSetup.Name.Value!=null && pColumnSetup.Name.Value!="")
                    MxColumnSetup.Name.Value = pColumnSetup.Name.Value;
                MxColumnSetup.Name.Tag = pColumnSetup.Name.Tag;
            }
            if(MxColumnSetup.ObjectType.Modifiable==true)
            {
                // Unlike the text fields, ObjectType has no null or empty guard, so the caller's
                // value is always copied when the field is modifiable.
                MxColumnSetup.ObjectType.Value = pColumnSetup.ObjectType.Value;
                MxColumnSetup.ObjectType.Tag = pColumnSetup.ObjectType.Tag;
            }
            if(MxColumnSetup.LastModifyDate.Modifiable==true)
            {
                // The time part, the date part and the combined value are each guarded on their
                // own. A caller can therefore send only some of them, and the rest keep the new
                // object's values. They are assigned in the order time, date, value.
                if(pColumnSetup.LastModifyDate.TimeValue!=null && pColumnSetup.LastModifyDate.TimeValue!="")
                    MxColumnSetup.LastModifyDate.TimeValue = pColumnSetup.LastModifyDate.TimeValue;
                if(pColumnSetup.LastModifyDate.DateValue!=null && pColumnSetup.LastModifyDate.DateValue!="")
                    MxColumnSetup.LastModifyDate.DateValue = pColumnSetup.LastModifyDate.DateValue;
                if(pColumnSetup.LastModifyDate.Value!=null && pColumnSetup.LastModifyDate.Value!="")
                    MxColumnSetup.LastModifyDate.Value = pColumnSetup.LastModifyDate.Value;
                MxColumnSetup.LastModifyDate.Tag = pColumnSetup.LastModifyDate.Tag;
            }
            if(MxColumnSetup.Owner.Modifiable==true)
            {
                if(pColumnSetup.Owner.Value!=null && pColumnSetup.Owner.Value!="")
                    MxColumnSetup.Owner.Value = pColumnSetup.Owner.Value;
                MxColumnSetup.Owner.Tag = pColumnSetup.Owner.Tag;
            }
            if(MxColumnSetup.ReadAccess.Modifiable==true)
            {
                if(pColumnSetup.ReadAccess.Value!=null && pColumnSetup.ReadAccess.Value!="")
                    MxColumnSetup.ReadAccess.Value = pColumnSetup.ReadAccess.Value;
                MxColumnSetup.ReadAccess.Tag = pColumnSetup.ReadAccess.Tag;
            }
            if(MxColumnSetup.ColumnSetupId.Modifiable==true)
            {
                // ColumnSetupId is copied without a guard, like ObjectType.
                MxColumnSetup.ColumnSetupId.Value = pColumnSetup.ColumnSetupId.Value;
                MxColumnSetup.ColumnSetupId.Tag = pColumnSetup.ColumnSetupId.Tag;
            }
            // If Insert throws an MxException, none of the copy-back below runs, and pColumnSetup
            // still holds only what the caller sent.
            MxColumnSetupAccess.Insert(MxColumnSetup);
            // From here on, each field's value, constraints and labels are copied back as they
            // stand after Insert. This lets the client see the stored values and limits such as
            // MaximumCharacters and Mandatory. Text fields carry character limits and key rules,
            // while ObjectType and ColumnSetupId carry minimum and maximum values instead.
            pColumnSetup.Name.Modifiable = MxColumnSetup.Name.Modifiable;
            pColumnSetup.Name.MustBeUserOrGroupKey = MxColumnSetup.Name.MustBeUserOrGroupKey;
            pColumnSetup.Name.MustBeUserKey = MxColumnSetup.Name.MustBeUserKey;	
            pColumnSetup.Name.MaximumCharacters = MxColumnSetup.Name.MaximumCharacters;
            pColumnSetup.Name.MinimumCharacters = MxColumnSetup.Name.MinimumCharacters;
            pColumnSetup.Name.Value = MxColumnSetup.Name.Value;
            pColumnSetup.Name.Key = MxColumnSetup.Name.Key;
            pColumnSetup.Name.OptionListDefined = MxColumnSetup.Name.OptionListDefined;
            pColumnSetup.Name.OptionListExclusive = MxColumnSetup.Name.OptionListExclusive;
            pColumnSetup.Name.Mandatory = MxColumnSetup.Name.Mandatory;
            pColumnSetup.Name.OptionListId = MxColumnSetup.Name.OptionListId;
            pColumnSetup.Name.ResourceId = MxColumnSetup.Name.ResourceId;
            pColumnSetup.Name.FieldLabel = MxColumnSetup.Name.FieldLabel;
            pColumnSetup.Name.FieldName = MxColumnSetup.Name.FieldName;
            pColumnSetup.Name.Tag = MxColumnSetup.Name.Tag;
            pColumnSetup.ObjectType.Modifiable = MxColumnSetup.ObjectType.Modifiable;
            pColumnSetup.ObjectType.Value = MxColumnSetup.ObjectType.Value;
            pColumnSetup.ObjectType.MaximumValue = MxColumnSetup.ObjectType.MaximumValue;
            pColumnSetup.ObjectType.MinimumValue = MxColumnSetup.ObjectType.MinimumValue;
            pColumnSetup.ObjectType.Key = MxColumnSetup.ObjectType.Key;
            pColumnSetup.ObjectType.OptionListDefined = MxColumnSetup.ObjectType.OptionListDefined;
            pColumnSetup.ObjectType.OptionListExclusive = MxColumnSetup.ObjectType.OptionListExclusive;
            pColumnSetup.ObjectType.Mandatory = MxColumnSetup.ObjectType.Mandatory;
            pColumnSetup.ObjectType.OptionListId = MxColumnSetup.ObjectType.OptionListId;
            pColumnSetup.ObjectType.ResourceId = MxColumnSetup.ObjectType.ResourceId;
            pColumnSetup.ObjectType.FieldLabel = MxColumnSetup.ObjectType.FieldLabel;
            pColumnSetup.ObjectType.FieldName = MxColumnSetup.ObjectType.FieldName;
            pColumnSetup.ObjectType.Tag = MxColumnSetup.ObjectType.Tag;
            // The date field carries NullPossible and the separate time, date and combined values
            // in place of character or numeric limits.
            pColumnSetup.LastModifyDate.Modifiable = MxColumnSetup.LastModifyDate.Modifiable;
            pColumnSetup.LastModifyDate.NullPossible = MxColumnSetup.LastModifyDate.NullPossible;
            pColumnSetup.LastModifyDate.TimeValue = MxColumnSetup.LastModifyDate.TimeValue;
            pColumnSetup.LastModifyDate.DateValue = MxColumnSetup.LastModifyDate.DateValue;
            pColumnSetup.LastModifyDate.Value = MxColumnSetup.LastModifyDate.Value;
            // The pattern comes from a static member of MxDateTime rather than from the inserted
            // record, so it is the same for every call.
            pColumnSetup.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pColumnSetup.LastModifyDate.Key = MxColumnSetup.LastModifyDate.Key;
            pColumnSetup.LastModifyDate.OptionListDefined = MxColumnSetup.LastModifyDate.OptionListDefined;
            pColumnSetup.LastModifyDate.OptionListExclusive = MxColumnSetup.LastModifyDate.OptionListExclusive;
            pColumnSetup.LastModifyDate.Mandatory = MxColumnSetup.LastModifyDate.Mandatory;
            pColumnSetup.LastModifyDate.OptionListId = MxColumnSetup.LastModifyDate.OptionListId;
            pColumnSetup.LastModifyDate.ResourceId = MxColumnSetup.LastModifyDate.ResourceId;
            pColumnSetup.LastModifyDate.FieldLabel = MxColumnSetup.LastModifyDate.FieldLabel;
            pColumnSetup.LastModifyDate.FieldName = MxColumnSetup.LastModifyDate.FieldName;
            pColumnSetup.LastModifyDate.Tag = MxColumnSetup.LastModifyDate.Tag;
            pColumnSetup.Owner.Modifiable = MxColumnSetup.Owner.Modifiable;
            pColumnSetup.Owner.MustBeUserOrGroupKey = MxColumnSetup.Owner.MustBeUserOrGroupKey;
            pColumnSetup.Owner.MustBeUserKey = MxColumnSetup.Owner.MustBeUserKey;	
            pColumnSetup.Owner.MaximumCharacters = MxColumnSetup.Owner.MaximumCharacters;
            pColumnSetup.Owner.MinimumCharacters = MxColumnSetup.Owner.MinimumCharacters;
            pColumnSetup.Owner.Value = MxColumnSetup.Owner.Value;
            pColumnSetup.Owner.Key = MxColumnSetup.Owner.Key;
            pColumnSetup.Owner.OptionListDefined = MxColumnSetup.Owner.OptionListDefined;
            pColumnSetup.Owner.OptionListExclusive = MxColumnSetup.Owner.OptionListExclusive;
            pColumnSetup.Owner.Mandatory = MxColumnSetup.Owner.Mandatory;
            pColumnSetup.Owner.OptionListId = MxColumnSetup.Owner.OptionListId;
            pColumnSetup.Owner.ResourceId = MxColumnSetup.Owner.ResourceId;
            pColumnSetup.Owner.FieldLabel = MxColumnSetup.Owner.FieldLabel;
            pColumnSetup.Owner.FieldName = MxColumnSetup.Owner.FieldName;
            pColumnSetup.Owner.Tag = MxColumnSetup.Owner.Tag;
            pColumnSetup.ReadAccess.Modifiable = MxColumnSetup.ReadAccess.Modifiable;
            pColumnSetup.ReadAccess.MustBeUserOrGroupKey = MxColumnSetup.ReadAccess.MustBeUserOrGroupKey;
            pColumnSetup.ReadAccess.MustBeUserKey = MxColumnSetup.ReadAccess.MustBeUserKey;	
            pColumnSetup.ReadAccess.MaximumCharacters = MxColumnSetup.ReadAccess.MaximumCharacters;
            pColumnSetup.ReadAccess.MinimumCharacters = MxColumnSetup.ReadAccess.MinimumCharacters;
            pColumnSetup.ReadAccess.Value = MxColumnSetup.ReadAccess.Value;
            pColumnSetup.ReadAccess.Key = MxColumnSetup.ReadAccess.Key;
            pColumnSetup.ReadAccess.OptionListDefined = MxColumnSetup.ReadAccess.OptionListDefined;
            pColumnSetup.ReadAccess.OptionListExclusive = MxColumnSetup.ReadAccess.OptionListExclusive;
            pColumnSetup.ReadAccess.Mandatory = MxColumnSetup.ReadAccess.Mandatory;
            pColumnSetup.ReadAccess.OptionListId = MxColumnSetup.ReadAccess.OptionListId;
            pColumnSetup.ReadAccess.ResourceId = MxColumnSetup.ReadAccess.ResourceId;
            pColumnSetup.ReadAccess.FieldLabel = MxColumnSetup.ReadAccess.FieldLabel;
            pColumnSetup.ReadAccess.FieldName = MxColumnSetup.ReadAccess.FieldName;
            pColumnSetup.ReadAccess.Tag = MxColumnSetup.ReadAccess.Tag;
            pColumnSetup.ColumnSetupId.Modifiable = MxColumnSetup.ColumnSetupId.Modifiable;
            pColumnSetup.ColumnSetupId.Value = MxColumnSetup.ColumnSetupId.Value;
            pColumnSetup.ColumnSetupId.MaximumValue = MxColumnSetup.ColumnSetupId.MaximumValue;
            pColumnSetup.ColumnSetupId.MinimumValue = MxColumnSetup.ColumnSetupId.MinimumValue;
            pColumnSetup.ColumnSetupId.Key = MxColumnSetup.ColumnSetupId.Key;
            pColumnSetup.ColumnSetupId.OptionListDefined = MxColumnSetup.ColumnSetupId.OptionListDefined;
            pColumnSetup.ColumnSetupId.OptionListExclusive = MxColumnSetup.ColumnSetupId.OptionListExclusive;
            pColumnSetup.ColumnSetupId.Mandatory = MxColumnSetup.ColumnSetupId.Mandatory;
            pColumnSetup.ColumnSetupId.OptionListId = MxColumnSetup.ColumnSetupId.OptionListId;
            pColumnSetup.ColumnSetupId.ResourceId = MxColumnSetup.ColumnSetupId.ResourceId;
            pColumnSetup.ColumnSetupId.FieldLabel = MxColumnSetup.ColumnSetupId.FieldLabel;
            pColumnSetup.ColumnSetupId.FieldName = MxColumnSetup.ColumnSetupId.FieldName;
            pColumnSetup.ColumnSetupId.Tag = MxColumnSetup.ColumnSetupId.Tag;
            // The record-level DisplayValue and Key are copied last, after all per-field data.
            pColumnSetup.DisplayValue = MxColumnSetup.DisplayValue;
            pColumnSetup.Key = MxColumnSetup.Key;
        }	
        catch(MxException e)
        {
            // A false return plus a non-null errMsg is the only failure signal; the message and
            // detail are taken directly from the exception.
            retVal =false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return retVal;
    }
    /// <summary>
    /// Returns the count from GetNumberOfVisibleEntries for the given favorite list key through
    /// ReturnValue. Because ReturnValue is ref rather than out, it keeps the caller's value when an
    /// MxException occurs.
    /// </summary>
    [WebMethod]
    public bool FavoriteListAccessGetNumberOfVisibleEntries(string sLoginString,string sFavoriteListKey,ref int ReturnValue,out ErrorMessage errMsg)
    {
        bool retVal =true;
        errMsg = null;
        try
        {
            AddressBookMaster MxAddressBook = GetAddressBookMaster();
            FavoriteListAccess MxFavoriteListAccess = MxAddressBook.CreateFavoriteListAccess(sLoginString);
            MxFavoriteListAccess.PopulateFieldLabels = false;
            // The key is passed through unchanged; any validation of it is left to the access
            // object.
            ReturnValue =MxFavoriteListAccess.GetNumberOfVisibleEntries(sFavoriteListKey);
        }	
        catch(MxException e)
        {
            retVal =false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return retVal;
    }
    /// <summary>
    /// Fetches the string from GetLoggedInDbServer on a team access object created for this login.
    /// On an MxException, ReturnValue keeps whatever the caller passed in.
    /// </summary>
    [WebMethod]
    public bool TeamAccessGetLoggedInDbServer(string sLoginString,ref string ReturnValue,out ErrorMessage errMsg)
    {
        bool retVal =true;
        errMsg = null;
        try
        {
            AddressBookMaster MxAddressBook = GetAddressBookMaster();
            TeamAccess MxTeamAccess = MxAddressBook.CreateTeamAccess(sLoginString);
            MxTeamAccess.PopulateFieldLabels = false;
            // The result is assigned directly, so a null result reaches the caller as null.
            ReturnValue =MxTeamAccess.GetLoggedInDbServer();
        }	
        catch(MxException e)
        {
            retVal =false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return retVal;
    }
    /// <summary>
    /// Reads the representatives option list and copies it into a plain Option array that the web
    /// method can return. On an MxException, ReturnValue keeps the caller's value.
    /// </summary>
    [WebMethod]
    public bool CSCaseAccessReadCSRepresentativesList(string sLoginString,ref Option[] ReturnValue,out ErrorMessage errMsg)
    {
        bool retVal =true;
        errMsg = null;
        try
        {
            AddressBookMaster MxAddressBook = GetAddressBookMaster();
            CSCaseAccess MxCSCaseAccess = MxAddressBook.CreateCSCaseAccess(sLoginString);
            MxCSCaseAccess.PopulateFieldLabels = false;
            // The call returns an OptionList, which is only used inside this method as the source
            // for the copy.
            Valraria.Data.OptionList ReturnValueTemp = MxCSCaseAccess.ReadCSRepresentativesList();
            // The array has exactly Count slots, so an empty list gives a zero-length array rather
            // than null. For example, a list of 3 options gives slots 0 to 2.
            ReturnValue=new Option[ReturnValueTemp.Count];
            for (int i=0;i<ReturnValueTemp.Count;i++)
            {
                // Each slot starts out null in a new array, so an Option must be created before
                // any of its seven properties are set.
                ReturnValue[i] = new Option();
                ReturnValue[i].Inactive=ReturnValueTemp[i].Inactive;
                ReturnValue[i].AlternateSortValue=ReturnValueTemp[i].AlternateSortValue;
                ReturnValue[i].FieldValue=ReturnValueTemp[i].FieldValue;
                ReturnValue[i].DisplayValue=ReturnValueTemp[i].DisplayValue;
                ReturnValue[i].InternalOptionListId=ReturnValueTemp[i].InternalOptionListId;
                ReturnValue[i].OptionListId=ReturnValueTemp[i].OptionListId;
                // Key is copied along with the value fields, so the client can match each option
                // back to its source entry.
                ReturnValue[i].Key=ReturnValueTemp[i].Key;
            }	
        }	
        catch(MxException e)
        {
            retVal =false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // Every path ends here. Callers must check this flag before trusting ReturnValue.
        return retVal;
    }
}
