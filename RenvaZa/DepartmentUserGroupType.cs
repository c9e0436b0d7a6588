/*
 * Defines the "Departments" group type, which gives each user's sDepartment value to the base
 * class as that user's grouping criterion.
 */
using Valraria.Web.UI.MultiUser;
using Valraria.Data;

namespace RenvaZa
{
    public class DepartmentUserGroupType : MultiUserGroupType
    {
        public DepartmentUserGroupType()
            : base(MultiUserGroupEnum.Department, "Departments")
        { }
        protected override string UserGroupCriteria(OptionListUser user)
        {
            return user.sDepartment;
        }
    }
}
