/*
 * Reads the user-defined field definitions under one parent key through a UDF access object, then
 * copies every entry into this service's own types so it can be returned from the web method.
 * Control makes one pass: get the address-book master, create the access object from the caller's
 * login string, set PopulateFieldLabels to false, read the list, size the output array to it, then
 * convert each entry. An entry whose exact runtime type is KeyFieldDefinition becomes a
 * KeyFieldDefinition, and any other non-null entry becomes a plain UdfDefinition. In both cases
 * the nested Field is rebuilt by its exact type among seven value kinds, and option lists are
 * copied element by element. An MxException becomes a false return with an ErrorMessage, and
 * ReturnValue is left as far as the copy had reached.
 */
using System.Data;
using System.Web;
using System.Web.Services;
using Valraria.Data;

// This is a Data orientated service.  This will be used for indirect object, e.g. Udf access
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Web method that reads the user-defined field definitions under sParentKey and returns them
    /// as web-service types built from the Valraria.Data objects. Success returns true with errMsg
    /// null. An MxException returns false with errMsg filled in. Any other exception is not caught
    /// here and propagates to the ASMX layer.
    /// </summary>
    [WebMethod]
    public bool UdfAccessReadUdfDefinitionAndUdfList(string sLoginString, string sParentKey, bool bEvenEmpty, ref UdfDefinition[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as true, and only the MxException handler sets it to false. Any path that leaves
        // the try block normally therefore reports success, even when the source list was empty.
        bool bRetVal = true;
        // An out parameter must be assigned on every path before the method returns. Setting it to
        // null here means a successful call sends no ErrorMessage. Only the catch block replaces
        // it with a filled-in object.
        errMsg = null;
        // Everything from fetching the master to the last copied property runs inside this one try
        // block. An MxException thrown anywhere in it, whether during the read or during the copy,
        // lands in the same handler at the bottom.
        try
        {
            // GetAddressBookMaster belongs to this partial class. The master it returns is used
            // for one thing only: creating the UDF access object on the next line.
            AddressBookMaster amaster = GetAddressBookMaster();
            // The caller's login string goes only into CreateUdfAccess. Nothing else in the method
            // reads it, so every later read depends on it only through this access object.
            UdfAccess access = amaster.CreateUdfAccess(sLoginString);
            // Set before ReadUdfDefinitionAndUdfList is called, so the read runs with the setting
            // already off. The FieldLabel values copied further down are whatever the read leaves
            // on the source fields under this setting. This method never fills them itself.
            access.PopulateFieldLabels = false;
            // sParentKey and bEvenEmpty are passed through unchanged, and which definitions come
            // back is decided by the read. The copy loop only reads the returned list and never
            // changes it. If this call throws, ReturnValue still holds the array the caller sent,
            // because it is only reassigned on the next line.
            UdfDefinitionList UdfList = access.ReadUdfDefinitionAndUdfList(sParentKey, bEvenEmpty);
            // The output length always equals the source count, and output index i always matches
            // source index i, null slots included. Example: a source of [null, key definition,
            // plain definition] gives a length-3 array holding null, a new KeyFieldDefinition and
            // a new UdfDefinition. A count of zero yields an empty array, not null. Because
            // ReturnValue is ref, an MxException raised after this line leaves this new array for
            // the caller, with the slots not yet reached still null.
            ReturnValue = new UdfDefinition[UdfList.Count];
            // One pass over the source list. Count is read again on each iteration, but the loop
            // never changes the list, so it keeps the value used to size the array and the index
            // cannot run past the output.
            for (int i = 0; i < UdfList.Count; i++)
            {
                // A null source entry is kept as a null at the same index rather than skipped or
                // compacted. This keeps every output position lined up with its source position.
                if (UdfList[i] == null)
                {
                    // A freshly created array already holds null in every slot, so this assignment
                    // has the same effect as leaving the slot alone. It makes the null case
                    // explicit.
                    ReturnValue[i] = null;
                }
                else
                {
                    // This is an exact runtime type comparison, not an "is" test. Only objects
                    // whose type is exactly Valraria.Data.KeyFieldDefinition take this branch and
                    // keep KeyFieldSortValue. A subclass of it goes to the plain UdfDefinition
                    // branch below.
                    if (UdfList[i].GetType() == typeof(Valraria.Data.KeyFieldDefinition))
                    {
                        // The target KeyFieldDefinition is stored in the UdfDefinition array, and
                        // every assignment in this branch casts it back to KeyFieldDefinition.
                        // KeyFieldSortValue is the one definition-level property copied here that
                        // the plain branch does not copy. All the other definition-level
                        // properties, and the Field rebuild, match the plain branch one for one.
                        ReturnValue[i] = new KeyFieldDefinition();
                        ((KeyFieldDefinition)ReturnValue[i]).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).KeyFieldSortValue;
                        ((KeyFieldDefinition)ReturnValue[i]).CodeId = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).CodeId;
                        ((KeyFieldDefinition)ReturnValue[i]).AnnuallyRecurringNoYear = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).AnnuallyRecurringNoYear;
                        ((KeyFieldDefinition)ReturnValue[i]).AnnuallyRecurringWithYear = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).AnnuallyRecurringWithYear;
                        ((KeyFieldDefinition)ReturnValue[i]).MaximumCharacters = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).MaximumCharacters;
                        ((KeyFieldDefinition)ReturnValue[i]).Encrypted = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Encrypted;
                        ((KeyFieldDefinition)ReturnValue[i]).AlternateSortValue = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).AlternateSortValue;
                        ((KeyFieldDefinition)ReturnValue[i]).UserClass = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).UserClass;
                        ((KeyFieldDefinition)ReturnValue[i]).UserInt = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).UserInt;
                        ((KeyFieldDefinition)ReturnValue[i]).Items = new Option[((Valraria.Data.KeyFieldDefinition)UdfList[i]).Items.Count];
                        // Each source option becomes a new Option at the same position, with seven
                        // properties copied: Inactive, AlternateSortValue, FieldValue,
                        // DisplayValue, InternalOptionListId, OptionListId and Key. With three
                        // source options the target array has length 3 and keeps their order.
                        // Source Items is dereferenced without a null check. A null source Items
                        // throws a NullReferenceException, which the MxException handler does not
                        // catch.
                        for (int j = 0; j < ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Items.Count; j++)
                        {
                            ((KeyFieldDefinition)ReturnValue[i]).Items[j] = new Option();
                            ((KeyFieldDefinition)ReturnValue[i]).Items[j].Inactive = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Items[j].Inactive;
                            ((KeyFieldDefinition)ReturnValue[i]).Items[j].AlternateSortValue = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Items[j].AlternateSortValue;
                            ((KeyFieldDefinition)ReturnValue[i]).Items[j].FieldValue = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Items[j].FieldValue;
                            ((KeyFieldDefinition)ReturnValue[i]).Items[j].DisplayValue = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Items[j].DisplayValue;
                            ((KeyFieldDefinition)ReturnValue[i]).Items[j].InternalOptionListId = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Items[j].InternalOptionListId;
                            ((KeyFieldDefinition)ReturnValue[i]).Items[j].OptionListId = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Items[j].OptionListId;
                            ((KeyFieldDefinition)ReturnValue[i]).Items[j].Key = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Items[j].Key;
                        }
                        ((KeyFieldDefinition)ReturnValue[i]).TypeId = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).TypeId;
                        ((KeyFieldDefinition)ReturnValue[i]).DataType = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).DataType;
                        ((KeyFieldDefinition)ReturnValue[i]).Owner = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Owner;
                        ((KeyFieldDefinition)ReturnValue[i]).Key = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Key;
                        ((KeyFieldDefinition)ReturnValue[i]).Folder = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Folder;
                        ((KeyFieldDefinition)ReturnValue[i]).SingleSelect = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).SingleSelect;
                        ((KeyFieldDefinition)ReturnValue[i]).Inactive = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Inactive;
                        ((KeyFieldDefinition)ReturnValue[i]).InInactiveFolder = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).InInactiveFolder;
                        ((KeyFieldDefinition)ReturnValue[i]).Mandatory = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Mandatory;
                        ((KeyFieldDefinition)ReturnValue[i]).Modifiable = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Modifiable;
                        ((KeyFieldDefinition)ReturnValue[i]).FieldName = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).FieldName;
                        ((KeyFieldDefinition)ReturnValue[i]).Tag = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Tag;
                        // A null Field stays null in the copy. Only a non-null Field is rebuilt,
                        // so none of the exact-type checks below ever calls GetType on null.
                        if (((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field == null)
                        {
                            ((KeyFieldDefinition)ReturnValue[i]).Field = null;
                        }
                        else
                        {
                            // The nested Field is rebuilt by exact runtime type, tested in this
                            // order: MxInteger, MxString, MxBoolean, MxDouble, MxDateTime, MxLong,
                            // MxTable. Each test is GetType() equality, not "is", so a subclass of
                            // any of these matches none of them and reaches the final else. Each
                            // matched branch creates a fresh target of the same kind and copies
                            // its type-specific values. It then copies the same ten shared
                            // properties, Key through Tag, read through the base Field type
                            // without a cast.
                            if (((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.GetType() == typeof(Valraria.Data.MxInteger))
                            {
                                ((KeyFieldDefinition)ReturnValue[i]).Field = new MxInteger();
                                ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field).Value;
                                ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).MaximumValue = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field).MaximumValue;
                                ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).MinimumValue = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field).MinimumValue;
                                ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Key;
                                ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.OptionListDefined;
                                ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.OptionListExclusive;
                                ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Mandatory;
                                ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.OptionListId;
                                ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.ResourceId;
                                ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Modifiable;
                                ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.FieldLabel;
                                ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.FieldName;
                                ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Tag;
                            }
                            else
                            {
                                // Besides Value, MxString copies four type-specific values
                                // straight across: MustBeUserOrGroupKey, MustBeUserKey,
                                // MaximumCharacters and MinimumCharacters. This MaximumCharacters
                                // belongs to the field. It is separate from the definition-level
                                // MaximumCharacters copied earlier.
                                if (((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.GetType() == typeof(Valraria.Data.MxString))
                                {
                                    ((KeyFieldDefinition)ReturnValue[i]).Field = new MxString();
                                    ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field).MustBeUserOrGroupKey;
                                    ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).MustBeUserKey = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field).MustBeUserKey;
                                    ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).MaximumCharacters = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field).MaximumCharacters;
                                    ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).MinimumCharacters = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field).MinimumCharacters;
                                    ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field).Value;
                                    ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Key;
                                    ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.OptionListDefined;
                                    ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.OptionListExclusive;
                                    ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Mandatory;
                                    ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.OptionListId;
                                    ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.ResourceId;
                                    ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Modifiable;
                                    ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.FieldLabel;
                                    ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.FieldName;
                                    ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Tag;
                                }
                                else
                                {
                                    // MxBoolean has a single type-specific property, Value. The
                                    // rest of its branch is the shared set of ten, the same as
                                    // every other kind.
                                    if (((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.GetType() == typeof(Valraria.Data.MxBoolean))
                                    {
                                        ((KeyFieldDefinition)ReturnValue[i]).Field = new MxBoolean();
                                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field).Value;
                                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Key;
                                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.OptionListDefined;
                                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.OptionListExclusive;
                                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Mandatory;
                                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.OptionListId;
                                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.ResourceId;
                                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Modifiable;
                                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.FieldLabel;
                                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.FieldName;
                                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Tag;
                                    }
                                    else
                                    {
                                        // MxDouble copies DecimalPlaces, MaximumValue,
                                        // MinimumValue and Value by plain assignment. This method
                                        // does no rounding or range check of its own, so the
                                        // values pass through exactly as the source holds them.
                                        if (((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.GetType() == typeof(Valraria.Data.MxDouble))
                                        {
                                            ((KeyFieldDefinition)ReturnValue[i]).Field = new MxDouble();
                                            ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).DecimalPlaces = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field).DecimalPlaces;
                                            ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).MaximumValue = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field).MaximumValue;
                                            ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).MinimumValue = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field).MinimumValue;
                                            ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field).Value;
                                            ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Key;
                                            ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.OptionListDefined;
                                            ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.OptionListExclusive;
                                            ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Mandatory;
                                            ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.OptionListId;
                                            ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.ResourceId;
                                            ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Modifiable;
                                            ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.FieldLabel;
                                            ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.FieldName;
                                            ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Tag;
                                        }
                                        else
                                        {
                                            // MxDateTimePattern is read from the static
                                            // Valraria.Data.MxDateTime.MxDateTimePattern, not
                                            // from the source field. Every returned MxDateTime
                                            // therefore carries the library's current pattern.
                                            if (((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.GetType() == typeof(Valraria.Data.MxDateTime))
                                            {
                                                ((KeyFieldDefinition)ReturnValue[i]).Field = new MxDateTime();
                                                ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).NullPossible = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field).NullPossible;
                                                ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).TimeValue = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field).TimeValue;
                                                ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).DateValue = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field).DateValue;
                                                ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field).Value;
                                                ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                                                ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Key;
                                                ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.OptionListDefined;
                                                ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.OptionListExclusive;
                                                ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Mandatory;
                                                ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.OptionListId;
                                                ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.ResourceId;
                                                ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Modifiable;
                                                ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.FieldLabel;
                                                ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.FieldName;
                                                ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Tag;
                                            }
                                            else
                                            {
                                                // MxLong copies the same three type-specific values
                                                // as MxInteger: MaximumValue, MinimumValue and
                                                // Value. Each check is exact type equality, so at
                                                // most one branch in this chain can match, and the
                                                // order of the checks never changes which branch
                                                // runs.
                                                if (((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.GetType() == typeof(Valraria.Data.MxLong))
                                                {
                                                    ((KeyFieldDefinition)ReturnValue[i]).Field = new MxLong();
                                                    ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).MaximumValue = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field).MaximumValue;
                                                    ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).MinimumValue = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field).MinimumValue;
                                                    ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field).Value;
                                                    ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Key;
                                                    ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.OptionListDefined;
                                                    ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.OptionListExclusive;
                                                    ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Mandatory;
                                                    ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.OptionListId;
                                                    ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.ResourceId;
                                                    ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Modifiable;
                                                    ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.FieldLabel;
                                                    ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.FieldName;
                                                    ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Tag;
                                                }
                                                else
                                                {
                                                    // MxTable is the only Field kind with a nested
                                                    // collection, and no Value is copied for it. Its
                                                    // option list is rebuilt the same way as the
                                                    // definition's own Items, and then the shared
                                                    // properties follow.
                                                    if (((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.GetType() == typeof(Valraria.Data.MxTable))
                                                    {
                                                        ((KeyFieldDefinition)ReturnValue[i]).Field = new MxTable();
                                                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items = new Option[((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field).Items.Count];
                                                        // The same seven-property Option copy as for the
                                                        // definition's Items, this time taken from the table
                                                        // field's Items. The target array is allocated from
                                                        // the source count first. A null table Items
                                                        // therefore throws at that allocation, before any
                                                        // option is copied.
                                                        for (int j = 0; j < ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field).Items.Count; j++)
                                                        {
                                                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j] = new Option();
                                                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].Inactive = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field).Items[j].Inactive;
                                                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field).Items[j].AlternateSortValue;
                                                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].FieldValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field).Items[j].FieldValue;
                                                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].DisplayValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field).Items[j].DisplayValue;
                                                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field).Items[j].InternalOptionListId;
                                                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field).Items[j].OptionListId;
                                                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].Key = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field).Items[j].Key;
                                                        }
                                                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Key;
                                                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.OptionListDefined;
                                                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.OptionListExclusive;
                                                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Mandatory;
                                                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.OptionListId;
                                                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.ResourceId;
                                                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Modifiable;
                                                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.FieldLabel;
                                                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.FieldName;
                                                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Tag;
                                                    }
                                                    else
                                                    {
                                                        ((KeyFieldDefinition)ReturnValue[i]).Field.Key = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Key;
                                                        ((KeyFieldDefinition)ReturnValue[i]).Field.OptionListDefined = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.OptionListDefined;
                                                        ((KeyFieldDefinition)ReturnValue[i]).Field.OptionListExclusive = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.OptionListExclusive;
                                                        ((KeyFieldDefinition)ReturnValue[i]).Field.Mandatory = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Mandatory;
                                                        ((KeyFieldDefinition)ReturnValue[i]).Field.OptionListId = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.OptionListId;
                                                        ((KeyFieldDefinition)ReturnValue[i]).Field.ResourceId = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.ResourceId;
                                                        ((KeyFieldDefinition)ReturnValue[i]).Field.Modifiable = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Modifiable;
                                                        ((KeyFieldDefinition)ReturnValue[i]).Field.FieldLabel = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.FieldLabel;
                                                        ((KeyFieldDefinition)ReturnValue[i]).Field.FieldName = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.FieldName;
                                                        ((KeyFieldDefinition)ReturnValue[i]).Field.Tag = ((Valraria.Data.KeyFieldDefinition)UdfList[i]).Field.Tag;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Builds a plain UdfDefinition and reads the source only through the base
                        // definition type, so this branch needs no cast. Any KeyFieldSortValue a
                        // subclass carries is not carried over.
                        ReturnValue[i] = new UdfDefinition();
                        // Each scalar property is copied by a single assignment, and these copies
                        // do not depend on each other in order. The only ordering rule in this
                        // block is that Items must be allocated before its elements are written.
                        ReturnValue[i].CodeId = UdfList[i].CodeId;
                        ReturnValue[i].AnnuallyRecurringNoYear = UdfList[i].AnnuallyRecurringNoYear;
                        ReturnValue[i].AnnuallyRecurringWithYear = UdfList[i].AnnuallyRecurringWithYear;
                        // This is the definition-level MaximumCharacters. An MxString field has
                        // its own MaximumCharacters, which its branch below copies separately.
                        ReturnValue[i].MaximumCharacters = UdfList[i].MaximumCharacters;
                        // The Encrypted setting is copied as it stands. Nothing in this method
                        // acts on it or changes any value because of it.
                        ReturnValue[i].Encrypted = UdfList[i].Encrypted;
                        // This is the definition's own AlternateSortValue. Each option in Items
                        // has a separate AlternateSortValue, copied inside the loop below.
                        ReturnValue[i].AlternateSortValue = UdfList[i].AlternateSortValue;
                        ReturnValue[i].UserClass = UdfList[i].UserClass;
                        ReturnValue[i].UserInt = UdfList[i].UserInt;
                        // Allocated at the source option count before the loop fills it, so a
                        // count of zero gives an empty array rather than null. A null source Items
                        // throws here, and that exception is not an MxException.
                        ReturnValue[i].Items = new Option[UdfList[i].Items.Count];
                        // Walks the source options in index order, so option j of the output is
                        // always option j of the source.
                        for (int j = 0; j < UdfList[i].Items.Count; j++)
                        {
                            // A new Option is created for every element, so the returned array
                            // never holds the source's Option objects themselves.
                            ReturnValue[i].Items[j] = new Option();
                            ReturnValue[i].Items[j].Inactive = UdfList[i].Items[j].Inactive;
                            ReturnValue[i].Items[j].AlternateSortValue = UdfList[i].Items[j].AlternateSortValue;
                            ReturnValue[i].Items[j].FieldValue = UdfList[i].Items[j].FieldValue;
                            ReturnValue[i].Items[j].DisplayValue = UdfList[i].Items[j].DisplayValue;
                            ReturnValue[i].Items[j].InternalOptionListId = UdfList[i].Items[j].InternalOptionListId;
                            ReturnValue[i].Items[j].OptionListId = UdfList[i].Items[j].OptionListId;
                            // Key is the last of the seven option properties copied. The same
                            // seven are copied in every option loop in this method.
                            ReturnValue[i].Items[j].Key = UdfList[i].Items[j].Key;
                        }
                        // TypeId and DataType are both copied directly. The Field rebuild below
                        // does not use them to choose a kind; it goes by the Field object's
                        // runtime type instead.
                        ReturnValue[i].TypeId = UdfList[i].TypeId;
                        ReturnValue[i].DataType = UdfList[i].DataType;
                        ReturnValue[i].Owner = UdfList[i].Owner;
                        // The definition Key and the nested Field's Key are separate values, and
                        // each is copied from its own source.
                        ReturnValue[i].Key = UdfList[i].Key;
                        // Folder is copied as a single value. InInactiveFolder is copied
                        // separately two lines down, not worked out here from the folder.
                        ReturnValue[i].Folder = UdfList[i].Folder;
                        ReturnValue[i].SingleSelect = UdfList[i].SingleSelect;
                        // Inactive and InInactiveFolder are copied independently, and this method
                        // never derives one from the other.
                        ReturnValue[i].Inactive = UdfList[i].Inactive;
                        ReturnValue[i].InInactiveFolder = UdfList[i].InInactiveFolder;
                        // These are the definition-level Mandatory and Modifiable flags. The Field
                        // has its own Mandatory and Modifiable, copied among its shared properties
                        // below.
                        ReturnValue[i].Mandatory = UdfList[i].Mandatory;
                        ReturnValue[i].Modifiable = UdfList[i].Modifiable;
                        // The definition's FieldName is copied here. The Field's own FieldName is
                        // copied again from the Field in each branch below, and the two are never
                        // reconciled.
                        ReturnValue[i].FieldName = UdfList[i].FieldName;
                        // Tag is copied by plain assignment at both the definition level and the
                        // field level.
                        ReturnValue[i].Tag = UdfList[i].Tag;
                        // The same null rule as the key-field branch: a null source Field gives a
                        // null target Field, and the type chain below runs only for a non-null
                        // Field.
                        if (UdfList[i].Field == null)
                        {
                            // A new UdfDefinition's Field is overwritten here with an explicit
                            // null, so the copy never keeps whatever the constructor put there.
                            ReturnValue[i].Field = null;
                        }
                        else
                        {
                            // The same exact-type dispatch and the same order as the key-field
                            // branch, reading through UdfList[i].Field with no KeyFieldDefinition
                            // cast on the definition.
                            if (UdfList[i].Field.GetType() == typeof(Valraria.Data.MxInteger))
                            {
                                // A fresh MxInteger is created for the target. Value and the two
                                // bounds are copied through a cast of the source field, and the
                                // ten shared properties are copied through the base type.
                                ReturnValue[i].Field = new MxInteger();
                                ((MxInteger)ReturnValue[i].Field).Value = ((Valraria.Data.MxInteger)UdfList[i].Field).Value;
                                ((MxInteger)ReturnValue[i].Field).MaximumValue = ((Valraria.Data.MxInteger)UdfList[i].Field).MaximumValue;
                                ((MxInteger)ReturnValue[i].Field).MinimumValue = ((Valraria.Data.MxInteger)UdfList[i].Field).MinimumValue;
                                ((MxInteger)ReturnValue[i].Field).Key = UdfList[i].Field.Key;
                                ((MxInteger)ReturnValue[i].Field).OptionListDefined = UdfList[i].Field.OptionListDefined;
                                ((MxInteger)ReturnValue[i].Field).OptionListExclusive = UdfList[i].Field.OptionListExclusive;
                                ((MxInteger)ReturnValue[i].Field).Mandatory = UdfList[i].Field.Mandatory;
                                ((MxInteger)ReturnValue[i].Field).OptionListId = UdfList[i].Field.OptionListId;
                                ((MxInteger)ReturnValue[i].Field).ResourceId = UdfList[i].Field.ResourceId;
                                ((MxInteger)ReturnValue[i].Field).Modifiable = UdfList[i].Field.Modifiable;
                                ((MxInteger)ReturnValue[i].Field).FieldLabel = UdfList[i].Field.FieldLabel;
                                ((MxInteger)ReturnValue[i].Field).FieldName = UdfList[i].Field.FieldName;
                                ((MxInteger)ReturnValue[i].Field).Tag = UdfList[i].Field.Tag;
                            }
                            else
                            {
                                // Matches only a source field whose exact type is MxString.
                                if (UdfList[i].Field.GetType() == typeof(Valraria.Data.MxString))
                                {
                                    // A new MxString, filled with the two key-restriction
                                    // settings, the character limits, Value and the shared set.
                                    ReturnValue[i].Field = new MxString();
                                    ((MxString)ReturnValue[i].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)UdfList[i].Field).MustBeUserOrGroupKey;
                                    ((MxString)ReturnValue[i].Field).MustBeUserKey = ((Valraria.Data.MxString)UdfList[i].Field).MustBeUserKey;
                                    ((MxString)ReturnValue[i].Field).MaximumCharacters = ((Valraria.Data.MxString)UdfList[i].Field).MaximumCharacters;
                                    ((MxString)ReturnValue[i].Field).MinimumCharacters = ((Valraria.Data.MxString)UdfList[i].Field).MinimumCharacters;
                                    ((MxString)ReturnValue[i].Field).Value = ((Valraria.Data.MxString)UdfList[i].Field).Value;
                                    ((MxString)ReturnValue[i].Field).Key = UdfList[i].Field.Key;
                                    ((MxString)ReturnValue[i].Field).OptionListDefined = UdfList[i].Field.OptionListDefined;
                                    ((MxString)ReturnValue[i].Field).OptionListExclusive = UdfList[i].Field.OptionListExclusive;
                                    ((MxString)ReturnValue[i].Field).Mandatory = UdfList[i].Field.Mandatory;
                                    ((MxString)ReturnValue[i].Field).OptionListId = UdfList[i].Field.OptionListId;
                                    ((MxString)ReturnValue[i].Field).ResourceId = UdfList[i].Field.ResourceId;
                                    ((MxString)ReturnValue[i].Field).Modifiable = UdfList[i].Field.Modifiable;
                                    ((MxString)ReturnValue[i].Field).FieldLabel = UdfList[i].Field.FieldLabel;
                                    ((MxString)ReturnValue[i].Field).FieldName = UdfList[i].Field.FieldName;
                                    ((MxString)ReturnValue[i].Field).Tag = UdfList[i].Field.Tag;
                                }
                                else
                                {
                                    // Matches only a source field whose exact type is MxBoolean.
                                    if (UdfList[i].Field.GetType() == typeof(Valraria.Data.MxBoolean))
                                    {
                                        // A new MxBoolean. Value is its only type-specific copy.
                                        ReturnValue[i].Field = new MxBoolean();
                                        ((MxBoolean)ReturnValue[i].Field).Value = ((Valraria.Data.MxBoolean)UdfList[i].Field).Value;
                                        ((MxBoolean)ReturnValue[i].Field).Key = UdfList[i].Field.Key;
                                        ((MxBoolean)ReturnValue[i].Field).OptionListDefined = UdfList[i].Field.OptionListDefined;
                                        ((MxBoolean)ReturnValue[i].Field).OptionListExclusive = UdfList[i].Field.OptionListExclusive;
                                        ((MxBoolean)ReturnValue[i].Field).Mandatory = UdfList[i].Field.Mandatory;
                                        ((MxBoolean)ReturnValue[i].Field).OptionListId = UdfList[i].Field.OptionListId;
                                        ((MxBoolean)ReturnValue[i].Field).ResourceId = UdfList[i].Field.ResourceId;
                                        ((MxBoolean)ReturnValue[i].Field).Modifiable = UdfList[i].Field.Modifiable;
                                        ((MxBoolean)ReturnValue[i].Field).FieldLabel = UdfList[i].Field.FieldLabel;
                                        ((MxBoolean)ReturnValue[i].Field).FieldName = UdfList[i].Field.FieldName;
                                        ((MxBoolean)ReturnValue[i].Field).Tag = UdfList[i].Field.Tag;
                                    }
                                    else
                                    {
                                        // Matches only a source field whose exact type is
                                        // MxDouble.
                                        if (UdfList[i].Field.GetType() == typeof(Valraria.Data.MxDouble))
                                        {
                                            // A new MxDouble. DecimalPlaces and the bounds are
                                            // copied alongside Value, with no adjustment.
                                            ReturnValue[i].Field = new MxDouble();
                                            ((MxDouble)ReturnValue[i].Field).DecimalPlaces = ((Valraria.Data.MxDouble)UdfList[i].Field).DecimalPlaces;
                                            ((MxDouble)ReturnValue[i].Field).MaximumValue = ((Valraria.Data.MxDouble)UdfList[i].Field).MaximumValue;
                                            ((MxDouble)ReturnValue[i].Field).MinimumValue = ((Valraria.Data.MxDouble)UdfList[i].Field).MinimumValue;
                                            ((MxDouble)ReturnValue[i].Field).Value = ((Valraria.Data.MxDouble)UdfList[i].Field).Value;
                                            ((MxDouble)ReturnValue[i].Field).Key = UdfList[i].Field.Key;
                                            ((MxDouble)ReturnValue[i].Field).OptionListDefined = UdfList[i].Field.OptionListDefined;
                                            ((MxDouble)ReturnValue[i].Field).OptionListExclusive = UdfList[i].Field.OptionListExclusive;
                                            ((MxDouble)ReturnValue[i].Field).Mandatory = UdfList[i].Field.Mandatory;
                                            ((MxDouble)ReturnValue[i].Field).OptionListId = UdfList[i].Field.OptionListId;
                                            ((MxDouble)ReturnValue[i].Field).ResourceId = UdfList[i].Field.ResourceId;
                                            ((MxDouble)ReturnValue[i].Field).Modifiable = UdfList[i].Field.Modifiable;
                                            ((MxDouble)ReturnValue[i].Field).FieldLabel = UdfList[i].Field.FieldLabel;
                                            ((MxDouble)ReturnValue[i].Field).FieldName = UdfList[i].Field.FieldName;
                                            ((MxDouble)ReturnValue[i].Field).Tag = UdfList[i].Field.Tag;
                                        }
                                        else
                                        {
                                            // Matches only a source field whose exact type is
                                            // MxDateTime.
                                            if (UdfList[i].Field.GetType() == typeof(Valraria.Data.MxDateTime))
                                            {
                                                // NullPossible, TimeValue, DateValue and Value come
                                                // from the source field. The pattern is filled from
                                                // the static member, the same way as in the
                                                // key-field branch.
                                                ReturnValue[i].Field = new MxDateTime();
                                                ((MxDateTime)ReturnValue[i].Field).NullPossible = ((Valraria.Data.MxDateTime)UdfList[i].Field).NullPossible;
                                                ((MxDateTime)ReturnValue[i].Field).TimeValue = ((Valraria.Data.MxDateTime)UdfList[i].Field).TimeValue;
                                                ((MxDateTime)ReturnValue[i].Field).DateValue = ((Valraria.Data.MxDateTime)UdfList[i].Field).DateValue;
                                                ((MxDateTime)ReturnValue[i].Field).Value = ((Valraria.Data.MxDateTime)UdfList[i].Field).Value;
                                                ((MxDateTime)ReturnValue[i].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                                                ((MxDateTime)ReturnValue[i].Field).Key = UdfList[i].Field.Key;
                                                ((MxDateTime)ReturnValue[i].Field).OptionListDefined = UdfList[i].Field.OptionListDefined;
                                                ((MxDateTime)ReturnValue[i].Field).OptionListExclusive = UdfList[i].Field.OptionListExclusive;
                                                ((MxDateTime)ReturnValue[i].Field).Mandatory = UdfList[i].Field.Mandatory;
                                                ((MxDateTime)ReturnValue[i].Field).OptionListId = UdfList[i].Field.OptionListId;
                                                ((MxDateTime)ReturnValue[i].Field).ResourceId = UdfList[i].Field.ResourceId;
                                                ((MxDateTime)ReturnValue[i].Field).Modifiable = UdfList[i].Field.Modifiable;
                                                ((MxDateTime)ReturnValue[i].Field).FieldLabel = UdfList[i].Field.FieldLabel;
                                                ((MxDateTime)ReturnValue[i].Field).FieldName = UdfList[i].Field.FieldName;
                                                ((MxDateTime)ReturnValue[i].Field).Tag = UdfList[i].Field.Tag;
                                            }
                                            else
                                            {
                                                // Matches only a source field whose exact type is
                                                // MxLong.
                                                if (UdfList[i].Field.GetType() == typeof(Valraria.Data.MxLong))
                                                {
                                                    // A new MxLong with MaximumValue, MinimumValue and
                                                    // Value copied through a cast, and then the shared
                                                    // set.
                                                    ReturnValue[i].Field = new MxLong();
                                                    ((MxLong)ReturnValue[i].Field).MaximumValue = ((Valraria.Data.MxLong)UdfList[i].Field).MaximumValue;
                                                    ((MxLong)ReturnValue[i].Field).MinimumValue = ((Valraria.Data.MxLong)UdfList[i].Field).MinimumValue;
                                                    ((MxLong)ReturnValue[i].Field).Value = ((Valraria.Data.MxLong)UdfList[i].Field).Value;
                                                    ((MxLong)ReturnValue[i].Field).Key = UdfList[i].Field.Key;
                                                    ((MxLong)ReturnValue[i].Field).OptionListDefined = UdfList[i].Field.OptionListDefined;
                                                    ((MxLong)ReturnValue[i].Field).OptionListExclusive = UdfList[i].Field.OptionListExclusive;
                                                    ((MxLong)ReturnValue[i].Field).Mandatory = UdfList[i].Field.Mandatory;
                                                    ((MxLong)ReturnValue[i].Field).OptionListId = UdfList[i].Field.OptionListId;
                                                    ((MxLong)ReturnValue[i].Field).ResourceId = UdfList[i].Field.ResourceId;
                                                    ((MxLong)ReturnValue[i].Field).Modifiable = UdfList[i].Field.Modifiable;
                                                    ((MxLong)ReturnValue[i].Field).FieldLabel = UdfList[i].Field.FieldLabel;
                                                    ((MxLong)ReturnValue[i].Field).FieldName = UdfList[i].Field.FieldName;
                                                    ((MxLong)ReturnValue[i].Field).Tag = UdfList[i].Field.Tag;
                                                }
                                                else
                                                {
                                                    // Matches only a source field whose exact type is
                                                    // MxTable, the last kind tested before the fallback.
                                                    if (UdfList[i].Field.GetType() == typeof(Valraria.Data.MxTable))
                                                    {
                                                        // A new MxTable. Its Items array is then sized to
                                                        // the source table's option count.
                                                        ReturnValue[i].Field = new MxTable();
                                                        ((MxTable)ReturnValue[i].Field).Items = new Option[((Valraria.Data.MxTable)UdfList[i].Field).Items.Count];
                                                        // Copies each table option into a new Option at the
                                                        // same index, with the seven properties used in
                                                        // every option loop here.
                                                        for (int j = 0; j < ((Valraria.Data.MxTable)UdfList[i].Field).Items.Count; j++)
                                                        {
                                                            ((MxTable)ReturnValue[i].Field).Items[j] = new Option();
                                                            ((MxTable)ReturnValue[i].Field).Items[j].Inactive = ((Valraria.Data.MxTable)UdfList[i].Field).Items[j].Inactive;
                                                            ((MxTable)ReturnValue[i].Field).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)UdfList[i].Field).Items[j].AlternateSortValue;
                                                            ((MxTable)ReturnValue[i].Field).Items[j].FieldValue = ((Valraria.Data.MxTable)UdfList[i].Field).Items[j].FieldValue;
                                                            ((MxTable)ReturnValue[i].Field).Items[j].DisplayValue = ((Valraria.Data.MxTable)UdfList[i].Field).Items[j].DisplayValue;
                                                            ((MxTable)ReturnValue[i].Field).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)UdfList[i].Field).Items[j].InternalOptionListId;
                                                            ((MxTable)ReturnValue[i].Field).Items[j].OptionListId = ((Valraria.Data.MxTable)UdfList[i].Field).Items[j].OptionListId;
                                                            ((MxTable)ReturnValue[i].Field).Items[j].Key = ((Valraria.Data.MxTable)UdfList[i].Field).Items[j].Key;
                                                        }
                                                        ((MxTable)ReturnValue[i].Field).Key = UdfList[i].Field.Key;
                                                        ((MxTable)ReturnValue[i].Field).OptionListDefined = UdfList[i].Field.OptionListDefined;
                                                        ((MxTable)ReturnValue[i].Field).OptionListExclusive = UdfList[i].Field.OptionListExclusive;
                                                        ((MxTable)ReturnValue[i].Field).Mandatory = UdfList[i].Field.Mandatory;
                                                        ((MxTable)ReturnValue[i].Field).OptionListId = UdfList[i].Field.OptionListId;
                                                        ((MxTable)ReturnValue[i].Field).ResourceId = UdfList[i].Field.ResourceId;
                                                        ((MxTable)ReturnValue[i].Field).Modifiable = UdfList[i].Field.Modifiable;
                                                        ((MxTable)ReturnValue[i].Field).FieldLabel = UdfList[i].Field.FieldLabel;
                                                        ((MxTable)ReturnValue[i].Field).FieldName = UdfList[i].Field.FieldName;
                                                        ((MxTable)ReturnValue[i].Field).Tag = UdfList[i].Field.Tag;
                                                    }
                                                    else
                                                    {
                                                        // Reached only when the source Field is non-null and
                                                        // of a type not matched above, which includes
                                                        // subclasses of any matched kind. No new Field
                                                        // object is created on this path. The shared
                                                        // properties are written into whatever Field the new
                                                        // UdfDefinition already holds.
                                                        ReturnValue[i].Field.Key = UdfList[i].Field.Key;
                                                        // The same ten shared properties as every typed
                                                        // branch, Key through Tag, and in the same order.
                                                        ReturnValue[i].Field.OptionListDefined = UdfList[i].Field.OptionListDefined;
                                                        ReturnValue[i].Field.OptionListExclusive = UdfList[i].Field.OptionListExclusive;
                                                        ReturnValue[i].Field.Mandatory = UdfList[i].Field.Mandatory;
                                                        // OptionListId is copied on its own.
                                                        // OptionListDefined and OptionListExclusive, on the
                                                        // lines around it, are copied independently, and
                                                        // nothing here checks them against each other.
                                                        ReturnValue[i].Field.OptionListId = UdfList[i].Field.OptionListId;
                                                        ReturnValue[i].Field.ResourceId = UdfList[i].Field.ResourceId;
                                                        ReturnValue[i].Field.Modifiable = UdfList[i].Field.Modifiable;
                                                        // FieldLabel is copied even though
                                                        // PopulateFieldLabels was turned off before the
                                                        // read. It carries whatever value the read left.
                                                        ReturnValue[i].Field.FieldLabel = UdfList[i].Field.FieldLabel;
                                                        ReturnValue[i].Field.FieldName = UdfList[i].Field.FieldName;
                                                        // Tag is the last shared property copied. After it,
                                                        // control returns to the loop for the next source
                                                        // entry.
                                                        ReturnValue[i].Field.Tag = UdfList[i].Field.Tag;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        catch (MxException e)
        {
            // Reports failure. ReturnValue is not reset here. It holds either the caller's
            // original array, if the failure came before the output was allocated, or the new,
            // partly filled one.
            bRetVal = false;
            // A new ErrorMessage is built for each failure. It is the only place errMsg becomes
            // non-null.
            errMsg = new ErrorMessage();
            // Detail is taken from the exception's ErrorDetail property.
            errMsg.Detail = e.ErrorDetail;
            // Message is taken from the exception's ErrorMessage property, not from the Message
            // property of the base Exception class.
            errMsg.Message = e.ErrorMessage;
        }
        // Single exit point: true after a complete copy, and false only after the MxException
        // handler has run and filled errMsg.
        return bRetVal;
    }
}
