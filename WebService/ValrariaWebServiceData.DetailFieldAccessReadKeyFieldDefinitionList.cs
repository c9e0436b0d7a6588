/*
 * Exposes a SOAP method that reads a key field definition list from the Valraria data layer for a
 * login string, list key and entry type. It converts the list into the service's own
 * KeyFieldDefinitionList, handed back through the ref parameter. The steps run in a fixed order:
 * get the address book master, create a detail field access bound to the login, turn off label
 * population, read the list, then copy it property by property. Five user-style fields share one
 * set of fifteen properties, and two date fields have their own set. The list's DisplayName and
 * Key are copied last.
 */
using System.Web.Services;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// Returns true and leaves errMsg null on success. Only a Valraria.Data.MxException gives
    /// false with errMsg filled. Any other exception escapes the method, and ASP.NET reports it to
    /// the client as a SOAP fault.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessReadKeyFieldDefinitionList(string sLoginString, string sKeyFieldListKey, int iEntryType, ref KeyFieldDefinitionList ReturnValue, out ErrorMessage errMsg) {
        // Only the catch block clears this flag, so any run that finishes the try block returns
        // true.
        bool success = true;
        // An out parameter must be assigned before the method returns normally. Setting it here
        // covers the success path, and the catch replaces it.
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // The detail field access is created for the caller's login string, so the read below
            // runs under that login.
            Valraria.Data.DetailFieldAccess detailFieldAccess = addressBookMaster.CreateDetailFieldAccess(sLoginString);
            // The flag is set before the read so that the read runs with label population off. The
            // FieldLabel values copied below are whatever the source carries under that setting.
            detailFieldAccess.PopulateFieldLabels = false;
            // If this read throws MxException, control goes straight to the catch. ReturnValue
            // then still holds whatever the caller passed in, because it is only replaced on the
            // next line.
            Valraria.Data.KeyFieldDefinitionList source = detailFieldAccess.ReadKeyFieldDefinitionList(sKeyFieldListKey, iEntryType);
            // The copy blocks below write into ReturnValue.Owner, Name, Creator and the other
            // members without creating them. They rely on this constructor to have created each of
            // those objects.
            ReturnValue = new KeyFieldDefinitionList();

            // This block and the four like it each copy the same fifteen properties, in the same
            // order, from the source field of the same name. Values pass through unchanged,
            // including the user-or-group key constraints and the character limits.
            var owner = ReturnValue.Owner;
            owner.MustBeUserOrGroupKey = source.Owner.MustBeUserOrGroupKey;
            owner.MustBeUserKey = source.Owner.MustBeUserKey;
            owner.MaximumCharacters = source.Owner.MaximumCharacters;
            owner.MinimumCharacters = source.Owner.MinimumCharacters;
            owner.Value = source.Owner.Value;
            owner.Key = source.Owner.Key;
            owner.OptionListDefined = source.Owner.OptionListDefined;
            owner.OptionListExclusive = source.Owner.OptionListExclusive;
            owner.Mandatory = source.Owner.Mandatory;
            owner.OptionListId = source.Owner.OptionListId;
            owner.ResourceId = source.Owner.ResourceId;
            owner.Modifiable = source.Owner.Modifiable;
            owner.FieldLabel = source.Owner.FieldLabel;
            owner.FieldName = source.Owner.FieldName;
            owner.Tag = source.Owner.Tag;

            // Same fifteen-property copy as Owner, from source.Name.
            var name = ReturnValue.Name;
            name.MustBeUserOrGroupKey = source.Name.MustBeUserOrGroupKey;
            name.MustBeUserKey = source.Name.MustBeUserKey;
            name.MaximumCharacters = source.Name.MaximumCharacters;
            name.MinimumCharacters = source.Name.MinimumCharacters;
            name.Value = source.Name.Value;
            name.Key = source.Name.Key;
            name.OptionListDefined = source.Name.OptionListDefined;
            name.OptionListExclusive = source.Name.OptionListExclusive;
            name.Mandatory = source.Name.Mandatory;
            name.OptionListId = source.Name.OptionListId;
            name.ResourceId = source.Name.ResourceId;
            name.Modifiable = source.Name.Modifiable;
            name.FieldLabel = source.Name.FieldLabel;
            name.FieldName = source.Name.FieldName;
            name.Tag = source.Name.Tag;

            // Same fifteen-property copy, from source.Creator.
            var creator = ReturnValue.Creator;
            creator.MustBeUserOrGroupKey = source.Creator.MustBeUserOrGroupKey;
            creator.MustBeUserKey = source.Creator.MustBeUserKey;
            creator.MaximumCharacters = source.Creator.MaximumCharacters;
            creator.MinimumCharacters = source.Creator.MinimumCharacters;
            creator.Value = source.Creator.Value;
            creator.Key = source.Creator.Key;
            creator.OptionListDefined = source.Creator.OptionListDefined;
            creator.OptionListExclusive = source.Creator.OptionListExclusive;
            creator.Mandatory = source.Creator.Mandatory;
            creator.OptionListId = source.Creator.OptionListId;
            creator.ResourceId = source.Creator.ResourceId;
            creator.Modifiable = source.Creator.Modifiable;
            creator.FieldLabel = source.Creator.FieldLabel;
            creator.FieldName = source.Creator.FieldName;
            creator.Tag = source.Creator.Tag;

            // Same fifteen-property copy, from source.RequestedBy.
            var requestedBy = ReturnValue.RequestedBy;
            requestedBy.MustBeUserOrGroupKey = source.RequestedBy.MustBeUserOrGroupKey;
            requestedBy.MustBeUserKey = source.RequestedBy.MustBeUserKey;
            requestedBy.MaximumCharacters = source.RequestedBy.MaximumCharacters;
            requestedBy.MinimumCharacters = source.RequestedBy.MinimumCharacters;
            requestedBy.Value = source.RequestedBy.Value;
            requestedBy.Key = source.RequestedBy.Key;
            requestedBy.OptionListDefined = source.RequestedBy.OptionListDefined;
            requestedBy.OptionListExclusive = source.RequestedBy.OptionListExclusive;
            requestedBy.Mandatory = source.RequestedBy.Mandatory;
            requestedBy.OptionListId = source.RequestedBy.OptionListId;
            requestedBy.ResourceId = source.RequestedBy.ResourceId;
            requestedBy.Modifiable = source.RequestedBy.Modifiable;
            requestedBy.FieldLabel = source.RequestedBy.FieldLabel;
            requestedBy.FieldName = source.RequestedBy.FieldName;
            requestedBy.Tag = source.RequestedBy.Tag;

            // Date fields have no key constraints or character limits. They carry NullPossible,
            // TimeValue, DateValue and a pattern, plus the common option-list, mandatory,
            // resource, label and tag properties.
            var creationDate = ReturnValue.CreationDate;
            creationDate.NullPossible = source.CreationDate.NullPossible;
            creationDate.TimeValue = source.CreationDate.TimeValue;
            creationDate.DateValue = source.CreationDate.DateValue;
            creationDate.Value = source.CreationDate.Value;
            // The pattern is not copied from the source field. It comes from the static
            // Valraria.Data.MxDateTime setting, so both dates report whatever that setting holds
            // at call time.
            creationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            creationDate.Key = source.CreationDate.Key;
            creationDate.OptionListDefined = source.CreationDate.OptionListDefined;
            creationDate.OptionListExclusive = source.CreationDate.OptionListExclusive;
            creationDate.Mandatory = source.CreationDate.Mandatory;
            creationDate.OptionListId = source.CreationDate.OptionListId;
            creationDate.ResourceId = source.CreationDate.ResourceId;
            creationDate.Modifiable = source.CreationDate.Modifiable;
            creationDate.FieldLabel = source.CreationDate.FieldLabel;
            creationDate.FieldName = source.CreationDate.FieldName;
            creationDate.Tag = source.CreationDate.Tag;

            // Same date-field copy as CreationDate, and its pattern also comes from the static
            // setting rather than from the source.
            var lastModifiedDate = ReturnValue.LastModifiedDate;
            lastModifiedDate.NullPossible = source.LastModifiedDate.NullPossible;
            lastModifiedDate.TimeValue = source.LastModifiedDate.TimeValue;
            lastModifiedDate.DateValue = source.LastModifiedDate.DateValue;
            lastModifiedDate.Value = source.LastModifiedDate.Value;
            lastModifiedDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            lastModifiedDate.Key = source.LastModifiedDate.Key;
            lastModifiedDate.OptionListDefined = source.LastModifiedDate.OptionListDefined;
            lastModifiedDate.OptionListExclusive = source.LastModifiedDate.OptionListExclusive;
            lastModifiedDate.Mandatory = source.LastModifiedDate.Mandatory;
            lastModifiedDate.OptionListId = source.LastModifiedDate.OptionListId;
            lastModifiedDate.ResourceId = source.LastModifiedDate.ResourceId;
            lastModifiedDate.Modifiable = source.LastModifiedDate.Modifiable;
            lastModifiedDate.FieldLabel = source.LastModifiedDate.FieldLabel;
            lastModifiedDate.FieldName = source.LastModifiedDate.FieldName;
            lastModifiedDate.Tag = source.LastModifiedDate.Tag;

            // Same fifteen-property copy as Owner, from source.LastModifiedBy.
            var lastModifiedBy = ReturnValue.LastModifiedBy;
            lastModifiedBy.MustBeUserOrGroupKey = source.LastModifiedBy.MustBeUserOrGroupKey;
            lastModifiedBy.MustBeUserKey = source.LastModifiedBy.MustBeUserKey;
            lastModifiedBy.MaximumCharacters = source.LastModifiedBy.MaximumCharacters;
            lastModifiedBy.MinimumCharacters = source.LastModifiedBy.MinimumCharacters;
            lastModifiedBy.Value = source.LastModifiedBy.Value;
            lastModifiedBy.Key = source.LastModifiedBy.Key;
            lastModifiedBy.OptionListDefined = source.LastModifiedBy.OptionListDefined;
            lastModifiedBy.OptionListExclusive = source.LastModifiedBy.OptionListExclusive;
            lastModifiedBy.Mandatory = source.LastModifiedBy.Mandatory;
            lastModifiedBy.OptionListId = source.LastModifiedBy.OptionListId;
            lastModifiedBy.ResourceId = source.LastModifiedBy.ResourceId;
            lastModifiedBy.Modifiable = source.LastModifiedBy.Modifiable;
            lastModifiedBy.FieldLabel = source.LastModifiedBy.FieldLabel;
            lastModifiedBy.FieldName = source.LastModifiedBy.FieldName;
            lastModifiedBy.Tag = source.LastModifiedBy.Tag;

            // These two belong to the list itself. This Key identifies the list and is separate
            // from the Key of each field copied above.
            ReturnValue.DisplayName = source.DisplayName;
            ReturnValue.Key = source.Key;
        } catch (Valraria.Data.MxException e) {
            // If MxException is thrown partway through the copying, ReturnValue already holds the
            // new object with only the earlier blocks filled. The caller sees that partly filled
            // object alongside a false result.
            success = false;
            errMsg = new ErrorMessage();
            // The exception's ErrorDetail and ErrorMessage map onto Detail and Message of the
            // returned ErrorMessage.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // This is the single exit for both the success path and the caught MxException path.
        return success;
    }
}
