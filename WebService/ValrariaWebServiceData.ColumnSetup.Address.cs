/*
 * Exposes two web methods that each get the address book master through GetAddressBookMaster, open
 * an access object from the caller's login string and switch off field-label population before
 * doing their work. ColumnSetupAccessSetObjectCulture applies a culture string to a column setup
 * access object. AddressAccessUpdate copies editable fields from the client's address onto a new
 * server-side Address, passes it to Update, then writes all fifteen per-field properties and the
 * key back into the ref parameter. Both methods catch only MxException, turning it into a false
 * return with a filled ErrorMessage; any other exception leaves the method uncaught.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

/// <summary>
/// Provides access to Valraria's database using XML.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region Methods

    // Public Methods

    [WebMethod]
    /// <summary>
    /// Sets the Culture within the contextual Valraria column setup object.
    /// </summary>
    /// <param name="sLoginString">Valid Valraria login string.</param>
    /// <param name="sCultureString">Culture to apply.</param>
    /// <param name="errMsg">Populated on error if not null.</param>
    /// <returns>True if successful, false otherwise.</returns>
    public bool ColumnSetupAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {
        // The result starts as true so that only the MxException handler can make it false; errMsg
        // must be assigned because it is an out parameter, and it stays null on success.
        bool bRet = true;
        errMsg = null;
        // Only MxException is caught here, so any other exception raised by the master, the access
        // object or the culture call propagates out of the web method.
        try
        {
            //  Create parent master object
            AddressBookMaster abmMaster = GetAddressBookMaster();
            // The access object is created fresh for this call from the login string and is
            // neither stored nor returned by this method.
            ColumnSetupAccess ColumnSetupAccess = abmMaster.CreateColumnSetupAccess(sLoginString);

            //  Now turn off field labels
            ColumnSetupAccess.PopulateFieldLabels = false;

            //  Apply culture override
            ColumnSetupAccess.SetObjectCulture(sCultureString);
        }
        catch (MxException ex)
        {
            //  error condition - return statement specific error message
            bRet = false;
            // A new ErrorMessage is built only on failure and takes its detail and message text
            // straight from the exception.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // True means both the access creation and SetObjectCulture finished without an
        // MxException.
        return bRet;
    }

    /// <summary>
    /// Same call pattern as the culture method: login string to access object, labels off, then the
    /// operation, with MxException mapped to errMsg.
    /// </summary>
    [WebMethod]
    /// <summary>
    /// AddressAccessUpdate method provides the ability to update existing
    /// Valraria addresses.
    /// </summary>
    /// <param name="sLoginString">Valid Valraria login string.</param>
    /// <param name="pAddress">Valraria address data.</param>
    /// <param name="errMsg">Populated on error if not null.</param>
    /// <returns>True if successful, false otherwise.</returns>
    public bool AddressAccessUpdate(string sLoginString, ref Address pAddress,
        out ErrorMessage errMsg)
    {
        // As above, errMsg stays null unless an MxException is caught, so callers can test it for
        // null or use the returned flag.
        bool bRet = true;
        errMsg = null;

        // If pAddress or any of its field objects is null, the member accesses below throw
        // NullReferenceException, which this handler does not catch.
        try
        {
            // get the address book master.
            AddressBookMaster abm = GetAddressBookMaster();
            // create the address access from the login string.
            AddressAccess aa = abm.CreateAddressAccess(sLoginString);
            // turn off address labels.
            aa.PopulateFieldLabels = false;
            // create an address from the client address.
            Valraria.Data.Address maxAddr = new Valraria.Data.Address();
            // The client's key is applied only when it is non-null and non-empty; for a null or ""
            // key the new Address keeps whatever key it was constructed with.
            if (pAddress.Key != null && pAddress.Key.Length > 0)
                maxAddr.ResetKey(pAddress.Key);
            // Modifiable is read from the freshly built server-side Address, not from the client's
            // copy, so a client cannot unlock a field by sending Modifiable as true.
            if (maxAddr.Description.Modifiable)
            {
                // A null client value is skipped, leaving the server-side default in place,
                // whereas an empty string is copied as is.
                if (pAddress.Description.Value != null)
                    maxAddr.Description.Value = pAddress.Description.Value;
                // Tag is copied even when it is null, unlike Value, which is guarded.
                maxAddr.Description.Tag = pAddress.Description.Tag;
            }
            // Each remaining field follows the same rule: copy only if the server-side field is
            // modifiable, copy Value only when non-null, and always copy Tag inside that check.
            if (maxAddr.AddressLine1.Modifiable)
            {
                if (pAddress.AddressLine1.Value != null)
                    maxAddr.AddressLine1.Value =
                        pAddress.AddressLine1.Value;
                maxAddr.AddressLine1.Tag =
                    pAddress.AddressLine1.Tag;
            }
            if (maxAddr.AddressLine2.Modifiable)
            {
                if (pAddress.AddressLine2.Value != null)
                    maxAddr.AddressLine2.Value = pAddress.AddressLine2.Value;
                maxAddr.AddressLine2.Tag = pAddress.AddressLine2.Tag;
            }
            // For example, if City is modifiable and the client sends Value null with Tag "x",
            // City keeps its default value but takes the tag "x".
            if (maxAddr.City.Modifiable)
            {
                if (pAddress.City.Value != null)
                    maxAddr.City.Value = pAddress.City.Value;
                maxAddr.City.Tag = pAddress.City.Tag;
            }
            if (maxAddr.StateProvince.Modifiable)
            {
                if (pAddress.StateProvince.Value != null)
                    maxAddr.StateProvince.Value = pAddress.StateProvince.Value;
                maxAddr.StateProvince.Tag = pAddress.StateProvince.Tag;
            }
            // Fields that are not modifiable on the server-side object are left entirely
            // untouched, so the client's Value and Tag for them are ignored.
            if (maxAddr.ZipCode.Modifiable)
            {
                if (pAddress.ZipCode.Value != null)
                    maxAddr.ZipCode.Value = pAddress.ZipCode.Value;
                maxAddr.ZipCode.Tag = pAddress.ZipCode.Tag;
            }
            if (maxAddr.Country.Modifiable)
            {
                if (pAddress.Country.Value != null)
                    maxAddr.Country.Value = pAddress.Country.Value;
                maxAddr.Country.Tag = pAddress.Country.Tag;
            }
            // update the address.
            aa.Update(maxAddr);

            // After Update, the server-side state is mirrored back into pAddress; because it is
            // passed by ref, the caller receives these values. Nothing in pAddress changes before
            // this point, so on an MxException from Update it comes back as sent.
            pAddress.Description.Modifiable = maxAddr.Description.Modifiable;
            pAddress.Description.MustBeUserOrGroupKey = maxAddr.Description.MustBeUserOrGroupKey;
            pAddress.Description.MustBeUserKey = maxAddr.Description.MustBeUserKey;
            pAddress.Description.MaximumCharacters = maxAddr.Description.MaximumCharacters;
            pAddress.Description.MinimumCharacters = maxAddr.Description.MinimumCharacters;
            // Value is overwritten unconditionally here, so a null the client sent is replaced by
            // whatever the server-side object now holds.
            pAddress.Description.Value = maxAddr.Description.Value;
            pAddress.Description.Key = maxAddr.Description.Key;
            pAddress.Description.OptionListDefined = maxAddr.Description.OptionListDefined;
            pAddress.Description.OptionListExclusive = maxAddr.Description.OptionListExclusive;
            pAddress.Description.Mandatory = maxAddr.Description.Mandatory;
            pAddress.Description.OptionListId = maxAddr.Description.OptionListId;
            pAddress.Description.ResourceId = maxAddr.Description.ResourceId;
            pAddress.Description.FieldLabel = maxAddr.Description.FieldLabel;
            pAddress.Description.FieldName = maxAddr.Description.FieldName;
            pAddress.Description.Tag = maxAddr.Description.Tag;
            // Each of the seven fields gets the same fifteen properties copied in the same order;
            // a property added to the field type must be added to every block to reach the client.
            pAddress.AddressLine1.Modifiable = maxAddr.AddressLine1.Modifiable;
            pAddress.AddressLine1.MustBeUserOrGroupKey = maxAddr.AddressLine1.MustBeUserOrGroupKey;
            pAddress.AddressLine1.MustBeUserKey = maxAddr.AddressLine1.MustBeUserKey;
            pAddress.AddressLine1.MaximumCharacters = maxAddr.AddressLine1.MaximumCharacters;
            pAddress.AddressLine1.MinimumCharacters = maxAddr.AddressLine1.MinimumCharacters;
            pAddress.AddressLine1.Value = maxAddr.AddressLine1.Value;
            pAddress.AddressLine1.Key = maxAddr.AddressLine1.Key;
            pAddress.AddressLine1.OptionListDefined = maxAddr.AddressLine1.OptionListDefined;
            pAddress.AddressLine1.OptionListExclusive = maxAddr.AddressLine1.OptionListExclusive;
            pAddress.AddressLine1.Mandatory = maxAddr.AddressLine1.Mandatory;
            pAddress.AddressLine1.OptionListId = maxAddr.AddressLine1.OptionListId;
            pAddress.AddressLine1.ResourceId = maxAddr.AddressLine1.ResourceId;
            pAddress.AddressLine1.FieldLabel = maxAddr.AddressLine1.FieldLabel;
            pAddress.AddressLine1.FieldName = maxAddr.AddressLine1.FieldName;
            pAddress.AddressLine1.Tag = maxAddr.AddressLine1.Tag;
            // AddressLine2 block, identical in shape to the AddressLine1 block above it.
            pAddress.AddressLine2.Modifiable = maxAddr.AddressLine2.Modifiable;
            pAddress.AddressLine2.MustBeUserOrGroupKey = maxAddr.AddressLine2.MustBeUserOrGroupKey;
            pAddress.AddressLine2.MustBeUserKey = maxAddr.AddressLine2.MustBeUserKey;
            pAddress.AddressLine2.MaximumCharacters = maxAddr.AddressLine2.MaximumCharacters;
            pAddress.AddressLine2.MinimumCharacters = maxAddr.AddressLine2.MinimumCharacters;
            pAddress.AddressLine2.Value = maxAddr.AddressLine2.Value;
            pAddress.AddressLine2.Key = maxAddr.AddressLine2.Key;
            pAddress.AddressLine2.OptionListDefined = maxAddr.AddressLine2.OptionListDefined;
            pAddress.AddressLine2.OptionListExclusive = maxAddr.AddressLine2.OptionListExclusive;
            pAddress.AddressLine2.Mandatory = maxAddr.AddressLine2.Mandatory;
            pAddress.AddressLine2.OptionListId = maxAddr.AddressLine2.OptionListId;
            pAddress.AddressLine2.ResourceId = maxAddr.AddressLine2.ResourceId;
            pAddress.AddressLine2.FieldLabel = maxAddr.AddressLine2.FieldLabel;
            pAddress.AddressLine2.FieldName = maxAddr.AddressLine2.FieldName;
            pAddress.AddressLine2.Tag = maxAddr.AddressLine2.Tag;
            // City block; like the others, it also returns the server's limits such as
            // MinimumCharacters, MaximumCharacters and Mandatory so the client can validate
            // against them.
            pAddress.City.Modifiable = maxAddr.City.Modifiable;
            pAddress.City.MustBeUserOrGroupKey = maxAddr.City.MustBeUserOrGroupKey;
            pAddress.City.MustBeUserKey = maxAddr.City.MustBeUserKey;
            pAddress.City.MaximumCharacters = maxAddr.City.MaximumCharacters;
            pAddress.City.MinimumCharacters = maxAddr.City.MinimumCharacters;
            pAddress.City.Value = maxAddr.City.Value;
            pAddress.City.Key = maxAddr.City.Key;
            pAddress.City.OptionListDefined = maxAddr.City.OptionListDefined;
            pAddress.City.OptionListExclusive = maxAddr.City.OptionListExclusive;
            pAddress.City.Mandatory = maxAddr.City.Mandatory;
            pAddress.City.OptionListId = maxAddr.City.OptionListId;
            pAddress.City.ResourceId = maxAddr.City.ResourceId;
            pAddress.City.FieldLabel = maxAddr.City.FieldLabel;
            pAddress.City.FieldName = maxAddr.City.FieldName;
            pAddress.City.Tag = maxAddr.City.Tag;
            // StateProvince block, same fifteen properties.
            pAddress.StateProvince.Modifiable = maxAddr.StateProvince.Modifiable;
            pAddress.StateProvince.MustBeUserOrGroupKey = maxAddr.StateProvince.MustBeUserOrGroupKey;
            pAddress.StateProvince.MustBeUserKey = maxAddr.StateProvince.MustBeUserKey;
            pAddress.StateProvince.MaximumCharacters = maxAddr.StateProvince.MaximumCharacters;
            pAddress.StateProvince.MinimumCharacters = maxAddr.StateProvince.MinimumCharacters;
            pAddress.StateProvince.Value = maxAddr.StateProvince.Value;
            pAddress.StateProvince.Key = maxAddr.StateProvince.Key;
            pAddress.StateProvince.OptionListDefined = maxAddr.StateProvince.OptionListDefined;
            pAddress.StateProvince.OptionListExclusive = maxAddr.StateProvince.OptionListExclusive;
            pAddress.StateProvince.Mandatory = maxAddr.StateProvince.Mandatory;
            pAddress.StateProvince.OptionListId = maxAddr.StateProvince.OptionListId;
            pAddress.StateProvince.ResourceId = maxAddr.StateProvince.ResourceId;
            pAddress.StateProvince.FieldLabel = maxAddr.StateProvince.FieldLabel;
            pAddress.StateProvince.FieldName = maxAddr.StateProvince.FieldName;
            pAddress.StateProvince.Tag = maxAddr.StateProvince.Tag;
            // ZipCode block, same fifteen properties.
            pAddress.ZipCode.Modifiable = maxAddr.ZipCode.Modifiable;
            pAddress.ZipCode.MustBeUserOrGroupKey = maxAddr.ZipCode.MustBeUserOrGroupKey;
            pAddress.ZipCode.MustBeUserKey = maxAddr.ZipCode.MustBeUserKey;
            pAddress.ZipCode.MaximumCharacters = maxAddr.ZipCode.MaximumCharacters;
            pAddress.ZipCode.MinimumCharacters = maxAddr.ZipCode.MinimumCharacters;
            pAddress.ZipCode.Value = maxAddr.ZipCode.Value;
            pAddress.ZipCode.Key = maxAddr.ZipCode.Key;
            pAddress.ZipCode.OptionListDefined = maxAddr.ZipCode.OptionListDefined;
            pAddress.ZipCode.OptionListExclusive = maxAddr.ZipCode.OptionListExclusive;
            pAddress.ZipCode.Mandatory = maxAddr.ZipCode.Mandatory;
            pAddress.ZipCode.OptionListId = maxAddr.ZipCode.OptionListId;
            pAddress.ZipCode.ResourceId = maxAddr.ZipCode.ResourceId;
            pAddress.ZipCode.FieldLabel = maxAddr.ZipCode.FieldLabel;
            pAddress.ZipCode.FieldName = maxAddr.ZipCode.FieldName;
            pAddress.ZipCode.Tag = maxAddr.ZipCode.Tag;
            // Country block, the last of the seven fields.
            pAddress.Country.Modifiable = maxAddr.Country.Modifiable;
            pAddress.Country.MustBeUserOrGroupKey = maxAddr.Country.MustBeUserOrGroupKey;
            pAddress.Country.MustBeUserKey = maxAddr.Country.MustBeUserKey;
            pAddress.Country.MaximumCharacters = maxAddr.Country.MaximumCharacters;
            pAddress.Country.MinimumCharacters = maxAddr.Country.MinimumCharacters;
            pAddress.Country.Value = maxAddr.Country.Value;
            pAddress.Country.Key = maxAddr.Country.Key;
            pAddress.Country.OptionListDefined = maxAddr.Country.OptionListDefined;
            pAddress.Country.OptionListExclusive = maxAddr.Country.OptionListExclusive;
            pAddress.Country.Mandatory = maxAddr.Country.Mandatory;
            pAddress.Country.OptionListId = maxAddr.Country.OptionListId;
            pAddress.Country.ResourceId = maxAddr.Country.ResourceId;
            pAddress.Country.FieldLabel = maxAddr.Country.FieldLabel;
            pAddress.Country.FieldName = maxAddr.Country.FieldName;
            pAddress.Country.Tag = maxAddr.Country.Tag;
            // The key is copied last and comes from maxAddr, so the key it holds after Update
            // replaces the one the client sent.
            pAddress.Key = maxAddr.Key;
        }
        catch (MxException ex)
        {
            // error condition - return statement specific error message
            bRet = false;
            // On failure the error message is built from the exception, and pAddress keeps the
            // values the client sent.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // True means the update and the full copy-back both finished without an MxException.
        return bRet;
    }

    #endregion Methods
}
