/*
 * Root of the hierarchy; it contributes the Key string that every entity inherits and registers
 * MxAbObject as its known subtype.
 */
using System;
using System.Xml.Serialization;
using Valraria.Data;


[Serializable, XmlInclude(typeof(MxAbObject))]
public class MxObject
{
    #region Fields

    public string Key;
    #endregion
    #region Constructors

    public MxObject()
    {

    }

    #endregion
}
