/*
 * Exposes a SOAP web method that gives clients a blank UDF setup folder built from the defaults of
 * a new Valraria.Data.UdfSetupFolder. The method constructs that data-layer object and copies its
 * members one at a time onto the UdfSetupFolder it returns. Most members are sub-objects whose
 * metadata is copied as well as their value. That metadata includes option-list settings, labels,
 * field names, modifiability and, for some fields, length limits. Success is reported through the
 * bool result. When the data layer raises an MxException, its message and detail are put into the
 * errMsg out parameter and false is returned.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    #region WEB METHODS CALLABLE FROM CLIENTS IF THEY HAVE THE CORRECT SECURITY CREDENTIALS


    #region UdfSetupFolder


    #region CreateNewUdfSetupFolder

    /// <summary>
    /// This returns a new folder filled with the defaults of a freshly built
    /// Valraria.Data.UdfSetupFolder. Nothing is read from or saved to the database by the code
    /// here. ASMX sends both out parameters in the SOAP response alongside the bool result.
    /// </summary>
    [WebMethod]
    public bool CreateNewUdfSetupFolder(out UdfSetupFolder NewUdfSetupFolder,
        out ErrorMessage errMsg) {
        // Starts as true and is cleared only in the MxException handler, so any run that reaches
        // the return without that handler reports success.
        bool ok = true;
        // C# requires both out parameters to be assigned on every path. Setting them to null here
        // covers the failure path. On success errMsg stays null, which gives clients an easy
        // success check alongside the bool.
        NewUdfSetupFolder = null;
        errMsg = null;
        try {
            // The data-layer folder is built inside the try, so an MxException raised while it is
            // constructed is caught and turned into an ErrorMessage like any other data error.
            // This object is only a source of default values and is dropped when the method ends.
            Valraria.Data.UdfSetupFolder udfsetupfolder = new Valraria.Data.UdfSetupFolder();
            // The out folder is assigned before any copying. If an MxException is thrown partway
            // through the copy, the caller gets false plus a partly filled folder rather than
            // null.
            NewUdfSetupFolder = new UdfSetupFolder();
            // Each assignment below reads through a sub-object such as Name on the new response
            // folder. That sub-object must already exist, or a NullReferenceException is thrown.
            // It is not an MxException, so it escapes the catch, and ASMX returns it as a SOAP
            // fault instead of a false result.
            NewUdfSetupFolder.Name.MustBeUserOrGroupKey = udfsetupfolder.Name.MustBeUserOrGroupKey;
            NewUdfSetupFolder.Name.MustBeUserKey = udfsetupfolder.Name.MustBeUserKey;
            NewUdfSetupFolder.Name.MaximumCharacters = udfsetupfolder.Name.MaximumCharacters;
            NewUdfSetupFolder.Name.MinimumCharacters = udfsetupfolder.Name.MinimumCharacters;
            // Value and Key are copied separately. Clients receive whatever value and key the
            // data-layer defaults carry, not something derived from each other here.
            NewUdfSetupFolder.Name.Value = udfsetupfolder.Name.Value;
            NewUdfSetupFolder.Name.Key = udfsetupfolder.Name.Key;
            // The option-list flags and OptionListId go together. A client deciding whether to
            // offer a pick list reads OptionListDefined, and it reads OptionListExclusive to
            // decide whether typed values outside the list are allowed.
            NewUdfSetupFolder.Name.OptionListDefined = udfsetupfolder.Name.OptionListDefined;
            NewUdfSetupFolder.Name.OptionListExclusive = udfsetupfolder.Name.OptionListExclusive;
            NewUdfSetupFolder.Name.Mandatory = udfsetupfolder.Name.Mandatory;
            NewUdfSetupFolder.Name.OptionListId = udfsetupfolder.Name.OptionListId;
            NewUdfSetupFolder.Name.ResourceId = udfsetupfolder.Name.ResourceId;
            NewUdfSetupFolder.Name.Modifiable = udfsetupfolder.Name.Modifiable;
            // FieldLabel, FieldName and Tag come over unchanged. A client building an input form
            // can label and identify each field from the returned folder alone.
            NewUdfSetupFolder.Name.FieldLabel = udfsetupfolder.Name.FieldLabel;
            NewUdfSetupFolder.Name.FieldName = udfsetupfolder.Name.FieldName;
            NewUdfSetupFolder.Name.Tag = udfsetupfolder.Name.Tag;
            // AlternateSortValue has the same text-field shape as Name, so it takes the same
            // fifteen members in the same order, including the length limits and user/group key
            // flags.
            NewUdfSetupFolder.AlternateSortValue.MustBeUserOrGroupKey = udfsetupfolder.AlternateSortValue.MustBeUserOrGroupKey;
            NewUdfSetupFolder.AlternateSortValue.MustBeUserKey = udfsetupfolder.AlternateSortValue.MustBeUserKey;
            NewUdfSetupFolder.AlternateSortValue.MaximumCharacters = udfsetupfolder.AlternateSortValue.MaximumCharacters;
            NewUdfSetupFolder.AlternateSortValue.MinimumCharacters = udfsetupfolder.AlternateSortValue.MinimumCharacters;
            NewUdfSetupFolder.AlternateSortValue.Value = udfsetupfolder.AlternateSortValue.Value;
            NewUdfSetupFolder.AlternateSortValue.Key = udfsetupfolder.AlternateSortValue.Key;
            NewUdfSetupFolder.AlternateSortValue.OptionListDefined = udfsetupfolder.AlternateSortValue.OptionListDefined;
            NewUdfSetupFolder.AlternateSortValue.OptionListExclusive = udfsetupfolder.AlternateSortValue.OptionListExclusive;
            NewUdfSetupFolder.AlternateSortValue.Mandatory = udfsetupfolder.AlternateSortValue.Mandatory;
            NewUdfSetupFolder.AlternateSortValue.OptionListId = udfsetupfolder.AlternateSortValue.OptionListId;
            NewUdfSetupFolder.AlternateSortValue.ResourceId = udfsetupfolder.AlternateSortValue.ResourceId;
            NewUdfSetupFolder.AlternateSortValue.Modifiable = udfsetupfolder.AlternateSortValue.Modifiable;
            NewUdfSetupFolder.AlternateSortValue.FieldLabel = udfsetupfolder.AlternateSortValue.FieldLabel;
            NewUdfSetupFolder.AlternateSortValue.FieldName = udfsetupfolder.AlternateSortValue.FieldName;
            NewUdfSetupFolder.AlternateSortValue.Tag = udfsetupfolder.AlternateSortValue.Tag;
            // CreationDate is a date-time field, with NullPossible, TimeValue and DateValue
            // instead of the character limits and user/group key flags of the text fields.
            NewUdfSetupFolder.CreationDate.NullPossible = udfsetupfolder.CreationDate.NullPossible;
            NewUdfSetupFolder.CreationDate.TimeValue = udfsetupfolder.CreationDate.TimeValue;
            NewUdfSetupFolder.CreationDate.DateValue = udfsetupfolder.CreationDate.DateValue;
            NewUdfSetupFolder.CreationDate.Value = udfsetupfolder.CreationDate.Value;
            // The display pattern is read from a static member of Valraria.Data.MxDateTime, not
            // from the instance's CreationDate. Every returned folder carries that one shared
            // pattern, whatever the data-layer field holds.
            NewUdfSetupFolder.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // From Key onward, CreationDate takes the eleven members that every field in this
            // folder shares, from Key through Tag.
            NewUdfSetupFolder.CreationDate.Key = udfsetupfolder.CreationDate.Key;
            NewUdfSetupFolder.CreationDate.OptionListDefined = udfsetupfolder.CreationDate.OptionListDefined;
            NewUdfSetupFolder.CreationDate.OptionListExclusive = udfsetupfolder.CreationDate.OptionListExclusive;
            NewUdfSetupFolder.CreationDate.Mandatory = udfsetupfolder.CreationDate.Mandatory;
            NewUdfSetupFolder.CreationDate.OptionListId = udfsetupfolder.CreationDate.OptionListId;
            NewUdfSetupFolder.CreationDate.ResourceId = udfsetupfolder.CreationDate.ResourceId;
            NewUdfSetupFolder.CreationDate.Modifiable = udfsetupfolder.CreationDate.Modifiable;
            NewUdfSetupFolder.CreationDate.FieldLabel = udfsetupfolder.CreationDate.FieldLabel;
            NewUdfSetupFolder.CreationDate.FieldName = udfsetupfolder.CreationDate.FieldName;
            NewUdfSetupFolder.CreationDate.Tag = udfsetupfolder.CreationDate.Tag;
            // Creator, RequestedBy, Owner, ReadAccess and ParentFolder are text-style fields with
            // the full fifteen-member copy. MustBeUserOrGroupKey and MustBeUserKey travel with
            // them, so a client can tell which fields hold a user or group key.
            NewUdfSetupFolder.Creator.MustBeUserOrGroupKey = udfsetupfolder.Creator.MustBeUserOrGroupKey;
            NewUdfSetupFolder.Creator.MustBeUserKey = udfsetupfolder.Creator.MustBeUserKey;
            NewUdfSetupFolder.Creator.MaximumCharacters = udfsetupfolder.Creator.MaximumCharacters;
            NewUdfSetupFolder.Creator.MinimumCharacters = udfsetupfolder.Creator.MinimumCharacters;
            NewUdfSetupFolder.Creator.Value = udfsetupfolder.Creator.Value;
            NewUdfSetupFolder.Creator.Key = udfsetupfolder.Creator.Key;
            NewUdfSetupFolder.Creator.OptionListDefined = udfsetupfolder.Creator.OptionListDefined;
            NewUdfSetupFolder.Creator.OptionListExclusive = udfsetupfolder.Creator.OptionListExclusive;
            NewUdfSetupFolder.Creator.Mandatory = udfsetupfolder.Creator.Mandatory;
            NewUdfSetupFolder.Creator.OptionListId = udfsetupfolder.Creator.OptionListId;
            NewUdfSetupFolder.Creator.ResourceId = udfsetupfolder.Creator.ResourceId;
            NewUdfSetupFolder.Creator.Modifiable = udfsetupfolder.Creator.Modifiable;
            NewUdfSetupFolder.Creator.FieldLabel = udfsetupfolder.Creator.FieldLabel;
            NewUdfSetupFolder.Creator.FieldName = udfsetupfolder.Creator.FieldName;
            NewUdfSetupFolder.Creator.Tag = udfsetupfolder.Creator.Tag;
            // RequestedBy repeats the Creator block member for member. A member added to one of
            // these blocks is not copied for the others unless it is added to each block by hand.
            NewUdfSetupFolder.RequestedBy.MustBeUserOrGroupKey = udfsetupfolder.RequestedBy.MustBeUserOrGroupKey;
            NewUdfSetupFolder.RequestedBy.MustBeUserKey = udfsetupfolder.RequestedBy.MustBeUserKey;
            NewUdfSetupFolder.RequestedBy.MaximumCharacters = udfsetupfolder.RequestedBy.MaximumCharacters;
            NewUdfSetupFolder.RequestedBy.MinimumCharacters = udfsetupfolder.RequestedBy.MinimumCharacters;
            NewUdfSetupFolder.RequestedBy.Value = udfsetupfolder.RequestedBy.Value;
            NewUdfSetupFolder.RequestedBy.Key = udfsetupfolder.RequestedBy.Key;
            NewUdfSetupFolder.RequestedBy.OptionListDefined = udfsetupfolder.RequestedBy.OptionListDefined;
            NewUdfSetupFolder.RequestedBy.OptionListExclusive = udfsetupfolder.RequestedBy.OptionListExclusive;
            NewUdfSetupFolder.RequestedBy.Mandatory = udfsetupfolder.RequestedBy.Mandatory;
            NewUdfSetupFolder.RequestedBy.OptionListId = udfsetupfolder.RequestedBy.OptionListId;
            NewUdfSetupFolder.RequestedBy.ResourceId = udfsetupfolder.RequestedBy.ResourceId;
            NewUdfSetupFolder.RequestedBy.Modifiable = udfsetupfolder.RequestedBy.Modifiable;
            NewUdfSetupFolder.RequestedBy.FieldLabel = udfsetupfolder.RequestedBy.FieldLabel;
            NewUdfSetupFolder.RequestedBy.FieldName = udfsetupfolder.RequestedBy.FieldName;
            NewUdfSetupFolder.RequestedBy.Tag = udfsetupfolder.RequestedBy.Tag;
            // Owner is copied with the same fifteen members as the other text-style fields.
            NewUdfSetupFolder.Owner.MustBeUserOrGroupKey = udfsetupfolder.Owner.MustBeUserOrGroupKey;
            NewUdfSetupFolder.Owner.MustBeUserKey = udfsetupfolder.Owner.MustBeUserKey;
            NewUdfSetupFolder.Owner.MaximumCharacters = udfsetupfolder.Owner.MaximumCharacters;
            NewUdfSetupFolder.Owner.MinimumCharacters = udfsetupfolder.Owner.MinimumCharacters;
            NewUdfSetupFolder.Owner.Value = udfsetupfolder.Owner.Value;
            NewUdfSetupFolder.Owner.Key = udfsetupfolder.Owner.Key;
            NewUdfSetupFolder.Owner.OptionListDefined = udfsetupfolder.Owner.OptionListDefined;
            NewUdfSetupFolder.Owner.OptionListExclusive = udfsetupfolder.Owner.OptionListExclusive;
            NewUdfSetupFolder.Owner.Mandatory = udfsetupfolder.Owner.Mandatory;
            NewUdfSetupFolder.Owner.OptionListId = udfsetupfolder.Owner.OptionListId;
            NewUdfSetupFolder.Owner.ResourceId = udfsetupfolder.Owner.ResourceId;
            NewUdfSetupFolder.Owner.Modifiable = udfsetupfolder.Owner.Modifiable;
            NewUdfSetupFolder.Owner.FieldLabel = udfsetupfolder.Owner.FieldLabel;
            NewUdfSetupFolder.Owner.FieldName = udfsetupfolder.Owner.FieldName;
            NewUdfSetupFolder.Owner.Tag = udfsetupfolder.Owner.Tag;
            // ReadAccess keeps its MustBeUserOrGroupKey and MustBeUserKey flags. A client can then
            // check that an entered value is a user or group key before sending the folder back.
            NewUdfSetupFolder.ReadAccess.MustBeUserOrGroupKey = udfsetupfolder.ReadAccess.MustBeUserOrGroupKey;
            NewUdfSetupFolder.ReadAccess.MustBeUserKey = udfsetupfolder.ReadAccess.MustBeUserKey;
            NewUdfSetupFolder.ReadAccess.MaximumCharacters = udfsetupfolder.ReadAccess.MaximumCharacters;
            NewUdfSetupFolder.ReadAccess.MinimumCharacters = udfsetupfolder.ReadAccess.MinimumCharacters;
            NewUdfSetupFolder.ReadAccess.Value = udfsetupfolder.ReadAccess.Value;
            NewUdfSetupFolder.ReadAccess.Key = udfsetupfolder.ReadAccess.Key;
            NewUdfSetupFolder.ReadAccess.OptionListDefined = udfsetupfolder.ReadAccess.OptionListDefined;
            NewUdfSetupFolder.ReadAccess.OptionListExclusive = udfsetupfolder.ReadAccess.OptionListExclusive;
            NewUdfSetupFolder.ReadAccess.Mandatory = udfsetupfolder.ReadAccess.Mandatory;
            NewUdfSetupFolder.ReadAccess.OptionListId = udfsetupfolder.ReadAccess.OptionListId;
            NewUdfSetupFolder.ReadAccess.ResourceId = udfsetupfolder.ReadAccess.ResourceId;
            NewUdfSetupFolder.ReadAccess.Modifiable = udfsetupfolder.ReadAccess.Modifiable;
            NewUdfSetupFolder.ReadAccess.FieldLabel = udfsetupfolder.ReadAccess.FieldLabel;
            NewUdfSetupFolder.ReadAccess.FieldName = udfsetupfolder.ReadAccess.FieldName;
            NewUdfSetupFolder.ReadAccess.Tag = udfsetupfolder.ReadAccess.Tag;
            // Mandatory on the folder is a field object of its own. Its inner Mandatory member is
            // that field's own required flag, not the folder-level setting held in its Value.
            NewUdfSetupFolder.Mandatory.Value = udfsetupfolder.Mandatory.Value;
            NewUdfSetupFolder.Mandatory.Key = udfsetupfolder.Mandatory.Key;
            NewUdfSetupFolder.Mandatory.OptionListDefined = udfsetupfolder.Mandatory.OptionListDefined;
            NewUdfSetupFolder.Mandatory.OptionListExclusive = udfsetupfolder.Mandatory.OptionListExclusive;
            NewUdfSetupFolder.Mandatory.Mandatory = udfsetupfolder.Mandatory.Mandatory;
            NewUdfSetupFolder.Mandatory.OptionListId = udfsetupfolder.Mandatory.OptionListId;
            NewUdfSetupFolder.Mandatory.ResourceId = udfsetupfolder.Mandatory.ResourceId;
            NewUdfSetupFolder.Mandatory.Modifiable = udfsetupfolder.Mandatory.Modifiable;
            NewUdfSetupFolder.Mandatory.FieldLabel = udfsetupfolder.Mandatory.FieldLabel;
            NewUdfSetupFolder.Mandatory.FieldName = udfsetupfolder.Mandatory.FieldName;
            NewUdfSetupFolder.Mandatory.Tag = udfsetupfolder.Mandatory.Tag;
            // Inactive, Company, Individual and Contact are copied with only the eleven shared
            // members. These fields have no character limits or user/group key flags to carry.
            NewUdfSetupFolder.Inactive.Value = udfsetupfolder.Inactive.Value;
            NewUdfSetupFolder.Inactive.Key = udfsetupfolder.Inactive.Key;
            NewUdfSetupFolder.Inactive.OptionListDefined = udfsetupfolder.Inactive.OptionListDefined;
            NewUdfSetupFolder.Inactive.OptionListExclusive = udfsetupfolder.Inactive.OptionListExclusive;
            NewUdfSetupFolder.Inactive.Mandatory = udfsetupfolder.Inactive.Mandatory;
            NewUdfSetupFolder.Inactive.OptionListId = udfsetupfolder.Inactive.OptionListId;
            NewUdfSetupFolder.Inactive.ResourceId = udfsetupfolder.Inactive.ResourceId;
            NewUdfSetupFolder.Inactive.Modifiable = udfsetupfolder.Inactive.Modifiable;
            NewUdfSetupFolder.Inactive.FieldLabel = udfsetupfolder.Inactive.FieldLabel;
            NewUdfSetupFolder.Inactive.FieldName = udfsetupfolder.Inactive.FieldName;
            NewUdfSetupFolder.Inactive.Tag = udfsetupfolder.Inactive.Tag;
            // ParentFolder gets the full text-field copy, including MaximumCharacters and
            // MinimumCharacters, the same as Name.
            NewUdfSetupFolder.ParentFolder.MustBeUserOrGroupKey = udfsetupfolder.ParentFolder.MustBeUserOrGroupKey;
            NewUdfSetupFolder.ParentFolder.MustBeUserKey = udfsetupfolder.ParentFolder.MustBeUserKey;
            NewUdfSetupFolder.ParentFolder.MaximumCharacters = udfsetupfolder.ParentFolder.MaximumCharacters;
            NewUdfSetupFolder.ParentFolder.MinimumCharacters = udfsetupfolder.ParentFolder.MinimumCharacters;
            NewUdfSetupFolder.ParentFolder.Value = udfsetupfolder.ParentFolder.Value;
            NewUdfSetupFolder.ParentFolder.Key = udfsetupfolder.ParentFolder.Key;
            NewUdfSetupFolder.ParentFolder.OptionListDefined = udfsetupfolder.ParentFolder.OptionListDefined;
            NewUdfSetupFolder.ParentFolder.OptionListExclusive = udfsetupfolder.ParentFolder.OptionListExclusive;
            NewUdfSetupFolder.ParentFolder.Mandatory = udfsetupfolder.ParentFolder.Mandatory;
            NewUdfSetupFolder.ParentFolder.OptionListId = udfsetupfolder.ParentFolder.OptionListId;
            NewUdfSetupFolder.ParentFolder.ResourceId = udfsetupfolder.ParentFolder.ResourceId;
            NewUdfSetupFolder.ParentFolder.Modifiable = udfsetupfolder.ParentFolder.Modifiable;
            NewUdfSetupFolder.ParentFolder.FieldLabel = udfsetupfolder.ParentFolder.FieldLabel;
            NewUdfSetupFolder.ParentFolder.FieldName = udfsetupfolder.ParentFolder.FieldName;
            NewUdfSetupFolder.ParentFolder.Tag = udfsetupfolder.ParentFolder.Tag;
            // Company, like Individual and Contact after it, takes only Value, Key and the shared
            // option-list and label metadata.
            NewUdfSetupFolder.Company.Value = udfsetupfolder.Company.Value;
            NewUdfSetupFolder.Company.Key = udfsetupfolder.Company.Key;
            NewUdfSetupFolder.Company.OptionListDefined = udfsetupfolder.Company.OptionListDefined;
            NewUdfSetupFolder.Company.OptionListExclusive = udfsetupfolder.Company.OptionListExclusive;
            NewUdfSetupFolder.Company.Mandatory = udfsetupfolder.Company.Mandatory;
            NewUdfSetupFolder.Company.OptionListId = udfsetupfolder.Company.OptionListId;
            NewUdfSetupFolder.Company.ResourceId = udfsetupfolder.Company.ResourceId;
            NewUdfSetupFolder.Company.Modifiable = udfsetupfolder.Company.Modifiable;
            NewUdfSetupFolder.Company.FieldLabel = udfsetupfolder.Company.FieldLabel;
            NewUdfSetupFolder.Company.FieldName = udfsetupfolder.Company.FieldName;
            NewUdfSetupFolder.Company.Tag = udfsetupfolder.Company.Tag;
            NewUdfSetupFolder.Individual.Value = udfsetupfolder.Individual.Value;
            NewUdfSetupFolder.Individual.Key = udfsetupfolder.Individual.Key;
            NewUdfSetupFolder.Individual.OptionListDefined = udfsetupfolder.Individual.OptionListDefined;
            NewUdfSetupFolder.Individual.OptionListExclusive = udfsetupfolder.Individual.OptionListExclusive;
            NewUdfSetupFolder.Individual.Mandatory = udfsetupfolder.Individual.Mandatory;
            NewUdfSetupFolder.Individual.OptionListId = udfsetupfolder.Individual.OptionListId;
            NewUdfSetupFolder.Individual.ResourceId = udfsetupfolder.Individual.ResourceId;
            NewUdfSetupFolder.Individual.Modifiable = udfsetupfolder.Individual.Modifiable;
            NewUdfSetupFolder.Individual.FieldLabel = udfsetupfolder.Individual.FieldLabel;
            NewUdfSetupFolder.Individual.FieldName = udfsetupfolder.Individual.FieldName;
            NewUdfSetupFolder.Individual.Tag = udfsetupfolder.Individual.Tag;
            NewUdfSetupFolder.Contact.Value = udfsetupfolder.Contact.Value;
            NewUdfSetupFolder.Contact.Key = udfsetupfolder.Contact.Key;
            NewUdfSetupFolder.Contact.OptionListDefined = udfsetupfolder.Contact.OptionListDefined;
            NewUdfSetupFolder.Contact.OptionListExclusive = udfsetupfolder.Contact.OptionListExclusive;
            NewUdfSetupFolder.Contact.Mandatory = udfsetupfolder.Contact.Mandatory;
            NewUdfSetupFolder.Contact.OptionListId = udfsetupfolder.Contact.OptionListId;
            NewUdfSetupFolder.Contact.ResourceId = udfsetupfolder.Contact.ResourceId;
            NewUdfSetupFolder.Contact.Modifiable = udfsetupfolder.Contact.Modifiable;
            NewUdfSetupFolder.Contact.FieldLabel = udfsetupfolder.Contact.FieldLabel;
            NewUdfSetupFolder.Contact.FieldName = udfsetupfolder.Contact.FieldName;
            NewUdfSetupFolder.Contact.Tag = udfsetupfolder.Contact.Tag;
            // From here on, members are assigned directly onto the folder rather than through a
            // sub-object. Each value is taken as the data-layer object holds it, with no metadata
            // alongside.
            NewUdfSetupFolder.ToContact = udfsetupfolder.ToContact;
            NewUdfSetupFolder.ToIndividual = udfsetupfolder.ToIndividual;
            NewUdfSetupFolder.ToCompany = udfsetupfolder.ToCompany;
            // The For… members follow the same direct copy as the To… members above. The returned
            // folder starts with the same settings as the data-layer defaults.
            NewUdfSetupFolder.ForResult = udfsetupfolder.ForResult;
            NewUdfSetupFolder.ForUser = udfsetupfolder.ForUser;
            NewUdfSetupFolder.ForCampaign = udfsetupfolder.ForCampaign;
            NewUdfSetupFolder.ForCSCase = udfsetupfolder.ForCSCase;
            NewUdfSetupFolder.ForOpportunity = udfsetupfolder.ForOpportunity;
            NewUdfSetupFolder.ForAbEntry = udfsetupfolder.ForAbEntry;
            // Deletable is passed through as it is. A client can read it from the blank folder
            // without calling back to the server.
            NewUdfSetupFolder.Deletable = udfsetupfolder.Deletable;
            // The folder's own Key is copied last. A folder built here comes from a fresh
            // data-layer object and is never loaded from storage, so it holds whatever key that
            // object starts with.
            NewUdfSetupFolder.Key = udfsetupfolder.Key;
        } catch (Valraria.Data.MxException me) {
            // Only Valraria.Data.MxException is handled. Any other exception leaves the method
            // uncaught, without setting ok or errMsg.
            ok = false;
            // errMsg is created only here, so a non-null errMsg always comes with a false result.
            errMsg = new ErrorMessage();
            // Detail and Message are copied from the exception's ErrorDetail and ErrorMessage. The
            // caller gets the data layer's own text rather than an exception object, which ASMX
            // could not return as an out value.
            errMsg.Detail = me.ErrorDetail;
            errMsg.Message = me.ErrorMessage;
        }
        // Returns true when every copy completed, or false after an MxException. In the false case
        // errMsg is set, and NewUdfSetupFolder may be null or partly filled depending on where the
        // exception was raised.
        return ok;
    }
    #endregion


    #endregion UdfSetupFolder


    #endregion WEB METHODS CALLABLE FROM CLIENTS IF THEY HAVE THE CORRECT SECURITY CREDENTIALS
}
