/*
 * Deep-copies song structures from a song down to its chords. At each level it builds new objects
 * and copies exactly the fields that SongEditObjectComparer compares there. Child objects are
 * copied through their own Copy methods.
 */
namespace ZenroZa.Shared.Classes.SongObject.Helpers
{
    static class SongEditObjectCopier
    {
        public static Chord CopyChord(Chord chord)
        {
            // The object initializer runs the Value and Position setters, so the copy calls
            // TrackChange for them itself; it gets a new ID and no Parent.
            return new Chord
            {
                Value = chord.Value,
                Position = chord.Position
            };
        }

        public static SongLine CopyLine(SongLine line)
        {
            var result = new SongLine();

            result.Lyrics = line.Lyrics;

            foreach(var chord in line.Chords)
            {
                // Each chord is copied rather than shared, so editing the copy's chords leaves the
                // source line's chords unchanged.
                result.Chords.Add(chord.Copy());
            }

            return result;
        }

        public static SongSection CopySection(SongSection section)
        {
            var result = new SongSection();

            result.Header = section.Header;

            foreach(var line in section.Lines)
            {
                result.Lines.Add(line.Copy());
            }

            return result;
        }

        public static SongEditObject CopySong(SongEditObject song)
        {
            var result = new SongEditObject();

            result.OriginalKey = song.OriginalKey;
            result.SongArtist = song.SongArtist;
            result.SongName = song.SongName;

            foreach(var section in song.Sections)
            {
                result.Sections.Add(section.Copy());
            }

            return result;
        }
    }
}
