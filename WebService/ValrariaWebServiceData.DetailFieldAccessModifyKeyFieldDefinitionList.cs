/*
 * Saves one key-field definition list and its assigned user-defined fields through the library's
 * DetailFieldAccess, converting between the SOAP-side object model and the Valraria.Data model in
 * both directions. Client values are first copied into new library objects: the key fields are
 * copied only where the library marks them Modifiable, and null values are skipped.
 * ModifyKeyFieldDefinitionList is then called exactly once. After that, both ref arguments are
 * rebuilt entirely from the library objects. User-defined fields are matched by array position
 * throughout, so the order of the input array is the order of the output array.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;
using MMMKeyFieldDefinitionList = Valraria.Data.KeyFieldDefinitionList;
using MMMKeyFieldDefinition = Valraria.Data.KeyFieldDefinition;
using MMMInteger = Valraria.Data.MxInteger;
using MMMString = Valraria.Data.MxString;
using MMMBoolean = Valraria.Data.MxBoolean;
using MMMDouble = Valraria.Data.MxDouble;
using MMMDateTime = Valraria.Data.MxDateTime;
using MMMLong = Valraria.Data.MxLong;
using MMMTable = Valraria.Data.MxTable;

/// <summary>
/// Handles all data related methods for Valraria.WebService
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region DetailFieldAccess Methods

    /// <summary>
    /// Saves a key-field definition list and its assigned user-defined fields for the session in
    /// sLoginString. On success, both ref arguments are overwritten with the state held after the
    /// save. The unqualified types (KeyFieldDefinitionList, UdfDefinition, MxInteger and so on) are
    /// the ones exchanged over SOAP. The Valraria.Data types are reached through the MMM aliases
    /// or full names, and every value is copied by hand between the two families. Returns true and
    /// leaves errMsg null when the save succeeds. Returns false with errMsg filled when the library
    /// throws MxException. Any other exception is not caught here and propagates to the caller.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessModifyKeyFieldDefinitionList(
    string sLoginString,
    ref KeyFieldDefinitionList KfDefList,
    int iEntryType,
    ref UdfDefinition[] AssignedUdfList,
    out ErrorMessage errMsg
    )
    {
        // bResult starts true and only the MxException handler sets it to false, so every path
        // that reaches the return without that exception reports success.
        bool bResult = true;
        // errMsg is an out parameter, so the language requires it to be assigned on every path
        // before the method returns. Setting it here first means the success path never has to
        // touch it again, and null is what the caller sees when the save works.
        errMsg = null;
        try
        {
            // The master object is used only to create the DetailFieldAccess on the next line and
            // is not referenced again in this method.
            AddressBookMaster abmMaster = GetAddressBookMaster();
            // dfa is the object that performs the single save call below. All the copying before
            // that call exists to build its three arguments, and all the copying after it reads
            // what that call left in those arguments.
            DetailFieldAccess dfa = abmMaster.CreateDetailFieldAccess(sLoginString);
            // This flag is set before ModifyKeyFieldDefinitionList is called, so it is in force
            // for that call. The output section still copies every FieldLabel property back to the
            // client, whatever this setting leaves in them.
            dfa.PopulateFieldLabels = false;

            // A new library object is built because the client's KfDefList is a different type
            // from the one the library takes. Only the properties copied below reach the save;
            // everything else keeps the value the library constructor gave it.
            MMMKeyFieldDefinitionList keyFieldDefinitionList = new MMMKeyFieldDefinitionList();

            // ResetKey is called only for a non-null, non-empty key, so a list sent with a null or
            // zero-length Key keeps whatever key the constructor set. KfDefList.Key is read back
            // after the save in either case, so the client always receives the key the library
            // object holds at the end.
            if (KfDefList.Key != null && KfDefList.Key.Length > 0)
                keyFieldDefinitionList.ResetKey(KfDefList.Key);

            // Each of the seven key fields is copied only when the library object reports it as
            // Modifiable. For a read-only field the client's value is silently ignored, not
            // rejected. The check reads the library's flag, not the client's, so setting
            // Modifiable on the client side cannot make a read-only field writable.
            if (keyFieldDefinitionList.Owner.Modifiable)
            {
                // A null Value from the client is skipped, so it cannot clear the library's value.
                // Tag, on the next assignment, is copied unconditionally, so a null Tag does
                // replace the library's Tag.
                if (KfDefList.Owner.Value != null)
                    keyFieldDefinitionList.Owner.Value = KfDefList.Owner.Value;
                keyFieldDefinitionList.Owner.Tag = KfDefList.Owner.Tag;
            }
            // Name follows the same pattern as Owner: gated on the library's Modifiable, Value
            // copied only when non-null, and Tag always copied.
            if (keyFieldDefinitionList.Name.Modifiable)
            {
                if (KfDefList.Name.Value != null)
                    keyFieldDefinitionList.Name.Value = KfDefList.Name.Value;
                keyFieldDefinitionList.Name.Tag = KfDefList.Name.Tag;
            }
            // Creator uses the same Modifiable gate, the same null-skip for Value and the same
            // unconditional Tag copy as Owner.
            if (keyFieldDefinitionList.Creator.Modifiable)
            {
                if (KfDefList.Creator.Value != null)
                    keyFieldDefinitionList.Creator.Value = KfDefList.Creator.Value;
                keyFieldDefinitionList.Creator.Tag = KfDefList.Creator.Tag;
            }
            // RequestedBy is handled like the other string key fields; nothing from the client
            // reaches it unless the library reports it as Modifiable.
            if (keyFieldDefinitionList.RequestedBy.Modifiable)
            {
                if (KfDefList.RequestedBy.Value != null)
                    keyFieldDefinitionList.RequestedBy.Value = KfDefList.RequestedBy.Value;
                keyFieldDefinitionList.RequestedBy.Tag = KfDefList.RequestedBy.Tag;
            }
            // Date fields carry three value properties instead of one. They are written in the
            // order TimeValue, DateValue, Value, and each only when the client sent a non-null
            // value, so reordering these statements changes which assignment the library object
            // receives last.
            if (keyFieldDefinitionList.CreationDate.Modifiable)
            {
                // For example, a client that sends only DateValue, with TimeValue and Value null,
                // changes only DateValue here, and the library's TimeValue and Value stay as they
                // were before this block.
                if (KfDefList.CreationDate.TimeValue != null)
                    keyFieldDefinitionList.CreationDate.TimeValue = KfDefList.CreationDate.TimeValue;
                if (KfDefList.CreationDate.DateValue != null)
                    keyFieldDefinitionList.CreationDate.DateValue = KfDefList.CreationDate.DateValue;
                if (KfDefList.CreationDate.Value != null)
                    keyFieldDefinitionList.CreationDate.Value = KfDefList.CreationDate.Value;
                // As with the string fields, Tag is copied even when null, while the three value
                // properties are null-guarded.
                keyFieldDefinitionList.CreationDate.Tag = KfDefList.CreationDate.Tag;
            }
            // LastModifiedDate uses the same order and the same null guards as CreationDate.
            if (keyFieldDefinitionList.LastModifiedDate.Modifiable)
            {
                if (KfDefList.LastModifiedDate.TimeValue != null)
                    keyFieldDefinitionList.LastModifiedDate.TimeValue = KfDefList.LastModifiedDate.TimeValue;
                if (KfDefList.LastModifiedDate.DateValue != null)
                    keyFieldDefinitionList.LastModifiedDate.DateValue = KfDefList.LastModifiedDate.DateValue;
                if (KfDefList.LastModifiedDate.Value != null)
                    keyFieldDefinitionList.LastModifiedDate.Value = KfDefList.LastModifiedDate.Value;
                keyFieldDefinitionList.LastModifiedDate.Tag = KfDefList.LastModifiedDate.Tag;
            }
            // LastModifiedBy is the last key field copied in; DisplayName is never copied in at
            // all, so a client change to it has no effect on the save.
            if (keyFieldDefinitionList.LastModifiedBy.Modifiable)
            {
                if (KfDefList.LastModifiedBy.Value != null)
                    keyFieldDefinitionList.LastModifiedBy.Value = KfDefList.LastModifiedBy.Value;
                keyFieldDefinitionList.LastModifiedBy.Tag = KfDefList.LastModifiedBy.Tag;
            }

            // This list is filled only from AssignedUdfList, so the library receives exactly the
            // definitions the client sent, in the same order. An empty array produces an empty
            // list, and the output loop then has nothing to write.
            Valraria.Data.UdfDefinitionList udfList = new Valraria.Data.UdfDefinitionList();
            // The incoming array is walked in order, so index i in udfList matches index i in
            // AssignedUdfList. The output section depends on this. A null array makes foreach
            // throw NullReferenceException, which the MxException handler does not catch.
            foreach (UdfDefinition udfDef in AssignedUdfList)
            {
                // The initial zero is never used, because Add overwrites it at once with the
                // position of the entry it appended. Every write below goes through
                // udfList[index], so it reaches the element stored in the list.
                int index = 0;
                index = udfList.Add(new Valraria.Data.UdfDefinition());
                // A null or empty Key is not written, so that definition keeps the key its
                // constructor set, while a non-empty Key is copied as is.
                if (null != udfDef.Key && udfDef.Key.Length > 0)
                    udfList[index].Key = udfDef.Key;
                // Only Key, UserClass, UserInt, Inactive, InInactiveFolder, Mandatory, Tag and the
                // Field value are sent in. Items, DataType, Owner, Folder, SingleSelect,
                // Encrypted, MaximumCharacters and the other descriptive properties of the SOAP
                // definition are not copied, so the client learns their values only from the
                // output section.
                udfList[index].UserClass = udfDef.UserClass;
                udfList[index].UserInt = udfDef.UserInt;
                udfList[index].Inactive = udfDef.Inactive;
                udfList[index].InInactiveFolder = udfDef.InInactiveFolder;
                // Mandatory is sent on the definition itself; the Field's own Mandatory is not
                // copied in and is only read back afterwards.
                udfList[index].Mandatory = udfDef.Mandatory;
                udfList[index].Tag = udfDef.Tag;
                // This Modifiable flag is read from the library definition that was just added,
                // not from the client's data. Whether the client's value is copied at all
                // therefore depends only on the state of the library object at this point.
                if (udfList[index].Field.Modifiable)
                {
                    // The exact runtime type is compared, not "is", so a subclass of MxInteger
                    // falls through to the last else branch. The cast on the left assumes the
                    // library Field has the matching Valraria.Data type.
                    if (udfDef.Field.GetType() == typeof(MxInteger))
                    {
                        ((MMMInteger)udfList[index].Field).Value = ((MxInteger)udfDef.Field).Value;
                        ((MMMInteger)udfList[index].Field).Tag = ((MxInteger)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxString))
                    {
                        // A null string is skipped so that the library's current value stays in
                        // place. The integer, boolean, double and long branches have no such guard
                        // and copy Value whatever it holds.
                        if (((MxString)udfDef.Field).Value != null)
                            ((MMMString)udfList[index].Field).Value = ((MxString)udfDef.Field).Value;
                        ((MMMString)udfList[index].Field).Tag = ((MxString)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxBoolean))
                    {
                        ((MMMBoolean)udfList[index].Field).Value = ((MxBoolean)udfDef.Field).Value;
                        ((MMMBoolean)udfList[index].Field).Tag = ((MxBoolean)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxDouble))
                    {
                        ((MMMDouble)udfList[index].Field).Value = ((MxDouble)udfDef.Field).Value;
                        ((MMMDouble)udfList[index].Field).Tag = ((MxDouble)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxDateTime))
                    {
                        // The date value properties are written in the same TimeValue, DateValue,
                        // Value order as for the key fields, each only when non-null.
                        if (((MxDateTime)udfDef.Field).TimeValue != null)
                            ((MMMDateTime)udfList[index].Field).TimeValue = ((MxDateTime)udfDef.Field).TimeValue;
                        if (((MxDateTime)udfDef.Field).DateValue != null)
                            ((MMMDateTime)udfList[index].Field).DateValue = ((MxDateTime)udfDef.Field).DateValue;
                        if (((MxDateTime)udfDef.Field).Value != null)
                            ((MMMDateTime)udfList[index].Field).Value = ((MxDateTime)udfDef.Field).Value;
                        ((MMMDateTime)udfList[index].Field).Tag = ((MxDateTime)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxLong))
                    {
                        ((MMMLong)udfList[index].Field).Value = ((MxLong)udfDef.Field).Value;
                        ((MMMLong)udfList[index].Field).Tag = ((MxLong)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxTable))
                    {
                        ((MMMTable)udfList[index].Field).Tag = ((MxTable)udfDef.Field).Tag;
                    }
                    else
                    {
                        // This branch covers every other runtime type. Only Tag is carried over,
                        // through the base Field type, so no value for such a field reaches the
                        // library; the table branch above likewise sends only its Tag.
                        udfList[index].Field.Tag = udfDef.Field.Tag;
                    }
                }
            }

            // Performs the save. After it returns, keyFieldDefinitionList and udfList hold the
            // library's view, including keys, limits and option lists. The output section reads
            // only these, not the client input. An MxException here skips the whole output section,
            // so the ref arguments keep the client's values.
            dfa.ModifyKeyFieldDefinitionList(keyFieldDefinitionList, iEntryType, udfList);

            #region Output

            // From here on, every property is read from the library object after the save and
            // overwrites the client's value. MustBeUserOrGroupKey, MustBeUserKey, the character
            // limits, the option-list data and Modifiable only ever flow outward; the input
            // section never set them.
            KfDefList.Owner.MustBeUserOrGroupKey = keyFieldDefinitionList.Owner.MustBeUserOrGroupKey;
            KfDefList.Owner.MustBeUserKey = keyFieldDefinitionList.Owner.MustBeUserKey;
            // MaximumCharacters and MinimumCharacters give the client the length range the library
            // object reports for this field after the save.
            KfDefList.Owner.MaximumCharacters = keyFieldDefinitionList.Owner.MaximumCharacters;
            KfDefList.Owner.MinimumCharacters = keyFieldDefinitionList.Owner.MinimumCharacters;
            // Unlike on the input side, Value is copied even when it is null, so a null in the
            // library clears the client's Owner value.
            KfDefList.Owner.Value = keyFieldDefinitionList.Owner.Value;
            // Each field's Key is read back so the client holds the identifier the library object
            // has after the save.
            KfDefList.Owner.Key = keyFieldDefinitionList.Owner.Key;
            // OptionListDefined, OptionListExclusive and OptionListId are copied exactly as the
            // library reports them.
            KfDefList.Owner.OptionListDefined = keyFieldDefinitionList.Owner.OptionListDefined;
            KfDefList.Owner.OptionListExclusive = keyFieldDefinitionList.Owner.OptionListExclusive;
            KfDefList.Owner.Mandatory = keyFieldDefinitionList.Owner.Mandatory;
            KfDefList.Owner.OptionListId = keyFieldDefinitionList.Owner.OptionListId;
            KfDefList.Owner.ResourceId = keyFieldDefinitionList.Owner.ResourceId;
            // Modifiable is returned so the client can see which fields this method will accept
            // next time, since the input section copies only into fields the library marks
            // Modifiable.
            KfDefList.Owner.Modifiable = keyFieldDefinitionList.Owner.Modifiable;
            // FieldLabel and FieldName are returned as the library object holds them after the
            // save.
            KfDefList.Owner.FieldLabel = keyFieldDefinitionList.Owner.FieldLabel;
            KfDefList.Owner.FieldName = keyFieldDefinitionList.Owner.FieldName;
            // Tag is copied last, so the Tag the client sees is the one the library object holds
            // after the save, not necessarily the one it sent.
            KfDefList.Owner.Tag = keyFieldDefinitionList.Owner.Tag;

            // Name, Creator, RequestedBy and LastModifiedBy use the same fifteen-property string
            // layout as Owner, copied in the same order.
            KfDefList.Name.MustBeUserOrGroupKey = keyFieldDefinitionList.Name.MustBeUserOrGroupKey;
            KfDefList.Name.MustBeUserKey = keyFieldDefinitionList.Name.MustBeUserKey;
            KfDefList.Name.MaximumCharacters = keyFieldDefinitionList.Name.MaximumCharacters;
            KfDefList.Name.MinimumCharacters = keyFieldDefinitionList.Name.MinimumCharacters;
            // As with Owner, a null Name value in the library object replaces whatever the client
            // had.
            KfDefList.Name.Value = keyFieldDefinitionList.Name.Value;
            KfDefList.Name.Key = keyFieldDefinitionList.Name.Key;
            KfDefList.Name.OptionListDefined = keyFieldDefinitionList.Name.OptionListDefined;
            KfDefList.Name.OptionListExclusive = keyFieldDefinitionList.Name.OptionListExclusive;
            KfDefList.Name.Mandatory = keyFieldDefinitionList.Name.Mandatory;
            KfDefList.Name.OptionListId = keyFieldDefinitionList.Name.OptionListId;
            KfDefList.Name.ResourceId = keyFieldDefinitionList.Name.ResourceId;
            KfDefList.Name.Modifiable = keyFieldDefinitionList.Name.Modifiable;
            KfDefList.Name.FieldLabel = keyFieldDefinitionList.Name.FieldLabel;
            KfDefList.Name.FieldName = keyFieldDefinitionList.Name.FieldName;
            KfDefList.Name.Tag = keyFieldDefinitionList.Name.Tag;

            // Creator is copied back in full even when the input section skipped it because it was
            // not Modifiable.
            KfDefList.Creator.MustBeUserOrGroupKey = keyFieldDefinitionList.Creator.MustBeUserOrGroupKey;
            KfDefList.Creator.MustBeUserKey = keyFieldDefinitionList.Creator.MustBeUserKey;
            KfDefList.Creator.MaximumCharacters = keyFieldDefinitionList.Creator.MaximumCharacters;
            KfDefList.Creator.MinimumCharacters = keyFieldDefinitionList.Creator.MinimumCharacters;
            KfDefList.Creator.Value = keyFieldDefinitionList.Creator.Value;
            KfDefList.Creator.Key = keyFieldDefinitionList.Creator.Key;
            KfDefList.Creator.OptionListDefined = keyFieldDefinitionList.Creator.OptionListDefined;
            KfDefList.Creator.OptionListExclusive = keyFieldDefinitionList.Creator.OptionListExclusive;
            KfDefList.Creator.Mandatory = keyFieldDefinitionList.Creator.Mandatory;
            KfDefList.Creator.OptionListId = keyFieldDefinitionList.Creator.OptionListId;
            KfDefList.Creator.ResourceId = keyFieldDefinitionList.Creator.ResourceId;
            KfDefList.Creator.Modifiable = keyFieldDefinitionList.Creator.Modifiable;
            KfDefList.Creator.FieldLabel = keyFieldDefinitionList.Creator.FieldLabel;
            KfDefList.Creator.FieldName = keyFieldDefinitionList.Creator.FieldName;
            KfDefList.Creator.Tag = keyFieldDefinitionList.Creator.Tag;

            // RequestedBy is returned in the same fifteen-property layout.
            KfDefList.RequestedBy.MustBeUserOrGroupKey = keyFieldDefinitionList.RequestedBy.MustBeUserOrGroupKey;
            KfDefList.RequestedBy.MustBeUserKey = keyFieldDefinitionList.RequestedBy.MustBeUserKey;
            KfDefList.RequestedBy.MaximumCharacters = keyFieldDefinitionList.RequestedBy.MaximumCharacters;
            KfDefList.RequestedBy.MinimumCharacters = keyFieldDefinitionList.RequestedBy.MinimumCharacters;
            KfDefList.RequestedBy.Value = keyFieldDefinitionList.RequestedBy.Value;
            KfDefList.RequestedBy.Key = keyFieldDefinitionList.RequestedBy.Key;
            KfDefList.RequestedBy.OptionListDefined = keyFieldDefinitionList.RequestedBy.OptionListDefined;
            KfDefList.RequestedBy.OptionListExclusive = keyFieldDefinitionList.RequestedBy.OptionListExclusive;
            KfDefList.RequestedBy.Mandatory = keyFieldDefinitionList.RequestedBy.Mandatory;
            KfDefList.RequestedBy.OptionListId = keyFieldDefinitionList.RequestedBy.OptionListId;
            KfDefList.RequestedBy.ResourceId = keyFieldDefinitionList.RequestedBy.ResourceId;
            KfDefList.RequestedBy.Modifiable = keyFieldDefinitionList.RequestedBy.Modifiable;
            KfDefList.RequestedBy.FieldLabel = keyFieldDefinitionList.RequestedBy.FieldLabel;
            KfDefList.RequestedBy.FieldName = keyFieldDefinitionList.RequestedBy.FieldName;
            KfDefList.RequestedBy.Tag = keyFieldDefinitionList.RequestedBy.Tag;

            // The two date fields use a different fifteen-property layout: NullPossible, the three
            // value properties and MxDateTimePattern take the place of the string-only properties,
            // and there are no character limits.
            KfDefList.CreationDate.NullPossible = keyFieldDefinitionList.CreationDate.NullPossible;
            // All three value properties are copied unconditionally, in the same order as on
            // input, so nulls from the library reach the client here.
            KfDefList.CreationDate.TimeValue = keyFieldDefinitionList.CreationDate.TimeValue;
            KfDefList.CreationDate.DateValue = keyFieldDefinitionList.CreationDate.DateValue;
            KfDefList.CreationDate.Value = keyFieldDefinitionList.CreationDate.Value;
            // MxDateTimePattern is read from the library type rather than from the field instance,
            // so both returned date fields, and every returned date-typed user-defined field,
            // receive the same pattern.
            KfDefList.CreationDate.MxDateTimePattern = MMMDateTime.MxDateTimePattern;
            KfDefList.CreationDate.Key = keyFieldDefinitionList.CreationDate.Key;
            KfDefList.CreationDate.OptionListDefined = keyFieldDefinitionList.CreationDate.OptionListDefined;
            KfDefList.CreationDate.OptionListExclusive = keyFieldDefinitionList.CreationDate.OptionListExclusive;
            KfDefList.CreationDate.Mandatory = keyFieldDefinitionList.CreationDate.Mandatory;
            KfDefList.CreationDate.OptionListId = keyFieldDefinitionList.CreationDate.OptionListId;
            KfDefList.CreationDate.ResourceId = keyFieldDefinitionList.CreationDate.ResourceId;
            KfDefList.CreationDate.Modifiable = keyFieldDefinitionList.CreationDate.Modifiable;
            KfDefList.CreationDate.FieldLabel = keyFieldDefinitionList.CreationDate.FieldLabel;
            KfDefList.CreationDate.FieldName = keyFieldDefinitionList.CreationDate.FieldName;
            KfDefList.CreationDate.Tag = keyFieldDefinitionList.CreationDate.Tag;

            // LastModifiedDate is returned exactly like CreationDate.
            KfDefList.LastModifiedDate.NullPossible = keyFieldDefinitionList.LastModifiedDate.NullPossible;
            KfDefList.LastModifiedDate.TimeValue = keyFieldDefinitionList.LastModifiedDate.TimeValue;
            KfDefList.LastModifiedDate.DateValue = keyFieldDefinitionList.LastModifiedDate.DateValue;
            KfDefList.LastModifiedDate.Value = keyFieldDefinitionList.LastModifiedDate.Value;
            // The same type-level pattern as for CreationDate.
            KfDefList.LastModifiedDate.MxDateTimePattern = MMMDateTime.MxDateTimePattern;
            KfDefList.LastModifiedDate.Key = keyFieldDefinitionList.LastModifiedDate.Key;
            KfDefList.LastModifiedDate.OptionListDefined = keyFieldDefinitionList.LastModifiedDate.OptionListDefined;
            KfDefList.LastModifiedDate.OptionListExclusive = keyFieldDefinitionList.LastModifiedDate.OptionListExclusive;
            KfDefList.LastModifiedDate.Mandatory = keyFieldDefinitionList.LastModifiedDate.Mandatory;
            KfDefList.LastModifiedDate.OptionListId = keyFieldDefinitionList.LastModifiedDate.OptionListId;
            KfDefList.LastModifiedDate.ResourceId = keyFieldDefinitionList.LastModifiedDate.ResourceId;
            KfDefList.LastModifiedDate.Modifiable = keyFieldDefinitionList.LastModifiedDate.Modifiable;
            KfDefList.LastModifiedDate.FieldLabel = keyFieldDefinitionList.LastModifiedDate.FieldLabel;
            KfDefList.LastModifiedDate.FieldName = keyFieldDefinitionList.LastModifiedDate.FieldName;
            KfDefList.LastModifiedDate.Tag = keyFieldDefinitionList.LastModifiedDate.Tag;

            // LastModifiedBy is the last key field returned, again in the string layout.
            KfDefList.LastModifiedBy.MustBeUserOrGroupKey = keyFieldDefinitionList.LastModifiedBy.MustBeUserOrGroupKey;
            KfDefList.LastModifiedBy.MustBeUserKey = keyFieldDefinitionList.LastModifiedBy.MustBeUserKey;
            KfDefList.LastModifiedBy.MaximumCharacters = keyFieldDefinitionList.LastModifiedBy.MaximumCharacters;
            KfDefList.LastModifiedBy.MinimumCharacters = keyFieldDefinitionList.LastModifiedBy.MinimumCharacters;
            KfDefList.LastModifiedBy.Value = keyFieldDefinitionList.LastModifiedBy.Value;
            KfDefList.LastModifiedBy.Key = keyFieldDefinitionList.LastModifiedBy.Key;
            KfDefList.LastModifiedBy.OptionListDefined = keyFieldDefinitionList.LastModifiedBy.OptionListDefined;
            KfDefList.LastModifiedBy.OptionListExclusive = keyFieldDefinitionList.LastModifiedBy.OptionListExclusive;
            KfDefList.LastModifiedBy.Mandatory = keyFieldDefinitionList.LastModifiedBy.Mandatory;
            KfDefList.LastModifiedBy.OptionListId = keyFieldDefinitionList.LastModifiedBy.OptionListId;
            KfDefList.LastModifiedBy.ResourceId = keyFieldDefinitionList.LastModifiedBy.ResourceId;
            KfDefList.LastModifiedBy.Modifiable = keyFieldDefinitionList.LastModifiedBy.Modifiable;
            KfDefList.LastModifiedBy.FieldLabel = keyFieldDefinitionList.LastModifiedBy.FieldLabel;
            KfDefList.LastModifiedBy.FieldName = keyFieldDefinitionList.LastModifiedBy.FieldName;
            KfDefList.LastModifiedBy.Tag = keyFieldDefinitionList.LastModifiedBy.Tag;
            // DisplayName is only ever read back; the input section never sets it, so the client's
            // DisplayName has no effect on the save.
            KfDefList.DisplayName = keyFieldDefinitionList.DisplayName;
            // Key is written last. For a list that was sent with an empty Key, this is where the
            // client receives the key the library object holds after the save.
            KfDefList.Key = keyFieldDefinitionList.Key;

            // The loop is bounded by udfList.Count and writes into AssignedUdfList at the same
            // index, relying on the input loop having appended one entry per array element in
            // order. The array is updated in place, so its length stays the same. For example,
            // three input definitions give udfList.Count 3, and the slots 0, 1 and 2 are replaced.
            for (int i = 0; i < udfList.Count; i++)
            {
                // A null entry in the library list becomes a null slot rather than being skipped,
                // so the positions stay aligned with the input.
                if (udfList[i] == null)
                {
                    AssignedUdfList[i] = null;
                }
                else if (udfList[i].GetType() == typeof(MMMKeyFieldDefinition))
                {
                    // An entry whose exact runtime type is the library KeyFieldDefinition is
                    // returned as the SOAP KeyFieldDefinition, which also carries
                    // KeyFieldSortValue. Every other entry, including subclasses, falls to the
                    // final else branch and comes back as a plain UdfDefinition. Storing the new
                    // object in a UdfDefinition[] slot requires the SOAP KeyFieldDefinition to
                    // derive from UdfDefinition, and the repeated casts are how its extra members
                    // are reached.
                    AssignedUdfList[i] = new KeyFieldDefinition();
                    ((KeyFieldDefinition)AssignedUdfList[i]).KeyFieldSortValue = ((MMMKeyFieldDefinition)udfList[i]).KeyFieldSortValue;
                    ((KeyFieldDefinition)AssignedUdfList[i]).CodeId = udfList[i].CodeId;
                    ((KeyFieldDefinition)AssignedUdfList[i]).AnnuallyRecurringNoYear = udfList[i].AnnuallyRecurringNoYear;
                    ((KeyFieldDefinition)AssignedUdfList[i]).AnnuallyRecurringWithYear = udfList[i].AnnuallyRecurringWithYear;
                    ((KeyFieldDefinition)AssignedUdfList[i]).MaximumCharacters = udfList[i].MaximumCharacters;
                    ((KeyFieldDefinition)AssignedUdfList[i]).Encrypted = udfList[i].Encrypted;
                    ((KeyFieldDefinition)AssignedUdfList[i]).AlternateSortValue = udfList[i].AlternateSortValue;
                    ((KeyFieldDefinition)AssignedUdfList[i]).UserClass = udfList[i].UserClass;
                    ((KeyFieldDefinition)AssignedUdfList[i]).UserInt = udfList[i].UserInt;
                    ((KeyFieldDefinition)AssignedUdfList[i]).Items = new Option[udfList[i].Items.Count];
                    // Items was allocated from the library list's Count, so an empty library list
                    // gives a zero-length array, not null. Each slot is filled with a new Option
                    // carrying seven properties.
                    for (int j = 0; j < udfList[i].Items.Count; j++)
                    {
                        ((KeyFieldDefinition)AssignedUdfList[i]).Items[j] = new Option();
                        ((KeyFieldDefinition)AssignedUdfList[i]).Items[j].Inactive = udfList[i].Items[j].Inactive;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Items[j].AlternateSortValue = udfList[i].Items[j].AlternateSortValue;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Items[j].FieldValue = udfList[i].Items[j].FieldValue;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Items[j].DisplayValue = udfList[i].Items[j].DisplayValue;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Items[j].InternalOptionListId = udfList[i].Items[j].InternalOptionListId;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Items[j].OptionListId = udfList[i].Items[j].OptionListId;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Items[j].Key = udfList[i].Items[j].Key;
                    }
                    ((KeyFieldDefinition)AssignedUdfList[i]).TypeId = udfList[i].TypeId;
                    ((KeyFieldDefinition)AssignedUdfList[i]).DataType = udfList[i].DataType;
                    ((KeyFieldDefinition)AssignedUdfList[i]).Owner = udfList[i].Owner;
                    ((KeyFieldDefinition)AssignedUdfList[i]).Key = udfList[i].Key;
                    ((KeyFieldDefinition)AssignedUdfList[i]).Folder = udfList[i].Folder;
                    ((KeyFieldDefinition)AssignedUdfList[i]).SingleSelect = udfList[i].SingleSelect;
                    ((KeyFieldDefinition)AssignedUdfList[i]).Inactive = udfList[i].Inactive;
                    ((KeyFieldDefinition)AssignedUdfList[i]).InInactiveFolder = udfList[i].InInactiveFolder;
                    ((KeyFieldDefinition)AssignedUdfList[i]).Mandatory = udfList[i].Mandatory;
                    ((KeyFieldDefinition)AssignedUdfList[i]).Modifiable = udfList[i].Modifiable;
                    ((KeyFieldDefinition)AssignedUdfList[i]).FieldName = udfList[i].FieldName;
                    ((KeyFieldDefinition)AssignedUdfList[i]).Tag = udfList[i].Tag;
                    // Field is rebuilt according to the exact runtime type of the library value,
                    // with one branch per type; a null library Field gives a null Field on the
                    // returned definition.
                    if (udfList[i].Field == null)
                    {
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field = null;
                    }
                    else if (udfList[i].Field.GetType() == typeof(MMMInteger))
                    {
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field = new MxInteger();
                        ((MxInteger)((KeyFieldDefinition)AssignedUdfList[i]).Field).Value = ((MMMInteger)udfList[i].Field).Value;
                        ((MxInteger)((KeyFieldDefinition)AssignedUdfList[i]).Field).MaximumValue = ((MMMInteger)udfList[i].Field).MaximumValue;
                        ((MxInteger)((KeyFieldDefinition)AssignedUdfList[i]).Field).MinimumValue = ((MMMInteger)udfList[i].Field).MinimumValue;
                        ((MxInteger)((KeyFieldDefinition)AssignedUdfList[i]).Field).Key = ((MMMInteger)udfList[i].Field).Key;
                        ((MxInteger)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListDefined = ((MMMInteger)udfList[i].Field).OptionListDefined;
                        ((MxInteger)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListExclusive = ((MMMInteger)udfList[i].Field).OptionListExclusive;
                        ((MxInteger)((KeyFieldDefinition)AssignedUdfList[i]).Field).Mandatory = ((MMMInteger)udfList[i].Field).Mandatory;
                        ((MxInteger)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListId = ((MMMInteger)udfList[i].Field).OptionListId;
                        ((MxInteger)((KeyFieldDefinition)AssignedUdfList[i]).Field).ResourceId = ((MMMInteger)udfList[i].Field).ResourceId;
                        ((MxInteger)((KeyFieldDefinition)AssignedUdfList[i]).Field).Modifiable = ((MMMInteger)udfList[i].Field).Modifiable;
                        ((MxInteger)((KeyFieldDefinition)AssignedUdfList[i]).Field).FieldLabel = ((MMMInteger)udfList[i].Field).FieldLabel;
                        ((MxInteger)((KeyFieldDefinition)AssignedUdfList[i]).Field).FieldName = ((MMMInteger)udfList[i].Field).FieldName;
                        ((MxInteger)((KeyFieldDefinition)AssignedUdfList[i]).Field).Tag = ((MMMInteger)udfList[i].Field).Tag;
                    }
                    else if (udfList[i].Field.GetType() == typeof(MMMString))
                    {
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field = new MxString();
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).MustBeUserOrGroupKey = ((MMMString)udfList[i].Field).MustBeUserOrGroupKey;
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).MustBeUserKey = ((MMMString)udfList[i].Field).MustBeUserKey;
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).MaximumCharacters = ((MMMString)udfList[i].Field).MaximumCharacters;
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).MinimumCharacters = ((MMMString)udfList[i].Field).MinimumCharacters;
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).Value = ((MMMString)udfList[i].Field).Value;
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).Key = ((MMMString)udfList[i].Field).Key;
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListDefined = ((MMMString)udfList[i].Field).OptionListDefined;
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListExclusive = ((MMMString)udfList[i].Field).OptionListExclusive;
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).Mandatory = ((MMMString)udfList[i].Field).Mandatory;
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListId = ((MMMString)udfList[i].Field).OptionListId;
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).ResourceId = ((MMMString)udfList[i].Field).ResourceId;
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).Modifiable = ((MMMString)udfList[i].Field).Modifiable;
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).FieldLabel = ((MMMString)udfList[i].Field).FieldLabel;
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).FieldName = ((MMMString)udfList[i].Field).FieldName;
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).Tag = ((MMMString)udfList[i].Field).Tag;
                    }
                    else if (udfList[i].Field.GetType() == typeof(MMMBoolean))
                    {
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field = new MxBoolean();
                        ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[i]).Field).Value = ((MMMBoolean)udfList[i].Field).Value;
                        ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[i]).Field).Key = ((MMMBoolean)udfList[i].Field).Key;
                        ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListDefined = ((MMMBoolean)udfList[i].Field).OptionListDefined;
                        ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListExclusive = ((MMMBoolean)udfList[i].Field).OptionListExclusive;
                        ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[i]).Field).Mandatory = ((MMMBoolean)udfList[i].Field).Mandatory;
                        ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListId = ((MMMBoolean)udfList[i].Field).OptionListId;
                        ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[i]).Field).ResourceId = ((MMMBoolean)udfList[i].Field).ResourceId;
                        ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[i]).Field).Modifiable = ((MMMBoolean)udfList[i].Field).Modifiable;
                        ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[i]).Field).FieldLabel = ((MMMBoolean)udfList[i].Field).FieldLabel;
                        ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[i]).Field).FieldName = ((MMMBoolean)udfList[i].Field).FieldName;
                        ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[i]).Field).Tag = ((MMMBoolean)udfList[i].Field).Tag;
                    }
                    else if (udfList[i].Field.GetType() == typeof(MMMDouble))
                    {
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field = new MxDouble();
                        ((MxDouble)((KeyFieldDefinition)AssignedUdfList[i]).Field).DecimalPlaces = ((MMMDouble)udfList[i].Field).DecimalPlaces;
                        ((MxDouble)((KeyFieldDefinition)AssignedUdfList[i]).Field).MaximumValue = ((MMMDouble)udfList[i].Field).MaximumValue;
                        ((MxDouble)((KeyFieldDefinition)AssignedUdfList[i]).Field).MinimumValue = ((MMMDouble)udfList[i].Field).MinimumValue;
                        ((MxDouble)((KeyFieldDefinition)AssignedUdfList[i]).Field).Value = ((MMMDouble)udfList[i].Field).Value;
                        ((MxDouble)((KeyFieldDefinition)AssignedUdfList[i]).Field).Key = ((MMMDouble)udfList[i].Field).Key;
                        ((MxDouble)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListDefined = ((MMMDouble)udfList[i].Field).OptionListDefined;
                        ((MxDouble)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListExclusive = ((MMMDouble)udfList[i].Field).OptionListExclusive;
                        ((MxDouble)((KeyFieldDefinition)AssignedUdfList[i]).Field).Mandatory = ((MMMDouble)udfList[i].Field).Mandatory;
                        ((MxDouble)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListId = ((MMMDouble)udfList[i].Field).OptionListId;
                        ((MxDouble)((KeyFieldDefinition)AssignedUdfList[i]).Field).ResourceId = ((MMMDouble)udfList[i].Field).ResourceId;
                        ((MxDouble)((KeyFieldDefinition)AssignedUdfList[i]).Field).Modifiable = ((MMMDouble)udfList[i].Field).Modifiable;
                        ((MxDouble)((KeyFieldDefinition)AssignedUdfList[i]).Field).FieldLabel = ((MMMDouble)udfList[i].Field).FieldLabel;
                        ((MxDouble)((KeyFieldDefinition)AssignedUdfList[i]).Field).FieldName = ((MMMDouble)udfList[i].Field).FieldName;
                        ((MxDouble)((KeyFieldDefinition)AssignedUdfList[i]).Field).Tag = ((MMMDouble)udfList[i].Field).Tag;
                    }
                    else if (udfList[i].Field.GetType() == typeof(MMMDateTime))
                    {
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field = new MxDateTime();
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).NullPossible = ((MMMDateTime)udfList[i].Field).NullPossible;
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).TimeValue = ((MMMDateTime)udfList[i].Field).TimeValue;
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).DateValue = ((MMMDateTime)udfList[i].Field).DateValue;
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).Value = ((MMMDateTime)udfList[i].Field).Value;
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).MxDateTimePattern = MMMDateTime.MxDateTimePattern;
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).Key = ((MMMDateTime)udfList[i].Field).Key;
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListDefined = ((MMMDateTime)udfList[i].Field).OptionListDefined;
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListExclusive = ((MMMDateTime)udfList[i].Field).OptionListExclusive;
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).Mandatory = ((MMMDateTime)udfList[i].Field).Mandatory;
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListId = ((MMMDateTime)udfList[i].Field).OptionListId;
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).ResourceId = ((MMMDateTime)udfList[i].Field).ResourceId;
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).Modifiable = ((MMMDateTime)udfList[i].Field).Modifiable;
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).FieldLabel = ((MMMDateTime)udfList[i].Field).FieldLabel;
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).FieldName = ((MMMDateTime)udfList[i].Field).FieldName;
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).Tag = ((MMMDateTime)udfList[i].Field).Tag;
                    }
                    else if (udfList[i].Field.GetType() == typeof(MMMLong))
                    {
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field = new MxLong();
                        ((MxLong)((KeyFieldDefinition)AssignedUdfList[i]).Field).MaximumValue = ((MMMLong)udfList[i].Field).MaximumValue;
                        ((MxLong)((KeyFieldDefinition)AssignedUdfList[i]).Field).MinimumValue = ((MMMLong)udfList[i].Field).MinimumValue;
                        ((MxLong)((KeyFieldDefinition)AssignedUdfList[i]).Field).Value = ((MMMLong)udfList[i].Field).Value;
                        ((MxLong)((KeyFieldDefinition)AssignedUdfList[i]).Field).Key = ((MMMLong)udfList[i].Field).Key;
                        ((MxLong)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListDefined = ((MMMLong)udfList[i].Field).OptionListDefined;
                        ((MxLong)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListExclusive = ((MMMLong)udfList[i].Field).OptionListExclusive;
                        ((MxLong)((KeyFieldDefinition)AssignedUdfList[i]).Field).Mandatory = ((MMMLong)udfList[i].Field).Mandatory;
                        ((MxLong)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListId = ((MMMLong)udfList[i].Field).OptionListId;
                        ((MxLong)((KeyFieldDefinition)AssignedUdfList[i]).Field).ResourceId = ((MMMLong)udfList[i].Field).ResourceId;
                        ((MxLong)((KeyFieldDefinition)AssignedUdfList[i]).Field).Modifiable = ((MMMLong)udfList[i].Field).Modifiable;
                        ((MxLong)((KeyFieldDefinition)AssignedUdfList[i]).Field).FieldLabel = ((MMMLong)udfList[i].Field).FieldLabel;
                        ((MxLong)((KeyFieldDefinition)AssignedUdfList[i]).Field).FieldName = ((MMMLong)udfList[i].Field).FieldName;
                        ((MxLong)((KeyFieldDefinition)AssignedUdfList[i]).Field).Tag = ((MMMLong)udfList[i].Field).Tag;
                    }
                    else if (udfList[i].Field.GetType() == typeof(MMMTable))
                    {
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field = new MxTable();
                        ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).Items = new Option[((MMMTable)udfList[i].Field).Items.Count];
                        // A table field's own option list is copied the same way as the
                        // definition's Items: a new array sized to Count, with one new Option per
                        // entry, filled before the common properties.
                        for (int j = 0; j < ((MMMTable)udfList[i].Field).Items.Count; j++)
                        {
                            ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).Items[j] = new Option();
                            ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).Items[j].Inactive = ((MMMTable)udfList[i].Field).Items[j].Inactive;
                            ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).Items[j].AlternateSortValue = ((MMMTable)udfList[i].Field).Items[j].AlternateSortValue;
                            ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).Items[j].FieldValue = ((MMMTable)udfList[i].Field).Items[j].FieldValue;
                            ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).Items[j].DisplayValue = ((MMMTable)udfList[i].Field).Items[j].DisplayValue;
                            ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).Items[j].InternalOptionListId = ((MMMTable)udfList[i].Field).Items[j].InternalOptionListId;
                            ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).Items[j].OptionListId = ((MMMTable)udfList[i].Field).Items[j].OptionListId;
                            ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).Items[j].Key = ((MMMTable)udfList[i].Field).Items[j].Key;
                        }
                        ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).Key = ((MMMTable)udfList[i].Field).Key;
                        ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListDefined = ((MMMTable)udfList[i].Field).OptionListDefined;
                        ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListExclusive = ((MMMTable)udfList[i].Field).OptionListExclusive;
                        ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).Mandatory = ((MMMTable)udfList[i].Field).Mandatory;
                        ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListId = ((MMMTable)udfList[i].Field).OptionListId;
                        ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).ResourceId = ((MMMTable)udfList[i].Field).ResourceId;
                        ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).Modifiable = ((MMMTable)udfList[i].Field).Modifiable;
                        ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).FieldLabel = ((MMMTable)udfList[i].Field).FieldLabel;
                        ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).FieldName = ((MMMTable)udfList[i].Field).FieldName;
                        ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).Tag = ((MMMTable)udfList[i].Field).Tag;
                    }
                    else
                    {
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field.Key = udfList[i].Field.Key;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field.OptionListDefined = udfList[i].Field.OptionListDefined;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field.OptionListExclusive = udfList[i].Field.OptionListExclusive;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field.Mandatory = udfList[i].Field.Mandatory;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field.OptionListId = udfList[i].Field.OptionListId;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field.ResourceId = udfList[i].Field.ResourceId;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field.Modifiable = udfList[i].Field.Modifiable;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field.FieldLabel = udfList[i].Field.FieldLabel;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field.FieldName = udfList[i].Field.FieldName;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field.Tag = udfList[i].Field.Tag;
                    }
                }
                else
                {
                    // A new UdfDefinition replaces the client's element rather than updating it.
                    // Any SOAP property not copied below is therefore left at the default for that
                    // type, not at the value the client sent.
                    AssignedUdfList[i] = new UdfDefinition();
                    // The library values replace whatever the client sent, including CodeId and
                    // TypeId, which the input side never copied in.
                    AssignedUdfList[i].CodeId = udfList[i].CodeId;
                    // The recurrence flags, MaximumCharacters, Encrypted and AlternateSortValue
                    // were never sent to the library, so the client sees them only as the library
                    // reports them here.
                    AssignedUdfList[i].AnnuallyRecurringNoYear = udfList[i].AnnuallyRecurringNoYear;
                    AssignedUdfList[i].AnnuallyRecurringWithYear = udfList[i].AnnuallyRecurringWithYear;
                    // This is the definition-level character limit; string fields also return
                    // their own MaximumCharacters and MinimumCharacters inside Field.
                    AssignedUdfList[i].MaximumCharacters = udfList[i].MaximumCharacters;
                    AssignedUdfList[i].Encrypted = udfList[i].Encrypted;
                    AssignedUdfList[i].AlternateSortValue = udfList[i].AlternateSortValue;
                    // UserClass and UserInt were sent in by the input loop and are now read back,
                    // so any change the library made to them during the save reaches the client.
                    AssignedUdfList[i].UserClass = udfList[i].UserClass;
                    AssignedUdfList[i].UserInt = udfList[i].UserInt;
                    // The array length comes from the library's Count. For example, a library list
                    // holding three options gives a three-element array, and the loop below runs
                    // with j equal to 0, 1 and 2.
                    AssignedUdfList[i].Items = new Option[udfList[i].Items.Count];
                    for (int j = 0; j < udfList[i].Items.Count; j++)
                    {
                        // Each slot receives a fresh Option before its seven properties are set,
                        // so no element of the returned array is left null.
                        AssignedUdfList[i].Items[j] = new Option();
                        AssignedUdfList[i].Items[j].Inactive = udfList[i].Items[j].Inactive;
                        AssignedUdfList[i].Items[j].AlternateSortValue = udfList[i].Items[j].AlternateSortValue;
                        AssignedUdfList[i].Items[j].FieldValue = udfList[i].Items[j].FieldValue;
                        AssignedUdfList[i].Items[j].DisplayValue = udfList[i].Items[j].DisplayValue;
                        // InternalOptionListId and OptionListId are separate properties and both
                        // are copied as is.
                        AssignedUdfList[i].Items[j].InternalOptionListId = udfList[i].Items[j].InternalOptionListId;
                        AssignedUdfList[i].Items[j].OptionListId = udfList[i].Items[j].OptionListId;
                        AssignedUdfList[i].Items[j].Key = udfList[i].Items[j].Key;
                    }
                    // TypeId and DataType exist on the returned definition only because they are
                    // read from the library here; the input side never sent DataType.
                    AssignedUdfList[i].TypeId = udfList[i].TypeId;
                    AssignedUdfList[i].DataType = udfList[i].DataType;
                    // Owner is copied as a single value here, unlike the Owner key field of the
                    // list, which is returned property by property.
                    AssignedUdfList[i].Owner = udfList[i].Owner;
                    // Key is read back, so an entry sent with an empty Key returns with whatever
                    // key the library definition holds after the save.
                    AssignedUdfList[i].Key = udfList[i].Key;
                    AssignedUdfList[i].Folder = udfList[i].Folder;
                    AssignedUdfList[i].SingleSelect = udfList[i].SingleSelect;
                    AssignedUdfList[i].Inactive = udfList[i].Inactive;
                    AssignedUdfList[i].InInactiveFolder = udfList[i].InInactiveFolder;
                    AssignedUdfList[i].Mandatory = udfList[i].Mandatory;
                    // Modifiable is returned so the client can see whether this definition's Field
                    // will accept a value the next time; the input loop decides that from the
                    // library's Field.Modifiable.
                    AssignedUdfList[i].Modifiable = udfList[i].Modifiable;
                    AssignedUdfList[i].FieldName = udfList[i].FieldName;
                    AssignedUdfList[i].Tag = udfList[i].Tag;
                    // The Field is dispatched on its exact runtime type, as in the
                    // KeyFieldDefinition branch, but here it is written through the base Field
                    // property without casting the element.
                    if (udfList[i].Field == null)
                    {
                        // A null library Field produces a null Field on the returned definition,
                        // with no type-specific object created.
                        AssignedUdfList[i].Field = null;
                    }
                    else if (udfList[i].Field.GetType() == typeof(MMMInteger))
                    {
                        // Each typed branch first stores a new SOAP value object and only then
                        // casts the Field property to set its members, so the casts that follow
                        // depend on this assignment having run first.
                        AssignedUdfList[i].Field = new MxInteger();
                        ((MxInteger)AssignedUdfList[i].Field).Value = ((MMMInteger)udfList[i].Field).Value;
                        ((MxInteger)AssignedUdfList[i].Field).MaximumValue = ((MMMInteger)udfList[i].Field).MaximumValue;
                        ((MxInteger)AssignedUdfList[i].Field).MinimumValue = ((MMMInteger)udfList[i].Field).MinimumValue;
                        ((MxInteger)AssignedUdfList[i].Field).Key = ((MMMInteger)udfList[i].Field).Key;
                        ((MxInteger)AssignedUdfList[i].Field).OptionListDefined = ((MMMInteger)udfList[i].Field).OptionListDefined;
                        ((MxInteger)AssignedUdfList[i].Field).OptionListExclusive = ((MMMInteger)udfList[i].Field).OptionListExclusive;
                        ((MxInteger)AssignedUdfList[i].Field).Mandatory = ((MMMInteger)udfList[i].Field).Mandatory;
                        ((MxInteger)AssignedUdfList[i].Field).OptionListId = ((MMMInteger)udfList[i].Field).OptionListId;
                        ((MxInteger)AssignedUdfList[i].Field).ResourceId = ((MMMInteger)udfList[i].Field).ResourceId;
                        ((MxInteger)AssignedUdfList[i].Field).Modifiable = ((MMMInteger)udfList[i].Field).Modifiable;
                        ((MxInteger)AssignedUdfList[i].Field).FieldLabel = ((MMMInteger)udfList[i].Field).FieldLabel;
                        ((MxInteger)AssignedUdfList[i].Field).FieldName = ((MMMInteger)udfList[i].Field).FieldName;
                        ((MxInteger)AssignedUdfList[i].Field).Tag = ((MMMInteger)udfList[i].Field).Tag;
                    }
                    else if (udfList[i].Field.GetType() == typeof(MMMString))
                    {
                        // String fields return the same length and user-or-group-key properties
                        // that the key fields use, plus the common option-list, label and Tag
                        // properties.
                        AssignedUdfList[i].Field = new MxString();
                        ((MxString)AssignedUdfList[i].Field).MustBeUserOrGroupKey = ((MMMString)udfList[i].Field).MustBeUserOrGroupKey;
                        ((MxString)AssignedUdfList[i].Field).MustBeUserKey = ((MMMString)udfList[i].Field).MustBeUserKey;
                        ((MxString)AssignedUdfList[i].Field).MaximumCharacters = ((MMMString)udfList[i].Field).MaximumCharacters;
                        ((MxString)AssignedUdfList[i].Field).MinimumCharacters = ((MMMString)udfList[i].Field).MinimumCharacters;
                        ((MxString)AssignedUdfList[i].Field).Value = ((MMMString)udfList[i].Field).Value;
                        ((MxString)AssignedUdfList[i].Field).Key = ((MMMString)udfList[i].Field).Key;
                        ((MxString)AssignedUdfList[i].Field).OptionListDefined = ((MMMString)udfList[i].Field).OptionListDefined;
                        ((MxString)AssignedUdfList[i].Field).OptionListExclusive = ((MMMString)udfList[i].Field).OptionListExclusive;
                        ((MxString)AssignedUdfList[i].Field).Mandatory = ((MMMString)udfList[i].Field).Mandatory;
                        ((MxString)AssignedUdfList[i].Field).OptionListId = ((MMMString)udfList[i].Field).OptionListId;
                        ((MxString)AssignedUdfList[i].Field).ResourceId = ((MMMString)udfList[i].Field).ResourceId;
                        ((MxString)AssignedUdfList[i].Field).Modifiable = ((MMMString)udfList[i].Field).Modifiable;
                        ((MxString)AssignedUdfList[i].Field).FieldLabel = ((MMMString)udfList[i].Field).FieldLabel;
                        ((MxString)AssignedUdfList[i].Field).FieldName = ((MMMString)udfList[i].Field).FieldName;
                        ((MxString)AssignedUdfList[i].Field).Tag = ((MMMString)udfList[i].Field).Tag;
                    }
                    else if (udfList[i].Field.GetType() == typeof(MMMBoolean))
                    {
                        // Boolean fields carry no range or length properties, only the value and
                        // the common set.
                        AssignedUdfList[i].Field = new MxBoolean();
                        ((MxBoolean)AssignedUdfList[i].Field).Value = ((MMMBoolean)udfList[i].Field).Value;
                        ((MxBoolean)AssignedUdfList[i].Field).Key = ((MMMBoolean)udfList[i].Field).Key;
                        ((MxBoolean)AssignedUdfList[i].Field).OptionListDefined = ((MMMBoolean)udfList[i].Field).OptionListDefined;
                        ((MxBoolean)AssignedUdfList[i].Field).OptionListExclusive = ((MMMBoolean)udfList[i].Field).OptionListExclusive;
                        ((MxBoolean)AssignedUdfList[i].Field).Mandatory = ((MMMBoolean)udfList[i].Field).Mandatory;
                        ((MxBoolean)AssignedUdfList[i].Field).OptionListId = ((MMMBoolean)udfList[i].Field).OptionListId;
                        ((MxBoolean)AssignedUdfList[i].Field).ResourceId = ((MMMBoolean)udfList[i].Field).ResourceId;
                        ((MxBoolean)AssignedUdfList[i].Field).Modifiable = ((MMMBoolean)udfList[i].Field).Modifiable;
                        ((MxBoolean)AssignedUdfList[i].Field).FieldLabel = ((MMMBoolean)udfList[i].Field).FieldLabel;
                        ((MxBoolean)AssignedUdfList[i].Field).FieldName = ((MMMBoolean)udfList[i].Field).FieldName;
                        ((MxBoolean)AssignedUdfList[i].Field).Tag = ((MMMBoolean)udfList[i].Field).Tag;
                    }
                    else if (udfList[i].Field.GetType() == typeof(MMMDouble))
                    {
                        // DecimalPlaces and the minimum and maximum are returned along with the
                        // value, so the client gets the precision and range the library reports.
                        AssignedUdfList[i].Field = new MxDouble();
                        ((MxDouble)AssignedUdfList[i].Field).DecimalPlaces = ((MMMDouble)udfList[i].Field).DecimalPlaces;
                        ((MxDouble)AssignedUdfList[i].Field).MaximumValue = ((MMMDouble)udfList[i].Field).MaximumValue;
                        ((MxDouble)AssignedUdfList[i].Field).MinimumValue = ((MMMDouble)udfList[i].Field).MinimumValue;
                        ((MxDouble)AssignedUdfList[i].Field).Value = ((MMMDouble)udfList[i].Field).Value;
                        ((MxDouble)AssignedUdfList[i].Field).Key = ((MMMDouble)udfList[i].Field).Key;
                        ((MxDouble)AssignedUdfList[i].Field).OptionListDefined = ((MMMDouble)udfList[i].Field).OptionListDefined;
                        ((MxDouble)AssignedUdfList[i].Field).OptionListExclusive = ((MMMDouble)udfList[i].Field).OptionListExclusive;
                        ((MxDouble)AssignedUdfList[i].Field).Mandatory = ((MMMDouble)udfList[i].Field).Mandatory;
                        ((MxDouble)AssignedUdfList[i].Field).OptionListId = ((MMMDouble)udfList[i].Field).OptionListId;
                        ((MxDouble)AssignedUdfList[i].Field).ResourceId = ((MMMDouble)udfList[i].Field).ResourceId;
                        ((MxDouble)AssignedUdfList[i].Field).Modifiable = ((MMMDouble)udfList[i].Field).Modifiable;
                        ((MxDouble)AssignedUdfList[i].Field).FieldLabel = ((MMMDouble)udfList[i].Field).FieldLabel;
                        ((MxDouble)AssignedUdfList[i].Field).FieldName = ((MMMDouble)udfList[i].Field).FieldName;
                        ((MxDouble)AssignedUdfList[i].Field).Tag = ((MMMDouble)udfList[i].Field).Tag;
                    }
                    else if (udfList[i].Field.GetType() == typeof(MMMDateTime))
                    {
                        // Date fields return NullPossible and the three value properties, with the
                        // pattern again taken from the library type's MxDateTimePattern rather
                        // than from the instance.
                        AssignedUdfList[i].Field = new MxDateTime();
                        ((MxDateTime)AssignedUdfList[i].Field).NullPossible = ((MMMDateTime)udfList[i].Field).NullPossible;
                        ((MxDateTime)AssignedUdfList[i].Field).TimeValue = ((MMMDateTime)udfList[i].Field).TimeValue;
                        ((MxDateTime)AssignedUdfList[i].Field).DateValue = ((MMMDateTime)udfList[i].Field).DateValue;
                        ((MxDateTime)AssignedUdfList[i].Field).Value = ((MMMDateTime)udfList[i].Field).Value;
                        ((MxDateTime)AssignedUdfList[i].Field).MxDateTimePattern = MMMDateTime.MxDateTimePattern;
                        ((MxDateTime)AssignedUdfList[i].Field).Key = ((MMMDateTime)udfList[i].Field).Key;
                        ((MxDateTime)AssignedUdfList[i].Field).OptionListDefined = ((MMMDateTime)udfList[i].Field).OptionListDefined;
                        ((MxDateTime)AssignedUdfList[i].Field).OptionListExclusive = ((MMMDateTime)udfList[i].Field).OptionListExclusive;
                        ((MxDateTime)AssignedUdfList[i].Field).Mandatory = ((MMMDateTime)udfList[i].Field).Mandatory;
                        ((MxDateTime)AssignedUdfList[i].Field).OptionListId = ((MMMDateTime)udfList[i].Field).OptionListId;
                        ((MxDateTime)AssignedUdfList[i].Field).ResourceId = ((MMMDateTime)udfList[i].Field).ResourceId;
                        ((MxDateTime)AssignedUdfList[i].Field).Modifiable = ((MMMDateTime)udfList[i].Field).Modifiable;
                        ((MxDateTime)AssignedUdfList[i].Field).FieldLabel = ((MMMDateTime)udfList[i].Field).FieldLabel;
                        ((MxDateTime)AssignedUdfList[i].Field).FieldName = ((MMMDateTime)udfList[i].Field).FieldName;
                        ((MxDateTime)AssignedUdfList[i].Field).Tag = ((MMMDateTime)udfList[i].Field).Tag;
                    }
                    else if (udfList[i].Field.GetType() == typeof(MMMLong))
                    {
                        // Long fields return the same range-and-value set as integer fields.
                        AssignedUdfList[i].Field = new MxLong();
                        ((MxLong)AssignedUdfList[i].Field).MaximumValue = ((MMMLong)udfList[i].Field).MaximumValue;
                        ((MxLong)AssignedUdfList[i].Field).MinimumValue = ((MMMLong)udfList[i].Field).MinimumValue;
                        ((MxLong)AssignedUdfList[i].Field).Value = ((MMMLong)udfList[i].Field).Value;
                        ((MxLong)AssignedUdfList[i].Field).Key = ((MMMLong)udfList[i].Field).Key;
                        ((MxLong)AssignedUdfList[i].Field).OptionListDefined = ((MMMLong)udfList[i].Field).OptionListDefined;
                        ((MxLong)AssignedUdfList[i].Field).OptionListExclusive = ((MMMLong)udfList[i].Field).OptionListExclusive;
                        ((MxLong)AssignedUdfList[i].Field).Mandatory = ((MMMLong)udfList[i].Field).Mandatory;
                        ((MxLong)AssignedUdfList[i].Field).OptionListId = ((MMMLong)udfList[i].Field).OptionListId;
                        ((MxLong)AssignedUdfList[i].Field).ResourceId = ((MMMLong)udfList[i].Field).ResourceId;
                        ((MxLong)AssignedUdfList[i].Field).Modifiable = ((MMMLong)udfList[i].Field).Modifiable;
                        ((MxLong)AssignedUdfList[i].Field).FieldLabel = ((MMMLong)udfList[i].Field).FieldLabel;
                        ((MxLong)AssignedUdfList[i].Field).FieldName = ((MMMLong)udfList[i].Field).FieldName;
                        ((MxLong)AssignedUdfList[i].Field).Tag = ((MMMLong)udfList[i].Field).Tag;
                    }
                    else if (udfList[i].Field.GetType() == typeof(MMMTable))
                    {
                        // A table field has no single value; its content comes back as the Items
                        // option array filled below.
                        AssignedUdfList[i].Field = new MxTable();
                        ((MxTable)AssignedUdfList[i].Field).Items = new Option[((MMMTable)udfList[i].Field).Items.Count];
                        // The loop bound is the library table's Count, which also sized the array
                        // on the previous line, so every slot is filled.
                        for (int j = 0; j < ((MMMTable)udfList[i].Field).Items.Count; j++)
                        {
                            ((MxTable)AssignedUdfList[i].Field).Items[j] = new Option();
                            ((MxTable)AssignedUdfList[i].Field).Items[j].Inactive = ((MMMTable)udfList[i].Field).Items[j].Inactive;
                            ((MxTable)AssignedUdfList[i].Field).Items[j].AlternateSortValue = ((MMMTable)udfList[i].Field).Items[j].AlternateSortValue;
                            ((MxTable)AssignedUdfList[i].Field).Items[j].FieldValue = ((MMMTable)udfList[i].Field).Items[j].FieldValue;
                            ((MxTable)AssignedUdfList[i].Field).Items[j].DisplayValue = ((MMMTable)udfList[i].Field).Items[j].DisplayValue;
                            ((MxTable)AssignedUdfList[i].Field).Items[j].InternalOptionListId = ((MMMTable)udfList[i].Field).Items[j].InternalOptionListId;
                            ((MxTable)AssignedUdfList[i].Field).Items[j].OptionListId = ((MMMTable)udfList[i].Field).Items[j].OptionListId;
                            ((MxTable)AssignedUdfList[i].Field).Items[j].Key = ((MMMTable)udfList[i].Field).Items[j].Key;
                        }
                        ((MxTable)AssignedUdfList[i].Field).Key = ((MMMTable)udfList[i].Field).Key;
                        ((MxTable)AssignedUdfList[i].Field).OptionListDefined = ((MMMTable)udfList[i].Field).OptionListDefined;
                        ((MxTable)AssignedUdfList[i].Field).OptionListExclusive = ((MMMTable)udfList[i].Field).OptionListExclusive;
                        ((MxTable)AssignedUdfList[i].Field).Mandatory = ((MMMTable)udfList[i].Field).Mandatory;
                        ((MxTable)AssignedUdfList[i].Field).OptionListId = ((MMMTable)udfList[i].Field).OptionListId;
                        ((MxTable)AssignedUdfList[i].Field).ResourceId = ((MMMTable)udfList[i].Field).ResourceId;
                        ((MxTable)AssignedUdfList[i].Field).Modifiable = ((MMMTable)udfList[i].Field).Modifiable;
                        ((MxTable)AssignedUdfList[i].Field).FieldLabel = ((MMMTable)udfList[i].Field).FieldLabel;
                        ((MxTable)AssignedUdfList[i].Field).FieldName = ((MMMTable)udfList[i].Field).FieldName;
                        ((MxTable)AssignedUdfList[i].Field).Tag = ((MMMTable)udfList[i].Field).Tag;
                    }
                    else
                    {
                        // For any other runtime type, no new value object is made. The ten base
                        // properties are written onto AssignedUdfList[i].Field as it stands after
                        // the new UdfDefinition was created, so no type-specific value or range is
                        // returned for such a field.
                        AssignedUdfList[i].Field.Key = udfList[i].Field.Key;
                        AssignedUdfList[i].Field.OptionListDefined = udfList[i].Field.OptionListDefined;
                        AssignedUdfList[i].Field.OptionListExclusive = udfList[i].Field.OptionListExclusive;
                        AssignedUdfList[i].Field.Mandatory = udfList[i].Field.Mandatory;
                        AssignedUdfList[i].Field.OptionListId = udfList[i].Field.OptionListId;
                        AssignedUdfList[i].Field.ResourceId = udfList[i].Field.ResourceId;
                        AssignedUdfList[i].Field.Modifiable = udfList[i].Field.Modifiable;
                        AssignedUdfList[i].Field.FieldLabel = udfList[i].Field.FieldLabel;
                        AssignedUdfList[i].Field.FieldName = udfList[i].Field.FieldName;
                        AssignedUdfList[i].Field.Tag = udfList[i].Field.Tag;
                    }
                }
            }
            #endregion
        }
        catch (Valraria.Data.MxException Ex)
        {
            // Only MxException is caught. If one is raised partway through the output section, the
            // entries already written stay written, so the ref arguments can hold a mix of client
            // values and library values.
            bResult = false;
            // The caller receives a new ErrorMessage carrying the exception's ErrorMessage and
            // ErrorDetail; the exception object itself is not passed on.
            errMsg = new ErrorMessage();
            errMsg.Detail = Ex.ErrorDetail;
            errMsg.Message = Ex.ErrorMessage;
        }
        // false always comes with a filled errMsg describing a library error, and true always
        // comes with errMsg still null from the start of the method.
        return bResult;
    }
    #endregion


}
