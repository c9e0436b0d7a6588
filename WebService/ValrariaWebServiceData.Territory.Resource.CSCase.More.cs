/*
 * Exposes data-layer operations on territories, resources, cases and the address book master as
 * SOAP web methods. Each method fetches the address book master, mostly builds an access object
 * for the caller's login string, switches off field-label population and makes one call on it.
 * Results go back through ref parameters. Only an MxException is caught: the method then returns
 * false and fills errMsg with its message and detail, while any other exception propagates to the
 * web service runtime.
 */
using System;
using System.Collections;
using Valraria.Data;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

	public partial class ValrariaWebServiceData : System.Web.Services.WebService
	{
		#region WebServiceMethods

		/// <summary>
		/// Sets the description of the territory identified by territoryKey; returns true with
		/// errMsg left null when no MxException occurs.
		/// </summary>
		[WebMethod]
		public bool TerritoryAccessSetDescription(string sLoginString, string territoryKey, string description, out ErrorMessage errMsg)
		{
			bool bRet = true;
			errMsg = null;
			try
			{
				AddressBookMaster dataMaster = GetAddressBookMaster();
				TerritoryAccess access = dataMaster.CreateTerritoryAccess(sLoginString);
				#region FieldLabels
				access.PopulateFieldLabels = false;
				#endregion

				{
					access.SetDescription(territoryKey, description);
				}
			}
			catch(MxException mxErr)
			{
				bRet = false;
				// A new ErrorMessage is created only on failure, so callers should check the
				// return value before reading errMsg.
				errMsg = new ErrorMessage();
				errMsg.Detail = mxErr.ErrorDetail;
				errMsg.Message = mxErr.ErrorMessage;
			}

			return bRet;
		} // TerritoryAccessSetDescription

	/// <summary>
	/// Deletes a resource by translating the wire Resource into a Valraria.Data.Resource, calling
	/// Delete, and writing the data object's state back into the ref parameter.
	/// </summary>
	[WebMethod]
		public bool ResourceAccessDelete(string sLoginString, ref Resource resource, out ErrorMessage errMsg)
		{
			bool bRet = true;
			errMsg = null;
			try
			{
				AddressBookMaster dataMaster = GetAddressBookMaster();
				ResourceAccess access = dataMaster.CreateResourceAccess(sLoginString);
				#region FieldLabels
				access.PopulateFieldLabels = false;
				#endregion

				// The wire type and the data type are separate classes, so fields are copied one
				// by one in both directions.
				Valraria.Data.Resource parResource = new Valraria.Data.Resource();
				// A null or empty key leaves the fresh data object's own key untouched instead of
				// resetting it.
				if (resource.Key != null && resource.Key.Length > 0)
					parResource.ResetKey(resource.Key);
				// The caller's name value is copied in only when the data object reports Name as
				// modifiable and the value is non-null.
				if (parResource.Name.Modifiable)
				{
					if (resource.Name.Value != null)
						parResource.Name.Value = resource.Name.Value;
						parResource.Name.Tag = resource.Name.Tag;
					}
					parResource.Type = resource.Type;
					{
						access.Delete(parResource);
						// After Delete, every Name attribute plus Type and Key is copied back, so
						// the caller sees whatever the data layer changed during deletion.
						resource.Name.MustBeUserOrGroupKey = parResource.Name.MustBeUserOrGroupKey;
						resource.Name.MustBeUserKey = parResource.Name.MustBeUserKey;
						resource.Name.MaximumCharacters = parResource.Name.MaximumCharacters;
						resource.Name.MinimumCharacters = parResource.Name.MinimumCharacters;
						resource.Name.Value = parResource.Name.Value;
						resource.Name.Key = parResource.Name.Key;
						resource.Name.OptionListDefined = parResource.Name.OptionListDefined;
						resource.Name.OptionListExclusive = parResource.Name.OptionListExclusive;
						resource.Name.Mandatory = parResource.Name.Mandatory;
						resource.Name.OptionListId = parResource.Name.OptionListId;
						resource.Name.ResourceId = parResource.Name.ResourceId;
						resource.Name.Modifiable = parResource.Name.Modifiable;
						resource.Name.FieldLabel = parResource.Name.FieldLabel;
						resource.Name.FieldName = parResource.Name.FieldName;
						resource.Name.Tag = parResource.Name.Tag;
						resource.Type = parResource.Type;
						resource.Key = parResource.Key;
					}
				}
			catch(MxException mxErr)
			{
				bRet = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = mxErr.ErrorDetail;
				errMsg.Message = mxErr.ErrorMessage;
			}

			return bRet;
		} // ResourceAccessDelete

	/// <summary>
	/// Reads the corporate currency key; ReturnValue is assigned only when the read succeeds,
	/// otherwise it keeps the caller's value.
	/// </summary>
	[WebMethod]
		public bool CSCaseAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
		{
			bool bRet = true;
			errMsg = null;
			try
			{
				AddressBookMaster dataMaster = GetAddressBookMaster();
				CSCaseAccess access = dataMaster.CreateCSCaseAccess(sLoginString);
				#region FieldLabels
				access.PopulateFieldLabels = false;
				#endregion

				{
					ReturnValue = access.ReadCorporateCurrencyKey();
					}
				}
			catch(MxException mxErr)
			{
				bRet = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = mxErr.ErrorDetail;
				errMsg.Message = mxErr.ErrorMessage;
			}

			return bRet;
		} // CSCaseAccessReadCorporateCurrencyKey

		/// <summary>
		/// Applies the culture string to the case access object created for this request.
		/// </summary>
		[WebMethod]
		public bool CSCaseAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
		{
			bool bRet = true;
			errMsg = null;
			try
			{
				AddressBookMaster dataMaster = GetAddressBookMaster();
				CSCaseAccess access = dataMaster.CreateCSCaseAccess(sLoginString);
				#region FieldLabels
				access.PopulateFieldLabels = false;
				#endregion

				{
					access.SetObjectCulture(sCultureString);
				}
			}
			catch(MxException mxErr)
			{
				bRet = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = mxErr.ErrorDetail;
				errMsg.Message = mxErr.ErrorMessage;
			}

			return bRet;
		} // CSCaseAccessSetObjectCulture

		/// <summary>
		/// Unlike the other methods, this one creates no access object: the login string goes
		/// straight to ExportFromDb along with the customization id and file path.
		/// </summary>
		[WebMethod]
		public bool AddressBookMasterExportFromDb(int customizationId, String filePath, String loginString, out ErrorMessage errMsg)
		{
			bool bRet = true;
			errMsg = null;
			try
			{
				AddressBookMaster addressBookMaster = GetAddressBookMaster();
				addressBookMaster.ExportFromDb(customizationId, filePath, loginString);
			}
			catch(MxException mxErr)
			{
				bRet = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = mxErr.ErrorDetail;
				errMsg.Message = mxErr.ErrorMessage;
			}

			return bRet;
		} // AddressBookMasterExportFromDb

		/// <summary>
		/// Builds a search string from a device id and a list of that device's record ids and
		/// returns it through ReturnValue, which is left unchanged on failure.
		/// </summary>
		[WebMethod]
		public bool CSCaseAccessGetSearchStringForMeciSyncIds(string sLoginString, string deviceId, ArrayList deviceRecordIds, ref string ReturnValue, out ErrorMessage errMsg)
		{
			bool bRet = true;
			errMsg = null;
			try
			{
				AddressBookMaster dataMaster = GetAddressBookMaster();
				CSCaseAccess access = dataMaster.CreateCSCaseAccess(sLoginString);
				#region FieldLabels
				access.PopulateFieldLabels = false;
				#endregion

				{
					ReturnValue = access.GetSearchStringForMeciSyncIds(deviceId, deviceRecordIds);
				}
			}
			catch(MxException mxErr)
			{
				bRet = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = mxErr.ErrorDetail;
				errMsg.Message = mxErr.ErrorMessage;
			}

			return bRet;
		} // CSCaseAccessGetSearchStringForMeciSyncIds
	#endregion
	}

