/*
 * Exposes three data-layer operations as SOAP web methods that share one pattern. Each gets the
 * AddressBookMaster, creates an access object bound to the caller's login string, turns off
 * field-label population, and makes one call. Success is reported as the bool return. An
 * MxException becomes an ErrorMessage out parameter instead of a fault; other exceptions are not
 * caught. The group method copies each group's three field objects property by property into the
 * Group array returned to the client.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// Returns true with the caller's groups in ReturnValue, or false with errMsg set if the data
    /// layer throws MxException.
    /// </summary>
    [WebMethod]
    public bool NoteAccessGetGroupListForLoggedInUser(string sLoginString,
                                                  ref Group[] ReturnValue,
                                                  out ErrorMessage errMsg) {
      // Starts as success, so only the catch block can turn the result false.
      bool ret = true;
      // An out parameter must be assigned on every path, and null here means no error.
      errMsg = null;
      try {
       Valraria.Data.AddressBookMaster ABM = GetAddressBookMaster();
      Valraria.Data.NoteAccess noteAccess = ABM.CreateNoteAccess(sLoginString);
        noteAccess.PopulateFieldLabels = false;
        GroupList retVal = noteAccess.GetGroupListForLoggedInUser(sLoginString);

        // The array is sized from the list count, so an empty list yields an empty array rather
        // than null.
        ReturnValue = new Group[retVal.Count];
        for(int i = 0; i < retVal.Count; i++)
        {
          // Only the nested InternalGroupId, Name and Id objects' properties are assigned below,
          // so this relies on the Group constructor creating those three objects; otherwise the
          // next line throws NullReferenceException.
          ReturnValue[i] = new Group();
          ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = retVal[i].InternalGroupId.MustBeUserOrGroupKey;
          ReturnValue[i].InternalGroupId.MustBeUserKey = retVal[i].InternalGroupId.MustBeUserKey;
          ReturnValue[i].InternalGroupId.MaximumCharacters = retVal[i].InternalGroupId.MaximumCharacters;
          ReturnValue[i].InternalGroupId.MinimumCharacters = retVal[i].InternalGroupId.MinimumCharacters;
          ReturnValue[i].InternalGroupId.Value = retVal[i].InternalGroupId.Value;
          ReturnValue[i].InternalGroupId.Key = retVal[i].InternalGroupId.Key;
          ReturnValue[i].InternalGroupId.OptionListDefined = retVal[i].InternalGroupId.OptionListDefined;
          ReturnValue[i].InternalGroupId.OptionListExclusive = retVal[i].InternalGroupId.OptionListExclusive;
          ReturnValue[i].InternalGroupId.Mandatory = retVal[i].InternalGroupId.Mandatory;
          ReturnValue[i].InternalGroupId.OptionListId = retVal[i].InternalGroupId.OptionListId;
          ReturnValue[i].InternalGroupId.ResourceId = retVal[i].InternalGroupId.ResourceId;
          ReturnValue[i].InternalGroupId.Modifiable = retVal[i].InternalGroupId.Modifiable;
          ReturnValue[i].InternalGroupId.FieldLabel = retVal[i].InternalGroupId.FieldLabel;
          ReturnValue[i].InternalGroupId.FieldName = retVal[i].InternalGroupId.FieldName;
          ReturnValue[i].InternalGroupId.Tag = retVal[i].InternalGroupId.Tag;

          ReturnValue[i].Name.MustBeUserOrGroupKey = retVal[i].Name.MustBeUserOrGroupKey;
          ReturnValue[i].Name.MustBeUserKey = retVal[i].Name.MustBeUserKey;
          ReturnValue[i].Name.MaximumCharacters = retVal[i].Name.MaximumCharacters;
          ReturnValue[i].Name.MinimumCharacters = retVal[i].Name.MinimumCharacters;
          ReturnValue[i].Name.Value = retVal[i].Name.Value;
          ReturnValue[i].Name.Key = retVal[i].Name.Key;
          ReturnValue[i].Name.OptionListDefined = retVal[i].Name.OptionListDefined;
          ReturnValue[i].Name.OptionListExclusive = retVal[i].Name.OptionListExclusive;
          ReturnValue[i].Name.Mandatory = retVal[i].Name.Mandatory;
          ReturnValue[i].Name.OptionListId = retVal[i].Name.OptionListId;
          ReturnValue[i].Name.ResourceId = retVal[i].Name.ResourceId;
          ReturnValue[i].Name.Modifiable = retVal[i].Name.Modifiable;
          ReturnValue[i].Name.FieldLabel = retVal[i].Name.FieldLabel;
          ReturnValue[i].Name.FieldName = retVal[i].Name.FieldName;
          ReturnValue[i].Name.Tag = retVal[i].Name.Tag;

          ReturnValue[i].Id.MustBeUserOrGroupKey = retVal[i].Id.MustBeUserOrGroupKey;
          ReturnValue[i].Id.MustBeUserKey = retVal[i].Id.MustBeUserKey;
          ReturnValue[i].Id.MaximumCharacters = retVal[i].Id.MaximumCharacters;
          ReturnValue[i].Id.MinimumCharacters = retVal[i].Id.MinimumCharacters;
          ReturnValue[i].Id.Value = retVal[i].Id.Value;
          ReturnValue[i].Id.Key = retVal[i].Id.Key;
          ReturnValue[i].Id.OptionListDefined = retVal[i].Id.OptionListDefined;
          ReturnValue[i].Id.OptionListExclusive = retVal[i].Id.OptionListExclusive;
          ReturnValue[i].Id.Mandatory = retVal[i].Id.Mandatory;
          ReturnValue[i].Id.OptionListId = retVal[i].Id.OptionListId;
          ReturnValue[i].Id.ResourceId = retVal[i].Id.ResourceId;
          ReturnValue[i].Id.Modifiable = retVal[i].Id.Modifiable;
          ReturnValue[i].Id.FieldLabel = retVal[i].Id.FieldLabel;
          ReturnValue[i].Id.FieldName = retVal[i].Id.FieldName;
          ReturnValue[i].Id.Tag = retVal[i].Id.Tag;

          // Key sits on the group itself, not on one of its field objects, so it is copied
          // separately after the three blocks.
          ReturnValue[i].Key = retVal[i].Key;
        }
      }
      catch(MxException ex) {
        ret = false;
        errMsg = new ErrorMessage();
        errMsg.Detail = ex.ErrorDetail;
        errMsg.Message = ex.ErrorMessage;
      }     
      return ret;
    }
    
    
    /// <summary>
    /// Returns true and the string produced by Download for the given key and path, or false with
    /// errMsg filled from an MxException.
    /// </summary>
    [WebMethod]
    public bool DocumentAccessDownload(string sLoginString,
                                                string sKey,
                                                string sPath,
                                                ref string ReturnValue,
                                                out ErrorMessage errMsg) {
      bool ret = true;
      errMsg = null;
      try {
       Valraria.Data.AddressBookMaster ABM = GetAddressBookMaster();
      Valraria.Data.DocumentAccess documentAccess = ABM.CreateDocumentAccess(sLoginString);
        documentAccess.PopulateFieldLabels = false;
        // ReturnValue is a ref parameter and is only assigned when Download returns, so on failure
        // the caller keeps whatever value it passed in.
        ReturnValue = documentAccess.Download(sKey,sPath);
      }
      catch(MxException ex) {
        ret = false;
        errMsg = new ErrorMessage();
        errMsg.Detail = ex.ErrorDetail;
        errMsg.Message = ex.ErrorMessage;
      }     
      return ret;
    }
    
    
    /// <summary>
    /// Deletes the entry identified by udfSetupKey; the bool return and errMsg are the only results
    /// sent back.
    /// </summary>
    [WebMethod]
    public bool UdfAccessUdfSetupDelete(string sLoginString,
                                                string udfSetupKey,
                                                out ErrorMessage errMsg) {
      bool ret = true;
      errMsg = null;
      try {
       Valraria.Data.AddressBookMaster ABM = GetAddressBookMaster();
      Valraria.Data.UdfAccess udfAccess = ABM.CreateUdfAccess(sLoginString);
        udfAccess.PopulateFieldLabels = false;
        // No return value is read, so any failure reaches the caller only as an MxException caught
        // below.
        udfAccess.UdfSetupDelete(udfSetupKey);
      }
      catch(MxException ex) {
        // The error detail and message are copied from the exception, so the client sees both text
        // fields rather than a SOAP fault.
        ret = false;
        errMsg = new ErrorMessage();
        errMsg.Detail = ex.ErrorDetail;
        errMsg.Message = ex.ErrorMessage;
      }     
      return ret;
    }
    
}
