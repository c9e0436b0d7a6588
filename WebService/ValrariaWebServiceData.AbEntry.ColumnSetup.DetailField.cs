/*
 * Exposes four SOAP web methods on a partial web service class, and each one takes a login string.
 * Each method gets an AddressBookMaster from GetAddressBookMaster, creates an access object for
 * that login, turns off field label population and makes one call on the access object. Each
 * returns true on success. When the access layer throws MxException, it returns false and fills
 * errMsg with the exception's detail and message; any other exception type propagates to the
 * caller. ColumnSetupAccessUpdate builds a fresh ColumnSetup, copies in only the fields that
 * object reports as modifiable, updates it, then writes the resulting field state back into the
 * caller's ref argument.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Security.Principal;
using System.Xml.Schema;
using System.Xml.Serialization;
using Valraria;
using Valraria.Data;

/// <summary>
/// Valraria.Data specific web service class.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	#region AbEntryAccess methods
	/// <summary>
	/// Passes favoriteListKey unchanged to the access layer's SetDefaultStartupViewFavoriteList;
	/// the method returns only a success flag and error message.
	/// </summary>
	[WebMethod]    
    public bool AbEntryAccessSetDefaultStartupViewFavoriteList(string sLoginString, string favoriteListKey, out ErrorMessage errMsg)
	{
		bool ret = true;
		// errMsg must be assigned on every path because it is an out parameter; null here means no
		// error on the success path.
		errMsg = null;
		try	{
			AddressBookMaster abm = GetAddressBookMaster();
            AbEntryAccess accessLayer;
            accessLayer = abm.CreateAbEntryAccess(sLoginString);
            accessLayer.PopulateFieldLabels = false;
            accessLayer.SetDefaultStartupViewFavoriteList(favoriteListKey);
		}
		catch (MxException e) {
			ret = false; 
			// set return error message
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return ret;

	}
	#endregion AbEntryAccess public methods 
	#region ColumnSetupAccess methods
	[WebMethod]    
    public bool ColumnSetupAccessUpdate(string sLoginString, ref ColumnSetup pColumnSetup, out ErrorMessage errMsg)
	{
		bool ret = true;
		errMsg = null;
		try
		{
			AddressBookMaster abm = GetAddressBookMaster();
			ColumnSetupAccess columnSetupAccess = abm.CreateColumnSetupAccess(sLoginString);
            columnSetupAccess.PopulateFieldLabels = false;
			// The caller's object is never handed to the access layer directly; a new ColumnSetup
			// receives only the values that pass the Modifiable checks below.
			Valraria.Data.ColumnSetup p = new Valraria.Data.ColumnSetup(); 
			// The key is reset only for a non-null, non-empty key. With an empty string, p keeps
			// whatever key its constructor gave it.
			if ( (pColumnSetup.Key != null) && (pColumnSetup.Key.Length > 0) )  
				p.ResetKey(pColumnSetup.Key);
			// Modifiable is read from the new object p, not from the caller's field, so a client
			// that sends Modifiable true cannot make a field writable.
			if( p.Name.Modifiable ) 
			{				
				// A null incoming Value leaves p's default in place. Tag is copied even when it is
				// null.
				if( pColumnSetup.Name.Value != null ) 
					p.Name.Value = pColumnSetup.Name.Value;
				p.Name.Tag = pColumnSetup.Name.Tag; 
			}
			if( p.ObjectType.Modifiable ) 
			{				
				// Unlike Name, ObjectType.Value is copied without a null check.
				p.ObjectType.Value = pColumnSetup.ObjectType.Value;
				p.ObjectType.Tag = pColumnSetup.ObjectType.Tag; 
			}
			if( p.LastModifyDate.Modifiable ) 
			{				
				// TimeValue, DateValue and Value are each copied only when non-null, in that
				// order, so Value is the last of the three set on p.
				if( pColumnSetup.LastModifyDate.TimeValue != null ) 
					p.LastModifyDate.TimeValue = pColumnSetup.LastModifyDate.TimeValue;
				if( pColumnSetup.LastModifyDate.DateValue != null ) 
					p.LastModifyDate.DateValue = pColumnSetup.LastModifyDate.DateValue;
				if( pColumnSetup.LastModifyDate.Value != null ) 
					p.LastModifyDate.Value = pColumnSetup.LastModifyDate.Value;
				p.LastModifyDate.Tag = pColumnSetup.LastModifyDate.Tag; 
			}
			if( p.Owner.Modifiable ) 
			{				
				if( pColumnSetup.Owner.Value != null ) 
					p.Owner.Value = pColumnSetup.Owner.Value;
				p.Owner.Tag = pColumnSetup.Owner.Tag; 
			}
			if( p.ReadAccess.Modifiable ) 
			{				
				if( pColumnSetup.ReadAccess.Value != null ) 
					p.ReadAccess.Value = pColumnSetup.ReadAccess.Value;
				p.ReadAccess.Tag = pColumnSetup.ReadAccess.Tag; 
			}
			if( p.ColumnSetupId.Modifiable ) 
			{				
				p.ColumnSetupId.Value = pColumnSetup.ColumnSetupId.Value;
				p.ColumnSetupId.Tag = pColumnSetup.ColumnSetupId.Tag; 
			}
			// The copy-back below runs only after Update returns. If Update throws MxException,
			// pColumnSetup keeps exactly what the caller sent.
			columnSetupAccess.Update( p );
			// Every copied-back property overwrites the caller's field, including Value. For
			// example, when Name is not modifiable, the client's Name.Value is replaced by the
			// value p holds after Update.
			pColumnSetup.Name.Modifiable = p.Name.Modifiable;
			pColumnSetup.Name.MustBeUserOrGroupKey = p.Name.MustBeUserOrGroupKey;
			pColumnSetup.Name.MustBeUserKey = p.Name.MustBeUserKey;
			pColumnSetup.Name.MaximumCharacters = p.Name.MaximumCharacters;
			pColumnSetup.Name.MinimumCharacters = p.Name.MinimumCharacters;
			pColumnSetup.Name.Value = p.Name.Value;
			pColumnSetup.Name.Key = p.Name.Key;
			pColumnSetup.Name.OptionListDefined = p.Name.OptionListDefined;
			pColumnSetup.Name.OptionListExclusive = p.Name.OptionListExclusive;
			pColumnSetup.Name.Mandatory = p.Name.Mandatory;
			pColumnSetup.Name.OptionListId = p.Name.OptionListId;
			pColumnSetup.Name.ResourceId = p.Name.ResourceId;
			pColumnSetup.Name.FieldLabel = p.Name.FieldLabel;
			pColumnSetup.Name.FieldName = p.Name.FieldName;
			pColumnSetup.Name.Tag = p.Name.Tag; 
			pColumnSetup.ObjectType.Modifiable = p.ObjectType.Modifiable;
			pColumnSetup.ObjectType.Value = p.ObjectType.Value;
			pColumnSetup.ObjectType.MaximumValue = p.ObjectType.MaximumValue;
			pColumnSetup.ObjectType.MinimumValue = p.ObjectType.MinimumValue;
			pColumnSetup.ObjectType.Key = p.ObjectType.Key;
			pColumnSetup.ObjectType.OptionListDefined = p.ObjectType.OptionListDefined;
			pColumnSetup.ObjectType.OptionListExclusive = p.ObjectType.OptionListExclusive;
			pColumnSetup.ObjectType.Mandatory = p.ObjectType.Mandatory;
			pColumnSetup.ObjectType.OptionListId = p.ObjectType.OptionListId;
			pColumnSetup.ObjectType.ResourceId = p.ObjectType.ResourceId;
			pColumnSetup.ObjectType.FieldLabel = p.ObjectType.FieldLabel;
			pColumnSetup.ObjectType.FieldName = p.ObjectType.FieldName;
			pColumnSetup.ObjectType.Tag = p.ObjectType.Tag; 
			pColumnSetup.LastModifyDate.Modifiable = p.LastModifyDate.Modifiable;
			pColumnSetup.LastModifyDate.NullPossible = p.LastModifyDate.NullPossible;
			pColumnSetup.LastModifyDate.TimeValue = p.LastModifyDate.TimeValue;
			pColumnSetup.LastModifyDate.DateValue = p.LastModifyDate.DateValue;
			pColumnSetup.LastModifyDate.Value = p.LastModifyDate.Value;
			// The pattern comes from the static MxDateTime.MxDateTimePattern, not from p, so it is
			// the same for every call.
			pColumnSetup.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			pColumnSetup.LastModifyDate.Key = p.LastModifyDate.Key;
			pColumnSetup.LastModifyDate.OptionListDefined = p.LastModifyDate.OptionListDefined;
			pColumnSetup.LastModifyDate.OptionListExclusive = p.LastModifyDate.OptionListExclusive;
			pColumnSetup.LastModifyDate.Mandatory = p.LastModifyDate.Mandatory;
			pColumnSetup.LastModifyDate.OptionListId = p.LastModifyDate.OptionListId;
			pColumnSetup.LastModifyDate.ResourceId = p.LastModifyDate.ResourceId;
			pColumnSetup.LastModifyDate.FieldLabel = p.LastModifyDate.FieldLabel;
			pColumnSetup.LastModifyDate.FieldName = p.LastModifyDate.FieldName;
			pColumnSetup.LastModifyDate.Tag = p.LastModifyDate.Tag; 
			// Owner, ReadAccess and ColumnSetupId copy Modifiable back among their other
			// properties. The set of properties copied differs per field, for example
			// MustBeUserKey for string keys and MinimumValue and MaximumValue for ObjectType and
			// ColumnSetupId.
			pColumnSetup.Owner.MustBeUserOrGroupKey = p.Owner.MustBeUserOrGroupKey;
			pColumnSetup.Owner.MustBeUserKey = p.Owner.MustBeUserKey;
			pColumnSetup.Owner.MaximumCharacters = p.Owner.MaximumCharacters;
			pColumnSetup.Owner.MinimumCharacters = p.Owner.MinimumCharacters;
			pColumnSetup.Owner.Value = p.Owner.Value;
			pColumnSetup.Owner.Key = p.Owner.Key;
			pColumnSetup.Owner.OptionListDefined = p.Owner.OptionListDefined;
			pColumnSetup.Owner.OptionListExclusive = p.Owner.OptionListExclusive;
			pColumnSetup.Owner.Mandatory = p.Owner.Mandatory;
			pColumnSetup.Owner.OptionListId = p.Owner.OptionListId;
			pColumnSetup.Owner.ResourceId = p.Owner.ResourceId;
			pColumnSetup.Owner.Modifiable = p.Owner.Modifiable;
			pColumnSetup.Owner.FieldLabel = p.Owner.FieldLabel;
			pColumnSetup.Owner.FieldName = p.Owner.FieldName;
			pColumnSetup.Owner.Tag = p.Owner.Tag; 
			pColumnSetup.ReadAccess.MustBeUserOrGroupKey = p.ReadAccess.MustBeUserOrGroupKey;
			pColumnSetup.ReadAccess.MustBeUserKey = p.ReadAccess.MustBeUserKey;
			pColumnSetup.ReadAccess.MaximumCharacters = p.ReadAccess.MaximumCharacters;
			pColumnSetup.ReadAccess.MinimumCharacters = p.ReadAccess.MinimumCharacters;
			pColumnSetup.ReadAccess.Value = p.ReadAccess.Value;
			pColumnSetup.ReadAccess.Key = p.ReadAccess.Key;
			pColumnSetup.ReadAccess.OptionListDefined = p.ReadAccess.OptionListDefined;
			pColumnSetup.ReadAccess.OptionListExclusive = p.ReadAccess.OptionListExclusive;
			pColumnSetup.ReadAccess.Mandatory = p.ReadAccess.Mandatory;
			pColumnSetup.ReadAccess.OptionListId = p.ReadAccess.OptionListId;
			pColumnSetup.ReadAccess.ResourceId = p.ReadAccess.ResourceId;
			pColumnSetup.ReadAccess.Modifiable = p.ReadAccess.Modifiable;
			pColumnSetup.ReadAccess.FieldLabel = p.ReadAccess.FieldLabel;
			pColumnSetup.ReadAccess.FieldName = p.ReadAccess.FieldName;
			pColumnSetup.ReadAccess.Tag = p.ReadAccess.Tag; 
			// ColumnSetupId.Value is returned from p even though it was copied in only when the
			// field was modifiable.
			pColumnSetup.ColumnSetupId.Value = p.ColumnSetupId.Value;
			pColumnSetup.ColumnSetupId.MaximumValue = p.ColumnSetupId.MaximumValue;
			pColumnSetup.ColumnSetupId.MinimumValue = p.ColumnSetupId.MinimumValue;
			pColumnSetup.ColumnSetupId.Key = p.ColumnSetupId.Key;
			pColumnSetup.ColumnSetupId.OptionListDefined = p.ColumnSetupId.OptionListDefined;
			pColumnSetup.ColumnSetupId.OptionListExclusive = p.ColumnSetupId.OptionListExclusive;
			pColumnSetup.ColumnSetupId.Mandatory = p.ColumnSetupId.Mandatory;
			pColumnSetup.ColumnSetupId.OptionListId = p.ColumnSetupId.OptionListId;
			pColumnSetup.ColumnSetupId.ResourceId = p.ColumnSetupId.ResourceId;
			pColumnSetup.ColumnSetupId.Modifiable = p.ColumnSetupId.Modifiable;
			pColumnSetup.ColumnSetupId.FieldLabel = p.ColumnSetupId.FieldLabel;
			pColumnSetup.ColumnSetupId.FieldName = p.ColumnSetupId.FieldName;
			pColumnSetup.ColumnSetupId.Tag = p.ColumnSetupId.Tag; 
			// DisplayValue and Key are copied back last. A caller that sent no key receives
			// whatever key p holds after Update.
			pColumnSetup.DisplayValue = p.DisplayValue;
			pColumnSetup.Key = p.Key;
		}
		catch (MxException e)
		{
			ret = false; 
			// set return error message
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return ret;

	}
	#endregion ColumnSetupAccess public methods 
    #region AbEntryAccess methods
    /// <summary>
    /// Forwards the source key, target key, target id and target number unchanged to UpdateTasks;
    /// no validation happens at this layer.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessUpdateTasks(string sLoginString, string sourceKey, string targetKey, string targetId, int targetNumber, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            AbEntryAccess accessLayer;
            accessLayer = abm.CreateAbEntryAccess(sLoginString);
            accessLayer.PopulateFieldLabels = false;
            accessLayer.UpdateTasks(sourceKey, targetKey, targetId, targetNumber);
        }
        catch (MxException e)
        {
            ret = false;
            // set return error message
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return ret;

    }
    #endregion AbEntryAccess public methods 
    #region DetailFieldAccess methods
    /// <summary>
    /// ReturnValue is a ref parameter that is assigned only on success. On MxException the caller's
    /// original value is left untouched.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessGetUdfSetupDescription(string sLoginString, string udfSetupKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            DetailFieldAccess detailFieldAccess;
            detailFieldAccess = abm.CreateDetailFieldAccess(sLoginString);
            detailFieldAccess.PopulateFieldLabels = false;
            // The description for udfSetupKey is whatever GetUdfSetupDescription returns, passed
            // through without change.
            ReturnValue = detailFieldAccess.GetUdfSetupDescription(udfSetupKey);
        }
        catch (MxException e)
        {
            ret = false;
            // set return error message
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return ret;
    }
    #endregion DetailFieldAccess public methods 
}
