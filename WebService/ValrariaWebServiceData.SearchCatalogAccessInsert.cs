/*
 * Turns one web service call into a stored saved-search catalog record and sends the stored state
 * back to the caller. SearchCatalogAccessInsert builds a Valraria.Data.SearchCatalog from
 * sKeyToSpecifyType and copies in each caller value whose field that new object reports as
 * Modifiable. It then passes the object to Insert on a SearchCatalogAccess created from the login
 * string, and finally copies values and field metadata from the DLL object back into the ref
 * parameter. The order is fixed as copy-in, Insert, copy-back, so the caller receives what the DLL
 * object holds after Insert rather than an echo of what it sent. Only Valraria.Data.MxException is
 * turned into a false result with errMsg filled.
 */
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// Creates a new saved-search catalog entry from the caller's settings and inserts it. On
    /// success it returns true, leaves errMsg null, and overwrites pSearchCatalog with the stored
    /// values and field metadata. On a Valraria.Data.MxException it returns false, fills errMsg,
    /// and leaves pSearchCatalog as the caller sent it. Any other exception type is not caught and
    /// reaches the web service caller.
    /// </summary>
    [WebMethod]
    public bool SearchCatalogAccessInsert(string sLoginString, ref SearchCatalog pSearchCatalog, string sKeyToSpecifyType, out ErrorMessage errMsg)
    {
        // default results
        bool result = true;
        // errMsg is an out parameter, so it must be assigned on every path before returning. Null
        // here is the success signal, and only the MxException handler below replaces it. result
        // likewise stays true unless that handler runs.
        errMsg = null;

        // convert web service data object to ValrariaData dll data object
        try
        {
            // Every step from here through the copy-back is inside one try block. An MxException
            // raised while getting the master, creating the access object, inserting or reading
            // back therefore ends the method with false instead of reaching the caller. Other
            // exception types are not caught, such as a NullReferenceException from a null
            // pSearchCatalog or a null sub-field read during the copy-in.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // sLoginString is used only here. It is handed to CreateSearchCatalogAccess and is not
            // checked or read anywhere else in this method, so any validation of it happens in
            // that call or in later calls on the access object.
            SearchCatalogAccess searchCatalogAccess = addressBookMaster.CreateSearchCatalogAccess(sLoginString);
            // This is set before Insert, which is the only other call made on the access object
            // here. The FieldLabel values copied back below are whatever the DLL object holds
            // after Insert has run with this setting.
            searchCatalogAccess.PopulateFieldLabels = false;
            // The DLL object is built from sKeyToSpecifyType, not from the caller's SearchCatalog,
            // so its starting values and each field's Modifiable flag come from this constructor.
            // The blocks below copy a caller field in only where that flag is true. Any other
            // field keeps its constructed value, and the caller's value for it is dropped without
            // an error.
            Valraria.Data.SearchCatalog DLL_SearchCatalog = new Valraria.Data.SearchCatalog(sKeyToSpecifyType);
            // Owner, ReadAccess and Name share one pattern: Value is copied only when the caller's
            // string is neither null nor empty, while Tag is copied whenever the field is
            // Modifiable. For example, a caller sending Owner.Value as "" along with some Tag
            // leaves Owner.Value at its constructed value but still stores the caller's Tag.
            if (DLL_SearchCatalog.Owner.Modifiable)
            {
                // A null or empty string means the constructed value is kept, so the caller cannot
                // blank out Owner through this call. The copy-back after Insert then returns the
                // kept value, which is how the caller learns what was actually stored.
                if (pSearchCatalog.Owner.Value != null && pSearchCatalog.Owner.Value != "")
                    DLL_SearchCatalog.Owner.Value = pSearchCatalog.Owner.Value;
                // Tag is taken even when Value was skipped by the check above, so a caller's Tag
                // can be stored alongside a constructed Value.
                DLL_SearchCatalog.Owner.Tag = pSearchCatalog.Owner.Tag;
            }
            // ReadAccess follows the same null-or-empty rule as Owner. If ReadAccess.Value arrives
            // null, the constructed ReadAccess.Value stays in place and is what the caller gets
            // back at the copy-back.
            if (DLL_SearchCatalog.ReadAccess.Modifiable)
            {
                if (pSearchCatalog.ReadAccess.Value != null && pSearchCatalog.ReadAccess.Value != "")
                    DLL_SearchCatalog.ReadAccess.Value = pSearchCatalog.ReadAccess.Value;
                DLL_SearchCatalog.ReadAccess.Tag = pSearchCatalog.ReadAccess.Tag;
            }
            // Name is the last field with an emptiness check on Value. Every field after it copies
            // Value as sent whenever Modifiable is true.
            if (DLL_SearchCatalog.Name.Modifiable)
            {
                if (pSearchCatalog.Name.Value != null && pSearchCatalog.Name.Value != "")
                    DLL_SearchCatalog.Name.Value = pSearchCatalog.Name.Value;
                DLL_SearchCatalog.Name.Tag = pSearchCatalog.Name.Tag;
            }
            // From here on, Value is copied without any null or emptiness test whenever the field
            // is Modifiable, so the caller's value replaces the constructed one whatever it is.
            // This method does not compare it against MaximumValue or MinimumValue; those bounds
            // are only read back after Insert.
            if (DLL_SearchCatalog.MaximumNumberOfRecords.Modifiable)
            {
                DLL_SearchCatalog.MaximumNumberOfRecords.Value = pSearchCatalog.MaximumNumberOfRecords.Value;
                DLL_SearchCatalog.MaximumNumberOfRecords.Tag = pSearchCatalog.MaximumNumberOfRecords.Tag;
            }
            // ModifyCurrentListOption has the same shape as MaximumNumberOfRecords, including
            // MaximumValue and MinimumValue in the copy-back. Its Value is likewise copied exactly
            // as sent when the field is Modifiable.
            if (DLL_SearchCatalog.ModifyCurrentListOption.Modifiable)
            {
                DLL_SearchCatalog.ModifyCurrentListOption.Value = pSearchCatalog.ModifyCurrentListOption.Value;
                DLL_SearchCatalog.ModifyCurrentListOption.Tag = pSearchCatalog.ModifyCurrentListOption.Tag;
            }
            // From here to the end of the copy-in, each Property field uses the same pattern,
            // guarded only by its own Modifiable flag and copying Value and Tag. Adding a field to
            // SearchCatalog means adding a block here and a matching block in the copy-back. If
            // the block here is missing, the field stays at its constructed value; if the
            // copy-back block is missing, its stored state never reaches the caller.
            if (DLL_SearchCatalog.PropertyAbEntryOr.Modifiable)
            {
                DLL_SearchCatalog.PropertyAbEntryOr.Value = pSearchCatalog.PropertyAbEntryOr.Value;
                DLL_SearchCatalog.PropertyAbEntryOr.Tag = pSearchCatalog.PropertyAbEntryOr.Tag;
            }
            // Each flag is tested on the DLL object, never on the caller's object. A caller that
            // sends Modifiable as true cannot make a field writable this way, because the
            // copy-back overwrites that flag anyway.
            if (DLL_SearchCatalog.PropertyAbEntryPromptValues.Modifiable)
            {
                DLL_SearchCatalog.PropertyAbEntryPromptValues.Value = pSearchCatalog.PropertyAbEntryPromptValues.Value;
                DLL_SearchCatalog.PropertyAbEntryPromptValues.Tag = pSearchCatalog.PropertyAbEntryPromptValues.Tag;
            }
            if (DLL_SearchCatalog.PropertyAbEntryContact.Modifiable)
            {
                DLL_SearchCatalog.PropertyAbEntryContact.Value = pSearchCatalog.PropertyAbEntryContact.Value;
                DLL_SearchCatalog.PropertyAbEntryContact.Tag = pSearchCatalog.PropertyAbEntryContact.Tag;
            }
            // Value and Tag move together inside each guard. When a field is not Modifiable,
            // neither the caller's Value nor its Tag is kept for that field.
            if (DLL_SearchCatalog.PropertyAbEntryIndividual.Modifiable)
            {
                DLL_SearchCatalog.PropertyAbEntryIndividual.Value = pSearchCatalog.PropertyAbEntryIndividual.Value;
                DLL_SearchCatalog.PropertyAbEntryIndividual.Tag = pSearchCatalog.PropertyAbEntryIndividual.Tag;
            }
            if (DLL_SearchCatalog.PropertyAbEntryCompany.Modifiable)
            {
                DLL_SearchCatalog.PropertyAbEntryCompany.Value = pSearchCatalog.PropertyAbEntryCompany.Value;
                DLL_SearchCatalog.PropertyAbEntryCompany.Tag = pSearchCatalog.PropertyAbEntryCompany.Tag;
            }
            if (DLL_SearchCatalog.PropertyAbEntryNotLeadsOnly.Modifiable)
            {
                DLL_SearchCatalog.PropertyAbEntryNotLeadsOnly.Value = pSearchCatalog.PropertyAbEntryNotLeadsOnly.Value;
                DLL_SearchCatalog.PropertyAbEntryNotLeadsOnly.Tag = pSearchCatalog.PropertyAbEntryNotLeadsOnly.Tag;
            }
            if (DLL_SearchCatalog.PropertyAbEntryLeadsOnly.Modifiable)
            {
                DLL_SearchCatalog.PropertyAbEntryLeadsOnly.Value = pSearchCatalog.PropertyAbEntryLeadsOnly.Value;
                DLL_SearchCatalog.PropertyAbEntryLeadsOnly.Tag = pSearchCatalog.PropertyAbEntryLeadsOnly.Tag;
            }
            if (DLL_SearchCatalog.PropertyAbEntryMyLeadsOnly.Modifiable)
            {
                DLL_SearchCatalog.PropertyAbEntryMyLeadsOnly.Value = pSearchCatalog.PropertyAbEntryMyLeadsOnly.Value;
                DLL_SearchCatalog.PropertyAbEntryMyLeadsOnly.Tag = pSearchCatalog.PropertyAbEntryMyLeadsOnly.Tag;
            }
            // The PropertyOpportunity group starts here. Each field has its own Modifiable guard,
            // so any one of them can be accepted or ignored independently of its neighbours.
            if (DLL_SearchCatalog.PropertyOpportunityOr.Modifiable)
            {
                DLL_SearchCatalog.PropertyOpportunityOr.Value = pSearchCatalog.PropertyOpportunityOr.Value;
                DLL_SearchCatalog.PropertyOpportunityOr.Tag = pSearchCatalog.PropertyOpportunityOr.Tag;
            }
            if (DLL_SearchCatalog.PropertyOpportunityPromptValues.Modifiable)
            {
                DLL_SearchCatalog.PropertyOpportunityPromptValues.Value = pSearchCatalog.PropertyOpportunityPromptValues.Value;
                DLL_SearchCatalog.PropertyOpportunityPromptValues.Tag = pSearchCatalog.PropertyOpportunityPromptValues.Tag;
            }
            if (DLL_SearchCatalog.PropertyOpportunityNew.Modifiable)
            {
                DLL_SearchCatalog.PropertyOpportunityNew.Value = pSearchCatalog.PropertyOpportunityNew.Value;
                DLL_SearchCatalog.PropertyOpportunityNew.Tag = pSearchCatalog.PropertyOpportunityNew.Tag;
            }
            if (DLL_SearchCatalog.PropertyOpportunityInProgress.Modifiable)
            {
                DLL_SearchCatalog.PropertyOpportunityInProgress.Value = pSearchCatalog.PropertyOpportunityInProgress.Value;
                DLL_SearchCatalog.PropertyOpportunityInProgress.Tag = pSearchCatalog.PropertyOpportunityInProgress.Tag;
            }
            if (DLL_SearchCatalog.PropertyOpportunityWon.Modifiable)
            {
                DLL_SearchCatalog.PropertyOpportunityWon.Value = pSearchCatalog.PropertyOpportunityWon.Value;
                DLL_SearchCatalog.PropertyOpportunityWon.Tag = pSearchCatalog.PropertyOpportunityWon.Tag;
            }
            if (DLL_SearchCatalog.PropertyOpportunityLost.Modifiable)
            {
                DLL_SearchCatalog.PropertyOpportunityLost.Value = pSearchCatalog.PropertyOpportunityLost.Value;
                DLL_SearchCatalog.PropertyOpportunityLost.Tag = pSearchCatalog.PropertyOpportunityLost.Tag;
            }
            if (DLL_SearchCatalog.PropertyOpportunityAbandoned.Modifiable)
            {
                DLL_SearchCatalog.PropertyOpportunityAbandoned.Value = pSearchCatalog.PropertyOpportunityAbandoned.Value;
                DLL_SearchCatalog.PropertyOpportunityAbandoned.Tag = pSearchCatalog.PropertyOpportunityAbandoned.Tag;
            }
            if (DLL_SearchCatalog.PropertyOpportunitySuspended.Modifiable)
            {
                DLL_SearchCatalog.PropertyOpportunitySuspended.Value = pSearchCatalog.PropertyOpportunitySuspended.Value;
                DLL_SearchCatalog.PropertyOpportunitySuspended.Tag = pSearchCatalog.PropertyOpportunitySuspended.Tag;
            }
            // The PropertyCSCase pair is the last thing copied in. Anything the caller sets on
            // members not listed in these blocks, such as DisplayName or Key, is never sent to the
            // DLL object.
            if (DLL_SearchCatalog.PropertyCSCaseOr.Modifiable)
            {
                DLL_SearchCatalog.PropertyCSCaseOr.Value = pSearchCatalog.PropertyCSCaseOr.Value;
                DLL_SearchCatalog.PropertyCSCaseOr.Tag = pSearchCatalog.PropertyCSCaseOr.Tag;
            }
            if (DLL_SearchCatalog.PropertyCSCasePromptValues.Modifiable)
            {
                DLL_SearchCatalog.PropertyCSCasePromptValues.Value = pSearchCatalog.PropertyCSCasePromptValues.Value;
                DLL_SearchCatalog.PropertyCSCasePromptValues.Tag = pSearchCatalog.PropertyCSCasePromptValues.Tag;
            }
            // Insert runs only after every copy-in step, and pSearchCatalog has not been written
            // to yet. If Insert throws an MxException, the caller's object therefore goes back
            // unchanged, which matches the failure behaviour in the summary above.
            searchCatalogAccess.Insert(DLL_SearchCatalog);
            
            // The copy-back starts only after Insert returns, and unlike the copy-in it ignores
            // Modifiable. Every listed property is overwritten from the DLL object, including the
            // Value of fields the caller was not allowed to change, so the caller sees stored
            // state rather than its own input. Owner, ReadAccess and Name carry character limits
            // and user-or-group key constraints that the later fields do not.
            pSearchCatalog.Owner.MustBeUserOrGroupKey = DLL_SearchCatalog.Owner.MustBeUserOrGroupKey;
            pSearchCatalog.Owner.MustBeUserKey = DLL_SearchCatalog.Owner.MustBeUserKey;
            // The character limits are only returned here. This method never checks the copied-in
            // Owner.Value against them.
            pSearchCatalog.Owner.MaximumCharacters = DLL_SearchCatalog.Owner.MaximumCharacters;
            pSearchCatalog.Owner.MinimumCharacters = DLL_SearchCatalog.Owner.MinimumCharacters;
            // This Value may differ from what the caller sent. If the caller sent an empty Owner,
            // or Owner was not Modifiable, it is the value the DLL object holds after Insert, not
            // the caller's.
            pSearchCatalog.Owner.Value = DLL_SearchCatalog.Owner.Value;
            pSearchCatalog.Owner.Key = DLL_SearchCatalog.Owner.Key;
            pSearchCatalog.Owner.OptionListDefined = DLL_SearchCatalog.Owner.OptionListDefined;
            pSearchCatalog.Owner.OptionListExclusive = DLL_SearchCatalog.Owner.OptionListExclusive;
            pSearchCatalog.Owner.Mandatory = DLL_SearchCatalog.Owner.Mandatory;
            pSearchCatalog.Owner.OptionListId = DLL_SearchCatalog.Owner.OptionListId;
            pSearchCatalog.Owner.ResourceId = DLL_SearchCatalog.Owner.ResourceId;
            // Modifiable is read after Insert, while the copy-in above tested the same property
            // before Insert. The caller gets the post-Insert flag in place of whatever it sent.
            pSearchCatalog.Owner.Modifiable = DLL_SearchCatalog.Owner.Modifiable;
            // FieldLabel is read back after Insert has run with PopulateFieldLabels set to false
            // on the access object.
            pSearchCatalog.Owner.FieldLabel = DLL_SearchCatalog.Owner.FieldLabel;
            pSearchCatalog.Owner.FieldName = DLL_SearchCatalog.Owner.FieldName;
            // Tag travels both ways. It went in only when Owner was Modifiable, but it comes back
            // whatever that flag is.
            pSearchCatalog.Owner.Tag = DLL_SearchCatalog.Owner.Tag;

            // ReadAccess returns the same fifteen properties as Owner, in the same order. When a
            // metadata property is added, all three string-field blocks need it to stay matched.
            pSearchCatalog.ReadAccess.MustBeUserOrGroupKey = DLL_SearchCatalog.ReadAccess.MustBeUserOrGroupKey;
            pSearchCatalog.ReadAccess.MustBeUserKey = DLL_SearchCatalog.ReadAccess.MustBeUserKey;
            pSearchCatalog.ReadAccess.MaximumCharacters = DLL_SearchCatalog.ReadAccess.MaximumCharacters;
            pSearchCatalog.ReadAccess.MinimumCharacters = DLL_SearchCatalog.ReadAccess.MinimumCharacters;
            // A null ReadAccess.Value sent by the caller is replaced here by the DLL object's
            // value, so null in becomes whatever the constructor or Insert left there.
            pSearchCatalog.ReadAccess.Value = DLL_SearchCatalog.ReadAccess.Value;
            pSearchCatalog.ReadAccess.Key = DLL_SearchCatalog.ReadAccess.Key;
            pSearchCatalog.ReadAccess.OptionListDefined = DLL_SearchCatalog.ReadAccess.OptionListDefined;
            pSearchCatalog.ReadAccess.OptionListExclusive = DLL_SearchCatalog.ReadAccess.OptionListExclusive;
            pSearchCatalog.ReadAccess.Mandatory = DLL_SearchCatalog.ReadAccess.Mandatory;
            pSearchCatalog.ReadAccess.OptionListId = DLL_SearchCatalog.ReadAccess.OptionListId;
            pSearchCatalog.ReadAccess.ResourceId = DLL_SearchCatalog.ReadAccess.ResourceId;
            pSearchCatalog.ReadAccess.Modifiable = DLL_SearchCatalog.ReadAccess.Modifiable;
            pSearchCatalog.ReadAccess.FieldLabel = DLL_SearchCatalog.ReadAccess.FieldLabel;
            pSearchCatalog.ReadAccess.FieldName = DLL_SearchCatalog.ReadAccess.FieldName;
            pSearchCatalog.ReadAccess.Tag = DLL_SearchCatalog.ReadAccess.Tag;

            // Name is the third and last field returning the full fifteen-property set with
            // character limits and key constraints.
            pSearchCatalog.Name.MustBeUserOrGroupKey = DLL_SearchCatalog.Name.MustBeUserOrGroupKey;
            pSearchCatalog.Name.MustBeUserKey = DLL_SearchCatalog.Name.MustBeUserKey;
            pSearchCatalog.Name.MaximumCharacters = DLL_SearchCatalog.Name.MaximumCharacters;
            pSearchCatalog.Name.MinimumCharacters = DLL_SearchCatalog.Name.MinimumCharacters;
            // Name.Value is returned after Insert. The caller should read the stored name from
            // here rather than assume its own value was kept.
            pSearchCatalog.Name.Value = DLL_SearchCatalog.Name.Value;
            pSearchCatalog.Name.Key = DLL_SearchCatalog.Name.Key;
            pSearchCatalog.Name.OptionListDefined = DLL_SearchCatalog.Name.OptionListDefined;
            pSearchCatalog.Name.OptionListExclusive = DLL_SearchCatalog.Name.OptionListExclusive;
            pSearchCatalog.Name.Mandatory = DLL_SearchCatalog.Name.Mandatory;
            pSearchCatalog.Name.OptionListId = DLL_SearchCatalog.Name.OptionListId;
            pSearchCatalog.Name.ResourceId = DLL_SearchCatalog.Name.ResourceId;
            pSearchCatalog.Name.Modifiable = DLL_SearchCatalog.Name.Modifiable;
            pSearchCatalog.Name.FieldLabel = DLL_SearchCatalog.Name.FieldLabel;
            pSearchCatalog.Name.FieldName = DLL_SearchCatalog.Name.FieldName;
            pSearchCatalog.Name.Tag = DLL_SearchCatalog.Name.Tag;

            // MaximumNumberOfRecords and ModifyCurrentListOption each return thirteen properties.
            // MaximumValue and MinimumValue stand in for the four character and key constraints
            // that the string fields carry.
            pSearchCatalog.MaximumNumberOfRecords.Value = DLL_SearchCatalog.MaximumNumberOfRecords.Value;
            // The range bounds are only read back here. This method never compares the Value it
            // copied in against them.
            pSearchCatalog.MaximumNumberOfRecords.MaximumValue = DLL_SearchCatalog.MaximumNumberOfRecords.MaximumValue;
            pSearchCatalog.MaximumNumberOfRecords.MinimumValue = DLL_SearchCatalog.MaximumNumberOfRecords.MinimumValue;
            pSearchCatalog.MaximumNumberOfRecords.Key = DLL_SearchCatalog.MaximumNumberOfRecords.Key;
            pSearchCatalog.MaximumNumberOfRecords.OptionListDefined = DLL_SearchCatalog.MaximumNumberOfRecords.OptionListDefined;
            pSearchCatalog.MaximumNumberOfRecords.OptionListExclusive = DLL_SearchCatalog.MaximumNumberOfRecords.OptionListExclusive;
            pSearchCatalog.MaximumNumberOfRecords.Mandatory = DLL_SearchCatalog.MaximumNumberOfRecords.Mandatory;
            pSearchCatalog.MaximumNumberOfRecords.OptionListId = DLL_SearchCatalog.MaximumNumberOfRecords.OptionListId;
            pSearchCatalog.MaximumNumberOfRecords.ResourceId = DLL_SearchCatalog.MaximumNumberOfRecords.ResourceId;
            pSearchCatalog.MaximumNumberOfRecords.Modifiable = DLL_SearchCatalog.MaximumNumberOfRecords.Modifiable;
            pSearchCatalog.MaximumNumberOfRecords.FieldLabel = DLL_SearchCatalog.MaximumNumberOfRecords.FieldLabel;
            pSearchCatalog.MaximumNumberOfRecords.FieldName = DLL_SearchCatalog.MaximumNumberOfRecords.FieldName;
            pSearchCatalog.MaximumNumberOfRecords.Tag = DLL_SearchCatalog.MaximumNumberOfRecords.Tag;

            // ModifyCurrentListOption returns the same thirteen properties as
            // MaximumNumberOfRecords, and its Value also ignores whether the caller's copy-in was
            // accepted.
            pSearchCatalog.ModifyCurrentListOption.Value = DLL_SearchCatalog.ModifyCurrentListOption.Value;
            pSearchCatalog.ModifyCurrentListOption.MaximumValue = DLL_SearchCatalog.ModifyCurrentListOption.MaximumValue;
            pSearchCatalog.ModifyCurrentListOption.MinimumValue = DLL_SearchCatalog.ModifyCurrentListOption.MinimumValue;
            pSearchCatalog.ModifyCurrentListOption.Key = DLL_SearchCatalog.ModifyCurrentListOption.Key;
            pSearchCatalog.ModifyCurrentListOption.OptionListDefined = DLL_SearchCatalog.ModifyCurrentListOption.OptionListDefined;
            pSearchCatalog.ModifyCurrentListOption.OptionListExclusive = DLL_SearchCatalog.ModifyCurrentListOption.OptionListExclusive;
            pSearchCatalog.ModifyCurrentListOption.Mandatory = DLL_SearchCatalog.ModifyCurrentListOption.Mandatory;
            pSearchCatalog.ModifyCurrentListOption.OptionListId = DLL_SearchCatalog.ModifyCurrentListOption.OptionListId;
            pSearchCatalog.ModifyCurrentListOption.ResourceId = DLL_SearchCatalog.ModifyCurrentListOption.ResourceId;
            pSearchCatalog.ModifyCurrentListOption.Modifiable = DLL_SearchCatalog.ModifyCurrentListOption.Modifiable;
            pSearchCatalog.ModifyCurrentListOption.FieldLabel = DLL_SearchCatalog.ModifyCurrentListOption.FieldLabel;
            pSearchCatalog.ModifyCurrentListOption.FieldName = DLL_SearchCatalog.ModifyCurrentListOption.FieldName;
            pSearchCatalog.ModifyCurrentListOption.Tag = DLL_SearchCatalog.ModifyCurrentListOption.Tag;

            // From PropertyAbEntryOr on, each field returns eleven properties with neither
            // character limits nor range bounds. These are Value, Key, OptionListDefined,
            // OptionListExclusive, Mandatory, OptionListId, ResourceId, Modifiable, FieldLabel,
            // FieldName and Tag.
            pSearchCatalog.PropertyAbEntryOr.Value = DLL_SearchCatalog.PropertyAbEntryOr.Value;
            pSearchCatalog.PropertyAbEntryOr.Key = DLL_SearchCatalog.PropertyAbEntryOr.Key;
            pSearchCatalog.PropertyAbEntryOr.OptionListDefined = DLL_SearchCatalog.PropertyAbEntryOr.OptionListDefined;
            pSearchCatalog.PropertyAbEntryOr.OptionListExclusive = DLL_SearchCatalog.PropertyAbEntryOr.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryOr.Mandatory = DLL_SearchCatalog.PropertyAbEntryOr.Mandatory;
            pSearchCatalog.PropertyAbEntryOr.OptionListId = DLL_SearchCatalog.PropertyAbEntryOr.OptionListId;
            pSearchCatalog.PropertyAbEntryOr.ResourceId = DLL_SearchCatalog.PropertyAbEntryOr.ResourceId;
            pSearchCatalog.PropertyAbEntryOr.Modifiable = DLL_SearchCatalog.PropertyAbEntryOr.Modifiable;
            pSearchCatalog.PropertyAbEntryOr.FieldLabel = DLL_SearchCatalog.PropertyAbEntryOr.FieldLabel;
            pSearchCatalog.PropertyAbEntryOr.FieldName = DLL_SearchCatalog.PropertyAbEntryOr.FieldName;
            pSearchCatalog.PropertyAbEntryOr.Tag = DLL_SearchCatalog.PropertyAbEntryOr.Tag;

            // Like every block after Insert, this one runs whether or not the matching copy-in
            // block ran. A field skipped on the way in still has its stored state reported on the
            // way out.
            pSearchCatalog.PropertyAbEntryPromptValues.Value = DLL_SearchCatalog.PropertyAbEntryPromptValues.Value;
            pSearchCatalog.PropertyAbEntryPromptValues.Key = DLL_SearchCatalog.PropertyAbEntryPromptValues.Key;
            pSearchCatalog.PropertyAbEntryPromptValues.OptionListDefined = DLL_SearchCatalog.PropertyAbEntryPromptValues.OptionListDefined;
            pSearchCatalog.PropertyAbEntryPromptValues.OptionListExclusive = DLL_SearchCatalog.PropertyAbEntryPromptValues.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryPromptValues.Mandatory = DLL_SearchCatalog.PropertyAbEntryPromptValues.Mandatory;
            pSearchCatalog.PropertyAbEntryPromptValues.OptionListId = DLL_SearchCatalog.PropertyAbEntryPromptValues.OptionListId;
            pSearchCatalog.PropertyAbEntryPromptValues.ResourceId = DLL_SearchCatalog.PropertyAbEntryPromptValues.ResourceId;
            pSearchCatalog.PropertyAbEntryPromptValues.Modifiable = DLL_SearchCatalog.PropertyAbEntryPromptValues.Modifiable;
            pSearchCatalog.PropertyAbEntryPromptValues.FieldLabel = DLL_SearchCatalog.PropertyAbEntryPromptValues.FieldLabel;
            pSearchCatalog.PropertyAbEntryPromptValues.FieldName = DLL_SearchCatalog.PropertyAbEntryPromptValues.FieldName;
            pSearchCatalog.PropertyAbEntryPromptValues.Tag = DLL_SearchCatalog.PropertyAbEntryPromptValues.Tag;

            // Key is returned per field as well as for the whole catalog, and each is read from
            // the DLL object after Insert.
            pSearchCatalog.PropertyAbEntryContact.Value = DLL_SearchCatalog.PropertyAbEntryContact.Value;
            pSearchCatalog.PropertyAbEntryContact.Key = DLL_SearchCatalog.PropertyAbEntryContact.Key;
            pSearchCatalog.PropertyAbEntryContact.OptionListDefined = DLL_SearchCatalog.PropertyAbEntryContact.OptionListDefined;
            pSearchCatalog.PropertyAbEntryContact.OptionListExclusive = DLL_SearchCatalog.PropertyAbEntryContact.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryContact.Mandatory = DLL_SearchCatalog.PropertyAbEntryContact.Mandatory;
            pSearchCatalog.PropertyAbEntryContact.OptionListId = DLL_SearchCatalog.PropertyAbEntryContact.OptionListId;
            pSearchCatalog.PropertyAbEntryContact.ResourceId = DLL_SearchCatalog.PropertyAbEntryContact.ResourceId;
            pSearchCatalog.PropertyAbEntryContact.Modifiable = DLL_SearchCatalog.PropertyAbEntryContact.Modifiable;
            pSearchCatalog.PropertyAbEntryContact.FieldLabel = DLL_SearchCatalog.PropertyAbEntryContact.FieldLabel;
            pSearchCatalog.PropertyAbEntryContact.FieldName = DLL_SearchCatalog.PropertyAbEntryContact.FieldName;
            pSearchCatalog.PropertyAbEntryContact.Tag = DLL_SearchCatalog.PropertyAbEntryContact.Tag;

            // Value is overwritten here whatever the caller sent. A field the constructor marked
            // not Modifiable therefore comes back with the DLL object's value even if the caller
            // set a different one.
            pSearchCatalog.PropertyAbEntryIndividual.Value = DLL_SearchCatalog.PropertyAbEntryIndividual.Value;
            pSearchCatalog.PropertyAbEntryIndividual.Key = DLL_SearchCatalog.PropertyAbEntryIndividual.Key;
            pSearchCatalog.PropertyAbEntryIndividual.OptionListDefined = DLL_SearchCatalog.PropertyAbEntryIndividual.OptionListDefined;
            pSearchCatalog.PropertyAbEntryIndividual.OptionListExclusive = DLL_SearchCatalog.PropertyAbEntryIndividual.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryIndividual.Mandatory = DLL_SearchCatalog.PropertyAbEntryIndividual.Mandatory;
            pSearchCatalog.PropertyAbEntryIndividual.OptionListId = DLL_SearchCatalog.PropertyAbEntryIndividual.OptionListId;
            pSearchCatalog.PropertyAbEntryIndividual.ResourceId = DLL_SearchCatalog.PropertyAbEntryIndividual.ResourceId;
            pSearchCatalog.PropertyAbEntryIndividual.Modifiable = DLL_SearchCatalog.PropertyAbEntryIndividual.Modifiable;
            pSearchCatalog.PropertyAbEntryIndividual.FieldLabel = DLL_SearchCatalog.PropertyAbEntryIndividual.FieldLabel;
            pSearchCatalog.PropertyAbEntryIndividual.FieldName = DLL_SearchCatalog.PropertyAbEntryIndividual.FieldName;
            pSearchCatalog.PropertyAbEntryIndividual.Tag = DLL_SearchCatalog.PropertyAbEntryIndividual.Tag;

            // OptionListId and ResourceId are copied as opaque values. This method neither reads
            // nor transforms them.
            pSearchCatalog.PropertyAbEntryCompany.Value = DLL_SearchCatalog.PropertyAbEntryCompany.Value;
            pSearchCatalog.PropertyAbEntryCompany.Key = DLL_SearchCatalog.PropertyAbEntryCompany.Key;
            pSearchCatalog.PropertyAbEntryCompany.OptionListDefined = DLL_SearchCatalog.PropertyAbEntryCompany.OptionListDefined;
            pSearchCatalog.PropertyAbEntryCompany.OptionListExclusive = DLL_SearchCatalog.PropertyAbEntryCompany.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryCompany.Mandatory = DLL_SearchCatalog.PropertyAbEntryCompany.Mandatory;
            pSearchCatalog.PropertyAbEntryCompany.OptionListId = DLL_SearchCatalog.PropertyAbEntryCompany.OptionListId;
            pSearchCatalog.PropertyAbEntryCompany.ResourceId = DLL_SearchCatalog.PropertyAbEntryCompany.ResourceId;
            pSearchCatalog.PropertyAbEntryCompany.Modifiable = DLL_SearchCatalog.PropertyAbEntryCompany.Modifiable;
            pSearchCatalog.PropertyAbEntryCompany.FieldLabel = DLL_SearchCatalog.PropertyAbEntryCompany.FieldLabel;
            pSearchCatalog.PropertyAbEntryCompany.FieldName = DLL_SearchCatalog.PropertyAbEntryCompany.FieldName;
            pSearchCatalog.PropertyAbEntryCompany.Tag = DLL_SearchCatalog.PropertyAbEntryCompany.Tag;

            // The three PropertyAbEntry blocks that follow share the same eleven-property shape.
            // Each one is independent, so reordering them changes nothing about the result.
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.Value = DLL_SearchCatalog.PropertyAbEntryNotLeadsOnly.Value;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.Key = DLL_SearchCatalog.PropertyAbEntryNotLeadsOnly.Key;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListDefined = DLL_SearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListDefined;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListExclusive = DLL_SearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.Mandatory = DLL_SearchCatalog.PropertyAbEntryNotLeadsOnly.Mandatory;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListId = DLL_SearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListId;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.ResourceId = DLL_SearchCatalog.PropertyAbEntryNotLeadsOnly.ResourceId;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.Modifiable = DLL_SearchCatalog.PropertyAbEntryNotLeadsOnly.Modifiable;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.FieldLabel = DLL_SearchCatalog.PropertyAbEntryNotLeadsOnly.FieldLabel;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.FieldName = DLL_SearchCatalog.PropertyAbEntryNotLeadsOnly.FieldName;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.Tag = DLL_SearchCatalog.PropertyAbEntryNotLeadsOnly.Tag;

            // A field copied in with a caller value comes back with the DLL object's post-Insert
            // value, which is the caller's value unless Insert changed it.
            pSearchCatalog.PropertyAbEntryLeadsOnly.Value = DLL_SearchCatalog.PropertyAbEntryLeadsOnly.Value;
            pSearchCatalog.PropertyAbEntryLeadsOnly.Key = DLL_SearchCatalog.PropertyAbEntryLeadsOnly.Key;
            pSearchCatalog.PropertyAbEntryLeadsOnly.OptionListDefined = DLL_SearchCatalog.PropertyAbEntryLeadsOnly.OptionListDefined;
            pSearchCatalog.PropertyAbEntryLeadsOnly.OptionListExclusive = DLL_SearchCatalog.PropertyAbEntryLeadsOnly.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryLeadsOnly.Mandatory = DLL_SearchCatalog.PropertyAbEntryLeadsOnly.Mandatory;
            pSearchCatalog.PropertyAbEntryLeadsOnly.OptionListId = DLL_SearchCatalog.PropertyAbEntryLeadsOnly.OptionListId;
            pSearchCatalog.PropertyAbEntryLeadsOnly.ResourceId = DLL_SearchCatalog.PropertyAbEntryLeadsOnly.ResourceId;
            pSearchCatalog.PropertyAbEntryLeadsOnly.Modifiable = DLL_SearchCatalog.PropertyAbEntryLeadsOnly.Modifiable;
            pSearchCatalog.PropertyAbEntryLeadsOnly.FieldLabel = DLL_SearchCatalog.PropertyAbEntryLeadsOnly.FieldLabel;
            pSearchCatalog.PropertyAbEntryLeadsOnly.FieldName = DLL_SearchCatalog.PropertyAbEntryLeadsOnly.FieldName;
            pSearchCatalog.PropertyAbEntryLeadsOnly.Tag = DLL_SearchCatalog.PropertyAbEntryLeadsOnly.Tag;

            // This is the last of the PropertyAbEntry blocks, and it mirrors the last
            // PropertyAbEntry block of the copy-in.
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.Value = DLL_SearchCatalog.PropertyAbEntryMyLeadsOnly.Value;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.Key = DLL_SearchCatalog.PropertyAbEntryMyLeadsOnly.Key;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListDefined = DLL_SearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListDefined;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListExclusive = DLL_SearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.Mandatory = DLL_SearchCatalog.PropertyAbEntryMyLeadsOnly.Mandatory;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListId = DLL_SearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListId;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.ResourceId = DLL_SearchCatalog.PropertyAbEntryMyLeadsOnly.ResourceId;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.Modifiable = DLL_SearchCatalog.PropertyAbEntryMyLeadsOnly.Modifiable;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.FieldLabel = DLL_SearchCatalog.PropertyAbEntryMyLeadsOnly.FieldLabel;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.FieldName = DLL_SearchCatalog.PropertyAbEntryMyLeadsOnly.FieldName;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.Tag = DLL_SearchCatalog.PropertyAbEntryMyLeadsOnly.Tag;

            // The PropertyOpportunity blocks follow the same order as in the copy-in. Keeping both
            // lists in one order makes a missing field easy to spot when comparing them.
            pSearchCatalog.PropertyOpportunityOr.Value = DLL_SearchCatalog.PropertyOpportunityOr.Value;
            pSearchCatalog.PropertyOpportunityOr.Key = DLL_SearchCatalog.PropertyOpportunityOr.Key;
            pSearchCatalog.PropertyOpportunityOr.OptionListDefined = DLL_SearchCatalog.PropertyOpportunityOr.OptionListDefined;
            pSearchCatalog.PropertyOpportunityOr.OptionListExclusive = DLL_SearchCatalog.PropertyOpportunityOr.OptionListExclusive;
            pSearchCatalog.PropertyOpportunityOr.Mandatory = DLL_SearchCatalog.PropertyOpportunityOr.Mandatory;
            pSearchCatalog.PropertyOpportunityOr.OptionListId = DLL_SearchCatalog.PropertyOpportunityOr.OptionListId;
            pSearchCatalog.PropertyOpportunityOr.ResourceId = DLL_SearchCatalog.PropertyOpportunityOr.ResourceId;
            pSearchCatalog.PropertyOpportunityOr.Modifiable = DLL_SearchCatalog.PropertyOpportunityOr.Modifiable;
            pSearchCatalog.PropertyOpportunityOr.FieldLabel = DLL_SearchCatalog.PropertyOpportunityOr.FieldLabel;
            pSearchCatalog.PropertyOpportunityOr.FieldName = DLL_SearchCatalog.PropertyOpportunityOr.FieldName;
            pSearchCatalog.PropertyOpportunityOr.Tag = DLL_SearchCatalog.PropertyOpportunityOr.Tag;

            // Mandatory is reported back per field but is not enforced in this method. Any
            // enforcement happens in the DLL object or Insert.
            pSearchCatalog.PropertyOpportunityPromptValues.Value = DLL_SearchCatalog.PropertyOpportunityPromptValues.Value;
            pSearchCatalog.PropertyOpportunityPromptValues.Key = DLL_SearchCatalog.PropertyOpportunityPromptValues.Key;
            pSearchCatalog.PropertyOpportunityPromptValues.OptionListDefined = DLL_SearchCatalog.PropertyOpportunityPromptValues.OptionListDefined;
            pSearchCatalog.PropertyOpportunityPromptValues.OptionListExclusive = DLL_SearchCatalog.PropertyOpportunityPromptValues.OptionListExclusive;
            pSearchCatalog.PropertyOpportunityPromptValues.Mandatory = DLL_SearchCatalog.PropertyOpportunityPromptValues.Mandatory;
            pSearchCatalog.PropertyOpportunityPromptValues.OptionListId = DLL_SearchCatalog.PropertyOpportunityPromptValues.OptionListId;
            pSearchCatalog.PropertyOpportunityPromptValues.ResourceId = DLL_SearchCatalog.PropertyOpportunityPromptValues.ResourceId;
            pSearchCatalog.PropertyOpportunityPromptValues.Modifiable = DLL_SearchCatalog.PropertyOpportunityPromptValues.Modifiable;
            pSearchCatalog.PropertyOpportunityPromptValues.FieldLabel = DLL_SearchCatalog.PropertyOpportunityPromptValues.FieldLabel;
            pSearchCatalog.PropertyOpportunityPromptValues.FieldName = DLL_SearchCatalog.PropertyOpportunityPromptValues.FieldName;
            pSearchCatalog.PropertyOpportunityPromptValues.Tag = DLL_SearchCatalog.PropertyOpportunityPromptValues.Tag;

            // Each assignment reads the DLL object and writes the caller's object, and nothing
            // here reads pSearchCatalog. This makes the order of lines within a block irrelevant.
            pSearchCatalog.PropertyOpportunityNew.Value = DLL_SearchCatalog.PropertyOpportunityNew.Value;
            pSearchCatalog.PropertyOpportunityNew.Key = DLL_SearchCatalog.PropertyOpportunityNew.Key;
            pSearchCatalog.PropertyOpportunityNew.OptionListDefined = DLL_SearchCatalog.PropertyOpportunityNew.OptionListDefined;
            pSearchCatalog.PropertyOpportunityNew.OptionListExclusive = DLL_SearchCatalog.PropertyOpportunityNew.OptionListExclusive;
            pSearchCatalog.PropertyOpportunityNew.Mandatory = DLL_SearchCatalog.PropertyOpportunityNew.Mandatory;
            pSearchCatalog.PropertyOpportunityNew.OptionListId = DLL_SearchCatalog.PropertyOpportunityNew.OptionListId;
            pSearchCatalog.PropertyOpportunityNew.ResourceId = DLL_SearchCatalog.PropertyOpportunityNew.ResourceId;
            pSearchCatalog.PropertyOpportunityNew.Modifiable = DLL_SearchCatalog.PropertyOpportunityNew.Modifiable;
            pSearchCatalog.PropertyOpportunityNew.FieldLabel = DLL_SearchCatalog.PropertyOpportunityNew.FieldLabel;
            pSearchCatalog.PropertyOpportunityNew.FieldName = DLL_SearchCatalog.PropertyOpportunityNew.FieldName;
            pSearchCatalog.PropertyOpportunityNew.Tag = DLL_SearchCatalog.PropertyOpportunityNew.Tag;

            // Every block assigns the same sub-object on both sides, so copying a line from a
            // neighbouring block needs its field name changed on both sides.
            pSearchCatalog.PropertyOpportunityInProgress.Value = DLL_SearchCatalog.PropertyOpportunityInProgress.Value;
            pSearchCatalog.PropertyOpportunityInProgress.Key = DLL_SearchCatalog.PropertyOpportunityInProgress.Key;
            pSearchCatalog.PropertyOpportunityInProgress.OptionListDefined = DLL_SearchCatalog.PropertyOpportunityInProgress.OptionListDefined;
            pSearchCatalog.PropertyOpportunityInProgress.OptionListExclusive = DLL_SearchCatalog.PropertyOpportunityInProgress.OptionListExclusive;
            pSearchCatalog.PropertyOpportunityInProgress.Mandatory = DLL_SearchCatalog.PropertyOpportunityInProgress.Mandatory;
            pSearchCatalog.PropertyOpportunityInProgress.OptionListId = DLL_SearchCatalog.PropertyOpportunityInProgress.OptionListId;
            pSearchCatalog.PropertyOpportunityInProgress.ResourceId = DLL_SearchCatalog.PropertyOpportunityInProgress.ResourceId;
            pSearchCatalog.PropertyOpportunityInProgress.Modifiable = DLL_SearchCatalog.PropertyOpportunityInProgress.Modifiable;
            pSearchCatalog.PropertyOpportunityInProgress.FieldLabel = DLL_SearchCatalog.PropertyOpportunityInProgress.FieldLabel;
            pSearchCatalog.PropertyOpportunityInProgress.FieldName = DLL_SearchCatalog.PropertyOpportunityInProgress.FieldName;
            pSearchCatalog.PropertyOpportunityInProgress.Tag = DLL_SearchCatalog.PropertyOpportunityInProgress.Tag;

            // OptionListDefined and OptionListExclusive are returned side by side. The caller gets
            // both flags exactly as the DLL object holds them.
            pSearchCatalog.PropertyOpportunityWon.Value = DLL_SearchCatalog.PropertyOpportunityWon.Value;
            pSearchCatalog.PropertyOpportunityWon.Key = DLL_SearchCatalog.PropertyOpportunityWon.Key;
            pSearchCatalog.PropertyOpportunityWon.OptionListDefined = DLL_SearchCatalog.PropertyOpportunityWon.OptionListDefined;
            pSearchCatalog.PropertyOpportunityWon.OptionListExclusive = DLL_SearchCatalog.PropertyOpportunityWon.OptionListExclusive;
            pSearchCatalog.PropertyOpportunityWon.Mandatory = DLL_SearchCatalog.PropertyOpportunityWon.Mandatory;
            pSearchCatalog.PropertyOpportunityWon.OptionListId = DLL_SearchCatalog.PropertyOpportunityWon.OptionListId;
            pSearchCatalog.PropertyOpportunityWon.ResourceId = DLL_SearchCatalog.PropertyOpportunityWon.ResourceId;
            pSearchCatalog.PropertyOpportunityWon.Modifiable = DLL_SearchCatalog.PropertyOpportunityWon.Modifiable;
            pSearchCatalog.PropertyOpportunityWon.FieldLabel = DLL_SearchCatalog.PropertyOpportunityWon.FieldLabel;
            pSearchCatalog.PropertyOpportunityWon.FieldName = DLL_SearchCatalog.PropertyOpportunityWon.FieldName;
            pSearchCatalog.PropertyOpportunityWon.Tag = DLL_SearchCatalog.PropertyOpportunityWon.Tag;

            // FieldName comes from the DLL object, not the caller, so it reflects the field as the
            // data layer names it after Insert.
            pSearchCatalog.PropertyOpportunityLost.Value = DLL_SearchCatalog.PropertyOpportunityLost.Value;
            pSearchCatalog.PropertyOpportunityLost.Key = DLL_SearchCatalog.PropertyOpportunityLost.Key;
            pSearchCatalog.PropertyOpportunityLost.OptionListDefined = DLL_SearchCatalog.PropertyOpportunityLost.OptionListDefined;
            pSearchCatalog.PropertyOpportunityLost.OptionListExclusive = DLL_SearchCatalog.PropertyOpportunityLost.OptionListExclusive;
            pSearchCatalog.PropertyOpportunityLost.Mandatory = DLL_SearchCatalog.PropertyOpportunityLost.Mandatory;
            pSearchCatalog.PropertyOpportunityLost.OptionListId = DLL_SearchCatalog.PropertyOpportunityLost.OptionListId;
            pSearchCatalog.PropertyOpportunityLost.ResourceId = DLL_SearchCatalog.PropertyOpportunityLost.ResourceId;
            pSearchCatalog.PropertyOpportunityLost.Modifiable = DLL_SearchCatalog.PropertyOpportunityLost.Modifiable;
            pSearchCatalog.PropertyOpportunityLost.FieldLabel = DLL_SearchCatalog.PropertyOpportunityLost.FieldLabel;
            pSearchCatalog.PropertyOpportunityLost.FieldName = DLL_SearchCatalog.PropertyOpportunityLost.FieldName;
            pSearchCatalog.PropertyOpportunityLost.Tag = DLL_SearchCatalog.PropertyOpportunityLost.Tag;

            // Like the other Property fields, this block sends no character or range metadata back
            // to the caller.
            pSearchCatalog.PropertyOpportunityAbandoned.Value = DLL_SearchCatalog.PropertyOpportunityAbandoned.Value;
            pSearchCatalog.PropertyOpportunityAbandoned.Key = DLL_SearchCatalog.PropertyOpportunityAbandoned.Key;
            pSearchCatalog.PropertyOpportunityAbandoned.OptionListDefined = DLL_SearchCatalog.PropertyOpportunityAbandoned.OptionListDefined;
            pSearchCatalog.PropertyOpportunityAbandoned.OptionListExclusive = DLL_SearchCatalog.PropertyOpportunityAbandoned.OptionListExclusive;
            pSearchCatalog.PropertyOpportunityAbandoned.Mandatory = DLL_SearchCatalog.PropertyOpportunityAbandoned.Mandatory;
            pSearchCatalog.PropertyOpportunityAbandoned.OptionListId = DLL_SearchCatalog.PropertyOpportunityAbandoned.OptionListId;
            pSearchCatalog.PropertyOpportunityAbandoned.ResourceId = DLL_SearchCatalog.PropertyOpportunityAbandoned.ResourceId;
            pSearchCatalog.PropertyOpportunityAbandoned.Modifiable = DLL_SearchCatalog.PropertyOpportunityAbandoned.Modifiable;
            pSearchCatalog.PropertyOpportunityAbandoned.FieldLabel = DLL_SearchCatalog.PropertyOpportunityAbandoned.FieldLabel;
            pSearchCatalog.PropertyOpportunityAbandoned.FieldName = DLL_SearchCatalog.PropertyOpportunityAbandoned.FieldName;
            pSearchCatalog.PropertyOpportunityAbandoned.Tag = DLL_SearchCatalog.PropertyOpportunityAbandoned.Tag;

            // This is the last PropertyOpportunity block, and it mirrors the last
            // PropertyOpportunity copy-in block.
            pSearchCatalog.PropertyOpportunitySuspended.Value = DLL_SearchCatalog.PropertyOpportunitySuspended.Value;
            pSearchCatalog.PropertyOpportunitySuspended.Key = DLL_SearchCatalog.PropertyOpportunitySuspended.Key;
            pSearchCatalog.PropertyOpportunitySuspended.OptionListDefined = DLL_SearchCatalog.PropertyOpportunitySuspended.OptionListDefined;
            pSearchCatalog.PropertyOpportunitySuspended.OptionListExclusive = DLL_SearchCatalog.PropertyOpportunitySuspended.OptionListExclusive;
            pSearchCatalog.PropertyOpportunitySuspended.Mandatory = DLL_SearchCatalog.PropertyOpportunitySuspended.Mandatory;
            pSearchCatalog.PropertyOpportunitySuspended.OptionListId = DLL_SearchCatalog.PropertyOpportunitySuspended.OptionListId;
            pSearchCatalog.PropertyOpportunitySuspended.ResourceId = DLL_SearchCatalog.PropertyOpportunitySuspended.ResourceId;
            pSearchCatalog.PropertyOpportunitySuspended.Modifiable = DLL_SearchCatalog.PropertyOpportunitySuspended.Modifiable;
            pSearchCatalog.PropertyOpportunitySuspended.FieldLabel = DLL_SearchCatalog.PropertyOpportunitySuspended.FieldLabel;
            pSearchCatalog.PropertyOpportunitySuspended.FieldName = DLL_SearchCatalog.PropertyOpportunitySuspended.FieldName;
            pSearchCatalog.PropertyOpportunitySuspended.Tag = DLL_SearchCatalog.PropertyOpportunitySuspended.Tag;

            // The PropertyCSCase pair closes the per-field copy-back, matching the last two fields
            // of the copy-in.
            pSearchCatalog.PropertyCSCaseOr.Value = DLL_SearchCatalog.PropertyCSCaseOr.Value;
            pSearchCatalog.PropertyCSCaseOr.Key = DLL_SearchCatalog.PropertyCSCaseOr.Key;
            pSearchCatalog.PropertyCSCaseOr.OptionListDefined = DLL_SearchCatalog.PropertyCSCaseOr.OptionListDefined;
            pSearchCatalog.PropertyCSCaseOr.OptionListExclusive = DLL_SearchCatalog.PropertyCSCaseOr.OptionListExclusive;
            pSearchCatalog.PropertyCSCaseOr.Mandatory = DLL_SearchCatalog.PropertyCSCaseOr.Mandatory;
            pSearchCatalog.PropertyCSCaseOr.OptionListId = DLL_SearchCatalog.PropertyCSCaseOr.OptionListId;
            pSearchCatalog.PropertyCSCaseOr.ResourceId = DLL_SearchCatalog.PropertyCSCaseOr.ResourceId;
            pSearchCatalog.PropertyCSCaseOr.Modifiable = DLL_SearchCatalog.PropertyCSCaseOr.Modifiable;
            pSearchCatalog.PropertyCSCaseOr.FieldLabel = DLL_SearchCatalog.PropertyCSCaseOr.FieldLabel;
            pSearchCatalog.PropertyCSCaseOr.FieldName = DLL_SearchCatalog.PropertyCSCaseOr.FieldName;
            pSearchCatalog.PropertyCSCaseOr.Tag = DLL_SearchCatalog.PropertyCSCaseOr.Tag;

            // This is the final per-field block. A field added to the copy-in without a matching
            // block here would be stored, but its post-Insert state would not reach the caller.
            pSearchCatalog.PropertyCSCasePromptValues.Value = DLL_SearchCatalog.PropertyCSCasePromptValues.Value;
            pSearchCatalog.PropertyCSCasePromptValues.Key = DLL_SearchCatalog.PropertyCSCasePromptValues.Key;
            pSearchCatalog.PropertyCSCasePromptValues.OptionListDefined = DLL_SearchCatalog.PropertyCSCasePromptValues.OptionListDefined;
            pSearchCatalog.PropertyCSCasePromptValues.OptionListExclusive = DLL_SearchCatalog.PropertyCSCasePromptValues.OptionListExclusive;
            pSearchCatalog.PropertyCSCasePromptValues.Mandatory = DLL_SearchCatalog.PropertyCSCasePromptValues.Mandatory;
            pSearchCatalog.PropertyCSCasePromptValues.OptionListId = DLL_SearchCatalog.PropertyCSCasePromptValues.OptionListId;
            pSearchCatalog.PropertyCSCasePromptValues.ResourceId = DLL_SearchCatalog.PropertyCSCasePromptValues.ResourceId;
            pSearchCatalog.PropertyCSCasePromptValues.Modifiable = DLL_SearchCatalog.PropertyCSCasePromptValues.Modifiable;
            pSearchCatalog.PropertyCSCasePromptValues.FieldLabel = DLL_SearchCatalog.PropertyCSCasePromptValues.FieldLabel;
            pSearchCatalog.PropertyCSCasePromptValues.FieldName = DLL_SearchCatalog.PropertyCSCasePromptValues.FieldName;
            pSearchCatalog.PropertyCSCasePromptValues.Tag = DLL_SearchCatalog.PropertyCSCasePromptValues.Tag;

            // DisplayName and Key are returned but were never copied in. Any values the caller put
            // in them are replaced by the DLL object's.
            pSearchCatalog.DisplayName = DLL_SearchCatalog.DisplayName;
            // Key is read after Insert, so the caller gets whatever key the DLL object holds once
            // Insert has returned. It is the last write to pSearchCatalog before the success
            // return.
            pSearchCatalog.Key = DLL_SearchCatalog.Key;
        }
        catch (Valraria.Data.MxException e)
        {
            // This line is reached only for an MxException, and result becomes false. Since the
            // copy-back starts after Insert, an exception from Insert or anything earlier leaves
            // pSearchCatalog exactly as the caller sent it.
            result = false;
            // A new ErrorMessage is built for each failure, and only Detail and Message are
            // filled, from the exception's ErrorDetail and ErrorMessage.
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // The method returns true with errMsg null on success, or false with errMsg set after an
        // MxException. Any other exception type leaves the method before this line.
        return result;
    }
}
