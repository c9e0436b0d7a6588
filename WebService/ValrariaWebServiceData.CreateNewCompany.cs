/*
 * Builds a new company object for a SOAP caller by constructing a Valraria.Data.Company and
 * copying each of its field objects, value and settings alike, onto the local Company type that
 * the web method returns. Control runs straight through one try block: create the data object,
 * create the local object, copy every field's properties block by block, copy the nested
 * CurrentAddress fields, and finish with a company-level flag and the company key. No storage is
 * read or written here, so the values passed back are whatever the data object's constructor sets.
 * The boolean result and the two out parameters report the outcome together, and an MxException is
 * turned into an ErrorMessage rather than escaping.
 */
using System.Web;
using System.Web.Services;
using System.Linq.Expressions;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Marked as an ASMX web operation, so the out parameters travel back to the caller in the
    /// response next to the boolean result. The contract a caller can rely on is this: true means
    /// the copy reached its last line and errMsg is null, while false means an MxException was
    /// caught and errMsg carries its text. Callers should test the result before reading either out
    /// value, because which of them is null depends on which path ran.
    /// </summary>
    [WebMethod]
    public bool CreateNewCompany(out Company NewCompany, out ErrorMessage errMsg)
    {
        // Starts as true, and only the catch block sets it to false. The method therefore returns
        // true exactly when the try block finished without an MxException; for any other exception
        // no value is returned at all.
        bool success = true;
        // C# requires every out parameter to be definitely assigned before a normal return.
        // Assigning null here covers the catch path, where a throw from the data object's
        // constructor happens before NewCompany is given a real object.
        NewCompany = null;
        // Stays null on success, because an ErrorMessage is only created inside the catch block. A
        // caller that reads Message or Detail without first checking the result will dereference
        // null whenever the call succeeded.
        errMsg = null;
        // Both constructors and every copy below sit inside this block. An MxException raised
        // anywhere in it becomes a false result with an error message instead of a SOAP fault.
        try
        {
            //Create the object using Valraria instance
            Valraria.Data.Company DataCompany = new Valraria.Data.Company();
            //Create the local that instance used by the methods and properties.
            NewCompany = new Company();
            //Set all the server properties on the local object.
        
            NewCompany.CompanyName.MustBeUserOrGroupKey = DataCompany.CompanyName.MustBeUserOrGroupKey;
            // Each field is copied by hand, one property at a time, onto a field object the local
            // Company already holds. No field object is created in this method, so both
            // constructors must create every field named below. The pattern here is the one used
            // for string fields: user or group key flags, character limits, value and key,
            // option-list settings, mandatory and modifiable flags, then label, name and tag.
            // Adding a property to this field type means adding a line to every block of this
            // shape, because nothing copies it automatically.
            NewCompany.CompanyName.MustBeUserKey = DataCompany.CompanyName.MustBeUserKey;
            // The limits are copied as metadata only. If the data object reported
            // MinimumCharacters 1 and MaximumCharacters 50 for CompanyName, the returned field
            // would report 1 and 50 as well, and nothing in this method compares the length of
            // Value against them.
            NewCompany.CompanyName.MaximumCharacters = DataCompany.CompanyName.MaximumCharacters;
            NewCompany.CompanyName.MinimumCharacters = DataCompany.CompanyName.MinimumCharacters;
            // Value and Key come from a freshly constructed data object, so they hold that
            // constructor's defaults. The method takes no input, so nothing the caller supplies
            // can reach these values.
            NewCompany.CompanyName.Value = DataCompany.CompanyName.Value;
            NewCompany.CompanyName.Key = DataCompany.CompanyName.Key;
            // OptionListDefined, OptionListExclusive and OptionListId are copied as three separate
            // properties and never checked against one another. Whatever combination the data
            // object holds is the combination the caller receives.
            NewCompany.CompanyName.OptionListDefined = DataCompany.CompanyName.OptionListDefined;
            NewCompany.CompanyName.OptionListExclusive = DataCompany.CompanyName.OptionListExclusive;
            // Mandatory and Modifiable are copied for each field separately. The returned object
            // therefore carries the data object's rule for every individual field, not one rule
            // for the whole company.
            NewCompany.CompanyName.Mandatory = DataCompany.CompanyName.Mandatory;
            NewCompany.CompanyName.OptionListId = DataCompany.CompanyName.OptionListId;
            NewCompany.CompanyName.ResourceId = DataCompany.CompanyName.ResourceId;
            NewCompany.CompanyName.Modifiable = DataCompany.CompanyName.Modifiable;
            // FieldLabel, FieldName and ResourceId are copied alongside the value. The caller thus
            // receives the data object's naming for the field as well as its content.
            NewCompany.CompanyName.FieldLabel = DataCompany.CompanyName.FieldLabel;
            NewCompany.CompanyName.FieldName = DataCompany.CompanyName.FieldName;
            // Tag is the last property in each string block. If a block is cut short by a throw,
            // the properties after the failing line keep whatever the local field object's
            // constructor gave them.
            NewCompany.CompanyName.Tag = DataCompany.CompanyName.Tag;

            // Territory uses the same string-field pattern as CompanyName, with the same
            // properties in the same order. Keeping every string block in one order makes a
            // dropped or duplicated property easy to spot when two blocks are compared side by
            // side.
            NewCompany.Territory.MustBeUserOrGroupKey = DataCompany.Territory.MustBeUserOrGroupKey;
            NewCompany.Territory.MustBeUserKey = DataCompany.Territory.MustBeUserKey;
            NewCompany.Territory.MaximumCharacters = DataCompany.Territory.MaximumCharacters;
            NewCompany.Territory.MinimumCharacters = DataCompany.Territory.MinimumCharacters;
            NewCompany.Territory.Value = DataCompany.Territory.Value;
            NewCompany.Territory.Key = DataCompany.Territory.Key;
            NewCompany.Territory.OptionListDefined = DataCompany.Territory.OptionListDefined;
            NewCompany.Territory.OptionListExclusive = DataCompany.Territory.OptionListExclusive;
            NewCompany.Territory.Mandatory = DataCompany.Territory.Mandatory;
            NewCompany.Territory.OptionListId = DataCompany.Territory.OptionListId;
            NewCompany.Territory.ResourceId = DataCompany.Territory.ResourceId;
            NewCompany.Territory.Modifiable = DataCompany.Territory.Modifiable;
            NewCompany.Territory.FieldLabel = DataCompany.Territory.FieldLabel;
            NewCompany.Territory.FieldName = DataCompany.Territory.FieldName;
            NewCompany.Territory.Tag = DataCompany.Territory.Tag;

            // TerritoryStatus follows another pattern, the range pattern. It has MaximumValue and
            // MinimumValue in place of character limits and no user or group key flags, so its
            // field type differs from the string fields around it. Pasting string-field lines into
            // this block would not compile unless that type also declared those members.
            NewCompany.TerritoryStatus.Value = DataCompany.TerritoryStatus.Value;
            // The range bounds are copied as they stand. With a MinimumValue of 0 and a
            // MaximumValue of 5 on the data object, the caller sees 0 and 5, and the Value copied
            // just above is not clamped to them.
            NewCompany.TerritoryStatus.MaximumValue = DataCompany.TerritoryStatus.MaximumValue;
            NewCompany.TerritoryStatus.MinimumValue = DataCompany.TerritoryStatus.MinimumValue;
            NewCompany.TerritoryStatus.Key = DataCompany.TerritoryStatus.Key;
            NewCompany.TerritoryStatus.OptionListDefined = DataCompany.TerritoryStatus.OptionListDefined;
            NewCompany.TerritoryStatus.OptionListExclusive = DataCompany.TerritoryStatus.OptionListExclusive;
            NewCompany.TerritoryStatus.Mandatory = DataCompany.TerritoryStatus.Mandatory;
            NewCompany.TerritoryStatus.OptionListId = DataCompany.TerritoryStatus.OptionListId;
            NewCompany.TerritoryStatus.ResourceId = DataCompany.TerritoryStatus.ResourceId;
            NewCompany.TerritoryStatus.Modifiable = DataCompany.TerritoryStatus.Modifiable;
            NewCompany.TerritoryStatus.FieldLabel = DataCompany.TerritoryStatus.FieldLabel;
            NewCompany.TerritoryStatus.FieldName = DataCompany.TerritoryStatus.FieldName;
            NewCompany.TerritoryStatus.Tag = DataCompany.TerritoryStatus.Tag;

            // FullName is another string-pattern field, copied with the full set of string
            // properties. Each field in this pattern is copied independently, so no block reads a
            // value produced by another block.
            NewCompany.FullName.MustBeUserOrGroupKey = DataCompany.FullName.MustBeUserOrGroupKey;
            NewCompany.FullName.MustBeUserKey = DataCompany.FullName.MustBeUserKey;
            NewCompany.FullName.MaximumCharacters = DataCompany.FullName.MaximumCharacters;
            NewCompany.FullName.MinimumCharacters = DataCompany.FullName.MinimumCharacters;
            NewCompany.FullName.Value = DataCompany.FullName.Value;
            NewCompany.FullName.Key = DataCompany.FullName.Key;
            NewCompany.FullName.OptionListDefined = DataCompany.FullName.OptionListDefined;
            NewCompany.FullName.OptionListExclusive = DataCompany.FullName.OptionListExclusive;
            NewCompany.FullName.Mandatory = DataCompany.FullName.Mandatory;
            NewCompany.FullName.OptionListId = DataCompany.FullName.OptionListId;
            NewCompany.FullName.ResourceId = DataCompany.FullName.ResourceId;
            NewCompany.FullName.Modifiable = DataCompany.FullName.Modifiable;
            NewCompany.FullName.FieldLabel = DataCompany.FullName.FieldLabel;
            NewCompany.FullName.FieldName = DataCompany.FullName.FieldName;
            NewCompany.FullName.Tag = DataCompany.FullName.Tag;

            // ClientId uses the string pattern, with character limits and user or group key flags,
            // rather than the range pattern. Any change that treats it as a number has to change
            // this block's property set to match its field type.
            NewCompany.ClientId.MustBeUserOrGroupKey = DataCompany.ClientId.MustBeUserOrGroupKey;
            NewCompany.ClientId.MustBeUserKey = DataCompany.ClientId.MustBeUserKey;
            NewCompany.ClientId.MaximumCharacters = DataCompany.ClientId.MaximumCharacters;
            NewCompany.ClientId.MinimumCharacters = DataCompany.ClientId.MinimumCharacters;
            NewCompany.ClientId.Value = DataCompany.ClientId.Value;
            NewCompany.ClientId.Key = DataCompany.ClientId.Key;
            NewCompany.ClientId.OptionListDefined = DataCompany.ClientId.OptionListDefined;
            NewCompany.ClientId.OptionListExclusive = DataCompany.ClientId.OptionListExclusive;
            NewCompany.ClientId.Mandatory = DataCompany.ClientId.Mandatory;
            NewCompany.ClientId.OptionListId = DataCompany.ClientId.OptionListId;
            NewCompany.ClientId.ResourceId = DataCompany.ClientId.ResourceId;
            NewCompany.ClientId.Modifiable = DataCompany.ClientId.Modifiable;
            NewCompany.ClientId.FieldLabel = DataCompany.ClientId.FieldLabel;
            NewCompany.ClientId.FieldName = DataCompany.ClientId.FieldName;
            NewCompany.ClientId.Tag = DataCompany.ClientId.Tag;

            // ContactNumber uses the range pattern, like TerritoryStatus, and not the
            // character-limit pattern that the Phone fields below use. For example, if the data
            // object reported MinimumValue 0 and MaximumValue 100, those two bounds are exactly
            // what the caller receives.
            NewCompany.ContactNumber.Value = DataCompany.ContactNumber.Value;
            NewCompany.ContactNumber.MaximumValue = DataCompany.ContactNumber.MaximumValue;
            NewCompany.ContactNumber.MinimumValue = DataCompany.ContactNumber.MinimumValue;
            // In the range blocks Key follows the bounds, while in the string blocks it follows
            // Value. Both orders copy the same properties; only the position differs.
            NewCompany.ContactNumber.Key = DataCompany.ContactNumber.Key;
            NewCompany.ContactNumber.OptionListDefined = DataCompany.ContactNumber.OptionListDefined;
            NewCompany.ContactNumber.OptionListExclusive = DataCompany.ContactNumber.OptionListExclusive;
            NewCompany.ContactNumber.Mandatory = DataCompany.ContactNumber.Mandatory;
            NewCompany.ContactNumber.OptionListId = DataCompany.ContactNumber.OptionListId;
            NewCompany.ContactNumber.ResourceId = DataCompany.ContactNumber.ResourceId;
            NewCompany.ContactNumber.Modifiable = DataCompany.ContactNumber.Modifiable;
            NewCompany.ContactNumber.FieldLabel = DataCompany.ContactNumber.FieldLabel;
            NewCompany.ContactNumber.FieldName = DataCompany.ContactNumber.FieldName;
            NewCompany.ContactNumber.Tag = DataCompany.ContactNumber.Tag;

            // Phone1 opens a run of four phone fields, each copied in its own string block. Each
            // phone number has separate extension and description fields, and those are copied in
            // later blocks rather than inside this one.
            NewCompany.Phone1.MustBeUserOrGroupKey = DataCompany.Phone1.MustBeUserOrGroupKey;
            NewCompany.Phone1.MustBeUserKey = DataCompany.Phone1.MustBeUserKey;
            NewCompany.Phone1.MaximumCharacters = DataCompany.Phone1.MaximumCharacters;
            NewCompany.Phone1.MinimumCharacters = DataCompany.Phone1.MinimumCharacters;
            NewCompany.Phone1.Value = DataCompany.Phone1.Value;
            NewCompany.Phone1.Key = DataCompany.Phone1.Key;
            NewCompany.Phone1.OptionListDefined = DataCompany.Phone1.OptionListDefined;
            NewCompany.Phone1.OptionListExclusive = DataCompany.Phone1.OptionListExclusive;
            NewCompany.Phone1.Mandatory = DataCompany.Phone1.Mandatory;
            NewCompany.Phone1.OptionListId = DataCompany.Phone1.OptionListId;
            NewCompany.Phone1.ResourceId = DataCompany.Phone1.ResourceId;
            NewCompany.Phone1.Modifiable = DataCompany.Phone1.Modifiable;
            NewCompany.Phone1.FieldLabel = DataCompany.Phone1.FieldLabel;
            NewCompany.Phone1.FieldName = DataCompany.Phone1.FieldName;
            NewCompany.Phone1.Tag = DataCompany.Phone1.Tag;

            // Phone2 is copied exactly like Phone1, with its own limits and flags. Those settings
            // can differ from Phone1's if the data object sets them differently.
            NewCompany.Phone2.MustBeUserOrGroupKey = DataCompany.Phone2.MustBeUserOrGroupKey;
            NewCompany.Phone2.MustBeUserKey = DataCompany.Phone2.MustBeUserKey;
            NewCompany.Phone2.MaximumCharacters = DataCompany.Phone2.MaximumCharacters;
            NewCompany.Phone2.MinimumCharacters = DataCompany.Phone2.MinimumCharacters;
            NewCompany.Phone2.Value = DataCompany.Phone2.Value;
            NewCompany.Phone2.Key = DataCompany.Phone2.Key;
            NewCompany.Phone2.OptionListDefined = DataCompany.Phone2.OptionListDefined;
            NewCompany.Phone2.OptionListExclusive = DataCompany.Phone2.OptionListExclusive;
            NewCompany.Phone2.Mandatory = DataCompany.Phone2.Mandatory;
            NewCompany.Phone2.OptionListId = DataCompany.Phone2.OptionListId;
            NewCompany.Phone2.ResourceId = DataCompany.Phone2.ResourceId;
            NewCompany.Phone2.Modifiable = DataCompany.Phone2.Modifiable;
            NewCompany.Phone2.FieldLabel = DataCompany.Phone2.FieldLabel;
            NewCompany.Phone2.FieldName = DataCompany.Phone2.FieldName;
            NewCompany.Phone2.Tag = DataCompany.Phone2.Tag;

            // Phone3 is copied in the same string pattern. Like the other phone fields, it has its
            // own user or group key flags, taken as they are.
            NewCompany.Phone3.MustBeUserOrGroupKey = DataCompany.Phone3.MustBeUserOrGroupKey;
            NewCompany.Phone3.MustBeUserKey = DataCompany.Phone3.MustBeUserKey;
            NewCompany.Phone3.MaximumCharacters = DataCompany.Phone3.MaximumCharacters;
            NewCompany.Phone3.MinimumCharacters = DataCompany.Phone3.MinimumCharacters;
            NewCompany.Phone3.Value = DataCompany.Phone3.Value;
            NewCompany.Phone3.Key = DataCompany.Phone3.Key;
            NewCompany.Phone3.OptionListDefined = DataCompany.Phone3.OptionListDefined;
            NewCompany.Phone3.OptionListExclusive = DataCompany.Phone3.OptionListExclusive;
            NewCompany.Phone3.Mandatory = DataCompany.Phone3.Mandatory;
            NewCompany.Phone3.OptionListId = DataCompany.Phone3.OptionListId;
            NewCompany.Phone3.ResourceId = DataCompany.Phone3.ResourceId;
            NewCompany.Phone3.Modifiable = DataCompany.Phone3.Modifiable;
            NewCompany.Phone3.FieldLabel = DataCompany.Phone3.FieldLabel;
            NewCompany.Phone3.FieldName = DataCompany.Phone3.FieldName;
            NewCompany.Phone3.Tag = DataCompany.Phone3.Tag;

            // Phone4 is the last of the phone number fields. Its extension and description are
            // handled further down, in the runs that start at Phone1Extension and
            // Phone1Description.
            NewCompany.Phone4.MustBeUserOrGroupKey = DataCompany.Phone4.MustBeUserOrGroupKey;
            NewCompany.Phone4.MustBeUserKey = DataCompany.Phone4.MustBeUserKey;
            NewCompany.Phone4.MaximumCharacters = DataCompany.Phone4.MaximumCharacters;
            NewCompany.Phone4.MinimumCharacters = DataCompany.Phone4.MinimumCharacters;
            NewCompany.Phone4.Value = DataCompany.Phone4.Value;
            NewCompany.Phone4.Key = DataCompany.Phone4.Key;
            NewCompany.Phone4.OptionListDefined = DataCompany.Phone4.OptionListDefined;
            NewCompany.Phone4.OptionListExclusive = DataCompany.Phone4.OptionListExclusive;
            NewCompany.Phone4.Mandatory = DataCompany.Phone4.Mandatory;
            NewCompany.Phone4.OptionListId = DataCompany.Phone4.OptionListId;
            NewCompany.Phone4.ResourceId = DataCompany.Phone4.ResourceId;
            NewCompany.Phone4.Modifiable = DataCompany.Phone4.Modifiable;
            NewCompany.Phone4.FieldLabel = DataCompany.Phone4.FieldLabel;
            NewCompany.Phone4.FieldName = DataCompany.Phone4.FieldName;
            NewCompany.Phone4.Tag = DataCompany.Phone4.Tag;

            // Each extension is a string field of its own, not a member of the matching phone
            // field. It therefore carries its own Mandatory, Modifiable and character limits,
            // copied separately from those of Phone1.
            NewCompany.Phone1Extension.MustBeUserOrGroupKey = DataCompany.Phone1Extension.MustBeUserOrGroupKey;
            NewCompany.Phone1Extension.MustBeUserKey = DataCompany.Phone1Extension.MustBeUserKey;
            NewCompany.Phone1Extension.MaximumCharacters = DataCompany.Phone1Extension.MaximumCharacters;
            NewCompany.Phone1Extension.MinimumCharacters = DataCompany.Phone1Extension.MinimumCharacters;
            NewCompany.Phone1Extension.Value = DataCompany.Phone1Extension.Value;
            NewCompany.Phone1Extension.Key = DataCompany.Phone1Extension.Key;
            NewCompany.Phone1Extension.OptionListDefined = DataCompany.Phone1Extension.OptionListDefined;
            NewCompany.Phone1Extension.OptionListExclusive = DataCompany.Phone1Extension.OptionListExclusive;
            NewCompany.Phone1Extension.Mandatory = DataCompany.Phone1Extension.Mandatory;
            NewCompany.Phone1Extension.OptionListId = DataCompany.Phone1Extension.OptionListId;
            NewCompany.Phone1Extension.ResourceId = DataCompany.Phone1Extension.ResourceId;
            NewCompany.Phone1Extension.Modifiable = DataCompany.Phone1Extension.Modifiable;
            NewCompany.Phone1Extension.FieldLabel = DataCompany.Phone1Extension.FieldLabel;
            NewCompany.Phone1Extension.FieldName = DataCompany.Phone1Extension.FieldName;
            NewCompany.Phone1Extension.Tag = DataCompany.Phone1Extension.Tag;
            
            // Phone2Extension is copied with its own settings. Whatever Phone2 itself reported has
            // no effect on the values set here.
            NewCompany.Phone2Extension.MustBeUserOrGroupKey = DataCompany.Phone2Extension.MustBeUserOrGroupKey;
            NewCompany.Phone2Extension.MustBeUserKey = DataCompany.Phone2Extension.MustBeUserKey;
            NewCompany.Phone2Extension.MaximumCharacters = DataCompany.Phone2Extension.MaximumCharacters;
            NewCompany.Phone2Extension.MinimumCharacters = DataCompany.Phone2Extension.MinimumCharacters;
            NewCompany.Phone2Extension.Value = DataCompany.Phone2Extension.Value;
            NewCompany.Phone2Extension.Key = DataCompany.Phone2Extension.Key;
            NewCompany.Phone2Extension.OptionListDefined = DataCompany.Phone2Extension.OptionListDefined;
            NewCompany.Phone2Extension.OptionListExclusive = DataCompany.Phone2Extension.OptionListExclusive;
            NewCompany.Phone2Extension.Mandatory = DataCompany.Phone2Extension.Mandatory;
            NewCompany.Phone2Extension.OptionListId = DataCompany.Phone2Extension.OptionListId;
            NewCompany.Phone2Extension.ResourceId = DataCompany.Phone2Extension.ResourceId;
            NewCompany.Phone2Extension.Modifiable = DataCompany.Phone2Extension.Modifiable;
            NewCompany.Phone2Extension.FieldLabel = DataCompany.Phone2Extension.FieldLabel;
            NewCompany.Phone2Extension.FieldName = DataCompany.Phone2Extension.FieldName;
            NewCompany.Phone2Extension.Tag = DataCompany.Phone2Extension.Tag;

            // Phone3Extension follows the same string pattern. All of its properties come from
            // DataCompany.Phone3Extension only.
            NewCompany.Phone3Extension.MustBeUserOrGroupKey = DataCompany.Phone3Extension.MustBeUserOrGroupKey;
            NewCompany.Phone3Extension.MustBeUserKey = DataCompany.Phone3Extension.MustBeUserKey;
            NewCompany.Phone3Extension.MaximumCharacters = DataCompany.Phone3Extension.MaximumCharacters;
            NewCompany.Phone3Extension.MinimumCharacters = DataCompany.Phone3Extension.MinimumCharacters;
            NewCompany.Phone3Extension.Value = DataCompany.Phone3Extension.Value;
            NewCompany.Phone3Extension.Key = DataCompany.Phone3Extension.Key;
            NewCompany.Phone3Extension.OptionListDefined = DataCompany.Phone3Extension.OptionListDefined;
            NewCompany.Phone3Extension.OptionListExclusive = DataCompany.Phone3Extension.OptionListExclusive;
            NewCompany.Phone3Extension.Mandatory = DataCompany.Phone3Extension.Mandatory;
            NewCompany.Phone3Extension.OptionListId = DataCompany.Phone3Extension.OptionListId;
            NewCompany.Phone3Extension.ResourceId = DataCompany.Phone3Extension.ResourceId;
            NewCompany.Phone3Extension.Modifiable = DataCompany.Phone3Extension.Modifiable;
            NewCompany.Phone3Extension.FieldLabel = DataCompany.Phone3Extension.FieldLabel;
            NewCompany.Phone3Extension.FieldName = DataCompany.Phone3Extension.FieldName;
            NewCompany.Phone3Extension.Tag = DataCompany.Phone3Extension.Tag;

            // Phone4Extension closes the run of extension fields. The next run copies one
            // description field per phone number.
            NewCompany.Phone4Extension.MustBeUserOrGroupKey = DataCompany.Phone4Extension.MustBeUserOrGroupKey;
            NewCompany.Phone4Extension.MustBeUserKey = DataCompany.Phone4Extension.MustBeUserKey;
            NewCompany.Phone4Extension.MaximumCharacters = DataCompany.Phone4Extension.MaximumCharacters;
            NewCompany.Phone4Extension.MinimumCharacters = DataCompany.Phone4Extension.MinimumCharacters;
            NewCompany.Phone4Extension.Value = DataCompany.Phone4Extension.Value;
            NewCompany.Phone4Extension.Key = DataCompany.Phone4Extension.Key;
            NewCompany.Phone4Extension.OptionListDefined = DataCompany.Phone4Extension.OptionListDefined;
            NewCompany.Phone4Extension.OptionListExclusive = DataCompany.Phone4Extension.OptionListExclusive;
            NewCompany.Phone4Extension.Mandatory = DataCompany.Phone4Extension.Mandatory;
            NewCompany.Phone4Extension.OptionListId = DataCompany.Phone4Extension.OptionListId;
            NewCompany.Phone4Extension.ResourceId = DataCompany.Phone4Extension.ResourceId;
            NewCompany.Phone4Extension.Modifiable = DataCompany.Phone4Extension.Modifiable;
            NewCompany.Phone4Extension.FieldLabel = DataCompany.Phone4Extension.FieldLabel;
            NewCompany.Phone4Extension.FieldName = DataCompany.Phone4Extension.FieldName;
            NewCompany.Phone4Extension.Tag = DataCompany.Phone4Extension.Tag;
            
            // Phone1Description is a separate string field with its own limits and flags. Its
            // Value is the data object's default text, if it has one, for this description.
            NewCompany.Phone1Description.MustBeUserOrGroupKey = DataCompany.Phone1Description.MustBeUserOrGroupKey;
            NewCompany.Phone1Description.MustBeUserKey = DataCompany.Phone1Description.MustBeUserKey;
            NewCompany.Phone1Description.MaximumCharacters = DataCompany.Phone1Description.MaximumCharacters;
            NewCompany.Phone1Description.MinimumCharacters = DataCompany.Phone1Description.MinimumCharacters;
            NewCompany.Phone1Description.Value = DataCompany.Phone1Description.Value;
            NewCompany.Phone1Description.Key = DataCompany.Phone1Description.Key;
            NewCompany.Phone1Description.OptionListDefined = DataCompany.Phone1Description.OptionListDefined;
            NewCompany.Phone1Description.OptionListExclusive = DataCompany.Phone1Description.OptionListExclusive;
            NewCompany.Phone1Description.Mandatory = DataCompany.Phone1Description.Mandatory;
            NewCompany.Phone1Description.OptionListId = DataCompany.Phone1Description.OptionListId;
            NewCompany.Phone1Description.ResourceId = DataCompany.Phone1Description.ResourceId;
            NewCompany.Phone1Description.Modifiable = DataCompany.Phone1Description.Modifiable;
            NewCompany.Phone1Description.FieldLabel = DataCompany.Phone1Description.FieldLabel;
            NewCompany.Phone1Description.FieldName = DataCompany.Phone1Description.FieldName;
            NewCompany.Phone1Description.Tag = DataCompany.Phone1Description.Tag;

            // Phone2Description is copied in the same string pattern. Its settings are taken from
            // DataCompany.Phone2Description alone.
            NewCompany.Phone2Description.MustBeUserOrGroupKey = DataCompany.Phone2Description.MustBeUserOrGroupKey;
            NewCompany.Phone2Description.MustBeUserKey = DataCompany.Phone2Description.MustBeUserKey;
            NewCompany.Phone2Description.MaximumCharacters = DataCompany.Phone2Description.MaximumCharacters;
            NewCompany.Phone2Description.MinimumCharacters = DataCompany.Phone2Description.MinimumCharacters;
            NewCompany.Phone2Description.Value = DataCompany.Phone2Description.Value;
            NewCompany.Phone2Description.Key = DataCompany.Phone2Description.Key;
            NewCompany.Phone2Description.OptionListDefined = DataCompany.Phone2Description.OptionListDefined;
            NewCompany.Phone2Description.OptionListExclusive = DataCompany.Phone2Description.OptionListExclusive;
            NewCompany.Phone2Description.Mandatory = DataCompany.Phone2Description.Mandatory;
            NewCompany.Phone2Description.OptionListId = DataCompany.Phone2Description.OptionListId;
            NewCompany.Phone2Description.ResourceId = DataCompany.Phone2Description.ResourceId;
            NewCompany.Phone2Description.Modifiable = DataCompany.Phone2Description.Modifiable;
            NewCompany.Phone2Description.FieldLabel = DataCompany.Phone2Description.FieldLabel;
            NewCompany.Phone2Description.FieldName = DataCompany.Phone2Description.FieldName;
            NewCompany.Phone2Description.Tag = DataCompany.Phone2Description.Tag;

            // Phone3Description is copied in the same way. The order of the properties matches
            // every other string block.
            NewCompany.Phone3Description.MustBeUserOrGroupKey = DataCompany.Phone3Description.MustBeUserOrGroupKey;
            NewCompany.Phone3Description.MustBeUserKey = DataCompany.Phone3Description.MustBeUserKey;
            NewCompany.Phone3Description.MaximumCharacters = DataCompany.Phone3Description.MaximumCharacters;
            NewCompany.Phone3Description.MinimumCharacters = DataCompany.Phone3Description.MinimumCharacters;
            NewCompany.Phone3Description.Value = DataCompany.Phone3Description.Value;
            NewCompany.Phone3Description.Key = DataCompany.Phone3Description.Key;
            NewCompany.Phone3Description.OptionListDefined = DataCompany.Phone3Description.OptionListDefined;
            NewCompany.Phone3Description.OptionListExclusive = DataCompany.Phone3Description.OptionListExclusive;
            NewCompany.Phone3Description.Mandatory = DataCompany.Phone3Description.Mandatory;
            NewCompany.Phone3Description.OptionListId = DataCompany.Phone3Description.OptionListId;
            NewCompany.Phone3Description.ResourceId = DataCompany.Phone3Description.ResourceId;
            NewCompany.Phone3Description.Modifiable = DataCompany.Phone3Description.Modifiable;
            NewCompany.Phone3Description.FieldLabel = DataCompany.Phone3Description.FieldLabel;
            NewCompany.Phone3Description.FieldName = DataCompany.Phone3Description.FieldName;
            NewCompany.Phone3Description.Tag = DataCompany.Phone3Description.Tag;

            // Phone4Description is the last phone-related block. After it, copying moves on to the
            // e-mail fields.
            NewCompany.Phone4Description.MustBeUserOrGroupKey = DataCompany.Phone4Description.MustBeUserOrGroupKey;
            NewCompany.Phone4Description.MustBeUserKey = DataCompany.Phone4Description.MustBeUserKey;
            NewCompany.Phone4Description.MaximumCharacters = DataCompany.Phone4Description.MaximumCharacters;
            NewCompany.Phone4Description.MinimumCharacters = DataCompany.Phone4Description.MinimumCharacters;
            NewCompany.Phone4Description.Value = DataCompany.Phone4Description.Value;
            NewCompany.Phone4Description.Key = DataCompany.Phone4Description.Key;
            NewCompany.Phone4Description.OptionListDefined = DataCompany.Phone4Description.OptionListDefined;
            NewCompany.Phone4Description.OptionListExclusive = DataCompany.Phone4Description.OptionListExclusive;
            NewCompany.Phone4Description.Mandatory = DataCompany.Phone4Description.Mandatory;
            NewCompany.Phone4Description.OptionListId = DataCompany.Phone4Description.OptionListId;
            NewCompany.Phone4Description.ResourceId = DataCompany.Phone4Description.ResourceId;
            NewCompany.Phone4Description.Modifiable = DataCompany.Phone4Description.Modifiable;
            NewCompany.Phone4Description.FieldLabel = DataCompany.Phone4Description.FieldLabel;
            NewCompany.Phone4Description.FieldName = DataCompany.Phone4Description.FieldName;
            NewCompany.Phone4Description.Tag = DataCompany.Phone4Description.Tag;

            // EmailAddress1 is copied as a string field, character limits included. Nothing here
            // checks that Value has the form of an e-mail address; the settings and the value are
            // simply carried over.
            NewCompany.EmailAddress1.MustBeUserOrGroupKey = DataCompany.EmailAddress1.MustBeUserOrGroupKey;
            NewCompany.EmailAddress1.MustBeUserKey = DataCompany.EmailAddress1.MustBeUserKey;
            NewCompany.EmailAddress1.MaximumCharacters = DataCompany.EmailAddress1.MaximumCharacters;
            NewCompany.EmailAddress1.MinimumCharacters = DataCompany.EmailAddress1.MinimumCharacters;
            NewCompany.EmailAddress1.Value = DataCompany.EmailAddress1.Value;
            NewCompany.EmailAddress1.Key = DataCompany.EmailAddress1.Key;
            NewCompany.EmailAddress1.OptionListDefined = DataCompany.EmailAddress1.OptionListDefined;
            NewCompany.EmailAddress1.OptionListExclusive = DataCompany.EmailAddress1.OptionListExclusive;
            NewCompany.EmailAddress1.Mandatory = DataCompany.EmailAddress1.Mandatory;
            NewCompany.EmailAddress1.OptionListId = DataCompany.EmailAddress1.OptionListId;
            NewCompany.EmailAddress1.ResourceId = DataCompany.EmailAddress1.ResourceId;
            NewCompany.EmailAddress1.Modifiable = DataCompany.EmailAddress1.Modifiable;
            NewCompany.EmailAddress1.FieldLabel = DataCompany.EmailAddress1.FieldLabel;
            NewCompany.EmailAddress1.FieldName = DataCompany.EmailAddress1.FieldName;
            NewCompany.EmailAddress1.Tag = DataCompany.EmailAddress1.Tag;

            // EmailAddress1Description is a field separate from EmailAddress1 and is copied with
            // its own settings.
            NewCompany.EmailAddress1Description.MustBeUserOrGroupKey = DataCompany.EmailAddress1Description.MustBeUserOrGroupKey;
            NewCompany.EmailAddress1Description.MustBeUserKey = DataCompany.EmailAddress1Description.MustBeUserKey;
            NewCompany.EmailAddress1Description.MaximumCharacters = DataCompany.EmailAddress1Description.MaximumCharacters;
            NewCompany.EmailAddress1Description.MinimumCharacters = DataCompany.EmailAddress1Description.MinimumCharacters;
            NewCompany.EmailAddress1Description.Value = DataCompany.EmailAddress1Description.Value;
            NewCompany.EmailAddress1Description.Key = DataCompany.EmailAddress1Description.Key;
            NewCompany.EmailAddress1Description.OptionListDefined = DataCompany.EmailAddress1Description.OptionListDefined;
            NewCompany.EmailAddress1Description.OptionListExclusive = DataCompany.EmailAddress1Description.OptionListExclusive;
            NewCompany.EmailAddress1Description.Mandatory = DataCompany.EmailAddress1Description.Mandatory;
            NewCompany.EmailAddress1Description.OptionListId = DataCompany.EmailAddress1Description.OptionListId;
            NewCompany.EmailAddress1Description.ResourceId = DataCompany.EmailAddress1Description.ResourceId;
            NewCompany.EmailAddress1Description.Modifiable = DataCompany.EmailAddress1Description.Modifiable;
            NewCompany.EmailAddress1Description.FieldLabel = DataCompany.EmailAddress1Description.FieldLabel;
            NewCompany.EmailAddress1Description.FieldName = DataCompany.EmailAddress1Description.FieldName;
            NewCompany.EmailAddress1Description.Tag = DataCompany.EmailAddress1Description.Tag;
            
            // EmailAddress2Description is copied in the string pattern. Its source is
            // DataCompany.EmailAddress2Description.
            NewCompany.EmailAddress2Description.MustBeUserOrGroupKey = DataCompany.EmailAddress2Description.MustBeUserOrGroupKey;
            NewCompany.EmailAddress2Description.MustBeUserKey = DataCompany.EmailAddress2Description.MustBeUserKey;
            NewCompany.EmailAddress2Description.MaximumCharacters = DataCompany.EmailAddress2Description.MaximumCharacters;
            NewCompany.EmailAddress2Description.MinimumCharacters = DataCompany.EmailAddress2Description.MinimumCharacters;
            NewCompany.EmailAddress2Description.Value = DataCompany.EmailAddress2Description.Value;
            NewCompany.EmailAddress2Description.Key = DataCompany.EmailAddress2Description.Key;
            NewCompany.EmailAddress2Description.OptionListDefined = DataCompany.EmailAddress2Description.OptionListDefined;
            NewCompany.EmailAddress2Description.OptionListExclusive = DataCompany.EmailAddress2Description.OptionListExclusive;
            NewCompany.EmailAddress2Description.Mandatory = DataCompany.EmailAddress2Description.Mandatory;
            NewCompany.EmailAddress2Description.OptionListId = DataCompany.EmailAddress2Description.OptionListId;
            NewCompany.EmailAddress2Description.ResourceId = DataCompany.EmailAddress2Description.ResourceId;
            NewCompany.EmailAddress2Description.Modifiable = DataCompany.EmailAddress2Description.Modifiable;
            NewCompany.EmailAddress2Description.FieldLabel = DataCompany.EmailAddress2Description.FieldLabel;
            NewCompany.EmailAddress2Description.FieldName = DataCompany.EmailAddress2Description.FieldName;
            NewCompany.EmailAddress2Description.Tag = DataCompany.EmailAddress2Description.Tag;
            
            // EmailAddress3Description is copied in the string pattern. Its source is
            // DataCompany.EmailAddress3Description.
            NewCompany.EmailAddress3Description.MustBeUserOrGroupKey = DataCompany.EmailAddress3Description.MustBeUserOrGroupKey;
            NewCompany.EmailAddress3Description.MustBeUserKey = DataCompany.EmailAddress3Description.MustBeUserKey;
            NewCompany.EmailAddress3Description.MaximumCharacters = DataCompany.EmailAddress3Description.MaximumCharacters;
            NewCompany.EmailAddress3Description.MinimumCharacters = DataCompany.EmailAddress3Description.MinimumCharacters;
            NewCompany.EmailAddress3Description.Value = DataCompany.EmailAddress3Description.Value;
            NewCompany.EmailAddress3Description.Key = DataCompany.EmailAddress3Description.Key;
            NewCompany.EmailAddress3Description.OptionListDefined = DataCompany.EmailAddress3Description.OptionListDefined;
            NewCompany.EmailAddress3Description.OptionListExclusive = DataCompany.EmailAddress3Description.OptionListExclusive;
            NewCompany.EmailAddress3Description.Mandatory = DataCompany.EmailAddress3Description.Mandatory;
            NewCompany.EmailAddress3Description.OptionListId = DataCompany.EmailAddress3Description.OptionListId;
            NewCompany.EmailAddress3Description.ResourceId = DataCompany.EmailAddress3Description.ResourceId;
            NewCompany.EmailAddress3Description.Modifiable = DataCompany.EmailAddress3Description.Modifiable;
            NewCompany.EmailAddress3Description.FieldLabel = DataCompany.EmailAddress3Description.FieldLabel;
            NewCompany.EmailAddress3Description.FieldName = DataCompany.EmailAddress3Description.FieldName;
            NewCompany.EmailAddress3Description.Tag = DataCompany.EmailAddress3Description.Tag;

            // LastModifyDate follows a third pattern, the date pattern. It copies NullPossible,
            // TimeValue, DateValue and Value, with no character or range limits and no user key
            // flags, so its field type differs from both the string and the range fields.
            NewCompany.LastModifyDate.NullPossible = DataCompany.LastModifyDate.NullPossible;
            // TimeValue, DateValue and Value are assigned one after another as separate
            // properties. Any relation between them on the data object is carried over as it
            // stands, not rebuilt from one of them.
            NewCompany.LastModifyDate.TimeValue = DataCompany.LastModifyDate.TimeValue;
            NewCompany.LastModifyDate.DateValue = DataCompany.LastModifyDate.DateValue;
            NewCompany.LastModifyDate.Value = DataCompany.LastModifyDate.Value;
            // MxDateTimePattern is read from the static member on Valraria.Data.MxDateTime, not
            // from DataCompany.LastModifyDate. Every date field copied this way receives the same
            // pattern, whatever the source field holds.
            NewCompany.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCompany.LastModifyDate.Key = DataCompany.LastModifyDate.Key;
            NewCompany.LastModifyDate.OptionListDefined = DataCompany.LastModifyDate.OptionListDefined;
            NewCompany.LastModifyDate.OptionListExclusive = DataCompany.LastModifyDate.OptionListExclusive;
            NewCompany.LastModifyDate.Mandatory = DataCompany.LastModifyDate.Mandatory;
            NewCompany.LastModifyDate.OptionListId = DataCompany.LastModifyDate.OptionListId;
            NewCompany.LastModifyDate.ResourceId = DataCompany.LastModifyDate.ResourceId;
            NewCompany.LastModifyDate.Modifiable = DataCompany.LastModifyDate.Modifiable;
            NewCompany.LastModifyDate.FieldLabel = DataCompany.LastModifyDate.FieldLabel;
            NewCompany.LastModifyDate.FieldName = DataCompany.LastModifyDate.FieldName;
            NewCompany.LastModifyDate.Tag = DataCompany.LastModifyDate.Tag;

            // CreationDate is copied in the date pattern, in the same order as LastModifyDate.
            // NullPossible is copied first, before the three value properties.
            NewCompany.CreationDate.NullPossible = DataCompany.CreationDate.NullPossible;
            NewCompany.CreationDate.TimeValue = DataCompany.CreationDate.TimeValue;
            NewCompany.CreationDate.DateValue = DataCompany.CreationDate.DateValue;
            NewCompany.CreationDate.Value = DataCompany.CreationDate.Value;
            // As with LastModifyDate, the pattern comes from the shared static member. Changing
            // that member changes both returned date fields at once.
            NewCompany.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCompany.CreationDate.Key = DataCompany.CreationDate.Key;
            NewCompany.CreationDate.OptionListDefined = DataCompany.CreationDate.OptionListDefined;
            NewCompany.CreationDate.OptionListExclusive = DataCompany.CreationDate.OptionListExclusive;
            NewCompany.CreationDate.Mandatory = DataCompany.CreationDate.Mandatory;
            NewCompany.CreationDate.OptionListId = DataCompany.CreationDate.OptionListId;
            NewCompany.CreationDate.ResourceId = DataCompany.CreationDate.ResourceId;
            NewCompany.CreationDate.Modifiable = DataCompany.CreationDate.Modifiable;
            NewCompany.CreationDate.FieldLabel = DataCompany.CreationDate.FieldLabel;
            NewCompany.CreationDate.FieldName = DataCompany.CreationDate.FieldName;
            NewCompany.CreationDate.Tag = DataCompany.CreationDate.Tag;

            // Creator is a string-pattern field whose MustBeUserKey and MustBeUserOrGroupKey flags
            // are copied as they are. Nothing in this method checks that its Value satisfies those
            // flags.
            NewCompany.Creator.MustBeUserOrGroupKey = DataCompany.Creator.MustBeUserOrGroupKey;
            NewCompany.Creator.MustBeUserKey = DataCompany.Creator.MustBeUserKey;
            NewCompany.Creator.MaximumCharacters = DataCompany.Creator.MaximumCharacters;
            NewCompany.Creator.MinimumCharacters = DataCompany.Creator.MinimumCharacters;
            NewCompany.Creator.Value = DataCompany.Creator.Value;
            NewCompany.Creator.Key = DataCompany.Creator.Key;
            NewCompany.Creator.OptionListDefined = DataCompany.Creator.OptionListDefined;
            NewCompany.Creator.OptionListExclusive = DataCompany.Creator.OptionListExclusive;
            NewCompany.Creator.Mandatory = DataCompany.Creator.Mandatory;
            NewCompany.Creator.OptionListId = DataCompany.Creator.OptionListId;
            NewCompany.Creator.ResourceId = DataCompany.Creator.ResourceId;
            NewCompany.Creator.Modifiable = DataCompany.Creator.Modifiable;
            NewCompany.Creator.FieldLabel = DataCompany.Creator.FieldLabel;
            NewCompany.Creator.FieldName = DataCompany.Creator.FieldName;
            NewCompany.Creator.Tag = DataCompany.Creator.Tag;

            // ModifiedBy uses the string pattern, including both key flags, taken from
            // DataCompany.ModifiedBy.
            NewCompany.ModifiedBy.MustBeUserOrGroupKey = DataCompany.ModifiedBy.MustBeUserOrGroupKey;
            NewCompany.ModifiedBy.MustBeUserKey = DataCompany.ModifiedBy.MustBeUserKey;
            NewCompany.ModifiedBy.MaximumCharacters = DataCompany.ModifiedBy.MaximumCharacters;
            NewCompany.ModifiedBy.MinimumCharacters = DataCompany.ModifiedBy.MinimumCharacters;
            NewCompany.ModifiedBy.Value = DataCompany.ModifiedBy.Value;
            NewCompany.ModifiedBy.Key = DataCompany.ModifiedBy.Key;
            NewCompany.ModifiedBy.OptionListDefined = DataCompany.ModifiedBy.OptionListDefined;
            NewCompany.ModifiedBy.OptionListExclusive = DataCompany.ModifiedBy.OptionListExclusive;
            NewCompany.ModifiedBy.Mandatory = DataCompany.ModifiedBy.Mandatory;
            NewCompany.ModifiedBy.OptionListId = DataCompany.ModifiedBy.OptionListId;
            NewCompany.ModifiedBy.ResourceId = DataCompany.ModifiedBy.ResourceId;
            NewCompany.ModifiedBy.Modifiable = DataCompany.ModifiedBy.Modifiable;
            NewCompany.ModifiedBy.FieldLabel = DataCompany.ModifiedBy.FieldLabel;
            NewCompany.ModifiedBy.FieldName = DataCompany.ModifiedBy.FieldName;
            NewCompany.ModifiedBy.Tag = DataCompany.ModifiedBy.Tag;

            // Owner is copied in the string pattern. Its key flags and its default Value both come
            // from the new data object.
            NewCompany.Owner.MustBeUserOrGroupKey = DataCompany.Owner.MustBeUserOrGroupKey;
            NewCompany.Owner.MustBeUserKey = DataCompany.Owner.MustBeUserKey;
            NewCompany.Owner.MaximumCharacters = DataCompany.Owner.MaximumCharacters;
            NewCompany.Owner.MinimumCharacters = DataCompany.Owner.MinimumCharacters;
            NewCompany.Owner.Value = DataCompany.Owner.Value;
            NewCompany.Owner.Key = DataCompany.Owner.Key;
            NewCompany.Owner.OptionListDefined = DataCompany.Owner.OptionListDefined;
            NewCompany.Owner.OptionListExclusive = DataCompany.Owner.OptionListExclusive;
            NewCompany.Owner.Mandatory = DataCompany.Owner.Mandatory;
            NewCompany.Owner.OptionListId = DataCompany.Owner.OptionListId;
            NewCompany.Owner.ResourceId = DataCompany.Owner.ResourceId;
            NewCompany.Owner.Modifiable = DataCompany.Owner.Modifiable;
            NewCompany.Owner.FieldLabel = DataCompany.Owner.FieldLabel;
            NewCompany.Owner.FieldName = DataCompany.Owner.FieldName;
            NewCompany.Owner.Tag = DataCompany.Owner.Tag;

            // ReadAccess is copied in the string pattern. It carries its own MustBeUserOrGroupKey
            // flag, so the caller receives the data object's setting for it.
            NewCompany.ReadAccess.MustBeUserOrGroupKey = DataCompany.ReadAccess.MustBeUserOrGroupKey;
            NewCompany.ReadAccess.MustBeUserKey = DataCompany.ReadAccess.MustBeUserKey;
            NewCompany.ReadAccess.MaximumCharacters = DataCompany.ReadAccess.MaximumCharacters;
            NewCompany.ReadAccess.MinimumCharacters = DataCompany.ReadAccess.MinimumCharacters;
            NewCompany.ReadAccess.Value = DataCompany.ReadAccess.Value;
            NewCompany.ReadAccess.Key = DataCompany.ReadAccess.Key;
            NewCompany.ReadAccess.OptionListDefined = DataCompany.ReadAccess.OptionListDefined;
            NewCompany.ReadAccess.OptionListExclusive = DataCompany.ReadAccess.OptionListExclusive;
            NewCompany.ReadAccess.Mandatory = DataCompany.ReadAccess.Mandatory;
            NewCompany.ReadAccess.OptionListId = DataCompany.ReadAccess.OptionListId;
            NewCompany.ReadAccess.ResourceId = DataCompany.ReadAccess.ResourceId;
            NewCompany.ReadAccess.Modifiable = DataCompany.ReadAccess.Modifiable;
            NewCompany.ReadAccess.FieldLabel = DataCompany.ReadAccess.FieldLabel;
            NewCompany.ReadAccess.FieldName = DataCompany.ReadAccess.FieldName;
            NewCompany.ReadAccess.Tag = DataCompany.ReadAccess.Tag;

            // PortalPin is copied in the string pattern, with its Value and character limits, like
            // any other string field.
            NewCompany.PortalPin.MustBeUserOrGroupKey = DataCompany.PortalPin.MustBeUserOrGroupKey;
            NewCompany.PortalPin.MustBeUserKey = DataCompany.PortalPin.MustBeUserKey;
            NewCompany.PortalPin.MaximumCharacters = DataCompany.PortalPin.MaximumCharacters;
            NewCompany.PortalPin.MinimumCharacters = DataCompany.PortalPin.MinimumCharacters;
            NewCompany.PortalPin.Value = DataCompany.PortalPin.Value;
            NewCompany.PortalPin.Key = DataCompany.PortalPin.Key;
            NewCompany.PortalPin.OptionListDefined = DataCompany.PortalPin.OptionListDefined;
            NewCompany.PortalPin.OptionListExclusive = DataCompany.PortalPin.OptionListExclusive;
            NewCompany.PortalPin.Mandatory = DataCompany.PortalPin.Mandatory;
            NewCompany.PortalPin.OptionListId = DataCompany.PortalPin.OptionListId;
            NewCompany.PortalPin.ResourceId = DataCompany.PortalPin.ResourceId;
            NewCompany.PortalPin.Modifiable = DataCompany.PortalPin.Modifiable;
            NewCompany.PortalPin.FieldLabel = DataCompany.PortalPin.FieldLabel;
            NewCompany.PortalPin.FieldName = DataCompany.PortalPin.FieldName;
            NewCompany.PortalPin.Tag = DataCompany.PortalPin.Tag;

            // AccountManager is copied in the string pattern. Its user or group key flags come
            // across unchanged.
            NewCompany.AccountManager.MustBeUserOrGroupKey = DataCompany.AccountManager.MustBeUserOrGroupKey;
            NewCompany.AccountManager.MustBeUserKey = DataCompany.AccountManager.MustBeUserKey;
            NewCompany.AccountManager.MaximumCharacters = DataCompany.AccountManager.MaximumCharacters;
            NewCompany.AccountManager.MinimumCharacters = DataCompany.AccountManager.MinimumCharacters;
            NewCompany.AccountManager.Value = DataCompany.AccountManager.Value;
            NewCompany.AccountManager.Key = DataCompany.AccountManager.Key;
            NewCompany.AccountManager.OptionListDefined = DataCompany.AccountManager.OptionListDefined;
            NewCompany.AccountManager.OptionListExclusive = DataCompany.AccountManager.OptionListExclusive;
            NewCompany.AccountManager.Mandatory = DataCompany.AccountManager.Mandatory;
            NewCompany.AccountManager.OptionListId = DataCompany.AccountManager.OptionListId;
            NewCompany.AccountManager.ResourceId = DataCompany.AccountManager.ResourceId;
            NewCompany.AccountManager.Modifiable = DataCompany.AccountManager.Modifiable;
            NewCompany.AccountManager.FieldLabel = DataCompany.AccountManager.FieldLabel;
            NewCompany.AccountManager.FieldName = DataCompany.AccountManager.FieldName;
            NewCompany.AccountManager.Tag = DataCompany.AccountManager.Tag;

            // LeadStatus uses the range pattern, like TerritoryStatus and ContactNumber. It has
            // minimum and maximum values but no character limits or key flags.
            NewCompany.LeadStatus.Value = DataCompany.LeadStatus.Value;
            NewCompany.LeadStatus.MaximumValue = DataCompany.LeadStatus.MaximumValue;
            NewCompany.LeadStatus.MinimumValue = DataCompany.LeadStatus.MinimumValue;
            NewCompany.LeadStatus.Key = DataCompany.LeadStatus.Key;
            NewCompany.LeadStatus.OptionListDefined = DataCompany.LeadStatus.OptionListDefined;
            NewCompany.LeadStatus.OptionListExclusive = DataCompany.LeadStatus.OptionListExclusive;
            NewCompany.LeadStatus.Mandatory = DataCompany.LeadStatus.Mandatory;
            NewCompany.LeadStatus.OptionListId = DataCompany.LeadStatus.OptionListId;
            NewCompany.LeadStatus.ResourceId = DataCompany.LeadStatus.ResourceId;
            NewCompany.LeadStatus.Modifiable = DataCompany.LeadStatus.Modifiable;
            NewCompany.LeadStatus.FieldLabel = DataCompany.LeadStatus.FieldLabel;
            NewCompany.LeadStatus.FieldName = DataCompany.LeadStatus.FieldName;
            NewCompany.LeadStatus.Tag = DataCompany.LeadStatus.Tag;
            
            // Department is a string-pattern field copied with the full property set.
            NewCompany.Department.MustBeUserOrGroupKey = DataCompany.Department.MustBeUserOrGroupKey;
            NewCompany.Department.MustBeUserKey = DataCompany.Department.MustBeUserKey;
            NewCompany.Department.MaximumCharacters = DataCompany.Department.MaximumCharacters;
            NewCompany.Department.MinimumCharacters = DataCompany.Department.MinimumCharacters;
            NewCompany.Department.Value = DataCompany.Department.Value;
            NewCompany.Department.Key = DataCompany.Department.Key;
            NewCompany.Department.OptionListDefined = DataCompany.Department.OptionListDefined;
            NewCompany.Department.OptionListExclusive = DataCompany.Department.OptionListExclusive;
            NewCompany.Department.Mandatory = DataCompany.Department.Mandatory;
            NewCompany.Department.OptionListId = DataCompany.Department.OptionListId;
            NewCompany.Department.ResourceId = DataCompany.Department.ResourceId;
            NewCompany.Department.Modifiable = DataCompany.Department.Modifiable;
            NewCompany.Department.FieldLabel = DataCompany.Department.FieldLabel;
            NewCompany.Department.FieldName = DataCompany.Department.FieldName;
            NewCompany.Department.Tag = DataCompany.Department.Tag;
            
            // Division is the last top-level field that uses the string pattern. After it, copying
            // moves into the nested address object.
            NewCompany.Division.MustBeUserOrGroupKey = DataCompany.Division.MustBeUserOrGroupKey;
            NewCompany.Division.MustBeUserKey = DataCompany.Division.MustBeUserKey;
            NewCompany.Division.MaximumCharacters = DataCompany.Division.MaximumCharacters;
            NewCompany.Division.MinimumCharacters = DataCompany.Division.MinimumCharacters;
            NewCompany.Division.Value = DataCompany.Division.Value;
            NewCompany.Division.Key = DataCompany.Division.Key;
            NewCompany.Division.OptionListDefined = DataCompany.Division.OptionListDefined;
            NewCompany.Division.OptionListExclusive = DataCompany.Division.OptionListExclusive;
            NewCompany.Division.Mandatory = DataCompany.Division.Mandatory;
            NewCompany.Division.OptionListId = DataCompany.Division.OptionListId;
            NewCompany.Division.ResourceId = DataCompany.Division.ResourceId;
            NewCompany.Division.Modifiable = DataCompany.Division.Modifiable;
            NewCompany.Division.FieldLabel = DataCompany.Division.FieldLabel;
            NewCompany.Division.FieldName = DataCompany.Division.FieldName;
            NewCompany.Division.Tag = DataCompany.Division.Tag;
            
            // CurrentAddress is an object that holds string fields of its own, and the code
            // reaches through it on both sides. NewCompany.CurrentAddress and each of its fields
            // must already exist once the local constructor has run, just as the top-level fields
            // must.
            NewCompany.CurrentAddress.Description.MustBeUserOrGroupKey = DataCompany.CurrentAddress.Description.MustBeUserOrGroupKey;
            NewCompany.CurrentAddress.Description.MustBeUserKey = DataCompany.CurrentAddress.Description.MustBeUserKey;
            NewCompany.CurrentAddress.Description.MaximumCharacters = DataCompany.CurrentAddress.Description.MaximumCharacters;
            NewCompany.CurrentAddress.Description.MinimumCharacters = DataCompany.CurrentAddress.Description.MinimumCharacters;
            NewCompany.CurrentAddress.Description.Value = DataCompany.CurrentAddress.Description.Value;
            NewCompany.CurrentAddress.Description.Key = DataCompany.CurrentAddress.Description.Key;
            NewCompany.CurrentAddress.Description.OptionListDefined = DataCompany.CurrentAddress.Description.OptionListDefined;
            NewCompany.CurrentAddress.Description.OptionListExclusive = DataCompany.CurrentAddress.Description.OptionListExclusive;
            NewCompany.CurrentAddress.Description.Mandatory = DataCompany.CurrentAddress.Description.Mandatory;
            NewCompany.CurrentAddress.Description.OptionListId = DataCompany.CurrentAddress.Description.OptionListId;
            NewCompany.CurrentAddress.Description.ResourceId = DataCompany.CurrentAddress.Description.ResourceId;
            NewCompany.CurrentAddress.Description.Modifiable = DataCompany.CurrentAddress.Description.Modifiable;
            NewCompany.CurrentAddress.Description.FieldLabel = DataCompany.CurrentAddress.Description.FieldLabel;
            NewCompany.CurrentAddress.Description.FieldName = DataCompany.CurrentAddress.Description.FieldName;
            NewCompany.CurrentAddress.Description.Tag = DataCompany.CurrentAddress.Description.Tag;
            
            // AddressLine1 is a string field of the nested address, copied with the same
            // properties as the top-level string fields.
            NewCompany.CurrentAddress.AddressLine1.MustBeUserOrGroupKey = DataCompany.CurrentAddress.AddressLine1.MustBeUserOrGroupKey;
            NewCompany.CurrentAddress.AddressLine1.MustBeUserKey = DataCompany.CurrentAddress.AddressLine1.MustBeUserKey;
            NewCompany.CurrentAddress.AddressLine1.MaximumCharacters = DataCompany.CurrentAddress.AddressLine1.MaximumCharacters;
            NewCompany.CurrentAddress.AddressLine1.MinimumCharacters = DataCompany.CurrentAddress.AddressLine1.MinimumCharacters;
            NewCompany.CurrentAddress.AddressLine1.Value = DataCompany.CurrentAddress.AddressLine1.Value;
            NewCompany.CurrentAddress.AddressLine1.Key = DataCompany.CurrentAddress.AddressLine1.Key;
            NewCompany.CurrentAddress.AddressLine1.OptionListDefined = DataCompany.CurrentAddress.AddressLine1.OptionListDefined;
            NewCompany.CurrentAddress.AddressLine1.OptionListExclusive = DataCompany.CurrentAddress.AddressLine1.OptionListExclusive;
            NewCompany.CurrentAddress.AddressLine1.Mandatory = DataCompany.CurrentAddress.AddressLine1.Mandatory;
            NewCompany.CurrentAddress.AddressLine1.OptionListId = DataCompany.CurrentAddress.AddressLine1.OptionListId;
            NewCompany.CurrentAddress.AddressLine1.ResourceId = DataCompany.CurrentAddress.AddressLine1.ResourceId;
            NewCompany.CurrentAddress.AddressLine1.Modifiable = DataCompany.CurrentAddress.AddressLine1.Modifiable;
            NewCompany.CurrentAddress.AddressLine1.FieldLabel = DataCompany.CurrentAddress.AddressLine1.FieldLabel;
            NewCompany.CurrentAddress.AddressLine1.FieldName = DataCompany.CurrentAddress.AddressLine1.FieldName;
            NewCompany.CurrentAddress.AddressLine1.Tag = DataCompany.CurrentAddress.AddressLine1.Tag;
            
            // AddressLine2 is copied in the same string pattern, from
            // DataCompany.CurrentAddress.AddressLine2.
            NewCompany.CurrentAddress.AddressLine2.MustBeUserOrGroupKey = DataCompany.CurrentAddress.AddressLine2.MustBeUserOrGroupKey;
            NewCompany.CurrentAddress.AddressLine2.MustBeUserKey = DataCompany.CurrentAddress.AddressLine2.MustBeUserKey;
            NewCompany.CurrentAddress.AddressLine2.MaximumCharacters = DataCompany.CurrentAddress.AddressLine2.MaximumCharacters;
            NewCompany.CurrentAddress.AddressLine2.MinimumCharacters = DataCompany.CurrentAddress.AddressLine2.MinimumCharacters;
            NewCompany.CurrentAddress.AddressLine2.Value = DataCompany.CurrentAddress.AddressLine2.Value;
            NewCompany.CurrentAddress.AddressLine2.Key = DataCompany.CurrentAddress.AddressLine2.Key;
            NewCompany.CurrentAddress.AddressLine2.OptionListDefined = DataCompany.CurrentAddress.AddressLine2.OptionListDefined;
            NewCompany.CurrentAddress.AddressLine2.OptionListExclusive = DataCompany.CurrentAddress.AddressLine2.OptionListExclusive;
            NewCompany.CurrentAddress.AddressLine2.Mandatory = DataCompany.CurrentAddress.AddressLine2.Mandatory;
            NewCompany.CurrentAddress.AddressLine2.OptionListId = DataCompany.CurrentAddress.AddressLine2.OptionListId;
            NewCompany.CurrentAddress.AddressLine2.ResourceId = DataCompany.CurrentAddress.AddressLine2.ResourceId;
            NewCompany.CurrentAddress.AddressLine2.Modifiable = DataCompany.CurrentAddress.AddressLine2.Modifiable;
            NewCompany.CurrentAddress.AddressLine2.FieldLabel = DataCompany.CurrentAddress.AddressLine2.FieldLabel;
            NewCompany.CurrentAddress.AddressLine2.FieldName = DataCompany.CurrentAddress.AddressLine2.FieldName;
            NewCompany.CurrentAddress.AddressLine2.Tag = DataCompany.CurrentAddress.AddressLine2.Tag;
            
            // City follows the same pattern. Its settings are independent of the other address
            // fields.
            NewCompany.CurrentAddress.City.MustBeUserOrGroupKey = DataCompany.CurrentAddress.City.MustBeUserOrGroupKey;
            NewCompany.CurrentAddress.City.MustBeUserKey = DataCompany.CurrentAddress.City.MustBeUserKey;
            NewCompany.CurrentAddress.City.MaximumCharacters = DataCompany.CurrentAddress.City.MaximumCharacters;
            NewCompany.CurrentAddress.City.MinimumCharacters = DataCompany.CurrentAddress.City.MinimumCharacters;
            NewCompany.CurrentAddress.City.Value = DataCompany.CurrentAddress.City.Value;
            NewCompany.CurrentAddress.City.Key = DataCompany.CurrentAddress.City.Key;
            NewCompany.CurrentAddress.City.OptionListDefined = DataCompany.CurrentAddress.City.OptionListDefined;
            NewCompany.CurrentAddress.City.OptionListExclusive = DataCompany.CurrentAddress.City.OptionListExclusive;
            NewCompany.CurrentAddress.City.Mandatory = DataCompany.CurrentAddress.City.Mandatory;
            NewCompany.CurrentAddress.City.OptionListId = DataCompany.CurrentAddress.City.OptionListId;
            NewCompany.CurrentAddress.City.ResourceId = DataCompany.CurrentAddress.City.ResourceId;
            NewCompany.CurrentAddress.City.Modifiable = DataCompany.CurrentAddress.City.Modifiable;
            NewCompany.CurrentAddress.City.FieldLabel = DataCompany.CurrentAddress.City.FieldLabel;
            NewCompany.CurrentAddress.City.FieldName = DataCompany.CurrentAddress.City.FieldName;
            NewCompany.CurrentAddress.City.Tag = DataCompany.CurrentAddress.City.Tag;
            
            // StateProvince is copied as a string field, with its own option-list settings.
            // Whether the caller gets a list id depends only on what the data object holds.
            NewCompany.CurrentAddress.StateProvince.MustBeUserOrGroupKey = DataCompany.CurrentAddress.StateProvince.MustBeUserOrGroupKey;
            NewCompany.CurrentAddress.StateProvince.MustBeUserKey = DataCompany.CurrentAddress.StateProvince.MustBeUserKey;
            NewCompany.CurrentAddress.StateProvince.MaximumCharacters = DataCompany.CurrentAddress.StateProvince.MaximumCharacters;
            NewCompany.CurrentAddress.StateProvince.MinimumCharacters = DataCompany.CurrentAddress.StateProvince.MinimumCharacters;
            NewCompany.CurrentAddress.StateProvince.Value = DataCompany.CurrentAddress.StateProvince.Value;
            NewCompany.CurrentAddress.StateProvince.Key = DataCompany.CurrentAddress.StateProvince.Key;
            NewCompany.CurrentAddress.StateProvince.OptionListDefined = DataCompany.CurrentAddress.StateProvince.OptionListDefined;
            NewCompany.CurrentAddress.StateProvince.OptionListExclusive = DataCompany.CurrentAddress.StateProvince.OptionListExclusive;
            NewCompany.CurrentAddress.StateProvince.Mandatory = DataCompany.CurrentAddress.StateProvince.Mandatory;
            NewCompany.CurrentAddress.StateProvince.OptionListId = DataCompany.CurrentAddress.StateProvince.OptionListId;
            NewCompany.CurrentAddress.StateProvince.ResourceId = DataCompany.CurrentAddress.StateProvince.ResourceId;
            NewCompany.CurrentAddress.StateProvince.Modifiable = DataCompany.CurrentAddress.StateProvince.Modifiable;
            NewCompany.CurrentAddress.StateProvince.FieldLabel = DataCompany.CurrentAddress.StateProvince.FieldLabel;
            NewCompany.CurrentAddress.StateProvince.FieldName = DataCompany.CurrentAddress.StateProvince.FieldName;
            NewCompany.CurrentAddress.StateProvince.Tag = DataCompany.CurrentAddress.StateProvince.Tag;
            
            // ZipCode is a string field, so its limits are character counts, not numeric bounds.
            NewCompany.CurrentAddress.ZipCode.MustBeUserOrGroupKey = DataCompany.CurrentAddress.ZipCode.MustBeUserOrGroupKey;
            NewCompany.CurrentAddress.ZipCode.MustBeUserKey = DataCompany.CurrentAddress.ZipCode.MustBeUserKey;
            NewCompany.CurrentAddress.ZipCode.MaximumCharacters = DataCompany.CurrentAddress.ZipCode.MaximumCharacters;
            NewCompany.CurrentAddress.ZipCode.MinimumCharacters = DataCompany.CurrentAddress.ZipCode.MinimumCharacters;
            NewCompany.CurrentAddress.ZipCode.Value = DataCompany.CurrentAddress.ZipCode.Value;
            NewCompany.CurrentAddress.ZipCode.Key = DataCompany.CurrentAddress.ZipCode.Key;
            NewCompany.CurrentAddress.ZipCode.OptionListDefined = DataCompany.CurrentAddress.ZipCode.OptionListDefined;
            NewCompany.CurrentAddress.ZipCode.OptionListExclusive = DataCompany.CurrentAddress.ZipCode.OptionListExclusive;
            NewCompany.CurrentAddress.ZipCode.Mandatory = DataCompany.CurrentAddress.ZipCode.Mandatory;
            NewCompany.CurrentAddress.ZipCode.OptionListId = DataCompany.CurrentAddress.ZipCode.OptionListId;
            NewCompany.CurrentAddress.ZipCode.ResourceId = DataCompany.CurrentAddress.ZipCode.ResourceId;
            NewCompany.CurrentAddress.ZipCode.Modifiable = DataCompany.CurrentAddress.ZipCode.Modifiable;
            NewCompany.CurrentAddress.ZipCode.FieldLabel = DataCompany.CurrentAddress.ZipCode.FieldLabel;
            NewCompany.CurrentAddress.ZipCode.FieldName = DataCompany.CurrentAddress.ZipCode.FieldName;
            NewCompany.CurrentAddress.ZipCode.Tag = DataCompany.CurrentAddress.ZipCode.Tag;
            
            // Country is the last address field copied. Its option-list flags and id come across
            // together.
            NewCompany.CurrentAddress.Country.MustBeUserOrGroupKey = DataCompany.CurrentAddress.Country.MustBeUserOrGroupKey;
            NewCompany.CurrentAddress.Country.MustBeUserKey = DataCompany.CurrentAddress.Country.MustBeUserKey;
            NewCompany.CurrentAddress.Country.MaximumCharacters = DataCompany.CurrentAddress.Country.MaximumCharacters;
            NewCompany.CurrentAddress.Country.MinimumCharacters = DataCompany.CurrentAddress.Country.MinimumCharacters;
            NewCompany.CurrentAddress.Country.Value = DataCompany.CurrentAddress.Country.Value;
            NewCompany.CurrentAddress.Country.Key = DataCompany.CurrentAddress.Country.Key;
            NewCompany.CurrentAddress.Country.OptionListDefined = DataCompany.CurrentAddress.Country.OptionListDefined;
            NewCompany.CurrentAddress.Country.OptionListExclusive = DataCompany.CurrentAddress.Country.OptionListExclusive;
            NewCompany.CurrentAddress.Country.Mandatory = DataCompany.CurrentAddress.Country.Mandatory;
            NewCompany.CurrentAddress.Country.OptionListId = DataCompany.CurrentAddress.Country.OptionListId;
            NewCompany.CurrentAddress.Country.ResourceId = DataCompany.CurrentAddress.Country.ResourceId;
            NewCompany.CurrentAddress.Country.Modifiable = DataCompany.CurrentAddress.Country.Modifiable;
            NewCompany.CurrentAddress.Country.FieldLabel = DataCompany.CurrentAddress.Country.FieldLabel;
            NewCompany.CurrentAddress.Country.FieldName = DataCompany.CurrentAddress.Country.FieldName;
            NewCompany.CurrentAddress.Country.Tag = DataCompany.CurrentAddress.Country.Tag;
            // The address has a Key of its own, and it is copied only after all of the address's
            // fields. It is a separate value from the company Key assigned at the very end.
            NewCompany.CurrentAddress.Key = DataCompany.CurrentAddress.Key; 

            // This flag belongs to the company object itself, not to any field object, so it is
            // copied as a single value.
            NewCompany.IsPartnerFieldMandatory = DataCompany.IsPartnerFieldMandatory;
            // The company Key is copied last, so it is set only when every earlier copy succeeded.
            // If something throws before this line, NewCompany keeps the Key its own constructor
            // gave it.
            NewCompany.Key = DataCompany.Key;
        }
        catch (MxException mxEx)
        {
            // Only MxException is caught here. Any other exception leaves the method and reaches
            // the SOAP caller as a fault raised by ASP.NET. That includes a NullReferenceException
            // from a field object the local Company did not create. When the throw happens after
            // NewCompany was assigned, NewCompany is returned holding the fields copied so far.
            // When the throw comes from the Valraria.Data.Company constructor, NewCompany stays
            // null.
            success = false;
            // An ErrorMessage is created only here, so a non-null errMsg always goes together with
            // a false result.
            errMsg = new ErrorMessage();
            // Only the exception's ErrorDetail and ErrorMessage text is passed back to the caller.
            // The exception object itself is not returned, so its type and stack do not appear in
            // the response.
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        // Returns true when the try block ran through to the company Key, and false when an
        // MxException was caught. Any other exception leaves the method before this line, so no
        // result is returned in that case.
        return success;
    }
}
