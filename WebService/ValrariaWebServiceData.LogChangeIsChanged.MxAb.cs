/*
 * Exposes two web methods that wrap data-layer calls. One builds a LogChange from user, field, old
 * and new values and reports whether it counts as changed; the other fetches the logged-in user's
 * key through MxAbAccess. Both return true on success with the answer in the ref parameter, or
 * false with an ErrorMessage.
 */
using System.Web;
using System.Web.Security;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
       [WebMethod]
       public bool LogChangeIsChanged(
              string sUserName,
              string sFieldName,
              string sOld,
              string sNew,
               ref bool ReturnValue,
               out ErrorMessage errMsg)
            {
              // Only the MxException catch sets Result to false; other exception types propagate
              // to the caller.
              bool Result = true;
              errMsg = null;
                try
                {
                    LogChange logChange = null;
                    logChange = new LogChange(
                        sUserName,
                        sFieldName,
                        sOld,
                        sNew);

                    // ReturnValue is assigned only on success; on failure it keeps the value the
                    // caller passed in.
                    ReturnValue = logChange.IsChanged();
                }

                catch (MxException e)
                {
                 Result=false;
                    // The exception's detail and message go into the out parameter, so the client
                    // gets them as data rather than as a fault.
                    errMsg = new ErrorMessage();
                    errMsg.Detail = e.ErrorDetail;
                    errMsg.Message = e.ErrorMessage;
                }

               return Result;
            }
       [WebMethod]
       public bool MxAbAccessGetLoggedInUserKey(
               ref string ReturnValue,
               out ErrorMessage errMsg)
            {
              bool Result = true;
              errMsg = null;
                try
                {
                    MxAbAccess mxAbAccess = null;
                    mxAbAccess = new MxAbAccess();
                    // Label population is switched off before the lookup; only the key is
                    // returned.
                    mxAbAccess.PopulateFieldLabels = false;

                    ReturnValue = mxAbAccess.GetLoggedInUserKey();
                }

                catch (MxException e)
                {
                 Result=false;
                    errMsg = new ErrorMessage();
                    errMsg.Detail = e.ErrorDetail;
                    errMsg.Message = e.ErrorMessage;
                }

               return Result;
            }
}
