namespace ASP
{
    /// <summary>
    /// The application class the pages name (their ApplicationInstance property); at run time ASP.NET compiles
    /// Global.asax into its own class of this name over Valraria.Wireless.Global.
    /// </summary>
    public class global_asax : Valraria.Wireless.Global
    {
    }
}
