using System;
using System.Collections.Generic;
using System.Linq;

namespace Valraria.Data
{
    /// <summary>
    /// Teams (sales and marketing teams among them) and their members: users, each a child of
    /// the team with a role and a right; a team has at most one leader. Administrators change
    /// teams; a team's leader may also change its members.
    /// </summary>
    public partial class TeamAccess : MxAccess
    {
        internal TeamAccess(MxSession session) : base(session) { }

        #region Teams

        /// <summary>
        /// Every team, by name.
        /// </summary>
        public TeamList ReadList()
        {
            TeamList teams = new TeamList();
            teams.AddRange(Store.ReadAll<Team>().OrderBy(t => t.Name.Value, StringComparer.CurrentCultureIgnoreCase));
            return teams;
        }

        public Team GetTeam(string teamKey)
        {
            if (string.IsNullOrEmpty(teamKey))
                return null;
            return ReadObject<Team>(teamKey);
        }

        /// <summary>
        /// Stores a new team under a name no other team has; its TeamId is the number of its key.
        /// </summary>
        public void Insert(Team team)
        {
            Session.RequireAdministrator("change teams");
            Check(team);
            Store.Insert(team);
            team.TeamId = SalesRules.NumberOf(team.Key);
            Store.Update(team);
        }

        /// <summary>
        /// Renames a stored team (its kind and TeamId stay).
        /// </summary>
        public void Update(Team team)
        {
            Session.RequireAdministrator("change teams");
            Team stored = ReadObject<Team>(team.Key);
            if (team.Name.Value != null)
                stored.Name.Value = team.Name.Value;
            stored.Type = team.Type;
            Check(stored);
            Store.Update(stored);
            team.CopyFrom(stored);
        }

        /// <summary>
        /// Removes a team with its members.
        /// </summary>
        public void Delete(string teamKey)
        {
            Session.RequireAdministrator("change teams");
            DeleteObject<Team>(teamKey);
        }

        private void Check(Team team)
        {
            if (string.IsNullOrWhiteSpace(team.Name.Value))
                throw new MxException("The team name is required.", "A team needs a name.");
            if (Store.ReadAll<Team>().Any(t => t.Key != team.Key && SalesRules.Same(t.Name.Value, team.Name.Value)))
                throw new MxException("A team of that name exists.", "The team '" + team.Name.Value + "' exists.");
        }

        #endregion

        #region Members

        /// <summary>
        /// The team's members, its leader first, then by name.
        /// </summary>
        public TeamMemberList GetTeamMemberList(string teamKey)
        {
            if (string.IsNullOrEmpty(teamKey))
                return new TeamMemberList();
            ReadObject<Team>(teamKey);
            TeamMemberList members = new TeamMemberList();
            members.AddRange(Members(teamKey).OrderBy(m => m.MemberRole == TeamMemberRoles.Leader ? 0 : 1)
                .ThenBy(m => m.UserName, StringComparer.CurrentCultureIgnoreCase));
            return members;
        }

        public bool IsMemberOf(string teamKey, string userKey)
        {
            ReadObject<Team>(teamKey);
            return Members(teamKey).Any(m => m.User == userKey);
        }

        /// <summary>
        /// The membership of a user in a team; MxException when the user is no member.
        /// </summary>
        public TeamMember GetTeamMember(string teamKey, string userKey)
        {
            ReadObject<Team>(teamKey);
            TeamMember member = Members(teamKey).FirstOrDefault(m => m.User == userKey);
            if (member == null)
                throw new MxException("The user is not a member of the team.", "'" + userKey + "' is no member of '" + teamKey + "'.");
            return member;
        }

        /// <summary>
        /// The users who are not members of the team, as resources, by name.
        /// </summary>
        public ResourceList GetTeamAvailableUserList(string teamKey)
        {
            ReadObject<Team>(teamKey);
            HashSet<string> members = new HashSet<string>(Members(teamKey).Select(m => m.User));
            ResourceList users = new ResourceList();
            foreach (User user in Store.ReadAll<User>().Where(u => !members.Contains(u.Key)).OrderBy(u => SalesRules.NameOf(u), StringComparer.CurrentCultureIgnoreCase))
            {
                Resource resource = new Resource();
                resource.Key = user.Key;
                resource.Name.Value = SalesRules.NameOf(user);
                users.Add(resource);
            }
            return users;
        }

        /// <summary>
        /// Makes a user a member of the team under a name (the user's when none is given); a
        /// leader takes the place of the team's former leader, who stays a member.
        /// </summary>
        public TeamMember AddTeamMember(string teamKey, string userKey, string userName, TeamMemberRoles role, TeamMemberRights right)
        {
            RequireTeamChange(teamKey);
            User user = SalesRules.RequireUser(Store, userKey);
            if (Members(teamKey).Any(m => m.User == userKey))
                throw new MxException("The user is a member of the team already.", "'" + SalesRules.NameOf(user) + "' is a member of '" + teamKey + "'.");
            TeamMember member = new TeamMember();
            member.Team = teamKey;
            member.User = userKey;
            member.UserName = string.IsNullOrEmpty(userName) ? SalesRules.NameOf(user) : userName;
            member.MemberRole = role;
            member.MemberRight = right;
            if (role == TeamMemberRoles.Leader)
                DemoteLeaders(teamKey, null);
            Store.Insert(member, teamKey);
            return member;
        }

        /// <summary>
        /// Adds the member its Team, User, UserName, role and right describe.
        /// </summary>
        public void AddTeamMember(TeamMember member)
        {
            TeamMember added = AddTeamMember(member.Team, member.User, member.UserName, member.MemberRole, member.MemberRight);
            member.CopyFrom(added);
        }

