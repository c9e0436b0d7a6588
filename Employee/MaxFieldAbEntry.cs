using System;

namespace Valraria.Employee
{
	/// <summary>
	///		Subclass of MaxField.
	///		This class is used to distiguish between other MaxField objects and the AbEntry object(s).
	///		The ParameterString to be used in the SmartLookup
	/// </summary>
	public class MaxFieldAbEntry : MaxField
	{
		/// <summary>
		///		Constructor environment of the MaxFieldAbEntry class obj.
		/// </summary>
		/// <param name="FieldLabel">Name of the field object.</param>
		/// <param name="FieldName">Name of value used by the actual field object.</param>
		/// <param name="ParameterString">Parameter string created by the AbEntry object to be passed
		///		along to the SmartLookup</param>
		public MaxFieldAbEntry(string FieldLabel ,string FieldName, string ParameterString) : base (FieldLabel,FieldName)
		{
			// These flags mark the field as an address book key: not a date, never matched with a
			// LIKE, and looked up through the entry picker with the given parameter string.
			Type = 0;
			IsDate = false;
			NoLike = true;
			IsAbEntryKey = true;
			EntryPickerParameterString = ParameterString;
		}
	}
}
