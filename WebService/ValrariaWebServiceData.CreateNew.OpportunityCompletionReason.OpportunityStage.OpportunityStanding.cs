/*
 * Three web methods each hand a client a blank record of one kind: they construct the
 * Valraria.Data object, then a second object of the type named without qualification, and copy
 * across, field by field, each value together with its metadata (bounds, option-list settings,
 * mandatory and modifiable flags, label, field name, tag) and finally the record key. Each method
 * returns true with the filled object in its first out parameter and a null error, or false with
 * an ErrorMessage when an MxException is thrown. No state is shared between calls; every call
 * builds fresh objects, so the methods can be called in any order.
 */
using Valraria.Data;
using System.Web.Services;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// As a web method, the bool result and both out parameters travel back to the caller together
    /// in the service response, so a client checks the bool before reading either object.
    /// </summary>
    [WebMethod]
    public bool CreateNewOpportunityCompletionReason(out OpportunityCompletionReason NewOpportunityCompletionReason, out ErrorMessage errMsg)
    {
        // The result starts as true and only the catch block turns it false, so success means no
        // MxException was thrown anywhere in the try block.
        bool bRetVal = true;
        // Both out parameters must be definitely assigned on every path, including the catch path,
        // so they are set to null before anything can throw.
        NewOpportunityCompletionReason = null;
        errMsg = null;
        try
        {
            // If constructing the source record throws an MxException, the method returns false
            // with NewOpportunityCompletionReason still null, because the assignment below has not
            // run yet.
            Valraria.Data.OpportunityCompletionReason mxReason = new Valraria.Data.OpportunityCompletionReason();
            // From this point the out parameter holds the new object, so an MxException thrown
            // during the copy leaves it partly filled while the method returns false and an error.
            NewOpportunityCompletionReason = new OpportunityCompletionReason();

            // Name carries character limits and user or group key flags besides the common
            // metadata, so its block copies those first, then the value, key, option-list
            // settings, flags and labels.
            NewOpportunityCompletionReason.Name.MustBeUserOrGroupKey = mxReason.Name.MustBeUserOrGroupKey;
            NewOpportunityCompletionReason.Name.MustBeUserKey = mxReason.Name.MustBeUserKey;
            NewOpportunityCompletionReason.Name.MaximumCharacters = mxReason.Name.MaximumCharacters;
            NewOpportunityCompletionReason.Name.MinimumCharacters = mxReason.Name.MinimumCharacters;
            NewOpportunityCompletionReason.Name.Value = mxReason.Name.Value;
            NewOpportunityCompletionReason.Name.Key = mxReason.Name.Key;
            NewOpportunityCompletionReason.Name.OptionListDefined = mxReason.Name.OptionListDefined;
            NewOpportunityCompletionReason.Name.OptionListExclusive = mxReason.Name.OptionListExclusive;
            NewOpportunityCompletionReason.Name.Mandatory = mxReason.Name.Mandatory;
            NewOpportunityCompletionReason.Name.OptionListId = mxReason.Name.OptionListId;
            NewOpportunityCompletionReason.Name.ResourceId = mxReason.Name.ResourceId;
            NewOpportunityCompletionReason.Name.Modifiable = mxReason.Name.Modifiable;
            NewOpportunityCompletionReason.Name.FieldLabel = mxReason.Name.FieldLabel;
            NewOpportunityCompletionReason.Name.FieldName = mxReason.Name.FieldName;
            NewOpportunityCompletionReason.Name.Tag = mxReason.Name.Tag;

            // StatusId carries value bounds instead of character limits, so its block copies
            // Value, MaximumValue and MinimumValue before the shared key, option-list, flag and
            // label properties.
            NewOpportunityCompletionReason.StatusId.Value = mxReason.StatusId.Value;
            NewOpportunityCompletionReason.StatusId.MaximumValue = mxReason.StatusId.MaximumValue;
            NewOpportunityCompletionReason.StatusId.MinimumValue = mxReason.StatusId.MinimumValue;
            NewOpportunityCompletionReason.StatusId.Key = mxReason.StatusId.Key;
            NewOpportunityCompletionReason.StatusId.OptionListDefined = mxReason.StatusId.OptionListDefined;
            NewOpportunityCompletionReason.StatusId.OptionListExclusive = mxReason.StatusId.OptionListExclusive;
            NewOpportunityCompletionReason.StatusId.Mandatory = mxReason.StatusId.Mandatory;
            NewOpportunityCompletionReason.StatusId.OptionListId = mxReason.StatusId.OptionListId;
            NewOpportunityCompletionReason.StatusId.ResourceId = mxReason.StatusId.ResourceId;
            NewOpportunityCompletionReason.StatusId.Modifiable = mxReason.StatusId.Modifiable;
            NewOpportunityCompletionReason.StatusId.FieldLabel = mxReason.StatusId.FieldLabel;
            NewOpportunityCompletionReason.StatusId.FieldName = mxReason.StatusId.FieldName;
            NewOpportunityCompletionReason.StatusId.Tag = mxReason.StatusId.Tag;

            // The record key is copied last, after all field-level keys.
            NewOpportunityCompletionReason.Key = mxReason.Key;
        }
        catch (Valraria.Data.MxException mxe)
        {
            bRetVal = false;
            // Only MxException is caught here; any other exception leaves the method and reaches
            // the web service runtime instead of producing an ErrorMessage.
            errMsg = new ErrorMessage();
            // The caller receives both texts of the exception: ErrorDetail goes to Detail and
            // ErrorMessage goes to Message.
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }

        // Returning false pairs with a non-null errMsg; returning true pairs with a null errMsg.
        return bRetVal;
    }

    [WebMethod]
    public bool CreateNewOpportunityStage(out OpportunityStage NewOpportunityStage, out ErrorMessage errMsg)
    {
        // Same pattern as the completion reason method: true unless the catch block runs.
        bool bRetVal = true;
        // Nulling both out parameters up front satisfies definite assignment on the exception
        // path.
        NewOpportunityStage = null;
        errMsg = null;

        try
        {
            // An MxException raised while constructing the stage is caught below, and
            // NewOpportunityStage stays null.
            Valraria.Data.OpportunityStage mxStage = new Valraria.Data.OpportunityStage();
            // After this assignment a failure partway through the copy still returns the partly
            // copied stage alongside false.
            NewOpportunityStage = new OpportunityStage();

            // The Name block mirrors the one in the completion reason method, including character
            // limits and the user or group key flags.
            NewOpportunityStage.Name.MustBeUserOrGroupKey = mxStage.Name.MustBeUserOrGroupKey;
            NewOpportunityStage.Name.MustBeUserKey = mxStage.Name.MustBeUserKey;
            NewOpportunityStage.Name.MaximumCharacters = mxStage.Name.MaximumCharacters;
            NewOpportunityStage.Name.MinimumCharacters = mxStage.Name.MinimumCharacters;
            NewOpportunityStage.Name.Value = mxStage.Name.Value;
            NewOpportunityStage.Name.Key = mxStage.Name.Key;
            NewOpportunityStage.Name.OptionListDefined = mxStage.Name.OptionListDefined;
            NewOpportunityStage.Name.OptionListExclusive = mxStage.Name.OptionListExclusive;
            NewOpportunityStage.Name.Mandatory = mxStage.Name.Mandatory;
            NewOpportunityStage.Name.OptionListId = mxStage.Name.OptionListId;
            NewOpportunityStage.Name.ResourceId = mxStage.Name.ResourceId;
            NewOpportunityStage.Name.Modifiable = mxStage.Name.Modifiable;
            NewOpportunityStage.Name.FieldLabel = mxStage.Name.FieldLabel;
            NewOpportunityStage.Name.FieldName = mxStage.Name.FieldName;
            NewOpportunityStage.Name.Tag = mxStage.Name.Tag;

            // From, To and Order each copy Value plus MaximumValue and MinimumValue, then the
            // shared metadata, in the same order for all three.
            NewOpportunityStage.From.Value = mxStage.From.Value;
            NewOpportunityStage.From.MaximumValue = mxStage.From.MaximumValue;
            NewOpportunityStage.From.MinimumValue = mxStage.From.MinimumValue;
            NewOpportunityStage.From.Key = mxStage.From.Key;
            NewOpportunityStage.From.OptionListDefined = mxStage.From.OptionListDefined;
            NewOpportunityStage.From.OptionListExclusive = mxStage.From.OptionListExclusive;
            NewOpportunityStage.From.Mandatory = mxStage.From.Mandatory;
            NewOpportunityStage.From.OptionListId = mxStage.From.OptionListId;
            NewOpportunityStage.From.ResourceId = mxStage.From.ResourceId;
            NewOpportunityStage.From.Modifiable = mxStage.From.Modifiable;
            NewOpportunityStage.From.FieldLabel = mxStage.From.FieldLabel;
            NewOpportunityStage.From.FieldName = mxStage.From.FieldName;
            NewOpportunityStage.From.Tag = mxStage.From.Tag;

            // To is copied with exactly the same properties as From, so a change to one block
            // normally needs the same change in the other.
            NewOpportunityStage.To.Value = mxStage.To.Value;
            NewOpportunityStage.To.MaximumValue = mxStage.To.MaximumValue;
            NewOpportunityStage.To.MinimumValue = mxStage.To.MinimumValue;
            NewOpportunityStage.To.Key = mxStage.To.Key;
            NewOpportunityStage.To.OptionListDefined = mxStage.To.OptionListDefined;
            NewOpportunityStage.To.OptionListExclusive = mxStage.To.OptionListExclusive;
            NewOpportunityStage.To.Mandatory = mxStage.To.Mandatory;
            NewOpportunityStage.To.OptionListId = mxStage.To.OptionListId;
            NewOpportunityStage.To.ResourceId = mxStage.To.ResourceId;
            NewOpportunityStage.To.Modifiable = mxStage.To.Modifiable;
            NewOpportunityStage.To.FieldLabel = mxStage.To.FieldLabel;
            NewOpportunityStage.To.FieldName = mxStage.To.FieldName;
            NewOpportunityStage.To.Tag = mxStage.To.Tag;

            NewOpportunityStage.Order.Value = mxStage.Order.Value;
            NewOpportunityStage.Order.MaximumValue = mxStage.Order.MaximumValue;
            NewOpportunityStage.Order.MinimumValue = mxStage.Order.MinimumValue;
            NewOpportunityStage.Order.Key = mxStage.Order.Key;
            NewOpportunityStage.Order.OptionListDefined = mxStage.Order.OptionListDefined;
            NewOpportunityStage.Order.OptionListExclusive = mxStage.Order.OptionListExclusive;
            NewOpportunityStage.Order.Mandatory = mxStage.Order.Mandatory;
            NewOpportunityStage.Order.OptionListId = mxStage.Order.OptionListId;
            NewOpportunityStage.Order.ResourceId = mxStage.Order.ResourceId;
            NewOpportunityStage.Order.Modifiable = mxStage.Order.Modifiable;
            NewOpportunityStage.Order.FieldLabel = mxStage.Order.FieldLabel;
            NewOpportunityStage.Order.FieldName = mxStage.Order.FieldName;
            NewOpportunityStage.Order.Tag = mxStage.Order.Tag;

            // IsSystemStage has no bounds and no character limits; only its value and the shared
            // metadata are copied.
            NewOpportunityStage.IsSystemStage.Value = mxStage.IsSystemStage.Value;
            NewOpportunityStage.IsSystemStage.Key = mxStage.IsSystemStage.Key;
            NewOpportunityStage.IsSystemStage.OptionListDefined = mxStage.IsSystemStage.OptionListDefined;
            NewOpportunityStage.IsSystemStage.OptionListExclusive = mxStage.IsSystemStage.OptionListExclusive;
            NewOpportunityStage.IsSystemStage.Mandatory = mxStage.IsSystemStage.Mandatory;
            NewOpportunityStage.IsSystemStage.OptionListId = mxStage.IsSystemStage.OptionListId;
            NewOpportunityStage.IsSystemStage.ResourceId = mxStage.IsSystemStage.ResourceId;
            NewOpportunityStage.IsSystemStage.Modifiable = mxStage.IsSystemStage.Modifiable;
            NewOpportunityStage.IsSystemStage.FieldLabel = mxStage.IsSystemStage.FieldLabel;
            NewOpportunityStage.IsSystemStage.FieldName = mxStage.IsSystemStage.FieldName;
            NewOpportunityStage.IsSystemStage.Tag = mxStage.IsSystemStage.Tag;
            // IsOverlapping is copied as a single property of the stage rather than through a
            // field with Value and metadata.
            NewOpportunityStage.IsOverlapping = mxStage.IsOverlapping;

            // The stage key is copied last, as in the other two methods.
            NewOpportunityStage.Key = mxStage.Key;
        }
        catch (Valraria.Data.MxException mxe)
        {
            bRetVal = false;
            // The error object is created only here, so callers see errMsg as non-null exactly
            // when the result is false.
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }

        // The result reports whether the whole copy finished without an MxException.
        return bRetVal;
    }

    [WebMethod]
    public bool CreateNewOpportunityStanding(out OpportunityStanding NewOpportunityStanding, out ErrorMessage errMsg)
    {
        // The third method follows the same result and error contract as the first two.
        bool bRetVal = true;
        // Both out parameters start as null so every exit path leaves them assigned.
        NewOpportunityStanding = null;
        errMsg = null;
        try
        {
            // A failure while constructing the standing is caught below and leaves
            // NewOpportunityStanding null.
            Valraria.Data.OpportunityStanding mxStanding = new Valraria.Data.OpportunityStanding();
            // Once assigned, this object is what the caller receives, even when a later copy step
            // throws.
            NewOpportunityStanding = new OpportunityStanding();

            // The Name block repeats the same sequence as the other two methods, limits and key
            // flags included.
            NewOpportunityStanding.Name.MustBeUserOrGroupKey = mxStanding.Name.MustBeUserOrGroupKey;
            NewOpportunityStanding.Name.MustBeUserKey = mxStanding.Name.MustBeUserKey;
            NewOpportunityStanding.Name.MaximumCharacters = mxStanding.Name.MaximumCharacters;
            NewOpportunityStanding.Name.MinimumCharacters = mxStanding.Name.MinimumCharacters;
            NewOpportunityStanding.Name.Value = mxStanding.Name.Value;
            NewOpportunityStanding.Name.Key = mxStanding.Name.Key;
            NewOpportunityStanding.Name.OptionListDefined = mxStanding.Name.OptionListDefined;
            NewOpportunityStanding.Name.OptionListExclusive = mxStanding.Name.OptionListExclusive;
            NewOpportunityStanding.Name.Mandatory = mxStanding.Name.Mandatory;
            NewOpportunityStanding.Name.OptionListId = mxStanding.Name.OptionListId;
            NewOpportunityStanding.Name.ResourceId = mxStanding.Name.ResourceId;
            NewOpportunityStanding.Name.Modifiable = mxStanding.Name.Modifiable;
            NewOpportunityStanding.Name.FieldLabel = mxStanding.Name.FieldLabel;
            NewOpportunityStanding.Name.FieldName = mxStanding.Name.FieldName;
            NewOpportunityStanding.Name.Tag = mxStanding.Name.Tag;

            // Score copies Value with MaximumValue and MinimumValue and then the shared metadata.
            NewOpportunityStanding.Score.Value = mxStanding.Score.Value;
            NewOpportunityStanding.Score.MaximumValue = mxStanding.Score.MaximumValue;
            NewOpportunityStanding.Score.MinimumValue = mxStanding.Score.MinimumValue;
            NewOpportunityStanding.Score.Key = mxStanding.Score.Key;
            NewOpportunityStanding.Score.OptionListDefined = mxStanding.Score.OptionListDefined;
            NewOpportunityStanding.Score.OptionListExclusive = mxStanding.Score.OptionListExclusive;
            NewOpportunityStanding.Score.Mandatory = mxStanding.Score.Mandatory;
            NewOpportunityStanding.Score.OptionListId = mxStanding.Score.OptionListId;
            NewOpportunityStanding.Score.ResourceId = mxStanding.Score.ResourceId;
            NewOpportunityStanding.Score.Modifiable = mxStanding.Score.Modifiable;
            NewOpportunityStanding.Score.FieldLabel = mxStanding.Score.FieldLabel;
            NewOpportunityStanding.Score.FieldName = mxStanding.Score.FieldName;
            NewOpportunityStanding.Score.Tag = mxStanding.Score.Tag;

            // Selected, like IsSystemStage, has no bounds, so only its value and the shared
            // metadata are copied.
            NewOpportunityStanding.Selected.Value = mxStanding.Selected.Value;
            NewOpportunityStanding.Selected.Key = mxStanding.Selected.Key;
            NewOpportunityStanding.Selected.OptionListDefined = mxStanding.Selected.OptionListDefined;
            NewOpportunityStanding.Selected.OptionListExclusive = mxStanding.Selected.OptionListExclusive;
            NewOpportunityStanding.Selected.Mandatory = mxStanding.Selected.Mandatory;
            NewOpportunityStanding.Selected.OptionListId = mxStanding.Selected.OptionListId;
            NewOpportunityStanding.Selected.ResourceId = mxStanding.Selected.ResourceId;
            NewOpportunityStanding.Selected.Modifiable = mxStanding.Selected.Modifiable;
            NewOpportunityStanding.Selected.FieldLabel = mxStanding.Selected.FieldLabel;
            NewOpportunityStanding.Selected.FieldName = mxStanding.Selected.FieldName;
            NewOpportunityStanding.Selected.Tag = mxStanding.Selected.Tag;

            // SpecialType is copied with bounds, in the same property order as Score.
            NewOpportunityStanding.SpecialType.Value = mxStanding.SpecialType.Value;
            NewOpportunityStanding.SpecialType.MaximumValue = mxStanding.SpecialType.MaximumValue;
            NewOpportunityStanding.SpecialType.MinimumValue = mxStanding.SpecialType.MinimumValue;
            NewOpportunityStanding.SpecialType.Key = mxStanding.SpecialType.Key;
            NewOpportunityStanding.SpecialType.OptionListDefined = mxStanding.SpecialType.OptionListDefined;
            NewOpportunityStanding.SpecialType.OptionListExclusive = mxStanding.SpecialType.OptionListExclusive;
            NewOpportunityStanding.SpecialType.Mandatory = mxStanding.SpecialType.Mandatory;
            NewOpportunityStanding.SpecialType.OptionListId = mxStanding.SpecialType.OptionListId;
            NewOpportunityStanding.SpecialType.ResourceId = mxStanding.SpecialType.ResourceId;
            NewOpportunityStanding.SpecialType.Modifiable = mxStanding.SpecialType.Modifiable;
            NewOpportunityStanding.SpecialType.FieldLabel = mxStanding.SpecialType.FieldLabel;
            NewOpportunityStanding.SpecialType.FieldName = mxStanding.SpecialType.FieldName;
            NewOpportunityStanding.SpecialType.Tag = mxStanding.SpecialType.Tag;

            // The standing key is copied after all its fields.
            NewOpportunityStanding.Key = mxStanding.Key;
        }
        catch (Valraria.Data.MxException mxe)
        {
            // An MxException anywhere in the try block turns the result false and fills errMsg
            // from the exception.
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }

        // True means the standing was fully copied and errMsg is null.
        return bRetVal;
    }
}
