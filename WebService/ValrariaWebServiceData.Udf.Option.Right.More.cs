/*
 * Exposes a set of data-layer operations as SOAP web methods on the partial ValrariaWebServiceData
 * class: reading key field definitions, listing users for a hotlist, deleting a right, updating a
 * campaign account, converting an opportunity strategy key and setting a startup view list. Every
 * method follows the same sequence. It fetches the AddressBookMaster through GetAddressBookMaster,
 * asks it for an access object bound to the caller's login string, switches off
 * PopulateFieldLabels on that object, and then makes one call. Results travel back through ref
 * parameters, and success is signalled by the bool return value. An MxException becomes false plus
 * an ErrorMessage carrying its detail and message; any other exception is not caught here and
 * leaves the method.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Collections;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// Reads the key field definitions for one list key and entry type. It returns them as a new
	/// object whose seven field descriptors (Owner, Name, Creator, RequestedBy, CreationDate,
	/// LastModifiedDate, LastModifiedBy), plus DisplayName and Key, are copied member by member
	/// from the data-layer result.
	/// </summary>
	[WebMethod]
    public new bool UdfAccessReadKeyFieldDefinitionList(string sLoginString, string sKeyFieldListKey, int iEntryType, ref KeyFieldDefinitionList ReturnValue, out ErrorMessage errMsg)
	{
		// Starts as success; only the MxException handler sets it to false, so any path that
		// reaches the return without entering that handler reports success.
		bool retValue = true;
        // An out parameter must be assigned on every path; null here means there is no error for
        // the client to read when the method returns true.
        errMsg = null;
        try
        {
            AddressBookMaster AddressBookMaster = GetAddressBookMaster();
            // The access object is bound to the caller's login string; this web method does no
            // login check of its own before making the call.
            UdfAccess UdfAccess = AddressBookMaster.CreateUdfAccess(sLoginString);
            // Set right after the access object is created and before the read, in the same way as
            // every other method in this class.
            UdfAccess.PopulateFieldLabels = false;
            // The read runs before ReturnValue is replaced, so an MxException raised here leaves
            // the caller's incoming ReturnValue exactly as it was sent.
            Valraria.Data.KeyFieldDefinitionList RetKeyFieldDefinitionList = UdfAccess.ReadKeyFieldDefinitionList(sKeyFieldListKey, iEntryType);
            // A new result object is built rather than filling the one the caller sent, and its
            // descriptors are set one property at a time. A property that exists on the data-layer
            // object but has no line below is therefore not returned to the client.
            ReturnValue = new KeyFieldDefinitionList();
            // Text descriptors (Owner, Name, Creator, RequestedBy, LastModifiedBy) copy the
            // user-or-group and user key flags and the character limits. They also copy the common
            // metadata: value, key, option list settings, mandatory and modifiable flags, resource
            // id, label, field name and tag.
            ReturnValue.Owner.MustBeUserOrGroupKey = RetKeyFieldDefinitionList.Owner.MustBeUserOrGroupKey;
            ReturnValue.Owner.MustBeUserKey = RetKeyFieldDefinitionList.Owner.MustBeUserKey;
            ReturnValue.Owner.MaximumCharacters = RetKeyFieldDefinitionList.Owner.MaximumCharacters;
            ReturnValue.Owner.MinimumCharacters = RetKeyFieldDefinitionList.Owner.MinimumCharacters;
            ReturnValue.Owner.Value = RetKeyFieldDefinitionList.Owner.Value;
            ReturnValue.Owner.Key = RetKeyFieldDefinitionList.Owner.Key;
            ReturnValue.Owner.OptionListDefined = RetKeyFieldDefinitionList.Owner.OptionListDefined;
            ReturnValue.Owner.OptionListExclusive = RetKeyFieldDefinitionList.Owner.OptionListExclusive;
            ReturnValue.Owner.Mandatory = RetKeyFieldDefinitionList.Owner.Mandatory;
            ReturnValue.Owner.OptionListId = RetKeyFieldDefinitionList.Owner.OptionListId;
            ReturnValue.Owner.ResourceId = RetKeyFieldDefinitionList.Owner.ResourceId;
            ReturnValue.Owner.Modifiable = RetKeyFieldDefinitionList.Owner.Modifiable;
            ReturnValue.Owner.FieldLabel = RetKeyFieldDefinitionList.Owner.FieldLabel;
            ReturnValue.Owner.FieldName = RetKeyFieldDefinitionList.Owner.FieldName;
            ReturnValue.Owner.Tag = RetKeyFieldDefinitionList.Owner.Tag;
            ReturnValue.Name.MustBeUserOrGroupKey = RetKeyFieldDefinitionList.Name.MustBeUserOrGroupKey;
            ReturnValue.Name.MustBeUserKey = RetKeyFieldDefinitionList.Name.MustBeUserKey;
            ReturnValue.Name.MaximumCharacters = RetKeyFieldDefinitionList.Name.MaximumCharacters;
            ReturnValue.Name.MinimumCharacters = RetKeyFieldDefinitionList.Name.MinimumCharacters;
            ReturnValue.Name.Value = RetKeyFieldDefinitionList.Name.Value;
            ReturnValue.Name.Key = RetKeyFieldDefinitionList.Name.Key;
            ReturnValue.Name.OptionListDefined = RetKeyFieldDefinitionList.Name.OptionListDefined;
            ReturnValue.Name.OptionListExclusive = RetKeyFieldDefinitionList.Name.OptionListExclusive;
            ReturnValue.Name.Mandatory = RetKeyFieldDefinitionList.Name.Mandatory;
            ReturnValue.Name.OptionListId = RetKeyFieldDefinitionList.Name.OptionListId;
            ReturnValue.Name.ResourceId = RetKeyFieldDefinitionList.Name.ResourceId;
            ReturnValue.Name.Modifiable = RetKeyFieldDefinitionList.Name.Modifiable;
            ReturnValue.Name.FieldLabel = RetKeyFieldDefinitionList.Name.FieldLabel;
            ReturnValue.Name.FieldName = RetKeyFieldDefinitionList.Name.FieldName;
            ReturnValue.Name.Tag = RetKeyFieldDefinitionList.Name.Tag;
            ReturnValue.Creator.MustBeUserOrGroupKey = RetKeyFieldDefinitionList.Creator.MustBeUserOrGroupKey;
            ReturnValue.Creator.MustBeUserKey = RetKeyFieldDefinitionList.Creator.MustBeUserKey;
            ReturnValue.Creator.MaximumCharacters = RetKeyFieldDefinitionList.Creator.MaximumCharacters;
            ReturnValue.Creator.MinimumCharacters = RetKeyFieldDefinitionList.Creator.MinimumCharacters;
            ReturnValue.Creator.Value = RetKeyFieldDefinitionList.Creator.Value;
            ReturnValue.Creator.Key = RetKeyFieldDefinitionList.Creator.Key;
            ReturnValue.Creator.OptionListDefined = RetKeyFieldDefinitionList.Creator.OptionListDefined;
            ReturnValue.Creator.OptionListExclusive = RetKeyFieldDefinitionList.Creator.OptionListExclusive;
            ReturnValue.Creator.Mandatory = RetKeyFieldDefinitionList.Creator.Mandatory;
            ReturnValue.Creator.OptionListId = RetKeyFieldDefinitionList.Creator.OptionListId;
            ReturnValue.Creator.ResourceId = RetKeyFieldDefinitionList.Creator.ResourceId;
            ReturnValue.Creator.Modifiable = RetKeyFieldDefinitionList.Creator.Modifiable;
            ReturnValue.Creator.FieldLabel = RetKeyFieldDefinitionList.Creator.FieldLabel;
            ReturnValue.Creator.FieldName = RetKeyFieldDefinitionList.Creator.FieldName;
            ReturnValue.Creator.Tag = RetKeyFieldDefinitionList.Creator.Tag;
            ReturnValue.RequestedBy.MustBeUserOrGroupKey = RetKeyFieldDefinitionList.RequestedBy.MustBeUserOrGroupKey;
            ReturnValue.RequestedBy.MustBeUserKey = RetKeyFieldDefinitionList.RequestedBy.MustBeUserKey;
            ReturnValue.RequestedBy.MaximumCharacters = RetKeyFieldDefinitionList.RequestedBy.MaximumCharacters;
            ReturnValue.RequestedBy.MinimumCharacters = RetKeyFieldDefinitionList.RequestedBy.MinimumCharacters;
            ReturnValue.RequestedBy.Value = RetKeyFieldDefinitionList.RequestedBy.Value;
            ReturnValue.RequestedBy.Key = RetKeyFieldDefinitionList.RequestedBy.Key;
            ReturnValue.RequestedBy.OptionListDefined = RetKeyFieldDefinitionList.RequestedBy.OptionListDefined;
            ReturnValue.RequestedBy.OptionListExclusive = RetKeyFieldDefinitionList.RequestedBy.OptionListExclusive;
            ReturnValue.RequestedBy.Mandatory = RetKeyFieldDefinitionList.RequestedBy.Mandatory;
            ReturnValue.RequestedBy.OptionListId = RetKeyFieldDefinitionList.RequestedBy.OptionListId;
            ReturnValue.RequestedBy.ResourceId = RetKeyFieldDefinitionList.RequestedBy.ResourceId;
            ReturnValue.RequestedBy.Modifiable = RetKeyFieldDefinitionList.RequestedBy.Modifiable;
            ReturnValue.RequestedBy.FieldLabel = RetKeyFieldDefinitionList.RequestedBy.FieldLabel;
            ReturnValue.RequestedBy.FieldName = RetKeyFieldDefinitionList.RequestedBy.FieldName;
            ReturnValue.RequestedBy.Tag = RetKeyFieldDefinitionList.RequestedBy.Tag;
            // Date descriptors copy NullPossible and the separate time, date and combined values
            // in place of the key flags and character limits used by the text descriptors.
            ReturnValue.CreationDate.NullPossible = RetKeyFieldDefinitionList.CreationDate.NullPossible;
            ReturnValue.CreationDate.TimeValue = RetKeyFieldDefinitionList.CreationDate.TimeValue;
            ReturnValue.CreationDate.DateValue = RetKeyFieldDefinitionList.CreationDate.DateValue;
            ReturnValue.CreationDate.Value = RetKeyFieldDefinitionList.CreationDate.Value;
            // The pattern comes from the static MxDateTime.MxDateTimePattern rather than from the
            // source descriptor, so every returned date carries the same pattern whatever the
            // data-layer object holds.
            ReturnValue.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            ReturnValue.CreationDate.Key = RetKeyFieldDefinitionList.CreationDate.Key;
            ReturnValue.CreationDate.OptionListDefined = RetKeyFieldDefinitionList.CreationDate.OptionListDefined;
            ReturnValue.CreationDate.OptionListExclusive = RetKeyFieldDefinitionList.CreationDate.OptionListExclusive;
            ReturnValue.CreationDate.Mandatory = RetKeyFieldDefinitionList.CreationDate.Mandatory;
            ReturnValue.CreationDate.OptionListId = RetKeyFieldDefinitionList.CreationDate.OptionListId;
            ReturnValue.CreationDate.ResourceId = RetKeyFieldDefinitionList.CreationDate.ResourceId;
            ReturnValue.CreationDate.Modifiable = RetKeyFieldDefinitionList.CreationDate.Modifiable;
            ReturnValue.CreationDate.FieldLabel = RetKeyFieldDefinitionList.CreationDate.FieldLabel;
            ReturnValue.CreationDate.FieldName = RetKeyFieldDefinitionList.CreationDate.FieldName;
            ReturnValue.CreationDate.Tag = RetKeyFieldDefinitionList.CreationDate.Tag;
            ReturnValue.LastModifiedDate.NullPossible = RetKeyFieldDefinitionList.LastModifiedDate.NullPossible;
            ReturnValue.LastModifiedDate.TimeValue = RetKeyFieldDefinitionList.LastModifiedDate.TimeValue;
            ReturnValue.LastModifiedDate.DateValue = RetKeyFieldDefinitionList.LastModifiedDate.DateValue;
            ReturnValue.LastModifiedDate.Value = RetKeyFieldDefinitionList.LastModifiedDate.Value;
            ReturnValue.LastModifiedDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            ReturnValue.LastModifiedDate.Key = RetKeyFieldDefinitionList.LastModifiedDate.Key;
            ReturnValue.LastModifiedDate.OptionListDefined = RetKeyFieldDefinitionList.LastModifiedDate.OptionListDefined;
            ReturnValue.LastModifiedDate.OptionListExclusive = RetKeyFieldDefinitionList.LastModifiedDate.OptionListExclusive;
            ReturnValue.LastModifiedDate.Mandatory = RetKeyFieldDefinitionList.LastModifiedDate.Mandatory;
            ReturnValue.LastModifiedDate.OptionListId = RetKeyFieldDefinitionList.LastModifiedDate.OptionListId;
            ReturnValue.LastModifiedDate.ResourceId = RetKeyFieldDefinitionList.LastModifiedDate.ResourceId;
            ReturnValue.LastModifiedDate.Modifiable = RetKeyFieldDefinitionList.LastModifiedDate.Modifiable;
            ReturnValue.LastModifiedDate.FieldLabel = RetKeyFieldDefinitionList.LastModifiedDate.FieldLabel;
            ReturnValue.LastModifiedDate.FieldName = RetKeyFieldDefinitionList.LastModifiedDate.FieldName;
            ReturnValue.LastModifiedDate.Tag = RetKeyFieldDefinitionList.LastModifiedDate.Tag;
            ReturnValue.LastModifiedBy.MustBeUserOrGroupKey = RetKeyFieldDefinitionList.LastModifiedBy.MustBeUserOrGroupKey;
            ReturnValue.LastModifiedBy.MustBeUserKey = RetKeyFieldDefinitionList.LastModifiedBy.MustBeUserKey;
            ReturnValue.LastModifiedBy.MaximumCharacters = RetKeyFieldDefinitionList.LastModifiedBy.MaximumCharacters;
            ReturnValue.LastModifiedBy.MinimumCharacters = RetKeyFieldDefinitionList.LastModifiedBy.MinimumCharacters;
            ReturnValue.LastModifiedBy.Value = RetKeyFieldDefinitionList.LastModifiedBy.Value;
            ReturnValue.LastModifiedBy.Key = RetKeyFieldDefinitionList.LastModifiedBy.Key;
            ReturnValue.LastModifiedBy.OptionListDefined = RetKeyFieldDefinitionList.LastModifiedBy.OptionListDefined;
            ReturnValue.LastModifiedBy.OptionListExclusive = RetKeyFieldDefinitionList.LastModifiedBy.OptionListExclusive;
            ReturnValue.LastModifiedBy.Mandatory = RetKeyFieldDefinitionList.LastModifiedBy.Mandatory;
            ReturnValue.LastModifiedBy.OptionListId = RetKeyFieldDefinitionList.LastModifiedBy.OptionListId;
            ReturnValue.LastModifiedBy.ResourceId = RetKeyFieldDefinitionList.LastModifiedBy.ResourceId;
            ReturnValue.LastModifiedBy.Modifiable = RetKeyFieldDefinitionList.LastModifiedBy.Modifiable;
            ReturnValue.LastModifiedBy.FieldLabel = RetKeyFieldDefinitionList.LastModifiedBy.FieldLabel;
            ReturnValue.LastModifiedBy.FieldName = RetKeyFieldDefinitionList.LastModifiedBy.FieldName;
            ReturnValue.LastModifiedBy.Tag = RetKeyFieldDefinitionList.LastModifiedBy.Tag;
            // The list-level DisplayName and Key are copied last; they describe the list as a
            // whole rather than any single field descriptor.
            ReturnValue.DisplayName = RetKeyFieldDefinitionList.DisplayName;
            ReturnValue.Key = RetKeyFieldDefinitionList.Key;
        }
        catch (MxException mxe)
        {
            // Only MxException reaches this handler; its ErrorDetail and ErrorMessage become the
            // Detail and Message the client reads when the call returns false.
            retValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        // On failure ReturnValue is not cleared, so the client must test this bool before using
        // the returned definitions.
        return retValue;
	}
	/// <summary>
	/// Passes bModify straight to the data layer's
	/// GetArrayListOfUsersLoggedInUserCanSeeOrModifyHotlistOf and hands the ArrayList it returns
	/// back through ReturnValue.
	/// </summary>
	[WebMethod]
    public new bool OptionAccessGetArrayListOfUsersLoggedInUserCanSeeOrModifyHotlistOf(string sLoginString, bool bModify, ref System.Collections.ArrayList ReturnValue, out ErrorMessage errMsg)
	{
		bool retValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster AddressBookMaster = GetAddressBookMaster();
            // A new OptionAccess is created from the master on each call, bound to this call's
            // login string.
            OptionAccess OptionAccess = AddressBookMaster.CreateOptionAccess(sLoginString);
            OptionAccess.PopulateFieldLabels = false;
            // The caller's list is replaced, not appended to; if the call throws MxException,
            // ReturnValue keeps whatever list the caller passed in.
            ReturnValue = OptionAccess.GetArrayListOfUsersLoggedInUserCanSeeOrModifyHotlistOf(bModify);
        }
        catch (MxException mxe)
        {
            // Same failure mapping as the other methods: false plus an ErrorMessage built from the
            // exception.
            retValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return retValue;
	}
	/// <summary>
	/// Deletes the right identified by ownerKey and rightKey under the caller's login. There is no
	/// result beyond the bool, so a false return with errMsg is the only failure report the client
	/// gets.
	/// </summary>
	[WebMethod]
    public new bool RightAccessDelete(string sLoginString, string ownerKey, string rightKey, out ErrorMessage errMsg)
	{
		bool retValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster AddressBookMaster = GetAddressBookMaster();
            RightAccess RightAccess = AddressBookMaster.CreateRightAccess(sLoginString);
            RightAccess.PopulateFieldLabels = false;
            // Arguments go to Delete in the order owner key, right key; swapping them at this call
            // would pass the right key as the owner.
            RightAccess.Delete(ownerKey, rightKey);
        }
        catch (MxException mxe)
        {
            retValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return retValue;
	}
	/// <summary>
	/// Copies the caller's campaign account onto a new data-layer CampaignAccount and saves it
	/// through CampaignAccountAccess.Update. It then writes the full post-update state back into
	/// pCampaignAccount, so the client sees what the data layer holds after the save.
	/// </summary>
	[WebMethod]
    public new bool CampaignAccountAccessUpdate(string sLoginString, ref CampaignAccount pCampaignAccount, out ErrorMessage errMsg)
	{
		bool retValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster AddressBookMaster = GetAddressBookMaster();
            CampaignAccountAccess CampaignAccountAccess = AddressBookMaster.CreateCampaignAccountAccess(sLoginString);
            // Set before the account object is built and updated, as in every other method of this
            // class.
            CampaignAccountAccess.PopulateFieldLabels = false;
            // Built new rather than read from storage, so any field the caller does not supply, or
            // that the steps below skip, keeps the value the constructor gives it when Update
            // runs.
            Valraria.Data.CampaignAccount CampaignAccount = new Valraria.Data.CampaignAccount();
            // ResetKey runs only for a non-null, non-empty key. For example, Key "" skips the call
            // and leaves the new object's own key, while Key "A1" sets "A1" on the object passed
            // to Update.
            if ((pCampaignAccount.Key != null) && pCampaignAccount.Key.Length > 0) CampaignAccount.ResetKey(pCampaignAccount.Key);
            // The Modifiable test reads the new data-layer object, not the flag the caller sent,
            // so a client cannot make a field writable by setting Modifiable itself; a
            // non-modifiable field keeps its default value and tag.
            if (CampaignAccount.StartDate.Modifiable)
            {
                // Time, date and combined values are each copied only when the caller sent them
                // non-null, so null means keep the default. A caller that sends only DateValue
                // leaves TimeValue and Value as the new object holds them.
                if (pCampaignAccount.StartDate.TimeValue != null) CampaignAccount.StartDate.TimeValue = pCampaignAccount.StartDate.TimeValue;
                if (pCampaignAccount.StartDate.DateValue != null) CampaignAccount.StartDate.DateValue = pCampaignAccount.StartDate.DateValue;
                if (pCampaignAccount.StartDate.Value != null) CampaignAccount.StartDate.Value = pCampaignAccount.StartDate.Value;
                // Tag is copied even when the caller sent null, unlike the three date values
                // above.
                CampaignAccount.StartDate.Tag = pCampaignAccount.StartDate.Tag;
            }
            if (CampaignAccount.NextDate.Modifiable)
            {
                if (pCampaignAccount.NextDate.TimeValue != null) CampaignAccount.NextDate.TimeValue = pCampaignAccount.NextDate.TimeValue;
                if (pCampaignAccount.NextDate.DateValue != null) CampaignAccount.NextDate.DateValue = pCampaignAccount.NextDate.DateValue;
                if (pCampaignAccount.NextDate.Value != null) CampaignAccount.NextDate.Value = pCampaignAccount.NextDate.Value;
                CampaignAccount.NextDate.Tag = pCampaignAccount.NextDate.Tag;
            }
            if (CampaignAccount.Status.Modifiable)
            {
                // Status, ActCount and ActFlag values are copied without a null test, so whatever
                // the caller sent, including an unset default, is applied whenever the field is
                // modifiable.
                CampaignAccount.Status.Value = pCampaignAccount.Status.Value;
                CampaignAccount.Status.Tag = pCampaignAccount.Status.Tag;
            }
            if (CampaignAccount.ActCount.Modifiable)
            {
                CampaignAccount.ActCount.Value = pCampaignAccount.ActCount.Value;
                CampaignAccount.ActCount.Tag = pCampaignAccount.ActCount.Tag;
            }
            if (CampaignAccount.ActFlag.Modifiable)
            {
                CampaignAccount.ActFlag.Value = pCampaignAccount.ActFlag.Value;
                CampaignAccount.ActFlag.Tag = pCampaignAccount.ActFlag.Tag;
            }
            if (CampaignAccount.ClientName.Modifiable)
            {
                // Name and email follow the same rule as the dates: a null value from the caller
                // leaves the default, while Tag is always copied.
                if (pCampaignAccount.ClientName.Value != null) CampaignAccount.ClientName.Value = pCampaignAccount.ClientName.Value;
                CampaignAccount.ClientName.Tag = pCampaignAccount.ClientName.Tag;
            }
            if (CampaignAccount.ClientEmail.Modifiable)
            {
                if (pCampaignAccount.ClientEmail.Value != null) CampaignAccount.ClientEmail.Value = pCampaignAccount.ClientEmail.Value;
                CampaignAccount.ClientEmail.Tag = pCampaignAccount.ClientEmail.Tag;
            }
            // The save happens before any copy-back, so if Update throws MxException the caller's
            // pCampaignAccount comes back exactly as it was sent.
            CampaignAccountAccess.Update(CampaignAccount);
            // Copy-back overwrites the caller's object, including Modifiable and the option-list,
            // mandatory, label and name metadata, so the client receives the data layer's view of
            // each field rather than its own input.
            pCampaignAccount.StartDate.Modifiable = CampaignAccount.StartDate.Modifiable;
            pCampaignAccount.StartDate.NullPossible = CampaignAccount.StartDate.NullPossible;
            pCampaignAccount.StartDate.TimeValue = CampaignAccount.StartDate.TimeValue;
            pCampaignAccount.StartDate.DateValue = CampaignAccount.StartDate.DateValue;
            pCampaignAccount.StartDate.Value = CampaignAccount.StartDate.Value;
            // As in the key field read, the pattern is taken from the static
            // MxDateTime.MxDateTimePattern rather than from the stored descriptor.
            pCampaignAccount.StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCampaignAccount.StartDate.Key = CampaignAccount.StartDate.Key;
            pCampaignAccount.StartDate.OptionListDefined = CampaignAccount.StartDate.OptionListDefined;
            pCampaignAccount.StartDate.OptionListExclusive = CampaignAccount.StartDate.OptionListExclusive;
            pCampaignAccount.StartDate.Mandatory = CampaignAccount.StartDate.Mandatory;
            pCampaignAccount.StartDate.OptionListId = CampaignAccount.StartDate.OptionListId;
            pCampaignAccount.StartDate.ResourceId = CampaignAccount.StartDate.ResourceId;
            pCampaignAccount.StartDate.FieldLabel = CampaignAccount.StartDate.FieldLabel;
            pCampaignAccount.StartDate.FieldName = CampaignAccount.StartDate.FieldName;
            pCampaignAccount.StartDate.Tag = CampaignAccount.StartDate.Tag;
            pCampaignAccount.NextDate.Modifiable = CampaignAccount.NextDate.Modifiable;
            pCampaignAccount.NextDate.NullPossible = CampaignAccount.NextDate.NullPossible;
            pCampaignAccount.NextDate.TimeValue = CampaignAccount.NextDate.TimeValue;
            pCampaignAccount.NextDate.DateValue = CampaignAccount.NextDate.DateValue;
            pCampaignAccount.NextDate.Value = CampaignAccount.NextDate.Value;
            pCampaignAccount.NextDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCampaignAccount.NextDate.Key = CampaignAccount.NextDate.Key;
            pCampaignAccount.NextDate.OptionListDefined = CampaignAccount.NextDate.OptionListDefined;
            pCampaignAccount.NextDate.OptionListExclusive = CampaignAccount.NextDate.OptionListExclusive;
            pCampaignAccount.NextDate.Mandatory = CampaignAccount.NextDate.Mandatory;
            pCampaignAccount.NextDate.OptionListId = CampaignAccount.NextDate.OptionListId;
            pCampaignAccount.NextDate.ResourceId = CampaignAccount.NextDate.ResourceId;
            pCampaignAccount.NextDate.FieldLabel = CampaignAccount.NextDate.FieldLabel;
            pCampaignAccount.NextDate.FieldName = CampaignAccount.NextDate.FieldName;
            pCampaignAccount.NextDate.Tag = CampaignAccount.NextDate.Tag;
            pCampaignAccount.Status.Modifiable = CampaignAccount.Status.Modifiable;
            pCampaignAccount.Status.Value = CampaignAccount.Status.Value;
            // Numeric descriptors return MaximumValue and MinimumValue bounds in place of the
            // character limits returned for text fields.
            pCampaignAccount.Status.MaximumValue = CampaignAccount.Status.MaximumValue;
            pCampaignAccount.Status.MinimumValue = CampaignAccount.Status.MinimumValue;
            pCampaignAccount.Status.Key = CampaignAccount.Status.Key;
            pCampaignAccount.Status.OptionListDefined = CampaignAccount.Status.OptionListDefined;
            pCampaignAccount.Status.OptionListExclusive = CampaignAccount.Status.OptionListExclusive;
            pCampaignAccount.Status.Mandatory = CampaignAccount.Status.Mandatory;
            pCampaignAccount.Status.OptionListId = CampaignAccount.Status.OptionListId;
            pCampaignAccount.Status.ResourceId = CampaignAccount.Status.ResourceId;
            pCampaignAccount.Status.FieldLabel = CampaignAccount.Status.FieldLabel;
            pCampaignAccount.Status.FieldName = CampaignAccount.Status.FieldName;
            pCampaignAccount.Status.Tag = CampaignAccount.Status.Tag;
            pCampaignAccount.ActCount.Modifiable = CampaignAccount.ActCount.Modifiable;
            pCampaignAccount.ActCount.Value = CampaignAccount.ActCount.Value;
            pCampaignAccount.ActCount.MaximumValue = CampaignAccount.ActCount.MaximumValue;
            pCampaignAccount.ActCount.MinimumValue = CampaignAccount.ActCount.MinimumValue;
            pCampaignAccount.ActCount.Key = CampaignAccount.ActCount.Key;
            pCampaignAccount.ActCount.OptionListDefined = CampaignAccount.ActCount.OptionListDefined;
            pCampaignAccount.ActCount.OptionListExclusive = CampaignAccount.ActCount.OptionListExclusive;
            pCampaignAccount.ActCount.Mandatory = CampaignAccount.ActCount.Mandatory;
            pCampaignAccount.ActCount.OptionListId = CampaignAccount.ActCount.OptionListId;
            pCampaignAccount.ActCount.ResourceId = CampaignAccount.ActCount.ResourceId;
            pCampaignAccount.ActCount.FieldLabel = CampaignAccount.ActCount.FieldLabel;
            pCampaignAccount.ActCount.FieldName = CampaignAccount.ActCount.FieldName;
            pCampaignAccount.ActCount.Tag = CampaignAccount.ActCount.Tag;
            pCampaignAccount.ActFlag.Modifiable = CampaignAccount.ActFlag.Modifiable;
            pCampaignAccount.ActFlag.Value = CampaignAccount.ActFlag.Value;
            pCampaignAccount.ActFlag.MaximumValue = CampaignAccount.ActFlag.MaximumValue;
            pCampaignAccount.ActFlag.MinimumValue = CampaignAccount.ActFlag.MinimumValue;
            pCampaignAccount.ActFlag.Key = CampaignAccount.ActFlag.Key;
            pCampaignAccount.ActFlag.OptionListDefined = CampaignAccount.ActFlag.OptionListDefined;
            pCampaignAccount.ActFlag.OptionListExclusive = CampaignAccount.ActFlag.OptionListExclusive;
            pCampaignAccount.ActFlag.Mandatory = CampaignAccount.ActFlag.Mandatory;
            pCampaignAccount.ActFlag.OptionListId = CampaignAccount.ActFlag.OptionListId;
            pCampaignAccount.ActFlag.ResourceId = CampaignAccount.ActFlag.ResourceId;
            pCampaignAccount.ActFlag.FieldLabel = CampaignAccount.ActFlag.FieldLabel;
            pCampaignAccount.ActFlag.FieldName = CampaignAccount.ActFlag.FieldName;
            pCampaignAccount.ActFlag.Tag = CampaignAccount.ActFlag.Tag;
            // Text descriptors also return the user-or-group and user key flags and the character
            // limits that apply to the stored value.
            pCampaignAccount.ClientName.Modifiable = CampaignAccount.ClientName.Modifiable;
            pCampaignAccount.ClientName.MustBeUserOrGroupKey = CampaignAccount.ClientName.MustBeUserOrGroupKey;
            pCampaignAccount.ClientName.MustBeUserKey = CampaignAccount.ClientName.MustBeUserKey;
            pCampaignAccount.ClientName.MaximumCharacters = CampaignAccount.ClientName.MaximumCharacters;
            pCampaignAccount.ClientName.MinimumCharacters = CampaignAccount.ClientName.MinimumCharacters;
            pCampaignAccount.ClientName.Value = CampaignAccount.ClientName.Value;
            pCampaignAccount.ClientName.Key = CampaignAccount.ClientName.Key;
            pCampaignAccount.ClientName.OptionListDefined = CampaignAccount.ClientName.OptionListDefined;
            pCampaignAccount.ClientName.OptionListExclusive = CampaignAccount.ClientName.OptionListExclusive;
            pCampaignAccount.ClientName.Mandatory = CampaignAccount.ClientName.Mandatory;
            pCampaignAccount.ClientName.OptionListId = CampaignAccount.ClientName.OptionListId;
            pCampaignAccount.ClientName.ResourceId = CampaignAccount.ClientName.ResourceId;
            pCampaignAccount.ClientName.FieldLabel = CampaignAccount.ClientName.FieldLabel;
            pCampaignAccount.ClientName.FieldName = CampaignAccount.ClientName.FieldName;
            pCampaignAccount.ClientName.Tag = CampaignAccount.ClientName.Tag;
            pCampaignAccount.ClientEmail.Modifiable = CampaignAccount.ClientEmail.Modifiable;
            pCampaignAccount.ClientEmail.MustBeUserOrGroupKey = CampaignAccount.ClientEmail.MustBeUserOrGroupKey;
            pCampaignAccount.ClientEmail.MustBeUserKey = CampaignAccount.ClientEmail.MustBeUserKey;
            pCampaignAccount.ClientEmail.MaximumCharacters = CampaignAccount.ClientEmail.MaximumCharacters;
            pCampaignAccount.ClientEmail.MinimumCharacters = CampaignAccount.ClientEmail.MinimumCharacters;
            pCampaignAccount.ClientEmail.Value = CampaignAccount.ClientEmail.Value;
            pCampaignAccount.ClientEmail.Key = CampaignAccount.ClientEmail.Key;
            pCampaignAccount.ClientEmail.OptionListDefined = CampaignAccount.ClientEmail.OptionListDefined;
            pCampaignAccount.ClientEmail.OptionListExclusive = CampaignAccount.ClientEmail.OptionListExclusive;
            pCampaignAccount.ClientEmail.Mandatory = CampaignAccount.ClientEmail.Mandatory;
            pCampaignAccount.ClientEmail.OptionListId = CampaignAccount.ClientEmail.OptionListId;
            pCampaignAccount.ClientEmail.ResourceId = CampaignAccount.ClientEmail.ResourceId;
            pCampaignAccount.ClientEmail.FieldLabel = CampaignAccount.ClientEmail.FieldLabel;
            pCampaignAccount.ClientEmail.FieldName = CampaignAccount.ClientEmail.FieldName;
            pCampaignAccount.ClientEmail.Tag = CampaignAccount.ClientEmail.Tag;
            // Key is written back last, so a caller that sent no key receives the key held by the
            // object that Update saved.
            pCampaignAccount.Key = CampaignAccount.Key;
        }
        catch (MxException mxe)
        {
            // Reached only for MxException; because it runs before any copy-back, the client sees
            // its own input plus this error.
            retValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return retValue;
	}
	/// <summary>
	/// Converts an opportunity strategy key to its integer form through OptionAccess and writes the
	/// result into ReturnValue.
	/// </summary>
	[WebMethod]
    public new bool OptionAccessOpportunityStrategyKeyToInt(string sLoginString, string sOpportunityStrategyKey, ref int ReturnValue, out ErrorMessage errMsg)
	{
		bool retValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster AddressBookMaster = GetAddressBookMaster();
            OptionAccess OptionAccess = AddressBookMaster.CreateOptionAccess(sLoginString);
            OptionAccess.PopulateFieldLabels = false;
            // On MxException, ReturnValue keeps the integer the caller passed in. For instance, an
            // incoming 0 stays 0 when the conversion fails, so callers must check the bool result
            // before trusting the number.
            ReturnValue = OptionAccess.OpportunityStrategyKeyToInt(sOpportunityStrategyKey);
        }
        catch (MxException mxe)
        {
            // Same mapping as elsewhere; nothing distinguishes a failed conversion in ReturnValue
            // itself.
            retValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return retValue;
	}
	/// <summary>
	/// Runs SetDefaultStartupViewListFromLastMESession for the caller's login. It takes no other
	/// input and returns only the success flag, so its whole effect stays on the server side.
	/// </summary>
	[WebMethod]
    public new bool AbEntryAccessSetDefaultStartupViewListFromLastMESession(string sLoginString, out ErrorMessage errMsg)
	{
		bool retValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster AddressBookMaster = GetAddressBookMaster();
            AbEntryAccess AbEntryAccess = AddressBookMaster.CreateAbEntryAccess(sLoginString);
            AbEntryAccess.PopulateFieldLabels = false;
            // The only call made on this access object; any result it produces is not passed back
            // to the client.
            AbEntryAccess.SetDefaultStartupViewListFromLastMESession();
        }
        catch (MxException mxe)
        {
            // As in every method here, only MxException is converted into errMsg; other exception
            // types propagate out of the web method.
            retValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return retValue;
	}
}
