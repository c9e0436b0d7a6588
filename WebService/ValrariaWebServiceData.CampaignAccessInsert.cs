/*
 * Exposes one web method that inserts a campaign on behalf of a login string and hands the outcome
 * back through the same campaign parameter. The caller's campaign is never passed to the data
 * layer directly: its values are first copied, field by field, into a freshly constructed
 * Valraria.Data.Campaign, but only for fields that the fresh object reports as Modifiable. The
 * access object created from the login string then inserts that copy. Every field's value and
 * metadata are then copied back into the caller's campaign, so the caller sees whatever the data
 * layer holds after the insert. Failures raised as MxException become a false return plus an
 * ErrorMessage, and other exception types leave the method unhandled.
 */
using System;
using System.Web;
using System.Web.Services;
using Valraria.Data;


public partial class ValrariaWebServiceData : WebService
{

	/// <summary>
	/// Returns true and leaves errMsg null when Insert and the copy-back both complete. If an
	/// MxException is thrown, it returns false and fills errMsg. pCampaign is passed by ref and is
	/// changed in place only after Insert returns, so a failed Insert leaves the caller's object as
	/// it was sent.
	/// </summary>
	[WebMethod]
	public bool CampaignAccessInsert(string sLoginString, ref Campaign pCampaign, out ErrorMessage errMsg)
	{
		// Starts as true. Only the MxException handler sets it to false, so there is no separate
		// success path to update.
		bool bRet = true;
		// Must be assigned before any exit because it is an out parameter. It stays null on
		// success, so callers can test errMsg for null as an alternative to testing the return
		// value.
		errMsg = null;
		try
		{

			// Gets the master object from the class's GetAddressBookMaster helper. All data-layer
			// access in this method goes through the access object built from it on the next line.
			Valraria.Data.AddressBookMaster AddressBookMaster = GetAddressBookMaster();

			// This is the only place sLoginString is used. The method does no checking of its own
			// on the login. Any rejection of it can only come from this call or from Insert, and
			// reaches the caller through the MxException handler if it is raised as that type.
			Valraria.Data.CampaignAccess CampaignAccess = AddressBookMaster.CreateCampaignAccess(sLoginString);
			// Set before Insert so that the option is already in force for that call. The
			// FieldLabel values copied back to the caller further down come from pCampaign_LIB in
			// whatever state this setting leaves them.
			CampaignAccess.PopulateFieldLabels = false;

			// A new library object rather than the caller's object. Its constructor decides each
			// field's default value and its Modifiable flag. Any field skipped below keeps that
			// default when it is inserted.
			Valraria.Data.Campaign pCampaign_LIB = new Valraria.Data.Campaign();
			// Modifiable is read from the freshly constructed object, not from the caller's
			// object. A client therefore cannot make a field writable by sending Modifiable set to
			// true, and a field that is not Modifiable here ignores both the caller's Value and
			// the caller's Tag.
			if (pCampaign_LIB.CampaignId.Modifiable)
			{
				// The nested ifs skip both null and empty strings. An empty CampaignId from the
				// caller leaves the library default in place instead of overwriting it with "".
				// For example, "" is skipped, while a non-empty id is copied as sent.
				if (pCampaign.CampaignId.Value != null) if (pCampaign.CampaignId.Value != "") pCampaign_LIB.CampaignId.Value = pCampaign.CampaignId.Value;
				// Tag is copied even when Value was skipped as null or empty, as long as the field
				// is Modifiable.
				pCampaign_LIB.CampaignId.Tag = pCampaign.CampaignId.Tag;
			}

			if (pCampaign_LIB.Name.Modifiable)
			{
				// Same null/empty rule as CampaignId. A caller that sends Name as null or "" gets
				// the constructor's default Name inserted, not a blank one.
				if (pCampaign.Name.Value != null) if (pCampaign.Name.Value != "") pCampaign_LIB.Name.Value = pCampaign.Name.Value;
				pCampaign_LIB.Name.Tag = pCampaign.Name.Tag;
			}

			if (pCampaign_LIB.Description.Modifiable)
			{
				if (pCampaign.Description.Value != null) if (pCampaign.Description.Value != "") pCampaign_LIB.Description.Value = pCampaign.Description.Value;
				pCampaign_LIB.Description.Tag = pCampaign.Description.Tag;
			}

			if (pCampaign_LIB.Status.Modifiable)
			{
				// Unlike the string fields, Status.Value is copied with no null or empty check.
				// Whatever the caller sent replaces the library default whenever Status is
				// Modifiable.
				pCampaign_LIB.Status.Value = pCampaign.Status.Value;
				pCampaign_LIB.Status.Tag = pCampaign.Status.Tag;
			}

			if (pCampaign_LIB.StartDate.Modifiable)
			{
				// A date field is copied as three separate parts: TimeValue, DateValue and Value.
				// Each part goes through the same null/empty filter independently, so a caller may
				// send only some of them.
				if (pCampaign.StartDate.TimeValue != null) if (pCampaign.StartDate.TimeValue != "") pCampaign_LIB.StartDate.TimeValue = pCampaign.StartDate.TimeValue;
				if (pCampaign.StartDate.DateValue != null) if (pCampaign.StartDate.DateValue != "") pCampaign_LIB.StartDate.DateValue = pCampaign.StartDate.DateValue;
				// Value is assigned after TimeValue and DateValue. If the caller sends all three,
				// whatever the Value setter does to the date is applied last. If Value is null or
				// empty, only the two parts set above take effect.
				if (pCampaign.StartDate.Value != null) if (pCampaign.StartDate.Value != "") pCampaign_LIB.StartDate.Value = pCampaign.StartDate.Value;
				pCampaign_LIB.StartDate.Tag = pCampaign.StartDate.Tag;
			}

			if (pCampaign_LIB.CompletionDate.Modifiable)
			{
				// CompletionDate follows the same three-part order as StartDate: time, then date,
				// then the full value last.
				if (pCampaign.CompletionDate.TimeValue != null) if (pCampaign.CompletionDate.TimeValue != "") pCampaign_LIB.CompletionDate.TimeValue = pCampaign.CompletionDate.TimeValue;
				if (pCampaign.CompletionDate.DateValue != null) if (pCampaign.CompletionDate.DateValue != "") pCampaign_LIB.CompletionDate.DateValue = pCampaign.CompletionDate.DateValue;
				if (pCampaign.CompletionDate.Value != null) if (pCampaign.CompletionDate.Value != "") pCampaign_LIB.CompletionDate.Value = pCampaign.CompletionDate.Value;
				pCampaign_LIB.CompletionDate.Tag = pCampaign.CompletionDate.Tag;
			}

			if (pCampaign_LIB.CreationDate.Modifiable)
			{
				// CreationDate is filtered and ordered the same way. A caller that leaves all
				// three parts empty gets whatever the constructor put in CreationDate.
				if (pCampaign.CreationDate.TimeValue != null) if (pCampaign.CreationDate.TimeValue != "") pCampaign_LIB.CreationDate.TimeValue = pCampaign.CreationDate.TimeValue;
				if (pCampaign.CreationDate.DateValue != null) if (pCampaign.CreationDate.DateValue != "") pCampaign_LIB.CreationDate.DateValue = pCampaign.CreationDate.DateValue;
				if (pCampaign.CreationDate.Value != null) if (pCampaign.CreationDate.Value != "") pCampaign_LIB.CreationDate.Value = pCampaign.CreationDate.Value;
				pCampaign_LIB.CreationDate.Tag = pCampaign.CreationDate.Tag;
			}

			if (pCampaign_LIB.LastModifyDate.Modifiable)
			{
				// LastModifyDate uses the same three-part copy; each non-empty part overwrites the
				// library default in turn.
				if (pCampaign.LastModifyDate.TimeValue != null) if (pCampaign.LastModifyDate.TimeValue != "") pCampaign_LIB.LastModifyDate.TimeValue = pCampaign.LastModifyDate.TimeValue;
				if (pCampaign.LastModifyDate.DateValue != null) if (pCampaign.LastModifyDate.DateValue != "") pCampaign_LIB.LastModifyDate.DateValue = pCampaign.LastModifyDate.DateValue;
				if (pCampaign.LastModifyDate.Value != null) if (pCampaign.LastModifyDate.Value != "") pCampaign_LIB.LastModifyDate.Value = pCampaign.LastModifyDate.Value;
				pCampaign_LIB.LastModifyDate.Tag = pCampaign.LastModifyDate.Tag;
			}

			if (pCampaign_LIB.TemplateName.Modifiable)
			{
				// Template fields are plain filtered string copies, like Name and Description.
				if (pCampaign.TemplateName.Value != null) if (pCampaign.TemplateName.Value != "") pCampaign_LIB.TemplateName.Value = pCampaign.TemplateName.Value;
				pCampaign_LIB.TemplateName.Tag = pCampaign.TemplateName.Tag;
			}

			if (pCampaign_LIB.Creator.Modifiable)
			{
				// Creator and Owner are copied only when non-empty and only when the fresh object
				// marks them Modifiable. Otherwise the constructor's values are inserted
				// unchanged.
				if (pCampaign.Creator.Value != null) if (pCampaign.Creator.Value != "") pCampaign_LIB.Creator.Value = pCampaign.Creator.Value;
				pCampaign_LIB.Creator.Tag = pCampaign.Creator.Tag;
			}

			if (pCampaign_LIB.Owner.Modifiable)
			{
				if (pCampaign.Owner.Value != null) if (pCampaign.Owner.Value != "") pCampaign_LIB.Owner.Value = pCampaign.Owner.Value;
				pCampaign_LIB.Owner.Tag = pCampaign.Owner.Tag;
			}

			if (pCampaign_LIB.Budget.Modifiable)
			{
				// Budget.Value is copied without the null/empty test, the same as Status,
				// ForecastRevenue and Type.
				pCampaign_LIB.Budget.Value = pCampaign.Budget.Value;
				pCampaign_LIB.Budget.Tag = pCampaign.Budget.Tag;
			}

			if (pCampaign_LIB.ForecastRevenue.Modifiable)
			{
				// ForecastRevenue.Value is copied unfiltered whenever the field is Modifiable.
				pCampaign_LIB.ForecastRevenue.Value = pCampaign.ForecastRevenue.Value;
				pCampaign_LIB.ForecastRevenue.Tag = pCampaign.ForecastRevenue.Tag;
			}

			if (pCampaign_LIB.Type.Modifiable)
			{
				// Type.Value is copied unfiltered. TypeName, the next field, is filtered
				// independently, so the caller's Type and TypeName are not checked against each
				// other here.
				pCampaign_LIB.Type.Value = pCampaign.Type.Value;
				pCampaign_LIB.Type.Tag = pCampaign.Type.Tag;
			}

			if (pCampaign_LIB.TypeName.Modifiable)
			{
				// TypeName and StatusName are copied as ordinary filtered strings alongside the
				// Type and Status values.
				if (pCampaign.TypeName.Value != null) if (pCampaign.TypeName.Value != "") pCampaign_LIB.TypeName.Value = pCampaign.TypeName.Value;
				pCampaign_LIB.TypeName.Tag = pCampaign.TypeName.Tag;
			}

			if (pCampaign_LIB.StatusName.Modifiable)
			{
				if (pCampaign.StatusName.Value != null) if (pCampaign.StatusName.Value != "") pCampaign_LIB.StatusName.Value = pCampaign.StatusName.Value;
				pCampaign_LIB.StatusName.Tag = pCampaign.StatusName.Tag;
			}

			if (pCampaign_LIB.TemplateDuration.Modifiable)
			{
				// TemplateDuration is handled as a string with the same null/empty filter, not as
				// a number.
				if (pCampaign.TemplateDuration.Value != null) if (pCampaign.TemplateDuration.Value != "") pCampaign_LIB.TemplateDuration.Value = pCampaign.TemplateDuration.Value;
				pCampaign_LIB.TemplateDuration.Tag = pCampaign.TemplateDuration.Tag;
			}

			if (pCampaign_LIB.TemplateDescription.Modifiable)
			{
				if (pCampaign.TemplateDescription.Value != null) if (pCampaign.TemplateDescription.Value != "") pCampaign_LIB.TemplateDescription.Value = pCampaign.TemplateDescription.Value;
				pCampaign_LIB.TemplateDescription.Tag = pCampaign.TemplateDescription.Tag;
			}

			if (pCampaign_LIB.ModifiedBy.Modifiable)
			{
				// ModifiedBy is sent only if non-empty and Modifiable, like every other string
				// field.
				if (pCampaign.ModifiedBy.Value != null) if (pCampaign.ModifiedBy.Value != "") pCampaign_LIB.ModifiedBy.Value = pCampaign.ModifiedBy.Value;
				pCampaign_LIB.ModifiedBy.Tag = pCampaign.ModifiedBy.Tag;
			}

			if (pCampaign_LIB.LastUpdateDate.Modifiable)
			{
				// LastUpdateDate is the last of the five date fields copied with the time, date,
				// value order.
				if (pCampaign.LastUpdateDate.TimeValue != null) if (pCampaign.LastUpdateDate.TimeValue != "") pCampaign_LIB.LastUpdateDate.TimeValue = pCampaign.LastUpdateDate.TimeValue;
				if (pCampaign.LastUpdateDate.DateValue != null) if (pCampaign.LastUpdateDate.DateValue != "") pCampaign_LIB.LastUpdateDate.DateValue = pCampaign.LastUpdateDate.DateValue;
				if (pCampaign.LastUpdateDate.Value != null) if (pCampaign.LastUpdateDate.Value != "") pCampaign_LIB.LastUpdateDate.Value = pCampaign.LastUpdateDate.Value;
				pCampaign_LIB.LastUpdateDate.Tag = pCampaign.LastUpdateDate.Tag;
			}

			// The single write to the data layer. If it throws an MxException, control jumps to
			// the handler, and none of the copy-back statements below run.
			CampaignAccess.Insert(pCampaign_LIB);

			// From here on, every field of pCampaign is overwritten from pCampaign_LIB, including
			// its metadata (limits, option-list settings, labels, names). Any value Insert left on
			// the library object, and every default the caller's values did not replace, reaches
			// the caller this way.
			pCampaign.CampaignId.Modifiable = pCampaign_LIB.CampaignId.Modifiable;
			pCampaign.CampaignId.MustBeUserOrGroupKey = pCampaign_LIB.CampaignId.MustBeUserOrGroupKey;
			pCampaign.CampaignId.MustBeUserKey = pCampaign_LIB.CampaignId.MustBeUserKey;
			pCampaign.CampaignId.MaximumCharacters = pCampaign_LIB.CampaignId.MaximumCharacters;
			pCampaign.CampaignId.MinimumCharacters = pCampaign_LIB.CampaignId.MinimumCharacters;
			// Value is written back unconditionally, unlike the filtered inbound copy. If the
			// caller sent a CampaignId that was skipped as empty or not Modifiable, it is replaced
			// here by the library's value.
			pCampaign.CampaignId.Value = pCampaign_LIB.CampaignId.Value;
			pCampaign.CampaignId.Key = pCampaign_LIB.CampaignId.Key;
			pCampaign.CampaignId.OptionListDefined = pCampaign_LIB.CampaignId.OptionListDefined;
			pCampaign.CampaignId.OptionListExclusive = pCampaign_LIB.CampaignId.OptionListExclusive;
			pCampaign.CampaignId.Mandatory = pCampaign_LIB.CampaignId.Mandatory;
			pCampaign.CampaignId.OptionListId = pCampaign_LIB.CampaignId.OptionListId;
			pCampaign.CampaignId.ResourceId = pCampaign_LIB.CampaignId.ResourceId;
			pCampaign.CampaignId.FieldLabel = pCampaign_LIB.CampaignId.FieldLabel;
			pCampaign.CampaignId.FieldName = pCampaign_LIB.CampaignId.FieldName;
			// Tag is copied back as well, so a Tag ignored on the way in because the field was not
			// Modifiable is also replaced by the library's Tag.
			pCampaign.CampaignId.Tag = pCampaign_LIB.CampaignId.Tag;
			pCampaign.Name.Modifiable = pCampaign_LIB.Name.Modifiable;
			pCampaign.Name.MustBeUserOrGroupKey = pCampaign_LIB.Name.MustBeUserOrGroupKey;
			pCampaign.Name.MustBeUserKey = pCampaign_LIB.Name.MustBeUserKey;
			pCampaign.Name.MaximumCharacters = pCampaign_LIB.Name.MaximumCharacters;
			pCampaign.Name.MinimumCharacters = pCampaign_LIB.Name.MinimumCharacters;
			// Name.Value returns whatever pCampaign_LIB holds after Insert. That is either the
			// caller's non-empty name or the constructor default.
			pCampaign.Name.Value = pCampaign_LIB.Name.Value;
			pCampaign.Name.Key = pCampaign_LIB.Name.Key;
			pCampaign.Name.OptionListDefined = pCampaign_LIB.Name.OptionListDefined;
			pCampaign.Name.OptionListExclusive = pCampaign_LIB.Name.OptionListExclusive;
			pCampaign.Name.Mandatory = pCampaign_LIB.Name.Mandatory;
			pCampaign.Name.OptionListId = pCampaign_LIB.Name.OptionListId;
			pCampaign.Name.ResourceId = pCampaign_LIB.Name.ResourceId;
			pCampaign.Name.FieldLabel = pCampaign_LIB.Name.FieldLabel;
			pCampaign.Name.FieldName = pCampaign_LIB.Name.FieldName;
			pCampaign.Name.Tag = pCampaign_LIB.Name.Tag;
			pCampaign.Description.Modifiable = pCampaign_LIB.Description.Modifiable;
			pCampaign.Description.MustBeUserOrGroupKey = pCampaign_LIB.Description.MustBeUserOrGroupKey;
			pCampaign.Description.MustBeUserKey = pCampaign_LIB.Description.MustBeUserKey;
			pCampaign.Description.MaximumCharacters = pCampaign_LIB.Description.MaximumCharacters;
			pCampaign.Description.MinimumCharacters = pCampaign_LIB.Description.MinimumCharacters;
			pCampaign.Description.Value = pCampaign_LIB.Description.Value;
			pCampaign.Description.Key = pCampaign_LIB.Description.Key;
			pCampaign.Description.OptionListDefined = pCampaign_LIB.Description.OptionListDefined;
			pCampaign.Description.OptionListExclusive = pCampaign_LIB.Description.OptionListExclusive;
			pCampaign.Description.Mandatory = pCampaign_LIB.Description.Mandatory;
			pCampaign.Description.OptionListId = pCampaign_LIB.Description.OptionListId;
			pCampaign.Description.ResourceId = pCampaign_LIB.Description.ResourceId;
			pCampaign.Description.FieldLabel = pCampaign_LIB.Description.FieldLabel;
			pCampaign.Description.FieldName = pCampaign_LIB.Description.FieldName;
			pCampaign.Description.Tag = pCampaign_LIB.Description.Tag;
			pCampaign.Status.Modifiable = pCampaign_LIB.Status.Modifiable;
			// Status-like fields carry MaximumValue and MinimumValue instead of the character
			// limits and user-key flags that the string fields copy.
			pCampaign.Status.Value = pCampaign_LIB.Status.Value;
			pCampaign.Status.MaximumValue = pCampaign_LIB.Status.MaximumValue;
			pCampaign.Status.MinimumValue = pCampaign_LIB.Status.MinimumValue;
			pCampaign.Status.Key = pCampaign_LIB.Status.Key;
			pCampaign.Status.OptionListDefined = pCampaign_LIB.Status.OptionListDefined;
			pCampaign.Status.OptionListExclusive = pCampaign_LIB.Status.OptionListExclusive;
			pCampaign.Status.Mandatory = pCampaign_LIB.Status.Mandatory;
			pCampaign.Status.OptionListId = pCampaign_LIB.Status.OptionListId;
			pCampaign.Status.ResourceId = pCampaign_LIB.Status.ResourceId;
			pCampaign.Status.FieldLabel = pCampaign_LIB.Status.FieldLabel;
			pCampaign.Status.FieldName = pCampaign_LIB.Status.FieldName;
			pCampaign.Status.Tag = pCampaign_LIB.Status.Tag;
			pCampaign.StartDate.Modifiable = pCampaign_LIB.StartDate.Modifiable;
			// Date fields carry NullPossible in addition to the usual metadata. The three value
			// parts are copied back in the same time, date, value order used on the way in.
			pCampaign.StartDate.NullPossible = pCampaign_LIB.StartDate.NullPossible;
			pCampaign.StartDate.TimeValue = pCampaign_LIB.StartDate.TimeValue;
			pCampaign.StartDate.DateValue = pCampaign_LIB.StartDate.DateValue;
			pCampaign.StartDate.Value = pCampaign_LIB.StartDate.Value;
			// The pattern is not taken from pCampaign_LIB. Each date field receives the static
			// MxDateTime.MxDateTimePattern, so all five date fields report the same pattern.
			pCampaign.StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			pCampaign.StartDate.Key = pCampaign_LIB.StartDate.Key;
			pCampaign.StartDate.OptionListDefined = pCampaign_LIB.StartDate.OptionListDefined;
			pCampaign.StartDate.OptionListExclusive = pCampaign_LIB.StartDate.OptionListExclusive;
			pCampaign.StartDate.Mandatory = pCampaign_LIB.StartDate.Mandatory;
			pCampaign.StartDate.OptionListId = pCampaign_LIB.StartDate.OptionListId;
			pCampaign.StartDate.ResourceId = pCampaign_LIB.StartDate.ResourceId;
			pCampaign.StartDate.FieldLabel = pCampaign_LIB.StartDate.FieldLabel;
			pCampaign.StartDate.FieldName = pCampaign_LIB.StartDate.FieldName;
			pCampaign.StartDate.Tag = pCampaign_LIB.StartDate.Tag;
			pCampaign.CompletionDate.Modifiable = pCampaign_LIB.CompletionDate.Modifiable;
			// CompletionDate's copy-back mirrors StartDate's, including the shared static pattern.
			pCampaign.CompletionDate.NullPossible = pCampaign_LIB.CompletionDate.NullPossible;
			pCampaign.CompletionDate.TimeValue = pCampaign_LIB.CompletionDate.TimeValue;
			pCampaign.CompletionDate.DateValue = pCampaign_LIB.CompletionDate.DateValue;
			pCampaign.CompletionDate.Value = pCampaign_LIB.CompletionDate.Value;
			pCampaign.CompletionDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			pCampaign.CompletionDate.Key = pCampaign_LIB.CompletionDate.Key;
			pCampaign.CompletionDate.OptionListDefined = pCampaign_LIB.CompletionDate.OptionListDefined;
			pCampaign.CompletionDate.OptionListExclusive = pCampaign_LIB.CompletionDate.OptionListExclusive;
			pCampaign.CompletionDate.Mandatory = pCampaign_LIB.CompletionDate.Mandatory;
			pCampaign.CompletionDate.OptionListId = pCampaign_LIB.CompletionDate.OptionListId;
			pCampaign.CompletionDate.ResourceId = pCampaign_LIB.CompletionDate.ResourceId;
			pCampaign.CompletionDate.FieldLabel = pCampaign_LIB.CompletionDate.FieldLabel;
			pCampaign.CompletionDate.FieldName = pCampaign_LIB.CompletionDate.FieldName;
			pCampaign.CompletionDate.Tag = pCampaign_LIB.CompletionDate.Tag;
			pCampaign.CreationDate.Modifiable = pCampaign_LIB.CreationDate.Modifiable;
			// CreationDate is returned with its library value, so the caller sees the stored
			// creation date even if it sent none.
			pCampaign.CreationDate.NullPossible = pCampaign_LIB.CreationDate.NullPossible;
			pCampaign.CreationDate.TimeValue = pCampaign_LIB.CreationDate.TimeValue;
			pCampaign.CreationDate.DateValue = pCampaign_LIB.CreationDate.DateValue;
			pCampaign.CreationDate.Value = pCampaign_LIB.CreationDate.Value;
			pCampaign.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			pCampaign.CreationDate.Key = pCampaign_LIB.CreationDate.Key;
			pCampaign.CreationDate.OptionListDefined = pCampaign_LIB.CreationDate.OptionListDefined;
			pCampaign.CreationDate.OptionListExclusive = pCampaign_LIB.CreationDate.OptionListExclusive;
			pCampaign.CreationDate.Mandatory = pCampaign_LIB.CreationDate.Mandatory;
			pCampaign.CreationDate.OptionListId = pCampaign_LIB.CreationDate.OptionListId;
			pCampaign.CreationDate.ResourceId = pCampaign_LIB.CreationDate.ResourceId;
			pCampaign.CreationDate.FieldLabel = pCampaign_LIB.CreationDate.FieldLabel;
			pCampaign.CreationDate.FieldName = pCampaign_LIB.CreationDate.FieldName;
			pCampaign.CreationDate.Tag = pCampaign_LIB.CreationDate.Tag;
			pCampaign.LastModifyDate.Modifiable = pCampaign_LIB.LastModifyDate.Modifiable;
			// LastModifyDate is copied back like the other date fields.
			pCampaign.LastModifyDate.NullPossible = pCampaign_LIB.LastModifyDate.NullPossible;
			pCampaign.LastModifyDate.TimeValue = pCampaign_LIB.LastModifyDate.TimeValue;
			pCampaign.LastModifyDate.DateValue = pCampaign_LIB.LastModifyDate.DateValue;
			pCampaign.LastModifyDate.Value = pCampaign_LIB.LastModifyDate.Value;
			pCampaign.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			pCampaign.LastModifyDate.Key = pCampaign_LIB.LastModifyDate.Key;
			pCampaign.LastModifyDate.OptionListDefined = pCampaign_LIB.LastModifyDate.OptionListDefined;
			pCampaign.LastModifyDate.OptionListExclusive = pCampaign_LIB.LastModifyDate.OptionListExclusive;
			pCampaign.LastModifyDate.Mandatory = pCampaign_LIB.LastModifyDate.Mandatory;
			pCampaign.LastModifyDate.OptionListId = pCampaign_LIB.LastModifyDate.OptionListId;
			pCampaign.LastModifyDate.ResourceId = pCampaign_LIB.LastModifyDate.ResourceId;
			pCampaign.LastModifyDate.FieldLabel = pCampaign_LIB.LastModifyDate.FieldLabel;
			pCampaign.LastModifyDate.FieldName = pCampaign_LIB.LastModifyDate.FieldName;
			pCampaign.LastModifyDate.Tag = pCampaign_LIB.LastModifyDate.Tag;
			pCampaign.TemplateName.Modifiable = pCampaign_LIB.TemplateName.Modifiable;
			// TemplateName returns string metadata such as MaximumCharacters and MinimumCharacters
			// from the library object.
			pCampaign.TemplateName.MustBeUserOrGroupKey = pCampaign_LIB.TemplateName.MustBeUserOrGroupKey;
			pCampaign.TemplateName.MustBeUserKey = pCampaign_LIB.TemplateName.MustBeUserKey;
			pCampaign.TemplateName.MaximumCharacters = pCampaign_LIB.TemplateName.MaximumCharacters;
			pCampaign.TemplateName.MinimumCharacters = pCampaign_LIB.TemplateName.MinimumCharacters;
			pCampaign.TemplateName.Value = pCampaign_LIB.TemplateName.Value;
			pCampaign.TemplateName.Key = pCampaign_LIB.TemplateName.Key;
			pCampaign.TemplateName.OptionListDefined = pCampaign_LIB.TemplateName.OptionListDefined;
			pCampaign.TemplateName.OptionListExclusive = pCampaign_LIB.TemplateName.OptionListExclusive;
			pCampaign.TemplateName.Mandatory = pCampaign_LIB.TemplateName.Mandatory;
			pCampaign.TemplateName.OptionListId = pCampaign_LIB.TemplateName.OptionListId;
			pCampaign.TemplateName.ResourceId = pCampaign_LIB.TemplateName.ResourceId;
			pCampaign.TemplateName.FieldLabel = pCampaign_LIB.TemplateName.FieldLabel;
			pCampaign.TemplateName.FieldName = pCampaign_LIB.TemplateName.FieldName;
			pCampaign.TemplateName.Tag = pCampaign_LIB.TemplateName.Tag;
			// From Creator onward, Modifiable is copied in the middle of each field's block rather
			// than first. Each property is still assigned exactly once, so the order has no effect
			// on the result.
			pCampaign.Creator.MustBeUserOrGroupKey = pCampaign_LIB.Creator.MustBeUserOrGroupKey;
			pCampaign.Creator.MustBeUserKey = pCampaign_LIB.Creator.MustBeUserKey;
			pCampaign.Creator.MaximumCharacters = pCampaign_LIB.Creator.MaximumCharacters;
			pCampaign.Creator.MinimumCharacters = pCampaign_LIB.Creator.MinimumCharacters;
			pCampaign.Creator.Value = pCampaign_LIB.Creator.Value;
			pCampaign.Creator.Key = pCampaign_LIB.Creator.Key;
			pCampaign.Creator.OptionListDefined = pCampaign_LIB.Creator.OptionListDefined;
			pCampaign.Creator.OptionListExclusive = pCampaign_LIB.Creator.OptionListExclusive;
			pCampaign.Creator.Mandatory = pCampaign_LIB.Creator.Mandatory;
			pCampaign.Creator.OptionListId = pCampaign_LIB.Creator.OptionListId;
			pCampaign.Creator.ResourceId = pCampaign_LIB.Creator.ResourceId;
			pCampaign.Creator.Modifiable = pCampaign_LIB.Creator.Modifiable;
			pCampaign.Creator.FieldLabel = pCampaign_LIB.Creator.FieldLabel;
			pCampaign.Creator.FieldName = pCampaign_LIB.Creator.FieldName;
			pCampaign.Creator.Tag = pCampaign_LIB.Creator.Tag;
			pCampaign.Owner.MustBeUserOrGroupKey = pCampaign_LIB.Owner.MustBeUserOrGroupKey;
			pCampaign.Owner.MustBeUserKey = pCampaign_LIB.Owner.MustBeUserKey;
			pCampaign.Owner.MaximumCharacters = pCampaign_LIB.Owner.MaximumCharacters;
			pCampaign.Owner.MinimumCharacters = pCampaign_LIB.Owner.MinimumCharacters;
			// Owner.Value comes back from the library object even if the caller's Owner was
			// skipped on the way in.
			pCampaign.Owner.Value = pCampaign_LIB.Owner.Value;
			pCampaign.Owner.Key = pCampaign_LIB.Owner.Key;
			pCampaign.Owner.OptionListDefined = pCampaign_LIB.Owner.OptionListDefined;
			pCampaign.Owner.OptionListExclusive = pCampaign_LIB.Owner.OptionListExclusive;
			pCampaign.Owner.Mandatory = pCampaign_LIB.Owner.Mandatory;
			pCampaign.Owner.OptionListId = pCampaign_LIB.Owner.OptionListId;
			pCampaign.Owner.ResourceId = pCampaign_LIB.Owner.ResourceId;
			pCampaign.Owner.Modifiable = pCampaign_LIB.Owner.Modifiable;
			pCampaign.Owner.FieldLabel = pCampaign_LIB.Owner.FieldLabel;
			pCampaign.Owner.FieldName = pCampaign_LIB.Owner.FieldName;
			pCampaign.Owner.Tag = pCampaign_LIB.Owner.Tag;
			// Budget and ForecastRevenue additionally return DecimalPlaces alongside their value
			// range.
			pCampaign.Budget.DecimalPlaces = pCampaign_LIB.Budget.DecimalPlaces;
			pCampaign.Budget.MaximumValue = pCampaign_LIB.Budget.MaximumValue;
			pCampaign.Budget.MinimumValue = pCampaign_LIB.Budget.MinimumValue;
			pCampaign.Budget.Value = pCampaign_LIB.Budget.Value;
			pCampaign.Budget.Key = pCampaign_LIB.Budget.Key;
			pCampaign.Budget.OptionListDefined = pCampaign_LIB.Budget.OptionListDefined;
			pCampaign.Budget.OptionListExclusive = pCampaign_LIB.Budget.OptionListExclusive;
			pCampaign.Budget.Mandatory = pCampaign_LIB.Budget.Mandatory;
			pCampaign.Budget.OptionListId = pCampaign_LIB.Budget.OptionListId;
			pCampaign.Budget.ResourceId = pCampaign_LIB.Budget.ResourceId;
			pCampaign.Budget.Modifiable = pCampaign_LIB.Budget.Modifiable;
			pCampaign.Budget.FieldLabel = pCampaign_LIB.Budget.FieldLabel;
			pCampaign.Budget.FieldName = pCampaign_LIB.Budget.FieldName;
			pCampaign.Budget.Tag = pCampaign_LIB.Budget.Tag;
			pCampaign.ForecastRevenue.DecimalPlaces = pCampaign_LIB.ForecastRevenue.DecimalPlaces;
			pCampaign.ForecastRevenue.MaximumValue = pCampaign_LIB.ForecastRevenue.MaximumValue;
			pCampaign.ForecastRevenue.MinimumValue = pCampaign_LIB.ForecastRevenue.MinimumValue;
			// ForecastRevenue.Value is returned as the library holds it after Insert.
			pCampaign.ForecastRevenue.Value = pCampaign_LIB.ForecastRevenue.Value;
			pCampaign.ForecastRevenue.Key = pCampaign_LIB.ForecastRevenue.Key;
			pCampaign.ForecastRevenue.OptionListDefined = pCampaign_LIB.ForecastRevenue.OptionListDefined;
			pCampaign.ForecastRevenue.OptionListExclusive = pCampaign_LIB.ForecastRevenue.OptionListExclusive;
			pCampaign.ForecastRevenue.Mandatory = pCampaign_LIB.ForecastRevenue.Mandatory;
			pCampaign.ForecastRevenue.OptionListId = pCampaign_LIB.ForecastRevenue.OptionListId;
			pCampaign.ForecastRevenue.ResourceId = pCampaign_LIB.ForecastRevenue.ResourceId;
			pCampaign.ForecastRevenue.Modifiable = pCampaign_LIB.ForecastRevenue.Modifiable;
			pCampaign.ForecastRevenue.FieldLabel = pCampaign_LIB.ForecastRevenue.FieldLabel;
			pCampaign.ForecastRevenue.FieldName = pCampaign_LIB.ForecastRevenue.FieldName;
			pCampaign.ForecastRevenue.Tag = pCampaign_LIB.ForecastRevenue.Tag;
			// Type has the same range and option-list metadata as Status. Its Value is written
			// first in this block.
			pCampaign.Type.Value = pCampaign_LIB.Type.Value;
			pCampaign.Type.MaximumValue = pCampaign_LIB.Type.MaximumValue;
			pCampaign.Type.MinimumValue = pCampaign_LIB.Type.MinimumValue;
			pCampaign.Type.Key = pCampaign_LIB.Type.Key;
			pCampaign.Type.OptionListDefined = pCampaign_LIB.Type.OptionListDefined;
			pCampaign.Type.OptionListExclusive = pCampaign_LIB.Type.OptionListExclusive;
			pCampaign.Type.Mandatory = pCampaign_LIB.Type.Mandatory;
			pCampaign.Type.OptionListId = pCampaign_LIB.Type.OptionListId;
			pCampaign.Type.ResourceId = pCampaign_LIB.Type.ResourceId;
			pCampaign.Type.Modifiable = pCampaign_LIB.Type.Modifiable;
			pCampaign.Type.FieldLabel = pCampaign_LIB.Type.FieldLabel;
			pCampaign.Type.FieldName = pCampaign_LIB.Type.FieldName;
			pCampaign.Type.Tag = pCampaign_LIB.Type.Tag;
			pCampaign.TypeName.MustBeUserOrGroupKey = pCampaign_LIB.TypeName.MustBeUserOrGroupKey;
			pCampaign.TypeName.MustBeUserKey = pCampaign_LIB.TypeName.MustBeUserKey;
			pCampaign.TypeName.MaximumCharacters = pCampaign_LIB.TypeName.MaximumCharacters;
			pCampaign.TypeName.MinimumCharacters = pCampaign_LIB.TypeName.MinimumCharacters;
			// TypeName comes back from the library object, independent of what the caller sent for
			// Type.
			pCampaign.TypeName.Value = pCampaign_LIB.TypeName.Value;
			pCampaign.TypeName.Key = pCampaign_LIB.TypeName.Key;
			pCampaign.TypeName.OptionListDefined = pCampaign_LIB.TypeName.OptionListDefined;
			pCampaign.TypeName.OptionListExclusive = pCampaign_LIB.TypeName.OptionListExclusive;
			pCampaign.TypeName.Mandatory = pCampaign_LIB.TypeName.Mandatory;
			pCampaign.TypeName.OptionListId = pCampaign_LIB.TypeName.OptionListId;
			pCampaign.TypeName.ResourceId = pCampaign_LIB.TypeName.ResourceId;
			pCampaign.TypeName.Modifiable = pCampaign_LIB.TypeName.Modifiable;
			pCampaign.TypeName.FieldLabel = pCampaign_LIB.TypeName.FieldLabel;
			pCampaign.TypeName.FieldName = pCampaign_LIB.TypeName.FieldName;
			pCampaign.TypeName.Tag = pCampaign_LIB.TypeName.Tag;
			pCampaign.StatusName.MustBeUserOrGroupKey = pCampaign_LIB.StatusName.MustBeUserOrGroupKey;
			pCampaign.StatusName.MustBeUserKey = pCampaign_LIB.StatusName.MustBeUserKey;
			pCampaign.StatusName.MaximumCharacters = pCampaign_LIB.StatusName.MaximumCharacters;
			pCampaign.StatusName.MinimumCharacters = pCampaign_LIB.StatusName.MinimumCharacters;
			// StatusName likewise returns the library's value and string metadata.
			pCampaign.StatusName.Value = pCampaign_LIB.StatusName.Value;
			pCampaign.StatusName.Key = pCampaign_LIB.StatusName.Key;
			pCampaign.StatusName.OptionListDefined = pCampaign_LIB.StatusName.OptionListDefined;
			pCampaign.StatusName.OptionListExclusive = pCampaign_LIB.StatusName.OptionListExclusive;
			pCampaign.StatusName.Mandatory = pCampaign_LIB.StatusName.Mandatory;
			pCampaign.StatusName.OptionListId = pCampaign_LIB.StatusName.OptionListId;
			pCampaign.StatusName.ResourceId = pCampaign_LIB.StatusName.ResourceId;
			pCampaign.StatusName.Modifiable = pCampaign_LIB.StatusName.Modifiable;
			pCampaign.StatusName.FieldLabel = pCampaign_LIB.StatusName.FieldLabel;
			pCampaign.StatusName.FieldName = pCampaign_LIB.StatusName.FieldName;
			pCampaign.StatusName.Tag = pCampaign_LIB.StatusName.Tag;
			pCampaign.TemplateDuration.MustBeUserOrGroupKey = pCampaign_LIB.TemplateDuration.MustBeUserOrGroupKey;
			pCampaign.TemplateDuration.MustBeUserKey = pCampaign_LIB.TemplateDuration.MustBeUserKey;
			pCampaign.TemplateDuration.MaximumCharacters = pCampaign_LIB.TemplateDuration.MaximumCharacters;
			pCampaign.TemplateDuration.MinimumCharacters = pCampaign_LIB.TemplateDuration.MinimumCharacters;
			// TemplateDuration returns with character limits, consistent with being handled as a
			// string on the way in.
			pCampaign.TemplateDuration.Value = pCampaign_LIB.TemplateDuration.Value;
			pCampaign.TemplateDuration.Key = pCampaign_LIB.TemplateDuration.Key;
			pCampaign.TemplateDuration.OptionListDefined = pCampaign_LIB.TemplateDuration.OptionListDefined;
			pCampaign.TemplateDuration.OptionListExclusive = pCampaign_LIB.TemplateDuration.OptionListExclusive;
			pCampaign.TemplateDuration.Mandatory = pCampaign_LIB.TemplateDuration.Mandatory;
			pCampaign.TemplateDuration.OptionListId = pCampaign_LIB.TemplateDuration.OptionListId;
			pCampaign.TemplateDuration.ResourceId = pCampaign_LIB.TemplateDuration.ResourceId;
			pCampaign.TemplateDuration.Modifiable = pCampaign_LIB.TemplateDuration.Modifiable;
			pCampaign.TemplateDuration.FieldLabel = pCampaign_LIB.TemplateDuration.FieldLabel;
			pCampaign.TemplateDuration.FieldName = pCampaign_LIB.TemplateDuration.FieldName;
			pCampaign.TemplateDuration.Tag = pCampaign_LIB.TemplateDuration.Tag;
			pCampaign.TemplateDescription.MustBeUserOrGroupKey = pCampaign_LIB.TemplateDescription.MustBeUserOrGroupKey;
			pCampaign.TemplateDescription.MustBeUserKey = pCampaign_LIB.TemplateDescription.MustBeUserKey;
			pCampaign.TemplateDescription.MaximumCharacters = pCampaign_LIB.TemplateDescription.MaximumCharacters;
			pCampaign.TemplateDescription.MinimumCharacters = pCampaign_LIB.TemplateDescription.MinimumCharacters;
			// TemplateDescription is copied back like the other string fields.
			pCampaign.TemplateDescription.Value = pCampaign_LIB.TemplateDescription.Value;
			pCampaign.TemplateDescription.Key = pCampaign_LIB.TemplateDescription.Key;
			pCampaign.TemplateDescription.OptionListDefined = pCampaign_LIB.TemplateDescription.OptionListDefined;
			pCampaign.TemplateDescription.OptionListExclusive = pCampaign_LIB.TemplateDescription.OptionListExclusive;
			pCampaign.TemplateDescription.Mandatory = pCampaign_LIB.TemplateDescription.Mandatory;
			pCampaign.TemplateDescription.OptionListId = pCampaign_LIB.TemplateDescription.OptionListId;
			pCampaign.TemplateDescription.ResourceId = pCampaign_LIB.TemplateDescription.ResourceId;
			pCampaign.TemplateDescription.Modifiable = pCampaign_LIB.TemplateDescription.Modifiable;
			pCampaign.TemplateDescription.FieldLabel = pCampaign_LIB.TemplateDescription.FieldLabel;
			pCampaign.TemplateDescription.FieldName = pCampaign_LIB.TemplateDescription.FieldName;
			pCampaign.TemplateDescription.Tag = pCampaign_LIB.TemplateDescription.Tag;
			pCampaign.ModifiedBy.MustBeUserOrGroupKey = pCampaign_LIB.ModifiedBy.MustBeUserOrGroupKey;
			pCampaign.ModifiedBy.MustBeUserKey = pCampaign_LIB.ModifiedBy.MustBeUserKey;
			pCampaign.ModifiedBy.MaximumCharacters = pCampaign_LIB.ModifiedBy.MaximumCharacters;
			pCampaign.ModifiedBy.MinimumCharacters = pCampaign_LIB.ModifiedBy.MinimumCharacters;
			// ModifiedBy.Value is returned from the library object after Insert.
			pCampaign.ModifiedBy.Value = pCampaign_LIB.ModifiedBy.Value;
			pCampaign.ModifiedBy.Key = pCampaign_LIB.ModifiedBy.Key;
			pCampaign.ModifiedBy.OptionListDefined = pCampaign_LIB.ModifiedBy.OptionListDefined;
			pCampaign.ModifiedBy.OptionListExclusive = pCampaign_LIB.ModifiedBy.OptionListExclusive;
			pCampaign.ModifiedBy.Mandatory = pCampaign_LIB.ModifiedBy.Mandatory;
			pCampaign.ModifiedBy.OptionListId = pCampaign_LIB.ModifiedBy.OptionListId;
			pCampaign.ModifiedBy.ResourceId = pCampaign_LIB.ModifiedBy.ResourceId;
			pCampaign.ModifiedBy.Modifiable = pCampaign_LIB.ModifiedBy.Modifiable;
			pCampaign.ModifiedBy.FieldLabel = pCampaign_LIB.ModifiedBy.FieldLabel;
			pCampaign.ModifiedBy.FieldName = pCampaign_LIB.ModifiedBy.FieldName;
			pCampaign.ModifiedBy.Tag = pCampaign_LIB.ModifiedBy.Tag;
			pCampaign.LastUpdateDate.Modifiable = pCampaign_LIB.LastUpdateDate.Modifiable;
			pCampaign.LastUpdateDate.NullPossible = pCampaign_LIB.LastUpdateDate.NullPossible;
			pCampaign.LastUpdateDate.TimeValue = pCampaign_LIB.LastUpdateDate.TimeValue;
			pCampaign.LastUpdateDate.DateValue = pCampaign_LIB.LastUpdateDate.DateValue;
			// LastUpdateDate is the last date field written back. Its pattern again comes from the
			// static MxDateTime value.
			pCampaign.LastUpdateDate.Value = pCampaign_LIB.LastUpdateDate.Value;
			pCampaign.LastUpdateDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			pCampaign.LastUpdateDate.Key = pCampaign_LIB.LastUpdateDate.Key;
			pCampaign.LastUpdateDate.OptionListDefined = pCampaign_LIB.LastUpdateDate.OptionListDefined;
			pCampaign.LastUpdateDate.OptionListExclusive = pCampaign_LIB.LastUpdateDate.OptionListExclusive;
			pCampaign.LastUpdateDate.Mandatory = pCampaign_LIB.LastUpdateDate.Mandatory;
			pCampaign.LastUpdateDate.OptionListId = pCampaign_LIB.LastUpdateDate.OptionListId;
			pCampaign.LastUpdateDate.ResourceId = pCampaign_LIB.LastUpdateDate.ResourceId;
			pCampaign.LastUpdateDate.FieldLabel = pCampaign_LIB.LastUpdateDate.FieldLabel;
			pCampaign.LastUpdateDate.FieldName = pCampaign_LIB.LastUpdateDate.FieldName;
			pCampaign.LastUpdateDate.Tag = pCampaign_LIB.LastUpdateDate.Tag;
			// The campaign-level Key, as distinct from each field's own Key, is copied last. A
			// caller that checks it sees the library object's Key after Insert.
			pCampaign.Key = pCampaign_LIB.Key;
		}
		catch (Valraria.Data.MxException e)
		{
			// Only MxException is caught. Any other exception type thrown by the access object or
			// the mapping propagates out of the web method instead of producing an ErrorMessage.
			bRet = false;
			errMsg = new ErrorMessage();
			// Detail and Message are both taken from the exception, so the caller receives the
			// data layer's own text for the failure.
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		// The single exit point: true after a completed insert and copy-back, false after a caught
		// MxException.
		return (bRet);
	}
}
