/*
 * Calls ReadDefaultCSCaseEntry through the Valraria.Data layer for one user key and hands the
 * result to a web-service caller as a property-by-property copy in the ref parameter ReturnValue.
 * Control runs from GetAddressBookMaster to a CSCaseAccess created for the login string, which
 * performs the read with PopulateFieldLabels set to false. The result is then transferred field
 * object by field object into a freshly constructed DefaultCSCaseEntry, followed by three
 * entry-level members. The four date fields take their MxDateTimePattern from the static
 * MxDateTime setting instead of the source entry. The bool result reports success, and an
 * MxException becomes false plus an ErrorMessage carrying the exception's detail and message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// Web-callable entry point whose bool result says whether the read and the copy both finished.
    /// It returns true once every listed property has been transferred and false after an
    /// MxException. sLoginString is passed only to CreateCSCaseAccess, and sUserKey only to
    /// ReadDefaultCSCaseEntry. Neither is checked for null or empty here, so those calls decide how
    /// such input is treated. ReturnValue is ref rather than out, so when a data-layer call fails
    /// before the new object is created, the caller gets back the same object it passed in.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool CSCaseAccessReadDefaultCSCaseEntry(String sLoginString, String sUserKey, ref DefaultCSCaseEntry ReturnValue, out ErrorMessage errMsg)
    {
        // Starts out true, and only the MxException handler sets it to false, so any run that
        // leaves the try block normally returns true.
        bool success = true;
        // An out parameter must be assigned on every path that returns. Setting it to null up
        // front covers the success path, so callers see null here exactly when the method returns
        // true.
        errMsg = null;
        // One try block spans the three data-layer calls and the whole copy, so an MxException
        // raised at any step is handled by the same catch. No other exception type is caught here;
        // any other exception leaves the method without a return value and without a filled
        // errMsg.
        try
        {
            // The master object obtained here is used only to create the access object on the next
            // line and is not referenced again in this method.
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // The login string reaches the data layer at this point and nowhere else. The read
            // below goes through this access object, so any setting on it has to be made between
            // this line and the read.
            Valraria.Data.CSCaseAccess cSCaseAccess = addressBookMaster.CreateCSCaseAccess(sLoginString);
            // Changed before ReadDefaultCSCaseEntry runs, so the read takes place with the
            // property already false. Assigning it after the read could not affect the entry that
            // has already been returned. Every FieldLabel copied below holds whatever that read
            // left in the source field objects.
            cSCaseAccess.PopulateFieldLabels = false;
            // From here on the source entry is only read; nothing is written back to it. No null
            // check follows, so a null entry, or a null field object inside it, raises a
            // NullReferenceException at its first dereference. The catch below does not handle
            // that exception type.
            Valraria.Data.DefaultCSCaseEntry cSCaseEntry = cSCaseAccess.ReadDefaultCSCaseEntry(sUserKey);

            // Replaces whatever object the caller passed in. The assignments below write straight
            // into ReturnValue.CaseNumber, ReturnValue.RecordId and the other field objects, and
            // the copy never allocates a field object itself. The parameterless constructor of
            // this type therefore has to create each of them. The type is named here without the
            // Valraria.Data qualifier used for the source entry's declaration.
            ReturnValue = new DefaultCSCaseEntry();

            // CaseNumber is copied in the character-bound shape: MustBeUserOrGroupKey,
            // MustBeUserKey, MaximumCharacters and MinimumCharacters come first, then Value. After
            // that come the members every field group in this method carries: Key,
            // OptionListDefined, OptionListExclusive, Mandatory, OptionListId, ResourceId,
            // Modifiable, FieldLabel, FieldName and Tag. Only properties named here reach the
            // caller. A property added to a source field type stays behind until a line is written
            // for it.
            ReturnValue.CaseNumber.MustBeUserOrGroupKey = cSCaseEntry.CaseNumber.MustBeUserOrGroupKey;
            ReturnValue.CaseNumber.MustBeUserKey = cSCaseEntry.CaseNumber.MustBeUserKey;
            ReturnValue.CaseNumber.MaximumCharacters = cSCaseEntry.CaseNumber.MaximumCharacters;
            ReturnValue.CaseNumber.MinimumCharacters = cSCaseEntry.CaseNumber.MinimumCharacters;
            ReturnValue.CaseNumber.Value = cSCaseEntry.CaseNumber.Value;
            ReturnValue.CaseNumber.Key = cSCaseEntry.CaseNumber.Key;
            ReturnValue.CaseNumber.OptionListDefined = cSCaseEntry.CaseNumber.OptionListDefined;
            ReturnValue.CaseNumber.OptionListExclusive = cSCaseEntry.CaseNumber.OptionListExclusive;
            ReturnValue.CaseNumber.Mandatory = cSCaseEntry.CaseNumber.Mandatory;
            ReturnValue.CaseNumber.OptionListId = cSCaseEntry.CaseNumber.OptionListId;
            ReturnValue.CaseNumber.ResourceId = cSCaseEntry.CaseNumber.ResourceId;
            ReturnValue.CaseNumber.Modifiable = cSCaseEntry.CaseNumber.Modifiable;
            // This label comes from the read performed with PopulateFieldLabels false. It is
            // passed on as-is, empty or not, and the same holds for every FieldLabel line further
            // down.
            ReturnValue.CaseNumber.FieldLabel = cSCaseEntry.CaseNumber.FieldLabel;
            ReturnValue.CaseNumber.FieldName = cSCaseEntry.CaseNumber.FieldName;
            ReturnValue.CaseNumber.Tag = cSCaseEntry.CaseNumber.Tag;

            // RecordId uses the numeric-range shape: Value first, then MaximumValue and
            // MinimumValue, with no character bounds or MustBe flags. The bounds pass through
            // unchanged and nothing here tests Value against them. For example, a source holding
            // MinimumValue 0, MaximumValue 100 and Value 250 reaches the caller as exactly 0, 100
            // and 250.
            ReturnValue.RecordId.Value = cSCaseEntry.RecordId.Value;
            ReturnValue.RecordId.MaximumValue = cSCaseEntry.RecordId.MaximumValue;
            ReturnValue.RecordId.MinimumValue = cSCaseEntry.RecordId.MinimumValue;
            ReturnValue.RecordId.Key = cSCaseEntry.RecordId.Key;
            ReturnValue.RecordId.OptionListDefined = cSCaseEntry.RecordId.OptionListDefined;
            ReturnValue.RecordId.OptionListExclusive = cSCaseEntry.RecordId.OptionListExclusive;
            ReturnValue.RecordId.Mandatory = cSCaseEntry.RecordId.Mandatory;
            ReturnValue.RecordId.OptionListId = cSCaseEntry.RecordId.OptionListId;
            ReturnValue.RecordId.ResourceId = cSCaseEntry.RecordId.ResourceId;
            ReturnValue.RecordId.Modifiable = cSCaseEntry.RecordId.Modifiable;
            ReturnValue.RecordId.FieldLabel = cSCaseEntry.RecordId.FieldLabel;
            ReturnValue.RecordId.FieldName = cSCaseEntry.RecordId.FieldName;
            ReturnValue.RecordId.Tag = cSCaseEntry.RecordId.Tag;

            // CaseId is taken in the character-bound shape, from its own source field object.
            // Nothing in the method ties it to CaseNumber or RecordId, so if the source values
            // disagree, the caller receives the disagreement unchanged.
            ReturnValue.CaseId.MustBeUserOrGroupKey = cSCaseEntry.CaseId.MustBeUserOrGroupKey;
            ReturnValue.CaseId.MustBeUserKey = cSCaseEntry.CaseId.MustBeUserKey;
            ReturnValue.CaseId.MaximumCharacters = cSCaseEntry.CaseId.MaximumCharacters;
            ReturnValue.CaseId.MinimumCharacters = cSCaseEntry.CaseId.MinimumCharacters;
            ReturnValue.CaseId.Value = cSCaseEntry.CaseId.Value;
            ReturnValue.CaseId.Key = cSCaseEntry.CaseId.Key;
            ReturnValue.CaseId.OptionListDefined = cSCaseEntry.CaseId.OptionListDefined;
            ReturnValue.CaseId.OptionListExclusive = cSCaseEntry.CaseId.OptionListExclusive;
            ReturnValue.CaseId.Mandatory = cSCaseEntry.CaseId.Mandatory;
            ReturnValue.CaseId.OptionListId = cSCaseEntry.CaseId.OptionListId;
            ReturnValue.CaseId.ResourceId = cSCaseEntry.CaseId.ResourceId;
            ReturnValue.CaseId.Modifiable = cSCaseEntry.CaseId.Modifiable;
            ReturnValue.CaseId.FieldLabel = cSCaseEntry.CaseId.FieldLabel;
            ReturnValue.CaseId.FieldName = cSCaseEntry.CaseId.FieldName;
            ReturnValue.CaseId.Tag = cSCaseEntry.CaseId.Tag;

            // ClientId is string-shaped, with MustBe flags and character bounds, while
            // ClientNumber just below uses the numeric-range shape. The two are copied separately,
            // and neither is derived from the other here.
            ReturnValue.ClientId.MustBeUserOrGroupKey = cSCaseEntry.ClientId.MustBeUserOrGroupKey;
            ReturnValue.ClientId.MustBeUserKey = cSCaseEntry.ClientId.MustBeUserKey;
            ReturnValue.ClientId.MaximumCharacters = cSCaseEntry.ClientId.MaximumCharacters;
            ReturnValue.ClientId.MinimumCharacters = cSCaseEntry.ClientId.MinimumCharacters;
            ReturnValue.ClientId.Value = cSCaseEntry.ClientId.Value;
            ReturnValue.ClientId.Key = cSCaseEntry.ClientId.Key;
            ReturnValue.ClientId.OptionListDefined = cSCaseEntry.ClientId.OptionListDefined;
            ReturnValue.ClientId.OptionListExclusive = cSCaseEntry.ClientId.OptionListExclusive;
            ReturnValue.ClientId.Mandatory = cSCaseEntry.ClientId.Mandatory;
            ReturnValue.ClientId.OptionListId = cSCaseEntry.ClientId.OptionListId;
            ReturnValue.ClientId.ResourceId = cSCaseEntry.ClientId.ResourceId;
            ReturnValue.ClientId.Modifiable = cSCaseEntry.ClientId.Modifiable;
            ReturnValue.ClientId.FieldLabel = cSCaseEntry.ClientId.FieldLabel;
            ReturnValue.ClientId.FieldName = cSCaseEntry.ClientId.FieldName;
            ReturnValue.ClientId.Tag = cSCaseEntry.ClientId.Tag;

            // ClientNumber carries Value with MaximumValue and MinimumValue. Here, as in every
            // numeric group, Value is written before the bounds, and no range check sits between
            // them.
            ReturnValue.ClientNumber.Value = cSCaseEntry.ClientNumber.Value;
            ReturnValue.ClientNumber.MaximumValue = cSCaseEntry.ClientNumber.MaximumValue;
            ReturnValue.ClientNumber.MinimumValue = cSCaseEntry.ClientNumber.MinimumValue;
            ReturnValue.ClientNumber.Key = cSCaseEntry.ClientNumber.Key;
            ReturnValue.ClientNumber.OptionListDefined = cSCaseEntry.ClientNumber.OptionListDefined;
            ReturnValue.ClientNumber.OptionListExclusive = cSCaseEntry.ClientNumber.OptionListExclusive;
            ReturnValue.ClientNumber.Mandatory = cSCaseEntry.ClientNumber.Mandatory;
            ReturnValue.ClientNumber.OptionListId = cSCaseEntry.ClientNumber.OptionListId;
            ReturnValue.ClientNumber.ResourceId = cSCaseEntry.ClientNumber.ResourceId;
            ReturnValue.ClientNumber.Modifiable = cSCaseEntry.ClientNumber.Modifiable;
            ReturnValue.ClientNumber.FieldLabel = cSCaseEntry.ClientNumber.FieldLabel;
            ReturnValue.ClientNumber.FieldName = cSCaseEntry.ClientNumber.FieldName;
            ReturnValue.ClientNumber.Tag = cSCaseEntry.ClientNumber.Tag;

            // ContactKey travels in the character-bound shape. ContactName, copied much further
            // down, comes from a separate source field object, and the method does not look one up
            // from the other.
            ReturnValue.ContactKey.MustBeUserOrGroupKey = cSCaseEntry.ContactKey.MustBeUserOrGroupKey;
            ReturnValue.ContactKey.MustBeUserKey = cSCaseEntry.ContactKey.MustBeUserKey;
            ReturnValue.ContactKey.MaximumCharacters = cSCaseEntry.ContactKey.MaximumCharacters;
            ReturnValue.ContactKey.MinimumCharacters = cSCaseEntry.ContactKey.MinimumCharacters;
            ReturnValue.ContactKey.Value = cSCaseEntry.ContactKey.Value;
            ReturnValue.ContactKey.Key = cSCaseEntry.ContactKey.Key;
            ReturnValue.ContactKey.OptionListDefined = cSCaseEntry.ContactKey.OptionListDefined;
            ReturnValue.ContactKey.OptionListExclusive = cSCaseEntry.ContactKey.OptionListExclusive;
            ReturnValue.ContactKey.Mandatory = cSCaseEntry.ContactKey.Mandatory;
            ReturnValue.ContactKey.OptionListId = cSCaseEntry.ContactKey.OptionListId;
            ReturnValue.ContactKey.ResourceId = cSCaseEntry.ContactKey.ResourceId;
            ReturnValue.ContactKey.Modifiable = cSCaseEntry.ContactKey.Modifiable;
            ReturnValue.ContactKey.FieldLabel = cSCaseEntry.ContactKey.FieldLabel;
            ReturnValue.ContactKey.FieldName = cSCaseEntry.ContactKey.FieldName;
            ReturnValue.ContactKey.Tag = cSCaseEntry.ContactKey.Tag;

            // Status is numeric-range shaped. The readable StatusName near the end of the copy is
            // taken from its own source field, so this number and that name reach the caller only
            // as consistent as the source entry had them.
            ReturnValue.Status.Value = cSCaseEntry.Status.Value;
            ReturnValue.Status.MaximumValue = cSCaseEntry.Status.MaximumValue;
            ReturnValue.Status.MinimumValue = cSCaseEntry.Status.MinimumValue;
            ReturnValue.Status.Key = cSCaseEntry.Status.Key;
            ReturnValue.Status.OptionListDefined = cSCaseEntry.Status.OptionListDefined;
            ReturnValue.Status.OptionListExclusive = cSCaseEntry.Status.OptionListExclusive;
            ReturnValue.Status.Mandatory = cSCaseEntry.Status.Mandatory;
            ReturnValue.Status.OptionListId = cSCaseEntry.Status.OptionListId;
            ReturnValue.Status.ResourceId = cSCaseEntry.Status.ResourceId;
            ReturnValue.Status.Modifiable = cSCaseEntry.Status.Modifiable;
            ReturnValue.Status.FieldLabel = cSCaseEntry.Status.FieldLabel;
            ReturnValue.Status.FieldName = cSCaseEntry.Status.FieldName;
            ReturnValue.Status.Tag = cSCaseEntry.Status.Tag;

            // Description keeps its MinimumCharacters and MaximumCharacters as plain metadata.
            // Value is neither trimmed nor validated against them here, so a MaximumCharacters of
            // 50 and a 60-character Value would both be handed over unchanged.
            ReturnValue.Description.MustBeUserOrGroupKey = cSCaseEntry.Description.MustBeUserOrGroupKey;
            ReturnValue.Description.MustBeUserKey = cSCaseEntry.Description.MustBeUserKey;
            ReturnValue.Description.MaximumCharacters = cSCaseEntry.Description.MaximumCharacters;
            ReturnValue.Description.MinimumCharacters = cSCaseEntry.Description.MinimumCharacters;
            ReturnValue.Description.Value = cSCaseEntry.Description.Value;
            ReturnValue.Description.Key = cSCaseEntry.Description.Key;
            ReturnValue.Description.OptionListDefined = cSCaseEntry.Description.OptionListDefined;
            ReturnValue.Description.OptionListExclusive = cSCaseEntry.Description.OptionListExclusive;
            ReturnValue.Description.Mandatory = cSCaseEntry.Description.Mandatory;
            ReturnValue.Description.OptionListId = cSCaseEntry.Description.OptionListId;
            ReturnValue.Description.ResourceId = cSCaseEntry.Description.ResourceId;
            ReturnValue.Description.Modifiable = cSCaseEntry.Description.Modifiable;
            ReturnValue.Description.FieldLabel = cSCaseEntry.Description.FieldLabel;
            ReturnValue.Description.FieldName = cSCaseEntry.Description.FieldName;
            ReturnValue.Description.Tag = cSCaseEntry.Description.Tag;

            // Fee uses the decimal shape: DecimalPlaces first, then MaximumValue and MinimumValue,
            // and Value after the bounds, followed by the shared members. Value is not rounded or
            // rescaled to DecimalPlaces in this method; the two are delivered side by side for the
            // caller to apply.
            ReturnValue.Fee.DecimalPlaces = cSCaseEntry.Fee.DecimalPlaces;
            ReturnValue.Fee.MaximumValue = cSCaseEntry.Fee.MaximumValue;
            ReturnValue.Fee.MinimumValue = cSCaseEntry.Fee.MinimumValue;
            ReturnValue.Fee.Value = cSCaseEntry.Fee.Value;
            ReturnValue.Fee.Key = cSCaseEntry.Fee.Key;
            ReturnValue.Fee.OptionListDefined = cSCaseEntry.Fee.OptionListDefined;
            ReturnValue.Fee.OptionListExclusive = cSCaseEntry.Fee.OptionListExclusive;
            ReturnValue.Fee.Mandatory = cSCaseEntry.Fee.Mandatory;
            ReturnValue.Fee.OptionListId = cSCaseEntry.Fee.OptionListId;
            ReturnValue.Fee.ResourceId = cSCaseEntry.Fee.ResourceId;
            ReturnValue.Fee.Modifiable = cSCaseEntry.Fee.Modifiable;
            ReturnValue.Fee.FieldLabel = cSCaseEntry.Fee.FieldLabel;
            ReturnValue.Fee.FieldName = cSCaseEntry.Fee.FieldName;
            ReturnValue.Fee.Tag = cSCaseEntry.Fee.Tag;

            // CaseOwner is in the character-bound shape. MustBeUserOrGroupKey and MustBeUserKey
            // are passed through so the caller sees the same constraints, but this method does not
            // check Value against either flag.
            ReturnValue.CaseOwner.MustBeUserOrGroupKey = cSCaseEntry.CaseOwner.MustBeUserOrGroupKey;
            ReturnValue.CaseOwner.MustBeUserKey = cSCaseEntry.CaseOwner.MustBeUserKey;
            ReturnValue.CaseOwner.MaximumCharacters = cSCaseEntry.CaseOwner.MaximumCharacters;
            ReturnValue.CaseOwner.MinimumCharacters = cSCaseEntry.CaseOwner.MinimumCharacters;
            ReturnValue.CaseOwner.Value = cSCaseEntry.CaseOwner.Value;
            ReturnValue.CaseOwner.Key = cSCaseEntry.CaseOwner.Key;
            ReturnValue.CaseOwner.OptionListDefined = cSCaseEntry.CaseOwner.OptionListDefined;
            ReturnValue.CaseOwner.OptionListExclusive = cSCaseEntry.CaseOwner.OptionListExclusive;
            ReturnValue.CaseOwner.Mandatory = cSCaseEntry.CaseOwner.Mandatory;
            ReturnValue.CaseOwner.OptionListId = cSCaseEntry.CaseOwner.OptionListId;
            ReturnValue.CaseOwner.ResourceId = cSCaseEntry.CaseOwner.ResourceId;
            ReturnValue.CaseOwner.Modifiable = cSCaseEntry.CaseOwner.Modifiable;
            ReturnValue.CaseOwner.FieldLabel = cSCaseEntry.CaseOwner.FieldLabel;
            ReturnValue.CaseOwner.FieldName = cSCaseEntry.CaseOwner.FieldName;
            ReturnValue.CaseOwner.Tag = cSCaseEntry.CaseOwner.Tag;

            // Creator follows the character-bound shape, with its MustBe flags and length bounds
            // copied before Value. As with every group, the destination field object must already
            // exist from the constructor call above.
            ReturnValue.Creator.MustBeUserOrGroupKey = cSCaseEntry.Creator.MustBeUserOrGroupKey;
            ReturnValue.Creator.MustBeUserKey = cSCaseEntry.Creator.MustBeUserKey;
            ReturnValue.Creator.MaximumCharacters = cSCaseEntry.Creator.MaximumCharacters;
            ReturnValue.Creator.MinimumCharacters = cSCaseEntry.Creator.MinimumCharacters;
            ReturnValue.Creator.Value = cSCaseEntry.Creator.Value;
            ReturnValue.Creator.Key = cSCaseEntry.Creator.Key;
            ReturnValue.Creator.OptionListDefined = cSCaseEntry.Creator.OptionListDefined;
            ReturnValue.Creator.OptionListExclusive = cSCaseEntry.Creator.OptionListExclusive;
            ReturnValue.Creator.Mandatory = cSCaseEntry.Creator.Mandatory;
            ReturnValue.Creator.OptionListId = cSCaseEntry.Creator.OptionListId;
            ReturnValue.Creator.ResourceId = cSCaseEntry.Creator.ResourceId;
            ReturnValue.Creator.Modifiable = cSCaseEntry.Creator.Modifiable;
            ReturnValue.Creator.FieldLabel = cSCaseEntry.Creator.FieldLabel;
            ReturnValue.Creator.FieldName = cSCaseEntry.Creator.FieldName;
            ReturnValue.Creator.Tag = cSCaseEntry.Creator.Tag;

            // ModifiedBy is copied in the same character-bound shape as Creator. Each of its
            // properties is read from cSCaseEntry.ModifiedBy, and none is borrowed from a
            // neighbouring field.
            ReturnValue.ModifiedBy.MustBeUserOrGroupKey = cSCaseEntry.ModifiedBy.MustBeUserOrGroupKey;
            ReturnValue.ModifiedBy.MustBeUserKey = cSCaseEntry.ModifiedBy.MustBeUserKey;
            ReturnValue.ModifiedBy.MaximumCharacters = cSCaseEntry.ModifiedBy.MaximumCharacters;
            ReturnValue.ModifiedBy.MinimumCharacters = cSCaseEntry.ModifiedBy.MinimumCharacters;
            ReturnValue.ModifiedBy.Value = cSCaseEntry.ModifiedBy.Value;
            ReturnValue.ModifiedBy.Key = cSCaseEntry.ModifiedBy.Key;
            ReturnValue.ModifiedBy.OptionListDefined = cSCaseEntry.ModifiedBy.OptionListDefined;
            ReturnValue.ModifiedBy.OptionListExclusive = cSCaseEntry.ModifiedBy.OptionListExclusive;
            ReturnValue.ModifiedBy.Mandatory = cSCaseEntry.ModifiedBy.Mandatory;
            ReturnValue.ModifiedBy.OptionListId = cSCaseEntry.ModifiedBy.OptionListId;
            ReturnValue.ModifiedBy.ResourceId = cSCaseEntry.ModifiedBy.ResourceId;
            ReturnValue.ModifiedBy.Modifiable = cSCaseEntry.ModifiedBy.Modifiable;
            ReturnValue.ModifiedBy.FieldLabel = cSCaseEntry.ModifiedBy.FieldLabel;
            ReturnValue.ModifiedBy.FieldName = cSCaseEntry.ModifiedBy.FieldName;
            ReturnValue.ModifiedBy.Tag = cSCaseEntry.ModifiedBy.Tag;

            // AssignedTo is string-shaped, with MustBe flags and character bounds. Both its Key
            // and its Value are forwarded; the field-level Key belongs to this field object and is
            // separate from the entry-level Key copied at the very end.
            ReturnValue.AssignedTo.MustBeUserOrGroupKey = cSCaseEntry.AssignedTo.MustBeUserOrGroupKey;
            ReturnValue.AssignedTo.MustBeUserKey = cSCaseEntry.AssignedTo.MustBeUserKey;
            ReturnValue.AssignedTo.MaximumCharacters = cSCaseEntry.AssignedTo.MaximumCharacters;
            ReturnValue.AssignedTo.MinimumCharacters = cSCaseEntry.AssignedTo.MinimumCharacters;
            ReturnValue.AssignedTo.Value = cSCaseEntry.AssignedTo.Value;
            ReturnValue.AssignedTo.Key = cSCaseEntry.AssignedTo.Key;
            ReturnValue.AssignedTo.OptionListDefined = cSCaseEntry.AssignedTo.OptionListDefined;
            ReturnValue.AssignedTo.OptionListExclusive = cSCaseEntry.AssignedTo.OptionListExclusive;
            ReturnValue.AssignedTo.Mandatory = cSCaseEntry.AssignedTo.Mandatory;
            ReturnValue.AssignedTo.OptionListId = cSCaseEntry.AssignedTo.OptionListId;
            ReturnValue.AssignedTo.ResourceId = cSCaseEntry.AssignedTo.ResourceId;
            ReturnValue.AssignedTo.Modifiable = cSCaseEntry.AssignedTo.Modifiable;
            ReturnValue.AssignedTo.FieldLabel = cSCaseEntry.AssignedTo.FieldLabel;
            ReturnValue.AssignedTo.FieldName = cSCaseEntry.AssignedTo.FieldName;
            ReturnValue.AssignedTo.Tag = cSCaseEntry.AssignedTo.Tag;

            // ResolvedBy is in the character-bound shape. ResolvedDate, a date field further down,
            // is copied independently, and nothing here requires one to be set when the other is.
            ReturnValue.ResolvedBy.MustBeUserOrGroupKey = cSCaseEntry.ResolvedBy.MustBeUserOrGroupKey;
            ReturnValue.ResolvedBy.MustBeUserKey = cSCaseEntry.ResolvedBy.MustBeUserKey;
            ReturnValue.ResolvedBy.MaximumCharacters = cSCaseEntry.ResolvedBy.MaximumCharacters;
            ReturnValue.ResolvedBy.MinimumCharacters = cSCaseEntry.ResolvedBy.MinimumCharacters;
            ReturnValue.ResolvedBy.Value = cSCaseEntry.ResolvedBy.Value;
            ReturnValue.ResolvedBy.Key = cSCaseEntry.ResolvedBy.Key;
            ReturnValue.ResolvedBy.OptionListDefined = cSCaseEntry.ResolvedBy.OptionListDefined;
            ReturnValue.ResolvedBy.OptionListExclusive = cSCaseEntry.ResolvedBy.OptionListExclusive;
            ReturnValue.ResolvedBy.Mandatory = cSCaseEntry.ResolvedBy.Mandatory;
            ReturnValue.ResolvedBy.OptionListId = cSCaseEntry.ResolvedBy.OptionListId;
            ReturnValue.ResolvedBy.ResourceId = cSCaseEntry.ResolvedBy.ResourceId;
            ReturnValue.ResolvedBy.Modifiable = cSCaseEntry.ResolvedBy.Modifiable;
            ReturnValue.ResolvedBy.FieldLabel = cSCaseEntry.ResolvedBy.FieldLabel;
            ReturnValue.ResolvedBy.FieldName = cSCaseEntry.ResolvedBy.FieldName;
            ReturnValue.ResolvedBy.Tag = cSCaseEntry.ResolvedBy.Tag;

            // DeadlineDate uses the date shape. NullPossible, TimeValue, DateValue and Value are
            // copied in that order, each straight from the source field, and then the shared
            // members follow. Value is assigned after TimeValue and DateValue, so if the
            // destination's setters link these members, Value is the last of the three written.
            ReturnValue.DeadlineDate.NullPossible = cSCaseEntry.DeadlineDate.NullPossible;
            ReturnValue.DeadlineDate.TimeValue = cSCaseEntry.DeadlineDate.TimeValue;
            ReturnValue.DeadlineDate.DateValue = cSCaseEntry.DeadlineDate.DateValue;
            ReturnValue.DeadlineDate.Value = cSCaseEntry.DeadlineDate.Value;
            // Unlike every other assignment in the method, this one reads the static
            // Valraria.Data.MxDateTime.MxDateTimePattern instead of the source field, and the
            // other three date fields do the same. All four therefore carry one identical pattern
            // whatever the source entry held, and changing that static value changes what every
            // caller receives.
            ReturnValue.DeadlineDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            ReturnValue.DeadlineDate.Key = cSCaseEntry.DeadlineDate.Key;
            ReturnValue.DeadlineDate.OptionListDefined = cSCaseEntry.DeadlineDate.OptionListDefined;
            ReturnValue.DeadlineDate.OptionListExclusive = cSCaseEntry.DeadlineDate.OptionListExclusive;
            ReturnValue.DeadlineDate.Mandatory = cSCaseEntry.DeadlineDate.Mandatory;
            ReturnValue.DeadlineDate.OptionListId = cSCaseEntry.DeadlineDate.OptionListId;
            ReturnValue.DeadlineDate.ResourceId = cSCaseEntry.DeadlineDate.ResourceId;
            ReturnValue.DeadlineDate.Modifiable = cSCaseEntry.DeadlineDate.Modifiable;
            ReturnValue.DeadlineDate.FieldLabel = cSCaseEntry.DeadlineDate.FieldLabel;
            ReturnValue.DeadlineDate.FieldName = cSCaseEntry.DeadlineDate.FieldName;
            ReturnValue.DeadlineDate.Tag = cSCaseEntry.DeadlineDate.Tag;

            // CreationDate is copied in the date shape, with NullPossible, TimeValue, DateValue
            // and Value taken from its own source field. Its pattern again comes from the static
            // setting rather than from cSCaseEntry.CreationDate.
            ReturnValue.CreationDate.NullPossible = cSCaseEntry.CreationDate.NullPossible;
            ReturnValue.CreationDate.TimeValue = cSCaseEntry.CreationDate.TimeValue;
            ReturnValue.CreationDate.DateValue = cSCaseEntry.CreationDate.DateValue;
            ReturnValue.CreationDate.Value = cSCaseEntry.CreationDate.Value;
            ReturnValue.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            ReturnValue.CreationDate.Key = cSCaseEntry.CreationDate.Key;
            ReturnValue.CreationDate.OptionListDefined = cSCaseEntry.CreationDate.OptionListDefined;
            ReturnValue.CreationDate.OptionListExclusive = cSCaseEntry.CreationDate.OptionListExclusive;
            ReturnValue.CreationDate.Mandatory = cSCaseEntry.CreationDate.Mandatory;
            ReturnValue.CreationDate.OptionListId = cSCaseEntry.CreationDate.OptionListId;
            ReturnValue.CreationDate.ResourceId = cSCaseEntry.CreationDate.ResourceId;
            ReturnValue.CreationDate.Modifiable = cSCaseEntry.CreationDate.Modifiable;
            ReturnValue.CreationDate.FieldLabel = cSCaseEntry.CreationDate.FieldLabel;
            ReturnValue.CreationDate.FieldName = cSCaseEntry.CreationDate.FieldName;
            ReturnValue.CreationDate.Tag = cSCaseEntry.CreationDate.Tag;

            // LastModifyDate follows the same date shape. It is read from the source as the data
            // layer supplied it, and nothing here compares it with CreationDate or sets it to the
            // current time.
            ReturnValue.LastModifyDate.NullPossible = cSCaseEntry.LastModifyDate.NullPossible;
            ReturnValue.LastModifyDate.TimeValue = cSCaseEntry.LastModifyDate.TimeValue;
            ReturnValue.LastModifyDate.DateValue = cSCaseEntry.LastModifyDate.DateValue;
            ReturnValue.LastModifyDate.Value = cSCaseEntry.LastModifyDate.Value;
            ReturnValue.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            ReturnValue.LastModifyDate.Key = cSCaseEntry.LastModifyDate.Key;
            ReturnValue.LastModifyDate.OptionListDefined = cSCaseEntry.LastModifyDate.OptionListDefined;
            ReturnValue.LastModifyDate.OptionListExclusive = cSCaseEntry.LastModifyDate.OptionListExclusive;
            ReturnValue.LastModifyDate.Mandatory = cSCaseEntry.LastModifyDate.Mandatory;
            ReturnValue.LastModifyDate.OptionListId = cSCaseEntry.LastModifyDate.OptionListId;
            ReturnValue.LastModifyDate.ResourceId = cSCaseEntry.LastModifyDate.ResourceId;
            ReturnValue.LastModifyDate.Modifiable = cSCaseEntry.LastModifyDate.Modifiable;
            ReturnValue.LastModifyDate.FieldLabel = cSCaseEntry.LastModifyDate.FieldLabel;
            ReturnValue.LastModifyDate.FieldName = cSCaseEntry.LastModifyDate.FieldName;
            ReturnValue.LastModifyDate.Tag = cSCaseEntry.LastModifyDate.Tag;

            // ResolvedDate is the last of the four date fields. NullPossible is forwarded as a
            // flag only; this method does not inspect it or decide whether a date value is
            // present.
            ReturnValue.ResolvedDate.NullPossible = cSCaseEntry.ResolvedDate.NullPossible;
            ReturnValue.ResolvedDate.TimeValue = cSCaseEntry.ResolvedDate.TimeValue;
            ReturnValue.ResolvedDate.DateValue = cSCaseEntry.ResolvedDate.DateValue;
            ReturnValue.ResolvedDate.Value = cSCaseEntry.ResolvedDate.Value;
            ReturnValue.ResolvedDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            ReturnValue.ResolvedDate.Key = cSCaseEntry.ResolvedDate.Key;
            ReturnValue.ResolvedDate.OptionListDefined = cSCaseEntry.ResolvedDate.OptionListDefined;
            ReturnValue.ResolvedDate.OptionListExclusive = cSCaseEntry.ResolvedDate.OptionListExclusive;
            ReturnValue.ResolvedDate.Mandatory = cSCaseEntry.ResolvedDate.Mandatory;
            ReturnValue.ResolvedDate.OptionListId = cSCaseEntry.ResolvedDate.OptionListId;
            ReturnValue.ResolvedDate.ResourceId = cSCaseEntry.ResolvedDate.ResourceId;
            ReturnValue.ResolvedDate.Modifiable = cSCaseEntry.ResolvedDate.Modifiable;
            ReturnValue.ResolvedDate.FieldLabel = cSCaseEntry.ResolvedDate.FieldLabel;
            ReturnValue.ResolvedDate.FieldName = cSCaseEntry.ResolvedDate.FieldName;
            ReturnValue.ResolvedDate.Tag = cSCaseEntry.ResolvedDate.Tag;

            // SolutionId is string-shaped. SolutionNumber, numeric and directly below, and
            // SolutionName, string-shaped and near the end, are three separate source field
            // objects copied without any cross-check.
            ReturnValue.SolutionId.MustBeUserOrGroupKey = cSCaseEntry.SolutionId.MustBeUserOrGroupKey;
            ReturnValue.SolutionId.MustBeUserKey = cSCaseEntry.SolutionId.MustBeUserKey;
            ReturnValue.SolutionId.MaximumCharacters = cSCaseEntry.SolutionId.MaximumCharacters;
            ReturnValue.SolutionId.MinimumCharacters = cSCaseEntry.SolutionId.MinimumCharacters;
            ReturnValue.SolutionId.Value = cSCaseEntry.SolutionId.Value;
            ReturnValue.SolutionId.Key = cSCaseEntry.SolutionId.Key;
            ReturnValue.SolutionId.OptionListDefined = cSCaseEntry.SolutionId.OptionListDefined;
            ReturnValue.SolutionId.OptionListExclusive = cSCaseEntry.SolutionId.OptionListExclusive;
            ReturnValue.SolutionId.Mandatory = cSCaseEntry.SolutionId.Mandatory;
            ReturnValue.SolutionId.OptionListId = cSCaseEntry.SolutionId.OptionListId;
            ReturnValue.SolutionId.ResourceId = cSCaseEntry.SolutionId.ResourceId;
            ReturnValue.SolutionId.Modifiable = cSCaseEntry.SolutionId.Modifiable;
            ReturnValue.SolutionId.FieldLabel = cSCaseEntry.SolutionId.FieldLabel;
            ReturnValue.SolutionId.FieldName = cSCaseEntry.SolutionId.FieldName;
            ReturnValue.SolutionId.Tag = cSCaseEntry.SolutionId.Tag;

            // SolutionNumber is numeric-range shaped. Like the other numeric groups, it has no
            // DecimalPlaces and no character bounds, only Value with MaximumValue and
            // MinimumValue.
            ReturnValue.SolutionNumber.Value = cSCaseEntry.SolutionNumber.Value;
            ReturnValue.SolutionNumber.MaximumValue = cSCaseEntry.SolutionNumber.MaximumValue;
            ReturnValue.SolutionNumber.MinimumValue = cSCaseEntry.SolutionNumber.MinimumValue;
            ReturnValue.SolutionNumber.Key = cSCaseEntry.SolutionNumber.Key;
            ReturnValue.SolutionNumber.OptionListDefined = cSCaseEntry.SolutionNumber.OptionListDefined;
            ReturnValue.SolutionNumber.OptionListExclusive = cSCaseEntry.SolutionNumber.OptionListExclusive;
            ReturnValue.SolutionNumber.Mandatory = cSCaseEntry.SolutionNumber.Mandatory;
            ReturnValue.SolutionNumber.OptionListId = cSCaseEntry.SolutionNumber.OptionListId;
            ReturnValue.SolutionNumber.ResourceId = cSCaseEntry.SolutionNumber.ResourceId;
            ReturnValue.SolutionNumber.Modifiable = cSCaseEntry.SolutionNumber.Modifiable;
            ReturnValue.SolutionNumber.FieldLabel = cSCaseEntry.SolutionNumber.FieldLabel;
            ReturnValue.SolutionNumber.FieldName = cSCaseEntry.SolutionNumber.FieldName;
            ReturnValue.SolutionNumber.Tag = cSCaseEntry.SolutionNumber.Tag;

            // Subject is copied in the character-bound shape. The length bounds travel with it so
            // the caller can apply them; no length check is made here.
            ReturnValue.Subject.MustBeUserOrGroupKey = cSCaseEntry.Subject.MustBeUserOrGroupKey;
            ReturnValue.Subject.MustBeUserKey = cSCaseEntry.Subject.MustBeUserKey;
            ReturnValue.Subject.MaximumCharacters = cSCaseEntry.Subject.MaximumCharacters;
            ReturnValue.Subject.MinimumCharacters = cSCaseEntry.Subject.MinimumCharacters;
            ReturnValue.Subject.Value = cSCaseEntry.Subject.Value;
            ReturnValue.Subject.Key = cSCaseEntry.Subject.Key;
            ReturnValue.Subject.OptionListDefined = cSCaseEntry.Subject.OptionListDefined;
            ReturnValue.Subject.OptionListExclusive = cSCaseEntry.Subject.OptionListExclusive;
            ReturnValue.Subject.Mandatory = cSCaseEntry.Subject.Mandatory;
            ReturnValue.Subject.OptionListId = cSCaseEntry.Subject.OptionListId;
            ReturnValue.Subject.ResourceId = cSCaseEntry.Subject.ResourceId;
            ReturnValue.Subject.Modifiable = cSCaseEntry.Subject.Modifiable;
            ReturnValue.Subject.FieldLabel = cSCaseEntry.Subject.FieldLabel;
            ReturnValue.Subject.FieldName = cSCaseEntry.Subject.FieldName;
            ReturnValue.Subject.Tag = cSCaseEntry.Subject.Tag;

            // Despite its name, ArticleNumber uses the character-bound shape: MustBe flags and
            // MinimumCharacters/MaximumCharacters, with no MinimumValue or MaximumValue. Treat its
            // Value like the other string-shaped fields when changing this mapping.
            ReturnValue.ArticleNumber.MustBeUserOrGroupKey = cSCaseEntry.ArticleNumber.MustBeUserOrGroupKey;
            ReturnValue.ArticleNumber.MustBeUserKey = cSCaseEntry.ArticleNumber.MustBeUserKey;
            ReturnValue.ArticleNumber.MaximumCharacters = cSCaseEntry.ArticleNumber.MaximumCharacters;
            ReturnValue.ArticleNumber.MinimumCharacters = cSCaseEntry.ArticleNumber.MinimumCharacters;
            ReturnValue.ArticleNumber.Value = cSCaseEntry.ArticleNumber.Value;
            ReturnValue.ArticleNumber.Key = cSCaseEntry.ArticleNumber.Key;
            ReturnValue.ArticleNumber.OptionListDefined = cSCaseEntry.ArticleNumber.OptionListDefined;
            ReturnValue.ArticleNumber.OptionListExclusive = cSCaseEntry.ArticleNumber.OptionListExclusive;
            ReturnValue.ArticleNumber.Mandatory = cSCaseEntry.ArticleNumber.Mandatory;
            ReturnValue.ArticleNumber.OptionListId = cSCaseEntry.ArticleNumber.OptionListId;
            ReturnValue.ArticleNumber.ResourceId = cSCaseEntry.ArticleNumber.ResourceId;
            ReturnValue.ArticleNumber.Modifiable = cSCaseEntry.ArticleNumber.Modifiable;
            ReturnValue.ArticleNumber.FieldLabel = cSCaseEntry.ArticleNumber.FieldLabel;
            ReturnValue.ArticleNumber.FieldName = cSCaseEntry.ArticleNumber.FieldName;
            ReturnValue.ArticleNumber.Tag = cSCaseEntry.ArticleNumber.Tag;

            // Despite its name, NotifyFlag is numeric-range shaped, with Value, MaximumValue and
            // MinimumValue. Its Value is forwarded as the source holds it, with no narrowing to a
            // true/false form.
            ReturnValue.NotifyFlag.Value = cSCaseEntry.NotifyFlag.Value;
            ReturnValue.NotifyFlag.MaximumValue = cSCaseEntry.NotifyFlag.MaximumValue;
            ReturnValue.NotifyFlag.MinimumValue = cSCaseEntry.NotifyFlag.MinimumValue;
            ReturnValue.NotifyFlag.Key = cSCaseEntry.NotifyFlag.Key;
            ReturnValue.NotifyFlag.OptionListDefined = cSCaseEntry.NotifyFlag.OptionListDefined;
            ReturnValue.NotifyFlag.OptionListExclusive = cSCaseEntry.NotifyFlag.OptionListExclusive;
            ReturnValue.NotifyFlag.Mandatory = cSCaseEntry.NotifyFlag.Mandatory;
            ReturnValue.NotifyFlag.OptionListId = cSCaseEntry.NotifyFlag.OptionListId;
            ReturnValue.NotifyFlag.ResourceId = cSCaseEntry.NotifyFlag.ResourceId;
            ReturnValue.NotifyFlag.Modifiable = cSCaseEntry.NotifyFlag.Modifiable;
            ReturnValue.NotifyFlag.FieldLabel = cSCaseEntry.NotifyFlag.FieldLabel;
            ReturnValue.NotifyFlag.FieldName = cSCaseEntry.NotifyFlag.FieldName;
            ReturnValue.NotifyFlag.Tag = cSCaseEntry.NotifyFlag.Tag;

            // BillingRate uses the decimal shape, with DecimalPlaces and the
            // MaximumValue/MinimumValue range copied ahead of Value. The precision and the range
            // are handed over as metadata and are not applied here.
            ReturnValue.BillingRate.DecimalPlaces = cSCaseEntry.BillingRate.DecimalPlaces;
            ReturnValue.BillingRate.MaximumValue = cSCaseEntry.BillingRate.MaximumValue;
            ReturnValue.BillingRate.MinimumValue = cSCaseEntry.BillingRate.MinimumValue;
            ReturnValue.BillingRate.Value = cSCaseEntry.BillingRate.Value;
            ReturnValue.BillingRate.Key = cSCaseEntry.BillingRate.Key;
            ReturnValue.BillingRate.OptionListDefined = cSCaseEntry.BillingRate.OptionListDefined;
            ReturnValue.BillingRate.OptionListExclusive = cSCaseEntry.BillingRate.OptionListExclusive;
            ReturnValue.BillingRate.Mandatory = cSCaseEntry.BillingRate.Mandatory;
            ReturnValue.BillingRate.OptionListId = cSCaseEntry.BillingRate.OptionListId;
            ReturnValue.BillingRate.ResourceId = cSCaseEntry.BillingRate.ResourceId;
            ReturnValue.BillingRate.Modifiable = cSCaseEntry.BillingRate.Modifiable;
            ReturnValue.BillingRate.FieldLabel = cSCaseEntry.BillingRate.FieldLabel;
            ReturnValue.BillingRate.FieldName = cSCaseEntry.BillingRate.FieldName;
            ReturnValue.BillingRate.Tag = cSCaseEntry.BillingRate.Tag;

            // BillableTime shares the decimal shape with Fee and BillingRate. The method does no
            // arithmetic between these three; each is copied on its own, with no product or total
            // formed.
            ReturnValue.BillableTime.DecimalPlaces = cSCaseEntry.BillableTime.DecimalPlaces;
            ReturnValue.BillableTime.MaximumValue = cSCaseEntry.BillableTime.MaximumValue;
            ReturnValue.BillableTime.MinimumValue = cSCaseEntry.BillableTime.MinimumValue;
            ReturnValue.BillableTime.Value = cSCaseEntry.BillableTime.Value;
            ReturnValue.BillableTime.Key = cSCaseEntry.BillableTime.Key;
            ReturnValue.BillableTime.OptionListDefined = cSCaseEntry.BillableTime.OptionListDefined;
            ReturnValue.BillableTime.OptionListExclusive = cSCaseEntry.BillableTime.OptionListExclusive;
            ReturnValue.BillableTime.Mandatory = cSCaseEntry.BillableTime.Mandatory;
            ReturnValue.BillableTime.OptionListId = cSCaseEntry.BillableTime.OptionListId;
            ReturnValue.BillableTime.ResourceId = cSCaseEntry.BillableTime.ResourceId;
            ReturnValue.BillableTime.Modifiable = cSCaseEntry.BillableTime.Modifiable;
            ReturnValue.BillableTime.FieldLabel = cSCaseEntry.BillableTime.FieldLabel;
            ReturnValue.BillableTime.FieldName = cSCaseEntry.BillableTime.FieldName;
            ReturnValue.BillableTime.Tag = cSCaseEntry.BillableTime.Tag;

            // Priority is numeric-range shaped, and its readable counterpart PriorityName is
            // copied near the end. When adding a property to one of the pair, note that the shapes
            // differ, so the other may lack the same member.
            ReturnValue.Priority.Value = cSCaseEntry.Priority.Value;
            ReturnValue.Priority.MaximumValue = cSCaseEntry.Priority.MaximumValue;
            ReturnValue.Priority.MinimumValue = cSCaseEntry.Priority.MinimumValue;
            ReturnValue.Priority.Key = cSCaseEntry.Priority.Key;
            ReturnValue.Priority.OptionListDefined = cSCaseEntry.Priority.OptionListDefined;
            ReturnValue.Priority.OptionListExclusive = cSCaseEntry.Priority.OptionListExclusive;
            ReturnValue.Priority.Mandatory = cSCaseEntry.Priority.Mandatory;
            ReturnValue.Priority.OptionListId = cSCaseEntry.Priority.OptionListId;
            ReturnValue.Priority.ResourceId = cSCaseEntry.Priority.ResourceId;
            ReturnValue.Priority.Modifiable = cSCaseEntry.Priority.Modifiable;
            ReturnValue.Priority.FieldLabel = cSCaseEntry.Priority.FieldLabel;
            ReturnValue.Priority.FieldName = cSCaseEntry.Priority.FieldName;
            ReturnValue.Priority.Tag = cSCaseEntry.Priority.Tag;

            // Severity is numeric-range shaped. SeverityName, copied later in the character-bound
            // shape, is taken from its own source field rather than derived from this Value.
            ReturnValue.Severity.Value = cSCaseEntry.Severity.Value;
            ReturnValue.Severity.MaximumValue = cSCaseEntry.Severity.MaximumValue;
            ReturnValue.Severity.MinimumValue = cSCaseEntry.Severity.MinimumValue;
            ReturnValue.Severity.Key = cSCaseEntry.Severity.Key;
            ReturnValue.Severity.OptionListDefined = cSCaseEntry.Severity.OptionListDefined;
            ReturnValue.Severity.OptionListExclusive = cSCaseEntry.Severity.OptionListExclusive;
            ReturnValue.Severity.Mandatory = cSCaseEntry.Severity.Mandatory;
            ReturnValue.Severity.OptionListId = cSCaseEntry.Severity.OptionListId;
            ReturnValue.Severity.ResourceId = cSCaseEntry.Severity.ResourceId;
            ReturnValue.Severity.Modifiable = cSCaseEntry.Severity.Modifiable;
            ReturnValue.Severity.FieldLabel = cSCaseEntry.Severity.FieldLabel;
            ReturnValue.Severity.FieldName = cSCaseEntry.Severity.FieldName;
            ReturnValue.Severity.Tag = cSCaseEntry.Severity.Tag;

            // Type carries Value with MaximumValue and MinimumValue. Here Type is a field object
            // on the entry, not System.Type, and TypeName further down holds its character-bound
            // counterpart.
            ReturnValue.Type.Value = cSCaseEntry.Type.Value;
            ReturnValue.Type.MaximumValue = cSCaseEntry.Type.MaximumValue;
            ReturnValue.Type.MinimumValue = cSCaseEntry.Type.MinimumValue;
            ReturnValue.Type.Key = cSCaseEntry.Type.Key;
            ReturnValue.Type.OptionListDefined = cSCaseEntry.Type.OptionListDefined;
            ReturnValue.Type.OptionListExclusive = cSCaseEntry.Type.OptionListExclusive;
            ReturnValue.Type.Mandatory = cSCaseEntry.Type.Mandatory;
            ReturnValue.Type.OptionListId = cSCaseEntry.Type.OptionListId;
            ReturnValue.Type.ResourceId = cSCaseEntry.Type.ResourceId;
            ReturnValue.Type.Modifiable = cSCaseEntry.Type.Modifiable;
            ReturnValue.Type.FieldLabel = cSCaseEntry.Type.FieldLabel;
            ReturnValue.Type.FieldName = cSCaseEntry.Type.FieldName;
            ReturnValue.Type.Tag = cSCaseEntry.Type.Tag;

            // Reason is numeric-range shaped. Its partner ReasonName is copied separately in the
            // character-bound shape, with no lookup from this Value.
            ReturnValue.Reason.Value = cSCaseEntry.Reason.Value;
            ReturnValue.Reason.MaximumValue = cSCaseEntry.Reason.MaximumValue;
            ReturnValue.Reason.MinimumValue = cSCaseEntry.Reason.MinimumValue;
            ReturnValue.Reason.Key = cSCaseEntry.Reason.Key;
            ReturnValue.Reason.OptionListDefined = cSCaseEntry.Reason.OptionListDefined;
            ReturnValue.Reason.OptionListExclusive = cSCaseEntry.Reason.OptionListExclusive;
            ReturnValue.Reason.Mandatory = cSCaseEntry.Reason.Mandatory;
            ReturnValue.Reason.OptionListId = cSCaseEntry.Reason.OptionListId;
            ReturnValue.Reason.ResourceId = cSCaseEntry.Reason.ResourceId;
            ReturnValue.Reason.Modifiable = cSCaseEntry.Reason.Modifiable;
            ReturnValue.Reason.FieldLabel = cSCaseEntry.Reason.FieldLabel;
            ReturnValue.Reason.FieldName = cSCaseEntry.Reason.FieldName;
            ReturnValue.Reason.Tag = cSCaseEntry.Reason.Tag;

            // Origin is copied in the numeric-range shape, with OriginName handled later on its
            // own. Its OptionListDefined, OptionListExclusive and OptionListId are passed on
            // unchanged, so any option list the source names reaches the caller only by id.
            ReturnValue.Origin.Value = cSCaseEntry.Origin.Value;
            ReturnValue.Origin.MaximumValue = cSCaseEntry.Origin.MaximumValue;
            ReturnValue.Origin.MinimumValue = cSCaseEntry.Origin.MinimumValue;
            ReturnValue.Origin.Key = cSCaseEntry.Origin.Key;
            ReturnValue.Origin.OptionListDefined = cSCaseEntry.Origin.OptionListDefined;
            ReturnValue.Origin.OptionListExclusive = cSCaseEntry.Origin.OptionListExclusive;
            ReturnValue.Origin.Mandatory = cSCaseEntry.Origin.Mandatory;
            ReturnValue.Origin.OptionListId = cSCaseEntry.Origin.OptionListId;
            ReturnValue.Origin.ResourceId = cSCaseEntry.Origin.ResourceId;
            ReturnValue.Origin.Modifiable = cSCaseEntry.Origin.Modifiable;
            ReturnValue.Origin.FieldLabel = cSCaseEntry.Origin.FieldLabel;
            ReturnValue.Origin.FieldName = cSCaseEntry.Origin.FieldName;
            ReturnValue.Origin.Tag = cSCaseEntry.Origin.Tag;

            // Queue is numeric-range shaped. QueueName follows much later, and the two are read
            // from separate source field objects in separate statements.
            ReturnValue.Queue.Value = cSCaseEntry.Queue.Value;
            ReturnValue.Queue.MaximumValue = cSCaseEntry.Queue.MaximumValue;
            ReturnValue.Queue.MinimumValue = cSCaseEntry.Queue.MinimumValue;
            ReturnValue.Queue.Key = cSCaseEntry.Queue.Key;
            ReturnValue.Queue.OptionListDefined = cSCaseEntry.Queue.OptionListDefined;
            ReturnValue.Queue.OptionListExclusive = cSCaseEntry.Queue.OptionListExclusive;
            ReturnValue.Queue.Mandatory = cSCaseEntry.Queue.Mandatory;
            ReturnValue.Queue.OptionListId = cSCaseEntry.Queue.OptionListId;
            ReturnValue.Queue.ResourceId = cSCaseEntry.Queue.ResourceId;
            ReturnValue.Queue.Modifiable = cSCaseEntry.Queue.Modifiable;
            ReturnValue.Queue.FieldLabel = cSCaseEntry.Queue.FieldLabel;
            ReturnValue.Queue.FieldName = cSCaseEntry.Queue.FieldName;
            ReturnValue.Queue.Tag = cSCaseEntry.Queue.Tag;

            // Category is numeric-range shaped. Its CategoryName counterpart is copied after
            // ProductName, so the name block does not follow the order of these numeric fields.
            ReturnValue.Category.Value = cSCaseEntry.Category.Value;
            ReturnValue.Category.MaximumValue = cSCaseEntry.Category.MaximumValue;
            ReturnValue.Category.MinimumValue = cSCaseEntry.Category.MinimumValue;
            ReturnValue.Category.Key = cSCaseEntry.Category.Key;
            ReturnValue.Category.OptionListDefined = cSCaseEntry.Category.OptionListDefined;
            ReturnValue.Category.OptionListExclusive = cSCaseEntry.Category.OptionListExclusive;
            ReturnValue.Category.Mandatory = cSCaseEntry.Category.Mandatory;
            ReturnValue.Category.OptionListId = cSCaseEntry.Category.OptionListId;
            ReturnValue.Category.ResourceId = cSCaseEntry.Category.ResourceId;
            ReturnValue.Category.Modifiable = cSCaseEntry.Category.Modifiable;
            ReturnValue.Category.FieldLabel = cSCaseEntry.Category.FieldLabel;
            ReturnValue.Category.FieldName = cSCaseEntry.Category.FieldName;
            ReturnValue.Category.Tag = cSCaseEntry.Category.Tag;

            // Product is numeric-range shaped. ProductName, in the character-bound shape, is
            // mapped separately and comes before CategoryName in the name block.
            ReturnValue.Product.Value = cSCaseEntry.Product.Value;
            ReturnValue.Product.MaximumValue = cSCaseEntry.Product.MaximumValue;
            ReturnValue.Product.MinimumValue = cSCaseEntry.Product.MinimumValue;
            ReturnValue.Product.Key = cSCaseEntry.Product.Key;
            ReturnValue.Product.OptionListDefined = cSCaseEntry.Product.OptionListDefined;
            ReturnValue.Product.OptionListExclusive = cSCaseEntry.Product.OptionListExclusive;
            ReturnValue.Product.Mandatory = cSCaseEntry.Product.Mandatory;
            ReturnValue.Product.OptionListId = cSCaseEntry.Product.OptionListId;
            ReturnValue.Product.ResourceId = cSCaseEntry.Product.ResourceId;
            ReturnValue.Product.Modifiable = cSCaseEntry.Product.Modifiable;
            ReturnValue.Product.FieldLabel = cSCaseEntry.Product.FieldLabel;
            ReturnValue.Product.FieldName = cSCaseEntry.Product.FieldName;
            ReturnValue.Product.Tag = cSCaseEntry.Product.Tag;

            // FeeType closes the run of numeric-range fields in this part of the copy. FeeTypeName
            // follows later, and nothing here links it to Fee or BillingRate.
            ReturnValue.FeeType.Value = cSCaseEntry.FeeType.Value;
            ReturnValue.FeeType.MaximumValue = cSCaseEntry.FeeType.MaximumValue;
            ReturnValue.FeeType.MinimumValue = cSCaseEntry.FeeType.MinimumValue;
            ReturnValue.FeeType.Key = cSCaseEntry.FeeType.Key;
            ReturnValue.FeeType.OptionListDefined = cSCaseEntry.FeeType.OptionListDefined;
            ReturnValue.FeeType.OptionListExclusive = cSCaseEntry.FeeType.OptionListExclusive;
            ReturnValue.FeeType.Mandatory = cSCaseEntry.FeeType.Mandatory;
            ReturnValue.FeeType.OptionListId = cSCaseEntry.FeeType.OptionListId;
            ReturnValue.FeeType.ResourceId = cSCaseEntry.FeeType.ResourceId;
            ReturnValue.FeeType.Modifiable = cSCaseEntry.FeeType.Modifiable;
            ReturnValue.FeeType.FieldLabel = cSCaseEntry.FeeType.FieldLabel;
            ReturnValue.FeeType.FieldName = cSCaseEntry.FeeType.FieldName;
            ReturnValue.FeeType.Tag = cSCaseEntry.FeeType.Tag;

            // TypeName opens a block of character-bound fields whose names end in Name. Each one
            // is taken from its own source field object, and none is computed here from the
            // numeric fields above.
            ReturnValue.TypeName.MustBeUserOrGroupKey = cSCaseEntry.TypeName.MustBeUserOrGroupKey;
            ReturnValue.TypeName.MustBeUserKey = cSCaseEntry.TypeName.MustBeUserKey;
            ReturnValue.TypeName.MaximumCharacters = cSCaseEntry.TypeName.MaximumCharacters;
            ReturnValue.TypeName.MinimumCharacters = cSCaseEntry.TypeName.MinimumCharacters;
            ReturnValue.TypeName.Value = cSCaseEntry.TypeName.Value;
            ReturnValue.TypeName.Key = cSCaseEntry.TypeName.Key;
            ReturnValue.TypeName.OptionListDefined = cSCaseEntry.TypeName.OptionListDefined;
            ReturnValue.TypeName.OptionListExclusive = cSCaseEntry.TypeName.OptionListExclusive;
            ReturnValue.TypeName.Mandatory = cSCaseEntry.TypeName.Mandatory;
            ReturnValue.TypeName.OptionListId = cSCaseEntry.TypeName.OptionListId;
            ReturnValue.TypeName.ResourceId = cSCaseEntry.TypeName.ResourceId;
            ReturnValue.TypeName.Modifiable = cSCaseEntry.TypeName.Modifiable;
            ReturnValue.TypeName.FieldLabel = cSCaseEntry.TypeName.FieldLabel;
            ReturnValue.TypeName.FieldName = cSCaseEntry.TypeName.FieldName;
            ReturnValue.TypeName.Tag = cSCaseEntry.TypeName.Tag;

            // ReasonName is copied in the character-bound shape, with its MustBe flags and length
            // bounds ahead of Value, just like TypeName.
            ReturnValue.ReasonName.MustBeUserOrGroupKey = cSCaseEntry.ReasonName.MustBeUserOrGroupKey;
            ReturnValue.ReasonName.MustBeUserKey = cSCaseEntry.ReasonName.MustBeUserKey;
            ReturnValue.ReasonName.MaximumCharacters = cSCaseEntry.ReasonName.MaximumCharacters;
            ReturnValue.ReasonName.MinimumCharacters = cSCaseEntry.ReasonName.MinimumCharacters;
            ReturnValue.ReasonName.Value = cSCaseEntry.ReasonName.Value;
            ReturnValue.ReasonName.Key = cSCaseEntry.ReasonName.Key;
            ReturnValue.ReasonName.OptionListDefined = cSCaseEntry.ReasonName.OptionListDefined;
            ReturnValue.ReasonName.OptionListExclusive = cSCaseEntry.ReasonName.OptionListExclusive;
            ReturnValue.ReasonName.Mandatory = cSCaseEntry.ReasonName.Mandatory;
            ReturnValue.ReasonName.OptionListId = cSCaseEntry.ReasonName.OptionListId;
            ReturnValue.ReasonName.ResourceId = cSCaseEntry.ReasonName.ResourceId;
            ReturnValue.ReasonName.Modifiable = cSCaseEntry.ReasonName.Modifiable;
            ReturnValue.ReasonName.FieldLabel = cSCaseEntry.ReasonName.FieldLabel;
            ReturnValue.ReasonName.FieldName = cSCaseEntry.ReasonName.FieldName;
            ReturnValue.ReasonName.Tag = cSCaseEntry.ReasonName.Tag;

            // OriginName is character-bound. Its Value is forwarded as the read produced it; the
            // method does not fill it in from Origin.
            ReturnValue.OriginName.MustBeUserOrGroupKey = cSCaseEntry.OriginName.MustBeUserOrGroupKey;
            ReturnValue.OriginName.MustBeUserKey = cSCaseEntry.OriginName.MustBeUserKey;
            ReturnValue.OriginName.MaximumCharacters = cSCaseEntry.OriginName.MaximumCharacters;
            ReturnValue.OriginName.MinimumCharacters = cSCaseEntry.OriginName.MinimumCharacters;
            ReturnValue.OriginName.Value = cSCaseEntry.OriginName.Value;
            ReturnValue.OriginName.Key = cSCaseEntry.OriginName.Key;
            ReturnValue.OriginName.OptionListDefined = cSCaseEntry.OriginName.OptionListDefined;
            ReturnValue.OriginName.OptionListExclusive = cSCaseEntry.OriginName.OptionListExclusive;
            ReturnValue.OriginName.Mandatory = cSCaseEntry.OriginName.Mandatory;
            ReturnValue.OriginName.OptionListId = cSCaseEntry.OriginName.OptionListId;
            ReturnValue.OriginName.ResourceId = cSCaseEntry.OriginName.ResourceId;
            ReturnValue.OriginName.Modifiable = cSCaseEntry.OriginName.Modifiable;
            ReturnValue.OriginName.FieldLabel = cSCaseEntry.OriginName.FieldLabel;
            ReturnValue.OriginName.FieldName = cSCaseEntry.OriginName.FieldName;
            ReturnValue.OriginName.Tag = cSCaseEntry.OriginName.Tag;

            // QueueName is character-bound. Its FieldName and FieldLabel identify this name field
            // itself and are distinct from those of the numeric Queue field.
            ReturnValue.QueueName.MustBeUserOrGroupKey = cSCaseEntry.QueueName.MustBeUserOrGroupKey;
            ReturnValue.QueueName.MustBeUserKey = cSCaseEntry.QueueName.MustBeUserKey;
            ReturnValue.QueueName.MaximumCharacters = cSCaseEntry.QueueName.MaximumCharacters;
            ReturnValue.QueueName.MinimumCharacters = cSCaseEntry.QueueName.MinimumCharacters;
            ReturnValue.QueueName.Value = cSCaseEntry.QueueName.Value;
            ReturnValue.QueueName.Key = cSCaseEntry.QueueName.Key;
            ReturnValue.QueueName.OptionListDefined = cSCaseEntry.QueueName.OptionListDefined;
            ReturnValue.QueueName.OptionListExclusive = cSCaseEntry.QueueName.OptionListExclusive;
            ReturnValue.QueueName.Mandatory = cSCaseEntry.QueueName.Mandatory;
            ReturnValue.QueueName.OptionListId = cSCaseEntry.QueueName.OptionListId;
            ReturnValue.QueueName.ResourceId = cSCaseEntry.QueueName.ResourceId;
            ReturnValue.QueueName.Modifiable = cSCaseEntry.QueueName.Modifiable;
            ReturnValue.QueueName.FieldLabel = cSCaseEntry.QueueName.FieldLabel;
            ReturnValue.QueueName.FieldName = cSCaseEntry.QueueName.FieldName;
            ReturnValue.QueueName.Tag = cSCaseEntry.QueueName.Tag;

            // ProductName is copied in the character-bound shape from cSCaseEntry.ProductName,
            // with all fifteen of its properties listed explicitly.
            ReturnValue.ProductName.MustBeUserOrGroupKey = cSCaseEntry.ProductName.MustBeUserOrGroupKey;
            ReturnValue.ProductName.MustBeUserKey = cSCaseEntry.ProductName.MustBeUserKey;
            ReturnValue.ProductName.MaximumCharacters = cSCaseEntry.ProductName.MaximumCharacters;
            ReturnValue.ProductName.MinimumCharacters = cSCaseEntry.ProductName.MinimumCharacters;
            ReturnValue.ProductName.Value = cSCaseEntry.ProductName.Value;
            ReturnValue.ProductName.Key = cSCaseEntry.ProductName.Key;
            ReturnValue.ProductName.OptionListDefined = cSCaseEntry.ProductName.OptionListDefined;
            ReturnValue.ProductName.OptionListExclusive = cSCaseEntry.ProductName.OptionListExclusive;
            ReturnValue.ProductName.Mandatory = cSCaseEntry.ProductName.Mandatory;
            ReturnValue.ProductName.OptionListId = cSCaseEntry.ProductName.OptionListId;
            ReturnValue.ProductName.ResourceId = cSCaseEntry.ProductName.ResourceId;
            ReturnValue.ProductName.Modifiable = cSCaseEntry.ProductName.Modifiable;
            ReturnValue.ProductName.FieldLabel = cSCaseEntry.ProductName.FieldLabel;
            ReturnValue.ProductName.FieldName = cSCaseEntry.ProductName.FieldName;
            ReturnValue.ProductName.Tag = cSCaseEntry.ProductName.Tag;

            // CategoryName is character-bound and sits after ProductName in the copy. The order of
            // these name blocks has no effect on the result, since each writes a different
            // destination field object.
            ReturnValue.CategoryName.MustBeUserOrGroupKey = cSCaseEntry.CategoryName.MustBeUserOrGroupKey;
            ReturnValue.CategoryName.MustBeUserKey = cSCaseEntry.CategoryName.MustBeUserKey;
            ReturnValue.CategoryName.MaximumCharacters = cSCaseEntry.CategoryName.MaximumCharacters;
            ReturnValue.CategoryName.MinimumCharacters = cSCaseEntry.CategoryName.MinimumCharacters;
            ReturnValue.CategoryName.Value = cSCaseEntry.CategoryName.Value;
            ReturnValue.CategoryName.Key = cSCaseEntry.CategoryName.Key;
            ReturnValue.CategoryName.OptionListDefined = cSCaseEntry.CategoryName.OptionListDefined;
            ReturnValue.CategoryName.OptionListExclusive = cSCaseEntry.CategoryName.OptionListExclusive;
            ReturnValue.CategoryName.Mandatory = cSCaseEntry.CategoryName.Mandatory;
            ReturnValue.CategoryName.OptionListId = cSCaseEntry.CategoryName.OptionListId;
            ReturnValue.CategoryName.ResourceId = cSCaseEntry.CategoryName.ResourceId;
            ReturnValue.CategoryName.Modifiable = cSCaseEntry.CategoryName.Modifiable;
            ReturnValue.CategoryName.FieldLabel = cSCaseEntry.CategoryName.FieldLabel;
            ReturnValue.CategoryName.FieldName = cSCaseEntry.CategoryName.FieldName;
            ReturnValue.CategoryName.Tag = cSCaseEntry.CategoryName.Tag;

            // FeeTypeName is character-bound. Like every field in this method, it passes through
            // unchanged, with no formatting or localisation applied here.
            ReturnValue.FeeTypeName.MustBeUserOrGroupKey = cSCaseEntry.FeeTypeName.MustBeUserOrGroupKey;
            ReturnValue.FeeTypeName.MustBeUserKey = cSCaseEntry.FeeTypeName.MustBeUserKey;
            ReturnValue.FeeTypeName.MaximumCharacters = cSCaseEntry.FeeTypeName.MaximumCharacters;
            ReturnValue.FeeTypeName.MinimumCharacters = cSCaseEntry.FeeTypeName.MinimumCharacters;
            ReturnValue.FeeTypeName.Value = cSCaseEntry.FeeTypeName.Value;
            ReturnValue.FeeTypeName.Key = cSCaseEntry.FeeTypeName.Key;
            ReturnValue.FeeTypeName.OptionListDefined = cSCaseEntry.FeeTypeName.OptionListDefined;
            ReturnValue.FeeTypeName.OptionListExclusive = cSCaseEntry.FeeTypeName.OptionListExclusive;
            ReturnValue.FeeTypeName.Mandatory = cSCaseEntry.FeeTypeName.Mandatory;
            ReturnValue.FeeTypeName.OptionListId = cSCaseEntry.FeeTypeName.OptionListId;
            ReturnValue.FeeTypeName.ResourceId = cSCaseEntry.FeeTypeName.ResourceId;
            ReturnValue.FeeTypeName.Modifiable = cSCaseEntry.FeeTypeName.Modifiable;
            ReturnValue.FeeTypeName.FieldLabel = cSCaseEntry.FeeTypeName.FieldLabel;
            ReturnValue.FeeTypeName.FieldName = cSCaseEntry.FeeTypeName.FieldName;
            ReturnValue.FeeTypeName.Tag = cSCaseEntry.FeeTypeName.Tag;

            // ParentName is a field object in the character-bound shape, whereas ParentKey at the
            // end of the copy is a plain entry-level member assigned in one statement. The two are
            // independent copies from the source entry.
            ReturnValue.ParentName.MustBeUserOrGroupKey = cSCaseEntry.ParentName.MustBeUserOrGroupKey;
            ReturnValue.ParentName.MustBeUserKey = cSCaseEntry.ParentName.MustBeUserKey;
            ReturnValue.ParentName.MaximumCharacters = cSCaseEntry.ParentName.MaximumCharacters;
            ReturnValue.ParentName.MinimumCharacters = cSCaseEntry.ParentName.MinimumCharacters;
            ReturnValue.ParentName.Value = cSCaseEntry.ParentName.Value;
            ReturnValue.ParentName.Key = cSCaseEntry.ParentName.Key;
            ReturnValue.ParentName.OptionListDefined = cSCaseEntry.ParentName.OptionListDefined;
            ReturnValue.ParentName.OptionListExclusive = cSCaseEntry.ParentName.OptionListExclusive;
            ReturnValue.ParentName.Mandatory = cSCaseEntry.ParentName.Mandatory;
            ReturnValue.ParentName.OptionListId = cSCaseEntry.ParentName.OptionListId;
            ReturnValue.ParentName.ResourceId = cSCaseEntry.ParentName.ResourceId;
            ReturnValue.ParentName.Modifiable = cSCaseEntry.ParentName.Modifiable;
            ReturnValue.ParentName.FieldLabel = cSCaseEntry.ParentName.FieldLabel;
            ReturnValue.ParentName.FieldName = cSCaseEntry.ParentName.FieldName;
            ReturnValue.ParentName.Tag = cSCaseEntry.ParentName.Tag;

            // ContactName is character-bound and independent of ContactKey, which was copied near
            // the start. The caller gets both exactly as the source entry held them.
            ReturnValue.ContactName.MustBeUserOrGroupKey = cSCaseEntry.ContactName.MustBeUserOrGroupKey;
            ReturnValue.ContactName.MustBeUserKey = cSCaseEntry.ContactName.MustBeUserKey;
            ReturnValue.ContactName.MaximumCharacters = cSCaseEntry.ContactName.MaximumCharacters;
            ReturnValue.ContactName.MinimumCharacters = cSCaseEntry.ContactName.MinimumCharacters;
            ReturnValue.ContactName.Value = cSCaseEntry.ContactName.Value;
            ReturnValue.ContactName.Key = cSCaseEntry.ContactName.Key;
            ReturnValue.ContactName.OptionListDefined = cSCaseEntry.ContactName.OptionListDefined;
            ReturnValue.ContactName.OptionListExclusive = cSCaseEntry.ContactName.OptionListExclusive;
            ReturnValue.ContactName.Mandatory = cSCaseEntry.ContactName.Mandatory;
            ReturnValue.ContactName.OptionListId = cSCaseEntry.ContactName.OptionListId;
            ReturnValue.ContactName.ResourceId = cSCaseEntry.ContactName.ResourceId;
            ReturnValue.ContactName.Modifiable = cSCaseEntry.ContactName.Modifiable;
            ReturnValue.ContactName.FieldLabel = cSCaseEntry.ContactName.FieldLabel;
            ReturnValue.ContactName.FieldName = cSCaseEntry.ContactName.FieldName;
            ReturnValue.ContactName.Tag = cSCaseEntry.ContactName.Tag;

            // SolutionName is the third solution-related field, after SolutionId and
            // SolutionNumber. All three travel without a consistency check between them.
            ReturnValue.SolutionName.MustBeUserOrGroupKey = cSCaseEntry.SolutionName.MustBeUserOrGroupKey;
            ReturnValue.SolutionName.MustBeUserKey = cSCaseEntry.SolutionName.MustBeUserKey;
            ReturnValue.SolutionName.MaximumCharacters = cSCaseEntry.SolutionName.MaximumCharacters;
            ReturnValue.SolutionName.MinimumCharacters = cSCaseEntry.SolutionName.MinimumCharacters;
            ReturnValue.SolutionName.Value = cSCaseEntry.SolutionName.Value;
            ReturnValue.SolutionName.Key = cSCaseEntry.SolutionName.Key;
            ReturnValue.SolutionName.OptionListDefined = cSCaseEntry.SolutionName.OptionListDefined;
            ReturnValue.SolutionName.OptionListExclusive = cSCaseEntry.SolutionName.OptionListExclusive;
            ReturnValue.SolutionName.Mandatory = cSCaseEntry.SolutionName.Mandatory;
            ReturnValue.SolutionName.OptionListId = cSCaseEntry.SolutionName.OptionListId;
            ReturnValue.SolutionName.ResourceId = cSCaseEntry.SolutionName.ResourceId;
            ReturnValue.SolutionName.Modifiable = cSCaseEntry.SolutionName.Modifiable;
            ReturnValue.SolutionName.FieldLabel = cSCaseEntry.SolutionName.FieldLabel;
            ReturnValue.SolutionName.FieldName = cSCaseEntry.SolutionName.FieldName;
            ReturnValue.SolutionName.Tag = cSCaseEntry.SolutionName.Tag;

            // CaseAge is string-shaped, with MustBe flags and character bounds, while
            // CaseAgeMinutes just below is numeric-range shaped. Both are copied as stored; no age
            // is computed in this method.
            ReturnValue.CaseAge.MustBeUserOrGroupKey = cSCaseEntry.CaseAge.MustBeUserOrGroupKey;
            ReturnValue.CaseAge.MustBeUserKey = cSCaseEntry.CaseAge.MustBeUserKey;
            ReturnValue.CaseAge.MaximumCharacters = cSCaseEntry.CaseAge.MaximumCharacters;
            ReturnValue.CaseAge.MinimumCharacters = cSCaseEntry.CaseAge.MinimumCharacters;
            ReturnValue.CaseAge.Value = cSCaseEntry.CaseAge.Value;
            ReturnValue.CaseAge.Key = cSCaseEntry.CaseAge.Key;
            ReturnValue.CaseAge.OptionListDefined = cSCaseEntry.CaseAge.OptionListDefined;
            ReturnValue.CaseAge.OptionListExclusive = cSCaseEntry.CaseAge.OptionListExclusive;
            ReturnValue.CaseAge.Mandatory = cSCaseEntry.CaseAge.Mandatory;
            ReturnValue.CaseAge.OptionListId = cSCaseEntry.CaseAge.OptionListId;
            ReturnValue.CaseAge.ResourceId = cSCaseEntry.CaseAge.ResourceId;
            ReturnValue.CaseAge.Modifiable = cSCaseEntry.CaseAge.Modifiable;
            ReturnValue.CaseAge.FieldLabel = cSCaseEntry.CaseAge.FieldLabel;
            ReturnValue.CaseAge.FieldName = cSCaseEntry.CaseAge.FieldName;
            ReturnValue.CaseAge.Tag = cSCaseEntry.CaseAge.Tag;

            // CaseAgeMinutes carries Value with MaximumValue and MinimumValue. It is not derived
            // from CaseAge or from CreationDate here, so any disagreement between them comes from
            // the source entry.
            ReturnValue.CaseAgeMinutes.Value = cSCaseEntry.CaseAgeMinutes.Value;
            ReturnValue.CaseAgeMinutes.MaximumValue = cSCaseEntry.CaseAgeMinutes.MaximumValue;
            ReturnValue.CaseAgeMinutes.MinimumValue = cSCaseEntry.CaseAgeMinutes.MinimumValue;
            ReturnValue.CaseAgeMinutes.Key = cSCaseEntry.CaseAgeMinutes.Key;
            ReturnValue.CaseAgeMinutes.OptionListDefined = cSCaseEntry.CaseAgeMinutes.OptionListDefined;
            ReturnValue.CaseAgeMinutes.OptionListExclusive = cSCaseEntry.CaseAgeMinutes.OptionListExclusive;
            ReturnValue.CaseAgeMinutes.Mandatory = cSCaseEntry.CaseAgeMinutes.Mandatory;
            ReturnValue.CaseAgeMinutes.OptionListId = cSCaseEntry.CaseAgeMinutes.OptionListId;
            ReturnValue.CaseAgeMinutes.ResourceId = cSCaseEntry.CaseAgeMinutes.ResourceId;
            ReturnValue.CaseAgeMinutes.Modifiable = cSCaseEntry.CaseAgeMinutes.Modifiable;
            ReturnValue.CaseAgeMinutes.FieldLabel = cSCaseEntry.CaseAgeMinutes.FieldLabel;
            ReturnValue.CaseAgeMinutes.FieldName = cSCaseEntry.CaseAgeMinutes.FieldName;
            ReturnValue.CaseAgeMinutes.Tag = cSCaseEntry.CaseAgeMinutes.Tag;

            // ElapsedTime is string-shaped and pairs with the numeric ElapsedMinutes below. Each
            // is taken from its own source field object, with no conversion in either direction.
            ReturnValue.ElapsedTime.MustBeUserOrGroupKey = cSCaseEntry.ElapsedTime.MustBeUserOrGroupKey;
            ReturnValue.ElapsedTime.MustBeUserKey = cSCaseEntry.ElapsedTime.MustBeUserKey;
            ReturnValue.ElapsedTime.MaximumCharacters = cSCaseEntry.ElapsedTime.MaximumCharacters;
            ReturnValue.ElapsedTime.MinimumCharacters = cSCaseEntry.ElapsedTime.MinimumCharacters;
            ReturnValue.ElapsedTime.Value = cSCaseEntry.ElapsedTime.Value;
            ReturnValue.ElapsedTime.Key = cSCaseEntry.ElapsedTime.Key;
            ReturnValue.ElapsedTime.OptionListDefined = cSCaseEntry.ElapsedTime.OptionListDefined;
            ReturnValue.ElapsedTime.OptionListExclusive = cSCaseEntry.ElapsedTime.OptionListExclusive;
            ReturnValue.ElapsedTime.Mandatory = cSCaseEntry.ElapsedTime.Mandatory;
            ReturnValue.ElapsedTime.OptionListId = cSCaseEntry.ElapsedTime.OptionListId;
            ReturnValue.ElapsedTime.ResourceId = cSCaseEntry.ElapsedTime.ResourceId;
            ReturnValue.ElapsedTime.Modifiable = cSCaseEntry.ElapsedTime.Modifiable;
            ReturnValue.ElapsedTime.FieldLabel = cSCaseEntry.ElapsedTime.FieldLabel;
            ReturnValue.ElapsedTime.FieldName = cSCaseEntry.ElapsedTime.FieldName;
            ReturnValue.ElapsedTime.Tag = cSCaseEntry.ElapsedTime.Tag;

            // ElapsedMinutes is numeric-range shaped. It is the last numeric field in the copy and
            // follows the same member order as RecordId near the start.
            ReturnValue.ElapsedMinutes.Value = cSCaseEntry.ElapsedMinutes.Value;
            ReturnValue.ElapsedMinutes.MaximumValue = cSCaseEntry.ElapsedMinutes.MaximumValue;
            ReturnValue.ElapsedMinutes.MinimumValue = cSCaseEntry.ElapsedMinutes.MinimumValue;
            ReturnValue.ElapsedMinutes.Key = cSCaseEntry.ElapsedMinutes.Key;
            ReturnValue.ElapsedMinutes.OptionListDefined = cSCaseEntry.ElapsedMinutes.OptionListDefined;
            ReturnValue.ElapsedMinutes.OptionListExclusive = cSCaseEntry.ElapsedMinutes.OptionListExclusive;
            ReturnValue.ElapsedMinutes.Mandatory = cSCaseEntry.ElapsedMinutes.Mandatory;
            ReturnValue.ElapsedMinutes.OptionListId = cSCaseEntry.ElapsedMinutes.OptionListId;
            ReturnValue.ElapsedMinutes.ResourceId = cSCaseEntry.ElapsedMinutes.ResourceId;
            ReturnValue.ElapsedMinutes.Modifiable = cSCaseEntry.ElapsedMinutes.Modifiable;
            ReturnValue.ElapsedMinutes.FieldLabel = cSCaseEntry.ElapsedMinutes.FieldLabel;
            ReturnValue.ElapsedMinutes.FieldName = cSCaseEntry.ElapsedMinutes.FieldName;
            ReturnValue.ElapsedMinutes.Tag = cSCaseEntry.ElapsedMinutes.Tag;

            // PriorityName is character-bound. It is taken from cSCaseEntry.PriorityName, not
            // looked up from the numeric Priority copied earlier.
            ReturnValue.PriorityName.MustBeUserOrGroupKey = cSCaseEntry.PriorityName.MustBeUserOrGroupKey;
            ReturnValue.PriorityName.MustBeUserKey = cSCaseEntry.PriorityName.MustBeUserKey;
            ReturnValue.PriorityName.MaximumCharacters = cSCaseEntry.PriorityName.MaximumCharacters;
            ReturnValue.PriorityName.MinimumCharacters = cSCaseEntry.PriorityName.MinimumCharacters;
            ReturnValue.PriorityName.Value = cSCaseEntry.PriorityName.Value;
            ReturnValue.PriorityName.Key = cSCaseEntry.PriorityName.Key;
            ReturnValue.PriorityName.OptionListDefined = cSCaseEntry.PriorityName.OptionListDefined;
            ReturnValue.PriorityName.OptionListExclusive = cSCaseEntry.PriorityName.OptionListExclusive;
            ReturnValue.PriorityName.Mandatory = cSCaseEntry.PriorityName.Mandatory;
            ReturnValue.PriorityName.OptionListId = cSCaseEntry.PriorityName.OptionListId;
            ReturnValue.PriorityName.ResourceId = cSCaseEntry.PriorityName.ResourceId;
            ReturnValue.PriorityName.Modifiable = cSCaseEntry.PriorityName.Modifiable;
            ReturnValue.PriorityName.FieldLabel = cSCaseEntry.PriorityName.FieldLabel;
            ReturnValue.PriorityName.FieldName = cSCaseEntry.PriorityName.FieldName;
            ReturnValue.PriorityName.Tag = cSCaseEntry.PriorityName.Tag;

            // SeverityName is character-bound and is copied independently of Severity, with its
            // own MustBe flags, length bounds and shared members.
            ReturnValue.SeverityName.MustBeUserOrGroupKey = cSCaseEntry.SeverityName.MustBeUserOrGroupKey;
            ReturnValue.SeverityName.MustBeUserKey = cSCaseEntry.SeverityName.MustBeUserKey;
            ReturnValue.SeverityName.MaximumCharacters = cSCaseEntry.SeverityName.MaximumCharacters;
            ReturnValue.SeverityName.MinimumCharacters = cSCaseEntry.SeverityName.MinimumCharacters;
            ReturnValue.SeverityName.Value = cSCaseEntry.SeverityName.Value;
            ReturnValue.SeverityName.Key = cSCaseEntry.SeverityName.Key;
            ReturnValue.SeverityName.OptionListDefined = cSCaseEntry.SeverityName.OptionListDefined;
            ReturnValue.SeverityName.OptionListExclusive = cSCaseEntry.SeverityName.OptionListExclusive;
            ReturnValue.SeverityName.Mandatory = cSCaseEntry.SeverityName.Mandatory;
            ReturnValue.SeverityName.OptionListId = cSCaseEntry.SeverityName.OptionListId;
            ReturnValue.SeverityName.ResourceId = cSCaseEntry.SeverityName.ResourceId;
            ReturnValue.SeverityName.Modifiable = cSCaseEntry.SeverityName.Modifiable;
            ReturnValue.SeverityName.FieldLabel = cSCaseEntry.SeverityName.FieldLabel;
            ReturnValue.SeverityName.FieldName = cSCaseEntry.SeverityName.FieldName;
            ReturnValue.SeverityName.Tag = cSCaseEntry.SeverityName.Tag;

            // StatusName is the last field object copied. Once it is done, only the three
            // entry-level members below remain, so an MxException raised after this point would
            // still leave ReturnValue nearly complete.
            ReturnValue.StatusName.MustBeUserOrGroupKey = cSCaseEntry.StatusName.MustBeUserOrGroupKey;
            ReturnValue.StatusName.MustBeUserKey = cSCaseEntry.StatusName.MustBeUserKey;
            ReturnValue.StatusName.MaximumCharacters = cSCaseEntry.StatusName.MaximumCharacters;
            ReturnValue.StatusName.MinimumCharacters = cSCaseEntry.StatusName.MinimumCharacters;
            ReturnValue.StatusName.Value = cSCaseEntry.StatusName.Value;
            ReturnValue.StatusName.Key = cSCaseEntry.StatusName.Key;
            ReturnValue.StatusName.OptionListDefined = cSCaseEntry.StatusName.OptionListDefined;
            ReturnValue.StatusName.OptionListExclusive = cSCaseEntry.StatusName.OptionListExclusive;
            ReturnValue.StatusName.Mandatory = cSCaseEntry.StatusName.Mandatory;
            ReturnValue.StatusName.OptionListId = cSCaseEntry.StatusName.OptionListId;
            ReturnValue.StatusName.ResourceId = cSCaseEntry.StatusName.ResourceId;
            ReturnValue.StatusName.Modifiable = cSCaseEntry.StatusName.Modifiable;
            ReturnValue.StatusName.FieldLabel = cSCaseEntry.StatusName.FieldLabel;
            ReturnValue.StatusName.FieldName = cSCaseEntry.StatusName.FieldName;
            ReturnValue.StatusName.Tag = cSCaseEntry.StatusName.Tag;

            // DataMachineName is copied directly onto the entry rather than through a field
            // object. It therefore carries none of the metadata members the fields above have.
            ReturnValue.DataMachineName = cSCaseEntry.DataMachineName;
            // ParentKey is an entry-level member assigned in a single statement. The field object
            // ParentName copied earlier is separate, and nothing here keeps the two aligned.
            ReturnValue.ParentKey = cSCaseEntry.ParentKey;
            // The entry-level Key is copied last. It is distinct from the Key property inside each
            // field object, which was copied within that field's own group.
            ReturnValue.Key = cSCaseEntry.Key;
        }
        catch (MxException mxExc)
        {
            // Only an MxException reaches this handler, and this assignment is the only way the
            // method can return false.
            success = false;
            // A new ErrorMessage is created only here, so errMsg is non-null exactly when the
            // method returns false. If the exception came from one of the three data-layer calls,
            // ReturnValue still holds the caller's object, because the new entry had not been
            // created yet.
            errMsg = new ErrorMessage();
            // The exception's ErrorDetail goes to Detail; the next line maps its ErrorMessage
            // property to Message. Keep these two property pairs aligned when changing the error
            // type.
            errMsg.Detail = mxExc.ErrorDetail;
            errMsg.Message = mxExc.ErrorMessage;
        }

        // Returns true when the whole copy finished, or false after the handler above ran; callers
        // should read errMsg only in the false case.
        return success;
    }
}
