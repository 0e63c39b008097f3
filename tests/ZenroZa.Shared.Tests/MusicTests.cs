/*
 * Checks key changes and chord transposition, the key-relative chord display of ChordData and the
 * key guessing of ChordAnalysis and MusicKey.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using ZenroZa.Shared.Classes;
using ZenroZa.Shared.Classes.Conversion;
using ZenroZa.Shared.Classes.MusicHelpers;
using ZenroZa.Shared.Model.v1;

namespace ZenroZa.Shared.Tests
{
    public class MusicTests
    {
        /// <summary>
        /// Imports a one-line verse in G, changes its key and returns the resulting chord values
        /// joined by spaces.
        /// </summary>
        private static string ChordsAfterChange(string key, int semitones)
        {
            var song = MusicDataConverter.ImportSong("Verse\nG   D/F#  Em7  Csus4\nHow great is our God\n");
            song.ChangeKey(key, semitones);
            return string.Join(" ", song.Sections[0].Lines[0].Chords.Select(c => c.Value));
        }

        [Fact]
        public void ChangeKey_SpellsChordsAsTheNewKeyDoes()
        {
            // Sharp keys spell with sharps and flat keys with flats: G up 2 into A gives E/G#,
            // while up 3 into Bb gives Eb.
            Assert.Equal("A E/G# F#m7 Dsus4", ChordsAfterChange("A", 2));
            Assert.Equal("Bb F/A Gm7 Ebsus4", ChordsAfterChange("Bb", 3));
            Assert.Equal("F C/E Dm7 Bbsus4", ChordsAfterChange("F", -2));
        }

        [Fact]
        public void Transpose_MovesNotesAndKeys()
        {
            // Bb (10) plus 3 is 13, which wraps to 1 and is spelled C# in E, and F (5) plus 3 is
            // 8, spelled G#; the m is kept.
            Assert.Equal("C#m/G#", Transpose.TransposeChord("Bbm/F", 3, "E"));
            // Text that does not start with a note comes back unchanged.
            Assert.Equal("N.C.", Transpose.TransposeChord("N.C.", 3, "E"));
            Assert.Null(Transpose.TransposeChord(null, 3, "E"));
            Assert.Equal("Bb", Transpose.GetNewKey("G", 3));
            // -13 semitones wraps to -1, so A becomes Ab.
            Assert.Equal("Ab", Transpose.GetNewKey("A", -13));
            Assert.Equal("C#m", Transpose.GetNewKey("Bbm", 3));
        }

        [Fact]
        public void ChordData_ShowsTheChordWithKeyAndCapo()
        {
            // With no Key set, the chord is shown as written whatever the offset.
            var chord = new ChordData { ChordValue = "D/F#", KeyOffset = 3 };
            Assert.Equal("D/F#", chord.ChordDisplay);

            chord.Key = "D";
            // With Key D, an offset of 3 shows the chord three semitones up: D becomes F and F#
            // becomes A.
            Assert.Equal("F/A", chord.ChordDisplay);
            chord.KeyOffset = 0;
            Assert.Equal("D/F#", chord.ChordDisplay);

            // ChangeKey rewrites the stored ChordValue and Key, not just what is shown.
            chord.ChangeKey(-2, "C");
            Assert.Equal("C/E", chord.ChordValue);
            Assert.Equal("C", chord.Key);
        }

        [Fact]
        public void FindKey_ScoresChordsAgainstEachKey()
        {
            Assert.Equal("G", ChordAnalysis.GetKey("Intro\n///G  C/B  D\nlyric\n///Em C G\n"));
            // Chords come back lowercased and without their bass note, so C/B becomes c.
            Assert.Equal(new List<string> { "g", "c", "d", "em" }, ChordAnalysis.ExtractChords("///G  C/B  D\n///Em C G\n"));
            Assert.Equal("Bb", ChordAnalysis.FindKey(new List<string> { "Bb", "Eb", "F", "Gm" }));
            // An empty chord list gives A.
            Assert.Equal("A", ChordAnalysis.FindKey(new List<string>()));

            var key = new MusicKey("F");
            // The seven triads built on the scale of F.
            Assert.Equal(new[] { "F", "Gm", "Am", "Bb", "C", "Dm", "Edim" }, key.ChordsInKey);
            Assert.Equal("D", key.RelativeMinor);
            // Bb belongs to F and B does not, so the first pair scores higher.
            Assert.True(key.InKey(new List<string> { "F", "Bb" }) > key.InKey(new List<string> { "F", "B" }));
        }
    }
}
