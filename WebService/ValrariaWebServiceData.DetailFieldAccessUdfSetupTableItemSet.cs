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
        // The method reports failure only through MxException; any other exception escapes to the
        // ASMX layer and reaches the caller as a SOAP fault, with errMsg left unset.
        bool success = true;
        errMsg = null;
        try
        {
            // One field-access object is created per call from the caller's login string; no
            // connection state is kept between calls.
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.DetailFieldAccess detailFieldAccess = addressBookMaster.CreateDetailFieldAccess(sLoginString);
            detailFieldAccess.PopulateFieldLabels = false;//don't populate field labels

            Valraria.Data.UdfSetupTableItemList list = new Valraria.Data.UdfSetupTableItemList();

            Valraria.Data.UdfSetupTableItem item;
            int index;

            // A null itemList throws NullReferenceException here, which is not an MxException and
            // so is not caught. An empty array saves an empty list and returns true with itemList
            // unchanged.
            foreach (UdfSetupTableItem wsItem in itemList)
            {

                // This zero is overwritten by list.Add on the next line and has no effect.
                index = 0;

                // Entries are appended in the same order as itemList, so index i in list lines up
                // with itemList[i] when results are written back after the save.
                index = list.Add(new Valraria.Data.UdfSetupTableItem());

                // A null or empty key leaves the new entry keyless, so the save treats it as a new
                // table item; a non-empty key points the entry at an existing item instead.
                if (wsItem.Key != null && wsItem.Key.Length > 0)
                    list[index].ResetKey(wsItem.Key);

                // Each field is copied only when the fresh CRM object marks it modifiable; values
                // the caller sends for read-only fields are dropped silently rather than rejected.
                if (list[index].Name.Modifiable)
                {
                    // A null incoming value keeps the CRM object's default instead of overwriting
                    // it, so a client cannot clear a field by sending null.
                    if (wsItem.Name.Value != null)
                        list[index].Name.Value = wsItem.Name.Value;
                    // Unlike Value, Tag is copied even when it is null, so whatever tag the caller
                    // sends always replaces the default.
                    list[index].Name.Tag = wsItem.Name.Tag;
                }//if (Name.Modifiable)
                if (list[index].AlternateSortValue.Modifiable)
                {
                    if (wsItem.AlternateSortValue.Value != null)
                        list[index].AlternateSortValue.Value = wsItem.AlternateSortValue.Value;
                    list[index].AlternateSortValue.Tag = wsItem.AlternateSortValue.Tag;
                }//if (AlternateSortValue.Modifiable)
                if (list[index].CreationDate.Modifiable)
                {
                    // TimeValue and DateValue are assigned before Value, so when the caller sends
                    // all three, Value is applied last; reordering these steps could change which
                    // part wins.
                    if (wsItem.CreationDate.TimeValue != null)
                        list[index].CreationDate.TimeValue = wsItem.CreationDate.TimeValue;
                    if (wsItem.CreationDate.DateValue != null)
                        list[index].CreationDate.DateValue = wsItem.CreationDate.DateValue;
                    if (wsItem.CreationDate.Value != null)
                        list[index].CreationDate.Value = wsItem.CreationDate.Value;
                    list[index].CreationDate.Tag = wsItem.CreationDate.Tag;
                }//if (CreationDate.Modifiable)
                if (list[index].Creator.Modifiable)
                {
                    if (wsItem.Creator.Value != null)
                        list[index].Creator.Value = wsItem.Creator.Value;
                    list[index].Creator.Tag = wsItem.Creator.Tag;
                }//if (Creator.Modifiable)
                if (list[index].RequestedBy.Modifiable)
                {
                    if (wsItem.RequestedBy.Value != null)
                        list[index].RequestedBy.Value = wsItem.RequestedBy.Value;
                    list[index].RequestedBy.Tag = wsItem.RequestedBy.Tag;
                }//if (RequestedBy.Modifiable)
                if (list[index].IsSystemField.Modifiable)
                {
                    // The boolean flags have no null guard; whatever the caller sent, including
                    // the default false when the element is omitted, is written whenever the field
                    // is modifiable.
                    list[index].IsSystemField.Value = wsItem.IsSystemField.Value;
                    list[index].IsSystemField.Tag = wsItem.IsSystemField.Tag;
                }//if (IsSystemField.Modifiable)
                if (list[index].IsInactive.Modifiable)
                {
                    list[index].IsInactive.Value = wsItem.IsInactive.Value;
                    list[index].IsInactive.Tag = wsItem.IsInactive.Tag;
                }//if (IsInactive.Modifiable)
                if (list[index].Owner.Modifiable)
                {
                    if (wsItem.Owner.Value != null)
                        list[index].Owner.Value = wsItem.Owner.Value;
                    list[index].Owner.Tag = wsItem.Owner.Tag;
                }//if (Owner.Modifiable)
                if (list[index].ReadAccess.Modifiable)
                {
                    if (wsItem.ReadAccess.Value != null)
                        list[index].ReadAccess.Value = wsItem.ReadAccess.Value;
                    list[index].ReadAccess.Tag = wsItem.ReadAccess.Tag;
                }//if (ReadAccess.Modifiable)
            }//foreach (UdfSetupTableItem wsItem in itemList)
             //end convert from web service object list to mxObject list

            detailFieldAccess.UdfSetupTableItemSet(udfSetupKey, list);

            //begin set mxObject full data into itemList        
            for (Int32 i = 0; i < list.Count; ++i)
            {
                //retrieve all data from List (mxObject list) and set into itemList
                item = list[i];

                // Each slot gets a new object rather than being updated, so anything the caller
                // sent that the copy below does not cover is not echoed back. Writing by index
                // assumes the save kept one entry per input, in order; if list grew, itemList[i]
                // would run past the array.
                itemList[i] = new UdfSetupTableItem();

                // Every piece of field metadata is returned, not only the value, so a client can
                // read modifiability, length limits and option-list rules from the response.
                itemList[i].Name.Modifiable = item.Name.Modifiable;
                itemList[i].Name.MustBeUserOrGroupKey = item.Name.MustBeUserOrGroupKey;
                itemList[i].Name.MustBeUserKey = item.Name.MustBeUserKey;
                itemList[i].Name.MaximumCharacters = item.Name.MaximumCharacters;
                itemList[i].Name.MinimumCharacters = item.Name.MinimumCharacters;
                itemList[i].Name.Value = item.Name.Value;
                itemList[i].Name.Key = item.Name.Key;
                itemList[i].Name.OptionListDefined = item.Name.OptionListDefined;
                itemList[i].Name.OptionListExclusive = item.Name.OptionListExclusive;
                itemList[i].Name.Mandatory = item.Name.Mandatory;
                itemList[i].Name.OptionListId = item.Name.OptionListId;
                itemList[i].Name.ResourceId = item.Name.ResourceId;
                // FieldLabel is copied here even though PopulateFieldLabels was switched off
                // above, so the value returned is whatever the CRM object holds without label
                // population.
                itemList[i].Name.FieldLabel = item.Name.FieldLabel;
                itemList[i].Name.FieldName = item.Name.FieldName;
                itemList[i].Name.Tag = item.Name.Tag;

                itemList[i].AlternateSortValue.Modifiable = item.AlternateSortValue.Modifiable;
                itemList[i].AlternateSortValue.MustBeUserOrGroupKey = item.AlternateSortValue.MustBeUserOrGroupKey;
                itemList[i].AlternateSortValue.MustBeUserKey = item.AlternateSortValue.MustBeUserKey;
                itemList[i].AlternateSortValue.MaximumCharacters = item.AlternateSortValue.MaximumCharacters;
                itemList[i].AlternateSortValue.MinimumCharacters = item.AlternateSortValue.MinimumCharacters;
                itemList[i].AlternateSortValue.Value = item.AlternateSortValue.Value;
                itemList[i].AlternateSortValue.Key = item.AlternateSortValue.Key;
                itemList[i].AlternateSortValue.OptionListDefined = item.AlternateSortValue.OptionListDefined;
                itemList[i].AlternateSortValue.OptionListExclusive = item.AlternateSortValue.OptionListExclusive;
                itemList[i].AlternateSortValue.Mandatory = item.AlternateSortValue.Mandatory;
                itemList[i].AlternateSortValue.OptionListId = item.AlternateSortValue.OptionListId;
                itemList[i].AlternateSortValue.ResourceId = item.AlternateSortValue.ResourceId;
                itemList[i].AlternateSortValue.FieldLabel = item.AlternateSortValue.FieldLabel;
                itemList[i].AlternateSortValue.FieldName = item.AlternateSortValue.FieldName;
                itemList[i].AlternateSortValue.Tag = item.AlternateSortValue.Tag;

                itemList[i].CreationDate.Modifiable = item.CreationDate.Modifiable;
                itemList[i].CreationDate.NullPossible = item.CreationDate.NullPossible;
                itemList[i].CreationDate.TimeValue = item.CreationDate.TimeValue;
                itemList[i].CreationDate.DateValue = item.CreationDate.DateValue;
                itemList[i].CreationDate.Value = item.CreationDate.Value;
                // The date pattern comes from the static MxDateTime setting, not from the item, so
                // every returned item carries the same pattern.
                itemList[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                itemList[i].CreationDate.Key = item.CreationDate.Key;
                itemList[i].CreationDate.OptionListDefined = item.CreationDate.OptionListDefined;
                itemList[i].CreationDate.OptionListExclusive = item.CreationDate.OptionListExclusive;
                itemList[i].CreationDate.Mandatory = item.CreationDate.Mandatory;
                itemList[i].CreationDate.OptionListId = item.CreationDate.OptionListId;
                itemList[i].CreationDate.ResourceId = item.CreationDate.ResourceId;
                itemList[i].CreationDate.FieldLabel = item.CreationDate.FieldLabel;
                itemList[i].CreationDate.FieldName = item.CreationDate.FieldName;
                itemList[i].CreationDate.Tag = item.CreationDate.Tag;

                itemList[i].Creator.Modifiable = item.Creator.Modifiable;
                itemList[i].Creator.MustBeUserOrGroupKey = item.Creator.MustBeUserOrGroupKey;
                itemList[i].Creator.MustBeUserKey = item.Creator.MustBeUserKey;
                itemList[i].Creator.MaximumCharacters = item.Creator.MaximumCharacters;
                itemList[i].Creator.MinimumCharacters = item.Creator.MinimumCharacters;
                itemList[i].Creator.Value = item.Creator.Value;
                itemList[i].Creator.Key = item.Creator.Key;
                itemList[i].Creator.OptionListDefined = item.Creator.OptionListDefined;
                itemList[i].Creator.OptionListExclusive = item.Creator.OptionListExclusive;
                itemList[i].Creator.Mandatory = item.Creator.Mandatory;
                itemList[i].Creator.OptionListId = item.Creator.OptionListId;
                itemList[i].Creator.ResourceId = item.Creator.ResourceId;
                itemList[i].Creator.FieldLabel = item.Creator.FieldLabel;
                itemList[i].Creator.FieldName = item.Creator.FieldName;
                itemList[i].Creator.Tag = item.Creator.Tag;

                itemList[i].RequestedBy.Modifiable = item.RequestedBy.Modifiable;
                itemList[i].RequestedBy.MustBeUserOrGroupKey = item.RequestedBy.MustBeUserOrGroupKey;
                itemList[i].RequestedBy.MustBeUserKey = item.RequestedBy.MustBeUserKey;
                itemList[i].RequestedBy.MaximumCharacters = item.RequestedBy.MaximumCharacters;
                itemList[i].RequestedBy.MinimumCharacters = item.RequestedBy.MinimumCharacters;
                itemList[i].RequestedBy.Value = item.RequestedBy.Value;
                itemList[i].RequestedBy.Key = item.RequestedBy.Key;
                itemList[i].RequestedBy.OptionListDefined = item.RequestedBy.OptionListDefined;
                itemList[i].RequestedBy.OptionListExclusive = item.RequestedBy.OptionListExclusive;
                itemList[i].RequestedBy.Mandatory = item.RequestedBy.Mandatory;
                itemList[i].RequestedBy.OptionListId = item.RequestedBy.OptionListId;
                itemList[i].RequestedBy.ResourceId = item.RequestedBy.ResourceId;
                itemList[i].RequestedBy.FieldLabel = item.RequestedBy.FieldLabel;
                itemList[i].RequestedBy.FieldName = item.RequestedBy.FieldName;
                itemList[i].RequestedBy.Tag = item.RequestedBy.Tag;

                // The boolean fields have no character limits or user-key rules, so only the
                // metadata they share with the other fields is copied.
                itemList[i].IsSystemField.Modifiable = item.IsSystemField.Modifiable;
                itemList[i].IsSystemField.Value = item.IsSystemField.Value;
                itemList[i].IsSystemField.Key = item.IsSystemField.Key;
                itemList[i].IsSystemField.OptionListDefined = item.IsSystemField.OptionListDefined;
                itemList[i].IsSystemField.OptionListExclusive = item.IsSystemField.OptionListExclusive;
                itemList[i].IsSystemField.Mandatory = item.IsSystemField.Mandatory;
                itemList[i].IsSystemField.OptionListId = item.IsSystemField.OptionListId;
                itemList[i].IsSystemField.ResourceId = item.IsSystemField.ResourceId;
                itemList[i].IsSystemField.FieldLabel = item.IsSystemField.FieldLabel;
                itemList[i].IsSystemField.FieldName = item.IsSystemField.FieldName;
                itemList[i].IsSystemField.Tag = item.IsSystemField.Tag;

                itemList[i].IsInactive.Modifiable = item.IsInactive.Modifiable;
                itemList[i].IsInactive.Value = item.IsInactive.Value;
                itemList[i].IsInactive.Key = item.IsInactive.Key;
                itemList[i].IsInactive.OptionListDefined = item.IsInactive.OptionListDefined;
                itemList[i].IsInactive.OptionListExclusive = item.IsInactive.OptionListExclusive;
                itemList[i].IsInactive.Mandatory = item.IsInactive.Mandatory;
                itemList[i].IsInactive.OptionListId = item.IsInactive.OptionListId;
                itemList[i].IsInactive.ResourceId = item.IsInactive.ResourceId;
                itemList[i].IsInactive.FieldLabel = item.IsInactive.FieldLabel;
                itemList[i].IsInactive.FieldName = item.IsInactive.FieldName;
                itemList[i].IsInactive.Tag = item.IsInactive.Tag;

                itemList[i].Owner.Modifiable = item.Owner.Modifiable;
                itemList[i].Owner.MustBeUserOrGroupKey = item.Owner.MustBeUserOrGroupKey;
                itemList[i].Owner.MustBeUserKey = item.Owner.MustBeUserKey;
                itemList[i].Owner.MaximumCharacters = item.Owner.MaximumCharacters;
                itemList[i].Owner.MinimumCharacters = item.Owner.MinimumCharacters;
                itemList[i].Owner.Value = item.Owner.Value;
                itemList[i].Owner.Key = item.Owner.Key;
                itemList[i].Owner.OptionListDefined = item.Owner.OptionListDefined;
                itemList[i].Owner.OptionListExclusive = item.Owner.OptionListExclusive;
                itemList[i].Owner.Mandatory = item.Owner.Mandatory;
                itemList[i].Owner.OptionListId = item.Owner.OptionListId;
                itemList[i].Owner.ResourceId = item.Owner.ResourceId;
                itemList[i].Owner.FieldLabel = item.Owner.FieldLabel;
                itemList[i].Owner.FieldName = item.Owner.FieldName;
                itemList[i].Owner.Tag = item.Owner.Tag;

                itemList[i].ReadAccess.Modifiable = item.ReadAccess.Modifiable;
                itemList[i].ReadAccess.MustBeUserOrGroupKey = item.ReadAccess.MustBeUserOrGroupKey;
                itemList[i].ReadAccess.MustBeUserKey = item.ReadAccess.MustBeUserKey;
                itemList[i].ReadAccess.MaximumCharacters = item.ReadAccess.MaximumCharacters;
                itemList[i].ReadAccess.MinimumCharacters = item.ReadAccess.MinimumCharacters;
                itemList[i].ReadAccess.Value = item.ReadAccess.Value;
                itemList[i].ReadAccess.Key = item.ReadAccess.Key;
                itemList[i].ReadAccess.OptionListDefined = item.ReadAccess.OptionListDefined;
                itemList[i].ReadAccess.OptionListExclusive = item.ReadAccess.OptionListExclusive;
                itemList[i].ReadAccess.Mandatory = item.ReadAccess.Mandatory;
                itemList[i].ReadAccess.OptionListId = item.ReadAccess.OptionListId;
                itemList[i].ReadAccess.ResourceId = item.ReadAccess.ResourceId;
                itemList[i].ReadAccess.FieldLabel = item.ReadAccess.FieldLabel;
                itemList[i].ReadAccess.FieldName = item.ReadAccess.FieldName;
                itemList[i].ReadAccess.Tag = item.ReadAccess.Tag;

                // The item key is copied last, after the save, so new entries return the key the
                // CRM assigned and the caller can use it in later updates.
                itemList[i].Key = item.Key;
            }
            //end set mxObject full data into itemList
        }//try
        catch (MxException ex)
        {
            // If the failure happens during the write-back loop, itemList may already be partly
            // replaced with saved entries while the method still returns false.
            success = false;
            errMsg = new ErrorMessage();
            // ErrorDetail and ErrorMessage from the CRM exception are passed straight through to
            // the caller in errMsg.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // True means no MxException was raised; errMsg stays null on success, so callers should
        // check the return value before reading errMsg.
        return success;
    }
}
