/*
 * Message addressed to one machine. The constructor assigns a fresh NotificationID and stamps
 * DateCreatedUtc with the current UTC time, so callers only fill in Content, From and MachineID
 * before saving.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace ZenroZa.Shared.Model
{
    public class Notification
    {
        public Notification()
        {
            this.NotificationID = Guid.NewGuid();
            this.DateCreatedUtc = DateTime.UtcNow;
        }

        [Required]
        public string Content { get; set; }

        [Required]
        public DateTime DateCreatedUtc { get; set; }

        [Required]
        public string From { get; set; }

        //Link this transaction to a machine
        [Required, StringLength(528)]
        public string MachineID { get; set; }

        [Key]
        public Guid NotificationID { get; set; }
    }
}
