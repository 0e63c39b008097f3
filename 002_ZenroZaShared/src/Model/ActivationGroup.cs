/*
 * Client-side view of one group membership. It copies the group's name, pin rules and active flag
 * out of a GroupMembership and keeps the membership itself, which IsActive reads live.
 */
namespace ZenroZa.Shared.Model
{
    public class ActivationGroup
    {
        private bool m_IsGroupActive;

        public ActivationGroup()
        {
            IsGroupActive = false;
        }

        /// <summary>
        /// Needs mem and mem.Group to be non-null; the copied group values are a snapshot and do
        /// not follow later changes to the Group.
        /// </summary>
        public ActivationGroup(GroupMembership mem)
        {
            this.Membership = mem;
            this.GroupName = mem.Group.GroupName;
            this.RequiresPinToSaveSongs = mem.Group.RequiresPinToWrite;
            this.PinCode = mem.Group.WritePincode;
            this.IsGroupActive = mem.Group.IsActive;
        }

        public string GroupName { get; set; }

        public bool IsActive
        {
            get { return Membership != null && Membership.Status == 1; }
        }

        public bool IsGroupActive { get; set; }
        public GroupMembership Membership { get; set; }
        public string PinCode { get; set; }
        public bool RequiresPinToSaveSongs { get; set; }
    }
}
