/*
 * Reads a searched, size-capped list of campaign accounts through the data layer and returns it to
 * a web service caller as newly built CampaignAccount objects. The login string is used to create
 * an access object from the address book master, which then reads up to iMaxRecords entries
 * matching sSearchString. Each field's value and its metadata are copied property by property into
 * a new array that is passed back by ref. The bool result reports success, and an MxException
 * turns into an ErrorMessage in the out parameter. If the failure happens after the array is
 * allocated, ReturnValue may hold a partly filled array.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// As a web method, its ref and out parameters are serialized into the response along with the
    /// bool result, so callers receive ReturnValue and errMsg over the wire.
    /// </summary>
    [WebMethod]
    public bool CampaignAccountAccessReadList(string sLoginString, string sSearchString, int iMaxRecords, ref CampaignAccount[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as true and only the catch block sets it to false, so any read that completes the
        // copy loop reports success, including one that matched nothing.
        bool bReturnValue = true;
        // Out parameters must be assigned on every path; leaving it null on success is how callers
        // tell that no error occurred.
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            // sLoginString goes straight to the factory; this method does no check of its own on
            // the login.
            CampaignAccountAccess campaignAccountAccess = abMaster.CreateCampaignAccountAccess(sLoginString);
            // Set before ReadList so that it applies to that read. The FieldLabel values copied
            // below come from a read made with this setting off.
            campaignAccountAccess.PopulateFieldLabels = false;
            // sSearchString and iMaxRecords are passed through unchanged; this method applies no
            // limit or validation of its own.
            CampaignAccountList objList = campaignAccountAccess.ReadList(sSearchString, iMaxRecords);
            // Sized to exactly the number of records read, so an empty result yields a zero-length
            // array rather than null.
            ReturnValue = new CampaignAccount[objList.Count];
            for (int i = 0; i < objList.Count; i++)
            {
                // The nested field objects such as StartDate and Status must already exist after
                // construction, or the property assignments below would throw
                // NullReferenceException.
                ReturnValue[i] = new CampaignAccount();

                // Each field is copied as its value plus its metadata (nullability, option list
                // settings, mandatory and modifiable flags, labels, tag), so the caller sees the
                // same constraints the data layer holds.
                ReturnValue[i].StartDate.NullPossible = objList[i].StartDate.NullPossible;
                ReturnValue[i].StartDate.TimeValue = objList[i].StartDate.TimeValue;
                ReturnValue[i].StartDate.DateValue = objList[i].StartDate.DateValue;
                ReturnValue[i].StartDate.Value = objList[i].StartDate.Value;
                // Unlike the other properties, the pattern comes from the static
                // MxDateTime.MxDateTimePattern rather than from the source field, so every
                // returned date carries the same pattern.
                ReturnValue[i].StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].StartDate.Key = objList[i].StartDate.Key;
                ReturnValue[i].StartDate.OptionListDefined = objList[i].StartDate.OptionListDefined;
                ReturnValue[i].StartDate.OptionListExclusive = objList[i].StartDate.OptionListExclusive;
                ReturnValue[i].StartDate.Mandatory = objList[i].StartDate.Mandatory;
                ReturnValue[i].StartDate.OptionListId = objList[i].StartDate.OptionListId;
                ReturnValue[i].StartDate.ResourceId = objList[i].StartDate.ResourceId;
                ReturnValue[i].StartDate.Modifiable = objList[i].StartDate.Modifiable;
                ReturnValue[i].StartDate.FieldLabel = objList[i].StartDate.FieldLabel;
                ReturnValue[i].StartDate.FieldName = objList[i].StartDate.FieldName;
                ReturnValue[i].StartDate.Tag = objList[i].StartDate.Tag;

                // NextDate follows the same sequence as StartDate, including the shared static
                // date pattern.
                ReturnValue[i].NextDate.NullPossible = objList[i].NextDate.NullPossible;
                ReturnValue[i].NextDate.TimeValue = objList[i].NextDate.TimeValue;
                ReturnValue[i].NextDate.DateValue = objList[i].NextDate.DateValue;
                ReturnValue[i].NextDate.Value = objList[i].NextDate.Value;
                ReturnValue[i].NextDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].NextDate.Key = objList[i].NextDate.Key;
                ReturnValue[i].NextDate.OptionListDefined = objList[i].NextDate.OptionListDefined;
                ReturnValue[i].NextDate.OptionListExclusive = objList[i].NextDate.OptionListExclusive;
                ReturnValue[i].NextDate.Mandatory = objList[i].NextDate.Mandatory;
                ReturnValue[i].NextDate.OptionListId = objList[i].NextDate.OptionListId;
                ReturnValue[i].NextDate.ResourceId = objList[i].NextDate.ResourceId;
                ReturnValue[i].NextDate.Modifiable = objList[i].NextDate.Modifiable;
                ReturnValue[i].NextDate.FieldLabel = objList[i].NextDate.FieldLabel;
                ReturnValue[i].NextDate.FieldName = objList[i].NextDate.FieldName;
                ReturnValue[i].NextDate.Tag = objList[i].NextDate.Tag;

                // Status carries MinimumValue and MaximumValue in place of the date parts,
                // followed by the same metadata tail as the date fields.
                ReturnValue[i].Status.Value = objList[i].Status.Value;
                ReturnValue[i].Status.MaximumValue = objList[i].Status.MaximumValue;
                ReturnValue[i].Status.MinimumValue = objList[i].Status.MinimumValue;
                ReturnValue[i].Status.Key = objList[i].Status.Key;
                ReturnValue[i].Status.OptionListDefined = objList[i].Status.OptionListDefined;
                ReturnValue[i].Status.OptionListExclusive = objList[i].Status.OptionListExclusive;
                ReturnValue[i].Status.Mandatory = objList[i].Status.Mandatory;
                ReturnValue[i].Status.OptionListId = objList[i].Status.OptionListId;
                ReturnValue[i].Status.ResourceId = objList[i].Status.ResourceId;
                ReturnValue[i].Status.Modifiable = objList[i].Status.Modifiable;
                ReturnValue[i].Status.FieldLabel = objList[i].Status.FieldLabel;
                ReturnValue[i].Status.FieldName = objList[i].Status.FieldName;
                ReturnValue[i].Status.Tag = objList[i].Status.Tag;

                // ActCount is copied with the same range-and-metadata sequence as Status.
                ReturnValue[i].ActCount.Value = objList[i].ActCount.Value;
                ReturnValue[i].ActCount.MaximumValue = objList[i].ActCount.MaximumValue;
                ReturnValue[i].ActCount.MinimumValue = objList[i].ActCount.MinimumValue;
                ReturnValue[i].ActCount.Key = objList[i].ActCount.Key;
                ReturnValue[i].ActCount.OptionListDefined = objList[i].ActCount.OptionListDefined;
                ReturnValue[i].ActCount.OptionListExclusive = objList[i].ActCount.OptionListExclusive;
                ReturnValue[i].ActCount.Mandatory = objList[i].ActCount.Mandatory;
                ReturnValue[i].ActCount.OptionListId = objList[i].ActCount.OptionListId;
                ReturnValue[i].ActCount.ResourceId = objList[i].ActCount.ResourceId;
                ReturnValue[i].ActCount.Modifiable = objList[i].ActCount.Modifiable;
                ReturnValue[i].ActCount.FieldLabel = objList[i].ActCount.FieldLabel;
                ReturnValue[i].ActCount.FieldName = objList[i].ActCount.FieldName;
                ReturnValue[i].ActCount.Tag = objList[i].ActCount.Tag;

                // ActFlag uses the same range-and-metadata sequence as Status and ActCount.
                ReturnValue[i].ActFlag.Value = objList[i].ActFlag.Value;
                ReturnValue[i].ActFlag.MaximumValue = objList[i].ActFlag.MaximumValue;
                ReturnValue[i].ActFlag.MinimumValue = objList[i].ActFlag.MinimumValue;
                ReturnValue[i].ActFlag.Key = objList[i].ActFlag.Key;
                ReturnValue[i].ActFlag.OptionListDefined = objList[i].ActFlag.OptionListDefined;
                ReturnValue[i].ActFlag.OptionListExclusive = objList[i].ActFlag.OptionListExclusive;
                ReturnValue[i].ActFlag.Mandatory = objList[i].ActFlag.Mandatory;
                ReturnValue[i].ActFlag.OptionListId = objList[i].ActFlag.OptionListId;
                ReturnValue[i].ActFlag.ResourceId = objList[i].ActFlag.ResourceId;
                ReturnValue[i].ActFlag.Modifiable = objList[i].ActFlag.Modifiable;
                ReturnValue[i].ActFlag.FieldLabel = objList[i].ActFlag.FieldLabel;
                ReturnValue[i].ActFlag.FieldName = objList[i].ActFlag.FieldName;
                ReturnValue[i].ActFlag.Tag = objList[i].ActFlag.Tag;

                // Text fields carry character-length bounds and the user or group key flags
                // instead of numeric ranges.
                ReturnValue[i].ClientName.MustBeUserOrGroupKey = objList[i].ClientName.MustBeUserOrGroupKey;
                ReturnValue[i].ClientName.MustBeUserKey = objList[i].ClientName.MustBeUserKey;
                ReturnValue[i].ClientName.MaximumCharacters = objList[i].ClientName.MaximumCharacters;
                ReturnValue[i].ClientName.MinimumCharacters = objList[i].ClientName.MinimumCharacters;
                ReturnValue[i].ClientName.Value = objList[i].ClientName.Value;
                ReturnValue[i].ClientName.Key = objList[i].ClientName.Key;
                ReturnValue[i].ClientName.OptionListDefined = objList[i].ClientName.OptionListDefined;
                ReturnValue[i].ClientName.OptionListExclusive = objList[i].ClientName.OptionListExclusive;
                ReturnValue[i].ClientName.Mandatory = objList[i].ClientName.Mandatory;
                ReturnValue[i].ClientName.OptionListId = objList[i].ClientName.OptionListId;
                ReturnValue[i].ClientName.ResourceId = objList[i].ClientName.ResourceId;
                ReturnValue[i].ClientName.Modifiable = objList[i].ClientName.Modifiable;
                ReturnValue[i].ClientName.FieldLabel = objList[i].ClientName.FieldLabel;
                ReturnValue[i].ClientName.FieldName = objList[i].ClientName.FieldName;
                ReturnValue[i].ClientName.Tag = objList[i].ClientName.Tag;

                // ClientEmail repeats the ClientName sequence property for property.
                ReturnValue[i].ClientEmail.MustBeUserOrGroupKey = objList[i].ClientEmail.MustBeUserOrGroupKey;
                ReturnValue[i].ClientEmail.MustBeUserKey = objList[i].ClientEmail.MustBeUserKey;
                ReturnValue[i].ClientEmail.MaximumCharacters = objList[i].ClientEmail.MaximumCharacters;
                ReturnValue[i].ClientEmail.MinimumCharacters = objList[i].ClientEmail.MinimumCharacters;
                ReturnValue[i].ClientEmail.Value = objList[i].ClientEmail.Value;
                ReturnValue[i].ClientEmail.Key = objList[i].ClientEmail.Key;
                ReturnValue[i].ClientEmail.OptionListDefined = objList[i].ClientEmail.OptionListDefined;
                ReturnValue[i].ClientEmail.OptionListExclusive = objList[i].ClientEmail.OptionListExclusive;
                ReturnValue[i].ClientEmail.Mandatory = objList[i].ClientEmail.Mandatory;
                ReturnValue[i].ClientEmail.OptionListId = objList[i].ClientEmail.OptionListId;
                ReturnValue[i].ClientEmail.ResourceId = objList[i].ClientEmail.ResourceId;
                ReturnValue[i].ClientEmail.Modifiable = objList[i].ClientEmail.Modifiable;
                ReturnValue[i].ClientEmail.FieldLabel = objList[i].ClientEmail.FieldLabel;
                ReturnValue[i].ClientEmail.FieldName = objList[i].ClientEmail.FieldName;
                ReturnValue[i].ClientEmail.Tag = objList[i].ClientEmail.Tag;

                // The record-level Key is copied separately from the per-field Key values set
                // above.
                ReturnValue[i].Key = objList[i].Key;
            }
        }
        catch (MxException e)
        {
            // Only MxException is caught here. Any other exception propagates out of the method,
            // and the web service framework reports it to the caller as a SOAP fault.
            bReturnValue = false;
            errMsg = new ErrorMessage();
            // Both texts are taken from the exception's ErrorDetail and ErrorMessage properties,
            // so what the caller sees depends entirely on how the data layer filled them.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // This is the single exit point: true with errMsg null after a completed copy, or false
        // with errMsg populated after an MxException.
        return bReturnValue;
    }
}
