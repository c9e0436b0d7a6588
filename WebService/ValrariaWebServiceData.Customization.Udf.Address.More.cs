/*
 * Exposes operations of the Valraria.Data address book layer as web methods that share one
 * pattern: fetch the AddressBookMaster with GetAddressBookMaster, build an access object from the
 * caller's login string, switch off its PopulateFieldLabels, make one call, and copy any result
 * into the service's own return types. Results come back through ref parameters, and success
 * through the bool return. An MxException is caught and turned into false plus a filled
 * ErrorMessage. Other exceptions are not caught, so ASP.NET reports them to the client as SOAP
 * faults. The database-list method differs: it calls a static member and takes no login string.
 */
using System.Collections.Specialized;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
  #region Customization Access
  /// <summary>
  /// This method is used to read corporate currency key from Valraria.
  /// </summary>
  /// <param name="sLoginString">Login string.</param>
  /// <param name="ReturnValue">Corporate currency key</param>
  /// <param name="errMsg">ErrorMessage object with relevant information.</param>
  [WebMethod]
  public bool CustomizationAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
  {
    // Starts true and only the MxException handler sets it to false, so any call that returns
    // normally reports success.
    bool result = true;
    // The out parameter must be assigned on every path, so it is set to null here and stays null
    // on success.
    errMsg = null;
    try
    {
      AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
      CustomizationAccess customizationAccess = addressBookMaster.CreateCustomizationAccess(sLoginString);
      // Each method here that builds an access object turns this flag off before its first call on
      // that object.
      customizationAccess.PopulateFieldLabels = false;

      // If the read throws, this assignment never runs and the caller's incoming ReturnValue goes
      // back unchanged.
      ReturnValue = customizationAccess.ReadCorporateCurrencyKey();
    }
    catch (MxException ex)
    {
      // Only MxException is handled; its ErrorDetail and ErrorMessage are copied into a new
      // ErrorMessage for the client.
      result = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = ex.ErrorDetail;
      errMsg.Message = ex.ErrorMessage;
    }
    return result;
  }
  #endregion

  #region UDF Access
  /// <summary>
  /// This method is used to set the culture associated with the UDFs
  /// </summary>
  /// <param name="sLoginString">Login string.</param>
  /// <param name="sCultureString">Culture string in the format &lt;le&gt;-&lt;co&gt;, 
  /// for example, en-US, fr-FR for English US, French respectively</param>
  /// <param name="errMsg">ErrorMessage object with relevant information.</param>
  [WebMethod]
  public bool UdfAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
  {
    bool result = true;
    errMsg = null;
    try
    {
      AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
      UdfAccess udfAccess = addressBookMaster.CreateUdfAccess(sLoginString);
      udfAccess.PopulateFieldLabels = false;
      // Nothing is returned besides the bool, so the client learns only whether the culture string
      // was accepted without an MxException.
      udfAccess.SetObjectCulture(sCultureString);
    }
    catch (MxException ex)
    {
      result = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = ex.ErrorDetail;
      errMsg.Message = ex.ErrorMessage;
    }
    return result;
  }
  #endregion

  #region Group Access, GroupMember Access

  /// <summary>
  /// This method returns a list of groups associated with the input user.
  /// </summary>
  /// <param name="sLoginString">Login string that represents the user.</param>
  /// <param name="ReturnValue">Output Group array.</param>
  /// <param name="errMsg">ErrorMessage object with relevant information.</param>
  [WebMethod]
  public bool AddressAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
  {
    bool result = true;
    errMsg = null;
    try
    {
      AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
      AddressAccess addressAccess = addressBookMaster.CreateAddressAccess(sLoginString);
      addressAccess.PopulateFieldLabels = false;

      // The login string is used twice: once to create the access object and again as the argument
      // naming the user whose groups are listed.
      GroupList groupList = addressAccess.GetGroupListForLoggedInUser(sLoginString);
      // The array is sized to the list's count, so a user with no groups gets an empty array, not
      // null.
      ReturnValue = new Group[groupList.Count];
      for (int i = 0; i < groupList.Count; i++)
      {
        // The assignments that follow write into InternalGroupId, Name and Id of this new Group,
        // so its constructor must create those objects; a null one would throw
        // NullReferenceException, which this handler does not catch.
        ReturnValue[i] = new Group();
        // The same fifteen properties are copied for InternalGroupId, Name and Id in turn, so a
        // property added to the field type must be added to all three blocks.
        ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = groupList[i].InternalGroupId.MustBeUserOrGroupKey;
        ReturnValue[i].InternalGroupId.MustBeUserKey = groupList[i].InternalGroupId.MustBeUserKey;
        ReturnValue[i].InternalGroupId.MaximumCharacters = groupList[i].InternalGroupId.MaximumCharacters;
        ReturnValue[i].InternalGroupId.MinimumCharacters = groupList[i].InternalGroupId.MinimumCharacters;
        ReturnValue[i].InternalGroupId.Value = groupList[i].InternalGroupId.Value;
        ReturnValue[i].InternalGroupId.Key = groupList[i].InternalGroupId.Key;
        ReturnValue[i].InternalGroupId.OptionListDefined = groupList[i].InternalGroupId.OptionListDefined;
        ReturnValue[i].InternalGroupId.OptionListExclusive = groupList[i].InternalGroupId.OptionListExclusive;
        ReturnValue[i].InternalGroupId.Mandatory = groupList[i].InternalGroupId.Mandatory;
        ReturnValue[i].InternalGroupId.OptionListId = groupList[i].InternalGroupId.OptionListId;
        ReturnValue[i].InternalGroupId.ResourceId = groupList[i].InternalGroupId.ResourceId;
        ReturnValue[i].InternalGroupId.Modifiable = groupList[i].InternalGroupId.Modifiable;
        ReturnValue[i].InternalGroupId.FieldLabel = groupList[i].InternalGroupId.FieldLabel;
        ReturnValue[i].InternalGroupId.FieldName = groupList[i].InternalGroupId.FieldName;
        ReturnValue[i].InternalGroupId.Tag = groupList[i].InternalGroupId.Tag;
        ReturnValue[i].Name.MustBeUserOrGroupKey = groupList[i].Name.MustBeUserOrGroupKey;
        ReturnValue[i].Name.MustBeUserKey = groupList[i].Name.MustBeUserKey;
        ReturnValue[i].Name.MaximumCharacters = groupList[i].Name.MaximumCharacters;
        ReturnValue[i].Name.MinimumCharacters = groupList[i].Name.MinimumCharacters;
        ReturnValue[i].Name.Value = groupList[i].Name.Value;
        ReturnValue[i].Name.Key = groupList[i].Name.Key;
        ReturnValue[i].Name.OptionListDefined = groupList[i].Name.OptionListDefined;
        ReturnValue[i].Name.OptionListExclusive = groupList[i].Name.OptionListExclusive;
        ReturnValue[i].Name.Mandatory = groupList[i].Name.Mandatory;
        ReturnValue[i].Name.OptionListId = groupList[i].Name.OptionListId;
        ReturnValue[i].Name.ResourceId = groupList[i].Name.ResourceId;
        ReturnValue[i].Name.Modifiable = groupList[i].Name.Modifiable;
        ReturnValue[i].Name.FieldLabel = groupList[i].Name.FieldLabel;
        ReturnValue[i].Name.FieldName = groupList[i].Name.FieldName;
        ReturnValue[i].Name.Tag = groupList[i].Name.Tag;
        ReturnValue[i].Id.MustBeUserOrGroupKey = groupList[i].Id.MustBeUserOrGroupKey;
        ReturnValue[i].Id.MustBeUserKey = groupList[i].Id.MustBeUserKey;
        ReturnValue[i].Id.MaximumCharacters = groupList[i].Id.MaximumCharacters;
        ReturnValue[i].Id.MinimumCharacters = groupList[i].Id.MinimumCharacters;
        ReturnValue[i].Id.Value = groupList[i].Id.Value;
        ReturnValue[i].Id.Key = groupList[i].Id.Key;
        ReturnValue[i].Id.OptionListDefined = groupList[i].Id.OptionListDefined;
        ReturnValue[i].Id.OptionListExclusive = groupList[i].Id.OptionListExclusive;
        ReturnValue[i].Id.Mandatory = groupList[i].Id.Mandatory;
        ReturnValue[i].Id.OptionListId = groupList[i].Id.OptionListId;
        ReturnValue[i].Id.ResourceId = groupList[i].Id.ResourceId;
        ReturnValue[i].Id.Modifiable = groupList[i].Id.Modifiable;
        ReturnValue[i].Id.FieldLabel = groupList[i].Id.FieldLabel;
        ReturnValue[i].Id.FieldName = groupList[i].Id.FieldName;
        ReturnValue[i].Id.Tag = groupList[i].Id.Tag;
        // Key is a plain value on the group and is copied directly, not property by property.
        ReturnValue[i].Key = groupList[i].Key;
      }
    }
    catch (MxException ex)
    {
      // If the exception arises while the copy loop runs, ReturnValue already holds the new array,
      // with entries filled only up to the failing group.
      result = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = ex.ErrorDetail;
      errMsg.Message = ex.ErrorMessage;
    }
    return result;
  }

  /// <summary>
  /// Adds the user given by userKey to the group given by groupKey and returns the resulting
  /// membership as the service's GroupMember type.
  /// </summary>
  [WebMethod]
  public bool GroupAccessAddGroupMember(string sLoginString, string groupKey, string userKey, ref GroupMember ReturnValue, out ErrorMessage errMsg)
  {
    bool result = true;
    errMsg = null;
    try
    {
      AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
      GroupAccess groupAccess = addressBookMaster.CreateGroupAccess(sLoginString);
      groupAccess.PopulateFieldLabels = false;

      // groupKey and userKey are passed through without checks here, so empty or unknown keys are
      // left to the data layer to reject.
      Valraria.Data.GroupMember groupMember = groupAccess.AddGroupMember(groupKey, userKey);
      // The unqualified GroupMember is the service's own type, distinct from
      // Valraria.Data.GroupMember above, so the four fields are copied across one by one.
      ReturnValue = new GroupMember();
      ReturnValue.GroupId = groupMember.GroupId;
      ReturnValue.UserName = groupMember.UserName;
      ReturnValue.User = groupMember.User;
      ReturnValue.Group = groupMember.Group;
    }
    catch (MxException ex)
    {
      // On failure ReturnValue keeps the caller's incoming value, because the new GroupMember is
      // created only after AddGroupMember returns.
      result = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = ex.ErrorDetail;
      errMsg.Message = ex.ErrorMessage;
    }
    return result;
  }

  #endregion

  /// <summary>
  /// Lists system and user databases on dbServer; unlike the other methods it needs no login string
  /// and no AddressBookMaster instance.
  /// </summary>
  [WebMethod]
  public bool AddressBookMasterGetDBListAuth(string dbServer, ref StringCollection sysDBCol, ref StringCollection userDBCol, out ErrorMessage errMsg)
  {
    bool result = true;
    errMsg = null;
    try
    {
      // Both collections are passed by ref into a static call, so whatever the call leaves in
      // them, whether filled or replaced, goes back to the client.
      AddressBookMaster.GetDBListAuth(dbServer, ref sysDBCol, ref userDBCol);
    }
    catch (MxException ex)
    {
      // If the call fails, sysDBCol and userDBCol are returned as the call left them, which may be
      // the caller's own values.
      result = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = ex.ErrorDetail;
      errMsg.Message = ex.ErrorMessage;
    }
    return result;
  }
}
