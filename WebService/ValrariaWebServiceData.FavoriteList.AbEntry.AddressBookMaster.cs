/*
 * Exposes address book operations as SOAP web methods that return true on success and false on
 * failure. Each one delegates to the Valraria.Data address book library and hands results back
 * through ref parameters. The two instance methods get an AddressBookMaster from
 * GetAddressBookMaster, create an access object from the caller's login string and turn
 * PopulateFieldLabels off before reading. The initialization method calls a static
 * AddressBookMaster method instead. Only MxException is caught: it becomes an ErrorMessage in the
 * out parameter, while any other exception leaves the method uncaught.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Fetches the data machine id and sequence number for one favorite list key. Both ref values
    /// go straight into the library call, so whatever it writes reaches the caller. Nothing here
    /// resets them on failure, so a false result does not mean they still hold the values that were
    /// passed in.
    /// </summary>
    [WebMethod]
    public bool FavoriteListAccessGetDataMachineIdSequenceNumber(string sLoginString, string sKeyValue, ref uint iDataMachineId, ref uint iSequenceNumber, out ErrorMessage errMsg)
    {
        // Starts as true, and only the catch block sets it to false, so any path that finishes the
        // try reports success.
        bool retVal = true;
        // The out parameter must be assigned on every path, so callers get null here whenever the
        // method returns true.
        errMsg = null;

        try 
        {
            AddressBookMaster abmaster = GetAddressBookMaster();
            // A new access object is created from the login string on each call, so nothing
            // carries over between requests.
            FavoriteListAccess fla = abmaster.CreateFavoriteListAccess(sLoginString);
            // Set before the read so that the call runs with field label population off.
            fla.PopulateFieldLabels = false;
            fla.GetDataMachineIdSequenceNumber(sKeyValue, ref iDataMachineId, ref iSequenceNumber);
        }
        catch (MxException e)
        {
            // Turns the library exception into the serializable ErrorMessage, copying its detail
            // and message text unchanged.
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return retVal;
    }

    /// <summary>
    /// Reads every address of one entry and copies each into a new Address in ReturnValue, property
    /// by property. If ReadAddressList throws, ReturnValue is never reassigned and keeps whatever
    /// array the caller sent.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessReadAddressList(string sLoginString, string sAbEntryKey, ref Address[] ReturnValue, out ErrorMessage errMsg) 
    {
        bool retVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster abmaster = GetAddressBookMaster();
            AbEntryAccess abEntryAccess = abmaster.CreateAbEntryAccess(sLoginString);
            // Set before ReadAddressList, so the FieldLabel values copied below are whatever the
            // read leaves with population off.
            abEntryAccess.PopulateFieldLabels = false;
            AddressList wsAddress = abEntryAccess.ReadAddressList(sAbEntryKey);
            
            // Sized from Count, so an entry with no addresses yields an empty array rather than
            // null.
            ReturnValue = new Address[wsAddress.Count];
                                    
            for(int i=0; i<wsAddress.Count; i++)
            {                                          
                // The assignments below write through Description, AddressLine1 and the other
                // sub-objects of this new Address. The Address constructor must therefore create
                // all of them before any property can be set.
                ReturnValue[i] = new Address();

                // Each address field copies the same fifteen properties in the same order: the
                // user and group key rules, the character limits, value and key, the option list
                // settings, mandatory and modifiable, resource id, label, name and tag. Seven
                // fields get this treatment, so 105 property copies plus the entry key make up
                // each loop pass. A new field property needs a line added in all seven blocks.
                ReturnValue[i].Description.MustBeUserOrGroupKey = wsAddress[i].Description.MustBeUserOrGroupKey;
                ReturnValue[i].Description.MustBeUserKey = wsAddress[i].Description.MustBeUserKey;
                ReturnValue[i].Description.MaximumCharacters = wsAddress[i].Description.MaximumCharacters;
                ReturnValue[i].Description.MinimumCharacters = wsAddress[i].Description.MinimumCharacters;
                ReturnValue[i].Description.Value = wsAddress[i].Description.Value;
                ReturnValue[i].Description.Key = wsAddress[i].Description.Key;
                ReturnValue[i].Description.OptionListDefined = wsAddress[i].Description.OptionListDefined;
                ReturnValue[i].Description.OptionListExclusive = wsAddress[i].Description.OptionListExclusive;
                ReturnValue[i].Description.Mandatory = wsAddress[i].Description.Mandatory;
                ReturnValue[i].Description.OptionListId = wsAddress[i].Description.OptionListId;
                ReturnValue[i].Description.ResourceId = wsAddress[i].Description.ResourceId;
                ReturnValue[i].Description.Modifiable = wsAddress[i].Description.Modifiable;
                // Copied as read. No label lookup happens here.
                ReturnValue[i].Description.FieldLabel = wsAddress[i].Description.FieldLabel;
                ReturnValue[i].Description.FieldName = wsAddress[i].Description.FieldName;
                ReturnValue[i].Description.Tag = wsAddress[i].Description.Tag;
                // First address line, copied with the same fifteen properties as Description.
                ReturnValue[i].AddressLine1.MustBeUserOrGroupKey = wsAddress[i].AddressLine1.MustBeUserOrGroupKey;
                ReturnValue[i].AddressLine1.MustBeUserKey = wsAddress[i].AddressLine1.MustBeUserKey;
                ReturnValue[i].AddressLine1.MaximumCharacters = wsAddress[i].AddressLine1.MaximumCharacters;
                ReturnValue[i].AddressLine1.MinimumCharacters = wsAddress[i].AddressLine1.MinimumCharacters;
                ReturnValue[i].AddressLine1.Value = wsAddress[i].AddressLine1.Value;
                ReturnValue[i].AddressLine1.Key = wsAddress[i].AddressLine1.Key;
                ReturnValue[i].AddressLine1.OptionListDefined = wsAddress[i].AddressLine1.OptionListDefined;
                ReturnValue[i].AddressLine1.OptionListExclusive = wsAddress[i].AddressLine1.OptionListExclusive;
                ReturnValue[i].AddressLine1.Mandatory = wsAddress[i].AddressLine1.Mandatory;
                ReturnValue[i].AddressLine1.OptionListId = wsAddress[i].AddressLine1.OptionListId;
                ReturnValue[i].AddressLine1.ResourceId = wsAddress[i].AddressLine1.ResourceId;
                ReturnValue[i].AddressLine1.Modifiable = wsAddress[i].AddressLine1.Modifiable;
                ReturnValue[i].AddressLine1.FieldLabel = wsAddress[i].AddressLine1.FieldLabel;
                ReturnValue[i].AddressLine1.FieldName = wsAddress[i].AddressLine1.FieldName;
                ReturnValue[i].AddressLine1.Tag = wsAddress[i].AddressLine1.Tag;
                // Second address line, same property set.
                ReturnValue[i].AddressLine2.MustBeUserOrGroupKey = wsAddress[i].AddressLine2.MustBeUserOrGroupKey;
                ReturnValue[i].AddressLine2.MustBeUserKey = wsAddress[i].AddressLine2.MustBeUserKey;
                ReturnValue[i].AddressLine2.MaximumCharacters = wsAddress[i].AddressLine2.MaximumCharacters;
                ReturnValue[i].AddressLine2.MinimumCharacters = wsAddress[i].AddressLine2.MinimumCharacters;
                ReturnValue[i].AddressLine2.Value = wsAddress[i].AddressLine2.Value;
                ReturnValue[i].AddressLine2.Key = wsAddress[i].AddressLine2.Key;
                ReturnValue[i].AddressLine2.OptionListDefined = wsAddress[i].AddressLine2.OptionListDefined;
                ReturnValue[i].AddressLine2.OptionListExclusive = wsAddress[i].AddressLine2.OptionListExclusive;
                ReturnValue[i].AddressLine2.Mandatory = wsAddress[i].AddressLine2.Mandatory;
                ReturnValue[i].AddressLine2.OptionListId = wsAddress[i].AddressLine2.OptionListId;
                ReturnValue[i].AddressLine2.ResourceId = wsAddress[i].AddressLine2.ResourceId;
                ReturnValue[i].AddressLine2.Modifiable = wsAddress[i].AddressLine2.Modifiable;
                ReturnValue[i].AddressLine2.FieldLabel = wsAddress[i].AddressLine2.FieldLabel;
                ReturnValue[i].AddressLine2.FieldName = wsAddress[i].AddressLine2.FieldName;
                ReturnValue[i].AddressLine2.Tag = wsAddress[i].AddressLine2.Tag;
                // City, same property set.
                ReturnValue[i].City.MustBeUserOrGroupKey = wsAddress[i].City.MustBeUserOrGroupKey;
                ReturnValue[i].City.MustBeUserKey = wsAddress[i].City.MustBeUserKey;
                ReturnValue[i].City.MaximumCharacters = wsAddress[i].City.MaximumCharacters;
                ReturnValue[i].City.MinimumCharacters = wsAddress[i].City.MinimumCharacters;
                ReturnValue[i].City.Value = wsAddress[i].City.Value;
                ReturnValue[i].City.Key = wsAddress[i].City.Key;
                ReturnValue[i].City.OptionListDefined = wsAddress[i].City.OptionListDefined;
                ReturnValue[i].City.OptionListExclusive = wsAddress[i].City.OptionListExclusive;
                ReturnValue[i].City.Mandatory = wsAddress[i].City.Mandatory;
                ReturnValue[i].City.OptionListId = wsAddress[i].City.OptionListId;
                ReturnValue[i].City.ResourceId = wsAddress[i].City.ResourceId;
                ReturnValue[i].City.Modifiable = wsAddress[i].City.Modifiable;
                ReturnValue[i].City.FieldLabel = wsAddress[i].City.FieldLabel;
                ReturnValue[i].City.FieldName = wsAddress[i].City.FieldName;
                ReturnValue[i].City.Tag = wsAddress[i].City.Tag;
                // State or province, same property set.
                ReturnValue[i].StateProvince.MustBeUserOrGroupKey = wsAddress[i].StateProvince.MustBeUserOrGroupKey;
                ReturnValue[i].StateProvince.MustBeUserKey = wsAddress[i].StateProvince.MustBeUserKey;
                ReturnValue[i].StateProvince.MaximumCharacters = wsAddress[i].StateProvince.MaximumCharacters;
                ReturnValue[i].StateProvince.MinimumCharacters = wsAddress[i].StateProvince.MinimumCharacters;
                ReturnValue[i].StateProvince.Value = wsAddress[i].StateProvince.Value;
                ReturnValue[i].StateProvince.Key = wsAddress[i].StateProvince.Key;
                ReturnValue[i].StateProvince.OptionListDefined = wsAddress[i].StateProvince.OptionListDefined;
                ReturnValue[i].StateProvince.OptionListExclusive = wsAddress[i].StateProvince.OptionListExclusive;
                ReturnValue[i].StateProvince.Mandatory = wsAddress[i].StateProvince.Mandatory;
                ReturnValue[i].StateProvince.OptionListId = wsAddress[i].StateProvince.OptionListId;
                ReturnValue[i].StateProvince.ResourceId = wsAddress[i].StateProvince.ResourceId;
                ReturnValue[i].StateProvince.Modifiable = wsAddress[i].StateProvince.Modifiable;
                ReturnValue[i].StateProvince.FieldLabel = wsAddress[i].StateProvince.FieldLabel;
                ReturnValue[i].StateProvince.FieldName = wsAddress[i].StateProvince.FieldName;
                ReturnValue[i].StateProvince.Tag = wsAddress[i].StateProvince.Tag;
                // Zip code, same property set.
                ReturnValue[i].ZipCode.MustBeUserOrGroupKey = wsAddress[i].ZipCode.MustBeUserOrGroupKey;
                ReturnValue[i].ZipCode.MustBeUserKey = wsAddress[i].ZipCode.MustBeUserKey;
                ReturnValue[i].ZipCode.MaximumCharacters = wsAddress[i].ZipCode.MaximumCharacters;
                ReturnValue[i].ZipCode.MinimumCharacters = wsAddress[i].ZipCode.MinimumCharacters;
                ReturnValue[i].ZipCode.Value = wsAddress[i].ZipCode.Value;
                ReturnValue[i].ZipCode.Key = wsAddress[i].ZipCode.Key;
                ReturnValue[i].ZipCode.OptionListDefined = wsAddress[i].ZipCode.OptionListDefined;
                ReturnValue[i].ZipCode.OptionListExclusive = wsAddress[i].ZipCode.OptionListExclusive;
                ReturnValue[i].ZipCode.Mandatory = wsAddress[i].ZipCode.Mandatory;
                ReturnValue[i].ZipCode.OptionListId = wsAddress[i].ZipCode.OptionListId;
                ReturnValue[i].ZipCode.ResourceId = wsAddress[i].ZipCode.ResourceId;
                ReturnValue[i].ZipCode.Modifiable = wsAddress[i].ZipCode.Modifiable;
                ReturnValue[i].ZipCode.FieldLabel = wsAddress[i].ZipCode.FieldLabel;
                ReturnValue[i].ZipCode.FieldName = wsAddress[i].ZipCode.FieldName;
                ReturnValue[i].ZipCode.Tag = wsAddress[i].ZipCode.Tag;
                // Country, the last of the seven field blocks.
                ReturnValue[i].Country.MustBeUserOrGroupKey = wsAddress[i].Country.MustBeUserOrGroupKey;
                ReturnValue[i].Country.MustBeUserKey = wsAddress[i].Country.MustBeUserKey;
                ReturnValue[i].Country.MaximumCharacters = wsAddress[i].Country.MaximumCharacters;
                ReturnValue[i].Country.MinimumCharacters = wsAddress[i].Country.MinimumCharacters;
                ReturnValue[i].Country.Value = wsAddress[i].Country.Value;
                ReturnValue[i].Country.Key = wsAddress[i].Country.Key;
                ReturnValue[i].Country.OptionListDefined = wsAddress[i].Country.OptionListDefined;
                ReturnValue[i].Country.OptionListExclusive = wsAddress[i].Country.OptionListExclusive;
                ReturnValue[i].Country.Mandatory = wsAddress[i].Country.Mandatory;
                ReturnValue[i].Country.OptionListId = wsAddress[i].Country.OptionListId;
                ReturnValue[i].Country.ResourceId = wsAddress[i].Country.ResourceId;
                ReturnValue[i].Country.Modifiable = wsAddress[i].Country.Modifiable;
                ReturnValue[i].Country.FieldLabel = wsAddress[i].Country.FieldLabel;
                ReturnValue[i].Country.FieldName = wsAddress[i].Country.FieldName;
                ReturnValue[i].Country.Tag = wsAddress[i].Country.Tag;
                // The address's own key is copied last and is separate from the per-field Key
                // values above.
                ReturnValue[i].Key = wsAddress[i].Key;
            }
        }
        catch (MxException e)
        {
            // The same failure handling as the other methods: false, plus the exception's detail
            // and message.
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return retVal;
    }

    /// <summary>
    /// Unlike the other two methods, this one takes no login string and creates no access object.
    /// It passes the data source name, address book name, database name and server, reset
    /// credentials and the partial-reset flag unchanged to the static InitializeAddressBook.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterInitializeAddressBook(string dsnName, string addrBookName, string dbName, string dbServer, string resetUser, string resetPwd, bool isPartialReset, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;

        try
        {
            // Static call, so no AddressBookMaster instance from GetAddressBookMaster is involved
            // in this operation.
            AddressBookMaster.InitializeAddressBook(dsnName, addrBookName, dbName, dbServer, resetUser, resetPwd, isPartialReset);
        }
        catch (MxException e)
        {
            // Failure sets the result to false and fills in the error message.
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage; 
        }

        // True unless InitializeAddressBook threw MxException. In that case errMsg holds its
        // detail and message.
        return retVal;
    }
}
