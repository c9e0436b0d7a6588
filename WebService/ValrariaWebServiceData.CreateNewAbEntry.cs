/*
 * Exposes a web method that builds a Valraria.Data.AbEntry with its constructor defaults, then
 * copies its values and field settings into a new AbEntry returned through an out parameter. The
 * copy goes field group by field group and covers limits, option-list settings, mandatory and
 * modifiable flags, labels, names, tags and keys. The method takes no input, so callers get back a
 * template whose content is whatever the data-layer constructor sets. Success is reported by the
 * bool return. An MxException raised during construction or copying turns into false plus an
 * ErrorMessage carrying the exception's detail and message, and only that exception type is
 * caught.
 */
#region Using Statements

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;

#endregion

/// <summary>
/// Provides methods for creating and editing data used in Valraria.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Creates a new AbEntry object that can be used with other methods.
    /// </summary>
    /// <param name="NewAbEntry">The created AbEntry.</param>
    /// <param name="errMsg">Error message if any errors.</param>
    /// <returns>Indication of success or failure.</returns>
    [WebMethod]
    public bool CreateNewAbEntry(out AbEntry NewAbEntry, out ErrorMessage errMsg)
    {
        // The flag starts as success and only the MxException handler clears it. The bool returned
        // at the end is therefore false for that one failure type and true whenever the try block
        // runs to completion; no other statement in the method touches it.
        bool retVal = true;
        // An out parameter must be definitely assigned before the method can return, including
        // through the catch path, so the entry is preset to null here. It stays null only when the
        // failure happens before the web-side object is created; once that object exists, the
        // caller receives it whether or not the copy finished.
        NewAbEntry = null;
        // Preset for the same definite-assignment rule. The try block never writes it, so a true
        // result always comes back with a null errMsg, and a non-null errMsg only ever accompanies
        // false.
        errMsg = null;

        // One try block spans construction and the whole copy. Only MxException is handled, so a
        // NullReferenceException from a missing nested member, or any other exception type,
        // escapes the method with neither the flag nor errMsg changed, and the caller sees that
        // exception instead of a false result.
        try
        {
            // Every value and setting copied below comes from this object. Its constructor gets no
            // arguments and the method has no input parameters, so the returned entry reflects
            // only the defaults that constructor establishes. The type is fully qualified to bind
            // it to Valraria.Data. The method neither stores nor returns this object, so only the
            // copied members reach the caller.
            Valraria.Data.AbEntry dataAbEntry = new Valraria.Data.AbEntry();
            
            // Assigned to the out parameter before copying begins, so a failure partway through
            // still hands the caller this partly filled instance. Every line below dereferences
            // nested members such as FullName, ContactNumber, LastModifyDate and CurrentAddress
            // without a null check, so both this constructor and the data-layer one must create
            // all of them.
            NewAbEntry = new AbEntry();
            
            // First of 37 field groups. Thirty-three of them share this fifteen-assignment shape:
            // MustBeUserOrGroupKey, MustBeUserKey, the two character limits and Value, then ten
            // members copied by every group: Key, OptionListDefined, OptionListExclusive,
            // Mandatory, OptionListId, ResourceId, Modifiable, FieldLabel, FieldName and Tag.
            // Worked count: 33 × 15 + 2 × 13 + 2 × 15 = 495 + 26 + 30 = 551 assignments before the
            // address key.
            NewAbEntry.FullName.MustBeUserOrGroupKey = dataAbEntry.FullName.MustBeUserOrGroupKey;
            // The two MustBeUser flags are copied as stored. This method never reads them or
            // checks Value against them, so whatever they require is not applied during the copy.
            NewAbEntry.FullName.MustBeUserKey = dataAbEntry.FullName.MustBeUserKey;
            // Both character limits are written before Value here and in each of the 33 groups of
            // this shape, so the target already carries its bounds when its Value is set. The two
            // numeric groups below write Value first and their range afterwards.
            NewAbEntry.FullName.MaximumCharacters = dataAbEntry.FullName.MaximumCharacters;
            NewAbEntry.FullName.MinimumCharacters = dataAbEntry.FullName.MinimumCharacters;
            // Value is copied exactly as the data-layer constructor left it. This method does not
            // trim it, validate it or compare it with the limits just copied.
            NewAbEntry.FullName.Value = dataAbEntry.FullName.Value;
            // Each field group carries its own Key, separate from the CurrentAddress key and from
            // the entry-level Key copied at the end of the try block. All of these are copied
            // across; none is generated in this method.
            NewAbEntry.FullName.Key = dataAbEntry.FullName.Key;
            // OptionListDefined, OptionListExclusive and OptionListId are copied together in every
            // group, so a client receives the field's whole option-list configuration. No
            // conditional guards any of them, so OptionListId is copied whatever the other two
            // hold.
            NewAbEntry.FullName.OptionListDefined = dataAbEntry.FullName.OptionListDefined;
            NewAbEntry.FullName.OptionListExclusive = dataAbEntry.FullName.OptionListExclusive;
            // Mandatory here is the per-field flag, copied as stored rather than derived. It is
            // independent of the entry-level IsPartnerFieldMandatory copied near the end.
            NewAbEntry.FullName.Mandatory = dataAbEntry.FullName.Mandatory;
            NewAbEntry.FullName.OptionListId = dataAbEntry.FullName.OptionListId;
            // ResourceId comes straight from the data object like every other member. Nothing in
            // the method looks it up or resolves it.
            NewAbEntry.FullName.ResourceId = dataAbEntry.FullName.ResourceId;
            // Modifiable is copied per field, so each field of the returned entry reports the same
            // editable flag as its data-layer counterpart.
            NewAbEntry.FullName.Modifiable = dataAbEntry.FullName.Modifiable;
            // FieldLabel and FieldName are copied verbatim. The copy keys nothing on them; each
            // line names its member path explicitly.
            NewAbEntry.FullName.FieldLabel = dataAbEntry.FullName.FieldLabel;
            NewAbEntry.FullName.FieldName = dataAbEntry.FullName.FieldName;
            // Tag is the last assignment of every one of the 37 groups. When scanning or editing
            // this block, it marks where one group ends and the next begins.
            NewAbEntry.FullName.Tag = dataAbEntry.FullName.Tag;
            // ClientId uses the FullName shape member for member and in the same order. Nothing
            // here loops over fields, so a member added to this shape must be added by hand to
            // each of the 33 groups that use it.
            NewAbEntry.ClientId.MustBeUserOrGroupKey = dataAbEntry.ClientId.MustBeUserOrGroupKey;
            NewAbEntry.ClientId.MustBeUserKey = dataAbEntry.ClientId.MustBeUserKey;
            NewAbEntry.ClientId.MaximumCharacters = dataAbEntry.ClientId.MaximumCharacters;
            NewAbEntry.ClientId.MinimumCharacters = dataAbEntry.ClientId.MinimumCharacters;
            // As in FullName, Value is written only after both character limits are in place on
            // the target.
            NewAbEntry.ClientId.Value = dataAbEntry.ClientId.Value;
            NewAbEntry.ClientId.Key = dataAbEntry.ClientId.Key;
            NewAbEntry.ClientId.OptionListDefined = dataAbEntry.ClientId.OptionListDefined;
            NewAbEntry.ClientId.OptionListExclusive = dataAbEntry.ClientId.OptionListExclusive;
            NewAbEntry.ClientId.Mandatory = dataAbEntry.ClientId.Mandatory;
            NewAbEntry.ClientId.OptionListId = dataAbEntry.ClientId.OptionListId;
            NewAbEntry.ClientId.ResourceId = dataAbEntry.ClientId.ResourceId;
            NewAbEntry.ClientId.Modifiable = dataAbEntry.ClientId.Modifiable;
            NewAbEntry.ClientId.FieldLabel = dataAbEntry.ClientId.FieldLabel;
            NewAbEntry.ClientId.FieldName = dataAbEntry.ClientId.FieldName;
            NewAbEntry.ClientId.Tag = dataAbEntry.ClientId.Tag;
            // ContactNumber is the first of two numeric-range groups, with thirteen assignments.
            // Value, MaximumValue and MinimumValue replace the two MustBeUser flags and the
            // character limits. Value is copied before its range here, the reverse of the
            // character-limited groups, and the same ten shared members follow.
            NewAbEntry.ContactNumber.Value = dataAbEntry.ContactNumber.Value;
            NewAbEntry.ContactNumber.MaximumValue = dataAbEntry.ContactNumber.MaximumValue;
            NewAbEntry.ContactNumber.MinimumValue = dataAbEntry.ContactNumber.MinimumValue;
            // From Key onward this group matches every other group member for member. That is why
            // the ten shared members appear in all three group shapes.
            NewAbEntry.ContactNumber.Key = dataAbEntry.ContactNumber.Key;
            NewAbEntry.ContactNumber.OptionListDefined = dataAbEntry.ContactNumber.OptionListDefined;
            NewAbEntry.ContactNumber.OptionListExclusive = dataAbEntry.ContactNumber.OptionListExclusive;
            NewAbEntry.ContactNumber.Mandatory = dataAbEntry.ContactNumber.Mandatory;
            NewAbEntry.ContactNumber.OptionListId = dataAbEntry.ContactNumber.OptionListId;
            NewAbEntry.ContactNumber.ResourceId = dataAbEntry.ContactNumber.ResourceId;
            NewAbEntry.ContactNumber.Modifiable = dataAbEntry.ContactNumber.Modifiable;
            NewAbEntry.ContactNumber.FieldLabel = dataAbEntry.ContactNumber.FieldLabel;
            NewAbEntry.ContactNumber.FieldName = dataAbEntry.ContactNumber.FieldName;
            NewAbEntry.ContactNumber.Tag = dataAbEntry.ContactNumber.Tag;
            // Twelve consecutive groups cover Phone1 to Phone4, then their four extension groups,
            // then their four description groups, each with fifteen assignments: 12 × 15 = 180 in
            // all. The digit in each name is the only link between a phone, its extension and its
            // description; the method copies them as independent fields.
            NewAbEntry.Phone1.MustBeUserOrGroupKey = dataAbEntry.Phone1.MustBeUserOrGroupKey;
            NewAbEntry.Phone1.MustBeUserKey = dataAbEntry.Phone1.MustBeUserKey;
            NewAbEntry.Phone1.MaximumCharacters = dataAbEntry.Phone1.MaximumCharacters;
            NewAbEntry.Phone1.MinimumCharacters = dataAbEntry.Phone1.MinimumCharacters;
            // The phone Value is copied as a plain character-limited value. No formatting or
            // parsing is applied between the two objects.
            NewAbEntry.Phone1.Value = dataAbEntry.Phone1.Value;
            NewAbEntry.Phone1.Key = dataAbEntry.Phone1.Key;
            NewAbEntry.Phone1.OptionListDefined = dataAbEntry.Phone1.OptionListDefined;
            NewAbEntry.Phone1.OptionListExclusive = dataAbEntry.Phone1.OptionListExclusive;
            NewAbEntry.Phone1.Mandatory = dataAbEntry.Phone1.Mandatory;
            NewAbEntry.Phone1.OptionListId = dataAbEntry.Phone1.OptionListId;
            NewAbEntry.Phone1.ResourceId = dataAbEntry.Phone1.ResourceId;
            NewAbEntry.Phone1.Modifiable = dataAbEntry.Phone1.Modifiable;
            NewAbEntry.Phone1.FieldLabel = dataAbEntry.Phone1.FieldLabel;
            NewAbEntry.Phone1.FieldName = dataAbEntry.Phone1.FieldName;
            NewAbEntry.Phone1.Tag = dataAbEntry.Phone1.Tag;
            // Phone2 repeats the Phone1 sequence exactly. Each line must name the same member on
            // both sides, because the compiler accepts a line that reads one phone's member into
            // another's whenever the types match.
            NewAbEntry.Phone2.MustBeUserOrGroupKey = dataAbEntry.Phone2.MustBeUserOrGroupKey;
            NewAbEntry.Phone2.MustBeUserKey = dataAbEntry.Phone2.MustBeUserKey;
            NewAbEntry.Phone2.MaximumCharacters = dataAbEntry.Phone2.MaximumCharacters;
            NewAbEntry.Phone2.MinimumCharacters = dataAbEntry.Phone2.MinimumCharacters;
            NewAbEntry.Phone2.Value = dataAbEntry.Phone2.Value;
            NewAbEntry.Phone2.Key = dataAbEntry.Phone2.Key;
            NewAbEntry.Phone2.OptionListDefined = dataAbEntry.Phone2.OptionListDefined;
            NewAbEntry.Phone2.OptionListExclusive = dataAbEntry.Phone2.OptionListExclusive;
            NewAbEntry.Phone2.Mandatory = dataAbEntry.Phone2.Mandatory;
            NewAbEntry.Phone2.OptionListId = dataAbEntry.Phone2.OptionListId;
            NewAbEntry.Phone2.ResourceId = dataAbEntry.Phone2.ResourceId;
            NewAbEntry.Phone2.Modifiable = dataAbEntry.Phone2.Modifiable;
            NewAbEntry.Phone2.FieldLabel = dataAbEntry.Phone2.FieldLabel;
            NewAbEntry.Phone2.FieldName = dataAbEntry.Phone2.FieldName;
            NewAbEntry.Phone2.Tag = dataAbEntry.Phone2.Tag;
            // Phone3 follows the same order. The four phone groups run in index order one to four,
            // and the extension and description blocks keep that order too.
            NewAbEntry.Phone3.MustBeUserOrGroupKey = dataAbEntry.Phone3.MustBeUserOrGroupKey;
            NewAbEntry.Phone3.MustBeUserKey = dataAbEntry.Phone3.MustBeUserKey;
            NewAbEntry.Phone3.MaximumCharacters = dataAbEntry.Phone3.MaximumCharacters;
            NewAbEntry.Phone3.MinimumCharacters = dataAbEntry.Phone3.MinimumCharacters;
            NewAbEntry.Phone3.Value = dataAbEntry.Phone3.Value;
            NewAbEntry.Phone3.Key = dataAbEntry.Phone3.Key;
            NewAbEntry.Phone3.OptionListDefined = dataAbEntry.Phone3.OptionListDefined;
            NewAbEntry.Phone3.OptionListExclusive = dataAbEntry.Phone3.OptionListExclusive;
            NewAbEntry.Phone3.Mandatory = dataAbEntry.Phone3.Mandatory;
            NewAbEntry.Phone3.OptionListId = dataAbEntry.Phone3.OptionListId;
            NewAbEntry.Phone3.ResourceId = dataAbEntry.Phone3.ResourceId;
            NewAbEntry.Phone3.Modifiable = dataAbEntry.Phone3.Modifiable;
            NewAbEntry.Phone3.FieldLabel = dataAbEntry.Phone3.FieldLabel;
            NewAbEntry.Phone3.FieldName = dataAbEntry.Phone3.FieldName;
            NewAbEntry.Phone3.Tag = dataAbEntry.Phone3.Tag;
            // Phone4 closes the four plain phone groups; the extension groups come next.
            NewAbEntry.Phone4.MustBeUserOrGroupKey = dataAbEntry.Phone4.MustBeUserOrGroupKey;
            NewAbEntry.Phone4.MustBeUserKey = dataAbEntry.Phone4.MustBeUserKey;
            NewAbEntry.Phone4.MaximumCharacters = dataAbEntry.Phone4.MaximumCharacters;
            NewAbEntry.Phone4.MinimumCharacters = dataAbEntry.Phone4.MinimumCharacters;
            NewAbEntry.Phone4.Value = dataAbEntry.Phone4.Value;
            NewAbEntry.Phone4.Key = dataAbEntry.Phone4.Key;
            NewAbEntry.Phone4.OptionListDefined = dataAbEntry.Phone4.OptionListDefined;
            NewAbEntry.Phone4.OptionListExclusive = dataAbEntry.Phone4.OptionListExclusive;
            NewAbEntry.Phone4.Mandatory = dataAbEntry.Phone4.Mandatory;
            NewAbEntry.Phone4.OptionListId = dataAbEntry.Phone4.OptionListId;
            NewAbEntry.Phone4.ResourceId = dataAbEntry.Phone4.ResourceId;
            NewAbEntry.Phone4.Modifiable = dataAbEntry.Phone4.Modifiable;
            NewAbEntry.Phone4.FieldLabel = dataAbEntry.Phone4.FieldLabel;
            NewAbEntry.Phone4.FieldName = dataAbEntry.Phone4.FieldName;
            NewAbEntry.Phone4.Tag = dataAbEntry.Phone4.Tag;
            // The extension groups are placed after all four phone groups rather than next to each
            // phone. Each one is still character-limited, with its limits copied before its Value.
            NewAbEntry.Phone1Extension.MustBeUserOrGroupKey = dataAbEntry.Phone1Extension.MustBeUserOrGroupKey;
            NewAbEntry.Phone1Extension.MustBeUserKey = dataAbEntry.Phone1Extension.MustBeUserKey;
            NewAbEntry.Phone1Extension.MaximumCharacters = dataAbEntry.Phone1Extension.MaximumCharacters;
            NewAbEntry.Phone1Extension.MinimumCharacters = dataAbEntry.Phone1Extension.MinimumCharacters;
            NewAbEntry.Phone1Extension.Value = dataAbEntry.Phone1Extension.Value;
            NewAbEntry.Phone1Extension.Key = dataAbEntry.Phone1Extension.Key;
            NewAbEntry.Phone1Extension.OptionListDefined = dataAbEntry.Phone1Extension.OptionListDefined;
            NewAbEntry.Phone1Extension.OptionListExclusive = dataAbEntry.Phone1Extension.OptionListExclusive;
            NewAbEntry.Phone1Extension.Mandatory = dataAbEntry.Phone1Extension.Mandatory;
            NewAbEntry.Phone1Extension.OptionListId = dataAbEntry.Phone1Extension.OptionListId;
            NewAbEntry.Phone1Extension.ResourceId = dataAbEntry.Phone1Extension.ResourceId;
            NewAbEntry.Phone1Extension.Modifiable = dataAbEntry.Phone1Extension.Modifiable;
            NewAbEntry.Phone1Extension.FieldLabel = dataAbEntry.Phone1Extension.FieldLabel;
            NewAbEntry.Phone1Extension.FieldName = dataAbEntry.Phone1Extension.FieldName;
            NewAbEntry.Phone1Extension.Tag = dataAbEntry.Phone1Extension.Tag;
            // Phone2Extension, same fifteen assignments; its settings are copied from its own
            // data-layer member, not taken from Phone2.
            NewAbEntry.Phone2Extension.MustBeUserOrGroupKey = dataAbEntry.Phone2Extension.MustBeUserOrGroupKey;
            NewAbEntry.Phone2Extension.MustBeUserKey = dataAbEntry.Phone2Extension.MustBeUserKey;
            NewAbEntry.Phone2Extension.MaximumCharacters = dataAbEntry.Phone2Extension.MaximumCharacters;
            NewAbEntry.Phone2Extension.MinimumCharacters = dataAbEntry.Phone2Extension.MinimumCharacters;
            NewAbEntry.Phone2Extension.Value = dataAbEntry.Phone2Extension.Value;
            NewAbEntry.Phone2Extension.Key = dataAbEntry.Phone2Extension.Key;
            NewAbEntry.Phone2Extension.OptionListDefined = dataAbEntry.Phone2Extension.OptionListDefined;
            NewAbEntry.Phone2Extension.OptionListExclusive = dataAbEntry.Phone2Extension.OptionListExclusive;
            NewAbEntry.Phone2Extension.Mandatory = dataAbEntry.Phone2Extension.Mandatory;
            NewAbEntry.Phone2Extension.OptionListId = dataAbEntry.Phone2Extension.OptionListId;
            NewAbEntry.Phone2Extension.ResourceId = dataAbEntry.Phone2Extension.ResourceId;
            NewAbEntry.Phone2Extension.Modifiable = dataAbEntry.Phone2Extension.Modifiable;
            NewAbEntry.Phone2Extension.FieldLabel = dataAbEntry.Phone2Extension.FieldLabel;
            NewAbEntry.Phone2Extension.FieldName = dataAbEntry.Phone2Extension.FieldName;
            NewAbEntry.Phone2Extension.Tag = dataAbEntry.Phone2Extension.Tag;
            // Phone3Extension, same fifteen assignments.
            NewAbEntry.Phone3Extension.MustBeUserOrGroupKey = dataAbEntry.Phone3Extension.MustBeUserOrGroupKey;
            NewAbEntry.Phone3Extension.MustBeUserKey = dataAbEntry.Phone3Extension.MustBeUserKey;
            NewAbEntry.Phone3Extension.MaximumCharacters = dataAbEntry.Phone3Extension.MaximumCharacters;
            NewAbEntry.Phone3Extension.MinimumCharacters = dataAbEntry.Phone3Extension.MinimumCharacters;
            NewAbEntry.Phone3Extension.Value = dataAbEntry.Phone3Extension.Value;
            NewAbEntry.Phone3Extension.Key = dataAbEntry.Phone3Extension.Key;
            NewAbEntry.Phone3Extension.OptionListDefined = dataAbEntry.Phone3Extension.OptionListDefined;
            NewAbEntry.Phone3Extension.OptionListExclusive = dataAbEntry.Phone3Extension.OptionListExclusive;
            NewAbEntry.Phone3Extension.Mandatory = dataAbEntry.Phone3Extension.Mandatory;
            NewAbEntry.Phone3Extension.OptionListId = dataAbEntry.Phone3Extension.OptionListId;
            NewAbEntry.Phone3Extension.ResourceId = dataAbEntry.Phone3Extension.ResourceId;
            NewAbEntry.Phone3Extension.Modifiable = dataAbEntry.Phone3Extension.Modifiable;
            NewAbEntry.Phone3Extension.FieldLabel = dataAbEntry.Phone3Extension.FieldLabel;
            NewAbEntry.Phone3Extension.FieldName = dataAbEntry.Phone3Extension.FieldName;
            NewAbEntry.Phone3Extension.Tag = dataAbEntry.Phone3Extension.Tag;
            // Phone4Extension ends the extension run of four groups, sixty assignments in all.
            NewAbEntry.Phone4Extension.MustBeUserOrGroupKey = dataAbEntry.Phone4Extension.MustBeUserOrGroupKey;
            NewAbEntry.Phone4Extension.MustBeUserKey = dataAbEntry.Phone4Extension.MustBeUserKey;
            NewAbEntry.Phone4Extension.MaximumCharacters = dataAbEntry.Phone4Extension.MaximumCharacters;
            NewAbEntry.Phone4Extension.MinimumCharacters = dataAbEntry.Phone4Extension.MinimumCharacters;
            NewAbEntry.Phone4Extension.Value = dataAbEntry.Phone4Extension.Value;
            NewAbEntry.Phone4Extension.Key = dataAbEntry.Phone4Extension.Key;
            NewAbEntry.Phone4Extension.OptionListDefined = dataAbEntry.Phone4Extension.OptionListDefined;
            NewAbEntry.Phone4Extension.OptionListExclusive = dataAbEntry.Phone4Extension.OptionListExclusive;
            NewAbEntry.Phone4Extension.Mandatory = dataAbEntry.Phone4Extension.Mandatory;
            NewAbEntry.Phone4Extension.OptionListId = dataAbEntry.Phone4Extension.OptionListId;
            NewAbEntry.Phone4Extension.ResourceId = dataAbEntry.Phone4Extension.ResourceId;
            NewAbEntry.Phone4Extension.Modifiable = dataAbEntry.Phone4Extension.Modifiable;
            NewAbEntry.Phone4Extension.FieldLabel = dataAbEntry.Phone4Extension.FieldLabel;
            NewAbEntry.Phone4Extension.FieldName = dataAbEntry.Phone4Extension.FieldName;
            NewAbEntry.Phone4Extension.Tag = dataAbEntry.Phone4Extension.Tag;
            // The four description groups complete the phone block. After Phone4Description, 180
            // assignments have been made for phones, extensions and descriptions.
            NewAbEntry.Phone1Description.MustBeUserOrGroupKey = dataAbEntry.Phone1Description.MustBeUserOrGroupKey;
            NewAbEntry.Phone1Description.MustBeUserKey = dataAbEntry.Phone1Description.MustBeUserKey;
            NewAbEntry.Phone1Description.MaximumCharacters = dataAbEntry.Phone1Description.MaximumCharacters;
            NewAbEntry.Phone1Description.MinimumCharacters = dataAbEntry.Phone1Description.MinimumCharacters;
            NewAbEntry.Phone1Description.Value = dataAbEntry.Phone1Description.Value;
            NewAbEntry.Phone1Description.Key = dataAbEntry.Phone1Description.Key;
            NewAbEntry.Phone1Description.OptionListDefined = dataAbEntry.Phone1Description.OptionListDefined;
            NewAbEntry.Phone1Description.OptionListExclusive = dataAbEntry.Phone1Description.OptionListExclusive;
            NewAbEntry.Phone1Description.Mandatory = dataAbEntry.Phone1Description.Mandatory;
            NewAbEntry.Phone1Description.OptionListId = dataAbEntry.Phone1Description.OptionListId;
            NewAbEntry.Phone1Description.ResourceId = dataAbEntry.Phone1Description.ResourceId;
            NewAbEntry.Phone1Description.Modifiable = dataAbEntry.Phone1Description.Modifiable;
            NewAbEntry.Phone1Description.FieldLabel = dataAbEntry.Phone1Description.FieldLabel;
            NewAbEntry.Phone1Description.FieldName = dataAbEntry.Phone1Description.FieldName;
            NewAbEntry.Phone1Description.Tag = dataAbEntry.Phone1Description.Tag;
            // Phone2Description, same shape; each description group copies its own Mandatory and
            // Modifiable flags independently of the phone it accompanies.
            NewAbEntry.Phone2Description.MustBeUserOrGroupKey = dataAbEntry.Phone2Description.MustBeUserOrGroupKey;
            NewAbEntry.Phone2Description.MustBeUserKey = dataAbEntry.Phone2Description.MustBeUserKey;
            NewAbEntry.Phone2Description.MaximumCharacters = dataAbEntry.Phone2Description.MaximumCharacters;
            NewAbEntry.Phone2Description.MinimumCharacters = dataAbEntry.Phone2Description.MinimumCharacters;
            NewAbEntry.Phone2Description.Value = dataAbEntry.Phone2Description.Value;
            NewAbEntry.Phone2Description.Key = dataAbEntry.Phone2Description.Key;
            NewAbEntry.Phone2Description.OptionListDefined = dataAbEntry.Phone2Description.OptionListDefined;
            NewAbEntry.Phone2Description.OptionListExclusive = dataAbEntry.Phone2Description.OptionListExclusive;
            NewAbEntry.Phone2Description.Mandatory = dataAbEntry.Phone2Description.Mandatory;
            NewAbEntry.Phone2Description.OptionListId = dataAbEntry.Phone2Description.OptionListId;
            NewAbEntry.Phone2Description.ResourceId = dataAbEntry.Phone2Description.ResourceId;
            NewAbEntry.Phone2Description.Modifiable = dataAbEntry.Phone2Description.Modifiable;
            NewAbEntry.Phone2Description.FieldLabel = dataAbEntry.Phone2Description.FieldLabel;
            NewAbEntry.Phone2Description.FieldName = dataAbEntry.Phone2Description.FieldName;
            NewAbEntry.Phone2Description.Tag = dataAbEntry.Phone2Description.Tag;
            // Phone3Description, same fifteen assignments.
            NewAbEntry.Phone3Description.MustBeUserOrGroupKey = dataAbEntry.Phone3Description.MustBeUserOrGroupKey;
            NewAbEntry.Phone3Description.MustBeUserKey = dataAbEntry.Phone3Description.MustBeUserKey;
            NewAbEntry.Phone3Description.MaximumCharacters = dataAbEntry.Phone3Description.MaximumCharacters;
            NewAbEntry.Phone3Description.MinimumCharacters = dataAbEntry.Phone3Description.MinimumCharacters;
            NewAbEntry.Phone3Description.Value = dataAbEntry.Phone3Description.Value;
            NewAbEntry.Phone3Description.Key = dataAbEntry.Phone3Description.Key;
            NewAbEntry.Phone3Description.OptionListDefined = dataAbEntry.Phone3Description.OptionListDefined;
            NewAbEntry.Phone3Description.OptionListExclusive = dataAbEntry.Phone3Description.OptionListExclusive;
            NewAbEntry.Phone3Description.Mandatory = dataAbEntry.Phone3Description.Mandatory;
            NewAbEntry.Phone3Description.OptionListId = dataAbEntry.Phone3Description.OptionListId;
            NewAbEntry.Phone3Description.ResourceId = dataAbEntry.Phone3Description.ResourceId;
            NewAbEntry.Phone3Description.Modifiable = dataAbEntry.Phone3Description.Modifiable;
            NewAbEntry.Phone3Description.FieldLabel = dataAbEntry.Phone3Description.FieldLabel;
            NewAbEntry.Phone3Description.FieldName = dataAbEntry.Phone3Description.FieldName;
            NewAbEntry.Phone3Description.Tag = dataAbEntry.Phone3Description.Tag;
            // Phone4Description is the last group of the phone block.
            NewAbEntry.Phone4Description.MustBeUserOrGroupKey = dataAbEntry.Phone4Description.MustBeUserOrGroupKey;
            NewAbEntry.Phone4Description.MustBeUserKey = dataAbEntry.Phone4Description.MustBeUserKey;
            NewAbEntry.Phone4Description.MaximumCharacters = dataAbEntry.Phone4Description.MaximumCharacters;
            NewAbEntry.Phone4Description.MinimumCharacters = dataAbEntry.Phone4Description.MinimumCharacters;
            NewAbEntry.Phone4Description.Value = dataAbEntry.Phone4Description.Value;
            NewAbEntry.Phone4Description.Key = dataAbEntry.Phone4Description.Key;
            NewAbEntry.Phone4Description.OptionListDefined = dataAbEntry.Phone4Description.OptionListDefined;
            NewAbEntry.Phone4Description.OptionListExclusive = dataAbEntry.Phone4Description.OptionListExclusive;
            NewAbEntry.Phone4Description.Mandatory = dataAbEntry.Phone4Description.Mandatory;
            NewAbEntry.Phone4Description.OptionListId = dataAbEntry.Phone4Description.OptionListId;
            NewAbEntry.Phone4Description.ResourceId = dataAbEntry.Phone4Description.ResourceId;
            NewAbEntry.Phone4Description.Modifiable = dataAbEntry.Phone4Description.Modifiable;
            NewAbEntry.Phone4Description.FieldLabel = dataAbEntry.Phone4Description.FieldLabel;
            NewAbEntry.Phone4Description.FieldName = dataAbEntry.Phone4Description.FieldName;
            NewAbEntry.Phone4Description.Tag = dataAbEntry.Phone4Description.Tag;
            // EmailAddress1 opens a run of four character-limited groups: its own field, then the
            // description groups numbered one to three. That is 4 × 15 = 60 assignments.
            NewAbEntry.EmailAddress1.MustBeUserOrGroupKey = dataAbEntry.EmailAddress1.MustBeUserOrGroupKey;
            NewAbEntry.EmailAddress1.MustBeUserKey = dataAbEntry.EmailAddress1.MustBeUserKey;
            NewAbEntry.EmailAddress1.MaximumCharacters = dataAbEntry.EmailAddress1.MaximumCharacters;
            NewAbEntry.EmailAddress1.MinimumCharacters = dataAbEntry.EmailAddress1.MinimumCharacters;
            NewAbEntry.EmailAddress1.Value = dataAbEntry.EmailAddress1.Value;
            NewAbEntry.EmailAddress1.Key = dataAbEntry.EmailAddress1.Key;
            NewAbEntry.EmailAddress1.OptionListDefined = dataAbEntry.EmailAddress1.OptionListDefined;
            NewAbEntry.EmailAddress1.OptionListExclusive = dataAbEntry.EmailAddress1.OptionListExclusive;
            NewAbEntry.EmailAddress1.Mandatory = dataAbEntry.EmailAddress1.Mandatory;
            NewAbEntry.EmailAddress1.OptionListId = dataAbEntry.EmailAddress1.OptionListId;
            NewAbEntry.EmailAddress1.ResourceId = dataAbEntry.EmailAddress1.ResourceId;
            NewAbEntry.EmailAddress1.Modifiable = dataAbEntry.EmailAddress1.Modifiable;
            NewAbEntry.EmailAddress1.FieldLabel = dataAbEntry.EmailAddress1.FieldLabel;
            NewAbEntry.EmailAddress1.FieldName = dataAbEntry.EmailAddress1.FieldName;
            NewAbEntry.EmailAddress1.Tag = dataAbEntry.EmailAddress1.Tag;
            // EmailAddress1Description is copied independently of EmailAddress1, with its own
            // limits, option-list settings and key.
            NewAbEntry.EmailAddress1Description.MustBeUserOrGroupKey = dataAbEntry.EmailAddress1Description.MustBeUserOrGroupKey;
            NewAbEntry.EmailAddress1Description.MustBeUserKey = dataAbEntry.EmailAddress1Description.MustBeUserKey;
            NewAbEntry.EmailAddress1Description.MaximumCharacters = dataAbEntry.EmailAddress1Description.MaximumCharacters;
            NewAbEntry.EmailAddress1Description.MinimumCharacters = dataAbEntry.EmailAddress1Description.MinimumCharacters;
            NewAbEntry.EmailAddress1Description.Value = dataAbEntry.EmailAddress1Description.Value;
            NewAbEntry.EmailAddress1Description.Key = dataAbEntry.EmailAddress1Description.Key;
            NewAbEntry.EmailAddress1Description.OptionListDefined = dataAbEntry.EmailAddress1Description.OptionListDefined;
            NewAbEntry.EmailAddress1Description.OptionListExclusive = dataAbEntry.EmailAddress1Description.OptionListExclusive;
            NewAbEntry.EmailAddress1Description.Mandatory = dataAbEntry.EmailAddress1Description.Mandatory;
            NewAbEntry.EmailAddress1Description.OptionListId = dataAbEntry.EmailAddress1Description.OptionListId;
            NewAbEntry.EmailAddress1Description.ResourceId = dataAbEntry.EmailAddress1Description.ResourceId;
            NewAbEntry.EmailAddress1Description.Modifiable = dataAbEntry.EmailAddress1Description.Modifiable;
            NewAbEntry.EmailAddress1Description.FieldLabel = dataAbEntry.EmailAddress1Description.FieldLabel;
            NewAbEntry.EmailAddress1Description.FieldName = dataAbEntry.EmailAddress1Description.FieldName;
            NewAbEntry.EmailAddress1Description.Tag = dataAbEntry.EmailAddress1Description.Tag;
            // EmailAddress2Description, same fifteen-assignment shape.
            NewAbEntry.EmailAddress2Description.MustBeUserOrGroupKey = dataAbEntry.EmailAddress2Description.MustBeUserOrGroupKey;
            NewAbEntry.EmailAddress2Description.MustBeUserKey = dataAbEntry.EmailAddress2Description.MustBeUserKey;
            NewAbEntry.EmailAddress2Description.MaximumCharacters = dataAbEntry.EmailAddress2Description.MaximumCharacters;
            NewAbEntry.EmailAddress2Description.MinimumCharacters = dataAbEntry.EmailAddress2Description.MinimumCharacters;
            NewAbEntry.EmailAddress2Description.Value = dataAbEntry.EmailAddress2Description.Value;
            NewAbEntry.EmailAddress2Description.Key = dataAbEntry.EmailAddress2Description.Key;
            NewAbEntry.EmailAddress2Description.OptionListDefined = dataAbEntry.EmailAddress2Description.OptionListDefined;
            NewAbEntry.EmailAddress2Description.OptionListExclusive = dataAbEntry.EmailAddress2Description.OptionListExclusive;
            NewAbEntry.EmailAddress2Description.Mandatory = dataAbEntry.EmailAddress2Description.Mandatory;
            NewAbEntry.EmailAddress2Description.OptionListId = dataAbEntry.EmailAddress2Description.OptionListId;
            NewAbEntry.EmailAddress2Description.ResourceId = dataAbEntry.EmailAddress2Description.ResourceId;
            NewAbEntry.EmailAddress2Description.Modifiable = dataAbEntry.EmailAddress2Description.Modifiable;
            NewAbEntry.EmailAddress2Description.FieldLabel = dataAbEntry.EmailAddress2Description.FieldLabel;
            NewAbEntry.EmailAddress2Description.FieldName = dataAbEntry.EmailAddress2Description.FieldName;
            NewAbEntry.EmailAddress2Description.Tag = dataAbEntry.EmailAddress2Description.Tag;
            // EmailAddress3Description closes the email run.
            NewAbEntry.EmailAddress3Description.MustBeUserOrGroupKey = dataAbEntry.EmailAddress3Description.MustBeUserOrGroupKey;
            NewAbEntry.EmailAddress3Description.MustBeUserKey = dataAbEntry.EmailAddress3Description.MustBeUserKey;
            NewAbEntry.EmailAddress3Description.MaximumCharacters = dataAbEntry.EmailAddress3Description.MaximumCharacters;
            NewAbEntry.EmailAddress3Description.MinimumCharacters = dataAbEntry.EmailAddress3Description.MinimumCharacters;
            NewAbEntry.EmailAddress3Description.Value = dataAbEntry.EmailAddress3Description.Value;
            NewAbEntry.EmailAddress3Description.Key = dataAbEntry.EmailAddress3Description.Key;
            NewAbEntry.EmailAddress3Description.OptionListDefined = dataAbEntry.EmailAddress3Description.OptionListDefined;
            NewAbEntry.EmailAddress3Description.OptionListExclusive = dataAbEntry.EmailAddress3Description.OptionListExclusive;
            NewAbEntry.EmailAddress3Description.Mandatory = dataAbEntry.EmailAddress3Description.Mandatory;
            NewAbEntry.EmailAddress3Description.OptionListId = dataAbEntry.EmailAddress3Description.OptionListId;
            NewAbEntry.EmailAddress3Description.ResourceId = dataAbEntry.EmailAddress3Description.ResourceId;
            NewAbEntry.EmailAddress3Description.Modifiable = dataAbEntry.EmailAddress3Description.Modifiable;
            NewAbEntry.EmailAddress3Description.FieldLabel = dataAbEntry.EmailAddress3Description.FieldLabel;
            NewAbEntry.EmailAddress3Description.FieldName = dataAbEntry.EmailAddress3Description.FieldName;
            NewAbEntry.EmailAddress3Description.Tag = dataAbEntry.EmailAddress3Description.Tag;
            // LastModifyDate is the first of two date groups, with fifteen assignments in its own
            // shape: NullPossible, TimeValue, DateValue, Value and MxDateTimePattern, then the ten
            // shared members. It has no character limits and no MustBeUser flags.
            NewAbEntry.LastModifyDate.NullPossible = dataAbEntry.LastModifyDate.NullPossible;
            NewAbEntry.LastModifyDate.TimeValue = dataAbEntry.LastModifyDate.TimeValue;
            // DateValue, TimeValue and Value are each copied straight across. None is recomputed
            // from another, so the target holds the same three members the data object holds.
            NewAbEntry.LastModifyDate.DateValue = dataAbEntry.LastModifyDate.DateValue;
            NewAbEntry.LastModifyDate.Value = dataAbEntry.LastModifyDate.Value;
            // Unlike every other assignment in the copy, the source is not dataAbEntry but the
            // static member Valraria.Data.MxDateTime.MxDateTimePattern. Both date groups therefore
            // receive the same shared pattern, and a change to that static value changes what both
            // fields carry.
            NewAbEntry.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewAbEntry.LastModifyDate.Key = dataAbEntry.LastModifyDate.Key;
            NewAbEntry.LastModifyDate.OptionListDefined = dataAbEntry.LastModifyDate.OptionListDefined;
            NewAbEntry.LastModifyDate.OptionListExclusive = dataAbEntry.LastModifyDate.OptionListExclusive;
            NewAbEntry.LastModifyDate.Mandatory = dataAbEntry.LastModifyDate.Mandatory;
            NewAbEntry.LastModifyDate.OptionListId = dataAbEntry.LastModifyDate.OptionListId;
            NewAbEntry.LastModifyDate.ResourceId = dataAbEntry.LastModifyDate.ResourceId;
            NewAbEntry.LastModifyDate.Modifiable = dataAbEntry.LastModifyDate.Modifiable;
            NewAbEntry.LastModifyDate.FieldLabel = dataAbEntry.LastModifyDate.FieldLabel;
            NewAbEntry.LastModifyDate.FieldName = dataAbEntry.LastModifyDate.FieldName;
            NewAbEntry.LastModifyDate.Tag = dataAbEntry.LastModifyDate.Tag;
            // CreationDate mirrors LastModifyDate member for member: NullPossible first, the three
            // time and date values, the pattern, then the shared ten.
            NewAbEntry.CreationDate.NullPossible = dataAbEntry.CreationDate.NullPossible;
            NewAbEntry.CreationDate.TimeValue = dataAbEntry.CreationDate.TimeValue;
            NewAbEntry.CreationDate.DateValue = dataAbEntry.CreationDate.DateValue;
            NewAbEntry.CreationDate.Value = dataAbEntry.CreationDate.Value;
            // The same static pattern as LastModifyDate, so the two date groups cannot be given
            // different patterns through this method.
            NewAbEntry.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewAbEntry.CreationDate.Key = dataAbEntry.CreationDate.Key;
            NewAbEntry.CreationDate.OptionListDefined = dataAbEntry.CreationDate.OptionListDefined;
            NewAbEntry.CreationDate.OptionListExclusive = dataAbEntry.CreationDate.OptionListExclusive;
            NewAbEntry.CreationDate.Mandatory = dataAbEntry.CreationDate.Mandatory;
            NewAbEntry.CreationDate.OptionListId = dataAbEntry.CreationDate.OptionListId;
            NewAbEntry.CreationDate.ResourceId = dataAbEntry.CreationDate.ResourceId;
            NewAbEntry.CreationDate.Modifiable = dataAbEntry.CreationDate.Modifiable;
            NewAbEntry.CreationDate.FieldLabel = dataAbEntry.CreationDate.FieldLabel;
            NewAbEntry.CreationDate.FieldName = dataAbEntry.CreationDate.FieldName;
            NewAbEntry.CreationDate.Tag = dataAbEntry.CreationDate.Tag;
            // Creator, ModifiedBy, Owner and ReadAccess follow as four character-limited groups,
            // 60 assignments in all. Their MustBeUserOrGroupKey and MustBeUserKey flags are copied
            // as stored, and the method does not check whether Value satisfies them.
            NewAbEntry.Creator.MustBeUserOrGroupKey = dataAbEntry.Creator.MustBeUserOrGroupKey;
            NewAbEntry.Creator.MustBeUserKey = dataAbEntry.Creator.MustBeUserKey;
            NewAbEntry.Creator.MaximumCharacters = dataAbEntry.Creator.MaximumCharacters;
            NewAbEntry.Creator.MinimumCharacters = dataAbEntry.Creator.MinimumCharacters;
            NewAbEntry.Creator.Value = dataAbEntry.Creator.Value;
            NewAbEntry.Creator.Key = dataAbEntry.Creator.Key;
            NewAbEntry.Creator.OptionListDefined = dataAbEntry.Creator.OptionListDefined;
            NewAbEntry.Creator.OptionListExclusive = dataAbEntry.Creator.OptionListExclusive;
            NewAbEntry.Creator.Mandatory = dataAbEntry.Creator.Mandatory;
            NewAbEntry.Creator.OptionListId = dataAbEntry.Creator.OptionListId;
            NewAbEntry.Creator.ResourceId = dataAbEntry.Creator.ResourceId;
            NewAbEntry.Creator.Modifiable = dataAbEntry.Creator.Modifiable;
            NewAbEntry.Creator.FieldLabel = dataAbEntry.Creator.FieldLabel;
            NewAbEntry.Creator.FieldName = dataAbEntry.Creator.FieldName;
            NewAbEntry.Creator.Tag = dataAbEntry.Creator.Tag;
            // ModifiedBy, same fifteen assignments; its Value is the data-layer default, not a
            // name filled in by this method.
            NewAbEntry.ModifiedBy.MustBeUserOrGroupKey = dataAbEntry.ModifiedBy.MustBeUserOrGroupKey;
            NewAbEntry.ModifiedBy.MustBeUserKey = dataAbEntry.ModifiedBy.MustBeUserKey;
            NewAbEntry.ModifiedBy.MaximumCharacters = dataAbEntry.ModifiedBy.MaximumCharacters;
            NewAbEntry.ModifiedBy.MinimumCharacters = dataAbEntry.ModifiedBy.MinimumCharacters;
            NewAbEntry.ModifiedBy.Value = dataAbEntry.ModifiedBy.Value;
            NewAbEntry.ModifiedBy.Key = dataAbEntry.ModifiedBy.Key;
            NewAbEntry.ModifiedBy.OptionListDefined = dataAbEntry.ModifiedBy.OptionListDefined;
            NewAbEntry.ModifiedBy.OptionListExclusive = dataAbEntry.ModifiedBy.OptionListExclusive;
            NewAbEntry.ModifiedBy.Mandatory = dataAbEntry.ModifiedBy.Mandatory;
            NewAbEntry.ModifiedBy.OptionListId = dataAbEntry.ModifiedBy.OptionListId;
            NewAbEntry.ModifiedBy.ResourceId = dataAbEntry.ModifiedBy.ResourceId;
            NewAbEntry.ModifiedBy.Modifiable = dataAbEntry.ModifiedBy.Modifiable;
            NewAbEntry.ModifiedBy.FieldLabel = dataAbEntry.ModifiedBy.FieldLabel;
            NewAbEntry.ModifiedBy.FieldName = dataAbEntry.ModifiedBy.FieldName;
            NewAbEntry.ModifiedBy.Tag = dataAbEntry.ModifiedBy.Tag;
            // Owner, same shape as Creator and ModifiedBy.
            NewAbEntry.Owner.MustBeUserOrGroupKey = dataAbEntry.Owner.MustBeUserOrGroupKey;
            NewAbEntry.Owner.MustBeUserKey = dataAbEntry.Owner.MustBeUserKey;
            NewAbEntry.Owner.MaximumCharacters = dataAbEntry.Owner.MaximumCharacters;
            NewAbEntry.Owner.MinimumCharacters = dataAbEntry.Owner.MinimumCharacters;
            NewAbEntry.Owner.Value = dataAbEntry.Owner.Value;
            NewAbEntry.Owner.Key = dataAbEntry.Owner.Key;
            NewAbEntry.Owner.OptionListDefined = dataAbEntry.Owner.OptionListDefined;
            NewAbEntry.Owner.OptionListExclusive = dataAbEntry.Owner.OptionListExclusive;
            NewAbEntry.Owner.Mandatory = dataAbEntry.Owner.Mandatory;
            NewAbEntry.Owner.OptionListId = dataAbEntry.Owner.OptionListId;
            NewAbEntry.Owner.ResourceId = dataAbEntry.Owner.ResourceId;
            NewAbEntry.Owner.Modifiable = dataAbEntry.Owner.Modifiable;
            NewAbEntry.Owner.FieldLabel = dataAbEntry.Owner.FieldLabel;
            NewAbEntry.Owner.FieldName = dataAbEntry.Owner.FieldName;
            NewAbEntry.Owner.Tag = dataAbEntry.Owner.Tag;
            // ReadAccess, same fifteen assignments; it is copied like any other character-limited
            // field.
            NewAbEntry.ReadAccess.MustBeUserOrGroupKey = dataAbEntry.ReadAccess.MustBeUserOrGroupKey;
            NewAbEntry.ReadAccess.MustBeUserKey = dataAbEntry.ReadAccess.MustBeUserKey;
            NewAbEntry.ReadAccess.MaximumCharacters = dataAbEntry.ReadAccess.MaximumCharacters;
            NewAbEntry.ReadAccess.MinimumCharacters = dataAbEntry.ReadAccess.MinimumCharacters;
            NewAbEntry.ReadAccess.Value = dataAbEntry.ReadAccess.Value;
            NewAbEntry.ReadAccess.Key = dataAbEntry.ReadAccess.Key;
            NewAbEntry.ReadAccess.OptionListDefined = dataAbEntry.ReadAccess.OptionListDefined;
            NewAbEntry.ReadAccess.OptionListExclusive = dataAbEntry.ReadAccess.OptionListExclusive;
            NewAbEntry.ReadAccess.Mandatory = dataAbEntry.ReadAccess.Mandatory;
            NewAbEntry.ReadAccess.OptionListId = dataAbEntry.ReadAccess.OptionListId;
            NewAbEntry.ReadAccess.ResourceId = dataAbEntry.ReadAccess.ResourceId;
            NewAbEntry.ReadAccess.Modifiable = dataAbEntry.ReadAccess.Modifiable;
            NewAbEntry.ReadAccess.FieldLabel = dataAbEntry.ReadAccess.FieldLabel;
            NewAbEntry.ReadAccess.FieldName = dataAbEntry.ReadAccess.FieldName;
            NewAbEntry.ReadAccess.Tag = dataAbEntry.ReadAccess.Tag;
            // PortalPin is copied like every other character-limited field, Value included; no
            // branch in the method treats it differently.
            NewAbEntry.PortalPin.MustBeUserOrGroupKey = dataAbEntry.PortalPin.MustBeUserOrGroupKey;
            NewAbEntry.PortalPin.MustBeUserKey = dataAbEntry.PortalPin.MustBeUserKey;
            NewAbEntry.PortalPin.MaximumCharacters = dataAbEntry.PortalPin.MaximumCharacters;
            NewAbEntry.PortalPin.MinimumCharacters = dataAbEntry.PortalPin.MinimumCharacters;
            NewAbEntry.PortalPin.Value = dataAbEntry.PortalPin.Value;
            NewAbEntry.PortalPin.Key = dataAbEntry.PortalPin.Key;
            NewAbEntry.PortalPin.OptionListDefined = dataAbEntry.PortalPin.OptionListDefined;
            NewAbEntry.PortalPin.OptionListExclusive = dataAbEntry.PortalPin.OptionListExclusive;
            NewAbEntry.PortalPin.Mandatory = dataAbEntry.PortalPin.Mandatory;
            NewAbEntry.PortalPin.OptionListId = dataAbEntry.PortalPin.OptionListId;
            NewAbEntry.PortalPin.ResourceId = dataAbEntry.PortalPin.ResourceId;
            NewAbEntry.PortalPin.Modifiable = dataAbEntry.PortalPin.Modifiable;
            NewAbEntry.PortalPin.FieldLabel = dataAbEntry.PortalPin.FieldLabel;
            NewAbEntry.PortalPin.FieldName = dataAbEntry.PortalPin.FieldName;
            NewAbEntry.PortalPin.Tag = dataAbEntry.PortalPin.Tag;
            // AccountManager, same fifteen-assignment shape, with its user-key flags copied as
            // stored.
            NewAbEntry.AccountManager.MustBeUserOrGroupKey = dataAbEntry.AccountManager.MustBeUserOrGroupKey;
            NewAbEntry.AccountManager.MustBeUserKey = dataAbEntry.AccountManager.MustBeUserKey;
            NewAbEntry.AccountManager.MaximumCharacters = dataAbEntry.AccountManager.MaximumCharacters;
            NewAbEntry.AccountManager.MinimumCharacters = dataAbEntry.AccountManager.MinimumCharacters;
            NewAbEntry.AccountManager.Value = dataAbEntry.AccountManager.Value;
            NewAbEntry.AccountManager.Key = dataAbEntry.AccountManager.Key;
            NewAbEntry.AccountManager.OptionListDefined = dataAbEntry.AccountManager.OptionListDefined;
            NewAbEntry.AccountManager.OptionListExclusive = dataAbEntry.AccountManager.OptionListExclusive;
            NewAbEntry.AccountManager.Mandatory = dataAbEntry.AccountManager.Mandatory;
            NewAbEntry.AccountManager.OptionListId = dataAbEntry.AccountManager.OptionListId;
            NewAbEntry.AccountManager.ResourceId = dataAbEntry.AccountManager.ResourceId;
            NewAbEntry.AccountManager.Modifiable = dataAbEntry.AccountManager.Modifiable;
            NewAbEntry.AccountManager.FieldLabel = dataAbEntry.AccountManager.FieldLabel;
            NewAbEntry.AccountManager.FieldName = dataAbEntry.AccountManager.FieldName;
            NewAbEntry.AccountManager.Tag = dataAbEntry.AccountManager.Tag;
            // LeadStatus is the second and last numeric-range group, with the same
            // thirteen-assignment shape as ContactNumber: Value first, then MaximumValue and
            // MinimumValue, then the ten shared members.
            NewAbEntry.LeadStatus.Value = dataAbEntry.LeadStatus.Value;
            NewAbEntry.LeadStatus.MaximumValue = dataAbEntry.LeadStatus.MaximumValue;
            NewAbEntry.LeadStatus.MinimumValue = dataAbEntry.LeadStatus.MinimumValue;
            NewAbEntry.LeadStatus.Key = dataAbEntry.LeadStatus.Key;
            NewAbEntry.LeadStatus.OptionListDefined = dataAbEntry.LeadStatus.OptionListDefined;
            NewAbEntry.LeadStatus.OptionListExclusive = dataAbEntry.LeadStatus.OptionListExclusive;
            NewAbEntry.LeadStatus.Mandatory = dataAbEntry.LeadStatus.Mandatory;
            NewAbEntry.LeadStatus.OptionListId = dataAbEntry.LeadStatus.OptionListId;
            NewAbEntry.LeadStatus.ResourceId = dataAbEntry.LeadStatus.ResourceId;
            NewAbEntry.LeadStatus.Modifiable = dataAbEntry.LeadStatus.Modifiable;
            NewAbEntry.LeadStatus.FieldLabel = dataAbEntry.LeadStatus.FieldLabel;
            NewAbEntry.LeadStatus.FieldName = dataAbEntry.LeadStatus.FieldName;
            NewAbEntry.LeadStatus.Tag = dataAbEntry.LeadStatus.Tag;
            // Department and Division are the last two top-level character-limited groups before
            // the nested address.
            NewAbEntry.Department.MustBeUserOrGroupKey = dataAbEntry.Department.MustBeUserOrGroupKey;
            NewAbEntry.Department.MustBeUserKey = dataAbEntry.Department.MustBeUserKey;
            NewAbEntry.Department.MaximumCharacters = dataAbEntry.Department.MaximumCharacters;
            NewAbEntry.Department.MinimumCharacters = dataAbEntry.Department.MinimumCharacters;
            NewAbEntry.Department.Value = dataAbEntry.Department.Value;
            NewAbEntry.Department.Key = dataAbEntry.Department.Key;
            NewAbEntry.Department.OptionListDefined = dataAbEntry.Department.OptionListDefined;
            NewAbEntry.Department.OptionListExclusive = dataAbEntry.Department.OptionListExclusive;
            NewAbEntry.Department.Mandatory = dataAbEntry.Department.Mandatory;
            NewAbEntry.Department.OptionListId = dataAbEntry.Department.OptionListId;
            NewAbEntry.Department.ResourceId = dataAbEntry.Department.ResourceId;
            NewAbEntry.Department.Modifiable = dataAbEntry.Department.Modifiable;
            NewAbEntry.Department.FieldLabel = dataAbEntry.Department.FieldLabel;
            NewAbEntry.Department.FieldName = dataAbEntry.Department.FieldName;
            NewAbEntry.Department.Tag = dataAbEntry.Department.Tag;
            // Division, same fifteen assignments.
            NewAbEntry.Division.MustBeUserOrGroupKey = dataAbEntry.Division.MustBeUserOrGroupKey;
            NewAbEntry.Division.MustBeUserKey = dataAbEntry.Division.MustBeUserKey;
            NewAbEntry.Division.MaximumCharacters = dataAbEntry.Division.MaximumCharacters;
            NewAbEntry.Division.MinimumCharacters = dataAbEntry.Division.MinimumCharacters;
            NewAbEntry.Division.Value = dataAbEntry.Division.Value;
            NewAbEntry.Division.Key = dataAbEntry.Division.Key;
            NewAbEntry.Division.OptionListDefined = dataAbEntry.Division.OptionListDefined;
            NewAbEntry.Division.OptionListExclusive = dataAbEntry.Division.OptionListExclusive;
            NewAbEntry.Division.Mandatory = dataAbEntry.Division.Mandatory;
            NewAbEntry.Division.OptionListId = dataAbEntry.Division.OptionListId;
            NewAbEntry.Division.ResourceId = dataAbEntry.Division.ResourceId;
            NewAbEntry.Division.Modifiable = dataAbEntry.Division.Modifiable;
            NewAbEntry.Division.FieldLabel = dataAbEntry.Division.FieldLabel;
            NewAbEntry.Division.FieldName = dataAbEntry.Division.FieldName;
            NewAbEntry.Division.Tag = dataAbEntry.Division.Tag;
            // CurrentAddress is a nested object with seven sub-fields: Description, AddressLine1,
            // AddressLine2, City, StateProvince, ZipCode and Country. Each gets the full
            // character-limited copy, 7 × 15 = 105 assignments. The paths go two levels deep, so
            // CurrentAddress must be non-null on both objects or this line throws before any
            // address member is copied.
            NewAbEntry.CurrentAddress.Description.MustBeUserOrGroupKey = dataAbEntry.CurrentAddress.Description.MustBeUserOrGroupKey;
            NewAbEntry.CurrentAddress.Description.MustBeUserKey = dataAbEntry.CurrentAddress.Description.MustBeUserKey;
            NewAbEntry.CurrentAddress.Description.MaximumCharacters = dataAbEntry.CurrentAddress.Description.MaximumCharacters;
            NewAbEntry.CurrentAddress.Description.MinimumCharacters = dataAbEntry.CurrentAddress.Description.MinimumCharacters;
            NewAbEntry.CurrentAddress.Description.Value = dataAbEntry.CurrentAddress.Description.Value;
            NewAbEntry.CurrentAddress.Description.Key = dataAbEntry.CurrentAddress.Description.Key;
            NewAbEntry.CurrentAddress.Description.OptionListDefined = dataAbEntry.CurrentAddress.Description.OptionListDefined;
            NewAbEntry.CurrentAddress.Description.OptionListExclusive = dataAbEntry.CurrentAddress.Description.OptionListExclusive;
            NewAbEntry.CurrentAddress.Description.Mandatory = dataAbEntry.CurrentAddress.Description.Mandatory;
            NewAbEntry.CurrentAddress.Description.OptionListId = dataAbEntry.CurrentAddress.Description.OptionListId;
            NewAbEntry.CurrentAddress.Description.ResourceId = dataAbEntry.CurrentAddress.Description.ResourceId;
            NewAbEntry.CurrentAddress.Description.Modifiable = dataAbEntry.CurrentAddress.Description.Modifiable;
            NewAbEntry.CurrentAddress.Description.FieldLabel = dataAbEntry.CurrentAddress.Description.FieldLabel;
            NewAbEntry.CurrentAddress.Description.FieldName = dataAbEntry.CurrentAddress.Description.FieldName;
            NewAbEntry.CurrentAddress.Description.Tag = dataAbEntry.CurrentAddress.Description.Tag;
            // AddressLine1, same shape; like each address sub-field, it has its own Key separate
            // from the address Key.
            NewAbEntry.CurrentAddress.AddressLine1.MustBeUserOrGroupKey = dataAbEntry.CurrentAddress.AddressLine1.MustBeUserOrGroupKey;
            NewAbEntry.CurrentAddress.AddressLine1.MustBeUserKey = dataAbEntry.CurrentAddress.AddressLine1.MustBeUserKey;
            NewAbEntry.CurrentAddress.AddressLine1.MaximumCharacters = dataAbEntry.CurrentAddress.AddressLine1.MaximumCharacters;
            NewAbEntry.CurrentAddress.AddressLine1.MinimumCharacters = dataAbEntry.CurrentAddress.AddressLine1.MinimumCharacters;
            NewAbEntry.CurrentAddress.AddressLine1.Value = dataAbEntry.CurrentAddress.AddressLine1.Value;
            NewAbEntry.CurrentAddress.AddressLine1.Key = dataAbEntry.CurrentAddress.AddressLine1.Key;
            NewAbEntry.CurrentAddress.AddressLine1.OptionListDefined = dataAbEntry.CurrentAddress.AddressLine1.OptionListDefined;
            NewAbEntry.CurrentAddress.AddressLine1.OptionListExclusive = dataAbEntry.CurrentAddress.AddressLine1.OptionListExclusive;
            NewAbEntry.CurrentAddress.AddressLine1.Mandatory = dataAbEntry.CurrentAddress.AddressLine1.Mandatory;
            NewAbEntry.CurrentAddress.AddressLine1.OptionListId = dataAbEntry.CurrentAddress.AddressLine1.OptionListId;
            NewAbEntry.CurrentAddress.AddressLine1.ResourceId = dataAbEntry.CurrentAddress.AddressLine1.ResourceId;
            NewAbEntry.CurrentAddress.AddressLine1.Modifiable = dataAbEntry.CurrentAddress.AddressLine1.Modifiable;
            NewAbEntry.CurrentAddress.AddressLine1.FieldLabel = dataAbEntry.CurrentAddress.AddressLine1.FieldLabel;
            NewAbEntry.CurrentAddress.AddressLine1.FieldName = dataAbEntry.CurrentAddress.AddressLine1.FieldName;
            NewAbEntry.CurrentAddress.AddressLine1.Tag = dataAbEntry.CurrentAddress.AddressLine1.Tag;
            // AddressLine2, same fifteen assignments.
            NewAbEntry.CurrentAddress.AddressLine2.MustBeUserOrGroupKey = dataAbEntry.CurrentAddress.AddressLine2.MustBeUserOrGroupKey;
            NewAbEntry.CurrentAddress.AddressLine2.MustBeUserKey = dataAbEntry.CurrentAddress.AddressLine2.MustBeUserKey;
            NewAbEntry.CurrentAddress.AddressLine2.MaximumCharacters = dataAbEntry.CurrentAddress.AddressLine2.MaximumCharacters;
            NewAbEntry.CurrentAddress.AddressLine2.MinimumCharacters = dataAbEntry.CurrentAddress.AddressLine2.MinimumCharacters;
            NewAbEntry.CurrentAddress.AddressLine2.Value = dataAbEntry.CurrentAddress.AddressLine2.Value;
            NewAbEntry.CurrentAddress.AddressLine2.Key = dataAbEntry.CurrentAddress.AddressLine2.Key;
            NewAbEntry.CurrentAddress.AddressLine2.OptionListDefined = dataAbEntry.CurrentAddress.AddressLine2.OptionListDefined;
            NewAbEntry.CurrentAddress.AddressLine2.OptionListExclusive = dataAbEntry.CurrentAddress.AddressLine2.OptionListExclusive;
            NewAbEntry.CurrentAddress.AddressLine2.Mandatory = dataAbEntry.CurrentAddress.AddressLine2.Mandatory;
            NewAbEntry.CurrentAddress.AddressLine2.OptionListId = dataAbEntry.CurrentAddress.AddressLine2.OptionListId;
            NewAbEntry.CurrentAddress.AddressLine2.ResourceId = dataAbEntry.CurrentAddress.AddressLine2.ResourceId;
            NewAbEntry.CurrentAddress.AddressLine2.Modifiable = dataAbEntry.CurrentAddress.AddressLine2.Modifiable;
            NewAbEntry.CurrentAddress.AddressLine2.FieldLabel = dataAbEntry.CurrentAddress.AddressLine2.FieldLabel;
            NewAbEntry.CurrentAddress.AddressLine2.FieldName = dataAbEntry.CurrentAddress.AddressLine2.FieldName;
            NewAbEntry.CurrentAddress.AddressLine2.Tag = dataAbEntry.CurrentAddress.AddressLine2.Tag;
            // City, same fifteen assignments.
            NewAbEntry.CurrentAddress.City.MustBeUserOrGroupKey = dataAbEntry.CurrentAddress.City.MustBeUserOrGroupKey;
            NewAbEntry.CurrentAddress.City.MustBeUserKey = dataAbEntry.CurrentAddress.City.MustBeUserKey;
            NewAbEntry.CurrentAddress.City.MaximumCharacters = dataAbEntry.CurrentAddress.City.MaximumCharacters;
            NewAbEntry.CurrentAddress.City.MinimumCharacters = dataAbEntry.CurrentAddress.City.MinimumCharacters;
            NewAbEntry.CurrentAddress.City.Value = dataAbEntry.CurrentAddress.City.Value;
            NewAbEntry.CurrentAddress.City.Key = dataAbEntry.CurrentAddress.City.Key;
            NewAbEntry.CurrentAddress.City.OptionListDefined = dataAbEntry.CurrentAddress.City.OptionListDefined;
            NewAbEntry.CurrentAddress.City.OptionListExclusive = dataAbEntry.CurrentAddress.City.OptionListExclusive;
            NewAbEntry.CurrentAddress.City.Mandatory = dataAbEntry.CurrentAddress.City.Mandatory;
            NewAbEntry.CurrentAddress.City.OptionListId = dataAbEntry.CurrentAddress.City.OptionListId;
            NewAbEntry.CurrentAddress.City.ResourceId = dataAbEntry.CurrentAddress.City.ResourceId;
            NewAbEntry.CurrentAddress.City.Modifiable = dataAbEntry.CurrentAddress.City.Modifiable;
            NewAbEntry.CurrentAddress.City.FieldLabel = dataAbEntry.CurrentAddress.City.FieldLabel;
            NewAbEntry.CurrentAddress.City.FieldName = dataAbEntry.CurrentAddress.City.FieldName;
            NewAbEntry.CurrentAddress.City.Tag = dataAbEntry.CurrentAddress.City.Tag;
            // StateProvince, same fifteen assignments.
            NewAbEntry.CurrentAddress.StateProvince.MustBeUserOrGroupKey = dataAbEntry.CurrentAddress.StateProvince.MustBeUserOrGroupKey;
            NewAbEntry.CurrentAddress.StateProvince.MustBeUserKey = dataAbEntry.CurrentAddress.StateProvince.MustBeUserKey;
            NewAbEntry.CurrentAddress.StateProvince.MaximumCharacters = dataAbEntry.CurrentAddress.StateProvince.MaximumCharacters;
            NewAbEntry.CurrentAddress.StateProvince.MinimumCharacters = dataAbEntry.CurrentAddress.StateProvince.MinimumCharacters;
            NewAbEntry.CurrentAddress.StateProvince.Value = dataAbEntry.CurrentAddress.StateProvince.Value;
            NewAbEntry.CurrentAddress.StateProvince.Key = dataAbEntry.CurrentAddress.StateProvince.Key;
            NewAbEntry.CurrentAddress.StateProvince.OptionListDefined = dataAbEntry.CurrentAddress.StateProvince.OptionListDefined;
            NewAbEntry.CurrentAddress.StateProvince.OptionListExclusive = dataAbEntry.CurrentAddress.StateProvince.OptionListExclusive;
            NewAbEntry.CurrentAddress.StateProvince.Mandatory = dataAbEntry.CurrentAddress.StateProvince.Mandatory;
            NewAbEntry.CurrentAddress.StateProvince.OptionListId = dataAbEntry.CurrentAddress.StateProvince.OptionListId;
            NewAbEntry.CurrentAddress.StateProvince.ResourceId = dataAbEntry.CurrentAddress.StateProvince.ResourceId;
            NewAbEntry.CurrentAddress.StateProvince.Modifiable = dataAbEntry.CurrentAddress.StateProvince.Modifiable;
            NewAbEntry.CurrentAddress.StateProvince.FieldLabel = dataAbEntry.CurrentAddress.StateProvince.FieldLabel;
            NewAbEntry.CurrentAddress.StateProvince.FieldName = dataAbEntry.CurrentAddress.StateProvince.FieldName;
            NewAbEntry.CurrentAddress.StateProvince.Tag = dataAbEntry.CurrentAddress.StateProvince.Tag;
            // ZipCode is copied as a character-limited value with its limits, not as a
            // numeric-range field.
            NewAbEntry.CurrentAddress.ZipCode.MustBeUserOrGroupKey = dataAbEntry.CurrentAddress.ZipCode.MustBeUserOrGroupKey;
            NewAbEntry.CurrentAddress.ZipCode.MustBeUserKey = dataAbEntry.CurrentAddress.ZipCode.MustBeUserKey;
            NewAbEntry.CurrentAddress.ZipCode.MaximumCharacters = dataAbEntry.CurrentAddress.ZipCode.MaximumCharacters;
            NewAbEntry.CurrentAddress.ZipCode.MinimumCharacters = dataAbEntry.CurrentAddress.ZipCode.MinimumCharacters;
            NewAbEntry.CurrentAddress.ZipCode.Value = dataAbEntry.CurrentAddress.ZipCode.Value;
            NewAbEntry.CurrentAddress.ZipCode.Key = dataAbEntry.CurrentAddress.ZipCode.Key;
            NewAbEntry.CurrentAddress.ZipCode.OptionListDefined = dataAbEntry.CurrentAddress.ZipCode.OptionListDefined;
            NewAbEntry.CurrentAddress.ZipCode.OptionListExclusive = dataAbEntry.CurrentAddress.ZipCode.OptionListExclusive;
            NewAbEntry.CurrentAddress.ZipCode.Mandatory = dataAbEntry.CurrentAddress.ZipCode.Mandatory;
            NewAbEntry.CurrentAddress.ZipCode.OptionListId = dataAbEntry.CurrentAddress.ZipCode.OptionListId;
            NewAbEntry.CurrentAddress.ZipCode.ResourceId = dataAbEntry.CurrentAddress.ZipCode.ResourceId;
            NewAbEntry.CurrentAddress.ZipCode.Modifiable = dataAbEntry.CurrentAddress.ZipCode.Modifiable;
            NewAbEntry.CurrentAddress.ZipCode.FieldLabel = dataAbEntry.CurrentAddress.ZipCode.FieldLabel;
            NewAbEntry.CurrentAddress.ZipCode.FieldName = dataAbEntry.CurrentAddress.ZipCode.FieldName;
            NewAbEntry.CurrentAddress.ZipCode.Tag = dataAbEntry.CurrentAddress.ZipCode.Tag;
            // Country is the last address sub-field and ends the 551-assignment run of field
            // groups.
            NewAbEntry.CurrentAddress.Country.MustBeUserOrGroupKey = dataAbEntry.CurrentAddress.Country.MustBeUserOrGroupKey;
            NewAbEntry.CurrentAddress.Country.MustBeUserKey = dataAbEntry.CurrentAddress.Country.MustBeUserKey;
            NewAbEntry.CurrentAddress.Country.MaximumCharacters = dataAbEntry.CurrentAddress.Country.MaximumCharacters;
            NewAbEntry.CurrentAddress.Country.MinimumCharacters = dataAbEntry.CurrentAddress.Country.MinimumCharacters;
            NewAbEntry.CurrentAddress.Country.Value = dataAbEntry.CurrentAddress.Country.Value;
            NewAbEntry.CurrentAddress.Country.Key = dataAbEntry.CurrentAddress.Country.Key;
            NewAbEntry.CurrentAddress.Country.OptionListDefined = dataAbEntry.CurrentAddress.Country.OptionListDefined;
            NewAbEntry.CurrentAddress.Country.OptionListExclusive = dataAbEntry.CurrentAddress.Country.OptionListExclusive;
            NewAbEntry.CurrentAddress.Country.Mandatory = dataAbEntry.CurrentAddress.Country.Mandatory;
            NewAbEntry.CurrentAddress.Country.OptionListId = dataAbEntry.CurrentAddress.Country.OptionListId;
            NewAbEntry.CurrentAddress.Country.ResourceId = dataAbEntry.CurrentAddress.Country.ResourceId;
            NewAbEntry.CurrentAddress.Country.Modifiable = dataAbEntry.CurrentAddress.Country.Modifiable;
            NewAbEntry.CurrentAddress.Country.FieldLabel = dataAbEntry.CurrentAddress.Country.FieldLabel;
            NewAbEntry.CurrentAddress.Country.FieldName = dataAbEntry.CurrentAddress.Country.FieldName;
            NewAbEntry.CurrentAddress.Country.Tag = dataAbEntry.CurrentAddress.Country.Tag;
            // The address object's own Key is copied after its seven sub-fields. It is separate
            // from each sub-field's Key and from the entry-level Key below.
            NewAbEntry.CurrentAddress.Key = dataAbEntry.CurrentAddress.Key;
            // This entry-level flag belongs to no field group and is copied directly. It is
            // independent of the per-field Mandatory flags copied in each group.
            NewAbEntry.IsPartnerFieldMandatory = dataAbEntry.IsPartnerFieldMandatory;
            // The entry's own Key is the final step. If an MxException stops the copy earlier, the
            // partly filled entry the caller receives keeps whatever Key the web-side AbEntry
            // constructor gave it.
            NewAbEntry.Key = dataAbEntry.Key;
        }
        catch (MxException mxEx)
        {
            // Reached only for MxException. This flag is the caller's signal that the entry may be
            // null or only partly filled.
            retVal = false;
            // A fresh ErrorMessage is created only here, so errMsg is non-null exactly when the
            // method returns false.
            errMsg = new ErrorMessage();
            // Only the exception's ErrorDetail and ErrorMessage are carried over. The exception
            // object, its type and its stack trace are not returned.
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        // Both paths end here. Success returns true with a fully copied entry and a null errMsg.
        // Failure returns false with an ErrorMessage and an entry that is null or partly filled,
        // depending on where the exception arose.
        return retVal;
    }
}
