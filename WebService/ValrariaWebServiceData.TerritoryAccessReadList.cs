/*
 * Reads a filtered list of territories on behalf of a login and returns it to a SOAP caller as an
 * array of service-side Territory objects. The method asks the address book master for a territory
 * access object bound to the login string and reads the list. It then copies each item field by
 * field into a new Territory. The bool result and the errMsg out parameter report the outcome:
 * true with a null errMsg on success, or false with errMsg filled from an MxException.
 */
using System.Web;
using System.Web.UI;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Security.Permissions;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Exposed as a SOAP operation; ReturnValue is ref, so the caller's array is replaced only once
    /// the read succeeds, and errMsg must be assigned on every path because it is an out parameter.
    /// </summary>
    [WebMethod]
    public bool TerritoryAccessReadList(string sLoginString, string sSearchString, int iMaxRecords, ref Territory[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts optimistic; only the MxException handler turns this to false, so any other
        // exception type escapes to the web service runtime instead of being reported through
        // errMsg.
        bool Result = true;
        // Cleared first so a successful call hands back null, and the caller can treat a non-null
        // errMsg as the failure signal alongside the false result.
        errMsg = null;
        try
        {
            // Everything below runs inside the try, so an MxException raised while getting the
            // master, creating the access object or reading the list is reported the same way as
            // one raised during the copy.
            AddressBookMaster objABM = this.GetAddressBookMaster();

            // The access object is tied to sLoginString, so the read that follows is made in that
            // login's context.
            TerritoryAccess territoryAccess = objABM.CreateTerritoryAccess(sLoginString);
            // Set before ReadList so the read is made with label population turned off; FieldLabel
            // is still copied below, so clients receive whatever each field holds in that mode.
            territoryAccess.PopulateFieldLabels = false;
            // sSearchString and iMaxRecords are passed through unchanged, so any filtering and row
            // limit are applied here and not in this method.
            TerritoryList Territories = territoryAccess.ReadList(sSearchString, iMaxRecords);

            // The array is sized to exactly the number of items read, for example three
            // territories give indexes 0 to 2; an empty list gives a zero-length array, the loop
            // is skipped and the call returns true.
            ReturnValue = new Territory[Territories.Count];
            for (int i = 0; i < Territories.Count; i++)
            {
                // Each slot gets a fresh Territory, and the assignments below write into
                // sub-objects reached through it, such as Name. The copy therefore depends on that
                // constructor creating those sub-objects, because a null one would raise a
                // NullReferenceException that the MxException handler does not catch.
                ReturnValue[i] = new Territory();
                // The text fields Name, AccountManager, AlternateSortValue, Creator and ModifiedBy
                // each copy the same fifteen properties: the user or group key rules, the
                // character limits, the value and key, the option list settings, and the flags,
                // labels and tag. A property added to the field type has to be added to every one
                // of these blocks by hand.
                ReturnValue[i].Name.MustBeUserOrGroupKey = Territories[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = Territories[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = Territories[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = Territories[i].Name.MinimumCharacters;
                // Both the display Value and the Key are carried over, so a client gets both forms
                // of the field.
                ReturnValue[i].Name.Value = Territories[i].Name.Value;
                ReturnValue[i].Name.Key = Territories[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = Territories[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = Territories[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = Territories[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = Territories[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = Territories[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = Territories[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = Territories[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = Territories[i].Name.FieldName;
                ReturnValue[i].Name.Tag = Territories[i].Name.Tag;
                // Same fifteen-property copy as Name, applied to the AccountManager field.
                ReturnValue[i].AccountManager.MustBeUserOrGroupKey = Territories[i].AccountManager.MustBeUserOrGroupKey;
                ReturnValue[i].AccountManager.MustBeUserKey = Territories[i].AccountManager.MustBeUserKey;
                ReturnValue[i].AccountManager.MaximumCharacters = Territories[i].AccountManager.MaximumCharacters;
                ReturnValue[i].AccountManager.MinimumCharacters = Territories[i].AccountManager.MinimumCharacters;
                ReturnValue[i].AccountManager.Value = Territories[i].AccountManager.Value;
                ReturnValue[i].AccountManager.Key = Territories[i].AccountManager.Key;
                ReturnValue[i].AccountManager.OptionListDefined = Territories[i].AccountManager.OptionListDefined;
                ReturnValue[i].AccountManager.OptionListExclusive = Territories[i].AccountManager.OptionListExclusive;
                ReturnValue[i].AccountManager.Mandatory = Territories[i].AccountManager.Mandatory;
                ReturnValue[i].AccountManager.OptionListId = Territories[i].AccountManager.OptionListId;
                ReturnValue[i].AccountManager.ResourceId = Territories[i].AccountManager.ResourceId;
                ReturnValue[i].AccountManager.Modifiable = Territories[i].AccountManager.Modifiable;
                ReturnValue[i].AccountManager.FieldLabel = Territories[i].AccountManager.FieldLabel;
                ReturnValue[i].AccountManager.FieldName = Territories[i].AccountManager.FieldName;
                ReturnValue[i].AccountManager.Tag = Territories[i].AccountManager.Tag;
                // Same fifteen-property copy, applied to AlternateSortValue.
                ReturnValue[i].AlternateSortValue.MustBeUserOrGroupKey = Territories[i].AlternateSortValue.MustBeUserOrGroupKey;
                ReturnValue[i].AlternateSortValue.MustBeUserKey = Territories[i].AlternateSortValue.MustBeUserKey;
                ReturnValue[i].AlternateSortValue.MaximumCharacters = Territories[i].AlternateSortValue.MaximumCharacters;
                ReturnValue[i].AlternateSortValue.MinimumCharacters = Territories[i].AlternateSortValue.MinimumCharacters;
                ReturnValue[i].AlternateSortValue.Value = Territories[i].AlternateSortValue.Value;
                ReturnValue[i].AlternateSortValue.Key = Territories[i].AlternateSortValue.Key;
                ReturnValue[i].AlternateSortValue.OptionListDefined = Territories[i].AlternateSortValue.OptionListDefined;
                ReturnValue[i].AlternateSortValue.OptionListExclusive = Territories[i].AlternateSortValue.OptionListExclusive;
                ReturnValue[i].AlternateSortValue.Mandatory = Territories[i].AlternateSortValue.Mandatory;
                ReturnValue[i].AlternateSortValue.OptionListId = Territories[i].AlternateSortValue.OptionListId;
                ReturnValue[i].AlternateSortValue.ResourceId = Territories[i].AlternateSortValue.ResourceId;
                ReturnValue[i].AlternateSortValue.Modifiable = Territories[i].AlternateSortValue.Modifiable;
                ReturnValue[i].AlternateSortValue.FieldLabel = Territories[i].AlternateSortValue.FieldLabel;
                ReturnValue[i].AlternateSortValue.FieldName = Territories[i].AlternateSortValue.FieldName;
                ReturnValue[i].AlternateSortValue.Tag = Territories[i].AlternateSortValue.Tag;
                // Same fifteen-property copy, applied to Creator.
                ReturnValue[i].Creator.MustBeUserOrGroupKey = Territories[i].Creator.MustBeUserOrGroupKey;
                ReturnValue[i].Creator.MustBeUserKey = Territories[i].Creator.MustBeUserKey;
                ReturnValue[i].Creator.MaximumCharacters = Territories[i].Creator.MaximumCharacters;
                ReturnValue[i].Creator.MinimumCharacters = Territories[i].Creator.MinimumCharacters;
                ReturnValue[i].Creator.Value = Territories[i].Creator.Value;
                ReturnValue[i].Creator.Key = Territories[i].Creator.Key;
                ReturnValue[i].Creator.OptionListDefined = Territories[i].Creator.OptionListDefined;
                ReturnValue[i].Creator.OptionListExclusive = Territories[i].Creator.OptionListExclusive;
                ReturnValue[i].Creator.Mandatory = Territories[i].Creator.Mandatory;
                ReturnValue[i].Creator.OptionListId = Territories[i].Creator.OptionListId;
                ReturnValue[i].Creator.ResourceId = Territories[i].Creator.ResourceId;
                ReturnValue[i].Creator.Modifiable = Territories[i].Creator.Modifiable;
                ReturnValue[i].Creator.FieldLabel = Territories[i].Creator.FieldLabel;
                ReturnValue[i].Creator.FieldName = Territories[i].Creator.FieldName;
                ReturnValue[i].Creator.Tag = Territories[i].Creator.Tag;
                // The date fields CreationDate, LastModifyDate and LastApplyDate swap the user key
                // and character limit properties for NullPossible, TimeValue, DateValue and a date
                // pattern. They copy the same common properties after that.
                ReturnValue[i].CreationDate.NullPossible = Territories[i].CreationDate.NullPossible;
                ReturnValue[i].CreationDate.TimeValue = Territories[i].CreationDate.TimeValue;
                ReturnValue[i].CreationDate.DateValue = Territories[i].CreationDate.DateValue;
                ReturnValue[i].CreationDate.Value = Territories[i].CreationDate.Value;
                // The pattern comes from the static MxDateTime.MxDateTimePattern rather than from
                // the source item, so every date field of every returned territory carries the
                // same pattern.
                ReturnValue[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].CreationDate.Key = Territories[i].CreationDate.Key;
                ReturnValue[i].CreationDate.OptionListDefined = Territories[i].CreationDate.OptionListDefined;
                ReturnValue[i].CreationDate.OptionListExclusive = Territories[i].CreationDate.OptionListExclusive;
                ReturnValue[i].CreationDate.Mandatory = Territories[i].CreationDate.Mandatory;
                ReturnValue[i].CreationDate.OptionListId = Territories[i].CreationDate.OptionListId;
                ReturnValue[i].CreationDate.ResourceId = Territories[i].CreationDate.ResourceId;
                ReturnValue[i].CreationDate.Modifiable = Territories[i].CreationDate.Modifiable;
                ReturnValue[i].CreationDate.FieldLabel = Territories[i].CreationDate.FieldLabel;
                ReturnValue[i].CreationDate.FieldName = Territories[i].CreationDate.FieldName;
                ReturnValue[i].CreationDate.Tag = Territories[i].CreationDate.Tag;
                // Same fifteen-property text copy, applied to ModifiedBy.
                ReturnValue[i].ModifiedBy.MustBeUserOrGroupKey = Territories[i].ModifiedBy.MustBeUserOrGroupKey;
                ReturnValue[i].ModifiedBy.MustBeUserKey = Territories[i].ModifiedBy.MustBeUserKey;
                ReturnValue[i].ModifiedBy.MaximumCharacters = Territories[i].ModifiedBy.MaximumCharacters;
                ReturnValue[i].ModifiedBy.MinimumCharacters = Territories[i].ModifiedBy.MinimumCharacters;
                ReturnValue[i].ModifiedBy.Value = Territories[i].ModifiedBy.Value;
                ReturnValue[i].ModifiedBy.Key = Territories[i].ModifiedBy.Key;
                ReturnValue[i].ModifiedBy.OptionListDefined = Territories[i].ModifiedBy.OptionListDefined;
                ReturnValue[i].ModifiedBy.OptionListExclusive = Territories[i].ModifiedBy.OptionListExclusive;
                ReturnValue[i].ModifiedBy.Mandatory = Territories[i].ModifiedBy.Mandatory;
                ReturnValue[i].ModifiedBy.OptionListId = Territories[i].ModifiedBy.OptionListId;
                ReturnValue[i].ModifiedBy.ResourceId = Territories[i].ModifiedBy.ResourceId;
                ReturnValue[i].ModifiedBy.Modifiable = Territories[i].ModifiedBy.Modifiable;
                ReturnValue[i].ModifiedBy.FieldLabel = Territories[i].ModifiedBy.FieldLabel;
                ReturnValue[i].ModifiedBy.FieldName = Territories[i].ModifiedBy.FieldName;
                ReturnValue[i].ModifiedBy.Tag = Territories[i].ModifiedBy.Tag;
                // Same date copy as CreationDate, including the shared static pattern.
                ReturnValue[i].LastModifyDate.NullPossible = Territories[i].LastModifyDate.NullPossible;
                ReturnValue[i].LastModifyDate.TimeValue = Territories[i].LastModifyDate.TimeValue;
                ReturnValue[i].LastModifyDate.DateValue = Territories[i].LastModifyDate.DateValue;
                ReturnValue[i].LastModifyDate.Value = Territories[i].LastModifyDate.Value;
                ReturnValue[i].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].LastModifyDate.Key = Territories[i].LastModifyDate.Key;
                ReturnValue[i].LastModifyDate.OptionListDefined = Territories[i].LastModifyDate.OptionListDefined;
                ReturnValue[i].LastModifyDate.OptionListExclusive = Territories[i].LastModifyDate.OptionListExclusive;
                ReturnValue[i].LastModifyDate.Mandatory = Territories[i].LastModifyDate.Mandatory;
                ReturnValue[i].LastModifyDate.OptionListId = Territories[i].LastModifyDate.OptionListId;
                ReturnValue[i].LastModifyDate.ResourceId = Territories[i].LastModifyDate.ResourceId;
                ReturnValue[i].LastModifyDate.Modifiable = Territories[i].LastModifyDate.Modifiable;
                ReturnValue[i].LastModifyDate.FieldLabel = Territories[i].LastModifyDate.FieldLabel;
                ReturnValue[i].LastModifyDate.FieldName = Territories[i].LastModifyDate.FieldName;
                ReturnValue[i].LastModifyDate.Tag = Territories[i].LastModifyDate.Tag;
                // Same date copy, applied to LastApplyDate.
                ReturnValue[i].LastApplyDate.NullPossible = Territories[i].LastApplyDate.NullPossible;
                ReturnValue[i].LastApplyDate.TimeValue = Territories[i].LastApplyDate.TimeValue;
                ReturnValue[i].LastApplyDate.DateValue = Territories[i].LastApplyDate.DateValue;
                ReturnValue[i].LastApplyDate.Value = Territories[i].LastApplyDate.Value;
                ReturnValue[i].LastApplyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].LastApplyDate.Key = Territories[i].LastApplyDate.Key;
                ReturnValue[i].LastApplyDate.OptionListDefined = Territories[i].LastApplyDate.OptionListDefined;
                ReturnValue[i].LastApplyDate.OptionListExclusive = Territories[i].LastApplyDate.OptionListExclusive;
                ReturnValue[i].LastApplyDate.Mandatory = Territories[i].LastApplyDate.Mandatory;
                ReturnValue[i].LastApplyDate.OptionListId = Territories[i].LastApplyDate.OptionListId;
                ReturnValue[i].LastApplyDate.ResourceId = Territories[i].LastApplyDate.ResourceId;
                ReturnValue[i].LastApplyDate.Modifiable = Territories[i].LastApplyDate.Modifiable;
                ReturnValue[i].LastApplyDate.FieldLabel = Territories[i].LastApplyDate.FieldLabel;
                ReturnValue[i].LastApplyDate.FieldName = Territories[i].LastApplyDate.FieldName;
                ReturnValue[i].LastApplyDate.Tag = Territories[i].LastApplyDate.Tag;
                // CatchAll copies only eleven properties: Value, Key and the common option list,
                // flag, label and tag properties, with none of the user key or character limit
                // properties the text fields carry.
                ReturnValue[i].CatchAll.Value = Territories[i].CatchAll.Value;
                ReturnValue[i].CatchAll.Key = Territories[i].CatchAll.Key;
                ReturnValue[i].CatchAll.OptionListDefined = Territories[i].CatchAll.OptionListDefined;
                ReturnValue[i].CatchAll.OptionListExclusive = Territories[i].CatchAll.OptionListExclusive;
                ReturnValue[i].CatchAll.Mandatory = Territories[i].CatchAll.Mandatory;
                ReturnValue[i].CatchAll.OptionListId = Territories[i].CatchAll.OptionListId;
                ReturnValue[i].CatchAll.ResourceId = Territories[i].CatchAll.ResourceId;
                ReturnValue[i].CatchAll.Modifiable = Territories[i].CatchAll.Modifiable;
                ReturnValue[i].CatchAll.FieldLabel = Territories[i].CatchAll.FieldLabel;
                ReturnValue[i].CatchAll.FieldName = Territories[i].CatchAll.FieldName;
                ReturnValue[i].CatchAll.Tag = Territories[i].CatchAll.Tag;
                // The territory's own Key is copied last, after all the per-field data.
                ReturnValue[i].Key = Territories[i].Key;
            }
        }
        catch (MxException e)
        {
            // If the exception is thrown partway through the loop, ReturnValue already points at
            // the new array, so the caller sees earlier slots filled and later ones null. If it is
            // thrown before the array is built, the caller's original array stays in place.
            Result = false;
            // A fresh ErrorMessage carries the exception's detail and message text back to the
            // SOAP client, in place of a fault.
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // True means the array was fully built and errMsg is null; false means errMsg holds the
        // MxException text.
        return Result;
    }
}
