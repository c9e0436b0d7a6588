/*
 * Reads search catalog entries for a login and returns them from a web method as web-service
 * SearchCatalog objects. It gets the address book master and opens a search catalog access object
 * bound to the login string. It then turns off field label population on that object and reads a
 * list filtered by the search string and capped by the record count passed in. Each entry of the
 * resulting Valraria.Data list is copied, sub-object by sub-object and property by property, into
 * a new SearchCatalog in a new array handed back through the ref parameter. A true return with a
 * null error means success, while an MxException becomes a false return with its detail and
 * message placed in errMsg.
 */
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// The WebMethod attribute publishes this method through ASMX, so the bool result, the ref
    /// array and the out error all travel back in the SOAP response. A caller must check the bool
    /// first. ReturnValue is only replaced once ReadList has returned, and errMsg is only filled
    /// when an MxException is caught.
    /// </summary>
    [WebMethod]
    public bool SearchCatalogAccessReadList(string sLoginString, string sSearchString, int iMaxRecords, ref SearchCatalog[] ReturnValue, out ErrorMessage errMsg)
    {
        // ret starts true and is only set false inside the MxException handler. Any run that
        // finishes the try block reports success, including one where the search matched nothing
        // and the array is empty.
        bool ret = true;
        // errMsg is an out parameter and must be assigned on every path before the method returns.
        // Setting it to null here meets that rule, and null is what a successful caller sees,
        // since only the catch block replaces it.
        errMsg = null;

        // Everything from fetching the master to the last property copy sits in one try block. An
        // MxException thrown at any step, even partway through the copy loop, stops the work and
        // becomes a false result. Other exception types are not caught here and propagate out of
        // the method, which ASMX turns into a SOAP fault.
        try
        {
            // GetAddressBookMaster is called on this same partial class, and its result is the
            // only route to the access object. The next line dereferences it without a null check,
            // so the method depends on it returning a usable object.
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            // The access object is created from sLoginString, so this is the only point where the
            // login reaches the data layer in this method. The search string and the record limit
            // are applied later, through ReadList on this same object.
            SearchCatalogAccess oSearchCatalogAccess = oAddressBookMaster.CreateSearchCatalogAccess(sLoginString);
				// The flag is set on the access object before ReadList is called on it, so any
				// effect it has on the read applies to the list produced below. FieldLabel is
				// still copied for every field in the loop and carries whatever value the read
				// leaves in it.
				oSearchCatalogAccess.PopulateFieldLabels = false;
            // ReadList receives sSearchString and iMaxRecords exactly as the caller sent them.
            // This method neither validates nor clamps them, so the data layer decides what
            // happens with an empty or null search string, a limit of zero or a negative limit.
            // The returned list is the only source for the copy loop that follows.
            Valraria.Data.SearchCatalogList oSearchCatalogList = oSearchCatalogAccess.ReadList(sSearchString, iMaxRecords);
            // The output array is sized from Count before any element is built. A list of 3
            // entries gives an array of length 3 with slots 0 to 2, and an empty list gives a
            // zero-length array with a true return. Because ReturnValue is a ref parameter, this
            // assignment replaces the caller's array at once. If an MxException occurs later in
            // the loop, the new array stays in place with the slots not yet reached left null.
            ReturnValue = new SearchCatalog[oSearchCatalogList.Count];
            // The loop walks the list by index from 0 to Count minus 1, so output order matches
            // the order ReadList returned. Nothing inside the loop adds to or removes from the
            // list, so Count holds the same value at each check and every index read below stays
            // in range.
            for (int i=0; i < oSearchCatalogList.Count; i++)
            {
                // Each slot gets its own new SearchCatalog. The assignments below write into its
                // sub-objects, such as Owner and ReadAccess, without creating them. They rely on
                // the SearchCatalog constructor having made those sub-objects. A null one would
                // throw a NullReferenceException, which the MxException handler does not catch.
                ReturnValue[i] = new SearchCatalog();
                // Owner, ReadAccess and Name share one property shape. It consists of
                // MustBeUserOrGroupKey, MustBeUserKey, MaximumCharacters, MinimumCharacters, Value
                // and Key, plus the common OptionListDefined, OptionListExclusive, Mandatory,
                // OptionListId, ResourceId, Modifiable, FieldLabel, FieldName and Tag. Each line
                // copies one property from the data-layer entry to the same-named property on the
                // web type. A property added to a group on either side needs a matching line here,
                // or the web type keeps its constructor default for it.
                ReturnValue[i].Owner.MustBeUserOrGroupKey = oSearchCatalogList[i].Owner.MustBeUserOrGroupKey;
                ReturnValue[i].Owner.MustBeUserKey = oSearchCatalogList[i].Owner.MustBeUserKey;
                ReturnValue[i].Owner.MaximumCharacters = oSearchCatalogList[i].Owner.MaximumCharacters;
                ReturnValue[i].Owner.MinimumCharacters = oSearchCatalogList[i].Owner.MinimumCharacters;
                ReturnValue[i].Owner.Value = oSearchCatalogList[i].Owner.Value;
                ReturnValue[i].Owner.Key = oSearchCatalogList[i].Owner.Key;
                ReturnValue[i].Owner.OptionListDefined = oSearchCatalogList[i].Owner.OptionListDefined;
                ReturnValue[i].Owner.OptionListExclusive = oSearchCatalogList[i].Owner.OptionListExclusive;
                ReturnValue[i].Owner.Mandatory = oSearchCatalogList[i].Owner.Mandatory;
                ReturnValue[i].Owner.OptionListId = oSearchCatalogList[i].Owner.OptionListId;
                ReturnValue[i].Owner.ResourceId = oSearchCatalogList[i].Owner.ResourceId;
                ReturnValue[i].Owner.Modifiable = oSearchCatalogList[i].Owner.Modifiable;
                ReturnValue[i].Owner.FieldLabel = oSearchCatalogList[i].Owner.FieldLabel;
                ReturnValue[i].Owner.FieldName = oSearchCatalogList[i].Owner.FieldName;
                ReturnValue[i].Owner.Tag = oSearchCatalogList[i].Owner.Tag;
                // ReadAccess is copied with exactly the same property list as Owner, in the same
                // order. Keeping the blocks aligned line for line lets a maintainer compare two
                // groups side by side and see at once whether a property was left out of one of
                // them.
                ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = oSearchCatalogList[i].ReadAccess.MustBeUserOrGroupKey;
                ReturnValue[i].ReadAccess.MustBeUserKey = oSearchCatalogList[i].ReadAccess.MustBeUserKey;
                ReturnValue[i].ReadAccess.MaximumCharacters = oSearchCatalogList[i].ReadAccess.MaximumCharacters;
                ReturnValue[i].ReadAccess.MinimumCharacters = oSearchCatalogList[i].ReadAccess.MinimumCharacters;
                ReturnValue[i].ReadAccess.Value = oSearchCatalogList[i].ReadAccess.Value;
                ReturnValue[i].ReadAccess.Key = oSearchCatalogList[i].ReadAccess.Key;
                ReturnValue[i].ReadAccess.OptionListDefined = oSearchCatalogList[i].ReadAccess.OptionListDefined;
                ReturnValue[i].ReadAccess.OptionListExclusive = oSearchCatalogList[i].ReadAccess.OptionListExclusive;
                ReturnValue[i].ReadAccess.Mandatory = oSearchCatalogList[i].ReadAccess.Mandatory;
                ReturnValue[i].ReadAccess.OptionListId = oSearchCatalogList[i].ReadAccess.OptionListId;
                ReturnValue[i].ReadAccess.ResourceId = oSearchCatalogList[i].ReadAccess.ResourceId;
                ReturnValue[i].ReadAccess.Modifiable = oSearchCatalogList[i].ReadAccess.Modifiable;
                ReturnValue[i].ReadAccess.FieldLabel = oSearchCatalogList[i].ReadAccess.FieldLabel;
                ReturnValue[i].ReadAccess.FieldName = oSearchCatalogList[i].ReadAccess.FieldName;
                ReturnValue[i].ReadAccess.Tag = oSearchCatalogList[i].ReadAccess.Tag;
                // Name completes the three groups that carry character bounds. As with Owner and
                // ReadAccess, MaximumCharacters and MinimumCharacters are passed across unchanged,
                // and this method makes no check that the minimum is below the maximum or that
                // Value fits between them.
                ReturnValue[i].Name.MustBeUserOrGroupKey = oSearchCatalogList[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = oSearchCatalogList[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = oSearchCatalogList[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = oSearchCatalogList[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = oSearchCatalogList[i].Name.Value;
                ReturnValue[i].Name.Key = oSearchCatalogList[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = oSearchCatalogList[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = oSearchCatalogList[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = oSearchCatalogList[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = oSearchCatalogList[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = oSearchCatalogList[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = oSearchCatalogList[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = oSearchCatalogList[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = oSearchCatalogList[i].Name.FieldName;
                ReturnValue[i].Name.Tag = oSearchCatalogList[i].Name.Tag;
                // MaximumNumberOfRecords uses a second property shape. In place of the character
                // bounds and the two MustBe properties, it carries MaximumValue and MinimumValue
                // next to Value and the common properties. It belongs to the catalog entry and is
                // separate from the iMaxRecords argument, which this method only passes to
                // ReadList.
                ReturnValue[i].MaximumNumberOfRecords.Value = oSearchCatalogList[i].MaximumNumberOfRecords.Value;
                ReturnValue[i].MaximumNumberOfRecords.MaximumValue = oSearchCatalogList[i].MaximumNumberOfRecords.MaximumValue;
                ReturnValue[i].MaximumNumberOfRecords.MinimumValue = oSearchCatalogList[i].MaximumNumberOfRecords.MinimumValue;
                ReturnValue[i].MaximumNumberOfRecords.Key = oSearchCatalogList[i].MaximumNumberOfRecords.Key;
                ReturnValue[i].MaximumNumberOfRecords.OptionListDefined = oSearchCatalogList[i].MaximumNumberOfRecords.OptionListDefined;
                ReturnValue[i].MaximumNumberOfRecords.OptionListExclusive = oSearchCatalogList[i].MaximumNumberOfRecords.OptionListExclusive;
                ReturnValue[i].MaximumNumberOfRecords.Mandatory = oSearchCatalogList[i].MaximumNumberOfRecords.Mandatory;
                ReturnValue[i].MaximumNumberOfRecords.OptionListId = oSearchCatalogList[i].MaximumNumberOfRecords.OptionListId;
                ReturnValue[i].MaximumNumberOfRecords.ResourceId = oSearchCatalogList[i].MaximumNumberOfRecords.ResourceId;
                ReturnValue[i].MaximumNumberOfRecords.Modifiable = oSearchCatalogList[i].MaximumNumberOfRecords.Modifiable;
                ReturnValue[i].MaximumNumberOfRecords.FieldLabel = oSearchCatalogList[i].MaximumNumberOfRecords.FieldLabel;
                ReturnValue[i].MaximumNumberOfRecords.FieldName = oSearchCatalogList[i].MaximumNumberOfRecords.FieldName;
                ReturnValue[i].MaximumNumberOfRecords.Tag = oSearchCatalogList[i].MaximumNumberOfRecords.Tag;
                // ModifyCurrentListOption has the same shape as MaximumNumberOfRecords. Its Value,
                // MaximumValue and MinimumValue are copied as they are, with no range check
                // between them, followed by the same common properties in the same order.
                ReturnValue[i].ModifyCurrentListOption.Value = oSearchCatalogList[i].ModifyCurrentListOption.Value;
                ReturnValue[i].ModifyCurrentListOption.MaximumValue = oSearchCatalogList[i].ModifyCurrentListOption.MaximumValue;
                ReturnValue[i].ModifyCurrentListOption.MinimumValue = oSearchCatalogList[i].ModifyCurrentListOption.MinimumValue;
                ReturnValue[i].ModifyCurrentListOption.Key = oSearchCatalogList[i].ModifyCurrentListOption.Key;
                ReturnValue[i].ModifyCurrentListOption.OptionListDefined = oSearchCatalogList[i].ModifyCurrentListOption.OptionListDefined;
                ReturnValue[i].ModifyCurrentListOption.OptionListExclusive = oSearchCatalogList[i].ModifyCurrentListOption.OptionListExclusive;
                ReturnValue[i].ModifyCurrentListOption.Mandatory = oSearchCatalogList[i].ModifyCurrentListOption.Mandatory;
                ReturnValue[i].ModifyCurrentListOption.OptionListId = oSearchCatalogList[i].ModifyCurrentListOption.OptionListId;
                ReturnValue[i].ModifyCurrentListOption.ResourceId = oSearchCatalogList[i].ModifyCurrentListOption.ResourceId;
                ReturnValue[i].ModifyCurrentListOption.Modifiable = oSearchCatalogList[i].ModifyCurrentListOption.Modifiable;
                ReturnValue[i].ModifyCurrentListOption.FieldLabel = oSearchCatalogList[i].ModifyCurrentListOption.FieldLabel;
                ReturnValue[i].ModifyCurrentListOption.FieldName = oSearchCatalogList[i].ModifyCurrentListOption.FieldName;
                ReturnValue[i].ModifyCurrentListOption.Tag = oSearchCatalogList[i].ModifyCurrentListOption.Tag;
                // The Property groups from here on use the smallest shape. It is Value and Key,
                // then OptionListDefined, OptionListExclusive, Mandatory, OptionListId,
                // ResourceId, Modifiable, FieldLabel, FieldName and Tag, with no bounds and no
                // MustBe properties. These are the only properties this method transfers for each
                // Property group.
                ReturnValue[i].PropertyAbEntryOr.Value = oSearchCatalogList[i].PropertyAbEntryOr.Value;
                ReturnValue[i].PropertyAbEntryOr.Key = oSearchCatalogList[i].PropertyAbEntryOr.Key;
                ReturnValue[i].PropertyAbEntryOr.OptionListDefined = oSearchCatalogList[i].PropertyAbEntryOr.OptionListDefined;
                ReturnValue[i].PropertyAbEntryOr.OptionListExclusive = oSearchCatalogList[i].PropertyAbEntryOr.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryOr.Mandatory = oSearchCatalogList[i].PropertyAbEntryOr.Mandatory;
                ReturnValue[i].PropertyAbEntryOr.OptionListId = oSearchCatalogList[i].PropertyAbEntryOr.OptionListId;
                ReturnValue[i].PropertyAbEntryOr.ResourceId = oSearchCatalogList[i].PropertyAbEntryOr.ResourceId;
                ReturnValue[i].PropertyAbEntryOr.Modifiable = oSearchCatalogList[i].PropertyAbEntryOr.Modifiable;
                ReturnValue[i].PropertyAbEntryOr.FieldLabel = oSearchCatalogList[i].PropertyAbEntryOr.FieldLabel;
                ReturnValue[i].PropertyAbEntryOr.FieldName = oSearchCatalogList[i].PropertyAbEntryOr.FieldName;
                ReturnValue[i].PropertyAbEntryOr.Tag = oSearchCatalogList[i].PropertyAbEntryOr.Tag;
                // PropertyAbEntryPromptValues follows the same eleven-line pattern as
                // PropertyAbEntryOr. Each AbEntry group is copied as its own sub-object, so no
                // output value in one group is computed from another group in this method.
                ReturnValue[i].PropertyAbEntryPromptValues.Value = oSearchCatalogList[i].PropertyAbEntryPromptValues.Value;
                ReturnValue[i].PropertyAbEntryPromptValues.Key = oSearchCatalogList[i].PropertyAbEntryPromptValues.Key;
                ReturnValue[i].PropertyAbEntryPromptValues.OptionListDefined = oSearchCatalogList[i].PropertyAbEntryPromptValues.OptionListDefined;
                ReturnValue[i].PropertyAbEntryPromptValues.OptionListExclusive = oSearchCatalogList[i].PropertyAbEntryPromptValues.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryPromptValues.Mandatory = oSearchCatalogList[i].PropertyAbEntryPromptValues.Mandatory;
                ReturnValue[i].PropertyAbEntryPromptValues.OptionListId = oSearchCatalogList[i].PropertyAbEntryPromptValues.OptionListId;
                ReturnValue[i].PropertyAbEntryPromptValues.ResourceId = oSearchCatalogList[i].PropertyAbEntryPromptValues.ResourceId;
                ReturnValue[i].PropertyAbEntryPromptValues.Modifiable = oSearchCatalogList[i].PropertyAbEntryPromptValues.Modifiable;
                ReturnValue[i].PropertyAbEntryPromptValues.FieldLabel = oSearchCatalogList[i].PropertyAbEntryPromptValues.FieldLabel;
                ReturnValue[i].PropertyAbEntryPromptValues.FieldName = oSearchCatalogList[i].PropertyAbEntryPromptValues.FieldName;
                ReturnValue[i].PropertyAbEntryPromptValues.Tag = oSearchCatalogList[i].PropertyAbEntryPromptValues.Tag;
                // PropertyAbEntryContact begins a run of AbEntry groups: Contact, Individual,
                // Company, NotLeadsOnly, LeadsOnly and MyLeadsOnly. Each repeats the same eleven
                // properties in the same order, so a change to one group's copy usually needs the
                // same change in each of these blocks.
                ReturnValue[i].PropertyAbEntryContact.Value = oSearchCatalogList[i].PropertyAbEntryContact.Value;
                ReturnValue[i].PropertyAbEntryContact.Key = oSearchCatalogList[i].PropertyAbEntryContact.Key;
                ReturnValue[i].PropertyAbEntryContact.OptionListDefined = oSearchCatalogList[i].PropertyAbEntryContact.OptionListDefined;
                ReturnValue[i].PropertyAbEntryContact.OptionListExclusive = oSearchCatalogList[i].PropertyAbEntryContact.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryContact.Mandatory = oSearchCatalogList[i].PropertyAbEntryContact.Mandatory;
                ReturnValue[i].PropertyAbEntryContact.OptionListId = oSearchCatalogList[i].PropertyAbEntryContact.OptionListId;
                ReturnValue[i].PropertyAbEntryContact.ResourceId = oSearchCatalogList[i].PropertyAbEntryContact.ResourceId;
                ReturnValue[i].PropertyAbEntryContact.Modifiable = oSearchCatalogList[i].PropertyAbEntryContact.Modifiable;
                ReturnValue[i].PropertyAbEntryContact.FieldLabel = oSearchCatalogList[i].PropertyAbEntryContact.FieldLabel;
                ReturnValue[i].PropertyAbEntryContact.FieldName = oSearchCatalogList[i].PropertyAbEntryContact.FieldName;
                ReturnValue[i].PropertyAbEntryContact.Tag = oSearchCatalogList[i].PropertyAbEntryContact.Tag;
                // Within every group the order is fixed: Value and Key come first, then the option
                // list properties, Mandatory, the identifiers, Modifiable, and finally FieldLabel,
                // FieldName and Tag. The order has no effect on the result, because each line
                // writes a different target property.
                ReturnValue[i].PropertyAbEntryIndividual.Value = oSearchCatalogList[i].PropertyAbEntryIndividual.Value;
                ReturnValue[i].PropertyAbEntryIndividual.Key = oSearchCatalogList[i].PropertyAbEntryIndividual.Key;
                ReturnValue[i].PropertyAbEntryIndividual.OptionListDefined = oSearchCatalogList[i].PropertyAbEntryIndividual.OptionListDefined;
                ReturnValue[i].PropertyAbEntryIndividual.OptionListExclusive = oSearchCatalogList[i].PropertyAbEntryIndividual.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryIndividual.Mandatory = oSearchCatalogList[i].PropertyAbEntryIndividual.Mandatory;
                ReturnValue[i].PropertyAbEntryIndividual.OptionListId = oSearchCatalogList[i].PropertyAbEntryIndividual.OptionListId;
                ReturnValue[i].PropertyAbEntryIndividual.ResourceId = oSearchCatalogList[i].PropertyAbEntryIndividual.ResourceId;
                ReturnValue[i].PropertyAbEntryIndividual.Modifiable = oSearchCatalogList[i].PropertyAbEntryIndividual.Modifiable;
                ReturnValue[i].PropertyAbEntryIndividual.FieldLabel = oSearchCatalogList[i].PropertyAbEntryIndividual.FieldLabel;
                ReturnValue[i].PropertyAbEntryIndividual.FieldName = oSearchCatalogList[i].PropertyAbEntryIndividual.FieldName;
                ReturnValue[i].PropertyAbEntryIndividual.Tag = oSearchCatalogList[i].PropertyAbEntryIndividual.Tag;
                // Every source read goes through oSearchCatalogList[i] again rather than a saved
                // local. Each index stays valid because i is held below Count by the loop
                // condition, so no line here can read past the end of the list.
                ReturnValue[i].PropertyAbEntryCompany.Value = oSearchCatalogList[i].PropertyAbEntryCompany.Value;
                ReturnValue[i].PropertyAbEntryCompany.Key = oSearchCatalogList[i].PropertyAbEntryCompany.Key;
                ReturnValue[i].PropertyAbEntryCompany.OptionListDefined = oSearchCatalogList[i].PropertyAbEntryCompany.OptionListDefined;
                ReturnValue[i].PropertyAbEntryCompany.OptionListExclusive = oSearchCatalogList[i].PropertyAbEntryCompany.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryCompany.Mandatory = oSearchCatalogList[i].PropertyAbEntryCompany.Mandatory;
                ReturnValue[i].PropertyAbEntryCompany.OptionListId = oSearchCatalogList[i].PropertyAbEntryCompany.OptionListId;
                ReturnValue[i].PropertyAbEntryCompany.ResourceId = oSearchCatalogList[i].PropertyAbEntryCompany.ResourceId;
                ReturnValue[i].PropertyAbEntryCompany.Modifiable = oSearchCatalogList[i].PropertyAbEntryCompany.Modifiable;
                ReturnValue[i].PropertyAbEntryCompany.FieldLabel = oSearchCatalogList[i].PropertyAbEntryCompany.FieldLabel;
                ReturnValue[i].PropertyAbEntryCompany.FieldName = oSearchCatalogList[i].PropertyAbEntryCompany.FieldName;
                ReturnValue[i].PropertyAbEntryCompany.Tag = oSearchCatalogList[i].PropertyAbEntryCompany.Tag;
                // NotLeadsOnly and LeadsOnly are copied independently of each other. This method
                // does not reconcile or check combinations of their values, and passes across
                // whatever the data layer produced for both.
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.Value = oSearchCatalogList[i].PropertyAbEntryNotLeadsOnly.Value;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.Key = oSearchCatalogList[i].PropertyAbEntryNotLeadsOnly.Key;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.OptionListDefined = oSearchCatalogList[i].PropertyAbEntryNotLeadsOnly.OptionListDefined;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.OptionListExclusive = oSearchCatalogList[i].PropertyAbEntryNotLeadsOnly.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.Mandatory = oSearchCatalogList[i].PropertyAbEntryNotLeadsOnly.Mandatory;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.OptionListId = oSearchCatalogList[i].PropertyAbEntryNotLeadsOnly.OptionListId;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.ResourceId = oSearchCatalogList[i].PropertyAbEntryNotLeadsOnly.ResourceId;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.Modifiable = oSearchCatalogList[i].PropertyAbEntryNotLeadsOnly.Modifiable;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.FieldLabel = oSearchCatalogList[i].PropertyAbEntryNotLeadsOnly.FieldLabel;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.FieldName = oSearchCatalogList[i].PropertyAbEntryNotLeadsOnly.FieldName;
                ReturnValue[i].PropertyAbEntryNotLeadsOnly.Tag = oSearchCatalogList[i].PropertyAbEntryNotLeadsOnly.Tag;
                // PropertyAbEntryLeadsOnly is copied the same way as the groups above. Its
                // Mandatory and Modifiable values travel to the web type as plain data, and
                // nothing in this method enforces them.
                ReturnValue[i].PropertyAbEntryLeadsOnly.Value = oSearchCatalogList[i].PropertyAbEntryLeadsOnly.Value;
                ReturnValue[i].PropertyAbEntryLeadsOnly.Key = oSearchCatalogList[i].PropertyAbEntryLeadsOnly.Key;
                ReturnValue[i].PropertyAbEntryLeadsOnly.OptionListDefined = oSearchCatalogList[i].PropertyAbEntryLeadsOnly.OptionListDefined;
                ReturnValue[i].PropertyAbEntryLeadsOnly.OptionListExclusive = oSearchCatalogList[i].PropertyAbEntryLeadsOnly.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryLeadsOnly.Mandatory = oSearchCatalogList[i].PropertyAbEntryLeadsOnly.Mandatory;
                ReturnValue[i].PropertyAbEntryLeadsOnly.OptionListId = oSearchCatalogList[i].PropertyAbEntryLeadsOnly.OptionListId;
                ReturnValue[i].PropertyAbEntryLeadsOnly.ResourceId = oSearchCatalogList[i].PropertyAbEntryLeadsOnly.ResourceId;
                ReturnValue[i].PropertyAbEntryLeadsOnly.Modifiable = oSearchCatalogList[i].PropertyAbEntryLeadsOnly.Modifiable;
                ReturnValue[i].PropertyAbEntryLeadsOnly.FieldLabel = oSearchCatalogList[i].PropertyAbEntryLeadsOnly.FieldLabel;
                ReturnValue[i].PropertyAbEntryLeadsOnly.FieldName = oSearchCatalogList[i].PropertyAbEntryLeadsOnly.FieldName;
                ReturnValue[i].PropertyAbEntryLeadsOnly.Tag = oSearchCatalogList[i].PropertyAbEntryLeadsOnly.Tag;
                // MyLeadsOnly is the last AbEntry group. Its FieldLabel, like every other one in
                // this loop, comes from the list read with PopulateFieldLabels set to false.
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.Value = oSearchCatalogList[i].PropertyAbEntryMyLeadsOnly.Value;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.Key = oSearchCatalogList[i].PropertyAbEntryMyLeadsOnly.Key;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.OptionListDefined = oSearchCatalogList[i].PropertyAbEntryMyLeadsOnly.OptionListDefined;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.OptionListExclusive = oSearchCatalogList[i].PropertyAbEntryMyLeadsOnly.OptionListExclusive;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.Mandatory = oSearchCatalogList[i].PropertyAbEntryMyLeadsOnly.Mandatory;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.OptionListId = oSearchCatalogList[i].PropertyAbEntryMyLeadsOnly.OptionListId;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.ResourceId = oSearchCatalogList[i].PropertyAbEntryMyLeadsOnly.ResourceId;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.Modifiable = oSearchCatalogList[i].PropertyAbEntryMyLeadsOnly.Modifiable;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.FieldLabel = oSearchCatalogList[i].PropertyAbEntryMyLeadsOnly.FieldLabel;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.FieldName = oSearchCatalogList[i].PropertyAbEntryMyLeadsOnly.FieldName;
                ReturnValue[i].PropertyAbEntryMyLeadsOnly.Tag = oSearchCatalogList[i].PropertyAbEntryMyLeadsOnly.Tag;
                // The Opportunity groups start with PropertyOpportunityOr and
                // PropertyOpportunityPromptValues. They mirror the Or and PromptValues pair that
                // opened the AbEntry groups and use the same small shape.
                ReturnValue[i].PropertyOpportunityOr.Value = oSearchCatalogList[i].PropertyOpportunityOr.Value;
                ReturnValue[i].PropertyOpportunityOr.Key = oSearchCatalogList[i].PropertyOpportunityOr.Key;
                ReturnValue[i].PropertyOpportunityOr.OptionListDefined = oSearchCatalogList[i].PropertyOpportunityOr.OptionListDefined;
                ReturnValue[i].PropertyOpportunityOr.OptionListExclusive = oSearchCatalogList[i].PropertyOpportunityOr.OptionListExclusive;
                ReturnValue[i].PropertyOpportunityOr.Mandatory = oSearchCatalogList[i].PropertyOpportunityOr.Mandatory;
                ReturnValue[i].PropertyOpportunityOr.OptionListId = oSearchCatalogList[i].PropertyOpportunityOr.OptionListId;
                ReturnValue[i].PropertyOpportunityOr.ResourceId = oSearchCatalogList[i].PropertyOpportunityOr.ResourceId;
                ReturnValue[i].PropertyOpportunityOr.Modifiable = oSearchCatalogList[i].PropertyOpportunityOr.Modifiable;
                ReturnValue[i].PropertyOpportunityOr.FieldLabel = oSearchCatalogList[i].PropertyOpportunityOr.FieldLabel;
                ReturnValue[i].PropertyOpportunityOr.FieldName = oSearchCatalogList[i].PropertyOpportunityOr.FieldName;
                ReturnValue[i].PropertyOpportunityOr.Tag = oSearchCatalogList[i].PropertyOpportunityOr.Tag;
                // PropertyOpportunityPromptValues carries the same eleven properties as
                // PropertyOpportunityOr. Its OptionListId and ResourceId are copied as they are,
                // and no list lookup happens here.
                ReturnValue[i].PropertyOpportunityPromptValues.Value = oSearchCatalogList[i].PropertyOpportunityPromptValues.Value;
                ReturnValue[i].PropertyOpportunityPromptValues.Key = oSearchCatalogList[i].PropertyOpportunityPromptValues.Key;
                ReturnValue[i].PropertyOpportunityPromptValues.OptionListDefined = oSearchCatalogList[i].PropertyOpportunityPromptValues.OptionListDefined;
                ReturnValue[i].PropertyOpportunityPromptValues.OptionListExclusive = oSearchCatalogList[i].PropertyOpportunityPromptValues.OptionListExclusive;
                ReturnValue[i].PropertyOpportunityPromptValues.Mandatory = oSearchCatalogList[i].PropertyOpportunityPromptValues.Mandatory;
                ReturnValue[i].PropertyOpportunityPromptValues.OptionListId = oSearchCatalogList[i].PropertyOpportunityPromptValues.OptionListId;
                ReturnValue[i].PropertyOpportunityPromptValues.ResourceId = oSearchCatalogList[i].PropertyOpportunityPromptValues.ResourceId;
                ReturnValue[i].PropertyOpportunityPromptValues.Modifiable = oSearchCatalogList[i].PropertyOpportunityPromptValues.Modifiable;
                ReturnValue[i].PropertyOpportunityPromptValues.FieldLabel = oSearchCatalogList[i].PropertyOpportunityPromptValues.FieldLabel;
                ReturnValue[i].PropertyOpportunityPromptValues.FieldName = oSearchCatalogList[i].PropertyOpportunityPromptValues.FieldName;
                ReturnValue[i].PropertyOpportunityPromptValues.Tag = oSearchCatalogList[i].PropertyOpportunityPromptValues.Tag;
                // PropertyOpportunityNew begins a run of groups: New, InProgress, Won, Lost,
                // Abandoned and Suspended. Each gets the full eleven-property copy, and none is
                // derived from another, so the output for each one reflects only its own source
                // sub-object.
                ReturnValue[i].PropertyOpportunityNew.Value = oSearchCatalogList[i].PropertyOpportunityNew.Value;
                ReturnValue[i].PropertyOpportunityNew.Key = oSearchCatalogList[i].PropertyOpportunityNew.Key;
                ReturnValue[i].PropertyOpportunityNew.OptionListDefined = oSearchCatalogList[i].PropertyOpportunityNew.OptionListDefined;
                ReturnValue[i].PropertyOpportunityNew.OptionListExclusive = oSearchCatalogList[i].PropertyOpportunityNew.OptionListExclusive;
                ReturnValue[i].PropertyOpportunityNew.Mandatory = oSearchCatalogList[i].PropertyOpportunityNew.Mandatory;
                ReturnValue[i].PropertyOpportunityNew.OptionListId = oSearchCatalogList[i].PropertyOpportunityNew.OptionListId;
                ReturnValue[i].PropertyOpportunityNew.ResourceId = oSearchCatalogList[i].PropertyOpportunityNew.ResourceId;
                ReturnValue[i].PropertyOpportunityNew.Modifiable = oSearchCatalogList[i].PropertyOpportunityNew.Modifiable;
                ReturnValue[i].PropertyOpportunityNew.FieldLabel = oSearchCatalogList[i].PropertyOpportunityNew.FieldLabel;
                ReturnValue[i].PropertyOpportunityNew.FieldName = oSearchCatalogList[i].PropertyOpportunityNew.FieldName;
                ReturnValue[i].PropertyOpportunityNew.Tag = oSearchCatalogList[i].PropertyOpportunityNew.Tag;
                // PropertyOpportunityInProgress is copied with the same property list and order as
                // PropertyOpportunityNew.
                ReturnValue[i].PropertyOpportunityInProgress.Value = oSearchCatalogList[i].PropertyOpportunityInProgress.Value;
                ReturnValue[i].PropertyOpportunityInProgress.Key = oSearchCatalogList[i].PropertyOpportunityInProgress.Key;
                ReturnValue[i].PropertyOpportunityInProgress.OptionListDefined = oSearchCatalogList[i].PropertyOpportunityInProgress.OptionListDefined;
                ReturnValue[i].PropertyOpportunityInProgress.OptionListExclusive = oSearchCatalogList[i].PropertyOpportunityInProgress.OptionListExclusive;
                ReturnValue[i].PropertyOpportunityInProgress.Mandatory = oSearchCatalogList[i].PropertyOpportunityInProgress.Mandatory;
                ReturnValue[i].PropertyOpportunityInProgress.OptionListId = oSearchCatalogList[i].PropertyOpportunityInProgress.OptionListId;
                ReturnValue[i].PropertyOpportunityInProgress.ResourceId = oSearchCatalogList[i].PropertyOpportunityInProgress.ResourceId;
                ReturnValue[i].PropertyOpportunityInProgress.Modifiable = oSearchCatalogList[i].PropertyOpportunityInProgress.Modifiable;
                ReturnValue[i].PropertyOpportunityInProgress.FieldLabel = oSearchCatalogList[i].PropertyOpportunityInProgress.FieldLabel;
                ReturnValue[i].PropertyOpportunityInProgress.FieldName = oSearchCatalogList[i].PropertyOpportunityInProgress.FieldName;
                ReturnValue[i].PropertyOpportunityInProgress.Tag = oSearchCatalogList[i].PropertyOpportunityInProgress.Tag;
                // PropertyOpportunityWon keeps the same shape. Its Key is the group's own key and
                // is separate from the entry-level Key copied at the end of the loop.
                ReturnValue[i].PropertyOpportunityWon.Value = oSearchCatalogList[i].PropertyOpportunityWon.Value;
                ReturnValue[i].PropertyOpportunityWon.Key = oSearchCatalogList[i].PropertyOpportunityWon.Key;
                ReturnValue[i].PropertyOpportunityWon.OptionListDefined = oSearchCatalogList[i].PropertyOpportunityWon.OptionListDefined;
                ReturnValue[i].PropertyOpportunityWon.OptionListExclusive = oSearchCatalogList[i].PropertyOpportunityWon.OptionListExclusive;
                ReturnValue[i].PropertyOpportunityWon.Mandatory = oSearchCatalogList[i].PropertyOpportunityWon.Mandatory;
                ReturnValue[i].PropertyOpportunityWon.OptionListId = oSearchCatalogList[i].PropertyOpportunityWon.OptionListId;
                ReturnValue[i].PropertyOpportunityWon.ResourceId = oSearchCatalogList[i].PropertyOpportunityWon.ResourceId;
                ReturnValue[i].PropertyOpportunityWon.Modifiable = oSearchCatalogList[i].PropertyOpportunityWon.Modifiable;
                ReturnValue[i].PropertyOpportunityWon.FieldLabel = oSearchCatalogList[i].PropertyOpportunityWon.FieldLabel;
                ReturnValue[i].PropertyOpportunityWon.FieldName = oSearchCatalogList[i].PropertyOpportunityWon.FieldName;
                ReturnValue[i].PropertyOpportunityWon.Tag = oSearchCatalogList[i].PropertyOpportunityWon.Tag;
                // PropertyOpportunityLost is handled identically to the Won group above. The two
                // blocks differ only in the sub-object they read and write.
                ReturnValue[i].PropertyOpportunityLost.Value = oSearchCatalogList[i].PropertyOpportunityLost.Value;
                ReturnValue[i].PropertyOpportunityLost.Key = oSearchCatalogList[i].PropertyOpportunityLost.Key;
                ReturnValue[i].PropertyOpportunityLost.OptionListDefined = oSearchCatalogList[i].PropertyOpportunityLost.OptionListDefined;
                ReturnValue[i].PropertyOpportunityLost.OptionListExclusive = oSearchCatalogList[i].PropertyOpportunityLost.OptionListExclusive;
                ReturnValue[i].PropertyOpportunityLost.Mandatory = oSearchCatalogList[i].PropertyOpportunityLost.Mandatory;
                ReturnValue[i].PropertyOpportunityLost.OptionListId = oSearchCatalogList[i].PropertyOpportunityLost.OptionListId;
                ReturnValue[i].PropertyOpportunityLost.ResourceId = oSearchCatalogList[i].PropertyOpportunityLost.ResourceId;
                ReturnValue[i].PropertyOpportunityLost.Modifiable = oSearchCatalogList[i].PropertyOpportunityLost.Modifiable;
                ReturnValue[i].PropertyOpportunityLost.FieldLabel = oSearchCatalogList[i].PropertyOpportunityLost.FieldLabel;
                ReturnValue[i].PropertyOpportunityLost.FieldName = oSearchCatalogList[i].PropertyOpportunityLost.FieldName;
                ReturnValue[i].PropertyOpportunityLost.Tag = oSearchCatalogList[i].PropertyOpportunityLost.Tag;
                // PropertyOpportunityAbandoned follows the same eleven-line copy. Its Value moves
                // across unchanged, with no conversion or default applied in this method.
                ReturnValue[i].PropertyOpportunityAbandoned.Value = oSearchCatalogList[i].PropertyOpportunityAbandoned.Value;
                ReturnValue[i].PropertyOpportunityAbandoned.Key = oSearchCatalogList[i].PropertyOpportunityAbandoned.Key;
                ReturnValue[i].PropertyOpportunityAbandoned.OptionListDefined = oSearchCatalogList[i].PropertyOpportunityAbandoned.OptionListDefined;
                ReturnValue[i].PropertyOpportunityAbandoned.OptionListExclusive = oSearchCatalogList[i].PropertyOpportunityAbandoned.OptionListExclusive;
                ReturnValue[i].PropertyOpportunityAbandoned.Mandatory = oSearchCatalogList[i].PropertyOpportunityAbandoned.Mandatory;
                ReturnValue[i].PropertyOpportunityAbandoned.OptionListId = oSearchCatalogList[i].PropertyOpportunityAbandoned.OptionListId;
                ReturnValue[i].PropertyOpportunityAbandoned.ResourceId = oSearchCatalogList[i].PropertyOpportunityAbandoned.ResourceId;
                ReturnValue[i].PropertyOpportunityAbandoned.Modifiable = oSearchCatalogList[i].PropertyOpportunityAbandoned.Modifiable;
                ReturnValue[i].PropertyOpportunityAbandoned.FieldLabel = oSearchCatalogList[i].PropertyOpportunityAbandoned.FieldLabel;
                ReturnValue[i].PropertyOpportunityAbandoned.FieldName = oSearchCatalogList[i].PropertyOpportunityAbandoned.FieldName;
                ReturnValue[i].PropertyOpportunityAbandoned.Tag = oSearchCatalogList[i].PropertyOpportunityAbandoned.Tag;
                // PropertyOpportunitySuspended is the last Opportunity group. After it, the loop
                // moves on to the CSCase groups.
                ReturnValue[i].PropertyOpportunitySuspended.Value = oSearchCatalogList[i].PropertyOpportunitySuspended.Value;
                ReturnValue[i].PropertyOpportunitySuspended.Key = oSearchCatalogList[i].PropertyOpportunitySuspended.Key;
                ReturnValue[i].PropertyOpportunitySuspended.OptionListDefined = oSearchCatalogList[i].PropertyOpportunitySuspended.OptionListDefined;
                ReturnValue[i].PropertyOpportunitySuspended.OptionListExclusive = oSearchCatalogList[i].PropertyOpportunitySuspended.OptionListExclusive;
                ReturnValue[i].PropertyOpportunitySuspended.Mandatory = oSearchCatalogList[i].PropertyOpportunitySuspended.Mandatory;
                ReturnValue[i].PropertyOpportunitySuspended.OptionListId = oSearchCatalogList[i].PropertyOpportunitySuspended.OptionListId;
                ReturnValue[i].PropertyOpportunitySuspended.ResourceId = oSearchCatalogList[i].PropertyOpportunitySuspended.ResourceId;
                ReturnValue[i].PropertyOpportunitySuspended.Modifiable = oSearchCatalogList[i].PropertyOpportunitySuspended.Modifiable;
                ReturnValue[i].PropertyOpportunitySuspended.FieldLabel = oSearchCatalogList[i].PropertyOpportunitySuspended.FieldLabel;
                ReturnValue[i].PropertyOpportunitySuspended.FieldName = oSearchCatalogList[i].PropertyOpportunitySuspended.FieldName;
                ReturnValue[i].PropertyOpportunitySuspended.Tag = oSearchCatalogList[i].PropertyOpportunitySuspended.Tag;
                // The CSCase groups consist only of the Or and PromptValues pair. They use the
                // same small shape as the other Property groups, copied in the same property
                // order.
                ReturnValue[i].PropertyCSCaseOr.Value = oSearchCatalogList[i].PropertyCSCaseOr.Value;
                ReturnValue[i].PropertyCSCaseOr.Key = oSearchCatalogList[i].PropertyCSCaseOr.Key;
                ReturnValue[i].PropertyCSCaseOr.OptionListDefined = oSearchCatalogList[i].PropertyCSCaseOr.OptionListDefined;
                ReturnValue[i].PropertyCSCaseOr.OptionListExclusive = oSearchCatalogList[i].PropertyCSCaseOr.OptionListExclusive;
                ReturnValue[i].PropertyCSCaseOr.Mandatory = oSearchCatalogList[i].PropertyCSCaseOr.Mandatory;
                ReturnValue[i].PropertyCSCaseOr.OptionListId = oSearchCatalogList[i].PropertyCSCaseOr.OptionListId;
                ReturnValue[i].PropertyCSCaseOr.ResourceId = oSearchCatalogList[i].PropertyCSCaseOr.ResourceId;
                ReturnValue[i].PropertyCSCaseOr.Modifiable = oSearchCatalogList[i].PropertyCSCaseOr.Modifiable;
                ReturnValue[i].PropertyCSCaseOr.FieldLabel = oSearchCatalogList[i].PropertyCSCaseOr.FieldLabel;
                ReturnValue[i].PropertyCSCaseOr.FieldName = oSearchCatalogList[i].PropertyCSCaseOr.FieldName;
                ReturnValue[i].PropertyCSCaseOr.Tag = oSearchCatalogList[i].PropertyCSCaseOr.Tag;
                // PropertyCSCasePromptValues is the final sub-object copied. Any sub-object of the
                // data-layer entry not named in this loop is not carried into the web type.
                ReturnValue[i].PropertyCSCasePromptValues.Value = oSearchCatalogList[i].PropertyCSCasePromptValues.Value;
                ReturnValue[i].PropertyCSCasePromptValues.Key = oSearchCatalogList[i].PropertyCSCasePromptValues.Key;
                ReturnValue[i].PropertyCSCasePromptValues.OptionListDefined = oSearchCatalogList[i].PropertyCSCasePromptValues.OptionListDefined;
                ReturnValue[i].PropertyCSCasePromptValues.OptionListExclusive = oSearchCatalogList[i].PropertyCSCasePromptValues.OptionListExclusive;
                ReturnValue[i].PropertyCSCasePromptValues.Mandatory = oSearchCatalogList[i].PropertyCSCasePromptValues.Mandatory;
                ReturnValue[i].PropertyCSCasePromptValues.OptionListId = oSearchCatalogList[i].PropertyCSCasePromptValues.OptionListId;
                ReturnValue[i].PropertyCSCasePromptValues.ResourceId = oSearchCatalogList[i].PropertyCSCasePromptValues.ResourceId;
                ReturnValue[i].PropertyCSCasePromptValues.Modifiable = oSearchCatalogList[i].PropertyCSCasePromptValues.Modifiable;
                ReturnValue[i].PropertyCSCasePromptValues.FieldLabel = oSearchCatalogList[i].PropertyCSCasePromptValues.FieldLabel;
                ReturnValue[i].PropertyCSCasePromptValues.FieldName = oSearchCatalogList[i].PropertyCSCasePromptValues.FieldName;
                ReturnValue[i].PropertyCSCasePromptValues.Tag = oSearchCatalogList[i].PropertyCSCasePromptValues.Tag;
                // DisplayName and Key sit directly on the entry rather than inside a sub-object.
                // They are assigned as plain properties of the new SearchCatalog after all the
                // groups have been filled.
                ReturnValue[i].DisplayName = oSearchCatalogList[i].DisplayName;
                // This entry-level Key is separate from the Key property inside each group. It is
                // copied last for each entry, so once the loop moves to the next index, the slot
                // just written is fully populated.
                ReturnValue[i].Key = oSearchCatalogList[i].Key;
            }
        }
        catch (MxException ex)
        {
            // Only MxException reaches this handler. Setting ret to false lets the caller tell a
            // failure apart from a search that matched nothing, which returns true with a
            // zero-length array.
            ret = false;
            // A new ErrorMessage is built for each failure. errMsg is therefore non-null on
            // exactly those calls that return false, and null on every call that returns true.
            errMsg = new ErrorMessage();
            // The exception's ErrorDetail and ErrorMessage are copied into Detail and Message. The
            // exception object itself does not leave the method, so the caller receives only these
            // two values from it.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return ret;
    }
}
