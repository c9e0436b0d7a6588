/*
 * Exposes data-layer operations as SOAP web methods on a partial web service class. Each method
 * builds an access object, either from the address book master and the caller's login string or
 * directly for MxAbAccess. It switches off field label population, makes one data-layer call and
 * writes the result into a ref parameter. An MxException becomes an ErrorMessage out parameter and
 * a false return, while any other exception propagates to the SOAP layer. RightAccessUpdate also
 * maps the service-side Right subtype onto its data-layer counterpart, updates it, and copies the
 * resulting fields back into the caller's object.
 */
using System.Web;
using System.Collections;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns the corporate currency key for the session named by the login string; the key
    /// arrives in ReturnValue, and the bool only reports whether the data layer threw an
    /// MxException.
    /// </summary>
    [WebMethod]
    public bool CurrencyAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Only the MxException handler sets this to false, so a true result together with a null
        // errMsg means ReturnValue was assigned.
        bool retVal = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
            // The access object is a local of this call and is scoped by the login string, so
            // nothing carries over between requests.
            Valraria.Data.CurrencyAccess Access = abm.CreateCurrencyAccess(sLoginString);
            Access.PopulateFieldLabels = false;
            // The assignment is the last step in the try block, so if the read throws, ReturnValue
            // keeps whatever value the caller sent in.
            ReturnValue = Access.ReadCorporateCurrencyKey();
        }
        catch (Valraria.Data.MxException mxEx)
        {
            retVal = false;
            // Only ErrorDetail and ErrorMessage travel back to the client; the exception object
            // itself is not serialized.
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }

        return retVal;
    }
    /// <summary>
    /// Converts an amount in the given currency to the corporate currency through an appointment
    /// access object; the effective date travels as an unparsed string, and any interpretation
    /// happens in the data layer.
    /// </summary>
    [WebMethod]
    public bool AppointmentAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
            Valraria.Data.AppointmentAccess Access = abm.CreateAppointmentAccess(sLoginString);
            Access.PopulateFieldLabels = false;
            // The amount, the currency key and the date string are passed through unchanged, so no
            // validation or rounding happens at this level.
            ReturnValue = Access.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        }
        catch (Valraria.Data.MxException mxEx)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }

        return retVal;
    }

    /// <summary>
    /// Unlike the other methods, this one takes no login string.
    /// </summary>
    [WebMethod]
    public bool MxAbAccessReadCorporateCurrencyKey(ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            Valraria.Data.MxAbAccess Access = null;
            // The access object is constructed directly rather than through the address book
            // master, so no login context is attached to it.
            Access = new Valraria.Data.MxAbAccess();
            Access.PopulateFieldLabels = false;
            ReturnValue = Access.ReadCorporateCurrencyKey();
        }
        catch (Valraria.Data.MxException mxEx)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }

        return retVal;
    }

    /// <summary>
    /// Returns the keys of the appointments touched by a change to one appointment; the two flags
    /// are passed straight to the data layer to widen the set to the group and to the recurring
    /// series.
    /// </summary>
    [WebMethod]
    public bool AppointmentAccessGetAppointmentKeysAffected(string sLoginString, string appointmentKey, bool bForAllGroup, bool bForAllRecurring, ref ArrayList ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
            Valraria.Data.AppointmentAccess Access = abm.CreateAppointmentAccess(sLoginString);
            Access.PopulateFieldLabels = false;
            // The ArrayList from the data layer is returned as is and is serialized by the web
            // service infrastructure.
            ReturnValue = Access.GetAppointmentKeysAffected(appointmentKey, bForAllGroup, bForAllRecurring);
        }
        catch (Valraria.Data.MxException mxEx)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }

        return retVal;
    }

    /// <summary>
    /// Saves a right for the given owner and writes the stored state back into the caller's right,
    /// because the parameter is passed by ref. The four handled subtypes (SecurityPermissions,
    /// SecurityPrinting, SecurityRole and SecurityPrivilege) are each copied field by field into a
    /// new data-layer object.
    /// </summary>
    [WebMethod]
    public bool RightAccessUpdate(string sLoginString, string ownerKey, ref Right right, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
            Valraria.Data.RightAccess rightAccess = abm.CreateRightAccess(sLoginString);
            rightAccess.PopulateFieldLabels = false;
            Valraria.Data.Right dataRight;
            // GetType() is compared for an exact match rather than using 'is', so a type derived
            // from one of these four falls through to the base Right branch. A null right throws a
            // NullReferenceException here, which the MxException handler does not catch.
            if (right.GetType() == typeof(SecurityPermissions))
            {
                dataRight = new Valraria.Data.SecurityPermissions();
                // The key is copied only when it is non-empty; a null or empty key leaves the
                // freshly constructed data object's key untouched.
                if (((SecurityPermissions)right).Key != null && ((SecurityPermissions)right).Key.Length > 0)
                    ((Valraria.Data.SecurityPermissions)dataRight).ResetKey(((SecurityPermissions)right).Key);
                ((Valraria.Data.SecurityPermissions)dataRight).Delete = ((SecurityPermissions)right).Delete;
                ((Valraria.Data.SecurityPermissions)dataRight).Modify = ((SecurityPermissions)right).Modify;
                ((Valraria.Data.SecurityPermissions)dataRight).Insert = ((SecurityPermissions)right).Insert;
                ((Valraria.Data.SecurityPermissions)dataRight).Read = ((SecurityPermissions)right).Read;
                ((Valraria.Data.SecurityPermissions)dataRight).RightCode = ((SecurityPermissions)right).RightCode;
            }
            else if (right.GetType() == typeof(SecurityPrinting))
            {
                // Printing, role and privilege rights share the same shape: an Access value, a
                // RightCode and an optional key.
                dataRight = new Valraria.Data.SecurityPrinting();
                if (((SecurityPrinting)right).Key != null && ((SecurityPrinting)right).Key.Length > 0)
                    ((Valraria.Data.SecurityPrinting)dataRight).ResetKey(((SecurityPrinting)right).Key);
                ((Valraria.Data.SecurityPrinting)dataRight).Access = ((SecurityPrinting)right).Access;
                ((Valraria.Data.SecurityPrinting)dataRight).RightCode = ((SecurityPrinting)right).RightCode;
            }
            else if (right.GetType() == typeof(SecurityRole))
            {
                dataRight = new Valraria.Data.SecurityRole();
                if (((SecurityRole)right).Key != null && ((SecurityRole)right).Key.Length > 0)
                    ((Valraria.Data.SecurityRole)dataRight).ResetKey(((SecurityRole)right).Key);
                ((Valraria.Data.SecurityRole)dataRight).Access = ((SecurityRole)right).Access;
                ((Valraria.Data.SecurityRole)dataRight).RightCode = ((SecurityRole)right).RightCode;
            }
            else if (right.GetType() == typeof(SecurityPrivilege))
            {
                dataRight = new Valraria.Data.SecurityPrivilege();
                if (((SecurityPrivilege)right).Key != null && ((SecurityPrivilege)right).Key.Length > 0)
                    ((Valraria.Data.SecurityPrivilege)dataRight).ResetKey(((SecurityPrivilege)right).Key);
                ((Valraria.Data.SecurityPrivilege)dataRight).Access = ((SecurityPrivilege)right).Access;
                ((Valraria.Data.SecurityPrivilege)dataRight).RightCode = ((SecurityPrivilege)right).RightCode;
            }
            else
            {
                // The fallback for any other Right type carries only the key into the data layer,
                // with no access or code fields.
                dataRight = new Valraria.Data.Right();
                if (right.Key != null && right.Key.Length > 0)
                    ((Valraria.Data.MxObject)dataRight).ResetKey(right.Key);
            }
            // Update may change the data object, for example by assigning a key, so the copy-back
            // below has to run after this call.
            rightAccess.Update(ownerKey, dataRight);
            // The type of dataRight always mirrors the branch chosen above, so each cast back to
            // the service-side type matches the type the caller sent.
            if (dataRight.GetType() == typeof(Valraria.Data.SecurityPermissions))
            {
                ((SecurityPermissions)right).Delete = ((Valraria.Data.SecurityPermissions)dataRight).Delete;
                ((SecurityPermissions)right).Modify = ((Valraria.Data.SecurityPermissions)dataRight).Modify;
                ((SecurityPermissions)right).Insert = ((Valraria.Data.SecurityPermissions)dataRight).Insert;
                ((SecurityPermissions)right).Read = ((Valraria.Data.SecurityPermissions)dataRight).Read;
                ((SecurityPermissions)right).RightCode = ((Valraria.Data.SecurityPermissions)dataRight).RightCode;
                ((SecurityPermissions)right).Key = ((Valraria.Data.SecurityPermissions)dataRight).Key;
            }
            else if (dataRight.GetType() == typeof(Valraria.Data.SecurityPrinting))
            {
                ((SecurityPrinting)right).Access = ((Valraria.Data.SecurityPrinting)dataRight).Access;
                ((SecurityPrinting)right).RightCode = ((Valraria.Data.SecurityPrinting)dataRight).RightCode;
                ((SecurityPrinting)right).Key = ((Valraria.Data.SecurityPrinting)dataRight).Key;
            }
            else if (dataRight.GetType() == typeof(Valraria.Data.SecurityRole))
            {
                ((SecurityRole)right).Access = ((Valraria.Data.SecurityRole)dataRight).Access;
                ((SecurityRole)right).RightCode = ((Valraria.Data.SecurityRole)dataRight).RightCode;
                ((SecurityRole)right).Key = ((Valraria.Data.SecurityRole)dataRight).Key;
            }
            else if (dataRight.GetType() == typeof(Valraria.Data.SecurityPrivilege))
            {
                ((SecurityPrivilege)right).Access = ((Valraria.Data.SecurityPrivilege)dataRight).Access;
                ((SecurityPrivilege)right).RightCode = ((Valraria.Data.SecurityPrivilege)dataRight).RightCode;
                ((SecurityPrivilege)right).Key = ((Valraria.Data.SecurityPrivilege)dataRight).Key;
            }
            else
            {
                // For the base type, only the key is returned to the caller.
                right.Key = ((Valraria.Data.MxObject)dataRight).Key;
            }
        }
        catch (Valraria.Data.MxException mxEx)
        {
            // If Update throws, the caller's right is left as sent, because the copy-back never
            // runs.
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }

        return retVal;
    }

    /// <summary>
    /// Performs the same currency conversion as the appointment variant, but through a team access
    /// object for the given login.
    /// </summary>
    [WebMethod]
    public bool TeamAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
            Valraria.Data.TeamAccess Access = abm.CreateTeamAccess(sLoginString);
            Access.PopulateFieldLabels = false;
            // The conversion result reaches the client only through ReturnValue; the bool return
            // carries just success or failure.
            ReturnValue = Access.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        }
        catch (Valraria.Data.MxException mxEx)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }

        return retVal;
    }
}
