/*
 * Exposes a SOAP web method that fills a caller's array of user-defined field definitions by a
 * round trip through the Valraria.Data layer's LoadCurrentUserDefaultCSCaseEntryValues. First it
 * copies selected inbound properties into a fresh Valraria.Data UdfDefinitionList: the key, user
 * class and int, the flags, the tag and, where the data-layer field reports Modifiable, the typed
 * field value. It then passes that list by reference to a UdfAccess created from the login string.
 * Afterwards it rebuilds every slot of the caller's array from the returned list as new
 * service-side KeyFieldDefinition or UdfDefinition objects with new typed Mx field objects. Slot
 * order ties the two passes together, because list entry i is built from, and written back to,
 * pUdfList[i]. An MxException from the data layer becomes a false return plus an ErrorMessage, and
 * success returns true with errMsg null.
 */
using System.Web;
using System.Web.Services;
using System.Data;
using Valraria.Data;
using System.Web.Services.Protocols;


/// <summary>
///Valraria.WebService.Data
/// Helper class for the ValrariaWebService service class
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns true when the load and both copies finish, and false when an MxException is thrown,
    /// in which case errMsg carries its detail and message. pUdfList is passed by ref, but the
    /// array object itself is never replaced; its slots are overwritten in place with newly built
    /// definitions. Because [WebMethod] exposes the method through ASP.NET's SOAP stack, the ref
    /// array and the out ErrorMessage travel back to the client in the response alongside the bool.
    /// </summary>
    [WebMethod]
    public bool UdfAccessLoadCurrentUserDefaultCSCaseEntryValues(string sLoginString, ref UdfDefinition[] pUdfList, out ErrorMessage errMsg)
    {
        // Starts as success; only the MxException handler sets it to false, so any run that
        // completes the try block reports true.
        bool bRetVal = true;
        // An out parameter must be assigned on every path, and null is what callers receive on
        // success, so they should test the return value before reading errMsg.
        errMsg = null;
        // One try covers the copy in, the data-layer call and the copy back. If an MxException is
        // thrown before the copy-back loop, pUdfList is untouched. If it is thrown while copying
        // back, the slots already visited hold new objects, the current slot may be partly filled,
        // and the remaining slots keep the caller's originals.
        try
        {
            // The master object is used only to create the UdfAccess; every data-layer call below
            // goes through that accessor.
            AddressBookMaster oaddressBookMaster = GetAddressBookMaster();
            // sLoginString is passed on unchanged, and this method does no checking of it itself;
            // whatever the accessor does with it happens inside CreateUdfAccess.
            UdfAccess oUdfAccess = oaddressBookMaster.CreateUdfAccess(sLoginString);
            //Turn off Label for performance sake.
            oUdfAccess.PopulateFieldLabels = false;

            // Built fresh on each call with one entry per caller entry, in the same order, so the
            // copy-back loop can pair list entries and array slots by index.
            UdfDefinitionList oUdfDefList = new UdfDefinitionList();
            // Each caller entry is dereferenced here, reading its Key, Items, Field and flags, so
            // pUdfList and its elements are expected to be non-null. A null array or element
            // raises NullReferenceException, which the MxException handler does not catch. For an
            // empty array the loop is skipped and the data layer receives an empty list.
            for (int i = 0; i < pUdfList.Length; i++)
            {
                // Only the properties set below travel to the data layer. Everything else on the
                // caller's definition, such as FieldName, Folder, DataType, CodeId or the
                // definition-level Modifiable, is never read on the way in.
                UdfDefinition oUdf = pUdfList[i];
                int idx = 0;
                // The value returned by Add is used as the index for every write to the new entry.
                // Since exactly one entry is added per caller entry, in order, list entry i stands
                // for pUdfList[i]. For a three-element array the entries are added for slots 0, 1
                // and 2.
                idx = oUdfDefList.Add(new Valraria.Data.UdfDefinition());
                // The data-layer entry starts as a new Valraria.Data.UdfDefinition, so every
                // property not assigned in this loop keeps that object's initial value when the
                // list is handed to the load.
                oUdfDefList[idx].Key = oUdf.Key;
                // UserClass and UserInt go in from this slot and are copied back out of the same
                // list entry at the end, so they come back as the data layer leaves them.
                oUdfDefList[idx].UserClass = oUdf.UserClass;
                oUdfDefList[idx].UserInt = oUdf.UserInt;

                for (int j = 0; j < oUdf.Items.Length; j++)
                {
                }

                // Inactive and InInactiveFolder are sent as the caller set them and are read back
                // from the list entry after the load.
                oUdfDefList[idx].Inactive = oUdf.Inactive;
                oUdfDefList[idx].InInactiveFolder = oUdf.InInactiveFolder;
                // Mandatory is sent only at definition level; the typed field's own Mandatory is
                // never sent in, but it is copied back out inside each field branch.
                oUdfDefList[idx].Mandatory = oUdf.Mandatory;
                // The definition's Tag and its Field's Tag are separate values. Both are carried
                // in (the field one only inside the Modifiable check below), and both are copied
                // back separately.
                oUdfDefList[idx].Tag = oUdf.Tag;
                // The typed value is sent only when the data-layer entry's Field reports
                // Modifiable. That entry is the one just created in this iteration, so the test
                // reads the new definition's Field, not the caller's. When the test is false,
                // neither the caller's field value nor the field Tag is carried in.
                if (oUdfDefList[idx].Field.Modifiable)
                {
                    // Dispatch uses exact GetType() equality, so a field whose runtime type only
                    // derives from one of these types falls to the final else. Each branch casts
                    // the caller's field to the service type and the data-layer field to the
                    // Valraria.Data type of the same name, which needs both fields to be of the
                    // same kind. A mismatch throws InvalidCastException, which is not caught here.
                    if (oUdf.Field.GetType() == typeof(MxInteger))
                    {
                        ((Valraria.Data.MxInteger)oUdfDefList[idx].Field).Value = ((MxInteger)oUdf.Field).Value;
                        ((Valraria.Data.MxField)(Valraria.Data.MxInteger)oUdfDefList[idx].Field).Tag = ((MxInteger)oUdf.Field).Tag;
                    }
                    else if (oUdf.Field.GetType() == typeof(MxString))
                    {
                        // A null string is not written, so the data-layer field keeps the value it
                        // started with rather than being set to null. An empty string is not null
                        // and is written. The field Tag is copied either way.
                        if (((MxString)oUdf.Field).Value != null)
                            ((Valraria.Data.MxString)oUdfDefList[idx].Field).Value = ((MxString)oUdf.Field).Value;
                        ((Valraria.Data.MxField)(Valraria.Data.MxString)oUdfDefList[idx].Field).Tag = ((MxString)oUdf.Field).Tag;
                    }
                    else if (oUdf.Field.GetType() == typeof(MxBoolean))
                    {
                        ((Valraria.Data.MxBoolean)oUdfDefList[idx].Field).Value = ((MxBoolean)oUdf.Field).Value;
                        ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)oUdfDefList[idx].Field).Tag = ((MxBoolean)oUdf.Field).Tag;
                    }
                    else if (oUdf.Field.GetType() == typeof(MxDouble))
                    {
                        ((Valraria.Data.MxDouble)oUdfDefList[idx].Field).Value = ((MxDouble)oUdf.Field).Value;
                        ((Valraria.Data.MxField)(Valraria.Data.MxDouble)oUdfDefList[idx].Field).Tag = ((MxDouble)oUdf.Field).Tag;
                    }
                    else if (oUdf.Field.GetType() == typeof(MxDateTime))
                    {
                        // Each of the three parts is written only when it is non-null, in the
                        // order TimeValue, DateValue, then Value, so when all three are given
                        // Value is assigned last. A caller that sends only DateValue causes just
                        // that one setter to run, and the other two are left unwritten.
                        if (((MxDateTime)oUdf.Field).TimeValue != null)
                            ((Valraria.Data.MxDateTime)oUdfDefList[idx].Field).TimeValue = ((MxDateTime)oUdf.Field).TimeValue;
                        if (((MxDateTime)oUdf.Field).DateValue != null)
                            ((Valraria.Data.MxDateTime)oUdfDefList[idx].Field).DateValue = ((MxDateTime)oUdf.Field).DateValue;
                        if (((MxDateTime)oUdf.Field).Value != null)
                            ((Valraria.Data.MxDateTime)oUdfDefList[idx].Field).Value = ((MxDateTime)oUdf.Field).Value;
                        ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)oUdfDefList[idx].Field).Tag = ((MxDateTime)oUdf.Field).Tag;
                    }
                    else if (oUdf.Field.GetType() == typeof(MxLong))
                    {
                        ((Valraria.Data.MxLong)oUdfDefList[idx].Field).Value = ((MxLong)oUdf.Field).Value;
                        ((Valraria.Data.MxField)(Valraria.Data.MxLong)oUdfDefList[idx].Field).Tag = ((MxLong)oUdf.Field).Tag;
                    }
                    else if (oUdf.Field.GetType() == typeof(MxTable))
                    {
                        for (int m = 0; m < ((MxTable)oUdf.Field).Items.Length; m++)
                        {
                        }
                        ((Valraria.Data.MxField)(Valraria.Data.MxTable)oUdfDefList[idx].Field).Tag = ((MxTable)oUdf.Field).Tag;
                    }
                    else
                    {
                        // Field kinds that are none of the seven types tested above carry only
                        // their Tag in, and no value is transferred for them.
                        oUdfDefList[idx].Field.Tag = oUdf.Field.Tag;
                    }
                }
            }

            // This is the one data-layer call. The list is passed by ref, so the call may fill it
            // in place or substitute a different list object. Everything after this line reads
            // oUdfDefList afresh, so its count and entries after the call drive the copy back, not
            // the inbound ones.
            oUdfAccess.LoadCurrentUserDefaultCSCaseEntryValues(ref oUdfDefList);

            // Copies back by index into the caller's array. The bound is the returned list's
            // Count, and slot i of pUdfList receives list entry i. With three inbound definitions
            // and an unchanged count, slots 0 to 2 are each replaced by a newly created object.
            for (int i = 0; i < oUdfDefList.Count; i++)
            {
                // oUdf is used only for the null test and the type test; the copying below reads
                // the same entry through oUdfDefList[i] each time.
                Valraria.Data.UdfDefinition oUdf = oUdfDefList[i];
                // A null list entry clears the caller's slot to null rather than leaving the
                // original definition there, and the loop moves on to the next index.
                if (oUdf == null)
                {
                    pUdfList[i] = null;
                    continue;
                }
                // Exact type match again: only an entry whose runtime type is exactly
                // Valraria.Data.KeyFieldDefinition comes back as a service KeyFieldDefinition
                // carrying KeyFieldSortValue. Every other non-null entry, including a type derived
                // from it, takes the general branch below, where only UdfDefinition members are
                // copied.
                if (oUdf.GetType() == typeof(Valraria.Data.KeyFieldDefinition))
                {
                    // A new service object replaces whatever the caller put in this slot, so a
                    // plain UdfDefinition sent in can come back as a KeyFieldDefinition. The
                    // copies that follow match the general branch plus KeyFieldSortValue. The
                    // chained casts only change the static type used to reach each property.
                    pUdfList[i] = new KeyFieldDefinition();
                    ((KeyFieldDefinition)pUdfList[i]).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).KeyFieldSortValue;
                    ((KeyFieldDefinition)pUdfList[i]).CodeId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).CodeId;
                    ((KeyFieldDefinition)pUdfList[i]).AnnuallyRecurringNoYear = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).AnnuallyRecurringNoYear;
                    ((KeyFieldDefinition)pUdfList[i]).AnnuallyRecurringWithYear = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).AnnuallyRecurringWithYear;
                    ((KeyFieldDefinition)pUdfList[i]).MaximumCharacters = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).MaximumCharacters;
                    ((KeyFieldDefinition)pUdfList[i]).Encrypted = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Encrypted;
                    ((KeyFieldDefinition)pUdfList[i]).AlternateSortValue = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).AlternateSortValue;
                    ((KeyFieldDefinition)pUdfList[i]).UserClass = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).UserClass;
                    ((KeyFieldDefinition)pUdfList[i]).UserInt = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).UserInt;

                    ((KeyFieldDefinition)pUdfList[i]).Items = new Option[((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Items.Count];
                    // The definition-level option list is rebuilt into a new Option array sized to
                    // the source Count. Each new Option receives Inactive, AlternateSortValue,
                    // FieldValue, DisplayValue, InternalOptionListId, OptionListId and Key.
                    for (int j = 0; j < ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Items.Count; j++)
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Items[j] = new Option();
                        ((KeyFieldDefinition)pUdfList[i]).Items[j].Inactive = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Items[j].Inactive;
                        ((KeyFieldDefinition)pUdfList[i]).Items[j].AlternateSortValue = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Items[j].AlternateSortValue;
                        ((KeyFieldDefinition)pUdfList[i]).Items[j].FieldValue = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Items[j].FieldValue;
                        ((KeyFieldDefinition)pUdfList[i]).Items[j].DisplayValue = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Items[j].DisplayValue;
                        ((KeyFieldDefinition)pUdfList[i]).Items[j].InternalOptionListId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Items[j].InternalOptionListId;
                        ((KeyFieldDefinition)pUdfList[i]).Items[j].OptionListId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Items[j].OptionListId;
                        ((KeyFieldDefinition)pUdfList[i]).Items[j].Key = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Items[j].Key;
                    }
                    ((KeyFieldDefinition)pUdfList[i]).TypeId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).TypeId;
                    ((KeyFieldDefinition)pUdfList[i]).DataType = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).DataType;
                    ((KeyFieldDefinition)pUdfList[i]).Owner = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Owner;
                    ((KeyFieldDefinition)pUdfList[i]).Key = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Key;
                    ((KeyFieldDefinition)pUdfList[i]).Folder = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Folder;
                    ((KeyFieldDefinition)pUdfList[i]).SingleSelect = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).SingleSelect;
                    ((KeyFieldDefinition)pUdfList[i]).Inactive = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Inactive;
                    ((KeyFieldDefinition)pUdfList[i]).InInactiveFolder = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).InInactiveFolder;
                    ((KeyFieldDefinition)pUdfList[i]).Mandatory = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Mandatory;
                    ((KeyFieldDefinition)pUdfList[i]).Modifiable = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Modifiable;
                    ((KeyFieldDefinition)pUdfList[i]).FieldName = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).FieldName;
                    ((KeyFieldDefinition)pUdfList[i]).Tag = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Tag;
                    // A null data-layer field maps to a null service field. Otherwise a new typed
                    // field of the matching service class is created, its type-specific settings
                    // are copied, and the common MxField properties follow. These branches mirror
                    // the typed-field branches of the general copy further down.
                    if (((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field == null)
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Field = null;
                    }
                    else if (((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Field = new MxInteger();
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Value;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).MaximumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).MaximumValue;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).MinimumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).MinimumValue;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Key;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).OptionListDefined;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).OptionListExclusive;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Mandatory;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).OptionListId;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).ResourceId;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Modifiable;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).FieldLabel;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).FieldName;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field.GetType() == typeof(Valraria.Data.MxString))
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Field = new MxString();
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).MustBeUserOrGroupKey;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).MustBeUserKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).MustBeUserKey;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).MaximumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).MaximumCharacters;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).MinimumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).MinimumCharacters;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Value;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Key;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).OptionListDefined;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).OptionListExclusive;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Mandatory;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).OptionListId;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).ResourceId;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Modifiable;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).FieldLabel;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).FieldName;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Field = new MxBoolean();
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Value;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Key;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).OptionListDefined;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).OptionListExclusive;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Mandatory;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).OptionListId;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).ResourceId;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Modifiable;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).FieldLabel;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).FieldName;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Field = new MxDouble();
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).DecimalPlaces = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).DecimalPlaces;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).MaximumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).MaximumValue;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).MinimumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).MinimumValue;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Value;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Key;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).OptionListDefined;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).OptionListExclusive;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Mandatory;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).OptionListId;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).ResourceId;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Modifiable;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).FieldLabel;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).FieldName;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Field = new MxDateTime();
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).NullPossible = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).NullPossible;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).TimeValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).TimeValue;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).DateValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).DateValue;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Value;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Key;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).OptionListDefined;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).OptionListExclusive;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Mandatory;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).OptionListId;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).ResourceId;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Modifiable;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).FieldLabel;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).FieldName;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field.GetType() == typeof(Valraria.Data.MxLong))
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Field = new MxLong();
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).MaximumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).MaximumValue;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).MinimumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).MinimumValue;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Value;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Key;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).OptionListDefined;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).OptionListExclusive;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Mandatory;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).OptionListId;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).ResourceId;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Modifiable;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).FieldLabel;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).FieldName;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field.GetType() == typeof(Valraria.Data.MxTable))
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Field = new MxTable();

                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items = new Option[((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Items.Count];
                        // A table field gets its own Option array, rebuilt item by item from the
                        // field's Items the same way as the definition-level list above. The two
                        // arrays are separate objects.
                        for (int j = 0; j < ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Items.Count; j++)
                        {
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j] = new Option();
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].Inactive = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Items[j].Inactive;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Items[j].AlternateSortValue;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].FieldValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Items[j].FieldValue;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].DisplayValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Items[j].DisplayValue;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Items[j].InternalOptionListId;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Items[j].OptionListId;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].Key = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Items[j].Key;
                        }

                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Key;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).OptionListDefined;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).OptionListExclusive;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Mandatory;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).OptionListId;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).ResourceId;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Modifiable;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).FieldLabel;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).FieldName;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field).Tag;
                    }
                    else
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Field.Key = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field.Key;
                        ((KeyFieldDefinition)pUdfList[i]).Field.OptionListDefined = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field.OptionListDefined;
                        ((KeyFieldDefinition)pUdfList[i]).Field.OptionListExclusive = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field.OptionListExclusive;
                        ((KeyFieldDefinition)pUdfList[i]).Field.Mandatory = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field.Mandatory;
                        ((KeyFieldDefinition)pUdfList[i]).Field.OptionListId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field.OptionListId;
                        ((KeyFieldDefinition)pUdfList[i]).Field.ResourceId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field.ResourceId;
                        ((KeyFieldDefinition)pUdfList[i]).Field.Modifiable = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field.Modifiable;
                        ((KeyFieldDefinition)pUdfList[i]).Field.FieldLabel = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field.FieldLabel;
                        ((KeyFieldDefinition)pUdfList[i]).Field.FieldName = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field.FieldName;
                        ((KeyFieldDefinition)pUdfList[i]).Field.Tag = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)oUdfDefList[i]).Field.Tag;

                    }
                }
                else
                {
                    // This is the general path for every non-null entry that is not exactly a
                    // KeyFieldDefinition. The slot gets a fresh service UdfDefinition, so the
                    // caller's inbound object is dropped from the result and only values read from
                    // the list entry appear in it.
                    pUdfList[i] = new UdfDefinition();
                    // CodeId, the two recurrence flags, MaximumCharacters, Encrypted and
                    // AlternateSortValue come only from the data layer, because none of them was
                    // sent in.
                    pUdfList[i].CodeId = oUdfDefList[i].CodeId;
                    pUdfList[i].AnnuallyRecurringNoYear = oUdfDefList[i].AnnuallyRecurringNoYear;
                    pUdfList[i].AnnuallyRecurringWithYear = oUdfDefList[i].AnnuallyRecurringWithYear;
                    pUdfList[i].MaximumCharacters = oUdfDefList[i].MaximumCharacters;
                    pUdfList[i].Encrypted = oUdfDefList[i].Encrypted;
                    pUdfList[i].AlternateSortValue = oUdfDefList[i].AlternateSortValue;
                    // These two round-trip through the list entry that was built from this same
                    // slot.
                    pUdfList[i].UserClass = oUdfDefList[i].UserClass;
                    pUdfList[i].UserInt = oUdfDefList[i].UserInt;

                    // Items is a collection with Count on the data-layer side and an array on the
                    // service type. A new array of exactly Count elements is allocated and filled,
                    // so a Count of 0 gives the caller an empty array, not null.
                    pUdfList[i].Items = new Option[oUdfDefList[i].Items.Count];
                    for (int j = 0; j < oUdfDefList[i].Items.Count; j++)
                    {
                        // Each element is a newly created Option, so the returned array shares no
                        // Option objects with the data-layer list, only the copied property
                        // values.
                        pUdfList[i].Items[j] = new Option();
                        pUdfList[i].Items[j].Inactive = oUdfDefList[i].Items[j].Inactive;
                        pUdfList[i].Items[j].AlternateSortValue = oUdfDefList[i].Items[j].AlternateSortValue;
                        pUdfList[i].Items[j].FieldValue = oUdfDefList[i].Items[j].FieldValue;
                        pUdfList[i].Items[j].DisplayValue = oUdfDefList[i].Items[j].DisplayValue;
                        pUdfList[i].Items[j].InternalOptionListId = oUdfDefList[i].Items[j].InternalOptionListId;
                        pUdfList[i].Items[j].OptionListId = oUdfDefList[i].Items[j].OptionListId;
                        pUdfList[i].Items[j].Key = oUdfDefList[i].Items[j].Key;
                    }

                    // TypeId, DataType, Owner, Folder, SingleSelect, FieldName and the
                    // definition-level Modifiable are set only on the way out; whatever the caller
                    // held in them before the call is replaced.
                    pUdfList[i].TypeId = oUdfDefList[i].TypeId;
                    pUdfList[i].DataType = oUdfDefList[i].DataType;
                    pUdfList[i].Owner = oUdfDefList[i].Owner;
                    // Key is read back from the list entry; if the load leaves the entry's Key
                    // alone, the slot gets back the Key it sent in.
                    pUdfList[i].Key = oUdfDefList[i].Key;
                    pUdfList[i].Folder = oUdfDefList[i].Folder;
                    pUdfList[i].SingleSelect = oUdfDefList[i].SingleSelect;
                    pUdfList[i].Inactive = oUdfDefList[i].Inactive;
                    pUdfList[i].InInactiveFolder = oUdfDefList[i].InInactiveFolder;
                    pUdfList[i].Mandatory = oUdfDefList[i].Mandatory;
                    // The definition-level Modifiable is copied here, and the typed field's own
                    // Modifiable is copied separately inside each branch below; the two are not
                    // combined.
                    pUdfList[i].Modifiable = oUdfDefList[i].Modifiable;
                    pUdfList[i].FieldName = oUdfDefList[i].FieldName;
                    pUdfList[i].Tag = oUdfDefList[i].Tag;
                    // The field kind is chosen by the exact runtime type of the data-layer field.
                    // Each branch creates the matching service field, copies type-specific
                    // settings first, then the ten common MxField properties from Key through Tag.
                    if (oUdfDefList[i].Field == null)
                    {
                        // A null data-layer field gives a null service field, so callers reading
                        // the result should check Field before casting it.
                        pUdfList[i].Field = null;
                    }
                    else if (oUdfDefList[i].Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        // An integer field comes back with its value and both bounds before the
                        // common properties. A field holding 5 with bounds 1 and 10 returns Value
                        // 5, MinimumValue 1 and MaximumValue 10.
                        pUdfList[i].Field = new MxInteger();
                        ((MxInteger)pUdfList[i].Field).Value = ((Valraria.Data.MxInteger)oUdfDefList[i].Field).Value;
                        ((MxInteger)pUdfList[i].Field).MaximumValue = ((Valraria.Data.MxInteger)oUdfDefList[i].Field).MaximumValue;
                        ((MxInteger)pUdfList[i].Field).MinimumValue = ((Valraria.Data.MxInteger)oUdfDefList[i].Field).MinimumValue;
                        ((MxInteger)pUdfList[i].Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)oUdfDefList[i].Field).Key;
                        ((MxInteger)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)oUdfDefList[i].Field).OptionListDefined;
                        ((MxInteger)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)oUdfDefList[i].Field).OptionListExclusive;
                        ((MxInteger)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)oUdfDefList[i].Field).Mandatory;
                        ((MxInteger)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)oUdfDefList[i].Field).OptionListId;
                        ((MxInteger)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)oUdfDefList[i].Field).ResourceId;
                        ((MxInteger)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)oUdfDefList[i].Field).Modifiable;
                        ((MxInteger)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)oUdfDefList[i].Field).FieldLabel;
                        ((MxInteger)pUdfList[i].Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)oUdfDefList[i].Field).FieldName;
                        ((MxInteger)pUdfList[i].Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)oUdfDefList[i].Field).Tag;
                    }
                    else if (oUdfDefList[i].Field.GetType() == typeof(Valraria.Data.MxString))
                    {
                        // A string field returns MustBeUserOrGroupKey, MustBeUserKey, both
                        // character limits and Value. Unlike the inbound copy, Value is assigned
                        // without a null test, so a null data-layer value comes back as null.
                        pUdfList[i].Field = new MxString();
                        ((MxString)pUdfList[i].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)oUdfDefList[i].Field).MustBeUserOrGroupKey;
                        ((MxString)pUdfList[i].Field).MustBeUserKey = ((Valraria.Data.MxString)oUdfDefList[i].Field).MustBeUserKey;
                        ((MxString)pUdfList[i].Field).MaximumCharacters = ((Valraria.Data.MxString)oUdfDefList[i].Field).MaximumCharacters;
                        ((MxString)pUdfList[i].Field).MinimumCharacters = ((Valraria.Data.MxString)oUdfDefList[i].Field).MinimumCharacters;
                        ((MxString)pUdfList[i].Field).Value = ((Valraria.Data.MxString)oUdfDefList[i].Field).Value;
                        ((MxString)pUdfList[i].Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxString)oUdfDefList[i].Field).Key;
                        ((MxString)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxString)oUdfDefList[i].Field).OptionListDefined;
                        ((MxString)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxString)oUdfDefList[i].Field).OptionListExclusive;
                        ((MxString)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxString)oUdfDefList[i].Field).Mandatory;
                        ((MxString)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxString)oUdfDefList[i].Field).OptionListId;
                        ((MxString)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxString)oUdfDefList[i].Field).ResourceId;
                        ((MxString)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxString)oUdfDefList[i].Field).Modifiable;
                        ((MxString)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxString)oUdfDefList[i].Field).FieldLabel;
                        ((MxString)pUdfList[i].Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxString)oUdfDefList[i].Field).FieldName;
                        ((MxString)pUdfList[i].Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxString)oUdfDefList[i].Field).Tag;
                    }
                    else if (oUdfDefList[i].Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        // A boolean field has no limits, so only Value precedes the common
                        // properties.
                        pUdfList[i].Field = new MxBoolean();
                        ((MxBoolean)pUdfList[i].Field).Value = ((Valraria.Data.MxBoolean)oUdfDefList[i].Field).Value;
                        ((MxBoolean)pUdfList[i].Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)oUdfDefList[i].Field).Key;
                        ((MxBoolean)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)oUdfDefList[i].Field).OptionListDefined;
                        ((MxBoolean)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)oUdfDefList[i].Field).OptionListExclusive;
                        ((MxBoolean)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)oUdfDefList[i].Field).Mandatory;
                        ((MxBoolean)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)oUdfDefList[i].Field).OptionListId;
                        ((MxBoolean)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)oUdfDefList[i].Field).ResourceId;
                        ((MxBoolean)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)oUdfDefList[i].Field).Modifiable;
                        ((MxBoolean)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)oUdfDefList[i].Field).FieldLabel;
                        ((MxBoolean)pUdfList[i].Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)oUdfDefList[i].Field).FieldName;
                        ((MxBoolean)pUdfList[i].Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)oUdfDefList[i].Field).Tag;
                    }
                    else if (oUdfDefList[i].Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        // A double field also carries DecimalPlaces with its bounds, and the value
                        // is copied as is with no rounding here. A Value of 2.345 with
                        // DecimalPlaces 2 is returned as 2.345.
                        pUdfList[i].Field = new MxDouble();
                        ((MxDouble)pUdfList[i].Field).DecimalPlaces = ((Valraria.Data.MxDouble)oUdfDefList[i].Field).DecimalPlaces;
                        ((MxDouble)pUdfList[i].Field).MaximumValue = ((Valraria.Data.MxDouble)oUdfDefList[i].Field).MaximumValue;
                        ((MxDouble)pUdfList[i].Field).MinimumValue = ((Valraria.Data.MxDouble)oUdfDefList[i].Field).MinimumValue;
                        ((MxDouble)pUdfList[i].Field).Value = ((Valraria.Data.MxDouble)oUdfDefList[i].Field).Value;
                        ((MxDouble)pUdfList[i].Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)oUdfDefList[i].Field).Key;
                        ((MxDouble)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)oUdfDefList[i].Field).OptionListDefined;
                        ((MxDouble)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)oUdfDefList[i].Field).OptionListExclusive;
                        ((MxDouble)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)oUdfDefList[i].Field).Mandatory;
                        ((MxDouble)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)oUdfDefList[i].Field).OptionListId;
                        ((MxDouble)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)oUdfDefList[i].Field).ResourceId;
                        ((MxDouble)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)oUdfDefList[i].Field).Modifiable;
                        ((MxDouble)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)oUdfDefList[i].Field).FieldLabel;
                        ((MxDouble)pUdfList[i].Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)oUdfDefList[i].Field).FieldName;
                        ((MxDouble)pUdfList[i].Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)oUdfDefList[i].Field).Tag;
                    }
                    else if (oUdfDefList[i].Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        // A date-time field copies NullPossible and the three value forms in the
                        // same TimeValue, DateValue, Value order as on the way in, but with no
                        // null tests. MxDateTimePattern is not read from the source field; it
                        // comes from the static Valraria.Data.MxDateTime.MxDateTimePattern, so
                        // every returned date-time field gets that same pattern.
                        pUdfList[i].Field = new MxDateTime();
                        ((MxDateTime)pUdfList[i].Field).NullPossible = ((Valraria.Data.MxDateTime)oUdfDefList[i].Field).NullPossible;
                        ((MxDateTime)pUdfList[i].Field).TimeValue = ((Valraria.Data.MxDateTime)oUdfDefList[i].Field).TimeValue;
                        ((MxDateTime)pUdfList[i].Field).DateValue = ((Valraria.Data.MxDateTime)oUdfDefList[i].Field).DateValue;
                        ((MxDateTime)pUdfList[i].Field).Value = ((Valraria.Data.MxDateTime)oUdfDefList[i].Field).Value;
                        ((MxDateTime)pUdfList[i].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)pUdfList[i].Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)oUdfDefList[i].Field).Key;
                        ((MxDateTime)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)oUdfDefList[i].Field).OptionListDefined;
                        ((MxDateTime)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)oUdfDefList[i].Field).OptionListExclusive;
                        ((MxDateTime)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)oUdfDefList[i].Field).Mandatory;
                        ((MxDateTime)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)oUdfDefList[i].Field).OptionListId;
                        ((MxDateTime)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)oUdfDefList[i].Field).ResourceId;
                        ((MxDateTime)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)oUdfDefList[i].Field).Modifiable;
                        ((MxDateTime)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)oUdfDefList[i].Field).FieldLabel;
                        ((MxDateTime)pUdfList[i].Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)oUdfDefList[i].Field).FieldName;
                        ((MxDateTime)pUdfList[i].Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)oUdfDefList[i].Field).Tag;
                    }
                    else if (oUdfDefList[i].Field.GetType() == typeof(Valraria.Data.MxLong))
                    {
                        // A long field follows the integer branch: the bounds and Value first,
                        // then the common properties.
                        pUdfList[i].Field = new MxLong();
                        ((MxLong)pUdfList[i].Field).MaximumValue = ((Valraria.Data.MxLong)oUdfDefList[i].Field).MaximumValue;
                        ((MxLong)pUdfList[i].Field).MinimumValue = ((Valraria.Data.MxLong)oUdfDefList[i].Field).MinimumValue;
                        ((MxLong)pUdfList[i].Field).Value = ((Valraria.Data.MxLong)oUdfDefList[i].Field).Value;
                        ((MxLong)pUdfList[i].Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxLong)oUdfDefList[i].Field).Key;
                        ((MxLong)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxLong)oUdfDefList[i].Field).OptionListDefined;
                        ((MxLong)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxLong)oUdfDefList[i].Field).OptionListExclusive;
                        ((MxLong)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxLong)oUdfDefList[i].Field).Mandatory;
                        ((MxLong)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxLong)oUdfDefList[i].Field).OptionListId;
                        ((MxLong)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxLong)oUdfDefList[i].Field).ResourceId;
                        ((MxLong)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxLong)oUdfDefList[i].Field).Modifiable;
                        ((MxLong)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxLong)oUdfDefList[i].Field).FieldLabel;
                        ((MxLong)pUdfList[i].Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxLong)oUdfDefList[i].Field).FieldName;
                        ((MxLong)pUdfList[i].Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxLong)oUdfDefList[i].Field).Tag;
                    }
                    else if (oUdfDefList[i].Field.GetType() == typeof(Valraria.Data.MxTable))
                    {
                        // A table field's Option array is rebuilt from the field's own Items list,
                        // separately from the definition-level Items copied earlier for this slot.
                        pUdfList[i].Field = new MxTable();

                        ((MxTable)pUdfList[i].Field).Items = new Option[((Valraria.Data.MxTable)oUdfDefList[i].Field).Items.Count];
                        for (int j = 0; j < ((Valraria.Data.MxTable)oUdfDefList[i].Field).Items.Count; j++)
                        {
                            ((MxTable)pUdfList[i].Field).Items[j] = new Option();
                            ((MxTable)pUdfList[i].Field).Items[j].Inactive = ((Valraria.Data.MxTable)oUdfDefList[i].Field).Items[j].Inactive;
                            ((MxTable)pUdfList[i].Field).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)oUdfDefList[i].Field).Items[j].AlternateSortValue;
                            ((MxTable)pUdfList[i].Field).Items[j].FieldValue = ((Valraria.Data.MxTable)oUdfDefList[i].Field).Items[j].FieldValue;
                            ((MxTable)pUdfList[i].Field).Items[j].DisplayValue = ((Valraria.Data.MxTable)oUdfDefList[i].Field).Items[j].DisplayValue;
                            ((MxTable)pUdfList[i].Field).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)oUdfDefList[i].Field).Items[j].InternalOptionListId;
                            ((MxTable)pUdfList[i].Field).Items[j].OptionListId = ((Valraria.Data.MxTable)oUdfDefList[i].Field).Items[j].OptionListId;
                            ((MxTable)pUdfList[i].Field).Items[j].Key = ((Valraria.Data.MxTable)oUdfDefList[i].Field).Items[j].Key;
                        }

                        ((MxTable)pUdfList[i].Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxTable)oUdfDefList[i].Field).Key;
                        ((MxTable)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxTable)oUdfDefList[i].Field).OptionListDefined;
                        ((MxTable)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxTable)oUdfDefList[i].Field).OptionListExclusive;
                        ((MxTable)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxTable)oUdfDefList[i].Field).Mandatory;
                        ((MxTable)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxTable)oUdfDefList[i].Field).OptionListId;
                        ((MxTable)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxTable)oUdfDefList[i].Field).ResourceId;
                        ((MxTable)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxTable)oUdfDefList[i].Field).Modifiable;
                        ((MxTable)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxTable)oUdfDefList[i].Field).FieldLabel;
                        ((MxTable)pUdfList[i].Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxTable)oUdfDefList[i].Field).FieldName;
                        ((MxTable)pUdfList[i].Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxTable)oUdfDefList[i].Field).Tag;
                    }
                    else
                    {
                        // In this fallback the entry was just created above and its Field is
                        // never assigned, so it is used as whatever the new UdfDefinition starts
                        // with. Only the MxField base properties are copied; subtype-specific
                        // values are not.
                        pUdfList[i].Field.Key = oUdfDefList[i].Field.Key;
                        pUdfList[i].Field.OptionListDefined = oUdfDefList[i].Field.OptionListDefined;
                        pUdfList[i].Field.OptionListExclusive = oUdfDefList[i].Field.OptionListExclusive;
                        pUdfList[i].Field.Mandatory = oUdfDefList[i].Field.Mandatory;
                        pUdfList[i].Field.OptionListId = oUdfDefList[i].Field.OptionListId;
                        pUdfList[i].Field.ResourceId = oUdfDefList[i].Field.ResourceId;
                        pUdfList[i].Field.Modifiable = oUdfDefList[i].Field.Modifiable;
                        pUdfList[i].Field.FieldLabel = oUdfDefList[i].Field.FieldLabel;
                        pUdfList[i].Field.FieldName = oUdfDefList[i].Field.FieldName;
                        pUdfList[i].Field.Tag = oUdfDefList[i].Field.Tag;
                    }
                }
            }
        }
        catch (MxException oMxException)
        {
            // Only MxException is handled here; its ErrorDetail and ErrorMessage are passed on to
            // the caller. Any other exception, such as a failed cast or a null dereference in the
            // copy loops, leaves the method unhandled and reaches the SOAP client as a fault
            // rather than as a false return.
            bRetVal = false;
            // errMsg is created only here, so a non-null errMsg always comes with a false return
            // value.
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxException.ErrorDetail;
            errMsg.Message = oMxException.ErrorMessage;
        }
        // True means the load and both copies finished and pUdfList holds the rebuilt definitions.
        // False means an MxException was caught at some point in the try block.
        return bRetVal;
    }

}
