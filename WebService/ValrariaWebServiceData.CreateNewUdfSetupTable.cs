/*
 * Builds a new UdfSetupTable from the Valraria.Data assembly and returns it to a web service
 * client through SOAP out-parameters, copying it property by property into the service's own
 * UdfSetupTable rather than returning the data object. Control runs straight through one method.
 * It constructs the data object, sizes the output item array, copies each item's field objects in
 * a loop, and then copies the table-level field objects and plain members. The only shared state
 * it reads is the static MxDateTimePattern on Valraria.Data.MxDateTime. An MxException raised
 * during the work becomes a false return with an ErrorMessage filled in, while exceptions of other
 * types leave the method.
 */
using System.Web;
using System.Web.Services;
using System.Web.UI;
using Valraria.Data;

/// <summary>
///    This file creates the Webservice call for the data objects
///                    
///  NOTE:    For this component to work it must reference the Valraria.Data assembly that it is built from
/// </summary>

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
   
    /// <summary>
    /// Takes no input, so every call starts from the default Valraria.Data.UdfSetupTable
    /// constructor, and the caller receives whatever that constructor sets up. On success it
    /// returns true with NewUdfSetupTable filled and errMsg null. When an MxException is raised it
    /// returns false with errMsg describing it. As an ASMX web method, its out parameters are sent
    /// back to the client in the response alongside the bool result.
    /// </summary>
    [WebMethod]
    public bool CreateNewUdfSetupTable(out UdfSetupTable NewUdfSetupTable, out ErrorMessage  errMsg)
    {
        // ok starts true and only the MxException handler clears it, so any run that reaches the
        // end of the try block reports success.
        bool ok = true;
        // C# requires every out parameter to be assigned before the method returns. Nulling both
        // here gives each a defined value on every path: the catch block never assigns
        // NewUdfSetupTable, and the success path never assigns errMsg.
        NewUdfSetupTable = null;
        errMsg = null;

        // Construction of the source object is inside the try as well as the copy. An MxException
        // thrown by the constructor, by the Items collection or by any property getter or setter
        // below therefore reaches the same handler.
        try
        {
            // This is the source of every copied value: a new instance built on each call, never
            // one held by the service between calls.
            Valraria.Data.UdfSetupTable aUdfSetupTable = new Valraria.Data.UdfSetupTable();

            // The output is assigned to the out parameter before any copying starts. If an
            // MxException interrupts the copy, the caller still receives this partly filled
            // instance together with a false result, so it should be read only when the method
            // returns true.
            NewUdfSetupTable = new UdfSetupTable();

            // The array length is fixed from the source count at this point. For example, a source
            // with 3 items gives Items a length of 3, and the loop fills indexes 0, 1 and 2. A
            // count of 0 gives an empty, non-null array: the loop is skipped and the table-level
            // copy below still runs.
            NewUdfSetupTable.Items = new UdfSetupTableItem[aUdfSetupTable.Items.Count];

            // Index order is kept, so output Items[i] always matches source Items[i]. The
            // condition re-reads Count on every pass while the array length stays fixed, so the
            // copy assumes the collection does not change size partway through.
            for (int i = 0; i < aUdfSetupTable.Items.Count; i++)
            {
                // Each slot starts as a new item. The statements that follow write into its
                // sub-objects (Name, AlternateSortValue and the rest) rather than replacing them,
                // so those sub-objects must exist once this constructor returns. A null one would
                // throw NullReferenceException, which the MxException handler does not catch.
                NewUdfSetupTable.Items[i] = new UdfSetupTableItem();
                        
                // Text-shaped fields such as Name have fifteen copied properties. These are
                // MustBeUserOrGroupKey, MustBeUserKey, MaximumCharacters, MinimumCharacters and
                // Value, plus the ten that every field object here shares: Key, OptionListDefined,
                // OptionListExclusive, Mandatory, OptionListId, ResourceId, Modifiable,
                // FieldLabel, FieldName and Tag. Because each is copied separately, a property
                // added to the data class stays at its default on the service object until an
                // assignment for it is added in every block.
                NewUdfSetupTable.Items[i].Name.MustBeUserOrGroupKey=aUdfSetupTable.Items[i].Name.MustBeUserOrGroupKey;
                NewUdfSetupTable.Items[i].Name.MustBeUserKey=aUdfSetupTable.Items[i].Name.MustBeUserKey;
                // The character limits pass through unchanged, with nothing comparing minimum to
                // maximum, so the service object reports whatever limits the data object holds.
                NewUdfSetupTable.Items[i].Name.MaximumCharacters=aUdfSetupTable.Items[i].Name.MaximumCharacters;
                NewUdfSetupTable.Items[i].Name.MinimumCharacters=aUdfSetupTable.Items[i].Name.MinimumCharacters;
                NewUdfSetupTable.Items[i].Name.Value=aUdfSetupTable.Items[i].Name.Value;
                // From Key onward, the order of the ten shared properties is the same in every
                // block in this method, which makes any one block easy to check against another.
                NewUdfSetupTable.Items[i].Name.Key = aUdfSetupTable.Items[i].Name.Key;
                NewUdfSetupTable.Items[i].Name.OptionListDefined = aUdfSetupTable.Items[i].Name.OptionListDefined;
                NewUdfSetupTable.Items[i].Name.OptionListExclusive = aUdfSetupTable.Items[i].Name.OptionListExclusive;
                NewUdfSetupTable.Items[i].Name.Mandatory = aUdfSetupTable.Items[i].Name.Mandatory;
                NewUdfSetupTable.Items[i].Name.OptionListId = aUdfSetupTable.Items[i].Name.OptionListId;
                NewUdfSetupTable.Items[i].Name.ResourceId = aUdfSetupTable.Items[i].Name.ResourceId;
                NewUdfSetupTable.Items[i].Name.Modifiable = aUdfSetupTable.Items[i].Name.Modifiable;
                NewUdfSetupTable.Items[i].Name.FieldLabel = aUdfSetupTable.Items[i].Name.FieldLabel;
                NewUdfSetupTable.Items[i].Name.FieldName = aUdfSetupTable.Items[i].Name.FieldName;
                NewUdfSetupTable.Items[i].Name.Tag = aUdfSetupTable.Items[i].Name.Tag;
                // AlternateSortValue has the same fifteen-property shape as Name. Any property
                // copied for Name but missing here would be left at its default on the output.
                NewUdfSetupTable.Items[i].AlternateSortValue.MustBeUserOrGroupKey=aUdfSetupTable.Items[i].AlternateSortValue.MustBeUserOrGroupKey;
                NewUdfSetupTable.Items[i].AlternateSortValue.MustBeUserKey=aUdfSetupTable.Items[i].AlternateSortValue.MustBeUserKey;
                NewUdfSetupTable.Items[i].AlternateSortValue.MaximumCharacters=aUdfSetupTable.Items[i].AlternateSortValue.MaximumCharacters;
                NewUdfSetupTable.Items[i].AlternateSortValue.MinimumCharacters=aUdfSetupTable.Items[i].AlternateSortValue.MinimumCharacters;
                NewUdfSetupTable.Items[i].AlternateSortValue.Value=aUdfSetupTable.Items[i].AlternateSortValue.Value;
                NewUdfSetupTable.Items[i].AlternateSortValue.Key = aUdfSetupTable.Items[i].AlternateSortValue.Key;
                NewUdfSetupTable.Items[i].AlternateSortValue.OptionListDefined = aUdfSetupTable.Items[i].AlternateSortValue.OptionListDefined;
                NewUdfSetupTable.Items[i].AlternateSortValue.OptionListExclusive = aUdfSetupTable.Items[i].AlternateSortValue.OptionListExclusive;
                NewUdfSetupTable.Items[i].AlternateSortValue.Mandatory = aUdfSetupTable.Items[i].AlternateSortValue.Mandatory;
                NewUdfSetupTable.Items[i].AlternateSortValue.OptionListId = aUdfSetupTable.Items[i].AlternateSortValue.OptionListId;
                NewUdfSetupTable.Items[i].AlternateSortValue.ResourceId = aUdfSetupTable.Items[i].AlternateSortValue.ResourceId;
                NewUdfSetupTable.Items[i].AlternateSortValue.Modifiable = aUdfSetupTable.Items[i].AlternateSortValue.Modifiable;
                NewUdfSetupTable.Items[i].AlternateSortValue.FieldLabel = aUdfSetupTable.Items[i].AlternateSortValue.FieldLabel;
                NewUdfSetupTable.Items[i].AlternateSortValue.FieldName = aUdfSetupTable.Items[i].AlternateSortValue.FieldName;
                NewUdfSetupTable.Items[i].AlternateSortValue.Tag = aUdfSetupTable.Items[i].AlternateSortValue.Tag;
                // CreationDate is the only date-shaped field per item. Besides Value, it copies
                // NullPossible and the separate TimeValue and DateValue as read from the source,
                // so the output holds all three forms exactly as the source held them.
                NewUdfSetupTable.Items[i].CreationDate.NullPossible=aUdfSetupTable.Items[i].CreationDate.NullPossible;
                NewUdfSetupTable.Items[i].CreationDate.TimeValue=aUdfSetupTable.Items[i].CreationDate.TimeValue;
                NewUdfSetupTable.Items[i].CreationDate.DateValue=aUdfSetupTable.Items[i].CreationDate.DateValue;
                NewUdfSetupTable.Items[i].CreationDate.Value=aUdfSetupTable.Items[i].CreationDate.Value;
                // Not read from the source item. The pattern comes from the static on
                // Valraria.Data.MxDateTime, so every item and the table-level date carry the same
                // process-wide value.
                NewUdfSetupTable.Items[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                // After the pattern, the date field's ten shared properties follow, in the same
                // order as in the text-shaped blocks.
                NewUdfSetupTable.Items[i].CreationDate.Key = aUdfSetupTable.Items[i].CreationDate.Key;
                NewUdfSetupTable.Items[i].CreationDate.OptionListDefined = aUdfSetupTable.Items[i].CreationDate.OptionListDefined;
                NewUdfSetupTable.Items[i].CreationDate.OptionListExclusive = aUdfSetupTable.Items[i].CreationDate.OptionListExclusive;
                NewUdfSetupTable.Items[i].CreationDate.Mandatory = aUdfSetupTable.Items[i].CreationDate.Mandatory;
                NewUdfSetupTable.Items[i].CreationDate.OptionListId = aUdfSetupTable.Items[i].CreationDate.OptionListId;
                NewUdfSetupTable.Items[i].CreationDate.ResourceId = aUdfSetupTable.Items[i].CreationDate.ResourceId;
                NewUdfSetupTable.Items[i].CreationDate.Modifiable = aUdfSetupTable.Items[i].CreationDate.Modifiable;
                NewUdfSetupTable.Items[i].CreationDate.FieldLabel = aUdfSetupTable.Items[i].CreationDate.FieldLabel;
                NewUdfSetupTable.Items[i].CreationDate.FieldName = aUdfSetupTable.Items[i].CreationDate.FieldName;
                NewUdfSetupTable.Items[i].CreationDate.Tag = aUdfSetupTable.Items[i].CreationDate.Tag;
                // Creator uses the fifteen-property text shape, copied from this item's own
                // Creator.
                NewUdfSetupTable.Items[i].Creator.MustBeUserOrGroupKey=aUdfSetupTable.Items[i].Creator.MustBeUserOrGroupKey;
                NewUdfSetupTable.Items[i].Creator.MustBeUserKey=aUdfSetupTable.Items[i].Creator.MustBeUserKey;
                NewUdfSetupTable.Items[i].Creator.MaximumCharacters=aUdfSetupTable.Items[i].Creator.MaximumCharacters;
                NewUdfSetupTable.Items[i].Creator.MinimumCharacters=aUdfSetupTable.Items[i].Creator.MinimumCharacters;
                NewUdfSetupTable.Items[i].Creator.Value=aUdfSetupTable.Items[i].Creator.Value;
                NewUdfSetupTable.Items[i].Creator.Key = aUdfSetupTable.Items[i].Creator.Key;
                NewUdfSetupTable.Items[i].Creator.OptionListDefined = aUdfSetupTable.Items[i].Creator.OptionListDefined;
                NewUdfSetupTable.Items[i].Creator.OptionListExclusive = aUdfSetupTable.Items[i].Creator.OptionListExclusive;
                NewUdfSetupTable.Items[i].Creator.Mandatory = aUdfSetupTable.Items[i].Creator.Mandatory;
                NewUdfSetupTable.Items[i].Creator.OptionListId = aUdfSetupTable.Items[i].Creator.OptionListId;
                NewUdfSetupTable.Items[i].Creator.ResourceId = aUdfSetupTable.Items[i].Creator.ResourceId;
                NewUdfSetupTable.Items[i].Creator.Modifiable = aUdfSetupTable.Items[i].Creator.Modifiable;
                NewUdfSetupTable.Items[i].Creator.FieldLabel = aUdfSetupTable.Items[i].Creator.FieldLabel;
                NewUdfSetupTable.Items[i].Creator.FieldName = aUdfSetupTable.Items[i].Creator.FieldName;
                NewUdfSetupTable.Items[i].Creator.Tag = aUdfSetupTable.Items[i].Creator.Tag;
                // RequestedBy also uses the text shape and is copied in the same order as Creator.
                NewUdfSetupTable.Items[i].RequestedBy.MustBeUserOrGroupKey=aUdfSetupTable.Items[i].RequestedBy.MustBeUserOrGroupKey;
                NewUdfSetupTable.Items[i].RequestedBy.MustBeUserKey=aUdfSetupTable.Items[i].RequestedBy.MustBeUserKey;
                NewUdfSetupTable.Items[i].RequestedBy.MaximumCharacters=aUdfSetupTable.Items[i].RequestedBy.MaximumCharacters;
                NewUdfSetupTable.Items[i].RequestedBy.MinimumCharacters=aUdfSetupTable.Items[i].RequestedBy.MinimumCharacters;
                NewUdfSetupTable.Items[i].RequestedBy.Value=aUdfSetupTable.Items[i].RequestedBy.Value;
                NewUdfSetupTable.Items[i].RequestedBy.Key = aUdfSetupTable.Items[i].RequestedBy.Key;
                NewUdfSetupTable.Items[i].RequestedBy.OptionListDefined = aUdfSetupTable.Items[i].RequestedBy.OptionListDefined;
                NewUdfSetupTable.Items[i].RequestedBy.OptionListExclusive = aUdfSetupTable.Items[i].RequestedBy.OptionListExclusive;
                NewUdfSetupTable.Items[i].RequestedBy.Mandatory = aUdfSetupTable.Items[i].RequestedBy.Mandatory;
                NewUdfSetupTable.Items[i].RequestedBy.OptionListId = aUdfSetupTable.Items[i].RequestedBy.OptionListId;
                NewUdfSetupTable.Items[i].RequestedBy.ResourceId = aUdfSetupTable.Items[i].RequestedBy.ResourceId;
                NewUdfSetupTable.Items[i].RequestedBy.Modifiable = aUdfSetupTable.Items[i].RequestedBy.Modifiable;
                NewUdfSetupTable.Items[i].RequestedBy.FieldLabel = aUdfSetupTable.Items[i].RequestedBy.FieldLabel;
                NewUdfSetupTable.Items[i].RequestedBy.FieldName = aUdfSetupTable.Items[i].RequestedBy.FieldName;
                NewUdfSetupTable.Items[i].RequestedBy.Tag = aUdfSetupTable.Items[i].RequestedBy.Tag;
                // IsSystemField has no key rules or character limits. It copies Value plus the ten
                // shared properties, eleven assignments in all.
                NewUdfSetupTable.Items[i].IsSystemField.Value=aUdfSetupTable.Items[i].IsSystemField.Value;
                NewUdfSetupTable.Items[i].IsSystemField.Key = aUdfSetupTable.Items[i].IsSystemField.Key;
                NewUdfSetupTable.Items[i].IsSystemField.OptionListDefined = aUdfSetupTable.Items[i].IsSystemField.OptionListDefined;
                NewUdfSetupTable.Items[i].IsSystemField.OptionListExclusive = aUdfSetupTable.Items[i].IsSystemField.OptionListExclusive;
                NewUdfSetupTable.Items[i].IsSystemField.Mandatory = aUdfSetupTable.Items[i].IsSystemField.Mandatory;
                NewUdfSetupTable.Items[i].IsSystemField.OptionListId = aUdfSetupTable.Items[i].IsSystemField.OptionListId;
                NewUdfSetupTable.Items[i].IsSystemField.ResourceId = aUdfSetupTable.Items[i].IsSystemField.ResourceId;
                NewUdfSetupTable.Items[i].IsSystemField.Modifiable = aUdfSetupTable.Items[i].IsSystemField.Modifiable;
                NewUdfSetupTable.Items[i].IsSystemField.FieldLabel = aUdfSetupTable.Items[i].IsSystemField.FieldLabel;
                NewUdfSetupTable.Items[i].IsSystemField.FieldName = aUdfSetupTable.Items[i].IsSystemField.FieldName;
                NewUdfSetupTable.Items[i].IsSystemField.Tag = aUdfSetupTable.Items[i].IsSystemField.Tag;
                // IsInactive is the item-level name, while the table-level counterpart further
                // down is called Inactive, so searching for one name will not find both.
                NewUdfSetupTable.Items[i].IsInactive.Value=aUdfSetupTable.Items[i].IsInactive.Value;
                NewUdfSetupTable.Items[i].IsInactive.Key = aUdfSetupTable.Items[i].IsInactive.Key;
                NewUdfSetupTable.Items[i].IsInactive.OptionListDefined = aUdfSetupTable.Items[i].IsInactive.OptionListDefined;
                NewUdfSetupTable.Items[i].IsInactive.OptionListExclusive = aUdfSetupTable.Items[i].IsInactive.OptionListExclusive;
                NewUdfSetupTable.Items[i].IsInactive.Mandatory = aUdfSetupTable.Items[i].IsInactive.Mandatory;
                NewUdfSetupTable.Items[i].IsInactive.OptionListId = aUdfSetupTable.Items[i].IsInactive.OptionListId;
                NewUdfSetupTable.Items[i].IsInactive.ResourceId = aUdfSetupTable.Items[i].IsInactive.ResourceId;
                NewUdfSetupTable.Items[i].IsInactive.Modifiable = aUdfSetupTable.Items[i].IsInactive.Modifiable;
                NewUdfSetupTable.Items[i].IsInactive.FieldLabel = aUdfSetupTable.Items[i].IsInactive.FieldLabel;
                NewUdfSetupTable.Items[i].IsInactive.FieldName = aUdfSetupTable.Items[i].IsInactive.FieldName;
                NewUdfSetupTable.Items[i].IsInactive.Tag = aUdfSetupTable.Items[i].IsInactive.Tag;
                // Owner and ReadAccess are the item's last text-shaped fields. Altogether the loop
                // copies nine field objects per item, plus the item's own Key.
                NewUdfSetupTable.Items[i].Owner.MustBeUserOrGroupKey=aUdfSetupTable.Items[i].Owner.MustBeUserOrGroupKey;
                NewUdfSetupTable.Items[i].Owner.MustBeUserKey=aUdfSetupTable.Items[i].Owner.MustBeUserKey;
                NewUdfSetupTable.Items[i].Owner.MaximumCharacters=aUdfSetupTable.Items[i].Owner.MaximumCharacters;
                NewUdfSetupTable.Items[i].Owner.MinimumCharacters=aUdfSetupTable.Items[i].Owner.MinimumCharacters;
                NewUdfSetupTable.Items[i].Owner.Value=aUdfSetupTable.Items[i].Owner.Value;
                NewUdfSetupTable.Items[i].Owner.Key = aUdfSetupTable.Items[i].Owner.Key;
                NewUdfSetupTable.Items[i].Owner.OptionListDefined = aUdfSetupTable.Items[i].Owner.OptionListDefined;
                NewUdfSetupTable.Items[i].Owner.OptionListExclusive = aUdfSetupTable.Items[i].Owner.OptionListExclusive;
                NewUdfSetupTable.Items[i].Owner.Mandatory = aUdfSetupTable.Items[i].Owner.Mandatory;
                NewUdfSetupTable.Items[i].Owner.OptionListId = aUdfSetupTable.Items[i].Owner.OptionListId;
                NewUdfSetupTable.Items[i].Owner.ResourceId = aUdfSetupTable.Items[i].Owner.ResourceId;
                NewUdfSetupTable.Items[i].Owner.Modifiable = aUdfSetupTable.Items[i].Owner.Modifiable;
                NewUdfSetupTable.Items[i].Owner.FieldLabel = aUdfSetupTable.Items[i].Owner.FieldLabel;
                NewUdfSetupTable.Items[i].Owner.FieldName = aUdfSetupTable.Items[i].Owner.FieldName;
                NewUdfSetupTable.Items[i].Owner.Tag = aUdfSetupTable.Items[i].Owner.Tag;
                // ReadAccess also uses the fifteen-property text shape, and is copied in the same
                // order as Owner above.
                NewUdfSetupTable.Items[i].ReadAccess.MustBeUserOrGroupKey=aUdfSetupTable.Items[i].ReadAccess.MustBeUserOrGroupKey;
                NewUdfSetupTable.Items[i].ReadAccess.MustBeUserKey=aUdfSetupTable.Items[i].ReadAccess.MustBeUserKey;
                NewUdfSetupTable.Items[i].ReadAccess.MaximumCharacters=aUdfSetupTable.Items[i].ReadAccess.MaximumCharacters;
                NewUdfSetupTable.Items[i].ReadAccess.MinimumCharacters=aUdfSetupTable.Items[i].ReadAccess.MinimumCharacters;
                NewUdfSetupTable.Items[i].ReadAccess.Value=aUdfSetupTable.Items[i].ReadAccess.Value;
                NewUdfSetupTable.Items[i].ReadAccess.Key = aUdfSetupTable.Items[i].ReadAccess.Key;
                NewUdfSetupTable.Items[i].ReadAccess.OptionListDefined = aUdfSetupTable.Items[i].ReadAccess.OptionListDefined;
                NewUdfSetupTable.Items[i].ReadAccess.OptionListExclusive = aUdfSetupTable.Items[i].ReadAccess.OptionListExclusive;
                NewUdfSetupTable.Items[i].ReadAccess.Mandatory = aUdfSetupTable.Items[i].ReadAccess.Mandatory;
                NewUdfSetupTable.Items[i].ReadAccess.OptionListId = aUdfSetupTable.Items[i].ReadAccess.OptionListId;
                NewUdfSetupTable.Items[i].ReadAccess.ResourceId = aUdfSetupTable.Items[i].ReadAccess.ResourceId;
                NewUdfSetupTable.Items[i].ReadAccess.Modifiable = aUdfSetupTable.Items[i].ReadAccess.Modifiable;
                NewUdfSetupTable.Items[i].ReadAccess.FieldLabel = aUdfSetupTable.Items[i].ReadAccess.FieldLabel;
                NewUdfSetupTable.Items[i].ReadAccess.FieldName = aUdfSetupTable.Items[i].ReadAccess.FieldName;
                NewUdfSetupTable.Items[i].ReadAccess.Tag = aUdfSetupTable.Items[i].ReadAccess.Tag;
                // The item's own Key is a plain property assigned directly. It is separate from
                // the Key inside each of its nine field objects and is copied last, after all of
                // them.
                NewUdfSetupTable.Items[i].Key = aUdfSetupTable.Items[i].Key;
            }
            
            // The table-level copy begins here, after every item is done. It writes into
            // sub-objects of NewUdfSetupTable in the same way, so the table's constructor must
            // already have created SingleSelection, Name and the others. SingleSelection has the
            // eleven-property value shape.
            NewUdfSetupTable.SingleSelection.Value = aUdfSetupTable.SingleSelection.Value;
            NewUdfSetupTable.SingleSelection.Key = aUdfSetupTable.SingleSelection.Key;
            NewUdfSetupTable.SingleSelection.OptionListDefined = aUdfSetupTable.SingleSelection.OptionListDefined;
            NewUdfSetupTable.SingleSelection.OptionListExclusive = aUdfSetupTable.SingleSelection.OptionListExclusive;
            NewUdfSetupTable.SingleSelection.Mandatory = aUdfSetupTable.SingleSelection.Mandatory;
            NewUdfSetupTable.SingleSelection.OptionListId = aUdfSetupTable.SingleSelection.OptionListId;
            NewUdfSetupTable.SingleSelection.ResourceId = aUdfSetupTable.SingleSelection.ResourceId;
            NewUdfSetupTable.SingleSelection.Modifiable = aUdfSetupTable.SingleSelection.Modifiable;
            NewUdfSetupTable.SingleSelection.FieldLabel = aUdfSetupTable.SingleSelection.FieldLabel;
            NewUdfSetupTable.SingleSelection.FieldName = aUdfSetupTable.SingleSelection.FieldName;
            NewUdfSetupTable.SingleSelection.Tag = aUdfSetupTable.SingleSelection.Tag;
            // The table has its own Name, AlternateSortValue, CreationDate, Creator, RequestedBy,
            // Owner and ReadAccess, shaped like the item fields of the same names. They are copied
            // from the table's objects, not from any item.
            NewUdfSetupTable.Name.MustBeUserOrGroupKey=aUdfSetupTable.Name.MustBeUserOrGroupKey;
            NewUdfSetupTable.Name.MustBeUserKey=aUdfSetupTable.Name.MustBeUserKey;
            NewUdfSetupTable.Name.MaximumCharacters=aUdfSetupTable.Name.MaximumCharacters;
            NewUdfSetupTable.Name.MinimumCharacters=aUdfSetupTable.Name.MinimumCharacters;
            NewUdfSetupTable.Name.Value=aUdfSetupTable.Name.Value;
            NewUdfSetupTable.Name.Key = aUdfSetupTable.Name.Key;
            NewUdfSetupTable.Name.OptionListDefined = aUdfSetupTable.Name.OptionListDefined;
            NewUdfSetupTable.Name.OptionListExclusive = aUdfSetupTable.Name.OptionListExclusive;
            NewUdfSetupTable.Name.Mandatory = aUdfSetupTable.Name.Mandatory;
            NewUdfSetupTable.Name.OptionListId = aUdfSetupTable.Name.OptionListId;
            NewUdfSetupTable.Name.ResourceId = aUdfSetupTable.Name.ResourceId;
            NewUdfSetupTable.Name.Modifiable = aUdfSetupTable.Name.Modifiable;
            NewUdfSetupTable.Name.FieldLabel = aUdfSetupTable.Name.FieldLabel;
            NewUdfSetupTable.Name.FieldName = aUdfSetupTable.Name.FieldName;
            NewUdfSetupTable.Name.Tag = aUdfSetupTable.Name.Tag;
            // The table-level AlternateSortValue is copied with the same fifteen assignments as
            // the table-level Name above.
            NewUdfSetupTable.AlternateSortValue.MustBeUserOrGroupKey=aUdfSetupTable.AlternateSortValue.MustBeUserOrGroupKey;
            NewUdfSetupTable.AlternateSortValue.MustBeUserKey=aUdfSetupTable.AlternateSortValue.MustBeUserKey;
            NewUdfSetupTable.AlternateSortValue.MaximumCharacters=aUdfSetupTable.AlternateSortValue.MaximumCharacters;
            NewUdfSetupTable.AlternateSortValue.MinimumCharacters=aUdfSetupTable.AlternateSortValue.MinimumCharacters;
            NewUdfSetupTable.AlternateSortValue.Value=aUdfSetupTable.AlternateSortValue.Value;
            NewUdfSetupTable.AlternateSortValue.Key = aUdfSetupTable.AlternateSortValue.Key;
            NewUdfSetupTable.AlternateSortValue.OptionListDefined = aUdfSetupTable.AlternateSortValue.OptionListDefined;
            NewUdfSetupTable.AlternateSortValue.OptionListExclusive = aUdfSetupTable.AlternateSortValue.OptionListExclusive;
            NewUdfSetupTable.AlternateSortValue.Mandatory = aUdfSetupTable.AlternateSortValue.Mandatory;
            NewUdfSetupTable.AlternateSortValue.OptionListId = aUdfSetupTable.AlternateSortValue.OptionListId;
            NewUdfSetupTable.AlternateSortValue.ResourceId = aUdfSetupTable.AlternateSortValue.ResourceId;
            NewUdfSetupTable.AlternateSortValue.Modifiable = aUdfSetupTable.AlternateSortValue.Modifiable;
            NewUdfSetupTable.AlternateSortValue.FieldLabel = aUdfSetupTable.AlternateSortValue.FieldLabel;
            NewUdfSetupTable.AlternateSortValue.FieldName = aUdfSetupTable.AlternateSortValue.FieldName;
            NewUdfSetupTable.AlternateSortValue.Tag = aUdfSetupTable.AlternateSortValue.Tag;
            // The table's CreationDate copies NullPossible, TimeValue, DateValue and Value from
            // the source table, like the per-item date field.
            NewUdfSetupTable.CreationDate.NullPossible=aUdfSetupTable.CreationDate.NullPossible;
            NewUdfSetupTable.CreationDate.TimeValue=aUdfSetupTable.CreationDate.TimeValue;
            NewUdfSetupTable.CreationDate.DateValue=aUdfSetupTable.CreationDate.DateValue;
            NewUdfSetupTable.CreationDate.Value=aUdfSetupTable.CreationDate.Value;
            NewUdfSetupTable.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewUdfSetupTable.CreationDate.Key = aUdfSetupTable.CreationDate.Key;
            NewUdfSetupTable.CreationDate.OptionListDefined = aUdfSetupTable.CreationDate.OptionListDefined;
            NewUdfSetupTable.CreationDate.OptionListExclusive = aUdfSetupTable.CreationDate.OptionListExclusive;
            NewUdfSetupTable.CreationDate.Mandatory = aUdfSetupTable.CreationDate.Mandatory;
            NewUdfSetupTable.CreationDate.OptionListId = aUdfSetupTable.CreationDate.OptionListId;
            NewUdfSetupTable.CreationDate.ResourceId = aUdfSetupTable.CreationDate.ResourceId;
            NewUdfSetupTable.CreationDate.Modifiable = aUdfSetupTable.CreationDate.Modifiable;
            NewUdfSetupTable.CreationDate.FieldLabel = aUdfSetupTable.CreationDate.FieldLabel;
            NewUdfSetupTable.CreationDate.FieldName = aUdfSetupTable.CreationDate.FieldName;
            NewUdfSetupTable.CreationDate.Tag = aUdfSetupTable.CreationDate.Tag;
            // Creator, RequestedBy, Owner and ReadAccess at table level follow, each with the
            // fifteen-property text shape.
            NewUdfSetupTable.Creator.MustBeUserOrGroupKey=aUdfSetupTable.Creator.MustBeUserOrGroupKey;
            NewUdfSetupTable.Creator.MustBeUserKey=aUdfSetupTable.Creator.MustBeUserKey;
            NewUdfSetupTable.Creator.MaximumCharacters=aUdfSetupTable.Creator.MaximumCharacters;
            NewUdfSetupTable.Creator.MinimumCharacters=aUdfSetupTable.Creator.MinimumCharacters;
            NewUdfSetupTable.Creator.Value=aUdfSetupTable.Creator.Value;
            NewUdfSetupTable.Creator.Key = aUdfSetupTable.Creator.Key;
            NewUdfSetupTable.Creator.OptionListDefined = aUdfSetupTable.Creator.OptionListDefined;
            NewUdfSetupTable.Creator.OptionListExclusive = aUdfSetupTable.Creator.OptionListExclusive;
            NewUdfSetupTable.Creator.Mandatory = aUdfSetupTable.Creator.Mandatory;
            NewUdfSetupTable.Creator.OptionListId = aUdfSetupTable.Creator.OptionListId;
            NewUdfSetupTable.Creator.ResourceId = aUdfSetupTable.Creator.ResourceId;
            NewUdfSetupTable.Creator.Modifiable = aUdfSetupTable.Creator.Modifiable;
            NewUdfSetupTable.Creator.FieldLabel = aUdfSetupTable.Creator.FieldLabel;
            NewUdfSetupTable.Creator.FieldName = aUdfSetupTable.Creator.FieldName;
            NewUdfSetupTable.Creator.Tag = aUdfSetupTable.Creator.Tag;
            // The table-level RequestedBy is copied in the same order as Creator just above.
            NewUdfSetupTable.RequestedBy.MustBeUserOrGroupKey=aUdfSetupTable.RequestedBy.MustBeUserOrGroupKey;
            NewUdfSetupTable.RequestedBy.MustBeUserKey=aUdfSetupTable.RequestedBy.MustBeUserKey;
            NewUdfSetupTable.RequestedBy.MaximumCharacters=aUdfSetupTable.RequestedBy.MaximumCharacters;
            NewUdfSetupTable.RequestedBy.MinimumCharacters=aUdfSetupTable.RequestedBy.MinimumCharacters;
            NewUdfSetupTable.RequestedBy.Value=aUdfSetupTable.RequestedBy.Value;
            NewUdfSetupTable.RequestedBy.Key = aUdfSetupTable.RequestedBy.Key;
            NewUdfSetupTable.RequestedBy.OptionListDefined = aUdfSetupTable.RequestedBy.OptionListDefined;
            NewUdfSetupTable.RequestedBy.OptionListExclusive = aUdfSetupTable.RequestedBy.OptionListExclusive;
            NewUdfSetupTable.RequestedBy.Mandatory = aUdfSetupTable.RequestedBy.Mandatory;
            NewUdfSetupTable.RequestedBy.OptionListId = aUdfSetupTable.RequestedBy.OptionListId;
            NewUdfSetupTable.RequestedBy.ResourceId = aUdfSetupTable.RequestedBy.ResourceId;
            NewUdfSetupTable.RequestedBy.Modifiable = aUdfSetupTable.RequestedBy.Modifiable;
            NewUdfSetupTable.RequestedBy.FieldLabel = aUdfSetupTable.RequestedBy.FieldLabel;
            NewUdfSetupTable.RequestedBy.FieldName = aUdfSetupTable.RequestedBy.FieldName;
            NewUdfSetupTable.RequestedBy.Tag = aUdfSetupTable.RequestedBy.Tag;
            // The table-level Owner also uses the text shape, copied from the source table's own
            // Owner.
            NewUdfSetupTable.Owner.MustBeUserOrGroupKey=aUdfSetupTable.Owner.MustBeUserOrGroupKey;
            NewUdfSetupTable.Owner.MustBeUserKey=aUdfSetupTable.Owner.MustBeUserKey;
            NewUdfSetupTable.Owner.MaximumCharacters=aUdfSetupTable.Owner.MaximumCharacters;
            NewUdfSetupTable.Owner.MinimumCharacters=aUdfSetupTable.Owner.MinimumCharacters;
            NewUdfSetupTable.Owner.Value=aUdfSetupTable.Owner.Value;
            NewUdfSetupTable.Owner.Key = aUdfSetupTable.Owner.Key;
            NewUdfSetupTable.Owner.OptionListDefined = aUdfSetupTable.Owner.OptionListDefined;
            NewUdfSetupTable.Owner.OptionListExclusive = aUdfSetupTable.Owner.OptionListExclusive;
            NewUdfSetupTable.Owner.Mandatory = aUdfSetupTable.Owner.Mandatory;
            NewUdfSetupTable.Owner.OptionListId = aUdfSetupTable.Owner.OptionListId;
            NewUdfSetupTable.Owner.ResourceId = aUdfSetupTable.Owner.ResourceId;
            NewUdfSetupTable.Owner.Modifiable = aUdfSetupTable.Owner.Modifiable;
            NewUdfSetupTable.Owner.FieldLabel = aUdfSetupTable.Owner.FieldLabel;
            NewUdfSetupTable.Owner.FieldName = aUdfSetupTable.Owner.FieldName;
            NewUdfSetupTable.Owner.Tag = aUdfSetupTable.Owner.Tag;
            // ReadAccess is the last text-shaped field copied at table level before the
            // value-shaped Mandatory and Inactive.
            NewUdfSetupTable.ReadAccess.MustBeUserOrGroupKey=aUdfSetupTable.ReadAccess.MustBeUserOrGroupKey;
            NewUdfSetupTable.ReadAccess.MustBeUserKey=aUdfSetupTable.ReadAccess.MustBeUserKey;
            NewUdfSetupTable.ReadAccess.MaximumCharacters=aUdfSetupTable.ReadAccess.MaximumCharacters;
            NewUdfSetupTable.ReadAccess.MinimumCharacters=aUdfSetupTable.ReadAccess.MinimumCharacters;
            NewUdfSetupTable.ReadAccess.Value=aUdfSetupTable.ReadAccess.Value;
            NewUdfSetupTable.ReadAccess.Key = aUdfSetupTable.ReadAccess.Key;
            NewUdfSetupTable.ReadAccess.OptionListDefined = aUdfSetupTable.ReadAccess.OptionListDefined;
            NewUdfSetupTable.ReadAccess.OptionListExclusive = aUdfSetupTable.ReadAccess.OptionListExclusive;
            NewUdfSetupTable.ReadAccess.Mandatory = aUdfSetupTable.ReadAccess.Mandatory;
            NewUdfSetupTable.ReadAccess.OptionListId = aUdfSetupTable.ReadAccess.OptionListId;
            NewUdfSetupTable.ReadAccess.ResourceId = aUdfSetupTable.ReadAccess.ResourceId;
            NewUdfSetupTable.ReadAccess.Modifiable = aUdfSetupTable.ReadAccess.Modifiable;
            NewUdfSetupTable.ReadAccess.FieldLabel = aUdfSetupTable.ReadAccess.FieldLabel;
            NewUdfSetupTable.ReadAccess.FieldName = aUdfSetupTable.ReadAccess.FieldName;
            NewUdfSetupTable.ReadAccess.Tag = aUdfSetupTable.ReadAccess.Tag;
            // The table-level Mandatory is itself a field object, so it has both a Value and its
            // own Mandatory flag. Mandatory.Value copies the field's value, Mandatory.Mandatory
            // copies the flag, and the two are copied independently.
            NewUdfSetupTable.Mandatory.Value = aUdfSetupTable.Mandatory.Value;
            NewUdfSetupTable.Mandatory.Key = aUdfSetupTable.Mandatory.Key;
            NewUdfSetupTable.Mandatory.OptionListDefined = aUdfSetupTable.Mandatory.OptionListDefined;
            NewUdfSetupTable.Mandatory.OptionListExclusive = aUdfSetupTable.Mandatory.OptionListExclusive;
            NewUdfSetupTable.Mandatory.Mandatory = aUdfSetupTable.Mandatory.Mandatory;
            NewUdfSetupTable.Mandatory.OptionListId = aUdfSetupTable.Mandatory.OptionListId;
            NewUdfSetupTable.Mandatory.ResourceId = aUdfSetupTable.Mandatory.ResourceId;
            NewUdfSetupTable.Mandatory.Modifiable = aUdfSetupTable.Mandatory.Modifiable;
            NewUdfSetupTable.Mandatory.FieldLabel = aUdfSetupTable.Mandatory.FieldLabel;
            NewUdfSetupTable.Mandatory.FieldName = aUdfSetupTable.Mandatory.FieldName;
            NewUdfSetupTable.Mandatory.Tag = aUdfSetupTable.Mandatory.Tag;
            // Inactive is the table-level name, and the items use IsInactive. It has the
            // eleven-property value shape.
            NewUdfSetupTable.Inactive.Value = aUdfSetupTable.Inactive.Value;
            NewUdfSetupTable.Inactive.Key = aUdfSetupTable.Inactive.Key;
            NewUdfSetupTable.Inactive.OptionListDefined = aUdfSetupTable.Inactive.OptionListDefined;
            NewUdfSetupTable.Inactive.OptionListExclusive = aUdfSetupTable.Inactive.OptionListExclusive;
            NewUdfSetupTable.Inactive.Mandatory = aUdfSetupTable.Inactive.Mandatory;
            NewUdfSetupTable.Inactive.OptionListId = aUdfSetupTable.Inactive.OptionListId;
            NewUdfSetupTable.Inactive.ResourceId = aUdfSetupTable.Inactive.ResourceId;
            NewUdfSetupTable.Inactive.Modifiable = aUdfSetupTable.Inactive.Modifiable;
            NewUdfSetupTable.Inactive.FieldLabel = aUdfSetupTable.Inactive.FieldLabel;
            NewUdfSetupTable.Inactive.FieldName = aUdfSetupTable.Inactive.FieldName;
            NewUdfSetupTable.Inactive.Tag = aUdfSetupTable.Inactive.Tag;
            // ParentFolder appears only at table level, with the fifteen-property text shape.
            NewUdfSetupTable.ParentFolder.MustBeUserOrGroupKey=aUdfSetupTable.ParentFolder.MustBeUserOrGroupKey;
            NewUdfSetupTable.ParentFolder.MustBeUserKey=aUdfSetupTable.ParentFolder.MustBeUserKey;
            NewUdfSetupTable.ParentFolder.MaximumCharacters=aUdfSetupTable.ParentFolder.MaximumCharacters;
            NewUdfSetupTable.ParentFolder.MinimumCharacters=aUdfSetupTable.ParentFolder.MinimumCharacters;
            NewUdfSetupTable.ParentFolder.Value=aUdfSetupTable.ParentFolder.Value;
            NewUdfSetupTable.ParentFolder.Key = aUdfSetupTable.ParentFolder.Key;
            NewUdfSetupTable.ParentFolder.OptionListDefined = aUdfSetupTable.ParentFolder.OptionListDefined;
            NewUdfSetupTable.ParentFolder.OptionListExclusive = aUdfSetupTable.ParentFolder.OptionListExclusive;
            NewUdfSetupTable.ParentFolder.Mandatory = aUdfSetupTable.ParentFolder.Mandatory;
            NewUdfSetupTable.ParentFolder.OptionListId = aUdfSetupTable.ParentFolder.OptionListId;
            NewUdfSetupTable.ParentFolder.ResourceId = aUdfSetupTable.ParentFolder.ResourceId;
            NewUdfSetupTable.ParentFolder.Modifiable = aUdfSetupTable.ParentFolder.Modifiable;
            NewUdfSetupTable.ParentFolder.FieldLabel = aUdfSetupTable.ParentFolder.FieldLabel;
            NewUdfSetupTable.ParentFolder.FieldName = aUdfSetupTable.ParentFolder.FieldName;
            NewUdfSetupTable.ParentFolder.Tag = aUdfSetupTable.ParentFolder.Tag;
            // Company, Individual and Contact appear only at table level, each copied with the
            // eleven-property value shape.
            NewUdfSetupTable.Company.Value = aUdfSetupTable.Company.Value;
            NewUdfSetupTable.Company.Key = aUdfSetupTable.Company.Key;
            NewUdfSetupTable.Company.OptionListDefined = aUdfSetupTable.Company.OptionListDefined;
            NewUdfSetupTable.Company.OptionListExclusive = aUdfSetupTable.Company.OptionListExclusive;
            NewUdfSetupTable.Company.Mandatory = aUdfSetupTable.Company.Mandatory;
            NewUdfSetupTable.Company.OptionListId = aUdfSetupTable.Company.OptionListId;
            NewUdfSetupTable.Company.ResourceId = aUdfSetupTable.Company.ResourceId;
            NewUdfSetupTable.Company.Modifiable = aUdfSetupTable.Company.Modifiable;
            NewUdfSetupTable.Company.FieldLabel = aUdfSetupTable.Company.FieldLabel;
            NewUdfSetupTable.Company.FieldName = aUdfSetupTable.Company.FieldName;
            NewUdfSetupTable.Company.Tag = aUdfSetupTable.Company.Tag;
            // Individual is copied with the same eleven assignments, in the same order, as
            // Company.
            NewUdfSetupTable.Individual.Value = aUdfSetupTable.Individual.Value;
            NewUdfSetupTable.Individual.Key = aUdfSetupTable.Individual.Key;
            NewUdfSetupTable.Individual.OptionListDefined = aUdfSetupTable.Individual.OptionListDefined;
            NewUdfSetupTable.Individual.OptionListExclusive = aUdfSetupTable.Individual.OptionListExclusive;
            NewUdfSetupTable.Individual.Mandatory = aUdfSetupTable.Individual.Mandatory;
            NewUdfSetupTable.Individual.OptionListId = aUdfSetupTable.Individual.OptionListId;
            NewUdfSetupTable.Individual.ResourceId = aUdfSetupTable.Individual.ResourceId;
            NewUdfSetupTable.Individual.Modifiable = aUdfSetupTable.Individual.Modifiable;
            NewUdfSetupTable.Individual.FieldLabel = aUdfSetupTable.Individual.FieldLabel;
            NewUdfSetupTable.Individual.FieldName = aUdfSetupTable.Individual.FieldName;
            NewUdfSetupTable.Individual.Tag = aUdfSetupTable.Individual.Tag;
            // Contact is the last field object copied; everything after it is assigned whole.
            NewUdfSetupTable.Contact.Value = aUdfSetupTable.Contact.Value;
            NewUdfSetupTable.Contact.Key = aUdfSetupTable.Contact.Key;
            NewUdfSetupTable.Contact.OptionListDefined = aUdfSetupTable.Contact.OptionListDefined;
            NewUdfSetupTable.Contact.OptionListExclusive = aUdfSetupTable.Contact.OptionListExclusive;
            NewUdfSetupTable.Contact.Mandatory = aUdfSetupTable.Contact.Mandatory;
            NewUdfSetupTable.Contact.OptionListId = aUdfSetupTable.Contact.OptionListId;
            NewUdfSetupTable.Contact.ResourceId = aUdfSetupTable.Contact.ResourceId;
            NewUdfSetupTable.Contact.Modifiable = aUdfSetupTable.Contact.Modifiable;
            NewUdfSetupTable.Contact.FieldLabel = aUdfSetupTable.Contact.FieldLabel;
            NewUdfSetupTable.Contact.FieldName = aUdfSetupTable.Contact.FieldName;
            NewUdfSetupTable.Contact.Tag = aUdfSetupTable.Contact.Tag;
            // The remaining members are assigned in a single step each, with no sub-properties
            // copied, unlike the field objects above.
            NewUdfSetupTable.ToContact = aUdfSetupTable.ToContact;
            NewUdfSetupTable.ToIndividual = aUdfSetupTable.ToIndividual;
            NewUdfSetupTable.ToCompany = aUdfSetupTable.ToCompany;
            // ForResult through ForAbEntry are six separate members, each copied straight from the
            // source table.
            NewUdfSetupTable.ForResult = aUdfSetupTable.ForResult;
            NewUdfSetupTable.ForUser = aUdfSetupTable.ForUser;
            NewUdfSetupTable.ForCampaign = aUdfSetupTable.ForCampaign;
            NewUdfSetupTable.ForCSCase = aUdfSetupTable.ForCSCase;
            NewUdfSetupTable.ForOpportunity = aUdfSetupTable.ForOpportunity;
            NewUdfSetupTable.ForAbEntry = aUdfSetupTable.ForAbEntry;
            // Deletable is taken from the source table, so whatever the data constructor sets is
            // what the client sees.
            NewUdfSetupTable.Deletable = aUdfSetupTable.Deletable;
            // The table's own Key is the last assignment. Reaching it means every copy above
            // completed and ok is still true.
            NewUdfSetupTable.Key = aUdfSetupTable.Key;
        }
        catch (MxException ex)
        {
            // Only MxException is handled. ok becomes false, and whatever the copy had reached
            // before the throw stays in NewUdfSetupTable.
            ok = false;

            // A new ErrorMessage is created for each failure. Since errMsg is null on every
            // successful return, a non-null errMsg and a false result always come together.
            errMsg = new ErrorMessage();

            // Only ErrorDetail and ErrorMessage from the exception reach the client; no other
            // exception data is copied into the result.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;                    
        }

        // This is the single exit point. The bool tells the caller which out parameter to read:
        // NewUdfSetupTable when true, errMsg when false.
        return ok;
    }
}
