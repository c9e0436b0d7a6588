/*
 * Two SOAP web methods that each obtain a DetailFieldAccess object from the AddressBookMaster for
 * the caller's login string and forward one request to it. The update method copies the caller's
 * key field definitions into a fresh data-layer KeyFieldDefinitionList, saves it, then overwrites
 * the ref parameter with the saved state. The other method answers a name lookup through a ref
 * flag. Both return true on success; an MxException is turned into a false return with an
 * ErrorMessage, while any other exception leaves the method uncaught.
 */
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
	/// Saves the caller's key field definitions and returns the server's version of them through
	/// the same ref parameter. Only fields whose server-side copy reports Modifiable are taken from
	/// the caller, so a field such as CreationDate that is not modifiable keeps the server's value
	/// whatever the client sends.
	/// </summary>
	[WebMethod]
	public bool DetailFieldAccessUpdateKeyFieldDefinitionList(
		string sLoginString,
		ref KeyFieldDefinitionList KeyFieldDefList,
		out ErrorMessage errMsg)
	{
		// Starts as success; only the MxException handler turns it to false.
		bool bRet = true;
		// An out parameter must be assigned on every path, so success reports a null error
		// message.
		errMsg = null;

		try
		{
			AddressBookMaster ABM = GetAddressBookMaster();
			DetailFieldAccess detailFieldAccess = ABM.CreateDetailFieldAccess(sLoginString);
			detailFieldAccess.PopulateFieldLabels = false;
			// The data-layer object starts from its constructor's state and is only pointed at an
			// existing list when the client sends a key.
			Valraria.Data.KeyFieldDefinitionList d = new Valraria.Data.KeyFieldDefinitionList();
      
			// A null or empty key skips ResetKey, so d keeps whatever key the constructor gave it.
			if (KeyFieldDefList.Key!=null && KeyFieldDefList.Key.Length>0)
				d.ResetKey(KeyFieldDefList.Key);
      
			// Modifiable is read from d, not from the client's object, so a client cannot unlock a
			// field by sending Modifiable set to true.
			if (d.Owner.Modifiable)
			{
				// A null Value leaves d's current value in place rather than clearing it, but Tag
				// is copied even when null, so a client that omits Tag overwrites it with null.
				if (KeyFieldDefList.Owner.Value != null)
					d.Owner.Value = KeyFieldDefList.Owner.Value;
				d.Owner.Tag = KeyFieldDefList.Owner.Tag;
			}
      
			if (d.Name.Modifiable)
			{
				if (KeyFieldDefList.Name.Value != null)
					d.Name.Value = KeyFieldDefList.Name.Value;
				d.Name.Tag = KeyFieldDefList.Name.Tag;
			}
      
			if (d.Creator.Modifiable)
			{
				if (KeyFieldDefList.Creator.Value != null)
					d.Creator.Value = KeyFieldDefList.Creator.Value;
				d.Creator.Tag = KeyFieldDefList.Creator.Tag;
			}
      
			if (d.RequestedBy.Modifiable)
			{
				if (KeyFieldDefList.RequestedBy.Value != null)
					d.RequestedBy.Value = KeyFieldDefList.RequestedBy.Value;
				d.RequestedBy.Tag = KeyFieldDefList.RequestedBy.Tag;
			}
      
			// Date fields carry TimeValue, DateValue and Value separately; each is copied only
			// when non-null, in that order, so a client may send just one part and keep the
			// others.
			if (d.CreationDate.Modifiable)
			{
				if (KeyFieldDefList.CreationDate.TimeValue != null)
					d.CreationDate.TimeValue = KeyFieldDefList.CreationDate.TimeValue;
				if (KeyFieldDefList.CreationDate.DateValue != null)
					d.CreationDate.DateValue = KeyFieldDefList.CreationDate.DateValue;
				if (KeyFieldDefList.CreationDate.Value != null)
					d.CreationDate.Value = KeyFieldDefList.CreationDate.Value;
				d.CreationDate.Tag = KeyFieldDefList.CreationDate.Tag;
			}
      
			if (d.LastModifiedDate.Modifiable)
			{
				if (KeyFieldDefList.LastModifiedDate.TimeValue != null)
					d.LastModifiedDate.TimeValue = KeyFieldDefList.LastModifiedDate.TimeValue;
				if (KeyFieldDefList.LastModifiedDate.DateValue != null)
					d.LastModifiedDate.DateValue = KeyFieldDefList.LastModifiedDate.DateValue;
				if (KeyFieldDefList.LastModifiedDate.Value != null)
					d.LastModifiedDate.Value = KeyFieldDefList.LastModifiedDate.Value;
				d.LastModifiedDate.Tag = KeyFieldDefList.LastModifiedDate.Tag;
			}
      
			if (d.LastModifiedBy.Modifiable)
			{
				if (KeyFieldDefList.LastModifiedBy.Value != null)
					d.LastModifiedBy.Value = KeyFieldDefList.LastModifiedBy.Value;
				d.LastModifiedBy.Tag = KeyFieldDefList.LastModifiedBy.Tag;
			}
			// The save happens here; if it throws an MxException, none of the write-back below
			// runs and KeyFieldDefList stays exactly as the client sent it.
			detailFieldAccess.UpdateKeyFieldDefinitionList(d);
			// From here every property of every field is copied back from d, including rules such
			// as MaximumCharacters, MinimumCharacters, Mandatory and the option list settings, so
			// the response carries the server's full field definition rather than only what the
			// client supplied.
			KeyFieldDefList.Owner.MustBeUserOrGroupKey = d.Owner.MustBeUserOrGroupKey;
      KeyFieldDefList.Owner.MustBeUserKey = d.Owner.MustBeUserKey;
      KeyFieldDefList.Owner.MaximumCharacters = d.Owner.MaximumCharacters;
      KeyFieldDefList.Owner.MinimumCharacters = d.Owner.MinimumCharacters;
      // Unlike the copy into d, Value is assigned here without a null check, so a null value on
      // the server side comes back to the client as null.
      KeyFieldDefList.Owner.Value = d.Owner.Value;
      KeyFieldDefList.Owner.Key = d.Owner.Key;
      KeyFieldDefList.Owner.OptionListDefined = d.Owner.OptionListDefined;
      KeyFieldDefList.Owner.OptionListExclusive = d.Owner.OptionListExclusive;
      KeyFieldDefList.Owner.Mandatory = d.Owner.Mandatory;
      KeyFieldDefList.Owner.OptionListId = d.Owner.OptionListId;
      KeyFieldDefList.Owner.ResourceId = d.Owner.ResourceId;
      KeyFieldDefList.Owner.Modifiable = d.Owner.Modifiable;
      KeyFieldDefList.Owner.FieldLabel = d.Owner.FieldLabel;
      KeyFieldDefList.Owner.FieldName = d.Owner.FieldName;
      KeyFieldDefList.Owner.Tag = d.Owner.Tag;
      KeyFieldDefList.Name.MustBeUserOrGroupKey = d.Name.MustBeUserOrGroupKey;
      KeyFieldDefList.Name.MustBeUserKey = d.Name.MustBeUserKey;
      KeyFieldDefList.Name.MaximumCharacters = d.Name.MaximumCharacters;
      KeyFieldDefList.Name.MinimumCharacters = d.Name.MinimumCharacters;
      KeyFieldDefList.Name.Value = d.Name.Value;
      KeyFieldDefList.Name.Key = d.Name.Key;
      KeyFieldDefList.Name.OptionListDefined = d.Name.OptionListDefined;
      KeyFieldDefList.Name.OptionListExclusive = d.Name.OptionListExclusive;
      KeyFieldDefList.Name.Mandatory = d.Name.Mandatory;
      KeyFieldDefList.Name.OptionListId = d.Name.OptionListId;
      KeyFieldDefList.Name.ResourceId = d.Name.ResourceId;
      KeyFieldDefList.Name.Modifiable = d.Name.Modifiable;
      KeyFieldDefList.Name.FieldLabel = d.Name.FieldLabel;
      KeyFieldDefList.Name.FieldName = d.Name.FieldName;
      KeyFieldDefList.Name.Tag = d.Name.Tag;
      KeyFieldDefList.Creator.MustBeUserOrGroupKey = d.Creator.MustBeUserOrGroupKey;
      KeyFieldDefList.Creator.MustBeUserKey = d.Creator.MustBeUserKey;
      KeyFieldDefList.Creator.MaximumCharacters = d.Creator.MaximumCharacters;
      KeyFieldDefList.Creator.MinimumCharacters = d.Creator.MinimumCharacters;
      KeyFieldDefList.Creator.Value = d.Creator.Value;
      KeyFieldDefList.Creator.Key = d.Creator.Key;
      KeyFieldDefList.Creator.OptionListDefined = d.Creator.OptionListDefined;
      KeyFieldDefList.Creator.OptionListExclusive = d.Creator.OptionListExclusive;
      KeyFieldDefList.Creator.Mandatory = d.Creator.Mandatory;
      KeyFieldDefList.Creator.OptionListId = d.Creator.OptionListId;
      KeyFieldDefList.Creator.ResourceId = d.Creator.ResourceId;
      KeyFieldDefList.Creator.Modifiable = d.Creator.Modifiable;
      KeyFieldDefList.Creator.FieldLabel = d.Creator.FieldLabel;
      KeyFieldDefList.Creator.FieldName = d.Creator.FieldName;
      KeyFieldDefList.Creator.Tag = d.Creator.Tag;
      KeyFieldDefList.RequestedBy.MustBeUserOrGroupKey = d.RequestedBy.MustBeUserOrGroupKey;
      KeyFieldDefList.RequestedBy.MustBeUserKey = d.RequestedBy.MustBeUserKey;
      KeyFieldDefList.RequestedBy.MaximumCharacters = d.RequestedBy.MaximumCharacters;
      KeyFieldDefList.RequestedBy.MinimumCharacters = d.RequestedBy.MinimumCharacters;
      KeyFieldDefList.RequestedBy.Value = d.RequestedBy.Value;
      KeyFieldDefList.RequestedBy.Key = d.RequestedBy.Key;
      KeyFieldDefList.RequestedBy.OptionListDefined = d.RequestedBy.OptionListDefined;
      KeyFieldDefList.RequestedBy.OptionListExclusive = d.RequestedBy.OptionListExclusive;
      KeyFieldDefList.RequestedBy.Mandatory = d.RequestedBy.Mandatory;
      KeyFieldDefList.RequestedBy.OptionListId = d.RequestedBy.OptionListId;
      KeyFieldDefList.RequestedBy.ResourceId = d.RequestedBy.ResourceId;
      KeyFieldDefList.RequestedBy.Modifiable = d.RequestedBy.Modifiable;
      KeyFieldDefList.RequestedBy.FieldLabel = d.RequestedBy.FieldLabel;
      KeyFieldDefList.RequestedBy.FieldName = d.RequestedBy.FieldName;
      KeyFieldDefList.RequestedBy.Tag = d.RequestedBy.Tag;
      // Date fields have NullPossible and the date parts in place of the user-key and length rules
      // the text fields carry.
      KeyFieldDefList.CreationDate.NullPossible = d.CreationDate.NullPossible;
      KeyFieldDefList.CreationDate.TimeValue = d.CreationDate.TimeValue;
      KeyFieldDefList.CreationDate.DateValue = d.CreationDate.DateValue;
      KeyFieldDefList.CreationDate.Value = d.CreationDate.Value;
      // The pattern comes from the static MxDateTime.MxDateTimePattern, not from d, so both date
      // fields always report the same pattern.
      KeyFieldDefList.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
      KeyFieldDefList.CreationDate.Key = d.CreationDate.Key;
      KeyFieldDefList.CreationDate.OptionListDefined = d.CreationDate.OptionListDefined;
      KeyFieldDefList.CreationDate.OptionListExclusive = d.CreationDate.OptionListExclusive;
      KeyFieldDefList.CreationDate.Mandatory = d.CreationDate.Mandatory;
      KeyFieldDefList.CreationDate.OptionListId = d.CreationDate.OptionListId;
      KeyFieldDefList.CreationDate.ResourceId = d.CreationDate.ResourceId;
      KeyFieldDefList.CreationDate.Modifiable = d.CreationDate.Modifiable;
      KeyFieldDefList.CreationDate.FieldLabel = d.CreationDate.FieldLabel;
      KeyFieldDefList.CreationDate.FieldName = d.CreationDate.FieldName;
      KeyFieldDefList.CreationDate.Tag = d.CreationDate.Tag;
      KeyFieldDefList.LastModifiedDate.NullPossible = d.LastModifiedDate.NullPossible;
      KeyFieldDefList.LastModifiedDate.TimeValue = d.LastModifiedDate.TimeValue;
      KeyFieldDefList.LastModifiedDate.DateValue = d.LastModifiedDate.DateValue;
      KeyFieldDefList.LastModifiedDate.Value = d.LastModifiedDate.Value;
      KeyFieldDefList.LastModifiedDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
      KeyFieldDefList.LastModifiedDate.Key = d.LastModifiedDate.Key;
      KeyFieldDefList.LastModifiedDate.OptionListDefined = d.LastModifiedDate.OptionListDefined;
      KeyFieldDefList.LastModifiedDate.OptionListExclusive = d.LastModifiedDate.OptionListExclusive;
      KeyFieldDefList.LastModifiedDate.Mandatory = d.LastModifiedDate.Mandatory;
      KeyFieldDefList.LastModifiedDate.OptionListId = d.LastModifiedDate.OptionListId;
      KeyFieldDefList.LastModifiedDate.ResourceId = d.LastModifiedDate.ResourceId;
      KeyFieldDefList.LastModifiedDate.Modifiable = d.LastModifiedDate.Modifiable;
      KeyFieldDefList.LastModifiedDate.FieldLabel = d.LastModifiedDate.FieldLabel;
      KeyFieldDefList.LastModifiedDate.FieldName = d.LastModifiedDate.FieldName;
      KeyFieldDefList.LastModifiedDate.Tag = d.LastModifiedDate.Tag;
      KeyFieldDefList.LastModifiedBy.MustBeUserOrGroupKey = d.LastModifiedBy.MustBeUserOrGroupKey;
      KeyFieldDefList.LastModifiedBy.MustBeUserKey = d.LastModifiedBy.MustBeUserKey;
      KeyFieldDefList.LastModifiedBy.MaximumCharacters = d.LastModifiedBy.MaximumCharacters;
      KeyFieldDefList.LastModifiedBy.MinimumCharacters = d.LastModifiedBy.MinimumCharacters;
      KeyFieldDefList.LastModifiedBy.Value = d.LastModifiedBy.Value;
      KeyFieldDefList.LastModifiedBy.Key = d.LastModifiedBy.Key;
      KeyFieldDefList.LastModifiedBy.OptionListDefined = d.LastModifiedBy.OptionListDefined;
      KeyFieldDefList.LastModifiedBy.OptionListExclusive = d.LastModifiedBy.OptionListExclusive;
      KeyFieldDefList.LastModifiedBy.Mandatory = d.LastModifiedBy.Mandatory;
      KeyFieldDefList.LastModifiedBy.OptionListId = d.LastModifiedBy.OptionListId;
      KeyFieldDefList.LastModifiedBy.ResourceId = d.LastModifiedBy.ResourceId;
      KeyFieldDefList.LastModifiedBy.Modifiable = d.LastModifiedBy.Modifiable;
      KeyFieldDefList.LastModifiedBy.FieldLabel = d.LastModifiedBy.FieldLabel;
      KeyFieldDefList.LastModifiedBy.FieldName = d.LastModifiedBy.FieldName;
      KeyFieldDefList.LastModifiedBy.Tag = d.LastModifiedBy.Tag;
      // DisplayName is not copied into d above, so the caller always receives the server's value
      // for it.
      KeyFieldDefList.DisplayName = d.DisplayName;
      // Returning d's key lets a caller that sent no key learn the key the list holds after the
      // update and use it on later calls.
      KeyFieldDefList.Key = d.Key;

		}
		catch (MxException e)
		{
			// Only MxException is caught; its detail and message are moved into the ErrorMessage
			// the caller receives.
			bRet = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bRet;
	}

	/// <summary>
	/// Asks whether a name is already used for a user UDF setup in the given folder, passing
	/// ignoreKey through with folderKey and name. The answer goes into ReturnValue; the bool return
	/// only says whether the call succeeded. On an MxException the method returns false and
	/// ReturnValue keeps the value the caller passed in.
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
			// Set the same way as in the update method, before the access object is used.
			detailFieldAccess.PopulateFieldLabels = false;
			// Arguments go to the data layer in the order folderKey, name, ignoreKey.
			ReturnValue = detailFieldAccess.IsUserUdfSetupNameTakenInFolder(folderKey,name,ignoreKey);
		}
		catch (MxException e)
		{
			// Same error mapping as the update method: the exception's detail and message are
			// copied and the success flag cleared.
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
