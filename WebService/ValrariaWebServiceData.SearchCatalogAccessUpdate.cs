/*
 * Exposes a web method that writes a caller-supplied search catalog through the Valraria.Data
 * layer and hands the resulting state back. The method builds a fresh Valraria.Data.SearchCatalog
 * and, when the caller gives a key, resets it to that key. It copies the caller's Value and Tag
 * only into fields that this fresh object reports as Modifiable, then passes the object to
 * SearchCatalogAccess.Update. Afterwards each field's value and metadata, plus DisplayName and
 * Key, are copied from the data object back into the ref parameter. An MxException becomes a false
 * return with a filled ErrorMessage instead of escaping the method.
 */
using System.Web;
using System.Web.Services;
using System.Runtime.Serialization.Json;
using Valraria.Data;
using System.Net.Mail;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Callers get three results. The bool return reports success. The ref catalog is rewritten
    /// from the data object after Update. errMsg is null on success and filled only when an
    /// MxException is caught. Because pSearchCatalog is ref, the caller's own object carries the
    /// server-side field state back, including Modifiable, Mandatory and the value or length
    /// limits. A client can therefore read the returned object to learn which fields it may change
    /// on a later call.
    /// </summary>
    [WebMethod]
    public bool SearchCatalogAccessUpdate(string sLoginString, ref SearchCatalog pSearchCatalog, out ErrorMessage errMsg)
    {
        // Starts as success. Only the MxException handler sets it to false, so any run that leaves
        // the try block normally reports true.
        bool bRet = true;
        // An out parameter must be definitely assigned on every path before return. Setting it
        // here, ahead of the try, covers the success path, and the catch replaces it with a filled
        // ErrorMessage.
        errMsg = null;
        // Only MxException is caught below. Any other exception leaves the method with no bool
        // result. One example is a NullReferenceException when pSearchCatalog or one of its field
        // objects is null.
        try
        {
            // The login string is passed straight through to CreateSearchCatalogAccess. This
            // method does no check of its own on it, so any handling of an unusable login rests
            // with that call or with Update.
            AddressBookMaster objAddressBookMaster = GetAddressBookMaster();
            // A new access object is created on every call of this method. It is the only object
            // through which the catalog is written, by the single Update call further down.
            SearchCatalogAccess sacSearchCatalogAccess = objAddressBookMaster.CreateSearchCatalogAccess(sLoginString);
            // Turned off before Update. FieldLabel is still copied back to the caller for each
            // field later on, so the client receives whatever label text the data object holds
            // after Update.
            sacSearchCatalogAccess.PopulateFieldLabels = false;
            // A fresh data object is used rather than the caller's. Its fields start in the data
            // layer's own state, and its Modifiable flags, not the caller's, decide which inputs
            // are taken. The caller's Modifiable, Mandatory and limit members are never read in
            // this method, only overwritten.
            Valraria.Data.SearchCatalog objData = new Valraria.Data.SearchCatalog();
            // Both checks are needed: a null Key would throw on Length, and an empty string is
            // treated the same as no key. Example: Key "" gives Length 0, so ResetKey is skipped
            // and objData keeps the key it was constructed with. Key "ABC" gives Length 3, and
            // objData is reset to it before any field is examined.
            if (pSearchCatalog.Key != null && pSearchCatalog.Key.Length > 0)
                objData.ResetKey(pSearchCatalog.Key);
            // Every field below follows the same gate. Only when the data object marks the field
            // Modifiable are the caller's Value and Tag copied in. Otherwise the input for that
            // field is dropped without any error, and the copy-back after Update overwrites it.
            // Modifiable is read after ResetKey, so it reflects objData with the caller's key
            // already applied.
            if (objData.Owner.Modifiable)
            {
                // For Owner, ReadAccess and Name, a null Value is not copied, so null means keep
                // the data object's current value. Tag is copied even when null. Example:
                // Name.Value null with Name.Tag "t" leaves objData.Name.Value as it was and sets
                // its Tag to "t". The caller later receives objData's Name value, not null.
                if (pSearchCatalog.Owner.Value != null)
                    objData.Owner.Value = pSearchCatalog.Owner.Value;
                // Tag is assigned outside the null check, so a null Tag from the caller replaces
                // the data object's Tag whenever the field is Modifiable.
                objData.Owner.Tag = pSearchCatalog.Owner.Tag;
            }
            // Same rule as Owner: a null Value leaves ReadAccess as the data object already has
            // it, while Tag is taken as sent.
            if (objData.ReadAccess.Modifiable)
            {
                if (pSearchCatalog.ReadAccess.Value != null)
                    objData.ReadAccess.Value = pSearchCatalog.ReadAccess.Value;
                objData.ReadAccess.Tag = pSearchCatalog.ReadAccess.Tag;
            }
            // Name is the last field with a null guard on Value. The blocks after it copy Value
            // with no such guard.
            if (objData.Name.Modifiable)
            {
                if (pSearchCatalog.Name.Value != null)
                    objData.Name.Value = pSearchCatalog.Name.Value;
                objData.Name.Tag = pSearchCatalog.Name.Tag;
            }
            // From here through the PropertyCSCasePromptValues block, Value and Tag are copied
            // unconditionally once the field is Modifiable. The caller's value therefore replaces
            // the data object's, with no keep-current case.
            if (objData.MaximumNumberOfRecords.Modifiable)
            {
                // The caller's number is passed as is. This method does not compare it with
                // MinimumValue or MaximumValue; those bounds are only sent back after Update.
                objData.MaximumNumberOfRecords.Value = pSearchCatalog.MaximumNumberOfRecords.Value;
                objData.MaximumNumberOfRecords.Tag = pSearchCatalog.MaximumNumberOfRecords.Tag;
            }
            // Same pattern as MaximumNumberOfRecords. This field also returns MinimumValue and
            // MaximumValue in the copy-back.
            if (objData.ModifyCurrentListOption.Modifiable)
            {
                objData.ModifyCurrentListOption.Value = pSearchCatalog.ModifyCurrentListOption.Value;
                objData.ModifyCurrentListOption.Tag = pSearchCatalog.ModifyCurrentListOption.Tag;
            }
            // The Property fields fall into three prefix groups: AbEntry, Opportunity and CSCase.
            // Each group begins with an Or field and a PromptValues field; AbEntry and Opportunity
            // then have further fields of their own. Each field is gated by its own Modifiable
            // flag, so a locked field does not stop the others in its group from being set.
            if (objData.PropertyAbEntryOr.Modifiable)
            {
                objData.PropertyAbEntryOr.Value = pSearchCatalog.PropertyAbEntryOr.Value;
                objData.PropertyAbEntryOr.Tag = pSearchCatalog.PropertyAbEntryOr.Tag;
            }
            // PromptValues is gated separately from the Or field above it; either can be taken
            // without the other.
            if (objData.PropertyAbEntryPromptValues.Modifiable)
            {
                objData.PropertyAbEntryPromptValues.Value = pSearchCatalog.PropertyAbEntryPromptValues.Value;
                objData.PropertyAbEntryPromptValues.Tag = pSearchCatalog.PropertyAbEntryPromptValues.Tag;
            }
            // The remaining AbEntry fields, Contact through MyLeadsOnly, each take the caller's
            // Value and Tag independently.
            if (objData.PropertyAbEntryContact.Modifiable)
            {
                objData.PropertyAbEntryContact.Value = pSearchCatalog.PropertyAbEntryContact.Value;
                objData.PropertyAbEntryContact.Tag = pSearchCatalog.PropertyAbEntryContact.Tag;
            }
            if (objData.PropertyAbEntryIndividual.Modifiable)
            {
                objData.PropertyAbEntryIndividual.Value = pSearchCatalog.PropertyAbEntryIndividual.Value;
                objData.PropertyAbEntryIndividual.Tag = pSearchCatalog.PropertyAbEntryIndividual.Tag;
            }
            if (objData.PropertyAbEntryCompany.Modifiable)
            {
                objData.PropertyAbEntryCompany.Value = pSearchCatalog.PropertyAbEntryCompany.Value;
                objData.PropertyAbEntryCompany.Tag = pSearchCatalog.PropertyAbEntryCompany.Tag;
            }
            if (objData.PropertyAbEntryNotLeadsOnly.Modifiable)
            {
                objData.PropertyAbEntryNotLeadsOnly.Value = pSearchCatalog.PropertyAbEntryNotLeadsOnly.Value;
                objData.PropertyAbEntryNotLeadsOnly.Tag = pSearchCatalog.PropertyAbEntryNotLeadsOnly.Tag;
            }
            if (objData.PropertyAbEntryLeadsOnly.Modifiable)
            {
                objData.PropertyAbEntryLeadsOnly.Value = pSearchCatalog.PropertyAbEntryLeadsOnly.Value;
                objData.PropertyAbEntryLeadsOnly.Tag = pSearchCatalog.PropertyAbEntryLeadsOnly.Tag;
            }
            if (objData.PropertyAbEntryMyLeadsOnly.Modifiable)
            {
                objData.PropertyAbEntryMyLeadsOnly.Value = pSearchCatalog.PropertyAbEntryMyLeadsOnly.Value;
                objData.PropertyAbEntryMyLeadsOnly.Tag = pSearchCatalog.PropertyAbEntryMyLeadsOnly.Tag;
            }
            // The Opportunity group: Or, PromptValues, then New, InProgress, Won, Lost, Abandoned
            // and Suspended, each checked and copied on its own.
            if (objData.PropertyOpportunityOr.Modifiable)
            {
                objData.PropertyOpportunityOr.Value = pSearchCatalog.PropertyOpportunityOr.Value;
                objData.PropertyOpportunityOr.Tag = pSearchCatalog.PropertyOpportunityOr.Tag;
            }
            if (objData.PropertyOpportunityPromptValues.Modifiable)
            {
                objData.PropertyOpportunityPromptValues.Value = pSearchCatalog.PropertyOpportunityPromptValues.Value;
                objData.PropertyOpportunityPromptValues.Tag = pSearchCatalog.PropertyOpportunityPromptValues.Tag;
            }
            if (objData.PropertyOpportunityNew.Modifiable)
            {
                objData.PropertyOpportunityNew.Value = pSearchCatalog.PropertyOpportunityNew.Value;
                objData.PropertyOpportunityNew.Tag = pSearchCatalog.PropertyOpportunityNew.Tag;
            }
            if (objData.PropertyOpportunityInProgress.Modifiable)
            {
                objData.PropertyOpportunityInProgress.Value = pSearchCatalog.PropertyOpportunityInProgress.Value;
                objData.PropertyOpportunityInProgress.Tag = pSearchCatalog.PropertyOpportunityInProgress.Tag;
            }
            if (objData.PropertyOpportunityWon.Modifiable)
            {
                objData.PropertyOpportunityWon.Value = pSearchCatalog.PropertyOpportunityWon.Value;
                objData.PropertyOpportunityWon.Tag = pSearchCatalog.PropertyOpportunityWon.Tag;
            }
            if (objData.PropertyOpportunityLost.Modifiable)
            {
                objData.PropertyOpportunityLost.Value = pSearchCatalog.PropertyOpportunityLost.Value;
                objData.PropertyOpportunityLost.Tag = pSearchCatalog.PropertyOpportunityLost.Tag;
            }
            if (objData.PropertyOpportunityAbandoned.Modifiable)
            {
                objData.PropertyOpportunityAbandoned.Value = pSearchCatalog.PropertyOpportunityAbandoned.Value;
                objData.PropertyOpportunityAbandoned.Tag = pSearchCatalog.PropertyOpportunityAbandoned.Tag;
            }
            if (objData.PropertyOpportunitySuspended.Modifiable)
            {
                objData.PropertyOpportunitySuspended.Value = pSearchCatalog.PropertyOpportunitySuspended.Value;
                objData.PropertyOpportunitySuspended.Tag = pSearchCatalog.PropertyOpportunitySuspended.Tag;
            }
            // The CSCase group has only the Or and PromptValues fields. It is the last inbound
            // block before Update.
            if (objData.PropertyCSCaseOr.Modifiable)
            {
                objData.PropertyCSCaseOr.Value = pSearchCatalog.PropertyCSCaseOr.Value;
                objData.PropertyCSCaseOr.Tag = pSearchCatalog.PropertyCSCaseOr.Tag;
            }
            if (objData.PropertyCSCasePromptValues.Modifiable)
            {
                objData.PropertyCSCasePromptValues.Value = pSearchCatalog.PropertyCSCasePromptValues.Value;
                objData.PropertyCSCasePromptValues.Tag = pSearchCatalog.PropertyCSCasePromptValues.Tag;
            }
            // Update receives objData only after all the gated copies. Whatever Update leaves in
            // objData is what the caller sees, because the copy-back below reads only from
            // objData. If Update throws MxException, nothing after it runs. Since pSearchCatalog
            // is only read before this line, the caller's object is then left as sent.
            sacSearchCatalogAccess.Update(objData);
            // Copy-back writes the caller's fields from objData, including fields whose input was
            // dropped because they were not Modifiable. Example: the caller sends Owner.Value "x",
            // but objData.Owner.Modifiable is false. "x" is never copied in, Owner.Value is
            // overwritten with objData's value, and Owner.Modifiable comes back false.
            pSearchCatalog.Owner.Modifiable = objData.Owner.Modifiable;
            // MustBeUserOrGroupKey, MustBeUserKey and the Minimum and MaximumCharacters limits are
            // sent back only for Owner, ReadAccess and Name, not for the numeric or Property
            // fields.
            pSearchCatalog.Owner.MustBeUserOrGroupKey = objData.Owner.MustBeUserOrGroupKey;
            pSearchCatalog.Owner.MustBeUserKey = objData.Owner.MustBeUserKey;
            // The character limits are returned for the client's use. Nothing in this method
            // checks the inbound Value against them.
            pSearchCatalog.Owner.MaximumCharacters = objData.Owner.MaximumCharacters;
            pSearchCatalog.Owner.MinimumCharacters = objData.Owner.MinimumCharacters;
            // Value is copied back with no null check, unlike the inbound copy. A null held by
            // objData therefore reaches the caller as null.
            pSearchCatalog.Owner.Value = objData.Owner.Value;
            // This is the field-level Key, set separately on each field. The catalog-level Key is
            // copied last of all.
            pSearchCatalog.Owner.Key = objData.Owner.Key;
            pSearchCatalog.Owner.OptionListDefined = objData.Owner.OptionListDefined;
            pSearchCatalog.Owner.OptionListExclusive = objData.Owner.OptionListExclusive;
            pSearchCatalog.Owner.Mandatory = objData.Owner.Mandatory;
            pSearchCatalog.Owner.OptionListId = objData.Owner.OptionListId;
            pSearchCatalog.Owner.ResourceId = objData.Owner.ResourceId;
            // FieldLabel and FieldName go back with every field. The label is copied even though
            // PopulateFieldLabels was switched off on the access object.
            pSearchCatalog.Owner.FieldLabel = objData.Owner.FieldLabel;
            pSearchCatalog.Owner.FieldName = objData.Owner.FieldName;
            pSearchCatalog.Owner.Tag = objData.Owner.Tag;
            // ReadAccess gets the same set of members as Owner, in the same order.
            pSearchCatalog.ReadAccess.Modifiable = objData.ReadAccess.Modifiable;
            pSearchCatalog.ReadAccess.MustBeUserOrGroupKey = objData.ReadAccess.MustBeUserOrGroupKey;
            pSearchCatalog.ReadAccess.MustBeUserKey = objData.ReadAccess.MustBeUserKey;
            pSearchCatalog.ReadAccess.MaximumCharacters = objData.ReadAccess.MaximumCharacters;
            pSearchCatalog.ReadAccess.MinimumCharacters = objData.ReadAccess.MinimumCharacters;
            pSearchCatalog.ReadAccess.Value = objData.ReadAccess.Value;
            pSearchCatalog.ReadAccess.Key = objData.ReadAccess.Key;
            pSearchCatalog.ReadAccess.OptionListDefined = objData.ReadAccess.OptionListDefined;
            pSearchCatalog.ReadAccess.OptionListExclusive = objData.ReadAccess.OptionListExclusive;
            pSearchCatalog.ReadAccess.Mandatory = objData.ReadAccess.Mandatory;
            pSearchCatalog.ReadAccess.OptionListId = objData.ReadAccess.OptionListId;
            pSearchCatalog.ReadAccess.ResourceId = objData.ReadAccess.ResourceId;
            pSearchCatalog.ReadAccess.FieldLabel = objData.ReadAccess.FieldLabel;
            pSearchCatalog.ReadAccess.FieldName = objData.ReadAccess.FieldName;
            pSearchCatalog.ReadAccess.Tag = objData.ReadAccess.Tag;
            // Name likewise. Its returned Value is the data object's value after Update, which is
            // the only value the caller gets back when it sent Name.Value as null.
            pSearchCatalog.Name.Modifiable = objData.Name.Modifiable;
            pSearchCatalog.Name.MustBeUserOrGroupKey = objData.Name.MustBeUserOrGroupKey;
            pSearchCatalog.Name.MustBeUserKey = objData.Name.MustBeUserKey;
            pSearchCatalog.Name.MaximumCharacters = objData.Name.MaximumCharacters;
            pSearchCatalog.Name.MinimumCharacters = objData.Name.MinimumCharacters;
            pSearchCatalog.Name.Value = objData.Name.Value;
            pSearchCatalog.Name.Key = objData.Name.Key;
            pSearchCatalog.Name.OptionListDefined = objData.Name.OptionListDefined;
            pSearchCatalog.Name.OptionListExclusive = objData.Name.OptionListExclusive;
            pSearchCatalog.Name.Mandatory = objData.Name.Mandatory;
            pSearchCatalog.Name.OptionListId = objData.Name.OptionListId;
            pSearchCatalog.Name.ResourceId = objData.Name.ResourceId;
            pSearchCatalog.Name.FieldLabel = objData.Name.FieldLabel;
            pSearchCatalog.Name.FieldName = objData.Name.FieldName;
            pSearchCatalog.Name.Tag = objData.Name.Tag;
            // MaximumNumberOfRecords and ModifyCurrentListOption return MinimumValue and
            // MaximumValue in place of the character limits and user-key rules. A client checking
            // input for these two fields has these bounds to work with.
            pSearchCatalog.MaximumNumberOfRecords.Modifiable = objData.MaximumNumberOfRecords.Modifiable;
            pSearchCatalog.MaximumNumberOfRecords.Value = objData.MaximumNumberOfRecords.Value;
            pSearchCatalog.MaximumNumberOfRecords.MaximumValue = objData.MaximumNumberOfRecords.MaximumValue;
            pSearchCatalog.MaximumNumberOfRecords.MinimumValue = objData.MaximumNumberOfRecords.MinimumValue;
            pSearchCatalog.MaximumNumberOfRecords.Key = objData.MaximumNumberOfRecords.Key;
            pSearchCatalog.MaximumNumberOfRecords.OptionListDefined = objData.MaximumNumberOfRecords.OptionListDefined;
            pSearchCatalog.MaximumNumberOfRecords.OptionListExclusive = objData.MaximumNumberOfRecords.OptionListExclusive;
            pSearchCatalog.MaximumNumberOfRecords.Mandatory = objData.MaximumNumberOfRecords.Mandatory;
            pSearchCatalog.MaximumNumberOfRecords.OptionListId = objData.MaximumNumberOfRecords.OptionListId;
            pSearchCatalog.MaximumNumberOfRecords.ResourceId = objData.MaximumNumberOfRecords.ResourceId;
            pSearchCatalog.MaximumNumberOfRecords.FieldLabel = objData.MaximumNumberOfRecords.FieldLabel;
            pSearchCatalog.MaximumNumberOfRecords.FieldName = objData.MaximumNumberOfRecords.FieldName;
            pSearchCatalog.MaximumNumberOfRecords.Tag = objData.MaximumNumberOfRecords.Tag;
            // Same member set as MaximumNumberOfRecords, read from the data object after Update.
            pSearchCatalog.ModifyCurrentListOption.Modifiable = objData.ModifyCurrentListOption.Modifiable;
            pSearchCatalog.ModifyCurrentListOption.Value = objData.ModifyCurrentListOption.Value;
            pSearchCatalog.ModifyCurrentListOption.MaximumValue = objData.ModifyCurrentListOption.MaximumValue;
            pSearchCatalog.ModifyCurrentListOption.MinimumValue = objData.ModifyCurrentListOption.MinimumValue;
            pSearchCatalog.ModifyCurrentListOption.Key = objData.ModifyCurrentListOption.Key;
            pSearchCatalog.ModifyCurrentListOption.OptionListDefined = objData.ModifyCurrentListOption.OptionListDefined;
            pSearchCatalog.ModifyCurrentListOption.OptionListExclusive = objData.ModifyCurrentListOption.OptionListExclusive;
            pSearchCatalog.ModifyCurrentListOption.Mandatory = objData.ModifyCurrentListOption.Mandatory;
            pSearchCatalog.ModifyCurrentListOption.OptionListId = objData.ModifyCurrentListOption.OptionListId;
            pSearchCatalog.ModifyCurrentListOption.ResourceId = objData.ModifyCurrentListOption.ResourceId;
            pSearchCatalog.ModifyCurrentListOption.FieldLabel = objData.ModifyCurrentListOption.FieldLabel;
            pSearchCatalog.ModifyCurrentListOption.FieldName = objData.ModifyCurrentListOption.FieldName;
            pSearchCatalog.ModifyCurrentListOption.Tag = objData.ModifyCurrentListOption.Tag;
            // Each Property field returns eleven members: Value, Key, OptionListDefined,
            // OptionListExclusive, Mandatory, OptionListId, ResourceId, Modifiable, FieldLabel,
            // FieldName and Tag. No range or length limits are copied for these fields.
            pSearchCatalog.PropertyAbEntryOr.Value = objData.PropertyAbEntryOr.Value;
            pSearchCatalog.PropertyAbEntryOr.Key = objData.PropertyAbEntryOr.Key;
            pSearchCatalog.PropertyAbEntryOr.OptionListDefined = objData.PropertyAbEntryOr.OptionListDefined;
            pSearchCatalog.PropertyAbEntryOr.OptionListExclusive = objData.PropertyAbEntryOr.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryOr.Mandatory = objData.PropertyAbEntryOr.Mandatory;
            pSearchCatalog.PropertyAbEntryOr.OptionListId = objData.PropertyAbEntryOr.OptionListId;
            pSearchCatalog.PropertyAbEntryOr.ResourceId = objData.PropertyAbEntryOr.ResourceId;
            pSearchCatalog.PropertyAbEntryOr.Modifiable = objData.PropertyAbEntryOr.Modifiable;
            pSearchCatalog.PropertyAbEntryOr.FieldLabel = objData.PropertyAbEntryOr.FieldLabel;
            pSearchCatalog.PropertyAbEntryOr.FieldName = objData.PropertyAbEntryOr.FieldName;
            pSearchCatalog.PropertyAbEntryOr.Tag = objData.PropertyAbEntryOr.Tag;
            // Every remaining Property block repeats the same eleven assignments for its own
            // field, all read from objData.
            pSearchCatalog.PropertyAbEntryPromptValues.Value = objData.PropertyAbEntryPromptValues.Value;
            pSearchCatalog.PropertyAbEntryPromptValues.Key = objData.PropertyAbEntryPromptValues.Key;
            pSearchCatalog.PropertyAbEntryPromptValues.OptionListDefined = objData.PropertyAbEntryPromptValues.OptionListDefined;
            pSearchCatalog.PropertyAbEntryPromptValues.OptionListExclusive = objData.PropertyAbEntryPromptValues.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryPromptValues.Mandatory = objData.PropertyAbEntryPromptValues.Mandatory;
            pSearchCatalog.PropertyAbEntryPromptValues.OptionListId = objData.PropertyAbEntryPromptValues.OptionListId;
            pSearchCatalog.PropertyAbEntryPromptValues.ResourceId = objData.PropertyAbEntryPromptValues.ResourceId;
            pSearchCatalog.PropertyAbEntryPromptValues.Modifiable = objData.PropertyAbEntryPromptValues.Modifiable;
            pSearchCatalog.PropertyAbEntryPromptValues.FieldLabel = objData.PropertyAbEntryPromptValues.FieldLabel;
            pSearchCatalog.PropertyAbEntryPromptValues.FieldName = objData.PropertyAbEntryPromptValues.FieldName;
            pSearchCatalog.PropertyAbEntryPromptValues.Tag = objData.PropertyAbEntryPromptValues.Tag;
            pSearchCatalog.PropertyAbEntryContact.Value = objData.PropertyAbEntryContact.Value;
            pSearchCatalog.PropertyAbEntryContact.Key = objData.PropertyAbEntryContact.Key;
            pSearchCatalog.PropertyAbEntryContact.OptionListDefined = objData.PropertyAbEntryContact.OptionListDefined;
            pSearchCatalog.PropertyAbEntryContact.OptionListExclusive = objData.PropertyAbEntryContact.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryContact.Mandatory = objData.PropertyAbEntryContact.Mandatory;
            pSearchCatalog.PropertyAbEntryContact.OptionListId = objData.PropertyAbEntryContact.OptionListId;
            pSearchCatalog.PropertyAbEntryContact.ResourceId = objData.PropertyAbEntryContact.ResourceId;
            pSearchCatalog.PropertyAbEntryContact.Modifiable = objData.PropertyAbEntryContact.Modifiable;
            pSearchCatalog.PropertyAbEntryContact.FieldLabel = objData.PropertyAbEntryContact.FieldLabel;
            pSearchCatalog.PropertyAbEntryContact.FieldName = objData.PropertyAbEntryContact.FieldName;
            pSearchCatalog.PropertyAbEntryContact.Tag = objData.PropertyAbEntryContact.Tag;
            pSearchCatalog.PropertyAbEntryIndividual.Value = objData.PropertyAbEntryIndividual.Value;
            pSearchCatalog.PropertyAbEntryIndividual.Key = objData.PropertyAbEntryIndividual.Key;
            pSearchCatalog.PropertyAbEntryIndividual.OptionListDefined = objData.PropertyAbEntryIndividual.OptionListDefined;
            pSearchCatalog.PropertyAbEntryIndividual.OptionListExclusive = objData.PropertyAbEntryIndividual.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryIndividual.Mandatory = objData.PropertyAbEntryIndividual.Mandatory;
            pSearchCatalog.PropertyAbEntryIndividual.OptionListId = objData.PropertyAbEntryIndividual.OptionListId;
            pSearchCatalog.PropertyAbEntryIndividual.ResourceId = objData.PropertyAbEntryIndividual.ResourceId;
            pSearchCatalog.PropertyAbEntryIndividual.Modifiable = objData.PropertyAbEntryIndividual.Modifiable;
            pSearchCatalog.PropertyAbEntryIndividual.FieldLabel = objData.PropertyAbEntryIndividual.FieldLabel;
            pSearchCatalog.PropertyAbEntryIndividual.FieldName = objData.PropertyAbEntryIndividual.FieldName;
            pSearchCatalog.PropertyAbEntryIndividual.Tag = objData.PropertyAbEntryIndividual.Tag;
            pSearchCatalog.PropertyAbEntryCompany.Value = objData.PropertyAbEntryCompany.Value;
            pSearchCatalog.PropertyAbEntryCompany.Key = objData.PropertyAbEntryCompany.Key;
            pSearchCatalog.PropertyAbEntryCompany.OptionListDefined = objData.PropertyAbEntryCompany.OptionListDefined;
            pSearchCatalog.PropertyAbEntryCompany.OptionListExclusive = objData.PropertyAbEntryCompany.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryCompany.Mandatory = objData.PropertyAbEntryCompany.Mandatory;
            pSearchCatalog.PropertyAbEntryCompany.OptionListId = objData.PropertyAbEntryCompany.OptionListId;
            pSearchCatalog.PropertyAbEntryCompany.ResourceId = objData.PropertyAbEntryCompany.ResourceId;
            pSearchCatalog.PropertyAbEntryCompany.Modifiable = objData.PropertyAbEntryCompany.Modifiable;
            pSearchCatalog.PropertyAbEntryCompany.FieldLabel = objData.PropertyAbEntryCompany.FieldLabel;
            pSearchCatalog.PropertyAbEntryCompany.FieldName = objData.PropertyAbEntryCompany.FieldName;
            pSearchCatalog.PropertyAbEntryCompany.Tag = objData.PropertyAbEntryCompany.Tag;
            // NotLeadsOnly, LeadsOnly and MyLeadsOnly are returned as three separate fields, each
            // with its own Value and Modifiable.
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.Value = objData.PropertyAbEntryNotLeadsOnly.Value;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.Key = objData.PropertyAbEntryNotLeadsOnly.Key;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListDefined = objData.PropertyAbEntryNotLeadsOnly.OptionListDefined;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListExclusive = objData.PropertyAbEntryNotLeadsOnly.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.Mandatory = objData.PropertyAbEntryNotLeadsOnly.Mandatory;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListId = objData.PropertyAbEntryNotLeadsOnly.OptionListId;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.ResourceId = objData.PropertyAbEntryNotLeadsOnly.ResourceId;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.Modifiable = objData.PropertyAbEntryNotLeadsOnly.Modifiable;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.FieldLabel = objData.PropertyAbEntryNotLeadsOnly.FieldLabel;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.FieldName = objData.PropertyAbEntryNotLeadsOnly.FieldName;
            pSearchCatalog.PropertyAbEntryNotLeadsOnly.Tag = objData.PropertyAbEntryNotLeadsOnly.Tag;
            pSearchCatalog.PropertyAbEntryLeadsOnly.Value = objData.PropertyAbEntryLeadsOnly.Value;
            pSearchCatalog.PropertyAbEntryLeadsOnly.Key = objData.PropertyAbEntryLeadsOnly.Key;
            pSearchCatalog.PropertyAbEntryLeadsOnly.OptionListDefined = objData.PropertyAbEntryLeadsOnly.OptionListDefined;
            pSearchCatalog.PropertyAbEntryLeadsOnly.OptionListExclusive = objData.PropertyAbEntryLeadsOnly.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryLeadsOnly.Mandatory = objData.PropertyAbEntryLeadsOnly.Mandatory;
            pSearchCatalog.PropertyAbEntryLeadsOnly.OptionListId = objData.PropertyAbEntryLeadsOnly.OptionListId;
            pSearchCatalog.PropertyAbEntryLeadsOnly.ResourceId = objData.PropertyAbEntryLeadsOnly.ResourceId;
            pSearchCatalog.PropertyAbEntryLeadsOnly.Modifiable = objData.PropertyAbEntryLeadsOnly.Modifiable;
            pSearchCatalog.PropertyAbEntryLeadsOnly.FieldLabel = objData.PropertyAbEntryLeadsOnly.FieldLabel;
            pSearchCatalog.PropertyAbEntryLeadsOnly.FieldName = objData.PropertyAbEntryLeadsOnly.FieldName;
            pSearchCatalog.PropertyAbEntryLeadsOnly.Tag = objData.PropertyAbEntryLeadsOnly.Tag;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.Value = objData.PropertyAbEntryMyLeadsOnly.Value;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.Key = objData.PropertyAbEntryMyLeadsOnly.Key;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListDefined = objData.PropertyAbEntryMyLeadsOnly.OptionListDefined;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListExclusive = objData.PropertyAbEntryMyLeadsOnly.OptionListExclusive;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.Mandatory = objData.PropertyAbEntryMyLeadsOnly.Mandatory;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListId = objData.PropertyAbEntryMyLeadsOnly.OptionListId;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.ResourceId = objData.PropertyAbEntryMyLeadsOnly.ResourceId;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.Modifiable = objData.PropertyAbEntryMyLeadsOnly.Modifiable;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.FieldLabel = objData.PropertyAbEntryMyLeadsOnly.FieldLabel;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.FieldName = objData.PropertyAbEntryMyLeadsOnly.FieldName;
            pSearchCatalog.PropertyAbEntryMyLeadsOnly.Tag = objData.PropertyAbEntryMyLeadsOnly.Tag;
            // The Opportunity group's copy-back starts here and runs through Suspended, in the
            // same order as the inbound blocks.
            pSearchCatalog.PropertyOpportunityOr.Value = objData.PropertyOpportunityOr.Value;
            pSearchCatalog.PropertyOpportunityOr.Key = objData.PropertyOpportunityOr.Key;
            pSearchCatalog.PropertyOpportunityOr.OptionListDefined = objData.PropertyOpportunityOr.OptionListDefined;
            pSearchCatalog.PropertyOpportunityOr.OptionListExclusive = objData.PropertyOpportunityOr.OptionListExclusive;
            pSearchCatalog.PropertyOpportunityOr.Mandatory = objData.PropertyOpportunityOr.Mandatory;
            pSearchCatalog.PropertyOpportunityOr.OptionListId = objData.PropertyOpportunityOr.OptionListId;
            pSearchCatalog.PropertyOpportunityOr.ResourceId = objData.PropertyOpportunityOr.ResourceId;
            pSearchCatalog.PropertyOpportunityOr.Modifiable = objData.PropertyOpportunityOr.Modifiable;
            pSearchCatalog.PropertyOpportunityOr.FieldLabel = objData.PropertyOpportunityOr.FieldLabel;
            pSearchCatalog.PropertyOpportunityOr.FieldName = objData.PropertyOpportunityOr.FieldName;
            pSearchCatalog.PropertyOpportunityOr.Tag = objData.PropertyOpportunityOr.Tag;
            pSearchCatalog.PropertyOpportunityPromptValues.Value = objData.PropertyOpportunityPromptValues.Value;
            pSearchCatalog.PropertyOpportunityPromptValues.Key = objData.PropertyOpportunityPromptValues.Key;
            pSearchCatalog.PropertyOpportunityPromptValues.OptionListDefined = objData.PropertyOpportunityPromptValues.OptionListDefined;
            pSearchCatalog.PropertyOpportunityPromptValues.OptionListExclusive = objData.PropertyOpportunityPromptValues.OptionListExclusive;
            pSearchCatalog.PropertyOpportunityPromptValues.Mandatory = objData.PropertyOpportunityPromptValues.Mandatory;
            pSearchCatalog.PropertyOpportunityPromptValues.OptionListId = objData.PropertyOpportunityPromptValues.OptionListId;
            pSearchCatalog.PropertyOpportunityPromptValues.ResourceId = objData.PropertyOpportunityPromptValues.ResourceId;
            pSearchCatalog.PropertyOpportunityPromptValues.Modifiable = objData.PropertyOpportunityPromptValues.Modifiable;
            pSearchCatalog.PropertyOpportunityPromptValues.FieldLabel = objData.PropertyOpportunityPromptValues.FieldLabel;
            pSearchCatalog.PropertyOpportunityPromptValues.FieldName = objData.PropertyOpportunityPromptValues.FieldName;
            pSearchCatalog.PropertyOpportunityPromptValues.Tag = objData.PropertyOpportunityPromptValues.Tag;
            pSearchCatalog.PropertyOpportunityNew.Value = objData.PropertyOpportunityNew.Value;
            pSearchCatalog.PropertyOpportunityNew.Key = objData.PropertyOpportunityNew.Key;
            pSearchCatalog.PropertyOpportunityNew.OptionListDefined = objData.PropertyOpportunityNew.OptionListDefined;
            pSearchCatalog.PropertyOpportunityNew.OptionListExclusive = objData.PropertyOpportunityNew.OptionListExclusive;
            pSearchCatalog.PropertyOpportunityNew.Mandatory = objData.PropertyOpportunityNew.Mandatory;
            pSearchCatalog.PropertyOpportunityNew.OptionListId = objData.PropertyOpportunityNew.OptionListId;
            pSearchCatalog.PropertyOpportunityNew.ResourceId = objData.PropertyOpportunityNew.ResourceId;
            pSearchCatalog.PropertyOpportunityNew.Modifiable = objData.PropertyOpportunityNew.Modifiable;
            pSearchCatalog.PropertyOpportunityNew.FieldLabel = objData.PropertyOpportunityNew.FieldLabel;
            pSearchCatalog.PropertyOpportunityNew.FieldName = objData.PropertyOpportunityNew.FieldName;
            pSearchCatalog.PropertyOpportunityNew.Tag = objData.PropertyOpportunityNew.Tag;
            pSearchCatalog.PropertyOpportunityInProgress.Value = objData.PropertyOpportunityInProgress.Value;
            pSearchCatalog.PropertyOpportunityInProgress.Key = objData.PropertyOpportunityInProgress.Key;
            pSearchCatalog.PropertyOpportunityInProgress.OptionListDefined = objData.PropertyOpportunityInProgress.OptionListDefined;
            pSearchCatalog.PropertyOpportunityInProgress.OptionListExclusive = objData.PropertyOpportunityInProgress.OptionListExclusive;
            pSearchCatalog.PropertyOpportunityInProgress.Mandatory = objData.PropertyOpportunityInProgress.Mandatory;
            pSearchCatalog.PropertyOpportunityInProgress.OptionListId = objData.PropertyOpportunityInProgress.OptionListId;
            pSearchCatalog.PropertyOpportunityInProgress.ResourceId = objData.PropertyOpportunityInProgress.ResourceId;
            pSearchCatalog.PropertyOpportunityInProgress.Modifiable = objData.PropertyOpportunityInProgress.Modifiable;
            pSearchCatalog.PropertyOpportunityInProgress.FieldLabel = objData.PropertyOpportunityInProgress.FieldLabel;
            pSearchCatalog.PropertyOpportunityInProgress.FieldName = objData.PropertyOpportunityInProgress.FieldName;
            pSearchCatalog.PropertyOpportunityInProgress.Tag = objData.PropertyOpportunityInProgress.Tag;
            // Won, Lost, Abandoned and Suspended are returned like the others; their Modifiable
            // flags tell the caller whether a value it sent was taken.
            pSearchCatalog.PropertyOpportunityWon.Value = objData.PropertyOpportunityWon.Value;
            pSearchCatalog.PropertyOpportunityWon.Key = objData.PropertyOpportunityWon.Key;
            pSearchCatalog.PropertyOpportunityWon.OptionListDefined = objData.PropertyOpportunityWon.OptionListDefined;
            pSearchCatalog.PropertyOpportunityWon.OptionListExclusive = objData.PropertyOpportunityWon.OptionListExclusive;
            pSearchCatalog.PropertyOpportunityWon.Mandatory = objData.PropertyOpportunityWon.Mandatory;
            pSearchCatalog.PropertyOpportunityWon.OptionListId = objData.PropertyOpportunityWon.OptionListId;
            pSearchCatalog.PropertyOpportunityWon.ResourceId = objData.PropertyOpportunityWon.ResourceId;
            pSearchCatalog.PropertyOpportunityWon.Modifiable = objData.PropertyOpportunityWon.Modifiable;
            pSearchCatalog.PropertyOpportunityWon.FieldLabel = objData.PropertyOpportunityWon.FieldLabel;
            pSearchCatalog.PropertyOpportunityWon.FieldName = objData.PropertyOpportunityWon.FieldName;
            pSearchCatalog.PropertyOpportunityWon.Tag = objData.PropertyOpportunityWon.Tag;
            pSearchCatalog.PropertyOpportunityLost.Value = objData.PropertyOpportunityLost.Value;
            pSearchCatalog.PropertyOpportunityLost.Key = objData.PropertyOpportunityLost.Key;
            pSearchCatalog.PropertyOpportunityLost.OptionListDefined = objData.PropertyOpportunityLost.OptionListDefined;
            pSearchCatalog.PropertyOpportunityLost.OptionListExclusive = objData.PropertyOpportunityLost.OptionListExclusive;
            pSearchCatalog.PropertyOpportunityLost.Mandatory = objData.PropertyOpportunityLost.Mandatory;
            pSearchCatalog.PropertyOpportunityLost.OptionListId = objData.PropertyOpportunityLost.OptionListId;
            pSearchCatalog.PropertyOpportunityLost.ResourceId = objData.PropertyOpportunityLost.ResourceId;
            pSearchCatalog.PropertyOpportunityLost.Modifiable = objData.PropertyOpportunityLost.Modifiable;
            pSearchCatalog.PropertyOpportunityLost.FieldLabel = objData.PropertyOpportunityLost.FieldLabel;
            pSearchCatalog.PropertyOpportunityLost.FieldName = objData.PropertyOpportunityLost.FieldName;
            pSearchCatalog.PropertyOpportunityLost.Tag = objData.PropertyOpportunityLost.Tag;
            pSearchCatalog.PropertyOpportunityAbandoned.Value = objData.PropertyOpportunityAbandoned.Value;
            pSearchCatalog.PropertyOpportunityAbandoned.Key = objData.PropertyOpportunityAbandoned.Key;
            pSearchCatalog.PropertyOpportunityAbandoned.OptionListDefined = objData.PropertyOpportunityAbandoned.OptionListDefined;
            pSearchCatalog.PropertyOpportunityAbandoned.OptionListExclusive = objData.PropertyOpportunityAbandoned.OptionListExclusive;
            pSearchCatalog.PropertyOpportunityAbandoned.Mandatory = objData.PropertyOpportunityAbandoned.Mandatory;
            pSearchCatalog.PropertyOpportunityAbandoned.OptionListId = objData.PropertyOpportunityAbandoned.OptionListId;
            pSearchCatalog.PropertyOpportunityAbandoned.ResourceId = objData.PropertyOpportunityAbandoned.ResourceId;
            pSearchCatalog.PropertyOpportunityAbandoned.Modifiable = objData.PropertyOpportunityAbandoned.Modifiable;
            pSearchCatalog.PropertyOpportunityAbandoned.FieldLabel = objData.PropertyOpportunityAbandoned.FieldLabel;
            pSearchCatalog.PropertyOpportunityAbandoned.FieldName = objData.PropertyOpportunityAbandoned.FieldName;
            pSearchCatalog.PropertyOpportunityAbandoned.Tag = objData.PropertyOpportunityAbandoned.Tag;
            pSearchCatalog.PropertyOpportunitySuspended.Value = objData.PropertyOpportunitySuspended.Value;
            pSearchCatalog.PropertyOpportunitySuspended.Key = objData.PropertyOpportunitySuspended.Key;
            pSearchCatalog.PropertyOpportunitySuspended.OptionListDefined = objData.PropertyOpportunitySuspended.OptionListDefined;
            pSearchCatalog.PropertyOpportunitySuspended.OptionListExclusive = objData.PropertyOpportunitySuspended.OptionListExclusive;
            pSearchCatalog.PropertyOpportunitySuspended.Mandatory = objData.PropertyOpportunitySuspended.Mandatory;
            pSearchCatalog.PropertyOpportunitySuspended.OptionListId = objData.PropertyOpportunitySuspended.OptionListId;
            pSearchCatalog.PropertyOpportunitySuspended.ResourceId = objData.PropertyOpportunitySuspended.ResourceId;
            pSearchCatalog.PropertyOpportunitySuspended.Modifiable = objData.PropertyOpportunitySuspended.Modifiable;
            pSearchCatalog.PropertyOpportunitySuspended.FieldLabel = objData.PropertyOpportunitySuspended.FieldLabel;
            pSearchCatalog.PropertyOpportunitySuspended.FieldName = objData.PropertyOpportunitySuspended.FieldName;
            pSearchCatalog.PropertyOpportunitySuspended.Tag = objData.PropertyOpportunitySuspended.Tag;
            // The CSCase group, the last two fields copied back.
            pSearchCatalog.PropertyCSCaseOr.Value = objData.PropertyCSCaseOr.Value;
            pSearchCatalog.PropertyCSCaseOr.Key = objData.PropertyCSCaseOr.Key;
            pSearchCatalog.PropertyCSCaseOr.OptionListDefined = objData.PropertyCSCaseOr.OptionListDefined;
            pSearchCatalog.PropertyCSCaseOr.OptionListExclusive = objData.PropertyCSCaseOr.OptionListExclusive;
            pSearchCatalog.PropertyCSCaseOr.Mandatory = objData.PropertyCSCaseOr.Mandatory;
            pSearchCatalog.PropertyCSCaseOr.OptionListId = objData.PropertyCSCaseOr.OptionListId;
            pSearchCatalog.PropertyCSCaseOr.ResourceId = objData.PropertyCSCaseOr.ResourceId;
            pSearchCatalog.PropertyCSCaseOr.Modifiable = objData.PropertyCSCaseOr.Modifiable;
            pSearchCatalog.PropertyCSCaseOr.FieldLabel = objData.PropertyCSCaseOr.FieldLabel;
            pSearchCatalog.PropertyCSCaseOr.FieldName = objData.PropertyCSCaseOr.FieldName;
            pSearchCatalog.PropertyCSCaseOr.Tag = objData.PropertyCSCaseOr.Tag;
            // PromptValues for CSCase completes the per-field copy-back. Only the catalog-level
            // DisplayName and Key remain.
            pSearchCatalog.PropertyCSCasePromptValues.Value = objData.PropertyCSCasePromptValues.Value;
            pSearchCatalog.PropertyCSCasePromptValues.Key = objData.PropertyCSCasePromptValues.Key;
            pSearchCatalog.PropertyCSCasePromptValues.OptionListDefined = objData.PropertyCSCasePromptValues.OptionListDefined;
            pSearchCatalog.PropertyCSCasePromptValues.OptionListExclusive = objData.PropertyCSCasePromptValues.OptionListExclusive;
            pSearchCatalog.PropertyCSCasePromptValues.Mandatory = objData.PropertyCSCasePromptValues.Mandatory;
            pSearchCatalog.PropertyCSCasePromptValues.OptionListId = objData.PropertyCSCasePromptValues.OptionListId;
            pSearchCatalog.PropertyCSCasePromptValues.ResourceId = objData.PropertyCSCasePromptValues.ResourceId;
            pSearchCatalog.PropertyCSCasePromptValues.Modifiable = objData.PropertyCSCasePromptValues.Modifiable;
            pSearchCatalog.PropertyCSCasePromptValues.FieldLabel = objData.PropertyCSCasePromptValues.FieldLabel;
            pSearchCatalog.PropertyCSCasePromptValues.FieldName = objData.PropertyCSCasePromptValues.FieldName;
            pSearchCatalog.PropertyCSCasePromptValues.Tag = objData.PropertyCSCasePromptValues.Tag;
            // DisplayName is copied only in this direction; the method never reads the caller's
            // DisplayName.
            pSearchCatalog.DisplayName = objData.DisplayName;
            // The catalog Key is written last, so the caller learns the key objData holds after
            // Update. Example: a caller that sent an empty Key skipped ResetKey and now receives
            // objData's key. If that key is non-empty, a later call that sends this object back
            // passes it to ResetKey.
            pSearchCatalog.Key = objData.Key;
        }
        catch (MxException Ex)
        {
            // Only MxException reaches here. bRet becomes false, and the ref object keeps whatever
            // it held when the exception was thrown. If the throw came at or before Update, that
            // is the caller's input unchanged. An MxException raised during the copy-back would
            // leave it partly overwritten.
            bRet = false;
            // The ErrorMessage is built from the exception's own ErrorDetail and ErrorMessage. The
            // exception is not rethrown, so the client gets a normal response carrying false
            // rather than a fault.
            errMsg = new ErrorMessage();
            errMsg.Detail = Ex.ErrorDetail;
            errMsg.Message = Ex.ErrorMessage;
        }
        // True after a completed update and copy-back, false after a handled MxException.
        return bRet;
    }
}
