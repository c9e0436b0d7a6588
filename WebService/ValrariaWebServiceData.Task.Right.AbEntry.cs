/*
 * Exposes address-book operations on tasks, rights and entries as SOAP web methods. Each method
 * gets the AddressBookMaster, creates a per-call access object from the caller's login string,
 * turns off field-label population and runs a single operation. The outcome comes back as a bool
 * plus an ErrorMessage out parameter. Only MxException is caught and turned into that error; any
 * other exception propagates out of the method. The rights method also copies data-layer right
 * objects into the service's own right types so they can be sent back to the client.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    #region Task
    /// <summary>
    /// Returns true with errMsg left null when Delete completes. On MxException it returns false,
    /// and errMsg carries the exception's detail and message.
    /// </summary>
    [WebMethod]
    public bool TaskAccessDelete(string sLoginString, string sKey, out ErrorMessage errMsg)
    {
        bool rc = true;

        errMsg = null;

        try
        {
            AddressBookMaster mxObj = GetAddressBookMaster();
            TaskAccess mxAccess = mxObj.CreateTaskAccess(sLoginString);
		    mxAccess.PopulateFieldLabels = false;

            mxAccess.Delete(sKey);

        }
        catch (MxException e)
        {
            rc = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return rc;
    }
    #endregion
    
    #region Right
    [WebMethod]
    public bool RightAccessCloneRightList(string sLoginString, string ownerKey, ref Right[] ReturnValue, out ErrorMessage errMsg)
    {
        bool rc = true;

        errMsg = null;

        try
        {
            AddressBookMaster mxObj = GetAddressBookMaster();
            RightAccess mxAccess = mxObj.CreateRightAccess(sLoginString);
		    mxAccess.PopulateFieldLabels = false;

            // If this or the master lookup throws, ReturnValue is never reassigned and keeps
            // whatever array the caller passed in.
            RightList objList = mxAccess.CloneRightList(ownerKey);

            // The reply array has the same length and order as the cloned list, so entry i of the
            // reply corresponds to entry i of the list.
            ReturnValue = new Right[objList.Count];

            for (int i = 0; i < objList.Count; i++)
            {
                // Null entries stay null rather than being dropped, which keeps positions aligned.
                // The branches below compare exact runtime types instead of using is or as, so a
                // subclass of any of the four security types falls through to the final branch.
                if (objList[i] == null)
                {
                    ReturnValue[i] = null;
                }
                else if (objList[i].GetType() == typeof(Valraria.Data.SecurityPermissions))
                {
                    // The unqualified type names refer to the service's own classes, which are
                    // separate from the Valraria.Data classes whose fields are copied field by
                    // field.
                    ReturnValue[i] = new SecurityPermissions();

                    (ReturnValue[i] as SecurityPermissions).Delete = (objList[i] as Valraria.Data.SecurityPermissions).Delete;
                    (ReturnValue[i] as SecurityPermissions).Modify = (objList[i] as Valraria.Data.SecurityPermissions).Modify;
                    (ReturnValue[i] as SecurityPermissions).Insert = (objList[i] as Valraria.Data.SecurityPermissions).Insert;
                    (ReturnValue[i] as SecurityPermissions).Read = (objList[i] as Valraria.Data.SecurityPermissions).Read;
                    (ReturnValue[i] as SecurityPermissions).RightCode = (objList[i] as Valraria.Data.SecurityPermissions).RightCode;
                    (ReturnValue[i] as SecurityPermissions).Key = (objList[i] as Valraria.Data.SecurityPermissions).Key;
                }
                else if (objList[i].GetType() == typeof(Valraria.Data.SecurityPrinting))
                {
                    ReturnValue[i] = new SecurityPrinting();

                    (ReturnValue[i] as SecurityPrinting).Access = (objList[i] as Valraria.Data.SecurityPrinting).Access;
                    (ReturnValue[i] as SecurityPrinting).RightCode = (objList[i] as Valraria.Data.SecurityPrinting).RightCode;
                    (ReturnValue[i] as SecurityPrinting).Key = (objList[i] as Valraria.Data.SecurityPrinting).Key;
                }
                else if (objList[i].GetType() == typeof(Valraria.Data.SecurityRole))
                {
                    ReturnValue[i] = new SecurityRole();

                    (ReturnValue[i] as SecurityRole).Access = (objList[i] as Valraria.Data.SecurityRole).Access;
                    (ReturnValue[i] as SecurityRole).RightCode = (objList[i] as Valraria.Data.SecurityRole).RightCode;
                    (ReturnValue[i] as SecurityRole).Key = (objList[i] as Valraria.Data.SecurityRole).Key;
                }
                else if (objList[i].GetType() == typeof(Valraria.Data.SecurityPrivilege))
                {
                    ReturnValue[i] = new SecurityPrivilege();

                    (ReturnValue[i] as SecurityPrivilege).Access = (objList[i] as Valraria.Data.SecurityPrivilege).Access;
                    (ReturnValue[i] as SecurityPrivilege).RightCode = (objList[i] as Valraria.Data.SecurityPrivilege).RightCode;
                    (ReturnValue[i] as SecurityPrivilege).Key = (objList[i] as Valraria.Data.SecurityPrivilege).Key;
                }
                else
                {
                    // Any other right type, including subclasses of the four above, becomes a
                    // plain Right that carries only its Key; no other field is transferred.
                    ReturnValue[i] = new Right();

                    ReturnValue[i].Key = objList[i].Key;
                }

            }
        }
        catch (MxException e)
        {
            // If the failure happens partway through the loop, ReturnValue holds a partly filled
            // new array, so callers should check the returned bool before reading it.
            rc = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return rc;
    }
    #endregion
    
    #region AB_Entry
    [WebMethod]
    public bool AbEntryAccessClearDefaultStartupView(string sLoginString, out ErrorMessage errMsg)
    {
        bool rc = true;

        errMsg = null;

        try
        {
            AddressBookMaster mxObj = GetAddressBookMaster();
            AbEntryAccess mxAccess = mxObj.CreateAbEntryAccess(sLoginString);
		    mxAccess.PopulateFieldLabels = false;

            // Takes no arguments beyond the login string already bound into the access object.
            // Success returns true with errMsg null.
            mxAccess.ClearDefaultStartupView();
        }
        catch (MxException e)
        {
            rc = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return rc;
    }
    #endregion
}
