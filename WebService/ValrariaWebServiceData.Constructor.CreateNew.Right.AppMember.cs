/*
 * Creates new Right and AppMember objects in the Valraria.Data layer and copies their starting
 * values into the service's own Right and AppMember results, returned through out parameters. Each
 * creator returns true on success. If building the data object throws MxException, it returns
 * false with an ErrorMessage holding the exception's detail and message. A helper keeps one
 * AddressBookMaster in application state and creates it on first request.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    public ValrariaWebServiceData()
    {

    }
    private AddressBookMaster GetAddressBookMaster()
    {
        // Application state is shared across requests, so the first caller to find no entry
        // creates it and later calls reuse that instance.
        if (Application["AddressBookMaster"] == null )
        {
            Application["AddressBookMaster"] = new AddressBookMaster();
        }
        return (AddressBookMaster)Application["AddressBookMaster"];
    }

    [WebMethod]
    public bool CreateNewRight(out Right NewRight, out ErrorMessage errMsg)
    {
        bool retValue = true;
        // Out parameters must be assigned before returning, so on failure NewRight stays null.
        NewRight = null;    
        errMsg = null;
        try
        {
            Valraria.Data.Right newObjRight = new Valraria.Data.Right();
            NewRight = new Right();
            // Only the Key is copied into the returned Right.
            NewRight.Key = newObjRight.Key;
        }
        catch (MxException ex)
        {
            retValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return retValue;
    }

    [WebMethod]
    public bool CreateNewAppMember(out AppMember NewAppMember, out ErrorMessage errMsg)
    {
        bool retValue = true;
        NewAppMember = null;
        errMsg = null;
        try
        {
            // Whatever the data-layer constructor sets becomes the returned member's values.
            Valraria.Data.AppMember newObj = new Valraria.Data.AppMember();
            NewAppMember = new AppMember();
            NewAppMember.Id = newObj.Id;
            NewAppMember.ColorRef = newObj.ColorRef;
            NewAppMember.LegendCheck = newObj.LegendCheck;
            NewAppMember.DisplayRsvp = newObj.DisplayRsvp;
            NewAppMember.DisplayName = newObj.DisplayName;
            NewAppMember.Key = newObj.Key;
        }
        catch (MxException ex)
        {
            retValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return retValue;
    }


}
