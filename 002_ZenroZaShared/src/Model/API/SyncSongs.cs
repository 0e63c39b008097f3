using ZenroZa.Shared.Model.Interfaces;
using System;
using System.Collections.Generic;

namespace ZenroZa.Shared.Model.API
{
    /// <summary>
    /// Pages through songs changed since LastSync, using StartIndex and Count.
    /// </summary>
    public class SyncDownRequest
    {
        // Default number of search results to return at any given time
        public const int DEFAULT_COUNT = 10;

        // Number of records to return with each request
        public int Count { get; set; }

        public DateTime LastSync { get; set; }

        // The first result to include in the search
        public int StartIndex { get; set; }

        public SyncDownRequest()
        {
            this.Count = DEFAULT_COUNT;
        }
    }

    public class SyncDownResponse : IResponse
    {
        // Total number of songs in this group
        public int Total { get; set; }

        // The list of songs
        public IEnumerable<Song> Songs { get; set; }

        public string Reason { get; set; }

        /// <summary>
        /// Always reports success; failures are seen only through Reason and Total.
        /// </summary>
        public bool Successful { get { return true; } }

        public SyncDownResponse()
        {
            // -1 means no total has been set yet, which is different from a group with zero songs.
            this.Total = -1;
        }
    }
}
