/*
 * Builds a default key field definition in the Valraria Data component and returns a copy of it
 * through a SOAP web method, as the web service's own KeyFieldDefinition value object filled
 * property by property. This is one part of the partial ValrariaWebServiceData class. Control runs
 * straight through: construct the source object, copy its scalar properties, copy its Items
 * collection into an Option array, then choose a branch by the exact runtime type of its Field and
 * rebuild that field as the matching web-side type. No state is shared between calls, since each
 * call works only on locals and its two out parameters. A Valraria.Data.MxException raised during
 * the copy becomes a false result with a filled ErrorMessage, and other exceptions are not caught
 * here.
 */
using System;
using System.Web;
using System.Web.Services;
using Valraria.Data;
using System.Xml.Serialization;
using System.Web.Services.Protocols;

/// <summary>
/// Defines the WebMethods which call the corresponding methods in the
/// Valraria Data component. 
///
/// 1. For each new Valraria Data Web Method x a new method with the signature
///         public bool x
/// must be added to this class.
/// 2. For each value object defined in the Valraria Data class hierarchy and
/// required as parameters for the valraria WebMethods, a new Value Object class
/// must be defined in the App_Code directory of the ValrariaWebServiceData 
/// application. The name of this new Value Object class is equal to the name 
/// of the valraria value object.
/// 
/// </summary>
/// 
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	#region WEBMETHODS 
	/// <summary>creates a new KeyFieldDefinition object</summary>
	/// <param name="NewKeyFieldDefinition">newly created KeyFieldDefinition object </param>

	/// <param name="errMsg">error information in case of an error</param>
	/// <returns>true if no errors occur, false otherwise</returns>
	[WebMethod] 
	public bool CreateNewKeyFieldDefinition(out KeyFieldDefinition NewKeyFieldDefinition,out ErrorMessage errMsg)
	{
		// ret stays true unless the catch block below runs, so the boolean result reports only
		// whether an MxException occurred, not whether every property was copied.
		bool ret = true;
		// C# requires both out parameters to be definitely assigned before the method returns, so
		// they are set to null before the try block; errMsg therefore stays null on the success
		// path.
		NewKeyFieldDefinition = null;
		errMsg = null;
		// The try covers the whole copy, so an MxException from the constructor or from any
		// property read stops the copy at that point. NewKeyFieldDefinition may then already refer
		// to a partly filled object, so callers should test the return value rather than the out
		// object.
		try
			{
		// The source object comes only from the parameterless constructor. The values returned are
		// whatever a new Valraria.Data KeyFieldDefinition holds after construction, and no stored
		// definition is looked up here.
		Valraria.Data.KeyFieldDefinition newKeyFieldDefinitionTemp = new Valraria.Data.KeyFieldDefinition();
		// The target is the unqualified web-side KeyFieldDefinition type, not the Valraria.Data
		// one. Only properties copied by hand below reach the caller, so a property added to the
		// data class stays invisible to clients until a matching assignment is added here.
		NewKeyFieldDefinition = new KeyFieldDefinition();
		// Each assignment reads a source property and writes the target property of the same name.
		// A property missing on either side is a compile error, so the two classes have to be
		// changed in step.
		NewKeyFieldDefinition.KeyFieldSortValue = newKeyFieldDefinitionTemp.KeyFieldSortValue;
		NewKeyFieldDefinition.CodeId = newKeyFieldDefinitionTemp.CodeId;
		NewKeyFieldDefinition.AnnuallyRecurringNoYear = newKeyFieldDefinitionTemp.AnnuallyRecurringNoYear;
		NewKeyFieldDefinition.AnnuallyRecurringWithYear = newKeyFieldDefinitionTemp.AnnuallyRecurringWithYear;
		NewKeyFieldDefinition.MaximumCharacters = newKeyFieldDefinitionTemp.MaximumCharacters;
		NewKeyFieldDefinition.Encrypted = newKeyFieldDefinitionTemp.Encrypted;
		NewKeyFieldDefinition.AlternateSortValue = newKeyFieldDefinitionTemp.AlternateSortValue;
		NewKeyFieldDefinition.UserClass = newKeyFieldDefinitionTemp.UserClass;
		NewKeyFieldDefinition.UserInt = newKeyFieldDefinitionTemp.UserInt;
																// Items is copied from a collection with a Count
																// into a fixed-size Option array of the same length.
																// For example, a source with 3 items gives an array
																// of length 3, filled at indexes 0, 1 and 2. A Count
																// of 0 gives an empty array rather than null.
																NewKeyFieldDefinition.Items=new Option[newKeyFieldDefinitionTemp.Items.Count];
																for(int i=0;i<newKeyFieldDefinitionTemp.Items.Count;i++){
																	// Each element is a new Option, so the array holds
																	// copies of the seven listed properties rather than
																	// references to the source items; properties not
																	// listed here are not transferred.
																	NewKeyFieldDefinition.Items[i]=new Option();

																	NewKeyFieldDefinition.Items[i].Inactive = newKeyFieldDefinitionTemp.Items[i].Inactive;
																	NewKeyFieldDefinition.Items[i].AlternateSortValue = newKeyFieldDefinitionTemp.Items[i].AlternateSortValue;
																	NewKeyFieldDefinition.Items[i].FieldValue = newKeyFieldDefinitionTemp.Items[i].FieldValue;
																	NewKeyFieldDefinition.Items[i].DisplayValue = newKeyFieldDefinitionTemp.Items[i].DisplayValue;
																	NewKeyFieldDefinition.Items[i].InternalOptionListId = newKeyFieldDefinitionTemp.Items[i].InternalOptionListId;
																	NewKeyFieldDefinition.Items[i].OptionListId = newKeyFieldDefinitionTemp.Items[i].OptionListId;
																	NewKeyFieldDefinition.Items[i].Key=newKeyFieldDefinitionTemp.Items[i].Key;
																	} 
																	
		// TypeId and DataType are copied as plain values. Nothing here checks that DataType agrees
		// with the runtime type of Field, and that runtime type alone chooses the branch further
		// down.
		NewKeyFieldDefinition.TypeId = newKeyFieldDefinitionTemp.TypeId;
		NewKeyFieldDefinition.DataType = newKeyFieldDefinitionTemp.DataType;
		NewKeyFieldDefinition.Owner = newKeyFieldDefinitionTemp.Owner;
		NewKeyFieldDefinition.Key = newKeyFieldDefinitionTemp.Key;
		NewKeyFieldDefinition.Folder = newKeyFieldDefinitionTemp.Folder;
		NewKeyFieldDefinition.SingleSelect = newKeyFieldDefinitionTemp.SingleSelect;
		NewKeyFieldDefinition.Inactive = newKeyFieldDefinitionTemp.Inactive;
		NewKeyFieldDefinition.InInactiveFolder = newKeyFieldDefinitionTemp.InInactiveFolder;
		NewKeyFieldDefinition.Mandatory = newKeyFieldDefinitionTemp.Mandatory;
		NewKeyFieldDefinition.Modifiable = newKeyFieldDefinitionTemp.Modifiable;
		NewKeyFieldDefinition.FieldName = newKeyFieldDefinitionTemp.FieldName;
		NewKeyFieldDefinition.Tag = newKeyFieldDefinitionTemp.Tag;
		// Field is tested for null first because every later test calls Field.GetType(), which
		// throws a NullReferenceException on a null reference.
		if(newKeyFieldDefinitionTemp.Field==null)
		{   
			// A null source field gives a null target field, so callers must allow
			// KeyFieldDefinition.Field to be null.
			NewKeyFieldDefinition.Field=null;
		}
		else

		if(newKeyFieldDefinitionTemp.Field.GetType() == typeof(Valraria.Data.MxInteger))
		{
			// Each test compares GetType() with typeof for equality, so only the exact runtime
			// type matches. A subclass of MxInteger would not enter this branch and goes on to the
			// final else. Here a fresh web-side MxInteger receives the value, its minimum and
			// maximum, and the properties common to every field type, each read through a cast of
			// the source field.
			NewKeyFieldDefinition.Field = new MxInteger();
			((MxInteger)NewKeyFieldDefinition.Field).Value=((Valraria.Data.MxInteger)newKeyFieldDefinitionTemp.Field).Value;
			((MxInteger)NewKeyFieldDefinition.Field).MaximumValue=((Valraria.Data.MxInteger)newKeyFieldDefinitionTemp.Field).MaximumValue;
			((MxInteger)NewKeyFieldDefinition.Field).MinimumValue=((Valraria.Data.MxInteger)newKeyFieldDefinitionTemp.Field).MinimumValue;
			((MxInteger)NewKeyFieldDefinition.Field).Key=((Valraria.Data.MxInteger)newKeyFieldDefinitionTemp.Field).Key;
			((MxInteger)NewKeyFieldDefinition.Field).OptionListDefined=((Valraria.Data.MxInteger)newKeyFieldDefinitionTemp.Field).OptionListDefined;
			((MxInteger)NewKeyFieldDefinition.Field).OptionListExclusive=((Valraria.Data.MxInteger)newKeyFieldDefinitionTemp.Field).OptionListExclusive;
			((MxInteger)NewKeyFieldDefinition.Field).Mandatory=((Valraria.Data.MxInteger)newKeyFieldDefinitionTemp.Field).Mandatory;
			((MxInteger)NewKeyFieldDefinition.Field).OptionListId=((Valraria.Data.MxInteger)newKeyFieldDefinitionTemp.Field).OptionListId;
			((MxInteger)NewKeyFieldDefinition.Field).ResourceId=((Valraria.Data.MxInteger)newKeyFieldDefinitionTemp.Field).ResourceId;
			((MxInteger)NewKeyFieldDefinition.Field).Modifiable=((Valraria.Data.MxInteger)newKeyFieldDefinitionTemp.Field).Modifiable;
			((MxInteger)NewKeyFieldDefinition.Field).FieldLabel=((Valraria.Data.MxInteger)newKeyFieldDefinitionTemp.Field).FieldLabel;
			((MxInteger)NewKeyFieldDefinition.Field).FieldName=((Valraria.Data.MxInteger)newKeyFieldDefinitionTemp.Field).FieldName;
			((MxInteger)NewKeyFieldDefinition.Field).Tag=((Valraria.Data.MxInteger)newKeyFieldDefinitionTemp.Field).Tag;
		}
		else
		if(newKeyFieldDefinitionTemp.Field.GetType() == typeof(Valraria.Data.MxString))
		{
			// For an MxString source field, this is the second test to match. A new MxString is
			// created and 15 properties are copied: first the character limits and the two key
			// restrictions, then the properties common to every field type.
			NewKeyFieldDefinition.Field = new MxString();
			((MxString)NewKeyFieldDefinition.Field).MustBeUserOrGroupKey=((Valraria.Data.MxString)newKeyFieldDefinitionTemp.Field).MustBeUserOrGroupKey;
			((MxString)NewKeyFieldDefinition.Field).MustBeUserKey=((Valraria.Data.MxString)newKeyFieldDefinitionTemp.Field).MustBeUserKey;
			((MxString)NewKeyFieldDefinition.Field).MaximumCharacters=((Valraria.Data.MxString)newKeyFieldDefinitionTemp.Field).MaximumCharacters;
			((MxString)NewKeyFieldDefinition.Field).MinimumCharacters=((Valraria.Data.MxString)newKeyFieldDefinitionTemp.Field).MinimumCharacters;
			((MxString)NewKeyFieldDefinition.Field).Value=((Valraria.Data.MxString)newKeyFieldDefinitionTemp.Field).Value;
			((MxString)NewKeyFieldDefinition.Field).Key=((Valraria.Data.MxString)newKeyFieldDefinitionTemp.Field).Key;
			((MxString)NewKeyFieldDefinition.Field).OptionListDefined=((Valraria.Data.MxString)newKeyFieldDefinitionTemp.Field).OptionListDefined;
			((MxString)NewKeyFieldDefinition.Field).OptionListExclusive=((Valraria.Data.MxString)newKeyFieldDefinitionTemp.Field).OptionListExclusive;
			((MxString)NewKeyFieldDefinition.Field).Mandatory=((Valraria.Data.MxString)newKeyFieldDefinitionTemp.Field).Mandatory;
			((MxString)NewKeyFieldDefinition.Field).OptionListId=((Valraria.Data.MxString)newKeyFieldDefinitionTemp.Field).OptionListId;
			((MxString)NewKeyFieldDefinition.Field).ResourceId=((Valraria.Data.MxString)newKeyFieldDefinitionTemp.Field).ResourceId;
			((MxString)NewKeyFieldDefinition.Field).Modifiable=((Valraria.Data.MxString)newKeyFieldDefinitionTemp.Field).Modifiable;
			((MxString)NewKeyFieldDefinition.Field).FieldLabel=((Valraria.Data.MxString)newKeyFieldDefinitionTemp.Field).FieldLabel;
			((MxString)NewKeyFieldDefinition.Field).FieldName=((Valraria.Data.MxString)newKeyFieldDefinitionTemp.Field).FieldName;
			((MxString)NewKeyFieldDefinition.Field).Tag=((Valraria.Data.MxString)newKeyFieldDefinitionTemp.Field).Tag;
		}
		else
		if(newKeyFieldDefinitionTemp.Field.GetType() == typeof(Valraria.Data.MxBoolean))
		{
			// Apart from the common field properties, Value is the only property copied for
			// MxBoolean; no range or length limits are involved.
			NewKeyFieldDefinition.Field = new MxBoolean();
			((MxBoolean)NewKeyFieldDefinition.Field).Value=((Valraria.Data.MxBoolean)newKeyFieldDefinitionTemp.Field).Value;
			((MxBoolean)NewKeyFieldDefinition.Field).Key=((Valraria.Data.MxBoolean)newKeyFieldDefinitionTemp.Field).Key;
			((MxBoolean)NewKeyFieldDefinition.Field).OptionListDefined=((Valraria.Data.MxBoolean)newKeyFieldDefinitionTemp.Field).OptionListDefined;
			((MxBoolean)NewKeyFieldDefinition.Field).OptionListExclusive=((Valraria.Data.MxBoolean)newKeyFieldDefinitionTemp.Field).OptionListExclusive;
			((MxBoolean)NewKeyFieldDefinition.Field).Mandatory=((Valraria.Data.MxBoolean)newKeyFieldDefinitionTemp.Field).Mandatory;
			((MxBoolean)NewKeyFieldDefinition.Field).OptionListId=((Valraria.Data.MxBoolean)newKeyFieldDefinitionTemp.Field).OptionListId;
			((MxBoolean)NewKeyFieldDefinition.Field).ResourceId=((Valraria.Data.MxBoolean)newKeyFieldDefinitionTemp.Field).ResourceId;
			((MxBoolean)NewKeyFieldDefinition.Field).Modifiable=((Valraria.Data.MxBoolean)newKeyFieldDefinitionTemp.Field).Modifiable;
			((MxBoolean)NewKeyFieldDefinition.Field).FieldLabel=((Valraria.Data.MxBoolean)newKeyFieldDefinitionTemp.Field).FieldLabel;
			((MxBoolean)NewKeyFieldDefinition.Field).FieldName=((Valraria.Data.MxBoolean)newKeyFieldDefinitionTemp.Field).FieldName;
			((MxBoolean)NewKeyFieldDefinition.Field).Tag=((Valraria.Data.MxBoolean)newKeyFieldDefinitionTemp.Field).Tag;
		}
		else
		if(newKeyFieldDefinitionTemp.Field.GetType() == typeof(Valraria.Data.MxDouble))
		{
			// MxDouble adds DecimalPlaces and a minimum and maximum to Value and the common
			// properties.
			NewKeyFieldDefinition.Field = new MxDouble();
			((MxDouble)NewKeyFieldDefinition.Field).DecimalPlaces=((Valraria.Data.MxDouble)newKeyFieldDefinitionTemp.Field).DecimalPlaces;
			((MxDouble)NewKeyFieldDefinition.Field).MaximumValue=((Valraria.Data.MxDouble)newKeyFieldDefinitionTemp.Field).MaximumValue;
			((MxDouble)NewKeyFieldDefinition.Field).MinimumValue=((Valraria.Data.MxDouble)newKeyFieldDefinitionTemp.Field).MinimumValue;
			((MxDouble)NewKeyFieldDefinition.Field).Value=((Valraria.Data.MxDouble)newKeyFieldDefinitionTemp.Field).Value;
			((MxDouble)NewKeyFieldDefinition.Field).Key=((Valraria.Data.MxDouble)newKeyFieldDefinitionTemp.Field).Key;
			((MxDouble)NewKeyFieldDefinition.Field).OptionListDefined=((Valraria.Data.MxDouble)newKeyFieldDefinitionTemp.Field).OptionListDefined;
			((MxDouble)NewKeyFieldDefinition.Field).OptionListExclusive=((Valraria.Data.MxDouble)newKeyFieldDefinitionTemp.Field).OptionListExclusive;
			((MxDouble)NewKeyFieldDefinition.Field).Mandatory=((Valraria.Data.MxDouble)newKeyFieldDefinitionTemp.Field).Mandatory;
			((MxDouble)NewKeyFieldDefinition.Field).OptionListId=((Valraria.Data.MxDouble)newKeyFieldDefinitionTemp.Field).OptionListId;
			((MxDouble)NewKeyFieldDefinition.Field).ResourceId=((Valraria.Data.MxDouble)newKeyFieldDefinitionTemp.Field).ResourceId;
			((MxDouble)NewKeyFieldDefinition.Field).Modifiable=((Valraria.Data.MxDouble)newKeyFieldDefinitionTemp.Field).Modifiable;
			((MxDouble)NewKeyFieldDefinition.Field).FieldLabel=((Valraria.Data.MxDouble)newKeyFieldDefinitionTemp.Field).FieldLabel;
			((MxDouble)NewKeyFieldDefinition.Field).FieldName=((Valraria.Data.MxDouble)newKeyFieldDefinitionTemp.Field).FieldName;
			((MxDouble)NewKeyFieldDefinition.Field).Tag=((Valraria.Data.MxDouble)newKeyFieldDefinitionTemp.Field).Tag;
		}
		else
		if(newKeyFieldDefinitionTemp.Field.GetType() == typeof(Valraria.Data.MxDateTime))
		{
			// MxDateTimePattern is the one value here not read from the source instance. It is
			// reached through the type name Valraria.Data.MxDateTime, so every returned date field
			// receives the same pattern whatever the source object holds. NullPossible, TimeValue,
			// DateValue and Value are copied from the instance as usual.
			NewKeyFieldDefinition.Field = new MxDateTime();
			((MxDateTime)NewKeyFieldDefinition.Field).NullPossible=((Valraria.Data.MxDateTime)newKeyFieldDefinitionTemp.Field).NullPossible;
			((MxDateTime)NewKeyFieldDefinition.Field).TimeValue=((Valraria.Data.MxDateTime)newKeyFieldDefinitionTemp.Field).TimeValue;
			((MxDateTime)NewKeyFieldDefinition.Field).DateValue=((Valraria.Data.MxDateTime)newKeyFieldDefinitionTemp.Field).DateValue;
			((MxDateTime)NewKeyFieldDefinition.Field).Value=((Valraria.Data.MxDateTime)newKeyFieldDefinitionTemp.Field).Value;
			((MxDateTime)NewKeyFieldDefinition.Field).MxDateTimePattern=Valraria.Data.MxDateTime.MxDateTimePattern;
			((MxDateTime)NewKeyFieldDefinition.Field).Key=((Valraria.Data.MxDateTime)newKeyFieldDefinitionTemp.Field).Key;
			((MxDateTime)NewKeyFieldDefinition.Field).OptionListDefined=((Valraria.Data.MxDateTime)newKeyFieldDefinitionTemp.Field).OptionListDefined;
			((MxDateTime)NewKeyFieldDefinition.Field).OptionListExclusive=((Valraria.Data.MxDateTime)newKeyFieldDefinitionTemp.Field).OptionListExclusive;
			((MxDateTime)NewKeyFieldDefinition.Field).Mandatory=((Valraria.Data.MxDateTime)newKeyFieldDefinitionTemp.Field).Mandatory;
			((MxDateTime)NewKeyFieldDefinition.Field).OptionListId=((Valraria.Data.MxDateTime)newKeyFieldDefinitionTemp.Field).OptionListId;
			((MxDateTime)NewKeyFieldDefinition.Field).ResourceId=((Valraria.Data.MxDateTime)newKeyFieldDefinitionTemp.Field).ResourceId;
			((MxDateTime)NewKeyFieldDefinition.Field).Modifiable=((Valraria.Data.MxDateTime)newKeyFieldDefinitionTemp.Field).Modifiable;
			((MxDateTime)NewKeyFieldDefinition.Field).FieldLabel=((Valraria.Data.MxDateTime)newKeyFieldDefinitionTemp.Field).FieldLabel;
			((MxDateTime)NewKeyFieldDefinition.Field).FieldName=((Valraria.Data.MxDateTime)newKeyFieldDefinitionTemp.Field).FieldName;
			((MxDateTime)NewKeyFieldDefinition.Field).Tag=((Valraria.Data.MxDateTime)newKeyFieldDefinitionTemp.Field).Tag;
		}
		else
		if(newKeyFieldDefinitionTemp.Field.GetType() == typeof(Valraria.Data.MxLong))
		{
			// MxLong is handled like MxInteger: minimum, maximum, Value and the common properties,
			// each read through a cast to Valraria.Data.MxLong.
			NewKeyFieldDefinition.Field = new MxLong();
			((MxLong)NewKeyFieldDefinition.Field).MaximumValue=((Valraria.Data.MxLong)newKeyFieldDefinitionTemp.Field).MaximumValue;
			((MxLong)NewKeyFieldDefinition.Field).MinimumValue=((Valraria.Data.MxLong)newKeyFieldDefinitionTemp.Field).MinimumValue;
			((MxLong)NewKeyFieldDefinition.Field).Value=((Valraria.Data.MxLong)newKeyFieldDefinitionTemp.Field).Value;
			((MxLong)NewKeyFieldDefinition.Field).Key=((Valraria.Data.MxLong)newKeyFieldDefinitionTemp.Field).Key;
			((MxLong)NewKeyFieldDefinition.Field).OptionListDefined=((Valraria.Data.MxLong)newKeyFieldDefinitionTemp.Field).OptionListDefined;
			((MxLong)NewKeyFieldDefinition.Field).OptionListExclusive=((Valraria.Data.MxLong)newKeyFieldDefinitionTemp.Field).OptionListExclusive;
			((MxLong)NewKeyFieldDefinition.Field).Mandatory=((Valraria.Data.MxLong)newKeyFieldDefinitionTemp.Field).Mandatory;
			((MxLong)NewKeyFieldDefinition.Field).OptionListId=((Valraria.Data.MxLong)newKeyFieldDefinitionTemp.Field).OptionListId;
			((MxLong)NewKeyFieldDefinition.Field).ResourceId=((Valraria.Data.MxLong)newKeyFieldDefinitionTemp.Field).ResourceId;
			((MxLong)NewKeyFieldDefinition.Field).Modifiable=((Valraria.Data.MxLong)newKeyFieldDefinitionTemp.Field).Modifiable;
			((MxLong)NewKeyFieldDefinition.Field).FieldLabel=((Valraria.Data.MxLong)newKeyFieldDefinitionTemp.Field).FieldLabel;
			((MxLong)NewKeyFieldDefinition.Field).FieldName=((Valraria.Data.MxLong)newKeyFieldDefinitionTemp.Field).FieldName;
			((MxLong)NewKeyFieldDefinition.Field).Tag=((Valraria.Data.MxLong)newKeyFieldDefinitionTemp.Field).Tag;
		}
		else
		if(newKeyFieldDefinitionTemp.Field.GetType() == typeof(Valraria.Data.MxTable))
		{
			// An MxTable field carries its own Items collection. It is copied into a new Option
			// array in the same way as the definition's Items above, so a table with 2 items
			// yields an Option array of length 2.
			NewKeyFieldDefinition.Field = new MxTable();
																((MxTable)NewKeyFieldDefinition.Field).Items=new Option[((Valraria.Data.MxTable)newKeyFieldDefinitionTemp.Field).Items.Count];
																// Each Option gets the same seven properties as in
																// the earlier loop over the definition's Items, and
																// the two loops should stay alike when Option gains
																// or loses a property.
																for(int i=0;i<((Valraria.Data.MxTable)newKeyFieldDefinitionTemp.Field).Items.Count;i++){
																	((MxTable)NewKeyFieldDefinition.Field).Items[i]=new Option();

																	((MxTable)NewKeyFieldDefinition.Field).Items[i].Inactive = ((Valraria.Data.MxTable)newKeyFieldDefinitionTemp.Field).Items[i].Inactive;
																	((MxTable)NewKeyFieldDefinition.Field).Items[i].AlternateSortValue = ((Valraria.Data.MxTable)newKeyFieldDefinitionTemp.Field).Items[i].AlternateSortValue;
																	((MxTable)NewKeyFieldDefinition.Field).Items[i].FieldValue = ((Valraria.Data.MxTable)newKeyFieldDefinitionTemp.Field).Items[i].FieldValue;
																	((MxTable)NewKeyFieldDefinition.Field).Items[i].DisplayValue = ((Valraria.Data.MxTable)newKeyFieldDefinitionTemp.Field).Items[i].DisplayValue;
																	((MxTable)NewKeyFieldDefinition.Field).Items[i].InternalOptionListId = ((Valraria.Data.MxTable)newKeyFieldDefinitionTemp.Field).Items[i].InternalOptionListId;
																	((MxTable)NewKeyFieldDefinition.Field).Items[i].OptionListId = ((Valraria.Data.MxTable)newKeyFieldDefinitionTemp.Field).Items[i].OptionListId;
																	((MxTable)NewKeyFieldDefinition.Field).Items[i].Key=((Valraria.Data.MxTable)newKeyFieldDefinitionTemp.Field).Items[i].Key;
																	} 
																	
			// From here the common properties are assigned through NewKeyFieldDefinition.Field
			// without a cast, because they are reachable through the declared type of Field; only
			// the source side still needs the MxTable cast.
			NewKeyFieldDefinition.Field.Key=((Valraria.Data.MxTable)newKeyFieldDefinitionTemp.Field).Key;
			NewKeyFieldDefinition.Field.OptionListDefined=((Valraria.Data.MxTable)newKeyFieldDefinitionTemp.Field).OptionListDefined;
			NewKeyFieldDefinition.Field.OptionListExclusive=((Valraria.Data.MxTable)newKeyFieldDefinitionTemp.Field).OptionListExclusive;
			NewKeyFieldDefinition.Field.Mandatory=((Valraria.Data.MxTable)newKeyFieldDefinitionTemp.Field).Mandatory;
			NewKeyFieldDefinition.Field.OptionListId=((Valraria.Data.MxTable)newKeyFieldDefinitionTemp.Field).OptionListId;
			NewKeyFieldDefinition.Field.ResourceId=((Valraria.Data.MxTable)newKeyFieldDefinitionTemp.Field).ResourceId;
			NewKeyFieldDefinition.Field.Modifiable=((Valraria.Data.MxTable)newKeyFieldDefinitionTemp.Field).Modifiable;
			NewKeyFieldDefinition.Field.FieldLabel=((Valraria.Data.MxTable)newKeyFieldDefinitionTemp.Field).FieldLabel;
			NewKeyFieldDefinition.Field.FieldName=((Valraria.Data.MxTable)newKeyFieldDefinitionTemp.Field).FieldName;
			NewKeyFieldDefinition.Field.Tag=((Valraria.Data.MxTable)newKeyFieldDefinitionTemp.Field).Tag;
		}
		else
		{   
			// This is the fallback for any non-null field whose exact type matched none of the
			// tests above. No new field object is created here, so the common properties are
			// written onto whatever object NewKeyFieldDefinition.Field already holds after the
			// KeyFieldDefinition constructor ran. No type-specific property is copied.
			NewKeyFieldDefinition.Field.Key=newKeyFieldDefinitionTemp.Field.Key;
			NewKeyFieldDefinition.Field.OptionListDefined=newKeyFieldDefinitionTemp.Field.OptionListDefined;
			NewKeyFieldDefinition.Field.OptionListExclusive=newKeyFieldDefinitionTemp.Field.OptionListExclusive;
			NewKeyFieldDefinition.Field.Mandatory=newKeyFieldDefinitionTemp.Field.Mandatory;
			NewKeyFieldDefinition.Field.OptionListId=newKeyFieldDefinitionTemp.Field.OptionListId;
			NewKeyFieldDefinition.Field.ResourceId=newKeyFieldDefinitionTemp.Field.ResourceId;
			NewKeyFieldDefinition.Field.Modifiable=newKeyFieldDefinitionTemp.Field.Modifiable;
			NewKeyFieldDefinition.Field.FieldLabel=newKeyFieldDefinitionTemp.Field.FieldLabel;
			NewKeyFieldDefinition.Field.FieldName=newKeyFieldDefinitionTemp.Field.FieldName;
			NewKeyFieldDefinition.Field.Tag=newKeyFieldDefinitionTemp.Field.Tag;
		}

		}
			
			catch (Valraria.Data.MxException e)
			{
				// Only Valraria.Data.MxException is handled; any other exception type propagates
				// out of the web method unchanged. In this case the result becomes false and a new
				// ErrorMessage carries the exception's details back to the caller.
				ret=false;
				// errMsg is created only here, so a non-null errMsg always comes with a false
				// result.
				errMsg=new ErrorMessage();
				// ErrorDetail and ErrorMessage are passed through from the exception unchanged; no
				// text is added or translated on the service side.
				errMsg.Detail=e.ErrorDetail;
				errMsg.Message=e.ErrorMessage;
			}
		// This is the only return. It yields true with NewKeyFieldDefinition set and errMsg null,
		// or false with errMsg filled and NewKeyFieldDefinition possibly only partly filled.
		return ret; 
	}
	#endregion
}
