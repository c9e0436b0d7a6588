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
	/// Reads the caller's favourite lists matching sSearchString, up to iMaxRecords, and copies
	/// each one field by field into the web-service FavoriteList type. Returns false with errMsg
	/// filled only on MxException. Any other exception escapes to the caller as a SOAP fault.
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
		// Success stays true and errMsg stays null unless the catch below runs.
		bool bolSuccess = true;
		errMsg = null;
		try
		{
			AddressBookMaster ABM = GetAddressBookMaster();

			FavoriteListAccess favoriteListAccess = ABM.CreateFavoriteListAccess(sLoginString);
			// Set before ReadList so the setting is in force for that read. The FieldLabel values
			// copied below are whatever the list holds under it.
			favoriteListAccess.PopulateFieldLabels = false;
			FavoriteListList favoriteListList = favoriteListAccess.ReadList(sSearchString,iMaxRecords);

			// Sized to the result count, so an empty search returns a zero-length array with
			// success true. If an MxException is thrown partway through the loop, the caller gets
			// back this partly filled array.
			ReturnValue = new FavoriteList[favoriteListList.Count];
			for (int i = 0; i < favoriteListList.Count; i++)
			{
				// The field copies below write into Owner, ReadAccess, Name, Creator and
				// CreationDate without creating them, so they rely on the FavoriteList constructor
				// to do so. A null there would throw NullReferenceException, which the MxException
				// catch does not handle.
				ReturnValue[i] = new FavoriteList();
				ReturnValue[i].Owner.MustBeUserOrGroupKey = favoriteListList[i].Owner.MustBeUserOrGroupKey;
				ReturnValue[i].Owner.MustBeUserKey = favoriteListList[i].Owner.MustBeUserKey;
				ReturnValue[i].Owner.MaximumCharacters = favoriteListList[i].Owner.MaximumCharacters;
				ReturnValue[i].Owner.MinimumCharacters = favoriteListList[i].Owner.MinimumCharacters;
				ReturnValue[i].Owner.Value = favoriteListList[i].Owner.Value;
				ReturnValue[i].Owner.Key= favoriteListList[i].Owner.Key;
				ReturnValue[i].Owner.OptionListDefined= favoriteListList[i].Owner.OptionListDefined;
				ReturnValue[i].Owner.OptionListExclusive= favoriteListList[i].Owner.OptionListExclusive;
				ReturnValue[i].Owner.Mandatory= favoriteListList[i].Owner.Mandatory;
				ReturnValue[i].Owner.OptionListId= favoriteListList[i].Owner.OptionListId;
				ReturnValue[i].Owner.ResourceId= favoriteListList[i].Owner.ResourceId;
				ReturnValue[i].Owner.Modifiable= favoriteListList[i].Owner.Modifiable;
				ReturnValue[i].Owner.FieldLabel= favoriteListList[i].Owner.FieldLabel;
				ReturnValue[i].Owner.FieldName= favoriteListList[i].Owner.FieldName;
				ReturnValue[i].Owner.Tag= favoriteListList[i].Owner.Tag;
				ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = favoriteListList[i].ReadAccess.MustBeUserOrGroupKey;
				ReturnValue[i].ReadAccess.MustBeUserKey = favoriteListList[i].ReadAccess.MustBeUserKey;
				ReturnValue[i].ReadAccess.MaximumCharacters = favoriteListList[i].ReadAccess.MaximumCharacters;
				ReturnValue[i].ReadAccess.MinimumCharacters = favoriteListList[i].ReadAccess.MinimumCharacters;
				ReturnValue[i].ReadAccess.Value = favoriteListList[i].ReadAccess.Value;
				ReturnValue[i].ReadAccess.Key= favoriteListList[i].ReadAccess.Key;
				ReturnValue[i].ReadAccess.OptionListDefined= favoriteListList[i].ReadAccess.OptionListDefined;
				ReturnValue[i].ReadAccess.OptionListExclusive= favoriteListList[i].ReadAccess.OptionListExclusive;
				ReturnValue[i].ReadAccess.Mandatory= favoriteListList[i].ReadAccess.Mandatory;
				ReturnValue[i].ReadAccess.OptionListId= favoriteListList[i].ReadAccess.OptionListId;
				ReturnValue[i].ReadAccess.ResourceId= favoriteListList[i].ReadAccess.ResourceId;
				ReturnValue[i].ReadAccess.Modifiable= favoriteListList[i].ReadAccess.Modifiable;
				ReturnValue[i].ReadAccess.FieldLabel= favoriteListList[i].ReadAccess.FieldLabel;
				ReturnValue[i].ReadAccess.FieldName= favoriteListList[i].ReadAccess.FieldName;
				ReturnValue[i].ReadAccess.Tag= favoriteListList[i].ReadAccess.Tag;
				ReturnValue[i].Name.MustBeUserOrGroupKey = favoriteListList[i].Name.MustBeUserOrGroupKey;
				ReturnValue[i].Name.MustBeUserKey = favoriteListList[i].Name.MustBeUserKey;
				ReturnValue[i].Name.MaximumCharacters = favoriteListList[i].Name.MaximumCharacters;
				ReturnValue[i].Name.MinimumCharacters = favoriteListList[i].Name.MinimumCharacters;
				ReturnValue[i].Name.Value = favoriteListList[i].Name.Value;
				ReturnValue[i].Name.Key= favoriteListList[i].Name.Key;
				ReturnValue[i].Name.OptionListDefined= favoriteListList[i].Name.OptionListDefined;
				ReturnValue[i].Name.OptionListExclusive= favoriteListList[i].Name.OptionListExclusive;
				ReturnValue[i].Name.Mandatory= favoriteListList[i].Name.Mandatory;
				ReturnValue[i].Name.OptionListId= favoriteListList[i].Name.OptionListId;
				ReturnValue[i].Name.ResourceId= favoriteListList[i].Name.ResourceId;
				ReturnValue[i].Name.Modifiable= favoriteListList[i].Name.Modifiable;
				ReturnValue[i].Name.FieldLabel= favoriteListList[i].Name.FieldLabel;
				ReturnValue[i].Name.FieldName= favoriteListList[i].Name.FieldName;
				ReturnValue[i].Name.Tag= favoriteListList[i].Name.Tag;
				ReturnValue[i].Creator.MustBeUserOrGroupKey = favoriteListList[i].Creator.MustBeUserOrGroupKey;
				ReturnValue[i].Creator.MustBeUserKey = favoriteListList[i].Creator.MustBeUserKey;
				ReturnValue[i].Creator.MaximumCharacters = favoriteListList[i].Creator.MaximumCharacters;
				ReturnValue[i].Creator.MinimumCharacters = favoriteListList[i].Creator.MinimumCharacters;
				ReturnValue[i].Creator.Value = favoriteListList[i].Creator.Value;
				ReturnValue[i].Creator.Key= favoriteListList[i].Creator.Key;
				ReturnValue[i].Creator.OptionListDefined= favoriteListList[i].Creator.OptionListDefined;
				ReturnValue[i].Creator.OptionListExclusive= favoriteListList[i].Creator.OptionListExclusive;
				ReturnValue[i].Creator.Mandatory= favoriteListList[i].Creator.Mandatory;
				ReturnValue[i].Creator.OptionListId= favoriteListList[i].Creator.OptionListId;
				ReturnValue[i].Creator.ResourceId= favoriteListList[i].Creator.ResourceId;
				ReturnValue[i].Creator.Modifiable= favoriteListList[i].Creator.Modifiable;
				ReturnValue[i].Creator.FieldLabel= favoriteListList[i].Creator.FieldLabel;
				ReturnValue[i].Creator.FieldName= favoriteListList[i].Creator.FieldName;
				ReturnValue[i].Creator.Tag= favoriteListList[i].Creator.Tag;
				ReturnValue[i].CreationDate.NullPossible=favoriteListList[i].CreationDate.NullPossible;
				ReturnValue[i].CreationDate.TimeValue = favoriteListList[i].CreationDate.TimeValue;
				ReturnValue[i].CreationDate.DateValue = favoriteListList[i].CreationDate.DateValue;
				ReturnValue[i].CreationDate.Value = favoriteListList[i].CreationDate.Value;
				// The date pattern comes from the static MxDateTime.MxDateTimePattern, not from
				// the source item, so every returned CreationDate carries the same pattern.
				ReturnValue[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				ReturnValue[i].CreationDate.Key = favoriteListList[i].CreationDate.Key;
				ReturnValue[i].CreationDate.OptionListDefined = favoriteListList[i].CreationDate.OptionListDefined;
				ReturnValue[i].CreationDate.OptionListExclusive = favoriteListList[i].CreationDate.OptionListExclusive;
				ReturnValue[i].CreationDate.Mandatory = favoriteListList[i].CreationDate.Mandatory;
				ReturnValue[i].CreationDate.OptionListId = favoriteListList[i].CreationDate.OptionListId;
				ReturnValue[i].CreationDate.ResourceId = favoriteListList[i].CreationDate.ResourceId;
				ReturnValue[i].CreationDate.Modifiable = favoriteListList[i].CreationDate.Modifiable;
				ReturnValue[i].CreationDate.FieldLabel = favoriteListList[i].CreationDate.FieldLabel;
				ReturnValue[i].CreationDate.FieldName = favoriteListList[i].CreationDate.FieldName;
				ReturnValue[i].CreationDate.Tag = favoriteListList[i].CreationDate.Tag;
				ReturnValue[i].DisplayName= favoriteListList[i].DisplayName;
				ReturnValue[i].Key= favoriteListList[i].Key;
			}
		}
		catch (MxException err)
		{
			// ReturnValue is ref, so a failure before the array is built leaves the caller's
			// original value untouched.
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
	/// Signs an external user in and returns the session string in ReturnValue. Like the read call,
	/// it reports only MxException through errMsg.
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

			// sLoggedInAbEntryKey is passed through by ref, so ExternalLogin may change it. On
			// MxException, ReturnValue keeps whatever the caller sent in.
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
