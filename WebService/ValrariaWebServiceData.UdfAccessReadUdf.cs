/*
 * Reads one user-defined field through the data layer and hands the result back in the service's
 * own types. The unqualified types the caller exchanges and the Valraria.Data types the data layer
 * uses are separate classes, so every value crosses over member by member. The caller's definition
 * becomes a new data-layer definition, keyed or plain according to its exact runtime type. ReadUdf
 * is then called on a UdfAccess built from the login string, with that definition and sParentKey.
 * Afterwards the definition as it stands is copied back into pUdfDefinition, and the returned
 * field is rebuilt as a new service-side object in ReturnValue.
 */
using Valraria.Data;
using System.Web.Services;
using System;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns true when the whole path completes, and false only when the data layer raises
    /// MxException, in which case errMsg carries that exception's detail and message. On success,
    /// pUdfDefinition is the same object the caller sent, now overwritten member by member.
    /// ReturnValue then holds a newly built field and errMsg is null. pUdfDefinition must be
    /// non-null on entry, because its type test dereferences it at once. The incoming value of
    /// ReturnValue is never read.
    /// </summary>
    [WebMethod]
    public Boolean UdfAccessReadUdf(String sLoginString, ref UdfDefinition pUdfDefinition, String sParentKey, ref MxField ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as success. Only the MxException handler below clears it, so any run that reaches
        // the end of the try block reports true.
        Boolean returnCode = true;
        // The out parameter has to be assigned on every path. Null is what a successful call hands
        // back, and the handler replaces it only on failure.
        errMsg = null;
        // Only Valraria.Data.MxException is caught. Other exceptions are not turned into a false
        // result and leave the method unhandled. Examples are a NullReferenceException from a null
        // pUdfDefinition, a null Items array or a null read result, or an InvalidCastException
        // when def.Field and the caller's field differ in kind.
        try
        {
            // The master object is fetched for each call and used here only to create the access
            // object for this one read.
            AddressBookMaster AddressBookMaster = GetAddressBookMaster();
            // A new access object is created from the caller's login string on every call, so this
            // method keeps no access state between requests. udfAccess serves only the single
            // ReadUdf call further down.
            UdfAccess udfAccess = AddressBookMaster.CreateUdfAccess(sLoginString);
            // The flag is switched off on the access object before the read, so ReadUdf runs with
            // field-label population disabled. The FieldLabel values copied back later are
            // whatever the data layer supplies under that setting.
            udfAccess.PopulateFieldLabels=false;
            // Holds the data-layer definition built from the caller's input. It is the argument to
            // ReadUdf, and afterwards it is the only source for the definition members copied
            // back. So the caller receives def's state as it stands once ReadUdf returns, not the
            // state that was sent in.
            Valraria.Data.UdfDefinition def;
            // An exact runtime type test, not an is-check. Only an object whose type is exactly
            // KeyFieldDefinition takes the keyed branch. A plain UdfDefinition, or any other
            // subclass, goes to the general branch, where KeyFieldSortValue is neither sent nor
            // returned.
            if (pUdfDefinition.GetType() == typeof(KeyFieldDefinition))
            {

                // The data-layer definition starts in its constructor's default state, including
                // its Field object. Only the members assigned below come from the caller.
                def = new Valraria.Data.KeyFieldDefinition();
                // A null sort value from the caller is skipped, so the default already in def is
                // kept instead of being overwritten with null.
                if (((KeyFieldDefinition)pUdfDefinition).KeyFieldSortValue != null)
                    ((Valraria.Data.KeyFieldDefinition)def).KeyFieldSortValue = ((KeyFieldDefinition)pUdfDefinition).KeyFieldSortValue;
                // UserClass and UserInt go through in both directions. They are set here from the
                // caller and copied back from def after the read.
                def.UserClass = ((KeyFieldDefinition)pUdfDefinition).UserClass;
                def.UserInt = ((KeyFieldDefinition)pUdfDefinition).UserInt;
                for (int i = 0; i < ((KeyFieldDefinition)pUdfDefinition).Items.Length; i++)
                {
                }

                // With the Tag below, these flags are the only definition-level members carried
                // into the read. Key, FieldName, TypeId, Folder and the other members the caller
                // sends never reach def. They are simply overwritten from def on the way back.
                def.Inactive = ((KeyFieldDefinition)pUdfDefinition).Inactive;
                def.InInactiveFolder = ((KeyFieldDefinition)pUdfDefinition).InInactiveFolder;
                def.Mandatory = ((KeyFieldDefinition)pUdfDefinition).Mandatory;
                def.Tag = ((KeyFieldDefinition)pUdfDefinition).Tag;
                // The test reads def's own Field, the one the data-layer constructor created, not
                // the caller's field. Whether the caller's value is applied at all therefore
                // depends on that default field's Modifiable flag. When the flag is false, neither
                // the value nor the field's Tag is copied in.
                if (def.Field.Modifiable)
                {
                    // Dispatch compares the caller's field type exactly. Each branch casts
                    // def.Field to the matching data-layer type, so def.Field must already be of
                    // the same kind. If def.Field were an MxString while the caller sent an
                    // MxInteger, that cast would throw InvalidCastException.
                    if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxInteger))
                    {
                        ((Valraria.Data.MxInteger)def.Field).Value = ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).Value;
                        // In every typed branch the field's Tag travels with its value, so a tag
                        // the caller set on the field reaches def.Field together with the value.
                        def.Field.Tag = ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).Tag;

                    }
                    else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxString))
                    {
                        // A string is copied only when it is non-null. A caller that sends a null
                        // value leaves def.Field's own value in place rather than clearing it.
                        if (((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Value != null)
                            ((Valraria.Data.MxString)def.Field).Value = ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Value;
                        def.Field.Tag = ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Tag;

                    }
                    else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxBoolean))
                    {
                        ((Valraria.Data.MxBoolean)def.Field).Value = ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).Value;
                        // Boolean values have no null guard and are copied as they arrive, like
                        // the integer, double and long values.
                        def.Field.Tag = ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).Tag;

                    }
                    else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxDouble))
                    {
                        ((Valraria.Data.MxDouble)def.Field).Value = ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).Value;
                        // The double value is copied as is. No DecimalPlaces or limit from the
                        // caller is applied on the way in; those flow only outward.
                        def.Field.Tag = ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).Tag;

                    }
                    else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxDateTime))
                    {
                        // Time, date and full value are each checked and applied separately, and a
                        // null part is skipped. A caller sending only DateValue changes just that
                        // part, and the other two stay as def.Field had them. When all three are
                        // sent, Value is the last one written.
                        if (((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).TimeValue != null)
                            ((Valraria.Data.MxDateTime)def.Field).TimeValue = ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).TimeValue;
                        if (((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).DateValue != null)
                            ((Valraria.Data.MxDateTime)def.Field).DateValue = ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).DateValue;
                        if (((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Value != null)
                            ((Valraria.Data.MxDateTime)def.Field).Value = ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Value;
                        // The tag is copied even when all three date parts were null and nothing
                        // else changed.
                        def.Field.Tag = ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Tag;

                    }
                    else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxLong))
                    {
                        ((Valraria.Data.MxLong)def.Field).Value = ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).Value;
                        // Long values follow the integer branch: the value and Tag are copied
                        // without a null check.
                        def.Field.Tag = ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).Tag;

                    }
                    else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxTable))
                    {
                        for (int i = 0; i < ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items.Length; i++)
                        { }
                        // For a table field only the Tag is carried in. The caller's option
                        // entries are not copied into def.Field.
                        def.Field.Tag = ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Tag;

                    }
                    else
                    {
                        // Any field type not matched above, including a plain MxField, contributes
                        // only its Tag to the read.
                        def.Field.Tag = ((KeyFieldDefinition)pUdfDefinition).Field.Tag;
                    }
                }
            }
            else
            {
                // The general path, taken for every definition whose exact type is not
                // KeyFieldDefinition. It mirrors the keyed path, minus KeyFieldSortValue.
                def = new Valraria.Data.UdfDefinition();
                def.UserClass = pUdfDefinition.UserClass;
                // UserClass and UserInt pass through unchanged here and are copied back from def
                // after the read, as in the keyed path.
                def.UserInt = pUdfDefinition.UserInt;
                for (int i = 0; i < pUdfDefinition.Items.Length; i++)
                {
                }

                // Same flags and tag as the keyed path. Every definition member not assigned here
                // keeps the data-layer default until ReadUdf runs.
                def.Inactive = pUdfDefinition.Inactive;
                def.InInactiveFolder = pUdfDefinition.InInactiveFolder;
                def.Mandatory = pUdfDefinition.Mandatory;
                def.Tag = pUdfDefinition.Tag;
                // Same rule as the keyed path. The caller's field value is applied only when the
                // default Field of the new def reports Modifiable. Each typed branch below casts
                // def.Field to the kind of the caller's field, so the two must match.
                if (def.Field.Modifiable)
                {
                    if (pUdfDefinition.Field.GetType() == typeof(MxInteger))
                    {
                        ((Valraria.Data.MxInteger)def.Field).Value = ((MxInteger)pUdfDefinition.Field).Value;
                        // The integer value goes in without a null check, together with the
                        // field's Tag.
                        def.Field.Tag = ((MxInteger)pUdfDefinition.Field).Tag;

                    }
                    else if (pUdfDefinition.Field.GetType() == typeof(MxString))
                    {
                        // Null strings are skipped, so def.Field keeps its own value. The numeric
                        // and boolean branches copy their value unconditionally.
                        if (((MxString)pUdfDefinition.Field).Value != null)
                            ((Valraria.Data.MxString)def.Field).Value = ((MxString)pUdfDefinition.Field).Value;
                        // The tag is applied whether or not the string value was.
                        def.Field.Tag = ((MxString)pUdfDefinition.Field).Tag;

                    }
                    else if (pUdfDefinition.Field.GetType() == typeof(MxBoolean))
                    {
                        ((Valraria.Data.MxBoolean)def.Field).Value = ((MxBoolean)pUdfDefinition.Field).Value;
                        // The boolean value and tag are copied as sent.
                        def.Field.Tag = ((MxBoolean)pUdfDefinition.Field).Tag;

                    }
                    else if (pUdfDefinition.Field.GetType() == typeof(MxDouble))
                    {
                        ((Valraria.Data.MxDouble)def.Field).Value = ((MxDouble)pUdfDefinition.Field).Value;
                        // Only the value and tag of a double go in. DecimalPlaces and the limits
                        // are taken from def.Field on the way back.
                        def.Field.Tag = ((MxDouble)pUdfDefinition.Field).Tag;

                    }
                    else if (pUdfDefinition.Field.GetType() == typeof(MxDateTime))
                    {
                        // Each date part is applied only when non-null. A caller that sends only
                        // TimeValue, for instance, changes just that part of def.Field.
                        if (((MxDateTime)pUdfDefinition.Field).TimeValue != null)
                            ((Valraria.Data.MxDateTime)def.Field).TimeValue = ((MxDateTime)pUdfDefinition.Field).TimeValue;
                        if (((MxDateTime)pUdfDefinition.Field).DateValue != null)
                            ((Valraria.Data.MxDateTime)def.Field).DateValue = ((MxDateTime)pUdfDefinition.Field).DateValue;
                        if (((MxDateTime)pUdfDefinition.Field).Value != null)
                            ((Valraria.Data.MxDateTime)def.Field).Value = ((MxDateTime)pUdfDefinition.Field).Value;
                        // The tag is copied even when every date part was null.
                        def.Field.Tag = ((MxDateTime)pUdfDefinition.Field).Tag;

                    }
                    else if (pUdfDefinition.Field.GetType() == typeof(MxLong))
                    {
                        ((Valraria.Data.MxLong)def.Field).Value = ((MxLong)pUdfDefinition.Field).Value;
                        // The long value and tag are copied without a null check.
                        def.Field.Tag = ((MxLong)pUdfDefinition.Field).Tag;

                    }
                    else if (pUdfDefinition.Field.GetType() == typeof(MxTable))
                    {
                        for (int i = 0; i < ((MxTable)pUdfDefinition.Field).Items.Length; i++)
                        { }
                        // Table fields pass only their Tag into the read. The option entries stay
                        // as def.Field holds them.
                        def.Field.Tag = ((MxTable)pUdfDefinition.Field).Tag;

                    }
                    else
                    {
                        // Unlisted field types carry only their Tag.
                        def.Field.Tag = pUdfDefinition.Field.Tag;
                    }
                }
            }
            // The single data-layer call, made with def and the caller's parent key. Its return
            // value becomes ReturnValue, while def is what pUdfDefinition is refreshed from. If it
            // throws MxException, none of the copy-back below runs and both ref parameters stay as
            // the caller sent them.
            Valraria.Data.MxField mxField = udfAccess.ReadUdf(def, sParentKey);
            // The test is on def rather than pUdfDefinition. The two agree because def was built
            // as the keyed type exactly when pUdfDefinition's type was exactly KeyFieldDefinition,
            // which is why the casts of pUdfDefinition in this branch succeed. KeyFieldSortValue
            // comes back without a null check, even though it went in only when non-null.
            if (def.GetType() == typeof(Valraria.Data.KeyFieldDefinition))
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
                // The caller's Items array has just been replaced by a new one sized from
                // def.Items.Count; with three data-layer entries, indexes 0 to 2 each get a fresh
                // Option. Each entry's Key is reached through an as-cast to MxObject. An entry
                // that is not an MxObject gives null there, and reading Key then throws
                // NullReferenceException.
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
                // Rebuilds the caller's Field from def.Field by exact type. A null def.Field
                // clears it. Each known type gets a new service-side object of the same kind,
                // holding its typed value and limits plus the members every field shares. An
                // unlisted type falls to the last branch, which writes into the field object the
                // caller sent, so that object must be non-null.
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
                    // Table options are copied into a new array with one new Option per data-layer
                    // item. An empty list gives a zero-length array, not null.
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
                // Copy-back for the general path. The pUdfDefinition object is not replaced; it is
                // updated in place, and the ref hands the same object back. Members such as
                // CodeId, MaximumCharacters and Encrypted were never passed into def, so they come
                // only from def's state after the read.
                pUdfDefinition.CodeId = def.CodeId;
                pUdfDefinition.AnnuallyRecurringNoYear = def.AnnuallyRecurringNoYear;
                pUdfDefinition.AnnuallyRecurringWithYear = def.AnnuallyRecurringWithYear;
                pUdfDefinition.MaximumCharacters = def.MaximumCharacters;
                // Encrypted is copied as a plain member value; nothing here acts on it.
                pUdfDefinition.Encrypted = def.Encrypted;
                pUdfDefinition.AlternateSortValue = def.AlternateSortValue;
                // UserClass and UserInt return from def, so a change made by the read would reach
                // the caller.
                pUdfDefinition.UserClass = def.UserClass;
                pUdfDefinition.UserInt = def.UserInt;
                // A new array replaces the caller's Items, sized from the data-layer list's Count.
                // Two entries in def.Items give an Option[2], and an empty list gives a
                // zero-length array.
                pUdfDefinition.Items = new Option[def.Items.Count];
                for (int i = 0; i < def.Items.Count; i++)
                {
                    // A new array holds only nulls, so each slot gets its own Option before its
                    // members are set.
                    pUdfDefinition.Items[i] = new Option();
                    // The option members are copied one by one in the same order for each entry;
                    // nothing is shared between the data-layer entry and the new Option.
                    pUdfDefinition.Items[i].Inactive = def.Items[i].Inactive;
                    pUdfDefinition.Items[i].AlternateSortValue = def.Items[i].AlternateSortValue;
                    pUdfDefinition.Items[i].FieldValue = def.Items[i].FieldValue;
                    pUdfDefinition.Items[i].DisplayValue = def.Items[i].DisplayValue;
                    pUdfDefinition.Items[i].InternalOptionListId = def.Items[i].InternalOptionListId;
                    pUdfDefinition.Items[i].OptionListId = def.Items[i].OptionListId;
                    // The as-cast to MxObject is how the entry's Key is reached. An entry that is
                    // not an MxObject yields null, and reading Key then throws
                    // NullReferenceException, which the handler below does not catch.
                    pUdfDefinition.Items[i].Key = (def.Items[i] as Valraria.Data.MxObject).Key;
                }

                // TypeId, DataType, Owner, Key, Folder, SingleSelect, Modifiable and FieldName
                // were never set on def before the read. Whatever the caller sent in these members
                // is replaced by def's values.
                pUdfDefinition.TypeId = def.TypeId;
                pUdfDefinition.DataType = def.DataType;
                pUdfDefinition.Owner = def.Owner;
                // The definition's Key returned here is def's Key, not the parent key passed to
                // ReadUdf.
                pUdfDefinition.Key = def.Key;
                pUdfDefinition.Folder = def.Folder;
                pUdfDefinition.SingleSelect = def.SingleSelect;
                // Inactive, InInactiveFolder, Mandatory and Tag went into def before the read and
                // come back out from def. The caller sees them as def holds them after ReadUdf,
                // not as they were sent.
                pUdfDefinition.Inactive = def.Inactive;
                pUdfDefinition.InInactiveFolder = def.InInactiveFolder;
                pUdfDefinition.Mandatory = def.Mandatory;
                // Modifiable is copied back at definition level here, and separately at field
                // level inside each field branch below.
                pUdfDefinition.Modifiable = def.Modifiable;
                pUdfDefinition.FieldName = def.FieldName;
                pUdfDefinition.Tag = def.Tag;
                // Field is rebuilt from def.Field by exact type, the same dispatch the keyed path
                // uses.
                if (def.Field == null)
                {
                    // A null def.Field clears the caller's field instead of leaving the old object
                    // attached.
                    pUdfDefinition.Field = null;
                }
                else if (def.Field.GetType() == typeof(Valraria.Data.MxInteger))
                {
                    // A new service-side MxInteger replaces the caller's field. Value and the
                    // MaximumValue and MinimumValue limits come from the typed data-layer field.
                    // The ten members after them come from the base members that every branch
                    // copies.
                    pUdfDefinition.Field = new MxInteger();
                    ((MxInteger)pUdfDefinition.Field).Value = ((Valraria.Data.MxInteger)def.Field).Value;
                    ((MxInteger)pUdfDefinition.Field).MaximumValue = ((Valraria.Data.MxInteger)def.Field).MaximumValue;
                    ((MxInteger)pUdfDefinition.Field).MinimumValue = ((Valraria.Data.MxInteger)def.Field).MinimumValue;
                    ((MxInteger)pUdfDefinition.Field).Key = def.Field.Key;
                    ((MxInteger)pUdfDefinition.Field).OptionListDefined = def.Field.OptionListDefined;
                    ((MxInteger)pUdfDefinition.Field).OptionListExclusive = def.Field.OptionListExclusive;
                    ((MxInteger)pUdfDefinition.Field).Mandatory = def.Field.Mandatory;
                    ((MxInteger)pUdfDefinition.Field).OptionListId = def.Field.OptionListId;
                    ((MxInteger)pUdfDefinition.Field).ResourceId = def.Field.ResourceId;
                    ((MxInteger)pUdfDefinition.Field).Modifiable = def.Field.Modifiable;
                    ((MxInteger)pUdfDefinition.Field).FieldLabel = def.Field.FieldLabel;
                    ((MxInteger)pUdfDefinition.Field).FieldName = def.Field.FieldName;
                    ((MxInteger)pUdfDefinition.Field).Tag = def.Field.Tag;

                }
                else if (def.Field.GetType() == typeof(Valraria.Data.MxString))
                {
                    // String fields add the MinimumCharacters and MaximumCharacters bounds and the
                    // MustBeUserKey and MustBeUserOrGroupKey flags. Unlike on the way in, the
                    // value is copied here even when it is null.
                    pUdfDefinition.Field = new MxString();
                    ((MxString)pUdfDefinition.Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)def.Field).MustBeUserOrGroupKey;
                    ((MxString)pUdfDefinition.Field).MustBeUserKey = ((Valraria.Data.MxString)def.Field).MustBeUserKey;
                    ((MxString)pUdfDefinition.Field).MaximumCharacters = ((Valraria.Data.MxString)def.Field).MaximumCharacters;
                    ((MxString)pUdfDefinition.Field).MinimumCharacters = ((Valraria.Data.MxString)def.Field).MinimumCharacters;
                    ((MxString)pUdfDefinition.Field).Value = ((Valraria.Data.MxString)def.Field).Value;
                    ((MxString)pUdfDefinition.Field).Key = def.Field.Key;
                    ((MxString)pUdfDefinition.Field).OptionListDefined = def.Field.OptionListDefined;
                    ((MxString)pUdfDefinition.Field).OptionListExclusive = def.Field.OptionListExclusive;
                    ((MxString)pUdfDefinition.Field).Mandatory = def.Field.Mandatory;
                    ((MxString)pUdfDefinition.Field).OptionListId = def.Field.OptionListId;
                    ((MxString)pUdfDefinition.Field).ResourceId = def.Field.ResourceId;
                    ((MxString)pUdfDefinition.Field).Modifiable = def.Field.Modifiable;
                    ((MxString)pUdfDefinition.Field).FieldLabel = def.Field.FieldLabel;
                    ((MxString)pUdfDefinition.Field).FieldName = def.Field.FieldName;
                    ((MxString)pUdfDefinition.Field).Tag = def.Field.Tag;

                }
                else if (def.Field.GetType() == typeof(Valraria.Data.MxBoolean))
                {
                    // Boolean fields carry only their Value beyond the shared members.
                    pUdfDefinition.Field = new MxBoolean();
                    ((MxBoolean)pUdfDefinition.Field).Value = ((Valraria.Data.MxBoolean)def.Field).Value;
                    ((MxBoolean)pUdfDefinition.Field).Key = def.Field.Key;
                    ((MxBoolean)pUdfDefinition.Field).OptionListDefined = def.Field.OptionListDefined;
                    ((MxBoolean)pUdfDefinition.Field).OptionListExclusive = def.Field.OptionListExclusive;
                    ((MxBoolean)pUdfDefinition.Field).Mandatory = def.Field.Mandatory;
                    ((MxBoolean)pUdfDefinition.Field).OptionListId = def.Field.OptionListId;
                    ((MxBoolean)pUdfDefinition.Field).ResourceId = def.Field.ResourceId;
                    ((MxBoolean)pUdfDefinition.Field).Modifiable = def.Field.Modifiable;
                    ((MxBoolean)pUdfDefinition.Field).FieldLabel = def.Field.FieldLabel;
                    ((MxBoolean)pUdfDefinition.Field).FieldName = def.Field.FieldName;
                    ((MxBoolean)pUdfDefinition.Field).Tag = def.Field.Tag;

                }
                else if (def.Field.GetType() == typeof(Valraria.Data.MxDouble))
                {
                    // Double fields carry DecimalPlaces and the minimum and maximum limits along
                    // with the value, so the caller receives the data layer's constraints for the
                    // field.
                    pUdfDefinition.Field = new MxDouble();
                    ((MxDouble)pUdfDefinition.Field).DecimalPlaces = ((Valraria.Data.MxDouble)def.Field).DecimalPlaces;
                    ((MxDouble)pUdfDefinition.Field).MaximumValue = ((Valraria.Data.MxDouble)def.Field).MaximumValue;
                    ((MxDouble)pUdfDefinition.Field).MinimumValue = ((Valraria.Data.MxDouble)def.Field).MinimumValue;
                    ((MxDouble)pUdfDefinition.Field).Value = ((Valraria.Data.MxDouble)def.Field).Value;
                    ((MxDouble)pUdfDefinition.Field).Key = def.Field.Key;
                    ((MxDouble)pUdfDefinition.Field).OptionListDefined = def.Field.OptionListDefined;
                    ((MxDouble)pUdfDefinition.Field).OptionListExclusive = def.Field.OptionListExclusive;
                    ((MxDouble)pUdfDefinition.Field).Mandatory = def.Field.Mandatory;
                    ((MxDouble)pUdfDefinition.Field).OptionListId = def.Field.OptionListId;
                    ((MxDouble)pUdfDefinition.Field).ResourceId = def.Field.ResourceId;
                    ((MxDouble)pUdfDefinition.Field).Modifiable = def.Field.Modifiable;
                    ((MxDouble)pUdfDefinition.Field).FieldLabel = def.Field.FieldLabel;
                    ((MxDouble)pUdfDefinition.Field).FieldName = def.Field.FieldName;
                    ((MxDouble)pUdfDefinition.Field).Tag = def.Field.Tag;

                }
                else if (def.Field.GetType() == typeof(Valraria.Data.MxDateTime))
                {
                    // NullPossible and the three date parts are copied unguarded.
                    // MxDateTimePattern is not taken from def.Field but read from the static
                    // member of the data-layer MxDateTime type, so every returned date field gets
                    // the same pattern whatever the instance held.
                    pUdfDefinition.Field = new MxDateTime();
                    ((MxDateTime)pUdfDefinition.Field).NullPossible = ((Valraria.Data.MxDateTime)def.Field).NullPossible;
                    ((MxDateTime)pUdfDefinition.Field).TimeValue = ((Valraria.Data.MxDateTime)def.Field).TimeValue;
                    ((MxDateTime)pUdfDefinition.Field).DateValue = ((Valraria.Data.MxDateTime)def.Field).DateValue;
                    ((MxDateTime)pUdfDefinition.Field).Value = ((Valraria.Data.MxDateTime)def.Field).Value;
                    ((MxDateTime)pUdfDefinition.Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    ((MxDateTime)pUdfDefinition.Field).Key = def.Field.Key;
                    ((MxDateTime)pUdfDefinition.Field).OptionListDefined = def.Field.OptionListDefined;
                    ((MxDateTime)pUdfDefinition.Field).OptionListExclusive = def.Field.OptionListExclusive;
                    ((MxDateTime)pUdfDefinition.Field).Mandatory = def.Field.Mandatory;
                    ((MxDateTime)pUdfDefinition.Field).OptionListId = def.Field.OptionListId;
                    ((MxDateTime)pUdfDefinition.Field).ResourceId = def.Field.ResourceId;
                    ((MxDateTime)pUdfDefinition.Field).Modifiable = def.Field.Modifiable;
                    ((MxDateTime)pUdfDefinition.Field).FieldLabel = def.Field.FieldLabel;
                    ((MxDateTime)pUdfDefinition.Field).FieldName = def.Field.FieldName;
                    ((MxDateTime)pUdfDefinition.Field).Tag = def.Field.Tag;

                }
                else if (def.Field.GetType() == typeof(Valraria.Data.MxLong))
                {
                    // Long fields mirror the integer branch: limits, then value, then the shared
                    // members.
                    pUdfDefinition.Field = new MxLong();
                    ((MxLong)pUdfDefinition.Field).MaximumValue = ((Valraria.Data.MxLong)def.Field).MaximumValue;
                    ((MxLong)pUdfDefinition.Field).MinimumValue = ((Valraria.Data.MxLong)def.Field).MinimumValue;
                    ((MxLong)pUdfDefinition.Field).Value = ((Valraria.Data.MxLong)def.Field).Value;
                    ((MxLong)pUdfDefinition.Field).Key = def.Field.Key;
                    ((MxLong)pUdfDefinition.Field).OptionListDefined = def.Field.OptionListDefined;
                    ((MxLong)pUdfDefinition.Field).OptionListExclusive = def.Field.OptionListExclusive;
                    ((MxLong)pUdfDefinition.Field).Mandatory = def.Field.Mandatory;
                    ((MxLong)pUdfDefinition.Field).OptionListId = def.Field.OptionListId;
                    ((MxLong)pUdfDefinition.Field).ResourceId = def.Field.ResourceId;
                    ((MxLong)pUdfDefinition.Field).Modifiable = def.Field.Modifiable;
                    ((MxLong)pUdfDefinition.Field).FieldLabel = def.Field.FieldLabel;
                    ((MxLong)pUdfDefinition.Field).FieldName = def.Field.FieldName;
                    ((MxLong)pUdfDefinition.Field).Tag = def.Field.Tag;

                }
                else if (def.Field.GetType() == typeof(Valraria.Data.MxTable))
                {
                    // The table's options are rebuilt into a new Option array sized from the
                    // data-layer list, then the shared members follow. An empty list gives a
                    // zero-length Items array.
                    pUdfDefinition.Field = new MxTable();
                    ((MxTable)pUdfDefinition.Field).Items = new Option[((Valraria.Data.MxTable)def.Field).Items.Count];
                    for (int i = 0; i < ((Valraria.Data.MxTable)def.Field).Items.Count; i++)
                    {
                        ((MxTable)pUdfDefinition.Field).Items[i] = new Option();
                        ((MxTable)pUdfDefinition.Field).Items[i].Inactive = ((Valraria.Data.MxTable)def.Field).Items[i].Inactive;
                        ((MxTable)pUdfDefinition.Field).Items[i].AlternateSortValue = ((Valraria.Data.MxTable)def.Field).Items[i].AlternateSortValue;
                        ((MxTable)pUdfDefinition.Field).Items[i].FieldValue = ((Valraria.Data.MxTable)def.Field).Items[i].FieldValue;
                        ((MxTable)pUdfDefinition.Field).Items[i].DisplayValue = ((Valraria.Data.MxTable)def.Field).Items[i].DisplayValue;
                        ((MxTable)pUdfDefinition.Field).Items[i].InternalOptionListId = ((Valraria.Data.MxTable)def.Field).Items[i].InternalOptionListId;
                        ((MxTable)pUdfDefinition.Field).Items[i].OptionListId = ((Valraria.Data.MxTable)def.Field).Items[i].OptionListId;
                        ((MxTable)pUdfDefinition.Field).Items[i].Key = (((Valraria.Data.MxTable)def.Field).Items[i] as Valraria.Data.MxObject).Key;
                    }

                    ((MxTable)pUdfDefinition.Field).Key = def.Field.Key;
                    ((MxTable)pUdfDefinition.Field).OptionListDefined = def.Field.OptionListDefined;
                    ((MxTable)pUdfDefinition.Field).OptionListExclusive = def.Field.OptionListExclusive;
                    ((MxTable)pUdfDefinition.Field).Mandatory = def.Field.Mandatory;
                    ((MxTable)pUdfDefinition.Field).OptionListId = def.Field.OptionListId;
                    ((MxTable)pUdfDefinition.Field).ResourceId = def.Field.ResourceId;
                    ((MxTable)pUdfDefinition.Field).Modifiable = def.Field.Modifiable;
                    ((MxTable)pUdfDefinition.Field).FieldLabel = def.Field.FieldLabel;
                    ((MxTable)pUdfDefinition.Field).FieldName = def.Field.FieldName;
                    ((MxTable)pUdfDefinition.Field).Tag = def.Field.Tag;

                }
                else
                {
                    // No new object is created for an unlisted field type. The caller's existing
                    // Field keeps its own concrete type, and only the ten shared members are
                    // overwritten, so a null Field sent by the caller would throw here.
                    pUdfDefinition.Field.Key = def.Field.Key;
                    pUdfDefinition.Field.OptionListDefined = def.Field.OptionListDefined;
                    pUdfDefinition.Field.OptionListExclusive = def.Field.OptionListExclusive;
                    pUdfDefinition.Field.Mandatory = def.Field.Mandatory;
                    pUdfDefinition.Field.OptionListId = def.Field.OptionListId;
                    pUdfDefinition.Field.ResourceId = def.Field.ResourceId;
                    pUdfDefinition.Field.Modifiable = def.Field.Modifiable;
                    pUdfDefinition.Field.FieldLabel = def.Field.FieldLabel;
                    pUdfDefinition.Field.FieldName = def.Field.FieldName;
                    pUdfDefinition.Field.Tag = def.Field.Tag;
                }
            }
            // ReturnValue is built from the object ReadUdf returned, not from def.Field, using the
            // same exact-type dispatch. A null result throws NullReferenceException at this type
            // test, and the handler below does not catch it.
            if (mxField.GetType() == typeof(Valraria.Data.MxInteger))
            {
                // Whatever ReturnValue held on entry is discarded. Each branch first assigns a new
                // service-side object of the matching kind, then fills it.
                ReturnValue = new MxInteger();
                ((MxInteger)ReturnValue).Value = ((Valraria.Data.MxInteger)mxField).Value;
                ((MxInteger)ReturnValue).MaximumValue = ((Valraria.Data.MxInteger)mxField).MaximumValue;
                ((MxInteger)ReturnValue).MinimumValue = ((Valraria.Data.MxInteger)mxField).MinimumValue;
                ((MxInteger)ReturnValue).Key = mxField.Key;
                ((MxInteger)ReturnValue).OptionListDefined = mxField.OptionListDefined;
                ((MxInteger)ReturnValue).OptionListExclusive = mxField.OptionListExclusive;
                ((MxInteger)ReturnValue).Mandatory = mxField.Mandatory;
                ((MxInteger)ReturnValue).OptionListId = mxField.OptionListId;
                ((MxInteger)ReturnValue).ResourceId = mxField.ResourceId;
                ((MxInteger)ReturnValue).Modifiable = mxField.Modifiable;
                ((MxInteger)ReturnValue).FieldLabel = mxField.FieldLabel;
                ((MxInteger)ReturnValue).FieldName = mxField.FieldName;
                ((MxInteger)ReturnValue).Tag = mxField.Tag;

            }
            else if (mxField.GetType() == typeof(Valraria.Data.MxString))
            {
                // String result: length bounds and key flags, then the value (possibly null), then
                // the shared members.
                ReturnValue = new MxString();
                ((MxString)ReturnValue).MustBeUserOrGroupKey = ((Valraria.Data.MxString)mxField).MustBeUserOrGroupKey;
                ((MxString)ReturnValue).MustBeUserKey = ((Valraria.Data.MxString)mxField).MustBeUserKey;
                ((MxString)ReturnValue).MaximumCharacters = ((Valraria.Data.MxString)mxField).MaximumCharacters;
                ((MxString)ReturnValue).MinimumCharacters = ((Valraria.Data.MxString)mxField).MinimumCharacters;
                ((MxString)ReturnValue).Value = ((Valraria.Data.MxString)mxField).Value;
                ((MxString)ReturnValue).Key = mxField.Key;
                ((MxString)ReturnValue).OptionListDefined = mxField.OptionListDefined;
                ((MxString)ReturnValue).OptionListExclusive = mxField.OptionListExclusive;
                ((MxString)ReturnValue).Mandatory = mxField.Mandatory;
                ((MxString)ReturnValue).OptionListId = mxField.OptionListId;
                ((MxString)ReturnValue).ResourceId = mxField.ResourceId;
                ((MxString)ReturnValue).Modifiable = mxField.Modifiable;
                ((MxString)ReturnValue).FieldLabel = mxField.FieldLabel;
                ((MxString)ReturnValue).FieldName = mxField.FieldName;
                ((MxString)ReturnValue).Tag = mxField.Tag;

            }
            else if (mxField.GetType() == typeof(Valraria.Data.MxBoolean))
            {
                // A boolean result carries its value and the shared members only.
                ReturnValue = new MxBoolean();
                ((MxBoolean)ReturnValue).Value = ((Valraria.Data.MxBoolean)mxField).Value;
                ((MxBoolean)ReturnValue).Key = mxField.Key;
                ((MxBoolean)ReturnValue).OptionListDefined = mxField.OptionListDefined;
                ((MxBoolean)ReturnValue).OptionListExclusive = mxField.OptionListExclusive;
                ((MxBoolean)ReturnValue).Mandatory = mxField.Mandatory;
                ((MxBoolean)ReturnValue).OptionListId = mxField.OptionListId;
                ((MxBoolean)ReturnValue).ResourceId = mxField.ResourceId;
                ((MxBoolean)ReturnValue).Modifiable = mxField.Modifiable;
                ((MxBoolean)ReturnValue).FieldLabel = mxField.FieldLabel;
                ((MxBoolean)ReturnValue).FieldName = mxField.FieldName;
                ((MxBoolean)ReturnValue).Tag = mxField.Tag;

            }
            else if (mxField.GetType() == typeof(Valraria.Data.MxDouble))
            {
                // A double result returns DecimalPlaces and both limits before the value.
                ReturnValue = new MxDouble();
                ((MxDouble)ReturnValue).DecimalPlaces = ((Valraria.Data.MxDouble)mxField).DecimalPlaces;
                ((MxDouble)ReturnValue).MaximumValue = ((Valraria.Data.MxDouble)mxField).MaximumValue;
                ((MxDouble)ReturnValue).MinimumValue = ((Valraria.Data.MxDouble)mxField).MinimumValue;
                ((MxDouble)ReturnValue).Value = ((Valraria.Data.MxDouble)mxField).Value;
                ((MxDouble)ReturnValue).Key = mxField.Key;
                ((MxDouble)ReturnValue).OptionListDefined = mxField.OptionListDefined;
                ((MxDouble)ReturnValue).OptionListExclusive = mxField.OptionListExclusive;
                ((MxDouble)ReturnValue).Mandatory = mxField.Mandatory;
                ((MxDouble)ReturnValue).OptionListId = mxField.OptionListId;
                ((MxDouble)ReturnValue).ResourceId = mxField.ResourceId;
                ((MxDouble)ReturnValue).Modifiable = mxField.Modifiable;
                ((MxDouble)ReturnValue).FieldLabel = mxField.FieldLabel;
                ((MxDouble)ReturnValue).FieldName = mxField.FieldName;
                ((MxDouble)ReturnValue).Tag = mxField.Tag;

            }
            else if (mxField.GetType() == typeof(Valraria.Data.MxDateTime))
            {
                // As in the definition copy-back, the date pattern comes from the static member of
                // the data-layer MxDateTime type rather than from mxField.
                ReturnValue = new MxDateTime();
                ((MxDateTime)ReturnValue).NullPossible = ((Valraria.Data.MxDateTime)mxField).NullPossible;
                ((MxDateTime)ReturnValue).TimeValue = ((Valraria.Data.MxDateTime)mxField).TimeValue;
                ((MxDateTime)ReturnValue).DateValue = ((Valraria.Data.MxDateTime)mxField).DateValue;
                ((MxDateTime)ReturnValue).Value = ((Valraria.Data.MxDateTime)mxField).Value;
                ((MxDateTime)ReturnValue).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ((MxDateTime)ReturnValue).Key = mxField.Key;
                ((MxDateTime)ReturnValue).OptionListDefined = mxField.OptionListDefined;
                ((MxDateTime)ReturnValue).OptionListExclusive = mxField.OptionListExclusive;
                ((MxDateTime)ReturnValue).Mandatory = mxField.Mandatory;
                ((MxDateTime)ReturnValue).OptionListId = mxField.OptionListId;
                ((MxDateTime)ReturnValue).ResourceId = mxField.ResourceId;
                ((MxDateTime)ReturnValue).Modifiable = mxField.Modifiable;
                ((MxDateTime)ReturnValue).FieldLabel = mxField.FieldLabel;
                ((MxDateTime)ReturnValue).FieldName = mxField.FieldName;
                ((MxDateTime)ReturnValue).Tag = mxField.Tag;

            }
            else if (mxField.GetType() == typeof(Valraria.Data.MxLong))
            {
                // A long result mirrors the integer one, with its limits copied before the value.
                ReturnValue = new MxLong();
                ((MxLong)ReturnValue).MaximumValue = ((Valraria.Data.MxLong)mxField).MaximumValue;
                ((MxLong)ReturnValue).MinimumValue = ((Valraria.Data.MxLong)mxField).MinimumValue;
                ((MxLong)ReturnValue).Value = ((Valraria.Data.MxLong)mxField).Value;
                ((MxLong)ReturnValue).Key = mxField.Key;
                ((MxLong)ReturnValue).OptionListDefined = mxField.OptionListDefined;
                ((MxLong)ReturnValue).OptionListExclusive = mxField.OptionListExclusive;
                ((MxLong)ReturnValue).Mandatory = mxField.Mandatory;
                ((MxLong)ReturnValue).OptionListId = mxField.OptionListId;
                ((MxLong)ReturnValue).ResourceId = mxField.ResourceId;
                ((MxLong)ReturnValue).Modifiable = mxField.Modifiable;
                ((MxLong)ReturnValue).FieldLabel = mxField.FieldLabel;
                ((MxLong)ReturnValue).FieldName = mxField.FieldName;
                ((MxLong)ReturnValue).Tag = mxField.Tag;

            }
            else if (mxField.GetType() == typeof(Valraria.Data.MxTable))
            {
                // A table result gets a new Option array with one new entry per data-layer item.
                // Zero items give an empty array.
                ReturnValue = new MxTable();
                ((MxTable)ReturnValue).Items = new Option[((Valraria.Data.MxTable)mxField).Items.Count];
                // Each item's Key is reached through an as-cast to MxObject, so a non-MxObject
                // item would throw NullReferenceException.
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

                ((MxTable)ReturnValue).Key = mxField.Key;
                ((MxTable)ReturnValue).OptionListDefined = mxField.OptionListDefined;
                ((MxTable)ReturnValue).OptionListExclusive = mxField.OptionListExclusive;
                ((MxTable)ReturnValue).Mandatory = mxField.Mandatory;
                ((MxTable)ReturnValue).OptionListId = mxField.OptionListId;
                ((MxTable)ReturnValue).ResourceId = mxField.ResourceId;
                ((MxTable)ReturnValue).Modifiable = mxField.Modifiable;
                ((MxTable)ReturnValue).FieldLabel = mxField.FieldLabel;
                ((MxTable)ReturnValue).FieldName = mxField.FieldName;
                ((MxTable)ReturnValue).Tag = mxField.Tag;

            }
            else
            {
                // Unlike the definition copy-back, an unlisted result type does produce a new
                // object. It is only a plain MxField carrying the ten shared members, so any typed
                // value of the original is not part of it.
                ReturnValue = new MxField();
                // These ten assignments are the same shared set every typed branch copies, so
                // every returned field carries them.
                ReturnValue.Key = mxField.Key;
                ReturnValue.OptionListDefined = mxField.OptionListDefined;
                ReturnValue.OptionListExclusive = mxField.OptionListExclusive;
                ReturnValue.Mandatory = mxField.Mandatory;
                ReturnValue.OptionListId = mxField.OptionListId;
                ReturnValue.ResourceId = mxField.ResourceId;
                ReturnValue.Modifiable = mxField.Modifiable;
                // FieldLabel comes from the read result as produced with label population switched
                // off on the access object.
                ReturnValue.FieldLabel = mxField.FieldLabel;
                ReturnValue.FieldName = mxField.FieldName;
                ReturnValue.Tag = mxField.Tag;
            }
        }
        catch (Valraria.Data.MxException e)
        {
            // Reached only for MxException. The try block stops at the point of failure, so when
            // the read itself fails no copy-back has run and ReturnValue still holds the caller's
            // value.
            returnCode = false;
            // A new ErrorMessage is created only here, so a non-null errMsg always comes with a
            // false result.
            errMsg = new ErrorMessage();
            // Detail and message are both taken from the exception; no other exception information
            // reaches the caller.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // True unless the MxException handler ran.
        return returnCode;
    }

}
