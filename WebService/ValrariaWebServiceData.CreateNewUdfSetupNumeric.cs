/*
 * Exposes one web method, CreateNewUdfSetupNumeric, which gives a caller a freshly initialised
 * numeric Udf setup. It builds a Valraria.Data.UdfSetupNumeric with its default constructor, then
 * copies that object's defaults one member at a time into a second UdfSetupNumeric, which goes
 * back to the caller through the out parameter. The copy runs in three blocks: field values with
 * their constraints, then the same ten metadata members for each of fourteen fields, then the
 * object key. An MxException raised anywhere in that work becomes a false result plus an
 * ErrorMessage, and any other exception is not caught here.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    /// <summary>
    /// The WebMethod attribute publishes this method through the ASP.NET (ASMX) web service, so the
    /// bool return and both out parameters all reach the client in the response. Callers should
    /// check the bool first: true means NewUdfSetupNumeric holds the copied defaults and errMsg is
    /// null, and false means errMsg describes an MxException.
    /// </summary>
    [WebMethod]
    public bool CreateNewUdfSetupNumeric(out UdfSetupNumeric NewUdfSetupNumeric, out ErrorMessage errMsg)
    {
        // Starts as success, and only the MxException handler below changes it, so any run that
        // finishes the copy returns true.
        bool returnValue = true;
        // Both out parameters are assigned before the try because C# requires every out parameter
        // to be definitely assigned on every return path, including the catch path. If
        // constructing the default source object throws, the caller receives this null.
        NewUdfSetupNumeric = null;
        // errMsg stays null on success and only the catch block replaces it, so a non-null errMsg
        // always comes with a false return.
        errMsg = null;

        // The try covers the construction of both objects and every copy step, so an MxException
        // from any constructor or property setter below is reported through errMsg instead of
        // leaving the method.
        try
        {
            // This explicitly qualified data-layer object supplies every default that is copied
            // below, except the date-time pattern. It is only read, never returned, and is dropped
            // when the method ends.
            Valraria.Data.UdfSetupNumeric initUdfSetupNumeric = new Valraria.Data.UdfSetupNumeric();
            // Assigned to the out parameter before any member is copied. If a later setter throws
            // an MxException, the caller receives this object with only the members copied up to
            // that point.
            NewUdfSetupNumeric = new UdfSetupNumeric();

            #region Init

            #region Numeric
            // Every nested member used below, starting with DecimalPlaces, must already be
            // non-null on both objects after construction. A NullReferenceException is not an
            // MxException, so it would escape the catch block and surface as a service fault
            // instead of an ErrorMessage. Value, MaximumValue and MinimumValue are copied together
            // so the returned DecimalPlaces keeps the default's range.
            NewUdfSetupNumeric.DecimalPlaces.Value = initUdfSetupNumeric.DecimalPlaces.Value;
            NewUdfSetupNumeric.DecimalPlaces.MaximumValue = initUdfSetupNumeric.DecimalPlaces.MaximumValue;
            NewUdfSetupNumeric.DecimalPlaces.MinimumValue = initUdfSetupNumeric.DecimalPlaces.MinimumValue;
            #endregion

            #region UdfSetup
            // Fields with character limits, such as Name, carry the same five members: two key
            // flags, the maximum and minimum character counts, and the value. The constraint
            // members are copied along with the value, so a field added to this block needs all
            // five lines to keep the default's limits.
            NewUdfSetupNumeric.Name.MustBeUserOrGroupKey = initUdfSetupNumeric.Name.MustBeUserOrGroupKey;
            NewUdfSetupNumeric.Name.MustBeUserKey = initUdfSetupNumeric.Name.MustBeUserKey;
            NewUdfSetupNumeric.Name.MaximumCharacters = initUdfSetupNumeric.Name.MaximumCharacters;
            NewUdfSetupNumeric.Name.MinimumCharacters = initUdfSetupNumeric.Name.MinimumCharacters;
            NewUdfSetupNumeric.Name.Value = initUdfSetupNumeric.Name.Value;
            // AlternateSortValue follows the same five-member pattern as Name.
            NewUdfSetupNumeric.AlternateSortValue.MustBeUserOrGroupKey = initUdfSetupNumeric.AlternateSortValue.MustBeUserOrGroupKey;
            NewUdfSetupNumeric.AlternateSortValue.MustBeUserKey = initUdfSetupNumeric.AlternateSortValue.MustBeUserKey;
            NewUdfSetupNumeric.AlternateSortValue.MaximumCharacters = initUdfSetupNumeric.AlternateSortValue.MaximumCharacters;
            NewUdfSetupNumeric.AlternateSortValue.MinimumCharacters = initUdfSetupNumeric.AlternateSortValue.MinimumCharacters;
            NewUdfSetupNumeric.AlternateSortValue.Value = initUdfSetupNumeric.AlternateSortValue.Value;
            // CreationDate copies NullPossible, TimeValue, DateValue and then Value. Keep this
            // order when editing, because reordering these setters changes which one is applied
            // last on the target.
            NewUdfSetupNumeric.CreationDate.NullPossible = initUdfSetupNumeric.CreationDate.NullPossible;
            NewUdfSetupNumeric.CreationDate.TimeValue = initUdfSetupNumeric.CreationDate.TimeValue;
            NewUdfSetupNumeric.CreationDate.DateValue = initUdfSetupNumeric.CreationDate.DateValue;
            NewUdfSetupNumeric.CreationDate.Value = initUdfSetupNumeric.CreationDate.Value;
            // The only member in this method not taken from initUdfSetupNumeric. The pattern comes
            // from the static Valraria.Data.MxDateTime.MxDateTimePattern, so every returned setup
            // carries that shared pattern whatever the default object holds.
            NewUdfSetupNumeric.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // Creator, RequestedBy, Owner, ReadAccess and ParentFolder repeat the five-member
            // pattern used for Name.
            NewUdfSetupNumeric.Creator.MustBeUserOrGroupKey = initUdfSetupNumeric.Creator.MustBeUserOrGroupKey;
            NewUdfSetupNumeric.Creator.MustBeUserKey = initUdfSetupNumeric.Creator.MustBeUserKey;
            NewUdfSetupNumeric.Creator.MaximumCharacters = initUdfSetupNumeric.Creator.MaximumCharacters;
            NewUdfSetupNumeric.Creator.MinimumCharacters = initUdfSetupNumeric.Creator.MinimumCharacters;
            NewUdfSetupNumeric.Creator.Value = initUdfSetupNumeric.Creator.Value;
            NewUdfSetupNumeric.RequestedBy.MustBeUserOrGroupKey = initUdfSetupNumeric.RequestedBy.MustBeUserOrGroupKey;
            NewUdfSetupNumeric.RequestedBy.MustBeUserKey = initUdfSetupNumeric.RequestedBy.MustBeUserKey;
            NewUdfSetupNumeric.RequestedBy.MaximumCharacters = initUdfSetupNumeric.RequestedBy.MaximumCharacters;
            NewUdfSetupNumeric.RequestedBy.MinimumCharacters = initUdfSetupNumeric.RequestedBy.MinimumCharacters;
            NewUdfSetupNumeric.RequestedBy.Value = initUdfSetupNumeric.RequestedBy.Value;
            NewUdfSetupNumeric.Owner.MustBeUserOrGroupKey = initUdfSetupNumeric.Owner.MustBeUserOrGroupKey;
            NewUdfSetupNumeric.Owner.MustBeUserKey = initUdfSetupNumeric.Owner.MustBeUserKey;
            NewUdfSetupNumeric.Owner.MaximumCharacters = initUdfSetupNumeric.Owner.MaximumCharacters;
            NewUdfSetupNumeric.Owner.MinimumCharacters = initUdfSetupNumeric.Owner.MinimumCharacters;
            NewUdfSetupNumeric.Owner.Value = initUdfSetupNumeric.Owner.Value;
            // ReadAccess uses the same members as Owner. As with the others, its
            // MustBeUserOrGroupKey and MustBeUserKey flags are copied exactly as the default
            // object set them, with no check made here.
            NewUdfSetupNumeric.ReadAccess.MustBeUserOrGroupKey = initUdfSetupNumeric.ReadAccess.MustBeUserOrGroupKey;
            NewUdfSetupNumeric.ReadAccess.MustBeUserKey = initUdfSetupNumeric.ReadAccess.MustBeUserKey;
            NewUdfSetupNumeric.ReadAccess.MaximumCharacters = initUdfSetupNumeric.ReadAccess.MaximumCharacters;
            NewUdfSetupNumeric.ReadAccess.MinimumCharacters = initUdfSetupNumeric.ReadAccess.MinimumCharacters;
            NewUdfSetupNumeric.ReadAccess.Value = initUdfSetupNumeric.ReadAccess.Value;
            // For Mandatory and Inactive only Value is copied in this block. Their field metadata,
            // including the Mandatory field's own Mandatory flag, is copied in the MxField block
            // further down.
            NewUdfSetupNumeric.Mandatory.Value = initUdfSetupNumeric.Mandatory.Value;
            NewUdfSetupNumeric.Inactive.Value = initUdfSetupNumeric.Inactive.Value;
            // ParentFolder is the last field with character limits in this block, and the three
            // fields after it copy only Value.
            NewUdfSetupNumeric.ParentFolder.MustBeUserOrGroupKey = initUdfSetupNumeric.ParentFolder.MustBeUserOrGroupKey;
            NewUdfSetupNumeric.ParentFolder.MustBeUserKey = initUdfSetupNumeric.ParentFolder.MustBeUserKey;
            NewUdfSetupNumeric.ParentFolder.MaximumCharacters = initUdfSetupNumeric.ParentFolder.MaximumCharacters;
            NewUdfSetupNumeric.ParentFolder.MinimumCharacters = initUdfSetupNumeric.ParentFolder.MinimumCharacters;
            NewUdfSetupNumeric.ParentFolder.Value = initUdfSetupNumeric.ParentFolder.Value;
            // Company, Individual and Contact likewise get only their Value here, and their
            // metadata is copied later.
            NewUdfSetupNumeric.Company.Value = initUdfSetupNumeric.Company.Value;
            NewUdfSetupNumeric.Individual.Value = initUdfSetupNumeric.Individual.Value;
            NewUdfSetupNumeric.Contact.Value = initUdfSetupNumeric.Contact.Value;
            // The members from ToContact through Deletable are assigned directly on the setup
            // object, not through a nested field member, so they have no metadata group in the
            // MxField block below.
            NewUdfSetupNumeric.ToContact = initUdfSetupNumeric.ToContact;
            NewUdfSetupNumeric.ToIndividual = initUdfSetupNumeric.ToIndividual;
            NewUdfSetupNumeric.ToCompany = initUdfSetupNumeric.ToCompany;
            NewUdfSetupNumeric.ForResult = initUdfSetupNumeric.ForResult;
            NewUdfSetupNumeric.ForUser = initUdfSetupNumeric.ForUser;
            NewUdfSetupNumeric.ForCampaign = initUdfSetupNumeric.ForCampaign;
            NewUdfSetupNumeric.ForCSCase = initUdfSetupNumeric.ForCSCase;
            NewUdfSetupNumeric.ForOpportunity = initUdfSetupNumeric.ForOpportunity;
            NewUdfSetupNumeric.ForAbEntry = initUdfSetupNumeric.ForAbEntry;
            // Deletable is the last direct assignment. Nothing here copies members generically, so
            // a new direct member of the setup needs its own line in this block or it keeps
            // whatever the target constructor set.
            NewUdfSetupNumeric.Deletable = initUdfSetupNumeric.Deletable;
            #endregion

            #region MxField
            // Each of the fourteen fields gets the same ten metadata members in the same order,
            // from Key through Tag, which makes this block 140 assignments. A field added to the
            // value block above also needs its own ten-line group here, or its returned metadata
            // stays at whatever the target constructor set.
            NewUdfSetupNumeric.DecimalPlaces.Key = initUdfSetupNumeric.DecimalPlaces.Key;
            NewUdfSetupNumeric.DecimalPlaces.OptionListDefined = initUdfSetupNumeric.DecimalPlaces.OptionListDefined;
            NewUdfSetupNumeric.DecimalPlaces.OptionListExclusive = initUdfSetupNumeric.DecimalPlaces.OptionListExclusive;
            NewUdfSetupNumeric.DecimalPlaces.Mandatory = initUdfSetupNumeric.DecimalPlaces.Mandatory;
            NewUdfSetupNumeric.DecimalPlaces.OptionListId = initUdfSetupNumeric.DecimalPlaces.OptionListId;
            NewUdfSetupNumeric.DecimalPlaces.ResourceId = initUdfSetupNumeric.DecimalPlaces.ResourceId;
            NewUdfSetupNumeric.DecimalPlaces.Modifiable = initUdfSetupNumeric.DecimalPlaces.Modifiable;
            NewUdfSetupNumeric.DecimalPlaces.FieldLabel = initUdfSetupNumeric.DecimalPlaces.FieldLabel;
            NewUdfSetupNumeric.DecimalPlaces.FieldName = initUdfSetupNumeric.DecimalPlaces.FieldName;
            NewUdfSetupNumeric.DecimalPlaces.Tag = initUdfSetupNumeric.DecimalPlaces.Tag;
            // Name's metadata group copies Key, both option-list flags, Mandatory, OptionListId,
            // ResourceId, Modifiable, FieldLabel, FieldName and Tag, like every other group here.
            NewUdfSetupNumeric.Name.Key = initUdfSetupNumeric.Name.Key;
            NewUdfSetupNumeric.Name.OptionListDefined = initUdfSetupNumeric.Name.OptionListDefined;
            NewUdfSetupNumeric.Name.OptionListExclusive = initUdfSetupNumeric.Name.OptionListExclusive;
            NewUdfSetupNumeric.Name.Mandatory = initUdfSetupNumeric.Name.Mandatory;
            NewUdfSetupNumeric.Name.OptionListId = initUdfSetupNumeric.Name.OptionListId;
            NewUdfSetupNumeric.Name.ResourceId = initUdfSetupNumeric.Name.ResourceId;
            NewUdfSetupNumeric.Name.Modifiable = initUdfSetupNumeric.Name.Modifiable;
            NewUdfSetupNumeric.Name.FieldLabel = initUdfSetupNumeric.Name.FieldLabel;
            NewUdfSetupNumeric.Name.FieldName = initUdfSetupNumeric.Name.FieldName;
            NewUdfSetupNumeric.Name.Tag = initUdfSetupNumeric.Name.Tag;
            NewUdfSetupNumeric.AlternateSortValue.Key = initUdfSetupNumeric.AlternateSortValue.Key;
            NewUdfSetupNumeric.AlternateSortValue.OptionListDefined = initUdfSetupNumeric.AlternateSortValue.OptionListDefined;
            NewUdfSetupNumeric.AlternateSortValue.OptionListExclusive = initUdfSetupNumeric.AlternateSortValue.OptionListExclusive;
            NewUdfSetupNumeric.AlternateSortValue.Mandatory = initUdfSetupNumeric.AlternateSortValue.Mandatory;
            NewUdfSetupNumeric.AlternateSortValue.OptionListId = initUdfSetupNumeric.AlternateSortValue.OptionListId;
            NewUdfSetupNumeric.AlternateSortValue.ResourceId = initUdfSetupNumeric.AlternateSortValue.ResourceId;
            NewUdfSetupNumeric.AlternateSortValue.Modifiable = initUdfSetupNumeric.AlternateSortValue.Modifiable;
            NewUdfSetupNumeric.AlternateSortValue.FieldLabel = initUdfSetupNumeric.AlternateSortValue.FieldLabel;
            NewUdfSetupNumeric.AlternateSortValue.FieldName = initUdfSetupNumeric.AlternateSortValue.FieldName;
            NewUdfSetupNumeric.AlternateSortValue.Tag = initUdfSetupNumeric.AlternateSortValue.Tag;
            // CreationDate's metadata group is separate from its value members above and does not
            // touch the date-time pattern set earlier.
            NewUdfSetupNumeric.CreationDate.Key = initUdfSetupNumeric.CreationDate.Key;
            NewUdfSetupNumeric.CreationDate.OptionListDefined = initUdfSetupNumeric.CreationDate.OptionListDefined;
            NewUdfSetupNumeric.CreationDate.OptionListExclusive = initUdfSetupNumeric.CreationDate.OptionListExclusive;
            NewUdfSetupNumeric.CreationDate.Mandatory = initUdfSetupNumeric.CreationDate.Mandatory;
            NewUdfSetupNumeric.CreationDate.OptionListId = initUdfSetupNumeric.CreationDate.OptionListId;
            NewUdfSetupNumeric.CreationDate.ResourceId = initUdfSetupNumeric.CreationDate.ResourceId;
            NewUdfSetupNumeric.CreationDate.Modifiable = initUdfSetupNumeric.CreationDate.Modifiable;
            NewUdfSetupNumeric.CreationDate.FieldLabel = initUdfSetupNumeric.CreationDate.FieldLabel;
            NewUdfSetupNumeric.CreationDate.FieldName = initUdfSetupNumeric.CreationDate.FieldName;
            NewUdfSetupNumeric.CreationDate.Tag = initUdfSetupNumeric.CreationDate.Tag;
            NewUdfSetupNumeric.Creator.Key = initUdfSetupNumeric.Creator.Key;
            NewUdfSetupNumeric.Creator.OptionListDefined = initUdfSetupNumeric.Creator.OptionListDefined;
            NewUdfSetupNumeric.Creator.OptionListExclusive = initUdfSetupNumeric.Creator.OptionListExclusive;
            NewUdfSetupNumeric.Creator.Mandatory = initUdfSetupNumeric.Creator.Mandatory;
            NewUdfSetupNumeric.Creator.OptionListId = initUdfSetupNumeric.Creator.OptionListId;
            NewUdfSetupNumeric.Creator.ResourceId = initUdfSetupNumeric.Creator.ResourceId;
            NewUdfSetupNumeric.Creator.Modifiable = initUdfSetupNumeric.Creator.Modifiable;
            NewUdfSetupNumeric.Creator.FieldLabel = initUdfSetupNumeric.Creator.FieldLabel;
            NewUdfSetupNumeric.Creator.FieldName = initUdfSetupNumeric.Creator.FieldName;
            NewUdfSetupNumeric.Creator.Tag = initUdfSetupNumeric.Creator.Tag;
            // RequestedBy's group follows Creator's and matches it member for member, so the two
            // stay aligned if either is edited.
            NewUdfSetupNumeric.RequestedBy.Key = initUdfSetupNumeric.RequestedBy.Key;
            NewUdfSetupNumeric.RequestedBy.OptionListDefined = initUdfSetupNumeric.RequestedBy.OptionListDefined;
            NewUdfSetupNumeric.RequestedBy.OptionListExclusive = initUdfSetupNumeric.RequestedBy.OptionListExclusive;
            NewUdfSetupNumeric.RequestedBy.Mandatory = initUdfSetupNumeric.RequestedBy.Mandatory;
            NewUdfSetupNumeric.RequestedBy.OptionListId = initUdfSetupNumeric.RequestedBy.OptionListId;
            NewUdfSetupNumeric.RequestedBy.ResourceId = initUdfSetupNumeric.RequestedBy.ResourceId;
            NewUdfSetupNumeric.RequestedBy.Modifiable = initUdfSetupNumeric.RequestedBy.Modifiable;
            NewUdfSetupNumeric.RequestedBy.FieldLabel = initUdfSetupNumeric.RequestedBy.FieldLabel;
            NewUdfSetupNumeric.RequestedBy.FieldName = initUdfSetupNumeric.RequestedBy.FieldName;
            NewUdfSetupNumeric.RequestedBy.Tag = initUdfSetupNumeric.RequestedBy.Tag;
            NewUdfSetupNumeric.Owner.Key = initUdfSetupNumeric.Owner.Key;
            NewUdfSetupNumeric.Owner.OptionListDefined = initUdfSetupNumeric.Owner.OptionListDefined;
            NewUdfSetupNumeric.Owner.OptionListExclusive = initUdfSetupNumeric.Owner.OptionListExclusive;
            NewUdfSetupNumeric.Owner.Mandatory = initUdfSetupNumeric.Owner.Mandatory;
            NewUdfSetupNumeric.Owner.OptionListId = initUdfSetupNumeric.Owner.OptionListId;
            NewUdfSetupNumeric.Owner.ResourceId = initUdfSetupNumeric.Owner.ResourceId;
            NewUdfSetupNumeric.Owner.Modifiable = initUdfSetupNumeric.Owner.Modifiable;
            NewUdfSetupNumeric.Owner.FieldLabel = initUdfSetupNumeric.Owner.FieldLabel;
            NewUdfSetupNumeric.Owner.FieldName = initUdfSetupNumeric.Owner.FieldName;
            NewUdfSetupNumeric.Owner.Tag = initUdfSetupNumeric.Owner.Tag;
            NewUdfSetupNumeric.ReadAccess.Key = initUdfSetupNumeric.ReadAccess.Key;
            NewUdfSetupNumeric.ReadAccess.OptionListDefined = initUdfSetupNumeric.ReadAccess.OptionListDefined;
            NewUdfSetupNumeric.ReadAccess.OptionListExclusive = initUdfSetupNumeric.ReadAccess.OptionListExclusive;
            NewUdfSetupNumeric.ReadAccess.Mandatory = initUdfSetupNumeric.ReadAccess.Mandatory;
            NewUdfSetupNumeric.ReadAccess.OptionListId = initUdfSetupNumeric.ReadAccess.OptionListId;
            NewUdfSetupNumeric.ReadAccess.ResourceId = initUdfSetupNumeric.ReadAccess.ResourceId;
            NewUdfSetupNumeric.ReadAccess.Modifiable = initUdfSetupNumeric.ReadAccess.Modifiable;
            NewUdfSetupNumeric.ReadAccess.FieldLabel = initUdfSetupNumeric.ReadAccess.FieldLabel;
            NewUdfSetupNumeric.ReadAccess.FieldName = initUdfSetupNumeric.ReadAccess.FieldName;
            NewUdfSetupNumeric.ReadAccess.Tag = initUdfSetupNumeric.ReadAccess.Tag;
            // In the Mandatory field's group, Mandatory.Mandatory is the field-level flag and is
            // separate from Mandatory.Value copied in the UdfSetup block. Each is copied on its
            // own line from the default object.
            NewUdfSetupNumeric.Mandatory.Key = initUdfSetupNumeric.Mandatory.Key;
            NewUdfSetupNumeric.Mandatory.OptionListDefined = initUdfSetupNumeric.Mandatory.OptionListDefined;
            NewUdfSetupNumeric.Mandatory.OptionListExclusive = initUdfSetupNumeric.Mandatory.OptionListExclusive;
            NewUdfSetupNumeric.Mandatory.Mandatory = initUdfSetupNumeric.Mandatory.Mandatory;
            NewUdfSetupNumeric.Mandatory.OptionListId = initUdfSetupNumeric.Mandatory.OptionListId;
            NewUdfSetupNumeric.Mandatory.ResourceId = initUdfSetupNumeric.Mandatory.ResourceId;
            NewUdfSetupNumeric.Mandatory.Modifiable = initUdfSetupNumeric.Mandatory.Modifiable;
            NewUdfSetupNumeric.Mandatory.FieldLabel = initUdfSetupNumeric.Mandatory.FieldLabel;
            NewUdfSetupNumeric.Mandatory.FieldName = initUdfSetupNumeric.Mandatory.FieldName;
            NewUdfSetupNumeric.Mandatory.Tag = initUdfSetupNumeric.Mandatory.Tag;
            NewUdfSetupNumeric.Inactive.Key = initUdfSetupNumeric.Inactive.Key;
            NewUdfSetupNumeric.Inactive.OptionListDefined = initUdfSetupNumeric.Inactive.OptionListDefined;
            NewUdfSetupNumeric.Inactive.OptionListExclusive = initUdfSetupNumeric.Inactive.OptionListExclusive;
            NewUdfSetupNumeric.Inactive.Mandatory = initUdfSetupNumeric.Inactive.Mandatory;
            NewUdfSetupNumeric.Inactive.OptionListId = initUdfSetupNumeric.Inactive.OptionListId;
            NewUdfSetupNumeric.Inactive.ResourceId = initUdfSetupNumeric.Inactive.ResourceId;
            NewUdfSetupNumeric.Inactive.Modifiable = initUdfSetupNumeric.Inactive.Modifiable;
            NewUdfSetupNumeric.Inactive.FieldLabel = initUdfSetupNumeric.Inactive.FieldLabel;
            NewUdfSetupNumeric.Inactive.FieldName = initUdfSetupNumeric.Inactive.FieldName;
            NewUdfSetupNumeric.Inactive.Tag = initUdfSetupNumeric.Inactive.Tag;
            // ParentFolder's group is the last one for a field that also had character limits
            // copied above.
            NewUdfSetupNumeric.ParentFolder.Key = initUdfSetupNumeric.ParentFolder.Key;
            NewUdfSetupNumeric.ParentFolder.OptionListDefined = initUdfSetupNumeric.ParentFolder.OptionListDefined;
            NewUdfSetupNumeric.ParentFolder.OptionListExclusive = initUdfSetupNumeric.ParentFolder.OptionListExclusive;
            NewUdfSetupNumeric.ParentFolder.Mandatory = initUdfSetupNumeric.ParentFolder.Mandatory;
            NewUdfSetupNumeric.ParentFolder.OptionListId = initUdfSetupNumeric.ParentFolder.OptionListId;
            NewUdfSetupNumeric.ParentFolder.ResourceId = initUdfSetupNumeric.ParentFolder.ResourceId;
            NewUdfSetupNumeric.ParentFolder.Modifiable = initUdfSetupNumeric.ParentFolder.Modifiable;
            NewUdfSetupNumeric.ParentFolder.FieldLabel = initUdfSetupNumeric.ParentFolder.FieldLabel;
            NewUdfSetupNumeric.ParentFolder.FieldName = initUdfSetupNumeric.ParentFolder.FieldName;
            NewUdfSetupNumeric.ParentFolder.Tag = initUdfSetupNumeric.ParentFolder.Tag;
            // Company, Individual and Contact end the metadata groups and match the three fields
            // whose Value alone was copied in the UdfSetup block.
            NewUdfSetupNumeric.Company.Key = initUdfSetupNumeric.Company.Key;
            NewUdfSetupNumeric.Company.OptionListDefined = initUdfSetupNumeric.Company.OptionListDefined;
            NewUdfSetupNumeric.Company.OptionListExclusive = initUdfSetupNumeric.Company.OptionListExclusive;
            NewUdfSetupNumeric.Company.Mandatory = initUdfSetupNumeric.Company.Mandatory;
            NewUdfSetupNumeric.Company.OptionListId = initUdfSetupNumeric.Company.OptionListId;
            NewUdfSetupNumeric.Company.ResourceId = initUdfSetupNumeric.Company.ResourceId;
            NewUdfSetupNumeric.Company.Modifiable = initUdfSetupNumeric.Company.Modifiable;
            NewUdfSetupNumeric.Company.FieldLabel = initUdfSetupNumeric.Company.FieldLabel;
            NewUdfSetupNumeric.Company.FieldName = initUdfSetupNumeric.Company.FieldName;
            NewUdfSetupNumeric.Company.Tag = initUdfSetupNumeric.Company.Tag;
            NewUdfSetupNumeric.Individual.Key = initUdfSetupNumeric.Individual.Key;
            NewUdfSetupNumeric.Individual.OptionListDefined = initUdfSetupNumeric.Individual.OptionListDefined;
            NewUdfSetupNumeric.Individual.OptionListExclusive = initUdfSetupNumeric.Individual.OptionListExclusive;
            NewUdfSetupNumeric.Individual.Mandatory = initUdfSetupNumeric.Individual.Mandatory;
            NewUdfSetupNumeric.Individual.OptionListId = initUdfSetupNumeric.Individual.OptionListId;
            NewUdfSetupNumeric.Individual.ResourceId = initUdfSetupNumeric.Individual.ResourceId;
            NewUdfSetupNumeric.Individual.Modifiable = initUdfSetupNumeric.Individual.Modifiable;
            NewUdfSetupNumeric.Individual.FieldLabel = initUdfSetupNumeric.Individual.FieldLabel;
            NewUdfSetupNumeric.Individual.FieldName = initUdfSetupNumeric.Individual.FieldName;
            NewUdfSetupNumeric.Individual.Tag = initUdfSetupNumeric.Individual.Tag;
            NewUdfSetupNumeric.Contact.Key = initUdfSetupNumeric.Contact.Key;
            NewUdfSetupNumeric.Contact.OptionListDefined = initUdfSetupNumeric.Contact.OptionListDefined;
            NewUdfSetupNumeric.Contact.OptionListExclusive = initUdfSetupNumeric.Contact.OptionListExclusive;
            NewUdfSetupNumeric.Contact.Mandatory = initUdfSetupNumeric.Contact.Mandatory;
            NewUdfSetupNumeric.Contact.OptionListId = initUdfSetupNumeric.Contact.OptionListId;
            NewUdfSetupNumeric.Contact.ResourceId = initUdfSetupNumeric.Contact.ResourceId;
            NewUdfSetupNumeric.Contact.Modifiable = initUdfSetupNumeric.Contact.Modifiable;
            NewUdfSetupNumeric.Contact.FieldLabel = initUdfSetupNumeric.Contact.FieldLabel;
            NewUdfSetupNumeric.Contact.FieldName = initUdfSetupNumeric.Contact.FieldName;
            // Contact.Tag completes the metadata copy, so any exception after this point can only
            // come from the Key assignment below.
            NewUdfSetupNumeric.Contact.Tag = initUdfSetupNumeric.Contact.Tag;
            #endregion

            #region MxObject
            // The setup's own Key is whatever the default constructor assigned, and the returned
            // object carries it unchanged.
            NewUdfSetupNumeric.Key = initUdfSetupNumeric.Key;
            #endregion

            #endregion

        }
        catch (MxException mxException)
        {
            // Only MxException is caught. On this path the caller gets false, and
            // NewUdfSetupNumeric is either null or the partly copied object, depending on where
            // the exception was raised.
            returnValue = false;
            // errMsg is filled only from the exception's ErrorDetail and ErrorMessage members, so
            // no stack trace or other exception data reaches the caller.
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        // True whenever the whole copy finished, and false only after an MxException, in which
        // case errMsg is non-null.
        return returnValue;
    }

}
