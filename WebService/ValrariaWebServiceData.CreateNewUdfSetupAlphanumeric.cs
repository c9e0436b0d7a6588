/*
 * Builds a default UdfSetupAlphanumeric record for web callers. It constructs a
 * Valraria.Data.UdfSetupAlphanumeric with its parameterless constructor and reads its sub-settings
 * back out: value, key, option-list flags, mandatory and modifiable flags, label, name, tag, and
 * type-specific limits. These are copied one assignment at a time into the service's own
 * UdfSetupAlphanumeric, which the caller receives through an out parameter. The outcome is
 * reported through the bool return value and an ErrorMessage out parameter instead of a thrown
 * exception, but only for Valraria.Data.MxException. Any other exception leaves the method. There
 * is no shared state between calls, so each call builds a fresh pair of objects.
 */
using System.Web;
using System.Web.Services;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// The WebMethod attribute exposes this as an ASMX operation, so both out parameters travel
    /// back to the client in the response message along with the bool result.
    /// </summary>
    [WebMethod]
    public bool CreateNewUdfSetupAlphanumeric(out UdfSetupAlphanumeric NewUdfSetupAlphanumeric, out ErrorMessage errMsg)
    {
        // The method starts by assuming success. Only the MxException handler below sets this to
        // false, so any path that finishes the copy returns true.
        bool success = true;
        // C# requires every out parameter to be assigned before the method returns. Clearing both
        // here gives them a defined value even if the very first constructor call throws.
        NewUdfSetupAlphanumeric = null;
        // errMsg stays null on success, so a non-null errMsg appears only when the catch block has
        // run.
        errMsg = null;

        try
        {
            // The library constructor is the sole source of defaults here. Nothing in this method
            // sets values on this instance. It is only read from below and then dropped when the
            // method returns.
            Valraria.Data.UdfSetupAlphanumeric NewUdfSetupAlphanumericTemp = new Valraria.Data.UdfSetupAlphanumeric();
            // The service object is created before any copying. An exception part-way through
            // therefore leaves the caller with a partly filled record rather than null. Each
            // nested setting such as MaximumCharacters must already exist after this constructor,
            // because the lines below assign into them directly. A missing one would throw a
            // NullReferenceException, which the catch below does not handle.
            NewUdfSetupAlphanumeric = new UdfSetupAlphanumeric();
            // The MaximumCharacters setting carries a value plus its own MaximumValue and
            // MinimumValue bounds. All three are copied so the caller sees the same permitted
            // range the library instance starts with.
            NewUdfSetupAlphanumeric.MaximumCharacters.Value = NewUdfSetupAlphanumericTemp.MaximumCharacters.Value;
            NewUdfSetupAlphanumeric.MaximumCharacters.MaximumValue = NewUdfSetupAlphanumericTemp.MaximumCharacters.MaximumValue;
            NewUdfSetupAlphanumeric.MaximumCharacters.MinimumValue = NewUdfSetupAlphanumericTemp.MaximumCharacters.MinimumValue;
            // From Key onward, the MaximumCharacters lines copy the common set of properties that
            // every nested setting in this method carries. That set is Key, OptionListDefined,
            // OptionListExclusive, Mandatory, OptionListId, ResourceId, Modifiable, FieldLabel,
            // FieldName and Tag.
            NewUdfSetupAlphanumeric.MaximumCharacters.Key = NewUdfSetupAlphanumericTemp.MaximumCharacters.Key;
            NewUdfSetupAlphanumeric.MaximumCharacters.OptionListDefined = NewUdfSetupAlphanumericTemp.MaximumCharacters.OptionListDefined;
            NewUdfSetupAlphanumeric.MaximumCharacters.OptionListExclusive = NewUdfSetupAlphanumericTemp.MaximumCharacters.OptionListExclusive;
            NewUdfSetupAlphanumeric.MaximumCharacters.Mandatory = NewUdfSetupAlphanumericTemp.MaximumCharacters.Mandatory;
            NewUdfSetupAlphanumeric.MaximumCharacters.OptionListId = NewUdfSetupAlphanumericTemp.MaximumCharacters.OptionListId;
            NewUdfSetupAlphanumeric.MaximumCharacters.ResourceId = NewUdfSetupAlphanumericTemp.MaximumCharacters.ResourceId;
            NewUdfSetupAlphanumeric.MaximumCharacters.Modifiable = NewUdfSetupAlphanumericTemp.MaximumCharacters.Modifiable;
            NewUdfSetupAlphanumeric.MaximumCharacters.FieldLabel = NewUdfSetupAlphanumericTemp.MaximumCharacters.FieldLabel;
            NewUdfSetupAlphanumeric.MaximumCharacters.FieldName = NewUdfSetupAlphanumericTemp.MaximumCharacters.FieldName;
            NewUdfSetupAlphanumeric.MaximumCharacters.Tag = NewUdfSetupAlphanumericTemp.MaximumCharacters.Tag;
            // Encrypted has no bounds or character limits. Only its value and the common set are
            // copied.
            NewUdfSetupAlphanumeric.Encrypted.Value = NewUdfSetupAlphanumericTemp.Encrypted.Value;
            NewUdfSetupAlphanumeric.Encrypted.Key = NewUdfSetupAlphanumericTemp.Encrypted.Key;
            NewUdfSetupAlphanumeric.Encrypted.OptionListDefined = NewUdfSetupAlphanumericTemp.Encrypted.OptionListDefined;
            NewUdfSetupAlphanumeric.Encrypted.OptionListExclusive = NewUdfSetupAlphanumericTemp.Encrypted.OptionListExclusive;
            NewUdfSetupAlphanumeric.Encrypted.Mandatory = NewUdfSetupAlphanumericTemp.Encrypted.Mandatory;
            NewUdfSetupAlphanumeric.Encrypted.OptionListId = NewUdfSetupAlphanumericTemp.Encrypted.OptionListId;
            NewUdfSetupAlphanumeric.Encrypted.ResourceId = NewUdfSetupAlphanumericTemp.Encrypted.ResourceId;
            NewUdfSetupAlphanumeric.Encrypted.Modifiable = NewUdfSetupAlphanumericTemp.Encrypted.Modifiable;
            NewUdfSetupAlphanumeric.Encrypted.FieldLabel = NewUdfSetupAlphanumericTemp.Encrypted.FieldLabel;
            NewUdfSetupAlphanumeric.Encrypted.FieldName = NewUdfSetupAlphanumericTemp.Encrypted.FieldName;
            NewUdfSetupAlphanumeric.Encrypted.Tag = NewUdfSetupAlphanumericTemp.Encrypted.Tag;
            // Name uses the wider text-style shape. It adds MustBeUserOrGroupKey, MustBeUserKey,
            // MaximumCharacters and MinimumCharacters before the value and the common set.
            // AlternateSortValue, Creator, RequestedBy, Owner, ReadAccess and ParentFolder are
            // copied with the same sequence.
            NewUdfSetupAlphanumeric.Name.MustBeUserOrGroupKey = NewUdfSetupAlphanumericTemp.Name.MustBeUserOrGroupKey;
            NewUdfSetupAlphanumeric.Name.MustBeUserKey = NewUdfSetupAlphanumericTemp.Name.MustBeUserKey;
            // Here MaximumCharacters is a plain property of Name, assigned directly. The top-level
            // MaximumCharacters setting, by contrast, is an object whose Value and bounds were
            // copied separately above.
            NewUdfSetupAlphanumeric.Name.MaximumCharacters = NewUdfSetupAlphanumericTemp.Name.MaximumCharacters;
            NewUdfSetupAlphanumeric.Name.MinimumCharacters = NewUdfSetupAlphanumericTemp.Name.MinimumCharacters;
            NewUdfSetupAlphanumeric.Name.Value = NewUdfSetupAlphanumericTemp.Name.Value;
            NewUdfSetupAlphanumeric.Name.Key = NewUdfSetupAlphanumericTemp.Name.Key;
            NewUdfSetupAlphanumeric.Name.OptionListDefined = NewUdfSetupAlphanumericTemp.Name.OptionListDefined;
            NewUdfSetupAlphanumeric.Name.OptionListExclusive = NewUdfSetupAlphanumericTemp.Name.OptionListExclusive;
            NewUdfSetupAlphanumeric.Name.Mandatory = NewUdfSetupAlphanumericTemp.Name.Mandatory;
            NewUdfSetupAlphanumeric.Name.OptionListId = NewUdfSetupAlphanumericTemp.Name.OptionListId;
            NewUdfSetupAlphanumeric.Name.ResourceId = NewUdfSetupAlphanumericTemp.Name.ResourceId;
            NewUdfSetupAlphanumeric.Name.Modifiable = NewUdfSetupAlphanumericTemp.Name.Modifiable;
            NewUdfSetupAlphanumeric.Name.FieldLabel = NewUdfSetupAlphanumericTemp.Name.FieldLabel;
            NewUdfSetupAlphanumeric.Name.FieldName = NewUdfSetupAlphanumericTemp.Name.FieldName;
            NewUdfSetupAlphanumeric.Name.Tag = NewUdfSetupAlphanumericTemp.Name.Tag;
            // AlternateSortValue repeats the Name sequence line for line. A property added to that
            // shape in the library needs a matching line in every such group, or the caller
            // receives the service type's own default for it.
            NewUdfSetupAlphanumeric.AlternateSortValue.MustBeUserOrGroupKey = NewUdfSetupAlphanumericTemp.AlternateSortValue.MustBeUserOrGroupKey;
            NewUdfSetupAlphanumeric.AlternateSortValue.MustBeUserKey = NewUdfSetupAlphanumericTemp.AlternateSortValue.MustBeUserKey;
            NewUdfSetupAlphanumeric.AlternateSortValue.MaximumCharacters = NewUdfSetupAlphanumericTemp.AlternateSortValue.MaximumCharacters;
            NewUdfSetupAlphanumeric.AlternateSortValue.MinimumCharacters = NewUdfSetupAlphanumericTemp.AlternateSortValue.MinimumCharacters;
            NewUdfSetupAlphanumeric.AlternateSortValue.Value = NewUdfSetupAlphanumericTemp.AlternateSortValue.Value;
            NewUdfSetupAlphanumeric.AlternateSortValue.Key = NewUdfSetupAlphanumericTemp.AlternateSortValue.Key;
            NewUdfSetupAlphanumeric.AlternateSortValue.OptionListDefined = NewUdfSetupAlphanumericTemp.AlternateSortValue.OptionListDefined;
            NewUdfSetupAlphanumeric.AlternateSortValue.OptionListExclusive = NewUdfSetupAlphanumericTemp.AlternateSortValue.OptionListExclusive;
            NewUdfSetupAlphanumeric.AlternateSortValue.Mandatory = NewUdfSetupAlphanumericTemp.AlternateSortValue.Mandatory;
            NewUdfSetupAlphanumeric.AlternateSortValue.OptionListId = NewUdfSetupAlphanumericTemp.AlternateSortValue.OptionListId;
            NewUdfSetupAlphanumeric.AlternateSortValue.ResourceId = NewUdfSetupAlphanumericTemp.AlternateSortValue.ResourceId;
            NewUdfSetupAlphanumeric.AlternateSortValue.Modifiable = NewUdfSetupAlphanumericTemp.AlternateSortValue.Modifiable;
            NewUdfSetupAlphanumeric.AlternateSortValue.FieldLabel = NewUdfSetupAlphanumericTemp.AlternateSortValue.FieldLabel;
            NewUdfSetupAlphanumeric.AlternateSortValue.FieldName = NewUdfSetupAlphanumericTemp.AlternateSortValue.FieldName;
            NewUdfSetupAlphanumeric.AlternateSortValue.Tag = NewUdfSetupAlphanumericTemp.AlternateSortValue.Tag;
            // CreationDate carries NullPossible plus separate TimeValue and DateValue parts, with
            // Value alongside them. All four are copied from the default instance, so the caller
            // sees whatever date state the library constructor produced.
            NewUdfSetupAlphanumeric.CreationDate.NullPossible = NewUdfSetupAlphanumericTemp.CreationDate.NullPossible;
            NewUdfSetupAlphanumeric.CreationDate.TimeValue = NewUdfSetupAlphanumericTemp.CreationDate.TimeValue;
            NewUdfSetupAlphanumeric.CreationDate.DateValue = NewUdfSetupAlphanumericTemp.CreationDate.DateValue;
            NewUdfSetupAlphanumeric.CreationDate.Value = NewUdfSetupAlphanumericTemp.CreationDate.Value;
            // This is the only setting not read from the default instance. The pattern comes from
            // the static Valraria.Data.MxDateTime.MxDateTimePattern, so every date returned by
            // this service describes its format with the same pattern, whatever the instance
            // holds.
            NewUdfSetupAlphanumeric.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // The rest of CreationDate copies the common set, with the same properties and order
            // used for every other nested setting.
            NewUdfSetupAlphanumeric.CreationDate.Key = NewUdfSetupAlphanumericTemp.CreationDate.Key;
            NewUdfSetupAlphanumeric.CreationDate.OptionListDefined = NewUdfSetupAlphanumericTemp.CreationDate.OptionListDefined;
            NewUdfSetupAlphanumeric.CreationDate.OptionListExclusive = NewUdfSetupAlphanumericTemp.CreationDate.OptionListExclusive;
            NewUdfSetupAlphanumeric.CreationDate.Mandatory = NewUdfSetupAlphanumericTemp.CreationDate.Mandatory;
            NewUdfSetupAlphanumeric.CreationDate.OptionListId = NewUdfSetupAlphanumericTemp.CreationDate.OptionListId;
            NewUdfSetupAlphanumeric.CreationDate.ResourceId = NewUdfSetupAlphanumericTemp.CreationDate.ResourceId;
            NewUdfSetupAlphanumeric.CreationDate.Modifiable = NewUdfSetupAlphanumericTemp.CreationDate.Modifiable;
            NewUdfSetupAlphanumeric.CreationDate.FieldLabel = NewUdfSetupAlphanumericTemp.CreationDate.FieldLabel;
            NewUdfSetupAlphanumeric.CreationDate.FieldName = NewUdfSetupAlphanumericTemp.CreationDate.FieldName;
            NewUdfSetupAlphanumeric.CreationDate.Tag = NewUdfSetupAlphanumericTemp.CreationDate.Tag;
            // Creator follows the text-style sequence: the two key restrictions, the character
            // limits, then the value and the common set.
            NewUdfSetupAlphanumeric.Creator.MustBeUserOrGroupKey = NewUdfSetupAlphanumericTemp.Creator.MustBeUserOrGroupKey;
            NewUdfSetupAlphanumeric.Creator.MustBeUserKey = NewUdfSetupAlphanumericTemp.Creator.MustBeUserKey;
            NewUdfSetupAlphanumeric.Creator.MaximumCharacters = NewUdfSetupAlphanumericTemp.Creator.MaximumCharacters;
            NewUdfSetupAlphanumeric.Creator.MinimumCharacters = NewUdfSetupAlphanumericTemp.Creator.MinimumCharacters;
            NewUdfSetupAlphanumeric.Creator.Value = NewUdfSetupAlphanumericTemp.Creator.Value;
            NewUdfSetupAlphanumeric.Creator.Key = NewUdfSetupAlphanumericTemp.Creator.Key;
            NewUdfSetupAlphanumeric.Creator.OptionListDefined = NewUdfSetupAlphanumericTemp.Creator.OptionListDefined;
            NewUdfSetupAlphanumeric.Creator.OptionListExclusive = NewUdfSetupAlphanumericTemp.Creator.OptionListExclusive;
            NewUdfSetupAlphanumeric.Creator.Mandatory = NewUdfSetupAlphanumericTemp.Creator.Mandatory;
            NewUdfSetupAlphanumeric.Creator.OptionListId = NewUdfSetupAlphanumericTemp.Creator.OptionListId;
            NewUdfSetupAlphanumeric.Creator.ResourceId = NewUdfSetupAlphanumericTemp.Creator.ResourceId;
            NewUdfSetupAlphanumeric.Creator.Modifiable = NewUdfSetupAlphanumericTemp.Creator.Modifiable;
            NewUdfSetupAlphanumeric.Creator.FieldLabel = NewUdfSetupAlphanumericTemp.Creator.FieldLabel;
            NewUdfSetupAlphanumeric.Creator.FieldName = NewUdfSetupAlphanumericTemp.Creator.FieldName;
            NewUdfSetupAlphanumeric.Creator.Tag = NewUdfSetupAlphanumericTemp.Creator.Tag;
            // RequestedBy is copied with the same text-style sequence as Creator and Owner.
            NewUdfSetupAlphanumeric.RequestedBy.MustBeUserOrGroupKey = NewUdfSetupAlphanumericTemp.RequestedBy.MustBeUserOrGroupKey;
            NewUdfSetupAlphanumeric.RequestedBy.MustBeUserKey = NewUdfSetupAlphanumericTemp.RequestedBy.MustBeUserKey;
            NewUdfSetupAlphanumeric.RequestedBy.MaximumCharacters = NewUdfSetupAlphanumericTemp.RequestedBy.MaximumCharacters;
            NewUdfSetupAlphanumeric.RequestedBy.MinimumCharacters = NewUdfSetupAlphanumericTemp.RequestedBy.MinimumCharacters;
            NewUdfSetupAlphanumeric.RequestedBy.Value = NewUdfSetupAlphanumericTemp.RequestedBy.Value;
            NewUdfSetupAlphanumeric.RequestedBy.Key = NewUdfSetupAlphanumericTemp.RequestedBy.Key;
            NewUdfSetupAlphanumeric.RequestedBy.OptionListDefined = NewUdfSetupAlphanumericTemp.RequestedBy.OptionListDefined;
            NewUdfSetupAlphanumeric.RequestedBy.OptionListExclusive = NewUdfSetupAlphanumericTemp.RequestedBy.OptionListExclusive;
            NewUdfSetupAlphanumeric.RequestedBy.Mandatory = NewUdfSetupAlphanumericTemp.RequestedBy.Mandatory;
            NewUdfSetupAlphanumeric.RequestedBy.OptionListId = NewUdfSetupAlphanumericTemp.RequestedBy.OptionListId;
            NewUdfSetupAlphanumeric.RequestedBy.ResourceId = NewUdfSetupAlphanumericTemp.RequestedBy.ResourceId;
            NewUdfSetupAlphanumeric.RequestedBy.Modifiable = NewUdfSetupAlphanumericTemp.RequestedBy.Modifiable;
            NewUdfSetupAlphanumeric.RequestedBy.FieldLabel = NewUdfSetupAlphanumericTemp.RequestedBy.FieldLabel;
            NewUdfSetupAlphanumeric.RequestedBy.FieldName = NewUdfSetupAlphanumericTemp.RequestedBy.FieldName;
            NewUdfSetupAlphanumeric.RequestedBy.Tag = NewUdfSetupAlphanumericTemp.RequestedBy.Tag;
            // Owner uses the same text-style sequence. Its MustBeUserOrGroupKey and MustBeUserKey
            // flags are passed through unchanged, so any restriction the library sets reaches the
            // caller as-is.
            NewUdfSetupAlphanumeric.Owner.MustBeUserOrGroupKey = NewUdfSetupAlphanumericTemp.Owner.MustBeUserOrGroupKey;
            NewUdfSetupAlphanumeric.Owner.MustBeUserKey = NewUdfSetupAlphanumericTemp.Owner.MustBeUserKey;
            NewUdfSetupAlphanumeric.Owner.MaximumCharacters = NewUdfSetupAlphanumericTemp.Owner.MaximumCharacters;
            NewUdfSetupAlphanumeric.Owner.MinimumCharacters = NewUdfSetupAlphanumericTemp.Owner.MinimumCharacters;
            NewUdfSetupAlphanumeric.Owner.Value = NewUdfSetupAlphanumericTemp.Owner.Value;
            NewUdfSetupAlphanumeric.Owner.Key = NewUdfSetupAlphanumericTemp.Owner.Key;
            NewUdfSetupAlphanumeric.Owner.OptionListDefined = NewUdfSetupAlphanumericTemp.Owner.OptionListDefined;
            NewUdfSetupAlphanumeric.Owner.OptionListExclusive = NewUdfSetupAlphanumericTemp.Owner.OptionListExclusive;
            NewUdfSetupAlphanumeric.Owner.Mandatory = NewUdfSetupAlphanumericTemp.Owner.Mandatory;
            NewUdfSetupAlphanumeric.Owner.OptionListId = NewUdfSetupAlphanumericTemp.Owner.OptionListId;
            NewUdfSetupAlphanumeric.Owner.ResourceId = NewUdfSetupAlphanumericTemp.Owner.ResourceId;
            NewUdfSetupAlphanumeric.Owner.Modifiable = NewUdfSetupAlphanumericTemp.Owner.Modifiable;
            NewUdfSetupAlphanumeric.Owner.FieldLabel = NewUdfSetupAlphanumericTemp.Owner.FieldLabel;
            NewUdfSetupAlphanumeric.Owner.FieldName = NewUdfSetupAlphanumericTemp.Owner.FieldName;
            NewUdfSetupAlphanumeric.Owner.Tag = NewUdfSetupAlphanumericTemp.Owner.Tag;
            // ReadAccess is copied with the text-style sequence as well, including both key
            // restriction flags.
            NewUdfSetupAlphanumeric.ReadAccess.MustBeUserOrGroupKey = NewUdfSetupAlphanumericTemp.ReadAccess.MustBeUserOrGroupKey;
            NewUdfSetupAlphanumeric.ReadAccess.MustBeUserKey = NewUdfSetupAlphanumericTemp.ReadAccess.MustBeUserKey;
            NewUdfSetupAlphanumeric.ReadAccess.MaximumCharacters = NewUdfSetupAlphanumericTemp.ReadAccess.MaximumCharacters;
            NewUdfSetupAlphanumeric.ReadAccess.MinimumCharacters = NewUdfSetupAlphanumericTemp.ReadAccess.MinimumCharacters;
            NewUdfSetupAlphanumeric.ReadAccess.Value = NewUdfSetupAlphanumericTemp.ReadAccess.Value;
            NewUdfSetupAlphanumeric.ReadAccess.Key = NewUdfSetupAlphanumericTemp.ReadAccess.Key;
            NewUdfSetupAlphanumeric.ReadAccess.OptionListDefined = NewUdfSetupAlphanumericTemp.ReadAccess.OptionListDefined;
            NewUdfSetupAlphanumeric.ReadAccess.OptionListExclusive = NewUdfSetupAlphanumericTemp.ReadAccess.OptionListExclusive;
            NewUdfSetupAlphanumeric.ReadAccess.Mandatory = NewUdfSetupAlphanumericTemp.ReadAccess.Mandatory;
            NewUdfSetupAlphanumeric.ReadAccess.OptionListId = NewUdfSetupAlphanumericTemp.ReadAccess.OptionListId;
            NewUdfSetupAlphanumeric.ReadAccess.ResourceId = NewUdfSetupAlphanumericTemp.ReadAccess.ResourceId;
            NewUdfSetupAlphanumeric.ReadAccess.Modifiable = NewUdfSetupAlphanumericTemp.ReadAccess.Modifiable;
            NewUdfSetupAlphanumeric.ReadAccess.FieldLabel = NewUdfSetupAlphanumericTemp.ReadAccess.FieldLabel;
            NewUdfSetupAlphanumeric.ReadAccess.FieldName = NewUdfSetupAlphanumericTemp.ReadAccess.FieldName;
            NewUdfSetupAlphanumeric.ReadAccess.Tag = NewUdfSetupAlphanumericTemp.ReadAccess.Tag;
            // Mandatory is a setting whose Value is copied here. The Mandatory property four lines
            // below is that setting's own common flag, a separate property that is copied from the
            // same-named property on the library object.
            NewUdfSetupAlphanumeric.Mandatory.Value = NewUdfSetupAlphanumericTemp.Mandatory.Value;
            NewUdfSetupAlphanumeric.Mandatory.Key = NewUdfSetupAlphanumericTemp.Mandatory.Key;
            NewUdfSetupAlphanumeric.Mandatory.OptionListDefined = NewUdfSetupAlphanumericTemp.Mandatory.OptionListDefined;
            NewUdfSetupAlphanumeric.Mandatory.OptionListExclusive = NewUdfSetupAlphanumericTemp.Mandatory.OptionListExclusive;
            // This assignment is the nested flag of the Mandatory setting, not the setting's
            // value, which was copied by the first line of this group.
            NewUdfSetupAlphanumeric.Mandatory.Mandatory = NewUdfSetupAlphanumericTemp.Mandatory.Mandatory;
            NewUdfSetupAlphanumeric.Mandatory.OptionListId = NewUdfSetupAlphanumericTemp.Mandatory.OptionListId;
            NewUdfSetupAlphanumeric.Mandatory.ResourceId = NewUdfSetupAlphanumericTemp.Mandatory.ResourceId;
            NewUdfSetupAlphanumeric.Mandatory.Modifiable = NewUdfSetupAlphanumericTemp.Mandatory.Modifiable;
            NewUdfSetupAlphanumeric.Mandatory.FieldLabel = NewUdfSetupAlphanumericTemp.Mandatory.FieldLabel;
            NewUdfSetupAlphanumeric.Mandatory.FieldName = NewUdfSetupAlphanumericTemp.Mandatory.FieldName;
            NewUdfSetupAlphanumeric.Mandatory.Tag = NewUdfSetupAlphanumericTemp.Mandatory.Tag;
            // Inactive has no type-specific properties, so only its value and the common set are
            // copied.
            NewUdfSetupAlphanumeric.Inactive.Value = NewUdfSetupAlphanumericTemp.Inactive.Value;
            NewUdfSetupAlphanumeric.Inactive.Key = NewUdfSetupAlphanumericTemp.Inactive.Key;
            NewUdfSetupAlphanumeric.Inactive.OptionListDefined = NewUdfSetupAlphanumericTemp.Inactive.OptionListDefined;
            NewUdfSetupAlphanumeric.Inactive.OptionListExclusive = NewUdfSetupAlphanumericTemp.Inactive.OptionListExclusive;
            NewUdfSetupAlphanumeric.Inactive.Mandatory = NewUdfSetupAlphanumericTemp.Inactive.Mandatory;
            NewUdfSetupAlphanumeric.Inactive.OptionListId = NewUdfSetupAlphanumericTemp.Inactive.OptionListId;
            NewUdfSetupAlphanumeric.Inactive.ResourceId = NewUdfSetupAlphanumericTemp.Inactive.ResourceId;
            NewUdfSetupAlphanumeric.Inactive.Modifiable = NewUdfSetupAlphanumericTemp.Inactive.Modifiable;
            NewUdfSetupAlphanumeric.Inactive.FieldLabel = NewUdfSetupAlphanumericTemp.Inactive.FieldLabel;
            NewUdfSetupAlphanumeric.Inactive.FieldName = NewUdfSetupAlphanumericTemp.Inactive.FieldName;
            NewUdfSetupAlphanumeric.Inactive.Tag = NewUdfSetupAlphanumericTemp.Inactive.Tag;
            // ParentFolder is copied with the text-style sequence, including the key restriction
            // flags and character limits.
            NewUdfSetupAlphanumeric.ParentFolder.MustBeUserOrGroupKey = NewUdfSetupAlphanumericTemp.ParentFolder.MustBeUserOrGroupKey;
            NewUdfSetupAlphanumeric.ParentFolder.MustBeUserKey = NewUdfSetupAlphanumericTemp.ParentFolder.MustBeUserKey;
            NewUdfSetupAlphanumeric.ParentFolder.MaximumCharacters = NewUdfSetupAlphanumericTemp.ParentFolder.MaximumCharacters;
            NewUdfSetupAlphanumeric.ParentFolder.MinimumCharacters = NewUdfSetupAlphanumericTemp.ParentFolder.MinimumCharacters;
            NewUdfSetupAlphanumeric.ParentFolder.Value = NewUdfSetupAlphanumericTemp.ParentFolder.Value;
            NewUdfSetupAlphanumeric.ParentFolder.Key = NewUdfSetupAlphanumericTemp.ParentFolder.Key;
            NewUdfSetupAlphanumeric.ParentFolder.OptionListDefined = NewUdfSetupAlphanumericTemp.ParentFolder.OptionListDefined;
            NewUdfSetupAlphanumeric.ParentFolder.OptionListExclusive = NewUdfSetupAlphanumericTemp.ParentFolder.OptionListExclusive;
            NewUdfSetupAlphanumeric.ParentFolder.Mandatory = NewUdfSetupAlphanumericTemp.ParentFolder.Mandatory;
            NewUdfSetupAlphanumeric.ParentFolder.OptionListId = NewUdfSetupAlphanumericTemp.ParentFolder.OptionListId;
            NewUdfSetupAlphanumeric.ParentFolder.ResourceId = NewUdfSetupAlphanumericTemp.ParentFolder.ResourceId;
            NewUdfSetupAlphanumeric.ParentFolder.Modifiable = NewUdfSetupAlphanumericTemp.ParentFolder.Modifiable;
            NewUdfSetupAlphanumeric.ParentFolder.FieldLabel = NewUdfSetupAlphanumericTemp.ParentFolder.FieldLabel;
            NewUdfSetupAlphanumeric.ParentFolder.FieldName = NewUdfSetupAlphanumericTemp.ParentFolder.FieldName;
            NewUdfSetupAlphanumeric.ParentFolder.Tag = NewUdfSetupAlphanumericTemp.ParentFolder.Tag;
            // Company, Individual and Contact share the short shape seen on Encrypted and
            // Inactive: a value followed by the common set.
            NewUdfSetupAlphanumeric.Company.Value = NewUdfSetupAlphanumericTemp.Company.Value;
            NewUdfSetupAlphanumeric.Company.Key = NewUdfSetupAlphanumericTemp.Company.Key;
            NewUdfSetupAlphanumeric.Company.OptionListDefined = NewUdfSetupAlphanumericTemp.Company.OptionListDefined;
            NewUdfSetupAlphanumeric.Company.OptionListExclusive = NewUdfSetupAlphanumericTemp.Company.OptionListExclusive;
            NewUdfSetupAlphanumeric.Company.Mandatory = NewUdfSetupAlphanumericTemp.Company.Mandatory;
            NewUdfSetupAlphanumeric.Company.OptionListId = NewUdfSetupAlphanumericTemp.Company.OptionListId;
            NewUdfSetupAlphanumeric.Company.ResourceId = NewUdfSetupAlphanumericTemp.Company.ResourceId;
            NewUdfSetupAlphanumeric.Company.Modifiable = NewUdfSetupAlphanumericTemp.Company.Modifiable;
            NewUdfSetupAlphanumeric.Company.FieldLabel = NewUdfSetupAlphanumericTemp.Company.FieldLabel;
            NewUdfSetupAlphanumeric.Company.FieldName = NewUdfSetupAlphanumericTemp.Company.FieldName;
            NewUdfSetupAlphanumeric.Company.Tag = NewUdfSetupAlphanumericTemp.Company.Tag;
            // Individual is copied with the same short sequence as Company.
            NewUdfSetupAlphanumeric.Individual.Value = NewUdfSetupAlphanumericTemp.Individual.Value;
            NewUdfSetupAlphanumeric.Individual.Key = NewUdfSetupAlphanumericTemp.Individual.Key;
            NewUdfSetupAlphanumeric.Individual.OptionListDefined = NewUdfSetupAlphanumericTemp.Individual.OptionListDefined;
            NewUdfSetupAlphanumeric.Individual.OptionListExclusive = NewUdfSetupAlphanumericTemp.Individual.OptionListExclusive;
            NewUdfSetupAlphanumeric.Individual.Mandatory = NewUdfSetupAlphanumericTemp.Individual.Mandatory;
            NewUdfSetupAlphanumeric.Individual.OptionListId = NewUdfSetupAlphanumericTemp.Individual.OptionListId;
            NewUdfSetupAlphanumeric.Individual.ResourceId = NewUdfSetupAlphanumericTemp.Individual.ResourceId;
            NewUdfSetupAlphanumeric.Individual.Modifiable = NewUdfSetupAlphanumericTemp.Individual.Modifiable;
            NewUdfSetupAlphanumeric.Individual.FieldLabel = NewUdfSetupAlphanumericTemp.Individual.FieldLabel;
            NewUdfSetupAlphanumeric.Individual.FieldName = NewUdfSetupAlphanumericTemp.Individual.FieldName;
            NewUdfSetupAlphanumeric.Individual.Tag = NewUdfSetupAlphanumericTemp.Individual.Tag;
            // Contact is copied with the same short sequence as Company and Individual.
            NewUdfSetupAlphanumeric.Contact.Value = NewUdfSetupAlphanumericTemp.Contact.Value;
            NewUdfSetupAlphanumeric.Contact.Key = NewUdfSetupAlphanumericTemp.Contact.Key;
            NewUdfSetupAlphanumeric.Contact.OptionListDefined = NewUdfSetupAlphanumericTemp.Contact.OptionListDefined;
            NewUdfSetupAlphanumeric.Contact.OptionListExclusive = NewUdfSetupAlphanumericTemp.Contact.OptionListExclusive;
            NewUdfSetupAlphanumeric.Contact.Mandatory = NewUdfSetupAlphanumericTemp.Contact.Mandatory;
            NewUdfSetupAlphanumeric.Contact.OptionListId = NewUdfSetupAlphanumericTemp.Contact.OptionListId;
            NewUdfSetupAlphanumeric.Contact.ResourceId = NewUdfSetupAlphanumericTemp.Contact.ResourceId;
            NewUdfSetupAlphanumeric.Contact.Modifiable = NewUdfSetupAlphanumericTemp.Contact.Modifiable;
            NewUdfSetupAlphanumeric.Contact.FieldLabel = NewUdfSetupAlphanumericTemp.Contact.FieldLabel;
            NewUdfSetupAlphanumeric.Contact.FieldName = NewUdfSetupAlphanumericTemp.Contact.FieldName;
            NewUdfSetupAlphanumeric.Contact.Tag = NewUdfSetupAlphanumericTemp.Contact.Tag;
            // The remaining properties belong to the record itself rather than to a nested
            // setting. Each is a single assignment, with no per-property label, name or tag to
            // carry.
            NewUdfSetupAlphanumeric.ToContact = NewUdfSetupAlphanumericTemp.ToContact;
            NewUdfSetupAlphanumeric.ToIndividual = NewUdfSetupAlphanumericTemp.ToIndividual;
            NewUdfSetupAlphanumeric.ToCompany = NewUdfSetupAlphanumericTemp.ToCompany;
            // The For... properties are copied in the same way as the To... ones above, one direct
            // assignment each.
            NewUdfSetupAlphanumeric.ForResult = NewUdfSetupAlphanumericTemp.ForResult;
            NewUdfSetupAlphanumeric.ForUser = NewUdfSetupAlphanumericTemp.ForUser;
            NewUdfSetupAlphanumeric.ForCampaign = NewUdfSetupAlphanumericTemp.ForCampaign;
            NewUdfSetupAlphanumeric.ForCSCase = NewUdfSetupAlphanumericTemp.ForCSCase;
            NewUdfSetupAlphanumeric.ForOpportunity = NewUdfSetupAlphanumericTemp.ForOpportunity;
            NewUdfSetupAlphanumeric.ForAbEntry = NewUdfSetupAlphanumericTemp.ForAbEntry;
            // Deletable is copied from the default instance like the other top-level properties,
            // so the caller sees whatever the library constructor set.
            NewUdfSetupAlphanumeric.Deletable = NewUdfSetupAlphanumericTemp.Deletable;
            // This Key belongs to the whole record and is distinct from the Key copied for each
            // nested setting above. It is copied last, after all nested settings.
            NewUdfSetupAlphanumeric.Key = NewUdfSetupAlphanumericTemp.Key;
        }
        catch (Valraria.Data.MxException ex)
        {
            // Only Valraria.Data.MxException is turned into a false result. Other exception types
            // pass out of the method to the ASMX runtime, and the caller receives no ErrorMessage
            // for them.
            success = false;
            // A new ErrorMessage is created only on this path, so a non-null errMsg always pairs
            // with a false return.
            errMsg = new ErrorMessage();
            // ErrorDetail and ErrorMessage are copied into the service's own ErrorMessage type, so
            // callers receive the library's error text without needing the Valraria.Data
            // exception type.
            errMsg.Detail = ex.ErrorDetail;
            // The message is copied after the detail. Both come from the same exception object, so
            // their order does not change what the caller receives.
            errMsg.Message = ex.ErrorMessage;
        }

        // This returns true after a complete copy, or false after an MxException. Both out
        // parameters have been assigned on either path.
        return success;
    }
}
