/*
 * Exposes a SOAP web method that reads the notes attached to one opportunity and returns them as
 * serializable copies. The call asks GetAddressBookMaster for the master object, opens an
 * opportunity access for the caller's login string, reads the note list for the given key, and
 * then copies each data-layer note field by field into a new web-side Note or DefaultNote. Success
 * is reported through the bool result and the notes through the ref array. An MxData.MxException
 * is turned into an ErrorMessage in the out parameter rather than leaving the method. Nothing is
 * kept between calls: each request builds its own access object.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Client = Valraria;
using MxData = Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	#region Extensions

	/// <summary>
	/// Returns true with ReturnValue holding one entry per item read, or false with errMsg filled
	/// when the data layer throws MxData.MxException. Other exception types are not caught here and
	/// leave the method. Because ReturnValue is a ref parameter, its incoming value survives when
	/// the failure comes before the new array is assigned.
	/// </summary>
	[WebMethod]
	public bool OpportunityAccessReadNoteList(
		string sLoginString, string sOpportunityKey, ref Note[] ReturnValue, out ErrorMessage errMsg)
	{
		// Starts as success, and only the MxException handler sets it to false. A run that
		// completes the loop therefore returns true even for an empty list, where Count 0 gives a
		// zero-length array.
		bool bReturnValue = true;
		// An out parameter must be assigned on every path before return. Setting it here also
		// means that a successful call reports null rather than an empty ErrorMessage.
		errMsg = null;

		// The try covers opening the access, the read and the whole copy loop. An MxException from
		// any of these steps lands in the same handler.
		try
		{
			// The master is fetched on each call rather than held in a field of this service
			// instance.
			MxData.AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
			// The login string is passed through unchanged. ReadNoteList below runs against the
			// access object created for that login.
			MxData.OpportunityAccess opportunityAccess
				= oAddressBookMaster.CreateOpportunityAccess(sLoginString);
			// This is set before ReadNoteList, so the read runs with this setting in place. The
			// FieldLabel members are still copied below, whatever values they hold.
			opportunityAccess.PopulateFieldLabels = false;

			// The opportunity key is passed unchanged. If an MxException is raised here,
			// ReturnValue stays as the caller sent it, because the new array is assigned only on
			// the next line.
			MxData.NoteList DataCollection = opportunityAccess.ReadNoteList(sOpportunityKey);

			// The output array is sized to the source count before copying, so output element i
			// always comes from source element i, null items included.
			ReturnValue = new Note[DataCollection.Count];
			// Nothing in the loop adds or removes items, so the loop visits exactly the items the
			// read returned.
			for(int index = 0; index < DataCollection.Count; index++)
			{
				// A null source item maps to a null slot instead of being skipped, which keeps the
				// positions aligned with the source list.
				if(null == DataCollection[index])
				{
					ReturnValue[index] = null;
					// The slot already holds null from the new array. Continue skips both copy
					// branches, which would otherwise dereference the null item.
					continue;
				}

				// This is an exact runtime type comparison, not an is check. Only items whose type
				// is MxData.DefaultNote itself take this branch; a class derived from it falls to
				// the else branch and is returned as a plain Note. For example, source items
				// [DefaultNote, null, subclass of DefaultNote] produce the output [DefaultNote,
				// null, Note].
				if(DataCollection[index].GetType() == typeof(MxData.DefaultNote))
				{
					// Creates the web-side DefaultNote, so the returned element keeps that runtime
					// type inside the Note[] array. Both casts in the following lines succeed: the
					// target was just created as a DefaultNote, and the source passed the exact
					// type test. The copy covers the same nine field groups plus Key as the else
					// branch, in the same order, and MxDateTimePattern comes from the static
					// MxData value rather than from the item. Writing to members such as
					// RecordId.Value needs the constructor to have created each nested field
					// object. A null one would throw NullReferenceException, which the MxException
					// handler does not catch.
					ReturnValue[index] = new DefaultNote();
					(ReturnValue[index] as DefaultNote).RecordId.Value
						= (DataCollection[index] as MxData.DefaultNote).RecordId.Value;
					(ReturnValue[index] as DefaultNote).RecordId.MaximumValue
						= (DataCollection[index] as MxData.DefaultNote).RecordId.MaximumValue;
					(ReturnValue[index] as DefaultNote).RecordId.MinimumValue
						= (DataCollection[index] as MxData.DefaultNote).RecordId.MinimumValue;
					(ReturnValue[index] as DefaultNote).RecordId.Key
						= (DataCollection[index] as MxData.DefaultNote).RecordId.Key;
					(ReturnValue[index] as DefaultNote).RecordId.OptionListDefined
						= (DataCollection[index] as MxData.DefaultNote).RecordId.OptionListDefined;
					(ReturnValue[index] as DefaultNote).RecordId.OptionListExclusive
						= (DataCollection[index] as MxData.DefaultNote).RecordId.OptionListExclusive;
					(ReturnValue[index] as DefaultNote).RecordId.Mandatory
						= (DataCollection[index] as MxData.DefaultNote).RecordId.Mandatory;
					(ReturnValue[index] as DefaultNote).RecordId.OptionListId
						= (DataCollection[index] as MxData.DefaultNote).RecordId.OptionListId;
					(ReturnValue[index] as DefaultNote).RecordId.ResourceId
						= (DataCollection[index] as MxData.DefaultNote).RecordId.ResourceId;
					(ReturnValue[index] as DefaultNote).RecordId.Modifiable
						= (DataCollection[index] as MxData.DefaultNote).RecordId.Modifiable;
					(ReturnValue[index] as DefaultNote).RecordId.FieldLabel
						= (DataCollection[index] as MxData.DefaultNote).RecordId.FieldLabel;
					(ReturnValue[index] as DefaultNote).RecordId.FieldName
						= (DataCollection[index] as MxData.DefaultNote).RecordId.FieldName;
					(ReturnValue[index] as DefaultNote).RecordId.Tag
						= (DataCollection[index] as MxData.DefaultNote).RecordId.Tag;
					(ReturnValue[index] as DefaultNote).Owner.MustBeUserOrGroupKey
						= (DataCollection[index] as MxData.DefaultNote).Owner.MustBeUserOrGroupKey;
					(ReturnValue[index] as DefaultNote).Owner.MustBeUserKey
						= (DataCollection[index] as MxData.DefaultNote).Owner.MustBeUserKey;
					(ReturnValue[index] as DefaultNote).Owner.MaximumCharacters
						= (DataCollection[index] as MxData.DefaultNote).Owner.MaximumCharacters;
					(ReturnValue[index] as DefaultNote).Owner.MinimumCharacters
						= (DataCollection[index] as MxData.DefaultNote).Owner.MinimumCharacters;
					(ReturnValue[index] as DefaultNote).Owner.Value
						= (DataCollection[index] as MxData.DefaultNote).Owner.Value;
					(ReturnValue[index] as DefaultNote).Owner.Key
						= (DataCollection[index] as MxData.DefaultNote).Owner.Key;
					(ReturnValue[index] as DefaultNote).Owner.OptionListDefined
						= (DataCollection[index] as MxData.DefaultNote).Owner.OptionListDefined;
					(ReturnValue[index] as DefaultNote).Owner.OptionListExclusive
						= (DataCollection[index] as MxData.DefaultNote).Owner.OptionListExclusive;
					(ReturnValue[index] as DefaultNote).Owner.Mandatory
						= (DataCollection[index] as MxData.DefaultNote).Owner.Mandatory;
					(ReturnValue[index] as DefaultNote).Owner.OptionListId
						= (DataCollection[index] as MxData.DefaultNote).Owner.OptionListId;
					(ReturnValue[index] as DefaultNote).Owner.ResourceId
						= (DataCollection[index] as MxData.DefaultNote).Owner.ResourceId;
					(ReturnValue[index] as DefaultNote).Owner.Modifiable
						= (DataCollection[index] as MxData.DefaultNote).Owner.Modifiable;
					(ReturnValue[index] as DefaultNote).Owner.FieldLabel
						= (DataCollection[index] as MxData.DefaultNote).Owner.FieldLabel;
					(ReturnValue[index] as DefaultNote).Owner.FieldName
						= (DataCollection[index] as MxData.DefaultNote).Owner.FieldName;
					(ReturnValue[index] as DefaultNote).Owner.Tag
						= (DataCollection[index] as MxData.DefaultNote).Owner.Tag;
					(ReturnValue[index] as DefaultNote).ReadAccess.MustBeUserOrGroupKey
						= (DataCollection[index] as MxData.DefaultNote).ReadAccess.MustBeUserOrGroupKey;
					(ReturnValue[index] as DefaultNote).ReadAccess.MustBeUserKey
						= (DataCollection[index] as MxData.DefaultNote).ReadAccess.MustBeUserKey;
					(ReturnValue[index] as DefaultNote).ReadAccess.MaximumCharacters
						= (DataCollection[index] as MxData.DefaultNote).ReadAccess.MaximumCharacters;
					(ReturnValue[index] as DefaultNote).ReadAccess.MinimumCharacters
						= (DataCollection[index] as MxData.DefaultNote).ReadAccess.MinimumCharacters;
					(ReturnValue[index] as DefaultNote).ReadAccess.Value
						= (DataCollection[index] as MxData.DefaultNote).ReadAccess.Value;
					(ReturnValue[index] as DefaultNote).ReadAccess.Key
						= (DataCollection[index] as MxData.DefaultNote).ReadAccess.Key;
					(ReturnValue[index] as DefaultNote).ReadAccess.OptionListDefined
						= (DataCollection[index] as MxData.DefaultNote).ReadAccess.OptionListDefined;
					(ReturnValue[index] as DefaultNote).ReadAccess.OptionListExclusive
						= (DataCollection[index] as MxData.DefaultNote).ReadAccess.OptionListExclusive;
					(ReturnValue[index] as DefaultNote).ReadAccess.Mandatory
						= (DataCollection[index] as MxData.DefaultNote).ReadAccess.Mandatory;
					(ReturnValue[index] as DefaultNote).ReadAccess.OptionListId
						= (DataCollection[index] as MxData.DefaultNote).ReadAccess.OptionListId;
					(ReturnValue[index] as DefaultNote).ReadAccess.ResourceId
						= (DataCollection[index] as MxData.DefaultNote).ReadAccess.ResourceId;
					(ReturnValue[index] as DefaultNote).ReadAccess.Modifiable
						= (DataCollection[index] as MxData.DefaultNote).ReadAccess.Modifiable;
					(ReturnValue[index] as DefaultNote).ReadAccess.FieldLabel
						= (DataCollection[index] as MxData.DefaultNote).ReadAccess.FieldLabel;
					(ReturnValue[index] as DefaultNote).ReadAccess.FieldName
						= (DataCollection[index] as MxData.DefaultNote).ReadAccess.FieldName;
					(ReturnValue[index] as DefaultNote).ReadAccess.Tag
						= (DataCollection[index] as MxData.DefaultNote).ReadAccess.Tag;
					(ReturnValue[index] as DefaultNote).Type.Value
						= (DataCollection[index] as MxData.DefaultNote).Type.Value;
					(ReturnValue[index] as DefaultNote).Type.MaximumValue
						= (DataCollection[index] as MxData.DefaultNote).Type.MaximumValue;
					(ReturnValue[index] as DefaultNote).Type.MinimumValue
						= (DataCollection[index] as MxData.DefaultNote).Type.MinimumValue;
					(ReturnValue[index] as DefaultNote).Type.Key
						= (DataCollection[index] as MxData.DefaultNote).Type.Key;
					(ReturnValue[index] as DefaultNote).Type.OptionListDefined
						= (DataCollection[index] as MxData.DefaultNote).Type.OptionListDefined;
					(ReturnValue[index] as DefaultNote).Type.OptionListExclusive
						= (DataCollection[index] as MxData.DefaultNote).Type.OptionListExclusive;
					(ReturnValue[index] as DefaultNote).Type.Mandatory
						= (DataCollection[index] as MxData.DefaultNote).Type.Mandatory;
					(ReturnValue[index] as DefaultNote).Type.OptionListId
						= (DataCollection[index] as MxData.DefaultNote).Type.OptionListId;
					(ReturnValue[index] as DefaultNote).Type.ResourceId
						= (DataCollection[index] as MxData.DefaultNote).Type.ResourceId;
					(ReturnValue[index] as DefaultNote).Type.Modifiable
						= (DataCollection[index] as MxData.DefaultNote).Type.Modifiable;
					(ReturnValue[index] as DefaultNote).Type.FieldLabel
						= (DataCollection[index] as MxData.DefaultNote).Type.FieldLabel;
					(ReturnValue[index] as DefaultNote).Type.FieldName
						= (DataCollection[index] as MxData.DefaultNote).Type.FieldName;
					(ReturnValue[index] as DefaultNote).Type.Tag
						= (DataCollection[index] as MxData.DefaultNote).Type.Tag;
					(ReturnValue[index] as DefaultNote).TypeName.MustBeUserOrGroupKey
						= (DataCollection[index] as MxData.DefaultNote).TypeName.MustBeUserOrGroupKey;
					(ReturnValue[index] as DefaultNote).TypeName.MustBeUserKey
						= (DataCollection[index] as MxData.DefaultNote).TypeName.MustBeUserKey;
					(ReturnValue[index] as DefaultNote).TypeName.MaximumCharacters
						= (DataCollection[index] as MxData.DefaultNote).TypeName.MaximumCharacters;
					(ReturnValue[index] as DefaultNote).TypeName.MinimumCharacters
						= (DataCollection[index] as MxData.DefaultNote).TypeName.MinimumCharacters;
					(ReturnValue[index] as DefaultNote).TypeName.Value
						= (DataCollection[index] as MxData.DefaultNote).TypeName.Value;
					(ReturnValue[index] as DefaultNote).TypeName.Key
						= (DataCollection[index] as MxData.DefaultNote).TypeName.Key;
					(ReturnValue[index] as DefaultNote).TypeName.OptionListDefined
						= (DataCollection[index] as MxData.DefaultNote).TypeName.OptionListDefined;
					(ReturnValue[index] as DefaultNote).TypeName.OptionListExclusive
						= (DataCollection[index] as MxData.DefaultNote).TypeName.OptionListExclusive;
					(ReturnValue[index] as DefaultNote).TypeName.Mandatory
						= (DataCollection[index] as MxData.DefaultNote).TypeName.Mandatory;
					(ReturnValue[index] as DefaultNote).TypeName.OptionListId
						= (DataCollection[index] as MxData.DefaultNote).TypeName.OptionListId;
					(ReturnValue[index] as DefaultNote).TypeName.ResourceId
						= (DataCollection[index] as MxData.DefaultNote).TypeName.ResourceId;
					(ReturnValue[index] as DefaultNote).TypeName.Modifiable
						= (DataCollection[index] as MxData.DefaultNote).TypeName.Modifiable;
					(ReturnValue[index] as DefaultNote).TypeName.FieldLabel
						= (DataCollection[index] as MxData.DefaultNote).TypeName.FieldLabel;
					(ReturnValue[index] as DefaultNote).TypeName.FieldName
						= (DataCollection[index] as MxData.DefaultNote).TypeName.FieldName;
					(ReturnValue[index] as DefaultNote).TypeName.Tag
						= (DataCollection[index] as MxData.DefaultNote).TypeName.Tag;
					(ReturnValue[index] as DefaultNote).DateTime.NullPossible
						= (DataCollection[index] as MxData.DefaultNote).DateTime.NullPossible;
					(ReturnValue[index] as DefaultNote).DateTime.TimeValue
						= (DataCollection[index] as MxData.DefaultNote).DateTime.TimeValue;
					(ReturnValue[index] as DefaultNote).DateTime.DateValue
						= (DataCollection[index] as MxData.DefaultNote).DateTime.DateValue;
					(ReturnValue[index] as DefaultNote).DateTime.Value
						= (DataCollection[index] as MxData.DefaultNote).DateTime.Value;
					(ReturnValue[index] as DefaultNote).DateTime.MxDateTimePattern
						= MxData.MxDateTime.MxDateTimePattern;
					(ReturnValue[index] as DefaultNote).DateTime.Key
						= (DataCollection[index] as MxData.DefaultNote).DateTime.Key;
					(ReturnValue[index] as DefaultNote).DateTime.OptionListDefined
						= (DataCollection[index] as MxData.DefaultNote).DateTime.OptionListDefined;
					(ReturnValue[index] as DefaultNote).DateTime.OptionListExclusive
						= (DataCollection[index] as MxData.DefaultNote).DateTime.OptionListExclusive;
					(ReturnValue[index] as DefaultNote).DateTime.Mandatory
						= (DataCollection[index] as MxData.DefaultNote).DateTime.Mandatory;
					(ReturnValue[index] as DefaultNote).DateTime.OptionListId
						= (DataCollection[index] as MxData.DefaultNote).DateTime.OptionListId;
					(ReturnValue[index] as DefaultNote).DateTime.ResourceId
						= (DataCollection[index] as MxData.DefaultNote).DateTime.ResourceId;
					(ReturnValue[index] as DefaultNote).DateTime.Modifiable
						= (DataCollection[index] as MxData.DefaultNote).DateTime.Modifiable;
					(ReturnValue[index] as DefaultNote).DateTime.FieldLabel
						= (DataCollection[index] as MxData.DefaultNote).DateTime.FieldLabel;
					(ReturnValue[index] as DefaultNote).DateTime.FieldName
						= (DataCollection[index] as MxData.DefaultNote).DateTime.FieldName;
					(ReturnValue[index] as DefaultNote).DateTime.Tag
						= (DataCollection[index] as MxData.DefaultNote).DateTime.Tag;
					(ReturnValue[index] as DefaultNote).Creator.MustBeUserOrGroupKey
						= (DataCollection[index] as MxData.DefaultNote).Creator.MustBeUserOrGroupKey;
					(ReturnValue[index] as DefaultNote).Creator.MustBeUserKey
						= (DataCollection[index] as MxData.DefaultNote).Creator.MustBeUserKey;
					(ReturnValue[index] as DefaultNote).Creator.MaximumCharacters
						= (DataCollection[index] as MxData.DefaultNote).Creator.MaximumCharacters;
					(ReturnValue[index] as DefaultNote).Creator.MinimumCharacters
						= (DataCollection[index] as MxData.DefaultNote).Creator.MinimumCharacters;
					(ReturnValue[index] as DefaultNote).Creator.Value
						= (DataCollection[index] as MxData.DefaultNote).Creator.Value;
					(ReturnValue[index] as DefaultNote).Creator.Key
						= (DataCollection[index] as MxData.DefaultNote).Creator.Key;
					(ReturnValue[index] as DefaultNote).Creator.OptionListDefined
						= (DataCollection[index] as MxData.DefaultNote).Creator.OptionListDefined;
					(ReturnValue[index] as DefaultNote).Creator.OptionListExclusive
						= (DataCollection[index] as MxData.DefaultNote).Creator.OptionListExclusive;
					(ReturnValue[index] as DefaultNote).Creator.Mandatory
						= (DataCollection[index] as MxData.DefaultNote).Creator.Mandatory;
					(ReturnValue[index] as DefaultNote).Creator.OptionListId
						= (DataCollection[index] as MxData.DefaultNote).Creator.OptionListId;
					(ReturnValue[index] as DefaultNote).Creator.ResourceId
						= (DataCollection[index] as MxData.DefaultNote).Creator.ResourceId;
					(ReturnValue[index] as DefaultNote).Creator.Modifiable
						= (DataCollection[index] as MxData.DefaultNote).Creator.Modifiable;
					(ReturnValue[index] as DefaultNote).Creator.FieldLabel
						= (DataCollection[index] as MxData.DefaultNote).Creator.FieldLabel;
					(ReturnValue[index] as DefaultNote).Creator.FieldName
						= (DataCollection[index] as MxData.DefaultNote).Creator.FieldName;
					(ReturnValue[index] as DefaultNote).Creator.Tag
						= (DataCollection[index] as MxData.DefaultNote).Creator.Tag;
					(ReturnValue[index] as DefaultNote).Category.MustBeUserOrGroupKey
						= (DataCollection[index] as MxData.DefaultNote).Category.MustBeUserOrGroupKey;
					(ReturnValue[index] as DefaultNote).Category.MustBeUserKey
						= (DataCollection[index] as MxData.DefaultNote).Category.MustBeUserKey;
					(ReturnValue[index] as DefaultNote).Category.MaximumCharacters
						= (DataCollection[index] as MxData.DefaultNote).Category.MaximumCharacters;
					(ReturnValue[index] as DefaultNote).Category.MinimumCharacters
						= (DataCollection[index] as MxData.DefaultNote).Category.MinimumCharacters;
					(ReturnValue[index] as DefaultNote).Category.Value
						= (DataCollection[index] as MxData.DefaultNote).Category.Value;
					(ReturnValue[index] as DefaultNote).Category.Key
						= (DataCollection[index] as MxData.DefaultNote).Category.Key;
					(ReturnValue[index] as DefaultNote).Category.OptionListDefined
						= (DataCollection[index] as MxData.DefaultNote).Category.OptionListDefined;
					(ReturnValue[index] as DefaultNote).Category.OptionListExclusive
						= (DataCollection[index] as MxData.DefaultNote).Category.OptionListExclusive;
					(ReturnValue[index] as DefaultNote).Category.Mandatory
						= (DataCollection[index] as MxData.DefaultNote).Category.Mandatory;
					(ReturnValue[index] as DefaultNote).Category.OptionListId
						= (DataCollection[index] as MxData.DefaultNote).Category.OptionListId;
					(ReturnValue[index] as DefaultNote).Category.ResourceId
						= (DataCollection[index] as MxData.DefaultNote).Category.ResourceId;
					(ReturnValue[index] as DefaultNote).Category.Modifiable
						= (DataCollection[index] as MxData.DefaultNote).Category.Modifiable;
					(ReturnValue[index] as DefaultNote).Category.FieldLabel
						= (DataCollection[index] as MxData.DefaultNote).Category.FieldLabel;
					(ReturnValue[index] as DefaultNote).Category.FieldName
						= (DataCollection[index] as MxData.DefaultNote).Category.FieldName;
					(ReturnValue[index] as DefaultNote).Category.Tag
						= (DataCollection[index] as MxData.DefaultNote).Category.Tag;
					(ReturnValue[index] as DefaultNote).Text.MustBeUserOrGroupKey
						= (DataCollection[index] as MxData.DefaultNote).Text.MustBeUserOrGroupKey;
					(ReturnValue[index] as DefaultNote).Text.MustBeUserKey
						= (DataCollection[index] as MxData.DefaultNote).Text.MustBeUserKey;
					(ReturnValue[index] as DefaultNote).Text.MaximumCharacters
						= (DataCollection[index] as MxData.DefaultNote).Text.MaximumCharacters;
					(ReturnValue[index] as DefaultNote).Text.MinimumCharacters
						= (DataCollection[index] as MxData.DefaultNote).Text.MinimumCharacters;
					(ReturnValue[index] as DefaultNote).Text.Value
						= (DataCollection[index] as MxData.DefaultNote).Text.Value;
					(ReturnValue[index] as DefaultNote).Text.Key
						= (DataCollection[index] as MxData.DefaultNote).Text.Key;
					(ReturnValue[index] as DefaultNote).Text.OptionListDefined
						= (DataCollection[index] as MxData.DefaultNote).Text.OptionListDefined;
					(ReturnValue[index] as DefaultNote).Text.OptionListExclusive
						= (DataCollection[index] as MxData.DefaultNote).Text.OptionListExclusive;
					(ReturnValue[index] as DefaultNote).Text.Mandatory
						= (DataCollection[index] as MxData.DefaultNote).Text.Mandatory;
					(ReturnValue[index] as DefaultNote).Text.OptionListId
						= (DataCollection[index] as MxData.DefaultNote).Text.OptionListId;
					(ReturnValue[index] as DefaultNote).Text.ResourceId
						= (DataCollection[index] as MxData.DefaultNote).Text.ResourceId;
					(ReturnValue[index] as DefaultNote).Text.Modifiable
						= (DataCollection[index] as MxData.DefaultNote).Text.Modifiable;
					(ReturnValue[index] as DefaultNote).Text.FieldLabel
						= (DataCollection[index] as MxData.DefaultNote).Text.FieldLabel;
					(ReturnValue[index] as DefaultNote).Text.FieldName
						= (DataCollection[index] as MxData.DefaultNote).Text.FieldName;
					(ReturnValue[index] as DefaultNote).Text.Tag
						= (DataCollection[index] as MxData.DefaultNote).Text.Tag;
					(ReturnValue[index] as DefaultNote).Key
						= (DataCollection[index] as MxData.DefaultNote).Key;
				}
				else
				{
					// Every non-null item that is not exactly MxData.DefaultNote, including
					// subclasses of it, becomes a plain Note. Its properties are read through the
					// list indexer's type, so only members visible on that type are copied.
					ReturnValue[index] = new Note();
					// RecordId carries Value together with MaximumValue and MinimumValue, the same
					// shape that Type uses further down. The nested field object on the new Note
					// is filled member by member rather than replaced.
					ReturnValue[index].RecordId.Value
						= DataCollection[index].RecordId.Value;
					// The range bounds travel with the value, so the returned field states the
					// limits the data layer reported. This method itself never compares Value
					// against them.
					ReturnValue[index].RecordId.MaximumValue
						= DataCollection[index].RecordId.MaximumValue;
					ReturnValue[index].RecordId.MinimumValue
						= DataCollection[index].RecordId.MinimumValue;
					// Key, OptionListDefined, OptionListExclusive, Mandatory, OptionListId,
					// ResourceId, Modifiable, FieldLabel, FieldName and Tag form a common tail.
					// Every field group below copies this tail in the same order.
					ReturnValue[index].RecordId.Key
						= DataCollection[index].RecordId.Key;
					ReturnValue[index].RecordId.OptionListDefined
						= DataCollection[index].RecordId.OptionListDefined;
					// OptionListDefined and OptionListExclusive are copied as separate flags
					// alongside OptionListId. No relation between them is enforced here, so
					// whatever combination the data layer reports reaches the client unchanged.
					ReturnValue[index].RecordId.OptionListExclusive
						= DataCollection[index].RecordId.OptionListExclusive;
					ReturnValue[index].RecordId.Mandatory
						= DataCollection[index].RecordId.Mandatory;
					// OptionListId and ResourceId are passed through as plain values. This method
					// does not resolve them to any list or resource.
					ReturnValue[index].RecordId.OptionListId
						= DataCollection[index].RecordId.OptionListId;
					ReturnValue[index].RecordId.ResourceId
						= DataCollection[index].RecordId.ResourceId;
					// Modifiable and Mandatory are copied per field object, so each of the nine
					// groups carries its own flags instead of one flag for the whole note.
					ReturnValue[index].RecordId.Modifiable
						= DataCollection[index].RecordId.Modifiable;
					ReturnValue[index].RecordId.FieldLabel
						= DataCollection[index].RecordId.FieldLabel;
					// FieldLabel and FieldName are copied together. With PopulateFieldLabels set
					// to false before the read, FieldLabel carries whatever the data layer leaves
					// in it under that setting.
					ReturnValue[index].RecordId.FieldName
						= DataCollection[index].RecordId.FieldName;
					ReturnValue[index].RecordId.Tag
						= DataCollection[index].RecordId.Tag;
					// Owner starts the character-based shape that ReadAccess, TypeName, Creator,
					// Category and Text share. In that shape, two key constraints
					// (MustBeUserOrGroupKey and MustBeUserKey) and a MinimumCharacters to
					// MaximumCharacters length range come before Value.
					ReturnValue[index].Owner.MustBeUserOrGroupKey
						= DataCollection[index].Owner.MustBeUserOrGroupKey;
					ReturnValue[index].Owner.MustBeUserKey
						= DataCollection[index].Owner.MustBeUserKey;
					ReturnValue[index].Owner.MaximumCharacters
						= DataCollection[index].Owner.MaximumCharacters;
					ReturnValue[index].Owner.MinimumCharacters
						= DataCollection[index].Owner.MinimumCharacters;
					// Value is copied after the length bounds, but nothing here compares them. A
					// Value outside MinimumCharacters to MaximumCharacters passes through as the
					// data layer gave it.
					ReturnValue[index].Owner.Value
						= DataCollection[index].Owner.Value;
					ReturnValue[index].Owner.Key
						= DataCollection[index].Owner.Key;
					ReturnValue[index].Owner.OptionListDefined
						= DataCollection[index].Owner.OptionListDefined;
					ReturnValue[index].Owner.OptionListExclusive
						= DataCollection[index].Owner.OptionListExclusive;
					ReturnValue[index].Owner.Mandatory
						= DataCollection[index].Owner.Mandatory;
					ReturnValue[index].Owner.OptionListId
						= DataCollection[index].Owner.OptionListId;
					ReturnValue[index].Owner.ResourceId
						= DataCollection[index].Owner.ResourceId;
					ReturnValue[index].Owner.Modifiable
						= DataCollection[index].Owner.Modifiable;
					ReturnValue[index].Owner.FieldLabel
						= DataCollection[index].Owner.FieldLabel;
					ReturnValue[index].Owner.FieldName
						= DataCollection[index].Owner.FieldName;
					ReturnValue[index].Owner.Tag
						= DataCollection[index].Owner.Tag;
					// ReadAccess repeats the Owner shape member for member. A member added to that
					// shape reaches the client only if it is assigned in each of the six character
					// groups in both branches.
					ReturnValue[index].ReadAccess.MustBeUserOrGroupKey
						= DataCollection[index].ReadAccess.MustBeUserOrGroupKey;
					ReturnValue[index].ReadAccess.MustBeUserKey
						= DataCollection[index].ReadAccess.MustBeUserKey;
					ReturnValue[index].ReadAccess.MaximumCharacters
						= DataCollection[index].ReadAccess.MaximumCharacters;
					ReturnValue[index].ReadAccess.MinimumCharacters
						= DataCollection[index].ReadAccess.MinimumCharacters;
					// No filtering by ReadAccess happens in this method. Every item the read
					// returned appears in the output at its own index, and ReadAccess.Value is
					// only copied.
					ReturnValue[index].ReadAccess.Value
						= DataCollection[index].ReadAccess.Value;
					ReturnValue[index].ReadAccess.Key
						= DataCollection[index].ReadAccess.Key;
					ReturnValue[index].ReadAccess.OptionListDefined
						= DataCollection[index].ReadAccess.OptionListDefined;
					ReturnValue[index].ReadAccess.OptionListExclusive
						= DataCollection[index].ReadAccess.OptionListExclusive;
					ReturnValue[index].ReadAccess.Mandatory
						= DataCollection[index].ReadAccess.Mandatory;
					ReturnValue[index].ReadAccess.OptionListId
						= DataCollection[index].ReadAccess.OptionListId;
					ReturnValue[index].ReadAccess.ResourceId
						= DataCollection[index].ReadAccess.ResourceId;
					ReturnValue[index].ReadAccess.Modifiable
						= DataCollection[index].ReadAccess.Modifiable;
					ReturnValue[index].ReadAccess.FieldLabel
						= DataCollection[index].ReadAccess.FieldLabel;
					ReturnValue[index].ReadAccess.FieldName
						= DataCollection[index].ReadAccess.FieldName;
					ReturnValue[index].ReadAccess.Tag
						= DataCollection[index].ReadAccess.Tag;
					// Type uses the RecordId range shape (Value, MaximumValue, MinimumValue)
					// rather than the character shape.
					ReturnValue[index].Type.Value
						= DataCollection[index].Type.Value;
					ReturnValue[index].Type.MaximumValue
						= DataCollection[index].Type.MaximumValue;
					ReturnValue[index].Type.MinimumValue
						= DataCollection[index].Type.MinimumValue;
					ReturnValue[index].Type.Key
						= DataCollection[index].Type.Key;
					ReturnValue[index].Type.OptionListDefined
						= DataCollection[index].Type.OptionListDefined;
					ReturnValue[index].Type.OptionListExclusive
						= DataCollection[index].Type.OptionListExclusive;
					ReturnValue[index].Type.Mandatory
						= DataCollection[index].Type.Mandatory;
					ReturnValue[index].Type.OptionListId
						= DataCollection[index].Type.OptionListId;
					ReturnValue[index].Type.ResourceId
						= DataCollection[index].Type.ResourceId;
					ReturnValue[index].Type.Modifiable
						= DataCollection[index].Type.Modifiable;
					ReturnValue[index].Type.FieldLabel
						= DataCollection[index].Type.FieldLabel;
					ReturnValue[index].Type.FieldName
						= DataCollection[index].Type.FieldName;
					ReturnValue[index].Type.Tag
						= DataCollection[index].Type.Tag;
					// TypeName uses the character shape, so the type is carried twice: once in
					// range form under Type and once in character form here.
					ReturnValue[index].TypeName.MustBeUserOrGroupKey
						= DataCollection[index].TypeName.MustBeUserOrGroupKey;
					ReturnValue[index].TypeName.MustBeUserKey
						= DataCollection[index].TypeName.MustBeUserKey;
					ReturnValue[index].TypeName.MaximumCharacters
						= DataCollection[index].TypeName.MaximumCharacters;
					ReturnValue[index].TypeName.MinimumCharacters
						= DataCollection[index].TypeName.MinimumCharacters;
					// TypeName.Value is copied independently of Type.Value. This method does not
					// check that the two agree.
					ReturnValue[index].TypeName.Value
						= DataCollection[index].TypeName.Value;
					ReturnValue[index].TypeName.Key
						= DataCollection[index].TypeName.Key;
					ReturnValue[index].TypeName.OptionListDefined
						= DataCollection[index].TypeName.OptionListDefined;
					ReturnValue[index].TypeName.OptionListExclusive
						= DataCollection[index].TypeName.OptionListExclusive;
					ReturnValue[index].TypeName.Mandatory
						= DataCollection[index].TypeName.Mandatory;
					ReturnValue[index].TypeName.OptionListId
						= DataCollection[index].TypeName.OptionListId;
					ReturnValue[index].TypeName.ResourceId
						= DataCollection[index].TypeName.ResourceId;
					ReturnValue[index].TypeName.Modifiable
						= DataCollection[index].TypeName.Modifiable;
					ReturnValue[index].TypeName.FieldLabel
						= DataCollection[index].TypeName.FieldLabel;
					ReturnValue[index].TypeName.FieldName
						= DataCollection[index].TypeName.FieldName;
					ReturnValue[index].TypeName.Tag
						= DataCollection[index].TypeName.Tag;
					// DateTime has its own shape: NullPossible, then TimeValue and DateValue, then
					// the combined Value, followed by the common tail.
					ReturnValue[index].DateTime.NullPossible
						= DataCollection[index].DateTime.NullPossible;
					ReturnValue[index].DateTime.TimeValue
						= DataCollection[index].DateTime.TimeValue;
					ReturnValue[index].DateTime.DateValue
						= DataCollection[index].DateTime.DateValue;
					// TimeValue, DateValue and Value are each copied straight from the item.
					// Nothing here rebuilds one of them from the others.
					ReturnValue[index].DateTime.Value
						= DataCollection[index].DateTime.Value;
					// The pattern comes from the static MxData.MxDateTime.MxDateTimePattern, not
					// from the item. Every returned note, from either branch, therefore carries
					// the same pattern.
					ReturnValue[index].DateTime.MxDateTimePattern
						= MxData.MxDateTime.MxDateTimePattern;
					// From Key onward, the DateTime group copies the common tail like the other
					// field groups.
					ReturnValue[index].DateTime.Key
						= DataCollection[index].DateTime.Key;
					ReturnValue[index].DateTime.OptionListDefined
						= DataCollection[index].DateTime.OptionListDefined;
					ReturnValue[index].DateTime.OptionListExclusive
						= DataCollection[index].DateTime.OptionListExclusive;
					ReturnValue[index].DateTime.Mandatory
						= DataCollection[index].DateTime.Mandatory;
					ReturnValue[index].DateTime.OptionListId
						= DataCollection[index].DateTime.OptionListId;
					ReturnValue[index].DateTime.ResourceId
						= DataCollection[index].DateTime.ResourceId;
					ReturnValue[index].DateTime.Modifiable
						= DataCollection[index].DateTime.Modifiable;
					ReturnValue[index].DateTime.FieldLabel
						= DataCollection[index].DateTime.FieldLabel;
					ReturnValue[index].DateTime.FieldName
						= DataCollection[index].DateTime.FieldName;
					ReturnValue[index].DateTime.Tag
						= DataCollection[index].DateTime.Tag;
					// Creator uses the same character shape as Owner and is copied in the same
					// member order.
					ReturnValue[index].Creator.MustBeUserOrGroupKey
						= DataCollection[index].Creator.MustBeUserOrGroupKey;
					ReturnValue[index].Creator.MustBeUserKey
						= DataCollection[index].Creator.MustBeUserKey;
					ReturnValue[index].Creator.MaximumCharacters
						= DataCollection[index].Creator.MaximumCharacters;
					ReturnValue[index].Creator.MinimumCharacters
						= DataCollection[index].Creator.MinimumCharacters;
					// Creator.Value and Owner.Value are copied as separate fields. No relation
					// between them is checked here.
					ReturnValue[index].Creator.Value
						= DataCollection[index].Creator.Value;
					ReturnValue[index].Creator.Key
						= DataCollection[index].Creator.Key;
					ReturnValue[index].Creator.OptionListDefined
						= DataCollection[index].Creator.OptionListDefined;
					ReturnValue[index].Creator.OptionListExclusive
						= DataCollection[index].Creator.OptionListExclusive;
					ReturnValue[index].Creator.Mandatory
						= DataCollection[index].Creator.Mandatory;
					ReturnValue[index].Creator.OptionListId
						= DataCollection[index].Creator.OptionListId;
					ReturnValue[index].Creator.ResourceId
						= DataCollection[index].Creator.ResourceId;
					ReturnValue[index].Creator.Modifiable
						= DataCollection[index].Creator.Modifiable;
					ReturnValue[index].Creator.FieldLabel
						= DataCollection[index].Creator.FieldLabel;
					ReturnValue[index].Creator.FieldName
						= DataCollection[index].Creator.FieldName;
					ReturnValue[index].Creator.Tag
						= DataCollection[index].Creator.Tag;
					// Category follows the same character shape and member order as Owner and
					// Creator.
					ReturnValue[index].Category.MustBeUserOrGroupKey
						= DataCollection[index].Category.MustBeUserOrGroupKey;
					ReturnValue[index].Category.MustBeUserKey
						= DataCollection[index].Category.MustBeUserKey;
					ReturnValue[index].Category.MaximumCharacters
						= DataCollection[index].Category.MaximumCharacters;
					ReturnValue[index].Category.MinimumCharacters
						= DataCollection[index].Category.MinimumCharacters;
					ReturnValue[index].Category.Value
						= DataCollection[index].Category.Value;
					ReturnValue[index].Category.Key
						= DataCollection[index].Category.Key;
					ReturnValue[index].Category.OptionListDefined
						= DataCollection[index].Category.OptionListDefined;
					ReturnValue[index].Category.OptionListExclusive
						= DataCollection[index].Category.OptionListExclusive;
					ReturnValue[index].Category.Mandatory
						= DataCollection[index].Category.Mandatory;
					ReturnValue[index].Category.OptionListId
						= DataCollection[index].Category.OptionListId;
					ReturnValue[index].Category.ResourceId
						= DataCollection[index].Category.ResourceId;
					ReturnValue[index].Category.Modifiable
						= DataCollection[index].Category.Modifiable;
					ReturnValue[index].Category.FieldLabel
						= DataCollection[index].Category.FieldLabel;
					ReturnValue[index].Category.FieldName
						= DataCollection[index].Category.FieldName;
					ReturnValue[index].Category.Tag
						= DataCollection[index].Category.Tag;
					// Text is the last field group. As with the others, its Value is passed
					// through with no length check in this method.
					ReturnValue[index].Text.MustBeUserOrGroupKey
						= DataCollection[index].Text.MustBeUserOrGroupKey;
					ReturnValue[index].Text.MustBeUserKey
						= DataCollection[index].Text.MustBeUserKey;
					ReturnValue[index].Text.MaximumCharacters
						= DataCollection[index].Text.MaximumCharacters;
					ReturnValue[index].Text.MinimumCharacters
						= DataCollection[index].Text.MinimumCharacters;
					ReturnValue[index].Text.Value
						= DataCollection[index].Text.Value;
					ReturnValue[index].Text.Key
						= DataCollection[index].Text.Key;
					ReturnValue[index].Text.OptionListDefined
						= DataCollection[index].Text.OptionListDefined;
					ReturnValue[index].Text.OptionListExclusive
						= DataCollection[index].Text.OptionListExclusive;
					ReturnValue[index].Text.Mandatory
						= DataCollection[index].Text.Mandatory;
					ReturnValue[index].Text.OptionListId
						= DataCollection[index].Text.OptionListId;
					ReturnValue[index].Text.ResourceId
						= DataCollection[index].Text.ResourceId;
					ReturnValue[index].Text.Modifiable
						= DataCollection[index].Text.Modifiable;
					ReturnValue[index].Text.FieldLabel
						= DataCollection[index].Text.FieldLabel;
					ReturnValue[index].Text.FieldName
						= DataCollection[index].Text.FieldName;
					ReturnValue[index].Text.Tag
						= DataCollection[index].Text.Tag;
					// The note's own Key is copied last. It is separate from the Key member of
					// each field object copied above.
					ReturnValue[index].Key
						= DataCollection[index].Key;
				}
			}
		}
		catch(MxData.MxException mxException)
		{
			// Marks the call as failed. If the exception arises inside the loop, ReturnValue
			// already holds the new array, and the slots filled so far stay as they are.
			bReturnValue = false;
			// A fresh ErrorMessage is created for each failure. On a successful return, errMsg is
			// still the null set at the start.
			errMsg = new ErrorMessage();
			// Detail and Message come from the exception's own ErrorDetail and ErrorMessage
			// members, not from Exception.Message.
			errMsg.Detail = mxException.ErrorDetail;
			errMsg.Message = mxException.ErrorMessage;
		}

		// This is the single exit point. The result is true unless the MxException handler ran.
		return bReturnValue;
	}

	#endregion


}
