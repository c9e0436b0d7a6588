/*
 * Exposes three web methods that share one pattern: get an AddressBookMaster, create an access
 * object bound to the caller's login string, turn off field-label population, and hand one call to
 * that object. Each method returns true on success. An MxException is caught and reported through
 * an ErrorMessage holding its detail and message, with false returned. Other exceptions are not
 * caught. The rights method also converts between the service-side Right types and Valraria.Data
 * rights in both directions, rewriting the caller's array in place.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    [WebMethod]
    public bool RightAccessUpdateRightsByOwner( string sLoginString, String ownerKey, ref Right[] rightList, out ErrorMessage errMsg){
        bool retStatus = true;
        errMsg = null;
        try{
            AddressBookMaster abMst = GetAddressBookMaster();
            RightAccess ra = abMst.CreateRightAccess(sLoginString);
            ra.PopulateFieldLabels = false;
            RightList right_List = new RightList();
            Right right;
            int i;
            
            // Each incoming right becomes a blank Valraria.Data.Right carrying only its key; the
            // caller's other fields are not copied, so the update is driven by keys alone.
            for(int j=0; j<rightList.Length; j++){
                right = rightList[j];
                i = 0;
                // Add returns the index of the new entry, so ResetKey targets the entry just
                // appended. A null or empty incoming key leaves that entry without a key.
                i = right_List.Add(new Valraria.Data.Right());
                if(right.Key != null && right.Key.Length > 0){
                    ((Valraria.Data.MxObject)right_List[i]).ResetKey(right.Key);
                }
            }
            // The loop that follows expects entries that come back null or as one of the Security
            // subtypes, so this call may swap or clear entries in right_List.
            ra.UpdateRightsByOwner(ownerKey,right_List);

            // right_List was built with one entry per input element, so index j still refers to
            // the caller's j-th right.
            for(int j=0; j < right_List.Count; j++){
                if(right_List[j] == null){
                    rightList[j] = null;
                    continue;
                }else if(right_List[j].GetType()== typeof(Valraria.Data.SecurityPermissions)){
                    rightList[j] = new SecurityPermissions();
                    ((SecurityPermissions)rightList[j]).Delete = ((Valraria.Data.SecurityPermissions)right_List[j]).Delete;
                    ((SecurityPermissions)rightList[j]).Modify = ((Valraria.Data.SecurityPermissions)right_List[j]).Modify;
                    ((SecurityPermissions)rightList[j]).Insert = ((Valraria.Data.SecurityPermissions)right_List[j]).Insert;
                    ((SecurityPermissions)rightList[j]).Read = ((Valraria.Data.SecurityPermissions)right_List[j]).Read;
                    ((SecurityPermissions)rightList[j]).RightCode = ((Valraria.Data.SecurityPermissions)right_List[j]).RightCode;
                    ((SecurityPermissions)rightList[j]).Key = ((Valraria.Data.SecurityPermissions)right_List[j]).Key;
                }else if(right_List[j].GetType()== typeof(Valraria.Data.SecurityPrinting)){
                    rightList[j] = new SecurityPrinting();
                    ((SecurityPrinting)rightList[j]).Access = ((Valraria.Data.SecurityPrinting)right_List[j]).Access;
                    ((SecurityPrinting)rightList[j]).RightCode = ((Valraria.Data.SecurityPrinting)right_List[j]).RightCode;
                    ((SecurityPrinting)rightList[j]).Key = ((Valraria.Data.SecurityPrinting)right_List[j]).Key;
                }else if(right_List[j].GetType()== typeof(Valraria.Data.SecurityRole)){
                    rightList[j] = new SecurityRole();
                    ((SecurityRole)rightList[j]).Access = ((Valraria.Data.SecurityRole)right_List[j]).Access;
                    ((SecurityRole)rightList[j]).RightCode = ((Valraria.Data.SecurityRole)right_List[j]).RightCode;
                    ((SecurityRole)rightList[j]).Key = ((Valraria.Data.SecurityRole)right_List[j]).Key;
                }else if(right_List[j].GetType()== typeof(Valraria.Data.SecurityPrivilege)){
                    rightList[j] = new SecurityPrivilege();
                    ((SecurityPrivilege)rightList[j]).Access = ((Valraria.Data.SecurityPrivilege)right_List[j]).Access;
                    ((SecurityPrivilege)rightList[j]).RightCode = ((Valraria.Data.SecurityPrivilege)right_List[j]).RightCode;
                    ((SecurityPrivilege)rightList[j]).Key = ((Valraria.Data.SecurityPrivilege)right_List[j]).Key;
                }else{
                    // This fallback copies only the key and drops any type-specific fields.
                    rightList[j] = new Right();
                    rightList[j].Key = ((Valraria.Data.MxObject)right_List[j]).Key;
                }
            }
        }
        catch(MxException mxe){
            retStatus = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return retStatus;
    }

    [WebMethod]
    public bool CSCaseAccessRemoveStatusAvbailability( string sLoginString, String caseStatusKey, out ErrorMessage errMsg){
        bool retStatus = true;
        errMsg = null;
        try{
            AddressBookMaster abMst = GetAddressBookMaster();
            CSCaseAccess csCaseAcc = abMst.CreateCSCaseAccess(sLoginString);
            csCaseAcc.PopulateFieldLabels = false;
            // This call carries no return value, so success is signalled only by the absence of an
            // MxException.
            csCaseAcc.RemoveStatusAvbailability(caseStatusKey);
        }
        catch(MxException mxe){
            retStatus = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return retStatus;
    }

    [WebMethod]
    public bool NewsItemAccessReadCorporateCurrencyKey(string sLoginString, ref String ReturnValue, out ErrorMessage errMsg){
        bool retStatus = true;
        errMsg = null;
        try{
            AddressBookMaster abMst = GetAddressBookMaster();
            NewsItemAccess newsItemAccess = abMst.CreateNewsItemAccess(sLoginString);
            newsItemAccess.PopulateFieldLabels = false;
            ReturnValue = newsItemAccess.ReadCorporateCurrencyKey();
        }
        catch(MxException mxe){
            retStatus = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return retStatus;
    }
}
