/*
 * Exposes address-book login, full-text-search support, logged-in-user lookup and case column
 * setup reading as web methods, each forwarding to an AddressBookMaster obtained from
 * GetAddressBookMaster. The two login methods pass credentials straight to the master and hand
 * back the string it returns. The other three pass a login string to a Create...Access factory,
 * switch off PopulateFieldLabels on the resulting access object, and query it. Every method shares
 * one result convention: it returns true with the payload in the ref ReturnValue, or catches
 * MxException, returns false and fills errMsg. Exceptions of any other type are not caught and
 * leave the method without assigning a return value.
 */
using System;
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Logs in by data source name and user credentials and returns, through ReturnValue, whatever
    /// string LoginValrariaDSN produces.
    /// </summary>
    [WebMethod]
    public Boolean AddressBookMasterLoginValrariaDSN(String sDSN, String sUserId, String sPassword, ref String ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as true because only the catch block below ever sets it to false.
        Boolean bRetVal = true;
        // As an out parameter, errMsg must be assigned on every path, so success reports null and
        // the catch block replaces it.
        errMsg = null;

        try
        {
            // A master is fetched per call and is not stored in a field.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // If LoginValrariaDSN throws, this assignment never happens, so ReturnValue keeps
            // whatever the caller passed in.
            ReturnValue = addressBookMaster.LoginValrariaDSN(sDSN, sUserId, sPassword);
        }
        catch (MxException e)
        {
            // Failure is reported only by the false result and errMsg; nothing is rethrown.
            bRetVal = false;
            errMsg = new ErrorMessage();
            // Detail and Message are copied separately from the exception's ErrorDetail and
            // ErrorMessage, so a caller can show either one.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bRetVal;
    }

    /// <summary>
    /// Follows the same pattern as AddressBookMasterLoginValrariaDSN, but logs in against an
    /// address book key.
    /// </summary>
    [WebMethod]
    public Boolean AddressBookMasterLoginValrariaAuthSetup(String sAddressBookKey, String sUserId, String sPassword, ref String ReturnValue, out ErrorMessage errMsg)
    {
        Boolean bRetVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // The same ref rule holds here: a throwing login leaves the caller's ReturnValue
            // unchanged.
            ReturnValue = addressBookMaster.LoginValrariaAuthSetup(sAddressBookKey, sUserId, sPassword);
        }
        catch (MxException e)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bRetVal;
    }

    /// <summary>
    /// Reports through ReturnValue whether the article access object created for the given login
    /// string supports full-text searching.
    /// </summary>
    [WebMethod]
    public Boolean ArticleAccessIsFullTextSearchingSupported(String sLoginString, ref Boolean ReturnValue, out ErrorMessage errMsg)
    {
        Boolean bRetVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // The access object is bound to sLoginString at creation, so the query below runs
            // under that login.
            ArticleAccess objArticleAccess = addressBookMaster.CreateArticleAccess(sLoginString);
            // Set before any query on this access object. The object is local to this call, so the
            // setting does not reach other calls.
            objArticleAccess.PopulateFieldLabels = false;

            // On failure the ref Boolean keeps its incoming value, so callers must check the
            // method's own result before trusting it.
            ReturnValue = objArticleAccess.IsFullTextSearchingSupported();
        }
        catch (MxException e)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bRetVal;
    }

    /// <summary>
    /// Returns, through ReturnValue, the user key that an opportunity access object created from
    /// the login string reports as logged in.
    /// </summary>
    [WebMethod]
    public Boolean OpportunityAccessGetLoggedInUserKey(String sLoginString, ref String ReturnValue, out ErrorMessage errMsg)
    {
        Boolean bRetVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // The object is built fresh for each request in the same way as the article access
            // object above.
            OpportunityAccess objOpportunityAccess = addressBookMaster.CreateOpportunityAccess(sLoginString);
            objOpportunityAccess.PopulateFieldLabels = false;

            // A MxException from CreateOpportunityAccess or from this call ends up in the same
            // catch block.
            ReturnValue = objOpportunityAccess.GetLoggedInUserKey();
        }
        catch (MxException e)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bRetVal;
    }

    /// <summary>
    /// Reads the case column setup list and copies it field by field into an array of ColumnSetup
    /// objects to return to the caller.
    /// </summary>
    [WebMethod]
    public Boolean ColumnSetupAccessReadCSCaseColumnSetupList(String sLoginString, ref ColumnSetup[] ReturnValue, out ErrorMessage errMsg)
    {
        Boolean bRetVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            ColumnSetupAccess objColumnSetupAccess = addressBookMaster.CreateColumnSetupAccess(sLoginString);
            objColumnSetupAccess.PopulateFieldLabels = false;

            // The whole list is read before any copying starts, so a failure here leaves
            // ReturnValue untouched.
            ColumnSetupList objColumnSetupList = objColumnSetupAccess.ReadCSCaseColumnSetupList();

            // The array is sized from Count, so an empty list yields a zero-length array rather
            // than null. It replaces the caller's ReturnValue before the copy loop starts, so a
            // MxException raised during copying returns false alongside this newly allocated,
            // partly filled array.
            ReturnValue = new ColumnSetup[objColumnSetupList.Count];
            // Index i addresses the source list and the target array alike, so element order is
            // preserved one to one.
            for (int i = 0; i < objColumnSetupList.Count; i++)
            {
                // The assignments that follow write straight into Name, ObjectType,
                // LastModifyDate, Owner, ReadAccess and ColumnSetupId, so they rely on the
                // ColumnSetup constructor having created those members.
                ReturnValue[i] = new ColumnSetup();
                // Name takes the text-field attributes: key constraints, character limits, value,
                // option list settings, mandatory and modifiable flags, labels and tag.
                ReturnValue[i].Name.MustBeUserOrGroupKey = objColumnSetupList[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = objColumnSetupList[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = objColumnSetupList[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = objColumnSetupList[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = objColumnSetupList[i].Name.Value;
                ReturnValue[i].Name.Key = objColumnSetupList[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = objColumnSetupList[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = objColumnSetupList[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = objColumnSetupList[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = objColumnSetupList[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = objColumnSetupList[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = objColumnSetupList[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = objColumnSetupList[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = objColumnSetupList[i].Name.FieldName;
                ReturnValue[i].Name.Tag = objColumnSetupList[i].Name.Tag;
                // ObjectType takes value bounds (MaximumValue, MinimumValue) in place of character
                // limits, but otherwise the same option list, flag and label attributes.
                ReturnValue[i].ObjectType.Value = objColumnSetupList[i].ObjectType.Value;
                ReturnValue[i].ObjectType.MaximumValue = objColumnSetupList[i].ObjectType.MaximumValue;
                ReturnValue[i].ObjectType.MinimumValue = objColumnSetupList[i].ObjectType.MinimumValue;
                ReturnValue[i].ObjectType.Key = objColumnSetupList[i].ObjectType.Key;
                ReturnValue[i].ObjectType.OptionListDefined = objColumnSetupList[i].ObjectType.OptionListDefined;
                ReturnValue[i].ObjectType.OptionListExclusive = objColumnSetupList[i].ObjectType.OptionListExclusive;
                ReturnValue[i].ObjectType.Mandatory = objColumnSetupList[i].ObjectType.Mandatory;
                ReturnValue[i].ObjectType.OptionListId = objColumnSetupList[i].ObjectType.OptionListId;
                ReturnValue[i].ObjectType.ResourceId = objColumnSetupList[i].ObjectType.ResourceId;
                ReturnValue[i].ObjectType.Modifiable = objColumnSetupList[i].ObjectType.Modifiable;
                ReturnValue[i].ObjectType.FieldLabel = objColumnSetupList[i].ObjectType.FieldLabel;
                ReturnValue[i].ObjectType.FieldName = objColumnSetupList[i].ObjectType.FieldName;
                ReturnValue[i].ObjectType.Tag = objColumnSetupList[i].ObjectType.Tag;
                // LastModifyDate copies the null flag and the time, date and combined values
                // separately, followed by the shared field attributes.
                ReturnValue[i].LastModifyDate.NullPossible = objColumnSetupList[i].LastModifyDate.NullPossible;
                ReturnValue[i].LastModifyDate.TimeValue = objColumnSetupList[i].LastModifyDate.TimeValue;
                ReturnValue[i].LastModifyDate.DateValue = objColumnSetupList[i].LastModifyDate.DateValue;
                ReturnValue[i].LastModifyDate.Value = objColumnSetupList[i].LastModifyDate.Value;
                // Unlike every other field, the pattern comes from the static
                // MxDateTime.MxDateTimePattern and not from the source item, so every element gets
                // the same pattern.
                ReturnValue[i].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].LastModifyDate.Key = objColumnSetupList[i].LastModifyDate.Key;
                ReturnValue[i].LastModifyDate.OptionListDefined = objColumnSetupList[i].LastModifyDate.OptionListDefined;
                ReturnValue[i].LastModifyDate.OptionListExclusive = objColumnSetupList[i].LastModifyDate.OptionListExclusive;
                ReturnValue[i].LastModifyDate.Mandatory = objColumnSetupList[i].LastModifyDate.Mandatory;
                ReturnValue[i].LastModifyDate.OptionListId = objColumnSetupList[i].LastModifyDate.OptionListId;
                ReturnValue[i].LastModifyDate.ResourceId = objColumnSetupList[i].LastModifyDate.ResourceId;
                ReturnValue[i].LastModifyDate.Modifiable = objColumnSetupList[i].LastModifyDate.Modifiable;
                ReturnValue[i].LastModifyDate.FieldLabel = objColumnSetupList[i].LastModifyDate.FieldLabel;
                ReturnValue[i].LastModifyDate.FieldName = objColumnSetupList[i].LastModifyDate.FieldName;
                ReturnValue[i].LastModifyDate.Tag = objColumnSetupList[i].LastModifyDate.Tag;
                // Owner uses the same set of text-field attributes as Name.
                ReturnValue[i].Owner.MustBeUserOrGroupKey = objColumnSetupList[i].Owner.MustBeUserOrGroupKey;
                ReturnValue[i].Owner.MustBeUserKey = objColumnSetupList[i].Owner.MustBeUserKey;
                ReturnValue[i].Owner.MaximumCharacters = objColumnSetupList[i].Owner.MaximumCharacters;
                ReturnValue[i].Owner.MinimumCharacters = objColumnSetupList[i].Owner.MinimumCharacters;
                ReturnValue[i].Owner.Value = objColumnSetupList[i].Owner.Value;
                ReturnValue[i].Owner.Key = objColumnSetupList[i].Owner.Key;
                ReturnValue[i].Owner.OptionListDefined = objColumnSetupList[i].Owner.OptionListDefined;
                ReturnValue[i].Owner.OptionListExclusive = objColumnSetupList[i].Owner.OptionListExclusive;
                ReturnValue[i].Owner.Mandatory = objColumnSetupList[i].Owner.Mandatory;
                ReturnValue[i].Owner.OptionListId = objColumnSetupList[i].Owner.OptionListId;
                ReturnValue[i].Owner.ResourceId = objColumnSetupList[i].Owner.ResourceId;
                ReturnValue[i].Owner.Modifiable = objColumnSetupList[i].Owner.Modifiable;
                ReturnValue[i].Owner.FieldLabel = objColumnSetupList[i].Owner.FieldLabel;
                ReturnValue[i].Owner.FieldName = objColumnSetupList[i].Owner.FieldName;
                ReturnValue[i].Owner.Tag = objColumnSetupList[i].Owner.Tag;
                // ReadAccess also follows the Name layout, including the two key-constraint flags.
                ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = objColumnSetupList[i].ReadAccess.MustBeUserOrGroupKey;
                ReturnValue[i].ReadAccess.MustBeUserKey = objColumnSetupList[i].ReadAccess.MustBeUserKey;
                ReturnValue[i].ReadAccess.MaximumCharacters = objColumnSetupList[i].ReadAccess.MaximumCharacters;
                ReturnValue[i].ReadAccess.MinimumCharacters = objColumnSetupList[i].ReadAccess.MinimumCharacters;
                ReturnValue[i].ReadAccess.Value = objColumnSetupList[i].ReadAccess.Value;
                ReturnValue[i].ReadAccess.Key = objColumnSetupList[i].ReadAccess.Key;
                ReturnValue[i].ReadAccess.OptionListDefined = objColumnSetupList[i].ReadAccess.OptionListDefined;
                ReturnValue[i].ReadAccess.OptionListExclusive = objColumnSetupList[i].ReadAccess.OptionListExclusive;
                ReturnValue[i].ReadAccess.Mandatory = objColumnSetupList[i].ReadAccess.Mandatory;
                ReturnValue[i].ReadAccess.OptionListId = objColumnSetupList[i].ReadAccess.OptionListId;
                ReturnValue[i].ReadAccess.ResourceId = objColumnSetupList[i].ReadAccess.ResourceId;
                ReturnValue[i].ReadAccess.Modifiable = objColumnSetupList[i].ReadAccess.Modifiable;
                ReturnValue[i].ReadAccess.FieldLabel = objColumnSetupList[i].ReadAccess.FieldLabel;
                ReturnValue[i].ReadAccess.FieldName = objColumnSetupList[i].ReadAccess.FieldName;
                ReturnValue[i].ReadAccess.Tag = objColumnSetupList[i].ReadAccess.Tag;
                // ColumnSetupId follows the bounded ObjectType layout, with MaximumValue and
                // MinimumValue.
                ReturnValue[i].ColumnSetupId.Value = objColumnSetupList[i].ColumnSetupId.Value;
                ReturnValue[i].ColumnSetupId.MaximumValue = objColumnSetupList[i].ColumnSetupId.MaximumValue;
                ReturnValue[i].ColumnSetupId.MinimumValue = objColumnSetupList[i].ColumnSetupId.MinimumValue;
                ReturnValue[i].ColumnSetupId.Key = objColumnSetupList[i].ColumnSetupId.Key;
                ReturnValue[i].ColumnSetupId.OptionListDefined = objColumnSetupList[i].ColumnSetupId.OptionListDefined;
                ReturnValue[i].ColumnSetupId.OptionListExclusive = objColumnSetupList[i].ColumnSetupId.OptionListExclusive;
                ReturnValue[i].ColumnSetupId.Mandatory = objColumnSetupList[i].ColumnSetupId.Mandatory;
                ReturnValue[i].ColumnSetupId.OptionListId = objColumnSetupList[i].ColumnSetupId.OptionListId;
                ReturnValue[i].ColumnSetupId.ResourceId = objColumnSetupList[i].ColumnSetupId.ResourceId;
                ReturnValue[i].ColumnSetupId.Modifiable = objColumnSetupList[i].ColumnSetupId.Modifiable;
                ReturnValue[i].ColumnSetupId.FieldLabel = objColumnSetupList[i].ColumnSetupId.FieldLabel;
                ReturnValue[i].ColumnSetupId.FieldName = objColumnSetupList[i].ColumnSetupId.FieldName;
                ReturnValue[i].ColumnSetupId.Tag = objColumnSetupList[i].ColumnSetupId.Tag;
                // DisplayValue and Key are read from the list item itself and not from one of its
                // fields.
                ReturnValue[i].DisplayValue = objColumnSetupList[i].DisplayValue;
                ReturnValue[i].Key = objColumnSetupList[i].Key;
            }
        }
        catch (MxException e)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // A true result means every element in the list was copied.
        return bRetVal;
    }

}
