using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// Web method that updates one custom child record and returns it to the caller. The client's
    /// record comes in by ref and is rewritten in place after the update, so on success the caller
    /// gets back the saved values together with each field's rules and labels. The return value is
    /// true on success. False means an MxException was caught, and errMsg then holds its detail and
    /// message. Any other exception type is not caught here and leaves the method.
    /// </summary>
    [WebMethod]
    public bool CustomAccessUpdate(string sLoginString, ref CustomChild pCustomChild, out ErrorMessage errMsg)
    {
        // Starts as true and is only cleared in the MxException handler. Every path that completes
        // the try block therefore reports success.
        bool res = true;
        // An out parameter must be assigned on every path. It stays null on success, so callers
        // can tell the two outcomes apart by checking errMsg as well as the return value.
        errMsg = null;
        try
        {
            // The CustomAccess is created from the caller's login string, so every read and write
            // below runs under that session's permissions.
            AddressBookMaster ab = GetAddressBookMaster();
            CustomAccess access = ab.CreateCustomAccess(sLoginString);
            // Labels are switched off on the access object. FieldLabel is still copied back
            // further down, so whatever the server record holds after the update is what the
            // caller receives.
            access.PopulateFieldLabels = false;

            // A fresh server-side record is built rather than deserializing the client object
            // directly. Only fields that this object reports as Modifiable receive client data, so
            // read-only fields can never be set by the request.
            Valraria.Data.CustomChild dataCustomChild = new Valraria.Data.CustomChild();
            // Both a null key and an empty key leave the new record unkeyed. Only a key with at
            // least one character is applied, so a blank key from the client never overwrites the
            // record's identity.
            if (pCustomChild.Key != null && pCustomChild.Key.Length > 0)
            {
                dataCustomChild.ResetKey(pCustomChild.Key);
            }
            // Every field block below follows the same rule. The Modifiable flag is read from the
            // new server-side record, not from the client's copy, so a client cannot unlock a
            // field by sending Modifiable set to true.
            if (dataCustomChild.CustomId.Modifiable)
            {
                // A null value from the client means "leave unchanged", so the server default
                // stays in place. The Tag is copied either way, even when the value is skipped.
                if (pCustomChild.CustomId.Value != null)
                {
                    dataCustomChild.CustomId.Value = pCustomChild.CustomId.Value;
                }
                dataCustomChild.CustomId.Tag = pCustomChild.CustomId.Tag;
            }
            // Number fields have no null check around Value. Whatever the client sent, including a
            // default such as zero, is always written when the field is modifiable.
            if (dataCustomChild.CustomNumber.Modifiable)
            {
                dataCustomChild.CustomNumber.Value = pCustomChild.CustomNumber.Value;
                dataCustomChild.CustomNumber.Tag = pCustomChild.CustomNumber.Tag;
            }
            if (dataCustomChild.ParentKey.Modifiable)
            {
                if (pCustomChild.ParentKey.Value != null)
                {
                    dataCustomChild.ParentKey.Value = pCustomChild.ParentKey.Value;
                }
                dataCustomChild.ParentKey.Tag = pCustomChild.ParentKey.Tag;
            }
            if (dataCustomChild.Creator.Modifiable)
            {
                if (pCustomChild.Creator.Value != null)
                {
                    dataCustomChild.Creator.Value = pCustomChild.Creator.Value;
                }
                dataCustomChild.Creator.Tag = pCustomChild.Creator.Tag;
            }
            // Date fields carry three separate parts: TimeValue, DateValue and Value. Each part is
            // copied on its own, and only when it is non-null, so a client can send just the date
            // part or just the time part. The order is time, then date, then combined value, which
            // means a non-null Value is assigned last on top of the other two.
            if (dataCustomChild.CreationDate.Modifiable)
            {
                if (pCustomChild.CreationDate.TimeValue != null)
                {
                    dataCustomChild.CreationDate.TimeValue = pCustomChild.CreationDate.TimeValue;
                }
                if (pCustomChild.CreationDate.DateValue != null)
                {
                    dataCustomChild.CreationDate.DateValue = pCustomChild.CreationDate.DateValue;
                }
                if (pCustomChild.CreationDate.Value != null)
                {
                    dataCustomChild.CreationDate.Value = pCustomChild.CreationDate.Value;
                }
                dataCustomChild.CreationDate.Tag = pCustomChild.CreationDate.Tag;
            }
            if (dataCustomChild.Owner.Modifiable)
            {
                if (pCustomChild.Owner.Value != null)
                {
                    dataCustomChild.Owner.Value = pCustomChild.Owner.Value;
                }
                dataCustomChild.Owner.Tag = pCustomChild.Owner.Tag;
            }
            if (dataCustomChild.ReadAccess.Modifiable)
            {
                if (pCustomChild.ReadAccess.Value != null)
                {
                    dataCustomChild.ReadAccess.Value = pCustomChild.ReadAccess.Value;
                }
                dataCustomChild.ReadAccess.Tag = pCustomChild.ReadAccess.Tag;
            }
            if (dataCustomChild.ApplicationId.Modifiable)
            {
                if (pCustomChild.ApplicationId.Value != null)
                {
                    dataCustomChild.ApplicationId.Value = pCustomChild.ApplicationId.Value;
                }
                dataCustomChild.ApplicationId.Tag = pCustomChild.ApplicationId.Tag;
            }
            if (dataCustomChild.Name.Modifiable)
            {
                if (pCustomChild.Name.Value != null)
                {
                    dataCustomChild.Name.Value = pCustomChild.Name.Value;
                }
                dataCustomChild.Name.Tag = pCustomChild.Name.Tag;
            }
            if (dataCustomChild.Description.Modifiable)
            {
                if (pCustomChild.Description.Value != null)
                {
                    dataCustomChild.Description.Value = pCustomChild.Description.Value;
                }
                dataCustomChild.Description.Tag = pCustomChild.Description.Tag;
            }
            if (dataCustomChild.Text1.Modifiable)
            {
                if (pCustomChild.Text1.Value != null)
                {
                    dataCustomChild.Text1.Value = pCustomChild.Text1.Value;
                }
                dataCustomChild.Text1.Tag = pCustomChild.Text1.Tag;
            }
            if (dataCustomChild.Text2.Modifiable)
            {
                if (pCustomChild.Text2.Value != null)
                {
                    dataCustomChild.Text2.Value = pCustomChild.Text2.Value;
                }
                dataCustomChild.Text2.Tag = pCustomChild.Text2.Tag;
            }
            if (dataCustomChild.Text3.Modifiable)
            {
                if (pCustomChild.Text3.Value != null)
                {
                    dataCustomChild.Text3.Value = pCustomChild.Text3.Value;
                }
                dataCustomChild.Text3.Tag = pCustomChild.Text3.Tag;
            }
            if (dataCustomChild.Text4.Modifiable)
            {
                if (pCustomChild.Text4.Value != null)
                {
                    dataCustomChild.Text4.Value = pCustomChild.Text4.Value;
                }
                dataCustomChild.Text4.Tag = pCustomChild.Text4.Tag;
            }
            if (dataCustomChild.Number1.Modifiable)
            {
                dataCustomChild.Number1.Value = pCustomChild.Number1.Value;
                dataCustomChild.Number1.Tag = pCustomChild.Number1.Tag;
            }
            if (dataCustomChild.Number2.Modifiable)
            {
                dataCustomChild.Number2.Value = pCustomChild.Number2.Value;
                dataCustomChild.Number2.Tag = pCustomChild.Number2.Tag;
            }
            if (dataCustomChild.Number3.Modifiable)
            {
                dataCustomChild.Number3.Value = pCustomChild.Number3.Value;
                dataCustomChild.Number3.Tag = pCustomChild.Number3.Tag;
            }
            if (dataCustomChild.Number4.Modifiable)
            {
                dataCustomChild.Number4.Value = pCustomChild.Number4.Value;
                dataCustomChild.Number4.Tag = pCustomChild.Number4.Tag;
            }
            if (dataCustomChild.Number5.Modifiable)
            {
                dataCustomChild.Number5.Value = pCustomChild.Number5.Value;
                dataCustomChild.Number5.Tag = pCustomChild.Number5.Tag;
            }
            if (dataCustomChild.Number6.Modifiable)
            {
                dataCustomChild.Number6.Value = pCustomChild.Number6.Value;
                dataCustomChild.Number6.Tag = pCustomChild.Number6.Tag;
            }
            if (dataCustomChild.Number7.Modifiable)
            {
                dataCustomChild.Number7.Value = pCustomChild.Number7.Value;
                dataCustomChild.Number7.Tag = pCustomChild.Number7.Tag;
            }
            if (dataCustomChild.Number8.Modifiable)
            {
                dataCustomChild.Number8.Value = pCustomChild.Number8.Value;
                dataCustomChild.Number8.Tag = pCustomChild.Number8.Tag;
            }
            if (dataCustomChild.Date1.Modifiable)
            {
                if (pCustomChild.Date1.TimeValue != null)
                {
                    dataCustomChild.Date1.TimeValue = pCustomChild.Date1.TimeValue;
                }
                if (pCustomChild.Date1.DateValue != null)
                {
                    dataCustomChild.Date1.DateValue = pCustomChild.Date1.DateValue;
                }
                if (pCustomChild.Date1.Value != null)
                {
                    dataCustomChild.Date1.Value = pCustomChild.Date1.Value;
                }
                dataCustomChild.Date1.Tag = pCustomChild.Date1.Tag;
            }
            if (dataCustomChild.Date2.Modifiable)
            {
                if (pCustomChild.Date2.TimeValue != null)
                {
                    dataCustomChild.Date2.TimeValue = pCustomChild.Date2.TimeValue;
                }
                if (pCustomChild.Date2.DateValue != null)
                {
                    dataCustomChild.Date2.DateValue = pCustomChild.Date2.DateValue;
                }
                if (pCustomChild.Date2.Value != null)
                {
                    dataCustomChild.Date2.Value = pCustomChild.Date2.Value;
                }
                dataCustomChild.Date2.Tag = pCustomChild.Date2.Tag;
            }
            if (dataCustomChild.Date3.Modifiable)
            {
                if (pCustomChild.Date3.TimeValue != null)
                {
                    dataCustomChild.Date3.TimeValue = pCustomChild.Date3.TimeValue;
                }
                if (pCustomChild.Date3.DateValue != null)
                {
                    dataCustomChild.Date3.DateValue = pCustomChild.Date3.DateValue;
                }
                if (pCustomChild.Date3.Value != null)
                {
                    dataCustomChild.Date3.Value = pCustomChild.Date3.Value;
                }
                dataCustomChild.Date3.Tag = pCustomChild.Date3.Tag;
            }
            if (dataCustomChild.Date4.Modifiable)
            {
                if (pCustomChild.Date4.TimeValue != null)
                {
                    dataCustomChild.Date4.TimeValue = pCustomChild.Date4.TimeValue;
                }
                if (pCustomChild.Date4.DateValue != null)
                {
                    dataCustomChild.Date4.DateValue = pCustomChild.Date4.DateValue;
                }
                if (pCustomChild.Date4.Value != null)
                {
                    dataCustomChild.Date4.Value = pCustomChild.Date4.Value;
                }
                dataCustomChild.Date4.Tag = pCustomChild.Date4.Tag;
            }
            // Like the number fields, currency values are copied without a null check whenever the
            // field is modifiable.
            if (dataCustomChild.Currency1.Modifiable)
            {
                dataCustomChild.Currency1.Value = pCustomChild.Currency1.Value;
                dataCustomChild.Currency1.Tag = pCustomChild.Currency1.Tag;
            }
            if (dataCustomChild.Currency2.Modifiable)
            {
                dataCustomChild.Currency2.Value = pCustomChild.Currency2.Value;
                dataCustomChild.Currency2.Tag = pCustomChild.Currency2.Tag;
            }
            if (dataCustomChild.Currency3.Modifiable)
            {
                dataCustomChild.Currency3.Value = pCustomChild.Currency3.Value;
                dataCustomChild.Currency3.Tag = pCustomChild.Currency3.Tag;
            }
            if (dataCustomChild.Currency4.Modifiable)
            {
                dataCustomChild.Currency4.Value = pCustomChild.Currency4.Value;
                dataCustomChild.Currency4.Tag = pCustomChild.Currency4.Tag;
            }
            // ModifiedBy and LastModifyDate are only written when the server marks them
            // Modifiable. Otherwise they keep whatever value the server-side record sets.
            if (dataCustomChild.ModifiedBy.Modifiable)
            {
                if (pCustomChild.ModifiedBy.Value != null)
                {
                    dataCustomChild.ModifiedBy.Value = pCustomChild.ModifiedBy.Value;
                }
                dataCustomChild.ModifiedBy.Tag = pCustomChild.ModifiedBy.Tag;
            }
            if (dataCustomChild.LastModifyDate.Modifiable)
            {
                if (pCustomChild.LastModifyDate.TimeValue != null)
                {
                    dataCustomChild.LastModifyDate.TimeValue = pCustomChild.LastModifyDate.TimeValue;
                }
                if (pCustomChild.LastModifyDate.DateValue != null)
                {
                    dataCustomChild.LastModifyDate.DateValue = pCustomChild.LastModifyDate.DateValue;
                }
                if (pCustomChild.LastModifyDate.Value != null)
                {
                    dataCustomChild.LastModifyDate.Value = pCustomChild.LastModifyDate.Value;
                }
                dataCustomChild.LastModifyDate.Tag = pCustomChild.LastModifyDate.Tag;
            }

            // This is the only call that persists anything. If it throws an MxException, none of
            // the copy-back below runs, so the caller's pCustomChild comes back exactly as it was
            // sent, and the failure is reported through res and errMsg.
            access.Update(dataCustomChild);
            

            // From here on the caller's object is overwritten field by field from the updated
            // server record. The copy-back is unconditional: values, keys, limits, option-list
            // settings, Modifiable flags, labels and names all come from the server, whatever the
            // client sent. Any field left out of this list keeps the client's own value in the
            // response.
            pCustomChild.CustomId.Modifiable = dataCustomChild.CustomId.Modifiable;
            pCustomChild.CustomId.MustBeUserOrGroupKey = dataCustomChild.CustomId.MustBeUserOrGroupKey;
            pCustomChild.CustomId.MustBeUserKey = dataCustomChild.CustomId.MustBeUserKey;
            pCustomChild.CustomId.MaximumCharacters = dataCustomChild.CustomId.MaximumCharacters;
            pCustomChild.CustomId.MinimumCharacters = dataCustomChild.CustomId.MinimumCharacters;
            pCustomChild.CustomId.Value = dataCustomChild.CustomId.Value;
            pCustomChild.CustomId.Key = dataCustomChild.CustomId.Key;
            pCustomChild.CustomId.OptionListDefined = dataCustomChild.CustomId.OptionListDefined;
            pCustomChild.CustomId.OptionListExclusive = dataCustomChild.CustomId.OptionListExclusive;
            pCustomChild.CustomId.Mandatory = dataCustomChild.CustomId.Mandatory;
            pCustomChild.CustomId.OptionListId = dataCustomChild.CustomId.OptionListId;
            pCustomChild.CustomId.ResourceId = dataCustomChild.CustomId.ResourceId;
            pCustomChild.CustomId.FieldLabel = dataCustomChild.CustomId.FieldLabel;
            pCustomChild.CustomId.FieldName = dataCustomChild.CustomId.FieldName;
            pCustomChild.CustomId.Tag = dataCustomChild.CustomId.Tag;
            // Number-type fields return MaximumValue and MinimumValue as their limits, where text
            // fields return character counts.
            pCustomChild.CustomNumber.Modifiable = dataCustomChild.CustomNumber.Modifiable;
            pCustomChild.CustomNumber.Value = dataCustomChild.CustomNumber.Value;
            pCustomChild.CustomNumber.MaximumValue = dataCustomChild.CustomNumber.MaximumValue;
            pCustomChild.CustomNumber.MinimumValue = dataCustomChild.CustomNumber.MinimumValue;
            pCustomChild.CustomNumber.Key = dataCustomChild.CustomNumber.Key;
            pCustomChild.CustomNumber.OptionListDefined = dataCustomChild.CustomNumber.OptionListDefined;
            pCustomChild.CustomNumber.OptionListExclusive = dataCustomChild.CustomNumber.OptionListExclusive;
            pCustomChild.CustomNumber.Mandatory = dataCustomChild.CustomNumber.Mandatory;
            pCustomChild.CustomNumber.OptionListId = dataCustomChild.CustomNumber.OptionListId;
            pCustomChild.CustomNumber.ResourceId = dataCustomChild.CustomNumber.ResourceId;
            pCustomChild.CustomNumber.FieldLabel = dataCustomChild.CustomNumber.FieldLabel;
            pCustomChild.CustomNumber.FieldName = dataCustomChild.CustomNumber.FieldName;
            pCustomChild.CustomNumber.Tag = dataCustomChild.CustomNumber.Tag;
            pCustomChild.ParentKey.Modifiable = dataCustomChild.ParentKey.Modifiable;
            pCustomChild.ParentKey.MustBeUserOrGroupKey = dataCustomChild.ParentKey.MustBeUserOrGroupKey;
            pCustomChild.ParentKey.MustBeUserKey = dataCustomChild.ParentKey.MustBeUserKey;
            pCustomChild.ParentKey.MaximumCharacters = dataCustomChild.ParentKey.MaximumCharacters;
            pCustomChild.ParentKey.MinimumCharacters = dataCustomChild.ParentKey.MinimumCharacters;
            pCustomChild.ParentKey.Value = dataCustomChild.ParentKey.Value;
            pCustomChild.ParentKey.Key = dataCustomChild.ParentKey.Key;
            pCustomChild.ParentKey.OptionListDefined = dataCustomChild.ParentKey.OptionListDefined;
            pCustomChild.ParentKey.OptionListExclusive = dataCustomChild.ParentKey.OptionListExclusive;
            pCustomChild.ParentKey.Mandatory = dataCustomChild.ParentKey.Mandatory;
            pCustomChild.ParentKey.OptionListId = dataCustomChild.ParentKey.OptionListId;
            pCustomChild.ParentKey.ResourceId = dataCustomChild.ParentKey.ResourceId;
            pCustomChild.ParentKey.FieldLabel = dataCustomChild.ParentKey.FieldLabel;
            pCustomChild.ParentKey.FieldName = dataCustomChild.ParentKey.FieldName;
            pCustomChild.ParentKey.Tag = dataCustomChild.ParentKey.Tag;
            pCustomChild.Creator.Modifiable = dataCustomChild.Creator.Modifiable;
            pCustomChild.Creator.MustBeUserOrGroupKey = dataCustomChild.Creator.MustBeUserOrGroupKey;
            pCustomChild.Creator.MustBeUserKey = dataCustomChild.Creator.MustBeUserKey;
            pCustomChild.Creator.MaximumCharacters = dataCustomChild.Creator.MaximumCharacters;
            pCustomChild.Creator.MinimumCharacters = dataCustomChild.Creator.MinimumCharacters;
            pCustomChild.Creator.Value = dataCustomChild.Creator.Value;
            pCustomChild.Creator.Key = dataCustomChild.Creator.Key;
            pCustomChild.Creator.OptionListDefined = dataCustomChild.Creator.OptionListDefined;
            pCustomChild.Creator.OptionListExclusive = dataCustomChild.Creator.OptionListExclusive;
            pCustomChild.Creator.Mandatory = dataCustomChild.Creator.Mandatory;
            pCustomChild.Creator.OptionListId = dataCustomChild.Creator.OptionListId;
            pCustomChild.Creator.ResourceId = dataCustomChild.Creator.ResourceId;
            pCustomChild.Creator.FieldLabel = dataCustomChild.Creator.FieldLabel;
            pCustomChild.Creator.FieldName = dataCustomChild.Creator.FieldName;
            pCustomChild.Creator.Tag = dataCustomChild.Creator.Tag;
            // Date fields return NullPossible in addition to the usual properties.
            pCustomChild.CreationDate.Modifiable = dataCustomChild.CreationDate.Modifiable;
            pCustomChild.CreationDate.NullPossible = dataCustomChild.CreationDate.NullPossible;
            pCustomChild.CreationDate.TimeValue = dataCustomChild.CreationDate.TimeValue;
            pCustomChild.CreationDate.DateValue = dataCustomChild.CreationDate.DateValue;
            pCustomChild.CreationDate.Value = dataCustomChild.CreationDate.Value;
            // The date pattern is taken from the static MxDateTime.MxDateTimePattern and not from
            // the record, so every date field in the response carries the same pattern.
            pCustomChild.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCustomChild.CreationDate.Key = dataCustomChild.CreationDate.Key;
            pCustomChild.CreationDate.OptionListDefined = dataCustomChild.CreationDate.OptionListDefined;
            pCustomChild.CreationDate.OptionListExclusive = dataCustomChild.CreationDate.OptionListExclusive;
            pCustomChild.CreationDate.Mandatory = dataCustomChild.CreationDate.Mandatory;
            pCustomChild.CreationDate.OptionListId = dataCustomChild.CreationDate.OptionListId;
            pCustomChild.CreationDate.ResourceId = dataCustomChild.CreationDate.ResourceId;
            pCustomChild.CreationDate.FieldLabel = dataCustomChild.CreationDate.FieldLabel;
            pCustomChild.CreationDate.FieldName = dataCustomChild.CreationDate.FieldName;
            pCustomChild.CreationDate.Tag = dataCustomChild.CreationDate.Tag;
            pCustomChild.Owner.Modifiable = dataCustomChild.Owner.Modifiable;
            pCustomChild.Owner.MustBeUserOrGroupKey = dataCustomChild.Owner.MustBeUserOrGroupKey;
            pCustomChild.Owner.MustBeUserKey = dataCustomChild.Owner.MustBeUserKey;
            pCustomChild.Owner.MaximumCharacters = dataCustomChild.Owner.MaximumCharacters;
            pCustomChild.Owner.MinimumCharacters = dataCustomChild.Owner.MinimumCharacters;
            pCustomChild.Owner.Value = dataCustomChild.Owner.Value;
            pCustomChild.Owner.Key = dataCustomChild.Owner.Key;
            pCustomChild.Owner.OptionListDefined = dataCustomChild.Owner.OptionListDefined;
            pCustomChild.Owner.OptionListExclusive = dataCustomChild.Owner.OptionListExclusive;
            pCustomChild.Owner.Mandatory = dataCustomChild.Owner.Mandatory;
            pCustomChild.Owner.OptionListId = dataCustomChild.Owner.OptionListId;
            pCustomChild.Owner.ResourceId = dataCustomChild.Owner.ResourceId;
            pCustomChild.Owner.FieldLabel = dataCustomChild.Owner.FieldLabel;
            pCustomChild.Owner.FieldName = dataCustomChild.Owner.FieldName;
            pCustomChild.Owner.Tag = dataCustomChild.Owner.Tag;
            pCustomChild.ReadAccess.Modifiable = dataCustomChild.ReadAccess.Modifiable;
            pCustomChild.ReadAccess.MustBeUserOrGroupKey = dataCustomChild.ReadAccess.MustBeUserOrGroupKey;
            pCustomChild.ReadAccess.MustBeUserKey = dataCustomChild.ReadAccess.MustBeUserKey;
            pCustomChild.ReadAccess.MaximumCharacters = dataCustomChild.ReadAccess.MaximumCharacters;
            pCustomChild.ReadAccess.MinimumCharacters = dataCustomChild.ReadAccess.MinimumCharacters;
            pCustomChild.ReadAccess.Value = dataCustomChild.ReadAccess.Value;
            pCustomChild.ReadAccess.Key = dataCustomChild.ReadAccess.Key;
            pCustomChild.ReadAccess.OptionListDefined = dataCustomChild.ReadAccess.OptionListDefined;
            pCustomChild.ReadAccess.OptionListExclusive = dataCustomChild.ReadAccess.OptionListExclusive;
            pCustomChild.ReadAccess.Mandatory = dataCustomChild.ReadAccess.Mandatory;
            pCustomChild.ReadAccess.OptionListId = dataCustomChild.ReadAccess.OptionListId;
            pCustomChild.ReadAccess.ResourceId = dataCustomChild.ReadAccess.ResourceId;
            pCustomChild.ReadAccess.FieldLabel = dataCustomChild.ReadAccess.FieldLabel;
            pCustomChild.ReadAccess.FieldName = dataCustomChild.ReadAccess.FieldName;
            pCustomChild.ReadAccess.Tag = dataCustomChild.ReadAccess.Tag;
            pCustomChild.ApplicationId.Modifiable = dataCustomChild.ApplicationId.Modifiable;
            pCustomChild.ApplicationId.MustBeUserOrGroupKey = dataCustomChild.ApplicationId.MustBeUserOrGroupKey;
            pCustomChild.ApplicationId.MustBeUserKey = dataCustomChild.ApplicationId.MustBeUserKey;
            pCustomChild.ApplicationId.MaximumCharacters = dataCustomChild.ApplicationId.MaximumCharacters;
            pCustomChild.ApplicationId.MinimumCharacters = dataCustomChild.ApplicationId.MinimumCharacters;
            pCustomChild.ApplicationId.Value = dataCustomChild.ApplicationId.Value;
            pCustomChild.ApplicationId.Key = dataCustomChild.ApplicationId.Key;
            pCustomChild.ApplicationId.OptionListDefined = dataCustomChild.ApplicationId.OptionListDefined;
            pCustomChild.ApplicationId.OptionListExclusive = dataCustomChild.ApplicationId.OptionListExclusive;
            pCustomChild.ApplicationId.Mandatory = dataCustomChild.ApplicationId.Mandatory;
            pCustomChild.ApplicationId.OptionListId = dataCustomChild.ApplicationId.OptionListId;
            pCustomChild.ApplicationId.ResourceId = dataCustomChild.ApplicationId.ResourceId;
            pCustomChild.ApplicationId.FieldLabel = dataCustomChild.ApplicationId.FieldLabel;
            pCustomChild.ApplicationId.FieldName = dataCustomChild.ApplicationId.FieldName;
            pCustomChild.ApplicationId.Tag = dataCustomChild.ApplicationId.Tag;
            pCustomChild.Name.Modifiable = dataCustomChild.Name.Modifiable;
            pCustomChild.Name.MustBeUserOrGroupKey = dataCustomChild.Name.MustBeUserOrGroupKey;
            pCustomChild.Name.MustBeUserKey = dataCustomChild.Name.MustBeUserKey;
            pCustomChild.Name.MaximumCharacters = dataCustomChild.Name.MaximumCharacters;
            pCustomChild.Name.MinimumCharacters = dataCustomChild.Name.MinimumCharacters;
            pCustomChild.Name.Value = dataCustomChild.Name.Value;
            pCustomChild.Name.Key = dataCustomChild.Name.Key;
            pCustomChild.Name.OptionListDefined = dataCustomChild.Name.OptionListDefined;
            pCustomChild.Name.OptionListExclusive = dataCustomChild.Name.OptionListExclusive;
            pCustomChild.Name.Mandatory = dataCustomChild.Name.Mandatory;
            pCustomChild.Name.OptionListId = dataCustomChild.Name.OptionListId;
            pCustomChild.Name.ResourceId = dataCustomChild.Name.ResourceId;
            pCustomChild.Name.FieldLabel = dataCustomChild.Name.FieldLabel;
            pCustomChild.Name.FieldName = dataCustomChild.Name.FieldName;
            pCustomChild.Name.Tag = dataCustomChild.Name.Tag;
            pCustomChild.Description.Modifiable = dataCustomChild.Description.Modifiable;
            pCustomChild.Description.MustBeUserOrGroupKey = dataCustomChild.Description.MustBeUserOrGroupKey;
            pCustomChild.Description.MustBeUserKey = dataCustomChild.Description.MustBeUserKey;
            pCustomChild.Description.MaximumCharacters = dataCustomChild.Description.MaximumCharacters;
            pCustomChild.Description.MinimumCharacters = dataCustomChild.Description.MinimumCharacters;
            pCustomChild.Description.Value = dataCustomChild.Description.Value;
            pCustomChild.Description.Key = dataCustomChild.Description.Key;
            pCustomChild.Description.OptionListDefined = dataCustomChild.Description.OptionListDefined;
            pCustomChild.Description.OptionListExclusive = dataCustomChild.Description.OptionListExclusive;
            pCustomChild.Description.Mandatory = dataCustomChild.Description.Mandatory;
            pCustomChild.Description.OptionListId = dataCustomChild.Description.OptionListId;
            pCustomChild.Description.ResourceId = dataCustomChild.Description.ResourceId;
            pCustomChild.Description.FieldLabel = dataCustomChild.Description.FieldLabel;
            pCustomChild.Description.FieldName = dataCustomChild.Description.FieldName;
            pCustomChild.Description.Tag = dataCustomChild.Description.Tag;
            pCustomChild.Text1.Modifiable = dataCustomChild.Text1.Modifiable;
            pCustomChild.Text1.MustBeUserOrGroupKey = dataCustomChild.Text1.MustBeUserOrGroupKey;
            pCustomChild.Text1.MustBeUserKey = dataCustomChild.Text1.MustBeUserKey;
            pCustomChild.Text1.MaximumCharacters = dataCustomChild.Text1.MaximumCharacters;
            pCustomChild.Text1.MinimumCharacters = dataCustomChild.Text1.MinimumCharacters;
            pCustomChild.Text1.Value = dataCustomChild.Text1.Value;
            pCustomChild.Text1.Key = dataCustomChild.Text1.Key;
            pCustomChild.Text1.OptionListDefined = dataCustomChild.Text1.OptionListDefined;
            pCustomChild.Text1.OptionListExclusive = dataCustomChild.Text1.OptionListExclusive;
            pCustomChild.Text1.Mandatory = dataCustomChild.Text1.Mandatory;
            pCustomChild.Text1.OptionListId = dataCustomChild.Text1.OptionListId;
            pCustomChild.Text1.ResourceId = dataCustomChild.Text1.ResourceId;
            pCustomChild.Text1.FieldLabel = dataCustomChild.Text1.FieldLabel;
            pCustomChild.Text1.FieldName = dataCustomChild.Text1.FieldName;
            pCustomChild.Text1.Tag = dataCustomChild.Text1.Tag;
            pCustomChild.Text2.Modifiable = dataCustomChild.Text2.Modifiable;
            pCustomChild.Text2.MustBeUserOrGroupKey = dataCustomChild.Text2.MustBeUserOrGroupKey;
            pCustomChild.Text2.MustBeUserKey = dataCustomChild.Text2.MustBeUserKey;
            pCustomChild.Text2.MaximumCharacters = dataCustomChild.Text2.MaximumCharacters;
            pCustomChild.Text2.MinimumCharacters = dataCustomChild.Text2.MinimumCharacters;
            pCustomChild.Text2.Value = dataCustomChild.Text2.Value;
            pCustomChild.Text2.Key = dataCustomChild.Text2.Key;
            pCustomChild.Text2.OptionListDefined = dataCustomChild.Text2.OptionListDefined;
            pCustomChild.Text2.OptionListExclusive = dataCustomChild.Text2.OptionListExclusive;
            pCustomChild.Text2.Mandatory = dataCustomChild.Text2.Mandatory;
            pCustomChild.Text2.OptionListId = dataCustomChild.Text2.OptionListId;
            pCustomChild.Text2.ResourceId = dataCustomChild.Text2.ResourceId;
            pCustomChild.Text2.FieldLabel = dataCustomChild.Text2.FieldLabel;
            pCustomChild.Text2.FieldName = dataCustomChild.Text2.FieldName;
            pCustomChild.Text2.Tag = dataCustomChild.Text2.Tag;
            pCustomChild.Text3.Modifiable = dataCustomChild.Text3.Modifiable;
            pCustomChild.Text3.MustBeUserOrGroupKey = dataCustomChild.Text3.MustBeUserOrGroupKey;
            pCustomChild.Text3.MustBeUserKey = dataCustomChild.Text3.MustBeUserKey;
            pCustomChild.Text3.MaximumCharacters = dataCustomChild.Text3.MaximumCharacters;
            pCustomChild.Text3.MinimumCharacters = dataCustomChild.Text3.MinimumCharacters;
            pCustomChild.Text3.Value = dataCustomChild.Text3.Value;
            pCustomChild.Text3.Key = dataCustomChild.Text3.Key;
            pCustomChild.Text3.OptionListDefined = dataCustomChild.Text3.OptionListDefined;
            pCustomChild.Text3.OptionListExclusive = dataCustomChild.Text3.OptionListExclusive;
            pCustomChild.Text3.Mandatory = dataCustomChild.Text3.Mandatory;
            pCustomChild.Text3.OptionListId = dataCustomChild.Text3.OptionListId;
            pCustomChild.Text3.ResourceId = dataCustomChild.Text3.ResourceId;
            pCustomChild.Text3.FieldLabel = dataCustomChild.Text3.FieldLabel;
            pCustomChild.Text3.FieldName = dataCustomChild.Text3.FieldName;
            pCustomChild.Text3.Tag = dataCustomChild.Text3.Tag;
            pCustomChild.Text4.Modifiable = dataCustomChild.Text4.Modifiable;
            pCustomChild.Text4.MustBeUserOrGroupKey = dataCustomChild.Text4.MustBeUserOrGroupKey;
            pCustomChild.Text4.MustBeUserKey = dataCustomChild.Text4.MustBeUserKey;
            pCustomChild.Text4.MaximumCharacters = dataCustomChild.Text4.MaximumCharacters;
            pCustomChild.Text4.MinimumCharacters = dataCustomChild.Text4.MinimumCharacters;
            pCustomChild.Text4.Value = dataCustomChild.Text4.Value;
            pCustomChild.Text4.Key = dataCustomChild.Text4.Key;
            pCustomChild.Text4.OptionListDefined = dataCustomChild.Text4.OptionListDefined;
            pCustomChild.Text4.OptionListExclusive = dataCustomChild.Text4.OptionListExclusive;
            pCustomChild.Text4.Mandatory = dataCustomChild.Text4.Mandatory;
            pCustomChild.Text4.OptionListId = dataCustomChild.Text4.OptionListId;
            pCustomChild.Text4.ResourceId = dataCustomChild.Text4.ResourceId;
            pCustomChild.Text4.FieldLabel = dataCustomChild.Text4.FieldLabel;
            pCustomChild.Text4.FieldName = dataCustomChild.Text4.FieldName;
            pCustomChild.Text4.Tag = dataCustomChild.Text4.Tag;
            // From Number1 onward, Modifiable is copied after the other properties instead of
            // first. Order does not matter here, since each line is a plain assignment from the
            // server copy.
            pCustomChild.Number1.Value = dataCustomChild.Number1.Value;
            pCustomChild.Number1.MaximumValue = dataCustomChild.Number1.MaximumValue;
            pCustomChild.Number1.MinimumValue = dataCustomChild.Number1.MinimumValue;
            pCustomChild.Number1.Key = dataCustomChild.Number1.Key;
            pCustomChild.Number1.OptionListDefined = dataCustomChild.Number1.OptionListDefined;
            pCustomChild.Number1.OptionListExclusive = dataCustomChild.Number1.OptionListExclusive;
            pCustomChild.Number1.Mandatory = dataCustomChild.Number1.Mandatory;
            pCustomChild.Number1.OptionListId = dataCustomChild.Number1.OptionListId;
            pCustomChild.Number1.ResourceId = dataCustomChild.Number1.ResourceId;
            pCustomChild.Number1.Modifiable = dataCustomChild.Number1.Modifiable;
            pCustomChild.Number1.FieldLabel = dataCustomChild.Number1.FieldLabel;
            pCustomChild.Number1.FieldName = dataCustomChild.Number1.FieldName;
            pCustomChild.Number1.Tag = dataCustomChild.Number1.Tag;
            pCustomChild.Number2.Value = dataCustomChild.Number2.Value;
            pCustomChild.Number2.MaximumValue = dataCustomChild.Number2.MaximumValue;
            pCustomChild.Number2.MinimumValue = dataCustomChild.Number2.MinimumValue;
            pCustomChild.Number2.Key = dataCustomChild.Number2.Key;
            pCustomChild.Number2.OptionListDefined = dataCustomChild.Number2.OptionListDefined;
            pCustomChild.Number2.OptionListExclusive = dataCustomChild.Number2.OptionListExclusive;
            pCustomChild.Number2.Mandatory = dataCustomChild.Number2.Mandatory;
            pCustomChild.Number2.OptionListId = dataCustomChild.Number2.OptionListId;
            pCustomChild.Number2.ResourceId = dataCustomChild.Number2.ResourceId;
            pCustomChild.Number2.Modifiable = dataCustomChild.Number2.Modifiable;
            pCustomChild.Number2.FieldLabel = dataCustomChild.Number2.FieldLabel;
            pCustomChild.Number2.FieldName = dataCustomChild.Number2.FieldName;
            pCustomChild.Number2.Tag = dataCustomChild.Number2.Tag;
            pCustomChild.Number3.Value = dataCustomChild.Number3.Value;
            pCustomChild.Number3.MaximumValue = dataCustomChild.Number3.MaximumValue;
            pCustomChild.Number3.MinimumValue = dataCustomChild.Number3.MinimumValue;
            pCustomChild.Number3.Key = dataCustomChild.Number3.Key;
            pCustomChild.Number3.OptionListDefined = dataCustomChild.Number3.OptionListDefined;
            pCustomChild.Number3.OptionListExclusive = dataCustomChild.Number3.OptionListExclusive;
            pCustomChild.Number3.Mandatory = dataCustomChild.Number3.Mandatory;
            pCustomChild.Number3.OptionListId = dataCustomChild.Number3.OptionListId;
            pCustomChild.Number3.ResourceId = dataCustomChild.Number3.ResourceId;
            pCustomChild.Number3.Modifiable = dataCustomChild.Number3.Modifiable;
            pCustomChild.Number3.FieldLabel = dataCustomChild.Number3.FieldLabel;
            pCustomChild.Number3.FieldName = dataCustomChild.Number3.FieldName;
            pCustomChild.Number3.Tag = dataCustomChild.Number3.Tag;
            pCustomChild.Number4.Value = dataCustomChild.Number4.Value;
            pCustomChild.Number4.MaximumValue = dataCustomChild.Number4.MaximumValue;
            pCustomChild.Number4.MinimumValue = dataCustomChild.Number4.MinimumValue;
            pCustomChild.Number4.Key = dataCustomChild.Number4.Key;
            pCustomChild.Number4.OptionListDefined = dataCustomChild.Number4.OptionListDefined;
            pCustomChild.Number4.OptionListExclusive = dataCustomChild.Number4.OptionListExclusive;
            pCustomChild.Number4.Mandatory = dataCustomChild.Number4.Mandatory;
            pCustomChild.Number4.OptionListId = dataCustomChild.Number4.OptionListId;
            pCustomChild.Number4.ResourceId = dataCustomChild.Number4.ResourceId;
            pCustomChild.Number4.Modifiable = dataCustomChild.Number4.Modifiable;
            pCustomChild.Number4.FieldLabel = dataCustomChild.Number4.FieldLabel;
            pCustomChild.Number4.FieldName = dataCustomChild.Number4.FieldName;
            pCustomChild.Number4.Tag = dataCustomChild.Number4.Tag;
            pCustomChild.Number5.Value = dataCustomChild.Number5.Value;
            pCustomChild.Number5.MaximumValue = dataCustomChild.Number5.MaximumValue;
            pCustomChild.Number5.MinimumValue = dataCustomChild.Number5.MinimumValue;
            pCustomChild.Number5.Key = dataCustomChild.Number5.Key;
            pCustomChild.Number5.OptionListDefined = dataCustomChild.Number5.OptionListDefined;
            pCustomChild.Number5.OptionListExclusive = dataCustomChild.Number5.OptionListExclusive;
            pCustomChild.Number5.Mandatory = dataCustomChild.Number5.Mandatory;
            pCustomChild.Number5.OptionListId = dataCustomChild.Number5.OptionListId;
            pCustomChild.Number5.ResourceId = dataCustomChild.Number5.ResourceId;
            pCustomChild.Number5.Modifiable = dataCustomChild.Number5.Modifiable;
            pCustomChild.Number5.FieldLabel = dataCustomChild.Number5.FieldLabel;
            pCustomChild.Number5.FieldName = dataCustomChild.Number5.FieldName;
            pCustomChild.Number5.Tag = dataCustomChild.Number5.Tag;
            pCustomChild.Number6.Value = dataCustomChild.Number6.Value;
            pCustomChild.Number6.MaximumValue = dataCustomChild.Number6.MaximumValue;
            pCustomChild.Number6.MinimumValue = dataCustomChild.Number6.MinimumValue;
            pCustomChild.Number6.Key = dataCustomChild.Number6.Key;
            pCustomChild.Number6.OptionListDefined = dataCustomChild.Number6.OptionListDefined;
            pCustomChild.Number6.OptionListExclusive = dataCustomChild.Number6.OptionListExclusive;
            pCustomChild.Number6.Mandatory = dataCustomChild.Number6.Mandatory;
            pCustomChild.Number6.OptionListId = dataCustomChild.Number6.OptionListId;
            pCustomChild.Number6.ResourceId = dataCustomChild.Number6.ResourceId;
            pCustomChild.Number6.Modifiable = dataCustomChild.Number6.Modifiable;
            pCustomChild.Number6.FieldLabel = dataCustomChild.Number6.FieldLabel;
            pCustomChild.Number6.FieldName = dataCustomChild.Number6.FieldName;
            pCustomChild.Number6.Tag = dataCustomChild.Number6.Tag;
            pCustomChild.Number7.Value = dataCustomChild.Number7.Value;
            pCustomChild.Number7.MaximumValue = dataCustomChild.Number7.MaximumValue;
            pCustomChild.Number7.MinimumValue = dataCustomChild.Number7.MinimumValue;
            pCustomChild.Number7.Key = dataCustomChild.Number7.Key;
            pCustomChild.Number7.OptionListDefined = dataCustomChild.Number7.OptionListDefined;
            pCustomChild.Number7.OptionListExclusive = dataCustomChild.Number7.OptionListExclusive;
            pCustomChild.Number7.Mandatory = dataCustomChild.Number7.Mandatory;
            pCustomChild.Number7.OptionListId = dataCustomChild.Number7.OptionListId;
            pCustomChild.Number7.ResourceId = dataCustomChild.Number7.ResourceId;
            pCustomChild.Number7.Modifiable = dataCustomChild.Number7.Modifiable;
            pCustomChild.Number7.FieldLabel = dataCustomChild.Number7.FieldLabel;
            pCustomChild.Number7.FieldName = dataCustomChild.Number7.FieldName;
            pCustomChild.Number7.Tag = dataCustomChild.Number7.Tag;
            pCustomChild.Number8.Value = dataCustomChild.Number8.Value;
            pCustomChild.Number8.MaximumValue = dataCustomChild.Number8.MaximumValue;
            pCustomChild.Number8.MinimumValue = dataCustomChild.Number8.MinimumValue;
            pCustomChild.Number8.Key = dataCustomChild.Number8.Key;
            pCustomChild.Number8.OptionListDefined = dataCustomChild.Number8.OptionListDefined;
            pCustomChild.Number8.OptionListExclusive = dataCustomChild.Number8.OptionListExclusive;
            pCustomChild.Number8.Mandatory = dataCustomChild.Number8.Mandatory;
            pCustomChild.Number8.OptionListId = dataCustomChild.Number8.OptionListId;
            pCustomChild.Number8.ResourceId = dataCustomChild.Number8.ResourceId;
            pCustomChild.Number8.Modifiable = dataCustomChild.Number8.Modifiable;
            pCustomChild.Number8.FieldLabel = dataCustomChild.Number8.FieldLabel;
            pCustomChild.Number8.FieldName = dataCustomChild.Number8.FieldName;
            pCustomChild.Number8.Tag = dataCustomChild.Number8.Tag;
            pCustomChild.Date1.NullPossible = dataCustomChild.Date1.NullPossible;
            pCustomChild.Date1.TimeValue = dataCustomChild.Date1.TimeValue;
            pCustomChild.Date1.DateValue = dataCustomChild.Date1.DateValue;
            pCustomChild.Date1.Value = dataCustomChild.Date1.Value;
            pCustomChild.Date1.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCustomChild.Date1.Key = dataCustomChild.Date1.Key;
            pCustomChild.Date1.OptionListDefined = dataCustomChild.Date1.OptionListDefined;
            pCustomChild.Date1.OptionListExclusive = dataCustomChild.Date1.OptionListExclusive;
            pCustomChild.Date1.Mandatory = dataCustomChild.Date1.Mandatory;
            pCustomChild.Date1.OptionListId = dataCustomChild.Date1.OptionListId;
            pCustomChild.Date1.ResourceId = dataCustomChild.Date1.ResourceId;
            pCustomChild.Date1.Modifiable = dataCustomChild.Date1.Modifiable;
            pCustomChild.Date1.FieldLabel = dataCustomChild.Date1.FieldLabel;
            pCustomChild.Date1.FieldName = dataCustomChild.Date1.FieldName;
            pCustomChild.Date1.Tag = dataCustomChild.Date1.Tag;
            pCustomChild.Date2.NullPossible = dataCustomChild.Date2.NullPossible;
            pCustomChild.Date2.TimeValue = dataCustomChild.Date2.TimeValue;
            pCustomChild.Date2.DateValue = dataCustomChild.Date2.DateValue;
            pCustomChild.Date2.Value = dataCustomChild.Date2.Value;
            pCustomChild.Date2.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCustomChild.Date2.Key = dataCustomChild.Date2.Key;
            pCustomChild.Date2.OptionListDefined = dataCustomChild.Date2.OptionListDefined;
            pCustomChild.Date2.OptionListExclusive = dataCustomChild.Date2.OptionListExclusive;
            pCustomChild.Date2.Mandatory = dataCustomChild.Date2.Mandatory;
            pCustomChild.Date2.OptionListId = dataCustomChild.Date2.OptionListId;
            pCustomChild.Date2.ResourceId = dataCustomChild.Date2.ResourceId;
            pCustomChild.Date2.Modifiable = dataCustomChild.Date2.Modifiable;
            pCustomChild.Date2.FieldLabel = dataCustomChild.Date2.FieldLabel;
            pCustomChild.Date2.FieldName = dataCustomChild.Date2.FieldName;
            pCustomChild.Date2.Tag = dataCustomChild.Date2.Tag;
            pCustomChild.Date3.NullPossible = dataCustomChild.Date3.NullPossible;
            pCustomChild.Date3.TimeValue = dataCustomChild.Date3.TimeValue;
            pCustomChild.Date3.DateValue = dataCustomChild.Date3.DateValue;
            pCustomChild.Date3.Value = dataCustomChild.Date3.Value;
            pCustomChild.Date3.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCustomChild.Date3.Key = dataCustomChild.Date3.Key;
            pCustomChild.Date3.OptionListDefined = dataCustomChild.Date3.OptionListDefined;
            pCustomChild.Date3.OptionListExclusive = dataCustomChild.Date3.OptionListExclusive;
            pCustomChild.Date3.Mandatory = dataCustomChild.Date3.Mandatory;
            pCustomChild.Date3.OptionListId = dataCustomChild.Date3.OptionListId;
            pCustomChild.Date3.ResourceId = dataCustomChild.Date3.ResourceId;
            pCustomChild.Date3.Modifiable = dataCustomChild.Date3.Modifiable;
            pCustomChild.Date3.FieldLabel = dataCustomChild.Date3.FieldLabel;
            pCustomChild.Date3.FieldName = dataCustomChild.Date3.FieldName;
            pCustomChild.Date3.Tag = dataCustomChild.Date3.Tag;
            pCustomChild.Date4.NullPossible = dataCustomChild.Date4.NullPossible;
            pCustomChild.Date4.TimeValue = dataCustomChild.Date4.TimeValue;
            pCustomChild.Date4.DateValue = dataCustomChild.Date4.DateValue;
            pCustomChild.Date4.Value = dataCustomChild.Date4.Value;
            pCustomChild.Date4.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCustomChild.Date4.Key = dataCustomChild.Date4.Key;
            pCustomChild.Date4.OptionListDefined = dataCustomChild.Date4.OptionListDefined;
            pCustomChild.Date4.OptionListExclusive = dataCustomChild.Date4.OptionListExclusive;
            pCustomChild.Date4.Mandatory = dataCustomChild.Date4.Mandatory;
            pCustomChild.Date4.OptionListId = dataCustomChild.Date4.OptionListId;
            pCustomChild.Date4.ResourceId = dataCustomChild.Date4.ResourceId;
            pCustomChild.Date4.Modifiable = dataCustomChild.Date4.Modifiable;
            pCustomChild.Date4.FieldLabel = dataCustomChild.Date4.FieldLabel;
            pCustomChild.Date4.FieldName = dataCustomChild.Date4.FieldName;
            pCustomChild.Date4.Tag = dataCustomChild.Date4.Tag;
            // Currency fields also return DecimalPlaces alongside their value limits.
            pCustomChild.Currency1.DecimalPlaces = dataCustomChild.Currency1.DecimalPlaces;
            pCustomChild.Currency1.MaximumValue = dataCustomChild.Currency1.MaximumValue;
            pCustomChild.Currency1.MinimumValue = dataCustomChild.Currency1.MinimumValue;
            pCustomChild.Currency1.Value = dataCustomChild.Currency1.Value;
            pCustomChild.Currency1.Key = dataCustomChild.Currency1.Key;
            pCustomChild.Currency1.OptionListDefined = dataCustomChild.Currency1.OptionListDefined;
            pCustomChild.Currency1.OptionListExclusive = dataCustomChild.Currency1.OptionListExclusive;
            pCustomChild.Currency1.Mandatory = dataCustomChild.Currency1.Mandatory;
            pCustomChild.Currency1.OptionListId = dataCustomChild.Currency1.OptionListId;
            pCustomChild.Currency1.ResourceId = dataCustomChild.Currency1.ResourceId;
            pCustomChild.Currency1.Modifiable = dataCustomChild.Currency1.Modifiable;
            pCustomChild.Currency1.FieldLabel = dataCustomChild.Currency1.FieldLabel;
            pCustomChild.Currency1.FieldName = dataCustomChild.Currency1.FieldName;
            pCustomChild.Currency1.Tag = dataCustomChild.Currency1.Tag;
            pCustomChild.Currency2.DecimalPlaces = dataCustomChild.Currency2.DecimalPlaces;
            pCustomChild.Currency2.MaximumValue = dataCustomChild.Currency2.MaximumValue;
            pCustomChild.Currency2.MinimumValue = dataCustomChild.Currency2.MinimumValue;
            pCustomChild.Currency2.Value = dataCustomChild.Currency2.Value;
            pCustomChild.Currency2.Key = dataCustomChild.Currency2.Key;
            pCustomChild.Currency2.OptionListDefined = dataCustomChild.Currency2.OptionListDefined;
            pCustomChild.Currency2.OptionListExclusive = dataCustomChild.Currency2.OptionListExclusive;
            pCustomChild.Currency2.Mandatory = dataCustomChild.Currency2.Mandatory;
            pCustomChild.Currency2.OptionListId = dataCustomChild.Currency2.OptionListId;
            pCustomChild.Currency2.ResourceId = dataCustomChild.Currency2.ResourceId;
            pCustomChild.Currency2.Modifiable = dataCustomChild.Currency2.Modifiable;
            pCustomChild.Currency2.FieldLabel = dataCustomChild.Currency2.FieldLabel;
            pCustomChild.Currency2.FieldName = dataCustomChild.Currency2.FieldName;
            pCustomChild.Currency2.Tag = dataCustomChild.Currency2.Tag;
            pCustomChild.Currency3.DecimalPlaces = dataCustomChild.Currency3.DecimalPlaces;
            pCustomChild.Currency3.MaximumValue = dataCustomChild.Currency3.MaximumValue;
            pCustomChild.Currency3.MinimumValue = dataCustomChild.Currency3.MinimumValue;
            pCustomChild.Currency3.Value = dataCustomChild.Currency3.Value;
            pCustomChild.Currency3.Key = dataCustomChild.Currency3.Key;
            pCustomChild.Currency3.OptionListDefined = dataCustomChild.Currency3.OptionListDefined;
            pCustomChild.Currency3.OptionListExclusive = dataCustomChild.Currency3.OptionListExclusive;
            pCustomChild.Currency3.Mandatory = dataCustomChild.Currency3.Mandatory;
            pCustomChild.Currency3.OptionListId = dataCustomChild.Currency3.OptionListId;
            pCustomChild.Currency3.ResourceId = dataCustomChild.Currency3.ResourceId;
            pCustomChild.Currency3.Modifiable = dataCustomChild.Currency3.Modifiable;
            pCustomChild.Currency3.FieldLabel = dataCustomChild.Currency3.FieldLabel;
            pCustomChild.Currency3.FieldName = dataCustomChild.Currency3.FieldName;
            pCustomChild.Currency3.Tag = dataCustomChild.Currency3.Tag;
            pCustomChild.Currency4.DecimalPlaces = dataCustomChild.Currency4.DecimalPlaces;
            pCustomChild.Currency4.MaximumValue = dataCustomChild.Currency4.MaximumValue;
            pCustomChild.Currency4.MinimumValue = dataCustomChild.Currency4.MinimumValue;
            pCustomChild.Currency4.Value = dataCustomChild.Currency4.Value;
            pCustomChild.Currency4.Key = dataCustomChild.Currency4.Key;
            pCustomChild.Currency4.OptionListDefined = dataCustomChild.Currency4.OptionListDefined;
            pCustomChild.Currency4.OptionListExclusive = dataCustomChild.Currency4.OptionListExclusive;
            pCustomChild.Currency4.Mandatory = dataCustomChild.Currency4.Mandatory;
            pCustomChild.Currency4.OptionListId = dataCustomChild.Currency4.OptionListId;
            pCustomChild.Currency4.ResourceId = dataCustomChild.Currency4.ResourceId;
            pCustomChild.Currency4.Modifiable = dataCustomChild.Currency4.Modifiable;
            pCustomChild.Currency4.FieldLabel = dataCustomChild.Currency4.FieldLabel;
            pCustomChild.Currency4.FieldName = dataCustomChild.Currency4.FieldName;
            pCustomChild.Currency4.Tag = dataCustomChild.Currency4.Tag;
            pCustomChild.ModifiedBy.Modifiable = dataCustomChild.ModifiedBy.Modifiable;
            pCustomChild.ModifiedBy.MustBeUserOrGroupKey = dataCustomChild.ModifiedBy.MustBeUserOrGroupKey;
            pCustomChild.ModifiedBy.MustBeUserKey = dataCustomChild.ModifiedBy.MustBeUserKey;
            pCustomChild.ModifiedBy.MaximumCharacters = dataCustomChild.ModifiedBy.MaximumCharacters;
            pCustomChild.ModifiedBy.MinimumCharacters = dataCustomChild.ModifiedBy.MinimumCharacters;
            pCustomChild.ModifiedBy.Value = dataCustomChild.ModifiedBy.Value;
            pCustomChild.ModifiedBy.Key = dataCustomChild.ModifiedBy.Key;
            pCustomChild.ModifiedBy.OptionListDefined = dataCustomChild.ModifiedBy.OptionListDefined;
            pCustomChild.ModifiedBy.OptionListExclusive = dataCustomChild.ModifiedBy.OptionListExclusive;
            pCustomChild.ModifiedBy.Mandatory = dataCustomChild.ModifiedBy.Mandatory;
            pCustomChild.ModifiedBy.OptionListId = dataCustomChild.ModifiedBy.OptionListId;
            pCustomChild.ModifiedBy.ResourceId = dataCustomChild.ModifiedBy.ResourceId;
            pCustomChild.ModifiedBy.FieldLabel = dataCustomChild.ModifiedBy.FieldLabel;
            pCustomChild.ModifiedBy.FieldName = dataCustomChild.ModifiedBy.FieldName;
            pCustomChild.ModifiedBy.Tag = dataCustomChild.ModifiedBy.Tag;
            pCustomChild.LastModifyDate.NullPossible = dataCustomChild.LastModifyDate.NullPossible;
            pCustomChild.LastModifyDate.TimeValue = dataCustomChild.LastModifyDate.TimeValue;
            pCustomChild.LastModifyDate.DateValue = dataCustomChild.LastModifyDate.DateValue;
            pCustomChild.LastModifyDate.Value = dataCustomChild.LastModifyDate.Value;
            pCustomChild.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCustomChild.LastModifyDate.Key = dataCustomChild.LastModifyDate.Key;
            pCustomChild.LastModifyDate.OptionListDefined = dataCustomChild.LastModifyDate.OptionListDefined;
            pCustomChild.LastModifyDate.OptionListExclusive = dataCustomChild.LastModifyDate.OptionListExclusive;
            pCustomChild.LastModifyDate.Mandatory = dataCustomChild.LastModifyDate.Mandatory;
            pCustomChild.LastModifyDate.OptionListId = dataCustomChild.LastModifyDate.OptionListId;
            pCustomChild.LastModifyDate.ResourceId = dataCustomChild.LastModifyDate.ResourceId;
            pCustomChild.LastModifyDate.Modifiable = dataCustomChild.LastModifyDate.Modifiable;
            pCustomChild.LastModifyDate.FieldLabel = dataCustomChild.LastModifyDate.FieldLabel;
            pCustomChild.LastModifyDate.FieldName = dataCustomChild.LastModifyDate.FieldName;
            pCustomChild.LastModifyDate.Tag = dataCustomChild.LastModifyDate.Tag;
            // The record key is copied back last. For a new record, this is how the caller
            // receives the key that was assigned during Update.
            pCustomChild.Key = dataCustomChild.Key;

        }
        catch (MxException e)
        {
            // Only MxException is turned into a false result. Because of that, any field copy-back
            // that ran before the throw cannot happen: Update is the only call in the try block
            // that can raise this exception ahead of the copy-back.
            res = false;
            errMsg = new ErrorMessage();
            // ErrorDetail and ErrorMessage are passed to the caller as they are, with no further
            // processing.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return res;
    }
}
