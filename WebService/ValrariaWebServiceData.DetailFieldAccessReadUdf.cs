/*
 * Exposes a SOAP web method that reads one user-defined field value for a parent record through
 * the Valraria.Data detail-field-access object. The caller's definition, either a plain
 * UdfDefinition or a KeyFieldDefinition, is copied member by member into a matching Valraria.Data
 * definition. The field's value and tag go across only when the new definition's own field reports
 * itself modifiable. ReadUdf is then called with that definition and the parent key, after which
 * the Valraria.Data definition is copied back over the caller's ref definition. The returned field
 * is rebuilt as a new parameter-side field of the same concrete kind in ReturnValue, and library
 * errors of type MxException become a false result plus an ErrorMessage.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;
using System.Xml.Serialization;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// Returns true when the read and both copy-backs finish. pUdfDefinition and ReturnValue are
    /// ref parameters, so a SOAP caller receives the updated definition and the read field in the
    /// response alongside the flag. errMsg stays null on success and is filled only when an
    /// MxException is caught. sLoginString is used only to create the field access object, and
    /// sParentKey is handed unchanged to ReadUdf. The parameter-side types and the Valraria.Data
    /// types are separate classes: no object is passed across, and every value is moved member by
    /// member in both directions.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessReadUdf(string sLoginString, ref UdfDefinition pUdfDefinition, string sParentKey, ref MxField ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as success. Only the MxException handler clears it, so any run that reaches the
        // end of the try block returns true.
        bool bResult = true;
        // An out parameter must be assigned on every path. Setting it to null first means a
        // successful call reports no error object at all, rather than an empty one.
        errMsg = null;
        // Only MxException is caught below. Any other exception type is not handled here and
        // propagates out of the web method, including one raised by calling GetType or reading a
        // member on a null argument, field or result.
        try
        {
            // The master comes from a helper of this partial class and is used only to create the
            // access object on the next line.
            AddressBookMaster masterObject = GetAddressBookMaster();
            // Each call creates a new DetailFieldAccess from the caller's login string. This
            // method keeps no access object between requests.
            DetailFieldAccess detailObj = masterObject.CreateDetailFieldAccess(sLoginString);
            // Set false before ReadUdf runs, so whatever this setting governs applies to that
            // read. The FieldLabel values copied back later are taken from the objects exactly as
            // ReadUdf leaves them.
            detailObj.PopulateFieldLabels = false;
            // Holds the Valraria.Data definition that is sent to ReadUdf. Its concrete type,
            // chosen below, also decides which write-back branch runs after the read.
            Valraria.Data.UdfDefinition mxParam;
            // This is an exact type comparison, not an is-check. A class derived from
            // KeyFieldDefinition therefore takes the plain UdfDefinition branch and is sent
            // without its key-field members.
            if (pUdfDefinition.GetType() == typeof(KeyFieldDefinition))
            {
                // The key-field case builds a Valraria.Data.KeyFieldDefinition and stores it in
                // the base-typed mxParam. The as-casts below are needed to reach its
                // key-field-only members.
                mxParam = new Valraria.Data.KeyFieldDefinition();
                // The sort value is copied only when the caller supplied one. A null leaves the
                // new definition's own default in place instead of overwriting it with null.
                if (((KeyFieldDefinition)pUdfDefinition).KeyFieldSortValue != null) { ((mxParam as Valraria.Data.KeyFieldDefinition)).KeyFieldSortValue = ((KeyFieldDefinition)pUdfDefinition).KeyFieldSortValue; }
                // UserClass and UserInt are carried into the request definition here. After the
                // read they are copied back to the caller from mxParam, so any change ReadUdf
                // makes to them is returned.
                mxParam.UserClass = ((KeyFieldDefinition)pUdfDefinition).UserClass;
                mxParam.UserInt = ((KeyFieldDefinition)pUdfDefinition).UserInt;
                for (int y = 0; y < ((KeyFieldDefinition)pUdfDefinition).Items.Length; y++) { }
                // The Inactive, InInactiveFolder, Mandatory and Tag values from the request are
                // set on the new definition before the read. All four are later overwritten on the
                // caller's object with the values mxParam holds after ReadUdf.
                mxParam.Inactive = ((KeyFieldDefinition)pUdfDefinition).Inactive;
                mxParam.InInactiveFolder = ((KeyFieldDefinition)pUdfDefinition).InInactiveFolder;
                mxParam.Mandatory = ((KeyFieldDefinition)pUdfDefinition).Mandatory;
                mxParam.Tag = ((KeyFieldDefinition)pUdfDefinition).Tag;
                // The gate reads Modifiable from the field of the freshly constructed
                // Valraria.Data definition, not from the caller's field, so nothing the caller
                // sends can switch this copy on or off. When it is false, no field value or tag is
                // sent and the new field keeps its defaults.
                if (mxParam.Field.Modifiable)
                {
                    // Each branch matches the exact concrete type of the caller's field and writes
                    // into mxParam.Field through an as-cast to the Valraria.Data class of the same
                    // kind. The branches assume mxParam.Field is of that kind: otherwise the
                    // as-cast yields null, the assignment throws, and the MxException handler does
                    // not catch it.
                    if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxInteger))
                    {
                        (mxParam.Field as Valraria.Data.MxInteger).Value = ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).Value;
                        (mxParam.Field as Valraria.Data.MxInteger).Tag = ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).Tag;
                    }
                    else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxString))
                    {
                        // A null string value is skipped, so the new field keeps the value it was
                        // constructed with. The tag on the next line is copied even when it is
                        // null.
                        if (((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Value != null) { (mxParam.Field as Valraria.Data.MxString).Value = ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Value; }
                        (mxParam.Field as Valraria.Data.MxString).Tag = ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Tag;
                    }
                    else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxBoolean))
                    {
                        (mxParam.Field as Valraria.Data.MxBoolean).Value = ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).Value;
                        (mxParam.Field as Valraria.Data.MxBoolean).Tag = ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).Tag;
                    }
                    else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxDouble))
                    {
                        (mxParam.Field as Valraria.Data.MxDouble).Value = ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).Value;
                        (mxParam.Field as Valraria.Data.MxDouble).Tag = ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).Tag;
                    }
                    else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxDateTime))
                    {
                        // The time part, date part and combined value are each checked for null on
                        // their own. A request that sets only DateValue, for example, copies that
                        // one member and leaves TimeValue and Value at the new field's defaults.
                        if (((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).TimeValue != null) { (mxParam.Field as Valraria.Data.MxDateTime).TimeValue = ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).TimeValue; }
                        if (((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).DateValue != null) { (mxParam.Field as Valraria.Data.MxDateTime).DateValue = ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).DateValue; }
                        if (((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Value != null) { (mxParam.Field as Valraria.Data.MxDateTime).Value = ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Value; }
                        (mxParam.Field as Valraria.Data.MxDateTime).Tag = ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Tag;
                    }
                    else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxLong))
                    {
                        (mxParam.Field as Valraria.Data.MxLong).Value = ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).Value;
                        (mxParam.Field as Valraria.Data.MxLong).Tag = ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).Tag;
                    }
                    else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxTable))
                    {
                        for (int x = 0; x < ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items.Length; x++) { }
                        (mxParam.Field as Valraria.Data.MxTable).Tag = ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Tag;
                    }
                    else
                    {
                        // Any other field kind, including the base field class, contributes only
                        // its Tag to the request. No value is sent for it.
                        mxParam.Field.Tag = ((KeyFieldDefinition)pUdfDefinition).Field.Tag;
                    }
                }
            }
            else
            {
                // Every definition whose exact type is not KeyFieldDefinition is sent as a plain
                // Valraria.Data.UdfDefinition. On this path the key-field-only members, such as
                // the sort value, are never transferred.
                mxParam = new Valraria.Data.UdfDefinition();
                // These match the key-field path: UserClass and UserInt go into the request and
                // come back from mxParam after the read.
                mxParam.UserClass = pUdfDefinition.UserClass;
                mxParam.UserInt = pUdfDefinition.UserInt;
                for (int y = 0; y < pUdfDefinition.Items.Length; y++) { }
                // These four values are sent in before the read. After ReadUdf they are replaced
                // on the caller's definition with what mxParam then holds, so the round trip
                // returns the read-side values.
                mxParam.Inactive = pUdfDefinition.Inactive;
                mxParam.InInactiveFolder = pUdfDefinition.InInactiveFolder;
                mxParam.Mandatory = pUdfDefinition.Mandatory;
                mxParam.Tag = pUdfDefinition.Tag;
                // As on the key-field path, the gate is the Modifiable flag of the new
                // definition's own field, never the caller's. When it is false, the request
                // carries no field value or tag.
                if (mxParam.Field.Modifiable)
                {
                    // This path mirrors the key-field branches, but reads pUdfDefinition.Field
                    // directly because no cast of the definition is needed. It still matches the
                    // field by exact type, so a subclass of any listed field kind falls through to
                    // the final else and sends only its Tag.
                    if (pUdfDefinition.Field.GetType() == typeof(MxInteger))
                    {
                        (mxParam.Field as Valraria.Data.MxInteger).Value = ((MxInteger)pUdfDefinition.Field).Value;
                        (mxParam.Field as Valraria.Data.MxInteger).Tag = ((MxInteger)pUdfDefinition.Field).Tag;
                    }
                    else if (pUdfDefinition.Field.GetType() == typeof(MxString))
                    {
                        // A null string value is skipped so the constructed default survives. A
                        // non-null empty string is copied like any other value.
                        if (((MxString)pUdfDefinition.Field).Value != null) { (mxParam.Field as Valraria.Data.MxString).Value = ((MxString)pUdfDefinition.Field).Value; }
                        (mxParam.Field as Valraria.Data.MxString).Tag = ((MxString)pUdfDefinition.Field).Tag;
                    }
                    else if (pUdfDefinition.Field.GetType() == typeof(MxBoolean))
                    {
                        (mxParam.Field as Valraria.Data.MxBoolean).Value = ((MxBoolean)pUdfDefinition.Field).Value;
                        (mxParam.Field as Valraria.Data.MxBoolean).Tag = ((MxBoolean)pUdfDefinition.Field).Tag;
                    }
                    else if (pUdfDefinition.Field.GetType() == typeof(MxDouble))
                    {
                        (mxParam.Field as Valraria.Data.MxDouble).Value = ((MxDouble)pUdfDefinition.Field).Value;
                        (mxParam.Field as Valraria.Data.MxDouble).Tag = ((MxDouble)pUdfDefinition.Field).Tag;
                    }
                    else if (pUdfDefinition.Field.GetType() == typeof(MxDateTime))
                    {
                        // Each of the three date-time members is guarded separately. A request
                        // with TimeValue set and the other two null sends only the time part.
                        if (((MxDateTime)pUdfDefinition.Field).TimeValue != null) { (mxParam.Field as Valraria.Data.MxDateTime).TimeValue = ((MxDateTime)pUdfDefinition.Field).TimeValue; }
                        if (((MxDateTime)pUdfDefinition.Field).DateValue != null) { (mxParam.Field as Valraria.Data.MxDateTime).DateValue = ((MxDateTime)pUdfDefinition.Field).DateValue; }
                        if (((MxDateTime)pUdfDefinition.Field).Value != null) { (mxParam.Field as Valraria.Data.MxDateTime).Value = ((MxDateTime)pUdfDefinition.Field).Value; }
                        (mxParam.Field as Valraria.Data.MxDateTime).Tag = ((MxDateTime)pUdfDefinition.Field).Tag;
                    }
                    else if (pUdfDefinition.Field.GetType() == typeof(MxLong))
                    {
                        (mxParam.Field as Valraria.Data.MxLong).Value = ((MxLong)pUdfDefinition.Field).Value;
                        (mxParam.Field as Valraria.Data.MxLong).Tag = ((MxLong)pUdfDefinition.Field).Tag;
                    }
                    else if (pUdfDefinition.Field.GetType() == typeof(MxTable))
                    {
                        for (int x = 0; x < ((MxTable)pUdfDefinition.Field).Items.Length; x++) { }
                        (mxParam.Field as Valraria.Data.MxTable).Tag = ((MxTable)pUdfDefinition.Field).Tag;
                    }
                    else
                    {
                        // Any unlisted field kind sends only its Tag. The definition-level Tag was
                        // already copied above, so on this path both tags reach ReadUdf.
                        mxParam.Field.Tag = pUdfDefinition.Field.Tag;
                    }
                }
            }

            // Receives the field that ReadUdf returns. It is separate from mxParam, which ReadUdf
            // also receives and whose state is copied back to the caller below.
            Valraria.Data.MxField mxParam2;
            // This is the only call to the data layer. Its result feeds ReturnValue, and mxParam,
            // passed as a reference to the same object, is read afterwards for the definition
            // write-back, so any member ReadUdf fills in on it reaches the caller. An MxException
            // thrown here skips both copy-backs and leaves the caller's ref arguments as they were
            // sent.
            mxParam2 = detailObj.ReadUdf(mxParam, sParentKey);

            // mxParam is never reassigned after it is built, so this test takes the key-field
            // write-back exactly when the key-field branch above created it. Casting
            // pUdfDefinition to KeyFieldDefinition here is valid because that branch required the
            // caller's definition to be exactly that type.
            if (mxParam.GetType() == typeof(Valraria.Data.KeyFieldDefinition))
            {
                ((KeyFieldDefinition)pUdfDefinition).KeyFieldSortValue = ((mxParam as Valraria.Data.KeyFieldDefinition)).KeyFieldSortValue;
                ((KeyFieldDefinition)pUdfDefinition).CodeId = mxParam.CodeId;
                ((KeyFieldDefinition)pUdfDefinition).AnnuallyRecurringNoYear = mxParam.AnnuallyRecurringNoYear;
                ((KeyFieldDefinition)pUdfDefinition).AnnuallyRecurringWithYear = mxParam.AnnuallyRecurringWithYear;
                ((KeyFieldDefinition)pUdfDefinition).MaximumCharacters = mxParam.MaximumCharacters;
                ((KeyFieldDefinition)pUdfDefinition).Encrypted = mxParam.Encrypted;
                ((KeyFieldDefinition)pUdfDefinition).AlternateSortValue = mxParam.AlternateSortValue;
                ((KeyFieldDefinition)pUdfDefinition).UserClass = mxParam.UserClass;
                ((KeyFieldDefinition)pUdfDefinition).UserInt = mxParam.UserInt;
                ((KeyFieldDefinition)pUdfDefinition).Items = new Option[mxParam.Items.Count];
                // The caller's Items array has already been replaced with one sized to
                // mxParam.Items.Count. This loop fills each index with a new Option and copies the
                // seven option members one by one. With a count of zero the caller gets an empty
                // array, not null.
                for (int y = 0; y < mxParam.Items.Count; y++)
                {
                    ((KeyFieldDefinition)pUdfDefinition).Items[y] = new Option();
                    ((KeyFieldDefinition)pUdfDefinition).Items[y].Inactive = mxParam.Items[y].Inactive;
                    ((KeyFieldDefinition)pUdfDefinition).Items[y].AlternateSortValue = mxParam.Items[y].AlternateSortValue;
                    ((KeyFieldDefinition)pUdfDefinition).Items[y].FieldValue = mxParam.Items[y].FieldValue;
                    ((KeyFieldDefinition)pUdfDefinition).Items[y].DisplayValue = mxParam.Items[y].DisplayValue;
                    ((KeyFieldDefinition)pUdfDefinition).Items[y].InternalOptionListId = mxParam.Items[y].InternalOptionListId;
                    ((KeyFieldDefinition)pUdfDefinition).Items[y].OptionListId = mxParam.Items[y].OptionListId;
                    ((KeyFieldDefinition)pUdfDefinition).Items[y].Key = mxParam.Items[y].Key;
                }
                ((KeyFieldDefinition)pUdfDefinition).TypeId = mxParam.TypeId;
                ((KeyFieldDefinition)pUdfDefinition).DataType = mxParam.DataType;
                ((KeyFieldDefinition)pUdfDefinition).Owner = mxParam.Owner;
                ((KeyFieldDefinition)pUdfDefinition).Key = mxParam.Key;
                ((KeyFieldDefinition)pUdfDefinition).Folder = mxParam.Folder;
                ((KeyFieldDefinition)pUdfDefinition).SingleSelect = mxParam.SingleSelect;
                ((KeyFieldDefinition)pUdfDefinition).Inactive = mxParam.Inactive;
                ((KeyFieldDefinition)pUdfDefinition).InInactiveFolder = mxParam.InInactiveFolder;
                ((KeyFieldDefinition)pUdfDefinition).Mandatory = mxParam.Mandatory;
                ((KeyFieldDefinition)pUdfDefinition).Modifiable = mxParam.Modifiable;
                ((KeyFieldDefinition)pUdfDefinition).FieldName = mxParam.FieldName;
                ((KeyFieldDefinition)pUdfDefinition).Tag = mxParam.Tag;
                // The field is rebuilt as a new parameter-side object of the same exact kind. A
                // null field on mxParam makes the caller's field null too, so a field that was
                // sent but not returned is dropped.
                if (mxParam.Field == null)
                {
                    ((KeyFieldDefinition)pUdfDefinition).Field = null;
                }
                else if (mxParam.Field.GetType() == typeof(Valraria.Data.MxInteger))
                {
                    ((KeyFieldDefinition)pUdfDefinition).Field = new MxInteger();
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).Value = (mxParam.Field as Valraria.Data.MxInteger).Value;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).MaximumValue = (mxParam.Field as Valraria.Data.MxInteger).MaximumValue;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).MinimumValue = (mxParam.Field as Valraria.Data.MxInteger).MinimumValue;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).Key = (mxParam.Field as Valraria.Data.MxInteger).Key;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).OptionListDefined = (mxParam.Field as Valraria.Data.MxInteger).OptionListDefined;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).OptionListExclusive = (mxParam.Field as Valraria.Data.MxInteger).OptionListExclusive;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).Mandatory = (mxParam.Field as Valraria.Data.MxInteger).Mandatory;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).OptionListId = (mxParam.Field as Valraria.Data.MxInteger).OptionListId;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).ResourceId = (mxParam.Field as Valraria.Data.MxInteger).ResourceId;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).Modifiable = (mxParam.Field as Valraria.Data.MxInteger).Modifiable;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).FieldLabel = (mxParam.Field as Valraria.Data.MxInteger).FieldLabel;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).FieldName = (mxParam.Field as Valraria.Data.MxInteger).FieldName;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).Tag = (mxParam.Field as Valraria.Data.MxInteger).Tag;
                }
                else if (mxParam.Field.GetType() == typeof(Valraria.Data.MxString))
                {
                    ((KeyFieldDefinition)pUdfDefinition).Field = new MxString();
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).MustBeUserOrGroupKey = (mxParam.Field as Valraria.Data.MxString).MustBeUserOrGroupKey;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).MustBeUserKey = (mxParam.Field as Valraria.Data.MxString).MustBeUserKey;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).MaximumCharacters = (mxParam.Field as Valraria.Data.MxString).MaximumCharacters;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).MinimumCharacters = (mxParam.Field as Valraria.Data.MxString).MinimumCharacters;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Value = (mxParam.Field as Valraria.Data.MxString).Value;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Key = (mxParam.Field as Valraria.Data.MxString).Key;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).OptionListDefined = (mxParam.Field as Valraria.Data.MxString).OptionListDefined;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).OptionListExclusive = (mxParam.Field as Valraria.Data.MxString).OptionListExclusive;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Mandatory = (mxParam.Field as Valraria.Data.MxString).Mandatory;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).OptionListId = (mxParam.Field as Valraria.Data.MxString).OptionListId;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).ResourceId = (mxParam.Field as Valraria.Data.MxString).ResourceId;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Modifiable = (mxParam.Field as Valraria.Data.MxString).Modifiable;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).FieldLabel = (mxParam.Field as Valraria.Data.MxString).FieldLabel;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).FieldName = (mxParam.Field as Valraria.Data.MxString).FieldName;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Tag = (mxParam.Field as Valraria.Data.MxString).Tag;
                }
                else if (mxParam.Field.GetType() == typeof(Valraria.Data.MxBoolean))
                {
                    ((KeyFieldDefinition)pUdfDefinition).Field = new MxBoolean();
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).Value = (mxParam.Field as Valraria.Data.MxBoolean).Value;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).Key = (mxParam.Field as Valraria.Data.MxBoolean).Key;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).OptionListDefined = (mxParam.Field as Valraria.Data.MxBoolean).OptionListDefined;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).OptionListExclusive = (mxParam.Field as Valraria.Data.MxBoolean).OptionListExclusive;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).Mandatory = (mxParam.Field as Valraria.Data.MxBoolean).Mandatory;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).OptionListId = (mxParam.Field as Valraria.Data.MxBoolean).OptionListId;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).ResourceId = (mxParam.Field as Valraria.Data.MxBoolean).ResourceId;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).Modifiable = (mxParam.Field as Valraria.Data.MxBoolean).Modifiable;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).FieldLabel = (mxParam.Field as Valraria.Data.MxBoolean).FieldLabel;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).FieldName = (mxParam.Field as Valraria.Data.MxBoolean).FieldName;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).Tag = (mxParam.Field as Valraria.Data.MxBoolean).Tag;
                }
                else if (mxParam.Field.GetType() == typeof(Valraria.Data.MxDouble))
                {
                    ((KeyFieldDefinition)pUdfDefinition).Field = new MxDouble();
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).DecimalPlaces = (mxParam.Field as Valraria.Data.MxDouble).DecimalPlaces;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).MaximumValue = (mxParam.Field as Valraria.Data.MxDouble).MaximumValue;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).MinimumValue = (mxParam.Field as Valraria.Data.MxDouble).MinimumValue;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).Value = (mxParam.Field as Valraria.Data.MxDouble).Value;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).Key = (mxParam.Field as Valraria.Data.MxDouble).Key;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).OptionListDefined = (mxParam.Field as Valraria.Data.MxDouble).OptionListDefined;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).OptionListExclusive = (mxParam.Field as Valraria.Data.MxDouble).OptionListExclusive;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).Mandatory = (mxParam.Field as Valraria.Data.MxDouble).Mandatory;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).OptionListId = (mxParam.Field as Valraria.Data.MxDouble).OptionListId;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).ResourceId = (mxParam.Field as Valraria.Data.MxDouble).ResourceId;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).Modifiable = (mxParam.Field as Valraria.Data.MxDouble).Modifiable;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).FieldLabel = (mxParam.Field as Valraria.Data.MxDouble).FieldLabel;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).FieldName = (mxParam.Field as Valraria.Data.MxDouble).FieldName;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).Tag = (mxParam.Field as Valraria.Data.MxDouble).Tag;
                }
                else if (mxParam.Field.GetType() == typeof(Valraria.Data.MxDateTime))
                {
                    ((KeyFieldDefinition)pUdfDefinition).Field = new MxDateTime();
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).NullPossible = (mxParam.Field as Valraria.Data.MxDateTime).NullPossible;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).TimeValue = (mxParam.Field as Valraria.Data.MxDateTime).TimeValue;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).DateValue = (mxParam.Field as Valraria.Data.MxDateTime).DateValue;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Value = (mxParam.Field as Valraria.Data.MxDateTime).Value;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Key = (mxParam.Field as Valraria.Data.MxDateTime).Key;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).OptionListDefined = (mxParam.Field as Valraria.Data.MxDateTime).OptionListDefined;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).OptionListExclusive = (mxParam.Field as Valraria.Data.MxDateTime).OptionListExclusive;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Mandatory = (mxParam.Field as Valraria.Data.MxDateTime).Mandatory;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).OptionListId = (mxParam.Field as Valraria.Data.MxDateTime).OptionListId;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).ResourceId = (mxParam.Field as Valraria.Data.MxDateTime).ResourceId;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Modifiable = (mxParam.Field as Valraria.Data.MxDateTime).Modifiable;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).FieldLabel = (mxParam.Field as Valraria.Data.MxDateTime).FieldLabel;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).FieldName = (mxParam.Field as Valraria.Data.MxDateTime).FieldName;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Tag = (mxParam.Field as Valraria.Data.MxDateTime).Tag;
                }
                else if (mxParam.Field.GetType() == typeof(Valraria.Data.MxLong))
                {
                    ((KeyFieldDefinition)pUdfDefinition).Field = new MxLong();
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).MaximumValue = (mxParam.Field as Valraria.Data.MxLong).MaximumValue;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).MinimumValue = (mxParam.Field as Valraria.Data.MxLong).MinimumValue;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).Value = (mxParam.Field as Valraria.Data.MxLong).Value;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).Key = (mxParam.Field as Valraria.Data.MxLong).Key;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).OptionListDefined = (mxParam.Field as Valraria.Data.MxLong).OptionListDefined;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).OptionListExclusive = (mxParam.Field as Valraria.Data.MxLong).OptionListExclusive;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).Mandatory = (mxParam.Field as Valraria.Data.MxLong).Mandatory;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).OptionListId = (mxParam.Field as Valraria.Data.MxLong).OptionListId;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).ResourceId = (mxParam.Field as Valraria.Data.MxLong).ResourceId;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).Modifiable = (mxParam.Field as Valraria.Data.MxLong).Modifiable;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).FieldLabel = (mxParam.Field as Valraria.Data.MxLong).FieldLabel;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).FieldName = (mxParam.Field as Valraria.Data.MxLong).FieldName;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).Tag = (mxParam.Field as Valraria.Data.MxLong).Tag;
                }
                else if (mxParam.Field.GetType() == typeof(Valraria.Data.MxTable))
                {
                    ((KeyFieldDefinition)pUdfDefinition).Field = new MxTable();
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items = new Option[(mxParam.Field as Valraria.Data.MxTable).Items.Count];
                    // Table options are copied index by index into a freshly sized array, so the
                    // returned table holds new Option objects. For example, two options on the
                    // read field give a two-element array, whatever the caller's table held
                    // before.
                    for (int y = 0; y < (mxParam.Field as Valraria.Data.MxTable).Items.Count; y++)
                    {
                        ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items[y] = new Option();
                        ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items[y].Inactive = (mxParam.Field as Valraria.Data.MxTable).Items[y].Inactive;
                        ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items[y].AlternateSortValue = (mxParam.Field as Valraria.Data.MxTable).Items[y].AlternateSortValue;
                        ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items[y].FieldValue = (mxParam.Field as Valraria.Data.MxTable).Items[y].FieldValue;
                        ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items[y].DisplayValue = (mxParam.Field as Valraria.Data.MxTable).Items[y].DisplayValue;
                        ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items[y].InternalOptionListId = (mxParam.Field as Valraria.Data.MxTable).Items[y].InternalOptionListId;
                        ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items[y].OptionListId = (mxParam.Field as Valraria.Data.MxTable).Items[y].OptionListId;
                        ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items[y].Key = (mxParam.Field as Valraria.Data.MxTable).Items[y].Key;
                    }
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Key = (mxParam.Field as Valraria.Data.MxTable).Key;
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).OptionListDefined = (mxParam.Field as Valraria.Data.MxTable).OptionListDefined;
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).OptionListExclusive = (mxParam.Field as Valraria.Data.MxTable).OptionListExclusive;
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Mandatory = (mxParam.Field as Valraria.Data.MxTable).Mandatory;
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).OptionListId = (mxParam.Field as Valraria.Data.MxTable).OptionListId;
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).ResourceId = (mxParam.Field as Valraria.Data.MxTable).ResourceId;
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Modifiable = (mxParam.Field as Valraria.Data.MxTable).Modifiable;
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).FieldLabel = (mxParam.Field as Valraria.Data.MxTable).FieldLabel;
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).FieldName = (mxParam.Field as Valraria.Data.MxTable).FieldName;
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Tag = (mxParam.Field as Valraria.Data.MxTable).Tag;
                }
                else
                {
                    ((KeyFieldDefinition)pUdfDefinition).Field.Key = mxParam.Field.Key;
                    ((KeyFieldDefinition)pUdfDefinition).Field.OptionListDefined = mxParam.Field.OptionListDefined;
                    ((KeyFieldDefinition)pUdfDefinition).Field.OptionListExclusive = mxParam.Field.OptionListExclusive;
                    ((KeyFieldDefinition)pUdfDefinition).Field.Mandatory = mxParam.Field.Mandatory;
                    ((KeyFieldDefinition)pUdfDefinition).Field.OptionListId = mxParam.Field.OptionListId;
                    ((KeyFieldDefinition)pUdfDefinition).Field.ResourceId = mxParam.Field.ResourceId;
                    ((KeyFieldDefinition)pUdfDefinition).Field.Modifiable = mxParam.Field.Modifiable;
                    ((KeyFieldDefinition)pUdfDefinition).Field.FieldLabel = mxParam.Field.FieldLabel;
                    ((KeyFieldDefinition)pUdfDefinition).Field.FieldName = mxParam.Field.FieldName;
                    ((KeyFieldDefinition)pUdfDefinition).Field.Tag = mxParam.Field.Tag;
                }
            }
            else
            {
                // Plain definitions receive the same write-back as key fields except for
                // KeyFieldSortValue, which this type does not carry. Code id, recurrence flags,
                // character limit, encryption and sort settings all come from mxParam as ReadUdf
                // left it.
                pUdfDefinition.CodeId = mxParam.CodeId;
                pUdfDefinition.AnnuallyRecurringNoYear = mxParam.AnnuallyRecurringNoYear;
                pUdfDefinition.AnnuallyRecurringWithYear = mxParam.AnnuallyRecurringWithYear;
                pUdfDefinition.MaximumCharacters = mxParam.MaximumCharacters;
                pUdfDefinition.Encrypted = mxParam.Encrypted;
                pUdfDefinition.AlternateSortValue = mxParam.AlternateSortValue;
                // UserClass and UserInt complete their round trip here: they went in before the
                // read and now return from mxParam, including any change ReadUdf made.
                pUdfDefinition.UserClass = mxParam.UserClass;
                pUdfDefinition.UserInt = mxParam.UserInt;
                // The caller's Items array is always replaced, never merged. If the caller sent
                // three options and mxParam holds two after the read, the caller receives a new
                // two-element array.
                pUdfDefinition.Items = new Option[mxParam.Items.Count];
                for (int y = 0; y < mxParam.Items.Count; y++)
                {
                    // Each slot gets a new Option, and the seven members are copied individually.
                    // The caller's array therefore holds only parameter-side Option objects, never
                    // Valraria.Data ones.
                    pUdfDefinition.Items[y] = new Option();
                    pUdfDefinition.Items[y].Inactive = mxParam.Items[y].Inactive;
                    pUdfDefinition.Items[y].AlternateSortValue = mxParam.Items[y].AlternateSortValue;
                    pUdfDefinition.Items[y].FieldValue = mxParam.Items[y].FieldValue;
                    pUdfDefinition.Items[y].DisplayValue = mxParam.Items[y].DisplayValue;
                    pUdfDefinition.Items[y].InternalOptionListId = mxParam.Items[y].InternalOptionListId;
                    pUdfDefinition.Items[y].OptionListId = mxParam.Items[y].OptionListId;
                    pUdfDefinition.Items[y].Key = mxParam.Items[y].Key;
                }
                // The type and data type identifiers, owner, key and folder describe the
                // definition as mxParam holds it after the read, and they overwrite whatever the
                // caller sent.
                pUdfDefinition.TypeId = mxParam.TypeId;
                pUdfDefinition.DataType = mxParam.DataType;
                pUdfDefinition.Owner = mxParam.Owner;
                pUdfDefinition.Key = mxParam.Key;
                pUdfDefinition.Folder = mxParam.Folder;
                // SingleSelect is copied only on the way back; the inbound step never set it on
                // mxParam, so its value comes from the new definition or from ReadUdf.
                pUdfDefinition.SingleSelect = mxParam.SingleSelect;
                // Inactive, InInactiveFolder and Mandatory were sent in from the caller and now
                // come back from mxParam. A caller therefore sees the value after ReadUdf, which
                // may differ from the one it sent.
                pUdfDefinition.Inactive = mxParam.Inactive;
                pUdfDefinition.InInactiveFolder = mxParam.InInactiveFolder;
                pUdfDefinition.Mandatory = mxParam.Mandatory;
                // Modifiable is written to the caller only on the way back. The inbound step used
                // the field's Modifiable flag as a gate but never set this definition-level flag.
                pUdfDefinition.Modifiable = mxParam.Modifiable;
                pUdfDefinition.FieldName = mxParam.FieldName;
                // The definition Tag goes out and comes back, so any tag the caller set survives
                // the round trip unless ReadUdf changed it on mxParam.
                pUdfDefinition.Tag = mxParam.Tag;
                // The field is rebuilt by exact concrete type, as on the key-field path. The first
                // test handles a null field so that the GetType calls below are never made on
                // null.
                if (mxParam.Field == null)
                {
                    // The caller's previous field object is dropped rather than cleared, so
                    // nothing the caller sent in that field remains in the response.
                    pUdfDefinition.Field = null;
                }
                else if (mxParam.Field.GetType() == typeof(Valraria.Data.MxInteger))
                {
                    // A fresh MxInteger replaces the caller's field even when the caller already
                    // sent an MxInteger. The value and its range come through the typed cast, and
                    // the shared field members are read from the base-typed mxParam.Field.
                    pUdfDefinition.Field = new MxInteger();
                    ((MxInteger)pUdfDefinition.Field).Value = (mxParam.Field as Valraria.Data.MxInteger).Value;
                    ((MxInteger)pUdfDefinition.Field).MaximumValue = (mxParam.Field as Valraria.Data.MxInteger).MaximumValue;
                    ((MxInteger)pUdfDefinition.Field).MinimumValue = (mxParam.Field as Valraria.Data.MxInteger).MinimumValue;
                    ((MxInteger)pUdfDefinition.Field).Key = mxParam.Field.Key;
                    ((MxInteger)pUdfDefinition.Field).OptionListDefined = mxParam.Field.OptionListDefined;
                    ((MxInteger)pUdfDefinition.Field).OptionListExclusive = mxParam.Field.OptionListExclusive;
                    ((MxInteger)pUdfDefinition.Field).Mandatory = mxParam.Field.Mandatory;
                    ((MxInteger)pUdfDefinition.Field).OptionListId = mxParam.Field.OptionListId;
                    ((MxInteger)pUdfDefinition.Field).ResourceId = mxParam.Field.ResourceId;
                    ((MxInteger)pUdfDefinition.Field).Modifiable = mxParam.Field.Modifiable;
                    ((MxInteger)pUdfDefinition.Field).FieldLabel = mxParam.Field.FieldLabel;
                    ((MxInteger)pUdfDefinition.Field).FieldName = mxParam.Field.FieldName;
                    ((MxInteger)pUdfDefinition.Field).Tag = mxParam.Field.Tag;
                }
                else if (mxParam.Field.GetType() == typeof(Valraria.Data.MxString))
                {
                    // A new MxString receives the user/group key rules, the character limits and
                    // the value from the typed cast. The Value is copied as is, so on this
                    // outbound path a null string is returned as null.
                    pUdfDefinition.Field = new MxString();
                    ((MxString)pUdfDefinition.Field).MustBeUserOrGroupKey = (mxParam.Field as Valraria.Data.MxString).MustBeUserOrGroupKey;
                    ((MxString)pUdfDefinition.Field).MustBeUserKey = (mxParam.Field as Valraria.Data.MxString).MustBeUserKey;
                    ((MxString)pUdfDefinition.Field).MaximumCharacters = (mxParam.Field as Valraria.Data.MxString).MaximumCharacters;
                    ((MxString)pUdfDefinition.Field).MinimumCharacters = (mxParam.Field as Valraria.Data.MxString).MinimumCharacters;
                    ((MxString)pUdfDefinition.Field).Value = (mxParam.Field as Valraria.Data.MxString).Value;
                    ((MxString)pUdfDefinition.Field).Key = mxParam.Field.Key;
                    ((MxString)pUdfDefinition.Field).OptionListDefined = mxParam.Field.OptionListDefined;
                    ((MxString)pUdfDefinition.Field).OptionListExclusive = mxParam.Field.OptionListExclusive;
                    ((MxString)pUdfDefinition.Field).Mandatory = mxParam.Field.Mandatory;
                    ((MxString)pUdfDefinition.Field).OptionListId = mxParam.Field.OptionListId;
                    ((MxString)pUdfDefinition.Field).ResourceId = mxParam.Field.ResourceId;
                    ((MxString)pUdfDefinition.Field).Modifiable = mxParam.Field.Modifiable;
                    ((MxString)pUdfDefinition.Field).FieldLabel = mxParam.Field.FieldLabel;
                    ((MxString)pUdfDefinition.Field).FieldName = mxParam.Field.FieldName;
                    ((MxString)pUdfDefinition.Field).Tag = mxParam.Field.Tag;
                }
                else if (mxParam.Field.GetType() == typeof(Valraria.Data.MxBoolean))
                {
                    // A new MxBoolean carries only its Value beyond the shared members, which come
                    // from the base-typed field.
                    pUdfDefinition.Field = new MxBoolean();
                    ((MxBoolean)pUdfDefinition.Field).Value = (mxParam.Field as Valraria.Data.MxBoolean).Value;
                    ((MxBoolean)pUdfDefinition.Field).Key = mxParam.Field.Key;
                    ((MxBoolean)pUdfDefinition.Field).OptionListDefined = mxParam.Field.OptionListDefined;
                    ((MxBoolean)pUdfDefinition.Field).OptionListExclusive = mxParam.Field.OptionListExclusive;
                    ((MxBoolean)pUdfDefinition.Field).Mandatory = mxParam.Field.Mandatory;
                    ((MxBoolean)pUdfDefinition.Field).OptionListId = mxParam.Field.OptionListId;
                    ((MxBoolean)pUdfDefinition.Field).ResourceId = mxParam.Field.ResourceId;
                    ((MxBoolean)pUdfDefinition.Field).Modifiable = mxParam.Field.Modifiable;
                    ((MxBoolean)pUdfDefinition.Field).FieldLabel = mxParam.Field.FieldLabel;
                    ((MxBoolean)pUdfDefinition.Field).FieldName = mxParam.Field.FieldName;
                    ((MxBoolean)pUdfDefinition.Field).Tag = mxParam.Field.Tag;
                }
                else if (mxParam.Field.GetType() == typeof(Valraria.Data.MxDouble))
                {
                    // A new MxDouble receives the decimal places, the range and the value before
                    // the shared members. These are copied straight across with no rounding or
                    // range check here.
                    pUdfDefinition.Field = new MxDouble();
                    ((MxDouble)pUdfDefinition.Field).DecimalPlaces = (mxParam.Field as Valraria.Data.MxDouble).DecimalPlaces;
                    ((MxDouble)pUdfDefinition.Field).MaximumValue = (mxParam.Field as Valraria.Data.MxDouble).MaximumValue;
                    ((MxDouble)pUdfDefinition.Field).MinimumValue = (mxParam.Field as Valraria.Data.MxDouble).MinimumValue;
                    ((MxDouble)pUdfDefinition.Field).Value = (mxParam.Field as Valraria.Data.MxDouble).Value;
                    ((MxDouble)pUdfDefinition.Field).Key = mxParam.Field.Key;
                    ((MxDouble)pUdfDefinition.Field).OptionListDefined = mxParam.Field.OptionListDefined;
                    ((MxDouble)pUdfDefinition.Field).OptionListExclusive = mxParam.Field.OptionListExclusive;
                    ((MxDouble)pUdfDefinition.Field).Mandatory = mxParam.Field.Mandatory;
                    ((MxDouble)pUdfDefinition.Field).OptionListId = mxParam.Field.OptionListId;
                    ((MxDouble)pUdfDefinition.Field).ResourceId = mxParam.Field.ResourceId;
                    ((MxDouble)pUdfDefinition.Field).Modifiable = mxParam.Field.Modifiable;
                    ((MxDouble)pUdfDefinition.Field).FieldLabel = mxParam.Field.FieldLabel;
                    ((MxDouble)pUdfDefinition.Field).FieldName = mxParam.Field.FieldName;
                    ((MxDouble)pUdfDefinition.Field).Tag = mxParam.Field.Tag;
                }
                else if (mxParam.Field.GetType() == typeof(Valraria.Data.MxDateTime))
                {
                    // A new MxDateTime is built here. Its pattern is taken from the static
                    // Valraria.Data.MxDateTime.MxDateTimePattern rather than from the field
                    // instance, so every returned date field carries the same library-wide
                    // pattern. Unlike the inbound copy, the date and time members are copied
                    // without null checks.
                    pUdfDefinition.Field = new MxDateTime();
                    ((MxDateTime)pUdfDefinition.Field).NullPossible = (mxParam.Field as Valraria.Data.MxDateTime).NullPossible;
                    ((MxDateTime)pUdfDefinition.Field).TimeValue = (mxParam.Field as Valraria.Data.MxDateTime).TimeValue;
                    ((MxDateTime)pUdfDefinition.Field).DateValue = (mxParam.Field as Valraria.Data.MxDateTime).DateValue;
                    ((MxDateTime)pUdfDefinition.Field).Value = (mxParam.Field as Valraria.Data.MxDateTime).Value;
                    ((MxDateTime)pUdfDefinition.Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    ((MxDateTime)pUdfDefinition.Field).Key = mxParam.Field.Key;
                    ((MxDateTime)pUdfDefinition.Field).OptionListDefined = mxParam.Field.OptionListDefined;
                    ((MxDateTime)pUdfDefinition.Field).OptionListExclusive = mxParam.Field.OptionListExclusive;
                    ((MxDateTime)pUdfDefinition.Field).Mandatory = mxParam.Field.Mandatory;
                    ((MxDateTime)pUdfDefinition.Field).OptionListId = mxParam.Field.OptionListId;
                    ((MxDateTime)pUdfDefinition.Field).ResourceId = mxParam.Field.ResourceId;
                    ((MxDateTime)pUdfDefinition.Field).Modifiable = mxParam.Field.Modifiable;
                    ((MxDateTime)pUdfDefinition.Field).FieldLabel = mxParam.Field.FieldLabel;
                    ((MxDateTime)pUdfDefinition.Field).FieldName = mxParam.Field.FieldName;
                    ((MxDateTime)pUdfDefinition.Field).Tag = mxParam.Field.Tag;
                }
                else if (mxParam.Field.GetType() == typeof(Valraria.Data.MxLong))
                {
                    // A new MxLong receives the range and value, then the shared members from the
                    // base-typed field.
                    pUdfDefinition.Field = new MxLong();
                    ((MxLong)pUdfDefinition.Field).MaximumValue = (mxParam.Field as Valraria.Data.MxLong).MaximumValue;
                    ((MxLong)pUdfDefinition.Field).MinimumValue = (mxParam.Field as Valraria.Data.MxLong).MinimumValue;
                    ((MxLong)pUdfDefinition.Field).Value = (mxParam.Field as Valraria.Data.MxLong).Value;
                    ((MxLong)pUdfDefinition.Field).Key = mxParam.Field.Key;
                    ((MxLong)pUdfDefinition.Field).OptionListDefined = mxParam.Field.OptionListDefined;
                    ((MxLong)pUdfDefinition.Field).OptionListExclusive = mxParam.Field.OptionListExclusive;
                    ((MxLong)pUdfDefinition.Field).Mandatory = mxParam.Field.Mandatory;
                    ((MxLong)pUdfDefinition.Field).OptionListId = mxParam.Field.OptionListId;
                    ((MxLong)pUdfDefinition.Field).ResourceId = mxParam.Field.ResourceId;
                    ((MxLong)pUdfDefinition.Field).Modifiable = mxParam.Field.Modifiable;
                    ((MxLong)pUdfDefinition.Field).FieldLabel = mxParam.Field.FieldLabel;
                    ((MxLong)pUdfDefinition.Field).FieldName = mxParam.Field.FieldName;
                    ((MxLong)pUdfDefinition.Field).Tag = mxParam.Field.Tag;
                }
                else if (mxParam.Field.GetType() == typeof(Valraria.Data.MxTable))
                {
                    // A new MxTable gets an option array sized to the read table's Items.Count.
                    // Each entry below is a new Option, so the caller's earlier table and its
                    // options are discarded.
                    pUdfDefinition.Field = new MxTable();
                    ((MxTable)pUdfDefinition.Field).Items = new Option[(mxParam.Field as Valraria.Data.MxTable).Items.Count];
                    // Options are copied in index order, which keeps the read table's ordering. A
                    // table with no items yields an empty array, not null.
                    for (int y = 0; y < (mxParam.Field as Valraria.Data.MxTable).Items.Count; y++)
                    {
                        ((MxTable)pUdfDefinition.Field).Items[y] = new Option();
                        ((MxTable)pUdfDefinition.Field).Items[y].Inactive = (mxParam.Field as Valraria.Data.MxTable).Items[y].Inactive;
                        ((MxTable)pUdfDefinition.Field).Items[y].AlternateSortValue = (mxParam.Field as Valraria.Data.MxTable).Items[y].AlternateSortValue;
                        ((MxTable)pUdfDefinition.Field).Items[y].FieldValue = (mxParam.Field as Valraria.Data.MxTable).Items[y].FieldValue;
                        ((MxTable)pUdfDefinition.Field).Items[y].DisplayValue = (mxParam.Field as Valraria.Data.MxTable).Items[y].DisplayValue;
                        ((MxTable)pUdfDefinition.Field).Items[y].InternalOptionListId = (mxParam.Field as Valraria.Data.MxTable).Items[y].InternalOptionListId;
                        ((MxTable)pUdfDefinition.Field).Items[y].OptionListId = (mxParam.Field as Valraria.Data.MxTable).Items[y].OptionListId;
                        ((MxTable)pUdfDefinition.Field).Items[y].Key = (mxParam.Field as Valraria.Data.MxTable).Items[y].Key;
                    }
                    ((MxTable)pUdfDefinition.Field).Key = mxParam.Field.Key;
                    ((MxTable)pUdfDefinition.Field).OptionListDefined = mxParam.Field.OptionListDefined;
                    ((MxTable)pUdfDefinition.Field).OptionListExclusive = mxParam.Field.OptionListExclusive;
                    ((MxTable)pUdfDefinition.Field).Mandatory = mxParam.Field.Mandatory;
                    ((MxTable)pUdfDefinition.Field).OptionListId = mxParam.Field.OptionListId;
                    ((MxTable)pUdfDefinition.Field).ResourceId = mxParam.Field.ResourceId;
                    ((MxTable)pUdfDefinition.Field).Modifiable = mxParam.Field.Modifiable;
                    ((MxTable)pUdfDefinition.Field).FieldLabel = mxParam.Field.FieldLabel;
                    ((MxTable)pUdfDefinition.Field).FieldName = mxParam.Field.FieldName;
                    ((MxTable)pUdfDefinition.Field).Tag = mxParam.Field.Tag;
                }
                else
                {
                    // For any other field kind no new object is created: the caller's existing
                    // Field is updated in place with the ten shared members. This path requires
                    // the caller to have sent a field, because a null pUdfDefinition.Field makes
                    // the assignment throw, and that exception is not caught.
                    pUdfDefinition.Field.Key = mxParam.Field.Key;
                    pUdfDefinition.Field.OptionListDefined = mxParam.Field.OptionListDefined;
                    pUdfDefinition.Field.OptionListExclusive = mxParam.Field.OptionListExclusive;
                    pUdfDefinition.Field.Mandatory = mxParam.Field.Mandatory;
                    pUdfDefinition.Field.OptionListId = mxParam.Field.OptionListId;
                    pUdfDefinition.Field.ResourceId = mxParam.Field.ResourceId;
                    // Modifiable is copied back onto the caller's own field object, so the caller
                    // sees the flag as ReadUdf left it.
                    pUdfDefinition.Field.Modifiable = mxParam.Field.Modifiable;
                    pUdfDefinition.Field.FieldLabel = mxParam.Field.FieldLabel;
                    pUdfDefinition.Field.FieldName = mxParam.Field.FieldName;
                    // After this line the caller's field keeps its own concrete type and any
                    // members beyond the shared ten, since only those ten are overwritten.
                    pUdfDefinition.Field.Tag = mxParam.Field.Tag;
                }
            }

            // The returned field is converted by exact concrete type into a new parameter-side
            // object assigned to ReturnValue, and whatever the caller passed in ReturnValue is
            // discarded. A null result from ReadUdf makes this GetType call throw, and that
            // exception is not caught.
            if (mxParam2.GetType() == typeof(Valraria.Data.MxInteger))
            {
                // An integer result becomes a new MxInteger holding the value, the minimum and
                // maximum, and the shared field members.
                ReturnValue = new MxInteger();
                ((MxInteger)ReturnValue).Value = (mxParam2 as Valraria.Data.MxInteger).Value;
                ((MxInteger)ReturnValue).MaximumValue = (mxParam2 as Valraria.Data.MxInteger).MaximumValue;
                ((MxInteger)ReturnValue).MinimumValue = (mxParam2 as Valraria.Data.MxInteger).MinimumValue;
                ((MxInteger)ReturnValue).Key = (mxParam2 as Valraria.Data.MxInteger).Key;
                ((MxInteger)ReturnValue).OptionListDefined = (mxParam2 as Valraria.Data.MxInteger).OptionListDefined;
                ((MxInteger)ReturnValue).OptionListExclusive = (mxParam2 as Valraria.Data.MxInteger).OptionListExclusive;
                ((MxInteger)ReturnValue).Mandatory = (mxParam2 as Valraria.Data.MxInteger).Mandatory;
                ((MxInteger)ReturnValue).OptionListId = (mxParam2 as Valraria.Data.MxInteger).OptionListId;
                ((MxInteger)ReturnValue).ResourceId = (mxParam2 as Valraria.Data.MxInteger).ResourceId;
                ((MxInteger)ReturnValue).Modifiable = (mxParam2 as Valraria.Data.MxInteger).Modifiable;
                ((MxInteger)ReturnValue).FieldLabel = (mxParam2 as Valraria.Data.MxInteger).FieldLabel;
                ((MxInteger)ReturnValue).FieldName = (mxParam2 as Valraria.Data.MxInteger).FieldName;
                ((MxInteger)ReturnValue).Tag = (mxParam2 as Valraria.Data.MxInteger).Tag;
            }
            else if (mxParam2.GetType() == typeof(Valraria.Data.MxString))
            {
                // A string result keeps its user-key rules and character limits along with the
                // value, so the caller can check input against the same limits.
                ReturnValue = new MxString();
                ((MxString)ReturnValue).MustBeUserOrGroupKey = (mxParam2 as Valraria.Data.MxString).MustBeUserOrGroupKey;
                ((MxString)ReturnValue).MustBeUserKey = (mxParam2 as Valraria.Data.MxString).MustBeUserKey;
                ((MxString)ReturnValue).MaximumCharacters = (mxParam2 as Valraria.Data.MxString).MaximumCharacters;
                ((MxString)ReturnValue).MinimumCharacters = (mxParam2 as Valraria.Data.MxString).MinimumCharacters;
                ((MxString)ReturnValue).Value = (mxParam2 as Valraria.Data.MxString).Value;
                ((MxString)ReturnValue).Key = (mxParam2 as Valraria.Data.MxString).Key;
                ((MxString)ReturnValue).OptionListDefined = (mxParam2 as Valraria.Data.MxString).OptionListDefined;
                ((MxString)ReturnValue).OptionListExclusive = (mxParam2 as Valraria.Data.MxString).OptionListExclusive;
                ((MxString)ReturnValue).Mandatory = (mxParam2 as Valraria.Data.MxString).Mandatory;
                ((MxString)ReturnValue).OptionListId = (mxParam2 as Valraria.Data.MxString).OptionListId;
                ((MxString)ReturnValue).ResourceId = (mxParam2 as Valraria.Data.MxString).ResourceId;
                ((MxString)ReturnValue).Modifiable = (mxParam2 as Valraria.Data.MxString).Modifiable;
                ((MxString)ReturnValue).FieldLabel = (mxParam2 as Valraria.Data.MxString).FieldLabel;
                ((MxString)ReturnValue).FieldName = (mxParam2 as Valraria.Data.MxString).FieldName;
                ((MxString)ReturnValue).Tag = (mxParam2 as Valraria.Data.MxString).Tag;
            }
            else if (mxParam2.GetType() == typeof(Valraria.Data.MxBoolean))
            {
                // A boolean result carries only its Value beyond the shared members.
                ReturnValue = new MxBoolean();
                ((MxBoolean)ReturnValue).Value = (mxParam2 as Valraria.Data.MxBoolean).Value;
                ((MxBoolean)ReturnValue).Key = (mxParam2 as Valraria.Data.MxBoolean).Key;
                ((MxBoolean)ReturnValue).OptionListDefined = (mxParam2 as Valraria.Data.MxBoolean).OptionListDefined;
                ((MxBoolean)ReturnValue).OptionListExclusive = (mxParam2 as Valraria.Data.MxBoolean).OptionListExclusive;
                ((MxBoolean)ReturnValue).Mandatory = (mxParam2 as Valraria.Data.MxBoolean).Mandatory;
                ((MxBoolean)ReturnValue).OptionListId = (mxParam2 as Valraria.Data.MxBoolean).OptionListId;
                ((MxBoolean)ReturnValue).ResourceId = (mxParam2 as Valraria.Data.MxBoolean).ResourceId;
                ((MxBoolean)ReturnValue).Modifiable = (mxParam2 as Valraria.Data.MxBoolean).Modifiable;
                ((MxBoolean)ReturnValue).FieldLabel = (mxParam2 as Valraria.Data.MxBoolean).FieldLabel;
                ((MxBoolean)ReturnValue).FieldName = (mxParam2 as Valraria.Data.MxBoolean).FieldName;
                ((MxBoolean)ReturnValue).Tag = (mxParam2 as Valraria.Data.MxBoolean).Tag;
            }
            else if (mxParam2.GetType() == typeof(Valraria.Data.MxDouble))
            {
                // A double result keeps its decimal places and range, copied without conversion.
                ReturnValue = new MxDouble();
                ((MxDouble)ReturnValue).DecimalPlaces = (mxParam2 as Valraria.Data.MxDouble).DecimalPlaces;
                ((MxDouble)ReturnValue).MaximumValue = (mxParam2 as Valraria.Data.MxDouble).MaximumValue;
                ((MxDouble)ReturnValue).MinimumValue = (mxParam2 as Valraria.Data.MxDouble).MinimumValue;
                ((MxDouble)ReturnValue).Value = (mxParam2 as Valraria.Data.MxDouble).Value;
                ((MxDouble)ReturnValue).Key = (mxParam2 as Valraria.Data.MxDouble).Key;
                ((MxDouble)ReturnValue).OptionListDefined = (mxParam2 as Valraria.Data.MxDouble).OptionListDefined;
                ((MxDouble)ReturnValue).OptionListExclusive = (mxParam2 as Valraria.Data.MxDouble).OptionListExclusive;
                ((MxDouble)ReturnValue).Mandatory = (mxParam2 as Valraria.Data.MxDouble).Mandatory;
                ((MxDouble)ReturnValue).OptionListId = (mxParam2 as Valraria.Data.MxDouble).OptionListId;
                ((MxDouble)ReturnValue).ResourceId = (mxParam2 as Valraria.Data.MxDouble).ResourceId;
                ((MxDouble)ReturnValue).Modifiable = (mxParam2 as Valraria.Data.MxDouble).Modifiable;
                ((MxDouble)ReturnValue).FieldLabel = (mxParam2 as Valraria.Data.MxDouble).FieldLabel;
                ((MxDouble)ReturnValue).FieldName = (mxParam2 as Valraria.Data.MxDouble).FieldName;
                ((MxDouble)ReturnValue).Tag = (mxParam2 as Valraria.Data.MxDouble).Tag;
            }
            else if (mxParam2.GetType() == typeof(Valraria.Data.MxDateTime))
            {
                // The date-time result takes its pattern from the static MxDateTimePattern rather
                // than from the returned instance, matching the definition write-back above.
                ReturnValue = new MxDateTime();
                ((MxDateTime)ReturnValue).NullPossible = (mxParam2 as Valraria.Data.MxDateTime).NullPossible;
                ((MxDateTime)ReturnValue).TimeValue = (mxParam2 as Valraria.Data.MxDateTime).TimeValue;
                ((MxDateTime)ReturnValue).DateValue = (mxParam2 as Valraria.Data.MxDateTime).DateValue;
                ((MxDateTime)ReturnValue).Value = (mxParam2 as Valraria.Data.MxDateTime).Value;
                ((MxDateTime)ReturnValue).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ((MxDateTime)ReturnValue).Key = (mxParam2 as Valraria.Data.MxDateTime).Key;
                ((MxDateTime)ReturnValue).OptionListDefined = (mxParam2 as Valraria.Data.MxDateTime).OptionListDefined;
                ((MxDateTime)ReturnValue).OptionListExclusive = (mxParam2 as Valraria.Data.MxDateTime).OptionListExclusive;
                ((MxDateTime)ReturnValue).Mandatory = (mxParam2 as Valraria.Data.MxDateTime).Mandatory;
                ((MxDateTime)ReturnValue).OptionListId = (mxParam2 as Valraria.Data.MxDateTime).OptionListId;
                ((MxDateTime)ReturnValue).ResourceId = (mxParam2 as Valraria.Data.MxDateTime).ResourceId;
                ((MxDateTime)ReturnValue).Modifiable = (mxParam2 as Valraria.Data.MxDateTime).Modifiable;
                ((MxDateTime)ReturnValue).FieldLabel = (mxParam2 as Valraria.Data.MxDateTime).FieldLabel;
                ((MxDateTime)ReturnValue).FieldName = (mxParam2 as Valraria.Data.MxDateTime).FieldName;
                ((MxDateTime)ReturnValue).Tag = (mxParam2 as Valraria.Data.MxDateTime).Tag;
            }
            else if (mxParam2.GetType() == typeof(Valraria.Data.MxLong))
            {
                // A long result copies its range and value before the shared members.
                ReturnValue = new MxLong();
                ((MxLong)ReturnValue).MaximumValue = (mxParam2 as Valraria.Data.MxLong).MaximumValue;
                ((MxLong)ReturnValue).MinimumValue = (mxParam2 as Valraria.Data.MxLong).MinimumValue;
                ((MxLong)ReturnValue).Value = (mxParam2 as Valraria.Data.MxLong).Value;
                ((MxLong)ReturnValue).Key = (mxParam2 as Valraria.Data.MxLong).Key;
                ((MxLong)ReturnValue).OptionListDefined = (mxParam2 as Valraria.Data.MxLong).OptionListDefined;
                ((MxLong)ReturnValue).OptionListExclusive = (mxParam2 as Valraria.Data.MxLong).OptionListExclusive;
                ((MxLong)ReturnValue).Mandatory = (mxParam2 as Valraria.Data.MxLong).Mandatory;
                ((MxLong)ReturnValue).OptionListId = (mxParam2 as Valraria.Data.MxLong).OptionListId;
                ((MxLong)ReturnValue).ResourceId = (mxParam2 as Valraria.Data.MxLong).ResourceId;
                ((MxLong)ReturnValue).Modifiable = (mxParam2 as Valraria.Data.MxLong).Modifiable;
                ((MxLong)ReturnValue).FieldLabel = (mxParam2 as Valraria.Data.MxLong).FieldLabel;
                ((MxLong)ReturnValue).FieldName = (mxParam2 as Valraria.Data.MxLong).FieldName;
                ((MxLong)ReturnValue).Tag = (mxParam2 as Valraria.Data.MxLong).Tag;
            }
            else if (mxParam2.GetType() == typeof(Valraria.Data.MxTable))
            {
                // A table result gets a new Option array sized to the returned table's
                // Items.Count. For example, a result with four options gives a ReturnValue table
                // of exactly four new Option objects.
                ReturnValue = new MxTable();
                ((MxTable)ReturnValue).Items = new Option[((Valraria.Data.MxTable)mxParam2).Items.Count];
                // Each index gets a new Option with its seven members copied, so the response
                // holds no Valraria.Data option objects.
                for (int y = 0; y < ((Valraria.Data.MxTable)mxParam2).Items.Count; y++)
                {
                    ((MxTable)ReturnValue).Items[y] = new Option();
                    ((MxTable)ReturnValue).Items[y].Inactive = ((Valraria.Data.MxTable)mxParam2).Items[y].Inactive;
                    ((MxTable)ReturnValue).Items[y].AlternateSortValue = ((Valraria.Data.MxTable)mxParam2).Items[y].AlternateSortValue;
                    ((MxTable)ReturnValue).Items[y].FieldValue = ((Valraria.Data.MxTable)mxParam2).Items[y].FieldValue;
                    ((MxTable)ReturnValue).Items[y].DisplayValue = ((Valraria.Data.MxTable)mxParam2).Items[y].DisplayValue;
                    ((MxTable)ReturnValue).Items[y].InternalOptionListId = ((Valraria.Data.MxTable)mxParam2).Items[y].InternalOptionListId;
                    ((MxTable)ReturnValue).Items[y].OptionListId = ((Valraria.Data.MxTable)mxParam2).Items[y].OptionListId;
                    ((MxTable)ReturnValue).Items[y].Key = ((Valraria.Data.MxTable)mxParam2).Items[y].Key;
                }
                ((MxTable)ReturnValue).Key = ((Valraria.Data.MxTable)mxParam2).Key;
                ((MxTable)ReturnValue).OptionListDefined = ((Valraria.Data.MxTable)mxParam2).OptionListDefined;
                ((MxTable)ReturnValue).OptionListExclusive = ((Valraria.Data.MxTable)mxParam2).OptionListExclusive;
                ((MxTable)ReturnValue).Mandatory = ((Valraria.Data.MxTable)mxParam2).Mandatory;
                ((MxTable)ReturnValue).OptionListId = ((Valraria.Data.MxTable)mxParam2).OptionListId;
                ((MxTable)ReturnValue).ResourceId = ((Valraria.Data.MxTable)mxParam2).ResourceId;
                ((MxTable)ReturnValue).Modifiable = ((Valraria.Data.MxTable)mxParam2).Modifiable;
                ((MxTable)ReturnValue).FieldLabel = ((Valraria.Data.MxTable)mxParam2).FieldLabel;
                ((MxTable)ReturnValue).FieldName = ((Valraria.Data.MxTable)mxParam2).FieldName;
                ((MxTable)ReturnValue).Tag = ((Valraria.Data.MxTable)mxParam2).Tag;
            }
            else
            {
                // Any other result kind, including a subclass of a listed kind, is returned as a
                // base MxField. Only the ten shared members survive, and any value specific to the
                // subclass is not part of ReturnValue.
                ReturnValue = new MxField();
                // The ten shared members are copied in the same order used by every typed branch
                // above, so a base-field result matches the common part of every other result.
                ReturnValue.Key = mxParam2.Key;
                ReturnValue.OptionListDefined = mxParam2.OptionListDefined;
                ReturnValue.OptionListExclusive = mxParam2.OptionListExclusive;
                ReturnValue.Mandatory = mxParam2.Mandatory;
                ReturnValue.OptionListId = mxParam2.OptionListId;
                ReturnValue.ResourceId = mxParam2.ResourceId;
                ReturnValue.Modifiable = mxParam2.Modifiable;
                ReturnValue.FieldLabel = mxParam2.FieldLabel;
                ReturnValue.FieldName = mxParam2.FieldName;
                ReturnValue.Tag = mxParam2.Tag;
            }
        }
        catch (MxException e)
        {
            // Marks the call as failed. Because the exception can leave the try block part-way
            // through, the caller's ref definition may already have been partly overwritten when
            // this runs, while ReturnValue is assigned only near the end.
            bResult = false;
            // A new ErrorMessage is created only on this path, so a non-null errMsg always goes
            // together with a false result.
            errMsg = new ErrorMessage();
            // The exception's detail and message are copied across; the exception object itself is
            // not returned.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // True unless an MxException was caught; any other exception never reaches this line.
        return bResult;
    }
}
