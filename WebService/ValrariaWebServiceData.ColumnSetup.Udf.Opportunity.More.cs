using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

	public partial class ValrariaWebServiceData : WebService
	{		
		/// <summary>
		/// this method allows you to read the ColumnSetup information assigned to column that should be used to read the account name in an Address Book entry list
		/// </summary>
		/// <param name="sLoginString">the login string</param>
		/// <param name="ReturnValue">ColumnSetup containing the column configuration for Address Book account name </param>
		/// <param name="errMsg">the error details when the call fails</param>
		/// <returns>true on success, otherwise false</returns>
		[WebMethod]
		public bool ColumnSetupAccessReadAbEntryColumnSetupList(string sLoginString, ref ColumnSetup[] ReturnValue, out ErrorMessage errMsg)
		{
			// This stays true unless the catch block runs, and it is the only reliable sign of
			// success because the ref values may still hold what the caller sent.
			bool success = true;
			// errMsg is an out parameter, so it must be assigned on every path. It stays null on
			// success.
			errMsg = null;

			// Only MxException is caught here. Any other exception leaves the method and reaches
			// the client as a SOAP fault instead of a false return with errMsg filled in.
			try
			{
				AddressBookMaster addressBookMaster = GetAddressBookMaster();
				// The access object lives only for this call, and it is built from the login
				// string the client sends with each request.
				ColumnSetupAccess oColumnSetupAccess = addressBookMaster.CreateColumnSetupAccess(sLoginString);
				// This is set on the access object before the read so that it applies to that
				// call.
				oColumnSetupAccess.PopulateFieldLabels = false;
				ColumnSetupList l = oColumnSetupAccess.ReadAbEntryColumnSetupList();
				// The array is sized to the list count, so an empty list gives an empty array
				// rather than null. If the read throws, ReturnValue keeps whatever the caller
				// sent, so callers should check the returned flag before using it.
				ReturnValue = new ColumnSetup[l.Count];
				for (int i=0; i<l.Count; i++)
				{
					// Name, ObjectType, LastModifyDate, Owner, ReadAccess and ColumnSetupId are
					// written into rather than replaced, so each must already exist on a new
					// ColumnSetup.
					ReturnValue[i] = new ColumnSetup();
					ReturnValue[i].Name.MustBeUserOrGroupKey = l[i].Name.MustBeUserOrGroupKey;
					ReturnValue[i].Name.MustBeUserKey = l[i].Name.MustBeUserKey;
					ReturnValue[i].Name.MaximumCharacters = l[i].Name.MaximumCharacters;
					ReturnValue[i].Name.MinimumCharacters = l[i].Name.MinimumCharacters;
					ReturnValue[i].Name.Value = l[i].Name.Value;
					ReturnValue[i].Name.Key = l[i].Name.Key;
					ReturnValue[i].Name.OptionListDefined = l[i].Name.OptionListDefined;
					ReturnValue[i].Name.OptionListExclusive = l[i].Name.OptionListExclusive;
					ReturnValue[i].Name.Mandatory = l[i].Name.Mandatory;
					ReturnValue[i].Name.OptionListId = l[i].Name.OptionListId;
					ReturnValue[i].Name.ResourceId = l[i].Name.ResourceId;
					ReturnValue[i].Name.Modifiable = l[i].Name.Modifiable;
					ReturnValue[i].Name.FieldLabel = l[i].Name.FieldLabel;
					ReturnValue[i].Name.FieldName = l[i].Name.FieldName;
					ReturnValue[i].Name.Tag = l[i].Name.Tag;
					ReturnValue[i].ObjectType.Value = l[i].ObjectType.Value;
					ReturnValue[i].ObjectType.MaximumValue = l[i].ObjectType.MaximumValue;
					ReturnValue[i].ObjectType.MinimumValue = l[i].ObjectType.MinimumValue;
					ReturnValue[i].ObjectType.Key = l[i].ObjectType.Key;
					ReturnValue[i].ObjectType.OptionListDefined = l[i].ObjectType.OptionListDefined;
					ReturnValue[i].ObjectType.OptionListExclusive = l[i].ObjectType.OptionListExclusive;
					ReturnValue[i].ObjectType.Mandatory = l[i].ObjectType.Mandatory;
					ReturnValue[i].ObjectType.OptionListId = l[i].ObjectType.OptionListId;
					ReturnValue[i].ObjectType.ResourceId = l[i].ObjectType.ResourceId;
					ReturnValue[i].ObjectType.Modifiable = l[i].ObjectType.Modifiable;
					ReturnValue[i].ObjectType.FieldLabel = l[i].ObjectType.FieldLabel;
					ReturnValue[i].ObjectType.FieldName = l[i].ObjectType.FieldName;
					ReturnValue[i].ObjectType.Tag = l[i].ObjectType.Tag;
					ReturnValue[i].LastModifyDate.NullPossible = l[i].LastModifyDate.NullPossible;
					ReturnValue[i].LastModifyDate.TimeValue = l[i].LastModifyDate.TimeValue;
					ReturnValue[i].LastModifyDate.DateValue = l[i].LastModifyDate.DateValue;
					ReturnValue[i].LastModifyDate.Value = l[i].LastModifyDate.Value;
					// The pattern comes from the static MxDateTime.MxDateTimePattern, not from the
					// row, so every entry carries the same pattern.
					ReturnValue[i].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
					ReturnValue[i].LastModifyDate.Key = l[i].LastModifyDate.Key;
					ReturnValue[i].LastModifyDate.OptionListDefined = l[i].LastModifyDate.OptionListDefined;
					ReturnValue[i].LastModifyDate.OptionListExclusive = l[i].LastModifyDate.OptionListExclusive;
					ReturnValue[i].LastModifyDate.Mandatory = l[i].LastModifyDate.Mandatory;
					ReturnValue[i].LastModifyDate.OptionListId = l[i].LastModifyDate.OptionListId;
					ReturnValue[i].LastModifyDate.ResourceId = l[i].LastModifyDate.ResourceId;
					ReturnValue[i].LastModifyDate.Modifiable = l[i].LastModifyDate.Modifiable;
					ReturnValue[i].LastModifyDate.FieldLabel = l[i].LastModifyDate.FieldLabel;
					ReturnValue[i].LastModifyDate.FieldName = l[i].LastModifyDate.FieldName;
					ReturnValue[i].LastModifyDate.Tag = l[i].LastModifyDate.Tag;
					ReturnValue[i].Owner.MustBeUserOrGroupKey = l[i].Owner.MustBeUserOrGroupKey;
					ReturnValue[i].Owner.MustBeUserKey = l[i].Owner.MustBeUserKey;
					ReturnValue[i].Owner.MaximumCharacters = l[i].Owner.MaximumCharacters;
					ReturnValue[i].Owner.MinimumCharacters = l[i].Owner.MinimumCharacters;
					ReturnValue[i].Owner.Value = l[i].Owner.Value;
					ReturnValue[i].Owner.Key = l[i].Owner.Key;
					ReturnValue[i].Owner.OptionListDefined = l[i].Owner.OptionListDefined;
					ReturnValue[i].Owner.OptionListExclusive = l[i].Owner.OptionListExclusive;
					ReturnValue[i].Owner.Mandatory = l[i].Owner.Mandatory;
					ReturnValue[i].Owner.OptionListId = l[i].Owner.OptionListId;
					ReturnValue[i].Owner.ResourceId = l[i].Owner.ResourceId;
					ReturnValue[i].Owner.Modifiable = l[i].Owner.Modifiable;
					ReturnValue[i].Owner.FieldLabel = l[i].Owner.FieldLabel;
					ReturnValue[i].Owner.FieldName = l[i].Owner.FieldName;
					ReturnValue[i].Owner.Tag = l[i].Owner.Tag;
					ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = l[i].ReadAccess.MustBeUserOrGroupKey;
					ReturnValue[i].ReadAccess.MustBeUserKey = l[i].ReadAccess.MustBeUserKey;
					ReturnValue[i].ReadAccess.MaximumCharacters = l[i].ReadAccess.MaximumCharacters;
					ReturnValue[i].ReadAccess.MinimumCharacters = l[i].ReadAccess.MinimumCharacters;
					ReturnValue[i].ReadAccess.Value = l[i].ReadAccess.Value;
					ReturnValue[i].ReadAccess.Key = l[i].ReadAccess.Key;
					ReturnValue[i].ReadAccess.OptionListDefined = l[i].ReadAccess.OptionListDefined;
					ReturnValue[i].ReadAccess.OptionListExclusive = l[i].ReadAccess.OptionListExclusive;
					ReturnValue[i].ReadAccess.Mandatory = l[i].ReadAccess.Mandatory;
					ReturnValue[i].ReadAccess.OptionListId = l[i].ReadAccess.OptionListId;
					ReturnValue[i].ReadAccess.ResourceId = l[i].ReadAccess.ResourceId;
					ReturnValue[i].ReadAccess.Modifiable = l[i].ReadAccess.Modifiable;
					ReturnValue[i].ReadAccess.FieldLabel = l[i].ReadAccess.FieldLabel;
					ReturnValue[i].ReadAccess.FieldName = l[i].ReadAccess.FieldName;
					ReturnValue[i].ReadAccess.Tag = l[i].ReadAccess.Tag;
					ReturnValue[i].ColumnSetupId.Value = l[i].ColumnSetupId.Value;
					ReturnValue[i].ColumnSetupId.MaximumValue = l[i].ColumnSetupId.MaximumValue;
					ReturnValue[i].ColumnSetupId.MinimumValue = l[i].ColumnSetupId.MinimumValue;
					ReturnValue[i].ColumnSetupId.Key = l[i].ColumnSetupId.Key;
					ReturnValue[i].ColumnSetupId.OptionListDefined = l[i].ColumnSetupId.OptionListDefined;
					ReturnValue[i].ColumnSetupId.OptionListExclusive = l[i].ColumnSetupId.OptionListExclusive;
					ReturnValue[i].ColumnSetupId.Mandatory = l[i].ColumnSetupId.Mandatory;
					ReturnValue[i].ColumnSetupId.OptionListId = l[i].ColumnSetupId.OptionListId;
					ReturnValue[i].ColumnSetupId.ResourceId = l[i].ColumnSetupId.ResourceId;
					ReturnValue[i].ColumnSetupId.Modifiable = l[i].ColumnSetupId.Modifiable;
					ReturnValue[i].ColumnSetupId.FieldLabel = l[i].ColumnSetupId.FieldLabel;
					ReturnValue[i].ColumnSetupId.FieldName = l[i].ColumnSetupId.FieldName;
					ReturnValue[i].ColumnSetupId.Tag = l[i].ColumnSetupId.Tag;
					ReturnValue[i].DisplayValue = l[i].DisplayValue;
					ReturnValue[i].Key = l[i].Key;
				}
			}
			catch (MxException ex)
			{
				// Custom code should treat any MxException as a error
				// How you should handle this error depends on you code.
				// You should pass this information back to the client, or possibly log it.
				success = false;
				// Detail and Message are taken straight from the exception, with nothing added
				// from this method.
				errMsg = new ErrorMessage();
				errMsg.Detail = ex.ErrorDetail;
				errMsg.Message  = ex.ErrorMessage;
			}

			return success;
		}

		/// <summary>
		/// This method retrieves the actual name/identity of the database server
		/// </summary>
		/// <param name="sLoginString">the login string</param>
		/// <param name="ReturnValue">the actual name/identity of the database server</param>
		/// <param name="errMsg">the error details when the call fails</param>
		/// <returns>true on success, otherwise false</returns>
		[WebMethod]
		public bool UdfAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
		{
			bool success = true;
			errMsg = null;

			try
			{
				AddressBookMaster addressBookMaster = GetAddressBookMaster();
				UdfAccess oUdfAccess = addressBookMaster.CreateUdfAccess(sLoginString);
				oUdfAccess.PopulateFieldLabels = false;
				// On failure the ref string keeps the caller's value instead of being cleared.
				ReturnValue = oUdfAccess.GetLoggedInDbServer();
			}
			catch (MxException ex)
			{
				// Custom code should treat any MxException as a error
				// How you should handle this error depends on you code.
				// You should pass this information back to the client, or possibly log it.
				success = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = ex.ErrorDetail;
				errMsg.Message  = ex.ErrorMessage;
			}

			return success;
		}

		/// <summary>
		/// Deletes a user defined opportunity stage
		/// </summary>
		/// <param name="sLoginString">the login string</param>
		/// <param name="pStage">the user defined opportunity stage to delete</param>
		/// <param name="errMsg">the error details when the call fails</param>
		/// <returns>true on success, otherwise false</returns>
		[WebMethod]
		public bool OpportunityAccessDeleteOpportunityStage(string sLoginString, ref OpportunityStage pStage, out ErrorMessage errMsg)
		{
			bool success = true;
			errMsg = null;

			try
			{
				AddressBookMaster addressBookMaster = GetAddressBookMaster();
				OpportunityAccess oOpportunityAccess = addressBookMaster.CreateOpportunityAccess(sLoginString);
				oOpportunityAccess.PopulateFieldLabels = false;
				// The full type name is spelled out so this is the library stage. The parameter's
				// unqualified OpportunityStage is looked up in the enclosing namespace before the
				// using directive, so the two names need not mean the same type. The delete
				// receives only this object, never pStage itself.
				Valraria.Data.OpportunityStage pOpportunityStage = new Valraria.Data.OpportunityStage();
				// A null or empty key is not applied, so the delete then runs with whatever key a
				// newly built stage starts with.
				if (pStage.Key != null && pStage.Key.Length > 0) {pOpportunityStage.ResetKey(pStage.Key);}
				// A field is copied in only where the new object reports it Modifiable. A null
				// Name value is skipped so the object's own value stays, but Tag is copied either
				// way because it sits outside the null check.
				if (pOpportunityStage.Name.Modifiable) {if (pStage.Name.Value != null) pOpportunityStage.Name.Value = pStage.Name.Value; pOpportunityStage.Name.Tag = pStage.Name.Tag;}
				if (pOpportunityStage.From.Modifiable) {pOpportunityStage.From.Value = pStage.From.Value; pOpportunityStage.From.Tag = pStage.From.Tag;}
				if (pOpportunityStage.To.Modifiable) {pOpportunityStage.To.Value = pStage.To.Value; pOpportunityStage.To.Tag = pStage.To.Tag;}
				if (pOpportunityStage.Order.Modifiable) {pOpportunityStage.Order.Value = pStage.Order.Value; pOpportunityStage.Order.Tag = pStage.Order.Tag;}
				if (pOpportunityStage.IsSystemStage.Modifiable) {pOpportunityStage.IsSystemStage.Value = pStage.IsSystemStage.Value; pOpportunityStage.IsSystemStage.Tag = pStage.IsSystemStage.Tag;}
				// If this throws, the copy-back below never runs and pStage goes back to the
				// caller exactly as it was sent.
				oOpportunityAccess.DeleteOpportunityStage(pOpportunityStage);
				// pStage is passed by ref, so everything from here down is what the client gets
				// back: the stage as it stands after the delete. This includes the Modifiable
				// flags and the Key held by the library object, which overwrite whatever the
				// client sent.
				pStage.Name.Modifiable = pOpportunityStage.Name.Modifiable;
				pStage.Name.MustBeUserOrGroupKey = pOpportunityStage.Name.MustBeUserOrGroupKey;
				pStage.Name.MustBeUserKey = pOpportunityStage.Name.MustBeUserKey;
				pStage.Name.MaximumCharacters = pOpportunityStage.Name.MaximumCharacters;
				pStage.Name.MinimumCharacters = pOpportunityStage.Name.MinimumCharacters;
				pStage.Name.Value = pOpportunityStage.Name.Value;
				pStage.Name.Key = pOpportunityStage.Name.Key;
				pStage.Name.OptionListDefined = pOpportunityStage.Name.OptionListDefined;
				pStage.Name.OptionListExclusive = pOpportunityStage.Name.OptionListExclusive;
				pStage.Name.Mandatory = pOpportunityStage.Name.Mandatory;
				pStage.Name.OptionListId = pOpportunityStage.Name.OptionListId;
				pStage.Name.ResourceId = pOpportunityStage.Name.ResourceId;
				pStage.Name.FieldLabel = pOpportunityStage.Name.FieldLabel;
				pStage.Name.FieldName = pOpportunityStage.Name.FieldName;
				pStage.Name.Tag = pOpportunityStage.Name.Tag;
				pStage.From.Modifiable = pOpportunityStage.From.Modifiable;
				pStage.From.Value = pOpportunityStage.From.Value;
				pStage.From.MaximumValue = pOpportunityStage.From.MaximumValue;
				pStage.From.MinimumValue = pOpportunityStage.From.MinimumValue;
				pStage.From.Key = pOpportunityStage.From.Key;
				pStage.From.OptionListDefined = pOpportunityStage.From.OptionListDefined;
				pStage.From.OptionListExclusive = pOpportunityStage.From.OptionListExclusive;
				pStage.From.Mandatory = pOpportunityStage.From.Mandatory;
				pStage.From.OptionListId = pOpportunityStage.From.OptionListId;
				pStage.From.ResourceId = pOpportunityStage.From.ResourceId;
				pStage.From.FieldLabel = pOpportunityStage.From.FieldLabel;
				pStage.From.FieldName = pOpportunityStage.From.FieldName;
				pStage.From.Tag = pOpportunityStage.From.Tag;
				pStage.To.Modifiable = pOpportunityStage.To.Modifiable;
				pStage.To.Value = pOpportunityStage.To.Value;
				pStage.To.MaximumValue = pOpportunityStage.To.MaximumValue;
				pStage.To.MinimumValue = pOpportunityStage.To.MinimumValue;
				pStage.To.Key = pOpportunityStage.To.Key;
				pStage.To.OptionListDefined = pOpportunityStage.To.OptionListDefined;
				pStage.To.OptionListExclusive = pOpportunityStage.To.OptionListExclusive;
				pStage.To.Mandatory = pOpportunityStage.To.Mandatory;
				pStage.To.OptionListId = pOpportunityStage.To.OptionListId;
				pStage.To.ResourceId = pOpportunityStage.To.ResourceId;
				pStage.To.FieldLabel = pOpportunityStage.To.FieldLabel;
				pStage.To.FieldName = pOpportunityStage.To.FieldName;
				pStage.To.Tag = pOpportunityStage.To.Tag;
				pStage.Order.Modifiable = pOpportunityStage.Order.Modifiable;
				pStage.Order.Value = pOpportunityStage.Order.Value;
				pStage.Order.MaximumValue = pOpportunityStage.Order.MaximumValue;
				pStage.Order.MinimumValue = pOpportunityStage.Order.MinimumValue;
				pStage.Order.Key = pOpportunityStage.Order.Key;
				pStage.Order.OptionListDefined = pOpportunityStage.Order.OptionListDefined;
				pStage.Order.OptionListExclusive = pOpportunityStage.Order.OptionListExclusive;
				pStage.Order.Mandatory = pOpportunityStage.Order.Mandatory;
				pStage.Order.OptionListId = pOpportunityStage.Order.OptionListId;
				pStage.Order.ResourceId = pOpportunityStage.Order.ResourceId;
				pStage.Order.FieldLabel = pOpportunityStage.Order.FieldLabel;
				pStage.Order.FieldName = pOpportunityStage.Order.FieldName;
				pStage.Order.Tag = pOpportunityStage.Order.Tag;
				pStage.IsSystemStage.Modifiable = pOpportunityStage.IsSystemStage.Modifiable;
				pStage.IsSystemStage.Value = pOpportunityStage.IsSystemStage.Value;
				pStage.IsSystemStage.Key = pOpportunityStage.IsSystemStage.Key;
				pStage.IsSystemStage.OptionListDefined = pOpportunityStage.IsSystemStage.OptionListDefined;
				pStage.IsSystemStage.OptionListExclusive = pOpportunityStage.IsSystemStage.OptionListExclusive;
				pStage.IsSystemStage.Mandatory = pOpportunityStage.IsSystemStage.Mandatory;
				pStage.IsSystemStage.OptionListId = pOpportunityStage.IsSystemStage.OptionListId;
				pStage.IsSystemStage.ResourceId = pOpportunityStage.IsSystemStage.ResourceId;
				pStage.IsSystemStage.FieldLabel = pOpportunityStage.IsSystemStage.FieldLabel;
				pStage.IsSystemStage.FieldName = pOpportunityStage.IsSystemStage.FieldName;
				pStage.IsSystemStage.Tag = pOpportunityStage.IsSystemStage.Tag;
				// IsOverlapping is only read back from the library object; nothing the client
				// sends for it is used.
				pStage.IsOverlapping = pOpportunityStage.IsOverlapping;
				pStage.Key = pOpportunityStage.Key;
			}
			catch (MxException ex)
			{
				// Custom code should treat any MxException as a error
				// How you should handle this error depends on you code.
				// You should pass this information back to the client, or possibly log it.
				success = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = ex.ErrorDetail;
				errMsg.Message  = ex.ErrorMessage;
			}

			return success;
		}

		/// <summary>
		/// This method retrieves a list of all subfolders contained within the given folder
		/// </summary>
		/// <param name="sLoginString">the login string</param>
		/// <param name="sFolderKey">the key of the folder</param>
		/// <param name="ReturnValue">a list of all subfolders</param>
		/// <param name="errMsg">the error details when the call fails</param>
		/// <returns>true on success, otherwise false</returns>
		[WebMethod]
		public bool DocumentAccessGetSubFolderList(string sLoginString, string sFolderKey, ref Option[] ReturnValue, out ErrorMessage errMsg)
		{
			bool success = true;
			errMsg = null;

			try
			{
				AddressBookMaster addressBookMaster = GetAddressBookMaster();
				DocumentAccess oDocumentAccess = addressBookMaster.CreateDocumentAccess(sLoginString);
				oDocumentAccess.PopulateFieldLabels = false;
				// sFolderKey is passed on as given, so any check on a null or empty key is left to
				// GetSubFolderList.
				OptionList l = oDocumentAccess.GetSubFolderList( sFolderKey );
				// An empty folder gives an empty array. If the lookup throws, ReturnValue keeps
				// whatever the caller sent.
				ReturnValue = new Option[l.Count];
				for (int i=0; i<l.Count; i++)
				{
					ReturnValue[i] = new Option();
					ReturnValue[i].Inactive = l[i].Inactive;
					ReturnValue[i].AlternateSortValue = l[i].AlternateSortValue;
					ReturnValue[i].FieldValue = l[i].FieldValue;
					ReturnValue[i].DisplayValue = l[i].DisplayValue;
					ReturnValue[i].InternalOptionListId = l[i].InternalOptionListId;
					ReturnValue[i].OptionListId = l[i].OptionListId;
					ReturnValue[i].Key = l[i].Key;
				}
			}
			catch (MxException ex)
			{
				// Custom code should treat any MxException as a error
				// How you should handle this error depends on you code.
				// You should pass this information back to the client, or possibly log it.
				success = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = ex.ErrorDetail;
				errMsg.Message  = ex.ErrorMessage;
			}

			return success;
		}

		/// <summary>
		/// This method will convert a string into an integer value.
		/// </summary>
		/// <param name="sLoginString">the login string</param>
		/// <param name="sKeyFieldListKey">the key of the KeyFieldList</param>
		/// <param name="ReturnValue">the int value representing the key</param>
		/// <param name="errMsg">the error details when the call fails</param>
		/// <returns>true on success, otherwise false</returns>
		[WebMethod]
		public bool OptionAccessKeyFieldListKeyToInt(string sLoginString, string sKeyFieldListKey, ref int ReturnValue, out ErrorMessage errMsg)
		{
			bool success = true;
			errMsg = null;

			try
			{
				AddressBookMaster addressBookMaster = GetAddressBookMaster();
				OptionAccess oOptionAccess = addressBookMaster.CreateOptionAccess(sLoginString);
				oOptionAccess.PopulateFieldLabels = false;
				// On failure ReturnValue keeps the caller's int, which could be taken for a
				// converted key unless the returned flag is checked.
				ReturnValue = oOptionAccess.KeyFieldListKeyToInt( sKeyFieldListKey );
			}
			catch (MxException ex)
			{
				// Custom code should treat any MxException as a error
				// How you should handle this error depends on you code.
				// You should pass this information back to the client, or possibly log it.
				success = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = ex.ErrorDetail;
				errMsg.Message  = ex.ErrorMessage;
			}

			return success;
		}

		/// <summary>
		/// This method is used to add an Address Book entry to the list of recently selected Address Book entries
		/// </summary>
		/// <param name="sLoginString">the login string</param>
		/// <param name="sKey">the key of the Address Book entry to add</param>
		/// <param name="errMsg">the error details when the call fails</param>
		/// <returns>true on success, otherwise false</returns>
		[WebMethod]
		public bool AbEntryAccessAddToRecentEntryList(string sLoginString, string sKey, out ErrorMessage errMsg)
		{
			bool success = true;
			errMsg = null;

			try
			{
				AddressBookMaster addressBookMaster = GetAddressBookMaster();
				AbEntryAccess oAbEntryAccess = addressBookMaster.CreateAbEntryAccess(sLoginString);
				oAbEntryAccess.PopulateFieldLabels = false;
				// sKey is passed on unchecked. Only an MxException from AddToRecentEntryList turns
				// into a false return.
				oAbEntryAccess.AddToRecentEntryList( sKey );
			}
			catch (MxException ex)
			{
				// Custom code should treat any MxException as a error
				// How you should handle this error depends on you code.
				// You should pass this information back to the client, or possibly log it.
				success = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = ex.ErrorDetail;
				errMsg.Message  = ex.ErrorMessage;
			}

			return success;
		}

		/// <summary>
		/// This method returns a list of the available merge fields which the current user can configure depending upon access rights
		/// </summary>
		/// <param name="sLoginString">the login string</param>
		/// <param name="ReturnValue">contains the list of field which the current user can configure depending upon access rights</param>
		/// <param name="errMsg">the error details when the call fails</param>
		/// <returns>true on success, otherwise false</returns>
		[WebMethod]
		public bool ColumnSetupAccessReadAbEntryUdfColumnSetupMergeFields(string sLoginString, ref Option[] ReturnValue, out ErrorMessage errMsg)
		{
			bool success = true;
			errMsg = null;

			try
			{
				AddressBookMaster addressBookMaster = GetAddressBookMaster();
				ColumnSetupAccess oColumnSetupAccess = addressBookMaster.CreateColumnSetupAccess(sLoginString);
				oColumnSetupAccess.PopulateFieldLabels = false;
				OptionList l = oColumnSetupAccess.ReadAbEntryUdfColumnSetupMergeFields();
				// This uses the same Option copy as DocumentAccessGetSubFolderList, so a change to
				// the Option shape must be made in both places.
				ReturnValue = new Option[l.Count];
				for (int i=0; i<l.Count; i++)
				{
					ReturnValue[i] = new Option();
					ReturnValue[i].Inactive = l[i].Inactive;
					ReturnValue[i].AlternateSortValue = l[i].AlternateSortValue;
					ReturnValue[i].FieldValue = l[i].FieldValue;
					ReturnValue[i].DisplayValue = l[i].DisplayValue;
					ReturnValue[i].InternalOptionListId = l[i].InternalOptionListId;
					ReturnValue[i].OptionListId = l[i].OptionListId;
					ReturnValue[i].Key = l[i].Key;
				}
			}
			catch (MxException ex)
			{
				// Custom code should treat any MxException as a error
				// How you should handle this error depends on you code.
				// You should pass this information back to the client, or possibly log it.
				success = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = ex.ErrorDetail;
				errMsg.Message  = ex.ErrorMessage;
			}

			return success;
		}

		/// <summary>
		/// This method retrieves the internal Key assigned to the user currently logged into the Data object. 
		/// </summary>
		/// <param name="sLoginString">the login string</param>
		/// <param name="ReturnValue">the Key assigned to the user currently logged into the Data object</param>
		/// <param name="errMsg">the error details when the call fails</param>
		/// <returns>true on success, otherwise false</returns>
		[WebMethod]
		public bool UdfAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
		{
			bool success = true;
			errMsg = null;

			try
			{
				AddressBookMaster addressBookMaster = GetAddressBookMaster();
				UdfAccess oUdfAccess = addressBookMaster.CreateUdfAccess(sLoginString);
				oUdfAccess.PopulateFieldLabels = false;
				// As with the server name, a failed call leaves the caller's string in
				// ReturnValue.
				ReturnValue = oUdfAccess.GetLoggedInUserKey();
			}
			catch (MxException ex)
			{
				// Custom code should treat any MxException as a error
				// How you should handle this error depends on you code.
				// You should pass this information back to the client, or possibly log it.
				success = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = ex.ErrorDetail;
				errMsg.Message  = ex.ErrorMessage;
			}

			return success;
		}
	} 

