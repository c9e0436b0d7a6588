/*
 * UdfSetup subtype with no added members, listed in UdfSetup's XmlInclude.
 */
using System.Xml.Serialization;

public class UdfSetupFolder : UdfSetup
{
    
}
