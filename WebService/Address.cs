/*
 * Holds a postal address as separate Mx string fields, each created on construction; AbEntry
 * embeds one as CurrentAddress.
 */
using Valraria.Data;

public class Address : MxAbObject
{
    public MxString Description = new MxString();
    public MxString AddressLine1 = new MxString();
    public MxString AddressLine2 = new MxString();
    public MxString City = new MxString();
    public MxString StateProvince = new MxString();
    public MxString ZipCode = new MxString();
    public MxString Country = new MxString();
	public Address()
	{

	}
}
