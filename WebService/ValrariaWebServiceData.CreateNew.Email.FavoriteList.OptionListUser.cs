/*
 * Hands a client three blank templates: an Email, a FavoriteList and an OptionListUser. Each web
 * method builds a fresh Valraria.Data object with its parameterless constructor and copies its
 * state, one member at a time, into the object returned through the first out parameter. In Email
 * and FavoriteList each field carries its value plus describing settings: limits, option-list
 * flags, mandatory and modifiable flags, label, name and tag. OptionListUser has only flat
 * members. The methods share no state and can be called in any order; each signals success through
 * its bool result and turns only Valraria.Data.MxException into an ErrorMessage.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using Valraria.Data;

	public partial class ValrariaWebServiceData : System.Web.Services.WebService
	{
		/// <summary>
		/// Returns a default email template. The result is true with errMsg null when every copy
		/// succeeds. It is false with errMsg filled when the data layer throws MxException. Any
		/// other exception leaves the method uncaught.
		/// </summary>
		[WebMethod]
		public bool CreateNewEmail(out Email NewEmail, out ErrorMessage errMsg)
		{
			// Starts as true and is cleared only in the MxException handler, so reaching the
			// return any other way means every assignment below completed.
			bool bStatus = true;
			// Both out parameters must be definitely assigned on every path, the catch path
			// included, so they are set to null before anything can throw.
			NewEmail = null;
			errMsg = null;
			// The handler below lists only MxException. Throws from either constructor or from any
			// property read or write in this block that are of another type are not turned into an
			// ErrorMessage.
			try
			{
				
				// Built with no arguments, so every value copied below is whatever this
				// constructor and its field members set up; nothing is loaded from the caller.
				Valraria.Data.Email newEmail = new Valraria.Data.Email();
				//Convert into Web service object
				NewEmail = new Email();
				
				// These writes rely on NewEmail.From, and each later field member, being non-null
				// once NewEmail is constructed. A null member would throw NullReferenceException,
				// which the handler does not catch. The fifteen From properties copied here repeat
				// in the same order for To, Cc, Bcc, Subject, Body and ReferenceId.
				NewEmail.From.MustBeUserOrGroupKey = newEmail.From.MustBeUserOrGroupKey;
				NewEmail.From.MustBeUserKey = newEmail.From.MustBeUserKey;
				NewEmail.From.MaximumCharacters = newEmail.From.MaximumCharacters;
				// MinimumCharacters and MaximumCharacters are passed through as they stand;
				// nothing here checks Value against them or against Mandatory.
				NewEmail.From.MinimumCharacters = newEmail.From.MinimumCharacters;		
				NewEmail.From.Value = newEmail.From.Value;		
				NewEmail.From.Key = newEmail.From.Key;
				NewEmail.From.OptionListDefined = newEmail.From.OptionListDefined;
				NewEmail.From.OptionListExclusive = newEmail.From.OptionListExclusive;
				NewEmail.From.Mandatory = newEmail.From.Mandatory;
				NewEmail.From.OptionListId = newEmail.From.OptionListId;
				NewEmail.From.ResourceId = newEmail.From.ResourceId;
				NewEmail.From.Modifiable = newEmail.From.Modifiable;
				NewEmail.From.FieldLabel = newEmail.From.FieldLabel;
				NewEmail.From.FieldName = newEmail.From.FieldName;
				NewEmail.From.Tag = newEmail.From.Tag;
				NewEmail.To.MustBeUserOrGroupKey = newEmail.To.MustBeUserOrGroupKey;
				NewEmail.To.MustBeUserKey = newEmail.To.MustBeUserKey;
				NewEmail.To.MaximumCharacters = newEmail.To.MaximumCharacters;
				NewEmail.To.MinimumCharacters = newEmail.To.MinimumCharacters;		
				NewEmail.To.Value = newEmail.To.Value;		
				NewEmail.To.Key = newEmail.To.Key;
				NewEmail.To.OptionListDefined = newEmail.To.OptionListDefined;
				NewEmail.To.OptionListExclusive = newEmail.To.OptionListExclusive;
				NewEmail.To.Mandatory = newEmail.To.Mandatory;
				NewEmail.To.OptionListId = newEmail.To.OptionListId;
				NewEmail.To.ResourceId = newEmail.To.ResourceId;
				NewEmail.To.Modifiable = newEmail.To.Modifiable;
				NewEmail.To.FieldLabel = newEmail.To.FieldLabel;
				NewEmail.To.FieldName = newEmail.To.FieldName;
				NewEmail.To.Tag = newEmail.To.Tag;
				NewEmail.Cc.MustBeUserOrGroupKey = newEmail.Cc.MustBeUserOrGroupKey;
				NewEmail.Cc.MustBeUserKey = newEmail.Cc.MustBeUserKey;
				NewEmail.Cc.MaximumCharacters = newEmail.Cc.MaximumCharacters;
				NewEmail.Cc.MinimumCharacters = newEmail.Cc.MinimumCharacters;		
				NewEmail.Cc.Value = newEmail.Cc.Value;		
				NewEmail.Cc.Key = newEmail.Cc.Key;
				NewEmail.Cc.OptionListDefined = newEmail.Cc.OptionListDefined;
				NewEmail.Cc.OptionListExclusive = newEmail.Cc.OptionListExclusive;
				NewEmail.Cc.Mandatory = newEmail.Cc.Mandatory;
				NewEmail.Cc.OptionListId = newEmail.Cc.OptionListId;
				NewEmail.Cc.ResourceId = newEmail.Cc.ResourceId;
				NewEmail.Cc.Modifiable = newEmail.Cc.Modifiable;
				NewEmail.Cc.FieldLabel = newEmail.Cc.FieldLabel;
				NewEmail.Cc.FieldName = newEmail.Cc.FieldName;
				NewEmail.Cc.Tag = newEmail.Cc.Tag;
				NewEmail.Bcc.MustBeUserOrGroupKey = newEmail.Bcc.MustBeUserOrGroupKey;
				NewEmail.Bcc.MustBeUserKey = newEmail.Bcc.MustBeUserKey;
				NewEmail.Bcc.MaximumCharacters = newEmail.Bcc.MaximumCharacters;
				NewEmail.Bcc.MinimumCharacters = newEmail.Bcc.MinimumCharacters;		
				NewEmail.Bcc.Value = newEmail.Bcc.Value;		
				NewEmail.Bcc.Key = newEmail.Bcc.Key;
				NewEmail.Bcc.OptionListDefined = newEmail.Bcc.OptionListDefined;
				NewEmail.Bcc.OptionListExclusive = newEmail.Bcc.OptionListExclusive;
				NewEmail.Bcc.Mandatory = newEmail.Bcc.Mandatory;
				NewEmail.Bcc.OptionListId = newEmail.Bcc.OptionListId;
				NewEmail.Bcc.ResourceId = newEmail.Bcc.ResourceId;
				NewEmail.Bcc.Modifiable = newEmail.Bcc.Modifiable;
				NewEmail.Bcc.FieldLabel = newEmail.Bcc.FieldLabel;
				NewEmail.Bcc.FieldName = newEmail.Bcc.FieldName;
				NewEmail.Bcc.Tag = newEmail.Bcc.Tag;
				NewEmail.Subject.MustBeUserOrGroupKey = newEmail.Subject.MustBeUserOrGroupKey;
				NewEmail.Subject.MustBeUserKey = newEmail.Subject.MustBeUserKey;
				NewEmail.Subject.MaximumCharacters = newEmail.Subject.MaximumCharacters;
				NewEmail.Subject.MinimumCharacters = newEmail.Subject.MinimumCharacters;		
				NewEmail.Subject.Value = newEmail.Subject.Value;		
				NewEmail.Subject.Key = newEmail.Subject.Key;
				NewEmail.Subject.OptionListDefined = newEmail.Subject.OptionListDefined;
				NewEmail.Subject.OptionListExclusive = newEmail.Subject.OptionListExclusive;
				NewEmail.Subject.Mandatory = newEmail.Subject.Mandatory;
				NewEmail.Subject.OptionListId = newEmail.Subject.OptionListId;
				NewEmail.Subject.ResourceId = newEmail.Subject.ResourceId;
				NewEmail.Subject.Modifiable = newEmail.Subject.Modifiable;
				NewEmail.Subject.FieldLabel = newEmail.Subject.FieldLabel;
				NewEmail.Subject.FieldName = newEmail.Subject.FieldName;
				NewEmail.Subject.Tag = newEmail.Subject.Tag;
				NewEmail.Body.MustBeUserOrGroupKey = newEmail.Body.MustBeUserOrGroupKey;
				NewEmail.Body.MustBeUserKey = newEmail.Body.MustBeUserKey;
				NewEmail.Body.MaximumCharacters = newEmail.Body.MaximumCharacters;
				NewEmail.Body.MinimumCharacters = newEmail.Body.MinimumCharacters;		
				NewEmail.Body.Value = newEmail.Body.Value;		
				NewEmail.Body.Key = newEmail.Body.Key;
				NewEmail.Body.OptionListDefined = newEmail.Body.OptionListDefined;
				NewEmail.Body.OptionListExclusive = newEmail.Body.OptionListExclusive;
				NewEmail.Body.Mandatory = newEmail.Body.Mandatory;
				NewEmail.Body.OptionListId = newEmail.Body.OptionListId;
				NewEmail.Body.ResourceId = newEmail.Body.ResourceId;
				NewEmail.Body.Modifiable = newEmail.Body.Modifiable;
				NewEmail.Body.FieldLabel = newEmail.Body.FieldLabel;
				NewEmail.Body.FieldName = newEmail.Body.FieldName;
				NewEmail.Body.Tag = newEmail.Body.Tag;
				// Priority, ReferenceType, ReferenceNumber and Type use MinimumValue and
				// MaximumValue in place of character limits and have no MustBeUserKey or
				// MustBeUserOrGroupKey settings. Each of their blocks therefore copies thirteen
				// properties rather than fifteen.
				NewEmail.Priority.Value = newEmail.Priority.Value;		
				NewEmail.Priority.MaximumValue = newEmail.Priority.MaximumValue;
				NewEmail.Priority.MinimumValue = newEmail.Priority.MinimumValue;		
				NewEmail.Priority.Key = newEmail.Priority.Key;
				NewEmail.Priority.OptionListDefined = newEmail.Priority.OptionListDefined;
				NewEmail.Priority.OptionListExclusive = newEmail.Priority.OptionListExclusive;
				NewEmail.Priority.Mandatory = newEmail.Priority.Mandatory;
				NewEmail.Priority.OptionListId = newEmail.Priority.OptionListId;
				NewEmail.Priority.ResourceId = newEmail.Priority.ResourceId;
				NewEmail.Priority.Modifiable = newEmail.Priority.Modifiable;
				NewEmail.Priority.FieldLabel = newEmail.Priority.FieldLabel;
				NewEmail.Priority.FieldName = newEmail.Priority.FieldName;
				NewEmail.Priority.Tag = newEmail.Priority.Tag;
				NewEmail.ReferenceType.Value = newEmail.ReferenceType.Value;		
				NewEmail.ReferenceType.MaximumValue = newEmail.ReferenceType.MaximumValue;
				NewEmail.ReferenceType.MinimumValue = newEmail.ReferenceType.MinimumValue;		
				NewEmail.ReferenceType.Key = newEmail.ReferenceType.Key;
				NewEmail.ReferenceType.OptionListDefined = newEmail.ReferenceType.OptionListDefined;
				NewEmail.ReferenceType.OptionListExclusive = newEmail.ReferenceType.OptionListExclusive;
				NewEmail.ReferenceType.Mandatory = newEmail.ReferenceType.Mandatory;
				NewEmail.ReferenceType.OptionListId = newEmail.ReferenceType.OptionListId;
				NewEmail.ReferenceType.ResourceId = newEmail.ReferenceType.ResourceId;
				NewEmail.ReferenceType.Modifiable = newEmail.ReferenceType.Modifiable;
				NewEmail.ReferenceType.FieldLabel = newEmail.ReferenceType.FieldLabel;
				NewEmail.ReferenceType.FieldName = newEmail.ReferenceType.FieldName;
				NewEmail.ReferenceType.Tag = newEmail.ReferenceType.Tag;
				NewEmail.ReferenceId.MustBeUserOrGroupKey = newEmail.ReferenceId.MustBeUserOrGroupKey;
				NewEmail.ReferenceId.MustBeUserKey = newEmail.ReferenceId.MustBeUserKey;
				NewEmail.ReferenceId.MaximumCharacters = newEmail.ReferenceId.MaximumCharacters;
				NewEmail.ReferenceId.MinimumCharacters = newEmail.ReferenceId.MinimumCharacters;		
				NewEmail.ReferenceId.Value = newEmail.ReferenceId.Value;		
				NewEmail.ReferenceId.Key = newEmail.ReferenceId.Key;
				NewEmail.ReferenceId.OptionListDefined = newEmail.ReferenceId.OptionListDefined;
				NewEmail.ReferenceId.OptionListExclusive = newEmail.ReferenceId.OptionListExclusive;
				NewEmail.ReferenceId.Mandatory = newEmail.ReferenceId.Mandatory;
				NewEmail.ReferenceId.OptionListId = newEmail.ReferenceId.OptionListId;
				NewEmail.ReferenceId.ResourceId = newEmail.ReferenceId.ResourceId;
				NewEmail.ReferenceId.Modifiable = newEmail.ReferenceId.Modifiable;
				NewEmail.ReferenceId.FieldLabel = newEmail.ReferenceId.FieldLabel;
				NewEmail.ReferenceId.FieldName = newEmail.ReferenceId.FieldName;
				NewEmail.ReferenceId.Tag = newEmail.ReferenceId.Tag;
				NewEmail.ReferenceNumber.Value = newEmail.ReferenceNumber.Value;		
				NewEmail.ReferenceNumber.MaximumValue = newEmail.ReferenceNumber.MaximumValue;
				NewEmail.ReferenceNumber.MinimumValue = newEmail.ReferenceNumber.MinimumValue;		
				NewEmail.ReferenceNumber.Key = newEmail.ReferenceNumber.Key;
				NewEmail.ReferenceNumber.OptionListDefined = newEmail.ReferenceNumber.OptionListDefined;
				NewEmail.ReferenceNumber.OptionListExclusive = newEmail.ReferenceNumber.OptionListExclusive;
				NewEmail.ReferenceNumber.Mandatory = newEmail.ReferenceNumber.Mandatory;
				NewEmail.ReferenceNumber.OptionListId = newEmail.ReferenceNumber.OptionListId;
				NewEmail.ReferenceNumber.ResourceId = newEmail.ReferenceNumber.ResourceId;
				NewEmail.ReferenceNumber.Modifiable = newEmail.ReferenceNumber.Modifiable;
				NewEmail.ReferenceNumber.FieldLabel = newEmail.ReferenceNumber.FieldLabel;
				NewEmail.ReferenceNumber.FieldName = newEmail.ReferenceNumber.FieldName;
				NewEmail.ReferenceNumber.Tag = newEmail.ReferenceNumber.Tag;
				NewEmail.Type.Value = newEmail.Type.Value;		
				NewEmail.Type.MaximumValue = newEmail.Type.MaximumValue;
				NewEmail.Type.MinimumValue = newEmail.Type.MinimumValue;		
				NewEmail.Type.Key = newEmail.Type.Key;
				NewEmail.Type.OptionListDefined = newEmail.Type.OptionListDefined;
				NewEmail.Type.OptionListExclusive = newEmail.Type.OptionListExclusive;
				NewEmail.Type.Mandatory = newEmail.Type.Mandatory;
				NewEmail.Type.OptionListId = newEmail.Type.OptionListId;
				NewEmail.Type.ResourceId = newEmail.Type.ResourceId;
				NewEmail.Type.Modifiable = newEmail.Type.Modifiable;
				NewEmail.Type.FieldLabel = newEmail.Type.FieldLabel;
				NewEmail.Type.FieldName = newEmail.Type.FieldName;
				NewEmail.Type.Tag = newEmail.Type.Tag;
				// These five come from the Valraria.Data.Email class itself rather than from the
				// newEmail instance, so they are the same on every call whatever the constructor
				// set.
				NewEmail.PriorityHigh = Valraria.Data.Email.PriorityHigh;
				NewEmail.PriorityMedium = Valraria.Data.Email.PriorityMedium;
				NewEmail.PriorityLow = Valraria.Data.Email.PriorityLow;
				NewEmail.TypeText = Valraria.Data.Email.TypeText;
				NewEmail.TypeHtml = Valraria.Data.Email.TypeHtml;
				// Copied after all field members, and passed through unchanged from the newly
				// constructed data object.
				NewEmail.Key = newEmail.Key;
				
			}
			catch(Valraria.Data.MxException ex)
			{
				// NewEmail is not reset here. If the throw came after the return object was
				// created, the caller gets a partly filled object together with the false result
				// and the filled errMsg.
				bStatus = false;
				errMsg = new ErrorMessage();
				// The data layer's detail and message are carried over separately, so a client can
				// show the message and still log the detail.
				errMsg.Detail = ex.ErrorDetail;
				errMsg.Message = ex.ErrorMessage;
			}
			// The bool is the only signal to trust. On true, NewEmail holds every copied value and
			// errMsg is null; on false, only errMsg is meaningful.
			return bStatus;
		}
		/// <summary>
		/// Returns a default favorite-list template. Owner, ReadAccess, Name and Creator are copied
		/// with the same fifteen properties as the text fields of an email. CreationDate is copied
		/// in a date-specific form, and DisplayName and Key are copied as plain values. Success and
		/// failure are reported exactly as in CreateNewEmail.
		/// </summary>
		[WebMethod]
		public bool CreateNewFavoriteList(out FavoriteList NewFavoriteList, out ErrorMessage errMsg)
		{
			// Cleared only by the MxException handler below.
			bool bStatus = true;
			// Assigned first so the catch path still leaves both out parameters definitely
			// assigned.
			NewFavoriteList = null;
			errMsg = null;
			try
			{
				
				// Constructed with no arguments; the copied values are the constructor's defaults.
				Valraria.Data.FavoriteList newFavoriteList = new Valraria.Data.FavoriteList();
				//Convert into Web service object
				NewFavoriteList = new FavoriteList();
				
				// As with the email fields, these writes need Owner, ReadAccess, Name and Creator
				// to exist on the freshly constructed NewFavoriteList. A missing member throws
				// NullReferenceException, which the handler does not catch.
				NewFavoriteList.Owner.MustBeUserOrGroupKey = newFavoriteList.Owner.MustBeUserOrGroupKey;
				NewFavoriteList.Owner.MustBeUserKey = newFavoriteList.Owner.MustBeUserKey;
				NewFavoriteList.Owner.MaximumCharacters = newFavoriteList.Owner.MaximumCharacters;
				NewFavoriteList.Owner.MinimumCharacters = newFavoriteList.Owner.MinimumCharacters;		
				NewFavoriteList.Owner.Value = newFavoriteList.Owner.Value;		
				NewFavoriteList.Owner.Key = newFavoriteList.Owner.Key;
				NewFavoriteList.Owner.OptionListDefined = newFavoriteList.Owner.OptionListDefined;
				NewFavoriteList.Owner.OptionListExclusive = newFavoriteList.Owner.OptionListExclusive;
				NewFavoriteList.Owner.Mandatory = newFavoriteList.Owner.Mandatory;
				NewFavoriteList.Owner.OptionListId = newFavoriteList.Owner.OptionListId;
				NewFavoriteList.Owner.ResourceId = newFavoriteList.Owner.ResourceId;
				NewFavoriteList.Owner.Modifiable = newFavoriteList.Owner.Modifiable;
				NewFavoriteList.Owner.FieldLabel = newFavoriteList.Owner.FieldLabel;
				NewFavoriteList.Owner.FieldName = newFavoriteList.Owner.FieldName;
				NewFavoriteList.Owner.Tag = newFavoriteList.Owner.Tag;
				// ReadAccess carries the same user-key and option-list settings as Owner and is
				// copied in the same fifteen-property form.
				NewFavoriteList.ReadAccess.MustBeUserOrGroupKey = newFavoriteList.ReadAccess.MustBeUserOrGroupKey;
				NewFavoriteList.ReadAccess.MustBeUserKey = newFavoriteList.ReadAccess.MustBeUserKey;
				NewFavoriteList.ReadAccess.MaximumCharacters = newFavoriteList.ReadAccess.MaximumCharacters;
				NewFavoriteList.ReadAccess.MinimumCharacters = newFavoriteList.ReadAccess.MinimumCharacters;		
				NewFavoriteList.ReadAccess.Value = newFavoriteList.ReadAccess.Value;		
				NewFavoriteList.ReadAccess.Key = newFavoriteList.ReadAccess.Key;
				NewFavoriteList.ReadAccess.OptionListDefined = newFavoriteList.ReadAccess.OptionListDefined;
				NewFavoriteList.ReadAccess.OptionListExclusive = newFavoriteList.ReadAccess.OptionListExclusive;
				NewFavoriteList.ReadAccess.Mandatory = newFavoriteList.ReadAccess.Mandatory;
				NewFavoriteList.ReadAccess.OptionListId = newFavoriteList.ReadAccess.OptionListId;
				NewFavoriteList.ReadAccess.ResourceId = newFavoriteList.ReadAccess.ResourceId;
				NewFavoriteList.ReadAccess.Modifiable = newFavoriteList.ReadAccess.Modifiable;
				NewFavoriteList.ReadAccess.FieldLabel = newFavoriteList.ReadAccess.FieldLabel;
				NewFavoriteList.ReadAccess.FieldName = newFavoriteList.ReadAccess.FieldName;
				NewFavoriteList.ReadAccess.Tag = newFavoriteList.ReadAccess.Tag;
				NewFavoriteList.Name.MustBeUserOrGroupKey = newFavoriteList.Name.MustBeUserOrGroupKey;
				NewFavoriteList.Name.MustBeUserKey = newFavoriteList.Name.MustBeUserKey;
				NewFavoriteList.Name.MaximumCharacters = newFavoriteList.Name.MaximumCharacters;
				NewFavoriteList.Name.MinimumCharacters = newFavoriteList.Name.MinimumCharacters;		
				NewFavoriteList.Name.Value = newFavoriteList.Name.Value;		
				NewFavoriteList.Name.Key = newFavoriteList.Name.Key;
				NewFavoriteList.Name.OptionListDefined = newFavoriteList.Name.OptionListDefined;
				NewFavoriteList.Name.OptionListExclusive = newFavoriteList.Name.OptionListExclusive;
				NewFavoriteList.Name.Mandatory = newFavoriteList.Name.Mandatory;
				NewFavoriteList.Name.OptionListId = newFavoriteList.Name.OptionListId;
				NewFavoriteList.Name.ResourceId = newFavoriteList.Name.ResourceId;
				NewFavoriteList.Name.Modifiable = newFavoriteList.Name.Modifiable;
				NewFavoriteList.Name.FieldLabel = newFavoriteList.Name.FieldLabel;
				NewFavoriteList.Name.FieldName = newFavoriteList.Name.FieldName;
				NewFavoriteList.Name.Tag = newFavoriteList.Name.Tag;
				NewFavoriteList.Creator.MustBeUserOrGroupKey = newFavoriteList.Creator.MustBeUserOrGroupKey;
				NewFavoriteList.Creator.MustBeUserKey = newFavoriteList.Creator.MustBeUserKey;
				NewFavoriteList.Creator.MaximumCharacters = newFavoriteList.Creator.MaximumCharacters;
				NewFavoriteList.Creator.MinimumCharacters = newFavoriteList.Creator.MinimumCharacters;		
				NewFavoriteList.Creator.Value = newFavoriteList.Creator.Value;		
				NewFavoriteList.Creator.Key = newFavoriteList.Creator.Key;
				NewFavoriteList.Creator.OptionListDefined = newFavoriteList.Creator.OptionListDefined;
				NewFavoriteList.Creator.OptionListExclusive = newFavoriteList.Creator.OptionListExclusive;
				NewFavoriteList.Creator.Mandatory = newFavoriteList.Creator.Mandatory;
				NewFavoriteList.Creator.OptionListId = newFavoriteList.Creator.OptionListId;
				NewFavoriteList.Creator.ResourceId = newFavoriteList.Creator.ResourceId;
				NewFavoriteList.Creator.Modifiable = newFavoriteList.Creator.Modifiable;
				NewFavoriteList.Creator.FieldLabel = newFavoriteList.Creator.FieldLabel;
				NewFavoriteList.Creator.FieldName = newFavoriteList.Creator.FieldName;
				NewFavoriteList.Creator.Tag = newFavoriteList.Creator.Tag;
				// CreationDate has no character limits or user-key settings. It exposes
				// NullPossible plus separate TimeValue, DateValue and Value members, all copied as
				// they are, with no conversion between them here.
				NewFavoriteList.CreationDate.NullPossible = newFavoriteList.CreationDate.NullPossible;
				NewFavoriteList.CreationDate.TimeValue = newFavoriteList.CreationDate.TimeValue;		
				NewFavoriteList.CreationDate.DateValue = newFavoriteList.CreationDate.DateValue;		
				NewFavoriteList.CreationDate.Value = newFavoriteList.CreationDate.Value;		
				// The pattern is read from the Valraria.Data.MxDateTime class, not from the
				// CreationDate instance, so every returned template carries the same pattern.
				NewFavoriteList.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				NewFavoriteList.CreationDate.Key = newFavoriteList.CreationDate.Key;
				NewFavoriteList.CreationDate.OptionListDefined = newFavoriteList.CreationDate.OptionListDefined;
				NewFavoriteList.CreationDate.OptionListExclusive = newFavoriteList.CreationDate.OptionListExclusive;
				NewFavoriteList.CreationDate.Mandatory = newFavoriteList.CreationDate.Mandatory;
				NewFavoriteList.CreationDate.OptionListId = newFavoriteList.CreationDate.OptionListId;
				NewFavoriteList.CreationDate.ResourceId = newFavoriteList.CreationDate.ResourceId;
				NewFavoriteList.CreationDate.Modifiable = newFavoriteList.CreationDate.Modifiable;
				NewFavoriteList.CreationDate.FieldLabel = newFavoriteList.CreationDate.FieldLabel;
				NewFavoriteList.CreationDate.FieldName = newFavoriteList.CreationDate.FieldName;
				NewFavoriteList.CreationDate.Tag = newFavoriteList.CreationDate.Tag;
				// DisplayName is assigned as a single value with none of the per-field settings
				// the members above carry.
				NewFavoriteList.DisplayName = newFavoriteList.DisplayName;
				// Copied last, straight from the new data object.
				NewFavoriteList.Key = newFavoriteList.Key;
				
			}
			catch(Valraria.Data.MxException ex)
			{
				// As in CreateNewEmail, NewFavoriteList keeps whatever was copied before the
				// throw, so a false result can arrive with a non-null, partly filled object.
				bStatus = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = ex.ErrorDetail;
				errMsg.Message = ex.ErrorMessage;
			}
			// True only when every copy above ran without an MxException.
			return bStatus;
		}
		/// <summary>
		/// Returns a default option-list user. Unlike the other two methods, the copy is flat: each
		/// member is a single value, with no per-field metadata and no Key. Success and failure are
		/// reported the same way.
		/// </summary>
		[WebMethod]
		public bool CreateNewOptionListUser(out OptionListUser NewOptionListUser, out ErrorMessage errMsg)
		{
			// Cleared only by the MxException handler below.
			bool bStatus = true;
			// Both out parameters are assigned up front so the catch path compiles and returns
			// defined values.
			NewOptionListUser = null;
			errMsg = null;
			try
			{
				
				// Parameterless construction; the values copied below are its defaults.
				Valraria.Data.OptionListUser newOptionListUser = new Valraria.Data.OptionListUser();
				//Convert into Web service object
				NewOptionListUser = new OptionListUser();
				
				// Each member of the data object is copied one to one onto the returned object. A
				// member added to the data class reaches the client only if a matching line is
				// added here; otherwise the client sees the returned type's own default.
				NewOptionListUser.sDisplayName = newOptionListUser.sDisplayName;
				NewOptionListUser.sUserId = newOptionListUser.sUserId;
				NewOptionListUser.sUserKey = newOptionListUser.sUserKey;
				// The four role members are copied independently; nothing here ties them to each
				// other or to the login flag below.
				NewOptionListUser.isSalesManager = newOptionListUser.isSalesManager;
				NewOptionListUser.isSalesRepresentative = newOptionListUser.isSalesRepresentative;
				NewOptionListUser.isCustomerServiceManager = newOptionListUser.isCustomerServiceManager;
				NewOptionListUser.isCustomerServiceRepresentative = newOptionListUser.isCustomerServiceRepresentative;
				NewOptionListUser.bAllowValrariaOrPortalLogin = newOptionListUser.bAllowValrariaOrPortalLogin;
				// The hotlist and calendar read and modify members are passed through without
				// interpretation; this method applies no access check of its own.
				NewOptionListUser.sHotlistRead = newOptionListUser.sHotlistRead;
				NewOptionListUser.sHotlistModify = newOptionListUser.sHotlistModify;
				NewOptionListUser.sCalendarRead = newOptionListUser.sCalendarRead;
				NewOptionListUser.sCalendarModify = newOptionListUser.sCalendarModify;
				// Department, division and first phone close the copy; no other contact members
				// are copied.
				NewOptionListUser.sDepartment = newOptionListUser.sDepartment;
				NewOptionListUser.sDivision = newOptionListUser.sDivision;
				NewOptionListUser.sPhone1 = newOptionListUser.sPhone1;
			}
			catch(Valraria.Data.MxException ex)
			{
				// NewOptionListUser keeps any members already copied when the exception was
				// raised, so errMsg and the false result, not the object, say whether the call
				// worked.
				bStatus = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = ex.ErrorDetail;
				errMsg.Message = ex.ErrorMessage;
			}
			// True means every member above was copied and errMsg is null.
			return bStatus;
		}
	}

