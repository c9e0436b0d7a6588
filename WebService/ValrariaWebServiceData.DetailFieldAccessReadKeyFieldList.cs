/*
 * Exposes a SOAP web method that reads one key field list from the address-book library for a
 * given login string and returns it as an array of this service's own UdfDefinition,
 * KeyFieldDefinition, Option and Mx field types. Control runs from GetAddressBookMaster to a
 * DetailFieldAccess created for the login, then to ReadKeyFieldList, and then through a loop that
 * rebuilds each list entry property by property. Each entry is routed by its exact runtime type,
 * and its Field is routed again by its exact runtime type. Every recognised field kind gets a
 * matching new object. An MxException from the library becomes a false result plus an
 * ErrorMessage.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

/// <summary>
/// For AddressBookMaster.DetailFieldAccess.ReadKeyFieldList
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Copies the key field list named by sKeyFieldListKey into this service's own serializable
    /// types, so callers never receive Valraria.Data objects. It returns true with ReturnValue
    /// filled, or false with errMsg set when the library raises an MxException. Any other exception
    /// is not caught here and reaches the caller as a SOAP fault.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessReadKeyFieldList(string sLoginString, string sKeyFieldListKey, ref UdfDefinition[] ReturnValue, out ErrorMessage errMsg)
    {
        // bResult starts true and only the MxException handler clears it. Any run that gets
        // through the whole loop reports success, including one that read an empty list.
        bool bResult = true;
        // errMsg is an out parameter and must be assigned on every path. Null is what a successful
        // caller sees, and only the catch block replaces it with an object.
        errMsg = null;

        // The try covers both the library calls and the whole copy loop. An MxException raised by
        // a property getter partway through copying is handled the same way as one raised by
        // ReadKeyFieldList itself.
        try
        {
            // The AddressBookMaster comes from a helper elsewhere on this partial class. Here it
            // is used only to create the DetailFieldAccess on the next line.
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            // The login string is passed straight through to CreateDetailFieldAccess with no check
            // of its own here. How an empty or null login is treated is decided by the library,
            // and an MxException it raises comes back as false plus errMsg.
            DetailFieldAccess oDetailFieldAccess = oAddressBookMaster.CreateDetailFieldAccess(sLoginString);
            // PopulateFieldLabels is switched off on this access object before the read, so
            // ReadKeyFieldList runs with that setting. The FieldLabel values copied further down
            // are whatever the read produced under it.
            oDetailFieldAccess.PopulateFieldLabels = false;

            // The key is passed unchanged, and what happens for an unknown or empty key is up to
            // ReadKeyFieldList. The next line reads Count straight away, so it relies on the
            // returned list being non-null.
            UdfDefinitionList oKeyFieldList = oDetailFieldAccess.ReadKeyFieldList(sKeyFieldListKey);
            // ReturnValue is replaced here, discarding whatever array the caller passed in by ref.
            // It gets one slot per list entry, so an empty list yields a zero-length array and a
            // true result. The array is assigned before any entry is copied. An MxException thrown
            // during copying therefore leaves the caller holding this partly filled array
            // alongside false and errMsg. If the exception comes before this line, the caller's
            // own array is left untouched.
            ReturnValue = new UdfDefinition[oKeyFieldList.Count];
            // Positions are kept: result slot iLoop always corresponds to library entry iLoop.
            // Example: three entries, a null, a KeyFieldDefinition with an MxString field, and a
            // plain UdfDefinition with an MxTable field of two options. They give an array of
            // length 3: slot 0 null, slot 1 a KeyFieldDefinition holding a new MxString, slot 2 a
            // UdfDefinition whose MxTable has Items of length 2.
            for (int iLoop = 0; iLoop < oKeyFieldList.Count; iLoop++)
            {
                // The null test comes first so that the GetType calls in the later branches never
                // run on a null entry.
                if (oKeyFieldList[iLoop] == null)
                {
                    // Null entries are kept as null rather than skipped, which preserves the
                    // one-to-one index mapping with the source list.
                    ReturnValue[iLoop] = null;
                }
                else if (oKeyFieldList[iLoop].GetType() == typeof(Valraria.Data.KeyFieldDefinition))
                {
                    // The test above compares exact runtime types, so only an entry whose type is
                    // exactly Valraria.Data.KeyFieldDefinition reaches this branch. A subclass of
                    // it goes to the UdfDefinition branch below and loses KeyFieldSortValue. This
                    // branch copies KeyFieldSortValue plus the same properties the UdfDefinition
                    // branch copies, reading each through an as-cast of the source entry and
                    // writing through an as-cast of the new object.
                    ReturnValue[iLoop] = new KeyFieldDefinition();
                    (ReturnValue[iLoop] as KeyFieldDefinition).KeyFieldSortValue = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).KeyFieldSortValue;
                    (ReturnValue[iLoop] as KeyFieldDefinition).CodeId = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).CodeId;
                    (ReturnValue[iLoop] as KeyFieldDefinition).AnnuallyRecurringNoYear = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).AnnuallyRecurringNoYear;
                    (ReturnValue[iLoop] as KeyFieldDefinition).AnnuallyRecurringWithYear = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).AnnuallyRecurringWithYear;
                    (ReturnValue[iLoop] as KeyFieldDefinition).MaximumCharacters = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).MaximumCharacters;
                    (ReturnValue[iLoop] as KeyFieldDefinition).Encrypted = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Encrypted;
                    (ReturnValue[iLoop] as KeyFieldDefinition).AlternateSortValue = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).AlternateSortValue;
                    (ReturnValue[iLoop] as KeyFieldDefinition).UserClass = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).UserClass;
                    (ReturnValue[iLoop] as KeyFieldDefinition).UserInt = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).UserInt;
                    (ReturnValue[iLoop] as KeyFieldDefinition).Items = new Option[(oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Items.Count];
                    // A fresh Option is created for each source item and seven of its properties
                    // are copied, so the result shares no Option objects with the library. The
                    // array was sized from Items.Count just above, so a key field with no options
                    // gets an empty array. Items.Count is read on every pass, and the loop assumes
                    // Items itself is non-null.
                    for (int jLoop = 0; jLoop < (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Items.Count; jLoop++)
                    {
                        (ReturnValue[iLoop] as KeyFieldDefinition).Items[jLoop] = new Option();
                        (ReturnValue[iLoop] as KeyFieldDefinition).Items[jLoop].Inactive = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Items[jLoop].Inactive;
                        (ReturnValue[iLoop] as KeyFieldDefinition).Items[jLoop].AlternateSortValue = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Items[jLoop].AlternateSortValue;
                        (ReturnValue[iLoop] as KeyFieldDefinition).Items[jLoop].FieldValue = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Items[jLoop].FieldValue;
                        (ReturnValue[iLoop] as KeyFieldDefinition).Items[jLoop].DisplayValue = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Items[jLoop].DisplayValue;
                        (ReturnValue[iLoop] as KeyFieldDefinition).Items[jLoop].InternalOptionListId = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Items[jLoop].InternalOptionListId;
                        (ReturnValue[iLoop] as KeyFieldDefinition).Items[jLoop].OptionListId = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Items[jLoop].OptionListId;
                        (ReturnValue[iLoop] as KeyFieldDefinition).Items[jLoop].Key = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Items[jLoop].Key;
                    }
                    (ReturnValue[iLoop] as KeyFieldDefinition).TypeId = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).TypeId;
                    (ReturnValue[iLoop] as KeyFieldDefinition).DataType = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).DataType;
                    (ReturnValue[iLoop] as KeyFieldDefinition).Owner = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Owner;
                    (ReturnValue[iLoop] as KeyFieldDefinition).Key = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Key;
                    (ReturnValue[iLoop] as KeyFieldDefinition).Folder = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Folder;
                    (ReturnValue[iLoop] as KeyFieldDefinition).SingleSelect = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).SingleSelect;
                    (ReturnValue[iLoop] as KeyFieldDefinition).Inactive = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Inactive;
                    (ReturnValue[iLoop] as KeyFieldDefinition).InInactiveFolder = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).InInactiveFolder;
                    (ReturnValue[iLoop] as KeyFieldDefinition).Mandatory = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Mandatory;
                    (ReturnValue[iLoop] as KeyFieldDefinition).Modifiable = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Modifiable;
                    (ReturnValue[iLoop] as KeyFieldDefinition).FieldName = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).FieldName;
                    (ReturnValue[iLoop] as KeyFieldDefinition).Tag = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Tag;

                    // The Field copy here has the same shape as in the UdfDefinition branch. Null
                    // stays null. Each of six recognised Mx types gets a new object of the
                    // matching service type, with its type-specific values copied first and then
                    // the ten members every field shares. Any other type only has those ten
                    // members written onto the Field the new KeyFieldDefinition already holds.
                    if ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field == null)
                    {
                        (ReturnValue[iLoop] as KeyFieldDefinition).Field = null;
                    }
                    else if ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        (ReturnValue[iLoop] as KeyFieldDefinition).Field = new MxInteger();
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxInteger).Value = ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).Value;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxInteger).MaximumValue = ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).MaximumValue;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxInteger).MinimumValue = ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).MinimumValue;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxInteger).Key = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Key;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxInteger).OptionListDefined = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.OptionListDefined;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxInteger).OptionListExclusive = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.OptionListExclusive;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxInteger).Mandatory = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Mandatory;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxInteger).OptionListId = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.OptionListId;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxInteger).ResourceId = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.ResourceId;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxInteger).Modifiable = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Modifiable;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxInteger).FieldLabel = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.FieldLabel;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxInteger).FieldName = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.FieldName;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxInteger).Tag = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Tag;
                    }
                    else if ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxString))
                    {
                        (ReturnValue[iLoop] as KeyFieldDefinition).Field = new MxString();
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxString).MustBeUserOrGroupKey = ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).MustBeUserOrGroupKey;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxString).MustBeUserKey = ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).MustBeUserKey;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxString).MaximumCharacters = ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).MaximumCharacters;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxString).MinimumCharacters = ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).MinimumCharacters;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxString).Value = ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).Value;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxString).Key = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Key;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxString).OptionListDefined = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.OptionListDefined;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxString).OptionListExclusive = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.OptionListExclusive;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxString).Mandatory = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Mandatory;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxString).OptionListId = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.OptionListId;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxString).ResourceId = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.ResourceId;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxString).Modifiable = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Modifiable;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxString).FieldLabel = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.FieldLabel;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxString).FieldName = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.FieldName;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxString).Tag = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Tag;
                    }
                    else if ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        (ReturnValue[iLoop] as KeyFieldDefinition).Field = new MxBoolean();
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxBoolean).Value = ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).Value;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxBoolean).Key = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Key;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxBoolean).OptionListDefined = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.OptionListDefined;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxBoolean).OptionListExclusive = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.OptionListExclusive;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxBoolean).Mandatory = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Mandatory;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxBoolean).OptionListId = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.OptionListId;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxBoolean).ResourceId = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.ResourceId;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxBoolean).Modifiable = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Modifiable;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxBoolean).FieldLabel = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.FieldLabel;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxBoolean).FieldName = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.FieldName;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxBoolean).Tag = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Tag;
                    }
                    else if ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        (ReturnValue[iLoop] as KeyFieldDefinition).Field = new MxDouble();
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxDouble).DecimalPlaces = ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).DecimalPlaces;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxDouble).MaximumValue = ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).MaximumValue;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxDouble).MinimumValue = ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).MinimumValue;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxDouble).Value = ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).Value;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxDouble).Key = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Key;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxDouble).OptionListDefined = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.OptionListDefined;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxDouble).OptionListExclusive = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.OptionListExclusive;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxDouble).Mandatory = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Mandatory;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxDouble).OptionListId = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.OptionListId;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxDouble).ResourceId = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.ResourceId;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxDouble).Modifiable = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Modifiable;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxDouble).FieldLabel = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.FieldLabel;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxDouble).FieldName = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.FieldName;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxDouble).Tag = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Tag;
                    }
                    else if ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        (ReturnValue[iLoop] as KeyFieldDefinition).Field = new MxDateTime();
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxDateTime).NullPossible = ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).NullPossible;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxDateTime).TimeValue = ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).TimeValue;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxDateTime).DateValue = ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).DateValue;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxDateTime).Value = ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).Value;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxDateTime).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxDateTime).Key = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Key;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxDateTime).OptionListDefined = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.OptionListDefined;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxDateTime).OptionListExclusive = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.OptionListExclusive;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxDateTime).Mandatory = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Mandatory;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxDateTime).OptionListId = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.OptionListId;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxDateTime).ResourceId = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.ResourceId;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxDateTime).Modifiable = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Modifiable;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxDateTime).FieldLabel = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.FieldLabel;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxDateTime).FieldName = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.FieldName;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxDateTime).Tag = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Tag;
                    }
                    else if ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxLong))
                    {
                        (ReturnValue[iLoop] as KeyFieldDefinition).Field = new MxLong();
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxLong).MaximumValue = ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).MaximumValue;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxLong).MinimumValue = ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).MinimumValue;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxLong).Value = ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).Value;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxLong).Key = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Key;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxLong).OptionListDefined = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.OptionListDefined;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxLong).OptionListExclusive = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.OptionListExclusive;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxLong).Mandatory = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Mandatory;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxLong).OptionListId = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.OptionListId;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxLong).ResourceId = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.ResourceId;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxLong).Modifiable = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Modifiable;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxLong).FieldLabel = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.FieldLabel;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxLong).FieldName = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.FieldName;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxLong).Tag = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Tag;
                    }
                    else if ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxTable))
                    {
                        (ReturnValue[iLoop] as KeyFieldDefinition).Field = new MxTable();
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxTable).Items = new Option[((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items.Count];
                        // The MxTable options are copied the same way as the key field's own
                        // Items: a new array sized to the source count, then one new Option per
                        // entry with the same seven properties. A table with no options yields an
                        // empty Items array.
                        for (int jLoop = 0; jLoop < ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items.Count; jLoop++)
                        {
                            ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxTable).Items[jLoop] = new Option();
                            ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxTable).Items[jLoop].Inactive = ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[jLoop].Inactive;
                            ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxTable).Items[jLoop].AlternateSortValue = ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[jLoop].AlternateSortValue;
                            ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxTable).Items[jLoop].FieldValue = ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[jLoop].FieldValue;
                            ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxTable).Items[jLoop].DisplayValue = ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[jLoop].DisplayValue;
                            ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxTable).Items[jLoop].InternalOptionListId = ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[jLoop].InternalOptionListId;
                            ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxTable).Items[jLoop].OptionListId = ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[jLoop].OptionListId;
                            ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxTable).Items[jLoop].Key = ((oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[jLoop].Key;
                        }
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxTable).Key = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Key;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxTable).OptionListDefined = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.OptionListDefined;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxTable).OptionListExclusive = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.OptionListExclusive;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxTable).Mandatory = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Mandatory;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxTable).OptionListId = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.OptionListId;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxTable).ResourceId = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.ResourceId;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxTable).Modifiable = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Modifiable;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxTable).FieldLabel = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.FieldLabel;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxTable).FieldName = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.FieldName;
                        ((ReturnValue[iLoop] as KeyFieldDefinition).Field as MxTable).Tag = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Tag;
                    }
                    else
                    {
                        (ReturnValue[iLoop] as KeyFieldDefinition).Field.Key = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Key;
                        (ReturnValue[iLoop] as KeyFieldDefinition).Field.OptionListDefined = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.OptionListDefined;
                        (ReturnValue[iLoop] as KeyFieldDefinition).Field.OptionListExclusive = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.OptionListExclusive;
                        (ReturnValue[iLoop] as KeyFieldDefinition).Field.Mandatory = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Mandatory;
                        (ReturnValue[iLoop] as KeyFieldDefinition).Field.OptionListId = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.OptionListId;
                        (ReturnValue[iLoop] as KeyFieldDefinition).Field.ResourceId = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.ResourceId;
                        (ReturnValue[iLoop] as KeyFieldDefinition).Field.Modifiable = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Modifiable;
                        (ReturnValue[iLoop] as KeyFieldDefinition).Field.FieldLabel = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.FieldLabel;
                        (ReturnValue[iLoop] as KeyFieldDefinition).Field.FieldName = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.FieldName;
                        (ReturnValue[iLoop] as KeyFieldDefinition).Field.Tag = (oKeyFieldList[iLoop] as Valraria.Data.KeyFieldDefinition).Field.Tag;
                    }
                }
                else
                {
                    // Every entry that is neither null nor exactly a
                    // Valraria.Data.KeyFieldDefinition is rebuilt as a base UdfDefinition,
                    // whatever its real runtime type. Properties that exist only on a derived type
                    // are not carried across to the caller.
                    ReturnValue[iLoop] = new UdfDefinition();
                    // The scalar properties are copied one at a time onto the new object, in the
                    // same order as in the KeyFieldDefinition branch. None of these assignments
                    // reads another, so their order does not affect the result.
                    ReturnValue[iLoop].CodeId = oKeyFieldList[iLoop].CodeId;
                    // The two annual-recurrence flags are copied separately. The caller gets both
                    // exactly as the library set them, with no attempt here to reconcile them.
                    ReturnValue[iLoop].AnnuallyRecurringNoYear = oKeyFieldList[iLoop].AnnuallyRecurringNoYear;
                    ReturnValue[iLoop].AnnuallyRecurringWithYear = oKeyFieldList[iLoop].AnnuallyRecurringWithYear;
                    // This MaximumCharacters belongs to the definition. It is separate from the
                    // MaximumCharacters on an MxString Field, which the MxString branch copies
                    // later, and the two travel independently.
                    ReturnValue[iLoop].MaximumCharacters = oKeyFieldList[iLoop].MaximumCharacters;
                    // Encrypted is passed on as a plain flag; nothing in this method acts on it or
                    // changes any other value because of it.
                    ReturnValue[iLoop].Encrypted = oKeyFieldList[iLoop].Encrypted;
                    // This AlternateSortValue belongs to the definition. Each Option below carries
                    // its own AlternateSortValue, copied inside the Items loop.
                    ReturnValue[iLoop].AlternateSortValue = oKeyFieldList[iLoop].AlternateSortValue;
                    // UserClass and UserInt are copied as they stand; this method gives them no
                    // meaning and does not check them.
                    ReturnValue[iLoop].UserClass = oKeyFieldList[iLoop].UserClass;
                    ReturnValue[iLoop].UserInt = oKeyFieldList[iLoop].UserInt;
                    // Items must exist before the loop writes into it. Sizing it from the source
                    // count keeps the two collections the same length, so index jLoop maps
                    // straight across.
                    ReturnValue[iLoop].Items = new Option[oKeyFieldList[iLoop].Items.Count];
                    // Items.Count is read again on each pass, and the loop assumes the source
                    // Items collection is non-null.
                    for (int jLoop = 0; jLoop < oKeyFieldList[iLoop].Items.Count; jLoop++)
                    {
                        // Each slot gets its own new Option, so no slot is left null and no Option
                        // is shared between definitions or with the library.
                        ReturnValue[iLoop].Items[jLoop] = new Option();
                        // The Inactive flag is copied per option, so a caller can tell inactive
                        // options apart without another call.
                        ReturnValue[iLoop].Items[jLoop].Inactive = oKeyFieldList[iLoop].Items[jLoop].Inactive;
                        // Options keep their position from the source list. Any reordering by
                        // AlternateSortValue is left to the caller.
                        ReturnValue[iLoop].Items[jLoop].AlternateSortValue = oKeyFieldList[iLoop].Items[jLoop].AlternateSortValue;
                        // FieldValue and DisplayValue are copied separately; neither is derived
                        // from the other here.
                        ReturnValue[iLoop].Items[jLoop].FieldValue = oKeyFieldList[iLoop].Items[jLoop].FieldValue;
                        ReturnValue[iLoop].Items[jLoop].DisplayValue = oKeyFieldList[iLoop].Items[jLoop].DisplayValue;
                        // Both InternalOptionListId and OptionListId are copied, so an option
                        // keeps both list identifiers rather than only one.
                        ReturnValue[iLoop].Items[jLoop].InternalOptionListId = oKeyFieldList[iLoop].Items[jLoop].InternalOptionListId;
                        ReturnValue[iLoop].Items[jLoop].OptionListId = oKeyFieldList[iLoop].Items[jLoop].OptionListId;
                        // Key is the last of the seven option properties. A property added to the
                        // service's Option type reaches callers only if it is also copied in this
                        // loop and in the three other option-copy loops.
                        ReturnValue[iLoop].Items[jLoop].Key = oKeyFieldList[iLoop].Items[jLoop].Key;
                    }
                    // The assignments after the Items loop are again independent plain copies.
                    // None of them reads the Items array, so placing them after the loop changes
                    // nothing.
                    ReturnValue[iLoop].TypeId = oKeyFieldList[iLoop].TypeId;
                    // DataType is copied as a value, but it plays no part in choosing the Field
                    // branch below. That choice rests only on the runtime type of the source
                    // Field.
                    ReturnValue[iLoop].DataType = oKeyFieldList[iLoop].DataType;
                    // Owner is copied as returned, with no lookup or check against the login used
                    // for the read.
                    ReturnValue[iLoop].Owner = oKeyFieldList[iLoop].Owner;
                    // The definition's Key is distinct from its Field's Key and from each Option's
                    // Key. All three are copied separately.
                    ReturnValue[iLoop].Key = oKeyFieldList[iLoop].Key;
                    // Folder is copied as a value. InInactiveFolder, copied a few lines down, is
                    // taken from the library rather than worked out here from the folder.
                    ReturnValue[iLoop].Folder = oKeyFieldList[iLoop].Folder;
                    // SingleSelect is copied as a flag only. The Items array is always copied in
                    // full, whatever its value.
                    ReturnValue[iLoop].SingleSelect = oKeyFieldList[iLoop].SingleSelect;
                    // Inactive and InInactiveFolder are copied independently and neither is
                    // derived from the other here, so a caller has to look at both.
                    ReturnValue[iLoop].Inactive = oKeyFieldList[iLoop].Inactive;
                    ReturnValue[iLoop].InInactiveFolder = oKeyFieldList[iLoop].InInactiveFolder;
                    // Mandatory and Modifiable exist both on the definition and on its Field. Both
                    // levels are copied, so a caller sees them differ wherever the library sets
                    // them differently.
                    ReturnValue[iLoop].Mandatory = oKeyFieldList[iLoop].Mandatory;
                    ReturnValue[iLoop].Modifiable = oKeyFieldList[iLoop].Modifiable;
                    // FieldName on the definition is copied separately from FieldName on its
                    // Field; the two are not checked against each other.
                    ReturnValue[iLoop].FieldName = oKeyFieldList[iLoop].FieldName;
                    // Tag is the last definition-level value. Everything after this point deals
                    // only with the Field object.
                    ReturnValue[iLoop].Tag = oKeyFieldList[iLoop].Tag;

                    // The Field dispatch compares exact runtime types, as the entry dispatch does.
                    // A subclass of one of the six Mx types therefore falls through to the final
                    // else branch.
                    if (oKeyFieldList[iLoop].Field == null)
                    {
                        // A missing Field stays null, which also keeps the GetType calls in the
                        // following tests from running on null.
                        ReturnValue[iLoop].Field = null;
                    }
                    else if (oKeyFieldList[iLoop].Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        // The MxInteger, MxLong and MxDouble branches each copy Value together
                        // with MinimumValue and MaximumValue. The caller gets the allowed range
                        // beside the current value; this method does not compare Value against it.
                        ReturnValue[iLoop].Field = new MxInteger();
                        (ReturnValue[iLoop].Field as MxInteger).Value = (oKeyFieldList[iLoop].Field as Valraria.Data.MxInteger).Value;
                        (ReturnValue[iLoop].Field as MxInteger).MaximumValue = (oKeyFieldList[iLoop].Field as Valraria.Data.MxInteger).MaximumValue;
                        (ReturnValue[iLoop].Field as MxInteger).MinimumValue = (oKeyFieldList[iLoop].Field as Valraria.Data.MxInteger).MinimumValue;
                        (ReturnValue[iLoop].Field as MxInteger).Key = oKeyFieldList[iLoop].Field.Key;
                        (ReturnValue[iLoop].Field as MxInteger).OptionListDefined = oKeyFieldList[iLoop].Field.OptionListDefined;
                        (ReturnValue[iLoop].Field as MxInteger).OptionListExclusive = oKeyFieldList[iLoop].Field.OptionListExclusive;
                        (ReturnValue[iLoop].Field as MxInteger).Mandatory = oKeyFieldList[iLoop].Field.Mandatory;
                        (ReturnValue[iLoop].Field as MxInteger).OptionListId = oKeyFieldList[iLoop].Field.OptionListId;
                        (ReturnValue[iLoop].Field as MxInteger).ResourceId = oKeyFieldList[iLoop].Field.ResourceId;
                        (ReturnValue[iLoop].Field as MxInteger).Modifiable = oKeyFieldList[iLoop].Field.Modifiable;
                        (ReturnValue[iLoop].Field as MxInteger).FieldLabel = oKeyFieldList[iLoop].Field.FieldLabel;
                        (ReturnValue[iLoop].Field as MxInteger).FieldName = oKeyFieldList[iLoop].Field.FieldName;
                        (ReturnValue[iLoop].Field as MxInteger).Tag = oKeyFieldList[iLoop].Field.Tag;
                    }
                    else if (oKeyFieldList[iLoop].Field.GetType() == typeof(Valraria.Data.MxString))
                    {
                        // MxString copies its two key-restriction flags and its minimum and
                        // maximum character counts along with Value. The flags and limits are
                        // passed on unchanged, and nothing here checks Value against them.
                        ReturnValue[iLoop].Field = new MxString();
                        (ReturnValue[iLoop].Field as MxString).MustBeUserOrGroupKey = (oKeyFieldList[iLoop].Field as Valraria.Data.MxString).MustBeUserOrGroupKey;
                        (ReturnValue[iLoop].Field as MxString).MustBeUserKey = (oKeyFieldList[iLoop].Field as Valraria.Data.MxString).MustBeUserKey;
                        (ReturnValue[iLoop].Field as MxString).MaximumCharacters = (oKeyFieldList[iLoop].Field as Valraria.Data.MxString).MaximumCharacters;
                        (ReturnValue[iLoop].Field as MxString).MinimumCharacters = (oKeyFieldList[iLoop].Field as Valraria.Data.MxString).MinimumCharacters;
                        (ReturnValue[iLoop].Field as MxString).Value = (oKeyFieldList[iLoop].Field as Valraria.Data.MxString).Value;
                        (ReturnValue[iLoop].Field as MxString).Key = oKeyFieldList[iLoop].Field.Key;
                        (ReturnValue[iLoop].Field as MxString).OptionListDefined = oKeyFieldList[iLoop].Field.OptionListDefined;
                        (ReturnValue[iLoop].Field as MxString).OptionListExclusive = oKeyFieldList[iLoop].Field.OptionListExclusive;
                        (ReturnValue[iLoop].Field as MxString).Mandatory = oKeyFieldList[iLoop].Field.Mandatory;
                        (ReturnValue[iLoop].Field as MxString).OptionListId = oKeyFieldList[iLoop].Field.OptionListId;
                        (ReturnValue[iLoop].Field as MxString).ResourceId = oKeyFieldList[iLoop].Field.ResourceId;
                        (ReturnValue[iLoop].Field as MxString).Modifiable = oKeyFieldList[iLoop].Field.Modifiable;
                        (ReturnValue[iLoop].Field as MxString).FieldLabel = oKeyFieldList[iLoop].Field.FieldLabel;
                        (ReturnValue[iLoop].Field as MxString).FieldName = oKeyFieldList[iLoop].Field.FieldName;
                        (ReturnValue[iLoop].Field as MxString).Tag = oKeyFieldList[iLoop].Field.Tag;
                    }
                    else if (oKeyFieldList[iLoop].Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        // MxBoolean has only Value beyond the ten common members, so this is the
                        // shortest of the six typed branches.
                        ReturnValue[iLoop].Field = new MxBoolean();
                        (ReturnValue[iLoop].Field as MxBoolean).Value = (oKeyFieldList[iLoop].Field as Valraria.Data.MxBoolean).Value;
                        (ReturnValue[iLoop].Field as MxBoolean).Key = oKeyFieldList[iLoop].Field.Key;
                        (ReturnValue[iLoop].Field as MxBoolean).OptionListDefined = oKeyFieldList[iLoop].Field.OptionListDefined;
                        (ReturnValue[iLoop].Field as MxBoolean).OptionListExclusive = oKeyFieldList[iLoop].Field.OptionListExclusive;
                        (ReturnValue[iLoop].Field as MxBoolean).Mandatory = oKeyFieldList[iLoop].Field.Mandatory;
                        (ReturnValue[iLoop].Field as MxBoolean).OptionListId = oKeyFieldList[iLoop].Field.OptionListId;
                        (ReturnValue[iLoop].Field as MxBoolean).ResourceId = oKeyFieldList[iLoop].Field.ResourceId;
                        (ReturnValue[iLoop].Field as MxBoolean).Modifiable = oKeyFieldList[iLoop].Field.Modifiable;
                        (ReturnValue[iLoop].Field as MxBoolean).FieldLabel = oKeyFieldList[iLoop].Field.FieldLabel;
                        (ReturnValue[iLoop].Field as MxBoolean).FieldName = oKeyFieldList[iLoop].Field.FieldName;
                        (ReturnValue[iLoop].Field as MxBoolean).Tag = oKeyFieldList[iLoop].Field.Tag;
                    }
                    else if (oKeyFieldList[iLoop].Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        // MxDouble also carries DecimalPlaces. The double Value is copied as-is
                        // and is not rounded to that number of places here.
                        ReturnValue[iLoop].Field = new MxDouble();
                        (ReturnValue[iLoop].Field as MxDouble).DecimalPlaces = (oKeyFieldList[iLoop].Field as Valraria.Data.MxDouble).DecimalPlaces;
                        (ReturnValue[iLoop].Field as MxDouble).MaximumValue = (oKeyFieldList[iLoop].Field as Valraria.Data.MxDouble).MaximumValue;
                        (ReturnValue[iLoop].Field as MxDouble).MinimumValue = (oKeyFieldList[iLoop].Field as Valraria.Data.MxDouble).MinimumValue;
                        (ReturnValue[iLoop].Field as MxDouble).Value = (oKeyFieldList[iLoop].Field as Valraria.Data.MxDouble).Value;
                        (ReturnValue[iLoop].Field as MxDouble).Key = oKeyFieldList[iLoop].Field.Key;
                        (ReturnValue[iLoop].Field as MxDouble).OptionListDefined = oKeyFieldList[iLoop].Field.OptionListDefined;
                        (ReturnValue[iLoop].Field as MxDouble).OptionListExclusive = oKeyFieldList[iLoop].Field.OptionListExclusive;
                        (ReturnValue[iLoop].Field as MxDouble).Mandatory = oKeyFieldList[iLoop].Field.Mandatory;
                        (ReturnValue[iLoop].Field as MxDouble).OptionListId = oKeyFieldList[iLoop].Field.OptionListId;
                        (ReturnValue[iLoop].Field as MxDouble).ResourceId = oKeyFieldList[iLoop].Field.ResourceId;
                        (ReturnValue[iLoop].Field as MxDouble).Modifiable = oKeyFieldList[iLoop].Field.Modifiable;
                        (ReturnValue[iLoop].Field as MxDouble).FieldLabel = oKeyFieldList[iLoop].Field.FieldLabel;
                        (ReturnValue[iLoop].Field as MxDouble).FieldName = oKeyFieldList[iLoop].Field.FieldName;
                        (ReturnValue[iLoop].Field as MxDouble).Tag = oKeyFieldList[iLoop].Field.Tag;
                    }
                    else if (oKeyFieldList[iLoop].Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        // MxDateTime copies NullPossible, TimeValue, DateValue and Value from the
                        // source instance. MxDateTimePattern, though, comes from the static member
                        // of the library's MxDateTime type rather than from the source field.
                        // Every date-time field in the result therefore carries that one
                        // library-wide pattern.
                        ReturnValue[iLoop].Field = new MxDateTime();
                        (ReturnValue[iLoop].Field as MxDateTime).NullPossible = (oKeyFieldList[iLoop].Field as Valraria.Data.MxDateTime).NullPossible;
                        (ReturnValue[iLoop].Field as MxDateTime).TimeValue = (oKeyFieldList[iLoop].Field as Valraria.Data.MxDateTime).TimeValue;
                        (ReturnValue[iLoop].Field as MxDateTime).DateValue = (oKeyFieldList[iLoop].Field as Valraria.Data.MxDateTime).DateValue;
                        (ReturnValue[iLoop].Field as MxDateTime).Value = (oKeyFieldList[iLoop].Field as Valraria.Data.MxDateTime).Value;
                        (ReturnValue[iLoop].Field as MxDateTime).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        (ReturnValue[iLoop].Field as MxDateTime).Key = oKeyFieldList[iLoop].Field.Key;
                        (ReturnValue[iLoop].Field as MxDateTime).OptionListDefined = oKeyFieldList[iLoop].Field.OptionListDefined;
                        (ReturnValue[iLoop].Field as MxDateTime).OptionListExclusive = oKeyFieldList[iLoop].Field.OptionListExclusive;
                        (ReturnValue[iLoop].Field as MxDateTime).Mandatory = oKeyFieldList[iLoop].Field.Mandatory;
                        (ReturnValue[iLoop].Field as MxDateTime).OptionListId = oKeyFieldList[iLoop].Field.OptionListId;
                        (ReturnValue[iLoop].Field as MxDateTime).ResourceId = oKeyFieldList[iLoop].Field.ResourceId;
                        (ReturnValue[iLoop].Field as MxDateTime).Modifiable = oKeyFieldList[iLoop].Field.Modifiable;
                        (ReturnValue[iLoop].Field as MxDateTime).FieldLabel = oKeyFieldList[iLoop].Field.FieldLabel;
                        (ReturnValue[iLoop].Field as MxDateTime).FieldName = oKeyFieldList[iLoop].Field.FieldName;
                        (ReturnValue[iLoop].Field as MxDateTime).Tag = oKeyFieldList[iLoop].Field.Tag;
                    }
                    else if (oKeyFieldList[iLoop].Field.GetType() == typeof(Valraria.Data.MxLong))
                    {
                        // MxLong mirrors the MxInteger branch, copying Value with its minimum and
                        // maximum before the common members.
                        ReturnValue[iLoop].Field = new MxLong();
                        (ReturnValue[iLoop].Field as MxLong).MaximumValue = (oKeyFieldList[iLoop].Field as Valraria.Data.MxLong).MaximumValue;
                        (ReturnValue[iLoop].Field as MxLong).MinimumValue = (oKeyFieldList[iLoop].Field as Valraria.Data.MxLong).MinimumValue;
                        (ReturnValue[iLoop].Field as MxLong).Value = (oKeyFieldList[iLoop].Field as Valraria.Data.MxLong).Value;
                        (ReturnValue[iLoop].Field as MxLong).Key = oKeyFieldList[iLoop].Field.Key;
                        (ReturnValue[iLoop].Field as MxLong).OptionListDefined = oKeyFieldList[iLoop].Field.OptionListDefined;
                        (ReturnValue[iLoop].Field as MxLong).OptionListExclusive = oKeyFieldList[iLoop].Field.OptionListExclusive;
                        (ReturnValue[iLoop].Field as MxLong).Mandatory = oKeyFieldList[iLoop].Field.Mandatory;
                        (ReturnValue[iLoop].Field as MxLong).OptionListId = oKeyFieldList[iLoop].Field.OptionListId;
                        (ReturnValue[iLoop].Field as MxLong).ResourceId = oKeyFieldList[iLoop].Field.ResourceId;
                        (ReturnValue[iLoop].Field as MxLong).Modifiable = oKeyFieldList[iLoop].Field.Modifiable;
                        (ReturnValue[iLoop].Field as MxLong).FieldLabel = oKeyFieldList[iLoop].Field.FieldLabel;
                        (ReturnValue[iLoop].Field as MxLong).FieldName = oKeyFieldList[iLoop].Field.FieldName;
                        (ReturnValue[iLoop].Field as MxLong).Tag = oKeyFieldList[iLoop].Field.Tag;
                    }
                    else if (oKeyFieldList[iLoop].Field.GetType() == typeof(Valraria.Data.MxTable))
                    {
                        // MxTable is the only field kind with a nested collection. Its Items array
                        // is sized from the source count before the loop fills it.
                        ReturnValue[iLoop].Field = new MxTable();
                        (ReturnValue[iLoop].Field as MxTable).Items = new Option[(oKeyFieldList[iLoop].Field as Valraria.Data.MxTable).Items.Count];
                        // This uses the same per-option copy as the definition's Items loop: a new
                        // Option per entry, seven properties each, and the assumption that the
                        // source Items is non-null.
                        for (int jLoop = 0; jLoop < (oKeyFieldList[iLoop].Field as Valraria.Data.MxTable).Items.Count; jLoop++)
                        {
                            (ReturnValue[iLoop].Field as MxTable).Items[jLoop] = new Option();
                            (ReturnValue[iLoop].Field as MxTable).Items[jLoop].Inactive = (oKeyFieldList[iLoop].Field as Valraria.Data.MxTable).Items[jLoop].Inactive;
                            (ReturnValue[iLoop].Field as MxTable).Items[jLoop].AlternateSortValue = (oKeyFieldList[iLoop].Field as Valraria.Data.MxTable).Items[jLoop].AlternateSortValue;
                            (ReturnValue[iLoop].Field as MxTable).Items[jLoop].FieldValue = (oKeyFieldList[iLoop].Field as Valraria.Data.MxTable).Items[jLoop].FieldValue;
                            (ReturnValue[iLoop].Field as MxTable).Items[jLoop].DisplayValue = (oKeyFieldList[iLoop].Field as Valraria.Data.MxTable).Items[jLoop].DisplayValue;
                            (ReturnValue[iLoop].Field as MxTable).Items[jLoop].InternalOptionListId = (oKeyFieldList[iLoop].Field as Valraria.Data.MxTable).Items[jLoop].InternalOptionListId;
                            (ReturnValue[iLoop].Field as MxTable).Items[jLoop].OptionListId = (oKeyFieldList[iLoop].Field as Valraria.Data.MxTable).Items[jLoop].OptionListId;
                            (ReturnValue[iLoop].Field as MxTable).Items[jLoop].Key = (oKeyFieldList[iLoop].Field as Valraria.Data.MxTable).Items[jLoop].Key;
                        }
                        (ReturnValue[iLoop].Field as MxTable).Key = oKeyFieldList[iLoop].Field.Key;
                        (ReturnValue[iLoop].Field as MxTable).OptionListDefined = oKeyFieldList[iLoop].Field.OptionListDefined;
                        (ReturnValue[iLoop].Field as MxTable).OptionListExclusive = oKeyFieldList[iLoop].Field.OptionListExclusive;
                        (ReturnValue[iLoop].Field as MxTable).Mandatory = oKeyFieldList[iLoop].Field.Mandatory;
                        (ReturnValue[iLoop].Field as MxTable).OptionListId = oKeyFieldList[iLoop].Field.OptionListId;
                        (ReturnValue[iLoop].Field as MxTable).ResourceId = oKeyFieldList[iLoop].Field.ResourceId;
                        (ReturnValue[iLoop].Field as MxTable).Modifiable = oKeyFieldList[iLoop].Field.Modifiable;
                        (ReturnValue[iLoop].Field as MxTable).FieldLabel = oKeyFieldList[iLoop].Field.FieldLabel;
                        (ReturnValue[iLoop].Field as MxTable).FieldName = oKeyFieldList[iLoop].Field.FieldName;
                        (ReturnValue[iLoop].Field as MxTable).Tag = oKeyFieldList[iLoop].Field.Tag;
                    }
                    else
                    {
                        // For a Field of any type outside the six above, no new field object is
                        // created. The ten common members are written onto the Field the freshly
                        // constructed UdfDefinition already holds, so this branch depends on the
                        // UdfDefinition constructor having set Field to an object. Values specific
                        // to such a field type are not transferred.
                        ReturnValue[iLoop].Field.Key = oKeyFieldList[iLoop].Field.Key;
                        // OptionListDefined and OptionListExclusive are copied as separate flags;
                        // neither is inferred from the other or from OptionListId.
                        ReturnValue[iLoop].Field.OptionListDefined = oKeyFieldList[iLoop].Field.OptionListDefined;
                        ReturnValue[iLoop].Field.OptionListExclusive = oKeyFieldList[iLoop].Field.OptionListExclusive;
                        // Mandatory here is the field-level value, separate from the
                        // definition-level Mandatory copied earlier.
                        ReturnValue[iLoop].Field.Mandatory = oKeyFieldList[iLoop].Field.Mandatory;
                        // OptionListId and ResourceId are passed through unchanged. No option list
                        // or resource is looked up for them in this method.
                        ReturnValue[iLoop].Field.OptionListId = oKeyFieldList[iLoop].Field.OptionListId;
                        ReturnValue[iLoop].Field.ResourceId = oKeyFieldList[iLoop].Field.ResourceId;
                        // Modifiable here is the field-level value; the definition-level
                        // Modifiable was copied earlier and may differ.
                        ReturnValue[iLoop].Field.Modifiable = oKeyFieldList[iLoop].Field.Modifiable;
                        // FieldLabel is copied whatever it holds. With PopulateFieldLabels
                        // switched off before the read, the caller gets whatever label value that
                        // read left in place.
                        ReturnValue[iLoop].Field.FieldLabel = oKeyFieldList[iLoop].Field.FieldLabel;
                        ReturnValue[iLoop].Field.FieldName = oKeyFieldList[iLoop].Field.FieldName;
                        // Tag completes the ten members common to every field kind. The same ten
                        // assignments appear in all fourteen Field branches, seven per entry kind,
                        // so a new common member reaches callers only if it is added to each of
                        // them.
                        ReturnValue[iLoop].Field.Tag = oKeyFieldList[iLoop].Field.Tag;
                    }
                }
            }
        }
        catch (MxException oEx)
        {
            // Only MxException is handled here. Success or failure is reported through the
            // boolean, so a caller must check the return value before relying on ReturnValue.
            bResult = false;

            // An ErrorMessage is created only on failure, so errMsg is non-null exactly when false
            // is returned.
            errMsg = new ErrorMessage();
            // ErrorDetail and ErrorMessage are copied from the exception into the service's own
            // ErrorMessage type. The library exception object itself is never sent back to the
            // caller.
            errMsg.Detail = oEx.ErrorDetail;
            errMsg.Message = oEx.ErrorMessage;
        }

        // The result is true when the read and every copy completed, and false only after an
        // MxException was caught.
        return bResult;
    }
}
