namespace ASP
{
	/// <summary>
	/// The name the pages give the application class (their ApplicationInstance properties, which
	/// nothing reads): the class ASP.NET compiles from Global.asax, over Valraria.External.Global.
	/// </summary>
	public class global_asax : Valraria.External.Global
	{
	}
}
