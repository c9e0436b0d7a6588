/*
 * Turns the default settings of a new Valraria.Data.UdfSetupDate into the web-service
 * UdfSetupDate, so that a client of the web method receives them in the service's own type. The
 * single method creates both objects and then copies each shown property by hand, group by group,
 * because the two are distinct types. It copies the three date-specific field groups first, then
 * the groups that every UdfSetup carries, then a run of single-valued properties. An MxException
 * raised at any point ends the copy and is converted into an ErrorMessage, while the bool result
 * reports which path was taken.
 */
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
        // Only the catch block clears this flag, so reaching the end of the try block with no
        // exception is what makes the method report success.
        bool status = true;
        // C# requires both out parameters to be assigned on every path. Setting them here means
        // the catch path can return without touching NewUdfSetupDate, which stays null if the
        // failure happens while FromDB is being built.
        NewUdfSetupDate = null;
        // On the success path errMsg is never reassigned, so a caller receives null for it
        // whenever the method returns true.
        errMsg = null;
        // The guarded region covers constructing both objects and every copy below, so a library
        // failure at any step lands in the same handler.
        try{
            // The library object is only constructed and read, never saved, so whatever its
            // constructor sets up is the set of values handed to the client.
            Valraria.Data.UdfSetupDate FromDB = new Valraria.Data.UdfSetupDate();
            // This is assigned before any copying starts. If an MxException occurs further down,
            // the caller therefore gets this object partly filled, holding values only up to the
            // property that failed.
            NewUdfSetupDate = new UdfSetupDate();
            // Every assignment from here on writes into a nested member of NewUdfSetupDate, so
            // each of those nested objects has to exist once the constructor above returns. A null
            // one would raise a NullReferenceException, which is not an MxException and so would
            // pass through the catch.
            NewUdfSetupDate.IncludeInHotlist.Value = FromDB.IncludeInHotlist.Value;
            NewUdfSetupDate.IncludeInHotlist.Key = FromDB.IncludeInHotlist.Key;
            NewUdfSetupDate.IncludeInHotlist.OptionListDefined = FromDB.IncludeInHotlist.OptionListDefined;
            NewUdfSetupDate.IncludeInHotlist.OptionListExclusive = FromDB.IncludeInHotlist.OptionListExclusive;
            NewUdfSetupDate.IncludeInHotlist.Mandatory = FromDB.IncludeInHotlist.Mandatory;
            NewUdfSetupDate.IncludeInHotlist.OptionListId = FromDB.IncludeInHotlist.OptionListId;
            NewUdfSetupDate.IncludeInHotlist.ResourceId = FromDB.IncludeInHotlist.ResourceId;
            NewUdfSetupDate.IncludeInHotlist.Modifiable = FromDB.IncludeInHotlist.Modifiable;
            // FieldLabel, FieldName and Tag close every group in the same order, so when a member
            // is added to one group the matching line belongs at the same spot in the others.
            NewUdfSetupDate.IncludeInHotlist.FieldLabel = FromDB.IncludeInHotlist.FieldLabel;
            NewUdfSetupDate.IncludeInHotlist.FieldName = FromDB.IncludeInHotlist.FieldName;
            NewUdfSetupDate.IncludeInHotlist.Tag = FromDB.IncludeInHotlist.Tag;
            // The second date-specific group has the same eleven members as the first, copied in
            // the same order: Value, Key, three option-list settings, Mandatory, ResourceId,
            // Modifiable, FieldLabel, FieldName and Tag.
            NewUdfSetupDate.AnnuallyRecurringEvent.Value = FromDB.AnnuallyRecurringEvent.Value;
            NewUdfSetupDate.AnnuallyRecurringEvent.Key = FromDB.AnnuallyRecurringEvent.Key;
            NewUdfSetupDate.AnnuallyRecurringEvent.OptionListDefined = FromDB.AnnuallyRecurringEvent.OptionListDefined;
            NewUdfSetupDate.AnnuallyRecurringEvent.OptionListExclusive = FromDB.AnnuallyRecurringEvent.OptionListExclusive;
            NewUdfSetupDate.AnnuallyRecurringEvent.Mandatory = FromDB.AnnuallyRecurringEvent.Mandatory;
            NewUdfSetupDate.AnnuallyRecurringEvent.OptionListId = FromDB.AnnuallyRecurringEvent.OptionListId;
            NewUdfSetupDate.AnnuallyRecurringEvent.ResourceId = FromDB.AnnuallyRecurringEvent.ResourceId;
            NewUdfSetupDate.AnnuallyRecurringEvent.Modifiable = FromDB.AnnuallyRecurringEvent.Modifiable;
            NewUdfSetupDate.AnnuallyRecurringEvent.FieldLabel = FromDB.AnnuallyRecurringEvent.FieldLabel;
            NewUdfSetupDate.AnnuallyRecurringEvent.FieldName = FromDB.AnnuallyRecurringEvent.FieldName;
            NewUdfSetupDate.AnnuallyRecurringEvent.Tag = FromDB.AnnuallyRecurringEvent.Tag;
            // The third date-specific group follows the same layout, and it is the last member
            // that exists only on the date setup before the shared UdfSetup part begins.
            NewUdfSetupDate.AnnuallyRecurringEventWithYear.Value = FromDB.AnnuallyRecurringEventWithYear.Value;
            NewUdfSetupDate.AnnuallyRecurringEventWithYear.Key = FromDB.AnnuallyRecurringEventWithYear.Key;
            NewUdfSetupDate.AnnuallyRecurringEventWithYear.OptionListDefined = FromDB.AnnuallyRecurringEventWithYear.OptionListDefined;
            NewUdfSetupDate.AnnuallyRecurringEventWithYear.OptionListExclusive = FromDB.AnnuallyRecurringEventWithYear.OptionListExclusive;
            NewUdfSetupDate.AnnuallyRecurringEventWithYear.Mandatory = FromDB.AnnuallyRecurringEventWithYear.Mandatory;
            NewUdfSetupDate.AnnuallyRecurringEventWithYear.OptionListId = FromDB.AnnuallyRecurringEventWithYear.OptionListId;
            NewUdfSetupDate.AnnuallyRecurringEventWithYear.ResourceId = FromDB.AnnuallyRecurringEventWithYear.ResourceId;
            NewUdfSetupDate.AnnuallyRecurringEventWithYear.Modifiable = FromDB.AnnuallyRecurringEventWithYear.Modifiable;
            NewUdfSetupDate.AnnuallyRecurringEventWithYear.FieldLabel = FromDB.AnnuallyRecurringEventWithYear.FieldLabel;
            NewUdfSetupDate.AnnuallyRecurringEventWithYear.FieldName = FromDB.AnnuallyRecurringEventWithYear.FieldName;
            NewUdfSetupDate.AnnuallyRecurringEventWithYear.Tag = FromDB.AnnuallyRecurringEventWithYear.Tag;
            //Copy in UdfSetup
            NewUdfSetupDate.Name.MustBeUserOrGroupKey = FromDB.Name.MustBeUserOrGroupKey;
            // The text-style groups such as Name carry four members ahead of the common eleven:
            // the two MustBe flags and the pair of character limits, making fifteen copies per
            // group.
            NewUdfSetupDate.Name.MustBeUserKey = FromDB.Name.MustBeUserKey;
            // Both limits are read from the same library instance, so the range sent to the client
            // is whatever pair the library set up together, and nothing here checks that the
            // minimum is at most the maximum.
            NewUdfSetupDate.Name.MaximumCharacters = FromDB.Name.MaximumCharacters;
            NewUdfSetupDate.Name.MinimumCharacters = FromDB.Name.MinimumCharacters;
            NewUdfSetupDate.Name.Value = FromDB.Name.Value;
            NewUdfSetupDate.Name.Key = FromDB.Name.Key;
            NewUdfSetupDate.Name.OptionListDefined = FromDB.Name.OptionListDefined;
            NewUdfSetupDate.Name.OptionListExclusive = FromDB.Name.OptionListExclusive;
            NewUdfSetupDate.Name.Mandatory = FromDB.Name.Mandatory;
            NewUdfSetupDate.Name.OptionListId = FromDB.Name.OptionListId;
            NewUdfSetupDate.Name.ResourceId = FromDB.Name.ResourceId;
            NewUdfSetupDate.Name.Modifiable = FromDB.Name.Modifiable;
            NewUdfSetupDate.Name.FieldLabel = FromDB.Name.FieldLabel;
            NewUdfSetupDate.Name.FieldName = FromDB.Name.FieldName;
            NewUdfSetupDate.Name.Tag = FromDB.Name.Tag;
            // AlternateSortValue uses the same fifteen-member text layout as Name, so the two
            // blocks differ only in the group being copied.
            NewUdfSetupDate.AlternateSortValue.MustBeUserOrGroupKey = FromDB.AlternateSortValue.MustBeUserOrGroupKey;
            NewUdfSetupDate.AlternateSortValue.MustBeUserKey = FromDB.AlternateSortValue.MustBeUserKey;
            NewUdfSetupDate.AlternateSortValue.MaximumCharacters = FromDB.AlternateSortValue.MaximumCharacters;
            NewUdfSetupDate.AlternateSortValue.MinimumCharacters = FromDB.AlternateSortValue.MinimumCharacters;
            NewUdfSetupDate.AlternateSortValue.Value = FromDB.AlternateSortValue.Value;
            NewUdfSetupDate.AlternateSortValue.Key = FromDB.AlternateSortValue.Key;
            NewUdfSetupDate.AlternateSortValue.OptionListDefined = FromDB.AlternateSortValue.OptionListDefined;
            NewUdfSetupDate.AlternateSortValue.OptionListExclusive = FromDB.AlternateSortValue.OptionListExclusive;
            NewUdfSetupDate.AlternateSortValue.Mandatory = FromDB.AlternateSortValue.Mandatory;
            NewUdfSetupDate.AlternateSortValue.OptionListId = FromDB.AlternateSortValue.OptionListId;
            NewUdfSetupDate.AlternateSortValue.ResourceId = FromDB.AlternateSortValue.ResourceId;
            NewUdfSetupDate.AlternateSortValue.Modifiable = FromDB.AlternateSortValue.Modifiable;
            NewUdfSetupDate.AlternateSortValue.FieldLabel = FromDB.AlternateSortValue.FieldLabel;
            NewUdfSetupDate.AlternateSortValue.FieldName = FromDB.AlternateSortValue.FieldName;
            NewUdfSetupDate.AlternateSortValue.Tag = FromDB.AlternateSortValue.Tag;
            // CreationDate is the only group with date members. NullPossible, TimeValue, DateValue
            // and Value are copied on their own lines, so none of them is derived from the others
            // in this method.
            NewUdfSetupDate.CreationDate.NullPossible = FromDB.CreationDate.NullPossible;
            NewUdfSetupDate.CreationDate.TimeValue = FromDB.CreationDate.TimeValue;
            NewUdfSetupDate.CreationDate.DateValue = FromDB.CreationDate.DateValue;
            NewUdfSetupDate.CreationDate.Value = FromDB.CreationDate.Value;
            // Unlike every other member, the pattern is not taken from FromDB.CreationDate but
            // from the static MxDateTime.MxDateTimePattern, so every setup sent out carries the
            // same library-wide pattern.
            NewUdfSetupDate.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // From here CreationDate has the same ten members as the other groups after Value,
            // beginning with Key.
            NewUdfSetupDate.CreationDate.Key = FromDB.CreationDate.Key;
            NewUdfSetupDate.CreationDate.OptionListDefined = FromDB.CreationDate.OptionListDefined;
            NewUdfSetupDate.CreationDate.OptionListExclusive = FromDB.CreationDate.OptionListExclusive;
            NewUdfSetupDate.CreationDate.Mandatory = FromDB.CreationDate.Mandatory;
            NewUdfSetupDate.CreationDate.OptionListId = FromDB.CreationDate.OptionListId;
            NewUdfSetupDate.CreationDate.ResourceId = FromDB.CreationDate.ResourceId;
            NewUdfSetupDate.CreationDate.Modifiable = FromDB.CreationDate.Modifiable;
            NewUdfSetupDate.CreationDate.FieldLabel = FromDB.CreationDate.FieldLabel;
            NewUdfSetupDate.CreationDate.FieldName = FromDB.CreationDate.FieldName;
            NewUdfSetupDate.CreationDate.Tag = FromDB.CreationDate.Tag;
            // Creator, RequestedBy, Owner, ReadAccess and ParentFolder all use the fifteen-member
            // text layout, so this block and the four after it read alike.
            NewUdfSetupDate.Creator.MustBeUserOrGroupKey = FromDB.Creator.MustBeUserOrGroupKey;
            NewUdfSetupDate.Creator.MustBeUserKey = FromDB.Creator.MustBeUserKey;
            NewUdfSetupDate.Creator.MaximumCharacters = FromDB.Creator.MaximumCharacters;
            NewUdfSetupDate.Creator.MinimumCharacters = FromDB.Creator.MinimumCharacters;
            NewUdfSetupDate.Creator.Value = FromDB.Creator.Value;
            NewUdfSetupDate.Creator.Key = FromDB.Creator.Key;
            NewUdfSetupDate.Creator.OptionListDefined = FromDB.Creator.OptionListDefined;
            NewUdfSetupDate.Creator.OptionListExclusive = FromDB.Creator.OptionListExclusive;
            NewUdfSetupDate.Creator.Mandatory = FromDB.Creator.Mandatory;
            NewUdfSetupDate.Creator.OptionListId = FromDB.Creator.OptionListId;
            NewUdfSetupDate.Creator.ResourceId = FromDB.Creator.ResourceId;
            NewUdfSetupDate.Creator.Modifiable = FromDB.Creator.Modifiable;
            NewUdfSetupDate.Creator.FieldLabel = FromDB.Creator.FieldLabel;
            NewUdfSetupDate.Creator.FieldName = FromDB.Creator.FieldName;
            NewUdfSetupDate.Creator.Tag = FromDB.Creator.Tag;
            // RequestedBy is copied with the same fifteen lines as Creator, in the same order.
            NewUdfSetupDate.RequestedBy.MustBeUserOrGroupKey = FromDB.RequestedBy.MustBeUserOrGroupKey;
            NewUdfSetupDate.RequestedBy.MustBeUserKey = FromDB.RequestedBy.MustBeUserKey;
            NewUdfSetupDate.RequestedBy.MaximumCharacters = FromDB.RequestedBy.MaximumCharacters;
            NewUdfSetupDate.RequestedBy.MinimumCharacters = FromDB.RequestedBy.MinimumCharacters;
            NewUdfSetupDate.RequestedBy.Value = FromDB.RequestedBy.Value;
            NewUdfSetupDate.RequestedBy.Key = FromDB.RequestedBy.Key;
            NewUdfSetupDate.RequestedBy.OptionListDefined = FromDB.RequestedBy.OptionListDefined;
            NewUdfSetupDate.RequestedBy.OptionListExclusive = FromDB.RequestedBy.OptionListExclusive;
            NewUdfSetupDate.RequestedBy.Mandatory = FromDB.RequestedBy.Mandatory;
            NewUdfSetupDate.RequestedBy.OptionListId = FromDB.RequestedBy.OptionListId;
            NewUdfSetupDate.RequestedBy.ResourceId = FromDB.RequestedBy.ResourceId;
            NewUdfSetupDate.RequestedBy.Modifiable = FromDB.RequestedBy.Modifiable;
            NewUdfSetupDate.RequestedBy.FieldLabel = FromDB.RequestedBy.FieldLabel;
            NewUdfSetupDate.RequestedBy.FieldName = FromDB.RequestedBy.FieldName;
            NewUdfSetupDate.RequestedBy.Tag = FromDB.RequestedBy.Tag;
            // Owner repeats the text layout. Its MustBeUserOrGroupKey and MustBeUserKey values are
            // passed through exactly as the library set them.
            NewUdfSetupDate.Owner.MustBeUserOrGroupKey = FromDB.Owner.MustBeUserOrGroupKey;
            NewUdfSetupDate.Owner.MustBeUserKey = FromDB.Owner.MustBeUserKey;
            NewUdfSetupDate.Owner.MaximumCharacters = FromDB.Owner.MaximumCharacters;
            NewUdfSetupDate.Owner.MinimumCharacters = FromDB.Owner.MinimumCharacters;
            NewUdfSetupDate.Owner.Value = FromDB.Owner.Value;
            NewUdfSetupDate.Owner.Key = FromDB.Owner.Key;
            NewUdfSetupDate.Owner.OptionListDefined = FromDB.Owner.OptionListDefined;
            NewUdfSetupDate.Owner.OptionListExclusive = FromDB.Owner.OptionListExclusive;
            NewUdfSetupDate.Owner.Mandatory = FromDB.Owner.Mandatory;
            NewUdfSetupDate.Owner.OptionListId = FromDB.Owner.OptionListId;
            NewUdfSetupDate.Owner.ResourceId = FromDB.Owner.ResourceId;
            NewUdfSetupDate.Owner.Modifiable = FromDB.Owner.Modifiable;
            NewUdfSetupDate.Owner.FieldLabel = FromDB.Owner.FieldLabel;
            NewUdfSetupDate.Owner.FieldName = FromDB.Owner.FieldName;
            NewUdfSetupDate.Owner.Tag = FromDB.Owner.Tag;
            // ReadAccess uses the text layout as well. Its settings are only passed through here,
            // and nothing in this method acts on them.
            NewUdfSetupDate.ReadAccess.MustBeUserOrGroupKey = FromDB.ReadAccess.MustBeUserOrGroupKey;
            NewUdfSetupDate.ReadAccess.MustBeUserKey = FromDB.ReadAccess.MustBeUserKey;
            NewUdfSetupDate.ReadAccess.MaximumCharacters = FromDB.ReadAccess.MaximumCharacters;
            NewUdfSetupDate.ReadAccess.MinimumCharacters = FromDB.ReadAccess.MinimumCharacters;
            NewUdfSetupDate.ReadAccess.Value = FromDB.ReadAccess.Value;
            NewUdfSetupDate.ReadAccess.Key = FromDB.ReadAccess.Key;
            NewUdfSetupDate.ReadAccess.OptionListDefined = FromDB.ReadAccess.OptionListDefined;
            NewUdfSetupDate.ReadAccess.OptionListExclusive = FromDB.ReadAccess.OptionListExclusive;
            NewUdfSetupDate.ReadAccess.Mandatory = FromDB.ReadAccess.Mandatory;
            NewUdfSetupDate.ReadAccess.OptionListId = FromDB.ReadAccess.OptionListId;
            NewUdfSetupDate.ReadAccess.ResourceId = FromDB.ReadAccess.ResourceId;
            NewUdfSetupDate.ReadAccess.Modifiable = FromDB.ReadAccess.Modifiable;
            NewUdfSetupDate.ReadAccess.FieldLabel = FromDB.ReadAccess.FieldLabel;
            NewUdfSetupDate.ReadAccess.FieldName = FromDB.ReadAccess.FieldName;
            NewUdfSetupDate.ReadAccess.Tag = FromDB.ReadAccess.Tag;
            NewUdfSetupDate.Mandatory.Value = FromDB.Mandatory.Value;
            NewUdfSetupDate.Mandatory.Key = FromDB.Mandatory.Key;
            NewUdfSetupDate.Mandatory.OptionListDefined = FromDB.Mandatory.OptionListDefined;
            NewUdfSetupDate.Mandatory.OptionListExclusive = FromDB.Mandatory.OptionListExclusive;
            NewUdfSetupDate.Mandatory.Mandatory = FromDB.Mandatory.Mandatory;
            NewUdfSetupDate.Mandatory.OptionListId = FromDB.Mandatory.OptionListId;
            NewUdfSetupDate.Mandatory.ResourceId = FromDB.Mandatory.ResourceId;
            NewUdfSetupDate.Mandatory.Modifiable = FromDB.Mandatory.Modifiable;
            NewUdfSetupDate.Mandatory.FieldLabel = FromDB.Mandatory.FieldLabel;
            NewUdfSetupDate.Mandatory.FieldName = FromDB.Mandatory.FieldName;
            NewUdfSetupDate.Mandatory.Tag = FromDB.Mandatory.Tag;
            // Inactive uses the shorter eleven-member layout, which has no MustBe flags and no
            // character limits.
            NewUdfSetupDate.Inactive.Value = FromDB.Inactive.Value;
            NewUdfSetupDate.Inactive.Key = FromDB.Inactive.Key;
            NewUdfSetupDate.Inactive.OptionListDefined = FromDB.Inactive.OptionListDefined;
            NewUdfSetupDate.Inactive.OptionListExclusive = FromDB.Inactive.OptionListExclusive;
            NewUdfSetupDate.Inactive.Mandatory = FromDB.Inactive.Mandatory;
            NewUdfSetupDate.Inactive.OptionListId = FromDB.Inactive.OptionListId;
            NewUdfSetupDate.Inactive.ResourceId = FromDB.Inactive.ResourceId;
            NewUdfSetupDate.Inactive.Modifiable = FromDB.Inactive.Modifiable;
            NewUdfSetupDate.Inactive.FieldLabel = FromDB.Inactive.FieldLabel;
            NewUdfSetupDate.Inactive.FieldName = FromDB.Inactive.FieldName;
            NewUdfSetupDate.Inactive.Tag = FromDB.Inactive.Tag;
            // ParentFolder returns to the fifteen-member text layout and is the last group that
            // has the character-limit pair.
            NewUdfSetupDate.ParentFolder.MustBeUserOrGroupKey = FromDB.ParentFolder.MustBeUserOrGroupKey;
            NewUdfSetupDate.ParentFolder.MustBeUserKey = FromDB.ParentFolder.MustBeUserKey;
            NewUdfSetupDate.ParentFolder.MaximumCharacters = FromDB.ParentFolder.MaximumCharacters;
            NewUdfSetupDate.ParentFolder.MinimumCharacters = FromDB.ParentFolder.MinimumCharacters;
            NewUdfSetupDate.ParentFolder.Value = FromDB.ParentFolder.Value;
            NewUdfSetupDate.ParentFolder.Key = FromDB.ParentFolder.Key;
            NewUdfSetupDate.ParentFolder.OptionListDefined = FromDB.ParentFolder.OptionListDefined;
            NewUdfSetupDate.ParentFolder.OptionListExclusive = FromDB.ParentFolder.OptionListExclusive;
            NewUdfSetupDate.ParentFolder.Mandatory = FromDB.ParentFolder.Mandatory;
            NewUdfSetupDate.ParentFolder.OptionListId = FromDB.ParentFolder.OptionListId;
            NewUdfSetupDate.ParentFolder.ResourceId = FromDB.ParentFolder.ResourceId;
            NewUdfSetupDate.ParentFolder.Modifiable = FromDB.ParentFolder.Modifiable;
            NewUdfSetupDate.ParentFolder.FieldLabel = FromDB.ParentFolder.FieldLabel;
            NewUdfSetupDate.ParentFolder.FieldName = FromDB.ParentFolder.FieldName;
            NewUdfSetupDate.ParentFolder.Tag = FromDB.ParentFolder.Tag;
            // Company, Individual and Contact each use the eleven-member layout and are copied one
            // after another.
            NewUdfSetupDate.Company.Value = FromDB.Company.Value;
            NewUdfSetupDate.Company.Key = FromDB.Company.Key;
            NewUdfSetupDate.Company.OptionListDefined = FromDB.Company.OptionListDefined;
            NewUdfSetupDate.Company.OptionListExclusive = FromDB.Company.OptionListExclusive;
            NewUdfSetupDate.Company.Mandatory = FromDB.Company.Mandatory;
            NewUdfSetupDate.Company.OptionListId = FromDB.Company.OptionListId;
            NewUdfSetupDate.Company.ResourceId = FromDB.Company.ResourceId;
            NewUdfSetupDate.Company.Modifiable = FromDB.Company.Modifiable;
            NewUdfSetupDate.Company.FieldLabel = FromDB.Company.FieldLabel;
            NewUdfSetupDate.Company.FieldName = FromDB.Company.FieldName;
            NewUdfSetupDate.Company.Tag = FromDB.Company.Tag;
            // Individual is copied in the same member order as Company.
            NewUdfSetupDate.Individual.Value = FromDB.Individual.Value;
            NewUdfSetupDate.Individual.Key = FromDB.Individual.Key;
            NewUdfSetupDate.Individual.OptionListDefined = FromDB.Individual.OptionListDefined;
            NewUdfSetupDate.Individual.OptionListExclusive = FromDB.Individual.OptionListExclusive;
            NewUdfSetupDate.Individual.Mandatory = FromDB.Individual.Mandatory;
            NewUdfSetupDate.Individual.OptionListId = FromDB.Individual.OptionListId;
            NewUdfSetupDate.Individual.ResourceId = FromDB.Individual.ResourceId;
            NewUdfSetupDate.Individual.Modifiable = FromDB.Individual.Modifiable;
            NewUdfSetupDate.Individual.FieldLabel = FromDB.Individual.FieldLabel;
            NewUdfSetupDate.Individual.FieldName = FromDB.Individual.FieldName;
            NewUdfSetupDate.Individual.Tag = FromDB.Individual.Tag;
            // Contact is the last nested group. After it only single properties remain, and they
            // are assigned directly.
            NewUdfSetupDate.Contact.Value = FromDB.Contact.Value;
            NewUdfSetupDate.Contact.Key = FromDB.Contact.Key;
            NewUdfSetupDate.Contact.OptionListDefined = FromDB.Contact.OptionListDefined;
            NewUdfSetupDate.Contact.OptionListExclusive = FromDB.Contact.OptionListExclusive;
            NewUdfSetupDate.Contact.Mandatory = FromDB.Contact.Mandatory;
            NewUdfSetupDate.Contact.OptionListId = FromDB.Contact.OptionListId;
            NewUdfSetupDate.Contact.ResourceId = FromDB.Contact.ResourceId;
            NewUdfSetupDate.Contact.Modifiable = FromDB.Contact.Modifiable;
            NewUdfSetupDate.Contact.FieldLabel = FromDB.Contact.FieldLabel;
            NewUdfSetupDate.Contact.FieldName = FromDB.Contact.FieldName;
            NewUdfSetupDate.Contact.Tag = FromDB.Contact.Tag;
            // These flags, and the For flags that follow, are single properties on both types, so
            // each needs one assignment instead of a block of member copies.
            NewUdfSetupDate.ToContact = FromDB.ToContact;
            NewUdfSetupDate.ToIndividual = FromDB.ToIndividual;
            NewUdfSetupDate.ToCompany = FromDB.ToCompany;
            NewUdfSetupDate.ForResult = FromDB.ForResult;
            NewUdfSetupDate.ForUser = FromDB.ForUser;
            NewUdfSetupDate.ForCampaign = FromDB.ForCampaign;
            NewUdfSetupDate.ForCSCase = FromDB.ForCSCase;
            NewUdfSetupDate.ForOpportunity = FromDB.ForOpportunity;
            NewUdfSetupDate.ForAbEntry = FromDB.ForAbEntry;
            // Deletable is copied as the library set it, and this method makes no change to it.
            NewUdfSetupDate.Deletable = FromDB.Deletable;
            // This is the Key of the setup as a whole, separate from the Key inside each group
            // above, and it is the last value copied before success is returned.
            NewUdfSetupDate.Key = FromDB.Key;
        }catch(Valraria.Data.MxException e){
            // Marks failure. The method still returns normally afterwards, so callers have to
            // check the result rather than rely on an exception.
            status = false;
            // A fresh ErrorMessage is created only on this path, which is why a non-null errMsg
            // appears only together with a false result.
            errMsg = new ErrorMessage();
            // Detail is filled from ErrorDetail and Message from ErrorMessage, so both texts come
            // straight from the library exception unchanged.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // On false, NewUdfSetupDate is null when the library constructor threw, and otherwise it
        // holds whatever had been copied before the exception.
        return status;

    }
}
