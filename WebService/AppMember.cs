/*
 * Holds display data for entries such as those in Appointment's Locations, Resources and Users
 * arrays, using plain fields that stay null or zero until set. The XmlInclude lets a User fill any
 * AppMember slot.
 */
using System;
using Valraria.Data;

[Serializable]
[System.Xml.Serialization.XmlInclude(typeof(User))]
public class AppMember : MxAbObject
{
    #region Fields

    public string Id;
    public string ColorRef;
    public int LegendCheck;
    public string DisplayRsvp;
    public string DisplayName;
    #endregion
    #region Constructors

    public AppMember()
    {

    }

    #endregion
}
