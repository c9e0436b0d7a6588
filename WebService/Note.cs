/*
 * Holds a note record with owner, read access, type code and name, timestamp, category and text,
 * all Mx fields created on construction. XmlInclude lets DefaultNote travel wherever a Note is
 * declared.
 */
using System;
using Valraria.Data;

[Serializable]
[System.Xml.Serialization.XmlInclude(typeof(DefaultNote))]
public class Note : MxAbObject
{
    public MxInteger RecordId = new MxInteger();
    public MxString Owner = new MxString();
    public MxString ReadAccess = new MxString();
    public MxInteger Type = new MxInteger();
    public MxString TypeName = new MxString();
    public MxDateTime DateTime = new MxDateTime();
    public MxString Creator = new MxString();
    public MxString Category = new MxString();
    public MxString Text = new MxString();

	public Note()
	{

    }
}
