/*
 * Empty class with only a parameterless constructor; it holds no data.
 */
using System.Xml.Serialization;

public class MxFieldInfo
{
    public MxFieldInfo()
    {
    }
}
