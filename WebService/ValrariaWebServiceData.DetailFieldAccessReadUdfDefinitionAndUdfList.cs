/*
 * Exposes a SOAP web method that reads the user-defined field definitions under a parent key and
 * converts each one into the service's own definition types, copying property by property. Control
 * runs from the login string to a DetailFieldAccess made by the address book master, then to one
 * read call. The result is walked entry by entry, branching on the exact runtime type of each
 * definition and, nested inside, on the exact runtime type of its Field value. Converted entries
 * go back through the ref array and success or failure through the bool return. A library
 * MxException is reported through the out ErrorMessage instead of being thrown.
 */
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Services.Configuration;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Contract: sLoginString opens the field access, and sParentKey and bEvenEmpty are passed
    /// unchanged to the read. On success, ReturnValue is replaced by a new array with one slot per
    /// list entry, errMsg is null and the result is true. On MxException the result is false and
    /// errMsg is filled. ReturnValue then holds the caller's original array if the throw came
    /// before the new array was assigned, or the new, partly filled array if it came during
    /// copying.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessReadUdfDefinitionAndUdfList(
        string sLoginString,
        string sParentKey,
        bool bEvenEmpty,
        ref UdfDefinition[] ReturnValue,
        out ErrorMessage errMsg
    )
    {
        // Starts as true. Only the MxException handler sets it to false, so every path that
        // reaches the return without entering that handler reports success, including an empty
        // result list.
        bool bRetVal = true;
        // errMsg is an out parameter and must be assigned on every path before returning. Clearing
        // it first means callers see null on success and an object only after a caught
        // MxException.
        errMsg = null;
        // Everything from getting the master through the whole copy loop runs inside this block.
        // An MxException raised at any step, including by a property getter read during copying,
        // becomes an ErrorMessage rather than escaping the method. Exceptions of any other type
        // are not caught here and leave the method.
        try
        {
            // GetAddressBookMaster is defined in another part of this partial class. Its result is
            // used only to create the field access object for this one call.
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();

            // The login string is handed straight to CreateDetailFieldAccess. This method neither
            // checks nor trims it, so any rejection of the login surfaces from that call, and
            // reaches the caller as errMsg only if it is raised as an MxException.
            DetailFieldAccess oDetailFieldAccess = oAddressBookMaster.CreateDetailFieldAccess(sLoginString);
            // Set before ReadUdfDefinitionAndUdfList so that it is in force for that read. The
            // FieldLabel values copied further down are whatever the read produced under this
            // setting; this method adds no labels of its own.
            oDetailFieldAccess.PopulateFieldLabels = false;
            // sParentKey and bEvenEmpty are forwarded as they are. Which definitions bEvenEmpty
            // includes is decided inside the read call. This method then copies every entry the
            // returned list holds, null entries included.
            UdfDefinitionList oUdfDefinitionList = oDetailFieldAccess.ReadUdfDefinitionAndUdfList(sParentKey, bEvenEmpty);
            // The output has exactly as many slots as the list has entries, so index i in
            // ReturnValue matches index i in the source. Example: a list of 3 entries gives a new
            // array of length 3, and an empty list gives a zero-length array, skipping the loop
            // and returning true. This replaces the caller's array rather than reusing it.
            ReturnValue = new UdfDefinition[oUdfDefinitionList.Count];
            // Each pass fills slot i through exactly one of three branches: a null entry, an entry
            // whose exact type is Valraria.Data.KeyFieldDefinition, or any other entry.
            for (int i = 0; i < oUdfDefinitionList.Count; i++)
            {
                // Null entries stay null at the same index instead of being dropped, so later
                // entries never shift position. Example: source [null, def] gives output [null,
                // copy of def].
                if (oUdfDefinitionList[i] == null)
                {
                    // New array slots already start as null, so this assignment leaves the slot as
                    // it was.
                    ReturnValue[i] = null;
                }
                else if (oUdfDefinitionList[i].GetType() == typeof(Valraria.Data.KeyFieldDefinition))
                {
                    // The test above compares exact runtime types, so only objects whose type is
                    // KeyFieldDefinition itself come here; a subclass of it fails the equality and
                    // goes to the plain branch. The new object sits in a UdfDefinition slot and is
                    // reached through an as-cast on each following line. KeyFieldSortValue is read
                    // from the key-field type directly; the other members are read through an
                    // upcast to Valraria.Data.UdfDefinition, so they resolve as declared on that
                    // base type.
                    ReturnValue[i] = new KeyFieldDefinition();
                    ((ReturnValue[i] as KeyFieldDefinition)).KeyFieldSortValue = ((oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).KeyFieldSortValue;
                    ((ReturnValue[i] as KeyFieldDefinition)).CodeId = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).CodeId;
                    ((ReturnValue[i] as KeyFieldDefinition)).AnnuallyRecurringNoYear = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).AnnuallyRecurringNoYear;
                    ((ReturnValue[i] as KeyFieldDefinition)).AnnuallyRecurringWithYear = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).AnnuallyRecurringWithYear;
                    ((ReturnValue[i] as KeyFieldDefinition)).MaximumCharacters = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).MaximumCharacters;
                    ((ReturnValue[i] as KeyFieldDefinition)).Encrypted = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Encrypted;
                    ((ReturnValue[i] as KeyFieldDefinition)).AlternateSortValue = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).AlternateSortValue;
                    ((ReturnValue[i] as KeyFieldDefinition)).UserClass = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).UserClass;
                    ((ReturnValue[i] as KeyFieldDefinition)).UserInt = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).UserInt;
                    ((ReturnValue[i] as KeyFieldDefinition)).Items = new Option[((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Items.Count];
                    // Rebuilds the definition's option list as a freshly sized Option array with a
                    // new Option per entry, so no source option object ends up in the output.
                    // Precondition: the source Items is non-null, because its Count is read
                    // unchecked. Key is read through a cast of each item to
                    // Valraria.Data.MxObject, and the other option properties are read directly.
                    // Example: two source options give an output Items of length 2, filled at j =
                    // 0 and 1.
                    for (int j = 0; j < ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Items.Count; j++)
                    {
                        ((ReturnValue[i] as KeyFieldDefinition)).Items[j] = new Option();
                        ((ReturnValue[i] as KeyFieldDefinition)).Items[j].Inactive = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Items[j].Inactive;
                        ((ReturnValue[i] as KeyFieldDefinition)).Items[j].AlternateSortValue = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Items[j].AlternateSortValue;
                        ((ReturnValue[i] as KeyFieldDefinition)).Items[j].FieldValue = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Items[j].FieldValue;
                        ((ReturnValue[i] as KeyFieldDefinition)).Items[j].DisplayValue = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Items[j].DisplayValue;
                        ((ReturnValue[i] as KeyFieldDefinition)).Items[j].InternalOptionListId = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Items[j].InternalOptionListId;
                        ((ReturnValue[i] as KeyFieldDefinition)).Items[j].OptionListId = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Items[j].OptionListId;
                        ((ReturnValue[i] as KeyFieldDefinition)).Items[j].Key = ((Valraria.Data.MxObject)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Items[j]).Key;
                    }
                    ((ReturnValue[i] as KeyFieldDefinition)).TypeId = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).TypeId;
                    ((ReturnValue[i] as KeyFieldDefinition)).DataType = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).DataType;
                    ((ReturnValue[i] as KeyFieldDefinition)).Owner = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Owner;
                    ((ReturnValue[i] as KeyFieldDefinition)).Key = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Key;
                    ((ReturnValue[i] as KeyFieldDefinition)).Folder = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Folder;
                    ((ReturnValue[i] as KeyFieldDefinition)).SingleSelect = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).SingleSelect;
                    ((ReturnValue[i] as KeyFieldDefinition)).Inactive = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Inactive;
                    ((ReturnValue[i] as KeyFieldDefinition)).InInactiveFolder = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).InInactiveFolder;
                    ((ReturnValue[i] as KeyFieldDefinition)).Mandatory = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Mandatory;
                    ((ReturnValue[i] as KeyFieldDefinition)).Modifiable = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Modifiable;
                    ((ReturnValue[i] as KeyFieldDefinition)).FieldName = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).FieldName;
                    ((ReturnValue[i] as KeyFieldDefinition)).Tag = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Tag;
                    // A null Field is carried over as null. Otherwise a chain of tests on the
                    // source Field's exact runtime type picks a branch. Each typed branch creates
                    // the matching service-side field, copies its type-specific members, then
                    // copies the members every branch shares: Key, OptionListDefined,
                    // OptionListExclusive, Mandatory, OptionListId, ResourceId, Modifiable,
                    // FieldLabel, FieldName and Tag.
                    if (((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field == null)
                    {
                        ((ReturnValue[i] as KeyFieldDefinition)).Field = null;
                    }
                    else
                    {
                        // Seven exact-type tests follow: MxInteger, MxString, MxBoolean, MxDouble,
                        // MxDateTime, MxLong and MxTable. Because each uses GetType equality, at
                        // most one can match and their order does not change the outcome; a
                        // subclass of any of them matches none and falls to the last else.
                        // MxInteger's Value, MinimumValue and MaximumValue are copied as given,
                        // with no check of Value against the limits.
                        if (((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field.GetType() == typeof(Valraria.Data.MxInteger))
                        {
                            ((ReturnValue[i] as KeyFieldDefinition)).Field = new MxInteger();
                            ((MxInteger)((ReturnValue[i] as KeyFieldDefinition)).Field).Value = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field).Value;
                            ((MxInteger)((ReturnValue[i] as KeyFieldDefinition)).Field).MaximumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field).MaximumValue;
                            ((MxInteger)((ReturnValue[i] as KeyFieldDefinition)).Field).MinimumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field).MinimumValue;
                            ((MxInteger)((ReturnValue[i] as KeyFieldDefinition)).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).Key;
                            ((MxInteger)((ReturnValue[i] as KeyFieldDefinition)).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).OptionListDefined;
                            ((MxInteger)((ReturnValue[i] as KeyFieldDefinition)).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).OptionListExclusive;
                            ((MxInteger)((ReturnValue[i] as KeyFieldDefinition)).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).Mandatory;
                            ((MxInteger)((ReturnValue[i] as KeyFieldDefinition)).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).OptionListId;
                            ((MxInteger)((ReturnValue[i] as KeyFieldDefinition)).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).ResourceId;
                            ((MxInteger)((ReturnValue[i] as KeyFieldDefinition)).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).Modifiable;
                            ((MxInteger)((ReturnValue[i] as KeyFieldDefinition)).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).FieldLabel;
                            ((MxInteger)((ReturnValue[i] as KeyFieldDefinition)).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).FieldName;
                            ((MxInteger)((ReturnValue[i] as KeyFieldDefinition)).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).Tag;
                        }

                        else if (((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field.GetType() == typeof(Valraria.Data.MxString))
                        {
                            ((ReturnValue[i] as KeyFieldDefinition)).Field = new MxString();
                            ((MxString)((ReturnValue[i] as KeyFieldDefinition)).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field).MustBeUserOrGroupKey;
                            ((MxString)((ReturnValue[i] as KeyFieldDefinition)).Field).MustBeUserKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field).MustBeUserKey;
                            ((MxString)((ReturnValue[i] as KeyFieldDefinition)).Field).MaximumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field).MaximumCharacters;
                            ((MxString)((ReturnValue[i] as KeyFieldDefinition)).Field).MinimumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field).MinimumCharacters;
                            ((MxString)((ReturnValue[i] as KeyFieldDefinition)).Field).Value = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field).Value;
                            ((MxString)((ReturnValue[i] as KeyFieldDefinition)).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).Key;
                            ((MxString)((ReturnValue[i] as KeyFieldDefinition)).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).OptionListDefined;
                            ((MxString)((ReturnValue[i] as KeyFieldDefinition)).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).OptionListExclusive;
                            ((MxString)((ReturnValue[i] as KeyFieldDefinition)).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).Mandatory;
                            ((MxString)((ReturnValue[i] as KeyFieldDefinition)).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).OptionListId;
                            ((MxString)((ReturnValue[i] as KeyFieldDefinition)).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).ResourceId;
                            ((MxString)((ReturnValue[i] as KeyFieldDefinition)).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).Modifiable;
                            ((MxString)((ReturnValue[i] as KeyFieldDefinition)).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).FieldLabel;
                            ((MxString)((ReturnValue[i] as KeyFieldDefinition)).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).FieldName;
                            ((MxString)((ReturnValue[i] as KeyFieldDefinition)).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).Tag;
                        }

                        else if (((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field.GetType() == typeof(Valraria.Data.MxBoolean))
                        {
                            ((ReturnValue[i] as KeyFieldDefinition)).Field = new MxBoolean();
                            ((MxBoolean)((ReturnValue[i] as KeyFieldDefinition)).Field).Value = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field).Value;
                            ((MxBoolean)((ReturnValue[i] as KeyFieldDefinition)).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).Key;
                            ((MxBoolean)((ReturnValue[i] as KeyFieldDefinition)).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).OptionListDefined;
                            ((MxBoolean)((ReturnValue[i] as KeyFieldDefinition)).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).OptionListExclusive;
                            ((MxBoolean)((ReturnValue[i] as KeyFieldDefinition)).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).Mandatory;
                            ((MxBoolean)((ReturnValue[i] as KeyFieldDefinition)).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).OptionListId;
                            ((MxBoolean)((ReturnValue[i] as KeyFieldDefinition)).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).ResourceId;
                            ((MxBoolean)((ReturnValue[i] as KeyFieldDefinition)).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).Modifiable;
                            ((MxBoolean)((ReturnValue[i] as KeyFieldDefinition)).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).FieldLabel;
                            ((MxBoolean)((ReturnValue[i] as KeyFieldDefinition)).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).FieldName;
                            ((MxBoolean)((ReturnValue[i] as KeyFieldDefinition)).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).Tag;
                        }

                        else if (((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field.GetType() == typeof(Valraria.Data.MxDouble))
                        {
                            ((ReturnValue[i] as KeyFieldDefinition)).Field = new MxDouble();
                            ((MxDouble)((ReturnValue[i] as KeyFieldDefinition)).Field).DecimalPlaces = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field).DecimalPlaces;
                            ((MxDouble)((ReturnValue[i] as KeyFieldDefinition)).Field).MaximumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field).MaximumValue;
                            ((MxDouble)((ReturnValue[i] as KeyFieldDefinition)).Field).MinimumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field).MinimumValue;
                            ((MxDouble)((ReturnValue[i] as KeyFieldDefinition)).Field).Value = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field).Value;
                            ((MxDouble)((ReturnValue[i] as KeyFieldDefinition)).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).Key;
                            ((MxDouble)((ReturnValue[i] as KeyFieldDefinition)).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).OptionListDefined;
                            ((MxDouble)((ReturnValue[i] as KeyFieldDefinition)).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).OptionListExclusive;
                            ((MxDouble)((ReturnValue[i] as KeyFieldDefinition)).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).Mandatory;
                            ((MxDouble)((ReturnValue[i] as KeyFieldDefinition)).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).OptionListId;
                            ((MxDouble)((ReturnValue[i] as KeyFieldDefinition)).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).ResourceId;
                            ((MxDouble)((ReturnValue[i] as KeyFieldDefinition)).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).Modifiable;
                            ((MxDouble)((ReturnValue[i] as KeyFieldDefinition)).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).FieldLabel;
                            ((MxDouble)((ReturnValue[i] as KeyFieldDefinition)).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).FieldName;
                            ((MxDouble)((ReturnValue[i] as KeyFieldDefinition)).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).Tag;
                        }

                        else if (((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field.GetType() == typeof(Valraria.Data.MxDateTime))
                        {
                            ((ReturnValue[i] as KeyFieldDefinition)).Field = new MxDateTime();
                            ((MxDateTime)((ReturnValue[i] as KeyFieldDefinition)).Field).NullPossible = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field).NullPossible;
                            ((MxDateTime)((ReturnValue[i] as KeyFieldDefinition)).Field).TimeValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field).TimeValue;
                            ((MxDateTime)((ReturnValue[i] as KeyFieldDefinition)).Field).DateValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field).DateValue;
                            ((MxDateTime)((ReturnValue[i] as KeyFieldDefinition)).Field).Value = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field).Value;
                            ((MxDateTime)((ReturnValue[i] as KeyFieldDefinition)).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                            ((MxDateTime)((ReturnValue[i] as KeyFieldDefinition)).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).Key;
                            ((MxDateTime)((ReturnValue[i] as KeyFieldDefinition)).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).OptionListDefined;
                            ((MxDateTime)((ReturnValue[i] as KeyFieldDefinition)).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).OptionListExclusive;
                            ((MxDateTime)((ReturnValue[i] as KeyFieldDefinition)).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).Mandatory;
                            ((MxDateTime)((ReturnValue[i] as KeyFieldDefinition)).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).OptionListId;
                            ((MxDateTime)((ReturnValue[i] as KeyFieldDefinition)).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).ResourceId;
                            ((MxDateTime)((ReturnValue[i] as KeyFieldDefinition)).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).Modifiable;
                            ((MxDateTime)((ReturnValue[i] as KeyFieldDefinition)).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).FieldLabel;
                            ((MxDateTime)((ReturnValue[i] as KeyFieldDefinition)).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).FieldName;
                            ((MxDateTime)((ReturnValue[i] as KeyFieldDefinition)).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).Tag;
                        }

                        else if (((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field.GetType() == typeof(Valraria.Data.MxLong))
                        {
                            ((ReturnValue[i] as KeyFieldDefinition)).Field = new MxLong();
                            ((MxLong)((ReturnValue[i] as KeyFieldDefinition)).Field).MaximumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field).MaximumValue;
                            ((MxLong)((ReturnValue[i] as KeyFieldDefinition)).Field).MinimumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field).MinimumValue;
                            ((MxLong)((ReturnValue[i] as KeyFieldDefinition)).Field).Value = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field).Value;
                            ((MxLong)((ReturnValue[i] as KeyFieldDefinition)).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).Key;
                            ((MxLong)((ReturnValue[i] as KeyFieldDefinition)).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).OptionListDefined;
                            ((MxLong)((ReturnValue[i] as KeyFieldDefinition)).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).OptionListExclusive;
                            ((MxLong)((ReturnValue[i] as KeyFieldDefinition)).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).Mandatory;
                            ((MxLong)((ReturnValue[i] as KeyFieldDefinition)).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).OptionListId;
                            ((MxLong)((ReturnValue[i] as KeyFieldDefinition)).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).ResourceId;
                            ((MxLong)((ReturnValue[i] as KeyFieldDefinition)).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).Modifiable;
                            ((MxLong)((ReturnValue[i] as KeyFieldDefinition)).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).FieldLabel;
                            ((MxLong)((ReturnValue[i] as KeyFieldDefinition)).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).FieldName;
                            ((MxLong)((ReturnValue[i] as KeyFieldDefinition)).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).Tag;
                        }

                        else if (((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field.GetType() == typeof(Valraria.Data.MxTable))
                        {
                            ((ReturnValue[i] as KeyFieldDefinition)).Field = new MxTable();
                            ((MxTable)((ReturnValue[i] as KeyFieldDefinition)).Field).Items = new Option[((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field).Items.Count];
                            // MxTable carries its own option list, separate from the
                            // definition-level Items copied earlier. It is rebuilt the same way: a
                            // new Option array sized from the source Count, and a new Option per
                            // entry with Key read through Valraria.Data.MxObject. Precondition:
                            // the table's Items is non-null. The shared field members follow the
                            // loop.
                            for (int j = 0; j < ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field).Items.Count; j++)
                            {
                                ((MxTable)((ReturnValue[i] as KeyFieldDefinition)).Field).Items[j] = new Option();
                                ((MxTable)((ReturnValue[i] as KeyFieldDefinition)).Field).Items[j].Inactive = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field).Items[j].Inactive;
                                ((MxTable)((ReturnValue[i] as KeyFieldDefinition)).Field).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field).Items[j].AlternateSortValue;
                                ((MxTable)((ReturnValue[i] as KeyFieldDefinition)).Field).Items[j].FieldValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field).Items[j].FieldValue;
                                ((MxTable)((ReturnValue[i] as KeyFieldDefinition)).Field).Items[j].DisplayValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field).Items[j].DisplayValue;
                                ((MxTable)((ReturnValue[i] as KeyFieldDefinition)).Field).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field).Items[j].InternalOptionListId;
                                ((MxTable)((ReturnValue[i] as KeyFieldDefinition)).Field).Items[j].OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field).Items[j].OptionListId;
                                ((MxTable)((ReturnValue[i] as KeyFieldDefinition)).Field).Items[j].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field).Items[j]).Key;
                            }
                            ((MxTable)((ReturnValue[i] as KeyFieldDefinition)).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).Key;
                            ((MxTable)((ReturnValue[i] as KeyFieldDefinition)).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).OptionListDefined;
                            ((MxTable)((ReturnValue[i] as KeyFieldDefinition)).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).OptionListExclusive;
                            ((MxTable)((ReturnValue[i] as KeyFieldDefinition)).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).Mandatory;
                            ((MxTable)((ReturnValue[i] as KeyFieldDefinition)).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).OptionListId;
                            ((MxTable)((ReturnValue[i] as KeyFieldDefinition)).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).ResourceId;
                            ((MxTable)((ReturnValue[i] as KeyFieldDefinition)).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).Modifiable;
                            ((MxTable)((ReturnValue[i] as KeyFieldDefinition)).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).FieldLabel;
                            ((MxTable)((ReturnValue[i] as KeyFieldDefinition)).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).FieldName;
                            ((MxTable)((ReturnValue[i] as KeyFieldDefinition)).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field)).Tag;
                        }

                        else
                        {
                            ((ReturnValue[i] as KeyFieldDefinition)).Field.Key = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field.Key;
                            ((ReturnValue[i] as KeyFieldDefinition)).Field.OptionListDefined = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field.OptionListDefined;
                            ((ReturnValue[i] as KeyFieldDefinition)).Field.OptionListExclusive = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field.OptionListExclusive;
                            ((ReturnValue[i] as KeyFieldDefinition)).Field.Mandatory = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field.Mandatory;
                            ((ReturnValue[i] as KeyFieldDefinition)).Field.OptionListId = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field.OptionListId;
                            ((ReturnValue[i] as KeyFieldDefinition)).Field.ResourceId = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field.ResourceId;
                            ((ReturnValue[i] as KeyFieldDefinition)).Field.Modifiable = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field.Modifiable;
                            ((ReturnValue[i] as KeyFieldDefinition)).Field.FieldLabel = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field.FieldLabel;
                            ((ReturnValue[i] as KeyFieldDefinition)).Field.FieldName = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field.FieldName;
                            ((ReturnValue[i] as KeyFieldDefinition)).Field.Tag = ((Valraria.Data.UdfDefinition)(oUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition)).Field.Tag;
                        }
                    }

                }
                else
                {
                    // Any non-null entry that is not exactly a KeyFieldDefinition becomes a plain
                    // UdfDefinition.
                    ReturnValue[i] = new UdfDefinition();
                    // This branch mirrors the key-field branch member for member, except for
                    // KeyFieldSortValue, which only the key-field type has. It reads each value
                    // straight off the list entry without the upcasts used above.
                    ReturnValue[i].CodeId = oUdfDefinitionList[i].CodeId;
                    // AnnuallyRecurringNoYear and AnnuallyRecurringWithYear are copied as two
                    // independent flags; nothing here checks how they combine.
                    ReturnValue[i].AnnuallyRecurringNoYear = oUdfDefinitionList[i].AnnuallyRecurringNoYear;
                    ReturnValue[i].AnnuallyRecurringWithYear = oUdfDefinitionList[i].AnnuallyRecurringWithYear;
                    // This definition-level MaximumCharacters is separate from the
                    // MaximumCharacters on an MxString Field copied below. Both are carried over,
                    // and neither is checked against the other.
                    ReturnValue[i].MaximumCharacters = oUdfDefinitionList[i].MaximumCharacters;
                    // Copied as a flag only; no value in this method is transformed because of it.
                    ReturnValue[i].Encrypted = oUdfDefinitionList[i].Encrypted;
                    // Separate from the AlternateSortValue on each option copied in the Items
                    // loop; both levels are kept.
                    ReturnValue[i].AlternateSortValue = oUdfDefinitionList[i].AlternateSortValue;
                    // UserClass and UserInt are passed through unchanged.
                    ReturnValue[i].UserClass = oUdfDefinitionList[i].UserClass;
                    ReturnValue[i].UserInt = oUdfDefinitionList[i].UserInt;
                    // The output Items array takes its length from the source Count before any
                    // option is copied. Precondition: Items is non-null, since Count is read
                    // without a check. Example: zero source options give a zero-length array and
                    // skip the loop.
                    ReturnValue[i].Items = new Option[oUdfDefinitionList[i].Items.Count];
                    for (int j = 0; j < oUdfDefinitionList[i].Items.Count; j++)
                    {
                        // The slot must get its own new Option before any property is set, because
                        // a new array holds null in every slot and a property write would fail on
                        // it.
                        ReturnValue[i].Items[j] = new Option();
                        ReturnValue[i].Items[j].Inactive = oUdfDefinitionList[i].Items[j].Inactive;
                        ReturnValue[i].Items[j].AlternateSortValue = oUdfDefinitionList[i].Items[j].AlternateSortValue;
                        ReturnValue[i].Items[j].FieldValue = oUdfDefinitionList[i].Items[j].FieldValue;
                        ReturnValue[i].Items[j].DisplayValue = oUdfDefinitionList[i].Items[j].DisplayValue;
                        // InternalOptionListId and OptionListId are two distinct values, and both
                        // are copied for each option.
                        ReturnValue[i].Items[j].InternalOptionListId = oUdfDefinitionList[i].Items[j].InternalOptionListId;
                        ReturnValue[i].Items[j].OptionListId = oUdfDefinitionList[i].Items[j].OptionListId;
                        // Key is read through a cast of the option to Valraria.Data.MxObject, the
                        // same way as in the key-field and table option loops.
                        ReturnValue[i].Items[j].Key = ((Valraria.Data.MxObject)oUdfDefinitionList[i].Items[j]).Key;
                    }
                    // TypeId and DataType are copied as separate values; the Field branch chosen
                    // below depends only on the Field object's runtime type, not on either of
                    // them.
                    ReturnValue[i].TypeId = oUdfDefinitionList[i].TypeId;
                    ReturnValue[i].DataType = oUdfDefinitionList[i].DataType;
                    ReturnValue[i].Owner = oUdfDefinitionList[i].Owner;
                    // The definition's Key is separate from its Field's Key, which the Field
                    // branches copy later; both are carried over.
                    ReturnValue[i].Key = oUdfDefinitionList[i].Key;
                    ReturnValue[i].Folder = oUdfDefinitionList[i].Folder;
                    // Copied as a flag; the Items array keeps every source option whatever this
                    // flag says.
                    ReturnValue[i].SingleSelect = oUdfDefinitionList[i].SingleSelect;
                    // Inactive and InInactiveFolder are independent flags. A definition can arrive
                    // with either, both or neither, and both are passed through as read.
                    ReturnValue[i].Inactive = oUdfDefinitionList[i].Inactive;
                    ReturnValue[i].InInactiveFolder = oUdfDefinitionList[i].InInactiveFolder;
                    // Definition-level Mandatory, distinct from Field.Mandatory set in the Field
                    // branches. Both are copied and not reconciled, so they can differ in the
                    // output exactly as they differ in the source.
                    ReturnValue[i].Mandatory = oUdfDefinitionList[i].Mandatory;
                    // Like Mandatory, this definition-level Modifiable is separate from the
                    // Field's own Modifiable copied below.
                    ReturnValue[i].Modifiable = oUdfDefinitionList[i].Modifiable;
                    // Definition-level FieldName, copied alongside the Field's own FieldName; both
                    // are kept.
                    ReturnValue[i].FieldName = oUdfDefinitionList[i].FieldName;
                    ReturnValue[i].Tag = oUdfDefinitionList[i].Tag;
                    // The same null check and seven exact-type tests as in the key-field branch
                    // follow. A null Field stays null, and any other Field gets one branch chosen
                    // by its exact runtime type.
                    if (oUdfDefinitionList[i].Field == null)
                    {
                        ReturnValue[i].Field = null;
                    }
                    else
                    {
                        // Reads the source Field directly instead of through the
                        // KeyFieldDefinition upcast, but otherwise copies the same members as the
                        // matching key-field branch. A change to either chain needs the same
                        // change in the other to keep both kinds of definition converted alike.
                        if (oUdfDefinitionList[i].Field.GetType() == typeof(Valraria.Data.MxInteger))
                        {
                            // Service-side MxInteger. Value, MaximumValue and MinimumValue are
                            // copied before the shared field members, and no check of Value
                            // against the limits is made.
                            ReturnValue[i].Field = new MxInteger();
                            ((MxInteger)ReturnValue[i].Field).Value = ((Valraria.Data.MxInteger)oUdfDefinitionList[i].Field).Value;
                            ((MxInteger)ReturnValue[i].Field).MaximumValue = ((Valraria.Data.MxInteger)oUdfDefinitionList[i].Field).MaximumValue;
                            ((MxInteger)ReturnValue[i].Field).MinimumValue = ((Valraria.Data.MxInteger)oUdfDefinitionList[i].Field).MinimumValue;
                            ((MxInteger)ReturnValue[i].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)oUdfDefinitionList[i].Field)).Key;
                            ((MxInteger)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)oUdfDefinitionList[i].Field)).OptionListDefined;
                            ((MxInteger)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)oUdfDefinitionList[i].Field)).OptionListExclusive;
                            ((MxInteger)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)oUdfDefinitionList[i].Field)).Mandatory;
                            ((MxInteger)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)oUdfDefinitionList[i].Field)).OptionListId;
                            ((MxInteger)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)oUdfDefinitionList[i].Field)).ResourceId;
                            ((MxInteger)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)oUdfDefinitionList[i].Field)).Modifiable;
                            ((MxInteger)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)oUdfDefinitionList[i].Field)).FieldLabel;
                            ((MxInteger)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)oUdfDefinitionList[i].Field)).FieldName;
                            ((MxInteger)ReturnValue[i].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)oUdfDefinitionList[i].Field)).Tag;
                        }

                        else if (oUdfDefinitionList[i].Field.GetType() == typeof(Valraria.Data.MxString))
                        {
                            // MustBeUserOrGroupKey and MustBeUserKey are copied as two independent
                            // flags. MinimumCharacters and MaximumCharacters are copied with no
                            // check that the minimum is not above the maximum, and Value is not
                            // measured against either limit.
                            ReturnValue[i].Field = new MxString();
                            ((MxString)ReturnValue[i].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)oUdfDefinitionList[i].Field).MustBeUserOrGroupKey;
                            ((MxString)ReturnValue[i].Field).MustBeUserKey = ((Valraria.Data.MxString)oUdfDefinitionList[i].Field).MustBeUserKey;
                            ((MxString)ReturnValue[i].Field).MaximumCharacters = ((Valraria.Data.MxString)oUdfDefinitionList[i].Field).MaximumCharacters;
                            ((MxString)ReturnValue[i].Field).MinimumCharacters = ((Valraria.Data.MxString)oUdfDefinitionList[i].Field).MinimumCharacters;
                            ((MxString)ReturnValue[i].Field).Value = ((Valraria.Data.MxString)oUdfDefinitionList[i].Field).Value;
                            ((MxString)ReturnValue[i].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxString)oUdfDefinitionList[i].Field)).Key;
                            ((MxString)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxString)oUdfDefinitionList[i].Field)).OptionListDefined;
                            ((MxString)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxString)oUdfDefinitionList[i].Field)).OptionListExclusive;
                            ((MxString)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxString)oUdfDefinitionList[i].Field)).Mandatory;
                            ((MxString)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxString)oUdfDefinitionList[i].Field)).OptionListId;
                            ((MxString)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxString)oUdfDefinitionList[i].Field)).ResourceId;
                            ((MxString)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxString)oUdfDefinitionList[i].Field)).Modifiable;
                            ((MxString)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxString)oUdfDefinitionList[i].Field)).FieldLabel;
                            ((MxString)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxString)oUdfDefinitionList[i].Field)).FieldName;
                            ((MxString)ReturnValue[i].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxString)oUdfDefinitionList[i].Field)).Tag;
                        }

                        else if (oUdfDefinitionList[i].Field.GetType() == typeof(Valraria.Data.MxBoolean))
                        {
                            // MxBoolean has only Value beyond the shared members.
                            ReturnValue[i].Field = new MxBoolean();
                            ((MxBoolean)ReturnValue[i].Field).Value = ((Valraria.Data.MxBoolean)oUdfDefinitionList[i].Field).Value;
                            ((MxBoolean)ReturnValue[i].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)oUdfDefinitionList[i].Field)).Key;
                            ((MxBoolean)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)oUdfDefinitionList[i].Field)).OptionListDefined;
                            ((MxBoolean)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)oUdfDefinitionList[i].Field)).OptionListExclusive;
                            ((MxBoolean)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)oUdfDefinitionList[i].Field)).Mandatory;
                            ((MxBoolean)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)oUdfDefinitionList[i].Field)).OptionListId;
                            ((MxBoolean)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)oUdfDefinitionList[i].Field)).ResourceId;
                            ((MxBoolean)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)oUdfDefinitionList[i].Field)).Modifiable;
                            ((MxBoolean)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)oUdfDefinitionList[i].Field)).FieldLabel;
                            ((MxBoolean)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)oUdfDefinitionList[i].Field)).FieldName;
                            ((MxBoolean)ReturnValue[i].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)oUdfDefinitionList[i].Field)).Tag;
                        }

                        else if (oUdfDefinitionList[i].Field.GetType() == typeof(Valraria.Data.MxDouble))
                        {
                            // DecimalPlaces is copied as metadata only; Value is not rounded to it
                            // here. Example: Value 3.14159 with DecimalPlaces 2 arrives as
                            // 3.14159. MinimumValue and MaximumValue are copied without checking
                            // Value against them.
                            ReturnValue[i].Field = new MxDouble();
                            ((MxDouble)ReturnValue[i].Field).DecimalPlaces = ((Valraria.Data.MxDouble)oUdfDefinitionList[i].Field).DecimalPlaces;
                            ((MxDouble)ReturnValue[i].Field).MaximumValue = ((Valraria.Data.MxDouble)oUdfDefinitionList[i].Field).MaximumValue;
                            ((MxDouble)ReturnValue[i].Field).MinimumValue = ((Valraria.Data.MxDouble)oUdfDefinitionList[i].Field).MinimumValue;
                            ((MxDouble)ReturnValue[i].Field).Value = ((Valraria.Data.MxDouble)oUdfDefinitionList[i].Field).Value;
                            ((MxDouble)ReturnValue[i].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)oUdfDefinitionList[i].Field)).Key;
                            ((MxDouble)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)oUdfDefinitionList[i].Field)).OptionListDefined;
                            ((MxDouble)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)oUdfDefinitionList[i].Field)).OptionListExclusive;
                            ((MxDouble)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)oUdfDefinitionList[i].Field)).Mandatory;
                            ((MxDouble)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)oUdfDefinitionList[i].Field)).OptionListId;
                            ((MxDouble)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)oUdfDefinitionList[i].Field)).ResourceId;
                            ((MxDouble)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)oUdfDefinitionList[i].Field)).Modifiable;
                            ((MxDouble)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)oUdfDefinitionList[i].Field)).FieldLabel;
                            ((MxDouble)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)oUdfDefinitionList[i].Field)).FieldName;
                            ((MxDouble)ReturnValue[i].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)oUdfDefinitionList[i].Field)).Tag;
                        }

                        else if (oUdfDefinitionList[i].Field.GetType() == typeof(Valraria.Data.MxDateTime))
                        {
                            // NullPossible, TimeValue, DateValue and Value are copied separately,
                            // and nothing here derives one from another. MxDateTimePattern is
                            // taken from the static member on Valraria.Data.MxDateTime, not from
                            // the source instance, so every output date-time field, in both
                            // branches, gets that same pattern.
                            ReturnValue[i].Field = new MxDateTime();
                            ((MxDateTime)ReturnValue[i].Field).NullPossible = ((Valraria.Data.MxDateTime)oUdfDefinitionList[i].Field).NullPossible;
                            ((MxDateTime)ReturnValue[i].Field).TimeValue = ((Valraria.Data.MxDateTime)oUdfDefinitionList[i].Field).TimeValue;
                            ((MxDateTime)ReturnValue[i].Field).DateValue = ((Valraria.Data.MxDateTime)oUdfDefinitionList[i].Field).DateValue;
                            ((MxDateTime)ReturnValue[i].Field).Value = ((Valraria.Data.MxDateTime)oUdfDefinitionList[i].Field).Value;
                            ((MxDateTime)ReturnValue[i].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                            ((MxDateTime)ReturnValue[i].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)oUdfDefinitionList[i].Field)).Key;
                            ((MxDateTime)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)oUdfDefinitionList[i].Field)).OptionListDefined;
                            ((MxDateTime)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)oUdfDefinitionList[i].Field)).OptionListExclusive;
                            ((MxDateTime)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)oUdfDefinitionList[i].Field)).Mandatory;
                            ((MxDateTime)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)oUdfDefinitionList[i].Field)).OptionListId;
                            ((MxDateTime)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)oUdfDefinitionList[i].Field)).ResourceId;
                            ((MxDateTime)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)oUdfDefinitionList[i].Field)).Modifiable;
                            ((MxDateTime)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)oUdfDefinitionList[i].Field)).FieldLabel;
                            ((MxDateTime)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)oUdfDefinitionList[i].Field)).FieldName;
                            ((MxDateTime)ReturnValue[i].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)oUdfDefinitionList[i].Field)).Tag;
                        }

                        else if (oUdfDefinitionList[i].Field.GetType() == typeof(Valraria.Data.MxLong))
                        {
                            // Service-side MxLong. MaximumValue, MinimumValue and Value are copied
                            // before the shared members, with no range check between them.
                            ReturnValue[i].Field = new MxLong();
                            ((MxLong)ReturnValue[i].Field).MaximumValue = ((Valraria.Data.MxLong)oUdfDefinitionList[i].Field).MaximumValue;
                            ((MxLong)ReturnValue[i].Field).MinimumValue = ((Valraria.Data.MxLong)oUdfDefinitionList[i].Field).MinimumValue;
                            ((MxLong)ReturnValue[i].Field).Value = ((Valraria.Data.MxLong)oUdfDefinitionList[i].Field).Value;
                            ((MxLong)ReturnValue[i].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxLong)oUdfDefinitionList[i].Field)).Key;
                            ((MxLong)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxLong)oUdfDefinitionList[i].Field)).OptionListDefined;
                            ((MxLong)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxLong)oUdfDefinitionList[i].Field)).OptionListExclusive;
                            ((MxLong)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxLong)oUdfDefinitionList[i].Field)).Mandatory;
                            ((MxLong)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)oUdfDefinitionList[i].Field)).OptionListId;
                            ((MxLong)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)oUdfDefinitionList[i].Field)).ResourceId;
                            ((MxLong)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxLong)oUdfDefinitionList[i].Field)).Modifiable;
                            ((MxLong)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxLong)oUdfDefinitionList[i].Field)).FieldLabel;
                            ((MxLong)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxLong)oUdfDefinitionList[i].Field)).FieldName;
                            ((MxLong)ReturnValue[i].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxLong)oUdfDefinitionList[i].Field)).Tag;
                        }

                        else if (oUdfDefinitionList[i].Field.GetType() == typeof(Valraria.Data.MxTable))
                        {
                            // Same handling as the key-field MxTable branch: the table's own
                            // option list is rebuilt before the shared field members are copied.
                            ReturnValue[i].Field = new MxTable();
                            ((MxTable)ReturnValue[i].Field).Items = new Option[((Valraria.Data.MxTable)oUdfDefinitionList[i].Field).Items.Count];
                            // Precondition: the source table's Items is non-null, since Count is
                            // read without a check. Each option slot gets a new Option before its
                            // properties are set; Key comes through the MxObject cast.
                            for (int j = 0; j < ((Valraria.Data.MxTable)oUdfDefinitionList[i].Field).Items.Count; j++)
                            {
                                ((MxTable)ReturnValue[i].Field).Items[j] = new Option();
                                ((MxTable)ReturnValue[i].Field).Items[j].Inactive = ((Valraria.Data.MxTable)oUdfDefinitionList[i].Field).Items[j].Inactive;
                                ((MxTable)ReturnValue[i].Field).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)oUdfDefinitionList[i].Field).Items[j].AlternateSortValue;
                                ((MxTable)ReturnValue[i].Field).Items[j].FieldValue = ((Valraria.Data.MxTable)oUdfDefinitionList[i].Field).Items[j].FieldValue;
                                ((MxTable)ReturnValue[i].Field).Items[j].DisplayValue = ((Valraria.Data.MxTable)oUdfDefinitionList[i].Field).Items[j].DisplayValue;
                                ((MxTable)ReturnValue[i].Field).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)oUdfDefinitionList[i].Field).Items[j].InternalOptionListId;
                                ((MxTable)ReturnValue[i].Field).Items[j].OptionListId = ((Valraria.Data.MxTable)oUdfDefinitionList[i].Field).Items[j].OptionListId;
                                ((MxTable)ReturnValue[i].Field).Items[j].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)oUdfDefinitionList[i].Field).Items[j]).Key;
                            }
                            ((MxTable)ReturnValue[i].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxTable)oUdfDefinitionList[i].Field)).Key;
                            ((MxTable)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxTable)oUdfDefinitionList[i].Field)).OptionListDefined;
                            ((MxTable)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxTable)oUdfDefinitionList[i].Field)).OptionListExclusive;
                            ((MxTable)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxTable)oUdfDefinitionList[i].Field)).Mandatory;
                            ((MxTable)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)oUdfDefinitionList[i].Field)).OptionListId;
                            ((MxTable)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)oUdfDefinitionList[i].Field)).ResourceId;
                            ((MxTable)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxTable)oUdfDefinitionList[i].Field)).Modifiable;
                            ((MxTable)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxTable)oUdfDefinitionList[i].Field)).FieldLabel;
                            ((MxTable)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxTable)oUdfDefinitionList[i].Field)).FieldName;
                            ((MxTable)ReturnValue[i].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxTable)oUdfDefinitionList[i].Field)).Tag;
                        }

                        else
                        {
                            // Reached only when the source Field is non-null and its exact type is
                            // none of the seven tested above. No new field object is created on
                            // this path. The shared members are written onto whatever
                            // ReturnValue[i].Field currently holds, reading them straight off the
                            // source Field without a cast.
                            ReturnValue[i].Field.Key = oUdfDefinitionList[i].Field.Key;
                            ReturnValue[i].Field.OptionListDefined = oUdfDefinitionList[i].Field.OptionListDefined;
                            ReturnValue[i].Field.OptionListExclusive = oUdfDefinitionList[i].Field.OptionListExclusive;
                            ReturnValue[i].Field.Mandatory = oUdfDefinitionList[i].Field.Mandatory;
                            ReturnValue[i].Field.OptionListId = oUdfDefinitionList[i].Field.OptionListId;
                            ReturnValue[i].Field.ResourceId = oUdfDefinitionList[i].Field.ResourceId;
                            ReturnValue[i].Field.Modifiable = oUdfDefinitionList[i].Field.Modifiable;
                            // As in every typed branch, FieldLabel is copied as the read produced
                            // it under the PopulateFieldLabels setting made before the read.
                            ReturnValue[i].Field.FieldLabel = oUdfDefinitionList[i].Field.FieldLabel;
                            ReturnValue[i].Field.FieldName = oUdfDefinitionList[i].Field.FieldName;
                            ReturnValue[i].Field.Tag = oUdfDefinitionList[i].Field.Tag;
                        }
                    }
                }
            }

        }
        catch (MxException e)
        {
            // Only MxException is caught. The flag flips to false, and ReturnValue is left as it
            // stood at the moment of the throw, with no cleanup or reset.
            bRetVal = false;
            // errMsg gets an object only on this path; the success path leaves it null.
            errMsg = new ErrorMessage();
            // ErrorDetail and ErrorMessage on the exception map to Detail and Message on the
            // returned object; nothing else from the exception, such as its stack trace, is passed
            // back.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // The single exit. Example: a list [null, key-field definition with an MxString Field,
        // plain definition with null Field] returns true with a 3-slot array holding null, a
        // KeyFieldDefinition whose Field is a new MxString, and a UdfDefinition with Field null.
        return bRetVal;
    }
}
