/*
 * Exposes a SOAP web method that reads user-defined field definitions from the data layer and
 * hands them back as the web service's own objects. A UdfAccess created from the login string does
 * the single read, and every entry of the resulting list is then rebuilt, property by property, as
 * a service UdfDefinition or KeyFieldDefinition. The rebuild includes the option items and the
 * typed Field. The Field is dispatched on the exact runtime type of the source field. A
 * Valraria.Data.MxException turns into a false result plus an ErrorMessage, while exceptions of
 * any other type are not caught here.
 */
using System.Web.Services;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Marked as a web method so callers can reach it over SOAP. sParentKey and sFieldKey go
    /// unchanged to ReadUdfDefinitionList, and sLoginString is used only to create the access
    /// object. ReturnValue is passed by ref. If the read fails before the result array is
    /// allocated, the caller's array is left as it was. Once the read succeeds, it is replaced by a
    /// new array. The bool result is false only when an MxException was caught, and errMsg is null
    /// whenever the result is true.
    /// </summary>
    [WebMethod]
    public bool UdfAccessReadUdfDefinitionList(string sLoginString, string sParentKey, string sFieldKey, ref UdfDefinition[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as true, and only the MxException handler sets it to false. A run that finishes
        // the copy loop therefore reports true, even if the list was empty.
        bool returnValue = true;
        // An out parameter must be assigned on every path before the method returns. This
        // assignment covers the success path, and the catch block replaces it with a filled
        // ErrorMessage.
        errMsg = null;

        // Only Valraria.Data.MxException is caught below. An exception of any other type, thrown
        // during the read or during the copying, leaves the method unhandled and reaches the web
        // service runtime, with returnValue and errMsg never reported.
        try
        {
            // The master object is used only as the factory for the access object on the next
            // line. The login string is applied when that access object is created, not when the
            // read is made.
            Valraria.Data.AddressBookMaster addressMaster = GetAddressBookMaster();
            // The access object is created with sLoginString and is the only place the login
            // string is used. Any MxException its creation throws is handled by the catch below,
            // before ReturnValue is touched.
            Valraria.Data.UdfAccess access = addressMaster.CreateUdfAccess(sLoginString);
            // Set before ReadUdfDefinitionList so the read runs with label population switched
            // off. The FieldLabel values copied into every field branch further down are whatever
            // this read left on each source field. Moving this line after the read would change
            // nothing for this call.
            access.PopulateFieldLabels = false;
            
            // Holds the data-layer definitions. It is read only through Count and the indexer. Its
            // entries may be null, exactly a Valraria.Data.KeyFieldDefinition, or some other
            // definition, and each of these three cases has its own branch in the loop.
            Valraria.Data.UdfDefinitionList List;

            // The only data-layer read in the method; everything after it is an in-memory copy
            // into service types. An MxException raised by this call leaves ReturnValue exactly as
            // the caller passed it, because the assignment to ReturnValue comes after this line.
            List = access.ReadUdfDefinitionList(sParentKey, sFieldKey);

            // Allocated at the list's full size before any element is copied, and assigned
            // straight to the ref parameter. Each index of the result is filled from the same
            // index of the list. An empty list yields a zero-length array rather than null. If
            // copying later raises an MxException, the caller gets this partly filled array
            // together with the false result.
            ReturnValue = new UdfDefinition[List.Count];
            // Example: a list of three entries, namely null, a KeyFieldDefinition with two items
            // and an MxString field, and a plain definition with an MxTable field of zero options.
            // It yields an array of length 3. Slot 0 holds null. Slot 1 holds a KeyFieldDefinition
            // with an Items array of length 2 and an MxString Field. Slot 2 holds a UdfDefinition
            // whose MxTable Field has an empty Items array.
            for (int index = 0; index < List.Count; index++)
            {
                // A null entry is kept as null at the same position instead of being skipped, so
                // positions stay aligned with the source list. The GetType calls in the other
                // branch would throw on a null entry.
                if (List[index] == null)
                    ReturnValue[index] = null;
                else
                {
                    // An exact type comparison, not an is test: only an object whose runtime type
                    // is exactly Valraria.Data.KeyFieldDefinition takes this branch. An object of
                    // a class derived from it goes to the plain UdfDefinition branch, where
                    // KeyFieldSortValue is not copied. The as casts to KeyFieldDefinition inside
                    // this branch cannot yield null, because this check has already fixed the
                    // source type.
                    if (List[index].GetType() == typeof(Valraria.Data.KeyFieldDefinition))
                    {
                        // Built as the service KeyFieldDefinition but stored in the
                        // UdfDefinition-typed array, so every following assignment reaches it
                        // through an as cast back to KeyFieldDefinition. KeyFieldSortValue is the
                        // only property this branch copies beyond those the plain branch copies.
                        // Everything else uses the same names, in the same order, as the plain
                        // branch, so a property added to one branch must be added to the other as
                        // well.
                        ReturnValue[index] = new KeyFieldDefinition();
                        (ReturnValue[index] as KeyFieldDefinition).KeyFieldSortValue = (List[index] as Valraria.Data.KeyFieldDefinition).KeyFieldSortValue;
                        (ReturnValue[index] as KeyFieldDefinition).CodeId = List[index].CodeId;
                        (ReturnValue[index] as KeyFieldDefinition).AnnuallyRecurringNoYear = List[index].AnnuallyRecurringNoYear;
                        (ReturnValue[index] as KeyFieldDefinition).AnnuallyRecurringWithYear = List[index].AnnuallyRecurringWithYear;
                        (ReturnValue[index] as KeyFieldDefinition).MaximumCharacters = List[index].MaximumCharacters;
                        (ReturnValue[index] as KeyFieldDefinition).Encrypted = List[index].Encrypted;
                        (ReturnValue[index] as KeyFieldDefinition).AlternateSortValue = List[index].AlternateSortValue;
                        (ReturnValue[index] as KeyFieldDefinition).UserClass = List[index].UserClass;
                        (ReturnValue[index] as KeyFieldDefinition).UserInt = List[index].UserInt;

                        (ReturnValue[index] as KeyFieldDefinition).Items = new Option[List[index].Items.Count];
                        // Rebuilds the option items one for one. The new array has the same length
                        // and order as the source Items, and each slot receives a new Option
                        // carrying seven copied values: Inactive, AlternateSortValue, FieldValue,
                        // DisplayValue, InternalOptionListId, OptionListId and Key. A definition
                        // with zero items ends up with an empty array, not null.
                        for (int index1 = 0; index1 < List[index].Items.Count; index1++)
                        {
                            (ReturnValue[index] as KeyFieldDefinition).Items[index1] = new Option();
                            (ReturnValue[index] as KeyFieldDefinition).Items[index1].Inactive = List[index].Items[index1].Inactive;
                            (ReturnValue[index] as KeyFieldDefinition).Items[index1].AlternateSortValue = List[index].Items[index1].AlternateSortValue;
                            (ReturnValue[index] as KeyFieldDefinition).Items[index1].FieldValue = List[index].Items[index1].FieldValue;
                            (ReturnValue[index] as KeyFieldDefinition).Items[index1].DisplayValue = List[index].Items[index1].DisplayValue;
                            (ReturnValue[index] as KeyFieldDefinition).Items[index1].InternalOptionListId = List[index].Items[index1].InternalOptionListId;
                            (ReturnValue[index] as KeyFieldDefinition).Items[index1].OptionListId = List[index].Items[index1].OptionListId;
                            (ReturnValue[index] as KeyFieldDefinition).Items[index1].Key = List[index].Items[index1].Key;
                        }

                        (ReturnValue[index] as KeyFieldDefinition).TypeId = List[index].TypeId;
                        (ReturnValue[index] as KeyFieldDefinition).DataType = List[index].DataType;
                        (ReturnValue[index] as KeyFieldDefinition).Owner = List[index].Owner;
                        (ReturnValue[index] as KeyFieldDefinition).Key = List[index].Key;
                        (ReturnValue[index] as KeyFieldDefinition).Folder = List[index].Folder;
                        (ReturnValue[index] as KeyFieldDefinition).SingleSelect = List[index].SingleSelect;
                        (ReturnValue[index] as KeyFieldDefinition).Inactive = List[index].Inactive;
                        (ReturnValue[index] as KeyFieldDefinition).InInactiveFolder = List[index].InInactiveFolder;
                        (ReturnValue[index] as KeyFieldDefinition).Mandatory = List[index].Mandatory;
                        (ReturnValue[index] as KeyFieldDefinition).Modifiable = List[index].Modifiable;
                        (ReturnValue[index] as KeyFieldDefinition).FieldName = List[index].FieldName;
                        (ReturnValue[index] as KeyFieldDefinition).Tag = List[index].Tag;

                        // The source field is read here through the KeyFieldDefinition cast, while
                        // the plain branch reads it through the base definition. After that, both
                        // follow the same seven-way type dispatch with the same property sets. A
                        // field-type change made in one branch has to be repeated in the other.
                        if ((List[index] as Valraria.Data.KeyFieldDefinition).Field == null)
                            (ReturnValue[index] as KeyFieldDefinition).Field = null;
                        else
                        {
                            // The dispatch order is integer, string, boolean, double, date-time,
                            // long, then table. Each test compares the exact runtime type, so a
                            // subclass of any of these field types matches none of them and ends
                            // up in the final branch. That branch creates no new field object and
                            // copies only the common properties.
                            if ((List[index] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxInteger))
                            {
                                (ReturnValue[index] as KeyFieldDefinition).Field = new MxInteger();
                                ((ReturnValue[index] as KeyFieldDefinition).Field as MxInteger).Value = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).Value;
                                ((ReturnValue[index] as KeyFieldDefinition).Field as MxInteger).MaximumValue = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).MaximumValue;
                                ((ReturnValue[index] as KeyFieldDefinition).Field as MxInteger).MinimumValue = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).MinimumValue;
                                ((ReturnValue[index] as KeyFieldDefinition).Field as MxInteger).Key = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).Key;
                                ((ReturnValue[index] as KeyFieldDefinition).Field as MxInteger).OptionListDefined = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).OptionListDefined;
                                ((ReturnValue[index] as KeyFieldDefinition).Field as MxInteger).OptionListExclusive = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).OptionListExclusive;
                                ((ReturnValue[index] as KeyFieldDefinition).Field as MxInteger).Mandatory = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).Mandatory;
                                ((ReturnValue[index] as KeyFieldDefinition).Field as MxInteger).OptionListId = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).OptionListId;
                                ((ReturnValue[index] as KeyFieldDefinition).Field as MxInteger).ResourceId = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).ResourceId;
                                ((ReturnValue[index] as KeyFieldDefinition).Field as MxInteger).Modifiable = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).Modifiable;
                                ((ReturnValue[index] as KeyFieldDefinition).Field as MxInteger).FieldLabel = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).FieldLabel;
                                ((ReturnValue[index] as KeyFieldDefinition).Field as MxInteger).FieldName = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).FieldName;
                                ((ReturnValue[index] as KeyFieldDefinition).Field as MxInteger).Tag = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).Tag;
                            }

                            else
                                if ((List[index] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxString))
                                {
                                    (ReturnValue[index] as KeyFieldDefinition).Field = new MxString();
                                    ((ReturnValue[index] as KeyFieldDefinition).Field as MxString).MustBeUserOrGroupKey = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).MustBeUserOrGroupKey;
                                    ((ReturnValue[index] as KeyFieldDefinition).Field as MxString).MustBeUserKey = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).MustBeUserKey;
                                    ((ReturnValue[index] as KeyFieldDefinition).Field as MxString).MaximumCharacters = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).MaximumCharacters;
                                    ((ReturnValue[index] as KeyFieldDefinition).Field as MxString).MinimumCharacters = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).MinimumCharacters;
                                    ((ReturnValue[index] as KeyFieldDefinition).Field as MxString).Value = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).Value;
                                    ((ReturnValue[index] as KeyFieldDefinition).Field as MxString).Key = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).Key;
                                    ((ReturnValue[index] as KeyFieldDefinition).Field as MxString).OptionListDefined = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).OptionListDefined;
                                    ((ReturnValue[index] as KeyFieldDefinition).Field as MxString).OptionListExclusive = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).OptionListExclusive;
                                    ((ReturnValue[index] as KeyFieldDefinition).Field as MxString).Mandatory = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).Mandatory;
                                    ((ReturnValue[index] as KeyFieldDefinition).Field as MxString).OptionListId = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).OptionListId;
                                    ((ReturnValue[index] as KeyFieldDefinition).Field as MxString).ResourceId = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).ResourceId;
                                    ((ReturnValue[index] as KeyFieldDefinition).Field as MxString).Modifiable = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).Modifiable;
                                    ((ReturnValue[index] as KeyFieldDefinition).Field as MxString).FieldLabel = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).FieldLabel;
                                    ((ReturnValue[index] as KeyFieldDefinition).Field as MxString).FieldName = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).FieldName;
                                    ((ReturnValue[index] as KeyFieldDefinition).Field as MxString).Tag = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).Tag;
                                }

                                else
                                    if ((List[index] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxBoolean))
                                    {
                                        (ReturnValue[index] as KeyFieldDefinition).Field = new MxBoolean();
                                        ((ReturnValue[index] as KeyFieldDefinition).Field as MxBoolean).Value = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).Value;
                                        ((ReturnValue[index] as KeyFieldDefinition).Field as MxBoolean).Key = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).Key;
                                        ((ReturnValue[index] as KeyFieldDefinition).Field as MxBoolean).OptionListDefined = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).OptionListDefined;
                                        ((ReturnValue[index] as KeyFieldDefinition).Field as MxBoolean).OptionListExclusive = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).OptionListExclusive;
                                        ((ReturnValue[index] as KeyFieldDefinition).Field as MxBoolean).Mandatory = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).Mandatory;
                                        ((ReturnValue[index] as KeyFieldDefinition).Field as MxBoolean).OptionListId = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).OptionListId;
                                        ((ReturnValue[index] as KeyFieldDefinition).Field as MxBoolean).ResourceId = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).ResourceId;
                                        ((ReturnValue[index] as KeyFieldDefinition).Field as MxBoolean).Modifiable = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).Modifiable;
                                        ((ReturnValue[index] as KeyFieldDefinition).Field as MxBoolean).FieldLabel = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).FieldLabel;
                                        ((ReturnValue[index] as KeyFieldDefinition).Field as MxBoolean).FieldName = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).FieldName;
                                        ((ReturnValue[index] as KeyFieldDefinition).Field as MxBoolean).Tag = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).Tag;
                                    }

                                    else
                                        if ((List[index] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxDouble))
                                        {
                                            (ReturnValue[index] as KeyFieldDefinition).Field = new MxDouble();
                                            ((ReturnValue[index] as KeyFieldDefinition).Field as MxDouble).DecimalPlaces = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).DecimalPlaces;
                                            ((ReturnValue[index] as KeyFieldDefinition).Field as MxDouble).MaximumValue = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).MaximumValue;
                                            ((ReturnValue[index] as KeyFieldDefinition).Field as MxDouble).MinimumValue = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).MinimumValue;
                                            ((ReturnValue[index] as KeyFieldDefinition).Field as MxDouble).Value = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).Value;
                                            ((ReturnValue[index] as KeyFieldDefinition).Field as MxDouble).Key = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).Key;
                                            ((ReturnValue[index] as KeyFieldDefinition).Field as MxDouble).OptionListDefined = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).OptionListDefined;
                                            ((ReturnValue[index] as KeyFieldDefinition).Field as MxDouble).OptionListExclusive = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).OptionListExclusive;
                                            ((ReturnValue[index] as KeyFieldDefinition).Field as MxDouble).Mandatory = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).Mandatory;
                                            ((ReturnValue[index] as KeyFieldDefinition).Field as MxDouble).OptionListId = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).OptionListId;
                                            ((ReturnValue[index] as KeyFieldDefinition).Field as MxDouble).ResourceId = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).ResourceId;
                                            ((ReturnValue[index] as KeyFieldDefinition).Field as MxDouble).Modifiable = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).Modifiable;
                                            ((ReturnValue[index] as KeyFieldDefinition).Field as MxDouble).FieldLabel = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).FieldLabel;
                                            ((ReturnValue[index] as KeyFieldDefinition).Field as MxDouble).FieldName = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).FieldName;
                                            ((ReturnValue[index] as KeyFieldDefinition).Field as MxDouble).Tag = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).Tag;
                                        }

                                        else
                                            if ((List[index] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxDateTime))
                                            {
                                                (ReturnValue[index] as KeyFieldDefinition).Field = new MxDateTime();
                                                ((ReturnValue[index] as KeyFieldDefinition).Field as MxDateTime).NullPossible = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).NullPossible;
                                                ((ReturnValue[index] as KeyFieldDefinition).Field as MxDateTime).TimeValue = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).TimeValue;
                                                ((ReturnValue[index] as KeyFieldDefinition).Field as MxDateTime).DateValue = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).DateValue;
                                                ((ReturnValue[index] as KeyFieldDefinition).Field as MxDateTime).Value = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).Value;
                                                ((ReturnValue[index] as KeyFieldDefinition).Field as MxDateTime).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                                                ((ReturnValue[index] as KeyFieldDefinition).Field as MxDateTime).Key = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).Key;
                                                ((ReturnValue[index] as KeyFieldDefinition).Field as MxDateTime).OptionListDefined = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).OptionListDefined;
                                                ((ReturnValue[index] as KeyFieldDefinition).Field as MxDateTime).OptionListExclusive = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).OptionListExclusive;
                                                ((ReturnValue[index] as KeyFieldDefinition).Field as MxDateTime).Mandatory = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).Mandatory;
                                                ((ReturnValue[index] as KeyFieldDefinition).Field as MxDateTime).OptionListId = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).OptionListId;
                                                ((ReturnValue[index] as KeyFieldDefinition).Field as MxDateTime).ResourceId = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).ResourceId;
                                                ((ReturnValue[index] as KeyFieldDefinition).Field as MxDateTime).Modifiable = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).Modifiable;
                                                ((ReturnValue[index] as KeyFieldDefinition).Field as MxDateTime).FieldLabel = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).FieldLabel;
                                                ((ReturnValue[index] as KeyFieldDefinition).Field as MxDateTime).FieldName = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).FieldName;
                                                ((ReturnValue[index] as KeyFieldDefinition).Field as MxDateTime).Tag = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).Tag;
                                            }

                                            else
                                                if ((List[index] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxLong))
                                                {
                                                    (ReturnValue[index] as KeyFieldDefinition).Field = new MxLong();
                                                    ((ReturnValue[index] as KeyFieldDefinition).Field as MxLong).MaximumValue = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).MaximumValue;
                                                    ((ReturnValue[index] as KeyFieldDefinition).Field as MxLong).MinimumValue = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).MinimumValue;
                                                    ((ReturnValue[index] as KeyFieldDefinition).Field as MxLong).Value = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).Value;
                                                    ((ReturnValue[index] as KeyFieldDefinition).Field as MxLong).Key = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).Key;
                                                    ((ReturnValue[index] as KeyFieldDefinition).Field as MxLong).OptionListDefined = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).OptionListDefined;
                                                    ((ReturnValue[index] as KeyFieldDefinition).Field as MxLong).OptionListExclusive = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).OptionListExclusive;
                                                    ((ReturnValue[index] as KeyFieldDefinition).Field as MxLong).Mandatory = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).Mandatory;
                                                    ((ReturnValue[index] as KeyFieldDefinition).Field as MxLong).OptionListId = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).OptionListId;
                                                    ((ReturnValue[index] as KeyFieldDefinition).Field as MxLong).ResourceId = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).ResourceId;
                                                    ((ReturnValue[index] as KeyFieldDefinition).Field as MxLong).Modifiable = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).Modifiable;
                                                    ((ReturnValue[index] as KeyFieldDefinition).Field as MxLong).FieldLabel = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).FieldLabel;
                                                    ((ReturnValue[index] as KeyFieldDefinition).Field as MxLong).FieldName = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).FieldName;
                                                    ((ReturnValue[index] as KeyFieldDefinition).Field as MxLong).Tag = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).Tag;
                                                }

                                                else
                                                    if ((List[index] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxTable))
                                                    {
                                                        (ReturnValue[index] as KeyFieldDefinition).Field = new MxTable();
                                                        ((ReturnValue[index] as KeyFieldDefinition).Field as MxTable).Items = new Option[((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items.Count];
                                                        // Table fields carry their own option list. It is
                                                        // copied with the same seven Option properties as
                                                        // the definition-level Items. The target array is
                                                        // sized from the source count before the loop, so
                                                        // each of its slots is filled by this loop. A table
                                                        // with zero options returns an empty array.
                                                        for (int index1 = 0; index1 < ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items.Count; index1++)
                                                        {
                                                            ((ReturnValue[index] as KeyFieldDefinition).Field as MxTable).Items[index1] = new Option();
                                                            ((ReturnValue[index] as KeyFieldDefinition).Field as MxTable).Items[index1].Inactive = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[index1].Inactive;
                                                            ((ReturnValue[index] as KeyFieldDefinition).Field as MxTable).Items[index1].AlternateSortValue = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[index1].AlternateSortValue;
                                                            ((ReturnValue[index] as KeyFieldDefinition).Field as MxTable).Items[index1].FieldValue = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[index1].FieldValue;
                                                            ((ReturnValue[index] as KeyFieldDefinition).Field as MxTable).Items[index1].DisplayValue = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[index1].DisplayValue;
                                                            ((ReturnValue[index] as KeyFieldDefinition).Field as MxTable).Items[index1].InternalOptionListId = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[index1].InternalOptionListId;
                                                            ((ReturnValue[index] as KeyFieldDefinition).Field as MxTable).Items[index1].OptionListId = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[index1].OptionListId;
                                                            ((ReturnValue[index] as KeyFieldDefinition).Field as MxTable).Items[index1].Key = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[index1].Key;
                                                        }

                                                        ((ReturnValue[index] as KeyFieldDefinition).Field as MxTable).Key = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Key;
                                                        ((ReturnValue[index] as KeyFieldDefinition).Field as MxTable).OptionListDefined = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).OptionListDefined;
                                                        ((ReturnValue[index] as KeyFieldDefinition).Field as MxTable).OptionListExclusive = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).OptionListExclusive;
                                                        ((ReturnValue[index] as KeyFieldDefinition).Field as MxTable).Mandatory = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Mandatory;
                                                        ((ReturnValue[index] as KeyFieldDefinition).Field as MxTable).OptionListId = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).OptionListId;
                                                        ((ReturnValue[index] as KeyFieldDefinition).Field as MxTable).ResourceId = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).ResourceId;
                                                        ((ReturnValue[index] as KeyFieldDefinition).Field as MxTable).Modifiable = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Modifiable;
                                                        ((ReturnValue[index] as KeyFieldDefinition).Field as MxTable).FieldLabel = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).FieldLabel;
                                                        ((ReturnValue[index] as KeyFieldDefinition).Field as MxTable).FieldName = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).FieldName;
                                                        ((ReturnValue[index] as KeyFieldDefinition).Field as MxTable).Tag = ((List[index] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Tag;
                                                    }

                                                    else
                                                    {
                                                        (ReturnValue[index] as KeyFieldDefinition).Field.Key = (List[index] as Valraria.Data.KeyFieldDefinition).Field.Key;
                                                        (ReturnValue[index] as KeyFieldDefinition).Field.OptionListDefined = (List[index] as Valraria.Data.KeyFieldDefinition).Field.OptionListDefined;
                                                        (ReturnValue[index] as KeyFieldDefinition).Field.OptionListExclusive = (List[index] as Valraria.Data.KeyFieldDefinition).Field.OptionListExclusive;
                                                        (ReturnValue[index] as KeyFieldDefinition).Field.Mandatory = (List[index] as Valraria.Data.KeyFieldDefinition).Field.Mandatory;
                                                        (ReturnValue[index] as KeyFieldDefinition).Field.OptionListId = (List[index] as Valraria.Data.KeyFieldDefinition).Field.OptionListId;
                                                        (ReturnValue[index] as KeyFieldDefinition).Field.ResourceId = (List[index] as Valraria.Data.KeyFieldDefinition).Field.ResourceId;
                                                        (ReturnValue[index] as KeyFieldDefinition).Field.Modifiable = (List[index] as Valraria.Data.KeyFieldDefinition).Field.Modifiable;
                                                        (ReturnValue[index] as KeyFieldDefinition).Field.FieldLabel = (List[index] as Valraria.Data.KeyFieldDefinition).Field.FieldLabel;
                                                        (ReturnValue[index] as KeyFieldDefinition).Field.FieldName = (List[index] as Valraria.Data.KeyFieldDefinition).Field.FieldName;
                                                        (ReturnValue[index] as KeyFieldDefinition).Field.Tag = (List[index] as Valraria.Data.KeyFieldDefinition).Field.Tag;
                                                    }
                        }
                    }

                    else
                    {
                        // Reached by every non-null definition whose runtime type is not exactly
                        // Valraria.Data.KeyFieldDefinition. Whatever its data-layer subtype, it is
                        // returned as a base service UdfDefinition, so properties that exist only
                        // on such a subtype are not carried to the caller.
                        ReturnValue[index] = new UdfDefinition();
                        // Scalar settings are copied first, in the same order as the
                        // KeyFieldDefinition branch after its KeyFieldSortValue, so the two lists
                        // can be compared line by line when a property is added.
                        ReturnValue[index].CodeId = List[index].CodeId;
                        // The two recurrence flags are copied independently. This method does not
                        // check or reconcile them if both are set on the source.
                        ReturnValue[index].AnnuallyRecurringNoYear = List[index].AnnuallyRecurringNoYear;
                        ReturnValue[index].AnnuallyRecurringWithYear = List[index].AnnuallyRecurringWithYear;
                        // This definition-level MaximumCharacters is separate from the
                        // MaximumCharacters on an MxString field, which is copied further down.
                        // Both are passed to the caller without being compared.
                        ReturnValue[index].MaximumCharacters = List[index].MaximumCharacters;
                        // Encrypted is passed through as a flag only. This method does no
                        // encryption or decryption of any value it copies.
                        ReturnValue[index].Encrypted = List[index].Encrypted;
                        // The definition carries its own AlternateSortValue, and each Option
                        // copied below carries another. The two are copied separately, and the
                        // result array is not reordered by either; it keeps the list's order.
                        ReturnValue[index].AlternateSortValue = List[index].AlternateSortValue;
                        // UserClass and UserInt are carried through unchanged. Nothing in this
                        // method reads or interprets them.
                        ReturnValue[index].UserClass = List[index].UserClass;
                        ReturnValue[index].UserInt = List[index].UserInt;

                        // Sized from the source Items count. With zero items the result is an
                        // empty Option array, so a caller can iterate Items on any non-null
                        // returned definition without a null check.
                        ReturnValue[index].Items = new Option[List[index].Items.Count];
                        for (int index1 = 0; index1 < List[index].Items.Count; index1++)
                        {
                            // A new Option is created for each slot before its properties are set.
                            // The service array therefore holds Option objects built here rather
                            // than data-layer option objects.
                            ReturnValue[index].Items[index1] = new Option();
                            // Inactive options are copied too, not filtered out. The caller
                            // receives every option of the definition along with its Inactive
                            // flag.
                            ReturnValue[index].Items[index1].Inactive = List[index].Items[index1].Inactive;
                            ReturnValue[index].Items[index1].AlternateSortValue = List[index].Items[index1].AlternateSortValue;
                            // FieldValue and DisplayValue are copied as two separate properties,
                            // and neither is derived from the other here.
                            ReturnValue[index].Items[index1].FieldValue = List[index].Items[index1].FieldValue;
                            ReturnValue[index].Items[index1].DisplayValue = List[index].Items[index1].DisplayValue;
                            // InternalOptionListId and OptionListId are both copied as read; this
                            // method does not map one onto the other.
                            ReturnValue[index].Items[index1].InternalOptionListId = List[index].Items[index1].InternalOptionListId;
                            ReturnValue[index].Items[index1].OptionListId = List[index].Items[index1].OptionListId;
                            // The option's own Key is copied last in each iteration, matching the
                            // order used in the table-field loop.
                            ReturnValue[index].Items[index1].Key = List[index].Items[index1].Key;
                        }

                        // The identifying and state properties follow the items copy, in the same
                        // order as the KeyFieldDefinition branch.
                        ReturnValue[index].TypeId = List[index].TypeId;
                        // DataType is copied as a value of its own and is never compared with the
                        // runtime type of Field. Only that runtime type decides which field branch
                        // below runs.
                        ReturnValue[index].DataType = List[index].DataType;
                        // Owner is passed through as read. This method applies no filtering by
                        // owner; any filtering would have happened in the read.
                        ReturnValue[index].Owner = List[index].Owner;
                        // The definition's Key is copied as read. The nested Field also carries
                        // its own Key, copied inside each field branch.
                        ReturnValue[index].Key = List[index].Key;
                        // Folder is copied together with the two inactive flags that follow. The
                        // method does not derive any of them from the others.
                        ReturnValue[index].Folder = List[index].Folder;
                        ReturnValue[index].SingleSelect = List[index].SingleSelect;
                        // Inactive and InInactiveFolder are copied separately and not combined. A
                        // definition read with Inactive false and InInactiveFolder true is
                        // returned with exactly those two values.
                        ReturnValue[index].Inactive = List[index].Inactive;
                        ReturnValue[index].InInactiveFolder = List[index].InInactiveFolder;
                        // The definition's Mandatory is separate from the Mandatory on its Field,
                        // which is copied again inside every field branch. The two are not
                        // compared or merged here.
                        ReturnValue[index].Mandatory = List[index].Mandatory;
                        // Modifiable, like Mandatory, exists both on the definition and on its
                        // Field, and each level is copied from its own source.
                        ReturnValue[index].Modifiable = List[index].Modifiable;
                        // The definition-level FieldName is copied here, and the Field's own
                        // FieldName is copied in the branch below. Both reach the caller as read.
                        ReturnValue[index].FieldName = List[index].FieldName;
                        // Tag is copied as the last scalar before the field, in the same position
                        // as in the KeyFieldDefinition branch.
                        ReturnValue[index].Tag = List[index].Tag;

                        // A definition without a field gets an explicit null Field. The else part
                        // relies on this check, because it calls GetType on the source field,
                        // which would throw on null.
                        if (List[index].Field == null)
                            ReturnValue[index].Field = null;
                        else
                        {
                            // Each test compares the exact runtime type of the source field, and
                            // the first match builds the corresponding service field type. The ten
                            // properties Key, OptionListDefined, OptionListExclusive, Mandatory,
                            // OptionListId, ResourceId, Modifiable, FieldLabel, FieldName and Tag
                            // are copied in every branch. Only the type-specific values differ
                            // between branches.
                            if (List[index].Field.GetType() == typeof(Valraria.Data.MxInteger))
                            {
                                // The integer field copies Value with MaximumValue and
                                // MinimumValue, then the ten common properties. Value is not
                                // checked against the limits here; a source Value outside its
                                // range is returned as it was read.
                                ReturnValue[index].Field = new MxInteger();
                                (ReturnValue[index].Field as MxInteger).Value = (List[index].Field as Valraria.Data.MxInteger).Value;
                                (ReturnValue[index].Field as MxInteger).MaximumValue = (List[index].Field as Valraria.Data.MxInteger).MaximumValue;
                                (ReturnValue[index].Field as MxInteger).MinimumValue = (List[index].Field as Valraria.Data.MxInteger).MinimumValue;
                                (ReturnValue[index].Field as MxInteger).Key = (List[index].Field as Valraria.Data.MxInteger).Key;
                                (ReturnValue[index].Field as MxInteger).OptionListDefined = (List[index].Field as Valraria.Data.MxInteger).OptionListDefined;
                                (ReturnValue[index].Field as MxInteger).OptionListExclusive = (List[index].Field as Valraria.Data.MxInteger).OptionListExclusive;
                                (ReturnValue[index].Field as MxInteger).Mandatory = (List[index].Field as Valraria.Data.MxInteger).Mandatory;
                                (ReturnValue[index].Field as MxInteger).OptionListId = (List[index].Field as Valraria.Data.MxInteger).OptionListId;
                                (ReturnValue[index].Field as MxInteger).ResourceId = (List[index].Field as Valraria.Data.MxInteger).ResourceId;
                                (ReturnValue[index].Field as MxInteger).Modifiable = (List[index].Field as Valraria.Data.MxInteger).Modifiable;
                                (ReturnValue[index].Field as MxInteger).FieldLabel = (List[index].Field as Valraria.Data.MxInteger).FieldLabel;
                                (ReturnValue[index].Field as MxInteger).FieldName = (List[index].Field as Valraria.Data.MxInteger).FieldName;
                                (ReturnValue[index].Field as MxInteger).Tag = (List[index].Field as Valraria.Data.MxInteger).Tag;
                            }

                            else
                                if (List[index].Field.GetType() == typeof(Valraria.Data.MxString))
                                {
                                    // The string field copies MustBeUserOrGroupKey, MustBeUserKey
                                    // and both character limits along with Value. No length check
                                    // against MinimumCharacters or MaximumCharacters is made
                                    // during the copy.
                                    ReturnValue[index].Field = new MxString();
                                    (ReturnValue[index].Field as MxString).MustBeUserOrGroupKey = (List[index].Field as Valraria.Data.MxString).MustBeUserOrGroupKey;
                                    (ReturnValue[index].Field as MxString).MustBeUserKey = (List[index].Field as Valraria.Data.MxString).MustBeUserKey;
                                    (ReturnValue[index].Field as MxString).MaximumCharacters = (List[index].Field as Valraria.Data.MxString).MaximumCharacters;
                                    (ReturnValue[index].Field as MxString).MinimumCharacters = (List[index].Field as Valraria.Data.MxString).MinimumCharacters;
                                    (ReturnValue[index].Field as MxString).Value = (List[index].Field as Valraria.Data.MxString).Value;
                                    (ReturnValue[index].Field as MxString).Key = (List[index].Field as Valraria.Data.MxString).Key;
                                    (ReturnValue[index].Field as MxString).OptionListDefined = (List[index].Field as Valraria.Data.MxString).OptionListDefined;
                                    (ReturnValue[index].Field as MxString).OptionListExclusive = (List[index].Field as Valraria.Data.MxString).OptionListExclusive;
                                    (ReturnValue[index].Field as MxString).Mandatory = (List[index].Field as Valraria.Data.MxString).Mandatory;
                                    (ReturnValue[index].Field as MxString).OptionListId = (List[index].Field as Valraria.Data.MxString).OptionListId;
                                    (ReturnValue[index].Field as MxString).ResourceId = (List[index].Field as Valraria.Data.MxString).ResourceId;
                                    (ReturnValue[index].Field as MxString).Modifiable = (List[index].Field as Valraria.Data.MxString).Modifiable;
                                    (ReturnValue[index].Field as MxString).FieldLabel = (List[index].Field as Valraria.Data.MxString).FieldLabel;
                                    (ReturnValue[index].Field as MxString).FieldName = (List[index].Field as Valraria.Data.MxString).FieldName;
                                    (ReturnValue[index].Field as MxString).Tag = (List[index].Field as Valraria.Data.MxString).Tag;
                                }

                                else
                                    if (List[index].Field.GetType() == typeof(Valraria.Data.MxBoolean))
                                    {
                                        // The boolean field has no range or length settings, so
                                        // Value is the only property it copies besides the ten
                                        // common ones.
                                        ReturnValue[index].Field = new MxBoolean();
                                        (ReturnValue[index].Field as MxBoolean).Value = (List[index].Field as Valraria.Data.MxBoolean).Value;
                                        (ReturnValue[index].Field as MxBoolean).Key = (List[index].Field as Valraria.Data.MxBoolean).Key;
                                        (ReturnValue[index].Field as MxBoolean).OptionListDefined = (List[index].Field as Valraria.Data.MxBoolean).OptionListDefined;
                                        (ReturnValue[index].Field as MxBoolean).OptionListExclusive = (List[index].Field as Valraria.Data.MxBoolean).OptionListExclusive;
                                        (ReturnValue[index].Field as MxBoolean).Mandatory = (List[index].Field as Valraria.Data.MxBoolean).Mandatory;
                                        (ReturnValue[index].Field as MxBoolean).OptionListId = (List[index].Field as Valraria.Data.MxBoolean).OptionListId;
                                        (ReturnValue[index].Field as MxBoolean).ResourceId = (List[index].Field as Valraria.Data.MxBoolean).ResourceId;
                                        (ReturnValue[index].Field as MxBoolean).Modifiable = (List[index].Field as Valraria.Data.MxBoolean).Modifiable;
                                        (ReturnValue[index].Field as MxBoolean).FieldLabel = (List[index].Field as Valraria.Data.MxBoolean).FieldLabel;
                                        (ReturnValue[index].Field as MxBoolean).FieldName = (List[index].Field as Valraria.Data.MxBoolean).FieldName;
                                        (ReturnValue[index].Field as MxBoolean).Tag = (List[index].Field as Valraria.Data.MxBoolean).Tag;
                                    }

                                    else
                                        if (List[index].Field.GetType() == typeof(Valraria.Data.MxDouble))
                                        {
                                            // The double field copies DecimalPlaces and its range
                                            // along with Value. This method applies no rounding to
                                            // DecimalPlaces and no range check; each value goes
                                            // across exactly as read.
                                            ReturnValue[index].Field = new MxDouble();
                                            (ReturnValue[index].Field as MxDouble).DecimalPlaces = (List[index].Field as Valraria.Data.MxDouble).DecimalPlaces;
                                            (ReturnValue[index].Field as MxDouble).MaximumValue = (List[index].Field as Valraria.Data.MxDouble).MaximumValue;
                                            (ReturnValue[index].Field as MxDouble).MinimumValue = (List[index].Field as Valraria.Data.MxDouble).MinimumValue;
                                            (ReturnValue[index].Field as MxDouble).Value = (List[index].Field as Valraria.Data.MxDouble).Value;
                                            (ReturnValue[index].Field as MxDouble).Key = (List[index].Field as Valraria.Data.MxDouble).Key;
                                            (ReturnValue[index].Field as MxDouble).OptionListDefined = (List[index].Field as Valraria.Data.MxDouble).OptionListDefined;
                                            (ReturnValue[index].Field as MxDouble).OptionListExclusive = (List[index].Field as Valraria.Data.MxDouble).OptionListExclusive;
                                            (ReturnValue[index].Field as MxDouble).Mandatory = (List[index].Field as Valraria.Data.MxDouble).Mandatory;
                                            (ReturnValue[index].Field as MxDouble).OptionListId = (List[index].Field as Valraria.Data.MxDouble).OptionListId;
                                            (ReturnValue[index].Field as MxDouble).ResourceId = (List[index].Field as Valraria.Data.MxDouble).ResourceId;
                                            (ReturnValue[index].Field as MxDouble).Modifiable = (List[index].Field as Valraria.Data.MxDouble).Modifiable;
                                            (ReturnValue[index].Field as MxDouble).FieldLabel = (List[index].Field as Valraria.Data.MxDouble).FieldLabel;
                                            (ReturnValue[index].Field as MxDouble).FieldName = (List[index].Field as Valraria.Data.MxDouble).FieldName;
                                            (ReturnValue[index].Field as MxDouble).Tag = (List[index].Field as Valraria.Data.MxDouble).Tag;
                                        }

                                        else
                                            if (List[index].Field.GetType() == typeof(Valraria.Data.MxDateTime))
                                            {
                                                // NullPossible, TimeValue, DateValue and Value come
                                                // from the source instance. MxDateTimePattern is
                                                // taken from a static member of the data-layer
                                                // MxDateTime type rather than from the source field,
                                                // so every returned date-time field in the array
                                                // carries the same pattern.
                                                ReturnValue[index].Field = new MxDateTime();
                                                (ReturnValue[index].Field as MxDateTime).NullPossible = (List[index].Field as Valraria.Data.MxDateTime).NullPossible;
                                                (ReturnValue[index].Field as MxDateTime).TimeValue = (List[index].Field as Valraria.Data.MxDateTime).TimeValue;
                                                (ReturnValue[index].Field as MxDateTime).DateValue = (List[index].Field as Valraria.Data.MxDateTime).DateValue;
                                                (ReturnValue[index].Field as MxDateTime).Value = (List[index].Field as Valraria.Data.MxDateTime).Value;
                                                (ReturnValue[index].Field as MxDateTime).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                                                (ReturnValue[index].Field as MxDateTime).Key = (List[index].Field as Valraria.Data.MxDateTime).Key;
                                                (ReturnValue[index].Field as MxDateTime).OptionListDefined = (List[index].Field as Valraria.Data.MxDateTime).OptionListDefined;
                                                (ReturnValue[index].Field as MxDateTime).OptionListExclusive = (List[index].Field as Valraria.Data.MxDateTime).OptionListExclusive;
                                                (ReturnValue[index].Field as MxDateTime).Mandatory = (List[index].Field as Valraria.Data.MxDateTime).Mandatory;
                                                (ReturnValue[index].Field as MxDateTime).OptionListId = (List[index].Field as Valraria.Data.MxDateTime).OptionListId;
                                                (ReturnValue[index].Field as MxDateTime).ResourceId = (List[index].Field as Valraria.Data.MxDateTime).ResourceId;
                                                (ReturnValue[index].Field as MxDateTime).Modifiable = (List[index].Field as Valraria.Data.MxDateTime).Modifiable;
                                                (ReturnValue[index].Field as MxDateTime).FieldLabel = (List[index].Field as Valraria.Data.MxDateTime).FieldLabel;
                                                (ReturnValue[index].Field as MxDateTime).FieldName = (List[index].Field as Valraria.Data.MxDateTime).FieldName;
                                                (ReturnValue[index].Field as MxDateTime).Tag = (List[index].Field as Valraria.Data.MxDateTime).Tag;
                                            }

                                            else
                                                if (List[index].Field.GetType() == typeof(Valraria.Data.MxLong))
                                                {
                                                    // The long field has the same shape as the integer
                                                    // branch: Value with MaximumValue and MinimumValue,
                                                    // followed by the ten common properties, with no
                                                    // range check during the copy.
                                                    ReturnValue[index].Field = new MxLong();
                                                    (ReturnValue[index].Field as MxLong).MaximumValue = (List[index].Field as Valraria.Data.MxLong).MaximumValue;
                                                    (ReturnValue[index].Field as MxLong).MinimumValue = (List[index].Field as Valraria.Data.MxLong).MinimumValue;
                                                    (ReturnValue[index].Field as MxLong).Value = (List[index].Field as Valraria.Data.MxLong).Value;
                                                    (ReturnValue[index].Field as MxLong).Key = (List[index].Field as Valraria.Data.MxLong).Key;
                                                    (ReturnValue[index].Field as MxLong).OptionListDefined = (List[index].Field as Valraria.Data.MxLong).OptionListDefined;
                                                    (ReturnValue[index].Field as MxLong).OptionListExclusive = (List[index].Field as Valraria.Data.MxLong).OptionListExclusive;
                                                    (ReturnValue[index].Field as MxLong).Mandatory = (List[index].Field as Valraria.Data.MxLong).Mandatory;
                                                    (ReturnValue[index].Field as MxLong).OptionListId = (List[index].Field as Valraria.Data.MxLong).OptionListId;
                                                    (ReturnValue[index].Field as MxLong).ResourceId = (List[index].Field as Valraria.Data.MxLong).ResourceId;
                                                    (ReturnValue[index].Field as MxLong).Modifiable = (List[index].Field as Valraria.Data.MxLong).Modifiable;
                                                    (ReturnValue[index].Field as MxLong).FieldLabel = (List[index].Field as Valraria.Data.MxLong).FieldLabel;
                                                    (ReturnValue[index].Field as MxLong).FieldName = (List[index].Field as Valraria.Data.MxLong).FieldName;
                                                    (ReturnValue[index].Field as MxLong).Tag = (List[index].Field as Valraria.Data.MxLong).Tag;
                                                }

                                                else
                                                    if (List[index].Field.GetType() == typeof(Valraria.Data.MxTable))
                                                    {
                                                        // The table branch is the only field type with
                                                        // nested options. Its Items array is built before
                                                        // the common properties are copied, and the order of
                                                        // these two steps has no effect on the result.
                                                        ReturnValue[index].Field = new MxTable();
                                                        (ReturnValue[index].Field as MxTable).Items = new Option[(List[index].Field as Valraria.Data.MxTable).Items.Count];
                                                        // Loops over the source table's Items count. Each
                                                        // slot receives a new Option with the same seven
                                                        // properties used for definition-level items, so
                                                        // both kinds of option list come back in one shape.
                                                        for (int index1 = 0; index1 < (List[index].Field as Valraria.Data.MxTable).Items.Count; index1++)
                                                        {
                                                            (ReturnValue[index].Field as MxTable).Items[index1] = new Option();
                                                            (ReturnValue[index].Field as MxTable).Items[index1].Inactive = (List[index].Field as Valraria.Data.MxTable).Items[index1].Inactive;
                                                            (ReturnValue[index].Field as MxTable).Items[index1].AlternateSortValue = (List[index].Field as Valraria.Data.MxTable).Items[index1].AlternateSortValue;
                                                            (ReturnValue[index].Field as MxTable).Items[index1].FieldValue = (List[index].Field as Valraria.Data.MxTable).Items[index1].FieldValue;
                                                            (ReturnValue[index].Field as MxTable).Items[index1].DisplayValue = (List[index].Field as Valraria.Data.MxTable).Items[index1].DisplayValue;
                                                            (ReturnValue[index].Field as MxTable).Items[index1].InternalOptionListId = (List[index].Field as Valraria.Data.MxTable).Items[index1].InternalOptionListId;
                                                            (ReturnValue[index].Field as MxTable).Items[index1].OptionListId = (List[index].Field as Valraria.Data.MxTable).Items[index1].OptionListId;
                                                            (ReturnValue[index].Field as MxTable).Items[index1].Key = (List[index].Field as Valraria.Data.MxTable).Items[index1].Key;
                                                        }

                                                        (ReturnValue[index].Field as MxTable).Key = (List[index].Field as Valraria.Data.MxTable).Key;
                                                        (ReturnValue[index].Field as MxTable).OptionListDefined = (List[index].Field as Valraria.Data.MxTable).OptionListDefined;
                                                        (ReturnValue[index].Field as MxTable).OptionListExclusive = (List[index].Field as Valraria.Data.MxTable).OptionListExclusive;
                                                        (ReturnValue[index].Field as MxTable).Mandatory = (List[index].Field as Valraria.Data.MxTable).Mandatory;
                                                        (ReturnValue[index].Field as MxTable).OptionListId = (List[index].Field as Valraria.Data.MxTable).OptionListId;
                                                        (ReturnValue[index].Field as MxTable).ResourceId = (List[index].Field as Valraria.Data.MxTable).ResourceId;
                                                        (ReturnValue[index].Field as MxTable).Modifiable = (List[index].Field as Valraria.Data.MxTable).Modifiable;
                                                        (ReturnValue[index].Field as MxTable).FieldLabel = (List[index].Field as Valraria.Data.MxTable).FieldLabel;
                                                        (ReturnValue[index].Field as MxTable).FieldName = (List[index].Field as Valraria.Data.MxTable).FieldName;
                                                        (ReturnValue[index].Field as MxTable).Tag = (List[index].Field as Valraria.Data.MxTable).Tag;
                                                    }

                                                    else
                                                    {
                                                        // Reached when the source field is non-null but its
                                                        // exact type is none of the seven listed. No new
                                                        // service field object is created in this branch.
                                                        // The ten common properties are assigned onto the
                                                        // Field of the freshly built definition, so values
                                                        // specific to such a field type are not returned.
                                                        ReturnValue[index].Field.Key = List[index].Field.Key;
                                                        ReturnValue[index].Field.OptionListDefined = List[index].Field.OptionListDefined;
                                                        ReturnValue[index].Field.OptionListExclusive = List[index].Field.OptionListExclusive;
                                                        ReturnValue[index].Field.Mandatory = List[index].Field.Mandatory;
                                                        ReturnValue[index].Field.OptionListId = List[index].Field.OptionListId;
                                                        // ResourceId is copied as read. This method resolves
                                                        // nothing from it.
                                                        ReturnValue[index].Field.ResourceId = List[index].Field.ResourceId;
                                                        ReturnValue[index].Field.Modifiable = List[index].Field.Modifiable;
                                                        // FieldLabel here, as in every branch, is the value
                                                        // left by the read that ran with PopulateFieldLabels
                                                        // set to false.
                                                        ReturnValue[index].Field.FieldLabel = List[index].Field.FieldLabel;
                                                        ReturnValue[index].Field.FieldName = List[index].Field.FieldName;
                                                        ReturnValue[index].Field.Tag = List[index].Field.Tag;
                                                    }
                        }
                    }

                }
            }
        }

        catch (Valraria.Data.MxException e)
        {
            // Marks the failure. If the exception came while copying, ReturnValue has already been
            // replaced and may be partly filled. If it came from the read or earlier, ReturnValue
            // is unchanged.
            returnValue = false;
            // An ErrorMessage is built only in this handler, so a non-null errMsg comes only with
            // a false result, and a true result comes only with a null errMsg.
            errMsg = new ErrorMessage();
            // Detail and Message come from the exception's own ErrorDetail and ErrorMessage
            // properties. The stack trace and exception type are not passed to the caller.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }


        // True unless an MxException was caught. Exceptions of other types leave the method before
        // this line and never produce a result value.
        return returnValue;
    }
}
