/*
 * Reads the key-field definitions under a parent key through the Valraria.Data access layer and
 * returns each one as a newly built object of the matching unprefixed type, so the reply never
 * holds the access layer's own instances. The single web method creates a UdfAccess from the
 * caller's login string, turns off field-label population, reads the list, and then walks it by
 * index. Each entry is sorted by its exact runtime type into one of two paths: a key-field path
 * and a plain definition path. Each path then sorts the entry's Field by its exact runtime type
 * into one of seven typed branches, and every branch copies properties one at a time into fresh
 * objects. The Boolean result reports success, the ref array carries the data, and an MxException
 * becomes a false result plus a filled ErrorMessage.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// The data travels back through the ref array, not the return value. The Boolean is true
    /// unless an MxException was caught, and errMsg is null exactly when the Boolean is true. For
    /// example, a parent key with three key fields under it gives true, a null errMsg and a
    /// ReturnValue of length three. Callers should test the Boolean before they read ReturnValue,
    /// because after a failure the array may be the one they passed in or a new one that is only
    /// partly filled.
    /// </summary>
    [WebMethod]
    public Boolean UdfAccessReadUdfDefinitionListForKeyFields(string sLoginString, string sParentKey, ref UdfDefinition[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as success. The MxException handler at the end is the only place that sets it to
        // false, so every path that finishes the loop returns true.
        Boolean bRV = true;
        // An out parameter must be assigned on every path before the method returns. Assigning
        // null here, before anything can throw, is what callers receive on every successful call.
        errMsg = null;
        try
        {
            // The master is obtained through GetAddressBookMaster and used here only to create the
            // access object on the next line. No other member of it is touched in this method.
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // The access object is built from the caller's login string, so the read that follows
            // runs under that login. It is a local variable, used only within this call and not
            // kept afterwards.
            Valraria.Data.UdfAccess udfAccessMain = addressBookMaster.CreateUdfAccess(sLoginString);
            // The flag is set before the read so that it is already in effect when
            // ReadUdfDefinitionListForKeyFields runs. The FieldLabel values copied further down
            // are whatever the access layer supplies under this setting, passed on unchanged.
            udfAccessMain.PopulateFieldLabels = false;
            // sParentKey is passed through unchanged. The loop below handles null entries, so
            // every position in this list has a matching position in the result.
            Valraria.Data.UdfDefinitionList retval = udfAccessMain.ReadUdfDefinitionListForKeyFields(sParentKey);
            // The output array has exactly retval.Count slots and is assigned to the ref parameter
            // at once. An empty list gives a zero-length array, the loop runs zero times, and the
            // method returns true. Because the assignment comes before the copying, an MxException
            // thrown during the loop leaves the caller holding this new array, with every slot
            // after the failing index still null.
            ReturnValue = new UdfDefinition[retval.Count];
            // One pass over the list, where source index i fills result index i. Each iteration
            // ends at one of the continue statements or at the end of the plain-definition path,
            // so exactly one object, or null, is written per slot.
            for (int i = 0; i < retval.Count; i++)
            {
                // A null source entry stays null at the same index. For a source of [null, A, B]
                // the result is [null, copy of A, copy of B], and positions line up for the
                // caller.
                if (retval[i] == null)
                {
                    // The slot already holds null from the array allocation. The explicit
                    // assignment keeps this case visible, and continue skips every type test
                    // below, each of which would dereference the entry.
                    ReturnValue[i] = null;
                    continue;
                }
                // GetType() equality matches only the exact Valraria.Data.KeyFieldDefinition type.
                // An instance of a type derived from it fails this test and goes down the plain
                // UdfDefinition path further below, which does not copy KeyFieldSortValue.
                if (retval[i].GetType() == typeof(Valraria.Data.KeyFieldDefinition))
                {
                    // The unprefixed KeyFieldDefinition, Option and Mx types are the ones placed
                    // in ReturnValue. The Valraria.Data-prefixed types are the ones read from the
                    // access layer. A new object is created, and its properties are then copied
                    // one at a time, starting with KeyFieldSortValue, which is the one property
                    // this path has beyond the plain definition path.
                    ReturnValue[i] = new KeyFieldDefinition();
                    (ReturnValue[i] as KeyFieldDefinition).KeyFieldSortValue = (retval[i] as Valraria.Data.KeyFieldDefinition).KeyFieldSortValue;
                    (ReturnValue[i] as KeyFieldDefinition).CodeId = (retval[i] as Valraria.Data.KeyFieldDefinition).CodeId;
                    (ReturnValue[i] as KeyFieldDefinition).AnnuallyRecurringNoYear = (retval[i] as Valraria.Data.KeyFieldDefinition).AnnuallyRecurringNoYear;
                    (ReturnValue[i] as KeyFieldDefinition).AnnuallyRecurringWithYear = (retval[i] as Valraria.Data.KeyFieldDefinition).AnnuallyRecurringWithYear;
                    (ReturnValue[i] as KeyFieldDefinition).MaximumCharacters = (retval[i] as Valraria.Data.KeyFieldDefinition).MaximumCharacters;
                    (ReturnValue[i] as KeyFieldDefinition).Encrypted = (retval[i] as Valraria.Data.KeyFieldDefinition).Encrypted;
                    (ReturnValue[i] as KeyFieldDefinition).AlternateSortValue = (retval[i] as Valraria.Data.KeyFieldDefinition).AlternateSortValue;
                    (ReturnValue[i] as KeyFieldDefinition).UserClass = (retval[i] as Valraria.Data.KeyFieldDefinition).UserClass;
                    (ReturnValue[i] as KeyFieldDefinition).UserInt = (retval[i] as Valraria.Data.KeyFieldDefinition).UserInt;
                    (ReturnValue[i] as KeyFieldDefinition).Items = new Option[(retval[i] as Valraria.Data.KeyFieldDefinition).Items.Count];
                    // Items is rebuilt as a new Option array of the same length, with one new
                    // Option per source item and seven properties copied onto it. For example, a
                    // source with two items gives a result holding two new Options at indexes 0
                    // and 1, in the same order. Inactive options are copied rather than filtered
                    // out.
                    for (int j = 0; j < (retval[i] as Valraria.Data.KeyFieldDefinition).Items.Count; j++)
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Items[j] = new Option();
                        (ReturnValue[i] as KeyFieldDefinition).Items[j].Inactive = (retval[i] as Valraria.Data.KeyFieldDefinition).Items[j].Inactive;
                        (ReturnValue[i] as KeyFieldDefinition).Items[j].AlternateSortValue = (retval[i] as Valraria.Data.KeyFieldDefinition).Items[j].AlternateSortValue;
                        (ReturnValue[i] as KeyFieldDefinition).Items[j].FieldValue = (retval[i] as Valraria.Data.KeyFieldDefinition).Items[j].FieldValue;
                        (ReturnValue[i] as KeyFieldDefinition).Items[j].DisplayValue = (retval[i] as Valraria.Data.KeyFieldDefinition).Items[j].DisplayValue;
                        (ReturnValue[i] as KeyFieldDefinition).Items[j].InternalOptionListId = (retval[i] as Valraria.Data.KeyFieldDefinition).Items[j].InternalOptionListId;
                        (ReturnValue[i] as KeyFieldDefinition).Items[j].OptionListId = (retval[i] as Valraria.Data.KeyFieldDefinition).Items[j].OptionListId;
                        (ReturnValue[i] as KeyFieldDefinition).Items[j].Key = (retval[i] as Valraria.Data.KeyFieldDefinition).Items[j].Key;
                    }
                    (ReturnValue[i] as KeyFieldDefinition).TypeId = (retval[i] as Valraria.Data.KeyFieldDefinition).TypeId;
                    (ReturnValue[i] as KeyFieldDefinition).DataType = (retval[i] as Valraria.Data.KeyFieldDefinition).DataType;
                    (ReturnValue[i] as KeyFieldDefinition).Owner = (retval[i] as Valraria.Data.KeyFieldDefinition).Owner;
                    (ReturnValue[i] as KeyFieldDefinition).Key = (retval[i] as Valraria.Data.KeyFieldDefinition).Key;
                    (ReturnValue[i] as KeyFieldDefinition).Folder = (retval[i] as Valraria.Data.KeyFieldDefinition).Folder;
                    (ReturnValue[i] as KeyFieldDefinition).SingleSelect = (retval[i] as Valraria.Data.KeyFieldDefinition).SingleSelect;
                    (ReturnValue[i] as KeyFieldDefinition).Inactive = (retval[i] as Valraria.Data.KeyFieldDefinition).Inactive;
                    (ReturnValue[i] as KeyFieldDefinition).InInactiveFolder = (retval[i] as Valraria.Data.KeyFieldDefinition).InInactiveFolder;
                    (ReturnValue[i] as KeyFieldDefinition).Mandatory = (retval[i] as Valraria.Data.KeyFieldDefinition).Mandatory;
                    (ReturnValue[i] as KeyFieldDefinition).Modifiable = (retval[i] as Valraria.Data.KeyFieldDefinition).Modifiable;
                    (ReturnValue[i] as KeyFieldDefinition).FieldName = (retval[i] as Valraria.Data.KeyFieldDefinition).FieldName;
                    (ReturnValue[i] as KeyFieldDefinition).Tag = (retval[i] as Valraria.Data.KeyFieldDefinition).Tag;
                    // A definition without a Field keeps a null Field in the result. Continue then
                    // moves to the next index, because every other property of this entry has
                    // already been copied above and the typed branches below would dereference
                    // Field.
                    if ((retval[i] as Valraria.Data.KeyFieldDefinition).Field == null)
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = null;
                        // Ending the iteration here also keeps control away from the
                        // plain-definition path at the bottom of the loop, which would otherwise
                        // replace the KeyFieldDefinition just built.
                        continue;
                    }
                    // The Field is sorted by its exact runtime type across seven branches:
                    // integer, string, boolean, double, date-time, long and table. Each branch
                    // creates the unprefixed counterpart, copies its type-specific properties,
                    // then copies the ten properties every branch shares, from Key through Tag,
                    // and ends with continue. A type derived from one of the seven does not match
                    // its branch.
                    if ((retval[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = new MxInteger();
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).Value = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).Value;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).MaximumValue = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).MaximumValue;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).MinimumValue = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).MinimumValue;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).Key = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).Key;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).OptionListDefined = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).OptionListDefined;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).OptionListExclusive = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).OptionListExclusive;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).Mandatory = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).Mandatory;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).OptionListId = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).OptionListId;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).ResourceId = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).ResourceId;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).Modifiable = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).Modifiable;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).FieldLabel = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).FieldLabel;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).FieldName = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).FieldName;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).Tag = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).Tag;
                        // Continue ends the iteration here. The shared-property assignments placed
                        // after the last branch therefore do not run a second time for a field
                        // this branch has already finished.
                        continue;
                    }
                    // String fields carry MustBeUserOrGroupKey, MustBeUserKey and the minimum and
                    // maximum character counts in addition to Value. All of these are copied
                    // before the ten shared properties.
                    if ((retval[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxString))
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = new MxString();
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).MustBeUserOrGroupKey = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).MustBeUserOrGroupKey;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).MustBeUserKey = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).MustBeUserKey;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).MaximumCharacters = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).MaximumCharacters;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).MinimumCharacters = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).MinimumCharacters;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).Value = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).Value;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).Key = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).Key;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).OptionListDefined = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).OptionListDefined;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).OptionListExclusive = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).OptionListExclusive;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).Mandatory = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).Mandatory;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).OptionListId = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).OptionListId;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).ResourceId = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).ResourceId;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).Modifiable = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).Modifiable;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).FieldLabel = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).FieldLabel;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).FieldName = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).FieldName;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).Tag = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).Tag;
                        // Ends the string branch in the same way as the integer branch, skipping
                        // the remaining type tests and the shared assignments after them.
                        continue;
                    }
                    // Boolean fields have only Value beyond the ten shared properties, so this is
                    // the shortest of the seven branches.
                    if ((retval[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = new MxBoolean();
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).Value = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).Value;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).Key = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).Key;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).OptionListDefined = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).OptionListDefined;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).OptionListExclusive = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).OptionListExclusive;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).Mandatory = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).Mandatory;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).OptionListId = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).OptionListId;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).ResourceId = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).ResourceId;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).Modifiable = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).Modifiable;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).FieldLabel = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).FieldLabel;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).FieldName = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).FieldName;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).Tag = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).Tag;
                        continue;
                    }
                    // Double fields also carry DecimalPlaces and a minimum and maximum. All three
                    // are copied as they stand, next to Value and the shared properties.
                    if ((retval[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = new MxDouble();
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).DecimalPlaces = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).DecimalPlaces;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).MaximumValue = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).MaximumValue;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).MinimumValue = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).MinimumValue;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).Value = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).Value;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).Key = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).Key;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).OptionListDefined = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).OptionListDefined;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).OptionListExclusive = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).OptionListExclusive;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).Mandatory = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).Mandatory;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).OptionListId = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).OptionListId;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).ResourceId = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).ResourceId;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).Modifiable = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).Modifiable;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).FieldLabel = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).FieldLabel;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).FieldName = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).FieldName;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).Tag = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).Tag;
                        continue;
                    }
                    // Date-time fields copy NullPossible, TimeValue, DateValue and Value from the
                    // source instance. MxDateTimePattern, however, is read from the
                    // Valraria.Data.MxDateTime type itself rather than from the source field, so
                    // every date-time field returned carries the same pattern regardless of the
                    // source.
                    if ((retval[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = new MxDateTime();
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).NullPossible = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).NullPossible;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).TimeValue = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).TimeValue;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).DateValue = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).DateValue;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).Value = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).Value;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).Key = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).Key;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).OptionListDefined = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).OptionListDefined;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).OptionListExclusive = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).OptionListExclusive;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).Mandatory = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).Mandatory;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).OptionListId = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).OptionListId;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).ResourceId = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).ResourceId;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).Modifiable = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).Modifiable;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).FieldLabel = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).FieldLabel;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).FieldName = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).FieldName;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).Tag = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).Tag;
                        continue;
                    }
                    // Long fields follow the integer branch: Value with its minimum and maximum,
                    // then the shared properties.
                    if ((retval[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxLong))
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = new MxLong();
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).MaximumValue = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).MaximumValue;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).MinimumValue = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).MinimumValue;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).Value = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).Value;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).Key = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).Key;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).OptionListDefined = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).OptionListDefined;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).OptionListExclusive = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).OptionListExclusive;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).Mandatory = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).Mandatory;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).OptionListId = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).OptionListId;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).ResourceId = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).ResourceId;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).Modifiable = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).Modifiable;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).FieldLabel = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).FieldLabel;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).FieldName = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).FieldName;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).Tag = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).Tag;
                        continue;
                    }
                    // Table fields carry an Option list instead of a Value. The new array is sized
                    // from the source Items.Count and filled before the shared properties are
                    // copied.
                    if ((retval[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxTable))
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = new MxTable();
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items = new Option[((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items.Count];
                        // This is the same seven-property Option copy as the definition-level
                        // Items loop. j indexes both the source list and the new array, so order
                        // is kept and nothing is dropped.
                        for (int j = 0; j < ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items.Count; j++)
                        {
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j] = new Option();
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j].Inactive = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].Inactive;
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j].AlternateSortValue = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].AlternateSortValue;
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j].FieldValue = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].FieldValue;
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j].DisplayValue = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].DisplayValue;
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j].InternalOptionListId = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].InternalOptionListId;
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j].OptionListId = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].OptionListId;
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j].Key = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].Key;
                        }
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Key = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Key;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).OptionListDefined = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).OptionListDefined;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).OptionListExclusive = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).OptionListExclusive;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Mandatory = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Mandatory;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).OptionListId = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).OptionListId;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).ResourceId = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).ResourceId;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Modifiable = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Modifiable;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).FieldLabel = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).FieldLabel;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).FieldName = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).FieldName;
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Tag = ((retval[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Tag;
                        // Ends the table branch. Like the other six branches, it skips the shared
                        // assignments that follow the last branch.
                        continue;
                    }
                    (ReturnValue[i] as KeyFieldDefinition).Field.Key = (retval[i] as Valraria.Data.KeyFieldDefinition).Field.Key;
                    (ReturnValue[i] as KeyFieldDefinition).Field.OptionListDefined = (retval[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListDefined;
                    (ReturnValue[i] as KeyFieldDefinition).Field.OptionListExclusive = (retval[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListExclusive;
                    (ReturnValue[i] as KeyFieldDefinition).Field.Mandatory = (retval[i] as Valraria.Data.KeyFieldDefinition).Field.Mandatory;
                    (ReturnValue[i] as KeyFieldDefinition).Field.OptionListId = (retval[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListId;
                    (ReturnValue[i] as KeyFieldDefinition).Field.ResourceId = (retval[i] as Valraria.Data.KeyFieldDefinition).Field.ResourceId;
                    (ReturnValue[i] as KeyFieldDefinition).Field.Modifiable = (retval[i] as Valraria.Data.KeyFieldDefinition).Field.Modifiable;
                    (ReturnValue[i] as KeyFieldDefinition).Field.FieldLabel = (retval[i] as Valraria.Data.KeyFieldDefinition).Field.FieldLabel;
                    (ReturnValue[i] as KeyFieldDefinition).Field.FieldName = (retval[i] as Valraria.Data.KeyFieldDefinition).Field.FieldName;
                    (ReturnValue[i] as KeyFieldDefinition).Field.Tag = (retval[i] as Valraria.Data.KeyFieldDefinition).Field.Tag;
                    // This continue is what keeps the finished KeyFieldDefinition. Without it,
                    // control would fall through to the plain-definition path, which overwrites
                    // ReturnValue[i] with a new UdfDefinition and loses KeyFieldSortValue.
                    continue;
                }
                // This is the plain-definition path, reached for every non-null entry whose
                // runtime type is not exactly Valraria.Data.KeyFieldDefinition. It repeats the
                // key-field copy minus KeyFieldSortValue, so a property added to the definitions
                // must be copied in both places for both kinds of entry to carry it.
                ReturnValue[i] = new UdfDefinition();
                // The scalar definition properties are copied first, in the same order as in the
                // key-field branch. None of them is converted or checked on the way.
                ReturnValue[i].CodeId = retval[i].CodeId;
                ReturnValue[i].AnnuallyRecurringNoYear = retval[i].AnnuallyRecurringNoYear;
                ReturnValue[i].AnnuallyRecurringWithYear = retval[i].AnnuallyRecurringWithYear;
                ReturnValue[i].MaximumCharacters = retval[i].MaximumCharacters;
                ReturnValue[i].Encrypted = retval[i].Encrypted;
                ReturnValue[i].AlternateSortValue = retval[i].AlternateSortValue;
                ReturnValue[i].UserClass = retval[i].UserClass;
                ReturnValue[i].UserInt = retval[i].UserInt;
                // Items is rebuilt the same way as in the key-field branch. For example, a
                // definition with zero items gets an empty Option array rather than null.
                ReturnValue[i].Items = new Option[retval[i].Items.Count];
                // Index j walks the source list and the new array together. Nothing is filtered,
                // so inactive options are returned along with active ones.
                for (int j = 0; j < retval[i].Items.Count; j++)
                {
                    // A new Option is created for every slot before its properties are assigned.
                    // The array from the previous line starts with all slots null.
                    ReturnValue[i].Items[j] = new Option();
                    ReturnValue[i].Items[j].Inactive = retval[i].Items[j].Inactive;
                    ReturnValue[i].Items[j].AlternateSortValue = retval[i].Items[j].AlternateSortValue;
                    ReturnValue[i].Items[j].FieldValue = retval[i].Items[j].FieldValue;
                    ReturnValue[i].Items[j].DisplayValue = retval[i].Items[j].DisplayValue;
                    ReturnValue[i].Items[j].InternalOptionListId = retval[i].Items[j].InternalOptionListId;
                    ReturnValue[i].Items[j].OptionListId = retval[i].Items[j].OptionListId;
                    ReturnValue[i].Items[j].Key = retval[i].Items[j].Key;
                }
                // The remaining definition properties follow the Items copy, again unchanged.
                // Inactive and InInactiveFolder are passed through to the caller and are not used
                // to drop the definition from the result.
                ReturnValue[i].TypeId = retval[i].TypeId;
                ReturnValue[i].DataType = retval[i].DataType;
                ReturnValue[i].Owner = retval[i].Owner;
                ReturnValue[i].Key = retval[i].Key;
                ReturnValue[i].Folder = retval[i].Folder;
                ReturnValue[i].SingleSelect = retval[i].SingleSelect;
                ReturnValue[i].Inactive = retval[i].Inactive;
                ReturnValue[i].InInactiveFolder = retval[i].InInactiveFolder;
                ReturnValue[i].Mandatory = retval[i].Mandatory;
                ReturnValue[i].Modifiable = retval[i].Modifiable;
                ReturnValue[i].FieldName = retval[i].FieldName;
                ReturnValue[i].Tag = retval[i].Tag;
                // Same null-Field rule as in the key-field branch: the copy keeps a null Field,
                // and the iteration ends because the typed branches below would dereference it.
                if (retval[i].Field == null)
                {
                    ReturnValue[i].Field = null;
                    continue;
                }
                // From here the seven Field branches repeat the key-field ones, with the same
                // exact-type tests and the same property lists, applied to ReturnValue[i].Field
                // directly. A change to one set of branches has to be made to the other, so that
                // both kinds of definition return identical field objects.
                if (retval[i].Field.GetType() == typeof(Valraria.Data.MxInteger))
                {
                    // For example, a source integer field with MinimumValue 1, MaximumValue 10 and
                    // Value 5 becomes a new MxInteger holding 1, 10 and 5, plus the ten shared
                    // properties.
                    ReturnValue[i].Field = new MxInteger();
                    (ReturnValue[i].Field as MxInteger).Value = (retval[i].Field as Valraria.Data.MxInteger).Value;
                    (ReturnValue[i].Field as MxInteger).MaximumValue = (retval[i].Field as Valraria.Data.MxInteger).MaximumValue;
                    (ReturnValue[i].Field as MxInteger).MinimumValue = (retval[i].Field as Valraria.Data.MxInteger).MinimumValue;
                    (ReturnValue[i].Field as MxInteger).Key = (retval[i].Field as Valraria.Data.MxInteger).Key;
                    (ReturnValue[i].Field as MxInteger).OptionListDefined = (retval[i].Field as Valraria.Data.MxInteger).OptionListDefined;
                    (ReturnValue[i].Field as MxInteger).OptionListExclusive = (retval[i].Field as Valraria.Data.MxInteger).OptionListExclusive;
                    (ReturnValue[i].Field as MxInteger).Mandatory = (retval[i].Field as Valraria.Data.MxInteger).Mandatory;
                    (ReturnValue[i].Field as MxInteger).OptionListId = (retval[i].Field as Valraria.Data.MxInteger).OptionListId;
                    (ReturnValue[i].Field as MxInteger).ResourceId = (retval[i].Field as Valraria.Data.MxInteger).ResourceId;
                    (ReturnValue[i].Field as MxInteger).Modifiable = (retval[i].Field as Valraria.Data.MxInteger).Modifiable;
                    (ReturnValue[i].Field as MxInteger).FieldLabel = (retval[i].Field as Valraria.Data.MxInteger).FieldLabel;
                    (ReturnValue[i].Field as MxInteger).FieldName = (retval[i].Field as Valraria.Data.MxInteger).FieldName;
                    (ReturnValue[i].Field as MxInteger).Tag = (retval[i].Field as Valraria.Data.MxInteger).Tag;
                    // Each typed branch ends with continue. The shared assignments after the last
                    // branch therefore run only for a Field whose exact type matched none of the
                    // seven tests.
                    continue;
                }
                // For example, a source with MinimumCharacters 0 and MaximumCharacters 50 becomes
                // a new MxString with the same 0 and 50, and with the same MustBeUserKey and
                // MustBeUserOrGroupKey flags.
                if (retval[i].Field.GetType() == typeof(Valraria.Data.MxString))
                {
                    ReturnValue[i].Field = new MxString();
                    (ReturnValue[i].Field as MxString).MustBeUserOrGroupKey = (retval[i].Field as Valraria.Data.MxString).MustBeUserOrGroupKey;
                    (ReturnValue[i].Field as MxString).MustBeUserKey = (retval[i].Field as Valraria.Data.MxString).MustBeUserKey;
                    (ReturnValue[i].Field as MxString).MaximumCharacters = (retval[i].Field as Valraria.Data.MxString).MaximumCharacters;
                    (ReturnValue[i].Field as MxString).MinimumCharacters = (retval[i].Field as Valraria.Data.MxString).MinimumCharacters;
                    (ReturnValue[i].Field as MxString).Value = (retval[i].Field as Valraria.Data.MxString).Value;
                    (ReturnValue[i].Field as MxString).Key = (retval[i].Field as Valraria.Data.MxString).Key;
                    (ReturnValue[i].Field as MxString).OptionListDefined = (retval[i].Field as Valraria.Data.MxString).OptionListDefined;
                    (ReturnValue[i].Field as MxString).OptionListExclusive = (retval[i].Field as Valraria.Data.MxString).OptionListExclusive;
                    (ReturnValue[i].Field as MxString).Mandatory = (retval[i].Field as Valraria.Data.MxString).Mandatory;
                    (ReturnValue[i].Field as MxString).OptionListId = (retval[i].Field as Valraria.Data.MxString).OptionListId;
                    (ReturnValue[i].Field as MxString).ResourceId = (retval[i].Field as Valraria.Data.MxString).ResourceId;
                    (ReturnValue[i].Field as MxString).Modifiable = (retval[i].Field as Valraria.Data.MxString).Modifiable;
                    (ReturnValue[i].Field as MxString).FieldLabel = (retval[i].Field as Valraria.Data.MxString).FieldLabel;
                    (ReturnValue[i].Field as MxString).FieldName = (retval[i].Field as Valraria.Data.MxString).FieldName;
                    (ReturnValue[i].Field as MxString).Tag = (retval[i].Field as Valraria.Data.MxString).Tag;
                    continue;
                }
                // The boolean branch copies Value and the shared properties only, matching the
                // key-field boolean branch.
                if (retval[i].Field.GetType() == typeof(Valraria.Data.MxBoolean))
                {
                    ReturnValue[i].Field = new MxBoolean();
                    (ReturnValue[i].Field as MxBoolean).Value = (retval[i].Field as Valraria.Data.MxBoolean).Value;
                    (ReturnValue[i].Field as MxBoolean).Key = (retval[i].Field as Valraria.Data.MxBoolean).Key;
                    (ReturnValue[i].Field as MxBoolean).OptionListDefined = (retval[i].Field as Valraria.Data.MxBoolean).OptionListDefined;
                    (ReturnValue[i].Field as MxBoolean).OptionListExclusive = (retval[i].Field as Valraria.Data.MxBoolean).OptionListExclusive;
                    (ReturnValue[i].Field as MxBoolean).Mandatory = (retval[i].Field as Valraria.Data.MxBoolean).Mandatory;
                    (ReturnValue[i].Field as MxBoolean).OptionListId = (retval[i].Field as Valraria.Data.MxBoolean).OptionListId;
                    (ReturnValue[i].Field as MxBoolean).ResourceId = (retval[i].Field as Valraria.Data.MxBoolean).ResourceId;
                    (ReturnValue[i].Field as MxBoolean).Modifiable = (retval[i].Field as Valraria.Data.MxBoolean).Modifiable;
                    (ReturnValue[i].Field as MxBoolean).FieldLabel = (retval[i].Field as Valraria.Data.MxBoolean).FieldLabel;
                    (ReturnValue[i].Field as MxBoolean).FieldName = (retval[i].Field as Valraria.Data.MxBoolean).FieldName;
                    (ReturnValue[i].Field as MxBoolean).Tag = (retval[i].Field as Valraria.Data.MxBoolean).Tag;
                    continue;
                }
                // DecimalPlaces is copied as a separate value, and Value is not rounded to it. For
                // DecimalPlaces 2 and Value 3.14159, the returned field still holds 3.14159 and 2.
                if (retval[i].Field.GetType() == typeof(Valraria.Data.MxDouble))
                {
                    ReturnValue[i].Field = new MxDouble();
                    (ReturnValue[i].Field as MxDouble).DecimalPlaces = (retval[i].Field as Valraria.Data.MxDouble).DecimalPlaces;
                    (ReturnValue[i].Field as MxDouble).MaximumValue = (retval[i].Field as Valraria.Data.MxDouble).MaximumValue;
                    (ReturnValue[i].Field as MxDouble).MinimumValue = (retval[i].Field as Valraria.Data.MxDouble).MinimumValue;
                    (ReturnValue[i].Field as MxDouble).Value = (retval[i].Field as Valraria.Data.MxDouble).Value;
                    (ReturnValue[i].Field as MxDouble).Key = (retval[i].Field as Valraria.Data.MxDouble).Key;
                    (ReturnValue[i].Field as MxDouble).OptionListDefined = (retval[i].Field as Valraria.Data.MxDouble).OptionListDefined;
                    (ReturnValue[i].Field as MxDouble).OptionListExclusive = (retval[i].Field as Valraria.Data.MxDouble).OptionListExclusive;
                    (ReturnValue[i].Field as MxDouble).Mandatory = (retval[i].Field as Valraria.Data.MxDouble).Mandatory;
                    (ReturnValue[i].Field as MxDouble).OptionListId = (retval[i].Field as Valraria.Data.MxDouble).OptionListId;
                    (ReturnValue[i].Field as MxDouble).ResourceId = (retval[i].Field as Valraria.Data.MxDouble).ResourceId;
                    (ReturnValue[i].Field as MxDouble).Modifiable = (retval[i].Field as Valraria.Data.MxDouble).Modifiable;
                    (ReturnValue[i].Field as MxDouble).FieldLabel = (retval[i].Field as Valraria.Data.MxDouble).FieldLabel;
                    (ReturnValue[i].Field as MxDouble).FieldName = (retval[i].Field as Valraria.Data.MxDouble).FieldName;
                    (ReturnValue[i].Field as MxDouble).Tag = (retval[i].Field as Valraria.Data.MxDouble).Tag;
                    continue;
                }
                // As in the key-field branch, MxDateTimePattern comes from the
                // Valraria.Data.MxDateTime type rather than from the source field. Every returned
                // date-time field of either definition kind carries the same pattern.
                if (retval[i].Field.GetType() == typeof(Valraria.Data.MxDateTime))
                {
                    ReturnValue[i].Field = new MxDateTime();
                    (ReturnValue[i].Field as MxDateTime).NullPossible = (retval[i].Field as Valraria.Data.MxDateTime).NullPossible;
                    (ReturnValue[i].Field as MxDateTime).TimeValue = (retval[i].Field as Valraria.Data.MxDateTime).TimeValue;
                    (ReturnValue[i].Field as MxDateTime).DateValue = (retval[i].Field as Valraria.Data.MxDateTime).DateValue;
                    (ReturnValue[i].Field as MxDateTime).Value = (retval[i].Field as Valraria.Data.MxDateTime).Value;
                    (ReturnValue[i].Field as MxDateTime).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    (ReturnValue[i].Field as MxDateTime).Key = (retval[i].Field as Valraria.Data.MxDateTime).Key;
                    (ReturnValue[i].Field as MxDateTime).OptionListDefined = (retval[i].Field as Valraria.Data.MxDateTime).OptionListDefined;
                    (ReturnValue[i].Field as MxDateTime).OptionListExclusive = (retval[i].Field as Valraria.Data.MxDateTime).OptionListExclusive;
                    (ReturnValue[i].Field as MxDateTime).Mandatory = (retval[i].Field as Valraria.Data.MxDateTime).Mandatory;
                    (ReturnValue[i].Field as MxDateTime).OptionListId = (retval[i].Field as Valraria.Data.MxDateTime).OptionListId;
                    (ReturnValue[i].Field as MxDateTime).ResourceId = (retval[i].Field as Valraria.Data.MxDateTime).ResourceId;
                    (ReturnValue[i].Field as MxDateTime).Modifiable = (retval[i].Field as Valraria.Data.MxDateTime).Modifiable;
                    (ReturnValue[i].Field as MxDateTime).FieldLabel = (retval[i].Field as Valraria.Data.MxDateTime).FieldLabel;
                    (ReturnValue[i].Field as MxDateTime).FieldName = (retval[i].Field as Valraria.Data.MxDateTime).FieldName;
                    (ReturnValue[i].Field as MxDateTime).Tag = (retval[i].Field as Valraria.Data.MxDateTime).Tag;
                    continue;
                }
                // The long branch has the same shape as the integer branch: Value, MaximumValue
                // and MinimumValue, then the shared properties.
                if (retval[i].Field.GetType() == typeof(Valraria.Data.MxLong))
                {
                    ReturnValue[i].Field = new MxLong();
                    (ReturnValue[i].Field as MxLong).MaximumValue = (retval[i].Field as Valraria.Data.MxLong).MaximumValue;
                    (ReturnValue[i].Field as MxLong).MinimumValue = (retval[i].Field as Valraria.Data.MxLong).MinimumValue;
                    (ReturnValue[i].Field as MxLong).Value = (retval[i].Field as Valraria.Data.MxLong).Value;
                    (ReturnValue[i].Field as MxLong).Key = (retval[i].Field as Valraria.Data.MxLong).Key;
                    (ReturnValue[i].Field as MxLong).OptionListDefined = (retval[i].Field as Valraria.Data.MxLong).OptionListDefined;
                    (ReturnValue[i].Field as MxLong).OptionListExclusive = (retval[i].Field as Valraria.Data.MxLong).OptionListExclusive;
                    (ReturnValue[i].Field as MxLong).Mandatory = (retval[i].Field as Valraria.Data.MxLong).Mandatory;
                    (ReturnValue[i].Field as MxLong).OptionListId = (retval[i].Field as Valraria.Data.MxLong).OptionListId;
                    (ReturnValue[i].Field as MxLong).ResourceId = (retval[i].Field as Valraria.Data.MxLong).ResourceId;
                    (ReturnValue[i].Field as MxLong).Modifiable = (retval[i].Field as Valraria.Data.MxLong).Modifiable;
                    (ReturnValue[i].Field as MxLong).FieldLabel = (retval[i].Field as Valraria.Data.MxLong).FieldLabel;
                    (ReturnValue[i].Field as MxLong).FieldName = (retval[i].Field as Valraria.Data.MxLong).FieldName;
                    (ReturnValue[i].Field as MxLong).Tag = (retval[i].Field as Valraria.Data.MxLong).Tag;
                    continue;
                }
                // For example, a source table with three options becomes an Option[3] whose
                // entries are new Options copied index by index, followed by the ten shared
                // properties.
                if (retval[i].Field.GetType() == typeof(Valraria.Data.MxTable))
                {
                    ReturnValue[i].Field = new MxTable();
                    (ReturnValue[i].Field as MxTable).Items = new Option[(retval[i].Field as Valraria.Data.MxTable).Items.Count];
                    // j runs up to the source Items.Count, which is the length of the array
                    // allocated just above, so each slot is filled exactly once.
                    for (int j = 0; j < (retval[i].Field as Valraria.Data.MxTable).Items.Count; j++)
                    {
                        (ReturnValue[i].Field as MxTable).Items[j] = new Option();
                        (ReturnValue[i].Field as MxTable).Items[j].Inactive = (retval[i].Field as Valraria.Data.MxTable).Items[j].Inactive;
                        (ReturnValue[i].Field as MxTable).Items[j].AlternateSortValue = (retval[i].Field as Valraria.Data.MxTable).Items[j].AlternateSortValue;
                        (ReturnValue[i].Field as MxTable).Items[j].FieldValue = (retval[i].Field as Valraria.Data.MxTable).Items[j].FieldValue;
                        (ReturnValue[i].Field as MxTable).Items[j].DisplayValue = (retval[i].Field as Valraria.Data.MxTable).Items[j].DisplayValue;
                        (ReturnValue[i].Field as MxTable).Items[j].InternalOptionListId = (retval[i].Field as Valraria.Data.MxTable).Items[j].InternalOptionListId;
                        (ReturnValue[i].Field as MxTable).Items[j].OptionListId = (retval[i].Field as Valraria.Data.MxTable).Items[j].OptionListId;
                        (ReturnValue[i].Field as MxTable).Items[j].Key = (retval[i].Field as Valraria.Data.MxTable).Items[j].Key;
                    }
                    (ReturnValue[i].Field as MxTable).Key = (retval[i].Field as Valraria.Data.MxTable).Key;
                    (ReturnValue[i].Field as MxTable).OptionListDefined = (retval[i].Field as Valraria.Data.MxTable).OptionListDefined;
                    (ReturnValue[i].Field as MxTable).OptionListExclusive = (retval[i].Field as Valraria.Data.MxTable).OptionListExclusive;
                    (ReturnValue[i].Field as MxTable).Mandatory = (retval[i].Field as Valraria.Data.MxTable).Mandatory;
                    (ReturnValue[i].Field as MxTable).OptionListId = (retval[i].Field as Valraria.Data.MxTable).OptionListId;
                    (ReturnValue[i].Field as MxTable).ResourceId = (retval[i].Field as Valraria.Data.MxTable).ResourceId;
                    (ReturnValue[i].Field as MxTable).Modifiable = (retval[i].Field as Valraria.Data.MxTable).Modifiable;
                    (ReturnValue[i].Field as MxTable).FieldLabel = (retval[i].Field as Valraria.Data.MxTable).FieldLabel;
                    (ReturnValue[i].Field as MxTable).FieldName = (retval[i].Field as Valraria.Data.MxTable).FieldName;
                    (ReturnValue[i].Field as MxTable).Tag = (retval[i].Field as Valraria.Data.MxTable).Tag;
                    // Ends the last typed branch, matching the continue at the end of the
                    // key-field table branch.
                    continue;
                }
                ReturnValue[i].Field.Key = retval[i].Field.Key;
                ReturnValue[i].Field.OptionListDefined = retval[i].Field.OptionListDefined;
                ReturnValue[i].Field.OptionListExclusive = retval[i].Field.OptionListExclusive;
                ReturnValue[i].Field.Mandatory = retval[i].Field.Mandatory;
                ReturnValue[i].Field.OptionListId = retval[i].Field.OptionListId;
                ReturnValue[i].Field.ResourceId = retval[i].Field.ResourceId;
                ReturnValue[i].Field.Modifiable = retval[i].Field.Modifiable;
                ReturnValue[i].Field.FieldLabel = retval[i].Field.FieldLabel;
                ReturnValue[i].Field.FieldName = retval[i].Field.FieldName;
                ReturnValue[i].Field.Tag = retval[i].Field.Tag;
            }
        }
        catch (MxException ex)
        {
            // Only MxException is caught here. Any other exception type is not handled by this
            // method and leaves it without a Boolean result or an errMsg being produced.
            bRV = false;
            // An ErrorMessage is created only on this path, so a non-null errMsg always comes with
            // a false result.
            errMsg = new ErrorMessage();
            // The exception's ErrorDetail and ErrorMessage are copied into the reply. ReturnValue
            // is not reset here, so it may still hold the caller's original array or the partly
            // filled new one.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // Returns true when the read and every copy finished, and false only after an MxException
        // was caught.
        return bRV;
    }
}
