using Valraria.Data;
using System.Web.Services;
using System;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Web method that reads one custom field's value for the record identified by sParentKey.
    /// pUdfDefinition travels both ways: the caller's settings go in, and the library's full
    /// definition comes back in it. ReturnValue receives the value that was read. Returns true on
    /// success. When the library throws MxException it returns false and fills errMsg, and the ref
    /// arguments may then be only partly updated.
    /// </summary>
    [WebMethod]
    public Boolean UdfAccessReadUdf(String sLoginString, ref UdfDefinition pUdfDefinition, String sParentKey, ref MxField ReturnValue, out ErrorMessage errMsg)
    {
        // The method starts out successful and only the MxException handler sets this flag to
        // false.
        Boolean returnCode = true;
        errMsg = null;
        try
        {
            AddressBookMaster AddressBookMaster = GetAddressBookMaster();
            UdfAccess udfAccess = AddressBookMaster.CreateUdfAccess(sLoginString);
            // Field labels are turned off on this access object, so any FieldLabel later copied
            // from the library may reflect that setting.
            udfAccess.PopulateFieldLabels=false;
            Valraria.Data.UdfDefinition def;
            // The exact type is compared, so a subclass of the transfer KeyFieldDefinition falls
            // into the plain UdfDefinition branch. The same exact-type test at the later type
            // check decides which copy-back branch runs, so both checks must stay in step.
            if (pUdfDefinition.GetType() == typeof(KeyFieldDefinition))
            {

                def = new Valraria.Data.KeyFieldDefinition();
                // A null sort value is not copied, so the library's default is kept. The same rule
                // applies to the other null-guarded copies below.
                if (((KeyFieldDefinition)pUdfDefinition).KeyFieldSortValue != null)
                    ((Valraria.Data.KeyFieldDefinition)def).KeyFieldSortValue = ((KeyFieldDefinition)pUdfDefinition).KeyFieldSortValue;
                ((Valraria.Data.UdfDefinition)def).UserClass = ((KeyFieldDefinition)pUdfDefinition).UserClass;
                ((Valraria.Data.UdfDefinition)def).UserInt = ((KeyFieldDefinition)pUdfDefinition).UserInt;
                // The loop walks the caller's option items but copies nothing into def, so the
                // options sent in have no effect on the read. Items must be non-null, otherwise
                // this loop throws NullReferenceException.
                for (int i = 0; i < ((KeyFieldDefinition)pUdfDefinition).Items.Length; i++)
                {
                }

                ((Valraria.Data.UdfDefinition)def).Inactive = ((KeyFieldDefinition)pUdfDefinition).Inactive;
                ((Valraria.Data.UdfDefinition)def).InInactiveFolder = ((KeyFieldDefinition)pUdfDefinition).InInactiveFolder;
                ((Valraria.Data.UdfDefinition)def).Mandatory = ((KeyFieldDefinition)pUdfDefinition).Mandatory;
                ((Valraria.Data.UdfDefinition)def).Tag = ((KeyFieldDefinition)pUdfDefinition).Tag;
                // The test reads Field.Modifiable on the newly constructed library definition,
                // before any field value has been copied onto it. Whether the caller's value gets
                // applied therefore depends on the library's default for a new definition, not on
                // the caller's data.
                if (((Valraria.Data.UdfDefinition)def).Field.Modifiable)
                {
                    // Each transfer field type is paired with the library field of the same name.
                    // The cast of def.Field assumes the library already created a field of the
                    // matching type. A mismatch throws InvalidCastException, which the MxException
                    // handler does not catch.
                    if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxInteger))
                    {
                        ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)def).Field).Value = ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).Value;
                        ((Valraria.Data.UdfDefinition)def).Field.Tag = ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).Tag;

                    }
                    else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxString))
                    {
                        // A null string value is skipped, so the library field keeps whatever
                        // value it started with instead of being set to null.
                        if (((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Value != null)
                            ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)def).Field).Value = ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Value;
                        ((Valraria.Data.UdfDefinition)def).Field.Tag = ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Tag;

                    }
                    else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxBoolean))
                    {
                        ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)def).Field).Value = ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).Value;
                        ((Valraria.Data.UdfDefinition)def).Field.Tag = ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).Tag;

                    }
                    else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxDouble))
                    {
                        ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)def).Field).Value = ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).Value;
                        ((Valraria.Data.UdfDefinition)def).Field.Tag = ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).Tag;

                    }
                    else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxDateTime))
                    {
                        // Time, date and combined value are each copied only when non-null. They
                        // are applied in the order time, date, then Value, so Value is written
                        // last.
                        if (((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).TimeValue != null)
                            ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)def).Field).TimeValue = ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).TimeValue;
                        if (((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).DateValue != null)
                            ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)def).Field).DateValue = ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).DateValue;
                        if (((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Value != null)
                            ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)def).Field).Value = ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Value;
                        ((Valraria.Data.UdfDefinition)def).Field.Tag = ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Tag;

                    }
                    else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxLong))
                    {
                        ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)def).Field).Value = ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).Value;
                        ((Valraria.Data.UdfDefinition)def).Field.Tag = ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).Tag;

                    }
                    else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxTable))
                    {
                        // No table option is copied onto the library field. Only the Tag is
                        // carried over for an MxTable.
                        for (int i = 0; i < ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items.Length; i++)
                        { }
                        ((Valraria.Data.UdfDefinition)def).Field.Tag = ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Tag;

                    }
                    else
                    {
                        ((Valraria.Data.UdfDefinition)def).Field.Tag = ((KeyFieldDefinition)pUdfDefinition).Field.Tag;
                    }
                }
            }
            else
            {
                def = new Valraria.Data.UdfDefinition();
                ((Valraria.Data.UdfDefinition)def).UserClass = ((UdfDefinition)pUdfDefinition).UserClass;
                ((Valraria.Data.UdfDefinition)def).UserInt = ((UdfDefinition)pUdfDefinition).UserInt;
                // Nothing inside the loop copies an option, so input options do not reach the
                // library. A null Items array throws here.
                for (int i = 0; i < ((UdfDefinition)pUdfDefinition).Items.Length; i++)
                {
                }

                ((Valraria.Data.UdfDefinition)def).Inactive = ((UdfDefinition)pUdfDefinition).Inactive;
                ((Valraria.Data.UdfDefinition)def).InInactiveFolder = ((UdfDefinition)pUdfDefinition).InInactiveFolder;
                ((Valraria.Data.UdfDefinition)def).Mandatory = ((UdfDefinition)pUdfDefinition).Mandatory;
                ((Valraria.Data.UdfDefinition)def).Tag = ((UdfDefinition)pUdfDefinition).Tag;
                // Same as the key-field branch: Modifiable is read from the new library
                // definition, before the caller's field value has been applied to it.
                if (((Valraria.Data.UdfDefinition)def).Field.Modifiable)
                {
                    // Each transfer field type is mapped to the library field of the same name.
                    // The cast assumes def.Field already has the matching library type.
                    if (((UdfDefinition)pUdfDefinition).Field.GetType() == typeof(MxInteger))
                    {
                        ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)def).Field).Value = ((MxInteger)((UdfDefinition)pUdfDefinition).Field).Value;
                        ((Valraria.Data.UdfDefinition)def).Field.Tag = ((MxInteger)((UdfDefinition)pUdfDefinition).Field).Tag;

                    }
                    else if (((UdfDefinition)pUdfDefinition).Field.GetType() == typeof(MxString))
                    {
                        // A null string is skipped, and the library field keeps its initial value.
                        if (((MxString)((UdfDefinition)pUdfDefinition).Field).Value != null)
                            ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)def).Field).Value = ((MxString)((UdfDefinition)pUdfDefinition).Field).Value;
                        ((Valraria.Data.UdfDefinition)def).Field.Tag = ((MxString)((UdfDefinition)pUdfDefinition).Field).Tag;

                    }
                    else if (((UdfDefinition)pUdfDefinition).Field.GetType() == typeof(MxBoolean))
                    {
                        ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)def).Field).Value = ((MxBoolean)((UdfDefinition)pUdfDefinition).Field).Value;
                        ((Valraria.Data.UdfDefinition)def).Field.Tag = ((MxBoolean)((UdfDefinition)pUdfDefinition).Field).Tag;

                    }
                    else if (((UdfDefinition)pUdfDefinition).Field.GetType() == typeof(MxDouble))
                    {
                        ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)def).Field).Value = ((MxDouble)((UdfDefinition)pUdfDefinition).Field).Value;
                        ((Valraria.Data.UdfDefinition)def).Field.Tag = ((MxDouble)((UdfDefinition)pUdfDefinition).Field).Tag;

                    }
                    else if (((UdfDefinition)pUdfDefinition).Field.GetType() == typeof(MxDateTime))
                    {
                        // Time, date and Value are each copied only when non-null. Value is
                        // written last.
                        if (((MxDateTime)((UdfDefinition)pUdfDefinition).Field).TimeValue != null)
                            ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)def).Field).TimeValue = ((MxDateTime)((UdfDefinition)pUdfDefinition).Field).TimeValue;
                        if (((MxDateTime)((UdfDefinition)pUdfDefinition).Field).DateValue != null)
                            ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)def).Field).DateValue = ((MxDateTime)((UdfDefinition)pUdfDefinition).Field).DateValue;
                        if (((MxDateTime)((UdfDefinition)pUdfDefinition).Field).Value != null)
                            ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)def).Field).Value = ((MxDateTime)((UdfDefinition)pUdfDefinition).Field).Value;
                        ((Valraria.Data.UdfDefinition)def).Field.Tag = ((MxDateTime)((UdfDefinition)pUdfDefinition).Field).Tag;

                    }
                    else if (((UdfDefinition)pUdfDefinition).Field.GetType() == typeof(MxLong))
                    {
                        ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)def).Field).Value = ((MxLong)((UdfDefinition)pUdfDefinition).Field).Value;
                        ((Valraria.Data.UdfDefinition)def).Field.Tag = ((MxLong)((UdfDefinition)pUdfDefinition).Field).Tag;

                    }
                    else if (((UdfDefinition)pUdfDefinition).Field.GetType() == typeof(MxTable))
                    {
                        // Table options are not copied onto the library field. Only the Tag is
                        // carried over.
                        for (int i = 0; i < ((MxTable)((UdfDefinition)pUdfDefinition).Field).Items.Length; i++)
                        { }
                        ((Valraria.Data.UdfDefinition)def).Field.Tag = ((MxTable)((UdfDefinition)pUdfDefinition).Field).Tag;

                    }
                    else
                    {
                        ((Valraria.Data.UdfDefinition)def).Field.Tag = ((UdfDefinition)pUdfDefinition).Field.Tag;
                    }
                }
            }
            // The read runs against a fresh library definition built from the transfer object. The
            // library fills that object, and everything copied back to the caller below is taken
            // from def after this call.
            Valraria.Data.MxField mxField = udfAccess.ReadUdf((Valraria.Data.UdfDefinition)def, sParentKey);
            // This branch is chosen by the runtime type of def, not of pUdfDefinition. The two
            // always agree because def was built as a KeyFieldDefinition exactly when
            // pUdfDefinition was one. The casts to KeyFieldDefinition below depend on that.
            if (((Valraria.Data.UdfDefinition)def).GetType() == typeof(Valraria.Data.KeyFieldDefinition))
            {
                ((KeyFieldDefinition)pUdfDefinition).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)def).KeyFieldSortValue;
                ((KeyFieldDefinition)pUdfDefinition).CodeId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).CodeId;
                ((KeyFieldDefinition)pUdfDefinition).AnnuallyRecurringNoYear = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).AnnuallyRecurringNoYear;
                ((KeyFieldDefinition)pUdfDefinition).AnnuallyRecurringWithYear = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).AnnuallyRecurringWithYear;
                ((KeyFieldDefinition)pUdfDefinition).MaximumCharacters = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).MaximumCharacters;
                ((KeyFieldDefinition)pUdfDefinition).Encrypted = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Encrypted;
                ((KeyFieldDefinition)pUdfDefinition).AlternateSortValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).AlternateSortValue;
                ((KeyFieldDefinition)pUdfDefinition).UserClass = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).UserClass;
                ((KeyFieldDefinition)pUdfDefinition).UserInt = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).UserInt;
                ((KeyFieldDefinition)pUdfDefinition).Items = new Option[((Valraria.Data.KeyFieldDefinition)def).Items.Count];
                // Options are copied one by one into a new array of the same size, keeping their
                // order. The Key comes through the MxObject view, so an item that is not an
                // MxObject makes this line throw.
                for (int i = 0; i < ((Valraria.Data.KeyFieldDefinition)def).Items.Count; i++)
                {
                    ((KeyFieldDefinition)pUdfDefinition).Items[i] = new Option();
                    ((KeyFieldDefinition)pUdfDefinition).Items[i].Inactive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Items[i].Inactive;
                    ((KeyFieldDefinition)pUdfDefinition).Items[i].AlternateSortValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Items[i].AlternateSortValue;
                    ((KeyFieldDefinition)pUdfDefinition).Items[i].FieldValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Items[i].FieldValue;
                    ((KeyFieldDefinition)pUdfDefinition).Items[i].DisplayValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Items[i].DisplayValue;
                    ((KeyFieldDefinition)pUdfDefinition).Items[i].InternalOptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Items[i].InternalOptionListId;
                    ((KeyFieldDefinition)pUdfDefinition).Items[i].OptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Items[i].OptionListId;
                    ((KeyFieldDefinition)pUdfDefinition).Items[i].Key = (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Items[i] as Valraria.Data.MxObject).Key;
                }

                ((KeyFieldDefinition)pUdfDefinition).TypeId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).TypeId;
                ((KeyFieldDefinition)pUdfDefinition).DataType = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).DataType;
                ((KeyFieldDefinition)pUdfDefinition).Owner = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Owner;
                ((KeyFieldDefinition)pUdfDefinition).Key = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Key;
                ((KeyFieldDefinition)pUdfDefinition).Folder = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Folder;
                ((KeyFieldDefinition)pUdfDefinition).SingleSelect = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).SingleSelect;
                ((KeyFieldDefinition)pUdfDefinition).Inactive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Inactive;
                ((KeyFieldDefinition)pUdfDefinition).InInactiveFolder = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).InInactiveFolder;
                ((KeyFieldDefinition)pUdfDefinition).Mandatory = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Mandatory;
                ((KeyFieldDefinition)pUdfDefinition).Modifiable = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Modifiable;
                ((KeyFieldDefinition)pUdfDefinition).FieldName = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).FieldName;
                ((KeyFieldDefinition)pUdfDefinition).Tag = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Tag;
                // The transfer Field is rebuilt as a new object of the matching transfer type.
                // This copies the library's settings, such as limits, option-list flags and
                // labels, and not just the value. A library field of any other type keeps the
                // caller's existing object and updates only its base properties.
                if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field == null)
                {
                    ((KeyFieldDefinition)pUdfDefinition).Field = null;
                }
                else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.GetType() == typeof(Valraria.Data.MxInteger))
                {
                    ((KeyFieldDefinition)pUdfDefinition).Field = new MxInteger();
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).Value = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field).Value;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).MaximumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field).MaximumValue;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).MinimumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field).MinimumValue;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).Key = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Key;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).OptionListDefined = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.OptionListDefined;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).OptionListExclusive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.OptionListExclusive;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).Mandatory = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Mandatory;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).OptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.OptionListId;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).ResourceId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.ResourceId;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).Modifiable = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Modifiable;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).FieldLabel = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.FieldLabel;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).FieldName = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.FieldName;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).Tag = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Tag;

                }
                else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.GetType() == typeof(Valraria.Data.MxString))
                {
                    ((KeyFieldDefinition)pUdfDefinition).Field = new MxString();
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field).MustBeUserOrGroupKey;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).MustBeUserKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field).MustBeUserKey;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).MaximumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field).MaximumCharacters;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).MinimumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field).MinimumCharacters;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Value = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field).Value;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Key = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Key;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).OptionListDefined = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.OptionListDefined;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).OptionListExclusive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.OptionListExclusive;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Mandatory = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Mandatory;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).OptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.OptionListId;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).ResourceId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.ResourceId;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Modifiable = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Modifiable;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).FieldLabel = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.FieldLabel;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).FieldName = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.FieldName;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Tag = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Tag;

                }
                else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.GetType() == typeof(Valraria.Data.MxBoolean))
                {
                    ((KeyFieldDefinition)pUdfDefinition).Field = new MxBoolean();
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).Value = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field).Value;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).Key = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Key;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).OptionListDefined = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.OptionListDefined;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).OptionListExclusive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.OptionListExclusive;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).Mandatory = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Mandatory;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).OptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.OptionListId;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).ResourceId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.ResourceId;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).Modifiable = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Modifiable;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).FieldLabel = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.FieldLabel;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).FieldName = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.FieldName;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).Tag = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Tag;

                }
                else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.GetType() == typeof(Valraria.Data.MxDouble))
                {
                    ((KeyFieldDefinition)pUdfDefinition).Field = new MxDouble();
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).DecimalPlaces = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field).DecimalPlaces;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).MaximumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field).MaximumValue;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).MinimumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field).MinimumValue;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).Value = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field).Value;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).Key = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Key;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).OptionListDefined = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.OptionListDefined;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).OptionListExclusive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.OptionListExclusive;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).Mandatory = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Mandatory;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).OptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.OptionListId;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).ResourceId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.ResourceId;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).Modifiable = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Modifiable;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).FieldLabel = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.FieldLabel;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).FieldName = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.FieldName;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).Tag = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Tag;

                }
                else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.GetType() == typeof(Valraria.Data.MxDateTime))
                {
                    ((KeyFieldDefinition)pUdfDefinition).Field = new MxDateTime();
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).NullPossible = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field).NullPossible;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).TimeValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field).TimeValue;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).DateValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field).DateValue;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Value = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field).Value;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Key = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Key;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).OptionListDefined = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.OptionListDefined;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).OptionListExclusive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.OptionListExclusive;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Mandatory = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Mandatory;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).OptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.OptionListId;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).ResourceId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.ResourceId;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Modifiable = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Modifiable;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).FieldLabel = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.FieldLabel;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).FieldName = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.FieldName;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Tag = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Tag;

                }
                else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.GetType() == typeof(Valraria.Data.MxLong))
                {
                    ((KeyFieldDefinition)pUdfDefinition).Field = new MxLong();
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).MaximumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field).MaximumValue;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).MinimumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field).MinimumValue;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).Value = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field).Value;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).Key = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Key;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).OptionListDefined = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.OptionListDefined;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).OptionListExclusive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.OptionListExclusive;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).Mandatory = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Mandatory;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).OptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.OptionListId;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).ResourceId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.ResourceId;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).Modifiable = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Modifiable;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).FieldLabel = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.FieldLabel;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).FieldName = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.FieldName;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).Tag = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Tag;

                }
                else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.GetType() == typeof(Valraria.Data.MxTable))
                {
                    ((KeyFieldDefinition)pUdfDefinition).Field = new MxTable();
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items = new Option[((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field).Items.Count];
                    // Table options are copied in order into an array sized to the library's item
                    // count. When the count is zero this produces an empty array, not null.
                    for (int i = 0; i < ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field).Items.Count; i++)
                    {
                        ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items[i] = new Option();
                        ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items[i].Inactive = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field).Items[i].Inactive;
                        ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items[i].AlternateSortValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field).Items[i].AlternateSortValue;
                        ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items[i].FieldValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field).Items[i].FieldValue;
                        ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items[i].DisplayValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field).Items[i].DisplayValue;
                        ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items[i].InternalOptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field).Items[i].InternalOptionListId;
                        ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items[i].OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field).Items[i].OptionListId;
                        ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items[i].Key = (((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field).Items[i] as Valraria.Data.MxObject).Key;
                    }

                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Key = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Key;
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).OptionListDefined = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.OptionListDefined;
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).OptionListExclusive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.OptionListExclusive;
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Mandatory = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Mandatory;
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).OptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.OptionListId;
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).ResourceId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.ResourceId;
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Modifiable = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Modifiable;
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).FieldLabel = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.FieldLabel;
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).FieldName = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.FieldName;
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Tag = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Tag;

                }
                else
                {
                    ((KeyFieldDefinition)pUdfDefinition).Field.Key = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Key;
                    ((KeyFieldDefinition)pUdfDefinition).Field.OptionListDefined = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.OptionListDefined;
                    ((KeyFieldDefinition)pUdfDefinition).Field.OptionListExclusive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.OptionListExclusive;
                    ((KeyFieldDefinition)pUdfDefinition).Field.Mandatory = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Mandatory;
                    ((KeyFieldDefinition)pUdfDefinition).Field.OptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.OptionListId;
                    ((KeyFieldDefinition)pUdfDefinition).Field.ResourceId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.ResourceId;
                    ((KeyFieldDefinition)pUdfDefinition).Field.Modifiable = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Modifiable;
                    ((KeyFieldDefinition)pUdfDefinition).Field.FieldLabel = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.FieldLabel;
                    ((KeyFieldDefinition)pUdfDefinition).Field.FieldName = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.FieldName;
                    ((KeyFieldDefinition)pUdfDefinition).Field.Tag = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)def)).Field.Tag;
                }
            }
            else
            {
                ((UdfDefinition)pUdfDefinition).CodeId = ((Valraria.Data.UdfDefinition)def).CodeId;
                ((UdfDefinition)pUdfDefinition).AnnuallyRecurringNoYear = ((Valraria.Data.UdfDefinition)def).AnnuallyRecurringNoYear;
                ((UdfDefinition)pUdfDefinition).AnnuallyRecurringWithYear = ((Valraria.Data.UdfDefinition)def).AnnuallyRecurringWithYear;
                ((UdfDefinition)pUdfDefinition).MaximumCharacters = ((Valraria.Data.UdfDefinition)def).MaximumCharacters;
                ((UdfDefinition)pUdfDefinition).Encrypted = ((Valraria.Data.UdfDefinition)def).Encrypted;
                ((UdfDefinition)pUdfDefinition).AlternateSortValue = ((Valraria.Data.UdfDefinition)def).AlternateSortValue;
                ((UdfDefinition)pUdfDefinition).UserClass = ((Valraria.Data.UdfDefinition)def).UserClass;
                ((UdfDefinition)pUdfDefinition).UserInt = ((Valraria.Data.UdfDefinition)def).UserInt;
                ((UdfDefinition)pUdfDefinition).Items = new Option[((Valraria.Data.UdfDefinition)def).Items.Count];
                // The option list is rebuilt from the library's Items in the same order, with one
                // transfer Option for each entry.
                for (int i = 0; i < ((Valraria.Data.UdfDefinition)def).Items.Count; i++)
                {
                    ((UdfDefinition)pUdfDefinition).Items[i] = new Option();
                    ((UdfDefinition)pUdfDefinition).Items[i].Inactive = ((Valraria.Data.UdfDefinition)def).Items[i].Inactive;
                    ((UdfDefinition)pUdfDefinition).Items[i].AlternateSortValue = ((Valraria.Data.UdfDefinition)def).Items[i].AlternateSortValue;
                    ((UdfDefinition)pUdfDefinition).Items[i].FieldValue = ((Valraria.Data.UdfDefinition)def).Items[i].FieldValue;
                    ((UdfDefinition)pUdfDefinition).Items[i].DisplayValue = ((Valraria.Data.UdfDefinition)def).Items[i].DisplayValue;
                    ((UdfDefinition)pUdfDefinition).Items[i].InternalOptionListId = ((Valraria.Data.UdfDefinition)def).Items[i].InternalOptionListId;
                    ((UdfDefinition)pUdfDefinition).Items[i].OptionListId = ((Valraria.Data.UdfDefinition)def).Items[i].OptionListId;
                    ((UdfDefinition)pUdfDefinition).Items[i].Key = (((Valraria.Data.UdfDefinition)def).Items[i] as Valraria.Data.MxObject).Key;
                }

                ((UdfDefinition)pUdfDefinition).TypeId = ((Valraria.Data.UdfDefinition)def).TypeId;
                ((UdfDefinition)pUdfDefinition).DataType = ((Valraria.Data.UdfDefinition)def).DataType;
                ((UdfDefinition)pUdfDefinition).Owner = ((Valraria.Data.UdfDefinition)def).Owner;
                ((UdfDefinition)pUdfDefinition).Key = ((Valraria.Data.UdfDefinition)def).Key;
                ((UdfDefinition)pUdfDefinition).Folder = ((Valraria.Data.UdfDefinition)def).Folder;
                ((UdfDefinition)pUdfDefinition).SingleSelect = ((Valraria.Data.UdfDefinition)def).SingleSelect;
                ((UdfDefinition)pUdfDefinition).Inactive = ((Valraria.Data.UdfDefinition)def).Inactive;
                ((UdfDefinition)pUdfDefinition).InInactiveFolder = ((Valraria.Data.UdfDefinition)def).InInactiveFolder;
                ((UdfDefinition)pUdfDefinition).Mandatory = ((Valraria.Data.UdfDefinition)def).Mandatory;
                ((UdfDefinition)pUdfDefinition).Modifiable = ((Valraria.Data.UdfDefinition)def).Modifiable;
                ((UdfDefinition)pUdfDefinition).FieldName = ((Valraria.Data.UdfDefinition)def).FieldName;
                ((UdfDefinition)pUdfDefinition).Tag = ((Valraria.Data.UdfDefinition)def).Tag;
                // A null library field clears the caller's Field. Known types get a fresh transfer
                // object. Any other type updates the caller's existing Field in place, which
                // throws if that Field is null.
                if (((Valraria.Data.UdfDefinition)def).Field == null)
                {
                    ((UdfDefinition)pUdfDefinition).Field = null;
                }
                else if (((Valraria.Data.UdfDefinition)def).Field.GetType() == typeof(Valraria.Data.MxInteger))
                {
                    ((UdfDefinition)pUdfDefinition).Field = new MxInteger();
                    ((MxInteger)((UdfDefinition)pUdfDefinition).Field).Value = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)def).Field).Value;
                    ((MxInteger)((UdfDefinition)pUdfDefinition).Field).MaximumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)def).Field).MaximumValue;
                    ((MxInteger)((UdfDefinition)pUdfDefinition).Field).MinimumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)def).Field).MinimumValue;
                    ((MxInteger)((UdfDefinition)pUdfDefinition).Field).Key = ((Valraria.Data.UdfDefinition)def).Field.Key;
                    ((MxInteger)((UdfDefinition)pUdfDefinition).Field).OptionListDefined = ((Valraria.Data.UdfDefinition)def).Field.OptionListDefined;
                    ((MxInteger)((UdfDefinition)pUdfDefinition).Field).OptionListExclusive = ((Valraria.Data.UdfDefinition)def).Field.OptionListExclusive;
                    ((MxInteger)((UdfDefinition)pUdfDefinition).Field).Mandatory = ((Valraria.Data.UdfDefinition)def).Field.Mandatory;
                    ((MxInteger)((UdfDefinition)pUdfDefinition).Field).OptionListId = ((Valraria.Data.UdfDefinition)def).Field.OptionListId;
                    ((MxInteger)((UdfDefinition)pUdfDefinition).Field).ResourceId = ((Valraria.Data.UdfDefinition)def).Field.ResourceId;
                    ((MxInteger)((UdfDefinition)pUdfDefinition).Field).Modifiable = ((Valraria.Data.UdfDefinition)def).Field.Modifiable;
                    ((MxInteger)((UdfDefinition)pUdfDefinition).Field).FieldLabel = ((Valraria.Data.UdfDefinition)def).Field.FieldLabel;
                    ((MxInteger)((UdfDefinition)pUdfDefinition).Field).FieldName = ((Valraria.Data.UdfDefinition)def).Field.FieldName;
                    ((MxInteger)((UdfDefinition)pUdfDefinition).Field).Tag = ((Valraria.Data.UdfDefinition)def).Field.Tag;

                }
                else if (((Valraria.Data.UdfDefinition)def).Field.GetType() == typeof(Valraria.Data.MxString))
                {
                    ((UdfDefinition)pUdfDefinition).Field = new MxString();
                    ((MxString)((UdfDefinition)pUdfDefinition).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)def).Field).MustBeUserOrGroupKey;
                    ((MxString)((UdfDefinition)pUdfDefinition).Field).MustBeUserKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)def).Field).MustBeUserKey;
                    ((MxString)((UdfDefinition)pUdfDefinition).Field).MaximumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)def).Field).MaximumCharacters;
                    ((MxString)((UdfDefinition)pUdfDefinition).Field).MinimumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)def).Field).MinimumCharacters;
                    ((MxString)((UdfDefinition)pUdfDefinition).Field).Value = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)def).Field).Value;
                    ((MxString)((UdfDefinition)pUdfDefinition).Field).Key = ((Valraria.Data.UdfDefinition)def).Field.Key;
                    ((MxString)((UdfDefinition)pUdfDefinition).Field).OptionListDefined = ((Valraria.Data.UdfDefinition)def).Field.OptionListDefined;
                    ((MxString)((UdfDefinition)pUdfDefinition).Field).OptionListExclusive = ((Valraria.Data.UdfDefinition)def).Field.OptionListExclusive;
                    ((MxString)((UdfDefinition)pUdfDefinition).Field).Mandatory = ((Valraria.Data.UdfDefinition)def).Field.Mandatory;
                    ((MxString)((UdfDefinition)pUdfDefinition).Field).OptionListId = ((Valraria.Data.UdfDefinition)def).Field.OptionListId;
                    ((MxString)((UdfDefinition)pUdfDefinition).Field).ResourceId = ((Valraria.Data.UdfDefinition)def).Field.ResourceId;
                    ((MxString)((UdfDefinition)pUdfDefinition).Field).Modifiable = ((Valraria.Data.UdfDefinition)def).Field.Modifiable;
                    ((MxString)((UdfDefinition)pUdfDefinition).Field).FieldLabel = ((Valraria.Data.UdfDefinition)def).Field.FieldLabel;
                    ((MxString)((UdfDefinition)pUdfDefinition).Field).FieldName = ((Valraria.Data.UdfDefinition)def).Field.FieldName;
                    ((MxString)((UdfDefinition)pUdfDefinition).Field).Tag = ((Valraria.Data.UdfDefinition)def).Field.Tag;

                }
                else if (((Valraria.Data.UdfDefinition)def).Field.GetType() == typeof(Valraria.Data.MxBoolean))
                {
                    ((UdfDefinition)pUdfDefinition).Field = new MxBoolean();
                    ((MxBoolean)((UdfDefinition)pUdfDefinition).Field).Value = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)def).Field).Value;
                    ((MxBoolean)((UdfDefinition)pUdfDefinition).Field).Key = ((Valraria.Data.UdfDefinition)def).Field.Key;
                    ((MxBoolean)((UdfDefinition)pUdfDefinition).Field).OptionListDefined = ((Valraria.Data.UdfDefinition)def).Field.OptionListDefined;
                    ((MxBoolean)((UdfDefinition)pUdfDefinition).Field).OptionListExclusive = ((Valraria.Data.UdfDefinition)def).Field.OptionListExclusive;
                    ((MxBoolean)((UdfDefinition)pUdfDefinition).Field).Mandatory = ((Valraria.Data.UdfDefinition)def).Field.Mandatory;
                    ((MxBoolean)((UdfDefinition)pUdfDefinition).Field).OptionListId = ((Valraria.Data.UdfDefinition)def).Field.OptionListId;
                    ((MxBoolean)((UdfDefinition)pUdfDefinition).Field).ResourceId = ((Valraria.Data.UdfDefinition)def).Field.ResourceId;
                    ((MxBoolean)((UdfDefinition)pUdfDefinition).Field).Modifiable = ((Valraria.Data.UdfDefinition)def).Field.Modifiable;
                    ((MxBoolean)((UdfDefinition)pUdfDefinition).Field).FieldLabel = ((Valraria.Data.UdfDefinition)def).Field.FieldLabel;
                    ((MxBoolean)((UdfDefinition)pUdfDefinition).Field).FieldName = ((Valraria.Data.UdfDefinition)def).Field.FieldName;
                    ((MxBoolean)((UdfDefinition)pUdfDefinition).Field).Tag = ((Valraria.Data.UdfDefinition)def).Field.Tag;

                }
                else if (((Valraria.Data.UdfDefinition)def).Field.GetType() == typeof(Valraria.Data.MxDouble))
                {
                    ((UdfDefinition)pUdfDefinition).Field = new MxDouble();
                    ((MxDouble)((UdfDefinition)pUdfDefinition).Field).DecimalPlaces = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)def).Field).DecimalPlaces;
                    ((MxDouble)((UdfDefinition)pUdfDefinition).Field).MaximumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)def).Field).MaximumValue;
                    ((MxDouble)((UdfDefinition)pUdfDefinition).Field).MinimumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)def).Field).MinimumValue;
                    ((MxDouble)((UdfDefinition)pUdfDefinition).Field).Value = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)def).Field).Value;
                    ((MxDouble)((UdfDefinition)pUdfDefinition).Field).Key = ((Valraria.Data.UdfDefinition)def).Field.Key;
                    ((MxDouble)((UdfDefinition)pUdfDefinition).Field).OptionListDefined = ((Valraria.Data.UdfDefinition)def).Field.OptionListDefined;
                    ((MxDouble)((UdfDefinition)pUdfDefinition).Field).OptionListExclusive = ((Valraria.Data.UdfDefinition)def).Field.OptionListExclusive;
                    ((MxDouble)((UdfDefinition)pUdfDefinition).Field).Mandatory = ((Valraria.Data.UdfDefinition)def).Field.Mandatory;
                    ((MxDouble)((UdfDefinition)pUdfDefinition).Field).OptionListId = ((Valraria.Data.UdfDefinition)def).Field.OptionListId;
                    ((MxDouble)((UdfDefinition)pUdfDefinition).Field).ResourceId = ((Valraria.Data.UdfDefinition)def).Field.ResourceId;
                    ((MxDouble)((UdfDefinition)pUdfDefinition).Field).Modifiable = ((Valraria.Data.UdfDefinition)def).Field.Modifiable;
                    ((MxDouble)((UdfDefinition)pUdfDefinition).Field).FieldLabel = ((Valraria.Data.UdfDefinition)def).Field.FieldLabel;
                    ((MxDouble)((UdfDefinition)pUdfDefinition).Field).FieldName = ((Valraria.Data.UdfDefinition)def).Field.FieldName;
                    ((MxDouble)((UdfDefinition)pUdfDefinition).Field).Tag = ((Valraria.Data.UdfDefinition)def).Field.Tag;

                }
                else if (((Valraria.Data.UdfDefinition)def).Field.GetType() == typeof(Valraria.Data.MxDateTime))
                {
                    ((UdfDefinition)pUdfDefinition).Field = new MxDateTime();
                    ((MxDateTime)((UdfDefinition)pUdfDefinition).Field).NullPossible = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)def).Field).NullPossible;
                    ((MxDateTime)((UdfDefinition)pUdfDefinition).Field).TimeValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)def).Field).TimeValue;
                    ((MxDateTime)((UdfDefinition)pUdfDefinition).Field).DateValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)def).Field).DateValue;
                    ((MxDateTime)((UdfDefinition)pUdfDefinition).Field).Value = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)def).Field).Value;
                    ((MxDateTime)((UdfDefinition)pUdfDefinition).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    ((MxDateTime)((UdfDefinition)pUdfDefinition).Field).Key = ((Valraria.Data.UdfDefinition)def).Field.Key;
                    ((MxDateTime)((UdfDefinition)pUdfDefinition).Field).OptionListDefined = ((Valraria.Data.UdfDefinition)def).Field.OptionListDefined;
                    ((MxDateTime)((UdfDefinition)pUdfDefinition).Field).OptionListExclusive = ((Valraria.Data.UdfDefinition)def).Field.OptionListExclusive;
                    ((MxDateTime)((UdfDefinition)pUdfDefinition).Field).Mandatory = ((Valraria.Data.UdfDefinition)def).Field.Mandatory;
                    ((MxDateTime)((UdfDefinition)pUdfDefinition).Field).OptionListId = ((Valraria.Data.UdfDefinition)def).Field.OptionListId;
                    ((MxDateTime)((UdfDefinition)pUdfDefinition).Field).ResourceId = ((Valraria.Data.UdfDefinition)def).Field.ResourceId;
                    ((MxDateTime)((UdfDefinition)pUdfDefinition).Field).Modifiable = ((Valraria.Data.UdfDefinition)def).Field.Modifiable;
                    ((MxDateTime)((UdfDefinition)pUdfDefinition).Field).FieldLabel = ((Valraria.Data.UdfDefinition)def).Field.FieldLabel;
                    ((MxDateTime)((UdfDefinition)pUdfDefinition).Field).FieldName = ((Valraria.Data.UdfDefinition)def).Field.FieldName;
                    ((MxDateTime)((UdfDefinition)pUdfDefinition).Field).Tag = ((Valraria.Data.UdfDefinition)def).Field.Tag;

                }
                else if (((Valraria.Data.UdfDefinition)def).Field.GetType() == typeof(Valraria.Data.MxLong))
                {
                    ((UdfDefinition)pUdfDefinition).Field = new MxLong();
                    ((MxLong)((UdfDefinition)pUdfDefinition).Field).MaximumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)def).Field).MaximumValue;
                    ((MxLong)((UdfDefinition)pUdfDefinition).Field).MinimumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)def).Field).MinimumValue;
                    ((MxLong)((UdfDefinition)pUdfDefinition).Field).Value = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)def).Field).Value;
                    ((MxLong)((UdfDefinition)pUdfDefinition).Field).Key = ((Valraria.Data.UdfDefinition)def).Field.Key;
                    ((MxLong)((UdfDefinition)pUdfDefinition).Field).OptionListDefined = ((Valraria.Data.UdfDefinition)def).Field.OptionListDefined;
                    ((MxLong)((UdfDefinition)pUdfDefinition).Field).OptionListExclusive = ((Valraria.Data.UdfDefinition)def).Field.OptionListExclusive;
                    ((MxLong)((UdfDefinition)pUdfDefinition).Field).Mandatory = ((Valraria.Data.UdfDefinition)def).Field.Mandatory;
                    ((MxLong)((UdfDefinition)pUdfDefinition).Field).OptionListId = ((Valraria.Data.UdfDefinition)def).Field.OptionListId;
                    ((MxLong)((UdfDefinition)pUdfDefinition).Field).ResourceId = ((Valraria.Data.UdfDefinition)def).Field.ResourceId;
                    ((MxLong)((UdfDefinition)pUdfDefinition).Field).Modifiable = ((Valraria.Data.UdfDefinition)def).Field.Modifiable;
                    ((MxLong)((UdfDefinition)pUdfDefinition).Field).FieldLabel = ((Valraria.Data.UdfDefinition)def).Field.FieldLabel;
                    ((MxLong)((UdfDefinition)pUdfDefinition).Field).FieldName = ((Valraria.Data.UdfDefinition)def).Field.FieldName;
                    ((MxLong)((UdfDefinition)pUdfDefinition).Field).Tag = ((Valraria.Data.UdfDefinition)def).Field.Tag;

                }
                else if (((Valraria.Data.UdfDefinition)def).Field.GetType() == typeof(Valraria.Data.MxTable))
                {
                    ((UdfDefinition)pUdfDefinition).Field = new MxTable();
                    ((MxTable)((UdfDefinition)pUdfDefinition).Field).Items = new Option[((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)def).Field).Items.Count];
                    // Same per-option copy as the key-field table branch.
                    for (int i = 0; i < ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)def).Field).Items.Count; i++)
                    {
                        ((MxTable)((UdfDefinition)pUdfDefinition).Field).Items[i] = new Option();
                        ((MxTable)((UdfDefinition)pUdfDefinition).Field).Items[i].Inactive = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)def).Field).Items[i].Inactive;
                        ((MxTable)((UdfDefinition)pUdfDefinition).Field).Items[i].AlternateSortValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)def).Field).Items[i].AlternateSortValue;
                        ((MxTable)((UdfDefinition)pUdfDefinition).Field).Items[i].FieldValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)def).Field).Items[i].FieldValue;
                        ((MxTable)((UdfDefinition)pUdfDefinition).Field).Items[i].DisplayValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)def).Field).Items[i].DisplayValue;
                        ((MxTable)((UdfDefinition)pUdfDefinition).Field).Items[i].InternalOptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)def).Field).Items[i].InternalOptionListId;
                        ((MxTable)((UdfDefinition)pUdfDefinition).Field).Items[i].OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)def).Field).Items[i].OptionListId;
                        ((MxTable)((UdfDefinition)pUdfDefinition).Field).Items[i].Key = (((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)def).Field).Items[i] as Valraria.Data.MxObject).Key;
                    }

                    ((MxTable)((UdfDefinition)pUdfDefinition).Field).Key = ((Valraria.Data.UdfDefinition)def).Field.Key;
                    ((MxTable)((UdfDefinition)pUdfDefinition).Field).OptionListDefined = ((Valraria.Data.UdfDefinition)def).Field.OptionListDefined;
                    ((MxTable)((UdfDefinition)pUdfDefinition).Field).OptionListExclusive = ((Valraria.Data.UdfDefinition)def).Field.OptionListExclusive;
                    ((MxTable)((UdfDefinition)pUdfDefinition).Field).Mandatory = ((Valraria.Data.UdfDefinition)def).Field.Mandatory;
                    ((MxTable)((UdfDefinition)pUdfDefinition).Field).OptionListId = ((Valraria.Data.UdfDefinition)def).Field.OptionListId;
                    ((MxTable)((UdfDefinition)pUdfDefinition).Field).ResourceId = ((Valraria.Data.UdfDefinition)def).Field.ResourceId;
                    ((MxTable)((UdfDefinition)pUdfDefinition).Field).Modifiable = ((Valraria.Data.UdfDefinition)def).Field.Modifiable;
                    ((MxTable)((UdfDefinition)pUdfDefinition).Field).FieldLabel = ((Valraria.Data.UdfDefinition)def).Field.FieldLabel;
                    ((MxTable)((UdfDefinition)pUdfDefinition).Field).FieldName = ((Valraria.Data.UdfDefinition)def).Field.FieldName;
                    ((MxTable)((UdfDefinition)pUdfDefinition).Field).Tag = ((Valraria.Data.UdfDefinition)def).Field.Tag;

                }
                else
                {
                    ((UdfDefinition)pUdfDefinition).Field.Key = ((Valraria.Data.UdfDefinition)def).Field.Key;
                    ((UdfDefinition)pUdfDefinition).Field.OptionListDefined = ((Valraria.Data.UdfDefinition)def).Field.OptionListDefined;
                    ((UdfDefinition)pUdfDefinition).Field.OptionListExclusive = ((Valraria.Data.UdfDefinition)def).Field.OptionListExclusive;
                    ((UdfDefinition)pUdfDefinition).Field.Mandatory = ((Valraria.Data.UdfDefinition)def).Field.Mandatory;
                    ((UdfDefinition)pUdfDefinition).Field.OptionListId = ((Valraria.Data.UdfDefinition)def).Field.OptionListId;
                    ((UdfDefinition)pUdfDefinition).Field.ResourceId = ((Valraria.Data.UdfDefinition)def).Field.ResourceId;
                    ((UdfDefinition)pUdfDefinition).Field.Modifiable = ((Valraria.Data.UdfDefinition)def).Field.Modifiable;
                    ((UdfDefinition)pUdfDefinition).Field.FieldLabel = ((Valraria.Data.UdfDefinition)def).Field.FieldLabel;
                    ((UdfDefinition)pUdfDefinition).Field.FieldName = ((Valraria.Data.UdfDefinition)def).Field.FieldName;
                    ((UdfDefinition)pUdfDefinition).Field.Tag = ((Valraria.Data.UdfDefinition)def).Field.Tag;
                }
            }
            // The transfer type of ReturnValue follows the exact library type of the value read.
            // mxField must be non-null, because GetType on null throws NullReferenceException and
            // that is not an MxException.
            if (mxField.GetType() == typeof(Valraria.Data.MxInteger))
            {
                // Integer fields also carry their range limits back, next to the base field
                // properties.
                ReturnValue = new MxInteger();
                ((MxInteger)ReturnValue).Value = ((Valraria.Data.MxInteger)mxField).Value;
                ((MxInteger)ReturnValue).MaximumValue = ((Valraria.Data.MxInteger)mxField).MaximumValue;
                ((MxInteger)ReturnValue).MinimumValue = ((Valraria.Data.MxInteger)mxField).MinimumValue;
                ((MxInteger)ReturnValue).Key = ((Valraria.Data.MxField)mxField).Key;
                ((MxInteger)ReturnValue).OptionListDefined = ((Valraria.Data.MxField)mxField).OptionListDefined;
                ((MxInteger)ReturnValue).OptionListExclusive = ((Valraria.Data.MxField)mxField).OptionListExclusive;
                ((MxInteger)ReturnValue).Mandatory = ((Valraria.Data.MxField)mxField).Mandatory;
                ((MxInteger)ReturnValue).OptionListId = ((Valraria.Data.MxField)mxField).OptionListId;
                ((MxInteger)ReturnValue).ResourceId = ((Valraria.Data.MxField)mxField).ResourceId;
                ((MxInteger)ReturnValue).Modifiable = ((Valraria.Data.MxField)mxField).Modifiable;
                ((MxInteger)ReturnValue).FieldLabel = ((Valraria.Data.MxField)mxField).FieldLabel;
                ((MxInteger)ReturnValue).FieldName = ((Valraria.Data.MxField)mxField).FieldName;
                ((MxInteger)ReturnValue).Tag = ((Valraria.Data.MxField)mxField).Tag;

            }
            else if (mxField.GetType() == typeof(Valraria.Data.MxString))
            {
                // String fields also carry back their character limits and user or group key
                // constraints.
                ReturnValue = new MxString();
                ((MxString)ReturnValue).MustBeUserOrGroupKey = ((Valraria.Data.MxString)mxField).MustBeUserOrGroupKey;
                ((MxString)ReturnValue).MustBeUserKey = ((Valraria.Data.MxString)mxField).MustBeUserKey;
                ((MxString)ReturnValue).MaximumCharacters = ((Valraria.Data.MxString)mxField).MaximumCharacters;
                ((MxString)ReturnValue).MinimumCharacters = ((Valraria.Data.MxString)mxField).MinimumCharacters;
                ((MxString)ReturnValue).Value = ((Valraria.Data.MxString)mxField).Value;
                ((MxString)ReturnValue).Key = ((Valraria.Data.MxField)mxField).Key;
                ((MxString)ReturnValue).OptionListDefined = ((Valraria.Data.MxField)mxField).OptionListDefined;
                ((MxString)ReturnValue).OptionListExclusive = ((Valraria.Data.MxField)mxField).OptionListExclusive;
                ((MxString)ReturnValue).Mandatory = ((Valraria.Data.MxField)mxField).Mandatory;
                ((MxString)ReturnValue).OptionListId = ((Valraria.Data.MxField)mxField).OptionListId;
                ((MxString)ReturnValue).ResourceId = ((Valraria.Data.MxField)mxField).ResourceId;
                ((MxString)ReturnValue).Modifiable = ((Valraria.Data.MxField)mxField).Modifiable;
                ((MxString)ReturnValue).FieldLabel = ((Valraria.Data.MxField)mxField).FieldLabel;
                ((MxString)ReturnValue).FieldName = ((Valraria.Data.MxField)mxField).FieldName;
                ((MxString)ReturnValue).Tag = ((Valraria.Data.MxField)mxField).Tag;

            }
            else if (mxField.GetType() == typeof(Valraria.Data.MxBoolean))
            {
                // Boolean fields carry only the value on top of the base properties.
                ReturnValue = new MxBoolean();
                ((MxBoolean)ReturnValue).Value = ((Valraria.Data.MxBoolean)mxField).Value;
                ((MxBoolean)ReturnValue).Key = ((Valraria.Data.MxField)mxField).Key;
                ((MxBoolean)ReturnValue).OptionListDefined = ((Valraria.Data.MxField)mxField).OptionListDefined;
                ((MxBoolean)ReturnValue).OptionListExclusive = ((Valraria.Data.MxField)mxField).OptionListExclusive;
                ((MxBoolean)ReturnValue).Mandatory = ((Valraria.Data.MxField)mxField).Mandatory;
                ((MxBoolean)ReturnValue).OptionListId = ((Valraria.Data.MxField)mxField).OptionListId;
                ((MxBoolean)ReturnValue).ResourceId = ((Valraria.Data.MxField)mxField).ResourceId;
                ((MxBoolean)ReturnValue).Modifiable = ((Valraria.Data.MxField)mxField).Modifiable;
                ((MxBoolean)ReturnValue).FieldLabel = ((Valraria.Data.MxField)mxField).FieldLabel;
                ((MxBoolean)ReturnValue).FieldName = ((Valraria.Data.MxField)mxField).FieldName;
                ((MxBoolean)ReturnValue).Tag = ((Valraria.Data.MxField)mxField).Tag;

            }
            else if (mxField.GetType() == typeof(Valraria.Data.MxDouble))
            {
                // Double fields also carry back their decimal places and value range.
                ReturnValue = new MxDouble();
                ((MxDouble)ReturnValue).DecimalPlaces = ((Valraria.Data.MxDouble)mxField).DecimalPlaces;
                ((MxDouble)ReturnValue).MaximumValue = ((Valraria.Data.MxDouble)mxField).MaximumValue;
                ((MxDouble)ReturnValue).MinimumValue = ((Valraria.Data.MxDouble)mxField).MinimumValue;
                ((MxDouble)ReturnValue).Value = ((Valraria.Data.MxDouble)mxField).Value;
                ((MxDouble)ReturnValue).Key = ((Valraria.Data.MxField)mxField).Key;
                ((MxDouble)ReturnValue).OptionListDefined = ((Valraria.Data.MxField)mxField).OptionListDefined;
                ((MxDouble)ReturnValue).OptionListExclusive = ((Valraria.Data.MxField)mxField).OptionListExclusive;
                ((MxDouble)ReturnValue).Mandatory = ((Valraria.Data.MxField)mxField).Mandatory;
                ((MxDouble)ReturnValue).OptionListId = ((Valraria.Data.MxField)mxField).OptionListId;
                ((MxDouble)ReturnValue).ResourceId = ((Valraria.Data.MxField)mxField).ResourceId;
                ((MxDouble)ReturnValue).Modifiable = ((Valraria.Data.MxField)mxField).Modifiable;
                ((MxDouble)ReturnValue).FieldLabel = ((Valraria.Data.MxField)mxField).FieldLabel;
                ((MxDouble)ReturnValue).FieldName = ((Valraria.Data.MxField)mxField).FieldName;
                ((MxDouble)ReturnValue).Tag = ((Valraria.Data.MxField)mxField).Tag;

            }
            else if (mxField.GetType() == typeof(Valraria.Data.MxDateTime))
            {
                // MxDateTimePattern is read from the library's static member, not from mxField, so
                // every returned date field reports the same pattern.
                ReturnValue = new MxDateTime();
                ((MxDateTime)ReturnValue).NullPossible = ((Valraria.Data.MxDateTime)mxField).NullPossible;
                ((MxDateTime)ReturnValue).TimeValue = ((Valraria.Data.MxDateTime)mxField).TimeValue;
                ((MxDateTime)ReturnValue).DateValue = ((Valraria.Data.MxDateTime)mxField).DateValue;
                ((MxDateTime)ReturnValue).Value = ((Valraria.Data.MxDateTime)mxField).Value;
                ((MxDateTime)ReturnValue).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ((MxDateTime)ReturnValue).Key = ((Valraria.Data.MxField)mxField).Key;
                ((MxDateTime)ReturnValue).OptionListDefined = ((Valraria.Data.MxField)mxField).OptionListDefined;
                ((MxDateTime)ReturnValue).OptionListExclusive = ((Valraria.Data.MxField)mxField).OptionListExclusive;
                ((MxDateTime)ReturnValue).Mandatory = ((Valraria.Data.MxField)mxField).Mandatory;
                ((MxDateTime)ReturnValue).OptionListId = ((Valraria.Data.MxField)mxField).OptionListId;
                ((MxDateTime)ReturnValue).ResourceId = ((Valraria.Data.MxField)mxField).ResourceId;
                ((MxDateTime)ReturnValue).Modifiable = ((Valraria.Data.MxField)mxField).Modifiable;
                ((MxDateTime)ReturnValue).FieldLabel = ((Valraria.Data.MxField)mxField).FieldLabel;
                ((MxDateTime)ReturnValue).FieldName = ((Valraria.Data.MxField)mxField).FieldName;
                ((MxDateTime)ReturnValue).Tag = ((Valraria.Data.MxField)mxField).Tag;

            }
            else if (mxField.GetType() == typeof(Valraria.Data.MxLong))
            {
                // Long fields also carry back their value range.
                ReturnValue = new MxLong();
                ((MxLong)ReturnValue).MaximumValue = ((Valraria.Data.MxLong)mxField).MaximumValue;
                ((MxLong)ReturnValue).MinimumValue = ((Valraria.Data.MxLong)mxField).MinimumValue;
                ((MxLong)ReturnValue).Value = ((Valraria.Data.MxLong)mxField).Value;
                ((MxLong)ReturnValue).Key = ((Valraria.Data.MxField)mxField).Key;
                ((MxLong)ReturnValue).OptionListDefined = ((Valraria.Data.MxField)mxField).OptionListDefined;
                ((MxLong)ReturnValue).OptionListExclusive = ((Valraria.Data.MxField)mxField).OptionListExclusive;
                ((MxLong)ReturnValue).Mandatory = ((Valraria.Data.MxField)mxField).Mandatory;
                ((MxLong)ReturnValue).OptionListId = ((Valraria.Data.MxField)mxField).OptionListId;
                ((MxLong)ReturnValue).ResourceId = ((Valraria.Data.MxField)mxField).ResourceId;
                ((MxLong)ReturnValue).Modifiable = ((Valraria.Data.MxField)mxField).Modifiable;
                ((MxLong)ReturnValue).FieldLabel = ((Valraria.Data.MxField)mxField).FieldLabel;
                ((MxLong)ReturnValue).FieldName = ((Valraria.Data.MxField)mxField).FieldName;
                ((MxLong)ReturnValue).Tag = ((Valraria.Data.MxField)mxField).Tag;

            }
            else if (mxField.GetType() == typeof(Valraria.Data.MxTable))
            {
                // The table options are copied into a new array of the same length, with each Key
                // read through MxObject.
                ReturnValue = new MxTable();
                ((MxTable)ReturnValue).Items = new Option[((Valraria.Data.MxTable)mxField).Items.Count];
                for (int i = 0; i < ((Valraria.Data.MxTable)mxField).Items.Count; i++)
                {
                    ((MxTable)ReturnValue).Items[i] = new Option();
                    ((MxTable)ReturnValue).Items[i].Inactive = ((Valraria.Data.MxTable)mxField).Items[i].Inactive;
                    ((MxTable)ReturnValue).Items[i].AlternateSortValue = ((Valraria.Data.MxTable)mxField).Items[i].AlternateSortValue;
                    ((MxTable)ReturnValue).Items[i].FieldValue = ((Valraria.Data.MxTable)mxField).Items[i].FieldValue;
                    ((MxTable)ReturnValue).Items[i].DisplayValue = ((Valraria.Data.MxTable)mxField).Items[i].DisplayValue;
                    ((MxTable)ReturnValue).Items[i].InternalOptionListId = ((Valraria.Data.MxTable)mxField).Items[i].InternalOptionListId;
                    ((MxTable)ReturnValue).Items[i].OptionListId = ((Valraria.Data.MxTable)mxField).Items[i].OptionListId;
                    ((MxTable)ReturnValue).Items[i].Key = (((Valraria.Data.MxTable)mxField).Items[i] as Valraria.Data.MxObject).Key;
                }

                ((MxTable)ReturnValue).Key = ((Valraria.Data.MxField)mxField).Key;
                ((MxTable)ReturnValue).OptionListDefined = ((Valraria.Data.MxField)mxField).OptionListDefined;
                ((MxTable)ReturnValue).OptionListExclusive = ((Valraria.Data.MxField)mxField).OptionListExclusive;
                ((MxTable)ReturnValue).Mandatory = ((Valraria.Data.MxField)mxField).Mandatory;
                ((MxTable)ReturnValue).OptionListId = ((Valraria.Data.MxField)mxField).OptionListId;
                ((MxTable)ReturnValue).ResourceId = ((Valraria.Data.MxField)mxField).ResourceId;
                ((MxTable)ReturnValue).Modifiable = ((Valraria.Data.MxField)mxField).Modifiable;
                ((MxTable)ReturnValue).FieldLabel = ((Valraria.Data.MxField)mxField).FieldLabel;
                ((MxTable)ReturnValue).FieldName = ((Valraria.Data.MxField)mxField).FieldName;
                ((MxTable)ReturnValue).Tag = ((Valraria.Data.MxField)mxField).Tag;

            }
            else
            {
                // For any other library type the caller gets a plain transfer MxField holding only
                // the shared properties. Its value is not returned.
                ReturnValue = new MxField();
                ReturnValue.Key = mxField.Key;
                ReturnValue.OptionListDefined = mxField.OptionListDefined;
                ReturnValue.OptionListExclusive = mxField.OptionListExclusive;
                ReturnValue.Mandatory = mxField.Mandatory;
                ReturnValue.OptionListId = mxField.OptionListId;
                ReturnValue.ResourceId = mxField.ResourceId;
                ReturnValue.Modifiable = mxField.Modifiable;
                ReturnValue.FieldLabel = mxField.FieldLabel;
                ReturnValue.FieldName = mxField.FieldName;
                ReturnValue.Tag = mxField.Tag;
            }
        }
        catch (Valraria.Data.MxException e)
        {
            // Only MxException is turned into an error result. Any other exception leaves the
            // method and reaches the web service framework as a fault.
            returnCode = false;
            errMsg = new ErrorMessage();
            // The library's detail and message are passed through unchanged, with Detail set first
            // and Message after it.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // On the success path errMsg stays null, because it was set to null at the start.
        return returnCode;
    }

}
