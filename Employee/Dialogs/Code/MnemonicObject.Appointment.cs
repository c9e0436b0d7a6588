namespace Valraria.Employee
{
	/// <summary>
	/// The kinds of record an appointment can be made for, by the values ObjectType.GetObjectType gives.
	/// A household and an action-plan activity template are no stored kind of their own here, so those
	/// two take values no key gives.
	/// </summary>
	public enum MnemonicObject
	{
		CSCase = ObjectType.CsCase,
		Opportunity = ObjectType.Opportunity,
		Campaign = ObjectType.Campaign,
		Company = ObjectType.Company,
		Contact = ObjectType.Contact,
		Individual = ObjectType.Individual,
		Household = 100,
		ActivityTemplate = 101
	}
}
