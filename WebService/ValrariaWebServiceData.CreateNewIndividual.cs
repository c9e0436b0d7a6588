/*
 * Builds a blank, unsaved Individual for a web-service caller. It constructs a
 * Valraria.Data.Individual and copies the default values and per-field metadata that object
 * carries, member by member, into the Individual type the web method returns. Field objects come
 * in three shapes: text fields with character bounds and two user/group key flags, numeric fields
 * with value bounds, and date fields with separate date and time parts plus a date-time pattern.
 * The nested CurrentAddress fields are copied the same way, followed by two object-level keys and
 * one object-level flag. Only an MxException is caught, which turns into a false return and a
 * filled ErrorMessage; any other exception propagates to the caller.
 */
using System.ComponentModel;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// Creates a new Valraria Individual object, which represents the AbEntry table.
    /// The Valraria Individual object is assigned the field metadata and default values.
    ///
    /// Field meta-data is an object containing :
    ///
    ///   1) the maximum and minimum character values
    ///   2) whether the field is mandatory
    ///   3) the field label
    ///   4) whether the field has a list of values
    ///   5) various other information about a field
    ///
    /// The entry has not yet been saved to the database.
    ///
    /// </summary>
    /// <param name="NewIndividual">A new Valraria Individual with field metadata</param>
    /// <param name="errMsg">Valraria error message</param>
    /// <returns>True if no Valraria command failed.</returns>
    [WebMethod]
    public bool CreateNewIndividual(out Individual NewIndividual, out ErrorMessage errMsg)
    {
        //Assume that no command failed
        bool bCommandSucceeded = true;
        // C# requires both out parameters to be definitely assigned before the method returns.
        // Setting them to null first means the catch path still returns a defined NewIndividual,
        // even when the exception arrives before the web-side object has been constructed.
        NewIndividual = null;
        // errMsg stays null whenever the method returns true. A caller should test the return
        // value first and read errMsg only on false, because on success there is no ErrorMessage
        // object to dereference.
        errMsg = null;

        // Everything from constructing the source object to the last copy runs inside this try. An
        // MxException raised at any point ends the copying there, and the catch below decides what
        // the caller sees. Assignments already made before the throw are not undone.
        try
        {
            // Create a new individual object
            Valraria.Data.Individual actualIndividual = new Valraria.Data.Individual();

            // Instantiate a new Valraria Individual object
            NewIndividual = new Individual();
            // This is the first text-shaped block. Each text block has fifteen assignments in a
            // fixed order: two user/group key flags, maximum and minimum characters, Value, Key,
            // the option-list members, Mandatory, ResourceId, Modifiable, label, name and Tag.
            // Only properties are set and no field objects are created here, so every
            // NewIndividual.X must already be non-null after new Individual(). Otherwise a
            // NullReferenceException is thrown, which the catch below does not handle.
            NewIndividual.MrMs.MustBeUserOrGroupKey = actualIndividual.MrMs.MustBeUserOrGroupKey;
            NewIndividual.MrMs.MustBeUserKey = actualIndividual.MrMs.MustBeUserKey;
            // Maximum and minimum lengths are copied as a pair from the same source field, so a
            // client checking input against them sees exactly the bounds the data-layer object
            // holds. For example, if the source MrMs reports a maximum of 10 and a minimum of 0,
            // the returned MrMs reports 10 and 0 as well.
            NewIndividual.MrMs.MaximumCharacters = actualIndividual.MrMs.MaximumCharacters;
            NewIndividual.MrMs.MinimumCharacters = actualIndividual.MrMs.MinimumCharacters;
            // Value is whatever the Valraria.Data.Individual constructor left in this field, and
            // this is how defaults reach the caller. Nothing in this method computes, trims or
            // overrides a Value.
            NewIndividual.MrMs.Value = actualIndividual.MrMs.Value;
            // The field-level Key is taken as it stands on a freshly constructed source object.
            // This method never looks a key up or assigns one of its own.
            NewIndividual.MrMs.Key = actualIndividual.MrMs.Key;
            // OptionListDefined and OptionListExclusive are copied in the same block as
            // OptionListId. A client that sees a defined list therefore also receives whatever id
            // the source field carries for it.
            NewIndividual.MrMs.OptionListDefined = actualIndividual.MrMs.OptionListDefined;
            NewIndividual.MrMs.OptionListExclusive = actualIndividual.MrMs.OptionListExclusive;
            // Mandatory and, a few lines down, Modifiable are passed along as flags only. The
            // method enforces neither one, so any validation against them is left to whoever
            // consumes the returned object.
            NewIndividual.MrMs.Mandatory = actualIndividual.MrMs.Mandatory;
            NewIndividual.MrMs.OptionListId = actualIndividual.MrMs.OptionListId;
            NewIndividual.MrMs.ResourceId = actualIndividual.MrMs.ResourceId;
            NewIndividual.MrMs.Modifiable = actualIndividual.MrMs.Modifiable;
            // FieldLabel, FieldName and Tag close every text block. There is no shared helper or
            // loop over fields, so a member added to the field types would have to be appended by
            // hand to each block where it applies.
            NewIndividual.MrMs.FieldLabel = actualIndividual.MrMs.FieldLabel;
            NewIndividual.MrMs.FieldName = actualIndividual.MrMs.FieldName;
            NewIndividual.MrMs.Tag = actualIndividual.MrMs.Tag;
            // FirstName repeats the MrMs layout. Each block reads only its own source field and
            // writes only its own target field, so no block depends on a value copied by an
            // earlier one.
            NewIndividual.FirstName.MustBeUserOrGroupKey = actualIndividual.FirstName.MustBeUserOrGroupKey;
            NewIndividual.FirstName.MustBeUserKey = actualIndividual.FirstName.MustBeUserKey;
            NewIndividual.FirstName.MaximumCharacters = actualIndividual.FirstName.MaximumCharacters;
            NewIndividual.FirstName.MinimumCharacters = actualIndividual.FirstName.MinimumCharacters;
            NewIndividual.FirstName.Value = actualIndividual.FirstName.Value;
            NewIndividual.FirstName.Key = actualIndividual.FirstName.Key;
            NewIndividual.FirstName.OptionListDefined = actualIndividual.FirstName.OptionListDefined;
            NewIndividual.FirstName.OptionListExclusive = actualIndividual.FirstName.OptionListExclusive;
            NewIndividual.FirstName.Mandatory = actualIndividual.FirstName.Mandatory;
            NewIndividual.FirstName.OptionListId = actualIndividual.FirstName.OptionListId;
            NewIndividual.FirstName.ResourceId = actualIndividual.FirstName.ResourceId;
            NewIndividual.FirstName.Modifiable = actualIndividual.FirstName.Modifiable;
            NewIndividual.FirstName.FieldLabel = actualIndividual.FirstName.FieldLabel;
            NewIndividual.FirstName.FieldName = actualIndividual.FirstName.FieldName;
            NewIndividual.FirstName.Tag = actualIndividual.FirstName.Tag;
            // MiddleName is another text block. The source and target paths must name the same
            // field on both sides. A pair that names different fields of the same type still
            // compiles and would quietly hand one field the metadata of another.
            NewIndividual.MiddleName.MustBeUserOrGroupKey = actualIndividual.MiddleName.MustBeUserOrGroupKey;
            NewIndividual.MiddleName.MustBeUserKey = actualIndividual.MiddleName.MustBeUserKey;
            NewIndividual.MiddleName.MaximumCharacters = actualIndividual.MiddleName.MaximumCharacters;
            NewIndividual.MiddleName.MinimumCharacters = actualIndividual.MiddleName.MinimumCharacters;
            NewIndividual.MiddleName.Value = actualIndividual.MiddleName.Value;
            NewIndividual.MiddleName.Key = actualIndividual.MiddleName.Key;
            NewIndividual.MiddleName.OptionListDefined = actualIndividual.MiddleName.OptionListDefined;
            NewIndividual.MiddleName.OptionListExclusive = actualIndividual.MiddleName.OptionListExclusive;
            NewIndividual.MiddleName.Mandatory = actualIndividual.MiddleName.Mandatory;
            NewIndividual.MiddleName.OptionListId = actualIndividual.MiddleName.OptionListId;
            NewIndividual.MiddleName.ResourceId = actualIndividual.MiddleName.ResourceId;
            NewIndividual.MiddleName.Modifiable = actualIndividual.MiddleName.Modifiable;
            NewIndividual.MiddleName.FieldLabel = actualIndividual.MiddleName.FieldLabel;
            NewIndividual.MiddleName.FieldName = actualIndividual.MiddleName.FieldName;
            NewIndividual.MiddleName.Tag = actualIndividual.MiddleName.Tag;
            // LastName follows the same fifteen-assignment text layout. Its Mandatory flag, like
            // every other, comes straight from the source field, and no name field is given a
            // value of its own here.
            NewIndividual.LastName.MustBeUserOrGroupKey = actualIndividual.LastName.MustBeUserOrGroupKey;
            NewIndividual.LastName.MustBeUserKey = actualIndividual.LastName.MustBeUserKey;
            NewIndividual.LastName.MaximumCharacters = actualIndividual.LastName.MaximumCharacters;
            NewIndividual.LastName.MinimumCharacters = actualIndividual.LastName.MinimumCharacters;
            NewIndividual.LastName.Value = actualIndividual.LastName.Value;
            NewIndividual.LastName.Key = actualIndividual.LastName.Key;
            NewIndividual.LastName.OptionListDefined = actualIndividual.LastName.OptionListDefined;
            NewIndividual.LastName.OptionListExclusive = actualIndividual.LastName.OptionListExclusive;
            NewIndividual.LastName.Mandatory = actualIndividual.LastName.Mandatory;
            NewIndividual.LastName.OptionListId = actualIndividual.LastName.OptionListId;
            NewIndividual.LastName.ResourceId = actualIndividual.LastName.ResourceId;
            NewIndividual.LastName.Modifiable = actualIndividual.LastName.Modifiable;
            NewIndividual.LastName.FieldLabel = actualIndividual.LastName.FieldLabel;
            NewIndividual.LastName.FieldName = actualIndividual.LastName.FieldName;
            NewIndividual.LastName.Tag = actualIndividual.LastName.Tag;
            // Position is copied as a text field. Whether it offers a list of options depends only
            // on the copied OptionListDefined and OptionListId, not on anything decided in this
            // method.
            NewIndividual.Position.MustBeUserOrGroupKey = actualIndividual.Position.MustBeUserOrGroupKey;
            NewIndividual.Position.MustBeUserKey = actualIndividual.Position.MustBeUserKey;
            NewIndividual.Position.MaximumCharacters = actualIndividual.Position.MaximumCharacters;
            NewIndividual.Position.MinimumCharacters = actualIndividual.Position.MinimumCharacters;
            NewIndividual.Position.Value = actualIndividual.Position.Value;
            NewIndividual.Position.Key = actualIndividual.Position.Key;
            NewIndividual.Position.OptionListDefined = actualIndividual.Position.OptionListDefined;
            NewIndividual.Position.OptionListExclusive = actualIndividual.Position.OptionListExclusive;
            NewIndividual.Position.Mandatory = actualIndividual.Position.Mandatory;
            NewIndividual.Position.OptionListId = actualIndividual.Position.OptionListId;
            NewIndividual.Position.ResourceId = actualIndividual.Position.ResourceId;
            NewIndividual.Position.Modifiable = actualIndividual.Position.Modifiable;
            NewIndividual.Position.FieldLabel = actualIndividual.Position.FieldLabel;
            NewIndividual.Position.FieldName = actualIndividual.Position.FieldName;
            NewIndividual.Position.Tag = actualIndividual.Position.Tag;
            // Salutation is copied independently of MrMs and the name fields. The method derives
            // no field from another, so its Value is only the source default.
            NewIndividual.Salutation.MustBeUserOrGroupKey = actualIndividual.Salutation.MustBeUserOrGroupKey;
            // MustBeUserKey is copied right after MustBeUserOrGroupKey in every text block. Both
            // are plain copies, and neither is checked against Value here.
            NewIndividual.Salutation.MustBeUserKey = actualIndividual.Salutation.MustBeUserKey;
            NewIndividual.Salutation.MaximumCharacters = actualIndividual.Salutation.MaximumCharacters;
            NewIndividual.Salutation.MinimumCharacters = actualIndividual.Salutation.MinimumCharacters;
            NewIndividual.Salutation.Value = actualIndividual.Salutation.Value;
            NewIndividual.Salutation.Key = actualIndividual.Salutation.Key;
            NewIndividual.Salutation.OptionListDefined = actualIndividual.Salutation.OptionListDefined;
            NewIndividual.Salutation.OptionListExclusive = actualIndividual.Salutation.OptionListExclusive;
            NewIndividual.Salutation.Mandatory = actualIndividual.Salutation.Mandatory;
            NewIndividual.Salutation.OptionListId = actualIndividual.Salutation.OptionListId;
            NewIndividual.Salutation.ResourceId = actualIndividual.Salutation.ResourceId;
            NewIndividual.Salutation.Modifiable = actualIndividual.Salutation.Modifiable;
            NewIndividual.Salutation.FieldLabel = actualIndividual.Salutation.FieldLabel;
            NewIndividual.Salutation.FieldName = actualIndividual.Salutation.FieldName;
            NewIndividual.Salutation.Tag = actualIndividual.Salutation.Tag;
            // CompanyName uses the same text layout. Text fields are treated identically apart
            // from which source field each block reads.
            NewIndividual.CompanyName.MustBeUserOrGroupKey = actualIndividual.CompanyName.MustBeUserOrGroupKey;
            NewIndividual.CompanyName.MustBeUserKey = actualIndividual.CompanyName.MustBeUserKey;
            NewIndividual.CompanyName.MaximumCharacters = actualIndividual.CompanyName.MaximumCharacters;
            NewIndividual.CompanyName.MinimumCharacters = actualIndividual.CompanyName.MinimumCharacters;
            NewIndividual.CompanyName.Value = actualIndividual.CompanyName.Value;
            NewIndividual.CompanyName.Key = actualIndividual.CompanyName.Key;
            NewIndividual.CompanyName.OptionListDefined = actualIndividual.CompanyName.OptionListDefined;
            NewIndividual.CompanyName.OptionListExclusive = actualIndividual.CompanyName.OptionListExclusive;
            NewIndividual.CompanyName.Mandatory = actualIndividual.CompanyName.Mandatory;
            NewIndividual.CompanyName.OptionListId = actualIndividual.CompanyName.OptionListId;
            NewIndividual.CompanyName.ResourceId = actualIndividual.CompanyName.ResourceId;
            NewIndividual.CompanyName.Modifiable = actualIndividual.CompanyName.Modifiable;
            NewIndividual.CompanyName.FieldLabel = actualIndividual.CompanyName.FieldLabel;
            NewIndividual.CompanyName.FieldName = actualIndividual.CompanyName.FieldName;
            NewIndividual.CompanyName.Tag = actualIndividual.CompanyName.Tag;
            // Territory is a text field. TerritoryStatus comes right after it but uses the numeric
            // shape, so the two adjacent blocks have different members and different lengths.
            NewIndividual.Territory.MustBeUserOrGroupKey = actualIndividual.Territory.MustBeUserOrGroupKey;
            NewIndividual.Territory.MustBeUserKey = actualIndividual.Territory.MustBeUserKey;
            NewIndividual.Territory.MaximumCharacters = actualIndividual.Territory.MaximumCharacters;
            NewIndividual.Territory.MinimumCharacters = actualIndividual.Territory.MinimumCharacters;
            NewIndividual.Territory.Value = actualIndividual.Territory.Value;
            NewIndividual.Territory.Key = actualIndividual.Territory.Key;
            NewIndividual.Territory.OptionListDefined = actualIndividual.Territory.OptionListDefined;
            NewIndividual.Territory.OptionListExclusive = actualIndividual.Territory.OptionListExclusive;
            NewIndividual.Territory.Mandatory = actualIndividual.Territory.Mandatory;
            NewIndividual.Territory.OptionListId = actualIndividual.Territory.OptionListId;
            NewIndividual.Territory.ResourceId = actualIndividual.Territory.ResourceId;
            NewIndividual.Territory.Modifiable = actualIndividual.Territory.Modifiable;
            NewIndividual.Territory.FieldLabel = actualIndividual.Territory.FieldLabel;
            NewIndividual.Territory.FieldName = actualIndividual.Territory.FieldName;
            NewIndividual.Territory.Tag = actualIndividual.Territory.Tag;
            // TerritoryStatus is the first numeric-shaped block. It has MaximumValue and
            // MinimumValue instead of character bounds and no MustBeUserOrGroupKey or
            // MustBeUserKey, which gives thirteen assignments. Value comes first here instead of
            // fifth, as it does in text blocks.
            NewIndividual.TerritoryStatus.Value = actualIndividual.TerritoryStatus.Value;
            // The value bounds bracket the number itself, not its length. For example, a source
            // with MinimumValue 0 and MaximumValue 5 hands the caller the same 0-to-5 range. The
            // copied Value is not clamped or checked against that range here.
            NewIndividual.TerritoryStatus.MaximumValue = actualIndividual.TerritoryStatus.MaximumValue;
            NewIndividual.TerritoryStatus.MinimumValue = actualIndividual.TerritoryStatus.MinimumValue;
            NewIndividual.TerritoryStatus.Key = actualIndividual.TerritoryStatus.Key;
            NewIndividual.TerritoryStatus.OptionListDefined = actualIndividual.TerritoryStatus.OptionListDefined;
            NewIndividual.TerritoryStatus.OptionListExclusive = actualIndividual.TerritoryStatus.OptionListExclusive;
            NewIndividual.TerritoryStatus.Mandatory = actualIndividual.TerritoryStatus.Mandatory;
            NewIndividual.TerritoryStatus.OptionListId = actualIndividual.TerritoryStatus.OptionListId;
            NewIndividual.TerritoryStatus.ResourceId = actualIndividual.TerritoryStatus.ResourceId;
            NewIndividual.TerritoryStatus.Modifiable = actualIndividual.TerritoryStatus.Modifiable;
            NewIndividual.TerritoryStatus.FieldLabel = actualIndividual.TerritoryStatus.FieldLabel;
            NewIndividual.TerritoryStatus.FieldName = actualIndividual.TerritoryStatus.FieldName;
            NewIndividual.TerritoryStatus.Tag = actualIndividual.TerritoryStatus.Tag;
            // FullName is copied like any other text field, with Value set to the source default.
            // Nothing here joins FirstName, MiddleName and LastName to build it.
            NewIndividual.FullName.MustBeUserOrGroupKey = actualIndividual.FullName.MustBeUserOrGroupKey;
            NewIndividual.FullName.MustBeUserKey = actualIndividual.FullName.MustBeUserKey;
            NewIndividual.FullName.MaximumCharacters = actualIndividual.FullName.MaximumCharacters;
            NewIndividual.FullName.MinimumCharacters = actualIndividual.FullName.MinimumCharacters;
            NewIndividual.FullName.Value = actualIndividual.FullName.Value;
            NewIndividual.FullName.Key = actualIndividual.FullName.Key;
            NewIndividual.FullName.OptionListDefined = actualIndividual.FullName.OptionListDefined;
            NewIndividual.FullName.OptionListExclusive = actualIndividual.FullName.OptionListExclusive;
            NewIndividual.FullName.Mandatory = actualIndividual.FullName.Mandatory;
            NewIndividual.FullName.OptionListId = actualIndividual.FullName.OptionListId;
            NewIndividual.FullName.ResourceId = actualIndividual.FullName.ResourceId;
            NewIndividual.FullName.Modifiable = actualIndividual.FullName.Modifiable;
            NewIndividual.FullName.FieldLabel = actualIndividual.FullName.FieldLabel;
            NewIndividual.FullName.FieldName = actualIndividual.FullName.FieldName;
            NewIndividual.FullName.Tag = actualIndividual.FullName.Tag;
            // ClientId uses the text layout with character bounds, not the numeric value bounds
            // used by ContactNumber right after it. The shape of each block follows the type of
            // the member, not its name.
            NewIndividual.ClientId.MustBeUserOrGroupKey = actualIndividual.ClientId.MustBeUserOrGroupKey;
            NewIndividual.ClientId.MustBeUserKey = actualIndividual.ClientId.MustBeUserKey;
            NewIndividual.ClientId.MaximumCharacters = actualIndividual.ClientId.MaximumCharacters;
            NewIndividual.ClientId.MinimumCharacters = actualIndividual.ClientId.MinimumCharacters;
            NewIndividual.ClientId.Value = actualIndividual.ClientId.Value;
            NewIndividual.ClientId.Key = actualIndividual.ClientId.Key;
            NewIndividual.ClientId.OptionListDefined = actualIndividual.ClientId.OptionListDefined;
            NewIndividual.ClientId.OptionListExclusive = actualIndividual.ClientId.OptionListExclusive;
            NewIndividual.ClientId.Mandatory = actualIndividual.ClientId.Mandatory;
            NewIndividual.ClientId.OptionListId = actualIndividual.ClientId.OptionListId;
            NewIndividual.ClientId.ResourceId = actualIndividual.ClientId.ResourceId;
            NewIndividual.ClientId.Modifiable = actualIndividual.ClientId.Modifiable;
            NewIndividual.ClientId.FieldLabel = actualIndividual.ClientId.FieldLabel;
            NewIndividual.ClientId.FieldName = actualIndividual.ClientId.FieldName;
            NewIndividual.ClientId.Tag = actualIndividual.ClientId.Tag;
            // ContactNumber uses the numeric layout, like TerritoryStatus: thirteen assignments
            // with value bounds and no user/group key flags. Moving it into the text pattern would
            // not compile if its type lacks the character-bound members.
            NewIndividual.ContactNumber.Value = actualIndividual.ContactNumber.Value;
            NewIndividual.ContactNumber.MaximumValue = actualIndividual.ContactNumber.MaximumValue;
            NewIndividual.ContactNumber.MinimumValue = actualIndividual.ContactNumber.MinimumValue;
            NewIndividual.ContactNumber.Key = actualIndividual.ContactNumber.Key;
            NewIndividual.ContactNumber.OptionListDefined = actualIndividual.ContactNumber.OptionListDefined;
            NewIndividual.ContactNumber.OptionListExclusive = actualIndividual.ContactNumber.OptionListExclusive;
            NewIndividual.ContactNumber.Mandatory = actualIndividual.ContactNumber.Mandatory;
            NewIndividual.ContactNumber.OptionListId = actualIndividual.ContactNumber.OptionListId;
            NewIndividual.ContactNumber.ResourceId = actualIndividual.ContactNumber.ResourceId;
            NewIndividual.ContactNumber.Modifiable = actualIndividual.ContactNumber.Modifiable;
            NewIndividual.ContactNumber.FieldLabel = actualIndividual.ContactNumber.FieldLabel;
            NewIndividual.ContactNumber.FieldName = actualIndividual.ContactNumber.FieldName;
            NewIndividual.ContactNumber.Tag = actualIndividual.ContactNumber.Tag;
            // Phone1 through Phone4 are four separate text blocks with identical layout. Each is
            // copied on its own, so a change to one phone's block affects only that phone in the
            // returned object.
            NewIndividual.Phone1.MustBeUserOrGroupKey = actualIndividual.Phone1.MustBeUserOrGroupKey;
            NewIndividual.Phone1.MustBeUserKey = actualIndividual.Phone1.MustBeUserKey;
            NewIndividual.Phone1.MaximumCharacters = actualIndividual.Phone1.MaximumCharacters;
            NewIndividual.Phone1.MinimumCharacters = actualIndividual.Phone1.MinimumCharacters;
            NewIndividual.Phone1.Value = actualIndividual.Phone1.Value;
            NewIndividual.Phone1.Key = actualIndividual.Phone1.Key;
            NewIndividual.Phone1.OptionListDefined = actualIndividual.Phone1.OptionListDefined;
            NewIndividual.Phone1.OptionListExclusive = actualIndividual.Phone1.OptionListExclusive;
            NewIndividual.Phone1.Mandatory = actualIndividual.Phone1.Mandatory;
            NewIndividual.Phone1.OptionListId = actualIndividual.Phone1.OptionListId;
            NewIndividual.Phone1.ResourceId = actualIndividual.Phone1.ResourceId;
            NewIndividual.Phone1.Modifiable = actualIndividual.Phone1.Modifiable;
            NewIndividual.Phone1.FieldLabel = actualIndividual.Phone1.FieldLabel;
            NewIndividual.Phone1.FieldName = actualIndividual.Phone1.FieldName;
            NewIndividual.Phone1.Tag = actualIndividual.Phone1.Tag;
            // Phone2's block mirrors Phone1's line for line, with only the field name changed on
            // both sides. That symmetry is the thing to check when looking for a block that reads
            // from the wrong source field.
            NewIndividual.Phone2.MustBeUserOrGroupKey = actualIndividual.Phone2.MustBeUserOrGroupKey;
            NewIndividual.Phone2.MustBeUserKey = actualIndividual.Phone2.MustBeUserKey;
            NewIndividual.Phone2.MaximumCharacters = actualIndividual.Phone2.MaximumCharacters;
            NewIndividual.Phone2.MinimumCharacters = actualIndividual.Phone2.MinimumCharacters;
            NewIndividual.Phone2.Value = actualIndividual.Phone2.Value;
            NewIndividual.Phone2.Key = actualIndividual.Phone2.Key;
            NewIndividual.Phone2.OptionListDefined = actualIndividual.Phone2.OptionListDefined;
            NewIndividual.Phone2.OptionListExclusive = actualIndividual.Phone2.OptionListExclusive;
            NewIndividual.Phone2.Mandatory = actualIndividual.Phone2.Mandatory;
            NewIndividual.Phone2.OptionListId = actualIndividual.Phone2.OptionListId;
            NewIndividual.Phone2.ResourceId = actualIndividual.Phone2.ResourceId;
            NewIndividual.Phone2.Modifiable = actualIndividual.Phone2.Modifiable;
            NewIndividual.Phone2.FieldLabel = actualIndividual.Phone2.FieldLabel;
            NewIndividual.Phone2.FieldName = actualIndividual.Phone2.FieldName;
            NewIndividual.Phone2.Tag = actualIndividual.Phone2.Tag;
            // Phone3 carries its own OptionListId and ResourceId from its source field. Ids are
            // neither shared between phones nor derived from the phone's index.
            NewIndividual.Phone3.MustBeUserOrGroupKey = actualIndividual.Phone3.MustBeUserOrGroupKey;
            NewIndividual.Phone3.MustBeUserKey = actualIndividual.Phone3.MustBeUserKey;
            NewIndividual.Phone3.MaximumCharacters = actualIndividual.Phone3.MaximumCharacters;
            NewIndividual.Phone3.MinimumCharacters = actualIndividual.Phone3.MinimumCharacters;
            NewIndividual.Phone3.Value = actualIndividual.Phone3.Value;
            NewIndividual.Phone3.Key = actualIndividual.Phone3.Key;
            NewIndividual.Phone3.OptionListDefined = actualIndividual.Phone3.OptionListDefined;
            NewIndividual.Phone3.OptionListExclusive = actualIndividual.Phone3.OptionListExclusive;
            NewIndividual.Phone3.Mandatory = actualIndividual.Phone3.Mandatory;
            NewIndividual.Phone3.OptionListId = actualIndividual.Phone3.OptionListId;
            NewIndividual.Phone3.ResourceId = actualIndividual.Phone3.ResourceId;
            NewIndividual.Phone3.Modifiable = actualIndividual.Phone3.Modifiable;
            NewIndividual.Phone3.FieldLabel = actualIndividual.Phone3.FieldLabel;
            NewIndividual.Phone3.FieldName = actualIndividual.Phone3.FieldName;
            NewIndividual.Phone3.Tag = actualIndividual.Phone3.Tag;
            // Phone4 closes the run of phone numbers. The extension blocks and then the
            // description blocks that follow are ordered the same way, 1 through 4.
            NewIndividual.Phone4.MustBeUserOrGroupKey = actualIndividual.Phone4.MustBeUserOrGroupKey;
            NewIndividual.Phone4.MustBeUserKey = actualIndividual.Phone4.MustBeUserKey;
            NewIndividual.Phone4.MaximumCharacters = actualIndividual.Phone4.MaximumCharacters;
            NewIndividual.Phone4.MinimumCharacters = actualIndividual.Phone4.MinimumCharacters;
            NewIndividual.Phone4.Value = actualIndividual.Phone4.Value;
            NewIndividual.Phone4.Key = actualIndividual.Phone4.Key;
            NewIndividual.Phone4.OptionListDefined = actualIndividual.Phone4.OptionListDefined;
            NewIndividual.Phone4.OptionListExclusive = actualIndividual.Phone4.OptionListExclusive;
            NewIndividual.Phone4.Mandatory = actualIndividual.Phone4.Mandatory;
            NewIndividual.Phone4.OptionListId = actualIndividual.Phone4.OptionListId;
            NewIndividual.Phone4.ResourceId = actualIndividual.Phone4.ResourceId;
            NewIndividual.Phone4.Modifiable = actualIndividual.Phone4.Modifiable;
            NewIndividual.Phone4.FieldLabel = actualIndividual.Phone4.FieldLabel;
            NewIndividual.Phone4.FieldName = actualIndividual.Phone4.FieldName;
            NewIndividual.Phone4.Tag = actualIndividual.Phone4.Tag;
            // Extensions are separate text fields, not part of the phone fields. Each
            // PhoneNExtension therefore has its own length bounds and Mandatory flag, independent
            // of PhoneN.
            NewIndividual.Phone1Extension.MustBeUserOrGroupKey = actualIndividual.Phone1Extension.MustBeUserOrGroupKey;
            NewIndividual.Phone1Extension.MustBeUserKey = actualIndividual.Phone1Extension.MustBeUserKey;
            NewIndividual.Phone1Extension.MaximumCharacters = actualIndividual.Phone1Extension.MaximumCharacters;
            NewIndividual.Phone1Extension.MinimumCharacters = actualIndividual.Phone1Extension.MinimumCharacters;
            NewIndividual.Phone1Extension.Value = actualIndividual.Phone1Extension.Value;
            NewIndividual.Phone1Extension.Key = actualIndividual.Phone1Extension.Key;
            NewIndividual.Phone1Extension.OptionListDefined = actualIndividual.Phone1Extension.OptionListDefined;
            NewIndividual.Phone1Extension.OptionListExclusive = actualIndividual.Phone1Extension.OptionListExclusive;
            NewIndividual.Phone1Extension.Mandatory = actualIndividual.Phone1Extension.Mandatory;
            NewIndividual.Phone1Extension.OptionListId = actualIndividual.Phone1Extension.OptionListId;
            NewIndividual.Phone1Extension.ResourceId = actualIndividual.Phone1Extension.ResourceId;
            NewIndividual.Phone1Extension.Modifiable = actualIndividual.Phone1Extension.Modifiable;
            NewIndividual.Phone1Extension.FieldLabel = actualIndividual.Phone1Extension.FieldLabel;
            NewIndividual.Phone1Extension.FieldName = actualIndividual.Phone1Extension.FieldName;
            NewIndividual.Phone1Extension.Tag = actualIndividual.Phone1Extension.Tag;
            // Phone2Extension is copied in the standard text layout. Its Value default comes from
            // the source's Phone2Extension and is not copied from Phone2 or from another
            // extension.
            NewIndividual.Phone2Extension.MustBeUserOrGroupKey = actualIndividual.Phone2Extension.MustBeUserOrGroupKey;
            NewIndividual.Phone2Extension.MustBeUserKey = actualIndividual.Phone2Extension.MustBeUserKey;
            NewIndividual.Phone2Extension.MaximumCharacters = actualIndividual.Phone2Extension.MaximumCharacters;
            NewIndividual.Phone2Extension.MinimumCharacters = actualIndividual.Phone2Extension.MinimumCharacters;
            NewIndividual.Phone2Extension.Value = actualIndividual.Phone2Extension.Value;
            NewIndividual.Phone2Extension.Key = actualIndividual.Phone2Extension.Key;
            NewIndividual.Phone2Extension.OptionListDefined = actualIndividual.Phone2Extension.OptionListDefined;
            NewIndividual.Phone2Extension.OptionListExclusive = actualIndividual.Phone2Extension.OptionListExclusive;
            NewIndividual.Phone2Extension.Mandatory = actualIndividual.Phone2Extension.Mandatory;
            NewIndividual.Phone2Extension.OptionListId = actualIndividual.Phone2Extension.OptionListId;
            NewIndividual.Phone2Extension.ResourceId = actualIndividual.Phone2Extension.ResourceId;
            NewIndividual.Phone2Extension.Modifiable = actualIndividual.Phone2Extension.Modifiable;
            NewIndividual.Phone2Extension.FieldLabel = actualIndividual.Phone2Extension.FieldLabel;
            NewIndividual.Phone2Extension.FieldName = actualIndividual.Phone2Extension.FieldName;
            NewIndividual.Phone2Extension.Tag = actualIndividual.Phone2Extension.Tag;
            // Phone3Extension follows the same layout. Its Modifiable flag is the source field's
            // own and can differ from that of the phone number it sits beside.
            NewIndividual.Phone3Extension.MustBeUserOrGroupKey = actualIndividual.Phone3Extension.MustBeUserOrGroupKey;
            NewIndividual.Phone3Extension.MustBeUserKey = actualIndividual.Phone3Extension.MustBeUserKey;
            NewIndividual.Phone3Extension.MaximumCharacters = actualIndividual.Phone3Extension.MaximumCharacters;
            NewIndividual.Phone3Extension.MinimumCharacters = actualIndividual.Phone3Extension.MinimumCharacters;
            NewIndividual.Phone3Extension.Value = actualIndividual.Phone3Extension.Value;
            NewIndividual.Phone3Extension.Key = actualIndividual.Phone3Extension.Key;
            NewIndividual.Phone3Extension.OptionListDefined = actualIndividual.Phone3Extension.OptionListDefined;
            NewIndividual.Phone3Extension.OptionListExclusive = actualIndividual.Phone3Extension.OptionListExclusive;
            NewIndividual.Phone3Extension.Mandatory = actualIndividual.Phone3Extension.Mandatory;
            NewIndividual.Phone3Extension.OptionListId = actualIndividual.Phone3Extension.OptionListId;
            NewIndividual.Phone3Extension.ResourceId = actualIndividual.Phone3Extension.ResourceId;
            NewIndividual.Phone3Extension.Modifiable = actualIndividual.Phone3Extension.Modifiable;
            NewIndividual.Phone3Extension.FieldLabel = actualIndividual.Phone3Extension.FieldLabel;
            NewIndividual.Phone3Extension.FieldName = actualIndividual.Phone3Extension.FieldName;
            NewIndividual.Phone3Extension.Tag = actualIndividual.Phone3Extension.Tag;
            // Phone4Extension is the last extension block. Like the others it has fifteen
            // assignments, ending with FieldLabel, FieldName and Tag.
            NewIndividual.Phone4Extension.MustBeUserOrGroupKey = actualIndividual.Phone4Extension.MustBeUserOrGroupKey;
            NewIndividual.Phone4Extension.MustBeUserKey = actualIndividual.Phone4Extension.MustBeUserKey;
            NewIndividual.Phone4Extension.MaximumCharacters = actualIndividual.Phone4Extension.MaximumCharacters;
            NewIndividual.Phone4Extension.MinimumCharacters = actualIndividual.Phone4Extension.MinimumCharacters;
            NewIndividual.Phone4Extension.Value = actualIndividual.Phone4Extension.Value;
            NewIndividual.Phone4Extension.Key = actualIndividual.Phone4Extension.Key;
            NewIndividual.Phone4Extension.OptionListDefined = actualIndividual.Phone4Extension.OptionListDefined;
            NewIndividual.Phone4Extension.OptionListExclusive = actualIndividual.Phone4Extension.OptionListExclusive;
            NewIndividual.Phone4Extension.Mandatory = actualIndividual.Phone4Extension.Mandatory;
            NewIndividual.Phone4Extension.OptionListId = actualIndividual.Phone4Extension.OptionListId;
            NewIndividual.Phone4Extension.ResourceId = actualIndividual.Phone4Extension.ResourceId;
            NewIndividual.Phone4Extension.Modifiable = actualIndividual.Phone4Extension.Modifiable;
            NewIndividual.Phone4Extension.FieldLabel = actualIndividual.Phone4Extension.FieldLabel;
            NewIndividual.Phone4Extension.FieldName = actualIndividual.Phone4Extension.FieldName;
            NewIndividual.Phone4Extension.Tag = actualIndividual.Phone4Extension.Tag;
            // Phone descriptions are again separate text fields, one per phone. Each has its own
            // Value default and its own option-list flags, so a list of options can be defined for
            // one phone's description and not for another's.
            NewIndividual.Phone1Description.MustBeUserOrGroupKey = actualIndividual.Phone1Description.MustBeUserOrGroupKey;
            NewIndividual.Phone1Description.MustBeUserKey = actualIndividual.Phone1Description.MustBeUserKey;
            NewIndividual.Phone1Description.MaximumCharacters = actualIndividual.Phone1Description.MaximumCharacters;
            NewIndividual.Phone1Description.MinimumCharacters = actualIndividual.Phone1Description.MinimumCharacters;
            NewIndividual.Phone1Description.Value = actualIndividual.Phone1Description.Value;
            NewIndividual.Phone1Description.Key = actualIndividual.Phone1Description.Key;
            NewIndividual.Phone1Description.OptionListDefined = actualIndividual.Phone1Description.OptionListDefined;
            NewIndividual.Phone1Description.OptionListExclusive = actualIndividual.Phone1Description.OptionListExclusive;
            NewIndividual.Phone1Description.Mandatory = actualIndividual.Phone1Description.Mandatory;
            NewIndividual.Phone1Description.OptionListId = actualIndividual.Phone1Description.OptionListId;
            NewIndividual.Phone1Description.ResourceId = actualIndividual.Phone1Description.ResourceId;
            NewIndividual.Phone1Description.Modifiable = actualIndividual.Phone1Description.Modifiable;
            NewIndividual.Phone1Description.FieldLabel = actualIndividual.Phone1Description.FieldLabel;
            NewIndividual.Phone1Description.FieldName = actualIndividual.Phone1Description.FieldName;
            NewIndividual.Phone1Description.Tag = actualIndividual.Phone1Description.Tag;
            // Phone2Description is copied in the standard layout. Its OptionListExclusive flag is
            // passed through as-is and decides nothing in this method.
            NewIndividual.Phone2Description.MustBeUserOrGroupKey = actualIndividual.Phone2Description.MustBeUserOrGroupKey;
            NewIndividual.Phone2Description.MustBeUserKey = actualIndividual.Phone2Description.MustBeUserKey;
            NewIndividual.Phone2Description.MaximumCharacters = actualIndividual.Phone2Description.MaximumCharacters;
            NewIndividual.Phone2Description.MinimumCharacters = actualIndividual.Phone2Description.MinimumCharacters;
            NewIndividual.Phone2Description.Value = actualIndividual.Phone2Description.Value;
            NewIndividual.Phone2Description.Key = actualIndividual.Phone2Description.Key;
            NewIndividual.Phone2Description.OptionListDefined = actualIndividual.Phone2Description.OptionListDefined;
            NewIndividual.Phone2Description.OptionListExclusive = actualIndividual.Phone2Description.OptionListExclusive;
            NewIndividual.Phone2Description.Mandatory = actualIndividual.Phone2Description.Mandatory;
            NewIndividual.Phone2Description.OptionListId = actualIndividual.Phone2Description.OptionListId;
            NewIndividual.Phone2Description.ResourceId = actualIndividual.Phone2Description.ResourceId;
            NewIndividual.Phone2Description.Modifiable = actualIndividual.Phone2Description.Modifiable;
            NewIndividual.Phone2Description.FieldLabel = actualIndividual.Phone2Description.FieldLabel;
            NewIndividual.Phone2Description.FieldName = actualIndividual.Phone2Description.FieldName;
            NewIndividual.Phone2Description.Tag = actualIndividual.Phone2Description.Tag;
            // Phone3Description follows the same pattern, reading only from the source's
            // Phone3Description.
            NewIndividual.Phone3Description.MustBeUserOrGroupKey = actualIndividual.Phone3Description.MustBeUserOrGroupKey;
            NewIndividual.Phone3Description.MustBeUserKey = actualIndividual.Phone3Description.MustBeUserKey;
            NewIndividual.Phone3Description.MaximumCharacters = actualIndividual.Phone3Description.MaximumCharacters;
            NewIndividual.Phone3Description.MinimumCharacters = actualIndividual.Phone3Description.MinimumCharacters;
            NewIndividual.Phone3Description.Value = actualIndividual.Phone3Description.Value;
            NewIndividual.Phone3Description.Key = actualIndividual.Phone3Description.Key;
            NewIndividual.Phone3Description.OptionListDefined = actualIndividual.Phone3Description.OptionListDefined;
            NewIndividual.Phone3Description.OptionListExclusive = actualIndividual.Phone3Description.OptionListExclusive;
            NewIndividual.Phone3Description.Mandatory = actualIndividual.Phone3Description.Mandatory;
            NewIndividual.Phone3Description.OptionListId = actualIndividual.Phone3Description.OptionListId;
            NewIndividual.Phone3Description.ResourceId = actualIndividual.Phone3Description.ResourceId;
            NewIndividual.Phone3Description.Modifiable = actualIndividual.Phone3Description.Modifiable;
            NewIndividual.Phone3Description.FieldLabel = actualIndividual.Phone3Description.FieldLabel;
            NewIndividual.Phone3Description.FieldName = actualIndividual.Phone3Description.FieldName;
            NewIndividual.Phone3Description.Tag = actualIndividual.Phone3Description.Tag;
            // Phone4Description is the last phone-related block. The email fields follow it.
            NewIndividual.Phone4Description.MustBeUserOrGroupKey = actualIndividual.Phone4Description.MustBeUserOrGroupKey;
            NewIndividual.Phone4Description.MustBeUserKey = actualIndividual.Phone4Description.MustBeUserKey;
            NewIndividual.Phone4Description.MaximumCharacters = actualIndividual.Phone4Description.MaximumCharacters;
            NewIndividual.Phone4Description.MinimumCharacters = actualIndividual.Phone4Description.MinimumCharacters;
            NewIndividual.Phone4Description.Value = actualIndividual.Phone4Description.Value;
            NewIndividual.Phone4Description.Key = actualIndividual.Phone4Description.Key;
            NewIndividual.Phone4Description.OptionListDefined = actualIndividual.Phone4Description.OptionListDefined;
            NewIndividual.Phone4Description.OptionListExclusive = actualIndividual.Phone4Description.OptionListExclusive;
            NewIndividual.Phone4Description.Mandatory = actualIndividual.Phone4Description.Mandatory;
            NewIndividual.Phone4Description.OptionListId = actualIndividual.Phone4Description.OptionListId;
            NewIndividual.Phone4Description.ResourceId = actualIndividual.Phone4Description.ResourceId;
            NewIndividual.Phone4Description.Modifiable = actualIndividual.Phone4Description.Modifiable;
            NewIndividual.Phone4Description.FieldLabel = actualIndividual.Phone4Description.FieldLabel;
            NewIndividual.Phone4Description.FieldName = actualIndividual.Phone4Description.FieldName;
            NewIndividual.Phone4Description.Tag = actualIndividual.Phone4Description.Tag;
            // EmailAddress1 is copied as a plain text field. No format check runs on the address
            // Value here; only its length bounds and flags are passed along.
            NewIndividual.EmailAddress1.MustBeUserOrGroupKey = actualIndividual.EmailAddress1.MustBeUserOrGroupKey;
            NewIndividual.EmailAddress1.MustBeUserKey = actualIndividual.EmailAddress1.MustBeUserKey;
            NewIndividual.EmailAddress1.MaximumCharacters = actualIndividual.EmailAddress1.MaximumCharacters;
            NewIndividual.EmailAddress1.MinimumCharacters = actualIndividual.EmailAddress1.MinimumCharacters;
            NewIndividual.EmailAddress1.Value = actualIndividual.EmailAddress1.Value;
            NewIndividual.EmailAddress1.Key = actualIndividual.EmailAddress1.Key;
            NewIndividual.EmailAddress1.OptionListDefined = actualIndividual.EmailAddress1.OptionListDefined;
            NewIndividual.EmailAddress1.OptionListExclusive = actualIndividual.EmailAddress1.OptionListExclusive;
            NewIndividual.EmailAddress1.Mandatory = actualIndividual.EmailAddress1.Mandatory;
            NewIndividual.EmailAddress1.OptionListId = actualIndividual.EmailAddress1.OptionListId;
            NewIndividual.EmailAddress1.ResourceId = actualIndividual.EmailAddress1.ResourceId;
            NewIndividual.EmailAddress1.Modifiable = actualIndividual.EmailAddress1.Modifiable;
            NewIndividual.EmailAddress1.FieldLabel = actualIndividual.EmailAddress1.FieldLabel;
            NewIndividual.EmailAddress1.FieldName = actualIndividual.EmailAddress1.FieldName;
            NewIndividual.EmailAddress1.Tag = actualIndividual.EmailAddress1.Tag;
            // EmailAddress1Description is copied in the standard text layout. It is a field
            // distinct from EmailAddress1, with its own bounds and flags.
            NewIndividual.EmailAddress1Description.MustBeUserOrGroupKey = actualIndividual.EmailAddress1Description.MustBeUserOrGroupKey;
            NewIndividual.EmailAddress1Description.MustBeUserKey = actualIndividual.EmailAddress1Description.MustBeUserKey;
            NewIndividual.EmailAddress1Description.MaximumCharacters = actualIndividual.EmailAddress1Description.MaximumCharacters;
            NewIndividual.EmailAddress1Description.MinimumCharacters = actualIndividual.EmailAddress1Description.MinimumCharacters;
            NewIndividual.EmailAddress1Description.Value = actualIndividual.EmailAddress1Description.Value;
            NewIndividual.EmailAddress1Description.Key = actualIndividual.EmailAddress1Description.Key;
            NewIndividual.EmailAddress1Description.OptionListDefined = actualIndividual.EmailAddress1Description.OptionListDefined;
            NewIndividual.EmailAddress1Description.OptionListExclusive = actualIndividual.EmailAddress1Description.OptionListExclusive;
            NewIndividual.EmailAddress1Description.Mandatory = actualIndividual.EmailAddress1Description.Mandatory;
            NewIndividual.EmailAddress1Description.OptionListId = actualIndividual.EmailAddress1Description.OptionListId;
            NewIndividual.EmailAddress1Description.ResourceId = actualIndividual.EmailAddress1Description.ResourceId;
            NewIndividual.EmailAddress1Description.Modifiable = actualIndividual.EmailAddress1Description.Modifiable;
            NewIndividual.EmailAddress1Description.FieldLabel = actualIndividual.EmailAddress1Description.FieldLabel;
            NewIndividual.EmailAddress1Description.FieldName = actualIndividual.EmailAddress1Description.FieldName;
            NewIndividual.EmailAddress1Description.Tag = actualIndividual.EmailAddress1Description.Tag;
            // EmailAddress2Description is copied in the standard text layout from the matching
            // source field.
            NewIndividual.EmailAddress2Description.MustBeUserOrGroupKey = actualIndividual.EmailAddress2Description.MustBeUserOrGroupKey;
            NewIndividual.EmailAddress2Description.MustBeUserKey = actualIndividual.EmailAddress2Description.MustBeUserKey;
            NewIndividual.EmailAddress2Description.MaximumCharacters = actualIndividual.EmailAddress2Description.MaximumCharacters;
            NewIndividual.EmailAddress2Description.MinimumCharacters = actualIndividual.EmailAddress2Description.MinimumCharacters;
            NewIndividual.EmailAddress2Description.Value = actualIndividual.EmailAddress2Description.Value;
            NewIndividual.EmailAddress2Description.Key = actualIndividual.EmailAddress2Description.Key;
            NewIndividual.EmailAddress2Description.OptionListDefined = actualIndividual.EmailAddress2Description.OptionListDefined;
            NewIndividual.EmailAddress2Description.OptionListExclusive = actualIndividual.EmailAddress2Description.OptionListExclusive;
            NewIndividual.EmailAddress2Description.Mandatory = actualIndividual.EmailAddress2Description.Mandatory;
            NewIndividual.EmailAddress2Description.OptionListId = actualIndividual.EmailAddress2Description.OptionListId;
            NewIndividual.EmailAddress2Description.ResourceId = actualIndividual.EmailAddress2Description.ResourceId;
            NewIndividual.EmailAddress2Description.Modifiable = actualIndividual.EmailAddress2Description.Modifiable;
            NewIndividual.EmailAddress2Description.FieldLabel = actualIndividual.EmailAddress2Description.FieldLabel;
            NewIndividual.EmailAddress2Description.FieldName = actualIndividual.EmailAddress2Description.FieldName;
            NewIndividual.EmailAddress2Description.Tag = actualIndividual.EmailAddress2Description.Tag;
            // EmailAddress3Description is the last of the email description blocks. The date
            // fields follow it.
            NewIndividual.EmailAddress3Description.MustBeUserOrGroupKey = actualIndividual.EmailAddress3Description.MustBeUserOrGroupKey;
            NewIndividual.EmailAddress3Description.MustBeUserKey = actualIndividual.EmailAddress3Description.MustBeUserKey;
            NewIndividual.EmailAddress3Description.MaximumCharacters = actualIndividual.EmailAddress3Description.MaximumCharacters;
            NewIndividual.EmailAddress3Description.MinimumCharacters = actualIndividual.EmailAddress3Description.MinimumCharacters;
            NewIndividual.EmailAddress3Description.Value = actualIndividual.EmailAddress3Description.Value;
            NewIndividual.EmailAddress3Description.Key = actualIndividual.EmailAddress3Description.Key;
            NewIndividual.EmailAddress3Description.OptionListDefined = actualIndividual.EmailAddress3Description.OptionListDefined;
            NewIndividual.EmailAddress3Description.OptionListExclusive = actualIndividual.EmailAddress3Description.OptionListExclusive;
            NewIndividual.EmailAddress3Description.Mandatory = actualIndividual.EmailAddress3Description.Mandatory;
            NewIndividual.EmailAddress3Description.OptionListId = actualIndividual.EmailAddress3Description.OptionListId;
            NewIndividual.EmailAddress3Description.ResourceId = actualIndividual.EmailAddress3Description.ResourceId;
            NewIndividual.EmailAddress3Description.Modifiable = actualIndividual.EmailAddress3Description.Modifiable;
            NewIndividual.EmailAddress3Description.FieldLabel = actualIndividual.EmailAddress3Description.FieldLabel;
            NewIndividual.EmailAddress3Description.FieldName = actualIndividual.EmailAddress3Description.FieldName;
            NewIndividual.EmailAddress3Description.Tag = actualIndividual.EmailAddress3Description.Tag;
            // LastModifyDate uses the date shape. NullPossible, TimeValue, DateValue and
            // MxDateTimePattern take the place of the text-only members, and with the shared
            // members this still comes to fifteen assignments.
            NewIndividual.LastModifyDate.NullPossible = actualIndividual.LastModifyDate.NullPossible;
            // TimeValue, DateValue and Value are three separate members, each copied on its own.
            // Nothing here recomputes one from the others, so they arrive exactly as the source
            // constructor left them.
            NewIndividual.LastModifyDate.TimeValue = actualIndividual.LastModifyDate.TimeValue;
            NewIndividual.LastModifyDate.DateValue = actualIndividual.LastModifyDate.DateValue;
            NewIndividual.LastModifyDate.Value = actualIndividual.LastModifyDate.Value;
            // Unlike the lines around it, MxDateTimePattern is read from the static
            // Valraria.Data.MxDateTime.MxDateTimePattern rather than from actualIndividual. The
            // returned date field therefore gets that one shared pattern, whatever the source
            // field holds.
            NewIndividual.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewIndividual.LastModifyDate.Key = actualIndividual.LastModifyDate.Key;
            NewIndividual.LastModifyDate.OptionListDefined = actualIndividual.LastModifyDate.OptionListDefined;
            NewIndividual.LastModifyDate.OptionListExclusive = actualIndividual.LastModifyDate.OptionListExclusive;
            NewIndividual.LastModifyDate.Mandatory = actualIndividual.LastModifyDate.Mandatory;
            NewIndividual.LastModifyDate.OptionListId = actualIndividual.LastModifyDate.OptionListId;
            NewIndividual.LastModifyDate.ResourceId = actualIndividual.LastModifyDate.ResourceId;
            NewIndividual.LastModifyDate.Modifiable = actualIndividual.LastModifyDate.Modifiable;
            NewIndividual.LastModifyDate.FieldLabel = actualIndividual.LastModifyDate.FieldLabel;
            NewIndividual.LastModifyDate.FieldName = actualIndividual.LastModifyDate.FieldName;
            NewIndividual.LastModifyDate.Tag = actualIndividual.LastModifyDate.Tag;
            // CreationDate repeats the date layout of LastModifyDate. Its NullPossible flag is
            // copied from its own source field, not shared with the other date.
            NewIndividual.CreationDate.NullPossible = actualIndividual.CreationDate.NullPossible;
            NewIndividual.CreationDate.TimeValue = actualIndividual.CreationDate.TimeValue;
            NewIndividual.CreationDate.DateValue = actualIndividual.CreationDate.DateValue;
            NewIndividual.CreationDate.Value = actualIndividual.CreationDate.Value;
            // This uses the same static pattern as LastModifyDate, so both date fields in one
            // returned object carry the same pattern value.
            NewIndividual.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewIndividual.CreationDate.Key = actualIndividual.CreationDate.Key;
            NewIndividual.CreationDate.OptionListDefined = actualIndividual.CreationDate.OptionListDefined;
            NewIndividual.CreationDate.OptionListExclusive = actualIndividual.CreationDate.OptionListExclusive;
            NewIndividual.CreationDate.Mandatory = actualIndividual.CreationDate.Mandatory;
            NewIndividual.CreationDate.OptionListId = actualIndividual.CreationDate.OptionListId;
            NewIndividual.CreationDate.ResourceId = actualIndividual.CreationDate.ResourceId;
            NewIndividual.CreationDate.Modifiable = actualIndividual.CreationDate.Modifiable;
            NewIndividual.CreationDate.FieldLabel = actualIndividual.CreationDate.FieldLabel;
            NewIndividual.CreationDate.FieldName = actualIndividual.CreationDate.FieldName;
            NewIndividual.CreationDate.Tag = actualIndividual.CreationDate.Tag;
            // Creator, and ModifiedBy and Owner after it, are copied with MustBeUserOrGroupKey and
            // MustBeUserKey taken from the source. As everywhere else, these two flags are passed
            // through and not applied to Value.
            NewIndividual.Creator.MustBeUserOrGroupKey = actualIndividual.Creator.MustBeUserOrGroupKey;
            NewIndividual.Creator.MustBeUserKey = actualIndividual.Creator.MustBeUserKey;
            NewIndividual.Creator.MaximumCharacters = actualIndividual.Creator.MaximumCharacters;
            NewIndividual.Creator.MinimumCharacters = actualIndividual.Creator.MinimumCharacters;
            NewIndividual.Creator.Value = actualIndividual.Creator.Value;
            NewIndividual.Creator.Key = actualIndividual.Creator.Key;
            NewIndividual.Creator.OptionListDefined = actualIndividual.Creator.OptionListDefined;
            NewIndividual.Creator.OptionListExclusive = actualIndividual.Creator.OptionListExclusive;
            NewIndividual.Creator.Mandatory = actualIndividual.Creator.Mandatory;
            NewIndividual.Creator.OptionListId = actualIndividual.Creator.OptionListId;
            NewIndividual.Creator.ResourceId = actualIndividual.Creator.ResourceId;
            NewIndividual.Creator.Modifiable = actualIndividual.Creator.Modifiable;
            NewIndividual.Creator.FieldLabel = actualIndividual.Creator.FieldLabel;
            NewIndividual.Creator.FieldName = actualIndividual.Creator.FieldName;
            NewIndividual.Creator.Tag = actualIndividual.Creator.Tag;
            // ModifiedBy is copied in the standard text layout. Its Value on a fresh object is
            // whatever the source constructor set, and this method does not fill it from the
            // current caller.
            NewIndividual.ModifiedBy.MustBeUserOrGroupKey = actualIndividual.ModifiedBy.MustBeUserOrGroupKey;
            NewIndividual.ModifiedBy.MustBeUserKey = actualIndividual.ModifiedBy.MustBeUserKey;
            NewIndividual.ModifiedBy.MaximumCharacters = actualIndividual.ModifiedBy.MaximumCharacters;
            NewIndividual.ModifiedBy.MinimumCharacters = actualIndividual.ModifiedBy.MinimumCharacters;
            NewIndividual.ModifiedBy.Value = actualIndividual.ModifiedBy.Value;
            NewIndividual.ModifiedBy.Key = actualIndividual.ModifiedBy.Key;
            NewIndividual.ModifiedBy.OptionListDefined = actualIndividual.ModifiedBy.OptionListDefined;
            NewIndividual.ModifiedBy.OptionListExclusive = actualIndividual.ModifiedBy.OptionListExclusive;
            NewIndividual.ModifiedBy.Mandatory = actualIndividual.ModifiedBy.Mandatory;
            NewIndividual.ModifiedBy.OptionListId = actualIndividual.ModifiedBy.OptionListId;
            NewIndividual.ModifiedBy.ResourceId = actualIndividual.ModifiedBy.ResourceId;
            NewIndividual.ModifiedBy.Modifiable = actualIndividual.ModifiedBy.Modifiable;
            NewIndividual.ModifiedBy.FieldLabel = actualIndividual.ModifiedBy.FieldLabel;
            NewIndividual.ModifiedBy.FieldName = actualIndividual.ModifiedBy.FieldName;
            NewIndividual.ModifiedBy.Tag = actualIndividual.ModifiedBy.Tag;
            // Owner follows the same layout. Its Key and Value are plain copies, with no lookup of
            // any user.
            NewIndividual.Owner.MustBeUserOrGroupKey = actualIndividual.Owner.MustBeUserOrGroupKey;
            NewIndividual.Owner.MustBeUserKey = actualIndividual.Owner.MustBeUserKey;
            NewIndividual.Owner.MaximumCharacters = actualIndividual.Owner.MaximumCharacters;
            NewIndividual.Owner.MinimumCharacters = actualIndividual.Owner.MinimumCharacters;
            NewIndividual.Owner.Value = actualIndividual.Owner.Value;
            NewIndividual.Owner.Key = actualIndividual.Owner.Key;
            NewIndividual.Owner.OptionListDefined = actualIndividual.Owner.OptionListDefined;
            NewIndividual.Owner.OptionListExclusive = actualIndividual.Owner.OptionListExclusive;
            NewIndividual.Owner.Mandatory = actualIndividual.Owner.Mandatory;
            NewIndividual.Owner.OptionListId = actualIndividual.Owner.OptionListId;
            NewIndividual.Owner.ResourceId = actualIndividual.Owner.ResourceId;
            NewIndividual.Owner.Modifiable = actualIndividual.Owner.Modifiable;
            NewIndividual.Owner.FieldLabel = actualIndividual.Owner.FieldLabel;
            NewIndividual.Owner.FieldName = actualIndividual.Owner.FieldName;
            NewIndividual.Owner.Tag = actualIndividual.Owner.Tag;
            // ReadAccess is treated as an ordinary text field. The method copies its metadata and
            // default Value and does not interpret or apply it.
            NewIndividual.ReadAccess.MustBeUserOrGroupKey = actualIndividual.ReadAccess.MustBeUserOrGroupKey;
            NewIndividual.ReadAccess.MustBeUserKey = actualIndividual.ReadAccess.MustBeUserKey;
            NewIndividual.ReadAccess.MaximumCharacters = actualIndividual.ReadAccess.MaximumCharacters;
            NewIndividual.ReadAccess.MinimumCharacters = actualIndividual.ReadAccess.MinimumCharacters;
            NewIndividual.ReadAccess.Value = actualIndividual.ReadAccess.Value;
            NewIndividual.ReadAccess.Key = actualIndividual.ReadAccess.Key;
            NewIndividual.ReadAccess.OptionListDefined = actualIndividual.ReadAccess.OptionListDefined;
            NewIndividual.ReadAccess.OptionListExclusive = actualIndividual.ReadAccess.OptionListExclusive;
            NewIndividual.ReadAccess.Mandatory = actualIndividual.ReadAccess.Mandatory;
            NewIndividual.ReadAccess.OptionListId = actualIndividual.ReadAccess.OptionListId;
            NewIndividual.ReadAccess.ResourceId = actualIndividual.ReadAccess.ResourceId;
            NewIndividual.ReadAccess.Modifiable = actualIndividual.ReadAccess.Modifiable;
            NewIndividual.ReadAccess.FieldLabel = actualIndividual.ReadAccess.FieldLabel;
            NewIndividual.ReadAccess.FieldName = actualIndividual.ReadAccess.FieldName;
            NewIndividual.ReadAccess.Tag = actualIndividual.ReadAccess.Tag;
            // PortalPin gets the same treatment as every other text field. Its default Value and
            // bounds are copied as they are, with no masking or other special handling.
            NewIndividual.PortalPin.MustBeUserOrGroupKey = actualIndividual.PortalPin.MustBeUserOrGroupKey;
            NewIndividual.PortalPin.MustBeUserKey = actualIndividual.PortalPin.MustBeUserKey;
            NewIndividual.PortalPin.MaximumCharacters = actualIndividual.PortalPin.MaximumCharacters;
            NewIndividual.PortalPin.MinimumCharacters = actualIndividual.PortalPin.MinimumCharacters;
            NewIndividual.PortalPin.Value = actualIndividual.PortalPin.Value;
            NewIndividual.PortalPin.Key = actualIndividual.PortalPin.Key;
            NewIndividual.PortalPin.OptionListDefined = actualIndividual.PortalPin.OptionListDefined;
            NewIndividual.PortalPin.OptionListExclusive = actualIndividual.PortalPin.OptionListExclusive;
            NewIndividual.PortalPin.Mandatory = actualIndividual.PortalPin.Mandatory;
            NewIndividual.PortalPin.OptionListId = actualIndividual.PortalPin.OptionListId;
            NewIndividual.PortalPin.ResourceId = actualIndividual.PortalPin.ResourceId;
            NewIndividual.PortalPin.Modifiable = actualIndividual.PortalPin.Modifiable;
            NewIndividual.PortalPin.FieldLabel = actualIndividual.PortalPin.FieldLabel;
            NewIndividual.PortalPin.FieldName = actualIndividual.PortalPin.FieldName;
            NewIndividual.PortalPin.Tag = actualIndividual.PortalPin.Tag;
            // AccountManager is copied in the text layout. Its user/group key flags come from the
            // source field and are not checked here.
            NewIndividual.AccountManager.MustBeUserOrGroupKey = actualIndividual.AccountManager.MustBeUserOrGroupKey;
            NewIndividual.AccountManager.MustBeUserKey = actualIndividual.AccountManager.MustBeUserKey;
            NewIndividual.AccountManager.MaximumCharacters = actualIndividual.AccountManager.MaximumCharacters;
            NewIndividual.AccountManager.MinimumCharacters = actualIndividual.AccountManager.MinimumCharacters;
            NewIndividual.AccountManager.Value = actualIndividual.AccountManager.Value;
            NewIndividual.AccountManager.Key = actualIndividual.AccountManager.Key;
            NewIndividual.AccountManager.OptionListDefined = actualIndividual.AccountManager.OptionListDefined;
            NewIndividual.AccountManager.OptionListExclusive = actualIndividual.AccountManager.OptionListExclusive;
            NewIndividual.AccountManager.Mandatory = actualIndividual.AccountManager.Mandatory;
            NewIndividual.AccountManager.OptionListId = actualIndividual.AccountManager.OptionListId;
            NewIndividual.AccountManager.ResourceId = actualIndividual.AccountManager.ResourceId;
            NewIndividual.AccountManager.Modifiable = actualIndividual.AccountManager.Modifiable;
            NewIndividual.AccountManager.FieldLabel = actualIndividual.AccountManager.FieldLabel;
            NewIndividual.AccountManager.FieldName = actualIndividual.AccountManager.FieldName;
            NewIndividual.AccountManager.Tag = actualIndividual.AccountManager.Tag;
            // LeadStatus is the third and last numeric-shaped block. Like TerritoryStatus and
            // ContactNumber, it has thirteen assignments, value bounds and no user/group key
            // flags.
            NewIndividual.LeadStatus.Value = actualIndividual.LeadStatus.Value;
            NewIndividual.LeadStatus.MaximumValue = actualIndividual.LeadStatus.MaximumValue;
            NewIndividual.LeadStatus.MinimumValue = actualIndividual.LeadStatus.MinimumValue;
            NewIndividual.LeadStatus.Key = actualIndividual.LeadStatus.Key;
            NewIndividual.LeadStatus.OptionListDefined = actualIndividual.LeadStatus.OptionListDefined;
            NewIndividual.LeadStatus.OptionListExclusive = actualIndividual.LeadStatus.OptionListExclusive;
            NewIndividual.LeadStatus.Mandatory = actualIndividual.LeadStatus.Mandatory;
            NewIndividual.LeadStatus.OptionListId = actualIndividual.LeadStatus.OptionListId;
            NewIndividual.LeadStatus.ResourceId = actualIndividual.LeadStatus.ResourceId;
            NewIndividual.LeadStatus.Modifiable = actualIndividual.LeadStatus.Modifiable;
            NewIndividual.LeadStatus.FieldLabel = actualIndividual.LeadStatus.FieldLabel;
            NewIndividual.LeadStatus.FieldName = actualIndividual.LeadStatus.FieldName;
            NewIndividual.LeadStatus.Tag = actualIndividual.LeadStatus.Tag;
            // Department is copied in the standard text layout from the source's Department.
            NewIndividual.Department.MustBeUserOrGroupKey = actualIndividual.Department.MustBeUserOrGroupKey;
            NewIndividual.Department.MustBeUserKey = actualIndividual.Department.MustBeUserKey;
            NewIndividual.Department.MaximumCharacters = actualIndividual.Department.MaximumCharacters;
            NewIndividual.Department.MinimumCharacters = actualIndividual.Department.MinimumCharacters;
            NewIndividual.Department.Value = actualIndividual.Department.Value;
            NewIndividual.Department.Key = actualIndividual.Department.Key;
            NewIndividual.Department.OptionListDefined = actualIndividual.Department.OptionListDefined;
            NewIndividual.Department.OptionListExclusive = actualIndividual.Department.OptionListExclusive;
            NewIndividual.Department.Mandatory = actualIndividual.Department.Mandatory;
            NewIndividual.Department.OptionListId = actualIndividual.Department.OptionListId;
            NewIndividual.Department.ResourceId = actualIndividual.Department.ResourceId;
            NewIndividual.Department.Modifiable = actualIndividual.Department.Modifiable;
            NewIndividual.Department.FieldLabel = actualIndividual.Department.FieldLabel;
            NewIndividual.Department.FieldName = actualIndividual.Department.FieldName;
            NewIndividual.Department.Tag = actualIndividual.Department.Tag;
            // Division is the last top-level field block. The nested CurrentAddress fields come
            // next.
            NewIndividual.Division.MustBeUserOrGroupKey = actualIndividual.Division.MustBeUserOrGroupKey;
            NewIndividual.Division.MustBeUserKey = actualIndividual.Division.MustBeUserKey;
            NewIndividual.Division.MaximumCharacters = actualIndividual.Division.MaximumCharacters;
            NewIndividual.Division.MinimumCharacters = actualIndividual.Division.MinimumCharacters;
            NewIndividual.Division.Value = actualIndividual.Division.Value;
            NewIndividual.Division.Key = actualIndividual.Division.Key;
            NewIndividual.Division.OptionListDefined = actualIndividual.Division.OptionListDefined;
            NewIndividual.Division.OptionListExclusive = actualIndividual.Division.OptionListExclusive;
            NewIndividual.Division.Mandatory = actualIndividual.Division.Mandatory;
            NewIndividual.Division.OptionListId = actualIndividual.Division.OptionListId;
            NewIndividual.Division.ResourceId = actualIndividual.Division.ResourceId;
            NewIndividual.Division.Modifiable = actualIndividual.Division.Modifiable;
            NewIndividual.Division.FieldLabel = actualIndividual.Division.FieldLabel;
            NewIndividual.Division.FieldName = actualIndividual.Division.FieldName;
            NewIndividual.Division.Tag = actualIndividual.Division.Tag;
            // CurrentAddress is reached through NewIndividual.CurrentAddress, so new Individual()
            // must also have created that nested object and each of its fields. Its seven text
            // fields are copied with the same fifteen-member layout as the top-level ones.
            NewIndividual.CurrentAddress.Description.MustBeUserOrGroupKey = actualIndividual.CurrentAddress.Description.MustBeUserOrGroupKey;
            NewIndividual.CurrentAddress.Description.MustBeUserKey = actualIndividual.CurrentAddress.Description.MustBeUserKey;
            NewIndividual.CurrentAddress.Description.MaximumCharacters = actualIndividual.CurrentAddress.Description.MaximumCharacters;
            NewIndividual.CurrentAddress.Description.MinimumCharacters = actualIndividual.CurrentAddress.Description.MinimumCharacters;
            NewIndividual.CurrentAddress.Description.Value = actualIndividual.CurrentAddress.Description.Value;
            NewIndividual.CurrentAddress.Description.Key = actualIndividual.CurrentAddress.Description.Key;
            NewIndividual.CurrentAddress.Description.OptionListDefined = actualIndividual.CurrentAddress.Description.OptionListDefined;
            NewIndividual.CurrentAddress.Description.OptionListExclusive = actualIndividual.CurrentAddress.Description.OptionListExclusive;
            NewIndividual.CurrentAddress.Description.Mandatory = actualIndividual.CurrentAddress.Description.Mandatory;
            NewIndividual.CurrentAddress.Description.OptionListId = actualIndividual.CurrentAddress.Description.OptionListId;
            NewIndividual.CurrentAddress.Description.ResourceId = actualIndividual.CurrentAddress.Description.ResourceId;
            NewIndividual.CurrentAddress.Description.Modifiable = actualIndividual.CurrentAddress.Description.Modifiable;
            NewIndividual.CurrentAddress.Description.FieldLabel = actualIndividual.CurrentAddress.Description.FieldLabel;
            NewIndividual.CurrentAddress.Description.FieldName = actualIndividual.CurrentAddress.Description.FieldName;
            NewIndividual.CurrentAddress.Description.Tag = actualIndividual.CurrentAddress.Description.Tag;
            // AddressLine1 is copied in the standard text layout, reading from the nested source
            // path actualIndividual.CurrentAddress.AddressLine1.
            NewIndividual.CurrentAddress.AddressLine1.MustBeUserOrGroupKey = actualIndividual.CurrentAddress.AddressLine1.MustBeUserOrGroupKey;
            NewIndividual.CurrentAddress.AddressLine1.MustBeUserKey = actualIndividual.CurrentAddress.AddressLine1.MustBeUserKey;
            NewIndividual.CurrentAddress.AddressLine1.MaximumCharacters = actualIndividual.CurrentAddress.AddressLine1.MaximumCharacters;
            NewIndividual.CurrentAddress.AddressLine1.MinimumCharacters = actualIndividual.CurrentAddress.AddressLine1.MinimumCharacters;
            NewIndividual.CurrentAddress.AddressLine1.Value = actualIndividual.CurrentAddress.AddressLine1.Value;
            NewIndividual.CurrentAddress.AddressLine1.Key = actualIndividual.CurrentAddress.AddressLine1.Key;
            NewIndividual.CurrentAddress.AddressLine1.OptionListDefined = actualIndividual.CurrentAddress.AddressLine1.OptionListDefined;
            NewIndividual.CurrentAddress.AddressLine1.OptionListExclusive = actualIndividual.CurrentAddress.AddressLine1.OptionListExclusive;
            NewIndividual.CurrentAddress.AddressLine1.Mandatory = actualIndividual.CurrentAddress.AddressLine1.Mandatory;
            NewIndividual.CurrentAddress.AddressLine1.OptionListId = actualIndividual.CurrentAddress.AddressLine1.OptionListId;
            NewIndividual.CurrentAddress.AddressLine1.ResourceId = actualIndividual.CurrentAddress.AddressLine1.ResourceId;
            NewIndividual.CurrentAddress.AddressLine1.Modifiable = actualIndividual.CurrentAddress.AddressLine1.Modifiable;
            NewIndividual.CurrentAddress.AddressLine1.FieldLabel = actualIndividual.CurrentAddress.AddressLine1.FieldLabel;
            NewIndividual.CurrentAddress.AddressLine1.FieldName = actualIndividual.CurrentAddress.AddressLine1.FieldName;
            NewIndividual.CurrentAddress.AddressLine1.Tag = actualIndividual.CurrentAddress.AddressLine1.Tag;
            // AddressLine2 is a separate field from AddressLine1, with its own bounds and
            // Mandatory flag copied from its own source.
            NewIndividual.CurrentAddress.AddressLine2.MustBeUserOrGroupKey = actualIndividual.CurrentAddress.AddressLine2.MustBeUserOrGroupKey;
            NewIndividual.CurrentAddress.AddressLine2.MustBeUserKey = actualIndividual.CurrentAddress.AddressLine2.MustBeUserKey;
            NewIndividual.CurrentAddress.AddressLine2.MaximumCharacters = actualIndividual.CurrentAddress.AddressLine2.MaximumCharacters;
            NewIndividual.CurrentAddress.AddressLine2.MinimumCharacters = actualIndividual.CurrentAddress.AddressLine2.MinimumCharacters;
            NewIndividual.CurrentAddress.AddressLine2.Value = actualIndividual.CurrentAddress.AddressLine2.Value;
            NewIndividual.CurrentAddress.AddressLine2.Key = actualIndividual.CurrentAddress.AddressLine2.Key;
            NewIndividual.CurrentAddress.AddressLine2.OptionListDefined = actualIndividual.CurrentAddress.AddressLine2.OptionListDefined;
            NewIndividual.CurrentAddress.AddressLine2.OptionListExclusive = actualIndividual.CurrentAddress.AddressLine2.OptionListExclusive;
            NewIndividual.CurrentAddress.AddressLine2.Mandatory = actualIndividual.CurrentAddress.AddressLine2.Mandatory;
            NewIndividual.CurrentAddress.AddressLine2.OptionListId = actualIndividual.CurrentAddress.AddressLine2.OptionListId;
            NewIndividual.CurrentAddress.AddressLine2.ResourceId = actualIndividual.CurrentAddress.AddressLine2.ResourceId;
            NewIndividual.CurrentAddress.AddressLine2.Modifiable = actualIndividual.CurrentAddress.AddressLine2.Modifiable;
            NewIndividual.CurrentAddress.AddressLine2.FieldLabel = actualIndividual.CurrentAddress.AddressLine2.FieldLabel;
            NewIndividual.CurrentAddress.AddressLine2.FieldName = actualIndividual.CurrentAddress.AddressLine2.FieldName;
            NewIndividual.CurrentAddress.AddressLine2.Tag = actualIndividual.CurrentAddress.AddressLine2.Tag;
            // City is copied in the text layout. Whether it offers options depends only on its
            // copied option-list members.
            NewIndividual.CurrentAddress.City.MustBeUserOrGroupKey = actualIndividual.CurrentAddress.City.MustBeUserOrGroupKey;
            NewIndividual.CurrentAddress.City.MustBeUserKey = actualIndividual.CurrentAddress.City.MustBeUserKey;
            NewIndividual.CurrentAddress.City.MaximumCharacters = actualIndividual.CurrentAddress.City.MaximumCharacters;
            NewIndividual.CurrentAddress.City.MinimumCharacters = actualIndividual.CurrentAddress.City.MinimumCharacters;
            NewIndividual.CurrentAddress.City.Value = actualIndividual.CurrentAddress.City.Value;
            NewIndividual.CurrentAddress.City.Key = actualIndividual.CurrentAddress.City.Key;
            NewIndividual.CurrentAddress.City.OptionListDefined = actualIndividual.CurrentAddress.City.OptionListDefined;
            NewIndividual.CurrentAddress.City.OptionListExclusive = actualIndividual.CurrentAddress.City.OptionListExclusive;
            NewIndividual.CurrentAddress.City.Mandatory = actualIndividual.CurrentAddress.City.Mandatory;
            NewIndividual.CurrentAddress.City.OptionListId = actualIndividual.CurrentAddress.City.OptionListId;
            NewIndividual.CurrentAddress.City.ResourceId = actualIndividual.CurrentAddress.City.ResourceId;
            NewIndividual.CurrentAddress.City.Modifiable = actualIndividual.CurrentAddress.City.Modifiable;
            NewIndividual.CurrentAddress.City.FieldLabel = actualIndividual.CurrentAddress.City.FieldLabel;
            NewIndividual.CurrentAddress.City.FieldName = actualIndividual.CurrentAddress.City.FieldName;
            NewIndividual.CurrentAddress.City.Tag = actualIndividual.CurrentAddress.City.Tag;
            // StateProvince follows the same nested text pattern.
            NewIndividual.CurrentAddress.StateProvince.MustBeUserOrGroupKey = actualIndividual.CurrentAddress.StateProvince.MustBeUserOrGroupKey;
            NewIndividual.CurrentAddress.StateProvince.MustBeUserKey = actualIndividual.CurrentAddress.StateProvince.MustBeUserKey;
            NewIndividual.CurrentAddress.StateProvince.MaximumCharacters = actualIndividual.CurrentAddress.StateProvince.MaximumCharacters;
            NewIndividual.CurrentAddress.StateProvince.MinimumCharacters = actualIndividual.CurrentAddress.StateProvince.MinimumCharacters;
            NewIndividual.CurrentAddress.StateProvince.Value = actualIndividual.CurrentAddress.StateProvince.Value;
            NewIndividual.CurrentAddress.StateProvince.Key = actualIndividual.CurrentAddress.StateProvince.Key;
            NewIndividual.CurrentAddress.StateProvince.OptionListDefined = actualIndividual.CurrentAddress.StateProvince.OptionListDefined;
            NewIndividual.CurrentAddress.StateProvince.OptionListExclusive = actualIndividual.CurrentAddress.StateProvince.OptionListExclusive;
            NewIndividual.CurrentAddress.StateProvince.Mandatory = actualIndividual.CurrentAddress.StateProvince.Mandatory;
            NewIndividual.CurrentAddress.StateProvince.OptionListId = actualIndividual.CurrentAddress.StateProvince.OptionListId;
            NewIndividual.CurrentAddress.StateProvince.ResourceId = actualIndividual.CurrentAddress.StateProvince.ResourceId;
            NewIndividual.CurrentAddress.StateProvince.Modifiable = actualIndividual.CurrentAddress.StateProvince.Modifiable;
            NewIndividual.CurrentAddress.StateProvince.FieldLabel = actualIndividual.CurrentAddress.StateProvince.FieldLabel;
            NewIndividual.CurrentAddress.StateProvince.FieldName = actualIndividual.CurrentAddress.StateProvince.FieldName;
            NewIndividual.CurrentAddress.StateProvince.Tag = actualIndividual.CurrentAddress.StateProvince.Tag;
            // ZipCode is copied as a text field with character bounds. No numeric value bounds
            // apply to it here.
            NewIndividual.CurrentAddress.ZipCode.MustBeUserOrGroupKey = actualIndividual.CurrentAddress.ZipCode.MustBeUserOrGroupKey;
            NewIndividual.CurrentAddress.ZipCode.MustBeUserKey = actualIndividual.CurrentAddress.ZipCode.MustBeUserKey;
            NewIndividual.CurrentAddress.ZipCode.MaximumCharacters = actualIndividual.CurrentAddress.ZipCode.MaximumCharacters;
            NewIndividual.CurrentAddress.ZipCode.MinimumCharacters = actualIndividual.CurrentAddress.ZipCode.MinimumCharacters;
            NewIndividual.CurrentAddress.ZipCode.Value = actualIndividual.CurrentAddress.ZipCode.Value;
            NewIndividual.CurrentAddress.ZipCode.Key = actualIndividual.CurrentAddress.ZipCode.Key;
            NewIndividual.CurrentAddress.ZipCode.OptionListDefined = actualIndividual.CurrentAddress.ZipCode.OptionListDefined;
            NewIndividual.CurrentAddress.ZipCode.OptionListExclusive = actualIndividual.CurrentAddress.ZipCode.OptionListExclusive;
            NewIndividual.CurrentAddress.ZipCode.Mandatory = actualIndividual.CurrentAddress.ZipCode.Mandatory;
            NewIndividual.CurrentAddress.ZipCode.OptionListId = actualIndividual.CurrentAddress.ZipCode.OptionListId;
            NewIndividual.CurrentAddress.ZipCode.ResourceId = actualIndividual.CurrentAddress.ZipCode.ResourceId;
            NewIndividual.CurrentAddress.ZipCode.Modifiable = actualIndividual.CurrentAddress.ZipCode.Modifiable;
            NewIndividual.CurrentAddress.ZipCode.FieldLabel = actualIndividual.CurrentAddress.ZipCode.FieldLabel;
            NewIndividual.CurrentAddress.ZipCode.FieldName = actualIndividual.CurrentAddress.ZipCode.FieldName;
            NewIndividual.CurrentAddress.ZipCode.Tag = actualIndividual.CurrentAddress.ZipCode.Tag;
            // Country is the last address field. After it, the address object's own key is copied.
            NewIndividual.CurrentAddress.Country.MustBeUserOrGroupKey = actualIndividual.CurrentAddress.Country.MustBeUserOrGroupKey;
            NewIndividual.CurrentAddress.Country.MustBeUserKey = actualIndividual.CurrentAddress.Country.MustBeUserKey;
            NewIndividual.CurrentAddress.Country.MaximumCharacters = actualIndividual.CurrentAddress.Country.MaximumCharacters;
            NewIndividual.CurrentAddress.Country.MinimumCharacters = actualIndividual.CurrentAddress.Country.MinimumCharacters;
            NewIndividual.CurrentAddress.Country.Value = actualIndividual.CurrentAddress.Country.Value;
            NewIndividual.CurrentAddress.Country.Key = actualIndividual.CurrentAddress.Country.Key;
            NewIndividual.CurrentAddress.Country.OptionListDefined = actualIndividual.CurrentAddress.Country.OptionListDefined;
            NewIndividual.CurrentAddress.Country.OptionListExclusive = actualIndividual.CurrentAddress.Country.OptionListExclusive;
            NewIndividual.CurrentAddress.Country.Mandatory = actualIndividual.CurrentAddress.Country.Mandatory;
            NewIndividual.CurrentAddress.Country.OptionListId = actualIndividual.CurrentAddress.Country.OptionListId;
            NewIndividual.CurrentAddress.Country.ResourceId = actualIndividual.CurrentAddress.Country.ResourceId;
            NewIndividual.CurrentAddress.Country.Modifiable = actualIndividual.CurrentAddress.Country.Modifiable;
            NewIndividual.CurrentAddress.Country.FieldLabel = actualIndividual.CurrentAddress.Country.FieldLabel;
            NewIndividual.CurrentAddress.Country.FieldName = actualIndividual.CurrentAddress.Country.FieldName;
            NewIndividual.CurrentAddress.Country.Tag = actualIndividual.CurrentAddress.Country.Tag;
            // The address object's own Key is copied after all of its fields. It is separate from
            // the Key on each address field and from the individual's Key copied below.
            NewIndividual.CurrentAddress.Key = actualIndividual.CurrentAddress.Key;
            // IsPartnerFieldMandatory is the only flag copied at object level rather than per
            // field. It is a plain member copy with no check attached.
            NewIndividual.IsPartnerFieldMandatory = actualIndividual.IsPartnerFieldMandatory;
            // The individual's own Key is copied last. On a freshly constructed source it is
            // whatever that constructor set, and this method assigns no key of its own.
            NewIndividual.Key = actualIndividual.Key;
        }
        catch (MxException e)
        {
            // Only an MxException reaches this handler, and the return value flips to false.
            // NewIndividual is not reset. If the exception came from either constructor, the
            // caller gets null. If it came during the copying, the caller gets a partly filled
            // object. For example, a throw while copying LastName leaves MrMs, FirstName and
            // MiddleName copied, and every later field as new Individual() left it.
            bCommandSucceeded = false;
            // A new ErrorMessage is created only on this path, which is why errMsg is null after a
            // successful call.
            errMsg = new ErrorMessage();
            // Detail and Message come straight from the exception's ErrorDetail and ErrorMessage.
            // No other data from the exception is passed to the caller.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // The result is true unless the catch ran. Exceptions other than MxException leave the
        // method before this line, so the caller sees them as exceptions rather than as a false
        // return.
        return bCommandSucceeded;
    }
}
