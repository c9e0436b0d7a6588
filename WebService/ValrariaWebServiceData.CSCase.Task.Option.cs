/*
 * Exposes three web methods that each get an AddressBookMaster, create a login-bound access object
 * from it, turn off field label population and make a single call whose result goes back through
 * the ref parameter. Each returns true on success. If an MxException is caught, it returns false
 * and fills errMsg from that exception. ReturnValue is written only after the access call returns,
 * so on failure it may keep whatever the caller passed in.
 */
using System;
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
  [WebMethod]
  public bool CSCaseAccessIsCustomerNotificationTemplateDefinedForCSCaseResolve(String sLoginString, ref bool ReturnValue, out ErrorMessage errMsg)
  {
    // bSuccess is cleared only in the catch, so exceptions other than MxException escape the
    // method instead of producing false.
    bool bSuccess = true;
    // As an out parameter, errMsg must be set on every path; null means no error.
    errMsg = null;
    try
    {
      AddressBookMaster ValrariaAddressBookMaster = GetAddressBookMaster();

      CSCaseAccess access = ValrariaAddressBookMaster.CreateCSCaseAccess(sLoginString);
      access.PopulateFieldLabels = false;
      ReturnValue = access.IsCustomerNotificationTemplateDefinedForCSCaseResolve();
    }
      catch (MxException ex)
    {
      bSuccess = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = ex.ErrorDetail;
      errMsg.Message = ex.ErrorMessage;
    }
    return bSuccess;
  }
  [WebMethod]
  public bool TaskAccessReadCurrencyPrefix(String sLoginString, String sCurrencyKey, ref String ReturnValue, out ErrorMessage errMsg)
  {
    bool bSuccess = true;
    errMsg = null;
    try
    {
      AddressBookMaster ValrariaAddressBookMaster = GetAddressBookMaster();

      TaskAccess access = ValrariaAddressBookMaster.CreateTaskAccess(sLoginString);
      access.PopulateFieldLabels = false;
      ReturnValue = access.ReadCurrencyPrefix(sCurrencyKey);
    }
      catch (MxException ex)
    {
      bSuccess = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = ex.ErrorDetail;
      errMsg.Message = ex.ErrorMessage;
    }
    return bSuccess;
  }
  [WebMethod]
  public bool OptionAccessReadList(String sLoginString, Int32 iOptionListId, String sFieldName, String sFieldValue, Int32 iVariable, Boolean bNewRecord, ref Option[] ReturnValue, out ErrorMessage errMsg)
  {
    bool bSuccess = true;
    errMsg = null;
    try
    {
      AddressBookMaster ValrariaAddressBookMaster = GetAddressBookMaster();

      OptionAccess access = ValrariaAddressBookMaster.CreateOptionAccess(sLoginString);
      access.PopulateFieldLabels = false;
      OptionList newList = access.ReadList(iOptionListId, sFieldName, sFieldValue, iVariable, bNewRecord);
      // The array length matches the list count, so an empty list gives an empty array rather than
      // null.
      ReturnValue = new Option[newList.Count];

      for (int i = 0; i < newList.Count; i++)
      {
        // Each entry is copied into a new Option one property at a time, so a property added to
        // Option is not returned unless it is copied here too.
        ReturnValue[i] = new Option();
        ReturnValue[i].Inactive = newList[i].Inactive;
        ReturnValue[i].AlternateSortValue = newList[i].AlternateSortValue;
        ReturnValue[i].FieldValue = newList[i].FieldValue;
        ReturnValue[i].DisplayValue = newList[i].DisplayValue;
        ReturnValue[i].InternalOptionListId = newList[i].InternalOptionListId;
        ReturnValue[i].OptionListId = newList[i].OptionListId;
        ReturnValue[i].Key = newList[i].Key;
      }
    }
    catch (MxException ex)
    {
      bSuccess = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = ex.ErrorDetail;
      errMsg.Message = ex.ErrorMessage;
    }
    return bSuccess;
  }
}
