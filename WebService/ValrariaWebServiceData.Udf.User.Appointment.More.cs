/*
 * Exposes Valraria.Data operations as web methods, each wrapping a single call on an access
 * object. Every method follows the same sequence: get the address book master, create the matching
 * access object from the caller's login string, set PopulateFieldLabels to false, then make the
 * one data call. An Mx.MxException becomes a false return, with its text in errMsg. Other
 * exception types are not caught and leave the web method. Results that are data-layer objects are
 * copied property by property into the web-service types MxInteger and TeamMember.
 */
using Mx = Valraria.Data;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// Both folder keys go to UdfSetupCloneAbEntryFolderContents in the same order they arrive, so
	/// swapping the arguments reverses which folder is cloned into which.
	/// </summary>
	[WebMethod]
	public bool UdfAccessUdfSetupCloneAbEntryFolderContents( string sLoginString, string udfSetupFolderKey, string udfSetupFolderToCloneKey, out ErrorMessage errMsg)
	{
		// RetVal starts true and is cleared only in the catch block, so true means the data call
		// finished without an MxException.
		bool RetVal = true;
		errMsg = null;
		try
		{
			Mx.AddressBookMaster addressBookMaster = GetAddressBookMaster();
			Mx.UdfAccess access = addressBookMaster.CreateUdfAccess( sLoginString);
			access.PopulateFieldLabels = false;
			access.UdfSetupCloneAbEntryFolderContents( udfSetupFolderKey, udfSetupFolderToCloneKey);
		}
		catch(Mx.MxException e)
		{
			// errMsg stays null on success and is built here only on failure, carrying the
			// exception's ErrorDetail and ErrorMessage.
			RetVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return RetVal;
	}
	[WebMethod]
	public bool UserAccessLoadHotlistColumnSetup(string sLoginString, ref MxInteger ReturnValue, out ErrorMessage errMsg)
	{
		bool RetVal = true;
		errMsg = null;
		try
		{
			Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
			Valraria.Data.UserAccess access = addressBookMaster.CreateUserAccess( sLoginString);
			access.PopulateFieldLabels = false;
			// The fully qualified Valraria.Data.MxInteger is a different type from the web-service
			// MxInteger assigned below, so the value cannot be handed back directly.
			Valraria.Data.MxInteger ret = access.LoadHotlistColumnSetup();
			// Each property is copied by hand, so a property added to the data-layer MxInteger
			// will not reach the client unless a line is added here.
			ReturnValue = new MxInteger();
			ReturnValue.Value = ret.Value;
			ReturnValue.MaximumValue = ret.MaximumValue;
			ReturnValue.MinimumValue = ret.MinimumValue;
			ReturnValue.Key = ret.Key;
			ReturnValue.OptionListDefined = ret.OptionListDefined;
			ReturnValue.OptionListExclusive = ret.OptionListExclusive;
			ReturnValue.Mandatory = ret.Mandatory;
			ReturnValue.OptionListId = ret.OptionListId;
			ReturnValue.ResourceId = ret.ResourceId;
			ReturnValue.Modifiable = ret.Modifiable;
			ReturnValue.FieldLabel = ret.FieldLabel;
			ReturnValue.FieldName = ret.FieldName;
			ReturnValue.Tag = ret.Tag;

		}
		catch(Mx.MxException e)
		{
			RetVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return RetVal;
	}
	[WebMethod]
	public bool AppointmentAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool RetVal = true;
		errMsg = null;
		try
		{
			Mx.AddressBookMaster addressBookMaster = GetAddressBookMaster();
			Mx.AppointmentAccess access = addressBookMaster.CreateAppointmentAccess( sLoginString);
			access.PopulateFieldLabels = false;
			// ReturnValue is assigned only when ReadCurrencyPrefix returns; after an MxException
			// the caller gets back the value it passed in.
			ReturnValue = access.ReadCurrencyPrefix( sCurrencyKey);
		}
		catch(Mx.MxException e)
		{
			RetVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return RetVal;
	}
	[WebMethod]
	public bool CurrencyAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
	{
		bool RetVal = true;
		errMsg = null;
		try
		{
			Mx.AddressBookMaster addressBookMaster = GetAddressBookMaster();
			Mx.CurrencyAccess access = addressBookMaster.CreateCurrencyAccess( sLoginString);
			access.PopulateFieldLabels = false;
			// sEffectiveDateTime is passed through as a string without parsing here, so any format
			// checking happens inside CurrencyAccess.
			ReturnValue = access.CalculateCorporateCurrencyEquivalent( sCurrencyKey, dAmount, sEffectiveDateTime);
		}
		catch(Mx.MxException e)
		{
			RetVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return RetVal;
	}
	[WebMethod]
	public bool UserAccessUpdateUtcOffset(string sLoginString, string userKey, string timeZone, double utcOffset, bool alwaysUseSDT, out ErrorMessage errMsg)
	{
		bool RetVal = true;
		errMsg = null;
		try
		{
			Mx.AddressBookMaster addressBookMaster = GetAddressBookMaster();
			Mx.UserAccess access = addressBookMaster.CreateUserAccess( sLoginString);
			access.PopulateFieldLabels = false;
			// timeZone, utcOffset and alwaysUseSDT are forwarded unchecked; this layer applies no
			// range check to the offset.
			access.UpdateUtcOffset( userKey, timeZone, utcOffset, alwaysUseSDT);
		}
		catch(Mx.MxException e)
		{
			RetVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return RetVal;
	}
	[WebMethod]
	public bool TeamAccessGetTeamMemberList(string sLoginString, string teamKey, ref TeamMember[] ReturnValue, out ErrorMessage errMsg)
	{
		bool RetVal = true;
		errMsg = null;
		try
		{
			Mx.AddressBookMaster addressBookMaster = GetAddressBookMaster();
			Mx.TeamAccess access = addressBookMaster.CreateTeamAccess( sLoginString);
			access.PopulateFieldLabels = false;
			Mx.TeamMemberList ret = access.GetTeamMemberList( teamKey);
			// The array is sized from ret.Count, so an empty member list produces a zero-length
			// array rather than null. For example, three members fill indices 0 to 2.
			ReturnValue = new TeamMember[ret.Count];
			for ( int i = 0; i < ret.Count; i++)
			{
				// A new TeamMember is created for each index because a freshly allocated array
				// holds only null references.
				ReturnValue[i] = new TeamMember();
				ReturnValue[i].MemberRight = ret[i].MemberRight;
				ReturnValue[i].MemberRole = ret[i].MemberRole;
				ReturnValue[i].UserName = ret[i].UserName;
				ReturnValue[i].User = ret[i].User;
				ReturnValue[i].Team = ret[i].Team;
				ReturnValue[i].Key = ret[i].Key;
			}

		}
		catch(Mx.MxException e)
		{
			RetVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return RetVal;
	}
	[WebMethod]
	public bool DetailFieldAccessSetUdfSetupDescription(string sLoginString, string udfSetupKey, string description, out ErrorMessage errMsg)
	{
		bool RetVal = true;
		errMsg = null;
		try
		{
			Mx.AddressBookMaster addressBookMaster = GetAddressBookMaster();
			Mx.DetailFieldAccess access = addressBookMaster.CreateDetailFieldAccess( sLoginString);
			access.PopulateFieldLabels = false;
			// The description is passed unchanged; any length or content rules are left to
			// DetailFieldAccess.
			access.SetUdfSetupDescription( udfSetupKey, description);
		}
		catch(Mx.MxException e)
		{
			RetVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return RetVal;
	}
}
