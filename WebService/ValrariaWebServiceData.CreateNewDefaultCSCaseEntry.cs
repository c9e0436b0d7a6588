/*
 * Builds a fresh default case entry through Valraria.Data and returns it to a SOAP client as the
 * service's own DefaultCSCaseEntry. The method takes no input. It constructs one
 * Valraria.Data.DefaultCSCaseEntry and creates the returned object. It then copies 51 field
 * objects member by member: 28 text, 16 number, 3 decimal and 4 date. Three values of the entry
 * itself come last. The bool result and the two out parameters carry the outcome: true with the
 * filled entry and a null errMsg, or false with errMsg built from a caught MxException.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// WebMethod makes this public method an operation of the ASMX service. It has no input
    /// parameters, so a request carries no data for it. The response carries the bool result
    /// together with both out values. The method reads no instance state of the service. Each call
    /// works only from the newly constructed Valraria.Data entry and from the static MxDateTime
    /// pattern read in the date blocks.
    /// </summary>
    [WebMethod()]
    public bool CreateNewDefaultCSCaseEntry(out DefaultCSCaseEntry NewDefaultCSCaseEntry, out ErrorMessage errMsg)
    {
        // Starts as true, and only the MxException catch sets it to false. Reaching the return
        // after the last copy therefore means success. Any other exception never reaches the
        // return at all, so a false result always means an MxException was caught.
        bool toReturn = true;

        // init outgoing simple types and nulls

        NewDefaultCSCaseEntry = null;
        // Both out parameters get a value before anything can throw, because C# requires every out
        // parameter to be assigned on each normal return. Without the null above, the catch path
        // would leave NewDefaultCSCaseEntry unassigned. errMsg is assigned nowhere else but the
        // catch, so on success it stays null.
        errMsg = null;

        // Only Valraria.Data.MxException is turned into errMsg and a false return. Any other
        // exception leaves the method, and ASP.NET reports it to the SOAP client as a fault, so
        // the client gets neither out value.
        try
        {
            // we only use Valraria.Data.* classes internaly, not in the return parms...
            // because of ObjectTree can not serialize to SOAP, neither can many of the Valraria Data classes

            Valraria.Data.DefaultCSCaseEntry defaultCSCaseEntry = new Valraria.Data.DefaultCSCaseEntry();

            // translate the above to Valraria.WebService.Data.* class
            NewDefaultCSCaseEntry = new DefaultCSCaseEntry();

            // copy the field values from the new DefaultCSCaseEntry to our returned object
            NewDefaultCSCaseEntry.CaseNumber.MustBeUserOrGroupKey = defaultCSCaseEntry.CaseNumber.MustBeUserOrGroupKey;
            // A text-shaped block such as CaseNumber copies 15 members: the two key-kind flags,
            // the two character limits, Value, and the ten members every shape has (Key through
            // Tag). MustBeUserKey and MustBeUserOrGroupKey are copied as separate flags. Nothing
            // here checks whether one or both are set, or whether Value is such a key.
            NewDefaultCSCaseEntry.CaseNumber.MustBeUserKey = defaultCSCaseEntry.CaseNumber.MustBeUserKey;
            // The character limits are copied independently and never compared with each other or
            // with Value. For example, MinimumCharacters 0 and MaximumCharacters 20 on the
            // Valraria.Data field reach the client as 0 and 20. A default Value longer than 20
            // characters would still be copied a few lines below, since no step in this method
            // measures it.
            NewDefaultCSCaseEntry.CaseNumber.MaximumCharacters = defaultCSCaseEntry.CaseNumber.MaximumCharacters;
            // In text blocks the limits are set before Value. Number blocks set Value first.
            // Decimal blocks set DecimalPlaces and the limits before Value. Keeping each block's
            // order when editing leaves unchanged whatever state a property setter on the returned
            // type sees when Value is assigned.
            NewDefaultCSCaseEntry.CaseNumber.MinimumCharacters = defaultCSCaseEntry.CaseNumber.MinimumCharacters;
            // Value is the default that the new Valraria.Data entry was created with, copied as
            // is with no conversion or trimming.
            NewDefaultCSCaseEntry.CaseNumber.Value = defaultCSCaseEntry.CaseNumber.Value;
            // This Key belongs to the field object. It is separate from the entry-level Key copied
            // after the last field block. Both are copied as they stand, so the field keys and the
            // entry key of a default entry reach the client with whatever values the Valraria.Data
            // constructor gave them.
            NewDefaultCSCaseEntry.CaseNumber.Key = defaultCSCaseEntry.CaseNumber.Key;
            // OptionListDefined, OptionListExclusive and OptionListId travel as three independent
            // copies. Nothing here makes them agree. For example, OptionListExclusive true
            // alongside OptionListDefined false would reach the client unchanged. Client code
            // reading them cannot rely on this method to have reconciled them.
            NewDefaultCSCaseEntry.CaseNumber.OptionListDefined = defaultCSCaseEntry.CaseNumber.OptionListDefined;
            NewDefaultCSCaseEntry.CaseNumber.OptionListExclusive = defaultCSCaseEntry.CaseNumber.OptionListExclusive;
            // Mandatory is copied as a flag only. The method does not check that a mandatory
            // field's default Value is filled. A mandatory field can therefore arrive with an
            // empty or default Value while the method still returns true.
            NewDefaultCSCaseEntry.CaseNumber.Mandatory = defaultCSCaseEntry.CaseNumber.Mandatory;
            // OptionListId is copied as an identifier only. No option list is loaded or expanded
            // here, so the client receives the id and none of the list's entries.
            NewDefaultCSCaseEntry.CaseNumber.OptionListId = defaultCSCaseEntry.CaseNumber.OptionListId;
            // ResourceId is copied as an opaque value next to FieldLabel and FieldName. This
            // method resolves no resource and translates no label. The client receives the label
            // text exactly as the Valraria.Data field holds it.
            NewDefaultCSCaseEntry.CaseNumber.ResourceId = defaultCSCaseEntry.CaseNumber.ResourceId;
            // Modifiable is passed through for the client. This method never reads it, and it
            // copies modifiable and fixed fields in exactly the same way.
            NewDefaultCSCaseEntry.CaseNumber.Modifiable = defaultCSCaseEntry.CaseNumber.Modifiable;
            NewDefaultCSCaseEntry.CaseNumber.FieldLabel = defaultCSCaseEntry.CaseNumber.FieldLabel;
            // FieldName and FieldLabel are copied from the source field, not generated from the
            // property name on the entry. If the Valraria.Data field carries a name that differs
            // from the property it sits in, that name is what the client gets.
            NewDefaultCSCaseEntry.CaseNumber.FieldName = defaultCSCaseEntry.CaseNumber.FieldName;
            // Tag closes every block in all four shapes, and is the last of the ten members each
            // shape has. Checking that a block ends with Tag is a quick way to confirm that no
            // shared member was dropped when the block was written.
            NewDefaultCSCaseEntry.CaseNumber.Tag = defaultCSCaseEntry.CaseNumber.Tag;

            // RecordId has the number shape: it carries MaximumValue and MinimumValue instead of
            // character limits, and it has no MustBeUserKey or MustBeUserOrGroupKey. Each block
            // copies exactly the members of its field's shape. A new field must therefore follow a
            // block of the same shape: text, number, decimal (adds DecimalPlaces) or date
            // (NullPossible, TimeValue, DateValue). Any member left out of a block reaches the
            // client with the constructor default, not the Valraria.Data value.
            NewDefaultCSCaseEntry.RecordId.Value = defaultCSCaseEntry.RecordId.Value;
            // A number-shaped block copies 13 members: Value, MaximumValue, MinimumValue and the
            // ten shared ones. As with the character limits, the bounds are copied and never
            // compared with Value. For example, a RecordId Value of 0 with MinimumValue 1 and
            // MaximumValue 100 would be assigned as 0, 1 and 100 by these lines.
            NewDefaultCSCaseEntry.RecordId.MaximumValue = defaultCSCaseEntry.RecordId.MaximumValue;
            NewDefaultCSCaseEntry.RecordId.MinimumValue = defaultCSCaseEntry.RecordId.MinimumValue;
            // RecordId is number-shaped, while CaseId and CaseNumber are text-shaped. Each is
            // filled from its own Valraria.Data field. None of the three is derived from another
            // here, so for a new entry they hold three independent defaults.
            NewDefaultCSCaseEntry.RecordId.Key = defaultCSCaseEntry.RecordId.Key;
            NewDefaultCSCaseEntry.RecordId.OptionListDefined = defaultCSCaseEntry.RecordId.OptionListDefined;
            NewDefaultCSCaseEntry.RecordId.OptionListExclusive = defaultCSCaseEntry.RecordId.OptionListExclusive;
            NewDefaultCSCaseEntry.RecordId.Mandatory = defaultCSCaseEntry.RecordId.Mandatory;
            NewDefaultCSCaseEntry.RecordId.OptionListId = defaultCSCaseEntry.RecordId.OptionListId;
            NewDefaultCSCaseEntry.RecordId.ResourceId = defaultCSCaseEntry.RecordId.ResourceId;
            NewDefaultCSCaseEntry.RecordId.Modifiable = defaultCSCaseEntry.RecordId.Modifiable;
            NewDefaultCSCaseEntry.RecordId.FieldLabel = defaultCSCaseEntry.RecordId.FieldLabel;
            NewDefaultCSCaseEntry.RecordId.FieldName = defaultCSCaseEntry.RecordId.FieldName;
            NewDefaultCSCaseEntry.RecordId.Tag = defaultCSCaseEntry.RecordId.Tag;

            // CaseId uses the text shape, with the same 15 members in the same order as
            // CaseNumber. Every line names the same field on both sides. A line whose two sides
            // name different fields would still compile and would copy the wrong field's value, so
            // both sides must change together when a block is reused for another field.
            NewDefaultCSCaseEntry.CaseId.MustBeUserOrGroupKey = defaultCSCaseEntry.CaseId.MustBeUserOrGroupKey;
            NewDefaultCSCaseEntry.CaseId.MustBeUserKey = defaultCSCaseEntry.CaseId.MustBeUserKey;
            NewDefaultCSCaseEntry.CaseId.MaximumCharacters = defaultCSCaseEntry.CaseId.MaximumCharacters;
            NewDefaultCSCaseEntry.CaseId.MinimumCharacters = defaultCSCaseEntry.CaseId.MinimumCharacters;
            NewDefaultCSCaseEntry.CaseId.Value = defaultCSCaseEntry.CaseId.Value;
            NewDefaultCSCaseEntry.CaseId.Key = defaultCSCaseEntry.CaseId.Key;
            NewDefaultCSCaseEntry.CaseId.OptionListDefined = defaultCSCaseEntry.CaseId.OptionListDefined;
            NewDefaultCSCaseEntry.CaseId.OptionListExclusive = defaultCSCaseEntry.CaseId.OptionListExclusive;
            NewDefaultCSCaseEntry.CaseId.Mandatory = defaultCSCaseEntry.CaseId.Mandatory;
            NewDefaultCSCaseEntry.CaseId.OptionListId = defaultCSCaseEntry.CaseId.OptionListId;
            NewDefaultCSCaseEntry.CaseId.ResourceId = defaultCSCaseEntry.CaseId.ResourceId;
            NewDefaultCSCaseEntry.CaseId.Modifiable = defaultCSCaseEntry.CaseId.Modifiable;
            NewDefaultCSCaseEntry.CaseId.FieldLabel = defaultCSCaseEntry.CaseId.FieldLabel;
            NewDefaultCSCaseEntry.CaseId.FieldName = defaultCSCaseEntry.CaseId.FieldName;
            NewDefaultCSCaseEntry.CaseId.Tag = defaultCSCaseEntry.CaseId.Tag;

            // ClientId is text-shaped, while ClientNumber just below is number-shaped. The two are
            // copied separately, and this method does not keep them in step or fill one from the
            // other.
            NewDefaultCSCaseEntry.ClientId.MustBeUserOrGroupKey = defaultCSCaseEntry.ClientId.MustBeUserOrGroupKey;
            NewDefaultCSCaseEntry.ClientId.MustBeUserKey = defaultCSCaseEntry.ClientId.MustBeUserKey;
            NewDefaultCSCaseEntry.ClientId.MaximumCharacters = defaultCSCaseEntry.ClientId.MaximumCharacters;
            NewDefaultCSCaseEntry.ClientId.MinimumCharacters = defaultCSCaseEntry.ClientId.MinimumCharacters;
            NewDefaultCSCaseEntry.ClientId.Value = defaultCSCaseEntry.ClientId.Value;
            NewDefaultCSCaseEntry.ClientId.Key = defaultCSCaseEntry.ClientId.Key;
            NewDefaultCSCaseEntry.ClientId.OptionListDefined = defaultCSCaseEntry.ClientId.OptionListDefined;
            NewDefaultCSCaseEntry.ClientId.OptionListExclusive = defaultCSCaseEntry.ClientId.OptionListExclusive;
            NewDefaultCSCaseEntry.ClientId.Mandatory = defaultCSCaseEntry.ClientId.Mandatory;
            NewDefaultCSCaseEntry.ClientId.OptionListId = defaultCSCaseEntry.ClientId.OptionListId;
            NewDefaultCSCaseEntry.ClientId.ResourceId = defaultCSCaseEntry.ClientId.ResourceId;
            NewDefaultCSCaseEntry.ClientId.Modifiable = defaultCSCaseEntry.ClientId.Modifiable;
            NewDefaultCSCaseEntry.ClientId.FieldLabel = defaultCSCaseEntry.ClientId.FieldLabel;
            NewDefaultCSCaseEntry.ClientId.FieldName = defaultCSCaseEntry.ClientId.FieldName;
            NewDefaultCSCaseEntry.ClientId.Tag = defaultCSCaseEntry.ClientId.Tag;

            // ClientNumber has the number shape, like RecordId. Here Value comes first and the
            // bounds after it, while in the text blocks around it the limits come before Value.
            NewDefaultCSCaseEntry.ClientNumber.Value = defaultCSCaseEntry.ClientNumber.Value;
            NewDefaultCSCaseEntry.ClientNumber.MaximumValue = defaultCSCaseEntry.ClientNumber.MaximumValue;
            NewDefaultCSCaseEntry.ClientNumber.MinimumValue = defaultCSCaseEntry.ClientNumber.MinimumValue;
            NewDefaultCSCaseEntry.ClientNumber.Key = defaultCSCaseEntry.ClientNumber.Key;
            NewDefaultCSCaseEntry.ClientNumber.OptionListDefined = defaultCSCaseEntry.ClientNumber.OptionListDefined;
            NewDefaultCSCaseEntry.ClientNumber.OptionListExclusive = defaultCSCaseEntry.ClientNumber.OptionListExclusive;
            NewDefaultCSCaseEntry.ClientNumber.Mandatory = defaultCSCaseEntry.ClientNumber.Mandatory;
            NewDefaultCSCaseEntry.ClientNumber.OptionListId = defaultCSCaseEntry.ClientNumber.OptionListId;
            NewDefaultCSCaseEntry.ClientNumber.ResourceId = defaultCSCaseEntry.ClientNumber.ResourceId;
            NewDefaultCSCaseEntry.ClientNumber.Modifiable = defaultCSCaseEntry.ClientNumber.Modifiable;
            NewDefaultCSCaseEntry.ClientNumber.FieldLabel = defaultCSCaseEntry.ClientNumber.FieldLabel;
            NewDefaultCSCaseEntry.ClientNumber.FieldName = defaultCSCaseEntry.ClientNumber.FieldName;
            NewDefaultCSCaseEntry.ClientNumber.Tag = defaultCSCaseEntry.ClientNumber.Tag;

            // ContactKey uses the text shape despite its name, so it carries MustBeUserKey and
            // MustBeUserOrGroupKey like the user fields further down. ContactName is copied in its
            // own block later, and nothing here looks one up from the other.
            NewDefaultCSCaseEntry.ContactKey.MustBeUserOrGroupKey = defaultCSCaseEntry.ContactKey.MustBeUserOrGroupKey;
            NewDefaultCSCaseEntry.ContactKey.MustBeUserKey = defaultCSCaseEntry.ContactKey.MustBeUserKey;
            NewDefaultCSCaseEntry.ContactKey.MaximumCharacters = defaultCSCaseEntry.ContactKey.MaximumCharacters;
            NewDefaultCSCaseEntry.ContactKey.MinimumCharacters = defaultCSCaseEntry.ContactKey.MinimumCharacters;
            NewDefaultCSCaseEntry.ContactKey.Value = defaultCSCaseEntry.ContactKey.Value;
            NewDefaultCSCaseEntry.ContactKey.Key = defaultCSCaseEntry.ContactKey.Key;
            NewDefaultCSCaseEntry.ContactKey.OptionListDefined = defaultCSCaseEntry.ContactKey.OptionListDefined;
            NewDefaultCSCaseEntry.ContactKey.OptionListExclusive = defaultCSCaseEntry.ContactKey.OptionListExclusive;
            NewDefaultCSCaseEntry.ContactKey.Mandatory = defaultCSCaseEntry.ContactKey.Mandatory;
            NewDefaultCSCaseEntry.ContactKey.OptionListId = defaultCSCaseEntry.ContactKey.OptionListId;
            NewDefaultCSCaseEntry.ContactKey.ResourceId = defaultCSCaseEntry.ContactKey.ResourceId;
            NewDefaultCSCaseEntry.ContactKey.Modifiable = defaultCSCaseEntry.ContactKey.Modifiable;
            NewDefaultCSCaseEntry.ContactKey.FieldLabel = defaultCSCaseEntry.ContactKey.FieldLabel;
            NewDefaultCSCaseEntry.ContactKey.FieldName = defaultCSCaseEntry.ContactKey.FieldName;
            NewDefaultCSCaseEntry.ContactKey.Tag = defaultCSCaseEntry.ContactKey.Tag;

            // Status has the number shape, and StatusName further down is a separate text field.
            // Both are copied straight from the default entry, and neither is looked up from the
            // other here. They agree only as far as Valraria.Data built them to agree.
            NewDefaultCSCaseEntry.Status.Value = defaultCSCaseEntry.Status.Value;
            // The bounds travel with the default Status Value. For example, if the Valraria.Data
            // field held MinimumValue 0, MaximumValue 10 and Value 1, these lines pass 0, 10 and 1
            // to the client unchanged, and nothing checks that 1 lies within them.
            NewDefaultCSCaseEntry.Status.MaximumValue = defaultCSCaseEntry.Status.MaximumValue;
            NewDefaultCSCaseEntry.Status.MinimumValue = defaultCSCaseEntry.Status.MinimumValue;
            NewDefaultCSCaseEntry.Status.Key = defaultCSCaseEntry.Status.Key;
            NewDefaultCSCaseEntry.Status.OptionListDefined = defaultCSCaseEntry.Status.OptionListDefined;
            NewDefaultCSCaseEntry.Status.OptionListExclusive = defaultCSCaseEntry.Status.OptionListExclusive;
            NewDefaultCSCaseEntry.Status.Mandatory = defaultCSCaseEntry.Status.Mandatory;
            // Like the other number fields that have a matching Name field, Status carries an
            // OptionListId. The list it names is not expanded here, so the client receives only
            // the id together with the default Value.
            NewDefaultCSCaseEntry.Status.OptionListId = defaultCSCaseEntry.Status.OptionListId;
            NewDefaultCSCaseEntry.Status.ResourceId = defaultCSCaseEntry.Status.ResourceId;
            NewDefaultCSCaseEntry.Status.Modifiable = defaultCSCaseEntry.Status.Modifiable;
            NewDefaultCSCaseEntry.Status.FieldLabel = defaultCSCaseEntry.Status.FieldLabel;
            NewDefaultCSCaseEntry.Status.FieldName = defaultCSCaseEntry.Status.FieldName;
            NewDefaultCSCaseEntry.Status.Tag = defaultCSCaseEntry.Status.Tag;

            // Description is text-shaped. Its MaximumCharacters is passed to the client as a
            // number only, and the default Value is not cut to that length here.
            NewDefaultCSCaseEntry.Description.MustBeUserOrGroupKey = defaultCSCaseEntry.Description.MustBeUserOrGroupKey;
            NewDefaultCSCaseEntry.Description.MustBeUserKey = defaultCSCaseEntry.Description.MustBeUserKey;
            NewDefaultCSCaseEntry.Description.MaximumCharacters = defaultCSCaseEntry.Description.MaximumCharacters;
            NewDefaultCSCaseEntry.Description.MinimumCharacters = defaultCSCaseEntry.Description.MinimumCharacters;
            NewDefaultCSCaseEntry.Description.Value = defaultCSCaseEntry.Description.Value;
            NewDefaultCSCaseEntry.Description.Key = defaultCSCaseEntry.Description.Key;
            NewDefaultCSCaseEntry.Description.OptionListDefined = defaultCSCaseEntry.Description.OptionListDefined;
            NewDefaultCSCaseEntry.Description.OptionListExclusive = defaultCSCaseEntry.Description.OptionListExclusive;
            // Mandatory and Modifiable for Description come from the Valraria.Data field like
            // every other flag. The method treats a long free-text field no differently from a
            // short key field.
            NewDefaultCSCaseEntry.Description.Mandatory = defaultCSCaseEntry.Description.Mandatory;
            NewDefaultCSCaseEntry.Description.OptionListId = defaultCSCaseEntry.Description.OptionListId;
            NewDefaultCSCaseEntry.Description.ResourceId = defaultCSCaseEntry.Description.ResourceId;
            NewDefaultCSCaseEntry.Description.Modifiable = defaultCSCaseEntry.Description.Modifiable;
            NewDefaultCSCaseEntry.Description.FieldLabel = defaultCSCaseEntry.Description.FieldLabel;
            NewDefaultCSCaseEntry.Description.FieldName = defaultCSCaseEntry.Description.FieldName;
            NewDefaultCSCaseEntry.Description.Tag = defaultCSCaseEntry.Description.Tag;

            // A decimal-shaped block copies 14 members: DecimalPlaces, the two bounds, Value and
            // the ten shared ones. DecimalPlaces is passed along but not applied. With
            // DecimalPlaces 2 and a default Value of 12.345, the client would receive 12.345,
            // because this method does no rounding.
            NewDefaultCSCaseEntry.Fee.DecimalPlaces = defaultCSCaseEntry.Fee.DecimalPlaces;
            NewDefaultCSCaseEntry.Fee.MaximumValue = defaultCSCaseEntry.Fee.MaximumValue;
            NewDefaultCSCaseEntry.Fee.MinimumValue = defaultCSCaseEntry.Fee.MinimumValue;
            // In decimal blocks Value is set after DecimalPlaces and the bounds. This is the
            // reverse of the number blocks, where Value comes first. The order is kept as each
            // block has it.
            NewDefaultCSCaseEntry.Fee.Value = defaultCSCaseEntry.Fee.Value;
            NewDefaultCSCaseEntry.Fee.Key = defaultCSCaseEntry.Fee.Key;
            NewDefaultCSCaseEntry.Fee.OptionListDefined = defaultCSCaseEntry.Fee.OptionListDefined;
            NewDefaultCSCaseEntry.Fee.OptionListExclusive = defaultCSCaseEntry.Fee.OptionListExclusive;
            NewDefaultCSCaseEntry.Fee.Mandatory = defaultCSCaseEntry.Fee.Mandatory;
            NewDefaultCSCaseEntry.Fee.OptionListId = defaultCSCaseEntry.Fee.OptionListId;
            NewDefaultCSCaseEntry.Fee.ResourceId = defaultCSCaseEntry.Fee.ResourceId;
            NewDefaultCSCaseEntry.Fee.Modifiable = defaultCSCaseEntry.Fee.Modifiable;
            NewDefaultCSCaseEntry.Fee.FieldLabel = defaultCSCaseEntry.Fee.FieldLabel;
            NewDefaultCSCaseEntry.Fee.FieldName = defaultCSCaseEntry.Fee.FieldName;
            NewDefaultCSCaseEntry.Fee.Tag = defaultCSCaseEntry.Fee.Tag;

            // CaseOwner, Creator, ModifiedBy, AssignedTo and ResolvedBy are all text-shaped and
            // carry the two key-kind flags. Each flag is copied from its own field. One of these
            // fields may therefore require a user key while another allows a user or group key,
            // and the client sees each field's own setting.
            NewDefaultCSCaseEntry.CaseOwner.MustBeUserOrGroupKey = defaultCSCaseEntry.CaseOwner.MustBeUserOrGroupKey;
            NewDefaultCSCaseEntry.CaseOwner.MustBeUserKey = defaultCSCaseEntry.CaseOwner.MustBeUserKey;
            // The character limits of these user fields are copied like any other text limits.
            // Nothing here checks that a default user or group key in Value fits between
            // MinimumCharacters and MaximumCharacters.
            NewDefaultCSCaseEntry.CaseOwner.MaximumCharacters = defaultCSCaseEntry.CaseOwner.MaximumCharacters;
            NewDefaultCSCaseEntry.CaseOwner.MinimumCharacters = defaultCSCaseEntry.CaseOwner.MinimumCharacters;
            NewDefaultCSCaseEntry.CaseOwner.Value = defaultCSCaseEntry.CaseOwner.Value;
            NewDefaultCSCaseEntry.CaseOwner.Key = defaultCSCaseEntry.CaseOwner.Key;
            NewDefaultCSCaseEntry.CaseOwner.OptionListDefined = defaultCSCaseEntry.CaseOwner.OptionListDefined;
            NewDefaultCSCaseEntry.CaseOwner.OptionListExclusive = defaultCSCaseEntry.CaseOwner.OptionListExclusive;
            NewDefaultCSCaseEntry.CaseOwner.Mandatory = defaultCSCaseEntry.CaseOwner.Mandatory;
            NewDefaultCSCaseEntry.CaseOwner.OptionListId = defaultCSCaseEntry.CaseOwner.OptionListId;
            NewDefaultCSCaseEntry.CaseOwner.ResourceId = defaultCSCaseEntry.CaseOwner.ResourceId;
            NewDefaultCSCaseEntry.CaseOwner.Modifiable = defaultCSCaseEntry.CaseOwner.Modifiable;
            NewDefaultCSCaseEntry.CaseOwner.FieldLabel = defaultCSCaseEntry.CaseOwner.FieldLabel;
            NewDefaultCSCaseEntry.CaseOwner.FieldName = defaultCSCaseEntry.CaseOwner.FieldName;
            NewDefaultCSCaseEntry.CaseOwner.Tag = defaultCSCaseEntry.CaseOwner.Tag;

            // Creator is copied as the constructor left it. This method takes no caller identity,
            // so it cannot set the creating user. Any Value it holds comes from the Valraria.Data
            // entry alone.
            NewDefaultCSCaseEntry.Creator.MustBeUserOrGroupKey = defaultCSCaseEntry.Creator.MustBeUserOrGroupKey;
            NewDefaultCSCaseEntry.Creator.MustBeUserKey = defaultCSCaseEntry.Creator.MustBeUserKey;
            NewDefaultCSCaseEntry.Creator.MaximumCharacters = defaultCSCaseEntry.Creator.MaximumCharacters;
            NewDefaultCSCaseEntry.Creator.MinimumCharacters = defaultCSCaseEntry.Creator.MinimumCharacters;
            NewDefaultCSCaseEntry.Creator.Value = defaultCSCaseEntry.Creator.Value;
            NewDefaultCSCaseEntry.Creator.Key = defaultCSCaseEntry.Creator.Key;
            NewDefaultCSCaseEntry.Creator.OptionListDefined = defaultCSCaseEntry.Creator.OptionListDefined;
            NewDefaultCSCaseEntry.Creator.OptionListExclusive = defaultCSCaseEntry.Creator.OptionListExclusive;
            NewDefaultCSCaseEntry.Creator.Mandatory = defaultCSCaseEntry.Creator.Mandatory;
            NewDefaultCSCaseEntry.Creator.OptionListId = defaultCSCaseEntry.Creator.OptionListId;
            NewDefaultCSCaseEntry.Creator.ResourceId = defaultCSCaseEntry.Creator.ResourceId;
            NewDefaultCSCaseEntry.Creator.Modifiable = defaultCSCaseEntry.Creator.Modifiable;
            NewDefaultCSCaseEntry.Creator.FieldLabel = defaultCSCaseEntry.Creator.FieldLabel;
            NewDefaultCSCaseEntry.Creator.FieldName = defaultCSCaseEntry.Creator.FieldName;
            NewDefaultCSCaseEntry.Creator.Tag = defaultCSCaseEntry.Creator.Tag;

            // ModifiedBy and LastModifyDate are both copied as defaults in separate blocks. No
            // step here links them or stamps a current time into either one.
            NewDefaultCSCaseEntry.ModifiedBy.MustBeUserOrGroupKey = defaultCSCaseEntry.ModifiedBy.MustBeUserOrGroupKey;
            NewDefaultCSCaseEntry.ModifiedBy.MustBeUserKey = defaultCSCaseEntry.ModifiedBy.MustBeUserKey;
            NewDefaultCSCaseEntry.ModifiedBy.MaximumCharacters = defaultCSCaseEntry.ModifiedBy.MaximumCharacters;
            NewDefaultCSCaseEntry.ModifiedBy.MinimumCharacters = defaultCSCaseEntry.ModifiedBy.MinimumCharacters;
            NewDefaultCSCaseEntry.ModifiedBy.Value = defaultCSCaseEntry.ModifiedBy.Value;
            NewDefaultCSCaseEntry.ModifiedBy.Key = defaultCSCaseEntry.ModifiedBy.Key;
            NewDefaultCSCaseEntry.ModifiedBy.OptionListDefined = defaultCSCaseEntry.ModifiedBy.OptionListDefined;
            NewDefaultCSCaseEntry.ModifiedBy.OptionListExclusive = defaultCSCaseEntry.ModifiedBy.OptionListExclusive;
            NewDefaultCSCaseEntry.ModifiedBy.Mandatory = defaultCSCaseEntry.ModifiedBy.Mandatory;
            NewDefaultCSCaseEntry.ModifiedBy.OptionListId = defaultCSCaseEntry.ModifiedBy.OptionListId;
            NewDefaultCSCaseEntry.ModifiedBy.ResourceId = defaultCSCaseEntry.ModifiedBy.ResourceId;
            NewDefaultCSCaseEntry.ModifiedBy.Modifiable = defaultCSCaseEntry.ModifiedBy.Modifiable;
            NewDefaultCSCaseEntry.ModifiedBy.FieldLabel = defaultCSCaseEntry.ModifiedBy.FieldLabel;
            NewDefaultCSCaseEntry.ModifiedBy.FieldName = defaultCSCaseEntry.ModifiedBy.FieldName;
            NewDefaultCSCaseEntry.ModifiedBy.Tag = defaultCSCaseEntry.ModifiedBy.Tag;

            // The default assignee, if the Valraria.Data entry has one, arrives in Value. This
            // method chooses no assignee of its own, and it does not check the value against
            // OptionListId or the key-kind flags.
            NewDefaultCSCaseEntry.AssignedTo.MustBeUserOrGroupKey = defaultCSCaseEntry.AssignedTo.MustBeUserOrGroupKey;
            NewDefaultCSCaseEntry.AssignedTo.MustBeUserKey = defaultCSCaseEntry.AssignedTo.MustBeUserKey;
            NewDefaultCSCaseEntry.AssignedTo.MaximumCharacters = defaultCSCaseEntry.AssignedTo.MaximumCharacters;
            NewDefaultCSCaseEntry.AssignedTo.MinimumCharacters = defaultCSCaseEntry.AssignedTo.MinimumCharacters;
            NewDefaultCSCaseEntry.AssignedTo.Value = defaultCSCaseEntry.AssignedTo.Value;
            NewDefaultCSCaseEntry.AssignedTo.Key = defaultCSCaseEntry.AssignedTo.Key;
            NewDefaultCSCaseEntry.AssignedTo.OptionListDefined = defaultCSCaseEntry.AssignedTo.OptionListDefined;
            NewDefaultCSCaseEntry.AssignedTo.OptionListExclusive = defaultCSCaseEntry.AssignedTo.OptionListExclusive;
            NewDefaultCSCaseEntry.AssignedTo.Mandatory = defaultCSCaseEntry.AssignedTo.Mandatory;
            NewDefaultCSCaseEntry.AssignedTo.OptionListId = defaultCSCaseEntry.AssignedTo.OptionListId;
            NewDefaultCSCaseEntry.AssignedTo.ResourceId = defaultCSCaseEntry.AssignedTo.ResourceId;
            NewDefaultCSCaseEntry.AssignedTo.Modifiable = defaultCSCaseEntry.AssignedTo.Modifiable;
            NewDefaultCSCaseEntry.AssignedTo.FieldLabel = defaultCSCaseEntry.AssignedTo.FieldLabel;
            NewDefaultCSCaseEntry.AssignedTo.FieldName = defaultCSCaseEntry.AssignedTo.FieldName;
            NewDefaultCSCaseEntry.AssignedTo.Tag = defaultCSCaseEntry.AssignedTo.Tag;

            // ResolvedBy and ResolvedDate are copied as defaults like every other field. For a new
            // entry they carry whatever the Valraria.Data constructor set, and nothing here clears
            // them.
            NewDefaultCSCaseEntry.ResolvedBy.MustBeUserOrGroupKey = defaultCSCaseEntry.ResolvedBy.MustBeUserOrGroupKey;
            NewDefaultCSCaseEntry.ResolvedBy.MustBeUserKey = defaultCSCaseEntry.ResolvedBy.MustBeUserKey;
            NewDefaultCSCaseEntry.ResolvedBy.MaximumCharacters = defaultCSCaseEntry.ResolvedBy.MaximumCharacters;
            NewDefaultCSCaseEntry.ResolvedBy.MinimumCharacters = defaultCSCaseEntry.ResolvedBy.MinimumCharacters;
            NewDefaultCSCaseEntry.ResolvedBy.Value = defaultCSCaseEntry.ResolvedBy.Value;
            NewDefaultCSCaseEntry.ResolvedBy.Key = defaultCSCaseEntry.ResolvedBy.Key;
            NewDefaultCSCaseEntry.ResolvedBy.OptionListDefined = defaultCSCaseEntry.ResolvedBy.OptionListDefined;
            NewDefaultCSCaseEntry.ResolvedBy.OptionListExclusive = defaultCSCaseEntry.ResolvedBy.OptionListExclusive;
            NewDefaultCSCaseEntry.ResolvedBy.Mandatory = defaultCSCaseEntry.ResolvedBy.Mandatory;
            NewDefaultCSCaseEntry.ResolvedBy.OptionListId = defaultCSCaseEntry.ResolvedBy.OptionListId;
            NewDefaultCSCaseEntry.ResolvedBy.ResourceId = defaultCSCaseEntry.ResolvedBy.ResourceId;
            NewDefaultCSCaseEntry.ResolvedBy.Modifiable = defaultCSCaseEntry.ResolvedBy.Modifiable;
            NewDefaultCSCaseEntry.ResolvedBy.FieldLabel = defaultCSCaseEntry.ResolvedBy.FieldLabel;
            NewDefaultCSCaseEntry.ResolvedBy.FieldName = defaultCSCaseEntry.ResolvedBy.FieldName;
            NewDefaultCSCaseEntry.ResolvedBy.Tag = defaultCSCaseEntry.ResolvedBy.Tag;

            // A date-shaped block copies 15 members: NullPossible, TimeValue, DateValue, Value,
            // the static MxDateTimePattern and the ten members every shape has. NullPossible is
            // copied as a flag only. The method does not test whether Value is empty, so a date
            // field with NullPossible false still arrives with whatever Value the constructor gave
            // it.
            NewDefaultCSCaseEntry.DeadlineDate.NullPossible=defaultCSCaseEntry.DeadlineDate.NullPossible;
            NewDefaultCSCaseEntry.DeadlineDate.TimeValue = defaultCSCaseEntry.DeadlineDate.TimeValue;
            // TimeValue, DateValue and Value are three separate copies and are not rebuilt from
            // one another. If the source's DateValue and TimeValue disagreed with its Value, the
            // client would receive all three as they stand.
            NewDefaultCSCaseEntry.DeadlineDate.DateValue = defaultCSCaseEntry.DeadlineDate.DateValue;
            NewDefaultCSCaseEntry.DeadlineDate.Value = defaultCSCaseEntry.DeadlineDate.Value;
            // The pattern is read from a static member of Valraria.Data.MxDateTime, not from
            // DeadlineDate itself. As a result, all four date fields in this method carry the same
            // pattern, which travels in each one next to Value, TimeValue and DateValue.
            NewDefaultCSCaseEntry.DeadlineDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewDefaultCSCaseEntry.DeadlineDate.Key = defaultCSCaseEntry.DeadlineDate.Key;
            NewDefaultCSCaseEntry.DeadlineDate.OptionListDefined = defaultCSCaseEntry.DeadlineDate.OptionListDefined;
            NewDefaultCSCaseEntry.DeadlineDate.OptionListExclusive = defaultCSCaseEntry.DeadlineDate.OptionListExclusive;
            NewDefaultCSCaseEntry.DeadlineDate.Mandatory = defaultCSCaseEntry.DeadlineDate.Mandatory;
            NewDefaultCSCaseEntry.DeadlineDate.OptionListId = defaultCSCaseEntry.DeadlineDate.OptionListId;
            NewDefaultCSCaseEntry.DeadlineDate.ResourceId = defaultCSCaseEntry.DeadlineDate.ResourceId;
            NewDefaultCSCaseEntry.DeadlineDate.Modifiable = defaultCSCaseEntry.DeadlineDate.Modifiable;
            NewDefaultCSCaseEntry.DeadlineDate.FieldLabel = defaultCSCaseEntry.DeadlineDate.FieldLabel;
            NewDefaultCSCaseEntry.DeadlineDate.FieldName = defaultCSCaseEntry.DeadlineDate.FieldName;
            NewDefaultCSCaseEntry.DeadlineDate.Tag = defaultCSCaseEntry.DeadlineDate.Tag;

            // CreationDate follows the DeadlineDate block member for member, in the same order.
            // Nothing here sets it to the current time, so a default entry's creation date is
            // whatever its constructor produced.
            NewDefaultCSCaseEntry.CreationDate.NullPossible=defaultCSCaseEntry.CreationDate.NullPossible;
            NewDefaultCSCaseEntry.CreationDate.TimeValue = defaultCSCaseEntry.CreationDate.TimeValue;
            NewDefaultCSCaseEntry.CreationDate.DateValue = defaultCSCaseEntry.CreationDate.DateValue;
            NewDefaultCSCaseEntry.CreationDate.Value = defaultCSCaseEntry.CreationDate.Value;
            NewDefaultCSCaseEntry.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewDefaultCSCaseEntry.CreationDate.Key = defaultCSCaseEntry.CreationDate.Key;
            NewDefaultCSCaseEntry.CreationDate.OptionListDefined = defaultCSCaseEntry.CreationDate.OptionListDefined;
            NewDefaultCSCaseEntry.CreationDate.OptionListExclusive = defaultCSCaseEntry.CreationDate.OptionListExclusive;
            NewDefaultCSCaseEntry.CreationDate.Mandatory = defaultCSCaseEntry.CreationDate.Mandatory;
            NewDefaultCSCaseEntry.CreationDate.OptionListId = defaultCSCaseEntry.CreationDate.OptionListId;
            NewDefaultCSCaseEntry.CreationDate.ResourceId = defaultCSCaseEntry.CreationDate.ResourceId;
            NewDefaultCSCaseEntry.CreationDate.Modifiable = defaultCSCaseEntry.CreationDate.Modifiable;
            NewDefaultCSCaseEntry.CreationDate.FieldLabel = defaultCSCaseEntry.CreationDate.FieldLabel;
            NewDefaultCSCaseEntry.CreationDate.FieldName = defaultCSCaseEntry.CreationDate.FieldName;
            NewDefaultCSCaseEntry.CreationDate.Tag = defaultCSCaseEntry.CreationDate.Tag;

            // LastModifyDate has the date shape again. The four date blocks differ only in the
            // field they name. Keeping their member lists identical keeps the four date fields
            // alike for the client.
            NewDefaultCSCaseEntry.LastModifyDate.NullPossible=defaultCSCaseEntry.LastModifyDate.NullPossible;
            NewDefaultCSCaseEntry.LastModifyDate.TimeValue = defaultCSCaseEntry.LastModifyDate.TimeValue;
            NewDefaultCSCaseEntry.LastModifyDate.DateValue = defaultCSCaseEntry.LastModifyDate.DateValue;
            NewDefaultCSCaseEntry.LastModifyDate.Value = defaultCSCaseEntry.LastModifyDate.Value;
            NewDefaultCSCaseEntry.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewDefaultCSCaseEntry.LastModifyDate.Key = defaultCSCaseEntry.LastModifyDate.Key;
            NewDefaultCSCaseEntry.LastModifyDate.OptionListDefined = defaultCSCaseEntry.LastModifyDate.OptionListDefined;
            NewDefaultCSCaseEntry.LastModifyDate.OptionListExclusive = defaultCSCaseEntry.LastModifyDate.OptionListExclusive;
            NewDefaultCSCaseEntry.LastModifyDate.Mandatory = defaultCSCaseEntry.LastModifyDate.Mandatory;
            NewDefaultCSCaseEntry.LastModifyDate.OptionListId = defaultCSCaseEntry.LastModifyDate.OptionListId;
            NewDefaultCSCaseEntry.LastModifyDate.ResourceId = defaultCSCaseEntry.LastModifyDate.ResourceId;
            NewDefaultCSCaseEntry.LastModifyDate.Modifiable = defaultCSCaseEntry.LastModifyDate.Modifiable;
            NewDefaultCSCaseEntry.LastModifyDate.FieldLabel = defaultCSCaseEntry.LastModifyDate.FieldLabel;
            NewDefaultCSCaseEntry.LastModifyDate.FieldName = defaultCSCaseEntry.LastModifyDate.FieldName;
            NewDefaultCSCaseEntry.LastModifyDate.Tag = defaultCSCaseEntry.LastModifyDate.Tag;

            // ResolvedDate is the last of the four date blocks. The block after it returns to the
            // text shape, with character limits and no NullPossible.
            NewDefaultCSCaseEntry.ResolvedDate.NullPossible=defaultCSCaseEntry.ResolvedDate.NullPossible;
            NewDefaultCSCaseEntry.ResolvedDate.TimeValue = defaultCSCaseEntry.ResolvedDate.TimeValue;
            NewDefaultCSCaseEntry.ResolvedDate.DateValue = defaultCSCaseEntry.ResolvedDate.DateValue;
            NewDefaultCSCaseEntry.ResolvedDate.Value = defaultCSCaseEntry.ResolvedDate.Value;
            NewDefaultCSCaseEntry.ResolvedDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewDefaultCSCaseEntry.ResolvedDate.Key = defaultCSCaseEntry.ResolvedDate.Key;
            NewDefaultCSCaseEntry.ResolvedDate.OptionListDefined = defaultCSCaseEntry.ResolvedDate.OptionListDefined;
            NewDefaultCSCaseEntry.ResolvedDate.OptionListExclusive = defaultCSCaseEntry.ResolvedDate.OptionListExclusive;
            NewDefaultCSCaseEntry.ResolvedDate.Mandatory = defaultCSCaseEntry.ResolvedDate.Mandatory;
            NewDefaultCSCaseEntry.ResolvedDate.OptionListId = defaultCSCaseEntry.ResolvedDate.OptionListId;
            NewDefaultCSCaseEntry.ResolvedDate.ResourceId = defaultCSCaseEntry.ResolvedDate.ResourceId;
            NewDefaultCSCaseEntry.ResolvedDate.Modifiable = defaultCSCaseEntry.ResolvedDate.Modifiable;
            NewDefaultCSCaseEntry.ResolvedDate.FieldLabel = defaultCSCaseEntry.ResolvedDate.FieldLabel;
            NewDefaultCSCaseEntry.ResolvedDate.FieldName = defaultCSCaseEntry.ResolvedDate.FieldName;
            NewDefaultCSCaseEntry.ResolvedDate.Tag = defaultCSCaseEntry.ResolvedDate.Tag;

            // SolutionId is text-shaped, SolutionNumber is number-shaped and SolutionName further
            // down is text-shaped. The three are copied in separate blocks, and none is computed
            // from another here.
            NewDefaultCSCaseEntry.SolutionId.MustBeUserOrGroupKey = defaultCSCaseEntry.SolutionId.MustBeUserOrGroupKey;
            NewDefaultCSCaseEntry.SolutionId.MustBeUserKey = defaultCSCaseEntry.SolutionId.MustBeUserKey;
            NewDefaultCSCaseEntry.SolutionId.MaximumCharacters = defaultCSCaseEntry.SolutionId.MaximumCharacters;
            NewDefaultCSCaseEntry.SolutionId.MinimumCharacters = defaultCSCaseEntry.SolutionId.MinimumCharacters;
            NewDefaultCSCaseEntry.SolutionId.Value = defaultCSCaseEntry.SolutionId.Value;
            NewDefaultCSCaseEntry.SolutionId.Key = defaultCSCaseEntry.SolutionId.Key;
            NewDefaultCSCaseEntry.SolutionId.OptionListDefined = defaultCSCaseEntry.SolutionId.OptionListDefined;
            NewDefaultCSCaseEntry.SolutionId.OptionListExclusive = defaultCSCaseEntry.SolutionId.OptionListExclusive;
            NewDefaultCSCaseEntry.SolutionId.Mandatory = defaultCSCaseEntry.SolutionId.Mandatory;
            NewDefaultCSCaseEntry.SolutionId.OptionListId = defaultCSCaseEntry.SolutionId.OptionListId;
            NewDefaultCSCaseEntry.SolutionId.ResourceId = defaultCSCaseEntry.SolutionId.ResourceId;
            NewDefaultCSCaseEntry.SolutionId.Modifiable = defaultCSCaseEntry.SolutionId.Modifiable;
            NewDefaultCSCaseEntry.SolutionId.FieldLabel = defaultCSCaseEntry.SolutionId.FieldLabel;
            NewDefaultCSCaseEntry.SolutionId.FieldName = defaultCSCaseEntry.SolutionId.FieldName;
            NewDefaultCSCaseEntry.SolutionId.Tag = defaultCSCaseEntry.SolutionId.Tag;

            // SolutionNumber has the number shape: Value first, then the bounds, then the ten
            // shared members. Its Value reaches the client as the default the Valraria.Data entry
            // holds.
            NewDefaultCSCaseEntry.SolutionNumber.Value = defaultCSCaseEntry.SolutionNumber.Value;
            NewDefaultCSCaseEntry.SolutionNumber.MaximumValue = defaultCSCaseEntry.SolutionNumber.MaximumValue;
            NewDefaultCSCaseEntry.SolutionNumber.MinimumValue = defaultCSCaseEntry.SolutionNumber.MinimumValue;
            NewDefaultCSCaseEntry.SolutionNumber.Key = defaultCSCaseEntry.SolutionNumber.Key;
            NewDefaultCSCaseEntry.SolutionNumber.OptionListDefined = defaultCSCaseEntry.SolutionNumber.OptionListDefined;
            NewDefaultCSCaseEntry.SolutionNumber.OptionListExclusive = defaultCSCaseEntry.SolutionNumber.OptionListExclusive;
            NewDefaultCSCaseEntry.SolutionNumber.Mandatory = defaultCSCaseEntry.SolutionNumber.Mandatory;
            NewDefaultCSCaseEntry.SolutionNumber.OptionListId = defaultCSCaseEntry.SolutionNumber.OptionListId;
            NewDefaultCSCaseEntry.SolutionNumber.ResourceId = defaultCSCaseEntry.SolutionNumber.ResourceId;
            NewDefaultCSCaseEntry.SolutionNumber.Modifiable = defaultCSCaseEntry.SolutionNumber.Modifiable;
            NewDefaultCSCaseEntry.SolutionNumber.FieldLabel = defaultCSCaseEntry.SolutionNumber.FieldLabel;
            NewDefaultCSCaseEntry.SolutionNumber.FieldName = defaultCSCaseEntry.SolutionNumber.FieldName;
            NewDefaultCSCaseEntry.SolutionNumber.Tag = defaultCSCaseEntry.SolutionNumber.Tag;

            // Subject is text-shaped. Its Mandatory flag and character limits are passed along,
            // but the default Subject is not checked against either one.
            NewDefaultCSCaseEntry.Subject.MustBeUserOrGroupKey = defaultCSCaseEntry.Subject.MustBeUserOrGroupKey;
            NewDefaultCSCaseEntry.Subject.MustBeUserKey = defaultCSCaseEntry.Subject.MustBeUserKey;
            NewDefaultCSCaseEntry.Subject.MaximumCharacters = defaultCSCaseEntry.Subject.MaximumCharacters;
            NewDefaultCSCaseEntry.Subject.MinimumCharacters = defaultCSCaseEntry.Subject.MinimumCharacters;
            NewDefaultCSCaseEntry.Subject.Value = defaultCSCaseEntry.Subject.Value;
            NewDefaultCSCaseEntry.Subject.Key = defaultCSCaseEntry.Subject.Key;
            NewDefaultCSCaseEntry.Subject.OptionListDefined = defaultCSCaseEntry.Subject.OptionListDefined;
            NewDefaultCSCaseEntry.Subject.OptionListExclusive = defaultCSCaseEntry.Subject.OptionListExclusive;
            NewDefaultCSCaseEntry.Subject.Mandatory = defaultCSCaseEntry.Subject.Mandatory;
            NewDefaultCSCaseEntry.Subject.OptionListId = defaultCSCaseEntry.Subject.OptionListId;
            NewDefaultCSCaseEntry.Subject.ResourceId = defaultCSCaseEntry.Subject.ResourceId;
            NewDefaultCSCaseEntry.Subject.Modifiable = defaultCSCaseEntry.Subject.Modifiable;
            NewDefaultCSCaseEntry.Subject.FieldLabel = defaultCSCaseEntry.Subject.FieldLabel;
            NewDefaultCSCaseEntry.Subject.FieldName = defaultCSCaseEntry.Subject.FieldName;
            NewDefaultCSCaseEntry.Subject.Tag = defaultCSCaseEntry.Subject.Tag;

            // ArticleNumber is text-shaped despite its name, so it carries character limits rather
            // than MinimumValue and MaximumValue. The shape of each block follows the members the
            // field has, not the field's name.
            NewDefaultCSCaseEntry.ArticleNumber.MustBeUserOrGroupKey = defaultCSCaseEntry.ArticleNumber.MustBeUserOrGroupKey;
            NewDefaultCSCaseEntry.ArticleNumber.MustBeUserKey = defaultCSCaseEntry.ArticleNumber.MustBeUserKey;
            NewDefaultCSCaseEntry.ArticleNumber.MaximumCharacters = defaultCSCaseEntry.ArticleNumber.MaximumCharacters;
            NewDefaultCSCaseEntry.ArticleNumber.MinimumCharacters = defaultCSCaseEntry.ArticleNumber.MinimumCharacters;
            NewDefaultCSCaseEntry.ArticleNumber.Value = defaultCSCaseEntry.ArticleNumber.Value;
            NewDefaultCSCaseEntry.ArticleNumber.Key = defaultCSCaseEntry.ArticleNumber.Key;
            NewDefaultCSCaseEntry.ArticleNumber.OptionListDefined = defaultCSCaseEntry.ArticleNumber.OptionListDefined;
            NewDefaultCSCaseEntry.ArticleNumber.OptionListExclusive = defaultCSCaseEntry.ArticleNumber.OptionListExclusive;
            NewDefaultCSCaseEntry.ArticleNumber.Mandatory = defaultCSCaseEntry.ArticleNumber.Mandatory;
            NewDefaultCSCaseEntry.ArticleNumber.OptionListId = defaultCSCaseEntry.ArticleNumber.OptionListId;
            NewDefaultCSCaseEntry.ArticleNumber.ResourceId = defaultCSCaseEntry.ArticleNumber.ResourceId;
            NewDefaultCSCaseEntry.ArticleNumber.Modifiable = defaultCSCaseEntry.ArticleNumber.Modifiable;
            NewDefaultCSCaseEntry.ArticleNumber.FieldLabel = defaultCSCaseEntry.ArticleNumber.FieldLabel;
            NewDefaultCSCaseEntry.ArticleNumber.FieldName = defaultCSCaseEntry.ArticleNumber.FieldName;
            NewDefaultCSCaseEntry.ArticleNumber.Tag = defaultCSCaseEntry.ArticleNumber.Tag;

            // NotifyFlag is copied in the number shape, with its own MinimumValue and
            // MaximumValue, not as a plain bool. For example, a Value of 0 with bounds 0 and 1
            // would pass through as 0, 0 and 1.
            NewDefaultCSCaseEntry.NotifyFlag.Value = defaultCSCaseEntry.NotifyFlag.Value;
            NewDefaultCSCaseEntry.NotifyFlag.MaximumValue = defaultCSCaseEntry.NotifyFlag.MaximumValue;
            NewDefaultCSCaseEntry.NotifyFlag.MinimumValue = defaultCSCaseEntry.NotifyFlag.MinimumValue;
            NewDefaultCSCaseEntry.NotifyFlag.Key = defaultCSCaseEntry.NotifyFlag.Key;
            NewDefaultCSCaseEntry.NotifyFlag.OptionListDefined = defaultCSCaseEntry.NotifyFlag.OptionListDefined;
            NewDefaultCSCaseEntry.NotifyFlag.OptionListExclusive = defaultCSCaseEntry.NotifyFlag.OptionListExclusive;
            NewDefaultCSCaseEntry.NotifyFlag.Mandatory = defaultCSCaseEntry.NotifyFlag.Mandatory;
            NewDefaultCSCaseEntry.NotifyFlag.OptionListId = defaultCSCaseEntry.NotifyFlag.OptionListId;
            NewDefaultCSCaseEntry.NotifyFlag.ResourceId = defaultCSCaseEntry.NotifyFlag.ResourceId;
            NewDefaultCSCaseEntry.NotifyFlag.Modifiable = defaultCSCaseEntry.NotifyFlag.Modifiable;
            NewDefaultCSCaseEntry.NotifyFlag.FieldLabel = defaultCSCaseEntry.NotifyFlag.FieldLabel;
            NewDefaultCSCaseEntry.NotifyFlag.FieldName = defaultCSCaseEntry.NotifyFlag.FieldName;
            NewDefaultCSCaseEntry.NotifyFlag.Tag = defaultCSCaseEntry.NotifyFlag.Tag;

            // BillingRate and BillableTime are decimal-shaped, like Fee. Nothing here multiplies
            // them or derives Fee from them, so all three arrive as separate defaults taken from
            // the Valraria.Data entry.
            NewDefaultCSCaseEntry.BillingRate.DecimalPlaces = defaultCSCaseEntry.BillingRate.DecimalPlaces;
            NewDefaultCSCaseEntry.BillingRate.MaximumValue = defaultCSCaseEntry.BillingRate.MaximumValue;
            NewDefaultCSCaseEntry.BillingRate.MinimumValue = defaultCSCaseEntry.BillingRate.MinimumValue;
            NewDefaultCSCaseEntry.BillingRate.Value = defaultCSCaseEntry.BillingRate.Value;
            NewDefaultCSCaseEntry.BillingRate.Key = defaultCSCaseEntry.BillingRate.Key;
            NewDefaultCSCaseEntry.BillingRate.OptionListDefined = defaultCSCaseEntry.BillingRate.OptionListDefined;
            NewDefaultCSCaseEntry.BillingRate.OptionListExclusive = defaultCSCaseEntry.BillingRate.OptionListExclusive;
            NewDefaultCSCaseEntry.BillingRate.Mandatory = defaultCSCaseEntry.BillingRate.Mandatory;
            NewDefaultCSCaseEntry.BillingRate.OptionListId = defaultCSCaseEntry.BillingRate.OptionListId;
            NewDefaultCSCaseEntry.BillingRate.ResourceId = defaultCSCaseEntry.BillingRate.ResourceId;
            NewDefaultCSCaseEntry.BillingRate.Modifiable = defaultCSCaseEntry.BillingRate.Modifiable;
            NewDefaultCSCaseEntry.BillingRate.FieldLabel = defaultCSCaseEntry.BillingRate.FieldLabel;
            NewDefaultCSCaseEntry.BillingRate.FieldName = defaultCSCaseEntry.BillingRate.FieldName;
            NewDefaultCSCaseEntry.BillingRate.Tag = defaultCSCaseEntry.BillingRate.Tag;

            // DecimalPlaces is copied per field, so BillableTime and BillingRate may carry
            // different precisions. For example, 1 for one and 2 for the other would each reach
            // the client as set.
            NewDefaultCSCaseEntry.BillableTime.DecimalPlaces = defaultCSCaseEntry.BillableTime.DecimalPlaces;
            NewDefaultCSCaseEntry.BillableTime.MaximumValue = defaultCSCaseEntry.BillableTime.MaximumValue;
            NewDefaultCSCaseEntry.BillableTime.MinimumValue = defaultCSCaseEntry.BillableTime.MinimumValue;
            NewDefaultCSCaseEntry.BillableTime.Value = defaultCSCaseEntry.BillableTime.Value;
            NewDefaultCSCaseEntry.BillableTime.Key = defaultCSCaseEntry.BillableTime.Key;
            NewDefaultCSCaseEntry.BillableTime.OptionListDefined = defaultCSCaseEntry.BillableTime.OptionListDefined;
            NewDefaultCSCaseEntry.BillableTime.OptionListExclusive = defaultCSCaseEntry.BillableTime.OptionListExclusive;
            NewDefaultCSCaseEntry.BillableTime.Mandatory = defaultCSCaseEntry.BillableTime.Mandatory;
            NewDefaultCSCaseEntry.BillableTime.OptionListId = defaultCSCaseEntry.BillableTime.OptionListId;
            NewDefaultCSCaseEntry.BillableTime.ResourceId = defaultCSCaseEntry.BillableTime.ResourceId;
            NewDefaultCSCaseEntry.BillableTime.Modifiable = defaultCSCaseEntry.BillableTime.Modifiable;
            NewDefaultCSCaseEntry.BillableTime.FieldLabel = defaultCSCaseEntry.BillableTime.FieldLabel;
            NewDefaultCSCaseEntry.BillableTime.FieldName = defaultCSCaseEntry.BillableTime.FieldName;
            NewDefaultCSCaseEntry.BillableTime.Tag = defaultCSCaseEntry.BillableTime.Tag;

            // Priority through FeeType are nine number-shaped fields. Each has a text-shaped Name
            // counterpart further down, PriorityName through FeeTypeName. Each number and its name
            // are copied in separate blocks, and neither is looked up from the other here, just as
            // with Status.
            NewDefaultCSCaseEntry.Priority.Value = defaultCSCaseEntry.Priority.Value;
            NewDefaultCSCaseEntry.Priority.MaximumValue = defaultCSCaseEntry.Priority.MaximumValue;
            NewDefaultCSCaseEntry.Priority.MinimumValue = defaultCSCaseEntry.Priority.MinimumValue;
            NewDefaultCSCaseEntry.Priority.Key = defaultCSCaseEntry.Priority.Key;
            NewDefaultCSCaseEntry.Priority.OptionListDefined = defaultCSCaseEntry.Priority.OptionListDefined;
            NewDefaultCSCaseEntry.Priority.OptionListExclusive = defaultCSCaseEntry.Priority.OptionListExclusive;
            NewDefaultCSCaseEntry.Priority.Mandatory = defaultCSCaseEntry.Priority.Mandatory;
            NewDefaultCSCaseEntry.Priority.OptionListId = defaultCSCaseEntry.Priority.OptionListId;
            NewDefaultCSCaseEntry.Priority.ResourceId = defaultCSCaseEntry.Priority.ResourceId;
            NewDefaultCSCaseEntry.Priority.Modifiable = defaultCSCaseEntry.Priority.Modifiable;
            NewDefaultCSCaseEntry.Priority.FieldLabel = defaultCSCaseEntry.Priority.FieldLabel;
            NewDefaultCSCaseEntry.Priority.FieldName = defaultCSCaseEntry.Priority.FieldName;
            NewDefaultCSCaseEntry.Priority.Tag = defaultCSCaseEntry.Priority.Tag;

            // Severity has the same 13-member number shape as Priority. Its bounds and option list
            // settings are passed through untouched.
            NewDefaultCSCaseEntry.Severity.Value = defaultCSCaseEntry.Severity.Value;
            NewDefaultCSCaseEntry.Severity.MaximumValue = defaultCSCaseEntry.Severity.MaximumValue;
            NewDefaultCSCaseEntry.Severity.MinimumValue = defaultCSCaseEntry.Severity.MinimumValue;
            NewDefaultCSCaseEntry.Severity.Key = defaultCSCaseEntry.Severity.Key;
            NewDefaultCSCaseEntry.Severity.OptionListDefined = defaultCSCaseEntry.Severity.OptionListDefined;
            NewDefaultCSCaseEntry.Severity.OptionListExclusive = defaultCSCaseEntry.Severity.OptionListExclusive;
            NewDefaultCSCaseEntry.Severity.Mandatory = defaultCSCaseEntry.Severity.Mandatory;
            NewDefaultCSCaseEntry.Severity.OptionListId = defaultCSCaseEntry.Severity.OptionListId;
            NewDefaultCSCaseEntry.Severity.ResourceId = defaultCSCaseEntry.Severity.ResourceId;
            NewDefaultCSCaseEntry.Severity.Modifiable = defaultCSCaseEntry.Severity.Modifiable;
            NewDefaultCSCaseEntry.Severity.FieldLabel = defaultCSCaseEntry.Severity.FieldLabel;
            NewDefaultCSCaseEntry.Severity.FieldName = defaultCSCaseEntry.Severity.FieldName;
            NewDefaultCSCaseEntry.Severity.Tag = defaultCSCaseEntry.Severity.Tag;

            // Type here is a member of the entry, reached through NewDefaultCSCaseEntry and
            // defaultCSCaseEntry. It therefore does not clash with System.Type, even though the
            // file imports System.
            NewDefaultCSCaseEntry.Type.Value = defaultCSCaseEntry.Type.Value;
            NewDefaultCSCaseEntry.Type.MaximumValue = defaultCSCaseEntry.Type.MaximumValue;
            NewDefaultCSCaseEntry.Type.MinimumValue = defaultCSCaseEntry.Type.MinimumValue;
            NewDefaultCSCaseEntry.Type.Key = defaultCSCaseEntry.Type.Key;
            NewDefaultCSCaseEntry.Type.OptionListDefined = defaultCSCaseEntry.Type.OptionListDefined;
            NewDefaultCSCaseEntry.Type.OptionListExclusive = defaultCSCaseEntry.Type.OptionListExclusive;
            NewDefaultCSCaseEntry.Type.Mandatory = defaultCSCaseEntry.Type.Mandatory;
            NewDefaultCSCaseEntry.Type.OptionListId = defaultCSCaseEntry.Type.OptionListId;
            NewDefaultCSCaseEntry.Type.ResourceId = defaultCSCaseEntry.Type.ResourceId;
            NewDefaultCSCaseEntry.Type.Modifiable = defaultCSCaseEntry.Type.Modifiable;
            NewDefaultCSCaseEntry.Type.FieldLabel = defaultCSCaseEntry.Type.FieldLabel;
            NewDefaultCSCaseEntry.Type.FieldName = defaultCSCaseEntry.Type.FieldName;
            NewDefaultCSCaseEntry.Type.Tag = defaultCSCaseEntry.Type.Tag;

            // Reason is number-shaped. ReasonName carries the text side in its own block, copied
            // later with no lookup between the two.
            NewDefaultCSCaseEntry.Reason.Value = defaultCSCaseEntry.Reason.Value;
            NewDefaultCSCaseEntry.Reason.MaximumValue = defaultCSCaseEntry.Reason.MaximumValue;
            NewDefaultCSCaseEntry.Reason.MinimumValue = defaultCSCaseEntry.Reason.MinimumValue;
            NewDefaultCSCaseEntry.Reason.Key = defaultCSCaseEntry.Reason.Key;
            NewDefaultCSCaseEntry.Reason.OptionListDefined = defaultCSCaseEntry.Reason.OptionListDefined;
            NewDefaultCSCaseEntry.Reason.OptionListExclusive = defaultCSCaseEntry.Reason.OptionListExclusive;
            NewDefaultCSCaseEntry.Reason.Mandatory = defaultCSCaseEntry.Reason.Mandatory;
            NewDefaultCSCaseEntry.Reason.OptionListId = defaultCSCaseEntry.Reason.OptionListId;
            NewDefaultCSCaseEntry.Reason.ResourceId = defaultCSCaseEntry.Reason.ResourceId;
            NewDefaultCSCaseEntry.Reason.Modifiable = defaultCSCaseEntry.Reason.Modifiable;
            NewDefaultCSCaseEntry.Reason.FieldLabel = defaultCSCaseEntry.Reason.FieldLabel;
            NewDefaultCSCaseEntry.Reason.FieldName = defaultCSCaseEntry.Reason.FieldName;
            NewDefaultCSCaseEntry.Reason.Tag = defaultCSCaseEntry.Reason.Tag;

            // Origin is another number field with an option list. Its OptionListExclusive is only
            // copied, so any restriction on the client's choice is left to the client that reads
            // it.
            NewDefaultCSCaseEntry.Origin.Value = defaultCSCaseEntry.Origin.Value;
            NewDefaultCSCaseEntry.Origin.MaximumValue = defaultCSCaseEntry.Origin.MaximumValue;
            NewDefaultCSCaseEntry.Origin.MinimumValue = defaultCSCaseEntry.Origin.MinimumValue;
            NewDefaultCSCaseEntry.Origin.Key = defaultCSCaseEntry.Origin.Key;
            NewDefaultCSCaseEntry.Origin.OptionListDefined = defaultCSCaseEntry.Origin.OptionListDefined;
            NewDefaultCSCaseEntry.Origin.OptionListExclusive = defaultCSCaseEntry.Origin.OptionListExclusive;
            NewDefaultCSCaseEntry.Origin.Mandatory = defaultCSCaseEntry.Origin.Mandatory;
            NewDefaultCSCaseEntry.Origin.OptionListId = defaultCSCaseEntry.Origin.OptionListId;
            NewDefaultCSCaseEntry.Origin.ResourceId = defaultCSCaseEntry.Origin.ResourceId;
            NewDefaultCSCaseEntry.Origin.Modifiable = defaultCSCaseEntry.Origin.Modifiable;
            NewDefaultCSCaseEntry.Origin.FieldLabel = defaultCSCaseEntry.Origin.FieldLabel;
            NewDefaultCSCaseEntry.Origin.FieldName = defaultCSCaseEntry.Origin.FieldName;
            NewDefaultCSCaseEntry.Origin.Tag = defaultCSCaseEntry.Origin.Tag;

            // Queue is number-shaped. Its default Value, like every other default here, is a copy
            // made at this moment from the Valraria.Data entry.
            NewDefaultCSCaseEntry.Queue.Value = defaultCSCaseEntry.Queue.Value;
            NewDefaultCSCaseEntry.Queue.MaximumValue = defaultCSCaseEntry.Queue.MaximumValue;
            NewDefaultCSCaseEntry.Queue.MinimumValue = defaultCSCaseEntry.Queue.MinimumValue;
            NewDefaultCSCaseEntry.Queue.Key = defaultCSCaseEntry.Queue.Key;
            NewDefaultCSCaseEntry.Queue.OptionListDefined = defaultCSCaseEntry.Queue.OptionListDefined;
            NewDefaultCSCaseEntry.Queue.OptionListExclusive = defaultCSCaseEntry.Queue.OptionListExclusive;
            NewDefaultCSCaseEntry.Queue.Mandatory = defaultCSCaseEntry.Queue.Mandatory;
            NewDefaultCSCaseEntry.Queue.OptionListId = defaultCSCaseEntry.Queue.OptionListId;
            NewDefaultCSCaseEntry.Queue.ResourceId = defaultCSCaseEntry.Queue.ResourceId;
            NewDefaultCSCaseEntry.Queue.Modifiable = defaultCSCaseEntry.Queue.Modifiable;
            NewDefaultCSCaseEntry.Queue.FieldLabel = defaultCSCaseEntry.Queue.FieldLabel;
            NewDefaultCSCaseEntry.Queue.FieldName = defaultCSCaseEntry.Queue.FieldName;
            NewDefaultCSCaseEntry.Queue.Tag = defaultCSCaseEntry.Queue.Tag;

            // Category is number-shaped, and its text form CategoryName is copied separately later
            // on.
            NewDefaultCSCaseEntry.Category.Value = defaultCSCaseEntry.Category.Value;
            NewDefaultCSCaseEntry.Category.MaximumValue = defaultCSCaseEntry.Category.MaximumValue;
            NewDefaultCSCaseEntry.Category.MinimumValue = defaultCSCaseEntry.Category.MinimumValue;
            NewDefaultCSCaseEntry.Category.Key = defaultCSCaseEntry.Category.Key;
            NewDefaultCSCaseEntry.Category.OptionListDefined = defaultCSCaseEntry.Category.OptionListDefined;
            NewDefaultCSCaseEntry.Category.OptionListExclusive = defaultCSCaseEntry.Category.OptionListExclusive;
            NewDefaultCSCaseEntry.Category.Mandatory = defaultCSCaseEntry.Category.Mandatory;
            NewDefaultCSCaseEntry.Category.OptionListId = defaultCSCaseEntry.Category.OptionListId;
            NewDefaultCSCaseEntry.Category.ResourceId = defaultCSCaseEntry.Category.ResourceId;
            NewDefaultCSCaseEntry.Category.Modifiable = defaultCSCaseEntry.Category.Modifiable;
            NewDefaultCSCaseEntry.Category.FieldLabel = defaultCSCaseEntry.Category.FieldLabel;
            NewDefaultCSCaseEntry.Category.FieldName = defaultCSCaseEntry.Category.FieldName;
            NewDefaultCSCaseEntry.Category.Tag = defaultCSCaseEntry.Category.Tag;

            // Product is number-shaped. This method does not check that its default Value lies
            // between MinimumValue and MaximumValue.
            NewDefaultCSCaseEntry.Product.Value = defaultCSCaseEntry.Product.Value;
            NewDefaultCSCaseEntry.Product.MaximumValue = defaultCSCaseEntry.Product.MaximumValue;
            NewDefaultCSCaseEntry.Product.MinimumValue = defaultCSCaseEntry.Product.MinimumValue;
            NewDefaultCSCaseEntry.Product.Key = defaultCSCaseEntry.Product.Key;
            NewDefaultCSCaseEntry.Product.OptionListDefined = defaultCSCaseEntry.Product.OptionListDefined;
            NewDefaultCSCaseEntry.Product.OptionListExclusive = defaultCSCaseEntry.Product.OptionListExclusive;
            NewDefaultCSCaseEntry.Product.Mandatory = defaultCSCaseEntry.Product.Mandatory;
            NewDefaultCSCaseEntry.Product.OptionListId = defaultCSCaseEntry.Product.OptionListId;
            NewDefaultCSCaseEntry.Product.ResourceId = defaultCSCaseEntry.Product.ResourceId;
            NewDefaultCSCaseEntry.Product.Modifiable = defaultCSCaseEntry.Product.Modifiable;
            NewDefaultCSCaseEntry.Product.FieldLabel = defaultCSCaseEntry.Product.FieldLabel;
            NewDefaultCSCaseEntry.Product.FieldName = defaultCSCaseEntry.Product.FieldName;
            NewDefaultCSCaseEntry.Product.Tag = defaultCSCaseEntry.Product.Tag;

            // FeeType is the last of the nine number fields with a Name counterpart. It is copied
            // independently of Fee and of FeeTypeName.
            NewDefaultCSCaseEntry.FeeType.Value = defaultCSCaseEntry.FeeType.Value;
            NewDefaultCSCaseEntry.FeeType.MaximumValue = defaultCSCaseEntry.FeeType.MaximumValue;
            NewDefaultCSCaseEntry.FeeType.MinimumValue = defaultCSCaseEntry.FeeType.MinimumValue;
            NewDefaultCSCaseEntry.FeeType.Key = defaultCSCaseEntry.FeeType.Key;
            NewDefaultCSCaseEntry.FeeType.OptionListDefined = defaultCSCaseEntry.FeeType.OptionListDefined;
            NewDefaultCSCaseEntry.FeeType.OptionListExclusive = defaultCSCaseEntry.FeeType.OptionListExclusive;
            NewDefaultCSCaseEntry.FeeType.Mandatory = defaultCSCaseEntry.FeeType.Mandatory;
            NewDefaultCSCaseEntry.FeeType.OptionListId = defaultCSCaseEntry.FeeType.OptionListId;
            NewDefaultCSCaseEntry.FeeType.ResourceId = defaultCSCaseEntry.FeeType.ResourceId;
            NewDefaultCSCaseEntry.FeeType.Modifiable = defaultCSCaseEntry.FeeType.Modifiable;
            NewDefaultCSCaseEntry.FeeType.FieldLabel = defaultCSCaseEntry.FeeType.FieldLabel;
            NewDefaultCSCaseEntry.FeeType.FieldName = defaultCSCaseEntry.FeeType.FieldName;
            NewDefaultCSCaseEntry.FeeType.Tag = defaultCSCaseEntry.FeeType.Tag;

            // TypeName is the first text-shaped Name field. Type and TypeName reach the client as
            // two default values taken straight from the Valraria.Data entry, with no lookup of
            // one from the other.
            NewDefaultCSCaseEntry.TypeName.MustBeUserOrGroupKey = defaultCSCaseEntry.TypeName.MustBeUserOrGroupKey;
            NewDefaultCSCaseEntry.TypeName.MustBeUserKey = defaultCSCaseEntry.TypeName.MustBeUserKey;
            NewDefaultCSCaseEntry.TypeName.MaximumCharacters = defaultCSCaseEntry.TypeName.MaximumCharacters;
            NewDefaultCSCaseEntry.TypeName.MinimumCharacters = defaultCSCaseEntry.TypeName.MinimumCharacters;
            NewDefaultCSCaseEntry.TypeName.Value = defaultCSCaseEntry.TypeName.Value;
            NewDefaultCSCaseEntry.TypeName.Key = defaultCSCaseEntry.TypeName.Key;
            NewDefaultCSCaseEntry.TypeName.OptionListDefined = defaultCSCaseEntry.TypeName.OptionListDefined;
            NewDefaultCSCaseEntry.TypeName.OptionListExclusive = defaultCSCaseEntry.TypeName.OptionListExclusive;
            NewDefaultCSCaseEntry.TypeName.Mandatory = defaultCSCaseEntry.TypeName.Mandatory;
            NewDefaultCSCaseEntry.TypeName.OptionListId = defaultCSCaseEntry.TypeName.OptionListId;
            NewDefaultCSCaseEntry.TypeName.ResourceId = defaultCSCaseEntry.TypeName.ResourceId;
            NewDefaultCSCaseEntry.TypeName.Modifiable = defaultCSCaseEntry.TypeName.Modifiable;
            NewDefaultCSCaseEntry.TypeName.FieldLabel = defaultCSCaseEntry.TypeName.FieldLabel;
            NewDefaultCSCaseEntry.TypeName.FieldName = defaultCSCaseEntry.TypeName.FieldName;
            NewDefaultCSCaseEntry.TypeName.Tag = defaultCSCaseEntry.TypeName.Tag;

            // ReasonName has the text shape with the full 15 members. A Name field carries
            // character limits even though its number counterpart carries value bounds.
            NewDefaultCSCaseEntry.ReasonName.MustBeUserOrGroupKey = defaultCSCaseEntry.ReasonName.MustBeUserOrGroupKey;
            NewDefaultCSCaseEntry.ReasonName.MustBeUserKey = defaultCSCaseEntry.ReasonName.MustBeUserKey;
            NewDefaultCSCaseEntry.ReasonName.MaximumCharacters = defaultCSCaseEntry.ReasonName.MaximumCharacters;
            NewDefaultCSCaseEntry.ReasonName.MinimumCharacters = defaultCSCaseEntry.ReasonName.MinimumCharacters;
            NewDefaultCSCaseEntry.ReasonName.Value = defaultCSCaseEntry.ReasonName.Value;
            NewDefaultCSCaseEntry.ReasonName.Key = defaultCSCaseEntry.ReasonName.Key;
            NewDefaultCSCaseEntry.ReasonName.OptionListDefined = defaultCSCaseEntry.ReasonName.OptionListDefined;
            NewDefaultCSCaseEntry.ReasonName.OptionListExclusive = defaultCSCaseEntry.ReasonName.OptionListExclusive;
            NewDefaultCSCaseEntry.ReasonName.Mandatory = defaultCSCaseEntry.ReasonName.Mandatory;
            NewDefaultCSCaseEntry.ReasonName.OptionListId = defaultCSCaseEntry.ReasonName.OptionListId;
            NewDefaultCSCaseEntry.ReasonName.ResourceId = defaultCSCaseEntry.ReasonName.ResourceId;
            NewDefaultCSCaseEntry.ReasonName.Modifiable = defaultCSCaseEntry.ReasonName.Modifiable;
            NewDefaultCSCaseEntry.ReasonName.FieldLabel = defaultCSCaseEntry.ReasonName.FieldLabel;
            NewDefaultCSCaseEntry.ReasonName.FieldName = defaultCSCaseEntry.ReasonName.FieldName;
            NewDefaultCSCaseEntry.ReasonName.Tag = defaultCSCaseEntry.ReasonName.Tag;

            NewDefaultCSCaseEntry.OriginName.MustBeUserOrGroupKey = defaultCSCaseEntry.OriginName.MustBeUserOrGroupKey;
            NewDefaultCSCaseEntry.OriginName.MustBeUserKey = defaultCSCaseEntry.OriginName.MustBeUserKey;
            NewDefaultCSCaseEntry.OriginName.MaximumCharacters = defaultCSCaseEntry.OriginName.MaximumCharacters;
            NewDefaultCSCaseEntry.OriginName.MinimumCharacters = defaultCSCaseEntry.OriginName.MinimumCharacters;
            NewDefaultCSCaseEntry.OriginName.Value = defaultCSCaseEntry.OriginName.Value;
            NewDefaultCSCaseEntry.OriginName.Key = defaultCSCaseEntry.OriginName.Key;
            NewDefaultCSCaseEntry.OriginName.OptionListDefined = defaultCSCaseEntry.OriginName.OptionListDefined;
            NewDefaultCSCaseEntry.OriginName.OptionListExclusive = defaultCSCaseEntry.OriginName.OptionListExclusive;
            NewDefaultCSCaseEntry.OriginName.Mandatory = defaultCSCaseEntry.OriginName.Mandatory;
            NewDefaultCSCaseEntry.OriginName.OptionListId = defaultCSCaseEntry.OriginName.OptionListId;
            NewDefaultCSCaseEntry.OriginName.ResourceId = defaultCSCaseEntry.OriginName.ResourceId;
            NewDefaultCSCaseEntry.OriginName.Modifiable = defaultCSCaseEntry.OriginName.Modifiable;
            NewDefaultCSCaseEntry.OriginName.FieldLabel = defaultCSCaseEntry.OriginName.FieldLabel;
            NewDefaultCSCaseEntry.OriginName.FieldName = defaultCSCaseEntry.OriginName.FieldName;
            NewDefaultCSCaseEntry.OriginName.Tag = defaultCSCaseEntry.OriginName.Tag;

            // QueueName and the other Name fields keep their own Mandatory and Modifiable flags,
            // which may differ from those of the matching number field.
            NewDefaultCSCaseEntry.QueueName.MustBeUserOrGroupKey = defaultCSCaseEntry.QueueName.MustBeUserOrGroupKey;
            NewDefaultCSCaseEntry.QueueName.MustBeUserKey = defaultCSCaseEntry.QueueName.MustBeUserKey;
            NewDefaultCSCaseEntry.QueueName.MaximumCharacters = defaultCSCaseEntry.QueueName.MaximumCharacters;
            NewDefaultCSCaseEntry.QueueName.MinimumCharacters = defaultCSCaseEntry.QueueName.MinimumCharacters;
            NewDefaultCSCaseEntry.QueueName.Value = defaultCSCaseEntry.QueueName.Value;
            NewDefaultCSCaseEntry.QueueName.Key = defaultCSCaseEntry.QueueName.Key;
            NewDefaultCSCaseEntry.QueueName.OptionListDefined = defaultCSCaseEntry.QueueName.OptionListDefined;
            NewDefaultCSCaseEntry.QueueName.OptionListExclusive = defaultCSCaseEntry.QueueName.OptionListExclusive;
            NewDefaultCSCaseEntry.QueueName.Mandatory = defaultCSCaseEntry.QueueName.Mandatory;
            NewDefaultCSCaseEntry.QueueName.OptionListId = defaultCSCaseEntry.QueueName.OptionListId;
            NewDefaultCSCaseEntry.QueueName.ResourceId = defaultCSCaseEntry.QueueName.ResourceId;
            NewDefaultCSCaseEntry.QueueName.Modifiable = defaultCSCaseEntry.QueueName.Modifiable;
            NewDefaultCSCaseEntry.QueueName.FieldLabel = defaultCSCaseEntry.QueueName.FieldLabel;
            NewDefaultCSCaseEntry.QueueName.FieldName = defaultCSCaseEntry.QueueName.FieldName;
            NewDefaultCSCaseEntry.QueueName.Tag = defaultCSCaseEntry.QueueName.Tag;

            NewDefaultCSCaseEntry.ProductName.MustBeUserOrGroupKey = defaultCSCaseEntry.ProductName.MustBeUserOrGroupKey;
            NewDefaultCSCaseEntry.ProductName.MustBeUserKey = defaultCSCaseEntry.ProductName.MustBeUserKey;
            NewDefaultCSCaseEntry.ProductName.MaximumCharacters = defaultCSCaseEntry.ProductName.MaximumCharacters;
            NewDefaultCSCaseEntry.ProductName.MinimumCharacters = defaultCSCaseEntry.ProductName.MinimumCharacters;
            NewDefaultCSCaseEntry.ProductName.Value = defaultCSCaseEntry.ProductName.Value;
            NewDefaultCSCaseEntry.ProductName.Key = defaultCSCaseEntry.ProductName.Key;
            NewDefaultCSCaseEntry.ProductName.OptionListDefined = defaultCSCaseEntry.ProductName.OptionListDefined;
            NewDefaultCSCaseEntry.ProductName.OptionListExclusive = defaultCSCaseEntry.ProductName.OptionListExclusive;
            NewDefaultCSCaseEntry.ProductName.Mandatory = defaultCSCaseEntry.ProductName.Mandatory;
            NewDefaultCSCaseEntry.ProductName.OptionListId = defaultCSCaseEntry.ProductName.OptionListId;
            NewDefaultCSCaseEntry.ProductName.ResourceId = defaultCSCaseEntry.ProductName.ResourceId;
            NewDefaultCSCaseEntry.ProductName.Modifiable = defaultCSCaseEntry.ProductName.Modifiable;
            NewDefaultCSCaseEntry.ProductName.FieldLabel = defaultCSCaseEntry.ProductName.FieldLabel;
            NewDefaultCSCaseEntry.ProductName.FieldName = defaultCSCaseEntry.ProductName.FieldName;
            NewDefaultCSCaseEntry.ProductName.Tag = defaultCSCaseEntry.ProductName.Tag;

            NewDefaultCSCaseEntry.CategoryName.MustBeUserOrGroupKey = defaultCSCaseEntry.CategoryName.MustBeUserOrGroupKey;
            NewDefaultCSCaseEntry.CategoryName.MustBeUserKey = defaultCSCaseEntry.CategoryName.MustBeUserKey;
            NewDefaultCSCaseEntry.CategoryName.MaximumCharacters = defaultCSCaseEntry.CategoryName.MaximumCharacters;
            NewDefaultCSCaseEntry.CategoryName.MinimumCharacters = defaultCSCaseEntry.CategoryName.MinimumCharacters;
            NewDefaultCSCaseEntry.CategoryName.Value = defaultCSCaseEntry.CategoryName.Value;
            NewDefaultCSCaseEntry.CategoryName.Key = defaultCSCaseEntry.CategoryName.Key;
            NewDefaultCSCaseEntry.CategoryName.OptionListDefined = defaultCSCaseEntry.CategoryName.OptionListDefined;
            NewDefaultCSCaseEntry.CategoryName.OptionListExclusive = defaultCSCaseEntry.CategoryName.OptionListExclusive;
            NewDefaultCSCaseEntry.CategoryName.Mandatory = defaultCSCaseEntry.CategoryName.Mandatory;
            NewDefaultCSCaseEntry.CategoryName.OptionListId = defaultCSCaseEntry.CategoryName.OptionListId;
            NewDefaultCSCaseEntry.CategoryName.ResourceId = defaultCSCaseEntry.CategoryName.ResourceId;
            NewDefaultCSCaseEntry.CategoryName.Modifiable = defaultCSCaseEntry.CategoryName.Modifiable;
            NewDefaultCSCaseEntry.CategoryName.FieldLabel = defaultCSCaseEntry.CategoryName.FieldLabel;
            NewDefaultCSCaseEntry.CategoryName.FieldName = defaultCSCaseEntry.CategoryName.FieldName;
            NewDefaultCSCaseEntry.CategoryName.Tag = defaultCSCaseEntry.CategoryName.Tag;

            // FeeTypeName ends the run of Name fields that match a number field. ParentName, which
            // comes next, is paired instead with the entry-level ParentKey.
            NewDefaultCSCaseEntry.FeeTypeName.MustBeUserOrGroupKey = defaultCSCaseEntry.FeeTypeName.MustBeUserOrGroupKey;
            NewDefaultCSCaseEntry.FeeTypeName.MustBeUserKey = defaultCSCaseEntry.FeeTypeName.MustBeUserKey;
            NewDefaultCSCaseEntry.FeeTypeName.MaximumCharacters = defaultCSCaseEntry.FeeTypeName.MaximumCharacters;
            NewDefaultCSCaseEntry.FeeTypeName.MinimumCharacters = defaultCSCaseEntry.FeeTypeName.MinimumCharacters;
            NewDefaultCSCaseEntry.FeeTypeName.Value = defaultCSCaseEntry.FeeTypeName.Value;
            NewDefaultCSCaseEntry.FeeTypeName.Key = defaultCSCaseEntry.FeeTypeName.Key;
            NewDefaultCSCaseEntry.FeeTypeName.OptionListDefined = defaultCSCaseEntry.FeeTypeName.OptionListDefined;
            NewDefaultCSCaseEntry.FeeTypeName.OptionListExclusive = defaultCSCaseEntry.FeeTypeName.OptionListExclusive;
            NewDefaultCSCaseEntry.FeeTypeName.Mandatory = defaultCSCaseEntry.FeeTypeName.Mandatory;
            NewDefaultCSCaseEntry.FeeTypeName.OptionListId = defaultCSCaseEntry.FeeTypeName.OptionListId;
            NewDefaultCSCaseEntry.FeeTypeName.ResourceId = defaultCSCaseEntry.FeeTypeName.ResourceId;
            NewDefaultCSCaseEntry.FeeTypeName.Modifiable = defaultCSCaseEntry.FeeTypeName.Modifiable;
            NewDefaultCSCaseEntry.FeeTypeName.FieldLabel = defaultCSCaseEntry.FeeTypeName.FieldLabel;
            NewDefaultCSCaseEntry.FeeTypeName.FieldName = defaultCSCaseEntry.FeeTypeName.FieldName;
            NewDefaultCSCaseEntry.FeeTypeName.Tag = defaultCSCaseEntry.FeeTypeName.Tag;

            // ParentName is a text field. ParentKey is a plain entry-level value copied after the
            // last block. Nothing here checks that the two refer to the same parent.
            NewDefaultCSCaseEntry.ParentName.MustBeUserOrGroupKey = defaultCSCaseEntry.ParentName.MustBeUserOrGroupKey;
            NewDefaultCSCaseEntry.ParentName.MustBeUserKey = defaultCSCaseEntry.ParentName.MustBeUserKey;
            NewDefaultCSCaseEntry.ParentName.MaximumCharacters = defaultCSCaseEntry.ParentName.MaximumCharacters;
            NewDefaultCSCaseEntry.ParentName.MinimumCharacters = defaultCSCaseEntry.ParentName.MinimumCharacters;
            NewDefaultCSCaseEntry.ParentName.Value = defaultCSCaseEntry.ParentName.Value;
            NewDefaultCSCaseEntry.ParentName.Key = defaultCSCaseEntry.ParentName.Key;
            NewDefaultCSCaseEntry.ParentName.OptionListDefined = defaultCSCaseEntry.ParentName.OptionListDefined;
            NewDefaultCSCaseEntry.ParentName.OptionListExclusive = defaultCSCaseEntry.ParentName.OptionListExclusive;
            NewDefaultCSCaseEntry.ParentName.Mandatory = defaultCSCaseEntry.ParentName.Mandatory;
            NewDefaultCSCaseEntry.ParentName.OptionListId = defaultCSCaseEntry.ParentName.OptionListId;
            NewDefaultCSCaseEntry.ParentName.ResourceId = defaultCSCaseEntry.ParentName.ResourceId;
            NewDefaultCSCaseEntry.ParentName.Modifiable = defaultCSCaseEntry.ParentName.Modifiable;
            NewDefaultCSCaseEntry.ParentName.FieldLabel = defaultCSCaseEntry.ParentName.FieldLabel;
            NewDefaultCSCaseEntry.ParentName.FieldName = defaultCSCaseEntry.ParentName.FieldName;
            NewDefaultCSCaseEntry.ParentName.Tag = defaultCSCaseEntry.ParentName.Tag;

            // ContactName is copied independently of ContactKey above. For a new entry both hold
            // whatever the constructor gave them.
            NewDefaultCSCaseEntry.ContactName.MustBeUserOrGroupKey = defaultCSCaseEntry.ContactName.MustBeUserOrGroupKey;
            NewDefaultCSCaseEntry.ContactName.MustBeUserKey = defaultCSCaseEntry.ContactName.MustBeUserKey;
            NewDefaultCSCaseEntry.ContactName.MaximumCharacters = defaultCSCaseEntry.ContactName.MaximumCharacters;
            NewDefaultCSCaseEntry.ContactName.MinimumCharacters = defaultCSCaseEntry.ContactName.MinimumCharacters;
            NewDefaultCSCaseEntry.ContactName.Value = defaultCSCaseEntry.ContactName.Value;
            NewDefaultCSCaseEntry.ContactName.Key = defaultCSCaseEntry.ContactName.Key;
            NewDefaultCSCaseEntry.ContactName.OptionListDefined = defaultCSCaseEntry.ContactName.OptionListDefined;
            NewDefaultCSCaseEntry.ContactName.OptionListExclusive = defaultCSCaseEntry.ContactName.OptionListExclusive;
            NewDefaultCSCaseEntry.ContactName.Mandatory = defaultCSCaseEntry.ContactName.Mandatory;
            NewDefaultCSCaseEntry.ContactName.OptionListId = defaultCSCaseEntry.ContactName.OptionListId;
            NewDefaultCSCaseEntry.ContactName.ResourceId = defaultCSCaseEntry.ContactName.ResourceId;
            NewDefaultCSCaseEntry.ContactName.Modifiable = defaultCSCaseEntry.ContactName.Modifiable;
            NewDefaultCSCaseEntry.ContactName.FieldLabel = defaultCSCaseEntry.ContactName.FieldLabel;
            NewDefaultCSCaseEntry.ContactName.FieldName = defaultCSCaseEntry.ContactName.FieldName;
            NewDefaultCSCaseEntry.ContactName.Tag = defaultCSCaseEntry.ContactName.Tag;

            // SolutionName completes the three solution fields, each copied in its own block.
            NewDefaultCSCaseEntry.SolutionName.MustBeUserOrGroupKey = defaultCSCaseEntry.SolutionName.MustBeUserOrGroupKey;
            NewDefaultCSCaseEntry.SolutionName.MustBeUserKey = defaultCSCaseEntry.SolutionName.MustBeUserKey;
            NewDefaultCSCaseEntry.SolutionName.MaximumCharacters = defaultCSCaseEntry.SolutionName.MaximumCharacters;
            NewDefaultCSCaseEntry.SolutionName.MinimumCharacters = defaultCSCaseEntry.SolutionName.MinimumCharacters;
            NewDefaultCSCaseEntry.SolutionName.Value = defaultCSCaseEntry.SolutionName.Value;
            NewDefaultCSCaseEntry.SolutionName.Key = defaultCSCaseEntry.SolutionName.Key;
            NewDefaultCSCaseEntry.SolutionName.OptionListDefined = defaultCSCaseEntry.SolutionName.OptionListDefined;
            NewDefaultCSCaseEntry.SolutionName.OptionListExclusive = defaultCSCaseEntry.SolutionName.OptionListExclusive;
            NewDefaultCSCaseEntry.SolutionName.Mandatory = defaultCSCaseEntry.SolutionName.Mandatory;
            NewDefaultCSCaseEntry.SolutionName.OptionListId = defaultCSCaseEntry.SolutionName.OptionListId;
            NewDefaultCSCaseEntry.SolutionName.ResourceId = defaultCSCaseEntry.SolutionName.ResourceId;
            NewDefaultCSCaseEntry.SolutionName.Modifiable = defaultCSCaseEntry.SolutionName.Modifiable;
            NewDefaultCSCaseEntry.SolutionName.FieldLabel = defaultCSCaseEntry.SolutionName.FieldLabel;
            NewDefaultCSCaseEntry.SolutionName.FieldName = defaultCSCaseEntry.SolutionName.FieldName;
            NewDefaultCSCaseEntry.SolutionName.Tag = defaultCSCaseEntry.SolutionName.Tag;

            // CaseAge is text-shaped, and CaseAgeMinutes just below is number-shaped. Both are
            // copied as stored defaults. No age is computed here from CreationDate or from the
            // clock, so for a new entry they hold whatever the constructor put in them.
            NewDefaultCSCaseEntry.CaseAge.MustBeUserOrGroupKey = defaultCSCaseEntry.CaseAge.MustBeUserOrGroupKey;
            NewDefaultCSCaseEntry.CaseAge.MustBeUserKey = defaultCSCaseEntry.CaseAge.MustBeUserKey;
            NewDefaultCSCaseEntry.CaseAge.MaximumCharacters = defaultCSCaseEntry.CaseAge.MaximumCharacters;
            NewDefaultCSCaseEntry.CaseAge.MinimumCharacters = defaultCSCaseEntry.CaseAge.MinimumCharacters;
            NewDefaultCSCaseEntry.CaseAge.Value = defaultCSCaseEntry.CaseAge.Value;
            NewDefaultCSCaseEntry.CaseAge.Key = defaultCSCaseEntry.CaseAge.Key;
            NewDefaultCSCaseEntry.CaseAge.OptionListDefined = defaultCSCaseEntry.CaseAge.OptionListDefined;
            NewDefaultCSCaseEntry.CaseAge.OptionListExclusive = defaultCSCaseEntry.CaseAge.OptionListExclusive;
            NewDefaultCSCaseEntry.CaseAge.Mandatory = defaultCSCaseEntry.CaseAge.Mandatory;
            NewDefaultCSCaseEntry.CaseAge.OptionListId = defaultCSCaseEntry.CaseAge.OptionListId;
            NewDefaultCSCaseEntry.CaseAge.ResourceId = defaultCSCaseEntry.CaseAge.ResourceId;
            NewDefaultCSCaseEntry.CaseAge.Modifiable = defaultCSCaseEntry.CaseAge.Modifiable;
            NewDefaultCSCaseEntry.CaseAge.FieldLabel = defaultCSCaseEntry.CaseAge.FieldLabel;
            NewDefaultCSCaseEntry.CaseAge.FieldName = defaultCSCaseEntry.CaseAge.FieldName;
            NewDefaultCSCaseEntry.CaseAge.Tag = defaultCSCaseEntry.CaseAge.Tag;

            // CaseAgeMinutes has the number shape. Its bounds pass through with it, and nothing
            // converts it to or from the CaseAge text.
            NewDefaultCSCaseEntry.CaseAgeMinutes.Value = defaultCSCaseEntry.CaseAgeMinutes.Value;
            NewDefaultCSCaseEntry.CaseAgeMinutes.MaximumValue = defaultCSCaseEntry.CaseAgeMinutes.MaximumValue;
            NewDefaultCSCaseEntry.CaseAgeMinutes.MinimumValue = defaultCSCaseEntry.CaseAgeMinutes.MinimumValue;
            NewDefaultCSCaseEntry.CaseAgeMinutes.Key = defaultCSCaseEntry.CaseAgeMinutes.Key;
            NewDefaultCSCaseEntry.CaseAgeMinutes.OptionListDefined = defaultCSCaseEntry.CaseAgeMinutes.OptionListDefined;
            NewDefaultCSCaseEntry.CaseAgeMinutes.OptionListExclusive = defaultCSCaseEntry.CaseAgeMinutes.OptionListExclusive;
            NewDefaultCSCaseEntry.CaseAgeMinutes.Mandatory = defaultCSCaseEntry.CaseAgeMinutes.Mandatory;
            NewDefaultCSCaseEntry.CaseAgeMinutes.OptionListId = defaultCSCaseEntry.CaseAgeMinutes.OptionListId;
            NewDefaultCSCaseEntry.CaseAgeMinutes.ResourceId = defaultCSCaseEntry.CaseAgeMinutes.ResourceId;
            NewDefaultCSCaseEntry.CaseAgeMinutes.Modifiable = defaultCSCaseEntry.CaseAgeMinutes.Modifiable;
            NewDefaultCSCaseEntry.CaseAgeMinutes.FieldLabel = defaultCSCaseEntry.CaseAgeMinutes.FieldLabel;
            NewDefaultCSCaseEntry.CaseAgeMinutes.FieldName = defaultCSCaseEntry.CaseAgeMinutes.FieldName;
            NewDefaultCSCaseEntry.CaseAgeMinutes.Tag = defaultCSCaseEntry.CaseAgeMinutes.Tag;

            // ElapsedTime is text-shaped and ElapsedMinutes is number-shaped, the same pairing as
            // CaseAge and CaseAgeMinutes. Neither is calculated here.
            NewDefaultCSCaseEntry.ElapsedTime.MustBeUserOrGroupKey = defaultCSCaseEntry.ElapsedTime.MustBeUserOrGroupKey;
            NewDefaultCSCaseEntry.ElapsedTime.MustBeUserKey = defaultCSCaseEntry.ElapsedTime.MustBeUserKey;
            NewDefaultCSCaseEntry.ElapsedTime.MaximumCharacters = defaultCSCaseEntry.ElapsedTime.MaximumCharacters;
            NewDefaultCSCaseEntry.ElapsedTime.MinimumCharacters = defaultCSCaseEntry.ElapsedTime.MinimumCharacters;
            NewDefaultCSCaseEntry.ElapsedTime.Value = defaultCSCaseEntry.ElapsedTime.Value;
            NewDefaultCSCaseEntry.ElapsedTime.Key = defaultCSCaseEntry.ElapsedTime.Key;
            NewDefaultCSCaseEntry.ElapsedTime.OptionListDefined = defaultCSCaseEntry.ElapsedTime.OptionListDefined;
            NewDefaultCSCaseEntry.ElapsedTime.OptionListExclusive = defaultCSCaseEntry.ElapsedTime.OptionListExclusive;
            NewDefaultCSCaseEntry.ElapsedTime.Mandatory = defaultCSCaseEntry.ElapsedTime.Mandatory;
            NewDefaultCSCaseEntry.ElapsedTime.OptionListId = defaultCSCaseEntry.ElapsedTime.OptionListId;
            NewDefaultCSCaseEntry.ElapsedTime.ResourceId = defaultCSCaseEntry.ElapsedTime.ResourceId;
            NewDefaultCSCaseEntry.ElapsedTime.Modifiable = defaultCSCaseEntry.ElapsedTime.Modifiable;
            NewDefaultCSCaseEntry.ElapsedTime.FieldLabel = defaultCSCaseEntry.ElapsedTime.FieldLabel;
            NewDefaultCSCaseEntry.ElapsedTime.FieldName = defaultCSCaseEntry.ElapsedTime.FieldName;
            NewDefaultCSCaseEntry.ElapsedTime.Tag = defaultCSCaseEntry.ElapsedTime.Tag;

            // ElapsedMinutes has the number shape and is copied as a default value with its
            // bounds.
            NewDefaultCSCaseEntry.ElapsedMinutes.Value = defaultCSCaseEntry.ElapsedMinutes.Value;
            NewDefaultCSCaseEntry.ElapsedMinutes.MaximumValue = defaultCSCaseEntry.ElapsedMinutes.MaximumValue;
            NewDefaultCSCaseEntry.ElapsedMinutes.MinimumValue = defaultCSCaseEntry.ElapsedMinutes.MinimumValue;
            NewDefaultCSCaseEntry.ElapsedMinutes.Key = defaultCSCaseEntry.ElapsedMinutes.Key;
            NewDefaultCSCaseEntry.ElapsedMinutes.OptionListDefined = defaultCSCaseEntry.ElapsedMinutes.OptionListDefined;
            NewDefaultCSCaseEntry.ElapsedMinutes.OptionListExclusive = defaultCSCaseEntry.ElapsedMinutes.OptionListExclusive;
            NewDefaultCSCaseEntry.ElapsedMinutes.Mandatory = defaultCSCaseEntry.ElapsedMinutes.Mandatory;
            NewDefaultCSCaseEntry.ElapsedMinutes.OptionListId = defaultCSCaseEntry.ElapsedMinutes.OptionListId;
            NewDefaultCSCaseEntry.ElapsedMinutes.ResourceId = defaultCSCaseEntry.ElapsedMinutes.ResourceId;
            NewDefaultCSCaseEntry.ElapsedMinutes.Modifiable = defaultCSCaseEntry.ElapsedMinutes.Modifiable;
            NewDefaultCSCaseEntry.ElapsedMinutes.FieldLabel = defaultCSCaseEntry.ElapsedMinutes.FieldLabel;
            NewDefaultCSCaseEntry.ElapsedMinutes.FieldName = defaultCSCaseEntry.ElapsedMinutes.FieldName;
            NewDefaultCSCaseEntry.ElapsedMinutes.Tag = defaultCSCaseEntry.ElapsedMinutes.Tag;

            // PriorityName is the text counterpart of Priority. It is copied in its own block with
            // no lookup from the Priority Value.
            NewDefaultCSCaseEntry.PriorityName.MustBeUserOrGroupKey = defaultCSCaseEntry.PriorityName.MustBeUserOrGroupKey;
            NewDefaultCSCaseEntry.PriorityName.MustBeUserKey = defaultCSCaseEntry.PriorityName.MustBeUserKey;
            NewDefaultCSCaseEntry.PriorityName.MaximumCharacters = defaultCSCaseEntry.PriorityName.MaximumCharacters;
            NewDefaultCSCaseEntry.PriorityName.MinimumCharacters = defaultCSCaseEntry.PriorityName.MinimumCharacters;
            NewDefaultCSCaseEntry.PriorityName.Value = defaultCSCaseEntry.PriorityName.Value;
            NewDefaultCSCaseEntry.PriorityName.Key = defaultCSCaseEntry.PriorityName.Key;
            NewDefaultCSCaseEntry.PriorityName.OptionListDefined = defaultCSCaseEntry.PriorityName.OptionListDefined;
            NewDefaultCSCaseEntry.PriorityName.OptionListExclusive = defaultCSCaseEntry.PriorityName.OptionListExclusive;
            NewDefaultCSCaseEntry.PriorityName.Mandatory = defaultCSCaseEntry.PriorityName.Mandatory;
            NewDefaultCSCaseEntry.PriorityName.OptionListId = defaultCSCaseEntry.PriorityName.OptionListId;
            NewDefaultCSCaseEntry.PriorityName.ResourceId = defaultCSCaseEntry.PriorityName.ResourceId;
            NewDefaultCSCaseEntry.PriorityName.Modifiable = defaultCSCaseEntry.PriorityName.Modifiable;
            NewDefaultCSCaseEntry.PriorityName.FieldLabel = defaultCSCaseEntry.PriorityName.FieldLabel;
            NewDefaultCSCaseEntry.PriorityName.FieldName = defaultCSCaseEntry.PriorityName.FieldName;
            NewDefaultCSCaseEntry.PriorityName.Tag = defaultCSCaseEntry.PriorityName.Tag;

            // SeverityName is the text counterpart of Severity, copied in the same independent
            // way.
            NewDefaultCSCaseEntry.SeverityName.MustBeUserOrGroupKey = defaultCSCaseEntry.SeverityName.MustBeUserOrGroupKey;
            NewDefaultCSCaseEntry.SeverityName.MustBeUserKey = defaultCSCaseEntry.SeverityName.MustBeUserKey;
            NewDefaultCSCaseEntry.SeverityName.MaximumCharacters = defaultCSCaseEntry.SeverityName.MaximumCharacters;
            NewDefaultCSCaseEntry.SeverityName.MinimumCharacters = defaultCSCaseEntry.SeverityName.MinimumCharacters;
            NewDefaultCSCaseEntry.SeverityName.Value = defaultCSCaseEntry.SeverityName.Value;
            NewDefaultCSCaseEntry.SeverityName.Key = defaultCSCaseEntry.SeverityName.Key;
            NewDefaultCSCaseEntry.SeverityName.OptionListDefined = defaultCSCaseEntry.SeverityName.OptionListDefined;
            NewDefaultCSCaseEntry.SeverityName.OptionListExclusive = defaultCSCaseEntry.SeverityName.OptionListExclusive;
            NewDefaultCSCaseEntry.SeverityName.Mandatory = defaultCSCaseEntry.SeverityName.Mandatory;
            NewDefaultCSCaseEntry.SeverityName.OptionListId = defaultCSCaseEntry.SeverityName.OptionListId;
            NewDefaultCSCaseEntry.SeverityName.ResourceId = defaultCSCaseEntry.SeverityName.ResourceId;
            NewDefaultCSCaseEntry.SeverityName.Modifiable = defaultCSCaseEntry.SeverityName.Modifiable;
            NewDefaultCSCaseEntry.SeverityName.FieldLabel = defaultCSCaseEntry.SeverityName.FieldLabel;
            NewDefaultCSCaseEntry.SeverityName.FieldName = defaultCSCaseEntry.SeverityName.FieldName;
            NewDefaultCSCaseEntry.SeverityName.Tag = defaultCSCaseEntry.SeverityName.Tag;

            // StatusName is the last of the 51 field blocks, text-shaped and paired with Status.
            NewDefaultCSCaseEntry.StatusName.MustBeUserOrGroupKey = defaultCSCaseEntry.StatusName.MustBeUserOrGroupKey;
            NewDefaultCSCaseEntry.StatusName.MustBeUserKey = defaultCSCaseEntry.StatusName.MustBeUserKey;
            NewDefaultCSCaseEntry.StatusName.MaximumCharacters = defaultCSCaseEntry.StatusName.MaximumCharacters;
            NewDefaultCSCaseEntry.StatusName.MinimumCharacters = defaultCSCaseEntry.StatusName.MinimumCharacters;
            NewDefaultCSCaseEntry.StatusName.Value = defaultCSCaseEntry.StatusName.Value;
            NewDefaultCSCaseEntry.StatusName.Key = defaultCSCaseEntry.StatusName.Key;
            NewDefaultCSCaseEntry.StatusName.OptionListDefined = defaultCSCaseEntry.StatusName.OptionListDefined;
            NewDefaultCSCaseEntry.StatusName.OptionListExclusive = defaultCSCaseEntry.StatusName.OptionListExclusive;
            NewDefaultCSCaseEntry.StatusName.Mandatory = defaultCSCaseEntry.StatusName.Mandatory;
            NewDefaultCSCaseEntry.StatusName.OptionListId = defaultCSCaseEntry.StatusName.OptionListId;
            NewDefaultCSCaseEntry.StatusName.ResourceId = defaultCSCaseEntry.StatusName.ResourceId;
            NewDefaultCSCaseEntry.StatusName.Modifiable = defaultCSCaseEntry.StatusName.Modifiable;
            NewDefaultCSCaseEntry.StatusName.FieldLabel = defaultCSCaseEntry.StatusName.FieldLabel;
            NewDefaultCSCaseEntry.StatusName.FieldName = defaultCSCaseEntry.StatusName.FieldName;
            NewDefaultCSCaseEntry.StatusName.Tag = defaultCSCaseEntry.StatusName.Tag;

            // After the field blocks, three values of the entry itself are copied directly rather
            // than through a field object. They have no Key, label, limits or flags of their own.
            // DataMachineName is passed on as it is.
            NewDefaultCSCaseEntry.DataMachineName = defaultCSCaseEntry.DataMachineName;
            // ParentKey is copied alongside ParentName, which has its own block above. The two are
            // not compared here.
            NewDefaultCSCaseEntry.ParentKey = defaultCSCaseEntry.ParentKey;
            // The entry-level Key is the last assignment in the try. Once it runs without an
            // MxException, control skips the catch and the method returns true with errMsg still
            // null.
            NewDefaultCSCaseEntry.Key = defaultCSCaseEntry.Key;
        }
        catch (Valraria.Data.MxException ex)
        {
            // The returned entry is not cleared on this path. If the MxException comes from the
            // Valraria.Data constructor, NewDefaultCSCaseEntry is still null. If it comes partway
            // through the copy, it is already a new object with the earlier blocks filled and the
            // later ones left as its constructor made them. For example, a throw while reading
            // ContactKey leaves CaseNumber through ClientNumber copied and ContactKey onward at
            // their defaults. Callers must judge success by the return value, not by whether the
            // entry is null.
            toReturn = false;
            // This is the only place that creates an ErrorMessage. errMsg is therefore non-null
            // exactly when the method returns false.
            errMsg = new ErrorMessage();
            // Detail and Message come from two different members of the exception, ErrorDetail and
            // ErrorMessage. Nothing else from the exception is copied into errMsg.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // Returns true after a full copy, or false after an MxException was caught. The client
        // receives this bool together with both out values, whichever path was taken.
        return toReturn;
    }
}
