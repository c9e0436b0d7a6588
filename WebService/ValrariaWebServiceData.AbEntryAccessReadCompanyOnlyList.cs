/*
 * Looks up a limited list of company records for a login and a search string, and returns them to
 * a SOAP caller as an array, along with a success flag and an error object. Control runs in order:
 * get the address-book master, obtain an entry-access object for the login, switch off field-label
 * population, run the company-only read, then copy every returned item into a newly built Company.
 * The copy goes property by property over 40 nested field objects and three plain members. An
 * MxException from any of these steps becomes a false result with a filled ErrorMessage, and every
 * other exception type leaves the method.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region ValrariaWebServiceData

    /// <summary>
    /// Return a list of limited records from the Company only database table.  This is used for
    /// type-ahead on Company field as the record retrieval is fast and does not return any unneeded data.
    /// </summary>
    /// <param name="sLoginString">Login to use for the request</param>
    /// <param name="sSearchString">Search string to limit data returned</param>
    /// <param name="iMaxRecords">Maximum number of records to return</param>
    /// <param name="ReturnValue">AbEntry items returned</param>
    /// <param name="errMsg">Any errors that occured during lookup</param>
    /// <returns>True if successfuul, false otherwise</returns>
    [WebMethod]
    public bool AbEntryAccessReadCompanyOnlyList(string sLoginString, string sSearchString, Int32 iMaxRecords, ref Company[] ReturnValue, out ErrorMessage errMsg)
    {
        // The result starts as success, and only the MxException handler below sets it to false.
        // So every run that gets through the whole copy reports true, including one where the read
        // found no companies at all.
        bool bReturn = true;
        // An out parameter must be assigned on every path that returns normally, and assigning it
        // at the top meets that rule once for all of them. A successful call therefore always
        // hands back a null error object, and only the handler replaces it with a filled one.
        errMsg = null;

        // The try block covers both the read and the whole copy loop. An MxException raised during
        // the read leaves ReturnValue as the caller passed it in. One raised during the copy
        // arrives after ReturnValue already points at the new array, so the caller can get a
        // partly filled array together with false. Exceptions of any other type are not caught
        // here, and they pass out of the web method without setting errMsg.
        try
        {
            //CreateObjects - use the Valraria.Data assembly
            AddressBookMaster abMaster = GetAddressBookMaster();
            // The login string goes to the master unchanged, and this method does not test it for
            // null or empty. The access object returned here is the only one the call uses, first
            // for the label setting and then for the read. Any MxException raised while it is
            // created ends in the handler below with a false result.
            AbEntryAccess abEntryAccess = abMaster.CreateAbEntryAccess(sLoginString);
            // The flag is set on the access object before the read call on the next line, so the
            // setting is already in place when the read runs. Moving this line below the read
            // would apply it too late for this list. The copy loop still carries every FieldLabel
            // across, whatever value the read left in it.
            abEntryAccess.PopulateFieldLabels = false;
            // The local has the same name as its type. C# resolves CompanyList.Count and
            // CompanyList[i] below to this local, not to the type. The search string and the
            // maximum are passed through untouched, so their handling of null, empty, zero or
            // negative values belongs to ReadCompanyOnlyList. This method itself never trims the
            // result to iMaxRecords; the array size simply follows the list's Count.
            CompanyList CompanyList = abEntryAccess.ReadCompanyOnlyList(sSearchString, iMaxRecords);
            //dump items into return value
            ReturnValue = new Company[CompanyList.Count];
            // The array was sized from Count just above, and the loop runs up to the same Count.
            // As long as Count does not change between those two reads, each slot is filled
            // exactly once. With an empty list the array has length zero, the body never runs, and
            // the method returns true. For three companies the loop runs i = 0, 1, 2, and each
            // pass makes 597 property writes after creating its item, 1791 in total.
            for (int i = 0; i < CompanyList.Count; i++)
            {
                // Every slot of a new reference-type array starts as null, so each one needs a
                // fresh Company before any of its properties are written. The writes below go
                // through nested members such as CompanyName and CurrentAddress.City. Those
                // members must therefore be non-null both on a newly constructed Company and on
                // each source item. Otherwise a NullReferenceException is thrown, and the
                // MxException handler does not catch it.
                ReturnValue[i] = new Company();
                // Each text-style field is copied as 15 properties in a fixed order: the two
                // MustBe flags, the two character limits, Value, Key, the two option-list flags,
                // Mandatory, OptionListId, ResourceId, Modifiable, FieldLabel, FieldName and Tag.
                // The source item is fetched through the list indexer on every line rather than
                // held in a local variable. A property added to this family has to be added to all
                // 35 text-style blocks to keep them alike.
                ReturnValue[i].CompanyName.MustBeUserOrGroupKey = CompanyList[i].CompanyName.MustBeUserOrGroupKey;
                ReturnValue[i].CompanyName.MustBeUserKey = CompanyList[i].CompanyName.MustBeUserKey;
                // In every text block both character limits are written before Value. The shown
                // code does not reveal whether these setters depend on each other, so keep that
                // order when editing or adding text fields.
                ReturnValue[i].CompanyName.MaximumCharacters = CompanyList[i].CompanyName.MaximumCharacters;
                ReturnValue[i].CompanyName.MinimumCharacters = CompanyList[i].CompanyName.MinimumCharacters;
                ReturnValue[i].CompanyName.Value = CompanyList[i].CompanyName.Value;
                // Each field carries its own Key, separate from the item's Key that is copied as
                // the last write of the loop body. A change to one does not touch the other.
                ReturnValue[i].CompanyName.Key = CompanyList[i].CompanyName.Key;
                // OptionListDefined, OptionListExclusive and OptionListId are copied together in
                // every block. Leaving one of them out would give the caller an option-list setup
                // that differs from the source field's.
                ReturnValue[i].CompanyName.OptionListDefined = CompanyList[i].CompanyName.OptionListDefined;
                ReturnValue[i].CompanyName.OptionListExclusive = CompanyList[i].CompanyName.OptionListExclusive;
                ReturnValue[i].CompanyName.Mandatory = CompanyList[i].CompanyName.Mandatory;
                ReturnValue[i].CompanyName.OptionListId = CompanyList[i].CompanyName.OptionListId;
                ReturnValue[i].CompanyName.ResourceId = CompanyList[i].CompanyName.ResourceId;
                ReturnValue[i].CompanyName.Modifiable = CompanyList[i].CompanyName.Modifiable;
                // FieldLabel is still copied even though label population was turned off for this
                // read. The caller receives whatever value the source field holds here, as it does
                // for every other field below.
                ReturnValue[i].CompanyName.FieldLabel = CompanyList[i].CompanyName.FieldLabel;
                ReturnValue[i].CompanyName.FieldName = CompanyList[i].CompanyName.FieldName;
                // If Tag is a reference type, this assignment makes the source and returned fields
                // share the same object rather than a duplicate of it. The same applies to Tag in
                // every block that follows.
                ReturnValue[i].CompanyName.Tag = CompanyList[i].CompanyName.Tag;
                // Territory is the second text-style block and repeats CompanyName's 15 properties
                // in the same order. Only the member name changes on both sides of each line.
                ReturnValue[i].Territory.MustBeUserOrGroupKey = CompanyList[i].Territory.MustBeUserOrGroupKey;
                ReturnValue[i].Territory.MustBeUserKey = CompanyList[i].Territory.MustBeUserKey;
                ReturnValue[i].Territory.MaximumCharacters = CompanyList[i].Territory.MaximumCharacters;
                ReturnValue[i].Territory.MinimumCharacters = CompanyList[i].Territory.MinimumCharacters;
                ReturnValue[i].Territory.Value = CompanyList[i].Territory.Value;
                ReturnValue[i].Territory.Key = CompanyList[i].Territory.Key;
                ReturnValue[i].Territory.OptionListDefined = CompanyList[i].Territory.OptionListDefined;
                ReturnValue[i].Territory.OptionListExclusive = CompanyList[i].Territory.OptionListExclusive;
                ReturnValue[i].Territory.Mandatory = CompanyList[i].Territory.Mandatory;
                ReturnValue[i].Territory.OptionListId = CompanyList[i].Territory.OptionListId;
                ReturnValue[i].Territory.ResourceId = CompanyList[i].Territory.ResourceId;
                ReturnValue[i].Territory.Modifiable = CompanyList[i].Territory.Modifiable;
                ReturnValue[i].Territory.FieldLabel = CompanyList[i].Territory.FieldLabel;
                ReturnValue[i].Territory.FieldName = CompanyList[i].Territory.FieldName;
                ReturnValue[i].Territory.Tag = CompanyList[i].Territory.Tag;
                // TerritoryStatus is one of three numeric-style fields, along with ContactNumber
                // and LeadStatus. Each is copied as 13 properties: Value first, then MaximumValue
                // and MinimumValue, then the shared members from Key to Tag. These blocks have no
                // MustBe flags or character limits, and unlike the text blocks they write Value
                // before the limits.
                ReturnValue[i].TerritoryStatus.Value = CompanyList[i].TerritoryStatus.Value;
                ReturnValue[i].TerritoryStatus.MaximumValue = CompanyList[i].TerritoryStatus.MaximumValue;
                ReturnValue[i].TerritoryStatus.MinimumValue = CompanyList[i].TerritoryStatus.MinimumValue;
                ReturnValue[i].TerritoryStatus.Key = CompanyList[i].TerritoryStatus.Key;
                ReturnValue[i].TerritoryStatus.OptionListDefined = CompanyList[i].TerritoryStatus.OptionListDefined;
                ReturnValue[i].TerritoryStatus.OptionListExclusive = CompanyList[i].TerritoryStatus.OptionListExclusive;
                ReturnValue[i].TerritoryStatus.Mandatory = CompanyList[i].TerritoryStatus.Mandatory;
                ReturnValue[i].TerritoryStatus.OptionListId = CompanyList[i].TerritoryStatus.OptionListId;
                ReturnValue[i].TerritoryStatus.ResourceId = CompanyList[i].TerritoryStatus.ResourceId;
                ReturnValue[i].TerritoryStatus.Modifiable = CompanyList[i].TerritoryStatus.Modifiable;
                ReturnValue[i].TerritoryStatus.FieldLabel = CompanyList[i].TerritoryStatus.FieldLabel;
                ReturnValue[i].TerritoryStatus.FieldName = CompanyList[i].TerritoryStatus.FieldName;
                ReturnValue[i].TerritoryStatus.Tag = CompanyList[i].TerritoryStatus.Tag;
                // FullName uses the full 15-property text layout. Its left and right sides name
                // the same member, so a mismatched name on either side would copy from or into the
                // wrong field.
                ReturnValue[i].FullName.MustBeUserOrGroupKey = CompanyList[i].FullName.MustBeUserOrGroupKey;
                ReturnValue[i].FullName.MustBeUserKey = CompanyList[i].FullName.MustBeUserKey;
                ReturnValue[i].FullName.MaximumCharacters = CompanyList[i].FullName.MaximumCharacters;
                ReturnValue[i].FullName.MinimumCharacters = CompanyList[i].FullName.MinimumCharacters;
                ReturnValue[i].FullName.Value = CompanyList[i].FullName.Value;
                ReturnValue[i].FullName.Key = CompanyList[i].FullName.Key;
                ReturnValue[i].FullName.OptionListDefined = CompanyList[i].FullName.OptionListDefined;
                ReturnValue[i].FullName.OptionListExclusive = CompanyList[i].FullName.OptionListExclusive;
                ReturnValue[i].FullName.Mandatory = CompanyList[i].FullName.Mandatory;
                ReturnValue[i].FullName.OptionListId = CompanyList[i].FullName.OptionListId;
                ReturnValue[i].FullName.ResourceId = CompanyList[i].FullName.ResourceId;
                ReturnValue[i].FullName.Modifiable = CompanyList[i].FullName.Modifiable;
                ReturnValue[i].FullName.FieldLabel = CompanyList[i].FullName.FieldLabel;
                ReturnValue[i].FullName.FieldName = CompanyList[i].FullName.FieldName;
                ReturnValue[i].FullName.Tag = CompanyList[i].FullName.Tag;
                // ClientId is another 15-property text block. Like every block here, it assigns
                // into the nested object that the new Company already holds and never replaces
                // that object.
                ReturnValue[i].ClientId.MustBeUserOrGroupKey = CompanyList[i].ClientId.MustBeUserOrGroupKey;
                ReturnValue[i].ClientId.MustBeUserKey = CompanyList[i].ClientId.MustBeUserKey;
                ReturnValue[i].ClientId.MaximumCharacters = CompanyList[i].ClientId.MaximumCharacters;
                ReturnValue[i].ClientId.MinimumCharacters = CompanyList[i].ClientId.MinimumCharacters;
                ReturnValue[i].ClientId.Value = CompanyList[i].ClientId.Value;
                ReturnValue[i].ClientId.Key = CompanyList[i].ClientId.Key;
                ReturnValue[i].ClientId.OptionListDefined = CompanyList[i].ClientId.OptionListDefined;
                ReturnValue[i].ClientId.OptionListExclusive = CompanyList[i].ClientId.OptionListExclusive;
                ReturnValue[i].ClientId.Mandatory = CompanyList[i].ClientId.Mandatory;
                ReturnValue[i].ClientId.OptionListId = CompanyList[i].ClientId.OptionListId;
                ReturnValue[i].ClientId.ResourceId = CompanyList[i].ClientId.ResourceId;
                ReturnValue[i].ClientId.Modifiable = CompanyList[i].ClientId.Modifiable;
                ReturnValue[i].ClientId.FieldLabel = CompanyList[i].ClientId.FieldLabel;
                ReturnValue[i].ClientId.FieldName = CompanyList[i].ClientId.FieldName;
                ReturnValue[i].ClientId.Tag = CompanyList[i].ClientId.Tag;
                // ContactNumber follows the 13-property numeric layout, in the same order as
                // TerritoryStatus. A property added to the numeric family belongs in all three
                // numeric blocks.
                ReturnValue[i].ContactNumber.Value = CompanyList[i].ContactNumber.Value;
                ReturnValue[i].ContactNumber.MaximumValue = CompanyList[i].ContactNumber.MaximumValue;
                ReturnValue[i].ContactNumber.MinimumValue = CompanyList[i].ContactNumber.MinimumValue;
                ReturnValue[i].ContactNumber.Key = CompanyList[i].ContactNumber.Key;
                ReturnValue[i].ContactNumber.OptionListDefined = CompanyList[i].ContactNumber.OptionListDefined;
                ReturnValue[i].ContactNumber.OptionListExclusive = CompanyList[i].ContactNumber.OptionListExclusive;
                ReturnValue[i].ContactNumber.Mandatory = CompanyList[i].ContactNumber.Mandatory;
                ReturnValue[i].ContactNumber.OptionListId = CompanyList[i].ContactNumber.OptionListId;
                ReturnValue[i].ContactNumber.ResourceId = CompanyList[i].ContactNumber.ResourceId;
                ReturnValue[i].ContactNumber.Modifiable = CompanyList[i].ContactNumber.Modifiable;
                ReturnValue[i].ContactNumber.FieldLabel = CompanyList[i].ContactNumber.FieldLabel;
                ReturnValue[i].ContactNumber.FieldName = CompanyList[i].ContactNumber.FieldName;
                ReturnValue[i].ContactNumber.Tag = CompanyList[i].ContactNumber.Tag;
                // The four phone numbers form a run of four identical text blocks. Four extension
                // blocks and then four description blocks follow, each in the same 1 to 4 order. A
                // property added to one phone-related block needs the same line in all twelve.
                ReturnValue[i].Phone1.MustBeUserOrGroupKey = CompanyList[i].Phone1.MustBeUserOrGroupKey;
                ReturnValue[i].Phone1.MustBeUserKey = CompanyList[i].Phone1.MustBeUserKey;
                ReturnValue[i].Phone1.MaximumCharacters = CompanyList[i].Phone1.MaximumCharacters;
                ReturnValue[i].Phone1.MinimumCharacters = CompanyList[i].Phone1.MinimumCharacters;
                ReturnValue[i].Phone1.Value = CompanyList[i].Phone1.Value;
                ReturnValue[i].Phone1.Key = CompanyList[i].Phone1.Key;
                ReturnValue[i].Phone1.OptionListDefined = CompanyList[i].Phone1.OptionListDefined;
                ReturnValue[i].Phone1.OptionListExclusive = CompanyList[i].Phone1.OptionListExclusive;
                ReturnValue[i].Phone1.Mandatory = CompanyList[i].Phone1.Mandatory;
                ReturnValue[i].Phone1.OptionListId = CompanyList[i].Phone1.OptionListId;
                ReturnValue[i].Phone1.ResourceId = CompanyList[i].Phone1.ResourceId;
                ReturnValue[i].Phone1.Modifiable = CompanyList[i].Phone1.Modifiable;
                ReturnValue[i].Phone1.FieldLabel = CompanyList[i].Phone1.FieldLabel;
                ReturnValue[i].Phone1.FieldName = CompanyList[i].Phone1.FieldName;
                ReturnValue[i].Phone1.Tag = CompanyList[i].Phone1.Tag;
                // Phone2 is the second of the four phone-number blocks. Its lines match Phone1's
                // apart from the member name.
                ReturnValue[i].Phone2.MustBeUserOrGroupKey = CompanyList[i].Phone2.MustBeUserOrGroupKey;
                ReturnValue[i].Phone2.MustBeUserKey = CompanyList[i].Phone2.MustBeUserKey;
                ReturnValue[i].Phone2.MaximumCharacters = CompanyList[i].Phone2.MaximumCharacters;
                ReturnValue[i].Phone2.MinimumCharacters = CompanyList[i].Phone2.MinimumCharacters;
                ReturnValue[i].Phone2.Value = CompanyList[i].Phone2.Value;
                ReturnValue[i].Phone2.Key = CompanyList[i].Phone2.Key;
                ReturnValue[i].Phone2.OptionListDefined = CompanyList[i].Phone2.OptionListDefined;
                ReturnValue[i].Phone2.OptionListExclusive = CompanyList[i].Phone2.OptionListExclusive;
                ReturnValue[i].Phone2.Mandatory = CompanyList[i].Phone2.Mandatory;
                ReturnValue[i].Phone2.OptionListId = CompanyList[i].Phone2.OptionListId;
                ReturnValue[i].Phone2.ResourceId = CompanyList[i].Phone2.ResourceId;
                ReturnValue[i].Phone2.Modifiable = CompanyList[i].Phone2.Modifiable;
                ReturnValue[i].Phone2.FieldLabel = CompanyList[i].Phone2.FieldLabel;
                ReturnValue[i].Phone2.FieldName = CompanyList[i].Phone2.FieldName;
                ReturnValue[i].Phone2.Tag = CompanyList[i].Phone2.Tag;
                // Phone3 repeats the same 15 text-style writes, again from the indexer on every
                // line.
                ReturnValue[i].Phone3.MustBeUserOrGroupKey = CompanyList[i].Phone3.MustBeUserOrGroupKey;
                ReturnValue[i].Phone3.MustBeUserKey = CompanyList[i].Phone3.MustBeUserKey;
                ReturnValue[i].Phone3.MaximumCharacters = CompanyList[i].Phone3.MaximumCharacters;
                ReturnValue[i].Phone3.MinimumCharacters = CompanyList[i].Phone3.MinimumCharacters;
                ReturnValue[i].Phone3.Value = CompanyList[i].Phone3.Value;
                ReturnValue[i].Phone3.Key = CompanyList[i].Phone3.Key;
                ReturnValue[i].Phone3.OptionListDefined = CompanyList[i].Phone3.OptionListDefined;
                ReturnValue[i].Phone3.OptionListExclusive = CompanyList[i].Phone3.OptionListExclusive;
                ReturnValue[i].Phone3.Mandatory = CompanyList[i].Phone3.Mandatory;
                ReturnValue[i].Phone3.OptionListId = CompanyList[i].Phone3.OptionListId;
                ReturnValue[i].Phone3.ResourceId = CompanyList[i].Phone3.ResourceId;
                ReturnValue[i].Phone3.Modifiable = CompanyList[i].Phone3.Modifiable;
                ReturnValue[i].Phone3.FieldLabel = CompanyList[i].Phone3.FieldLabel;
                ReturnValue[i].Phone3.FieldName = CompanyList[i].Phone3.FieldName;
                ReturnValue[i].Phone3.Tag = CompanyList[i].Phone3.Tag;
                // Phone4 closes the run of phone-number blocks. The extension blocks start right
                // after it.
                ReturnValue[i].Phone4.MustBeUserOrGroupKey = CompanyList[i].Phone4.MustBeUserOrGroupKey;
                ReturnValue[i].Phone4.MustBeUserKey = CompanyList[i].Phone4.MustBeUserKey;
                ReturnValue[i].Phone4.MaximumCharacters = CompanyList[i].Phone4.MaximumCharacters;
                ReturnValue[i].Phone4.MinimumCharacters = CompanyList[i].Phone4.MinimumCharacters;
                ReturnValue[i].Phone4.Value = CompanyList[i].Phone4.Value;
                ReturnValue[i].Phone4.Key = CompanyList[i].Phone4.Key;
                ReturnValue[i].Phone4.OptionListDefined = CompanyList[i].Phone4.OptionListDefined;
                ReturnValue[i].Phone4.OptionListExclusive = CompanyList[i].Phone4.OptionListExclusive;
                ReturnValue[i].Phone4.Mandatory = CompanyList[i].Phone4.Mandatory;
                ReturnValue[i].Phone4.OptionListId = CompanyList[i].Phone4.OptionListId;
                ReturnValue[i].Phone4.ResourceId = CompanyList[i].Phone4.ResourceId;
                ReturnValue[i].Phone4.Modifiable = CompanyList[i].Phone4.Modifiable;
                ReturnValue[i].Phone4.FieldLabel = CompanyList[i].Phone4.FieldLabel;
                ReturnValue[i].Phone4.FieldName = CompanyList[i].Phone4.FieldName;
                ReturnValue[i].Phone4.Tag = CompanyList[i].Phone4.Tag;
                // Phone1Extension opens the four extension blocks. It uses the same 15 text-style
                // properties as the phone numbers, so limits, option-list settings and labels
                // arrive with the value.
                ReturnValue[i].Phone1Extension.MustBeUserOrGroupKey = CompanyList[i].Phone1Extension.MustBeUserOrGroupKey;
                ReturnValue[i].Phone1Extension.MustBeUserKey = CompanyList[i].Phone1Extension.MustBeUserKey;
                ReturnValue[i].Phone1Extension.MaximumCharacters = CompanyList[i].Phone1Extension.MaximumCharacters;
                ReturnValue[i].Phone1Extension.MinimumCharacters = CompanyList[i].Phone1Extension.MinimumCharacters;
                ReturnValue[i].Phone1Extension.Value = CompanyList[i].Phone1Extension.Value;
                ReturnValue[i].Phone1Extension.Key = CompanyList[i].Phone1Extension.Key;
                ReturnValue[i].Phone1Extension.OptionListDefined = CompanyList[i].Phone1Extension.OptionListDefined;
                ReturnValue[i].Phone1Extension.OptionListExclusive = CompanyList[i].Phone1Extension.OptionListExclusive;
                ReturnValue[i].Phone1Extension.Mandatory = CompanyList[i].Phone1Extension.Mandatory;
                ReturnValue[i].Phone1Extension.OptionListId = CompanyList[i].Phone1Extension.OptionListId;
                ReturnValue[i].Phone1Extension.ResourceId = CompanyList[i].Phone1Extension.ResourceId;
                ReturnValue[i].Phone1Extension.Modifiable = CompanyList[i].Phone1Extension.Modifiable;
                ReturnValue[i].Phone1Extension.FieldLabel = CompanyList[i].Phone1Extension.FieldLabel;
                ReturnValue[i].Phone1Extension.FieldName = CompanyList[i].Phone1Extension.FieldName;
                ReturnValue[i].Phone1Extension.Tag = CompanyList[i].Phone1Extension.Tag;
                // Phone2Extension mirrors Phone1Extension line for line.
                ReturnValue[i].Phone2Extension.MustBeUserOrGroupKey = CompanyList[i].Phone2Extension.MustBeUserOrGroupKey;
                ReturnValue[i].Phone2Extension.MustBeUserKey = CompanyList[i].Phone2Extension.MustBeUserKey;
                ReturnValue[i].Phone2Extension.MaximumCharacters = CompanyList[i].Phone2Extension.MaximumCharacters;
                ReturnValue[i].Phone2Extension.MinimumCharacters = CompanyList[i].Phone2Extension.MinimumCharacters;
                ReturnValue[i].Phone2Extension.Value = CompanyList[i].Phone2Extension.Value;
                ReturnValue[i].Phone2Extension.Key = CompanyList[i].Phone2Extension.Key;
                ReturnValue[i].Phone2Extension.OptionListDefined = CompanyList[i].Phone2Extension.OptionListDefined;
                ReturnValue[i].Phone2Extension.OptionListExclusive = CompanyList[i].Phone2Extension.OptionListExclusive;
                ReturnValue[i].Phone2Extension.Mandatory = CompanyList[i].Phone2Extension.Mandatory;
                ReturnValue[i].Phone2Extension.OptionListId = CompanyList[i].Phone2Extension.OptionListId;
                ReturnValue[i].Phone2Extension.ResourceId = CompanyList[i].Phone2Extension.ResourceId;
                ReturnValue[i].Phone2Extension.Modifiable = CompanyList[i].Phone2Extension.Modifiable;
                ReturnValue[i].Phone2Extension.FieldLabel = CompanyList[i].Phone2Extension.FieldLabel;
                ReturnValue[i].Phone2Extension.FieldName = CompanyList[i].Phone2Extension.FieldName;
                ReturnValue[i].Phone2Extension.Tag = CompanyList[i].Phone2Extension.Tag;
                // Phone3Extension is the third extension block, with the usual 15 writes.
                ReturnValue[i].Phone3Extension.MustBeUserOrGroupKey = CompanyList[i].Phone3Extension.MustBeUserOrGroupKey;
                ReturnValue[i].Phone3Extension.MustBeUserKey = CompanyList[i].Phone3Extension.MustBeUserKey;
                ReturnValue[i].Phone3Extension.MaximumCharacters = CompanyList[i].Phone3Extension.MaximumCharacters;
                ReturnValue[i].Phone3Extension.MinimumCharacters = CompanyList[i].Phone3Extension.MinimumCharacters;
                ReturnValue[i].Phone3Extension.Value = CompanyList[i].Phone3Extension.Value;
                ReturnValue[i].Phone3Extension.Key = CompanyList[i].Phone3Extension.Key;
                ReturnValue[i].Phone3Extension.OptionListDefined = CompanyList[i].Phone3Extension.OptionListDefined;
                ReturnValue[i].Phone3Extension.OptionListExclusive = CompanyList[i].Phone3Extension.OptionListExclusive;
                ReturnValue[i].Phone3Extension.Mandatory = CompanyList[i].Phone3Extension.Mandatory;
                ReturnValue[i].Phone3Extension.OptionListId = CompanyList[i].Phone3Extension.OptionListId;
                ReturnValue[i].Phone3Extension.ResourceId = CompanyList[i].Phone3Extension.ResourceId;
                ReturnValue[i].Phone3Extension.Modifiable = CompanyList[i].Phone3Extension.Modifiable;
                ReturnValue[i].Phone3Extension.FieldLabel = CompanyList[i].Phone3Extension.FieldLabel;
                ReturnValue[i].Phone3Extension.FieldName = CompanyList[i].Phone3Extension.FieldName;
                ReturnValue[i].Phone3Extension.Tag = CompanyList[i].Phone3Extension.Tag;
                // Phone4Extension ends the extension run. The four phone description blocks come
                // next.
                ReturnValue[i].Phone4Extension.MustBeUserOrGroupKey = CompanyList[i].Phone4Extension.MustBeUserOrGroupKey;
                ReturnValue[i].Phone4Extension.MustBeUserKey = CompanyList[i].Phone4Extension.MustBeUserKey;
                ReturnValue[i].Phone4Extension.MaximumCharacters = CompanyList[i].Phone4Extension.MaximumCharacters;
                ReturnValue[i].Phone4Extension.MinimumCharacters = CompanyList[i].Phone4Extension.MinimumCharacters;
                ReturnValue[i].Phone4Extension.Value = CompanyList[i].Phone4Extension.Value;
                ReturnValue[i].Phone4Extension.Key = CompanyList[i].Phone4Extension.Key;
                ReturnValue[i].Phone4Extension.OptionListDefined = CompanyList[i].Phone4Extension.OptionListDefined;
                ReturnValue[i].Phone4Extension.OptionListExclusive = CompanyList[i].Phone4Extension.OptionListExclusive;
                ReturnValue[i].Phone4Extension.Mandatory = CompanyList[i].Phone4Extension.Mandatory;
                ReturnValue[i].Phone4Extension.OptionListId = CompanyList[i].Phone4Extension.OptionListId;
                ReturnValue[i].Phone4Extension.ResourceId = CompanyList[i].Phone4Extension.ResourceId;
                ReturnValue[i].Phone4Extension.Modifiable = CompanyList[i].Phone4Extension.Modifiable;
                ReturnValue[i].Phone4Extension.FieldLabel = CompanyList[i].Phone4Extension.FieldLabel;
                ReturnValue[i].Phone4Extension.FieldName = CompanyList[i].Phone4Extension.FieldName;
                ReturnValue[i].Phone4Extension.Tag = CompanyList[i].Phone4Extension.Tag;
                // Phone1Description opens the four description blocks. It is still a full
                // text-style copy, not just its Value.
                ReturnValue[i].Phone1Description.MustBeUserOrGroupKey = CompanyList[i].Phone1Description.MustBeUserOrGroupKey;
                ReturnValue[i].Phone1Description.MustBeUserKey = CompanyList[i].Phone1Description.MustBeUserKey;
                ReturnValue[i].Phone1Description.MaximumCharacters = CompanyList[i].Phone1Description.MaximumCharacters;
                ReturnValue[i].Phone1Description.MinimumCharacters = CompanyList[i].Phone1Description.MinimumCharacters;
                ReturnValue[i].Phone1Description.Value = CompanyList[i].Phone1Description.Value;
                ReturnValue[i].Phone1Description.Key = CompanyList[i].Phone1Description.Key;
                ReturnValue[i].Phone1Description.OptionListDefined = CompanyList[i].Phone1Description.OptionListDefined;
                ReturnValue[i].Phone1Description.OptionListExclusive = CompanyList[i].Phone1Description.OptionListExclusive;
                ReturnValue[i].Phone1Description.Mandatory = CompanyList[i].Phone1Description.Mandatory;
                ReturnValue[i].Phone1Description.OptionListId = CompanyList[i].Phone1Description.OptionListId;
                ReturnValue[i].Phone1Description.ResourceId = CompanyList[i].Phone1Description.ResourceId;
                ReturnValue[i].Phone1Description.Modifiable = CompanyList[i].Phone1Description.Modifiable;
                ReturnValue[i].Phone1Description.FieldLabel = CompanyList[i].Phone1Description.FieldLabel;
                ReturnValue[i].Phone1Description.FieldName = CompanyList[i].Phone1Description.FieldName;
                ReturnValue[i].Phone1Description.Tag = CompanyList[i].Phone1Description.Tag;
                // Phone2Description repeats the 15-property layout.
                ReturnValue[i].Phone2Description.MustBeUserOrGroupKey = CompanyList[i].Phone2Description.MustBeUserOrGroupKey;
                ReturnValue[i].Phone2Description.MustBeUserKey = CompanyList[i].Phone2Description.MustBeUserKey;
                ReturnValue[i].Phone2Description.MaximumCharacters = CompanyList[i].Phone2Description.MaximumCharacters;
                ReturnValue[i].Phone2Description.MinimumCharacters = CompanyList[i].Phone2Description.MinimumCharacters;
                ReturnValue[i].Phone2Description.Value = CompanyList[i].Phone2Description.Value;
                ReturnValue[i].Phone2Description.Key = CompanyList[i].Phone2Description.Key;
                ReturnValue[i].Phone2Description.OptionListDefined = CompanyList[i].Phone2Description.OptionListDefined;
                ReturnValue[i].Phone2Description.OptionListExclusive = CompanyList[i].Phone2Description.OptionListExclusive;
                ReturnValue[i].Phone2Description.Mandatory = CompanyList[i].Phone2Description.Mandatory;
                ReturnValue[i].Phone2Description.OptionListId = CompanyList[i].Phone2Description.OptionListId;
                ReturnValue[i].Phone2Description.ResourceId = CompanyList[i].Phone2Description.ResourceId;
                ReturnValue[i].Phone2Description.Modifiable = CompanyList[i].Phone2Description.Modifiable;
                ReturnValue[i].Phone2Description.FieldLabel = CompanyList[i].Phone2Description.FieldLabel;
                ReturnValue[i].Phone2Description.FieldName = CompanyList[i].Phone2Description.FieldName;
                ReturnValue[i].Phone2Description.Tag = CompanyList[i].Phone2Description.Tag;
                // Phone3Description is the third description block.
                ReturnValue[i].Phone3Description.MustBeUserOrGroupKey = CompanyList[i].Phone3Description.MustBeUserOrGroupKey;
                ReturnValue[i].Phone3Description.MustBeUserKey = CompanyList[i].Phone3Description.MustBeUserKey;
                ReturnValue[i].Phone3Description.MaximumCharacters = CompanyList[i].Phone3Description.MaximumCharacters;
                ReturnValue[i].Phone3Description.MinimumCharacters = CompanyList[i].Phone3Description.MinimumCharacters;
                ReturnValue[i].Phone3Description.Value = CompanyList[i].Phone3Description.Value;
                ReturnValue[i].Phone3Description.Key = CompanyList[i].Phone3Description.Key;
                ReturnValue[i].Phone3Description.OptionListDefined = CompanyList[i].Phone3Description.OptionListDefined;
                ReturnValue[i].Phone3Description.OptionListExclusive = CompanyList[i].Phone3Description.OptionListExclusive;
                ReturnValue[i].Phone3Description.Mandatory = CompanyList[i].Phone3Description.Mandatory;
                ReturnValue[i].Phone3Description.OptionListId = CompanyList[i].Phone3Description.OptionListId;
                ReturnValue[i].Phone3Description.ResourceId = CompanyList[i].Phone3Description.ResourceId;
                ReturnValue[i].Phone3Description.Modifiable = CompanyList[i].Phone3Description.Modifiable;
                ReturnValue[i].Phone3Description.FieldLabel = CompanyList[i].Phone3Description.FieldLabel;
                ReturnValue[i].Phone3Description.FieldName = CompanyList[i].Phone3Description.FieldName;
                ReturnValue[i].Phone3Description.Tag = CompanyList[i].Phone3Description.Tag;
                // Phone4Description is the last of the twelve phone-related blocks.
                ReturnValue[i].Phone4Description.MustBeUserOrGroupKey = CompanyList[i].Phone4Description.MustBeUserOrGroupKey;
                ReturnValue[i].Phone4Description.MustBeUserKey = CompanyList[i].Phone4Description.MustBeUserKey;
                ReturnValue[i].Phone4Description.MaximumCharacters = CompanyList[i].Phone4Description.MaximumCharacters;
                ReturnValue[i].Phone4Description.MinimumCharacters = CompanyList[i].Phone4Description.MinimumCharacters;
                ReturnValue[i].Phone4Description.Value = CompanyList[i].Phone4Description.Value;
                ReturnValue[i].Phone4Description.Key = CompanyList[i].Phone4Description.Key;
                ReturnValue[i].Phone4Description.OptionListDefined = CompanyList[i].Phone4Description.OptionListDefined;
                ReturnValue[i].Phone4Description.OptionListExclusive = CompanyList[i].Phone4Description.OptionListExclusive;
                ReturnValue[i].Phone4Description.Mandatory = CompanyList[i].Phone4Description.Mandatory;
                ReturnValue[i].Phone4Description.OptionListId = CompanyList[i].Phone4Description.OptionListId;
                ReturnValue[i].Phone4Description.ResourceId = CompanyList[i].Phone4Description.ResourceId;
                ReturnValue[i].Phone4Description.Modifiable = CompanyList[i].Phone4Description.Modifiable;
                ReturnValue[i].Phone4Description.FieldLabel = CompanyList[i].Phone4Description.FieldLabel;
                ReturnValue[i].Phone4Description.FieldName = CompanyList[i].Phone4Description.FieldName;
                ReturnValue[i].Phone4Description.Tag = CompanyList[i].Phone4Description.Tag;
                // EmailAddress1 is the only email address whose own field is copied here. Its
                // value, limits and option-list settings all come across in the usual 15 writes.
                ReturnValue[i].EmailAddress1.MustBeUserOrGroupKey = CompanyList[i].EmailAddress1.MustBeUserOrGroupKey;
                ReturnValue[i].EmailAddress1.MustBeUserKey = CompanyList[i].EmailAddress1.MustBeUserKey;
                ReturnValue[i].EmailAddress1.MaximumCharacters = CompanyList[i].EmailAddress1.MaximumCharacters;
                ReturnValue[i].EmailAddress1.MinimumCharacters = CompanyList[i].EmailAddress1.MinimumCharacters;
                ReturnValue[i].EmailAddress1.Value = CompanyList[i].EmailAddress1.Value;
                ReturnValue[i].EmailAddress1.Key = CompanyList[i].EmailAddress1.Key;
                ReturnValue[i].EmailAddress1.OptionListDefined = CompanyList[i].EmailAddress1.OptionListDefined;
                ReturnValue[i].EmailAddress1.OptionListExclusive = CompanyList[i].EmailAddress1.OptionListExclusive;
                ReturnValue[i].EmailAddress1.Mandatory = CompanyList[i].EmailAddress1.Mandatory;
                ReturnValue[i].EmailAddress1.OptionListId = CompanyList[i].EmailAddress1.OptionListId;
                ReturnValue[i].EmailAddress1.ResourceId = CompanyList[i].EmailAddress1.ResourceId;
                ReturnValue[i].EmailAddress1.Modifiable = CompanyList[i].EmailAddress1.Modifiable;
                ReturnValue[i].EmailAddress1.FieldLabel = CompanyList[i].EmailAddress1.FieldLabel;
                ReturnValue[i].EmailAddress1.FieldName = CompanyList[i].EmailAddress1.FieldName;
                ReturnValue[i].EmailAddress1.Tag = CompanyList[i].EmailAddress1.Tag;
                // EmailAddress1Description goes right after the address it belongs to and uses the
                // same text-style layout.
                ReturnValue[i].EmailAddress1Description.MustBeUserOrGroupKey = CompanyList[i].EmailAddress1Description.MustBeUserOrGroupKey;
                ReturnValue[i].EmailAddress1Description.MustBeUserKey = CompanyList[i].EmailAddress1Description.MustBeUserKey;
                ReturnValue[i].EmailAddress1Description.MaximumCharacters = CompanyList[i].EmailAddress1Description.MaximumCharacters;
                ReturnValue[i].EmailAddress1Description.MinimumCharacters = CompanyList[i].EmailAddress1Description.MinimumCharacters;
                ReturnValue[i].EmailAddress1Description.Value = CompanyList[i].EmailAddress1Description.Value;
                ReturnValue[i].EmailAddress1Description.Key = CompanyList[i].EmailAddress1Description.Key;
                ReturnValue[i].EmailAddress1Description.OptionListDefined = CompanyList[i].EmailAddress1Description.OptionListDefined;
                ReturnValue[i].EmailAddress1Description.OptionListExclusive = CompanyList[i].EmailAddress1Description.OptionListExclusive;
                ReturnValue[i].EmailAddress1Description.Mandatory = CompanyList[i].EmailAddress1Description.Mandatory;
                ReturnValue[i].EmailAddress1Description.OptionListId = CompanyList[i].EmailAddress1Description.OptionListId;
                ReturnValue[i].EmailAddress1Description.ResourceId = CompanyList[i].EmailAddress1Description.ResourceId;
                ReturnValue[i].EmailAddress1Description.Modifiable = CompanyList[i].EmailAddress1Description.Modifiable;
                ReturnValue[i].EmailAddress1Description.FieldLabel = CompanyList[i].EmailAddress1Description.FieldLabel;
                ReturnValue[i].EmailAddress1Description.FieldName = CompanyList[i].EmailAddress1Description.FieldName;
                ReturnValue[i].EmailAddress1Description.Tag = CompanyList[i].EmailAddress1Description.Tag;
                // For the second and third email entries, only their Description fields are
                // copied. Any other member of those entries on the returned Company keeps whatever
                // new Company() gave it.
                ReturnValue[i].EmailAddress2Description.MustBeUserOrGroupKey = CompanyList[i].EmailAddress2Description.MustBeUserOrGroupKey;
                ReturnValue[i].EmailAddress2Description.MustBeUserKey = CompanyList[i].EmailAddress2Description.MustBeUserKey;
                ReturnValue[i].EmailAddress2Description.MaximumCharacters = CompanyList[i].EmailAddress2Description.MaximumCharacters;
                ReturnValue[i].EmailAddress2Description.MinimumCharacters = CompanyList[i].EmailAddress2Description.MinimumCharacters;
                ReturnValue[i].EmailAddress2Description.Value = CompanyList[i].EmailAddress2Description.Value;
                ReturnValue[i].EmailAddress2Description.Key = CompanyList[i].EmailAddress2Description.Key;
                ReturnValue[i].EmailAddress2Description.OptionListDefined = CompanyList[i].EmailAddress2Description.OptionListDefined;
                ReturnValue[i].EmailAddress2Description.OptionListExclusive = CompanyList[i].EmailAddress2Description.OptionListExclusive;
                ReturnValue[i].EmailAddress2Description.Mandatory = CompanyList[i].EmailAddress2Description.Mandatory;
                ReturnValue[i].EmailAddress2Description.OptionListId = CompanyList[i].EmailAddress2Description.OptionListId;
                ReturnValue[i].EmailAddress2Description.ResourceId = CompanyList[i].EmailAddress2Description.ResourceId;
                ReturnValue[i].EmailAddress2Description.Modifiable = CompanyList[i].EmailAddress2Description.Modifiable;
                ReturnValue[i].EmailAddress2Description.FieldLabel = CompanyList[i].EmailAddress2Description.FieldLabel;
                ReturnValue[i].EmailAddress2Description.FieldName = CompanyList[i].EmailAddress2Description.FieldName;
                ReturnValue[i].EmailAddress2Description.Tag = CompanyList[i].EmailAddress2Description.Tag;
                // EmailAddress3Description is the last of the email-related blocks. The two date
                // fields follow it.
                ReturnValue[i].EmailAddress3Description.MustBeUserOrGroupKey = CompanyList[i].EmailAddress3Description.MustBeUserOrGroupKey;
                ReturnValue[i].EmailAddress3Description.MustBeUserKey = CompanyList[i].EmailAddress3Description.MustBeUserKey;
                ReturnValue[i].EmailAddress3Description.MaximumCharacters = CompanyList[i].EmailAddress3Description.MaximumCharacters;
                ReturnValue[i].EmailAddress3Description.MinimumCharacters = CompanyList[i].EmailAddress3Description.MinimumCharacters;
                ReturnValue[i].EmailAddress3Description.Value = CompanyList[i].EmailAddress3Description.Value;
                ReturnValue[i].EmailAddress3Description.Key = CompanyList[i].EmailAddress3Description.Key;
                ReturnValue[i].EmailAddress3Description.OptionListDefined = CompanyList[i].EmailAddress3Description.OptionListDefined;
                ReturnValue[i].EmailAddress3Description.OptionListExclusive = CompanyList[i].EmailAddress3Description.OptionListExclusive;
                ReturnValue[i].EmailAddress3Description.Mandatory = CompanyList[i].EmailAddress3Description.Mandatory;
                ReturnValue[i].EmailAddress3Description.OptionListId = CompanyList[i].EmailAddress3Description.OptionListId;
                ReturnValue[i].EmailAddress3Description.ResourceId = CompanyList[i].EmailAddress3Description.ResourceId;
                ReturnValue[i].EmailAddress3Description.Modifiable = CompanyList[i].EmailAddress3Description.Modifiable;
                ReturnValue[i].EmailAddress3Description.FieldLabel = CompanyList[i].EmailAddress3Description.FieldLabel;
                ReturnValue[i].EmailAddress3Description.FieldName = CompanyList[i].EmailAddress3Description.FieldName;
                ReturnValue[i].EmailAddress3Description.Tag = CompanyList[i].EmailAddress3Description.Tag;
                // LastModifyDate and CreationDate are the two date-style fields. Each is copied as
                // 15 properties: NullPossible, the separate TimeValue and DateValue parts, the
                // combined Value, the pattern, then the shared members from Key to Tag. Value is
                // written after both of its parts.
                ReturnValue[i].LastModifyDate.NullPossible = CompanyList[i].LastModifyDate.NullPossible;
                ReturnValue[i].LastModifyDate.TimeValue = CompanyList[i].LastModifyDate.TimeValue;
                ReturnValue[i].LastModifyDate.DateValue = CompanyList[i].LastModifyDate.DateValue;
                ReturnValue[i].LastModifyDate.Value = CompanyList[i].LastModifyDate.Value;
                // This is one of the only two writes in the loop that are not read from the source
                // item. The pattern comes from the static MxDateTime.MxDateTimePattern, so every
                // returned date carries that same value whatever the source field held.
                ReturnValue[i].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].LastModifyDate.Key = CompanyList[i].LastModifyDate.Key;
                ReturnValue[i].LastModifyDate.OptionListDefined = CompanyList[i].LastModifyDate.OptionListDefined;
                ReturnValue[i].LastModifyDate.OptionListExclusive = CompanyList[i].LastModifyDate.OptionListExclusive;
                ReturnValue[i].LastModifyDate.Mandatory = CompanyList[i].LastModifyDate.Mandatory;
                ReturnValue[i].LastModifyDate.OptionListId = CompanyList[i].LastModifyDate.OptionListId;
                ReturnValue[i].LastModifyDate.ResourceId = CompanyList[i].LastModifyDate.ResourceId;
                ReturnValue[i].LastModifyDate.Modifiable = CompanyList[i].LastModifyDate.Modifiable;
                ReturnValue[i].LastModifyDate.FieldLabel = CompanyList[i].LastModifyDate.FieldLabel;
                ReturnValue[i].LastModifyDate.FieldName = CompanyList[i].LastModifyDate.FieldName;
                ReturnValue[i].LastModifyDate.Tag = CompanyList[i].LastModifyDate.Tag;
                // CreationDate repeats LastModifyDate's 15-property order exactly. A property
                // added to the date family belongs in both blocks.
                ReturnValue[i].CreationDate.NullPossible = CompanyList[i].CreationDate.NullPossible;
                ReturnValue[i].CreationDate.TimeValue = CompanyList[i].CreationDate.TimeValue;
                ReturnValue[i].CreationDate.DateValue = CompanyList[i].CreationDate.DateValue;
                ReturnValue[i].CreationDate.Value = CompanyList[i].CreationDate.Value;
                // The pattern again comes from the same static member, not from the source
                // CreationDate, matching the LastModifyDate block.
                ReturnValue[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].CreationDate.Key = CompanyList[i].CreationDate.Key;
                ReturnValue[i].CreationDate.OptionListDefined = CompanyList[i].CreationDate.OptionListDefined;
                ReturnValue[i].CreationDate.OptionListExclusive = CompanyList[i].CreationDate.OptionListExclusive;
                ReturnValue[i].CreationDate.Mandatory = CompanyList[i].CreationDate.Mandatory;
                ReturnValue[i].CreationDate.OptionListId = CompanyList[i].CreationDate.OptionListId;
                ReturnValue[i].CreationDate.ResourceId = CompanyList[i].CreationDate.ResourceId;
                ReturnValue[i].CreationDate.Modifiable = CompanyList[i].CreationDate.Modifiable;
                ReturnValue[i].CreationDate.FieldLabel = CompanyList[i].CreationDate.FieldLabel;
                ReturnValue[i].CreationDate.FieldName = CompanyList[i].CreationDate.FieldName;
                ReturnValue[i].CreationDate.Tag = CompanyList[i].CreationDate.Tag;
                // Creator goes back to the 15-property text layout used by most fields.
                ReturnValue[i].Creator.MustBeUserOrGroupKey = CompanyList[i].Creator.MustBeUserOrGroupKey;
                ReturnValue[i].Creator.MustBeUserKey = CompanyList[i].Creator.MustBeUserKey;
                ReturnValue[i].Creator.MaximumCharacters = CompanyList[i].Creator.MaximumCharacters;
                ReturnValue[i].Creator.MinimumCharacters = CompanyList[i].Creator.MinimumCharacters;
                ReturnValue[i].Creator.Value = CompanyList[i].Creator.Value;
                ReturnValue[i].Creator.Key = CompanyList[i].Creator.Key;
                ReturnValue[i].Creator.OptionListDefined = CompanyList[i].Creator.OptionListDefined;
                ReturnValue[i].Creator.OptionListExclusive = CompanyList[i].Creator.OptionListExclusive;
                ReturnValue[i].Creator.Mandatory = CompanyList[i].Creator.Mandatory;
                ReturnValue[i].Creator.OptionListId = CompanyList[i].Creator.OptionListId;
                ReturnValue[i].Creator.ResourceId = CompanyList[i].Creator.ResourceId;
                ReturnValue[i].Creator.Modifiable = CompanyList[i].Creator.Modifiable;
                ReturnValue[i].Creator.FieldLabel = CompanyList[i].Creator.FieldLabel;
                ReturnValue[i].Creator.FieldName = CompanyList[i].Creator.FieldName;
                ReturnValue[i].Creator.Tag = CompanyList[i].Creator.Tag;
                // ModifiedBy is another text-style block with the same 15 writes.
                ReturnValue[i].ModifiedBy.MustBeUserOrGroupKey = CompanyList[i].ModifiedBy.MustBeUserOrGroupKey;
                ReturnValue[i].ModifiedBy.MustBeUserKey = CompanyList[i].ModifiedBy.MustBeUserKey;
                ReturnValue[i].ModifiedBy.MaximumCharacters = CompanyList[i].ModifiedBy.MaximumCharacters;
                ReturnValue[i].ModifiedBy.MinimumCharacters = CompanyList[i].ModifiedBy.MinimumCharacters;
                ReturnValue[i].ModifiedBy.Value = CompanyList[i].ModifiedBy.Value;
                ReturnValue[i].ModifiedBy.Key = CompanyList[i].ModifiedBy.Key;
                ReturnValue[i].ModifiedBy.OptionListDefined = CompanyList[i].ModifiedBy.OptionListDefined;
                ReturnValue[i].ModifiedBy.OptionListExclusive = CompanyList[i].ModifiedBy.OptionListExclusive;
                ReturnValue[i].ModifiedBy.Mandatory = CompanyList[i].ModifiedBy.Mandatory;
                ReturnValue[i].ModifiedBy.OptionListId = CompanyList[i].ModifiedBy.OptionListId;
                ReturnValue[i].ModifiedBy.ResourceId = CompanyList[i].ModifiedBy.ResourceId;
                ReturnValue[i].ModifiedBy.Modifiable = CompanyList[i].ModifiedBy.Modifiable;
                ReturnValue[i].ModifiedBy.FieldLabel = CompanyList[i].ModifiedBy.FieldLabel;
                ReturnValue[i].ModifiedBy.FieldName = CompanyList[i].ModifiedBy.FieldName;
                ReturnValue[i].ModifiedBy.Tag = CompanyList[i].ModifiedBy.Tag;
                // Owner uses the text layout, including both MustBe flags, copied like every other
                // text field.
                ReturnValue[i].Owner.MustBeUserOrGroupKey = CompanyList[i].Owner.MustBeUserOrGroupKey;
                ReturnValue[i].Owner.MustBeUserKey = CompanyList[i].Owner.MustBeUserKey;
                ReturnValue[i].Owner.MaximumCharacters = CompanyList[i].Owner.MaximumCharacters;
                ReturnValue[i].Owner.MinimumCharacters = CompanyList[i].Owner.MinimumCharacters;
                ReturnValue[i].Owner.Value = CompanyList[i].Owner.Value;
                ReturnValue[i].Owner.Key = CompanyList[i].Owner.Key;
                ReturnValue[i].Owner.OptionListDefined = CompanyList[i].Owner.OptionListDefined;
                ReturnValue[i].Owner.OptionListExclusive = CompanyList[i].Owner.OptionListExclusive;
                ReturnValue[i].Owner.Mandatory = CompanyList[i].Owner.Mandatory;
                ReturnValue[i].Owner.OptionListId = CompanyList[i].Owner.OptionListId;
                ReturnValue[i].Owner.ResourceId = CompanyList[i].Owner.ResourceId;
                ReturnValue[i].Owner.Modifiable = CompanyList[i].Owner.Modifiable;
                ReturnValue[i].Owner.FieldLabel = CompanyList[i].Owner.FieldLabel;
                ReturnValue[i].Owner.FieldName = CompanyList[i].Owner.FieldName;
                ReturnValue[i].Owner.Tag = CompanyList[i].Owner.Tag;
                // ReadAccess is copied with the same 15 properties. Its values are only passed
                // along here; this method does nothing with them.
                ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = CompanyList[i].ReadAccess.MustBeUserOrGroupKey;
                ReturnValue[i].ReadAccess.MustBeUserKey = CompanyList[i].ReadAccess.MustBeUserKey;
                ReturnValue[i].ReadAccess.MaximumCharacters = CompanyList[i].ReadAccess.MaximumCharacters;
                ReturnValue[i].ReadAccess.MinimumCharacters = CompanyList[i].ReadAccess.MinimumCharacters;
                ReturnValue[i].ReadAccess.Value = CompanyList[i].ReadAccess.Value;
                ReturnValue[i].ReadAccess.Key = CompanyList[i].ReadAccess.Key;
                ReturnValue[i].ReadAccess.OptionListDefined = CompanyList[i].ReadAccess.OptionListDefined;
                ReturnValue[i].ReadAccess.OptionListExclusive = CompanyList[i].ReadAccess.OptionListExclusive;
                ReturnValue[i].ReadAccess.Mandatory = CompanyList[i].ReadAccess.Mandatory;
                ReturnValue[i].ReadAccess.OptionListId = CompanyList[i].ReadAccess.OptionListId;
                ReturnValue[i].ReadAccess.ResourceId = CompanyList[i].ReadAccess.ResourceId;
                ReturnValue[i].ReadAccess.Modifiable = CompanyList[i].ReadAccess.Modifiable;
                ReturnValue[i].ReadAccess.FieldLabel = CompanyList[i].ReadAccess.FieldLabel;
                ReturnValue[i].ReadAccess.FieldName = CompanyList[i].ReadAccess.FieldName;
                ReturnValue[i].ReadAccess.Tag = CompanyList[i].ReadAccess.Tag;
                // PortalPin is a text-style block like the others. Its Value is copied into the
                // returned item just like every other field.
                ReturnValue[i].PortalPin.MustBeUserOrGroupKey = CompanyList[i].PortalPin.MustBeUserOrGroupKey;
                ReturnValue[i].PortalPin.MustBeUserKey = CompanyList[i].PortalPin.MustBeUserKey;
                ReturnValue[i].PortalPin.MaximumCharacters = CompanyList[i].PortalPin.MaximumCharacters;
                ReturnValue[i].PortalPin.MinimumCharacters = CompanyList[i].PortalPin.MinimumCharacters;
                ReturnValue[i].PortalPin.Value = CompanyList[i].PortalPin.Value;
                ReturnValue[i].PortalPin.Key = CompanyList[i].PortalPin.Key;
                ReturnValue[i].PortalPin.OptionListDefined = CompanyList[i].PortalPin.OptionListDefined;
                ReturnValue[i].PortalPin.OptionListExclusive = CompanyList[i].PortalPin.OptionListExclusive;
                ReturnValue[i].PortalPin.Mandatory = CompanyList[i].PortalPin.Mandatory;
                ReturnValue[i].PortalPin.OptionListId = CompanyList[i].PortalPin.OptionListId;
                ReturnValue[i].PortalPin.ResourceId = CompanyList[i].PortalPin.ResourceId;
                ReturnValue[i].PortalPin.Modifiable = CompanyList[i].PortalPin.Modifiable;
                ReturnValue[i].PortalPin.FieldLabel = CompanyList[i].PortalPin.FieldLabel;
                ReturnValue[i].PortalPin.FieldName = CompanyList[i].PortalPin.FieldName;
                ReturnValue[i].PortalPin.Tag = CompanyList[i].PortalPin.Tag;
                // AccountManager repeats the 15 text-style writes.
                ReturnValue[i].AccountManager.MustBeUserOrGroupKey = CompanyList[i].AccountManager.MustBeUserOrGroupKey;
                ReturnValue[i].AccountManager.MustBeUserKey = CompanyList[i].AccountManager.MustBeUserKey;
                ReturnValue[i].AccountManager.MaximumCharacters = CompanyList[i].AccountManager.MaximumCharacters;
                ReturnValue[i].AccountManager.MinimumCharacters = CompanyList[i].AccountManager.MinimumCharacters;
                ReturnValue[i].AccountManager.Value = CompanyList[i].AccountManager.Value;
                ReturnValue[i].AccountManager.Key = CompanyList[i].AccountManager.Key;
                ReturnValue[i].AccountManager.OptionListDefined = CompanyList[i].AccountManager.OptionListDefined;
                ReturnValue[i].AccountManager.OptionListExclusive = CompanyList[i].AccountManager.OptionListExclusive;
                ReturnValue[i].AccountManager.Mandatory = CompanyList[i].AccountManager.Mandatory;
                ReturnValue[i].AccountManager.OptionListId = CompanyList[i].AccountManager.OptionListId;
                ReturnValue[i].AccountManager.ResourceId = CompanyList[i].AccountManager.ResourceId;
                ReturnValue[i].AccountManager.Modifiable = CompanyList[i].AccountManager.Modifiable;
                ReturnValue[i].AccountManager.FieldLabel = CompanyList[i].AccountManager.FieldLabel;
                ReturnValue[i].AccountManager.FieldName = CompanyList[i].AccountManager.FieldName;
                ReturnValue[i].AccountManager.Tag = CompanyList[i].AccountManager.Tag;
                // LeadStatus is the third numeric-style block, with Value and its two limits and
                // then the shared members, 13 writes in total.
                ReturnValue[i].LeadStatus.Value = CompanyList[i].LeadStatus.Value;
                ReturnValue[i].LeadStatus.MaximumValue = CompanyList[i].LeadStatus.MaximumValue;
                ReturnValue[i].LeadStatus.MinimumValue = CompanyList[i].LeadStatus.MinimumValue;
                ReturnValue[i].LeadStatus.Key = CompanyList[i].LeadStatus.Key;
                ReturnValue[i].LeadStatus.OptionListDefined = CompanyList[i].LeadStatus.OptionListDefined;
                ReturnValue[i].LeadStatus.OptionListExclusive = CompanyList[i].LeadStatus.OptionListExclusive;
                ReturnValue[i].LeadStatus.Mandatory = CompanyList[i].LeadStatus.Mandatory;
                ReturnValue[i].LeadStatus.OptionListId = CompanyList[i].LeadStatus.OptionListId;
                ReturnValue[i].LeadStatus.ResourceId = CompanyList[i].LeadStatus.ResourceId;
                ReturnValue[i].LeadStatus.Modifiable = CompanyList[i].LeadStatus.Modifiable;
                ReturnValue[i].LeadStatus.FieldLabel = CompanyList[i].LeadStatus.FieldLabel;
                ReturnValue[i].LeadStatus.FieldName = CompanyList[i].LeadStatus.FieldName;
                ReturnValue[i].LeadStatus.Tag = CompanyList[i].LeadStatus.Tag;
                // Department is a standard 15-property text block.
                ReturnValue[i].Department.MustBeUserOrGroupKey = CompanyList[i].Department.MustBeUserOrGroupKey;
                ReturnValue[i].Department.MustBeUserKey = CompanyList[i].Department.MustBeUserKey;
                ReturnValue[i].Department.MaximumCharacters = CompanyList[i].Department.MaximumCharacters;
                ReturnValue[i].Department.MinimumCharacters = CompanyList[i].Department.MinimumCharacters;
                ReturnValue[i].Department.Value = CompanyList[i].Department.Value;
                ReturnValue[i].Department.Key = CompanyList[i].Department.Key;
                ReturnValue[i].Department.OptionListDefined = CompanyList[i].Department.OptionListDefined;
                ReturnValue[i].Department.OptionListExclusive = CompanyList[i].Department.OptionListExclusive;
                ReturnValue[i].Department.Mandatory = CompanyList[i].Department.Mandatory;
                ReturnValue[i].Department.OptionListId = CompanyList[i].Department.OptionListId;
                ReturnValue[i].Department.ResourceId = CompanyList[i].Department.ResourceId;
                ReturnValue[i].Department.Modifiable = CompanyList[i].Department.Modifiable;
                ReturnValue[i].Department.FieldLabel = CompanyList[i].Department.FieldLabel;
                ReturnValue[i].Department.FieldName = CompanyList[i].Department.FieldName;
                ReturnValue[i].Department.Tag = CompanyList[i].Department.Tag;
                // Division is the last top-level text block before the nested address.
                ReturnValue[i].Division.MustBeUserOrGroupKey = CompanyList[i].Division.MustBeUserOrGroupKey;
                ReturnValue[i].Division.MustBeUserKey = CompanyList[i].Division.MustBeUserKey;
                ReturnValue[i].Division.MaximumCharacters = CompanyList[i].Division.MaximumCharacters;
                ReturnValue[i].Division.MinimumCharacters = CompanyList[i].Division.MinimumCharacters;
                ReturnValue[i].Division.Value = CompanyList[i].Division.Value;
                ReturnValue[i].Division.Key = CompanyList[i].Division.Key;
                ReturnValue[i].Division.OptionListDefined = CompanyList[i].Division.OptionListDefined;
                ReturnValue[i].Division.OptionListExclusive = CompanyList[i].Division.OptionListExclusive;
                ReturnValue[i].Division.Mandatory = CompanyList[i].Division.Mandatory;
                ReturnValue[i].Division.OptionListId = CompanyList[i].Division.OptionListId;
                ReturnValue[i].Division.ResourceId = CompanyList[i].Division.ResourceId;
                ReturnValue[i].Division.Modifiable = CompanyList[i].Division.Modifiable;
                ReturnValue[i].Division.FieldLabel = CompanyList[i].Division.FieldLabel;
                ReturnValue[i].Division.FieldName = CompanyList[i].Division.FieldName;
                ReturnValue[i].Division.Tag = CompanyList[i].Division.Tag;
                // CurrentAddress is copied one level deeper. Seven text-style members, each with
                // the usual 15 properties, are written into the address object that the new
                // Company already holds, and the address's own Key follows them. The address
                // object itself is never replaced, so it must exist on both the new item and the
                // source item.
                ReturnValue[i].CurrentAddress.Description.MustBeUserOrGroupKey = CompanyList[i].CurrentAddress.Description.MustBeUserOrGroupKey;
                ReturnValue[i].CurrentAddress.Description.MustBeUserKey = CompanyList[i].CurrentAddress.Description.MustBeUserKey;
                ReturnValue[i].CurrentAddress.Description.MaximumCharacters = CompanyList[i].CurrentAddress.Description.MaximumCharacters;
                ReturnValue[i].CurrentAddress.Description.MinimumCharacters = CompanyList[i].CurrentAddress.Description.MinimumCharacters;
                ReturnValue[i].CurrentAddress.Description.Value = CompanyList[i].CurrentAddress.Description.Value;
                ReturnValue[i].CurrentAddress.Description.Key = CompanyList[i].CurrentAddress.Description.Key;
                ReturnValue[i].CurrentAddress.Description.OptionListDefined = CompanyList[i].CurrentAddress.Description.OptionListDefined;
                ReturnValue[i].CurrentAddress.Description.OptionListExclusive = CompanyList[i].CurrentAddress.Description.OptionListExclusive;
                ReturnValue[i].CurrentAddress.Description.Mandatory = CompanyList[i].CurrentAddress.Description.Mandatory;
                ReturnValue[i].CurrentAddress.Description.OptionListId = CompanyList[i].CurrentAddress.Description.OptionListId;
                ReturnValue[i].CurrentAddress.Description.ResourceId = CompanyList[i].CurrentAddress.Description.ResourceId;
                ReturnValue[i].CurrentAddress.Description.Modifiable = CompanyList[i].CurrentAddress.Description.Modifiable;
                ReturnValue[i].CurrentAddress.Description.FieldLabel = CompanyList[i].CurrentAddress.Description.FieldLabel;
                ReturnValue[i].CurrentAddress.Description.FieldName = CompanyList[i].CurrentAddress.Description.FieldName;
                ReturnValue[i].CurrentAddress.Description.Tag = CompanyList[i].CurrentAddress.Description.Tag;
                // AddressLine1 is the second address member, chained through CurrentAddress on
                // both sides of each line.
                ReturnValue[i].CurrentAddress.AddressLine1.MustBeUserOrGroupKey = CompanyList[i].CurrentAddress.AddressLine1.MustBeUserOrGroupKey;
                ReturnValue[i].CurrentAddress.AddressLine1.MustBeUserKey = CompanyList[i].CurrentAddress.AddressLine1.MustBeUserKey;
                ReturnValue[i].CurrentAddress.AddressLine1.MaximumCharacters = CompanyList[i].CurrentAddress.AddressLine1.MaximumCharacters;
                ReturnValue[i].CurrentAddress.AddressLine1.MinimumCharacters = CompanyList[i].CurrentAddress.AddressLine1.MinimumCharacters;
                ReturnValue[i].CurrentAddress.AddressLine1.Value = CompanyList[i].CurrentAddress.AddressLine1.Value;
                ReturnValue[i].CurrentAddress.AddressLine1.Key = CompanyList[i].CurrentAddress.AddressLine1.Key;
                ReturnValue[i].CurrentAddress.AddressLine1.OptionListDefined = CompanyList[i].CurrentAddress.AddressLine1.OptionListDefined;
                ReturnValue[i].CurrentAddress.AddressLine1.OptionListExclusive = CompanyList[i].CurrentAddress.AddressLine1.OptionListExclusive;
                ReturnValue[i].CurrentAddress.AddressLine1.Mandatory = CompanyList[i].CurrentAddress.AddressLine1.Mandatory;
                ReturnValue[i].CurrentAddress.AddressLine1.OptionListId = CompanyList[i].CurrentAddress.AddressLine1.OptionListId;
                ReturnValue[i].CurrentAddress.AddressLine1.ResourceId = CompanyList[i].CurrentAddress.AddressLine1.ResourceId;
                ReturnValue[i].CurrentAddress.AddressLine1.Modifiable = CompanyList[i].CurrentAddress.AddressLine1.Modifiable;
                ReturnValue[i].CurrentAddress.AddressLine1.FieldLabel = CompanyList[i].CurrentAddress.AddressLine1.FieldLabel;
                ReturnValue[i].CurrentAddress.AddressLine1.FieldName = CompanyList[i].CurrentAddress.AddressLine1.FieldName;
                ReturnValue[i].CurrentAddress.AddressLine1.Tag = CompanyList[i].CurrentAddress.AddressLine1.Tag;
                // AddressLine2 repeats AddressLine1's layout line for line.
                ReturnValue[i].CurrentAddress.AddressLine2.MustBeUserOrGroupKey = CompanyList[i].CurrentAddress.AddressLine2.MustBeUserOrGroupKey;
                ReturnValue[i].CurrentAddress.AddressLine2.MustBeUserKey = CompanyList[i].CurrentAddress.AddressLine2.MustBeUserKey;
                ReturnValue[i].CurrentAddress.AddressLine2.MaximumCharacters = CompanyList[i].CurrentAddress.AddressLine2.MaximumCharacters;
                ReturnValue[i].CurrentAddress.AddressLine2.MinimumCharacters = CompanyList[i].CurrentAddress.AddressLine2.MinimumCharacters;
                ReturnValue[i].CurrentAddress.AddressLine2.Value = CompanyList[i].CurrentAddress.AddressLine2.Value;
                ReturnValue[i].CurrentAddress.AddressLine2.Key = CompanyList[i].CurrentAddress.AddressLine2.Key;
                ReturnValue[i].CurrentAddress.AddressLine2.OptionListDefined = CompanyList[i].CurrentAddress.AddressLine2.OptionListDefined;
                ReturnValue[i].CurrentAddress.AddressLine2.OptionListExclusive = CompanyList[i].CurrentAddress.AddressLine2.OptionListExclusive;
                ReturnValue[i].CurrentAddress.AddressLine2.Mandatory = CompanyList[i].CurrentAddress.AddressLine2.Mandatory;
                ReturnValue[i].CurrentAddress.AddressLine2.OptionListId = CompanyList[i].CurrentAddress.AddressLine2.OptionListId;
                ReturnValue[i].CurrentAddress.AddressLine2.ResourceId = CompanyList[i].CurrentAddress.AddressLine2.ResourceId;
                ReturnValue[i].CurrentAddress.AddressLine2.Modifiable = CompanyList[i].CurrentAddress.AddressLine2.Modifiable;
                ReturnValue[i].CurrentAddress.AddressLine2.FieldLabel = CompanyList[i].CurrentAddress.AddressLine2.FieldLabel;
                ReturnValue[i].CurrentAddress.AddressLine2.FieldName = CompanyList[i].CurrentAddress.AddressLine2.FieldName;
                ReturnValue[i].CurrentAddress.AddressLine2.Tag = CompanyList[i].CurrentAddress.AddressLine2.Tag;
                // City is the fourth address member and uses the full text layout.
                ReturnValue[i].CurrentAddress.City.MustBeUserOrGroupKey = CompanyList[i].CurrentAddress.City.MustBeUserOrGroupKey;
                ReturnValue[i].CurrentAddress.City.MustBeUserKey = CompanyList[i].CurrentAddress.City.MustBeUserKey;
                ReturnValue[i].CurrentAddress.City.MaximumCharacters = CompanyList[i].CurrentAddress.City.MaximumCharacters;
                ReturnValue[i].CurrentAddress.City.MinimumCharacters = CompanyList[i].CurrentAddress.City.MinimumCharacters;
                ReturnValue[i].CurrentAddress.City.Value = CompanyList[i].CurrentAddress.City.Value;
                ReturnValue[i].CurrentAddress.City.Key = CompanyList[i].CurrentAddress.City.Key;
                ReturnValue[i].CurrentAddress.City.OptionListDefined = CompanyList[i].CurrentAddress.City.OptionListDefined;
                ReturnValue[i].CurrentAddress.City.OptionListExclusive = CompanyList[i].CurrentAddress.City.OptionListExclusive;
                ReturnValue[i].CurrentAddress.City.Mandatory = CompanyList[i].CurrentAddress.City.Mandatory;
                ReturnValue[i].CurrentAddress.City.OptionListId = CompanyList[i].CurrentAddress.City.OptionListId;
                ReturnValue[i].CurrentAddress.City.ResourceId = CompanyList[i].CurrentAddress.City.ResourceId;
                ReturnValue[i].CurrentAddress.City.Modifiable = CompanyList[i].CurrentAddress.City.Modifiable;
                ReturnValue[i].CurrentAddress.City.FieldLabel = CompanyList[i].CurrentAddress.City.FieldLabel;
                ReturnValue[i].CurrentAddress.City.FieldName = CompanyList[i].CurrentAddress.City.FieldName;
                ReturnValue[i].CurrentAddress.City.Tag = CompanyList[i].CurrentAddress.City.Tag;
                // StateProvince is copied the same way, with all 15 properties.
                ReturnValue[i].CurrentAddress.StateProvince.MustBeUserOrGroupKey = CompanyList[i].CurrentAddress.StateProvince.MustBeUserOrGroupKey;
                ReturnValue[i].CurrentAddress.StateProvince.MustBeUserKey = CompanyList[i].CurrentAddress.StateProvince.MustBeUserKey;
                ReturnValue[i].CurrentAddress.StateProvince.MaximumCharacters = CompanyList[i].CurrentAddress.StateProvince.MaximumCharacters;
                ReturnValue[i].CurrentAddress.StateProvince.MinimumCharacters = CompanyList[i].CurrentAddress.StateProvince.MinimumCharacters;
                ReturnValue[i].CurrentAddress.StateProvince.Value = CompanyList[i].CurrentAddress.StateProvince.Value;
                ReturnValue[i].CurrentAddress.StateProvince.Key = CompanyList[i].CurrentAddress.StateProvince.Key;
                ReturnValue[i].CurrentAddress.StateProvince.OptionListDefined = CompanyList[i].CurrentAddress.StateProvince.OptionListDefined;
                ReturnValue[i].CurrentAddress.StateProvince.OptionListExclusive = CompanyList[i].CurrentAddress.StateProvince.OptionListExclusive;
                ReturnValue[i].CurrentAddress.StateProvince.Mandatory = CompanyList[i].CurrentAddress.StateProvince.Mandatory;
                ReturnValue[i].CurrentAddress.StateProvince.OptionListId = CompanyList[i].CurrentAddress.StateProvince.OptionListId;
                ReturnValue[i].CurrentAddress.StateProvince.ResourceId = CompanyList[i].CurrentAddress.StateProvince.ResourceId;
                ReturnValue[i].CurrentAddress.StateProvince.Modifiable = CompanyList[i].CurrentAddress.StateProvince.Modifiable;
                ReturnValue[i].CurrentAddress.StateProvince.FieldLabel = CompanyList[i].CurrentAddress.StateProvince.FieldLabel;
                ReturnValue[i].CurrentAddress.StateProvince.FieldName = CompanyList[i].CurrentAddress.StateProvince.FieldName;
                ReturnValue[i].CurrentAddress.StateProvince.Tag = CompanyList[i].CurrentAddress.StateProvince.Tag;
                // ZipCode is the sixth address member and a text-style block like the rest.
                ReturnValue[i].CurrentAddress.ZipCode.MustBeUserOrGroupKey = CompanyList[i].CurrentAddress.ZipCode.MustBeUserOrGroupKey;
                ReturnValue[i].CurrentAddress.ZipCode.MustBeUserKey = CompanyList[i].CurrentAddress.ZipCode.MustBeUserKey;
                ReturnValue[i].CurrentAddress.ZipCode.MaximumCharacters = CompanyList[i].CurrentAddress.ZipCode.MaximumCharacters;
                ReturnValue[i].CurrentAddress.ZipCode.MinimumCharacters = CompanyList[i].CurrentAddress.ZipCode.MinimumCharacters;
                ReturnValue[i].CurrentAddress.ZipCode.Value = CompanyList[i].CurrentAddress.ZipCode.Value;
                ReturnValue[i].CurrentAddress.ZipCode.Key = CompanyList[i].CurrentAddress.ZipCode.Key;
                ReturnValue[i].CurrentAddress.ZipCode.OptionListDefined = CompanyList[i].CurrentAddress.ZipCode.OptionListDefined;
                ReturnValue[i].CurrentAddress.ZipCode.OptionListExclusive = CompanyList[i].CurrentAddress.ZipCode.OptionListExclusive;
                ReturnValue[i].CurrentAddress.ZipCode.Mandatory = CompanyList[i].CurrentAddress.ZipCode.Mandatory;
                ReturnValue[i].CurrentAddress.ZipCode.OptionListId = CompanyList[i].CurrentAddress.ZipCode.OptionListId;
                ReturnValue[i].CurrentAddress.ZipCode.ResourceId = CompanyList[i].CurrentAddress.ZipCode.ResourceId;
                ReturnValue[i].CurrentAddress.ZipCode.Modifiable = CompanyList[i].CurrentAddress.ZipCode.Modifiable;
                ReturnValue[i].CurrentAddress.ZipCode.FieldLabel = CompanyList[i].CurrentAddress.ZipCode.FieldLabel;
                ReturnValue[i].CurrentAddress.ZipCode.FieldName = CompanyList[i].CurrentAddress.ZipCode.FieldName;
                ReturnValue[i].CurrentAddress.ZipCode.Tag = CompanyList[i].CurrentAddress.ZipCode.Tag;
                // Country is the last of the seven address members.
                ReturnValue[i].CurrentAddress.Country.MustBeUserOrGroupKey = CompanyList[i].CurrentAddress.Country.MustBeUserOrGroupKey;
                ReturnValue[i].CurrentAddress.Country.MustBeUserKey = CompanyList[i].CurrentAddress.Country.MustBeUserKey;
                ReturnValue[i].CurrentAddress.Country.MaximumCharacters = CompanyList[i].CurrentAddress.Country.MaximumCharacters;
                ReturnValue[i].CurrentAddress.Country.MinimumCharacters = CompanyList[i].CurrentAddress.Country.MinimumCharacters;
                ReturnValue[i].CurrentAddress.Country.Value = CompanyList[i].CurrentAddress.Country.Value;
                ReturnValue[i].CurrentAddress.Country.Key = CompanyList[i].CurrentAddress.Country.Key;
                ReturnValue[i].CurrentAddress.Country.OptionListDefined = CompanyList[i].CurrentAddress.Country.OptionListDefined;
                ReturnValue[i].CurrentAddress.Country.OptionListExclusive = CompanyList[i].CurrentAddress.Country.OptionListExclusive;
                ReturnValue[i].CurrentAddress.Country.Mandatory = CompanyList[i].CurrentAddress.Country.Mandatory;
                ReturnValue[i].CurrentAddress.Country.OptionListId = CompanyList[i].CurrentAddress.Country.OptionListId;
                ReturnValue[i].CurrentAddress.Country.ResourceId = CompanyList[i].CurrentAddress.Country.ResourceId;
                ReturnValue[i].CurrentAddress.Country.Modifiable = CompanyList[i].CurrentAddress.Country.Modifiable;
                ReturnValue[i].CurrentAddress.Country.FieldLabel = CompanyList[i].CurrentAddress.Country.FieldLabel;
                ReturnValue[i].CurrentAddress.Country.FieldName = CompanyList[i].CurrentAddress.Country.FieldName;
                ReturnValue[i].CurrentAddress.Country.Tag = CompanyList[i].CurrentAddress.Country.Tag;
                // The address's Key is the only plain value copied directly on CurrentAddress. It
                // is written after all seven member blocks.
                ReturnValue[i].CurrentAddress.Key = CompanyList[i].CurrentAddress.Key;
                // IsPartnerFieldMandatory is a plain member of the item, assigned directly without
                // a nested field object.
                ReturnValue[i].IsPartnerFieldMandatory = CompanyList[i].IsPartnerFieldMandatory;
                // The item's Key is the last of the 597 writes for this index. The next pass of
                // the loop starts again with a fresh Company in the next slot.
                ReturnValue[i].Key = CompanyList[i].Key;
            }
        }
        catch (MxException e)
        {
            // The read or the copy raised an MxException. The result becomes false, and any array
            // already assigned to ReturnValue stays as it is.
            bReturn = false;
            // A new ErrorMessage is created only on this path, so errMsg is non-null exactly when
            // the method returns false.
            errMsg = new ErrorMessage();
            // The exception's ErrorDetail goes to Detail and its ErrorMessage goes to Message. The
            // caller gets both texts unchanged.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // This is the only normal exit: true unless the MxException handler ran. Other exception
        // types leave the method without reaching this line.
        return bReturn;
    }
    #endregion
}
