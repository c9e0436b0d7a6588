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
        // The method starts as successful and only the MxException handler sets this to false. Any
        // other exception type leaves the method uncaught and reaches the ASP.NET web service
        // layer as a SOAP fault instead of a false return.
        bool result = true;
        // errMsg is an out parameter, so it must be assigned on every path. It stays null on
        // success, and callers should read it only when the method returns false.
        errMsg = null;

        // The whole read and copy runs inside one try block. ReturnValue is replaced at the array
        // allocation below, so a failure partway through the copy leaves the caller with a new
        // array whose later slots are still null.
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            // The login string goes straight to the data layer, and access rights for the list are
            // decided there. An invalid login surfaces as an MxException from this call or from
            // the read below.
            UdfAccess udfaccess1 = abm.CreateUdfAccess(sLoginString);
            // Field labels are not populated for this read. So the FieldLabel values copied below
            // are whatever the data layer leaves when labels are off, not looked-up display text.
            udfaccess1.PopulateFieldLabels = false;            
            // Whether an unknown key gives an empty list or an MxException is up to the data
            // layer. An empty list produces an empty array and a true result.
            UdfDefinitionList list1 = udfaccess1.ReadKeyFieldList(sKeyFieldListKey);

            // The output array has the same length and order as the source list, so position index in
            // one matches position index in the other. Example: a list of 3 definitions always gives
            // a 3-element array, even if some entries are null.
            ReturnValue = new UdfDefinition[list1.Count];

            // Each entry is handled by its exact runtime type. Null entries are kept as null, so a
            // client sees the same positions as the data layer.
            for (int index = 0; index < list1.Count; index++)
            {

                // A null source entry is passed through as a null slot rather than skipped.
                // Skipping would shift the indexes of all later entries.
                if(list1[index] == null)
                {
                    ReturnValue[index] = null;

                }
                else if (list1[index].GetType() == typeof(Valraria.Data.KeyFieldDefinition))
                {
                    // This branch runs only when the runtime type is exactly
                    // Valraria.Data.KeyFieldDefinition, because GetType() == typeof does not
                    // match derived types. A subclass of it would fall to the plain UdfDefinition
                    // branch and lose KeyFieldSortValue. This branch must stay ahead of the
                    // general one, or key-field entries would also be copied without their sort
                    // value.
                    ReturnValue[index] = new KeyFieldDefinition();
                    ((ReturnValue[index]) as KeyFieldDefinition).KeyFieldSortValue = ((list1[index]) as Valraria.Data.KeyFieldDefinition).KeyFieldSortValue;
                    ((ReturnValue[index]) as KeyFieldDefinition).CodeId = ((list1[index]) as Valraria.Data.KeyFieldDefinition).CodeId;
                    ((ReturnValue[index]) as KeyFieldDefinition).AnnuallyRecurringNoYear = ((list1[index]) as Valraria.Data.KeyFieldDefinition).AnnuallyRecurringNoYear;
                    ((ReturnValue[index]) as KeyFieldDefinition).AnnuallyRecurringWithYear = ((list1[index]) as Valraria.Data.KeyFieldDefinition).AnnuallyRecurringWithYear;
                    ((ReturnValue[index]) as KeyFieldDefinition).MaximumCharacters = ((list1[index]) as Valraria.Data.KeyFieldDefinition).MaximumCharacters;
                    ((ReturnValue[index]) as KeyFieldDefinition).Encrypted = ((list1[index]) as Valraria.Data.KeyFieldDefinition).Encrypted;
                    ((ReturnValue[index]) as KeyFieldDefinition).AlternateSortValue = ((list1[index]) as Valraria.Data.KeyFieldDefinition).AlternateSortValue;
                    ((ReturnValue[index]) as KeyFieldDefinition).UserClass = ((list1[index]) as Valraria.Data.KeyFieldDefinition).UserClass;
                    ((ReturnValue[index]) as KeyFieldDefinition).UserInt = ((list1[index]) as Valraria.Data.KeyFieldDefinition).UserInt;
                    ((ReturnValue[index]) as KeyFieldDefinition).Items = new Option[((list1[index]) as Valraria.Data.KeyFieldDefinition).Items.Count];
                    // The option items are copied one by one into new Option objects. The array is
                    // sized from the source Items.Count first, so an empty option list yields a
                    // zero-length array, not null.
                    for (int i = 0; i < ((list1[index]) as Valraria.Data.KeyFieldDefinition).Items.Count; i++)
                    {
                        ((ReturnValue[index]) as KeyFieldDefinition).Items[i] = new Option();
                        ((ReturnValue[index]) as KeyFieldDefinition).Items[i].Inactive = ((list1[index]) as Valraria.Data.KeyFieldDefinition).Items[i].Inactive;
                        ((ReturnValue[index]) as KeyFieldDefinition).Items[i].AlternateSortValue = ((list1[index]) as Valraria.Data.KeyFieldDefinition).Items[i].AlternateSortValue;
                        ((ReturnValue[index]) as KeyFieldDefinition).Items[i].FieldValue = ((list1[index]) as Valraria.Data.KeyFieldDefinition).Items[i].FieldValue;
                        ((ReturnValue[index]) as KeyFieldDefinition).Items[i].DisplayValue = ((list1[index]) as Valraria.Data.KeyFieldDefinition).Items[i].DisplayValue;
                        ((ReturnValue[index]) as KeyFieldDefinition).Items[i].InternalOptionListId = ((list1[index]) as Valraria.Data.KeyFieldDefinition).Items[i].InternalOptionListId;
                        ((ReturnValue[index]) as KeyFieldDefinition).Items[i].OptionListId = ((list1[index]) as Valraria.Data.KeyFieldDefinition).Items[i].OptionListId;                        
                        ((ReturnValue[index]) as KeyFieldDefinition).Items[i].Key = ((list1[index]) as Valraria.Data.KeyFieldDefinition).Items[i].Key;           
                    }
                    
                    ((ReturnValue[index]) as KeyFieldDefinition).TypeId = ((list1[index]) as Valraria.Data.KeyFieldDefinition).TypeId;
                    ((ReturnValue[index]) as KeyFieldDefinition).DataType = ((list1[index]) as Valraria.Data.KeyFieldDefinition).DataType;
                    ((ReturnValue[index]) as KeyFieldDefinition).Owner = ((list1[index]) as Valraria.Data.KeyFieldDefinition).Owner;
                    ((ReturnValue[index]) as KeyFieldDefinition).Key = ((list1[index]) as Valraria.Data.KeyFieldDefinition).Key;
                    ((ReturnValue[index]) as KeyFieldDefinition).Folder = ((list1[index]) as Valraria.Data.KeyFieldDefinition).Folder;
                    ((ReturnValue[index]) as KeyFieldDefinition).SingleSelect = ((list1[index]) as Valraria.Data.KeyFieldDefinition).SingleSelect;
                    ((ReturnValue[index]) as KeyFieldDefinition).Inactive = ((list1[index]) as Valraria.Data.KeyFieldDefinition).Inactive;
                    ((ReturnValue[index]) as KeyFieldDefinition).InInactiveFolder = ((list1[index]) as Valraria.Data.KeyFieldDefinition).InInactiveFolder;
                    ((ReturnValue[index]) as KeyFieldDefinition).Mandatory = ((list1[index]) as Valraria.Data.KeyFieldDefinition).Mandatory;
                    ((ReturnValue[index]) as KeyFieldDefinition).Modifiable = ((list1[index]) as Valraria.Data.KeyFieldDefinition).Modifiable;
                    ((ReturnValue[index]) as KeyFieldDefinition).FieldName = ((list1[index]) as Valraria.Data.KeyFieldDefinition).FieldName;
                    ((ReturnValue[index]) as KeyFieldDefinition).Tag = ((list1[index]) as Valraria.Data.KeyFieldDefinition).Tag;
                    // A definition without a typed field setting keeps Field as null in the copy.
                    // The type tests that follow call Field.GetType() and would throw on null, so
                    // this check must come first.
                    if (((list1[index]) as Valraria.Data.KeyFieldDefinition).Field == null)
                    {
                        ((ReturnValue[index]) as KeyFieldDefinition).Field = null; ;
                    }
                    else
                    {

                        // Each typed field class is recreated as this service's type of the same
                        // name, and its type-specific limits and value are copied with it. The
                        // tests compare exact types, so a subclass of one of these Mx types
                        // matches none of them and goes to the last branch.
                        if (((list1[index]) as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxInteger))
                        {
                            ((ReturnValue[index]) as KeyFieldDefinition).Field = new MxInteger();
                            ((MxInteger)((ReturnValue[index]) as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxInteger)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Value;
                            ((MxInteger)((ReturnValue[index]) as KeyFieldDefinition).Field).MaximumValue = ((Valraria.Data.MxInteger)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).MaximumValue;
                            ((MxInteger)((ReturnValue[index]) as KeyFieldDefinition).Field).MinimumValue = ((Valraria.Data.MxInteger)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).MinimumValue;
                            ((MxInteger)((ReturnValue[index]) as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxInteger)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Key;
                            ((MxInteger)((ReturnValue[index]) as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxInteger)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListDefined;
                            ((MxInteger)((ReturnValue[index]) as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxInteger)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListExclusive;
                            ((MxInteger)((ReturnValue[index]) as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxInteger)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Mandatory;
                            ((MxInteger)((ReturnValue[index]) as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxInteger)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListId;
                            ((MxInteger)((ReturnValue[index]) as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxInteger)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).ResourceId;
                            ((MxInteger)((ReturnValue[index]) as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxInteger)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Modifiable;
                            ((MxInteger)((ReturnValue[index]) as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxInteger)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).FieldLabel;
                            ((MxInteger)((ReturnValue[index]) as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxInteger)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).FieldName;
                            ((MxInteger)((ReturnValue[index]) as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxInteger)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Tag;
                        }
                        else if (((list1[index]) as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxString))
                        {
                            ((ReturnValue[index]) as KeyFieldDefinition).Field = new MxString();
                            ((MxString)((ReturnValue[index]) as KeyFieldDefinition).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).MustBeUserOrGroupKey;
                            ((MxString)((ReturnValue[index]) as KeyFieldDefinition).Field).MustBeUserKey = ((Valraria.Data.MxString)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).MustBeUserKey;
                            ((MxString)((ReturnValue[index]) as KeyFieldDefinition).Field).MaximumCharacters = ((Valraria.Data.MxString)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).MaximumCharacters;
                            ((MxString)((ReturnValue[index]) as KeyFieldDefinition).Field).MinimumCharacters = ((Valraria.Data.MxString)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).MinimumCharacters;
                            ((MxString)((ReturnValue[index]) as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxString)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Value;
                            ((MxString)((ReturnValue[index]) as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxString)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Key;
                            ((MxString)((ReturnValue[index]) as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxString)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListDefined;
                            ((MxString)((ReturnValue[index]) as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxString)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListExclusive;
                            ((MxString)((ReturnValue[index]) as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxString)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Mandatory;
                            ((MxString)((ReturnValue[index]) as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxString)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListId;
                            ((MxString)((ReturnValue[index]) as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxString)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).ResourceId;
                            ((MxString)((ReturnValue[index]) as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxString)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Modifiable;
                            ((MxString)((ReturnValue[index]) as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxString)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).FieldLabel;
                            ((MxString)((ReturnValue[index]) as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxString)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).FieldName;
                            ((MxString)((ReturnValue[index]) as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxString)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Tag;
                        }
                        else if (((list1[index]) as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxBoolean))
                        {
                            ((ReturnValue[index]) as KeyFieldDefinition).Field = new MxBoolean();
                            ((MxBoolean)((ReturnValue[index]) as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxBoolean)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Value;
                            ((MxBoolean)((ReturnValue[index]) as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxBoolean)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Key;
                            ((MxBoolean)((ReturnValue[index]) as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxBoolean)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListDefined;
                            ((MxBoolean)((ReturnValue[index]) as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxBoolean)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListExclusive;
                            ((MxBoolean)((ReturnValue[index]) as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxBoolean)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Mandatory;
                            ((MxBoolean)((ReturnValue[index]) as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxBoolean)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListId;
                            ((MxBoolean)((ReturnValue[index]) as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxBoolean)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).ResourceId;
                            ((MxBoolean)((ReturnValue[index]) as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxBoolean)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Modifiable;
                            ((MxBoolean)((ReturnValue[index]) as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxBoolean)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).FieldLabel;
                            ((MxBoolean)((ReturnValue[index]) as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxBoolean)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).FieldName;
                            ((MxBoolean)((ReturnValue[index]) as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxBoolean)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Tag;
                        }
                        else if (((list1[index]) as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxDouble))
                        {
                            ((ReturnValue[index]) as KeyFieldDefinition).Field = new MxDouble();
                            ((MxDouble)((ReturnValue[index]) as KeyFieldDefinition).Field).DecimalPlaces = ((Valraria.Data.MxDouble)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).DecimalPlaces;
                            ((MxDouble)((ReturnValue[index]) as KeyFieldDefinition).Field).MaximumValue = ((Valraria.Data.MxDouble)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).MaximumValue;
                            ((MxDouble)((ReturnValue[index]) as KeyFieldDefinition).Field).MinimumValue = ((Valraria.Data.MxDouble)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).MinimumValue;
                            ((MxDouble)((ReturnValue[index]) as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxDouble)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Value;
                            ((MxDouble)((ReturnValue[index]) as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxDouble)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Key;
                            ((MxDouble)((ReturnValue[index]) as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxDouble)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListDefined;
                            ((MxDouble)((ReturnValue[index]) as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxDouble)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListExclusive;
                            ((MxDouble)((ReturnValue[index]) as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxDouble)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Mandatory;
                            ((MxDouble)((ReturnValue[index]) as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxDouble)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListId;
                            ((MxDouble)((ReturnValue[index]) as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxDouble)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).ResourceId;
                            ((MxDouble)((ReturnValue[index]) as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxDouble)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Modifiable;
                            ((MxDouble)((ReturnValue[index]) as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxDouble)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).FieldLabel;
                            ((MxDouble)((ReturnValue[index]) as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxDouble)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).FieldName;
                            ((MxDouble)((ReturnValue[index]) as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxDouble)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Tag;
                        }
                        else if (((list1[index]) as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxDateTime))
                        {
                            ((ReturnValue[index]) as KeyFieldDefinition).Field = new MxDateTime();
                            ((MxDateTime)((ReturnValue[index]) as KeyFieldDefinition).Field).NullPossible = ((Valraria.Data.MxDateTime)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).NullPossible;
                            ((MxDateTime)((ReturnValue[index]) as KeyFieldDefinition).Field).TimeValue = ((Valraria.Data.MxDateTime)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).TimeValue;
                            ((MxDateTime)((ReturnValue[index]) as KeyFieldDefinition).Field).DateValue = ((Valraria.Data.MxDateTime)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).DateValue;
                            ((MxDateTime)((ReturnValue[index]) as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxDateTime)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Value;
                            ((MxDateTime)((ReturnValue[index]) as KeyFieldDefinition).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                            ((MxDateTime)((ReturnValue[index]) as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxDateTime)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Key;
                            ((MxDateTime)((ReturnValue[index]) as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxDateTime)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListDefined;
                            ((MxDateTime)((ReturnValue[index]) as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxDateTime)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListExclusive;
                            ((MxDateTime)((ReturnValue[index]) as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxDateTime)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Mandatory;
                            ((MxDateTime)((ReturnValue[index]) as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxDateTime)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListId;
                            ((MxDateTime)((ReturnValue[index]) as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxDateTime)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).ResourceId;
                            ((MxDateTime)((ReturnValue[index]) as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxDateTime)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Modifiable;
                            ((MxDateTime)((ReturnValue[index]) as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxDateTime)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).FieldLabel;
                            ((MxDateTime)((ReturnValue[index]) as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxDateTime)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).FieldName;
                            ((MxDateTime)((ReturnValue[index]) as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxDateTime)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Tag;
                        }
                        else if (((list1[index]) as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxLong))
                        {
                            ((ReturnValue[index]) as KeyFieldDefinition).Field = new MxLong();
                            ((MxLong)((ReturnValue[index]) as KeyFieldDefinition).Field).MaximumValue = ((Valraria.Data.MxLong)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).MaximumValue;
                            ((MxLong)((ReturnValue[index]) as KeyFieldDefinition).Field).MinimumValue = ((Valraria.Data.MxLong)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).MinimumValue;
                            ((MxLong)((ReturnValue[index]) as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxLong)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Value;
                            ((MxLong)((ReturnValue[index]) as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxLong)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Key;
                            ((MxLong)((ReturnValue[index]) as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxLong)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListDefined;
                            ((MxLong)((ReturnValue[index]) as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxLong)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListExclusive;
                            ((MxLong)((ReturnValue[index]) as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxLong)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Mandatory;
                            ((MxLong)((ReturnValue[index]) as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxLong)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListId;
                            ((MxLong)((ReturnValue[index]) as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxLong)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).ResourceId;
                            ((MxLong)((ReturnValue[index]) as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxLong)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Modifiable;
                            ((MxLong)((ReturnValue[index]) as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxLong)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).FieldLabel;
                            ((MxLong)((ReturnValue[index]) as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxLong)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).FieldName;
                            ((MxLong)((ReturnValue[index]) as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxLong)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Tag;
                        }
                        else if (((list1[index]) as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxTable))
                        {
                            ((ReturnValue[index]) as KeyFieldDefinition).Field = new MxTable();
                            ((MxTable)((ReturnValue[index]) as KeyFieldDefinition).Field).Items = new Option[((Valraria.Data.MxTable)((list1[index]) as Valraria.Data.KeyFieldDefinition).Field).Items.Count];
                            
                            // Table fields carry their own option items, separate from the
                            // definition's Items. These are copied the same way, with one new
                            // Option per source item, so an empty table gives a zero-length array.
                            for (int i = 0; i < ((Valraria.Data.MxTable)((list1[index]) as Valraria.Data.KeyFieldDefinition).Field).Items.Count; i++)
                            {
                                ((MxTable)((ReturnValue[index]) as KeyFieldDefinition).Field).Items[i] = new Option();
                                ((MxTable)((ReturnValue[index]) as KeyFieldDefinition).Field).Items[i].Inactive = ((Valraria.Data.MxTable)((list1[index]) as Valraria.Data.KeyFieldDefinition).Field).Items[i].Inactive;
                                ((MxTable)((ReturnValue[index]) as KeyFieldDefinition).Field).Items[i].AlternateSortValue = ((Valraria.Data.MxTable)((list1[index]) as Valraria.Data.KeyFieldDefinition).Field).Items[i].AlternateSortValue;
                                ((MxTable)((ReturnValue[index]) as KeyFieldDefinition).Field).Items[i].FieldValue = ((Valraria.Data.MxTable)((list1[index]) as Valraria.Data.KeyFieldDefinition).Field).Items[i].FieldValue;
                                ((MxTable)((ReturnValue[index]) as KeyFieldDefinition).Field).Items[i].DisplayValue = ((Valraria.Data.MxTable)((list1[index]) as Valraria.Data.KeyFieldDefinition).Field).Items[i].DisplayValue;
                                ((MxTable)((ReturnValue[index]) as KeyFieldDefinition).Field).Items[i].InternalOptionListId = ((Valraria.Data.MxTable)((list1[index]) as Valraria.Data.KeyFieldDefinition).Field).Items[i].InternalOptionListId;
                                ((MxTable)((ReturnValue[index]) as KeyFieldDefinition).Field).Items[i].OptionListId = ((Valraria.Data.MxTable)((list1[index]) as Valraria.Data.KeyFieldDefinition).Field).Items[i].OptionListId;
                                ((MxTable)((ReturnValue[index]) as KeyFieldDefinition).Field).Items[i].Key = ((Valraria.Data.MxTable)((list1[index]) as Valraria.Data.KeyFieldDefinition).Field).Items[i].Key;
                            }
                            ((MxTable)((ReturnValue[index]) as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxTable)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Key;
                            ((MxTable)((ReturnValue[index]) as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxTable)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListDefined;
                            ((MxTable)((ReturnValue[index]) as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxTable)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListExclusive;
                            ((MxTable)((ReturnValue[index]) as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxTable)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Mandatory;
                            ((MxTable)((ReturnValue[index]) as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxTable)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).OptionListId;
                            ((MxTable)((ReturnValue[index]) as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxTable)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).ResourceId;
                            ((MxTable)((ReturnValue[index]) as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxTable)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Modifiable;
                            ((MxTable)((ReturnValue[index]) as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxTable)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).FieldLabel;
                            ((MxTable)((ReturnValue[index]) as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxTable)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).FieldName;
                            ((MxTable)((ReturnValue[index]) as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxTable)(((list1[index]) as Valraria.Data.KeyFieldDefinition).Field)).Tag;
                        }
                        else
                        {
                            ((ReturnValue[index]) as KeyFieldDefinition).Field.Key = ((list1[index]) as Valraria.Data.KeyFieldDefinition).Field.Key;                            
                            ((ReturnValue[index]) as KeyFieldDefinition).Field.OptionListDefined = ((list1[index]) as Valraria.Data.KeyFieldDefinition).Field.OptionListDefined;
                            ((ReturnValue[index]) as KeyFieldDefinition).Field.OptionListExclusive = ((list1[index]) as Valraria.Data.KeyFieldDefinition).Field.OptionListExclusive;
                            ((ReturnValue[index]) as KeyFieldDefinition).Field.Mandatory = ((list1[index]) as Valraria.Data.KeyFieldDefinition).Field.Mandatory;
                            ((ReturnValue[index]) as KeyFieldDefinition).Field.OptionListId = ((list1[index]) as Valraria.Data.KeyFieldDefinition).Field.OptionListId;
                            ((ReturnValue[index]) as KeyFieldDefinition).Field.ResourceId = ((list1[index]) as Valraria.Data.KeyFieldDefinition).Field.ResourceId;
                            ((ReturnValue[index]) as KeyFieldDefinition).Field.Modifiable = ((list1[index]) as Valraria.Data.KeyFieldDefinition).Field.Modifiable;
                            ((ReturnValue[index]) as KeyFieldDefinition).Field.FieldLabel = ((list1[index]) as Valraria.Data.KeyFieldDefinition).Field.FieldLabel;
                            ((ReturnValue[index]) as KeyFieldDefinition).Field.FieldName = ((list1[index]) as Valraria.Data.KeyFieldDefinition).Field.FieldName;
                            ((ReturnValue[index]) as KeyFieldDefinition).Field.Tag = ((list1[index]) as Valraria.Data.KeyFieldDefinition).Field.Tag;
                        }
                    }
                }
                else
                {
                    // Every other non-null entry is copied as a plain UdfDefinition. This includes
                    // subclasses that are not exactly KeyFieldDefinition, so any extra properties
                    // of such a subclass are not carried over.
                    ReturnValue[index] = new UdfDefinition();
                    ReturnValue[index].CodeId = list1[index].CodeId;
                    ReturnValue[index].AnnuallyRecurringNoYear = list1[index].AnnuallyRecurringNoYear;
                    ReturnValue[index].AnnuallyRecurringWithYear = list1[index].AnnuallyRecurringWithYear;
                    ReturnValue[index].MaximumCharacters = list1[index].MaximumCharacters;
                    ReturnValue[index].Encrypted = list1[index].Encrypted;
                    ReturnValue[index].AlternateSortValue = list1[index].AlternateSortValue;
                    ReturnValue[index].UserClass = list1[index].UserClass;
                    ReturnValue[index].UserInt = list1[index].UserInt;
                    // Option items are copied into a fresh array sized from the source count. An
                    // empty source list gives a zero-length array, not null.
                    ReturnValue[index].Items = new Option[list1[index].Items.Count];
                    for (int i = 0; i < list1[index].Items.Count; i++)
                    {
                        // A new Option is created for each item so the returned array shares no
                        // objects with the data layer.
                        ReturnValue[index].Items[i] = new Option();
                        ReturnValue[index].Items[i].Inactive = list1[index].Items[i].Inactive;
                        ReturnValue[index].Items[i].AlternateSortValue = list1[index].Items[i].AlternateSortValue;
                        ReturnValue[index].Items[i].FieldValue = list1[index].Items[i].FieldValue;
                        ReturnValue[index].Items[i].DisplayValue = list1[index].Items[i].DisplayValue;
                        ReturnValue[index].Items[i].InternalOptionListId = list1[index].Items[i].InternalOptionListId;
                        ReturnValue[index].Items[i].OptionListId = list1[index].Items[i].OptionListId;
                        ReturnValue[index].Items[i].Key = list1[index].Items[i].Key;
                    }
                    // These definition-level properties are copied after the items. No property
                    // here depends on another, so their order does not matter.
                    ReturnValue[index].TypeId = list1[index].TypeId;
                    ReturnValue[index].DataType = list1[index].DataType;
                    ReturnValue[index].Owner = list1[index].Owner;
                    ReturnValue[index].Key = list1[index].Key;
                    ReturnValue[index].Folder = list1[index].Folder;
                    ReturnValue[index].SingleSelect = list1[index].SingleSelect;
                    ReturnValue[index].Inactive = list1[index].Inactive;
                    ReturnValue[index].InInactiveFolder = list1[index].InInactiveFolder;
                    ReturnValue[index].Mandatory = list1[index].Mandatory;
                    ReturnValue[index].Modifiable = list1[index].Modifiable;
                    ReturnValue[index].FieldName = list1[index].FieldName;
                    ReturnValue[index].Tag = list1[index].Tag;
                    // A null Field stays null. The GetType() tests below need a non-null Field, so
                    // this check must come before them.
                    if (list1[index].Field == null)
                    {
                        // Assigned explicitly so the null is visible at this point.
                        ReturnValue[index].Field = null; ;
                    }
                    else
                    {

                        // The typed field is matched by its exact runtime type and rebuilt as this
                        // service's class of the same name. The order of the tests does not
                        // matter, because each one compares for an exact type.
                        if (list1[index].Field.GetType() == typeof(Valraria.Data.MxInteger))
                        {
                            // Integer fields carry their value together with their minimum and
                            // maximum bounds, so the client can check a value before sending it
                            // back.
                            ReturnValue[index].Field = new MxInteger();
                            ((MxInteger)(ReturnValue[index].Field)).Value = ((Valraria.Data.MxInteger)(list1[index].Field)).Value;
                            ((MxInteger)(ReturnValue[index].Field)).MaximumValue = ((Valraria.Data.MxInteger)(list1[index].Field)).MaximumValue;
                            ((MxInteger)(ReturnValue[index].Field)).MinimumValue = ((Valraria.Data.MxInteger)(list1[index].Field)).MinimumValue;
                            ((MxInteger)(ReturnValue[index].Field)).Key = ((Valraria.Data.MxInteger)(list1[index].Field)).Key;
                            ((MxInteger)(ReturnValue[index].Field)).OptionListDefined = ((Valraria.Data.MxInteger)(list1[index].Field)).OptionListDefined;
                            ((MxInteger)(ReturnValue[index].Field)).OptionListExclusive = ((Valraria.Data.MxInteger)(list1[index].Field)).OptionListExclusive;
                            ((MxInteger)(ReturnValue[index].Field)).Mandatory = ((Valraria.Data.MxInteger)(list1[index].Field)).Mandatory;
                            ((MxInteger)(ReturnValue[index].Field)).OptionListId = ((Valraria.Data.MxInteger)(list1[index].Field)).OptionListId;
                            ((MxInteger)(ReturnValue[index].Field)).ResourceId = ((Valraria.Data.MxInteger)(list1[index].Field)).ResourceId;
                            ((MxInteger)(ReturnValue[index].Field)).Modifiable = ((Valraria.Data.MxInteger)(list1[index].Field)).Modifiable;
                            ((MxInteger)(ReturnValue[index].Field)).FieldLabel = ((Valraria.Data.MxInteger)(list1[index].Field)).FieldLabel;
                            ((MxInteger)(ReturnValue[index].Field)).FieldName = ((Valraria.Data.MxInteger)(list1[index].Field)).FieldName;
                            ((MxInteger)(ReturnValue[index].Field)).Tag = ((Valraria.Data.MxInteger)(list1[index].Field)).Tag;
                        }
                        else if (list1[index].Field.GetType() == typeof(Valraria.Data.MxString))
                        {
                            // String fields copy both character limits and the two user-or-group
                            // key flags along with the value.
                            ReturnValue[index].Field = new MxString();
                            ((MxString)(ReturnValue[index].Field)).MustBeUserOrGroupKey = ((Valraria.Data.MxString)(list1[index].Field)).MustBeUserOrGroupKey;
                            ((MxString)(ReturnValue[index].Field)).MustBeUserKey = ((Valraria.Data.MxString)(list1[index].Field)).MustBeUserKey;
                            ((MxString)(ReturnValue[index].Field)).MaximumCharacters = ((Valraria.Data.MxString)(list1[index].Field)).MaximumCharacters;
                            ((MxString)(ReturnValue[index].Field)).MinimumCharacters = ((Valraria.Data.MxString)(list1[index].Field)).MinimumCharacters;
                            ((MxString)(ReturnValue[index].Field)).Value = ((Valraria.Data.MxString)(list1[index].Field)).Value;
                            ((MxString)(ReturnValue[index].Field)).Key = ((Valraria.Data.MxString)(list1[index].Field)).Key;
                            ((MxString)(ReturnValue[index].Field)).OptionListDefined = ((Valraria.Data.MxString)(list1[index].Field)).OptionListDefined;
                            ((MxString)(ReturnValue[index].Field)).OptionListExclusive = ((Valraria.Data.MxString)(list1[index].Field)).OptionListExclusive;
                            ((MxString)(ReturnValue[index].Field)).Mandatory = ((Valraria.Data.MxString)(list1[index].Field)).Mandatory;
                            ((MxString)(ReturnValue[index].Field)).OptionListId = ((Valraria.Data.MxString)(list1[index].Field)).OptionListId;
                            ((MxString)(ReturnValue[index].Field)).ResourceId = ((Valraria.Data.MxString)(list1[index].Field)).ResourceId;
                            ((MxString)(ReturnValue[index].Field)).Modifiable = ((Valraria.Data.MxString)(list1[index].Field)).Modifiable;
                            ((MxString)(ReturnValue[index].Field)).FieldLabel = ((Valraria.Data.MxString)(list1[index].Field)).FieldLabel;
                            ((MxString)(ReturnValue[index].Field)).FieldName = ((Valraria.Data.MxString)(list1[index].Field)).FieldName;
                            ((MxString)(ReturnValue[index].Field)).Tag = ((Valraria.Data.MxString)(list1[index].Field)).Tag;
                        }
                        else if (list1[index].Field.GetType() == typeof(Valraria.Data.MxBoolean))
                        {
                            // Boolean fields have no type-specific limits; only the value and the
                            // shared field settings are copied.
                            ReturnValue[index].Field = new MxBoolean();
                            ((MxBoolean)(ReturnValue[index].Field)).Value = ((Valraria.Data.MxBoolean)(list1[index].Field)).Value;
                            ((MxBoolean)(ReturnValue[index].Field)).Key = ((Valraria.Data.MxBoolean)(list1[index].Field)).Key;
                            ((MxBoolean)(ReturnValue[index].Field)).OptionListDefined = ((Valraria.Data.MxBoolean)(list1[index].Field)).OptionListDefined;
                            ((MxBoolean)(ReturnValue[index].Field)).OptionListExclusive = ((Valraria.Data.MxBoolean)(list1[index].Field)).OptionListExclusive;
                            ((MxBoolean)(ReturnValue[index].Field)).Mandatory = ((Valraria.Data.MxBoolean)(list1[index].Field)).Mandatory;
                            ((MxBoolean)(ReturnValue[index].Field)).OptionListId = ((Valraria.Data.MxBoolean)(list1[index].Field)).OptionListId;
                            ((MxBoolean)(ReturnValue[index].Field)).ResourceId = ((Valraria.Data.MxBoolean)(list1[index].Field)).ResourceId;
                            ((MxBoolean)(ReturnValue[index].Field)).Modifiable = ((Valraria.Data.MxBoolean)(list1[index].Field)).Modifiable;
                            ((MxBoolean)(ReturnValue[index].Field)).FieldLabel = ((Valraria.Data.MxBoolean)(list1[index].Field)).FieldLabel;
                            ((MxBoolean)(ReturnValue[index].Field)).FieldName = ((Valraria.Data.MxBoolean)(list1[index].Field)).FieldName;
                            ((MxBoolean)(ReturnValue[index].Field)).Tag = ((Valraria.Data.MxBoolean)(list1[index].Field)).Tag;
                        }
                        else if (list1[index].Field.GetType() == typeof(Valraria.Data.MxDouble))
                        {
                            // Double fields copy DecimalPlaces along with the bounds, so the
                            // client knows the precision that applies to the value.
                            ReturnValue[index].Field = new MxDouble();
                            ((MxDouble)(ReturnValue[index].Field)).DecimalPlaces = ((Valraria.Data.MxDouble)(list1[index].Field)).DecimalPlaces;
                            ((MxDouble)(ReturnValue[index].Field)).MaximumValue = ((Valraria.Data.MxDouble)(list1[index].Field)).MaximumValue;
                            ((MxDouble)(ReturnValue[index].Field)).MinimumValue = ((Valraria.Data.MxDouble)(list1[index].Field)).MinimumValue;
                            ((MxDouble)(ReturnValue[index].Field)).Value = ((Valraria.Data.MxDouble)(list1[index].Field)).Value;
                            ((MxDouble)(ReturnValue[index].Field)).Key = ((Valraria.Data.MxDouble)(list1[index].Field)).Key;
                            ((MxDouble)(ReturnValue[index].Field)).OptionListDefined = ((Valraria.Data.MxDouble)(list1[index].Field)).OptionListDefined;
                            ((MxDouble)(ReturnValue[index].Field)).OptionListExclusive = ((Valraria.Data.MxDouble)(list1[index].Field)).OptionListExclusive;
                            ((MxDouble)(ReturnValue[index].Field)).Mandatory = ((Valraria.Data.MxDouble)(list1[index].Field)).Mandatory;
                            ((MxDouble)(ReturnValue[index].Field)).OptionListId = ((Valraria.Data.MxDouble)(list1[index].Field)).OptionListId;
                            ((MxDouble)(ReturnValue[index].Field)).ResourceId = ((Valraria.Data.MxDouble)(list1[index].Field)).ResourceId;
                            ((MxDouble)(ReturnValue[index].Field)).Modifiable = ((Valraria.Data.MxDouble)(list1[index].Field)).Modifiable;
                            ((MxDouble)(ReturnValue[index].Field)).FieldLabel = ((Valraria.Data.MxDouble)(list1[index].Field)).FieldLabel;
                            ((MxDouble)(ReturnValue[index].Field)).FieldName = ((Valraria.Data.MxDouble)(list1[index].Field)).FieldName;
                            ((MxDouble)(ReturnValue[index].Field)).Tag = ((Valraria.Data.MxDouble)(list1[index].Field)).Tag;
                        }
                        else if (list1[index].Field.GetType() == typeof(Valraria.Data.MxDateTime))
                        {
                            // For date-time fields, NullPossible, the separate date and time
                            // parts, and the combined value are all copied. MxDateTimePattern is
                            // taken from the Valraria.Data.MxDateTime class itself, not from the
                            // field instance, so every returned date-time field carries the same
                            // pattern.
                            ReturnValue[index].Field = new MxDateTime();
                            ((MxDateTime)(ReturnValue[index].Field)).NullPossible = ((Valraria.Data.MxDateTime)(list1[index].Field)).NullPossible;
                            ((MxDateTime)(ReturnValue[index].Field)).TimeValue = ((Valraria.Data.MxDateTime)(list1[index].Field)).TimeValue;
                            ((MxDateTime)(ReturnValue[index].Field)).DateValue = ((Valraria.Data.MxDateTime)(list1[index].Field)).DateValue;
                            ((MxDateTime)(ReturnValue[index].Field)).Value = ((Valraria.Data.MxDateTime)(list1[index].Field)).Value;
                            ((MxDateTime)(ReturnValue[index].Field)).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                            ((MxDateTime)(ReturnValue[index].Field)).Key = ((Valraria.Data.MxDateTime)(list1[index].Field)).Key;
                            ((MxDateTime)(ReturnValue[index].Field)).OptionListDefined = ((Valraria.Data.MxDateTime)(list1[index].Field)).OptionListDefined;
                            ((MxDateTime)(ReturnValue[index].Field)).OptionListExclusive = ((Valraria.Data.MxDateTime)(list1[index].Field)).OptionListExclusive;
                            ((MxDateTime)(ReturnValue[index].Field)).Mandatory = ((Valraria.Data.MxDateTime)(list1[index].Field)).Mandatory;
                            ((MxDateTime)(ReturnValue[index].Field)).OptionListId = ((Valraria.Data.MxDateTime)(list1[index].Field)).OptionListId;
                            ((MxDateTime)(ReturnValue[index].Field)).ResourceId = ((Valraria.Data.MxDateTime)(list1[index].Field)).ResourceId;
                            ((MxDateTime)(ReturnValue[index].Field)).Modifiable = ((Valraria.Data.MxDateTime)(list1[index].Field)).Modifiable;
                            ((MxDateTime)(ReturnValue[index].Field)).FieldLabel = ((Valraria.Data.MxDateTime)(list1[index].Field)).FieldLabel;
                            ((MxDateTime)(ReturnValue[index].Field)).FieldName = ((Valraria.Data.MxDateTime)(list1[index].Field)).FieldName;
                            ((MxDateTime)(ReturnValue[index].Field)).Tag = ((Valraria.Data.MxDateTime)(list1[index].Field)).Tag;
                        }
                        else if (list1[index].Field.GetType() == typeof(Valraria.Data.MxLong))
                        {
                            // Long fields copy the value together with its minimum and maximum
                            // bounds, the same way integer fields do.
                            ReturnValue[index].Field = new MxLong();
                            ((MxLong)(ReturnValue[index].Field)).MaximumValue = ((Valraria.Data.MxLong)(list1[index].Field)).MaximumValue;
                            ((MxLong)(ReturnValue[index].Field)).MinimumValue = ((Valraria.Data.MxLong)(list1[index].Field)).MinimumValue;
                            ((MxLong)(ReturnValue[index].Field)).Value = ((Valraria.Data.MxLong)(list1[index].Field)).Value;
                            ((MxLong)(ReturnValue[index].Field)).Key = ((Valraria.Data.MxLong)(list1[index].Field)).Key;
                            ((MxLong)(ReturnValue[index].Field)).OptionListDefined = ((Valraria.Data.MxLong)(list1[index].Field)).OptionListDefined;
                            ((MxLong)(ReturnValue[index].Field)).OptionListExclusive = ((Valraria.Data.MxLong)(list1[index].Field)).OptionListExclusive;
                            ((MxLong)(ReturnValue[index].Field)).Mandatory = ((Valraria.Data.MxLong)(list1[index].Field)).Mandatory;
                            ((MxLong)(ReturnValue[index].Field)).OptionListId = ((Valraria.Data.MxLong)(list1[index].Field)).OptionListId;
                            ((MxLong)(ReturnValue[index].Field)).ResourceId = ((Valraria.Data.MxLong)(list1[index].Field)).ResourceId;
                            ((MxLong)(ReturnValue[index].Field)).Modifiable = ((Valraria.Data.MxLong)(list1[index].Field)).Modifiable;
                            ((MxLong)(ReturnValue[index].Field)).FieldLabel = ((Valraria.Data.MxLong)(list1[index].Field)).FieldLabel;
                            ((MxLong)(ReturnValue[index].Field)).FieldName = ((Valraria.Data.MxLong)(list1[index].Field)).FieldName;
                            ((MxLong)(ReturnValue[index].Field)).Tag = ((Valraria.Data.MxLong)(list1[index].Field)).Tag;
                        }
                        else if (list1[index].Field.GetType() == typeof(Valraria.Data.MxTable))
                        {
                            // Table fields get a fresh Items array sized from the source table,
                            // filled in the loop below before the shared settings are copied.
                            ReturnValue[index].Field = new MxTable();
                            ((MxTable)(ReturnValue[index].Field)).Items = new Option[((Valraria.Data.MxTable)(list1[index].Field)).Items.Count];
                           
                            // One new Option is created per table item, in source order.
                            for (int i = 0; i < ((Valraria.Data.MxTable)(list1[index].Field)).Items.Count; i++)
                            {
                                ((MxTable)(ReturnValue[index].Field)).Items[i] = new Option();
                                ((MxTable)(ReturnValue[index].Field)).Items[i].Inactive = ((Valraria.Data.MxTable)(list1[index].Field)).Items[i].Inactive;
                                ((MxTable)(ReturnValue[index].Field)).Items[i].AlternateSortValue = ((Valraria.Data.MxTable)(list1[index].Field)).Items[i].AlternateSortValue;
                                ((MxTable)(ReturnValue[index].Field)).Items[i].FieldValue = ((Valraria.Data.MxTable)(list1[index].Field)).Items[i].FieldValue;
                                ((MxTable)(ReturnValue[index].Field)).Items[i].DisplayValue = ((Valraria.Data.MxTable)(list1[index].Field)).Items[i].DisplayValue;
                                ((MxTable)(ReturnValue[index].Field)).Items[i].InternalOptionListId = ((Valraria.Data.MxTable)(list1[index].Field)).Items[i].InternalOptionListId;
                                ((MxTable)(ReturnValue[index].Field)).Items[i].OptionListId = ((Valraria.Data.MxTable)(list1[index].Field)).Items[i].OptionListId;
                                ((MxTable)(ReturnValue[index].Field)).Items[i].Key = ((Valraria.Data.MxTable)(list1[index].Field)).Items[i].Key;
                            }
                            ((MxTable)(ReturnValue[index].Field)).Key = ((Valraria.Data.MxTable)(list1[index].Field)).Key;
                            ((MxTable)(ReturnValue[index].Field)).OptionListDefined = ((Valraria.Data.MxTable)(list1[index].Field)).OptionListDefined;
                            ((MxTable)(ReturnValue[index].Field)).OptionListExclusive = ((Valraria.Data.MxTable)(list1[index].Field)).OptionListExclusive;
                            ((MxTable)(ReturnValue[index].Field)).Mandatory = ((Valraria.Data.MxTable)(list1[index].Field)).Mandatory;
                            ((MxTable)(ReturnValue[index].Field)).OptionListId = ((Valraria.Data.MxTable)(list1[index].Field)).OptionListId;
                            ((MxTable)(ReturnValue[index].Field)).ResourceId = ((Valraria.Data.MxTable)(list1[index].Field)).ResourceId;
                            ((MxTable)(ReturnValue[index].Field)).Modifiable = ((Valraria.Data.MxTable)(list1[index].Field)).Modifiable;
                            ((MxTable)(ReturnValue[index].Field)).FieldLabel = ((Valraria.Data.MxTable)(list1[index].Field)).FieldLabel;
                            ((MxTable)(ReturnValue[index].Field)).FieldName = ((Valraria.Data.MxTable)(list1[index].Field)).FieldName;
                            ((MxTable)(ReturnValue[index].Field)).Tag = ((Valraria.Data.MxTable)(list1[index].Field)).Tag;
                        }
                        else
                        {
                            // This branch covers any field type not matched above, and copies only
                            // the settings shared by all field types.
                            ReturnValue[index].Field.Key = list1[index].Field.Key;
                            ReturnValue[index].Field.OptionListDefined = list1[index].Field.OptionListDefined;
                            ReturnValue[index].Field.OptionListExclusive = list1[index].Field.OptionListExclusive;
                            ReturnValue[index].Field.Mandatory = list1[index].Field.Mandatory;
                            ReturnValue[index].Field.OptionListId = list1[index].Field.OptionListId;
                            ReturnValue[index].Field.ResourceId = list1[index].Field.ResourceId;
                            ReturnValue[index].Field.Modifiable = list1[index].Field.Modifiable;
                            ReturnValue[index].Field.FieldLabel = list1[index].Field.FieldLabel;
                            ReturnValue[index].Field.FieldName = list1[index].Field.FieldName;
                            ReturnValue[index].Field.Tag = list1[index].Field.Tag;
                        }
                    }
                }
            }
        }

        catch (MxException e)
        {
            // Reached only for MxException. ReturnValue is not cleared here, so it may hold a
            // partly filled array if the error came after the allocation.
            result = false;
            errMsg = new ErrorMessage();
            // Detail and Message are taken directly from the data-layer exception's ErrorDetail
            // and ErrorMessage.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // True means the whole list was copied. False means errMsg is set and ReturnValue should
        // not be relied on.
        return result;
    }

}
