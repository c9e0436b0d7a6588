/*
 * Three web methods each build a default entity from the Valraria.Data layer, imported under the
 * alias Max, by calling its parameterless constructor. Each then copies that entity's values,
 * property by property, into a web-service type of the same name and hands it back through an out
 * parameter. Every method returns true unless a Max.MxException is thrown while building or
 * copying. In that case it returns false and fills an ErrorMessage from the exception's
 * ErrorDetail and ErrorMessage. The methods share no state, so they can be called in any order and
 * any number of times.
 */
using System;
using System.Web;
using System.Web.Services;
using Max = Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Exposed as an ASMX operation, so the out parameters are serialized into the SOAP response
    /// next to the bool result. The client gets a SearchCatalogNativeRecord holding whatever
    /// defaults the data-layer constructor sets. No record is stored or looked up here.
    /// </summary>
    [WebMethod()]
    public bool CreateNewSearchCatalogNativeRecord (
    out SearchCatalogNativeRecord NewSearchCatalogNativeRecord,
        out ErrorMessage errMsg
    ) {
        // Starts as true and is cleared only inside the catch block, so any path that reaches the
        // return without an MxException reports success.
        bool isSuccess=true;

        // C# requires every out parameter to be assigned before the method returns. Setting both
        // to null first means a failure in the data-layer constructor leaves the client with a
        // null record.
        NewSearchCatalogNativeRecord=null;
        // Stays null on success, so callers can rely on a non-null errMsg meaning failure.
        errMsg=null;
        try {
            // The data-layer constructor is the only source of default values here. If it throws
            // an MxException, NewSearchCatalogNativeRecord is still null and the catch block below
            // reports the error.
            Max.SearchCatalogNativeRecord TmpSearchCatalogNativeRecord=new Max.SearchCatalogNativeRecord();
            // Created only after the data-layer object exists. If a later copy throws, this
            // partially filled object stays assigned to the out parameter, so callers should check
            // the return value before using it.
            NewSearchCatalogNativeRecord=new SearchCatalogNativeRecord();
            // The record is flat, so each of these eight properties is copied straight across with
            // no nested field objects. For example, a default CatalogId set by the data-layer
            // constructor reaches the client unchanged.
            NewSearchCatalogNativeRecord.CatalogId = TmpSearchCatalogNativeRecord.CatalogId;
            NewSearchCatalogNativeRecord.TypeId = TmpSearchCatalogNativeRecord.TypeId;
            NewSearchCatalogNativeRecord.CodeId = TmpSearchCatalogNativeRecord.CodeId;
            NewSearchCatalogNativeRecord.StyleId = TmpSearchCatalogNativeRecord.StyleId;
            NewSearchCatalogNativeRecord.Type = TmpSearchCatalogNativeRecord.Type;
            NewSearchCatalogNativeRecord.NotFlag = TmpSearchCatalogNativeRecord.NotFlag;
            NewSearchCatalogNativeRecord.StartValue = TmpSearchCatalogNativeRecord.StartValue;
            NewSearchCatalogNativeRecord.EndValue = TmpSearchCatalogNativeRecord.EndValue;
        }
        catch (Max.MxException ex) {
            // Only Max.MxException is handled here. Any other exception leaves the method and is
            // surfaced by the web service framework instead of as a false return.
            isSuccess=false;
            // The fault is turned into a serializable ErrorMessage because the exception itself is
            // not returned to the client; only its ErrorDetail and ErrorMessage texts are carried
            // over.
            errMsg=new ErrorMessage();
            errMsg.Detail=ex.ErrorDetail;
            errMsg.Message=ex.ErrorMessage;
        }

        // True with a filled record and a null errMsg, or false with errMsg set and the record
        // null or only partly copied.
        return isSuccess;
    }
    /// <summary>
    /// Same pattern as the record method, but Territory's properties are nested field objects. Each
    /// field's value is copied together with its metadata: validation limits, option-list settings,
    /// label, name, resource id and tag.
    /// </summary>
    [WebMethod()]
    public bool CreateNewTerritory (
    out Territory    NewTerritory,
        out ErrorMessage errMsg
    ) {
        // Same success flag as above; only the MxException handler sets it to false.
        bool isSuccess=true;

        // Cleared first for the same out-parameter rule. It stays null if the data-layer Territory
        // constructor throws.
        NewTerritory=null;
        errMsg=null;
        try {
            // Supplies the default values and field metadata that the copies below read from.
            Max.Territory TmpTerritory=new Max.Territory();
            // Each NewTerritory.X.Y assignment below writes into a nested object, so this
            // constructor must already have created Name, AccountManager and the other field
            // objects. A NullReferenceException from a missing one is not caught by the
            // MxException handler.
            NewTerritory=new Territory();
            // Text fields carry fifteen properties: key-type constraints, character limits, value,
            // key, option-list flags, mandatory and modifiable flags, identifiers, label, name and
            // tag. For example, a MaximumCharacters of 50 on the data-layer Name arrives as 50 on
            // the client's Name.
            NewTerritory.Name.MustBeUserOrGroupKey = TmpTerritory.Name.MustBeUserOrGroupKey;
            NewTerritory.Name.MustBeUserKey = TmpTerritory.Name.MustBeUserKey;
            NewTerritory.Name.MaximumCharacters = TmpTerritory.Name.MaximumCharacters;
            NewTerritory.Name.MinimumCharacters = TmpTerritory.Name.MinimumCharacters;
            NewTerritory.Name.Value = TmpTerritory.Name.Value;
            NewTerritory.Name.Key = TmpTerritory.Name.Key;
            NewTerritory.Name.OptionListDefined = TmpTerritory.Name.OptionListDefined;
            NewTerritory.Name.OptionListExclusive = TmpTerritory.Name.OptionListExclusive;
            NewTerritory.Name.Mandatory = TmpTerritory.Name.Mandatory;
            NewTerritory.Name.OptionListId = TmpTerritory.Name.OptionListId;
            NewTerritory.Name.ResourceId = TmpTerritory.Name.ResourceId;
            NewTerritory.Name.Modifiable = TmpTerritory.Name.Modifiable;
            NewTerritory.Name.FieldLabel = TmpTerritory.Name.FieldLabel;
            NewTerritory.Name.FieldName = TmpTerritory.Name.FieldName;
            NewTerritory.Name.Tag = TmpTerritory.Name.Tag;
            // AccountManager, AlternateSortValue, Creator and ModifiedBy use the same
            // fifteen-property block as Name, copied in the same order.
            NewTerritory.AccountManager.MustBeUserOrGroupKey = TmpTerritory.AccountManager.MustBeUserOrGroupKey;
            NewTerritory.AccountManager.MustBeUserKey = TmpTerritory.AccountManager.MustBeUserKey;
            NewTerritory.AccountManager.MaximumCharacters = TmpTerritory.AccountManager.MaximumCharacters;
            NewTerritory.AccountManager.MinimumCharacters = TmpTerritory.AccountManager.MinimumCharacters;
            NewTerritory.AccountManager.Value = TmpTerritory.AccountManager.Value;
            NewTerritory.AccountManager.Key = TmpTerritory.AccountManager.Key;
            NewTerritory.AccountManager.OptionListDefined = TmpTerritory.AccountManager.OptionListDefined;
            NewTerritory.AccountManager.OptionListExclusive = TmpTerritory.AccountManager.OptionListExclusive;
            NewTerritory.AccountManager.Mandatory = TmpTerritory.AccountManager.Mandatory;
            NewTerritory.AccountManager.OptionListId = TmpTerritory.AccountManager.OptionListId;
            NewTerritory.AccountManager.ResourceId = TmpTerritory.AccountManager.ResourceId;
            NewTerritory.AccountManager.Modifiable = TmpTerritory.AccountManager.Modifiable;
            NewTerritory.AccountManager.FieldLabel = TmpTerritory.AccountManager.FieldLabel;
            NewTerritory.AccountManager.FieldName = TmpTerritory.AccountManager.FieldName;
            NewTerritory.AccountManager.Tag = TmpTerritory.AccountManager.Tag;
            NewTerritory.AlternateSortValue.MustBeUserOrGroupKey = TmpTerritory.AlternateSortValue.MustBeUserOrGroupKey;
            NewTerritory.AlternateSortValue.MustBeUserKey = TmpTerritory.AlternateSortValue.MustBeUserKey;
            NewTerritory.AlternateSortValue.MaximumCharacters = TmpTerritory.AlternateSortValue.MaximumCharacters;
            NewTerritory.AlternateSortValue.MinimumCharacters = TmpTerritory.AlternateSortValue.MinimumCharacters;
            NewTerritory.AlternateSortValue.Value = TmpTerritory.AlternateSortValue.Value;
            NewTerritory.AlternateSortValue.Key = TmpTerritory.AlternateSortValue.Key;
            NewTerritory.AlternateSortValue.OptionListDefined = TmpTerritory.AlternateSortValue.OptionListDefined;
            NewTerritory.AlternateSortValue.OptionListExclusive = TmpTerritory.AlternateSortValue.OptionListExclusive;
            NewTerritory.AlternateSortValue.Mandatory = TmpTerritory.AlternateSortValue.Mandatory;
            NewTerritory.AlternateSortValue.OptionListId = TmpTerritory.AlternateSortValue.OptionListId;
            NewTerritory.AlternateSortValue.ResourceId = TmpTerritory.AlternateSortValue.ResourceId;
            NewTerritory.AlternateSortValue.Modifiable = TmpTerritory.AlternateSortValue.Modifiable;
            NewTerritory.AlternateSortValue.FieldLabel = TmpTerritory.AlternateSortValue.FieldLabel;
            NewTerritory.AlternateSortValue.FieldName = TmpTerritory.AlternateSortValue.FieldName;
            NewTerritory.AlternateSortValue.Tag = TmpTerritory.AlternateSortValue.Tag;
            NewTerritory.Creator.MustBeUserOrGroupKey = TmpTerritory.Creator.MustBeUserOrGroupKey;
            NewTerritory.Creator.MustBeUserKey = TmpTerritory.Creator.MustBeUserKey;
            NewTerritory.Creator.MaximumCharacters = TmpTerritory.Creator.MaximumCharacters;
            NewTerritory.Creator.MinimumCharacters = TmpTerritory.Creator.MinimumCharacters;
            NewTerritory.Creator.Value = TmpTerritory.Creator.Value;
            NewTerritory.Creator.Key = TmpTerritory.Creator.Key;
            NewTerritory.Creator.OptionListDefined = TmpTerritory.Creator.OptionListDefined;
            NewTerritory.Creator.OptionListExclusive = TmpTerritory.Creator.OptionListExclusive;
            NewTerritory.Creator.Mandatory = TmpTerritory.Creator.Mandatory;
            NewTerritory.Creator.OptionListId = TmpTerritory.Creator.OptionListId;
            NewTerritory.Creator.ResourceId = TmpTerritory.Creator.ResourceId;
            NewTerritory.Creator.Modifiable = TmpTerritory.Creator.Modifiable;
            NewTerritory.Creator.FieldLabel = TmpTerritory.Creator.FieldLabel;
            NewTerritory.Creator.FieldName = TmpTerritory.Creator.FieldName;
            NewTerritory.Creator.Tag = TmpTerritory.Creator.Tag;
            // Date fields swap the key-type and character-limit properties for NullPossible,
            // TimeValue and DateValue, and add a date-time pattern. The rest of the block matches
            // the text fields.
            NewTerritory.CreationDate.NullPossible = TmpTerritory.CreationDate.NullPossible;
            NewTerritory.CreationDate.TimeValue = TmpTerritory.CreationDate.TimeValue;
            NewTerritory.CreationDate.DateValue = TmpTerritory.CreationDate.DateValue;
            NewTerritory.CreationDate.Value = TmpTerritory.CreationDate.Value;
            // The pattern is read from the static Max.MxDateTime member, not from
            // TmpTerritory.CreationDate. Every date field in every call gets that same shared
            // pattern whatever the instance holds.
            NewTerritory.CreationDate.MxDateTimePattern = Max.MxDateTime.MxDateTimePattern;
            NewTerritory.CreationDate.Key = TmpTerritory.CreationDate.Key;
            NewTerritory.CreationDate.OptionListDefined = TmpTerritory.CreationDate.OptionListDefined;
            NewTerritory.CreationDate.OptionListExclusive = TmpTerritory.CreationDate.OptionListExclusive;
            NewTerritory.CreationDate.Mandatory = TmpTerritory.CreationDate.Mandatory;
            NewTerritory.CreationDate.OptionListId = TmpTerritory.CreationDate.OptionListId;
            NewTerritory.CreationDate.ResourceId = TmpTerritory.CreationDate.ResourceId;
            NewTerritory.CreationDate.Modifiable = TmpTerritory.CreationDate.Modifiable;
            NewTerritory.CreationDate.FieldLabel = TmpTerritory.CreationDate.FieldLabel;
            NewTerritory.CreationDate.FieldName = TmpTerritory.CreationDate.FieldName;
            NewTerritory.CreationDate.Tag = TmpTerritory.CreationDate.Tag;
            NewTerritory.ModifiedBy.MustBeUserOrGroupKey = TmpTerritory.ModifiedBy.MustBeUserOrGroupKey;
            NewTerritory.ModifiedBy.MustBeUserKey = TmpTerritory.ModifiedBy.MustBeUserKey;
            NewTerritory.ModifiedBy.MaximumCharacters = TmpTerritory.ModifiedBy.MaximumCharacters;
            NewTerritory.ModifiedBy.MinimumCharacters = TmpTerritory.ModifiedBy.MinimumCharacters;
            NewTerritory.ModifiedBy.Value = TmpTerritory.ModifiedBy.Value;
            NewTerritory.ModifiedBy.Key = TmpTerritory.ModifiedBy.Key;
            NewTerritory.ModifiedBy.OptionListDefined = TmpTerritory.ModifiedBy.OptionListDefined;
            NewTerritory.ModifiedBy.OptionListExclusive = TmpTerritory.ModifiedBy.OptionListExclusive;
            NewTerritory.ModifiedBy.Mandatory = TmpTerritory.ModifiedBy.Mandatory;
            NewTerritory.ModifiedBy.OptionListId = TmpTerritory.ModifiedBy.OptionListId;
            NewTerritory.ModifiedBy.ResourceId = TmpTerritory.ModifiedBy.ResourceId;
            NewTerritory.ModifiedBy.Modifiable = TmpTerritory.ModifiedBy.Modifiable;
            NewTerritory.ModifiedBy.FieldLabel = TmpTerritory.ModifiedBy.FieldLabel;
            NewTerritory.ModifiedBy.FieldName = TmpTerritory.ModifiedBy.FieldName;
            NewTerritory.ModifiedBy.Tag = TmpTerritory.ModifiedBy.Tag;
            // LastModifyDate and LastApplyDate below repeat the CreationDate block, including the
            // static pattern.
            NewTerritory.LastModifyDate.NullPossible = TmpTerritory.LastModifyDate.NullPossible;
            NewTerritory.LastModifyDate.TimeValue = TmpTerritory.LastModifyDate.TimeValue;
            NewTerritory.LastModifyDate.DateValue = TmpTerritory.LastModifyDate.DateValue;
            NewTerritory.LastModifyDate.Value = TmpTerritory.LastModifyDate.Value;
            NewTerritory.LastModifyDate.MxDateTimePattern = Max.MxDateTime.MxDateTimePattern;
            NewTerritory.LastModifyDate.Key = TmpTerritory.LastModifyDate.Key;
            NewTerritory.LastModifyDate.OptionListDefined = TmpTerritory.LastModifyDate.OptionListDefined;
            NewTerritory.LastModifyDate.OptionListExclusive = TmpTerritory.LastModifyDate.OptionListExclusive;
            NewTerritory.LastModifyDate.Mandatory = TmpTerritory.LastModifyDate.Mandatory;
            NewTerritory.LastModifyDate.OptionListId = TmpTerritory.LastModifyDate.OptionListId;
            NewTerritory.LastModifyDate.ResourceId = TmpTerritory.LastModifyDate.ResourceId;
            NewTerritory.LastModifyDate.Modifiable = TmpTerritory.LastModifyDate.Modifiable;
            NewTerritory.LastModifyDate.FieldLabel = TmpTerritory.LastModifyDate.FieldLabel;
            NewTerritory.LastModifyDate.FieldName = TmpTerritory.LastModifyDate.FieldName;
            NewTerritory.LastModifyDate.Tag = TmpTerritory.LastModifyDate.Tag;
            NewTerritory.LastApplyDate.NullPossible = TmpTerritory.LastApplyDate.NullPossible;
            NewTerritory.LastApplyDate.TimeValue = TmpTerritory.LastApplyDate.TimeValue;
            NewTerritory.LastApplyDate.DateValue = TmpTerritory.LastApplyDate.DateValue;
            NewTerritory.LastApplyDate.Value = TmpTerritory.LastApplyDate.Value;
            NewTerritory.LastApplyDate.MxDateTimePattern = Max.MxDateTime.MxDateTimePattern;
            NewTerritory.LastApplyDate.Key = TmpTerritory.LastApplyDate.Key;
            NewTerritory.LastApplyDate.OptionListDefined = TmpTerritory.LastApplyDate.OptionListDefined;
            NewTerritory.LastApplyDate.OptionListExclusive = TmpTerritory.LastApplyDate.OptionListExclusive;
            NewTerritory.LastApplyDate.Mandatory = TmpTerritory.LastApplyDate.Mandatory;
            NewTerritory.LastApplyDate.OptionListId = TmpTerritory.LastApplyDate.OptionListId;
            NewTerritory.LastApplyDate.ResourceId = TmpTerritory.LastApplyDate.ResourceId;
            NewTerritory.LastApplyDate.Modifiable = TmpTerritory.LastApplyDate.Modifiable;
            NewTerritory.LastApplyDate.FieldLabel = TmpTerritory.LastApplyDate.FieldLabel;
            NewTerritory.LastApplyDate.FieldName = TmpTerritory.LastApplyDate.FieldName;
            NewTerritory.LastApplyDate.Tag = TmpTerritory.LastApplyDate.Tag;
            // CatchAll gets only the eleven properties common to all fields, from Value through
            // Tag. It has no key-type, character-limit or date properties to copy.
            NewTerritory.CatchAll.Value = TmpTerritory.CatchAll.Value;
            NewTerritory.CatchAll.Key = TmpTerritory.CatchAll.Key;
            NewTerritory.CatchAll.OptionListDefined = TmpTerritory.CatchAll.OptionListDefined;
            NewTerritory.CatchAll.OptionListExclusive = TmpTerritory.CatchAll.OptionListExclusive;
            NewTerritory.CatchAll.Mandatory = TmpTerritory.CatchAll.Mandatory;
            NewTerritory.CatchAll.OptionListId = TmpTerritory.CatchAll.OptionListId;
            NewTerritory.CatchAll.ResourceId = TmpTerritory.CatchAll.ResourceId;
            NewTerritory.CatchAll.Modifiable = TmpTerritory.CatchAll.Modifiable;
            NewTerritory.CatchAll.FieldLabel = TmpTerritory.CatchAll.FieldLabel;
            NewTerritory.CatchAll.FieldName = TmpTerritory.CatchAll.FieldName;
            NewTerritory.CatchAll.Tag = TmpTerritory.CatchAll.Tag;
            // The territory's own key is copied last. It is a plain property on the entity,
            // separate from the Key of each field object copied above.
            NewTerritory.Key = TmpTerritory.Key;
        }
        catch (Max.MxException ex) {
            // If the fault happens partway through copying, NewTerritory keeps the fields already
            // copied, so the false return is what tells the client to ignore it.
            isSuccess=false;
            errMsg=new ErrorMessage();
            errMsg.Detail=ex.ErrorDetail;
            errMsg.Message=ex.ErrorMessage;
        }

        // The caller reads NewTerritory only when this is true; otherwise errMsg holds the
        // data-layer message and detail.
        return isSuccess;
    }
    /// <summary>
    /// Same copy pattern applied to AddressBook. Its five text fields use the fifteen-property
    /// block, one more field uses the eleven-property common block, and three plain properties are
    /// copied directly.
    /// </summary>
    [WebMethod()]
    public bool CreateNewAddressBook (
    out AddressBook     NewAddressBook,
        out ErrorMessage errMsg
    ) {
        bool isSuccess=true;

        NewAddressBook=null;
        errMsg=null;
        try {
            // The data-layer AddressBook constructor provides every default copied below. An
            // MxException here leaves NewAddressBook null.
            Max.AddressBook TmpAddressBook=new Max.AddressBook();
            // As with Territory, the nested field objects must already exist after this
            // constructor runs, because the lines below write straight into them.
            NewAddressBook=new AddressBook();
            // Name, Server, Type, Path and AlternateDisplayName each copy the same fifteen
            // properties in the same order, so a change to the field type's shape means editing
            // all five blocks.
            NewAddressBook.Name.MustBeUserOrGroupKey = TmpAddressBook.Name.MustBeUserOrGroupKey;
            NewAddressBook.Name.MustBeUserKey = TmpAddressBook.Name.MustBeUserKey;
            NewAddressBook.Name.MaximumCharacters = TmpAddressBook.Name.MaximumCharacters;
            NewAddressBook.Name.MinimumCharacters = TmpAddressBook.Name.MinimumCharacters;
            NewAddressBook.Name.Value = TmpAddressBook.Name.Value;
            NewAddressBook.Name.Key = TmpAddressBook.Name.Key;
            NewAddressBook.Name.OptionListDefined = TmpAddressBook.Name.OptionListDefined;
            NewAddressBook.Name.OptionListExclusive = TmpAddressBook.Name.OptionListExclusive;
            NewAddressBook.Name.Mandatory = TmpAddressBook.Name.Mandatory;
            NewAddressBook.Name.OptionListId = TmpAddressBook.Name.OptionListId;
            NewAddressBook.Name.ResourceId = TmpAddressBook.Name.ResourceId;
            NewAddressBook.Name.Modifiable = TmpAddressBook.Name.Modifiable;
            NewAddressBook.Name.FieldLabel = TmpAddressBook.Name.FieldLabel;
            NewAddressBook.Name.FieldName = TmpAddressBook.Name.FieldName;
            NewAddressBook.Name.Tag = TmpAddressBook.Name.Tag;
            // Server is copied with its own limits and option-list settings; nothing here checks
            // or reaches the value it holds.
            NewAddressBook.Server.MustBeUserOrGroupKey = TmpAddressBook.Server.MustBeUserOrGroupKey;
            NewAddressBook.Server.MustBeUserKey = TmpAddressBook.Server.MustBeUserKey;
            NewAddressBook.Server.MaximumCharacters = TmpAddressBook.Server.MaximumCharacters;
            NewAddressBook.Server.MinimumCharacters = TmpAddressBook.Server.MinimumCharacters;
            NewAddressBook.Server.Value = TmpAddressBook.Server.Value;
            NewAddressBook.Server.Key = TmpAddressBook.Server.Key;
            NewAddressBook.Server.OptionListDefined = TmpAddressBook.Server.OptionListDefined;
            NewAddressBook.Server.OptionListExclusive = TmpAddressBook.Server.OptionListExclusive;
            NewAddressBook.Server.Mandatory = TmpAddressBook.Server.Mandatory;
            NewAddressBook.Server.OptionListId = TmpAddressBook.Server.OptionListId;
            NewAddressBook.Server.ResourceId = TmpAddressBook.Server.ResourceId;
            NewAddressBook.Server.Modifiable = TmpAddressBook.Server.Modifiable;
            NewAddressBook.Server.FieldLabel = TmpAddressBook.Server.FieldLabel;
            NewAddressBook.Server.FieldName = TmpAddressBook.Server.FieldName;
            NewAddressBook.Server.Tag = TmpAddressBook.Server.Tag;
            NewAddressBook.Type.MustBeUserOrGroupKey = TmpAddressBook.Type.MustBeUserOrGroupKey;
            NewAddressBook.Type.MustBeUserKey = TmpAddressBook.Type.MustBeUserKey;
            NewAddressBook.Type.MaximumCharacters = TmpAddressBook.Type.MaximumCharacters;
            NewAddressBook.Type.MinimumCharacters = TmpAddressBook.Type.MinimumCharacters;
            NewAddressBook.Type.Value = TmpAddressBook.Type.Value;
            NewAddressBook.Type.Key = TmpAddressBook.Type.Key;
            NewAddressBook.Type.OptionListDefined = TmpAddressBook.Type.OptionListDefined;
            NewAddressBook.Type.OptionListExclusive = TmpAddressBook.Type.OptionListExclusive;
            NewAddressBook.Type.Mandatory = TmpAddressBook.Type.Mandatory;
            NewAddressBook.Type.OptionListId = TmpAddressBook.Type.OptionListId;
            NewAddressBook.Type.ResourceId = TmpAddressBook.Type.ResourceId;
            NewAddressBook.Type.Modifiable = TmpAddressBook.Type.Modifiable;
            NewAddressBook.Type.FieldLabel = TmpAddressBook.Type.FieldLabel;
            NewAddressBook.Type.FieldName = TmpAddressBook.Type.FieldName;
            NewAddressBook.Type.Tag = TmpAddressBook.Type.Tag;
            NewAddressBook.Path.MustBeUserOrGroupKey = TmpAddressBook.Path.MustBeUserOrGroupKey;
            NewAddressBook.Path.MustBeUserKey = TmpAddressBook.Path.MustBeUserKey;
            NewAddressBook.Path.MaximumCharacters = TmpAddressBook.Path.MaximumCharacters;
            NewAddressBook.Path.MinimumCharacters = TmpAddressBook.Path.MinimumCharacters;
            NewAddressBook.Path.Value = TmpAddressBook.Path.Value;
            NewAddressBook.Path.Key = TmpAddressBook.Path.Key;
            NewAddressBook.Path.OptionListDefined = TmpAddressBook.Path.OptionListDefined;
            NewAddressBook.Path.OptionListExclusive = TmpAddressBook.Path.OptionListExclusive;
            NewAddressBook.Path.Mandatory = TmpAddressBook.Path.Mandatory;
            NewAddressBook.Path.OptionListId = TmpAddressBook.Path.OptionListId;
            NewAddressBook.Path.ResourceId = TmpAddressBook.Path.ResourceId;
            NewAddressBook.Path.Modifiable = TmpAddressBook.Path.Modifiable;
            NewAddressBook.Path.FieldLabel = TmpAddressBook.Path.FieldLabel;
            NewAddressBook.Path.FieldName = TmpAddressBook.Path.FieldName;
            NewAddressBook.Path.Tag = TmpAddressBook.Path.Tag;
            NewAddressBook.AlternateDisplayName.MustBeUserOrGroupKey = TmpAddressBook.AlternateDisplayName.MustBeUserOrGroupKey;
            NewAddressBook.AlternateDisplayName.MustBeUserKey = TmpAddressBook.AlternateDisplayName.MustBeUserKey;
            NewAddressBook.AlternateDisplayName.MaximumCharacters = TmpAddressBook.AlternateDisplayName.MaximumCharacters;
            NewAddressBook.AlternateDisplayName.MinimumCharacters = TmpAddressBook.AlternateDisplayName.MinimumCharacters;
            NewAddressBook.AlternateDisplayName.Value = TmpAddressBook.AlternateDisplayName.Value;
            NewAddressBook.AlternateDisplayName.Key = TmpAddressBook.AlternateDisplayName.Key;
            NewAddressBook.AlternateDisplayName.OptionListDefined = TmpAddressBook.AlternateDisplayName.OptionListDefined;
            NewAddressBook.AlternateDisplayName.OptionListExclusive = TmpAddressBook.AlternateDisplayName.OptionListExclusive;
            NewAddressBook.AlternateDisplayName.Mandatory = TmpAddressBook.AlternateDisplayName.Mandatory;
            NewAddressBook.AlternateDisplayName.OptionListId = TmpAddressBook.AlternateDisplayName.OptionListId;
            NewAddressBook.AlternateDisplayName.ResourceId = TmpAddressBook.AlternateDisplayName.ResourceId;
            NewAddressBook.AlternateDisplayName.Modifiable = TmpAddressBook.AlternateDisplayName.Modifiable;
            NewAddressBook.AlternateDisplayName.FieldLabel = TmpAddressBook.AlternateDisplayName.FieldLabel;
            NewAddressBook.AlternateDisplayName.FieldName = TmpAddressBook.AlternateDisplayName.FieldName;
            NewAddressBook.AlternateDisplayName.Tag = TmpAddressBook.AlternateDisplayName.Tag;
            // WindowsAuthentication copies only the eleven common properties, like CatchAll on
            // Territory, since it has no key-type or character-limit settings.
            NewAddressBook.WindowsAuthentication.Value = TmpAddressBook.WindowsAuthentication.Value;
            NewAddressBook.WindowsAuthentication.Key = TmpAddressBook.WindowsAuthentication.Key;
            NewAddressBook.WindowsAuthentication.OptionListDefined = TmpAddressBook.WindowsAuthentication.OptionListDefined;
            NewAddressBook.WindowsAuthentication.OptionListExclusive = TmpAddressBook.WindowsAuthentication.OptionListExclusive;
            NewAddressBook.WindowsAuthentication.Mandatory = TmpAddressBook.WindowsAuthentication.Mandatory;
            NewAddressBook.WindowsAuthentication.OptionListId = TmpAddressBook.WindowsAuthentication.OptionListId;
            NewAddressBook.WindowsAuthentication.ResourceId = TmpAddressBook.WindowsAuthentication.ResourceId;
            NewAddressBook.WindowsAuthentication.Modifiable = TmpAddressBook.WindowsAuthentication.Modifiable;
            NewAddressBook.WindowsAuthentication.FieldLabel = TmpAddressBook.WindowsAuthentication.FieldLabel;
            NewAddressBook.WindowsAuthentication.FieldName = TmpAddressBook.WindowsAuthentication.FieldName;
            NewAddressBook.WindowsAuthentication.Tag = TmpAddressBook.WindowsAuthentication.Tag;
            // DisplayName and RequiresWindowsAuthentication are plain values, not field objects,
            // so each copies in one assignment. Their values come from the data-layer object as it
            // stands after construction.
            NewAddressBook.DisplayName = TmpAddressBook.DisplayName;
            // Copied as it stands, separately from the WindowsAuthentication field block above; no
            // value is derived here from that field's contents.
            NewAddressBook.RequiresWindowsAuthentication = TmpAddressBook.RequiresWindowsAuthentication;
            // Entity key copied last, matching the order used for Territory.
            NewAddressBook.Key = TmpAddressBook.Key;
        }
        catch (Max.MxException ex) {
            // The same MxException mapping as the other two methods. Any other exception type is
            // not caught and leaves the method.
            isSuccess=false;
            errMsg=new ErrorMessage();
            errMsg.Detail=ex.ErrorDetail;
            errMsg.Message=ex.ErrorMessage;
        }

        // Reports whether the whole copy finished; on false, errMsg carries the data-layer error
        // text for the client.
        return isSuccess;
    }
}
