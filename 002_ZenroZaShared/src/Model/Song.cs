/*
 * Song entity stored per group, with approval and deleted flags and their optional UTC dates, plus
 * a revision Guid and a version number. Group is left out of JSON, so serialized songs carry only
 * GroupID.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZenroZa.Shared.Model
{
    public class Song
    {
        public int? CCLI { get; set; }

        public string Copyright { get; set; }

        public DateTime? DateApprovedUtc { get; set; }

        public DateTime? DateDeletedUtc { get; set; }

        [JsonIgnore]
        public virtual Group Group { get; set; }
        
        [Required]
        public Guid GroupID { get; set; }

        public bool IsApproved { get; set; }

        public bool IsDeleted { get; set; }

        public DateTime LastEdited { get; set; }

        /// <summary>
        /// Keys longer than five characters fail validation.
        /// </summary>
        [MaxLength(5)]
        public string OriginalKey { get; set; }

        public Guid Revision { get; set; }

        public string RunningOrder { get; set; }

        public string SongArtist { get; set; }

        [Key]
        public Guid SongID { get; set; }

        /// <summary>
        /// MaxLength with no value allows the largest length the database supports.
        /// </summary>
        [MaxLength]
        public string SongMusic { get; set; }

        [Required]
        public string SongName { get; set; }

        public decimal SongVersion { get; set; }
    }
}
