/*
 * Runs xUnit checks on the song editor model: moving, splitting and combining lines and sections,
 * chord offsets, undo and redo through the static `ChangeTracker`, and copying, comparing and
 * storing songs. Most tests start from `TwoVerses`, a small song whose sections and chords the
 * assertions trace by position. `ImportTests.Chords` prints a line's chords as "Value@Position"
 * separated by spaces. The change-tracking test starts and stops the global tracker itself,
 * wrapping the work in try/finally so tracking does not leak into other tests.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;
using ZenroZa.Shared.Classes.ChangeTracking;
using ZenroZa.Shared.Classes.SongObject;
using ZenroZa.Shared.Model;

namespace ZenroZa.Shared.Tests
{
    public class SongEditTests
    {
        /// <summary>
        /// Builds Verse, Chorus, then inserts a second Verse at index 1, giving headers "Verse 1",
        /// "Verse 2", "Chorus"; the first line holds G@0 and C@8.
        /// </summary>
        private static SongEditObject TwoVerses()
        {
            var song = new SongEditObject { SongName = "Grace", OriginalKey = "G" };
            var verse = song.AddSection(SectionHeaderOption.Verse);
            var line = verse.AddLine("Amazing grace");
            line.AddChord("G", 0);
            line.AddChord("C", 8);
            verse.AddLine("how sweet");
            song.AddSection(SectionHeaderOption.Chorus).AddLine("My chains");
            song.InsertSection(1, SectionHeaderOption.Verse).AddLine("Twas grace");
            return song;
        }

        [Fact]
        public void EditSong_KeepsParentsIndicesAndHeaders()
        {
            var song = TwoVerses();
            Assert.Equal(new[] { "Verse 1", "Verse 2", "Chorus" }, song.Sections.Select(s => s.HeaderDisplayString));

            var verse = song.Sections[0];
            var line = verse.Lines[1];
            Assert.Same(verse, line.Parent);
            Assert.Same(verse, song.GetParent(line));
            Assert.Equal(1, line.Index);

            // Moving to another section updates both `Parent` and `Index`; deleting clears the
            // parent and sets the index to -1.
            line.Move(song.Sections[2], 0);
            Assert.Same(song.Sections[2], line.Parent);
            Assert.Equal(0, line.Index);
            Assert.Equal(new[] { "how sweet", "My chains" }, song.Sections[2].Lines.Select(l => l.Lyrics));

            line.Delete();
            Assert.Null(line.Parent);
            Assert.Equal(-1, line.Index);
            // `GetParent` also resolves a chord to its owning line.
            Assert.Same(verse.Lines[0], song.GetParent(verse.Lines[0].Chords[1]));

            verse.AddLine("how sweet");
            // Moving a line within its own section with no index sends it to the end.
            verse.Lines[0].Move(verse);
            Assert.Equal(new[] { "how sweet", "Amazing grace" }, verse.Lines.Select(l => l.Lyrics));
        }

        [Fact]
        public void SplitAndCombineLines_MoveChords()
        {
            var verse = TwoVerses().Sections[0];
            var line = verse.Lines[0];

            // Splitting at 8 inserts the head "Amazing " as a new line before the original, which
            // keeps the tail; C@8 is rebased to 8 − 8 = 0.
            line.SplitLine(8, string.Empty);
            Assert.Equal(new[] { "Amazing ", "grace", "how sweet" }, verse.Lines.Select(l => l.Lyrics));
            Assert.Equal("G@0", ImportTests.Chords(verse.Lines[0]));
            Assert.Equal("C@0", ImportTests.Chords(line));

            // Combining shifts the next line's chords by the first line's length: C@0 + 8 = C@8.
            verse.Lines[0].CombineWithNext();
            Assert.Equal("Amazing grace", verse.Lines[0].Lyrics);
            Assert.Equal("G@0 C@8", ImportTests.Chords(verse.Lines[0]));

            // Lyrics are joined with no separator, and chords of the previous line keep their
            // positions.
            verse.Lines[1].CombineWithPrevious();
            Assert.Equal("Amazing gracehow sweet", verse.Lines.Single().Lyrics);
            Assert.Equal("G@0 C@8", ImportTests.Chords(verse.Lines[0]));

            // An empty line has length 0, so merging it leaves the chord positions unchanged.
            verse.InsertLine(0).CombineWithNext();
            Assert.Equal("G@0 C@8", ImportTests.Chords(verse.Lines.Single()));

            // The second argument is text dropped at the split point, so the tail's chords move by
            // 4 + 4: C@8 becomes C@0.
            verse.Lines[0].SplitLine(4, "ing ");
            Assert.Equal(new[] { "Amaz", "gracehow sweet" }, verse.Lines.Select(l => l.Lyrics));
            Assert.Equal("C@0", ImportTests.Chords(verse.Lines[1]));
        }

        [Fact]
        public void SplitAndCombineSections_KeepLineOrder()
        {
            var song = TwoVerses();
            var verse = song.Sections[0];

            // Splitting after a line moves the lines that follow into a new section with the Other
            // header.
            verse.SplitSection(verse.Lines[0]);
            Assert.Equal(4, song.Sections.Count);
            Assert.Equal("how sweet", song.Sections[1].Lines.Single().Lyrics);
            Assert.Equal(SectionHeaderOption.Other, song.Sections[1].Header);

            // Splitting at a section's last line still creates a section, holding one line with
            // null lyrics.
            song.Sections[1].SplitSection(song.Sections[1].Lines[0]);
            Assert.Null(song.Sections[2].Lines.Single().Lyrics);

            song.Sections[2].Delete();
            song.Sections[1].CombineWithPrevious();
            Assert.Equal(new[] { "Amazing grace", "how sweet" }, verse.Lines.Select(l => l.Lyrics));

            // Merging absorbs "Verse 2" into the first verse, leaving that verse and the chorus.
            verse.CombineWithNext();
            Assert.Equal(new[] { "Amazing grace", "how sweet", "Twas grace" }, song.Sections[0].Lines.Select(l => l.Lyrics));
            Assert.Equal(2, song.Sections.Count);
        }

        [Fact]
        public void ChangeTracker_UndoesAndRedoesBetweenRestorePoints()
        {
            var song = TwoVerses();
            var verse = song.Sections[0];
            // The tracker is global, so `Stop` runs in finally even if an assertion fails.
            ChangeTracker.Start();
            try
            {
                // Each restore point closes one undo step: the first undo reverts only the chord
                // value, the second reverts the name and the added line together.
                ChangeTracker.AddRestorePoint();
                song.SongName = "Amazing Grace";
                verse.AddLine("new line");
                ChangeTracker.AddRestorePoint();
                verse.Lines[0].Chords[0].Value = "Em";
                ChangeTracker.AddRestorePoint();

                ChangeTracker.Undo();
                Assert.Equal("G", verse.Lines[0].Chords[0].Value);
                ChangeTracker.Undo();
                Assert.Equal("Grace", song.SongName);
                Assert.Equal(2, verse.Lines.Count);

                ChangeTracker.Redo();
                Assert.Equal("Amazing Grace", song.SongName);
                Assert.Equal("new line", verse.Lines.Last().Lyrics);
                // Redo re-attaches the restored line to its section.
                Assert.Same(verse, verse.Lines.Last().Parent);

                // New work after an undo drops what was undone.
                song.OriginalKey = "A";
                ChangeTracker.AddRestorePoint();
                ChangeTracker.Redo();
                Assert.Equal("G", verse.Lines[0].Chords[0].Value);

                // Changes made while paused are not recorded, so the following undo reverts only
                // `OriginalKey`.
                ChangeTracker.Pause();
                song.SongName = "Untracked";
                ChangeTracker.Resume();
                ChangeTracker.Undo();
                Assert.Equal("G", song.OriginalKey);
                Assert.Equal("Untracked", song.SongName);

                ChangeTracker.AddRestorePoint();
                // Clearing the list is recorded as one change, and undo restores all three lines
                // in their original order.
                verse.Lines.Clear();
                ChangeTracker.AddRestorePoint();
                ChangeTracker.Undo();
                Assert.Equal(new[] { "Amazing grace", "how sweet", "new line" }, verse.Lines.Select(l => l.Lyrics));
                ChangeTracker.Redo();
                Assert.Empty(verse.Lines);
            }
            finally
            {
                ChangeTracker.Stop();
            }
        }

        [Fact]
        public void CopyCompareAndStore_KeepTheSong()
        {
            var song = TwoVerses();
            // D@4 is appended after C@8, so the chord list is unsorted until
            // `OrderChordsByPosition` runs.
            song.Sections[0].Lines[0].AddChord("D", 4);

            var copy = song.Copy();
            Assert.NotSame(song, copy);
            Assert.True(copy.IsEqualTo(song));
            copy.Sections[0].Lines[0].Chords[0].Position = 1;
            Assert.False(copy.IsEqualTo(song));

            // The serialised round trip keeps header numbering; sorting the chords afterwards
            // makes the stored copy unequal, so `IsEqualTo` compares chord order.
            var stored = SongEditObject.Deserialize(song.Serialize());
            Assert.True(stored.IsEqualTo(song));
            Assert.Equal("Verse 2", stored.Sections[1].HeaderDisplayString);

            song.OrderChordsByPosition();
            Assert.Equal("G@0 D@4 C@8", ImportTests.Chords(song.Sections[0].Lines[0]));
            Assert.False(stored.IsEqualTo(song));
            Assert.Same(song.Sections[0].Lines[0], song.Sections[0].Lines[0].AddChord("A", 2).Parent);

            // The handler belongs to this test class, which is not serialisable, so the binary
            // round trip succeeds only if event subscribers are left out of the stream.
            song.PropertyChanged += Song_PropertyChanged;
            var binary = new MemoryStream();
            new BinaryFormatter().Serialize(binary, song);
            binary.Position = 0;
            Assert.True(((SongEditObject)new BinaryFormatter().Deserialize(binary)).IsEqualTo(song));

            // A song with no content converts to an edit object with no sections but keeps its
            // CCLI number.
            var fromSong = SongEditObject.FromSong(new Song { SongName = "Grace", OriginalKey = "G", CCLI = 22025 });
            Assert.Equal(22025, fromSong.CCLI);
            Assert.Empty(fromSong.Sections);
        }

        /// <summary>
        /// Does nothing; it exists only to be subscribed before binary serialisation.
        /// </summary>
        private void Song_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }
    }
}
