/*
 * Exposes web methods that each build an access object for the caller's login string through the
 * address book master, switch off field-label population, make one call on it, and copy the result
 * into serializable ref or out parameters. Every method returns true on success. An MxException is
 * caught and turned into an ErrorMessage holding its detail and message, with a false return.
 * Other exceptions are not caught here. The rights method converts rights in both directions, from
 * the web-side types to the Valraria.Data types and back.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService {
[WebMethod]
	public bool OpportunityAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg) {
		bool bSuccess = true;
		errMsg = null;
		try {
			AddressBookMaster abm = this.GetAddressBookMaster();
			OpportunityAccess access = abm.CreateOpportunityAccess(sLoginString);
			access.PopulateFieldLabels = false;
			// The effective date is passed on as a string, unparsed. ReturnValue is a ref
			// parameter, so on failure it keeps whatever value the caller sent.
			ReturnValue = access.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
		} catch (MxException ex) {
			// Only MxException is handled. Any other exception leaves the method uncaught, and
			// errMsg stays null.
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
			// The group and team keys are forwarded unchecked. Whatever list the access object
			// returns is what gets converted below.
			GroupMemberList ReturnValueLcl = access.RemoveMembersInTeam(groupKey, teamKey);
			// The array is sized from the returned count, so an empty list gives a zero-length
			// array rather than null.
			ReturnValue = new GroupMember[ReturnValueLcl.Count];
			for (int i = 0; i < ReturnValueLcl.Count; i++) {
				// Each web-side member gets exactly four fields copied from the data-side member:
				// GroupId, UserName, User and Group.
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
			// ReturnValue is assigned only after GetLoggedInUserKey returns, so a failed call does
			// not overwrite the caller's value.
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
			RightList rights = new RightList();
			// Iterating rightList means a null array throws outside the MxException handler.
			foreach (Right ArrayItem in rightList) {
				int iIndex = 0;
				// Every input item becomes a base Valraria.Data.Right, whatever its web-side
				// subtype, so fields such as Read or Access are not carried into the data-side
				// list.
				iIndex = rights.Add(new Valraria.Data.Right());
				// A null or empty key leaves the new right with its default key. Any other key is
				// applied through ResetKey.
				if (ArrayItem.Key != null && ArrayItem.Key.Length > 0)
					rights[iIndex].ResetKey(ArrayItem.Key);
			}
			access.CreateRightsByOwner(ownerKey, rights);
			// Results are written back by position, so rightList must have at least as many slots
			// as rights. One Add per input item keeps the two counts equal unless
			// CreateRightsByOwner changes the list.
			for (int i = 0; i < rights.Count; i++) {
				// A null entry in the data-side list stays null in the output slot.
				if (rights[i] == null) {
					rightList[i] = null;
				} else if (rights[i].GetType() == typeof(Valraria.Data.SecurityPermissions)) {
					rightList[i] = new SecurityPermissions();
					((SecurityPermissions)rightList[i]).Delete = ((Valraria.Data.SecurityPermissions)rights[i]).Delete;
					((SecurityPermissions)rightList[i]).Modify = ((Valraria.Data.SecurityPermissions)rights[i]).Modify;
					((SecurityPermissions)rightList[i]).Insert = ((Valraria.Data.SecurityPermissions)rights[i]).Insert;
					((SecurityPermissions)rightList[i]).Read = ((Valraria.Data.SecurityPermissions)rights[i]).Read;
					((SecurityPermissions)rightList[i]).RightCode = ((Valraria.Data.SecurityPermissions)rights[i]).RightCode;
					((SecurityPermissions)rightList[i]).Key = ((Valraria.Data.SecurityPermissions)rights[i]).Key;
				} else if (rights[i].GetType() == typeof(Valraria.Data.SecurityPrinting)) {
					// The printing, role and privilege branches each copy the same three fields:
					// Access, RightCode and Key.
					rightList[i] = new SecurityPrinting();
					((SecurityPrinting)rightList[i]).Access = ((Valraria.Data.SecurityPrinting)rights[i]).Access;
					((SecurityPrinting)rightList[i]).RightCode = ((Valraria.Data.SecurityPrinting)rights[i]).RightCode;
					((SecurityPrinting)rightList[i]).Key = ((Valraria.Data.SecurityPrinting)rights[i]).Key;
				} else if (rights[i].GetType() == typeof(Valraria.Data.SecurityRole)) {
					rightList[i] = new SecurityRole();
					((SecurityRole)rightList[i]).Access = ((Valraria.Data.SecurityRole)rights[i]).Access;
					((SecurityRole)rightList[i]).RightCode = ((Valraria.Data.SecurityRole)rights[i]).RightCode;
					((SecurityRole)rightList[i]).Key = ((Valraria.Data.SecurityRole)rights[i]).Key;
				} else if (rights[i].GetType() == typeof(Valraria.Data.SecurityPrivilege)) {
					rightList[i] = new SecurityPrivilege();
					((SecurityPrivilege)rightList[i]).Access = ((Valraria.Data.SecurityPrivilege)rights[i]).Access;
					((SecurityPrivilege)rightList[i]).RightCode = ((Valraria.Data.SecurityPrivilege)rights[i]).RightCode;
					((SecurityPrivilege)rightList[i]).Key = ((Valraria.Data.SecurityPrivilege)rights[i]).Key;
				} else {
					// For any unmatched type, only the key is sent back.
					rightList[i] = new Right();
					rightList[i].Key = rights[i].Key;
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
			// The method returns just a success flag, and nothing is read back from the access
			// object after the culture is set.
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
