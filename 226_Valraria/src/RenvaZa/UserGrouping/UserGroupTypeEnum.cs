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
        Group = 3
    }
}
