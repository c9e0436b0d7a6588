/*
 * Builds a new DefaultEntry for a web service caller by creating a Valraria.Data.DefaultEntry as
 * the source and copying its field values and field settings into a separate result object, one
 * property at a time. The result goes back through an out parameter. Text fields get fifteen
 * properties each. The three numeric fields swap the character limits and user-key flags for
 * MaximumValue and MinimumValue. The two date fields carry date, time and pattern parts, and the
 * nested CurrentAddress is copied field by field. The method returns true unless an MxException is
 * caught, in which case it returns false plus an ErrorMessage built from that exception.
 */
using System;
using System.Web;
using System.Web.Services;
using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService {




    /// <summary>
    /// WebMethod exposes this method as an operation of the ASP.NET web service. The Boolean return
    /// value and both out parameters all go back to the client in the response. A client should
    /// read the flag before the other two. On success errMsg is null. On a failure before the
    /// result object exists, NewDefaultEntry is null.
    /// </summary>
    [WebMethod()]
    public Boolean CreateNewDefaultEntry(out DefaultEntry NewDefaultEntry, out ErrorMessage errMsg)
    {
        // retval starts true, and only the catch block sets it to false. The method therefore
        // returns false exactly when an MxException was raised inside the try block. Any other
        // exception type leaves the method without reaching the return statement.
        Boolean retval = true;
        // C# requires every out parameter to be definitely assigned before the method returns. The
        // try block assigns NewDefaultEntry, but the catch path can be entered before that
        // assignment, so without this line that path would not compile. It also means an
        // MxException from the source constructor leaves the caller with null rather than an
        // object.
        NewDefaultEntry = null;
        // errMsg is filled only in the catch block, so this null is what the caller receives on
        // the success path. Like the line above, it satisfies definite assignment of the out
        // parameter on every path through the method.
        errMsg = null;
        // The try block covers both constructions and every copy below. Only MxException is
        // caught. A NullReferenceException, for example from a field member the result's
        // constructor left null, passes through uncaught. NewDefaultEntry is set before the copies
        // start. So an MxException raised part way through returns false with a partly filled
        // entry: fields copied before the throw hold source values, and later ones hold whatever
        // the result's constructor set.
        try
        {
            // The full name fixes the source to the Valraria.Data type, whatever the unqualified
            // DefaultEntry resolves to in this file. Because the variable is typed as Individual,
            // the reads below reach only members that Individual exposes. This method only reads
            // the object.
            Valraria.Data.Individual Individual = new Valraria.Data.DefaultEntry();
            // The result is a separate object from the source and is created before any copy.
            // Every assignment below dereferences a member of the result such as
            // NewDefaultEntry.MrMs, so this constructor must already have created those members. A
            // null member would stop the copy with an exception the catch block does not handle.
            // Any property of the result that no assignment below writes keeps the value this
            // constructor gave it.
            NewDefaultEntry = new DefaultEntry();
            // Each text field is copied with the same fifteen properties in the same order: the
            // two user-key flags, the two character limits, Value and Key, the option-list flags,
            // Mandatory, OptionListId, ResourceId, Modifiable, FieldLabel, FieldName and Tag.
            // Adding a property to the text field type means adding one line to every such group
            // in this method. That is thirty-four groups at the top level and seven inside
            // CurrentAddress.
            NewDefaultEntry.MrMs.MustBeUserOrGroupKey = Individual.MrMs.MustBeUserOrGroupKey;
            // MustBeUserKey and MustBeUserOrGroupKey are both written from the source. The result
            // therefore never pairs one flag taken from the source with the other left from its
            // own constructor.
            NewDefaultEntry.MrMs.MustBeUserKey = Individual.MrMs.MustBeUserKey;
            // The two character limits are copied straight across, with no check here that the
            // minimum is at most the maximum. For example, a source pair of 0 and 50 arrives on
            // the result as 0 and 50, and an inverted pair would arrive inverted.
            NewDefaultEntry.MrMs.MaximumCharacters = Individual.MrMs.MaximumCharacters;
            NewDefaultEntry.MrMs.MinimumCharacters = Individual.MrMs.MinimumCharacters;
            // Value comes from a freshly constructed source, so whatever default the source
            // constructor puts into the field is the default the caller sees. This method neither
            // replaces, trims nor validates it against the character limits copied just above.
            NewDefaultEntry.MrMs.Value = Individual.MrMs.Value;
            // Each field has its own Key, copied alongside its Value. It is a different member
            // from the entry-level Key assigned at the very end and from the Key of
            // CurrentAddress, and this method does not relate any of them to one another.
            NewDefaultEntry.MrMs.Key = Individual.MrMs.Key;
            // OptionListDefined, OptionListExclusive and OptionListId are copied as a set, though
            // not on adjacent lines. A client reading the result sees the same combination of
            // flags and id that the source field held.
            NewDefaultEntry.MrMs.OptionListDefined = Individual.MrMs.OptionListDefined;
            NewDefaultEntry.MrMs.OptionListExclusive = Individual.MrMs.OptionListExclusive;
            // Mandatory is read from the source field itself. It is independent of
            // IsPartnerFieldMandatory, which is copied on its own at the entry level near the end
            // of the try block.
            NewDefaultEntry.MrMs.Mandatory = Individual.MrMs.Mandatory;
            NewDefaultEntry.MrMs.OptionListId = Individual.MrMs.OptionListId;
            // ResourceId and FieldLabel are copied as two separate values. This method does not
            // derive the label from the resource id or the other way round, so each arrives
            // exactly as the source holds it.
            NewDefaultEntry.MrMs.ResourceId = Individual.MrMs.ResourceId;
            // Modifiable is only copied, never consulted. A field the source marks as not
            // modifiable is still written on the result like any other.
            NewDefaultEntry.MrMs.Modifiable = Individual.MrMs.Modifiable;
            NewDefaultEntry.MrMs.FieldLabel = Individual.MrMs.FieldLabel;
            // FieldName and Tag close every group. A new group is easiest to add by duplicating a
            // neighbouring one and replacing the field name in all thirty references, two on each
            // of the fifteen lines.
            NewDefaultEntry.MrMs.FieldName = Individual.MrMs.FieldName;
            NewDefaultEntry.MrMs.Tag = Individual.MrMs.Tag;
            // FirstName, MiddleName and LastName follow MrMs in the same fifteen-property pattern.
            // Each is read from its own source member. Nothing here links them to each other or to
            // FullName further down.
            NewDefaultEntry.FirstName.MustBeUserOrGroupKey = Individual.FirstName.MustBeUserOrGroupKey;
            NewDefaultEntry.FirstName.MustBeUserKey = Individual.FirstName.MustBeUserKey;
            NewDefaultEntry.FirstName.MaximumCharacters = Individual.FirstName.MaximumCharacters;
            NewDefaultEntry.FirstName.MinimumCharacters = Individual.FirstName.MinimumCharacters;
            NewDefaultEntry.FirstName.Value = Individual.FirstName.Value;
            NewDefaultEntry.FirstName.Key = Individual.FirstName.Key;
            NewDefaultEntry.FirstName.OptionListDefined = Individual.FirstName.OptionListDefined;
            NewDefaultEntry.FirstName.OptionListExclusive = Individual.FirstName.OptionListExclusive;
            NewDefaultEntry.FirstName.Mandatory = Individual.FirstName.Mandatory;
            NewDefaultEntry.FirstName.OptionListId = Individual.FirstName.OptionListId;
            NewDefaultEntry.FirstName.ResourceId = Individual.FirstName.ResourceId;
            NewDefaultEntry.FirstName.Modifiable = Individual.FirstName.Modifiable;
            NewDefaultEntry.FirstName.FieldLabel = Individual.FirstName.FieldLabel;
            NewDefaultEntry.FirstName.FieldName = Individual.FirstName.FieldName;
            NewDefaultEntry.FirstName.Tag = Individual.FirstName.Tag;
            NewDefaultEntry.MiddleName.MustBeUserOrGroupKey = Individual.MiddleName.MustBeUserOrGroupKey;
            NewDefaultEntry.MiddleName.MustBeUserKey = Individual.MiddleName.MustBeUserKey;
            NewDefaultEntry.MiddleName.MaximumCharacters = Individual.MiddleName.MaximumCharacters;
            NewDefaultEntry.MiddleName.MinimumCharacters = Individual.MiddleName.MinimumCharacters;
            NewDefaultEntry.MiddleName.Value = Individual.MiddleName.Value;
            NewDefaultEntry.MiddleName.Key = Individual.MiddleName.Key;
            NewDefaultEntry.MiddleName.OptionListDefined = Individual.MiddleName.OptionListDefined;
            NewDefaultEntry.MiddleName.OptionListExclusive = Individual.MiddleName.OptionListExclusive;
            NewDefaultEntry.MiddleName.Mandatory = Individual.MiddleName.Mandatory;
            NewDefaultEntry.MiddleName.OptionListId = Individual.MiddleName.OptionListId;
            NewDefaultEntry.MiddleName.ResourceId = Individual.MiddleName.ResourceId;
            NewDefaultEntry.MiddleName.Modifiable = Individual.MiddleName.Modifiable;
            NewDefaultEntry.MiddleName.FieldLabel = Individual.MiddleName.FieldLabel;
            NewDefaultEntry.MiddleName.FieldName = Individual.MiddleName.FieldName;
            NewDefaultEntry.MiddleName.Tag = Individual.MiddleName.Tag;
            NewDefaultEntry.LastName.MustBeUserOrGroupKey = Individual.LastName.MustBeUserOrGroupKey;
            NewDefaultEntry.LastName.MustBeUserKey = Individual.LastName.MustBeUserKey;
            NewDefaultEntry.LastName.MaximumCharacters = Individual.LastName.MaximumCharacters;
            NewDefaultEntry.LastName.MinimumCharacters = Individual.LastName.MinimumCharacters;
            NewDefaultEntry.LastName.Value = Individual.LastName.Value;
            NewDefaultEntry.LastName.Key = Individual.LastName.Key;
            NewDefaultEntry.LastName.OptionListDefined = Individual.LastName.OptionListDefined;
            NewDefaultEntry.LastName.OptionListExclusive = Individual.LastName.OptionListExclusive;
            NewDefaultEntry.LastName.Mandatory = Individual.LastName.Mandatory;
            NewDefaultEntry.LastName.OptionListId = Individual.LastName.OptionListId;
            NewDefaultEntry.LastName.ResourceId = Individual.LastName.ResourceId;
            NewDefaultEntry.LastName.Modifiable = Individual.LastName.Modifiable;
            NewDefaultEntry.LastName.FieldLabel = Individual.LastName.FieldLabel;
            NewDefaultEntry.LastName.FieldName = Individual.LastName.FieldName;
            NewDefaultEntry.LastName.Tag = Individual.LastName.Tag;
            // Position is an ordinary text field with the full fifteen copies. Its name has no
            // connection to the order in which groups appear in this method.
            NewDefaultEntry.Position.MustBeUserOrGroupKey = Individual.Position.MustBeUserOrGroupKey;
            NewDefaultEntry.Position.MustBeUserKey = Individual.Position.MustBeUserKey;
            NewDefaultEntry.Position.MaximumCharacters = Individual.Position.MaximumCharacters;
            NewDefaultEntry.Position.MinimumCharacters = Individual.Position.MinimumCharacters;
            NewDefaultEntry.Position.Value = Individual.Position.Value;
            NewDefaultEntry.Position.Key = Individual.Position.Key;
            NewDefaultEntry.Position.OptionListDefined = Individual.Position.OptionListDefined;
            NewDefaultEntry.Position.OptionListExclusive = Individual.Position.OptionListExclusive;
            NewDefaultEntry.Position.Mandatory = Individual.Position.Mandatory;
            NewDefaultEntry.Position.OptionListId = Individual.Position.OptionListId;
            NewDefaultEntry.Position.ResourceId = Individual.Position.ResourceId;
            NewDefaultEntry.Position.Modifiable = Individual.Position.Modifiable;
            NewDefaultEntry.Position.FieldLabel = Individual.Position.FieldLabel;
            NewDefaultEntry.Position.FieldName = Individual.Position.FieldName;
            NewDefaultEntry.Position.Tag = Individual.Position.Tag;
            // Salutation and MrMs are separate fields, each with its own metadata. Neither is
            // derived from the other here, so a change to how one is built on the source does not
            // affect the other's copy.
            NewDefaultEntry.Salutation.MustBeUserOrGroupKey = Individual.Salutation.MustBeUserOrGroupKey;
            NewDefaultEntry.Salutation.MustBeUserKey = Individual.Salutation.MustBeUserKey;
            NewDefaultEntry.Salutation.MaximumCharacters = Individual.Salutation.MaximumCharacters;
            NewDefaultEntry.Salutation.MinimumCharacters = Individual.Salutation.MinimumCharacters;
            NewDefaultEntry.Salutation.Value = Individual.Salutation.Value;
            NewDefaultEntry.Salutation.Key = Individual.Salutation.Key;
            NewDefaultEntry.Salutation.OptionListDefined = Individual.Salutation.OptionListDefined;
            NewDefaultEntry.Salutation.OptionListExclusive = Individual.Salutation.OptionListExclusive;
            NewDefaultEntry.Salutation.Mandatory = Individual.Salutation.Mandatory;
            NewDefaultEntry.Salutation.OptionListId = Individual.Salutation.OptionListId;
            NewDefaultEntry.Salutation.ResourceId = Individual.Salutation.ResourceId;
            NewDefaultEntry.Salutation.Modifiable = Individual.Salutation.Modifiable;
            NewDefaultEntry.Salutation.FieldLabel = Individual.Salutation.FieldLabel;
            NewDefaultEntry.Salutation.FieldName = Individual.Salutation.FieldName;
            NewDefaultEntry.Salutation.Tag = Individual.Salutation.Tag;
            // CompanyName sits among the person fields on the entry but gets no special case: the
            // same fifteen copies as the name fields.
            NewDefaultEntry.CompanyName.MustBeUserOrGroupKey = Individual.CompanyName.MustBeUserOrGroupKey;
            NewDefaultEntry.CompanyName.MustBeUserKey = Individual.CompanyName.MustBeUserKey;
            NewDefaultEntry.CompanyName.MaximumCharacters = Individual.CompanyName.MaximumCharacters;
            NewDefaultEntry.CompanyName.MinimumCharacters = Individual.CompanyName.MinimumCharacters;
            NewDefaultEntry.CompanyName.Value = Individual.CompanyName.Value;
            NewDefaultEntry.CompanyName.Key = Individual.CompanyName.Key;
            NewDefaultEntry.CompanyName.OptionListDefined = Individual.CompanyName.OptionListDefined;
            NewDefaultEntry.CompanyName.OptionListExclusive = Individual.CompanyName.OptionListExclusive;
            NewDefaultEntry.CompanyName.Mandatory = Individual.CompanyName.Mandatory;
            NewDefaultEntry.CompanyName.OptionListId = Individual.CompanyName.OptionListId;
            NewDefaultEntry.CompanyName.ResourceId = Individual.CompanyName.ResourceId;
            NewDefaultEntry.CompanyName.Modifiable = Individual.CompanyName.Modifiable;
            NewDefaultEntry.CompanyName.FieldLabel = Individual.CompanyName.FieldLabel;
            NewDefaultEntry.CompanyName.FieldName = Individual.CompanyName.FieldName;
            NewDefaultEntry.CompanyName.Tag = Individual.CompanyName.Tag;
            // Territory is a text field, while TerritoryStatus right after it is one of the
            // numeric fields. Keep the two groups apart when editing, because TerritoryStatus has
            // no character limits or user-key flags to copy.
            NewDefaultEntry.Territory.MustBeUserOrGroupKey = Individual.Territory.MustBeUserOrGroupKey;
            NewDefaultEntry.Territory.MustBeUserKey = Individual.Territory.MustBeUserKey;
            NewDefaultEntry.Territory.MaximumCharacters = Individual.Territory.MaximumCharacters;
            NewDefaultEntry.Territory.MinimumCharacters = Individual.Territory.MinimumCharacters;
            NewDefaultEntry.Territory.Value = Individual.Territory.Value;
            NewDefaultEntry.Territory.Key = Individual.Territory.Key;
            NewDefaultEntry.Territory.OptionListDefined = Individual.Territory.OptionListDefined;
            NewDefaultEntry.Territory.OptionListExclusive = Individual.Territory.OptionListExclusive;
            NewDefaultEntry.Territory.Mandatory = Individual.Territory.Mandatory;
            NewDefaultEntry.Territory.OptionListId = Individual.Territory.OptionListId;
            NewDefaultEntry.Territory.ResourceId = Individual.Territory.ResourceId;
            NewDefaultEntry.Territory.Modifiable = Individual.Territory.Modifiable;
            NewDefaultEntry.Territory.FieldLabel = Individual.Territory.FieldLabel;
            NewDefaultEntry.Territory.FieldName = Individual.Territory.FieldName;
            NewDefaultEntry.Territory.Tag = Individual.Territory.Tag;
            // TerritoryStatus, ContactNumber and LeadStatus use the numeric shape. Value,
            // MaximumValue and MinimumValue take the place of the character limits, and the two
            // user-key flags are absent, giving thirteen copies instead of fifteen. As with the
            // text limits, the numeric range is copied as is, and Value is not checked against it.
            NewDefaultEntry.TerritoryStatus.Value = Individual.TerritoryStatus.Value;
            NewDefaultEntry.TerritoryStatus.MaximumValue = Individual.TerritoryStatus.MaximumValue;
            NewDefaultEntry.TerritoryStatus.MinimumValue = Individual.TerritoryStatus.MinimumValue;
            NewDefaultEntry.TerritoryStatus.Key = Individual.TerritoryStatus.Key;
            NewDefaultEntry.TerritoryStatus.OptionListDefined = Individual.TerritoryStatus.OptionListDefined;
            NewDefaultEntry.TerritoryStatus.OptionListExclusive = Individual.TerritoryStatus.OptionListExclusive;
            NewDefaultEntry.TerritoryStatus.Mandatory = Individual.TerritoryStatus.Mandatory;
            NewDefaultEntry.TerritoryStatus.OptionListId = Individual.TerritoryStatus.OptionListId;
            NewDefaultEntry.TerritoryStatus.ResourceId = Individual.TerritoryStatus.ResourceId;
            NewDefaultEntry.TerritoryStatus.Modifiable = Individual.TerritoryStatus.Modifiable;
            NewDefaultEntry.TerritoryStatus.FieldLabel = Individual.TerritoryStatus.FieldLabel;
            NewDefaultEntry.TerritoryStatus.FieldName = Individual.TerritoryStatus.FieldName;
            NewDefaultEntry.TerritoryStatus.Tag = Individual.TerritoryStatus.Tag;
            // FullName is copied like any other text field rather than built from the name parts
            // above. The result gets only the value the source's FullName already holds, even if
            // that differs from the parts.
            NewDefaultEntry.FullName.MustBeUserOrGroupKey = Individual.FullName.MustBeUserOrGroupKey;
            NewDefaultEntry.FullName.MustBeUserKey = Individual.FullName.MustBeUserKey;
            NewDefaultEntry.FullName.MaximumCharacters = Individual.FullName.MaximumCharacters;
            NewDefaultEntry.FullName.MinimumCharacters = Individual.FullName.MinimumCharacters;
            NewDefaultEntry.FullName.Value = Individual.FullName.Value;
            NewDefaultEntry.FullName.Key = Individual.FullName.Key;
            NewDefaultEntry.FullName.OptionListDefined = Individual.FullName.OptionListDefined;
            NewDefaultEntry.FullName.OptionListExclusive = Individual.FullName.OptionListExclusive;
            NewDefaultEntry.FullName.Mandatory = Individual.FullName.Mandatory;
            NewDefaultEntry.FullName.OptionListId = Individual.FullName.OptionListId;
            NewDefaultEntry.FullName.ResourceId = Individual.FullName.ResourceId;
            NewDefaultEntry.FullName.Modifiable = Individual.FullName.Modifiable;
            NewDefaultEntry.FullName.FieldLabel = Individual.FullName.FieldLabel;
            NewDefaultEntry.FullName.FieldName = Individual.FullName.FieldName;
            NewDefaultEntry.FullName.Tag = Individual.FullName.Tag;
            // ClientId is copied as a text field, including its Key. This method assigns no new
            // identifier, so the client receives whatever the source constructor set.
            NewDefaultEntry.ClientId.MustBeUserOrGroupKey = Individual.ClientId.MustBeUserOrGroupKey;
            NewDefaultEntry.ClientId.MustBeUserKey = Individual.ClientId.MustBeUserKey;
            NewDefaultEntry.ClientId.MaximumCharacters = Individual.ClientId.MaximumCharacters;
            NewDefaultEntry.ClientId.MinimumCharacters = Individual.ClientId.MinimumCharacters;
            NewDefaultEntry.ClientId.Value = Individual.ClientId.Value;
            NewDefaultEntry.ClientId.Key = Individual.ClientId.Key;
            NewDefaultEntry.ClientId.OptionListDefined = Individual.ClientId.OptionListDefined;
            NewDefaultEntry.ClientId.OptionListExclusive = Individual.ClientId.OptionListExclusive;
            NewDefaultEntry.ClientId.Mandatory = Individual.ClientId.Mandatory;
            NewDefaultEntry.ClientId.OptionListId = Individual.ClientId.OptionListId;
            NewDefaultEntry.ClientId.ResourceId = Individual.ClientId.ResourceId;
            NewDefaultEntry.ClientId.Modifiable = Individual.ClientId.Modifiable;
            NewDefaultEntry.ClientId.FieldLabel = Individual.ClientId.FieldLabel;
            NewDefaultEntry.ClientId.FieldName = Individual.ClientId.FieldName;
            NewDefaultEntry.ClientId.Tag = Individual.ClientId.Tag;
            // ContactNumber uses the numeric shape even though it sits just before the phone
            // fields. Those phone fields are text fields with character limits and user-key flags.
            NewDefaultEntry.ContactNumber.Value = Individual.ContactNumber.Value;
            NewDefaultEntry.ContactNumber.MaximumValue = Individual.ContactNumber.MaximumValue;
            NewDefaultEntry.ContactNumber.MinimumValue = Individual.ContactNumber.MinimumValue;
            NewDefaultEntry.ContactNumber.Key = Individual.ContactNumber.Key;
            NewDefaultEntry.ContactNumber.OptionListDefined = Individual.ContactNumber.OptionListDefined;
            NewDefaultEntry.ContactNumber.OptionListExclusive = Individual.ContactNumber.OptionListExclusive;
            NewDefaultEntry.ContactNumber.Mandatory = Individual.ContactNumber.Mandatory;
            NewDefaultEntry.ContactNumber.OptionListId = Individual.ContactNumber.OptionListId;
            NewDefaultEntry.ContactNumber.ResourceId = Individual.ContactNumber.ResourceId;
            NewDefaultEntry.ContactNumber.Modifiable = Individual.ContactNumber.Modifiable;
            NewDefaultEntry.ContactNumber.FieldLabel = Individual.ContactNumber.FieldLabel;
            NewDefaultEntry.ContactNumber.FieldName = Individual.ContactNumber.FieldName;
            NewDefaultEntry.ContactNumber.Tag = Individual.ContactNumber.Tag;
            // The four phone numbers, their four extensions and their four descriptions are copied
            // as three blocks of four, not phone by phone. For example, Phone2's extension group
            // sits four groups after Phone2 itself. A fifth phone would need one new group in each
            // block.
            NewDefaultEntry.Phone1.MustBeUserOrGroupKey = Individual.Phone1.MustBeUserOrGroupKey;
            NewDefaultEntry.Phone1.MustBeUserKey = Individual.Phone1.MustBeUserKey;
            NewDefaultEntry.Phone1.MaximumCharacters = Individual.Phone1.MaximumCharacters;
            NewDefaultEntry.Phone1.MinimumCharacters = Individual.Phone1.MinimumCharacters;
            NewDefaultEntry.Phone1.Value = Individual.Phone1.Value;
            NewDefaultEntry.Phone1.Key = Individual.Phone1.Key;
            NewDefaultEntry.Phone1.OptionListDefined = Individual.Phone1.OptionListDefined;
            NewDefaultEntry.Phone1.OptionListExclusive = Individual.Phone1.OptionListExclusive;
            NewDefaultEntry.Phone1.Mandatory = Individual.Phone1.Mandatory;
            NewDefaultEntry.Phone1.OptionListId = Individual.Phone1.OptionListId;
            NewDefaultEntry.Phone1.ResourceId = Individual.Phone1.ResourceId;
            NewDefaultEntry.Phone1.Modifiable = Individual.Phone1.Modifiable;
            NewDefaultEntry.Phone1.FieldLabel = Individual.Phone1.FieldLabel;
            NewDefaultEntry.Phone1.FieldName = Individual.Phone1.FieldName;
            NewDefaultEntry.Phone1.Tag = Individual.Phone1.Tag;
            NewDefaultEntry.Phone2.MustBeUserOrGroupKey = Individual.Phone2.MustBeUserOrGroupKey;
            NewDefaultEntry.Phone2.MustBeUserKey = Individual.Phone2.MustBeUserKey;
            NewDefaultEntry.Phone2.MaximumCharacters = Individual.Phone2.MaximumCharacters;
            NewDefaultEntry.Phone2.MinimumCharacters = Individual.Phone2.MinimumCharacters;
            NewDefaultEntry.Phone2.Value = Individual.Phone2.Value;
            NewDefaultEntry.Phone2.Key = Individual.Phone2.Key;
            NewDefaultEntry.Phone2.OptionListDefined = Individual.Phone2.OptionListDefined;
            NewDefaultEntry.Phone2.OptionListExclusive = Individual.Phone2.OptionListExclusive;
            NewDefaultEntry.Phone2.Mandatory = Individual.Phone2.Mandatory;
            NewDefaultEntry.Phone2.OptionListId = Individual.Phone2.OptionListId;
            NewDefaultEntry.Phone2.ResourceId = Individual.Phone2.ResourceId;
            NewDefaultEntry.Phone2.Modifiable = Individual.Phone2.Modifiable;
            NewDefaultEntry.Phone2.FieldLabel = Individual.Phone2.FieldLabel;
            NewDefaultEntry.Phone2.FieldName = Individual.Phone2.FieldName;
            NewDefaultEntry.Phone2.Tag = Individual.Phone2.Tag;
            NewDefaultEntry.Phone3.MustBeUserOrGroupKey = Individual.Phone3.MustBeUserOrGroupKey;
            NewDefaultEntry.Phone3.MustBeUserKey = Individual.Phone3.MustBeUserKey;
            NewDefaultEntry.Phone3.MaximumCharacters = Individual.Phone3.MaximumCharacters;
            NewDefaultEntry.Phone3.MinimumCharacters = Individual.Phone3.MinimumCharacters;
            NewDefaultEntry.Phone3.Value = Individual.Phone3.Value;
            NewDefaultEntry.Phone3.Key = Individual.Phone3.Key;
            NewDefaultEntry.Phone3.OptionListDefined = Individual.Phone3.OptionListDefined;
            NewDefaultEntry.Phone3.OptionListExclusive = Individual.Phone3.OptionListExclusive;
            NewDefaultEntry.Phone3.Mandatory = Individual.Phone3.Mandatory;
            NewDefaultEntry.Phone3.OptionListId = Individual.Phone3.OptionListId;
            NewDefaultEntry.Phone3.ResourceId = Individual.Phone3.ResourceId;
            NewDefaultEntry.Phone3.Modifiable = Individual.Phone3.Modifiable;
            NewDefaultEntry.Phone3.FieldLabel = Individual.Phone3.FieldLabel;
            NewDefaultEntry.Phone3.FieldName = Individual.Phone3.FieldName;
            NewDefaultEntry.Phone3.Tag = Individual.Phone3.Tag;
            NewDefaultEntry.Phone4.MustBeUserOrGroupKey = Individual.Phone4.MustBeUserOrGroupKey;
            NewDefaultEntry.Phone4.MustBeUserKey = Individual.Phone4.MustBeUserKey;
            NewDefaultEntry.Phone4.MaximumCharacters = Individual.Phone4.MaximumCharacters;
            NewDefaultEntry.Phone4.MinimumCharacters = Individual.Phone4.MinimumCharacters;
            NewDefaultEntry.Phone4.Value = Individual.Phone4.Value;
            NewDefaultEntry.Phone4.Key = Individual.Phone4.Key;
            NewDefaultEntry.Phone4.OptionListDefined = Individual.Phone4.OptionListDefined;
            NewDefaultEntry.Phone4.OptionListExclusive = Individual.Phone4.OptionListExclusive;
            NewDefaultEntry.Phone4.Mandatory = Individual.Phone4.Mandatory;
            NewDefaultEntry.Phone4.OptionListId = Individual.Phone4.OptionListId;
            NewDefaultEntry.Phone4.ResourceId = Individual.Phone4.ResourceId;
            NewDefaultEntry.Phone4.Modifiable = Individual.Phone4.Modifiable;
            NewDefaultEntry.Phone4.FieldLabel = Individual.Phone4.FieldLabel;
            NewDefaultEntry.Phone4.FieldName = Individual.Phone4.FieldName;
            NewDefaultEntry.Phone4.Tag = Individual.Phone4.Tag;
            // Each extension is a text field with its own character limits and option-list
            // settings. Nothing here ties an extension's Value to the Value of the phone it
            // belongs to.
            NewDefaultEntry.Phone1Extension.MustBeUserOrGroupKey = Individual.Phone1Extension.MustBeUserOrGroupKey;
            NewDefaultEntry.Phone1Extension.MustBeUserKey = Individual.Phone1Extension.MustBeUserKey;
            NewDefaultEntry.Phone1Extension.MaximumCharacters = Individual.Phone1Extension.MaximumCharacters;
            NewDefaultEntry.Phone1Extension.MinimumCharacters = Individual.Phone1Extension.MinimumCharacters;
            NewDefaultEntry.Phone1Extension.Value = Individual.Phone1Extension.Value;
            NewDefaultEntry.Phone1Extension.Key = Individual.Phone1Extension.Key;
            NewDefaultEntry.Phone1Extension.OptionListDefined = Individual.Phone1Extension.OptionListDefined;
            NewDefaultEntry.Phone1Extension.OptionListExclusive = Individual.Phone1Extension.OptionListExclusive;
            NewDefaultEntry.Phone1Extension.Mandatory = Individual.Phone1Extension.Mandatory;
            NewDefaultEntry.Phone1Extension.OptionListId = Individual.Phone1Extension.OptionListId;
            NewDefaultEntry.Phone1Extension.ResourceId = Individual.Phone1Extension.ResourceId;
            NewDefaultEntry.Phone1Extension.Modifiable = Individual.Phone1Extension.Modifiable;
            NewDefaultEntry.Phone1Extension.FieldLabel = Individual.Phone1Extension.FieldLabel;
            NewDefaultEntry.Phone1Extension.FieldName = Individual.Phone1Extension.FieldName;
            NewDefaultEntry.Phone1Extension.Tag = Individual.Phone1Extension.Tag;
            NewDefaultEntry.Phone2Extension.MustBeUserOrGroupKey = Individual.Phone2Extension.MustBeUserOrGroupKey;
            NewDefaultEntry.Phone2Extension.MustBeUserKey = Individual.Phone2Extension.MustBeUserKey;
            NewDefaultEntry.Phone2Extension.MaximumCharacters = Individual.Phone2Extension.MaximumCharacters;
            NewDefaultEntry.Phone2Extension.MinimumCharacters = Individual.Phone2Extension.MinimumCharacters;
            NewDefaultEntry.Phone2Extension.Value = Individual.Phone2Extension.Value;
            NewDefaultEntry.Phone2Extension.Key = Individual.Phone2Extension.Key;
            NewDefaultEntry.Phone2Extension.OptionListDefined = Individual.Phone2Extension.OptionListDefined;
            NewDefaultEntry.Phone2Extension.OptionListExclusive = Individual.Phone2Extension.OptionListExclusive;
            NewDefaultEntry.Phone2Extension.Mandatory = Individual.Phone2Extension.Mandatory;
            NewDefaultEntry.Phone2Extension.OptionListId = Individual.Phone2Extension.OptionListId;
            NewDefaultEntry.Phone2Extension.ResourceId = Individual.Phone2Extension.ResourceId;
            NewDefaultEntry.Phone2Extension.Modifiable = Individual.Phone2Extension.Modifiable;
            NewDefaultEntry.Phone2Extension.FieldLabel = Individual.Phone2Extension.FieldLabel;
            NewDefaultEntry.Phone2Extension.FieldName = Individual.Phone2Extension.FieldName;
            NewDefaultEntry.Phone2Extension.Tag = Individual.Phone2Extension.Tag;
            NewDefaultEntry.Phone3Extension.MustBeUserOrGroupKey = Individual.Phone3Extension.MustBeUserOrGroupKey;
            NewDefaultEntry.Phone3Extension.MustBeUserKey = Individual.Phone3Extension.MustBeUserKey;
            NewDefaultEntry.Phone3Extension.MaximumCharacters = Individual.Phone3Extension.MaximumCharacters;
            NewDefaultEntry.Phone3Extension.MinimumCharacters = Individual.Phone3Extension.MinimumCharacters;
            NewDefaultEntry.Phone3Extension.Value = Individual.Phone3Extension.Value;
            NewDefaultEntry.Phone3Extension.Key = Individual.Phone3Extension.Key;
            NewDefaultEntry.Phone3Extension.OptionListDefined = Individual.Phone3Extension.OptionListDefined;
            NewDefaultEntry.Phone3Extension.OptionListExclusive = Individual.Phone3Extension.OptionListExclusive;
            NewDefaultEntry.Phone3Extension.Mandatory = Individual.Phone3Extension.Mandatory;
            NewDefaultEntry.Phone3Extension.OptionListId = Individual.Phone3Extension.OptionListId;
            NewDefaultEntry.Phone3Extension.ResourceId = Individual.Phone3Extension.ResourceId;
            NewDefaultEntry.Phone3Extension.Modifiable = Individual.Phone3Extension.Modifiable;
            NewDefaultEntry.Phone3Extension.FieldLabel = Individual.Phone3Extension.FieldLabel;
            NewDefaultEntry.Phone3Extension.FieldName = Individual.Phone3Extension.FieldName;
            NewDefaultEntry.Phone3Extension.Tag = Individual.Phone3Extension.Tag;
            NewDefaultEntry.Phone4Extension.MustBeUserOrGroupKey = Individual.Phone4Extension.MustBeUserOrGroupKey;
            NewDefaultEntry.Phone4Extension.MustBeUserKey = Individual.Phone4Extension.MustBeUserKey;
            NewDefaultEntry.Phone4Extension.MaximumCharacters = Individual.Phone4Extension.MaximumCharacters;
            NewDefaultEntry.Phone4Extension.MinimumCharacters = Individual.Phone4Extension.MinimumCharacters;
            NewDefaultEntry.Phone4Extension.Value = Individual.Phone4Extension.Value;
            NewDefaultEntry.Phone4Extension.Key = Individual.Phone4Extension.Key;
            NewDefaultEntry.Phone4Extension.OptionListDefined = Individual.Phone4Extension.OptionListDefined;
            NewDefaultEntry.Phone4Extension.OptionListExclusive = Individual.Phone4Extension.OptionListExclusive;
            NewDefaultEntry.Phone4Extension.Mandatory = Individual.Phone4Extension.Mandatory;
            NewDefaultEntry.Phone4Extension.OptionListId = Individual.Phone4Extension.OptionListId;
            NewDefaultEntry.Phone4Extension.ResourceId = Individual.Phone4Extension.ResourceId;
            NewDefaultEntry.Phone4Extension.Modifiable = Individual.Phone4Extension.Modifiable;
            NewDefaultEntry.Phone4Extension.FieldLabel = Individual.Phone4Extension.FieldLabel;
            NewDefaultEntry.Phone4Extension.FieldName = Individual.Phone4Extension.FieldName;
            NewDefaultEntry.Phone4Extension.Tag = Individual.Phone4Extension.Tag;
            // The four phone descriptions follow the same fifteen-property pattern. As with the
            // extensions, each is copied from its own source member, with no link to its phone
            // number.
            NewDefaultEntry.Phone1Description.MustBeUserOrGroupKey = Individual.Phone1Description.MustBeUserOrGroupKey;
            NewDefaultEntry.Phone1Description.MustBeUserKey = Individual.Phone1Description.MustBeUserKey;
            NewDefaultEntry.Phone1Description.MaximumCharacters = Individual.Phone1Description.MaximumCharacters;
            NewDefaultEntry.Phone1Description.MinimumCharacters = Individual.Phone1Description.MinimumCharacters;
            NewDefaultEntry.Phone1Description.Value = Individual.Phone1Description.Value;
            NewDefaultEntry.Phone1Description.Key = Individual.Phone1Description.Key;
            NewDefaultEntry.Phone1Description.OptionListDefined = Individual.Phone1Description.OptionListDefined;
            NewDefaultEntry.Phone1Description.OptionListExclusive = Individual.Phone1Description.OptionListExclusive;
            NewDefaultEntry.Phone1Description.Mandatory = Individual.Phone1Description.Mandatory;
            NewDefaultEntry.Phone1Description.OptionListId = Individual.Phone1Description.OptionListId;
            NewDefaultEntry.Phone1Description.ResourceId = Individual.Phone1Description.ResourceId;
            NewDefaultEntry.Phone1Description.Modifiable = Individual.Phone1Description.Modifiable;
            NewDefaultEntry.Phone1Description.FieldLabel = Individual.Phone1Description.FieldLabel;
            NewDefaultEntry.Phone1Description.FieldName = Individual.Phone1Description.FieldName;
            NewDefaultEntry.Phone1Description.Tag = Individual.Phone1Description.Tag;
            NewDefaultEntry.Phone2Description.MustBeUserOrGroupKey = Individual.Phone2Description.MustBeUserOrGroupKey;
            NewDefaultEntry.Phone2Description.MustBeUserKey = Individual.Phone2Description.MustBeUserKey;
            NewDefaultEntry.Phone2Description.MaximumCharacters = Individual.Phone2Description.MaximumCharacters;
            NewDefaultEntry.Phone2Description.MinimumCharacters = Individual.Phone2Description.MinimumCharacters;
            NewDefaultEntry.Phone2Description.Value = Individual.Phone2Description.Value;
            NewDefaultEntry.Phone2Description.Key = Individual.Phone2Description.Key;
            NewDefaultEntry.Phone2Description.OptionListDefined = Individual.Phone2Description.OptionListDefined;
            NewDefaultEntry.Phone2Description.OptionListExclusive = Individual.Phone2Description.OptionListExclusive;
            NewDefaultEntry.Phone2Description.Mandatory = Individual.Phone2Description.Mandatory;
            NewDefaultEntry.Phone2Description.OptionListId = Individual.Phone2Description.OptionListId;
            NewDefaultEntry.Phone2Description.ResourceId = Individual.Phone2Description.ResourceId;
            NewDefaultEntry.Phone2Description.Modifiable = Individual.Phone2Description.Modifiable;
            NewDefaultEntry.Phone2Description.FieldLabel = Individual.Phone2Description.FieldLabel;
            NewDefaultEntry.Phone2Description.FieldName = Individual.Phone2Description.FieldName;
            NewDefaultEntry.Phone2Description.Tag = Individual.Phone2Description.Tag;
            NewDefaultEntry.Phone3Description.MustBeUserOrGroupKey = Individual.Phone3Description.MustBeUserOrGroupKey;
            NewDefaultEntry.Phone3Description.MustBeUserKey = Individual.Phone3Description.MustBeUserKey;
            NewDefaultEntry.Phone3Description.MaximumCharacters = Individual.Phone3Description.MaximumCharacters;
            NewDefaultEntry.Phone3Description.MinimumCharacters = Individual.Phone3Description.MinimumCharacters;
            NewDefaultEntry.Phone3Description.Value = Individual.Phone3Description.Value;
            NewDefaultEntry.Phone3Description.Key = Individual.Phone3Description.Key;
            NewDefaultEntry.Phone3Description.OptionListDefined = Individual.Phone3Description.OptionListDefined;
            NewDefaultEntry.Phone3Description.OptionListExclusive = Individual.Phone3Description.OptionListExclusive;
            NewDefaultEntry.Phone3Description.Mandatory = Individual.Phone3Description.Mandatory;
            NewDefaultEntry.Phone3Description.OptionListId = Individual.Phone3Description.OptionListId;
            NewDefaultEntry.Phone3Description.ResourceId = Individual.Phone3Description.ResourceId;
            NewDefaultEntry.Phone3Description.Modifiable = Individual.Phone3Description.Modifiable;
            NewDefaultEntry.Phone3Description.FieldLabel = Individual.Phone3Description.FieldLabel;
            NewDefaultEntry.Phone3Description.FieldName = Individual.Phone3Description.FieldName;
            NewDefaultEntry.Phone3Description.Tag = Individual.Phone3Description.Tag;
            NewDefaultEntry.Phone4Description.MustBeUserOrGroupKey = Individual.Phone4Description.MustBeUserOrGroupKey;
            NewDefaultEntry.Phone4Description.MustBeUserKey = Individual.Phone4Description.MustBeUserKey;
            NewDefaultEntry.Phone4Description.MaximumCharacters = Individual.Phone4Description.MaximumCharacters;
            NewDefaultEntry.Phone4Description.MinimumCharacters = Individual.Phone4Description.MinimumCharacters;
            NewDefaultEntry.Phone4Description.Value = Individual.Phone4Description.Value;
            NewDefaultEntry.Phone4Description.Key = Individual.Phone4Description.Key;
            NewDefaultEntry.Phone4Description.OptionListDefined = Individual.Phone4Description.OptionListDefined;
            NewDefaultEntry.Phone4Description.OptionListExclusive = Individual.Phone4Description.OptionListExclusive;
            NewDefaultEntry.Phone4Description.Mandatory = Individual.Phone4Description.Mandatory;
            NewDefaultEntry.Phone4Description.OptionListId = Individual.Phone4Description.OptionListId;
            NewDefaultEntry.Phone4Description.ResourceId = Individual.Phone4Description.ResourceId;
            NewDefaultEntry.Phone4Description.Modifiable = Individual.Phone4Description.Modifiable;
            NewDefaultEntry.Phone4Description.FieldLabel = Individual.Phone4Description.FieldLabel;
            NewDefaultEntry.Phone4Description.FieldName = Individual.Phone4Description.FieldName;
            NewDefaultEntry.Phone4Description.Tag = Individual.Phone4Description.Tag;
            // EmailAddress1 is the one email value field copied here. The three groups after it
            // are description fields for the first to third address, each copied with the full
            // fifteen properties.
            NewDefaultEntry.EmailAddress1.MustBeUserOrGroupKey = Individual.EmailAddress1.MustBeUserOrGroupKey;
            NewDefaultEntry.EmailAddress1.MustBeUserKey = Individual.EmailAddress1.MustBeUserKey;
            NewDefaultEntry.EmailAddress1.MaximumCharacters = Individual.EmailAddress1.MaximumCharacters;
            NewDefaultEntry.EmailAddress1.MinimumCharacters = Individual.EmailAddress1.MinimumCharacters;
            NewDefaultEntry.EmailAddress1.Value = Individual.EmailAddress1.Value;
            NewDefaultEntry.EmailAddress1.Key = Individual.EmailAddress1.Key;
            NewDefaultEntry.EmailAddress1.OptionListDefined = Individual.EmailAddress1.OptionListDefined;
            NewDefaultEntry.EmailAddress1.OptionListExclusive = Individual.EmailAddress1.OptionListExclusive;
            NewDefaultEntry.EmailAddress1.Mandatory = Individual.EmailAddress1.Mandatory;
            NewDefaultEntry.EmailAddress1.OptionListId = Individual.EmailAddress1.OptionListId;
            NewDefaultEntry.EmailAddress1.ResourceId = Individual.EmailAddress1.ResourceId;
            NewDefaultEntry.EmailAddress1.Modifiable = Individual.EmailAddress1.Modifiable;
            NewDefaultEntry.EmailAddress1.FieldLabel = Individual.EmailAddress1.FieldLabel;
            NewDefaultEntry.EmailAddress1.FieldName = Individual.EmailAddress1.FieldName;
            NewDefaultEntry.EmailAddress1.Tag = Individual.EmailAddress1.Tag;
            // EmailAddress1Description is independent of EmailAddress1. Both carry their own
            // limits, option-list settings and Mandatory flag as the source holds them.
            NewDefaultEntry.EmailAddress1Description.MustBeUserOrGroupKey = Individual.EmailAddress1Description.MustBeUserOrGroupKey;
            NewDefaultEntry.EmailAddress1Description.MustBeUserKey = Individual.EmailAddress1Description.MustBeUserKey;
            NewDefaultEntry.EmailAddress1Description.MaximumCharacters = Individual.EmailAddress1Description.MaximumCharacters;
            NewDefaultEntry.EmailAddress1Description.MinimumCharacters = Individual.EmailAddress1Description.MinimumCharacters;
            NewDefaultEntry.EmailAddress1Description.Value = Individual.EmailAddress1Description.Value;
            NewDefaultEntry.EmailAddress1Description.Key = Individual.EmailAddress1Description.Key;
            NewDefaultEntry.EmailAddress1Description.OptionListDefined = Individual.EmailAddress1Description.OptionListDefined;
            NewDefaultEntry.EmailAddress1Description.OptionListExclusive = Individual.EmailAddress1Description.OptionListExclusive;
            NewDefaultEntry.EmailAddress1Description.Mandatory = Individual.EmailAddress1Description.Mandatory;
            NewDefaultEntry.EmailAddress1Description.OptionListId = Individual.EmailAddress1Description.OptionListId;
            NewDefaultEntry.EmailAddress1Description.ResourceId = Individual.EmailAddress1Description.ResourceId;
            NewDefaultEntry.EmailAddress1Description.Modifiable = Individual.EmailAddress1Description.Modifiable;
            NewDefaultEntry.EmailAddress1Description.FieldLabel = Individual.EmailAddress1Description.FieldLabel;
            NewDefaultEntry.EmailAddress1Description.FieldName = Individual.EmailAddress1Description.FieldName;
            NewDefaultEntry.EmailAddress1Description.Tag = Individual.EmailAddress1Description.Tag;
            NewDefaultEntry.EmailAddress2Description.MustBeUserOrGroupKey = Individual.EmailAddress2Description.MustBeUserOrGroupKey;
            NewDefaultEntry.EmailAddress2Description.MustBeUserKey = Individual.EmailAddress2Description.MustBeUserKey;
            NewDefaultEntry.EmailAddress2Description.MaximumCharacters = Individual.EmailAddress2Description.MaximumCharacters;
            NewDefaultEntry.EmailAddress2Description.MinimumCharacters = Individual.EmailAddress2Description.MinimumCharacters;
            NewDefaultEntry.EmailAddress2Description.Value = Individual.EmailAddress2Description.Value;
            NewDefaultEntry.EmailAddress2Description.Key = Individual.EmailAddress2Description.Key;
            NewDefaultEntry.EmailAddress2Description.OptionListDefined = Individual.EmailAddress2Description.OptionListDefined;
            NewDefaultEntry.EmailAddress2Description.OptionListExclusive = Individual.EmailAddress2Description.OptionListExclusive;
            NewDefaultEntry.EmailAddress2Description.Mandatory = Individual.EmailAddress2Description.Mandatory;
            NewDefaultEntry.EmailAddress2Description.OptionListId = Individual.EmailAddress2Description.OptionListId;
            NewDefaultEntry.EmailAddress2Description.ResourceId = Individual.EmailAddress2Description.ResourceId;
            NewDefaultEntry.EmailAddress2Description.Modifiable = Individual.EmailAddress2Description.Modifiable;
            NewDefaultEntry.EmailAddress2Description.FieldLabel = Individual.EmailAddress2Description.FieldLabel;
            NewDefaultEntry.EmailAddress2Description.FieldName = Individual.EmailAddress2Description.FieldName;
            NewDefaultEntry.EmailAddress2Description.Tag = Individual.EmailAddress2Description.Tag;
            NewDefaultEntry.EmailAddress3Description.MustBeUserOrGroupKey = Individual.EmailAddress3Description.MustBeUserOrGroupKey;
            NewDefaultEntry.EmailAddress3Description.MustBeUserKey = Individual.EmailAddress3Description.MustBeUserKey;
            NewDefaultEntry.EmailAddress3Description.MaximumCharacters = Individual.EmailAddress3Description.MaximumCharacters;
            NewDefaultEntry.EmailAddress3Description.MinimumCharacters = Individual.EmailAddress3Description.MinimumCharacters;
            NewDefaultEntry.EmailAddress3Description.Value = Individual.EmailAddress3Description.Value;
            NewDefaultEntry.EmailAddress3Description.Key = Individual.EmailAddress3Description.Key;
            NewDefaultEntry.EmailAddress3Description.OptionListDefined = Individual.EmailAddress3Description.OptionListDefined;
            NewDefaultEntry.EmailAddress3Description.OptionListExclusive = Individual.EmailAddress3Description.OptionListExclusive;
            NewDefaultEntry.EmailAddress3Description.Mandatory = Individual.EmailAddress3Description.Mandatory;
            NewDefaultEntry.EmailAddress3Description.OptionListId = Individual.EmailAddress3Description.OptionListId;
            NewDefaultEntry.EmailAddress3Description.ResourceId = Individual.EmailAddress3Description.ResourceId;
            NewDefaultEntry.EmailAddress3Description.Modifiable = Individual.EmailAddress3Description.Modifiable;
            NewDefaultEntry.EmailAddress3Description.FieldLabel = Individual.EmailAddress3Description.FieldLabel;
            NewDefaultEntry.EmailAddress3Description.FieldName = Individual.EmailAddress3Description.FieldName;
            NewDefaultEntry.EmailAddress3Description.Tag = Individual.EmailAddress3Description.Tag;
            // The two date fields use a third shape. It runs NullPossible, TimeValue, DateValue
            // and Value, then the pattern, then the common metadata from Key to Tag, which makes
            // fifteen assignments per date.
            NewDefaultEntry.LastModifyDate.NullPossible = Individual.LastModifyDate.NullPossible;
            // TimeValue, DateValue and Value are each read from their own source property. This
            // method does not recompute any of the three from the others; it writes all three as
            // read.
            NewDefaultEntry.LastModifyDate.TimeValue = Individual.LastModifyDate.TimeValue;
            NewDefaultEntry.LastModifyDate.DateValue = Individual.LastModifyDate.DateValue;
            NewDefaultEntry.LastModifyDate.Value = Individual.LastModifyDate.Value;
            // The pattern is read from the static member on Valraria.Data.MxDateTime, not from
            // this field. Every date field in the result therefore gets the same pattern.
            NewDefaultEntry.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewDefaultEntry.LastModifyDate.Key = Individual.LastModifyDate.Key;
            NewDefaultEntry.LastModifyDate.OptionListDefined = Individual.LastModifyDate.OptionListDefined;
            NewDefaultEntry.LastModifyDate.OptionListExclusive = Individual.LastModifyDate.OptionListExclusive;
            NewDefaultEntry.LastModifyDate.Mandatory = Individual.LastModifyDate.Mandatory;
            NewDefaultEntry.LastModifyDate.OptionListId = Individual.LastModifyDate.OptionListId;
            NewDefaultEntry.LastModifyDate.ResourceId = Individual.LastModifyDate.ResourceId;
            NewDefaultEntry.LastModifyDate.Modifiable = Individual.LastModifyDate.Modifiable;
            NewDefaultEntry.LastModifyDate.FieldLabel = Individual.LastModifyDate.FieldLabel;
            NewDefaultEntry.LastModifyDate.FieldName = Individual.LastModifyDate.FieldName;
            NewDefaultEntry.LastModifyDate.Tag = Individual.LastModifyDate.Tag;
            // CreationDate mirrors LastModifyDate property for property. Its values are whatever
            // the source constructor set, because this method writes no current date or time into
            // either field.
            NewDefaultEntry.CreationDate.NullPossible = Individual.CreationDate.NullPossible;
            NewDefaultEntry.CreationDate.TimeValue = Individual.CreationDate.TimeValue;
            NewDefaultEntry.CreationDate.DateValue = Individual.CreationDate.DateValue;
            NewDefaultEntry.CreationDate.Value = Individual.CreationDate.Value;
            NewDefaultEntry.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewDefaultEntry.CreationDate.Key = Individual.CreationDate.Key;
            NewDefaultEntry.CreationDate.OptionListDefined = Individual.CreationDate.OptionListDefined;
            NewDefaultEntry.CreationDate.OptionListExclusive = Individual.CreationDate.OptionListExclusive;
            NewDefaultEntry.CreationDate.Mandatory = Individual.CreationDate.Mandatory;
            NewDefaultEntry.CreationDate.OptionListId = Individual.CreationDate.OptionListId;
            NewDefaultEntry.CreationDate.ResourceId = Individual.CreationDate.ResourceId;
            NewDefaultEntry.CreationDate.Modifiable = Individual.CreationDate.Modifiable;
            NewDefaultEntry.CreationDate.FieldLabel = Individual.CreationDate.FieldLabel;
            NewDefaultEntry.CreationDate.FieldName = Individual.CreationDate.FieldName;
            NewDefaultEntry.CreationDate.Tag = Individual.CreationDate.Tag;
            // Creator, ModifiedBy, Owner and ReadAccess are plain text fields here. Their
            // MustBeUserKey and MustBeUserOrGroupKey flags are copied like every other field's.
            // This method does not look up, check or fill in any user or group.
            NewDefaultEntry.Creator.MustBeUserOrGroupKey = Individual.Creator.MustBeUserOrGroupKey;
            NewDefaultEntry.Creator.MustBeUserKey = Individual.Creator.MustBeUserKey;
            NewDefaultEntry.Creator.MaximumCharacters = Individual.Creator.MaximumCharacters;
            NewDefaultEntry.Creator.MinimumCharacters = Individual.Creator.MinimumCharacters;
            NewDefaultEntry.Creator.Value = Individual.Creator.Value;
            NewDefaultEntry.Creator.Key = Individual.Creator.Key;
            NewDefaultEntry.Creator.OptionListDefined = Individual.Creator.OptionListDefined;
            NewDefaultEntry.Creator.OptionListExclusive = Individual.Creator.OptionListExclusive;
            NewDefaultEntry.Creator.Mandatory = Individual.Creator.Mandatory;
            NewDefaultEntry.Creator.OptionListId = Individual.Creator.OptionListId;
            NewDefaultEntry.Creator.ResourceId = Individual.Creator.ResourceId;
            NewDefaultEntry.Creator.Modifiable = Individual.Creator.Modifiable;
            NewDefaultEntry.Creator.FieldLabel = Individual.Creator.FieldLabel;
            NewDefaultEntry.Creator.FieldName = Individual.Creator.FieldName;
            NewDefaultEntry.Creator.Tag = Individual.Creator.Tag;
            NewDefaultEntry.ModifiedBy.MustBeUserOrGroupKey = Individual.ModifiedBy.MustBeUserOrGroupKey;
            NewDefaultEntry.ModifiedBy.MustBeUserKey = Individual.ModifiedBy.MustBeUserKey;
            NewDefaultEntry.ModifiedBy.MaximumCharacters = Individual.ModifiedBy.MaximumCharacters;
            NewDefaultEntry.ModifiedBy.MinimumCharacters = Individual.ModifiedBy.MinimumCharacters;
            NewDefaultEntry.ModifiedBy.Value = Individual.ModifiedBy.Value;
            NewDefaultEntry.ModifiedBy.Key = Individual.ModifiedBy.Key;
            NewDefaultEntry.ModifiedBy.OptionListDefined = Individual.ModifiedBy.OptionListDefined;
            NewDefaultEntry.ModifiedBy.OptionListExclusive = Individual.ModifiedBy.OptionListExclusive;
            NewDefaultEntry.ModifiedBy.Mandatory = Individual.ModifiedBy.Mandatory;
            NewDefaultEntry.ModifiedBy.OptionListId = Individual.ModifiedBy.OptionListId;
            NewDefaultEntry.ModifiedBy.ResourceId = Individual.ModifiedBy.ResourceId;
            NewDefaultEntry.ModifiedBy.Modifiable = Individual.ModifiedBy.Modifiable;
            NewDefaultEntry.ModifiedBy.FieldLabel = Individual.ModifiedBy.FieldLabel;
            NewDefaultEntry.ModifiedBy.FieldName = Individual.ModifiedBy.FieldName;
            NewDefaultEntry.ModifiedBy.Tag = Individual.ModifiedBy.Tag;
            NewDefaultEntry.Owner.MustBeUserOrGroupKey = Individual.Owner.MustBeUserOrGroupKey;
            NewDefaultEntry.Owner.MustBeUserKey = Individual.Owner.MustBeUserKey;
            NewDefaultEntry.Owner.MaximumCharacters = Individual.Owner.MaximumCharacters;
            NewDefaultEntry.Owner.MinimumCharacters = Individual.Owner.MinimumCharacters;
            NewDefaultEntry.Owner.Value = Individual.Owner.Value;
            NewDefaultEntry.Owner.Key = Individual.Owner.Key;
            NewDefaultEntry.Owner.OptionListDefined = Individual.Owner.OptionListDefined;
            NewDefaultEntry.Owner.OptionListExclusive = Individual.Owner.OptionListExclusive;
            NewDefaultEntry.Owner.Mandatory = Individual.Owner.Mandatory;
            NewDefaultEntry.Owner.OptionListId = Individual.Owner.OptionListId;
            NewDefaultEntry.Owner.ResourceId = Individual.Owner.ResourceId;
            NewDefaultEntry.Owner.Modifiable = Individual.Owner.Modifiable;
            NewDefaultEntry.Owner.FieldLabel = Individual.Owner.FieldLabel;
            NewDefaultEntry.Owner.FieldName = Individual.Owner.FieldName;
            NewDefaultEntry.Owner.Tag = Individual.Owner.Tag;
            NewDefaultEntry.ReadAccess.MustBeUserOrGroupKey = Individual.ReadAccess.MustBeUserOrGroupKey;
            NewDefaultEntry.ReadAccess.MustBeUserKey = Individual.ReadAccess.MustBeUserKey;
            NewDefaultEntry.ReadAccess.MaximumCharacters = Individual.ReadAccess.MaximumCharacters;
            NewDefaultEntry.ReadAccess.MinimumCharacters = Individual.ReadAccess.MinimumCharacters;
            NewDefaultEntry.ReadAccess.Value = Individual.ReadAccess.Value;
            NewDefaultEntry.ReadAccess.Key = Individual.ReadAccess.Key;
            NewDefaultEntry.ReadAccess.OptionListDefined = Individual.ReadAccess.OptionListDefined;
            NewDefaultEntry.ReadAccess.OptionListExclusive = Individual.ReadAccess.OptionListExclusive;
            NewDefaultEntry.ReadAccess.Mandatory = Individual.ReadAccess.Mandatory;
            NewDefaultEntry.ReadAccess.OptionListId = Individual.ReadAccess.OptionListId;
            NewDefaultEntry.ReadAccess.ResourceId = Individual.ReadAccess.ResourceId;
            NewDefaultEntry.ReadAccess.Modifiable = Individual.ReadAccess.Modifiable;
            NewDefaultEntry.ReadAccess.FieldLabel = Individual.ReadAccess.FieldLabel;
            NewDefaultEntry.ReadAccess.FieldName = Individual.ReadAccess.FieldName;
            NewDefaultEntry.ReadAccess.Tag = Individual.ReadAccess.Tag;
            // PortalPin is copied in full, Value included, like any other text field. Whatever
            // default the source constructor holds for it reaches the caller in the response.
            NewDefaultEntry.PortalPin.MustBeUserOrGroupKey = Individual.PortalPin.MustBeUserOrGroupKey;
            NewDefaultEntry.PortalPin.MustBeUserKey = Individual.PortalPin.MustBeUserKey;
            NewDefaultEntry.PortalPin.MaximumCharacters = Individual.PortalPin.MaximumCharacters;
            NewDefaultEntry.PortalPin.MinimumCharacters = Individual.PortalPin.MinimumCharacters;
            NewDefaultEntry.PortalPin.Value = Individual.PortalPin.Value;
            NewDefaultEntry.PortalPin.Key = Individual.PortalPin.Key;
            NewDefaultEntry.PortalPin.OptionListDefined = Individual.PortalPin.OptionListDefined;
            NewDefaultEntry.PortalPin.OptionListExclusive = Individual.PortalPin.OptionListExclusive;
            NewDefaultEntry.PortalPin.Mandatory = Individual.PortalPin.Mandatory;
            NewDefaultEntry.PortalPin.OptionListId = Individual.PortalPin.OptionListId;
            NewDefaultEntry.PortalPin.ResourceId = Individual.PortalPin.ResourceId;
            NewDefaultEntry.PortalPin.Modifiable = Individual.PortalPin.Modifiable;
            NewDefaultEntry.PortalPin.FieldLabel = Individual.PortalPin.FieldLabel;
            NewDefaultEntry.PortalPin.FieldName = Individual.PortalPin.FieldName;
            NewDefaultEntry.PortalPin.Tag = Individual.PortalPin.Tag;
            // AccountManager follows the usual fifteen-property pattern. Its user-key flags are
            // copied, not acted on.
            NewDefaultEntry.AccountManager.MustBeUserOrGroupKey = Individual.AccountManager.MustBeUserOrGroupKey;
            NewDefaultEntry.AccountManager.MustBeUserKey = Individual.AccountManager.MustBeUserKey;
            NewDefaultEntry.AccountManager.MaximumCharacters = Individual.AccountManager.MaximumCharacters;
            NewDefaultEntry.AccountManager.MinimumCharacters = Individual.AccountManager.MinimumCharacters;
            NewDefaultEntry.AccountManager.Value = Individual.AccountManager.Value;
            NewDefaultEntry.AccountManager.Key = Individual.AccountManager.Key;
            NewDefaultEntry.AccountManager.OptionListDefined = Individual.AccountManager.OptionListDefined;
            NewDefaultEntry.AccountManager.OptionListExclusive = Individual.AccountManager.OptionListExclusive;
            NewDefaultEntry.AccountManager.Mandatory = Individual.AccountManager.Mandatory;
            NewDefaultEntry.AccountManager.OptionListId = Individual.AccountManager.OptionListId;
            NewDefaultEntry.AccountManager.ResourceId = Individual.AccountManager.ResourceId;
            NewDefaultEntry.AccountManager.Modifiable = Individual.AccountManager.Modifiable;
            NewDefaultEntry.AccountManager.FieldLabel = Individual.AccountManager.FieldLabel;
            NewDefaultEntry.AccountManager.FieldName = Individual.AccountManager.FieldName;
            NewDefaultEntry.AccountManager.Tag = Individual.AccountManager.Tag;
            // LeadStatus is the third and last numeric field, with thirteen copies. Its
            // MinimumValue and MaximumValue come straight from the source, with no check against
            // Value.
            NewDefaultEntry.LeadStatus.Value = Individual.LeadStatus.Value;
            NewDefaultEntry.LeadStatus.MaximumValue = Individual.LeadStatus.MaximumValue;
            NewDefaultEntry.LeadStatus.MinimumValue = Individual.LeadStatus.MinimumValue;
            NewDefaultEntry.LeadStatus.Key = Individual.LeadStatus.Key;
            NewDefaultEntry.LeadStatus.OptionListDefined = Individual.LeadStatus.OptionListDefined;
            NewDefaultEntry.LeadStatus.OptionListExclusive = Individual.LeadStatus.OptionListExclusive;
            NewDefaultEntry.LeadStatus.Mandatory = Individual.LeadStatus.Mandatory;
            NewDefaultEntry.LeadStatus.OptionListId = Individual.LeadStatus.OptionListId;
            NewDefaultEntry.LeadStatus.ResourceId = Individual.LeadStatus.ResourceId;
            NewDefaultEntry.LeadStatus.Modifiable = Individual.LeadStatus.Modifiable;
            NewDefaultEntry.LeadStatus.FieldLabel = Individual.LeadStatus.FieldLabel;
            NewDefaultEntry.LeadStatus.FieldName = Individual.LeadStatus.FieldName;
            NewDefaultEntry.LeadStatus.Tag = Individual.LeadStatus.Tag;
            // Department and Division are the last top-level text fields. After them the copy
            // moves into the nested address.
            NewDefaultEntry.Department.MustBeUserOrGroupKey = Individual.Department.MustBeUserOrGroupKey;
            NewDefaultEntry.Department.MustBeUserKey = Individual.Department.MustBeUserKey;
            NewDefaultEntry.Department.MaximumCharacters = Individual.Department.MaximumCharacters;
            NewDefaultEntry.Department.MinimumCharacters = Individual.Department.MinimumCharacters;
            NewDefaultEntry.Department.Value = Individual.Department.Value;
            NewDefaultEntry.Department.Key = Individual.Department.Key;
            NewDefaultEntry.Department.OptionListDefined = Individual.Department.OptionListDefined;
            NewDefaultEntry.Department.OptionListExclusive = Individual.Department.OptionListExclusive;
            NewDefaultEntry.Department.Mandatory = Individual.Department.Mandatory;
            NewDefaultEntry.Department.OptionListId = Individual.Department.OptionListId;
            NewDefaultEntry.Department.ResourceId = Individual.Department.ResourceId;
            NewDefaultEntry.Department.Modifiable = Individual.Department.Modifiable;
            NewDefaultEntry.Department.FieldLabel = Individual.Department.FieldLabel;
            NewDefaultEntry.Department.FieldName = Individual.Department.FieldName;
            NewDefaultEntry.Department.Tag = Individual.Department.Tag;
            NewDefaultEntry.Division.MustBeUserOrGroupKey = Individual.Division.MustBeUserOrGroupKey;
            NewDefaultEntry.Division.MustBeUserKey = Individual.Division.MustBeUserKey;
            NewDefaultEntry.Division.MaximumCharacters = Individual.Division.MaximumCharacters;
            NewDefaultEntry.Division.MinimumCharacters = Individual.Division.MinimumCharacters;
            NewDefaultEntry.Division.Value = Individual.Division.Value;
            NewDefaultEntry.Division.Key = Individual.Division.Key;
            NewDefaultEntry.Division.OptionListDefined = Individual.Division.OptionListDefined;
            NewDefaultEntry.Division.OptionListExclusive = Individual.Division.OptionListExclusive;
            NewDefaultEntry.Division.Mandatory = Individual.Division.Mandatory;
            NewDefaultEntry.Division.OptionListId = Individual.Division.OptionListId;
            NewDefaultEntry.Division.ResourceId = Individual.Division.ResourceId;
            NewDefaultEntry.Division.Modifiable = Individual.Division.Modifiable;
            NewDefaultEntry.Division.FieldLabel = Individual.Division.FieldLabel;
            NewDefaultEntry.Division.FieldName = Individual.Division.FieldName;
            NewDefaultEntry.Division.Tag = Individual.Division.Tag;
            // CurrentAddress is reached through the result's own CurrentAddress member, so that
            // nested object must exist on the new entry before these lines run. It holds seven
            // text fields: Description, AddressLine1, AddressLine2, City, StateProvince, ZipCode
            // and Country. Seven groups of fifteen plus the address Key make 106 assignments.
            NewDefaultEntry.CurrentAddress.Description.MustBeUserOrGroupKey = Individual.CurrentAddress.Description.MustBeUserOrGroupKey;
            NewDefaultEntry.CurrentAddress.Description.MustBeUserKey = Individual.CurrentAddress.Description.MustBeUserKey;
            NewDefaultEntry.CurrentAddress.Description.MaximumCharacters = Individual.CurrentAddress.Description.MaximumCharacters;
            NewDefaultEntry.CurrentAddress.Description.MinimumCharacters = Individual.CurrentAddress.Description.MinimumCharacters;
            NewDefaultEntry.CurrentAddress.Description.Value = Individual.CurrentAddress.Description.Value;
            NewDefaultEntry.CurrentAddress.Description.Key = Individual.CurrentAddress.Description.Key;
            NewDefaultEntry.CurrentAddress.Description.OptionListDefined = Individual.CurrentAddress.Description.OptionListDefined;
            NewDefaultEntry.CurrentAddress.Description.OptionListExclusive = Individual.CurrentAddress.Description.OptionListExclusive;
            NewDefaultEntry.CurrentAddress.Description.Mandatory = Individual.CurrentAddress.Description.Mandatory;
            NewDefaultEntry.CurrentAddress.Description.OptionListId = Individual.CurrentAddress.Description.OptionListId;
            NewDefaultEntry.CurrentAddress.Description.ResourceId = Individual.CurrentAddress.Description.ResourceId;
            NewDefaultEntry.CurrentAddress.Description.Modifiable = Individual.CurrentAddress.Description.Modifiable;
            NewDefaultEntry.CurrentAddress.Description.FieldLabel = Individual.CurrentAddress.Description.FieldLabel;
            NewDefaultEntry.CurrentAddress.Description.FieldName = Individual.CurrentAddress.Description.FieldName;
            NewDefaultEntry.CurrentAddress.Description.Tag = Individual.CurrentAddress.Description.Tag;
            // Each address line carries its own character limits. This method does not split a
            // long Value across the two lines; each line's Value is copied exactly as the source
            // holds it.
            NewDefaultEntry.CurrentAddress.AddressLine1.MustBeUserOrGroupKey = Individual.CurrentAddress.AddressLine1.MustBeUserOrGroupKey;
            NewDefaultEntry.CurrentAddress.AddressLine1.MustBeUserKey = Individual.CurrentAddress.AddressLine1.MustBeUserKey;
            NewDefaultEntry.CurrentAddress.AddressLine1.MaximumCharacters = Individual.CurrentAddress.AddressLine1.MaximumCharacters;
            NewDefaultEntry.CurrentAddress.AddressLine1.MinimumCharacters = Individual.CurrentAddress.AddressLine1.MinimumCharacters;
            NewDefaultEntry.CurrentAddress.AddressLine1.Value = Individual.CurrentAddress.AddressLine1.Value;
            NewDefaultEntry.CurrentAddress.AddressLine1.Key = Individual.CurrentAddress.AddressLine1.Key;
            NewDefaultEntry.CurrentAddress.AddressLine1.OptionListDefined = Individual.CurrentAddress.AddressLine1.OptionListDefined;
            NewDefaultEntry.CurrentAddress.AddressLine1.OptionListExclusive = Individual.CurrentAddress.AddressLine1.OptionListExclusive;
            NewDefaultEntry.CurrentAddress.AddressLine1.Mandatory = Individual.CurrentAddress.AddressLine1.Mandatory;
            NewDefaultEntry.CurrentAddress.AddressLine1.OptionListId = Individual.CurrentAddress.AddressLine1.OptionListId;
            NewDefaultEntry.CurrentAddress.AddressLine1.ResourceId = Individual.CurrentAddress.AddressLine1.ResourceId;
            NewDefaultEntry.CurrentAddress.AddressLine1.Modifiable = Individual.CurrentAddress.AddressLine1.Modifiable;
            NewDefaultEntry.CurrentAddress.AddressLine1.FieldLabel = Individual.CurrentAddress.AddressLine1.FieldLabel;
            NewDefaultEntry.CurrentAddress.AddressLine1.FieldName = Individual.CurrentAddress.AddressLine1.FieldName;
            NewDefaultEntry.CurrentAddress.AddressLine1.Tag = Individual.CurrentAddress.AddressLine1.Tag;
            NewDefaultEntry.CurrentAddress.AddressLine2.MustBeUserOrGroupKey = Individual.CurrentAddress.AddressLine2.MustBeUserOrGroupKey;
            NewDefaultEntry.CurrentAddress.AddressLine2.MustBeUserKey = Individual.CurrentAddress.AddressLine2.MustBeUserKey;
            NewDefaultEntry.CurrentAddress.AddressLine2.MaximumCharacters = Individual.CurrentAddress.AddressLine2.MaximumCharacters;
            NewDefaultEntry.CurrentAddress.AddressLine2.MinimumCharacters = Individual.CurrentAddress.AddressLine2.MinimumCharacters;
            NewDefaultEntry.CurrentAddress.AddressLine2.Value = Individual.CurrentAddress.AddressLine2.Value;
            NewDefaultEntry.CurrentAddress.AddressLine2.Key = Individual.CurrentAddress.AddressLine2.Key;
            NewDefaultEntry.CurrentAddress.AddressLine2.OptionListDefined = Individual.CurrentAddress.AddressLine2.OptionListDefined;
            NewDefaultEntry.CurrentAddress.AddressLine2.OptionListExclusive = Individual.CurrentAddress.AddressLine2.OptionListExclusive;
            NewDefaultEntry.CurrentAddress.AddressLine2.Mandatory = Individual.CurrentAddress.AddressLine2.Mandatory;
            NewDefaultEntry.CurrentAddress.AddressLine2.OptionListId = Individual.CurrentAddress.AddressLine2.OptionListId;
            NewDefaultEntry.CurrentAddress.AddressLine2.ResourceId = Individual.CurrentAddress.AddressLine2.ResourceId;
            NewDefaultEntry.CurrentAddress.AddressLine2.Modifiable = Individual.CurrentAddress.AddressLine2.Modifiable;
            NewDefaultEntry.CurrentAddress.AddressLine2.FieldLabel = Individual.CurrentAddress.AddressLine2.FieldLabel;
            NewDefaultEntry.CurrentAddress.AddressLine2.FieldName = Individual.CurrentAddress.AddressLine2.FieldName;
            NewDefaultEntry.CurrentAddress.AddressLine2.Tag = Individual.CurrentAddress.AddressLine2.Tag;
            NewDefaultEntry.CurrentAddress.City.MustBeUserOrGroupKey = Individual.CurrentAddress.City.MustBeUserOrGroupKey;
            NewDefaultEntry.CurrentAddress.City.MustBeUserKey = Individual.CurrentAddress.City.MustBeUserKey;
            NewDefaultEntry.CurrentAddress.City.MaximumCharacters = Individual.CurrentAddress.City.MaximumCharacters;
            NewDefaultEntry.CurrentAddress.City.MinimumCharacters = Individual.CurrentAddress.City.MinimumCharacters;
            NewDefaultEntry.CurrentAddress.City.Value = Individual.CurrentAddress.City.Value;
            NewDefaultEntry.CurrentAddress.City.Key = Individual.CurrentAddress.City.Key;
            NewDefaultEntry.CurrentAddress.City.OptionListDefined = Individual.CurrentAddress.City.OptionListDefined;
            NewDefaultEntry.CurrentAddress.City.OptionListExclusive = Individual.CurrentAddress.City.OptionListExclusive;
            NewDefaultEntry.CurrentAddress.City.Mandatory = Individual.CurrentAddress.City.Mandatory;
            NewDefaultEntry.CurrentAddress.City.OptionListId = Individual.CurrentAddress.City.OptionListId;
            NewDefaultEntry.CurrentAddress.City.ResourceId = Individual.CurrentAddress.City.ResourceId;
            NewDefaultEntry.CurrentAddress.City.Modifiable = Individual.CurrentAddress.City.Modifiable;
            NewDefaultEntry.CurrentAddress.City.FieldLabel = Individual.CurrentAddress.City.FieldLabel;
            NewDefaultEntry.CurrentAddress.City.FieldName = Individual.CurrentAddress.City.FieldName;
            NewDefaultEntry.CurrentAddress.City.Tag = Individual.CurrentAddress.City.Tag;
            NewDefaultEntry.CurrentAddress.StateProvince.MustBeUserOrGroupKey = Individual.CurrentAddress.StateProvince.MustBeUserOrGroupKey;
            NewDefaultEntry.CurrentAddress.StateProvince.MustBeUserKey = Individual.CurrentAddress.StateProvince.MustBeUserKey;
            NewDefaultEntry.CurrentAddress.StateProvince.MaximumCharacters = Individual.CurrentAddress.StateProvince.MaximumCharacters;
            NewDefaultEntry.CurrentAddress.StateProvince.MinimumCharacters = Individual.CurrentAddress.StateProvince.MinimumCharacters;
            NewDefaultEntry.CurrentAddress.StateProvince.Value = Individual.CurrentAddress.StateProvince.Value;
            NewDefaultEntry.CurrentAddress.StateProvince.Key = Individual.CurrentAddress.StateProvince.Key;
            NewDefaultEntry.CurrentAddress.StateProvince.OptionListDefined = Individual.CurrentAddress.StateProvince.OptionListDefined;
            NewDefaultEntry.CurrentAddress.StateProvince.OptionListExclusive = Individual.CurrentAddress.StateProvince.OptionListExclusive;
            NewDefaultEntry.CurrentAddress.StateProvince.Mandatory = Individual.CurrentAddress.StateProvince.Mandatory;
            NewDefaultEntry.CurrentAddress.StateProvince.OptionListId = Individual.CurrentAddress.StateProvince.OptionListId;
            NewDefaultEntry.CurrentAddress.StateProvince.ResourceId = Individual.CurrentAddress.StateProvince.ResourceId;
            NewDefaultEntry.CurrentAddress.StateProvince.Modifiable = Individual.CurrentAddress.StateProvince.Modifiable;
            NewDefaultEntry.CurrentAddress.StateProvince.FieldLabel = Individual.CurrentAddress.StateProvince.FieldLabel;
            NewDefaultEntry.CurrentAddress.StateProvince.FieldName = Individual.CurrentAddress.StateProvince.FieldName;
            NewDefaultEntry.CurrentAddress.StateProvince.Tag = Individual.CurrentAddress.StateProvince.Tag;
            NewDefaultEntry.CurrentAddress.ZipCode.MustBeUserOrGroupKey = Individual.CurrentAddress.ZipCode.MustBeUserOrGroupKey;
            NewDefaultEntry.CurrentAddress.ZipCode.MustBeUserKey = Individual.CurrentAddress.ZipCode.MustBeUserKey;
            NewDefaultEntry.CurrentAddress.ZipCode.MaximumCharacters = Individual.CurrentAddress.ZipCode.MaximumCharacters;
            NewDefaultEntry.CurrentAddress.ZipCode.MinimumCharacters = Individual.CurrentAddress.ZipCode.MinimumCharacters;
            NewDefaultEntry.CurrentAddress.ZipCode.Value = Individual.CurrentAddress.ZipCode.Value;
            NewDefaultEntry.CurrentAddress.ZipCode.Key = Individual.CurrentAddress.ZipCode.Key;
            NewDefaultEntry.CurrentAddress.ZipCode.OptionListDefined = Individual.CurrentAddress.ZipCode.OptionListDefined;
            NewDefaultEntry.CurrentAddress.ZipCode.OptionListExclusive = Individual.CurrentAddress.ZipCode.OptionListExclusive;
            NewDefaultEntry.CurrentAddress.ZipCode.Mandatory = Individual.CurrentAddress.ZipCode.Mandatory;
            NewDefaultEntry.CurrentAddress.ZipCode.OptionListId = Individual.CurrentAddress.ZipCode.OptionListId;
            NewDefaultEntry.CurrentAddress.ZipCode.ResourceId = Individual.CurrentAddress.ZipCode.ResourceId;
            NewDefaultEntry.CurrentAddress.ZipCode.Modifiable = Individual.CurrentAddress.ZipCode.Modifiable;
            NewDefaultEntry.CurrentAddress.ZipCode.FieldLabel = Individual.CurrentAddress.ZipCode.FieldLabel;
            NewDefaultEntry.CurrentAddress.ZipCode.FieldName = Individual.CurrentAddress.ZipCode.FieldName;
            NewDefaultEntry.CurrentAddress.ZipCode.Tag = Individual.CurrentAddress.ZipCode.Tag;
            // Country, like StateProvince, may carry option-list settings. The OptionListId and
            // flags copied here are whatever the source's Country field holds.
            NewDefaultEntry.CurrentAddress.Country.MustBeUserOrGroupKey = Individual.CurrentAddress.Country.MustBeUserOrGroupKey;
            NewDefaultEntry.CurrentAddress.Country.MustBeUserKey = Individual.CurrentAddress.Country.MustBeUserKey;
            NewDefaultEntry.CurrentAddress.Country.MaximumCharacters = Individual.CurrentAddress.Country.MaximumCharacters;
            NewDefaultEntry.CurrentAddress.Country.MinimumCharacters = Individual.CurrentAddress.Country.MinimumCharacters;
            NewDefaultEntry.CurrentAddress.Country.Value = Individual.CurrentAddress.Country.Value;
            NewDefaultEntry.CurrentAddress.Country.Key = Individual.CurrentAddress.Country.Key;
            NewDefaultEntry.CurrentAddress.Country.OptionListDefined = Individual.CurrentAddress.Country.OptionListDefined;
            NewDefaultEntry.CurrentAddress.Country.OptionListExclusive = Individual.CurrentAddress.Country.OptionListExclusive;
            NewDefaultEntry.CurrentAddress.Country.Mandatory = Individual.CurrentAddress.Country.Mandatory;
            NewDefaultEntry.CurrentAddress.Country.OptionListId = Individual.CurrentAddress.Country.OptionListId;
            NewDefaultEntry.CurrentAddress.Country.ResourceId = Individual.CurrentAddress.Country.ResourceId;
            NewDefaultEntry.CurrentAddress.Country.Modifiable = Individual.CurrentAddress.Country.Modifiable;
            NewDefaultEntry.CurrentAddress.Country.FieldLabel = Individual.CurrentAddress.Country.FieldLabel;
            NewDefaultEntry.CurrentAddress.Country.FieldName = Individual.CurrentAddress.Country.FieldName;
            NewDefaultEntry.CurrentAddress.Country.Tag = Individual.CurrentAddress.Country.Tag;
            // The address Key is copied after its seven fields. It is separate from the entry's
            // own Key copied two lines later, and this method does not link the two.
            NewDefaultEntry.CurrentAddress.Key = Individual.CurrentAddress.Key;
            // IsPartnerFieldMandatory sits directly on the entry rather than on a field, so it is
            // a single copy with no metadata of its own.
            NewDefaultEntry.IsPartnerFieldMandatory = Individual.IsPartnerFieldMandatory;
            // The entry's Key is the last assignment. Once it runs, NewDefaultEntry holds every
            // property copied above, and control goes to the return with retval still true.
            NewDefaultEntry.Key = Individual.Key;
        }
        catch (MxException e)
        {
            // This block is reached only for an MxException, and it is the only place retval
            // becomes false.
            retval = false;
            // A new ErrorMessage is created for each failure, and only its Detail and Message are
            // set from the exception.
            errMsg = new ErrorMessage();
            // The exception's two texts map one to one: ErrorDetail to Detail and ErrorMessage to
            // Message. No other data from the exception, such as its stack trace, is placed in the
            // response.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // This is the single exit. It returns true with errMsg null on success, and false with
        // errMsg set on an MxException. NewDefaultEntry is null only when the failure came before
        // the result object was created.
        return retval;
    }
}
