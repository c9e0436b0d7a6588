/*
 * Extends AbEntry with company name and territory fields.
 */
using Valraria.Data;

public class Company : AbEntry
{
    public MxString CompanyName = new MxString();
    public MxString Territory = new MxString();
    public MxInteger TerritoryStatus = new MxInteger();
	public Company()
	{

	}
}
