using System;

namespace Valraria.Data
{
    /// <summary>
    /// A right of a user or a group: its kinds are SecurityPermissions, SecurityPrivilege,
    /// SecurityRole and SecurityPrinting. A plain Right names a stored right by its key only.
    /// </summary>
    public class Right : MxAbObject
    {
        public Right()

        {
        }
    }
}
