/*
 * Exposes web methods that each build a fresh Valraria.Data object and return a web-service
 * counterpart filled from it. The returned object carries whatever values and per-field metadata
 * the data-layer constructor set, such as limits, mandatory flags, option-list ids, labels and
 * keys. Every method follows the same sequence. It sets both out parameters to null, constructs
 * the data object inside a try, constructs the web object, and copies the properties across one by
 * one. It then either returns true, or catches an MxException, fills an ErrorMessage and returns
 * false. The methods share no state and need no call order.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;
using Valraria.Data;


/// <summary>
/// Valraria URN Data web service
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Create an new OpportunitySuccessFactor object and return it
    /// </summary>
    /// <param name="NewOpportunitySuccessFactor"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    [WebMethod]
    public bool CreateNewOpportunitySuccessFactor(out OpportunitySuccessFactor NewOpportunitySuccessFactor, out ErrorMessage errMsg)
    {
        // success starts true and is set to false only in the catch, so the method reports success
        // whenever the try block finishes without an MxException.
        bool success = true;
        // Defaults for out parameters
        NewOpportunitySuccessFactor = null;
        // C# requires every out parameter to be assigned on every path. Setting both here first
        // means the success path and the catch path both return defined values, and errMsg stays
        // null on success.
        errMsg = null;

        // Only Valraria.Data.MxException is handled below. Any other exception thrown by the
        // constructors or by the copying leaves this method and reaches the web service runtime
        // instead of becoming an ErrorMessage.
        try
        {
            // Create a new Valraria Data OpportunitySuccessFactor object
            Valraria.Data.OpportunitySuccessFactor opportunitysuccessfactorObject = new Valraria.Data.OpportunitySuccessFactor();

            // Create a new WebService OpportunitySuccessFactor object
            NewOpportunitySuccessFactor = new OpportunitySuccessFactor();

            // These writes go into NewOpportunitySuccessFactor.Name, so they depend on the
            // web-service constructor having created that nested object. If it were null, a
            // NullReferenceException would be thrown, and the catch would not turn it into an
            // ErrorMessage. Name is a text-style field with fifteen properties: two key flags,
            // character limits, value, key, option-list settings, mandatory, resource id,
            // modifiable, label, field name and tag.
            NewOpportunitySuccessFactor.Name.MustBeUserOrGroupKey = opportunitysuccessfactorObject.Name.MustBeUserOrGroupKey;
            NewOpportunitySuccessFactor.Name.MustBeUserKey = opportunitysuccessfactorObject.Name.MustBeUserKey;
            NewOpportunitySuccessFactor.Name.MaximumCharacters = opportunitysuccessfactorObject.Name.MaximumCharacters;
            NewOpportunitySuccessFactor.Name.MinimumCharacters = opportunitysuccessfactorObject.Name.MinimumCharacters;
            NewOpportunitySuccessFactor.Name.Value = opportunitysuccessfactorObject.Name.Value;
            NewOpportunitySuccessFactor.Name.Key = opportunitysuccessfactorObject.Name.Key;
            NewOpportunitySuccessFactor.Name.OptionListDefined = opportunitysuccessfactorObject.Name.OptionListDefined;
            NewOpportunitySuccessFactor.Name.OptionListExclusive = opportunitysuccessfactorObject.Name.OptionListExclusive;
            NewOpportunitySuccessFactor.Name.Mandatory = opportunitysuccessfactorObject.Name.Mandatory;
            NewOpportunitySuccessFactor.Name.OptionListId = opportunitysuccessfactorObject.Name.OptionListId;
            NewOpportunitySuccessFactor.Name.ResourceId = opportunitysuccessfactorObject.Name.ResourceId;
            NewOpportunitySuccessFactor.Name.Modifiable = opportunitysuccessfactorObject.Name.Modifiable;
            NewOpportunitySuccessFactor.Name.FieldLabel = opportunitysuccessfactorObject.Name.FieldLabel;
            NewOpportunitySuccessFactor.Name.FieldName = opportunitysuccessfactorObject.Name.FieldName;
            NewOpportunitySuccessFactor.Name.Tag = opportunitysuccessfactorObject.Name.Tag;

            // Description uses the same fifteen text-field properties as Name, in the same order.
            // A property added to that field type would have to be copied in every such block for
            // it to reach the client.
            NewOpportunitySuccessFactor.Description.MustBeUserOrGroupKey = opportunitysuccessfactorObject.Description.MustBeUserOrGroupKey;
            NewOpportunitySuccessFactor.Description.MustBeUserKey = opportunitysuccessfactorObject.Description.MustBeUserKey;
            NewOpportunitySuccessFactor.Description.MaximumCharacters = opportunitysuccessfactorObject.Description.MaximumCharacters;
            NewOpportunitySuccessFactor.Description.MinimumCharacters = opportunitysuccessfactorObject.Description.MinimumCharacters;
            NewOpportunitySuccessFactor.Description.Value = opportunitysuccessfactorObject.Description.Value;
            NewOpportunitySuccessFactor.Description.Key = opportunitysuccessfactorObject.Description.Key;
            NewOpportunitySuccessFactor.Description.OptionListDefined = opportunitysuccessfactorObject.Description.OptionListDefined;
            NewOpportunitySuccessFactor.Description.OptionListExclusive = opportunitysuccessfactorObject.Description.OptionListExclusive;
            NewOpportunitySuccessFactor.Description.Mandatory = opportunitysuccessfactorObject.Description.Mandatory;
            NewOpportunitySuccessFactor.Description.OptionListId = opportunitysuccessfactorObject.Description.OptionListId;
            NewOpportunitySuccessFactor.Description.ResourceId = opportunitysuccessfactorObject.Description.ResourceId;
            NewOpportunitySuccessFactor.Description.Modifiable = opportunitysuccessfactorObject.Description.Modifiable;
            NewOpportunitySuccessFactor.Description.FieldLabel = opportunitysuccessfactorObject.Description.FieldLabel;
            NewOpportunitySuccessFactor.Description.FieldName = opportunitysuccessfactorObject.Description.FieldName;
            NewOpportunitySuccessFactor.Description.Tag = opportunitysuccessfactorObject.Description.Tag;

            // Weight copies a different set of thirteen properties. It has Value with MaximumValue
            // and MinimumValue bounds instead of character limits, and no user or group key flags.
            // The other ten properties (key, option-list, mandatory, resource id, modifiable,
            // label, field name and tag) match the text fields.
            NewOpportunitySuccessFactor.Weight.Value = opportunitysuccessfactorObject.Weight.Value;
            NewOpportunitySuccessFactor.Weight.MaximumValue = opportunitysuccessfactorObject.Weight.MaximumValue;
            NewOpportunitySuccessFactor.Weight.MinimumValue = opportunitysuccessfactorObject.Weight.MinimumValue;
            NewOpportunitySuccessFactor.Weight.Key = opportunitysuccessfactorObject.Weight.Key;
            NewOpportunitySuccessFactor.Weight.OptionListDefined = opportunitysuccessfactorObject.Weight.OptionListDefined;
            NewOpportunitySuccessFactor.Weight.OptionListExclusive = opportunitysuccessfactorObject.Weight.OptionListExclusive;
            NewOpportunitySuccessFactor.Weight.Mandatory = opportunitysuccessfactorObject.Weight.Mandatory;
            NewOpportunitySuccessFactor.Weight.OptionListId = opportunitysuccessfactorObject.Weight.OptionListId;
            NewOpportunitySuccessFactor.Weight.ResourceId = opportunitysuccessfactorObject.Weight.ResourceId;
            NewOpportunitySuccessFactor.Weight.Modifiable = opportunitysuccessfactorObject.Weight.Modifiable;
            NewOpportunitySuccessFactor.Weight.FieldLabel = opportunitysuccessfactorObject.Weight.FieldLabel;
            NewOpportunitySuccessFactor.Weight.FieldName = opportunitysuccessfactorObject.Weight.FieldName;
            NewOpportunitySuccessFactor.Weight.Tag = opportunitysuccessfactorObject.Weight.Tag;

            // DisplayScore carries character limits and both key flags like Name, so it is copied
            // with the fifteen-property text-field set, not the value-bound set used for Weight.
            NewOpportunitySuccessFactor.DisplayScore.MustBeUserOrGroupKey = opportunitysuccessfactorObject.DisplayScore.MustBeUserOrGroupKey;
            NewOpportunitySuccessFactor.DisplayScore.MustBeUserKey = opportunitysuccessfactorObject.DisplayScore.MustBeUserKey;
            NewOpportunitySuccessFactor.DisplayScore.MaximumCharacters = opportunitysuccessfactorObject.DisplayScore.MaximumCharacters;
            NewOpportunitySuccessFactor.DisplayScore.MinimumCharacters = opportunitysuccessfactorObject.DisplayScore.MinimumCharacters;
            NewOpportunitySuccessFactor.DisplayScore.Value = opportunitysuccessfactorObject.DisplayScore.Value;
            NewOpportunitySuccessFactor.DisplayScore.Key = opportunitysuccessfactorObject.DisplayScore.Key;
            NewOpportunitySuccessFactor.DisplayScore.OptionListDefined = opportunitysuccessfactorObject.DisplayScore.OptionListDefined;
            NewOpportunitySuccessFactor.DisplayScore.OptionListExclusive = opportunitysuccessfactorObject.DisplayScore.OptionListExclusive;
            NewOpportunitySuccessFactor.DisplayScore.Mandatory = opportunitysuccessfactorObject.DisplayScore.Mandatory;
            NewOpportunitySuccessFactor.DisplayScore.OptionListId = opportunitysuccessfactorObject.DisplayScore.OptionListId;
            NewOpportunitySuccessFactor.DisplayScore.ResourceId = opportunitysuccessfactorObject.DisplayScore.ResourceId;
            NewOpportunitySuccessFactor.DisplayScore.Modifiable = opportunitysuccessfactorObject.DisplayScore.Modifiable;
            NewOpportunitySuccessFactor.DisplayScore.FieldLabel = opportunitysuccessfactorObject.DisplayScore.FieldLabel;
            NewOpportunitySuccessFactor.DisplayScore.FieldName = opportunitysuccessfactorObject.DisplayScore.FieldName;
            NewOpportunitySuccessFactor.DisplayScore.Tag = opportunitysuccessfactorObject.DisplayScore.Tag;

            // SpecialType is copied with the same thirteen-property value-bound set as Weight:
            // Value, MaximumValue, MinimumValue and the ten shared metadata properties.
            NewOpportunitySuccessFactor.SpecialType.Value = opportunitysuccessfactorObject.SpecialType.Value;
            NewOpportunitySuccessFactor.SpecialType.MaximumValue = opportunitysuccessfactorObject.SpecialType.MaximumValue;
            NewOpportunitySuccessFactor.SpecialType.MinimumValue = opportunitysuccessfactorObject.SpecialType.MinimumValue;
            NewOpportunitySuccessFactor.SpecialType.Key = opportunitysuccessfactorObject.SpecialType.Key;
            NewOpportunitySuccessFactor.SpecialType.OptionListDefined = opportunitysuccessfactorObject.SpecialType.OptionListDefined;
            NewOpportunitySuccessFactor.SpecialType.OptionListExclusive = opportunitysuccessfactorObject.SpecialType.OptionListExclusive;
            NewOpportunitySuccessFactor.SpecialType.Mandatory = opportunitysuccessfactorObject.SpecialType.Mandatory;
            NewOpportunitySuccessFactor.SpecialType.OptionListId = opportunitysuccessfactorObject.SpecialType.OptionListId;
            NewOpportunitySuccessFactor.SpecialType.ResourceId = opportunitysuccessfactorObject.SpecialType.ResourceId;
            NewOpportunitySuccessFactor.SpecialType.Modifiable = opportunitysuccessfactorObject.SpecialType.Modifiable;
            NewOpportunitySuccessFactor.SpecialType.FieldLabel = opportunitysuccessfactorObject.SpecialType.FieldLabel;
            NewOpportunitySuccessFactor.SpecialType.FieldName = opportunitysuccessfactorObject.SpecialType.FieldName;
            NewOpportunitySuccessFactor.SpecialType.Tag = opportunitysuccessfactorObject.SpecialType.Tag;

            // The array length comes from the Count of the data object's Standings collection, and
            // it replaces whatever Standings array the web constructor left. For example, Count 3
            // gives an array of length 3 filled at indexes 0, 1 and 2. Count 0 gives an empty
            // array rather than null, and the loop body never runs.
            NewOpportunitySuccessFactor.Standings = new OpportunityStanding[opportunitysuccessfactorObject.Standings.Count];
            // The same index i is used on both sides, so the returned array keeps the element
            // order of the data-layer collection.
            for (int i = 0; i < opportunitysuccessfactorObject.Standings.Count; i++)
            {
                // Every slot of a newly created reference-type array starts as null, so each
                // OpportunityStanding must be constructed here before its nested fields can be
                // written.
                NewOpportunitySuccessFactor.Standings[i] = new OpportunityStanding();
                NewOpportunitySuccessFactor.Standings[i].Name.MustBeUserOrGroupKey = opportunitysuccessfactorObject.Standings[i].Name.MustBeUserOrGroupKey;
                NewOpportunitySuccessFactor.Standings[i].Name.MustBeUserKey = opportunitysuccessfactorObject.Standings[i].Name.MustBeUserKey;
                NewOpportunitySuccessFactor.Standings[i].Name.MaximumCharacters = opportunitysuccessfactorObject.Standings[i].Name.MaximumCharacters;
                NewOpportunitySuccessFactor.Standings[i].Name.MinimumCharacters = opportunitysuccessfactorObject.Standings[i].Name.MinimumCharacters;
                NewOpportunitySuccessFactor.Standings[i].Name.Value = opportunitysuccessfactorObject.Standings[i].Name.Value;
                NewOpportunitySuccessFactor.Standings[i].Name.Key = opportunitysuccessfactorObject.Standings[i].Name.Key;
                NewOpportunitySuccessFactor.Standings[i].Name.OptionListDefined = opportunitysuccessfactorObject.Standings[i].Name.OptionListDefined;
                NewOpportunitySuccessFactor.Standings[i].Name.OptionListExclusive = opportunitysuccessfactorObject.Standings[i].Name.OptionListExclusive;
                NewOpportunitySuccessFactor.Standings[i].Name.Mandatory = opportunitysuccessfactorObject.Standings[i].Name.Mandatory;
                NewOpportunitySuccessFactor.Standings[i].Name.OptionListId = opportunitysuccessfactorObject.Standings[i].Name.OptionListId;
                NewOpportunitySuccessFactor.Standings[i].Name.ResourceId = opportunitysuccessfactorObject.Standings[i].Name.ResourceId;
                NewOpportunitySuccessFactor.Standings[i].Name.Modifiable = opportunitysuccessfactorObject.Standings[i].Name.Modifiable;
                NewOpportunitySuccessFactor.Standings[i].Name.FieldLabel = opportunitysuccessfactorObject.Standings[i].Name.FieldLabel;
                NewOpportunitySuccessFactor.Standings[i].Name.FieldName = opportunitysuccessfactorObject.Standings[i].Name.FieldName;
                NewOpportunitySuccessFactor.Standings[i].Name.Tag = opportunitysuccessfactorObject.Standings[i].Name.Tag;

                // A standing's Score is copied with the value-bound set used for Weight: Value,
                // MaximumValue, MinimumValue and the ten shared metadata properties.
                NewOpportunitySuccessFactor.Standings[i].Score.Value = opportunitysuccessfactorObject.Standings[i].Score.Value;
                NewOpportunitySuccessFactor.Standings[i].Score.MaximumValue = opportunitysuccessfactorObject.Standings[i].Score.MaximumValue;
                NewOpportunitySuccessFactor.Standings[i].Score.MinimumValue = opportunitysuccessfactorObject.Standings[i].Score.MinimumValue;
                NewOpportunitySuccessFactor.Standings[i].Score.Key = opportunitysuccessfactorObject.Standings[i].Score.Key;
                NewOpportunitySuccessFactor.Standings[i].Score.OptionListDefined = opportunitysuccessfactorObject.Standings[i].Score.OptionListDefined;
                NewOpportunitySuccessFactor.Standings[i].Score.OptionListExclusive = opportunitysuccessfactorObject.Standings[i].Score.OptionListExclusive;
                NewOpportunitySuccessFactor.Standings[i].Score.Mandatory = opportunitysuccessfactorObject.Standings[i].Score.Mandatory;
                NewOpportunitySuccessFactor.Standings[i].Score.OptionListId = opportunitysuccessfactorObject.Standings[i].Score.OptionListId;
                NewOpportunitySuccessFactor.Standings[i].Score.ResourceId = opportunitysuccessfactorObject.Standings[i].Score.ResourceId;
                NewOpportunitySuccessFactor.Standings[i].Score.Modifiable = opportunitysuccessfactorObject.Standings[i].Score.Modifiable;
                NewOpportunitySuccessFactor.Standings[i].Score.FieldLabel = opportunitysuccessfactorObject.Standings[i].Score.FieldLabel;
                NewOpportunitySuccessFactor.Standings[i].Score.FieldName = opportunitysuccessfactorObject.Standings[i].Score.FieldName;
                NewOpportunitySuccessFactor.Standings[i].Score.Tag = opportunitysuccessfactorObject.Standings[i].Score.Tag;

                // Selected copies eleven properties: its Value plus the ten shared metadata
                // properties. It has neither character limits nor value bounds, so this block is
                // shorter than the text and value-bound blocks around it.
                NewOpportunitySuccessFactor.Standings[i].Selected.Value = opportunitysuccessfactorObject.Standings[i].Selected.Value;
                NewOpportunitySuccessFactor.Standings[i].Selected.Key = opportunitysuccessfactorObject.Standings[i].Selected.Key;
                NewOpportunitySuccessFactor.Standings[i].Selected.OptionListDefined = opportunitysuccessfactorObject.Standings[i].Selected.OptionListDefined;
                NewOpportunitySuccessFactor.Standings[i].Selected.OptionListExclusive = opportunitysuccessfactorObject.Standings[i].Selected.OptionListExclusive;
                NewOpportunitySuccessFactor.Standings[i].Selected.Mandatory = opportunitysuccessfactorObject.Standings[i].Selected.Mandatory;
                NewOpportunitySuccessFactor.Standings[i].Selected.OptionListId = opportunitysuccessfactorObject.Standings[i].Selected.OptionListId;
                NewOpportunitySuccessFactor.Standings[i].Selected.ResourceId = opportunitysuccessfactorObject.Standings[i].Selected.ResourceId;
                NewOpportunitySuccessFactor.Standings[i].Selected.Modifiable = opportunitysuccessfactorObject.Standings[i].Selected.Modifiable;
                NewOpportunitySuccessFactor.Standings[i].Selected.FieldLabel = opportunitysuccessfactorObject.Standings[i].Selected.FieldLabel;
                NewOpportunitySuccessFactor.Standings[i].Selected.FieldName = opportunitysuccessfactorObject.Standings[i].Selected.FieldName;
                NewOpportunitySuccessFactor.Standings[i].Selected.Tag = opportunitysuccessfactorObject.Standings[i].Selected.Tag;

                // Each standing has its own SpecialType, separate from the factor-level
                // SpecialType copied earlier, and it is copied with the same thirteen value-bound
                // properties.
                NewOpportunitySuccessFactor.Standings[i].SpecialType.Value = opportunitysuccessfactorObject.Standings[i].SpecialType.Value;
                NewOpportunitySuccessFactor.Standings[i].SpecialType.MaximumValue = opportunitysuccessfactorObject.Standings[i].SpecialType.MaximumValue;
                NewOpportunitySuccessFactor.Standings[i].SpecialType.MinimumValue = opportunitysuccessfactorObject.Standings[i].SpecialType.MinimumValue;
                NewOpportunitySuccessFactor.Standings[i].SpecialType.Key = opportunitysuccessfactorObject.Standings[i].SpecialType.Key;
                NewOpportunitySuccessFactor.Standings[i].SpecialType.OptionListDefined = opportunitysuccessfactorObject.Standings[i].SpecialType.OptionListDefined;
                NewOpportunitySuccessFactor.Standings[i].SpecialType.OptionListExclusive = opportunitysuccessfactorObject.Standings[i].SpecialType.OptionListExclusive;
                NewOpportunitySuccessFactor.Standings[i].SpecialType.Mandatory = opportunitysuccessfactorObject.Standings[i].SpecialType.Mandatory;
                NewOpportunitySuccessFactor.Standings[i].SpecialType.OptionListId = opportunitysuccessfactorObject.Standings[i].SpecialType.OptionListId;
                NewOpportunitySuccessFactor.Standings[i].SpecialType.ResourceId = opportunitysuccessfactorObject.Standings[i].SpecialType.ResourceId;
                NewOpportunitySuccessFactor.Standings[i].SpecialType.Modifiable = opportunitysuccessfactorObject.Standings[i].SpecialType.Modifiable;
                NewOpportunitySuccessFactor.Standings[i].SpecialType.FieldLabel = opportunitysuccessfactorObject.Standings[i].SpecialType.FieldLabel;
                NewOpportunitySuccessFactor.Standings[i].SpecialType.FieldName = opportunitysuccessfactorObject.Standings[i].SpecialType.FieldName;
                NewOpportunitySuccessFactor.Standings[i].SpecialType.Tag = opportunitysuccessfactorObject.Standings[i].SpecialType.Tag;

                // The standing's own Key is copied separately from the Key values held by its
                // Name, Score, Selected and SpecialType fields.
                NewOpportunitySuccessFactor.Standings[i].Key = opportunitysuccessfactorObject.Standings[i].Key;
            }

            // The object-level Key is set after all field blocks and the Standings array. It is
            // distinct from the Key property each nested field carries.
            NewOpportunitySuccessFactor.Key = opportunitysuccessfactorObject.Key;

        }
        catch (Valraria.Data.MxException me)
        {
            // This is reached only for an MxException. The false return value, together with
            // errMsg, is how the caller learns that the object was not built.
            success = false;
            errMsg = new ErrorMessage();
            // Detail and Message come from the exception's ErrorDetail and ErrorMessage.
            // NewOpportunitySuccessFactor is not cleared here. If the data-layer constructor
            // threw, it is still null, but if the exception came after the web object was created,
            // it holds a partly copied object. Callers should therefore check the return value
            // before using it.
            errMsg.Detail = me.ErrorDetail;
            errMsg.Message = me.ErrorMessage;
        }

        // Either true with a filled object and a null errMsg, or false with errMsg set.
        return success;
    }


    /// <summary>
    /// Create an new Group object and return it
    /// </summary>
    /// <param name="NewGroup"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    [WebMethod]
    public bool CreateNewGroup(out Group NewGroup, out ErrorMessage errMsg)
    {
        // Same success flag as the other methods: it stays true unless the catch below runs.
        bool success = true;
        // Defaults for out parameters
        NewGroup = null;
        // Both out parameters get defaults before the try, so the compiler's definite-assignment
        // rule holds on the exception path too.
        errMsg = null;

        // The catch handles only MxException; other exception types propagate out of the web
        // method.
        try
        {
            // Create a new Valraria Data Group object
            Valraria.Data.Group groupObject = new Valraria.Data.Group();

            // Create a new WebService Group object
            NewGroup = new Group();

            // Group has three text fields (InternalGroupId, Name and Id), each copied with the
            // same fifteen properties, plus the object Key. There is no collection to rebuild. As
            // above, each nested field object must already exist on the new web Group for these
            // writes to succeed.
            NewGroup.InternalGroupId.MustBeUserOrGroupKey = groupObject.InternalGroupId.MustBeUserOrGroupKey;
            NewGroup.InternalGroupId.MustBeUserKey = groupObject.InternalGroupId.MustBeUserKey;
            NewGroup.InternalGroupId.MaximumCharacters = groupObject.InternalGroupId.MaximumCharacters;
            NewGroup.InternalGroupId.MinimumCharacters = groupObject.InternalGroupId.MinimumCharacters;
            NewGroup.InternalGroupId.Value = groupObject.InternalGroupId.Value;
            NewGroup.InternalGroupId.Key = groupObject.InternalGroupId.Key;
            NewGroup.InternalGroupId.OptionListDefined = groupObject.InternalGroupId.OptionListDefined;
            NewGroup.InternalGroupId.OptionListExclusive = groupObject.InternalGroupId.OptionListExclusive;
            NewGroup.InternalGroupId.Mandatory = groupObject.InternalGroupId.Mandatory;
            NewGroup.InternalGroupId.OptionListId = groupObject.InternalGroupId.OptionListId;
            NewGroup.InternalGroupId.ResourceId = groupObject.InternalGroupId.ResourceId;
            NewGroup.InternalGroupId.Modifiable = groupObject.InternalGroupId.Modifiable;
            NewGroup.InternalGroupId.FieldLabel = groupObject.InternalGroupId.FieldLabel;
            NewGroup.InternalGroupId.FieldName = groupObject.InternalGroupId.FieldName;
            NewGroup.InternalGroupId.Tag = groupObject.InternalGroupId.Tag;

            // Name uses exactly the same property list and order as InternalGroupId above, so the
            // two blocks can be checked against each other line by line.
            NewGroup.Name.MustBeUserOrGroupKey = groupObject.Name.MustBeUserOrGroupKey;
            NewGroup.Name.MustBeUserKey = groupObject.Name.MustBeUserKey;
            NewGroup.Name.MaximumCharacters = groupObject.Name.MaximumCharacters;
            NewGroup.Name.MinimumCharacters = groupObject.Name.MinimumCharacters;
            NewGroup.Name.Value = groupObject.Name.Value;
            NewGroup.Name.Key = groupObject.Name.Key;
            NewGroup.Name.OptionListDefined = groupObject.Name.OptionListDefined;
            NewGroup.Name.OptionListExclusive = groupObject.Name.OptionListExclusive;
            NewGroup.Name.Mandatory = groupObject.Name.Mandatory;
            NewGroup.Name.OptionListId = groupObject.Name.OptionListId;
            NewGroup.Name.ResourceId = groupObject.Name.ResourceId;
            NewGroup.Name.Modifiable = groupObject.Name.Modifiable;
            NewGroup.Name.FieldLabel = groupObject.Name.FieldLabel;
            NewGroup.Name.FieldName = groupObject.Name.FieldName;
            NewGroup.Name.Tag = groupObject.Name.Tag;

            // Id is a separate field from InternalGroupId, and each keeps its own metadata,
            // including its own Key and ResourceId.
            NewGroup.Id.MustBeUserOrGroupKey = groupObject.Id.MustBeUserOrGroupKey;
            NewGroup.Id.MustBeUserKey = groupObject.Id.MustBeUserKey;
            NewGroup.Id.MaximumCharacters = groupObject.Id.MaximumCharacters;
            NewGroup.Id.MinimumCharacters = groupObject.Id.MinimumCharacters;
            NewGroup.Id.Value = groupObject.Id.Value;
            NewGroup.Id.Key = groupObject.Id.Key;
            NewGroup.Id.OptionListDefined = groupObject.Id.OptionListDefined;
            NewGroup.Id.OptionListExclusive = groupObject.Id.OptionListExclusive;
            NewGroup.Id.Mandatory = groupObject.Id.Mandatory;
            NewGroup.Id.OptionListId = groupObject.Id.OptionListId;
            NewGroup.Id.ResourceId = groupObject.Id.ResourceId;
            NewGroup.Id.Modifiable = groupObject.Id.Modifiable;
            NewGroup.Id.FieldLabel = groupObject.Id.FieldLabel;
            NewGroup.Id.FieldName = groupObject.Id.FieldName;
            NewGroup.Id.Tag = groupObject.Id.Tag;

            // The object-level Key is copied last, apart from the Key on each of the three fields.
            NewGroup.Key = groupObject.Key;

        }
        catch (Valraria.Data.MxException me)
        {
            // On an MxException the method reports failure. NewGroup keeps whatever it held at the
            // throw: null if the data Group constructor threw, otherwise the object built so far.
            success = false;
            errMsg = new ErrorMessage();
            // Only the exception's ErrorDetail and ErrorMessage reach the client; nothing else
            // from the exception is copied.
            errMsg.Detail = me.ErrorDetail;
            errMsg.Message = me.ErrorMessage;
        }

        // The return value, not the nullness of NewGroup, is what tells success from failure.
        return success;
    }


    /// <summary>
    /// Create an new SecurityPermissions object and return it
    /// </summary>
    /// <param name="NewSecurityPermissions"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    [WebMethod]
    public bool CreateNewSecurityPermissions(out SecurityPermissions NewSecurityPermissions, out ErrorMessage errMsg)
    {
        // The flag starts true; only the catch sets it to false.
        bool success = true;
        // Defaults for out parameters
        NewSecurityPermissions = null;
        // errMsg stays null on the success path because nothing in the try assigns it.
        errMsg = null;

        // The pattern matches the methods above: only MxException is converted into an
        // ErrorMessage.
        try
        {
            // Create a new Valraria Data SecurityPermissions object
            Valraria.Data.SecurityPermissions securitypermissionsObject = new Valraria.Data.SecurityPermissions();

            // Create a new WebService SecurityPermissions object
            NewSecurityPermissions = new SecurityPermissions();

            // Unlike the field-based types, SecurityPermissions has no nested field objects.
            // Delete, Modify, Insert and Read are assigned as whole values, so nothing on the web
            // object needs to exist beforehand.
            NewSecurityPermissions.Delete = securitypermissionsObject.Delete;
            NewSecurityPermissions.Modify = securitypermissionsObject.Modify;
            NewSecurityPermissions.Insert = securitypermissionsObject.Insert;
            NewSecurityPermissions.Read = securitypermissionsObject.Read;
            // RightCode is copied as a single value alongside the four permission properties.
            NewSecurityPermissions.RightCode = securitypermissionsObject.RightCode;

            // The Key is copied last, as in every method here.
            NewSecurityPermissions.Key = securitypermissionsObject.Key;

        }
        catch (Valraria.Data.MxException me)
        {
            // On failure, NewSecurityPermissions is null if the data constructor threw, or the
            // partly filled object if the exception came later.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = me.ErrorDetail;
            errMsg.Message = me.ErrorMessage;
        }

        // A true result means all six properties were copied from the fresh data object.
        return success;
    }


    /// <summary>
    /// Create an new SecurityPrinting object and return it
    /// </summary>
    /// <param name="NewSecurityPrinting"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    [WebMethod]
    public bool CreateNewSecurityPrinting(out SecurityPrinting NewSecurityPrinting, out ErrorMessage errMsg)
    {
        // The success flag follows the same rule as the other methods.
        bool success = true;
        // Defaults for out parameters
        NewSecurityPrinting = null;
        // Both out parameters are defaulted so that every return path has them assigned.
        errMsg = null;

        // Only MxException is caught; anything else escapes the web method.
        try
        {
            // Create a new Valraria Data SecurityPrinting object
            Valraria.Data.SecurityPrinting securityprintingObject = new Valraria.Data.SecurityPrinting();

            // Create a new WebService SecurityPrinting object
            NewSecurityPrinting = new SecurityPrinting();

            // SecurityPrinting carries just Access and RightCode as direct values, with no nested
            // field metadata to copy.
            NewSecurityPrinting.Access = securityprintingObject.Access;
            NewSecurityPrinting.RightCode = securityprintingObject.RightCode;

            // The object Key completes the three-property copy.
            NewSecurityPrinting.Key = securityprintingObject.Key;

        }
        catch (Valraria.Data.MxException me)
        {
            // errMsg is created only here, so a non-null errMsg always comes with a false return
            // value.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = me.ErrorDetail;
            errMsg.Message = me.ErrorMessage;
        }

        // This is either true with three properties copied, or false with error text.
        return success;
    }


    /// <summary>
    /// Create an new SecurityRole object and return it
    /// </summary>
    /// <param name="NewSecurityRole"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    [WebMethod]
    public bool CreateNewSecurityRole(out SecurityRole NewSecurityRole, out ErrorMessage errMsg)
    {
        // The success flag starts true and turns false only inside the catch.
        bool success = true;
        // Defaults for out parameters
        NewSecurityRole = null;
        // These defaults satisfy C#'s definite-assignment rule for out parameters on the exception
        // path.
        errMsg = null;

        // The same MxException-only handling applies here.
        try
        {
            // Create a new Valraria Data SecurityRole object
            Valraria.Data.SecurityRole securityroleObject = new Valraria.Data.SecurityRole();

            // Create a new WebService SecurityRole object
            NewSecurityRole = new SecurityRole();

            // SecurityRole has the same shape as SecurityPrinting, Access and RightCode assigned
            // directly, so the two methods differ only in their types.
            NewSecurityRole.Access = securityroleObject.Access;
            NewSecurityRole.RightCode = securityroleObject.RightCode;

            // The Key is copied after Access and RightCode.
            NewSecurityRole.Key = securityroleObject.Key;

        }
        catch (Valraria.Data.MxException me)
        {
            // On failure, the returned object is not reset; the false return is the signal callers
            // must check.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = me.ErrorDetail;
            errMsg.Message = me.ErrorMessage;
        }

        // Returns whether the copy finished without an MxException.
        return success;
    }


    /// <summary>
    /// Create an new SecurityPrivilege object and return it
    /// </summary>
    /// <param name="NewSecurityPrivilege"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    [WebMethod]
    public bool CreateNewSecurityPrivilege(out SecurityPrivilege NewSecurityPrivilege, out ErrorMessage errMsg)
    {
        // The success flag follows the same rule as the methods above.
        bool success = true;
        // Defaults for out parameters
        NewSecurityPrivilege = null;
        // errMsg is null unless the catch runs.
        errMsg = null;

        // Exceptions other than MxException are not converted into an ErrorMessage.
        try
        {
            // Create a new Valraria Data SecurityPrivilege object
            Valraria.Data.SecurityPrivilege securityprivilegeObject = new Valraria.Data.SecurityPrivilege();

            // Create a new WebService SecurityPrivilege object
            NewSecurityPrivilege = new SecurityPrivilege();

            // SecurityPrivilege again copies only Access and RightCode as whole values, matching
            // SecurityPrinting and SecurityRole.
            NewSecurityPrivilege.Access = securityprivilegeObject.Access;
            NewSecurityPrivilege.RightCode = securityprivilegeObject.RightCode;

            // The object Key is set last.
            NewSecurityPrivilege.Key = securityprivilegeObject.Key;

        }
        catch (Valraria.Data.MxException me)
        {
            // The MxException's text is copied into a new ErrorMessage, which the SOAP client
            // receives as the out parameter.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = me.ErrorDetail;
            errMsg.Message = me.ErrorMessage;
        }

        // This is either true with Access, RightCode and Key set, or false with errMsg filled.
        return success;
    }


    /// <summary>
    /// Create an new Resource object and return it
    /// </summary>
    /// <param name="NewResource"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    [WebMethod]
    public bool CreateNewResource(out Resource NewResource, out ErrorMessage errMsg)
    {
        // The success flag stays true unless an MxException is caught.
        bool success = true;
        // Defaults for out parameters
        NewResource = null;
        // Both out parameters start as null so that each exit path has them assigned.
        errMsg = null;

        // Only MxException is handled; other exceptions leave the method.
        try
        {
            // Create a new Valraria Data Resource object
            Valraria.Data.Resource resourceObject = new Valraria.Data.Resource();

            // Create a new WebService Resource object
            NewResource = new Resource();

            // Resource mixes the two copying styles in this file. Name is a nested text field
            // copied with the fifteen-property set, so it needs Name to exist on the new web
            // Resource.
            NewResource.Name.MustBeUserOrGroupKey = resourceObject.Name.MustBeUserOrGroupKey;
            NewResource.Name.MustBeUserKey = resourceObject.Name.MustBeUserKey;
            NewResource.Name.MaximumCharacters = resourceObject.Name.MaximumCharacters;
            NewResource.Name.MinimumCharacters = resourceObject.Name.MinimumCharacters;
            NewResource.Name.Value = resourceObject.Name.Value;
            NewResource.Name.Key = resourceObject.Name.Key;
            NewResource.Name.OptionListDefined = resourceObject.Name.OptionListDefined;
            NewResource.Name.OptionListExclusive = resourceObject.Name.OptionListExclusive;
            NewResource.Name.Mandatory = resourceObject.Name.Mandatory;
            NewResource.Name.OptionListId = resourceObject.Name.OptionListId;
            NewResource.Name.ResourceId = resourceObject.Name.ResourceId;
            NewResource.Name.Modifiable = resourceObject.Name.Modifiable;
            NewResource.Name.FieldLabel = resourceObject.Name.FieldLabel;
            NewResource.Name.FieldName = resourceObject.Name.FieldName;
            NewResource.Name.Tag = resourceObject.Name.Tag;

            // Type is assigned as one value rather than property by property.
            NewResource.Type = resourceObject.Type;

            // The object Key is copied after Name and Type.
            NewResource.Key = resourceObject.Key;

        }
        catch (Valraria.Data.MxException me)
        {
            // As in the other methods, NewResource is not cleared on failure, so it may be null or
            // partly filled.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = me.ErrorDetail;
            errMsg.Message = me.ErrorMessage;
        }

        // true means Name, Type and Key were all copied; false means errMsg holds the data layer's
        // message and detail.
        return success;
    }


}
