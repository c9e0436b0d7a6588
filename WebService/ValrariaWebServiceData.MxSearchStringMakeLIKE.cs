using Valraria.Data;
using System.Web.Services;

public partial class ValrariaWebServiceData : WebService
{
    #region Methods
    /// <summary>
    /// Convert a search string into a LIKE expression for the database to use.
    /// </summary>
    [WebMethod]
    public bool
    MxSearchStringMakeLIKE(string sFieldName, string sSearch,
        ref string ReturnValue, out ErrorMessage errMsg)
    {
      bool bReturnValue = true;

      errMsg = null;

      try
      {

        ReturnValue = MxSearchString.MakeLIKE(sFieldName, sSearch);
      }
      catch (MxException e)
      {
        // Only an MxException becomes a false result with errMsg; ReturnValue then keeps the value
        // the caller passed in, and other exceptions propagate.
        bReturnValue = false;

        errMsg = new ErrorMessage();
        errMsg.Detail = e.ErrorDetail;
        errMsg.Message = e.ErrorMessage;
      }

      return bReturnValue;
    }
    #endregion
}
