/*
 * Guesses the key of a song from its chords. ExtractChords collects the distinct chord names from
 * marked chord lines. FindKey builds a MusicKey for each candidate root, scores the chord list
 * against it with InKey and returns the best-scoring root. MusicKey derives the seven chords of a
 * major key and its relative minor from a twelve-note table.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenroZa.Shared.Classes.MusicHelpers
{
    public static class ChordAnalysis
    {
        public static List<string> ExtractChords(string song)
        {
            List<string> Chords = new List<string>();
            string[] lines = song.Split('\n');

            for (int i = 0; i < lines.Length; i++)
            {
                // Only lines starting with three slashes hold chords; every other line is skipped.
                if (lines[i].StartsWith("///"))
                {
                    // Drops the marker and any carriage return left by CRLF text, and turns tabs
                    // into spaces so both separate chords.
                    string line = lines[i].Substring(3).Replace("\r", string.Empty).Replace("\t", " ");
                    string[] words = line.Split(' ');

                    foreach (string chord in words)
                    {
                        // Lower-casing makes "G" and "g" collapse into one entry.
                        string newChord = chord.ToLower();

                        if (newChord.Trim() != string.Empty)
                        {
                            if (newChord.IndexOf("/") != -1)
                            {
                                // A slash chord keeps only its upper part, e.g. "g/b" becomes "g".
                                newChord = newChord.Substring(0, newChord.IndexOf("/"));
                            }

                            // Each chord is kept once, in order of first appearance; that order
                            // matters because InKey gives a bonus to the first chord.
                            if (!Chords.Contains(newChord))
                            {
                                Chords.Add(newChord);
                            }
                        }
                    }
                }
            }
            

            return Chords;
        }

        public static string FindKey(List<string> chords)
        {
            // With no chords there is nothing to score, so A is returned.
            if (chords.Count == 0) return "A";

            int HiScore = -10000;
            MusicKey MaxKey = null;

            // test all keys
            foreach (string key in MusicKey.notes)
            {
                var mk = new MusicKey(key);
                int score = mk.InKey(chords);

                if (score > HiScore)
                {
                    HiScore = score;
                    MaxKey = mk;
                }
            }

            // Reached only if every score is -10000 or lower, which takes hundreds of out-of-key
            // chords.
            if(MaxKey == null) return "A";

            // KeyName is stored lower-case, so the first letter is raised again, e.g. "bb" becomes
            // "Bb".
            return char.ToUpper(MaxKey.KeyName[0]) + MaxKey.KeyName.Substring(1);
        }

        public static string GetKey(string song)
        {
            return FindKey(ExtractChords(song));
        }
    }

    public class MusicKey
    {
        /// <summary>
        /// Flat spellings, one per semitone starting from C.
        /// </summary>
        public string[] flatNotes = new string[] { "C", "Db", "D", "Eb", "E", "F", "Gb", "G", "Ab", "A", "Bb", "B" };
        public string[] sharpNotes = new string[] { "C", "C#", "D", "D#", "E", "F", "F#", "G", "G#", "A", "A#", "B" };
        public static string[] Keys = new string[] { "A", "Bb", "B", "C", "C#", "D", "Eb", "E", "F", "F#", "G", "Ab" };
        /// <summary>
        /// Candidate roots tried by FindKey, listing both spellings of each black key.
        /// </summary>
        public static string[] notes = new string[] { "C", "C#", "Db", "D", "D#", "Eb", "E", "F", "F#", "Gb", "G", "G#", "Ab", "A", "A#", "Bb", "B" };

        /// <summary>
        /// The note three semitones below the root, spelled from the same table; for C it is A.
        /// </summary>
        public string RelativeMinor;
        private readonly List<string> chordsInKey = new List<string>();

        public MusicKey(string root)
        {
            // KeyName is stored lower-case, but the table lookups below use root in its given
            // case, so root must be spelled exactly as in the note tables.
            KeyName = root.ToLower();

            string[] notesToUse = GetNotesToUse(root);

            var noteNames = new List<string>(notesToUse);
            int rootIndex = noteNames.IndexOf(root);

            // Wraps below zero by adding 12: for G (index 7) this gives index 4, E, and for C
            // (index 0), -3+12 gives 9, A.
            RelativeMinor = noteNames[(rootIndex - 3 < 0) ? rootIndex - 3 + 12 : rootIndex - 3];

            // add chords
            chordsInKey.Add(root);

            // Adds the key's chords at offsets 0, 2, 4, 5, 7, 9 and 11, wrapped into 0-11: major,
            // minor, minor, major, major, minor and diminished. For G this gives G, Am, Bm, C, D,
            // Em and F#dim.
            int secondIndex = (rootIndex + 2 >= 12) ? rootIndex + 2 - 12 : rootIndex + 2;
            chordsInKey.Add(noteNames[secondIndex] + "m");

            int thirdIndex = (rootIndex + 4 >= 12) ? rootIndex + 4 - 12 : rootIndex + 4;
            chordsInKey.Add(noteNames[thirdIndex] + "m");

            int fourthIndex = (rootIndex + 5 >= 12) ? rootIndex + 5 - 12 : rootIndex + 5;
            chordsInKey.Add(noteNames[fourthIndex]);

            int fifthIndex = (rootIndex + 7 >= 12) ? rootIndex + 7 - 12 : rootIndex + 7;
            chordsInKey.Add(noteNames[fifthIndex]);

            int sixthIndex = (rootIndex + 9 >= 12) ? rootIndex + 9 - 12 : rootIndex + 9;
            chordsInKey.Add(noteNames[sixthIndex] + "m");

            int seventhIndex = (rootIndex + 11 >= 12) ? rootIndex + 11 - 12 : rootIndex + 11;
            chordsInKey.Add(noteNames[seventhIndex] + "dim");

        }

        public List<string> ChordsInKey
        {
            get { return chordsInKey; }
        }

        public string KeyName { get; set; }

        public string[] GetNotesToUse(string root)
        {
            // Roots usually written with flats get flat names, so their chords match flat chord
            // names; every other root uses sharps.
            if (root == "F" ||
                root == "Bb" ||
                root == "Eb" ||
                root == "Ab" ||
                root == "Db" ||
                root == "Gb")
            {
                return flatNotes;
            }
            return sharpNotes;
        }

        public int InKey(List<string> chords)
        {
            int score = 0;
            bool first = true;
            foreach (string chord in chords)
            {
                // Strips suffixes so extended chords compare as their basic triad, e.g. "gmaj7"
                // becomes "g", "asus4" becomes "a" and "em7" becomes "em".
                string chordWithoutMaj = chord.Replace("maj", string.Empty)
                    .Replace("add", string.Empty)
                    .Replace("sus", string.Empty)
                    .Replace("2", string.Empty)
                    .Replace("4", string.Empty)
                    .Replace("7", string.Empty)
                    .Replace("9", string.Empty)
                    .Replace("add2", string.Empty);

                //This is in the key
                if (chordsInKey.Any(c => c.Equals(chordWithoutMaj, StringComparison.OrdinalIgnoreCase)))
                {
                    // Each chord in the key adds 10 and each other chord subtracts 20, so a few
                    // foreign chords outweigh many matches.
                    score += 10;
                }
                else
                {
                    // this is not in key
                    score += -20;
                }

                if (first)
                {
                    // A first chord equal to the root or the relative minor doubles the score; as
                    // only one chord is scored so far, +10 becomes +20. For g, c, d, em, key G
                    // scores 20+10+10+10 = 50 and key C scores 10+10-20+10 = 10.
                    if (chordWithoutMaj.Equals(KeyName, StringComparison.OrdinalIgnoreCase) || chordWithoutMaj.Equals(RelativeMinor + "m", StringComparison.OrdinalIgnoreCase))
                    {
                        score *= 2;
                    }
                }

                first = false;
            }
            return score;
        }
    }
}
