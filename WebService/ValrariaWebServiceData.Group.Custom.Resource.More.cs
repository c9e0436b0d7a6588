using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    #region GroupAccess Methods
    /// <summary>
    /// Grants rights to a group.
    /// </summary>
    /// <param name="sLoginString">Logon information.</param>
    /// <param name="groupKey">The group.</param>
    /// <param name="rightList">An array of rights for the group.</param>
    /// <param name="errMsg">An ErrorMessage object that will contain the error information if the method call fails.</param>
    /// <returns>Return value.</returns>
    /// 
    [WebMethod]
    public bool GroupAccessCreateGroupRights(String sLoginString, String groupKey, ref Right[] rightList, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;
        try
        {
            // Manually instantiate the AB Master object.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            // Manually instantiate the GroupAccess object.
            GroupAccess groupAccess = addressBookMaster.CreateGroupAccess(sLoginString);
            // The field labels are not used.
            groupAccess.PopulateFieldLabels = false;

            // Manually instantiate the RightList object.
            Valraria.Data.RightList rightListIntl = new Valraria.Data.RightList();
            // Add Right objects to the list, based on the parameter that the 
            // caller provides.
            foreach (Right rt in rightList)
            {
                // Declared fresh on each pass, so it only ever holds the index that Add returned
                // for this element.
                int i = 0;
                // Each caller right becomes a plain internal Right. Only its Key is carried over,
                // so any other fields the caller set are not passed to CreateGroupRights.
                i = rightListIntl.Add(new Valraria.Data.Right());
                // Not all objects support the ResetKey operation.
                if (rt.Key != null && rt.Key.Length > 0)
                {
                    // A null or empty key is skipped, leaving the new Right with whatever key its
                    // constructor gave it.
                    rightListIntl[i].ResetKey(rt.Key);
                }
            }
            // The library fills or replaces entries in rightListIntl. The loop below reads the
            // results back from this list, not from the caller's input.
            groupAccess.CreateGroupRights(groupKey, rightListIntl);
            // Convert the list that the AccessObject returns into the parameter list that
            // this object returns.
            for (int i = 0; i < rightListIntl.Count; i++)
            {
                // Writes go into the caller's array by index. The array must therefore have at
                // least as many slots as rightListIntl holds after the call. With one Add per
                // input element, the counts match unless CreateGroupRights grows the list.
                if (rightListIntl[i] == null)
                {
                    // A null internal entry stays null in the output, which keeps positions
                    // aligned with the input.
                    rightList[i] = null;
                    continue;
                }
                // These are exact type checks, not "is" checks. A subclass of any of the four
                // types below fails every test and falls through to the plain Right branch, so
                // only its Key survives.
                if (rightListIntl[i].GetType() == typeof(Valraria.Data.SecurityPermissions))
                {
                    // Each entry is rebuilt as the service-side type so it can be serialized in
                    // the SOAP reply. All six fields are copied, so dropping one here would
                    // silently drop it from the response.
                    rightList[i] = new SecurityPermissions();
                    (rightList[i] as SecurityPermissions).Delete = (rightListIntl[i] as Valraria.Data.SecurityPermissions).Delete;
                    (rightList[i] as SecurityPermissions).Modify = (rightListIntl[i] as Valraria.Data.SecurityPermissions).Modify;
                    (rightList[i] as SecurityPermissions).Insert = (rightListIntl[i] as Valraria.Data.SecurityPermissions).Insert;
                    (rightList[i] as SecurityPermissions).Read = (rightListIntl[i] as Valraria.Data.SecurityPermissions).Read;
                    (rightList[i] as SecurityPermissions).RightCode = (rightListIntl[i] as Valraria.Data.SecurityPermissions).RightCode;
                    (rightList[i] as SecurityPermissions).Key = (rightListIntl[i] as Valraria.Data.SecurityPermissions).Key;
                    // Each continue stops a single entry from matching more than one branch.
                    continue;
                }
                if (rightListIntl[i].GetType() == typeof(Valraria.Data.SecurityPrinting))
                {
                    // Printing, role and privilege rights carry only Access, RightCode and Key.
                    rightList[i] = new SecurityPrinting();
                    (rightList[i] as SecurityPrinting).Access = (rightListIntl[i] as Valraria.Data.SecurityPrinting).Access;
                    (rightList[i] as SecurityPrinting).RightCode = (rightListIntl[i] as Valraria.Data.SecurityPrinting).RightCode;
                    (rightList[i] as SecurityPrinting).Key = (rightListIntl[i] as Valraria.Data.SecurityPrinting).Key;
                    continue;
                }
                if (rightListIntl[i].GetType() == typeof(Valraria.Data.SecurityRole))
                {
                    rightList[i] = new SecurityRole();
                    (rightList[i] as SecurityRole).Access = (rightListIntl[i] as Valraria.Data.SecurityRole).Access;
                    (rightList[i] as SecurityRole).RightCode = (rightListIntl[i] as Valraria.Data.SecurityRole).RightCode;
                    (rightList[i] as SecurityRole).Key = (rightListIntl[i] as Valraria.Data.SecurityRole).Key;
                    continue;
                }
                if (rightListIntl[i].GetType() == typeof(Valraria.Data.SecurityPrivilege))
                {
                    rightList[i] = new SecurityPrivilege();
                    (rightList[i] as SecurityPrivilege).Access = (rightListIntl[i] as Valraria.Data.SecurityPrivilege).Access;
                    (rightList[i] as SecurityPrivilege).RightCode = (rightListIntl[i] as Valraria.Data.SecurityPrivilege).RightCode;
                    (rightList[i] as SecurityPrivilege).Key = (rightListIntl[i] as Valraria.Data.SecurityPrivilege).Key;
                    continue;
                }
                // This is the fallback for any other type: only the Key is returned.
                rightList[i] = new Right();
                rightList[i].Key = rightListIntl[i].Key;
            }
        }
        catch (Valraria.Data.MxException e)
        {
            // Only MxException becomes an errMsg. Any other exception, such as a null rightList
            // hitting the foreach, goes out to the web service layer as a SOAP fault instead of a
            // false return.
            bRet = false;
            // errMsg stays null on success, so callers can test it as well as the bool.
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // If an MxException is thrown partway through the conversion loop, the caller's array may
        // already be partly overwritten.
        return bRet;
    }
    #endregion GroupAccess Methods

    #region CustomAccess Methods
    /// <summary>
    /// Determines the key of the currently logged on user.
    /// </summary>
    /// <param name="sLoginString">Logon information.</param>
    /// <param name="errMsg">An ErrorMessage object that will contain the error information if the method call fails.</param>
    /// <param name="ReturnValue">Return value: the key that identifies the currently logged on user.
    /// </param>
    /// <returns>Return value.</returns>
    /// 
    [WebMethod]
    public bool CustomAccessGetLoggedInUserKey(String sLoginString, ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;
        try
        {
            // Manually instantiate the AB Master object.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            // Manually instantiate the CustomAccess object.
            CustomAccess customAccess = addressBookMaster.CreateCustomAccess(sLoginString);
            // The field labels are not used.
            customAccess.PopulateFieldLabels = false;

            // ReturnValue is passed by ref and assigned only on success. On failure the caller
            // gets back whatever value it sent in.
            ReturnValue = customAccess.GetLoggedInUserKey();
        }
        catch (Valraria.Data.MxException e)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bRet;
    }
    #endregion CustomAccess Methods

    #region ResourceAccess Methods
    /// <summary>
    /// Calculates an amount in the corporate currency as reflected by the specified currency code 
    /// and currency amount.
    /// </summary>
    /// <param name="sLoginString">Logon information.</param>
    /// <param name="sCurrencyKey">The currency key.</param>
    /// <param name="dAmount">The amount in the currency that the key represents.</param>
    /// <param name="sEffectiveDateTime">Exchange rates apply for specific date and time ranges.
    /// This parameter provides a date and time to use as the effective date and time for the 
    /// resulting value calculation. Use a null (Nothing in VB.NET) reference to use the current 
    /// time, which is the default.</param>
    /// <param name="errMsg">An ErrorMessage object that will contain the error information if the method call fails.</param>
    /// <param name="ReturnValue">Return value.</param>
    /// <returns>Return value.</returns>
    /// 
    [WebMethod]
    public bool ResourceAccessCalculateCorporateCurrencyEquivalent(String sLoginString, System.String sCurrencyKey, System.Double dAmount, String sEffectiveDateTime, ref System.Double ReturnValue, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;
        try
        {
            // Manually instantiate the AB Master object.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            // Manually instantiate the ResourceAccess object.
            ResourceAccess resourceAccess = addressBookMaster.CreateResourceAccess(sLoginString);
            // The field labels are not used.
            resourceAccess.PopulateFieldLabels = false;

            // The amount is a double, so the converted value carries binary floating-point
            // rounding. A currency with no rate for the effective time surfaces as an MxException,
            // not as a zero result.
            ReturnValue = resourceAccess.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        }
        catch (Valraria.Data.MxException e)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bRet;
    }
    #endregion ResourceAccess Methods

    #region AbEntryAccess Methods
    /// <summary>
    /// Copies notes from one address book entry to another.
    /// </summary>
    /// <param name="sLoginString">Logon information.</param>
    /// <param name="sourceKey">The address book entry that contains the notes 
    /// to copy.</param>
    /// <param name="targetKey">The address book entry that should receive the 
    /// copied notes.</param>
    /// <param name="targetId">The ID, if any, that the target address book entry has.</param>
    /// <param name="targetNumber">The number, if any, that the target address 
    /// book entry has.</param>
    /// <param name="prefixText">The text to prefix to each copied note.</param>
    /// <param name="deleteSource">True if the notes should be removed from the source entry; 
    /// otherwise, false.</param>
    /// <param name="errMsg">An ErrorMessage object that will contain the error information if the method call fails.</param>
    /// <returns>Return value.</returns>
    /// 
    [WebMethod]
    public bool AbEntryAccessCopyNotes(String sLoginString, String sourceKey, String targetKey, String targetId, int targetNumber, String prefixText, bool deleteSource, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;
        try
        {
            // Manually instantiate the AB Master object.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            // Create a AbEntryAccess object:
            AbEntryAccess abEntryAccess = addressBookMaster.CreateAbEntryAccess(sLoginString);
            // The field labels are not used.
            abEntryAccess.PopulateFieldLabels = false;

            // All six arguments go through unchanged. Whether notes are moved or copied depends
            // only on deleteSource.
            abEntryAccess.CopyNotes(sourceKey, targetKey, targetId, targetNumber, prefixText, deleteSource);
        }
        catch (Valraria.Data.MxException e)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bRet;
    }

    /// <summary>
    /// Changes all favorite lists that contain one address book entry to contain 
    /// another address book entry instead.
    /// </summary>
    /// <param name="sLoginString">Logon information.</param>
    /// <param name="sourceKey">The unique identifier of the address book entry to replace.</param>
    /// <param name="targetKey">The unique identifier of the address book entry to take the 
    /// place of the source entry.</param>
    /// <param name="errMsg">An ErrorMessage object that will contain the error information if the method call fails.</param>
    /// <returns>Return value.</returns>
    /// 
    [WebMethod]
    public bool AbEntryAccessUpdateFavoriteLists(String sLoginString, String sourceKey, String targetKey, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;
        try
        {
            // Manually instantiate the AB Master object.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            // Create a AbEntryAccess object:
            AbEntryAccess abEntryAccess = addressBookMaster.CreateAbEntryAccess(sLoginString);
            // The field labels are not used.
            abEntryAccess.PopulateFieldLabels = false;

            // Every favourite list that holds sourceKey is affected in a single call. No count of
            // changed lists is returned, so a success result does not mean anything was changed.
            abEntryAccess.UpdateFavoriteLists(sourceKey, targetKey);
        }
        catch (Valraria.Data.MxException e)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bRet;
    }

    /// <summary>
    /// Determines the unique identifier of the Search Valraria catalog that should 
    /// appear the first time a user opens a Search Valraria search view.
    /// </summary>
    /// <param name="sLoginString">Logon information.</param>
    /// <param name="errMsg">An ErrorMessage object that will contain the error information if the method call fails.</param>
    /// <returns>Return value.</returns>
    /// 
    [WebMethod]
    public bool AbEntryAccessReadDefaultStartupViewSearchCatalogKey(String sLoginString, ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;
        try
        {
            // Manually instantiate the AB Master object.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            // Create a AbEntryAccess object:
            AbEntryAccess abEntryAccess = addressBookMaster.CreateAbEntryAccess(sLoginString);
            // The field labels are not used.
            abEntryAccess.PopulateFieldLabels = false;

            // ReturnValue is assigned only when the read succeeds. On an MxException it keeps the
            // value the caller passed in.
            ReturnValue = abEntryAccess.ReadDefaultStartupViewSearchCatalogKey();
        }
        catch (Valraria.Data.MxException e)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bRet;
    }
    #endregion AbEntryAccess Methods

    #region CustomAccess Methods
    /// <summary>
    /// Determines the currency prefix corresponding to a specified currency.
    /// </summary>
    /// <param name="sLoginString">Logon information.</param>
    /// <param name="sCurrencyKey">The unique identifier of the currency.</param>
    /// <param name="errMsg">An ErrorMessage object that will contain the error information if the method call fails.</param>
    /// <param name="ReturnValue">Return value.</param>
    /// <returns>Return value.</returns>
    /// 
    [WebMethod]
    public bool CustomAccessReadCurrencyPrefix(String sLoginString, String sCurrencyKey, ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;
        try
        {
            // Manually instantiate the AB Master object.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            // Manually instantiate the CustomAccess object.
            CustomAccess customAccess = addressBookMaster.CreateCustomAccess(sLoginString);
            // The field labels are not used.
            customAccess.PopulateFieldLabels = false;

            // The prefix is looked up for the given currency key. An unknown key is reported
            // through MxException, if the library raises one.
            ReturnValue = customAccess.ReadCurrencyPrefix(sCurrencyKey);
        }
        catch (Valraria.Data.MxException e)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bRet;
    }
    #endregion CustomAccess Methods

    #region GlobalAccess methods
    /// <summary>
    /// Returns the version string for the specified module name.
    /// </summary>
    /// <param name="sModuleName">The name of the module.</param>
    /// <param name="ReturnValue">Return value.</param>
    /// <returns>Return value.</returns>
    /// 
    [WebMethod]
    public bool GlobalAccessGetModuleVersionString(String sModuleName, ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;
        try
        {
            // Manually instantiate the GlobalAccess object.
            GlobalAccess globalAccess = null;
            // This is the only method here that takes no login string and does not go through the
            // AddressBookMaster, so it can be called without logging on.
            globalAccess = new GlobalAccess();

            // On failure ReturnValue keeps the caller's original value, as in the other methods.
            ReturnValue = globalAccess.GetModuleVersionString(sModuleName);
        }
        catch (Valraria.Data.MxException e)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bRet;
    }
    #endregion GlobalAccess methods

    #region ArticleAccess methods
    /// <summary> 
    /// Identifies all groups to which the logged in user belongs.
    /// For manual logons, this is the single user that the user has 
    /// specified. For ContactTrack logons, this is all groups to 
    /// which the the user belongs. 
    /// </summary>
    /// <param name="sLoginString">Logon information.</param>
    /// <param name="errMsg">An ErrorMessage object that will contain the error information if the method call fails.</param>
    /// <param name="ReturnValue">Return value.</param>
    /// <returns>Return value.</returns>
    /// 
    [WebMethod]
    public bool ArticleAccessGetGroupListForLoggedInUser(String sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;
        try
        {
            // Manually instantiate the AB Master object.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // Create a ArticleAccess object:
            ArticleAccess articleAccess = addressBookMaster.CreateArticleAccess(sLoginString);
            // The field labels are not used.
            articleAccess.PopulateFieldLabels = false;

            // The login string is passed a second time here, as well as when the access object was
            // created.
            GroupList groupList = articleAccess.GetGroupListForLoggedInUser(sLoginString);
            // An empty group list yields an empty array, not null.
            ReturnValue = new Group[groupList.Count];
            for (int i = 0; i < groupList.Count; i++)
            {
                // The assignments below write into InternalGroupId, Name and Id without creating
                // them. This relies on the Group constructor creating those three members.
                ReturnValue[i] = new Group();
                // InternalGroupId, Name and Id are copied field by field, fifteen fields each, in
                // the same order. A field added to the library type is not returned until it is
                // added to all three blocks.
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

                // Key is copied last and is the only top-level value on Group apart from the three
                // field objects.
                ReturnValue[i].Key = groupList[i].Key;
            }
        }
        catch (Valraria.Data.MxException e)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bRet;
    }
    #endregion ArticleAccess methods

    #region DocumentAccess methods
    /// <summary> 
    /// Determines the unique identifier of the currency that is now in use as the corporate 
    /// currency for the top-level address book.
    /// </summary>
    /// <param name="sLoginString">Logon information.</param>
    /// <param name="errMsg">An ErrorMessage object that will contain the error information if the method call fails.</param>
    /// <param name="ReturnValue">Return value.</param>
    /// <returns>Return value.</returns>
    /// 
    [WebMethod]
    public bool DocumentAccessReadCorporateCurrencyKey(String sLoginString, ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;
        try
        {
            // Manually instantiate the AB Master object.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // Create a DocumentAccess object:
            DocumentAccess documentAccess = addressBookMaster.CreateDocumentAccess(sLoginString);
            // The field labels are not used.
            documentAccess.PopulateFieldLabels = false;

            // This reads the corporate currency key of the top-level address book. Pair it with
            // ResourceAccessCalculateCorporateCurrencyEquivalent to convert amounts into this
            // currency.
            ReturnValue = documentAccess.ReadCorporateCurrencyKey();
        }
        catch (Valraria.Data.MxException e)
        {
            // The same failure mapping as every other method here: false, plus ErrorDetail and
            // ErrorMessage from the MxException.
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bRet;
    }
    #endregion DocumentAccess methods
}
