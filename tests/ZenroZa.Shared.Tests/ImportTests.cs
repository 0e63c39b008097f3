using System.Linq;
using Xunit;
using ZenroZa.Shared.Classes.Conversion;

namespace ZenroZa.Shared.Tests
{
    public class ImportTests
    {
        [Fact]
        public void ImportSong_ReadsSectionsChordsAndKey()
        {
            var song = MusicDataConverter.ImportSong(
                "Verse 1\n" +
                "G       C\n" +
                "Amazing grace\n" +
                "D      G\n" +
                "how sweet\n" +
                "\n" +
                "Chorus\n" +
                "   C    G\n" +
                "My chains are gone\n");

            Assert.Equal(new[] { "Verse", "Chorus" }, song.Sections.Select(s => s.HeaderDisplayString));
            var first = song.Sections[0].Lines[0];
            Assert.Equal("Amazing grace", first.Lyrics);
            Assert.Equal(new[] { "G:0", "C:8" }, first.Chords.Select(c => c.Value + ":" + c.Position));
            Assert.Equal("C:3", song.Sections[1].Lines[0].Chords.Select(c => c.Value + ":" + c.Position).First());
            Assert.Equal("G", song.OriginalKey);
        }
    }
}
