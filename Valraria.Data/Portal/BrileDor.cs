namespace Valraria.Data
{
    /// <summary>
    /// Whether a template is its owner's only (1) or everyone's (0): the dashboards and key
    /// indicators that the dashboard generator (BrileDor) reads are templates of the library.
    /// </summary>
    public partial class TemplateDocument
    {
        public MxInteger Private = new MxInteger();
    }
}
