/*
 * Saves a CS case default entry for a login through the data layer and hands the resulting field
 * state back to the SOAP caller. The caller's entry is copied into a fresh
 * Valraria.Data.DefaultCSCaseEntry, field by field, and only into fields that the fresh entry
 * itself marks as modifiable. That entry goes to CSCaseAccess.SetDefaultCSCaseEntry together with
 * the user key, using an access object built from the address book master for the login string.
 * Every field's value and metadata are then written back onto the ref parameter. An MxException
 * becomes a false result with an ErrorMessage; other exceptions are not caught here.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService {
	/// <summary>
	/// Returns true when the whole round trip completes and false when the data layer throws an
	/// MxException; in that case errMsg carries the exception's message and detail. Because
	/// pDefaultCSCaseEntry is passed by ref, ASP.NET serializes its final state back into the SOAP
	/// response, which is why the method ends by overwriting it from the server-side entry. The
	/// three stages must stay in this order: input copy, SetDefaultCSCaseEntry, copy-back. Copying
	/// back before the call would return the entry as it stood before the save.
	/// </summary>
	[WebMethod]
	public bool CSCaseAccessSetDefaultCSCaseEntry(string sLoginString, ref DefaultCSCaseEntry pDefaultCSCaseEntry, string sUserKey, out ErrorMessage errMsg) {
		// Starts optimistic. Only the MxException handler sets it to false, so any run that leaves
		// the try block normally reports success.
		bool  bReturn = true;

		// An out parameter must be assigned on every path. Null is the success signal; the handler
		// replaces it with a populated ErrorMessage only when a failure is caught.
		errMsg = null;

		// Every step that touches the data layer sits inside this try, including getting the
		// master and building the access object. An MxException from any of them therefore becomes
		// a false result instead of escaping as a fault. Exceptions of any other type are not
		// caught and leave the method.
		try {
			// Gets the address book master through a helper of the partial class. The case access
			// object is not kept between calls; this method asks the master for one on every
			// invocation.
			AddressBookMaster  address_book   = GetAddressBookMaster();
			// The access object is tied to the caller's login string, so what the save may do is
			// decided per login. An MxException raised while creating it is reported through
			// errMsg in the same way as a failure in the later save.
			CSCaseAccess       cs_case_access = address_book.CreateCSCaseAccess(sLoginString);

			// Switched off on this access object before the entry is built or saved. The copy-back
			// still transfers FieldLabel for every field, so the client receives whatever label
			// text the entry carries under this setting.
			cs_case_access.PopulateFieldLabels = false;

			// A fresh server-side entry is built rather than passing the client's object, because
			// the two are different types. The parameter is the SOAP-facing class, while
			// SetDefaultCSCaseEntry takes the Valraria.Data one. The fresh entry's own field
			// metadata, not the client's, decides below which incoming values are accepted.
			Valraria.Data.DefaultCSCaseEntry tmpDefaultCSCaseEntry = new Valraria.Data.DefaultCSCaseEntry();
			// A key is applied only when it is non-null and non-empty. A client sending no key
			// leaves the fresh entry with whatever key its constructor gives it. For example, a
			// null key skips ResetKey, while a key such as "K1" is passed to ResetKey("K1").
			if ((pDefaultCSCaseEntry.Key != null) && (pDefaultCSCaseEntry.Key.Length > 0))
				tmpDefaultCSCaseEntry.ResetKey(pDefaultCSCaseEntry.Key);

			// Every field block below follows one rule: the fresh entry's Modifiable flag decides
			// whether the client's value and tag are taken. The client's own Modifiable flag is
			// never read here, so setting it on the client side does not open a read-only field. A
			// skipped field keeps the fresh entry's default value and tag.
			if (tmpDefaultCSCaseEntry.CaseNumber.Modifiable) {
				// Fields that report character limits on the way back, like this one, take the
				// client's Value only when it is non-null. A null leaves the default in place, so
				// this method cannot set such a field to null.
				if (pDefaultCSCaseEntry.CaseNumber.Value != null)
					tmpDefaultCSCaseEntry.CaseNumber.Value = pDefaultCSCaseEntry.CaseNumber.Value;
				// The tag is copied outside the null test, so it is taken even when Value is null,
				// and a null tag is taken too. Example: Value null with Tag "t" keeps the default
				// case number but sets Tag to "t".
				tmpDefaultCSCaseEntry.CaseNumber.Tag       = pDefaultCSCaseEntry.CaseNumber.Tag;
			}

			// Fields that report MinimumValue and MaximumValue on the way back, like RecordId,
			// have their Value copied with no null test. Whatever the client sends, including
			// zero, replaces the default when the field is modifiable. No range check happens
			// here; the bounds are only reported back to the client after the save.
			if (tmpDefaultCSCaseEntry.RecordId.Modifiable) {
				tmpDefaultCSCaseEntry.RecordId.Value       = pDefaultCSCaseEntry.RecordId.Value;
				tmpDefaultCSCaseEntry.RecordId.Tag         = pDefaultCSCaseEntry.RecordId.Tag;
			}

			// Same null-guarded pattern as CaseNumber: only a non-null identifier replaces the
			// default, while the tag is taken either way.
			if (tmpDefaultCSCaseEntry.CaseId.Modifiable) {
				if (pDefaultCSCaseEntry.CaseId.Value != null)
					tmpDefaultCSCaseEntry.CaseId.Value = pDefaultCSCaseEntry.CaseId.Value;
				tmpDefaultCSCaseEntry.CaseId.Tag           = pDefaultCSCaseEntry.CaseId.Tag;
			}

			// A null ClientId value is ignored. Sending an entry without a client identifier
			// therefore keeps the fresh entry's starting value rather than clearing it.
			if (tmpDefaultCSCaseEntry.ClientId.Modifiable) {
				if (pDefaultCSCaseEntry.ClientId.Value != null)
					tmpDefaultCSCaseEntry.ClientId.Value = pDefaultCSCaseEntry.ClientId.Value;
				tmpDefaultCSCaseEntry.ClientId.Tag         = pDefaultCSCaseEntry.ClientId.Tag;
			}

			// Copied without a null test, like RecordId. Whatever number arrives for the client
			// number, including zero, overwrites the fresh entry's value when the field is
			// modifiable.
			if (tmpDefaultCSCaseEntry.ClientNumber.Modifiable) {
				tmpDefaultCSCaseEntry.ClientNumber.Value   = pDefaultCSCaseEntry.ClientNumber.Value;
				tmpDefaultCSCaseEntry.ClientNumber.Tag     = pDefaultCSCaseEntry.ClientNumber.Tag;
			}

			// Null-guarded: the contact key is replaced only when the client supplies one. Its
			// copy-back later includes MustBeUserOrGroupKey and MustBeUserKey, which the client
			// receives after the call.
			if (tmpDefaultCSCaseEntry.ContactKey.Modifiable) {
				if (pDefaultCSCaseEntry.ContactKey.Value != null)
					tmpDefaultCSCaseEntry.ContactKey.Value = pDefaultCSCaseEntry.ContactKey.Value;
				tmpDefaultCSCaseEntry.ContactKey.Tag       = pDefaultCSCaseEntry.ContactKey.Tag;
			}

			// Unguarded bounded field: the status value travels exactly as sent, and only the
			// fresh entry's Modifiable flag can stop it.
			if (tmpDefaultCSCaseEntry.Status.Modifiable) {
				tmpDefaultCSCaseEntry.Status.Value         = pDefaultCSCaseEntry.Status.Value;
				tmpDefaultCSCaseEntry.Status.Tag           = pDefaultCSCaseEntry.Status.Tag;
			}

			// Null-guarded text. An empty but non-null description passes the test and replaces
			// the default; only null is skipped.
			if (tmpDefaultCSCaseEntry.Description.Modifiable) {
				if (pDefaultCSCaseEntry.Description.Value != null)
					tmpDefaultCSCaseEntry.Description.Value = pDefaultCSCaseEntry.Description.Value;
				tmpDefaultCSCaseEntry.Description.Tag      = pDefaultCSCaseEntry.Description.Tag;
			}

			// Fee is one of the fields whose copy-back includes DecimalPlaces. The value is taken
			// without a null test and without rounding, so 12.345 reaches the entry as 12.345. No
			// rounding to DecimalPlaces happens in this method.
			if (tmpDefaultCSCaseEntry.Fee.Modifiable) {
				tmpDefaultCSCaseEntry.Fee.Value            = pDefaultCSCaseEntry.Fee.Value;
				tmpDefaultCSCaseEntry.Fee.Tag              = pDefaultCSCaseEntry.Fee.Tag;
			}

			// Null-guarded. Leaving CaseOwner.Value null keeps the fresh entry's default owner,
			// and the tag is still taken.
			if (tmpDefaultCSCaseEntry.CaseOwner.Modifiable) {
				if (pDefaultCSCaseEntry.CaseOwner.Value != null)
					tmpDefaultCSCaseEntry.CaseOwner.Value = pDefaultCSCaseEntry.CaseOwner.Value;
				tmpDefaultCSCaseEntry.CaseOwner.Tag        = pDefaultCSCaseEntry.CaseOwner.Tag;
			}

			// Same guard. A non-null creator is accepted whenever the fresh entry marks this field
			// modifiable, so whether a client may set it depends entirely on that flag.
			if (tmpDefaultCSCaseEntry.Creator.Modifiable) {
				if (pDefaultCSCaseEntry.Creator.Value != null)
					tmpDefaultCSCaseEntry.Creator.Value = pDefaultCSCaseEntry.Creator.Value;
				tmpDefaultCSCaseEntry.Creator.Tag          = pDefaultCSCaseEntry.Creator.Tag;
			}

			// Guarded like Creator; the tag moves across whether or not the value does.
			if (tmpDefaultCSCaseEntry.ModifiedBy.Modifiable) {
				if (pDefaultCSCaseEntry.ModifiedBy.Value != null)
					tmpDefaultCSCaseEntry.ModifiedBy.Value = pDefaultCSCaseEntry.ModifiedBy.Value;
				tmpDefaultCSCaseEntry.ModifiedBy.Tag       = pDefaultCSCaseEntry.ModifiedBy.Tag;
			}

			// Only a non-null assignee replaces the default. A null value leaves the fresh entry's
			// AssignedTo untouched, while its tag is still overwritten.
			if (tmpDefaultCSCaseEntry.AssignedTo.Modifiable) {
				if (pDefaultCSCaseEntry.AssignedTo.Value != null)
					tmpDefaultCSCaseEntry.AssignedTo.Value = pDefaultCSCaseEntry.AssignedTo.Value;
				tmpDefaultCSCaseEntry.AssignedTo.Tag       = pDefaultCSCaseEntry.AssignedTo.Tag;
			}

			// Same pattern as AssignedTo: null keeps the default resolver, and anything non-null
			// replaces it when the field is modifiable.
			if (tmpDefaultCSCaseEntry.ResolvedBy.Modifiable) {
				if (pDefaultCSCaseEntry.ResolvedBy.Value != null)
					tmpDefaultCSCaseEntry.ResolvedBy.Value = pDefaultCSCaseEntry.ResolvedBy.Value;
				tmpDefaultCSCaseEntry.ResolvedBy.Tag       = pDefaultCSCaseEntry.ResolvedBy.Tag;
			}

			// Date fields are passed as three parts: a time part, a date part and a combined
			// Value. Each part sits behind its own null test and they go in the order time, date,
			// then Value, with the tag last. Value therefore is the final date assignment the
			// fresh entry receives in this block.
			if (tmpDefaultCSCaseEntry.DeadlineDate.Modifiable) {
				if (pDefaultCSCaseEntry.DeadlineDate.TimeValue != null)
					tmpDefaultCSCaseEntry.DeadlineDate.TimeValue = pDefaultCSCaseEntry.DeadlineDate.TimeValue;
				if (pDefaultCSCaseEntry.DeadlineDate.DateValue != null)
					tmpDefaultCSCaseEntry.DeadlineDate.DateValue = pDefaultCSCaseEntry.DeadlineDate.DateValue;
				// The combined value is written after the separate parts. Reordering these three
				// assignments changes which of them reaches the fresh entry last.
				if (pDefaultCSCaseEntry.DeadlineDate.Value != null)
					tmpDefaultCSCaseEntry.DeadlineDate.Value = pDefaultCSCaseEntry.DeadlineDate.Value;
				// As with the other fields, the tag is copied whenever the date field is
				// modifiable, independent of the three value tests.
				tmpDefaultCSCaseEntry.DeadlineDate.Tag     = pDefaultCSCaseEntry.DeadlineDate.Tag;
			}

			// Same three-part sequence as DeadlineDate. Whether a client can set a creation date
			// rests solely on the fresh entry's Modifiable flag for it.
			if (tmpDefaultCSCaseEntry.CreationDate.Modifiable) {
				if (pDefaultCSCaseEntry.CreationDate.TimeValue != null)
					tmpDefaultCSCaseEntry.CreationDate.TimeValue = pDefaultCSCaseEntry.CreationDate.TimeValue;
				if (pDefaultCSCaseEntry.CreationDate.DateValue != null)
					tmpDefaultCSCaseEntry.CreationDate.DateValue = pDefaultCSCaseEntry.CreationDate.DateValue;
				if (pDefaultCSCaseEntry.CreationDate.Value != null)
					tmpDefaultCSCaseEntry.CreationDate.Value = pDefaultCSCaseEntry.CreationDate.Value;
				tmpDefaultCSCaseEntry.CreationDate.Tag     = pDefaultCSCaseEntry.CreationDate.Tag;
			}

			// Same sequence again. A last-modify date supplied by the client is accepted only if
			// the fresh entry reports this field as modifiable.
			if (tmpDefaultCSCaseEntry.LastModifyDate.Modifiable) {
				if (pDefaultCSCaseEntry.LastModifyDate.TimeValue != null)
					tmpDefaultCSCaseEntry.LastModifyDate.TimeValue = pDefaultCSCaseEntry.LastModifyDate.TimeValue;
				if (pDefaultCSCaseEntry.LastModifyDate.DateValue != null)
					tmpDefaultCSCaseEntry.LastModifyDate.DateValue = pDefaultCSCaseEntry.LastModifyDate.DateValue;
				if (pDefaultCSCaseEntry.LastModifyDate.Value != null)
					tmpDefaultCSCaseEntry.LastModifyDate.Value = pDefaultCSCaseEntry.LastModifyDate.Value;
				tmpDefaultCSCaseEntry.LastModifyDate.Tag   = pDefaultCSCaseEntry.LastModifyDate.Tag;
			}

			// Same three-part sequence; the tag follows after time, date and combined value.
			if (tmpDefaultCSCaseEntry.ResolvedDate.Modifiable) {
				if (pDefaultCSCaseEntry.ResolvedDate.TimeValue != null)
					tmpDefaultCSCaseEntry.ResolvedDate.TimeValue = pDefaultCSCaseEntry.ResolvedDate.TimeValue;
				if (pDefaultCSCaseEntry.ResolvedDate.DateValue != null)
					tmpDefaultCSCaseEntry.ResolvedDate.DateValue = pDefaultCSCaseEntry.ResolvedDate.DateValue;
				if (pDefaultCSCaseEntry.ResolvedDate.Value != null)
					tmpDefaultCSCaseEntry.ResolvedDate.Value = pDefaultCSCaseEntry.ResolvedDate.Value;
				tmpDefaultCSCaseEntry.ResolvedDate.Tag     = pDefaultCSCaseEntry.ResolvedDate.Tag;
			}

			// Null-guarded like the other character-limited identifiers; only a non-null solution
			// id replaces the default.
			if (tmpDefaultCSCaseEntry.SolutionId.Modifiable) {
				if (pDefaultCSCaseEntry.SolutionId.Value != null)
					tmpDefaultCSCaseEntry.SolutionId.Value = pDefaultCSCaseEntry.SolutionId.Value;
				tmpDefaultCSCaseEntry.SolutionId.Tag       = pDefaultCSCaseEntry.SolutionId.Tag;
			}

			// Bounded number copied without a null test. The solution number is taken as sent
			// whenever the field is modifiable, independent of SolutionId above.
			if (tmpDefaultCSCaseEntry.SolutionNumber.Modifiable) {
				tmpDefaultCSCaseEntry.SolutionNumber.Value = pDefaultCSCaseEntry.SolutionNumber.Value;
				tmpDefaultCSCaseEntry.SolutionNumber.Tag   = pDefaultCSCaseEntry.SolutionNumber.Tag;
			}

			// Null-guarded text. An empty subject is accepted because only null is filtered out.
			if (tmpDefaultCSCaseEntry.Subject.Modifiable) {
				if (pDefaultCSCaseEntry.Subject.Value != null)
					tmpDefaultCSCaseEntry.Subject.Value = pDefaultCSCaseEntry.Subject.Value;
				tmpDefaultCSCaseEntry.Subject.Tag          = pDefaultCSCaseEntry.Subject.Tag;
			}

			// Despite the name, this field is treated as text: it is null-guarded here and reports
			// character limits on the way back.
			if (tmpDefaultCSCaseEntry.ArticleNumber.Modifiable) {
				if (pDefaultCSCaseEntry.ArticleNumber.Value != null)
					tmpDefaultCSCaseEntry.ArticleNumber.Value = pDefaultCSCaseEntry.ArticleNumber.Value;
				tmpDefaultCSCaseEntry.ArticleNumber.Tag    = pDefaultCSCaseEntry.ArticleNumber.Tag;
			}

			// Copied without a null test. Its copy-back reports MinimumValue and MaximumValue, so
			// this method handles it as a bounded number rather than a boolean.
			if (tmpDefaultCSCaseEntry.NotifyFlag.Modifiable) {
				tmpDefaultCSCaseEntry.NotifyFlag.Value     = pDefaultCSCaseEntry.NotifyFlag.Value;
				tmpDefaultCSCaseEntry.NotifyFlag.Tag       = pDefaultCSCaseEntry.NotifyFlag.Tag;
			}

			// Like Fee, this is a field whose copy-back includes DecimalPlaces. The rate goes
			// across unrounded and unguarded.
			if (tmpDefaultCSCaseEntry.BillingRate.Modifiable) {
				tmpDefaultCSCaseEntry.BillingRate.Value    = pDefaultCSCaseEntry.BillingRate.Value;
				tmpDefaultCSCaseEntry.BillingRate.Tag      = pDefaultCSCaseEntry.BillingRate.Tag;
			}

			// Same handling as BillingRate: no null test and no rounding, so for example 1.25
			// arrives as 1.25.
			if (tmpDefaultCSCaseEntry.BillableTime.Modifiable) {
				tmpDefaultCSCaseEntry.BillableTime.Value   = pDefaultCSCaseEntry.BillableTime.Value;
				tmpDefaultCSCaseEntry.BillableTime.Tag     = pDefaultCSCaseEntry.BillableTime.Tag;
			}

			// Numeric priority value. Its text counterpart PriorityName is copied separately
			// further down with a null guard, and nothing here keeps the two consistent.
			if (tmpDefaultCSCaseEntry.Priority.Modifiable) {
				tmpDefaultCSCaseEntry.Priority.Value       = pDefaultCSCaseEntry.Priority.Value;
				tmpDefaultCSCaseEntry.Priority.Tag         = pDefaultCSCaseEntry.Priority.Tag;
			}

			// Numeric severity, paired with SeverityName below. Each is copied on its own
			// Modifiable flag.
			if (tmpDefaultCSCaseEntry.Severity.Modifiable) {
				tmpDefaultCSCaseEntry.Severity.Value       = pDefaultCSCaseEntry.Severity.Value;
				tmpDefaultCSCaseEntry.Severity.Tag         = pDefaultCSCaseEntry.Severity.Tag;
			}

			// Numeric type value, paired with TypeName. Sending a new Type without a matching
			// TypeName passes both through as given.
			if (tmpDefaultCSCaseEntry.Type.Modifiable) {
				tmpDefaultCSCaseEntry.Type.Value           = pDefaultCSCaseEntry.Type.Value;
				tmpDefaultCSCaseEntry.Type.Tag             = pDefaultCSCaseEntry.Type.Tag;
			}

			// Numeric reason value, copied independently of ReasonName.
			if (tmpDefaultCSCaseEntry.Reason.Modifiable) {
				tmpDefaultCSCaseEntry.Reason.Value         = pDefaultCSCaseEntry.Reason.Value;
				tmpDefaultCSCaseEntry.Reason.Tag           = pDefaultCSCaseEntry.Reason.Tag;
			}

			// Numeric origin value, copied independently of OriginName.
			if (tmpDefaultCSCaseEntry.Origin.Modifiable) {
				tmpDefaultCSCaseEntry.Origin.Value         = pDefaultCSCaseEntry.Origin.Value;
				tmpDefaultCSCaseEntry.Origin.Tag           = pDefaultCSCaseEntry.Origin.Tag;
			}

			// Numeric queue value, copied independently of QueueName.
			if (tmpDefaultCSCaseEntry.Queue.Modifiable) {
				tmpDefaultCSCaseEntry.Queue.Value          = pDefaultCSCaseEntry.Queue.Value;
				tmpDefaultCSCaseEntry.Queue.Tag            = pDefaultCSCaseEntry.Queue.Tag;
			}

			// Numeric category value, copied independently of CategoryName.
			if (tmpDefaultCSCaseEntry.Category.Modifiable) {
				tmpDefaultCSCaseEntry.Category.Value       = pDefaultCSCaseEntry.Category.Value;
				tmpDefaultCSCaseEntry.Category.Tag         = pDefaultCSCaseEntry.Category.Tag;
			}

			// Numeric product value, copied independently of ProductName.
			if (tmpDefaultCSCaseEntry.Product.Modifiable) {
				tmpDefaultCSCaseEntry.Product.Value        = pDefaultCSCaseEntry.Product.Value;
				tmpDefaultCSCaseEntry.Product.Tag          = pDefaultCSCaseEntry.Product.Tag;
			}

			// Numeric fee type, copied independently of FeeTypeName. Like the other bounded
			// numbers it has no null test.
			if (tmpDefaultCSCaseEntry.FeeType.Modifiable) {
				tmpDefaultCSCaseEntry.FeeType.Value        = pDefaultCSCaseEntry.FeeType.Value;
				tmpDefaultCSCaseEntry.FeeType.Tag          = pDefaultCSCaseEntry.FeeType.Tag;
			}

			// Name fields are character-limited and null-guarded. The number and the name are
			// copied independently, so nothing here checks that TypeName matches Type.
			if (tmpDefaultCSCaseEntry.TypeName.Modifiable) {
				if (pDefaultCSCaseEntry.TypeName.Value != null)
					tmpDefaultCSCaseEntry.TypeName.Value = pDefaultCSCaseEntry.TypeName.Value;
				tmpDefaultCSCaseEntry.TypeName.Tag         = pDefaultCSCaseEntry.TypeName.Tag;
			}

			// Same guard for the reason name: null keeps the default, and the tag always follows
			// when the field is modifiable.
			if (tmpDefaultCSCaseEntry.ReasonName.Modifiable) {
				if (pDefaultCSCaseEntry.ReasonName.Value != null)
					tmpDefaultCSCaseEntry.ReasonName.Value = pDefaultCSCaseEntry.ReasonName.Value;
				tmpDefaultCSCaseEntry.ReasonName.Tag       = pDefaultCSCaseEntry.ReasonName.Tag;
			}

			// Origin name: taken only when non-null.
			if (tmpDefaultCSCaseEntry.OriginName.Modifiable) {
				if (pDefaultCSCaseEntry.OriginName.Value != null)
					tmpDefaultCSCaseEntry.OriginName.Value = pDefaultCSCaseEntry.OriginName.Value;
				tmpDefaultCSCaseEntry.OriginName.Tag       = pDefaultCSCaseEntry.OriginName.Tag;
			}

			// Queue name: taken only when non-null.
			if (tmpDefaultCSCaseEntry.QueueName.Modifiable) {
				if (pDefaultCSCaseEntry.QueueName.Value != null)
					tmpDefaultCSCaseEntry.QueueName.Value = pDefaultCSCaseEntry.QueueName.Value;
				tmpDefaultCSCaseEntry.QueueName.Tag        = pDefaultCSCaseEntry.QueueName.Tag;
			}

			// Product name: taken only when non-null; an empty string passes.
			if (tmpDefaultCSCaseEntry.ProductName.Modifiable) {
				if (pDefaultCSCaseEntry.ProductName.Value != null)
					tmpDefaultCSCaseEntry.ProductName.Value = pDefaultCSCaseEntry.ProductName.Value;
				tmpDefaultCSCaseEntry.ProductName.Tag      = pDefaultCSCaseEntry.ProductName.Tag;
			}

			// Category name: same null guard.
			if (tmpDefaultCSCaseEntry.CategoryName.Modifiable) {
				if (pDefaultCSCaseEntry.CategoryName.Value != null)
					tmpDefaultCSCaseEntry.CategoryName.Value = pDefaultCSCaseEntry.CategoryName.Value;
				tmpDefaultCSCaseEntry.CategoryName.Tag     = pDefaultCSCaseEntry.CategoryName.Tag;
			}

			// Fee type name: same null guard, independent of FeeType above.
			if (tmpDefaultCSCaseEntry.FeeTypeName.Modifiable) {
				if (pDefaultCSCaseEntry.FeeTypeName.Value != null)
					tmpDefaultCSCaseEntry.FeeTypeName.Value = pDefaultCSCaseEntry.FeeTypeName.Value;
				tmpDefaultCSCaseEntry.FeeTypeName.Tag      = pDefaultCSCaseEntry.FeeTypeName.Tag;
			}

			// ParentName has no counterpart key copied in this section. The entry-level ParentKey
			// is never set from the client and only flows back at the end.
			if (tmpDefaultCSCaseEntry.ParentName.Modifiable) {
				if (pDefaultCSCaseEntry.ParentName.Value != null)
					tmpDefaultCSCaseEntry.ParentName.Value = pDefaultCSCaseEntry.ParentName.Value;
				tmpDefaultCSCaseEntry.ParentName.Tag       = pDefaultCSCaseEntry.ParentName.Tag;
			}

			// Contact name, null-guarded, copied independently of ContactKey.
			if (tmpDefaultCSCaseEntry.ContactName.Modifiable) {
				if (pDefaultCSCaseEntry.ContactName.Value != null)
					tmpDefaultCSCaseEntry.ContactName.Value = pDefaultCSCaseEntry.ContactName.Value;
				tmpDefaultCSCaseEntry.ContactName.Tag      = pDefaultCSCaseEntry.ContactName.Tag;
			}

			// Solution name, null-guarded, copied independently of SolutionId and SolutionNumber.
			if (tmpDefaultCSCaseEntry.SolutionName.Modifiable) {
				if (pDefaultCSCaseEntry.SolutionName.Value != null)
					tmpDefaultCSCaseEntry.SolutionName.Value = pDefaultCSCaseEntry.SolutionName.Value;
				tmpDefaultCSCaseEntry.SolutionName.Tag     = pDefaultCSCaseEntry.SolutionName.Tag;
			}

			// CaseAge is character-limited and null-guarded, while CaseAgeMinutes below is a
			// bounded number copied without a guard. The two are not reconciled here.
			if (tmpDefaultCSCaseEntry.CaseAge.Modifiable) {
				if (pDefaultCSCaseEntry.CaseAge.Value != null)
					tmpDefaultCSCaseEntry.CaseAge.Value = pDefaultCSCaseEntry.CaseAge.Value;
				tmpDefaultCSCaseEntry.CaseAge.Tag          = pDefaultCSCaseEntry.CaseAge.Tag;
			}

			// Numeric minutes value, copied as sent. If the client supplies 90 here and a
			// different CaseAge text, both reach the entry unchanged.
			if (tmpDefaultCSCaseEntry.CaseAgeMinutes.Modifiable) {
				tmpDefaultCSCaseEntry.CaseAgeMinutes.Value = pDefaultCSCaseEntry.CaseAgeMinutes.Value;
				tmpDefaultCSCaseEntry.CaseAgeMinutes.Tag   = pDefaultCSCaseEntry.CaseAgeMinutes.Tag;
			}

			// Text-style elapsed time, null-guarded like CaseAge.
			if (tmpDefaultCSCaseEntry.ElapsedTime.Modifiable) {
				if (pDefaultCSCaseEntry.ElapsedTime.Value != null)
					tmpDefaultCSCaseEntry.ElapsedTime.Value = pDefaultCSCaseEntry.ElapsedTime.Value;
				tmpDefaultCSCaseEntry.ElapsedTime.Tag      = pDefaultCSCaseEntry.ElapsedTime.Tag;
			}

			// Numeric elapsed minutes, unguarded like CaseAgeMinutes.
			if (tmpDefaultCSCaseEntry.ElapsedMinutes.Modifiable) {
				tmpDefaultCSCaseEntry.ElapsedMinutes.Value = pDefaultCSCaseEntry.ElapsedMinutes.Value;
				tmpDefaultCSCaseEntry.ElapsedMinutes.Tag   = pDefaultCSCaseEntry.ElapsedMinutes.Tag;
			}

			// Priority name text, null-guarded.
			if (tmpDefaultCSCaseEntry.PriorityName.Modifiable) {
				if (pDefaultCSCaseEntry.PriorityName.Value != null)
					tmpDefaultCSCaseEntry.PriorityName.Value = pDefaultCSCaseEntry.PriorityName.Value;
				tmpDefaultCSCaseEntry.PriorityName.Tag     = pDefaultCSCaseEntry.PriorityName.Tag;
			}

			// Severity name text, null-guarded.
			if (tmpDefaultCSCaseEntry.SeverityName.Modifiable) {
				if (pDefaultCSCaseEntry.SeverityName.Value != null)
					tmpDefaultCSCaseEntry.SeverityName.Value = pDefaultCSCaseEntry.SeverityName.Value;
				tmpDefaultCSCaseEntry.SeverityName.Tag     = pDefaultCSCaseEntry.SeverityName.Tag;
			}

			// Last input block: the status name text is null-guarded like the other names. After
			// this the fresh entry holds defaults overlaid with every accepted client value and
			// tag.
			if (tmpDefaultCSCaseEntry.StatusName.Modifiable) {
				if (pDefaultCSCaseEntry.StatusName.Value != null)
					tmpDefaultCSCaseEntry.StatusName.Value = pDefaultCSCaseEntry.StatusName.Value;
				tmpDefaultCSCaseEntry.StatusName.Tag       = pDefaultCSCaseEntry.StatusName.Tag;
			}

			// The single save step. It receives only the fresh entry, never the client object,
			// plus the user key unchanged. An MxException thrown here skips the whole copy-back,
			// so on failure the client's ref entry comes back exactly as it was sent.
			cs_case_access.SetDefaultCSCaseEntry(tmpDefaultCSCaseEntry, sUserKey);

			// From here the client's object is rewritten from the server-side entry for every
			// field, modifiable or not. After a successful call the response therefore shows the
			// entry's state following the save. Example: a non-modifiable CaseNumber sent as "X"
			// comes back holding whatever the server-side entry has for it, not "X".
			pDefaultCSCaseEntry.CaseNumber.Modifiable                               = tmpDefaultCSCaseEntry.CaseNumber.Modifiable;
			// The two key-kind flags appear only in the character-limited blocks. The numeric and
			// date blocks have no counterpart for them.
			pDefaultCSCaseEntry.CaseNumber.MustBeUserOrGroupKey                     = tmpDefaultCSCaseEntry.CaseNumber.MustBeUserOrGroupKey;
			pDefaultCSCaseEntry.CaseNumber.MustBeUserKey                            = tmpDefaultCSCaseEntry.CaseNumber.MustBeUserKey;
			// The character limits are reported to the client, not applied here. The input stage
			// never compared Value length with them.
			pDefaultCSCaseEntry.CaseNumber.MaximumCharacters                        = tmpDefaultCSCaseEntry.CaseNumber.MaximumCharacters;
			pDefaultCSCaseEntry.CaseNumber.MinimumCharacters                        = tmpDefaultCSCaseEntry.CaseNumber.MinimumCharacters;
			// Value is copied back with no null test. A null held by the server-side entry reaches
			// the client as null, unlike the input direction, which skipped nulls.
			pDefaultCSCaseEntry.CaseNumber.Value                                    = tmpDefaultCSCaseEntry.CaseNumber.Value;
			// The per-field Key is never taken from the client; it only flows out in these
			// copy-back blocks.
			pDefaultCSCaseEntry.CaseNumber.Key                                      = tmpDefaultCSCaseEntry.CaseNumber.Key;
			pDefaultCSCaseEntry.CaseNumber.OptionListDefined                        = tmpDefaultCSCaseEntry.CaseNumber.OptionListDefined;
			pDefaultCSCaseEntry.CaseNumber.OptionListExclusive                      = tmpDefaultCSCaseEntry.CaseNumber.OptionListExclusive;
			pDefaultCSCaseEntry.CaseNumber.Mandatory                                = tmpDefaultCSCaseEntry.CaseNumber.Mandatory;
			pDefaultCSCaseEntry.CaseNumber.OptionListId                             = tmpDefaultCSCaseEntry.CaseNumber.OptionListId;
			pDefaultCSCaseEntry.CaseNumber.ResourceId                               = tmpDefaultCSCaseEntry.CaseNumber.ResourceId;
			// Because field labels were switched off on the access object, this carries whatever
			// label the entry holds under that setting.
			pDefaultCSCaseEntry.CaseNumber.FieldLabel                               = tmpDefaultCSCaseEntry.CaseNumber.FieldLabel;
			pDefaultCSCaseEntry.CaseNumber.FieldName                                = tmpDefaultCSCaseEntry.CaseNumber.FieldName;
			// For a modifiable field the tag normally round-trips. For a non-modifiable one the
			// client's tag was never taken, so this line replaces it with the server-side tag.
			pDefaultCSCaseEntry.CaseNumber.Tag                                      = tmpDefaultCSCaseEntry.CaseNumber.Tag;

			// Bounded-number blocks such as RecordId carry MinimumValue and MaximumValue instead
			// of character limits and key-kind flags.
			pDefaultCSCaseEntry.RecordId.Modifiable                                 = tmpDefaultCSCaseEntry.RecordId.Modifiable;
			pDefaultCSCaseEntry.RecordId.Value                                      = tmpDefaultCSCaseEntry.RecordId.Value;
			// The bounds reported here were not checked against the incoming value on the way in;
			// the client learns them only now.
			pDefaultCSCaseEntry.RecordId.MaximumValue                               = tmpDefaultCSCaseEntry.RecordId.MaximumValue;
			pDefaultCSCaseEntry.RecordId.MinimumValue                               = tmpDefaultCSCaseEntry.RecordId.MinimumValue;
			pDefaultCSCaseEntry.RecordId.Key                                        = tmpDefaultCSCaseEntry.RecordId.Key;
			pDefaultCSCaseEntry.RecordId.OptionListDefined                          = tmpDefaultCSCaseEntry.RecordId.OptionListDefined;
			pDefaultCSCaseEntry.RecordId.OptionListExclusive                        = tmpDefaultCSCaseEntry.RecordId.OptionListExclusive;
			pDefaultCSCaseEntry.RecordId.Mandatory                                  = tmpDefaultCSCaseEntry.RecordId.Mandatory;
			pDefaultCSCaseEntry.RecordId.OptionListId                               = tmpDefaultCSCaseEntry.RecordId.OptionListId;
			pDefaultCSCaseEntry.RecordId.ResourceId                                 = tmpDefaultCSCaseEntry.RecordId.ResourceId;
			pDefaultCSCaseEntry.RecordId.FieldLabel                                 = tmpDefaultCSCaseEntry.RecordId.FieldLabel;
			pDefaultCSCaseEntry.RecordId.FieldName                                  = tmpDefaultCSCaseEntry.RecordId.FieldName;
			pDefaultCSCaseEntry.RecordId.Tag                                        = tmpDefaultCSCaseEntry.RecordId.Tag;

			// Same member set as the CaseNumber block. Because Value is copied back unguarded, a
			// CaseId the client sent as null comes back as the server-side entry's value.
			pDefaultCSCaseEntry.CaseId.Modifiable                                   = tmpDefaultCSCaseEntry.CaseId.Modifiable;
			pDefaultCSCaseEntry.CaseId.MustBeUserOrGroupKey                         = tmpDefaultCSCaseEntry.CaseId.MustBeUserOrGroupKey;
			pDefaultCSCaseEntry.CaseId.MustBeUserKey                                = tmpDefaultCSCaseEntry.CaseId.MustBeUserKey;
			pDefaultCSCaseEntry.CaseId.MaximumCharacters                            = tmpDefaultCSCaseEntry.CaseId.MaximumCharacters;
			pDefaultCSCaseEntry.CaseId.MinimumCharacters                            = tmpDefaultCSCaseEntry.CaseId.MinimumCharacters;
			pDefaultCSCaseEntry.CaseId.Value                                        = tmpDefaultCSCaseEntry.CaseId.Value;
			pDefaultCSCaseEntry.CaseId.Key                                          = tmpDefaultCSCaseEntry.CaseId.Key;
			pDefaultCSCaseEntry.CaseId.OptionListDefined                            = tmpDefaultCSCaseEntry.CaseId.OptionListDefined;
			pDefaultCSCaseEntry.CaseId.OptionListExclusive                          = tmpDefaultCSCaseEntry.CaseId.OptionListExclusive;
			pDefaultCSCaseEntry.CaseId.Mandatory                                    = tmpDefaultCSCaseEntry.CaseId.Mandatory;
			pDefaultCSCaseEntry.CaseId.OptionListId                                 = tmpDefaultCSCaseEntry.CaseId.OptionListId;
			pDefaultCSCaseEntry.CaseId.ResourceId                                   = tmpDefaultCSCaseEntry.CaseId.ResourceId;
			pDefaultCSCaseEntry.CaseId.FieldLabel                                   = tmpDefaultCSCaseEntry.CaseId.FieldLabel;
			pDefaultCSCaseEntry.CaseId.FieldName                                    = tmpDefaultCSCaseEntry.CaseId.FieldName;
			pDefaultCSCaseEntry.CaseId.Tag                                          = tmpDefaultCSCaseEntry.CaseId.Tag;

			// ClientId block, with the same member set as CaseNumber. The client sees the id the
			// entry holds after the save.
			pDefaultCSCaseEntry.ClientId.Modifiable                                 = tmpDefaultCSCaseEntry.ClientId.Modifiable;
			pDefaultCSCaseEntry.ClientId.MustBeUserOrGroupKey                       = tmpDefaultCSCaseEntry.ClientId.MustBeUserOrGroupKey;
			pDefaultCSCaseEntry.ClientId.MustBeUserKey                              = tmpDefaultCSCaseEntry.ClientId.MustBeUserKey;
			pDefaultCSCaseEntry.ClientId.MaximumCharacters                          = tmpDefaultCSCaseEntry.ClientId.MaximumCharacters;
			pDefaultCSCaseEntry.ClientId.MinimumCharacters                          = tmpDefaultCSCaseEntry.ClientId.MinimumCharacters;
			pDefaultCSCaseEntry.ClientId.Value                                      = tmpDefaultCSCaseEntry.ClientId.Value;
			pDefaultCSCaseEntry.ClientId.Key                                        = tmpDefaultCSCaseEntry.ClientId.Key;
			pDefaultCSCaseEntry.ClientId.OptionListDefined                          = tmpDefaultCSCaseEntry.ClientId.OptionListDefined;
			pDefaultCSCaseEntry.ClientId.OptionListExclusive                        = tmpDefaultCSCaseEntry.ClientId.OptionListExclusive;
			pDefaultCSCaseEntry.ClientId.Mandatory                                  = tmpDefaultCSCaseEntry.ClientId.Mandatory;
			pDefaultCSCaseEntry.ClientId.OptionListId                               = tmpDefaultCSCaseEntry.ClientId.OptionListId;
			pDefaultCSCaseEntry.ClientId.ResourceId                                 = tmpDefaultCSCaseEntry.ClientId.ResourceId;
			pDefaultCSCaseEntry.ClientId.FieldLabel                                 = tmpDefaultCSCaseEntry.ClientId.FieldLabel;
			pDefaultCSCaseEntry.ClientId.FieldName                                  = tmpDefaultCSCaseEntry.ClientId.FieldName;
			pDefaultCSCaseEntry.ClientId.Tag                                        = tmpDefaultCSCaseEntry.ClientId.Tag;

			// ClientNumber block: bounded-number members only, with Modifiable placed among the
			// later assignments.
			pDefaultCSCaseEntry.ClientNumber.Value                                  = tmpDefaultCSCaseEntry.ClientNumber.Value;
			pDefaultCSCaseEntry.ClientNumber.MaximumValue                           = tmpDefaultCSCaseEntry.ClientNumber.MaximumValue;
			pDefaultCSCaseEntry.ClientNumber.MinimumValue                           = tmpDefaultCSCaseEntry.ClientNumber.MinimumValue;
			pDefaultCSCaseEntry.ClientNumber.Key                                    = tmpDefaultCSCaseEntry.ClientNumber.Key;
			pDefaultCSCaseEntry.ClientNumber.OptionListDefined                      = tmpDefaultCSCaseEntry.ClientNumber.OptionListDefined;
			pDefaultCSCaseEntry.ClientNumber.OptionListExclusive                    = tmpDefaultCSCaseEntry.ClientNumber.OptionListExclusive;
			pDefaultCSCaseEntry.ClientNumber.Mandatory                              = tmpDefaultCSCaseEntry.ClientNumber.Mandatory;
			pDefaultCSCaseEntry.ClientNumber.OptionListId                           = tmpDefaultCSCaseEntry.ClientNumber.OptionListId;
			pDefaultCSCaseEntry.ClientNumber.ResourceId                             = tmpDefaultCSCaseEntry.ClientNumber.ResourceId;
			pDefaultCSCaseEntry.ClientNumber.Modifiable                             = tmpDefaultCSCaseEntry.ClientNumber.Modifiable;
			pDefaultCSCaseEntry.ClientNumber.FieldLabel                             = tmpDefaultCSCaseEntry.ClientNumber.FieldLabel;
			pDefaultCSCaseEntry.ClientNumber.FieldName                              = tmpDefaultCSCaseEntry.ClientNumber.FieldName;
			pDefaultCSCaseEntry.ClientNumber.Tag                                    = tmpDefaultCSCaseEntry.ClientNumber.Tag;

			// ContactKey block. MustBeUserOrGroupKey and MustBeUserKey are returned here for this
			// field as for every character-limited field.
			pDefaultCSCaseEntry.ContactKey.Modifiable                               = tmpDefaultCSCaseEntry.ContactKey.Modifiable;
			pDefaultCSCaseEntry.ContactKey.MustBeUserOrGroupKey                     = tmpDefaultCSCaseEntry.ContactKey.MustBeUserOrGroupKey;
			pDefaultCSCaseEntry.ContactKey.MustBeUserKey                            = tmpDefaultCSCaseEntry.ContactKey.MustBeUserKey;
			pDefaultCSCaseEntry.ContactKey.MaximumCharacters                        = tmpDefaultCSCaseEntry.ContactKey.MaximumCharacters;
			pDefaultCSCaseEntry.ContactKey.MinimumCharacters                        = tmpDefaultCSCaseEntry.ContactKey.MinimumCharacters;
			pDefaultCSCaseEntry.ContactKey.Value                                    = tmpDefaultCSCaseEntry.ContactKey.Value;
			pDefaultCSCaseEntry.ContactKey.Key                                      = tmpDefaultCSCaseEntry.ContactKey.Key;
			pDefaultCSCaseEntry.ContactKey.OptionListDefined                        = tmpDefaultCSCaseEntry.ContactKey.OptionListDefined;
			pDefaultCSCaseEntry.ContactKey.OptionListExclusive                      = tmpDefaultCSCaseEntry.ContactKey.OptionListExclusive;
			pDefaultCSCaseEntry.ContactKey.Mandatory                                = tmpDefaultCSCaseEntry.ContactKey.Mandatory;
			pDefaultCSCaseEntry.ContactKey.OptionListId                             = tmpDefaultCSCaseEntry.ContactKey.OptionListId;
			pDefaultCSCaseEntry.ContactKey.ResourceId                               = tmpDefaultCSCaseEntry.ContactKey.ResourceId;
			pDefaultCSCaseEntry.ContactKey.FieldLabel                               = tmpDefaultCSCaseEntry.ContactKey.FieldLabel;
			pDefaultCSCaseEntry.ContactKey.FieldName                                = tmpDefaultCSCaseEntry.ContactKey.FieldName;
			pDefaultCSCaseEntry.ContactKey.Tag                                      = tmpDefaultCSCaseEntry.ContactKey.Tag;

			// Status returns its numeric value and bounds. The matching StatusName text is
			// returned in its own block at the end.
			pDefaultCSCaseEntry.Status.Value                                        = tmpDefaultCSCaseEntry.Status.Value;
			pDefaultCSCaseEntry.Status.MaximumValue                                 = tmpDefaultCSCaseEntry.Status.MaximumValue;
			pDefaultCSCaseEntry.Status.MinimumValue                                 = tmpDefaultCSCaseEntry.Status.MinimumValue;
			pDefaultCSCaseEntry.Status.Key                                          = tmpDefaultCSCaseEntry.Status.Key;
			pDefaultCSCaseEntry.Status.OptionListDefined                            = tmpDefaultCSCaseEntry.Status.OptionListDefined;
			pDefaultCSCaseEntry.Status.OptionListExclusive                          = tmpDefaultCSCaseEntry.Status.OptionListExclusive;
			pDefaultCSCaseEntry.Status.Mandatory                                    = tmpDefaultCSCaseEntry.Status.Mandatory;
			pDefaultCSCaseEntry.Status.OptionListId                                 = tmpDefaultCSCaseEntry.Status.OptionListId;
			pDefaultCSCaseEntry.Status.ResourceId                                   = tmpDefaultCSCaseEntry.Status.ResourceId;
			pDefaultCSCaseEntry.Status.Modifiable                                   = tmpDefaultCSCaseEntry.Status.Modifiable;
			pDefaultCSCaseEntry.Status.FieldLabel                                   = tmpDefaultCSCaseEntry.Status.FieldLabel;
			pDefaultCSCaseEntry.Status.FieldName                                    = tmpDefaultCSCaseEntry.Status.FieldName;
			pDefaultCSCaseEntry.Status.Tag                                          = tmpDefaultCSCaseEntry.Status.Tag;

			// Description block, with the same member set as CaseNumber.
			pDefaultCSCaseEntry.Description.Modifiable                              = tmpDefaultCSCaseEntry.Description.Modifiable;
			pDefaultCSCaseEntry.Description.MustBeUserOrGroupKey                    = tmpDefaultCSCaseEntry.Description.MustBeUserOrGroupKey;
			pDefaultCSCaseEntry.Description.MustBeUserKey                           = tmpDefaultCSCaseEntry.Description.MustBeUserKey;
			pDefaultCSCaseEntry.Description.MaximumCharacters                       = tmpDefaultCSCaseEntry.Description.MaximumCharacters;
			pDefaultCSCaseEntry.Description.MinimumCharacters                       = tmpDefaultCSCaseEntry.Description.MinimumCharacters;
			pDefaultCSCaseEntry.Description.Value                                   = tmpDefaultCSCaseEntry.Description.Value;
			pDefaultCSCaseEntry.Description.Key                                     = tmpDefaultCSCaseEntry.Description.Key;
			pDefaultCSCaseEntry.Description.OptionListDefined                       = tmpDefaultCSCaseEntry.Description.OptionListDefined;
			pDefaultCSCaseEntry.Description.OptionListExclusive                     = tmpDefaultCSCaseEntry.Description.OptionListExclusive;
			pDefaultCSCaseEntry.Description.Mandatory                               = tmpDefaultCSCaseEntry.Description.Mandatory;
			pDefaultCSCaseEntry.Description.OptionListId                            = tmpDefaultCSCaseEntry.Description.OptionListId;
			pDefaultCSCaseEntry.Description.ResourceId                              = tmpDefaultCSCaseEntry.Description.ResourceId;
			pDefaultCSCaseEntry.Description.FieldLabel                              = tmpDefaultCSCaseEntry.Description.FieldLabel;
			pDefaultCSCaseEntry.Description.FieldName                               = tmpDefaultCSCaseEntry.Description.FieldName;
			pDefaultCSCaseEntry.Description.Tag                                     = tmpDefaultCSCaseEntry.Description.Tag;

			// Fee is one of the three fields that return DecimalPlaces, the others being
			// BillingRate and BillableTime. The value itself is passed back unrounded.
			pDefaultCSCaseEntry.Fee.DecimalPlaces                                   = tmpDefaultCSCaseEntry.Fee.DecimalPlaces;
			// Bounds for the fee, reported as given by the entry; this method does not compare
			// Value with them.
			pDefaultCSCaseEntry.Fee.MaximumValue                                    = tmpDefaultCSCaseEntry.Fee.MaximumValue;
			pDefaultCSCaseEntry.Fee.MinimumValue                                    = tmpDefaultCSCaseEntry.Fee.MinimumValue;
			pDefaultCSCaseEntry.Fee.Value                                           = tmpDefaultCSCaseEntry.Fee.Value;
			pDefaultCSCaseEntry.Fee.Key                                             = tmpDefaultCSCaseEntry.Fee.Key;
			pDefaultCSCaseEntry.Fee.OptionListDefined                               = tmpDefaultCSCaseEntry.Fee.OptionListDefined;
			pDefaultCSCaseEntry.Fee.OptionListExclusive                             = tmpDefaultCSCaseEntry.Fee.OptionListExclusive;
			pDefaultCSCaseEntry.Fee.Mandatory                                       = tmpDefaultCSCaseEntry.Fee.Mandatory;
			pDefaultCSCaseEntry.Fee.OptionListId                                    = tmpDefaultCSCaseEntry.Fee.OptionListId;
			pDefaultCSCaseEntry.Fee.ResourceId                                      = tmpDefaultCSCaseEntry.Fee.ResourceId;
			pDefaultCSCaseEntry.Fee.Modifiable                                      = tmpDefaultCSCaseEntry.Fee.Modifiable;
			pDefaultCSCaseEntry.Fee.FieldLabel                                      = tmpDefaultCSCaseEntry.Fee.FieldLabel;
			pDefaultCSCaseEntry.Fee.FieldName                                       = tmpDefaultCSCaseEntry.Fee.FieldName;
			pDefaultCSCaseEntry.Fee.Tag                                             = tmpDefaultCSCaseEntry.Fee.Tag;

			// CaseOwner block; the owner value comes back even if the client's input was skipped.
			pDefaultCSCaseEntry.CaseOwner.Modifiable                                = tmpDefaultCSCaseEntry.CaseOwner.Modifiable;
			pDefaultCSCaseEntry.CaseOwner.MustBeUserOrGroupKey                      = tmpDefaultCSCaseEntry.CaseOwner.MustBeUserOrGroupKey;
			pDefaultCSCaseEntry.CaseOwner.MustBeUserKey                             = tmpDefaultCSCaseEntry.CaseOwner.MustBeUserKey;
			pDefaultCSCaseEntry.CaseOwner.MaximumCharacters                         = tmpDefaultCSCaseEntry.CaseOwner.MaximumCharacters;
			pDefaultCSCaseEntry.CaseOwner.MinimumCharacters                         = tmpDefaultCSCaseEntry.CaseOwner.MinimumCharacters;
			pDefaultCSCaseEntry.CaseOwner.Value                                     = tmpDefaultCSCaseEntry.CaseOwner.Value;
			pDefaultCSCaseEntry.CaseOwner.Key                                       = tmpDefaultCSCaseEntry.CaseOwner.Key;
			pDefaultCSCaseEntry.CaseOwner.OptionListDefined                         = tmpDefaultCSCaseEntry.CaseOwner.OptionListDefined;
			pDefaultCSCaseEntry.CaseOwner.OptionListExclusive                       = tmpDefaultCSCaseEntry.CaseOwner.OptionListExclusive;
			pDefaultCSCaseEntry.CaseOwner.Mandatory                                 = tmpDefaultCSCaseEntry.CaseOwner.Mandatory;
			pDefaultCSCaseEntry.CaseOwner.OptionListId                              = tmpDefaultCSCaseEntry.CaseOwner.OptionListId;
			pDefaultCSCaseEntry.CaseOwner.ResourceId                                = tmpDefaultCSCaseEntry.CaseOwner.ResourceId;
			pDefaultCSCaseEntry.CaseOwner.FieldLabel                                = tmpDefaultCSCaseEntry.CaseOwner.FieldLabel;
			pDefaultCSCaseEntry.CaseOwner.FieldName                                 = tmpDefaultCSCaseEntry.CaseOwner.FieldName;
			pDefaultCSCaseEntry.CaseOwner.Tag                                       = tmpDefaultCSCaseEntry.CaseOwner.Tag;

			// Creator block, with the same member set as the other character-limited fields.
			pDefaultCSCaseEntry.Creator.Modifiable                                  = tmpDefaultCSCaseEntry.Creator.Modifiable;
			pDefaultCSCaseEntry.Creator.MustBeUserOrGroupKey                        = tmpDefaultCSCaseEntry.Creator.MustBeUserOrGroupKey;
			pDefaultCSCaseEntry.Creator.MustBeUserKey                               = tmpDefaultCSCaseEntry.Creator.MustBeUserKey;
			pDefaultCSCaseEntry.Creator.MaximumCharacters                           = tmpDefaultCSCaseEntry.Creator.MaximumCharacters;
			pDefaultCSCaseEntry.Creator.MinimumCharacters                           = tmpDefaultCSCaseEntry.Creator.MinimumCharacters;
			pDefaultCSCaseEntry.Creator.Value                                       = tmpDefaultCSCaseEntry.Creator.Value;
			pDefaultCSCaseEntry.Creator.Key                                         = tmpDefaultCSCaseEntry.Creator.Key;
			pDefaultCSCaseEntry.Creator.OptionListDefined                           = tmpDefaultCSCaseEntry.Creator.OptionListDefined;
			pDefaultCSCaseEntry.Creator.OptionListExclusive                         = tmpDefaultCSCaseEntry.Creator.OptionListExclusive;
			pDefaultCSCaseEntry.Creator.Mandatory                                   = tmpDefaultCSCaseEntry.Creator.Mandatory;
			pDefaultCSCaseEntry.Creator.OptionListId                                = tmpDefaultCSCaseEntry.Creator.OptionListId;
			pDefaultCSCaseEntry.Creator.ResourceId                                  = tmpDefaultCSCaseEntry.Creator.ResourceId;
			pDefaultCSCaseEntry.Creator.FieldLabel                                  = tmpDefaultCSCaseEntry.Creator.FieldLabel;
			pDefaultCSCaseEntry.Creator.FieldName                                   = tmpDefaultCSCaseEntry.Creator.FieldName;
			pDefaultCSCaseEntry.Creator.Tag                                         = tmpDefaultCSCaseEntry.Creator.Tag;

			// ModifiedBy block; whatever value the entry holds after the save is returned.
			pDefaultCSCaseEntry.ModifiedBy.Modifiable                               = tmpDefaultCSCaseEntry.ModifiedBy.Modifiable;
			pDefaultCSCaseEntry.ModifiedBy.MustBeUserOrGroupKey                     = tmpDefaultCSCaseEntry.ModifiedBy.MustBeUserOrGroupKey;
			pDefaultCSCaseEntry.ModifiedBy.MustBeUserKey                            = tmpDefaultCSCaseEntry.ModifiedBy.MustBeUserKey;
			pDefaultCSCaseEntry.ModifiedBy.MaximumCharacters                        = tmpDefaultCSCaseEntry.ModifiedBy.MaximumCharacters;
			pDefaultCSCaseEntry.ModifiedBy.MinimumCharacters                        = tmpDefaultCSCaseEntry.ModifiedBy.MinimumCharacters;
			pDefaultCSCaseEntry.ModifiedBy.Value                                    = tmpDefaultCSCaseEntry.ModifiedBy.Value;
			pDefaultCSCaseEntry.ModifiedBy.Key                                      = tmpDefaultCSCaseEntry.ModifiedBy.Key;
			pDefaultCSCaseEntry.ModifiedBy.OptionListDefined                        = tmpDefaultCSCaseEntry.ModifiedBy.OptionListDefined;
			pDefaultCSCaseEntry.ModifiedBy.OptionListExclusive                      = tmpDefaultCSCaseEntry.ModifiedBy.OptionListExclusive;
			pDefaultCSCaseEntry.ModifiedBy.Mandatory                                = tmpDefaultCSCaseEntry.ModifiedBy.Mandatory;
			pDefaultCSCaseEntry.ModifiedBy.OptionListId                             = tmpDefaultCSCaseEntry.ModifiedBy.OptionListId;
			pDefaultCSCaseEntry.ModifiedBy.ResourceId                               = tmpDefaultCSCaseEntry.ModifiedBy.ResourceId;
			pDefaultCSCaseEntry.ModifiedBy.FieldLabel                               = tmpDefaultCSCaseEntry.ModifiedBy.FieldLabel;
			pDefaultCSCaseEntry.ModifiedBy.FieldName                                = tmpDefaultCSCaseEntry.ModifiedBy.FieldName;
			pDefaultCSCaseEntry.ModifiedBy.Tag                                      = tmpDefaultCSCaseEntry.ModifiedBy.Tag;

			// AssignedTo block, returned in full whether or not the client's value was accepted.
			pDefaultCSCaseEntry.AssignedTo.Modifiable                               = tmpDefaultCSCaseEntry.AssignedTo.Modifiable;
			pDefaultCSCaseEntry.AssignedTo.MustBeUserOrGroupKey                     = tmpDefaultCSCaseEntry.AssignedTo.MustBeUserOrGroupKey;
			pDefaultCSCaseEntry.AssignedTo.MustBeUserKey                            = tmpDefaultCSCaseEntry.AssignedTo.MustBeUserKey;
			pDefaultCSCaseEntry.AssignedTo.MaximumCharacters                        = tmpDefaultCSCaseEntry.AssignedTo.MaximumCharacters;
			pDefaultCSCaseEntry.AssignedTo.MinimumCharacters                        = tmpDefaultCSCaseEntry.AssignedTo.MinimumCharacters;
			pDefaultCSCaseEntry.AssignedTo.Value                                    = tmpDefaultCSCaseEntry.AssignedTo.Value;
			pDefaultCSCaseEntry.AssignedTo.Key                                      = tmpDefaultCSCaseEntry.AssignedTo.Key;
			pDefaultCSCaseEntry.AssignedTo.OptionListDefined                        = tmpDefaultCSCaseEntry.AssignedTo.OptionListDefined;
			pDefaultCSCaseEntry.AssignedTo.OptionListExclusive                      = tmpDefaultCSCaseEntry.AssignedTo.OptionListExclusive;
			pDefaultCSCaseEntry.AssignedTo.Mandatory                                = tmpDefaultCSCaseEntry.AssignedTo.Mandatory;
			pDefaultCSCaseEntry.AssignedTo.OptionListId                             = tmpDefaultCSCaseEntry.AssignedTo.OptionListId;
			pDefaultCSCaseEntry.AssignedTo.ResourceId                               = tmpDefaultCSCaseEntry.AssignedTo.ResourceId;
			pDefaultCSCaseEntry.AssignedTo.FieldLabel                               = tmpDefaultCSCaseEntry.AssignedTo.FieldLabel;
			pDefaultCSCaseEntry.AssignedTo.FieldName                                = tmpDefaultCSCaseEntry.AssignedTo.FieldName;
			pDefaultCSCaseEntry.AssignedTo.Tag                                      = tmpDefaultCSCaseEntry.AssignedTo.Tag;

			// ResolvedBy block, the last of the user-style text fields before the dates.
			pDefaultCSCaseEntry.ResolvedBy.Modifiable                               = tmpDefaultCSCaseEntry.ResolvedBy.Modifiable;
			pDefaultCSCaseEntry.ResolvedBy.MustBeUserOrGroupKey                     = tmpDefaultCSCaseEntry.ResolvedBy.MustBeUserOrGroupKey;
			pDefaultCSCaseEntry.ResolvedBy.MustBeUserKey                            = tmpDefaultCSCaseEntry.ResolvedBy.MustBeUserKey;
			pDefaultCSCaseEntry.ResolvedBy.MaximumCharacters                        = tmpDefaultCSCaseEntry.ResolvedBy.MaximumCharacters;
			pDefaultCSCaseEntry.ResolvedBy.MinimumCharacters                        = tmpDefaultCSCaseEntry.ResolvedBy.MinimumCharacters;
			pDefaultCSCaseEntry.ResolvedBy.Value                                    = tmpDefaultCSCaseEntry.ResolvedBy.Value;
			pDefaultCSCaseEntry.ResolvedBy.Key                                      = tmpDefaultCSCaseEntry.ResolvedBy.Key;
			pDefaultCSCaseEntry.ResolvedBy.OptionListDefined                        = tmpDefaultCSCaseEntry.ResolvedBy.OptionListDefined;
			pDefaultCSCaseEntry.ResolvedBy.OptionListExclusive                      = tmpDefaultCSCaseEntry.ResolvedBy.OptionListExclusive;
			pDefaultCSCaseEntry.ResolvedBy.Mandatory                                = tmpDefaultCSCaseEntry.ResolvedBy.Mandatory;
			pDefaultCSCaseEntry.ResolvedBy.OptionListId                             = tmpDefaultCSCaseEntry.ResolvedBy.OptionListId;
			pDefaultCSCaseEntry.ResolvedBy.ResourceId                               = tmpDefaultCSCaseEntry.ResolvedBy.ResourceId;
			pDefaultCSCaseEntry.ResolvedBy.FieldLabel                               = tmpDefaultCSCaseEntry.ResolvedBy.FieldLabel;
			pDefaultCSCaseEntry.ResolvedBy.FieldName                                = tmpDefaultCSCaseEntry.ResolvedBy.FieldName;
			pDefaultCSCaseEntry.ResolvedBy.Tag                                      = tmpDefaultCSCaseEntry.ResolvedBy.Tag;

			// Date blocks return NullPossible first, then time, date and combined value, all
			// without null tests. Unlike the input direction, the server-side parts overwrite the
			// client's parts whatever they hold.
			pDefaultCSCaseEntry.DeadlineDate.NullPossible = tmpDefaultCSCaseEntry.DeadlineDate.NullPossible;
			pDefaultCSCaseEntry.DeadlineDate.TimeValue = tmpDefaultCSCaseEntry.DeadlineDate.TimeValue;
			pDefaultCSCaseEntry.DeadlineDate.DateValue = tmpDefaultCSCaseEntry.DeadlineDate.DateValue;
			pDefaultCSCaseEntry.DeadlineDate.Value                                  = tmpDefaultCSCaseEntry.DeadlineDate.Value;
			// The pattern comes from the static MxDateTime.MxDateTimePattern rather than from the
			// entry. All four date fields therefore report the same pattern.
			pDefaultCSCaseEntry.DeadlineDate.MxDateTimePattern                      = Valraria.Data.MxDateTime.MxDateTimePattern;
			pDefaultCSCaseEntry.DeadlineDate.Key                                    = tmpDefaultCSCaseEntry.DeadlineDate.Key;
			pDefaultCSCaseEntry.DeadlineDate.OptionListDefined                      = tmpDefaultCSCaseEntry.DeadlineDate.OptionListDefined;
			pDefaultCSCaseEntry.DeadlineDate.OptionListExclusive                    = tmpDefaultCSCaseEntry.DeadlineDate.OptionListExclusive;
			pDefaultCSCaseEntry.DeadlineDate.Mandatory                              = tmpDefaultCSCaseEntry.DeadlineDate.Mandatory;
			pDefaultCSCaseEntry.DeadlineDate.OptionListId                           = tmpDefaultCSCaseEntry.DeadlineDate.OptionListId;
			pDefaultCSCaseEntry.DeadlineDate.ResourceId                             = tmpDefaultCSCaseEntry.DeadlineDate.ResourceId;
			pDefaultCSCaseEntry.DeadlineDate.Modifiable                             = tmpDefaultCSCaseEntry.DeadlineDate.Modifiable;
			pDefaultCSCaseEntry.DeadlineDate.FieldLabel                             = tmpDefaultCSCaseEntry.DeadlineDate.FieldLabel;
			pDefaultCSCaseEntry.DeadlineDate.FieldName                              = tmpDefaultCSCaseEntry.DeadlineDate.FieldName;
			pDefaultCSCaseEntry.DeadlineDate.Tag                                    = tmpDefaultCSCaseEntry.DeadlineDate.Tag;

			// CreationDate block, the same sequence as DeadlineDate, including the shared static
			// pattern.
			pDefaultCSCaseEntry.CreationDate.NullPossible = tmpDefaultCSCaseEntry.CreationDate.NullPossible;
			pDefaultCSCaseEntry.CreationDate.TimeValue = tmpDefaultCSCaseEntry.CreationDate.TimeValue;
			pDefaultCSCaseEntry.CreationDate.DateValue = tmpDefaultCSCaseEntry.CreationDate.DateValue;
			pDefaultCSCaseEntry.CreationDate.Value                                  = tmpDefaultCSCaseEntry.CreationDate.Value;
			pDefaultCSCaseEntry.CreationDate.MxDateTimePattern                      = Valraria.Data.MxDateTime.MxDateTimePattern;
			pDefaultCSCaseEntry.CreationDate.Key                                    = tmpDefaultCSCaseEntry.CreationDate.Key;
			pDefaultCSCaseEntry.CreationDate.OptionListDefined                      = tmpDefaultCSCaseEntry.CreationDate.OptionListDefined;
			pDefaultCSCaseEntry.CreationDate.OptionListExclusive                    = tmpDefaultCSCaseEntry.CreationDate.OptionListExclusive;
			pDefaultCSCaseEntry.CreationDate.Mandatory                              = tmpDefaultCSCaseEntry.CreationDate.Mandatory;
			pDefaultCSCaseEntry.CreationDate.OptionListId                           = tmpDefaultCSCaseEntry.CreationDate.OptionListId;
			pDefaultCSCaseEntry.CreationDate.ResourceId                             = tmpDefaultCSCaseEntry.CreationDate.ResourceId;
			pDefaultCSCaseEntry.CreationDate.Modifiable                             = tmpDefaultCSCaseEntry.CreationDate.Modifiable;
			pDefaultCSCaseEntry.CreationDate.FieldLabel                             = tmpDefaultCSCaseEntry.CreationDate.FieldLabel;
			pDefaultCSCaseEntry.CreationDate.FieldName                              = tmpDefaultCSCaseEntry.CreationDate.FieldName;
			pDefaultCSCaseEntry.CreationDate.Tag                                    = tmpDefaultCSCaseEntry.CreationDate.Tag;

			// LastModifyDate block, the same sequence.
			pDefaultCSCaseEntry.LastModifyDate.NullPossible = tmpDefaultCSCaseEntry.LastModifyDate.NullPossible;
			pDefaultCSCaseEntry.LastModifyDate.TimeValue = tmpDefaultCSCaseEntry.LastModifyDate.TimeValue;
			pDefaultCSCaseEntry.LastModifyDate.DateValue = tmpDefaultCSCaseEntry.LastModifyDate.DateValue;
			pDefaultCSCaseEntry.LastModifyDate.Value                                = tmpDefaultCSCaseEntry.LastModifyDate.Value;
			pDefaultCSCaseEntry.LastModifyDate.MxDateTimePattern                    = Valraria.Data.MxDateTime.MxDateTimePattern;
			pDefaultCSCaseEntry.LastModifyDate.Key                                  = tmpDefaultCSCaseEntry.LastModifyDate.Key;
			pDefaultCSCaseEntry.LastModifyDate.OptionListDefined                    = tmpDefaultCSCaseEntry.LastModifyDate.OptionListDefined;
			pDefaultCSCaseEntry.LastModifyDate.OptionListExclusive                  = tmpDefaultCSCaseEntry.LastModifyDate.OptionListExclusive;
			pDefaultCSCaseEntry.LastModifyDate.Mandatory                            = tmpDefaultCSCaseEntry.LastModifyDate.Mandatory;
			pDefaultCSCaseEntry.LastModifyDate.OptionListId                         = tmpDefaultCSCaseEntry.LastModifyDate.OptionListId;
			pDefaultCSCaseEntry.LastModifyDate.ResourceId                           = tmpDefaultCSCaseEntry.LastModifyDate.ResourceId;
			pDefaultCSCaseEntry.LastModifyDate.Modifiable                           = tmpDefaultCSCaseEntry.LastModifyDate.Modifiable;
			pDefaultCSCaseEntry.LastModifyDate.FieldLabel                           = tmpDefaultCSCaseEntry.LastModifyDate.FieldLabel;
			pDefaultCSCaseEntry.LastModifyDate.FieldName                            = tmpDefaultCSCaseEntry.LastModifyDate.FieldName;
			pDefaultCSCaseEntry.LastModifyDate.Tag                                  = tmpDefaultCSCaseEntry.LastModifyDate.Tag;

			// ResolvedDate block, the last of the four date fields.
			pDefaultCSCaseEntry.ResolvedDate.NullPossible = tmpDefaultCSCaseEntry.ResolvedDate.NullPossible;
			pDefaultCSCaseEntry.ResolvedDate.TimeValue = tmpDefaultCSCaseEntry.ResolvedDate.TimeValue;
			pDefaultCSCaseEntry.ResolvedDate.DateValue = tmpDefaultCSCaseEntry.ResolvedDate.DateValue;
			pDefaultCSCaseEntry.ResolvedDate.Value                                  = tmpDefaultCSCaseEntry.ResolvedDate.Value;
			pDefaultCSCaseEntry.ResolvedDate.MxDateTimePattern                      = Valraria.Data.MxDateTime.MxDateTimePattern;
			pDefaultCSCaseEntry.ResolvedDate.Key                                    = tmpDefaultCSCaseEntry.ResolvedDate.Key;
			pDefaultCSCaseEntry.ResolvedDate.OptionListDefined                      = tmpDefaultCSCaseEntry.ResolvedDate.OptionListDefined;
			pDefaultCSCaseEntry.ResolvedDate.OptionListExclusive                    = tmpDefaultCSCaseEntry.ResolvedDate.OptionListExclusive;
			pDefaultCSCaseEntry.ResolvedDate.Mandatory                              = tmpDefaultCSCaseEntry.ResolvedDate.Mandatory;
			pDefaultCSCaseEntry.ResolvedDate.OptionListId                           = tmpDefaultCSCaseEntry.ResolvedDate.OptionListId;
			pDefaultCSCaseEntry.ResolvedDate.ResourceId                             = tmpDefaultCSCaseEntry.ResolvedDate.ResourceId;
			pDefaultCSCaseEntry.ResolvedDate.Modifiable                             = tmpDefaultCSCaseEntry.ResolvedDate.Modifiable;
			pDefaultCSCaseEntry.ResolvedDate.FieldLabel                             = tmpDefaultCSCaseEntry.ResolvedDate.FieldLabel;
			pDefaultCSCaseEntry.ResolvedDate.FieldName                              = tmpDefaultCSCaseEntry.ResolvedDate.FieldName;
			pDefaultCSCaseEntry.ResolvedDate.Tag                                    = tmpDefaultCSCaseEntry.ResolvedDate.Tag;

			// SolutionId block, with the same member set as CaseNumber.
			pDefaultCSCaseEntry.SolutionId.Modifiable                               = tmpDefaultCSCaseEntry.SolutionId.Modifiable;
			pDefaultCSCaseEntry.SolutionId.MustBeUserOrGroupKey                     = tmpDefaultCSCaseEntry.SolutionId.MustBeUserOrGroupKey;
			pDefaultCSCaseEntry.SolutionId.MustBeUserKey                            = tmpDefaultCSCaseEntry.SolutionId.MustBeUserKey;
			pDefaultCSCaseEntry.SolutionId.MaximumCharacters                        = tmpDefaultCSCaseEntry.SolutionId.MaximumCharacters;
			pDefaultCSCaseEntry.SolutionId.MinimumCharacters                        = tmpDefaultCSCaseEntry.SolutionId.MinimumCharacters;
			pDefaultCSCaseEntry.SolutionId.Value                                    = tmpDefaultCSCaseEntry.SolutionId.Value;
			pDefaultCSCaseEntry.SolutionId.Key                                      = tmpDefaultCSCaseEntry.SolutionId.Key;
			pDefaultCSCaseEntry.SolutionId.OptionListDefined                        = tmpDefaultCSCaseEntry.SolutionId.OptionListDefined;
			pDefaultCSCaseEntry.SolutionId.OptionListExclusive                      = tmpDefaultCSCaseEntry.SolutionId.OptionListExclusive;
			pDefaultCSCaseEntry.SolutionId.Mandatory                                = tmpDefaultCSCaseEntry.SolutionId.Mandatory;
			pDefaultCSCaseEntry.SolutionId.OptionListId                             = tmpDefaultCSCaseEntry.SolutionId.OptionListId;
			pDefaultCSCaseEntry.SolutionId.ResourceId                               = tmpDefaultCSCaseEntry.SolutionId.ResourceId;
			pDefaultCSCaseEntry.SolutionId.FieldLabel                               = tmpDefaultCSCaseEntry.SolutionId.FieldLabel;
			pDefaultCSCaseEntry.SolutionId.FieldName                                = tmpDefaultCSCaseEntry.SolutionId.FieldName;
			pDefaultCSCaseEntry.SolutionId.Tag                                      = tmpDefaultCSCaseEntry.SolutionId.Tag;

			// SolutionNumber block, bounded-number members.
			pDefaultCSCaseEntry.SolutionNumber.Value                                = tmpDefaultCSCaseEntry.SolutionNumber.Value;
			pDefaultCSCaseEntry.SolutionNumber.MaximumValue                         = tmpDefaultCSCaseEntry.SolutionNumber.MaximumValue;
			pDefaultCSCaseEntry.SolutionNumber.MinimumValue                         = tmpDefaultCSCaseEntry.SolutionNumber.MinimumValue;
			pDefaultCSCaseEntry.SolutionNumber.Key                                  = tmpDefaultCSCaseEntry.SolutionNumber.Key;
			pDefaultCSCaseEntry.SolutionNumber.OptionListDefined                    = tmpDefaultCSCaseEntry.SolutionNumber.OptionListDefined;
			pDefaultCSCaseEntry.SolutionNumber.OptionListExclusive                  = tmpDefaultCSCaseEntry.SolutionNumber.OptionListExclusive;
			pDefaultCSCaseEntry.SolutionNumber.Mandatory                            = tmpDefaultCSCaseEntry.SolutionNumber.Mandatory;
			pDefaultCSCaseEntry.SolutionNumber.OptionListId                         = tmpDefaultCSCaseEntry.SolutionNumber.OptionListId;
			pDefaultCSCaseEntry.SolutionNumber.ResourceId                           = tmpDefaultCSCaseEntry.SolutionNumber.ResourceId;
			pDefaultCSCaseEntry.SolutionNumber.Modifiable                           = tmpDefaultCSCaseEntry.SolutionNumber.Modifiable;
			pDefaultCSCaseEntry.SolutionNumber.FieldLabel                           = tmpDefaultCSCaseEntry.SolutionNumber.FieldLabel;
			pDefaultCSCaseEntry.SolutionNumber.FieldName                            = tmpDefaultCSCaseEntry.SolutionNumber.FieldName;
			pDefaultCSCaseEntry.SolutionNumber.Tag                                  = tmpDefaultCSCaseEntry.SolutionNumber.Tag;

			// Subject block; a subject skipped on input because it was null comes back as the
			// entry's value.
			pDefaultCSCaseEntry.Subject.Modifiable                                  = tmpDefaultCSCaseEntry.Subject.Modifiable;
			pDefaultCSCaseEntry.Subject.MustBeUserOrGroupKey                        = tmpDefaultCSCaseEntry.Subject.MustBeUserOrGroupKey;
			pDefaultCSCaseEntry.Subject.MustBeUserKey                               = tmpDefaultCSCaseEntry.Subject.MustBeUserKey;
			pDefaultCSCaseEntry.Subject.MaximumCharacters                           = tmpDefaultCSCaseEntry.Subject.MaximumCharacters;
			pDefaultCSCaseEntry.Subject.MinimumCharacters                           = tmpDefaultCSCaseEntry.Subject.MinimumCharacters;
			pDefaultCSCaseEntry.Subject.Value                                       = tmpDefaultCSCaseEntry.Subject.Value;
			pDefaultCSCaseEntry.Subject.Key                                         = tmpDefaultCSCaseEntry.Subject.Key;
			pDefaultCSCaseEntry.Subject.OptionListDefined                           = tmpDefaultCSCaseEntry.Subject.OptionListDefined;
			pDefaultCSCaseEntry.Subject.OptionListExclusive                         = tmpDefaultCSCaseEntry.Subject.OptionListExclusive;
			pDefaultCSCaseEntry.Subject.Mandatory                                   = tmpDefaultCSCaseEntry.Subject.Mandatory;
			pDefaultCSCaseEntry.Subject.OptionListId                                = tmpDefaultCSCaseEntry.Subject.OptionListId;
			pDefaultCSCaseEntry.Subject.ResourceId                                  = tmpDefaultCSCaseEntry.Subject.ResourceId;
			pDefaultCSCaseEntry.Subject.FieldLabel                                  = tmpDefaultCSCaseEntry.Subject.FieldLabel;
			pDefaultCSCaseEntry.Subject.FieldName                                   = tmpDefaultCSCaseEntry.Subject.FieldName;
			pDefaultCSCaseEntry.Subject.Tag                                         = tmpDefaultCSCaseEntry.Subject.Tag;

			// ArticleNumber block, returned with character limits, which matches its null-guarded
			// text handling on input.
			pDefaultCSCaseEntry.ArticleNumber.Modifiable                            = tmpDefaultCSCaseEntry.ArticleNumber.Modifiable;
			pDefaultCSCaseEntry.ArticleNumber.MustBeUserOrGroupKey                  = tmpDefaultCSCaseEntry.ArticleNumber.MustBeUserOrGroupKey;
			pDefaultCSCaseEntry.ArticleNumber.MustBeUserKey                         = tmpDefaultCSCaseEntry.ArticleNumber.MustBeUserKey;
			pDefaultCSCaseEntry.ArticleNumber.MaximumCharacters                     = tmpDefaultCSCaseEntry.ArticleNumber.MaximumCharacters;
			pDefaultCSCaseEntry.ArticleNumber.MinimumCharacters                     = tmpDefaultCSCaseEntry.ArticleNumber.MinimumCharacters;
			pDefaultCSCaseEntry.ArticleNumber.Value                                 = tmpDefaultCSCaseEntry.ArticleNumber.Value;
			pDefaultCSCaseEntry.ArticleNumber.Key                                   = tmpDefaultCSCaseEntry.ArticleNumber.Key;
			pDefaultCSCaseEntry.ArticleNumber.OptionListDefined                     = tmpDefaultCSCaseEntry.ArticleNumber.OptionListDefined;
			pDefaultCSCaseEntry.ArticleNumber.OptionListExclusive                   = tmpDefaultCSCaseEntry.ArticleNumber.OptionListExclusive;
			pDefaultCSCaseEntry.ArticleNumber.Mandatory                             = tmpDefaultCSCaseEntry.ArticleNumber.Mandatory;
			pDefaultCSCaseEntry.ArticleNumber.OptionListId                          = tmpDefaultCSCaseEntry.ArticleNumber.OptionListId;
			pDefaultCSCaseEntry.ArticleNumber.ResourceId                            = tmpDefaultCSCaseEntry.ArticleNumber.ResourceId;
			pDefaultCSCaseEntry.ArticleNumber.FieldLabel                            = tmpDefaultCSCaseEntry.ArticleNumber.FieldLabel;
			pDefaultCSCaseEntry.ArticleNumber.FieldName                             = tmpDefaultCSCaseEntry.ArticleNumber.FieldName;
			pDefaultCSCaseEntry.ArticleNumber.Tag                                   = tmpDefaultCSCaseEntry.ArticleNumber.Tag;

			// NotifyFlag is returned with numeric bounds, in line with its unguarded input copy.
			pDefaultCSCaseEntry.NotifyFlag.Value                                    = tmpDefaultCSCaseEntry.NotifyFlag.Value;
			pDefaultCSCaseEntry.NotifyFlag.MaximumValue                             = tmpDefaultCSCaseEntry.NotifyFlag.MaximumValue;
			pDefaultCSCaseEntry.NotifyFlag.MinimumValue                             = tmpDefaultCSCaseEntry.NotifyFlag.MinimumValue;
			pDefaultCSCaseEntry.NotifyFlag.Key                                      = tmpDefaultCSCaseEntry.NotifyFlag.Key;
			pDefaultCSCaseEntry.NotifyFlag.OptionListDefined                        = tmpDefaultCSCaseEntry.NotifyFlag.OptionListDefined;
			pDefaultCSCaseEntry.NotifyFlag.OptionListExclusive                      = tmpDefaultCSCaseEntry.NotifyFlag.OptionListExclusive;
			pDefaultCSCaseEntry.NotifyFlag.Mandatory                                = tmpDefaultCSCaseEntry.NotifyFlag.Mandatory;
			pDefaultCSCaseEntry.NotifyFlag.OptionListId                             = tmpDefaultCSCaseEntry.NotifyFlag.OptionListId;
			pDefaultCSCaseEntry.NotifyFlag.ResourceId                               = tmpDefaultCSCaseEntry.NotifyFlag.ResourceId;
			pDefaultCSCaseEntry.NotifyFlag.Modifiable                               = tmpDefaultCSCaseEntry.NotifyFlag.Modifiable;
			pDefaultCSCaseEntry.NotifyFlag.FieldLabel                               = tmpDefaultCSCaseEntry.NotifyFlag.FieldLabel;
			pDefaultCSCaseEntry.NotifyFlag.FieldName                                = tmpDefaultCSCaseEntry.NotifyFlag.FieldName;
			pDefaultCSCaseEntry.NotifyFlag.Tag                                      = tmpDefaultCSCaseEntry.NotifyFlag.Tag;

			// BillingRate block, including DecimalPlaces.
			pDefaultCSCaseEntry.BillingRate.DecimalPlaces                           = tmpDefaultCSCaseEntry.BillingRate.DecimalPlaces;
			pDefaultCSCaseEntry.BillingRate.MaximumValue                            = tmpDefaultCSCaseEntry.BillingRate.MaximumValue;
			pDefaultCSCaseEntry.BillingRate.MinimumValue                            = tmpDefaultCSCaseEntry.BillingRate.MinimumValue;
			pDefaultCSCaseEntry.BillingRate.Value                                   = tmpDefaultCSCaseEntry.BillingRate.Value;
			pDefaultCSCaseEntry.BillingRate.Key                                     = tmpDefaultCSCaseEntry.BillingRate.Key;
			pDefaultCSCaseEntry.BillingRate.OptionListDefined                       = tmpDefaultCSCaseEntry.BillingRate.OptionListDefined;
			pDefaultCSCaseEntry.BillingRate.OptionListExclusive                     = tmpDefaultCSCaseEntry.BillingRate.OptionListExclusive;
			pDefaultCSCaseEntry.BillingRate.Mandatory                               = tmpDefaultCSCaseEntry.BillingRate.Mandatory;
			pDefaultCSCaseEntry.BillingRate.OptionListId                            = tmpDefaultCSCaseEntry.BillingRate.OptionListId;
			pDefaultCSCaseEntry.BillingRate.ResourceId                              = tmpDefaultCSCaseEntry.BillingRate.ResourceId;
			pDefaultCSCaseEntry.BillingRate.Modifiable                              = tmpDefaultCSCaseEntry.BillingRate.Modifiable;
			pDefaultCSCaseEntry.BillingRate.FieldLabel                              = tmpDefaultCSCaseEntry.BillingRate.FieldLabel;
			pDefaultCSCaseEntry.BillingRate.FieldName                               = tmpDefaultCSCaseEntry.BillingRate.FieldName;
			pDefaultCSCaseEntry.BillingRate.Tag                                     = tmpDefaultCSCaseEntry.BillingRate.Tag;

			// BillableTime block, including DecimalPlaces.
			pDefaultCSCaseEntry.BillableTime.DecimalPlaces                          = tmpDefaultCSCaseEntry.BillableTime.DecimalPlaces;
			pDefaultCSCaseEntry.BillableTime.MaximumValue                           = tmpDefaultCSCaseEntry.BillableTime.MaximumValue;
			pDefaultCSCaseEntry.BillableTime.MinimumValue                           = tmpDefaultCSCaseEntry.BillableTime.MinimumValue;
			pDefaultCSCaseEntry.BillableTime.Value                                  = tmpDefaultCSCaseEntry.BillableTime.Value;
			pDefaultCSCaseEntry.BillableTime.Key                                    = tmpDefaultCSCaseEntry.BillableTime.Key;
			pDefaultCSCaseEntry.BillableTime.OptionListDefined                      = tmpDefaultCSCaseEntry.BillableTime.OptionListDefined;
			pDefaultCSCaseEntry.BillableTime.OptionListExclusive                    = tmpDefaultCSCaseEntry.BillableTime.OptionListExclusive;
			pDefaultCSCaseEntry.BillableTime.Mandatory                              = tmpDefaultCSCaseEntry.BillableTime.Mandatory;
			pDefaultCSCaseEntry.BillableTime.OptionListId                           = tmpDefaultCSCaseEntry.BillableTime.OptionListId;
			pDefaultCSCaseEntry.BillableTime.ResourceId                             = tmpDefaultCSCaseEntry.BillableTime.ResourceId;
			pDefaultCSCaseEntry.BillableTime.Modifiable                             = tmpDefaultCSCaseEntry.BillableTime.Modifiable;
			pDefaultCSCaseEntry.BillableTime.FieldLabel                             = tmpDefaultCSCaseEntry.BillableTime.FieldLabel;
			pDefaultCSCaseEntry.BillableTime.FieldName                              = tmpDefaultCSCaseEntry.BillableTime.FieldName;
			pDefaultCSCaseEntry.BillableTime.Tag                                    = tmpDefaultCSCaseEntry.BillableTime.Tag;

			// Priority block; the numeric value and its bounds go back, and the name goes back
			// separately in PriorityName.
			pDefaultCSCaseEntry.Priority.Value                                      = tmpDefaultCSCaseEntry.Priority.Value;
			pDefaultCSCaseEntry.Priority.MaximumValue                               = tmpDefaultCSCaseEntry.Priority.MaximumValue;
			pDefaultCSCaseEntry.Priority.MinimumValue                               = tmpDefaultCSCaseEntry.Priority.MinimumValue;
			pDefaultCSCaseEntry.Priority.Key                                        = tmpDefaultCSCaseEntry.Priority.Key;
			pDefaultCSCaseEntry.Priority.OptionListDefined                          = tmpDefaultCSCaseEntry.Priority.OptionListDefined;
			pDefaultCSCaseEntry.Priority.OptionListExclusive                        = tmpDefaultCSCaseEntry.Priority.OptionListExclusive;
			pDefaultCSCaseEntry.Priority.Mandatory                                  = tmpDefaultCSCaseEntry.Priority.Mandatory;
			pDefaultCSCaseEntry.Priority.OptionListId                               = tmpDefaultCSCaseEntry.Priority.OptionListId;
			pDefaultCSCaseEntry.Priority.ResourceId                                 = tmpDefaultCSCaseEntry.Priority.ResourceId;
			pDefaultCSCaseEntry.Priority.Modifiable                                 = tmpDefaultCSCaseEntry.Priority.Modifiable;
			pDefaultCSCaseEntry.Priority.FieldLabel                                 = tmpDefaultCSCaseEntry.Priority.FieldLabel;
			pDefaultCSCaseEntry.Priority.FieldName                                  = tmpDefaultCSCaseEntry.Priority.FieldName;
			pDefaultCSCaseEntry.Priority.Tag                                        = tmpDefaultCSCaseEntry.Priority.Tag;

			// Severity block, numeric.
			pDefaultCSCaseEntry.Severity.Value                                      = tmpDefaultCSCaseEntry.Severity.Value;
			pDefaultCSCaseEntry.Severity.MaximumValue                               = tmpDefaultCSCaseEntry.Severity.MaximumValue;
			pDefaultCSCaseEntry.Severity.MinimumValue                               = tmpDefaultCSCaseEntry.Severity.MinimumValue;
			pDefaultCSCaseEntry.Severity.Key                                        = tmpDefaultCSCaseEntry.Severity.Key;
			pDefaultCSCaseEntry.Severity.OptionListDefined                          = tmpDefaultCSCaseEntry.Severity.OptionListDefined;
			pDefaultCSCaseEntry.Severity.OptionListExclusive                        = tmpDefaultCSCaseEntry.Severity.OptionListExclusive;
			pDefaultCSCaseEntry.Severity.Mandatory                                  = tmpDefaultCSCaseEntry.Severity.Mandatory;
			pDefaultCSCaseEntry.Severity.OptionListId                               = tmpDefaultCSCaseEntry.Severity.OptionListId;
			pDefaultCSCaseEntry.Severity.ResourceId                                 = tmpDefaultCSCaseEntry.Severity.ResourceId;
			pDefaultCSCaseEntry.Severity.Modifiable                                 = tmpDefaultCSCaseEntry.Severity.Modifiable;
			pDefaultCSCaseEntry.Severity.FieldLabel                                 = tmpDefaultCSCaseEntry.Severity.FieldLabel;
			pDefaultCSCaseEntry.Severity.FieldName                                  = tmpDefaultCSCaseEntry.Severity.FieldName;
			pDefaultCSCaseEntry.Severity.Tag                                        = tmpDefaultCSCaseEntry.Severity.Tag;

			// Type block, numeric.
			pDefaultCSCaseEntry.Type.Value                                          = tmpDefaultCSCaseEntry.Type.Value;
			pDefaultCSCaseEntry.Type.MaximumValue                                   = tmpDefaultCSCaseEntry.Type.MaximumValue;
			pDefaultCSCaseEntry.Type.MinimumValue                                   = tmpDefaultCSCaseEntry.Type.MinimumValue;
			pDefaultCSCaseEntry.Type.Key                                            = tmpDefaultCSCaseEntry.Type.Key;
			pDefaultCSCaseEntry.Type.OptionListDefined                              = tmpDefaultCSCaseEntry.Type.OptionListDefined;
			pDefaultCSCaseEntry.Type.OptionListExclusive                            = tmpDefaultCSCaseEntry.Type.OptionListExclusive;
			pDefaultCSCaseEntry.Type.Mandatory                                      = tmpDefaultCSCaseEntry.Type.Mandatory;
			pDefaultCSCaseEntry.Type.OptionListId                                   = tmpDefaultCSCaseEntry.Type.OptionListId;
			pDefaultCSCaseEntry.Type.ResourceId                                     = tmpDefaultCSCaseEntry.Type.ResourceId;
			pDefaultCSCaseEntry.Type.Modifiable                                     = tmpDefaultCSCaseEntry.Type.Modifiable;
			pDefaultCSCaseEntry.Type.FieldLabel                                     = tmpDefaultCSCaseEntry.Type.FieldLabel;
			pDefaultCSCaseEntry.Type.FieldName                                      = tmpDefaultCSCaseEntry.Type.FieldName;
			pDefaultCSCaseEntry.Type.Tag                                            = tmpDefaultCSCaseEntry.Type.Tag;

			// Reason block, numeric.
			pDefaultCSCaseEntry.Reason.Value                                        = tmpDefaultCSCaseEntry.Reason.Value;
			pDefaultCSCaseEntry.Reason.MaximumValue                                 = tmpDefaultCSCaseEntry.Reason.MaximumValue;
			pDefaultCSCaseEntry.Reason.MinimumValue                                 = tmpDefaultCSCaseEntry.Reason.MinimumValue;
			pDefaultCSCaseEntry.Reason.Key                                          = tmpDefaultCSCaseEntry.Reason.Key;
			pDefaultCSCaseEntry.Reason.OptionListDefined                            = tmpDefaultCSCaseEntry.Reason.OptionListDefined;
			pDefaultCSCaseEntry.Reason.OptionListExclusive                          = tmpDefaultCSCaseEntry.Reason.OptionListExclusive;
			pDefaultCSCaseEntry.Reason.Mandatory                                    = tmpDefaultCSCaseEntry.Reason.Mandatory;
			pDefaultCSCaseEntry.Reason.OptionListId                                 = tmpDefaultCSCaseEntry.Reason.OptionListId;
			pDefaultCSCaseEntry.Reason.ResourceId                                   = tmpDefaultCSCaseEntry.Reason.ResourceId;
			pDefaultCSCaseEntry.Reason.Modifiable                                   = tmpDefaultCSCaseEntry.Reason.Modifiable;
			pDefaultCSCaseEntry.Reason.FieldLabel                                   = tmpDefaultCSCaseEntry.Reason.FieldLabel;
			pDefaultCSCaseEntry.Reason.FieldName                                    = tmpDefaultCSCaseEntry.Reason.FieldName;
			pDefaultCSCaseEntry.Reason.Tag                                          = tmpDefaultCSCaseEntry.Reason.Tag;

			// Origin block, numeric.
			pDefaultCSCaseEntry.Origin.Value                                        = tmpDefaultCSCaseEntry.Origin.Value;
			pDefaultCSCaseEntry.Origin.MaximumValue                                 = tmpDefaultCSCaseEntry.Origin.MaximumValue;
			pDefaultCSCaseEntry.Origin.MinimumValue                                 = tmpDefaultCSCaseEntry.Origin.MinimumValue;
			pDefaultCSCaseEntry.Origin.Key                                          = tmpDefaultCSCaseEntry.Origin.Key;
			pDefaultCSCaseEntry.Origin.OptionListDefined                            = tmpDefaultCSCaseEntry.Origin.OptionListDefined;
			pDefaultCSCaseEntry.Origin.OptionListExclusive                          = tmpDefaultCSCaseEntry.Origin.OptionListExclusive;
			pDefaultCSCaseEntry.Origin.Mandatory                                    = tmpDefaultCSCaseEntry.Origin.Mandatory;
			pDefaultCSCaseEntry.Origin.OptionListId                                 = tmpDefaultCSCaseEntry.Origin.OptionListId;
			pDefaultCSCaseEntry.Origin.ResourceId                                   = tmpDefaultCSCaseEntry.Origin.ResourceId;
			pDefaultCSCaseEntry.Origin.Modifiable                                   = tmpDefaultCSCaseEntry.Origin.Modifiable;
			pDefaultCSCaseEntry.Origin.FieldLabel                                   = tmpDefaultCSCaseEntry.Origin.FieldLabel;
			pDefaultCSCaseEntry.Origin.FieldName                                    = tmpDefaultCSCaseEntry.Origin.FieldName;
			pDefaultCSCaseEntry.Origin.Tag                                          = tmpDefaultCSCaseEntry.Origin.Tag;

			// Queue block, numeric.
			pDefaultCSCaseEntry.Queue.Value                                         = tmpDefaultCSCaseEntry.Queue.Value;
			pDefaultCSCaseEntry.Queue.MaximumValue                                  = tmpDefaultCSCaseEntry.Queue.MaximumValue;
			pDefaultCSCaseEntry.Queue.MinimumValue                                  = tmpDefaultCSCaseEntry.Queue.MinimumValue;
			pDefaultCSCaseEntry.Queue.Key                                           = tmpDefaultCSCaseEntry.Queue.Key;
			pDefaultCSCaseEntry.Queue.OptionListDefined                             = tmpDefaultCSCaseEntry.Queue.OptionListDefined;
			pDefaultCSCaseEntry.Queue.OptionListExclusive                           = tmpDefaultCSCaseEntry.Queue.OptionListExclusive;
			pDefaultCSCaseEntry.Queue.Mandatory                                     = tmpDefaultCSCaseEntry.Queue.Mandatory;
			pDefaultCSCaseEntry.Queue.OptionListId                                  = tmpDefaultCSCaseEntry.Queue.OptionListId;
			pDefaultCSCaseEntry.Queue.ResourceId                                    = tmpDefaultCSCaseEntry.Queue.ResourceId;
			pDefaultCSCaseEntry.Queue.Modifiable                                    = tmpDefaultCSCaseEntry.Queue.Modifiable;
			pDefaultCSCaseEntry.Queue.FieldLabel                                    = tmpDefaultCSCaseEntry.Queue.FieldLabel;
			pDefaultCSCaseEntry.Queue.FieldName                                     = tmpDefaultCSCaseEntry.Queue.FieldName;
			pDefaultCSCaseEntry.Queue.Tag                                           = tmpDefaultCSCaseEntry.Queue.Tag;

			// Category block, numeric.
			pDefaultCSCaseEntry.Category.Value                                      = tmpDefaultCSCaseEntry.Category.Value;
			pDefaultCSCaseEntry.Category.MaximumValue                               = tmpDefaultCSCaseEntry.Category.MaximumValue;
			pDefaultCSCaseEntry.Category.MinimumValue                               = tmpDefaultCSCaseEntry.Category.MinimumValue;
			pDefaultCSCaseEntry.Category.Key                                        = tmpDefaultCSCaseEntry.Category.Key;
			pDefaultCSCaseEntry.Category.OptionListDefined                          = tmpDefaultCSCaseEntry.Category.OptionListDefined;
			pDefaultCSCaseEntry.Category.OptionListExclusive                        = tmpDefaultCSCaseEntry.Category.OptionListExclusive;
			pDefaultCSCaseEntry.Category.Mandatory                                  = tmpDefaultCSCaseEntry.Category.Mandatory;
			pDefaultCSCaseEntry.Category.OptionListId                               = tmpDefaultCSCaseEntry.Category.OptionListId;
			pDefaultCSCaseEntry.Category.ResourceId                                 = tmpDefaultCSCaseEntry.Category.ResourceId;
			pDefaultCSCaseEntry.Category.Modifiable                                 = tmpDefaultCSCaseEntry.Category.Modifiable;
			pDefaultCSCaseEntry.Category.FieldLabel                                 = tmpDefaultCSCaseEntry.Category.FieldLabel;
			pDefaultCSCaseEntry.Category.FieldName                                  = tmpDefaultCSCaseEntry.Category.FieldName;
			pDefaultCSCaseEntry.Category.Tag                                        = tmpDefaultCSCaseEntry.Category.Tag;

			// Product block, numeric.
			pDefaultCSCaseEntry.Product.Value                                       = tmpDefaultCSCaseEntry.Product.Value;
			pDefaultCSCaseEntry.Product.MaximumValue                                = tmpDefaultCSCaseEntry.Product.MaximumValue;
			pDefaultCSCaseEntry.Product.MinimumValue                                = tmpDefaultCSCaseEntry.Product.MinimumValue;
			pDefaultCSCaseEntry.Product.Key                                         = tmpDefaultCSCaseEntry.Product.Key;
			pDefaultCSCaseEntry.Product.OptionListDefined                           = tmpDefaultCSCaseEntry.Product.OptionListDefined;
			pDefaultCSCaseEntry.Product.OptionListExclusive                         = tmpDefaultCSCaseEntry.Product.OptionListExclusive;
			pDefaultCSCaseEntry.Product.Mandatory                                   = tmpDefaultCSCaseEntry.Product.Mandatory;
			pDefaultCSCaseEntry.Product.OptionListId                                = tmpDefaultCSCaseEntry.Product.OptionListId;
			pDefaultCSCaseEntry.Product.ResourceId                                  = tmpDefaultCSCaseEntry.Product.ResourceId;
			pDefaultCSCaseEntry.Product.Modifiable                                  = tmpDefaultCSCaseEntry.Product.Modifiable;
			pDefaultCSCaseEntry.Product.FieldLabel                                  = tmpDefaultCSCaseEntry.Product.FieldLabel;
			pDefaultCSCaseEntry.Product.FieldName                                   = tmpDefaultCSCaseEntry.Product.FieldName;
			pDefaultCSCaseEntry.Product.Tag                                         = tmpDefaultCSCaseEntry.Product.Tag;

			// FeeType block, numeric.
			pDefaultCSCaseEntry.FeeType.Value                                       = tmpDefaultCSCaseEntry.FeeType.Value;
			pDefaultCSCaseEntry.FeeType.MaximumValue                                = tmpDefaultCSCaseEntry.FeeType.MaximumValue;
			pDefaultCSCaseEntry.FeeType.MinimumValue                                = tmpDefaultCSCaseEntry.FeeType.MinimumValue;
			pDefaultCSCaseEntry.FeeType.Key                                         = tmpDefaultCSCaseEntry.FeeType.Key;
			pDefaultCSCaseEntry.FeeType.OptionListDefined                           = tmpDefaultCSCaseEntry.FeeType.OptionListDefined;
			pDefaultCSCaseEntry.FeeType.OptionListExclusive                         = tmpDefaultCSCaseEntry.FeeType.OptionListExclusive;
			pDefaultCSCaseEntry.FeeType.Mandatory                                   = tmpDefaultCSCaseEntry.FeeType.Mandatory;
			pDefaultCSCaseEntry.FeeType.OptionListId                                = tmpDefaultCSCaseEntry.FeeType.OptionListId;
			pDefaultCSCaseEntry.FeeType.ResourceId                                  = tmpDefaultCSCaseEntry.FeeType.ResourceId;
			pDefaultCSCaseEntry.FeeType.Modifiable                                  = tmpDefaultCSCaseEntry.FeeType.Modifiable;
			pDefaultCSCaseEntry.FeeType.FieldLabel                                  = tmpDefaultCSCaseEntry.FeeType.FieldLabel;
			pDefaultCSCaseEntry.FeeType.FieldName                                   = tmpDefaultCSCaseEntry.FeeType.FieldName;
			pDefaultCSCaseEntry.FeeType.Tag                                         = tmpDefaultCSCaseEntry.FeeType.Tag;

			// TypeName block: the text name returned alongside the numeric Type above, each from
			// its own field on the entry.
			pDefaultCSCaseEntry.TypeName.Modifiable                                 = tmpDefaultCSCaseEntry.TypeName.Modifiable;
			pDefaultCSCaseEntry.TypeName.MustBeUserOrGroupKey                       = tmpDefaultCSCaseEntry.TypeName.MustBeUserOrGroupKey;
			pDefaultCSCaseEntry.TypeName.MustBeUserKey                              = tmpDefaultCSCaseEntry.TypeName.MustBeUserKey;
			pDefaultCSCaseEntry.TypeName.MaximumCharacters                          = tmpDefaultCSCaseEntry.TypeName.MaximumCharacters;
			pDefaultCSCaseEntry.TypeName.MinimumCharacters                          = tmpDefaultCSCaseEntry.TypeName.MinimumCharacters;
			pDefaultCSCaseEntry.TypeName.Value                                      = tmpDefaultCSCaseEntry.TypeName.Value;
			pDefaultCSCaseEntry.TypeName.Key                                        = tmpDefaultCSCaseEntry.TypeName.Key;
			pDefaultCSCaseEntry.TypeName.OptionListDefined                          = tmpDefaultCSCaseEntry.TypeName.OptionListDefined;
			pDefaultCSCaseEntry.TypeName.OptionListExclusive                        = tmpDefaultCSCaseEntry.TypeName.OptionListExclusive;
			pDefaultCSCaseEntry.TypeName.Mandatory                                  = tmpDefaultCSCaseEntry.TypeName.Mandatory;
			pDefaultCSCaseEntry.TypeName.OptionListId                               = tmpDefaultCSCaseEntry.TypeName.OptionListId;
			pDefaultCSCaseEntry.TypeName.ResourceId                                 = tmpDefaultCSCaseEntry.TypeName.ResourceId;
			pDefaultCSCaseEntry.TypeName.FieldLabel                                 = tmpDefaultCSCaseEntry.TypeName.FieldLabel;
			pDefaultCSCaseEntry.TypeName.FieldName                                  = tmpDefaultCSCaseEntry.TypeName.FieldName;
			pDefaultCSCaseEntry.TypeName.Tag                                        = tmpDefaultCSCaseEntry.TypeName.Tag;

			// ReasonName block.
			pDefaultCSCaseEntry.ReasonName.Modifiable                               = tmpDefaultCSCaseEntry.ReasonName.Modifiable;
			pDefaultCSCaseEntry.ReasonName.MustBeUserOrGroupKey                     = tmpDefaultCSCaseEntry.ReasonName.MustBeUserOrGroupKey;
			pDefaultCSCaseEntry.ReasonName.MustBeUserKey                            = tmpDefaultCSCaseEntry.ReasonName.MustBeUserKey;
			pDefaultCSCaseEntry.ReasonName.MaximumCharacters                        = tmpDefaultCSCaseEntry.ReasonName.MaximumCharacters;
			pDefaultCSCaseEntry.ReasonName.MinimumCharacters                        = tmpDefaultCSCaseEntry.ReasonName.MinimumCharacters;
			pDefaultCSCaseEntry.ReasonName.Value                                    = tmpDefaultCSCaseEntry.ReasonName.Value;
			pDefaultCSCaseEntry.ReasonName.Key                                      = tmpDefaultCSCaseEntry.ReasonName.Key;
			pDefaultCSCaseEntry.ReasonName.OptionListDefined                        = tmpDefaultCSCaseEntry.ReasonName.OptionListDefined;
			pDefaultCSCaseEntry.ReasonName.OptionListExclusive                      = tmpDefaultCSCaseEntry.ReasonName.OptionListExclusive;
			pDefaultCSCaseEntry.ReasonName.Mandatory                                = tmpDefaultCSCaseEntry.ReasonName.Mandatory;
			pDefaultCSCaseEntry.ReasonName.OptionListId                             = tmpDefaultCSCaseEntry.ReasonName.OptionListId;
			pDefaultCSCaseEntry.ReasonName.ResourceId                               = tmpDefaultCSCaseEntry.ReasonName.ResourceId;
			pDefaultCSCaseEntry.ReasonName.FieldLabel                               = tmpDefaultCSCaseEntry.ReasonName.FieldLabel;
			pDefaultCSCaseEntry.ReasonName.FieldName                                = tmpDefaultCSCaseEntry.ReasonName.FieldName;
			pDefaultCSCaseEntry.ReasonName.Tag                                      = tmpDefaultCSCaseEntry.ReasonName.Tag;

			// OriginName block.
			pDefaultCSCaseEntry.OriginName.Modifiable                               = tmpDefaultCSCaseEntry.OriginName.Modifiable;
			pDefaultCSCaseEntry.OriginName.MustBeUserOrGroupKey                     = tmpDefaultCSCaseEntry.OriginName.MustBeUserOrGroupKey;
			pDefaultCSCaseEntry.OriginName.MustBeUserKey                            = tmpDefaultCSCaseEntry.OriginName.MustBeUserKey;
			pDefaultCSCaseEntry.OriginName.MaximumCharacters                        = tmpDefaultCSCaseEntry.OriginName.MaximumCharacters;
			pDefaultCSCaseEntry.OriginName.MinimumCharacters                        = tmpDefaultCSCaseEntry.OriginName.MinimumCharacters;
			pDefaultCSCaseEntry.OriginName.Value                                    = tmpDefaultCSCaseEntry.OriginName.Value;
			pDefaultCSCaseEntry.OriginName.Key                                      = tmpDefaultCSCaseEntry.OriginName.Key;
			pDefaultCSCaseEntry.OriginName.OptionListDefined                        = tmpDefaultCSCaseEntry.OriginName.OptionListDefined;
			pDefaultCSCaseEntry.OriginName.OptionListExclusive                      = tmpDefaultCSCaseEntry.OriginName.OptionListExclusive;
			pDefaultCSCaseEntry.OriginName.Mandatory                                = tmpDefaultCSCaseEntry.OriginName.Mandatory;
			pDefaultCSCaseEntry.OriginName.OptionListId                             = tmpDefaultCSCaseEntry.OriginName.OptionListId;
			pDefaultCSCaseEntry.OriginName.ResourceId                               = tmpDefaultCSCaseEntry.OriginName.ResourceId;
			pDefaultCSCaseEntry.OriginName.FieldLabel                               = tmpDefaultCSCaseEntry.OriginName.FieldLabel;
			pDefaultCSCaseEntry.OriginName.FieldName                                = tmpDefaultCSCaseEntry.OriginName.FieldName;
			pDefaultCSCaseEntry.OriginName.Tag                                      = tmpDefaultCSCaseEntry.OriginName.Tag;

			// QueueName block.
			pDefaultCSCaseEntry.QueueName.Modifiable                                = tmpDefaultCSCaseEntry.QueueName.Modifiable;
			pDefaultCSCaseEntry.QueueName.MustBeUserOrGroupKey                      = tmpDefaultCSCaseEntry.QueueName.MustBeUserOrGroupKey;
			pDefaultCSCaseEntry.QueueName.MustBeUserKey                             = tmpDefaultCSCaseEntry.QueueName.MustBeUserKey;
			pDefaultCSCaseEntry.QueueName.MaximumCharacters                         = tmpDefaultCSCaseEntry.QueueName.MaximumCharacters;
			pDefaultCSCaseEntry.QueueName.MinimumCharacters                         = tmpDefaultCSCaseEntry.QueueName.MinimumCharacters;
			pDefaultCSCaseEntry.QueueName.Value                                     = tmpDefaultCSCaseEntry.QueueName.Value;
			pDefaultCSCaseEntry.QueueName.Key                                       = tmpDefaultCSCaseEntry.QueueName.Key;
			pDefaultCSCaseEntry.QueueName.OptionListDefined                         = tmpDefaultCSCaseEntry.QueueName.OptionListDefined;
			pDefaultCSCaseEntry.QueueName.OptionListExclusive                       = tmpDefaultCSCaseEntry.QueueName.OptionListExclusive;
			pDefaultCSCaseEntry.QueueName.Mandatory                                 = tmpDefaultCSCaseEntry.QueueName.Mandatory;
			pDefaultCSCaseEntry.QueueName.OptionListId                              = tmpDefaultCSCaseEntry.QueueName.OptionListId;
			pDefaultCSCaseEntry.QueueName.ResourceId                                = tmpDefaultCSCaseEntry.QueueName.ResourceId;
			pDefaultCSCaseEntry.QueueName.FieldLabel                                = tmpDefaultCSCaseEntry.QueueName.FieldLabel;
			pDefaultCSCaseEntry.QueueName.FieldName                                 = tmpDefaultCSCaseEntry.QueueName.FieldName;
			pDefaultCSCaseEntry.QueueName.Tag                                       = tmpDefaultCSCaseEntry.QueueName.Tag;

			// ProductName block.
			pDefaultCSCaseEntry.ProductName.Modifiable                              = tmpDefaultCSCaseEntry.ProductName.Modifiable;
			pDefaultCSCaseEntry.ProductName.MustBeUserOrGroupKey                    = tmpDefaultCSCaseEntry.ProductName.MustBeUserOrGroupKey;
			pDefaultCSCaseEntry.ProductName.MustBeUserKey                           = tmpDefaultCSCaseEntry.ProductName.MustBeUserKey;
			pDefaultCSCaseEntry.ProductName.MaximumCharacters                       = tmpDefaultCSCaseEntry.ProductName.MaximumCharacters;
			pDefaultCSCaseEntry.ProductName.MinimumCharacters                       = tmpDefaultCSCaseEntry.ProductName.MinimumCharacters;
			pDefaultCSCaseEntry.ProductName.Value                                   = tmpDefaultCSCaseEntry.ProductName.Value;
			pDefaultCSCaseEntry.ProductName.Key                                     = tmpDefaultCSCaseEntry.ProductName.Key;
			pDefaultCSCaseEntry.ProductName.OptionListDefined                       = tmpDefaultCSCaseEntry.ProductName.OptionListDefined;
			pDefaultCSCaseEntry.ProductName.OptionListExclusive                     = tmpDefaultCSCaseEntry.ProductName.OptionListExclusive;
			pDefaultCSCaseEntry.ProductName.Mandatory                               = tmpDefaultCSCaseEntry.ProductName.Mandatory;
			pDefaultCSCaseEntry.ProductName.OptionListId                            = tmpDefaultCSCaseEntry.ProductName.OptionListId;
			pDefaultCSCaseEntry.ProductName.ResourceId                              = tmpDefaultCSCaseEntry.ProductName.ResourceId;
			pDefaultCSCaseEntry.ProductName.FieldLabel                              = tmpDefaultCSCaseEntry.ProductName.FieldLabel;
			pDefaultCSCaseEntry.ProductName.FieldName                               = tmpDefaultCSCaseEntry.ProductName.FieldName;
			pDefaultCSCaseEntry.ProductName.Tag                                     = tmpDefaultCSCaseEntry.ProductName.Tag;

			// CategoryName block.
			pDefaultCSCaseEntry.CategoryName.Modifiable                             = tmpDefaultCSCaseEntry.CategoryName.Modifiable;
			pDefaultCSCaseEntry.CategoryName.MustBeUserOrGroupKey                   = tmpDefaultCSCaseEntry.CategoryName.MustBeUserOrGroupKey;
			pDefaultCSCaseEntry.CategoryName.MustBeUserKey                          = tmpDefaultCSCaseEntry.CategoryName.MustBeUserKey;
			pDefaultCSCaseEntry.CategoryName.MaximumCharacters                      = tmpDefaultCSCaseEntry.CategoryName.MaximumCharacters;
			pDefaultCSCaseEntry.CategoryName.MinimumCharacters                      = tmpDefaultCSCaseEntry.CategoryName.MinimumCharacters;
			pDefaultCSCaseEntry.CategoryName.Value                                  = tmpDefaultCSCaseEntry.CategoryName.Value;
			pDefaultCSCaseEntry.CategoryName.Key                                    = tmpDefaultCSCaseEntry.CategoryName.Key;
			pDefaultCSCaseEntry.CategoryName.OptionListDefined                      = tmpDefaultCSCaseEntry.CategoryName.OptionListDefined;
			pDefaultCSCaseEntry.CategoryName.OptionListExclusive                    = tmpDefaultCSCaseEntry.CategoryName.OptionListExclusive;
			pDefaultCSCaseEntry.CategoryName.Mandatory                              = tmpDefaultCSCaseEntry.CategoryName.Mandatory;
			pDefaultCSCaseEntry.CategoryName.OptionListId                           = tmpDefaultCSCaseEntry.CategoryName.OptionListId;
			pDefaultCSCaseEntry.CategoryName.ResourceId                             = tmpDefaultCSCaseEntry.CategoryName.ResourceId;
			pDefaultCSCaseEntry.CategoryName.FieldLabel                             = tmpDefaultCSCaseEntry.CategoryName.FieldLabel;
			pDefaultCSCaseEntry.CategoryName.FieldName                              = tmpDefaultCSCaseEntry.CategoryName.FieldName;
			pDefaultCSCaseEntry.CategoryName.Tag                                    = tmpDefaultCSCaseEntry.CategoryName.Tag;

			// FeeTypeName block.
			pDefaultCSCaseEntry.FeeTypeName.Modifiable                              = tmpDefaultCSCaseEntry.FeeTypeName.Modifiable;
			pDefaultCSCaseEntry.FeeTypeName.MustBeUserOrGroupKey                    = tmpDefaultCSCaseEntry.FeeTypeName.MustBeUserOrGroupKey;
			pDefaultCSCaseEntry.FeeTypeName.MustBeUserKey                           = tmpDefaultCSCaseEntry.FeeTypeName.MustBeUserKey;
			pDefaultCSCaseEntry.FeeTypeName.MaximumCharacters                       = tmpDefaultCSCaseEntry.FeeTypeName.MaximumCharacters;
			pDefaultCSCaseEntry.FeeTypeName.MinimumCharacters                       = tmpDefaultCSCaseEntry.FeeTypeName.MinimumCharacters;
			pDefaultCSCaseEntry.FeeTypeName.Value                                   = tmpDefaultCSCaseEntry.FeeTypeName.Value;
			pDefaultCSCaseEntry.FeeTypeName.Key                                     = tmpDefaultCSCaseEntry.FeeTypeName.Key;
			pDefaultCSCaseEntry.FeeTypeName.OptionListDefined                       = tmpDefaultCSCaseEntry.FeeTypeName.OptionListDefined;
			pDefaultCSCaseEntry.FeeTypeName.OptionListExclusive                     = tmpDefaultCSCaseEntry.FeeTypeName.OptionListExclusive;
			pDefaultCSCaseEntry.FeeTypeName.Mandatory                               = tmpDefaultCSCaseEntry.FeeTypeName.Mandatory;
			pDefaultCSCaseEntry.FeeTypeName.OptionListId                            = tmpDefaultCSCaseEntry.FeeTypeName.OptionListId;
			pDefaultCSCaseEntry.FeeTypeName.ResourceId                              = tmpDefaultCSCaseEntry.FeeTypeName.ResourceId;
			pDefaultCSCaseEntry.FeeTypeName.FieldLabel                              = tmpDefaultCSCaseEntry.FeeTypeName.FieldLabel;
			pDefaultCSCaseEntry.FeeTypeName.FieldName                               = tmpDefaultCSCaseEntry.FeeTypeName.FieldName;
			pDefaultCSCaseEntry.FeeTypeName.Tag                                     = tmpDefaultCSCaseEntry.FeeTypeName.Tag;

			// ParentName, ContactName, SolutionName and the later text blocks list Modifiable
			// after ResourceId. They still transfer the same fifteen members as the CaseNumber
			// block.
			pDefaultCSCaseEntry.ParentName.MustBeUserOrGroupKey                     = tmpDefaultCSCaseEntry.ParentName.MustBeUserOrGroupKey;
			pDefaultCSCaseEntry.ParentName.MustBeUserKey                            = tmpDefaultCSCaseEntry.ParentName.MustBeUserKey;
			pDefaultCSCaseEntry.ParentName.MaximumCharacters                        = tmpDefaultCSCaseEntry.ParentName.MaximumCharacters;
			pDefaultCSCaseEntry.ParentName.MinimumCharacters                        = tmpDefaultCSCaseEntry.ParentName.MinimumCharacters;
			pDefaultCSCaseEntry.ParentName.Value                                    = tmpDefaultCSCaseEntry.ParentName.Value;
			pDefaultCSCaseEntry.ParentName.Key                                      = tmpDefaultCSCaseEntry.ParentName.Key;
			pDefaultCSCaseEntry.ParentName.OptionListDefined                        = tmpDefaultCSCaseEntry.ParentName.OptionListDefined;
			pDefaultCSCaseEntry.ParentName.OptionListExclusive                      = tmpDefaultCSCaseEntry.ParentName.OptionListExclusive;
			pDefaultCSCaseEntry.ParentName.Mandatory                                = tmpDefaultCSCaseEntry.ParentName.Mandatory;
			pDefaultCSCaseEntry.ParentName.OptionListId                             = tmpDefaultCSCaseEntry.ParentName.OptionListId;
			pDefaultCSCaseEntry.ParentName.ResourceId                               = tmpDefaultCSCaseEntry.ParentName.ResourceId;
			pDefaultCSCaseEntry.ParentName.Modifiable                               = tmpDefaultCSCaseEntry.ParentName.Modifiable;
			pDefaultCSCaseEntry.ParentName.FieldLabel                               = tmpDefaultCSCaseEntry.ParentName.FieldLabel;
			pDefaultCSCaseEntry.ParentName.FieldName                                = tmpDefaultCSCaseEntry.ParentName.FieldName;
			pDefaultCSCaseEntry.ParentName.Tag                                      = tmpDefaultCSCaseEntry.ParentName.Tag;

			// ContactName block, returned independently of the ContactKey block above.
			pDefaultCSCaseEntry.ContactName.MustBeUserOrGroupKey                    = tmpDefaultCSCaseEntry.ContactName.MustBeUserOrGroupKey;
			pDefaultCSCaseEntry.ContactName.MustBeUserKey                           = tmpDefaultCSCaseEntry.ContactName.MustBeUserKey;
			pDefaultCSCaseEntry.ContactName.MaximumCharacters                       = tmpDefaultCSCaseEntry.ContactName.MaximumCharacters;
			pDefaultCSCaseEntry.ContactName.MinimumCharacters                       = tmpDefaultCSCaseEntry.ContactName.MinimumCharacters;
			pDefaultCSCaseEntry.ContactName.Value                                   = tmpDefaultCSCaseEntry.ContactName.Value;
			pDefaultCSCaseEntry.ContactName.Key                                     = tmpDefaultCSCaseEntry.ContactName.Key;
			pDefaultCSCaseEntry.ContactName.OptionListDefined                       = tmpDefaultCSCaseEntry.ContactName.OptionListDefined;
			pDefaultCSCaseEntry.ContactName.OptionListExclusive                     = tmpDefaultCSCaseEntry.ContactName.OptionListExclusive;
			pDefaultCSCaseEntry.ContactName.Mandatory                               = tmpDefaultCSCaseEntry.ContactName.Mandatory;
			pDefaultCSCaseEntry.ContactName.OptionListId                            = tmpDefaultCSCaseEntry.ContactName.OptionListId;
			pDefaultCSCaseEntry.ContactName.ResourceId                              = tmpDefaultCSCaseEntry.ContactName.ResourceId;
			pDefaultCSCaseEntry.ContactName.Modifiable                              = tmpDefaultCSCaseEntry.ContactName.Modifiable;
			pDefaultCSCaseEntry.ContactName.FieldLabel                              = tmpDefaultCSCaseEntry.ContactName.FieldLabel;
			pDefaultCSCaseEntry.ContactName.FieldName                               = tmpDefaultCSCaseEntry.ContactName.FieldName;
			pDefaultCSCaseEntry.ContactName.Tag                                     = tmpDefaultCSCaseEntry.ContactName.Tag;

			// SolutionName block.
			pDefaultCSCaseEntry.SolutionName.MustBeUserOrGroupKey                   = tmpDefaultCSCaseEntry.SolutionName.MustBeUserOrGroupKey;
			pDefaultCSCaseEntry.SolutionName.MustBeUserKey                          = tmpDefaultCSCaseEntry.SolutionName.MustBeUserKey;
			pDefaultCSCaseEntry.SolutionName.MaximumCharacters                      = tmpDefaultCSCaseEntry.SolutionName.MaximumCharacters;
			pDefaultCSCaseEntry.SolutionName.MinimumCharacters                      = tmpDefaultCSCaseEntry.SolutionName.MinimumCharacters;
			pDefaultCSCaseEntry.SolutionName.Value                                  = tmpDefaultCSCaseEntry.SolutionName.Value;
			pDefaultCSCaseEntry.SolutionName.Key                                    = tmpDefaultCSCaseEntry.SolutionName.Key;
			pDefaultCSCaseEntry.SolutionName.OptionListDefined                      = tmpDefaultCSCaseEntry.SolutionName.OptionListDefined;
			pDefaultCSCaseEntry.SolutionName.OptionListExclusive                    = tmpDefaultCSCaseEntry.SolutionName.OptionListExclusive;
			pDefaultCSCaseEntry.SolutionName.Mandatory                              = tmpDefaultCSCaseEntry.SolutionName.Mandatory;
			pDefaultCSCaseEntry.SolutionName.OptionListId                           = tmpDefaultCSCaseEntry.SolutionName.OptionListId;
			pDefaultCSCaseEntry.SolutionName.ResourceId                             = tmpDefaultCSCaseEntry.SolutionName.ResourceId;
			pDefaultCSCaseEntry.SolutionName.Modifiable                             = tmpDefaultCSCaseEntry.SolutionName.Modifiable;
			pDefaultCSCaseEntry.SolutionName.FieldLabel                             = tmpDefaultCSCaseEntry.SolutionName.FieldLabel;
			pDefaultCSCaseEntry.SolutionName.FieldName                              = tmpDefaultCSCaseEntry.SolutionName.FieldName;
			pDefaultCSCaseEntry.SolutionName.Tag                                    = tmpDefaultCSCaseEntry.SolutionName.Tag;

			// CaseAge text block; CaseAgeMinutes follows as a separate numeric block.
			pDefaultCSCaseEntry.CaseAge.MustBeUserOrGroupKey                        = tmpDefaultCSCaseEntry.CaseAge.MustBeUserOrGroupKey;
			pDefaultCSCaseEntry.CaseAge.MustBeUserKey                               = tmpDefaultCSCaseEntry.CaseAge.MustBeUserKey;
			pDefaultCSCaseEntry.CaseAge.MaximumCharacters                           = tmpDefaultCSCaseEntry.CaseAge.MaximumCharacters;
			pDefaultCSCaseEntry.CaseAge.MinimumCharacters                           = tmpDefaultCSCaseEntry.CaseAge.MinimumCharacters;
			pDefaultCSCaseEntry.CaseAge.Value                                       = tmpDefaultCSCaseEntry.CaseAge.Value;
			pDefaultCSCaseEntry.CaseAge.Key                                         = tmpDefaultCSCaseEntry.CaseAge.Key;
			pDefaultCSCaseEntry.CaseAge.OptionListDefined                           = tmpDefaultCSCaseEntry.CaseAge.OptionListDefined;
			pDefaultCSCaseEntry.CaseAge.OptionListExclusive                         = tmpDefaultCSCaseEntry.CaseAge.OptionListExclusive;
			pDefaultCSCaseEntry.CaseAge.Mandatory                                   = tmpDefaultCSCaseEntry.CaseAge.Mandatory;
			pDefaultCSCaseEntry.CaseAge.OptionListId                                = tmpDefaultCSCaseEntry.CaseAge.OptionListId;
			pDefaultCSCaseEntry.CaseAge.ResourceId                                  = tmpDefaultCSCaseEntry.CaseAge.ResourceId;
			pDefaultCSCaseEntry.CaseAge.Modifiable                                  = tmpDefaultCSCaseEntry.CaseAge.Modifiable;
			pDefaultCSCaseEntry.CaseAge.FieldLabel                                  = tmpDefaultCSCaseEntry.CaseAge.FieldLabel;
			pDefaultCSCaseEntry.CaseAge.FieldName                                   = tmpDefaultCSCaseEntry.CaseAge.FieldName;
			pDefaultCSCaseEntry.CaseAge.Tag                                         = tmpDefaultCSCaseEntry.CaseAge.Tag;

			// CaseAgeMinutes block, numeric.
			pDefaultCSCaseEntry.CaseAgeMinutes.Value                                = tmpDefaultCSCaseEntry.CaseAgeMinutes.Value;
			pDefaultCSCaseEntry.CaseAgeMinutes.MaximumValue                         = tmpDefaultCSCaseEntry.CaseAgeMinutes.MaximumValue;
			pDefaultCSCaseEntry.CaseAgeMinutes.MinimumValue                         = tmpDefaultCSCaseEntry.CaseAgeMinutes.MinimumValue;
			pDefaultCSCaseEntry.CaseAgeMinutes.Key                                  = tmpDefaultCSCaseEntry.CaseAgeMinutes.Key;
			pDefaultCSCaseEntry.CaseAgeMinutes.OptionListDefined                    = tmpDefaultCSCaseEntry.CaseAgeMinutes.OptionListDefined;
			pDefaultCSCaseEntry.CaseAgeMinutes.OptionListExclusive                  = tmpDefaultCSCaseEntry.CaseAgeMinutes.OptionListExclusive;
			pDefaultCSCaseEntry.CaseAgeMinutes.Mandatory                            = tmpDefaultCSCaseEntry.CaseAgeMinutes.Mandatory;
			pDefaultCSCaseEntry.CaseAgeMinutes.OptionListId                         = tmpDefaultCSCaseEntry.CaseAgeMinutes.OptionListId;
			pDefaultCSCaseEntry.CaseAgeMinutes.ResourceId                           = tmpDefaultCSCaseEntry.CaseAgeMinutes.ResourceId;
			pDefaultCSCaseEntry.CaseAgeMinutes.Modifiable                           = tmpDefaultCSCaseEntry.CaseAgeMinutes.Modifiable;
			pDefaultCSCaseEntry.CaseAgeMinutes.FieldLabel                           = tmpDefaultCSCaseEntry.CaseAgeMinutes.FieldLabel;
			pDefaultCSCaseEntry.CaseAgeMinutes.FieldName                            = tmpDefaultCSCaseEntry.CaseAgeMinutes.FieldName;
			pDefaultCSCaseEntry.CaseAgeMinutes.Tag                                  = tmpDefaultCSCaseEntry.CaseAgeMinutes.Tag;

			// ElapsedTime text block.
			pDefaultCSCaseEntry.ElapsedTime.MustBeUserOrGroupKey                    = tmpDefaultCSCaseEntry.ElapsedTime.MustBeUserOrGroupKey;
			pDefaultCSCaseEntry.ElapsedTime.MustBeUserKey                           = tmpDefaultCSCaseEntry.ElapsedTime.MustBeUserKey;
			pDefaultCSCaseEntry.ElapsedTime.MaximumCharacters                       = tmpDefaultCSCaseEntry.ElapsedTime.MaximumCharacters;
			pDefaultCSCaseEntry.ElapsedTime.MinimumCharacters                       = tmpDefaultCSCaseEntry.ElapsedTime.MinimumCharacters;
			pDefaultCSCaseEntry.ElapsedTime.Value                                   = tmpDefaultCSCaseEntry.ElapsedTime.Value;
			pDefaultCSCaseEntry.ElapsedTime.Key                                     = tmpDefaultCSCaseEntry.ElapsedTime.Key;
			pDefaultCSCaseEntry.ElapsedTime.OptionListDefined                       = tmpDefaultCSCaseEntry.ElapsedTime.OptionListDefined;
			pDefaultCSCaseEntry.ElapsedTime.OptionListExclusive                     = tmpDefaultCSCaseEntry.ElapsedTime.OptionListExclusive;
			pDefaultCSCaseEntry.ElapsedTime.Mandatory                               = tmpDefaultCSCaseEntry.ElapsedTime.Mandatory;
			pDefaultCSCaseEntry.ElapsedTime.OptionListId                            = tmpDefaultCSCaseEntry.ElapsedTime.OptionListId;
			pDefaultCSCaseEntry.ElapsedTime.ResourceId                              = tmpDefaultCSCaseEntry.ElapsedTime.ResourceId;
			pDefaultCSCaseEntry.ElapsedTime.Modifiable                              = tmpDefaultCSCaseEntry.ElapsedTime.Modifiable;
			pDefaultCSCaseEntry.ElapsedTime.FieldLabel                              = tmpDefaultCSCaseEntry.ElapsedTime.FieldLabel;
			pDefaultCSCaseEntry.ElapsedTime.FieldName                               = tmpDefaultCSCaseEntry.ElapsedTime.FieldName;
			pDefaultCSCaseEntry.ElapsedTime.Tag                                     = tmpDefaultCSCaseEntry.ElapsedTime.Tag;

			// ElapsedMinutes block, numeric.
			pDefaultCSCaseEntry.ElapsedMinutes.Value                                = tmpDefaultCSCaseEntry.ElapsedMinutes.Value;
			pDefaultCSCaseEntry.ElapsedMinutes.MaximumValue                         = tmpDefaultCSCaseEntry.ElapsedMinutes.MaximumValue;
			pDefaultCSCaseEntry.ElapsedMinutes.MinimumValue                         = tmpDefaultCSCaseEntry.ElapsedMinutes.MinimumValue;
			pDefaultCSCaseEntry.ElapsedMinutes.Key                                  = tmpDefaultCSCaseEntry.ElapsedMinutes.Key;
			pDefaultCSCaseEntry.ElapsedMinutes.OptionListDefined                    = tmpDefaultCSCaseEntry.ElapsedMinutes.OptionListDefined;
			pDefaultCSCaseEntry.ElapsedMinutes.OptionListExclusive                  = tmpDefaultCSCaseEntry.ElapsedMinutes.OptionListExclusive;
			pDefaultCSCaseEntry.ElapsedMinutes.Mandatory                            = tmpDefaultCSCaseEntry.ElapsedMinutes.Mandatory;
			pDefaultCSCaseEntry.ElapsedMinutes.OptionListId                         = tmpDefaultCSCaseEntry.ElapsedMinutes.OptionListId;
			pDefaultCSCaseEntry.ElapsedMinutes.ResourceId                           = tmpDefaultCSCaseEntry.ElapsedMinutes.ResourceId;
			pDefaultCSCaseEntry.ElapsedMinutes.Modifiable                           = tmpDefaultCSCaseEntry.ElapsedMinutes.Modifiable;
			pDefaultCSCaseEntry.ElapsedMinutes.FieldLabel                           = tmpDefaultCSCaseEntry.ElapsedMinutes.FieldLabel;
			pDefaultCSCaseEntry.ElapsedMinutes.FieldName                            = tmpDefaultCSCaseEntry.ElapsedMinutes.FieldName;
			pDefaultCSCaseEntry.ElapsedMinutes.Tag                                  = tmpDefaultCSCaseEntry.ElapsedMinutes.Tag;

			// PriorityName block.
			pDefaultCSCaseEntry.PriorityName.MustBeUserOrGroupKey                   = tmpDefaultCSCaseEntry.PriorityName.MustBeUserOrGroupKey;
			pDefaultCSCaseEntry.PriorityName.MustBeUserKey                          = tmpDefaultCSCaseEntry.PriorityName.MustBeUserKey;
			pDefaultCSCaseEntry.PriorityName.MaximumCharacters                      = tmpDefaultCSCaseEntry.PriorityName.MaximumCharacters;
			pDefaultCSCaseEntry.PriorityName.MinimumCharacters                      = tmpDefaultCSCaseEntry.PriorityName.MinimumCharacters;
			pDefaultCSCaseEntry.PriorityName.Value                                  = tmpDefaultCSCaseEntry.PriorityName.Value;
			pDefaultCSCaseEntry.PriorityName.Key                                    = tmpDefaultCSCaseEntry.PriorityName.Key;
			pDefaultCSCaseEntry.PriorityName.OptionListDefined                      = tmpDefaultCSCaseEntry.PriorityName.OptionListDefined;
			pDefaultCSCaseEntry.PriorityName.OptionListExclusive                    = tmpDefaultCSCaseEntry.PriorityName.OptionListExclusive;
			pDefaultCSCaseEntry.PriorityName.Mandatory                              = tmpDefaultCSCaseEntry.PriorityName.Mandatory;
			pDefaultCSCaseEntry.PriorityName.OptionListId                           = tmpDefaultCSCaseEntry.PriorityName.OptionListId;
			pDefaultCSCaseEntry.PriorityName.ResourceId                             = tmpDefaultCSCaseEntry.PriorityName.ResourceId;
			pDefaultCSCaseEntry.PriorityName.Modifiable                             = tmpDefaultCSCaseEntry.PriorityName.Modifiable;
			pDefaultCSCaseEntry.PriorityName.FieldLabel                             = tmpDefaultCSCaseEntry.PriorityName.FieldLabel;
			pDefaultCSCaseEntry.PriorityName.FieldName                              = tmpDefaultCSCaseEntry.PriorityName.FieldName;
			pDefaultCSCaseEntry.PriorityName.Tag                                    = tmpDefaultCSCaseEntry.PriorityName.Tag;

			// SeverityName block.
			pDefaultCSCaseEntry.SeverityName.MustBeUserOrGroupKey                   = tmpDefaultCSCaseEntry.SeverityName.MustBeUserOrGroupKey;
			pDefaultCSCaseEntry.SeverityName.MustBeUserKey                          = tmpDefaultCSCaseEntry.SeverityName.MustBeUserKey;
			pDefaultCSCaseEntry.SeverityName.MaximumCharacters                      = tmpDefaultCSCaseEntry.SeverityName.MaximumCharacters;
			pDefaultCSCaseEntry.SeverityName.MinimumCharacters                      = tmpDefaultCSCaseEntry.SeverityName.MinimumCharacters;
			pDefaultCSCaseEntry.SeverityName.Value                                  = tmpDefaultCSCaseEntry.SeverityName.Value;
			pDefaultCSCaseEntry.SeverityName.Key                                    = tmpDefaultCSCaseEntry.SeverityName.Key;
			pDefaultCSCaseEntry.SeverityName.OptionListDefined                      = tmpDefaultCSCaseEntry.SeverityName.OptionListDefined;
			pDefaultCSCaseEntry.SeverityName.OptionListExclusive                    = tmpDefaultCSCaseEntry.SeverityName.OptionListExclusive;
			pDefaultCSCaseEntry.SeverityName.Mandatory                              = tmpDefaultCSCaseEntry.SeverityName.Mandatory;
			pDefaultCSCaseEntry.SeverityName.OptionListId                           = tmpDefaultCSCaseEntry.SeverityName.OptionListId;
			pDefaultCSCaseEntry.SeverityName.ResourceId                             = tmpDefaultCSCaseEntry.SeverityName.ResourceId;
			pDefaultCSCaseEntry.SeverityName.Modifiable                             = tmpDefaultCSCaseEntry.SeverityName.Modifiable;
			pDefaultCSCaseEntry.SeverityName.FieldLabel                             = tmpDefaultCSCaseEntry.SeverityName.FieldLabel;
			pDefaultCSCaseEntry.SeverityName.FieldName                              = tmpDefaultCSCaseEntry.SeverityName.FieldName;
			pDefaultCSCaseEntry.SeverityName.Tag                                    = tmpDefaultCSCaseEntry.SeverityName.Tag;

			// StatusName block, the last per-field copy-back.
			pDefaultCSCaseEntry.StatusName.MustBeUserOrGroupKey                     = tmpDefaultCSCaseEntry.StatusName.MustBeUserOrGroupKey;
			pDefaultCSCaseEntry.StatusName.MustBeUserKey                            = tmpDefaultCSCaseEntry.StatusName.MustBeUserKey;
			pDefaultCSCaseEntry.StatusName.MaximumCharacters                        = tmpDefaultCSCaseEntry.StatusName.MaximumCharacters;
			pDefaultCSCaseEntry.StatusName.MinimumCharacters                        = tmpDefaultCSCaseEntry.StatusName.MinimumCharacters;
			pDefaultCSCaseEntry.StatusName.Value                                    = tmpDefaultCSCaseEntry.StatusName.Value;
			pDefaultCSCaseEntry.StatusName.Key                                      = tmpDefaultCSCaseEntry.StatusName.Key;
			pDefaultCSCaseEntry.StatusName.OptionListDefined                        = tmpDefaultCSCaseEntry.StatusName.OptionListDefined;
			pDefaultCSCaseEntry.StatusName.OptionListExclusive                      = tmpDefaultCSCaseEntry.StatusName.OptionListExclusive;
			pDefaultCSCaseEntry.StatusName.Mandatory                                = tmpDefaultCSCaseEntry.StatusName.Mandatory;
			pDefaultCSCaseEntry.StatusName.OptionListId                             = tmpDefaultCSCaseEntry.StatusName.OptionListId;
			pDefaultCSCaseEntry.StatusName.ResourceId                               = tmpDefaultCSCaseEntry.StatusName.ResourceId;
			pDefaultCSCaseEntry.StatusName.Modifiable                               = tmpDefaultCSCaseEntry.StatusName.Modifiable;
			pDefaultCSCaseEntry.StatusName.FieldLabel                               = tmpDefaultCSCaseEntry.StatusName.FieldLabel;
			pDefaultCSCaseEntry.StatusName.FieldName                                = tmpDefaultCSCaseEntry.StatusName.FieldName;
			pDefaultCSCaseEntry.StatusName.Tag                                      = tmpDefaultCSCaseEntry.StatusName.Tag;

			// Entry-level members follow the per-field blocks. DataMachineName and ParentKey are
			// never read from the client, so they only flow from server to client.
			pDefaultCSCaseEntry.DataMachineName                                     = tmpDefaultCSCaseEntry.DataMachineName;
			pDefaultCSCaseEntry.ParentKey                                           = tmpDefaultCSCaseEntry.ParentKey;
			// The entry key is returned last. A client that sent no key, which skipped ResetKey,
			// receives whatever key the server-side entry holds after SetDefaultCSCaseEntry.
			pDefaultCSCaseEntry.Key                                                 = tmpDefaultCSCaseEntry.Key;
		}
		catch ( MxException  xcpt) {
			// Failure path: bReturn becomes false. If the exception came from
			// SetDefaultCSCaseEntry or earlier, the ref entry is still exactly as the client sent
			// it.
			bReturn = false;

			// A new ErrorMessage is made for each failure. Its two strings come straight from the
			// exception's ErrorDetail and ErrorMessage, with no wrapping or logging here.
			errMsg = new ErrorMessage();
			errMsg.Detail = xcpt.ErrorDetail;
			errMsg.Message = xcpt.ErrorMessage;
		}


		// Single exit for both outcomes: true unless the MxException handler ran.
		return  bReturn;
	}
}
