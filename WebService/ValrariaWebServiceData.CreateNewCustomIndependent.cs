/*
 * Builds a new SDK CustomIndependent with its parameterless constructor and hands its state to a
 * SOAP caller as the service's own CustomIndependent type. It does this by copying every field
 * object property by property, thirty-one field groups plus the object-level Key. The one web
 * method takes no input. A Boolean result and two out parameters carry the outcome: the filled
 * object on success, or an ErrorMessage built from an MxException on failure. Control runs
 * straight through: construct the SDK object, construct the service object, assign each group in a
 * fixed order, then return. Nothing is kept between calls, so each request works only on the two
 * objects it creates itself.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

using Valraria.Data;

/// <summary>
/// Purpose: Implements interface used to promote Valraria SDK classes to the Web
/// Version: 10.5
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// Exposes the method as a SOAP operation of this ASMX service. The Boolean return value and
    /// both out parameters are serialized into the response message, so a client receives all three
    /// from one call.
    /// </summary>
    [WebMethod]
    public Boolean CreateNewCustomIndependent(out CustomIndependent NewCustomIndependent, out ErrorMessage errMsg)
    {
      // Starts as true, and only the MxException handler sets it to false. Any run that reaches
      // the return without entering that handler therefore reports success.
      Boolean success = true;
      // C# requires every out parameter to be assigned before the method returns. Assigning both
      // before the try keeps that rule on the catch path, where the copying may have stopped at
      // any point.
      NewCustomIndependent = null;
      // Left null unless the handler replaces it, so on every path that returns, errMsg is
      // non-null exactly when the result is false.
      errMsg = null;
      try
      {
        // The SDK object is the only data source. Because the method has no inputs, the returned
        // values are whatever this constructor leaves in the field objects. If the constructor
        // throws MxException, NewCustomIndependent is still null when false is returned.
        Valraria.Data.CustomIndependent obj = new Valraria.Data.CustomIndependent();
        // This is the service's own CustomIndependent type, not Valraria.Data.CustomIndependent.
        // Every field object below, from CustomId to LastModifyDate, is written to without being
        // created here, so this constructor must create all of them. A null one throws
        // NullReferenceException, and the catch below does not handle that.
        NewCustomIndependent = new CustomIndependent();
    // From here on each field group follows one pattern: each property of the SDK field object is
    // read and written to the same-named property of the service field object. Text groups
    // (CustomId, Creator, Owner, ReadAccess, ApplicationId, Name, Description, Text1 to Text4,
    // ModifiedBy) have fifteen assignments. These are the two MustBe flags, the two character
    // limits, Value, and then the ten settings every group shares, Key through Tag.
    NewCustomIndependent.CustomId.MustBeUserOrGroupKey = obj.CustomId.MustBeUserOrGroupKey;
    NewCustomIndependent.CustomId.MustBeUserKey = obj.CustomId.MustBeUserKey;
    // The limits are assigned before Value in every text group. Property setters can run code, so
    // moving Value ahead of them is only harmless if the service type stores these properties
    // without checks.
    NewCustomIndependent.CustomId.MaximumCharacters = obj.CustomId.MaximumCharacters;
    // The method checks nothing itself. If the SDK reported MinimumCharacters 10 and
    // MaximumCharacters 5, both numbers would be passed on unchanged.
    NewCustomIndependent.CustomId.MinimumCharacters = obj.CustomId.MinimumCharacters;
    NewCustomIndependent.CustomId.Value = obj.CustomId.Value;
    // This is the field group's own Key, separate from the object-level Key assigned at the end of
    // the try block.
    NewCustomIndependent.CustomId.Key = obj.CustomId.Key;
    // The three option-list properties (OptionListDefined, OptionListExclusive, OptionListId) are
    // copied as separate assignments in every group, so a new group needs all three to match the
    // others.
    NewCustomIndependent.CustomId.OptionListDefined = obj.CustomId.OptionListDefined;
    NewCustomIndependent.CustomId.OptionListExclusive = obj.CustomId.OptionListExclusive;
    NewCustomIndependent.CustomId.Mandatory = obj.CustomId.Mandatory;
    NewCustomIndependent.CustomId.OptionListId = obj.CustomId.OptionListId;
    NewCustomIndependent.CustomId.ResourceId = obj.CustomId.ResourceId;
    NewCustomIndependent.CustomId.Modifiable = obj.CustomId.Modifiable;
    NewCustomIndependent.CustomId.FieldLabel = obj.CustomId.FieldLabel;
    NewCustomIndependent.CustomId.FieldName = obj.CustomId.FieldName;
    // Tag closes every group. When a property is added to a field type, it has to be added to each
    // group of that type below; otherwise that group keeps whatever the service constructor left
    // in it.
    NewCustomIndependent.CustomId.Tag = obj.CustomId.Tag;
    // Number groups (CustomNumber and Number1 to Number8) have thirteen assignments. Value,
    // MaximumValue and MinimumValue take the place of the MustBe flags and character limits,
    // followed by the same ten shared settings.
    NewCustomIndependent.CustomNumber.Value = obj.CustomNumber.Value;
    // Here Value is written before its bounds, the reverse of the text groups' order. If the
    // service type's setters validated Value against the bounds, this order would decide which
    // bounds that check sees.
    NewCustomIndependent.CustomNumber.MaximumValue = obj.CustomNumber.MaximumValue;
    NewCustomIndependent.CustomNumber.MinimumValue = obj.CustomNumber.MinimumValue;
    NewCustomIndependent.CustomNumber.Key = obj.CustomNumber.Key;
    NewCustomIndependent.CustomNumber.OptionListDefined = obj.CustomNumber.OptionListDefined;
    NewCustomIndependent.CustomNumber.OptionListExclusive = obj.CustomNumber.OptionListExclusive;
    // Mandatory, like every shared setting, is passed through as read; the method does not decide
    // whether a field must be filled.
    NewCustomIndependent.CustomNumber.Mandatory = obj.CustomNumber.Mandatory;
    NewCustomIndependent.CustomNumber.OptionListId = obj.CustomNumber.OptionListId;
    NewCustomIndependent.CustomNumber.ResourceId = obj.CustomNumber.ResourceId;
    NewCustomIndependent.CustomNumber.Modifiable = obj.CustomNumber.Modifiable;
    NewCustomIndependent.CustomNumber.FieldLabel = obj.CustomNumber.FieldLabel;
    NewCustomIndependent.CustomNumber.FieldName = obj.CustomNumber.FieldName;
    NewCustomIndependent.CustomNumber.Tag = obj.CustomNumber.Tag;
    // Creator uses the text pattern exactly, so a change to that pattern must be repeated here and
    // in the other eleven text groups.
    NewCustomIndependent.Creator.MustBeUserOrGroupKey = obj.Creator.MustBeUserOrGroupKey;
    NewCustomIndependent.Creator.MustBeUserKey = obj.Creator.MustBeUserKey;
    NewCustomIndependent.Creator.MaximumCharacters = obj.Creator.MaximumCharacters;
    NewCustomIndependent.Creator.MinimumCharacters = obj.Creator.MinimumCharacters;
    NewCustomIndependent.Creator.Value = obj.Creator.Value;
    NewCustomIndependent.Creator.Key = obj.Creator.Key;
    NewCustomIndependent.Creator.OptionListDefined = obj.Creator.OptionListDefined;
    NewCustomIndependent.Creator.OptionListExclusive = obj.Creator.OptionListExclusive;
    NewCustomIndependent.Creator.Mandatory = obj.Creator.Mandatory;
    NewCustomIndependent.Creator.OptionListId = obj.Creator.OptionListId;
    NewCustomIndependent.Creator.ResourceId = obj.Creator.ResourceId;
    NewCustomIndependent.Creator.Modifiable = obj.Creator.Modifiable;
    NewCustomIndependent.Creator.FieldLabel = obj.Creator.FieldLabel;
    NewCustomIndependent.Creator.FieldName = obj.Creator.FieldName;
    NewCustomIndependent.Creator.Tag = obj.Creator.Tag;
    // Date groups (CreationDate, Date1 to Date4, LastModifyDate) have fifteen assignments:
    // NullPossible, TimeValue, DateValue and Value, then MxDateTimePattern, then the ten shared
    // settings.
    NewCustomIndependent.CreationDate.NullPossible = obj.CreationDate.NullPossible;
    // TimeValue, DateValue and Value are each read from the SDK object; none is computed here.
    // Value is written last of the three, so if the service type's setters derive the parts from
    // one another, Value's setter has the final say.
    NewCustomIndependent.CreationDate.TimeValue = obj.CreationDate.TimeValue;
    NewCustomIndependent.CreationDate.DateValue = obj.CreationDate.DateValue;
    NewCustomIndependent.CreationDate.Value = obj.CreationDate.Value;
    // Unlike every other property in the method, MxDateTimePattern is not read from the SDK field
    // object but from a static member of Valraria.Data.MxDateTime. All six date groups therefore
    // get the same pattern, whatever obj's date fields hold.
    NewCustomIndependent.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
    NewCustomIndependent.CreationDate.Key = obj.CreationDate.Key;
    NewCustomIndependent.CreationDate.OptionListDefined = obj.CreationDate.OptionListDefined;
    NewCustomIndependent.CreationDate.OptionListExclusive = obj.CreationDate.OptionListExclusive;
    NewCustomIndependent.CreationDate.Mandatory = obj.CreationDate.Mandatory;
    NewCustomIndependent.CreationDate.OptionListId = obj.CreationDate.OptionListId;
    NewCustomIndependent.CreationDate.ResourceId = obj.CreationDate.ResourceId;
    NewCustomIndependent.CreationDate.Modifiable = obj.CreationDate.Modifiable;
    NewCustomIndependent.CreationDate.FieldLabel = obj.CreationDate.FieldLabel;
    NewCustomIndependent.CreationDate.FieldName = obj.CreationDate.FieldName;
    NewCustomIndependent.CreationDate.Tag = obj.CreationDate.Tag;
    // Each property is read from obj at the moment of its assignment. If a getter throws
    // MxException partway through, earlier groups keep their copied values and later ones keep the
    // service constructor's values. That partly filled object is what NewCustomIndependent holds
    // when false is returned.
    NewCustomIndependent.Owner.MustBeUserOrGroupKey = obj.Owner.MustBeUserOrGroupKey;
    NewCustomIndependent.Owner.MustBeUserKey = obj.Owner.MustBeUserKey;
    NewCustomIndependent.Owner.MaximumCharacters = obj.Owner.MaximumCharacters;
    NewCustomIndependent.Owner.MinimumCharacters = obj.Owner.MinimumCharacters;
    NewCustomIndependent.Owner.Value = obj.Owner.Value;
    NewCustomIndependent.Owner.Key = obj.Owner.Key;
    NewCustomIndependent.Owner.OptionListDefined = obj.Owner.OptionListDefined;
    NewCustomIndependent.Owner.OptionListExclusive = obj.Owner.OptionListExclusive;
    NewCustomIndependent.Owner.Mandatory = obj.Owner.Mandatory;
    NewCustomIndependent.Owner.OptionListId = obj.Owner.OptionListId;
    NewCustomIndependent.Owner.ResourceId = obj.Owner.ResourceId;
    NewCustomIndependent.Owner.Modifiable = obj.Owner.Modifiable;
    NewCustomIndependent.Owner.FieldLabel = obj.Owner.FieldLabel;
    NewCustomIndependent.Owner.FieldName = obj.Owner.FieldName;
    NewCustomIndependent.Owner.Tag = obj.Owner.Tag;
    // ReadAccess gets the full text pattern. Its MustBeUserOrGroupKey and MustBeUserKey flags are
    // copied as plain values, and the method applies neither of them.
    NewCustomIndependent.ReadAccess.MustBeUserOrGroupKey = obj.ReadAccess.MustBeUserOrGroupKey;
    NewCustomIndependent.ReadAccess.MustBeUserKey = obj.ReadAccess.MustBeUserKey;
    NewCustomIndependent.ReadAccess.MaximumCharacters = obj.ReadAccess.MaximumCharacters;
    NewCustomIndependent.ReadAccess.MinimumCharacters = obj.ReadAccess.MinimumCharacters;
    NewCustomIndependent.ReadAccess.Value = obj.ReadAccess.Value;
    NewCustomIndependent.ReadAccess.Key = obj.ReadAccess.Key;
    NewCustomIndependent.ReadAccess.OptionListDefined = obj.ReadAccess.OptionListDefined;
    NewCustomIndependent.ReadAccess.OptionListExclusive = obj.ReadAccess.OptionListExclusive;
    NewCustomIndependent.ReadAccess.Mandatory = obj.ReadAccess.Mandatory;
    NewCustomIndependent.ReadAccess.OptionListId = obj.ReadAccess.OptionListId;
    NewCustomIndependent.ReadAccess.ResourceId = obj.ReadAccess.ResourceId;
    NewCustomIndependent.ReadAccess.Modifiable = obj.ReadAccess.Modifiable;
    NewCustomIndependent.ReadAccess.FieldLabel = obj.ReadAccess.FieldLabel;
    NewCustomIndependent.ReadAccess.FieldName = obj.ReadAccess.FieldName;
    NewCustomIndependent.ReadAccess.Tag = obj.ReadAccess.Tag;
    // A null on the SDK side, such as a null FieldLabel, Tag or Value, is assigned as is; the
    // method substitutes nothing for it.
    NewCustomIndependent.ApplicationId.MustBeUserOrGroupKey = obj.ApplicationId.MustBeUserOrGroupKey;
    NewCustomIndependent.ApplicationId.MustBeUserKey = obj.ApplicationId.MustBeUserKey;
    NewCustomIndependent.ApplicationId.MaximumCharacters = obj.ApplicationId.MaximumCharacters;
    NewCustomIndependent.ApplicationId.MinimumCharacters = obj.ApplicationId.MinimumCharacters;
    NewCustomIndependent.ApplicationId.Value = obj.ApplicationId.Value;
    NewCustomIndependent.ApplicationId.Key = obj.ApplicationId.Key;
    NewCustomIndependent.ApplicationId.OptionListDefined = obj.ApplicationId.OptionListDefined;
    NewCustomIndependent.ApplicationId.OptionListExclusive = obj.ApplicationId.OptionListExclusive;
    NewCustomIndependent.ApplicationId.Mandatory = obj.ApplicationId.Mandatory;
    NewCustomIndependent.ApplicationId.OptionListId = obj.ApplicationId.OptionListId;
    NewCustomIndependent.ApplicationId.ResourceId = obj.ApplicationId.ResourceId;
    NewCustomIndependent.ApplicationId.Modifiable = obj.ApplicationId.Modifiable;
    NewCustomIndependent.ApplicationId.FieldLabel = obj.ApplicationId.FieldLabel;
    NewCustomIndependent.ApplicationId.FieldName = obj.ApplicationId.FieldName;
    NewCustomIndependent.ApplicationId.Tag = obj.ApplicationId.Tag;
    // Name and Description repeat the text pattern with only the group name changed, so the
    // fifteen property names must match those of CustomId line for line.
    NewCustomIndependent.Name.MustBeUserOrGroupKey = obj.Name.MustBeUserOrGroupKey;
    NewCustomIndependent.Name.MustBeUserKey = obj.Name.MustBeUserKey;
    NewCustomIndependent.Name.MaximumCharacters = obj.Name.MaximumCharacters;
    NewCustomIndependent.Name.MinimumCharacters = obj.Name.MinimumCharacters;
    NewCustomIndependent.Name.Value = obj.Name.Value;
    NewCustomIndependent.Name.Key = obj.Name.Key;
    NewCustomIndependent.Name.OptionListDefined = obj.Name.OptionListDefined;
    NewCustomIndependent.Name.OptionListExclusive = obj.Name.OptionListExclusive;
    NewCustomIndependent.Name.Mandatory = obj.Name.Mandatory;
    NewCustomIndependent.Name.OptionListId = obj.Name.OptionListId;
    NewCustomIndependent.Name.ResourceId = obj.Name.ResourceId;
    NewCustomIndependent.Name.Modifiable = obj.Name.Modifiable;
    NewCustomIndependent.Name.FieldLabel = obj.Name.FieldLabel;
    NewCustomIndependent.Name.FieldName = obj.Name.FieldName;
    NewCustomIndependent.Name.Tag = obj.Name.Tag;
    NewCustomIndependent.Description.MustBeUserOrGroupKey = obj.Description.MustBeUserOrGroupKey;
    NewCustomIndependent.Description.MustBeUserKey = obj.Description.MustBeUserKey;
    NewCustomIndependent.Description.MaximumCharacters = obj.Description.MaximumCharacters;
    NewCustomIndependent.Description.MinimumCharacters = obj.Description.MinimumCharacters;
    NewCustomIndependent.Description.Value = obj.Description.Value;
    NewCustomIndependent.Description.Key = obj.Description.Key;
    NewCustomIndependent.Description.OptionListDefined = obj.Description.OptionListDefined;
    NewCustomIndependent.Description.OptionListExclusive = obj.Description.OptionListExclusive;
    NewCustomIndependent.Description.Mandatory = obj.Description.Mandatory;
    NewCustomIndependent.Description.OptionListId = obj.Description.OptionListId;
    NewCustomIndependent.Description.ResourceId = obj.Description.ResourceId;
    NewCustomIndependent.Description.Modifiable = obj.Description.Modifiable;
    NewCustomIndependent.Description.FieldLabel = obj.Description.FieldLabel;
    NewCustomIndependent.Description.FieldName = obj.Description.FieldName;
    NewCustomIndependent.Description.Tag = obj.Description.Tag;
    // FieldName and FieldLabel are copied for each group. Each numbered group keeps the SDK's own
    // name and label rather than one built here from the group name.
    NewCustomIndependent.Text1.MustBeUserOrGroupKey = obj.Text1.MustBeUserOrGroupKey;
    NewCustomIndependent.Text1.MustBeUserKey = obj.Text1.MustBeUserKey;
    NewCustomIndependent.Text1.MaximumCharacters = obj.Text1.MaximumCharacters;
    NewCustomIndependent.Text1.MinimumCharacters = obj.Text1.MinimumCharacters;
    NewCustomIndependent.Text1.Value = obj.Text1.Value;
    NewCustomIndependent.Text1.Key = obj.Text1.Key;
    NewCustomIndependent.Text1.OptionListDefined = obj.Text1.OptionListDefined;
    NewCustomIndependent.Text1.OptionListExclusive = obj.Text1.OptionListExclusive;
    NewCustomIndependent.Text1.Mandatory = obj.Text1.Mandatory;
    NewCustomIndependent.Text1.OptionListId = obj.Text1.OptionListId;
    NewCustomIndependent.Text1.ResourceId = obj.Text1.ResourceId;
    NewCustomIndependent.Text1.Modifiable = obj.Text1.Modifiable;
    NewCustomIndependent.Text1.FieldLabel = obj.Text1.FieldLabel;
    NewCustomIndependent.Text1.FieldName = obj.Text1.FieldName;
    NewCustomIndependent.Text1.Tag = obj.Text1.Tag;
    // Text2 to Text4 differ from Text1 only in the group they read and write. A group copied by
    // editing a neighbour must have both sides of every line changed, or it will read another
    // group's values.
    NewCustomIndependent.Text2.MustBeUserOrGroupKey = obj.Text2.MustBeUserOrGroupKey;
    NewCustomIndependent.Text2.MustBeUserKey = obj.Text2.MustBeUserKey;
    NewCustomIndependent.Text2.MaximumCharacters = obj.Text2.MaximumCharacters;
    NewCustomIndependent.Text2.MinimumCharacters = obj.Text2.MinimumCharacters;
    NewCustomIndependent.Text2.Value = obj.Text2.Value;
    NewCustomIndependent.Text2.Key = obj.Text2.Key;
    NewCustomIndependent.Text2.OptionListDefined = obj.Text2.OptionListDefined;
    NewCustomIndependent.Text2.OptionListExclusive = obj.Text2.OptionListExclusive;
    NewCustomIndependent.Text2.Mandatory = obj.Text2.Mandatory;
    NewCustomIndependent.Text2.OptionListId = obj.Text2.OptionListId;
    NewCustomIndependent.Text2.ResourceId = obj.Text2.ResourceId;
    NewCustomIndependent.Text2.Modifiable = obj.Text2.Modifiable;
    NewCustomIndependent.Text2.FieldLabel = obj.Text2.FieldLabel;
    NewCustomIndependent.Text2.FieldName = obj.Text2.FieldName;
    NewCustomIndependent.Text2.Tag = obj.Text2.Tag;
    NewCustomIndependent.Text3.MustBeUserOrGroupKey = obj.Text3.MustBeUserOrGroupKey;
    NewCustomIndependent.Text3.MustBeUserKey = obj.Text3.MustBeUserKey;
    NewCustomIndependent.Text3.MaximumCharacters = obj.Text3.MaximumCharacters;
    NewCustomIndependent.Text3.MinimumCharacters = obj.Text3.MinimumCharacters;
    NewCustomIndependent.Text3.Value = obj.Text3.Value;
    NewCustomIndependent.Text3.Key = obj.Text3.Key;
    NewCustomIndependent.Text3.OptionListDefined = obj.Text3.OptionListDefined;
    NewCustomIndependent.Text3.OptionListExclusive = obj.Text3.OptionListExclusive;
    NewCustomIndependent.Text3.Mandatory = obj.Text3.Mandatory;
    NewCustomIndependent.Text3.OptionListId = obj.Text3.OptionListId;
    NewCustomIndependent.Text3.ResourceId = obj.Text3.ResourceId;
    NewCustomIndependent.Text3.Modifiable = obj.Text3.Modifiable;
    NewCustomIndependent.Text3.FieldLabel = obj.Text3.FieldLabel;
    NewCustomIndependent.Text3.FieldName = obj.Text3.FieldName;
    NewCustomIndependent.Text3.Tag = obj.Text3.Tag;
    NewCustomIndependent.Text4.MustBeUserOrGroupKey = obj.Text4.MustBeUserOrGroupKey;
    NewCustomIndependent.Text4.MustBeUserKey = obj.Text4.MustBeUserKey;
    NewCustomIndependent.Text4.MaximumCharacters = obj.Text4.MaximumCharacters;
    NewCustomIndependent.Text4.MinimumCharacters = obj.Text4.MinimumCharacters;
    NewCustomIndependent.Text4.Value = obj.Text4.Value;
    NewCustomIndependent.Text4.Key = obj.Text4.Key;
    NewCustomIndependent.Text4.OptionListDefined = obj.Text4.OptionListDefined;
    NewCustomIndependent.Text4.OptionListExclusive = obj.Text4.OptionListExclusive;
    NewCustomIndependent.Text4.Mandatory = obj.Text4.Mandatory;
    NewCustomIndependent.Text4.OptionListId = obj.Text4.OptionListId;
    NewCustomIndependent.Text4.ResourceId = obj.Text4.ResourceId;
    NewCustomIndependent.Text4.Modifiable = obj.Text4.Modifiable;
    NewCustomIndependent.Text4.FieldLabel = obj.Text4.FieldLabel;
    NewCustomIndependent.Text4.FieldName = obj.Text4.FieldName;
    NewCustomIndependent.Text4.Tag = obj.Text4.Tag;
    // Number1 to Number8 use the same thirteen property names as CustomNumber, so all nine number
    // groups are filled the same way.
    NewCustomIndependent.Number1.Value = obj.Number1.Value;
    NewCustomIndependent.Number1.MaximumValue = obj.Number1.MaximumValue;
    NewCustomIndependent.Number1.MinimumValue = obj.Number1.MinimumValue;
    NewCustomIndependent.Number1.Key = obj.Number1.Key;
    NewCustomIndependent.Number1.OptionListDefined = obj.Number1.OptionListDefined;
    NewCustomIndependent.Number1.OptionListExclusive = obj.Number1.OptionListExclusive;
    NewCustomIndependent.Number1.Mandatory = obj.Number1.Mandatory;
    NewCustomIndependent.Number1.OptionListId = obj.Number1.OptionListId;
    NewCustomIndependent.Number1.ResourceId = obj.Number1.ResourceId;
    NewCustomIndependent.Number1.Modifiable = obj.Number1.Modifiable;
    NewCustomIndependent.Number1.FieldLabel = obj.Number1.FieldLabel;
    NewCustomIndependent.Number1.FieldName = obj.Number1.FieldName;
    NewCustomIndependent.Number1.Tag = obj.Number1.Tag;
    NewCustomIndependent.Number2.Value = obj.Number2.Value;
    NewCustomIndependent.Number2.MaximumValue = obj.Number2.MaximumValue;
    NewCustomIndependent.Number2.MinimumValue = obj.Number2.MinimumValue;
    NewCustomIndependent.Number2.Key = obj.Number2.Key;
    NewCustomIndependent.Number2.OptionListDefined = obj.Number2.OptionListDefined;
    NewCustomIndependent.Number2.OptionListExclusive = obj.Number2.OptionListExclusive;
    NewCustomIndependent.Number2.Mandatory = obj.Number2.Mandatory;
    NewCustomIndependent.Number2.OptionListId = obj.Number2.OptionListId;
    NewCustomIndependent.Number2.ResourceId = obj.Number2.ResourceId;
    NewCustomIndependent.Number2.Modifiable = obj.Number2.Modifiable;
    NewCustomIndependent.Number2.FieldLabel = obj.Number2.FieldLabel;
    NewCustomIndependent.Number2.FieldName = obj.Number2.FieldName;
    NewCustomIndependent.Number2.Tag = obj.Number2.Tag;
    NewCustomIndependent.Number3.Value = obj.Number3.Value;
    NewCustomIndependent.Number3.MaximumValue = obj.Number3.MaximumValue;
    NewCustomIndependent.Number3.MinimumValue = obj.Number3.MinimumValue;
    NewCustomIndependent.Number3.Key = obj.Number3.Key;
    NewCustomIndependent.Number3.OptionListDefined = obj.Number3.OptionListDefined;
    NewCustomIndependent.Number3.OptionListExclusive = obj.Number3.OptionListExclusive;
    NewCustomIndependent.Number3.Mandatory = obj.Number3.Mandatory;
    NewCustomIndependent.Number3.OptionListId = obj.Number3.OptionListId;
    NewCustomIndependent.Number3.ResourceId = obj.Number3.ResourceId;
    NewCustomIndependent.Number3.Modifiable = obj.Number3.Modifiable;
    NewCustomIndependent.Number3.FieldLabel = obj.Number3.FieldLabel;
    NewCustomIndependent.Number3.FieldName = obj.Number3.FieldName;
    NewCustomIndependent.Number3.Tag = obj.Number3.Tag;
    // The numbered groups run in ascending order, but the order between groups carries no meaning
    // beyond deciding which groups are already filled if a getter throws partway.
    NewCustomIndependent.Number4.Value = obj.Number4.Value;
    NewCustomIndependent.Number4.MaximumValue = obj.Number4.MaximumValue;
    NewCustomIndependent.Number4.MinimumValue = obj.Number4.MinimumValue;
    NewCustomIndependent.Number4.Key = obj.Number4.Key;
    NewCustomIndependent.Number4.OptionListDefined = obj.Number4.OptionListDefined;
    NewCustomIndependent.Number4.OptionListExclusive = obj.Number4.OptionListExclusive;
    NewCustomIndependent.Number4.Mandatory = obj.Number4.Mandatory;
    NewCustomIndependent.Number4.OptionListId = obj.Number4.OptionListId;
    NewCustomIndependent.Number4.ResourceId = obj.Number4.ResourceId;
    NewCustomIndependent.Number4.Modifiable = obj.Number4.Modifiable;
    NewCustomIndependent.Number4.FieldLabel = obj.Number4.FieldLabel;
    NewCustomIndependent.Number4.FieldName = obj.Number4.FieldName;
    NewCustomIndependent.Number4.Tag = obj.Number4.Tag;
    NewCustomIndependent.Number5.Value = obj.Number5.Value;
    NewCustomIndependent.Number5.MaximumValue = obj.Number5.MaximumValue;
    NewCustomIndependent.Number5.MinimumValue = obj.Number5.MinimumValue;
    NewCustomIndependent.Number5.Key = obj.Number5.Key;
    NewCustomIndependent.Number5.OptionListDefined = obj.Number5.OptionListDefined;
    NewCustomIndependent.Number5.OptionListExclusive = obj.Number5.OptionListExclusive;
    NewCustomIndependent.Number5.Mandatory = obj.Number5.Mandatory;
    NewCustomIndependent.Number5.OptionListId = obj.Number5.OptionListId;
    NewCustomIndependent.Number5.ResourceId = obj.Number5.ResourceId;
    NewCustomIndependent.Number5.Modifiable = obj.Number5.Modifiable;
    NewCustomIndependent.Number5.FieldLabel = obj.Number5.FieldLabel;
    NewCustomIndependent.Number5.FieldName = obj.Number5.FieldName;
    NewCustomIndependent.Number5.Tag = obj.Number5.Tag;
    NewCustomIndependent.Number6.Value = obj.Number6.Value;
    NewCustomIndependent.Number6.MaximumValue = obj.Number6.MaximumValue;
    NewCustomIndependent.Number6.MinimumValue = obj.Number6.MinimumValue;
    NewCustomIndependent.Number6.Key = obj.Number6.Key;
    NewCustomIndependent.Number6.OptionListDefined = obj.Number6.OptionListDefined;
    NewCustomIndependent.Number6.OptionListExclusive = obj.Number6.OptionListExclusive;
    NewCustomIndependent.Number6.Mandatory = obj.Number6.Mandatory;
    NewCustomIndependent.Number6.OptionListId = obj.Number6.OptionListId;
    NewCustomIndependent.Number6.ResourceId = obj.Number6.ResourceId;
    NewCustomIndependent.Number6.Modifiable = obj.Number6.Modifiable;
    NewCustomIndependent.Number6.FieldLabel = obj.Number6.FieldLabel;
    NewCustomIndependent.Number6.FieldName = obj.Number6.FieldName;
    NewCustomIndependent.Number6.Tag = obj.Number6.Tag;
    NewCustomIndependent.Number7.Value = obj.Number7.Value;
    NewCustomIndependent.Number7.MaximumValue = obj.Number7.MaximumValue;
    NewCustomIndependent.Number7.MinimumValue = obj.Number7.MinimumValue;
    NewCustomIndependent.Number7.Key = obj.Number7.Key;
    NewCustomIndependent.Number7.OptionListDefined = obj.Number7.OptionListDefined;
    NewCustomIndependent.Number7.OptionListExclusive = obj.Number7.OptionListExclusive;
    NewCustomIndependent.Number7.Mandatory = obj.Number7.Mandatory;
    NewCustomIndependent.Number7.OptionListId = obj.Number7.OptionListId;
    NewCustomIndependent.Number7.ResourceId = obj.Number7.ResourceId;
    NewCustomIndependent.Number7.Modifiable = obj.Number7.Modifiable;
    NewCustomIndependent.Number7.FieldLabel = obj.Number7.FieldLabel;
    NewCustomIndependent.Number7.FieldName = obj.Number7.FieldName;
    NewCustomIndependent.Number7.Tag = obj.Number7.Tag;
    // Number8 is the last number group; the date groups that follow return to the
    // fifteen-assignment date pattern.
    NewCustomIndependent.Number8.Value = obj.Number8.Value;
    NewCustomIndependent.Number8.MaximumValue = obj.Number8.MaximumValue;
    NewCustomIndependent.Number8.MinimumValue = obj.Number8.MinimumValue;
    NewCustomIndependent.Number8.Key = obj.Number8.Key;
    NewCustomIndependent.Number8.OptionListDefined = obj.Number8.OptionListDefined;
    NewCustomIndependent.Number8.OptionListExclusive = obj.Number8.OptionListExclusive;
    NewCustomIndependent.Number8.Mandatory = obj.Number8.Mandatory;
    NewCustomIndependent.Number8.OptionListId = obj.Number8.OptionListId;
    NewCustomIndependent.Number8.ResourceId = obj.Number8.ResourceId;
    NewCustomIndependent.Number8.Modifiable = obj.Number8.Modifiable;
    NewCustomIndependent.Number8.FieldLabel = obj.Number8.FieldLabel;
    NewCustomIndependent.Number8.FieldName = obj.Number8.FieldName;
    NewCustomIndependent.Number8.Tag = obj.Number8.Tag;
    // Date1 to Date4 follow the CreationDate pattern, including the static MxDateTimePattern
    // rather than a per-field one.
    NewCustomIndependent.Date1.NullPossible = obj.Date1.NullPossible;
    NewCustomIndependent.Date1.TimeValue = obj.Date1.TimeValue;
    NewCustomIndependent.Date1.DateValue = obj.Date1.DateValue;
    NewCustomIndependent.Date1.Value = obj.Date1.Value;
    // If the static pattern changed while a request was running, groups assigned before and after
    // the change could differ. Within one uninterrupted run, all six date groups receive the same
    // value.
    NewCustomIndependent.Date1.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
    NewCustomIndependent.Date1.Key = obj.Date1.Key;
    NewCustomIndependent.Date1.OptionListDefined = obj.Date1.OptionListDefined;
    NewCustomIndependent.Date1.OptionListExclusive = obj.Date1.OptionListExclusive;
    NewCustomIndependent.Date1.Mandatory = obj.Date1.Mandatory;
    NewCustomIndependent.Date1.OptionListId = obj.Date1.OptionListId;
    NewCustomIndependent.Date1.ResourceId = obj.Date1.ResourceId;
    NewCustomIndependent.Date1.Modifiable = obj.Date1.Modifiable;
    NewCustomIndependent.Date1.FieldLabel = obj.Date1.FieldLabel;
    NewCustomIndependent.Date1.FieldName = obj.Date1.FieldName;
    NewCustomIndependent.Date1.Tag = obj.Date1.Tag;
    NewCustomIndependent.Date2.NullPossible = obj.Date2.NullPossible;
    NewCustomIndependent.Date2.TimeValue = obj.Date2.TimeValue;
    NewCustomIndependent.Date2.DateValue = obj.Date2.DateValue;
    NewCustomIndependent.Date2.Value = obj.Date2.Value;
    NewCustomIndependent.Date2.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
    NewCustomIndependent.Date2.Key = obj.Date2.Key;
    NewCustomIndependent.Date2.OptionListDefined = obj.Date2.OptionListDefined;
    NewCustomIndependent.Date2.OptionListExclusive = obj.Date2.OptionListExclusive;
    NewCustomIndependent.Date2.Mandatory = obj.Date2.Mandatory;
    NewCustomIndependent.Date2.OptionListId = obj.Date2.OptionListId;
    NewCustomIndependent.Date2.ResourceId = obj.Date2.ResourceId;
    NewCustomIndependent.Date2.Modifiable = obj.Date2.Modifiable;
    NewCustomIndependent.Date2.FieldLabel = obj.Date2.FieldLabel;
    NewCustomIndependent.Date2.FieldName = obj.Date2.FieldName;
    NewCustomIndependent.Date2.Tag = obj.Date2.Tag;
    NewCustomIndependent.Date3.NullPossible = obj.Date3.NullPossible;
    NewCustomIndependent.Date3.TimeValue = obj.Date3.TimeValue;
    NewCustomIndependent.Date3.DateValue = obj.Date3.DateValue;
    NewCustomIndependent.Date3.Value = obj.Date3.Value;
    NewCustomIndependent.Date3.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
    NewCustomIndependent.Date3.Key = obj.Date3.Key;
    NewCustomIndependent.Date3.OptionListDefined = obj.Date3.OptionListDefined;
    NewCustomIndependent.Date3.OptionListExclusive = obj.Date3.OptionListExclusive;
    NewCustomIndependent.Date3.Mandatory = obj.Date3.Mandatory;
    NewCustomIndependent.Date3.OptionListId = obj.Date3.OptionListId;
    NewCustomIndependent.Date3.ResourceId = obj.Date3.ResourceId;
    NewCustomIndependent.Date3.Modifiable = obj.Date3.Modifiable;
    NewCustomIndependent.Date3.FieldLabel = obj.Date3.FieldLabel;
    NewCustomIndependent.Date3.FieldName = obj.Date3.FieldName;
    NewCustomIndependent.Date3.Tag = obj.Date3.Tag;
    NewCustomIndependent.Date4.NullPossible = obj.Date4.NullPossible;
    NewCustomIndependent.Date4.TimeValue = obj.Date4.TimeValue;
    NewCustomIndependent.Date4.DateValue = obj.Date4.DateValue;
    NewCustomIndependent.Date4.Value = obj.Date4.Value;
    NewCustomIndependent.Date4.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
    NewCustomIndependent.Date4.Key = obj.Date4.Key;
    NewCustomIndependent.Date4.OptionListDefined = obj.Date4.OptionListDefined;
    NewCustomIndependent.Date4.OptionListExclusive = obj.Date4.OptionListExclusive;
    NewCustomIndependent.Date4.Mandatory = obj.Date4.Mandatory;
    NewCustomIndependent.Date4.OptionListId = obj.Date4.OptionListId;
    NewCustomIndependent.Date4.ResourceId = obj.Date4.ResourceId;
    NewCustomIndependent.Date4.Modifiable = obj.Date4.Modifiable;
    NewCustomIndependent.Date4.FieldLabel = obj.Date4.FieldLabel;
    NewCustomIndependent.Date4.FieldName = obj.Date4.FieldName;
    NewCustomIndependent.Date4.Tag = obj.Date4.Tag;
    // Currency groups (Currency1 to Currency4) have fourteen assignments: DecimalPlaces,
    // MaximumValue, MinimumValue and Value, then the ten shared settings. Unlike the number
    // groups, the bounds here come before Value.
    NewCustomIndependent.Currency1.DecimalPlaces = obj.Currency1.DecimalPlaces;
    // This method itself does no rounding. If DecimalPlaces were 2 and Value held three decimal
    // digits, both would be assigned to the service object as read.
    NewCustomIndependent.Currency1.MaximumValue = obj.Currency1.MaximumValue;
    NewCustomIndependent.Currency1.MinimumValue = obj.Currency1.MinimumValue;
    NewCustomIndependent.Currency1.Value = obj.Currency1.Value;
    NewCustomIndependent.Currency1.Key = obj.Currency1.Key;
    NewCustomIndependent.Currency1.OptionListDefined = obj.Currency1.OptionListDefined;
    NewCustomIndependent.Currency1.OptionListExclusive = obj.Currency1.OptionListExclusive;
    NewCustomIndependent.Currency1.Mandatory = obj.Currency1.Mandatory;
    NewCustomIndependent.Currency1.OptionListId = obj.Currency1.OptionListId;
    NewCustomIndependent.Currency1.ResourceId = obj.Currency1.ResourceId;
    NewCustomIndependent.Currency1.Modifiable = obj.Currency1.Modifiable;
    NewCustomIndependent.Currency1.FieldLabel = obj.Currency1.FieldLabel;
    NewCustomIndependent.Currency1.FieldName = obj.Currency1.FieldName;
    NewCustomIndependent.Currency1.Tag = obj.Currency1.Tag;
    // Currency2 to Currency4 repeat the Currency1 pattern, so a property added to one currency
    // group has to be added to all four.
    NewCustomIndependent.Currency2.DecimalPlaces = obj.Currency2.DecimalPlaces;
    NewCustomIndependent.Currency2.MaximumValue = obj.Currency2.MaximumValue;
    NewCustomIndependent.Currency2.MinimumValue = obj.Currency2.MinimumValue;
    NewCustomIndependent.Currency2.Value = obj.Currency2.Value;
    NewCustomIndependent.Currency2.Key = obj.Currency2.Key;
    NewCustomIndependent.Currency2.OptionListDefined = obj.Currency2.OptionListDefined;
    NewCustomIndependent.Currency2.OptionListExclusive = obj.Currency2.OptionListExclusive;
    NewCustomIndependent.Currency2.Mandatory = obj.Currency2.Mandatory;
    NewCustomIndependent.Currency2.OptionListId = obj.Currency2.OptionListId;
    NewCustomIndependent.Currency2.ResourceId = obj.Currency2.ResourceId;
    NewCustomIndependent.Currency2.Modifiable = obj.Currency2.Modifiable;
    NewCustomIndependent.Currency2.FieldLabel = obj.Currency2.FieldLabel;
    NewCustomIndependent.Currency2.FieldName = obj.Currency2.FieldName;
    NewCustomIndependent.Currency2.Tag = obj.Currency2.Tag;
    NewCustomIndependent.Currency3.DecimalPlaces = obj.Currency3.DecimalPlaces;
    NewCustomIndependent.Currency3.MaximumValue = obj.Currency3.MaximumValue;
    NewCustomIndependent.Currency3.MinimumValue = obj.Currency3.MinimumValue;
    NewCustomIndependent.Currency3.Value = obj.Currency3.Value;
    NewCustomIndependent.Currency3.Key = obj.Currency3.Key;
    NewCustomIndependent.Currency3.OptionListDefined = obj.Currency3.OptionListDefined;
    NewCustomIndependent.Currency3.OptionListExclusive = obj.Currency3.OptionListExclusive;
    NewCustomIndependent.Currency3.Mandatory = obj.Currency3.Mandatory;
    NewCustomIndependent.Currency3.OptionListId = obj.Currency3.OptionListId;
    NewCustomIndependent.Currency3.ResourceId = obj.Currency3.ResourceId;
    NewCustomIndependent.Currency3.Modifiable = obj.Currency3.Modifiable;
    NewCustomIndependent.Currency3.FieldLabel = obj.Currency3.FieldLabel;
    NewCustomIndependent.Currency3.FieldName = obj.Currency3.FieldName;
    NewCustomIndependent.Currency3.Tag = obj.Currency3.Tag;
    NewCustomIndependent.Currency4.DecimalPlaces = obj.Currency4.DecimalPlaces;
    NewCustomIndependent.Currency4.MaximumValue = obj.Currency4.MaximumValue;
    NewCustomIndependent.Currency4.MinimumValue = obj.Currency4.MinimumValue;
    NewCustomIndependent.Currency4.Value = obj.Currency4.Value;
    NewCustomIndependent.Currency4.Key = obj.Currency4.Key;
    NewCustomIndependent.Currency4.OptionListDefined = obj.Currency4.OptionListDefined;
    NewCustomIndependent.Currency4.OptionListExclusive = obj.Currency4.OptionListExclusive;
    NewCustomIndependent.Currency4.Mandatory = obj.Currency4.Mandatory;
    NewCustomIndependent.Currency4.OptionListId = obj.Currency4.OptionListId;
    NewCustomIndependent.Currency4.ResourceId = obj.Currency4.ResourceId;
    NewCustomIndependent.Currency4.Modifiable = obj.Currency4.Modifiable;
    NewCustomIndependent.Currency4.FieldLabel = obj.Currency4.FieldLabel;
    NewCustomIndependent.Currency4.FieldName = obj.Currency4.FieldName;
    NewCustomIndependent.Currency4.Tag = obj.Currency4.Tag;
    // ModifiedBy is the last of the twelve text groups.
    NewCustomIndependent.ModifiedBy.MustBeUserOrGroupKey = obj.ModifiedBy.MustBeUserOrGroupKey;
    NewCustomIndependent.ModifiedBy.MustBeUserKey = obj.ModifiedBy.MustBeUserKey;
    NewCustomIndependent.ModifiedBy.MaximumCharacters = obj.ModifiedBy.MaximumCharacters;
    NewCustomIndependent.ModifiedBy.MinimumCharacters = obj.ModifiedBy.MinimumCharacters;
    NewCustomIndependent.ModifiedBy.Value = obj.ModifiedBy.Value;
    NewCustomIndependent.ModifiedBy.Key = obj.ModifiedBy.Key;
    NewCustomIndependent.ModifiedBy.OptionListDefined = obj.ModifiedBy.OptionListDefined;
    NewCustomIndependent.ModifiedBy.OptionListExclusive = obj.ModifiedBy.OptionListExclusive;
    NewCustomIndependent.ModifiedBy.Mandatory = obj.ModifiedBy.Mandatory;
    NewCustomIndependent.ModifiedBy.OptionListId = obj.ModifiedBy.OptionListId;
    NewCustomIndependent.ModifiedBy.ResourceId = obj.ModifiedBy.ResourceId;
    NewCustomIndependent.ModifiedBy.Modifiable = obj.ModifiedBy.Modifiable;
    NewCustomIndependent.ModifiedBy.FieldLabel = obj.ModifiedBy.FieldLabel;
    NewCustomIndependent.ModifiedBy.FieldName = obj.ModifiedBy.FieldName;
    NewCustomIndependent.ModifiedBy.Tag = obj.ModifiedBy.Tag;
    // LastModifyDate is the last of the six date groups. Its TimeValue, DateValue and Value come
    // from the freshly constructed SDK object, not from any stored record.
    NewCustomIndependent.LastModifyDate.NullPossible = obj.LastModifyDate.NullPossible;
    NewCustomIndependent.LastModifyDate.TimeValue = obj.LastModifyDate.TimeValue;
    NewCustomIndependent.LastModifyDate.DateValue = obj.LastModifyDate.DateValue;
    NewCustomIndependent.LastModifyDate.Value = obj.LastModifyDate.Value;
    // This is the same static pattern used for the other five date groups.
    NewCustomIndependent.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
    NewCustomIndependent.LastModifyDate.Key = obj.LastModifyDate.Key;
    NewCustomIndependent.LastModifyDate.OptionListDefined = obj.LastModifyDate.OptionListDefined;
    NewCustomIndependent.LastModifyDate.OptionListExclusive = obj.LastModifyDate.OptionListExclusive;
    NewCustomIndependent.LastModifyDate.Mandatory = obj.LastModifyDate.Mandatory;
    NewCustomIndependent.LastModifyDate.OptionListId = obj.LastModifyDate.OptionListId;
    NewCustomIndependent.LastModifyDate.ResourceId = obj.LastModifyDate.ResourceId;
    NewCustomIndependent.LastModifyDate.Modifiable = obj.LastModifyDate.Modifiable;
    NewCustomIndependent.LastModifyDate.FieldLabel = obj.LastModifyDate.FieldLabel;
    NewCustomIndependent.LastModifyDate.FieldName = obj.LastModifyDate.FieldName;
    NewCustomIndependent.LastModifyDate.Tag = obj.LastModifyDate.Tag;
    // The object-level Key is assigned last and is the only property of NewCustomIndependent
    // itself that is set directly. If any group before it throws MxException, the returned object
    // keeps the Key its constructor gave it.
    NewCustomIndependent.Key = obj.Key;
      }
      catch (MxException ex)
      {
        // Reached only when an MxException occurs. NewCustomIndependent is not reset here, so a
        // caller that ignores the Boolean may read a partly filled object.
        success = false;
        // A new ErrorMessage is created for each failure, so no error state is shared between
        // requests.
        errMsg = new ErrorMessage();
        // Detail and Message come straight from ex.ErrorDetail and ex.ErrorMessage, with no added
        // note of which field group was being copied when the exception was raised.
        errMsg.Detail = ex.ErrorDetail;
        errMsg.Message = ex.ErrorMessage;
      }
      // This is the single return point for both outcomes. An exception other than MxException
      // never reaches it, so no Boolean is produced in that case.
      return success;

    }  //  Public Function CreateNewCustomIndependent
    
}
