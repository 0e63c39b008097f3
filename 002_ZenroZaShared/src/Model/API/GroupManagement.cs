/*
 * Request bodies for group operations, each naming a group and a machine, plus the reply to a
 * create request. CreateGroupResponse returns the created Group and a response code, and its
 * success flag comes from that code instead of being stored.
 */
using Newtonsoft.Json;
using ZenroZa.Shared.Classes;

namespace ZenroZa.Shared.Model.API
{
	public class GroupMembershipStatus
	{
		public string GroupName { get; set; }
		public string MachineID { get; set; }
		public int NewStatus { get; set; }
	}

	public class CreateGroup
	{
		public string EmailAddress { get; set; }
		public string GroupName { get; set; }
		public string MachineID { get; set; }
		public string MachineName { get; set; }
	}

    public class CreateGroupResponse : ZenroZa.Shared.Model.Interfaces.IResponse
    {
        public string Reason { get; set; }
        public Group Group;
        public eCreateGroupResponseCode ResponseCode;
        /// <summary>
        /// Left out of JSON, so a deserialized copy rebuilds Successful from ResponseCode; only
        /// eCreateGroupResponseCode.Success counts as success.
        /// </summary>
        [JsonIgnore]
        public bool Successful
        {
            get
            {
                return (this.ResponseCode == eCreateGroupResponseCode.Success);
            }
        }
    }

	public class ElevateGroupMembershipStatus
	{
		public string GroupName { get; set; }
		public string MachineID { get; set; }
		public string Pincode { get; set; }
	}

	public class MachineAndGroup
	{
		public string GroupName { get; set; }
		public string MachineID { get; set; }
	}
}
