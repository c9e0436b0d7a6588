namespace Valraria.External.StaticClasses
{
	/// <summary>
	/// Holds the parameter kinds for email pages.
	/// </summary>
	public class Email
	{

		/// <summary>
		/// What is we have reveived on parameters: 0 keys, 1 key or list of keys.
		/// We can received person's ID or person's ID and email. Accordingly - different actions to do
		/// </summary>
		public enum EmailParameterType
		{
			NothingSelected	= 0	,
			OneKey				, 
			BunchOfKeys			,
			KeyAndEmail			
		};


		public Email()
		{
		}
	}
}
