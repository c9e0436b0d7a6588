using Valraria.Data;

namespace RenvaZa.UserGrouping
{
    /// <summary>
    /// The type of user group.
    /// </summary>
    public enum UserGroupTypeEnum
    {
        /// <summary>
        /// None is 0, the default value of an unassigned field of this type.
        /// </summary>
        None = 0,
        Department = 1,
        Division = 2,
        Group = 3,
        /// <summary>
        /// The group of users with neither department nor division, whose users stand at the top
        /// of a user tree (WebAdmin's Preferences reads it under this name).
        /// </summary>
        Folder = None
    }
}
