/*
 * Trial registration keyed by MachineID, so each machine identifier has at most one trial, holding
 * its registration and expiry dates.
 */
namespace ZenroZa.Shared.Model
{
    using System;
using System.ComponentModel.DataAnnotations;
    public class Trial
    {
        [Required]
        public DateTime DateExpires { get; set; }
        [Required]
        public DateTime DateRegistered { get; set; }
        [Key, StringLength(528)]
        public string MachineID { get; set; }

        [Required]
        public string MachineName { get; set; }
    }
}
