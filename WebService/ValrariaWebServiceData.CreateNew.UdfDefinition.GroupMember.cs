/*
 * Builds fresh default records for a web client by constructing a new object from the
 * Valraria.Data library and copying its values, member by member, into the web service's own
 * serializable types of the same names. Both methods follow one pattern. They set success to true
 * and both out values to null, construct the library object inside a try block and copy its
 * properties into a new wire object. On a Valraria.Data.MxException they turn the exception's
 * message and detail into an ErrorMessage and return false. The UDF definition method also
 * converts two option lists and a polymorphic Field, choosing the wire class by the field's exact
 * runtime type.
 */
using System.Data;
using System.Runtime;
using System.Web.Services;

/// <summary>
/// Valraria Web Services
/// </summary>
public partial class ValrariaWebServiceData : WebService
{

    /// <summary>
    /// Returns true with NewUdfDefinition holding a copy of a default library UdfDefinition, or
    /// false with errMsg filled when the library raises MxException. Scalar members are assigned
    /// directly, while the Items array and the Field object are rebuilt as wire types.
    /// </summary>
    [WebMethod]
    public bool CreateNewUdfDefinition(out UdfDefinition NewUdfDefinition, out ErrorMessage errMsg)
    {
        // success starts true and is cleared only inside the catch, so any path that reaches the
        // return without an MxException reports success.
        bool success = true;
        // C# requires both out parameters to be assigned before any return. If the library
        // constructor below throws, NewUdfDefinition stays null; on success, errMsg stays null.
        NewUdfDefinition = null;
        errMsg = null;
        try
        {

            // The library constructor supplies every value copied below. An MxException raised
            // here jumps straight to the catch before the wire object exists.
            Valraria.Data.UdfDefinition t_data = new Valraria.Data.UdfDefinition();
            // The wire object is assigned to the out parameter before copying starts. An
            // MxException thrown while reading a later property therefore leaves the caller with a
            // partly filled object as well as errMsg.
            NewUdfDefinition = new UdfDefinition();
            NewUdfDefinition.CodeId = t_data.CodeId;
            NewUdfDefinition.AnnuallyRecurringNoYear = t_data.AnnuallyRecurringNoYear;
            NewUdfDefinition.AnnuallyRecurringWithYear = t_data.AnnuallyRecurringWithYear;
            NewUdfDefinition.MaximumCharacters = t_data.MaximumCharacters;
            NewUdfDefinition.Encrypted = t_data.Encrypted;
            NewUdfDefinition.AlternateSortValue = t_data.AlternateSortValue;
            NewUdfDefinition.UserClass = t_data.UserClass;
            NewUdfDefinition.UserInt = t_data.UserInt;
            // The array is sized from the library's Items.Count, so an empty list yields a
            // zero-length array rather than null. For example, three library options produce
            // Items[0] to Items[2], copied in the same order.
            NewUdfDefinition.Items = new Option[t_data.Items.Count];
            for (int i = 0; i < t_data.Items.Count; ++i)
            {
                // Each slot needs its own Option instance, because a new array holds only null
                // references.
                NewUdfDefinition.Items[i] = new Option();
                NewUdfDefinition.Items[i].Inactive = t_data.Items[i].Inactive;
                NewUdfDefinition.Items[i].AlternateSortValue = t_data.Items[i].AlternateSortValue;
                NewUdfDefinition.Items[i].FieldValue = t_data.Items[i].FieldValue;
                NewUdfDefinition.Items[i].DisplayValue = t_data.Items[i].DisplayValue;
                NewUdfDefinition.Items[i].InternalOptionListId = t_data.Items[i].InternalOptionListId;
                NewUdfDefinition.Items[i].OptionListId = t_data.Items[i].OptionListId;
                // Key is read through a cast to MxObject, so C# binds to MxObject's Key member
                // rather than to any Key the item type might declare itself.
                NewUdfDefinition.Items[i].Key = ((Valraria.Data.MxObject)t_data.Items[i]).Key;
            }
            // These members are plain assignments with no conversion; for reference-type members,
            // the wire object ends up pointing at the same instance the library object holds.
            NewUdfDefinition.TypeId = t_data.TypeId;
            NewUdfDefinition.DataType = t_data.DataType;
            NewUdfDefinition.Owner = t_data.Owner;
            NewUdfDefinition.Key = t_data.Key;
            NewUdfDefinition.Folder = t_data.Folder;
            NewUdfDefinition.SingleSelect = t_data.SingleSelect;
            NewUdfDefinition.Inactive = t_data.Inactive;
            NewUdfDefinition.InInactiveFolder = t_data.InInactiveFolder;
            NewUdfDefinition.Mandatory = t_data.Mandatory;
            NewUdfDefinition.Modifiable = t_data.Modifiable;
            NewUdfDefinition.FieldName = t_data.FieldName;
            NewUdfDefinition.Tag = t_data.Tag;
            // A null library Field stays null on the wire object; otherwise the branch chain below
            // picks a matching wire class.
            if (t_data.Field == null)
            {
                NewUdfDefinition.Field = null;
            }
            else
            {
                // Each test compares exact runtime types with == rather than using is. A class
                // derived from one of these library types therefore matches no branch and falls
                // through to the final else. Each branch creates its wire instance, copies the
                // type-specific members and then copies the ten members every field type shares.
                if (t_data.Field.GetType() == typeof(Valraria.Data.MxInteger))
                {
                    NewUdfDefinition.Field = new MxInteger();
                    ((MxInteger)NewUdfDefinition.Field).Value = ((Valraria.Data.MxInteger)t_data.Field).Value;
                    ((MxInteger)NewUdfDefinition.Field).MaximumValue = ((Valraria.Data.MxInteger)t_data.Field).MaximumValue;
                    ((MxInteger)NewUdfDefinition.Field).MinimumValue = ((Valraria.Data.MxInteger)t_data.Field).MinimumValue;
                    ((MxInteger)NewUdfDefinition.Field).Key = t_data.Field.Key;
                    ((MxInteger)NewUdfDefinition.Field).OptionListDefined = t_data.Field.OptionListDefined;
                    ((MxInteger)NewUdfDefinition.Field).OptionListExclusive = t_data.Field.OptionListExclusive;
                    ((MxInteger)NewUdfDefinition.Field).Mandatory = t_data.Field.Mandatory;
                    ((MxInteger)NewUdfDefinition.Field).OptionListId = t_data.Field.OptionListId;
                    ((MxInteger)NewUdfDefinition.Field).ResourceId = t_data.Field.ResourceId;
                    ((MxInteger)NewUdfDefinition.Field).Modifiable = t_data.Field.Modifiable;
                    ((MxInteger)NewUdfDefinition.Field).FieldLabel = t_data.Field.FieldLabel;
                    ((MxInteger)NewUdfDefinition.Field).FieldName = t_data.Field.FieldName;
                    ((MxInteger)NewUdfDefinition.Field).Tag = t_data.Field.Tag;
                }
                else if (t_data.Field.GetType() == typeof(Valraria.Data.MxString))
                {
                    // For strings, the two key restrictions and the minimum and maximum character
                    // counts are copied alongside the value.
                    NewUdfDefinition.Field = new MxString();
                    ((MxString)NewUdfDefinition.Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)t_data.Field).MustBeUserOrGroupKey;
                    ((MxString)NewUdfDefinition.Field).MustBeUserKey = ((Valraria.Data.MxString)t_data.Field).MustBeUserKey;
                    ((MxString)NewUdfDefinition.Field).MaximumCharacters = ((Valraria.Data.MxString)t_data.Field).MaximumCharacters;
                    ((MxString)NewUdfDefinition.Field).MinimumCharacters = ((Valraria.Data.MxString)t_data.Field).MinimumCharacters;
                    ((MxString)NewUdfDefinition.Field).Value = ((Valraria.Data.MxString)t_data.Field).Value;
                    ((MxString)NewUdfDefinition.Field).Key = t_data.Field.Key;
                    ((MxString)NewUdfDefinition.Field).OptionListDefined = t_data.Field.OptionListDefined;
                    ((MxString)NewUdfDefinition.Field).OptionListExclusive = t_data.Field.OptionListExclusive;
                    ((MxString)NewUdfDefinition.Field).Mandatory = t_data.Field.Mandatory;
                    ((MxString)NewUdfDefinition.Field).OptionListId = t_data.Field.OptionListId;
                    ((MxString)NewUdfDefinition.Field).ResourceId = t_data.Field.ResourceId;
                    ((MxString)NewUdfDefinition.Field).Modifiable = t_data.Field.Modifiable;
                    ((MxString)NewUdfDefinition.Field).FieldLabel = t_data.Field.FieldLabel;
                    ((MxString)NewUdfDefinition.Field).FieldName = t_data.Field.FieldName;
                    ((MxString)NewUdfDefinition.Field).Tag = t_data.Field.Tag;
                }
                else if (t_data.Field.GetType() == typeof(Valraria.Data.MxBoolean))
                {
                    // Besides the shared members, the boolean branch carries only Value.
                    NewUdfDefinition.Field = new MxBoolean();
                    ((MxBoolean)NewUdfDefinition.Field).Value = ((Valraria.Data.MxBoolean)t_data.Field).Value;
                    ((MxBoolean)NewUdfDefinition.Field).Key = t_data.Field.Key;
                    ((MxBoolean)NewUdfDefinition.Field).OptionListDefined = t_data.Field.OptionListDefined;
                    ((MxBoolean)NewUdfDefinition.Field).OptionListExclusive = t_data.Field.OptionListExclusive;
                    ((MxBoolean)NewUdfDefinition.Field).Mandatory = t_data.Field.Mandatory;
                    ((MxBoolean)NewUdfDefinition.Field).OptionListId = t_data.Field.OptionListId;
                    ((MxBoolean)NewUdfDefinition.Field).ResourceId = t_data.Field.ResourceId;
                    ((MxBoolean)NewUdfDefinition.Field).Modifiable = t_data.Field.Modifiable;
                    ((MxBoolean)NewUdfDefinition.Field).FieldLabel = t_data.Field.FieldLabel;
                    ((MxBoolean)NewUdfDefinition.Field).FieldName = t_data.Field.FieldName;
                    ((MxBoolean)NewUdfDefinition.Field).Tag = t_data.Field.Tag;
                }
                else if (t_data.Field.GetType() == typeof(Valraria.Data.MxDouble))
                {
                    // DecimalPlaces and both range bounds travel with the double value, so the
                    // client receives them together with the field.
                    NewUdfDefinition.Field = new MxDouble();
                    ((MxDouble)NewUdfDefinition.Field).DecimalPlaces = ((Valraria.Data.MxDouble)t_data.Field).DecimalPlaces;
                    ((MxDouble)NewUdfDefinition.Field).MaximumValue = ((Valraria.Data.MxDouble)t_data.Field).MaximumValue;
                    ((MxDouble)NewUdfDefinition.Field).MinimumValue = ((Valraria.Data.MxDouble)t_data.Field).MinimumValue;
                    ((MxDouble)NewUdfDefinition.Field).Value = ((Valraria.Data.MxDouble)t_data.Field).Value;
                    ((MxDouble)NewUdfDefinition.Field).Key = t_data.Field.Key;
                    ((MxDouble)NewUdfDefinition.Field).OptionListDefined = t_data.Field.OptionListDefined;
                    ((MxDouble)NewUdfDefinition.Field).OptionListExclusive = t_data.Field.OptionListExclusive;
                    ((MxDouble)NewUdfDefinition.Field).Mandatory = t_data.Field.Mandatory;
                    ((MxDouble)NewUdfDefinition.Field).OptionListId = t_data.Field.OptionListId;
                    ((MxDouble)NewUdfDefinition.Field).ResourceId = t_data.Field.ResourceId;
                    ((MxDouble)NewUdfDefinition.Field).Modifiable = t_data.Field.Modifiable;
                    ((MxDouble)NewUdfDefinition.Field).FieldLabel = t_data.Field.FieldLabel;
                    ((MxDouble)NewUdfDefinition.Field).FieldName = t_data.Field.FieldName;
                    ((MxDouble)NewUdfDefinition.Field).Tag = t_data.Field.Tag;
                }
                else if (t_data.Field.GetType() == typeof(Valraria.Data.MxDateTime))
                {
                    // MxDateTimePattern is read from the static member of the library MxDateTime
                    // type, not from the field instance, so every date-time field gets the same
                    // pattern. The date, time and combined values and NullPossible come from the
                    // instance.
                    NewUdfDefinition.Field = new MxDateTime();
                    ((MxDateTime)NewUdfDefinition.Field).NullPossible = ((Valraria.Data.MxDateTime)t_data.Field).NullPossible;
                    ((MxDateTime)NewUdfDefinition.Field).TimeValue = ((Valraria.Data.MxDateTime)t_data.Field).TimeValue;
                    ((MxDateTime)NewUdfDefinition.Field).DateValue = ((Valraria.Data.MxDateTime)t_data.Field).DateValue;
                    ((MxDateTime)NewUdfDefinition.Field).Value = ((Valraria.Data.MxDateTime)t_data.Field).Value;
                    ((MxDateTime)NewUdfDefinition.Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    ((MxDateTime)NewUdfDefinition.Field).Key = t_data.Field.Key;
                    ((MxDateTime)NewUdfDefinition.Field).OptionListDefined = t_data.Field.OptionListDefined;
                    ((MxDateTime)NewUdfDefinition.Field).OptionListExclusive = t_data.Field.OptionListExclusive;
                    ((MxDateTime)NewUdfDefinition.Field).Mandatory = t_data.Field.Mandatory;
                    ((MxDateTime)NewUdfDefinition.Field).OptionListId = t_data.Field.OptionListId;
                    ((MxDateTime)NewUdfDefinition.Field).ResourceId = t_data.Field.ResourceId;
                    ((MxDateTime)NewUdfDefinition.Field).Modifiable = t_data.Field.Modifiable;
                    ((MxDateTime)NewUdfDefinition.Field).FieldLabel = t_data.Field.FieldLabel;
                    ((MxDateTime)NewUdfDefinition.Field).FieldName = t_data.Field.FieldName;
                    ((MxDateTime)NewUdfDefinition.Field).Tag = t_data.Field.Tag;
                }
                else if (t_data.Field.GetType() == typeof(Valraria.Data.MxLong))
                {
                    // The long branch copies its bounds and value in the same way as the integer
                    // branch.
                    NewUdfDefinition.Field = new MxLong();
                    ((MxLong)NewUdfDefinition.Field).MaximumValue = ((Valraria.Data.MxLong)t_data.Field).MaximumValue;
                    ((MxLong)NewUdfDefinition.Field).MinimumValue = ((Valraria.Data.MxLong)t_data.Field).MinimumValue;
                    ((MxLong)NewUdfDefinition.Field).Value = ((Valraria.Data.MxLong)t_data.Field).Value;
                    ((MxLong)NewUdfDefinition.Field).Key = t_data.Field.Key;
                    ((MxLong)NewUdfDefinition.Field).OptionListDefined = t_data.Field.OptionListDefined;
                    ((MxLong)NewUdfDefinition.Field).OptionListExclusive = t_data.Field.OptionListExclusive;
                    ((MxLong)NewUdfDefinition.Field).Mandatory = t_data.Field.Mandatory;
                    ((MxLong)NewUdfDefinition.Field).OptionListId = t_data.Field.OptionListId;
                    ((MxLong)NewUdfDefinition.Field).ResourceId = t_data.Field.ResourceId;
                    ((MxLong)NewUdfDefinition.Field).Modifiable = t_data.Field.Modifiable;
                    ((MxLong)NewUdfDefinition.Field).FieldLabel = t_data.Field.FieldLabel;
                    ((MxLong)NewUdfDefinition.Field).FieldName = t_data.Field.FieldName;
                    ((MxLong)NewUdfDefinition.Field).Tag = t_data.Field.Tag;
                }
                else if (t_data.Field.GetType() == typeof(Valraria.Data.MxTable))
                {
                    // A table field rebuilds its option list the same way as the definition's own
                    // Items above, including reading each Key through MxObject.
                    NewUdfDefinition.Field = new MxTable();
                    ((MxTable)NewUdfDefinition.Field).Items = new Option[((Valraria.Data.MxTable)t_data.Field).Items.Count];
                    // The loop recasts t_data.Field and rereads Items.Count on every pass, so the
                    // bound reflects the library list as it stands during the copy.
                    for (int i = 0; i < ((Valraria.Data.MxTable)t_data.Field).Items.Count; ++i)
                    {
                        ((MxTable)NewUdfDefinition.Field).Items[i] = new Option();
                        ((MxTable)NewUdfDefinition.Field).Items[i].Inactive = ((Valraria.Data.MxTable)t_data.Field).Items[i].Inactive;
                        ((MxTable)NewUdfDefinition.Field).Items[i].AlternateSortValue = ((Valraria.Data.MxTable)t_data.Field).Items[i].AlternateSortValue;
                        ((MxTable)NewUdfDefinition.Field).Items[i].FieldValue = ((Valraria.Data.MxTable)t_data.Field).Items[i].FieldValue;
                        ((MxTable)NewUdfDefinition.Field).Items[i].DisplayValue = ((Valraria.Data.MxTable)t_data.Field).Items[i].DisplayValue;
                        ((MxTable)NewUdfDefinition.Field).Items[i].InternalOptionListId = ((Valraria.Data.MxTable)t_data.Field).Items[i].InternalOptionListId;
                        ((MxTable)NewUdfDefinition.Field).Items[i].OptionListId = ((Valraria.Data.MxTable)t_data.Field).Items[i].OptionListId;
                        ((MxTable)NewUdfDefinition.Field).Items[i].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)t_data.Field).Items[i]).Key;
                    }
                    ((MxTable)NewUdfDefinition.Field).Key = t_data.Field.Key;
                    ((MxTable)NewUdfDefinition.Field).OptionListDefined = t_data.Field.OptionListDefined;
                    ((MxTable)NewUdfDefinition.Field).OptionListExclusive = t_data.Field.OptionListExclusive;
                    ((MxTable)NewUdfDefinition.Field).Mandatory = t_data.Field.Mandatory;
                    ((MxTable)NewUdfDefinition.Field).OptionListId = t_data.Field.OptionListId;
                    ((MxTable)NewUdfDefinition.Field).ResourceId = t_data.Field.ResourceId;
                    ((MxTable)NewUdfDefinition.Field).Modifiable = t_data.Field.Modifiable;
                    ((MxTable)NewUdfDefinition.Field).FieldLabel = t_data.Field.FieldLabel;
                    ((MxTable)NewUdfDefinition.Field).FieldName = t_data.Field.FieldName;
                    ((MxTable)NewUdfDefinition.Field).Tag = t_data.Field.Tag;
                }
                else
                {
                    // For any other runtime type, this branch creates no wire instance. The ten
                    // shared members are written to NewUdfDefinition.Field as it stands after the
                    // UdfDefinition constructor ran.
                    NewUdfDefinition.Field.Key = t_data.Field.Key;
                    NewUdfDefinition.Field.OptionListDefined = t_data.Field.OptionListDefined;
                    NewUdfDefinition.Field.OptionListExclusive = t_data.Field.OptionListExclusive;
                    NewUdfDefinition.Field.Mandatory = t_data.Field.Mandatory;
                    NewUdfDefinition.Field.OptionListId = t_data.Field.OptionListId;
                    NewUdfDefinition.Field.ResourceId = t_data.Field.ResourceId;
                    NewUdfDefinition.Field.Modifiable = t_data.Field.Modifiable;
                    NewUdfDefinition.Field.FieldLabel = t_data.Field.FieldLabel;
                    NewUdfDefinition.Field.FieldName = t_data.Field.FieldName;
                    NewUdfDefinition.Field.Tag = t_data.Field.Tag;
                }
            }

        }
        catch (Valraria.Data.MxException e)
        {
            // Only MxException is caught; any other exception leaves the method uncaught. The
            // library's ErrorDetail and ErrorMessage are copied into the wire ErrorMessage, so the
            // client receives them as returned data rather than as a thrown exception.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // false means errMsg has been set; true means errMsg is still null.
        return success;
    }

    /// <summary>
    /// Applies the same pattern to a group member. Returns true with a copy of a default library
    /// GroupMember, or false with errMsg filled from an MxException.
    /// </summary>
    [WebMethod]
    public bool CreateNewGroupMember(out GroupMember NewGroupMember, out ErrorMessage errMsg)
    {
        // As in the method above, success is cleared only in the catch, so it reads true unless
        // the library raised MxException.
        bool success = true;
        NewGroupMember = null;
        errMsg = null;
        try
        {

            // All four copied values come from this constructor's defaults. If it throws,
            // NewGroupMember stays null because the wire object is created only on the next line.
            Valraria.Data.GroupMember t_data = new Valraria.Data.GroupMember();
            NewGroupMember = new GroupMember();
            // GroupId and UserName are copied alongside User and Group with no check that the
            // pairs agree; whatever the library sets passes through unchanged.
            NewGroupMember.GroupId = t_data.GroupId;
            NewGroupMember.UserName = t_data.UserName;
            NewGroupMember.User = t_data.User;
            NewGroupMember.Group = t_data.Group;

        }
        catch (Valraria.Data.MxException e)
        {
            // The error handling mirrors the method above: only MxException is translated into an
            // ErrorMessage, and other exceptions propagate to the caller.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // When this returns false, NewGroupMember is null if the constructor threw, or a partly
        // filled object if a later property read threw.
        return success;
    }
}
