using System;

namespace Valraria.Data
{
    /// <summary>
    /// Something an appointment books: a resource (a projector, a car) or a location (a room),
    /// as Type says.
    /// </summary>
    public class Resource : MxAbObject
    {
        public MxString Name = new MxString();
        public ResourceType Type;

        public Resource()
        {
            Name.Mandatory = true;
        }
    }
}
