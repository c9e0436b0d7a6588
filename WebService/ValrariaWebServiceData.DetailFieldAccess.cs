using Valraria.Data;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	#region DetailFieldAccess
	#region PUBLIC Methods
	/// <summary>
	/// Saves one key field definition list and writes the stored state back into the caller's
	/// object through the ref parameter. It returns false with errMsg set only when an MxException
	/// is thrown. Any other exception is not caught and reaches the ASMX layer as a SOAP fault.
	/// </summary>
	[WebMethod]
	public bool DetailFieldAccessUpdateKeyFieldDefinitionList(
		string sLoginString,
		ref KeyFieldDefinitionList KeyFieldDefList,
		out ErrorMessage errMsg)
	{
		bool bRet = true;
		errMsg = null;

		try
		{
			AddressBookMaster ABM = GetAddressBookMaster();
			DetailFieldAccess detailFieldAccess = ABM.CreateDetailFieldAccess(sLoginString);
			// Labels are turned off for this access object. FieldLabel in the copy-back is still
			// read from the list.
			detailFieldAccess.PopulateFieldLabels = false;
			Valraria.Data.KeyFieldDefinitionList keyFieldDefinitionList = new Valraria.Data.KeyFieldDefinitionList();
      
			// A null or empty Key leaves the new list without a key. With a key, the update goes
			// to the existing definition list.
			if (KeyFieldDefList.Key!=null && KeyFieldDefList.Key.Length>0)
				keyFieldDefinitionList.ResetKey(KeyFieldDefList.Key);
      
			// Caller input is applied only to fields the fresh list reports as Modifiable. Values
			// sent for other fields are silently ignored, and the copy-back below then overwrites
			// them with the stored values.
			if (keyFieldDefinitionList.Owner.Modifiable)
			{
				// A null Value keeps the list's current value, so a caller cannot clear a field by
				// sending null. Tag has no such guard and is always taken from the caller.
				if (KeyFieldDefList.Owner.Value != null)
					keyFieldDefinitionList.Owner.Value = KeyFieldDefList.Owner.Value;
				keyFieldDefinitionList.Owner.Tag = KeyFieldDefList.Owner.Tag;
			}
      
			if (keyFieldDefinitionList.Name.Modifiable)
			{
				if (KeyFieldDefList.Name.Value != null)
					keyFieldDefinitionList.Name.Value = KeyFieldDefList.Name.Value;
				keyFieldDefinitionList.Name.Tag = KeyFieldDefList.Name.Tag;
			}
      
			if (keyFieldDefinitionList.Creator.Modifiable)
			{
				if (KeyFieldDefList.Creator.Value != null)
					keyFieldDefinitionList.Creator.Value = KeyFieldDefList.Creator.Value;
				keyFieldDefinitionList.Creator.Tag = KeyFieldDefList.Creator.Tag;
			}
      
			if (keyFieldDefinitionList.RequestedBy.Modifiable)
			{
				if (KeyFieldDefList.RequestedBy.Value != null)
					keyFieldDefinitionList.RequestedBy.Value = KeyFieldDefList.RequestedBy.Value;
				keyFieldDefinitionList.RequestedBy.Tag = KeyFieldDefList.RequestedBy.Tag;
			}
      
			// The time, date and combined values are applied in this order, so a non-null Value is
			// written last and can supersede TimeValue and DateValue set just before it.
			if (keyFieldDefinitionList.CreationDate.Modifiable)
			{
				if (KeyFieldDefList.CreationDate.TimeValue != null)
					keyFieldDefinitionList.CreationDate.TimeValue = KeyFieldDefList.CreationDate.TimeValue;
				if (KeyFieldDefList.CreationDate.DateValue != null)
					keyFieldDefinitionList.CreationDate.DateValue = KeyFieldDefList.CreationDate.DateValue;
				if (KeyFieldDefList.CreationDate.Value != null)
					keyFieldDefinitionList.CreationDate.Value = KeyFieldDefList.CreationDate.Value;
				keyFieldDefinitionList.CreationDate.Tag = KeyFieldDefList.CreationDate.Tag;
			}
      
			if (keyFieldDefinitionList.LastModifiedDate.Modifiable)
			{
				if (KeyFieldDefList.LastModifiedDate.TimeValue != null)
					keyFieldDefinitionList.LastModifiedDate.TimeValue = KeyFieldDefList.LastModifiedDate.TimeValue;
				if (KeyFieldDefList.LastModifiedDate.DateValue != null)
					keyFieldDefinitionList.LastModifiedDate.DateValue = KeyFieldDefList.LastModifiedDate.DateValue;
				if (KeyFieldDefList.LastModifiedDate.Value != null)
					keyFieldDefinitionList.LastModifiedDate.Value = KeyFieldDefList.LastModifiedDate.Value;
				keyFieldDefinitionList.LastModifiedDate.Tag = KeyFieldDefList.LastModifiedDate.Tag;
			}
      
			if (keyFieldDefinitionList.LastModifiedBy.Modifiable)
			{
				if (KeyFieldDefList.LastModifiedBy.Value != null)
					keyFieldDefinitionList.LastModifiedBy.Value = KeyFieldDefList.LastModifiedBy.Value;
				keyFieldDefinitionList.LastModifiedBy.Tag = KeyFieldDefList.LastModifiedBy.Tag;
			}
			// The copy-back below runs only after a successful update, so on an MxException the
			// caller's object keeps whatever it sent.
			detailFieldAccess.UpdateKeyFieldDefinitionList(keyFieldDefinitionList);
			// Every field, whether or not it was modifiable, is refreshed from the list after the
			// update. This returns server-side rules such as limits, option lists and mandatory
			// flags along with the stored values. A new field property added to the data class
			// needs a matching line here, or it will not reach the caller.
			KeyFieldDefList.Owner.MustBeUserOrGroupKey = keyFieldDefinitionList.Owner.MustBeUserOrGroupKey;
      KeyFieldDefList.Owner.MustBeUserKey = keyFieldDefinitionList.Owner.MustBeUserKey;
      KeyFieldDefList.Owner.MaximumCharacters = keyFieldDefinitionList.Owner.MaximumCharacters;
      KeyFieldDefList.Owner.MinimumCharacters = keyFieldDefinitionList.Owner.MinimumCharacters;
      KeyFieldDefList.Owner.Value = keyFieldDefinitionList.Owner.Value;
      KeyFieldDefList.Owner.Key = keyFieldDefinitionList.Owner.Key;
      KeyFieldDefList.Owner.OptionListDefined = keyFieldDefinitionList.Owner.OptionListDefined;
      KeyFieldDefList.Owner.OptionListExclusive = keyFieldDefinitionList.Owner.OptionListExclusive;
      KeyFieldDefList.Owner.Mandatory = keyFieldDefinitionList.Owner.Mandatory;
      KeyFieldDefList.Owner.OptionListId = keyFieldDefinitionList.Owner.OptionListId;
      KeyFieldDefList.Owner.ResourceId = keyFieldDefinitionList.Owner.ResourceId;
      KeyFieldDefList.Owner.Modifiable = keyFieldDefinitionList.Owner.Modifiable;
      KeyFieldDefList.Owner.FieldLabel = keyFieldDefinitionList.Owner.FieldLabel;
      KeyFieldDefList.Owner.FieldName = keyFieldDefinitionList.Owner.FieldName;
      KeyFieldDefList.Owner.Tag = keyFieldDefinitionList.Owner.Tag;
      KeyFieldDefList.Name.MustBeUserOrGroupKey = keyFieldDefinitionList.Name.MustBeUserOrGroupKey;
      KeyFieldDefList.Name.MustBeUserKey = keyFieldDefinitionList.Name.MustBeUserKey;
      KeyFieldDefList.Name.MaximumCharacters = keyFieldDefinitionList.Name.MaximumCharacters;
      KeyFieldDefList.Name.MinimumCharacters = keyFieldDefinitionList.Name.MinimumCharacters;
      KeyFieldDefList.Name.Value = keyFieldDefinitionList.Name.Value;
      KeyFieldDefList.Name.Key = keyFieldDefinitionList.Name.Key;
      KeyFieldDefList.Name.OptionListDefined = keyFieldDefinitionList.Name.OptionListDefined;
      KeyFieldDefList.Name.OptionListExclusive = keyFieldDefinitionList.Name.OptionListExclusive;
      KeyFieldDefList.Name.Mandatory = keyFieldDefinitionList.Name.Mandatory;
      KeyFieldDefList.Name.OptionListId = keyFieldDefinitionList.Name.OptionListId;
      KeyFieldDefList.Name.ResourceId = keyFieldDefinitionList.Name.ResourceId;
      KeyFieldDefList.Name.Modifiable = keyFieldDefinitionList.Name.Modifiable;
      KeyFieldDefList.Name.FieldLabel = keyFieldDefinitionList.Name.FieldLabel;
      KeyFieldDefList.Name.FieldName = keyFieldDefinitionList.Name.FieldName;
      KeyFieldDefList.Name.Tag = keyFieldDefinitionList.Name.Tag;
      KeyFieldDefList.Creator.MustBeUserOrGroupKey = keyFieldDefinitionList.Creator.MustBeUserOrGroupKey;
      KeyFieldDefList.Creator.MustBeUserKey = keyFieldDefinitionList.Creator.MustBeUserKey;
      KeyFieldDefList.Creator.MaximumCharacters = keyFieldDefinitionList.Creator.MaximumCharacters;
      KeyFieldDefList.Creator.MinimumCharacters = keyFieldDefinitionList.Creator.MinimumCharacters;
      KeyFieldDefList.Creator.Value = keyFieldDefinitionList.Creator.Value;
      KeyFieldDefList.Creator.Key = keyFieldDefinitionList.Creator.Key;
      KeyFieldDefList.Creator.OptionListDefined = keyFieldDefinitionList.Creator.OptionListDefined;
      KeyFieldDefList.Creator.OptionListExclusive = keyFieldDefinitionList.Creator.OptionListExclusive;
      KeyFieldDefList.Creator.Mandatory = keyFieldDefinitionList.Creator.Mandatory;
      KeyFieldDefList.Creator.OptionListId = keyFieldDefinitionList.Creator.OptionListId;
      KeyFieldDefList.Creator.ResourceId = keyFieldDefinitionList.Creator.ResourceId;
      KeyFieldDefList.Creator.Modifiable = keyFieldDefinitionList.Creator.Modifiable;
      KeyFieldDefList.Creator.FieldLabel = keyFieldDefinitionList.Creator.FieldLabel;
      KeyFieldDefList.Creator.FieldName = keyFieldDefinitionList.Creator.FieldName;
      KeyFieldDefList.Creator.Tag = keyFieldDefinitionList.Creator.Tag;
      KeyFieldDefList.RequestedBy.MustBeUserOrGroupKey = keyFieldDefinitionList.RequestedBy.MustBeUserOrGroupKey;
      KeyFieldDefList.RequestedBy.MustBeUserKey = keyFieldDefinitionList.RequestedBy.MustBeUserKey;
      KeyFieldDefList.RequestedBy.MaximumCharacters = keyFieldDefinitionList.RequestedBy.MaximumCharacters;
      KeyFieldDefList.RequestedBy.MinimumCharacters = keyFieldDefinitionList.RequestedBy.MinimumCharacters;
      KeyFieldDefList.RequestedBy.Value = keyFieldDefinitionList.RequestedBy.Value;
      KeyFieldDefList.RequestedBy.Key = keyFieldDefinitionList.RequestedBy.Key;
      KeyFieldDefList.RequestedBy.OptionListDefined = keyFieldDefinitionList.RequestedBy.OptionListDefined;
      KeyFieldDefList.RequestedBy.OptionListExclusive = keyFieldDefinitionList.RequestedBy.OptionListExclusive;
      KeyFieldDefList.RequestedBy.Mandatory = keyFieldDefinitionList.RequestedBy.Mandatory;
      KeyFieldDefList.RequestedBy.OptionListId = keyFieldDefinitionList.RequestedBy.OptionListId;
      KeyFieldDefList.RequestedBy.ResourceId = keyFieldDefinitionList.RequestedBy.ResourceId;
      KeyFieldDefList.RequestedBy.Modifiable = keyFieldDefinitionList.RequestedBy.Modifiable;
      KeyFieldDefList.RequestedBy.FieldLabel = keyFieldDefinitionList.RequestedBy.FieldLabel;
      KeyFieldDefList.RequestedBy.FieldName = keyFieldDefinitionList.RequestedBy.FieldName;
      KeyFieldDefList.RequestedBy.Tag = keyFieldDefinitionList.RequestedBy.Tag;
      KeyFieldDefList.CreationDate.NullPossible = keyFieldDefinitionList.CreationDate.NullPossible;
      KeyFieldDefList.CreationDate.TimeValue = keyFieldDefinitionList.CreationDate.TimeValue;
      KeyFieldDefList.CreationDate.DateValue = keyFieldDefinitionList.CreationDate.DateValue;
      KeyFieldDefList.CreationDate.Value = keyFieldDefinitionList.CreationDate.Value;
      // The pattern comes from the static MxDateTime, not from this field, so every date field
      // reports the same pattern.
      KeyFieldDefList.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
      KeyFieldDefList.CreationDate.Key = keyFieldDefinitionList.CreationDate.Key;
      KeyFieldDefList.CreationDate.OptionListDefined = keyFieldDefinitionList.CreationDate.OptionListDefined;
      KeyFieldDefList.CreationDate.OptionListExclusive = keyFieldDefinitionList.CreationDate.OptionListExclusive;
      KeyFieldDefList.CreationDate.Mandatory = keyFieldDefinitionList.CreationDate.Mandatory;
      KeyFieldDefList.CreationDate.OptionListId = keyFieldDefinitionList.CreationDate.OptionListId;
      KeyFieldDefList.CreationDate.ResourceId = keyFieldDefinitionList.CreationDate.ResourceId;
      KeyFieldDefList.CreationDate.Modifiable = keyFieldDefinitionList.CreationDate.Modifiable;
      KeyFieldDefList.CreationDate.FieldLabel = keyFieldDefinitionList.CreationDate.FieldLabel;
      KeyFieldDefList.CreationDate.FieldName = keyFieldDefinitionList.CreationDate.FieldName;
      KeyFieldDefList.CreationDate.Tag = keyFieldDefinitionList.CreationDate.Tag;
      KeyFieldDefList.LastModifiedDate.NullPossible = keyFieldDefinitionList.LastModifiedDate.NullPossible;
      KeyFieldDefList.LastModifiedDate.TimeValue = keyFieldDefinitionList.LastModifiedDate.TimeValue;
      KeyFieldDefList.LastModifiedDate.DateValue = keyFieldDefinitionList.LastModifiedDate.DateValue;
      KeyFieldDefList.LastModifiedDate.Value = keyFieldDefinitionList.LastModifiedDate.Value;
      KeyFieldDefList.LastModifiedDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
      KeyFieldDefList.LastModifiedDate.Key = keyFieldDefinitionList.LastModifiedDate.Key;
      KeyFieldDefList.LastModifiedDate.OptionListDefined = keyFieldDefinitionList.LastModifiedDate.OptionListDefined;
      KeyFieldDefList.LastModifiedDate.OptionListExclusive = keyFieldDefinitionList.LastModifiedDate.OptionListExclusive;
      KeyFieldDefList.LastModifiedDate.Mandatory = keyFieldDefinitionList.LastModifiedDate.Mandatory;
      KeyFieldDefList.LastModifiedDate.OptionListId = keyFieldDefinitionList.LastModifiedDate.OptionListId;
      KeyFieldDefList.LastModifiedDate.ResourceId = keyFieldDefinitionList.LastModifiedDate.ResourceId;
      KeyFieldDefList.LastModifiedDate.Modifiable = keyFieldDefinitionList.LastModifiedDate.Modifiable;
      KeyFieldDefList.LastModifiedDate.FieldLabel = keyFieldDefinitionList.LastModifiedDate.FieldLabel;
      KeyFieldDefList.LastModifiedDate.FieldName = keyFieldDefinitionList.LastModifiedDate.FieldName;
      KeyFieldDefList.LastModifiedDate.Tag = keyFieldDefinitionList.LastModifiedDate.Tag;
      KeyFieldDefList.LastModifiedBy.MustBeUserOrGroupKey = keyFieldDefinitionList.LastModifiedBy.MustBeUserOrGroupKey;
      KeyFieldDefList.LastModifiedBy.MustBeUserKey = keyFieldDefinitionList.LastModifiedBy.MustBeUserKey;
      KeyFieldDefList.LastModifiedBy.MaximumCharacters = keyFieldDefinitionList.LastModifiedBy.MaximumCharacters;
      KeyFieldDefList.LastModifiedBy.MinimumCharacters = keyFieldDefinitionList.LastModifiedBy.MinimumCharacters;
      KeyFieldDefList.LastModifiedBy.Value = keyFieldDefinitionList.LastModifiedBy.Value;
      KeyFieldDefList.LastModifiedBy.Key = keyFieldDefinitionList.LastModifiedBy.Key;
      KeyFieldDefList.LastModifiedBy.OptionListDefined = keyFieldDefinitionList.LastModifiedBy.OptionListDefined;
      KeyFieldDefList.LastModifiedBy.OptionListExclusive = keyFieldDefinitionList.LastModifiedBy.OptionListExclusive;
      KeyFieldDefList.LastModifiedBy.Mandatory = keyFieldDefinitionList.LastModifiedBy.Mandatory;
      KeyFieldDefList.LastModifiedBy.OptionListId = keyFieldDefinitionList.LastModifiedBy.OptionListId;
      KeyFieldDefList.LastModifiedBy.ResourceId = keyFieldDefinitionList.LastModifiedBy.ResourceId;
      KeyFieldDefList.LastModifiedBy.Modifiable = keyFieldDefinitionList.LastModifiedBy.Modifiable;
      KeyFieldDefList.LastModifiedBy.FieldLabel = keyFieldDefinitionList.LastModifiedBy.FieldLabel;
      KeyFieldDefList.LastModifiedBy.FieldName = keyFieldDefinitionList.LastModifiedBy.FieldName;
      KeyFieldDefList.LastModifiedBy.Tag = keyFieldDefinitionList.LastModifiedBy.Tag;
      KeyFieldDefList.DisplayName = keyFieldDefinitionList.DisplayName;
      // Returning the key lets a caller that sent no key learn which key the saved list ended up
      // with.
      KeyFieldDefList.Key = keyFieldDefinitionList.Key;

		}
		catch (MxException e)
		{
			bRet = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bRet;
	}

	/// <summary>
	/// Checks whether a user UDF setup name is already used in the folder. The answer is written to
	/// ReturnValue. The bool result reports only whether the call itself succeeded, so callers must
	/// check both.
	/// </summary>
	[WebMethod]
	public bool DetailFieldAccessIsUserUdfSetupNameTakenInFolder(
		string sLoginString,
		string folderKey,
		string name,
		string ignoreKey,
		ref bool ReturnValue,
		out ErrorMessage errMsg)
	{
		bool bRet = true;
		errMsg = null;

		try
		{
			AddressBookMaster ABM = GetAddressBookMaster();
			DetailFieldAccess detailFieldAccess = ABM.CreateDetailFieldAccess(sLoginString);
			detailFieldAccess.PopulateFieldLabels = false;
			// ignoreKey is passed through so the check can leave out one entry. When an
			// MxException occurs, ReturnValue keeps the value the caller sent in.
			ReturnValue = detailFieldAccess.IsUserUdfSetupNameTakenInFolder(folderKey,name,ignoreKey);
		}
		catch (MxException e)
		{
			bRet = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bRet;
	}

	#endregion
	#endregion
}
