/*
 * Extends AbEntry with name parts, position and company name, plus the same territory pair that
 * Company has. XmlInclude lets DefaultEntry travel wherever an Individual is declared.
 */
using System;
using Valraria.Data;

[Serializable]
[System.Xml.Serialization.XmlInclude(typeof(DefaultEntry))]
public class Individual : AbEntry
{

    public MxString MrMs = new MxString();
    public MxString FirstName = new MxString();
    public MxString MiddleName = new MxString();
    public MxString LastName = new MxString();
    public MxString Position = new MxString();
    public MxString Salutation = new MxString();
    public MxString CompanyName = new MxString();
    public MxString Territory = new MxString();
    public MxInteger TerritoryStatus = new MxInteger();
    
    public Individual()
	{

	}
}
