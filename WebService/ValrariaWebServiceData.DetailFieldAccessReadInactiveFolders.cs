using System;
using System.Web;
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;


/// <summary>
/// A Valraria WebService
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Exposed over SOAP, so the result crosses the wire as the service's own UdfDefinition,
    /// KeyFieldDefinition, Option and Mx* classes, never as the Valraria.Data objects. On success
    /// it returns true and errMsg is null. On an MxException it returns false and errMsg carries
    /// the detail and message. Other exception types are not caught here and leave the method.
    /// </summary>
    [WebMethod]
	public bool DetailFieldAccessReadInactiveFolders(string sLoginString, ref UdfDefinition[] ReturnValue, out ErrorMessage errMsg)
	{
        // The result starts as true and only the MxException handler sets it to false.
        bool bSuccess = true;
        // The out parameter must be assigned on every path, so it is cleared first. Callers can
        // rely on errMsg being null whenever the method returns true.
        errMsg = null;
        // The caller's ReturnValue is left untouched if the failure happens before the result
        // array is allocated. If the failure happens during the copy, ReturnValue already points
        // at the new, partly filled array.
        try
        {
            // The address book is obtained from this web service class, and each call builds a new
            // field access object from it.
            AddressBookMaster ValrariaAddressBook = GetAddressBookMaster();
            // The access object is bound to the caller's login string, so what it returns depends
            // on that login.
            DetailFieldAccess MxDetailFieldAccess = ValrariaAddressBook.CreateDetailFieldAccess(sLoginString);
            // Labels are switched off before reading, which must happen before
            // ReadInactiveFolders. The FieldLabel values copied below are whatever the library
            // leaves in place under this setting.
            MxDetailFieldAccess.PopulateFieldLabels = false;
            // This is the only read from the CRM. Everything after it is a field-by-field copy
            // into serializable objects.
            UdfDefinitionList inactiveFolders = MxDetailFieldAccess.ReadInactiveFolders();
            // The output array has exactly one slot per returned definition. An empty list gives a
            // zero-length array rather than null.
            ReturnValue = new UdfDefinition[inactiveFolders.Count];
            // Index i is shared between source and output, so the output keeps the source order
            // and length, including any null entries.
            for (int i = 0; i < inactiveFolders.Count; i++) 
            {
                // A null source entry stays null in the same slot, so positions still line up with
                // the source list.
                if (inactiveFolders[i] == null) ReturnValue[i] = null;
                else if (inactiveFolders[i].GetType() == typeof(Valraria.Data.KeyFieldDefinition)) 
                {
                    // This branch matches the exact runtime type, not "is". A subclass of
                    // Valraria.Data.KeyFieldDefinition would not match and would fall to the
                    // general branch, losing KeyFieldSortValue. This test must stay ahead of the
                    // general branch, because that branch copies only the shared UdfDefinition
                    // members.
                    ReturnValue[i] = new KeyFieldDefinition();
                    ((ReturnValue[i] as KeyFieldDefinition)).KeyFieldSortValue = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).KeyFieldSortValue;
                    ((ReturnValue[i] as KeyFieldDefinition)).CodeId = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).CodeId;
                    ((ReturnValue[i] as KeyFieldDefinition)).AnnuallyRecurringNoYear = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).AnnuallyRecurringNoYear;
                    ((ReturnValue[i] as KeyFieldDefinition)).AnnuallyRecurringWithYear = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).AnnuallyRecurringWithYear;
                    ((ReturnValue[i] as KeyFieldDefinition)).MaximumCharacters = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).MaximumCharacters;
                    ((ReturnValue[i] as KeyFieldDefinition)).Encrypted = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Encrypted;
                    ((ReturnValue[i] as KeyFieldDefinition)).AlternateSortValue = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).AlternateSortValue;
                    ((ReturnValue[i] as KeyFieldDefinition)).UserClass = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).UserClass;
                    ((ReturnValue[i] as KeyFieldDefinition)).UserInt = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).UserInt;
                    ((ReturnValue[i] as KeyFieldDefinition)).Items = new Option[(inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Items.Count];
                    // Each option becomes a new Option with the same members, so the returned
                    // array holds no reference to library objects. The count is read on every pass
                    // and must match the array length set just above.
                    for (int j = 0; j < (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Items.Count; j++) 
                    {
                        ((ReturnValue[i] as KeyFieldDefinition)).Items[j] = new Option();
                        ((ReturnValue[i] as KeyFieldDefinition)).Items[j].Inactive = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Items[j].Inactive;
                        ((ReturnValue[i] as KeyFieldDefinition)).Items[j].AlternateSortValue = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Items[j].AlternateSortValue;
                        ((ReturnValue[i] as KeyFieldDefinition)).Items[j].FieldValue = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Items[j].FieldValue;
                        ((ReturnValue[i] as KeyFieldDefinition)).Items[j].DisplayValue = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Items[j].DisplayValue;
                        ((ReturnValue[i] as KeyFieldDefinition)).Items[j].InternalOptionListId = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Items[j].InternalOptionListId;
                        ((ReturnValue[i] as KeyFieldDefinition)).Items[j].OptionListId = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Items[j].OptionListId;
                        ((ReturnValue[i] as KeyFieldDefinition)).Items[j].Key = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Items[j].Key;
                    }
                    ((ReturnValue[i] as KeyFieldDefinition)).TypeId = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).TypeId;
                    ((ReturnValue[i] as KeyFieldDefinition)).DataType = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).DataType;
                    ((ReturnValue[i] as KeyFieldDefinition)).Owner = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Owner;
                    ((ReturnValue[i] as KeyFieldDefinition)).Key = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Key;
                    ((ReturnValue[i] as KeyFieldDefinition)).Folder = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Folder;
                    ((ReturnValue[i] as KeyFieldDefinition)).SingleSelect = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).SingleSelect;
                    ((ReturnValue[i] as KeyFieldDefinition)).Inactive = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Inactive;
                    ((ReturnValue[i] as KeyFieldDefinition)).InInactiveFolder = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).InInactiveFolder;
                    ((ReturnValue[i] as KeyFieldDefinition)).Mandatory = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Mandatory;
                    ((ReturnValue[i] as KeyFieldDefinition)).Modifiable = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Modifiable;
                    ((ReturnValue[i] as KeyFieldDefinition)).FieldName = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).FieldName;
                    ((ReturnValue[i] as KeyFieldDefinition)).Tag = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Tag;
                    // The typed Field is copied according to its exact runtime type. Each typed
                    // branch creates the matching service Mx* object and then copies the type's
                    // own settings plus the shared members (Key, option list flags and ids,
                    // Mandatory, ResourceId, Modifiable, FieldLabel, FieldName, Tag). A null Field
                    // stays null. Because GetType() is compared exactly, a type derived from one
                    // of the listed Mx* types does not match any typed branch.
                    if ((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field == null)
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = null;
                    }
                    else if ((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = new MxInteger();
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).Value = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).Value);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).MaximumValue = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).MaximumValue);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).MinimumValue = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).MinimumValue);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).Key = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).Key);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).OptionListDefined = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).OptionListDefined);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).OptionListExclusive = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).OptionListExclusive);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).Mandatory = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).Mandatory);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).OptionListId = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).OptionListId);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).ResourceId = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).ResourceId);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).Modifiable = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).Modifiable);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).FieldLabel = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).FieldLabel);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).FieldName = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).FieldName);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).Tag = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).Tag);

                    }
                    else if ((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxString))
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = new MxString();
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).MustBeUserOrGroupKey = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).MustBeUserOrGroupKey);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).MustBeUserKey = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).MustBeUserKey);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).MaximumCharacters = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).MaximumCharacters);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).MinimumCharacters = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).MinimumCharacters);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).Value = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).Value);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).Key = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).Key);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).OptionListDefined = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).OptionListDefined);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).OptionListExclusive = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).OptionListExclusive);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).Mandatory = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).Mandatory);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).OptionListId = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).OptionListId);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).ResourceId = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).ResourceId);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).Modifiable = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).Modifiable);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).FieldLabel = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).FieldLabel);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).FieldName = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).FieldName);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).Tag = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).Tag);

                    }
                    else if ((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = new MxBoolean();
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).Value = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).Value);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).Key = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).Key);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).OptionListDefined = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).OptionListDefined);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).OptionListExclusive = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).OptionListExclusive);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).Mandatory = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).Mandatory);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).OptionListId = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).OptionListId);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).ResourceId = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).ResourceId);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).Modifiable = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).Modifiable);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).FieldLabel = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).FieldLabel);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).FieldName = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).FieldName);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).Tag = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).Tag);

                    }
                    else if ((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = new MxDouble();
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).DecimalPlaces = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).DecimalPlaces);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).MaximumValue = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).MaximumValue);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).MinimumValue = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).MinimumValue);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).Value = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).Value);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).Key = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).Key);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).OptionListDefined = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).OptionListDefined);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).OptionListExclusive = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).OptionListExclusive);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).Mandatory = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).Mandatory);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).OptionListId = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).OptionListId);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).ResourceId = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).ResourceId);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).Modifiable = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).Modifiable);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).FieldLabel = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).FieldLabel);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).FieldName = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).FieldName);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).Tag = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).Tag);

                    }
                    else if ((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = new MxDateTime();
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).NullPossible = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).NullPossible);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).TimeValue = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).TimeValue);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).DateValue = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).DateValue);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).Value = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).Value);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).MxDateTimePattern = (Valraria.Data.MxDateTime.MxDateTimePattern);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).Key = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).Key);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).OptionListDefined = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).OptionListDefined);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).OptionListExclusive = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).OptionListExclusive);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).Mandatory = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).Mandatory);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).OptionListId = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).OptionListId);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).ResourceId = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).ResourceId);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).Modifiable = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).Modifiable);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).FieldLabel = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).FieldLabel);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).FieldName = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).FieldName);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).Tag = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).Tag);

                    }
                    else if ((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxLong))
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = new MxLong();
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).MaximumValue = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).MaximumValue);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).MinimumValue = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).MinimumValue);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).Value = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).Value);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).Key = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).Key);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).OptionListDefined = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).OptionListDefined);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).OptionListExclusive = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).OptionListExclusive);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).Mandatory = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).Mandatory);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).OptionListId = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).OptionListId);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).ResourceId = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).ResourceId);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).Modifiable = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).Modifiable);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).FieldLabel = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).FieldLabel);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).FieldName = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).FieldName);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).Tag = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).Tag);

                    }
                    else if ((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxTable))
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = new MxTable();
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items = new Option[((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items.Count];
                        // Table options are copied into fresh Option objects in the same order and
                        // count as the source table's Items.
                        for (int j = 0; j < ((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items.Count; j++) 
                        {
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j] = new Option();
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j].Inactive = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].Inactive);
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j].AlternateSortValue = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].AlternateSortValue);
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j].FieldValue = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].FieldValue);
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j].DisplayValue = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].DisplayValue);
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j].InternalOptionListId = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].InternalOptionListId);
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j].OptionListId = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].OptionListId);
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j].Key = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].Key);
                        }
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Key = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Key);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).OptionListDefined = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).OptionListDefined);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).OptionListExclusive = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).OptionListExclusive);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Mandatory = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Mandatory);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).OptionListId = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).OptionListId);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).ResourceId = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).ResourceId);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Modifiable = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Modifiable);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).FieldLabel = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).FieldLabel);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).FieldName = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).FieldName);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Tag = (((inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Tag);

                    }
                    else
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field.Key = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field.Key;
                        (ReturnValue[i] as KeyFieldDefinition).Field.OptionListDefined = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListDefined;
                        (ReturnValue[i] as KeyFieldDefinition).Field.OptionListExclusive = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListExclusive;
                        (ReturnValue[i] as KeyFieldDefinition).Field.Mandatory = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field.Mandatory;
                        (ReturnValue[i] as KeyFieldDefinition).Field.OptionListId = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListId;
                        (ReturnValue[i] as KeyFieldDefinition).Field.ResourceId = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field.ResourceId;
                        (ReturnValue[i] as KeyFieldDefinition).Field.Modifiable = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field.Modifiable;
                        (ReturnValue[i] as KeyFieldDefinition).Field.FieldLabel = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field.FieldLabel;
                        (ReturnValue[i] as KeyFieldDefinition).Field.FieldName = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field.FieldName;
                        (ReturnValue[i] as KeyFieldDefinition).Field.Tag = (inactiveFolders[i] as Valraria.Data.KeyFieldDefinition).Field.Tag;
                    }
                }
                else 
                {
                    // This is the general case for every non-null entry whose exact type is not
                    // KeyFieldDefinition. It produces a plain UdfDefinition, so members that exist
                    // only on subclasses are not carried over.
                    ReturnValue[i] = new UdfDefinition();
                    ReturnValue[i].CodeId = inactiveFolders[i].CodeId;
                    ReturnValue[i].AnnuallyRecurringNoYear = inactiveFolders[i].AnnuallyRecurringNoYear;
                    ReturnValue[i].AnnuallyRecurringWithYear = inactiveFolders[i].AnnuallyRecurringWithYear;
                    ReturnValue[i].MaximumCharacters = inactiveFolders[i].MaximumCharacters;
                    ReturnValue[i].Encrypted = inactiveFolders[i].Encrypted;
                    ReturnValue[i].AlternateSortValue = inactiveFolders[i].AlternateSortValue;
                    ReturnValue[i].UserClass = inactiveFolders[i].UserClass;
                    ReturnValue[i].UserInt = inactiveFolders[i].UserInt;
                    ReturnValue[i].Items = new Option[inactiveFolders[i].Items.Count];
                    // The option list is copied element by element in source order, the same way
                    // as in the key field branch, so both branches produce identical Option
                    // objects.
                    for (int j = 0; j < inactiveFolders[i].Items.Count; j++) 
                    {
                        ReturnValue[i].Items[j] = new Option();
                        ReturnValue[i].Items[j].Inactive = inactiveFolders[i].Items[j].Inactive;
                        ReturnValue[i].Items[j].AlternateSortValue = inactiveFolders[i].Items[j].AlternateSortValue;
                        ReturnValue[i].Items[j].FieldValue = inactiveFolders[i].Items[j].FieldValue;
                        ReturnValue[i].Items[j].DisplayValue = inactiveFolders[i].Items[j].DisplayValue;
                        ReturnValue[i].Items[j].InternalOptionListId = inactiveFolders[i].Items[j].InternalOptionListId;
                        ReturnValue[i].Items[j].OptionListId = inactiveFolders[i].Items[j].OptionListId;
                        ReturnValue[i].Items[j].Key = inactiveFolders[i].Items[j].Key;
                    }
                    ReturnValue[i].TypeId = inactiveFolders[i].TypeId;
                    ReturnValue[i].DataType = inactiveFolders[i].DataType;
                    ReturnValue[i].Owner = inactiveFolders[i].Owner;
                    ReturnValue[i].Key = inactiveFolders[i].Key;
                    ReturnValue[i].Folder = inactiveFolders[i].Folder;
                    ReturnValue[i].SingleSelect = inactiveFolders[i].SingleSelect;
                    ReturnValue[i].Inactive = inactiveFolders[i].Inactive;
                    ReturnValue[i].InInactiveFolder = inactiveFolders[i].InInactiveFolder;
                    ReturnValue[i].Mandatory = inactiveFolders[i].Mandatory;
                    ReturnValue[i].Modifiable = inactiveFolders[i].Modifiable;
                    ReturnValue[i].FieldName = inactiveFolders[i].FieldName;
                    ReturnValue[i].Tag = inactiveFolders[i].Tag;
                    // This is the same typed Field copy as in the key field branch, read from the
                    // entry directly instead of through a KeyFieldDefinition cast. A change to the
                    // members copied for one Mx* type has to be made in both branches to keep them
                    // in step.
                    if (inactiveFolders[i].Field == null)
                    {
                        ReturnValue[i].Field = null;
                    }
                    else if (inactiveFolders[i].Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        ReturnValue[i].Field = new MxInteger();
                        (ReturnValue[i].Field as MxInteger).Value = (((inactiveFolders[i].Field as Valraria.Data.MxInteger).Value));
                        (ReturnValue[i].Field as MxInteger).MaximumValue = (((inactiveFolders[i].Field as Valraria.Data.MxInteger).MaximumValue));
                        (ReturnValue[i].Field as MxInteger).MinimumValue = (((inactiveFolders[i].Field as Valraria.Data.MxInteger).MinimumValue));
                        (ReturnValue[i].Field as MxInteger).Key = (((inactiveFolders[i].Field as Valraria.Data.MxInteger).Key));
                        (ReturnValue[i].Field as MxInteger).OptionListDefined = (((inactiveFolders[i].Field as Valraria.Data.MxInteger).OptionListDefined));
                        (ReturnValue[i].Field as MxInteger).OptionListExclusive = (((inactiveFolders[i].Field as Valraria.Data.MxInteger).OptionListExclusive));
                        (ReturnValue[i].Field as MxInteger).Mandatory = (((inactiveFolders[i].Field as Valraria.Data.MxInteger).Mandatory));
                        (ReturnValue[i].Field as MxInteger).OptionListId = (((inactiveFolders[i].Field as Valraria.Data.MxInteger).OptionListId));
                        (ReturnValue[i].Field as MxInteger).ResourceId = (((inactiveFolders[i].Field as Valraria.Data.MxInteger).ResourceId));
                        (ReturnValue[i].Field as MxInteger).Modifiable = (((inactiveFolders[i].Field as Valraria.Data.MxInteger).Modifiable));
                        (ReturnValue[i].Field as MxInteger).FieldLabel = (((inactiveFolders[i].Field as Valraria.Data.MxInteger).FieldLabel));
                        (ReturnValue[i].Field as MxInteger).FieldName = (((inactiveFolders[i].Field as Valraria.Data.MxInteger).FieldName));
                        (ReturnValue[i].Field as MxInteger).Tag = (((inactiveFolders[i].Field as Valraria.Data.MxInteger).Tag));

                    }
                    else if (inactiveFolders[i].Field.GetType() == typeof(Valraria.Data.MxString))
                    {
                        ReturnValue[i].Field = new MxString();
                        (ReturnValue[i].Field as MxString).MustBeUserOrGroupKey = (((inactiveFolders[i].Field as Valraria.Data.MxString).MustBeUserOrGroupKey));
                        (ReturnValue[i].Field as MxString).MustBeUserKey = (((inactiveFolders[i].Field as Valraria.Data.MxString).MustBeUserKey));
                        (ReturnValue[i].Field as MxString).MaximumCharacters = (((inactiveFolders[i].Field as Valraria.Data.MxString).MaximumCharacters));
                        (ReturnValue[i].Field as MxString).MinimumCharacters = (((inactiveFolders[i].Field as Valraria.Data.MxString).MinimumCharacters));
                        (ReturnValue[i].Field as MxString).Value = (((inactiveFolders[i].Field as Valraria.Data.MxString).Value));
                        (ReturnValue[i].Field as MxString).Key = (((inactiveFolders[i].Field as Valraria.Data.MxString).Key));
                        (ReturnValue[i].Field as MxString).OptionListDefined = (((inactiveFolders[i].Field as Valraria.Data.MxString).OptionListDefined));
                        (ReturnValue[i].Field as MxString).OptionListExclusive = (((inactiveFolders[i].Field as Valraria.Data.MxString).OptionListExclusive));
                        (ReturnValue[i].Field as MxString).Mandatory = (((inactiveFolders[i].Field as Valraria.Data.MxString).Mandatory));
                        (ReturnValue[i].Field as MxString).OptionListId = (((inactiveFolders[i].Field as Valraria.Data.MxString).OptionListId));
                        (ReturnValue[i].Field as MxString).ResourceId = (((inactiveFolders[i].Field as Valraria.Data.MxString).ResourceId));
                        (ReturnValue[i].Field as MxString).Modifiable = (((inactiveFolders[i].Field as Valraria.Data.MxString).Modifiable));
                        (ReturnValue[i].Field as MxString).FieldLabel = (((inactiveFolders[i].Field as Valraria.Data.MxString).FieldLabel));
                        (ReturnValue[i].Field as MxString).FieldName = (((inactiveFolders[i].Field as Valraria.Data.MxString).FieldName));
                        (ReturnValue[i].Field as MxString).Tag = (((inactiveFolders[i].Field as Valraria.Data.MxString).Tag));

                    }
                    else if (inactiveFolders[i].Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        ReturnValue[i].Field = new MxBoolean();
                        (ReturnValue[i].Field as MxBoolean).Value = (((inactiveFolders[i].Field as Valraria.Data.MxBoolean).Value));
                        (ReturnValue[i].Field as MxBoolean).Key = (((inactiveFolders[i].Field as Valraria.Data.MxBoolean).Key));
                        (ReturnValue[i].Field as MxBoolean).OptionListDefined = (((inactiveFolders[i].Field as Valraria.Data.MxBoolean).OptionListDefined));
                        (ReturnValue[i].Field as MxBoolean).OptionListExclusive = (((inactiveFolders[i].Field as Valraria.Data.MxBoolean).OptionListExclusive));
                        (ReturnValue[i].Field as MxBoolean).Mandatory = (((inactiveFolders[i].Field as Valraria.Data.MxBoolean).Mandatory));
                        (ReturnValue[i].Field as MxBoolean).OptionListId = (((inactiveFolders[i].Field as Valraria.Data.MxBoolean).OptionListId));
                        (ReturnValue[i].Field as MxBoolean).ResourceId = (((inactiveFolders[i].Field as Valraria.Data.MxBoolean).ResourceId));
                        (ReturnValue[i].Field as MxBoolean).Modifiable = (((inactiveFolders[i].Field as Valraria.Data.MxBoolean).Modifiable));
                        (ReturnValue[i].Field as MxBoolean).FieldLabel = (((inactiveFolders[i].Field as Valraria.Data.MxBoolean).FieldLabel));
                        (ReturnValue[i].Field as MxBoolean).FieldName = (((inactiveFolders[i].Field as Valraria.Data.MxBoolean).FieldName));
                        (ReturnValue[i].Field as MxBoolean).Tag = (((inactiveFolders[i].Field as Valraria.Data.MxBoolean).Tag));

                    }
                    else if (inactiveFolders[i].Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        ReturnValue[i].Field = new MxDouble();
                        (ReturnValue[i].Field as MxDouble).DecimalPlaces = (((inactiveFolders[i].Field as Valraria.Data.MxDouble).DecimalPlaces));
                        (ReturnValue[i].Field as MxDouble).MaximumValue = (((inactiveFolders[i].Field as Valraria.Data.MxDouble).MaximumValue));
                        (ReturnValue[i].Field as MxDouble).MinimumValue = (((inactiveFolders[i].Field as Valraria.Data.MxDouble).MinimumValue));
                        (ReturnValue[i].Field as MxDouble).Value = (((inactiveFolders[i].Field as Valraria.Data.MxDouble).Value));
                        (ReturnValue[i].Field as MxDouble).Key = (((inactiveFolders[i].Field as Valraria.Data.MxDouble).Key));
                        (ReturnValue[i].Field as MxDouble).OptionListDefined = (((inactiveFolders[i].Field as Valraria.Data.MxDouble).OptionListDefined));
                        (ReturnValue[i].Field as MxDouble).OptionListExclusive = (((inactiveFolders[i].Field as Valraria.Data.MxDouble).OptionListExclusive));
                        (ReturnValue[i].Field as MxDouble).Mandatory = (((inactiveFolders[i].Field as Valraria.Data.MxDouble).Mandatory));
                        (ReturnValue[i].Field as MxDouble).OptionListId = (((inactiveFolders[i].Field as Valraria.Data.MxDouble).OptionListId));
                        (ReturnValue[i].Field as MxDouble).ResourceId = (((inactiveFolders[i].Field as Valraria.Data.MxDouble).ResourceId));
                        (ReturnValue[i].Field as MxDouble).Modifiable = (((inactiveFolders[i].Field as Valraria.Data.MxDouble).Modifiable));
                        (ReturnValue[i].Field as MxDouble).FieldLabel = (((inactiveFolders[i].Field as Valraria.Data.MxDouble).FieldLabel));
                        (ReturnValue[i].Field as MxDouble).FieldName = (((inactiveFolders[i].Field as Valraria.Data.MxDouble).FieldName));
                        (ReturnValue[i].Field as MxDouble).Tag = (((inactiveFolders[i].Field as Valraria.Data.MxDouble).Tag));

                    }
                    else if (inactiveFolders[i].Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        ReturnValue[i].Field = new MxDateTime();
                        (ReturnValue[i].Field as MxDateTime).NullPossible = (((inactiveFolders[i].Field as Valraria.Data.MxDateTime).NullPossible));
                        (ReturnValue[i].Field as MxDateTime).TimeValue = (((inactiveFolders[i].Field as Valraria.Data.MxDateTime).TimeValue));
                        (ReturnValue[i].Field as MxDateTime).DateValue = (((inactiveFolders[i].Field as Valraria.Data.MxDateTime).DateValue));
                        (ReturnValue[i].Field as MxDateTime).Value = (((inactiveFolders[i].Field as Valraria.Data.MxDateTime).Value));
                        (ReturnValue[i].Field as MxDateTime).MxDateTimePattern = (Valraria.Data.MxDateTime.MxDateTimePattern);
                        (ReturnValue[i].Field as MxDateTime).Key = (((inactiveFolders[i].Field as Valraria.Data.MxDateTime).Key));
                        (ReturnValue[i].Field as MxDateTime).OptionListDefined = (((inactiveFolders[i].Field as Valraria.Data.MxDateTime).OptionListDefined));
                        (ReturnValue[i].Field as MxDateTime).OptionListExclusive = (((inactiveFolders[i].Field as Valraria.Data.MxDateTime).OptionListExclusive));
                        (ReturnValue[i].Field as MxDateTime).Mandatory = (((inactiveFolders[i].Field as Valraria.Data.MxDateTime).Mandatory));
                        (ReturnValue[i].Field as MxDateTime).OptionListId = (((inactiveFolders[i].Field as Valraria.Data.MxDateTime).OptionListId));
                        (ReturnValue[i].Field as MxDateTime).ResourceId = (((inactiveFolders[i].Field as Valraria.Data.MxDateTime).ResourceId));
                        (ReturnValue[i].Field as MxDateTime).Modifiable = (((inactiveFolders[i].Field as Valraria.Data.MxDateTime).Modifiable));
                        (ReturnValue[i].Field as MxDateTime).FieldLabel = (((inactiveFolders[i].Field as Valraria.Data.MxDateTime).FieldLabel));
                        (ReturnValue[i].Field as MxDateTime).FieldName = (((inactiveFolders[i].Field as Valraria.Data.MxDateTime).FieldName));
                        (ReturnValue[i].Field as MxDateTime).Tag = (((inactiveFolders[i].Field as Valraria.Data.MxDateTime).Tag));

                    }
                    else if (inactiveFolders[i].Field.GetType() == typeof(Valraria.Data.MxLong))
                    {
                        ReturnValue[i].Field = new MxLong();
                        (ReturnValue[i].Field as MxLong).MaximumValue = (((inactiveFolders[i].Field as Valraria.Data.MxLong).MaximumValue));
                        (ReturnValue[i].Field as MxLong).MinimumValue = (((inactiveFolders[i].Field as Valraria.Data.MxLong).MinimumValue));
                        (ReturnValue[i].Field as MxLong).Value = (((inactiveFolders[i].Field as Valraria.Data.MxLong).Value));
                        (ReturnValue[i].Field as MxLong).Key = (((inactiveFolders[i].Field as Valraria.Data.MxLong).Key));
                        (ReturnValue[i].Field as MxLong).OptionListDefined = (((inactiveFolders[i].Field as Valraria.Data.MxLong).OptionListDefined));
                        (ReturnValue[i].Field as MxLong).OptionListExclusive = (((inactiveFolders[i].Field as Valraria.Data.MxLong).OptionListExclusive));
                        (ReturnValue[i].Field as MxLong).Mandatory = (((inactiveFolders[i].Field as Valraria.Data.MxLong).Mandatory));
                        (ReturnValue[i].Field as MxLong).OptionListId = (((inactiveFolders[i].Field as Valraria.Data.MxLong).OptionListId));
                        (ReturnValue[i].Field as MxLong).ResourceId = (((inactiveFolders[i].Field as Valraria.Data.MxLong).ResourceId));
                        (ReturnValue[i].Field as MxLong).Modifiable = (((inactiveFolders[i].Field as Valraria.Data.MxLong).Modifiable));
                        (ReturnValue[i].Field as MxLong).FieldLabel = (((inactiveFolders[i].Field as Valraria.Data.MxLong).FieldLabel));
                        (ReturnValue[i].Field as MxLong).FieldName = (((inactiveFolders[i].Field as Valraria.Data.MxLong).FieldName));
                        (ReturnValue[i].Field as MxLong).Tag = (((inactiveFolders[i].Field as Valraria.Data.MxLong).Tag));

                    }
                    else if (inactiveFolders[i].Field.GetType() == typeof(Valraria.Data.MxTable))
                    {
                        ReturnValue[i].Field = new MxTable();
                        (ReturnValue[i].Field as MxTable).Items = new Option[((inactiveFolders[i].Field as Valraria.Data.MxTable).Items.Count)];
                        // Table items are copied one by one into new Option objects, keeping their
                        // order and count.
                        for (int j = 0; j < ((inactiveFolders[i].Field as Valraria.Data.MxTable).Items.Count); j++) 
                        {
                            (ReturnValue[i].Field as MxTable).Items[j] = new Option();
                            (ReturnValue[i].Field as MxTable).Items[j].Inactive = (((inactiveFolders[i].Field as Valraria.Data.MxTable).Items[j].Inactive));
                            (ReturnValue[i].Field as MxTable).Items[j].AlternateSortValue = (((inactiveFolders[i].Field as Valraria.Data.MxTable).Items[j].AlternateSortValue));
                            (ReturnValue[i].Field as MxTable).Items[j].FieldValue = (((inactiveFolders[i].Field as Valraria.Data.MxTable).Items[j].FieldValue));
                            (ReturnValue[i].Field as MxTable).Items[j].DisplayValue = (((inactiveFolders[i].Field as Valraria.Data.MxTable).Items[j].DisplayValue));
                            (ReturnValue[i].Field as MxTable).Items[j].InternalOptionListId = (((inactiveFolders[i].Field as Valraria.Data.MxTable).Items[j].InternalOptionListId));
                            (ReturnValue[i].Field as MxTable).Items[j].OptionListId = (((inactiveFolders[i].Field as Valraria.Data.MxTable).Items[j].OptionListId));
                            (ReturnValue[i].Field as MxTable).Items[j].Key = (((inactiveFolders[i].Field as Valraria.Data.MxTable).Items[j].Key));
                        }
                        (ReturnValue[i].Field as MxTable).Key = (((inactiveFolders[i].Field as Valraria.Data.MxTable).Key));
                        (ReturnValue[i].Field as MxTable).OptionListDefined = (((inactiveFolders[i].Field as Valraria.Data.MxTable).OptionListDefined));
                        (ReturnValue[i].Field as MxTable).OptionListExclusive = (((inactiveFolders[i].Field as Valraria.Data.MxTable).OptionListExclusive));
                        (ReturnValue[i].Field as MxTable).Mandatory = (((inactiveFolders[i].Field as Valraria.Data.MxTable).Mandatory));
                        (ReturnValue[i].Field as MxTable).OptionListId = (((inactiveFolders[i].Field as Valraria.Data.MxTable).OptionListId));
                        (ReturnValue[i].Field as MxTable).ResourceId = (((inactiveFolders[i].Field as Valraria.Data.MxTable).ResourceId));
                        (ReturnValue[i].Field as MxTable).Modifiable = (((inactiveFolders[i].Field as Valraria.Data.MxTable).Modifiable));
                        (ReturnValue[i].Field as MxTable).FieldLabel = (((inactiveFolders[i].Field as Valraria.Data.MxTable).FieldLabel));
                        (ReturnValue[i].Field as MxTable).FieldName = (((inactiveFolders[i].Field as Valraria.Data.MxTable).FieldName));
                        (ReturnValue[i].Field as MxTable).Tag = (((inactiveFolders[i].Field as Valraria.Data.MxTable).Tag));

                    }
                    else
                    {
                        ReturnValue[i].Field.Key = (inactiveFolders[i].Field.Key);
                        ReturnValue[i].Field.OptionListDefined = (inactiveFolders[i].Field.OptionListDefined);
                        ReturnValue[i].Field.OptionListExclusive = (inactiveFolders[i].Field.OptionListExclusive);
                        ReturnValue[i].Field.Mandatory = (inactiveFolders[i].Field.Mandatory);
                        ReturnValue[i].Field.OptionListId = (inactiveFolders[i].Field.OptionListId);
                        ReturnValue[i].Field.ResourceId = (inactiveFolders[i].Field.ResourceId);
                        ReturnValue[i].Field.Modifiable = (inactiveFolders[i].Field.Modifiable);
                        ReturnValue[i].Field.FieldLabel = (inactiveFolders[i].Field.FieldLabel);
                        ReturnValue[i].Field.FieldName = (inactiveFolders[i].Field.FieldName);
                        ReturnValue[i].Field.Tag = (inactiveFolders[i].Field.Tag);
                    }
                }
            }
        }
        catch (Valraria.Data.MxException e)
        {
            // Only CRM library errors are turned into a false result. Any other exception is not
            // caught and propagates to the caller.
            bSuccess = false;
            // An error message object is created only on this path, so a non-null errMsg always
            // goes with a false result.
            errMsg = new ErrorMessage();
            // The detail and message are taken straight from the MxException without being
            // changed.
            errMsg.Detail = e.ErrorDetail;
            // The top-level message from the library is passed through as is.
            errMsg.Message = e.ErrorMessage;
        }
        // This is true unless an MxException was caught. It says nothing about how many
        // definitions were returned, which can be zero.
        return bSuccess;
	}
}
