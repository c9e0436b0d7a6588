/*
 * Exposes two address-book operations as SOAP web methods on a partial web service class, each
 * getting an AddressBookMaster from GetAddressBookMaster and then calling into it.
 * FavoriteListAccessReadList runs a search through a login-bound FavoriteListAccess and copies
 * each result, field by field, into a new FavoriteList array that goes back to the caller by ref.
 * AddressBookMasterExternalLogin forwards its credentials to ExternalLogin and hands back the
 * returned string and the logged-in entry key. Both report failure the same way: they return false
 * and fill errMsg from the caught MxException.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	#region "FavoriteList Objects"


	/// <summary>
	/// Returns true with ReturnValue filled on success. On an MxException it returns false with
	/// errMsg set. Exceptions of any other type are not caught and leave the method.
	/// </summary>
	[WebMethod]
	public bool FavoriteListAccessReadList(
		string sLoginString,
		string sSearchString,
		int iMaxRecords, 
		ref FavoriteList[] ReturnValue, 
		out ErrorMessage errMsg
		)
	{
		bool bolSuccess = true;
		// An out parameter must be assigned on every path, so it starts as null and stays null on
		// success.
		errMsg = null;
		try
		{
			AddressBookMaster ABM = GetAddressBookMaster();

			// The access object is created from the caller's login string, so the read below runs
			// in that login's context.
			FavoriteListAccess favoriteListAccess = ABM.CreateFavoriteListAccess(sLoginString);
			// Set before ReadList so that this read uses it; the FieldLabel values copied below
			// are whatever that read produced.
			favoriteListAccess.PopulateFieldLabels = false;
			FavoriteListList iFavoriteListList = favoriteListAccess.ReadList(sSearchString,iMaxRecords);

			// ReturnValue is replaced here, before the copy loop. An empty result gives a
			// zero-length array, not null. If an MxException is thrown during the loop, the caller
			// gets this array with only the elements filled so far and null after them.
			ReturnValue = new FavoriteList[iFavoriteListList.Count];
			for (int i = 0; i < iFavoriteListList.Count; i++)
			{
				// The copy writes straight into Owner, ReadAccess, Name, Creator and CreationDate,
				// so it relies on the FavoriteList constructor creating these nested objects;
				// otherwise these assignments would throw.
				ReturnValue[i] = new FavoriteList();
				// Owner, ReadAccess, Name and Creator each get the same fifteen properties copied.
				// Any property added to that field type must be added to all four blocks.
				ReturnValue[i].Owner.MustBeUserOrGroupKey = iFavoriteListList[i].Owner.MustBeUserOrGroupKey;
				ReturnValue[i].Owner.MustBeUserKey = iFavoriteListList[i].Owner.MustBeUserKey;
				ReturnValue[i].Owner.MaximumCharacters = iFavoriteListList[i].Owner.MaximumCharacters;
				ReturnValue[i].Owner.MinimumCharacters = iFavoriteListList[i].Owner.MinimumCharacters;
				ReturnValue[i].Owner.Value = iFavoriteListList[i].Owner.Value;
				ReturnValue[i].Owner.Key= iFavoriteListList[i].Owner.Key;
				ReturnValue[i].Owner.OptionListDefined= iFavoriteListList[i].Owner.OptionListDefined;
				ReturnValue[i].Owner.OptionListExclusive= iFavoriteListList[i].Owner.OptionListExclusive;
				ReturnValue[i].Owner.Mandatory= iFavoriteListList[i].Owner.Mandatory;
				ReturnValue[i].Owner.OptionListId= iFavoriteListList[i].Owner.OptionListId;
				ReturnValue[i].Owner.ResourceId= iFavoriteListList[i].Owner.ResourceId;
				ReturnValue[i].Owner.Modifiable= iFavoriteListList[i].Owner.Modifiable;
				ReturnValue[i].Owner.FieldLabel= iFavoriteListList[i].Owner.FieldLabel;
				ReturnValue[i].Owner.FieldName= iFavoriteListList[i].Owner.FieldName;
				ReturnValue[i].Owner.Tag= iFavoriteListList[i].Owner.Tag;
				ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = iFavoriteListList[i].ReadAccess.MustBeUserOrGroupKey;
				ReturnValue[i].ReadAccess.MustBeUserKey = iFavoriteListList[i].ReadAccess.MustBeUserKey;
				ReturnValue[i].ReadAccess.MaximumCharacters = iFavoriteListList[i].ReadAccess.MaximumCharacters;
				ReturnValue[i].ReadAccess.MinimumCharacters = iFavoriteListList[i].ReadAccess.MinimumCharacters;
				ReturnValue[i].ReadAccess.Value = iFavoriteListList[i].ReadAccess.Value;
				ReturnValue[i].ReadAccess.Key= iFavoriteListList[i].ReadAccess.Key;
				ReturnValue[i].ReadAccess.OptionListDefined= iFavoriteListList[i].ReadAccess.OptionListDefined;
				ReturnValue[i].ReadAccess.OptionListExclusive= iFavoriteListList[i].ReadAccess.OptionListExclusive;
				ReturnValue[i].ReadAccess.Mandatory= iFavoriteListList[i].ReadAccess.Mandatory;
				ReturnValue[i].ReadAccess.OptionListId= iFavoriteListList[i].ReadAccess.OptionListId;
				ReturnValue[i].ReadAccess.ResourceId= iFavoriteListList[i].ReadAccess.ResourceId;
				ReturnValue[i].ReadAccess.Modifiable= iFavoriteListList[i].ReadAccess.Modifiable;
				ReturnValue[i].ReadAccess.FieldLabel= iFavoriteListList[i].ReadAccess.FieldLabel;
				ReturnValue[i].ReadAccess.FieldName= iFavoriteListList[i].ReadAccess.FieldName;
				ReturnValue[i].ReadAccess.Tag= iFavoriteListList[i].ReadAccess.Tag;
				ReturnValue[i].Name.MustBeUserOrGroupKey = iFavoriteListList[i].Name.MustBeUserOrGroupKey;
				ReturnValue[i].Name.MustBeUserKey = iFavoriteListList[i].Name.MustBeUserKey;
				ReturnValue[i].Name.MaximumCharacters = iFavoriteListList[i].Name.MaximumCharacters;
				ReturnValue[i].Name.MinimumCharacters = iFavoriteListList[i].Name.MinimumCharacters;
				ReturnValue[i].Name.Value = iFavoriteListList[i].Name.Value;
				ReturnValue[i].Name.Key= iFavoriteListList[i].Name.Key;
				ReturnValue[i].Name.OptionListDefined= iFavoriteListList[i].Name.OptionListDefined;
				ReturnValue[i].Name.OptionListExclusive= iFavoriteListList[i].Name.OptionListExclusive;
				ReturnValue[i].Name.Mandatory= iFavoriteListList[i].Name.Mandatory;
				ReturnValue[i].Name.OptionListId= iFavoriteListList[i].Name.OptionListId;
				ReturnValue[i].Name.ResourceId= iFavoriteListList[i].Name.ResourceId;
				ReturnValue[i].Name.Modifiable= iFavoriteListList[i].Name.Modifiable;
				ReturnValue[i].Name.FieldLabel= iFavoriteListList[i].Name.FieldLabel;
				ReturnValue[i].Name.FieldName= iFavoriteListList[i].Name.FieldName;
				ReturnValue[i].Name.Tag= iFavoriteListList[i].Name.Tag;
				ReturnValue[i].Creator.MustBeUserOrGroupKey = iFavoriteListList[i].Creator.MustBeUserOrGroupKey;
				ReturnValue[i].Creator.MustBeUserKey = iFavoriteListList[i].Creator.MustBeUserKey;
				ReturnValue[i].Creator.MaximumCharacters = iFavoriteListList[i].Creator.MaximumCharacters;
				ReturnValue[i].Creator.MinimumCharacters = iFavoriteListList[i].Creator.MinimumCharacters;
				ReturnValue[i].Creator.Value = iFavoriteListList[i].Creator.Value;
				ReturnValue[i].Creator.Key= iFavoriteListList[i].Creator.Key;
				ReturnValue[i].Creator.OptionListDefined= iFavoriteListList[i].Creator.OptionListDefined;
				ReturnValue[i].Creator.OptionListExclusive= iFavoriteListList[i].Creator.OptionListExclusive;
				ReturnValue[i].Creator.Mandatory= iFavoriteListList[i].Creator.Mandatory;
				ReturnValue[i].Creator.OptionListId= iFavoriteListList[i].Creator.OptionListId;
				ReturnValue[i].Creator.ResourceId= iFavoriteListList[i].Creator.ResourceId;
				ReturnValue[i].Creator.Modifiable= iFavoriteListList[i].Creator.Modifiable;
				ReturnValue[i].Creator.FieldLabel= iFavoriteListList[i].Creator.FieldLabel;
				ReturnValue[i].Creator.FieldName= iFavoriteListList[i].Creator.FieldName;
				ReturnValue[i].Creator.Tag= iFavoriteListList[i].Creator.Tag;
				// CreationDate has a different property set from the string-like fields above:
				// NullPossible, TimeValue, DateValue and a pattern instead of the key and
				// character-limit properties.
				ReturnValue[i].CreationDate.NullPossible=iFavoriteListList[i].CreationDate.NullPossible;
				ReturnValue[i].CreationDate.TimeValue = iFavoriteListList[i].CreationDate.TimeValue;
				ReturnValue[i].CreationDate.DateValue = iFavoriteListList[i].CreationDate.DateValue;
				ReturnValue[i].CreationDate.Value = iFavoriteListList[i].CreationDate.Value;
				// Unlike every other property here, the pattern is not copied from the source
				// item. It is read from the static Valraria.Data.MxDateTime member, so every
				// element gets the same value.
				ReturnValue[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				ReturnValue[i].CreationDate.Key = iFavoriteListList[i].CreationDate.Key;
				ReturnValue[i].CreationDate.OptionListDefined = iFavoriteListList[i].CreationDate.OptionListDefined;
				ReturnValue[i].CreationDate.OptionListExclusive = iFavoriteListList[i].CreationDate.OptionListExclusive;
				ReturnValue[i].CreationDate.Mandatory = iFavoriteListList[i].CreationDate.Mandatory;
				ReturnValue[i].CreationDate.OptionListId = iFavoriteListList[i].CreationDate.OptionListId;
				ReturnValue[i].CreationDate.ResourceId = iFavoriteListList[i].CreationDate.ResourceId;
				ReturnValue[i].CreationDate.Modifiable = iFavoriteListList[i].CreationDate.Modifiable;
				ReturnValue[i].CreationDate.FieldLabel = iFavoriteListList[i].CreationDate.FieldLabel;
				ReturnValue[i].CreationDate.FieldName = iFavoriteListList[i].CreationDate.FieldName;
				ReturnValue[i].CreationDate.Tag = iFavoriteListList[i].CreationDate.Tag;
				ReturnValue[i].DisplayName= iFavoriteListList[i].DisplayName;
				ReturnValue[i].Key= iFavoriteListList[i].Key;
			}
		}
		catch (MxException err)
		{
			// Only the message and detail of the exception reach the caller; its type and stack
			// are dropped.
			bolSuccess = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = err.ErrorDetail;
			errMsg.Message = err.ErrorMessage;
		}
		return (bolSuccess);
	}


	#endregion
	#region "AddressBookMaster Object"


	/// <summary>
	/// Returns true when ExternalLogin completes without an MxException. On failure it returns
	/// false, errMsg is filled, and ReturnValue and sLoggedInAbEntryKey keep whatever the caller
	/// passed in.
	/// </summary>
	[WebMethod]
	public bool AddressBookMasterExternalLogin(
		string sContext,
		string sSubContext,
		string sAlternateRequiredCategory,
		string sUserId,
		string sPassword,
		ref string sLoggedInAbEntryKey,
		ref string ReturnValue, 
		out ErrorMessage errMsg
		)
	{
		bool bolSuccess = true;
		errMsg = null;
		try
		{
			AddressBookMaster ABM = GetAddressBookMaster();

			// sLoggedInAbEntryKey is passed through by ref, so any value ExternalLogin writes to
			// it reaches the SOAP caller. ReturnValue is assigned only if the call returns
			// normally.
			ReturnValue = ABM.ExternalLogin(sContext,sSubContext,sAlternateRequiredCategory,sUserId,sPassword,ref sLoggedInAbEntryKey);
		}
		catch (MxException err)
		{
			bolSuccess = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = err.ErrorDetail;
			errMsg.Message = err.ErrorMessage;
		}
		return (bolSuccess);
	}


	#endregion
}
