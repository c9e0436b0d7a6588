using System;

namespace Valraria.Wireless
{
	/// <summary>
	/// Input a form can't save; the page shows its message to the user.
	/// </summary>
	public class InputDataException : Exception
	{
		public InputDataException(string message) : base(message)
		{
		}
	}
}
