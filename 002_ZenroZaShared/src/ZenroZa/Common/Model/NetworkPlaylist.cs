namespace ZenroZa.Common.Model
{
    using System;

    /// <summary>
    /// Derives from EventArgs so a discovered playlist can be passed straight to event handlers.
    /// Port is held as a string.
    /// </summary>
    public class NetworkPlaylist : EventArgs
    {
        public string ComputerName { get; set; }

        public string IPAddress { get; set; }

        /// <summary>
        /// Gets or sets the name of the playlist.
        /// </summary>
        /// <value>
        /// The name of the playlist.
        /// </value>
        public string PlaylistName { get; set; }

        public string Port { get; set; }
    }
}
