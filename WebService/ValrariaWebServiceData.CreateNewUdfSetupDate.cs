using System.Web;
using System.Web.Services;

/// <summary>
/// This service handles the communication with the Valraria database.
/// </summary>

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// Builds the defaults for a new date custom field and copies them into the web-service type.
    /// Nothing is written to the database here. The bool result is the only reliable success
    /// signal: it is true unless the Valraria library throws an MxException, and then errMsg
    /// carries the library's text. Any other exception type is not caught and leaves the method.
    /// </summary>
    [WebMethod]
    public bool CreateNewUdfSetupDate(out UdfSetupDate NewUdfSetupDate, out ErrorMessage errMsg) {
        bool status = true;
        // Both out parameters must be assigned before any return. These nulls are what the caller
        // sees if the first construction fails. If a later copy throws, NewUdfSetupDate keeps
        // whatever was already filled in, so callers should check the return value rather than
        // test NewUdfSetupDate for null.
        NewUdfSetupDate = null;
        errMsg = null;
        try{
            // The library object comes from its parameterless constructor, so every value copied
            // below is that constructor's default, not data read for an existing field. Its
            // constructor and property getters are where an MxException can come from.
            Valraria.Data.UdfSetupDate udfSetupDate = new Valraria.Data.UdfSetupDate();
            // Every nested member assigned below, such as IncludeInHotlist or Name, must already
            // exist after this constructor runs. A null one would throw a NullReferenceException,
            // which the catch below does not handle.
            NewUdfSetupDate = new UdfSetupDate();
            // The copy is property by property, and a property left out keeps the web-service
            // type's own default without any error. When a property is added to either type, it
            // has to be added here as well. The first three fields are the date-specific ones, and
            // each carries the same eleven properties.
            NewUdfSetupDate.IncludeInHotlist.Value = udfSetupDate.IncludeInHotlist.Value;
            NewUdfSetupDate.IncludeInHotlist.Key = udfSetupDate.IncludeInHotlist.Key;
            NewUdfSetupDate.IncludeInHotlist.OptionListDefined = udfSetupDate.IncludeInHotlist.OptionListDefined;
            NewUdfSetupDate.IncludeInHotlist.OptionListExclusive = udfSetupDate.IncludeInHotlist.OptionListExclusive;
            NewUdfSetupDate.IncludeInHotlist.Mandatory = udfSetupDate.IncludeInHotlist.Mandatory;
            NewUdfSetupDate.IncludeInHotlist.OptionListId = udfSetupDate.IncludeInHotlist.OptionListId;
            NewUdfSetupDate.IncludeInHotlist.ResourceId = udfSetupDate.IncludeInHotlist.ResourceId;
            NewUdfSetupDate.IncludeInHotlist.Modifiable = udfSetupDate.IncludeInHotlist.Modifiable;
            NewUdfSetupDate.IncludeInHotlist.FieldLabel = udfSetupDate.IncludeInHotlist.FieldLabel;
            NewUdfSetupDate.IncludeInHotlist.FieldName = udfSetupDate.IncludeInHotlist.FieldName;
            NewUdfSetupDate.IncludeInHotlist.Tag = udfSetupDate.IncludeInHotlist.Tag;
            NewUdfSetupDate.AnnuallyRecurringEvent.Value = udfSetupDate.AnnuallyRecurringEvent.Value;
            NewUdfSetupDate.AnnuallyRecurringEvent.Key = udfSetupDate.AnnuallyRecurringEvent.Key;
            NewUdfSetupDate.AnnuallyRecurringEvent.OptionListDefined = udfSetupDate.AnnuallyRecurringEvent.OptionListDefined;
            NewUdfSetupDate.AnnuallyRecurringEvent.OptionListExclusive = udfSetupDate.AnnuallyRecurringEvent.OptionListExclusive;
            NewUdfSetupDate.AnnuallyRecurringEvent.Mandatory = udfSetupDate.AnnuallyRecurringEvent.Mandatory;
            NewUdfSetupDate.AnnuallyRecurringEvent.OptionListId = udfSetupDate.AnnuallyRecurringEvent.OptionListId;
            NewUdfSetupDate.AnnuallyRecurringEvent.ResourceId = udfSetupDate.AnnuallyRecurringEvent.ResourceId;
            NewUdfSetupDate.AnnuallyRecurringEvent.Modifiable = udfSetupDate.AnnuallyRecurringEvent.Modifiable;
            NewUdfSetupDate.AnnuallyRecurringEvent.FieldLabel = udfSetupDate.AnnuallyRecurringEvent.FieldLabel;
            NewUdfSetupDate.AnnuallyRecurringEvent.FieldName = udfSetupDate.AnnuallyRecurringEvent.FieldName;
            NewUdfSetupDate.AnnuallyRecurringEvent.Tag = udfSetupDate.AnnuallyRecurringEvent.Tag;
            // This is a separate field from AnnuallyRecurringEvent above, and it is copied in full
            // on its own.
            NewUdfSetupDate.AnnuallyRecurringEventWithYear.Value = udfSetupDate.AnnuallyRecurringEventWithYear.Value;
            NewUdfSetupDate.AnnuallyRecurringEventWithYear.Key = udfSetupDate.AnnuallyRecurringEventWithYear.Key;
            NewUdfSetupDate.AnnuallyRecurringEventWithYear.OptionListDefined = udfSetupDate.AnnuallyRecurringEventWithYear.OptionListDefined;
            NewUdfSetupDate.AnnuallyRecurringEventWithYear.OptionListExclusive = udfSetupDate.AnnuallyRecurringEventWithYear.OptionListExclusive;
            NewUdfSetupDate.AnnuallyRecurringEventWithYear.Mandatory = udfSetupDate.AnnuallyRecurringEventWithYear.Mandatory;
            NewUdfSetupDate.AnnuallyRecurringEventWithYear.OptionListId = udfSetupDate.AnnuallyRecurringEventWithYear.OptionListId;
            NewUdfSetupDate.AnnuallyRecurringEventWithYear.ResourceId = udfSetupDate.AnnuallyRecurringEventWithYear.ResourceId;
            NewUdfSetupDate.AnnuallyRecurringEventWithYear.Modifiable = udfSetupDate.AnnuallyRecurringEventWithYear.Modifiable;
            NewUdfSetupDate.AnnuallyRecurringEventWithYear.FieldLabel = udfSetupDate.AnnuallyRecurringEventWithYear.FieldLabel;
            NewUdfSetupDate.AnnuallyRecurringEventWithYear.FieldName = udfSetupDate.AnnuallyRecurringEventWithYear.FieldName;
            NewUdfSetupDate.AnnuallyRecurringEventWithYear.Tag = udfSetupDate.AnnuallyRecurringEventWithYear.Tag;
            //Copy in UdfSetup
            NewUdfSetupDate.Name.MustBeUserOrGroupKey = udfSetupDate.Name.MustBeUserOrGroupKey;
            // Name and the other fields copied with these four extra rules (AlternateSortValue,
            // Creator, RequestedBy, Owner, ReadAccess, ParentFolder) take the two key rules and
            // the character limits before the eleven common properties. Any field that has these
            // rules has to copy all four, or the client gets the defaults of the web-service type
            // instead.
            NewUdfSetupDate.Name.MustBeUserKey = udfSetupDate.Name.MustBeUserKey;
            NewUdfSetupDate.Name.MaximumCharacters = udfSetupDate.Name.MaximumCharacters;
            NewUdfSetupDate.Name.MinimumCharacters = udfSetupDate.Name.MinimumCharacters;
            NewUdfSetupDate.Name.Value = udfSetupDate.Name.Value;
            NewUdfSetupDate.Name.Key = udfSetupDate.Name.Key;
            NewUdfSetupDate.Name.OptionListDefined = udfSetupDate.Name.OptionListDefined;
            NewUdfSetupDate.Name.OptionListExclusive = udfSetupDate.Name.OptionListExclusive;
            NewUdfSetupDate.Name.Mandatory = udfSetupDate.Name.Mandatory;
            NewUdfSetupDate.Name.OptionListId = udfSetupDate.Name.OptionListId;
            NewUdfSetupDate.Name.ResourceId = udfSetupDate.Name.ResourceId;
            NewUdfSetupDate.Name.Modifiable = udfSetupDate.Name.Modifiable;
            NewUdfSetupDate.Name.FieldLabel = udfSetupDate.Name.FieldLabel;
            NewUdfSetupDate.Name.FieldName = udfSetupDate.Name.FieldName;
            NewUdfSetupDate.Name.Tag = udfSetupDate.Name.Tag;
            NewUdfSetupDate.AlternateSortValue.MustBeUserOrGroupKey = udfSetupDate.AlternateSortValue.MustBeUserOrGroupKey;
            NewUdfSetupDate.AlternateSortValue.MustBeUserKey = udfSetupDate.AlternateSortValue.MustBeUserKey;
            NewUdfSetupDate.AlternateSortValue.MaximumCharacters = udfSetupDate.AlternateSortValue.MaximumCharacters;
            NewUdfSetupDate.AlternateSortValue.MinimumCharacters = udfSetupDate.AlternateSortValue.MinimumCharacters;
            NewUdfSetupDate.AlternateSortValue.Value = udfSetupDate.AlternateSortValue.Value;
            NewUdfSetupDate.AlternateSortValue.Key = udfSetupDate.AlternateSortValue.Key;
            NewUdfSetupDate.AlternateSortValue.OptionListDefined = udfSetupDate.AlternateSortValue.OptionListDefined;
            NewUdfSetupDate.AlternateSortValue.OptionListExclusive = udfSetupDate.AlternateSortValue.OptionListExclusive;
            NewUdfSetupDate.AlternateSortValue.Mandatory = udfSetupDate.AlternateSortValue.Mandatory;
            NewUdfSetupDate.AlternateSortValue.OptionListId = udfSetupDate.AlternateSortValue.OptionListId;
            NewUdfSetupDate.AlternateSortValue.ResourceId = udfSetupDate.AlternateSortValue.ResourceId;
            NewUdfSetupDate.AlternateSortValue.Modifiable = udfSetupDate.AlternateSortValue.Modifiable;
            NewUdfSetupDate.AlternateSortValue.FieldLabel = udfSetupDate.AlternateSortValue.FieldLabel;
            NewUdfSetupDate.AlternateSortValue.FieldName = udfSetupDate.AlternateSortValue.FieldName;
            NewUdfSetupDate.AlternateSortValue.Tag = udfSetupDate.AlternateSortValue.Tag;
            // CreationDate has its own set of properties: NullPossible, TimeValue and DateValue
            // are copied alongside Value. This keeps the client's view of whether the date may be
            // empty consistent with the library object.
            NewUdfSetupDate.CreationDate.NullPossible = udfSetupDate.CreationDate.NullPossible;
            NewUdfSetupDate.CreationDate.TimeValue = udfSetupDate.CreationDate.TimeValue;
            NewUdfSetupDate.CreationDate.DateValue = udfSetupDate.CreationDate.DateValue;
            NewUdfSetupDate.CreationDate.Value = udfSetupDate.CreationDate.Value;
            // The pattern is read from the static MxDateTime.MxDateTimePattern rather than from
            // udfSetupDate, so every returned record carries the same pattern. Clients can use it to
            // read and write the date in the form the library uses.
            NewUdfSetupDate.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewUdfSetupDate.CreationDate.Key = udfSetupDate.CreationDate.Key;
            NewUdfSetupDate.CreationDate.OptionListDefined = udfSetupDate.CreationDate.OptionListDefined;
            NewUdfSetupDate.CreationDate.OptionListExclusive = udfSetupDate.CreationDate.OptionListExclusive;
            NewUdfSetupDate.CreationDate.Mandatory = udfSetupDate.CreationDate.Mandatory;
            NewUdfSetupDate.CreationDate.OptionListId = udfSetupDate.CreationDate.OptionListId;
            NewUdfSetupDate.CreationDate.ResourceId = udfSetupDate.CreationDate.ResourceId;
            NewUdfSetupDate.CreationDate.Modifiable = udfSetupDate.CreationDate.Modifiable;
            NewUdfSetupDate.CreationDate.FieldLabel = udfSetupDate.CreationDate.FieldLabel;
            NewUdfSetupDate.CreationDate.FieldName = udfSetupDate.CreationDate.FieldName;
            NewUdfSetupDate.CreationDate.Tag = udfSetupDate.CreationDate.Tag;
            NewUdfSetupDate.Creator.MustBeUserOrGroupKey = udfSetupDate.Creator.MustBeUserOrGroupKey;
            NewUdfSetupDate.Creator.MustBeUserKey = udfSetupDate.Creator.MustBeUserKey;
            NewUdfSetupDate.Creator.MaximumCharacters = udfSetupDate.Creator.MaximumCharacters;
            NewUdfSetupDate.Creator.MinimumCharacters = udfSetupDate.Creator.MinimumCharacters;
            NewUdfSetupDate.Creator.Value = udfSetupDate.Creator.Value;
            NewUdfSetupDate.Creator.Key = udfSetupDate.Creator.Key;
            NewUdfSetupDate.Creator.OptionListDefined = udfSetupDate.Creator.OptionListDefined;
            NewUdfSetupDate.Creator.OptionListExclusive = udfSetupDate.Creator.OptionListExclusive;
            NewUdfSetupDate.Creator.Mandatory = udfSetupDate.Creator.Mandatory;
            NewUdfSetupDate.Creator.OptionListId = udfSetupDate.Creator.OptionListId;
            NewUdfSetupDate.Creator.ResourceId = udfSetupDate.Creator.ResourceId;
            NewUdfSetupDate.Creator.Modifiable = udfSetupDate.Creator.Modifiable;
            NewUdfSetupDate.Creator.FieldLabel = udfSetupDate.Creator.FieldLabel;
            NewUdfSetupDate.Creator.FieldName = udfSetupDate.Creator.FieldName;
            NewUdfSetupDate.Creator.Tag = udfSetupDate.Creator.Tag;
            NewUdfSetupDate.RequestedBy.MustBeUserOrGroupKey = udfSetupDate.RequestedBy.MustBeUserOrGroupKey;
            NewUdfSetupDate.RequestedBy.MustBeUserKey = udfSetupDate.RequestedBy.MustBeUserKey;
            NewUdfSetupDate.RequestedBy.MaximumCharacters = udfSetupDate.RequestedBy.MaximumCharacters;
            NewUdfSetupDate.RequestedBy.MinimumCharacters = udfSetupDate.RequestedBy.MinimumCharacters;
            NewUdfSetupDate.RequestedBy.Value = udfSetupDate.RequestedBy.Value;
            NewUdfSetupDate.RequestedBy.Key = udfSetupDate.RequestedBy.Key;
            NewUdfSetupDate.RequestedBy.OptionListDefined = udfSetupDate.RequestedBy.OptionListDefined;
            NewUdfSetupDate.RequestedBy.OptionListExclusive = udfSetupDate.RequestedBy.OptionListExclusive;
            NewUdfSetupDate.RequestedBy.Mandatory = udfSetupDate.RequestedBy.Mandatory;
            NewUdfSetupDate.RequestedBy.OptionListId = udfSetupDate.RequestedBy.OptionListId;
            NewUdfSetupDate.RequestedBy.ResourceId = udfSetupDate.RequestedBy.ResourceId;
            NewUdfSetupDate.RequestedBy.Modifiable = udfSetupDate.RequestedBy.Modifiable;
            NewUdfSetupDate.RequestedBy.FieldLabel = udfSetupDate.RequestedBy.FieldLabel;
            NewUdfSetupDate.RequestedBy.FieldName = udfSetupDate.RequestedBy.FieldName;
            NewUdfSetupDate.RequestedBy.Tag = udfSetupDate.RequestedBy.Tag;
            NewUdfSetupDate.Owner.MustBeUserOrGroupKey = udfSetupDate.Owner.MustBeUserOrGroupKey;
            NewUdfSetupDate.Owner.MustBeUserKey = udfSetupDate.Owner.MustBeUserKey;
            NewUdfSetupDate.Owner.MaximumCharacters = udfSetupDate.Owner.MaximumCharacters;
            NewUdfSetupDate.Owner.MinimumCharacters = udfSetupDate.Owner.MinimumCharacters;
            NewUdfSetupDate.Owner.Value = udfSetupDate.Owner.Value;
            NewUdfSetupDate.Owner.Key = udfSetupDate.Owner.Key;
            NewUdfSetupDate.Owner.OptionListDefined = udfSetupDate.Owner.OptionListDefined;
            NewUdfSetupDate.Owner.OptionListExclusive = udfSetupDate.Owner.OptionListExclusive;
            NewUdfSetupDate.Owner.Mandatory = udfSetupDate.Owner.Mandatory;
            NewUdfSetupDate.Owner.OptionListId = udfSetupDate.Owner.OptionListId;
            NewUdfSetupDate.Owner.ResourceId = udfSetupDate.Owner.ResourceId;
            NewUdfSetupDate.Owner.Modifiable = udfSetupDate.Owner.Modifiable;
            NewUdfSetupDate.Owner.FieldLabel = udfSetupDate.Owner.FieldLabel;
            NewUdfSetupDate.Owner.FieldName = udfSetupDate.Owner.FieldName;
            NewUdfSetupDate.Owner.Tag = udfSetupDate.Owner.Tag;
            NewUdfSetupDate.ReadAccess.MustBeUserOrGroupKey = udfSetupDate.ReadAccess.MustBeUserOrGroupKey;
            NewUdfSetupDate.ReadAccess.MustBeUserKey = udfSetupDate.ReadAccess.MustBeUserKey;
            NewUdfSetupDate.ReadAccess.MaximumCharacters = udfSetupDate.ReadAccess.MaximumCharacters;
            NewUdfSetupDate.ReadAccess.MinimumCharacters = udfSetupDate.ReadAccess.MinimumCharacters;
            NewUdfSetupDate.ReadAccess.Value = udfSetupDate.ReadAccess.Value;
            NewUdfSetupDate.ReadAccess.Key = udfSetupDate.ReadAccess.Key;
            NewUdfSetupDate.ReadAccess.OptionListDefined = udfSetupDate.ReadAccess.OptionListDefined;
            NewUdfSetupDate.ReadAccess.OptionListExclusive = udfSetupDate.ReadAccess.OptionListExclusive;
            NewUdfSetupDate.ReadAccess.Mandatory = udfSetupDate.ReadAccess.Mandatory;
            NewUdfSetupDate.ReadAccess.OptionListId = udfSetupDate.ReadAccess.OptionListId;
            NewUdfSetupDate.ReadAccess.ResourceId = udfSetupDate.ReadAccess.ResourceId;
            NewUdfSetupDate.ReadAccess.Modifiable = udfSetupDate.ReadAccess.Modifiable;
            NewUdfSetupDate.ReadAccess.FieldLabel = udfSetupDate.ReadAccess.FieldLabel;
            NewUdfSetupDate.ReadAccess.FieldName = udfSetupDate.ReadAccess.FieldName;
            NewUdfSetupDate.ReadAccess.Tag = udfSetupDate.ReadAccess.Tag;
            // This is the setup's own Mandatory field, the one that says whether the custom field
            // is required. It is a different thing from the Mandatory rule that each field object
            // carries.
            NewUdfSetupDate.Mandatory.Value = udfSetupDate.Mandatory.Value;
            NewUdfSetupDate.Mandatory.Key = udfSetupDate.Mandatory.Key;
            NewUdfSetupDate.Mandatory.OptionListDefined = udfSetupDate.Mandatory.OptionListDefined;
            NewUdfSetupDate.Mandatory.OptionListExclusive = udfSetupDate.Mandatory.OptionListExclusive;
            // This copies the rule on the Mandatory field itself, that is, whether a value for it
            // must be given. It is not the field's value, which is copied two lines up.
            NewUdfSetupDate.Mandatory.Mandatory = udfSetupDate.Mandatory.Mandatory;
            NewUdfSetupDate.Mandatory.OptionListId = udfSetupDate.Mandatory.OptionListId;
            NewUdfSetupDate.Mandatory.ResourceId = udfSetupDate.Mandatory.ResourceId;
            NewUdfSetupDate.Mandatory.Modifiable = udfSetupDate.Mandatory.Modifiable;
            NewUdfSetupDate.Mandatory.FieldLabel = udfSetupDate.Mandatory.FieldLabel;
            NewUdfSetupDate.Mandatory.FieldName = udfSetupDate.Mandatory.FieldName;
            NewUdfSetupDate.Mandatory.Tag = udfSetupDate.Mandatory.Tag;
            NewUdfSetupDate.Inactive.Value = udfSetupDate.Inactive.Value;
            NewUdfSetupDate.Inactive.Key = udfSetupDate.Inactive.Key;
            NewUdfSetupDate.Inactive.OptionListDefined = udfSetupDate.Inactive.OptionListDefined;
            NewUdfSetupDate.Inactive.OptionListExclusive = udfSetupDate.Inactive.OptionListExclusive;
            NewUdfSetupDate.Inactive.Mandatory = udfSetupDate.Inactive.Mandatory;
            NewUdfSetupDate.Inactive.OptionListId = udfSetupDate.Inactive.OptionListId;
            NewUdfSetupDate.Inactive.ResourceId = udfSetupDate.Inactive.ResourceId;
            NewUdfSetupDate.Inactive.Modifiable = udfSetupDate.Inactive.Modifiable;
            NewUdfSetupDate.Inactive.FieldLabel = udfSetupDate.Inactive.FieldLabel;
            NewUdfSetupDate.Inactive.FieldName = udfSetupDate.Inactive.FieldName;
            NewUdfSetupDate.Inactive.Tag = udfSetupDate.Inactive.Tag;
            NewUdfSetupDate.ParentFolder.MustBeUserOrGroupKey = udfSetupDate.ParentFolder.MustBeUserOrGroupKey;
            NewUdfSetupDate.ParentFolder.MustBeUserKey = udfSetupDate.ParentFolder.MustBeUserKey;
            NewUdfSetupDate.ParentFolder.MaximumCharacters = udfSetupDate.ParentFolder.MaximumCharacters;
            NewUdfSetupDate.ParentFolder.MinimumCharacters = udfSetupDate.ParentFolder.MinimumCharacters;
            NewUdfSetupDate.ParentFolder.Value = udfSetupDate.ParentFolder.Value;
            NewUdfSetupDate.ParentFolder.Key = udfSetupDate.ParentFolder.Key;
            NewUdfSetupDate.ParentFolder.OptionListDefined = udfSetupDate.ParentFolder.OptionListDefined;
            NewUdfSetupDate.ParentFolder.OptionListExclusive = udfSetupDate.ParentFolder.OptionListExclusive;
            NewUdfSetupDate.ParentFolder.Mandatory = udfSetupDate.ParentFolder.Mandatory;
            NewUdfSetupDate.ParentFolder.OptionListId = udfSetupDate.ParentFolder.OptionListId;
            NewUdfSetupDate.ParentFolder.ResourceId = udfSetupDate.ParentFolder.ResourceId;
            NewUdfSetupDate.ParentFolder.Modifiable = udfSetupDate.ParentFolder.Modifiable;
            NewUdfSetupDate.ParentFolder.FieldLabel = udfSetupDate.ParentFolder.FieldLabel;
            NewUdfSetupDate.ParentFolder.FieldName = udfSetupDate.ParentFolder.FieldName;
            NewUdfSetupDate.ParentFolder.Tag = udfSetupDate.ParentFolder.Tag;
            // Company, Individual and Contact are copied with the eleven common properties only,
            // without the character limits.
            NewUdfSetupDate.Company.Value = udfSetupDate.Company.Value;
            NewUdfSetupDate.Company.Key = udfSetupDate.Company.Key;
            NewUdfSetupDate.Company.OptionListDefined = udfSetupDate.Company.OptionListDefined;
            NewUdfSetupDate.Company.OptionListExclusive = udfSetupDate.Company.OptionListExclusive;
            NewUdfSetupDate.Company.Mandatory = udfSetupDate.Company.Mandatory;
            NewUdfSetupDate.Company.OptionListId = udfSetupDate.Company.OptionListId;
            NewUdfSetupDate.Company.ResourceId = udfSetupDate.Company.ResourceId;
            NewUdfSetupDate.Company.Modifiable = udfSetupDate.Company.Modifiable;
            NewUdfSetupDate.Company.FieldLabel = udfSetupDate.Company.FieldLabel;
            NewUdfSetupDate.Company.FieldName = udfSetupDate.Company.FieldName;
            NewUdfSetupDate.Company.Tag = udfSetupDate.Company.Tag;
            NewUdfSetupDate.Individual.Value = udfSetupDate.Individual.Value;
            NewUdfSetupDate.Individual.Key = udfSetupDate.Individual.Key;
            NewUdfSetupDate.Individual.OptionListDefined = udfSetupDate.Individual.OptionListDefined;
            NewUdfSetupDate.Individual.OptionListExclusive = udfSetupDate.Individual.OptionListExclusive;
            NewUdfSetupDate.Individual.Mandatory = udfSetupDate.Individual.Mandatory;
            NewUdfSetupDate.Individual.OptionListId = udfSetupDate.Individual.OptionListId;
            NewUdfSetupDate.Individual.ResourceId = udfSetupDate.Individual.ResourceId;
            NewUdfSetupDate.Individual.Modifiable = udfSetupDate.Individual.Modifiable;
            NewUdfSetupDate.Individual.FieldLabel = udfSetupDate.Individual.FieldLabel;
            NewUdfSetupDate.Individual.FieldName = udfSetupDate.Individual.FieldName;
            NewUdfSetupDate.Individual.Tag = udfSetupDate.Individual.Tag;
            NewUdfSetupDate.Contact.Value = udfSetupDate.Contact.Value;
            NewUdfSetupDate.Contact.Key = udfSetupDate.Contact.Key;
            NewUdfSetupDate.Contact.OptionListDefined = udfSetupDate.Contact.OptionListDefined;
            NewUdfSetupDate.Contact.OptionListExclusive = udfSetupDate.Contact.OptionListExclusive;
            NewUdfSetupDate.Contact.Mandatory = udfSetupDate.Contact.Mandatory;
            NewUdfSetupDate.Contact.OptionListId = udfSetupDate.Contact.OptionListId;
            NewUdfSetupDate.Contact.ResourceId = udfSetupDate.Contact.ResourceId;
            NewUdfSetupDate.Contact.Modifiable = udfSetupDate.Contact.Modifiable;
            NewUdfSetupDate.Contact.FieldLabel = udfSetupDate.Contact.FieldLabel;
            NewUdfSetupDate.Contact.FieldName = udfSetupDate.Contact.FieldName;
            NewUdfSetupDate.Contact.Tag = udfSetupDate.Contact.Tag;
            // These flags and Key are plain values on the setup itself rather than nested field
            // objects, so each one is a single assignment.
            NewUdfSetupDate.ToContact = udfSetupDate.ToContact;
            NewUdfSetupDate.ToIndividual = udfSetupDate.ToIndividual;
            NewUdfSetupDate.ToCompany = udfSetupDate.ToCompany;
            NewUdfSetupDate.ForResult = udfSetupDate.ForResult;
            NewUdfSetupDate.ForUser = udfSetupDate.ForUser;
            NewUdfSetupDate.ForCampaign = udfSetupDate.ForCampaign;
            NewUdfSetupDate.ForCSCase = udfSetupDate.ForCSCase;
            NewUdfSetupDate.ForOpportunity = udfSetupDate.ForOpportunity;
            NewUdfSetupDate.ForAbEntry = udfSetupDate.ForAbEntry;
            NewUdfSetupDate.Deletable = udfSetupDate.Deletable;
            // Key is whatever the constructor gave the new object. No stored record is behind it
            // at this point.
            NewUdfSetupDate.Key = udfSetupDate.Key;
        }catch(Valraria.Data.MxException e){
            // Only MxException is turned into a false result with a message. The caller gets no
            // other error channel from this method.
            status = false;
            errMsg = new ErrorMessage();
            // Detail and Message are taken directly from the library's ErrorDetail and
            // ErrorMessage, with no rewording. They are the only error information that reaches
            // the client.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return status;

    }
}
