/*
 * Exposes two web service operations that wrap data-layer calls and report an MxException as a
 * false return plus a filled ErrorMessage, while letting any other exception propagate. The first
 * reads a group's privilege rights through a GroupAccess object made with the caller's login
 * string. It then copies each right into the service's own Right types, choosing the target by the
 * source's exact runtime type. The second passes database connection details straight to a static
 * data-layer call and hands back its string result.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    #region GroupAccess methods

    /// <summary>
    /// Returns true with errMsg null on success. If an MxException is thrown before the array is
    /// allocated, ReturnValue keeps whatever value the caller passed in.
    /// </summary>
    [WebMethod]
    public bool GroupAccessGetGroupPrivilegeRights(string sLoginString, string groupKey, ref Right[] ReturnValue, out ErrorMessage errMsg) {
        bool blnRes = true;
        errMsg = null;

        try {
            Valraria.Data.AddressBookMaster MyAB = GetAddressBookMaster();
            Valraria.Data.GroupAccess groupAccess = MyAB.CreateGroupAccess(sLoginString);
            groupAccess.PopulateFieldLabels = false;
            Valraria.Data.RightList rlstRightList = groupAccess.GetGroupPrivilegeRights(groupKey);

            // One slot per source entry keeps the indexes aligned, so a list of 3 rights always
            // yields an array of length 3, including any null entries.
            ReturnValue = new Right[rlstRightList.Count];

            for (int i = 0; i < rlstRightList.Count; i++) {
                // Null entries are checked first because calling GetType on them would throw.
                if (null == rlstRightList[i]) {
                    ReturnValue[i] = null;
                } else if (typeof(Valraria.Data.SecurityPermissions) == rlstRightList[i].GetType()) {
                    // Permissions are the only kind with four separate flags (Delete, Modify,
                    // Insert, Read). The printing, role and privilege branches each copy a single
                    // Access value, along with RightCode and Key.
                    ReturnValue[i] = new SecurityPermissions();
                    (ReturnValue[i] as SecurityPermissions).Delete = (rlstRightList[i] as Valraria.Data.SecurityPermissions).Delete;
                    (ReturnValue[i] as SecurityPermissions).Modify = (rlstRightList[i] as Valraria.Data.SecurityPermissions).Modify;
                    (ReturnValue[i] as SecurityPermissions).Insert = (rlstRightList[i] as Valraria.Data.SecurityPermissions).Insert;
                    (ReturnValue[i] as SecurityPermissions).Read = (rlstRightList[i] as Valraria.Data.SecurityPermissions).Read;
                    (ReturnValue[i] as SecurityPermissions).RightCode = (rlstRightList[i] as Valraria.Data.SecurityPermissions).RightCode;
                    (ReturnValue[i] as SecurityPermissions).Key = (rlstRightList[i] as Valraria.Data.SecurityPermissions).Key;
                } else if (typeof(Valraria.Data.SecurityPrinting) == rlstRightList[i].GetType()) {
                    ReturnValue[i] = new SecurityPrinting();
                    (ReturnValue[i] as SecurityPrinting).Access = (rlstRightList[i] as Valraria.Data.SecurityPrinting).Access;
                    (ReturnValue[i] as SecurityPrinting).RightCode = (rlstRightList[i] as Valraria.Data.SecurityPrinting).RightCode;
                    (ReturnValue[i] as SecurityPrinting).Key = (rlstRightList[i] as Valraria.Data.SecurityPrinting).Key;
                } else if (typeof(Valraria.Data.SecurityRole) == rlstRightList[i].GetType()) {
                    ReturnValue[i] = new SecurityRole();
                    (ReturnValue[i] as SecurityRole).Access = (rlstRightList[i] as Valraria.Data.SecurityRole).Access;
                    (ReturnValue[i] as SecurityRole).RightCode = (rlstRightList[i] as Valraria.Data.SecurityRole).RightCode;
                    (ReturnValue[i] as SecurityRole).Key = (rlstRightList[i] as Valraria.Data.SecurityRole).Key;
                } else if (typeof(Valraria.Data.SecurityPrivilege) == rlstRightList[i].GetType()) {
                    ReturnValue[i] = new SecurityPrivilege();
                    (ReturnValue[i] as SecurityPrivilege).Access = (rlstRightList[i] as Valraria.Data.SecurityPrivilege).Access;
                    (ReturnValue[i] as SecurityPrivilege).RightCode = (rlstRightList[i] as Valraria.Data.SecurityPrivilege).RightCode;
                    (ReturnValue[i] as SecurityPrivilege).Key = (rlstRightList[i] as Valraria.Data.SecurityPrivilege).Key;
                } else {
                    // This branch is reached for any type that is not one of the four exact
                    // matches, including subclasses of them, since the comparison uses GetType
                    // equality. Only Key is copied, so RightCode and any access values are lost.
                    ReturnValue[i] = new Right();
                    ReturnValue[i].Key = rlstRightList[i].Key;
                }
            }
        } catch (Valraria.Data.MxException ex) {
            // Only MxException is caught here. Its ErrorDetail and ErrorMessage are carried back
            // in errMsg.
            blnRes = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return blnRes;
    }

    #endregion GroupAccess methods

    #region AddressBookMaster methods

    /// <summary>
    /// The data-layer call is static, so no AddressBookMaster instance or login string is involved.
    /// ReturnValue receives whatever string EmployAddressBookDB returns. If it throws an
    /// MxException, ReturnValue is left as the caller passed it.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterEmployAddressBookDB(string addressBookName, string dbName, string dbServer, string dbUser, string password, ref string ReturnValue, out ErrorMessage errMsg) {
        bool blnRes = true;
        errMsg = null;

        try {
            ReturnValue = Valraria.Data.AddressBookMaster.EmployAddressBookDB(addressBookName, dbName, dbServer, dbUser, password);
        } catch (Valraria.Data.MxException ex) {
            blnRes = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return blnRes;
    }

    #endregion
}
