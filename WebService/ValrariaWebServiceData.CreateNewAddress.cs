using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using System.Web.Services.Protocols;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns true with a new address whose fields carry their defaults, limits, labels and
    /// option-list settings, for a client to build a form from. On a Valraria.Data.MxException it
    /// returns false and fills errMsg. Any other exception is not caught here and leaves the
    /// method.
    /// </summary>
    [WebMethod]
    public Boolean CreateNewAddress(out Address NewAddress, out ErrorMessage errMsg)
    {
        // Only the MxException handler sets this to false, so every other path that reaches the
        // return reports success.
        Boolean success = true;
        // Out parameters must be assigned before any return. These nulls are what a caller sees
        // for NewAddress if the library constructor throws, and for errMsg on success.
        NewAddress = null;
        errMsg = null;
        try
        {
            // The library object is the source of every default. It is used only to read from and
            // is never saved here.
            Valraria.Data.Address address = new Valraria.Data.Address();
            // This is the service's own Address type, distinct from Valraria.Data.Address, and it
            // is what gets returned to the client. It is assigned before the copying starts, so an
            // MxException thrown partway through still returns it partly filled.
            NewAddress = new Address();

            //initialize with default values
            NewAddress.Description.MustBeUserOrGroupKey = address.Description.MustBeUserOrGroupKey;
            // Each field copies the same fifteen properties in the same order. A property added to
            // one field block and not the others leaves that setting at the service type's default
            // for the fields that lack it.
            NewAddress.Description.MustBeUserKey = address.Description.MustBeUserKey;
            NewAddress.Description.MaximumCharacters = address.Description.MaximumCharacters;
            NewAddress.Description.MinimumCharacters = address.Description.MinimumCharacters;
            NewAddress.Description.Value = address.Description.Value;
            NewAddress.Description.Key = address.Description.Key;
            NewAddress.Description.OptionListDefined = address.Description.OptionListDefined;
            NewAddress.Description.OptionListExclusive = address.Description.OptionListExclusive;
            NewAddress.Description.Mandatory = address.Description.Mandatory;
            NewAddress.Description.OptionListId = address.Description.OptionListId;
            NewAddress.Description.ResourceId = address.Description.ResourceId;
            NewAddress.Description.Modifiable = address.Description.Modifiable;
            NewAddress.Description.FieldLabel = address.Description.FieldLabel;
            NewAddress.Description.FieldName = address.Description.FieldName;
            NewAddress.Description.Tag = address.Description.Tag;

            // The field blocks are independent of each other, so their order does not matter.
            // Copying a field's Value without its limits would give the client a default with no
            // bounds to check it against.
            NewAddress.AddressLine1.MustBeUserOrGroupKey = address.AddressLine1.MustBeUserOrGroupKey;
            NewAddress.AddressLine1.MustBeUserKey = address.AddressLine1.MustBeUserKey;
            NewAddress.AddressLine1.MaximumCharacters = address.AddressLine1.MaximumCharacters;
            NewAddress.AddressLine1.MinimumCharacters = address.AddressLine1.MinimumCharacters;
            NewAddress.AddressLine1.Value = address.AddressLine1.Value;
            NewAddress.AddressLine1.Key = address.AddressLine1.Key;
            NewAddress.AddressLine1.OptionListDefined = address.AddressLine1.OptionListDefined;
            NewAddress.AddressLine1.OptionListExclusive = address.AddressLine1.OptionListExclusive;
            NewAddress.AddressLine1.Mandatory = address.AddressLine1.Mandatory;
            NewAddress.AddressLine1.OptionListId = address.AddressLine1.OptionListId;
            NewAddress.AddressLine1.ResourceId = address.AddressLine1.ResourceId;
            NewAddress.AddressLine1.Modifiable = address.AddressLine1.Modifiable;
            NewAddress.AddressLine1.FieldLabel = address.AddressLine1.FieldLabel;
            NewAddress.AddressLine1.FieldName = address.AddressLine1.FieldName;
            NewAddress.AddressLine1.Tag = address.AddressLine1.Tag;

            NewAddress.AddressLine2.MustBeUserOrGroupKey = address.AddressLine2.MustBeUserOrGroupKey;
            NewAddress.AddressLine2.MustBeUserKey = address.AddressLine2.MustBeUserKey;
            NewAddress.AddressLine2.MaximumCharacters = address.AddressLine2.MaximumCharacters;
            NewAddress.AddressLine2.MinimumCharacters = address.AddressLine2.MinimumCharacters;
            NewAddress.AddressLine2.Value = address.AddressLine2.Value;
            NewAddress.AddressLine2.Key = address.AddressLine2.Key;
            NewAddress.AddressLine2.OptionListDefined = address.AddressLine2.OptionListDefined;
            NewAddress.AddressLine2.OptionListExclusive = address.AddressLine2.OptionListExclusive;
            NewAddress.AddressLine2.Mandatory = address.AddressLine2.Mandatory;
            NewAddress.AddressLine2.OptionListId = address.AddressLine2.OptionListId;
            NewAddress.AddressLine2.ResourceId = address.AddressLine2.ResourceId;
            NewAddress.AddressLine2.Modifiable = address.AddressLine2.Modifiable;
            NewAddress.AddressLine2.FieldLabel = address.AddressLine2.FieldLabel;
            NewAddress.AddressLine2.FieldName = address.AddressLine2.FieldName;
            NewAddress.AddressLine2.Tag = address.AddressLine2.Tag;

            NewAddress.City.MustBeUserOrGroupKey = address.City.MustBeUserOrGroupKey;
            NewAddress.City.MustBeUserKey = address.City.MustBeUserKey;
            NewAddress.City.MaximumCharacters = address.City.MaximumCharacters;
            NewAddress.City.MinimumCharacters = address.City.MinimumCharacters;
            NewAddress.City.Value = address.City.Value;
            NewAddress.City.Key = address.City.Key;
            NewAddress.City.OptionListDefined = address.City.OptionListDefined;
            NewAddress.City.OptionListExclusive = address.City.OptionListExclusive;
            NewAddress.City.Mandatory = address.City.Mandatory;
            NewAddress.City.OptionListId = address.City.OptionListId;
            NewAddress.City.ResourceId = address.City.ResourceId;
            NewAddress.City.Modifiable = address.City.Modifiable;
            NewAddress.City.FieldLabel = address.City.FieldLabel;
            NewAddress.City.FieldName = address.City.FieldName;
            NewAddress.City.Tag = address.City.Tag;

            NewAddress.StateProvince.MustBeUserOrGroupKey = address.StateProvince.MustBeUserOrGroupKey;
            NewAddress.StateProvince.MustBeUserKey = address.StateProvince.MustBeUserKey;
            NewAddress.StateProvince.MaximumCharacters = address.StateProvince.MaximumCharacters;
            NewAddress.StateProvince.MinimumCharacters = address.StateProvince.MinimumCharacters;
            NewAddress.StateProvince.Value = address.StateProvince.Value;
            NewAddress.StateProvince.Key = address.StateProvince.Key;
            NewAddress.StateProvince.OptionListDefined = address.StateProvince.OptionListDefined;
            NewAddress.StateProvince.OptionListExclusive = address.StateProvince.OptionListExclusive;
            NewAddress.StateProvince.Mandatory = address.StateProvince.Mandatory;
            NewAddress.StateProvince.OptionListId = address.StateProvince.OptionListId;
            NewAddress.StateProvince.ResourceId = address.StateProvince.ResourceId;
            NewAddress.StateProvince.Modifiable = address.StateProvince.Modifiable;
            NewAddress.StateProvince.FieldLabel = address.StateProvince.FieldLabel;
            NewAddress.StateProvince.FieldName = address.StateProvince.FieldName;
            NewAddress.StateProvince.Tag = address.StateProvince.Tag;

            NewAddress.ZipCode.MustBeUserOrGroupKey = address.ZipCode.MustBeUserOrGroupKey;
            NewAddress.ZipCode.MustBeUserKey = address.ZipCode.MustBeUserKey;
            NewAddress.ZipCode.MaximumCharacters = address.ZipCode.MaximumCharacters;
            NewAddress.ZipCode.MinimumCharacters = address.ZipCode.MinimumCharacters;
            NewAddress.ZipCode.Value = address.ZipCode.Value;
            NewAddress.ZipCode.Key = address.ZipCode.Key;
            NewAddress.ZipCode.OptionListDefined = address.ZipCode.OptionListDefined;
            NewAddress.ZipCode.OptionListExclusive = address.ZipCode.OptionListExclusive;
            NewAddress.ZipCode.Mandatory = address.ZipCode.Mandatory;
            NewAddress.ZipCode.OptionListId = address.ZipCode.OptionListId;
            NewAddress.ZipCode.ResourceId = address.ZipCode.ResourceId;
            NewAddress.ZipCode.Modifiable = address.ZipCode.Modifiable;
            NewAddress.ZipCode.FieldLabel = address.ZipCode.FieldLabel;
            NewAddress.ZipCode.FieldName = address.ZipCode.FieldName;
            NewAddress.ZipCode.Tag = address.ZipCode.Tag;

            NewAddress.Country.MustBeUserOrGroupKey = address.Country.MustBeUserOrGroupKey;
            NewAddress.Country.MustBeUserKey = address.Country.MustBeUserKey;
            NewAddress.Country.MaximumCharacters = address.Country.MaximumCharacters;
            NewAddress.Country.MinimumCharacters = address.Country.MinimumCharacters;
            NewAddress.Country.Value = address.Country.Value;
            NewAddress.Country.Key = address.Country.Key;
            NewAddress.Country.OptionListDefined = address.Country.OptionListDefined;
            NewAddress.Country.OptionListExclusive = address.Country.OptionListExclusive;
            NewAddress.Country.Mandatory = address.Country.Mandatory;
            NewAddress.Country.OptionListId = address.Country.OptionListId;
            NewAddress.Country.ResourceId = address.Country.ResourceId;
            NewAddress.Country.Modifiable = address.Country.Modifiable;
            NewAddress.Country.FieldLabel = address.Country.FieldLabel;
            NewAddress.Country.FieldName = address.Country.FieldName;
            NewAddress.Country.Tag = address.Country.Tag;

            // The record key is copied after all field settings, so every field is already filled
            // when the key is set.
            NewAddress.Key = address.Key;
        }

        catch (Valraria.Data.MxException ex) {
            // The message and detail are both copied from the library exception so the client can
            // show the failure without the exception crossing the service boundary.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }



        // When this is false, errMsg is set. When it is true, errMsg is null.
        return success;
    }
}
