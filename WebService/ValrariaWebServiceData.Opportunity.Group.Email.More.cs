using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService {
/// <summary>
/// Every web method follows one pattern. A library MxException becomes false plus an ErrorMessage,
/// and any other exception reaches the caller as a SOAP fault. ReturnValue stays as the caller sent
/// it when the call fails.
/// </summary>
[WebMethod]
	public bool OpportunityAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg) {
		bool bSuccess = true;
		errMsg = null;
		try {
			AddressBookMaster abm = this.GetAddressBookMaster();
			OpportunityAccess access = abm.CreateOpportunityAccess(sLoginString);
			// Field labels are turned off on each access object because these methods return only
			// data.
			access.PopulateFieldLabels = false;
			ReturnValue = access.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
		} catch (MxException ex) {
			bSuccess = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return bSuccess;
	}
	
	[WebMethod]
	public bool GroupAccessRemoveMembersInTeam(string sLoginString, string groupKey, string teamKey, ref GroupMember[] ReturnValue, out ErrorMessage errMsg) {
		bool bSuccess = true;
		errMsg = null;
		try {
			AddressBookMaster abm = this.GetAddressBookMaster();
			GroupAccess access = abm.CreateGroupAccess(sLoginString);
			access.PopulateFieldLabels = false;
			GroupMemberList ReturnValueLcl = access.RemoveMembersInTeam(groupKey, teamKey);
			// Each library GroupMember is copied into the service's own GroupMember type so that
			// it can be serialized. The array is exactly as long as the library list, so an empty
			// list gives an empty array.
			ReturnValue = new GroupMember[ReturnValueLcl.Count];
			for (int i = 0; i < ReturnValueLcl.Count; i++) {
				ReturnValue[i] = new GroupMember();
				ReturnValue[i].GroupId = ReturnValueLcl[i].GroupId;
				ReturnValue[i].UserName = ReturnValueLcl[i].UserName;
				ReturnValue[i].User = ReturnValueLcl[i].User;
				ReturnValue[i].Group = ReturnValueLcl[i].Group;
			}
		} catch (MxException ex) {
			bSuccess = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return bSuccess;
	}
	
	[WebMethod]
	public bool EmailAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
		bool bSuccess = true;
		errMsg = null;
		try {
			AddressBookMaster abm = this.GetAddressBookMaster();
			EmailAccess access = abm.CreateEmailAccess(sLoginString);
			access.PopulateFieldLabels = false;
			ReturnValue = access.GetLoggedInUserKey();
		} catch (MxException ex) {
			bSuccess = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return bSuccess;
	}
	
	[WebMethod]
	public bool RightAccessCreateRightsByOwner(string sLoginString, string ownerKey, ref Right[] rightList, out ErrorMessage errMsg) {
		bool bSuccess = true;
		errMsg = null;
		try {
			AddressBookMaster abm = this.GetAddressBookMaster();
			RightAccess access = abm.CreateRightAccess(sLoginString);
			access.PopulateFieldLabels = false;
			RightList iRightList = new RightList();
			// Each incoming right becomes a blank library Right that keeps only its key, and only
			// when that key is non-empty. A null rightList is not caught here, because only
			// MxException is handled.
			foreach (Right ArrayItem in rightList) {
				int iIndex = 0;
				iIndex = iRightList.Add(new Valraria.Data.Right());
				if (ArrayItem.Key != null && ArrayItem.Key.Length > 0)
					iRightList[iIndex].ResetKey(ArrayItem.Key);
			}
			access.CreateRightsByOwner(ownerKey, iRightList);
			// Results are written back by position, so rightList must have at least as many slots
			// as iRightList. One Add per input item keeps the two counts equal unless
			// CreateRightsByOwner changes the list.
			for (int i = 0; i < iRightList.Count; i++) {
				if (iRightList[i] == null) {
					rightList[i] = null;
				} else if (iRightList[i].GetType() == typeof(Valraria.Data.SecurityPermissions)) {
					rightList[i] = new SecurityPermissions();
					((SecurityPermissions)rightList[i]).Delete = ((Valraria.Data.SecurityPermissions)iRightList[i]).Delete;
					((SecurityPermissions)rightList[i]).Modify = ((Valraria.Data.SecurityPermissions)iRightList[i]).Modify;
					((SecurityPermissions)rightList[i]).Insert = ((Valraria.Data.SecurityPermissions)iRightList[i]).Insert;
					((SecurityPermissions)rightList[i]).Read = ((Valraria.Data.SecurityPermissions)iRightList[i]).Read;
					((SecurityPermissions)rightList[i]).RightCode = ((Valraria.Data.SecurityPermissions)iRightList[i]).RightCode;
					((SecurityPermissions)rightList[i]).Key = ((Valraria.Data.SecurityPermissions)iRightList[i]).Key;
				} else if (iRightList[i].GetType() == typeof(Valraria.Data.SecurityPrinting)) {
					rightList[i] = new SecurityPrinting();
					((SecurityPrinting)rightList[i]).Access = ((Valraria.Data.SecurityPrinting)iRightList[i]).Access;
					((SecurityPrinting)rightList[i]).RightCode = ((Valraria.Data.SecurityPrinting)iRightList[i]).RightCode;
					((SecurityPrinting)rightList[i]).Key = ((Valraria.Data.SecurityPrinting)iRightList[i]).Key;
				} else if (iRightList[i].GetType() == typeof(Valraria.Data.SecurityRole)) {
					rightList[i] = new SecurityRole();
					((SecurityRole)rightList[i]).Access = ((Valraria.Data.SecurityRole)iRightList[i]).Access;
					((SecurityRole)rightList[i]).RightCode = ((Valraria.Data.SecurityRole)iRightList[i]).RightCode;
					((SecurityRole)rightList[i]).Key = ((Valraria.Data.SecurityRole)iRightList[i]).Key;
				} else if (iRightList[i].GetType() == typeof(Valraria.Data.SecurityPrivilege)) {
					rightList[i] = new SecurityPrivilege();
					((SecurityPrivilege)rightList[i]).Access = ((Valraria.Data.SecurityPrivilege)iRightList[i]).Access;
					((SecurityPrivilege)rightList[i]).RightCode = ((Valraria.Data.SecurityPrivilege)iRightList[i]).RightCode;
					((SecurityPrivilege)rightList[i]).Key = ((Valraria.Data.SecurityPrivilege)iRightList[i]).Key;
				} else {
					rightList[i] = new Right();
					rightList[i].Key = iRightList[i].Key;
				}
			}
		} catch (MxException ex) {
			bSuccess = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return bSuccess;
	}
	
	[WebMethod]
	public bool AbEntryAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg) {
		bool bSuccess = true;
		errMsg = null;
		try {
			AddressBookMaster abm = this.GetAddressBookMaster();
			AbEntryAccess access = abm.CreateAbEntryAccess(sLoginString);
			access.PopulateFieldLabels = false;
			access.SetObjectCulture(sCultureString);
		} catch (MxException ex) {
			bSuccess = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return bSuccess;
	}
}
