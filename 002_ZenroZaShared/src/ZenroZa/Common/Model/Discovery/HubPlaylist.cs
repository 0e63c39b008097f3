/*
 * A discovered network playlist that also carries a playlist identifier.
 */
namespace ZenroZa.Common.Model.Discovery
{
	public class HubPlaylist : NetworkPlaylist
    {
        public string PlaylistID { get; set; }
    }
}
