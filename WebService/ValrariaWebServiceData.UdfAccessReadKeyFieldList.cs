/*
 * Reads one key-field list from the data layer and rebuilds every entry as a service-side object
 * for the reply. Control runs in a straight line: GetAddressBookMaster supplies the data layer, a
 * UdfAccess is created from the caller's login string, label population is switched off, and
 * ReadKeyFieldList returns the list. The list is then walked once by index. Each entry is sent by
 * its exact runtime type to one of two parallel copy paths, and its Field is sent again by exact
 * type to one of seven typed copies. The only required order is that the UdfAccess setting is made
 * before the read.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Web service operation that returns plain copies of the field definitions in one key-field
    /// list. The copies are of this service's own types, not the Valraria.Data objects, so the
    /// SOAP serializer only sees types it can describe. Returns true on success. Returns false,
    /// with errMsg filled in, only when the data layer throws an MxException.
    /// </summary>
    [WebMethod]
    public bool UdfAccessReadKeyFieldList(string sLoginString, string sKeyFieldListKey, ref UdfDefinition[] ReturnValue, out ErrorMessage errMsg)
    {
        // result starts true and is changed only in the catch block. Any run that gets to the end
        // of the try without an MxException reports success, including one that hands back an
        // empty array because the list had no entries.
        bool result = true;
        // errMsg is an out parameter, so it must be assigned on every path before the method
        // returns. Setting it to null here means a successful call always sends back no error
        // object, and only the catch block replaces it with a real one.
        errMsg = null;

        // All the work sits in this one try block, from getting the data layer to the last copied
        // property. An MxException thrown by the login, the read or any property access during
        // copying ends the whole operation, not just the current entry. Exceptions of any other
        // type are not caught here and leave the method.
        try
        {
            // GetAddressBookMaster is a member of this partial class. The UdfAccess used for the
            // read is created from what it returns, so every data-layer call below goes through
            // this one object.
            AddressBookMaster abm = GetAddressBookMaster();
            // The login string is passed to the data layer exactly as received. This method adds
            // no checks of its own. A login the data layer rejects shows up only as an exception
            // from this call, and an MxException from it becomes a false result with errMsg filled
            // in.
            UdfAccess udfaccess1 = abm.CreateUdfAccess(sLoginString);
            // The setting is made on this UdfAccess before ReadKeyFieldList is called, so it is in
            // force for that read. Moving this line after the read would leave the returned list
            // unaffected by it. The FieldLabel values copied further down are whatever the data
            // layer supplies with this setting in force.
            udfaccess1.PopulateFieldLabels = false;            
            // sKeyFieldListKey picks the key-field list to read. The rest of the method only reads
            // from list1 and never changes it. Each entry is looked up again through list1[count]
            // for every property it copies.
            UdfDefinitionList list1 = udfaccess1.ReadKeyFieldList(sKeyFieldListKey);

            // The output array gets exactly the list's Count, so ReturnValue[n] always matches
            // list1[n]. A list of 4 entries gives the caller a 4-element array. An empty list
            // skips the loop and returns a zero-length array with result still true. Because
            // ReturnValue is a ref parameter, the caller's array is replaced here, not filled in
            // place.
            ReturnValue = new UdfDefinition[list1.Count];

            // This is a single pass by index. Every entry takes exactly one of three branches:
            // null, exact KeyFieldDefinition, or the general UdfDefinition copy. Count is read
            // again at each test of the loop condition, and nothing in this method changes the
            // list while the loop runs.
            for (int count = 0; count < list1.Count; count++)
            {

                // Null entries are kept as null at the same index instead of being skipped, so
                // positions in the reply line up with positions in the data-layer list. For a
                // source list [A, null, B], the reply is [copy of A, null, copy of B], length 3.
                if(list1[count] == null)
                {
                    // The slot is explicitly set to null, keeping the same index as in list1, so
                    // later entries are not shifted toward the front.
                    ReturnValue[count] = null;

                }
                else if (list1[count].GetType() == typeof(Valraria.Data.KeyFieldDefinition))
                {
                    // This branch runs only when the runtime type is exactly
                    // Valraria.Data.KeyFieldDefinition, because GetType() == typeof does not
                    // match derived types. A subclass of it would fall to the plain UdfDefinition
                    // branch and lose KeyFieldSortValue. This branch must stay ahead of the
                    // general one, or key-field entries would also be copied without their sort
                    // value.
                    ReturnValue[count] = new KeyFieldDefinition();
                    ((ReturnValue[count]) as KeyFieldDefinition).KeyFieldSortValue = ((list1[count]) as Valraria.Data.KeyFieldDefinition).KeyFieldSortValue;
                    ((ReturnValue[count]) as KeyFieldDefinition).CodeId = ((list1[count]) as Valraria.Data.KeyFieldDefinition).CodeId;
                    ((ReturnValue[count]) as KeyFieldDefinition).AnnuallyRecurringNoYear = ((list1[count]) as Valraria.Data.KeyFieldDefinition).AnnuallyRecurringNoYear;
                    ((ReturnValue[count]) as KeyFieldDefinition).AnnuallyRecurringWithYear = ((list1[count]) as Valraria.Data.KeyFieldDefinition).AnnuallyRecurringWithYear;
                    ((ReturnValue[count]) as KeyFieldDefinition).MaximumCharacters = ((list1[count]) as Valraria.Data.KeyFieldDefinition).MaximumCharacters;
                    ((ReturnValue[count]) as KeyFieldDefinition).Encrypted = ((list1[count]) as Valraria.Data.KeyFieldDefinition).Encrypted;
                    ((ReturnValue[count]) as KeyFieldDefinition).AlternateSortValue = ((list1[count]) as Valraria.Data.KeyFieldDefinition).AlternateSortValue;
                    ((ReturnValue[count]) as KeyFieldDefinition).UserClass = ((list1[count]) as Valraria.Data.KeyFieldDefinition).UserClass;
                    ((ReturnValue[count]) as KeyFieldDefinition).UserInt = ((list1[count]) as Valraria.Data.KeyFieldDefinition).UserInt;
                    ((ReturnValue[count]) as KeyFieldDefinition).Items = new Option[((list1[count]) as Valraria.Data.KeyFieldDefinition).Items.Count];
                    // The definition's options are copied one by one into the new Option array
                    // sized just above, in the same order, so index i of the copy matches index i
                    // of the source. A source with 3 options gives Items of length 3 with slots 0,
                    // 1 and 2 filled. A source with zero options gives an empty Items array rather
                    // than null. Each slot gets a new Option object.
                    for (int i = 0; i < ((list1[count]) as Valraria.Data.KeyFieldDefinition).Items.Count; i++)
                    {
                        ((ReturnValue[count]) as KeyFieldDefinition).Items[i] = new Option();
                        ((ReturnValue[count]) as KeyFieldDefinition).Items[i].Inactive = ((list1[count]) as Valraria.Data.KeyFieldDefinition).Items[i].Inactive;
                        ((ReturnValue[count]) as KeyFieldDefinition).Items[i].AlternateSortValue = ((list1[count]) as Valraria.Data.KeyFieldDefinition).Items[i].AlternateSortValue;
                        ((ReturnValue[count]) as KeyFieldDefinition).Items[i].FieldValue = ((list1[count]) as Valraria.Data.KeyFieldDefinition).Items[i].FieldValue;
                        ((ReturnValue[count]) as KeyFieldDefinition).Items[i].DisplayValue = ((list1[count]) as Valraria.Data.KeyFieldDefinition).Items[i].DisplayValue;
                        ((ReturnValue[count]) as KeyFieldDefinition).Items[i].InternalOptionListId = ((list1[count]) as Valraria.Data.KeyFieldDefinition).Items[i].InternalOptionListId;
                        ((ReturnValue[count]) as KeyFieldDefinition).Items[i].OptionListId = ((list1[count]) as Valraria.Data.KeyFieldDefinition).Items[i].OptionListId;                        
                        ((ReturnValue[count]) as KeyFieldDefinition).Items[i].Key = ((list1[count]) as Valraria.Data.KeyFieldDefinition).Items[i].Key;           
                    }
                    
                    ((ReturnValue[count]) as KeyFieldDefinition).TypeId = ((list1[count]) as Valraria.Data.KeyFieldDefinition).TypeId;
                    ((ReturnValue[count]) as KeyFieldDefinition).DataType = ((list1[count]) as Valraria.Data.KeyFieldDefinition).DataType;
                    ((ReturnValue[count]) as KeyFieldDefinition).Owner = ((list1[count]) as Valraria.Data.KeyFieldDefinition).Owner;
                    ((ReturnValue[count]) as KeyFieldDefinition).Key = ((list1[count]) as Valraria.Data.KeyFieldDefinition).Key;
                    ((ReturnValue[count]) as KeyFieldDefinition).Folder = ((list1[count]) as Valraria.Data.KeyFieldDefinition).Folder;
                    ((ReturnValue[count]) as KeyFieldDefinition).SingleSelect = ((list1[count]) as Valraria.Data.KeyFieldDefinition).SingleSelect;
                    ((ReturnValue[count]) as KeyFieldDefinition).Inactive = ((list1[count]) as Valraria.Data.KeyFieldDefinition).Inactive;
                    ((ReturnValue[count]) as KeyFieldDefinition).InInactiveFolder = ((list1[count]) as Valraria.Data.KeyFieldDefinition).InInactiveFolder;
                    ((ReturnValue[count]) as KeyFieldDefinition).Mandatory = ((list1[count]) as Valraria.Data.KeyFieldDefinition).Mandatory;
                    ((ReturnValue[count]) as KeyFieldDefinition).Modifiable = ((list1[count]) as Valraria.Data.KeyFieldDefinition).Modifiable;
                    ((ReturnValue[count]) as KeyFieldDefinition).FieldName = ((list1[count]) as Valraria.Data.KeyFieldDefinition).FieldName;
                    ((ReturnValue[count]) as KeyFieldDefinition).Tag = ((list1[count]) as Valraria.Data.KeyFieldDefinition).Tag;
                    // A null Field on the source becomes a null Field on the copy. Any other Field
                    // goes through the exact-type chain below, which picks the concrete service
                    // type to create for it.
                    if (((list1[count]) as Valraria.Data.KeyFieldDefinition).Field == null)
                    {
                        ((ReturnValue[count]) as KeyFieldDefinition).Field = null; ;
                    }
                    else
                    {

                        // Field is matched by exact runtime type against seven data-layer types in
                        // turn: MxInteger, MxString, MxBoolean, MxDouble, MxDateTime, MxLong and
                        // MxTable. The first match creates the service type of the same name and
                        // copies that type's own settings and then the properties common to all
                        // fields. The casts inside each branch cannot fail, because the exact type
                        // was just tested.
                        if (((list1[count]) as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxInteger))
                        {
                            ((ReturnValue[count]) as KeyFieldDefinition).Field = new MxInteger();
                            ((MxInteger)((ReturnValue[count]) as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxInteger)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Value;
                            ((MxInteger)((ReturnValue[count]) as KeyFieldDefinition).Field).MaximumValue = ((Valraria.Data.MxInteger)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).MaximumValue;
                            ((MxInteger)((ReturnValue[count]) as KeyFieldDefinition).Field).MinimumValue = ((Valraria.Data.MxInteger)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).MinimumValue;
                            ((MxInteger)((ReturnValue[count]) as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxInteger)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Key;
                            ((MxInteger)((ReturnValue[count]) as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxInteger)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListDefined;
                            ((MxInteger)((ReturnValue[count]) as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxInteger)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListExclusive;
                            ((MxInteger)((ReturnValue[count]) as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxInteger)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Mandatory;
                            ((MxInteger)((ReturnValue[count]) as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxInteger)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListId;
                            ((MxInteger)((ReturnValue[count]) as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxInteger)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).ResourceId;
                            ((MxInteger)((ReturnValue[count]) as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxInteger)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Modifiable;
                            ((MxInteger)((ReturnValue[count]) as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxInteger)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).FieldLabel;
                            ((MxInteger)((ReturnValue[count]) as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxInteger)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).FieldName;
                            ((MxInteger)((ReturnValue[count]) as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxInteger)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Tag;
                        }
                        else if (((list1[count]) as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxString))
                        {
                            ((ReturnValue[count]) as KeyFieldDefinition).Field = new MxString();
                            ((MxString)((ReturnValue[count]) as KeyFieldDefinition).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).MustBeUserOrGroupKey;
                            ((MxString)((ReturnValue[count]) as KeyFieldDefinition).Field).MustBeUserKey = ((Valraria.Data.MxString)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).MustBeUserKey;
                            ((MxString)((ReturnValue[count]) as KeyFieldDefinition).Field).MaximumCharacters = ((Valraria.Data.MxString)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).MaximumCharacters;
                            ((MxString)((ReturnValue[count]) as KeyFieldDefinition).Field).MinimumCharacters = ((Valraria.Data.MxString)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).MinimumCharacters;
                            ((MxString)((ReturnValue[count]) as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxString)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Value;
                            ((MxString)((ReturnValue[count]) as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxString)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Key;
                            ((MxString)((ReturnValue[count]) as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxString)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListDefined;
                            ((MxString)((ReturnValue[count]) as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxString)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListExclusive;
                            ((MxString)((ReturnValue[count]) as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxString)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Mandatory;
                            ((MxString)((ReturnValue[count]) as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxString)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListId;
                            ((MxString)((ReturnValue[count]) as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxString)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).ResourceId;
                            ((MxString)((ReturnValue[count]) as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxString)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Modifiable;
                            ((MxString)((ReturnValue[count]) as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxString)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).FieldLabel;
                            ((MxString)((ReturnValue[count]) as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxString)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).FieldName;
                            ((MxString)((ReturnValue[count]) as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxString)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Tag;
                        }
                        else if (((list1[count]) as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxBoolean))
                        {
                            ((ReturnValue[count]) as KeyFieldDefinition).Field = new MxBoolean();
                            ((MxBoolean)((ReturnValue[count]) as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxBoolean)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Value;
                            ((MxBoolean)((ReturnValue[count]) as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxBoolean)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Key;
                            ((MxBoolean)((ReturnValue[count]) as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxBoolean)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListDefined;
                            ((MxBoolean)((ReturnValue[count]) as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxBoolean)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListExclusive;
                            ((MxBoolean)((ReturnValue[count]) as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxBoolean)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Mandatory;
                            ((MxBoolean)((ReturnValue[count]) as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxBoolean)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListId;
                            ((MxBoolean)((ReturnValue[count]) as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxBoolean)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).ResourceId;
                            ((MxBoolean)((ReturnValue[count]) as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxBoolean)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Modifiable;
                            ((MxBoolean)((ReturnValue[count]) as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxBoolean)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).FieldLabel;
                            ((MxBoolean)((ReturnValue[count]) as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxBoolean)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).FieldName;
                            ((MxBoolean)((ReturnValue[count]) as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxBoolean)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Tag;
                        }
                        else if (((list1[count]) as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxDouble))
                        {
                            ((ReturnValue[count]) as KeyFieldDefinition).Field = new MxDouble();
                            ((MxDouble)((ReturnValue[count]) as KeyFieldDefinition).Field).DecimalPlaces = ((Valraria.Data.MxDouble)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).DecimalPlaces;
                            ((MxDouble)((ReturnValue[count]) as KeyFieldDefinition).Field).MaximumValue = ((Valraria.Data.MxDouble)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).MaximumValue;
                            ((MxDouble)((ReturnValue[count]) as KeyFieldDefinition).Field).MinimumValue = ((Valraria.Data.MxDouble)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).MinimumValue;
                            ((MxDouble)((ReturnValue[count]) as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxDouble)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Value;
                            ((MxDouble)((ReturnValue[count]) as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxDouble)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Key;
                            ((MxDouble)((ReturnValue[count]) as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxDouble)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListDefined;
                            ((MxDouble)((ReturnValue[count]) as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxDouble)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListExclusive;
                            ((MxDouble)((ReturnValue[count]) as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxDouble)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Mandatory;
                            ((MxDouble)((ReturnValue[count]) as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxDouble)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListId;
                            ((MxDouble)((ReturnValue[count]) as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxDouble)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).ResourceId;
                            ((MxDouble)((ReturnValue[count]) as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxDouble)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Modifiable;
                            ((MxDouble)((ReturnValue[count]) as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxDouble)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).FieldLabel;
                            ((MxDouble)((ReturnValue[count]) as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxDouble)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).FieldName;
                            ((MxDouble)((ReturnValue[count]) as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxDouble)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Tag;
                        }
                        else if (((list1[count]) as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxDateTime))
                        {
                            ((ReturnValue[count]) as KeyFieldDefinition).Field = new MxDateTime();
                            ((MxDateTime)((ReturnValue[count]) as KeyFieldDefinition).Field).NullPossible = ((Valraria.Data.MxDateTime)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).NullPossible;
                            ((MxDateTime)((ReturnValue[count]) as KeyFieldDefinition).Field).TimeValue = ((Valraria.Data.MxDateTime)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).TimeValue;
                            ((MxDateTime)((ReturnValue[count]) as KeyFieldDefinition).Field).DateValue = ((Valraria.Data.MxDateTime)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).DateValue;
                            ((MxDateTime)((ReturnValue[count]) as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxDateTime)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Value;
                            ((MxDateTime)((ReturnValue[count]) as KeyFieldDefinition).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                            ((MxDateTime)((ReturnValue[count]) as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxDateTime)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Key;
                            ((MxDateTime)((ReturnValue[count]) as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxDateTime)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListDefined;
                            ((MxDateTime)((ReturnValue[count]) as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxDateTime)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListExclusive;
                            ((MxDateTime)((ReturnValue[count]) as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxDateTime)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Mandatory;
                            ((MxDateTime)((ReturnValue[count]) as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxDateTime)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListId;
                            ((MxDateTime)((ReturnValue[count]) as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxDateTime)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).ResourceId;
                            ((MxDateTime)((ReturnValue[count]) as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxDateTime)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Modifiable;
                            ((MxDateTime)((ReturnValue[count]) as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxDateTime)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).FieldLabel;
                            ((MxDateTime)((ReturnValue[count]) as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxDateTime)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).FieldName;
                            ((MxDateTime)((ReturnValue[count]) as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxDateTime)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Tag;
                        }
                        else if (((list1[count]) as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxLong))
                        {
                            ((ReturnValue[count]) as KeyFieldDefinition).Field = new MxLong();
                            ((MxLong)((ReturnValue[count]) as KeyFieldDefinition).Field).MaximumValue = ((Valraria.Data.MxLong)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).MaximumValue;
                            ((MxLong)((ReturnValue[count]) as KeyFieldDefinition).Field).MinimumValue = ((Valraria.Data.MxLong)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).MinimumValue;
                            ((MxLong)((ReturnValue[count]) as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxLong)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Value;
                            ((MxLong)((ReturnValue[count]) as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxLong)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Key;
                            ((MxLong)((ReturnValue[count]) as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxLong)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListDefined;
                            ((MxLong)((ReturnValue[count]) as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxLong)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListExclusive;
                            ((MxLong)((ReturnValue[count]) as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxLong)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Mandatory;
                            ((MxLong)((ReturnValue[count]) as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxLong)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListId;
                            ((MxLong)((ReturnValue[count]) as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxLong)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).ResourceId;
                            ((MxLong)((ReturnValue[count]) as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxLong)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Modifiable;
                            ((MxLong)((ReturnValue[count]) as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxLong)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).FieldLabel;
                            ((MxLong)((ReturnValue[count]) as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxLong)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).FieldName;
                            ((MxLong)((ReturnValue[count]) as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxLong)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Tag;
                        }
                        else if (((list1[count]) as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxTable))
                        {
                            ((ReturnValue[count]) as KeyFieldDefinition).Field = new MxTable();
                            ((MxTable)((ReturnValue[count]) as KeyFieldDefinition).Field).Items = new Option[((Valraria.Data.MxTable)((list1[count]) as Valraria.Data.KeyFieldDefinition).Field).Items.Count];
                            
                            // This copies the table field's own options, in the same way as the
                            // definition's Items above but from the table's Items. The two option
                            // arrays are built separately, so a key-field definition's options and
                            // its table field's options never share Option objects in the reply.
                            for (int i = 0; i < ((Valraria.Data.MxTable)((list1[count]) as Valraria.Data.KeyFieldDefinition).Field).Items.Count; i++)
                            {
                                ((MxTable)((ReturnValue[count]) as KeyFieldDefinition).Field).Items[i] = new Option();
                                ((MxTable)((ReturnValue[count]) as KeyFieldDefinition).Field).Items[i].Inactive = ((Valraria.Data.MxTable)((list1[count]) as Valraria.Data.KeyFieldDefinition).Field).Items[i].Inactive;
                                ((MxTable)((ReturnValue[count]) as KeyFieldDefinition).Field).Items[i].AlternateSortValue = ((Valraria.Data.MxTable)((list1[count]) as Valraria.Data.KeyFieldDefinition).Field).Items[i].AlternateSortValue;
                                ((MxTable)((ReturnValue[count]) as KeyFieldDefinition).Field).Items[i].FieldValue = ((Valraria.Data.MxTable)((list1[count]) as Valraria.Data.KeyFieldDefinition).Field).Items[i].FieldValue;
                                ((MxTable)((ReturnValue[count]) as KeyFieldDefinition).Field).Items[i].DisplayValue = ((Valraria.Data.MxTable)((list1[count]) as Valraria.Data.KeyFieldDefinition).Field).Items[i].DisplayValue;
                                ((MxTable)((ReturnValue[count]) as KeyFieldDefinition).Field).Items[i].InternalOptionListId = ((Valraria.Data.MxTable)((list1[count]) as Valraria.Data.KeyFieldDefinition).Field).Items[i].InternalOptionListId;
                                ((MxTable)((ReturnValue[count]) as KeyFieldDefinition).Field).Items[i].OptionListId = ((Valraria.Data.MxTable)((list1[count]) as Valraria.Data.KeyFieldDefinition).Field).Items[i].OptionListId;
                                ((MxTable)((ReturnValue[count]) as KeyFieldDefinition).Field).Items[i].Key = ((Valraria.Data.MxTable)((list1[count]) as Valraria.Data.KeyFieldDefinition).Field).Items[i].Key;
                            }
                            ((MxTable)((ReturnValue[count]) as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxTable)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Key;
                            ((MxTable)((ReturnValue[count]) as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxTable)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListDefined;
                            ((MxTable)((ReturnValue[count]) as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxTable)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListExclusive;
                            ((MxTable)((ReturnValue[count]) as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxTable)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Mandatory;
                            ((MxTable)((ReturnValue[count]) as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxTable)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListId;
                            ((MxTable)((ReturnValue[count]) as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxTable)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).ResourceId;
                            ((MxTable)((ReturnValue[count]) as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxTable)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Modifiable;
                            ((MxTable)((ReturnValue[count]) as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxTable)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).FieldLabel;
                            ((MxTable)((ReturnValue[count]) as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxTable)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).FieldName;
                            ((MxTable)((ReturnValue[count]) as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxTable)(((list1[count]) as Valraria.Data.KeyFieldDefinition).Field)).Tag;
                        }
                        else
                        {
                            ((ReturnValue[count]) as KeyFieldDefinition).Field.Key = ((list1[count]) as Valraria.Data.KeyFieldDefinition).Field.Key;                            
                            ((ReturnValue[count]) as KeyFieldDefinition).Field.OptionListDefined = ((list1[count]) as Valraria.Data.KeyFieldDefinition).Field.OptionListDefined;
                            ((ReturnValue[count]) as KeyFieldDefinition).Field.OptionListExclusive = ((list1[count]) as Valraria.Data.KeyFieldDefinition).Field.OptionListExclusive;
                            ((ReturnValue[count]) as KeyFieldDefinition).Field.Mandatory = ((list1[count]) as Valraria.Data.KeyFieldDefinition).Field.Mandatory;
                            ((ReturnValue[count]) as KeyFieldDefinition).Field.OptionListId = ((list1[count]) as Valraria.Data.KeyFieldDefinition).Field.OptionListId;
                            ((ReturnValue[count]) as KeyFieldDefinition).Field.ResourceId = ((list1[count]) as Valraria.Data.KeyFieldDefinition).Field.ResourceId;
                            ((ReturnValue[count]) as KeyFieldDefinition).Field.Modifiable = ((list1[count]) as Valraria.Data.KeyFieldDefinition).Field.Modifiable;
                            ((ReturnValue[count]) as KeyFieldDefinition).Field.FieldLabel = ((list1[count]) as Valraria.Data.KeyFieldDefinition).Field.FieldLabel;
                            ((ReturnValue[count]) as KeyFieldDefinition).Field.FieldName = ((list1[count]) as Valraria.Data.KeyFieldDefinition).Field.FieldName;
                            ((ReturnValue[count]) as KeyFieldDefinition).Field.Tag = ((list1[count]) as Valraria.Data.KeyFieldDefinition).Field.Tag;
                        }
                    }
                }
                else
                {
                    // Every non-null entry whose runtime type is not exactly KeyFieldDefinition
                    // takes this branch. It builds the base service UdfDefinition and otherwise
                    // copies the same properties, in the same order, as the key-field branch
                    // above. A property added to or removed from one branch generally needs the
                    // matching change in the other, or the two kinds of entry will differ in what
                    // they carry.
                    ReturnValue[count] = new UdfDefinition();
                    // CodeId is copied as it stands. This method never reads or checks it.
                    ReturnValue[count].CodeId = list1[count].CodeId;
                    // The two annual-recurrence flags are copied separately. Nothing here makes
                    // them agree with each other or with the field type.
                    ReturnValue[count].AnnuallyRecurringNoYear = list1[count].AnnuallyRecurringNoYear;
                    ReturnValue[count].AnnuallyRecurringWithYear = list1[count].AnnuallyRecurringWithYear;
                    // This is the limit on the definition itself. String fields carry their own
                    // MinimumCharacters and MaximumCharacters on the Field object, which are
                    // copied separately in the MxString branch below, so the reply can hold a
                    // limit at both levels.
                    ReturnValue[count].MaximumCharacters = list1[count].MaximumCharacters;
                    // Encrypted is copied only as a flag. No value in this method is encrypted or
                    // decrypted because of it.
                    ReturnValue[count].Encrypted = list1[count].Encrypted;
                    // AlternateSortValue appears at three levels in the reply: on the definition,
                    // on each option, and on each table option. Each one is copied from its own
                    // source object, never from another level.
                    ReturnValue[count].AlternateSortValue = list1[count].AlternateSortValue;
                    // UserClass and UserInt are copied straight across with the other settings.
                    // The method attaches no meaning to either.
                    ReturnValue[count].UserClass = list1[count].UserClass;
                    ReturnValue[count].UserInt = list1[count].UserInt;
                    // The option array is sized from the source Items.Count before any slot is
                    // filled, so its length always equals the source's option count. The loop that
                    // follows fills every slot from 0 to Count minus 1.
                    ReturnValue[count].Items = new Option[list1[count].Items.Count];
                    // Items.Count is read again on each test of the loop condition, and the bound
                    // always matches the array just allocated, because the source list is not
                    // changed in between.
                    for (int i = 0; i < list1[count].Items.Count; i++)
                    {
                        // A fresh Option is created per source option, so the reply holds only
                        // service-side option objects, one for each source option, in source
                        // order.
                        ReturnValue[count].Items[i] = new Option();
                        // Inactive options are copied with their flag rather than filtered out. A
                        // client receives every option the data layer returned, active or not, and
                        // must look at this flag itself.
                        ReturnValue[count].Items[i].Inactive = list1[count].Items[i].Inactive;
                        ReturnValue[count].Items[i].AlternateSortValue = list1[count].Items[i].AlternateSortValue;
                        // FieldValue and DisplayValue are copied as a pair. The copy does not
                        // rebuild one from the other, so they match exactly what the source option
                        // held.
                        ReturnValue[count].Items[i].FieldValue = list1[count].Items[i].FieldValue;
                        ReturnValue[count].Items[i].DisplayValue = list1[count].Items[i].DisplayValue;
                        // Both the internal and the plain option list IDs are copied. Neither is
                        // looked up or checked here.
                        ReturnValue[count].Items[i].InternalOptionListId = list1[count].Items[i].InternalOptionListId;
                        ReturnValue[count].Items[i].OptionListId = list1[count].Items[i].OptionListId;
                        // The option's Key is copied last. Each option keeps the key it had in the
                        // data layer, so a client can match an option in the reply back to its
                        // source.
                        ReturnValue[count].Items[i].Key = list1[count].Items[i].Key;
                    }
                    // TypeId is copied as a value. The concrete type created for Field below is
                    // chosen by Field's runtime type, not by TypeId or DataType.
                    ReturnValue[count].TypeId = list1[count].TypeId;
                    // DataType is likewise copied unchanged. If it and Field's runtime type
                    // disagree in the data layer, they disagree in the reply too, because neither
                    // is checked against the other.
                    ReturnValue[count].DataType = list1[count].DataType;
                    // Owner is copied as it stands, so the copy names the same owner as the source
                    // definition.
                    ReturnValue[count].Owner = list1[count].Owner;
                    // The definition's Key is copied unchanged. This is the key of the definition
                    // itself, separate from the Field's own Key copied further down.
                    ReturnValue[count].Key = list1[count].Key;
                    // Folder is copied as a value. The folder itself is not read or resolved here.
                    ReturnValue[count].Folder = list1[count].Folder;
                    // SingleSelect is copied as a flag. The Items array above is copied in full
                    // whatever its value.
                    ReturnValue[count].SingleSelect = list1[count].SingleSelect;
                    // Inactive definitions are not filtered out. They keep their index in the
                    // reply, and this flag is how a client can tell them apart.
                    ReturnValue[count].Inactive = list1[count].Inactive;
                    // InInactiveFolder is a separate flag from Inactive and is copied separately.
                    // The method does not combine the two.
                    ReturnValue[count].InInactiveFolder = list1[count].InInactiveFolder;
                    // Mandatory and Modifiable appear both on the definition and on its Field.
                    // Each level is copied from its own source, so the two levels can differ in
                    // the reply exactly as they differ in the data layer.
                    ReturnValue[count].Mandatory = list1[count].Mandatory;
                    ReturnValue[count].Modifiable = list1[count].Modifiable;
                    // FieldName and Tag also exist on both the definition and its Field, and each
                    // level is copied independently.
                    ReturnValue[count].FieldName = list1[count].FieldName;
                    ReturnValue[count].Tag = list1[count].Tag;
                    // A null Field becomes a null Field on the copy. Otherwise Field goes through
                    // the same exact-type chain as in the key-field branch.
                    if (list1[count].Field == null)
                    {
                        ReturnValue[count].Field = null; ;
                    }
                    else
                    {

                        // Because each test compares the exact runtime type, the order of this
                        // else-if chain does not change which branch matches, since a value has
                        // only one runtime type. Switching these tests to is or as would let an
                        // earlier type also capture its subclasses and make the order matter.
                        if (list1[count].Field.GetType() == typeof(Valraria.Data.MxInteger))
                        {
                            // MxInteger copies Value together with MinimumValue and MaximumValue,
                            // so the range travels with the value. The properties common to every
                            // field type follow, ending with Tag.
                            ReturnValue[count].Field = new MxInteger();
                            ((MxInteger)(ReturnValue[count].Field)).Value = ((Valraria.Data.MxInteger)(list1[count].Field)).Value;
                            ((MxInteger)(ReturnValue[count].Field)).MaximumValue = ((Valraria.Data.MxInteger)(list1[count].Field)).MaximumValue;
                            ((MxInteger)(ReturnValue[count].Field)).MinimumValue = ((Valraria.Data.MxInteger)(list1[count].Field)).MinimumValue;
                            ((MxInteger)(ReturnValue[count].Field)).Key = ((Valraria.Data.MxInteger)(list1[count].Field)).Key;
                            ((MxInteger)(ReturnValue[count].Field)).OptionListDefined = ((Valraria.Data.MxInteger)(list1[count].Field)).OptionListDefined;
                            ((MxInteger)(ReturnValue[count].Field)).OptionListExclusive = ((Valraria.Data.MxInteger)(list1[count].Field)).OptionListExclusive;
                            ((MxInteger)(ReturnValue[count].Field)).Mandatory = ((Valraria.Data.MxInteger)(list1[count].Field)).Mandatory;
                            ((MxInteger)(ReturnValue[count].Field)).OptionListId = ((Valraria.Data.MxInteger)(list1[count].Field)).OptionListId;
                            ((MxInteger)(ReturnValue[count].Field)).ResourceId = ((Valraria.Data.MxInteger)(list1[count].Field)).ResourceId;
                            ((MxInteger)(ReturnValue[count].Field)).Modifiable = ((Valraria.Data.MxInteger)(list1[count].Field)).Modifiable;
                            ((MxInteger)(ReturnValue[count].Field)).FieldLabel = ((Valraria.Data.MxInteger)(list1[count].Field)).FieldLabel;
                            ((MxInteger)(ReturnValue[count].Field)).FieldName = ((Valraria.Data.MxInteger)(list1[count].Field)).FieldName;
                            ((MxInteger)(ReturnValue[count].Field)).Tag = ((Valraria.Data.MxInteger)(list1[count].Field)).Tag;
                        }
                        else if (list1[count].Field.GetType() == typeof(Valraria.Data.MxString))
                        {
                            // MxString carries its own MinimumCharacters and MaximumCharacters and
                            // two key-restriction flags, MustBeUserKey and MustBeUserOrGroupKey,
                            // besides Value. All are copied as they stand, and Value is not
                            // checked against the limits here.
                            ReturnValue[count].Field = new MxString();
                            ((MxString)(ReturnValue[count].Field)).MustBeUserOrGroupKey = ((Valraria.Data.MxString)(list1[count].Field)).MustBeUserOrGroupKey;
                            ((MxString)(ReturnValue[count].Field)).MustBeUserKey = ((Valraria.Data.MxString)(list1[count].Field)).MustBeUserKey;
                            ((MxString)(ReturnValue[count].Field)).MaximumCharacters = ((Valraria.Data.MxString)(list1[count].Field)).MaximumCharacters;
                            ((MxString)(ReturnValue[count].Field)).MinimumCharacters = ((Valraria.Data.MxString)(list1[count].Field)).MinimumCharacters;
                            ((MxString)(ReturnValue[count].Field)).Value = ((Valraria.Data.MxString)(list1[count].Field)).Value;
                            ((MxString)(ReturnValue[count].Field)).Key = ((Valraria.Data.MxString)(list1[count].Field)).Key;
                            ((MxString)(ReturnValue[count].Field)).OptionListDefined = ((Valraria.Data.MxString)(list1[count].Field)).OptionListDefined;
                            ((MxString)(ReturnValue[count].Field)).OptionListExclusive = ((Valraria.Data.MxString)(list1[count].Field)).OptionListExclusive;
                            ((MxString)(ReturnValue[count].Field)).Mandatory = ((Valraria.Data.MxString)(list1[count].Field)).Mandatory;
                            ((MxString)(ReturnValue[count].Field)).OptionListId = ((Valraria.Data.MxString)(list1[count].Field)).OptionListId;
                            ((MxString)(ReturnValue[count].Field)).ResourceId = ((Valraria.Data.MxString)(list1[count].Field)).ResourceId;
                            ((MxString)(ReturnValue[count].Field)).Modifiable = ((Valraria.Data.MxString)(list1[count].Field)).Modifiable;
                            ((MxString)(ReturnValue[count].Field)).FieldLabel = ((Valraria.Data.MxString)(list1[count].Field)).FieldLabel;
                            ((MxString)(ReturnValue[count].Field)).FieldName = ((Valraria.Data.MxString)(list1[count].Field)).FieldName;
                            ((MxString)(ReturnValue[count].Field)).Tag = ((Valraria.Data.MxString)(list1[count].Field)).Tag;
                        }
                        else if (list1[count].Field.GetType() == typeof(Valraria.Data.MxBoolean))
                        {
                            // MxBoolean has no settings of its own besides Value, so this branch
                            // copies Value and then the common properties.
                            ReturnValue[count].Field = new MxBoolean();
                            ((MxBoolean)(ReturnValue[count].Field)).Value = ((Valraria.Data.MxBoolean)(list1[count].Field)).Value;
                            ((MxBoolean)(ReturnValue[count].Field)).Key = ((Valraria.Data.MxBoolean)(list1[count].Field)).Key;
                            ((MxBoolean)(ReturnValue[count].Field)).OptionListDefined = ((Valraria.Data.MxBoolean)(list1[count].Field)).OptionListDefined;
                            ((MxBoolean)(ReturnValue[count].Field)).OptionListExclusive = ((Valraria.Data.MxBoolean)(list1[count].Field)).OptionListExclusive;
                            ((MxBoolean)(ReturnValue[count].Field)).Mandatory = ((Valraria.Data.MxBoolean)(list1[count].Field)).Mandatory;
                            ((MxBoolean)(ReturnValue[count].Field)).OptionListId = ((Valraria.Data.MxBoolean)(list1[count].Field)).OptionListId;
                            ((MxBoolean)(ReturnValue[count].Field)).ResourceId = ((Valraria.Data.MxBoolean)(list1[count].Field)).ResourceId;
                            ((MxBoolean)(ReturnValue[count].Field)).Modifiable = ((Valraria.Data.MxBoolean)(list1[count].Field)).Modifiable;
                            ((MxBoolean)(ReturnValue[count].Field)).FieldLabel = ((Valraria.Data.MxBoolean)(list1[count].Field)).FieldLabel;
                            ((MxBoolean)(ReturnValue[count].Field)).FieldName = ((Valraria.Data.MxBoolean)(list1[count].Field)).FieldName;
                            ((MxBoolean)(ReturnValue[count].Field)).Tag = ((Valraria.Data.MxBoolean)(list1[count].Field)).Tag;
                        }
                        else if (list1[count].Field.GetType() == typeof(Valraria.Data.MxDouble))
                        {
                            // MxDouble adds DecimalPlaces to its range and value. Value is copied
                            // as stored and is not rounded to DecimalPlaces in this method.
                            ReturnValue[count].Field = new MxDouble();
                            ((MxDouble)(ReturnValue[count].Field)).DecimalPlaces = ((Valraria.Data.MxDouble)(list1[count].Field)).DecimalPlaces;
                            ((MxDouble)(ReturnValue[count].Field)).MaximumValue = ((Valraria.Data.MxDouble)(list1[count].Field)).MaximumValue;
                            ((MxDouble)(ReturnValue[count].Field)).MinimumValue = ((Valraria.Data.MxDouble)(list1[count].Field)).MinimumValue;
                            ((MxDouble)(ReturnValue[count].Field)).Value = ((Valraria.Data.MxDouble)(list1[count].Field)).Value;
                            ((MxDouble)(ReturnValue[count].Field)).Key = ((Valraria.Data.MxDouble)(list1[count].Field)).Key;
                            ((MxDouble)(ReturnValue[count].Field)).OptionListDefined = ((Valraria.Data.MxDouble)(list1[count].Field)).OptionListDefined;
                            ((MxDouble)(ReturnValue[count].Field)).OptionListExclusive = ((Valraria.Data.MxDouble)(list1[count].Field)).OptionListExclusive;
                            ((MxDouble)(ReturnValue[count].Field)).Mandatory = ((Valraria.Data.MxDouble)(list1[count].Field)).Mandatory;
                            ((MxDouble)(ReturnValue[count].Field)).OptionListId = ((Valraria.Data.MxDouble)(list1[count].Field)).OptionListId;
                            ((MxDouble)(ReturnValue[count].Field)).ResourceId = ((Valraria.Data.MxDouble)(list1[count].Field)).ResourceId;
                            ((MxDouble)(ReturnValue[count].Field)).Modifiable = ((Valraria.Data.MxDouble)(list1[count].Field)).Modifiable;
                            ((MxDouble)(ReturnValue[count].Field)).FieldLabel = ((Valraria.Data.MxDouble)(list1[count].Field)).FieldLabel;
                            ((MxDouble)(ReturnValue[count].Field)).FieldName = ((Valraria.Data.MxDouble)(list1[count].Field)).FieldName;
                            ((MxDouble)(ReturnValue[count].Field)).Tag = ((Valraria.Data.MxDouble)(list1[count].Field)).Tag;
                        }
                        else if (list1[count].Field.GetType() == typeof(Valraria.Data.MxDateTime))
                        {
                            // For date-time fields, NullPossible, the separate date and time
                            // parts, and the combined value are all copied. MxDateTimePattern is
                            // taken from the Valraria.Data.MxDateTime class itself, not from the
                            // field instance, so every returned date-time field carries the same
                            // pattern.
                            ReturnValue[count].Field = new MxDateTime();
                            ((MxDateTime)(ReturnValue[count].Field)).NullPossible = ((Valraria.Data.MxDateTime)(list1[count].Field)).NullPossible;
                            ((MxDateTime)(ReturnValue[count].Field)).TimeValue = ((Valraria.Data.MxDateTime)(list1[count].Field)).TimeValue;
                            ((MxDateTime)(ReturnValue[count].Field)).DateValue = ((Valraria.Data.MxDateTime)(list1[count].Field)).DateValue;
                            ((MxDateTime)(ReturnValue[count].Field)).Value = ((Valraria.Data.MxDateTime)(list1[count].Field)).Value;
                            ((MxDateTime)(ReturnValue[count].Field)).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                            ((MxDateTime)(ReturnValue[count].Field)).Key = ((Valraria.Data.MxDateTime)(list1[count].Field)).Key;
                            ((MxDateTime)(ReturnValue[count].Field)).OptionListDefined = ((Valraria.Data.MxDateTime)(list1[count].Field)).OptionListDefined;
                            ((MxDateTime)(ReturnValue[count].Field)).OptionListExclusive = ((Valraria.Data.MxDateTime)(list1[count].Field)).OptionListExclusive;
                            ((MxDateTime)(ReturnValue[count].Field)).Mandatory = ((Valraria.Data.MxDateTime)(list1[count].Field)).Mandatory;
                            ((MxDateTime)(ReturnValue[count].Field)).OptionListId = ((Valraria.Data.MxDateTime)(list1[count].Field)).OptionListId;
                            ((MxDateTime)(ReturnValue[count].Field)).ResourceId = ((Valraria.Data.MxDateTime)(list1[count].Field)).ResourceId;
                            ((MxDateTime)(ReturnValue[count].Field)).Modifiable = ((Valraria.Data.MxDateTime)(list1[count].Field)).Modifiable;
                            ((MxDateTime)(ReturnValue[count].Field)).FieldLabel = ((Valraria.Data.MxDateTime)(list1[count].Field)).FieldLabel;
                            ((MxDateTime)(ReturnValue[count].Field)).FieldName = ((Valraria.Data.MxDateTime)(list1[count].Field)).FieldName;
                            ((MxDateTime)(ReturnValue[count].Field)).Tag = ((Valraria.Data.MxDateTime)(list1[count].Field)).Tag;
                        }
                        else if (list1[count].Field.GetType() == typeof(Valraria.Data.MxLong))
                        {
                            // MxLong copies the same set of properties as the MxInteger branch,
                            // using the long type's MinimumValue, MaximumValue and Value.
                            ReturnValue[count].Field = new MxLong();
                            ((MxLong)(ReturnValue[count].Field)).MaximumValue = ((Valraria.Data.MxLong)(list1[count].Field)).MaximumValue;
                            ((MxLong)(ReturnValue[count].Field)).MinimumValue = ((Valraria.Data.MxLong)(list1[count].Field)).MinimumValue;
                            ((MxLong)(ReturnValue[count].Field)).Value = ((Valraria.Data.MxLong)(list1[count].Field)).Value;
                            ((MxLong)(ReturnValue[count].Field)).Key = ((Valraria.Data.MxLong)(list1[count].Field)).Key;
                            ((MxLong)(ReturnValue[count].Field)).OptionListDefined = ((Valraria.Data.MxLong)(list1[count].Field)).OptionListDefined;
                            ((MxLong)(ReturnValue[count].Field)).OptionListExclusive = ((Valraria.Data.MxLong)(list1[count].Field)).OptionListExclusive;
                            ((MxLong)(ReturnValue[count].Field)).Mandatory = ((Valraria.Data.MxLong)(list1[count].Field)).Mandatory;
                            ((MxLong)(ReturnValue[count].Field)).OptionListId = ((Valraria.Data.MxLong)(list1[count].Field)).OptionListId;
                            ((MxLong)(ReturnValue[count].Field)).ResourceId = ((Valraria.Data.MxLong)(list1[count].Field)).ResourceId;
                            ((MxLong)(ReturnValue[count].Field)).Modifiable = ((Valraria.Data.MxLong)(list1[count].Field)).Modifiable;
                            ((MxLong)(ReturnValue[count].Field)).FieldLabel = ((Valraria.Data.MxLong)(list1[count].Field)).FieldLabel;
                            ((MxLong)(ReturnValue[count].Field)).FieldName = ((Valraria.Data.MxLong)(list1[count].Field)).FieldName;
                            ((MxLong)(ReturnValue[count].Field)).Tag = ((Valraria.Data.MxLong)(list1[count].Field)).Tag;
                        }
                        else if (list1[count].Field.GetType() == typeof(Valraria.Data.MxTable))
                        {
                            // MxTable holds an option list of its own, so its Items are rebuilt as
                            // a new Option array of the source's length before the common
                            // properties are copied.
                            ReturnValue[count].Field = new MxTable();
                            ((MxTable)(ReturnValue[count].Field)).Items = new Option[((Valraria.Data.MxTable)(list1[count].Field)).Items.Count];
                           
                            // For a table with 5 options, this loop runs for i from 0 to 4 and
                            // fills each slot of the array allocated just above, keeping source
                            // order. A table with no options leaves a zero-length Items array.
                            for (int i = 0; i < ((Valraria.Data.MxTable)(list1[count].Field)).Items.Count; i++)
                            {
                                ((MxTable)(ReturnValue[count].Field)).Items[i] = new Option();
                                ((MxTable)(ReturnValue[count].Field)).Items[i].Inactive = ((Valraria.Data.MxTable)(list1[count].Field)).Items[i].Inactive;
                                ((MxTable)(ReturnValue[count].Field)).Items[i].AlternateSortValue = ((Valraria.Data.MxTable)(list1[count].Field)).Items[i].AlternateSortValue;
                                ((MxTable)(ReturnValue[count].Field)).Items[i].FieldValue = ((Valraria.Data.MxTable)(list1[count].Field)).Items[i].FieldValue;
                                ((MxTable)(ReturnValue[count].Field)).Items[i].DisplayValue = ((Valraria.Data.MxTable)(list1[count].Field)).Items[i].DisplayValue;
                                ((MxTable)(ReturnValue[count].Field)).Items[i].InternalOptionListId = ((Valraria.Data.MxTable)(list1[count].Field)).Items[i].InternalOptionListId;
                                ((MxTable)(ReturnValue[count].Field)).Items[i].OptionListId = ((Valraria.Data.MxTable)(list1[count].Field)).Items[i].OptionListId;
                                ((MxTable)(ReturnValue[count].Field)).Items[i].Key = ((Valraria.Data.MxTable)(list1[count].Field)).Items[i].Key;
                            }
                            ((MxTable)(ReturnValue[count].Field)).Key = ((Valraria.Data.MxTable)(list1[count].Field)).Key;
                            ((MxTable)(ReturnValue[count].Field)).OptionListDefined = ((Valraria.Data.MxTable)(list1[count].Field)).OptionListDefined;
                            ((MxTable)(ReturnValue[count].Field)).OptionListExclusive = ((Valraria.Data.MxTable)(list1[count].Field)).OptionListExclusive;
                            ((MxTable)(ReturnValue[count].Field)).Mandatory = ((Valraria.Data.MxTable)(list1[count].Field)).Mandatory;
                            ((MxTable)(ReturnValue[count].Field)).OptionListId = ((Valraria.Data.MxTable)(list1[count].Field)).OptionListId;
                            ((MxTable)(ReturnValue[count].Field)).ResourceId = ((Valraria.Data.MxTable)(list1[count].Field)).ResourceId;
                            ((MxTable)(ReturnValue[count].Field)).Modifiable = ((Valraria.Data.MxTable)(list1[count].Field)).Modifiable;
                            ((MxTable)(ReturnValue[count].Field)).FieldLabel = ((Valraria.Data.MxTable)(list1[count].Field)).FieldLabel;
                            ((MxTable)(ReturnValue[count].Field)).FieldName = ((Valraria.Data.MxTable)(list1[count].Field)).FieldName;
                            ((MxTable)(ReturnValue[count].Field)).Tag = ((Valraria.Data.MxTable)(list1[count].Field)).Tag;
                        }
                        else
                        {
                            // This branch runs only when Field is non-null and its runtime type is
                            // none of the seven types tested above, which includes subclasses of
                            // those types.
                            ReturnValue[count].Field.Key = list1[count].Field.Key;
                            ReturnValue[count].Field.OptionListDefined = list1[count].Field.OptionListDefined;
                            ReturnValue[count].Field.OptionListExclusive = list1[count].Field.OptionListExclusive;
                            ReturnValue[count].Field.Mandatory = list1[count].Field.Mandatory;
                            ReturnValue[count].Field.OptionListId = list1[count].Field.OptionListId;
                            ReturnValue[count].Field.ResourceId = list1[count].Field.ResourceId;
                            ReturnValue[count].Field.Modifiable = list1[count].Field.Modifiable;
                            ReturnValue[count].Field.FieldLabel = list1[count].Field.FieldLabel;
                            ReturnValue[count].Field.FieldName = list1[count].Field.FieldName;
                            ReturnValue[count].Field.Tag = list1[count].Field.Tag;
                        }
                    }
                }
            }
        }

        catch (MxException e)
        {
            // Only MxException is caught. result becomes false, but ReturnValue is left as it was
            // when the exception was thrown. That is either the caller's own array, if the throw
            // came before the allocation, or a partly filled new array.
            result = false;
            // The error object is created only here, so errMsg is non-null exactly when result is
            // false.
            errMsg = new ErrorMessage();
            // Detail and Message are taken from the exception's ErrorDetail and ErrorMessage
            // members, not from its standard Message property.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // The bool tells the caller whether the call succeeded. The data goes back through
        // ReturnValue and any error through errMsg, both set on every path that reaches this line.
        return result;
    }

}
