using System;

namespace Valraria.Wireless
{
	/// <summary>
	/// Thrown by a page when the user lacks the right for what was asked; Global's error handler
	/// sends the user to the no-rights page with the message.
	/// </summary>
	public class NoRightsException : Exception
	{
		public NoRightsException(string message) : base(message)
		{
		}
	}
}
