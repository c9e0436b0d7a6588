/*
 * Builds blank Campaign Account and News Item records for web service callers. Each method
 * constructs the Valraria.Data record of the same name and copies its starting values and field
 * rules, field by field, into the web-side type that is returned. Both methods follow the same
 * steps: assign the out parameters, build the data record, copy every field's properties, copy the
 * record Key, and turn an MxException into a false return with an ErrorMessage. The two methods
 * share no state, so they can be called in any order.
 */
using System.Web;
using System.Web.Security;
using System.Web.Caching;
using System.Web.Services;
using System.Xml.Serialization;
using System.Web.Configuration;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
  /* ON EXIT:
   * returns true  - then NewCampaignAccount contains the newly created Campaign Account
   * returns false - then errMsg contains a relevant error message 
   */
  [WebMethod]
  public bool CreateNewCampaignAccount(out CampaignAccount NewCampaignAccount, out ErrorMessage errMsg)
  {
    // success starts true and only the catch block sets it to false, so any run that reaches the
    // end of the try returns true.
    bool success = true;
    // C# requires out parameters to be assigned on every path. Null here means errMsg stays null
    // on success, and NewCampaignAccount stays null if the Valraria record cannot be built.
    NewCampaignAccount = null;
    errMsg = null;

    try
    {
      // The Valraria.Data record is built first because its construction supplies every default
      // value and field rule copied below. It sits inside the try so an MxException from building
      // it, or from any property read, becomes a false return instead of leaving the web method.
      Valraria.Data.CampaignAccount mxNewCampaignAccount = new Valraria.Data.CampaignAccount();

      // The web-side object is created before any field is copied. If an MxException is thrown
      // after this line, NewCampaignAccount comes back partly filled alongside a false result, so
      // callers must judge success by the return value rather than by a null check.
      NewCampaignAccount = new CampaignAccount();
      // Date fields carry NullPossible, separate time and date parts, and a pattern. Each property
      // is copied one by one. A property left out reaches the caller with whatever the web-side
      // type starts with, not the Valraria default or rule.
      NewCampaignAccount.StartDate.NullPossible = mxNewCampaignAccount.StartDate.NullPossible;
      // TimeValue, DateValue and Value are copied as three separate properties, in that order,
      // after NullPossible. A date field therefore needs all three lines for the caller to see the
      // whole starting value.
      NewCampaignAccount.StartDate.TimeValue = mxNewCampaignAccount.StartDate.TimeValue;
      NewCampaignAccount.StartDate.DateValue = mxNewCampaignAccount.StartDate.DateValue;
      NewCampaignAccount.StartDate.Value = mxNewCampaignAccount.StartDate.Value;
      // The pattern is read from the static MxDateTime member, not from the StartDate instance.
      // Every date field in both methods therefore receives the same pattern, whatever the
      // individual field holds.
      NewCampaignAccount.StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
      // Every field block in both methods ends with the same ten properties in the same order,
      // from Key through Tag. A field that is added later needs this tail as well as its
      // type-specific lines.
      NewCampaignAccount.StartDate.Key = mxNewCampaignAccount.StartDate.Key;
      NewCampaignAccount.StartDate.OptionListDefined = mxNewCampaignAccount.StartDate.OptionListDefined;
      NewCampaignAccount.StartDate.OptionListExclusive = mxNewCampaignAccount.StartDate.OptionListExclusive;
      NewCampaignAccount.StartDate.Mandatory = mxNewCampaignAccount.StartDate.Mandatory;
      NewCampaignAccount.StartDate.OptionListId = mxNewCampaignAccount.StartDate.OptionListId;
      NewCampaignAccount.StartDate.ResourceId = mxNewCampaignAccount.StartDate.ResourceId;
      NewCampaignAccount.StartDate.Modifiable = mxNewCampaignAccount.StartDate.Modifiable;
      NewCampaignAccount.StartDate.FieldLabel = mxNewCampaignAccount.StartDate.FieldLabel;
      NewCampaignAccount.StartDate.FieldName = mxNewCampaignAccount.StartDate.FieldName;
      NewCampaignAccount.StartDate.Tag = mxNewCampaignAccount.StartDate.Tag;

      // NextDate uses the same fifteen-line date shape as StartDate, including the shared static
      // pattern on the fifth line.
      NewCampaignAccount.NextDate.NullPossible = mxNewCampaignAccount.NextDate.NullPossible;
      NewCampaignAccount.NextDate.TimeValue = mxNewCampaignAccount.NextDate.TimeValue;
      NewCampaignAccount.NextDate.DateValue = mxNewCampaignAccount.NextDate.DateValue;
      NewCampaignAccount.NextDate.Value = mxNewCampaignAccount.NextDate.Value;
      NewCampaignAccount.NextDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
      NewCampaignAccount.NextDate.Key = mxNewCampaignAccount.NextDate.Key;
      NewCampaignAccount.NextDate.OptionListDefined = mxNewCampaignAccount.NextDate.OptionListDefined;
      NewCampaignAccount.NextDate.OptionListExclusive = mxNewCampaignAccount.NextDate.OptionListExclusive;
      NewCampaignAccount.NextDate.Mandatory = mxNewCampaignAccount.NextDate.Mandatory;
      NewCampaignAccount.NextDate.OptionListId = mxNewCampaignAccount.NextDate.OptionListId;
      NewCampaignAccount.NextDate.ResourceId = mxNewCampaignAccount.NextDate.ResourceId;
      NewCampaignAccount.NextDate.Modifiable = mxNewCampaignAccount.NextDate.Modifiable;
      NewCampaignAccount.NextDate.FieldLabel = mxNewCampaignAccount.NextDate.FieldLabel;
      NewCampaignAccount.NextDate.FieldName = mxNewCampaignAccount.NextDate.FieldName;
      NewCampaignAccount.NextDate.Tag = mxNewCampaignAccount.NextDate.Tag;

      // Status uses the numeric shape: a Value with MaximumValue and MinimumValue bounds, followed
      // by the ten shared rule properties. The Value is copied before its bounds.
      NewCampaignAccount.Status.Value = mxNewCampaignAccount.Status.Value;
      NewCampaignAccount.Status.MaximumValue = mxNewCampaignAccount.Status.MaximumValue;
      NewCampaignAccount.Status.MinimumValue = mxNewCampaignAccount.Status.MinimumValue;
      NewCampaignAccount.Status.Key = mxNewCampaignAccount.Status.Key;
      NewCampaignAccount.Status.OptionListDefined = mxNewCampaignAccount.Status.OptionListDefined;
      NewCampaignAccount.Status.OptionListExclusive = mxNewCampaignAccount.Status.OptionListExclusive;
      NewCampaignAccount.Status.Mandatory = mxNewCampaignAccount.Status.Mandatory;
      NewCampaignAccount.Status.OptionListId = mxNewCampaignAccount.Status.OptionListId;
      NewCampaignAccount.Status.ResourceId = mxNewCampaignAccount.Status.ResourceId;
      NewCampaignAccount.Status.Modifiable = mxNewCampaignAccount.Status.Modifiable;
      NewCampaignAccount.Status.FieldLabel = mxNewCampaignAccount.Status.FieldLabel;
      NewCampaignAccount.Status.FieldName = mxNewCampaignAccount.Status.FieldName;
      NewCampaignAccount.Status.Tag = mxNewCampaignAccount.Status.Tag;

      // ActCount repeats the numeric shape of Status. Its allowed range reaches the caller only
      // through the MaximumValue and MinimumValue copied here.
      NewCampaignAccount.ActCount.Value = mxNewCampaignAccount.ActCount.Value;
      NewCampaignAccount.ActCount.MaximumValue = mxNewCampaignAccount.ActCount.MaximumValue;
      NewCampaignAccount.ActCount.MinimumValue = mxNewCampaignAccount.ActCount.MinimumValue;
      NewCampaignAccount.ActCount.Key = mxNewCampaignAccount.ActCount.Key;
      NewCampaignAccount.ActCount.OptionListDefined = mxNewCampaignAccount.ActCount.OptionListDefined;
      NewCampaignAccount.ActCount.OptionListExclusive = mxNewCampaignAccount.ActCount.OptionListExclusive;
      NewCampaignAccount.ActCount.Mandatory = mxNewCampaignAccount.ActCount.Mandatory;
      NewCampaignAccount.ActCount.OptionListId = mxNewCampaignAccount.ActCount.OptionListId;
      NewCampaignAccount.ActCount.ResourceId = mxNewCampaignAccount.ActCount.ResourceId;
      NewCampaignAccount.ActCount.Modifiable = mxNewCampaignAccount.ActCount.Modifiable;
      NewCampaignAccount.ActCount.FieldLabel = mxNewCampaignAccount.ActCount.FieldLabel;
      NewCampaignAccount.ActCount.FieldName = mxNewCampaignAccount.ActCount.FieldName;
      NewCampaignAccount.ActCount.Tag = mxNewCampaignAccount.ActCount.Tag;

      // ActFlag is copied with the same numeric shape as ActCount, including minimum and maximum
      // bounds, so any limit on its values comes from the Valraria record.
      NewCampaignAccount.ActFlag.Value = mxNewCampaignAccount.ActFlag.Value;
      NewCampaignAccount.ActFlag.MaximumValue = mxNewCampaignAccount.ActFlag.MaximumValue;
      NewCampaignAccount.ActFlag.MinimumValue = mxNewCampaignAccount.ActFlag.MinimumValue;
      NewCampaignAccount.ActFlag.Key = mxNewCampaignAccount.ActFlag.Key;
      NewCampaignAccount.ActFlag.OptionListDefined = mxNewCampaignAccount.ActFlag.OptionListDefined;
      NewCampaignAccount.ActFlag.OptionListExclusive = mxNewCampaignAccount.ActFlag.OptionListExclusive;
      NewCampaignAccount.ActFlag.Mandatory = mxNewCampaignAccount.ActFlag.Mandatory;
      NewCampaignAccount.ActFlag.OptionListId = mxNewCampaignAccount.ActFlag.OptionListId;
      NewCampaignAccount.ActFlag.ResourceId = mxNewCampaignAccount.ActFlag.ResourceId;
      NewCampaignAccount.ActFlag.Modifiable = mxNewCampaignAccount.ActFlag.Modifiable;
      NewCampaignAccount.ActFlag.FieldLabel = mxNewCampaignAccount.ActFlag.FieldLabel;
      NewCampaignAccount.ActFlag.FieldName = mxNewCampaignAccount.ActFlag.FieldName;
      NewCampaignAccount.ActFlag.Tag = mxNewCampaignAccount.ActFlag.Tag;

      // ClientName uses the text shape: two key restrictions, MustBeUserOrGroupKey and
      // MustBeUserKey, then the character limits and Value, followed by the ten shared properties,
      // fifteen lines in all.
      NewCampaignAccount.ClientName.MustBeUserOrGroupKey = mxNewCampaignAccount.ClientName.MustBeUserOrGroupKey;
      NewCampaignAccount.ClientName.MustBeUserKey = mxNewCampaignAccount.ClientName.MustBeUserKey;
      NewCampaignAccount.ClientName.MaximumCharacters = mxNewCampaignAccount.ClientName.MaximumCharacters;
      NewCampaignAccount.ClientName.MinimumCharacters = mxNewCampaignAccount.ClientName.MinimumCharacters;
      NewCampaignAccount.ClientName.Value = mxNewCampaignAccount.ClientName.Value;
      NewCampaignAccount.ClientName.Key = mxNewCampaignAccount.ClientName.Key;
      NewCampaignAccount.ClientName.OptionListDefined = mxNewCampaignAccount.ClientName.OptionListDefined;
      NewCampaignAccount.ClientName.OptionListExclusive = mxNewCampaignAccount.ClientName.OptionListExclusive;
      NewCampaignAccount.ClientName.Mandatory = mxNewCampaignAccount.ClientName.Mandatory;
      NewCampaignAccount.ClientName.OptionListId = mxNewCampaignAccount.ClientName.OptionListId;
      NewCampaignAccount.ClientName.ResourceId = mxNewCampaignAccount.ClientName.ResourceId;
      NewCampaignAccount.ClientName.Modifiable = mxNewCampaignAccount.ClientName.Modifiable;
      NewCampaignAccount.ClientName.FieldLabel = mxNewCampaignAccount.ClientName.FieldLabel;
      NewCampaignAccount.ClientName.FieldName = mxNewCampaignAccount.ClientName.FieldName;
      NewCampaignAccount.ClientName.Tag = mxNewCampaignAccount.ClientName.Tag;

      // ClientEmail repeats the text shape of ClientName. The only rules it carries are the ones
      // copied in these fifteen lines.
      NewCampaignAccount.ClientEmail.MustBeUserOrGroupKey = mxNewCampaignAccount.ClientEmail.MustBeUserOrGroupKey;
      NewCampaignAccount.ClientEmail.MustBeUserKey = mxNewCampaignAccount.ClientEmail.MustBeUserKey;
      NewCampaignAccount.ClientEmail.MaximumCharacters = mxNewCampaignAccount.ClientEmail.MaximumCharacters;
      NewCampaignAccount.ClientEmail.MinimumCharacters = mxNewCampaignAccount.ClientEmail.MinimumCharacters;
      NewCampaignAccount.ClientEmail.Value = mxNewCampaignAccount.ClientEmail.Value;
      NewCampaignAccount.ClientEmail.Key = mxNewCampaignAccount.ClientEmail.Key;
      NewCampaignAccount.ClientEmail.OptionListDefined = mxNewCampaignAccount.ClientEmail.OptionListDefined;
      NewCampaignAccount.ClientEmail.OptionListExclusive = mxNewCampaignAccount.ClientEmail.OptionListExclusive;
      NewCampaignAccount.ClientEmail.Mandatory = mxNewCampaignAccount.ClientEmail.Mandatory;
      NewCampaignAccount.ClientEmail.OptionListId = mxNewCampaignAccount.ClientEmail.OptionListId;
      NewCampaignAccount.ClientEmail.ResourceId = mxNewCampaignAccount.ClientEmail.ResourceId;
      NewCampaignAccount.ClientEmail.Modifiable = mxNewCampaignAccount.ClientEmail.Modifiable;
      NewCampaignAccount.ClientEmail.FieldLabel = mxNewCampaignAccount.ClientEmail.FieldLabel;
      NewCampaignAccount.ClientEmail.FieldName = mxNewCampaignAccount.ClientEmail.FieldName;
      NewCampaignAccount.ClientEmail.Tag = mxNewCampaignAccount.ClientEmail.Tag;
      
      // This is the record-level Key, separate from the Key of each field. It is copied last,
      // after every field block has succeeded.
      NewCampaignAccount.Key = mxNewCampaignAccount.Key;
    }
    catch (MxException e)
    {
      // Only MxException is caught. Any other exception leaves the web method instead of producing
      // a false return.
      success = false;
      // errMsg is created only here, so after a normal return it is non-null exactly when the
      // result is false. Detail and Message come from the exception's ErrorDetail and
      // ErrorMessage.
      errMsg = new ErrorMessage();
      errMsg.Detail = e.ErrorDetail;
      errMsg.Message = e.ErrorMessage;
    }

    // If an MxException was thrown, NewCampaignAccount may be null or partly filled, depending on
    // whether it was thrown before or after the web-side object was created.
    return success;
  }

  /* ON EXIT:
   * returns true  - then NewNewsItem contains a newly created News Item
   * returns false - then errMsg contains a relevant error message 
   */
  [WebMethod]
  public bool CreateNewNewsItem(out NewsItem NewNewsItem, out ErrorMessage errMsg)
  {
    // As in CreateNewCampaignAccount, only the catch block turns success to false.
    bool success = true;
    // Out parameters must be assigned on every path. NewNewsItem stays null only if the Valraria
    // record cannot be built.
    NewNewsItem = null;
    errMsg = null;

    try
    {
      // Building the Valraria.Data NewsItem supplies the defaults and rules copied below. It is
      // inside the try so its MxException becomes a false return.
      Valraria.Data.NewsItem mxNewNewsItem = new Valraria.Data.NewsItem();

      // Once this object exists, a later MxException returns it partly filled with a false result,
      // so the return value, not nullness, tells the caller whether it is complete.
      NewNewsItem = new NewsItem();
      // Headline uses the fifteen-line text shape: key restrictions, character limits, Value, then
      // the ten shared rule properties.
      NewNewsItem.Headline.MustBeUserOrGroupKey = mxNewNewsItem.Headline.MustBeUserOrGroupKey;
      NewNewsItem.Headline.MustBeUserKey = mxNewNewsItem.Headline.MustBeUserKey;
      NewNewsItem.Headline.MaximumCharacters = mxNewNewsItem.Headline.MaximumCharacters;
      NewNewsItem.Headline.MinimumCharacters = mxNewNewsItem.Headline.MinimumCharacters;
      NewNewsItem.Headline.Value = mxNewNewsItem.Headline.Value;
      NewNewsItem.Headline.Key = mxNewNewsItem.Headline.Key;
      NewNewsItem.Headline.OptionListDefined = mxNewNewsItem.Headline.OptionListDefined;
      NewNewsItem.Headline.OptionListExclusive = mxNewNewsItem.Headline.OptionListExclusive;
      NewNewsItem.Headline.Mandatory = mxNewNewsItem.Headline.Mandatory;
      NewNewsItem.Headline.OptionListId = mxNewNewsItem.Headline.OptionListId;
      NewNewsItem.Headline.ResourceId = mxNewNewsItem.Headline.ResourceId;
      NewNewsItem.Headline.Modifiable = mxNewNewsItem.Headline.Modifiable;
      NewNewsItem.Headline.FieldLabel = mxNewNewsItem.Headline.FieldLabel;
      NewNewsItem.Headline.FieldName = mxNewNewsItem.Headline.FieldName;
      NewNewsItem.Headline.Tag = mxNewNewsItem.Headline.Tag;

      // UserContext repeats the text shape. Its MustBeUserKey and MustBeUserOrGroupKey values come
      // straight from the Valraria record and are not changed here.
      NewNewsItem.UserContext.MustBeUserOrGroupKey = mxNewNewsItem.UserContext.MustBeUserOrGroupKey;
      NewNewsItem.UserContext.MustBeUserKey = mxNewNewsItem.UserContext.MustBeUserKey;
      NewNewsItem.UserContext.MaximumCharacters = mxNewNewsItem.UserContext.MaximumCharacters;
      NewNewsItem.UserContext.MinimumCharacters = mxNewNewsItem.UserContext.MinimumCharacters;
      NewNewsItem.UserContext.Value = mxNewNewsItem.UserContext.Value;
      NewNewsItem.UserContext.Key = mxNewNewsItem.UserContext.Key;
      NewNewsItem.UserContext.OptionListDefined = mxNewNewsItem.UserContext.OptionListDefined;
      NewNewsItem.UserContext.OptionListExclusive = mxNewNewsItem.UserContext.OptionListExclusive;
      NewNewsItem.UserContext.Mandatory = mxNewNewsItem.UserContext.Mandatory;
      NewNewsItem.UserContext.OptionListId = mxNewNewsItem.UserContext.OptionListId;
      NewNewsItem.UserContext.ResourceId = mxNewNewsItem.UserContext.ResourceId;
      NewNewsItem.UserContext.Modifiable = mxNewNewsItem.UserContext.Modifiable;
      NewNewsItem.UserContext.FieldLabel = mxNewNewsItem.UserContext.FieldLabel;
      NewNewsItem.UserContext.FieldName = mxNewNewsItem.UserContext.FieldName;
      NewNewsItem.UserContext.Tag = mxNewNewsItem.UserContext.Tag;

      // LinkType uses the numeric shape, Value then MaximumValue and MinimumValue, even though its
      // allowed values may also be limited by the option list properties copied below.
      NewNewsItem.LinkType.Value = mxNewNewsItem.LinkType.Value;
      NewNewsItem.LinkType.MaximumValue = mxNewNewsItem.LinkType.MaximumValue;
      NewNewsItem.LinkType.MinimumValue = mxNewNewsItem.LinkType.MinimumValue;
      NewNewsItem.LinkType.Key = mxNewNewsItem.LinkType.Key;
      NewNewsItem.LinkType.OptionListDefined = mxNewNewsItem.LinkType.OptionListDefined;
      NewNewsItem.LinkType.OptionListExclusive = mxNewNewsItem.LinkType.OptionListExclusive;
      NewNewsItem.LinkType.Mandatory = mxNewNewsItem.LinkType.Mandatory;
      NewNewsItem.LinkType.OptionListId = mxNewNewsItem.LinkType.OptionListId;
      NewNewsItem.LinkType.ResourceId = mxNewNewsItem.LinkType.ResourceId;
      NewNewsItem.LinkType.Modifiable = mxNewNewsItem.LinkType.Modifiable;
      NewNewsItem.LinkType.FieldLabel = mxNewNewsItem.LinkType.FieldLabel;
      NewNewsItem.LinkType.FieldName = mxNewNewsItem.LinkType.FieldName;
      NewNewsItem.LinkType.Tag = mxNewNewsItem.LinkType.Tag;

      // Importance repeats the numeric shape. Its range reaches the caller only through the bounds
      // copied here.
      NewNewsItem.Importance.Value = mxNewNewsItem.Importance.Value;
      NewNewsItem.Importance.MaximumValue = mxNewNewsItem.Importance.MaximumValue;
      NewNewsItem.Importance.MinimumValue = mxNewNewsItem.Importance.MinimumValue;
      NewNewsItem.Importance.Key = mxNewNewsItem.Importance.Key;
      NewNewsItem.Importance.OptionListDefined = mxNewNewsItem.Importance.OptionListDefined;
      NewNewsItem.Importance.OptionListExclusive = mxNewNewsItem.Importance.OptionListExclusive;
      NewNewsItem.Importance.Mandatory = mxNewNewsItem.Importance.Mandatory;
      NewNewsItem.Importance.OptionListId = mxNewNewsItem.Importance.OptionListId;
      NewNewsItem.Importance.ResourceId = mxNewNewsItem.Importance.ResourceId;
      NewNewsItem.Importance.Modifiable = mxNewNewsItem.Importance.Modifiable;
      NewNewsItem.Importance.FieldLabel = mxNewNewsItem.Importance.FieldLabel;
      NewNewsItem.Importance.FieldName = mxNewNewsItem.Importance.FieldName;
      NewNewsItem.Importance.Tag = mxNewNewsItem.Importance.Tag;

      // ReleaseDate is the only date field in a News Item and uses the same fifteen-line shape as
      // the campaign account dates.
      NewNewsItem.ReleaseDate.NullPossible = mxNewNewsItem.ReleaseDate.NullPossible;
      NewNewsItem.ReleaseDate.TimeValue = mxNewNewsItem.ReleaseDate.TimeValue;
      NewNewsItem.ReleaseDate.DateValue = mxNewNewsItem.ReleaseDate.DateValue;
      NewNewsItem.ReleaseDate.Value = mxNewNewsItem.ReleaseDate.Value;
      // As in the other method, the pattern is the static MxDateTime value, so ReleaseDate carries
      // the same pattern as StartDate and NextDate.
      NewNewsItem.ReleaseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
      NewNewsItem.ReleaseDate.Key = mxNewNewsItem.ReleaseDate.Key;
      NewNewsItem.ReleaseDate.OptionListDefined = mxNewNewsItem.ReleaseDate.OptionListDefined;
      NewNewsItem.ReleaseDate.OptionListExclusive = mxNewNewsItem.ReleaseDate.OptionListExclusive;
      NewNewsItem.ReleaseDate.Mandatory = mxNewNewsItem.ReleaseDate.Mandatory;
      NewNewsItem.ReleaseDate.OptionListId = mxNewNewsItem.ReleaseDate.OptionListId;
      NewNewsItem.ReleaseDate.ResourceId = mxNewNewsItem.ReleaseDate.ResourceId;
      NewNewsItem.ReleaseDate.Modifiable = mxNewNewsItem.ReleaseDate.Modifiable;
      NewNewsItem.ReleaseDate.FieldLabel = mxNewNewsItem.ReleaseDate.FieldLabel;
      NewNewsItem.ReleaseDate.FieldName = mxNewNewsItem.ReleaseDate.FieldName;
      NewNewsItem.ReleaseDate.Tag = mxNewNewsItem.ReleaseDate.Tag;

      // KeyWords uses the text shape. Any length limit on the keyword list comes from
      // MaximumCharacters and MinimumCharacters.
      NewNewsItem.KeyWords.MustBeUserOrGroupKey = mxNewNewsItem.KeyWords.MustBeUserOrGroupKey;
      NewNewsItem.KeyWords.MustBeUserKey = mxNewNewsItem.KeyWords.MustBeUserKey;
      NewNewsItem.KeyWords.MaximumCharacters = mxNewNewsItem.KeyWords.MaximumCharacters;
      NewNewsItem.KeyWords.MinimumCharacters = mxNewNewsItem.KeyWords.MinimumCharacters;
      NewNewsItem.KeyWords.Value = mxNewNewsItem.KeyWords.Value;
      NewNewsItem.KeyWords.Key = mxNewNewsItem.KeyWords.Key;
      NewNewsItem.KeyWords.OptionListDefined = mxNewNewsItem.KeyWords.OptionListDefined;
      NewNewsItem.KeyWords.OptionListExclusive = mxNewNewsItem.KeyWords.OptionListExclusive;
      NewNewsItem.KeyWords.Mandatory = mxNewNewsItem.KeyWords.Mandatory;
      NewNewsItem.KeyWords.OptionListId = mxNewNewsItem.KeyWords.OptionListId;
      NewNewsItem.KeyWords.ResourceId = mxNewNewsItem.KeyWords.ResourceId;
      NewNewsItem.KeyWords.Modifiable = mxNewNewsItem.KeyWords.Modifiable;
      NewNewsItem.KeyWords.FieldLabel = mxNewNewsItem.KeyWords.FieldLabel;
      NewNewsItem.KeyWords.FieldName = mxNewNewsItem.KeyWords.FieldName;
      NewNewsItem.KeyWords.Tag = mxNewNewsItem.KeyWords.Tag;

      // Abstract repeats the text shape. Its character limits are copied here and never set or
      // checked by this method.
      NewNewsItem.Abstract.MustBeUserOrGroupKey = mxNewNewsItem.Abstract.MustBeUserOrGroupKey;
      NewNewsItem.Abstract.MustBeUserKey = mxNewNewsItem.Abstract.MustBeUserKey;
      NewNewsItem.Abstract.MaximumCharacters = mxNewNewsItem.Abstract.MaximumCharacters;
      NewNewsItem.Abstract.MinimumCharacters = mxNewNewsItem.Abstract.MinimumCharacters;
      NewNewsItem.Abstract.Value = mxNewNewsItem.Abstract.Value;
      NewNewsItem.Abstract.Key = mxNewNewsItem.Abstract.Key;
      NewNewsItem.Abstract.OptionListDefined = mxNewNewsItem.Abstract.OptionListDefined;
      NewNewsItem.Abstract.OptionListExclusive = mxNewNewsItem.Abstract.OptionListExclusive;
      NewNewsItem.Abstract.Mandatory = mxNewNewsItem.Abstract.Mandatory;
      NewNewsItem.Abstract.OptionListId = mxNewNewsItem.Abstract.OptionListId;
      NewNewsItem.Abstract.ResourceId = mxNewNewsItem.Abstract.ResourceId;
      NewNewsItem.Abstract.Modifiable = mxNewNewsItem.Abstract.Modifiable;
      NewNewsItem.Abstract.FieldLabel = mxNewNewsItem.Abstract.FieldLabel;
      NewNewsItem.Abstract.FieldName = mxNewNewsItem.Abstract.FieldName;
      NewNewsItem.Abstract.Tag = mxNewNewsItem.Abstract.Tag;

      // StoryText is the last text field. It is copied in full before the record Key, so an
      // MxException here leaves every earlier field filled.
      NewNewsItem.StoryText.MustBeUserOrGroupKey = mxNewNewsItem.StoryText.MustBeUserOrGroupKey;
      NewNewsItem.StoryText.MustBeUserKey = mxNewNewsItem.StoryText.MustBeUserKey;
      NewNewsItem.StoryText.MaximumCharacters = mxNewNewsItem.StoryText.MaximumCharacters;
      NewNewsItem.StoryText.MinimumCharacters = mxNewNewsItem.StoryText.MinimumCharacters;
      NewNewsItem.StoryText.Value = mxNewNewsItem.StoryText.Value;
      NewNewsItem.StoryText.Key = mxNewNewsItem.StoryText.Key;
      NewNewsItem.StoryText.OptionListDefined = mxNewNewsItem.StoryText.OptionListDefined;
      NewNewsItem.StoryText.OptionListExclusive = mxNewNewsItem.StoryText.OptionListExclusive;
      NewNewsItem.StoryText.Mandatory = mxNewNewsItem.StoryText.Mandatory;
      NewNewsItem.StoryText.OptionListId = mxNewNewsItem.StoryText.OptionListId;
      NewNewsItem.StoryText.ResourceId = mxNewNewsItem.StoryText.ResourceId;
      NewNewsItem.StoryText.Modifiable = mxNewNewsItem.StoryText.Modifiable;
      NewNewsItem.StoryText.FieldLabel = mxNewNewsItem.StoryText.FieldLabel;
      NewNewsItem.StoryText.FieldName = mxNewNewsItem.StoryText.FieldName;
      NewNewsItem.StoryText.Tag = mxNewNewsItem.StoryText.Tag;

      // The record-level Key is copied only after every field block has completed without an
      // MxException.
      NewNewsItem.Key = mxNewNewsItem.Key;
    }
    catch (MxException e)
    {
      // The catch handles MxException only. Other exceptions leave the web method, and the out
      // values are not returned.
      success = false;
      // errMsg is non-null only on this path, so a caller can use either the false return or a
      // non-null errMsg to detect failure.
      errMsg = new ErrorMessage();
      errMsg.Detail = e.ErrorDetail;
      errMsg.Message = e.ErrorMessage;
    }

    // On a false return, NewNewsItem may be null or partly filled. Callers should check the result
    // before using it.
    return success;
  }
}
