namespace Valraria.Employee.Dialogs.UDF
{
	/// <summary>
	/// The session name of an entry's user-defined fields (the external portal's UDFSessionID).
	/// </summary>
	public class UDFSessionID : Valraria.External.Dialogs.UDF.UDFSessionID
	{
	}
}
