/*
 * Builds a fresh, unsaved UdfSetup for a web-service caller. It constructs a
 * Valraria.Data.UdfSetup, then copies its values member by member into the UdfSetup sent back
 * through an out parameter. Control runs straight through one try block: create the source, create
 * the target, copy each field-descriptor group in turn, then copy the flat flags and the key.
 * Nothing is read from the request and no state is kept between calls, so each call starts from
 * whatever the source constructor sets. Success is reported three ways at once: a true return, a
 * filled NewUdfSetup and a null errMsg. A caught MxException changes all three.
 */
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// [WebMethod] publishes this on the ASMX service, and the bool return and both out parameters
    /// travel back to the caller in one response. Clients read NewUdfSetup and errMsg from the
    /// reply rather than passing anything in, and should check the bool before trusting
    /// NewUdfSetup.
    /// </summary>
    [WebMethod]
    public bool CreateNewUdfSetup (out UdfSetup NewUdfSetup, out ErrorMessage errMsg)
    {
        // Starts as true; only the MxException handler below sets it to false, so any run that
        // finishes the try block returns true.
        bool successful = true;
        // Out parameters must be assigned on every path before the method returns. Setting both to
        // null here covers the case where the first constructor in the try block throws before
        // either gets a real value.
        NewUdfSetup = null;
        errMsg = null;
        // Only MxException is caught below. Any other exception leaves the method unhandled, and
        // the caller gets no bool at all. One example is a NullReferenceException, raised if a
        // constructor left a group such as Name null.
        try {
            // Source of every copied value below except the date pattern. It is a local, so
            // nothing it holds outlives the call.
            Valraria.Data.UdfSetup  maxNewUdfSetup;
            maxNewUdfSetup = new Valraria.Data.UdfSetup ();
            // Assigned to the out parameter before copying starts, so an MxException thrown
            // partway through returns false together with a partly filled object rather than null.
            // Example: a failure while copying Owner leaves Name through RequestedBy copied and
            // the later groups as the UdfSetup constructor left them.
            NewUdfSetup = new UdfSetup ();
            // The text-style groups are Name, AlternateSortValue, Creator, RequestedBy, Owner,
            // ReadAccess and ParentFolder. Each copies the same fifteen properties in the same
            // order: the two user-key flags, the character limits, value and key, the option-list
            // settings, the mandatory and modifiable flags, then resource id, label, field name
            // and tag. Because the copy is written out per group, a new property needs a line in
            // every group.
            NewUdfSetup.Name.MustBeUserOrGroupKey = maxNewUdfSetup.Name.MustBeUserOrGroupKey;
            NewUdfSetup.Name.MustBeUserKey = maxNewUdfSetup.Name.MustBeUserKey;
            NewUdfSetup.Name.MaximumCharacters = maxNewUdfSetup.Name.MaximumCharacters;
            // Minimum and maximum are copied as a pair, so the target keeps exactly the range the
            // source was given.
            NewUdfSetup.Name.MinimumCharacters = maxNewUdfSetup.Name.MinimumCharacters;
            NewUdfSetup.Name.Value = maxNewUdfSetup.Name.Value;
            NewUdfSetup.Name.Key = maxNewUdfSetup.Name.Key;
            NewUdfSetup.Name.OptionListDefined = maxNewUdfSetup.Name.OptionListDefined;
            NewUdfSetup.Name.OptionListExclusive = maxNewUdfSetup.Name.OptionListExclusive;
            NewUdfSetup.Name.Mandatory = maxNewUdfSetup.Name.Mandatory;
            NewUdfSetup.Name.OptionListId = maxNewUdfSetup.Name.OptionListId;
            NewUdfSetup.Name.ResourceId = maxNewUdfSetup.Name.ResourceId;
            NewUdfSetup.Name.Modifiable = maxNewUdfSetup.Name.Modifiable;
            NewUdfSetup.Name.FieldLabel = maxNewUdfSetup.Name.FieldLabel;
            NewUdfSetup.Name.FieldName = maxNewUdfSetup.Name.FieldName;
            NewUdfSetup.Name.Tag = maxNewUdfSetup.Name.Tag;
            // AlternateSortValue repeats Name's fifteen-property pattern line for line. A property
            // missed in one group would simply keep its constructor value, with no error raised.
            NewUdfSetup.AlternateSortValue.MustBeUserOrGroupKey = maxNewUdfSetup.AlternateSortValue.MustBeUserOrGroupKey;
            NewUdfSetup.AlternateSortValue.MustBeUserKey = maxNewUdfSetup.AlternateSortValue.MustBeUserKey;
            NewUdfSetup.AlternateSortValue.MaximumCharacters = maxNewUdfSetup.AlternateSortValue.MaximumCharacters;
            NewUdfSetup.AlternateSortValue.MinimumCharacters = maxNewUdfSetup.AlternateSortValue.MinimumCharacters;
            NewUdfSetup.AlternateSortValue.Value = maxNewUdfSetup.AlternateSortValue.Value;
            NewUdfSetup.AlternateSortValue.Key = maxNewUdfSetup.AlternateSortValue.Key;
            NewUdfSetup.AlternateSortValue.OptionListDefined = maxNewUdfSetup.AlternateSortValue.OptionListDefined;
            NewUdfSetup.AlternateSortValue.OptionListExclusive = maxNewUdfSetup.AlternateSortValue.OptionListExclusive;
            NewUdfSetup.AlternateSortValue.Mandatory = maxNewUdfSetup.AlternateSortValue.Mandatory;
            NewUdfSetup.AlternateSortValue.OptionListId = maxNewUdfSetup.AlternateSortValue.OptionListId;
            NewUdfSetup.AlternateSortValue.ResourceId = maxNewUdfSetup.AlternateSortValue.ResourceId;
            NewUdfSetup.AlternateSortValue.Modifiable = maxNewUdfSetup.AlternateSortValue.Modifiable;
            NewUdfSetup.AlternateSortValue.FieldLabel = maxNewUdfSetup.AlternateSortValue.FieldLabel;
            NewUdfSetup.AlternateSortValue.FieldName = maxNewUdfSetup.AlternateSortValue.FieldName;
            NewUdfSetup.AlternateSortValue.Tag = maxNewUdfSetup.AlternateSortValue.Tag;
            // CreationDate is a date-time group. It drops the character limits and user-key flags
            // and instead copies NullPossible, TimeValue and DateValue. It then shares the eleven
            // option-list, flag and label properties used by every group.
            NewUdfSetup.CreationDate.NullPossible = maxNewUdfSetup.CreationDate.NullPossible;
            NewUdfSetup.CreationDate.TimeValue = maxNewUdfSetup.CreationDate.TimeValue;
            NewUdfSetup.CreationDate.DateValue = maxNewUdfSetup.CreationDate.DateValue;
            NewUdfSetup.CreationDate.Value = maxNewUdfSetup.CreationDate.Value;
            // The one value in the method not read from maxNewUdfSetup. The pattern comes from a
            // static member of Valraria.Data.MxDateTime, so it follows that class-level setting
            // rather than the source instance.
            NewUdfSetup.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewUdfSetup.CreationDate.Key = maxNewUdfSetup.CreationDate.Key;
            NewUdfSetup.CreationDate.OptionListDefined = maxNewUdfSetup.CreationDate.OptionListDefined;
            NewUdfSetup.CreationDate.OptionListExclusive = maxNewUdfSetup.CreationDate.OptionListExclusive;
            NewUdfSetup.CreationDate.Mandatory = maxNewUdfSetup.CreationDate.Mandatory;
            NewUdfSetup.CreationDate.OptionListId = maxNewUdfSetup.CreationDate.OptionListId;
            NewUdfSetup.CreationDate.ResourceId = maxNewUdfSetup.CreationDate.ResourceId;
            NewUdfSetup.CreationDate.Modifiable = maxNewUdfSetup.CreationDate.Modifiable;
            NewUdfSetup.CreationDate.FieldLabel = maxNewUdfSetup.CreationDate.FieldLabel;
            NewUdfSetup.CreationDate.FieldName = maxNewUdfSetup.CreationDate.FieldName;
            NewUdfSetup.CreationDate.Tag = maxNewUdfSetup.CreationDate.Tag;
            // Creator follows the fifteen-property text pattern. MustBeUserOrGroupKey and
            // MustBeUserKey are carried over as flags only; nothing here checks Value against
            // them.
            NewUdfSetup.Creator.MustBeUserOrGroupKey = maxNewUdfSetup.Creator.MustBeUserOrGroupKey;
            NewUdfSetup.Creator.MustBeUserKey = maxNewUdfSetup.Creator.MustBeUserKey;
            NewUdfSetup.Creator.MaximumCharacters = maxNewUdfSetup.Creator.MaximumCharacters;
            NewUdfSetup.Creator.MinimumCharacters = maxNewUdfSetup.Creator.MinimumCharacters;
            NewUdfSetup.Creator.Value = maxNewUdfSetup.Creator.Value;
            NewUdfSetup.Creator.Key = maxNewUdfSetup.Creator.Key;
            NewUdfSetup.Creator.OptionListDefined = maxNewUdfSetup.Creator.OptionListDefined;
            NewUdfSetup.Creator.OptionListExclusive = maxNewUdfSetup.Creator.OptionListExclusive;
            NewUdfSetup.Creator.Mandatory = maxNewUdfSetup.Creator.Mandatory;
            NewUdfSetup.Creator.OptionListId = maxNewUdfSetup.Creator.OptionListId;
            NewUdfSetup.Creator.ResourceId = maxNewUdfSetup.Creator.ResourceId;
            NewUdfSetup.Creator.Modifiable = maxNewUdfSetup.Creator.Modifiable;
            NewUdfSetup.Creator.FieldLabel = maxNewUdfSetup.Creator.FieldLabel;
            NewUdfSetup.Creator.FieldName = maxNewUdfSetup.Creator.FieldName;
            NewUdfSetup.Creator.Tag = maxNewUdfSetup.Creator.Tag;
            // RequestedBy uses the same fifteen-property shape as Creator, in the same order.
            NewUdfSetup.RequestedBy.MustBeUserOrGroupKey = maxNewUdfSetup.RequestedBy.MustBeUserOrGroupKey;
            NewUdfSetup.RequestedBy.MustBeUserKey = maxNewUdfSetup.RequestedBy.MustBeUserKey;
            NewUdfSetup.RequestedBy.MaximumCharacters = maxNewUdfSetup.RequestedBy.MaximumCharacters;
            NewUdfSetup.RequestedBy.MinimumCharacters = maxNewUdfSetup.RequestedBy.MinimumCharacters;
            NewUdfSetup.RequestedBy.Value = maxNewUdfSetup.RequestedBy.Value;
            NewUdfSetup.RequestedBy.Key = maxNewUdfSetup.RequestedBy.Key;
            NewUdfSetup.RequestedBy.OptionListDefined = maxNewUdfSetup.RequestedBy.OptionListDefined;
            NewUdfSetup.RequestedBy.OptionListExclusive = maxNewUdfSetup.RequestedBy.OptionListExclusive;
            NewUdfSetup.RequestedBy.Mandatory = maxNewUdfSetup.RequestedBy.Mandatory;
            NewUdfSetup.RequestedBy.OptionListId = maxNewUdfSetup.RequestedBy.OptionListId;
            NewUdfSetup.RequestedBy.ResourceId = maxNewUdfSetup.RequestedBy.ResourceId;
            NewUdfSetup.RequestedBy.Modifiable = maxNewUdfSetup.RequestedBy.Modifiable;
            NewUdfSetup.RequestedBy.FieldLabel = maxNewUdfSetup.RequestedBy.FieldLabel;
            NewUdfSetup.RequestedBy.FieldName = maxNewUdfSetup.RequestedBy.FieldName;
            NewUdfSetup.RequestedBy.Tag = maxNewUdfSetup.RequestedBy.Tag;
            // Owner uses the same fifteen-property shape; its user-key flags are copied, not
            // applied.
            NewUdfSetup.Owner.MustBeUserOrGroupKey = maxNewUdfSetup.Owner.MustBeUserOrGroupKey;
            NewUdfSetup.Owner.MustBeUserKey = maxNewUdfSetup.Owner.MustBeUserKey;
            NewUdfSetup.Owner.MaximumCharacters = maxNewUdfSetup.Owner.MaximumCharacters;
            NewUdfSetup.Owner.MinimumCharacters = maxNewUdfSetup.Owner.MinimumCharacters;
            NewUdfSetup.Owner.Value = maxNewUdfSetup.Owner.Value;
            NewUdfSetup.Owner.Key = maxNewUdfSetup.Owner.Key;
            NewUdfSetup.Owner.OptionListDefined = maxNewUdfSetup.Owner.OptionListDefined;
            NewUdfSetup.Owner.OptionListExclusive = maxNewUdfSetup.Owner.OptionListExclusive;
            NewUdfSetup.Owner.Mandatory = maxNewUdfSetup.Owner.Mandatory;
            NewUdfSetup.Owner.OptionListId = maxNewUdfSetup.Owner.OptionListId;
            NewUdfSetup.Owner.ResourceId = maxNewUdfSetup.Owner.ResourceId;
            NewUdfSetup.Owner.Modifiable = maxNewUdfSetup.Owner.Modifiable;
            NewUdfSetup.Owner.FieldLabel = maxNewUdfSetup.Owner.FieldLabel;
            NewUdfSetup.Owner.FieldName = maxNewUdfSetup.Owner.FieldName;
            NewUdfSetup.Owner.Tag = maxNewUdfSetup.Owner.Tag;
            // ReadAccess is the last of the consecutive text-style groups before the shorter ones
            // begin.
            NewUdfSetup.ReadAccess.MustBeUserOrGroupKey = maxNewUdfSetup.ReadAccess.MustBeUserOrGroupKey;
            NewUdfSetup.ReadAccess.MustBeUserKey = maxNewUdfSetup.ReadAccess.MustBeUserKey;
            NewUdfSetup.ReadAccess.MaximumCharacters = maxNewUdfSetup.ReadAccess.MaximumCharacters;
            NewUdfSetup.ReadAccess.MinimumCharacters = maxNewUdfSetup.ReadAccess.MinimumCharacters;
            NewUdfSetup.ReadAccess.Value = maxNewUdfSetup.ReadAccess.Value;
            NewUdfSetup.ReadAccess.Key = maxNewUdfSetup.ReadAccess.Key;
            NewUdfSetup.ReadAccess.OptionListDefined = maxNewUdfSetup.ReadAccess.OptionListDefined;
            NewUdfSetup.ReadAccess.OptionListExclusive = maxNewUdfSetup.ReadAccess.OptionListExclusive;
            NewUdfSetup.ReadAccess.Mandatory = maxNewUdfSetup.ReadAccess.Mandatory;
            NewUdfSetup.ReadAccess.OptionListId = maxNewUdfSetup.ReadAccess.OptionListId;
            NewUdfSetup.ReadAccess.ResourceId = maxNewUdfSetup.ReadAccess.ResourceId;
            NewUdfSetup.ReadAccess.Modifiable = maxNewUdfSetup.ReadAccess.Modifiable;
            NewUdfSetup.ReadAccess.FieldLabel = maxNewUdfSetup.ReadAccess.FieldLabel;
            NewUdfSetup.ReadAccess.FieldName = maxNewUdfSetup.ReadAccess.FieldName;
            NewUdfSetup.ReadAccess.Tag = maxNewUdfSetup.ReadAccess.Tag;
            // Mandatory, Inactive, Company, Individual and Contact copy only the eleven shared
            // properties, with no character limits or user-key flags. The group named Mandatory
            // has its own Mandatory property, so NewUdfSetup.Mandatory.Mandatory is that
            // descriptor's flag, not the group.
            NewUdfSetup.Mandatory.Value = maxNewUdfSetup.Mandatory.Value;
            NewUdfSetup.Mandatory.Key = maxNewUdfSetup.Mandatory.Key;
            NewUdfSetup.Mandatory.OptionListDefined = maxNewUdfSetup.Mandatory.OptionListDefined;
            NewUdfSetup.Mandatory.OptionListExclusive = maxNewUdfSetup.Mandatory.OptionListExclusive;
            NewUdfSetup.Mandatory.Mandatory = maxNewUdfSetup.Mandatory.Mandatory;
            NewUdfSetup.Mandatory.OptionListId = maxNewUdfSetup.Mandatory.OptionListId;
            NewUdfSetup.Mandatory.ResourceId = maxNewUdfSetup.Mandatory.ResourceId;
            NewUdfSetup.Mandatory.Modifiable = maxNewUdfSetup.Mandatory.Modifiable;
            NewUdfSetup.Mandatory.FieldLabel = maxNewUdfSetup.Mandatory.FieldLabel;
            NewUdfSetup.Mandatory.FieldName = maxNewUdfSetup.Mandatory.FieldName;
            NewUdfSetup.Mandatory.Tag = maxNewUdfSetup.Mandatory.Tag;
            // Inactive copies the same eleven properties as Mandatory, starting from Value.
            NewUdfSetup.Inactive.Value = maxNewUdfSetup.Inactive.Value;
            NewUdfSetup.Inactive.Key = maxNewUdfSetup.Inactive.Key;
            NewUdfSetup.Inactive.OptionListDefined = maxNewUdfSetup.Inactive.OptionListDefined;
            NewUdfSetup.Inactive.OptionListExclusive = maxNewUdfSetup.Inactive.OptionListExclusive;
            NewUdfSetup.Inactive.Mandatory = maxNewUdfSetup.Inactive.Mandatory;
            NewUdfSetup.Inactive.OptionListId = maxNewUdfSetup.Inactive.OptionListId;
            NewUdfSetup.Inactive.ResourceId = maxNewUdfSetup.Inactive.ResourceId;
            NewUdfSetup.Inactive.Modifiable = maxNewUdfSetup.Inactive.Modifiable;
            NewUdfSetup.Inactive.FieldLabel = maxNewUdfSetup.Inactive.FieldLabel;
            NewUdfSetup.Inactive.FieldName = maxNewUdfSetup.Inactive.FieldName;
            NewUdfSetup.Inactive.Tag = maxNewUdfSetup.Inactive.Tag;
            // ParentFolder returns to the full fifteen-property pattern used by Name.
            NewUdfSetup.ParentFolder.MustBeUserOrGroupKey = maxNewUdfSetup.ParentFolder.MustBeUserOrGroupKey;
            NewUdfSetup.ParentFolder.MustBeUserKey = maxNewUdfSetup.ParentFolder.MustBeUserKey;
            NewUdfSetup.ParentFolder.MaximumCharacters = maxNewUdfSetup.ParentFolder.MaximumCharacters;
            NewUdfSetup.ParentFolder.MinimumCharacters = maxNewUdfSetup.ParentFolder.MinimumCharacters;
            NewUdfSetup.ParentFolder.Value = maxNewUdfSetup.ParentFolder.Value;
            NewUdfSetup.ParentFolder.Key = maxNewUdfSetup.ParentFolder.Key;
            NewUdfSetup.ParentFolder.OptionListDefined = maxNewUdfSetup.ParentFolder.OptionListDefined;
            NewUdfSetup.ParentFolder.OptionListExclusive = maxNewUdfSetup.ParentFolder.OptionListExclusive;
            NewUdfSetup.ParentFolder.Mandatory = maxNewUdfSetup.ParentFolder.Mandatory;
            NewUdfSetup.ParentFolder.OptionListId = maxNewUdfSetup.ParentFolder.OptionListId;
            NewUdfSetup.ParentFolder.ResourceId = maxNewUdfSetup.ParentFolder.ResourceId;
            NewUdfSetup.ParentFolder.Modifiable = maxNewUdfSetup.ParentFolder.Modifiable;
            NewUdfSetup.ParentFolder.FieldLabel = maxNewUdfSetup.ParentFolder.FieldLabel;
            NewUdfSetup.ParentFolder.FieldName = maxNewUdfSetup.ParentFolder.FieldName;
            NewUdfSetup.ParentFolder.Tag = maxNewUdfSetup.ParentFolder.Tag;
            // Company, Individual and Contact each use the eleven-property shape, in the same
            // order as Mandatory and Inactive.
            NewUdfSetup.Company.Value = maxNewUdfSetup.Company.Value;
            NewUdfSetup.Company.Key = maxNewUdfSetup.Company.Key;
            NewUdfSetup.Company.OptionListDefined = maxNewUdfSetup.Company.OptionListDefined;
            NewUdfSetup.Company.OptionListExclusive = maxNewUdfSetup.Company.OptionListExclusive;
            NewUdfSetup.Company.Mandatory = maxNewUdfSetup.Company.Mandatory;
            NewUdfSetup.Company.OptionListId = maxNewUdfSetup.Company.OptionListId;
            NewUdfSetup.Company.ResourceId = maxNewUdfSetup.Company.ResourceId;
            NewUdfSetup.Company.Modifiable = maxNewUdfSetup.Company.Modifiable;
            NewUdfSetup.Company.FieldLabel = maxNewUdfSetup.Company.FieldLabel;
            NewUdfSetup.Company.FieldName = maxNewUdfSetup.Company.FieldName;
            NewUdfSetup.Company.Tag = maxNewUdfSetup.Company.Tag;
            // Individual copies the same eleven properties as Company.
            NewUdfSetup.Individual.Value = maxNewUdfSetup.Individual.Value;
            NewUdfSetup.Individual.Key = maxNewUdfSetup.Individual.Key;
            NewUdfSetup.Individual.OptionListDefined = maxNewUdfSetup.Individual.OptionListDefined;
            NewUdfSetup.Individual.OptionListExclusive = maxNewUdfSetup.Individual.OptionListExclusive;
            NewUdfSetup.Individual.Mandatory = maxNewUdfSetup.Individual.Mandatory;
            NewUdfSetup.Individual.OptionListId = maxNewUdfSetup.Individual.OptionListId;
            NewUdfSetup.Individual.ResourceId = maxNewUdfSetup.Individual.ResourceId;
            NewUdfSetup.Individual.Modifiable = maxNewUdfSetup.Individual.Modifiable;
            NewUdfSetup.Individual.FieldLabel = maxNewUdfSetup.Individual.FieldLabel;
            NewUdfSetup.Individual.FieldName = maxNewUdfSetup.Individual.FieldName;
            NewUdfSetup.Individual.Tag = maxNewUdfSetup.Individual.Tag;
            // Contact is the last nested group copied; the remaining assignments are direct
            // members of UdfSetup.
            NewUdfSetup.Contact.Value = maxNewUdfSetup.Contact.Value;
            NewUdfSetup.Contact.Key = maxNewUdfSetup.Contact.Key;
            NewUdfSetup.Contact.OptionListDefined = maxNewUdfSetup.Contact.OptionListDefined;
            NewUdfSetup.Contact.OptionListExclusive = maxNewUdfSetup.Contact.OptionListExclusive;
            NewUdfSetup.Contact.Mandatory = maxNewUdfSetup.Contact.Mandatory;
            NewUdfSetup.Contact.OptionListId = maxNewUdfSetup.Contact.OptionListId;
            NewUdfSetup.Contact.ResourceId = maxNewUdfSetup.Contact.ResourceId;
            NewUdfSetup.Contact.Modifiable = maxNewUdfSetup.Contact.Modifiable;
            NewUdfSetup.Contact.FieldLabel = maxNewUdfSetup.Contact.FieldLabel;
            NewUdfSetup.Contact.FieldName = maxNewUdfSetup.Contact.FieldName;
            NewUdfSetup.Contact.Tag = maxNewUdfSetup.Contact.Tag;
            // The To and For members below are assigned straight from the source's top-level
            // members, one assignment each with no nested properties.
            NewUdfSetup.ToContact = maxNewUdfSetup.ToContact;
            NewUdfSetup.ToIndividual = maxNewUdfSetup.ToIndividual;
            NewUdfSetup.ToCompany = maxNewUdfSetup.ToCompany;
            NewUdfSetup.ForResult = maxNewUdfSetup.ForResult;
            NewUdfSetup.ForUser = maxNewUdfSetup.ForUser;
            NewUdfSetup.ForCampaign = maxNewUdfSetup.ForCampaign;
            NewUdfSetup.ForCSCase = maxNewUdfSetup.ForCSCase;
            NewUdfSetup.ForOpportunity = maxNewUdfSetup.ForOpportunity;
            NewUdfSetup.ForAbEntry = maxNewUdfSetup.ForAbEntry;
            // Deletable is copied as-is; nothing in this method sets or checks it.
            NewUdfSetup.Deletable = maxNewUdfSetup.Deletable;
            // Key is copied last. Whatever key the source constructor produced is what the caller
            // receives; no key is generated or validated here.
            NewUdfSetup.Key = maxNewUdfSetup.Key;
        }
        catch (MxException ex) {
            // Reached only for MxException. NewUdfSetup keeps whatever was assigned before the
            // throw: null if the source constructor threw, otherwise a partly or fully built
            // object.
            successful = false;
            // errMsg becomes non-null only here, so a non-null errMsg and a false return always
            // occur together.
            errMsg = new ErrorMessage ();
            // Only ErrorDetail and ErrorMessage are passed back; the exception object itself does
            // not reach the caller.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // true means the try block ran to its end, and false means an MxException was caught
        // partway. The parentheses have no effect on the value.
        return (successful);
    }
}
