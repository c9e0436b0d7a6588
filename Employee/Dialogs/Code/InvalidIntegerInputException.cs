using System;

namespace Valraria.Employee
{
	/// <summary>
	/// A field that must hold a whole number was given something else; the message names the field.
	/// </summary>
	public class InvalidIntegerInputException : Exception
	{
		public InvalidIntegerInputException(string fieldName)
			: base("The " + fieldName + " must be a whole number.")
		{
		}
	}
}
