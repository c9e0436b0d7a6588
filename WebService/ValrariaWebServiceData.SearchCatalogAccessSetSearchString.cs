/*
 * Applies a search string to a search catalog for a web-service caller and hands the result back
 * through the ref parameter. The caller's catalog is first copied into a fresh
 * Valraria.Data.SearchCatalog, but only into the fields that the fresh object reports as
 * modifiable. A SearchCatalogAccess created from the login string then applies the search string
 * to that copy. Afterwards each field's value and metadata, plus DisplayName and Key, are written
 * back into the caller's object. An MxException becomes a false result with a filled ErrorMessage;
 * any other exception is not caught here.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns true when the whole sequence completes without an MxException. Because
    /// pSearchCatalog is passed by ref, the updated catalog goes back to the client with the
    /// response. sSearchString is passed unchanged to SetSearchString, and errMsg is null on
    /// success and filled on an MxException.
    /// </summary>
    [WebMethod]
    public System.Boolean SearchCatalogAccessSetSearchString(System.String sLoginString, ref SearchCatalog pSearchCatalog, System.String sSearchString, out ErrorMessage errMsg)
    {
        // success starts true and is set to false only in the catch block, so every path that
        // reaches the return without an MxException reports success.
        bool success = true;
        // An out parameter must be assigned on every path before the method returns. Setting it
        // here first also means the success path hands back null without needing a second
        // assignment.
        errMsg = null;

        // Nothing is written into pSearchCatalog until after SetSearchString returns. An
        // MxException from GetAddressBookMaster, CreateSearchCatalogAccess, the copy-in steps or
        // SetSearchString therefore leaves the caller's catalog exactly as it was sent. A null
        // pSearchCatalog, or a null sub-object such as Owner, fails with a NullReferenceException
        // at its first dereference. That is not an MxException, so it leaves the method instead of
        // being reported through errMsg.
        try
        {
            // A master object is obtained on each call. Here it is used only to create the access
            // object below, and this method keeps nothing from it between requests.
            AddressBookMaster abMaster = this.GetAddressBookMaster();

            // The access object is created from the caller's login string, so the catalog work
            // that follows is tied to that login. This method does not otherwise inspect
            // sLoginString.
            SearchCatalogAccess searchCatalogAccess = abMaster.CreateSearchCatalogAccess(sLoginString);
            // This is set before SetSearchString is called, so it is in effect for that call.
            // Whatever it means for the labels, the FieldLabel values are still copied back to the
            // caller further down, so the caller receives whatever the server-side catalog holds
            // in them at that point.
            searchCatalogAccess.PopulateFieldLabels = false;

            // A new server-side catalog is built instead of working on the caller's object. Its
            // initial state decides which fields are modifiable and supplies the value for any
            // field that the caller's data does not overwrite.
            Valraria.Data.SearchCatalog searchCatalog = new Valraria.Data.SearchCatalog();

            // A key is adopted only if the caller sent one with at least one character. Example:
            // Key = null or Key = "" skips ResetKey, and the catalog keeps the key it was
            // constructed with; Key = "K1" calls ResetKey("K1"). The && stops before Length is
            // read, so a null key does not throw here.
            if (null != pSearchCatalog.Key && pSearchCatalog.Key.Length > 0)
                searchCatalog.ResetKey(pSearchCatalog.Key);

            // Each block below tests Modifiable on the fresh server-side catalog after ResetKey,
            // not on the caller's object. A caller therefore cannot push a value into a field the
            // server marks as not modifiable just by setting Modifiable to true in the request. A
            // skipped field keeps the server's value, and the copy-back below then overwrites the
            // caller's value for it with the server's.
            if (searchCatalog.Owner.Modifiable)
            {
                // For Owner, ReadAccess and Name a null Value counts as not supplied, and the
                // server-side value is kept. Example: Owner.Value = null with Owner.Tag = "x"
                // leaves Owner.Value unchanged but still sets Owner.Tag to "x", because Tag is
                // copied without a null test.
                if(null != pSearchCatalog.Owner.Value)
                    searchCatalog.Owner.Value = pSearchCatalog.Owner.Value;
                // Tag is assigned even when the caller's Tag is null, so a null Tag in the request
                // replaces whatever Tag the new catalog started with.
                searchCatalog.Owner.Tag = pSearchCatalog.Owner.Tag;                
            }
            // ReadAccess follows the same rule as Owner: the caller's Value is taken only when it
            // is non-null, and Tag is taken as sent, null included.
            if (searchCatalog.ReadAccess.Modifiable)
            {
                if(null != pSearchCatalog.ReadAccess.Value)
                    searchCatalog.ReadAccess.Value = pSearchCatalog.ReadAccess.Value;
                searchCatalog.ReadAccess.Tag = pSearchCatalog.ReadAccess.Tag;                
            }
            // Name is handled like Owner and ReadAccess. A caller that leaves Name.Value null
            // keeps whatever value the new catalog, or ResetKey, put there.
            if (searchCatalog.Name.Modifiable)
            {
                if(null != pSearchCatalog.Name.Value)
                    searchCatalog.Name.Value = pSearchCatalog.Name.Value;
                searchCatalog.Name.Tag = pSearchCatalog.Name.Tag;                
            }
            // From here on no null test guards Value. For MaximumNumberOfRecords,
            // ModifyCurrentListOption and every Property field, the caller's Value is copied as
            // sent whenever the field is modifiable, so an unset value in the request replaces the
            // server's value instead of being skipped.
            if (searchCatalog.MaximumNumberOfRecords.Modifiable)
            {
                // Example: a modifiable MaximumNumberOfRecords with request Value 50 makes the
                // fresh catalog hold 50 before SetSearchString runs. The copy-back further down
                // then returns whatever the field holds after that call, which is not necessarily
                // 50.
                searchCatalog.MaximumNumberOfRecords.Value = pSearchCatalog.MaximumNumberOfRecords.Value;
                searchCatalog.MaximumNumberOfRecords.Tag = pSearchCatalog.MaximumNumberOfRecords.Tag;
            }
            // ModifyCurrentListOption is copied in the same unguarded way. Its Value is in place
            // before SetSearchString runs, so the caller's choice here is already applied when the
            // search string is set.
            if (searchCatalog.ModifyCurrentListOption.Modifiable)
            {
                searchCatalog.ModifyCurrentListOption.Value = pSearchCatalog.ModifyCurrentListOption.Value;
                searchCatalog.ModifyCurrentListOption.Tag = pSearchCatalog.ModifyCurrentListOption.Tag;
            }
            // The Property fields fall into three groups: AbEntry, Opportunity and CSCase. Each
            // group starts with an Or field and a PromptValues field, and AbEntry and Opportunity
            // each add six more fields. Every one is copied in under the same Modifiable rule, and
            // all of them are set before SetSearchString is called.
            if (searchCatalog.PropertyAbEntryOr.Modifiable)
            {
                searchCatalog.PropertyAbEntryOr.Value = pSearchCatalog.PropertyAbEntryOr.Value;
                searchCatalog.PropertyAbEntryOr.Tag = pSearchCatalog.PropertyAbEntryOr.Tag;
            }
            // PromptValues is copied exactly like the Or field before it; this method treats the
            // two kinds of field the same way.
            if (searchCatalog.PropertyAbEntryPromptValues.Modifiable)
            {
                searchCatalog.PropertyAbEntryPromptValues.Value = pSearchCatalog.PropertyAbEntryPromptValues.Value;
                searchCatalog.PropertyAbEntryPromptValues.Tag = pSearchCatalog.PropertyAbEntryPromptValues.Tag;
            }
            // The six remaining AbEntry fields, Contact through MyLeadsOnly, each have their own
            // Modifiable test. Whether one of them is accepted has no effect here on whether the
            // others are.
            if (searchCatalog.PropertyAbEntryContact.Modifiable)
            {
                searchCatalog.PropertyAbEntryContact.Value = pSearchCatalog.PropertyAbEntryContact.Value;
                searchCatalog.PropertyAbEntryContact.Tag = pSearchCatalog.PropertyAbEntryContact.Tag;
            }
            if (searchCatalog.PropertyAbEntryIndividual.Modifiable)
            {
                searchCatalog.PropertyAbEntryIndividual.Value = pSearchCatalog.PropertyAbEntryIndividual.Value;
                searchCatalog.PropertyAbEntryIndividual.Tag = pSearchCatalog.PropertyAbEntryIndividual.Tag;
            }
            if (searchCatalog.PropertyAbEntryCompany.Modifiable)
            {
                searchCatalog.PropertyAbEntryCompany.Value = pSearchCatalog.PropertyAbEntryCompany.Value;
                searchCatalog.PropertyAbEntryCompany.Tag = pSearchCatalog.PropertyAbEntryCompany.Tag;
            }
            // This method applies no rule linking NotLeadsOnly, LeadsOnly and MyLeadsOnly; each is
            // copied in on its own, so the caller can send any combination of their values.
            if (searchCatalog.PropertyAbEntryNotLeadsOnly.Modifiable)
            {
                searchCatalog.PropertyAbEntryNotLeadsOnly.Value = pSearchCatalog.PropertyAbEntryNotLeadsOnly.Value;
                searchCatalog.PropertyAbEntryNotLeadsOnly.Tag = pSearchCatalog.PropertyAbEntryNotLeadsOnly.Tag;
            }
            if (searchCatalog.PropertyAbEntryLeadsOnly.Modifiable)
            {
                searchCatalog.PropertyAbEntryLeadsOnly.Value = pSearchCatalog.PropertyAbEntryLeadsOnly.Value;
                searchCatalog.PropertyAbEntryLeadsOnly.Tag = pSearchCatalog.PropertyAbEntryLeadsOnly.Tag;
            }
            if (searchCatalog.PropertyAbEntryMyLeadsOnly.Modifiable)
            {
                searchCatalog.PropertyAbEntryMyLeadsOnly.Value = pSearchCatalog.PropertyAbEntryMyLeadsOnly.Value;
                searchCatalog.PropertyAbEntryMyLeadsOnly.Tag = pSearchCatalog.PropertyAbEntryMyLeadsOnly.Tag;
            }
            // The Opportunity group also has eight fields. As with AbEntry, a field the fresh
            // catalog reports as not modifiable keeps its server-side value, and the caller's
            // Value and Tag for it are discarded.
            if (searchCatalog.PropertyOpportunityOr.Modifiable)
            {
                searchCatalog.PropertyOpportunityOr.Value = pSearchCatalog.PropertyOpportunityOr.Value;
                searchCatalog.PropertyOpportunityOr.Tag = pSearchCatalog.PropertyOpportunityOr.Tag;
            }
            if (searchCatalog.PropertyOpportunityPromptValues.Modifiable)
            {
                searchCatalog.PropertyOpportunityPromptValues.Value = pSearchCatalog.PropertyOpportunityPromptValues.Value;
                searchCatalog.PropertyOpportunityPromptValues.Tag = pSearchCatalog.PropertyOpportunityPromptValues.Tag;
            }
            // Six Opportunity fields, New through Suspended, follow PromptValues and are copied
            // independently in the order they appear.
            if (searchCatalog.PropertyOpportunityNew.Modifiable)
            {
                searchCatalog.PropertyOpportunityNew.Value = pSearchCatalog.PropertyOpportunityNew.Value;
                searchCatalog.PropertyOpportunityNew.Tag = pSearchCatalog.PropertyOpportunityNew.Tag;
            }
            if (searchCatalog.PropertyOpportunityInProgress.Modifiable)
            {
                searchCatalog.PropertyOpportunityInProgress.Value = pSearchCatalog.PropertyOpportunityInProgress.Value;
                searchCatalog.PropertyOpportunityInProgress.Tag = pSearchCatalog.PropertyOpportunityInProgress.Tag;
            }
            if (searchCatalog.PropertyOpportunityWon.Modifiable)
            {
                searchCatalog.PropertyOpportunityWon.Value = pSearchCatalog.PropertyOpportunityWon.Value;
                searchCatalog.PropertyOpportunityWon.Tag = pSearchCatalog.PropertyOpportunityWon.Tag;
            }
            if (searchCatalog.PropertyOpportunityLost.Modifiable)
            {
                searchCatalog.PropertyOpportunityLost.Value = pSearchCatalog.PropertyOpportunityLost.Value;
                searchCatalog.PropertyOpportunityLost.Tag = pSearchCatalog.PropertyOpportunityLost.Tag;
            }
            if (searchCatalog.PropertyOpportunityAbandoned.Modifiable)
            {
                searchCatalog.PropertyOpportunityAbandoned.Value = pSearchCatalog.PropertyOpportunityAbandoned.Value;
                searchCatalog.PropertyOpportunityAbandoned.Tag = pSearchCatalog.PropertyOpportunityAbandoned.Tag;
            }
            if (searchCatalog.PropertyOpportunitySuspended.Modifiable)
            {
                searchCatalog.PropertyOpportunitySuspended.Value = pSearchCatalog.PropertyOpportunitySuspended.Value;
                searchCatalog.PropertyOpportunitySuspended.Tag = pSearchCatalog.PropertyOpportunitySuspended.Tag;
            }
            // CSCase has only its Or and PromptValues fields, and this is the last copy-in group.
            // Catalog members not listed in these blocks, such as DisplayName, are never taken
            // from the caller.
            if (searchCatalog.PropertyCSCaseOr.Modifiable)
            {
                searchCatalog.PropertyCSCaseOr.Value = pSearchCatalog.PropertyCSCaseOr.Value;
                searchCatalog.PropertyCSCaseOr.Tag = pSearchCatalog.PropertyCSCaseOr.Tag;
            }
            if (searchCatalog.PropertyCSCasePromptValues.Modifiable)
            {
                searchCatalog.PropertyCSCasePromptValues.Value = pSearchCatalog.PropertyCSCasePromptValues.Value;
                searchCatalog.PropertyCSCasePromptValues.Tag = pSearchCatalog.PropertyCSCasePromptValues.Tag;
            }

            // This is the one call that acts on the catalog. It must come after all copy-in blocks
            // so that it sees the caller's values, and before the copy-back so that the caller
            // receives its effects. Its outcome reaches the caller only through the state it
            // leaves in searchCatalog. If it throws an MxException, the catch runs and
            // pSearchCatalog has not yet been changed.
            searchCatalogAccess.SetSearchString(searchCatalog, sSearchString);

            // From here the server-side catalog is written back field by field, with no
            // conditions, so the caller ends up with the server's view of every field, Modifiable
            // included. Owner.Value is copied back even when it is null, unlike the copy-in step,
            // which ignored a null.
            pSearchCatalog.Owner.Modifiable = searchCatalog.Owner.Modifiable;
            // Owner, ReadAccess and Name each return the same fifteen properties: the two key-type
            // flags, the MinimumCharacters and MaximumCharacters limits, and the value,
            // option-list, resource, label, name and tag members.
            pSearchCatalog.Owner.MustBeUserOrGroupKey = searchCatalog.Owner.MustBeUserOrGroupKey;
            pSearchCatalog.Owner.MustBeUserKey = searchCatalog.Owner.MustBeUserKey;
            pSearchCatalog.Owner.MaximumCharacters = searchCatalog.Owner.MaximumCharacters;
            pSearchCatalog.Owner.MinimumCharacters = searchCatalog.Owner.MinimumCharacters;
            // Value and Tag come back after SetSearchString, so any change that call made reaches
            // the caller. If the field was not modifiable, the caller's original Value is replaced
            // by the server's.
            pSearchCatalog.Owner.Value = searchCatalog.Owner.Value;
            // This is the field's own Key, separate from the catalog-level Key returned at the
            // end.
            pSearchCatalog.Owner.Key = searchCatalog.Owner.Key;
            pSearchCatalog.Owner.OptionListDefined = searchCatalog.Owner.OptionListDefined;
            pSearchCatalog.Owner.OptionListExclusive = searchCatalog.Owner.OptionListExclusive;
            pSearchCatalog.Owner.Mandatory = searchCatalog.Owner.Mandatory;
            pSearchCatalog.Owner.OptionListId = searchCatalog.Owner.OptionListId;
            pSearchCatalog.Owner.ResourceId = searchCatalog.Owner.ResourceId;
            pSearchCatalog.Owner.FieldLabel = searchCatalog.Owner.FieldLabel;
            pSearchCatalog.Owner.FieldName = searchCatalog.Owner.FieldName;
            pSearchCatalog.Owner.Tag = searchCatalog.Owner.Tag;

            // ReadAccess returns the same fifteen properties, in the same order, as Owner.
            pSearchCatalog.ReadAccess.Modifiable = searchCatalog.ReadAccess.Modifiable;
            pSearchCatalog.ReadAccess.MustBeUserOrGroupKey = searchCatalog.ReadAccess.MustBeUserOrGroupKey;
            pSearchCatalog.ReadAccess.MustBeUserKey = searchCatalog.ReadAccess.MustBeUserKey;
            pSearchCatalog.ReadAccess.MaximumCharacters = searchCatalog.ReadAccess.MaximumCharacters;
            pSearchCatalog.ReadAccess.MinimumCharacters = searchCatalog.ReadAccess.MinimumCharacters;
            pSearchCatalog.ReadAccess.Value = searchCatalog.ReadAccess.Value;
            pSearchCatalog.ReadAccess.Key = searchCatalog.ReadAccess.Key;
            pSearchCatalog.ReadAccess.OptionListDefined = searchCatalog.ReadAccess.OptionListDefined;
            pSearchCatalog.ReadAccess.OptionListExclusive = searchCatalog.ReadAccess.OptionListExclusive;
            pSearchCatalog.ReadAccess.Mandatory = searchCatalog.ReadAccess.Mandatory;
            pSearchCatalog.ReadAccess.OptionListId = searchCatalog.ReadAccess.OptionListId;
            pSearchCatalog.ReadAccess.ResourceId = searchCatalog.ReadAccess.ResourceId;
            pSearchCatalog.ReadAccess.FieldLabel = searchCatalog.ReadAccess.FieldLabel;
            pSearchCatalog.ReadAccess.FieldName = searchCatalog.ReadAccess.FieldName;
            pSearchCatalog.ReadAccess.Tag = searchCatalog.ReadAccess.Tag;

            // Name is the last of the three fields that carry character limits and key-type flags;
            // the next two fields carry MinimumValue and MaximumValue instead.
            pSearchCatalog.Name.Modifiable = searchCatalog.Name.Modifiable;
            pSearchCatalog.Name.MustBeUserOrGroupKey = searchCatalog.Name.MustBeUserOrGroupKey;
            pSearchCatalog.Name.MustBeUserKey = searchCatalog.Name.MustBeUserKey;
            pSearchCatalog.Name.MaximumCharacters = searchCatalog.Name.MaximumCharacters;
            pSearchCatalog.Name.MinimumCharacters = searchCatalog.Name.MinimumCharacters;
            pSearchCatalog.Name.Value = searchCatalog.Name.Value;
            pSearchCatalog.Name.Key = searchCatalog.Name.Key;
            pSearchCatalog.Name.OptionListDefined = searchCatalog.Name.OptionListDefined;
            pSearchCatalog.Name.OptionListExclusive = searchCatalog.Name.OptionListExclusive;
            pSearchCatalog.Name.Mandatory = searchCatalog.Name.Mandatory;
            pSearchCatalog.Name.OptionListId = searchCatalog.Name.OptionListId;
            pSearchCatalog.Name.ResourceId = searchCatalog.Name.ResourceId;
            pSearchCatalog.Name.FieldLabel = searchCatalog.Name.FieldLabel;
            pSearchCatalog.Name.FieldName = searchCatalog.Name.FieldName;
            pSearchCatalog.Name.Tag = searchCatalog.Name.Tag;

            // MaximumNumberOfRecords and ModifyCurrentListOption each return thirteen properties:
            // the option-list, resource, label, name and tag members that every field has, plus
            // the MinimumValue and MaximumValue range.
            pSearchCatalog.MaximumNumberOfRecords.Modifiable = searchCatalog.MaximumNumberOfRecords.Modifiable;
            pSearchCatalog.MaximumNumberOfRecords.Value = searchCatalog.MaximumNumberOfRecords.Value;
            pSearchCatalog.MaximumNumberOfRecords.MaximumValue = searchCatalog.MaximumNumberOfRecords.MaximumValue;
            pSearchCatalog.MaximumNumberOfRecords.MinimumValue = searchCatalog.MaximumNumberOfRecords.MinimumValue;
            pSearchCatalog.MaximumNumberOfRecords.Key = searchCatalog.MaximumNumberOfRecords.Key;
            pSearchCatalog.MaximumNumberOfRecords.OptionListDefined = searchCatalog.MaximumNumberOfRecords.OptionListDefined;
            pSearchCatalog.MaximumNumberOfRecords.OptionListExclusive = searchCatalog.MaximumNumberOfRecords.OptionListExclusive;
            pSearchCatalog.MaximumNumberOfRecords.Mandatory = searchCatalog.MaximumNumberOfRecords.Mandatory;
            pSearchCatalog.MaximumNumberOfRecords.OptionListId = searchCatalog.MaximumNumberOfRecords.OptionListId;
            pSearchCatalog.MaximumNumberOfRecords.ResourceId = searchCatalog.MaximumNumberOfRecords.ResourceId;
            pSearchCatalog.MaximumNumberOfRecords.FieldLabel = searchCatalog.MaximumNumberOfRecords.FieldLabel;
            pSearchCatalog.MaximumNumberOfRecords.FieldName = searchCatalog.MaximumNumberOfRecords.FieldName;
            pSearchCatalog.MaximumNumberOfRecords.Tag = searchCatalog.MaximumNumberOfRecords.Tag;

            // ModifyCurrentListOption returns the same thirteen properties as
            // MaximumNumberOfRecords. The Value sent back is the value after SetSearchString, not
            // necessarily the one the caller sent.
            pSearchCatalog.ModifyCurrentListOption.Modifiable = searchCatalog.ModifyCurrentListOption.Modifiable;
            pSearchCatalog.ModifyCurrentListOption.Value = searchCatalog.ModifyCurrentListOption.Value;
            pSearchCatalog.ModifyCurrentListOption.MaximumValue = searchCatalog.ModifyCurrentListOption.MaximumValue;
            pSearchCatalog.ModifyCurrentListOption.MinimumValue = searchCatalog.ModifyCurrentListOption.MinimumValue;
            pSearchCatalog.ModifyCurrentListOption.Key = searchCatalog.ModifyCurrentListOption.Key;
            pSearchCatalog.ModifyCurrentListOption.OptionListDefined = searchCatalog.ModifyCurrentListOption.OptionListDefined;
            pSearchCatalog.ModifyCurrentListOption.OptionListExclusive = searchCatalog.ModifyCurrentListOption.OptionListExclusive;
            pSearchCatalog.ModifyCurrentListOption.Mandatory = searchCatalog.ModifyCurrentListOption.Mandatory;
            pSearchCatalog.ModifyCurrentListOption.OptionListId = searchCatalog.ModifyCurrentListOption.OptionListId;
            pSearchCatalog.ModifyCurrentListOption.ResourceId = searchCatalog.ModifyCurrentListOption.ResourceId;
            pSearchCatalog.ModifyCurrentListOption.FieldLabel = searchCatalog.ModifyCurrentListOption.FieldLabel;
            pSearchCatalog.ModifyCurrentListOption.FieldName = searchCatalog.ModifyCurrentListOption.FieldName;
            pSearchCatalog.ModifyCurrentListOption.Tag = searchCatalog.ModifyCurrentListOption.Tag;

            // Each Property field returns eleven properties: Value, Key, the two option-list flags
            // and the option-list id, Mandatory, ResourceId, Modifiable, FieldLabel, FieldName and
            // Tag, with no range or character limits. Modifiable is copied too, so the client sees
            // the server-side Modifiable state as it stands after SetSearchString.
            pSearchCatalog.PropertyAbEntryOr.Value = searchCatalog.PropertyAbEntryOr.Value;
            pSearchCatalog.PropertyAbEntryOr.Key = searchCatalog.PropertyAbEntryOr.Key;
            pSearchCatalog.PropertyAbEntryOr.OptionListDefined = searchCatalog.PropertyAbEntryOr.OptionListDefined;
            pSearchCatalog.PropertyAbEntryOr.OptionListExclusive = searchCatalog.PropertyAbEntryOr.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryOr.Mandatory = searchCatalog.PropertyAbEntryOr.Mandatory;
            pSearchCatalog.PropertyAbEntryOr.OptionListId = searchCatalog.PropertyAbEntryOr.OptionListId;
            pSearchCatalog.PropertyAbEntryOr.ResourceId = searchCatalog.PropertyAbEntryOr.ResourceId;
            pSearchCatalog.PropertyAbEntryOr.Modifiable = searchCatalog.PropertyAbEntryOr.Modifiable;
            pSearchCatalog.PropertyAbEntryOr.FieldLabel = searchCatalog.PropertyAbEntryOr.FieldLabel;
            pSearchCatalog.PropertyAbEntryOr.FieldName = searchCatalog.PropertyAbEntryOr.FieldName;
            pSearchCatalog.PropertyAbEntryOr.Tag = searchCatalog.PropertyAbEntryOr.Tag;

            // PromptValues fields return the same eleven properties as the Or fields; nothing in
            // this method distinguishes the two kinds.
            pSearchCatalog.PropertyAbEntryPromptValues.Value = searchCatalog.PropertyAbEntryPromptValues.Value;
            pSearchCatalog.PropertyAbEntryPromptValues.Key = searchCatalog.PropertyAbEntryPromptValues.Key;
            pSearchCatalog.PropertyAbEntryPromptValues.OptionListDefined = searchCatalog.PropertyAbEntryPromptValues.OptionListDefined;
            pSearchCatalog.PropertyAbEntryPromptValues.OptionListExclusive = searchCatalog.PropertyAbEntryPromptValues.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryPromptValues.Mandatory = searchCatalog.PropertyAbEntryPromptValues.Mandatory;
            pSearchCatalog.PropertyAbEntryPromptValues.OptionListId = searchCatalog.PropertyAbEntryPromptValues.OptionListId;
            pSearchCatalog.PropertyAbEntryPromptValues.ResourceId = searchCatalog.PropertyAbEntryPromptValues.ResourceId;
            pSearchCatalog.PropertyAbEntryPromptValues.Modifiable = searchCatalog.PropertyAbEntryPromptValues.Modifiable;
            pSearchCatalog.PropertyAbEntryPromptValues.FieldLabel = searchCatalog.PropertyAbEntryPromptValues.FieldLabel;
            pSearchCatalog.PropertyAbEntryPromptValues.FieldName = searchCatalog.PropertyAbEntryPromptValues.FieldName;
            pSearchCatalog.PropertyAbEntryPromptValues.Tag = searchCatalog.PropertyAbEntryPromptValues.Tag;

            // The remaining AbEntry fields come back one block each, in the same order as in the
            // copy-in step, so a field added to one list needs a matching block in the other.
            pSearchCatalog.PropertyAbEntryContact.Value = searchCatalog.PropertyAbEntryContact.Value;
            pSearchCatalog.PropertyAbEntryContact.Key = searchCatalog.PropertyAbEntryContact.Key;
            pSearchCatalog.PropertyAbEntryContact.OptionListDefined = searchCatalog.PropertyAbEntryContact.OptionListDefined;
            pSearchCatalog.PropertyAbEntryContact.OptionListExclusive = searchCatalog.PropertyAbEntryContact.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryContact.Mandatory = searchCatalog.PropertyAbEntryContact.Mandatory;
            pSearchCatalog.PropertyAbEntryContact.OptionListId = searchCatalog.PropertyAbEntryContact.OptionListId;
            pSearchCatalog.PropertyAbEntryContact.ResourceId = searchCatalog.PropertyAbEntryContact.ResourceId;
            pSearchCatalog.PropertyAbEntryContact.Modifiable = searchCatalog.PropertyAbEntryContact.Modifiable;
            pSearchCatalog.PropertyAbEntryContact.FieldLabel = searchCatalog.PropertyAbEntryContact.FieldLabel;
            pSearchCatalog.PropertyAbEntryContact.FieldName = searchCatalog.PropertyAbEntryContact.FieldName;
            pSearchCatalog.PropertyAbEntryContact.Tag = searchCatalog.PropertyAbEntryContact.Tag;

            pSearchCatalog.PropertyAbEntryIndividual.Value = searchCatalog.PropertyAbEntryIndividual.Value;
            pSearchCatalog.PropertyAbEntryIndividual.Key = searchCatalog.PropertyAbEntryIndividual.Key;
            pSearchCatalog.PropertyAbEntryIndividual.OptionListDefined = searchCatalog.PropertyAbEntryIndividual.OptionListDefined;
            pSearchCatalog.PropertyAbEntryIndividual.OptionListExclusive = searchCatalog.PropertyAbEntryIndividual.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryIndividual.Mandatory = searchCatalog.PropertyAbEntryIndividual.Mandatory;
            pSearchCatalog.PropertyAbEntryIndividual.OptionListId = searchCatalog.PropertyAbEntryIndividual.OptionListId;
            pSearchCatalog.PropertyAbEntryIndividual.ResourceId = searchCatalog.PropertyAbEntryIndividual.ResourceId;
            pSearchCatalog.PropertyAbEntryIndividual.Modifiable = searchCatalog.PropertyAbEntryIndividual.Modifiable;
            pSearchCatalog.PropertyAbEntryIndividual.FieldLabel = searchCatalog.PropertyAbEntryIndividual.FieldLabel;
            pSearchCatalog.PropertyAbEntryIndividual.FieldName = searchCatalog.PropertyAbEntryIndividual.FieldName;
            pSearchCatalog.PropertyAbEntryIndividual.Tag = searchCatalog.PropertyAbEntryIndividual.Tag;

            pSearchCatalog.PropertyAbEntryCompany.Value = searchCatalog.PropertyAbEntryCompany.Value;
            pSearchCatalog.PropertyAbEntryCompany.Key = searchCatalog.PropertyAbEntryCompany.Key;
            pSearchCatalog.PropertyAbEntryCompany.OptionListDefined = searchCatalog.PropertyAbEntryCompany.OptionListDefined;
            pSearchCatalog.PropertyAbEntryCompany.OptionListExclusive = searchCatalog.PropertyAbEntryCompany.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryCompany.Mandatory = searchCatalog.PropertyAbEntryCompany.Mandatory;
            pSearchCatalog.PropertyAbEntryCompany.OptionListId = searchCatalog.PropertyAbEntryCompany.OptionListId;
            pSearchCatalog.PropertyAbEntryCompany.ResourceId = searchCatalog.PropertyAbEntryCompany.ResourceId;
            pSearchCatalog.PropertyAbEntryCompany.Modifiable = searchCatalog.PropertyAbEntryCompany.Modifiable;
            pSearchCatalog.PropertyAbEntryCompany.FieldLabel = searchCatalog.PropertyAbEntryCompany.FieldLabel;
            pSearchCatalog.PropertyAbEntryCompany.FieldName = searchCatalog.PropertyAbEntryCompany.FieldName;
            pSearchCatalog.PropertyAbEntryCompany.Tag = searchCatalog.PropertyAbEntryCompany.Tag;

            // The three leads-related AbEntry fields are returned separately; this method does not
            // reconcile their values with one another.
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.Value = searchCatalog.PropertyAbEntryNotLeadsOnly.Value;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.Key = searchCatalog.PropertyAbEntryNotLeadsOnly.Key;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListDefined = searchCatalog.PropertyAbEntryNotLeadsOnly.OptionListDefined;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListExclusive = searchCatalog.PropertyAbEntryNotLeadsOnly.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.Mandatory = searchCatalog.PropertyAbEntryNotLeadsOnly.Mandatory;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListId = searchCatalog.PropertyAbEntryNotLeadsOnly.OptionListId;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.ResourceId = searchCatalog.PropertyAbEntryNotLeadsOnly.ResourceId;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.Modifiable = searchCatalog.PropertyAbEntryNotLeadsOnly.Modifiable;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.FieldLabel = searchCatalog.PropertyAbEntryNotLeadsOnly.FieldLabel;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.FieldName = searchCatalog.PropertyAbEntryNotLeadsOnly.FieldName;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.Tag = searchCatalog.PropertyAbEntryNotLeadsOnly.Tag;

            pSearchCatalog.PropertyAbEntryLeadsOnly.Value = searchCatalog.PropertyAbEntryLeadsOnly.Value;
            pSearchCatalog.PropertyAbEntryLeadsOnly.Key = searchCatalog.PropertyAbEntryLeadsOnly.Key;
            pSearchCatalog.PropertyAbEntryLeadsOnly.OptionListDefined = searchCatalog.PropertyAbEntryLeadsOnly.OptionListDefined;
            pSearchCatalog.PropertyAbEntryLeadsOnly.OptionListExclusive = searchCatalog.PropertyAbEntryLeadsOnly.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryLeadsOnly.Mandatory = searchCatalog.PropertyAbEntryLeadsOnly.Mandatory;
            pSearchCatalog.PropertyAbEntryLeadsOnly.OptionListId = searchCatalog.PropertyAbEntryLeadsOnly.OptionListId;
            pSearchCatalog.PropertyAbEntryLeadsOnly.ResourceId = searchCatalog.PropertyAbEntryLeadsOnly.ResourceId;
            pSearchCatalog.PropertyAbEntryLeadsOnly.Modifiable = searchCatalog.PropertyAbEntryLeadsOnly.Modifiable;
            pSearchCatalog.PropertyAbEntryLeadsOnly.FieldLabel = searchCatalog.PropertyAbEntryLeadsOnly.FieldLabel;
            pSearchCatalog.PropertyAbEntryLeadsOnly.FieldName = searchCatalog.PropertyAbEntryLeadsOnly.FieldName;
            pSearchCatalog.PropertyAbEntryLeadsOnly.Tag = searchCatalog.PropertyAbEntryLeadsOnly.Tag;

            pSearchCatalog.PropertyAbEntryMyLeadsOnly.Value = searchCatalog.PropertyAbEntryMyLeadsOnly.Value;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.Key = searchCatalog.PropertyAbEntryMyLeadsOnly.Key;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListDefined = searchCatalog.PropertyAbEntryMyLeadsOnly.OptionListDefined;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListExclusive = searchCatalog.PropertyAbEntryMyLeadsOnly.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.Mandatory = searchCatalog.PropertyAbEntryMyLeadsOnly.Mandatory;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListId = searchCatalog.PropertyAbEntryMyLeadsOnly.OptionListId;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.ResourceId = searchCatalog.PropertyAbEntryMyLeadsOnly.ResourceId;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.Modifiable = searchCatalog.PropertyAbEntryMyLeadsOnly.Modifiable;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.FieldLabel = searchCatalog.PropertyAbEntryMyLeadsOnly.FieldLabel;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.FieldName = searchCatalog.PropertyAbEntryMyLeadsOnly.FieldName;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.Tag = searchCatalog.PropertyAbEntryMyLeadsOnly.Tag;

            // The Opportunity group comes back with the same eleven properties per field, starting
            // with Or and PromptValues.
            pSearchCatalog.PropertyOpportunityOr.Value = searchCatalog.PropertyOpportunityOr.Value;
            pSearchCatalog.PropertyOpportunityOr.Key = searchCatalog.PropertyOpportunityOr.Key;
            pSearchCatalog.PropertyOpportunityOr.OptionListDefined = searchCatalog.PropertyOpportunityOr.OptionListDefined;
            pSearchCatalog.PropertyOpportunityOr.OptionListExclusive = searchCatalog.PropertyOpportunityOr.OptionListExclusive;
            pSearchCatalog.PropertyOpportunityOr.Mandatory = searchCatalog.PropertyOpportunityOr.Mandatory;
            pSearchCatalog.PropertyOpportunityOr.OptionListId = searchCatalog.PropertyOpportunityOr.OptionListId;
            pSearchCatalog.PropertyOpportunityOr.ResourceId = searchCatalog.PropertyOpportunityOr.ResourceId;
            pSearchCatalog.PropertyOpportunityOr.Modifiable = searchCatalog.PropertyOpportunityOr.Modifiable;
            pSearchCatalog.PropertyOpportunityOr.FieldLabel = searchCatalog.PropertyOpportunityOr.FieldLabel;
            pSearchCatalog.PropertyOpportunityOr.FieldName = searchCatalog.PropertyOpportunityOr.FieldName;
            pSearchCatalog.PropertyOpportunityOr.Tag = searchCatalog.PropertyOpportunityOr.Tag;

            pSearchCatalog.PropertyOpportunityPromptValues.Value = searchCatalog.PropertyOpportunityPromptValues.Value;
            pSearchCatalog.PropertyOpportunityPromptValues.Key = searchCatalog.PropertyOpportunityPromptValues.Key;
            pSearchCatalog.PropertyOpportunityPromptValues.OptionListDefined = searchCatalog.PropertyOpportunityPromptValues.OptionListDefined;
            pSearchCatalog.PropertyOpportunityPromptValues.OptionListExclusive = searchCatalog.PropertyOpportunityPromptValues.OptionListExclusive;
            pSearchCatalog.PropertyOpportunityPromptValues.Mandatory = searchCatalog.PropertyOpportunityPromptValues.Mandatory;
            pSearchCatalog.PropertyOpportunityPromptValues.OptionListId = searchCatalog.PropertyOpportunityPromptValues.OptionListId;
            pSearchCatalog.PropertyOpportunityPromptValues.ResourceId = searchCatalog.PropertyOpportunityPromptValues.ResourceId;
            pSearchCatalog.PropertyOpportunityPromptValues.Modifiable = searchCatalog.PropertyOpportunityPromptValues.Modifiable;
            pSearchCatalog.PropertyOpportunityPromptValues.FieldLabel = searchCatalog.PropertyOpportunityPromptValues.FieldLabel;
            pSearchCatalog.PropertyOpportunityPromptValues.FieldName = searchCatalog.PropertyOpportunityPromptValues.FieldName;
            pSearchCatalog.PropertyOpportunityPromptValues.Tag = searchCatalog.PropertyOpportunityPromptValues.Tag;
                     
            // The six Opportunity fields from New to Suspended follow, one block each, mirroring
            // the copy-in order.
            pSearchCatalog.PropertyOpportunityNew.Value = searchCatalog.PropertyOpportunityNew.Value;
            pSearchCatalog.PropertyOpportunityNew.Key = searchCatalog.PropertyOpportunityNew.Key;
            pSearchCatalog.PropertyOpportunityNew.OptionListDefined = searchCatalog.PropertyOpportunityNew.OptionListDefined;
            pSearchCatalog.PropertyOpportunityNew.OptionListExclusive = searchCatalog.PropertyOpportunityNew.OptionListExclusive;
            pSearchCatalog.PropertyOpportunityNew.Mandatory = searchCatalog.PropertyOpportunityNew.Mandatory;
            pSearchCatalog.PropertyOpportunityNew.OptionListId = searchCatalog.PropertyOpportunityNew.OptionListId;
            pSearchCatalog.PropertyOpportunityNew.ResourceId = searchCatalog.PropertyOpportunityNew.ResourceId;
            pSearchCatalog.PropertyOpportunityNew.Modifiable = searchCatalog.PropertyOpportunityNew.Modifiable;
            pSearchCatalog.PropertyOpportunityNew.FieldLabel = searchCatalog.PropertyOpportunityNew.FieldLabel;
            pSearchCatalog.PropertyOpportunityNew.FieldName = searchCatalog.PropertyOpportunityNew.FieldName;
            pSearchCatalog.PropertyOpportunityNew.Tag = searchCatalog.PropertyOpportunityNew.Tag;

            pSearchCatalog.PropertyOpportunityInProgress.Value = searchCatalog.PropertyOpportunityInProgress.Value;
            pSearchCatalog.PropertyOpportunityInProgress.Key = searchCatalog.PropertyOpportunityInProgress.Key;
            pSearchCatalog.PropertyOpportunityInProgress.OptionListDefined = searchCatalog.PropertyOpportunityInProgress.OptionListDefined;
            pSearchCatalog.PropertyOpportunityInProgress.OptionListExclusive = searchCatalog.PropertyOpportunityInProgress.OptionListExclusive;
            pSearchCatalog.PropertyOpportunityInProgress.Mandatory = searchCatalog.PropertyOpportunityInProgress.Mandatory;
            pSearchCatalog.PropertyOpportunityInProgress.OptionListId = searchCatalog.PropertyOpportunityInProgress.OptionListId;
            pSearchCatalog.PropertyOpportunityInProgress.ResourceId = searchCatalog.PropertyOpportunityInProgress.ResourceId;
            pSearchCatalog.PropertyOpportunityInProgress.Modifiable = searchCatalog.PropertyOpportunityInProgress.Modifiable;
            pSearchCatalog.PropertyOpportunityInProgress.FieldLabel = searchCatalog.PropertyOpportunityInProgress.FieldLabel;
            pSearchCatalog.PropertyOpportunityInProgress.FieldName = searchCatalog.PropertyOpportunityInProgress.FieldName;
            pSearchCatalog.PropertyOpportunityInProgress.Tag = searchCatalog.PropertyOpportunityInProgress.Tag;

            pSearchCatalog.PropertyOpportunityWon.Value = searchCatalog.PropertyOpportunityWon.Value;
            pSearchCatalog.PropertyOpportunityWon.Key = searchCatalog.PropertyOpportunityWon.Key;
            pSearchCatalog.PropertyOpportunityWon.OptionListDefined = searchCatalog.PropertyOpportunityWon.OptionListDefined;
            pSearchCatalog.PropertyOpportunityWon.OptionListExclusive = searchCatalog.PropertyOpportunityWon.OptionListExclusive;
            pSearchCatalog.PropertyOpportunityWon.Mandatory = searchCatalog.PropertyOpportunityWon.Mandatory;
            pSearchCatalog.PropertyOpportunityWon.OptionListId = searchCatalog.PropertyOpportunityWon.OptionListId;
            pSearchCatalog.PropertyOpportunityWon.ResourceId = searchCatalog.PropertyOpportunityWon.ResourceId;
            pSearchCatalog.PropertyOpportunityWon.Modifiable = searchCatalog.PropertyOpportunityWon.Modifiable;
            pSearchCatalog.PropertyOpportunityWon.FieldLabel = searchCatalog.PropertyOpportunityWon.FieldLabel;
            pSearchCatalog.PropertyOpportunityWon.FieldName = searchCatalog.PropertyOpportunityWon.FieldName;
            pSearchCatalog.PropertyOpportunityWon.Tag = searchCatalog.PropertyOpportunityWon.Tag;

            pSearchCatalog.PropertyOpportunityLost.Value = searchCatalog.PropertyOpportunityLost.Value;
            pSearchCatalog.PropertyOpportunityLost.Key = searchCatalog.PropertyOpportunityLost.Key;
            pSearchCatalog.PropertyOpportunityLost.OptionListDefined = searchCatalog.PropertyOpportunityLost.OptionListDefined;
            pSearchCatalog.PropertyOpportunityLost.OptionListExclusive = searchCatalog.PropertyOpportunityLost.OptionListExclusive;
            pSearchCatalog.PropertyOpportunityLost.Mandatory = searchCatalog.PropertyOpportunityLost.Mandatory;
            pSearchCatalog.PropertyOpportunityLost.OptionListId = searchCatalog.PropertyOpportunityLost.OptionListId;
            pSearchCatalog.PropertyOpportunityLost.ResourceId = searchCatalog.PropertyOpportunityLost.ResourceId;
            pSearchCatalog.PropertyOpportunityLost.Modifiable = searchCatalog.PropertyOpportunityLost.Modifiable;
            pSearchCatalog.PropertyOpportunityLost.FieldLabel = searchCatalog.PropertyOpportunityLost.FieldLabel;
            pSearchCatalog.PropertyOpportunityLost.FieldName = searchCatalog.PropertyOpportunityLost.FieldName;
            pSearchCatalog.PropertyOpportunityLost.Tag = searchCatalog.PropertyOpportunityLost.Tag;

            pSearchCatalog.PropertyOpportunityAbandoned.Value = searchCatalog.PropertyOpportunityAbandoned.Value;
            pSearchCatalog.PropertyOpportunityAbandoned.Key = searchCatalog.PropertyOpportunityAbandoned.Key;
            pSearchCatalog.PropertyOpportunityAbandoned.OptionListDefined = searchCatalog.PropertyOpportunityAbandoned.OptionListDefined;
            pSearchCatalog.PropertyOpportunityAbandoned.OptionListExclusive = searchCatalog.PropertyOpportunityAbandoned.OptionListExclusive;
            pSearchCatalog.PropertyOpportunityAbandoned.Mandatory = searchCatalog.PropertyOpportunityAbandoned.Mandatory;
            pSearchCatalog.PropertyOpportunityAbandoned.OptionListId = searchCatalog.PropertyOpportunityAbandoned.OptionListId;
            pSearchCatalog.PropertyOpportunityAbandoned.ResourceId = searchCatalog.PropertyOpportunityAbandoned.ResourceId;
            pSearchCatalog.PropertyOpportunityAbandoned.Modifiable = searchCatalog.PropertyOpportunityAbandoned.Modifiable;
            pSearchCatalog.PropertyOpportunityAbandoned.FieldLabel = searchCatalog.PropertyOpportunityAbandoned.FieldLabel;
            pSearchCatalog.PropertyOpportunityAbandoned.FieldName = searchCatalog.PropertyOpportunityAbandoned.FieldName;
            pSearchCatalog.PropertyOpportunityAbandoned.Tag = searchCatalog.PropertyOpportunityAbandoned.Tag;

            pSearchCatalog.PropertyOpportunitySuspended.Value = searchCatalog.PropertyOpportunitySuspended.Value;
            pSearchCatalog.PropertyOpportunitySuspended.Key = searchCatalog.PropertyOpportunitySuspended.Key;
            pSearchCatalog.PropertyOpportunitySuspended.OptionListDefined = searchCatalog.PropertyOpportunitySuspended.OptionListDefined;
            pSearchCatalog.PropertyOpportunitySuspended.OptionListExclusive = searchCatalog.PropertyOpportunitySuspended.OptionListExclusive;
            pSearchCatalog.PropertyOpportunitySuspended.Mandatory = searchCatalog.PropertyOpportunitySuspended.Mandatory;
            pSearchCatalog.PropertyOpportunitySuspended.OptionListId = searchCatalog.PropertyOpportunitySuspended.OptionListId;
            pSearchCatalog.PropertyOpportunitySuspended.ResourceId = searchCatalog.PropertyOpportunitySuspended.ResourceId;
            pSearchCatalog.PropertyOpportunitySuspended.Modifiable = searchCatalog.PropertyOpportunitySuspended.Modifiable;
            pSearchCatalog.PropertyOpportunitySuspended.FieldLabel = searchCatalog.PropertyOpportunitySuspended.FieldLabel;
            pSearchCatalog.PropertyOpportunitySuspended.FieldName = searchCatalog.PropertyOpportunitySuspended.FieldName;
            pSearchCatalog.PropertyOpportunitySuspended.Tag = searchCatalog.PropertyOpportunitySuspended.Tag;

            // CSCase is the last Property group returned, with only its Or and PromptValues
            // fields.
            pSearchCatalog.PropertyCSCaseOr.Value = searchCatalog.PropertyCSCaseOr.Value;
            pSearchCatalog.PropertyCSCaseOr.Key = searchCatalog.PropertyCSCaseOr.Key;
            pSearchCatalog.PropertyCSCaseOr.OptionListDefined = searchCatalog.PropertyCSCaseOr.OptionListDefined;
            pSearchCatalog.PropertyCSCaseOr.OptionListExclusive = searchCatalog.PropertyCSCaseOr.OptionListExclusive;
            pSearchCatalog.PropertyCSCaseOr.Mandatory = searchCatalog.PropertyCSCaseOr.Mandatory;
            pSearchCatalog.PropertyCSCaseOr.OptionListId = searchCatalog.PropertyCSCaseOr.OptionListId;
            pSearchCatalog.PropertyCSCaseOr.ResourceId = searchCatalog.PropertyCSCaseOr.ResourceId;
            pSearchCatalog.PropertyCSCaseOr.Modifiable = searchCatalog.PropertyCSCaseOr.Modifiable;
            pSearchCatalog.PropertyCSCaseOr.FieldLabel = searchCatalog.PropertyCSCaseOr.FieldLabel;
            pSearchCatalog.PropertyCSCaseOr.FieldName = searchCatalog.PropertyCSCaseOr.FieldName;
            pSearchCatalog.PropertyCSCaseOr.Tag = searchCatalog.PropertyCSCaseOr.Tag;

            // This is the last field block; only the two catalog-level members follow it.
            pSearchCatalog.PropertyCSCasePromptValues.Value = searchCatalog.PropertyCSCasePromptValues.Value;
            pSearchCatalog.PropertyCSCasePromptValues.Key = searchCatalog.PropertyCSCasePromptValues.Key;
            pSearchCatalog.PropertyCSCasePromptValues.OptionListDefined = searchCatalog.PropertyCSCasePromptValues.OptionListDefined;
            pSearchCatalog.PropertyCSCasePromptValues.OptionListExclusive = searchCatalog.PropertyCSCasePromptValues.OptionListExclusive;
            pSearchCatalog.PropertyCSCasePromptValues.Mandatory = searchCatalog.PropertyCSCasePromptValues.Mandatory;
            pSearchCatalog.PropertyCSCasePromptValues.OptionListId = searchCatalog.PropertyCSCasePromptValues.OptionListId;
            pSearchCatalog.PropertyCSCasePromptValues.ResourceId = searchCatalog.PropertyCSCasePromptValues.ResourceId;
            pSearchCatalog.PropertyCSCasePromptValues.Modifiable = searchCatalog.PropertyCSCasePromptValues.Modifiable;
            pSearchCatalog.PropertyCSCasePromptValues.FieldLabel = searchCatalog.PropertyCSCasePromptValues.FieldLabel;
            pSearchCatalog.PropertyCSCasePromptValues.FieldName = searchCatalog.PropertyCSCasePromptValues.FieldName;
            pSearchCatalog.PropertyCSCasePromptValues.Tag = searchCatalog.PropertyCSCasePromptValues.Tag;
        
            // DisplayName is only read from the server-side catalog, never from the caller, so on
            // success the caller always receives the server's display name.
            pSearchCatalog.DisplayName = searchCatalog.DisplayName;
            // The catalog-level Key comes back last. When the caller sent no key, this returns the
            // key the new catalog holds after SetSearchString. If the caller sends that key in
            // pSearchCatalog.Key on a later call, the copy-in step passes it to ResetKey.
            pSearchCatalog.Key = searchCatalog.Key;
        }
        catch (MxException e)
        {
            // Only MxException is handled here. success becomes false and errMsg is filled, so the
            // client receives the failure as ordinary return data instead of an exception.
            success = false;
            errMsg = new ErrorMessage();
            // Detail and Message are taken from the differently named exception members
            // ErrorDetail and ErrorMessage, so the client sees both parts of the exception's error
            // text.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // The single return point keeps success and errMsg consistent with each other: true with
        // null, or false with a filled message.
        return success;
    }
}
