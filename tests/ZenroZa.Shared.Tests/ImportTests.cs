/*
 * Checks that MusicDataConverter imports plain chord sheets and ChordPro text into sections, lyric
 * lines with positioned chords, headers and a key; the assembly attribute runs every test in the
 * assembly one at a time.
 */
using System.Linq;
using Xunit;
using ZenroZa.Shared.Classes.Conversion;
using ZenroZa.Shared.Classes.SongObject;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenroZa.Shared.Tests
{
    public class ImportTests
    {
        /// <summary>
        /// Formats each chord as value@position, for example "G@0 C@8".
        /// </summary>
        internal static string Chords(SongLine line)
        {
            return string.Join(" ", line.Chords.Select(c => c.Value + "@" + c.Position));
        }

        [Fact]
        public void ImportSong_ReadsSectionsChordsAndKey()
        {
            // The text mixes \n and \r\n line endings and includes a %…% line, a #…# line and a
            // tab line, none of which may become lyrics; the first line is a title and is not a
            // section.
            var song = MusicDataConverter.ImportSong(
                "Song title\n" +
                "Verse 1\n" +
                "G       C\n" +
                "Amazing grace\n" +
                "D      G\n" +
                "how sweet\r\n" +
                "%Repeat%\n" +
                "e|-----3-----|\n" +
                "\n" +
                "Chorus\n" +
                "   C    G\n" +
                "My chains are gone\n" +
                "#Twice#\n");

            // The header "Verse 1" is displayed as "Verse".
            Assert.Equal(new[] { "Verse", "Chorus" }, song.Sections.Select(s => s.HeaderDisplayString));
            Assert.Equal(new[] { "Amazing grace", "how sweet" }, song.Sections[0].Lines.Select(l => l.Lyrics));
            Assert.Equal("G@0 C@8", Chords(song.Sections[0].Lines[0]));
            // Leading spaces on a chord line count, so C sits at column 3.
            Assert.Equal("C@3 G@8", Chords(song.Sections[1].Lines.Single()));
            // The key comes from the chords found, here G.
            Assert.Equal("G", song.OriginalKey);
        }

        [Fact]
        public void ImportSong_ReadsChordPro()
        {
            // The two title directives are joined with ", ", and the artist value is trimmed.
            var song = MusicDataConverter.ImportSong(
                "{title: Blessed Be}\n{t:Your Name}\n{s: Someone }\n{c:Public domain}\n\n" +
                "[D]Blessed be your [A]name, in the [Bm]land\n" +
                "[G][D/F#]Blessed be your name\n");

            Assert.Equal("Blessed Be, Your Name", song.SongName);
            Assert.Equal("Someone", song.SongArtist);
            Assert.Equal("Public domain", song.Copyright);
            Assert.Equal("D", song.OriginalKey);
            var lines = song.Sections.Single().Lines;
            Assert.Equal("Blessed be your name, in the land", lines[0].Lyrics);
            // Positions count characters of the lyrics without the brackets: "Blessed be your " is
            // 16 characters, and "name, in the " adds 13 more, giving 29.
            Assert.Equal("D@0 A@16 Bm@29", Chords(lines[0]));
            // Chords with no lyrics between them are spaced by the earlier chord's length plus
            // one, so D/F# lands at 2 after G.
            Assert.Equal("G@0 D/F#@2", Chords(lines[1]));
        }

        [Fact]
        public void ImportSection_PairsChordLinesWithLyrics()
        {
            // The colon after the header name is accepted.
            var section = MusicDataConverter.ImportSection(new[] {
                "Bridge:", "G  D", "x  x", "Em", "C   D", "Hold on" }.ToList());

            Assert.Equal(SectionHeaderOption.Bridge, section.Header);
            // The chords over the x line go with it; a chord line over another gets no lyrics.
            Assert.Equal(new[] { string.Empty, "Hold on" }, section.Lines.Select(l => l.Lyrics));
            Assert.Equal("Em@0", Chords(section.Lines[0]));
            Assert.Equal("C@0 D@4", Chords(section.Lines[1]));
        }

        [Fact]
        public void ImportSong_SplitsLongSectionsAndKeepsHeaders()
        {
            var text = "Pre-Chorus\nG\n" + string.Join("\n", Enumerable.Range(1, 22).Select(i => "line " + i)) +
                "\n\nIntro\nC\nla la\n";
            var song = MusicDataConverter.ImportSong(text);

            // The 22 lyric lines of the first section are split into parts of at most 10 lines,
            // giving 10, 10 and 2; Intro keeps its single line.
            Assert.Equal(new[] { 10, 10, 2, 1 }, song.Sections.Select(s => s.Lines.Count));
            // "Pre-Chorus" is read as PreChorus, and the parts of a split section are numbered
            // from 1.
            Assert.Equal(new[] { "PreChorus 1", "PreChorus 2", "PreChorus 3", "Intro" }, song.Sections.Select(s => s.HeaderDisplayString));
        }
    }
}
