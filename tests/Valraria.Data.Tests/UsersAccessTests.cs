using System;
using System.Linq;
using Xunit;

namespace Valraria.Data.Tests
{
    /// <summary>
    /// The rules of users, groups and rights: how a user's effective rights combine its own with
    /// its groups', membership changes, who may change rights, and the errors.
    /// </summary>
    [Collection("library")]
    public class UsersAccessTests
    {
        readonly LibraryFixture library;
        readonly MxStore store;
        readonly UserAccess users;
        readonly GroupAccess groups;
        readonly RightAccess rights;

        public UsersAccessTests(LibraryFixture library)
        {
            this.library = library;
            store = MxSession.Find(library.LoginString).Store;
            users = library.Master.CreateUserAccess(library.LoginString);
            groups = library.Master.CreateGroupAccess(library.LoginString);
            rights = library.Master.CreateRightAccess(library.LoginString);
        }

        string NewUser(string password = null)
        {
            User user = new User();
            user.UserId.Value = "U" + Guid.NewGuid().ToString("N").Substring(0, 8);
            store.Insert(user);
            if (password != null)
                AddressBookMaster.SetPassword(store, user, password);
            return user.Key;
        }

        string NewGroup()
        {
            Group group = new Group();
            group.Name.Value = "G" + Guid.NewGuid().ToString("N");
            groups.Insert(group);
            return group.Key;
        }

        static SecurityPrivilege Privilege(RightCodePrivileges code, RightValues access)
        {
            return new SecurityPrivilege { RightCode = code, Access = access };
        }

        static RightValues Effective(RightList list, RightCodePrivileges code)
        {
            return list.OfType<SecurityPrivilege>().Single(p => p.RightCode == code).Access;
        }

        [Fact]
        public void A_users_own_grant_or_deny_decides_else_a_groups_deny_beats_a_groups_grant()
        {
            string user = NewUser(), granting = NewGroup(), denying = NewGroup();
            groups.AddGroupMember(granting, user);
            groups.AddGroupMember(denying, user);
            groups.CreateGroupRights(granting, new RightList { Privilege(RightCodePrivileges.AllowExport, RightValues.Grant),
                Privilege(RightCodePrivileges.AllowImport, RightValues.Grant), Privilege(RightCodePrivileges.AllowTransfer, RightValues.Grant) });
            groups.CreateGroupRights(denying, new RightList { Privilege(RightCodePrivileges.AllowImport, RightValues.Deny),
                Privilege(RightCodePrivileges.AllowTransfer, RightValues.Deny) });
            rights.Insert(user, Privilege(RightCodePrivileges.AllowTransfer, RightValues.Grant));

            RightList effective = users.GetUserRights(user);
            Assert.Equal(RightValues.Grant, Effective(effective, RightCodePrivileges.AllowExport));      // a group grants
            Assert.Equal(RightValues.Deny, Effective(effective, RightCodePrivileges.AllowImport));       // a group's deny wins
            Assert.Equal(RightValues.Grant, Effective(effective, RightCodePrivileges.AllowTransfer));    // the user's own wins
            Assert.Equal(RightValues.Deny, Effective(effective, RightCodePrivileges.AllowGlobalEdit));   // nobody grants
            User read = users.GetUser(user);
            Assert.True(read.Rights.AllowExport.Value);
            Assert.True(read.Rights.AllowTransferImportExport.Value);

            // The compound list of the same own rights and groups, given by key, says the same.
            RightList own = new RightList();
            own.Add(new Right());
            own[0].ResetKey(users.GetUserPrivilegeRights(user).OfType<SecurityPrivilege>().Single(p => p.RightCode == RightCodePrivileges.AllowTransfer).Key);
            GroupList both = new GroupList { new Group(), new Group() };
            both[0].ResetKey(granting);
            both[1].ResetKey(denying);
            RightList compound = rights.GetCompoundUserRightList(own, both);
            Assert.IsType<SecurityPrivilege>(own[0]);
            Assert.Equal(both[1].Name.Value, groups.GetGroup(denying).Name.Value);
            foreach (RightCodePrivileges code in new[] { RightCodePrivileges.AllowExport, RightCodePrivileges.AllowImport, RightCodePrivileges.AllowTransfer, RightCodePrivileges.AllowGlobalEdit })
                Assert.Equal(Effective(effective, code), Effective(compound, code));
        }

        [Fact]
        public void Removing_a_member_takes_away_what_the_group_gave_and_a_non_member_cant_be_removed()
        {
            string first = NewUser(), second = NewUser(), group = NewGroup();
            groups.AddGroupMember(group, first);
            groups.AddGroupMember(group, second);
            rights.Insert(group, new SecurityPermissions { RightCode = RightCodePermissions.Campaigns, Read = RightValues.Grant });
            Assert.True(users.GetUser(first).Rights.CampaignRead.Value);
            Assert.Throws<MxException>(() => groups.AddGroupMember(group, first));

            groups.RemoveGroupMember(group, first);

            Assert.Equal(new[] { second }, groups.GetGroupMemberList(group).Select(m => m.User));
            Assert.False(groups.IsMemberOf(group, first));
            Assert.False(users.GetUser(first).Rights.CampaignRead.Value);
            Assert.True(users.GetUser(second).Rights.CampaignRead.Value);
            Assert.Throws<MxException>(() => groups.RemoveGroupMember(group, first));

            // Another group's members are added and taken out together; the calls give those affected.
            string other = NewGroup();
            Assert.Equal(new[] { second }, groups.AddMembersFromGroup(other, group).Select(m => m.User));
            Assert.Empty(groups.AddMembersFromGroup(other, group));
            Assert.Equal(new[] { second }, groups.RemoveMembersInGroup(other, group).Select(m => m.User));
            Assert.Empty(groups.GetGroupMemberList(other));

            // Deleting the group takes its rights from its last member too.
            groups.Delete(group);
            Assert.False(users.GetUser(second).Rights.CampaignRead.Value);
            Assert.Empty(users.ReadGroupList(second));
        }

