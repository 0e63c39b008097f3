using System;
using ZenroZa.Shared.Classes.MusicHelpers;

namespace ZenroZa.Shared.Classes
{
    /// <summary>
    /// Moves chords and keys by semitones. Notes are spelled with the flats or sharps that the
    /// target key uses (MusicKey.GetNotesToUse).
    /// </summary>
    public static class Transpose
    {
        // Only its note spellings are used.
        private static readonly MusicKey spelling = new MusicKey("C");

        /// <summary>
        /// Moves the root and any bass note after "/" and keeps the rest of the chord, so Am7/G up
        /// two semitones is Bm7/A. Text that does not start with a note is left as it is.
        /// </summary>
        public static string TransposeChord(string chord, int semitones, string key)
        {
            if (string.IsNullOrEmpty(chord))
                return chord;

            string[] notes = spelling.GetNotesToUse(key);
            string[] parts = chord.Split('/');

            for (int i = 0; i < parts.Length; i++)
            {
                int length;
                int pitch = GetPitch(parts[i], out length);
                if (pitch != -1)
                    parts[i] = notes[Mod(pitch + semitones)] + parts[i].Substring(length);
            }

            return string.Join("/", parts);
        }

        /// <summary>
        /// The key that many semitones away, named as in MusicKey.Keys; anything after the note,
        /// such as the m of a minor key, is kept.
        /// </summary>
        public static string GetNewKey(string key, int semitones)
        {
            int length;
            int pitch = GetPitch(key ?? string.Empty, out length);
            if (pitch == -1)
                return key;

            // MusicKey.Keys starts at A, nine semitones above C.
            return MusicKey.Keys[Mod(pitch + semitones - 9)] + key.Substring(length);
        }

        /// <summary>
        /// The pitch class (C = 0) of the note at the start of text, or -1 when it starts with no
        /// note; length is how many characters the note takes.
        /// </summary>
        private static int GetPitch(string text, out int length)
        {
            length = 0;
            int pitch = text.Length == 0 ? -1 : Array.IndexOf(spelling.sharpNotes, text.Substring(0, 1));
            if (pitch == -1)
                return -1;

            length = 1;
            if (text.Length > 1 && (text[1] == '#' || text[1] == '♯'))
            {
                pitch++;
                length++;
            }
            else if (text.Length > 1 && (text[1] == 'b' || text[1] == '♭'))
            {
                pitch--;
                length++;
            }

            return Mod(pitch);
        }

        private static int Mod(int pitch)
        {
            return ((pitch % 12) + 12) % 12;
        }
    }
}
