/*
 * Details for registering a machine in a group: email, machine identity and address, write
 * permission, and an expiry that may be null.
 */
using System;
using ZenroZa.Shared.Classes;
using ZenroZa.Shared.Model.Interfaces;
using Newtonsoft.Json;

namespace ZenroZa.Shared.Model.API
{
    public class RegisterGroupMembership
    {
        public string EmailAddress { get; set; }
        public DateTime? Expires { get; set; }
        public string GroupName { get; set; }
        public bool HasWritePermission { get; set; }
        public string IPAddress { get; set; }
        public string MachineID { get; set; }
        public string MachineName { get; set; }
    }
}
