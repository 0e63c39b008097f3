/*
 * Group entity with its owner, members, users, songs and write-pin settings. The active
 * memberships and whether the group is active are each defined once as an expression registered as
 * the property's default translation. The same rule can then become part of a database query where
 * translations are applied, or run in memory through the property getters.
 */
using Microsoft.Linq.Translations;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;

namespace ZenroZa.Shared.Model
{
    public class Group
    {
        /// <summary>
        /// Keeps memberships whose raw Status is 1; evaluated in memory it enumerates
        /// GroupMemberships, so that collection must be loaded.
        /// </summary>
        private static readonly CompiledExpression<Group, IEnumerable<GroupMembership>> activeGroupMembershipsExpression =
           DefaultTranslationOf<Group>.Property(g => g.ActiveGroupMemberships).Is(
               g => g.GroupMemberships.Where(m => m.Status == 1)
           );

        /// <summary>
        /// Active means Verified and an owner that is not InactiveOrExpired; evaluation in memory
        /// dereferences GroupOwner, so it must be non-null.
        /// </summary>
        private static readonly CompiledExpression<Group, bool> isActiveExpression =
            DefaultTranslationOf<Group>.Property(g => g.IsActive).Is(g => g.Verified && !g.GroupOwner.InactiveOrExpired);

        /// <summary>
        /// Each new instance gets a fresh GroupID and empty Users and GroupMemberships lists; Songs
        /// stays null until assigned.
        /// </summary>
        public Group()
        {
            this.GroupID = Guid.NewGuid();
            this.Users = new List<User>();
            this.GroupMemberships = new List<GroupMembership>();
        }

        [JsonIgnore]
        public IEnumerable<GroupMembership> ActiveGroupMemberships
        {
            get { return activeGroupMembershipsExpression.Evaluate(this); }
        }

        [Key]
        public Guid GroupID { get; set; }

        [Required]
        public string GroupName { get; set; }

        [JsonIgnore]
        public virtual ICollection<GroupMembership> GroupMemberships { get; set; }

        [JsonIgnore]
        public virtual User GroupOwner { get; set; }

        [Required]
        public Guid GroupOwnerID { get; set; }

        [JsonIgnore]
        public bool IsActive
        {
            get
            {
                return isActiveExpression.Evaluate(this);
            }
        }

        public bool NewSongsRequireApproval { get; set; }

        [Required]
        public bool RequiresPinToWrite { get; set; }

        [JsonIgnore]
        public virtual ICollection<Song> Songs { get; set; }

        [JsonIgnore]
        public virtual ICollection<User> Users { get; set; }

        //Do we have a record of this group in the group admin table?
        [Required]
        public bool Verified { get; set; }

        public string WritePincode { get; set; }

        [Required]
        private DateTime DateCreated { get; set; }
    }
}
