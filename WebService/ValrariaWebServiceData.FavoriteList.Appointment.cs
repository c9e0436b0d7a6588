using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

/// <summary>
/// The Valraria implementation of the web service interface to
/// the Data Object Model (DOM).
/// </summary>
public partial class ValrariaWebServiceData
    : System.Web.Services.WebService
{
	/// <summary>
	/// Inserts a new FavoriteList object into the Valraria database.
	/// </summary>
	/// <param name="sLoginString">
	/// A string that contains connection information in the following form: "<full_path_to_API.INI>,<username_or_LDAPUsername>,<password>
	/// The "username_or_LDAPusername", and the "password" are used to login to the Valraria database. The first username in the string defines a security context for the data access. The user's access rights affect the records available to the
	/// serviceand the fields available in those records.
	/// Important Note: If the password is empty and the username is followed by "LDAP" (i.e. "<full_path_to_API.INI>,username,LDAP"), the current Windows domain password is used to log in. If the username is an LDAP style username (i.e.
	/// ValrariaNA\username), the "LDAP" suffix is not required.
	/// Note: "<full_path_to_API.INI>" is the full path to the API.INI file, which is located in the folder where the Valraria application resides. Use the Find utility to search your machine for the API.INI file if you don't know the path.
	/// When the API.INI file is found, right-click the file name in the Windows Explorer window and choose "Properties" to view the full path.
	/// Important Note: Read the "Login & Connections" section for more information.
	/// Security Note: Since the Encrypted Password generator only secures the encryption/decryption keys of a passwordr, and not the encrpypted password itself, a malicious user can easily substitute thier password in the place of the encrypted
	/// password, bypassing the security checks that would normally be performed.
	/// </param>
	/// <param name="pFavoriteList">
	/// The required FavoriteList object. All fields that have a length will be initialized, although if no destination for the data
	/// was specified in the object model, the field's value will not reflect the value of the field in the database.
	/// </param>
	/// <param name="sKeyToSpecifyType">
	/// The specified 'FavoriteList' key to specify specific derived type of the 'FavoriteList'
	/// </param>
	/// <param name="errMsg">
	/// An object containing any error USERMESSAGE and USERDETAIL from the method if the return value is "false"
	/// </param>
	/// <returns>
	/// Returns a Boolean value that is either "true" for passed or "false" for failed
	/// </returns>
	[WebMethod]
	public bool FavoriteListAccessInsert(string sLoginString, ref FavoriteList pFavoriteList, string sKeyToSpecifyType, out ErrorMessage errMsg)
	{
		// The method starts as a success with no error object. Only the MxException handler
		// changes this.
		bool bRetVal = true;
		errMsg = null;
		try
		{
			// Each call gets the AddressBookMaster and opens a new access object with the caller's
			// login string. The login's access rights decide what Insert may write.
			AddressBookMaster pAddressBookMaster = this.GetAddressBookMaster();
			FavoriteListAccess pFavoriteListAccess = pAddressBookMaster.CreateFavoriteListAccess(sLoginString);
			// Labels are not filled in on this access object, so FieldLabel in the returned record
			// may be empty or default.
			pFavoriteListAccess.PopulateFieldLabels = false;

			// The item is built from sKeyToSpecifyType rather than from the caller's object. The
			// derived type and the Modifiable flags come from this instance, and the caller's own
			// flags are never read.
			Valraria.Data.FavoriteList pFavoriteListItem = new Valraria.Data.FavoriteList(sKeyToSpecifyType);

			
			// Read-only fields are skipped entirely. The Tag is copied only when the field is
			// Modifiable, and it is copied even when the Value is empty.
			if (pFavoriteListItem.Owner.Modifiable)
			{
				if (pFavoriteList.Owner.Value != null && pFavoriteList.Owner.Value != "")
					pFavoriteListItem.Owner.Value = pFavoriteList.Owner.Value;
				pFavoriteListItem.Owner.Tag = pFavoriteList.Owner.Tag;
			}
			
			if (pFavoriteListItem.ReadAccess.Modifiable)
			{
				if (pFavoriteList.ReadAccess.Value != null && pFavoriteList.ReadAccess.Value != "")
					pFavoriteListItem.ReadAccess.Value = pFavoriteList.ReadAccess.Value;
				pFavoriteListItem.ReadAccess.Tag = pFavoriteList.ReadAccess.Tag;
			}
			
			if (pFavoriteListItem.Name.Modifiable)
			{
				if (pFavoriteList.Name.Value != null && pFavoriteList.Name.Value != "")
					pFavoriteListItem.Name.Value = pFavoriteList.Name.Value;
				pFavoriteListItem.Name.Tag = pFavoriteList.Name.Tag;
			}
			
			if (pFavoriteListItem.Creator.Modifiable)
			{
				if (pFavoriteList.Creator.Value != null && pFavoriteList.Creator.Value != "")
					pFavoriteListItem.Creator.Value = pFavoriteList.Creator.Value;
				pFavoriteListItem.Creator.Tag = pFavoriteList.Creator.Tag;
			}
			
			if (pFavoriteListItem.CreationDate.Modifiable)
			{
				// TimeValue, DateValue and Value are applied in that order, and each one is set
				// only when it is non-empty. A non-empty Value is applied after the two parts.
				if (pFavoriteList.CreationDate.TimeValue != null && pFavoriteList.CreationDate.TimeValue != "")
					pFavoriteListItem.CreationDate.TimeValue = pFavoriteList.CreationDate.TimeValue;
				if (pFavoriteList.CreationDate.DateValue != null && pFavoriteList.CreationDate.DateValue != "")
					pFavoriteListItem.CreationDate.DateValue = pFavoriteList.CreationDate.DateValue;
				if (pFavoriteList.CreationDate.Value != null && pFavoriteList.CreationDate.Value != "")
					pFavoriteListItem.CreationDate.Value = pFavoriteList.CreationDate.Value;
				pFavoriteListItem.CreationDate.Tag = pFavoriteList.CreationDate.Tag;
			}

			// Every field on the new item starts from what the FavoriteList constructor gave it
			// for sKeyToSpecifyType. A caller value replaces that default only when the field is
			// Modifiable and the caller's value is neither null nor empty. An empty string from
			// the caller keeps the default, so a field cannot be cleared through this call.
			pFavoriteListAccess.Insert(pFavoriteListItem);
			// After Insert, the caller's ref object is overwritten field by field from the
			// inserted item. The caller therefore gets back the stored values and each field's
			// metadata: limits, option list, mandatory flag and labels. A field left out of this
			// copy keeps whatever the caller sent in.
			pFavoriteList.Owner.Modifiable = pFavoriteListItem.Owner.Modifiable;
			pFavoriteList.Owner.MustBeUserOrGroupKey = pFavoriteListItem.Owner.MustBeUserOrGroupKey;
			pFavoriteList.Owner.MustBeUserKey = pFavoriteListItem.Owner.MustBeUserKey;
			pFavoriteList.Owner.MaximumCharacters = pFavoriteListItem.Owner.MaximumCharacters;
			pFavoriteList.Owner.MinimumCharacters = pFavoriteListItem.Owner.MinimumCharacters;
			pFavoriteList.Owner.Value = pFavoriteListItem.Owner.Value;
			pFavoriteList.Owner.Key = pFavoriteListItem.Owner.Key;
			pFavoriteList.Owner.OptionListDefined = pFavoriteListItem.Owner.OptionListDefined;
			pFavoriteList.Owner.OptionListExclusive = pFavoriteListItem.Owner.OptionListExclusive;
			pFavoriteList.Owner.Mandatory = pFavoriteListItem.Owner.Mandatory;
			pFavoriteList.Owner.OptionListId = pFavoriteListItem.Owner.OptionListId;
			pFavoriteList.Owner.ResourceId = pFavoriteListItem.Owner.ResourceId;
			pFavoriteList.Owner.FieldLabel = pFavoriteListItem.Owner.FieldLabel;
			pFavoriteList.Owner.FieldName = pFavoriteListItem.Owner.FieldName;
			pFavoriteList.Owner.Tag = pFavoriteListItem.Owner.Tag;
			pFavoriteList.ReadAccess.Modifiable = pFavoriteListItem.ReadAccess.Modifiable;
			pFavoriteList.ReadAccess.MustBeUserOrGroupKey = pFavoriteListItem.ReadAccess.MustBeUserOrGroupKey;
			pFavoriteList.ReadAccess.MustBeUserKey = pFavoriteListItem.ReadAccess.MustBeUserKey;
			pFavoriteList.ReadAccess.MaximumCharacters = pFavoriteListItem.ReadAccess.MaximumCharacters;
			pFavoriteList.ReadAccess.MinimumCharacters = pFavoriteListItem.ReadAccess.MinimumCharacters;
			pFavoriteList.ReadAccess.Value = pFavoriteListItem.ReadAccess.Value;
			pFavoriteList.ReadAccess.Key = pFavoriteListItem.ReadAccess.Key;
			pFavoriteList.ReadAccess.OptionListDefined = pFavoriteListItem.ReadAccess.OptionListDefined;
			pFavoriteList.ReadAccess.OptionListExclusive = pFavoriteListItem.ReadAccess.OptionListExclusive;
			pFavoriteList.ReadAccess.Mandatory = pFavoriteListItem.ReadAccess.Mandatory;
			pFavoriteList.ReadAccess.OptionListId = pFavoriteListItem.ReadAccess.OptionListId;
			pFavoriteList.ReadAccess.ResourceId = pFavoriteListItem.ReadAccess.ResourceId;
			pFavoriteList.ReadAccess.FieldLabel = pFavoriteListItem.ReadAccess.FieldLabel;
			pFavoriteList.ReadAccess.FieldName = pFavoriteListItem.ReadAccess.FieldName;
			pFavoriteList.ReadAccess.Tag = pFavoriteListItem.ReadAccess.Tag;
			pFavoriteList.Name.Modifiable = pFavoriteListItem.Name.Modifiable;
			pFavoriteList.Name.MustBeUserOrGroupKey = pFavoriteListItem.Name.MustBeUserOrGroupKey;
			pFavoriteList.Name.MustBeUserKey = pFavoriteListItem.Name.MustBeUserKey;
			pFavoriteList.Name.MaximumCharacters = pFavoriteListItem.Name.MaximumCharacters;
			pFavoriteList.Name.MinimumCharacters = pFavoriteListItem.Name.MinimumCharacters;
			pFavoriteList.Name.Value = pFavoriteListItem.Name.Value;
			pFavoriteList.Name.Key = pFavoriteListItem.Name.Key;
			pFavoriteList.Name.OptionListDefined = pFavoriteListItem.Name.OptionListDefined;
			pFavoriteList.Name.OptionListExclusive = pFavoriteListItem.Name.OptionListExclusive;
			pFavoriteList.Name.Mandatory = pFavoriteListItem.Name.Mandatory;
			pFavoriteList.Name.OptionListId = pFavoriteListItem.Name.OptionListId;
			pFavoriteList.Name.ResourceId = pFavoriteListItem.Name.ResourceId;
			pFavoriteList.Name.FieldLabel = pFavoriteListItem.Name.FieldLabel;
			pFavoriteList.Name.FieldName = pFavoriteListItem.Name.FieldName;
			pFavoriteList.Name.Tag = pFavoriteListItem.Name.Tag;
			pFavoriteList.Creator.Modifiable = pFavoriteListItem.Creator.Modifiable;
			pFavoriteList.Creator.MustBeUserOrGroupKey = pFavoriteListItem.Creator.MustBeUserOrGroupKey;
			pFavoriteList.Creator.MustBeUserKey = pFavoriteListItem.Creator.MustBeUserKey;
			pFavoriteList.Creator.MaximumCharacters = pFavoriteListItem.Creator.MaximumCharacters;
			pFavoriteList.Creator.MinimumCharacters = pFavoriteListItem.Creator.MinimumCharacters;
			pFavoriteList.Creator.Value = pFavoriteListItem.Creator.Value;
			pFavoriteList.Creator.Key = pFavoriteListItem.Creator.Key;
			pFavoriteList.Creator.OptionListDefined = pFavoriteListItem.Creator.OptionListDefined;
			pFavoriteList.Creator.OptionListExclusive = pFavoriteListItem.Creator.OptionListExclusive;
			pFavoriteList.Creator.Mandatory = pFavoriteListItem.Creator.Mandatory;
			pFavoriteList.Creator.OptionListId = pFavoriteListItem.Creator.OptionListId;
			pFavoriteList.Creator.ResourceId = pFavoriteListItem.Creator.ResourceId;
			pFavoriteList.Creator.FieldLabel = pFavoriteListItem.Creator.FieldLabel;
			pFavoriteList.Creator.FieldName = pFavoriteListItem.Creator.FieldName;
			pFavoriteList.Creator.Tag = pFavoriteListItem.Creator.Tag;
			pFavoriteList.CreationDate.Modifiable = pFavoriteListItem.CreationDate.Modifiable;
			pFavoriteList.CreationDate.NullPossible = pFavoriteListItem.CreationDate.NullPossible;
			pFavoriteList.CreationDate.TimeValue = pFavoriteListItem.CreationDate.TimeValue;
			pFavoriteList.CreationDate.DateValue = pFavoriteListItem.CreationDate.DateValue;
			pFavoriteList.CreationDate.Value = pFavoriteListItem.CreationDate.Value;
			// The pattern comes from MxDateTime and not from the inserted item. The caller is told
			// which format the DateValue and TimeValue strings use.
			pFavoriteList.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			pFavoriteList.CreationDate.Key = pFavoriteListItem.CreationDate.Key;
			pFavoriteList.CreationDate.OptionListDefined = pFavoriteListItem.CreationDate.OptionListDefined;
			pFavoriteList.CreationDate.OptionListExclusive = pFavoriteListItem.CreationDate.OptionListExclusive;
			pFavoriteList.CreationDate.Mandatory = pFavoriteListItem.CreationDate.Mandatory;
			pFavoriteList.CreationDate.OptionListId = pFavoriteListItem.CreationDate.OptionListId;
			pFavoriteList.CreationDate.ResourceId = pFavoriteListItem.CreationDate.ResourceId;
			pFavoriteList.CreationDate.FieldLabel = pFavoriteListItem.CreationDate.FieldLabel;
			pFavoriteList.CreationDate.FieldName = pFavoriteListItem.CreationDate.FieldName;
			pFavoriteList.CreationDate.Tag = pFavoriteListItem.CreationDate.Tag;
			pFavoriteList.DisplayName = pFavoriteListItem.DisplayName;

			// The Key is copied last, after every field. If Insert throws, the catch runs before
			// any of this copy-back, so the caller's object keeps its input values and Key is not
			// set.
			pFavoriteList.Key = pFavoriteListItem.Key;
		}
		catch(MxException ex)
		{
			bRetVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		// errMsg is null whenever the result is true.
		return bRetVal;
	}

    /// <summary>
    /// Get holidays between two dates. Input: Start date as string, 
    /// End date as string, Out: Error message if false return
    /// </summary>
    /// <param name="sLoginString"> A string that contains connection information in the following form: "<full_path_to_API.INI>,<username_or_LDAPUsername>,<password>
    /// The "username_or_LDAPusername", and the "password" are used to login to the Valraria database. The first username in the string defines a security
    /// context for the data access. The user's access rights affect the records available to the service and the fields available in those records.
    /// Important Note: If the password is empty and the username is followed by "LDAP" (i.e. "<full_path_to_API.INI>,username,LDAP"), the current 
    /// Windows domain password is used to log in. If the username is an LDAP style username (i.e. ValrariaNA\username), the "LDAP" suffix is not required.
    /// Note: "<full_path_to_API.INI>" is the full path to the API.INI file, which is located in the folder where the Valraria application resides.
    /// Use the Find utility to search your machine for the API.INI file if you don't know the path. When the API.INI file is found, right-click 
    /// the file name in the Windows Explorer window and choose "Properties" to view the full path. 
    /// Important Note: Read the "Login & Connections" section for more information. Security Note: Since the Encrypted Password generator only
    /// secures the encryption/decryption keys of a passwordr, and not the encrpypted password itself, a malicious user can easily  substitute thier 
    /// password in the place of the encrypted password, bypassing the security checks that would normally be performed. </param>
    /// <param name="sStartDate"> The Start date</param>
    /// <param name="sEndDate"> The End date</param>
    /// <param name="ReturnValue"> Array of Option containing the list of holidays</param>
    /// <param name="errMsg"> Object of ErrorMessage</param>
    /// <returns> true/false (Success/Failure)</returns>
    [WebMethod]
    public bool AppointmentAccessGetHolidays(string sLoginString, string sStartDate, string sEndDate, ref Option[] ReturnValue, out ErrorMessage errMsg)
    {
        // Success is assumed until an MxException is caught.
        bool retVal = true;
        errMsg = null;
        try
        {
            //Get the AddressBookMaster object. This is the starting point to create all other data objects.
            AddressBookMaster pAddressBookMaster = this.GetAddressBookMaster();            
            //Using the login string, retrieve the AppointmentAccess object that will
            //be used to retrieve information for the Appointments table.
            AppointmentAccess pAppointmentAccess = pAddressBookMaster.CreateAppointmentAccess(sLoginString);
            // Labels are not requested, because only the option values are copied out below.
            pAppointmentAccess.PopulateFieldLabels = false;

            // The start and end dates are passed through as strings without being parsed here. Any
            // problem with their format surfaces as an MxException from GetHolidays.
            Valraria.Data.OptionList pList = pAppointmentAccess.GetHolidays(sStartDate, sEndDate);

            // The array is always replaced with a new one sized to the list, so whatever the
            // caller passed in is discarded. An empty range gives a zero-length array and not
            // null.
            ReturnValue = new Option[pList.Count];            
            for (int nIndex = 0; nIndex < pList.Count; nIndex++)
            {
                // Each Option is built as a new web service type and copied field by field from
                // the Valraria.Data option, so that it can be serialised back to the caller. Only
                // the seven properties listed here are returned.
                ReturnValue[nIndex] = new Option();
                ReturnValue[nIndex].Inactive = pList[nIndex].Inactive;
                ReturnValue[nIndex].AlternateSortValue = pList[nIndex].AlternateSortValue;
                ReturnValue[nIndex].FieldValue = pList[nIndex].FieldValue;
                ReturnValue[nIndex].DisplayValue = pList[nIndex].DisplayValue;
                ReturnValue[nIndex].InternalOptionListId = pList[nIndex].InternalOptionListId;
                ReturnValue[nIndex].OptionListId = pList[nIndex].OptionListId;
                ReturnValue[nIndex].Key = pList[nIndex].Key;
            }
        }
        catch (MxException ex)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return retVal;
    }

}
