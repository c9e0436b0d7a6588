/*
 * Exposes two SOAP web methods on the partial Valraria data service, each following the same
 * contract: the bool return reports success, the result goes into the by-ref ReturnValue, and an
 * MxException is turned into an ErrorMessage placed in errMsg. The first method gets a UdfAccess
 * from the address book master for the caller's login and asks it whether a CS case UDF setup name
 * is already used in a folder. The second reads the address book list through a fresh GlobalAccess
 * and copies each entry, field by field, into the service-side AddressBook type that callers
 * receive.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Web.Services;
using Valraria.Data;
using System.IO;

/// <summary>
/// Web service to access data in a Valraria system.
/// </summary>
public partial class ValrariaWebServiceData : WebService
    {
    /// <summary>
    /// Returns true if a new UDF setup name is already taken by an existing CS case equipment type UDF. This can be used to detemine whether a new UDF setup name is unique.
    /// </summary>
    /// <param name="sLoginString">Login string, as returned by GlobalAccess.Login().</param>
    /// <param name="folderKey">The key for the folder.</param>
    /// <param name="name">The name being tested for uniqueness.</param>
    /// <param name="ignoreKey">The key to ignore when it is an update operation, in this case the key to the CS case equipment type UDF holding the orignal name.</param>
    /// <param name="ReturnValue">True if a new UDF setup name is already taken by an existing CS case equipment type UDF. This can be used to detemine whether a new UDF setup name is unique.</param>
    /// <param name="errMsg">Error message on fail.</param>
    [System.Web.Services.WebMethod]
    public bool UdfAccessIsCSCaseUdfSetupNameTakenInFolder(string sLoginString,string folderKey,string name,string ignoreKey,
                                                           ref bool ReturnValue,out ErrorMessage errMsg)
        {
        // Success is assumed up front; only the MxException handler below changes it to false.
        bool bRetval = true;
        // errMsg is an out parameter, so it must be assigned on every path; null here means no
        // error on a successful call.
        errMsg = null;
        try
            {
            // The address book master is the entry point for creating per-login access objects
            // such as the UdfAccess used below.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            {
            // The access object is tied to sLoginString, so the uniqueness check runs in the
            // context of that login session.
            UdfAccess udfAccess = addressBookMaster.CreateUdfAccess(sLoginString);
            // Field label population is switched off on this access object before the check runs,
            // because the caller gets back only the boolean answer.
            udfAccess.PopulateFieldLabels = false;
            // ReturnValue is assigned only if the check returns normally. If CreateUdfAccess or
            // the check throws an MxException, the caller's ReturnValue stays as it was passed in,
            // so callers must test the method's bool result before trusting it.
            ReturnValue = udfAccess.IsCSCaseUdfSetupNameTakenInFolder(folderKey,name,ignoreKey);
            }
            }
        catch (MxException ex)
            {
            // Only MxException is caught here; any other exception type leaves the method uncaught
            // and reaches the web service infrastructure instead of errMsg.
            bRetval = false;
            // The error detail and message are copied from the exception into a new ErrorMessage,
            // so the SOAP client gets both without the exception object itself.
            errMsg = new ErrorMessage();
            errMsg.Detail  = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
            }
        // True when the check completed, false when an MxException was caught; this value reports
        // success, not whether the name is taken.
        return bRetval;
        }

    /// <summary>
    /// Returns the list of all address books (databases). The current address book is identified by GlobalAccess.CurrentAddressBook.
    /// </summary>
    /// <param name="ReturnValue">The list of all address books (databases). The current address book is identified by GlobalAccess.CurrentAddressBook.</param>
    /// <param name="errMsg">Error message on fail.</param>
    [System.Web.Services.WebMethod]
    public bool GlobalAccessReadAddressBookList(ref AddressBook[] ReturnValue,out ErrorMessage errMsg)
        {
        // Same success and error contract as the UDF name check: true unless an MxException is
        // caught, with the error details then in errMsg.
        bool bRetval=true;
        errMsg=null;
        try
            {
            Valraria.Data.GlobalAccess globalAccess=null;
            // No login string is taken or used, so this list can be read before a session exists.
            globalAccess=new Valraria.Data.GlobalAccess();
            // If this read throws an MxException, the array below is never allocated and the
            // caller's ReturnValue keeps its incoming value.
            Valraria.Data.AddressBookList returnVal =  globalAccess.ReadAddressBookList();
            // The output array has exactly one slot per address book read. With a count of zero,
            // the caller gets an empty array, the loop body never runs, and the method returns
            // true.
            ReturnValue=new AddressBook[returnVal.Count];
            for (int i=0;i<returnVal.Count;i++)
                {
                // Each entry is a new service-side AddressBook. The assignments below write into
                // its Name, Server, Type, Path, AlternateDisplayName and WindowsAuthentication
                // members, so those members must already exist once the constructor finishes.
                ReturnValue[i]=new AddressBook();
                 // Name is copied one property at a time, covering the key restrictions, character
                 // limits, value and key, option list settings, flags, resource id, label, field
                 // name and tag. Server, Type, Path and AlternateDisplayName repeat this same
                 // property set below.
                 ReturnValue[i].Name.MustBeUserOrGroupKey=returnVal[i].Name.MustBeUserOrGroupKey;
                        ReturnValue[i].Name.MustBeUserKey=returnVal[i].Name.MustBeUserKey;
                        ReturnValue[i].Name.MaximumCharacters=returnVal[i].Name.MaximumCharacters;
                        ReturnValue[i].Name.MinimumCharacters=returnVal[i].Name.MinimumCharacters;
                        ReturnValue[i].Name.Value=returnVal[i].Name.Value;
                        ReturnValue[i].Name.Key=returnVal[i].Name.Key;
                        ReturnValue[i].Name.OptionListDefined=returnVal[i].Name.OptionListDefined;
                        ReturnValue[i].Name.OptionListExclusive=returnVal[i].Name.OptionListExclusive;
                        ReturnValue[i].Name.Mandatory=returnVal[i].Name.Mandatory;
                        ReturnValue[i].Name.OptionListId=returnVal[i].Name.OptionListId;
                        ReturnValue[i].Name.ResourceId=returnVal[i].Name.ResourceId;
                        ReturnValue[i].Name.Modifiable=returnVal[i].Name.Modifiable;
                        ReturnValue[i].Name.FieldLabel=returnVal[i].Name.FieldLabel;
                        ReturnValue[i].Name.FieldName=returnVal[i].Name.FieldName;
                        ReturnValue[i].Name.Tag=returnVal[i].Name.Tag;
                        // Server gets the same property-by-property copy as Name, with identical
                        // property names on both sides.
                        ReturnValue[i].Server.MustBeUserOrGroupKey=returnVal[i].Server.MustBeUserOrGroupKey;
                        ReturnValue[i].Server.MustBeUserKey=returnVal[i].Server.MustBeUserKey;
                        ReturnValue[i].Server.MaximumCharacters=returnVal[i].Server.MaximumCharacters;
                        ReturnValue[i].Server.MinimumCharacters=returnVal[i].Server.MinimumCharacters;
                        ReturnValue[i].Server.Value=returnVal[i].Server.Value;
                        ReturnValue[i].Server.Key=returnVal[i].Server.Key;
                        ReturnValue[i].Server.OptionListDefined=returnVal[i].Server.OptionListDefined;
                        ReturnValue[i].Server.OptionListExclusive=returnVal[i].Server.OptionListExclusive;
                        ReturnValue[i].Server.Mandatory=returnVal[i].Server.Mandatory;
                        ReturnValue[i].Server.OptionListId=returnVal[i].Server.OptionListId;
                        ReturnValue[i].Server.ResourceId=returnVal[i].Server.ResourceId;
                        ReturnValue[i].Server.Modifiable=returnVal[i].Server.Modifiable;
                        ReturnValue[i].Server.FieldLabel=returnVal[i].Server.FieldLabel;
                        ReturnValue[i].Server.FieldName=returnVal[i].Server.FieldName;
                        ReturnValue[i].Server.Tag=returnVal[i].Server.Tag;
                        // Type is copied with the same property set as Name and Server.
                        ReturnValue[i].Type.MustBeUserOrGroupKey=returnVal[i].Type.MustBeUserOrGroupKey;
                        ReturnValue[i].Type.MustBeUserKey=returnVal[i].Type.MustBeUserKey;
                        ReturnValue[i].Type.MaximumCharacters=returnVal[i].Type.MaximumCharacters;
                        ReturnValue[i].Type.MinimumCharacters=returnVal[i].Type.MinimumCharacters;
                        ReturnValue[i].Type.Value=returnVal[i].Type.Value;
                        ReturnValue[i].Type.Key=returnVal[i].Type.Key;
                        ReturnValue[i].Type.OptionListDefined=returnVal[i].Type.OptionListDefined;
                        ReturnValue[i].Type.OptionListExclusive=returnVal[i].Type.OptionListExclusive;
                        ReturnValue[i].Type.Mandatory=returnVal[i].Type.Mandatory;
                        ReturnValue[i].Type.OptionListId=returnVal[i].Type.OptionListId;
                        ReturnValue[i].Type.ResourceId=returnVal[i].Type.ResourceId;
                        ReturnValue[i].Type.Modifiable=returnVal[i].Type.Modifiable;
                        ReturnValue[i].Type.FieldLabel=returnVal[i].Type.FieldLabel;
                        ReturnValue[i].Type.FieldName=returnVal[i].Type.FieldName;
                        ReturnValue[i].Type.Tag=returnVal[i].Type.Tag;
                        // Path is copied with the same property set as the fields above.
                        ReturnValue[i].Path.MustBeUserOrGroupKey=returnVal[i].Path.MustBeUserOrGroupKey;
                        ReturnValue[i].Path.MustBeUserKey=returnVal[i].Path.MustBeUserKey;
                        ReturnValue[i].Path.MaximumCharacters=returnVal[i].Path.MaximumCharacters;
                        ReturnValue[i].Path.MinimumCharacters=returnVal[i].Path.MinimumCharacters;
                        ReturnValue[i].Path.Value=returnVal[i].Path.Value;
                        ReturnValue[i].Path.Key=returnVal[i].Path.Key;
                        ReturnValue[i].Path.OptionListDefined=returnVal[i].Path.OptionListDefined;
                        ReturnValue[i].Path.OptionListExclusive=returnVal[i].Path.OptionListExclusive;
                        ReturnValue[i].Path.Mandatory=returnVal[i].Path.Mandatory;
                        ReturnValue[i].Path.OptionListId=returnVal[i].Path.OptionListId;
                        ReturnValue[i].Path.ResourceId=returnVal[i].Path.ResourceId;
                        ReturnValue[i].Path.Modifiable=returnVal[i].Path.Modifiable;
                        ReturnValue[i].Path.FieldLabel=returnVal[i].Path.FieldLabel;
                        ReturnValue[i].Path.FieldName=returnVal[i].Path.FieldName;
                        ReturnValue[i].Path.Tag=returnVal[i].Path.Tag;
                        // AlternateDisplayName is the last field copied with the full property
                        // set, including the key restrictions and character limits.
                        ReturnValue[i].AlternateDisplayName.MustBeUserOrGroupKey=returnVal[i].AlternateDisplayName.MustBeUserOrGroupKey;
                        ReturnValue[i].AlternateDisplayName.MustBeUserKey=returnVal[i].AlternateDisplayName.MustBeUserKey;
                        ReturnValue[i].AlternateDisplayName.MaximumCharacters=returnVal[i].AlternateDisplayName.MaximumCharacters;
                        ReturnValue[i].AlternateDisplayName.MinimumCharacters=returnVal[i].AlternateDisplayName.MinimumCharacters;
                        ReturnValue[i].AlternateDisplayName.Value=returnVal[i].AlternateDisplayName.Value;
                        ReturnValue[i].AlternateDisplayName.Key=returnVal[i].AlternateDisplayName.Key;
                        ReturnValue[i].AlternateDisplayName.OptionListDefined=returnVal[i].AlternateDisplayName.OptionListDefined;
                        ReturnValue[i].AlternateDisplayName.OptionListExclusive=returnVal[i].AlternateDisplayName.OptionListExclusive;
                        ReturnValue[i].AlternateDisplayName.Mandatory=returnVal[i].AlternateDisplayName.Mandatory;
                        ReturnValue[i].AlternateDisplayName.OptionListId=returnVal[i].AlternateDisplayName.OptionListId;
                        ReturnValue[i].AlternateDisplayName.ResourceId=returnVal[i].AlternateDisplayName.ResourceId;
                        ReturnValue[i].AlternateDisplayName.Modifiable=returnVal[i].AlternateDisplayName.Modifiable;
                        ReturnValue[i].AlternateDisplayName.FieldLabel=returnVal[i].AlternateDisplayName.FieldLabel;
                        ReturnValue[i].AlternateDisplayName.FieldName=returnVal[i].AlternateDisplayName.FieldName;
                        ReturnValue[i].AlternateDisplayName.Tag=returnVal[i].AlternateDisplayName.Tag;
                        // For WindowsAuthentication the copy starts at Value. Its
                        // MustBeUserOrGroupKey, MustBeUserKey, MaximumCharacters and
                        // MinimumCharacters are not copied, so they keep whatever the new
                        // AddressBook gave them.
                        ReturnValue[i].WindowsAuthentication.Value=returnVal[i].WindowsAuthentication.Value;
                        ReturnValue[i].WindowsAuthentication.Key=returnVal[i].WindowsAuthentication.Key;
                        ReturnValue[i].WindowsAuthentication.OptionListDefined=returnVal[i].WindowsAuthentication.OptionListDefined;
                        ReturnValue[i].WindowsAuthentication.OptionListExclusive=returnVal[i].WindowsAuthentication.OptionListExclusive;
                        ReturnValue[i].WindowsAuthentication.Mandatory=returnVal[i].WindowsAuthentication.Mandatory;
                        ReturnValue[i].WindowsAuthentication.OptionListId=returnVal[i].WindowsAuthentication.OptionListId;
                        ReturnValue[i].WindowsAuthentication.ResourceId=returnVal[i].WindowsAuthentication.ResourceId;
                        ReturnValue[i].WindowsAuthentication.Modifiable=returnVal[i].WindowsAuthentication.Modifiable;
                        ReturnValue[i].WindowsAuthentication.FieldLabel=returnVal[i].WindowsAuthentication.FieldLabel;
                        ReturnValue[i].WindowsAuthentication.FieldName=returnVal[i].WindowsAuthentication.FieldName;
                        ReturnValue[i].WindowsAuthentication.Tag=returnVal[i].WindowsAuthentication.Tag;
                        // The three plain members at the top level of the entry (display name,
                        // Windows authentication requirement and key) are copied directly. This
                        // copy ends the loop body, so every entry is complete before the next
                        // index is processed.
                        ReturnValue[i].DisplayName=returnVal[i].DisplayName;
                       ReturnValue[i].RequiresWindowsAuthentication=returnVal[i].RequiresWindowsAuthentication;
                      ReturnValue[i].Key=returnVal[i].Key;
                }
            }
        catch (MxException ex)
            {
            // Any entries already filled in before the exception stay in ReturnValue. The false
            // result tells the caller not to rely on them.
            bRetval=false;
            errMsg=new ErrorMessage();
            errMsg.Detail=ex.ErrorDetail;
            errMsg.Message=ex.ErrorMessage;
            }
        // True after a complete copy, false when an MxException was caught during the read or the
        // copy.
        return bRetval;
        }
    }
