/*
 * Exposes three web methods that each build an access object from the address book master for the
 * caller's login string, switch off field label population and run one data operation. Each one
 * reports success through its bool return value. Each one catches MxException and copies its
 * detail and message into the out ErrorMessage. The rights method converts every right from the
 * data layer into a new object whose type is chosen by the source's exact runtime type.
 */
using System.Web;
using System.Xml.Serialization;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// ReturnValue is passed by ref, so when the read throws, the caller keeps whatever value it
    /// passed in.
    /// </summary>
    [WebMethod]
    public bool ArticleAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool returnStatus = true;
        // As an out parameter, errMsg must be set on every path, and it stays null when the call
        // succeeds.
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            ArticleAccess ac = addressBookMaster.CreateArticleAccess(sLoginString);
            ac.PopulateFieldLabels = false;
            ReturnValue = ac.ReadCorporateCurrencyKey();
        }
        catch (MxException theException)
        {
            // Only MxException is turned into a false result, and any other exception leaves the
            // web method unhandled.
            returnStatus = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = theException.ErrorDetail;
            errMsg.Message = theException.ErrorMessage;
        }
        return returnStatus;
    }

    [WebMethod]
    public bool ResourceAccessInsertResource(string sLoginString, string resourceName, out ErrorMessage errMsg)
    {
        bool returnStatus = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            ResourceAccess ac = addressBookMaster.CreateResourceAccess(sLoginString);
            ac.PopulateFieldLabels = false;
            // Nothing is returned for the new resource, so a true result is the caller's only sign
            // that the insert went through.
            ac.InsertResource(resourceName);
        }
        catch (MxException theException)
        {
            returnStatus = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = theException.ErrorDetail;
            errMsg.Message = theException.ErrorMessage;
        }
        return returnStatus;
    }

    [WebMethod]
    public bool UserAccessGetUserUserRoleRights(string sLoginString, string userKey, ref Right[] ReturnValue, out ErrorMessage errMsg)
    {
        bool returnStatus = true;
        errMsg = null;
        try
        {
            // If creating the access object or fetching the rights throws MxException, ReturnValue
            // is never reassigned and keeps the caller's value.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            UserAccess ac = addressBookMaster.CreateUserAccess(sLoginString);
            ac.PopulateFieldLabels = false;
            Valraria.Data.RightList lstRight = ac.GetUserUserRoleRights(userKey);
            // The array has exactly as many slots as the list, so an empty list gives an empty
            // array and each entry keeps its index.
            ReturnValue = new Right[lstRight.Count];
            for (int i = 0; i < lstRight.Count; ++i)
            {
                // A null entry stays null in place, and the branches below compare exact types, so
                // a subclass of any of the four named types falls to the last branch.
                if(lstRight[i] == null)
                {
                    ReturnValue[i] = null;
                }
                else if (lstRight[i].GetType() == typeof(Valraria.Data.SecurityPermissions))
                {
                    // A new object is filled field by field from the source, copying Delete,
                    // Modify, Insert, Read, RightCode and Key.
                    ReturnValue[i] = new SecurityPermissions();
                    (ReturnValue[i] as SecurityPermissions).Delete = (lstRight[i] as Valraria.Data.SecurityPermissions).Delete;
                    (ReturnValue[i] as SecurityPermissions).Modify = (lstRight[i] as Valraria.Data.SecurityPermissions).Modify;
                    (ReturnValue[i] as SecurityPermissions).Insert = (lstRight[i] as Valraria.Data.SecurityPermissions).Insert;
                    (ReturnValue[i] as SecurityPermissions).Read = (lstRight[i] as Valraria.Data.SecurityPermissions).Read;
                    (ReturnValue[i] as SecurityPermissions).RightCode = (lstRight[i] as Valraria.Data.SecurityPermissions).RightCode;
                    (ReturnValue[i] as SecurityPermissions).Key = (lstRight[i] as Valraria.Data.SecurityPermissions).Key;
                }
                else if (lstRight[i].GetType() == typeof(Valraria.Data.SecurityPrinting))
                {
                    // The printing, role and privilege branches each copy only Access, RightCode
                    // and Key.
                    ReturnValue[i] = new SecurityPrinting();
                    (ReturnValue[i] as SecurityPrinting).Access = (lstRight[i] as Valraria.Data.SecurityPrinting).Access;
                    (ReturnValue[i] as SecurityPrinting).RightCode = (lstRight[i] as Valraria.Data.SecurityPrinting).RightCode;
                    (ReturnValue[i] as SecurityPrinting).Key = (lstRight[i] as Valraria.Data.SecurityPrinting).Key;
                }
                else if (lstRight[i].GetType() == typeof(Valraria.Data.SecurityRole))
                {
                    ReturnValue[i] = new SecurityRole();
                    (ReturnValue[i] as SecurityRole).Access = (lstRight[i] as Valraria.Data.SecurityRole).Access;
                    (ReturnValue[i] as SecurityRole).RightCode = (lstRight[i] as Valraria.Data.SecurityRole).RightCode;
                    (ReturnValue[i] as SecurityRole).Key = (lstRight[i] as Valraria.Data.SecurityRole).Key;
                }
                else if (lstRight[i].GetType() == typeof(Valraria.Data.SecurityPrivilege))
                {
                    ReturnValue[i] = new SecurityPrivilege();
                    (ReturnValue[i] as SecurityPrivilege).Access = (lstRight[i] as Valraria.Data.SecurityPrivilege).Access;
                    (ReturnValue[i] as SecurityPrivilege).RightCode = (lstRight[i] as Valraria.Data.SecurityPrivilege).RightCode;
                    (ReturnValue[i] as SecurityPrivilege).Key = (lstRight[i] as Valraria.Data.SecurityPrivilege).Key;
                }
                else
                {
                    // For any other right type only Key is carried over, and every other field of
                    // the source is dropped.
                    ReturnValue[i] = new Right();
                    ReturnValue[i].Key = lstRight[i].Key;
                }
            }
        }
        catch (MxException theException)
        {
            // The error text comes from the exception's ErrorMessage and ErrorDetail, and the
            // false return tells the caller to read errMsg.
            returnStatus = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = theException.ErrorDetail;
            errMsg.Message = theException.ErrorMessage;
        }
        return returnStatus;
    }
}
