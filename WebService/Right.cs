/*
 * Base type with no members of its own. Its XmlInclude attributes register four security subtypes,
 * so any of them can travel wherever a Right is declared.
 */
using System;
[Serializable]
[System.Xml.Serialization.XmlInclude(typeof(SecurityRole))]
[System.Xml.Serialization.XmlInclude(typeof(SecurityPrivilege))]
[System.Xml.Serialization.XmlInclude(typeof(SecurityPermissions))]
[System.Xml.Serialization.XmlInclude(typeof(SecurityPrinting))]

public class Right : MxAbObject
{
    #region Constructors

    public Right()
        
    {

    }

    #endregion
}
