/*
 * Command-line example of the shared song code: it reads SONGFILE, imports it with
 * MusicDataConverter, optionally transposes it by SEMITONES, then prints the title, artist, key
 * and each section, with a chord line above every lyric line that has chords. The exit code is 2
 * for bad arguments, 1 for an unreadable file and 0 otherwise.
 */
using System;
using System.IO;
using System.Linq;
using ZenroZa.Shared.Classes;
using ZenroZa.Shared.Classes.Conversion;
using ZenroZa.Shared.Classes.SongObject;

namespace ZenroZa.Shared.Example
{
    /// <summary>
    /// Imports a chord sheet or ChordPro file, changes its key by an optional number of semitones
    /// and prints it with its chords over its lyrics.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int semitones = 0;
            // SEMITONES is parsed only when a second argument is given; text that is not an
            // integer is a usage error, and any arguments after it are ignored.
            if (args.Length == 0 || (args.Length > 1 && !int.TryParse(args[1], out semitones)))
            {
                Console.Error.WriteLine("usage: ZenroZa.Shared.Example.exe SONGFILE [SEMITONES]");
                return 2;
            }

            string text;
            try
            {
                text = File.ReadAllText(args[0]);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Cannot read " + args[0] + ": " + e.Message);
                return 1;
            }

            SongEditObject song = MusicDataConverter.ImportSong(text);
            if (semitones != 0)
            {
                // The new key is computed from the old OriginalKey before it is overwritten; for
                // example, key G and 3 semitones give Bb.
                string newKey = Transpose.GetNewKey(song.OriginalKey, semitones);
                song.ChangeKey(newKey, semitones);
                song.OriginalKey = newKey;
            }

            if (song.SongName != null)
                Console.WriteLine(song.SongName);
            if (song.SongArtist != null)
                Console.WriteLine(song.SongArtist);
            Console.WriteLine("Key: " + song.OriginalKey);

            foreach (SongSection section in song.Sections)
            {
                Console.WriteLine();
                Console.WriteLine("[" + section.HeaderDisplayString + "]");
                foreach (SongLine line in section.Lines)
                {
                    // Lines without chords print only their lyrics.
                    if (line.Chords.Count != 0)
                        Console.WriteLine(ChordLine(line));
                    Console.WriteLine(line.Lyrics);
                }
            }

            return 0;
        }

        /// <summary>
        /// Each chord at its position, or one space after the chord before it where that is longer.
        /// </summary>
        private static string ChordLine(SongLine line)
        {
            // Chords are placed in order of position. The first is padded to its own column, and
            // each later one follows a space after the text so far when that text already reaches
            // past its column. For example, G@0 and C@8 give "G", then "G " padded to 8 characters
            // plus "C"; Bbmaj7@0 and C@3 give "Bbmaj7 C".
            string result = string.Empty;
            foreach (Chord chord in line.Chords.OrderBy(c => c.Position))
                result = (result.Length == 0 ? result : result + " ").PadRight(chord.Position) + chord.Value;

            return result;
        }
    }
}
