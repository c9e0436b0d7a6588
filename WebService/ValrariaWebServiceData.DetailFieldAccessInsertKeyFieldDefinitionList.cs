/*
 * Inserts a key field definition list on the caller's behalf. It opens a DetailFieldAccess for the
 * login string and builds a fresh server-side list. Into that list it copies only those caller
 * fields that the new list marks modifiable. After the insert, it writes the server list's full
 * state for each field back into the ref parameter, so the caller receives stored values,
 * constraints, labels and keys. An MxException anywhere in the try block turns into a false return
 * plus a filled ErrorMessage, while any other exception type passes to the caller uncaught. The
 * order is fixed: create the access object, set its flag, build the list, insert, then copy back.
 */
using System.ComponentModel;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Data;

//This is an automatically generated file.  Do not modify this file.

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    //DetailFieldAccessInsertKeyFieldDefinitionList Manipulates valraria data
    #region DetailFieldAccessInsertKeyFieldDefinitionList

    /// <summary>
    /// Inserts a new KeyFieldDefinition
    /// </summary>
    /// <param name="sLoginString">Login string</param>
    /// <param name="KeyFieldDefList">Data to be inserted</param>
    /// <param name="errMsg">Error message structure</param>
    /// <returns>A bool specifying the success</returns>
    [System.Web.Services.WebMethod]
    public bool DetailFieldAccessInsertKeyFieldDefinitionList(
        string sLoginString, ref KeyFieldDefinitionList KeyFieldDefList,
        out ErrorMessage errMsg)
    {
        // Starts as true and is set to false only in the MxException handler, so any run that
        // finishes the try block reports success.
        bool bRetVal = true;

        // An out parameter must be assigned on every path before returning; null here is what a
        // successful call hands back.
        errMsg = null;
        try
        {
            // The access object is created from the login string on each call. If this step raises
            // MxException, nothing is inserted and the caller's list comes back untouched.
            AddressBookMaster aAddressBookMaster = GetAddressBookMaster();
            DetailFieldAccess aDetailFieldAccess =
                aAddressBookMaster.CreateDetailFieldAccess(sLoginString);

            // This is set before InsertKeyFieldDefinitionList is called, so the setting is already
            // in effect for that insert and for the values read back afterwards.
            aDetailFieldAccess.PopulateFieldLabels = false;

            // Only values explicitly copied below reach this object; every other property keeps
            // whatever the constructor of the new list gives it.
            Valraria.Data.KeyFieldDefinitionList aKeyFieldDefinitionList =
                new Valraria.Data.KeyFieldDefinitionList();

            // ResetKey runs only for a non-null, non-empty key. For example, a caller sending Key
            // as null or of length 0 skips ResetKey, and the key reported back later is whatever
            // the new list holds after the insert.
            if (KeyFieldDefList.Key != null)
                if (KeyFieldDefList.Key.Length > 0)
                    aKeyFieldDefinitionList.ResetKey(KeyFieldDefList.Key);

            // Modifiable is read from the freshly built server list, not from the caller's copy,
            // so the caller cannot unlock a field. When a field is not modifiable, both its Value
            // and Tag from the caller are ignored. When it is modifiable, a null Value leaves the
            // server default in place, but Tag is copied unconditionally, even when it is null.
            if (aKeyFieldDefinitionList.Owner.Modifiable)
            {
                if (KeyFieldDefList.Owner.Value != null)
                    aKeyFieldDefinitionList.Owner.Value =
                        KeyFieldDefList.Owner.Value;
                aKeyFieldDefinitionList.Owner.Tag =
                    KeyFieldDefList.Owner.Tag;
            }
            // Same rule as Owner: the server list's Modifiable flag decides, a null Value is
            // skipped, and Tag always overwrites.
            if (aKeyFieldDefinitionList.Name.Modifiable)
            {
                if (KeyFieldDefList.Name.Value != null)
                    aKeyFieldDefinitionList.Name.Value =
                        KeyFieldDefList.Name.Value;
                aKeyFieldDefinitionList.Name.Tag =
                    KeyFieldDefList.Name.Tag;
            }
            // Same pattern again for Creator; the caller's Modifiable flag plays no part.
            if (aKeyFieldDefinitionList.Creator.Modifiable)
            {
                if (KeyFieldDefList.Creator.Value != null)
                    aKeyFieldDefinitionList.Creator.Value =
                        KeyFieldDefList.Creator.Value;
                aKeyFieldDefinitionList.Creator.Tag =
                    KeyFieldDefList.Creator.Tag;
            }
            // Same pattern for RequestedBy.
            if (aKeyFieldDefinitionList.RequestedBy.Modifiable)
            {
                if (KeyFieldDefList.RequestedBy.Value != null)
                    aKeyFieldDefinitionList.RequestedBy.Value =
                        KeyFieldDefList.RequestedBy.Value;
                aKeyFieldDefinitionList.RequestedBy.Tag =
                    KeyFieldDefList.RequestedBy.Tag;
            }
            // Date fields carry three value properties. TimeValue, DateValue and Value are each
            // copied only when non-null, in that order, and Tag is copied regardless. Because
            // Value is assigned last, whatever its setter does takes place after the other two.
            if (aKeyFieldDefinitionList.CreationDate.Modifiable)
            {
                if (KeyFieldDefList.CreationDate.TimeValue != null)
                    aKeyFieldDefinitionList.CreationDate.TimeValue =
                        KeyFieldDefList.CreationDate.TimeValue;
                if (KeyFieldDefList.CreationDate.DateValue != null)
                    aKeyFieldDefinitionList.CreationDate.DateValue =
                        KeyFieldDefList.CreationDate.DateValue;
                if (KeyFieldDefList.CreationDate.Value != null)
                    aKeyFieldDefinitionList.CreationDate.Value =
                        KeyFieldDefList.CreationDate.Value;
                aKeyFieldDefinitionList.CreationDate.Tag =
                    KeyFieldDefList.CreationDate.Tag;
            }
            // Same three-part copy as CreationDate, with the same null skipping and the same
            // order.
            if (aKeyFieldDefinitionList.LastModifiedDate.Modifiable)
            {
                if (KeyFieldDefList.LastModifiedDate.TimeValue != null)
                    aKeyFieldDefinitionList.LastModifiedDate.TimeValue =
                        KeyFieldDefList.LastModifiedDate.TimeValue;
                if (KeyFieldDefList.LastModifiedDate.DateValue != null)
                    aKeyFieldDefinitionList.LastModifiedDate.DateValue =
                        KeyFieldDefList.LastModifiedDate.DateValue;
                if (KeyFieldDefList.LastModifiedDate.Value != null)
                    aKeyFieldDefinitionList.LastModifiedDate.Value =
                        KeyFieldDefList.LastModifiedDate.Value;
                aKeyFieldDefinitionList.LastModifiedDate.Tag =
                    KeyFieldDefList.LastModifiedDate.Tag;
            }
            // Last input field. It follows the string-field pattern of Owner, with a single Value
            // and a Tag.
            if (aKeyFieldDefinitionList.LastModifiedBy.Modifiable)
            {
                if (KeyFieldDefList.LastModifiedBy.Value != null)
                    aKeyFieldDefinitionList.LastModifiedBy.Value =
                        KeyFieldDefList.LastModifiedBy.Value;
                aKeyFieldDefinitionList.LastModifiedBy.Tag =
                    KeyFieldDefList.LastModifiedBy.Tag;
            }

            // This is the only call that sends data. Everything after it reads from
            // aKeyFieldDefinitionList, so the caller sees that object as the insert left it.
            // Before this point KeyFieldDefList is never written, so an MxException here or
            // earlier returns the caller's list exactly as it was sent.
            aDetailFieldAccess.InsertKeyFieldDefinitionList(aKeyFieldDefinitionList);

            // The copy-back overwrites each listed property of the caller's Owner, Value and Tag
            // included, so input sent for a non-modifiable field is replaced by the server list's
            // value. The constraint properties, such as user or group key requirements, character
            // limits, option list data and Mandatory, travel only outward; the input pass never
            // reads them from the caller.
            KeyFieldDefList.Owner.MustBeUserOrGroupKey =
                aKeyFieldDefinitionList.Owner.MustBeUserOrGroupKey;
            KeyFieldDefList.Owner.MustBeUserKey =
                aKeyFieldDefinitionList.Owner.MustBeUserKey;
            KeyFieldDefList.Owner.MaximumCharacters =
                aKeyFieldDefinitionList.Owner.MaximumCharacters;
            KeyFieldDefList.Owner.MinimumCharacters =
                aKeyFieldDefinitionList.Owner.MinimumCharacters;
            KeyFieldDefList.Owner.Value =
                aKeyFieldDefinitionList.Owner.Value;
            KeyFieldDefList.Owner.Key =
                aKeyFieldDefinitionList.Owner.Key;
            KeyFieldDefList.Owner.OptionListDefined =
                aKeyFieldDefinitionList.Owner.OptionListDefined;
            KeyFieldDefList.Owner.OptionListExclusive =
                aKeyFieldDefinitionList.Owner.OptionListExclusive;
            KeyFieldDefList.Owner.Mandatory =
                aKeyFieldDefinitionList.Owner.Mandatory;
            KeyFieldDefList.Owner.OptionListId =
                aKeyFieldDefinitionList.Owner.OptionListId;
            KeyFieldDefList.Owner.ResourceId =
                aKeyFieldDefinitionList.Owner.ResourceId;
            KeyFieldDefList.Owner.Modifiable =
                aKeyFieldDefinitionList.Owner.Modifiable;
            KeyFieldDefList.Owner.FieldLabel =
                aKeyFieldDefinitionList.Owner.FieldLabel;
            KeyFieldDefList.Owner.FieldName =
                aKeyFieldDefinitionList.Owner.FieldName;
            KeyFieldDefList.Owner.Tag =
                aKeyFieldDefinitionList.Owner.Tag;

            // Same full copy-back for Name, listing the same properties as Owner.
            KeyFieldDefList.Name.MustBeUserOrGroupKey =
                aKeyFieldDefinitionList.Name.MustBeUserOrGroupKey;
            KeyFieldDefList.Name.MustBeUserKey =
                aKeyFieldDefinitionList.Name.MustBeUserKey;
            KeyFieldDefList.Name.MaximumCharacters =
                aKeyFieldDefinitionList.Name.MaximumCharacters;
            KeyFieldDefList.Name.MinimumCharacters =
                aKeyFieldDefinitionList.Name.MinimumCharacters;
            KeyFieldDefList.Name.Value =
                aKeyFieldDefinitionList.Name.Value;
            KeyFieldDefList.Name.Key =
                aKeyFieldDefinitionList.Name.Key;
            KeyFieldDefList.Name.OptionListDefined =
                aKeyFieldDefinitionList.Name.OptionListDefined;
            KeyFieldDefList.Name.OptionListExclusive =
                aKeyFieldDefinitionList.Name.OptionListExclusive;
            KeyFieldDefList.Name.Mandatory =
                aKeyFieldDefinitionList.Name.Mandatory;
            KeyFieldDefList.Name.OptionListId =
                aKeyFieldDefinitionList.Name.OptionListId;
            KeyFieldDefList.Name.ResourceId =
                aKeyFieldDefinitionList.Name.ResourceId;
            KeyFieldDefList.Name.Modifiable =
                aKeyFieldDefinitionList.Name.Modifiable;
            KeyFieldDefList.Name.FieldLabel =
                aKeyFieldDefinitionList.Name.FieldLabel;
            KeyFieldDefList.Name.FieldName =
                aKeyFieldDefinitionList.Name.FieldName;
            KeyFieldDefList.Name.Tag =
                aKeyFieldDefinitionList.Name.Tag;

            // Same full copy-back for Creator.
            KeyFieldDefList.Creator.MustBeUserOrGroupKey =
                aKeyFieldDefinitionList.Creator.MustBeUserOrGroupKey;
            KeyFieldDefList.Creator.MustBeUserKey =
                aKeyFieldDefinitionList.Creator.MustBeUserKey;
            KeyFieldDefList.Creator.MaximumCharacters =
                aKeyFieldDefinitionList.Creator.MaximumCharacters;
            KeyFieldDefList.Creator.MinimumCharacters =
                aKeyFieldDefinitionList.Creator.MinimumCharacters;
            KeyFieldDefList.Creator.Value =
                aKeyFieldDefinitionList.Creator.Value;
            KeyFieldDefList.Creator.Key =
                aKeyFieldDefinitionList.Creator.Key;
            KeyFieldDefList.Creator.OptionListDefined =
                aKeyFieldDefinitionList.Creator.OptionListDefined;
            KeyFieldDefList.Creator.OptionListExclusive =
                aKeyFieldDefinitionList.Creator.OptionListExclusive;
            KeyFieldDefList.Creator.Mandatory =
                aKeyFieldDefinitionList.Creator.Mandatory;
            KeyFieldDefList.Creator.OptionListId =
                aKeyFieldDefinitionList.Creator.OptionListId;
            KeyFieldDefList.Creator.ResourceId =
                aKeyFieldDefinitionList.Creator.ResourceId;
            KeyFieldDefList.Creator.Modifiable =
                aKeyFieldDefinitionList.Creator.Modifiable;
            KeyFieldDefList.Creator.FieldLabel =
                aKeyFieldDefinitionList.Creator.FieldLabel;
            KeyFieldDefList.Creator.FieldName =
                aKeyFieldDefinitionList.Creator.FieldName;
            KeyFieldDefList.Creator.Tag =
                aKeyFieldDefinitionList.Creator.Tag;

            // Same full copy-back for RequestedBy.
            KeyFieldDefList.RequestedBy.MustBeUserOrGroupKey =
                aKeyFieldDefinitionList.RequestedBy.MustBeUserOrGroupKey;
            KeyFieldDefList.RequestedBy.MustBeUserKey =
                aKeyFieldDefinitionList.RequestedBy.MustBeUserKey;
            KeyFieldDefList.RequestedBy.MaximumCharacters =
                aKeyFieldDefinitionList.RequestedBy.MaximumCharacters;
            KeyFieldDefList.RequestedBy.MinimumCharacters =
                aKeyFieldDefinitionList.RequestedBy.MinimumCharacters;
            KeyFieldDefList.RequestedBy.Value =
                aKeyFieldDefinitionList.RequestedBy.Value;
            KeyFieldDefList.RequestedBy.Key =
                aKeyFieldDefinitionList.RequestedBy.Key;
            KeyFieldDefList.RequestedBy.OptionListDefined =
                aKeyFieldDefinitionList.RequestedBy.OptionListDefined;
            KeyFieldDefList.RequestedBy.OptionListExclusive =
                aKeyFieldDefinitionList.RequestedBy.OptionListExclusive;
            KeyFieldDefList.RequestedBy.Mandatory =
                aKeyFieldDefinitionList.RequestedBy.Mandatory;
            KeyFieldDefList.RequestedBy.OptionListId =
                aKeyFieldDefinitionList.RequestedBy.OptionListId;
            KeyFieldDefList.RequestedBy.ResourceId =
                aKeyFieldDefinitionList.RequestedBy.ResourceId;
            KeyFieldDefList.RequestedBy.Modifiable =
                aKeyFieldDefinitionList.RequestedBy.Modifiable;
            KeyFieldDefList.RequestedBy.FieldLabel =
                aKeyFieldDefinitionList.RequestedBy.FieldLabel;
            KeyFieldDefList.RequestedBy.FieldName =
                aKeyFieldDefinitionList.RequestedBy.FieldName;
            KeyFieldDefList.RequestedBy.Tag =
                aKeyFieldDefinitionList.RequestedBy.Tag;

            // Date fields return NullPossible and the three value parts in place of the user or
            // group key and character-limit properties that the string fields return.
            KeyFieldDefList.CreationDate.NullPossible =
                aKeyFieldDefinitionList.CreationDate.NullPossible;
            KeyFieldDefList.CreationDate.TimeValue =
                aKeyFieldDefinitionList.CreationDate.TimeValue;
            KeyFieldDefList.CreationDate.DateValue =
                aKeyFieldDefinitionList.CreationDate.DateValue;
            KeyFieldDefList.CreationDate.Value =
                aKeyFieldDefinitionList.CreationDate.Value;
            // The pattern comes from a static member of MxDateTime, not from the inserted list, so
            // both date fields always get the same pattern whatever the insert did.
            KeyFieldDefList.CreationDate.MxDateTimePattern =
                Valraria.Data.MxDateTime.MxDateTimePattern;
            KeyFieldDefList.CreationDate.Key =
                aKeyFieldDefinitionList.CreationDate.Key;
            KeyFieldDefList.CreationDate.OptionListDefined =
                aKeyFieldDefinitionList.CreationDate.OptionListDefined;
            KeyFieldDefList.CreationDate.OptionListExclusive =
                aKeyFieldDefinitionList.CreationDate.OptionListExclusive;
            KeyFieldDefList.CreationDate.Mandatory =
                aKeyFieldDefinitionList.CreationDate.Mandatory;
            KeyFieldDefList.CreationDate.OptionListId =
                aKeyFieldDefinitionList.CreationDate.OptionListId;
            KeyFieldDefList.CreationDate.ResourceId =
                aKeyFieldDefinitionList.CreationDate.ResourceId;
            KeyFieldDefList.CreationDate.Modifiable =
                aKeyFieldDefinitionList.CreationDate.Modifiable;
            KeyFieldDefList.CreationDate.FieldLabel =
                aKeyFieldDefinitionList.CreationDate.FieldLabel;
            KeyFieldDefList.CreationDate.FieldName =
                aKeyFieldDefinitionList.CreationDate.FieldName;
            KeyFieldDefList.CreationDate.Tag =
                aKeyFieldDefinitionList.CreationDate.Tag;

            // Same date copy-back as CreationDate: NullPossible, TimeValue, DateValue and Value.
            KeyFieldDefList.LastModifiedDate.NullPossible =
                aKeyFieldDefinitionList.LastModifiedDate.NullPossible;
            KeyFieldDefList.LastModifiedDate.TimeValue =
                aKeyFieldDefinitionList.LastModifiedDate.TimeValue;
            KeyFieldDefList.LastModifiedDate.DateValue =
                aKeyFieldDefinitionList.LastModifiedDate.DateValue;
            KeyFieldDefList.LastModifiedDate.Value =
                aKeyFieldDefinitionList.LastModifiedDate.Value;
            // As at CreationDate, this is the shared static pattern, not a per-list value.
            KeyFieldDefList.LastModifiedDate.MxDateTimePattern =
                Valraria.Data.MxDateTime.MxDateTimePattern;
            KeyFieldDefList.LastModifiedDate.Key =
                aKeyFieldDefinitionList.LastModifiedDate.Key;
            KeyFieldDefList.LastModifiedDate.OptionListDefined =
                aKeyFieldDefinitionList.LastModifiedDate.OptionListDefined;
            KeyFieldDefList.LastModifiedDate.OptionListExclusive =
                aKeyFieldDefinitionList.LastModifiedDate.OptionListExclusive;
            KeyFieldDefList.LastModifiedDate.Mandatory =
                aKeyFieldDefinitionList.LastModifiedDate.Mandatory;
            KeyFieldDefList.LastModifiedDate.OptionListId =
                aKeyFieldDefinitionList.LastModifiedDate.OptionListId;
            KeyFieldDefList.LastModifiedDate.ResourceId =
                aKeyFieldDefinitionList.LastModifiedDate.ResourceId;
            KeyFieldDefList.LastModifiedDate.Modifiable =
                aKeyFieldDefinitionList.LastModifiedDate.Modifiable;
            KeyFieldDefList.LastModifiedDate.FieldLabel =
                aKeyFieldDefinitionList.LastModifiedDate.FieldLabel;
            KeyFieldDefList.LastModifiedDate.FieldName =
                aKeyFieldDefinitionList.LastModifiedDate.FieldName;
            KeyFieldDefList.LastModifiedDate.Tag =
                aKeyFieldDefinitionList.LastModifiedDate.Tag;

            // Same string-field copy-back as Owner, now for LastModifiedBy.
            KeyFieldDefList.LastModifiedBy.MustBeUserOrGroupKey =
                aKeyFieldDefinitionList.LastModifiedBy.MustBeUserOrGroupKey;
            KeyFieldDefList.LastModifiedBy.MustBeUserKey =
                aKeyFieldDefinitionList.LastModifiedBy.MustBeUserKey;
            KeyFieldDefList.LastModifiedBy.MaximumCharacters =
                aKeyFieldDefinitionList.LastModifiedBy.MaximumCharacters;
            KeyFieldDefList.LastModifiedBy.MinimumCharacters =
                aKeyFieldDefinitionList.LastModifiedBy.MinimumCharacters;
            KeyFieldDefList.LastModifiedBy.Value =
                aKeyFieldDefinitionList.LastModifiedBy.Value;
            KeyFieldDefList.LastModifiedBy.Key =
                aKeyFieldDefinitionList.LastModifiedBy.Key;
            KeyFieldDefList.LastModifiedBy.OptionListDefined =
                aKeyFieldDefinitionList.LastModifiedBy.OptionListDefined;
            KeyFieldDefList.LastModifiedBy.OptionListExclusive =
                aKeyFieldDefinitionList.LastModifiedBy.OptionListExclusive;
            KeyFieldDefList.LastModifiedBy.Mandatory =
                aKeyFieldDefinitionList.LastModifiedBy.Mandatory;
            KeyFieldDefList.LastModifiedBy.OptionListId =
                aKeyFieldDefinitionList.LastModifiedBy.OptionListId;
            KeyFieldDefList.LastModifiedBy.ResourceId =
                aKeyFieldDefinitionList.LastModifiedBy.ResourceId;
            KeyFieldDefList.LastModifiedBy.Modifiable =
                aKeyFieldDefinitionList.LastModifiedBy.Modifiable;
            KeyFieldDefList.LastModifiedBy.FieldLabel =
                aKeyFieldDefinitionList.LastModifiedBy.FieldLabel;
            KeyFieldDefList.LastModifiedBy.FieldName =
                aKeyFieldDefinitionList.LastModifiedBy.FieldName;
            KeyFieldDefList.LastModifiedBy.Tag =
                aKeyFieldDefinitionList.LastModifiedBy.Tag;

            // DisplayName is never taken from the caller on input; the caller only receives the
            // server list's value here.
            KeyFieldDefList.DisplayName =
                aKeyFieldDefinitionList.DisplayName;
            // Copied last. This is where the caller learns the list's key, whether it came from
            // ResetKey above or was left to the server list.
            KeyFieldDefList.Key =
                aKeyFieldDefinitionList.Key;
        }
        catch (MxException e)
        {
            // Reached for an MxException thrown anywhere in the try block. If it is thrown partway
            // through the copy-back, the assignments already made to KeyFieldDefList remain, so
            // the caller can receive a partly updated list along with false.
            bRetVal = false;
            // A new ErrorMessage replaces the null set at the start, so the caller can tell
            // failure by a non-null errMsg as well as by the false return.
            errMsg = new ErrorMessage();
            // Detail and Message come straight from the exception's ErrorDetail and ErrorMessage;
            // no other exception data reaches the caller.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // Returns true with errMsg null on success, or false with errMsg filled after an
        // MxException. Other exception types never reach this line.
        return bRetVal;
    }

    #endregion
}
