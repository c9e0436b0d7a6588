/*
 * Exposes, through a SOAP web method on the partial ValrariaWebServiceData service, an empty
 * custom child record whose field rules come from the Valraria.Data library. The method builds one
 * library CustomChild and then creates the service's own CustomChild of the same shape. It copies
 * each field group property by property in a fixed sequence and ends with the record-level Key.
 * Text-style groups carry character limits and two key flags, number groups carry value bounds,
 * date groups carry null and date/time flags plus a shared pattern, and currency groups add
 * decimal places. Every group also copies the same ten option-list, label and tag properties, and
 * only MxException is turned into the bool-and-ErrorMessage result.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Security;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// Hands the client a blank custom child record built from a fresh Valraria.Data.CustomChild,
    /// with every field's value and rules copied across, so the client can label and check input
    /// against the same limits. Returns true with errMsg left null on success. When the library
    /// raises an MxException, it returns false with errMsg holding its message and detail. Over
    /// SOAP the two out parameters come back as extra elements of the response next to the bool.
    /// </summary>
    [WebMethod]
    public bool CreateNewCustomChild(out CustomChild NewCustomChild, out ErrorMessage errMsg)
    {
        // The result starts as success, and only the catch block sets it to false, so a run that
        // finishes the copy without an MxException reports true. Exceptions of any other type
        // leave the method before the return, so no bool is sent for them. ASP.NET web services
        // turn such unhandled exceptions into a SOAP fault rather than a false result.
        bool returnStatus = true;

        // C# requires every out parameter to be assigned before the method returns on any path,
        // including the catch path, and this line covers that rule up front. It also means that if
        // the library constructor on the next step throws an MxException, the caller receives no
        // record at all rather than an empty one.
        NewCustomChild = null;
        // errMsg stays null on success because only the catch block replaces it. A caller that
        // reads errMsg.Message after a true result gets a null reference, so it has to test the
        // bool first.
        errMsg = null;

        // The try covers both constructions and every copy. An MxException raised by any library
        // getter, not only by the constructor, is therefore reported through errMsg. The catch
        // names MxException alone, so a NullReferenceException or any other type passes straight
        // through.
        try
        {
            // The library object is the single source of every value and rule copied below.
            // Nothing is read from the request, because the method takes no input. Each field
            // group is read from this instance's properties, except the date pattern, which comes
            // from a static member of the library's MxDateTime class.
            Valraria.Data.CustomChild maxCustomChild = new Valraria.Data.CustomChild();
            // The unqualified CustomChild is the type the web method declares for its out
            // parameter, not Valraria.Data.CustomChild; the full name on the line above keeps the
            // two apart. If an MxException is thrown after this line, this object stays assigned
            // with only the fields copied so far, so callers go by the returned bool rather than
            // by a null check on the record.
            NewCustomChild = new CustomChild();

            // CustomId uses the text-style shape: the two key flags and the minimum and maximum
            // character counts, then Value, then the ten metadata properties shared by every
            // group. The same fifteen-assignment sequence repeats for ParentKey, Creator, Owner,
            // ReadAccess, ApplicationId, Name, Description, Text1 to Text4 and ModifiedBy. These
            // writes go into sub-objects of the service's record, so each sub-object must already
            // exist once its constructor has run; this method never creates one.
            NewCustomChild.CustomId.MustBeUserOrGroupKey = maxCustomChild.CustomId.MustBeUserOrGroupKey;
            NewCustomChild.CustomId.MustBeUserKey = maxCustomChild.CustomId.MustBeUserKey;
            // Character limits go to the client unchanged so it can check length before sending.
            // For example, if the library reported MinimumCharacters 1 and MaximumCharacters 20,
            // the client could refuse an empty entry or a 21-character one without a round trip.
            // This method applies neither limit itself.
            NewCustomChild.CustomId.MaximumCharacters = maxCustomChild.CustomId.MaximumCharacters;
            NewCustomChild.CustomId.MinimumCharacters = maxCustomChild.CustomId.MinimumCharacters;
            // Value carries whatever the fresh library object holds as its starting content. The
            // client therefore sees the library's defaults for a new record, not values chosen by
            // the service.
            NewCustomChild.CustomId.Value = maxCustomChild.CustomId.Value;
            // Each group has its own Key, which is a different property from the record-level Key
            // copied at the very end. Both kinds are copied, and adding a field group means
            // copying its own Key as well.
            NewCustomChild.CustomId.Key = maxCustomChild.CustomId.Key;
            // OptionListDefined, OptionListExclusive and OptionListId are copied as a set in every
            // group. That lets the client describe each field's option list the same way the
            // library instance does.
            NewCustomChild.CustomId.OptionListDefined = maxCustomChild.CustomId.OptionListDefined;
            NewCustomChild.CustomId.OptionListExclusive = maxCustomChild.CustomId.OptionListExclusive;
            // Mandatory and Modifiable are passed on as flags only. This method enforces neither
            // of them.
            NewCustomChild.CustomId.Mandatory = maxCustomChild.CustomId.Mandatory;
            NewCustomChild.CustomId.OptionListId = maxCustomChild.CustomId.OptionListId;
            // ResourceId is copied as an opaque value; this method neither resolves nor checks it.
            NewCustomChild.CustomId.ResourceId = maxCustomChild.CustomId.ResourceId;
            NewCustomChild.CustomId.Modifiable = maxCustomChild.CustomId.Modifiable;
            // ResourceId, FieldLabel, FieldName and Tag finish each group's metadata, and Tag is
            // the last property copied in every group. That makes the end of each block easy to
            // find when a new property has to be inserted into all of them.
            NewCustomChild.CustomId.FieldLabel = maxCustomChild.CustomId.FieldLabel;
            NewCustomChild.CustomId.FieldName = maxCustomChild.CustomId.FieldName;
            NewCustomChild.CustomId.Tag = maxCustomChild.CustomId.Tag;
            // CustomNumber switches to the number-style shape: Value with its MaximumValue and
            // MinimumValue bounds replaces the text-style key flags and character limits, followed
            // by the same ten metadata properties. Number1 to Number8 repeat this
            // thirteen-assignment sequence exactly.
            NewCustomChild.CustomNumber.Value = maxCustomChild.CustomNumber.Value;
            // The bounds go out unchanged and nothing here compares against them. With, say, a
            // MinimumValue of 0 and a MaximumValue of 100, a client could reject 101 before
            // calling the service again.
            NewCustomChild.CustomNumber.MaximumValue = maxCustomChild.CustomNumber.MaximumValue;
            NewCustomChild.CustomNumber.MinimumValue = maxCustomChild.CustomNumber.MinimumValue;
            NewCustomChild.CustomNumber.Key = maxCustomChild.CustomNumber.Key;
            NewCustomChild.CustomNumber.OptionListDefined = maxCustomChild.CustomNumber.OptionListDefined;
            NewCustomChild.CustomNumber.OptionListExclusive = maxCustomChild.CustomNumber.OptionListExclusive;
            NewCustomChild.CustomNumber.Mandatory = maxCustomChild.CustomNumber.Mandatory;
            NewCustomChild.CustomNumber.OptionListId = maxCustomChild.CustomNumber.OptionListId;
            NewCustomChild.CustomNumber.ResourceId = maxCustomChild.CustomNumber.ResourceId;
            NewCustomChild.CustomNumber.Modifiable = maxCustomChild.CustomNumber.Modifiable;
            NewCustomChild.CustomNumber.FieldLabel = maxCustomChild.CustomNumber.FieldLabel;
            NewCustomChild.CustomNumber.FieldName = maxCustomChild.CustomNumber.FieldName;
            NewCustomChild.CustomNumber.Tag = maxCustomChild.CustomNumber.Tag;
            // ParentKey repeats the text-style block from CustomId, and only the group name
            // changes between these blocks. A property added to the text-style shape therefore has
            // to be added to each such block for the copy to stay complete.
            NewCustomChild.ParentKey.MustBeUserOrGroupKey = maxCustomChild.ParentKey.MustBeUserOrGroupKey;
            NewCustomChild.ParentKey.MustBeUserKey = maxCustomChild.ParentKey.MustBeUserKey;
            NewCustomChild.ParentKey.MaximumCharacters = maxCustomChild.ParentKey.MaximumCharacters;
            NewCustomChild.ParentKey.MinimumCharacters = maxCustomChild.ParentKey.MinimumCharacters;
            NewCustomChild.ParentKey.Value = maxCustomChild.ParentKey.Value;
            NewCustomChild.ParentKey.Key = maxCustomChild.ParentKey.Key;
            NewCustomChild.ParentKey.OptionListDefined = maxCustomChild.ParentKey.OptionListDefined;
            NewCustomChild.ParentKey.OptionListExclusive = maxCustomChild.ParentKey.OptionListExclusive;
            NewCustomChild.ParentKey.Mandatory = maxCustomChild.ParentKey.Mandatory;
            NewCustomChild.ParentKey.OptionListId = maxCustomChild.ParentKey.OptionListId;
            NewCustomChild.ParentKey.ResourceId = maxCustomChild.ParentKey.ResourceId;
            NewCustomChild.ParentKey.Modifiable = maxCustomChild.ParentKey.Modifiable;
            NewCustomChild.ParentKey.FieldLabel = maxCustomChild.ParentKey.FieldLabel;
            NewCustomChild.ParentKey.FieldName = maxCustomChild.ParentKey.FieldName;
            NewCustomChild.ParentKey.Tag = maxCustomChild.ParentKey.Tag;
            // Creator, like Owner and ModifiedBy further down, is copied with the text-style
            // shape, including the MustBeUserOrGroupKey and MustBeUserKey flags. The method passes
            // those flags on and does not test any value against them.
            NewCustomChild.Creator.MustBeUserOrGroupKey = maxCustomChild.Creator.MustBeUserOrGroupKey;
            NewCustomChild.Creator.MustBeUserKey = maxCustomChild.Creator.MustBeUserKey;
            NewCustomChild.Creator.MaximumCharacters = maxCustomChild.Creator.MaximumCharacters;
            NewCustomChild.Creator.MinimumCharacters = maxCustomChild.Creator.MinimumCharacters;
            NewCustomChild.Creator.Value = maxCustomChild.Creator.Value;
            NewCustomChild.Creator.Key = maxCustomChild.Creator.Key;
            NewCustomChild.Creator.OptionListDefined = maxCustomChild.Creator.OptionListDefined;
            NewCustomChild.Creator.OptionListExclusive = maxCustomChild.Creator.OptionListExclusive;
            NewCustomChild.Creator.Mandatory = maxCustomChild.Creator.Mandatory;
            NewCustomChild.Creator.OptionListId = maxCustomChild.Creator.OptionListId;
            NewCustomChild.Creator.ResourceId = maxCustomChild.Creator.ResourceId;
            NewCustomChild.Creator.Modifiable = maxCustomChild.Creator.Modifiable;
            NewCustomChild.Creator.FieldLabel = maxCustomChild.Creator.FieldLabel;
            NewCustomChild.Creator.FieldName = maxCustomChild.Creator.FieldName;
            NewCustomChild.Creator.Tag = maxCustomChild.Creator.Tag;
            // CreationDate is the first date-style group. NullPossible, TimeValue, DateValue and
            // Value come from the library object, then the pattern, then the ten common
            // properties. Date1 to Date4 and LastModifyDate repeat this fifteen-step sequence.
            NewCustomChild.CreationDate.NullPossible = maxCustomChild.CreationDate.NullPossible;
            NewCustomChild.CreationDate.TimeValue = maxCustomChild.CreationDate.TimeValue;
            // TimeValue and DateValue are copied alongside Value as separate properties. Nothing
            // here derives one from another, so each arrives exactly as the library instance
            // reports it.
            NewCustomChild.CreationDate.DateValue = maxCustomChild.CreationDate.DateValue;
            NewCustomChild.CreationDate.Value = maxCustomChild.CreationDate.Value;
            // Unlike every other property in this method, the pattern is not read from the
            // CreationDate group of maxCustomChild. It comes from the static
            // Valraria.Data.MxDateTime.MxDateTimePattern, so every date group receives the same
            // pattern whichever group it is.
            NewCustomChild.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCustomChild.CreationDate.Key = maxCustomChild.CreationDate.Key;
            NewCustomChild.CreationDate.OptionListDefined = maxCustomChild.CreationDate.OptionListDefined;
            NewCustomChild.CreationDate.OptionListExclusive = maxCustomChild.CreationDate.OptionListExclusive;
            NewCustomChild.CreationDate.Mandatory = maxCustomChild.CreationDate.Mandatory;
            NewCustomChild.CreationDate.OptionListId = maxCustomChild.CreationDate.OptionListId;
            NewCustomChild.CreationDate.ResourceId = maxCustomChild.CreationDate.ResourceId;
            NewCustomChild.CreationDate.Modifiable = maxCustomChild.CreationDate.Modifiable;
            NewCustomChild.CreationDate.FieldLabel = maxCustomChild.CreationDate.FieldLabel;
            NewCustomChild.CreationDate.FieldName = maxCustomChild.CreationDate.FieldName;
            NewCustomChild.CreationDate.Tag = maxCustomChild.CreationDate.Tag;
            // Owner repeats the text-style block, and its order matches CustomId line for line.
            // Keeping that order lets each text-style group be compared with the others at a
            // glance.
            NewCustomChild.Owner.MustBeUserOrGroupKey = maxCustomChild.Owner.MustBeUserOrGroupKey;
            NewCustomChild.Owner.MustBeUserKey = maxCustomChild.Owner.MustBeUserKey;
            NewCustomChild.Owner.MaximumCharacters = maxCustomChild.Owner.MaximumCharacters;
            NewCustomChild.Owner.MinimumCharacters = maxCustomChild.Owner.MinimumCharacters;
            NewCustomChild.Owner.Value = maxCustomChild.Owner.Value;
            NewCustomChild.Owner.Key = maxCustomChild.Owner.Key;
            NewCustomChild.Owner.OptionListDefined = maxCustomChild.Owner.OptionListDefined;
            NewCustomChild.Owner.OptionListExclusive = maxCustomChild.Owner.OptionListExclusive;
            NewCustomChild.Owner.Mandatory = maxCustomChild.Owner.Mandatory;
            NewCustomChild.Owner.OptionListId = maxCustomChild.Owner.OptionListId;
            NewCustomChild.Owner.ResourceId = maxCustomChild.Owner.ResourceId;
            NewCustomChild.Owner.Modifiable = maxCustomChild.Owner.Modifiable;
            NewCustomChild.Owner.FieldLabel = maxCustomChild.Owner.FieldLabel;
            NewCustomChild.Owner.FieldName = maxCustomChild.Owner.FieldName;
            NewCustomChild.Owner.Tag = maxCustomChild.Owner.Tag;
            // ReadAccess is copied with the same text-style shape as the other key-bearing groups.
            // Its Value goes to the client as the library object holds it, and this method makes
            // no access check of its own.
            NewCustomChild.ReadAccess.MustBeUserOrGroupKey = maxCustomChild.ReadAccess.MustBeUserOrGroupKey;
            NewCustomChild.ReadAccess.MustBeUserKey = maxCustomChild.ReadAccess.MustBeUserKey;
            NewCustomChild.ReadAccess.MaximumCharacters = maxCustomChild.ReadAccess.MaximumCharacters;
            NewCustomChild.ReadAccess.MinimumCharacters = maxCustomChild.ReadAccess.MinimumCharacters;
            NewCustomChild.ReadAccess.Value = maxCustomChild.ReadAccess.Value;
            NewCustomChild.ReadAccess.Key = maxCustomChild.ReadAccess.Key;
            NewCustomChild.ReadAccess.OptionListDefined = maxCustomChild.ReadAccess.OptionListDefined;
            NewCustomChild.ReadAccess.OptionListExclusive = maxCustomChild.ReadAccess.OptionListExclusive;
            NewCustomChild.ReadAccess.Mandatory = maxCustomChild.ReadAccess.Mandatory;
            NewCustomChild.ReadAccess.OptionListId = maxCustomChild.ReadAccess.OptionListId;
            NewCustomChild.ReadAccess.ResourceId = maxCustomChild.ReadAccess.ResourceId;
            NewCustomChild.ReadAccess.Modifiable = maxCustomChild.ReadAccess.Modifiable;
            NewCustomChild.ReadAccess.FieldLabel = maxCustomChild.ReadAccess.FieldLabel;
            NewCustomChild.ReadAccess.FieldName = maxCustomChild.ReadAccess.FieldName;
            NewCustomChild.ReadAccess.Tag = maxCustomChild.ReadAccess.Tag;
            // ApplicationId uses the text-style block like the groups above it. Its Value is the
            // library instance's starting value, not anything taken from the request.
            NewCustomChild.ApplicationId.MustBeUserOrGroupKey = maxCustomChild.ApplicationId.MustBeUserOrGroupKey;
            NewCustomChild.ApplicationId.MustBeUserKey = maxCustomChild.ApplicationId.MustBeUserKey;
            NewCustomChild.ApplicationId.MaximumCharacters = maxCustomChild.ApplicationId.MaximumCharacters;
            NewCustomChild.ApplicationId.MinimumCharacters = maxCustomChild.ApplicationId.MinimumCharacters;
            NewCustomChild.ApplicationId.Value = maxCustomChild.ApplicationId.Value;
            NewCustomChild.ApplicationId.Key = maxCustomChild.ApplicationId.Key;
            NewCustomChild.ApplicationId.OptionListDefined = maxCustomChild.ApplicationId.OptionListDefined;
            NewCustomChild.ApplicationId.OptionListExclusive = maxCustomChild.ApplicationId.OptionListExclusive;
            NewCustomChild.ApplicationId.Mandatory = maxCustomChild.ApplicationId.Mandatory;
            NewCustomChild.ApplicationId.OptionListId = maxCustomChild.ApplicationId.OptionListId;
            NewCustomChild.ApplicationId.ResourceId = maxCustomChild.ApplicationId.ResourceId;
            NewCustomChild.ApplicationId.Modifiable = maxCustomChild.ApplicationId.Modifiable;
            NewCustomChild.ApplicationId.FieldLabel = maxCustomChild.ApplicationId.FieldLabel;
            NewCustomChild.ApplicationId.FieldName = maxCustomChild.ApplicationId.FieldName;
            NewCustomChild.ApplicationId.Tag = maxCustomChild.ApplicationId.Tag;
            // Name carries the character limits and the FieldLabel and FieldName in one block. The
            // label the client shows and the limit it applies therefore come from the same library
            // field.
            NewCustomChild.Name.MustBeUserOrGroupKey = maxCustomChild.Name.MustBeUserOrGroupKey;
            NewCustomChild.Name.MustBeUserKey = maxCustomChild.Name.MustBeUserKey;
            NewCustomChild.Name.MaximumCharacters = maxCustomChild.Name.MaximumCharacters;
            NewCustomChild.Name.MinimumCharacters = maxCustomChild.Name.MinimumCharacters;
            NewCustomChild.Name.Value = maxCustomChild.Name.Value;
            NewCustomChild.Name.Key = maxCustomChild.Name.Key;
            NewCustomChild.Name.OptionListDefined = maxCustomChild.Name.OptionListDefined;
            NewCustomChild.Name.OptionListExclusive = maxCustomChild.Name.OptionListExclusive;
            NewCustomChild.Name.Mandatory = maxCustomChild.Name.Mandatory;
            NewCustomChild.Name.OptionListId = maxCustomChild.Name.OptionListId;
            NewCustomChild.Name.ResourceId = maxCustomChild.Name.ResourceId;
            NewCustomChild.Name.Modifiable = maxCustomChild.Name.Modifiable;
            NewCustomChild.Name.FieldLabel = maxCustomChild.Name.FieldLabel;
            NewCustomChild.Name.FieldName = maxCustomChild.Name.FieldName;
            NewCustomChild.Name.Tag = maxCustomChild.Name.Tag;
            // Description, like Name, carries MinimumCharacters and MaximumCharacters, so the
            // client gets its length range without a separate call.
            NewCustomChild.Description.MustBeUserOrGroupKey = maxCustomChild.Description.MustBeUserOrGroupKey;
            NewCustomChild.Description.MustBeUserKey = maxCustomChild.Description.MustBeUserKey;
            NewCustomChild.Description.MaximumCharacters = maxCustomChild.Description.MaximumCharacters;
            NewCustomChild.Description.MinimumCharacters = maxCustomChild.Description.MinimumCharacters;
            NewCustomChild.Description.Value = maxCustomChild.Description.Value;
            NewCustomChild.Description.Key = maxCustomChild.Description.Key;
            NewCustomChild.Description.OptionListDefined = maxCustomChild.Description.OptionListDefined;
            NewCustomChild.Description.OptionListExclusive = maxCustomChild.Description.OptionListExclusive;
            NewCustomChild.Description.Mandatory = maxCustomChild.Description.Mandatory;
            NewCustomChild.Description.OptionListId = maxCustomChild.Description.OptionListId;
            NewCustomChild.Description.ResourceId = maxCustomChild.Description.ResourceId;
            NewCustomChild.Description.Modifiable = maxCustomChild.Description.Modifiable;
            NewCustomChild.Description.FieldLabel = maxCustomChild.Description.FieldLabel;
            NewCustomChild.Description.FieldName = maxCustomChild.Description.FieldName;
            NewCustomChild.Description.Tag = maxCustomChild.Description.Tag;
            // Text1 to Text4 are four separate text-style groups with identical fifteen-assignment
            // blocks, and each reads only its own group on maxCustomChild. A slip such as reading
            // Text1 while writing Text2 would compile and run, and would give Text2 the wrong
            // rules without any error.
            NewCustomChild.Text1.MustBeUserOrGroupKey = maxCustomChild.Text1.MustBeUserOrGroupKey;
            NewCustomChild.Text1.MustBeUserKey = maxCustomChild.Text1.MustBeUserKey;
            NewCustomChild.Text1.MaximumCharacters = maxCustomChild.Text1.MaximumCharacters;
            NewCustomChild.Text1.MinimumCharacters = maxCustomChild.Text1.MinimumCharacters;
            NewCustomChild.Text1.Value = maxCustomChild.Text1.Value;
            NewCustomChild.Text1.Key = maxCustomChild.Text1.Key;
            NewCustomChild.Text1.OptionListDefined = maxCustomChild.Text1.OptionListDefined;
            NewCustomChild.Text1.OptionListExclusive = maxCustomChild.Text1.OptionListExclusive;
            NewCustomChild.Text1.Mandatory = maxCustomChild.Text1.Mandatory;
            NewCustomChild.Text1.OptionListId = maxCustomChild.Text1.OptionListId;
            NewCustomChild.Text1.ResourceId = maxCustomChild.Text1.ResourceId;
            NewCustomChild.Text1.Modifiable = maxCustomChild.Text1.Modifiable;
            NewCustomChild.Text1.FieldLabel = maxCustomChild.Text1.FieldLabel;
            NewCustomChild.Text1.FieldName = maxCustomChild.Text1.FieldName;
            NewCustomChild.Text1.Tag = maxCustomChild.Text1.Tag;
            NewCustomChild.Text2.MustBeUserOrGroupKey = maxCustomChild.Text2.MustBeUserOrGroupKey;
            NewCustomChild.Text2.MustBeUserKey = maxCustomChild.Text2.MustBeUserKey;
            NewCustomChild.Text2.MaximumCharacters = maxCustomChild.Text2.MaximumCharacters;
            NewCustomChild.Text2.MinimumCharacters = maxCustomChild.Text2.MinimumCharacters;
            NewCustomChild.Text2.Value = maxCustomChild.Text2.Value;
            NewCustomChild.Text2.Key = maxCustomChild.Text2.Key;
            NewCustomChild.Text2.OptionListDefined = maxCustomChild.Text2.OptionListDefined;
            NewCustomChild.Text2.OptionListExclusive = maxCustomChild.Text2.OptionListExclusive;
            NewCustomChild.Text2.Mandatory = maxCustomChild.Text2.Mandatory;
            NewCustomChild.Text2.OptionListId = maxCustomChild.Text2.OptionListId;
            NewCustomChild.Text2.ResourceId = maxCustomChild.Text2.ResourceId;
            NewCustomChild.Text2.Modifiable = maxCustomChild.Text2.Modifiable;
            NewCustomChild.Text2.FieldLabel = maxCustomChild.Text2.FieldLabel;
            NewCustomChild.Text2.FieldName = maxCustomChild.Text2.FieldName;
            NewCustomChild.Text2.Tag = maxCustomChild.Text2.Tag;
            NewCustomChild.Text3.MustBeUserOrGroupKey = maxCustomChild.Text3.MustBeUserOrGroupKey;
            NewCustomChild.Text3.MustBeUserKey = maxCustomChild.Text3.MustBeUserKey;
            NewCustomChild.Text3.MaximumCharacters = maxCustomChild.Text3.MaximumCharacters;
            NewCustomChild.Text3.MinimumCharacters = maxCustomChild.Text3.MinimumCharacters;
            NewCustomChild.Text3.Value = maxCustomChild.Text3.Value;
            NewCustomChild.Text3.Key = maxCustomChild.Text3.Key;
            NewCustomChild.Text3.OptionListDefined = maxCustomChild.Text3.OptionListDefined;
            NewCustomChild.Text3.OptionListExclusive = maxCustomChild.Text3.OptionListExclusive;
            NewCustomChild.Text3.Mandatory = maxCustomChild.Text3.Mandatory;
            NewCustomChild.Text3.OptionListId = maxCustomChild.Text3.OptionListId;
            NewCustomChild.Text3.ResourceId = maxCustomChild.Text3.ResourceId;
            NewCustomChild.Text3.Modifiable = maxCustomChild.Text3.Modifiable;
            NewCustomChild.Text3.FieldLabel = maxCustomChild.Text3.FieldLabel;
            NewCustomChild.Text3.FieldName = maxCustomChild.Text3.FieldName;
            NewCustomChild.Text3.Tag = maxCustomChild.Text3.Tag;
            NewCustomChild.Text4.MustBeUserOrGroupKey = maxCustomChild.Text4.MustBeUserOrGroupKey;
            NewCustomChild.Text4.MustBeUserKey = maxCustomChild.Text4.MustBeUserKey;
            NewCustomChild.Text4.MaximumCharacters = maxCustomChild.Text4.MaximumCharacters;
            NewCustomChild.Text4.MinimumCharacters = maxCustomChild.Text4.MinimumCharacters;
            NewCustomChild.Text4.Value = maxCustomChild.Text4.Value;
            NewCustomChild.Text4.Key = maxCustomChild.Text4.Key;
            NewCustomChild.Text4.OptionListDefined = maxCustomChild.Text4.OptionListDefined;
            NewCustomChild.Text4.OptionListExclusive = maxCustomChild.Text4.OptionListExclusive;
            NewCustomChild.Text4.Mandatory = maxCustomChild.Text4.Mandatory;
            NewCustomChild.Text4.OptionListId = maxCustomChild.Text4.OptionListId;
            NewCustomChild.Text4.ResourceId = maxCustomChild.Text4.ResourceId;
            NewCustomChild.Text4.Modifiable = maxCustomChild.Text4.Modifiable;
            NewCustomChild.Text4.FieldLabel = maxCustomChild.Text4.FieldLabel;
            NewCustomChild.Text4.FieldName = maxCustomChild.Text4.FieldName;
            NewCustomChild.Text4.Tag = maxCustomChild.Text4.Tag;
            // Number1 to Number8 use the number-style block introduced with CustomNumber, with
            // Value first and then its two bounds.
            NewCustomChild.Number1.Value = maxCustomChild.Number1.Value;
            NewCustomChild.Number1.MaximumValue = maxCustomChild.Number1.MaximumValue;
            NewCustomChild.Number1.MinimumValue = maxCustomChild.Number1.MinimumValue;
            NewCustomChild.Number1.Key = maxCustomChild.Number1.Key;
            NewCustomChild.Number1.OptionListDefined = maxCustomChild.Number1.OptionListDefined;
            NewCustomChild.Number1.OptionListExclusive = maxCustomChild.Number1.OptionListExclusive;
            NewCustomChild.Number1.Mandatory = maxCustomChild.Number1.Mandatory;
            NewCustomChild.Number1.OptionListId = maxCustomChild.Number1.OptionListId;
            NewCustomChild.Number1.ResourceId = maxCustomChild.Number1.ResourceId;
            NewCustomChild.Number1.Modifiable = maxCustomChild.Number1.Modifiable;
            NewCustomChild.Number1.FieldLabel = maxCustomChild.Number1.FieldLabel;
            NewCustomChild.Number1.FieldName = maxCustomChild.Number1.FieldName;
            NewCustomChild.Number1.Tag = maxCustomChild.Number1.Tag;
            NewCustomChild.Number2.Value = maxCustomChild.Number2.Value;
            NewCustomChild.Number2.MaximumValue = maxCustomChild.Number2.MaximumValue;
            NewCustomChild.Number2.MinimumValue = maxCustomChild.Number2.MinimumValue;
            NewCustomChild.Number2.Key = maxCustomChild.Number2.Key;
            NewCustomChild.Number2.OptionListDefined = maxCustomChild.Number2.OptionListDefined;
            NewCustomChild.Number2.OptionListExclusive = maxCustomChild.Number2.OptionListExclusive;
            NewCustomChild.Number2.Mandatory = maxCustomChild.Number2.Mandatory;
            NewCustomChild.Number2.OptionListId = maxCustomChild.Number2.OptionListId;
            NewCustomChild.Number2.ResourceId = maxCustomChild.Number2.ResourceId;
            NewCustomChild.Number2.Modifiable = maxCustomChild.Number2.Modifiable;
            NewCustomChild.Number2.FieldLabel = maxCustomChild.Number2.FieldLabel;
            NewCustomChild.Number2.FieldName = maxCustomChild.Number2.FieldName;
            NewCustomChild.Number2.Tag = maxCustomChild.Number2.Tag;
            NewCustomChild.Number3.Value = maxCustomChild.Number3.Value;
            NewCustomChild.Number3.MaximumValue = maxCustomChild.Number3.MaximumValue;
            NewCustomChild.Number3.MinimumValue = maxCustomChild.Number3.MinimumValue;
            NewCustomChild.Number3.Key = maxCustomChild.Number3.Key;
            NewCustomChild.Number3.OptionListDefined = maxCustomChild.Number3.OptionListDefined;
            NewCustomChild.Number3.OptionListExclusive = maxCustomChild.Number3.OptionListExclusive;
            NewCustomChild.Number3.Mandatory = maxCustomChild.Number3.Mandatory;
            NewCustomChild.Number3.OptionListId = maxCustomChild.Number3.OptionListId;
            NewCustomChild.Number3.ResourceId = maxCustomChild.Number3.ResourceId;
            NewCustomChild.Number3.Modifiable = maxCustomChild.Number3.Modifiable;
            NewCustomChild.Number3.FieldLabel = maxCustomChild.Number3.FieldLabel;
            NewCustomChild.Number3.FieldName = maxCustomChild.Number3.FieldName;
            NewCustomChild.Number3.Tag = maxCustomChild.Number3.Tag;
            NewCustomChild.Number4.Value = maxCustomChild.Number4.Value;
            NewCustomChild.Number4.MaximumValue = maxCustomChild.Number4.MaximumValue;
            NewCustomChild.Number4.MinimumValue = maxCustomChild.Number4.MinimumValue;
            NewCustomChild.Number4.Key = maxCustomChild.Number4.Key;
            NewCustomChild.Number4.OptionListDefined = maxCustomChild.Number4.OptionListDefined;
            NewCustomChild.Number4.OptionListExclusive = maxCustomChild.Number4.OptionListExclusive;
            NewCustomChild.Number4.Mandatory = maxCustomChild.Number4.Mandatory;
            NewCustomChild.Number4.OptionListId = maxCustomChild.Number4.OptionListId;
            NewCustomChild.Number4.ResourceId = maxCustomChild.Number4.ResourceId;
            NewCustomChild.Number4.Modifiable = maxCustomChild.Number4.Modifiable;
            NewCustomChild.Number4.FieldLabel = maxCustomChild.Number4.FieldLabel;
            NewCustomChild.Number4.FieldName = maxCustomChild.Number4.FieldName;
            NewCustomChild.Number4.Tag = maxCustomChild.Number4.Tag;
            NewCustomChild.Number5.Value = maxCustomChild.Number5.Value;
            NewCustomChild.Number5.MaximumValue = maxCustomChild.Number5.MaximumValue;
            NewCustomChild.Number5.MinimumValue = maxCustomChild.Number5.MinimumValue;
            NewCustomChild.Number5.Key = maxCustomChild.Number5.Key;
            NewCustomChild.Number5.OptionListDefined = maxCustomChild.Number5.OptionListDefined;
            NewCustomChild.Number5.OptionListExclusive = maxCustomChild.Number5.OptionListExclusive;
            NewCustomChild.Number5.Mandatory = maxCustomChild.Number5.Mandatory;
            NewCustomChild.Number5.OptionListId = maxCustomChild.Number5.OptionListId;
            NewCustomChild.Number5.ResourceId = maxCustomChild.Number5.ResourceId;
            NewCustomChild.Number5.Modifiable = maxCustomChild.Number5.Modifiable;
            NewCustomChild.Number5.FieldLabel = maxCustomChild.Number5.FieldLabel;
            NewCustomChild.Number5.FieldName = maxCustomChild.Number5.FieldName;
            NewCustomChild.Number5.Tag = maxCustomChild.Number5.Tag;
            NewCustomChild.Number6.Value = maxCustomChild.Number6.Value;
            NewCustomChild.Number6.MaximumValue = maxCustomChild.Number6.MaximumValue;
            NewCustomChild.Number6.MinimumValue = maxCustomChild.Number6.MinimumValue;
            NewCustomChild.Number6.Key = maxCustomChild.Number6.Key;
            NewCustomChild.Number6.OptionListDefined = maxCustomChild.Number6.OptionListDefined;
            NewCustomChild.Number6.OptionListExclusive = maxCustomChild.Number6.OptionListExclusive;
            NewCustomChild.Number6.Mandatory = maxCustomChild.Number6.Mandatory;
            NewCustomChild.Number6.OptionListId = maxCustomChild.Number6.OptionListId;
            NewCustomChild.Number6.ResourceId = maxCustomChild.Number6.ResourceId;
            NewCustomChild.Number6.Modifiable = maxCustomChild.Number6.Modifiable;
            NewCustomChild.Number6.FieldLabel = maxCustomChild.Number6.FieldLabel;
            NewCustomChild.Number6.FieldName = maxCustomChild.Number6.FieldName;
            NewCustomChild.Number6.Tag = maxCustomChild.Number6.Tag;
            NewCustomChild.Number7.Value = maxCustomChild.Number7.Value;
            NewCustomChild.Number7.MaximumValue = maxCustomChild.Number7.MaximumValue;
            NewCustomChild.Number7.MinimumValue = maxCustomChild.Number7.MinimumValue;
            NewCustomChild.Number7.Key = maxCustomChild.Number7.Key;
            NewCustomChild.Number7.OptionListDefined = maxCustomChild.Number7.OptionListDefined;
            NewCustomChild.Number7.OptionListExclusive = maxCustomChild.Number7.OptionListExclusive;
            NewCustomChild.Number7.Mandatory = maxCustomChild.Number7.Mandatory;
            NewCustomChild.Number7.OptionListId = maxCustomChild.Number7.OptionListId;
            NewCustomChild.Number7.ResourceId = maxCustomChild.Number7.ResourceId;
            NewCustomChild.Number7.Modifiable = maxCustomChild.Number7.Modifiable;
            NewCustomChild.Number7.FieldLabel = maxCustomChild.Number7.FieldLabel;
            NewCustomChild.Number7.FieldName = maxCustomChild.Number7.FieldName;
            NewCustomChild.Number7.Tag = maxCustomChild.Number7.Tag;
            NewCustomChild.Number8.Value = maxCustomChild.Number8.Value;
            NewCustomChild.Number8.MaximumValue = maxCustomChild.Number8.MaximumValue;
            NewCustomChild.Number8.MinimumValue = maxCustomChild.Number8.MinimumValue;
            NewCustomChild.Number8.Key = maxCustomChild.Number8.Key;
            NewCustomChild.Number8.OptionListDefined = maxCustomChild.Number8.OptionListDefined;
            NewCustomChild.Number8.OptionListExclusive = maxCustomChild.Number8.OptionListExclusive;
            NewCustomChild.Number8.Mandatory = maxCustomChild.Number8.Mandatory;
            NewCustomChild.Number8.OptionListId = maxCustomChild.Number8.OptionListId;
            NewCustomChild.Number8.ResourceId = maxCustomChild.Number8.ResourceId;
            NewCustomChild.Number8.Modifiable = maxCustomChild.Number8.Modifiable;
            NewCustomChild.Number8.FieldLabel = maxCustomChild.Number8.FieldLabel;
            NewCustomChild.Number8.FieldName = maxCustomChild.Number8.FieldName;
            NewCustomChild.Number8.Tag = maxCustomChild.Number8.Tag;
            // Date1 to Date4 use the date-style block introduced with CreationDate. Each keeps its
            // own NullPossible flag, so one date may allow an empty value while another does not,
            // depending only on the library object.
            NewCustomChild.Date1.NullPossible = maxCustomChild.Date1.NullPossible;
            NewCustomChild.Date1.TimeValue = maxCustomChild.Date1.TimeValue;
            NewCustomChild.Date1.DateValue = maxCustomChild.Date1.DateValue;
            NewCustomChild.Date1.Value = maxCustomChild.Date1.Value;
            // This is the same static pattern as CreationDate. A different MxDateTimePattern in
            // the library changes it for all six date groups at once.
            NewCustomChild.Date1.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCustomChild.Date1.Key = maxCustomChild.Date1.Key;
            NewCustomChild.Date1.OptionListDefined = maxCustomChild.Date1.OptionListDefined;
            NewCustomChild.Date1.OptionListExclusive = maxCustomChild.Date1.OptionListExclusive;
            NewCustomChild.Date1.Mandatory = maxCustomChild.Date1.Mandatory;
            NewCustomChild.Date1.OptionListId = maxCustomChild.Date1.OptionListId;
            NewCustomChild.Date1.ResourceId = maxCustomChild.Date1.ResourceId;
            NewCustomChild.Date1.Modifiable = maxCustomChild.Date1.Modifiable;
            NewCustomChild.Date1.FieldLabel = maxCustomChild.Date1.FieldLabel;
            NewCustomChild.Date1.FieldName = maxCustomChild.Date1.FieldName;
            NewCustomChild.Date1.Tag = maxCustomChild.Date1.Tag;
            NewCustomChild.Date2.NullPossible = maxCustomChild.Date2.NullPossible;
            NewCustomChild.Date2.TimeValue = maxCustomChild.Date2.TimeValue;
            NewCustomChild.Date2.DateValue = maxCustomChild.Date2.DateValue;
            NewCustomChild.Date2.Value = maxCustomChild.Date2.Value;
            NewCustomChild.Date2.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCustomChild.Date2.Key = maxCustomChild.Date2.Key;
            NewCustomChild.Date2.OptionListDefined = maxCustomChild.Date2.OptionListDefined;
            NewCustomChild.Date2.OptionListExclusive = maxCustomChild.Date2.OptionListExclusive;
            NewCustomChild.Date2.Mandatory = maxCustomChild.Date2.Mandatory;
            NewCustomChild.Date2.OptionListId = maxCustomChild.Date2.OptionListId;
            NewCustomChild.Date2.ResourceId = maxCustomChild.Date2.ResourceId;
            NewCustomChild.Date2.Modifiable = maxCustomChild.Date2.Modifiable;
            NewCustomChild.Date2.FieldLabel = maxCustomChild.Date2.FieldLabel;
            NewCustomChild.Date2.FieldName = maxCustomChild.Date2.FieldName;
            NewCustomChild.Date2.Tag = maxCustomChild.Date2.Tag;
            NewCustomChild.Date3.NullPossible = maxCustomChild.Date3.NullPossible;
            NewCustomChild.Date3.TimeValue = maxCustomChild.Date3.TimeValue;
            NewCustomChild.Date3.DateValue = maxCustomChild.Date3.DateValue;
            NewCustomChild.Date3.Value = maxCustomChild.Date3.Value;
            NewCustomChild.Date3.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCustomChild.Date3.Key = maxCustomChild.Date3.Key;
            NewCustomChild.Date3.OptionListDefined = maxCustomChild.Date3.OptionListDefined;
            NewCustomChild.Date3.OptionListExclusive = maxCustomChild.Date3.OptionListExclusive;
            NewCustomChild.Date3.Mandatory = maxCustomChild.Date3.Mandatory;
            NewCustomChild.Date3.OptionListId = maxCustomChild.Date3.OptionListId;
            NewCustomChild.Date3.ResourceId = maxCustomChild.Date3.ResourceId;
            NewCustomChild.Date3.Modifiable = maxCustomChild.Date3.Modifiable;
            NewCustomChild.Date3.FieldLabel = maxCustomChild.Date3.FieldLabel;
            NewCustomChild.Date3.FieldName = maxCustomChild.Date3.FieldName;
            NewCustomChild.Date3.Tag = maxCustomChild.Date3.Tag;
            NewCustomChild.Date4.NullPossible = maxCustomChild.Date4.NullPossible;
            NewCustomChild.Date4.TimeValue = maxCustomChild.Date4.TimeValue;
            NewCustomChild.Date4.DateValue = maxCustomChild.Date4.DateValue;
            NewCustomChild.Date4.Value = maxCustomChild.Date4.Value;
            NewCustomChild.Date4.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCustomChild.Date4.Key = maxCustomChild.Date4.Key;
            NewCustomChild.Date4.OptionListDefined = maxCustomChild.Date4.OptionListDefined;
            NewCustomChild.Date4.OptionListExclusive = maxCustomChild.Date4.OptionListExclusive;
            NewCustomChild.Date4.Mandatory = maxCustomChild.Date4.Mandatory;
            NewCustomChild.Date4.OptionListId = maxCustomChild.Date4.OptionListId;
            NewCustomChild.Date4.ResourceId = maxCustomChild.Date4.ResourceId;
            NewCustomChild.Date4.Modifiable = maxCustomChild.Date4.Modifiable;
            NewCustomChild.Date4.FieldLabel = maxCustomChild.Date4.FieldLabel;
            NewCustomChild.Date4.FieldName = maxCustomChild.Date4.FieldName;
            NewCustomChild.Date4.Tag = maxCustomChild.Date4.Tag;
            // Currency1 starts the currency-style block: DecimalPlaces, then MaximumValue and
            // MinimumValue, then Value, then the ten common properties. That makes fourteen
            // assignments in all, repeated for Currency2 to Currency4. Here the maximum is copied
            // before the minimum, the reverse of the number-style order.
            NewCustomChild.Currency1.DecimalPlaces = maxCustomChild.Currency1.DecimalPlaces;
            // DecimalPlaces and the two bounds together describe the allowed amounts. With, for
            // example, DecimalPlaces 2, MinimumValue 0 and MaximumValue 1000, a client could
            // accept 999.99 and refuse 1000.001, which is both above the maximum and one decimal
            // too long.
            NewCustomChild.Currency1.MaximumValue = maxCustomChild.Currency1.MaximumValue;
            NewCustomChild.Currency1.MinimumValue = maxCustomChild.Currency1.MinimumValue;
            NewCustomChild.Currency1.Value = maxCustomChild.Currency1.Value;
            NewCustomChild.Currency1.Key = maxCustomChild.Currency1.Key;
            NewCustomChild.Currency1.OptionListDefined = maxCustomChild.Currency1.OptionListDefined;
            NewCustomChild.Currency1.OptionListExclusive = maxCustomChild.Currency1.OptionListExclusive;
            NewCustomChild.Currency1.Mandatory = maxCustomChild.Currency1.Mandatory;
            NewCustomChild.Currency1.OptionListId = maxCustomChild.Currency1.OptionListId;
            NewCustomChild.Currency1.ResourceId = maxCustomChild.Currency1.ResourceId;
            NewCustomChild.Currency1.Modifiable = maxCustomChild.Currency1.Modifiable;
            NewCustomChild.Currency1.FieldLabel = maxCustomChild.Currency1.FieldLabel;
            NewCustomChild.Currency1.FieldName = maxCustomChild.Currency1.FieldName;
            NewCustomChild.Currency1.Tag = maxCustomChild.Currency1.Tag;
            NewCustomChild.Currency2.DecimalPlaces = maxCustomChild.Currency2.DecimalPlaces;
            NewCustomChild.Currency2.MaximumValue = maxCustomChild.Currency2.MaximumValue;
            NewCustomChild.Currency2.MinimumValue = maxCustomChild.Currency2.MinimumValue;
            NewCustomChild.Currency2.Value = maxCustomChild.Currency2.Value;
            NewCustomChild.Currency2.Key = maxCustomChild.Currency2.Key;
            NewCustomChild.Currency2.OptionListDefined = maxCustomChild.Currency2.OptionListDefined;
            NewCustomChild.Currency2.OptionListExclusive = maxCustomChild.Currency2.OptionListExclusive;
            NewCustomChild.Currency2.Mandatory = maxCustomChild.Currency2.Mandatory;
            NewCustomChild.Currency2.OptionListId = maxCustomChild.Currency2.OptionListId;
            NewCustomChild.Currency2.ResourceId = maxCustomChild.Currency2.ResourceId;
            NewCustomChild.Currency2.Modifiable = maxCustomChild.Currency2.Modifiable;
            NewCustomChild.Currency2.FieldLabel = maxCustomChild.Currency2.FieldLabel;
            NewCustomChild.Currency2.FieldName = maxCustomChild.Currency2.FieldName;
            NewCustomChild.Currency2.Tag = maxCustomChild.Currency2.Tag;
            NewCustomChild.Currency3.DecimalPlaces = maxCustomChild.Currency3.DecimalPlaces;
            NewCustomChild.Currency3.MaximumValue = maxCustomChild.Currency3.MaximumValue;
            NewCustomChild.Currency3.MinimumValue = maxCustomChild.Currency3.MinimumValue;
            NewCustomChild.Currency3.Value = maxCustomChild.Currency3.Value;
            NewCustomChild.Currency3.Key = maxCustomChild.Currency3.Key;
            NewCustomChild.Currency3.OptionListDefined = maxCustomChild.Currency3.OptionListDefined;
            NewCustomChild.Currency3.OptionListExclusive = maxCustomChild.Currency3.OptionListExclusive;
            NewCustomChild.Currency3.Mandatory = maxCustomChild.Currency3.Mandatory;
            NewCustomChild.Currency3.OptionListId = maxCustomChild.Currency3.OptionListId;
            NewCustomChild.Currency3.ResourceId = maxCustomChild.Currency3.ResourceId;
            NewCustomChild.Currency3.Modifiable = maxCustomChild.Currency3.Modifiable;
            NewCustomChild.Currency3.FieldLabel = maxCustomChild.Currency3.FieldLabel;
            NewCustomChild.Currency3.FieldName = maxCustomChild.Currency3.FieldName;
            NewCustomChild.Currency3.Tag = maxCustomChild.Currency3.Tag;
            NewCustomChild.Currency4.DecimalPlaces = maxCustomChild.Currency4.DecimalPlaces;
            NewCustomChild.Currency4.MaximumValue = maxCustomChild.Currency4.MaximumValue;
            NewCustomChild.Currency4.MinimumValue = maxCustomChild.Currency4.MinimumValue;
            NewCustomChild.Currency4.Value = maxCustomChild.Currency4.Value;
            NewCustomChild.Currency4.Key = maxCustomChild.Currency4.Key;
            NewCustomChild.Currency4.OptionListDefined = maxCustomChild.Currency4.OptionListDefined;
            NewCustomChild.Currency4.OptionListExclusive = maxCustomChild.Currency4.OptionListExclusive;
            NewCustomChild.Currency4.Mandatory = maxCustomChild.Currency4.Mandatory;
            NewCustomChild.Currency4.OptionListId = maxCustomChild.Currency4.OptionListId;
            NewCustomChild.Currency4.ResourceId = maxCustomChild.Currency4.ResourceId;
            NewCustomChild.Currency4.Modifiable = maxCustomChild.Currency4.Modifiable;
            NewCustomChild.Currency4.FieldLabel = maxCustomChild.Currency4.FieldLabel;
            NewCustomChild.Currency4.FieldName = maxCustomChild.Currency4.FieldName;
            NewCustomChild.Currency4.Tag = maxCustomChild.Currency4.Tag;
            // ModifiedBy goes out with the text-style shape. Its Value is whatever the fresh
            // library object starts with, not the caller of this web method, since the method
            // reads no identity from the request.
            NewCustomChild.ModifiedBy.MustBeUserOrGroupKey = maxCustomChild.ModifiedBy.MustBeUserOrGroupKey;
            NewCustomChild.ModifiedBy.MustBeUserKey = maxCustomChild.ModifiedBy.MustBeUserKey;
            NewCustomChild.ModifiedBy.MaximumCharacters = maxCustomChild.ModifiedBy.MaximumCharacters;
            NewCustomChild.ModifiedBy.MinimumCharacters = maxCustomChild.ModifiedBy.MinimumCharacters;
            NewCustomChild.ModifiedBy.Value = maxCustomChild.ModifiedBy.Value;
            NewCustomChild.ModifiedBy.Key = maxCustomChild.ModifiedBy.Key;
            NewCustomChild.ModifiedBy.OptionListDefined = maxCustomChild.ModifiedBy.OptionListDefined;
            NewCustomChild.ModifiedBy.OptionListExclusive = maxCustomChild.ModifiedBy.OptionListExclusive;
            NewCustomChild.ModifiedBy.Mandatory = maxCustomChild.ModifiedBy.Mandatory;
            NewCustomChild.ModifiedBy.OptionListId = maxCustomChild.ModifiedBy.OptionListId;
            NewCustomChild.ModifiedBy.ResourceId = maxCustomChild.ModifiedBy.ResourceId;
            NewCustomChild.ModifiedBy.Modifiable = maxCustomChild.ModifiedBy.Modifiable;
            NewCustomChild.ModifiedBy.FieldLabel = maxCustomChild.ModifiedBy.FieldLabel;
            NewCustomChild.ModifiedBy.FieldName = maxCustomChild.ModifiedBy.FieldName;
            NewCustomChild.ModifiedBy.Tag = maxCustomChild.ModifiedBy.Tag;
            // LastModifyDate is the last date-style group and uses the same fifteen-step block as
            // CreationDate, including the shared static pattern.
            NewCustomChild.LastModifyDate.NullPossible = maxCustomChild.LastModifyDate.NullPossible;
            NewCustomChild.LastModifyDate.TimeValue = maxCustomChild.LastModifyDate.TimeValue;
            NewCustomChild.LastModifyDate.DateValue = maxCustomChild.LastModifyDate.DateValue;
            NewCustomChild.LastModifyDate.Value = maxCustomChild.LastModifyDate.Value;
            NewCustomChild.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCustomChild.LastModifyDate.Key = maxCustomChild.LastModifyDate.Key;
            NewCustomChild.LastModifyDate.OptionListDefined = maxCustomChild.LastModifyDate.OptionListDefined;
            NewCustomChild.LastModifyDate.OptionListExclusive = maxCustomChild.LastModifyDate.OptionListExclusive;
            NewCustomChild.LastModifyDate.Mandatory = maxCustomChild.LastModifyDate.Mandatory;
            NewCustomChild.LastModifyDate.OptionListId = maxCustomChild.LastModifyDate.OptionListId;
            NewCustomChild.LastModifyDate.ResourceId = maxCustomChild.LastModifyDate.ResourceId;
            NewCustomChild.LastModifyDate.Modifiable = maxCustomChild.LastModifyDate.Modifiable;
            NewCustomChild.LastModifyDate.FieldLabel = maxCustomChild.LastModifyDate.FieldLabel;
            NewCustomChild.LastModifyDate.FieldName = maxCustomChild.LastModifyDate.FieldName;
            NewCustomChild.LastModifyDate.Tag = maxCustomChild.LastModifyDate.Tag;
            // The record-level Key is copied after all thirty-two field groups, so it is set only
            // when every group copy has succeeded. If an MxException interrupts the sequence, the
            // returned record keeps whatever Key the service type's constructor gave it.
            NewCustomChild.Key = maxCustomChild.Key;
        }
        catch (MxException mxException)
        {
            // Setting false here is the only thing that marks this path as a failure. The record
            // object may already hold part of the copy, so the bool, not the record, tells the
            // caller what happened.
            returnStatus = false;
            // A new ErrorMessage is built only on this path, so errMsg is non-null exactly when
            // the method returns false.
            errMsg = new ErrorMessage();
            // Detail and Message come from the exception's ErrorDetail and ErrorMessage
            // properties, not from the standard Exception.Message. A change to how the library
            // fills those two properties changes what the client sees.
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }

        // This return is reached with true after a full copy, or with false after the catch block.
        // An exception of any other type never reaches it.
        return returnStatus;
    }

}