        [Fact]
        public void A_user_whose_rights_were_never_set_keeps_the_flags_it_has_as_its_own()
        {
            User admin = AddressBookMaster.FindUser(store, LibraryFixture.AdminId);
            Assert.Equal(RightValues.Grant, users.GetUserUserRoleRights(admin.Key).OfType<SecurityRole>()
                .Single(r => r.RightCode == RightCodeUserRoles.Administrator).Access);

            string group = NewGroup();
            groups.AddGroupMember(group, admin.Key);
            groups.RemoveGroupMember(group, admin.Key);

            Assert.True(users.GetUser(admin.Key).Rights.Administrator.Value);
            Assert.NotNull(rights.GetRightUserRole(admin.Key, RightCodeUserRoles.Administrator).Key);
        }

        [Fact]
        public void A_right_of_a_stored_key_is_copied_and_an_owner_holds_one_right_per_code()
        {
            string from = NewGroup(), to = NewGroup();
            rights.Insert(from, Privilege(RightCodePrivileges.AllowImport, RightValues.Deny));
            RightList given = new RightList();
            given.Add(new Right());
            given[0].ResetKey(rights.GetRightPrivilege(from, RightCodePrivileges.AllowImport).Key);

            groups.CreateGroupRights(to, given);
            SecurityPrivilege copied = (SecurityPrivilege)given[0];
            Assert.Equal(RightValues.Deny, copied.Access);
            Assert.NotEqual(given[0].Key, rights.GetRightPrivilege(from, RightCodePrivileges.AllowImport).Key);

            rights.Insert(to, Privilege(RightCodePrivileges.AllowImport, RightValues.Grant));
            Assert.Single(rights.GetSecurityPrivilegeListByOwner(to).OfType<SecurityPrivilege>(), p => p.RightCode == RightCodePrivileges.AllowImport);
            Assert.Equal(RightValues.Grant, rights.GetRightPrivilege(to, RightCodePrivileges.AllowImport).Access);
            Assert.Null(groups.CloneGroupRights(to).First().Key);
        }

        [Fact]
        public void Rights_errors_leave_the_rights_as_they_were()
        {
            string user = NewUser(), group = NewGroup();
            // The owner must be a user or a group.
            Assert.Throws<MxException>(() => rights.Insert(store.Insert(new Note()), Privilege(RightCodePrivileges.AllowExport, RightValues.Grant)));
            // A plain right must name a stored right; a key must be one of the owner's rights.
            RightList list = new RightList { Privilege(RightCodePrivileges.AllowExport, RightValues.Grant), new Right() };
            Assert.Throws<MxException>(() => groups.UpdateGroupRights(group, list));
            Assert.Equal(RightValues.Default, rights.GetRightPrivilege(group, RightCodePrivileges.AllowExport).Access);
            SecurityPrivilege foreign = Privilege(RightCodePrivileges.AllowGlobalEdit, RightValues.Grant);
            rights.Insert(user, foreign);
            Assert.Throws<MxException>(() => rights.Update(group, foreign));

            // Only an administrator or a holder of the user and group setup right may change rights.
            string clerk = NewUser("pw");
            string clerkLogin = library.Master.Login(LibraryFixture.BookName, store.Read<User>(clerk).UserId.Value, "pw", false);
            RightAccess clerkRights = library.Master.CreateRightAccess(clerkLogin);
            Assert.Throws<MxException>(() => clerkRights.Insert(user, Privilege(RightCodePrivileges.AllowExport, RightValues.Grant)));
            rights.Insert(clerk, new SecurityPermissions { RightCode = RightCodePermissions.UserAndGroupSetup, Modify = RightValues.Grant });
            clerkRights.Insert(user, Privilege(RightCodePrivileges.AllowExport, RightValues.Grant));
            Assert.True(users.GetUser(user).Rights.AllowExport.Value);

            // Group names are required and unique.
            Assert.Throws<MxException>(() => groups.Insert(new Group()));
            Group twin = new Group();
            twin.Name.Value = groups.GetGroup(group).Name.Value.ToLowerInvariant();
            Assert.Throws<MxException>(() => groups.Insert(twin));
        }

        [Fact]
        public void Time_zones_clear_to_the_null_offset_and_deleting_a_user_hands_over_its_notes()
        {
            string user = NewUser(), heir = NewUser();
            users.UpdateUtcOffset(user, "Pacific", -8, true);
            Assert.Throws<MxException>(() => users.UpdateUtcOffset(user, "Nowhere", 20, false));
            Assert.Equal(-8, users.ReadUtcOffset(user));
            users.UpdateUtcOffset(user, null, 0, true);
            Assert.Equal(User.UtcOffsetNullValue, users.ReadUtcOffset(user));
            Assert.Equal("", users.ReadUtcTimeZone(user));
            Assert.False(users.ReadAlwaysUseDST(user));

            Note note = new Note();
            note.Owner.Value = user;
            string noteKey = store.Insert(note);
            Assert.Throws<MxException>(() => users.Delete(users.GetLoggedInUserKey(), null, null));
            Assert.Throws<MxException>(() => users.Delete(user, user, null));
            users.Delete(user, heir, null);
            Assert.Equal(heir, store.Read<Note>(noteKey).Owner.Value);
            Assert.Throws<MxException>(() => users.GetUser(user));
        }
    }
}
