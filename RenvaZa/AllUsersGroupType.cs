/*
 * Defines the "All Users" group type, whose grouping criterion is an empty string for every user
 * passed in.
 */
using System;

using Valraria.Web.UI;
using Valraria.Web.UI.MultiUser;
using Valraria.Data;

namespace RenvaZa
{
    public class AllUsersGroupType : MultiUserGroupType
    {
        public AllUsersGroupType()
            : base(MultiUserGroupEnum.AllUsers, "All Users")
        { }
        protected override string UserGroupCriteria(OptionListUser user)
        {
            return String.Empty;
        }
    }
}
