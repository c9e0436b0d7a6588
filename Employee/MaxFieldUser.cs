using System;
using Valraria.Data;

namespace Valraria.Employee
{
	/// <summary>
	/// Object that allows us to mark a field as an MX data type and not just and MX string
	/// field.
	/// </summary>
	public class MaxFieldUser : MaxField
	{
		public Valraria.Data.MxField mxField;
		
		public MaxFieldUser(string FieldLabel ,string FieldName, Valraria.Data.MxField mxfield) : base (FieldLabel,FieldName)
		{
			mxField = mxfield;
			// Type 2 marks the field as carrying an MxField instead of a plain string value.
			Type = 2;
		}

		public MaxFieldUser(string FieldLabel ,string FieldName, Valraria.Data.MxField mxfield, bool DoMakeRange) : base (FieldLabel,FieldName)
		{
			mxField = mxfield;
			Type = 2;
			// Only this overload sets DoMakeRangeFromPrevious; the other leaves the base default.
			DoMakeRangeFromPrevious = DoMakeRange;
		}
	}	
}
