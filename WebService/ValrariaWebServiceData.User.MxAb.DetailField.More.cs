#pragma warning disable 1591

using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;


/// <remarks/>
public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    ///               Return user friendly name for unique user key.
    /// </summary>
    /// <param name="sLoginString">
    ///             User credentials.
    ///             <br />
    ///
    ///             sLoginString q the login string containing
    ///             credentials of the user who makes the call.
    ///             <br />
    ///             The login string should indicate
    ///             Valraria Address Book data file by having this
    ///             format: "[WhateverUsernameYouWant]@[FullyQualifiedValraria
    ///             ABDataFile]"
    ///             <br />
    ///             For example: "sa@c:\program files
    ///             (x86)\Valraria\ABTest\abtest.mdb"
    /// </param>
    /// <param name="userKey">
    ///             Unique key of the user whose UserFriendlyName is to be returned.
    ///             This value must not be Nothing and can be a single key
    ///             or a list of comma separated keys.
    ///         </param>
    /// <param name="ReturnValue">
    ///           The returned value is the friendly name of the user.
    /// </param>
    /// <param name="errMsg">
    ///           This argument is used only when the called method returns false (see
    ///           the method's Return Value below). It is an instance of a class whose
    ///           structure is implicitly defined by Valraria Addressbook (MAB)
    ///           Data Interface. The data in it describes the nature of the error
    ///           that occured in the method.
    ///         </param>
    /// <returns>
    ///           Return Value: False if the method fails. In such case argument
    ///           errMsg is instantiated.
    /// </returns>
    [System.Web.Services.WebMethod()]
    public System.Boolean UserAccessGetUsersFriendlyNameByKey(System.String sLoginString, System.String userKey, ref System.String ReturnValue, out ErrorMessage errMsg) {
        // Each web method follows the same pattern: success starts true and is set false only in
        // the MxException handler, so any exception of another type propagates to ASP.NET as a
        // SOAP fault. errMsg stays null whenever the method returns true.
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.UserAccess userAccess = addressBookMaster.CreateUserAccess(sLoginString);
            // PopulateFieldLabels is set false on every access object before use, in every method
            // here.
            userAccess.PopulateFieldLabels = false;
            // ReturnValue is a ref parameter and is assigned only on success. On failure the
            // caller's original value is sent back unchanged.
            ReturnValue = userAccess.GetUsersFriendlyNameByKey(userKey);
        } catch (Valraria.Data.MxException ex) {
            success = false;
            // ErrorMessage carries only the library's ErrorDetail and ErrorMessage. The exception
            // type and stack trace are not passed on.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    ///               Return the database server of the current login.
    /// </summary>
    /// <param name="ReturnValue">
    ///           The database server of the current login.
    /// </param>
    /// <param name="errMsg">
    ///           This argument is used only when the called method returns false (see
    ///           the method's Return Value below). It is an instance of a class whose
    ///           structure is implicitly defined by Valraria Addressbook (MAB)
    ///           Data Interface. The data in it describes the nature of the error
    ///           that occured in the method.
    ///         </param>
    /// <returns>
    ///           Return Value: False if the method fails. In such case argument
    ///           errMsg is instantiated.
    /// </returns>
    [System.Web.Services.WebMethod()]
    public System.Boolean MxAbAccessGetLoggedInDbServer(ref System.String ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            // This is the only method that takes no login string. It builds MxAbAccess directly
            // instead of going through GetAddressBookMaster, so it reports the server of whichever
            // login that object sees.
            Valraria.Data.MxAbAccess abAccess = new Valraria.Data.MxAbAccess();
            abAccess.PopulateFieldLabels = false;
            // ReturnValue is left unchanged if GetLoggedInDbServer throws MxException.
            ReturnValue = abAccess.GetLoggedInDbServer();
        } catch (Valraria.Data.MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    ///               This method provides the ability to retrieve the list of groups that the current user
    ///               is a member of.
    /// </summary>
    /// <param name="sLoginString">
    ///             User credentials.
    ///             <br />
    ///
    ///             sLoginString q the login string containing
    ///             credentials of the user who makes the call.
    ///             <br />
    ///             The login string should indicate
    ///             Valraria Address Book data file by having this
    ///             format: "[WhateverUsernameYouWant]@[FullyQualifiedValraria
    ///             ABDataFile]"
    ///             <br />
    ///             For example: "sa@c:\program files
    ///             (x86)\Valraria\ABTest\abtest.mdb"
    /// </param>
    /// <param name="ReturnValue">
    ///           Returns a list of groups that the logged in user is a member of.
    /// </param>
    /// <param name="errMsg">
    ///           This argument is used only when the called method returns false (see
    ///           the method's Return Value below). It is an instance of a class whose
    ///           structure is implicitly defined by Valraria Addressbook (MAB)
    ///           Data Interface. The data in it describes the nature of the error
    ///           that occured in the method.
    ///         </param>
    /// <returns>
    ///           Return Value: False if the method fails. In such case argument
    ///           errMsg is instantiated.
    /// </returns>
    [System.Web.Services.WebMethod()]
    public System.Boolean UserAccessGetGroupListForLoggedInUser(System.String sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.UserAccess userAccess = addressBookMaster.CreateUserAccess(sLoginString);
            userAccess.PopulateFieldLabels = false;
            // The login string is passed again here, besides creating userAccess from it. The
            // group list is for the user named in sLoginString.
            Valraria.Data.GroupList groups = userAccess.GetGroupListForLoggedInUser(sLoginString);
            // The array is sized from groups.Count before the loop. A user with no groups gets an
            // empty array, not null, on success.
            ReturnValue = new Group[groups.Count];
            for (int i = 0; i < groups.Count; i++) {
                // A new Group is placed in the array before its fields are filled. Setting
                // target.InternalGroupId, Name and Id members relies on Group creating those field
                // objects itself.
                Group target = new Group();
                ReturnValue[i] = target;
                Valraria.Data.Group source = groups[i];

                // Each of the three group fields copies the same member set in the same order. A
                // member added to one field type has to be added to all three blocks to stay
                // consistent.
                target.InternalGroupId.MustBeUserOrGroupKey = source.InternalGroupId.MustBeUserOrGroupKey;
                target.InternalGroupId.MustBeUserKey = source.InternalGroupId.MustBeUserKey;
                target.InternalGroupId.MaximumCharacters = source.InternalGroupId.MaximumCharacters;
                target.InternalGroupId.MinimumCharacters = source.InternalGroupId.MinimumCharacters;
                target.InternalGroupId.Value = source.InternalGroupId.Value;
                target.InternalGroupId.Key = source.InternalGroupId.Key;
                target.InternalGroupId.OptionListDefined = source.InternalGroupId.OptionListDefined;
                target.InternalGroupId.OptionListExclusive = source.InternalGroupId.OptionListExclusive;
                target.InternalGroupId.Mandatory = source.InternalGroupId.Mandatory;
                target.InternalGroupId.OptionListId = source.InternalGroupId.OptionListId;
                target.InternalGroupId.ResourceId = source.InternalGroupId.ResourceId;
                target.InternalGroupId.Modifiable = source.InternalGroupId.Modifiable;
                target.InternalGroupId.FieldLabel = source.InternalGroupId.FieldLabel;
                target.InternalGroupId.FieldName = source.InternalGroupId.FieldName;
                target.InternalGroupId.Tag = source.InternalGroupId.Tag;

                target.Name.MustBeUserOrGroupKey = source.Name.MustBeUserOrGroupKey;
                target.Name.MustBeUserKey = source.Name.MustBeUserKey;
                target.Name.MaximumCharacters = source.Name.MaximumCharacters;
                target.Name.MinimumCharacters = source.Name.MinimumCharacters;
                target.Name.Value = source.Name.Value;
                target.Name.Key = source.Name.Key;
                target.Name.OptionListDefined = source.Name.OptionListDefined;
                target.Name.OptionListExclusive = source.Name.OptionListExclusive;
                target.Name.Mandatory = source.Name.Mandatory;
                target.Name.OptionListId = source.Name.OptionListId;
                target.Name.ResourceId = source.Name.ResourceId;
                target.Name.Modifiable = source.Name.Modifiable;
                target.Name.FieldLabel = source.Name.FieldLabel;
                target.Name.FieldName = source.Name.FieldName;
                target.Name.Tag = source.Name.Tag;

                target.Id.MustBeUserOrGroupKey = source.Id.MustBeUserOrGroupKey;
                target.Id.MustBeUserKey = source.Id.MustBeUserKey;
                target.Id.MaximumCharacters = source.Id.MaximumCharacters;
                target.Id.MinimumCharacters = source.Id.MinimumCharacters;
                target.Id.Value = source.Id.Value;
                target.Id.Key = source.Id.Key;
                target.Id.OptionListDefined = source.Id.OptionListDefined;
                target.Id.OptionListExclusive = source.Id.OptionListExclusive;
                target.Id.Mandatory = source.Id.Mandatory;
                target.Id.OptionListId = source.Id.OptionListId;
                target.Id.ResourceId = source.Id.ResourceId;
                target.Id.Modifiable = source.Id.Modifiable;
                target.Id.FieldLabel = source.Id.FieldLabel;
                target.Id.FieldName = source.Id.FieldName;
                target.Id.Tag = source.Id.Tag;

                // The group's own Key is copied separately from the Key of each of its fields.
                target.Key = source.Key;
            }
        } catch (Valraria.Data.MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    ///               This method provides the ability to delete an item from a UDF Lookup or Checkbox Group
    ///               <br />
    ///               <br />
    ///               This method does the following:
    ///               <br />
    ///               - read an UdfValueList object from an UDF
    ///             Lookup or a UDF Checkbox Group
    ///               <br />
    ///               - Remove an item from the
    ///             UdfValueList
    ///               <br />
    ///               - update the UDF Lookup or Checkbox
    ///             Group
    ///               <br />
    ///               <br />
    ///               Exceptions:
    ///               <br />
    ///               - if the UDF Lookup or Checkbox
    ///             Group is missing
    ///               <br />
    ///               - if the user makes the call has
    ///             insufficient rights to make the change
    ///         </summary>
    /// <param name="sLoginString">
    ///             User credentials.
    ///             <br />
    ///
    ///             sLoginString q the login string containing
    ///             credentials of the user who makes the call.
    ///             <br />
    ///             The login string should indicate
    ///             Valraria Address Book data file by having this
    ///             format: "[WhateverUsernameYouWant]@[FullyQualifiedValraria
    ///             ABDataFile]"
    ///             <br />
    ///             For example: "sa@c:\program files
    ///             (x86)\Valraria\ABTest\abtest.mdb"
    /// </param>
    /// <param name="udfSetupTableItemKey">
    ///           Unique key of the UDF setup table item to delete.
    ///         </param>
    /// <param name="errMsg">
    ///           This argument is used only when the called method returns false (see
    ///           the method's Return Value below). It is an instance of a class whose
    ///           structure is implicitly defined by Valraria Addressbook (MAB)
    ///           Data Interface. The data in it describes the nature of the error
    ///           that occured in the method.
    ///         </param>
    /// <returns>
    ///           Return Value: False if the method fails. In such case argument
    ///           errMsg is instantiated.
    /// </returns>
    [System.Web.Services.WebMethod()]
    public System.Boolean DetailFieldAccessUdfSetupTableItemDelete(System.String sLoginString, System.String udfSetupTableItemKey, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // The access object is created from the caller's login string, so the deletion is
            // checked against that user's rights by the library. Lack of rights or a missing item
            // comes back as MxException, which is turned into errMsg.
            Valraria.Data.DetailFieldAccess detailFieldAccess = addressBookMaster.CreateDetailFieldAccess(sLoginString);
            detailFieldAccess.PopulateFieldLabels = false;
            // Nothing is returned on success. The method returns true with errMsg null.
            detailFieldAccess.UdfSetupTableItemDelete(udfSetupTableItemKey);
        } catch (Valraria.Data.MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    ///               This method provides the ability for the logged in user
    ///               to add a Campaign to a contact specified based on
    ///               a number of input parameters.
    /// </summary>
    /// <param name="sLoginString">
    ///             User credentials.
    ///             <br />
    ///
    ///             sLoginString q the login string containing
    ///             credentials of the user who makes the call.
    ///             <br />
    ///             The login string should indicate
    ///             Valraria Address Book data file by having this
    ///             format: "[WhateverUsernameYouWant]@[FullyQualifiedValraria
    ///             ABDataFile]"
    ///             <br />
    ///             For example: "sa@c:\program files
    ///             (x86)\Valraria\ABTest\abtest.mdb"
    /// </param>
    /// <param name="pCampaignAccount">
    ///           The <link ValrariaWebServiceData.CampaignAccount, CampaignAccount> instance which
    ///           is to be inserted to the current data source.
    /// </param>
    /// <param name="errMsg">
    ///           This argument is used only when the called method returns false (see
    ///           the method's Return Value below). It is an instance of a class whose
    ///           structure is implicitly defined by Valraria Addressbook (MAB)
    ///           Data Interface. The data in it describes the nature of the error
    ///           that occured in the method.
    ///         </param>
    /// <returns>
    ///           Return Value: False if the method fails. In such case argument
    ///           errMsg is instantiated.
    /// </returns>
    [System.Web.Services.WebMethod()]
    public System.Boolean CampaignAccountAccessInsert(System.String sLoginString, ref CampaignAccount pCampaignAccount, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // The insert uses an access object tied to the caller's login string. The record is
            // built fresh below rather than inserting the caller's object directly.
            Valraria.Data.CampaignAccountAccess campaignAccountAccess = addressBookMaster.CreateCampaignAccountAccess(sLoginString);
            campaignAccountAccess.PopulateFieldLabels = false;
            // Field defaults and Modifiable flags come from this new library object, not from the
            // caller.
            Valraria.Data.CampaignAccount campaignAccount = new Valraria.Data.CampaignAccount();

            // Input values are copied only into fields the library object reports as Modifiable. A
            // value sent for any other field is dropped without an error, and the field keeps
            // whatever the new Valraria.Data.CampaignAccount was built with.
            if (campaignAccount.StartDate.Modifiable) {
                // A date field's time, date and combined value are each copied only when
                // non-empty, so null or "" keeps the library default. The combined Value is
                // assigned last, so when both it and a part are sent, the part is set first and
                // Value is applied after it.
                if (!string.IsNullOrEmpty(pCampaignAccount.StartDate.TimeValue))
                    campaignAccount.StartDate.TimeValue = pCampaignAccount.StartDate.TimeValue;
                if (!string.IsNullOrEmpty(pCampaignAccount.StartDate.DateValue))
                    campaignAccount.StartDate.DateValue = pCampaignAccount.StartDate.DateValue;
                if (!string.IsNullOrEmpty(pCampaignAccount.StartDate.Value))
                    campaignAccount.StartDate.Value = pCampaignAccount.StartDate.Value;
                // Tag is copied whenever the field is Modifiable, even when it is null or empty,
                // unlike the value parts above.
                campaignAccount.StartDate.Tag = pCampaignAccount.StartDate.Tag;
            }
            if (campaignAccount.NextDate.Modifiable) {
                if (!string.IsNullOrEmpty(pCampaignAccount.NextDate.TimeValue))
                    campaignAccount.NextDate.TimeValue = pCampaignAccount.NextDate.TimeValue;
                if (!string.IsNullOrEmpty(pCampaignAccount.NextDate.DateValue))
                    campaignAccount.NextDate.DateValue = pCampaignAccount.NextDate.DateValue;
                if (!string.IsNullOrEmpty(pCampaignAccount.NextDate.Value))
                    campaignAccount.NextDate.Value = pCampaignAccount.NextDate.Value;
                campaignAccount.NextDate.Tag = pCampaignAccount.NextDate.Tag;
            }
            // Status, ActCount and ActFlag values are copied without an emptiness check, so the
            // caller's value always replaces the default when the field is Modifiable.
            if (campaignAccount.Status.Modifiable) {
                campaignAccount.Status.Value = pCampaignAccount.Status.Value;
                campaignAccount.Status.Tag = pCampaignAccount.Status.Tag;
            }
            if (campaignAccount.ActCount.Modifiable) {
                campaignAccount.ActCount.Value = pCampaignAccount.ActCount.Value;
                campaignAccount.ActCount.Tag = pCampaignAccount.ActCount.Tag;
            }
            if (campaignAccount.ActFlag.Modifiable) {
                campaignAccount.ActFlag.Value = pCampaignAccount.ActFlag.Value;
                campaignAccount.ActFlag.Tag = pCampaignAccount.ActFlag.Tag;
            }
            // A null or empty client name or email leaves the library default in place rather than
            // clearing the field.
            if (campaignAccount.ClientName.Modifiable) {
                if (!string.IsNullOrEmpty(pCampaignAccount.ClientName.Value))
                    campaignAccount.ClientName.Value = pCampaignAccount.ClientName.Value;
                campaignAccount.ClientName.Tag = pCampaignAccount.ClientName.Tag;
            }
            if (campaignAccount.ClientEmail.Modifiable) {
                if (!string.IsNullOrEmpty(pCampaignAccount.ClientEmail.Value))
                    campaignAccount.ClientEmail.Value = pCampaignAccount.ClientEmail.Value;
                campaignAccount.ClientEmail.Tag = pCampaignAccount.ClientEmail.Tag;
            }

            // Insert runs before any copy back to the caller. If it throws MxException,
            // pCampaignAccount keeps exactly what the caller sent, and only errMsg reports the
            // failure.
            campaignAccountAccess.Insert(campaignAccount);

            // After a successful insert, every field is overwritten from the inserted object,
            // including metadata such as Modifiable, Mandatory and labels. The caller therefore
            // gets back the values the library holds, not the ones it sent.
            pCampaignAccount.StartDate.Modifiable = campaignAccount.StartDate.Modifiable;
            pCampaignAccount.StartDate.NullPossible = campaignAccount.StartDate.NullPossible;
            pCampaignAccount.StartDate.TimeValue = campaignAccount.StartDate.TimeValue;
            pCampaignAccount.StartDate.DateValue = campaignAccount.StartDate.DateValue;
            pCampaignAccount.StartDate.Value = campaignAccount.StartDate.Value;
            // The pattern comes from the static MxDateTime.MxDateTimePattern, not from the field.
            // Every date field returned carries that same pattern.
            pCampaignAccount.StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCampaignAccount.StartDate.Key = campaignAccount.StartDate.Key;
            pCampaignAccount.StartDate.OptionListDefined = campaignAccount.StartDate.OptionListDefined;
            pCampaignAccount.StartDate.OptionListExclusive = campaignAccount.StartDate.OptionListExclusive;
            pCampaignAccount.StartDate.Mandatory = campaignAccount.StartDate.Mandatory;
            pCampaignAccount.StartDate.OptionListId = campaignAccount.StartDate.OptionListId;
            pCampaignAccount.StartDate.ResourceId = campaignAccount.StartDate.ResourceId;
            pCampaignAccount.StartDate.FieldLabel = campaignAccount.StartDate.FieldLabel;
            pCampaignAccount.StartDate.FieldName = campaignAccount.StartDate.FieldName;
            pCampaignAccount.StartDate.Tag = campaignAccount.StartDate.Tag;

            pCampaignAccount.NextDate.Modifiable = campaignAccount.NextDate.Modifiable;
            pCampaignAccount.NextDate.NullPossible = campaignAccount.NextDate.NullPossible;
            pCampaignAccount.NextDate.TimeValue = campaignAccount.NextDate.TimeValue;
            pCampaignAccount.NextDate.DateValue = campaignAccount.NextDate.DateValue;
            pCampaignAccount.NextDate.Value = campaignAccount.NextDate.Value;
            pCampaignAccount.NextDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCampaignAccount.NextDate.Key = campaignAccount.NextDate.Key;
            pCampaignAccount.NextDate.OptionListDefined = campaignAccount.NextDate.OptionListDefined;
            pCampaignAccount.NextDate.OptionListExclusive = campaignAccount.NextDate.OptionListExclusive;
            pCampaignAccount.NextDate.Mandatory = campaignAccount.NextDate.Mandatory;
            pCampaignAccount.NextDate.OptionListId = campaignAccount.NextDate.OptionListId;
            pCampaignAccount.NextDate.ResourceId = campaignAccount.NextDate.ResourceId;
            pCampaignAccount.NextDate.FieldLabel = campaignAccount.NextDate.FieldLabel;
            pCampaignAccount.NextDate.FieldName = campaignAccount.NextDate.FieldName;
            pCampaignAccount.NextDate.Tag = campaignAccount.NextDate.Tag;

            pCampaignAccount.Status.Modifiable = campaignAccount.Status.Modifiable;
            pCampaignAccount.Status.Value = campaignAccount.Status.Value;
            pCampaignAccount.Status.MaximumValue = campaignAccount.Status.MaximumValue;
            pCampaignAccount.Status.MinimumValue = campaignAccount.Status.MinimumValue;
            pCampaignAccount.Status.Key = campaignAccount.Status.Key;
            pCampaignAccount.Status.OptionListDefined = campaignAccount.Status.OptionListDefined;
            pCampaignAccount.Status.OptionListExclusive = campaignAccount.Status.OptionListExclusive;
            pCampaignAccount.Status.Mandatory = campaignAccount.Status.Mandatory;
            pCampaignAccount.Status.OptionListId = campaignAccount.Status.OptionListId;
            pCampaignAccount.Status.ResourceId = campaignAccount.Status.ResourceId;
            pCampaignAccount.Status.FieldLabel = campaignAccount.Status.FieldLabel;
            pCampaignAccount.Status.FieldName = campaignAccount.Status.FieldName;
            pCampaignAccount.Status.Tag = campaignAccount.Status.Tag;

            pCampaignAccount.ActCount.Modifiable = campaignAccount.ActCount.Modifiable;
            pCampaignAccount.ActCount.Value = campaignAccount.ActCount.Value;
            pCampaignAccount.ActCount.MaximumValue = campaignAccount.ActCount.MaximumValue;
            pCampaignAccount.ActCount.MinimumValue = campaignAccount.ActCount.MinimumValue;
            pCampaignAccount.ActCount.Key = campaignAccount.ActCount.Key;
            pCampaignAccount.ActCount.OptionListDefined = campaignAccount.ActCount.OptionListDefined;
            pCampaignAccount.ActCount.OptionListExclusive = campaignAccount.ActCount.OptionListExclusive;
            pCampaignAccount.ActCount.Mandatory = campaignAccount.ActCount.Mandatory;
            pCampaignAccount.ActCount.OptionListId = campaignAccount.ActCount.OptionListId;
            pCampaignAccount.ActCount.ResourceId = campaignAccount.ActCount.ResourceId;
            pCampaignAccount.ActCount.FieldLabel = campaignAccount.ActCount.FieldLabel;
            pCampaignAccount.ActCount.FieldName = campaignAccount.ActCount.FieldName;
            pCampaignAccount.ActCount.Tag = campaignAccount.ActCount.Tag;

            pCampaignAccount.ActFlag.Modifiable = campaignAccount.ActFlag.Modifiable;
            pCampaignAccount.ActFlag.Value = campaignAccount.ActFlag.Value;
            pCampaignAccount.ActFlag.MaximumValue = campaignAccount.ActFlag.MaximumValue;
            pCampaignAccount.ActFlag.MinimumValue = campaignAccount.ActFlag.MinimumValue;
            pCampaignAccount.ActFlag.Key = campaignAccount.ActFlag.Key;
            pCampaignAccount.ActFlag.OptionListDefined = campaignAccount.ActFlag.OptionListDefined;
            pCampaignAccount.ActFlag.OptionListExclusive = campaignAccount.ActFlag.OptionListExclusive;
            pCampaignAccount.ActFlag.Mandatory = campaignAccount.ActFlag.Mandatory;
            pCampaignAccount.ActFlag.OptionListId = campaignAccount.ActFlag.OptionListId;
            pCampaignAccount.ActFlag.ResourceId = campaignAccount.ActFlag.ResourceId;
            pCampaignAccount.ActFlag.FieldLabel = campaignAccount.ActFlag.FieldLabel;
            pCampaignAccount.ActFlag.FieldName = campaignAccount.ActFlag.FieldName;
            pCampaignAccount.ActFlag.Tag = campaignAccount.ActFlag.Tag;

            pCampaignAccount.ClientName.Modifiable = campaignAccount.ClientName.Modifiable;
            pCampaignAccount.ClientName.MustBeUserOrGroupKey = campaignAccount.ClientName.MustBeUserOrGroupKey;
            pCampaignAccount.ClientName.MustBeUserKey = campaignAccount.ClientName.MustBeUserKey;
            pCampaignAccount.ClientName.MaximumCharacters = campaignAccount.ClientName.MaximumCharacters;
            pCampaignAccount.ClientName.MinimumCharacters = campaignAccount.ClientName.MinimumCharacters;
            pCampaignAccount.ClientName.Value = campaignAccount.ClientName.Value;
            pCampaignAccount.ClientName.Key = campaignAccount.ClientName.Key;
            pCampaignAccount.ClientName.OptionListDefined = campaignAccount.ClientName.OptionListDefined;
            pCampaignAccount.ClientName.OptionListExclusive = campaignAccount.ClientName.OptionListExclusive;
            pCampaignAccount.ClientName.Mandatory = campaignAccount.ClientName.Mandatory;
            pCampaignAccount.ClientName.OptionListId = campaignAccount.ClientName.OptionListId;
            pCampaignAccount.ClientName.ResourceId = campaignAccount.ClientName.ResourceId;
            pCampaignAccount.ClientName.FieldLabel = campaignAccount.ClientName.FieldLabel;
            pCampaignAccount.ClientName.FieldName = campaignAccount.ClientName.FieldName;
            pCampaignAccount.ClientName.Tag = campaignAccount.ClientName.Tag;

            pCampaignAccount.ClientEmail.Modifiable = campaignAccount.ClientEmail.Modifiable;
            pCampaignAccount.ClientEmail.MustBeUserOrGroupKey = campaignAccount.ClientEmail.MustBeUserOrGroupKey;
            pCampaignAccount.ClientEmail.MustBeUserKey = campaignAccount.ClientEmail.MustBeUserKey;
            pCampaignAccount.ClientEmail.MaximumCharacters = campaignAccount.ClientEmail.MaximumCharacters;
            pCampaignAccount.ClientEmail.MinimumCharacters = campaignAccount.ClientEmail.MinimumCharacters;
            pCampaignAccount.ClientEmail.Value = campaignAccount.ClientEmail.Value;
            pCampaignAccount.ClientEmail.Key = campaignAccount.ClientEmail.Key;
            pCampaignAccount.ClientEmail.OptionListDefined = campaignAccount.ClientEmail.OptionListDefined;
            pCampaignAccount.ClientEmail.OptionListExclusive = campaignAccount.ClientEmail.OptionListExclusive;
            pCampaignAccount.ClientEmail.Mandatory = campaignAccount.ClientEmail.Mandatory;
            pCampaignAccount.ClientEmail.OptionListId = campaignAccount.ClientEmail.OptionListId;
            pCampaignAccount.ClientEmail.ResourceId = campaignAccount.ClientEmail.ResourceId;
            pCampaignAccount.ClientEmail.FieldLabel = campaignAccount.ClientEmail.FieldLabel;
            pCampaignAccount.ClientEmail.FieldName = campaignAccount.ClientEmail.FieldName;
            pCampaignAccount.ClientEmail.Tag = campaignAccount.ClientEmail.Tag;

            // Key is copied from the inserted object. This is the only place the caller receives
            // the key of the new record.
            pCampaignAccount.Key = campaignAccount.Key;
        } catch (Valraria.Data.MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }
}

#pragma warning restore 1591
