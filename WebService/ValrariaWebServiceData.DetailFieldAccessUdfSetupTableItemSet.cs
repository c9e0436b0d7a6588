/*
 * Pushes a caller's array of udf setup table items into Valraria through a DetailFieldAccess, then
 * rewrites that same array with the items as the list holds them after the call. Each web-service
 * item is first copied into a new Valraria.Data.UdfSetupTableItem in a UdfSetupTableItemList, but
 * only for fields the new item reports as Modifiable. The list and the setup table key then go to
 * DetailFieldAccess.UdfSetupTableItemSet. Afterwards each list entry, with its field constraints,
 * is copied back into a fresh web-service object at the same index. An MxException turns into a
 * false return with errMsg filled; other exceptions leave the method.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Valraria.Data;

/// <summary>
/// ValrariaWebService resource API for integrating Valraria CRM with other applications via a web service interface.
/// This API exposes a subset of the MxConfig data model in Valraria CRM.  All of the MxConfig methods that take a
/// ValrariaOleDbConnection parameter have been changed to take a string parameter for the login string which will be
/// used to create the ValrariaOleDbConnection.  Also, each method call performs the necessary action of connecting to
/// Valraria, logging in, doing the operation, logging out and disconnecting from Valraria.  This is to simplify the
/// integration with the web service.
/// </summary>
/// 
/// <remarks>
/// Methods for Activity and Udf Setup Tables are implemented in reference to the VALRARIA Activity API
/// documentation packaged with Valraria CRM.
/// </remarks>
/// 
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Retrieves and sets details on udf table items based on the parameters specified.
    /// </summary>
    /// <param name="sLoginString">Valraria login string</param>
    /// <param name="udfSetupKey">The key for the table that the udf table item belongs to</param>
    /// <param name="itemList">Item for Udf setup tables</param>
    /// <param name="errMsg">The error return value if an error occurred</param>   
    /// <returns>Success or failure</returns>
    [WebMethod]
    public bool DetailFieldAccessUdfSetupTableItemSet(String sLoginString, String udfSetupKey, ref UdfSetupTableItem[] itemList, out ErrorMessage errMsg)
    {
        // Only the MxException handler sets this to false, so any run that gets through the try
        // returns true, including one with an empty itemList where both loops do nothing and the
        // set call gets an empty list.
        bool success = true;
        // errMsg is an out parameter, so it must be assigned on every path; callers get null here
        // whenever the call succeeds.
        errMsg = null;
        try
        {
            // A DetailFieldAccess is created from the address book master with the caller's login
            // string, and the set call below goes through it.
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.DetailFieldAccess detailFieldAccess = addressBookMaster.CreateDetailFieldAccess(sLoginString);
            // Field labels are not requested, so the FieldLabel values copied back at the end are
            // whatever the list items carry with this flag turned off.
            detailFieldAccess.PopulateFieldLabels = false;//don't populate field labels

            // The list starts empty and gets one entry per input item in input order, which is
            // what lets the copy-back loop pair list index i with itemList index i.
            Valraria.Data.UdfSetupTableItemList list = new Valraria.Data.UdfSetupTableItemList();

            // _1mxItem holds the list entry being copied back in the second loop;
            // _1mxItemListIndex holds the position list.Add returned for the entry being filled in
            // the first loop.
            Valraria.Data.UdfSetupTableItem _1mxItem;
            int _1mxItemListIndex;

            // A null itemList, or a null element in it, throws here or at the first member access,
            // and that exception is not an MxException, so it leaves the method instead of setting
            // errMsg.
            foreach (UdfSetupTableItem wsItem in itemList)
            {

                _1mxItemListIndex = 0;

                // list.Add returns the index of the new default item, and every write below goes
                // through that index, so fields that are skipped keep the values a new Valraria
                // item starts with.
                _1mxItemListIndex = list.Add(new Valraria.Data.UdfSetupTableItem());

                // The key is applied only when it is non-null and non-empty; an item sent with Key
                // null or "" keeps whatever key the new object was created with.
                if (wsItem.Key != null && wsItem.Key.Length > 0)
                    list[_1mxItemListIndex].ResetKey(wsItem.Key);

                // Fields are copied only when the new item reports them modifiable, and others are
                // dropped silently whatever the caller sent. A null Value is skipped, so null
                // means leave the default, but Tag is copied unconditionally, null included.
                if (list[_1mxItemListIndex].Name.Modifiable)
                {
                    if (wsItem.Name.Value != null)
                        list[_1mxItemListIndex].Name.Value = wsItem.Name.Value;
                    list[_1mxItemListIndex].Name.Tag = wsItem.Name.Tag;
                }//if (Name.Modifiable)
                // Same pattern as Name: a null Value is skipped while Tag is always copied when
                // the field is modifiable.
                if (list[_1mxItemListIndex].AlternateSortValue.Modifiable)
                {
                    if (wsItem.AlternateSortValue.Value != null)
                        list[_1mxItemListIndex].AlternateSortValue.Value = wsItem.AlternateSortValue.Value;
                    list[_1mxItemListIndex].AlternateSortValue.Tag = wsItem.AlternateSortValue.Tag;
                }//if (AlternateSortValue.Modifiable)
                // CreationDate takes three inputs in a fixed order, TimeValue, then DateValue,
                // then Value, each skipped when null. A non-null Value is therefore written after
                // the separate time and date parts.
                if (list[_1mxItemListIndex].CreationDate.Modifiable)
                {
                    if (wsItem.CreationDate.TimeValue != null)
                        list[_1mxItemListIndex].CreationDate.TimeValue = wsItem.CreationDate.TimeValue;
                    if (wsItem.CreationDate.DateValue != null)
                        list[_1mxItemListIndex].CreationDate.DateValue = wsItem.CreationDate.DateValue;
                    if (wsItem.CreationDate.Value != null)
                        list[_1mxItemListIndex].CreationDate.Value = wsItem.CreationDate.Value;
                    list[_1mxItemListIndex].CreationDate.Tag = wsItem.CreationDate.Tag;
                }//if (CreationDate.Modifiable)
                // Same null-skip pattern as Name: only a non-null Value is written, and Tag always
                // is.
                if (list[_1mxItemListIndex].Creator.Modifiable)
                {
                    if (wsItem.Creator.Value != null)
                        list[_1mxItemListIndex].Creator.Value = wsItem.Creator.Value;
                    list[_1mxItemListIndex].Creator.Tag = wsItem.Creator.Tag;
                }//if (Creator.Modifiable)
                // Same null-skip pattern as Name for RequestedBy.
                if (list[_1mxItemListIndex].RequestedBy.Modifiable)
                {
                    if (wsItem.RequestedBy.Value != null)
                        list[_1mxItemListIndex].RequestedBy.Value = wsItem.RequestedBy.Value;
                    list[_1mxItemListIndex].RequestedBy.Tag = wsItem.RequestedBy.Tag;
                }//if (RequestedBy.Modifiable)
                // Unlike the fields above, Value has no null check, so whenever the field is
                // modifiable the caller's value replaces the new item's value as it stands.
                if (list[_1mxItemListIndex].IsSystemField.Modifiable)
                {
                    list[_1mxItemListIndex].IsSystemField.Value = wsItem.IsSystemField.Value;
                    list[_1mxItemListIndex].IsSystemField.Tag = wsItem.IsSystemField.Tag;
                }//if (IsSystemField.Modifiable)
                // As with IsSystemField, Value is copied with no null check when the field is
                // modifiable.
                if (list[_1mxItemListIndex].IsInactive.Modifiable)
                {
                    list[_1mxItemListIndex].IsInactive.Value = wsItem.IsInactive.Value;
                    list[_1mxItemListIndex].IsInactive.Tag = wsItem.IsInactive.Tag;
                }//if (IsInactive.Modifiable)
                // Same null-skip pattern as Name for Owner.
                if (list[_1mxItemListIndex].Owner.Modifiable)
                {
                    if (wsItem.Owner.Value != null)
                        list[_1mxItemListIndex].Owner.Value = wsItem.Owner.Value;
                    list[_1mxItemListIndex].Owner.Tag = wsItem.Owner.Tag;
                }//if (Owner.Modifiable)
                // Same null-skip pattern for ReadAccess; this is the last field converted before
                // the list is handed to the set call.
                if (list[_1mxItemListIndex].ReadAccess.Modifiable)
                {
                    if (wsItem.ReadAccess.Value != null)
                        list[_1mxItemListIndex].ReadAccess.Value = wsItem.ReadAccess.Value;
                    list[_1mxItemListIndex].ReadAccess.Tag = wsItem.ReadAccess.Tag;
                }//if (ReadAccess.Modifiable)
            }//foreach (UdfSetupTableItem wsItem in itemList)
             //end convert from web service object list to mxObject list

            detailFieldAccess.UdfSetupTableItemSet(udfSetupKey, list);

            //begin set mxObject full data into itemList        
            for (Int32 i = 0; i < list.Count; ++i)
            {
                //retrieve all data from List (mxObject list) and set into itemList
                _1mxItem = list[i];

                // Each slot gets a new object, so nothing from the caller's original item survives
                // except through the list. Indexing itemList by i relies on list holding exactly
                // the entries added above, one per input item in the same order.
                itemList[i] = new UdfSetupTableItem();

                // Each field block copies the constraints the list entry reports (modifiability,
                // user or group key rules, character limits, option list settings, mandatory flag,
                // resource id, label and name) together with its value and key, so the returned
                // item carries both content and editing rules.
                itemList[i].Name.Modifiable = _1mxItem.Name.Modifiable;
                itemList[i].Name.MustBeUserOrGroupKey = _1mxItem.Name.MustBeUserOrGroupKey;
                itemList[i].Name.MustBeUserKey = _1mxItem.Name.MustBeUserKey;
                itemList[i].Name.MaximumCharacters = _1mxItem.Name.MaximumCharacters;
                itemList[i].Name.MinimumCharacters = _1mxItem.Name.MinimumCharacters;
                itemList[i].Name.Value = _1mxItem.Name.Value;
                itemList[i].Name.Key = _1mxItem.Name.Key;
                itemList[i].Name.OptionListDefined = _1mxItem.Name.OptionListDefined;
                itemList[i].Name.OptionListExclusive = _1mxItem.Name.OptionListExclusive;
                itemList[i].Name.Mandatory = _1mxItem.Name.Mandatory;
                itemList[i].Name.OptionListId = _1mxItem.Name.OptionListId;
                itemList[i].Name.ResourceId = _1mxItem.Name.ResourceId;
                itemList[i].Name.FieldLabel = _1mxItem.Name.FieldLabel;
                itemList[i].Name.FieldName = _1mxItem.Name.FieldName;
                itemList[i].Name.Tag = _1mxItem.Name.Tag;

                // Same set of properties as Name, read from the list entry after the set call.
                itemList[i].AlternateSortValue.Modifiable = _1mxItem.AlternateSortValue.Modifiable;
                itemList[i].AlternateSortValue.MustBeUserOrGroupKey = _1mxItem.AlternateSortValue.MustBeUserOrGroupKey;
                itemList[i].AlternateSortValue.MustBeUserKey = _1mxItem.AlternateSortValue.MustBeUserKey;
                itemList[i].AlternateSortValue.MaximumCharacters = _1mxItem.AlternateSortValue.MaximumCharacters;
                itemList[i].AlternateSortValue.MinimumCharacters = _1mxItem.AlternateSortValue.MinimumCharacters;
                itemList[i].AlternateSortValue.Value = _1mxItem.AlternateSortValue.Value;
                itemList[i].AlternateSortValue.Key = _1mxItem.AlternateSortValue.Key;
                itemList[i].AlternateSortValue.OptionListDefined = _1mxItem.AlternateSortValue.OptionListDefined;
                itemList[i].AlternateSortValue.OptionListExclusive = _1mxItem.AlternateSortValue.OptionListExclusive;
                itemList[i].AlternateSortValue.Mandatory = _1mxItem.AlternateSortValue.Mandatory;
                itemList[i].AlternateSortValue.OptionListId = _1mxItem.AlternateSortValue.OptionListId;
                itemList[i].AlternateSortValue.ResourceId = _1mxItem.AlternateSortValue.ResourceId;
                itemList[i].AlternateSortValue.FieldLabel = _1mxItem.AlternateSortValue.FieldLabel;
                itemList[i].AlternateSortValue.FieldName = _1mxItem.AlternateSortValue.FieldName;
                itemList[i].AlternateSortValue.Tag = _1mxItem.AlternateSortValue.Tag;

                // CreationDate has NullPossible and separate TimeValue and DateValue instead of
                // the character limits and user-key rules of the text fields.
                itemList[i].CreationDate.Modifiable = _1mxItem.CreationDate.Modifiable;
                itemList[i].CreationDate.NullPossible = _1mxItem.CreationDate.NullPossible;
                itemList[i].CreationDate.TimeValue = _1mxItem.CreationDate.TimeValue;
                itemList[i].CreationDate.DateValue = _1mxItem.CreationDate.DateValue;
                itemList[i].CreationDate.Value = _1mxItem.CreationDate.Value;
                // The pattern is read from the static Valraria.Data.MxDateTime and not from the
                // list entry, so every returned item gets the same value.
                itemList[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                itemList[i].CreationDate.Key = _1mxItem.CreationDate.Key;
                itemList[i].CreationDate.OptionListDefined = _1mxItem.CreationDate.OptionListDefined;
                itemList[i].CreationDate.OptionListExclusive = _1mxItem.CreationDate.OptionListExclusive;
                itemList[i].CreationDate.Mandatory = _1mxItem.CreationDate.Mandatory;
                itemList[i].CreationDate.OptionListId = _1mxItem.CreationDate.OptionListId;
                itemList[i].CreationDate.ResourceId = _1mxItem.CreationDate.ResourceId;
                itemList[i].CreationDate.FieldLabel = _1mxItem.CreationDate.FieldLabel;
                itemList[i].CreationDate.FieldName = _1mxItem.CreationDate.FieldName;
                itemList[i].CreationDate.Tag = _1mxItem.CreationDate.Tag;

                // Same set of properties as Name, for Creator.
                itemList[i].Creator.Modifiable = _1mxItem.Creator.Modifiable;
                itemList[i].Creator.MustBeUserOrGroupKey = _1mxItem.Creator.MustBeUserOrGroupKey;
                itemList[i].Creator.MustBeUserKey = _1mxItem.Creator.MustBeUserKey;
                itemList[i].Creator.MaximumCharacters = _1mxItem.Creator.MaximumCharacters;
                itemList[i].Creator.MinimumCharacters = _1mxItem.Creator.MinimumCharacters;
                itemList[i].Creator.Value = _1mxItem.Creator.Value;
                itemList[i].Creator.Key = _1mxItem.Creator.Key;
                itemList[i].Creator.OptionListDefined = _1mxItem.Creator.OptionListDefined;
                itemList[i].Creator.OptionListExclusive = _1mxItem.Creator.OptionListExclusive;
                itemList[i].Creator.Mandatory = _1mxItem.Creator.Mandatory;
                itemList[i].Creator.OptionListId = _1mxItem.Creator.OptionListId;
                itemList[i].Creator.ResourceId = _1mxItem.Creator.ResourceId;
                itemList[i].Creator.FieldLabel = _1mxItem.Creator.FieldLabel;
                itemList[i].Creator.FieldName = _1mxItem.Creator.FieldName;
                itemList[i].Creator.Tag = _1mxItem.Creator.Tag;

                // Same set of properties as Name, for RequestedBy.
                itemList[i].RequestedBy.Modifiable = _1mxItem.RequestedBy.Modifiable;
                itemList[i].RequestedBy.MustBeUserOrGroupKey = _1mxItem.RequestedBy.MustBeUserOrGroupKey;
                itemList[i].RequestedBy.MustBeUserKey = _1mxItem.RequestedBy.MustBeUserKey;
                itemList[i].RequestedBy.MaximumCharacters = _1mxItem.RequestedBy.MaximumCharacters;
                itemList[i].RequestedBy.MinimumCharacters = _1mxItem.RequestedBy.MinimumCharacters;
                itemList[i].RequestedBy.Value = _1mxItem.RequestedBy.Value;
                itemList[i].RequestedBy.Key = _1mxItem.RequestedBy.Key;
                itemList[i].RequestedBy.OptionListDefined = _1mxItem.RequestedBy.OptionListDefined;
                itemList[i].RequestedBy.OptionListExclusive = _1mxItem.RequestedBy.OptionListExclusive;
                itemList[i].RequestedBy.Mandatory = _1mxItem.RequestedBy.Mandatory;
                itemList[i].RequestedBy.OptionListId = _1mxItem.RequestedBy.OptionListId;
                itemList[i].RequestedBy.ResourceId = _1mxItem.RequestedBy.ResourceId;
                itemList[i].RequestedBy.FieldLabel = _1mxItem.RequestedBy.FieldLabel;
                itemList[i].RequestedBy.FieldName = _1mxItem.RequestedBy.FieldName;
                itemList[i].RequestedBy.Tag = _1mxItem.RequestedBy.Tag;

                // IsSystemField, like IsInactive below, carries no character limits or user-key
                // rules, only the value, key, option list settings, mandatory flag, ids, label,
                // name and tag.
                itemList[i].IsSystemField.Modifiable = _1mxItem.IsSystemField.Modifiable;
                itemList[i].IsSystemField.Value = _1mxItem.IsSystemField.Value;
                itemList[i].IsSystemField.Key = _1mxItem.IsSystemField.Key;
                itemList[i].IsSystemField.OptionListDefined = _1mxItem.IsSystemField.OptionListDefined;
                itemList[i].IsSystemField.OptionListExclusive = _1mxItem.IsSystemField.OptionListExclusive;
                itemList[i].IsSystemField.Mandatory = _1mxItem.IsSystemField.Mandatory;
                itemList[i].IsSystemField.OptionListId = _1mxItem.IsSystemField.OptionListId;
                itemList[i].IsSystemField.ResourceId = _1mxItem.IsSystemField.ResourceId;
                itemList[i].IsSystemField.FieldLabel = _1mxItem.IsSystemField.FieldLabel;
                itemList[i].IsSystemField.FieldName = _1mxItem.IsSystemField.FieldName;
                itemList[i].IsSystemField.Tag = _1mxItem.IsSystemField.Tag;

                // Same reduced set of properties as IsSystemField.
                itemList[i].IsInactive.Modifiable = _1mxItem.IsInactive.Modifiable;
                itemList[i].IsInactive.Value = _1mxItem.IsInactive.Value;
                itemList[i].IsInactive.Key = _1mxItem.IsInactive.Key;
                itemList[i].IsInactive.OptionListDefined = _1mxItem.IsInactive.OptionListDefined;
                itemList[i].IsInactive.OptionListExclusive = _1mxItem.IsInactive.OptionListExclusive;
                itemList[i].IsInactive.Mandatory = _1mxItem.IsInactive.Mandatory;
                itemList[i].IsInactive.OptionListId = _1mxItem.IsInactive.OptionListId;
                itemList[i].IsInactive.ResourceId = _1mxItem.IsInactive.ResourceId;
                itemList[i].IsInactive.FieldLabel = _1mxItem.IsInactive.FieldLabel;
                itemList[i].IsInactive.FieldName = _1mxItem.IsInactive.FieldName;
                itemList[i].IsInactive.Tag = _1mxItem.IsInactive.Tag;

                // Same full set of properties as Name, for Owner.
                itemList[i].Owner.Modifiable = _1mxItem.Owner.Modifiable;
                itemList[i].Owner.MustBeUserOrGroupKey = _1mxItem.Owner.MustBeUserOrGroupKey;
                itemList[i].Owner.MustBeUserKey = _1mxItem.Owner.MustBeUserKey;
                itemList[i].Owner.MaximumCharacters = _1mxItem.Owner.MaximumCharacters;
                itemList[i].Owner.MinimumCharacters = _1mxItem.Owner.MinimumCharacters;
                itemList[i].Owner.Value = _1mxItem.Owner.Value;
                itemList[i].Owner.Key = _1mxItem.Owner.Key;
                itemList[i].Owner.OptionListDefined = _1mxItem.Owner.OptionListDefined;
                itemList[i].Owner.OptionListExclusive = _1mxItem.Owner.OptionListExclusive;
                itemList[i].Owner.Mandatory = _1mxItem.Owner.Mandatory;
                itemList[i].Owner.OptionListId = _1mxItem.Owner.OptionListId;
                itemList[i].Owner.ResourceId = _1mxItem.Owner.ResourceId;
                itemList[i].Owner.FieldLabel = _1mxItem.Owner.FieldLabel;
                itemList[i].Owner.FieldName = _1mxItem.Owner.FieldName;
                itemList[i].Owner.Tag = _1mxItem.Owner.Tag;

                // Same full set of properties as Name, for ReadAccess.
                itemList[i].ReadAccess.Modifiable = _1mxItem.ReadAccess.Modifiable;
                itemList[i].ReadAccess.MustBeUserOrGroupKey = _1mxItem.ReadAccess.MustBeUserOrGroupKey;
                itemList[i].ReadAccess.MustBeUserKey = _1mxItem.ReadAccess.MustBeUserKey;
                itemList[i].ReadAccess.MaximumCharacters = _1mxItem.ReadAccess.MaximumCharacters;
                itemList[i].ReadAccess.MinimumCharacters = _1mxItem.ReadAccess.MinimumCharacters;
                itemList[i].ReadAccess.Value = _1mxItem.ReadAccess.Value;
                itemList[i].ReadAccess.Key = _1mxItem.ReadAccess.Key;
                itemList[i].ReadAccess.OptionListDefined = _1mxItem.ReadAccess.OptionListDefined;
                itemList[i].ReadAccess.OptionListExclusive = _1mxItem.ReadAccess.OptionListExclusive;
                itemList[i].ReadAccess.Mandatory = _1mxItem.ReadAccess.Mandatory;
                itemList[i].ReadAccess.OptionListId = _1mxItem.ReadAccess.OptionListId;
                itemList[i].ReadAccess.ResourceId = _1mxItem.ReadAccess.ResourceId;
                itemList[i].ReadAccess.FieldLabel = _1mxItem.ReadAccess.FieldLabel;
                itemList[i].ReadAccess.FieldName = _1mxItem.ReadAccess.FieldName;
                itemList[i].ReadAccess.Tag = _1mxItem.ReadAccess.Tag;

                // The item's own key is read from the list entry after the set call. An item sent
                // with an empty Key gets back whatever key the entry holds at that point, not the
                // "" it was sent with.
                itemList[i].Key = _1mxItem.Key;
            }
            //end set mxObject full data into itemList
        }//try
        catch (MxException ex)
        {
            // Only MxException is handled here. If it is raised before the copy-back loop,
            // itemList stays exactly as the caller sent it. If it is raised inside the loop at
            // index 2 of 5, slots 0 and 1 already hold new objects, slot 2 may be partly filled,
            // and 3 and 4 are unchanged.
            success = false;
            // A new ErrorMessage is built from the exception's own detail and message, so the
            // caller sees the library's text and not a message made up here.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // true means the whole try ran; false means an MxException was caught and errMsg is
        // non-null.
        return success;
    }
}