        /// <summary>
        /// Ends a user's membership of the team.
        /// </summary>
        public void RemoveTeamMember(string teamKey, string userKey)
        {
            RequireTeamChange(teamKey);
            Store.Delete(GetTeamMember(teamKey, userKey).Key);
        }

        public void RemoveTeamMember(TeamMember member)
        {
            RemoveTeamMember(member.Team, member.User);
        }

        /// <summary>
        /// Saves a member's role, right and name (unset, the stored one stays); the member's team
        /// and user come back in it.
        /// </summary>
        public void UpdateTeamMember(TeamMember teamMember)
        {
            TeamMember stored = ReadObject<TeamMember>(teamMember.Key);
            string teamKey = Store.ParentOf(stored.Key);
            RequireTeamChange(teamKey);
            stored.MemberRight = teamMember.MemberRight;
            stored.MemberRole = teamMember.MemberRole;
            if (teamMember.UserName != null)
                stored.UserName = teamMember.UserName;
            if (stored.MemberRole == TeamMemberRoles.Leader)
                DemoteLeaders(teamKey, stored.Key);
            Store.Update(stored);
            teamMember.CopyFrom(stored);
        }

        /// <summary>
        /// Makes a member the team's leader; the former leader stays a member.
        /// </summary>
        public void SetTeamLeader(string teamKey, string userKey)
        {
            RequireTeamChange(teamKey);
            TeamMember member = GetTeamMember(teamKey, userKey);
            DemoteLeaders(teamKey, member.Key);
            member.MemberRole = TeamMemberRoles.Leader;
            Store.Update(member);
        }

        /// <summary>
        /// Makes the users of a group (GroupMemberLink from the group to its users) members of the
        /// team; returns the members added.
        /// </summary>
        public TeamMemberList AddMembersFromGroup(string teamKey, string groupKey)
        {
            RequireTeamChange(teamKey);
            ReadObject<Group>(groupKey);
            TeamMemberList added = new TeamMemberList();
            foreach (string userKey in Store.Linked(GroupMemberLink, groupKey, null))
                if (Store.Read<User>(userKey) != null && !IsMemberOf(teamKey, userKey))
                    added.Add(AddTeamMember(teamKey, userKey, null, TeamMemberRoles.Member, TeamMemberRights.Edit));
            return added;
        }

        /// <summary>
        /// Ends the membership of the group's users in the team; returns the members removed.
        /// </summary>
        public TeamMemberList RemoveMembersInGroup(string teamKey, string groupKey)
        {
            RequireTeamChange(teamKey);
            ReadObject<Group>(groupKey);
            return RemoveUsers(teamKey, new HashSet<string>(Store.Linked(GroupMemberLink, groupKey, null)));
        }

        /// <summary>
        /// Makes the members of another team members of this one, with their rights (as plain
        /// members); returns the members added.
        /// </summary>
        public TeamMemberList AddMembersFromTeam(string teamKey, string otherTeamKey)
        {
            RequireTeamChange(teamKey);
            ReadObject<Team>(otherTeamKey);
            if (teamKey == otherTeamKey)
                throw new MxException("A team can't take members from itself.", "Both teams are '" + teamKey + "'.");
            TeamMemberList added = new TeamMemberList();
            foreach (TeamMember other in Members(otherTeamKey))
                if (Store.Read<User>(other.User) != null && !IsMemberOf(teamKey, other.User))
                    added.Add(AddTeamMember(teamKey, other.User, other.UserName, TeamMemberRoles.Member, other.MemberRight));
            return added;
        }

        /// <summary>
        /// Ends the membership in the team of the users who are members of another team; returns
        /// the members removed.
        /// </summary>
        public TeamMemberList RemoveMembersInTeam(string teamKey, string otherTeamKey)
        {
            RequireTeamChange(teamKey);
            ReadObject<Team>(otherTeamKey);
            if (teamKey == otherTeamKey)
                throw new MxException("A team can't remove its members by itself.", "Both teams are '" + teamKey + "'.");
            return RemoveUsers(teamKey, new HashSet<string>(Members(otherTeamKey).Select(m => m.User)));
        }

        private TeamMemberList RemoveUsers(string teamKey, HashSet<string> userKeys)
        {
            TeamMemberList removed = new TeamMemberList();
            foreach (TeamMember member in Members(teamKey).Where(m => userKeys.Contains(m.User)))
            {
                Store.Delete(member.Key);
                removed.Add(member);
            }
            return removed;
        }

        private List<TeamMember> Members(string teamKey)
        {
            return Store.ReadChildren<TeamMember>(teamKey);
        }

        private void DemoteLeaders(string teamKey, string exceptKey)
        {
            foreach (TeamMember leader in Members(teamKey).Where(m => m.MemberRole == TeamMemberRoles.Leader && m.Key != exceptKey))
            {
                leader.MemberRole = TeamMemberRoles.Member;
                Store.Update(leader);
            }
        }

        /// <summary>
        /// Throws MxException unless the team exists and the logged-in user is an administrator
        /// or its leader.
        /// </summary>
        private void RequireTeamChange(string teamKey)
        {
            ReadObject<Team>(teamKey);
            if (Session.IsAdministrator())
                return;
            if (!Members(teamKey).Any(m => m.User == Session.UserKey && m.MemberRole == TeamMemberRoles.Leader))
                throw new MxException("Only an administrator or the team's leader may change its members.", "The user '" + Session.UserId + "' does not lead '" + teamKey + "'.");
        }

        #endregion
    }
}
