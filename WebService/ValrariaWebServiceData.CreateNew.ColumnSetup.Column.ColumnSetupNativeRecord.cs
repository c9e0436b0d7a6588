/*
 * Three web methods each build a fresh Valraria.Data object with its parameterless constructor and
 * copy its default values into a new object of this service's own type of the same simple name,
 * returned through an out parameter. No input is read, so each call yields a blank template that
 * also carries the per-field rules (limits, option-list settings, labels, flags) from the library
 * object. The methods share no state and can be called in any order. Each returns true on success.
 * If the library raises MxException, it returns false and puts that exception's message and detail
 * into an ErrorMessage instead.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    /// <summary>
    /// Returns a default column setup: the library object's Name, ObjectType, LastModifyDate,
    /// Owner, ReadAccess and ColumnSetupId field objects are copied member by member, then
    /// DisplayValue and Key.
    /// </summary>
    [WebMethod]
    public bool CreateNewColumnSetup(out ColumnSetup NewColumnSetup, out ErrorMessage errMsg)
    {
        // Only the catch block sets this to false, so any path that finishes the copy reports
        // success.
        bool success = true;
        // C# requires both out parameters to be assigned before any return, and a null errMsg is
        // how a successful call looks to the caller.
        NewColumnSetup = null;
        errMsg = null;

        try
        {
            // The defaults come entirely from this constructor. If it throws MxException,
            // NewColumnSetup is still null when the method returns false.
            Valraria.Data.ColumnSetup mxColumnSetup = new Valraria.Data.ColumnSetup();

            // Unqualified, ColumnSetup binds to a type in this file's global namespace before the
            // using directive is consulted, which is why the library type above is fully
            // qualified. The assignments below assume this constructor creates Name and the other
            // field objects; a null one would raise NullReferenceException, which the catch does
            // not handle.
            NewColumnSetup = new ColumnSetup();

            //populate all the MxColumnSetup structures and fields
            #region ColumnSetup
			NewColumnSetup.Name.MustBeUserOrGroupKey = mxColumnSetup.Name.MustBeUserOrGroupKey;
			// Name is a text-style field: besides Value it carries character limits and the two
			// key-restriction flags, then the metadata every field group here shares (Key,
			// option-list settings, Mandatory, ResourceId, Modifiable, label, name, Tag).
			NewColumnSetup.Name.MustBeUserKey = mxColumnSetup.Name.MustBeUserKey;
			NewColumnSetup.Name.MaximumCharacters = mxColumnSetup.Name.MaximumCharacters;
			NewColumnSetup.Name.MinimumCharacters = mxColumnSetup.Name.MinimumCharacters;
			NewColumnSetup.Name.Value = mxColumnSetup.Name.Value;
			NewColumnSetup.Name.Key = mxColumnSetup.Name.Key;
			NewColumnSetup.Name.OptionListDefined = mxColumnSetup.Name.OptionListDefined;
			NewColumnSetup.Name.OptionListExclusive = mxColumnSetup.Name.OptionListExclusive;
			NewColumnSetup.Name.Mandatory = mxColumnSetup.Name.Mandatory;
			NewColumnSetup.Name.OptionListId = mxColumnSetup.Name.OptionListId;
			NewColumnSetup.Name.ResourceId = mxColumnSetup.Name.ResourceId;
			NewColumnSetup.Name.Modifiable = mxColumnSetup.Name.Modifiable;
			NewColumnSetup.Name.FieldLabel = mxColumnSetup.Name.FieldLabel;
			NewColumnSetup.Name.FieldName = mxColumnSetup.Name.FieldName;
			NewColumnSetup.Name.Tag = mxColumnSetup.Name.Tag;
			// ObjectType has the numeric shape: MinimumValue and MaximumValue take the place of
			// character limits, and the key-restriction flags are absent.
			NewColumnSetup.ObjectType.Value = mxColumnSetup.ObjectType.Value;
			NewColumnSetup.ObjectType.MaximumValue = mxColumnSetup.ObjectType.MaximumValue;
			NewColumnSetup.ObjectType.MinimumValue = mxColumnSetup.ObjectType.MinimumValue;
			NewColumnSetup.ObjectType.Key = mxColumnSetup.ObjectType.Key;
			NewColumnSetup.ObjectType.OptionListDefined = mxColumnSetup.ObjectType.OptionListDefined;
			NewColumnSetup.ObjectType.OptionListExclusive = mxColumnSetup.ObjectType.OptionListExclusive;
			NewColumnSetup.ObjectType.Mandatory = mxColumnSetup.ObjectType.Mandatory;
			NewColumnSetup.ObjectType.OptionListId = mxColumnSetup.ObjectType.OptionListId;
			NewColumnSetup.ObjectType.ResourceId = mxColumnSetup.ObjectType.ResourceId;
			NewColumnSetup.ObjectType.Modifiable = mxColumnSetup.ObjectType.Modifiable;
			NewColumnSetup.ObjectType.FieldLabel = mxColumnSetup.ObjectType.FieldLabel;
			NewColumnSetup.ObjectType.FieldName = mxColumnSetup.ObjectType.FieldName;
			NewColumnSetup.ObjectType.Tag = mxColumnSetup.ObjectType.Tag;
			// Date fields add NullPossible and separate date and time parts alongside Value.
			NewColumnSetup.LastModifyDate.NullPossible = mxColumnSetup.LastModifyDate.NullPossible;
			NewColumnSetup.LastModifyDate.TimeValue = mxColumnSetup.LastModifyDate.TimeValue;
			NewColumnSetup.LastModifyDate.DateValue = mxColumnSetup.LastModifyDate.DateValue;
			NewColumnSetup.LastModifyDate.Value = mxColumnSetup.LastModifyDate.Value;
			// The pattern is read from a static member of MxDateTime, not from the instance, so it
			// is the same for every date field no matter what the library object holds.
			NewColumnSetup.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			NewColumnSetup.LastModifyDate.Key = mxColumnSetup.LastModifyDate.Key;
			NewColumnSetup.LastModifyDate.OptionListDefined = mxColumnSetup.LastModifyDate.OptionListDefined;
			NewColumnSetup.LastModifyDate.OptionListExclusive = mxColumnSetup.LastModifyDate.OptionListExclusive;
			NewColumnSetup.LastModifyDate.Mandatory = mxColumnSetup.LastModifyDate.Mandatory;
			NewColumnSetup.LastModifyDate.OptionListId = mxColumnSetup.LastModifyDate.OptionListId;
			NewColumnSetup.LastModifyDate.ResourceId = mxColumnSetup.LastModifyDate.ResourceId;
			NewColumnSetup.LastModifyDate.Modifiable = mxColumnSetup.LastModifyDate.Modifiable;
			NewColumnSetup.LastModifyDate.FieldLabel = mxColumnSetup.LastModifyDate.FieldLabel;
			NewColumnSetup.LastModifyDate.FieldName = mxColumnSetup.LastModifyDate.FieldName;
			NewColumnSetup.LastModifyDate.Tag = mxColumnSetup.LastModifyDate.Tag;
			// Owner is copied with the same text-field members as Name.
			NewColumnSetup.Owner.MustBeUserOrGroupKey = mxColumnSetup.Owner.MustBeUserOrGroupKey;
			NewColumnSetup.Owner.MustBeUserKey = mxColumnSetup.Owner.MustBeUserKey;
			NewColumnSetup.Owner.MaximumCharacters = mxColumnSetup.Owner.MaximumCharacters;
			NewColumnSetup.Owner.MinimumCharacters = mxColumnSetup.Owner.MinimumCharacters;
			NewColumnSetup.Owner.Value = mxColumnSetup.Owner.Value;
			NewColumnSetup.Owner.Key = mxColumnSetup.Owner.Key;
			NewColumnSetup.Owner.OptionListDefined = mxColumnSetup.Owner.OptionListDefined;
			NewColumnSetup.Owner.OptionListExclusive = mxColumnSetup.Owner.OptionListExclusive;
			NewColumnSetup.Owner.Mandatory = mxColumnSetup.Owner.Mandatory;
			NewColumnSetup.Owner.OptionListId = mxColumnSetup.Owner.OptionListId;
			NewColumnSetup.Owner.ResourceId = mxColumnSetup.Owner.ResourceId;
			NewColumnSetup.Owner.Modifiable = mxColumnSetup.Owner.Modifiable;
			NewColumnSetup.Owner.FieldLabel = mxColumnSetup.Owner.FieldLabel;
			NewColumnSetup.Owner.FieldName = mxColumnSetup.Owner.FieldName;
			NewColumnSetup.Owner.Tag = mxColumnSetup.Owner.Tag;
			// ReadAccess also uses the text-field shape, so its key-restriction flags pass through
			// unchanged.
			NewColumnSetup.ReadAccess.MustBeUserOrGroupKey = mxColumnSetup.ReadAccess.MustBeUserOrGroupKey;
			NewColumnSetup.ReadAccess.MustBeUserKey = mxColumnSetup.ReadAccess.MustBeUserKey;
			NewColumnSetup.ReadAccess.MaximumCharacters = mxColumnSetup.ReadAccess.MaximumCharacters;
			NewColumnSetup.ReadAccess.MinimumCharacters = mxColumnSetup.ReadAccess.MinimumCharacters;
			NewColumnSetup.ReadAccess.Value = mxColumnSetup.ReadAccess.Value;
			NewColumnSetup.ReadAccess.Key = mxColumnSetup.ReadAccess.Key;
			NewColumnSetup.ReadAccess.OptionListDefined = mxColumnSetup.ReadAccess.OptionListDefined;
			NewColumnSetup.ReadAccess.OptionListExclusive = mxColumnSetup.ReadAccess.OptionListExclusive;
			NewColumnSetup.ReadAccess.Mandatory = mxColumnSetup.ReadAccess.Mandatory;
			NewColumnSetup.ReadAccess.OptionListId = mxColumnSetup.ReadAccess.OptionListId;
			NewColumnSetup.ReadAccess.ResourceId = mxColumnSetup.ReadAccess.ResourceId;
			NewColumnSetup.ReadAccess.Modifiable = mxColumnSetup.ReadAccess.Modifiable;
			NewColumnSetup.ReadAccess.FieldLabel = mxColumnSetup.ReadAccess.FieldLabel;
			NewColumnSetup.ReadAccess.FieldName = mxColumnSetup.ReadAccess.FieldName;
			NewColumnSetup.ReadAccess.Tag = mxColumnSetup.ReadAccess.Tag;
			// The record id is a numeric field like ObjectType. Whatever default the library
			// assigns is passed on as is, and nothing here allocates an id.
			NewColumnSetup.ColumnSetupId.Value = mxColumnSetup.ColumnSetupId.Value;
			NewColumnSetup.ColumnSetupId.MaximumValue = mxColumnSetup.ColumnSetupId.MaximumValue;
			NewColumnSetup.ColumnSetupId.MinimumValue = mxColumnSetup.ColumnSetupId.MinimumValue;
			NewColumnSetup.ColumnSetupId.Key = mxColumnSetup.ColumnSetupId.Key;
			NewColumnSetup.ColumnSetupId.OptionListDefined = mxColumnSetup.ColumnSetupId.OptionListDefined;
			NewColumnSetup.ColumnSetupId.OptionListExclusive = mxColumnSetup.ColumnSetupId.OptionListExclusive;
			NewColumnSetup.ColumnSetupId.Mandatory = mxColumnSetup.ColumnSetupId.Mandatory;
			NewColumnSetup.ColumnSetupId.OptionListId = mxColumnSetup.ColumnSetupId.OptionListId;
			NewColumnSetup.ColumnSetupId.ResourceId = mxColumnSetup.ColumnSetupId.ResourceId;
			NewColumnSetup.ColumnSetupId.Modifiable = mxColumnSetup.ColumnSetupId.Modifiable;
			NewColumnSetup.ColumnSetupId.FieldLabel = mxColumnSetup.ColumnSetupId.FieldLabel;
			NewColumnSetup.ColumnSetupId.FieldName = mxColumnSetup.ColumnSetupId.FieldName;
			NewColumnSetup.ColumnSetupId.Tag = mxColumnSetup.ColumnSetupId.Tag;
			// DisplayValue and Key belong to the record itself rather than to a field object, so
			// they are plain assignments.
			NewColumnSetup.DisplayValue = mxColumnSetup.DisplayValue;
			NewColumnSetup.Key = mxColumnSetup.Key;
            #endregion
        }
        catch (Valraria.Data.MxException e)
        {
            // If the exception comes after the copy has started, NewColumnSetup already holds a
            // partly filled object, so callers must check the return value rather than the out
            // object.
            success = false;
            // Only MxException is turned into an ErrorMessage. Any other exception leaves the
            // method and is handled by the web service runtime.
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // True here means errMsg is still null.
        return success;
    }
    /// <summary>
    /// Returns a default column template built the same way as CreateNewColumnSetup, with its own
    /// set of field groups.
    /// </summary>
    [WebMethod]
    public bool CreateNewColumn(out Column NewColumn, out ErrorMessage errMsg)
    {
        // Same result convention as the method above: true with a null errMsg, or false with
        // errMsg set.
        bool success = true;
        NewColumn = null;
        errMsg = null;

        try
        {
            // Every value copied below starts from this default-constructed library column.
            Valraria.Data.Column mxColumn = new Valraria.Data.Column();

            // The service's own Column type, bound the same way as ColumnSetup above. Its field
            // objects must already exist for the copy to work.
            NewColumn = new Column();

            //populate all the Column structures and fields
            #region Column
			NewColumn.ColumnSetupId.Value = mxColumn.ColumnSetupId.Value;
			// The column's ColumnSetupId is copied with the numeric-field members, just as
			// ColumnSetupId is in CreateNewColumnSetup.
			NewColumn.ColumnSetupId.MaximumValue = mxColumn.ColumnSetupId.MaximumValue;
			NewColumn.ColumnSetupId.MinimumValue = mxColumn.ColumnSetupId.MinimumValue;
			NewColumn.ColumnSetupId.Key = mxColumn.ColumnSetupId.Key;
			NewColumn.ColumnSetupId.OptionListDefined = mxColumn.ColumnSetupId.OptionListDefined;
			NewColumn.ColumnSetupId.OptionListExclusive = mxColumn.ColumnSetupId.OptionListExclusive;
			NewColumn.ColumnSetupId.Mandatory = mxColumn.ColumnSetupId.Mandatory;
			NewColumn.ColumnSetupId.OptionListId = mxColumn.ColumnSetupId.OptionListId;
			NewColumn.ColumnSetupId.ResourceId = mxColumn.ColumnSetupId.ResourceId;
			NewColumn.ColumnSetupId.Modifiable = mxColumn.ColumnSetupId.Modifiable;
			NewColumn.ColumnSetupId.FieldLabel = mxColumn.ColumnSetupId.FieldLabel;
			NewColumn.ColumnSetupId.FieldName = mxColumn.ColumnSetupId.FieldName;
			NewColumn.ColumnSetupId.Tag = mxColumn.ColumnSetupId.Tag;
			// ColumnId has the same numeric shape and is passed through with its default value.
			NewColumn.ColumnId.Value = mxColumn.ColumnId.Value;
			NewColumn.ColumnId.MaximumValue = mxColumn.ColumnId.MaximumValue;
			NewColumn.ColumnId.MinimumValue = mxColumn.ColumnId.MinimumValue;
			NewColumn.ColumnId.Key = mxColumn.ColumnId.Key;
			NewColumn.ColumnId.OptionListDefined = mxColumn.ColumnId.OptionListDefined;
			NewColumn.ColumnId.OptionListExclusive = mxColumn.ColumnId.OptionListExclusive;
			NewColumn.ColumnId.Mandatory = mxColumn.ColumnId.Mandatory;
			NewColumn.ColumnId.OptionListId = mxColumn.ColumnId.OptionListId;
			NewColumn.ColumnId.ResourceId = mxColumn.ColumnId.ResourceId;
			NewColumn.ColumnId.Modifiable = mxColumn.ColumnId.Modifiable;
			NewColumn.ColumnId.FieldLabel = mxColumn.ColumnId.FieldLabel;
			NewColumn.ColumnId.FieldName = mxColumn.ColumnId.FieldName;
			NewColumn.ColumnId.Tag = mxColumn.ColumnId.Tag;
			// Header is a text field, copied with its character limits and key-restriction flags.
			NewColumn.Header.MustBeUserOrGroupKey = mxColumn.Header.MustBeUserOrGroupKey;
			NewColumn.Header.MustBeUserKey = mxColumn.Header.MustBeUserKey;
			NewColumn.Header.MaximumCharacters = mxColumn.Header.MaximumCharacters;
			NewColumn.Header.MinimumCharacters = mxColumn.Header.MinimumCharacters;
			NewColumn.Header.Value = mxColumn.Header.Value;
			NewColumn.Header.Key = mxColumn.Header.Key;
			NewColumn.Header.OptionListDefined = mxColumn.Header.OptionListDefined;
			NewColumn.Header.OptionListExclusive = mxColumn.Header.OptionListExclusive;
			NewColumn.Header.Mandatory = mxColumn.Header.Mandatory;
			NewColumn.Header.OptionListId = mxColumn.Header.OptionListId;
			NewColumn.Header.ResourceId = mxColumn.Header.ResourceId;
			NewColumn.Header.Modifiable = mxColumn.Header.Modifiable;
			NewColumn.Header.FieldLabel = mxColumn.Header.FieldLabel;
			NewColumn.Header.FieldName = mxColumn.Header.FieldName;
			NewColumn.Header.Tag = mxColumn.Header.Tag;
			// Width is numeric, so the client receives its minimum and maximum together with the
			// default value.
			NewColumn.Width.Value = mxColumn.Width.Value;
			NewColumn.Width.MaximumValue = mxColumn.Width.MaximumValue;
			NewColumn.Width.MinimumValue = mxColumn.Width.MinimumValue;
			NewColumn.Width.Key = mxColumn.Width.Key;
			NewColumn.Width.OptionListDefined = mxColumn.Width.OptionListDefined;
			NewColumn.Width.OptionListExclusive = mxColumn.Width.OptionListExclusive;
			NewColumn.Width.Mandatory = mxColumn.Width.Mandatory;
			NewColumn.Width.OptionListId = mxColumn.Width.OptionListId;
			NewColumn.Width.ResourceId = mxColumn.Width.ResourceId;
			NewColumn.Width.Modifiable = mxColumn.Width.Modifiable;
			NewColumn.Width.FieldLabel = mxColumn.Width.FieldLabel;
			NewColumn.Width.FieldName = mxColumn.Width.FieldName;
			NewColumn.Width.Tag = mxColumn.Width.Tag;
			// Text and SortText below are both text fields and are copied member for member like
			// Header.
			NewColumn.Text.MustBeUserOrGroupKey = mxColumn.Text.MustBeUserOrGroupKey;
			NewColumn.Text.MustBeUserKey = mxColumn.Text.MustBeUserKey;
			NewColumn.Text.MaximumCharacters = mxColumn.Text.MaximumCharacters;
			NewColumn.Text.MinimumCharacters = mxColumn.Text.MinimumCharacters;
			NewColumn.Text.Value = mxColumn.Text.Value;
			NewColumn.Text.Key = mxColumn.Text.Key;
			NewColumn.Text.OptionListDefined = mxColumn.Text.OptionListDefined;
			NewColumn.Text.OptionListExclusive = mxColumn.Text.OptionListExclusive;
			NewColumn.Text.Mandatory = mxColumn.Text.Mandatory;
			NewColumn.Text.OptionListId = mxColumn.Text.OptionListId;
			NewColumn.Text.ResourceId = mxColumn.Text.ResourceId;
			NewColumn.Text.Modifiable = mxColumn.Text.Modifiable;
			NewColumn.Text.FieldLabel = mxColumn.Text.FieldLabel;
			NewColumn.Text.FieldName = mxColumn.Text.FieldName;
			NewColumn.Text.Tag = mxColumn.Text.Tag;
			// SortText is copied separately from Text, so the two can hold different defaults and
			// limits.
			NewColumn.SortText.MustBeUserOrGroupKey = mxColumn.SortText.MustBeUserOrGroupKey;
			NewColumn.SortText.MustBeUserKey = mxColumn.SortText.MustBeUserKey;
			NewColumn.SortText.MaximumCharacters = mxColumn.SortText.MaximumCharacters;
			NewColumn.SortText.MinimumCharacters = mxColumn.SortText.MinimumCharacters;
			NewColumn.SortText.Value = mxColumn.SortText.Value;
			NewColumn.SortText.Key = mxColumn.SortText.Key;
			NewColumn.SortText.OptionListDefined = mxColumn.SortText.OptionListDefined;
			NewColumn.SortText.OptionListExclusive = mxColumn.SortText.OptionListExclusive;
			NewColumn.SortText.Mandatory = mxColumn.SortText.Mandatory;
			NewColumn.SortText.OptionListId = mxColumn.SortText.OptionListId;
			NewColumn.SortText.ResourceId = mxColumn.SortText.ResourceId;
			NewColumn.SortText.Modifiable = mxColumn.SortText.Modifiable;
			NewColumn.SortText.FieldLabel = mxColumn.SortText.FieldLabel;
			NewColumn.SortText.FieldName = mxColumn.SortText.FieldName;
			NewColumn.SortText.Tag = mxColumn.SortText.Tag;
			// IncludeIcon has neither value bounds nor character limits: only Value and the shared
			// metadata are copied.
			NewColumn.IncludeIcon.Value = mxColumn.IncludeIcon.Value;
			NewColumn.IncludeIcon.Key = mxColumn.IncludeIcon.Key;
			NewColumn.IncludeIcon.OptionListDefined = mxColumn.IncludeIcon.OptionListDefined;
			NewColumn.IncludeIcon.OptionListExclusive = mxColumn.IncludeIcon.OptionListExclusive;
			NewColumn.IncludeIcon.Mandatory = mxColumn.IncludeIcon.Mandatory;
			NewColumn.IncludeIcon.OptionListId = mxColumn.IncludeIcon.OptionListId;
			NewColumn.IncludeIcon.ResourceId = mxColumn.IncludeIcon.ResourceId;
			NewColumn.IncludeIcon.Modifiable = mxColumn.IncludeIcon.Modifiable;
			NewColumn.IncludeIcon.FieldLabel = mxColumn.IncludeIcon.FieldLabel;
			NewColumn.IncludeIcon.FieldName = mxColumn.IncludeIcon.FieldName;
			NewColumn.IncludeIcon.Tag = mxColumn.IncludeIcon.Tag;
			// The record-level Key comes last, after all field groups.
			NewColumn.Key = mxColumn.Key;
            #endregion
        }
        catch (Valraria.Data.MxException e)
        {
            // As above, a failure partway through can leave NewColumn partly filled, so the return
            // value decides whether it is usable.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // Returns the flag, with errMsg filled in only on the false path.
        return success;
    }
    /// <summary>
    /// Returns a default native record. Unlike the other two types, it is flat, so it is copied
    /// with plain assignments and no field metadata.
    /// </summary>
    [WebMethod]
    public bool CreateNewColumnSetupNativeRecord(out ColumnSetupNativeRecord NewColumnSetupNativeRecord, out ErrorMessage errMsg)
    {
        // Same true/false and errMsg convention as the other two methods.
        bool success = true;
        NewColumnSetupNativeRecord = null;
        errMsg = null;

        try
        {
            // The eight values copied below are whatever this constructor sets by default.
            Valraria.Data.ColumnSetupNativeRecord mxColumnSetupNativeRecord = new Valraria.Data.ColumnSetupNativeRecord();

            // Since this type has no nested field objects, the copy cannot fail on a missing
            // sub-object.
            NewColumnSetupNativeRecord = new ColumnSetupNativeRecord();

            //populate all the MxColumnSetupNativeRecord structures and fields
            #region ColumnSetupNativeRecord
			NewColumnSetupNativeRecord.SetupId = mxColumnSetupNativeRecord.SetupId;
			// TypeId, ColumnId, RowId, ColumnWidth and the field type, id and prefix are copied
			// one to one after SetupId, with no conversion.
			NewColumnSetupNativeRecord.TypeId = mxColumnSetupNativeRecord.TypeId;
			NewColumnSetupNativeRecord.ColumnId = mxColumnSetupNativeRecord.ColumnId;
			NewColumnSetupNativeRecord.RowId = mxColumnSetupNativeRecord.RowId;
			NewColumnSetupNativeRecord.ColumnWidth = mxColumnSetupNativeRecord.ColumnWidth;
			NewColumnSetupNativeRecord.FieldType = mxColumnSetupNativeRecord.FieldType;
			NewColumnSetupNativeRecord.FieldId = mxColumnSetupNativeRecord.FieldId;
			NewColumnSetupNativeRecord.FieldPrefix = mxColumnSetupNativeRecord.FieldPrefix;
            #endregion
        }
        catch (Valraria.Data.MxException e)
        {
            // Any MxException leads here, in the same way as in the other two methods.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // On success NewColumnSetupNativeRecord holds all eight copied values and errMsg is null.
        return success;
    }
}
