/*
 * Converts the caller's wire-format field definitions into a Valraria.Data list, has the library
 * fill that list with the current user's default opportunity entry values, and writes the result
 * back into the same ref array. Control runs in three stages. First comes a forward copy of a few
 * identifying properties and flags, plus Value and Tag when the new library field is modifiable.
 * Then one load call runs on a UdfAccess made from the login string. Last, a backward copy puts a
 * newly built wire object into each slot the loaded list covers, choosing the field kind by exact
 * runtime type.
 */
using System.Data;
using System.Xml.XPath;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

/// <summary>
/// Valraria Data Methods
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <param name="sLoginString">A Valraria Services Http Login string.</param>
    /// <param name="pUdfList">An instance of a Valraria UDF Fields list. Only populate this array with the UID/Field Number of the fields whose definitions you want returned. All other definition fields have no meaning and should have values, however, for consistency, pass "empty" values to those field parameters.</param>
    /// <param name="errMsg">A Valraria Services Error Message</param>
    /// <returns>
    /// A copy of the Valraria user's opportunity UDF field, as found in the Valraria database. In addition, this method will replace the Field Data Value in the Field value of the field, with the user's "default value" for the opportunity field, as found in the Valraria database. This default value is setup by the user and is unrelated to the value of the chosen field of this opportunity.
    /// </returns>
    [WebMethod]
    public bool UdfAccessLoadCurrentUserDefaultOpportunityEntryValues(string sLoginString, ref UdfDefinition[] pUdfList, out ErrorMessage errMsg)
    {
        // The result starts as success and is cleared only in the MxException handler, so the
        // returned value is false exactly when the library raised that exception type. Any other
        // exception, such as a failed cast or an out-of-range array index during the copies, never
        // reaches the return statement and propagates out of the method instead.
        bool retBool = true;

        // An out parameter must be assigned on every path before returning. Setting it first means
        // a successful call always reports a null ErrorMessage, and only the handler replaces it
        // with a populated one, so callers can test either the return value or errMsg for null.
        errMsg = null;

        // Only MxException is caught. If one is thrown during the write-back loop, pUdfList is
        // left partly replaced: slots before the failing index already hold new wire objects,
        // while later slots still hold what the caller sent. A throw at or before the load call
        // leaves the caller's array untouched, because the forward pass only reads from it.
        try
        {
            // Gives access to the address book that all later Valraria calls go through.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            // The login string is used only in this factory call, and the single load call later
            // in the method runs on the object it returns. The label setting that follows is
            // therefore made before that load, which is the only later call on this object.
            UdfAccess myMaxUdfAccess = addressBookMaster.CreateUdfAccess(sLoginString);
            // Turn OFF  field labels
            myMaxUdfAccess.PopulateFieldLabels = false;

            // A separate library-side list is built because the loader works on Valraria.Data
            // types, not on the web service's own wire types of the same names.
            Valraria.Data.UdfDefinitionList myMxUdfList = new Valraria.Data.UdfDefinitionList();

            // This variable serves two roles. In the forward pass it holds the position that Add
            // returns for each new library entry, and after the load it becomes the counter of the
            // write-back loop. Output slot i is therefore filled from whatever sits at position i
            // of the list once the load has returned.
            int list;
            // This is the shared counter for every option-copying loop in both passes. Each for
            // statement resets it to zero, so no value carries over from one definition or field
            // to the next.
            int tableOptions;

            // Iterating a null array throws NullReferenceException, and so does reading properties
            // of a null element; the handler catches neither. An empty array gives an empty
            // library list, the load is still called, and the write-back loop then runs once per
            // entry the list holds afterwards.
            foreach (UdfDefinition pUdfData in pUdfList)
            {
                // Every input entry gets a fresh base library definition, even when the caller
                // sent a KeyFieldDefinition. The key distinction only reappears if the load hands
                // back a library KeyFieldDefinition. Example: inputs A, B and C become list
                // positions 0, 1 and 2, in that order.
                list = myMxUdfList.Add(new Valraria.Data.UdfDefinition());

                // Only UserClass, UserInt, TypeId and Key, plus the four flags after the option
                // loop, reach the library. CodeId, DataType, Owner, Folder, FieldName and the
                // remaining input properties are never read here, so values the caller places in
                // them have no effect on the load.
                myMxUdfList[list].UserClass = pUdfData.UserClass;
                // UserClass and UserInt are carried into the library entry and copied back out in
                // the write-back. They return to the caller with whatever values the library entry
                // holds after the load.
                myMxUdfList[list].UserInt = pUdfData.UserInt;
                // TypeId and Key are copied exactly as given. Nothing here checks them for null,
                // zero or duplicates, so two inputs with the same Key become two separate list
                // entries and two separate output slots.
                myMxUdfList[list].TypeId = pUdfData.TypeId;
                myMxUdfList[list].Key = pUdfData.Key;
                for (tableOptions = 0; tableOptions < pUdfData.Items.Length; tableOptions++)
                {
                }

                // The definition-level flags and Tag are plain assignments that overwrite the
                // defaults of the new library entry. Definition-level Modifiable is not among
                // them, so the caller's value for it is not passed on.
                myMxUdfList[list].Inactive = pUdfData.Inactive;
                myMxUdfList[list].InInactiveFolder = pUdfData.InInactiveFolder;
                myMxUdfList[list].Mandatory = pUdfData.Mandatory;
                // This Tag belongs to the definition. The field carries its own Tag, which is
                // handled separately in the branches that follow, and both are copied back in the
                // write-back.
                myMxUdfList[list].Tag = pUdfData.Tag;

                // The test reads Modifiable from the field of the freshly created library
                // definition, not from the caller's field. Whether any value is pushed therefore
                // depends on the default state of a new library entry, and that entry must already
                // carry a non-null Field. When the test fails, neither the caller's Value nor the
                // field Tag is transferred.
                if (myMxUdfList[list].Field.Modifiable)
                {
                    // Dispatch compares exact runtime types, so a subclass of a wire field type
                    // matches none of the typed branches, and the final else sends only its Tag.
                    // The caller's Field must be non-null here. Each branch casts the library
                    // field to the same kind; if the library field is of another kind, the cast
                    // throws InvalidCastException, which escapes the MxException handler.
                    if (pUdfData.Field.GetType() == typeof(MxInteger))
                    {
                        // Integer Value and Tag are copied unconditionally. Whatever the caller
                        // sends, including the type's default value, replaces the library field's
                        // current value.
                        var val = (MxInteger)pUdfData.Field;
                        ((Valraria.Data.MxInteger)(myMxUdfList[list].Field)).Value = val.Value;
                        ((Valraria.Data.MxInteger)(myMxUdfList[list].Field)).Tag = (val.Tag);
                    }
                    else if (pUdfData.Field.GetType() == typeof(MxString))
                    {
                        var val = (MxString)pUdfData.Field;
                        // Strings differ from the other kinds here: Value is copied only when it
                        // is non-null, while Tag is copied either way. Example: a caller sending a
                        // null Value and a set Tag changes only the library field's Tag and keeps
                        // its current string.
                        if ((val.Value != null))
                            ((Valraria.Data.MxString)(myMxUdfList[list].Field)).Value = val.Value;
                        ((Valraria.Data.MxString)(myMxUdfList[list].Field)).Tag = (val.Tag);
                    }
                    else if (pUdfData.Field.GetType() == typeof(MxBoolean))
                    {
                        // Boolean Value and Tag are copied unconditionally, so a false from the
                        // caller overwrites the library value just as a true does.
                        var val = (MxBoolean)pUdfData.Field;
                        ((Valraria.Data.MxBoolean)(myMxUdfList[list].Field)).Value = val.Value;
                        ((Valraria.Data.MxBoolean)(myMxUdfList[list].Field)).Tag = (val.Tag);
                    }
                    else if (pUdfData.Field.GetType() == typeof(MxDouble))
                    {
                        // Double Value and Tag are copied as sent. Nothing checks the value
                        // against the field's range or decimal places, which are only read on the
                        // way back.
                        var val = (MxDouble)pUdfData.Field;
                        ((Valraria.Data.MxDouble)(myMxUdfList[list].Field)).Value = val.Value;
                        ((Valraria.Data.MxDouble)(myMxUdfList[list].Field)).Tag = (val.Tag);
                    }
                    else if (pUdfData.Field.GetType() == typeof(MxDateTime))
                    {
                        // Date-time fields carry three value parts, each guarded by its own null
                        // test, so the caller may send any subset. A part left null keeps the
                        // library field's current content for that part.
                        var val = (MxDateTime)pUdfData.Field;
                        if (val.TimeValue != null) ((Valraria.Data.MxDateTime)(myMxUdfList[list].Field)).TimeValue = val.TimeValue;
                        if (val.DateValue != null) ((Valraria.Data.MxDateTime)(myMxUdfList[list].Field)).DateValue = val.DateValue;
                        // Value is assigned after TimeValue and DateValue, so when all three are
                        // present it is the last write made to the library field.
                        if (val.Value != null) ((Valraria.Data.MxDateTime)(myMxUdfList[list].Field)).Value = val.Value;
                        ((Valraria.Data.MxDateTime)(myMxUdfList[list].Field)).Tag = (val.Tag);
                    }
                    else if (pUdfData.Field.GetType() == typeof(MxLong))
                    {
                        // Long Value and Tag are copied unconditionally, as in the integer case.
                        var val = (MxLong)pUdfData.Field;
                        ((Valraria.Data.MxLong)(myMxUdfList[list].Field)).Value = val.Value;
                        ((Valraria.Data.MxLong)(myMxUdfList[list].Field)).Tag = (val.Tag);
                    }
                    else if (pUdfData.Field.GetType() == typeof(MxTable))
                    {
                        // For table fields only the Tag is transferred. The caller's option items
                        // are not passed to the library.
                        var val = (MxTable)pUdfData.Field;
                        for (tableOptions = 0; tableOptions < val.Items.Length; tableOptions++)
                        {
                        }
                        ((Valraria.Data.MxTable)(myMxUdfList[list].Field)).Tag = (val.Tag);
                    }
                    else
                    {
                        // Any other field kind goes through the base field type without a cast, so
                        // it cannot fail on a type mismatch. Only Tag is carried over.
                        myMxUdfList[list].Field.Tag = pUdfData.Field.Tag;
                    }
                }
            }
            // This is the single library call, made after every entry has been added and before
            // the write-back reads anything. The list is passed by reference, so the write-back
            // reads whatever list the variable refers to once the call returns, including a
            // replaced one. Per the method's documentation, this is where each field's value
            // becomes the user's default opportunity value.
            myMaxUdfAccess.LoadCurrentUserDefaultOpportunityEntryValues(ref myMxUdfList);

            // The loop bound is the library list's Count, not the input array's Length. Example:
            // three inputs with a Count of 3 replace slots 0 to 2. If Count exceeded the array
            // length, the write at the extra index would throw IndexOutOfRangeException after the
            // earlier slots were replaced. If Count were smaller, the trailing slots would keep
            // the caller's objects.
            for (list = 0; list < myMxUdfList.Count; list++)
            {
                // A null library entry yields a null slot and no further copying, so callers must
                // allow for null elements in the returned array.
                if (myMxUdfList[list] == null)
                {
                    // Writing null replaces whatever the caller's element at this index held.
                    pUdfList[list] = null;
                }
                else if (myMxUdfList[list].GetType() == typeof(Valraria.Data.KeyFieldDefinition))
                {
                    // Only an exact library KeyFieldDefinition becomes a wire KeyFieldDefinition,
                    // the one output type that carries KeyFieldSortValue. A library subclass of it
                    // would fall into the general branch and come back as a plain wire
                    // UdfDefinition without that value. The other properties are read through the
                    // base library definition, and apart from the sort value the copy matches the
                    // general branch property for property.
                    pUdfList[list] = new KeyFieldDefinition();
                    ((KeyFieldDefinition)pUdfList[list]).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).KeyFieldSortValue;
                    ((KeyFieldDefinition)pUdfList[list]).CodeId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).CodeId;
                    ((KeyFieldDefinition)pUdfList[list]).AnnuallyRecurringNoYear = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).AnnuallyRecurringNoYear;
                    ((KeyFieldDefinition)pUdfList[list]).AnnuallyRecurringWithYear = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).AnnuallyRecurringWithYear;
                    ((KeyFieldDefinition)pUdfList[list]).MaximumCharacters = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).MaximumCharacters;
                    ((KeyFieldDefinition)pUdfList[list]).Encrypted = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Encrypted;
                    ((KeyFieldDefinition)pUdfList[list]).AlternateSortValue = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).AlternateSortValue;
                    ((KeyFieldDefinition)pUdfList[list]).UserClass = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).UserClass;
                    ((KeyFieldDefinition)pUdfList[list]).UserInt = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).UserInt;
                    ((KeyFieldDefinition)pUdfList[list]).Items = new Option[((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Items.Count];
                    // Options are copied one by one into an array sized from the library's Items
                    // count. Each slot receives a new Option before its properties are written,
                    // because a freshly allocated array holds only null references.
                    for (tableOptions = 0; tableOptions < ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Items.Count; tableOptions++)
                    {
                        ((KeyFieldDefinition)pUdfList[list]).Items[tableOptions] = new Option();
                        ((KeyFieldDefinition)pUdfList[list]).Items[tableOptions].Inactive = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Items[tableOptions].Inactive;
                        ((KeyFieldDefinition)pUdfList[list]).Items[tableOptions].AlternateSortValue = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Items[tableOptions].AlternateSortValue;
                        ((KeyFieldDefinition)pUdfList[list]).Items[tableOptions].FieldValue = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Items[tableOptions].FieldValue;
                        ((KeyFieldDefinition)pUdfList[list]).Items[tableOptions].DisplayValue = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Items[tableOptions].DisplayValue;
                        ((KeyFieldDefinition)pUdfList[list]).Items[tableOptions].InternalOptionListId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Items[tableOptions].InternalOptionListId;
                        ((KeyFieldDefinition)pUdfList[list]).Items[tableOptions].OptionListId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Items[tableOptions].OptionListId;
                        ((KeyFieldDefinition)pUdfList[list]).Items[tableOptions].Key = ((Valraria.Data.MxObject)myMxUdfList[list].Items[tableOptions]).Key;
                    }
                    ((KeyFieldDefinition)pUdfList[list]).TypeId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).TypeId;
                    ((KeyFieldDefinition)pUdfList[list]).DataType = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).DataType;
                    ((KeyFieldDefinition)pUdfList[list]).Owner = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Owner;
                    ((KeyFieldDefinition)pUdfList[list]).Key = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Key;
                    ((KeyFieldDefinition)pUdfList[list]).Folder = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Folder;
                    ((KeyFieldDefinition)pUdfList[list]).SingleSelect = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).SingleSelect;
                    ((KeyFieldDefinition)pUdfList[list]).Inactive = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Inactive;
                    ((KeyFieldDefinition)pUdfList[list]).InInactiveFolder = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).InInactiveFolder;
                    ((KeyFieldDefinition)pUdfList[list]).Mandatory = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Mandatory;
                    ((KeyFieldDefinition)pUdfList[list]).Modifiable = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Modifiable;
                    ((KeyFieldDefinition)pUdfList[list]).FieldName = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).FieldName;
                    ((KeyFieldDefinition)pUdfList[list]).Tag = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Tag;
                    // The field is rebuilt with the same seven-way exact-type dispatch as the
                    // general branch. A null library field gives a null wire field, and each known
                    // kind gets a new wire object of the matching kind, with its kind-specific
                    // properties followed by the shared base properties. Any other kind is written
                    // into the Field that the new wire definition already holds.
                    if (((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field == null)
                    {
                        ((KeyFieldDefinition)pUdfList[list]).Field = null;
                    }
                    else if (((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        ((KeyFieldDefinition)pUdfList[list]).Field = (MxInteger)(new MxInteger());
                        ((MxInteger)((KeyFieldDefinition)pUdfList[list]).Field).Value = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Value;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[list]).Field).MaximumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).MaximumValue;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[list]).Field).MinimumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).MinimumValue;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[list]).Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Key;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[list]).Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).OptionListDefined;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[list]).Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).OptionListExclusive;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[list]).Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Mandatory;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[list]).Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).OptionListId;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[list]).Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).ResourceId;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[list]).Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Modifiable;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[list]).Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).FieldLabel;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[list]).Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).FieldName;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[list]).Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field.GetType() == typeof(Valraria.Data.MxString))
                    {
                        ((KeyFieldDefinition)pUdfList[list]).Field = (MxString)(new MxString());
                        ((MxString)((KeyFieldDefinition)pUdfList[list]).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).MustBeUserOrGroupKey;
                        ((MxString)((KeyFieldDefinition)pUdfList[list]).Field).MustBeUserKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).MustBeUserKey;
                        ((MxString)((KeyFieldDefinition)pUdfList[list]).Field).MaximumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).MaximumCharacters;
                        ((MxString)((KeyFieldDefinition)pUdfList[list]).Field).MinimumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).MinimumCharacters;
                        ((MxString)((KeyFieldDefinition)pUdfList[list]).Field).Value = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Value;
                        ((MxString)((KeyFieldDefinition)pUdfList[list]).Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Key;
                        ((MxString)((KeyFieldDefinition)pUdfList[list]).Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).OptionListDefined;
                        ((MxString)((KeyFieldDefinition)pUdfList[list]).Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).OptionListExclusive;
                        ((MxString)((KeyFieldDefinition)pUdfList[list]).Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Mandatory;
                        ((MxString)((KeyFieldDefinition)pUdfList[list]).Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).OptionListId;
                        ((MxString)((KeyFieldDefinition)pUdfList[list]).Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).ResourceId;
                        ((MxString)((KeyFieldDefinition)pUdfList[list]).Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Modifiable;
                        ((MxString)((KeyFieldDefinition)pUdfList[list]).Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).FieldLabel;
                        ((MxString)((KeyFieldDefinition)pUdfList[list]).Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).FieldName;
                        ((MxString)((KeyFieldDefinition)pUdfList[list]).Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        ((KeyFieldDefinition)pUdfList[list]).Field = (MxBoolean)(new MxBoolean());
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[list]).Field).Value = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Value;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[list]).Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Key;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[list]).Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).OptionListDefined;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[list]).Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).OptionListExclusive;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[list]).Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Mandatory;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[list]).Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).OptionListId;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[list]).Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).ResourceId;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[list]).Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Modifiable;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[list]).Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).FieldLabel;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[list]).Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).FieldName;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[list]).Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        ((KeyFieldDefinition)pUdfList[list]).Field = (MxDouble)(new MxDouble());
                        ((MxDouble)((KeyFieldDefinition)pUdfList[list]).Field).DecimalPlaces = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).DecimalPlaces;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[list]).Field).MaximumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).MaximumValue;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[list]).Field).MinimumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).MinimumValue;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[list]).Field).Value = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Value;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[list]).Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Key;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[list]).Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).OptionListDefined;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[list]).Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).OptionListExclusive;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[list]).Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Mandatory;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[list]).Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).OptionListId;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[list]).Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).ResourceId;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[list]).Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Modifiable;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[list]).Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).FieldLabel;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[list]).Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).FieldName;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[list]).Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        ((KeyFieldDefinition)pUdfList[list]).Field = (MxDateTime)(new MxDateTime());
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[list]).Field).NullPossible = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).NullPossible;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[list]).Field).TimeValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).TimeValue;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[list]).Field).DateValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).DateValue;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[list]).Field).Value = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Value;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[list]).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[list]).Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Key;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[list]).Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).OptionListDefined;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[list]).Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).OptionListExclusive;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[list]).Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Mandatory;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[list]).Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).OptionListId;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[list]).Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).ResourceId;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[list]).Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Modifiable;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[list]).Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).FieldLabel;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[list]).Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).FieldName;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[list]).Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field.GetType() == typeof(Valraria.Data.MxLong))
                    {
                        ((KeyFieldDefinition)pUdfList[list]).Field = (MxLong)(new MxLong());
                        ((MxLong)((KeyFieldDefinition)pUdfList[list]).Field).MaximumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).MaximumValue;
                        ((MxLong)((KeyFieldDefinition)pUdfList[list]).Field).MinimumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).MinimumValue;
                        ((MxLong)((KeyFieldDefinition)pUdfList[list]).Field).Value = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Value;
                        ((MxLong)((KeyFieldDefinition)pUdfList[list]).Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Key;
                        ((MxLong)((KeyFieldDefinition)pUdfList[list]).Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).OptionListDefined;
                        ((MxLong)((KeyFieldDefinition)pUdfList[list]).Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).OptionListExclusive;
                        ((MxLong)((KeyFieldDefinition)pUdfList[list]).Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Mandatory;
                        ((MxLong)((KeyFieldDefinition)pUdfList[list]).Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).OptionListId;
                        ((MxLong)((KeyFieldDefinition)pUdfList[list]).Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).ResourceId;
                        ((MxLong)((KeyFieldDefinition)pUdfList[list]).Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Modifiable;
                        ((MxLong)((KeyFieldDefinition)pUdfList[list]).Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).FieldLabel;
                        ((MxLong)((KeyFieldDefinition)pUdfList[list]).Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).FieldName;
                        ((MxLong)((KeyFieldDefinition)pUdfList[list]).Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field.GetType() == typeof(Valraria.Data.MxTable))
                    {
                        ((KeyFieldDefinition)pUdfList[list]).Field = (MxTable)(new MxTable());
                        ((MxTable)((KeyFieldDefinition)pUdfList[list]).Field).Items = new Option[((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Items.Count];
                        // Table options are rebuilt the same way as definition options. The wire
                        // array is sized from the library table's Items count, and a new Option is
                        // placed at each index before its values are set, so a count of zero
                        // yields an empty array rather than null.
                        for (tableOptions = 0; tableOptions < ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Items.Count; tableOptions++)
                        {
                            ((MxTable)((KeyFieldDefinition)pUdfList[list]).Field).Items[tableOptions] = new Option();
                            ((MxTable)((KeyFieldDefinition)pUdfList[list]).Field).Items[tableOptions].Inactive = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Items[tableOptions].Inactive;
                            ((MxTable)((KeyFieldDefinition)pUdfList[list]).Field).Items[tableOptions].AlternateSortValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Items[tableOptions].AlternateSortValue;
                            ((MxTable)((KeyFieldDefinition)pUdfList[list]).Field).Items[tableOptions].FieldValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Items[tableOptions].FieldValue;
                            ((MxTable)((KeyFieldDefinition)pUdfList[list]).Field).Items[tableOptions].DisplayValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Items[tableOptions].DisplayValue;
                            ((MxTable)((KeyFieldDefinition)pUdfList[list]).Field).Items[tableOptions].InternalOptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Items[tableOptions].InternalOptionListId;
                            ((MxTable)((KeyFieldDefinition)pUdfList[list]).Field).Items[tableOptions].OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Items[tableOptions].OptionListId;
                            ((MxTable)((KeyFieldDefinition)pUdfList[list]).Field).Items[tableOptions].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Items[tableOptions]).Key;
                        }
                        ((MxTable)((KeyFieldDefinition)pUdfList[list]).Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Key;
                        ((MxTable)((KeyFieldDefinition)pUdfList[list]).Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).OptionListDefined;
                        ((MxTable)((KeyFieldDefinition)pUdfList[list]).Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).OptionListExclusive;
                        ((MxTable)((KeyFieldDefinition)pUdfList[list]).Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Mandatory;
                        ((MxTable)((KeyFieldDefinition)pUdfList[list]).Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).OptionListId;
                        ((MxTable)((KeyFieldDefinition)pUdfList[list]).Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).ResourceId;
                        ((MxTable)((KeyFieldDefinition)pUdfList[list]).Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Modifiable;
                        ((MxTable)((KeyFieldDefinition)pUdfList[list]).Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).FieldLabel;
                        ((MxTable)((KeyFieldDefinition)pUdfList[list]).Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).FieldName;
                        ((MxTable)((KeyFieldDefinition)pUdfList[list]).Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field).Tag;
                    }
                    else
                    {
                        ((KeyFieldDefinition)pUdfList[list]).Field.Key = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field.Key;
                        ((KeyFieldDefinition)pUdfList[list]).Field.OptionListDefined = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field.OptionListDefined;
                        ((KeyFieldDefinition)pUdfList[list]).Field.OptionListExclusive = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field.OptionListExclusive;
                        ((KeyFieldDefinition)pUdfList[list]).Field.Mandatory = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field.Mandatory;
                        ((KeyFieldDefinition)pUdfList[list]).Field.OptionListId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field.OptionListId;
                        ((KeyFieldDefinition)pUdfList[list]).Field.ResourceId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field.ResourceId;
                        ((KeyFieldDefinition)pUdfList[list]).Field.Modifiable = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field.Modifiable;
                        ((KeyFieldDefinition)pUdfList[list]).Field.FieldLabel = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field.FieldLabel;
                        ((KeyFieldDefinition)pUdfList[list]).Field.FieldName = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field.FieldName;
                        ((KeyFieldDefinition)pUdfList[list]).Field.Tag = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[list]).Field.Tag;
                    }
                }
                else
                {
                    // Each non-key slot is replaced by a new wire object rather than updated in
                    // place. The caller's original instance is not modified, and any property not
                    // assigned here keeps the default of a new wire UdfDefinition.
                    pUdfList[list] = new UdfDefinition();
                    // CodeId, the two recurrence flags, MaximumCharacters, Encrypted and
                    // AlternateSortValue were never sent to the library, so the values returned
                    // for them come entirely from the loaded entry.
                    pUdfList[list].CodeId = myMxUdfList[list].CodeId;
                    // The two annual recurrence flags are copied independently; nothing here
                    // checks them against each other.
                    pUdfList[list].AnnuallyRecurringNoYear = myMxUdfList[list].AnnuallyRecurringNoYear;
                    pUdfList[list].AnnuallyRecurringWithYear = myMxUdfList[list].AnnuallyRecurringWithYear;
                    pUdfList[list].MaximumCharacters = myMxUdfList[list].MaximumCharacters;
                    pUdfList[list].Encrypted = myMxUdfList[list].Encrypted;
                    pUdfList[list].AlternateSortValue = myMxUdfList[list].AlternateSortValue;
                    // UserClass and UserInt complete a round trip: they were sent in the forward
                    // pass and are read back here from the library entry after the load.
                    pUdfList[list].UserClass = myMxUdfList[list].UserClass;
                    pUdfList[list].UserInt = myMxUdfList[list].UserInt;
                    // The option array is sized from the library's Items count, so a count of zero
                    // yields an empty array, never null. Reading Count requires the library
                    // entry's Items to be non-null.
                    pUdfList[list].Items = new Option[myMxUdfList[list].Items.Count];
                    // The loop runs once per library option and re-reads the bound on each pass,
                    // so it covers exactly the library entry's Count.
                    for (tableOptions = 0; tableOptions < myMxUdfList[list].Items.Count; tableOptions++)
                    {
                        // A new Option must be placed in the slot first. The new array holds only
                        // null references, and setting a property through one would throw
                        // NullReferenceException.
                        pUdfList[list].Items[tableOptions] = new Option();
                        // Inactive, AlternateSortValue, FieldValue, DisplayValue and both
                        // option-list identifiers are copied from the library option at the same
                        // index, so wire option i always describes library option i.
                        pUdfList[list].Items[tableOptions].Inactive = myMxUdfList[list].Items[tableOptions].Inactive;
                        pUdfList[list].Items[tableOptions].AlternateSortValue = myMxUdfList[list].Items[tableOptions].AlternateSortValue;
                        pUdfList[list].Items[tableOptions].FieldValue = myMxUdfList[list].Items[tableOptions].FieldValue;
                        pUdfList[list].Items[tableOptions].DisplayValue = myMxUdfList[list].Items[tableOptions].DisplayValue;
                        pUdfList[list].Items[tableOptions].InternalOptionListId = myMxUdfList[list].Items[tableOptions].InternalOptionListId;
                        pUdfList[list].Items[tableOptions].OptionListId = myMxUdfList[list].Items[tableOptions].OptionListId;
                        // The option's Key is read through the library's MxObject base type, so
                        // the key held at that level is the one copied to the wire option.
                        pUdfList[list].Items[tableOptions].Key = ((Valraria.Data.MxObject)myMxUdfList[list].Items[tableOptions]).Key;
                    }
                    // TypeId, like Key further on, comes back from the library entry. Nothing here
                    // compares it with what the caller sent for the same slot.
                    pUdfList[list].TypeId = myMxUdfList[list].TypeId;
                    pUdfList[list].DataType = myMxUdfList[list].DataType;
                    // Owner and Folder, like DataType, were never sent forward. They describe the
                    // definition as the loaded entry reports it.
                    pUdfList[list].Owner = myMxUdfList[list].Owner;
                    pUdfList[list].Key = myMxUdfList[list].Key;
                    // SingleSelect is copied at definition level, separate from the option lists
                    // carried by Items and by table fields.
                    pUdfList[list].Folder = myMxUdfList[list].Folder;
                    pUdfList[list].SingleSelect = myMxUdfList[list].SingleSelect;
                    // Inactive, InInactiveFolder and Mandatory were sent forward and are now read
                    // back, so the caller sees the library entry's values for them after the load.
                    pUdfList[list].Inactive = myMxUdfList[list].Inactive;
                    pUdfList[list].InInactiveFolder = myMxUdfList[list].InInactiveFolder;
                    pUdfList[list].Mandatory = myMxUdfList[list].Mandatory;
                    // This is the definition-level Modifiable, which the forward pass never sent.
                    // It is separate from the field-level Modifiable that decided whether values
                    // were pushed to the library.
                    pUdfList[list].Modifiable = myMxUdfList[list].Modifiable;
                    pUdfList[list].FieldName = myMxUdfList[list].FieldName;
                    // The definition Tag completes its round trip here; the field's own Tag is
                    // copied along with the field.
                    pUdfList[list].Tag = myMxUdfList[list].Tag;
                    // A null library field gives a null wire field. Otherwise the exact runtime
                    // type chooses which new wire field is built, and the seven kinds are checked
                    // in order with only the first exact match taken.
                    if (myMxUdfList[list].Field == null)
                    {
                        // Setting null explicitly makes the slot reflect the library entry instead
                        // of whatever a new wire definition holds by default.
                        pUdfList[list].Field = null;
                    }
                    else if (myMxUdfList[list].Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        // Integer fields get Value, MaximumValue and MinimumValue, then the base
                        // properties shared by all kinds. Example: a library integer field with
                        // bounds 1 and 10 and Value 5 produces a wire MxInteger holding the same
                        // three numbers.
                        pUdfList[list].Field = (MxInteger)(new MxInteger());
                        ((MxInteger)pUdfList[list].Field).Value = ((Valraria.Data.MxInteger)myMxUdfList[list].Field).Value;
                        ((MxInteger)pUdfList[list].Field).MaximumValue = ((Valraria.Data.MxInteger)myMxUdfList[list].Field).MaximumValue;
                        ((MxInteger)pUdfList[list].Field).MinimumValue = ((Valraria.Data.MxInteger)myMxUdfList[list].Field).MinimumValue;
                        ((MxInteger)pUdfList[list].Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)myMxUdfList[list].Field).Key;
                        ((MxInteger)pUdfList[list].Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)myMxUdfList[list].Field).OptionListDefined;
                        ((MxInteger)pUdfList[list].Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)myMxUdfList[list].Field).OptionListExclusive;
                        ((MxInteger)pUdfList[list].Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)myMxUdfList[list].Field).Mandatory;
                        ((MxInteger)pUdfList[list].Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)myMxUdfList[list].Field).OptionListId;
                        ((MxInteger)pUdfList[list].Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)myMxUdfList[list].Field).ResourceId;
                        ((MxInteger)pUdfList[list].Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)myMxUdfList[list].Field).Modifiable;
                        ((MxInteger)pUdfList[list].Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)myMxUdfList[list].Field).FieldLabel;
                        ((MxInteger)pUdfList[list].Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)myMxUdfList[list].Field).FieldName;
                        ((MxInteger)pUdfList[list].Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)myMxUdfList[list].Field).Tag;
                    }
                    else if (myMxUdfList[list].Field.GetType() == typeof(Valraria.Data.MxString))
                    {
                        // String fields carry MustBeUserOrGroupKey, MustBeUserKey and the two
                        // character limits before Value. Unlike the forward pass, this Value copy
                        // is unconditional, so a null library value comes back as null.
                        pUdfList[list].Field = (MxString)(new MxString());
                        ((MxString)pUdfList[list].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)myMxUdfList[list].Field).MustBeUserOrGroupKey;
                        ((MxString)pUdfList[list].Field).MustBeUserKey = ((Valraria.Data.MxString)myMxUdfList[list].Field).MustBeUserKey;
                        ((MxString)pUdfList[list].Field).MaximumCharacters = ((Valraria.Data.MxString)myMxUdfList[list].Field).MaximumCharacters;
                        ((MxString)pUdfList[list].Field).MinimumCharacters = ((Valraria.Data.MxString)myMxUdfList[list].Field).MinimumCharacters;
                        ((MxString)pUdfList[list].Field).Value = ((Valraria.Data.MxString)myMxUdfList[list].Field).Value;
                        ((MxString)pUdfList[list].Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxString)myMxUdfList[list].Field).Key;
                        ((MxString)pUdfList[list].Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxString)myMxUdfList[list].Field).OptionListDefined;
                        ((MxString)pUdfList[list].Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxString)myMxUdfList[list].Field).OptionListExclusive;
                        ((MxString)pUdfList[list].Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxString)myMxUdfList[list].Field).Mandatory;
                        ((MxString)pUdfList[list].Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxString)myMxUdfList[list].Field).OptionListId;
                        ((MxString)pUdfList[list].Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxString)myMxUdfList[list].Field).ResourceId;
                        ((MxString)pUdfList[list].Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxString)myMxUdfList[list].Field).Modifiable;
                        ((MxString)pUdfList[list].Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxString)myMxUdfList[list].Field).FieldLabel;
                        ((MxString)pUdfList[list].Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxString)myMxUdfList[list].Field).FieldName;
                        ((MxString)pUdfList[list].Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxString)myMxUdfList[list].Field).Tag;
                    }
                    else if (myMxUdfList[list].Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        // Boolean fields have no kind-specific settings beyond Value, so only the
                        // shared base properties follow.
                        pUdfList[list].Field = (MxBoolean)(new MxBoolean());
                        ((MxBoolean)pUdfList[list].Field).Value = ((Valraria.Data.MxBoolean)myMxUdfList[list].Field).Value;
                        ((MxBoolean)pUdfList[list].Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)myMxUdfList[list].Field).Key;
                        ((MxBoolean)pUdfList[list].Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)myMxUdfList[list].Field).OptionListDefined;
                        ((MxBoolean)pUdfList[list].Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)myMxUdfList[list].Field).OptionListExclusive;
                        ((MxBoolean)pUdfList[list].Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)myMxUdfList[list].Field).Mandatory;
                        ((MxBoolean)pUdfList[list].Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)myMxUdfList[list].Field).OptionListId;
                        ((MxBoolean)pUdfList[list].Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)myMxUdfList[list].Field).ResourceId;
                        ((MxBoolean)pUdfList[list].Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)myMxUdfList[list].Field).Modifiable;
                        ((MxBoolean)pUdfList[list].Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)myMxUdfList[list].Field).FieldLabel;
                        ((MxBoolean)pUdfList[list].Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)myMxUdfList[list].Field).FieldName;
                        ((MxBoolean)pUdfList[list].Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)myMxUdfList[list].Field).Tag;
                    }
                    else if (myMxUdfList[list].Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        // Double fields bring back DecimalPlaces and their value range, the
                        // settings the forward pass ignored when it sent Value.
                        pUdfList[list].Field = (MxDouble)(new MxDouble());
                        ((MxDouble)pUdfList[list].Field).DecimalPlaces = ((Valraria.Data.MxDouble)myMxUdfList[list].Field).DecimalPlaces;
                        ((MxDouble)pUdfList[list].Field).MaximumValue = ((Valraria.Data.MxDouble)myMxUdfList[list].Field).MaximumValue;
                        ((MxDouble)pUdfList[list].Field).MinimumValue = ((Valraria.Data.MxDouble)myMxUdfList[list].Field).MinimumValue;
                        ((MxDouble)pUdfList[list].Field).Value = ((Valraria.Data.MxDouble)myMxUdfList[list].Field).Value;
                        ((MxDouble)pUdfList[list].Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)myMxUdfList[list].Field).Key;
                        ((MxDouble)pUdfList[list].Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)myMxUdfList[list].Field).OptionListDefined;
                        ((MxDouble)pUdfList[list].Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)myMxUdfList[list].Field).OptionListExclusive;
                        ((MxDouble)pUdfList[list].Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)myMxUdfList[list].Field).Mandatory;
                        ((MxDouble)pUdfList[list].Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)myMxUdfList[list].Field).OptionListId;
                        ((MxDouble)pUdfList[list].Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)myMxUdfList[list].Field).ResourceId;
                        ((MxDouble)pUdfList[list].Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)myMxUdfList[list].Field).Modifiable;
                        ((MxDouble)pUdfList[list].Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)myMxUdfList[list].Field).FieldLabel;
                        ((MxDouble)pUdfList[list].Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)myMxUdfList[list].Field).FieldName;
                        ((MxDouble)pUdfList[list].Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)myMxUdfList[list].Field).Tag;
                    }
                    else if (myMxUdfList[list].Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        // Date-time fields copy NullPossible and the three value parts from the
                        // instance. MxDateTimePattern, however, comes from the static library
                        // property, so every returned date-time field carries the same pattern
                        // whatever the instance holds.
                        pUdfList[list].Field = (MxDateTime)(new MxDateTime());
                        ((MxDateTime)pUdfList[list].Field).NullPossible = ((Valraria.Data.MxDateTime)myMxUdfList[list].Field).NullPossible;
                        ((MxDateTime)pUdfList[list].Field).TimeValue = ((Valraria.Data.MxDateTime)myMxUdfList[list].Field).TimeValue;
                        ((MxDateTime)pUdfList[list].Field).DateValue = ((Valraria.Data.MxDateTime)myMxUdfList[list].Field).DateValue;
                        ((MxDateTime)pUdfList[list].Field).Value = ((Valraria.Data.MxDateTime)myMxUdfList[list].Field).Value;
                        ((MxDateTime)pUdfList[list].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)pUdfList[list].Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)myMxUdfList[list].Field).Key;
                        ((MxDateTime)pUdfList[list].Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)myMxUdfList[list].Field).OptionListDefined;
                        ((MxDateTime)pUdfList[list].Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)myMxUdfList[list].Field).OptionListExclusive;
                        ((MxDateTime)pUdfList[list].Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)myMxUdfList[list].Field).Mandatory;
                        ((MxDateTime)pUdfList[list].Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)myMxUdfList[list].Field).OptionListId;
                        ((MxDateTime)pUdfList[list].Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)myMxUdfList[list].Field).ResourceId;
                        ((MxDateTime)pUdfList[list].Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)myMxUdfList[list].Field).Modifiable;
                        ((MxDateTime)pUdfList[list].Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)myMxUdfList[list].Field).FieldLabel;
                        ((MxDateTime)pUdfList[list].Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)myMxUdfList[list].Field).FieldName;
                        ((MxDateTime)pUdfList[list].Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)myMxUdfList[list].Field).Tag;
                    }
                    else if (myMxUdfList[list].Field.GetType() == typeof(Valraria.Data.MxLong))
                    {
                        // Long fields follow the integer case: range bounds, then Value, then the
                        // shared base properties.
                        pUdfList[list].Field = (MxLong)(new MxLong());
                        ((MxLong)pUdfList[list].Field).MaximumValue = ((Valraria.Data.MxLong)myMxUdfList[list].Field).MaximumValue;
                        ((MxLong)pUdfList[list].Field).MinimumValue = ((Valraria.Data.MxLong)myMxUdfList[list].Field).MinimumValue;
                        ((MxLong)pUdfList[list].Field).Value = ((Valraria.Data.MxLong)myMxUdfList[list].Field).Value;
                        ((MxLong)pUdfList[list].Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxLong)myMxUdfList[list].Field).Key;
                        ((MxLong)pUdfList[list].Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxLong)myMxUdfList[list].Field).OptionListDefined;
                        ((MxLong)pUdfList[list].Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxLong)myMxUdfList[list].Field).OptionListExclusive;
                        ((MxLong)pUdfList[list].Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxLong)myMxUdfList[list].Field).Mandatory;
                        ((MxLong)pUdfList[list].Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxLong)myMxUdfList[list].Field).OptionListId;
                        ((MxLong)pUdfList[list].Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxLong)myMxUdfList[list].Field).ResourceId;
                        ((MxLong)pUdfList[list].Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxLong)myMxUdfList[list].Field).Modifiable;
                        ((MxLong)pUdfList[list].Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxLong)myMxUdfList[list].Field).FieldLabel;
                        ((MxLong)pUdfList[list].Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxLong)myMxUdfList[list].Field).FieldName;
                        ((MxLong)pUdfList[list].Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxLong)myMxUdfList[list].Field).Tag;
                    }
                    else if (myMxUdfList[list].Field.GetType() == typeof(Valraria.Data.MxTable))
                    {
                        // Table fields are built by sizing the wire option array from the library
                        // table, filling each option, and only then copying the shared base
                        // properties.
                        pUdfList[list].Field = (MxTable)(new MxTable());
                        ((MxTable)pUdfList[list].Field).Items = new Option[((Valraria.Data.MxTable)myMxUdfList[list].Field).Items.Count];
                        // A new Option is created at each index before its values are assigned,
                        // for the same reason as in the definition options loop.
                        for (tableOptions = 0; tableOptions < ((Valraria.Data.MxTable)myMxUdfList[list].Field).Items.Count; tableOptions++)
                        {
                            ((MxTable)pUdfList[list].Field).Items[tableOptions] = new Option();
                            ((MxTable)pUdfList[list].Field).Items[tableOptions].Inactive = ((Valraria.Data.MxTable)myMxUdfList[list].Field).Items[tableOptions].Inactive;
                            ((MxTable)pUdfList[list].Field).Items[tableOptions].AlternateSortValue = ((Valraria.Data.MxTable)myMxUdfList[list].Field).Items[tableOptions].AlternateSortValue;
                            ((MxTable)pUdfList[list].Field).Items[tableOptions].FieldValue = ((Valraria.Data.MxTable)myMxUdfList[list].Field).Items[tableOptions].FieldValue;
                            ((MxTable)pUdfList[list].Field).Items[tableOptions].DisplayValue = ((Valraria.Data.MxTable)myMxUdfList[list].Field).Items[tableOptions].DisplayValue;
                            ((MxTable)pUdfList[list].Field).Items[tableOptions].InternalOptionListId = ((Valraria.Data.MxTable)myMxUdfList[list].Field).Items[tableOptions].InternalOptionListId;
                            ((MxTable)pUdfList[list].Field).Items[tableOptions].OptionListId = ((Valraria.Data.MxTable)myMxUdfList[list].Field).Items[tableOptions].OptionListId;
                            ((MxTable)pUdfList[list].Field).Items[tableOptions].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)myMxUdfList[list].Field).Items[tableOptions]).Key;
                        }
                        ((MxTable)pUdfList[list].Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxTable)myMxUdfList[list].Field).Key;
                        ((MxTable)pUdfList[list].Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxTable)myMxUdfList[list].Field).OptionListDefined;
                        ((MxTable)pUdfList[list].Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxTable)myMxUdfList[list].Field).OptionListExclusive;
                        ((MxTable)pUdfList[list].Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxTable)myMxUdfList[list].Field).Mandatory;
                        ((MxTable)pUdfList[list].Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxTable)myMxUdfList[list].Field).OptionListId;
                        ((MxTable)pUdfList[list].Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxTable)myMxUdfList[list].Field).ResourceId;
                        ((MxTable)pUdfList[list].Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxTable)myMxUdfList[list].Field).Modifiable;
                        ((MxTable)pUdfList[list].Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxTable)myMxUdfList[list].Field).FieldLabel;
                        ((MxTable)pUdfList[list].Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxTable)myMxUdfList[list].Field).FieldName;
                        ((MxTable)pUdfList[list].Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxTable)myMxUdfList[list].Field).Tag;
                    }
                    else
                    {
                        // For an unrecognised kind, no new wire field is created. The base
                        // properties are written into the Field that the newly constructed wire
                        // UdfDefinition already holds, so this path relies on that constructor
                        // supplying one. Only the shared MxField properties are copied; any
                        // kind-specific value is not.
                        pUdfList[list].Field.Key = myMxUdfList[list].Field.Key;
                        // The option-list flags and identifier are copied together, so the wire
                        // field reports the same option-list setup as the library field.
                        pUdfList[list].Field.OptionListDefined = myMxUdfList[list].Field.OptionListDefined;
                        pUdfList[list].Field.OptionListExclusive = myMxUdfList[list].Field.OptionListExclusive;
                        pUdfList[list].Field.Mandatory = myMxUdfList[list].Field.Mandatory;
                        pUdfList[list].Field.OptionListId = myMxUdfList[list].Field.OptionListId;
                        pUdfList[list].Field.ResourceId = myMxUdfList[list].Field.ResourceId;
                        // Field-level Modifiable comes back here; it is the same flag the forward
                        // pass tested, on the new library field, to decide whether to send the
                        // caller's value.
                        pUdfList[list].Field.Modifiable = myMxUdfList[list].Field.Modifiable;
                        // FieldLabel is copied from a load made with label population switched
                        // off.
                        pUdfList[list].Field.FieldLabel = myMxUdfList[list].Field.FieldLabel;
                        pUdfList[list].Field.FieldName = myMxUdfList[list].Field.FieldName;
                        pUdfList[list].Field.Tag = myMxUdfList[list].Field.Tag;
                    }
                }
            }
        }
        catch (MxException ex)
        {
            // This handler is reached only for MxException. The boolean result flips to false, and
            // a new ErrorMessage is built for the caller.
            retBool = false;
            errMsg = new ErrorMessage();
            // Detail and Message come straight from the exception's ErrorDetail and ErrorMessage;
            // no other exception data is passed along.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // Returns true after a complete load and write-back. It returns false only after an
        // MxException, in which case pUdfList may be unchanged or partly replaced, depending on
        // where the exception arose.
        return retBool;
    }
}
