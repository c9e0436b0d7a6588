/*
 * Reads the user-defined field definitions returned by DetailFieldAccess.ReadInactiveFolders and
 * copies each one, member by member, into the web service's own parallel types for a SOAP client.
 * Control runs in a fixed order. The address book master creates a field-access object bound to
 * the caller's login string, label population is switched off on that object, and only then is the
 * list read. Each list element is routed by its exact runtime type: null stays null,
 * Valraria.Data.KeyFieldDefinition gets a key-field copy, and anything else gets a plain
 * UdfDefinition copy. Inside both copies the Field member is routed a second time across seven Mx
 * value types. The only state that outlives the call is ReturnValue, filled in place by index, and
 * the bSuccess and errMsg pair.
 */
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
        // Starts as true. Only the MxException handler below sets it to false, so every run that
        // finishes the loop returns true, including one where the list is empty.
        bool bSuccess = true;
        // An out parameter must be assigned on every path before the method returns. Setting it
        // here means the success path hands back null, and only the catch block replaces it with
        // an ErrorMessage.
        errMsg = null;
        try
        {
            // The address book master is the entry point into Valraria.Data. This method keeps it
            // only in a local and uses it for one thing: creating the field-access object on the
            // next line.
            AddressBookMaster ValrariaAddressBook = GetAddressBookMaster();
            // The login string is not inspected here. It is passed unchanged to
            // CreateDetailFieldAccess, and the returned object carries it into the read below.
            DetailFieldAccess MxDetailFieldAccess = ValrariaAddressBook.CreateDetailFieldAccess(sLoginString);
            // This must be set before ReadInactiveFolders is called, so the read runs with label
            // population off. The FieldLabel members copied later are passed through exactly as
            // the library returns them under this setting.
            MxDetailFieldAccess.PopulateFieldLabels = false;
            // The list is read by position below. Its Count fixes the length of the output array,
            // so an empty list gives a zero-length array and a true result.
            UdfDefinitionList re = MxDetailFieldAccess.ReadInactiveFolders();
            // ReturnValue is replaced, not filled, so any array the caller passed in by ref is
            // discarded. On a full run, output index i matches source index i for every entry,
            // null entries included, so positions line up one to one with re.
            ReturnValue = new UdfDefinition[re.Count];
            // Each element takes exactly one of three paths: null, exact KeyFieldDefinition, or
            // the general UdfDefinition copy. If an MxException is thrown partway through, the
            // loop stops there. ReturnValue then keeps the entries already built, and the later
            // slots stay null from the array allocation.
            for (int i = 0; i < re.Count; i++) 
            {
                // A null entry is carried across as null rather than skipped, which keeps the
                // output the same length as the source. For example, a list of [definition, null,
                // definition] becomes a three-element array with null in the middle.
                if (re[i] == null) ReturnValue[i] = null;
                else if (re[i].GetType() == typeof(Valraria.Data.KeyFieldDefinition)) 
                {
                    // This branch matches the exact runtime type, not "is". A subclass of
                    // Valraria.Data.KeyFieldDefinition would not match and would fall to the
                    // general branch, losing KeyFieldSortValue. This test must stay ahead of the
                    // general branch, because that branch copies only the shared UdfDefinition
                    // members.
                    ReturnValue[i] = new KeyFieldDefinition();
                    ((ReturnValue[i] as KeyFieldDefinition)).KeyFieldSortValue = (re[i] as Valraria.Data.KeyFieldDefinition).KeyFieldSortValue;
                    ((ReturnValue[i] as KeyFieldDefinition)).CodeId = (re[i] as Valraria.Data.KeyFieldDefinition).CodeId;
                    ((ReturnValue[i] as KeyFieldDefinition)).AnnuallyRecurringNoYear = (re[i] as Valraria.Data.KeyFieldDefinition).AnnuallyRecurringNoYear;
                    ((ReturnValue[i] as KeyFieldDefinition)).AnnuallyRecurringWithYear = (re[i] as Valraria.Data.KeyFieldDefinition).AnnuallyRecurringWithYear;
                    ((ReturnValue[i] as KeyFieldDefinition)).MaximumCharacters = (re[i] as Valraria.Data.KeyFieldDefinition).MaximumCharacters;
                    ((ReturnValue[i] as KeyFieldDefinition)).Encrypted = (re[i] as Valraria.Data.KeyFieldDefinition).Encrypted;
                    ((ReturnValue[i] as KeyFieldDefinition)).AlternateSortValue = (re[i] as Valraria.Data.KeyFieldDefinition).AlternateSortValue;
                    ((ReturnValue[i] as KeyFieldDefinition)).UserClass = (re[i] as Valraria.Data.KeyFieldDefinition).UserClass;
                    ((ReturnValue[i] as KeyFieldDefinition)).UserInt = (re[i] as Valraria.Data.KeyFieldDefinition).UserInt;
                    ((ReturnValue[i] as KeyFieldDefinition)).Items = new Option[(re[i] as Valraria.Data.KeyFieldDefinition).Items.Count];
                    // Copies the key-field definition's own option list, one new Option per source
                    // item, in source order. The same seven Option members are copied in all four
                    // option loops in this method. A member that must reach the client has to be
                    // added to each loop.
                    for (int j = 0; j < (re[i] as Valraria.Data.KeyFieldDefinition).Items.Count; j++) 
                    {
                        ((ReturnValue[i] as KeyFieldDefinition)).Items[j] = new Option();
                        ((ReturnValue[i] as KeyFieldDefinition)).Items[j].Inactive = (re[i] as Valraria.Data.KeyFieldDefinition).Items[j].Inactive;
                        ((ReturnValue[i] as KeyFieldDefinition)).Items[j].AlternateSortValue = (re[i] as Valraria.Data.KeyFieldDefinition).Items[j].AlternateSortValue;
                        ((ReturnValue[i] as KeyFieldDefinition)).Items[j].FieldValue = (re[i] as Valraria.Data.KeyFieldDefinition).Items[j].FieldValue;
                        ((ReturnValue[i] as KeyFieldDefinition)).Items[j].DisplayValue = (re[i] as Valraria.Data.KeyFieldDefinition).Items[j].DisplayValue;
                        ((ReturnValue[i] as KeyFieldDefinition)).Items[j].InternalOptionListId = (re[i] as Valraria.Data.KeyFieldDefinition).Items[j].InternalOptionListId;
                        ((ReturnValue[i] as KeyFieldDefinition)).Items[j].OptionListId = (re[i] as Valraria.Data.KeyFieldDefinition).Items[j].OptionListId;
                        ((ReturnValue[i] as KeyFieldDefinition)).Items[j].Key = (re[i] as Valraria.Data.KeyFieldDefinition).Items[j].Key;
                    }
                    ((ReturnValue[i] as KeyFieldDefinition)).TypeId = (re[i] as Valraria.Data.KeyFieldDefinition).TypeId;
                    ((ReturnValue[i] as KeyFieldDefinition)).DataType = (re[i] as Valraria.Data.KeyFieldDefinition).DataType;
                    ((ReturnValue[i] as KeyFieldDefinition)).Owner = (re[i] as Valraria.Data.KeyFieldDefinition).Owner;
                    ((ReturnValue[i] as KeyFieldDefinition)).Key = (re[i] as Valraria.Data.KeyFieldDefinition).Key;
                    ((ReturnValue[i] as KeyFieldDefinition)).Folder = (re[i] as Valraria.Data.KeyFieldDefinition).Folder;
                    ((ReturnValue[i] as KeyFieldDefinition)).SingleSelect = (re[i] as Valraria.Data.KeyFieldDefinition).SingleSelect;
                    ((ReturnValue[i] as KeyFieldDefinition)).Inactive = (re[i] as Valraria.Data.KeyFieldDefinition).Inactive;
                    ((ReturnValue[i] as KeyFieldDefinition)).InInactiveFolder = (re[i] as Valraria.Data.KeyFieldDefinition).InInactiveFolder;
                    ((ReturnValue[i] as KeyFieldDefinition)).Mandatory = (re[i] as Valraria.Data.KeyFieldDefinition).Mandatory;
                    ((ReturnValue[i] as KeyFieldDefinition)).Modifiable = (re[i] as Valraria.Data.KeyFieldDefinition).Modifiable;
                    ((ReturnValue[i] as KeyFieldDefinition)).FieldName = (re[i] as Valraria.Data.KeyFieldDefinition).FieldName;
                    ((ReturnValue[i] as KeyFieldDefinition)).Tag = (re[i] as Valraria.Data.KeyFieldDefinition).Tag;
                    // The Field member is routed a second time, on its own exact runtime type.
                    // Each branch creates the service's counterpart and copies that type's
                    // specific members. It then copies the ten members every branch shares: Key,
                    // OptionListDefined, OptionListExclusive, Mandatory, OptionListId, ResourceId,
                    // Modifiable, FieldLabel, FieldName and Tag. Because the tests compare GetType
                    // for equality, a subclass of one of the seven types matches none of them and
                    // falls to the final else.
                    if ((re[i] as Valraria.Data.KeyFieldDefinition).Field == null)
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = null;
                    }
                    else if ((re[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = new MxInteger();
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).Value = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).Value);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).MaximumValue = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).MaximumValue);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).MinimumValue = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).MinimumValue);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).Key = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).Key);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).OptionListDefined = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).OptionListDefined);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).OptionListExclusive = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).OptionListExclusive);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).Mandatory = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).Mandatory);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).OptionListId = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).OptionListId);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).ResourceId = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).ResourceId);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).Modifiable = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).Modifiable);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).FieldLabel = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).FieldLabel);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).FieldName = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).FieldName);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).Tag = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).Tag);

                    }
                    else if ((re[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxString))
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = new MxString();
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).MustBeUserOrGroupKey = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).MustBeUserOrGroupKey);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).MustBeUserKey = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).MustBeUserKey);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).MaximumCharacters = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).MaximumCharacters);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).MinimumCharacters = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).MinimumCharacters);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).Value = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).Value);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).Key = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).Key);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).OptionListDefined = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).OptionListDefined);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).OptionListExclusive = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).OptionListExclusive);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).Mandatory = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).Mandatory);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).OptionListId = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).OptionListId);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).ResourceId = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).ResourceId);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).Modifiable = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).Modifiable);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).FieldLabel = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).FieldLabel);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).FieldName = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).FieldName);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).Tag = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).Tag);

                    }
                    else if ((re[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = new MxBoolean();
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).Value = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).Value);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).Key = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).Key);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).OptionListDefined = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).OptionListDefined);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).OptionListExclusive = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).OptionListExclusive);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).Mandatory = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).Mandatory);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).OptionListId = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).OptionListId);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).ResourceId = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).ResourceId);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).Modifiable = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).Modifiable);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).FieldLabel = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).FieldLabel);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).FieldName = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).FieldName);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).Tag = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).Tag);

                    }
                    else if ((re[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = new MxDouble();
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).DecimalPlaces = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).DecimalPlaces);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).MaximumValue = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).MaximumValue);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).MinimumValue = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).MinimumValue);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).Value = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).Value);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).Key = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).Key);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).OptionListDefined = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).OptionListDefined);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).OptionListExclusive = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).OptionListExclusive);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).Mandatory = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).Mandatory);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).OptionListId = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).OptionListId);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).ResourceId = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).ResourceId);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).Modifiable = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).Modifiable);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).FieldLabel = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).FieldLabel);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).FieldName = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).FieldName);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).Tag = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).Tag);

                    }
                    else if ((re[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = new MxDateTime();
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).NullPossible = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).NullPossible);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).TimeValue = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).TimeValue);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).DateValue = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).DateValue);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).Value = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).Value);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).MxDateTimePattern = (Valraria.Data.MxDateTime.MxDateTimePattern);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).Key = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).Key);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).OptionListDefined = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).OptionListDefined);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).OptionListExclusive = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).OptionListExclusive);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).Mandatory = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).Mandatory);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).OptionListId = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).OptionListId);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).ResourceId = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).ResourceId);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).Modifiable = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).Modifiable);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).FieldLabel = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).FieldLabel);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).FieldName = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).FieldName);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).Tag = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).Tag);

                    }
                    else if ((re[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxLong))
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = new MxLong();
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).MaximumValue = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).MaximumValue);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).MinimumValue = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).MinimumValue);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).Value = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).Value);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).Key = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).Key);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).OptionListDefined = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).OptionListDefined);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).OptionListExclusive = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).OptionListExclusive);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).Mandatory = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).Mandatory);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).OptionListId = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).OptionListId);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).ResourceId = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).ResourceId);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).Modifiable = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).Modifiable);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).FieldLabel = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).FieldLabel);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).FieldName = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).FieldName);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).Tag = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).Tag);

                    }
                    else if ((re[i] as Valraria.Data.KeyFieldDefinition).Field.GetType() == typeof(Valraria.Data.MxTable))
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = new MxTable();
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items = new Option[((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items.Count];
                        // Table fields carry their own option list, separate from the definition's
                        // Items. It is copied element by element into new Option objects, with the
                        // same seven members as the Items loop. The table's ten shared field
                        // members are set only after the loop.
                        for (int j = 0; j < ((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items.Count; j++) 
                        {
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j] = new Option();
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j].Inactive = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].Inactive);
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j].AlternateSortValue = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].AlternateSortValue);
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j].FieldValue = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].FieldValue);
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j].DisplayValue = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].DisplayValue);
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j].InternalOptionListId = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].InternalOptionListId);
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j].OptionListId = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].OptionListId);
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j].Key = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].Key);
                        }
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Key = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Key);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).OptionListDefined = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).OptionListDefined);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).OptionListExclusive = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).OptionListExclusive);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Mandatory = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Mandatory);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).OptionListId = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).OptionListId);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).ResourceId = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).ResourceId);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Modifiable = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Modifiable);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).FieldLabel = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).FieldLabel);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).FieldName = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).FieldName);
                        ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Tag = (((re[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Tag);

                    }
                    else
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field.Key = (re[i] as Valraria.Data.KeyFieldDefinition).Field.Key;
                        (ReturnValue[i] as KeyFieldDefinition).Field.OptionListDefined = (re[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListDefined;
                        (ReturnValue[i] as KeyFieldDefinition).Field.OptionListExclusive = (re[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListExclusive;
                        (ReturnValue[i] as KeyFieldDefinition).Field.Mandatory = (re[i] as Valraria.Data.KeyFieldDefinition).Field.Mandatory;
                        (ReturnValue[i] as KeyFieldDefinition).Field.OptionListId = (re[i] as Valraria.Data.KeyFieldDefinition).Field.OptionListId;
                        (ReturnValue[i] as KeyFieldDefinition).Field.ResourceId = (re[i] as Valraria.Data.KeyFieldDefinition).Field.ResourceId;
                        (ReturnValue[i] as KeyFieldDefinition).Field.Modifiable = (re[i] as Valraria.Data.KeyFieldDefinition).Field.Modifiable;
                        (ReturnValue[i] as KeyFieldDefinition).Field.FieldLabel = (re[i] as Valraria.Data.KeyFieldDefinition).Field.FieldLabel;
                        (ReturnValue[i] as KeyFieldDefinition).Field.FieldName = (re[i] as Valraria.Data.KeyFieldDefinition).Field.FieldName;
                        (ReturnValue[i] as KeyFieldDefinition).Field.Tag = (re[i] as Valraria.Data.KeyFieldDefinition).Field.Tag;
                    }
                }
                else 
                {
                    // Reached for each non-null entry whose exact runtime type is anything other
                    // than Valraria.Data.KeyFieldDefinition. The output element is always a plain
                    // UdfDefinition here, whatever the source's actual type was.
                    ReturnValue[i] = new UdfDefinition();
                    // Members are copied in the same order as in the key-field branch above, minus
                    // KeyFieldSortValue. This makes the two branches easy to compare line by line
                    // when a member is added to one of them.
                    ReturnValue[i].CodeId = re[i].CodeId;
                    ReturnValue[i].AnnuallyRecurringNoYear = re[i].AnnuallyRecurringNoYear;
                    ReturnValue[i].AnnuallyRecurringWithYear = re[i].AnnuallyRecurringWithYear;
                    // This MaximumCharacters belongs to the definition itself. The MxString field
                    // further down has its own MaximumCharacters, which is copied separately and
                    // never derived from this one.
                    ReturnValue[i].MaximumCharacters = re[i].MaximumCharacters;
                    // Encrypted is passed through as a flag only. Nothing in this method encrypts
                    // or decrypts any value.
                    ReturnValue[i].Encrypted = re[i].Encrypted;
                    // AlternateSortValue also exists on each Option and is copied there on its
                    // own. This method never derives one value from the other.
                    ReturnValue[i].AlternateSortValue = re[i].AlternateSortValue;
                    ReturnValue[i].UserClass = re[i].UserClass;
                    ReturnValue[i].UserInt = re[i].UserInt;
                    // The array is sized from the source count before the loop, so every index j
                    // has a slot. An empty Items list gives a zero-length array, not null.
                    ReturnValue[i].Items = new Option[re[i].Items.Count];
                    // The bound is read from Items.Count on every pass, and the same count sized
                    // the array above. The copy therefore depends on the source list keeping its
                    // size while the loop runs.
                    for (int j = 0; j < re[i].Items.Count; j++) 
                    {
                        // A new Option is created for each item, so the output array holds its own
                        // Option objects rather than the library's list entries.
                        ReturnValue[i].Items[j] = new Option();
                        ReturnValue[i].Items[j].Inactive = re[i].Items[j].Inactive;
                        ReturnValue[i].Items[j].AlternateSortValue = re[i].Items[j].AlternateSortValue;
                        ReturnValue[i].Items[j].FieldValue = re[i].Items[j].FieldValue;
                        ReturnValue[i].Items[j].DisplayValue = re[i].Items[j].DisplayValue;
                        ReturnValue[i].Items[j].InternalOptionListId = re[i].Items[j].InternalOptionListId;
                        ReturnValue[i].Items[j].OptionListId = re[i].Items[j].OptionListId;
                        ReturnValue[i].Items[j].Key = re[i].Items[j].Key;
                    }
                    // TypeId and DataType are copied as plain values. The choice of Field branch
                    // below depends only on Field's runtime type, never on these members.
                    ReturnValue[i].TypeId = re[i].TypeId;
                    ReturnValue[i].DataType = re[i].DataType;
                    ReturnValue[i].Owner = re[i].Owner;
                    // This Key identifies the definition. Field.Key, copied later, is a separate
                    // member on the field object.
                    ReturnValue[i].Key = re[i].Key;
                    // Folder, Inactive and InInactiveFolder are passed through without any
                    // filtering. Every entry ReadInactiveFolders returns reaches the output,
                    // whatever these members hold.
                    ReturnValue[i].Folder = re[i].Folder;
                    ReturnValue[i].SingleSelect = re[i].SingleSelect;
                    ReturnValue[i].Inactive = re[i].Inactive;
                    ReturnValue[i].InInactiveFolder = re[i].InInactiveFolder;
                    ReturnValue[i].Mandatory = re[i].Mandatory;
                    ReturnValue[i].Modifiable = re[i].Modifiable;
                    ReturnValue[i].FieldName = re[i].FieldName;
                    ReturnValue[i].Tag = re[i].Tag;
                    // Same exact-type routing as in the key-field branch, applied here to the
                    // general definition's Field. The order of the tests only matters for
                    // readability, since exact type equality lets at most one test match.
                    if (re[i].Field == null)
                    {
                        // A null Field stays null instead of being replaced by an empty field
                        // object, so a client receiving this array must handle a definition with
                        // no Field.
                        ReturnValue[i].Field = null;
                    }
                    else if (re[i].Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        // MxInteger carries Value together with MinimumValue and MaximumValue. All
                        // three are copied as they are, with no range check, so a Value outside
                        // its bounds reaches the client unchanged.
                        ReturnValue[i].Field = new MxInteger();
                        (ReturnValue[i].Field as MxInteger).Value = (((re[i].Field as Valraria.Data.MxInteger).Value));
                        (ReturnValue[i].Field as MxInteger).MaximumValue = (((re[i].Field as Valraria.Data.MxInteger).MaximumValue));
                        (ReturnValue[i].Field as MxInteger).MinimumValue = (((re[i].Field as Valraria.Data.MxInteger).MinimumValue));
                        (ReturnValue[i].Field as MxInteger).Key = (((re[i].Field as Valraria.Data.MxInteger).Key));
                        (ReturnValue[i].Field as MxInteger).OptionListDefined = (((re[i].Field as Valraria.Data.MxInteger).OptionListDefined));
                        (ReturnValue[i].Field as MxInteger).OptionListExclusive = (((re[i].Field as Valraria.Data.MxInteger).OptionListExclusive));
                        (ReturnValue[i].Field as MxInteger).Mandatory = (((re[i].Field as Valraria.Data.MxInteger).Mandatory));
                        (ReturnValue[i].Field as MxInteger).OptionListId = (((re[i].Field as Valraria.Data.MxInteger).OptionListId));
                        (ReturnValue[i].Field as MxInteger).ResourceId = (((re[i].Field as Valraria.Data.MxInteger).ResourceId));
                        (ReturnValue[i].Field as MxInteger).Modifiable = (((re[i].Field as Valraria.Data.MxInteger).Modifiable));
                        (ReturnValue[i].Field as MxInteger).FieldLabel = (((re[i].Field as Valraria.Data.MxInteger).FieldLabel));
                        (ReturnValue[i].Field as MxInteger).FieldName = (((re[i].Field as Valraria.Data.MxInteger).FieldName));
                        (ReturnValue[i].Field as MxInteger).Tag = (((re[i].Field as Valraria.Data.MxInteger).Tag));

                    }
                    else if (re[i].Field.GetType() == typeof(Valraria.Data.MxString))
                    {
                        // MxString adds MustBeUserOrGroupKey, MustBeUserKey and a
                        // MinimumCharacters and MaximumCharacters pair. All of them are passed
                        // through without being checked against Value.
                        ReturnValue[i].Field = new MxString();
                        (ReturnValue[i].Field as MxString).MustBeUserOrGroupKey = (((re[i].Field as Valraria.Data.MxString).MustBeUserOrGroupKey));
                        (ReturnValue[i].Field as MxString).MustBeUserKey = (((re[i].Field as Valraria.Data.MxString).MustBeUserKey));
                        (ReturnValue[i].Field as MxString).MaximumCharacters = (((re[i].Field as Valraria.Data.MxString).MaximumCharacters));
                        (ReturnValue[i].Field as MxString).MinimumCharacters = (((re[i].Field as Valraria.Data.MxString).MinimumCharacters));
                        (ReturnValue[i].Field as MxString).Value = (((re[i].Field as Valraria.Data.MxString).Value));
                        (ReturnValue[i].Field as MxString).Key = (((re[i].Field as Valraria.Data.MxString).Key));
                        (ReturnValue[i].Field as MxString).OptionListDefined = (((re[i].Field as Valraria.Data.MxString).OptionListDefined));
                        (ReturnValue[i].Field as MxString).OptionListExclusive = (((re[i].Field as Valraria.Data.MxString).OptionListExclusive));
                        (ReturnValue[i].Field as MxString).Mandatory = (((re[i].Field as Valraria.Data.MxString).Mandatory));
                        (ReturnValue[i].Field as MxString).OptionListId = (((re[i].Field as Valraria.Data.MxString).OptionListId));
                        (ReturnValue[i].Field as MxString).ResourceId = (((re[i].Field as Valraria.Data.MxString).ResourceId));
                        (ReturnValue[i].Field as MxString).Modifiable = (((re[i].Field as Valraria.Data.MxString).Modifiable));
                        (ReturnValue[i].Field as MxString).FieldLabel = (((re[i].Field as Valraria.Data.MxString).FieldLabel));
                        (ReturnValue[i].Field as MxString).FieldName = (((re[i].Field as Valraria.Data.MxString).FieldName));
                        (ReturnValue[i].Field as MxString).Tag = (((re[i].Field as Valraria.Data.MxString).Tag));

                    }
                    else if (re[i].Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        // MxBoolean has no type-specific member besides Value. That makes this the
                        // shortest branch: Value plus the ten shared members.
                        ReturnValue[i].Field = new MxBoolean();
                        (ReturnValue[i].Field as MxBoolean).Value = (((re[i].Field as Valraria.Data.MxBoolean).Value));
                        (ReturnValue[i].Field as MxBoolean).Key = (((re[i].Field as Valraria.Data.MxBoolean).Key));
                        (ReturnValue[i].Field as MxBoolean).OptionListDefined = (((re[i].Field as Valraria.Data.MxBoolean).OptionListDefined));
                        (ReturnValue[i].Field as MxBoolean).OptionListExclusive = (((re[i].Field as Valraria.Data.MxBoolean).OptionListExclusive));
                        (ReturnValue[i].Field as MxBoolean).Mandatory = (((re[i].Field as Valraria.Data.MxBoolean).Mandatory));
                        (ReturnValue[i].Field as MxBoolean).OptionListId = (((re[i].Field as Valraria.Data.MxBoolean).OptionListId));
                        (ReturnValue[i].Field as MxBoolean).ResourceId = (((re[i].Field as Valraria.Data.MxBoolean).ResourceId));
                        (ReturnValue[i].Field as MxBoolean).Modifiable = (((re[i].Field as Valraria.Data.MxBoolean).Modifiable));
                        (ReturnValue[i].Field as MxBoolean).FieldLabel = (((re[i].Field as Valraria.Data.MxBoolean).FieldLabel));
                        (ReturnValue[i].Field as MxBoolean).FieldName = (((re[i].Field as Valraria.Data.MxBoolean).FieldName));
                        (ReturnValue[i].Field as MxBoolean).Tag = (((re[i].Field as Valraria.Data.MxBoolean).Tag));

                    }
                    else if (re[i].Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        // MxDouble also carries DecimalPlaces. Value is copied unrounded, so
                        // DecimalPlaces reaches the client as a separate member and is not applied
                        // here.
                        ReturnValue[i].Field = new MxDouble();
                        (ReturnValue[i].Field as MxDouble).DecimalPlaces = (((re[i].Field as Valraria.Data.MxDouble).DecimalPlaces));
                        (ReturnValue[i].Field as MxDouble).MaximumValue = (((re[i].Field as Valraria.Data.MxDouble).MaximumValue));
                        (ReturnValue[i].Field as MxDouble).MinimumValue = (((re[i].Field as Valraria.Data.MxDouble).MinimumValue));
                        (ReturnValue[i].Field as MxDouble).Value = (((re[i].Field as Valraria.Data.MxDouble).Value));
                        (ReturnValue[i].Field as MxDouble).Key = (((re[i].Field as Valraria.Data.MxDouble).Key));
                        (ReturnValue[i].Field as MxDouble).OptionListDefined = (((re[i].Field as Valraria.Data.MxDouble).OptionListDefined));
                        (ReturnValue[i].Field as MxDouble).OptionListExclusive = (((re[i].Field as Valraria.Data.MxDouble).OptionListExclusive));
                        (ReturnValue[i].Field as MxDouble).Mandatory = (((re[i].Field as Valraria.Data.MxDouble).Mandatory));
                        (ReturnValue[i].Field as MxDouble).OptionListId = (((re[i].Field as Valraria.Data.MxDouble).OptionListId));
                        (ReturnValue[i].Field as MxDouble).ResourceId = (((re[i].Field as Valraria.Data.MxDouble).ResourceId));
                        (ReturnValue[i].Field as MxDouble).Modifiable = (((re[i].Field as Valraria.Data.MxDouble).Modifiable));
                        (ReturnValue[i].Field as MxDouble).FieldLabel = (((re[i].Field as Valraria.Data.MxDouble).FieldLabel));
                        (ReturnValue[i].Field as MxDouble).FieldName = (((re[i].Field as Valraria.Data.MxDouble).FieldName));
                        (ReturnValue[i].Field as MxDouble).Tag = (((re[i].Field as Valraria.Data.MxDouble).Tag));

                    }
                    else if (re[i].Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        // NullPossible, TimeValue, DateValue and Value come from the source
                        // instance. MxDateTimePattern, however, is read from the
                        // Valraria.Data.MxDateTime type itself, so every MxDateTime in the output
                        // gets the same pattern whatever its source object holds.
                        ReturnValue[i].Field = new MxDateTime();
                        (ReturnValue[i].Field as MxDateTime).NullPossible = (((re[i].Field as Valraria.Data.MxDateTime).NullPossible));
                        (ReturnValue[i].Field as MxDateTime).TimeValue = (((re[i].Field as Valraria.Data.MxDateTime).TimeValue));
                        (ReturnValue[i].Field as MxDateTime).DateValue = (((re[i].Field as Valraria.Data.MxDateTime).DateValue));
                        (ReturnValue[i].Field as MxDateTime).Value = (((re[i].Field as Valraria.Data.MxDateTime).Value));
                        (ReturnValue[i].Field as MxDateTime).MxDateTimePattern = (Valraria.Data.MxDateTime.MxDateTimePattern);
                        (ReturnValue[i].Field as MxDateTime).Key = (((re[i].Field as Valraria.Data.MxDateTime).Key));
                        (ReturnValue[i].Field as MxDateTime).OptionListDefined = (((re[i].Field as Valraria.Data.MxDateTime).OptionListDefined));
                        (ReturnValue[i].Field as MxDateTime).OptionListExclusive = (((re[i].Field as Valraria.Data.MxDateTime).OptionListExclusive));
                        (ReturnValue[i].Field as MxDateTime).Mandatory = (((re[i].Field as Valraria.Data.MxDateTime).Mandatory));
                        (ReturnValue[i].Field as MxDateTime).OptionListId = (((re[i].Field as Valraria.Data.MxDateTime).OptionListId));
                        (ReturnValue[i].Field as MxDateTime).ResourceId = (((re[i].Field as Valraria.Data.MxDateTime).ResourceId));
                        (ReturnValue[i].Field as MxDateTime).Modifiable = (((re[i].Field as Valraria.Data.MxDateTime).Modifiable));
                        (ReturnValue[i].Field as MxDateTime).FieldLabel = (((re[i].Field as Valraria.Data.MxDateTime).FieldLabel));
                        (ReturnValue[i].Field as MxDateTime).FieldName = (((re[i].Field as Valraria.Data.MxDateTime).FieldName));
                        (ReturnValue[i].Field as MxDateTime).Tag = (((re[i].Field as Valraria.Data.MxDateTime).Tag));

                    }
                    else if (re[i].Field.GetType() == typeof(Valraria.Data.MxLong))
                    {
                        // MxLong follows the MxInteger pattern: Value with MinimumValue and
                        // MaximumValue, copied with no range check.
                        ReturnValue[i].Field = new MxLong();
                        (ReturnValue[i].Field as MxLong).MaximumValue = (((re[i].Field as Valraria.Data.MxLong).MaximumValue));
                        (ReturnValue[i].Field as MxLong).MinimumValue = (((re[i].Field as Valraria.Data.MxLong).MinimumValue));
                        (ReturnValue[i].Field as MxLong).Value = (((re[i].Field as Valraria.Data.MxLong).Value));
                        (ReturnValue[i].Field as MxLong).Key = (((re[i].Field as Valraria.Data.MxLong).Key));
                        (ReturnValue[i].Field as MxLong).OptionListDefined = (((re[i].Field as Valraria.Data.MxLong).OptionListDefined));
                        (ReturnValue[i].Field as MxLong).OptionListExclusive = (((re[i].Field as Valraria.Data.MxLong).OptionListExclusive));
                        (ReturnValue[i].Field as MxLong).Mandatory = (((re[i].Field as Valraria.Data.MxLong).Mandatory));
                        (ReturnValue[i].Field as MxLong).OptionListId = (((re[i].Field as Valraria.Data.MxLong).OptionListId));
                        (ReturnValue[i].Field as MxLong).ResourceId = (((re[i].Field as Valraria.Data.MxLong).ResourceId));
                        (ReturnValue[i].Field as MxLong).Modifiable = (((re[i].Field as Valraria.Data.MxLong).Modifiable));
                        (ReturnValue[i].Field as MxLong).FieldLabel = (((re[i].Field as Valraria.Data.MxLong).FieldLabel));
                        (ReturnValue[i].Field as MxLong).FieldName = (((re[i].Field as Valraria.Data.MxLong).FieldName));
                        (ReturnValue[i].Field as MxLong).Tag = (((re[i].Field as Valraria.Data.MxLong).Tag));

                    }
                    else if (re[i].Field.GetType() == typeof(Valraria.Data.MxTable))
                    {
                        // An MxTable field gets its own Option array, separate from the
                        // definition's Items above, even when both lists describe the same
                        // options.
                        ReturnValue[i].Field = new MxTable();
                        (ReturnValue[i].Field as MxTable).Items = new Option[((re[i].Field as Valraria.Data.MxTable).Items.Count)];
                        // Same per-option copy as the Items loop: a fresh Option for each source
                        // item, seven members each, in source order.
                        for (int j = 0; j < ((re[i].Field as Valraria.Data.MxTable).Items.Count); j++) 
                        {
                            (ReturnValue[i].Field as MxTable).Items[j] = new Option();
                            (ReturnValue[i].Field as MxTable).Items[j].Inactive = (((re[i].Field as Valraria.Data.MxTable).Items[j].Inactive));
                            (ReturnValue[i].Field as MxTable).Items[j].AlternateSortValue = (((re[i].Field as Valraria.Data.MxTable).Items[j].AlternateSortValue));
                            (ReturnValue[i].Field as MxTable).Items[j].FieldValue = (((re[i].Field as Valraria.Data.MxTable).Items[j].FieldValue));
                            (ReturnValue[i].Field as MxTable).Items[j].DisplayValue = (((re[i].Field as Valraria.Data.MxTable).Items[j].DisplayValue));
                            (ReturnValue[i].Field as MxTable).Items[j].InternalOptionListId = (((re[i].Field as Valraria.Data.MxTable).Items[j].InternalOptionListId));
                            (ReturnValue[i].Field as MxTable).Items[j].OptionListId = (((re[i].Field as Valraria.Data.MxTable).Items[j].OptionListId));
                            (ReturnValue[i].Field as MxTable).Items[j].Key = (((re[i].Field as Valraria.Data.MxTable).Items[j].Key));
                        }
                        (ReturnValue[i].Field as MxTable).Key = (((re[i].Field as Valraria.Data.MxTable).Key));
                        (ReturnValue[i].Field as MxTable).OptionListDefined = (((re[i].Field as Valraria.Data.MxTable).OptionListDefined));
                        (ReturnValue[i].Field as MxTable).OptionListExclusive = (((re[i].Field as Valraria.Data.MxTable).OptionListExclusive));
                        (ReturnValue[i].Field as MxTable).Mandatory = (((re[i].Field as Valraria.Data.MxTable).Mandatory));
                        (ReturnValue[i].Field as MxTable).OptionListId = (((re[i].Field as Valraria.Data.MxTable).OptionListId));
                        (ReturnValue[i].Field as MxTable).ResourceId = (((re[i].Field as Valraria.Data.MxTable).ResourceId));
                        (ReturnValue[i].Field as MxTable).Modifiable = (((re[i].Field as Valraria.Data.MxTable).Modifiable));
                        (ReturnValue[i].Field as MxTable).FieldLabel = (((re[i].Field as Valraria.Data.MxTable).FieldLabel));
                        (ReturnValue[i].Field as MxTable).FieldName = (((re[i].Field as Valraria.Data.MxTable).FieldName));
                        (ReturnValue[i].Field as MxTable).Tag = (((re[i].Field as Valraria.Data.MxTable).Tag));

                    }
                    else
                    {
                        // Reached when Field is non-null and its exact type is none of the seven
                        // handled, which includes subclasses of any of them. On this path nothing
                        // assigns ReturnValue[i].Field before these lines. They therefore write to
                        // whatever the UdfDefinition constructor left in Field, and only the ten
                        // shared members are set.
                        ReturnValue[i].Field.Key = (re[i].Field.Key);
                        ReturnValue[i].Field.OptionListDefined = (re[i].Field.OptionListDefined);
                        ReturnValue[i].Field.OptionListExclusive = (re[i].Field.OptionListExclusive);
                        ReturnValue[i].Field.Mandatory = (re[i].Field.Mandatory);
                        ReturnValue[i].Field.OptionListId = (re[i].Field.OptionListId);
                        ReturnValue[i].Field.ResourceId = (re[i].Field.ResourceId);
                        ReturnValue[i].Field.Modifiable = (re[i].Field.Modifiable);
                        ReturnValue[i].Field.FieldLabel = (re[i].Field.FieldLabel);
                        ReturnValue[i].Field.FieldName = (re[i].Field.FieldName);
                        ReturnValue[i].Field.Tag = (re[i].Field.Tag);
                    }
                }
            }
        }
        catch (Valraria.Data.MxException e)
        {
            // Only Valraria.Data.MxException is caught. If it was thrown after ReturnValue was
            // replaced, the caller gets that new, partly filled array back by ref alongside this
            // failure.
            bSuccess = false;
            // A fresh ErrorMessage is built for the SOAP reply. Only its two text members are
            // filled, and the exception object itself is not returned.
            errMsg = new ErrorMessage();
            // ErrorDetail maps to Detail and ErrorMessage maps to Message. The names differ
            // between the two types, so this pairing must be kept if either side is renamed.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // True unless the MxException handler ran. A caller should check this before using
        // ReturnValue, since a false result can arrive with a non-null, partly filled array.
        return bSuccess;
	}
}
