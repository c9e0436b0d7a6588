/*
 * Base team with name, id and type; XmlInclude covers SalesTeam and MarketingTeam.
 */
using System;
using System.Xml.Serialization;

[Serializable]
[XmlInclude(typeof(SalesTeam))]
[XmlInclude(typeof(MarketingTeam))]
public class Team : MxAbObject
{
    public MxString Name = new MxString();
    public int TeamId;
    public int Type;
}
