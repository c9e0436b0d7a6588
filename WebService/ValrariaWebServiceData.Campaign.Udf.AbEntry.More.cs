/*
 * Exposes address-book operations as SOAP web methods that share one pattern: get the address book
 * master, create an access object bound to the caller's login string, turn off field label
 * population, run one operation and pass its result back through a ref parameter. The bool return
 * reports success. An MxException is turned into an ErrorMessage out parameter, so callers must
 * check the return value before trusting ReturnValue. Other exception types are not caught here
 * and reach the web service framework. The group list method also copies each group field by field
 * into new Group objects.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Xml.Schema;

using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    [WebMethod]
    public bool CampaignAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg ) {
        // The out parameter must be assigned on every path, and the final return treats null as
        // success, so it starts as null.
        errMsg = null;

        try {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            CampaignAccess campaignAccess = addressBookMaster.CreateCampaignAccess(sLoginString);
            // Label population is switched off on the access object before it is queried, as every
            // access-object method in this class does.
            campaignAccess.PopulateFieldLabels = false;

                GroupList Temp = campaignAccess.GetGroupListForLoggedInUser(sLoginString);
                // The array is sized from Temp.Count, so an empty group list yields a zero-length
                // array, not null. If an MxException occurs later in the loop, ReturnValue is left
                // partly filled.
                ReturnValue = new Group[Temp.Count];
                for ( int i = 0; i < Temp.Count; i++)
                {
                    // The assignments below dereference InternalGroupId, Name and Id on this new
                    // Group, so they rely on the Group constructor leaving those members non-null.
                    ReturnValue[i] = new Group();
                    // Fifteen properties of InternalGroupId are copied here, and the same fifteen
                    // are repeated for Name and Id. A property added to that field type must be
                    // copied in all three blocks, or it is silently dropped from the response.
                    ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = Temp[i].InternalGroupId.MustBeUserOrGroupKey;
                    ReturnValue[i].InternalGroupId.MustBeUserKey = Temp[i].InternalGroupId.MustBeUserKey;
                    ReturnValue[i].InternalGroupId.MaximumCharacters = Temp[i].InternalGroupId.MaximumCharacters;
                    ReturnValue[i].InternalGroupId.MinimumCharacters = Temp[i].InternalGroupId.MinimumCharacters;
                    ReturnValue[i].InternalGroupId.Value = Temp[i].InternalGroupId.Value;
                    ReturnValue[i].InternalGroupId.Key = Temp[i].InternalGroupId.Key;
                    ReturnValue[i].InternalGroupId.OptionListDefined = Temp[i].InternalGroupId.OptionListDefined;
                    ReturnValue[i].InternalGroupId.OptionListExclusive = Temp[i].InternalGroupId.OptionListExclusive;
                    ReturnValue[i].InternalGroupId.Mandatory = Temp[i].InternalGroupId.Mandatory;
                    ReturnValue[i].InternalGroupId.OptionListId = Temp[i].InternalGroupId.OptionListId;
                    ReturnValue[i].InternalGroupId.ResourceId = Temp[i].InternalGroupId.ResourceId;
                    ReturnValue[i].InternalGroupId.Modifiable = Temp[i].InternalGroupId.Modifiable;
                    ReturnValue[i].InternalGroupId.FieldLabel = Temp[i].InternalGroupId.FieldLabel;
                    ReturnValue[i].InternalGroupId.FieldName = Temp[i].InternalGroupId.FieldName;
                    ReturnValue[i].InternalGroupId.Tag = Temp[i].InternalGroupId.Tag;
                    ReturnValue[i].Name.MustBeUserOrGroupKey = Temp[i].Name.MustBeUserOrGroupKey;
                    ReturnValue[i].Name.MustBeUserKey = Temp[i].Name.MustBeUserKey;
                    ReturnValue[i].Name.MaximumCharacters = Temp[i].Name.MaximumCharacters;
                    ReturnValue[i].Name.MinimumCharacters = Temp[i].Name.MinimumCharacters;
                    ReturnValue[i].Name.Value = Temp[i].Name.Value;
                    ReturnValue[i].Name.Key = Temp[i].Name.Key;
                    ReturnValue[i].Name.OptionListDefined = Temp[i].Name.OptionListDefined;
                    ReturnValue[i].Name.OptionListExclusive = Temp[i].Name.OptionListExclusive;
                    ReturnValue[i].Name.Mandatory = Temp[i].Name.Mandatory;
                    ReturnValue[i].Name.OptionListId = Temp[i].Name.OptionListId;
                    ReturnValue[i].Name.ResourceId = Temp[i].Name.ResourceId;
                    ReturnValue[i].Name.Modifiable = Temp[i].Name.Modifiable;
                    ReturnValue[i].Name.FieldLabel = Temp[i].Name.FieldLabel;
                    ReturnValue[i].Name.FieldName = Temp[i].Name.FieldName;
                    ReturnValue[i].Name.Tag = Temp[i].Name.Tag;
                    ReturnValue[i].Id.MustBeUserOrGroupKey = Temp[i].Id.MustBeUserOrGroupKey;
                    ReturnValue[i].Id.MustBeUserKey = Temp[i].Id.MustBeUserKey;
                    ReturnValue[i].Id.MaximumCharacters = Temp[i].Id.MaximumCharacters;
                    ReturnValue[i].Id.MinimumCharacters = Temp[i].Id.MinimumCharacters;
                    ReturnValue[i].Id.Value = Temp[i].Id.Value;
                    ReturnValue[i].Id.Key = Temp[i].Id.Key;
                    ReturnValue[i].Id.OptionListDefined = Temp[i].Id.OptionListDefined;
                    ReturnValue[i].Id.OptionListExclusive = Temp[i].Id.OptionListExclusive;
                    ReturnValue[i].Id.Mandatory = Temp[i].Id.Mandatory;
                    ReturnValue[i].Id.OptionListId = Temp[i].Id.OptionListId;
                    ReturnValue[i].Id.ResourceId = Temp[i].Id.ResourceId;
                    ReturnValue[i].Id.Modifiable = Temp[i].Id.Modifiable;
                    ReturnValue[i].Id.FieldLabel = Temp[i].Id.FieldLabel;
                    ReturnValue[i].Id.FieldName = Temp[i].Id.FieldName;
                    ReturnValue[i].Id.Tag = Temp[i].Id.Tag;
                    // Key is the only top-level Group property copied besides the three field
                    // blocks.
                    ReturnValue[i].Key = Temp[i].Key;
                }
        }
        catch (MxException ex) {
            // Only MxException is translated, using its detail and message. Any ReturnValue
            // assigned before the failure stays as it was.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // Returns true exactly when no MxException was caught in the try block.
        return errMsg == null;
    }
    [WebMethod]
    public bool UdfAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg ) {
        errMsg = null;

        try {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            UdfAccess udfAccess = addressBookMaster.CreateUdfAccess(sLoginString);
            udfAccess.PopulateFieldLabels = false;

                // The amount, currency key and effective date string pass through unchanged. The
                // date is not parsed here, and ReturnValue changes only if the call returns
                // normally.
                ReturnValue = udfAccess.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        }
        catch (MxException ex) {
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return errMsg == null;
    }
    [WebMethod]
    public bool AbEntryAccessCopyDocuments(string sLoginString, string sourceKey, string targetKey, bool deleteSource, out ErrorMessage errMsg ) {
        errMsg = null;

        try {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            AbEntryAccess abEntryAccess = addressBookMaster.CreateAbEntryAccess(sLoginString);
            abEntryAccess.PopulateFieldLabels = false;

                // This operation returns no value, so the bool result and errMsg are the only
                // outcome the caller sees. deleteSource is forwarded as given.
                abEntryAccess.CopyDocuments(sourceKey, targetKey, deleteSource);
        }
        catch (MxException ex) {
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return errMsg == null;
    }
    [WebMethod]
    public bool FavoriteListAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg ) {
        errMsg = null;

        try {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            FavoriteListAccess favoriteListAccess = addressBookMaster.CreateFavoriteListAccess(sLoginString);
            favoriteListAccess.PopulateFieldLabels = false;

                // Apart from the login string used to create the access object, this read takes no
                // arguments.
                ReturnValue = favoriteListAccess.ReadCorporateCurrencyKey();
        }
        catch (MxException ex) {
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return errMsg == null;
    }
    [WebMethod]
    public bool AddressBookMasterLoginAuth(string sAddressBookKey, bool bAdminAuthentication, ref string ReturnValue, out ErrorMessage errMsg ) {
        errMsg = null;

        try {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

                // LoginAuth is called on the master itself, with no access object, login string or
                // label setting. It takes an address book key and an admin flag and returns the
                // string placed in ReturnValue.
                ReturnValue = addressBookMaster.LoginAuth(sAddressBookKey, bAdminAuthentication);
        }
        catch (MxException ex) {
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // As in the other methods, the caller learns of an MxException only through a false return
        // and the filled errMsg.
        return errMsg == null;
    }
}
