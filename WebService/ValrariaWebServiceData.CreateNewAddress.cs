/*
 * Builds the starting state of an address for a client by creating a data-layer address and
 * copying its per-field metadata onto the service's own address type. Seven fields (Description,
 * AddressLine1, AddressLine2, City, StateProvince, ZipCode, Country) each get the same fifteen
 * properties copied, and then the record key is copied. Data-layer MxExceptions become a false
 * return plus an ErrorMessage. Each call creates its own objects, so nothing is shared between
 * calls.
 */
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
        // The MxException catch is the only place that sets this to false, so a try block that
        // finishes always leads to a true result.
        Boolean success = true;
        // C# requires both out parameters to be assigned on every path. Nulling them first means
        // errMsg stays null on success. It also means NewAddress stays null if the data-layer
        // constructor throws.
        NewAddress = null;
        errMsg = null;
        try
        {
            // The data-layer constructor is where every copied default comes from, because nothing
            // in this method sets values of its own. If this constructor throws MxException,
            // NewAddress has not been assigned yet and is returned as null.
            Valraria.Data.Address ab = new Valraria.Data.Address();
            // This is the service's own Address type, distinct from Valraria.Data.Address, and it
            // is what gets returned to the client. It is assigned before the copying starts, so an
            // MxException thrown partway through still returns it partly filled.
            NewAddress = new Address();

            //initialize with default values
            NewAddress.Description.MustBeUserOrGroupKey = ab.Description.MustBeUserOrGroupKey;
            // The field objects are dereferenced without null checks. The copy therefore depends
            // on new Address() having already created Description and the other six field objects.
            NewAddress.Description.MustBeUserKey = ab.Description.MustBeUserKey;
            NewAddress.Description.MaximumCharacters = ab.Description.MaximumCharacters;
            NewAddress.Description.MinimumCharacters = ab.Description.MinimumCharacters;
            // Value and Key are whatever the data layer gives a fresh record, and they reach the
            // client as the pre-filled contents of the field.
            NewAddress.Description.Value = ab.Description.Value;
            NewAddress.Description.Key = ab.Description.Key;
            // OptionListDefined, OptionListExclusive and OptionListId travel together. A client
            // needs all three to decide whether to offer a list and whether free text is allowed.
            NewAddress.Description.OptionListDefined = ab.Description.OptionListDefined;
            NewAddress.Description.OptionListExclusive = ab.Description.OptionListExclusive;
            NewAddress.Description.Mandatory = ab.Description.Mandatory;
            NewAddress.Description.OptionListId = ab.Description.OptionListId;
            NewAddress.Description.ResourceId = ab.Description.ResourceId;
            // Modifiable and Mandatory pass along the data layer's editing rules; this method does
            // not enforce them.
            NewAddress.Description.Modifiable = ab.Description.Modifiable;
            // FieldLabel, FieldName and Tag are copied as-is, so any localisation or naming comes
            // from the data layer.
            NewAddress.Description.FieldLabel = ab.Description.FieldLabel;
            NewAddress.Description.FieldName = ab.Description.FieldName;
            NewAddress.Description.Tag = ab.Description.Tag;

            // Each field block copies the same fifteen properties in the same order. A property
            // added to the field type needs one more line in all seven blocks, or it keeps
            // whatever new Address() gave it.
            NewAddress.AddressLine1.MustBeUserOrGroupKey = ab.AddressLine1.MustBeUserOrGroupKey;
            NewAddress.AddressLine1.MustBeUserKey = ab.AddressLine1.MustBeUserKey;
            NewAddress.AddressLine1.MaximumCharacters = ab.AddressLine1.MaximumCharacters;
            NewAddress.AddressLine1.MinimumCharacters = ab.AddressLine1.MinimumCharacters;
            NewAddress.AddressLine1.Value = ab.AddressLine1.Value;
            NewAddress.AddressLine1.Key = ab.AddressLine1.Key;
            NewAddress.AddressLine1.OptionListDefined = ab.AddressLine1.OptionListDefined;
            NewAddress.AddressLine1.OptionListExclusive = ab.AddressLine1.OptionListExclusive;
            NewAddress.AddressLine1.Mandatory = ab.AddressLine1.Mandatory;
            NewAddress.AddressLine1.OptionListId = ab.AddressLine1.OptionListId;
            NewAddress.AddressLine1.ResourceId = ab.AddressLine1.ResourceId;
            NewAddress.AddressLine1.Modifiable = ab.AddressLine1.Modifiable;
            NewAddress.AddressLine1.FieldLabel = ab.AddressLine1.FieldLabel;
            NewAddress.AddressLine1.FieldName = ab.AddressLine1.FieldName;
            NewAddress.AddressLine1.Tag = ab.AddressLine1.Tag;

            // AddressLine2 is copied exactly like AddressLine1, so it keeps its own limits and
            // Mandatory flag instead of inheriting those of the first line.
            NewAddress.AddressLine2.MustBeUserOrGroupKey = ab.AddressLine2.MustBeUserOrGroupKey;
            NewAddress.AddressLine2.MustBeUserKey = ab.AddressLine2.MustBeUserKey;
            NewAddress.AddressLine2.MaximumCharacters = ab.AddressLine2.MaximumCharacters;
            NewAddress.AddressLine2.MinimumCharacters = ab.AddressLine2.MinimumCharacters;
            NewAddress.AddressLine2.Value = ab.AddressLine2.Value;
            NewAddress.AddressLine2.Key = ab.AddressLine2.Key;
            NewAddress.AddressLine2.OptionListDefined = ab.AddressLine2.OptionListDefined;
            NewAddress.AddressLine2.OptionListExclusive = ab.AddressLine2.OptionListExclusive;
            NewAddress.AddressLine2.Mandatory = ab.AddressLine2.Mandatory;
            NewAddress.AddressLine2.OptionListId = ab.AddressLine2.OptionListId;
            NewAddress.AddressLine2.ResourceId = ab.AddressLine2.ResourceId;
            NewAddress.AddressLine2.Modifiable = ab.AddressLine2.Modifiable;
            NewAddress.AddressLine2.FieldLabel = ab.AddressLine2.FieldLabel;
            NewAddress.AddressLine2.FieldName = ab.AddressLine2.FieldName;
            NewAddress.AddressLine2.Tag = ab.AddressLine2.Tag;

            // The City block follows the same pattern; its MinimumCharacters and MaximumCharacters
            // are the range a client can check before sending data back.
            NewAddress.City.MustBeUserOrGroupKey = ab.City.MustBeUserOrGroupKey;
            NewAddress.City.MustBeUserKey = ab.City.MustBeUserKey;
            NewAddress.City.MaximumCharacters = ab.City.MaximumCharacters;
            NewAddress.City.MinimumCharacters = ab.City.MinimumCharacters;
            NewAddress.City.Value = ab.City.Value;
            NewAddress.City.Key = ab.City.Key;
            NewAddress.City.OptionListDefined = ab.City.OptionListDefined;
            NewAddress.City.OptionListExclusive = ab.City.OptionListExclusive;
            NewAddress.City.Mandatory = ab.City.Mandatory;
            NewAddress.City.OptionListId = ab.City.OptionListId;
            NewAddress.City.ResourceId = ab.City.ResourceId;
            NewAddress.City.Modifiable = ab.City.Modifiable;
            NewAddress.City.FieldLabel = ab.City.FieldLabel;
            NewAddress.City.FieldName = ab.City.FieldName;
            NewAddress.City.Tag = ab.City.Tag;

            // StateProvince carries its own option-list settings. Whether it has a list depends
            // only on what the data layer sets for this field.
            NewAddress.StateProvince.MustBeUserOrGroupKey = ab.StateProvince.MustBeUserOrGroupKey;
            NewAddress.StateProvince.MustBeUserKey = ab.StateProvince.MustBeUserKey;
            NewAddress.StateProvince.MaximumCharacters = ab.StateProvince.MaximumCharacters;
            NewAddress.StateProvince.MinimumCharacters = ab.StateProvince.MinimumCharacters;
            NewAddress.StateProvince.Value = ab.StateProvince.Value;
            NewAddress.StateProvince.Key = ab.StateProvince.Key;
            NewAddress.StateProvince.OptionListDefined = ab.StateProvince.OptionListDefined;
            NewAddress.StateProvince.OptionListExclusive = ab.StateProvince.OptionListExclusive;
            NewAddress.StateProvince.Mandatory = ab.StateProvince.Mandatory;
            NewAddress.StateProvince.OptionListId = ab.StateProvince.OptionListId;
            NewAddress.StateProvince.ResourceId = ab.StateProvince.ResourceId;
            NewAddress.StateProvince.Modifiable = ab.StateProvince.Modifiable;
            NewAddress.StateProvince.FieldLabel = ab.StateProvince.FieldLabel;
            NewAddress.StateProvince.FieldName = ab.StateProvince.FieldName;
            NewAddress.StateProvince.Tag = ab.StateProvince.Tag;

            // ZipCode limits are copied as given, so any format rule beyond the character counts
            // lives outside this method.
            NewAddress.ZipCode.MustBeUserOrGroupKey = ab.ZipCode.MustBeUserOrGroupKey;
            NewAddress.ZipCode.MustBeUserKey = ab.ZipCode.MustBeUserKey;
            NewAddress.ZipCode.MaximumCharacters = ab.ZipCode.MaximumCharacters;
            NewAddress.ZipCode.MinimumCharacters = ab.ZipCode.MinimumCharacters;
            NewAddress.ZipCode.Value = ab.ZipCode.Value;
            NewAddress.ZipCode.Key = ab.ZipCode.Key;
            NewAddress.ZipCode.OptionListDefined = ab.ZipCode.OptionListDefined;
            NewAddress.ZipCode.OptionListExclusive = ab.ZipCode.OptionListExclusive;
            NewAddress.ZipCode.Mandatory = ab.ZipCode.Mandatory;
            NewAddress.ZipCode.OptionListId = ab.ZipCode.OptionListId;
            NewAddress.ZipCode.ResourceId = ab.ZipCode.ResourceId;
            NewAddress.ZipCode.Modifiable = ab.ZipCode.Modifiable;
            NewAddress.ZipCode.FieldLabel = ab.ZipCode.FieldLabel;
            NewAddress.ZipCode.FieldName = ab.ZipCode.FieldName;
            NewAddress.ZipCode.Tag = ab.ZipCode.Tag;

            // Country is the last field block. An MxException in any earlier block stops the
            // copying before it reaches this one.
            NewAddress.Country.MustBeUserOrGroupKey = ab.Country.MustBeUserOrGroupKey;
            NewAddress.Country.MustBeUserKey = ab.Country.MustBeUserKey;
            NewAddress.Country.MaximumCharacters = ab.Country.MaximumCharacters;
            NewAddress.Country.MinimumCharacters = ab.Country.MinimumCharacters;
            NewAddress.Country.Value = ab.Country.Value;
            NewAddress.Country.Key = ab.Country.Key;
            NewAddress.Country.OptionListDefined = ab.Country.OptionListDefined;
            NewAddress.Country.OptionListExclusive = ab.Country.OptionListExclusive;
            NewAddress.Country.Mandatory = ab.Country.Mandatory;
            NewAddress.Country.OptionListId = ab.Country.OptionListId;
            NewAddress.Country.ResourceId = ab.Country.ResourceId;
            NewAddress.Country.Modifiable = ab.Country.Modifiable;
            NewAddress.Country.FieldLabel = ab.Country.FieldLabel;
            NewAddress.Country.FieldName = ab.Country.FieldName;
            NewAddress.Country.Tag = ab.Country.Tag;

            // The record-level key is copied only after every field block. It is therefore left
            // unset whenever the copying stops early.
            NewAddress.Key = ab.Key;
        }

        catch (Valraria.Data.MxException ex) {
            // Only the data layer's MxException is turned into a result here; the exception itself
            // is neither rethrown nor logged.
            success = false;
            // An ErrorMessage object exists only on this path, so a caller can treat a non-null
            // errMsg the same as a false return.
            errMsg = new ErrorMessage();
            // Only ErrorDetail and ErrorMessage leave the service; the exception type and stack
            // trace do not reach the client.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }



        // There are two outcomes. On success the result is true with a fully copied NewAddress and
        // a null errMsg. On failure it is false with errMsg filled, and NewAddress is either null
        // or partly filled.
        return success;
    }
}
