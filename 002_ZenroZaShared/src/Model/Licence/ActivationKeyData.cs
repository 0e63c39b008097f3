/*
 * Data held in an activation key: machine, email and optional expiry.
 */
using System;

namespace ZenroZa.Shared.Model.Licence
{
    public class ActivationKeyData
    {
        public DateTime? DateExpires { get; set; }
        public string EmailAddress { get; set; }
        public string MachineID { get; set; }
    }
}
