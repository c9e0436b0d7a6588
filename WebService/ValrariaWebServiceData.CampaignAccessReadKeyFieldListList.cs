/*
 * Fetches a campaign's option list through the Valraria.Data layer and sends it back as a
 * web-service result. The caller's campaign record is copied onto a fresh Valraria.Data.Campaign,
 * taking only the fields the library marks modifiable. That object is passed to
 * CampaignAccess.ReadKeyFieldListList. Afterwards every field's value and metadata are copied back
 * onto the caller's record through the ref parameter, and the returned OptionList is flattened
 * into an Option array. An MxException becomes a false return plus an ErrorMessage; other
 * exceptions are not caught here.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// Returns true when the read succeeds: ReturnValue is replaced by a new array and pCampaign is
    /// refreshed from the library object. Returns false with errMsg filled when the data layer
    /// throws MxException. pCampaign is written only after ReadKeyFieldListList returns, so an
    /// MxException from that call or from any earlier step leaves the caller's record as sent. On
    /// the false path ReturnValue also keeps whatever the caller passed in, because it is assigned
    /// only after the read.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessReadKeyFieldListList(string sLoginString, ref Campaign pCampaign, ref Option[] ReturnValue, out ErrorMessage errMsg) {
        // Starts as success; only the MxException handler sets it to false.
        bool fReturn = true;
        // An out parameter must be assigned on every path before the method returns. Null here is
        // what a successful call reports, since only the catch block creates an ErrorMessage.
        errMsg = null;
        try {
            // The master and the access object are obtained inside the try block. An MxException
            // raised while creating them is therefore reported through errMsg, like a failure in
            // the read itself.
            AddressBookMaster xMaster = GetAddressBookMaster();
            // The login string is used only here; nothing else in this method reads it.
            CampaignAccess campaignAccess = xMaster.CreateCampaignAccess(sLoginString);
            // The flag is set on the access object before the read call, so it is already in
            // effect when ReadKeyFieldListList runs. The FieldLabel values copied back later are
            // read from musCampaign after that call.
            campaignAccess.PopulateFieldLabels = false;
            // musCampaign is the only object handed to the data layer. pCampaign is read-only
            // until that call returns and is written only after it.
            Valraria.Data.Campaign musCampaign = new Valraria.Data.Campaign();
            // Assigned only from ReadKeyFieldListList; its Count sets the length of ReturnValue.
            OptionList musOptionList;

            // A null or zero-length key skips ResetKey, and musCampaign keeps the key its
            // constructor gave it. In either case pCampaign.Key is overwritten from
            // musCampaign.Key at the end, so the caller always gets back the key the library ended
            // up with.
            if (pCampaign.Key != null && pCampaign.Key.Length > 0)
                musCampaign.ResetKey(pCampaign.Key);

            // set the attribute for CampaignId
            if (musCampaign.CampaignId.Modifiable) {
                // Modifiable is read from musCampaign, not from the caller, so the library decides
                // which fields accept input. A null Value from the caller keeps the library's own
                // value instead of clearing it.
                if (pCampaign.CampaignId.Value != null) { musCampaign.CampaignId.Value = pCampaign.CampaignId.Value; }
                // Tag is copied without a null check. A null Tag from the caller therefore
                // replaces whatever musCampaign held, provided the field is modifiable.
                musCampaign.CampaignId.Tag = pCampaign.CampaignId.Tag;
            }
            // set the attribute for Name
            if (musCampaign.Name.Modifiable) {
                // Each text field below follows the same rule: copy Value only when it is
                // non-null, always copy Tag, and skip both when the library marks the field as not
                // modifiable.
                if (pCampaign.Name.Value != null) { musCampaign.Name.Value = pCampaign.Name.Value; }
                // A field that is not modifiable keeps the library's Tag as well as its Value; the
                // caller's Tag for it is dropped.
                musCampaign.Name.Tag = pCampaign.Name.Tag;
            }
            // set the attribute for Description
            if (musCampaign.Description.Modifiable) {
                // Description follows the text-field rule, so an empty caller value that is not
                // null still reaches the library, while null is ignored.
                if (pCampaign.Description.Value != null) { musCampaign.Description.Value = pCampaign.Description.Value; }
                musCampaign.Description.Tag = pCampaign.Description.Tag;
            }
            // set the attribute for Status
            if (musCampaign.Status.Modifiable) {
                // Status is copied without a null check, unlike the text fields. Whatever the
                // caller sent, including a default value, reaches musCampaign when the field is
                // modifiable.
                musCampaign.Status.Value = pCampaign.Status.Value;
                musCampaign.Status.Tag = pCampaign.Status.Tag;
            }
            // set the attribute for StartDate
            if (musCampaign.StartDate.Modifiable) {
                // Date fields carry three separate parts: TimeValue, DateValue and Value. Each
                // part is copied only when the caller set it, so a caller can send a date part
                // alone and the library keeps its own time part. The three assignments run in the
                // order TimeValue, DateValue, Value.
                if (pCampaign.StartDate.TimeValue != null) { musCampaign.StartDate.TimeValue = pCampaign.StartDate.TimeValue; }
                if (pCampaign.StartDate.DateValue != null) { musCampaign.StartDate.DateValue = pCampaign.StartDate.DateValue; }
                if (pCampaign.StartDate.Value != null) { musCampaign.StartDate.Value = pCampaign.StartDate.Value; }
                // Tag is copied for dates on the same terms as for text fields: always, once the
                // field is modifiable.
                musCampaign.StartDate.Tag = pCampaign.StartDate.Tag;
            }
            // set the attribute for CompletionDate
            if (musCampaign.CompletionDate.Modifiable) {
                // CompletionDate uses the same three-part rule as StartDate; any part left null by
                // the caller keeps the library's part.
                if (pCampaign.CompletionDate.TimeValue != null) { musCampaign.CompletionDate.TimeValue = pCampaign.CompletionDate.TimeValue; }
                if (pCampaign.CompletionDate.DateValue != null) { musCampaign.CompletionDate.DateValue = pCampaign.CompletionDate.DateValue; }
                if (pCampaign.CompletionDate.Value != null) { musCampaign.CompletionDate.Value = pCampaign.CompletionDate.Value; }
                musCampaign.CompletionDate.Tag = pCampaign.CompletionDate.Tag;
            }
            // set the attribute for CreationDate
            if (musCampaign.CreationDate.Modifiable) {
                // CreationDate uses the same three-part rule. Whether the caller can set it at all
                // depends only on the library's Modifiable flag for this field.
                if (pCampaign.CreationDate.TimeValue != null) { musCampaign.CreationDate.TimeValue = pCampaign.CreationDate.TimeValue; }
                if (pCampaign.CreationDate.DateValue != null) { musCampaign.CreationDate.DateValue = pCampaign.CreationDate.DateValue; }
                if (pCampaign.CreationDate.Value != null) { musCampaign.CreationDate.Value = pCampaign.CreationDate.Value; }
                musCampaign.CreationDate.Tag = pCampaign.CreationDate.Tag;
            }
            // set the attribute for LastModifyDate
            if (musCampaign.LastModifyDate.Modifiable) {
                // LastModifyDate uses the same three-part rule; a caller value reaches the library
                // only if the library marks the field modifiable.
                if (pCampaign.LastModifyDate.TimeValue != null) { musCampaign.LastModifyDate.TimeValue = pCampaign.LastModifyDate.TimeValue; }
                if (pCampaign.LastModifyDate.DateValue != null) { musCampaign.LastModifyDate.DateValue = pCampaign.LastModifyDate.DateValue; }
                if (pCampaign.LastModifyDate.Value != null) { musCampaign.LastModifyDate.Value = pCampaign.LastModifyDate.Value; }
                musCampaign.LastModifyDate.Tag = pCampaign.LastModifyDate.Tag;
            }
            // set the attribute for TemplateName
            if (musCampaign.TemplateName.Modifiable) {
                // TemplateName follows the text-field rule: Value only when non-null, Tag always.
                if (pCampaign.TemplateName.Value != null) { musCampaign.TemplateName.Value = pCampaign.TemplateName.Value; }
                musCampaign.TemplateName.Tag = pCampaign.TemplateName.Tag;
            }
            // set the attribute for Creator
            if (musCampaign.Creator.Modifiable) {
                // Creator follows the text-field rule; the library's Modifiable flag alone
                // controls whether a caller value is taken.
                if (pCampaign.Creator.Value != null) { musCampaign.Creator.Value = pCampaign.Creator.Value; }
                musCampaign.Creator.Tag = pCampaign.Creator.Tag;
            }
            // set the attribute for Owner
            if (musCampaign.Owner.Modifiable) {
                // Owner follows the text-field rule, the same as Creator.
                if (pCampaign.Owner.Value != null) { musCampaign.Owner.Value = pCampaign.Owner.Value; }
                musCampaign.Owner.Tag = pCampaign.Owner.Tag;
            }
            // set the attribute for Budget
            if (musCampaign.Budget.Modifiable) {
                // Budget is copied like Status, without a null check, so the caller's value always
                // replaces the library's while the field is modifiable.
                musCampaign.Budget.Value = pCampaign.Budget.Value;
                musCampaign.Budget.Tag = pCampaign.Budget.Tag;
            }
            // set the attribute for ForecastRevenue
            if (musCampaign.ForecastRevenue.Modifiable) {
                // ForecastRevenue is copied unconditionally, the same as Budget.
                musCampaign.ForecastRevenue.Value = pCampaign.ForecastRevenue.Value;
                musCampaign.ForecastRevenue.Tag = pCampaign.ForecastRevenue.Tag;
            }
            // set the attribute for Type
            if (musCampaign.Type.Modifiable) {
                // Type is copied unconditionally, the same as Status.
                musCampaign.Type.Value = pCampaign.Type.Value;
                musCampaign.Type.Tag = pCampaign.Type.Tag;
            }
            // set the attribute for TypeName
            if (musCampaign.TypeName.Modifiable) {
                // TypeName is a separate text field from Type and is mapped on its own. Setting
                // one does not set the other in this method.
                if (pCampaign.TypeName.Value != null) { musCampaign.TypeName.Value = pCampaign.TypeName.Value; }
                musCampaign.TypeName.Tag = pCampaign.TypeName.Tag;
            }
            // set the attribute for StatusName
            if (musCampaign.StatusName.Modifiable) {
                // StatusName is mapped independently of Status under the text-field rule.
                if (pCampaign.StatusName.Value != null) { musCampaign.StatusName.Value = pCampaign.StatusName.Value; }
                musCampaign.StatusName.Tag = pCampaign.StatusName.Tag;
            }
            // set the attribute for TemplateDuration
            if (musCampaign.TemplateDuration.Modifiable) {
                // TemplateDuration is handled like the text fields, both here and in the
                // copy-back. In the copy-back it returns MaximumCharacters and MinimumCharacters
                // rather than numeric bounds.
                if (pCampaign.TemplateDuration.Value != null) { musCampaign.TemplateDuration.Value = pCampaign.TemplateDuration.Value; }
                musCampaign.TemplateDuration.Tag = pCampaign.TemplateDuration.Tag;
            }
            // set the attribute for TemplateDescription
            if (musCampaign.TemplateDescription.Modifiable) {
                // TemplateDescription follows the text-field rule.
                if (pCampaign.TemplateDescription.Value != null) { musCampaign.TemplateDescription.Value = pCampaign.TemplateDescription.Value; }
                musCampaign.TemplateDescription.Tag = pCampaign.TemplateDescription.Tag;
            }
            // set the attribute for ModifiedBy
            if (musCampaign.ModifiedBy.Modifiable) {
                // ModifiedBy follows the text-field rule; null from the caller leaves the
                // library's value in place.
                if (pCampaign.ModifiedBy.Value != null) { musCampaign.ModifiedBy.Value = pCampaign.ModifiedBy.Value; }
                musCampaign.ModifiedBy.Tag = pCampaign.ModifiedBy.Tag;
            }
            // set the attribute for LastUpdateDate
            if (musCampaign.LastUpdateDate.Modifiable) {
                // LastUpdateDate is the last date field and the last input mapping before the
                // read; it uses the same three-part rule.
                if (pCampaign.LastUpdateDate.TimeValue != null) { musCampaign.LastUpdateDate.TimeValue = pCampaign.LastUpdateDate.TimeValue; }
                if (pCampaign.LastUpdateDate.DateValue != null) { musCampaign.LastUpdateDate.DateValue = pCampaign.LastUpdateDate.DateValue; }
                if (pCampaign.LastUpdateDate.Value != null) { musCampaign.LastUpdateDate.Value = pCampaign.LastUpdateDate.Value; }
                musCampaign.LastUpdateDate.Tag = pCampaign.LastUpdateDate.Tag;
            }
            // This is the only data-layer read in the method. All input mapping must come before
            // it, because musCampaign is its sole input. All copy-back must come after it, because
            // the copy-back reads musCampaign as it stands once the call returns.
            musOptionList = campaignAccess.ReadKeyFieldListList(musCampaign);

            // From here on pCampaign is overwritten field by field from musCampaign,
            // unconditionally: values, keys and all metadata, including fields the caller could
            // not change. Example: if CampaignId is not modifiable and the caller sent a value,
            // the caller gets musCampaign's value back in its place.
            pCampaign.CampaignId.MustBeUserOrGroupKey = musCampaign.CampaignId.MustBeUserOrGroupKey;
            pCampaign.CampaignId.MustBeUserKey = musCampaign.CampaignId.MustBeUserKey;
            // The character limits come from the library each call, so the client sees whatever
            // bounds musCampaign reports after the read.
            pCampaign.CampaignId.MaximumCharacters = musCampaign.CampaignId.MaximumCharacters;
            pCampaign.CampaignId.MinimumCharacters = musCampaign.CampaignId.MinimumCharacters;
            // Value is copied back even when it is null, unlike on the way in. A field the library
            // leaves empty therefore comes back empty to the caller and overwrites what the caller
            // sent.
            pCampaign.CampaignId.Value = musCampaign.CampaignId.Value;
            // Each field also has its own Key, separate from the record key copied at the end.
            pCampaign.CampaignId.Key = musCampaign.CampaignId.Key;
            // The option-list flags and OptionListId are returned for every field, so the client
            // can tell which fields have an option list attached.
            pCampaign.CampaignId.OptionListDefined = musCampaign.CampaignId.OptionListDefined;
            pCampaign.CampaignId.OptionListExclusive = musCampaign.CampaignId.OptionListExclusive;
            // Mandatory comes from the library; the caller's own Mandatory value is never read by
            // this method.
            pCampaign.CampaignId.Mandatory = musCampaign.CampaignId.Mandatory;
            pCampaign.CampaignId.OptionListId = musCampaign.CampaignId.OptionListId;
            pCampaign.CampaignId.ResourceId = musCampaign.CampaignId.ResourceId;
            // The caller's Modifiable flag is ignored on input but replaced here. The returned
            // record reports the library's flag as it stands after the read.
            pCampaign.CampaignId.Modifiable = musCampaign.CampaignId.Modifiable;
            // FieldLabel is read after PopulateFieldLabels was set above, so it reflects the
            // access object as configured for this call.
            pCampaign.CampaignId.FieldLabel = musCampaign.CampaignId.FieldLabel;
            pCampaign.CampaignId.FieldName = musCampaign.CampaignId.FieldName;
            // Tag makes a round trip: the caller's Tag went in above if the field was modifiable,
            // and musCampaign's Tag comes back here either way.
            pCampaign.CampaignId.Tag = musCampaign.CampaignId.Tag;
            // Name returns the same set of properties as CampaignId; every text field below
            // repeats this shape.
            pCampaign.Name.MustBeUserOrGroupKey = musCampaign.Name.MustBeUserOrGroupKey;
            pCampaign.Name.MustBeUserKey = musCampaign.Name.MustBeUserKey;
            pCampaign.Name.MaximumCharacters = musCampaign.Name.MaximumCharacters;
            pCampaign.Name.MinimumCharacters = musCampaign.Name.MinimumCharacters;
            pCampaign.Name.Value = musCampaign.Name.Value;
            pCampaign.Name.Key = musCampaign.Name.Key;
            pCampaign.Name.OptionListDefined = musCampaign.Name.OptionListDefined;
            pCampaign.Name.OptionListExclusive = musCampaign.Name.OptionListExclusive;
            pCampaign.Name.Mandatory = musCampaign.Name.Mandatory;
            pCampaign.Name.OptionListId = musCampaign.Name.OptionListId;
            pCampaign.Name.ResourceId = musCampaign.Name.ResourceId;
            pCampaign.Name.Modifiable = musCampaign.Name.Modifiable;
            pCampaign.Name.FieldLabel = musCampaign.Name.FieldLabel;
            pCampaign.Name.FieldName = musCampaign.Name.FieldName;
            pCampaign.Name.Tag = musCampaign.Name.Tag;
            // Description returns the full text-field set, including both key-restriction flags.
            pCampaign.Description.MustBeUserOrGroupKey = musCampaign.Description.MustBeUserOrGroupKey;
            pCampaign.Description.MustBeUserKey = musCampaign.Description.MustBeUserKey;
            pCampaign.Description.MaximumCharacters = musCampaign.Description.MaximumCharacters;
            pCampaign.Description.MinimumCharacters = musCampaign.Description.MinimumCharacters;
            pCampaign.Description.Value = musCampaign.Description.Value;
            pCampaign.Description.Key = musCampaign.Description.Key;
            pCampaign.Description.OptionListDefined = musCampaign.Description.OptionListDefined;
            pCampaign.Description.OptionListExclusive = musCampaign.Description.OptionListExclusive;
            pCampaign.Description.Mandatory = musCampaign.Description.Mandatory;
            pCampaign.Description.OptionListId = musCampaign.Description.OptionListId;
            pCampaign.Description.ResourceId = musCampaign.Description.ResourceId;
            pCampaign.Description.Modifiable = musCampaign.Description.Modifiable;
            pCampaign.Description.FieldLabel = musCampaign.Description.FieldLabel;
            pCampaign.Description.FieldName = musCampaign.Description.FieldName;
            pCampaign.Description.Tag = musCampaign.Description.Tag;
            // Status returns MinimumValue and MaximumValue in place of the character limits and
            // key-restriction flags that text fields return.
            pCampaign.Status.Modifiable = musCampaign.Status.Modifiable;
            pCampaign.Status.Value = musCampaign.Status.Value;
            // The bounds are copied as the library reports them; this method does not check Value
            // against them.
            pCampaign.Status.MaximumValue = musCampaign.Status.MaximumValue;
            pCampaign.Status.MinimumValue = musCampaign.Status.MinimumValue;
            pCampaign.Status.Key = musCampaign.Status.Key;
            pCampaign.Status.OptionListDefined = musCampaign.Status.OptionListDefined;
            pCampaign.Status.OptionListExclusive = musCampaign.Status.OptionListExclusive;
            pCampaign.Status.Mandatory = musCampaign.Status.Mandatory;
            pCampaign.Status.OptionListId = musCampaign.Status.OptionListId;
            pCampaign.Status.ResourceId = musCampaign.Status.ResourceId;
            pCampaign.Status.FieldLabel = musCampaign.Status.FieldLabel;
            pCampaign.Status.FieldName = musCampaign.Status.FieldName;
            pCampaign.Status.Tag = musCampaign.Status.Tag;
            // Date fields return NullPossible and the three value parts in addition to the common
            // metadata.
            pCampaign.StartDate.Modifiable = musCampaign.StartDate.Modifiable;
            pCampaign.StartDate.NullPossible = musCampaign.StartDate.NullPossible;
            // All three parts are copied back unconditionally, so a null part on the library side
            // also clears that part on the caller's record.
            pCampaign.StartDate.TimeValue = musCampaign.StartDate.TimeValue;
            pCampaign.StartDate.DateValue = musCampaign.StartDate.DateValue;
            pCampaign.StartDate.Value = musCampaign.StartDate.Value;
            // The pattern comes from the static MxDateTime.MxDateTimePattern, not from
            // musCampaign.StartDate. Every date field on the returned record therefore carries the
            // same pattern.
            pCampaign.StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCampaign.StartDate.Key = musCampaign.StartDate.Key;
            pCampaign.StartDate.OptionListDefined = musCampaign.StartDate.OptionListDefined;
            pCampaign.StartDate.OptionListExclusive = musCampaign.StartDate.OptionListExclusive;
            pCampaign.StartDate.Mandatory = musCampaign.StartDate.Mandatory;
            pCampaign.StartDate.OptionListId = musCampaign.StartDate.OptionListId;
            pCampaign.StartDate.ResourceId = musCampaign.StartDate.ResourceId;
            pCampaign.StartDate.FieldLabel = musCampaign.StartDate.FieldLabel;
            pCampaign.StartDate.FieldName = musCampaign.StartDate.FieldName;
            // StartDate's Tag comes back from musCampaign, like every other field's.
            pCampaign.StartDate.Tag = musCampaign.StartDate.Tag;
            // CompletionDate returns the same date shape as StartDate.
            pCampaign.CompletionDate.Modifiable = musCampaign.CompletionDate.Modifiable;
            pCampaign.CompletionDate.NullPossible = musCampaign.CompletionDate.NullPossible;
            pCampaign.CompletionDate.TimeValue = musCampaign.CompletionDate.TimeValue;
            pCampaign.CompletionDate.DateValue = musCampaign.CompletionDate.DateValue;
            pCampaign.CompletionDate.Value = musCampaign.CompletionDate.Value;
            // Same shared static pattern as StartDate.
            pCampaign.CompletionDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCampaign.CompletionDate.Key = musCampaign.CompletionDate.Key;
            pCampaign.CompletionDate.OptionListDefined = musCampaign.CompletionDate.OptionListDefined;
            pCampaign.CompletionDate.OptionListExclusive = musCampaign.CompletionDate.OptionListExclusive;
            pCampaign.CompletionDate.Mandatory = musCampaign.CompletionDate.Mandatory;
            pCampaign.CompletionDate.OptionListId = musCampaign.CompletionDate.OptionListId;
            pCampaign.CompletionDate.ResourceId = musCampaign.CompletionDate.ResourceId;
            pCampaign.CompletionDate.FieldLabel = musCampaign.CompletionDate.FieldLabel;
            pCampaign.CompletionDate.FieldName = musCampaign.CompletionDate.FieldName;
            pCampaign.CompletionDate.Tag = musCampaign.CompletionDate.Tag;
            // CreationDate returns the same date shape, whatever was sent for it.
            pCampaign.CreationDate.Modifiable = musCampaign.CreationDate.Modifiable;
            pCampaign.CreationDate.NullPossible = musCampaign.CreationDate.NullPossible;
            pCampaign.CreationDate.TimeValue = musCampaign.CreationDate.TimeValue;
            pCampaign.CreationDate.DateValue = musCampaign.CreationDate.DateValue;
            pCampaign.CreationDate.Value = musCampaign.CreationDate.Value;
            // Same shared static pattern.
            pCampaign.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCampaign.CreationDate.Key = musCampaign.CreationDate.Key;
            pCampaign.CreationDate.OptionListDefined = musCampaign.CreationDate.OptionListDefined;
            pCampaign.CreationDate.OptionListExclusive = musCampaign.CreationDate.OptionListExclusive;
            pCampaign.CreationDate.Mandatory = musCampaign.CreationDate.Mandatory;
            pCampaign.CreationDate.OptionListId = musCampaign.CreationDate.OptionListId;
            pCampaign.CreationDate.ResourceId = musCampaign.CreationDate.ResourceId;
            pCampaign.CreationDate.FieldLabel = musCampaign.CreationDate.FieldLabel;
            pCampaign.CreationDate.FieldName = musCampaign.CreationDate.FieldName;
            pCampaign.CreationDate.Tag = musCampaign.CreationDate.Tag;
            // LastModifyDate returns the same date shape.
            pCampaign.LastModifyDate.Modifiable = musCampaign.LastModifyDate.Modifiable;
            pCampaign.LastModifyDate.NullPossible = musCampaign.LastModifyDate.NullPossible;
            pCampaign.LastModifyDate.TimeValue = musCampaign.LastModifyDate.TimeValue;
            pCampaign.LastModifyDate.DateValue = musCampaign.LastModifyDate.DateValue;
            pCampaign.LastModifyDate.Value = musCampaign.LastModifyDate.Value;
            // Same shared static pattern.
            pCampaign.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCampaign.LastModifyDate.Key = musCampaign.LastModifyDate.Key;
            pCampaign.LastModifyDate.OptionListDefined = musCampaign.LastModifyDate.OptionListDefined;
            pCampaign.LastModifyDate.OptionListExclusive = musCampaign.LastModifyDate.OptionListExclusive;
            pCampaign.LastModifyDate.Mandatory = musCampaign.LastModifyDate.Mandatory;
            pCampaign.LastModifyDate.OptionListId = musCampaign.LastModifyDate.OptionListId;
            pCampaign.LastModifyDate.ResourceId = musCampaign.LastModifyDate.ResourceId;
            pCampaign.LastModifyDate.FieldLabel = musCampaign.LastModifyDate.FieldLabel;
            pCampaign.LastModifyDate.FieldName = musCampaign.LastModifyDate.FieldName;
            pCampaign.LastModifyDate.Tag = musCampaign.LastModifyDate.Tag;
            // TemplateName returns the full text-field set.
            pCampaign.TemplateName.MustBeUserOrGroupKey = musCampaign.TemplateName.MustBeUserOrGroupKey;
            pCampaign.TemplateName.MustBeUserKey = musCampaign.TemplateName.MustBeUserKey;
            pCampaign.TemplateName.MaximumCharacters = musCampaign.TemplateName.MaximumCharacters;
            pCampaign.TemplateName.MinimumCharacters = musCampaign.TemplateName.MinimumCharacters;
            pCampaign.TemplateName.Value = musCampaign.TemplateName.Value;
            pCampaign.TemplateName.Key = musCampaign.TemplateName.Key;
            pCampaign.TemplateName.OptionListDefined = musCampaign.TemplateName.OptionListDefined;
            pCampaign.TemplateName.OptionListExclusive = musCampaign.TemplateName.OptionListExclusive;
            pCampaign.TemplateName.Mandatory = musCampaign.TemplateName.Mandatory;
            pCampaign.TemplateName.OptionListId = musCampaign.TemplateName.OptionListId;
            pCampaign.TemplateName.ResourceId = musCampaign.TemplateName.ResourceId;
            pCampaign.TemplateName.Modifiable = musCampaign.TemplateName.Modifiable;
            pCampaign.TemplateName.FieldLabel = musCampaign.TemplateName.FieldLabel;
            pCampaign.TemplateName.FieldName = musCampaign.TemplateName.FieldName;
            pCampaign.TemplateName.Tag = musCampaign.TemplateName.Tag;
            // Creator returns the full text-field set, including MustBeUserOrGroupKey and
            // MustBeUserKey as the library reports them.
            pCampaign.Creator.MustBeUserOrGroupKey = musCampaign.Creator.MustBeUserOrGroupKey;
            pCampaign.Creator.MustBeUserKey = musCampaign.Creator.MustBeUserKey;
            pCampaign.Creator.MaximumCharacters = musCampaign.Creator.MaximumCharacters;
            pCampaign.Creator.MinimumCharacters = musCampaign.Creator.MinimumCharacters;
            pCampaign.Creator.Value = musCampaign.Creator.Value;
            pCampaign.Creator.Key = musCampaign.Creator.Key;
            pCampaign.Creator.OptionListDefined = musCampaign.Creator.OptionListDefined;
            pCampaign.Creator.OptionListExclusive = musCampaign.Creator.OptionListExclusive;
            pCampaign.Creator.Mandatory = musCampaign.Creator.Mandatory;
            pCampaign.Creator.OptionListId = musCampaign.Creator.OptionListId;
            pCampaign.Creator.ResourceId = musCampaign.Creator.ResourceId;
            pCampaign.Creator.Modifiable = musCampaign.Creator.Modifiable;
            pCampaign.Creator.FieldLabel = musCampaign.Creator.FieldLabel;
            pCampaign.Creator.FieldName = musCampaign.Creator.FieldName;
            pCampaign.Creator.Tag = musCampaign.Creator.Tag;
            // Owner returns the same set as Creator.
            pCampaign.Owner.MustBeUserOrGroupKey = musCampaign.Owner.MustBeUserOrGroupKey;
            pCampaign.Owner.MustBeUserKey = musCampaign.Owner.MustBeUserKey;
            pCampaign.Owner.MaximumCharacters = musCampaign.Owner.MaximumCharacters;
            pCampaign.Owner.MinimumCharacters = musCampaign.Owner.MinimumCharacters;
            pCampaign.Owner.Value = musCampaign.Owner.Value;
            pCampaign.Owner.Key = musCampaign.Owner.Key;
            pCampaign.Owner.OptionListDefined = musCampaign.Owner.OptionListDefined;
            pCampaign.Owner.OptionListExclusive = musCampaign.Owner.OptionListExclusive;
            pCampaign.Owner.Mandatory = musCampaign.Owner.Mandatory;
            pCampaign.Owner.OptionListId = musCampaign.Owner.OptionListId;
            pCampaign.Owner.ResourceId = musCampaign.Owner.ResourceId;
            pCampaign.Owner.Modifiable = musCampaign.Owner.Modifiable;
            pCampaign.Owner.FieldLabel = musCampaign.Owner.FieldLabel;
            pCampaign.Owner.FieldName = musCampaign.Owner.FieldName;
            pCampaign.Owner.Tag = musCampaign.Owner.Tag;
            // Budget and ForecastRevenue also return DecimalPlaces alongside their value bounds;
            // Status and Type return the bounds only.
            pCampaign.Budget.DecimalPlaces = musCampaign.Budget.DecimalPlaces;
            pCampaign.Budget.MaximumValue = musCampaign.Budget.MaximumValue;
            pCampaign.Budget.MinimumValue = musCampaign.Budget.MinimumValue;
            pCampaign.Budget.Value = musCampaign.Budget.Value;
            pCampaign.Budget.Key = musCampaign.Budget.Key;
            pCampaign.Budget.OptionListDefined = musCampaign.Budget.OptionListDefined;
            pCampaign.Budget.OptionListExclusive = musCampaign.Budget.OptionListExclusive;
            pCampaign.Budget.Mandatory = musCampaign.Budget.Mandatory;
            pCampaign.Budget.OptionListId = musCampaign.Budget.OptionListId;
            pCampaign.Budget.ResourceId = musCampaign.Budget.ResourceId;
            pCampaign.Budget.Modifiable = musCampaign.Budget.Modifiable;
            pCampaign.Budget.FieldLabel = musCampaign.Budget.FieldLabel;
            pCampaign.Budget.FieldName = musCampaign.Budget.FieldName;
            pCampaign.Budget.Tag = musCampaign.Budget.Tag;
            // ForecastRevenue returns the same numeric shape as Budget.
            pCampaign.ForecastRevenue.DecimalPlaces = musCampaign.ForecastRevenue.DecimalPlaces;
            pCampaign.ForecastRevenue.MaximumValue = musCampaign.ForecastRevenue.MaximumValue;
            pCampaign.ForecastRevenue.MinimumValue = musCampaign.ForecastRevenue.MinimumValue;
            pCampaign.ForecastRevenue.Value = musCampaign.ForecastRevenue.Value;
            pCampaign.ForecastRevenue.Key = musCampaign.ForecastRevenue.Key;
            pCampaign.ForecastRevenue.OptionListDefined = musCampaign.ForecastRevenue.OptionListDefined;
            pCampaign.ForecastRevenue.OptionListExclusive = musCampaign.ForecastRevenue.OptionListExclusive;
            pCampaign.ForecastRevenue.Mandatory = musCampaign.ForecastRevenue.Mandatory;
            pCampaign.ForecastRevenue.OptionListId = musCampaign.ForecastRevenue.OptionListId;
            pCampaign.ForecastRevenue.ResourceId = musCampaign.ForecastRevenue.ResourceId;
            pCampaign.ForecastRevenue.Modifiable = musCampaign.ForecastRevenue.Modifiable;
            pCampaign.ForecastRevenue.FieldLabel = musCampaign.ForecastRevenue.FieldLabel;
            pCampaign.ForecastRevenue.FieldName = musCampaign.ForecastRevenue.FieldName;
            pCampaign.ForecastRevenue.Tag = musCampaign.ForecastRevenue.Tag;
            // Type returns the same shape as Status: value bounds but no DecimalPlaces and no
            // character limits.
            pCampaign.Type.Value = musCampaign.Type.Value;
            pCampaign.Type.MaximumValue = musCampaign.Type.MaximumValue;
            pCampaign.Type.MinimumValue = musCampaign.Type.MinimumValue;
            pCampaign.Type.Key = musCampaign.Type.Key;
            pCampaign.Type.OptionListDefined = musCampaign.Type.OptionListDefined;
            pCampaign.Type.OptionListExclusive = musCampaign.Type.OptionListExclusive;
            pCampaign.Type.Mandatory = musCampaign.Type.Mandatory;
            pCampaign.Type.OptionListId = musCampaign.Type.OptionListId;
            pCampaign.Type.ResourceId = musCampaign.Type.ResourceId;
            pCampaign.Type.Modifiable = musCampaign.Type.Modifiable;
            pCampaign.Type.FieldLabel = musCampaign.Type.FieldLabel;
            pCampaign.Type.FieldName = musCampaign.Type.FieldName;
            pCampaign.Type.Tag = musCampaign.Type.Tag;
            // TypeName is returned as a text field, independently of Type.
            pCampaign.TypeName.MustBeUserOrGroupKey = musCampaign.TypeName.MustBeUserOrGroupKey;
            pCampaign.TypeName.MustBeUserKey = musCampaign.TypeName.MustBeUserKey;
            pCampaign.TypeName.MaximumCharacters = musCampaign.TypeName.MaximumCharacters;
            pCampaign.TypeName.MinimumCharacters = musCampaign.TypeName.MinimumCharacters;
            pCampaign.TypeName.Value = musCampaign.TypeName.Value;
            pCampaign.TypeName.Key = musCampaign.TypeName.Key;
            pCampaign.TypeName.OptionListDefined = musCampaign.TypeName.OptionListDefined;
            pCampaign.TypeName.OptionListExclusive = musCampaign.TypeName.OptionListExclusive;
            pCampaign.TypeName.Mandatory = musCampaign.TypeName.Mandatory;
            pCampaign.TypeName.OptionListId = musCampaign.TypeName.OptionListId;
            pCampaign.TypeName.ResourceId = musCampaign.TypeName.ResourceId;
            pCampaign.TypeName.Modifiable = musCampaign.TypeName.Modifiable;
            pCampaign.TypeName.FieldLabel = musCampaign.TypeName.FieldLabel;
            pCampaign.TypeName.FieldName = musCampaign.TypeName.FieldName;
            pCampaign.TypeName.Tag = musCampaign.TypeName.Tag;
            // StatusName is returned as a text field, independently of Status.
            pCampaign.StatusName.MustBeUserOrGroupKey = musCampaign.StatusName.MustBeUserOrGroupKey;
            pCampaign.StatusName.MustBeUserKey = musCampaign.StatusName.MustBeUserKey;
            pCampaign.StatusName.MaximumCharacters = musCampaign.StatusName.MaximumCharacters;
            pCampaign.StatusName.MinimumCharacters = musCampaign.StatusName.MinimumCharacters;
            pCampaign.StatusName.Value = musCampaign.StatusName.Value;
            pCampaign.StatusName.Key = musCampaign.StatusName.Key;
            pCampaign.StatusName.OptionListDefined = musCampaign.StatusName.OptionListDefined;
            pCampaign.StatusName.OptionListExclusive = musCampaign.StatusName.OptionListExclusive;
            pCampaign.StatusName.Mandatory = musCampaign.StatusName.Mandatory;
            pCampaign.StatusName.OptionListId = musCampaign.StatusName.OptionListId;
            pCampaign.StatusName.ResourceId = musCampaign.StatusName.ResourceId;
            pCampaign.StatusName.Modifiable = musCampaign.StatusName.Modifiable;
            pCampaign.StatusName.FieldLabel = musCampaign.StatusName.FieldLabel;
            pCampaign.StatusName.FieldName = musCampaign.StatusName.FieldName;
            pCampaign.StatusName.Tag = musCampaign.StatusName.Tag;
            // TemplateDuration returns the text-field set with character limits, matching how it
            // was mapped on the way in.
            pCampaign.TemplateDuration.MustBeUserOrGroupKey = musCampaign.TemplateDuration.MustBeUserOrGroupKey;
            pCampaign.TemplateDuration.MustBeUserKey = musCampaign.TemplateDuration.MustBeUserKey;
            pCampaign.TemplateDuration.MaximumCharacters = musCampaign.TemplateDuration.MaximumCharacters;
            pCampaign.TemplateDuration.MinimumCharacters = musCampaign.TemplateDuration.MinimumCharacters;
            pCampaign.TemplateDuration.Value = musCampaign.TemplateDuration.Value;
            pCampaign.TemplateDuration.Key = musCampaign.TemplateDuration.Key;
            pCampaign.TemplateDuration.OptionListDefined = musCampaign.TemplateDuration.OptionListDefined;
            pCampaign.TemplateDuration.OptionListExclusive = musCampaign.TemplateDuration.OptionListExclusive;
            pCampaign.TemplateDuration.Mandatory = musCampaign.TemplateDuration.Mandatory;
            pCampaign.TemplateDuration.OptionListId = musCampaign.TemplateDuration.OptionListId;
            pCampaign.TemplateDuration.ResourceId = musCampaign.TemplateDuration.ResourceId;
            pCampaign.TemplateDuration.Modifiable = musCampaign.TemplateDuration.Modifiable;
            pCampaign.TemplateDuration.FieldLabel = musCampaign.TemplateDuration.FieldLabel;
            pCampaign.TemplateDuration.FieldName = musCampaign.TemplateDuration.FieldName;
            pCampaign.TemplateDuration.Tag = musCampaign.TemplateDuration.Tag;
            // TemplateDescription returns the full text-field set.
            pCampaign.TemplateDescription.MustBeUserOrGroupKey = musCampaign.TemplateDescription.MustBeUserOrGroupKey;
            pCampaign.TemplateDescription.MustBeUserKey = musCampaign.TemplateDescription.MustBeUserKey;
            pCampaign.TemplateDescription.MaximumCharacters = musCampaign.TemplateDescription.MaximumCharacters;
            pCampaign.TemplateDescription.MinimumCharacters = musCampaign.TemplateDescription.MinimumCharacters;
            pCampaign.TemplateDescription.Value = musCampaign.TemplateDescription.Value;
            pCampaign.TemplateDescription.Key = musCampaign.TemplateDescription.Key;
            pCampaign.TemplateDescription.OptionListDefined = musCampaign.TemplateDescription.OptionListDefined;
            pCampaign.TemplateDescription.OptionListExclusive = musCampaign.TemplateDescription.OptionListExclusive;
            pCampaign.TemplateDescription.Mandatory = musCampaign.TemplateDescription.Mandatory;
            pCampaign.TemplateDescription.OptionListId = musCampaign.TemplateDescription.OptionListId;
            pCampaign.TemplateDescription.ResourceId = musCampaign.TemplateDescription.ResourceId;
            pCampaign.TemplateDescription.Modifiable = musCampaign.TemplateDescription.Modifiable;
            pCampaign.TemplateDescription.FieldLabel = musCampaign.TemplateDescription.FieldLabel;
            pCampaign.TemplateDescription.FieldName = musCampaign.TemplateDescription.FieldName;
            pCampaign.TemplateDescription.Tag = musCampaign.TemplateDescription.Tag;
            // ModifiedBy returns the full text-field set.
            pCampaign.ModifiedBy.MustBeUserOrGroupKey = musCampaign.ModifiedBy.MustBeUserOrGroupKey;
            pCampaign.ModifiedBy.MustBeUserKey = musCampaign.ModifiedBy.MustBeUserKey;
            pCampaign.ModifiedBy.MaximumCharacters = musCampaign.ModifiedBy.MaximumCharacters;
            pCampaign.ModifiedBy.MinimumCharacters = musCampaign.ModifiedBy.MinimumCharacters;
            pCampaign.ModifiedBy.Value = musCampaign.ModifiedBy.Value;
            pCampaign.ModifiedBy.Key = musCampaign.ModifiedBy.Key;
            pCampaign.ModifiedBy.OptionListDefined = musCampaign.ModifiedBy.OptionListDefined;
            pCampaign.ModifiedBy.OptionListExclusive = musCampaign.ModifiedBy.OptionListExclusive;
            pCampaign.ModifiedBy.Mandatory = musCampaign.ModifiedBy.Mandatory;
            pCampaign.ModifiedBy.OptionListId = musCampaign.ModifiedBy.OptionListId;
            pCampaign.ModifiedBy.ResourceId = musCampaign.ModifiedBy.ResourceId;
            pCampaign.ModifiedBy.Modifiable = musCampaign.ModifiedBy.Modifiable;
            pCampaign.ModifiedBy.FieldLabel = musCampaign.ModifiedBy.FieldLabel;
            pCampaign.ModifiedBy.FieldName = musCampaign.ModifiedBy.FieldName;
            pCampaign.ModifiedBy.Tag = musCampaign.ModifiedBy.Tag;
            // LastUpdateDate follows the date shape: NullPossible, the three value parts and the
            // shared pattern.
            pCampaign.LastUpdateDate.Modifiable = musCampaign.LastUpdateDate.Modifiable;
            pCampaign.LastUpdateDate.NullPossible = musCampaign.LastUpdateDate.NullPossible;
            pCampaign.LastUpdateDate.TimeValue = musCampaign.LastUpdateDate.TimeValue;
            pCampaign.LastUpdateDate.DateValue = musCampaign.LastUpdateDate.DateValue;
            pCampaign.LastUpdateDate.Value = musCampaign.LastUpdateDate.Value;
            // Same shared static pattern as the other date fields.
            pCampaign.LastUpdateDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCampaign.LastUpdateDate.Key = musCampaign.LastUpdateDate.Key;
            pCampaign.LastUpdateDate.OptionListDefined = musCampaign.LastUpdateDate.OptionListDefined;
            pCampaign.LastUpdateDate.OptionListExclusive = musCampaign.LastUpdateDate.OptionListExclusive;
            pCampaign.LastUpdateDate.Mandatory = musCampaign.LastUpdateDate.Mandatory;
            pCampaign.LastUpdateDate.OptionListId = musCampaign.LastUpdateDate.OptionListId;
            pCampaign.LastUpdateDate.ResourceId = musCampaign.LastUpdateDate.ResourceId;
            pCampaign.LastUpdateDate.FieldLabel = musCampaign.LastUpdateDate.FieldLabel;
            pCampaign.LastUpdateDate.FieldName = musCampaign.LastUpdateDate.FieldName;
            pCampaign.LastUpdateDate.Tag = musCampaign.LastUpdateDate.Tag;
            // The record key is copied last. pCampaign.Key now holds the key the library used,
            // whether it came from ResetKey above or from musCampaign's constructor.
            pCampaign.Key = musCampaign.Key;
            // A fresh array replaces whatever the caller passed in. A list with Count 0 gives an
            // empty array rather than leaving the old value.
            ReturnValue = new Option[musOptionList.Count];

            // Options are copied in list order, so ReturnValue[i] matches musOptionList[i].
            // Example: a list of 3 options gives a 3-element array with indices 0, 1 and 2 filled.
            for (int i = 0; i < musOptionList.Count; ++i) {
                // Each slot gets its own new Option before its properties are set.
                ReturnValue[i] = new Option();
                // Inactive is passed through and nothing is filtered, so inactive options stay in
                // the array alongside active ones.
                ReturnValue[i].Inactive = musOptionList[i].Inactive;
                // AlternateSortValue is copied as is; the array keeps the list's order and is not
                // re-sorted here.
                ReturnValue[i].AlternateSortValue = musOptionList[i].AlternateSortValue;
                // FieldValue and DisplayValue are both carried over, so the client gets the stored
                // value and the shown text separately.
                ReturnValue[i].FieldValue = musOptionList[i].FieldValue;
                ReturnValue[i].DisplayValue = musOptionList[i].DisplayValue;
                // Both InternalOptionListId and OptionListId are carried over, so the client keeps
                // both identifiers for each option.
                ReturnValue[i].InternalOptionListId = musOptionList[i].InternalOptionListId;
                ReturnValue[i].OptionListId = musOptionList[i].OptionListId;
                // Key is the last of the seven properties mapped for each option.
                ReturnValue[i].Key = musOptionList[i].Key;
            }
        }
        catch (MxException e1) {
            // Only MxException is caught. Any other exception leaves this method and reaches the
            // web-service layer instead of being reported through errMsg.
            fReturn = false;
            // errMsg is created only here, so a non-null errMsg always pairs with a false return.
            errMsg = new ErrorMessage();
            // Detail and Message are taken directly from the exception's ErrorDetail and
            // ErrorMessage, without change.
            errMsg.Detail = e1.ErrorDetail;
            errMsg.Message = e1.ErrorMessage;
        }

        // The method returns true unless the MxException handler ran. On true, errMsg is null and
        // ReturnValue holds the fresh array.
        return fReturn;
    }
}
