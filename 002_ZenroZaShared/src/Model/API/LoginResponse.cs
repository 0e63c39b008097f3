/*
 * Replies to login and to membership registration. Each carries a response code and a reason, and
 * exposes Successful computed from that code. LoginResponse also returns activated groups, an
 * activation key, the activation record and notifications.
 */
using ZenroZa.Shared.Classes;
using ZenroZa.Shared.Model.Interfaces;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZenroZa.Shared.Model.API
{
    public class LoginResponse : IResponse
    {
        public IEnumerable<ActivationGroup> ActivatedGroups;
        public string ActivationKey { get; set; }
        public RegisterGroupMembership Activation;
        public IEnumerable<Notification> Notifications;
        public string Reason { get; set; }
        public eLoginResponseCode ResponseCode;

        /// <summary>
        /// Not serialized; Newtonsoft still writes public fields such as ResponseCode, and a
        /// deserialized copy recomputes Successful from it.
        /// </summary>
        [JsonIgnore]
        public bool Successful
        {
            get
            {
                return (this.ResponseCode == eLoginResponseCode.Success);
            }
        }
    }

    public class RegisterGroupMembershipResponse : IResponse
    {
        //populated only if successful
        public RegisterGroupMembership GroupMembership;
        public string Reason { get; set; }
        public eRegisterGroupMembershipResponseCode ResponseCode;

        [JsonIgnore]
        public bool Successful
        {
            get
            {
                return (this.ResponseCode == eRegisterGroupMembershipResponseCode.Success);
            }
        }
    }
}
