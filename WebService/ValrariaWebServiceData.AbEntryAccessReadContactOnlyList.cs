/*
 * Exposes a web-service call that searches an address book and sends the matching contacts back to
 * a remote caller as an array of Contact objects. The call gets an AddressBookMaster and opens an
 * AbEntryAccess for the caller's login string. It then turns PopulateFieldLabels off and runs
 * ReadContactOnlyList with the search text and the record limit. Each entry of the resulting
 * ContactList is rebuilt into a fresh Contact by copying its field objects one member at a time,
 * including the nested CurrentAddress parts. An MxException anywhere in that chain becomes an
 * ErrorMessage with a false result. Success returns true and leaves errMsg null.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

    public partial class ValrariaWebServiceData : System.Web.Services.WebService
    {
        /// <summary>
        /// Web-exposed search whose bool result is only a status; the data goes back through the
        /// ref and out parameters, which ASP.NET web services return to the client together with
        /// the bool. ReturnValue is replaced with the copied contacts once the read succeeds, and
        /// errMsg is filled only when an MxException is caught. sLoginString selects the access
        /// object. sSearchString and iMaxRecords go straight to ReadContactOnlyList with no checks
        /// here, so empty, null or non-positive values are handled or rejected by that call alone.
        /// The incoming content of ReturnValue is never read, only overwritten.
        /// </summary>
        [WebMethod]
        public bool AbEntryAccessReadContactOnlyList(string sLoginString, string sSearchString, int iMaxRecords, ref Contact[] ReturnValue, out ErrorMessage errMsg)
        {
            // Starts as success. The only place it turns false is the MxException handler, so a
            // search that finds zero contacts still returns true, with an empty array.
            bool ret = true;
            // An out parameter must be assigned on every path before the method returns. Setting
            // it to null up front covers the success path, and the catch block replaces it. For
            // MxException failures, testing errMsg for null and testing the bool therefore give
            // the same answer.
            errMsg = null;

            // Everything from getting the master object to the last copied member runs inside this
            // block. An MxException thrown by any call or property access below stops the copy at
            // that point and jumps to the handler. Exceptions of other types are not caught here,
            // so they leave the method without a false result or an errMsg being produced.
            try
            {
                // Fetched into a local on each call. The method uses it only to create the access
                // object on the next line, so every contact read afterwards flows from whatever
                // GetAddressBookMaster hands back.
                AddressBookMaster abMaster = GetAddressBookMaster();

                // The login string is passed on unchanged, and any check of it happens inside
                // CreateAbEntryAccess. If that call reports a problem as an MxException, the
                // handler fills errMsg before any contact is read, and ReturnValue still holds the
                // caller's array.
                AbEntryAccess abAccess = abMaster.CreateAbEntryAccess(sLoginString);
                // The flag is set before ReadContactOnlyList so that the read runs with it already
                // false. If this line moved after the read, the read would use whatever value the
                // access object started with. The FieldLabel members copied in the loop are
                // whatever the read produced under this setting.
                abAccess.PopulateFieldLabels = false;

                // The search text and record cap go through as given. The returned list, not
                // iMaxRecords, decides how many Contact objects are built. For example, if the
                // list holds 3 contacts, the array below is 3 long whatever iMaxRecords was, and
                // the loop runs for c = 0, 1 and 2.
                ContactList myContacts = abAccess.ReadContactOnlyList(sSearchString, iMaxRecords);
                // ReturnValue is a ref parameter, so this assignment replaces the caller's array
                // reference itself. It happens only after the read has succeeded, so a failed read
                // leaves the caller's array as it was. A Count of 0 gives a zero-length array; the
                // loop body then never runs and the method returns true.
                ReturnValue = new Contact[myContacts.Count];

                // Index c walks the list and the array in step, so element c of the result comes
                // from element c of the list and the list's order is kept. Count is read again at
                // each test, so the bound is the list's size at that moment.
                for (int c = 0; c < myContacts.Count; c++)
                {
                    // Each element starts as a new Contact and is then filled field by field. The
                    // lines below write into members such as MrMs and CurrentAddress.City without
                    // creating them, so they rely on the Contact constructor to create every one
                    // of those field objects. If one were null, the assignment would throw an
                    // exception that is not an MxException, and the handler would not catch it.
                    ReturnValue[c] = new Contact();

                    //Lets clone them
                    ReturnValue[c].MrMs.MustBeUserOrGroupKey = myContacts[c].MrMs.MustBeUserOrGroupKey;
                    // MrMs, whose first assignment sits on the line above, shows the layout most
                    // fields here share. It has fifteen members: MustBeUserOrGroupKey,
                    // MustBeUserKey, MaximumCharacters and MinimumCharacters come first, then
                    // Value, Key and nine descriptive members ending in Tag. Each line reads one
                    // member of the source contact and writes the same-named member of
                    // ReturnValue[c]. Nothing is converted, trimmed or checked on the way.
                    ReturnValue[c].MrMs.MustBeUserKey = myContacts[c].MrMs.MustBeUserKey;
                    ReturnValue[c].MrMs.MaximumCharacters = myContacts[c].MrMs.MaximumCharacters;
                    ReturnValue[c].MrMs.MinimumCharacters = myContacts[c].MrMs.MinimumCharacters;
                    ReturnValue[c].MrMs.Value = myContacts[c].MrMs.Value;
                    ReturnValue[c].MrMs.Key = myContacts[c].MrMs.Key;
                    ReturnValue[c].MrMs.OptionListDefined = myContacts[c].MrMs.OptionListDefined;
                    ReturnValue[c].MrMs.OptionListExclusive = myContacts[c].MrMs.OptionListExclusive;
                    ReturnValue[c].MrMs.Mandatory = myContacts[c].MrMs.Mandatory;
                    ReturnValue[c].MrMs.OptionListId = myContacts[c].MrMs.OptionListId;
                    ReturnValue[c].MrMs.ResourceId = myContacts[c].MrMs.ResourceId;
                    ReturnValue[c].MrMs.Modifiable = myContacts[c].MrMs.Modifiable;
                    ReturnValue[c].MrMs.FieldLabel = myContacts[c].MrMs.FieldLabel;
                    ReturnValue[c].MrMs.FieldName = myContacts[c].MrMs.FieldName;
                    ReturnValue[c].MrMs.Tag = myContacts[c].MrMs.Tag;
                    // FirstName uses the same fifteen members in the same order as MrMs. Keeping
                    // every block in this order makes a dropped line easy to spot: a field of this
                    // shape should have exactly fifteen assignments, MustBeUserOrGroupKey first
                    // and Tag last.
                    ReturnValue[c].FirstName.MustBeUserOrGroupKey = myContacts[c].FirstName.MustBeUserOrGroupKey;
                    ReturnValue[c].FirstName.MustBeUserKey = myContacts[c].FirstName.MustBeUserKey;
                    ReturnValue[c].FirstName.MaximumCharacters = myContacts[c].FirstName.MaximumCharacters;
                    ReturnValue[c].FirstName.MinimumCharacters = myContacts[c].FirstName.MinimumCharacters;
                    ReturnValue[c].FirstName.Value = myContacts[c].FirstName.Value;
                    ReturnValue[c].FirstName.Key = myContacts[c].FirstName.Key;
                    ReturnValue[c].FirstName.OptionListDefined = myContacts[c].FirstName.OptionListDefined;
                    ReturnValue[c].FirstName.OptionListExclusive = myContacts[c].FirstName.OptionListExclusive;
                    ReturnValue[c].FirstName.Mandatory = myContacts[c].FirstName.Mandatory;
                    ReturnValue[c].FirstName.OptionListId = myContacts[c].FirstName.OptionListId;
                    ReturnValue[c].FirstName.ResourceId = myContacts[c].FirstName.ResourceId;
                    ReturnValue[c].FirstName.Modifiable = myContacts[c].FirstName.Modifiable;
                    ReturnValue[c].FirstName.FieldLabel = myContacts[c].FirstName.FieldLabel;
                    ReturnValue[c].FirstName.FieldName = myContacts[c].FirstName.FieldName;
                    ReturnValue[c].FirstName.Tag = myContacts[c].FirstName.Tag;
                    // The minimum and maximum character counts travel in the same block as the
                    // Value. A client receiving MiddleName therefore gets both the text and the
                    // limits the source field object held.
                    ReturnValue[c].MiddleName.MustBeUserOrGroupKey = myContacts[c].MiddleName.MustBeUserOrGroupKey;
                    ReturnValue[c].MiddleName.MustBeUserKey = myContacts[c].MiddleName.MustBeUserKey;
                    ReturnValue[c].MiddleName.MaximumCharacters = myContacts[c].MiddleName.MaximumCharacters;
                    ReturnValue[c].MiddleName.MinimumCharacters = myContacts[c].MiddleName.MinimumCharacters;
                    ReturnValue[c].MiddleName.Value = myContacts[c].MiddleName.Value;
                    ReturnValue[c].MiddleName.Key = myContacts[c].MiddleName.Key;
                    ReturnValue[c].MiddleName.OptionListDefined = myContacts[c].MiddleName.OptionListDefined;
                    ReturnValue[c].MiddleName.OptionListExclusive = myContacts[c].MiddleName.OptionListExclusive;
                    ReturnValue[c].MiddleName.Mandatory = myContacts[c].MiddleName.Mandatory;
                    ReturnValue[c].MiddleName.OptionListId = myContacts[c].MiddleName.OptionListId;
                    ReturnValue[c].MiddleName.ResourceId = myContacts[c].MiddleName.ResourceId;
                    ReturnValue[c].MiddleName.Modifiable = myContacts[c].MiddleName.Modifiable;
                    ReturnValue[c].MiddleName.FieldLabel = myContacts[c].MiddleName.FieldLabel;
                    ReturnValue[c].MiddleName.FieldName = myContacts[c].MiddleName.FieldName;
                    ReturnValue[c].MiddleName.Tag = myContacts[c].MiddleName.Tag;
                    // The copy runs one member at a time. Suppose a getter on the source LastName
                    // threw an MxException here. The fields above would already be set on
                    // ReturnValue[c], while this one and all later fields would keep the values
                    // new Contact() gave them.
                    ReturnValue[c].LastName.MustBeUserOrGroupKey = myContacts[c].LastName.MustBeUserOrGroupKey;
                    ReturnValue[c].LastName.MustBeUserKey = myContacts[c].LastName.MustBeUserKey;
                    ReturnValue[c].LastName.MaximumCharacters = myContacts[c].LastName.MaximumCharacters;
                    ReturnValue[c].LastName.MinimumCharacters = myContacts[c].LastName.MinimumCharacters;
                    ReturnValue[c].LastName.Value = myContacts[c].LastName.Value;
                    ReturnValue[c].LastName.Key = myContacts[c].LastName.Key;
                    ReturnValue[c].LastName.OptionListDefined = myContacts[c].LastName.OptionListDefined;
                    ReturnValue[c].LastName.OptionListExclusive = myContacts[c].LastName.OptionListExclusive;
                    ReturnValue[c].LastName.Mandatory = myContacts[c].LastName.Mandatory;
                    ReturnValue[c].LastName.OptionListId = myContacts[c].LastName.OptionListId;
                    ReturnValue[c].LastName.ResourceId = myContacts[c].LastName.ResourceId;
                    ReturnValue[c].LastName.Modifiable = myContacts[c].LastName.Modifiable;
                    ReturnValue[c].LastName.FieldLabel = myContacts[c].LastName.FieldLabel;
                    ReturnValue[c].LastName.FieldName = myContacts[c].LastName.FieldName;
                    ReturnValue[c].LastName.Tag = myContacts[c].LastName.Tag;
                    // Position uses the same fifteen members. Mandatory and Modifiable are passed
                    // on as read, so the client sees the same required and editable flags the
                    // access layer reported; neither flag is recomputed here.
                    ReturnValue[c].Position.MustBeUserOrGroupKey = myContacts[c].Position.MustBeUserOrGroupKey;
                    ReturnValue[c].Position.MustBeUserKey = myContacts[c].Position.MustBeUserKey;
                    ReturnValue[c].Position.MaximumCharacters = myContacts[c].Position.MaximumCharacters;
                    ReturnValue[c].Position.MinimumCharacters = myContacts[c].Position.MinimumCharacters;
                    ReturnValue[c].Position.Value = myContacts[c].Position.Value;
                    ReturnValue[c].Position.Key = myContacts[c].Position.Key;
                    ReturnValue[c].Position.OptionListDefined = myContacts[c].Position.OptionListDefined;
                    ReturnValue[c].Position.OptionListExclusive = myContacts[c].Position.OptionListExclusive;
                    ReturnValue[c].Position.Mandatory = myContacts[c].Position.Mandatory;
                    ReturnValue[c].Position.OptionListId = myContacts[c].Position.OptionListId;
                    ReturnValue[c].Position.ResourceId = myContacts[c].Position.ResourceId;
                    ReturnValue[c].Position.Modifiable = myContacts[c].Position.Modifiable;
                    ReturnValue[c].Position.FieldLabel = myContacts[c].Position.FieldLabel;
                    ReturnValue[c].Position.FieldName = myContacts[c].Position.FieldName;
                    ReturnValue[c].Position.Tag = myContacts[c].Position.Tag;
                    // Salutation follows the common layout. Every field block copies
                    // OptionListDefined, OptionListExclusive and OptionListId as a set of three,
                    // so a client that pairs a field with its option list gets the id together
                    // with both flags.
                    ReturnValue[c].Salutation.MustBeUserOrGroupKey = myContacts[c].Salutation.MustBeUserOrGroupKey;
                    ReturnValue[c].Salutation.MustBeUserKey = myContacts[c].Salutation.MustBeUserKey;
                    ReturnValue[c].Salutation.MaximumCharacters = myContacts[c].Salutation.MaximumCharacters;
                    ReturnValue[c].Salutation.MinimumCharacters = myContacts[c].Salutation.MinimumCharacters;
                    ReturnValue[c].Salutation.Value = myContacts[c].Salutation.Value;
                    ReturnValue[c].Salutation.Key = myContacts[c].Salutation.Key;
                    ReturnValue[c].Salutation.OptionListDefined = myContacts[c].Salutation.OptionListDefined;
                    ReturnValue[c].Salutation.OptionListExclusive = myContacts[c].Salutation.OptionListExclusive;
                    ReturnValue[c].Salutation.Mandatory = myContacts[c].Salutation.Mandatory;
                    ReturnValue[c].Salutation.OptionListId = myContacts[c].Salutation.OptionListId;
                    ReturnValue[c].Salutation.ResourceId = myContacts[c].Salutation.ResourceId;
                    ReturnValue[c].Salutation.Modifiable = myContacts[c].Salutation.Modifiable;
                    ReturnValue[c].Salutation.FieldLabel = myContacts[c].Salutation.FieldLabel;
                    ReturnValue[c].Salutation.FieldName = myContacts[c].Salutation.FieldName;
                    ReturnValue[c].Salutation.Tag = myContacts[c].Salutation.Tag;
                    // CompanyName keeps the common layout. It is a separate field from the
                    // UseCompanyName flag further down; the two are copied independently, with no
                    // check between them.
                    ReturnValue[c].CompanyName.MustBeUserOrGroupKey = myContacts[c].CompanyName.MustBeUserOrGroupKey;
                    ReturnValue[c].CompanyName.MustBeUserKey = myContacts[c].CompanyName.MustBeUserKey;
                    ReturnValue[c].CompanyName.MaximumCharacters = myContacts[c].CompanyName.MaximumCharacters;
                    ReturnValue[c].CompanyName.MinimumCharacters = myContacts[c].CompanyName.MinimumCharacters;
                    ReturnValue[c].CompanyName.Value = myContacts[c].CompanyName.Value;
                    ReturnValue[c].CompanyName.Key = myContacts[c].CompanyName.Key;
                    ReturnValue[c].CompanyName.OptionListDefined = myContacts[c].CompanyName.OptionListDefined;
                    ReturnValue[c].CompanyName.OptionListExclusive = myContacts[c].CompanyName.OptionListExclusive;
                    ReturnValue[c].CompanyName.Mandatory = myContacts[c].CompanyName.Mandatory;
                    ReturnValue[c].CompanyName.OptionListId = myContacts[c].CompanyName.OptionListId;
                    ReturnValue[c].CompanyName.ResourceId = myContacts[c].CompanyName.ResourceId;
                    ReturnValue[c].CompanyName.Modifiable = myContacts[c].CompanyName.Modifiable;
                    ReturnValue[c].CompanyName.FieldLabel = myContacts[c].CompanyName.FieldLabel;
                    ReturnValue[c].CompanyName.FieldName = myContacts[c].CompanyName.FieldName;
                    ReturnValue[c].CompanyName.Tag = myContacts[c].CompanyName.Tag;
                    // Parent and the ParentKey block below are two distinct fields, each with its
                    // own fifteen members including its own Key. The method copies both and
                    // derives neither from the other.
                    ReturnValue[c].Parent.MustBeUserOrGroupKey = myContacts[c].Parent.MustBeUserOrGroupKey;
                    ReturnValue[c].Parent.MustBeUserKey = myContacts[c].Parent.MustBeUserKey;
                    ReturnValue[c].Parent.MaximumCharacters = myContacts[c].Parent.MaximumCharacters;
                    ReturnValue[c].Parent.MinimumCharacters = myContacts[c].Parent.MinimumCharacters;
                    ReturnValue[c].Parent.Value = myContacts[c].Parent.Value;
                    ReturnValue[c].Parent.Key = myContacts[c].Parent.Key;
                    ReturnValue[c].Parent.OptionListDefined = myContacts[c].Parent.OptionListDefined;
                    ReturnValue[c].Parent.OptionListExclusive = myContacts[c].Parent.OptionListExclusive;
                    ReturnValue[c].Parent.Mandatory = myContacts[c].Parent.Mandatory;
                    ReturnValue[c].Parent.OptionListId = myContacts[c].Parent.OptionListId;
                    ReturnValue[c].Parent.ResourceId = myContacts[c].Parent.ResourceId;
                    ReturnValue[c].Parent.Modifiable = myContacts[c].Parent.Modifiable;
                    ReturnValue[c].Parent.FieldLabel = myContacts[c].Parent.FieldLabel;
                    ReturnValue[c].Parent.FieldName = myContacts[c].Parent.FieldName;
                    ReturnValue[c].Parent.Tag = myContacts[c].Parent.Tag;
                    // ParentKey.Key and ParentKey.Value are different members of this field
                    // object, the Key member and the content, and each is carried across as read.
                    // Nothing here looks up a parent from either of them.
                    ReturnValue[c].ParentKey.MustBeUserOrGroupKey = myContacts[c].ParentKey.MustBeUserOrGroupKey;
                    ReturnValue[c].ParentKey.MustBeUserKey = myContacts[c].ParentKey.MustBeUserKey;
                    ReturnValue[c].ParentKey.MaximumCharacters = myContacts[c].ParentKey.MaximumCharacters;
                    ReturnValue[c].ParentKey.MinimumCharacters = myContacts[c].ParentKey.MinimumCharacters;
                    ReturnValue[c].ParentKey.Value = myContacts[c].ParentKey.Value;
                    ReturnValue[c].ParentKey.Key = myContacts[c].ParentKey.Key;
                    ReturnValue[c].ParentKey.OptionListDefined = myContacts[c].ParentKey.OptionListDefined;
                    ReturnValue[c].ParentKey.OptionListExclusive = myContacts[c].ParentKey.OptionListExclusive;
                    ReturnValue[c].ParentKey.Mandatory = myContacts[c].ParentKey.Mandatory;
                    ReturnValue[c].ParentKey.OptionListId = myContacts[c].ParentKey.OptionListId;
                    ReturnValue[c].ParentKey.ResourceId = myContacts[c].ParentKey.ResourceId;
                    ReturnValue[c].ParentKey.Modifiable = myContacts[c].ParentKey.Modifiable;
                    ReturnValue[c].ParentKey.FieldLabel = myContacts[c].ParentKey.FieldLabel;
                    ReturnValue[c].ParentKey.FieldName = myContacts[c].ParentKey.FieldName;
                    ReturnValue[c].ParentKey.Tag = myContacts[c].ParentKey.Tag;
                    // ReportsTo also carries MustBeUserOrGroupKey and MustBeUserKey from the
                    // source. These two members are moved across for every field with the common
                    // layout, so the returned object holds whatever they held on the source, set
                    // or not.
                    ReturnValue[c].ReportsTo.MustBeUserOrGroupKey = myContacts[c].ReportsTo.MustBeUserOrGroupKey;
                    ReturnValue[c].ReportsTo.MustBeUserKey = myContacts[c].ReportsTo.MustBeUserKey;
                    ReturnValue[c].ReportsTo.MaximumCharacters = myContacts[c].ReportsTo.MaximumCharacters;
                    ReturnValue[c].ReportsTo.MinimumCharacters = myContacts[c].ReportsTo.MinimumCharacters;
                    ReturnValue[c].ReportsTo.Value = myContacts[c].ReportsTo.Value;
                    ReturnValue[c].ReportsTo.Key = myContacts[c].ReportsTo.Key;
                    ReturnValue[c].ReportsTo.OptionListDefined = myContacts[c].ReportsTo.OptionListDefined;
                    ReturnValue[c].ReportsTo.OptionListExclusive = myContacts[c].ReportsTo.OptionListExclusive;
                    ReturnValue[c].ReportsTo.Mandatory = myContacts[c].ReportsTo.Mandatory;
                    ReturnValue[c].ReportsTo.OptionListId = myContacts[c].ReportsTo.OptionListId;
                    ReturnValue[c].ReportsTo.ResourceId = myContacts[c].ReportsTo.ResourceId;
                    ReturnValue[c].ReportsTo.Modifiable = myContacts[c].ReportsTo.Modifiable;
                    ReturnValue[c].ReportsTo.FieldLabel = myContacts[c].ReportsTo.FieldLabel;
                    ReturnValue[c].ReportsTo.FieldName = myContacts[c].ReportsTo.FieldName;
                    ReturnValue[c].ReportsTo.Tag = myContacts[c].ReportsTo.Tag;
                    // ReceivesMail has eleven members instead of fifteen. It has no
                    // MustBeUserOrGroupKey, MustBeUserKey or character limits, so the block starts
                    // directly at Value. Adding those four lines would not compile unless the
                    // field's type defines them, which is why this block is shorter than its
                    // neighbours.
                    ReturnValue[c].ReceivesMail.Value = myContacts[c].ReceivesMail.Value;
                    ReturnValue[c].ReceivesMail.Key = myContacts[c].ReceivesMail.Key;
                    ReturnValue[c].ReceivesMail.OptionListDefined = myContacts[c].ReceivesMail.OptionListDefined;
                    ReturnValue[c].ReceivesMail.OptionListExclusive = myContacts[c].ReceivesMail.OptionListExclusive;
                    ReturnValue[c].ReceivesMail.Mandatory = myContacts[c].ReceivesMail.Mandatory;
                    ReturnValue[c].ReceivesMail.OptionListId = myContacts[c].ReceivesMail.OptionListId;
                    ReturnValue[c].ReceivesMail.ResourceId = myContacts[c].ReceivesMail.ResourceId;
                    ReturnValue[c].ReceivesMail.Modifiable = myContacts[c].ReceivesMail.Modifiable;
                    ReturnValue[c].ReceivesMail.FieldLabel = myContacts[c].ReceivesMail.FieldLabel;
                    ReturnValue[c].ReceivesMail.FieldName = myContacts[c].ReceivesMail.FieldName;
                    ReturnValue[c].ReceivesMail.Tag = myContacts[c].ReceivesMail.Tag;
                    // UseCompanyName has the same eleven-member layout as ReceivesMail: Value, Key
                    // and the nine shared descriptive members, with no character limits.
                    ReturnValue[c].UseCompanyName.Value = myContacts[c].UseCompanyName.Value;
                    ReturnValue[c].UseCompanyName.Key = myContacts[c].UseCompanyName.Key;
                    ReturnValue[c].UseCompanyName.OptionListDefined = myContacts[c].UseCompanyName.OptionListDefined;
                    ReturnValue[c].UseCompanyName.OptionListExclusive = myContacts[c].UseCompanyName.OptionListExclusive;
                    ReturnValue[c].UseCompanyName.Mandatory = myContacts[c].UseCompanyName.Mandatory;
                    ReturnValue[c].UseCompanyName.OptionListId = myContacts[c].UseCompanyName.OptionListId;
                    ReturnValue[c].UseCompanyName.ResourceId = myContacts[c].UseCompanyName.ResourceId;
                    ReturnValue[c].UseCompanyName.Modifiable = myContacts[c].UseCompanyName.Modifiable;
                    ReturnValue[c].UseCompanyName.FieldLabel = myContacts[c].UseCompanyName.FieldLabel;
                    ReturnValue[c].UseCompanyName.FieldName = myContacts[c].UseCompanyName.FieldName;
                    ReturnValue[c].UseCompanyName.Tag = myContacts[c].UseCompanyName.Tag;
                    // FullName is copied from the source's own FullName member. It is not built
                    // here from FirstName, MiddleName and LastName, so its Value is exactly what
                    // the source object held, even if it differs from those parts.
                    ReturnValue[c].FullName.MustBeUserOrGroupKey = myContacts[c].FullName.MustBeUserOrGroupKey;
                    ReturnValue[c].FullName.MustBeUserKey = myContacts[c].FullName.MustBeUserKey;
                    ReturnValue[c].FullName.MaximumCharacters = myContacts[c].FullName.MaximumCharacters;
                    ReturnValue[c].FullName.MinimumCharacters = myContacts[c].FullName.MinimumCharacters;
                    ReturnValue[c].FullName.Value = myContacts[c].FullName.Value;
                    ReturnValue[c].FullName.Key = myContacts[c].FullName.Key;
                    ReturnValue[c].FullName.OptionListDefined = myContacts[c].FullName.OptionListDefined;
                    ReturnValue[c].FullName.OptionListExclusive = myContacts[c].FullName.OptionListExclusive;
                    ReturnValue[c].FullName.Mandatory = myContacts[c].FullName.Mandatory;
                    ReturnValue[c].FullName.OptionListId = myContacts[c].FullName.OptionListId;
                    ReturnValue[c].FullName.ResourceId = myContacts[c].FullName.ResourceId;
                    ReturnValue[c].FullName.Modifiable = myContacts[c].FullName.Modifiable;
                    ReturnValue[c].FullName.FieldLabel = myContacts[c].FullName.FieldLabel;
                    ReturnValue[c].FullName.FieldName = myContacts[c].FullName.FieldName;
                    ReturnValue[c].FullName.Tag = myContacts[c].FullName.Tag;
                    // ClientId goes back to the fifteen-member layout with character limits,
                    // copied in the same order as the name fields.
                    ReturnValue[c].ClientId.MustBeUserOrGroupKey = myContacts[c].ClientId.MustBeUserOrGroupKey;
                    ReturnValue[c].ClientId.MustBeUserKey = myContacts[c].ClientId.MustBeUserKey;
                    ReturnValue[c].ClientId.MaximumCharacters = myContacts[c].ClientId.MaximumCharacters;
                    ReturnValue[c].ClientId.MinimumCharacters = myContacts[c].ClientId.MinimumCharacters;
                    ReturnValue[c].ClientId.Value = myContacts[c].ClientId.Value;
                    ReturnValue[c].ClientId.Key = myContacts[c].ClientId.Key;
                    ReturnValue[c].ClientId.OptionListDefined = myContacts[c].ClientId.OptionListDefined;
                    ReturnValue[c].ClientId.OptionListExclusive = myContacts[c].ClientId.OptionListExclusive;
                    ReturnValue[c].ClientId.Mandatory = myContacts[c].ClientId.Mandatory;
                    ReturnValue[c].ClientId.OptionListId = myContacts[c].ClientId.OptionListId;
                    ReturnValue[c].ClientId.ResourceId = myContacts[c].ClientId.ResourceId;
                    ReturnValue[c].ClientId.Modifiable = myContacts[c].ClientId.Modifiable;
                    ReturnValue[c].ClientId.FieldLabel = myContacts[c].ClientId.FieldLabel;
                    ReturnValue[c].ClientId.FieldName = myContacts[c].ClientId.FieldName;
                    ReturnValue[c].ClientId.Tag = myContacts[c].ClientId.Tag;
                    // ContactNumber uses a third layout of thirteen members. A MaximumValue and
                    // MinimumValue range takes the place of the character limits and the two
                    // key-restriction members. The range is copied, not applied: nothing here
                    // compares them, so a Value outside MinimumValue to MaximumValue is passed on
                    // unchanged.
                    ReturnValue[c].ContactNumber.Value = myContacts[c].ContactNumber.Value;
                    ReturnValue[c].ContactNumber.MaximumValue = myContacts[c].ContactNumber.MaximumValue;
                    ReturnValue[c].ContactNumber.MinimumValue = myContacts[c].ContactNumber.MinimumValue;
                    ReturnValue[c].ContactNumber.Key = myContacts[c].ContactNumber.Key;
                    ReturnValue[c].ContactNumber.OptionListDefined = myContacts[c].ContactNumber.OptionListDefined;
                    ReturnValue[c].ContactNumber.OptionListExclusive = myContacts[c].ContactNumber.OptionListExclusive;
                    ReturnValue[c].ContactNumber.Mandatory = myContacts[c].ContactNumber.Mandatory;
                    ReturnValue[c].ContactNumber.OptionListId = myContacts[c].ContactNumber.OptionListId;
                    ReturnValue[c].ContactNumber.ResourceId = myContacts[c].ContactNumber.ResourceId;
                    ReturnValue[c].ContactNumber.Modifiable = myContacts[c].ContactNumber.Modifiable;
                    ReturnValue[c].ContactNumber.FieldLabel = myContacts[c].ContactNumber.FieldLabel;
                    ReturnValue[c].ContactNumber.FieldName = myContacts[c].ContactNumber.FieldName;
                    ReturnValue[c].ContactNumber.Tag = myContacts[c].ContactNumber.Tag;
                    // The four phone numbers, their four extensions and their four descriptions
                    // are copied as three runs of four blocks, Phone1 to Phone4 in each run. That
                    // makes twelve blocks of fifteen members, 180 assignments in all.
                    ReturnValue[c].Phone1.MustBeUserOrGroupKey = myContacts[c].Phone1.MustBeUserOrGroupKey;
                    ReturnValue[c].Phone1.MustBeUserKey = myContacts[c].Phone1.MustBeUserKey;
                    ReturnValue[c].Phone1.MaximumCharacters = myContacts[c].Phone1.MaximumCharacters;
                    ReturnValue[c].Phone1.MinimumCharacters = myContacts[c].Phone1.MinimumCharacters;
                    ReturnValue[c].Phone1.Value = myContacts[c].Phone1.Value;
                    ReturnValue[c].Phone1.Key = myContacts[c].Phone1.Key;
                    ReturnValue[c].Phone1.OptionListDefined = myContacts[c].Phone1.OptionListDefined;
                    ReturnValue[c].Phone1.OptionListExclusive = myContacts[c].Phone1.OptionListExclusive;
                    ReturnValue[c].Phone1.Mandatory = myContacts[c].Phone1.Mandatory;
                    ReturnValue[c].Phone1.OptionListId = myContacts[c].Phone1.OptionListId;
                    ReturnValue[c].Phone1.ResourceId = myContacts[c].Phone1.ResourceId;
                    ReturnValue[c].Phone1.Modifiable = myContacts[c].Phone1.Modifiable;
                    ReturnValue[c].Phone1.FieldLabel = myContacts[c].Phone1.FieldLabel;
                    ReturnValue[c].Phone1.FieldName = myContacts[c].Phone1.FieldName;
                    ReturnValue[c].Phone1.Tag = myContacts[c].Phone1.Tag;
                    // Phone2 matches Phone1 member for member; only the field name differs. If a
                    // member is added to this layout, each of the four phone blocks needs the
                    // extra line.
                    ReturnValue[c].Phone2.MustBeUserOrGroupKey = myContacts[c].Phone2.MustBeUserOrGroupKey;
                    ReturnValue[c].Phone2.MustBeUserKey = myContacts[c].Phone2.MustBeUserKey;
                    ReturnValue[c].Phone2.MaximumCharacters = myContacts[c].Phone2.MaximumCharacters;
                    ReturnValue[c].Phone2.MinimumCharacters = myContacts[c].Phone2.MinimumCharacters;
                    ReturnValue[c].Phone2.Value = myContacts[c].Phone2.Value;
                    ReturnValue[c].Phone2.Key = myContacts[c].Phone2.Key;
                    ReturnValue[c].Phone2.OptionListDefined = myContacts[c].Phone2.OptionListDefined;
                    ReturnValue[c].Phone2.OptionListExclusive = myContacts[c].Phone2.OptionListExclusive;
                    ReturnValue[c].Phone2.Mandatory = myContacts[c].Phone2.Mandatory;
                    ReturnValue[c].Phone2.OptionListId = myContacts[c].Phone2.OptionListId;
                    ReturnValue[c].Phone2.ResourceId = myContacts[c].Phone2.ResourceId;
                    ReturnValue[c].Phone2.Modifiable = myContacts[c].Phone2.Modifiable;
                    ReturnValue[c].Phone2.FieldLabel = myContacts[c].Phone2.FieldLabel;
                    ReturnValue[c].Phone2.FieldName = myContacts[c].Phone2.FieldName;
                    ReturnValue[c].Phone2.Tag = myContacts[c].Phone2.Tag;
                    // Phone3 is copied even when the source has no number in it. No block in this
                    // loop tests a Value for empty or null before assigning it.
                    ReturnValue[c].Phone3.MustBeUserOrGroupKey = myContacts[c].Phone3.MustBeUserOrGroupKey;
                    ReturnValue[c].Phone3.MustBeUserKey = myContacts[c].Phone3.MustBeUserKey;
                    ReturnValue[c].Phone3.MaximumCharacters = myContacts[c].Phone3.MaximumCharacters;
                    ReturnValue[c].Phone3.MinimumCharacters = myContacts[c].Phone3.MinimumCharacters;
                    ReturnValue[c].Phone3.Value = myContacts[c].Phone3.Value;
                    ReturnValue[c].Phone3.Key = myContacts[c].Phone3.Key;
                    ReturnValue[c].Phone3.OptionListDefined = myContacts[c].Phone3.OptionListDefined;
                    ReturnValue[c].Phone3.OptionListExclusive = myContacts[c].Phone3.OptionListExclusive;
                    ReturnValue[c].Phone3.Mandatory = myContacts[c].Phone3.Mandatory;
                    ReturnValue[c].Phone3.OptionListId = myContacts[c].Phone3.OptionListId;
                    ReturnValue[c].Phone3.ResourceId = myContacts[c].Phone3.ResourceId;
                    ReturnValue[c].Phone3.Modifiable = myContacts[c].Phone3.Modifiable;
                    ReturnValue[c].Phone3.FieldLabel = myContacts[c].Phone3.FieldLabel;
                    ReturnValue[c].Phone3.FieldName = myContacts[c].Phone3.FieldName;
                    ReturnValue[c].Phone3.Tag = myContacts[c].Phone3.Tag;
                    // Phone4 ends the run of number fields. The extension blocks that follow use
                    // the same numbering, but PhoneNExtension pairs with PhoneN only by name; this
                    // code creates no link between them.
                    ReturnValue[c].Phone4.MustBeUserOrGroupKey = myContacts[c].Phone4.MustBeUserOrGroupKey;
                    ReturnValue[c].Phone4.MustBeUserKey = myContacts[c].Phone4.MustBeUserKey;
                    ReturnValue[c].Phone4.MaximumCharacters = myContacts[c].Phone4.MaximumCharacters;
                    ReturnValue[c].Phone4.MinimumCharacters = myContacts[c].Phone4.MinimumCharacters;
                    ReturnValue[c].Phone4.Value = myContacts[c].Phone4.Value;
                    ReturnValue[c].Phone4.Key = myContacts[c].Phone4.Key;
                    ReturnValue[c].Phone4.OptionListDefined = myContacts[c].Phone4.OptionListDefined;
                    ReturnValue[c].Phone4.OptionListExclusive = myContacts[c].Phone4.OptionListExclusive;
                    ReturnValue[c].Phone4.Mandatory = myContacts[c].Phone4.Mandatory;
                    ReturnValue[c].Phone4.OptionListId = myContacts[c].Phone4.OptionListId;
                    ReturnValue[c].Phone4.ResourceId = myContacts[c].Phone4.ResourceId;
                    ReturnValue[c].Phone4.Modifiable = myContacts[c].Phone4.Modifiable;
                    ReturnValue[c].Phone4.FieldLabel = myContacts[c].Phone4.FieldLabel;
                    ReturnValue[c].Phone4.FieldName = myContacts[c].Phone4.FieldName;
                    ReturnValue[c].Phone4.Tag = myContacts[c].Phone4.Tag;
                    // Extensions are separate field objects with their own limits and flags, not
                    // part of the phone field. Each therefore has its own MaximumCharacters and
                    // MinimumCharacters copied.
                    ReturnValue[c].Phone1Extension.MustBeUserOrGroupKey = myContacts[c].Phone1Extension.MustBeUserOrGroupKey;
                    ReturnValue[c].Phone1Extension.MustBeUserKey = myContacts[c].Phone1Extension.MustBeUserKey;
                    ReturnValue[c].Phone1Extension.MaximumCharacters = myContacts[c].Phone1Extension.MaximumCharacters;
                    ReturnValue[c].Phone1Extension.MinimumCharacters = myContacts[c].Phone1Extension.MinimumCharacters;
                    ReturnValue[c].Phone1Extension.Value = myContacts[c].Phone1Extension.Value;
                    ReturnValue[c].Phone1Extension.Key = myContacts[c].Phone1Extension.Key;
                    ReturnValue[c].Phone1Extension.OptionListDefined = myContacts[c].Phone1Extension.OptionListDefined;
                    ReturnValue[c].Phone1Extension.OptionListExclusive = myContacts[c].Phone1Extension.OptionListExclusive;
                    ReturnValue[c].Phone1Extension.Mandatory = myContacts[c].Phone1Extension.Mandatory;
                    ReturnValue[c].Phone1Extension.OptionListId = myContacts[c].Phone1Extension.OptionListId;
                    ReturnValue[c].Phone1Extension.ResourceId = myContacts[c].Phone1Extension.ResourceId;
                    ReturnValue[c].Phone1Extension.Modifiable = myContacts[c].Phone1Extension.Modifiable;
                    ReturnValue[c].Phone1Extension.FieldLabel = myContacts[c].Phone1Extension.FieldLabel;
                    ReturnValue[c].Phone1Extension.FieldName = myContacts[c].Phone1Extension.FieldName;
                    ReturnValue[c].Phone1Extension.Tag = myContacts[c].Phone1Extension.Tag;
                    // Phone2Extension follows the same fifteen-member order. A line pasted from a
                    // neighbouring block would still compile if it kept the member names, so the
                    // field name must match on both sides of every assignment.
                    ReturnValue[c].Phone2Extension.MustBeUserOrGroupKey = myContacts[c].Phone2Extension.MustBeUserOrGroupKey;
                    ReturnValue[c].Phone2Extension.MustBeUserKey = myContacts[c].Phone2Extension.MustBeUserKey;
                    ReturnValue[c].Phone2Extension.MaximumCharacters = myContacts[c].Phone2Extension.MaximumCharacters;
                    ReturnValue[c].Phone2Extension.MinimumCharacters = myContacts[c].Phone2Extension.MinimumCharacters;
                    ReturnValue[c].Phone2Extension.Value = myContacts[c].Phone2Extension.Value;
                    ReturnValue[c].Phone2Extension.Key = myContacts[c].Phone2Extension.Key;
                    ReturnValue[c].Phone2Extension.OptionListDefined = myContacts[c].Phone2Extension.OptionListDefined;
                    ReturnValue[c].Phone2Extension.OptionListExclusive = myContacts[c].Phone2Extension.OptionListExclusive;
                    ReturnValue[c].Phone2Extension.Mandatory = myContacts[c].Phone2Extension.Mandatory;
                    ReturnValue[c].Phone2Extension.OptionListId = myContacts[c].Phone2Extension.OptionListId;
                    ReturnValue[c].Phone2Extension.ResourceId = myContacts[c].Phone2Extension.ResourceId;
                    ReturnValue[c].Phone2Extension.Modifiable = myContacts[c].Phone2Extension.Modifiable;
                    ReturnValue[c].Phone2Extension.FieldLabel = myContacts[c].Phone2Extension.FieldLabel;
                    ReturnValue[c].Phone2Extension.FieldName = myContacts[c].Phone2Extension.FieldName;
                    ReturnValue[c].Phone2Extension.Tag = myContacts[c].Phone2Extension.Tag;
                    // Phone3Extension uses the same layout. Each extension's Value is passed on as
                    // read; no extension is joined to its number here.
                    ReturnValue[c].Phone3Extension.MustBeUserOrGroupKey = myContacts[c].Phone3Extension.MustBeUserOrGroupKey;
                    ReturnValue[c].Phone3Extension.MustBeUserKey = myContacts[c].Phone3Extension.MustBeUserKey;
                    ReturnValue[c].Phone3Extension.MaximumCharacters = myContacts[c].Phone3Extension.MaximumCharacters;
                    ReturnValue[c].Phone3Extension.MinimumCharacters = myContacts[c].Phone3Extension.MinimumCharacters;
                    ReturnValue[c].Phone3Extension.Value = myContacts[c].Phone3Extension.Value;
                    ReturnValue[c].Phone3Extension.Key = myContacts[c].Phone3Extension.Key;
                    ReturnValue[c].Phone3Extension.OptionListDefined = myContacts[c].Phone3Extension.OptionListDefined;
                    ReturnValue[c].Phone3Extension.OptionListExclusive = myContacts[c].Phone3Extension.OptionListExclusive;
                    ReturnValue[c].Phone3Extension.Mandatory = myContacts[c].Phone3Extension.Mandatory;
                    ReturnValue[c].Phone3Extension.OptionListId = myContacts[c].Phone3Extension.OptionListId;
                    ReturnValue[c].Phone3Extension.ResourceId = myContacts[c].Phone3Extension.ResourceId;
                    ReturnValue[c].Phone3Extension.Modifiable = myContacts[c].Phone3Extension.Modifiable;
                    ReturnValue[c].Phone3Extension.FieldLabel = myContacts[c].Phone3Extension.FieldLabel;
                    ReturnValue[c].Phone3Extension.FieldName = myContacts[c].Phone3Extension.FieldName;
                    ReturnValue[c].Phone3Extension.Tag = myContacts[c].Phone3Extension.Tag;
                    // Phone4Extension ends the extension run. The four description fields follow
                    // in the same Phone1 to Phone4 order.
                    ReturnValue[c].Phone4Extension.MustBeUserOrGroupKey = myContacts[c].Phone4Extension.MustBeUserOrGroupKey;
                    ReturnValue[c].Phone4Extension.MustBeUserKey = myContacts[c].Phone4Extension.MustBeUserKey;
                    ReturnValue[c].Phone4Extension.MaximumCharacters = myContacts[c].Phone4Extension.MaximumCharacters;
                    ReturnValue[c].Phone4Extension.MinimumCharacters = myContacts[c].Phone4Extension.MinimumCharacters;
                    ReturnValue[c].Phone4Extension.Value = myContacts[c].Phone4Extension.Value;
                    ReturnValue[c].Phone4Extension.Key = myContacts[c].Phone4Extension.Key;
                    ReturnValue[c].Phone4Extension.OptionListDefined = myContacts[c].Phone4Extension.OptionListDefined;
                    ReturnValue[c].Phone4Extension.OptionListExclusive = myContacts[c].Phone4Extension.OptionListExclusive;
                    ReturnValue[c].Phone4Extension.Mandatory = myContacts[c].Phone4Extension.Mandatory;
                    ReturnValue[c].Phone4Extension.OptionListId = myContacts[c].Phone4Extension.OptionListId;
                    ReturnValue[c].Phone4Extension.ResourceId = myContacts[c].Phone4Extension.ResourceId;
                    ReturnValue[c].Phone4Extension.Modifiable = myContacts[c].Phone4Extension.Modifiable;
                    ReturnValue[c].Phone4Extension.FieldLabel = myContacts[c].Phone4Extension.FieldLabel;
                    ReturnValue[c].Phone4Extension.FieldName = myContacts[c].Phone4Extension.FieldName;
                    ReturnValue[c].Phone4Extension.Tag = myContacts[c].Phone4Extension.Tag;
                    // Phone descriptions carry the full fifteen-member layout, so the client gets
                    // both the Value and the FieldLabel for each one. FieldLabel here is whatever
                    // the read produced with PopulateFieldLabels turned off.
                    ReturnValue[c].Phone1Description.MustBeUserOrGroupKey = myContacts[c].Phone1Description.MustBeUserOrGroupKey;
                    ReturnValue[c].Phone1Description.MustBeUserKey = myContacts[c].Phone1Description.MustBeUserKey;
                    ReturnValue[c].Phone1Description.MaximumCharacters = myContacts[c].Phone1Description.MaximumCharacters;
                    ReturnValue[c].Phone1Description.MinimumCharacters = myContacts[c].Phone1Description.MinimumCharacters;
                    ReturnValue[c].Phone1Description.Value = myContacts[c].Phone1Description.Value;
                    ReturnValue[c].Phone1Description.Key = myContacts[c].Phone1Description.Key;
                    ReturnValue[c].Phone1Description.OptionListDefined = myContacts[c].Phone1Description.OptionListDefined;
                    ReturnValue[c].Phone1Description.OptionListExclusive = myContacts[c].Phone1Description.OptionListExclusive;
                    ReturnValue[c].Phone1Description.Mandatory = myContacts[c].Phone1Description.Mandatory;
                    ReturnValue[c].Phone1Description.OptionListId = myContacts[c].Phone1Description.OptionListId;
                    ReturnValue[c].Phone1Description.ResourceId = myContacts[c].Phone1Description.ResourceId;
                    ReturnValue[c].Phone1Description.Modifiable = myContacts[c].Phone1Description.Modifiable;
                    ReturnValue[c].Phone1Description.FieldLabel = myContacts[c].Phone1Description.FieldLabel;
                    ReturnValue[c].Phone1Description.FieldName = myContacts[c].Phone1Description.FieldName;
                    ReturnValue[c].Phone1Description.Tag = myContacts[c].Phone1Description.Tag;
                    // FieldName and FieldLabel are separate members, and each is copied from its
                    // own source member. A client therefore receives both even when one of them is
                    // empty.
                    ReturnValue[c].Phone2Description.MustBeUserOrGroupKey = myContacts[c].Phone2Description.MustBeUserOrGroupKey;
                    ReturnValue[c].Phone2Description.MustBeUserKey = myContacts[c].Phone2Description.MustBeUserKey;
                    ReturnValue[c].Phone2Description.MaximumCharacters = myContacts[c].Phone2Description.MaximumCharacters;
                    ReturnValue[c].Phone2Description.MinimumCharacters = myContacts[c].Phone2Description.MinimumCharacters;
                    ReturnValue[c].Phone2Description.Value = myContacts[c].Phone2Description.Value;
                    ReturnValue[c].Phone2Description.Key = myContacts[c].Phone2Description.Key;
                    ReturnValue[c].Phone2Description.OptionListDefined = myContacts[c].Phone2Description.OptionListDefined;
                    ReturnValue[c].Phone2Description.OptionListExclusive = myContacts[c].Phone2Description.OptionListExclusive;
                    ReturnValue[c].Phone2Description.Mandatory = myContacts[c].Phone2Description.Mandatory;
                    ReturnValue[c].Phone2Description.OptionListId = myContacts[c].Phone2Description.OptionListId;
                    ReturnValue[c].Phone2Description.ResourceId = myContacts[c].Phone2Description.ResourceId;
                    ReturnValue[c].Phone2Description.Modifiable = myContacts[c].Phone2Description.Modifiable;
                    ReturnValue[c].Phone2Description.FieldLabel = myContacts[c].Phone2Description.FieldLabel;
                    ReturnValue[c].Phone2Description.FieldName = myContacts[c].Phone2Description.FieldName;
                    ReturnValue[c].Phone2Description.Tag = myContacts[c].Phone2Description.Tag;
                    // ResourceId is copied next to FieldLabel in every block. The method never
                    // turns it into text itself; it only passes the source value along.
                    ReturnValue[c].Phone3Description.MustBeUserOrGroupKey = myContacts[c].Phone3Description.MustBeUserOrGroupKey;
                    ReturnValue[c].Phone3Description.MustBeUserKey = myContacts[c].Phone3Description.MustBeUserKey;
                    ReturnValue[c].Phone3Description.MaximumCharacters = myContacts[c].Phone3Description.MaximumCharacters;
                    ReturnValue[c].Phone3Description.MinimumCharacters = myContacts[c].Phone3Description.MinimumCharacters;
                    ReturnValue[c].Phone3Description.Value = myContacts[c].Phone3Description.Value;
                    ReturnValue[c].Phone3Description.Key = myContacts[c].Phone3Description.Key;
                    ReturnValue[c].Phone3Description.OptionListDefined = myContacts[c].Phone3Description.OptionListDefined;
                    ReturnValue[c].Phone3Description.OptionListExclusive = myContacts[c].Phone3Description.OptionListExclusive;
                    ReturnValue[c].Phone3Description.Mandatory = myContacts[c].Phone3Description.Mandatory;
                    ReturnValue[c].Phone3Description.OptionListId = myContacts[c].Phone3Description.OptionListId;
                    ReturnValue[c].Phone3Description.ResourceId = myContacts[c].Phone3Description.ResourceId;
                    ReturnValue[c].Phone3Description.Modifiable = myContacts[c].Phone3Description.Modifiable;
                    ReturnValue[c].Phone3Description.FieldLabel = myContacts[c].Phone3Description.FieldLabel;
                    ReturnValue[c].Phone3Description.FieldName = myContacts[c].Phone3Description.FieldName;
                    ReturnValue[c].Phone3Description.Tag = myContacts[c].Phone3Description.Tag;
                    // Phone4Description ends the phone section. The e-mail blocks that follow keep
                    // the same fifteen-member layout.
                    ReturnValue[c].Phone4Description.MustBeUserOrGroupKey = myContacts[c].Phone4Description.MustBeUserOrGroupKey;
                    ReturnValue[c].Phone4Description.MustBeUserKey = myContacts[c].Phone4Description.MustBeUserKey;
                    ReturnValue[c].Phone4Description.MaximumCharacters = myContacts[c].Phone4Description.MaximumCharacters;
                    ReturnValue[c].Phone4Description.MinimumCharacters = myContacts[c].Phone4Description.MinimumCharacters;
                    ReturnValue[c].Phone4Description.Value = myContacts[c].Phone4Description.Value;
                    ReturnValue[c].Phone4Description.Key = myContacts[c].Phone4Description.Key;
                    ReturnValue[c].Phone4Description.OptionListDefined = myContacts[c].Phone4Description.OptionListDefined;
                    ReturnValue[c].Phone4Description.OptionListExclusive = myContacts[c].Phone4Description.OptionListExclusive;
                    ReturnValue[c].Phone4Description.Mandatory = myContacts[c].Phone4Description.Mandatory;
                    ReturnValue[c].Phone4Description.OptionListId = myContacts[c].Phone4Description.OptionListId;
                    ReturnValue[c].Phone4Description.ResourceId = myContacts[c].Phone4Description.ResourceId;
                    ReturnValue[c].Phone4Description.Modifiable = myContacts[c].Phone4Description.Modifiable;
                    ReturnValue[c].Phone4Description.FieldLabel = myContacts[c].Phone4Description.FieldLabel;
                    ReturnValue[c].Phone4Description.FieldName = myContacts[c].Phone4Description.FieldName;
                    ReturnValue[c].Phone4Description.Tag = myContacts[c].Phone4Description.Tag;
                    // EmailAddress1 is the one e-mail address value block in this loop; the e-mail
                    // blocks that follow are description fields for slots 1, 2 and 3. Any member
                    // of Contact that no line here assigns keeps whatever new Contact() gave it,
                    // so a member meant to reach the client needs its own block of assignments.
                    ReturnValue[c].EmailAddress1.MustBeUserOrGroupKey = myContacts[c].EmailAddress1.MustBeUserOrGroupKey;
                    ReturnValue[c].EmailAddress1.MustBeUserKey = myContacts[c].EmailAddress1.MustBeUserKey;
                    ReturnValue[c].EmailAddress1.MaximumCharacters = myContacts[c].EmailAddress1.MaximumCharacters;
                    ReturnValue[c].EmailAddress1.MinimumCharacters = myContacts[c].EmailAddress1.MinimumCharacters;
                    ReturnValue[c].EmailAddress1.Value = myContacts[c].EmailAddress1.Value;
                    ReturnValue[c].EmailAddress1.Key = myContacts[c].EmailAddress1.Key;
                    ReturnValue[c].EmailAddress1.OptionListDefined = myContacts[c].EmailAddress1.OptionListDefined;
                    ReturnValue[c].EmailAddress1.OptionListExclusive = myContacts[c].EmailAddress1.OptionListExclusive;
                    ReturnValue[c].EmailAddress1.Mandatory = myContacts[c].EmailAddress1.Mandatory;
                    ReturnValue[c].EmailAddress1.OptionListId = myContacts[c].EmailAddress1.OptionListId;
                    ReturnValue[c].EmailAddress1.ResourceId = myContacts[c].EmailAddress1.ResourceId;
                    ReturnValue[c].EmailAddress1.Modifiable = myContacts[c].EmailAddress1.Modifiable;
                    ReturnValue[c].EmailAddress1.FieldLabel = myContacts[c].EmailAddress1.FieldLabel;
                    ReturnValue[c].EmailAddress1.FieldName = myContacts[c].EmailAddress1.FieldName;
                    ReturnValue[c].EmailAddress1.Tag = myContacts[c].EmailAddress1.Tag;
                    // EmailAddress1Description uses the fifteen-member layout like the phone
                    // descriptions, with its own limits and option-list members.
                    ReturnValue[c].EmailAddress1Description.MustBeUserOrGroupKey = myContacts[c].EmailAddress1Description.MustBeUserOrGroupKey;
                    ReturnValue[c].EmailAddress1Description.MustBeUserKey = myContacts[c].EmailAddress1Description.MustBeUserKey;
                    ReturnValue[c].EmailAddress1Description.MaximumCharacters = myContacts[c].EmailAddress1Description.MaximumCharacters;
                    ReturnValue[c].EmailAddress1Description.MinimumCharacters = myContacts[c].EmailAddress1Description.MinimumCharacters;
                    ReturnValue[c].EmailAddress1Description.Value = myContacts[c].EmailAddress1Description.Value;
                    ReturnValue[c].EmailAddress1Description.Key = myContacts[c].EmailAddress1Description.Key;
                    ReturnValue[c].EmailAddress1Description.OptionListDefined = myContacts[c].EmailAddress1Description.OptionListDefined;
                    ReturnValue[c].EmailAddress1Description.OptionListExclusive = myContacts[c].EmailAddress1Description.OptionListExclusive;
                    ReturnValue[c].EmailAddress1Description.Mandatory = myContacts[c].EmailAddress1Description.Mandatory;
                    ReturnValue[c].EmailAddress1Description.OptionListId = myContacts[c].EmailAddress1Description.OptionListId;
                    ReturnValue[c].EmailAddress1Description.ResourceId = myContacts[c].EmailAddress1Description.ResourceId;
                    ReturnValue[c].EmailAddress1Description.Modifiable = myContacts[c].EmailAddress1Description.Modifiable;
                    ReturnValue[c].EmailAddress1Description.FieldLabel = myContacts[c].EmailAddress1Description.FieldLabel;
                    ReturnValue[c].EmailAddress1Description.FieldName = myContacts[c].EmailAddress1Description.FieldName;
                    ReturnValue[c].EmailAddress1Description.Tag = myContacts[c].EmailAddress1Description.Tag;
                    // EmailAddress2Description is copied with the full layout. The loop assigns no
                    // EmailAddress2 value block, so this description is sent on its own.
                    ReturnValue[c].EmailAddress2Description.MustBeUserOrGroupKey = myContacts[c].EmailAddress2Description.MustBeUserOrGroupKey;
                    ReturnValue[c].EmailAddress2Description.MustBeUserKey = myContacts[c].EmailAddress2Description.MustBeUserKey;
                    ReturnValue[c].EmailAddress2Description.MaximumCharacters = myContacts[c].EmailAddress2Description.MaximumCharacters;
                    ReturnValue[c].EmailAddress2Description.MinimumCharacters = myContacts[c].EmailAddress2Description.MinimumCharacters;
                    ReturnValue[c].EmailAddress2Description.Value = myContacts[c].EmailAddress2Description.Value;
                    ReturnValue[c].EmailAddress2Description.Key = myContacts[c].EmailAddress2Description.Key;
                    ReturnValue[c].EmailAddress2Description.OptionListDefined = myContacts[c].EmailAddress2Description.OptionListDefined;
                    ReturnValue[c].EmailAddress2Description.OptionListExclusive = myContacts[c].EmailAddress2Description.OptionListExclusive;
                    ReturnValue[c].EmailAddress2Description.Mandatory = myContacts[c].EmailAddress2Description.Mandatory;
                    ReturnValue[c].EmailAddress2Description.OptionListId = myContacts[c].EmailAddress2Description.OptionListId;
                    ReturnValue[c].EmailAddress2Description.ResourceId = myContacts[c].EmailAddress2Description.ResourceId;
                    ReturnValue[c].EmailAddress2Description.Modifiable = myContacts[c].EmailAddress2Description.Modifiable;
                    ReturnValue[c].EmailAddress2Description.FieldLabel = myContacts[c].EmailAddress2Description.FieldLabel;
                    ReturnValue[c].EmailAddress2Description.FieldName = myContacts[c].EmailAddress2Description.FieldName;
                    ReturnValue[c].EmailAddress2Description.Tag = myContacts[c].EmailAddress2Description.Tag;
                    // EmailAddress3Description is handled the same way: a full fifteen-member copy
                    // and no matching address value block in this loop.
                    ReturnValue[c].EmailAddress3Description.MustBeUserOrGroupKey = myContacts[c].EmailAddress3Description.MustBeUserOrGroupKey;
                    ReturnValue[c].EmailAddress3Description.MustBeUserKey = myContacts[c].EmailAddress3Description.MustBeUserKey;
                    ReturnValue[c].EmailAddress3Description.MaximumCharacters = myContacts[c].EmailAddress3Description.MaximumCharacters;
                    ReturnValue[c].EmailAddress3Description.MinimumCharacters = myContacts[c].EmailAddress3Description.MinimumCharacters;
                    ReturnValue[c].EmailAddress3Description.Value = myContacts[c].EmailAddress3Description.Value;
                    ReturnValue[c].EmailAddress3Description.Key = myContacts[c].EmailAddress3Description.Key;
                    ReturnValue[c].EmailAddress3Description.OptionListDefined = myContacts[c].EmailAddress3Description.OptionListDefined;
                    ReturnValue[c].EmailAddress3Description.OptionListExclusive = myContacts[c].EmailAddress3Description.OptionListExclusive;
                    ReturnValue[c].EmailAddress3Description.Mandatory = myContacts[c].EmailAddress3Description.Mandatory;
                    ReturnValue[c].EmailAddress3Description.OptionListId = myContacts[c].EmailAddress3Description.OptionListId;
                    ReturnValue[c].EmailAddress3Description.ResourceId = myContacts[c].EmailAddress3Description.ResourceId;
                    ReturnValue[c].EmailAddress3Description.Modifiable = myContacts[c].EmailAddress3Description.Modifiable;
                    ReturnValue[c].EmailAddress3Description.FieldLabel = myContacts[c].EmailAddress3Description.FieldLabel;
                    ReturnValue[c].EmailAddress3Description.FieldName = myContacts[c].EmailAddress3Description.FieldName;
                    ReturnValue[c].EmailAddress3Description.Tag = myContacts[c].EmailAddress3Description.Tag;
                    // Date fields use a fourth layout of fifteen members with no character limits.
                    // NullPossible, TimeValue, DateValue, Value and MxDateTimePattern come first,
                    // then the ten shared members from Key to Tag. TimeValue, DateValue and Value
                    // are each taken from the source's own members, so none is recomputed from the
                    // others here.
                    ReturnValue[c].LastModifyDate.NullPossible = myContacts[c].LastModifyDate.NullPossible;
                    ReturnValue[c].LastModifyDate.TimeValue = myContacts[c].LastModifyDate.TimeValue;
                    ReturnValue[c].LastModifyDate.DateValue = myContacts[c].LastModifyDate.DateValue;
                    ReturnValue[c].LastModifyDate.Value = myContacts[c].LastModifyDate.Value;
                    // Unlike every other member in this loop, the pattern comes from the static
                    // MxDateTime.MxDateTimePattern, not from the source contact. Each returned
                    // date field therefore carries that one shared value, whatever the source
                    // field held. The static is read anew at each assignment, so a change to it
                    // affects only the assignments that run after the change.
                    ReturnValue[c].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    ReturnValue[c].LastModifyDate.Key = myContacts[c].LastModifyDate.Key;
                    ReturnValue[c].LastModifyDate.OptionListDefined = myContacts[c].LastModifyDate.OptionListDefined;
                    ReturnValue[c].LastModifyDate.OptionListExclusive = myContacts[c].LastModifyDate.OptionListExclusive;
                    ReturnValue[c].LastModifyDate.Mandatory = myContacts[c].LastModifyDate.Mandatory;
                    ReturnValue[c].LastModifyDate.OptionListId = myContacts[c].LastModifyDate.OptionListId;
                    ReturnValue[c].LastModifyDate.ResourceId = myContacts[c].LastModifyDate.ResourceId;
                    ReturnValue[c].LastModifyDate.Modifiable = myContacts[c].LastModifyDate.Modifiable;
                    ReturnValue[c].LastModifyDate.FieldLabel = myContacts[c].LastModifyDate.FieldLabel;
                    ReturnValue[c].LastModifyDate.FieldName = myContacts[c].LastModifyDate.FieldName;
                    ReturnValue[c].LastModifyDate.Tag = myContacts[c].LastModifyDate.Tag;
                    // CreationDate has the same fifteen-member date layout as LastModifyDate,
                    // starting with NullPossible.
                    ReturnValue[c].CreationDate.NullPossible = myContacts[c].CreationDate.NullPossible;
                    ReturnValue[c].CreationDate.TimeValue = myContacts[c].CreationDate.TimeValue;
                    ReturnValue[c].CreationDate.DateValue = myContacts[c].CreationDate.DateValue;
                    ReturnValue[c].CreationDate.Value = myContacts[c].CreationDate.Value;
                    // This is the same static pattern used for LastModifyDate, so both date fields
                    // of one contact get an identical pattern, and so does every contact in the
                    // array.
                    ReturnValue[c].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    ReturnValue[c].CreationDate.Key = myContacts[c].CreationDate.Key;
                    ReturnValue[c].CreationDate.OptionListDefined = myContacts[c].CreationDate.OptionListDefined;
                    ReturnValue[c].CreationDate.OptionListExclusive = myContacts[c].CreationDate.OptionListExclusive;
                    ReturnValue[c].CreationDate.Mandatory = myContacts[c].CreationDate.Mandatory;
                    ReturnValue[c].CreationDate.OptionListId = myContacts[c].CreationDate.OptionListId;
                    ReturnValue[c].CreationDate.ResourceId = myContacts[c].CreationDate.ResourceId;
                    ReturnValue[c].CreationDate.Modifiable = myContacts[c].CreationDate.Modifiable;
                    ReturnValue[c].CreationDate.FieldLabel = myContacts[c].CreationDate.FieldLabel;
                    ReturnValue[c].CreationDate.FieldName = myContacts[c].CreationDate.FieldName;
                    ReturnValue[c].CreationDate.Tag = myContacts[c].CreationDate.Tag;
                    // Creator and ModifiedBy use the text layout, not the date layout. Their
                    // character limits and key-restriction members are copied just as for a name
                    // field.
                    ReturnValue[c].Creator.MustBeUserOrGroupKey = myContacts[c].Creator.MustBeUserOrGroupKey;
                    ReturnValue[c].Creator.MustBeUserKey = myContacts[c].Creator.MustBeUserKey;
                    ReturnValue[c].Creator.MaximumCharacters = myContacts[c].Creator.MaximumCharacters;
                    ReturnValue[c].Creator.MinimumCharacters = myContacts[c].Creator.MinimumCharacters;
                    ReturnValue[c].Creator.Value = myContacts[c].Creator.Value;
                    ReturnValue[c].Creator.Key = myContacts[c].Creator.Key;
                    ReturnValue[c].Creator.OptionListDefined = myContacts[c].Creator.OptionListDefined;
                    ReturnValue[c].Creator.OptionListExclusive = myContacts[c].Creator.OptionListExclusive;
                    ReturnValue[c].Creator.Mandatory = myContacts[c].Creator.Mandatory;
                    ReturnValue[c].Creator.OptionListId = myContacts[c].Creator.OptionListId;
                    ReturnValue[c].Creator.ResourceId = myContacts[c].Creator.ResourceId;
                    ReturnValue[c].Creator.Modifiable = myContacts[c].Creator.Modifiable;
                    ReturnValue[c].Creator.FieldLabel = myContacts[c].Creator.FieldLabel;
                    ReturnValue[c].Creator.FieldName = myContacts[c].Creator.FieldName;
                    ReturnValue[c].Creator.Tag = myContacts[c].Creator.Tag;
                    // ModifiedBy is copied independently of LastModifyDate. Nothing here checks
                    // that the two fit together.
                    ReturnValue[c].ModifiedBy.MustBeUserOrGroupKey = myContacts[c].ModifiedBy.MustBeUserOrGroupKey;
                    ReturnValue[c].ModifiedBy.MustBeUserKey = myContacts[c].ModifiedBy.MustBeUserKey;
                    ReturnValue[c].ModifiedBy.MaximumCharacters = myContacts[c].ModifiedBy.MaximumCharacters;
                    ReturnValue[c].ModifiedBy.MinimumCharacters = myContacts[c].ModifiedBy.MinimumCharacters;
                    ReturnValue[c].ModifiedBy.Value = myContacts[c].ModifiedBy.Value;
                    ReturnValue[c].ModifiedBy.Key = myContacts[c].ModifiedBy.Key;
                    ReturnValue[c].ModifiedBy.OptionListDefined = myContacts[c].ModifiedBy.OptionListDefined;
                    ReturnValue[c].ModifiedBy.OptionListExclusive = myContacts[c].ModifiedBy.OptionListExclusive;
                    ReturnValue[c].ModifiedBy.Mandatory = myContacts[c].ModifiedBy.Mandatory;
                    ReturnValue[c].ModifiedBy.OptionListId = myContacts[c].ModifiedBy.OptionListId;
                    ReturnValue[c].ModifiedBy.ResourceId = myContacts[c].ModifiedBy.ResourceId;
                    ReturnValue[c].ModifiedBy.Modifiable = myContacts[c].ModifiedBy.Modifiable;
                    ReturnValue[c].ModifiedBy.FieldLabel = myContacts[c].ModifiedBy.FieldLabel;
                    ReturnValue[c].ModifiedBy.FieldName = myContacts[c].ModifiedBy.FieldName;
                    ReturnValue[c].ModifiedBy.Tag = myContacts[c].ModifiedBy.Tag;
                    // Owner follows the same fifteen-member order. Whatever MustBeUserOrGroupKey
                    // and MustBeUserKey held on the source Owner is exactly what the client sees.
                    ReturnValue[c].Owner.MustBeUserOrGroupKey = myContacts[c].Owner.MustBeUserOrGroupKey;
                    ReturnValue[c].Owner.MustBeUserKey = myContacts[c].Owner.MustBeUserKey;
                    ReturnValue[c].Owner.MaximumCharacters = myContacts[c].Owner.MaximumCharacters;
                    ReturnValue[c].Owner.MinimumCharacters = myContacts[c].Owner.MinimumCharacters;
                    ReturnValue[c].Owner.Value = myContacts[c].Owner.Value;
                    ReturnValue[c].Owner.Key = myContacts[c].Owner.Key;
                    ReturnValue[c].Owner.OptionListDefined = myContacts[c].Owner.OptionListDefined;
                    ReturnValue[c].Owner.OptionListExclusive = myContacts[c].Owner.OptionListExclusive;
                    ReturnValue[c].Owner.Mandatory = myContacts[c].Owner.Mandatory;
                    ReturnValue[c].Owner.OptionListId = myContacts[c].Owner.OptionListId;
                    ReturnValue[c].Owner.ResourceId = myContacts[c].Owner.ResourceId;
                    ReturnValue[c].Owner.Modifiable = myContacts[c].Owner.Modifiable;
                    ReturnValue[c].Owner.FieldLabel = myContacts[c].Owner.FieldLabel;
                    ReturnValue[c].Owner.FieldName = myContacts[c].Owner.FieldName;
                    ReturnValue[c].Owner.Tag = myContacts[c].Owner.Tag;
                    // ReadAccess is copied like any other text field. The method does not look at
                    // its Value when deciding what to return; every contact the read produced is
                    // copied.
                    ReturnValue[c].ReadAccess.MustBeUserOrGroupKey = myContacts[c].ReadAccess.MustBeUserOrGroupKey;
                    ReturnValue[c].ReadAccess.MustBeUserKey = myContacts[c].ReadAccess.MustBeUserKey;
                    ReturnValue[c].ReadAccess.MaximumCharacters = myContacts[c].ReadAccess.MaximumCharacters;
                    ReturnValue[c].ReadAccess.MinimumCharacters = myContacts[c].ReadAccess.MinimumCharacters;
                    ReturnValue[c].ReadAccess.Value = myContacts[c].ReadAccess.Value;
                    ReturnValue[c].ReadAccess.Key = myContacts[c].ReadAccess.Key;
                    ReturnValue[c].ReadAccess.OptionListDefined = myContacts[c].ReadAccess.OptionListDefined;
                    ReturnValue[c].ReadAccess.OptionListExclusive = myContacts[c].ReadAccess.OptionListExclusive;
                    ReturnValue[c].ReadAccess.Mandatory = myContacts[c].ReadAccess.Mandatory;
                    ReturnValue[c].ReadAccess.OptionListId = myContacts[c].ReadAccess.OptionListId;
                    ReturnValue[c].ReadAccess.ResourceId = myContacts[c].ReadAccess.ResourceId;
                    ReturnValue[c].ReadAccess.Modifiable = myContacts[c].ReadAccess.Modifiable;
                    ReturnValue[c].ReadAccess.FieldLabel = myContacts[c].ReadAccess.FieldLabel;
                    ReturnValue[c].ReadAccess.FieldName = myContacts[c].ReadAccess.FieldName;
                    ReturnValue[c].ReadAccess.Tag = myContacts[c].ReadAccess.Tag;
                    // PortalPin is copied with the same fifteen members as the other text fields,
                    // Value included, so its content is part of each returned contact.
                    ReturnValue[c].PortalPin.MustBeUserOrGroupKey = myContacts[c].PortalPin.MustBeUserOrGroupKey;
                    ReturnValue[c].PortalPin.MustBeUserKey = myContacts[c].PortalPin.MustBeUserKey;
                    ReturnValue[c].PortalPin.MaximumCharacters = myContacts[c].PortalPin.MaximumCharacters;
                    ReturnValue[c].PortalPin.MinimumCharacters = myContacts[c].PortalPin.MinimumCharacters;
                    ReturnValue[c].PortalPin.Value = myContacts[c].PortalPin.Value;
                    ReturnValue[c].PortalPin.Key = myContacts[c].PortalPin.Key;
                    ReturnValue[c].PortalPin.OptionListDefined = myContacts[c].PortalPin.OptionListDefined;
                    ReturnValue[c].PortalPin.OptionListExclusive = myContacts[c].PortalPin.OptionListExclusive;
                    ReturnValue[c].PortalPin.Mandatory = myContacts[c].PortalPin.Mandatory;
                    ReturnValue[c].PortalPin.OptionListId = myContacts[c].PortalPin.OptionListId;
                    ReturnValue[c].PortalPin.ResourceId = myContacts[c].PortalPin.ResourceId;
                    ReturnValue[c].PortalPin.Modifiable = myContacts[c].PortalPin.Modifiable;
                    ReturnValue[c].PortalPin.FieldLabel = myContacts[c].PortalPin.FieldLabel;
                    ReturnValue[c].PortalPin.FieldName = myContacts[c].PortalPin.FieldName;
                    ReturnValue[c].PortalPin.Tag = myContacts[c].PortalPin.Tag;
                    // AccountManager uses the text layout again, copied member by member in the
                    // standard order.
                    ReturnValue[c].AccountManager.MustBeUserOrGroupKey = myContacts[c].AccountManager.MustBeUserOrGroupKey;
                    ReturnValue[c].AccountManager.MustBeUserKey = myContacts[c].AccountManager.MustBeUserKey;
                    ReturnValue[c].AccountManager.MaximumCharacters = myContacts[c].AccountManager.MaximumCharacters;
                    ReturnValue[c].AccountManager.MinimumCharacters = myContacts[c].AccountManager.MinimumCharacters;
                    ReturnValue[c].AccountManager.Value = myContacts[c].AccountManager.Value;
                    ReturnValue[c].AccountManager.Key = myContacts[c].AccountManager.Key;
                    ReturnValue[c].AccountManager.OptionListDefined = myContacts[c].AccountManager.OptionListDefined;
                    ReturnValue[c].AccountManager.OptionListExclusive = myContacts[c].AccountManager.OptionListExclusive;
                    ReturnValue[c].AccountManager.Mandatory = myContacts[c].AccountManager.Mandatory;
                    ReturnValue[c].AccountManager.OptionListId = myContacts[c].AccountManager.OptionListId;
                    ReturnValue[c].AccountManager.ResourceId = myContacts[c].AccountManager.ResourceId;
                    ReturnValue[c].AccountManager.Modifiable = myContacts[c].AccountManager.Modifiable;
                    ReturnValue[c].AccountManager.FieldLabel = myContacts[c].AccountManager.FieldLabel;
                    ReturnValue[c].AccountManager.FieldName = myContacts[c].AccountManager.FieldName;
                    ReturnValue[c].AccountManager.Tag = myContacts[c].AccountManager.Tag;
                    // LeadStatus shares ContactNumber's thirteen-member range layout: Value,
                    // MaximumValue and MinimumValue, then the ten shared members. As with
                    // ContactNumber, the range is only copied. A Value of 7 with a MaximumValue of
                    // 5 would reach the client as 7 and 5.
                    ReturnValue[c].LeadStatus.Value = myContacts[c].LeadStatus.Value;
                    ReturnValue[c].LeadStatus.MaximumValue = myContacts[c].LeadStatus.MaximumValue;
                    ReturnValue[c].LeadStatus.MinimumValue = myContacts[c].LeadStatus.MinimumValue;
                    ReturnValue[c].LeadStatus.Key = myContacts[c].LeadStatus.Key;
                    ReturnValue[c].LeadStatus.OptionListDefined = myContacts[c].LeadStatus.OptionListDefined;
                    ReturnValue[c].LeadStatus.OptionListExclusive = myContacts[c].LeadStatus.OptionListExclusive;
                    ReturnValue[c].LeadStatus.Mandatory = myContacts[c].LeadStatus.Mandatory;
                    ReturnValue[c].LeadStatus.OptionListId = myContacts[c].LeadStatus.OptionListId;
                    ReturnValue[c].LeadStatus.ResourceId = myContacts[c].LeadStatus.ResourceId;
                    ReturnValue[c].LeadStatus.Modifiable = myContacts[c].LeadStatus.Modifiable;
                    ReturnValue[c].LeadStatus.FieldLabel = myContacts[c].LeadStatus.FieldLabel;
                    ReturnValue[c].LeadStatus.FieldName = myContacts[c].LeadStatus.FieldName;
                    ReturnValue[c].LeadStatus.Tag = myContacts[c].LeadStatus.Tag;
                    // Department and Division are plain text-layout fields, copied in the standard
                    // order.
                    ReturnValue[c].Department.MustBeUserOrGroupKey = myContacts[c].Department.MustBeUserOrGroupKey;
                    ReturnValue[c].Department.MustBeUserKey = myContacts[c].Department.MustBeUserKey;
                    ReturnValue[c].Department.MaximumCharacters = myContacts[c].Department.MaximumCharacters;
                    ReturnValue[c].Department.MinimumCharacters = myContacts[c].Department.MinimumCharacters;
                    ReturnValue[c].Department.Value = myContacts[c].Department.Value;
                    ReturnValue[c].Department.Key = myContacts[c].Department.Key;
                    ReturnValue[c].Department.OptionListDefined = myContacts[c].Department.OptionListDefined;
                    ReturnValue[c].Department.OptionListExclusive = myContacts[c].Department.OptionListExclusive;
                    ReturnValue[c].Department.Mandatory = myContacts[c].Department.Mandatory;
                    ReturnValue[c].Department.OptionListId = myContacts[c].Department.OptionListId;
                    ReturnValue[c].Department.ResourceId = myContacts[c].Department.ResourceId;
                    ReturnValue[c].Department.Modifiable = myContacts[c].Department.Modifiable;
                    ReturnValue[c].Department.FieldLabel = myContacts[c].Department.FieldLabel;
                    ReturnValue[c].Department.FieldName = myContacts[c].Department.FieldName;
                    ReturnValue[c].Department.Tag = myContacts[c].Department.Tag;
                    // Division is the last top-level field copied before the nested address group.
                    ReturnValue[c].Division.MustBeUserOrGroupKey = myContacts[c].Division.MustBeUserOrGroupKey;
                    ReturnValue[c].Division.MustBeUserKey = myContacts[c].Division.MustBeUserKey;
                    ReturnValue[c].Division.MaximumCharacters = myContacts[c].Division.MaximumCharacters;
                    ReturnValue[c].Division.MinimumCharacters = myContacts[c].Division.MinimumCharacters;
                    ReturnValue[c].Division.Value = myContacts[c].Division.Value;
                    ReturnValue[c].Division.Key = myContacts[c].Division.Key;
                    ReturnValue[c].Division.OptionListDefined = myContacts[c].Division.OptionListDefined;
                    ReturnValue[c].Division.OptionListExclusive = myContacts[c].Division.OptionListExclusive;
                    ReturnValue[c].Division.Mandatory = myContacts[c].Division.Mandatory;
                    ReturnValue[c].Division.OptionListId = myContacts[c].Division.OptionListId;
                    ReturnValue[c].Division.ResourceId = myContacts[c].Division.ResourceId;
                    ReturnValue[c].Division.Modifiable = myContacts[c].Division.Modifiable;
                    ReturnValue[c].Division.FieldLabel = myContacts[c].Division.FieldLabel;
                    ReturnValue[c].Division.FieldName = myContacts[c].Division.FieldName;
                    ReturnValue[c].Division.Tag = myContacts[c].Division.Tag;
                    // CurrentAddress is one level deeper, so each line names both
                    // ReturnValue[c].CurrentAddress and a sub-field. This relies on new Contact()
                    // having created CurrentAddress and each of its seven field objects.
                    // Description comes first, then AddressLine1, AddressLine2, City,
                    // StateProvince, ZipCode and Country, all with the fifteen-member text layout.
                    ReturnValue[c].CurrentAddress.Description.MustBeUserOrGroupKey = myContacts[c].CurrentAddress.Description.MustBeUserOrGroupKey;
                    ReturnValue[c].CurrentAddress.Description.MustBeUserKey = myContacts[c].CurrentAddress.Description.MustBeUserKey;
                    ReturnValue[c].CurrentAddress.Description.MaximumCharacters = myContacts[c].CurrentAddress.Description.MaximumCharacters;
                    ReturnValue[c].CurrentAddress.Description.MinimumCharacters = myContacts[c].CurrentAddress.Description.MinimumCharacters;
                    ReturnValue[c].CurrentAddress.Description.Value = myContacts[c].CurrentAddress.Description.Value;
                    ReturnValue[c].CurrentAddress.Description.Key = myContacts[c].CurrentAddress.Description.Key;
                    ReturnValue[c].CurrentAddress.Description.OptionListDefined = myContacts[c].CurrentAddress.Description.OptionListDefined;
                    ReturnValue[c].CurrentAddress.Description.OptionListExclusive = myContacts[c].CurrentAddress.Description.OptionListExclusive;
                    ReturnValue[c].CurrentAddress.Description.Mandatory = myContacts[c].CurrentAddress.Description.Mandatory;
                    ReturnValue[c].CurrentAddress.Description.OptionListId = myContacts[c].CurrentAddress.Description.OptionListId;
                    ReturnValue[c].CurrentAddress.Description.ResourceId = myContacts[c].CurrentAddress.Description.ResourceId;
                    ReturnValue[c].CurrentAddress.Description.Modifiable = myContacts[c].CurrentAddress.Description.Modifiable;
                    ReturnValue[c].CurrentAddress.Description.FieldLabel = myContacts[c].CurrentAddress.Description.FieldLabel;
                    ReturnValue[c].CurrentAddress.Description.FieldName = myContacts[c].CurrentAddress.Description.FieldName;
                    ReturnValue[c].CurrentAddress.Description.Tag = myContacts[c].CurrentAddress.Description.Tag;
                    // AddressLine1 and AddressLine2 are two separate field objects, each with its
                    // own character limits. Nothing here moves text from one line to the other.
                    ReturnValue[c].CurrentAddress.AddressLine1.MustBeUserOrGroupKey = myContacts[c].CurrentAddress.AddressLine1.MustBeUserOrGroupKey;
                    ReturnValue[c].CurrentAddress.AddressLine1.MustBeUserKey = myContacts[c].CurrentAddress.AddressLine1.MustBeUserKey;
                    ReturnValue[c].CurrentAddress.AddressLine1.MaximumCharacters = myContacts[c].CurrentAddress.AddressLine1.MaximumCharacters;
                    ReturnValue[c].CurrentAddress.AddressLine1.MinimumCharacters = myContacts[c].CurrentAddress.AddressLine1.MinimumCharacters;
                    ReturnValue[c].CurrentAddress.AddressLine1.Value = myContacts[c].CurrentAddress.AddressLine1.Value;
                    ReturnValue[c].CurrentAddress.AddressLine1.Key = myContacts[c].CurrentAddress.AddressLine1.Key;
                    ReturnValue[c].CurrentAddress.AddressLine1.OptionListDefined = myContacts[c].CurrentAddress.AddressLine1.OptionListDefined;
                    ReturnValue[c].CurrentAddress.AddressLine1.OptionListExclusive = myContacts[c].CurrentAddress.AddressLine1.OptionListExclusive;
                    ReturnValue[c].CurrentAddress.AddressLine1.Mandatory = myContacts[c].CurrentAddress.AddressLine1.Mandatory;
                    ReturnValue[c].CurrentAddress.AddressLine1.OptionListId = myContacts[c].CurrentAddress.AddressLine1.OptionListId;
                    ReturnValue[c].CurrentAddress.AddressLine1.ResourceId = myContacts[c].CurrentAddress.AddressLine1.ResourceId;
                    ReturnValue[c].CurrentAddress.AddressLine1.Modifiable = myContacts[c].CurrentAddress.AddressLine1.Modifiable;
                    ReturnValue[c].CurrentAddress.AddressLine1.FieldLabel = myContacts[c].CurrentAddress.AddressLine1.FieldLabel;
                    ReturnValue[c].CurrentAddress.AddressLine1.FieldName = myContacts[c].CurrentAddress.AddressLine1.FieldName;
                    ReturnValue[c].CurrentAddress.AddressLine1.Tag = myContacts[c].CurrentAddress.AddressLine1.Tag;
                    // AddressLine2 repeats AddressLine1's layout. Its Value is copied even when
                    // empty, like every other Value in the loop.
                    ReturnValue[c].CurrentAddress.AddressLine2.MustBeUserOrGroupKey = myContacts[c].CurrentAddress.AddressLine2.MustBeUserOrGroupKey;
                    ReturnValue[c].CurrentAddress.AddressLine2.MustBeUserKey = myContacts[c].CurrentAddress.AddressLine2.MustBeUserKey;
                    ReturnValue[c].CurrentAddress.AddressLine2.MaximumCharacters = myContacts[c].CurrentAddress.AddressLine2.MaximumCharacters;
                    ReturnValue[c].CurrentAddress.AddressLine2.MinimumCharacters = myContacts[c].CurrentAddress.AddressLine2.MinimumCharacters;
                    ReturnValue[c].CurrentAddress.AddressLine2.Value = myContacts[c].CurrentAddress.AddressLine2.Value;
                    ReturnValue[c].CurrentAddress.AddressLine2.Key = myContacts[c].CurrentAddress.AddressLine2.Key;
                    ReturnValue[c].CurrentAddress.AddressLine2.OptionListDefined = myContacts[c].CurrentAddress.AddressLine2.OptionListDefined;
                    ReturnValue[c].CurrentAddress.AddressLine2.OptionListExclusive = myContacts[c].CurrentAddress.AddressLine2.OptionListExclusive;
                    ReturnValue[c].CurrentAddress.AddressLine2.Mandatory = myContacts[c].CurrentAddress.AddressLine2.Mandatory;
                    ReturnValue[c].CurrentAddress.AddressLine2.OptionListId = myContacts[c].CurrentAddress.AddressLine2.OptionListId;
                    ReturnValue[c].CurrentAddress.AddressLine2.ResourceId = myContacts[c].CurrentAddress.AddressLine2.ResourceId;
                    ReturnValue[c].CurrentAddress.AddressLine2.Modifiable = myContacts[c].CurrentAddress.AddressLine2.Modifiable;
                    ReturnValue[c].CurrentAddress.AddressLine2.FieldLabel = myContacts[c].CurrentAddress.AddressLine2.FieldLabel;
                    ReturnValue[c].CurrentAddress.AddressLine2.FieldName = myContacts[c].CurrentAddress.AddressLine2.FieldName;
                    ReturnValue[c].CurrentAddress.AddressLine2.Tag = myContacts[c].CurrentAddress.AddressLine2.Tag;
                    // City uses the standard fifteen-member order inside the address group.
                    ReturnValue[c].CurrentAddress.City.MustBeUserOrGroupKey = myContacts[c].CurrentAddress.City.MustBeUserOrGroupKey;
                    ReturnValue[c].CurrentAddress.City.MustBeUserKey = myContacts[c].CurrentAddress.City.MustBeUserKey;
                    ReturnValue[c].CurrentAddress.City.MaximumCharacters = myContacts[c].CurrentAddress.City.MaximumCharacters;
                    ReturnValue[c].CurrentAddress.City.MinimumCharacters = myContacts[c].CurrentAddress.City.MinimumCharacters;
                    ReturnValue[c].CurrentAddress.City.Value = myContacts[c].CurrentAddress.City.Value;
                    ReturnValue[c].CurrentAddress.City.Key = myContacts[c].CurrentAddress.City.Key;
                    ReturnValue[c].CurrentAddress.City.OptionListDefined = myContacts[c].CurrentAddress.City.OptionListDefined;
                    ReturnValue[c].CurrentAddress.City.OptionListExclusive = myContacts[c].CurrentAddress.City.OptionListExclusive;
                    ReturnValue[c].CurrentAddress.City.Mandatory = myContacts[c].CurrentAddress.City.Mandatory;
                    ReturnValue[c].CurrentAddress.City.OptionListId = myContacts[c].CurrentAddress.City.OptionListId;
                    ReturnValue[c].CurrentAddress.City.ResourceId = myContacts[c].CurrentAddress.City.ResourceId;
                    ReturnValue[c].CurrentAddress.City.Modifiable = myContacts[c].CurrentAddress.City.Modifiable;
                    ReturnValue[c].CurrentAddress.City.FieldLabel = myContacts[c].CurrentAddress.City.FieldLabel;
                    ReturnValue[c].CurrentAddress.City.FieldName = myContacts[c].CurrentAddress.City.FieldName;
                    ReturnValue[c].CurrentAddress.City.Tag = myContacts[c].CurrentAddress.City.Tag;
                    // StateProvince is copied as text with its own option-list members, so any
                    // option list attached to it on the source is passed to the client by
                    // OptionListId.
                    ReturnValue[c].CurrentAddress.StateProvince.MustBeUserOrGroupKey = myContacts[c].CurrentAddress.StateProvince.MustBeUserOrGroupKey;
                    ReturnValue[c].CurrentAddress.StateProvince.MustBeUserKey = myContacts[c].CurrentAddress.StateProvince.MustBeUserKey;
                    ReturnValue[c].CurrentAddress.StateProvince.MaximumCharacters = myContacts[c].CurrentAddress.StateProvince.MaximumCharacters;
                    ReturnValue[c].CurrentAddress.StateProvince.MinimumCharacters = myContacts[c].CurrentAddress.StateProvince.MinimumCharacters;
                    ReturnValue[c].CurrentAddress.StateProvince.Value = myContacts[c].CurrentAddress.StateProvince.Value;
                    ReturnValue[c].CurrentAddress.StateProvince.Key = myContacts[c].CurrentAddress.StateProvince.Key;
                    ReturnValue[c].CurrentAddress.StateProvince.OptionListDefined = myContacts[c].CurrentAddress.StateProvince.OptionListDefined;
                    ReturnValue[c].CurrentAddress.StateProvince.OptionListExclusive = myContacts[c].CurrentAddress.StateProvince.OptionListExclusive;
                    ReturnValue[c].CurrentAddress.StateProvince.Mandatory = myContacts[c].CurrentAddress.StateProvince.Mandatory;
                    ReturnValue[c].CurrentAddress.StateProvince.OptionListId = myContacts[c].CurrentAddress.StateProvince.OptionListId;
                    ReturnValue[c].CurrentAddress.StateProvince.ResourceId = myContacts[c].CurrentAddress.StateProvince.ResourceId;
                    ReturnValue[c].CurrentAddress.StateProvince.Modifiable = myContacts[c].CurrentAddress.StateProvince.Modifiable;
                    ReturnValue[c].CurrentAddress.StateProvince.FieldLabel = myContacts[c].CurrentAddress.StateProvince.FieldLabel;
                    ReturnValue[c].CurrentAddress.StateProvince.FieldName = myContacts[c].CurrentAddress.StateProvince.FieldName;
                    ReturnValue[c].CurrentAddress.StateProvince.Tag = myContacts[c].CurrentAddress.StateProvince.Tag;
                    // ZipCode has the text layout like City, and nothing here checks its format or
                    // length against its MaximumCharacters.
                    ReturnValue[c].CurrentAddress.ZipCode.MustBeUserOrGroupKey = myContacts[c].CurrentAddress.ZipCode.MustBeUserOrGroupKey;
                    ReturnValue[c].CurrentAddress.ZipCode.MustBeUserKey = myContacts[c].CurrentAddress.ZipCode.MustBeUserKey;
                    ReturnValue[c].CurrentAddress.ZipCode.MaximumCharacters = myContacts[c].CurrentAddress.ZipCode.MaximumCharacters;
                    ReturnValue[c].CurrentAddress.ZipCode.MinimumCharacters = myContacts[c].CurrentAddress.ZipCode.MinimumCharacters;
                    ReturnValue[c].CurrentAddress.ZipCode.Value = myContacts[c].CurrentAddress.ZipCode.Value;
                    ReturnValue[c].CurrentAddress.ZipCode.Key = myContacts[c].CurrentAddress.ZipCode.Key;
                    ReturnValue[c].CurrentAddress.ZipCode.OptionListDefined = myContacts[c].CurrentAddress.ZipCode.OptionListDefined;
                    ReturnValue[c].CurrentAddress.ZipCode.OptionListExclusive = myContacts[c].CurrentAddress.ZipCode.OptionListExclusive;
                    ReturnValue[c].CurrentAddress.ZipCode.Mandatory = myContacts[c].CurrentAddress.ZipCode.Mandatory;
                    ReturnValue[c].CurrentAddress.ZipCode.OptionListId = myContacts[c].CurrentAddress.ZipCode.OptionListId;
                    ReturnValue[c].CurrentAddress.ZipCode.ResourceId = myContacts[c].CurrentAddress.ZipCode.ResourceId;
                    ReturnValue[c].CurrentAddress.ZipCode.Modifiable = myContacts[c].CurrentAddress.ZipCode.Modifiable;
                    ReturnValue[c].CurrentAddress.ZipCode.FieldLabel = myContacts[c].CurrentAddress.ZipCode.FieldLabel;
                    ReturnValue[c].CurrentAddress.ZipCode.FieldName = myContacts[c].CurrentAddress.ZipCode.FieldName;
                    ReturnValue[c].CurrentAddress.ZipCode.Tag = myContacts[c].CurrentAddress.ZipCode.Tag;
                    // Country is the last of the seven address sub-fields and follows the same
                    // layout.
                    ReturnValue[c].CurrentAddress.Country.MustBeUserOrGroupKey = myContacts[c].CurrentAddress.Country.MustBeUserOrGroupKey;
                    ReturnValue[c].CurrentAddress.Country.MustBeUserKey = myContacts[c].CurrentAddress.Country.MustBeUserKey;
                    ReturnValue[c].CurrentAddress.Country.MaximumCharacters = myContacts[c].CurrentAddress.Country.MaximumCharacters;
                    ReturnValue[c].CurrentAddress.Country.MinimumCharacters = myContacts[c].CurrentAddress.Country.MinimumCharacters;
                    ReturnValue[c].CurrentAddress.Country.Value = myContacts[c].CurrentAddress.Country.Value;
                    ReturnValue[c].CurrentAddress.Country.Key = myContacts[c].CurrentAddress.Country.Key;
                    ReturnValue[c].CurrentAddress.Country.OptionListDefined = myContacts[c].CurrentAddress.Country.OptionListDefined;
                    ReturnValue[c].CurrentAddress.Country.OptionListExclusive = myContacts[c].CurrentAddress.Country.OptionListExclusive;
                    ReturnValue[c].CurrentAddress.Country.Mandatory = myContacts[c].CurrentAddress.Country.Mandatory;
                    ReturnValue[c].CurrentAddress.Country.OptionListId = myContacts[c].CurrentAddress.Country.OptionListId;
                    ReturnValue[c].CurrentAddress.Country.ResourceId = myContacts[c].CurrentAddress.Country.ResourceId;
                    ReturnValue[c].CurrentAddress.Country.Modifiable = myContacts[c].CurrentAddress.Country.Modifiable;
                    ReturnValue[c].CurrentAddress.Country.FieldLabel = myContacts[c].CurrentAddress.Country.FieldLabel;
                    ReturnValue[c].CurrentAddress.Country.FieldName = myContacts[c].CurrentAddress.Country.FieldName;
                    ReturnValue[c].CurrentAddress.Country.Tag = myContacts[c].CurrentAddress.Country.Tag;
                    // The address object has its own Key in addition to the Keys of its seven
                    // sub-fields. It is copied after them, and CurrentAddress is the one address
                    // group this loop copies.
                    ReturnValue[c].CurrentAddress.Key = myContacts[c].CurrentAddress.Key;
                    // IsPartnerFieldMandatory is assigned as a whole in a single line, not member
                    // by member like the field objects above.
                    ReturnValue[c].IsPartnerFieldMandatory = myContacts[c].IsPartnerFieldMandatory;
                    // The contact's own Key is the last value set; after this line element c is
                    // complete and the loop moves on to c + 1. Take a list of 3 contacts and an
                    // MxException while filling element 1. Element 0 would be fully copied,
                    // element 1 partly copied and element 2 null, and the handler would set ret to
                    // false.
                    ReturnValue[c].Key = myContacts[c].Key;
                }
            }
            catch (MxException ex)
            {
                // Reached only for an MxException. The handler does not reset ReturnValue, so the
                // caller keeps whatever it already held. After a failed read that is the caller's
                // original array; after a failure during the copy, it is the partly filled new
                // one.
                ret = false;
                // A new ErrorMessage is built for each failure and replaces the null set at the
                // start. A caller that sees false can then read the two texts set below.
                errMsg = new ErrorMessage();
                // Detail and Message come from the exception's own ErrorDetail and ErrorMessage
                // members, not from the standard Exception.Message. Only what MxException puts
                // into those two reaches the client.
                errMsg.Detail = ex.ErrorDetail;
                // Message is set last. Nothing else from the exception, such as its stack trace or
                // inner exception, is put into errMsg.
                errMsg.Message = ex.ErrorMessage;
            }
            // This is the single exit: true after a full copy, including an empty one, and false
            // after an MxException. Exceptions of other types never reach this line.
            return ret;
        }
    }

