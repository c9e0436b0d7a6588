/*
 * Implements a SOAP web method that updates one custom child record for the caller named by a
 * login string, then returns the stored result through the same parameter. The incoming object is
 * never passed to the data layer. Its values are staged onto a freshly built
 * Valraria.Data.CustomChild, and only into fields that the fresh object reports as Modifiable.
 * Null values are skipped for every field except the number and currency ones. After
 * CustomAccess.Update runs on the staged object, each field's value and rule metadata are copied
 * back onto the caller's object, overwriting what it sent. An MxException becomes a false result
 * plus an ErrorMessage.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// Returns true when the update completes and false when an MxException is raised. In the false
    /// case errMsg carries the exception's message and detail; on success errMsg is null. Because
    /// pCustomChild is passed by ref, the web method sends the object back in its response. After a
    /// successful Update it holds the server object's view of every field. After an MxException
    /// from Update it comes back exactly as received, since no line before Update writes to it.
    /// Exceptions of other types are not caught here and leave the method as a fault.
    /// </summary>
    [WebMethod]
    public bool CustomAccessUpdate(string sLoginString, ref CustomChild pCustomChild, out ErrorMessage errMsg)
    {
        // res is the sole source of the return value. It starts true, and the MxException handler
        // is the only place that sets it to false, so reaching the end of the try block means the
        // method reports success.
        bool res = true;
        // Assigning null first satisfies the out rule on the success path. Only the catch replaces
        // it, so errMsg is non-null exactly when the method returns false.
        errMsg = null;
        // Every step, from opening the access object to the final Key copy, sits inside one try.
        // An MxException from any step therefore ends the method with false, and one raised during
        // the copy-back would leave pCustomChild partly overwritten. Other exception types escape.
        // For example, a null pCustomChild, or a null sub-field such as pCustomChild.CustomId,
        // fails with NullReferenceException at its first dereference and is not caught.
        try
        {
            // The address book master is fetched through GetAddressBookMaster on each call. This
            // method uses it only to create the access object below and keeps no other reference
            // to it.
            AddressBookMaster ab = GetAddressBookMaster();
            // The login string goes straight to CreateCustomAccess without any null or empty check
            // here. How a missing or unknown login is treated depends entirely on that call. If it
            // raises an MxException, the caller gets false before any field is read or written.
            CustomAccess access = ab.CreateCustomAccess(sLoginString);
            // The flag is set on the access object before Update runs, so it is in effect for that
            // update. The copy-back below still transfers FieldLabel for each field, taking
            // whatever value the server object holds after the update.
            access.PopulateFieldLabels = false;

            // The fresh object is the only one passed to Update. Its own Modifiable flags, as they
            // stand after construction and an optional rekey, act as the permission list for
            // incoming values. The Modifiable flags inside pCustomChild are never read by this
            // method. A caller cannot unlock a field by sending Modifiable set to true.
            Valraria.Data.CustomChild _pCustomChild = new Valraria.Data.CustomChild();
            // A key is applied only when one was actually supplied. A null Key and an empty Key
            // both skip ResetKey, leaving the fresh object with the key it was constructed with.
            // For example, Key = "" and Key = null behave the same, while Key = "A1" calls
            // ResetKey("A1").
            if (pCustomChild.Key != null && pCustomChild.Key.Length > 0)
            {
                // ResetKey runs before any field is copied, so every Modifiable test below reads
                // the object in its post-reset state. Moving this call after the copies would make
                // those tests see the constructor's state instead.
                _pCustomChild.ResetKey(pCustomChild.Key);
            }
            // Every field block below follows the same gate: it reads Modifiable from the
            // server-side object. When that flag is false, both the caller's Value and Tag are
            // dropped without any error. For example, if CustomId is not modifiable and the caller
            // sends a CustomId.Value with a Tag, neither reaches Update. The copy-back later
            // returns the server's CustomId instead. The caller can only notice the rejection by
            // comparing the response with what it sent.
            if (_pCustomChild.CustomId.Modifiable)
            {
                // A null Value means "leave unchanged": it keeps the fresh object's default, so
                // this method gives a caller no way to set CustomId to null. The filter is a plain
                // null test. Any non-null value is copied unchanged, with no length, format or key
                // check at this point.
                if (pCustomChild.CustomId.Value != null)
                {
                    _pCustomChild.CustomId.Value = pCustomChild.CustomId.Value;
                }
                // Tag sits outside the null test and is copied whenever the gate is open. A null
                // Tag from the caller replaces the default Tag, while a null Value would not
                // replace the default Value.
                _pCustomChild.CustomId.Tag = pCustomChild.CustomId.Tag;
            }
            // Number fields take a different path from the key and text fields. There is no null
            // test, so CustomNumber.Value is assigned from the caller whenever the field is
            // modifiable, whatever the caller sent.
            if (_pCustomChild.CustomNumber.Modifiable)
            {
                _pCustomChild.CustomNumber.Value = pCustomChild.CustomNumber.Value;
                _pCustomChild.CustomNumber.Tag = pCustomChild.CustomNumber.Tag;
            }
            // ParentKey uses the same gate-then-null-test pattern as CustomId. The same pattern
            // repeats for Creator, Owner, ReadAccess, ApplicationId, Name, Description, Text1 to
            // Text4 and ModifiedBy. A change to the null rule has to be made in each of those
            // blocks to keep them consistent.
            if (_pCustomChild.ParentKey.Modifiable)
            {
                if (pCustomChild.ParentKey.Value != null)
                {
                    _pCustomChild.ParentKey.Value = pCustomChild.ParentKey.Value;
                }
                _pCustomChild.ParentKey.Tag = pCustomChild.ParentKey.Tag;
            }
            // Creator is taken from the caller only through this generic gate. Nothing in this
            // method derives it from the login string, so whether a caller-supplied Creator is
            // stored depends solely on Creator.Modifiable of the fresh object and on what Update
            // then does with it.
            if (_pCustomChild.Creator.Modifiable)
            {
                if (pCustomChild.Creator.Value != null)
                {
                    _pCustomChild.Creator.Value = pCustomChild.Creator.Value;
                }
                _pCustomChild.Creator.Tag = pCustomChild.Creator.Tag;
            }
            // Date fields are copied in three independently null-tested parts, in the order
            // TimeValue, DateValue, Value. A caller may send only some of them. For example, a
            // request with DateValue set and TimeValue and Value null assigns DateValue alone.
            // When Value is present, it is assigned last, after the separate parts.
            if (_pCustomChild.CreationDate.Modifiable)
            {
                if (pCustomChild.CreationDate.TimeValue != null)
                {
                    _pCustomChild.CreationDate.TimeValue = pCustomChild.CreationDate.TimeValue;
                }
                if (pCustomChild.CreationDate.DateValue != null)
                {
                    _pCustomChild.CreationDate.DateValue = pCustomChild.CreationDate.DateValue;
                }
                if (pCustomChild.CreationDate.Value != null)
                {
                    _pCustomChild.CreationDate.Value = pCustomChild.CreationDate.Value;
                }
                // As with the other fields, Tag is copied even when all three date parts were null
                // and nothing else was staged for this field.
                _pCustomChild.CreationDate.Tag = pCustomChild.CreationDate.Tag;
            }
            // Owner gets no special treatment. It follows the generic gate, and its null test
            // keeps the server default when the caller sends a null Value.
            if (_pCustomChild.Owner.Modifiable)
            {
                if (pCustomChild.Owner.Value != null)
                {
                    _pCustomChild.Owner.Value = pCustomChild.Owner.Value;
                }
                _pCustomChild.Owner.Tag = pCustomChild.Owner.Tag;
            }
            // ReadAccess gets no extra validation in this method. Any constraint on its value
            // beyond the Modifiable gate would have to come from Update, which receives the value
            // as staged here.
            if (_pCustomChild.ReadAccess.Modifiable)
            {
                if (pCustomChild.ReadAccess.Value != null)
                {
                    _pCustomChild.ReadAccess.Value = pCustomChild.ReadAccess.Value;
                }
                _pCustomChild.ReadAccess.Tag = pCustomChild.ReadAccess.Tag;
            }
            if (_pCustomChild.ApplicationId.Modifiable)
            {
                if (pCustomChild.ApplicationId.Value != null)
                {
                    _pCustomChild.ApplicationId.Value = pCustomChild.ApplicationId.Value;
                }
                _pCustomChild.ApplicationId.Tag = pCustomChild.ApplicationId.Tag;
            }
            // Name and Description are staged the same way. A caller cannot clear either one to
            // null through this method, because a null Value is read as "keep the default".
            if (_pCustomChild.Name.Modifiable)
            {
                if (pCustomChild.Name.Value != null)
                {
                    _pCustomChild.Name.Value = pCustomChild.Name.Value;
                }
                _pCustomChild.Name.Tag = pCustomChild.Name.Tag;
            }
            if (_pCustomChild.Description.Modifiable)
            {
                if (pCustomChild.Description.Value != null)
                {
                    _pCustomChild.Description.Value = pCustomChild.Description.Value;
                }
                _pCustomChild.Description.Tag = pCustomChild.Description.Tag;
            }
            // Text1 to Text4 are four separate blocks that differ only in the property they touch.
            // Each value and tag moves independently of the other Text fields, so one blocked
            // field does not stop the others from being staged.
            if (_pCustomChild.Text1.Modifiable)
            {
                if (pCustomChild.Text1.Value != null)
                {
                    _pCustomChild.Text1.Value = pCustomChild.Text1.Value;
                }
                _pCustomChild.Text1.Tag = pCustomChild.Text1.Tag;
            }
            if (_pCustomChild.Text2.Modifiable)
            {
                if (pCustomChild.Text2.Value != null)
                {
                    _pCustomChild.Text2.Value = pCustomChild.Text2.Value;
                }
                _pCustomChild.Text2.Tag = pCustomChild.Text2.Tag;
            }
            if (_pCustomChild.Text3.Modifiable)
            {
                if (pCustomChild.Text3.Value != null)
                {
                    _pCustomChild.Text3.Value = pCustomChild.Text3.Value;
                }
                _pCustomChild.Text3.Tag = pCustomChild.Text3.Tag;
            }
            if (_pCustomChild.Text4.Modifiable)
            {
                if (pCustomChild.Text4.Value != null)
                {
                    _pCustomChild.Text4.Value = pCustomChild.Text4.Value;
                }
                _pCustomChild.Text4.Tag = pCustomChild.Text4.Tag;
            }
            // Number1 to Number8 each copy Value with no null test, matching CustomNumber. Only
            // Modifiable decides, so a modifiable number field takes the caller's value
            // unconditionally.
            if (_pCustomChild.Number1.Modifiable)
            {
                _pCustomChild.Number1.Value = pCustomChild.Number1.Value;
                _pCustomChild.Number1.Tag = pCustomChild.Number1.Tag;
            }
            if (_pCustomChild.Number2.Modifiable)
            {
                _pCustomChild.Number2.Value = pCustomChild.Number2.Value;
                _pCustomChild.Number2.Tag = pCustomChild.Number2.Tag;
            }
            if (_pCustomChild.Number3.Modifiable)
            {
                _pCustomChild.Number3.Value = pCustomChild.Number3.Value;
                _pCustomChild.Number3.Tag = pCustomChild.Number3.Tag;
            }
            if (_pCustomChild.Number4.Modifiable)
            {
                _pCustomChild.Number4.Value = pCustomChild.Number4.Value;
                _pCustomChild.Number4.Tag = pCustomChild.Number4.Tag;
            }
            if (_pCustomChild.Number5.Modifiable)
            {
                _pCustomChild.Number5.Value = pCustomChild.Number5.Value;
                _pCustomChild.Number5.Tag = pCustomChild.Number5.Tag;
            }
            if (_pCustomChild.Number6.Modifiable)
            {
                _pCustomChild.Number6.Value = pCustomChild.Number6.Value;
                _pCustomChild.Number6.Tag = pCustomChild.Number6.Tag;
            }
            if (_pCustomChild.Number7.Modifiable)
            {
                _pCustomChild.Number7.Value = pCustomChild.Number7.Value;
                _pCustomChild.Number7.Tag = pCustomChild.Number7.Tag;
            }
            if (_pCustomChild.Number8.Modifiable)
            {
                _pCustomChild.Number8.Value = pCustomChild.Number8.Value;
                _pCustomChild.Number8.Tag = pCustomChild.Number8.Tag;
            }
            // Date1 to Date4 repeat the three-part, individually null-tested copy used for
            // CreationDate. Each date field is gated separately, so Date1 may accept input while
            // Date2 rejects it.
            if (_pCustomChild.Date1.Modifiable)
            {
                if (pCustomChild.Date1.TimeValue != null)
                {
                    _pCustomChild.Date1.TimeValue = pCustomChild.Date1.TimeValue;
                }
                if (pCustomChild.Date1.DateValue != null)
                {
                    _pCustomChild.Date1.DateValue = pCustomChild.Date1.DateValue;
                }
                if (pCustomChild.Date1.Value != null)
                {
                    _pCustomChild.Date1.Value = pCustomChild.Date1.Value;
                }
                _pCustomChild.Date1.Tag = pCustomChild.Date1.Tag;
            }
            if (_pCustomChild.Date2.Modifiable)
            {
                if (pCustomChild.Date2.TimeValue != null)
                {
                    _pCustomChild.Date2.TimeValue = pCustomChild.Date2.TimeValue;
                }
                if (pCustomChild.Date2.DateValue != null)
                {
                    _pCustomChild.Date2.DateValue = pCustomChild.Date2.DateValue;
                }
                if (pCustomChild.Date2.Value != null)
                {
                    _pCustomChild.Date2.Value = pCustomChild.Date2.Value;
                }
                _pCustomChild.Date2.Tag = pCustomChild.Date2.Tag;
            }
            if (_pCustomChild.Date3.Modifiable)
            {
                if (pCustomChild.Date3.TimeValue != null)
                {
                    _pCustomChild.Date3.TimeValue = pCustomChild.Date3.TimeValue;
                }
                if (pCustomChild.Date3.DateValue != null)
                {
                    _pCustomChild.Date3.DateValue = pCustomChild.Date3.DateValue;
                }
                if (pCustomChild.Date3.Value != null)
                {
                    _pCustomChild.Date3.Value = pCustomChild.Date3.Value;
                }
                _pCustomChild.Date3.Tag = pCustomChild.Date3.Tag;
            }
            if (_pCustomChild.Date4.Modifiable)
            {
                if (pCustomChild.Date4.TimeValue != null)
                {
                    _pCustomChild.Date4.TimeValue = pCustomChild.Date4.TimeValue;
                }
                if (pCustomChild.Date4.DateValue != null)
                {
                    _pCustomChild.Date4.DateValue = pCustomChild.Date4.DateValue;
                }
                if (pCustomChild.Date4.Value != null)
                {
                    _pCustomChild.Date4.Value = pCustomChild.Date4.Value;
                }
                _pCustomChild.Date4.Tag = pCustomChild.Date4.Tag;
            }
            // Currency1 to Currency4, like the number fields, copy Value without a null test
            // whenever the field is modifiable. DecimalPlaces and the value bounds are not taken
            // from the caller at all.
            if (_pCustomChild.Currency1.Modifiable)
            {
                _pCustomChild.Currency1.Value = pCustomChild.Currency1.Value;
                _pCustomChild.Currency1.Tag = pCustomChild.Currency1.Tag;
            }
            if (_pCustomChild.Currency2.Modifiable)
            {
                _pCustomChild.Currency2.Value = pCustomChild.Currency2.Value;
                _pCustomChild.Currency2.Tag = pCustomChild.Currency2.Tag;
            }
            if (_pCustomChild.Currency3.Modifiable)
            {
                _pCustomChild.Currency3.Value = pCustomChild.Currency3.Value;
                _pCustomChild.Currency3.Tag = pCustomChild.Currency3.Tag;
            }
            if (_pCustomChild.Currency4.Modifiable)
            {
                _pCustomChild.Currency4.Value = pCustomChild.Currency4.Value;
                _pCustomChild.Currency4.Tag = pCustomChild.Currency4.Tag;
            }
            // ModifiedBy passes through the same gate and null test as the text fields. A
            // caller-supplied value reaches Update only where the fresh object marks it
            // modifiable.
            if (_pCustomChild.ModifiedBy.Modifiable)
            {
                if (pCustomChild.ModifiedBy.Value != null)
                {
                    _pCustomChild.ModifiedBy.Value = pCustomChild.ModifiedBy.Value;
                }
                _pCustomChild.ModifiedBy.Tag = pCustomChild.ModifiedBy.Tag;
            }
            // LastModifyDate, the last field staged, is handled like CreationDate. Any of its
            // three parts the caller sends is kept only when the field is modifiable on the fresh
            // object.
            if (_pCustomChild.LastModifyDate.Modifiable)
            {
                if (pCustomChild.LastModifyDate.TimeValue != null)
                {
                    _pCustomChild.LastModifyDate.TimeValue = pCustomChild.LastModifyDate.TimeValue;
                }
                if (pCustomChild.LastModifyDate.DateValue != null)
                {
                    _pCustomChild.LastModifyDate.DateValue = pCustomChild.LastModifyDate.DateValue;
                }
                if (pCustomChild.LastModifyDate.Value != null)
                {
                    _pCustomChild.LastModifyDate.Value = pCustomChild.LastModifyDate.Value;
                }
                _pCustomChild.LastModifyDate.Tag = pCustomChild.LastModifyDate.Tag;
            }

            // The update runs on the staged object only. If it raises an MxException, control
            // jumps to the catch before any copy-back line, so pCustomChild is returned exactly as
            // it arrived. Any value that differs on _pCustomChild after this call reaches the
            // caller only through the copy-back that follows.
            access.Update(_pCustomChild);
            

            // From here the response is rebuilt field by field from _pCustomChild. Unlike the
            // staging above, these assignments have no Modifiable gate and no null test. Each
            // field's value, null included, overwrites what the caller sent. The caller also
            // receives field rules it never supplied.
            pCustomChild.CustomId.Modifiable = _pCustomChild.CustomId.Modifiable;
            // The key and text fields return their input rules: the MustBeUserOrGroupKey and
            // MustBeUserKey flags and the MaximumCharacters and MinimumCharacters bounds. All are
            // taken from the server object rather than from the request.
            pCustomChild.CustomId.MustBeUserOrGroupKey = _pCustomChild.CustomId.MustBeUserOrGroupKey;
            pCustomChild.CustomId.MustBeUserKey = _pCustomChild.CustomId.MustBeUserKey;
            pCustomChild.CustomId.MaximumCharacters = _pCustomChild.CustomId.MaximumCharacters;
            pCustomChild.CustomId.MinimumCharacters = _pCustomChild.CustomId.MinimumCharacters;
            // Value is returned even for fields the gate blocked. For example, if CustomId is not
            // modifiable and the caller sent a different CustomId.Value, the response carries the
            // server's CustomId.Value, not the one sent.
            pCustomChild.CustomId.Value = _pCustomChild.CustomId.Value;
            // This is the per-field Key, separate from the object Key that is copied at the very
            // end of the method.
            pCustomChild.CustomId.Key = _pCustomChild.CustomId.Key;
            // OptionListDefined, OptionListExclusive, Mandatory and OptionListId flow only from
            // server to caller. None of them is read from pCustomChild during staging, so values
            // the caller sends for them have no effect on the update.
            pCustomChild.CustomId.OptionListDefined = _pCustomChild.CustomId.OptionListDefined;
            pCustomChild.CustomId.OptionListExclusive = _pCustomChild.CustomId.OptionListExclusive;
            pCustomChild.CustomId.Mandatory = _pCustomChild.CustomId.Mandatory;
            pCustomChild.CustomId.OptionListId = _pCustomChild.CustomId.OptionListId;
            // ResourceId, FieldLabel and FieldName are likewise one-way, from server to caller,
            // for every field block that follows.
            pCustomChild.CustomId.ResourceId = _pCustomChild.CustomId.ResourceId;
            pCustomChild.CustomId.FieldLabel = _pCustomChild.CustomId.FieldLabel;
            pCustomChild.CustomId.FieldName = _pCustomChild.CustomId.FieldName;
            // Tag round-trips. It was copied in when the field was modifiable and is copied back
            // here, so a modifiable field returns the caller's Tag unless Update changed it. A
            // blocked field returns the server's Tag.
            pCustomChild.CustomId.Tag = _pCustomChild.CustomId.Tag;
            // Number fields carry a narrower rule set: no user-key flags or character limits, but
            // MaximumValue and MinimumValue bounds instead. This method does not compare
            // CustomNumber.Value with those bounds itself. A caller that sent a value outside them
            // learns the bounds only from this response.
            pCustomChild.CustomNumber.Modifiable = _pCustomChild.CustomNumber.Modifiable;
            pCustomChild.CustomNumber.Value = _pCustomChild.CustomNumber.Value;
            pCustomChild.CustomNumber.MaximumValue = _pCustomChild.CustomNumber.MaximumValue;
            pCustomChild.CustomNumber.MinimumValue = _pCustomChild.CustomNumber.MinimumValue;
            pCustomChild.CustomNumber.Key = _pCustomChild.CustomNumber.Key;
            pCustomChild.CustomNumber.OptionListDefined = _pCustomChild.CustomNumber.OptionListDefined;
            pCustomChild.CustomNumber.OptionListExclusive = _pCustomChild.CustomNumber.OptionListExclusive;
            pCustomChild.CustomNumber.Mandatory = _pCustomChild.CustomNumber.Mandatory;
            pCustomChild.CustomNumber.OptionListId = _pCustomChild.CustomNumber.OptionListId;
            pCustomChild.CustomNumber.ResourceId = _pCustomChild.CustomNumber.ResourceId;
            pCustomChild.CustomNumber.FieldLabel = _pCustomChild.CustomNumber.FieldLabel;
            pCustomChild.CustomNumber.FieldName = _pCustomChild.CustomNumber.FieldName;
            pCustomChild.CustomNumber.Tag = _pCustomChild.CustomNumber.Tag;
            pCustomChild.ParentKey.Modifiable = _pCustomChild.ParentKey.Modifiable;
            pCustomChild.ParentKey.MustBeUserOrGroupKey = _pCustomChild.ParentKey.MustBeUserOrGroupKey;
            pCustomChild.ParentKey.MustBeUserKey = _pCustomChild.ParentKey.MustBeUserKey;
            pCustomChild.ParentKey.MaximumCharacters = _pCustomChild.ParentKey.MaximumCharacters;
            pCustomChild.ParentKey.MinimumCharacters = _pCustomChild.ParentKey.MinimumCharacters;
            pCustomChild.ParentKey.Value = _pCustomChild.ParentKey.Value;
            pCustomChild.ParentKey.Key = _pCustomChild.ParentKey.Key;
            pCustomChild.ParentKey.OptionListDefined = _pCustomChild.ParentKey.OptionListDefined;
            pCustomChild.ParentKey.OptionListExclusive = _pCustomChild.ParentKey.OptionListExclusive;
            pCustomChild.ParentKey.Mandatory = _pCustomChild.ParentKey.Mandatory;
            pCustomChild.ParentKey.OptionListId = _pCustomChild.ParentKey.OptionListId;
            pCustomChild.ParentKey.ResourceId = _pCustomChild.ParentKey.ResourceId;
            pCustomChild.ParentKey.FieldLabel = _pCustomChild.ParentKey.FieldLabel;
            pCustomChild.ParentKey.FieldName = _pCustomChild.ParentKey.FieldName;
            pCustomChild.ParentKey.Tag = _pCustomChild.ParentKey.Tag;
            pCustomChild.Creator.Modifiable = _pCustomChild.Creator.Modifiable;
            pCustomChild.Creator.MustBeUserOrGroupKey = _pCustomChild.Creator.MustBeUserOrGroupKey;
            pCustomChild.Creator.MustBeUserKey = _pCustomChild.Creator.MustBeUserKey;
            pCustomChild.Creator.MaximumCharacters = _pCustomChild.Creator.MaximumCharacters;
            pCustomChild.Creator.MinimumCharacters = _pCustomChild.Creator.MinimumCharacters;
            pCustomChild.Creator.Value = _pCustomChild.Creator.Value;
            pCustomChild.Creator.Key = _pCustomChild.Creator.Key;
            pCustomChild.Creator.OptionListDefined = _pCustomChild.Creator.OptionListDefined;
            pCustomChild.Creator.OptionListExclusive = _pCustomChild.Creator.OptionListExclusive;
            pCustomChild.Creator.Mandatory = _pCustomChild.Creator.Mandatory;
            pCustomChild.Creator.OptionListId = _pCustomChild.Creator.OptionListId;
            pCustomChild.Creator.ResourceId = _pCustomChild.Creator.ResourceId;
            pCustomChild.Creator.FieldLabel = _pCustomChild.Creator.FieldLabel;
            pCustomChild.Creator.FieldName = _pCustomChild.Creator.FieldName;
            pCustomChild.Creator.Tag = _pCustomChild.Creator.Tag;
            // Date fields return NullPossible and all three value parts. Each part is copied even
            // when null, so the response shows exactly which parts the server object holds after
            // the update.
            pCustomChild.CreationDate.Modifiable = _pCustomChild.CreationDate.Modifiable;
            pCustomChild.CreationDate.NullPossible = _pCustomChild.CreationDate.NullPossible;
            pCustomChild.CreationDate.TimeValue = _pCustomChild.CreationDate.TimeValue;
            pCustomChild.CreationDate.DateValue = _pCustomChild.CreationDate.DateValue;
            pCustomChild.CreationDate.Value = _pCustomChild.CreationDate.Value;
            // MxDateTimePattern is not read from _pCustomChild but from the static
            // Valraria.Data.MxDateTime.MxDateTimePattern. Each of the six date fields in the
            // response therefore carries the same pattern, regardless of the record.
            pCustomChild.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCustomChild.CreationDate.Key = _pCustomChild.CreationDate.Key;
            pCustomChild.CreationDate.OptionListDefined = _pCustomChild.CreationDate.OptionListDefined;
            pCustomChild.CreationDate.OptionListExclusive = _pCustomChild.CreationDate.OptionListExclusive;
            pCustomChild.CreationDate.Mandatory = _pCustomChild.CreationDate.Mandatory;
            pCustomChild.CreationDate.OptionListId = _pCustomChild.CreationDate.OptionListId;
            pCustomChild.CreationDate.ResourceId = _pCustomChild.CreationDate.ResourceId;
            pCustomChild.CreationDate.FieldLabel = _pCustomChild.CreationDate.FieldLabel;
            pCustomChild.CreationDate.FieldName = _pCustomChild.CreationDate.FieldName;
            pCustomChild.CreationDate.Tag = _pCustomChild.CreationDate.Tag;
            // Owner, ReadAccess and ApplicationId return the same fifteen properties as CustomId,
            // in the same order.
            pCustomChild.Owner.Modifiable = _pCustomChild.Owner.Modifiable;
            pCustomChild.Owner.MustBeUserOrGroupKey = _pCustomChild.Owner.MustBeUserOrGroupKey;
            pCustomChild.Owner.MustBeUserKey = _pCustomChild.Owner.MustBeUserKey;
            pCustomChild.Owner.MaximumCharacters = _pCustomChild.Owner.MaximumCharacters;
            pCustomChild.Owner.MinimumCharacters = _pCustomChild.Owner.MinimumCharacters;
            pCustomChild.Owner.Value = _pCustomChild.Owner.Value;
            pCustomChild.Owner.Key = _pCustomChild.Owner.Key;
            pCustomChild.Owner.OptionListDefined = _pCustomChild.Owner.OptionListDefined;
            pCustomChild.Owner.OptionListExclusive = _pCustomChild.Owner.OptionListExclusive;
            pCustomChild.Owner.Mandatory = _pCustomChild.Owner.Mandatory;
            pCustomChild.Owner.OptionListId = _pCustomChild.Owner.OptionListId;
            pCustomChild.Owner.ResourceId = _pCustomChild.Owner.ResourceId;
            pCustomChild.Owner.FieldLabel = _pCustomChild.Owner.FieldLabel;
            pCustomChild.Owner.FieldName = _pCustomChild.Owner.FieldName;
            pCustomChild.Owner.Tag = _pCustomChild.Owner.Tag;
            pCustomChild.ReadAccess.Modifiable = _pCustomChild.ReadAccess.Modifiable;
            pCustomChild.ReadAccess.MustBeUserOrGroupKey = _pCustomChild.ReadAccess.MustBeUserOrGroupKey;
            pCustomChild.ReadAccess.MustBeUserKey = _pCustomChild.ReadAccess.MustBeUserKey;
            pCustomChild.ReadAccess.MaximumCharacters = _pCustomChild.ReadAccess.MaximumCharacters;
            pCustomChild.ReadAccess.MinimumCharacters = _pCustomChild.ReadAccess.MinimumCharacters;
            pCustomChild.ReadAccess.Value = _pCustomChild.ReadAccess.Value;
            pCustomChild.ReadAccess.Key = _pCustomChild.ReadAccess.Key;
            pCustomChild.ReadAccess.OptionListDefined = _pCustomChild.ReadAccess.OptionListDefined;
            pCustomChild.ReadAccess.OptionListExclusive = _pCustomChild.ReadAccess.OptionListExclusive;
            pCustomChild.ReadAccess.Mandatory = _pCustomChild.ReadAccess.Mandatory;
            pCustomChild.ReadAccess.OptionListId = _pCustomChild.ReadAccess.OptionListId;
            pCustomChild.ReadAccess.ResourceId = _pCustomChild.ReadAccess.ResourceId;
            pCustomChild.ReadAccess.FieldLabel = _pCustomChild.ReadAccess.FieldLabel;
            pCustomChild.ReadAccess.FieldName = _pCustomChild.ReadAccess.FieldName;
            pCustomChild.ReadAccess.Tag = _pCustomChild.ReadAccess.Tag;
            pCustomChild.ApplicationId.Modifiable = _pCustomChild.ApplicationId.Modifiable;
            pCustomChild.ApplicationId.MustBeUserOrGroupKey = _pCustomChild.ApplicationId.MustBeUserOrGroupKey;
            pCustomChild.ApplicationId.MustBeUserKey = _pCustomChild.ApplicationId.MustBeUserKey;
            pCustomChild.ApplicationId.MaximumCharacters = _pCustomChild.ApplicationId.MaximumCharacters;
            pCustomChild.ApplicationId.MinimumCharacters = _pCustomChild.ApplicationId.MinimumCharacters;
            pCustomChild.ApplicationId.Value = _pCustomChild.ApplicationId.Value;
            pCustomChild.ApplicationId.Key = _pCustomChild.ApplicationId.Key;
            pCustomChild.ApplicationId.OptionListDefined = _pCustomChild.ApplicationId.OptionListDefined;
            pCustomChild.ApplicationId.OptionListExclusive = _pCustomChild.ApplicationId.OptionListExclusive;
            pCustomChild.ApplicationId.Mandatory = _pCustomChild.ApplicationId.Mandatory;
            pCustomChild.ApplicationId.OptionListId = _pCustomChild.ApplicationId.OptionListId;
            pCustomChild.ApplicationId.ResourceId = _pCustomChild.ApplicationId.ResourceId;
            pCustomChild.ApplicationId.FieldLabel = _pCustomChild.ApplicationId.FieldLabel;
            pCustomChild.ApplicationId.FieldName = _pCustomChild.ApplicationId.FieldName;
            pCustomChild.ApplicationId.Tag = _pCustomChild.ApplicationId.Tag;
            pCustomChild.Name.Modifiable = _pCustomChild.Name.Modifiable;
            pCustomChild.Name.MustBeUserOrGroupKey = _pCustomChild.Name.MustBeUserOrGroupKey;
            pCustomChild.Name.MustBeUserKey = _pCustomChild.Name.MustBeUserKey;
            pCustomChild.Name.MaximumCharacters = _pCustomChild.Name.MaximumCharacters;
            pCustomChild.Name.MinimumCharacters = _pCustomChild.Name.MinimumCharacters;
            pCustomChild.Name.Value = _pCustomChild.Name.Value;
            pCustomChild.Name.Key = _pCustomChild.Name.Key;
            pCustomChild.Name.OptionListDefined = _pCustomChild.Name.OptionListDefined;
            pCustomChild.Name.OptionListExclusive = _pCustomChild.Name.OptionListExclusive;
            pCustomChild.Name.Mandatory = _pCustomChild.Name.Mandatory;
            pCustomChild.Name.OptionListId = _pCustomChild.Name.OptionListId;
            pCustomChild.Name.ResourceId = _pCustomChild.Name.ResourceId;
            pCustomChild.Name.FieldLabel = _pCustomChild.Name.FieldLabel;
            pCustomChild.Name.FieldName = _pCustomChild.Name.FieldName;
            pCustomChild.Name.Tag = _pCustomChild.Name.Tag;
            pCustomChild.Description.Modifiable = _pCustomChild.Description.Modifiable;
            pCustomChild.Description.MustBeUserOrGroupKey = _pCustomChild.Description.MustBeUserOrGroupKey;
            pCustomChild.Description.MustBeUserKey = _pCustomChild.Description.MustBeUserKey;
            pCustomChild.Description.MaximumCharacters = _pCustomChild.Description.MaximumCharacters;
            pCustomChild.Description.MinimumCharacters = _pCustomChild.Description.MinimumCharacters;
            pCustomChild.Description.Value = _pCustomChild.Description.Value;
            pCustomChild.Description.Key = _pCustomChild.Description.Key;
            pCustomChild.Description.OptionListDefined = _pCustomChild.Description.OptionListDefined;
            pCustomChild.Description.OptionListExclusive = _pCustomChild.Description.OptionListExclusive;
            pCustomChild.Description.Mandatory = _pCustomChild.Description.Mandatory;
            pCustomChild.Description.OptionListId = _pCustomChild.Description.OptionListId;
            pCustomChild.Description.ResourceId = _pCustomChild.Description.ResourceId;
            pCustomChild.Description.FieldLabel = _pCustomChild.Description.FieldLabel;
            pCustomChild.Description.FieldName = _pCustomChild.Description.FieldName;
            pCustomChild.Description.Tag = _pCustomChild.Description.Tag;
            // Text1 to Text4 also return the fifteen-property rule set, so the caller receives
            // their character bounds and option-list settings after each update even if it sent
            // none.
            pCustomChild.Text1.Modifiable = _pCustomChild.Text1.Modifiable;
            pCustomChild.Text1.MustBeUserOrGroupKey = _pCustomChild.Text1.MustBeUserOrGroupKey;
            pCustomChild.Text1.MustBeUserKey = _pCustomChild.Text1.MustBeUserKey;
            pCustomChild.Text1.MaximumCharacters = _pCustomChild.Text1.MaximumCharacters;
            pCustomChild.Text1.MinimumCharacters = _pCustomChild.Text1.MinimumCharacters;
            pCustomChild.Text1.Value = _pCustomChild.Text1.Value;
            pCustomChild.Text1.Key = _pCustomChild.Text1.Key;
            pCustomChild.Text1.OptionListDefined = _pCustomChild.Text1.OptionListDefined;
            pCustomChild.Text1.OptionListExclusive = _pCustomChild.Text1.OptionListExclusive;
            pCustomChild.Text1.Mandatory = _pCustomChild.Text1.Mandatory;
            pCustomChild.Text1.OptionListId = _pCustomChild.Text1.OptionListId;
            pCustomChild.Text1.ResourceId = _pCustomChild.Text1.ResourceId;
            pCustomChild.Text1.FieldLabel = _pCustomChild.Text1.FieldLabel;
            pCustomChild.Text1.FieldName = _pCustomChild.Text1.FieldName;
            pCustomChild.Text1.Tag = _pCustomChild.Text1.Tag;
            pCustomChild.Text2.Modifiable = _pCustomChild.Text2.Modifiable;
            pCustomChild.Text2.MustBeUserOrGroupKey = _pCustomChild.Text2.MustBeUserOrGroupKey;
            pCustomChild.Text2.MustBeUserKey = _pCustomChild.Text2.MustBeUserKey;
            pCustomChild.Text2.MaximumCharacters = _pCustomChild.Text2.MaximumCharacters;
            pCustomChild.Text2.MinimumCharacters = _pCustomChild.Text2.MinimumCharacters;
            pCustomChild.Text2.Value = _pCustomChild.Text2.Value;
            pCustomChild.Text2.Key = _pCustomChild.Text2.Key;
            pCustomChild.Text2.OptionListDefined = _pCustomChild.Text2.OptionListDefined;
            pCustomChild.Text2.OptionListExclusive = _pCustomChild.Text2.OptionListExclusive;
            pCustomChild.Text2.Mandatory = _pCustomChild.Text2.Mandatory;
            pCustomChild.Text2.OptionListId = _pCustomChild.Text2.OptionListId;
            pCustomChild.Text2.ResourceId = _pCustomChild.Text2.ResourceId;
            pCustomChild.Text2.FieldLabel = _pCustomChild.Text2.FieldLabel;
            pCustomChild.Text2.FieldName = _pCustomChild.Text2.FieldName;
            pCustomChild.Text2.Tag = _pCustomChild.Text2.Tag;
            pCustomChild.Text3.Modifiable = _pCustomChild.Text3.Modifiable;
            pCustomChild.Text3.MustBeUserOrGroupKey = _pCustomChild.Text3.MustBeUserOrGroupKey;
            pCustomChild.Text3.MustBeUserKey = _pCustomChild.Text3.MustBeUserKey;
            pCustomChild.Text3.MaximumCharacters = _pCustomChild.Text3.MaximumCharacters;
            pCustomChild.Text3.MinimumCharacters = _pCustomChild.Text3.MinimumCharacters;
            pCustomChild.Text3.Value = _pCustomChild.Text3.Value;
            pCustomChild.Text3.Key = _pCustomChild.Text3.Key;
            pCustomChild.Text3.OptionListDefined = _pCustomChild.Text3.OptionListDefined;
            pCustomChild.Text3.OptionListExclusive = _pCustomChild.Text3.OptionListExclusive;
            pCustomChild.Text3.Mandatory = _pCustomChild.Text3.Mandatory;
            pCustomChild.Text3.OptionListId = _pCustomChild.Text3.OptionListId;
            pCustomChild.Text3.ResourceId = _pCustomChild.Text3.ResourceId;
            pCustomChild.Text3.FieldLabel = _pCustomChild.Text3.FieldLabel;
            pCustomChild.Text3.FieldName = _pCustomChild.Text3.FieldName;
            pCustomChild.Text3.Tag = _pCustomChild.Text3.Tag;
            pCustomChild.Text4.Modifiable = _pCustomChild.Text4.Modifiable;
            pCustomChild.Text4.MustBeUserOrGroupKey = _pCustomChild.Text4.MustBeUserOrGroupKey;
            pCustomChild.Text4.MustBeUserKey = _pCustomChild.Text4.MustBeUserKey;
            pCustomChild.Text4.MaximumCharacters = _pCustomChild.Text4.MaximumCharacters;
            pCustomChild.Text4.MinimumCharacters = _pCustomChild.Text4.MinimumCharacters;
            pCustomChild.Text4.Value = _pCustomChild.Text4.Value;
            pCustomChild.Text4.Key = _pCustomChild.Text4.Key;
            pCustomChild.Text4.OptionListDefined = _pCustomChild.Text4.OptionListDefined;
            pCustomChild.Text4.OptionListExclusive = _pCustomChild.Text4.OptionListExclusive;
            pCustomChild.Text4.Mandatory = _pCustomChild.Text4.Mandatory;
            pCustomChild.Text4.OptionListId = _pCustomChild.Text4.OptionListId;
            pCustomChild.Text4.ResourceId = _pCustomChild.Text4.ResourceId;
            pCustomChild.Text4.FieldLabel = _pCustomChild.Text4.FieldLabel;
            pCustomChild.Text4.FieldName = _pCustomChild.Text4.FieldName;
            pCustomChild.Text4.Tag = _pCustomChild.Text4.Tag;
            // Number1 to Number8 return the same properties as CustomNumber, Modifiable included,
            // so a caller can see afterwards which of them the gate would accept on the next call.
            pCustomChild.Number1.Value = _pCustomChild.Number1.Value;
            pCustomChild.Number1.MaximumValue = _pCustomChild.Number1.MaximumValue;
            pCustomChild.Number1.MinimumValue = _pCustomChild.Number1.MinimumValue;
            pCustomChild.Number1.Key = _pCustomChild.Number1.Key;
            pCustomChild.Number1.OptionListDefined = _pCustomChild.Number1.OptionListDefined;
            pCustomChild.Number1.OptionListExclusive = _pCustomChild.Number1.OptionListExclusive;
            pCustomChild.Number1.Mandatory = _pCustomChild.Number1.Mandatory;
            pCustomChild.Number1.OptionListId = _pCustomChild.Number1.OptionListId;
            pCustomChild.Number1.ResourceId = _pCustomChild.Number1.ResourceId;
            pCustomChild.Number1.Modifiable = _pCustomChild.Number1.Modifiable;
            pCustomChild.Number1.FieldLabel = _pCustomChild.Number1.FieldLabel;
            pCustomChild.Number1.FieldName = _pCustomChild.Number1.FieldName;
            pCustomChild.Number1.Tag = _pCustomChild.Number1.Tag;
            pCustomChild.Number2.Value = _pCustomChild.Number2.Value;
            pCustomChild.Number2.MaximumValue = _pCustomChild.Number2.MaximumValue;
            pCustomChild.Number2.MinimumValue = _pCustomChild.Number2.MinimumValue;
            pCustomChild.Number2.Key = _pCustomChild.Number2.Key;
            pCustomChild.Number2.OptionListDefined = _pCustomChild.Number2.OptionListDefined;
            pCustomChild.Number2.OptionListExclusive = _pCustomChild.Number2.OptionListExclusive;
            pCustomChild.Number2.Mandatory = _pCustomChild.Number2.Mandatory;
            pCustomChild.Number2.OptionListId = _pCustomChild.Number2.OptionListId;
            pCustomChild.Number2.ResourceId = _pCustomChild.Number2.ResourceId;
            pCustomChild.Number2.Modifiable = _pCustomChild.Number2.Modifiable;
            pCustomChild.Number2.FieldLabel = _pCustomChild.Number2.FieldLabel;
            pCustomChild.Number2.FieldName = _pCustomChild.Number2.FieldName;
            pCustomChild.Number2.Tag = _pCustomChild.Number2.Tag;
            pCustomChild.Number3.Value = _pCustomChild.Number3.Value;
            pCustomChild.Number3.MaximumValue = _pCustomChild.Number3.MaximumValue;
            pCustomChild.Number3.MinimumValue = _pCustomChild.Number3.MinimumValue;
            pCustomChild.Number3.Key = _pCustomChild.Number3.Key;
            pCustomChild.Number3.OptionListDefined = _pCustomChild.Number3.OptionListDefined;
            pCustomChild.Number3.OptionListExclusive = _pCustomChild.Number3.OptionListExclusive;
            pCustomChild.Number3.Mandatory = _pCustomChild.Number3.Mandatory;
            pCustomChild.Number3.OptionListId = _pCustomChild.Number3.OptionListId;
            pCustomChild.Number3.ResourceId = _pCustomChild.Number3.ResourceId;
            pCustomChild.Number3.Modifiable = _pCustomChild.Number3.Modifiable;
            pCustomChild.Number3.FieldLabel = _pCustomChild.Number3.FieldLabel;
            pCustomChild.Number3.FieldName = _pCustomChild.Number3.FieldName;
            pCustomChild.Number3.Tag = _pCustomChild.Number3.Tag;
            pCustomChild.Number4.Value = _pCustomChild.Number4.Value;
            pCustomChild.Number4.MaximumValue = _pCustomChild.Number4.MaximumValue;
            pCustomChild.Number4.MinimumValue = _pCustomChild.Number4.MinimumValue;
            pCustomChild.Number4.Key = _pCustomChild.Number4.Key;
            pCustomChild.Number4.OptionListDefined = _pCustomChild.Number4.OptionListDefined;
            pCustomChild.Number4.OptionListExclusive = _pCustomChild.Number4.OptionListExclusive;
            pCustomChild.Number4.Mandatory = _pCustomChild.Number4.Mandatory;
            pCustomChild.Number4.OptionListId = _pCustomChild.Number4.OptionListId;
            pCustomChild.Number4.ResourceId = _pCustomChild.Number4.ResourceId;
            pCustomChild.Number4.Modifiable = _pCustomChild.Number4.Modifiable;
            pCustomChild.Number4.FieldLabel = _pCustomChild.Number4.FieldLabel;
            pCustomChild.Number4.FieldName = _pCustomChild.Number4.FieldName;
            pCustomChild.Number4.Tag = _pCustomChild.Number4.Tag;
            pCustomChild.Number5.Value = _pCustomChild.Number5.Value;
            pCustomChild.Number5.MaximumValue = _pCustomChild.Number5.MaximumValue;
            pCustomChild.Number5.MinimumValue = _pCustomChild.Number5.MinimumValue;
            pCustomChild.Number5.Key = _pCustomChild.Number5.Key;
            pCustomChild.Number5.OptionListDefined = _pCustomChild.Number5.OptionListDefined;
            pCustomChild.Number5.OptionListExclusive = _pCustomChild.Number5.OptionListExclusive;
            pCustomChild.Number5.Mandatory = _pCustomChild.Number5.Mandatory;
            pCustomChild.Number5.OptionListId = _pCustomChild.Number5.OptionListId;
            pCustomChild.Number5.ResourceId = _pCustomChild.Number5.ResourceId;
            pCustomChild.Number5.Modifiable = _pCustomChild.Number5.Modifiable;
            pCustomChild.Number5.FieldLabel = _pCustomChild.Number5.FieldLabel;
            pCustomChild.Number5.FieldName = _pCustomChild.Number5.FieldName;
            pCustomChild.Number5.Tag = _pCustomChild.Number5.Tag;
            pCustomChild.Number6.Value = _pCustomChild.Number6.Value;
            pCustomChild.Number6.MaximumValue = _pCustomChild.Number6.MaximumValue;
            pCustomChild.Number6.MinimumValue = _pCustomChild.Number6.MinimumValue;
            pCustomChild.Number6.Key = _pCustomChild.Number6.Key;
            pCustomChild.Number6.OptionListDefined = _pCustomChild.Number6.OptionListDefined;
            pCustomChild.Number6.OptionListExclusive = _pCustomChild.Number6.OptionListExclusive;
            pCustomChild.Number6.Mandatory = _pCustomChild.Number6.Mandatory;
            pCustomChild.Number6.OptionListId = _pCustomChild.Number6.OptionListId;
            pCustomChild.Number6.ResourceId = _pCustomChild.Number6.ResourceId;
            pCustomChild.Number6.Modifiable = _pCustomChild.Number6.Modifiable;
            pCustomChild.Number6.FieldLabel = _pCustomChild.Number6.FieldLabel;
            pCustomChild.Number6.FieldName = _pCustomChild.Number6.FieldName;
            pCustomChild.Number6.Tag = _pCustomChild.Number6.Tag;
            pCustomChild.Number7.Value = _pCustomChild.Number7.Value;
            pCustomChild.Number7.MaximumValue = _pCustomChild.Number7.MaximumValue;
            pCustomChild.Number7.MinimumValue = _pCustomChild.Number7.MinimumValue;
            pCustomChild.Number7.Key = _pCustomChild.Number7.Key;
            pCustomChild.Number7.OptionListDefined = _pCustomChild.Number7.OptionListDefined;
            pCustomChild.Number7.OptionListExclusive = _pCustomChild.Number7.OptionListExclusive;
            pCustomChild.Number7.Mandatory = _pCustomChild.Number7.Mandatory;
            pCustomChild.Number7.OptionListId = _pCustomChild.Number7.OptionListId;
            pCustomChild.Number7.ResourceId = _pCustomChild.Number7.ResourceId;
            pCustomChild.Number7.Modifiable = _pCustomChild.Number7.Modifiable;
            pCustomChild.Number7.FieldLabel = _pCustomChild.Number7.FieldLabel;
            pCustomChild.Number7.FieldName = _pCustomChild.Number7.FieldName;
            pCustomChild.Number7.Tag = _pCustomChild.Number7.Tag;
            pCustomChild.Number8.Value = _pCustomChild.Number8.Value;
            pCustomChild.Number8.MaximumValue = _pCustomChild.Number8.MaximumValue;
            pCustomChild.Number8.MinimumValue = _pCustomChild.Number8.MinimumValue;
            pCustomChild.Number8.Key = _pCustomChild.Number8.Key;
            pCustomChild.Number8.OptionListDefined = _pCustomChild.Number8.OptionListDefined;
            pCustomChild.Number8.OptionListExclusive = _pCustomChild.Number8.OptionListExclusive;
            pCustomChild.Number8.Mandatory = _pCustomChild.Number8.Mandatory;
            pCustomChild.Number8.OptionListId = _pCustomChild.Number8.OptionListId;
            pCustomChild.Number8.ResourceId = _pCustomChild.Number8.ResourceId;
            pCustomChild.Number8.Modifiable = _pCustomChild.Number8.Modifiable;
            pCustomChild.Number8.FieldLabel = _pCustomChild.Number8.FieldLabel;
            pCustomChild.Number8.FieldName = _pCustomChild.Number8.FieldName;
            pCustomChild.Number8.Tag = _pCustomChild.Number8.Tag;
            // Date1 to Date4 return NullPossible and the three value parts first, with Modifiable
            // placed further down each block.
            pCustomChild.Date1.NullPossible = _pCustomChild.Date1.NullPossible;
            pCustomChild.Date1.TimeValue = _pCustomChild.Date1.TimeValue;
            pCustomChild.Date1.DateValue = _pCustomChild.Date1.DateValue;
            pCustomChild.Date1.Value = _pCustomChild.Date1.Value;
            pCustomChild.Date1.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCustomChild.Date1.Key = _pCustomChild.Date1.Key;
            pCustomChild.Date1.OptionListDefined = _pCustomChild.Date1.OptionListDefined;
            pCustomChild.Date1.OptionListExclusive = _pCustomChild.Date1.OptionListExclusive;
            pCustomChild.Date1.Mandatory = _pCustomChild.Date1.Mandatory;
            pCustomChild.Date1.OptionListId = _pCustomChild.Date1.OptionListId;
            pCustomChild.Date1.ResourceId = _pCustomChild.Date1.ResourceId;
            pCustomChild.Date1.Modifiable = _pCustomChild.Date1.Modifiable;
            pCustomChild.Date1.FieldLabel = _pCustomChild.Date1.FieldLabel;
            pCustomChild.Date1.FieldName = _pCustomChild.Date1.FieldName;
            pCustomChild.Date1.Tag = _pCustomChild.Date1.Tag;
            pCustomChild.Date2.NullPossible = _pCustomChild.Date2.NullPossible;
            pCustomChild.Date2.TimeValue = _pCustomChild.Date2.TimeValue;
            pCustomChild.Date2.DateValue = _pCustomChild.Date2.DateValue;
            pCustomChild.Date2.Value = _pCustomChild.Date2.Value;
            pCustomChild.Date2.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCustomChild.Date2.Key = _pCustomChild.Date2.Key;
            pCustomChild.Date2.OptionListDefined = _pCustomChild.Date2.OptionListDefined;
            pCustomChild.Date2.OptionListExclusive = _pCustomChild.Date2.OptionListExclusive;
            pCustomChild.Date2.Mandatory = _pCustomChild.Date2.Mandatory;
            pCustomChild.Date2.OptionListId = _pCustomChild.Date2.OptionListId;
            pCustomChild.Date2.ResourceId = _pCustomChild.Date2.ResourceId;
            pCustomChild.Date2.Modifiable = _pCustomChild.Date2.Modifiable;
            pCustomChild.Date2.FieldLabel = _pCustomChild.Date2.FieldLabel;
            pCustomChild.Date2.FieldName = _pCustomChild.Date2.FieldName;
            pCustomChild.Date2.Tag = _pCustomChild.Date2.Tag;
            pCustomChild.Date3.NullPossible = _pCustomChild.Date3.NullPossible;
            pCustomChild.Date3.TimeValue = _pCustomChild.Date3.TimeValue;
            pCustomChild.Date3.DateValue = _pCustomChild.Date3.DateValue;
            pCustomChild.Date3.Value = _pCustomChild.Date3.Value;
            pCustomChild.Date3.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCustomChild.Date3.Key = _pCustomChild.Date3.Key;
            pCustomChild.Date3.OptionListDefined = _pCustomChild.Date3.OptionListDefined;
            pCustomChild.Date3.OptionListExclusive = _pCustomChild.Date3.OptionListExclusive;
            pCustomChild.Date3.Mandatory = _pCustomChild.Date3.Mandatory;
            pCustomChild.Date3.OptionListId = _pCustomChild.Date3.OptionListId;
            pCustomChild.Date3.ResourceId = _pCustomChild.Date3.ResourceId;
            pCustomChild.Date3.Modifiable = _pCustomChild.Date3.Modifiable;
            pCustomChild.Date3.FieldLabel = _pCustomChild.Date3.FieldLabel;
            pCustomChild.Date3.FieldName = _pCustomChild.Date3.FieldName;
            pCustomChild.Date3.Tag = _pCustomChild.Date3.Tag;
            pCustomChild.Date4.NullPossible = _pCustomChild.Date4.NullPossible;
            pCustomChild.Date4.TimeValue = _pCustomChild.Date4.TimeValue;
            pCustomChild.Date4.DateValue = _pCustomChild.Date4.DateValue;
            pCustomChild.Date4.Value = _pCustomChild.Date4.Value;
            pCustomChild.Date4.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCustomChild.Date4.Key = _pCustomChild.Date4.Key;
            pCustomChild.Date4.OptionListDefined = _pCustomChild.Date4.OptionListDefined;
            pCustomChild.Date4.OptionListExclusive = _pCustomChild.Date4.OptionListExclusive;
            pCustomChild.Date4.Mandatory = _pCustomChild.Date4.Mandatory;
            pCustomChild.Date4.OptionListId = _pCustomChild.Date4.OptionListId;
            pCustomChild.Date4.ResourceId = _pCustomChild.Date4.ResourceId;
            pCustomChild.Date4.Modifiable = _pCustomChild.Date4.Modifiable;
            pCustomChild.Date4.FieldLabel = _pCustomChild.Date4.FieldLabel;
            pCustomChild.Date4.FieldName = _pCustomChild.Date4.FieldName;
            pCustomChild.Date4.Tag = _pCustomChild.Date4.Tag;
            // Currency fields add DecimalPlaces to the value bounds. Like the other rule
            // properties, this method sends it to the caller but never reads it from the request.
            pCustomChild.Currency1.DecimalPlaces = _pCustomChild.Currency1.DecimalPlaces;
            pCustomChild.Currency1.MaximumValue = _pCustomChild.Currency1.MaximumValue;
            pCustomChild.Currency1.MinimumValue = _pCustomChild.Currency1.MinimumValue;
            pCustomChild.Currency1.Value = _pCustomChild.Currency1.Value;
            pCustomChild.Currency1.Key = _pCustomChild.Currency1.Key;
            pCustomChild.Currency1.OptionListDefined = _pCustomChild.Currency1.OptionListDefined;
            pCustomChild.Currency1.OptionListExclusive = _pCustomChild.Currency1.OptionListExclusive;
            pCustomChild.Currency1.Mandatory = _pCustomChild.Currency1.Mandatory;
            pCustomChild.Currency1.OptionListId = _pCustomChild.Currency1.OptionListId;
            pCustomChild.Currency1.ResourceId = _pCustomChild.Currency1.ResourceId;
            pCustomChild.Currency1.Modifiable = _pCustomChild.Currency1.Modifiable;
            pCustomChild.Currency1.FieldLabel = _pCustomChild.Currency1.FieldLabel;
            pCustomChild.Currency1.FieldName = _pCustomChild.Currency1.FieldName;
            pCustomChild.Currency1.Tag = _pCustomChild.Currency1.Tag;
            pCustomChild.Currency2.DecimalPlaces = _pCustomChild.Currency2.DecimalPlaces;
            pCustomChild.Currency2.MaximumValue = _pCustomChild.Currency2.MaximumValue;
            pCustomChild.Currency2.MinimumValue = _pCustomChild.Currency2.MinimumValue;
            pCustomChild.Currency2.Value = _pCustomChild.Currency2.Value;
            pCustomChild.Currency2.Key = _pCustomChild.Currency2.Key;
            pCustomChild.Currency2.OptionListDefined = _pCustomChild.Currency2.OptionListDefined;
            pCustomChild.Currency2.OptionListExclusive = _pCustomChild.Currency2.OptionListExclusive;
            pCustomChild.Currency2.Mandatory = _pCustomChild.Currency2.Mandatory;
            pCustomChild.Currency2.OptionListId = _pCustomChild.Currency2.OptionListId;
            pCustomChild.Currency2.ResourceId = _pCustomChild.Currency2.ResourceId;
            pCustomChild.Currency2.Modifiable = _pCustomChild.Currency2.Modifiable;
            pCustomChild.Currency2.FieldLabel = _pCustomChild.Currency2.FieldLabel;
            pCustomChild.Currency2.FieldName = _pCustomChild.Currency2.FieldName;
            pCustomChild.Currency2.Tag = _pCustomChild.Currency2.Tag;
            pCustomChild.Currency3.DecimalPlaces = _pCustomChild.Currency3.DecimalPlaces;
            pCustomChild.Currency3.MaximumValue = _pCustomChild.Currency3.MaximumValue;
            pCustomChild.Currency3.MinimumValue = _pCustomChild.Currency3.MinimumValue;
            pCustomChild.Currency3.Value = _pCustomChild.Currency3.Value;
            pCustomChild.Currency3.Key = _pCustomChild.Currency3.Key;
            pCustomChild.Currency3.OptionListDefined = _pCustomChild.Currency3.OptionListDefined;
            pCustomChild.Currency3.OptionListExclusive = _pCustomChild.Currency3.OptionListExclusive;
            pCustomChild.Currency3.Mandatory = _pCustomChild.Currency3.Mandatory;
            pCustomChild.Currency3.OptionListId = _pCustomChild.Currency3.OptionListId;
            pCustomChild.Currency3.ResourceId = _pCustomChild.Currency3.ResourceId;
            pCustomChild.Currency3.Modifiable = _pCustomChild.Currency3.Modifiable;
            pCustomChild.Currency3.FieldLabel = _pCustomChild.Currency3.FieldLabel;
            pCustomChild.Currency3.FieldName = _pCustomChild.Currency3.FieldName;
            pCustomChild.Currency3.Tag = _pCustomChild.Currency3.Tag;
            pCustomChild.Currency4.DecimalPlaces = _pCustomChild.Currency4.DecimalPlaces;
            pCustomChild.Currency4.MaximumValue = _pCustomChild.Currency4.MaximumValue;
            pCustomChild.Currency4.MinimumValue = _pCustomChild.Currency4.MinimumValue;
            pCustomChild.Currency4.Value = _pCustomChild.Currency4.Value;
            pCustomChild.Currency4.Key = _pCustomChild.Currency4.Key;
            pCustomChild.Currency4.OptionListDefined = _pCustomChild.Currency4.OptionListDefined;
            pCustomChild.Currency4.OptionListExclusive = _pCustomChild.Currency4.OptionListExclusive;
            pCustomChild.Currency4.Mandatory = _pCustomChild.Currency4.Mandatory;
            pCustomChild.Currency4.OptionListId = _pCustomChild.Currency4.OptionListId;
            pCustomChild.Currency4.ResourceId = _pCustomChild.Currency4.ResourceId;
            pCustomChild.Currency4.Modifiable = _pCustomChild.Currency4.Modifiable;
            pCustomChild.Currency4.FieldLabel = _pCustomChild.Currency4.FieldLabel;
            pCustomChild.Currency4.FieldName = _pCustomChild.Currency4.FieldName;
            pCustomChild.Currency4.Tag = _pCustomChild.Currency4.Tag;
            // ModifiedBy comes back with the text-field rule set. Whatever value _pCustomChild
            // holds after Update is what the caller sees, whether or not it matches the value
            // sent.
            pCustomChild.ModifiedBy.Modifiable = _pCustomChild.ModifiedBy.Modifiable;
            pCustomChild.ModifiedBy.MustBeUserOrGroupKey = _pCustomChild.ModifiedBy.MustBeUserOrGroupKey;
            pCustomChild.ModifiedBy.MustBeUserKey = _pCustomChild.ModifiedBy.MustBeUserKey;
            pCustomChild.ModifiedBy.MaximumCharacters = _pCustomChild.ModifiedBy.MaximumCharacters;
            pCustomChild.ModifiedBy.MinimumCharacters = _pCustomChild.ModifiedBy.MinimumCharacters;
            pCustomChild.ModifiedBy.Value = _pCustomChild.ModifiedBy.Value;
            pCustomChild.ModifiedBy.Key = _pCustomChild.ModifiedBy.Key;
            pCustomChild.ModifiedBy.OptionListDefined = _pCustomChild.ModifiedBy.OptionListDefined;
            pCustomChild.ModifiedBy.OptionListExclusive = _pCustomChild.ModifiedBy.OptionListExclusive;
            pCustomChild.ModifiedBy.Mandatory = _pCustomChild.ModifiedBy.Mandatory;
            pCustomChild.ModifiedBy.OptionListId = _pCustomChild.ModifiedBy.OptionListId;
            pCustomChild.ModifiedBy.ResourceId = _pCustomChild.ModifiedBy.ResourceId;
            pCustomChild.ModifiedBy.FieldLabel = _pCustomChild.ModifiedBy.FieldLabel;
            pCustomChild.ModifiedBy.FieldName = _pCustomChild.ModifiedBy.FieldName;
            pCustomChild.ModifiedBy.Tag = _pCustomChild.ModifiedBy.Tag;
            // LastModifyDate is returned like the other date fields, with each of its parts copied
            // even when null.
            pCustomChild.LastModifyDate.NullPossible = _pCustomChild.LastModifyDate.NullPossible;
            pCustomChild.LastModifyDate.TimeValue = _pCustomChild.LastModifyDate.TimeValue;
            pCustomChild.LastModifyDate.DateValue = _pCustomChild.LastModifyDate.DateValue;
            pCustomChild.LastModifyDate.Value = _pCustomChild.LastModifyDate.Value;
            pCustomChild.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCustomChild.LastModifyDate.Key = _pCustomChild.LastModifyDate.Key;
            pCustomChild.LastModifyDate.OptionListDefined = _pCustomChild.LastModifyDate.OptionListDefined;
            pCustomChild.LastModifyDate.OptionListExclusive = _pCustomChild.LastModifyDate.OptionListExclusive;
            pCustomChild.LastModifyDate.Mandatory = _pCustomChild.LastModifyDate.Mandatory;
            pCustomChild.LastModifyDate.OptionListId = _pCustomChild.LastModifyDate.OptionListId;
            pCustomChild.LastModifyDate.ResourceId = _pCustomChild.LastModifyDate.ResourceId;
            pCustomChild.LastModifyDate.Modifiable = _pCustomChild.LastModifyDate.Modifiable;
            pCustomChild.LastModifyDate.FieldLabel = _pCustomChild.LastModifyDate.FieldLabel;
            pCustomChild.LastModifyDate.FieldName = _pCustomChild.LastModifyDate.FieldName;
            pCustomChild.LastModifyDate.Tag = _pCustomChild.LastModifyDate.Tag;
            // The object key is copied back last, outside any field block. A caller that sent a
            // null or empty Key, so that ResetKey was skipped, receives whatever key _pCustomChild
            // carries after Update. A caller that sent a key likewise receives the post-update
            // key, which need not match the one sent.
            pCustomChild.Key = _pCustomChild.Key;

        }
        catch (MxException e)
        {
            // Only MxException is handled here. res becomes false, so the method returns false,
            // and the out parameter errMsg gets a new ErrorMessage.
            res = false;
            errMsg = new ErrorMessage();
            // ErrorDetail and ErrorMessage are copied straight from the exception without
            // formatting. The exception is not rethrown or logged here, so errMsg is the caller's
            // only view of the failure.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // Reached both on success and after an MxException. res is true in the first case and
        // false in the second.
        return res;
    }
}
