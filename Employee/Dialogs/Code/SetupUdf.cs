namespace Valraria.Employee.Comparers
{
	/// <summary>
	/// User-defined field setups by name (the shared RenvaZa comparer).
	/// </summary>
	public class UdfSetupComparer : RenvaZa.Comparers.UdfSetupComparer
	{
	}
}
