/*
 * Exposes two address-book operations as web methods. Each one gets an AddressBookMaster, creates
 * an access object from the login string, turns off field-label population and makes one call. An
 * MxException becomes a false return plus an ErrorMessage carrying the exception's detail and
 * message; any other exception propagates. The right-list method copies each returned
 * Valraria.Data right into a same-named type chosen by the entry's exact runtime type.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	[WebMethod]
	public  bool AbEntryAccessUpdateActionPlan(String sLoginString, String sourceKey, String targetKey, out ErrorMessage errMsg)
	{
		// Starts true; only the MxException handler sets it to false.
		bool retval=true;
		// The out parameter must be assigned on every path; null here means success.
		errMsg = null;

		try
		{
			AddressBookMaster abm = GetAddressBookMaster();
			AbEntryAccess abEntryAccess	= abm.CreateAbEntryAccess(sLoginString);

			abEntryAccess.PopulateFieldLabels = false;
			// Exceptions other than MxException are not caught and leave the web method
			// unconverted.
			abEntryAccess.UpdateActionPlan(sourceKey,targetKey);
		}
		catch(MxException e)
		{
			retval=false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return retval;

	}

	[WebMethod]
	public  bool RightAccessGetRightListByOwner(String sLoginString, String ownerKey, ref Right[] ReturnValue, out ErrorMessage errMsg)
	{
		bool retval=true;
		errMsg = null;

		try
		{
			AddressBookMaster abm = GetAddressBookMaster();
			RightAccess ra	= abm.CreateRightAccess(sLoginString);

			ra.PopulateFieldLabels = false;
			RightList lResult = ra.GetRightListByOwner(ownerKey);
			// The array is sized to the list so indexes match one to one; if GetRightListByOwner
			// throws, ReturnValue keeps whatever the caller passed in.
			ReturnValue = new Right[lResult.Count];
			for(int x=0;x<lResult.Count;x++)
			{
				// Null entries stay null at the same index. The GetType comparisons below match
				// exact types only, so a subclass of any of the four types skips them.
				if(lResult[x] == null)
					ReturnValue[x] = null;
				else if(lResult[x].GetType() == typeof(Valraria.Data.SecurityPermissions))
				{
					ReturnValue[x] = new SecurityPermissions();
					((SecurityPermissions)ReturnValue[x]).Delete = ((Valraria.Data.SecurityPermissions)lResult[x]).Delete;
					((SecurityPermissions)ReturnValue[x]).Modify = ((Valraria.Data.SecurityPermissions)lResult[x]).Modify;
					((SecurityPermissions)ReturnValue[x]).Insert = ((Valraria.Data.SecurityPermissions)lResult[x]).Insert;
					((SecurityPermissions)ReturnValue[x]).Read = ((Valraria.Data.SecurityPermissions)lResult[x]).Read;
					((SecurityPermissions)ReturnValue[x]).RightCode = ((Valraria.Data.SecurityPermissions)lResult[x]).RightCode;
					((SecurityPermissions)ReturnValue[x]).Key = ((Valraria.Data.SecurityPermissions)lResult[x]).Key;
					
				}
				else if(lResult[x].GetType() == typeof(Valraria.Data.SecurityPrinting))
				{
					ReturnValue[x] = new SecurityPrinting();
					((SecurityPrinting)ReturnValue[x]).Access = ((Valraria.Data.SecurityPrinting)lResult[x]).Access;
					((SecurityPrinting)ReturnValue[x]).RightCode = ((Valraria.Data.SecurityPrinting)lResult[x]).RightCode;
					((SecurityPrinting)ReturnValue[x]).Key = ((Valraria.Data.SecurityPrinting)lResult[x]).Key;
				}
				else if(lResult[x].GetType() == typeof(Valraria.Data.SecurityRole))
				{
					ReturnValue[x] = new SecurityRole();
					((SecurityRole)ReturnValue[x]).Access = ((Valraria.Data.SecurityRole)lResult[x]).Access;
					((SecurityRole)ReturnValue[x]).RightCode = ((Valraria.Data.SecurityRole)lResult[x]).RightCode;
					((SecurityRole)ReturnValue[x]).Key = ((Valraria.Data.SecurityRole)lResult[x]).Key;
				}
				else if(lResult[x].GetType() == typeof(Valraria.Data.SecurityPrivilege))
				{
					ReturnValue[x] = new SecurityPrivilege();
					((SecurityPrivilege)ReturnValue[x]).Access = ((Valraria.Data.SecurityPrivilege)lResult[x]).Access;
					((SecurityPrivilege)ReturnValue[x]).RightCode = ((Valraria.Data.SecurityPrivilege)lResult[x]).RightCode;
					((SecurityPrivilege)ReturnValue[x]).Key = ((Valraria.Data.SecurityPrivilege)lResult[x]).Key;
				}
				else
				{
					// Any other type, including those subclasses, becomes a plain Right carrying
					// only its Key.
					ReturnValue[x] = new Right();
					ReturnValue[x].Key = lResult[x].Key;
				}
			}
		}
		catch(MxException e)
		{
			retval=false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		// When false, errMsg holds the failure text.
		return retval;

	}

}
