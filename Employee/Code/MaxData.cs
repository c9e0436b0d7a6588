namespace Valraria.Employee
{
	/// <summary>
	/// The portal helpers over the data library that the pages share (Valraria.Web.MaxData), as
	/// the Employee pages name them.
	/// </summary>
	public partial class MaxData : Valraria.Web.MaxData
	{
	}
}
