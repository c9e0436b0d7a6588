/*
 * Exposes one SOAP operation, CreateNewContact, which constructs a new data-layer contact and
 * copies its field metadata and current values into the service-side Contact that goes back to the
 * caller. The copy is a flat sequence of hand-written assignments. Each field object on the data
 * contact is read property by property and written into the matching field object on the service
 * Contact. Inherited fields are read through the AbEntry view and the two object keys through the
 * MxObject view. The method calls no save or load operation, and a data-layer MxException becomes
 * a false result plus an ErrorMessage.
 */
using System;
using System.Web;
using System.Web.Services;

[WebService(Namespace = "Valraria.WebService.Data")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    // ==================================================
    #region                     Data
    // ==================================================
    [WebMethod]
    public Boolean CreateNewContact(out Contact NewContact, out ErrorMessage errMsg)
    {
        // Returns true with NewContact filled from a newly constructed Valraria.Data.Contact.
        // Returns false with errMsg filled when the data layer raises MxException. Both out
        // parameters are returned to the SOAP client as elements of the response, next to the
        // Boolean result, so renaming NewContact or errMsg changes the wire contract. rs starts as
        // true; only the error path below sets it and returns it.
        Boolean rs = true;
        // The compiler requires every out parameter to be definitely assigned on each return path.
        // This null covers the catch path, which never sets NewContact again. It also fixes what
        // the caller sees if the data-layer constructor on the first try line throws: NewContact
        // is still null.
        NewContact = null;
        // errMsg is assigned only inside the catch block, so on the success path it keeps this
        // null. A caller can treat a non-null errMsg as a sign that the MxException branch ran,
        // alongside the false result.
        errMsg = null;
        // The try covers both the construction of the data contact and every copy line. An
        // MxException raised by the constructor or by any property getter below lands in the same
        // handler, and nothing copied before the throw is undone.
        try
        {
            // This is the only source object for the whole method. Every value read below comes
            // from this one instance, so whatever its constructor sets is what the client
            // receives: defaults, labels, limits and keys.
            Valraria.Data.Contact contact = new Valraria.Data.Contact();
            // NewContact is assigned before any field is copied. This means the out parameter
            // already refers to this object if a later line throws. Every field object
            // dereferenced below, such as NewContact.MrMs or NewContact.CurrentAddress.City, must
            // already exist once this constructor returns, because the method creates none of
            // them.
            NewContact = new Contact();

            // Each text-style field is copied with the same fifteen properties in the same order:
            // the two MustBe flags, the two character limits, Value and Key, the option-list
            // settings, Mandatory, ResourceId, Modifiable, FieldLabel, FieldName and Tag. Values
            // pass through unchanged. For example, a data-layer MaximumCharacters of 40 with
            // MinimumCharacters 0 reaches the client as 40 and 0, and nothing here checks the
            // limits against each other or against Value.
            NewContact.MrMs.MustBeUserOrGroupKey = contact.MrMs.MustBeUserOrGroupKey;
            NewContact.MrMs.MustBeUserKey = contact.MrMs.MustBeUserKey;
            NewContact.MrMs.MaximumCharacters = contact.MrMs.MaximumCharacters;
            NewContact.MrMs.MinimumCharacters = contact.MrMs.MinimumCharacters;
            NewContact.MrMs.Value = contact.MrMs.Value;
            NewContact.MrMs.Key = contact.MrMs.Key;
            NewContact.MrMs.OptionListDefined = contact.MrMs.OptionListDefined;
            NewContact.MrMs.OptionListExclusive = contact.MrMs.OptionListExclusive;
            NewContact.MrMs.Mandatory = contact.MrMs.Mandatory;
            NewContact.MrMs.OptionListId = contact.MrMs.OptionListId;
            NewContact.MrMs.ResourceId = contact.MrMs.ResourceId;
            NewContact.MrMs.Modifiable = contact.MrMs.Modifiable;
            NewContact.MrMs.FieldLabel = contact.MrMs.FieldLabel;
            NewContact.MrMs.FieldName = contact.MrMs.FieldName;
            NewContact.MrMs.Tag = contact.MrMs.Tag;
            // Each line compiles only while the source property can be assigned to the target
            // property, directly or through an implicit conversion. Changing a property type on
            // either Contact type therefore shows up at these lines. A new property added to the
            // data field type does not reach the client until a line is added here and to every
            // other block of the same shape.
            NewContact.FirstName.MustBeUserOrGroupKey = contact.FirstName.MustBeUserOrGroupKey;
            NewContact.FirstName.MustBeUserKey = contact.FirstName.MustBeUserKey;
            NewContact.FirstName.MaximumCharacters = contact.FirstName.MaximumCharacters;
            NewContact.FirstName.MinimumCharacters = contact.FirstName.MinimumCharacters;
            NewContact.FirstName.Value = contact.FirstName.Value;
            NewContact.FirstName.Key = contact.FirstName.Key;
            NewContact.FirstName.OptionListDefined = contact.FirstName.OptionListDefined;
            NewContact.FirstName.OptionListExclusive = contact.FirstName.OptionListExclusive;
            NewContact.FirstName.Mandatory = contact.FirstName.Mandatory;
            NewContact.FirstName.OptionListId = contact.FirstName.OptionListId;
            NewContact.FirstName.ResourceId = contact.FirstName.ResourceId;
            NewContact.FirstName.Modifiable = contact.FirstName.Modifiable;
            NewContact.FirstName.FieldLabel = contact.FirstName.FieldLabel;
            NewContact.FirstName.FieldName = contact.FirstName.FieldName;
            NewContact.FirstName.Tag = contact.FirstName.Tag;
            // Each source expression calls the MiddleName getter again for every property: fifteen
            // calls for this block, not one cached field object. If that getter does work or can
            // return a different object, each property may come from a different call.
            NewContact.MiddleName.MustBeUserOrGroupKey = contact.MiddleName.MustBeUserOrGroupKey;
            NewContact.MiddleName.MustBeUserKey = contact.MiddleName.MustBeUserKey;
            NewContact.MiddleName.MaximumCharacters = contact.MiddleName.MaximumCharacters;
            NewContact.MiddleName.MinimumCharacters = contact.MiddleName.MinimumCharacters;
            NewContact.MiddleName.Value = contact.MiddleName.Value;
            NewContact.MiddleName.Key = contact.MiddleName.Key;
            NewContact.MiddleName.OptionListDefined = contact.MiddleName.OptionListDefined;
            NewContact.MiddleName.OptionListExclusive = contact.MiddleName.OptionListExclusive;
            NewContact.MiddleName.Mandatory = contact.MiddleName.Mandatory;
            NewContact.MiddleName.OptionListId = contact.MiddleName.OptionListId;
            NewContact.MiddleName.ResourceId = contact.MiddleName.ResourceId;
            NewContact.MiddleName.Modifiable = contact.MiddleName.Modifiable;
            NewContact.MiddleName.FieldLabel = contact.MiddleName.FieldLabel;
            NewContact.MiddleName.FieldName = contact.MiddleName.FieldName;
            NewContact.MiddleName.Tag = contact.MiddleName.Tag;
            // Blocks run strictly in source order, so a field's position in this list decides
            // whether it is filled when a getter throws. For example, an MxException raised while
            // reading LastName.Value leaves LastName's first four properties copied. Its remaining
            // eleven and every later field keep the values the service Contact constructor gave
            // them.
            NewContact.LastName.MustBeUserOrGroupKey = contact.LastName.MustBeUserOrGroupKey;
            NewContact.LastName.MustBeUserKey = contact.LastName.MustBeUserKey;
            NewContact.LastName.MaximumCharacters = contact.LastName.MaximumCharacters;
            NewContact.LastName.MinimumCharacters = contact.LastName.MinimumCharacters;
            NewContact.LastName.Value = contact.LastName.Value;
            NewContact.LastName.Key = contact.LastName.Key;
            NewContact.LastName.OptionListDefined = contact.LastName.OptionListDefined;
            NewContact.LastName.OptionListExclusive = contact.LastName.OptionListExclusive;
            NewContact.LastName.Mandatory = contact.LastName.Mandatory;
            NewContact.LastName.OptionListId = contact.LastName.OptionListId;
            NewContact.LastName.ResourceId = contact.LastName.ResourceId;
            NewContact.LastName.Modifiable = contact.LastName.Modifiable;
            NewContact.LastName.FieldLabel = contact.LastName.FieldLabel;
            NewContact.LastName.FieldName = contact.LastName.FieldName;
            NewContact.LastName.Tag = contact.LastName.Tag;
            // Position is copied with the same fifteen-property shape as the name fields. No
            // property is derived or computed here, and nothing in this method formats or
            // validates the Value.
            NewContact.Position.MustBeUserOrGroupKey = contact.Position.MustBeUserOrGroupKey;
            NewContact.Position.MustBeUserKey = contact.Position.MustBeUserKey;
            NewContact.Position.MaximumCharacters = contact.Position.MaximumCharacters;
            NewContact.Position.MinimumCharacters = contact.Position.MinimumCharacters;
            NewContact.Position.Value = contact.Position.Value;
            NewContact.Position.Key = contact.Position.Key;
            NewContact.Position.OptionListDefined = contact.Position.OptionListDefined;
            NewContact.Position.OptionListExclusive = contact.Position.OptionListExclusive;
            NewContact.Position.Mandatory = contact.Position.Mandatory;
            NewContact.Position.OptionListId = contact.Position.OptionListId;
            NewContact.Position.ResourceId = contact.Position.ResourceId;
            NewContact.Position.Modifiable = contact.Position.Modifiable;
            NewContact.Position.FieldLabel = contact.Position.FieldLabel;
            NewContact.Position.FieldName = contact.Position.FieldName;
            NewContact.Position.Tag = contact.Position.Tag;
            // Salutation and MrMs are separate fields on both types and are copied independently.
            // Nothing in this method links one to the other, so each carries whatever the
            // data-layer constructor placed in it.
            NewContact.Salutation.MustBeUserOrGroupKey = contact.Salutation.MustBeUserOrGroupKey;
            NewContact.Salutation.MustBeUserKey = contact.Salutation.MustBeUserKey;
            NewContact.Salutation.MaximumCharacters = contact.Salutation.MaximumCharacters;
            NewContact.Salutation.MinimumCharacters = contact.Salutation.MinimumCharacters;
            NewContact.Salutation.Value = contact.Salutation.Value;
            NewContact.Salutation.Key = contact.Salutation.Key;
            NewContact.Salutation.OptionListDefined = contact.Salutation.OptionListDefined;
            NewContact.Salutation.OptionListExclusive = contact.Salutation.OptionListExclusive;
            NewContact.Salutation.Mandatory = contact.Salutation.Mandatory;
            NewContact.Salutation.OptionListId = contact.Salutation.OptionListId;
            NewContact.Salutation.ResourceId = contact.Salutation.ResourceId;
            NewContact.Salutation.Modifiable = contact.Salutation.Modifiable;
            NewContact.Salutation.FieldLabel = contact.Salutation.FieldLabel;
            NewContact.Salutation.FieldName = contact.Salutation.FieldName;
            NewContact.Salutation.Tag = contact.Salutation.Tag;
            // CompanyName is always copied here, and the UseCompanyName field further down is
            // copied separately. The method does not consult UseCompanyName to decide whether to
            // fill CompanyName.
            NewContact.CompanyName.MustBeUserOrGroupKey = contact.CompanyName.MustBeUserOrGroupKey;
            NewContact.CompanyName.MustBeUserKey = contact.CompanyName.MustBeUserKey;
            NewContact.CompanyName.MaximumCharacters = contact.CompanyName.MaximumCharacters;
            NewContact.CompanyName.MinimumCharacters = contact.CompanyName.MinimumCharacters;
            NewContact.CompanyName.Value = contact.CompanyName.Value;
            NewContact.CompanyName.Key = contact.CompanyName.Key;
            NewContact.CompanyName.OptionListDefined = contact.CompanyName.OptionListDefined;
            NewContact.CompanyName.OptionListExclusive = contact.CompanyName.OptionListExclusive;
            NewContact.CompanyName.Mandatory = contact.CompanyName.Mandatory;
            NewContact.CompanyName.OptionListId = contact.CompanyName.OptionListId;
            NewContact.CompanyName.ResourceId = contact.CompanyName.ResourceId;
            NewContact.CompanyName.Modifiable = contact.CompanyName.Modifiable;
            NewContact.CompanyName.FieldLabel = contact.CompanyName.FieldLabel;
            NewContact.CompanyName.FieldName = contact.CompanyName.FieldName;
            NewContact.CompanyName.Tag = contact.CompanyName.Tag;
            // Parent is a field in its own right, with its own Value and its own Key, and this
            // block copies both. Neither property is read from, or written to, the ParentKey field
            // that follows.
            NewContact.Parent.MustBeUserOrGroupKey = contact.Parent.MustBeUserOrGroupKey;
            NewContact.Parent.MustBeUserKey = contact.Parent.MustBeUserKey;
            NewContact.Parent.MaximumCharacters = contact.Parent.MaximumCharacters;
            NewContact.Parent.MinimumCharacters = contact.Parent.MinimumCharacters;
            NewContact.Parent.Value = contact.Parent.Value;
            NewContact.Parent.Key = contact.Parent.Key;
            NewContact.Parent.OptionListDefined = contact.Parent.OptionListDefined;
            NewContact.Parent.OptionListExclusive = contact.Parent.OptionListExclusive;
            NewContact.Parent.Mandatory = contact.Parent.Mandatory;
            NewContact.Parent.OptionListId = contact.Parent.OptionListId;
            NewContact.Parent.ResourceId = contact.Parent.ResourceId;
            NewContact.Parent.Modifiable = contact.Parent.Modifiable;
            NewContact.Parent.FieldLabel = contact.Parent.FieldLabel;
            NewContact.Parent.FieldName = contact.Parent.FieldName;
            NewContact.Parent.Tag = contact.Parent.Tag;
            // ParentKey.Value comes only from the source ParentKey.Value. It is not derived from
            // Parent.Key or Parent.Value. If the data layer keeps those in step, that agreement
            // survives only because both are read from the same instance.
            NewContact.ParentKey.MustBeUserOrGroupKey = contact.ParentKey.MustBeUserOrGroupKey;
            NewContact.ParentKey.MustBeUserKey = contact.ParentKey.MustBeUserKey;
            NewContact.ParentKey.MaximumCharacters = contact.ParentKey.MaximumCharacters;
            NewContact.ParentKey.MinimumCharacters = contact.ParentKey.MinimumCharacters;
            NewContact.ParentKey.Value = contact.ParentKey.Value;
            NewContact.ParentKey.Key = contact.ParentKey.Key;
            NewContact.ParentKey.OptionListDefined = contact.ParentKey.OptionListDefined;
            NewContact.ParentKey.OptionListExclusive = contact.ParentKey.OptionListExclusive;
            NewContact.ParentKey.Mandatory = contact.ParentKey.Mandatory;
            NewContact.ParentKey.OptionListId = contact.ParentKey.OptionListId;
            NewContact.ParentKey.ResourceId = contact.ParentKey.ResourceId;
            NewContact.ParentKey.Modifiable = contact.ParentKey.Modifiable;
            NewContact.ParentKey.FieldLabel = contact.ParentKey.FieldLabel;
            NewContact.ParentKey.FieldName = contact.ParentKey.FieldName;
            NewContact.ParentKey.Tag = contact.ParentKey.Tag;
            // ReportsTo uses the text-style fifteen-property copy, including MustBeUserKey and
            // MustBeUserOrGroupKey. Those flags are copied as plain data; this method neither
            // enforces them nor looks up who the Value refers to.
            NewContact.ReportsTo.MustBeUserOrGroupKey = contact.ReportsTo.MustBeUserOrGroupKey;
            NewContact.ReportsTo.MustBeUserKey = contact.ReportsTo.MustBeUserKey;
            NewContact.ReportsTo.MaximumCharacters = contact.ReportsTo.MaximumCharacters;
            NewContact.ReportsTo.MinimumCharacters = contact.ReportsTo.MinimumCharacters;
            NewContact.ReportsTo.Value = contact.ReportsTo.Value;
            NewContact.ReportsTo.Key = contact.ReportsTo.Key;
            NewContact.ReportsTo.OptionListDefined = contact.ReportsTo.OptionListDefined;
            NewContact.ReportsTo.OptionListExclusive = contact.ReportsTo.OptionListExclusive;
            NewContact.ReportsTo.Mandatory = contact.ReportsTo.Mandatory;
            NewContact.ReportsTo.OptionListId = contact.ReportsTo.OptionListId;
            NewContact.ReportsTo.ResourceId = contact.ReportsTo.ResourceId;
            NewContact.ReportsTo.Modifiable = contact.ReportsTo.Modifiable;
            NewContact.ReportsTo.FieldLabel = contact.ReportsTo.FieldLabel;
            NewContact.ReportsTo.FieldName = contact.ReportsTo.FieldName;
            NewContact.ReportsTo.Tag = contact.ReportsTo.Tag;
            // ReceivesMail is copied with eleven properties instead of fifteen. The two MustBe
            // flags and the two character limits are not part of this block, and copying starts at
            // Value. The rest follows the common order from Key to Tag.
            NewContact.ReceivesMail.Value = contact.ReceivesMail.Value;
            NewContact.ReceivesMail.Key = contact.ReceivesMail.Key;
            NewContact.ReceivesMail.OptionListDefined = contact.ReceivesMail.OptionListDefined;
            NewContact.ReceivesMail.OptionListExclusive = contact.ReceivesMail.OptionListExclusive;
            NewContact.ReceivesMail.Mandatory = contact.ReceivesMail.Mandatory;
            NewContact.ReceivesMail.OptionListId = contact.ReceivesMail.OptionListId;
            NewContact.ReceivesMail.ResourceId = contact.ReceivesMail.ResourceId;
            NewContact.ReceivesMail.Modifiable = contact.ReceivesMail.Modifiable;
            NewContact.ReceivesMail.FieldLabel = contact.ReceivesMail.FieldLabel;
            NewContact.ReceivesMail.FieldName = contact.ReceivesMail.FieldName;
            NewContact.ReceivesMail.Tag = contact.ReceivesMail.Tag;
            // UseCompanyName has the same eleven-property shape as ReceivesMail. A property added
            // to this shape needs its own line here and in the ReceivesMail block before both
            // carry it to the client.
            NewContact.UseCompanyName.Value = contact.UseCompanyName.Value;
            NewContact.UseCompanyName.Key = contact.UseCompanyName.Key;
            NewContact.UseCompanyName.OptionListDefined = contact.UseCompanyName.OptionListDefined;
            NewContact.UseCompanyName.OptionListExclusive = contact.UseCompanyName.OptionListExclusive;
            NewContact.UseCompanyName.Mandatory = contact.UseCompanyName.Mandatory;
            NewContact.UseCompanyName.OptionListId = contact.UseCompanyName.OptionListId;
            NewContact.UseCompanyName.ResourceId = contact.UseCompanyName.ResourceId;
            NewContact.UseCompanyName.Modifiable = contact.UseCompanyName.Modifiable;
            NewContact.UseCompanyName.FieldLabel = contact.UseCompanyName.FieldLabel;
            NewContact.UseCompanyName.FieldName = contact.UseCompanyName.FieldName;
            NewContact.UseCompanyName.Tag = contact.UseCompanyName.Tag;
            // From FullName onward, every source field is read through a cast to
            // Valraria.Data.AbEntry. A reference cast creates no new object, so these lines still
            // read the same contact built above. The cast only changes which declaration member
            // lookup uses. If Valraria.Data.Contact hides an AbEntry member with one of the same
            // name, these lines read the AbEntry member, not the Contact one.
            NewContact.FullName.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).FullName.MustBeUserOrGroupKey;
            // FullName is the first field read through the AbEntry view, and it uses the
            // fifteen-property text shape. The target side has no cast: NewContact.FullName is
            // reached directly on the service Contact, so only the reading side depends on
            // AbEntry.
            NewContact.FullName.MustBeUserKey = ((Valraria.Data.AbEntry)contact).FullName.MustBeUserKey;
            NewContact.FullName.MaximumCharacters = ((Valraria.Data.AbEntry)contact).FullName.MaximumCharacters;
            NewContact.FullName.MinimumCharacters = ((Valraria.Data.AbEntry)contact).FullName.MinimumCharacters;
            NewContact.FullName.Value = ((Valraria.Data.AbEntry)contact).FullName.Value;
            NewContact.FullName.Key = ((Valraria.Data.AbEntry)contact).FullName.Key;
            NewContact.FullName.OptionListDefined = ((Valraria.Data.AbEntry)contact).FullName.OptionListDefined;
            NewContact.FullName.OptionListExclusive = ((Valraria.Data.AbEntry)contact).FullName.OptionListExclusive;
            NewContact.FullName.Mandatory = ((Valraria.Data.AbEntry)contact).FullName.Mandatory;
            NewContact.FullName.OptionListId = ((Valraria.Data.AbEntry)contact).FullName.OptionListId;
            NewContact.FullName.ResourceId = ((Valraria.Data.AbEntry)contact).FullName.ResourceId;
            NewContact.FullName.Modifiable = ((Valraria.Data.AbEntry)contact).FullName.Modifiable;
            NewContact.FullName.FieldLabel = ((Valraria.Data.AbEntry)contact).FullName.FieldLabel;
            NewContact.FullName.FieldName = ((Valraria.Data.AbEntry)contact).FullName.FieldName;
            NewContact.FullName.Tag = ((Valraria.Data.AbEntry)contact).FullName.Tag;
            // ClientId is copied as a text-style field from the freshly constructed contact. Its
            // Value is whatever the data-layer constructor assigns, because this method neither
            // generates nor looks up an identifier.
            NewContact.ClientId.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).ClientId.MustBeUserOrGroupKey;
            NewContact.ClientId.MustBeUserKey = ((Valraria.Data.AbEntry)contact).ClientId.MustBeUserKey;
            NewContact.ClientId.MaximumCharacters = ((Valraria.Data.AbEntry)contact).ClientId.MaximumCharacters;
            NewContact.ClientId.MinimumCharacters = ((Valraria.Data.AbEntry)contact).ClientId.MinimumCharacters;
            NewContact.ClientId.Value = ((Valraria.Data.AbEntry)contact).ClientId.Value;
            NewContact.ClientId.Key = ((Valraria.Data.AbEntry)contact).ClientId.Key;
            NewContact.ClientId.OptionListDefined = ((Valraria.Data.AbEntry)contact).ClientId.OptionListDefined;
            NewContact.ClientId.OptionListExclusive = ((Valraria.Data.AbEntry)contact).ClientId.OptionListExclusive;
            NewContact.ClientId.Mandatory = ((Valraria.Data.AbEntry)contact).ClientId.Mandatory;
            NewContact.ClientId.OptionListId = ((Valraria.Data.AbEntry)contact).ClientId.OptionListId;
            NewContact.ClientId.ResourceId = ((Valraria.Data.AbEntry)contact).ClientId.ResourceId;
            NewContact.ClientId.Modifiable = ((Valraria.Data.AbEntry)contact).ClientId.Modifiable;
            NewContact.ClientId.FieldLabel = ((Valraria.Data.AbEntry)contact).ClientId.FieldLabel;
            NewContact.ClientId.FieldName = ((Valraria.Data.AbEntry)contact).ClientId.FieldName;
            NewContact.ClientId.Tag = ((Valraria.Data.AbEntry)contact).ClientId.Tag;
            // ContactNumber has a numeric shape of thirteen properties. Value, MaximumValue and
            // MinimumValue take the place of the character limits, and there are no MustBe flags.
            // If the data layer gives Value 0 with MinimumValue 1, the client receives exactly
            // those numbers, because no range check runs here.
            NewContact.ContactNumber.Value = ((Valraria.Data.AbEntry)contact).ContactNumber.Value;
            NewContact.ContactNumber.MaximumValue = ((Valraria.Data.AbEntry)contact).ContactNumber.MaximumValue;
            NewContact.ContactNumber.MinimumValue = ((Valraria.Data.AbEntry)contact).ContactNumber.MinimumValue;
            NewContact.ContactNumber.Key = ((Valraria.Data.AbEntry)contact).ContactNumber.Key;
            NewContact.ContactNumber.OptionListDefined = ((Valraria.Data.AbEntry)contact).ContactNumber.OptionListDefined;
            NewContact.ContactNumber.OptionListExclusive = ((Valraria.Data.AbEntry)contact).ContactNumber.OptionListExclusive;
            NewContact.ContactNumber.Mandatory = ((Valraria.Data.AbEntry)contact).ContactNumber.Mandatory;
            NewContact.ContactNumber.OptionListId = ((Valraria.Data.AbEntry)contact).ContactNumber.OptionListId;
            NewContact.ContactNumber.ResourceId = ((Valraria.Data.AbEntry)contact).ContactNumber.ResourceId;
            NewContact.ContactNumber.Modifiable = ((Valraria.Data.AbEntry)contact).ContactNumber.Modifiable;
            NewContact.ContactNumber.FieldLabel = ((Valraria.Data.AbEntry)contact).ContactNumber.FieldLabel;
            NewContact.ContactNumber.FieldName = ((Valraria.Data.AbEntry)contact).ContactNumber.FieldName;
            NewContact.ContactNumber.Tag = ((Valraria.Data.AbEntry)contact).ContactNumber.Tag;
            // Phone1 through Phone4 are separate, parallel blocks, each copying the fifteen
            // text-style properties from its own slot only. A change made to one slot's block has
            // to be repeated in the other three to keep the slots uniform.
            NewContact.Phone1.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).Phone1.MustBeUserOrGroupKey;
            NewContact.Phone1.MustBeUserKey = ((Valraria.Data.AbEntry)contact).Phone1.MustBeUserKey;
            NewContact.Phone1.MaximumCharacters = ((Valraria.Data.AbEntry)contact).Phone1.MaximumCharacters;
            NewContact.Phone1.MinimumCharacters = ((Valraria.Data.AbEntry)contact).Phone1.MinimumCharacters;
            NewContact.Phone1.Value = ((Valraria.Data.AbEntry)contact).Phone1.Value;
            NewContact.Phone1.Key = ((Valraria.Data.AbEntry)contact).Phone1.Key;
            NewContact.Phone1.OptionListDefined = ((Valraria.Data.AbEntry)contact).Phone1.OptionListDefined;
            NewContact.Phone1.OptionListExclusive = ((Valraria.Data.AbEntry)contact).Phone1.OptionListExclusive;
            NewContact.Phone1.Mandatory = ((Valraria.Data.AbEntry)contact).Phone1.Mandatory;
            NewContact.Phone1.OptionListId = ((Valraria.Data.AbEntry)contact).Phone1.OptionListId;
            NewContact.Phone1.ResourceId = ((Valraria.Data.AbEntry)contact).Phone1.ResourceId;
            NewContact.Phone1.Modifiable = ((Valraria.Data.AbEntry)contact).Phone1.Modifiable;
            NewContact.Phone1.FieldLabel = ((Valraria.Data.AbEntry)contact).Phone1.FieldLabel;
            NewContact.Phone1.FieldName = ((Valraria.Data.AbEntry)contact).Phone1.FieldName;
            NewContact.Phone1.Tag = ((Valraria.Data.AbEntry)contact).Phone1.Tag;
            // The slot number must match on both sides of every line. Each slot exposes the same
            // property names, so the compiler would accept a line that writes Phone2 from another
            // slot whenever the property types are compatible.
            NewContact.Phone2.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).Phone2.MustBeUserOrGroupKey;
            NewContact.Phone2.MustBeUserKey = ((Valraria.Data.AbEntry)contact).Phone2.MustBeUserKey;
            NewContact.Phone2.MaximumCharacters = ((Valraria.Data.AbEntry)contact).Phone2.MaximumCharacters;
            NewContact.Phone2.MinimumCharacters = ((Valraria.Data.AbEntry)contact).Phone2.MinimumCharacters;
            NewContact.Phone2.Value = ((Valraria.Data.AbEntry)contact).Phone2.Value;
            NewContact.Phone2.Key = ((Valraria.Data.AbEntry)contact).Phone2.Key;
            NewContact.Phone2.OptionListDefined = ((Valraria.Data.AbEntry)contact).Phone2.OptionListDefined;
            NewContact.Phone2.OptionListExclusive = ((Valraria.Data.AbEntry)contact).Phone2.OptionListExclusive;
            NewContact.Phone2.Mandatory = ((Valraria.Data.AbEntry)contact).Phone2.Mandatory;
            NewContact.Phone2.OptionListId = ((Valraria.Data.AbEntry)contact).Phone2.OptionListId;
            NewContact.Phone2.ResourceId = ((Valraria.Data.AbEntry)contact).Phone2.ResourceId;
            NewContact.Phone2.Modifiable = ((Valraria.Data.AbEntry)contact).Phone2.Modifiable;
            NewContact.Phone2.FieldLabel = ((Valraria.Data.AbEntry)contact).Phone2.FieldLabel;
            NewContact.Phone2.FieldName = ((Valraria.Data.AbEntry)contact).Phone2.FieldName;
            NewContact.Phone2.Tag = ((Valraria.Data.AbEntry)contact).Phone2.Tag;
            // Phone3 follows the same fifteen-property order as the other slots. An empty or null
            // Value on the data contact is assigned as it is, because this method substitutes
            // nothing.
            NewContact.Phone3.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).Phone3.MustBeUserOrGroupKey;
            NewContact.Phone3.MustBeUserKey = ((Valraria.Data.AbEntry)contact).Phone3.MustBeUserKey;
            NewContact.Phone3.MaximumCharacters = ((Valraria.Data.AbEntry)contact).Phone3.MaximumCharacters;
            NewContact.Phone3.MinimumCharacters = ((Valraria.Data.AbEntry)contact).Phone3.MinimumCharacters;
            NewContact.Phone3.Value = ((Valraria.Data.AbEntry)contact).Phone3.Value;
            NewContact.Phone3.Key = ((Valraria.Data.AbEntry)contact).Phone3.Key;
            NewContact.Phone3.OptionListDefined = ((Valraria.Data.AbEntry)contact).Phone3.OptionListDefined;
            NewContact.Phone3.OptionListExclusive = ((Valraria.Data.AbEntry)contact).Phone3.OptionListExclusive;
            NewContact.Phone3.Mandatory = ((Valraria.Data.AbEntry)contact).Phone3.Mandatory;
            NewContact.Phone3.OptionListId = ((Valraria.Data.AbEntry)contact).Phone3.OptionListId;
            NewContact.Phone3.ResourceId = ((Valraria.Data.AbEntry)contact).Phone3.ResourceId;
            NewContact.Phone3.Modifiable = ((Valraria.Data.AbEntry)contact).Phone3.Modifiable;
            NewContact.Phone3.FieldLabel = ((Valraria.Data.AbEntry)contact).Phone3.FieldLabel;
            NewContact.Phone3.FieldName = ((Valraria.Data.AbEntry)contact).Phone3.FieldName;
            NewContact.Phone3.Tag = ((Valraria.Data.AbEntry)contact).Phone3.Tag;
            // Phone4 is the last of the numbered phone fields. The extension and description
            // blocks that follow are separate fields keyed by the same slot numbers 1 to 4, not
            // properties of the phone fields.
            NewContact.Phone4.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).Phone4.MustBeUserOrGroupKey;
            NewContact.Phone4.MustBeUserKey = ((Valraria.Data.AbEntry)contact).Phone4.MustBeUserKey;
            NewContact.Phone4.MaximumCharacters = ((Valraria.Data.AbEntry)contact).Phone4.MaximumCharacters;
            NewContact.Phone4.MinimumCharacters = ((Valraria.Data.AbEntry)contact).Phone4.MinimumCharacters;
            NewContact.Phone4.Value = ((Valraria.Data.AbEntry)contact).Phone4.Value;
            NewContact.Phone4.Key = ((Valraria.Data.AbEntry)contact).Phone4.Key;
            NewContact.Phone4.OptionListDefined = ((Valraria.Data.AbEntry)contact).Phone4.OptionListDefined;
            NewContact.Phone4.OptionListExclusive = ((Valraria.Data.AbEntry)contact).Phone4.OptionListExclusive;
            NewContact.Phone4.Mandatory = ((Valraria.Data.AbEntry)contact).Phone4.Mandatory;
            NewContact.Phone4.OptionListId = ((Valraria.Data.AbEntry)contact).Phone4.OptionListId;
            NewContact.Phone4.ResourceId = ((Valraria.Data.AbEntry)contact).Phone4.ResourceId;
            NewContact.Phone4.Modifiable = ((Valraria.Data.AbEntry)contact).Phone4.Modifiable;
            NewContact.Phone4.FieldLabel = ((Valraria.Data.AbEntry)contact).Phone4.FieldLabel;
            NewContact.Phone4.FieldName = ((Valraria.Data.AbEntry)contact).Phone4.FieldName;
            NewContact.Phone4.Tag = ((Valraria.Data.AbEntry)contact).Phone4.Tag;
            // The extension blocks come in slot order after all four phone blocks, not interleaved
            // with them. A throw inside this group therefore leaves every phone number copied,
            // while the later extensions and all phone descriptions keep the service-side values.
            NewContact.Phone1Extension.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).Phone1Extension.MustBeUserOrGroupKey;
            NewContact.Phone1Extension.MustBeUserKey = ((Valraria.Data.AbEntry)contact).Phone1Extension.MustBeUserKey;
            NewContact.Phone1Extension.MaximumCharacters = ((Valraria.Data.AbEntry)contact).Phone1Extension.MaximumCharacters;
            NewContact.Phone1Extension.MinimumCharacters = ((Valraria.Data.AbEntry)contact).Phone1Extension.MinimumCharacters;
            NewContact.Phone1Extension.Value = ((Valraria.Data.AbEntry)contact).Phone1Extension.Value;
            NewContact.Phone1Extension.Key = ((Valraria.Data.AbEntry)contact).Phone1Extension.Key;
            NewContact.Phone1Extension.OptionListDefined = ((Valraria.Data.AbEntry)contact).Phone1Extension.OptionListDefined;
            NewContact.Phone1Extension.OptionListExclusive = ((Valraria.Data.AbEntry)contact).Phone1Extension.OptionListExclusive;
            NewContact.Phone1Extension.Mandatory = ((Valraria.Data.AbEntry)contact).Phone1Extension.Mandatory;
            NewContact.Phone1Extension.OptionListId = ((Valraria.Data.AbEntry)contact).Phone1Extension.OptionListId;
            NewContact.Phone1Extension.ResourceId = ((Valraria.Data.AbEntry)contact).Phone1Extension.ResourceId;
            NewContact.Phone1Extension.Modifiable = ((Valraria.Data.AbEntry)contact).Phone1Extension.Modifiable;
            NewContact.Phone1Extension.FieldLabel = ((Valraria.Data.AbEntry)contact).Phone1Extension.FieldLabel;
            NewContact.Phone1Extension.FieldName = ((Valraria.Data.AbEntry)contact).Phone1Extension.FieldName;
            NewContact.Phone1Extension.Tag = ((Valraria.Data.AbEntry)contact).Phone1Extension.Tag;
            // Each extension is its own text-style field with its own limits. For example, a
            // MaximumCharacters of 10 on Phone2Extension is independent of Phone2's
            // MaximumCharacters, and each is copied from its own source field.
            NewContact.Phone2Extension.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).Phone2Extension.MustBeUserOrGroupKey;
            NewContact.Phone2Extension.MustBeUserKey = ((Valraria.Data.AbEntry)contact).Phone2Extension.MustBeUserKey;
            NewContact.Phone2Extension.MaximumCharacters = ((Valraria.Data.AbEntry)contact).Phone2Extension.MaximumCharacters;
            NewContact.Phone2Extension.MinimumCharacters = ((Valraria.Data.AbEntry)contact).Phone2Extension.MinimumCharacters;
            NewContact.Phone2Extension.Value = ((Valraria.Data.AbEntry)contact).Phone2Extension.Value;
            NewContact.Phone2Extension.Key = ((Valraria.Data.AbEntry)contact).Phone2Extension.Key;
            NewContact.Phone2Extension.OptionListDefined = ((Valraria.Data.AbEntry)contact).Phone2Extension.OptionListDefined;
            NewContact.Phone2Extension.OptionListExclusive = ((Valraria.Data.AbEntry)contact).Phone2Extension.OptionListExclusive;
            NewContact.Phone2Extension.Mandatory = ((Valraria.Data.AbEntry)contact).Phone2Extension.Mandatory;
            NewContact.Phone2Extension.OptionListId = ((Valraria.Data.AbEntry)contact).Phone2Extension.OptionListId;
            NewContact.Phone2Extension.ResourceId = ((Valraria.Data.AbEntry)contact).Phone2Extension.ResourceId;
            NewContact.Phone2Extension.Modifiable = ((Valraria.Data.AbEntry)contact).Phone2Extension.Modifiable;
            NewContact.Phone2Extension.FieldLabel = ((Valraria.Data.AbEntry)contact).Phone2Extension.FieldLabel;
            NewContact.Phone2Extension.FieldName = ((Valraria.Data.AbEntry)contact).Phone2Extension.FieldName;
            NewContact.Phone2Extension.Tag = ((Valraria.Data.AbEntry)contact).Phone2Extension.Tag;
            // The cast to AbEntry is evaluated again on every line. As a reference conversion it
            // is checked at run time each time it runs, so the same type test happens once for
            // every property copied here.
            NewContact.Phone3Extension.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).Phone3Extension.MustBeUserOrGroupKey;
            NewContact.Phone3Extension.MustBeUserKey = ((Valraria.Data.AbEntry)contact).Phone3Extension.MustBeUserKey;
            NewContact.Phone3Extension.MaximumCharacters = ((Valraria.Data.AbEntry)contact).Phone3Extension.MaximumCharacters;
            NewContact.Phone3Extension.MinimumCharacters = ((Valraria.Data.AbEntry)contact).Phone3Extension.MinimumCharacters;
            NewContact.Phone3Extension.Value = ((Valraria.Data.AbEntry)contact).Phone3Extension.Value;
            NewContact.Phone3Extension.Key = ((Valraria.Data.AbEntry)contact).Phone3Extension.Key;
            NewContact.Phone3Extension.OptionListDefined = ((Valraria.Data.AbEntry)contact).Phone3Extension.OptionListDefined;
            NewContact.Phone3Extension.OptionListExclusive = ((Valraria.Data.AbEntry)contact).Phone3Extension.OptionListExclusive;
            NewContact.Phone3Extension.Mandatory = ((Valraria.Data.AbEntry)contact).Phone3Extension.Mandatory;
            NewContact.Phone3Extension.OptionListId = ((Valraria.Data.AbEntry)contact).Phone3Extension.OptionListId;
            NewContact.Phone3Extension.ResourceId = ((Valraria.Data.AbEntry)contact).Phone3Extension.ResourceId;
            NewContact.Phone3Extension.Modifiable = ((Valraria.Data.AbEntry)contact).Phone3Extension.Modifiable;
            NewContact.Phone3Extension.FieldLabel = ((Valraria.Data.AbEntry)contact).Phone3Extension.FieldLabel;
            NewContact.Phone3Extension.FieldName = ((Valraria.Data.AbEntry)contact).Phone3Extension.FieldName;
            NewContact.Phone3Extension.Tag = ((Valraria.Data.AbEntry)contact).Phone3Extension.Tag;
            // Phone4Extension closes the extension group. Its FieldName and FieldLabel are copied
            // as they stand, so the client sees the data-layer naming for this field; nothing here
            // maps or renames fields for the wire.
            NewContact.Phone4Extension.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).Phone4Extension.MustBeUserOrGroupKey;
            NewContact.Phone4Extension.MustBeUserKey = ((Valraria.Data.AbEntry)contact).Phone4Extension.MustBeUserKey;
            NewContact.Phone4Extension.MaximumCharacters = ((Valraria.Data.AbEntry)contact).Phone4Extension.MaximumCharacters;
            NewContact.Phone4Extension.MinimumCharacters = ((Valraria.Data.AbEntry)contact).Phone4Extension.MinimumCharacters;
            NewContact.Phone4Extension.Value = ((Valraria.Data.AbEntry)contact).Phone4Extension.Value;
            NewContact.Phone4Extension.Key = ((Valraria.Data.AbEntry)contact).Phone4Extension.Key;
            NewContact.Phone4Extension.OptionListDefined = ((Valraria.Data.AbEntry)contact).Phone4Extension.OptionListDefined;
            NewContact.Phone4Extension.OptionListExclusive = ((Valraria.Data.AbEntry)contact).Phone4Extension.OptionListExclusive;
            NewContact.Phone4Extension.Mandatory = ((Valraria.Data.AbEntry)contact).Phone4Extension.Mandatory;
            NewContact.Phone4Extension.OptionListId = ((Valraria.Data.AbEntry)contact).Phone4Extension.OptionListId;
            NewContact.Phone4Extension.ResourceId = ((Valraria.Data.AbEntry)contact).Phone4Extension.ResourceId;
            NewContact.Phone4Extension.Modifiable = ((Valraria.Data.AbEntry)contact).Phone4Extension.Modifiable;
            NewContact.Phone4Extension.FieldLabel = ((Valraria.Data.AbEntry)contact).Phone4Extension.FieldLabel;
            NewContact.Phone4Extension.FieldName = ((Valraria.Data.AbEntry)contact).Phone4Extension.FieldName;
            NewContact.Phone4Extension.Tag = ((Valraria.Data.AbEntry)contact).Phone4Extension.Tag;
            // The phone description fields come after all extensions, again in slot order 1 to 4.
            // They use the full fifteen-property text shape, so the description Value reaches the
            // client together with its limits.
            NewContact.Phone1Description.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).Phone1Description.MustBeUserOrGroupKey;
            NewContact.Phone1Description.MustBeUserKey = ((Valraria.Data.AbEntry)contact).Phone1Description.MustBeUserKey;
            NewContact.Phone1Description.MaximumCharacters = ((Valraria.Data.AbEntry)contact).Phone1Description.MaximumCharacters;
            NewContact.Phone1Description.MinimumCharacters = ((Valraria.Data.AbEntry)contact).Phone1Description.MinimumCharacters;
            NewContact.Phone1Description.Value = ((Valraria.Data.AbEntry)contact).Phone1Description.Value;
            NewContact.Phone1Description.Key = ((Valraria.Data.AbEntry)contact).Phone1Description.Key;
            NewContact.Phone1Description.OptionListDefined = ((Valraria.Data.AbEntry)contact).Phone1Description.OptionListDefined;
            NewContact.Phone1Description.OptionListExclusive = ((Valraria.Data.AbEntry)contact).Phone1Description.OptionListExclusive;
            NewContact.Phone1Description.Mandatory = ((Valraria.Data.AbEntry)contact).Phone1Description.Mandatory;
            NewContact.Phone1Description.OptionListId = ((Valraria.Data.AbEntry)contact).Phone1Description.OptionListId;
            NewContact.Phone1Description.ResourceId = ((Valraria.Data.AbEntry)contact).Phone1Description.ResourceId;
            NewContact.Phone1Description.Modifiable = ((Valraria.Data.AbEntry)contact).Phone1Description.Modifiable;
            NewContact.Phone1Description.FieldLabel = ((Valraria.Data.AbEntry)contact).Phone1Description.FieldLabel;
            NewContact.Phone1Description.FieldName = ((Valraria.Data.AbEntry)contact).Phone1Description.FieldName;
            NewContact.Phone1Description.Tag = ((Valraria.Data.AbEntry)contact).Phone1Description.Tag;
            // The three option-list properties, OptionListDefined, OptionListExclusive and
            // OptionListId, are the only option-list data copied. The entries of any list are not
            // read or attached here.
            NewContact.Phone2Description.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).Phone2Description.MustBeUserOrGroupKey;
            NewContact.Phone2Description.MustBeUserKey = ((Valraria.Data.AbEntry)contact).Phone2Description.MustBeUserKey;
            NewContact.Phone2Description.MaximumCharacters = ((Valraria.Data.AbEntry)contact).Phone2Description.MaximumCharacters;
            NewContact.Phone2Description.MinimumCharacters = ((Valraria.Data.AbEntry)contact).Phone2Description.MinimumCharacters;
            NewContact.Phone2Description.Value = ((Valraria.Data.AbEntry)contact).Phone2Description.Value;
            NewContact.Phone2Description.Key = ((Valraria.Data.AbEntry)contact).Phone2Description.Key;
            NewContact.Phone2Description.OptionListDefined = ((Valraria.Data.AbEntry)contact).Phone2Description.OptionListDefined;
            NewContact.Phone2Description.OptionListExclusive = ((Valraria.Data.AbEntry)contact).Phone2Description.OptionListExclusive;
            NewContact.Phone2Description.Mandatory = ((Valraria.Data.AbEntry)contact).Phone2Description.Mandatory;
            NewContact.Phone2Description.OptionListId = ((Valraria.Data.AbEntry)contact).Phone2Description.OptionListId;
            NewContact.Phone2Description.ResourceId = ((Valraria.Data.AbEntry)contact).Phone2Description.ResourceId;
            NewContact.Phone2Description.Modifiable = ((Valraria.Data.AbEntry)contact).Phone2Description.Modifiable;
            NewContact.Phone2Description.FieldLabel = ((Valraria.Data.AbEntry)contact).Phone2Description.FieldLabel;
            NewContact.Phone2Description.FieldName = ((Valraria.Data.AbEntry)contact).Phone2Description.FieldName;
            NewContact.Phone2Description.Tag = ((Valraria.Data.AbEntry)contact).Phone2Description.Tag;
            // ResourceId is copied beside FieldLabel in every text-style block, including this
            // one. The method does not resolve ResourceId into a label, so FieldLabel is whatever
            // the data layer holds after construction.
            NewContact.Phone3Description.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).Phone3Description.MustBeUserOrGroupKey;
            NewContact.Phone3Description.MustBeUserKey = ((Valraria.Data.AbEntry)contact).Phone3Description.MustBeUserKey;
            NewContact.Phone3Description.MaximumCharacters = ((Valraria.Data.AbEntry)contact).Phone3Description.MaximumCharacters;
            NewContact.Phone3Description.MinimumCharacters = ((Valraria.Data.AbEntry)contact).Phone3Description.MinimumCharacters;
            NewContact.Phone3Description.Value = ((Valraria.Data.AbEntry)contact).Phone3Description.Value;
            NewContact.Phone3Description.Key = ((Valraria.Data.AbEntry)contact).Phone3Description.Key;
            NewContact.Phone3Description.OptionListDefined = ((Valraria.Data.AbEntry)contact).Phone3Description.OptionListDefined;
            NewContact.Phone3Description.OptionListExclusive = ((Valraria.Data.AbEntry)contact).Phone3Description.OptionListExclusive;
            NewContact.Phone3Description.Mandatory = ((Valraria.Data.AbEntry)contact).Phone3Description.Mandatory;
            NewContact.Phone3Description.OptionListId = ((Valraria.Data.AbEntry)contact).Phone3Description.OptionListId;
            NewContact.Phone3Description.ResourceId = ((Valraria.Data.AbEntry)contact).Phone3Description.ResourceId;
            NewContact.Phone3Description.Modifiable = ((Valraria.Data.AbEntry)contact).Phone3Description.Modifiable;
            NewContact.Phone3Description.FieldLabel = ((Valraria.Data.AbEntry)contact).Phone3Description.FieldLabel;
            NewContact.Phone3Description.FieldName = ((Valraria.Data.AbEntry)contact).Phone3Description.FieldName;
            NewContact.Phone3Description.Tag = ((Valraria.Data.AbEntry)contact).Phone3Description.Tag;
            // This is the last of the twelve phone-related blocks: four phones, four extensions
            // and four descriptions, each copying fifteen properties, 180 assignments in all. The
            // copy then turns to the e-mail fields.
            NewContact.Phone4Description.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).Phone4Description.MustBeUserOrGroupKey;
            NewContact.Phone4Description.MustBeUserKey = ((Valraria.Data.AbEntry)contact).Phone4Description.MustBeUserKey;
            NewContact.Phone4Description.MaximumCharacters = ((Valraria.Data.AbEntry)contact).Phone4Description.MaximumCharacters;
            NewContact.Phone4Description.MinimumCharacters = ((Valraria.Data.AbEntry)contact).Phone4Description.MinimumCharacters;
            NewContact.Phone4Description.Value = ((Valraria.Data.AbEntry)contact).Phone4Description.Value;
            NewContact.Phone4Description.Key = ((Valraria.Data.AbEntry)contact).Phone4Description.Key;
            NewContact.Phone4Description.OptionListDefined = ((Valraria.Data.AbEntry)contact).Phone4Description.OptionListDefined;
            NewContact.Phone4Description.OptionListExclusive = ((Valraria.Data.AbEntry)contact).Phone4Description.OptionListExclusive;
            NewContact.Phone4Description.Mandatory = ((Valraria.Data.AbEntry)contact).Phone4Description.Mandatory;
            NewContact.Phone4Description.OptionListId = ((Valraria.Data.AbEntry)contact).Phone4Description.OptionListId;
            NewContact.Phone4Description.ResourceId = ((Valraria.Data.AbEntry)contact).Phone4Description.ResourceId;
            NewContact.Phone4Description.Modifiable = ((Valraria.Data.AbEntry)contact).Phone4Description.Modifiable;
            NewContact.Phone4Description.FieldLabel = ((Valraria.Data.AbEntry)contact).Phone4Description.FieldLabel;
            NewContact.Phone4Description.FieldName = ((Valraria.Data.AbEntry)contact).Phone4Description.FieldName;
            NewContact.Phone4Description.Tag = ((Valraria.Data.AbEntry)contact).Phone4Description.Tag;
            // EmailAddress1 copies the address field itself with the text-style shape. The Value
            // goes through without any address-format check in this method.
            NewContact.EmailAddress1.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).EmailAddress1.MustBeUserOrGroupKey;
            NewContact.EmailAddress1.MustBeUserKey = ((Valraria.Data.AbEntry)contact).EmailAddress1.MustBeUserKey;
            NewContact.EmailAddress1.MaximumCharacters = ((Valraria.Data.AbEntry)contact).EmailAddress1.MaximumCharacters;
            NewContact.EmailAddress1.MinimumCharacters = ((Valraria.Data.AbEntry)contact).EmailAddress1.MinimumCharacters;
            NewContact.EmailAddress1.Value = ((Valraria.Data.AbEntry)contact).EmailAddress1.Value;
            NewContact.EmailAddress1.Key = ((Valraria.Data.AbEntry)contact).EmailAddress1.Key;
            NewContact.EmailAddress1.OptionListDefined = ((Valraria.Data.AbEntry)contact).EmailAddress1.OptionListDefined;
            NewContact.EmailAddress1.OptionListExclusive = ((Valraria.Data.AbEntry)contact).EmailAddress1.OptionListExclusive;
            NewContact.EmailAddress1.Mandatory = ((Valraria.Data.AbEntry)contact).EmailAddress1.Mandatory;
            NewContact.EmailAddress1.OptionListId = ((Valraria.Data.AbEntry)contact).EmailAddress1.OptionListId;
            NewContact.EmailAddress1.ResourceId = ((Valraria.Data.AbEntry)contact).EmailAddress1.ResourceId;
            NewContact.EmailAddress1.Modifiable = ((Valraria.Data.AbEntry)contact).EmailAddress1.Modifiable;
            NewContact.EmailAddress1.FieldLabel = ((Valraria.Data.AbEntry)contact).EmailAddress1.FieldLabel;
            NewContact.EmailAddress1.FieldName = ((Valraria.Data.AbEntry)contact).EmailAddress1.FieldName;
            NewContact.EmailAddress1.Tag = ((Valraria.Data.AbEntry)contact).EmailAddress1.Tag;
            // The description of the first address is a separate field from EmailAddress1 and is
            // read from its own source field. Its Value is independent of the address Value.
            NewContact.EmailAddress1Description.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).EmailAddress1Description.MustBeUserOrGroupKey;
            NewContact.EmailAddress1Description.MustBeUserKey = ((Valraria.Data.AbEntry)contact).EmailAddress1Description.MustBeUserKey;
            NewContact.EmailAddress1Description.MaximumCharacters = ((Valraria.Data.AbEntry)contact).EmailAddress1Description.MaximumCharacters;
            NewContact.EmailAddress1Description.MinimumCharacters = ((Valraria.Data.AbEntry)contact).EmailAddress1Description.MinimumCharacters;
            NewContact.EmailAddress1Description.Value = ((Valraria.Data.AbEntry)contact).EmailAddress1Description.Value;
            NewContact.EmailAddress1Description.Key = ((Valraria.Data.AbEntry)contact).EmailAddress1Description.Key;
            NewContact.EmailAddress1Description.OptionListDefined = ((Valraria.Data.AbEntry)contact).EmailAddress1Description.OptionListDefined;
            NewContact.EmailAddress1Description.OptionListExclusive = ((Valraria.Data.AbEntry)contact).EmailAddress1Description.OptionListExclusive;
            NewContact.EmailAddress1Description.Mandatory = ((Valraria.Data.AbEntry)contact).EmailAddress1Description.Mandatory;
            NewContact.EmailAddress1Description.OptionListId = ((Valraria.Data.AbEntry)contact).EmailAddress1Description.OptionListId;
            NewContact.EmailAddress1Description.ResourceId = ((Valraria.Data.AbEntry)contact).EmailAddress1Description.ResourceId;
            NewContact.EmailAddress1Description.Modifiable = ((Valraria.Data.AbEntry)contact).EmailAddress1Description.Modifiable;
            NewContact.EmailAddress1Description.FieldLabel = ((Valraria.Data.AbEntry)contact).EmailAddress1Description.FieldLabel;
            NewContact.EmailAddress1Description.FieldName = ((Valraria.Data.AbEntry)contact).EmailAddress1Description.FieldName;
            NewContact.EmailAddress1Description.Tag = ((Valraria.Data.AbEntry)contact).EmailAddress1Description.Tag;
            // This block and the next copy the description fields for the second and third address
            // slots. Each reads only its own source field and matches the first description block
            // property for property.
            NewContact.EmailAddress2Description.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).EmailAddress2Description.MustBeUserOrGroupKey;
            NewContact.EmailAddress2Description.MustBeUserKey = ((Valraria.Data.AbEntry)contact).EmailAddress2Description.MustBeUserKey;
            NewContact.EmailAddress2Description.MaximumCharacters = ((Valraria.Data.AbEntry)contact).EmailAddress2Description.MaximumCharacters;
            NewContact.EmailAddress2Description.MinimumCharacters = ((Valraria.Data.AbEntry)contact).EmailAddress2Description.MinimumCharacters;
            NewContact.EmailAddress2Description.Value = ((Valraria.Data.AbEntry)contact).EmailAddress2Description.Value;
            NewContact.EmailAddress2Description.Key = ((Valraria.Data.AbEntry)contact).EmailAddress2Description.Key;
            NewContact.EmailAddress2Description.OptionListDefined = ((Valraria.Data.AbEntry)contact).EmailAddress2Description.OptionListDefined;
            NewContact.EmailAddress2Description.OptionListExclusive = ((Valraria.Data.AbEntry)contact).EmailAddress2Description.OptionListExclusive;
            NewContact.EmailAddress2Description.Mandatory = ((Valraria.Data.AbEntry)contact).EmailAddress2Description.Mandatory;
            NewContact.EmailAddress2Description.OptionListId = ((Valraria.Data.AbEntry)contact).EmailAddress2Description.OptionListId;
            NewContact.EmailAddress2Description.ResourceId = ((Valraria.Data.AbEntry)contact).EmailAddress2Description.ResourceId;
            NewContact.EmailAddress2Description.Modifiable = ((Valraria.Data.AbEntry)contact).EmailAddress2Description.Modifiable;
            NewContact.EmailAddress2Description.FieldLabel = ((Valraria.Data.AbEntry)contact).EmailAddress2Description.FieldLabel;
            NewContact.EmailAddress2Description.FieldName = ((Valraria.Data.AbEntry)contact).EmailAddress2Description.FieldName;
            NewContact.EmailAddress2Description.Tag = ((Valraria.Data.AbEntry)contact).EmailAddress2Description.Tag;
            // After this block the copy moves to the two date fields, which have a different
            // shape. The fifteen text-style properties resume with Creator.
            NewContact.EmailAddress3Description.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).EmailAddress3Description.MustBeUserOrGroupKey;
            NewContact.EmailAddress3Description.MustBeUserKey = ((Valraria.Data.AbEntry)contact).EmailAddress3Description.MustBeUserKey;
            NewContact.EmailAddress3Description.MaximumCharacters = ((Valraria.Data.AbEntry)contact).EmailAddress3Description.MaximumCharacters;
            NewContact.EmailAddress3Description.MinimumCharacters = ((Valraria.Data.AbEntry)contact).EmailAddress3Description.MinimumCharacters;
            NewContact.EmailAddress3Description.Value = ((Valraria.Data.AbEntry)contact).EmailAddress3Description.Value;
            NewContact.EmailAddress3Description.Key = ((Valraria.Data.AbEntry)contact).EmailAddress3Description.Key;
            NewContact.EmailAddress3Description.OptionListDefined = ((Valraria.Data.AbEntry)contact).EmailAddress3Description.OptionListDefined;
            NewContact.EmailAddress3Description.OptionListExclusive = ((Valraria.Data.AbEntry)contact).EmailAddress3Description.OptionListExclusive;
            NewContact.EmailAddress3Description.Mandatory = ((Valraria.Data.AbEntry)contact).EmailAddress3Description.Mandatory;
            NewContact.EmailAddress3Description.OptionListId = ((Valraria.Data.AbEntry)contact).EmailAddress3Description.OptionListId;
            NewContact.EmailAddress3Description.ResourceId = ((Valraria.Data.AbEntry)contact).EmailAddress3Description.ResourceId;
            NewContact.EmailAddress3Description.Modifiable = ((Valraria.Data.AbEntry)contact).EmailAddress3Description.Modifiable;
            NewContact.EmailAddress3Description.FieldLabel = ((Valraria.Data.AbEntry)contact).EmailAddress3Description.FieldLabel;
            NewContact.EmailAddress3Description.FieldName = ((Valraria.Data.AbEntry)contact).EmailAddress3Description.FieldName;
            NewContact.EmailAddress3Description.Tag = ((Valraria.Data.AbEntry)contact).EmailAddress3Description.Tag;
            // Date fields have their own shape of fifteen lines: NullPossible, TimeValue,
            // DateValue and Value, then the pattern, then the common metadata from Key to Tag.
            // TimeValue and DateValue are written before Value, and each is read from the source
            // separately. The service object receives all three as the data layer reports them,
            // with none derived from another here.
            NewContact.LastModifyDate.NullPossible = ((Valraria.Data.AbEntry)contact).LastModifyDate.NullPossible;
            NewContact.LastModifyDate.TimeValue = ((Valraria.Data.AbEntry)contact).LastModifyDate.TimeValue;
            NewContact.LastModifyDate.DateValue = ((Valraria.Data.AbEntry)contact).LastModifyDate.DateValue;
            NewContact.LastModifyDate.Value = ((Valraria.Data.AbEntry)contact).LastModifyDate.Value;
            // The pattern comes from the static Valraria.Data.MxDateTime.MxDateTimePattern, not
            // from the LastModifyDate field. Both date fields in this method are filled from that
            // same static member, so they report the same pattern. It is read at call time, not
            // fixed when the service starts.
            NewContact.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // The common metadata from Key to Tag follows the same order as in the text-style
            // blocks. A metadata property added to every field type needs a line here and in
            // CreationDate, as well as in every text, boolean-style and numeric block.
            NewContact.LastModifyDate.Key = ((Valraria.Data.AbEntry)contact).LastModifyDate.Key;
            NewContact.LastModifyDate.OptionListDefined = ((Valraria.Data.AbEntry)contact).LastModifyDate.OptionListDefined;
            NewContact.LastModifyDate.OptionListExclusive = ((Valraria.Data.AbEntry)contact).LastModifyDate.OptionListExclusive;
            NewContact.LastModifyDate.Mandatory = ((Valraria.Data.AbEntry)contact).LastModifyDate.Mandatory;
            NewContact.LastModifyDate.OptionListId = ((Valraria.Data.AbEntry)contact).LastModifyDate.OptionListId;
            NewContact.LastModifyDate.ResourceId = ((Valraria.Data.AbEntry)contact).LastModifyDate.ResourceId;
            NewContact.LastModifyDate.Modifiable = ((Valraria.Data.AbEntry)contact).LastModifyDate.Modifiable;
            NewContact.LastModifyDate.FieldLabel = ((Valraria.Data.AbEntry)contact).LastModifyDate.FieldLabel;
            NewContact.LastModifyDate.FieldName = ((Valraria.Data.AbEntry)contact).LastModifyDate.FieldName;
            NewContact.LastModifyDate.Tag = ((Valraria.Data.AbEntry)contact).LastModifyDate.Tag;
            // CreationDate repeats the LastModifyDate shape line for line. Both dates come from
            // the new contact as its constructor left them, and this method does not stamp the
            // current time into either.
            NewContact.CreationDate.NullPossible = ((Valraria.Data.AbEntry)contact).CreationDate.NullPossible;
            NewContact.CreationDate.TimeValue = ((Valraria.Data.AbEntry)contact).CreationDate.TimeValue;
            NewContact.CreationDate.DateValue = ((Valraria.Data.AbEntry)contact).CreationDate.DateValue;
            NewContact.CreationDate.Value = ((Valraria.Data.AbEntry)contact).CreationDate.Value;
            // The pattern is read from the static member again here, separately from the
            // LastModifyDate assignment. If that static value changed between the two reads, the
            // two dates in one response would carry different patterns.
            NewContact.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewContact.CreationDate.Key = ((Valraria.Data.AbEntry)contact).CreationDate.Key;
            NewContact.CreationDate.OptionListDefined = ((Valraria.Data.AbEntry)contact).CreationDate.OptionListDefined;
            NewContact.CreationDate.OptionListExclusive = ((Valraria.Data.AbEntry)contact).CreationDate.OptionListExclusive;
            NewContact.CreationDate.Mandatory = ((Valraria.Data.AbEntry)contact).CreationDate.Mandatory;
            NewContact.CreationDate.OptionListId = ((Valraria.Data.AbEntry)contact).CreationDate.OptionListId;
            NewContact.CreationDate.ResourceId = ((Valraria.Data.AbEntry)contact).CreationDate.ResourceId;
            NewContact.CreationDate.Modifiable = ((Valraria.Data.AbEntry)contact).CreationDate.Modifiable;
            NewContact.CreationDate.FieldLabel = ((Valraria.Data.AbEntry)contact).CreationDate.FieldLabel;
            NewContact.CreationDate.FieldName = ((Valraria.Data.AbEntry)contact).CreationDate.FieldName;
            NewContact.CreationDate.Tag = ((Valraria.Data.AbEntry)contact).CreationDate.Tag;
            // Creator, ModifiedBy, Owner and ReadAccess follow as text-style fields. Their MustBe
            // flags travel with each Value, but this method performs no user or group lookup for
            // any of them.
            NewContact.Creator.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).Creator.MustBeUserOrGroupKey;
            NewContact.Creator.MustBeUserKey = ((Valraria.Data.AbEntry)contact).Creator.MustBeUserKey;
            NewContact.Creator.MaximumCharacters = ((Valraria.Data.AbEntry)contact).Creator.MaximumCharacters;
            NewContact.Creator.MinimumCharacters = ((Valraria.Data.AbEntry)contact).Creator.MinimumCharacters;
            NewContact.Creator.Value = ((Valraria.Data.AbEntry)contact).Creator.Value;
            NewContact.Creator.Key = ((Valraria.Data.AbEntry)contact).Creator.Key;
            NewContact.Creator.OptionListDefined = ((Valraria.Data.AbEntry)contact).Creator.OptionListDefined;
            NewContact.Creator.OptionListExclusive = ((Valraria.Data.AbEntry)contact).Creator.OptionListExclusive;
            NewContact.Creator.Mandatory = ((Valraria.Data.AbEntry)contact).Creator.Mandatory;
            NewContact.Creator.OptionListId = ((Valraria.Data.AbEntry)contact).Creator.OptionListId;
            NewContact.Creator.ResourceId = ((Valraria.Data.AbEntry)contact).Creator.ResourceId;
            NewContact.Creator.Modifiable = ((Valraria.Data.AbEntry)contact).Creator.Modifiable;
            NewContact.Creator.FieldLabel = ((Valraria.Data.AbEntry)contact).Creator.FieldLabel;
            NewContact.Creator.FieldName = ((Valraria.Data.AbEntry)contact).Creator.FieldName;
            NewContact.Creator.Tag = ((Valraria.Data.AbEntry)contact).Creator.Tag;
            // ModifiedBy is filled from the new contact just as Creator is. Nothing in this method
            // reads the request context or the caller's identity, so every caller gets the same
            // values for the same data-layer defaults.
            NewContact.ModifiedBy.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).ModifiedBy.MustBeUserOrGroupKey;
            NewContact.ModifiedBy.MustBeUserKey = ((Valraria.Data.AbEntry)contact).ModifiedBy.MustBeUserKey;
            NewContact.ModifiedBy.MaximumCharacters = ((Valraria.Data.AbEntry)contact).ModifiedBy.MaximumCharacters;
            NewContact.ModifiedBy.MinimumCharacters = ((Valraria.Data.AbEntry)contact).ModifiedBy.MinimumCharacters;
            NewContact.ModifiedBy.Value = ((Valraria.Data.AbEntry)contact).ModifiedBy.Value;
            NewContact.ModifiedBy.Key = ((Valraria.Data.AbEntry)contact).ModifiedBy.Key;
            NewContact.ModifiedBy.OptionListDefined = ((Valraria.Data.AbEntry)contact).ModifiedBy.OptionListDefined;
            NewContact.ModifiedBy.OptionListExclusive = ((Valraria.Data.AbEntry)contact).ModifiedBy.OptionListExclusive;
            NewContact.ModifiedBy.Mandatory = ((Valraria.Data.AbEntry)contact).ModifiedBy.Mandatory;
            NewContact.ModifiedBy.OptionListId = ((Valraria.Data.AbEntry)contact).ModifiedBy.OptionListId;
            NewContact.ModifiedBy.ResourceId = ((Valraria.Data.AbEntry)contact).ModifiedBy.ResourceId;
            NewContact.ModifiedBy.Modifiable = ((Valraria.Data.AbEntry)contact).ModifiedBy.Modifiable;
            NewContact.ModifiedBy.FieldLabel = ((Valraria.Data.AbEntry)contact).ModifiedBy.FieldLabel;
            NewContact.ModifiedBy.FieldName = ((Valraria.Data.AbEntry)contact).ModifiedBy.FieldName;
            NewContact.ModifiedBy.Tag = ((Valraria.Data.AbEntry)contact).ModifiedBy.Tag;
            // Owner uses the same fifteen-property copy. Its Key is the owner field's own key
            // property and is copied independently of the Creator and ModifiedBy keys.
            NewContact.Owner.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).Owner.MustBeUserOrGroupKey;
            NewContact.Owner.MustBeUserKey = ((Valraria.Data.AbEntry)contact).Owner.MustBeUserKey;
            NewContact.Owner.MaximumCharacters = ((Valraria.Data.AbEntry)contact).Owner.MaximumCharacters;
            NewContact.Owner.MinimumCharacters = ((Valraria.Data.AbEntry)contact).Owner.MinimumCharacters;
            NewContact.Owner.Value = ((Valraria.Data.AbEntry)contact).Owner.Value;
            NewContact.Owner.Key = ((Valraria.Data.AbEntry)contact).Owner.Key;
            NewContact.Owner.OptionListDefined = ((Valraria.Data.AbEntry)contact).Owner.OptionListDefined;
            NewContact.Owner.OptionListExclusive = ((Valraria.Data.AbEntry)contact).Owner.OptionListExclusive;
            NewContact.Owner.Mandatory = ((Valraria.Data.AbEntry)contact).Owner.Mandatory;
            NewContact.Owner.OptionListId = ((Valraria.Data.AbEntry)contact).Owner.OptionListId;
            NewContact.Owner.ResourceId = ((Valraria.Data.AbEntry)contact).Owner.ResourceId;
            NewContact.Owner.Modifiable = ((Valraria.Data.AbEntry)contact).Owner.Modifiable;
            NewContact.Owner.FieldLabel = ((Valraria.Data.AbEntry)contact).Owner.FieldLabel;
            NewContact.Owner.FieldName = ((Valraria.Data.AbEntry)contact).Owner.FieldName;
            NewContact.Owner.Tag = ((Valraria.Data.AbEntry)contact).Owner.Tag;
            // ReadAccess is copied as data only. This method neither applies nor checks it, and
            // the returned Contact goes to the caller whatever ReadAccess Value it carries.
            NewContact.ReadAccess.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).ReadAccess.MustBeUserOrGroupKey;
            NewContact.ReadAccess.MustBeUserKey = ((Valraria.Data.AbEntry)contact).ReadAccess.MustBeUserKey;
            NewContact.ReadAccess.MaximumCharacters = ((Valraria.Data.AbEntry)contact).ReadAccess.MaximumCharacters;
            NewContact.ReadAccess.MinimumCharacters = ((Valraria.Data.AbEntry)contact).ReadAccess.MinimumCharacters;
            NewContact.ReadAccess.Value = ((Valraria.Data.AbEntry)contact).ReadAccess.Value;
            NewContact.ReadAccess.Key = ((Valraria.Data.AbEntry)contact).ReadAccess.Key;
            NewContact.ReadAccess.OptionListDefined = ((Valraria.Data.AbEntry)contact).ReadAccess.OptionListDefined;
            NewContact.ReadAccess.OptionListExclusive = ((Valraria.Data.AbEntry)contact).ReadAccess.OptionListExclusive;
            NewContact.ReadAccess.Mandatory = ((Valraria.Data.AbEntry)contact).ReadAccess.Mandatory;
            NewContact.ReadAccess.OptionListId = ((Valraria.Data.AbEntry)contact).ReadAccess.OptionListId;
            NewContact.ReadAccess.ResourceId = ((Valraria.Data.AbEntry)contact).ReadAccess.ResourceId;
            NewContact.ReadAccess.Modifiable = ((Valraria.Data.AbEntry)contact).ReadAccess.Modifiable;
            NewContact.ReadAccess.FieldLabel = ((Valraria.Data.AbEntry)contact).ReadAccess.FieldLabel;
            NewContact.ReadAccess.FieldName = ((Valraria.Data.AbEntry)contact).ReadAccess.FieldName;
            NewContact.ReadAccess.Tag = ((Valraria.Data.AbEntry)contact).ReadAccess.Tag;
            // PortalPin is copied with its Value like every other text field. Whatever the
            // data-layer constructor puts in PortalPin.Value is included in the SOAP response.
            NewContact.PortalPin.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).PortalPin.MustBeUserOrGroupKey;
            NewContact.PortalPin.MustBeUserKey = ((Valraria.Data.AbEntry)contact).PortalPin.MustBeUserKey;
            NewContact.PortalPin.MaximumCharacters = ((Valraria.Data.AbEntry)contact).PortalPin.MaximumCharacters;
            NewContact.PortalPin.MinimumCharacters = ((Valraria.Data.AbEntry)contact).PortalPin.MinimumCharacters;
            NewContact.PortalPin.Value = ((Valraria.Data.AbEntry)contact).PortalPin.Value;
            NewContact.PortalPin.Key = ((Valraria.Data.AbEntry)contact).PortalPin.Key;
            NewContact.PortalPin.OptionListDefined = ((Valraria.Data.AbEntry)contact).PortalPin.OptionListDefined;
            NewContact.PortalPin.OptionListExclusive = ((Valraria.Data.AbEntry)contact).PortalPin.OptionListExclusive;
            NewContact.PortalPin.Mandatory = ((Valraria.Data.AbEntry)contact).PortalPin.Mandatory;
            NewContact.PortalPin.OptionListId = ((Valraria.Data.AbEntry)contact).PortalPin.OptionListId;
            NewContact.PortalPin.ResourceId = ((Valraria.Data.AbEntry)contact).PortalPin.ResourceId;
            NewContact.PortalPin.Modifiable = ((Valraria.Data.AbEntry)contact).PortalPin.Modifiable;
            NewContact.PortalPin.FieldLabel = ((Valraria.Data.AbEntry)contact).PortalPin.FieldLabel;
            NewContact.PortalPin.FieldName = ((Valraria.Data.AbEntry)contact).PortalPin.FieldName;
            NewContact.PortalPin.Tag = ((Valraria.Data.AbEntry)contact).PortalPin.Tag;
            // AccountManager uses the text-style shape. As with Owner, the Value passes through
            // with no lookup or validation of what it names.
            NewContact.AccountManager.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).AccountManager.MustBeUserOrGroupKey;
            NewContact.AccountManager.MustBeUserKey = ((Valraria.Data.AbEntry)contact).AccountManager.MustBeUserKey;
            NewContact.AccountManager.MaximumCharacters = ((Valraria.Data.AbEntry)contact).AccountManager.MaximumCharacters;
            NewContact.AccountManager.MinimumCharacters = ((Valraria.Data.AbEntry)contact).AccountManager.MinimumCharacters;
            NewContact.AccountManager.Value = ((Valraria.Data.AbEntry)contact).AccountManager.Value;
            NewContact.AccountManager.Key = ((Valraria.Data.AbEntry)contact).AccountManager.Key;
            NewContact.AccountManager.OptionListDefined = ((Valraria.Data.AbEntry)contact).AccountManager.OptionListDefined;
            NewContact.AccountManager.OptionListExclusive = ((Valraria.Data.AbEntry)contact).AccountManager.OptionListExclusive;
            NewContact.AccountManager.Mandatory = ((Valraria.Data.AbEntry)contact).AccountManager.Mandatory;
            NewContact.AccountManager.OptionListId = ((Valraria.Data.AbEntry)contact).AccountManager.OptionListId;
            NewContact.AccountManager.ResourceId = ((Valraria.Data.AbEntry)contact).AccountManager.ResourceId;
            NewContact.AccountManager.Modifiable = ((Valraria.Data.AbEntry)contact).AccountManager.Modifiable;
            NewContact.AccountManager.FieldLabel = ((Valraria.Data.AbEntry)contact).AccountManager.FieldLabel;
            NewContact.AccountManager.FieldName = ((Valraria.Data.AbEntry)contact).AccountManager.FieldName;
            NewContact.AccountManager.Tag = ((Valraria.Data.AbEntry)contact).AccountManager.Tag;
            // LeadStatus uses the thirteen-property numeric shape, like ContactNumber. For
            // example, with a Value of 2 and bounds 0 and 5, the assignments write 2, then 5 as
            // MaximumValue, then 0 as MinimumValue, and none is clamped.
            NewContact.LeadStatus.Value = ((Valraria.Data.AbEntry)contact).LeadStatus.Value;
            NewContact.LeadStatus.MaximumValue = ((Valraria.Data.AbEntry)contact).LeadStatus.MaximumValue;
            NewContact.LeadStatus.MinimumValue = ((Valraria.Data.AbEntry)contact).LeadStatus.MinimumValue;
            NewContact.LeadStatus.Key = ((Valraria.Data.AbEntry)contact).LeadStatus.Key;
            NewContact.LeadStatus.OptionListDefined = ((Valraria.Data.AbEntry)contact).LeadStatus.OptionListDefined;
            NewContact.LeadStatus.OptionListExclusive = ((Valraria.Data.AbEntry)contact).LeadStatus.OptionListExclusive;
            NewContact.LeadStatus.Mandatory = ((Valraria.Data.AbEntry)contact).LeadStatus.Mandatory;
            NewContact.LeadStatus.OptionListId = ((Valraria.Data.AbEntry)contact).LeadStatus.OptionListId;
            NewContact.LeadStatus.ResourceId = ((Valraria.Data.AbEntry)contact).LeadStatus.ResourceId;
            NewContact.LeadStatus.Modifiable = ((Valraria.Data.AbEntry)contact).LeadStatus.Modifiable;
            NewContact.LeadStatus.FieldLabel = ((Valraria.Data.AbEntry)contact).LeadStatus.FieldLabel;
            NewContact.LeadStatus.FieldName = ((Valraria.Data.AbEntry)contact).LeadStatus.FieldName;
            NewContact.LeadStatus.Tag = ((Valraria.Data.AbEntry)contact).LeadStatus.Tag;
            // Department and Division are text-style fields copied one after the other. They are
            // the last direct fields before the nested address, so a throw in either leaves the
            // whole address at its service-side values.
            NewContact.Department.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).Department.MustBeUserOrGroupKey;
            NewContact.Department.MustBeUserKey = ((Valraria.Data.AbEntry)contact).Department.MustBeUserKey;
            NewContact.Department.MaximumCharacters = ((Valraria.Data.AbEntry)contact).Department.MaximumCharacters;
            NewContact.Department.MinimumCharacters = ((Valraria.Data.AbEntry)contact).Department.MinimumCharacters;
            NewContact.Department.Value = ((Valraria.Data.AbEntry)contact).Department.Value;
            NewContact.Department.Key = ((Valraria.Data.AbEntry)contact).Department.Key;
            NewContact.Department.OptionListDefined = ((Valraria.Data.AbEntry)contact).Department.OptionListDefined;
            NewContact.Department.OptionListExclusive = ((Valraria.Data.AbEntry)contact).Department.OptionListExclusive;
            NewContact.Department.Mandatory = ((Valraria.Data.AbEntry)contact).Department.Mandatory;
            NewContact.Department.OptionListId = ((Valraria.Data.AbEntry)contact).Department.OptionListId;
            NewContact.Department.ResourceId = ((Valraria.Data.AbEntry)contact).Department.ResourceId;
            NewContact.Department.Modifiable = ((Valraria.Data.AbEntry)contact).Department.Modifiable;
            NewContact.Department.FieldLabel = ((Valraria.Data.AbEntry)contact).Department.FieldLabel;
            NewContact.Department.FieldName = ((Valraria.Data.AbEntry)contact).Department.FieldName;
            NewContact.Department.Tag = ((Valraria.Data.AbEntry)contact).Department.Tag;
            // Division is copied with all fifteen properties, including its three option-list
            // settings, exactly as the data layer set them.
            NewContact.Division.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).Division.MustBeUserOrGroupKey;
            NewContact.Division.MustBeUserKey = ((Valraria.Data.AbEntry)contact).Division.MustBeUserKey;
            NewContact.Division.MaximumCharacters = ((Valraria.Data.AbEntry)contact).Division.MaximumCharacters;
            NewContact.Division.MinimumCharacters = ((Valraria.Data.AbEntry)contact).Division.MinimumCharacters;
            NewContact.Division.Value = ((Valraria.Data.AbEntry)contact).Division.Value;
            NewContact.Division.Key = ((Valraria.Data.AbEntry)contact).Division.Key;
            NewContact.Division.OptionListDefined = ((Valraria.Data.AbEntry)contact).Division.OptionListDefined;
            NewContact.Division.OptionListExclusive = ((Valraria.Data.AbEntry)contact).Division.OptionListExclusive;
            NewContact.Division.Mandatory = ((Valraria.Data.AbEntry)contact).Division.Mandatory;
            NewContact.Division.OptionListId = ((Valraria.Data.AbEntry)contact).Division.OptionListId;
            NewContact.Division.ResourceId = ((Valraria.Data.AbEntry)contact).Division.ResourceId;
            NewContact.Division.Modifiable = ((Valraria.Data.AbEntry)contact).Division.Modifiable;
            NewContact.Division.FieldLabel = ((Valraria.Data.AbEntry)contact).Division.FieldLabel;
            NewContact.Division.FieldName = ((Valraria.Data.AbEntry)contact).Division.FieldName;
            NewContact.Division.Tag = ((Valraria.Data.AbEntry)contact).Division.Tag;
            // The address is nested. Each line walks the service object's CurrentAddress to a
            // sub-field and the source AbEntry view's CurrentAddress to the same sub-field. On the
            // source side, the CurrentAddress getter runs once per line: 105 times across the
            // seven sub-field blocks of fifteen properties each.
            NewContact.CurrentAddress.Description.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).CurrentAddress.Description.MustBeUserOrGroupKey;
            NewContact.CurrentAddress.Description.MustBeUserKey = ((Valraria.Data.AbEntry)contact).CurrentAddress.Description.MustBeUserKey;
            NewContact.CurrentAddress.Description.MaximumCharacters = ((Valraria.Data.AbEntry)contact).CurrentAddress.Description.MaximumCharacters;
            NewContact.CurrentAddress.Description.MinimumCharacters = ((Valraria.Data.AbEntry)contact).CurrentAddress.Description.MinimumCharacters;
            NewContact.CurrentAddress.Description.Value = ((Valraria.Data.AbEntry)contact).CurrentAddress.Description.Value;
            NewContact.CurrentAddress.Description.Key = ((Valraria.Data.AbEntry)contact).CurrentAddress.Description.Key;
            NewContact.CurrentAddress.Description.OptionListDefined = ((Valraria.Data.AbEntry)contact).CurrentAddress.Description.OptionListDefined;
            NewContact.CurrentAddress.Description.OptionListExclusive = ((Valraria.Data.AbEntry)contact).CurrentAddress.Description.OptionListExclusive;
            NewContact.CurrentAddress.Description.Mandatory = ((Valraria.Data.AbEntry)contact).CurrentAddress.Description.Mandatory;
            NewContact.CurrentAddress.Description.OptionListId = ((Valraria.Data.AbEntry)contact).CurrentAddress.Description.OptionListId;
            NewContact.CurrentAddress.Description.ResourceId = ((Valraria.Data.AbEntry)contact).CurrentAddress.Description.ResourceId;
            NewContact.CurrentAddress.Description.Modifiable = ((Valraria.Data.AbEntry)contact).CurrentAddress.Description.Modifiable;
            NewContact.CurrentAddress.Description.FieldLabel = ((Valraria.Data.AbEntry)contact).CurrentAddress.Description.FieldLabel;
            NewContact.CurrentAddress.Description.FieldName = ((Valraria.Data.AbEntry)contact).CurrentAddress.Description.FieldName;
            NewContact.CurrentAddress.Description.Tag = ((Valraria.Data.AbEntry)contact).CurrentAddress.Description.Tag;
            // AddressLine1 and AddressLine2 are separate sub-fields with their own limits. A
            // MaximumCharacters of 60 on AddressLine1, for example, says nothing about
            // AddressLine2, and each limit is copied from its own source.
            NewContact.CurrentAddress.AddressLine1.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine1.MustBeUserOrGroupKey;
            NewContact.CurrentAddress.AddressLine1.MustBeUserKey = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine1.MustBeUserKey;
            NewContact.CurrentAddress.AddressLine1.MaximumCharacters = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine1.MaximumCharacters;
            NewContact.CurrentAddress.AddressLine1.MinimumCharacters = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine1.MinimumCharacters;
            NewContact.CurrentAddress.AddressLine1.Value = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine1.Value;
            NewContact.CurrentAddress.AddressLine1.Key = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine1.Key;
            NewContact.CurrentAddress.AddressLine1.OptionListDefined = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine1.OptionListDefined;
            NewContact.CurrentAddress.AddressLine1.OptionListExclusive = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine1.OptionListExclusive;
            NewContact.CurrentAddress.AddressLine1.Mandatory = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine1.Mandatory;
            NewContact.CurrentAddress.AddressLine1.OptionListId = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine1.OptionListId;
            NewContact.CurrentAddress.AddressLine1.ResourceId = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine1.ResourceId;
            NewContact.CurrentAddress.AddressLine1.Modifiable = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine1.Modifiable;
            NewContact.CurrentAddress.AddressLine1.FieldLabel = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine1.FieldLabel;
            NewContact.CurrentAddress.AddressLine1.FieldName = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine1.FieldName;
            NewContact.CurrentAddress.AddressLine1.Tag = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine1.Tag;
            // The sub-field blocks run in this order: Description, AddressLine1, AddressLine2,
            // City, StateProvince, ZipCode, Country. That order decides which sub-fields are
            // already filled if a getter throws partway through the address.
            NewContact.CurrentAddress.AddressLine2.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine2.MustBeUserOrGroupKey;
            NewContact.CurrentAddress.AddressLine2.MustBeUserKey = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine2.MustBeUserKey;
            NewContact.CurrentAddress.AddressLine2.MaximumCharacters = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine2.MaximumCharacters;
            NewContact.CurrentAddress.AddressLine2.MinimumCharacters = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine2.MinimumCharacters;
            NewContact.CurrentAddress.AddressLine2.Value = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine2.Value;
            NewContact.CurrentAddress.AddressLine2.Key = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine2.Key;
            NewContact.CurrentAddress.AddressLine2.OptionListDefined = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine2.OptionListDefined;
            NewContact.CurrentAddress.AddressLine2.OptionListExclusive = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine2.OptionListExclusive;
            NewContact.CurrentAddress.AddressLine2.Mandatory = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine2.Mandatory;
            NewContact.CurrentAddress.AddressLine2.OptionListId = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine2.OptionListId;
            NewContact.CurrentAddress.AddressLine2.ResourceId = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine2.ResourceId;
            NewContact.CurrentAddress.AddressLine2.Modifiable = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine2.Modifiable;
            NewContact.CurrentAddress.AddressLine2.FieldLabel = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine2.FieldLabel;
            NewContact.CurrentAddress.AddressLine2.FieldName = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine2.FieldName;
            NewContact.CurrentAddress.AddressLine2.Tag = ((Valraria.Data.AbEntry)contact).CurrentAddress.AddressLine2.Tag;
            // City is copied with the standard fifteen properties. Its option-list settings are
            // copied but no list is consulted, so a City Value outside any option list is passed
            // on unchanged.
            NewContact.CurrentAddress.City.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).CurrentAddress.City.MustBeUserOrGroupKey;
            NewContact.CurrentAddress.City.MustBeUserKey = ((Valraria.Data.AbEntry)contact).CurrentAddress.City.MustBeUserKey;
            NewContact.CurrentAddress.City.MaximumCharacters = ((Valraria.Data.AbEntry)contact).CurrentAddress.City.MaximumCharacters;
            NewContact.CurrentAddress.City.MinimumCharacters = ((Valraria.Data.AbEntry)contact).CurrentAddress.City.MinimumCharacters;
            NewContact.CurrentAddress.City.Value = ((Valraria.Data.AbEntry)contact).CurrentAddress.City.Value;
            NewContact.CurrentAddress.City.Key = ((Valraria.Data.AbEntry)contact).CurrentAddress.City.Key;
            NewContact.CurrentAddress.City.OptionListDefined = ((Valraria.Data.AbEntry)contact).CurrentAddress.City.OptionListDefined;
            NewContact.CurrentAddress.City.OptionListExclusive = ((Valraria.Data.AbEntry)contact).CurrentAddress.City.OptionListExclusive;
            NewContact.CurrentAddress.City.Mandatory = ((Valraria.Data.AbEntry)contact).CurrentAddress.City.Mandatory;
            NewContact.CurrentAddress.City.OptionListId = ((Valraria.Data.AbEntry)contact).CurrentAddress.City.OptionListId;
            NewContact.CurrentAddress.City.ResourceId = ((Valraria.Data.AbEntry)contact).CurrentAddress.City.ResourceId;
            NewContact.CurrentAddress.City.Modifiable = ((Valraria.Data.AbEntry)contact).CurrentAddress.City.Modifiable;
            NewContact.CurrentAddress.City.FieldLabel = ((Valraria.Data.AbEntry)contact).CurrentAddress.City.FieldLabel;
            NewContact.CurrentAddress.City.FieldName = ((Valraria.Data.AbEntry)contact).CurrentAddress.City.FieldName;
            NewContact.CurrentAddress.City.Tag = ((Valraria.Data.AbEntry)contact).CurrentAddress.City.Tag;
            // StateProvince is copied independently of Country. This method neither relates the
            // two values nor checks that one fits the other.
            NewContact.CurrentAddress.StateProvince.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).CurrentAddress.StateProvince.MustBeUserOrGroupKey;
            NewContact.CurrentAddress.StateProvince.MustBeUserKey = ((Valraria.Data.AbEntry)contact).CurrentAddress.StateProvince.MustBeUserKey;
            NewContact.CurrentAddress.StateProvince.MaximumCharacters = ((Valraria.Data.AbEntry)contact).CurrentAddress.StateProvince.MaximumCharacters;
            NewContact.CurrentAddress.StateProvince.MinimumCharacters = ((Valraria.Data.AbEntry)contact).CurrentAddress.StateProvince.MinimumCharacters;
            NewContact.CurrentAddress.StateProvince.Value = ((Valraria.Data.AbEntry)contact).CurrentAddress.StateProvince.Value;
            NewContact.CurrentAddress.StateProvince.Key = ((Valraria.Data.AbEntry)contact).CurrentAddress.StateProvince.Key;
            NewContact.CurrentAddress.StateProvince.OptionListDefined = ((Valraria.Data.AbEntry)contact).CurrentAddress.StateProvince.OptionListDefined;
            NewContact.CurrentAddress.StateProvince.OptionListExclusive = ((Valraria.Data.AbEntry)contact).CurrentAddress.StateProvince.OptionListExclusive;
            NewContact.CurrentAddress.StateProvince.Mandatory = ((Valraria.Data.AbEntry)contact).CurrentAddress.StateProvince.Mandatory;
            NewContact.CurrentAddress.StateProvince.OptionListId = ((Valraria.Data.AbEntry)contact).CurrentAddress.StateProvince.OptionListId;
            NewContact.CurrentAddress.StateProvince.ResourceId = ((Valraria.Data.AbEntry)contact).CurrentAddress.StateProvince.ResourceId;
            NewContact.CurrentAddress.StateProvince.Modifiable = ((Valraria.Data.AbEntry)contact).CurrentAddress.StateProvince.Modifiable;
            NewContact.CurrentAddress.StateProvince.FieldLabel = ((Valraria.Data.AbEntry)contact).CurrentAddress.StateProvince.FieldLabel;
            NewContact.CurrentAddress.StateProvince.FieldName = ((Valraria.Data.AbEntry)contact).CurrentAddress.StateProvince.FieldName;
            NewContact.CurrentAddress.StateProvince.Tag = ((Valraria.Data.AbEntry)contact).CurrentAddress.StateProvince.Tag;
            // ZipCode is a text-style sub-field, so its limits are character counts rather than
            // numeric bounds. A code with a leading zero, for example, is assigned as the data
            // layer holds it, with no numeric conversion here.
            NewContact.CurrentAddress.ZipCode.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).CurrentAddress.ZipCode.MustBeUserOrGroupKey;
            NewContact.CurrentAddress.ZipCode.MustBeUserKey = ((Valraria.Data.AbEntry)contact).CurrentAddress.ZipCode.MustBeUserKey;
            NewContact.CurrentAddress.ZipCode.MaximumCharacters = ((Valraria.Data.AbEntry)contact).CurrentAddress.ZipCode.MaximumCharacters;
            NewContact.CurrentAddress.ZipCode.MinimumCharacters = ((Valraria.Data.AbEntry)contact).CurrentAddress.ZipCode.MinimumCharacters;
            NewContact.CurrentAddress.ZipCode.Value = ((Valraria.Data.AbEntry)contact).CurrentAddress.ZipCode.Value;
            NewContact.CurrentAddress.ZipCode.Key = ((Valraria.Data.AbEntry)contact).CurrentAddress.ZipCode.Key;
            NewContact.CurrentAddress.ZipCode.OptionListDefined = ((Valraria.Data.AbEntry)contact).CurrentAddress.ZipCode.OptionListDefined;
            NewContact.CurrentAddress.ZipCode.OptionListExclusive = ((Valraria.Data.AbEntry)contact).CurrentAddress.ZipCode.OptionListExclusive;
            NewContact.CurrentAddress.ZipCode.Mandatory = ((Valraria.Data.AbEntry)contact).CurrentAddress.ZipCode.Mandatory;
            NewContact.CurrentAddress.ZipCode.OptionListId = ((Valraria.Data.AbEntry)contact).CurrentAddress.ZipCode.OptionListId;
            NewContact.CurrentAddress.ZipCode.ResourceId = ((Valraria.Data.AbEntry)contact).CurrentAddress.ZipCode.ResourceId;
            NewContact.CurrentAddress.ZipCode.Modifiable = ((Valraria.Data.AbEntry)contact).CurrentAddress.ZipCode.Modifiable;
            NewContact.CurrentAddress.ZipCode.FieldLabel = ((Valraria.Data.AbEntry)contact).CurrentAddress.ZipCode.FieldLabel;
            NewContact.CurrentAddress.ZipCode.FieldName = ((Valraria.Data.AbEntry)contact).CurrentAddress.ZipCode.FieldName;
            NewContact.CurrentAddress.ZipCode.Tag = ((Valraria.Data.AbEntry)contact).CurrentAddress.ZipCode.Tag;
            // Country is the last address sub-field. After it only the address key, one flag and
            // the contact key remain, so those final lines run only when every field block before
            // them has completed.
            NewContact.CurrentAddress.Country.MustBeUserOrGroupKey = ((Valraria.Data.AbEntry)contact).CurrentAddress.Country.MustBeUserOrGroupKey;
            NewContact.CurrentAddress.Country.MustBeUserKey = ((Valraria.Data.AbEntry)contact).CurrentAddress.Country.MustBeUserKey;
            NewContact.CurrentAddress.Country.MaximumCharacters = ((Valraria.Data.AbEntry)contact).CurrentAddress.Country.MaximumCharacters;
            NewContact.CurrentAddress.Country.MinimumCharacters = ((Valraria.Data.AbEntry)contact).CurrentAddress.Country.MinimumCharacters;
            NewContact.CurrentAddress.Country.Value = ((Valraria.Data.AbEntry)contact).CurrentAddress.Country.Value;
            NewContact.CurrentAddress.Country.Key = ((Valraria.Data.AbEntry)contact).CurrentAddress.Country.Key;
            NewContact.CurrentAddress.Country.OptionListDefined = ((Valraria.Data.AbEntry)contact).CurrentAddress.Country.OptionListDefined;
            NewContact.CurrentAddress.Country.OptionListExclusive = ((Valraria.Data.AbEntry)contact).CurrentAddress.Country.OptionListExclusive;
            NewContact.CurrentAddress.Country.Mandatory = ((Valraria.Data.AbEntry)contact).CurrentAddress.Country.Mandatory;
            NewContact.CurrentAddress.Country.OptionListId = ((Valraria.Data.AbEntry)contact).CurrentAddress.Country.OptionListId;
            NewContact.CurrentAddress.Country.ResourceId = ((Valraria.Data.AbEntry)contact).CurrentAddress.Country.ResourceId;
            NewContact.CurrentAddress.Country.Modifiable = ((Valraria.Data.AbEntry)contact).CurrentAddress.Country.Modifiable;
            NewContact.CurrentAddress.Country.FieldLabel = ((Valraria.Data.AbEntry)contact).CurrentAddress.Country.FieldLabel;
            NewContact.CurrentAddress.Country.FieldName = ((Valraria.Data.AbEntry)contact).CurrentAddress.Country.FieldName;
            NewContact.CurrentAddress.Country.Tag = ((Valraria.Data.AbEntry)contact).CurrentAddress.Country.Tag;
            // The address key is read through a cast to Valraria.Data.MxObject, so it is the Key
            // of the address object itself. It is not the Key of any address sub-field. None of
            // the field blocks above set it, so removing this line leaves the address key at the
            // default the service type gives it.
            NewContact.CurrentAddress.Key = ((Valraria.Data.MxObject)((Valraria.Data.AbEntry)contact).CurrentAddress).Key;
            // This flag is copied in one assignment with no sub-properties, unlike the field
            // blocks. It is one of the three single assignments that close the copy.
            NewContact.IsPartnerFieldMandatory = ((Valraria.Data.AbEntry)contact).IsPartnerFieldMandatory;
            // This is the contact's own key, read through the Valraria.Data.MxObject view of the
            // same instance. It is separate from the Key copied for each field above. Those are
            // field keys and are never used to fill this one.
            NewContact.Key = ((Valraria.Data.MxObject)contact).Key;
            // Reaching this return means the constructor and every copy line finished without
            // throwing. The client then gets true, a NewContact with every listed property copied,
            // and errMsg still null.
            return true;
        }
        catch(Valraria.Data.MxException ex)
        {
            // Only Valraria.Data.MxException reaches this handler. Any other exception leaves the
            // method uncaught. One example is a NullReferenceException raised because a field
            // object on the service Contact was never created. ASMX then returns it to the SOAP
            // client as a fault, instead of as false with errMsg filled.
            rs = false;
            // A new ErrorMessage is built for each failure, and NewContact is not cleared here.
            // The client therefore receives false and this ErrorMessage next to NewContact as it
            // stood when the exception was raised. Nothing in this handler logs the exception.
            errMsg = new ErrorMessage();
            // Only ErrorDetail and ErrorMessage leave the server. The exception's stack trace and
            // inner exception are not copied into the response.
            errMsg.Detail = ex.ErrorDetail;
            // The wire Message comes from ex.ErrorMessage, not from the standard
            // Exception.Message. If the two differ, only ErrorMessage reaches the client.
            errMsg.Message = ex.ErrorMessage;
            // rs was set to false at the top of this handler, so this returns false. It is the
            // method's only path that returns false.
            return rs;
        }
    }

    #endregion
}
