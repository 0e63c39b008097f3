/*
 * Short song listing with artist, name, identifier and a position in order.
 */
namespace ZenroZa.Shared.Model
{
    public class OnlineSong
    {
        public string Artist { get; set; }
        public string SongName { get; set; }
        public string id { get; set; }
        public int order { get; set; }
    }
}
