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
        // Stays true unless an MxException is caught. The return value and errMsg together tell
        // the client whether the array holds fresh data.
        bool retBool = true;

        // An out parameter must be assigned on every path. It stays null on success, so clients
        // should test the return value, not errMsg.
        errMsg = null;

        try
        {
            // Gives access to the address book that all later Valraria calls go through.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            // The login string selects the user, and that user is whose default entry values are
            // loaded. A failed login is expected to come back as an MxException and be reported
            // through errMsg.
            UdfAccess myMaxUdfAccess = addressBookMaster.CreateUdfAccess(sLoginString);
            // Turn OFF  field labels
            myMaxUdfAccess.PopulateFieldLabels = false;

            // A separate library-side list is built because the loader works on Valraria.Data
            // types, not on the web service's own wire types of the same names.
            Valraria.Data.UdfDefinitionList myMxUdfList = new Valraria.Data.UdfDefinitionList();

            // Reused first as the index returned by Add, and later as the loop counter for the
            // copy back.
            int index;
            // Shared index for the option loops. Each loop starts it again at zero, so no value
            // carries over between loops.
            int tableOptions;

            // Produces one library entry per input element, in input order. A null array throws
            // before the try can report it through errMsg, because foreach over null throws a
            // NullReferenceException, which is not an MxException.
            foreach (UdfDefinition pUdfData in pUdfList)
            {
                // A fresh library definition is added, and its returned index is used for every
                // write to this entry below.
                index = myMxUdfList.Add(new Valraria.Data.UdfDefinition());

                // UserClass and UserInt go back and forth untouched. That lets the client tag each
                // request entry and match it in the result.
                myMxUdfList[index].UserClass = pUdfData.UserClass;
                myMxUdfList[index].UserInt = pUdfData.UserInt;
                myMxUdfList[index].TypeId = pUdfData.TypeId;
                myMxUdfList[index].Key = pUdfData.Key;
                for (tableOptions = 0; tableOptions < pUdfData.Items.Length; tableOptions++)
                {
                }

                // The flag properties are copied from the request so the loader sees the same
                // state the client sent.
                myMxUdfList[index].Inactive = pUdfData.Inactive;
                myMxUdfList[index].InInactiveFolder = pUdfData.InInactiveFolder;
                myMxUdfList[index].Mandatory = pUdfData.Mandatory;
                // Tag is copied both on the definition and on its field, so a client's marker
                // survives the round trip at both levels.
                myMxUdfList[index].Tag = pUdfData.Tag;

                // Values are copied only when the library reports that the new entry's field is
                // modifiable. Otherwise the library's own field values are kept as they are.
                if (myMxUdfList[index].Field.Modifiable)
                {
                    // The checks compare exact types and run in order. The first match decides
                    // which cast is used on the library field. A request field of an unlisted type
                    // falls through to the final else, where only Tag is copied.
                    if (pUdfData.Field.GetType() == typeof(MxInteger))
                    {
                        var val = (MxInteger)pUdfData.Field;
                        ((Valraria.Data.MxInteger)(myMxUdfList[index].Field)).Value = val.Value;
                        ((Valraria.Data.MxInteger)(myMxUdfList[index].Field)).Tag = (val.Tag);
                    }
                    else if (pUdfData.Field.GetType() == typeof(MxString))
                    {
                        var val = (MxString)pUdfData.Field;
                        // A null string is not written, so the library field keeps whatever value
                        // it already had, instead of having it replaced with null.
                        if ((val.Value != null))
                            ((Valraria.Data.MxString)(myMxUdfList[index].Field)).Value = val.Value;
                        ((Valraria.Data.MxString)(myMxUdfList[index].Field)).Tag = (val.Tag);
                    }
                    else if (pUdfData.Field.GetType() == typeof(MxBoolean))
                    {
                        var val = (MxBoolean)pUdfData.Field;
                        ((Valraria.Data.MxBoolean)(myMxUdfList[index].Field)).Value = val.Value;
                        ((Valraria.Data.MxBoolean)(myMxUdfList[index].Field)).Tag = (val.Tag);
                    }
                    else if (pUdfData.Field.GetType() == typeof(MxDouble))
                    {
                        var val = (MxDouble)pUdfData.Field;
                        ((Valraria.Data.MxDouble)(myMxUdfList[index].Field)).Value = val.Value;
                        ((Valraria.Data.MxDouble)(myMxUdfList[index].Field)).Tag = (val.Tag);
                    }
                    else if (pUdfData.Field.GetType() == typeof(MxDateTime))
                    {
                        var val = (MxDateTime)pUdfData.Field;
                        // Time, date and combined value are each written only when non-null. A
                        // client can send just one part and leave the others at the library's
                        // values. The combined Value is written last, so if it is present it is
                        // the final assignment.
                        if (val.TimeValue != null) ((Valraria.Data.MxDateTime)(myMxUdfList[index].Field)).TimeValue = val.TimeValue;
                        if (val.DateValue != null) ((Valraria.Data.MxDateTime)(myMxUdfList[index].Field)).DateValue = val.DateValue;
                        if (val.Value != null) ((Valraria.Data.MxDateTime)(myMxUdfList[index].Field)).Value = val.Value;
                        ((Valraria.Data.MxDateTime)(myMxUdfList[index].Field)).Tag = (val.Tag);
                    }
                    else if (pUdfData.Field.GetType() == typeof(MxLong))
                    {
                        var val = (MxLong)pUdfData.Field;
                        ((Valraria.Data.MxLong)(myMxUdfList[index].Field)).Value = val.Value;
                        ((Valraria.Data.MxLong)(myMxUdfList[index].Field)).Tag = (val.Tag);
                    }
                    else if (pUdfData.Field.GetType() == typeof(MxTable))
                    {
                        var val = (MxTable)pUdfData.Field;
                        for (tableOptions = 0; tableOptions < val.Items.Length; tableOptions++)
                        {
                        }
                        ((Valraria.Data.MxTable)(myMxUdfList[index].Field)).Tag = (val.Tag);
                    }
                    else
                    {
                        // For a field of an unlisted type, only Tag is carried over. No value
                        // reaches the loader.
                        myMxUdfList[index].Field.Tag = pUdfData.Field.Tag;
                    }
                }
            }
            // The list goes in by ref, so the call may fill the entries in place or hand back a
            // different list instance. Everything after this line reads myMxUdfList again and
            // never uses values cached before the call. This is the only database step. If it
            // throws an MxException, the caller's array is left exactly as it was sent, because
            // the copy back below has not started.
            myMaxUdfAccess.LoadCurrentUserDefaultOpportunityEntryValues(ref myMxUdfList);

            // Each slot of the caller's array is overwritten by position. Slot N of the result
            // comes from entry N of the library list, and that entry was added for the Nth input
            // element. The order of the input array must therefore match the order in which
            // entries were added above.
            for (index = 0; index < myMxUdfList.Count; index++)
            {
                if (myMxUdfList[index] == null)
                {
                    // A null library entry gives a null slot at the same position, so the indexes
                    // of later entries still line up with the request.
                    pUdfList[index] = null;
                }
                else if (myMxUdfList[index].GetType() == typeof(Valraria.Data.KeyFieldDefinition))
                {
                    // The check for KeyFieldDefinition comes before the general branch, and
                    // GetType() is an exact match. A library object of any other type, including a
                    // subclass of either definition type, ends up in the general UdfDefinition
                    // branch. Only the properties that branch copies reach the caller.
                    pUdfList[index] = new KeyFieldDefinition();
                    ((KeyFieldDefinition)pUdfList[index]).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).KeyFieldSortValue;
                    ((KeyFieldDefinition)pUdfList[index]).CodeId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).CodeId;
                    ((KeyFieldDefinition)pUdfList[index]).AnnuallyRecurringNoYear = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).AnnuallyRecurringNoYear;
                    ((KeyFieldDefinition)pUdfList[index]).AnnuallyRecurringWithYear = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).AnnuallyRecurringWithYear;
                    ((KeyFieldDefinition)pUdfList[index]).MaximumCharacters = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).MaximumCharacters;
                    ((KeyFieldDefinition)pUdfList[index]).Encrypted = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Encrypted;
                    ((KeyFieldDefinition)pUdfList[index]).AlternateSortValue = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).AlternateSortValue;
                    ((KeyFieldDefinition)pUdfList[index]).UserClass = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).UserClass;
                    ((KeyFieldDefinition)pUdfList[index]).UserInt = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).UserInt;
                    ((KeyFieldDefinition)pUdfList[index]).Items = new Option[((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Items.Count];
                    // Option items are copied one by one into a new array of the same length. With
                    // zero items, the result is an empty array, not null.
                    for (tableOptions = 0; tableOptions < ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Items.Count; tableOptions++)
                    {
                        ((KeyFieldDefinition)pUdfList[index]).Items[tableOptions] = new Option();
                        ((KeyFieldDefinition)pUdfList[index]).Items[tableOptions].Inactive = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Items[tableOptions].Inactive;
                        ((KeyFieldDefinition)pUdfList[index]).Items[tableOptions].AlternateSortValue = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Items[tableOptions].AlternateSortValue;
                        ((KeyFieldDefinition)pUdfList[index]).Items[tableOptions].FieldValue = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Items[tableOptions].FieldValue;
                        ((KeyFieldDefinition)pUdfList[index]).Items[tableOptions].DisplayValue = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Items[tableOptions].DisplayValue;
                        ((KeyFieldDefinition)pUdfList[index]).Items[tableOptions].InternalOptionListId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Items[tableOptions].InternalOptionListId;
                        ((KeyFieldDefinition)pUdfList[index]).Items[tableOptions].OptionListId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Items[tableOptions].OptionListId;
                        ((KeyFieldDefinition)pUdfList[index]).Items[tableOptions].Key = ((Valraria.Data.MxObject)myMxUdfList[index].Items[tableOptions]).Key;
                    }
                    ((KeyFieldDefinition)pUdfList[index]).TypeId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).TypeId;
                    ((KeyFieldDefinition)pUdfList[index]).DataType = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).DataType;
                    ((KeyFieldDefinition)pUdfList[index]).Owner = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Owner;
                    ((KeyFieldDefinition)pUdfList[index]).Key = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Key;
                    ((KeyFieldDefinition)pUdfList[index]).Folder = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Folder;
                    ((KeyFieldDefinition)pUdfList[index]).SingleSelect = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).SingleSelect;
                    ((KeyFieldDefinition)pUdfList[index]).Inactive = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Inactive;
                    ((KeyFieldDefinition)pUdfList[index]).InInactiveFolder = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).InInactiveFolder;
                    ((KeyFieldDefinition)pUdfList[index]).Mandatory = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Mandatory;
                    ((KeyFieldDefinition)pUdfList[index]).Modifiable = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Modifiable;
                    ((KeyFieldDefinition)pUdfList[index]).FieldName = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).FieldName;
                    ((KeyFieldDefinition)pUdfList[index]).Tag = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Tag;
                    // The field value object is rebuilt by exact runtime type. Integer, string,
                    // boolean, double, date/time, long and table each get a fresh wire-side object
                    // with its own extra properties. After that, the common MxField properties are
                    // copied the same way in every case.
                    if (((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field == null)
                    {
                        ((KeyFieldDefinition)pUdfList[index]).Field = null;
                    }
                    else if (((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        ((KeyFieldDefinition)pUdfList[index]).Field = (MxInteger)(new MxInteger());
                        ((MxInteger)((KeyFieldDefinition)pUdfList[index]).Field).Value = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Value;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[index]).Field).MaximumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).MaximumValue;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[index]).Field).MinimumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).MinimumValue;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[index]).Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Key;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[index]).Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).OptionListDefined;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[index]).Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).OptionListExclusive;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[index]).Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Mandatory;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[index]).Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).OptionListId;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[index]).Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).ResourceId;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[index]).Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Modifiable;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[index]).Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).FieldLabel;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[index]).Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).FieldName;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[index]).Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field.GetType() == typeof(Valraria.Data.MxString))
                    {
                        ((KeyFieldDefinition)pUdfList[index]).Field = (MxString)(new MxString());
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).MustBeUserOrGroupKey;
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).MustBeUserKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).MustBeUserKey;
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).MaximumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).MaximumCharacters;
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).MinimumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).MinimumCharacters;
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).Value = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Value;
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Key;
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).OptionListDefined;
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).OptionListExclusive;
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Mandatory;
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).OptionListId;
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).ResourceId;
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Modifiable;
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).FieldLabel;
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).FieldName;
                        ((MxString)((KeyFieldDefinition)pUdfList[index]).Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        ((KeyFieldDefinition)pUdfList[index]).Field = (MxBoolean)(new MxBoolean());
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[index]).Field).Value = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Value;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[index]).Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Key;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[index]).Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).OptionListDefined;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[index]).Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).OptionListExclusive;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[index]).Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Mandatory;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[index]).Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).OptionListId;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[index]).Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).ResourceId;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[index]).Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Modifiable;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[index]).Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).FieldLabel;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[index]).Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).FieldName;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[index]).Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        ((KeyFieldDefinition)pUdfList[index]).Field = (MxDouble)(new MxDouble());
                        ((MxDouble)((KeyFieldDefinition)pUdfList[index]).Field).DecimalPlaces = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).DecimalPlaces;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[index]).Field).MaximumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).MaximumValue;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[index]).Field).MinimumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).MinimumValue;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[index]).Field).Value = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Value;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[index]).Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Key;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[index]).Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).OptionListDefined;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[index]).Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).OptionListExclusive;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[index]).Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Mandatory;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[index]).Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).OptionListId;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[index]).Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).ResourceId;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[index]).Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Modifiable;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[index]).Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).FieldLabel;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[index]).Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).FieldName;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[index]).Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        ((KeyFieldDefinition)pUdfList[index]).Field = (MxDateTime)(new MxDateTime());
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).NullPossible = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).NullPossible;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).TimeValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).TimeValue;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).DateValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).DateValue;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).Value = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Value;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Key;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).OptionListDefined;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).OptionListExclusive;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Mandatory;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).OptionListId;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).ResourceId;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Modifiable;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).FieldLabel;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).FieldName;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[index]).Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field.GetType() == typeof(Valraria.Data.MxLong))
                    {
                        ((KeyFieldDefinition)pUdfList[index]).Field = (MxLong)(new MxLong());
                        ((MxLong)((KeyFieldDefinition)pUdfList[index]).Field).MaximumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).MaximumValue;
                        ((MxLong)((KeyFieldDefinition)pUdfList[index]).Field).MinimumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).MinimumValue;
                        ((MxLong)((KeyFieldDefinition)pUdfList[index]).Field).Value = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Value;
                        ((MxLong)((KeyFieldDefinition)pUdfList[index]).Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Key;
                        ((MxLong)((KeyFieldDefinition)pUdfList[index]).Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).OptionListDefined;
                        ((MxLong)((KeyFieldDefinition)pUdfList[index]).Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).OptionListExclusive;
                        ((MxLong)((KeyFieldDefinition)pUdfList[index]).Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Mandatory;
                        ((MxLong)((KeyFieldDefinition)pUdfList[index]).Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).OptionListId;
                        ((MxLong)((KeyFieldDefinition)pUdfList[index]).Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).ResourceId;
                        ((MxLong)((KeyFieldDefinition)pUdfList[index]).Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Modifiable;
                        ((MxLong)((KeyFieldDefinition)pUdfList[index]).Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).FieldLabel;
                        ((MxLong)((KeyFieldDefinition)pUdfList[index]).Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).FieldName;
                        ((MxLong)((KeyFieldDefinition)pUdfList[index]).Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field.GetType() == typeof(Valraria.Data.MxTable))
                    {
                        ((KeyFieldDefinition)pUdfList[index]).Field = (MxTable)(new MxTable());
                        ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).Items = new Option[((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Items.Count];
                        // Table options are copied into a new Option array sized to the library's
                        // item count. Each option gets its own key and both list ids, so a client
                        // can match a chosen option back to its list.
                        for (tableOptions = 0; tableOptions < ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Items.Count; tableOptions++)
                        {
                            ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).Items[tableOptions] = new Option();
                            ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).Items[tableOptions].Inactive = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Items[tableOptions].Inactive;
                            ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).Items[tableOptions].AlternateSortValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Items[tableOptions].AlternateSortValue;
                            ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).Items[tableOptions].FieldValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Items[tableOptions].FieldValue;
                            ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).Items[tableOptions].DisplayValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Items[tableOptions].DisplayValue;
                            ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).Items[tableOptions].InternalOptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Items[tableOptions].InternalOptionListId;
                            ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).Items[tableOptions].OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Items[tableOptions].OptionListId;
                            ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).Items[tableOptions].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Items[tableOptions]).Key;
                        }
                        ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Key;
                        ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).OptionListDefined;
                        ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).OptionListExclusive;
                        ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Mandatory;
                        ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).OptionListId;
                        ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).ResourceId;
                        ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Modifiable;
                        ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).FieldLabel;
                        ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).FieldName;
                        ((MxTable)((KeyFieldDefinition)pUdfList[index]).Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field).Tag;
                    }
                    else
                    {
                        ((KeyFieldDefinition)pUdfList[index]).Field.Key = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field.Key;
                        ((KeyFieldDefinition)pUdfList[index]).Field.OptionListDefined = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field.OptionListDefined;
                        ((KeyFieldDefinition)pUdfList[index]).Field.OptionListExclusive = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field.OptionListExclusive;
                        ((KeyFieldDefinition)pUdfList[index]).Field.Mandatory = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field.Mandatory;
                        ((KeyFieldDefinition)pUdfList[index]).Field.OptionListId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field.OptionListId;
                        ((KeyFieldDefinition)pUdfList[index]).Field.ResourceId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field.ResourceId;
                        ((KeyFieldDefinition)pUdfList[index]).Field.Modifiable = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field.Modifiable;
                        ((KeyFieldDefinition)pUdfList[index]).Field.FieldLabel = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field.FieldLabel;
                        ((KeyFieldDefinition)pUdfList[index]).Field.FieldName = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field.FieldName;
                        ((KeyFieldDefinition)pUdfList[index]).Field.Tag = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)myMxUdfList[index]).Field.Tag;
                    }
                }
                else
                {
                    // A new wire object replaces the caller's element. Any property the library
                    // does not return or that is not copied here is lost from the request element.
                    pUdfList[index] = new UdfDefinition();
                    pUdfList[index].CodeId = myMxUdfList[index].CodeId;
                    pUdfList[index].AnnuallyRecurringNoYear = myMxUdfList[index].AnnuallyRecurringNoYear;
                    pUdfList[index].AnnuallyRecurringWithYear = myMxUdfList[index].AnnuallyRecurringWithYear;
                    pUdfList[index].MaximumCharacters = myMxUdfList[index].MaximumCharacters;
                    pUdfList[index].Encrypted = myMxUdfList[index].Encrypted;
                    pUdfList[index].AlternateSortValue = myMxUdfList[index].AlternateSortValue;
                    pUdfList[index].UserClass = myMxUdfList[index].UserClass;
                    pUdfList[index].UserInt = myMxUdfList[index].UserInt;
                    pUdfList[index].Items = new Option[myMxUdfList[index].Items.Count];
                    // Definition-level option items are copied the same way as in the key-field
                    // branch. An empty item list gives an empty array.
                    for (tableOptions = 0; tableOptions < myMxUdfList[index].Items.Count; tableOptions++)
                    {
                        pUdfList[index].Items[tableOptions] = new Option();
                        pUdfList[index].Items[tableOptions].Inactive = myMxUdfList[index].Items[tableOptions].Inactive;
                        pUdfList[index].Items[tableOptions].AlternateSortValue = myMxUdfList[index].Items[tableOptions].AlternateSortValue;
                        pUdfList[index].Items[tableOptions].FieldValue = myMxUdfList[index].Items[tableOptions].FieldValue;
                        pUdfList[index].Items[tableOptions].DisplayValue = myMxUdfList[index].Items[tableOptions].DisplayValue;
                        pUdfList[index].Items[tableOptions].InternalOptionListId = myMxUdfList[index].Items[tableOptions].InternalOptionListId;
                        pUdfList[index].Items[tableOptions].OptionListId = myMxUdfList[index].Items[tableOptions].OptionListId;
                        pUdfList[index].Items[tableOptions].Key = ((Valraria.Data.MxObject)myMxUdfList[index].Items[tableOptions]).Key;
                    }
                    pUdfList[index].TypeId = myMxUdfList[index].TypeId;
                    pUdfList[index].DataType = myMxUdfList[index].DataType;
                    pUdfList[index].Owner = myMxUdfList[index].Owner;
                    pUdfList[index].Key = myMxUdfList[index].Key;
                    pUdfList[index].Folder = myMxUdfList[index].Folder;
                    pUdfList[index].SingleSelect = myMxUdfList[index].SingleSelect;
                    pUdfList[index].Inactive = myMxUdfList[index].Inactive;
                    pUdfList[index].InInactiveFolder = myMxUdfList[index].InInactiveFolder;
                    pUdfList[index].Mandatory = myMxUdfList[index].Mandatory;
                    pUdfList[index].Modifiable = myMxUdfList[index].Modifiable;
                    pUdfList[index].FieldName = myMxUdfList[index].FieldName;
                    pUdfList[index].Tag = myMxUdfList[index].Tag;
                    // Same dispatch on the exact field type as the key-field branch. A field that
                    // the library leaves null is returned as null, so callers must check Field
                    // before reading its value.
                    if (myMxUdfList[index].Field == null)
                    {
                        pUdfList[index].Field = null;
                    }
                    else if (myMxUdfList[index].Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        pUdfList[index].Field = (MxInteger)(new MxInteger());
                        ((MxInteger)pUdfList[index].Field).Value = ((Valraria.Data.MxInteger)myMxUdfList[index].Field).Value;
                        ((MxInteger)pUdfList[index].Field).MaximumValue = ((Valraria.Data.MxInteger)myMxUdfList[index].Field).MaximumValue;
                        ((MxInteger)pUdfList[index].Field).MinimumValue = ((Valraria.Data.MxInteger)myMxUdfList[index].Field).MinimumValue;
                        ((MxInteger)pUdfList[index].Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)myMxUdfList[index].Field).Key;
                        ((MxInteger)pUdfList[index].Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)myMxUdfList[index].Field).OptionListDefined;
                        ((MxInteger)pUdfList[index].Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)myMxUdfList[index].Field).OptionListExclusive;
                        ((MxInteger)pUdfList[index].Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)myMxUdfList[index].Field).Mandatory;
                        ((MxInteger)pUdfList[index].Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)myMxUdfList[index].Field).OptionListId;
                        ((MxInteger)pUdfList[index].Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)myMxUdfList[index].Field).ResourceId;
                        ((MxInteger)pUdfList[index].Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)myMxUdfList[index].Field).Modifiable;
                        ((MxInteger)pUdfList[index].Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)myMxUdfList[index].Field).FieldLabel;
                        ((MxInteger)pUdfList[index].Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)myMxUdfList[index].Field).FieldName;
                        ((MxInteger)pUdfList[index].Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)myMxUdfList[index].Field).Tag;
                    }
                    else if (myMxUdfList[index].Field.GetType() == typeof(Valraria.Data.MxString))
                    {
                        pUdfList[index].Field = (MxString)(new MxString());
                        ((MxString)pUdfList[index].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)myMxUdfList[index].Field).MustBeUserOrGroupKey;
                        ((MxString)pUdfList[index].Field).MustBeUserKey = ((Valraria.Data.MxString)myMxUdfList[index].Field).MustBeUserKey;
                        ((MxString)pUdfList[index].Field).MaximumCharacters = ((Valraria.Data.MxString)myMxUdfList[index].Field).MaximumCharacters;
                        ((MxString)pUdfList[index].Field).MinimumCharacters = ((Valraria.Data.MxString)myMxUdfList[index].Field).MinimumCharacters;
                        ((MxString)pUdfList[index].Field).Value = ((Valraria.Data.MxString)myMxUdfList[index].Field).Value;
                        ((MxString)pUdfList[index].Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxString)myMxUdfList[index].Field).Key;
                        ((MxString)pUdfList[index].Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxString)myMxUdfList[index].Field).OptionListDefined;
                        ((MxString)pUdfList[index].Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxString)myMxUdfList[index].Field).OptionListExclusive;
                        ((MxString)pUdfList[index].Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxString)myMxUdfList[index].Field).Mandatory;
                        ((MxString)pUdfList[index].Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxString)myMxUdfList[index].Field).OptionListId;
                        ((MxString)pUdfList[index].Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxString)myMxUdfList[index].Field).ResourceId;
                        ((MxString)pUdfList[index].Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxString)myMxUdfList[index].Field).Modifiable;
                        ((MxString)pUdfList[index].Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxString)myMxUdfList[index].Field).FieldLabel;
                        ((MxString)pUdfList[index].Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxString)myMxUdfList[index].Field).FieldName;
                        ((MxString)pUdfList[index].Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxString)myMxUdfList[index].Field).Tag;
                    }
                    else if (myMxUdfList[index].Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        pUdfList[index].Field = (MxBoolean)(new MxBoolean());
                        ((MxBoolean)pUdfList[index].Field).Value = ((Valraria.Data.MxBoolean)myMxUdfList[index].Field).Value;
                        ((MxBoolean)pUdfList[index].Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)myMxUdfList[index].Field).Key;
                        ((MxBoolean)pUdfList[index].Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)myMxUdfList[index].Field).OptionListDefined;
                        ((MxBoolean)pUdfList[index].Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)myMxUdfList[index].Field).OptionListExclusive;
                        ((MxBoolean)pUdfList[index].Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)myMxUdfList[index].Field).Mandatory;
                        ((MxBoolean)pUdfList[index].Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)myMxUdfList[index].Field).OptionListId;
                        ((MxBoolean)pUdfList[index].Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)myMxUdfList[index].Field).ResourceId;
                        ((MxBoolean)pUdfList[index].Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)myMxUdfList[index].Field).Modifiable;
                        ((MxBoolean)pUdfList[index].Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)myMxUdfList[index].Field).FieldLabel;
                        ((MxBoolean)pUdfList[index].Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)myMxUdfList[index].Field).FieldName;
                        ((MxBoolean)pUdfList[index].Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)myMxUdfList[index].Field).Tag;
                    }
                    else if (myMxUdfList[index].Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        pUdfList[index].Field = (MxDouble)(new MxDouble());
                        ((MxDouble)pUdfList[index].Field).DecimalPlaces = ((Valraria.Data.MxDouble)myMxUdfList[index].Field).DecimalPlaces;
                        ((MxDouble)pUdfList[index].Field).MaximumValue = ((Valraria.Data.MxDouble)myMxUdfList[index].Field).MaximumValue;
                        ((MxDouble)pUdfList[index].Field).MinimumValue = ((Valraria.Data.MxDouble)myMxUdfList[index].Field).MinimumValue;
                        ((MxDouble)pUdfList[index].Field).Value = ((Valraria.Data.MxDouble)myMxUdfList[index].Field).Value;
                        ((MxDouble)pUdfList[index].Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)myMxUdfList[index].Field).Key;
                        ((MxDouble)pUdfList[index].Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)myMxUdfList[index].Field).OptionListDefined;
                        ((MxDouble)pUdfList[index].Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)myMxUdfList[index].Field).OptionListExclusive;
                        ((MxDouble)pUdfList[index].Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)myMxUdfList[index].Field).Mandatory;
                        ((MxDouble)pUdfList[index].Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)myMxUdfList[index].Field).OptionListId;
                        ((MxDouble)pUdfList[index].Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)myMxUdfList[index].Field).ResourceId;
                        ((MxDouble)pUdfList[index].Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)myMxUdfList[index].Field).Modifiable;
                        ((MxDouble)pUdfList[index].Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)myMxUdfList[index].Field).FieldLabel;
                        ((MxDouble)pUdfList[index].Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)myMxUdfList[index].Field).FieldName;
                        ((MxDouble)pUdfList[index].Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)myMxUdfList[index].Field).Tag;
                    }
                    else if (myMxUdfList[index].Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        pUdfList[index].Field = (MxDateTime)(new MxDateTime());
                        ((MxDateTime)pUdfList[index].Field).NullPossible = ((Valraria.Data.MxDateTime)myMxUdfList[index].Field).NullPossible;
                        ((MxDateTime)pUdfList[index].Field).TimeValue = ((Valraria.Data.MxDateTime)myMxUdfList[index].Field).TimeValue;
                        ((MxDateTime)pUdfList[index].Field).DateValue = ((Valraria.Data.MxDateTime)myMxUdfList[index].Field).DateValue;
                        ((MxDateTime)pUdfList[index].Field).Value = ((Valraria.Data.MxDateTime)myMxUdfList[index].Field).Value;
                        ((MxDateTime)pUdfList[index].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)pUdfList[index].Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)myMxUdfList[index].Field).Key;
                        ((MxDateTime)pUdfList[index].Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)myMxUdfList[index].Field).OptionListDefined;
                        ((MxDateTime)pUdfList[index].Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)myMxUdfList[index].Field).OptionListExclusive;
                        ((MxDateTime)pUdfList[index].Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)myMxUdfList[index].Field).Mandatory;
                        ((MxDateTime)pUdfList[index].Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)myMxUdfList[index].Field).OptionListId;
                        ((MxDateTime)pUdfList[index].Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)myMxUdfList[index].Field).ResourceId;
                        ((MxDateTime)pUdfList[index].Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)myMxUdfList[index].Field).Modifiable;
                        ((MxDateTime)pUdfList[index].Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)myMxUdfList[index].Field).FieldLabel;
                        ((MxDateTime)pUdfList[index].Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)myMxUdfList[index].Field).FieldName;
                        ((MxDateTime)pUdfList[index].Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)myMxUdfList[index].Field).Tag;
                    }
                    else if (myMxUdfList[index].Field.GetType() == typeof(Valraria.Data.MxLong))
                    {
                        pUdfList[index].Field = (MxLong)(new MxLong());
                        ((MxLong)pUdfList[index].Field).MaximumValue = ((Valraria.Data.MxLong)myMxUdfList[index].Field).MaximumValue;
                        ((MxLong)pUdfList[index].Field).MinimumValue = ((Valraria.Data.MxLong)myMxUdfList[index].Field).MinimumValue;
                        ((MxLong)pUdfList[index].Field).Value = ((Valraria.Data.MxLong)myMxUdfList[index].Field).Value;
                        ((MxLong)pUdfList[index].Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxLong)myMxUdfList[index].Field).Key;
                        ((MxLong)pUdfList[index].Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxLong)myMxUdfList[index].Field).OptionListDefined;
                        ((MxLong)pUdfList[index].Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxLong)myMxUdfList[index].Field).OptionListExclusive;
                        ((MxLong)pUdfList[index].Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxLong)myMxUdfList[index].Field).Mandatory;
                        ((MxLong)pUdfList[index].Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxLong)myMxUdfList[index].Field).OptionListId;
                        ((MxLong)pUdfList[index].Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxLong)myMxUdfList[index].Field).ResourceId;
                        ((MxLong)pUdfList[index].Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxLong)myMxUdfList[index].Field).Modifiable;
                        ((MxLong)pUdfList[index].Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxLong)myMxUdfList[index].Field).FieldLabel;
                        ((MxLong)pUdfList[index].Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxLong)myMxUdfList[index].Field).FieldName;
                        ((MxLong)pUdfList[index].Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxLong)myMxUdfList[index].Field).Tag;
                    }
                    else if (myMxUdfList[index].Field.GetType() == typeof(Valraria.Data.MxTable))
                    {
                        pUdfList[index].Field = (MxTable)(new MxTable());
                        ((MxTable)pUdfList[index].Field).Items = new Option[((Valraria.Data.MxTable)myMxUdfList[index].Field).Items.Count];
                        // Same option copy as for key-field tables. The output array length always
                        // equals the library's item count.
                        for (tableOptions = 0; tableOptions < ((Valraria.Data.MxTable)myMxUdfList[index].Field).Items.Count; tableOptions++)
                        {
                            ((MxTable)pUdfList[index].Field).Items[tableOptions] = new Option();
                            ((MxTable)pUdfList[index].Field).Items[tableOptions].Inactive = ((Valraria.Data.MxTable)myMxUdfList[index].Field).Items[tableOptions].Inactive;
                            ((MxTable)pUdfList[index].Field).Items[tableOptions].AlternateSortValue = ((Valraria.Data.MxTable)myMxUdfList[index].Field).Items[tableOptions].AlternateSortValue;
                            ((MxTable)pUdfList[index].Field).Items[tableOptions].FieldValue = ((Valraria.Data.MxTable)myMxUdfList[index].Field).Items[tableOptions].FieldValue;
                            ((MxTable)pUdfList[index].Field).Items[tableOptions].DisplayValue = ((Valraria.Data.MxTable)myMxUdfList[index].Field).Items[tableOptions].DisplayValue;
                            ((MxTable)pUdfList[index].Field).Items[tableOptions].InternalOptionListId = ((Valraria.Data.MxTable)myMxUdfList[index].Field).Items[tableOptions].InternalOptionListId;
                            ((MxTable)pUdfList[index].Field).Items[tableOptions].OptionListId = ((Valraria.Data.MxTable)myMxUdfList[index].Field).Items[tableOptions].OptionListId;
                            ((MxTable)pUdfList[index].Field).Items[tableOptions].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)myMxUdfList[index].Field).Items[tableOptions]).Key;
                        }
                        ((MxTable)pUdfList[index].Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxTable)myMxUdfList[index].Field).Key;
                        ((MxTable)pUdfList[index].Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxTable)myMxUdfList[index].Field).OptionListDefined;
                        ((MxTable)pUdfList[index].Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxTable)myMxUdfList[index].Field).OptionListExclusive;
                        ((MxTable)pUdfList[index].Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxTable)myMxUdfList[index].Field).Mandatory;
                        ((MxTable)pUdfList[index].Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxTable)myMxUdfList[index].Field).OptionListId;
                        ((MxTable)pUdfList[index].Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxTable)myMxUdfList[index].Field).ResourceId;
                        ((MxTable)pUdfList[index].Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxTable)myMxUdfList[index].Field).Modifiable;
                        ((MxTable)pUdfList[index].Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxTable)myMxUdfList[index].Field).FieldLabel;
                        ((MxTable)pUdfList[index].Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxTable)myMxUdfList[index].Field).FieldName;
                        ((MxTable)pUdfList[index].Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxTable)myMxUdfList[index].Field).Tag;
                    }
                    else
                    {
                        pUdfList[index].Field.Key = myMxUdfList[index].Field.Key;
                        pUdfList[index].Field.OptionListDefined = myMxUdfList[index].Field.OptionListDefined;
                        pUdfList[index].Field.OptionListExclusive = myMxUdfList[index].Field.OptionListExclusive;
                        pUdfList[index].Field.Mandatory = myMxUdfList[index].Field.Mandatory;
                        pUdfList[index].Field.OptionListId = myMxUdfList[index].Field.OptionListId;
                        pUdfList[index].Field.ResourceId = myMxUdfList[index].Field.ResourceId;
                        pUdfList[index].Field.Modifiable = myMxUdfList[index].Field.Modifiable;
                        pUdfList[index].Field.FieldLabel = myMxUdfList[index].Field.FieldLabel;
                        pUdfList[index].Field.FieldName = myMxUdfList[index].Field.FieldName;
                        pUdfList[index].Field.Tag = myMxUdfList[index].Field.Tag;
                    }
                }
            }
        }
        catch (MxException ex)
        {
            // Only MxException is caught. Any other exception escapes the method and reaches the
            // client as a SOAP fault, not as an ErrorMessage. In that case the caller's array may
            // already be partly overwritten.
            retBool = false;
            // A new ErrorMessage is created only on the failure path. It carries both the
            // library's error detail and its error message.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // True means the array now holds the loaded definitions. False means errMsg explains the
        // failure, and the array content is the same as what was sent, or partly changed if the
        // failure came during the copy back.
        return retBool;
    }
}
