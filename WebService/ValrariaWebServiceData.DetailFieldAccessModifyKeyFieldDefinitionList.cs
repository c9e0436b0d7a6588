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
        // Stays true unless the MxException handler runs, so the return value and errMsg always
        // agree.
        bool bResult = true;
        // errMsg is an out parameter, so it must be assigned on every path. Null signals success
        // to the caller.
        errMsg = null;
        try
        {
            // The DetailFieldAccess is bound to the login string, so the save runs with that
            // session's rights.
            AddressBookMaster abmMaster = GetAddressBookMaster();
            DetailFieldAccess dfa = abmMaster.CreateDetailFieldAccess(sLoginString);
            // Field labels are not requested, so FieldLabel in the output reflects whatever the
            // library holds without that lookup.
            dfa.PopulateFieldLabels = false;

            // A fresh library-side list is built instead of reusing the incoming object, because
            // the SOAP type cannot be passed to DetailFieldAccess.
            MMMKeyFieldDefinitionList _KfDefList = new MMMKeyFieldDefinitionList();

            // An empty or null Key leaves the new list without an identity. A non-empty Key points
            // the list at an existing definition list.
            if (KfDefList.Key != null && KfDefList.Key.Length > 0)
                _KfDefList.ResetKey(KfDefList.Key);

            // Each header field is written only when the library marks it Modifiable, so client
            // values for read-only fields are silently ignored.
            if (_KfDefList.Owner.Modifiable)
            {
                // A null Value keeps the library's current value instead of clearing it. Tag is
                // copied even when Value is null.
                if (KfDefList.Owner.Value != null)
                    _KfDefList.Owner.Value = KfDefList.Owner.Value;
                _KfDefList.Owner.Tag = KfDefList.Owner.Tag;
            }
            // Same rule as Owner: written only when Modifiable, with a null Value left untouched.
            if (_KfDefList.Name.Modifiable)
            {
                if (KfDefList.Name.Value != null)
                    _KfDefList.Name.Value = KfDefList.Name.Value;
                _KfDefList.Name.Tag = KfDefList.Name.Tag;
            }
            // Same rule as Owner: a non-modifiable Creator keeps the library value whatever the
            // client sends.
            if (_KfDefList.Creator.Modifiable)
            {
                if (KfDefList.Creator.Value != null)
                    _KfDefList.Creator.Value = KfDefList.Creator.Value;
                _KfDefList.Creator.Tag = KfDefList.Creator.Tag;
            }
            // Same rule as Owner for RequestedBy.
            if (_KfDefList.RequestedBy.Modifiable)
            {
                if (KfDefList.RequestedBy.Value != null)
                    _KfDefList.RequestedBy.Value = KfDefList.RequestedBy.Value;
                _KfDefList.RequestedBy.Tag = KfDefList.RequestedBy.Tag;
            }
            // Time, date and combined value are copied in that order, each only when non-null. If
            // the client sends all three, the combined Value is assigned last.
            if (_KfDefList.CreationDate.Modifiable)
            {
                // TimeValue goes before DateValue and Value so that a later, more complete
                // assignment is not overwritten by a partial one.
                if (KfDefList.CreationDate.TimeValue != null)
                    _KfDefList.CreationDate.TimeValue = KfDefList.CreationDate.TimeValue;
                if (KfDefList.CreationDate.DateValue != null)
                    _KfDefList.CreationDate.DateValue = KfDefList.CreationDate.DateValue;
                if (KfDefList.CreationDate.Value != null)
                    _KfDefList.CreationDate.Value = KfDefList.CreationDate.Value;
                _KfDefList.CreationDate.Tag = KfDefList.CreationDate.Tag;
            }
            // Same three-step order as CreationDate: TimeValue, DateValue, then the combined
            // Value, each skipped when null.
            if (_KfDefList.LastModifiedDate.Modifiable)
            {
                if (KfDefList.LastModifiedDate.TimeValue != null)
                    _KfDefList.LastModifiedDate.TimeValue = KfDefList.LastModifiedDate.TimeValue;
                if (KfDefList.LastModifiedDate.DateValue != null)
                    _KfDefList.LastModifiedDate.DateValue = KfDefList.LastModifiedDate.DateValue;
                if (KfDefList.LastModifiedDate.Value != null)
                    _KfDefList.LastModifiedDate.Value = KfDefList.LastModifiedDate.Value;
                _KfDefList.LastModifiedDate.Tag = KfDefList.LastModifiedDate.Tag;
            }
            // Same rule as Owner for LastModifiedBy.
            if (_KfDefList.LastModifiedBy.Modifiable)
            {
                if (KfDefList.LastModifiedBy.Value != null)
                    _KfDefList.LastModifiedBy.Value = KfDefList.LastModifiedBy.Value;
                _KfDefList.LastModifiedBy.Tag = KfDefList.LastModifiedBy.Tag;
            }

            // Collects the assigned user-defined fields as library objects, one entry per incoming
            // element, in the same order.
            Valraria.Data.UdfDefinitionList _UdfList = new Valraria.Data.UdfDefinitionList();
            // The incoming array is walked in order, so index i in _UdfList matches index i in
            // AssignedUdfList. The output section depends on this. A null array makes foreach
            // throw NullReferenceException, which the MxException handler does not catch.
            foreach (UdfDefinition udfDef in AssignedUdfList)
            {
                // Add returns the position of the new entry. Every property below is set through
                // that index on the object just added.
                int index = 0;
                index = _UdfList.Add(new Valraria.Data.UdfDefinition());
                if (null != udfDef.Key && udfDef.Key.Length > 0)
                    _UdfList[index].Key = udfDef.Key;
                // These flags are copied unconditionally. Only Field is guarded by Modifiable.
                _UdfList[index].UserClass = udfDef.UserClass;
                _UdfList[index].UserInt = udfDef.UserInt;
                _UdfList[index].Inactive = udfDef.Inactive;
                _UdfList[index].InInactiveFolder = udfDef.InInactiveFolder;
                _UdfList[index].Mandatory = udfDef.Mandatory;
                _UdfList[index].Tag = udfDef.Tag;
                // The field value is written only when the library marks the new definition's
                // Field as Modifiable. Otherwise only the flags above reach the save.
                if (_UdfList[index].Field.Modifiable)
                {
                    // The exact runtime type is compared, not "is", so a subclass of MxInteger
                    // falls through to the last else branch. The cast on the left assumes the
                    // library Field has the matching Valraria.Data type.
                    if (udfDef.Field.GetType() == typeof(MxInteger))
                    {
                        ((MMMInteger)_UdfList[index].Field).Value = ((MxInteger)udfDef.Field).Value;
                        ((MMMInteger)_UdfList[index].Field).Tag = ((MxInteger)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxString))
                    {
                        // A null string leaves the library value as it is instead of writing null.
                        // Tag is still copied.
                        if (((MxString)udfDef.Field).Value != null)
                            ((MMMString)_UdfList[index].Field).Value = ((MxString)udfDef.Field).Value;
                        ((MMMString)_UdfList[index].Field).Tag = ((MxString)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxBoolean))
                    {
                        ((MMMBoolean)_UdfList[index].Field).Value = ((MxBoolean)udfDef.Field).Value;
                        ((MMMBoolean)_UdfList[index].Field).Tag = ((MxBoolean)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxDouble))
                    {
                        ((MMMDouble)_UdfList[index].Field).Value = ((MxDouble)udfDef.Field).Value;
                        ((MMMDouble)_UdfList[index].Field).Tag = ((MxDouble)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxDateTime))
                    {
                        // Same order as the header dates: TimeValue, then DateValue, then Value,
                        // each only when non-null.
                        if (((MxDateTime)udfDef.Field).TimeValue != null)
                            ((MMMDateTime)_UdfList[index].Field).TimeValue = ((MxDateTime)udfDef.Field).TimeValue;
                        // DateValue is copied before Value, so a non-null combined Value sent
                        // alongside it takes effect last.
                        if (((MxDateTime)udfDef.Field).DateValue != null)
                            ((MMMDateTime)_UdfList[index].Field).DateValue = ((MxDateTime)udfDef.Field).DateValue;
                        // The combined Value goes last of the three, after the partial time and
                        // date parts.
                        if (((MxDateTime)udfDef.Field).Value != null)
                            ((MMMDateTime)_UdfList[index].Field).Value = ((MxDateTime)udfDef.Field).Value;
                        ((MMMDateTime)_UdfList[index].Field).Tag = ((MxDateTime)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxLong))
                    {
                        ((MMMLong)_UdfList[index].Field).Value = ((MxLong)udfDef.Field).Value;
                        ((MMMLong)_UdfList[index].Field).Tag = ((MxLong)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxTable))
                    {
                        ((MMMTable)_UdfList[index].Field).Tag = ((MxTable)udfDef.Field).Tag;
                    }
                    else
                    {
                        // For any field type not listed above, only Tag is carried into the
                        // library object. For MxTable above, Tag is likewise the only property
                        // copied, so table options are never sent in.
                        _UdfList[index].Field.Tag = udfDef.Field.Tag;
                    }
                }
            }

            // Performs the save. After it returns, _KfDefList and _UdfList hold the library's
            // view, including keys, limits and option lists. The output section reads only these,
            // not the client input. An MxException here skips the whole output section, so the ref
            // arguments keep the client's values.
            dfa.ModifyKeyFieldDefinitionList(_KfDefList, iEntryType, _UdfList);

            #region Output

            // From here on, every header property is overwritten from the library object,
            // including ones the client could not change and those skipped above for being
            // non-modifiable.
            KfDefList.Owner.MustBeUserOrGroupKey = _KfDefList.Owner.MustBeUserOrGroupKey;
            KfDefList.Owner.MustBeUserKey = _KfDefList.Owner.MustBeUserKey;
            KfDefList.Owner.MaximumCharacters = _KfDefList.Owner.MaximumCharacters;
            KfDefList.Owner.MinimumCharacters = _KfDefList.Owner.MinimumCharacters;
            // Value is copied even when null, unlike the input side, so the caller sees exactly
            // what the library holds.
            KfDefList.Owner.Value = _KfDefList.Owner.Value;
            KfDefList.Owner.Key = _KfDefList.Owner.Key;
            KfDefList.Owner.OptionListDefined = _KfDefList.Owner.OptionListDefined;
            KfDefList.Owner.OptionListExclusive = _KfDefList.Owner.OptionListExclusive;
            KfDefList.Owner.Mandatory = _KfDefList.Owner.Mandatory;
            KfDefList.Owner.OptionListId = _KfDefList.Owner.OptionListId;
            KfDefList.Owner.ResourceId = _KfDefList.Owner.ResourceId;
            // Modifiable is returned so the client knows which fields a later call will accept.
            KfDefList.Owner.Modifiable = _KfDefList.Owner.Modifiable;
            KfDefList.Owner.FieldLabel = _KfDefList.Owner.FieldLabel;
            KfDefList.Owner.FieldName = _KfDefList.Owner.FieldName;
            KfDefList.Owner.Tag = _KfDefList.Owner.Tag;

            // Same full copy-back as Owner.
            KfDefList.Name.MustBeUserOrGroupKey = _KfDefList.Name.MustBeUserOrGroupKey;
            KfDefList.Name.MustBeUserKey = _KfDefList.Name.MustBeUserKey;
            KfDefList.Name.MaximumCharacters = _KfDefList.Name.MaximumCharacters;
            KfDefList.Name.MinimumCharacters = _KfDefList.Name.MinimumCharacters;
            KfDefList.Name.Value = _KfDefList.Name.Value;
            KfDefList.Name.Key = _KfDefList.Name.Key;
            KfDefList.Name.OptionListDefined = _KfDefList.Name.OptionListDefined;
            KfDefList.Name.OptionListExclusive = _KfDefList.Name.OptionListExclusive;
            KfDefList.Name.Mandatory = _KfDefList.Name.Mandatory;
            KfDefList.Name.OptionListId = _KfDefList.Name.OptionListId;
            KfDefList.Name.ResourceId = _KfDefList.Name.ResourceId;
            KfDefList.Name.Modifiable = _KfDefList.Name.Modifiable;
            KfDefList.Name.FieldLabel = _KfDefList.Name.FieldLabel;
            KfDefList.Name.FieldName = _KfDefList.Name.FieldName;
            KfDefList.Name.Tag = _KfDefList.Name.Tag;

            // Same full copy-back as Owner.
            KfDefList.Creator.MustBeUserOrGroupKey = _KfDefList.Creator.MustBeUserOrGroupKey;
            KfDefList.Creator.MustBeUserKey = _KfDefList.Creator.MustBeUserKey;
            KfDefList.Creator.MaximumCharacters = _KfDefList.Creator.MaximumCharacters;
            KfDefList.Creator.MinimumCharacters = _KfDefList.Creator.MinimumCharacters;
            KfDefList.Creator.Value = _KfDefList.Creator.Value;
            KfDefList.Creator.Key = _KfDefList.Creator.Key;
            KfDefList.Creator.OptionListDefined = _KfDefList.Creator.OptionListDefined;
            KfDefList.Creator.OptionListExclusive = _KfDefList.Creator.OptionListExclusive;
            KfDefList.Creator.Mandatory = _KfDefList.Creator.Mandatory;
            KfDefList.Creator.OptionListId = _KfDefList.Creator.OptionListId;
            KfDefList.Creator.ResourceId = _KfDefList.Creator.ResourceId;
            KfDefList.Creator.Modifiable = _KfDefList.Creator.Modifiable;
            KfDefList.Creator.FieldLabel = _KfDefList.Creator.FieldLabel;
            KfDefList.Creator.FieldName = _KfDefList.Creator.FieldName;
            KfDefList.Creator.Tag = _KfDefList.Creator.Tag;

            // Same full copy-back as Owner.
            KfDefList.RequestedBy.MustBeUserOrGroupKey = _KfDefList.RequestedBy.MustBeUserOrGroupKey;
            KfDefList.RequestedBy.MustBeUserKey = _KfDefList.RequestedBy.MustBeUserKey;
            KfDefList.RequestedBy.MaximumCharacters = _KfDefList.RequestedBy.MaximumCharacters;
            KfDefList.RequestedBy.MinimumCharacters = _KfDefList.RequestedBy.MinimumCharacters;
            KfDefList.RequestedBy.Value = _KfDefList.RequestedBy.Value;
            KfDefList.RequestedBy.Key = _KfDefList.RequestedBy.Key;
            KfDefList.RequestedBy.OptionListDefined = _KfDefList.RequestedBy.OptionListDefined;
            KfDefList.RequestedBy.OptionListExclusive = _KfDefList.RequestedBy.OptionListExclusive;
            KfDefList.RequestedBy.Mandatory = _KfDefList.RequestedBy.Mandatory;
            KfDefList.RequestedBy.OptionListId = _KfDefList.RequestedBy.OptionListId;
            KfDefList.RequestedBy.ResourceId = _KfDefList.RequestedBy.ResourceId;
            KfDefList.RequestedBy.Modifiable = _KfDefList.RequestedBy.Modifiable;
            KfDefList.RequestedBy.FieldLabel = _KfDefList.RequestedBy.FieldLabel;
            KfDefList.RequestedBy.FieldName = _KfDefList.RequestedBy.FieldName;
            KfDefList.RequestedBy.Tag = _KfDefList.RequestedBy.Tag;

            // Date fields carry NullPossible and a date pattern in place of the character limits
            // and user-key flags of the string fields.
            KfDefList.CreationDate.NullPossible = _KfDefList.CreationDate.NullPossible;
            KfDefList.CreationDate.TimeValue = _KfDefList.CreationDate.TimeValue;
            KfDefList.CreationDate.DateValue = _KfDefList.CreationDate.DateValue;
            KfDefList.CreationDate.Value = _KfDefList.CreationDate.Value;
            // The pattern is read from the static MMMDateTime.MxDateTimePattern, not from the
            // field instance, so every date in the response carries the same pattern.
            KfDefList.CreationDate.MxDateTimePattern = MMMDateTime.MxDateTimePattern;
            KfDefList.CreationDate.Key = _KfDefList.CreationDate.Key;
            KfDefList.CreationDate.OptionListDefined = _KfDefList.CreationDate.OptionListDefined;
            KfDefList.CreationDate.OptionListExclusive = _KfDefList.CreationDate.OptionListExclusive;
            KfDefList.CreationDate.Mandatory = _KfDefList.CreationDate.Mandatory;
            KfDefList.CreationDate.OptionListId = _KfDefList.CreationDate.OptionListId;
            KfDefList.CreationDate.ResourceId = _KfDefList.CreationDate.ResourceId;
            KfDefList.CreationDate.Modifiable = _KfDefList.CreationDate.Modifiable;
            KfDefList.CreationDate.FieldLabel = _KfDefList.CreationDate.FieldLabel;
            KfDefList.CreationDate.FieldName = _KfDefList.CreationDate.FieldName;
            KfDefList.CreationDate.Tag = _KfDefList.CreationDate.Tag;

            // Same copy-back as CreationDate, including the shared static date pattern.
            KfDefList.LastModifiedDate.NullPossible = _KfDefList.LastModifiedDate.NullPossible;
            KfDefList.LastModifiedDate.TimeValue = _KfDefList.LastModifiedDate.TimeValue;
            KfDefList.LastModifiedDate.DateValue = _KfDefList.LastModifiedDate.DateValue;
            KfDefList.LastModifiedDate.Value = _KfDefList.LastModifiedDate.Value;
            // Uses the static pattern, as for CreationDate.
            KfDefList.LastModifiedDate.MxDateTimePattern = MMMDateTime.MxDateTimePattern;
            KfDefList.LastModifiedDate.Key = _KfDefList.LastModifiedDate.Key;
            KfDefList.LastModifiedDate.OptionListDefined = _KfDefList.LastModifiedDate.OptionListDefined;
            KfDefList.LastModifiedDate.OptionListExclusive = _KfDefList.LastModifiedDate.OptionListExclusive;
            KfDefList.LastModifiedDate.Mandatory = _KfDefList.LastModifiedDate.Mandatory;
            KfDefList.LastModifiedDate.OptionListId = _KfDefList.LastModifiedDate.OptionListId;
            KfDefList.LastModifiedDate.ResourceId = _KfDefList.LastModifiedDate.ResourceId;
            KfDefList.LastModifiedDate.Modifiable = _KfDefList.LastModifiedDate.Modifiable;
            KfDefList.LastModifiedDate.FieldLabel = _KfDefList.LastModifiedDate.FieldLabel;
            KfDefList.LastModifiedDate.FieldName = _KfDefList.LastModifiedDate.FieldName;
            KfDefList.LastModifiedDate.Tag = _KfDefList.LastModifiedDate.Tag;

            // Same full copy-back as Owner.
            KfDefList.LastModifiedBy.MustBeUserOrGroupKey = _KfDefList.LastModifiedBy.MustBeUserOrGroupKey;
            KfDefList.LastModifiedBy.MustBeUserKey = _KfDefList.LastModifiedBy.MustBeUserKey;
            KfDefList.LastModifiedBy.MaximumCharacters = _KfDefList.LastModifiedBy.MaximumCharacters;
            KfDefList.LastModifiedBy.MinimumCharacters = _KfDefList.LastModifiedBy.MinimumCharacters;
            KfDefList.LastModifiedBy.Value = _KfDefList.LastModifiedBy.Value;
            KfDefList.LastModifiedBy.Key = _KfDefList.LastModifiedBy.Key;
            KfDefList.LastModifiedBy.OptionListDefined = _KfDefList.LastModifiedBy.OptionListDefined;
            KfDefList.LastModifiedBy.OptionListExclusive = _KfDefList.LastModifiedBy.OptionListExclusive;
            KfDefList.LastModifiedBy.Mandatory = _KfDefList.LastModifiedBy.Mandatory;
            KfDefList.LastModifiedBy.OptionListId = _KfDefList.LastModifiedBy.OptionListId;
            KfDefList.LastModifiedBy.ResourceId = _KfDefList.LastModifiedBy.ResourceId;
            KfDefList.LastModifiedBy.Modifiable = _KfDefList.LastModifiedBy.Modifiable;
            KfDefList.LastModifiedBy.FieldLabel = _KfDefList.LastModifiedBy.FieldLabel;
            KfDefList.LastModifiedBy.FieldName = _KfDefList.LastModifiedBy.FieldName;
            KfDefList.LastModifiedBy.Tag = _KfDefList.LastModifiedBy.Tag;
            // DisplayName and Key are copied last. Key is the identity a client sends back on a
            // later call to target the same list.
            KfDefList.DisplayName = _KfDefList.DisplayName;
            // For a newly created list, this is where the caller first receives the key the
            // library assigned.
            KfDefList.Key = _KfDefList.Key;

            // Walks the library list by position and writes into the same slot of AssignedUdfList.
            // Each slot gets a new object, so references the caller held to the old elements no
            // longer match the array.
            for (int i = 0; i < _UdfList.Count; i++)
            {
                // A null library entry becomes a null slot in the returned array.
                if (_UdfList[i] == null)
                {
                    // The slot is cleared instead of keeping the client's original element.
                    AssignedUdfList[i] = null;
                }
                else if (_UdfList[i].GetType() == typeof(MMMKeyFieldDefinition))
                {
                    // The element is replaced by a KeyFieldDefinition, and the array slot holds it
                    // as a UdfDefinition. Every later write in this branch casts back to reach its
                    // members.
                    AssignedUdfList[i] = new KeyFieldDefinition();
                    ((KeyFieldDefinition)AssignedUdfList[i]).KeyFieldSortValue = ((MMMKeyFieldDefinition)_UdfList[i]).KeyFieldSortValue;
                    ((KeyFieldDefinition)AssignedUdfList[i]).CodeId = _UdfList[i].CodeId;
                    ((KeyFieldDefinition)AssignedUdfList[i]).AnnuallyRecurringNoYear = _UdfList[i].AnnuallyRecurringNoYear;
                    ((KeyFieldDefinition)AssignedUdfList[i]).AnnuallyRecurringWithYear = _UdfList[i].AnnuallyRecurringWithYear;
                    ((KeyFieldDefinition)AssignedUdfList[i]).MaximumCharacters = _UdfList[i].MaximumCharacters;
                    ((KeyFieldDefinition)AssignedUdfList[i]).Encrypted = _UdfList[i].Encrypted;
                    ((KeyFieldDefinition)AssignedUdfList[i]).AlternateSortValue = _UdfList[i].AlternateSortValue;
                    ((KeyFieldDefinition)AssignedUdfList[i]).UserClass = _UdfList[i].UserClass;
                    ((KeyFieldDefinition)AssignedUdfList[i]).UserInt = _UdfList[i].UserInt;
                    ((KeyFieldDefinition)AssignedUdfList[i]).Items = new Option[_UdfList[i].Items.Count];
                    // Options are copied one by one into a new array sized to the library's
                    // Items.Count. An empty option list yields a zero-length array, not null.
                    for (int j = 0; j < _UdfList[i].Items.Count; j++)
                    {
                        ((KeyFieldDefinition)AssignedUdfList[i]).Items[j] = new Option();
                        ((KeyFieldDefinition)AssignedUdfList[i]).Items[j].Inactive = _UdfList[i].Items[j].Inactive;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Items[j].AlternateSortValue = _UdfList[i].Items[j].AlternateSortValue;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Items[j].FieldValue = _UdfList[i].Items[j].FieldValue;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Items[j].DisplayValue = _UdfList[i].Items[j].DisplayValue;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Items[j].InternalOptionListId = _UdfList[i].Items[j].InternalOptionListId;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Items[j].OptionListId = _UdfList[i].Items[j].OptionListId;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Items[j].Key = _UdfList[i].Items[j].Key;
                    }
                    ((KeyFieldDefinition)AssignedUdfList[i]).TypeId = _UdfList[i].TypeId;
                    ((KeyFieldDefinition)AssignedUdfList[i]).DataType = _UdfList[i].DataType;
                    ((KeyFieldDefinition)AssignedUdfList[i]).Owner = _UdfList[i].Owner;
                    ((KeyFieldDefinition)AssignedUdfList[i]).Key = _UdfList[i].Key;
                    ((KeyFieldDefinition)AssignedUdfList[i]).Folder = _UdfList[i].Folder;
                    ((KeyFieldDefinition)AssignedUdfList[i]).SingleSelect = _UdfList[i].SingleSelect;
                    ((KeyFieldDefinition)AssignedUdfList[i]).Inactive = _UdfList[i].Inactive;
                    ((KeyFieldDefinition)AssignedUdfList[i]).InInactiveFolder = _UdfList[i].InInactiveFolder;
                    ((KeyFieldDefinition)AssignedUdfList[i]).Mandatory = _UdfList[i].Mandatory;
                    ((KeyFieldDefinition)AssignedUdfList[i]).Modifiable = _UdfList[i].Modifiable;
                    ((KeyFieldDefinition)AssignedUdfList[i]).FieldName = _UdfList[i].FieldName;
                    ((KeyFieldDefinition)AssignedUdfList[i]).Tag = _UdfList[i].Tag;
                    // A null Field stays null. Otherwise a new SOAP field of the matching type is
                    // created and every library property is copied, including limits and
                    // option-list settings the input side never sent.
                    if (_UdfList[i].Field == null)
                    {
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field = null;
                    }
                    else if (_UdfList[i].Field.GetType() == typeof(MMMInteger))
                    {
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field = new MxInteger();
                        ((MxInteger)((KeyFieldDefinition)AssignedUdfList[i]).Field).Value = ((MMMInteger)_UdfList[i].Field).Value;
                        ((MxInteger)((KeyFieldDefinition)AssignedUdfList[i]).Field).MaximumValue = ((MMMInteger)_UdfList[i].Field).MaximumValue;
                        ((MxInteger)((KeyFieldDefinition)AssignedUdfList[i]).Field).MinimumValue = ((MMMInteger)_UdfList[i].Field).MinimumValue;
                        ((MxInteger)((KeyFieldDefinition)AssignedUdfList[i]).Field).Key = ((MMMInteger)_UdfList[i].Field).Key;
                        ((MxInteger)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListDefined = ((MMMInteger)_UdfList[i].Field).OptionListDefined;
                        ((MxInteger)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListExclusive = ((MMMInteger)_UdfList[i].Field).OptionListExclusive;
                        ((MxInteger)((KeyFieldDefinition)AssignedUdfList[i]).Field).Mandatory = ((MMMInteger)_UdfList[i].Field).Mandatory;
                        ((MxInteger)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListId = ((MMMInteger)_UdfList[i].Field).OptionListId;
                        ((MxInteger)((KeyFieldDefinition)AssignedUdfList[i]).Field).ResourceId = ((MMMInteger)_UdfList[i].Field).ResourceId;
                        ((MxInteger)((KeyFieldDefinition)AssignedUdfList[i]).Field).Modifiable = ((MMMInteger)_UdfList[i].Field).Modifiable;
                        ((MxInteger)((KeyFieldDefinition)AssignedUdfList[i]).Field).FieldLabel = ((MMMInteger)_UdfList[i].Field).FieldLabel;
                        ((MxInteger)((KeyFieldDefinition)AssignedUdfList[i]).Field).FieldName = ((MMMInteger)_UdfList[i].Field).FieldName;
                        ((MxInteger)((KeyFieldDefinition)AssignedUdfList[i]).Field).Tag = ((MMMInteger)_UdfList[i].Field).Tag;
                    }
                    else if (_UdfList[i].Field.GetType() == typeof(MMMString))
                    {
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field = new MxString();
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).MustBeUserOrGroupKey = ((MMMString)_UdfList[i].Field).MustBeUserOrGroupKey;
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).MustBeUserKey = ((MMMString)_UdfList[i].Field).MustBeUserKey;
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).MaximumCharacters = ((MMMString)_UdfList[i].Field).MaximumCharacters;
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).MinimumCharacters = ((MMMString)_UdfList[i].Field).MinimumCharacters;
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).Value = ((MMMString)_UdfList[i].Field).Value;
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).Key = ((MMMString)_UdfList[i].Field).Key;
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListDefined = ((MMMString)_UdfList[i].Field).OptionListDefined;
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListExclusive = ((MMMString)_UdfList[i].Field).OptionListExclusive;
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).Mandatory = ((MMMString)_UdfList[i].Field).Mandatory;
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListId = ((MMMString)_UdfList[i].Field).OptionListId;
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).ResourceId = ((MMMString)_UdfList[i].Field).ResourceId;
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).Modifiable = ((MMMString)_UdfList[i].Field).Modifiable;
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).FieldLabel = ((MMMString)_UdfList[i].Field).FieldLabel;
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).FieldName = ((MMMString)_UdfList[i].Field).FieldName;
                        ((MxString)((KeyFieldDefinition)AssignedUdfList[i]).Field).Tag = ((MMMString)_UdfList[i].Field).Tag;
                    }
                    else if (_UdfList[i].Field.GetType() == typeof(MMMBoolean))
                    {
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field = new MxBoolean();
                        ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[i]).Field).Value = ((MMMBoolean)_UdfList[i].Field).Value;
                        ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[i]).Field).Key = ((MMMBoolean)_UdfList[i].Field).Key;
                        ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListDefined = ((MMMBoolean)_UdfList[i].Field).OptionListDefined;
                        ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListExclusive = ((MMMBoolean)_UdfList[i].Field).OptionListExclusive;
                        ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[i]).Field).Mandatory = ((MMMBoolean)_UdfList[i].Field).Mandatory;
                        ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListId = ((MMMBoolean)_UdfList[i].Field).OptionListId;
                        ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[i]).Field).ResourceId = ((MMMBoolean)_UdfList[i].Field).ResourceId;
                        ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[i]).Field).Modifiable = ((MMMBoolean)_UdfList[i].Field).Modifiable;
                        ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[i]).Field).FieldLabel = ((MMMBoolean)_UdfList[i].Field).FieldLabel;
                        ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[i]).Field).FieldName = ((MMMBoolean)_UdfList[i].Field).FieldName;
                        ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[i]).Field).Tag = ((MMMBoolean)_UdfList[i].Field).Tag;
                    }
                    else if (_UdfList[i].Field.GetType() == typeof(MMMDouble))
                    {
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field = new MxDouble();
                        ((MxDouble)((KeyFieldDefinition)AssignedUdfList[i]).Field).DecimalPlaces = ((MMMDouble)_UdfList[i].Field).DecimalPlaces;
                        ((MxDouble)((KeyFieldDefinition)AssignedUdfList[i]).Field).MaximumValue = ((MMMDouble)_UdfList[i].Field).MaximumValue;
                        ((MxDouble)((KeyFieldDefinition)AssignedUdfList[i]).Field).MinimumValue = ((MMMDouble)_UdfList[i].Field).MinimumValue;
                        ((MxDouble)((KeyFieldDefinition)AssignedUdfList[i]).Field).Value = ((MMMDouble)_UdfList[i].Field).Value;
                        ((MxDouble)((KeyFieldDefinition)AssignedUdfList[i]).Field).Key = ((MMMDouble)_UdfList[i].Field).Key;
                        ((MxDouble)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListDefined = ((MMMDouble)_UdfList[i].Field).OptionListDefined;
                        ((MxDouble)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListExclusive = ((MMMDouble)_UdfList[i].Field).OptionListExclusive;
                        ((MxDouble)((KeyFieldDefinition)AssignedUdfList[i]).Field).Mandatory = ((MMMDouble)_UdfList[i].Field).Mandatory;
                        ((MxDouble)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListId = ((MMMDouble)_UdfList[i].Field).OptionListId;
                        ((MxDouble)((KeyFieldDefinition)AssignedUdfList[i]).Field).ResourceId = ((MMMDouble)_UdfList[i].Field).ResourceId;
                        ((MxDouble)((KeyFieldDefinition)AssignedUdfList[i]).Field).Modifiable = ((MMMDouble)_UdfList[i].Field).Modifiable;
                        ((MxDouble)((KeyFieldDefinition)AssignedUdfList[i]).Field).FieldLabel = ((MMMDouble)_UdfList[i].Field).FieldLabel;
                        ((MxDouble)((KeyFieldDefinition)AssignedUdfList[i]).Field).FieldName = ((MMMDouble)_UdfList[i].Field).FieldName;
                        ((MxDouble)((KeyFieldDefinition)AssignedUdfList[i]).Field).Tag = ((MMMDouble)_UdfList[i].Field).Tag;
                    }
                    else if (_UdfList[i].Field.GetType() == typeof(MMMDateTime))
                    {
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field = new MxDateTime();
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).NullPossible = ((MMMDateTime)_UdfList[i].Field).NullPossible;
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).TimeValue = ((MMMDateTime)_UdfList[i].Field).TimeValue;
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).DateValue = ((MMMDateTime)_UdfList[i].Field).DateValue;
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).Value = ((MMMDateTime)_UdfList[i].Field).Value;
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).MxDateTimePattern = MMMDateTime.MxDateTimePattern;
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).Key = ((MMMDateTime)_UdfList[i].Field).Key;
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListDefined = ((MMMDateTime)_UdfList[i].Field).OptionListDefined;
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListExclusive = ((MMMDateTime)_UdfList[i].Field).OptionListExclusive;
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).Mandatory = ((MMMDateTime)_UdfList[i].Field).Mandatory;
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListId = ((MMMDateTime)_UdfList[i].Field).OptionListId;
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).ResourceId = ((MMMDateTime)_UdfList[i].Field).ResourceId;
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).Modifiable = ((MMMDateTime)_UdfList[i].Field).Modifiable;
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).FieldLabel = ((MMMDateTime)_UdfList[i].Field).FieldLabel;
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).FieldName = ((MMMDateTime)_UdfList[i].Field).FieldName;
                        ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[i]).Field).Tag = ((MMMDateTime)_UdfList[i].Field).Tag;
                    }
                    else if (_UdfList[i].Field.GetType() == typeof(MMMLong))
                    {
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field = new MxLong();
                        ((MxLong)((KeyFieldDefinition)AssignedUdfList[i]).Field).MaximumValue = ((MMMLong)_UdfList[i].Field).MaximumValue;
                        ((MxLong)((KeyFieldDefinition)AssignedUdfList[i]).Field).MinimumValue = ((MMMLong)_UdfList[i].Field).MinimumValue;
                        ((MxLong)((KeyFieldDefinition)AssignedUdfList[i]).Field).Value = ((MMMLong)_UdfList[i].Field).Value;
                        ((MxLong)((KeyFieldDefinition)AssignedUdfList[i]).Field).Key = ((MMMLong)_UdfList[i].Field).Key;
                        ((MxLong)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListDefined = ((MMMLong)_UdfList[i].Field).OptionListDefined;
                        ((MxLong)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListExclusive = ((MMMLong)_UdfList[i].Field).OptionListExclusive;
                        ((MxLong)((KeyFieldDefinition)AssignedUdfList[i]).Field).Mandatory = ((MMMLong)_UdfList[i].Field).Mandatory;
                        ((MxLong)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListId = ((MMMLong)_UdfList[i].Field).OptionListId;
                        ((MxLong)((KeyFieldDefinition)AssignedUdfList[i]).Field).ResourceId = ((MMMLong)_UdfList[i].Field).ResourceId;
                        ((MxLong)((KeyFieldDefinition)AssignedUdfList[i]).Field).Modifiable = ((MMMLong)_UdfList[i].Field).Modifiable;
                        ((MxLong)((KeyFieldDefinition)AssignedUdfList[i]).Field).FieldLabel = ((MMMLong)_UdfList[i].Field).FieldLabel;
                        ((MxLong)((KeyFieldDefinition)AssignedUdfList[i]).Field).FieldName = ((MMMLong)_UdfList[i].Field).FieldName;
                        ((MxLong)((KeyFieldDefinition)AssignedUdfList[i]).Field).Tag = ((MMMLong)_UdfList[i].Field).Tag;
                    }
                    else if (_UdfList[i].Field.GetType() == typeof(MMMTable))
                    {
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field = new MxTable();
                        ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).Items = new Option[((MMMTable)_UdfList[i].Field).Items.Count];
                        // Table options are rebuilt here from the library. On input only the
                        // table's Tag was sent, so these options always come from the stored
                        // definition.
                        for (int j = 0; j < ((MMMTable)_UdfList[i].Field).Items.Count; j++)
                        {
                            ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).Items[j] = new Option();
                            ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).Items[j].Inactive = ((MMMTable)_UdfList[i].Field).Items[j].Inactive;
                            ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).Items[j].AlternateSortValue = ((MMMTable)_UdfList[i].Field).Items[j].AlternateSortValue;
                            ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).Items[j].FieldValue = ((MMMTable)_UdfList[i].Field).Items[j].FieldValue;
                            ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).Items[j].DisplayValue = ((MMMTable)_UdfList[i].Field).Items[j].DisplayValue;
                            ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).Items[j].InternalOptionListId = ((MMMTable)_UdfList[i].Field).Items[j].InternalOptionListId;
                            ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).Items[j].OptionListId = ((MMMTable)_UdfList[i].Field).Items[j].OptionListId;
                            ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).Items[j].Key = ((MMMTable)_UdfList[i].Field).Items[j].Key;
                        }
                        ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).Key = ((MMMTable)_UdfList[i].Field).Key;
                        ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListDefined = ((MMMTable)_UdfList[i].Field).OptionListDefined;
                        ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListExclusive = ((MMMTable)_UdfList[i].Field).OptionListExclusive;
                        ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).Mandatory = ((MMMTable)_UdfList[i].Field).Mandatory;
                        ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).OptionListId = ((MMMTable)_UdfList[i].Field).OptionListId;
                        ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).ResourceId = ((MMMTable)_UdfList[i].Field).ResourceId;
                        ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).Modifiable = ((MMMTable)_UdfList[i].Field).Modifiable;
                        ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).FieldLabel = ((MMMTable)_UdfList[i].Field).FieldLabel;
                        ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).FieldName = ((MMMTable)_UdfList[i].Field).FieldName;
                        ((MxTable)((KeyFieldDefinition)AssignedUdfList[i]).Field).Tag = ((MMMTable)_UdfList[i].Field).Tag;
                    }
                    else
                    {
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field.Key = _UdfList[i].Field.Key;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field.OptionListDefined = _UdfList[i].Field.OptionListDefined;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field.OptionListExclusive = _UdfList[i].Field.OptionListExclusive;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field.Mandatory = _UdfList[i].Field.Mandatory;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field.OptionListId = _UdfList[i].Field.OptionListId;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field.ResourceId = _UdfList[i].Field.ResourceId;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field.Modifiable = _UdfList[i].Field.Modifiable;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field.FieldLabel = _UdfList[i].Field.FieldLabel;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field.FieldName = _UdfList[i].Field.FieldName;
                        ((KeyFieldDefinition)AssignedUdfList[i]).Field.Tag = _UdfList[i].Field.Tag;
                    }
                }
                else
                {
                    // Plain definitions take this branch. It copies the same properties as the
                    // KeyFieldDefinition branch except KeyFieldSortValue.
                    AssignedUdfList[i] = new UdfDefinition();
                    // The library values replace whatever the client sent, including CodeId and
                    // TypeId, which the input side never copied in.
                    AssignedUdfList[i].CodeId = _UdfList[i].CodeId;
                    AssignedUdfList[i].AnnuallyRecurringNoYear = _UdfList[i].AnnuallyRecurringNoYear;
                    AssignedUdfList[i].AnnuallyRecurringWithYear = _UdfList[i].AnnuallyRecurringWithYear;
                    AssignedUdfList[i].MaximumCharacters = _UdfList[i].MaximumCharacters;
                    AssignedUdfList[i].Encrypted = _UdfList[i].Encrypted;
                    AssignedUdfList[i].AlternateSortValue = _UdfList[i].AlternateSortValue;
                    AssignedUdfList[i].UserClass = _UdfList[i].UserClass;
                    AssignedUdfList[i].UserInt = _UdfList[i].UserInt;
                    // Sized from the library's Items.Count, so a definition with no options
                    // returns a zero-length array.
                    AssignedUdfList[i].Items = new Option[_UdfList[i].Items.Count];
                    // Each option is a new object. Its index j matches the library's option order.
                    for (int j = 0; j < _UdfList[i].Items.Count; j++)
                    {
                        // A new Option is created per entry, so no library object is handed back
                        // to the SOAP layer.
                        AssignedUdfList[i].Items[j] = new Option();
                        AssignedUdfList[i].Items[j].Inactive = _UdfList[i].Items[j].Inactive;
                        AssignedUdfList[i].Items[j].AlternateSortValue = _UdfList[i].Items[j].AlternateSortValue;
                        AssignedUdfList[i].Items[j].FieldValue = _UdfList[i].Items[j].FieldValue;
                        AssignedUdfList[i].Items[j].DisplayValue = _UdfList[i].Items[j].DisplayValue;
                        AssignedUdfList[i].Items[j].InternalOptionListId = _UdfList[i].Items[j].InternalOptionListId;
                        AssignedUdfList[i].Items[j].OptionListId = _UdfList[i].Items[j].OptionListId;
                        AssignedUdfList[i].Items[j].Key = _UdfList[i].Items[j].Key;
                    }
                    // TypeId and DataType come back from the library, which the client needs to
                    // tell which Field subtype to expect.
                    AssignedUdfList[i].TypeId = _UdfList[i].TypeId;
                    AssignedUdfList[i].DataType = _UdfList[i].DataType;
                    AssignedUdfList[i].Owner = _UdfList[i].Owner;
                    // Key identifies the user-defined field in later calls. It is taken from the
                    // library, not from the client input.
                    AssignedUdfList[i].Key = _UdfList[i].Key;
                    AssignedUdfList[i].Folder = _UdfList[i].Folder;
                    AssignedUdfList[i].SingleSelect = _UdfList[i].SingleSelect;
                    AssignedUdfList[i].Inactive = _UdfList[i].Inactive;
                    AssignedUdfList[i].InInactiveFolder = _UdfList[i].InInactiveFolder;
                    AssignedUdfList[i].Mandatory = _UdfList[i].Mandatory;
                    // Modifiable is returned so the client can tell which fields a later save will
                    // accept.
                    AssignedUdfList[i].Modifiable = _UdfList[i].Modifiable;
                    AssignedUdfList[i].FieldName = _UdfList[i].FieldName;
                    AssignedUdfList[i].Tag = _UdfList[i].Tag;
                    // Field is mapped by exact library type. Each SOAP subtype gets the properties
                    // of its own kind, for example DecimalPlaces only for doubles and NullPossible
                    // only for dates.
                    if (_UdfList[i].Field == null)
                    {
                        // A field-less definition is returned with a null Field.
                        AssignedUdfList[i].Field = null;
                    }
                    else if (_UdfList[i].Field.GetType() == typeof(MMMInteger))
                    {
                        // Integer fields return their range as MaximumValue and MinimumValue
                        // alongside the value.
                        AssignedUdfList[i].Field = new MxInteger();
                        ((MxInteger)AssignedUdfList[i].Field).Value = ((MMMInteger)_UdfList[i].Field).Value;
                        ((MxInteger)AssignedUdfList[i].Field).MaximumValue = ((MMMInteger)_UdfList[i].Field).MaximumValue;
                        ((MxInteger)AssignedUdfList[i].Field).MinimumValue = ((MMMInteger)_UdfList[i].Field).MinimumValue;
                        ((MxInteger)AssignedUdfList[i].Field).Key = ((MMMInteger)_UdfList[i].Field).Key;
                        ((MxInteger)AssignedUdfList[i].Field).OptionListDefined = ((MMMInteger)_UdfList[i].Field).OptionListDefined;
                        ((MxInteger)AssignedUdfList[i].Field).OptionListExclusive = ((MMMInteger)_UdfList[i].Field).OptionListExclusive;
                        ((MxInteger)AssignedUdfList[i].Field).Mandatory = ((MMMInteger)_UdfList[i].Field).Mandatory;
                        ((MxInteger)AssignedUdfList[i].Field).OptionListId = ((MMMInteger)_UdfList[i].Field).OptionListId;
                        ((MxInteger)AssignedUdfList[i].Field).ResourceId = ((MMMInteger)_UdfList[i].Field).ResourceId;
                        ((MxInteger)AssignedUdfList[i].Field).Modifiable = ((MMMInteger)_UdfList[i].Field).Modifiable;
                        ((MxInteger)AssignedUdfList[i].Field).FieldLabel = ((MMMInteger)_UdfList[i].Field).FieldLabel;
                        ((MxInteger)AssignedUdfList[i].Field).FieldName = ((MMMInteger)_UdfList[i].Field).FieldName;
                        ((MxInteger)AssignedUdfList[i].Field).Tag = ((MMMInteger)_UdfList[i].Field).Tag;
                    }
                    else if (_UdfList[i].Field.GetType() == typeof(MMMString))
                    {
                        // String fields return character limits and the user or group key flags.
                        AssignedUdfList[i].Field = new MxString();
                        ((MxString)AssignedUdfList[i].Field).MustBeUserOrGroupKey = ((MMMString)_UdfList[i].Field).MustBeUserOrGroupKey;
                        ((MxString)AssignedUdfList[i].Field).MustBeUserKey = ((MMMString)_UdfList[i].Field).MustBeUserKey;
                        ((MxString)AssignedUdfList[i].Field).MaximumCharacters = ((MMMString)_UdfList[i].Field).MaximumCharacters;
                        ((MxString)AssignedUdfList[i].Field).MinimumCharacters = ((MMMString)_UdfList[i].Field).MinimumCharacters;
                        ((MxString)AssignedUdfList[i].Field).Value = ((MMMString)_UdfList[i].Field).Value;
                        ((MxString)AssignedUdfList[i].Field).Key = ((MMMString)_UdfList[i].Field).Key;
                        ((MxString)AssignedUdfList[i].Field).OptionListDefined = ((MMMString)_UdfList[i].Field).OptionListDefined;
                        ((MxString)AssignedUdfList[i].Field).OptionListExclusive = ((MMMString)_UdfList[i].Field).OptionListExclusive;
                        ((MxString)AssignedUdfList[i].Field).Mandatory = ((MMMString)_UdfList[i].Field).Mandatory;
                        ((MxString)AssignedUdfList[i].Field).OptionListId = ((MMMString)_UdfList[i].Field).OptionListId;
                        ((MxString)AssignedUdfList[i].Field).ResourceId = ((MMMString)_UdfList[i].Field).ResourceId;
                        ((MxString)AssignedUdfList[i].Field).Modifiable = ((MMMString)_UdfList[i].Field).Modifiable;
                        ((MxString)AssignedUdfList[i].Field).FieldLabel = ((MMMString)_UdfList[i].Field).FieldLabel;
                        ((MxString)AssignedUdfList[i].Field).FieldName = ((MMMString)_UdfList[i].Field).FieldName;
                        ((MxString)AssignedUdfList[i].Field).Tag = ((MMMString)_UdfList[i].Field).Tag;
                    }
                    else if (_UdfList[i].Field.GetType() == typeof(MMMBoolean))
                    {
                        // Boolean fields have no range or length limits, so only the common
                        // properties follow the value.
                        AssignedUdfList[i].Field = new MxBoolean();
                        ((MxBoolean)AssignedUdfList[i].Field).Value = ((MMMBoolean)_UdfList[i].Field).Value;
                        ((MxBoolean)AssignedUdfList[i].Field).Key = ((MMMBoolean)_UdfList[i].Field).Key;
                        ((MxBoolean)AssignedUdfList[i].Field).OptionListDefined = ((MMMBoolean)_UdfList[i].Field).OptionListDefined;
                        ((MxBoolean)AssignedUdfList[i].Field).OptionListExclusive = ((MMMBoolean)_UdfList[i].Field).OptionListExclusive;
                        ((MxBoolean)AssignedUdfList[i].Field).Mandatory = ((MMMBoolean)_UdfList[i].Field).Mandatory;
                        ((MxBoolean)AssignedUdfList[i].Field).OptionListId = ((MMMBoolean)_UdfList[i].Field).OptionListId;
                        ((MxBoolean)AssignedUdfList[i].Field).ResourceId = ((MMMBoolean)_UdfList[i].Field).ResourceId;
                        ((MxBoolean)AssignedUdfList[i].Field).Modifiable = ((MMMBoolean)_UdfList[i].Field).Modifiable;
                        ((MxBoolean)AssignedUdfList[i].Field).FieldLabel = ((MMMBoolean)_UdfList[i].Field).FieldLabel;
                        ((MxBoolean)AssignedUdfList[i].Field).FieldName = ((MMMBoolean)_UdfList[i].Field).FieldName;
                        ((MxBoolean)AssignedUdfList[i].Field).Tag = ((MMMBoolean)_UdfList[i].Field).Tag;
                    }
                    else if (_UdfList[i].Field.GetType() == typeof(MMMDouble))
                    {
                        // DecimalPlaces is returned with the range so the client can format and
                        // validate the value.
                        AssignedUdfList[i].Field = new MxDouble();
                        ((MxDouble)AssignedUdfList[i].Field).DecimalPlaces = ((MMMDouble)_UdfList[i].Field).DecimalPlaces;
                        ((MxDouble)AssignedUdfList[i].Field).MaximumValue = ((MMMDouble)_UdfList[i].Field).MaximumValue;
                        ((MxDouble)AssignedUdfList[i].Field).MinimumValue = ((MMMDouble)_UdfList[i].Field).MinimumValue;
                        ((MxDouble)AssignedUdfList[i].Field).Value = ((MMMDouble)_UdfList[i].Field).Value;
                        ((MxDouble)AssignedUdfList[i].Field).Key = ((MMMDouble)_UdfList[i].Field).Key;
                        ((MxDouble)AssignedUdfList[i].Field).OptionListDefined = ((MMMDouble)_UdfList[i].Field).OptionListDefined;
                        ((MxDouble)AssignedUdfList[i].Field).OptionListExclusive = ((MMMDouble)_UdfList[i].Field).OptionListExclusive;
                        ((MxDouble)AssignedUdfList[i].Field).Mandatory = ((MMMDouble)_UdfList[i].Field).Mandatory;
                        ((MxDouble)AssignedUdfList[i].Field).OptionListId = ((MMMDouble)_UdfList[i].Field).OptionListId;
                        ((MxDouble)AssignedUdfList[i].Field).ResourceId = ((MMMDouble)_UdfList[i].Field).ResourceId;
                        ((MxDouble)AssignedUdfList[i].Field).Modifiable = ((MMMDouble)_UdfList[i].Field).Modifiable;
                        ((MxDouble)AssignedUdfList[i].Field).FieldLabel = ((MMMDouble)_UdfList[i].Field).FieldLabel;
                        ((MxDouble)AssignedUdfList[i].Field).FieldName = ((MMMDouble)_UdfList[i].Field).FieldName;
                        ((MxDouble)AssignedUdfList[i].Field).Tag = ((MMMDouble)_UdfList[i].Field).Tag;
                    }
                    else if (_UdfList[i].Field.GetType() == typeof(MMMDateTime))
                    {
                        // The pattern comes from the static MMMDateTime.MxDateTimePattern, as for
                        // the header dates.
                        AssignedUdfList[i].Field = new MxDateTime();
                        ((MxDateTime)AssignedUdfList[i].Field).NullPossible = ((MMMDateTime)_UdfList[i].Field).NullPossible;
                        ((MxDateTime)AssignedUdfList[i].Field).TimeValue = ((MMMDateTime)_UdfList[i].Field).TimeValue;
                        ((MxDateTime)AssignedUdfList[i].Field).DateValue = ((MMMDateTime)_UdfList[i].Field).DateValue;
                        ((MxDateTime)AssignedUdfList[i].Field).Value = ((MMMDateTime)_UdfList[i].Field).Value;
                        ((MxDateTime)AssignedUdfList[i].Field).MxDateTimePattern = MMMDateTime.MxDateTimePattern;
                        ((MxDateTime)AssignedUdfList[i].Field).Key = ((MMMDateTime)_UdfList[i].Field).Key;
                        ((MxDateTime)AssignedUdfList[i].Field).OptionListDefined = ((MMMDateTime)_UdfList[i].Field).OptionListDefined;
                        ((MxDateTime)AssignedUdfList[i].Field).OptionListExclusive = ((MMMDateTime)_UdfList[i].Field).OptionListExclusive;
                        ((MxDateTime)AssignedUdfList[i].Field).Mandatory = ((MMMDateTime)_UdfList[i].Field).Mandatory;
                        ((MxDateTime)AssignedUdfList[i].Field).OptionListId = ((MMMDateTime)_UdfList[i].Field).OptionListId;
                        ((MxDateTime)AssignedUdfList[i].Field).ResourceId = ((MMMDateTime)_UdfList[i].Field).ResourceId;
                        ((MxDateTime)AssignedUdfList[i].Field).Modifiable = ((MMMDateTime)_UdfList[i].Field).Modifiable;
                        ((MxDateTime)AssignedUdfList[i].Field).FieldLabel = ((MMMDateTime)_UdfList[i].Field).FieldLabel;
                        ((MxDateTime)AssignedUdfList[i].Field).FieldName = ((MMMDateTime)_UdfList[i].Field).FieldName;
                        ((MxDateTime)AssignedUdfList[i].Field).Tag = ((MMMDateTime)_UdfList[i].Field).Tag;
                    }
                    else if (_UdfList[i].Field.GetType() == typeof(MMMLong))
                    {
                        // Long fields return their range as for integers.
                        AssignedUdfList[i].Field = new MxLong();
                        ((MxLong)AssignedUdfList[i].Field).MaximumValue = ((MMMLong)_UdfList[i].Field).MaximumValue;
                        ((MxLong)AssignedUdfList[i].Field).MinimumValue = ((MMMLong)_UdfList[i].Field).MinimumValue;
                        ((MxLong)AssignedUdfList[i].Field).Value = ((MMMLong)_UdfList[i].Field).Value;
                        ((MxLong)AssignedUdfList[i].Field).Key = ((MMMLong)_UdfList[i].Field).Key;
                        ((MxLong)AssignedUdfList[i].Field).OptionListDefined = ((MMMLong)_UdfList[i].Field).OptionListDefined;
                        ((MxLong)AssignedUdfList[i].Field).OptionListExclusive = ((MMMLong)_UdfList[i].Field).OptionListExclusive;
                        ((MxLong)AssignedUdfList[i].Field).Mandatory = ((MMMLong)_UdfList[i].Field).Mandatory;
                        ((MxLong)AssignedUdfList[i].Field).OptionListId = ((MMMLong)_UdfList[i].Field).OptionListId;
                        ((MxLong)AssignedUdfList[i].Field).ResourceId = ((MMMLong)_UdfList[i].Field).ResourceId;
                        ((MxLong)AssignedUdfList[i].Field).Modifiable = ((MMMLong)_UdfList[i].Field).Modifiable;
                        ((MxLong)AssignedUdfList[i].Field).FieldLabel = ((MMMLong)_UdfList[i].Field).FieldLabel;
                        ((MxLong)AssignedUdfList[i].Field).FieldName = ((MMMLong)_UdfList[i].Field).FieldName;
                        ((MxLong)AssignedUdfList[i].Field).Tag = ((MMMLong)_UdfList[i].Field).Tag;
                    }
                    else if (_UdfList[i].Field.GetType() == typeof(MMMTable))
                    {
                        // Table fields carry their options inside Field, separate from the
                        // definition's own Items above.
                        AssignedUdfList[i].Field = new MxTable();
                        ((MxTable)AssignedUdfList[i].Field).Items = new Option[((MMMTable)_UdfList[i].Field).Items.Count];
                        // Each table option is copied into a new Option at the same index j.
                        for (int j = 0; j < ((MMMTable)_UdfList[i].Field).Items.Count; j++)
                        {
                            ((MxTable)AssignedUdfList[i].Field).Items[j] = new Option();
                            ((MxTable)AssignedUdfList[i].Field).Items[j].Inactive = ((MMMTable)_UdfList[i].Field).Items[j].Inactive;
                            ((MxTable)AssignedUdfList[i].Field).Items[j].AlternateSortValue = ((MMMTable)_UdfList[i].Field).Items[j].AlternateSortValue;
                            ((MxTable)AssignedUdfList[i].Field).Items[j].FieldValue = ((MMMTable)_UdfList[i].Field).Items[j].FieldValue;
                            ((MxTable)AssignedUdfList[i].Field).Items[j].DisplayValue = ((MMMTable)_UdfList[i].Field).Items[j].DisplayValue;
                            ((MxTable)AssignedUdfList[i].Field).Items[j].InternalOptionListId = ((MMMTable)_UdfList[i].Field).Items[j].InternalOptionListId;
                            ((MxTable)AssignedUdfList[i].Field).Items[j].OptionListId = ((MMMTable)_UdfList[i].Field).Items[j].OptionListId;
                            ((MxTable)AssignedUdfList[i].Field).Items[j].Key = ((MMMTable)_UdfList[i].Field).Items[j].Key;
                        }
                        ((MxTable)AssignedUdfList[i].Field).Key = ((MMMTable)_UdfList[i].Field).Key;
                        ((MxTable)AssignedUdfList[i].Field).OptionListDefined = ((MMMTable)_UdfList[i].Field).OptionListDefined;
                        ((MxTable)AssignedUdfList[i].Field).OptionListExclusive = ((MMMTable)_UdfList[i].Field).OptionListExclusive;
                        ((MxTable)AssignedUdfList[i].Field).Mandatory = ((MMMTable)_UdfList[i].Field).Mandatory;
                        ((MxTable)AssignedUdfList[i].Field).OptionListId = ((MMMTable)_UdfList[i].Field).OptionListId;
                        ((MxTable)AssignedUdfList[i].Field).ResourceId = ((MMMTable)_UdfList[i].Field).ResourceId;
                        ((MxTable)AssignedUdfList[i].Field).Modifiable = ((MMMTable)_UdfList[i].Field).Modifiable;
                        ((MxTable)AssignedUdfList[i].Field).FieldLabel = ((MMMTable)_UdfList[i].Field).FieldLabel;
                        ((MxTable)AssignedUdfList[i].Field).FieldName = ((MMMTable)_UdfList[i].Field).FieldName;
                        ((MxTable)AssignedUdfList[i].Field).Tag = ((MMMTable)_UdfList[i].Field).Tag;
                    }
                    else
                    {
                        // For a library field type not listed above, only the common properties
                        // are copied onto the Field the new definition already holds.
                        AssignedUdfList[i].Field.Key = _UdfList[i].Field.Key;
                        // Option-list settings are copied so the client can tell whether values
                        // must come from a list.
                        AssignedUdfList[i].Field.OptionListDefined = _UdfList[i].Field.OptionListDefined;
                        // OptionListExclusive is copied together with OptionListDefined, since the
                        // two settings describe the same option list.
                        AssignedUdfList[i].Field.OptionListExclusive = _UdfList[i].Field.OptionListExclusive;
                        // Mandatory is copied so the client can tell whether the field must have a
                        // value.
                        AssignedUdfList[i].Field.Mandatory = _UdfList[i].Field.Mandatory;
                        // OptionListId is copied along with the other option-list settings above.
                        AssignedUdfList[i].Field.OptionListId = _UdfList[i].Field.OptionListId;
                        // ResourceId is copied as-is from the library field.
                        AssignedUdfList[i].Field.ResourceId = _UdfList[i].Field.ResourceId;
                        // Modifiable is copied so the client knows whether a later save will
                        // accept a value for this field.
                        AssignedUdfList[i].Field.Modifiable = _UdfList[i].Field.Modifiable;
                        // FieldLabel reflects the label state set by PopulateFieldLabels above.
                        AssignedUdfList[i].Field.FieldLabel = _UdfList[i].Field.FieldLabel;
                        // FieldName is copied as-is from the library field.
                        AssignedUdfList[i].Field.FieldName = _UdfList[i].Field.FieldName;
                        // Tag is returned as the library holds it after the save.
                        AssignedUdfList[i].Field.Tag = _UdfList[i].Field.Tag;
                    }
                }
            }
            #endregion
        }
        catch (Valraria.Data.MxException Ex)
        {
            // Only library errors land here. The ref arguments are left partly or wholly as the
            // client sent them, depending on where the throw happened.
            bResult = false;
            // A new ErrorMessage is built so the SOAP response carries the library's text, not the
            // exception object.
            errMsg = new ErrorMessage();
            // Detail and Message are kept apart so a client can show the short message and log the
            // detail.
            errMsg.Detail = Ex.ErrorDetail;
            // The short message for the caller, taken from MxException.ErrorMessage.
            errMsg.Message = Ex.ErrorMessage;
        }
        // True only when both the save and the full copy-back finished without an MxException.
        return bResult;
    }
    #endregion


}
