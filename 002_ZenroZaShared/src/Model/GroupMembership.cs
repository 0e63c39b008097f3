/*
 * Stored link between a machine and a group. Status is kept as an int. The unmapped properties
 * read it as eGroupMembershipStatus for activation, pending approval and save rights, and they are
 * left out of JSON, so only stored fields are serialized.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ZenroZa.Shared.Classes;

namespace ZenroZa.Shared.Model
{
    public class GroupMembership
    {
        public string ActivationCode { get; set; }

        [JsonIgnore]
        [NotMapped]
        public bool CanAddSongs
        {
            get { return this.HasWritePermission; }
        }

        [JsonIgnore]
        [NotMapped]
        public bool CanSaveSongs
        {
            // Depends on the enum's numeric order: any status with a value above Activated allows
            // saving, while Activated itself does not.
            get { return this.Status > (int)eGroupMembershipStatus.Activated; }
        }

        [Required]
        public DateTime DateJoined { get; set; }

        [JsonIgnore]
        public virtual Group Group { get; set; }

        [Required]
        public Guid GroupID { get; set; }

        [Required]
        public bool HasWritePermission { get; set; }

        [NotMapped]
        [JsonIgnore]
        public bool IsActivated
        {

            get
            {
                return (Status == (int)eGroupMembershipStatus.Activated);
            }
        }
        
        [JsonIgnore]
        [NotMapped]
        public bool IsPending
        {
            get { return (Status == (int)eGroupMembershipStatus.PendingApproval); }
        }

        /// <summary>
        /// Stored machine identifiers are limited to 528 characters.
        /// </summary>
        [StringLength(528), Required]
        public string MachineID { get; set; }

        [Required]
        public string MachineName { get; set; }

        [Required]
        public int Status { get; set; }

        /// <summary>
        /// Casts to and from Status, so both views share one stored value; an int with no named
        /// member still casts without error.
        /// </summary>
        [JsonIgnore]
        [NotMapped]
        public eGroupMembershipStatus StatusEnum
        {
            get
            {
                return (eGroupMembershipStatus)this.Status;
            }
            set
            {
                this.Status = (int)value;
            }
        }
        
    }
}
