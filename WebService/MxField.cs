/*
 * Base class of the Mx field wrappers, holding the metadata they share, such as key, option list,
 * label and flags.
 */
using System;
using System.Xml.Serialization;

/// <summary>
/// XmlInclude lets XmlSerializer handle any listed subclass held in a field typed MxField, such as
/// UdfDefinition.Field.
/// </summary>
[Serializable]
[XmlInclude(typeof(MxString))]
[XmlInclude(typeof(MxInteger))]
[XmlInclude(typeof(MxBoolean))]
[XmlInclude(typeof(MxDouble))]
[XmlInclude(typeof(MxDateTime))]
[XmlInclude(typeof(MxLong))]
[XmlInclude(typeof(MxTable))]
public class MxField
{
    public string Key;
    public bool OptionListDefined = false;
    public bool OptionListExclusive = false;
    public bool Mandatory = false;
    public int OptionListId = 0;
    public string ResourceId;
    public bool Modifiable;
    public string FieldLabel = null;
    public string FieldName = null;
    public object Tag;
}
