/*
 * Sends a caller's default address-book entry to a server-side entry access object and returns
 * that object's resulting state through the same ref parameter. Data moves in two stages around
 * one SetDefaultEntry call. First the incoming copy is read field by field into a fresh
 * Valraria.Data.DefaultEntry, and only fields the server-side object reports as Modifiable take
 * the caller's Value and Tag. Afterwards every field's value and metadata, plus both keys, are
 * written back onto the caller's object. The caller's object is only read before that call and
 * only written after it. An MxException becomes a false result with an ErrorMessage; other
 * exceptions propagate.
 */
using Valraria.Data;
using System.Web.Services;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns true when the inbound copy, SetDefaultEntry and the copy-back all complete, and
    /// false only when an MxException is caught. Because pDefaultEntry is passed by ref, the
    /// caller's own object carries the server-side results back: values, keys and per-field
    /// metadata such as limits and labels. sLoginString is used only to create the access object,
    /// and sUserKey only in the SetDefaultEntry call. An exception of any other type leaves the
    /// method without a result, with errMsg already assigned null.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessSetDefaultEntry(string sLoginString, ref DefaultEntry pDefaultEntry, string sUserKey, out ErrorMessage errMsg)
    {
        // Starts true and is changed only inside the MxException handler, so reaching the end of
        // the try block is the sole way to return true.
        bool bRslt = true;
        // An out parameter must be assigned on every path before return, so it is cleared here
        // first. The success path never writes it again. A caller can therefore tell success
        // (errMsg null, result true) from a handled failure (errMsg populated, result false).
        errMsg = null;
        
        // Creating the access object, both copy stages and SetDefaultEntry all share this one try
        // block. An MxException thrown at any step skips every later step and goes straight to the
        // handler, so the copy-back below runs only after SetDefaultEntry has returned normally.
        try
        {
            // GetAddressBookMaster is called on each request, and this method keeps no reference
            // to the master or to the access object after it returns.
            AddressBookMaster abMaster = GetAddressBookMaster();
            // The caller's login string is passed here and nowhere else. The resulting access
            // object is configured on the next statement and then used for exactly one call,
            // SetDefaultEntry.
            AbEntryAccess abEntryAccess = abMaster.CreateAbEntryAccess(sLoginString);
            // PopulateFieldLabels is turned off before the access object's single use. The
            // FieldLabel values sent back to the caller are whatever the server-side fields hold
            // after SetDefaultEntry runs under this setting. Changing this flag can therefore
            // change what the client receives in every FieldLabel of the copy-back.
            abEntryAccess.PopulateFieldLabels = false;
            // The working copy is built with its parameterless constructor rather than from the
            // incoming object. Each of its fields starts with the constructor's values and the
            // constructor's Modifiable flags. Those flags, not anything the caller sends, decide
            // below which fields accept caller data. All reads of field metadata in the copy-back
            // also come from this object, so it is the single source of what the caller is told.
            Valraria.Data.DefaultEntry tempDefaultEntry = new Valraria.Data.DefaultEntry();

            // Only a non-null, non-empty key is pushed into the working copy with ResetKey. Both
            // tests are needed, because reading Length on a null string throws
            // NullReferenceException, which the handler does not catch; pDefaultEntry itself must
            // be non-null for the same reason. Example: a caller sending Key = "" fails the second
            // test. The working copy keeps its constructor key, and the key copied back at the
            // very end is that key, not the empty string the caller sent.
            if (pDefaultEntry.Key != null && pDefaultEntry.Key.Length > 0)
                tempDefaultEntry.ResetKey(pDefaultEntry.Key);

            // The inbound stage starts here and repeats one pattern per field. Modifiable is read
            // from the server-side field, not the caller's copy, so flagging its own field
            // modifiable cannot force a write. Inside the gate a null Value is skipped, keeping
            // the constructor value, while Tag is copied even when null. Example: caller sends
            // MrMs.Value = null and Tag = "t". If the field is modifiable, Value keeps its default
            // and Tag becomes "t"; if not, neither changes. The MxField cast binds Modifiable and
            // Tag as MxField exposes them.
            if (((Valraria.Data.MxField)tempDefaultEntry.MrMs).Modifiable)
            {
                if (pDefaultEntry.MrMs.Value != null)
                    tempDefaultEntry.MrMs.Value = pDefaultEntry.MrMs.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.MrMs).Tag = pDefaultEntry.MrMs.Tag;
            }
            // FirstName uses the same gate. Each block reads the caller's sub-object, here
            // pDefaultEntry.FirstName, only when the server-side field is modifiable. If the
            // caller sent that sub-object as null, reading its Value throws
            // NullReferenceException, which is not an MxException and so leaves the method
            // unhandled. A null Value never overwrites the working copy; any non-null value does.
            if (((Valraria.Data.MxField)tempDefaultEntry.FirstName).Modifiable)
            {
                if (pDefaultEntry.FirstName.Value != null)
                    tempDefaultEntry.FirstName.Value = pDefaultEntry.FirstName.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.FirstName).Tag = pDefaultEntry.FirstName.Tag;
            }
            // For MiddleName, both the Value step and the Tag step sit inside the Modifiable test,
            // so a non-modifiable MiddleName ignores everything the caller put in it. The caller's
            // value is then replaced in the copy-back by the server-side one.
            if (((Valraria.Data.MxField)tempDefaultEntry.MiddleName).Modifiable)
            {
                if (pDefaultEntry.MiddleName.Value != null)
                    tempDefaultEntry.MiddleName.Value = pDefaultEntry.MiddleName.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.MiddleName).Tag = pDefaultEntry.MiddleName.Tag;
            }
            // LastName follows the same rule. Each field is handled independently of the others,
            // so LastName may take the caller's value while FirstName keeps its default. The
            // outcome depends only on each field's own Modifiable flag and whether its Value is
            // null.
            if (((Valraria.Data.MxField)tempDefaultEntry.LastName).Modifiable)
            {
                if (pDefaultEntry.LastName.Value != null)
                    tempDefaultEntry.LastName.Value = pDefaultEntry.LastName.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.LastName).Tag = pDefaultEntry.LastName.Tag;
            }
            // Position is copied without any length or option-list check, even though
            // MaximumCharacters and MinimumCharacters are later returned for this field. This
            // method copies the value exactly as sent.
            if (((Valraria.Data.MxField)tempDefaultEntry.Position).Modifiable)
            {
                if (pDefaultEntry.Position.Value != null)
                    tempDefaultEntry.Position.Value = pDefaultEntry.Position.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.Position).Tag = pDefaultEntry.Position.Tag;
            }
            // Salutation is copied under the same gate and null rule as the name fields. Its
            // option-list settings are only read on the way back and are never applied to the
            // incoming value by this method.
            if (((Valraria.Data.MxField)tempDefaultEntry.Salutation).Modifiable)
            {
                if (pDefaultEntry.Salutation.Value != null)
                    tempDefaultEntry.Salutation.Value = pDefaultEntry.Salutation.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.Salutation).Tag = pDefaultEntry.Salutation.Tag;
            }
            // When the caller leaves CompanyName's Value null, the working copy keeps whatever the
            // constructor set. That value goes to SetDefaultEntry and later back to the caller.
            if (((Valraria.Data.MxField)tempDefaultEntry.CompanyName).Modifiable)
            {
                if (pDefaultEntry.CompanyName.Value != null)
                    tempDefaultEntry.CompanyName.Value = pDefaultEntry.CompanyName.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.CompanyName).Tag = pDefaultEntry.CompanyName.Tag;
            }
            // Territory is copied like the other string-style fields. It is handled separately
            // from TerritoryStatus, which follows and uses a different copy rule.
            if (((Valraria.Data.MxField)tempDefaultEntry.Territory).Modifiable)
            {
                if (pDefaultEntry.Territory.Value != null)
                    tempDefaultEntry.Territory.Value = pDefaultEntry.Territory.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.Territory).Tag = pDefaultEntry.Territory.Tag;
            }
            // TerritoryStatus differs from the fields above: its Value is assigned with no null
            // test. Whenever the server-side field is modifiable, the caller's value replaces the
            // working copy's, whatever it is. In the copy-back this field carries MinimumValue and
            // MaximumValue instead of character limits and the user-key flags.
            if (((Valraria.Data.MxField)tempDefaultEntry.TerritoryStatus).Modifiable)
            {
                tempDefaultEntry.TerritoryStatus.Value = pDefaultEntry.TerritoryStatus.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.TerritoryStatus).Tag = pDefaultEntry.TerritoryStatus.Tag;
            }
            // FullName is copied as a field in its own right. This method neither derives it from
            // nor checks it against the first, middle and last name fields.
            if (((Valraria.Data.MxField)tempDefaultEntry.FullName).Modifiable)
            {
                if (pDefaultEntry.FullName.Value != null)
                    tempDefaultEntry.FullName.Value = pDefaultEntry.FullName.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.FullName).Tag = pDefaultEntry.FullName.Tag;
            }
            // ClientId returns to the string-style pattern: Value only when non-null, Tag always,
            // and both only when the server-side field is modifiable.
            if (((Valraria.Data.MxField)tempDefaultEntry.ClientId).Modifiable)
            {
                if (pDefaultEntry.ClientId.Value != null)
                    tempDefaultEntry.ClientId.Value = pDefaultEntry.ClientId.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.ClientId).Tag = pDefaultEntry.ClientId.Tag;
            }
            // ContactNumber, like TerritoryStatus, takes the caller's Value without a null test
            // when modifiable. It is returned later with MinimumValue and MaximumValue bounds
            // rather than character limits.
            if (((Valraria.Data.MxField)tempDefaultEntry.ContactNumber).Modifiable)
            {
                tempDefaultEntry.ContactNumber.Value = pDefaultEntry.ContactNumber.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.ContactNumber).Tag = pDefaultEntry.ContactNumber.Tag;
            }
            // The four phone numbers, their extensions and their descriptions are twelve separate
            // fields, each with its own block and gate. Phone1 can take the caller's value while
            // Phone1Extension keeps its default, if that extension is not modifiable or its Value
            // arrives null.
            if (((Valraria.Data.MxField)tempDefaultEntry.Phone1).Modifiable)
            {
                if (pDefaultEntry.Phone1.Value != null)
                    tempDefaultEntry.Phone1.Value = pDefaultEntry.Phone1.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.Phone1).Tag = pDefaultEntry.Phone1.Tag;
            }
            // Phone2 is gated on its own Modifiable flag; nothing ties it to Phone1's outcome.
            if (((Valraria.Data.MxField)tempDefaultEntry.Phone2).Modifiable)
            {
                if (pDefaultEntry.Phone2.Value != null)
                    tempDefaultEntry.Phone2.Value = pDefaultEntry.Phone2.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.Phone2).Tag = pDefaultEntry.Phone2.Tag;
            }
            // For Phone3, a null Value leaves the constructor value in place, and a non-null one
            // replaces it.
            if (((Valraria.Data.MxField)tempDefaultEntry.Phone3).Modifiable)
            {
                if (pDefaultEntry.Phone3.Value != null)
                    tempDefaultEntry.Phone3.Value = pDefaultEntry.Phone3.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.Phone3).Tag = pDefaultEntry.Phone3.Tag;
            }
            // Phone4 is the last numbered phone; the extensions follow in the same 1 to 4 order.
            if (((Valraria.Data.MxField)tempDefaultEntry.Phone4).Modifiable)
            {
                if (pDefaultEntry.Phone4.Value != null)
                    tempDefaultEntry.Phone4.Value = pDefaultEntry.Phone4.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.Phone4).Tag = pDefaultEntry.Phone4.Tag;
            }
            // Phone1Extension is copied independently of Phone1. Sending an extension without a
            // number, or a number without an extension, is not checked here.
            if (((Valraria.Data.MxField)tempDefaultEntry.Phone1Extension).Modifiable)
            {
                if (pDefaultEntry.Phone1Extension.Value != null)
                    tempDefaultEntry.Phone1Extension.Value = pDefaultEntry.Phone1Extension.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.Phone1Extension).Tag = pDefaultEntry.Phone1Extension.Tag;
            }
            // For Phone2Extension, Tag is copied even when Value was skipped as null, so a caller
            // can change the tag alone.
            if (((Valraria.Data.MxField)tempDefaultEntry.Phone2Extension).Modifiable)
            {
                if (pDefaultEntry.Phone2Extension.Value != null)
                    tempDefaultEntry.Phone2Extension.Value = pDefaultEntry.Phone2Extension.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.Phone2Extension).Tag = pDefaultEntry.Phone2Extension.Tag;
            }
            // A non-modifiable Phone3Extension ignores the caller's Tag as well as its Value.
            if (((Valraria.Data.MxField)tempDefaultEntry.Phone3Extension).Modifiable)
            {
                if (pDefaultEntry.Phone3Extension.Value != null)
                    tempDefaultEntry.Phone3Extension.Value = pDefaultEntry.Phone3Extension.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.Phone3Extension).Tag = pDefaultEntry.Phone3Extension.Tag;
            }
            // Phone4Extension closes the extension group; the descriptions follow in the same 1 to
            // 4 order.
            if (((Valraria.Data.MxField)tempDefaultEntry.Phone4Extension).Modifiable)
            {
                if (pDefaultEntry.Phone4Extension.Value != null)
                    tempDefaultEntry.Phone4Extension.Value = pDefaultEntry.Phone4Extension.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.Phone4Extension).Tag = pDefaultEntry.Phone4Extension.Tag;
            }
            // The four phone descriptions are also separate fields, gated one by one. A
            // description can be written even when its phone number is not modifiable.
            if (((Valraria.Data.MxField)tempDefaultEntry.Phone1Description).Modifiable)
            {
                if (pDefaultEntry.Phone1Description.Value != null)
                    tempDefaultEntry.Phone1Description.Value = pDefaultEntry.Phone1Description.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.Phone1Description).Tag = pDefaultEntry.Phone1Description.Tag;
            }
            // If the caller sends a null Phone2Description, the working copy keeps the
            // constructor's description.
            if (((Valraria.Data.MxField)tempDefaultEntry.Phone2Description).Modifiable)
            {
                if (pDefaultEntry.Phone2Description.Value != null)
                    tempDefaultEntry.Phone2Description.Value = pDefaultEntry.Phone2Description.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.Phone2Description).Tag = pDefaultEntry.Phone2Description.Tag;
            }
            if (((Valraria.Data.MxField)tempDefaultEntry.Phone3Description).Modifiable)
            {
                if (pDefaultEntry.Phone3Description.Value != null)
                    tempDefaultEntry.Phone3Description.Value = pDefaultEntry.Phone3Description.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.Phone3Description).Tag = pDefaultEntry.Phone3Description.Tag;
            }
            if (((Valraria.Data.MxField)tempDefaultEntry.Phone4Description).Modifiable)
            {
                if (pDefaultEntry.Phone4Description.Value != null)
                    tempDefaultEntry.Phone4Description.Value = pDefaultEntry.Phone4Description.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.Phone4Description).Tag = pDefaultEntry.Phone4Description.Tag;
            }
            // EmailAddress1 is gated and null-checked like the phone fields.
            if (((Valraria.Data.MxField)tempDefaultEntry.EmailAddress1).Modifiable)
            {
                if (pDefaultEntry.EmailAddress1.Value != null)
                    tempDefaultEntry.EmailAddress1.Value = pDefaultEntry.EmailAddress1.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress1).Tag = pDefaultEntry.EmailAddress1.Tag;
            }
            // EmailAddress1Description is copied separately from EmailAddress1, under its own
            // Modifiable flag.
            if (((Valraria.Data.MxField)tempDefaultEntry.EmailAddress1Description).Modifiable)
            {
                if (pDefaultEntry.EmailAddress1Description.Value != null)
                    tempDefaultEntry.EmailAddress1Description.Value = pDefaultEntry.EmailAddress1Description.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress1Description).Tag = pDefaultEntry.EmailAddress1Description.Tag;
            }
            if (((Valraria.Data.MxField)tempDefaultEntry.EmailAddress2Description).Modifiable)
            {
                if (pDefaultEntry.EmailAddress2Description.Value != null)
                    tempDefaultEntry.EmailAddress2Description.Value = pDefaultEntry.EmailAddress2Description.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress2Description).Tag = pDefaultEntry.EmailAddress2Description.Tag;
            }
            if (((Valraria.Data.MxField)tempDefaultEntry.EmailAddress3Description).Modifiable)
            {
                if (pDefaultEntry.EmailAddress3Description.Value != null)
                    tempDefaultEntry.EmailAddress3Description.Value = pDefaultEntry.EmailAddress3Description.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress3Description).Tag = pDefaultEntry.EmailAddress3Description.Tag;
            }
            // Date fields carry three parts, each null-tested on its own and assigned in the order
            // TimeValue, DateValue, Value. Because the tests are independent, a caller sending
            // only DateValue changes that part and leaves TimeValue and Value at the working
            // copy's own values. The single Modifiable test still gates all three parts and the
            // Tag together.
            if (((Valraria.Data.MxField)tempDefaultEntry.LastModifyDate).Modifiable)
            {
                if (pDefaultEntry.LastModifyDate.TimeValue != null)
                    tempDefaultEntry.LastModifyDate.TimeValue = pDefaultEntry.LastModifyDate.TimeValue;
                if (pDefaultEntry.LastModifyDate.DateValue != null)
                    tempDefaultEntry.LastModifyDate.DateValue = pDefaultEntry.LastModifyDate.DateValue;
                if (pDefaultEntry.LastModifyDate.Value != null)
                    tempDefaultEntry.LastModifyDate.Value = pDefaultEntry.LastModifyDate.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.LastModifyDate).Tag = pDefaultEntry.LastModifyDate.Tag;
            }
            // CreationDate uses the same three-part copy. If the server-side field reports it as
            // not modifiable, none of the caller's date parts reach the working copy, and the
            // caller later receives the server-side parts instead.
            if (((Valraria.Data.MxField)tempDefaultEntry.CreationDate).Modifiable)
            {
                if (pDefaultEntry.CreationDate.TimeValue != null)
                    tempDefaultEntry.CreationDate.TimeValue = pDefaultEntry.CreationDate.TimeValue;
                if (pDefaultEntry.CreationDate.DateValue != null)
                    tempDefaultEntry.CreationDate.DateValue = pDefaultEntry.CreationDate.DateValue;
                if (pDefaultEntry.CreationDate.Value != null)
                    tempDefaultEntry.CreationDate.Value = pDefaultEntry.CreationDate.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.CreationDate).Tag = pDefaultEntry.CreationDate.Tag;
            }
            // Creator is copied as plain data. The MustBeUserKey and MustBeUserOrGroupKey flags
            // returned for it later are not tested against the incoming value in this method.
            if (((Valraria.Data.MxField)tempDefaultEntry.Creator).Modifiable)
            {
                if (pDefaultEntry.Creator.Value != null)
                    tempDefaultEntry.Creator.Value = pDefaultEntry.Creator.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.Creator).Tag = pDefaultEntry.Creator.Tag;
            }
            // ModifiedBy follows the same gate and null rule as Creator.
            if (((Valraria.Data.MxField)tempDefaultEntry.ModifiedBy).Modifiable)
            {
                if (pDefaultEntry.ModifiedBy.Value != null)
                    tempDefaultEntry.ModifiedBy.Value = pDefaultEntry.ModifiedBy.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.ModifiedBy).Tag = pDefaultEntry.ModifiedBy.Tag;
            }
            // Owner is written only when the server-side field is modifiable. Otherwise the
            // constructor's owner value is what goes to SetDefaultEntry.
            if (((Valraria.Data.MxField)tempDefaultEntry.Owner).Modifiable)
            {
                if (pDefaultEntry.Owner.Value != null)
                    tempDefaultEntry.Owner.Value = pDefaultEntry.Owner.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.Owner).Tag = pDefaultEntry.Owner.Tag;
            }
            // ReadAccess is copied like Owner; a null from the caller keeps the working copy's
            // value rather than clearing it.
            if (((Valraria.Data.MxField)tempDefaultEntry.ReadAccess).Modifiable)
            {
                if (pDefaultEntry.ReadAccess.Value != null)
                    tempDefaultEntry.ReadAccess.Value = pDefaultEntry.ReadAccess.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.ReadAccess).Tag = pDefaultEntry.ReadAccess.Tag;
            }
            // PortalPin is copied under the same rule. This method neither transforms nor checks
            // the value; it moves it as sent.
            if (((Valraria.Data.MxField)tempDefaultEntry.PortalPin).Modifiable)
            {
                if (pDefaultEntry.PortalPin.Value != null)
                    tempDefaultEntry.PortalPin.Value = pDefaultEntry.PortalPin.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.PortalPin).Tag = pDefaultEntry.PortalPin.Tag;
            }
            // AccountManager takes Value only when non-null and Tag always, both inside the
            // Modifiable gate.
            if (((Valraria.Data.MxField)tempDefaultEntry.AccountManager).Modifiable)
            {
                if (pDefaultEntry.AccountManager.Value != null)
                    tempDefaultEntry.AccountManager.Value = pDefaultEntry.AccountManager.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.AccountManager).Tag = pDefaultEntry.AccountManager.Tag;
            }
            // LeadStatus is the third field whose Value is assigned with no null test. Like
            // TerritoryStatus and ContactNumber, it comes back with MinimumValue and MaximumValue
            // bounds.
            if (((Valraria.Data.MxField)tempDefaultEntry.LeadStatus).Modifiable)
            {
                tempDefaultEntry.LeadStatus.Value = pDefaultEntry.LeadStatus.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.LeadStatus).Tag = pDefaultEntry.LeadStatus.Tag;
            }
            // Department and Division are the last top-level fields of the inbound stage; the
            // address object follows.
            if (((Valraria.Data.MxField)tempDefaultEntry.Department).Modifiable)
            {
                if (pDefaultEntry.Department.Value != null)
                    tempDefaultEntry.Department.Value = pDefaultEntry.Department.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.Department).Tag = pDefaultEntry.Department.Tag;
            }
            // A non-modifiable Division keeps its constructor value no matter what the caller
            // sends.
            if (((Valraria.Data.MxField)tempDefaultEntry.Division).Modifiable)
            {
                if (pDefaultEntry.Division.Value != null)
                    tempDefaultEntry.Division.Value = pDefaultEntry.Division.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.Division).Tag = pDefaultEntry.Division.Tag;
            }
            // The nested address gets the same key rule as the entry: only a non-null, non-empty
            // caller key is applied. Its ResetKey runs before any address field is written, just
            // as the entry key is reset before the entry's fields. pDefaultEntry.CurrentAddress
            // must itself be non-null, because its Key is read unconditionally, ahead of any
            // Modifiable test.
            if (pDefaultEntry.CurrentAddress.Key != null && pDefaultEntry.CurrentAddress.Key.Length > 0)
                tempDefaultEntry.CurrentAddress.ResetKey(pDefaultEntry.CurrentAddress.Key);

            // Address fields are gated on the Modifiable flags of the working copy's own address
            // fields, reached through tempDefaultEntry.CurrentAddress. The working copy's address
            // object therefore decides which address parts accept caller data.
            if (((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.Description).Modifiable)
            {
                if (pDefaultEntry.CurrentAddress.Description.Value != null)
                    tempDefaultEntry.CurrentAddress.Description.Value = pDefaultEntry.CurrentAddress.Description.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.Description).Tag = pDefaultEntry.CurrentAddress.Description.Tag;
            }
            // AddressLine1 and AddressLine2 are separate fields. A null line from the caller
            // leaves that line at its default without affecting the other.
            if (((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.AddressLine1).Modifiable)
            {
                if (pDefaultEntry.CurrentAddress.AddressLine1.Value != null)
                    tempDefaultEntry.CurrentAddress.AddressLine1.Value = pDefaultEntry.CurrentAddress.AddressLine1.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.AddressLine1).Tag = pDefaultEntry.CurrentAddress.AddressLine1.Tag;
            }
            if (((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.AddressLine2).Modifiable)
            {
                if (pDefaultEntry.CurrentAddress.AddressLine2.Value != null)
                    tempDefaultEntry.CurrentAddress.AddressLine2.Value = pDefaultEntry.CurrentAddress.AddressLine2.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.AddressLine2).Tag = pDefaultEntry.CurrentAddress.AddressLine2.Tag;
            }
            // City follows the same gate and null rule as the other address fields.
            if (((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.City).Modifiable)
            {
                if (pDefaultEntry.CurrentAddress.City.Value != null)
                    tempDefaultEntry.CurrentAddress.City.Value = pDefaultEntry.CurrentAddress.City.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.City).Tag = pDefaultEntry.CurrentAddress.City.Tag;
            }
            // StateProvince is copied independently of Country; this method checks no relation
            // between them.
            if (((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.StateProvince).Modifiable)
            {
                if (pDefaultEntry.CurrentAddress.StateProvince.Value != null)
                    tempDefaultEntry.CurrentAddress.StateProvince.Value = pDefaultEntry.CurrentAddress.StateProvince.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.StateProvince).Tag = pDefaultEntry.CurrentAddress.StateProvince.Tag;
            }
            // A non-null ZipCode is moved as sent; no format check is done here.
            if (((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.ZipCode).Modifiable)
            {
                if (pDefaultEntry.CurrentAddress.ZipCode.Value != null)
                    tempDefaultEntry.CurrentAddress.ZipCode.Value = pDefaultEntry.CurrentAddress.ZipCode.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.ZipCode).Tag = pDefaultEntry.CurrentAddress.ZipCode.Tag;
            }
            // Country is the last address field; the inbound stage ends with the partner flag.
            if (((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.Country).Modifiable)
            {
                if (pDefaultEntry.CurrentAddress.Country.Value != null)
                    tempDefaultEntry.CurrentAddress.Country.Value = pDefaultEntry.CurrentAddress.Country.Value;
                ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.Country).Tag = pDefaultEntry.CurrentAddress.Country.Tag;
            }
            // IsPartnerFieldMandatory is copied with no Modifiable gate and no null test, so the
            // caller's value always reaches the working copy before SetDefaultEntry. It is
            // returned afterwards as the server-side object then holds it.
            tempDefaultEntry.IsPartnerFieldMandatory = pDefaultEntry.IsPartnerFieldMandatory;
            // This single call hands the working copy and the user key to the access object.
            // Everything before it only prepares tempDefaultEntry, and everything after only reads
            // tempDefaultEntry back, so values the call leaves on it, keys included, are what the
            // caller receives. If it throws MxException, the copy-back never runs. pDefaultEntry
            // then keeps exactly what the caller sent, because the inbound stage only read from
            // it.
            abEntryAccess.SetDefaultEntry(tempDefaultEntry, sUserKey);
            // The copy-back starts here and runs for every field, modifiable or not, so the caller
            // receives each field's current value and metadata. A string-style field gets fifteen
            // properties: Modifiable, the two user-key flags, the character limits, Value, Key,
            // OptionListDefined, OptionListExclusive, Mandatory, OptionListId, ResourceId,
            // FieldLabel, FieldName and Tag. Unlike the inbound stage, Value is copied with no
            // null test, so a server-side null reaches the caller. The user-key flags, limits and
            // Value are read through the field's own type; the rest go through the MxField cast.
            pDefaultEntry.MrMs.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.MrMs).Modifiable;
            pDefaultEntry.MrMs.MustBeUserOrGroupKey = tempDefaultEntry.MrMs.MustBeUserOrGroupKey;
            pDefaultEntry.MrMs.MustBeUserKey = tempDefaultEntry.MrMs.MustBeUserKey;
            pDefaultEntry.MrMs.MaximumCharacters = tempDefaultEntry.MrMs.MaximumCharacters;
            pDefaultEntry.MrMs.MinimumCharacters = tempDefaultEntry.MrMs.MinimumCharacters;
            pDefaultEntry.MrMs.Value = tempDefaultEntry.MrMs.Value;
            pDefaultEntry.MrMs.Key = ((Valraria.Data.MxField)tempDefaultEntry.MrMs).Key;
            pDefaultEntry.MrMs.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.MrMs).OptionListDefined;
            pDefaultEntry.MrMs.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.MrMs).OptionListExclusive;
            pDefaultEntry.MrMs.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.MrMs).Mandatory;
            pDefaultEntry.MrMs.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.MrMs).OptionListId;
            pDefaultEntry.MrMs.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.MrMs).ResourceId;
            pDefaultEntry.MrMs.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.MrMs).FieldLabel;
            pDefaultEntry.MrMs.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.MrMs).FieldName;
            pDefaultEntry.MrMs.Tag = ((Valraria.Data.MxField)tempDefaultEntry.MrMs).Tag;
            // Trace for FirstName: the caller sends Value "A". If the server-side field is
            // modifiable, the working copy takes "A", and this assignment returns whatever the
            // field holds after SetDefaultEntry. If it is not modifiable, the working copy kept
            // its constructor value. This assignment then overwrites the caller's "A" with that
            // value, so the caller sees what was kept.
            pDefaultEntry.FirstName.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.FirstName).Modifiable;
            pDefaultEntry.FirstName.MustBeUserOrGroupKey = tempDefaultEntry.FirstName.MustBeUserOrGroupKey;
            pDefaultEntry.FirstName.MustBeUserKey = tempDefaultEntry.FirstName.MustBeUserKey;
            pDefaultEntry.FirstName.MaximumCharacters = tempDefaultEntry.FirstName.MaximumCharacters;
            pDefaultEntry.FirstName.MinimumCharacters = tempDefaultEntry.FirstName.MinimumCharacters;
            pDefaultEntry.FirstName.Value = tempDefaultEntry.FirstName.Value;
            pDefaultEntry.FirstName.Key = ((Valraria.Data.MxField)tempDefaultEntry.FirstName).Key;
            pDefaultEntry.FirstName.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.FirstName).OptionListDefined;
            pDefaultEntry.FirstName.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.FirstName).OptionListExclusive;
            pDefaultEntry.FirstName.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.FirstName).Mandatory;
            pDefaultEntry.FirstName.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.FirstName).OptionListId;
            pDefaultEntry.FirstName.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.FirstName).ResourceId;
            pDefaultEntry.FirstName.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.FirstName).FieldLabel;
            pDefaultEntry.FirstName.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.FirstName).FieldName;
            pDefaultEntry.FirstName.Tag = ((Valraria.Data.MxField)tempDefaultEntry.FirstName).Tag;
            // The copy-back writes into the caller's sub-objects even for fields whose inbound
            // block was skipped as not modifiable. Every sub-object of pDefaultEntry must
            // therefore be non-null by this point, or a NullReferenceException escapes the
            // MxException handler.
            pDefaultEntry.MiddleName.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.MiddleName).Modifiable;
            pDefaultEntry.MiddleName.MustBeUserOrGroupKey = tempDefaultEntry.MiddleName.MustBeUserOrGroupKey;
            pDefaultEntry.MiddleName.MustBeUserKey = tempDefaultEntry.MiddleName.MustBeUserKey;
            pDefaultEntry.MiddleName.MaximumCharacters = tempDefaultEntry.MiddleName.MaximumCharacters;
            pDefaultEntry.MiddleName.MinimumCharacters = tempDefaultEntry.MiddleName.MinimumCharacters;
            pDefaultEntry.MiddleName.Value = tempDefaultEntry.MiddleName.Value;
            pDefaultEntry.MiddleName.Key = ((Valraria.Data.MxField)tempDefaultEntry.MiddleName).Key;
            pDefaultEntry.MiddleName.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.MiddleName).OptionListDefined;
            pDefaultEntry.MiddleName.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.MiddleName).OptionListExclusive;
            pDefaultEntry.MiddleName.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.MiddleName).Mandatory;
            pDefaultEntry.MiddleName.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.MiddleName).OptionListId;
            pDefaultEntry.MiddleName.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.MiddleName).ResourceId;
            pDefaultEntry.MiddleName.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.MiddleName).FieldLabel;
            pDefaultEntry.MiddleName.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.MiddleName).FieldName;
            pDefaultEntry.MiddleName.Tag = ((Valraria.Data.MxField)tempDefaultEntry.MiddleName).Tag;
            // LastName's Key is replaced by the server-side field's Key, as with every field, so
            // any per-field keys the caller sent are not kept.
            pDefaultEntry.LastName.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.LastName).Modifiable;
            pDefaultEntry.LastName.MustBeUserOrGroupKey = tempDefaultEntry.LastName.MustBeUserOrGroupKey;
            pDefaultEntry.LastName.MustBeUserKey = tempDefaultEntry.LastName.MustBeUserKey;
            pDefaultEntry.LastName.MaximumCharacters = tempDefaultEntry.LastName.MaximumCharacters;
            pDefaultEntry.LastName.MinimumCharacters = tempDefaultEntry.LastName.MinimumCharacters;
            pDefaultEntry.LastName.Value = tempDefaultEntry.LastName.Value;
            pDefaultEntry.LastName.Key = ((Valraria.Data.MxField)tempDefaultEntry.LastName).Key;
            pDefaultEntry.LastName.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.LastName).OptionListDefined;
            pDefaultEntry.LastName.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.LastName).OptionListExclusive;
            pDefaultEntry.LastName.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.LastName).Mandatory;
            pDefaultEntry.LastName.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.LastName).OptionListId;
            pDefaultEntry.LastName.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.LastName).ResourceId;
            pDefaultEntry.LastName.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.LastName).FieldLabel;
            pDefaultEntry.LastName.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.LastName).FieldName;
            pDefaultEntry.LastName.Tag = ((Valraria.Data.MxField)tempDefaultEntry.LastName).Tag;
            // Position's MaximumCharacters and MinimumCharacters give the caller the length bounds
            // of the server-side field. The method itself never compares the value against them.
            pDefaultEntry.Position.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.Position).Modifiable;
            pDefaultEntry.Position.MustBeUserOrGroupKey = tempDefaultEntry.Position.MustBeUserOrGroupKey;
            pDefaultEntry.Position.MustBeUserKey = tempDefaultEntry.Position.MustBeUserKey;
            pDefaultEntry.Position.MaximumCharacters = tempDefaultEntry.Position.MaximumCharacters;
            pDefaultEntry.Position.MinimumCharacters = tempDefaultEntry.Position.MinimumCharacters;
            pDefaultEntry.Position.Value = tempDefaultEntry.Position.Value;
            pDefaultEntry.Position.Key = ((Valraria.Data.MxField)tempDefaultEntry.Position).Key;
            pDefaultEntry.Position.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.Position).OptionListDefined;
            pDefaultEntry.Position.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.Position).OptionListExclusive;
            pDefaultEntry.Position.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.Position).Mandatory;
            pDefaultEntry.Position.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.Position).OptionListId;
            pDefaultEntry.Position.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.Position).ResourceId;
            pDefaultEntry.Position.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.Position).FieldLabel;
            pDefaultEntry.Position.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.Position).FieldName;
            pDefaultEntry.Position.Tag = ((Valraria.Data.MxField)tempDefaultEntry.Position).Tag;
            // Salutation's option-list data comes back as three properties: whether a list is
            // defined, whether it is exclusive, and its OptionListId. All three come from the
            // MxField view of the server-side field.
            pDefaultEntry.Salutation.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.Salutation).Modifiable;
            pDefaultEntry.Salutation.MustBeUserOrGroupKey = tempDefaultEntry.Salutation.MustBeUserOrGroupKey;
            pDefaultEntry.Salutation.MustBeUserKey = tempDefaultEntry.Salutation.MustBeUserKey;
            pDefaultEntry.Salutation.MaximumCharacters = tempDefaultEntry.Salutation.MaximumCharacters;
            pDefaultEntry.Salutation.MinimumCharacters = tempDefaultEntry.Salutation.MinimumCharacters;
            pDefaultEntry.Salutation.Value = tempDefaultEntry.Salutation.Value;
            pDefaultEntry.Salutation.Key = ((Valraria.Data.MxField)tempDefaultEntry.Salutation).Key;
            pDefaultEntry.Salutation.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.Salutation).OptionListDefined;
            pDefaultEntry.Salutation.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.Salutation).OptionListExclusive;
            pDefaultEntry.Salutation.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.Salutation).Mandatory;
            pDefaultEntry.Salutation.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.Salutation).OptionListId;
            pDefaultEntry.Salutation.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.Salutation).ResourceId;
            pDefaultEntry.Salutation.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.Salutation).FieldLabel;
            pDefaultEntry.Salutation.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.Salutation).FieldName;
            pDefaultEntry.Salutation.Tag = ((Valraria.Data.MxField)tempDefaultEntry.Salutation).Tag;
            // CompanyName's Mandatory flag is reported as the server-side field holds it; the
            // inbound stage did not consult it.
            pDefaultEntry.CompanyName.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.CompanyName).Modifiable;
            pDefaultEntry.CompanyName.MustBeUserOrGroupKey = tempDefaultEntry.CompanyName.MustBeUserOrGroupKey;
            pDefaultEntry.CompanyName.MustBeUserKey = tempDefaultEntry.CompanyName.MustBeUserKey;
            pDefaultEntry.CompanyName.MaximumCharacters = tempDefaultEntry.CompanyName.MaximumCharacters;
            pDefaultEntry.CompanyName.MinimumCharacters = tempDefaultEntry.CompanyName.MinimumCharacters;
            pDefaultEntry.CompanyName.Value = tempDefaultEntry.CompanyName.Value;
            pDefaultEntry.CompanyName.Key = ((Valraria.Data.MxField)tempDefaultEntry.CompanyName).Key;
            pDefaultEntry.CompanyName.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.CompanyName).OptionListDefined;
            pDefaultEntry.CompanyName.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.CompanyName).OptionListExclusive;
            pDefaultEntry.CompanyName.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.CompanyName).Mandatory;
            pDefaultEntry.CompanyName.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.CompanyName).OptionListId;
            pDefaultEntry.CompanyName.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.CompanyName).ResourceId;
            pDefaultEntry.CompanyName.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.CompanyName).FieldLabel;
            pDefaultEntry.CompanyName.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.CompanyName).FieldName;
            pDefaultEntry.CompanyName.Tag = ((Valraria.Data.MxField)tempDefaultEntry.CompanyName).Tag;
            // Territory returns with the fifteen string-style properties, while TerritoryStatus
            // right after uses the numeric set.
            pDefaultEntry.Territory.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.Territory).Modifiable;
            pDefaultEntry.Territory.MustBeUserOrGroupKey = tempDefaultEntry.Territory.MustBeUserOrGroupKey;
            pDefaultEntry.Territory.MustBeUserKey = tempDefaultEntry.Territory.MustBeUserKey;
            pDefaultEntry.Territory.MaximumCharacters = tempDefaultEntry.Territory.MaximumCharacters;
            pDefaultEntry.Territory.MinimumCharacters = tempDefaultEntry.Territory.MinimumCharacters;
            pDefaultEntry.Territory.Value = tempDefaultEntry.Territory.Value;
            pDefaultEntry.Territory.Key = ((Valraria.Data.MxField)tempDefaultEntry.Territory).Key;
            pDefaultEntry.Territory.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.Territory).OptionListDefined;
            pDefaultEntry.Territory.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.Territory).OptionListExclusive;
            pDefaultEntry.Territory.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.Territory).Mandatory;
            pDefaultEntry.Territory.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.Territory).OptionListId;
            pDefaultEntry.Territory.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.Territory).ResourceId;
            pDefaultEntry.Territory.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.Territory).FieldLabel;
            pDefaultEntry.Territory.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.Territory).FieldName;
            pDefaultEntry.Territory.Tag = ((Valraria.Data.MxField)tempDefaultEntry.Territory).Tag;
            // TerritoryStatus has a thirteen-property shape. Value comes first, then MaximumValue
            // and MinimumValue, Key, OptionListDefined, OptionListExclusive, Mandatory,
            // OptionListId and ResourceId, then Modifiable, FieldLabel, FieldName and Tag. It has
            // no user-key flags or character limits, and Modifiable comes late in the sequence
            // rather than first.
            pDefaultEntry.TerritoryStatus.Value = tempDefaultEntry.TerritoryStatus.Value;
            pDefaultEntry.TerritoryStatus.MaximumValue = tempDefaultEntry.TerritoryStatus.MaximumValue;
            pDefaultEntry.TerritoryStatus.MinimumValue = tempDefaultEntry.TerritoryStatus.MinimumValue;
            pDefaultEntry.TerritoryStatus.Key = ((Valraria.Data.MxField)tempDefaultEntry.TerritoryStatus).Key;
            pDefaultEntry.TerritoryStatus.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.TerritoryStatus).OptionListDefined;
            pDefaultEntry.TerritoryStatus.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.TerritoryStatus).OptionListExclusive;
            pDefaultEntry.TerritoryStatus.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.TerritoryStatus).Mandatory;
            pDefaultEntry.TerritoryStatus.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.TerritoryStatus).OptionListId;
            pDefaultEntry.TerritoryStatus.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.TerritoryStatus).ResourceId;
            pDefaultEntry.TerritoryStatus.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.TerritoryStatus).Modifiable;
            pDefaultEntry.TerritoryStatus.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.TerritoryStatus).FieldLabel;
            pDefaultEntry.TerritoryStatus.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.TerritoryStatus).FieldName;
            pDefaultEntry.TerritoryStatus.Tag = ((Valraria.Data.MxField)tempDefaultEntry.TerritoryStatus).Tag;
            // FullName goes back as the server-side field holds it, independent of the name parts
            // returned above.
            pDefaultEntry.FullName.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.FullName).Modifiable;
            pDefaultEntry.FullName.MustBeUserOrGroupKey = tempDefaultEntry.FullName.MustBeUserOrGroupKey;
            pDefaultEntry.FullName.MustBeUserKey = tempDefaultEntry.FullName.MustBeUserKey;
            pDefaultEntry.FullName.MaximumCharacters = tempDefaultEntry.FullName.MaximumCharacters;
            pDefaultEntry.FullName.MinimumCharacters = tempDefaultEntry.FullName.MinimumCharacters;
            pDefaultEntry.FullName.Value = tempDefaultEntry.FullName.Value;
            pDefaultEntry.FullName.Key = ((Valraria.Data.MxField)tempDefaultEntry.FullName).Key;
            pDefaultEntry.FullName.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.FullName).OptionListDefined;
            pDefaultEntry.FullName.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.FullName).OptionListExclusive;
            pDefaultEntry.FullName.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.FullName).Mandatory;
            pDefaultEntry.FullName.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.FullName).OptionListId;
            pDefaultEntry.FullName.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.FullName).ResourceId;
            pDefaultEntry.FullName.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.FullName).FieldLabel;
            pDefaultEntry.FullName.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.FullName).FieldName;
            pDefaultEntry.FullName.Tag = ((Valraria.Data.MxField)tempDefaultEntry.FullName).Tag;
            // ClientId's FieldName and FieldLabel are returned like every other field's.
            // FieldLabel reflects the PopulateFieldLabels setting made before SetDefaultEntry.
            pDefaultEntry.ClientId.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.ClientId).Modifiable;
            pDefaultEntry.ClientId.MustBeUserOrGroupKey = tempDefaultEntry.ClientId.MustBeUserOrGroupKey;
            pDefaultEntry.ClientId.MustBeUserKey = tempDefaultEntry.ClientId.MustBeUserKey;
            pDefaultEntry.ClientId.MaximumCharacters = tempDefaultEntry.ClientId.MaximumCharacters;
            pDefaultEntry.ClientId.MinimumCharacters = tempDefaultEntry.ClientId.MinimumCharacters;
            pDefaultEntry.ClientId.Value = tempDefaultEntry.ClientId.Value;
            pDefaultEntry.ClientId.Key = ((Valraria.Data.MxField)tempDefaultEntry.ClientId).Key;
            pDefaultEntry.ClientId.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.ClientId).OptionListDefined;
            pDefaultEntry.ClientId.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.ClientId).OptionListExclusive;
            pDefaultEntry.ClientId.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.ClientId).Mandatory;
            pDefaultEntry.ClientId.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.ClientId).OptionListId;
            pDefaultEntry.ClientId.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.ClientId).ResourceId;
            pDefaultEntry.ClientId.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.ClientId).FieldLabel;
            pDefaultEntry.ClientId.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.ClientId).FieldName;
            pDefaultEntry.ClientId.Tag = ((Valraria.Data.MxField)tempDefaultEntry.ClientId).Tag;
            // ContactNumber uses the same thirteen-property numeric shape as TerritoryStatus, with
            // MaximumValue and MinimumValue bounds.
            pDefaultEntry.ContactNumber.Value = tempDefaultEntry.ContactNumber.Value;
            pDefaultEntry.ContactNumber.MaximumValue = tempDefaultEntry.ContactNumber.MaximumValue;
            pDefaultEntry.ContactNumber.MinimumValue = tempDefaultEntry.ContactNumber.MinimumValue;
            pDefaultEntry.ContactNumber.Key = ((Valraria.Data.MxField)tempDefaultEntry.ContactNumber).Key;
            pDefaultEntry.ContactNumber.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.ContactNumber).OptionListDefined;
            pDefaultEntry.ContactNumber.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.ContactNumber).OptionListExclusive;
            pDefaultEntry.ContactNumber.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.ContactNumber).Mandatory;
            pDefaultEntry.ContactNumber.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.ContactNumber).OptionListId;
            pDefaultEntry.ContactNumber.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.ContactNumber).ResourceId;
            pDefaultEntry.ContactNumber.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.ContactNumber).Modifiable;
            pDefaultEntry.ContactNumber.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.ContactNumber).FieldLabel;
            pDefaultEntry.ContactNumber.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.ContactNumber).FieldName;
            pDefaultEntry.ContactNumber.Tag = ((Valraria.Data.MxField)tempDefaultEntry.ContactNumber).Tag;
            // Phone1 through Phone4 each return the full string-style set. The caller receives
            // limits and option-list data for all four even if it sent values for only some.
            pDefaultEntry.Phone1.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.Phone1).Modifiable;
            pDefaultEntry.Phone1.MustBeUserOrGroupKey = tempDefaultEntry.Phone1.MustBeUserOrGroupKey;
            pDefaultEntry.Phone1.MustBeUserKey = tempDefaultEntry.Phone1.MustBeUserKey;
            pDefaultEntry.Phone1.MaximumCharacters = tempDefaultEntry.Phone1.MaximumCharacters;
            pDefaultEntry.Phone1.MinimumCharacters = tempDefaultEntry.Phone1.MinimumCharacters;
            pDefaultEntry.Phone1.Value = tempDefaultEntry.Phone1.Value;
            pDefaultEntry.Phone1.Key = ((Valraria.Data.MxField)tempDefaultEntry.Phone1).Key;
            pDefaultEntry.Phone1.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.Phone1).OptionListDefined;
            pDefaultEntry.Phone1.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.Phone1).OptionListExclusive;
            pDefaultEntry.Phone1.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.Phone1).Mandatory;
            pDefaultEntry.Phone1.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.Phone1).OptionListId;
            pDefaultEntry.Phone1.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.Phone1).ResourceId;
            pDefaultEntry.Phone1.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.Phone1).FieldLabel;
            pDefaultEntry.Phone1.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.Phone1).FieldName;
            pDefaultEntry.Phone1.Tag = ((Valraria.Data.MxField)tempDefaultEntry.Phone1).Tag;
            // Phone2's ResourceId is copied through the MxField cast, like the other identifier
            // properties.
            pDefaultEntry.Phone2.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.Phone2).Modifiable;
            pDefaultEntry.Phone2.MustBeUserOrGroupKey = tempDefaultEntry.Phone2.MustBeUserOrGroupKey;
            pDefaultEntry.Phone2.MustBeUserKey = tempDefaultEntry.Phone2.MustBeUserKey;
            pDefaultEntry.Phone2.MaximumCharacters = tempDefaultEntry.Phone2.MaximumCharacters;
            pDefaultEntry.Phone2.MinimumCharacters = tempDefaultEntry.Phone2.MinimumCharacters;
            pDefaultEntry.Phone2.Value = tempDefaultEntry.Phone2.Value;
            pDefaultEntry.Phone2.Key = ((Valraria.Data.MxField)tempDefaultEntry.Phone2).Key;
            pDefaultEntry.Phone2.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.Phone2).OptionListDefined;
            pDefaultEntry.Phone2.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.Phone2).OptionListExclusive;
            pDefaultEntry.Phone2.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.Phone2).Mandatory;
            pDefaultEntry.Phone2.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.Phone2).OptionListId;
            pDefaultEntry.Phone2.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.Phone2).ResourceId;
            pDefaultEntry.Phone2.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.Phone2).FieldLabel;
            pDefaultEntry.Phone2.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.Phone2).FieldName;
            pDefaultEntry.Phone2.Tag = ((Valraria.Data.MxField)tempDefaultEntry.Phone2).Tag;
            pDefaultEntry.Phone3.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.Phone3).Modifiable;
            pDefaultEntry.Phone3.MustBeUserOrGroupKey = tempDefaultEntry.Phone3.MustBeUserOrGroupKey;
            pDefaultEntry.Phone3.MustBeUserKey = tempDefaultEntry.Phone3.MustBeUserKey;
            pDefaultEntry.Phone3.MaximumCharacters = tempDefaultEntry.Phone3.MaximumCharacters;
            pDefaultEntry.Phone3.MinimumCharacters = tempDefaultEntry.Phone3.MinimumCharacters;
            pDefaultEntry.Phone3.Value = tempDefaultEntry.Phone3.Value;
            pDefaultEntry.Phone3.Key = ((Valraria.Data.MxField)tempDefaultEntry.Phone3).Key;
            pDefaultEntry.Phone3.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.Phone3).OptionListDefined;
            pDefaultEntry.Phone3.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.Phone3).OptionListExclusive;
            pDefaultEntry.Phone3.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.Phone3).Mandatory;
            pDefaultEntry.Phone3.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.Phone3).OptionListId;
            pDefaultEntry.Phone3.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.Phone3).ResourceId;
            pDefaultEntry.Phone3.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.Phone3).FieldLabel;
            pDefaultEntry.Phone3.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.Phone3).FieldName;
            pDefaultEntry.Phone3.Tag = ((Valraria.Data.MxField)tempDefaultEntry.Phone3).Tag;
            pDefaultEntry.Phone4.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.Phone4).Modifiable;
            pDefaultEntry.Phone4.MustBeUserOrGroupKey = tempDefaultEntry.Phone4.MustBeUserOrGroupKey;
            pDefaultEntry.Phone4.MustBeUserKey = tempDefaultEntry.Phone4.MustBeUserKey;
            pDefaultEntry.Phone4.MaximumCharacters = tempDefaultEntry.Phone4.MaximumCharacters;
            pDefaultEntry.Phone4.MinimumCharacters = tempDefaultEntry.Phone4.MinimumCharacters;
            pDefaultEntry.Phone4.Value = tempDefaultEntry.Phone4.Value;
            pDefaultEntry.Phone4.Key = ((Valraria.Data.MxField)tempDefaultEntry.Phone4).Key;
            pDefaultEntry.Phone4.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.Phone4).OptionListDefined;
            pDefaultEntry.Phone4.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.Phone4).OptionListExclusive;
            pDefaultEntry.Phone4.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.Phone4).Mandatory;
            pDefaultEntry.Phone4.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.Phone4).OptionListId;
            pDefaultEntry.Phone4.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.Phone4).ResourceId;
            pDefaultEntry.Phone4.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.Phone4).FieldLabel;
            pDefaultEntry.Phone4.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.Phone4).FieldName;
            pDefaultEntry.Phone4.Tag = ((Valraria.Data.MxField)tempDefaultEntry.Phone4).Tag;
            // Each phone extension returns its own limits and flags, read from its own field
            // rather than from the number it belongs to.
            pDefaultEntry.Phone1Extension.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.Phone1Extension).Modifiable;
            pDefaultEntry.Phone1Extension.MustBeUserOrGroupKey = tempDefaultEntry.Phone1Extension.MustBeUserOrGroupKey;
            pDefaultEntry.Phone1Extension.MustBeUserKey = tempDefaultEntry.Phone1Extension.MustBeUserKey;
            pDefaultEntry.Phone1Extension.MaximumCharacters = tempDefaultEntry.Phone1Extension.MaximumCharacters;
            pDefaultEntry.Phone1Extension.MinimumCharacters = tempDefaultEntry.Phone1Extension.MinimumCharacters;
            pDefaultEntry.Phone1Extension.Value = tempDefaultEntry.Phone1Extension.Value;
            pDefaultEntry.Phone1Extension.Key = ((Valraria.Data.MxField)tempDefaultEntry.Phone1Extension).Key;
            pDefaultEntry.Phone1Extension.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.Phone1Extension).OptionListDefined;
            pDefaultEntry.Phone1Extension.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.Phone1Extension).OptionListExclusive;
            pDefaultEntry.Phone1Extension.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.Phone1Extension).Mandatory;
            pDefaultEntry.Phone1Extension.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.Phone1Extension).OptionListId;
            pDefaultEntry.Phone1Extension.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.Phone1Extension).ResourceId;
            pDefaultEntry.Phone1Extension.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.Phone1Extension).FieldLabel;
            pDefaultEntry.Phone1Extension.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.Phone1Extension).FieldName;
            pDefaultEntry.Phone1Extension.Tag = ((Valraria.Data.MxField)tempDefaultEntry.Phone1Extension).Tag;
            // Phone2Extension's character limits come from its own server-side field, not from
            // Phone2.
            pDefaultEntry.Phone2Extension.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.Phone2Extension).Modifiable;
            pDefaultEntry.Phone2Extension.MustBeUserOrGroupKey = tempDefaultEntry.Phone2Extension.MustBeUserOrGroupKey;
            pDefaultEntry.Phone2Extension.MustBeUserKey = tempDefaultEntry.Phone2Extension.MustBeUserKey;
            pDefaultEntry.Phone2Extension.MaximumCharacters = tempDefaultEntry.Phone2Extension.MaximumCharacters;
            pDefaultEntry.Phone2Extension.MinimumCharacters = tempDefaultEntry.Phone2Extension.MinimumCharacters;
            pDefaultEntry.Phone2Extension.Value = tempDefaultEntry.Phone2Extension.Value;
            pDefaultEntry.Phone2Extension.Key = ((Valraria.Data.MxField)tempDefaultEntry.Phone2Extension).Key;
            pDefaultEntry.Phone2Extension.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.Phone2Extension).OptionListDefined;
            pDefaultEntry.Phone2Extension.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.Phone2Extension).OptionListExclusive;
            pDefaultEntry.Phone2Extension.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.Phone2Extension).Mandatory;
            pDefaultEntry.Phone2Extension.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.Phone2Extension).OptionListId;
            pDefaultEntry.Phone2Extension.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.Phone2Extension).ResourceId;
            pDefaultEntry.Phone2Extension.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.Phone2Extension).FieldLabel;
            pDefaultEntry.Phone2Extension.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.Phone2Extension).FieldName;
            pDefaultEntry.Phone2Extension.Tag = ((Valraria.Data.MxField)tempDefaultEntry.Phone2Extension).Tag;
            pDefaultEntry.Phone3Extension.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.Phone3Extension).Modifiable;
            pDefaultEntry.Phone3Extension.MustBeUserOrGroupKey = tempDefaultEntry.Phone3Extension.MustBeUserOrGroupKey;
            pDefaultEntry.Phone3Extension.MustBeUserKey = tempDefaultEntry.Phone3Extension.MustBeUserKey;
            pDefaultEntry.Phone3Extension.MaximumCharacters = tempDefaultEntry.Phone3Extension.MaximumCharacters;
            pDefaultEntry.Phone3Extension.MinimumCharacters = tempDefaultEntry.Phone3Extension.MinimumCharacters;
            pDefaultEntry.Phone3Extension.Value = tempDefaultEntry.Phone3Extension.Value;
            pDefaultEntry.Phone3Extension.Key = ((Valraria.Data.MxField)tempDefaultEntry.Phone3Extension).Key;
            pDefaultEntry.Phone3Extension.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.Phone3Extension).OptionListDefined;
            pDefaultEntry.Phone3Extension.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.Phone3Extension).OptionListExclusive;
            pDefaultEntry.Phone3Extension.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.Phone3Extension).Mandatory;
            pDefaultEntry.Phone3Extension.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.Phone3Extension).OptionListId;
            pDefaultEntry.Phone3Extension.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.Phone3Extension).ResourceId;
            pDefaultEntry.Phone3Extension.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.Phone3Extension).FieldLabel;
            pDefaultEntry.Phone3Extension.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.Phone3Extension).FieldName;
            pDefaultEntry.Phone3Extension.Tag = ((Valraria.Data.MxField)tempDefaultEntry.Phone3Extension).Tag;
            pDefaultEntry.Phone4Extension.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.Phone4Extension).Modifiable;
            pDefaultEntry.Phone4Extension.MustBeUserOrGroupKey = tempDefaultEntry.Phone4Extension.MustBeUserOrGroupKey;
            pDefaultEntry.Phone4Extension.MustBeUserKey = tempDefaultEntry.Phone4Extension.MustBeUserKey;
            pDefaultEntry.Phone4Extension.MaximumCharacters = tempDefaultEntry.Phone4Extension.MaximumCharacters;
            pDefaultEntry.Phone4Extension.MinimumCharacters = tempDefaultEntry.Phone4Extension.MinimumCharacters;
            pDefaultEntry.Phone4Extension.Value = tempDefaultEntry.Phone4Extension.Value;
            pDefaultEntry.Phone4Extension.Key = ((Valraria.Data.MxField)tempDefaultEntry.Phone4Extension).Key;
            pDefaultEntry.Phone4Extension.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.Phone4Extension).OptionListDefined;
            pDefaultEntry.Phone4Extension.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.Phone4Extension).OptionListExclusive;
            pDefaultEntry.Phone4Extension.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.Phone4Extension).Mandatory;
            pDefaultEntry.Phone4Extension.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.Phone4Extension).OptionListId;
            pDefaultEntry.Phone4Extension.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.Phone4Extension).ResourceId;
            pDefaultEntry.Phone4Extension.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.Phone4Extension).FieldLabel;
            pDefaultEntry.Phone4Extension.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.Phone4Extension).FieldName;
            pDefaultEntry.Phone4Extension.Tag = ((Valraria.Data.MxField)tempDefaultEntry.Phone4Extension).Tag;
            // Phone descriptions come back with their own Mandatory and option-list data, read
            // from their own fields rather than from the phone numbers.
            pDefaultEntry.Phone1Description.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.Phone1Description).Modifiable;
            pDefaultEntry.Phone1Description.MustBeUserOrGroupKey = tempDefaultEntry.Phone1Description.MustBeUserOrGroupKey;
            pDefaultEntry.Phone1Description.MustBeUserKey = tempDefaultEntry.Phone1Description.MustBeUserKey;
            pDefaultEntry.Phone1Description.MaximumCharacters = tempDefaultEntry.Phone1Description.MaximumCharacters;
            pDefaultEntry.Phone1Description.MinimumCharacters = tempDefaultEntry.Phone1Description.MinimumCharacters;
            pDefaultEntry.Phone1Description.Value = tempDefaultEntry.Phone1Description.Value;
            pDefaultEntry.Phone1Description.Key = ((Valraria.Data.MxField)tempDefaultEntry.Phone1Description).Key;
            pDefaultEntry.Phone1Description.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.Phone1Description).OptionListDefined;
            pDefaultEntry.Phone1Description.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.Phone1Description).OptionListExclusive;
            pDefaultEntry.Phone1Description.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.Phone1Description).Mandatory;
            pDefaultEntry.Phone1Description.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.Phone1Description).OptionListId;
            pDefaultEntry.Phone1Description.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.Phone1Description).ResourceId;
            pDefaultEntry.Phone1Description.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.Phone1Description).FieldLabel;
            pDefaultEntry.Phone1Description.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.Phone1Description).FieldName;
            pDefaultEntry.Phone1Description.Tag = ((Valraria.Data.MxField)tempDefaultEntry.Phone1Description).Tag;
            pDefaultEntry.Phone2Description.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.Phone2Description).Modifiable;
            pDefaultEntry.Phone2Description.MustBeUserOrGroupKey = tempDefaultEntry.Phone2Description.MustBeUserOrGroupKey;
            pDefaultEntry.Phone2Description.MustBeUserKey = tempDefaultEntry.Phone2Description.MustBeUserKey;
            pDefaultEntry.Phone2Description.MaximumCharacters = tempDefaultEntry.Phone2Description.MaximumCharacters;
            pDefaultEntry.Phone2Description.MinimumCharacters = tempDefaultEntry.Phone2Description.MinimumCharacters;
            pDefaultEntry.Phone2Description.Value = tempDefaultEntry.Phone2Description.Value;
            pDefaultEntry.Phone2Description.Key = ((Valraria.Data.MxField)tempDefaultEntry.Phone2Description).Key;
            pDefaultEntry.Phone2Description.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.Phone2Description).OptionListDefined;
            pDefaultEntry.Phone2Description.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.Phone2Description).OptionListExclusive;
            pDefaultEntry.Phone2Description.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.Phone2Description).Mandatory;
            pDefaultEntry.Phone2Description.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.Phone2Description).OptionListId;
            pDefaultEntry.Phone2Description.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.Phone2Description).ResourceId;
            pDefaultEntry.Phone2Description.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.Phone2Description).FieldLabel;
            pDefaultEntry.Phone2Description.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.Phone2Description).FieldName;
            pDefaultEntry.Phone2Description.Tag = ((Valraria.Data.MxField)tempDefaultEntry.Phone2Description).Tag;
            pDefaultEntry.Phone3Description.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.Phone3Description).Modifiable;
            pDefaultEntry.Phone3Description.MustBeUserOrGroupKey = tempDefaultEntry.Phone3Description.MustBeUserOrGroupKey;
            pDefaultEntry.Phone3Description.MustBeUserKey = tempDefaultEntry.Phone3Description.MustBeUserKey;
            pDefaultEntry.Phone3Description.MaximumCharacters = tempDefaultEntry.Phone3Description.MaximumCharacters;
            pDefaultEntry.Phone3Description.MinimumCharacters = tempDefaultEntry.Phone3Description.MinimumCharacters;
            pDefaultEntry.Phone3Description.Value = tempDefaultEntry.Phone3Description.Value;
            pDefaultEntry.Phone3Description.Key = ((Valraria.Data.MxField)tempDefaultEntry.Phone3Description).Key;
            pDefaultEntry.Phone3Description.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.Phone3Description).OptionListDefined;
            pDefaultEntry.Phone3Description.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.Phone3Description).OptionListExclusive;
            pDefaultEntry.Phone3Description.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.Phone3Description).Mandatory;
            pDefaultEntry.Phone3Description.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.Phone3Description).OptionListId;
            pDefaultEntry.Phone3Description.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.Phone3Description).ResourceId;
            pDefaultEntry.Phone3Description.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.Phone3Description).FieldLabel;
            pDefaultEntry.Phone3Description.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.Phone3Description).FieldName;
            pDefaultEntry.Phone3Description.Tag = ((Valraria.Data.MxField)tempDefaultEntry.Phone3Description).Tag;
            pDefaultEntry.Phone4Description.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.Phone4Description).Modifiable;
            pDefaultEntry.Phone4Description.MustBeUserOrGroupKey = tempDefaultEntry.Phone4Description.MustBeUserOrGroupKey;
            pDefaultEntry.Phone4Description.MustBeUserKey = tempDefaultEntry.Phone4Description.MustBeUserKey;
            pDefaultEntry.Phone4Description.MaximumCharacters = tempDefaultEntry.Phone4Description.MaximumCharacters;
            pDefaultEntry.Phone4Description.MinimumCharacters = tempDefaultEntry.Phone4Description.MinimumCharacters;
            pDefaultEntry.Phone4Description.Value = tempDefaultEntry.Phone4Description.Value;
            pDefaultEntry.Phone4Description.Key = ((Valraria.Data.MxField)tempDefaultEntry.Phone4Description).Key;
            pDefaultEntry.Phone4Description.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.Phone4Description).OptionListDefined;
            pDefaultEntry.Phone4Description.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.Phone4Description).OptionListExclusive;
            pDefaultEntry.Phone4Description.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.Phone4Description).Mandatory;
            pDefaultEntry.Phone4Description.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.Phone4Description).OptionListId;
            pDefaultEntry.Phone4Description.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.Phone4Description).ResourceId;
            pDefaultEntry.Phone4Description.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.Phone4Description).FieldLabel;
            pDefaultEntry.Phone4Description.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.Phone4Description).FieldName;
            pDefaultEntry.Phone4Description.Tag = ((Valraria.Data.MxField)tempDefaultEntry.Phone4Description).Tag;
            // EmailAddress1's value returns without a null test; if the server-side value is null,
            // the caller's copy becomes null.
            pDefaultEntry.EmailAddress1.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress1).Modifiable;
            pDefaultEntry.EmailAddress1.MustBeUserOrGroupKey = tempDefaultEntry.EmailAddress1.MustBeUserOrGroupKey;
            pDefaultEntry.EmailAddress1.MustBeUserKey = tempDefaultEntry.EmailAddress1.MustBeUserKey;
            pDefaultEntry.EmailAddress1.MaximumCharacters = tempDefaultEntry.EmailAddress1.MaximumCharacters;
            pDefaultEntry.EmailAddress1.MinimumCharacters = tempDefaultEntry.EmailAddress1.MinimumCharacters;
            pDefaultEntry.EmailAddress1.Value = tempDefaultEntry.EmailAddress1.Value;
            pDefaultEntry.EmailAddress1.Key = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress1).Key;
            pDefaultEntry.EmailAddress1.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress1).OptionListDefined;
            pDefaultEntry.EmailAddress1.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress1).OptionListExclusive;
            pDefaultEntry.EmailAddress1.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress1).Mandatory;
            pDefaultEntry.EmailAddress1.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress1).OptionListId;
            pDefaultEntry.EmailAddress1.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress1).ResourceId;
            pDefaultEntry.EmailAddress1.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress1).FieldLabel;
            pDefaultEntry.EmailAddress1.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress1).FieldName;
            pDefaultEntry.EmailAddress1.Tag = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress1).Tag;
            // EmailAddress1Description goes back with the fifteen string-style properties.
            pDefaultEntry.EmailAddress1Description.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress1Description).Modifiable;
            pDefaultEntry.EmailAddress1Description.MustBeUserOrGroupKey = tempDefaultEntry.EmailAddress1Description.MustBeUserOrGroupKey;
            pDefaultEntry.EmailAddress1Description.MustBeUserKey = tempDefaultEntry.EmailAddress1Description.MustBeUserKey;
            pDefaultEntry.EmailAddress1Description.MaximumCharacters = tempDefaultEntry.EmailAddress1Description.MaximumCharacters;
            pDefaultEntry.EmailAddress1Description.MinimumCharacters = tempDefaultEntry.EmailAddress1Description.MinimumCharacters;
            pDefaultEntry.EmailAddress1Description.Value = tempDefaultEntry.EmailAddress1Description.Value;
            pDefaultEntry.EmailAddress1Description.Key = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress1Description).Key;
            pDefaultEntry.EmailAddress1Description.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress1Description).OptionListDefined;
            pDefaultEntry.EmailAddress1Description.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress1Description).OptionListExclusive;
            pDefaultEntry.EmailAddress1Description.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress1Description).Mandatory;
            pDefaultEntry.EmailAddress1Description.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress1Description).OptionListId;
            pDefaultEntry.EmailAddress1Description.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress1Description).ResourceId;
            pDefaultEntry.EmailAddress1Description.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress1Description).FieldLabel;
            pDefaultEntry.EmailAddress1Description.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress1Description).FieldName;
            pDefaultEntry.EmailAddress1Description.Tag = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress1Description).Tag;
            // EmailAddress2Description and EmailAddress3Description return the same set, each read
            // only from its own server-side field.
            pDefaultEntry.EmailAddress2Description.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress2Description).Modifiable;
            pDefaultEntry.EmailAddress2Description.MustBeUserOrGroupKey = tempDefaultEntry.EmailAddress2Description.MustBeUserOrGroupKey;
            pDefaultEntry.EmailAddress2Description.MustBeUserKey = tempDefaultEntry.EmailAddress2Description.MustBeUserKey;
            pDefaultEntry.EmailAddress2Description.MaximumCharacters = tempDefaultEntry.EmailAddress2Description.MaximumCharacters;
            pDefaultEntry.EmailAddress2Description.MinimumCharacters = tempDefaultEntry.EmailAddress2Description.MinimumCharacters;
            pDefaultEntry.EmailAddress2Description.Value = tempDefaultEntry.EmailAddress2Description.Value;
            pDefaultEntry.EmailAddress2Description.Key = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress2Description).Key;
            pDefaultEntry.EmailAddress2Description.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress2Description).OptionListDefined;
            pDefaultEntry.EmailAddress2Description.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress2Description).OptionListExclusive;
            pDefaultEntry.EmailAddress2Description.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress2Description).Mandatory;
            pDefaultEntry.EmailAddress2Description.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress2Description).OptionListId;
            pDefaultEntry.EmailAddress2Description.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress2Description).ResourceId;
            pDefaultEntry.EmailAddress2Description.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress2Description).FieldLabel;
            pDefaultEntry.EmailAddress2Description.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress2Description).FieldName;
            pDefaultEntry.EmailAddress2Description.Tag = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress2Description).Tag;
            pDefaultEntry.EmailAddress3Description.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress3Description).Modifiable;
            pDefaultEntry.EmailAddress3Description.MustBeUserOrGroupKey = tempDefaultEntry.EmailAddress3Description.MustBeUserOrGroupKey;
            pDefaultEntry.EmailAddress3Description.MustBeUserKey = tempDefaultEntry.EmailAddress3Description.MustBeUserKey;
            pDefaultEntry.EmailAddress3Description.MaximumCharacters = tempDefaultEntry.EmailAddress3Description.MaximumCharacters;
            pDefaultEntry.EmailAddress3Description.MinimumCharacters = tempDefaultEntry.EmailAddress3Description.MinimumCharacters;
            pDefaultEntry.EmailAddress3Description.Value = tempDefaultEntry.EmailAddress3Description.Value;
            pDefaultEntry.EmailAddress3Description.Key = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress3Description).Key;
            pDefaultEntry.EmailAddress3Description.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress3Description).OptionListDefined;
            pDefaultEntry.EmailAddress3Description.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress3Description).OptionListExclusive;
            pDefaultEntry.EmailAddress3Description.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress3Description).Mandatory;
            pDefaultEntry.EmailAddress3Description.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress3Description).OptionListId;
            pDefaultEntry.EmailAddress3Description.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress3Description).ResourceId;
            pDefaultEntry.EmailAddress3Description.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress3Description).FieldLabel;
            pDefaultEntry.EmailAddress3Description.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress3Description).FieldName;
            pDefaultEntry.EmailAddress3Description.Tag = ((Valraria.Data.MxField)tempDefaultEntry.EmailAddress3Description).Tag;
            // Date fields return fifteen properties: NullPossible, TimeValue, DateValue, Value,
            // the date-time pattern, Key, OptionListDefined, OptionListExclusive, Mandatory,
            // OptionListId, ResourceId, Modifiable, FieldLabel, FieldName and Tag. The three date
            // parts are copied without null tests. A null part on the server-side field overwrites
            // the caller's part, even though the inbound stage skipped null parts.
            pDefaultEntry.LastModifyDate.NullPossible = tempDefaultEntry.LastModifyDate.NullPossible;
            pDefaultEntry.LastModifyDate.TimeValue = tempDefaultEntry.LastModifyDate.TimeValue;
            pDefaultEntry.LastModifyDate.DateValue = tempDefaultEntry.LastModifyDate.DateValue;
            pDefaultEntry.LastModifyDate.Value = tempDefaultEntry.LastModifyDate.Value;
            // MxDateTimePattern is read from the static member of Valraria.Data.MxDateTime, not
            // from the field instance. Both date fields therefore get the same pattern, whatever
            // the entry holds.
            pDefaultEntry.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pDefaultEntry.LastModifyDate.Key = ((Valraria.Data.MxField)tempDefaultEntry.LastModifyDate).Key;
            pDefaultEntry.LastModifyDate.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.LastModifyDate).OptionListDefined;
            pDefaultEntry.LastModifyDate.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.LastModifyDate).OptionListExclusive;
            pDefaultEntry.LastModifyDate.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.LastModifyDate).Mandatory;
            pDefaultEntry.LastModifyDate.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.LastModifyDate).OptionListId;
            pDefaultEntry.LastModifyDate.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.LastModifyDate).ResourceId;
            pDefaultEntry.LastModifyDate.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.LastModifyDate).Modifiable;
            pDefaultEntry.LastModifyDate.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.LastModifyDate).FieldLabel;
            pDefaultEntry.LastModifyDate.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.LastModifyDate).FieldName;
            pDefaultEntry.LastModifyDate.Tag = ((Valraria.Data.MxField)tempDefaultEntry.LastModifyDate).Tag;
            // CreationDate mirrors LastModifyDate, including the same static pattern.
            pDefaultEntry.CreationDate.NullPossible = tempDefaultEntry.CreationDate.NullPossible;
            pDefaultEntry.CreationDate.TimeValue = tempDefaultEntry.CreationDate.TimeValue;
            pDefaultEntry.CreationDate.DateValue = tempDefaultEntry.CreationDate.DateValue;
            pDefaultEntry.CreationDate.Value = tempDefaultEntry.CreationDate.Value;
            pDefaultEntry.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pDefaultEntry.CreationDate.Key = ((Valraria.Data.MxField)tempDefaultEntry.CreationDate).Key;
            pDefaultEntry.CreationDate.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.CreationDate).OptionListDefined;
            pDefaultEntry.CreationDate.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.CreationDate).OptionListExclusive;
            pDefaultEntry.CreationDate.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.CreationDate).Mandatory;
            pDefaultEntry.CreationDate.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.CreationDate).OptionListId;
            pDefaultEntry.CreationDate.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.CreationDate).ResourceId;
            pDefaultEntry.CreationDate.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.CreationDate).Modifiable;
            pDefaultEntry.CreationDate.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.CreationDate).FieldLabel;
            pDefaultEntry.CreationDate.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.CreationDate).FieldName;
            pDefaultEntry.CreationDate.Tag = ((Valraria.Data.MxField)tempDefaultEntry.CreationDate).Tag;
            // Creator's MustBeUserKey and MustBeUserOrGroupKey flags are returned with its value.
            // This method only copies those flags and applies neither of them.
            pDefaultEntry.Creator.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.Creator).Modifiable;
            pDefaultEntry.Creator.MustBeUserOrGroupKey = tempDefaultEntry.Creator.MustBeUserOrGroupKey;
            pDefaultEntry.Creator.MustBeUserKey = tempDefaultEntry.Creator.MustBeUserKey;
            pDefaultEntry.Creator.MaximumCharacters = tempDefaultEntry.Creator.MaximumCharacters;
            pDefaultEntry.Creator.MinimumCharacters = tempDefaultEntry.Creator.MinimumCharacters;
            pDefaultEntry.Creator.Value = tempDefaultEntry.Creator.Value;
            pDefaultEntry.Creator.Key = ((Valraria.Data.MxField)tempDefaultEntry.Creator).Key;
            pDefaultEntry.Creator.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.Creator).OptionListDefined;
            pDefaultEntry.Creator.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.Creator).OptionListExclusive;
            pDefaultEntry.Creator.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.Creator).Mandatory;
            pDefaultEntry.Creator.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.Creator).OptionListId;
            pDefaultEntry.Creator.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.Creator).ResourceId;
            pDefaultEntry.Creator.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.Creator).FieldLabel;
            pDefaultEntry.Creator.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.Creator).FieldName;
            pDefaultEntry.Creator.Tag = ((Valraria.Data.MxField)tempDefaultEntry.Creator).Tag;
            // ModifiedBy returns the same set as Creator, read from its own server-side field.
            pDefaultEntry.ModifiedBy.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.ModifiedBy).Modifiable;
            pDefaultEntry.ModifiedBy.MustBeUserOrGroupKey = tempDefaultEntry.ModifiedBy.MustBeUserOrGroupKey;
            pDefaultEntry.ModifiedBy.MustBeUserKey = tempDefaultEntry.ModifiedBy.MustBeUserKey;
            pDefaultEntry.ModifiedBy.MaximumCharacters = tempDefaultEntry.ModifiedBy.MaximumCharacters;
            pDefaultEntry.ModifiedBy.MinimumCharacters = tempDefaultEntry.ModifiedBy.MinimumCharacters;
            pDefaultEntry.ModifiedBy.Value = tempDefaultEntry.ModifiedBy.Value;
            pDefaultEntry.ModifiedBy.Key = ((Valraria.Data.MxField)tempDefaultEntry.ModifiedBy).Key;
            pDefaultEntry.ModifiedBy.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.ModifiedBy).OptionListDefined;
            pDefaultEntry.ModifiedBy.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.ModifiedBy).OptionListExclusive;
            pDefaultEntry.ModifiedBy.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.ModifiedBy).Mandatory;
            pDefaultEntry.ModifiedBy.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.ModifiedBy).OptionListId;
            pDefaultEntry.ModifiedBy.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.ModifiedBy).ResourceId;
            pDefaultEntry.ModifiedBy.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.ModifiedBy).FieldLabel;
            pDefaultEntry.ModifiedBy.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.ModifiedBy).FieldName;
            pDefaultEntry.ModifiedBy.Tag = ((Valraria.Data.MxField)tempDefaultEntry.ModifiedBy).Tag;
            // Owner's value is returned as held after SetDefaultEntry. If the field was not
            // modifiable, the caller's owner value is replaced by the constructor's.
            pDefaultEntry.Owner.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.Owner).Modifiable;
            pDefaultEntry.Owner.MustBeUserOrGroupKey = tempDefaultEntry.Owner.MustBeUserOrGroupKey;
            pDefaultEntry.Owner.MustBeUserKey = tempDefaultEntry.Owner.MustBeUserKey;
            pDefaultEntry.Owner.MaximumCharacters = tempDefaultEntry.Owner.MaximumCharacters;
            pDefaultEntry.Owner.MinimumCharacters = tempDefaultEntry.Owner.MinimumCharacters;
            pDefaultEntry.Owner.Value = tempDefaultEntry.Owner.Value;
            pDefaultEntry.Owner.Key = ((Valraria.Data.MxField)tempDefaultEntry.Owner).Key;
            pDefaultEntry.Owner.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.Owner).OptionListDefined;
            pDefaultEntry.Owner.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.Owner).OptionListExclusive;
            pDefaultEntry.Owner.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.Owner).Mandatory;
            pDefaultEntry.Owner.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.Owner).OptionListId;
            pDefaultEntry.Owner.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.Owner).ResourceId;
            pDefaultEntry.Owner.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.Owner).FieldLabel;
            pDefaultEntry.Owner.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.Owner).FieldName;
            pDefaultEntry.Owner.Tag = ((Valraria.Data.MxField)tempDefaultEntry.Owner).Tag;
            // ReadAccess returns the fifteen properties shared by the other string-style fields.
            pDefaultEntry.ReadAccess.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.ReadAccess).Modifiable;
            pDefaultEntry.ReadAccess.MustBeUserOrGroupKey = tempDefaultEntry.ReadAccess.MustBeUserOrGroupKey;
            pDefaultEntry.ReadAccess.MustBeUserKey = tempDefaultEntry.ReadAccess.MustBeUserKey;
            pDefaultEntry.ReadAccess.MaximumCharacters = tempDefaultEntry.ReadAccess.MaximumCharacters;
            pDefaultEntry.ReadAccess.MinimumCharacters = tempDefaultEntry.ReadAccess.MinimumCharacters;
            pDefaultEntry.ReadAccess.Value = tempDefaultEntry.ReadAccess.Value;
            pDefaultEntry.ReadAccess.Key = ((Valraria.Data.MxField)tempDefaultEntry.ReadAccess).Key;
            pDefaultEntry.ReadAccess.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.ReadAccess).OptionListDefined;
            pDefaultEntry.ReadAccess.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.ReadAccess).OptionListExclusive;
            pDefaultEntry.ReadAccess.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.ReadAccess).Mandatory;
            pDefaultEntry.ReadAccess.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.ReadAccess).OptionListId;
            pDefaultEntry.ReadAccess.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.ReadAccess).ResourceId;
            pDefaultEntry.ReadAccess.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.ReadAccess).FieldLabel;
            pDefaultEntry.ReadAccess.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.ReadAccess).FieldName;
            pDefaultEntry.ReadAccess.Tag = ((Valraria.Data.MxField)tempDefaultEntry.ReadAccess).Tag;
            pDefaultEntry.PortalPin.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.PortalPin).Modifiable;
            pDefaultEntry.PortalPin.MustBeUserOrGroupKey = tempDefaultEntry.PortalPin.MustBeUserOrGroupKey;
            pDefaultEntry.PortalPin.MustBeUserKey = tempDefaultEntry.PortalPin.MustBeUserKey;
            pDefaultEntry.PortalPin.MaximumCharacters = tempDefaultEntry.PortalPin.MaximumCharacters;
            pDefaultEntry.PortalPin.MinimumCharacters = tempDefaultEntry.PortalPin.MinimumCharacters;
            pDefaultEntry.PortalPin.Value = tempDefaultEntry.PortalPin.Value;
            pDefaultEntry.PortalPin.Key = ((Valraria.Data.MxField)tempDefaultEntry.PortalPin).Key;
            pDefaultEntry.PortalPin.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.PortalPin).OptionListDefined;
            pDefaultEntry.PortalPin.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.PortalPin).OptionListExclusive;
            pDefaultEntry.PortalPin.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.PortalPin).Mandatory;
            pDefaultEntry.PortalPin.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.PortalPin).OptionListId;
            pDefaultEntry.PortalPin.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.PortalPin).ResourceId;
            pDefaultEntry.PortalPin.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.PortalPin).FieldLabel;
            pDefaultEntry.PortalPin.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.PortalPin).FieldName;
            pDefaultEntry.PortalPin.Tag = ((Valraria.Data.MxField)tempDefaultEntry.PortalPin).Tag;
            // AccountManager returns its user-key flags and its value together, each read from the
            // server-side field.
            pDefaultEntry.AccountManager.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.AccountManager).Modifiable;
            pDefaultEntry.AccountManager.MustBeUserOrGroupKey = tempDefaultEntry.AccountManager.MustBeUserOrGroupKey;
            pDefaultEntry.AccountManager.MustBeUserKey = tempDefaultEntry.AccountManager.MustBeUserKey;
            pDefaultEntry.AccountManager.MaximumCharacters = tempDefaultEntry.AccountManager.MaximumCharacters;
            pDefaultEntry.AccountManager.MinimumCharacters = tempDefaultEntry.AccountManager.MinimumCharacters;
            pDefaultEntry.AccountManager.Value = tempDefaultEntry.AccountManager.Value;
            pDefaultEntry.AccountManager.Key = ((Valraria.Data.MxField)tempDefaultEntry.AccountManager).Key;
            pDefaultEntry.AccountManager.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.AccountManager).OptionListDefined;
            pDefaultEntry.AccountManager.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.AccountManager).OptionListExclusive;
            pDefaultEntry.AccountManager.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.AccountManager).Mandatory;
            pDefaultEntry.AccountManager.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.AccountManager).OptionListId;
            pDefaultEntry.AccountManager.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.AccountManager).ResourceId;
            pDefaultEntry.AccountManager.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.AccountManager).FieldLabel;
            pDefaultEntry.AccountManager.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.AccountManager).FieldName;
            pDefaultEntry.AccountManager.Tag = ((Valraria.Data.MxField)tempDefaultEntry.AccountManager).Tag;
            // LeadStatus is the third numeric-shape field. It is returned with MaximumValue and
            // MinimumValue, and with Modifiable late in the sequence.
            pDefaultEntry.LeadStatus.Value = tempDefaultEntry.LeadStatus.Value;
            pDefaultEntry.LeadStatus.MaximumValue = tempDefaultEntry.LeadStatus.MaximumValue;
            pDefaultEntry.LeadStatus.MinimumValue = tempDefaultEntry.LeadStatus.MinimumValue;
            pDefaultEntry.LeadStatus.Key = ((Valraria.Data.MxField)tempDefaultEntry.LeadStatus).Key;
            pDefaultEntry.LeadStatus.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.LeadStatus).OptionListDefined;
            pDefaultEntry.LeadStatus.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.LeadStatus).OptionListExclusive;
            pDefaultEntry.LeadStatus.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.LeadStatus).Mandatory;
            pDefaultEntry.LeadStatus.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.LeadStatus).OptionListId;
            pDefaultEntry.LeadStatus.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.LeadStatus).ResourceId;
            pDefaultEntry.LeadStatus.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.LeadStatus).Modifiable;
            pDefaultEntry.LeadStatus.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.LeadStatus).FieldLabel;
            pDefaultEntry.LeadStatus.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.LeadStatus).FieldName;
            pDefaultEntry.LeadStatus.Tag = ((Valraria.Data.MxField)tempDefaultEntry.LeadStatus).Tag;
            // Department and Division are the last top-level fields copied back before the
            // address.
            pDefaultEntry.Department.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.Department).Modifiable;
            pDefaultEntry.Department.MustBeUserOrGroupKey = tempDefaultEntry.Department.MustBeUserOrGroupKey;
            pDefaultEntry.Department.MustBeUserKey = tempDefaultEntry.Department.MustBeUserKey;
            pDefaultEntry.Department.MaximumCharacters = tempDefaultEntry.Department.MaximumCharacters;
            pDefaultEntry.Department.MinimumCharacters = tempDefaultEntry.Department.MinimumCharacters;
            pDefaultEntry.Department.Value = tempDefaultEntry.Department.Value;
            pDefaultEntry.Department.Key = ((Valraria.Data.MxField)tempDefaultEntry.Department).Key;
            pDefaultEntry.Department.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.Department).OptionListDefined;
            pDefaultEntry.Department.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.Department).OptionListExclusive;
            pDefaultEntry.Department.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.Department).Mandatory;
            pDefaultEntry.Department.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.Department).OptionListId;
            pDefaultEntry.Department.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.Department).ResourceId;
            pDefaultEntry.Department.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.Department).FieldLabel;
            pDefaultEntry.Department.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.Department).FieldName;
            pDefaultEntry.Department.Tag = ((Valraria.Data.MxField)tempDefaultEntry.Department).Tag;
            pDefaultEntry.Division.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.Division).Modifiable;
            pDefaultEntry.Division.MustBeUserOrGroupKey = tempDefaultEntry.Division.MustBeUserOrGroupKey;
            pDefaultEntry.Division.MustBeUserKey = tempDefaultEntry.Division.MustBeUserKey;
            pDefaultEntry.Division.MaximumCharacters = tempDefaultEntry.Division.MaximumCharacters;
            pDefaultEntry.Division.MinimumCharacters = tempDefaultEntry.Division.MinimumCharacters;
            pDefaultEntry.Division.Value = tempDefaultEntry.Division.Value;
            pDefaultEntry.Division.Key = ((Valraria.Data.MxField)tempDefaultEntry.Division).Key;
            pDefaultEntry.Division.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.Division).OptionListDefined;
            pDefaultEntry.Division.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.Division).OptionListExclusive;
            pDefaultEntry.Division.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.Division).Mandatory;
            pDefaultEntry.Division.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.Division).OptionListId;
            pDefaultEntry.Division.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.Division).ResourceId;
            pDefaultEntry.Division.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.Division).FieldLabel;
            pDefaultEntry.Division.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.Division).FieldName;
            pDefaultEntry.Division.Tag = ((Valraria.Data.MxField)tempDefaultEntry.Division).Tag;
            // The address fields return the string-style set from tempDefaultEntry.CurrentAddress
            // into pDefaultEntry.CurrentAddress. That object must be non-null, as the inbound key
            // test already required.
            pDefaultEntry.CurrentAddress.Description.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.Description).Modifiable;
            pDefaultEntry.CurrentAddress.Description.MustBeUserOrGroupKey = tempDefaultEntry.CurrentAddress.Description.MustBeUserOrGroupKey;
            pDefaultEntry.CurrentAddress.Description.MustBeUserKey = tempDefaultEntry.CurrentAddress.Description.MustBeUserKey;
            pDefaultEntry.CurrentAddress.Description.MaximumCharacters = tempDefaultEntry.CurrentAddress.Description.MaximumCharacters;
            pDefaultEntry.CurrentAddress.Description.MinimumCharacters = tempDefaultEntry.CurrentAddress.Description.MinimumCharacters;
            pDefaultEntry.CurrentAddress.Description.Value = tempDefaultEntry.CurrentAddress.Description.Value;
            pDefaultEntry.CurrentAddress.Description.Key = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.Description).Key;
            pDefaultEntry.CurrentAddress.Description.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.Description).OptionListDefined;
            pDefaultEntry.CurrentAddress.Description.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.Description).OptionListExclusive;
            pDefaultEntry.CurrentAddress.Description.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.Description).Mandatory;
            pDefaultEntry.CurrentAddress.Description.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.Description).OptionListId;
            pDefaultEntry.CurrentAddress.Description.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.Description).ResourceId;
            pDefaultEntry.CurrentAddress.Description.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.Description).FieldLabel;
            pDefaultEntry.CurrentAddress.Description.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.Description).FieldName;
            pDefaultEntry.CurrentAddress.Description.Tag = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.Description).Tag;
            // AddressLine1 and AddressLine2 are returned independently of each other.
            pDefaultEntry.CurrentAddress.AddressLine1.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.AddressLine1).Modifiable;
            pDefaultEntry.CurrentAddress.AddressLine1.MustBeUserOrGroupKey = tempDefaultEntry.CurrentAddress.AddressLine1.MustBeUserOrGroupKey;
            pDefaultEntry.CurrentAddress.AddressLine1.MustBeUserKey = tempDefaultEntry.CurrentAddress.AddressLine1.MustBeUserKey;
            pDefaultEntry.CurrentAddress.AddressLine1.MaximumCharacters = tempDefaultEntry.CurrentAddress.AddressLine1.MaximumCharacters;
            pDefaultEntry.CurrentAddress.AddressLine1.MinimumCharacters = tempDefaultEntry.CurrentAddress.AddressLine1.MinimumCharacters;
            pDefaultEntry.CurrentAddress.AddressLine1.Value = tempDefaultEntry.CurrentAddress.AddressLine1.Value;
            pDefaultEntry.CurrentAddress.AddressLine1.Key = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.AddressLine1).Key;
            pDefaultEntry.CurrentAddress.AddressLine1.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.AddressLine1).OptionListDefined;
            pDefaultEntry.CurrentAddress.AddressLine1.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.AddressLine1).OptionListExclusive;
            pDefaultEntry.CurrentAddress.AddressLine1.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.AddressLine1).Mandatory;
            pDefaultEntry.CurrentAddress.AddressLine1.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.AddressLine1).OptionListId;
            pDefaultEntry.CurrentAddress.AddressLine1.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.AddressLine1).ResourceId;
            pDefaultEntry.CurrentAddress.AddressLine1.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.AddressLine1).FieldLabel;
            pDefaultEntry.CurrentAddress.AddressLine1.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.AddressLine1).FieldName;
            pDefaultEntry.CurrentAddress.AddressLine1.Tag = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.AddressLine1).Tag;
            pDefaultEntry.CurrentAddress.AddressLine2.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.AddressLine2).Modifiable;
            pDefaultEntry.CurrentAddress.AddressLine2.MustBeUserOrGroupKey = tempDefaultEntry.CurrentAddress.AddressLine2.MustBeUserOrGroupKey;
            pDefaultEntry.CurrentAddress.AddressLine2.MustBeUserKey = tempDefaultEntry.CurrentAddress.AddressLine2.MustBeUserKey;
            pDefaultEntry.CurrentAddress.AddressLine2.MaximumCharacters = tempDefaultEntry.CurrentAddress.AddressLine2.MaximumCharacters;
            pDefaultEntry.CurrentAddress.AddressLine2.MinimumCharacters = tempDefaultEntry.CurrentAddress.AddressLine2.MinimumCharacters;
            pDefaultEntry.CurrentAddress.AddressLine2.Value = tempDefaultEntry.CurrentAddress.AddressLine2.Value;
            pDefaultEntry.CurrentAddress.AddressLine2.Key = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.AddressLine2).Key;
            pDefaultEntry.CurrentAddress.AddressLine2.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.AddressLine2).OptionListDefined;
            pDefaultEntry.CurrentAddress.AddressLine2.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.AddressLine2).OptionListExclusive;
            pDefaultEntry.CurrentAddress.AddressLine2.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.AddressLine2).Mandatory;
            pDefaultEntry.CurrentAddress.AddressLine2.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.AddressLine2).OptionListId;
            pDefaultEntry.CurrentAddress.AddressLine2.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.AddressLine2).ResourceId;
            pDefaultEntry.CurrentAddress.AddressLine2.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.AddressLine2).FieldLabel;
            pDefaultEntry.CurrentAddress.AddressLine2.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.AddressLine2).FieldName;
            pDefaultEntry.CurrentAddress.AddressLine2.Tag = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.AddressLine2).Tag;
            // City's limits come from its own server-side field.
            pDefaultEntry.CurrentAddress.City.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.City).Modifiable;
            pDefaultEntry.CurrentAddress.City.MustBeUserOrGroupKey = tempDefaultEntry.CurrentAddress.City.MustBeUserOrGroupKey;
            pDefaultEntry.CurrentAddress.City.MustBeUserKey = tempDefaultEntry.CurrentAddress.City.MustBeUserKey;
            pDefaultEntry.CurrentAddress.City.MaximumCharacters = tempDefaultEntry.CurrentAddress.City.MaximumCharacters;
            pDefaultEntry.CurrentAddress.City.MinimumCharacters = tempDefaultEntry.CurrentAddress.City.MinimumCharacters;
            pDefaultEntry.CurrentAddress.City.Value = tempDefaultEntry.CurrentAddress.City.Value;
            pDefaultEntry.CurrentAddress.City.Key = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.City).Key;
            pDefaultEntry.CurrentAddress.City.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.City).OptionListDefined;
            pDefaultEntry.CurrentAddress.City.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.City).OptionListExclusive;
            pDefaultEntry.CurrentAddress.City.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.City).Mandatory;
            pDefaultEntry.CurrentAddress.City.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.City).OptionListId;
            pDefaultEntry.CurrentAddress.City.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.City).ResourceId;
            pDefaultEntry.CurrentAddress.City.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.City).FieldLabel;
            pDefaultEntry.CurrentAddress.City.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.City).FieldName;
            pDefaultEntry.CurrentAddress.City.Tag = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.City).Tag;
            pDefaultEntry.CurrentAddress.StateProvince.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.StateProvince).Modifiable;
            pDefaultEntry.CurrentAddress.StateProvince.MustBeUserOrGroupKey = tempDefaultEntry.CurrentAddress.StateProvince.MustBeUserOrGroupKey;
            pDefaultEntry.CurrentAddress.StateProvince.MustBeUserKey = tempDefaultEntry.CurrentAddress.StateProvince.MustBeUserKey;
            pDefaultEntry.CurrentAddress.StateProvince.MaximumCharacters = tempDefaultEntry.CurrentAddress.StateProvince.MaximumCharacters;
            pDefaultEntry.CurrentAddress.StateProvince.MinimumCharacters = tempDefaultEntry.CurrentAddress.StateProvince.MinimumCharacters;
            pDefaultEntry.CurrentAddress.StateProvince.Value = tempDefaultEntry.CurrentAddress.StateProvince.Value;
            pDefaultEntry.CurrentAddress.StateProvince.Key = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.StateProvince).Key;
            pDefaultEntry.CurrentAddress.StateProvince.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.StateProvince).OptionListDefined;
            pDefaultEntry.CurrentAddress.StateProvince.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.StateProvince).OptionListExclusive;
            pDefaultEntry.CurrentAddress.StateProvince.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.StateProvince).Mandatory;
            pDefaultEntry.CurrentAddress.StateProvince.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.StateProvince).OptionListId;
            pDefaultEntry.CurrentAddress.StateProvince.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.StateProvince).ResourceId;
            pDefaultEntry.CurrentAddress.StateProvince.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.StateProvince).FieldLabel;
            pDefaultEntry.CurrentAddress.StateProvince.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.StateProvince).FieldName;
            pDefaultEntry.CurrentAddress.StateProvince.Tag = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.StateProvince).Tag;
            // ZipCode's value is returned as held, with no reformatting.
            pDefaultEntry.CurrentAddress.ZipCode.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.ZipCode).Modifiable;
            pDefaultEntry.CurrentAddress.ZipCode.MustBeUserOrGroupKey = tempDefaultEntry.CurrentAddress.ZipCode.MustBeUserOrGroupKey;
            pDefaultEntry.CurrentAddress.ZipCode.MustBeUserKey = tempDefaultEntry.CurrentAddress.ZipCode.MustBeUserKey;
            pDefaultEntry.CurrentAddress.ZipCode.MaximumCharacters = tempDefaultEntry.CurrentAddress.ZipCode.MaximumCharacters;
            pDefaultEntry.CurrentAddress.ZipCode.MinimumCharacters = tempDefaultEntry.CurrentAddress.ZipCode.MinimumCharacters;
            pDefaultEntry.CurrentAddress.ZipCode.Value = tempDefaultEntry.CurrentAddress.ZipCode.Value;
            pDefaultEntry.CurrentAddress.ZipCode.Key = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.ZipCode).Key;
            pDefaultEntry.CurrentAddress.ZipCode.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.ZipCode).OptionListDefined;
            pDefaultEntry.CurrentAddress.ZipCode.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.ZipCode).OptionListExclusive;
            pDefaultEntry.CurrentAddress.ZipCode.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.ZipCode).Mandatory;
            pDefaultEntry.CurrentAddress.ZipCode.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.ZipCode).OptionListId;
            pDefaultEntry.CurrentAddress.ZipCode.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.ZipCode).ResourceId;
            pDefaultEntry.CurrentAddress.ZipCode.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.ZipCode).FieldLabel;
            pDefaultEntry.CurrentAddress.ZipCode.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.ZipCode).FieldName;
            pDefaultEntry.CurrentAddress.ZipCode.Tag = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.ZipCode).Tag;
            // Country is the last address field copied back; the address key follows.
            pDefaultEntry.CurrentAddress.Country.Modifiable = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.Country).Modifiable;
            pDefaultEntry.CurrentAddress.Country.MustBeUserOrGroupKey = tempDefaultEntry.CurrentAddress.Country.MustBeUserOrGroupKey;
            pDefaultEntry.CurrentAddress.Country.MustBeUserKey = tempDefaultEntry.CurrentAddress.Country.MustBeUserKey;
            pDefaultEntry.CurrentAddress.Country.MaximumCharacters = tempDefaultEntry.CurrentAddress.Country.MaximumCharacters;
            pDefaultEntry.CurrentAddress.Country.MinimumCharacters = tempDefaultEntry.CurrentAddress.Country.MinimumCharacters;
            pDefaultEntry.CurrentAddress.Country.Value = tempDefaultEntry.CurrentAddress.Country.Value;
            pDefaultEntry.CurrentAddress.Country.Key = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.Country).Key;
            pDefaultEntry.CurrentAddress.Country.OptionListDefined = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.Country).OptionListDefined;
            pDefaultEntry.CurrentAddress.Country.OptionListExclusive = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.Country).OptionListExclusive;
            pDefaultEntry.CurrentAddress.Country.Mandatory = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.Country).Mandatory;
            pDefaultEntry.CurrentAddress.Country.OptionListId = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.Country).OptionListId;
            pDefaultEntry.CurrentAddress.Country.ResourceId = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.Country).ResourceId;
            pDefaultEntry.CurrentAddress.Country.FieldLabel = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.Country).FieldLabel;
            pDefaultEntry.CurrentAddress.Country.FieldName = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.Country).FieldName;
            pDefaultEntry.CurrentAddress.Country.Tag = ((Valraria.Data.MxField)tempDefaultEntry.CurrentAddress.Country).Tag;
            // The address key is taken through the MxObject cast after all address fields are
            // written. If the caller's address key was null or empty on the way in, this is the
            // key the working copy's address object already had, and the caller learns it here.
            pDefaultEntry.CurrentAddress.Key = ((Valraria.Data.MxObject)tempDefaultEntry.CurrentAddress).Key;
            // The partner flag is returned as the server-side object holds it after
            // SetDefaultEntry. It differs from what the caller sent only if that call changed it.
            pDefaultEntry.IsPartnerFieldMandatory = tempDefaultEntry.IsPartnerFieldMandatory;
            // The entry key is written last, through the MxObject cast. Example: a caller sending
            // a null key skipped ResetKey on the way in. This then assigns the working copy's
            // constructor key, or whatever SetDefaultEntry left there.
            pDefaultEntry.Key = ((Valraria.Data.MxObject)tempDefaultEntry).Key;
        } catch (MxException e) {
            // Reached only for MxException. If it arises in or before SetDefaultEntry,
            // pDefaultEntry is unchanged. If it arises while the copy-back is running,
            // pDefaultEntry is partly updated.
            bRslt = false;
            // A new ErrorMessage replaces the null set at the start, so a populated errMsg always
            // pairs with a false result.
            errMsg = new ErrorMessage();
            // Only ErrorDetail and ErrorMessage are carried over from the exception; nothing else
            // about it reaches the caller.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        
        // True unless the MxException handler ran.
        return bRslt;
    }
}
