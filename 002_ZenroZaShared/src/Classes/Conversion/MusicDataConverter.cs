/*
 * Builds SongEditObject songs from two sources: an XML array of MusicLineData, and plain
 * chord-sheet or ChordPro text. For the XML path, Convert maps each chord's measured width
 * position to a character index by measuring growing prefixes of the lyric. For the text path,
 * ImportSong runs PreProcessText, expands tabs, cuts the lines into header-led chunks with
 * SplitIntoSections, and turns each chunk into a section with ImportSection. It then finds the key
 * and hands the song to TidyUp, which re-splits, trims and prunes the sections. The static
 * chordWord and punctuation regexes are shared by the chord-line tests that ImportSection relies
 * on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenroZa.Shared.Classes.SongObject;
using System.Text.RegularExpressions;
using ZenroZa.Shared.Classes.MusicHelpers;
using System.Xml.Serialization;
using System.IO;
using ZenroZa.Shared.Model.v1;
namespace ZenroZa.Shared.Classes.Conversion
{
    public static class MusicDataConverter
    {
        #region Public Methods

        /// <summary>
        /// Parses the XML with LoadSongXml and converts the result, so malformed XML fails inside
        /// the XmlSerializer before any conversion starts.
        /// </summary>
        public static SongEditObject Convert(string songMusic)
        {
            return Convert(LoadSongXml(songMusic));
        }


        /// <summary>
        /// Returns null for a null array. Lines that come before the first section header are
        /// dropped, because no section exists yet to hold them.
        /// </summary>
        public static SongEditObject Convert(MusicLineData[] music)
        {
            SongEditObject so = null;

            if (music != null)
            {
                so = new SongEditObject();

                foreach (MusicLineData line in music)
                {
                    #region Section Heder
                    //Section header
                    if (line.IsSectionHeader)
                    {
                        // Header text that matches no known name becomes
                        // SectionHeaderOption.Other.
                        so.AddSection(ToSectionHeaderOption(line.DividerHeader));
                    }
                    #endregion

                    else
                    {
                        #region Normal Line

                        string lyrics = line.Lyrics;

                        // The asterisk is added only to the stored lyric. The width measurement
                        // below uses the original line.Lyrics without it, so chord indices are
                        // unaffected.
                        if (line.IsCombinedLine)
                            lyrics += "*";

                        if (so.Sections.Count != 0)
                        {
                            SongLine sl = so.Sections.Last().AddLine(lyrics);

                            // Positions are measured widths, not character counts. The largest one
                            // tells LineMeasurements how far to pad with spaces so that chords
                            // past the end of the lyric still get an index.
                            double maxRequired = line.Chords.Count == 0 ? 0.0 : line.Chords.Max(c => c.Position);
                            List<double> widths = LineMeasurements(line.Lyrics, maxRequired);

                            foreach (ChordData chordData in line.Chords)
                            {
                                // Picks the last prefix width that does not exceed the chord
                                // position, with negative positions clamped to 0. For example,
                                // with widths [0, 8, 16, 24] and a chord at 17, pos is 16 and the
                                // chord lands at index 2. IndexOf returns the first index holding
                                // that width, so equal widths resolve to the earliest character.
                                double pos = widths.Last(m => m <= Math.Max(0, chordData.Position));
                                int position = widths.IndexOf(pos);

                                sl.AddChord(chordData.ChordValue, position);
                            }
                        }
                        #endregion
                    }
                }
            }
            return so;
        }

        



        /// <summary>
        /// Tabs are the most useful charcter in terms of syncing chords and 
        /// lyrics across a variety of fonts which is desirable
        /// however, we couldn't really use them in the folowing divs. 
        /// This function substitutes the tabs back in.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string ConvertTabsToSpaces(this string input)
        {
            // Tab stops fall every 7 characters. Each tab is replaced with enough spaces for the
            // next character to land on the following multiple of 7.
            const string tab = "\t";

            while (input.Contains(tab))
            {
                int tabIndex = input.IndexOf(tab);

                /* Position of the tab within its 7-character stop */
                int start = tabIndex;

                // This gives tabIndex modulo 7. For example, in "ab\tc" the tab is at 2, so 5
                // spaces are inserted and 'c' moves to index 7. A tab already at index 7 gets a
                // full 7 spaces.
                while (start >= 7)
                    start -= 7;

                input = input.Remove(tabIndex, tab.Length);

                //Replace the tab with 7-start spaces
                for (int j = 0; j < (7 - start); j++)
                {
                    input = input.Insert(tabIndex, " ");
                }
            }

            return input;
        }

        /// <summary>
        /// Serializes with the same XmlSerializer type that LoadSongXml reads, so the output can be
        /// fed back into Convert(string).
        /// </summary>
        public static string GetMusicLineDataAsString(MusicLineData[] allLines)
        {
            XmlSerializer ser = new XmlSerializer(typeof(MusicLineData[]));
            StringWriter writer = new StringWriter();

            ser.Serialize(writer, allLines);
            return writer.ToString();
        }



        /// <summary>
        /// The list must not be empty, because First() reads the header line; SplitIntoSections
        /// only yields non-empty chunks. The header line is skipped unless it maps to Other, in
        /// which case it is kept as content.
        /// </summary>
        public static SongSection ImportSection(List<string> sectionText)
        {
            SongSection ss = new SongSection();
            ss.Header = ToSectionHeaderOption(sectionText.First().Trim(':', '(', ')'));
            int start = ss.Header == SectionHeaderOption.Other ? 0 : 1;

            for (int i = start; i < sectionText.Count; i++)
            {
                string line = sectionText[i];
                if (line.IsChordLine())
                {
                    string nextLine = sectionText.ElementAtOrDefault(i + 1);
                    // Two chord lines in a row mean the first has no lyric, so it becomes a line
                    // with empty lyrics carrying only chords.
                    if (nextLine != null && nextLine.IsChordLine())
                    {
                        SongLine newLine = ss.AddLine(string.Empty);
                        newLine.AddChords(line);
                    }
                    else
                    {
                        //if is a chord line is a chord X line
                        if (!nextLine.IsChordXLine())
                        {
                            // A chord line followed by a lyric line is paired, and the i++ below
                            // skips the consumed lyric. When the next line is all x's, both lines
                            // are dropped. When the chord line is last, nextLine is null,
                            // IsChordXLine returns false for it, and the line is added with null
                            // lyrics.
                            SongLine newLine = ss.AddLine(nextLine);
                            newLine.AddChords(line);
                        }
                        i++;
                    }
                }
                else
                {
                    ss.AddLine(line);
                }
            }
            return ss;
        }

        public static SongEditObject ImportSong(string text)
        {
            SongEditObject song = new SongEditObject();

            text = PreProcessText(text, song);

            // Removing carriage returns makes CRLF and LF input split the same way.
            string[] lines = text.Replace("\r", string.Empty).Split('\n');
            List<string> safeLines = lines.Select(l => ConvertTabsToSpaces(l)).ToList();
            List<List<string>> result = SplitIntoSections(safeLines);

            foreach (List<string> s in result)
            {
                SongSection section = ImportSection(s);
                song.Sections.Add(section);
            }

            List<string> chordValues = song.Sections.SelectMany(s => s.Lines).SelectMany(l => l.Chords).Select(c => c.Value).ToList();
            // The key is computed from every imported chord before TidyUp runs, so chords on lines
            // or sections that TidyUp later removes still count.
            song.OriginalKey = ChordAnalysis.FindKey(chordValues);

            TidyUp(song);

            return song;
        }
        #endregion

        #region Private Members

        #region Preprocessing

        private static string PreProcessText(string text, SongEditObject song)
        {
            // Text counts as ChordPro only when it begins, after leading whitespace, with a title
            // directive ({t: or {title:, ignoring case). Any other text passes through unchanged.
            if (text.TrimStart().StartsWith("{t:", StringComparison.InvariantCultureIgnoreCase) ||
                text.TrimStart().StartsWith("{title:", StringComparison.InvariantCultureIgnoreCase))
            {
                text = PreProcessChordPro(text, song);
            }

            return text;
        }

        private static string PreProcessChordPro(string text, SongEditObject song)
        {
            Dictionary<string, string> tags = new Dictionary<string, string>();
            // Every {name:value} directive is removed from the text wherever it appears, leaving
            // only its value in the tags dictionary.
            text = Regex.Replace(text, @"\{(\w+):([^\}]+)\}", 
                m => 
                {
                    // Tags are keyed by the lowercased first letter of their name, so {title:} and
                    // {t:} share the key "t". Values lose the spaces around them, and repeated keys
                    // are joined with ", ".
                    string k = m.Groups[1].Value[0].ToString().ToLower();
                    string v = m.Groups[2].Value.Trim();
                    if (tags.ContainsKey(k))
                        tags[k] += ", " + v;
                    else
                        tags.Add(k, v);
                    return string.Empty;
                });

            //loop over all lines
            string[] lines = text.Replace("\r", string.Empty).Split('\n');
            text = string.Empty;
            foreach (string l in lines)
            {
                // Blank lines are kept as empty lines, because TidyUp later splits sections on
                // empty lines.
                if (l == null || l.Trim().Length == 0)
                    text += '\n';
                else
                {
                    string chords = string.Empty;
                    int chordlength = 0;
                    // For example, "[G]Hello [C]world" gives "G" at 0. The second bracket sits at
                    // index 9, so it is padded by 9-3-1=5 spaces, giving "G     C" with C at index
                    // 6, over the 'w' in "Hello world".
                    string lyrics = Regex.Replace(l, @"\[([^\]]+)\]",
                        m =>
                        {
                            // Builds a chord line whose chords sit over the index they take in the
                            // lyric once the bracket text is stripped. m.Index minus the bracket
                            // characters already removed gives that index. A gap of at least one
                            // space keeps adjacent chords as separate words; the first chord needs none.
                            chords += string.Empty.PadLeft(Math.Max(chords.Length == 0 ? 0 : 1, m.Index - chordlength - chords.Length)) + m.Groups[1].Value;
                            chordlength += m.Length;
                            return string.Empty;
                        });
                    // The chord line is written above its lyric line, which is the order
                    // ImportSection expects when pairing them. A line holding only chords yields
                    // just the chord line.
                    if (!string.IsNullOrEmpty(chords))
                        text += chords + '\n';
                    if (!string.IsNullOrEmpty(lyrics))
                        text += lyrics + '\n';
                }
            }

            // Only keys "t", "s" and "c" are read. Because keys are first letters, a tag such as
            // {subtitle:} lands under "s" and becomes the artist. Missing tags leave these fields
            // null.
            song.SongName = tags.ContainsKey("t") ? tags["t"] : null;
            song.SongArtist = tags.ContainsKey("s") ? tags["s"] : null;
            song.Copyright = tags.ContainsKey("c") ? tags["c"] : null;

            return text;
        }

        #endregion

        #region Syntax Checking

        /// <summary>
        /// Matches a single chord word: root A–H, an optional accidental (including is/s/es), an
        /// optional quality, an extension of 2–7, 9 or 13, and an optional slash bass.
        /// GetChordWords strips digits and splits on punctuation before this regex is applied.
        /// </summary>
        internal static Regex chordWord = new Regex(@"^[A-H](b|♭|#|♯|is|s|es)?((m(aj)?|M|aug|dim|add|sus|o)?([2-7]|9|13)?)?(\/[A-H](b|♭|#|♯|is|s|es)?)?$");
        public static bool IsChordLine(this string line)
        {
            bool retVal = false;

            // A leading "///" forces a line to count as a chord line. AddChords trims those
            // slashes before reading chords.
            if (line.StartsWith("///"))
            {
                retVal = true;
            }
            else
            {
                List<string> split = GetChordWords(line);
                if (split.Count != 0)
                {
                    // Every word must be a chord. For example, "Am7 G/B" yields "Am", "B", "G" and
                    // passes, while "Hello" fails. A line with no words is not a chord line.
                    if (split.All(s => chordWord.IsMatch(s)))
                    {
                        retVal = true;
                    }
                }
            }

            return retVal;
        }

        public static bool IsChordXLine(this string line)
        {
            bool retVal = false;

            List<string> split = GetChordWords(line);
            if (split.Count != 0)
            {
                // True when every word consists only of x or X, as in "x  xx". Empty and null
                // lines give no words, so they return false.
                if (split.All(s => s.ToLower().Trim('x') == string.Empty))
                {
                    retVal = true;
                }
            }

            return retVal;
        }
        #endregion

        #region Utility Methods

        public static MusicLineData[] LoadSongXml(string xml)
        {
            XmlSerializer deserializer = new XmlSerializer(typeof(MusicLineData[]));
            StringReader reader = new StringReader(xml);
            return (MusicLineData[])deserializer.Deserialize(reader);
        }


        /// <summary>
        /// Splits a sequence at elements matching the predicate and drops those elements, giving
        /// one more piece than there are matches. Pieces can be empty: [a, |, b, |] gives [a], [b],
        /// []. Pieces are deferred Skip/Take queries over obj.
        /// </summary>
        public static List<IEnumerable<T>> Split<T>(this IEnumerable<T> obj, Func<T, bool> predicate)
        {
            //General Utility
            List<IEnumerable<T>> result = new List<IEnumerable<T>>();


            List<int> indices = new List<int>();
            for (int i = 0; i < obj.Count(); i++)
            {
                if (predicate.Invoke(obj.ElementAt(i)))
                    indices.Add(i);
            }

            int previous = -1;
            for (int i = 0; i < indices.Count + 1; i++)
            {
                int last = i == indices.Count ? obj.Count() : indices[i];

                IEnumerable<T> bit = obj.Skip(previous + 1).Take(last - (previous + 1));
                result.Add(bit);

                previous = last;
            }



            return result;
        }

        /// <summary>
        /// Scans from the end, so the parts come out in reverse order with the separators dropped:
        /// "G/B" gives ["B", "G"]. GetChordWords only tests membership, so the order does not
        /// matter there.
        /// </summary>
        public static List<string> Split(this string obj, Func<char, bool> predicate)
        {
            //General Utility
            List<string> result = new List<string>();

            string line = obj;

            List<char> letters = obj.ToList();
            for (int i = letters.Count - 1; i >= 0; i--)
            {
                char letter = letters.ElementAt(i);
                if (predicate.Invoke(letter))
                {
                    string part = string.Join(string.Empty, line.Skip(i + 1));
                    result.Add(part);
                    // Cuts the separator and the part just taken off the end of line, so the next
                    // match's Skip(i + 1) sees only the text before it.
                    line = line.Remove(line.Length - part.Length - 1);
                }
            }

            result.Add(line);

            return result;
        }

        /// <summary>
        /// Any character other than an ASCII letter or '#' counts as a separator, including '/',
        /// '♭' and '♯'.
        /// </summary>
        internal static Regex punctuation = new Regex(@"([^A-Za-z#])");

        private static void AddChords(this SongLine newLine, string line)
        {
            //Get the chords from the line
            string s = line.TrimStart('/');
            // Chord positions are character indices into the slash-trimmed string. For example, "G
            // C" gives G at 0 and C at 4. After each chord, i rests on the following whitespace,
            // which the loop's i++ skips.
            for (int i = 0; i < s.Length; i++)
            {
                string chord = string.Empty;

                while (i < (s.Length - 1) && char.IsWhiteSpace(s[i]))
                {
                    i++;
                }

                while (i < s.Length && !char.IsWhiteSpace(s[i]))
                {
                    chord += s[i];
                    i++;
                }

                chord = chord.Trim();

                if (chord != string.Empty)
                {
                    newLine.AddChord(chord, i - chord.Length);
                }
            }
        }

        private static List<string> GetChordWords(string line)
        {
            // For example, "Am7 (G/B)" becomes "Am" and "(G/B)". Stripping digits and splitting on
            // punctuation leaves "Am", "B" and "G", and the empty pieces are filtered out.
            return
                (line ?? string.Empty).Replace("Bass", string.Empty).Replace("bass", string.Empty).Split(' ')
                .Select(s => Regex.Replace(s, @"\d", string.Empty))
                .SelectMany(s => s.Split(p => punctuation.IsMatch(p.ToString())))
                .Where(s => !string.IsNullOrWhiteSpace(s))
                .ToList();
        }

        /// <summary>
        /// measurements[j] is the width of the first j characters, so a list index equals a
        /// character position in the lyric. An empty lyric starts from a single explicit 0.
        /// </summary>
        private static List<double> LineMeasurements(string lyrics, double maxRequired)
        {
            string fontFamilyToMeasure = "Verdana";
            int fontSizeToMeasure = 20;

            List<double> measurements = new List<double>();

            if (lyrics.Length == 0)
            {
                measurements.Add(0);
            }
            else
            {
                for (int j = 0; j <= lyrics.Length; j++)
                {
                    double width = MeasureTextHelper.MeasureText(lyrics.Substring(0, j), fontFamilyToMeasure, fontSizeToMeasure);
                    measurements.Add(width);
                }
            }

            //add characters until measurements are long enough...
            string padded = lyrics;
            // Spaces are appended one at a time until the widest entry reaches maxRequired, giving
            // chord positions beyond the lyric their own indices.
            while (measurements.Max() < maxRequired)
            {
                padded += " ";

                double width = MeasureTextHelper.MeasureText(padded, fontFamilyToMeasure, fontSizeToMeasure);
                measurements.Add(width);
            }

            return measurements;
        }

        private static void RemoveLinesWhere(this SongSection section, Func<SongLine, bool> predicate)
        {
            // Matches are copied into a list first, because removing from section.Lines while
            // enumerating it would throw.
            List<SongLine> lines = section.Lines.Where(predicate).ToList();
            foreach (SongLine line in lines)
            {
                section.Lines.Remove(line);
            }
        }

        private static readonly string[] sectionHeaders = { "CHORUS", "VERSE", "BRIDGE", "CODA", "TAG", "INTRO" };
        private static List<List<string>> SplitIntoSections(this List<string> lines)
        {
            //Initialise with the first section already added
            List<List<string>> result = new List<List<string>> { new List<string>() };

            foreach (string l in lines)
            {
                // Works on an uppercased copy and strips one leading letter plus space (for
                // example, "X CHORUS" becomes "CHORUS"). Matching either the start or the end
                // catches both "VERSE 1" and "PRE-CHORUS".
                string stripped = Regex.Replace(l.ToUpper(), @"^[A-Z] ", string.Empty);

                //If the line contains a section header
                if (sectionHeaders.Any(h => stripped.StartsWith(h) || stripped.EndsWith(h)))
                {
                    //add a new list to start adding lines to
                    result.Add(new List<string>());
                }

                //add each line to the last chunk added
                result.Last().Add(l);
            }

            // The initial chunk stays empty when the first line is itself a header, so it is
            // dropped here.
            return result.Where(s => s.Count != 0).ToList();
        }

        private static List<SongSection> SplitOnEmptyLines(this SongSection section)
        {
            List<SongSection> result = new List<SongSection>();

            List<IEnumerable<SongLine>> split = section.Lines.Split(l => l.IsEmpty);

            for (int i = 0; i < split.Count; i++)
            {
                IEnumerable<SongLine> lines = split[i];

                // A piece with fewer than 2 lines absorbs the following pieces until it has at
                // least 2 or none remain. For example, piece sizes [1, 0, 3] merge into one 4-line
                // section. A trailing empty piece becomes an empty section, which TidyUp removes
                // later.
                while (lines.Count() < 2 && split.ElementAtOrDefault(i + 1) != null)
                {
                    lines = lines.Concat(split[i + 1]);
                    i++;
                }

                SongSection ss = new SongSection { Header = section.Header };
                foreach (SongLine l in lines)
                    ss.Lines.Add(l);

                result.Add(ss);
            }

            return result;
        }

        private static List<SongSection> SplitWhenTooBig(this SongSection section)
        {
            //Split big sections into ones with a maximum of 10 lines in it

            List<SongSection> result = new List<SongSection>();

            // For example, 23 lines give Ceiling(2.3) = 3 sections of 10, 10 and 3. A section with
            // no lines gives none, so swapping it removes it.
            for (int i = 0; i < Math.Ceiling(section.Lines.Count / 10.0); i++)
            {
                IEnumerable<SongLine> lines = section.Lines.Skip(10 * i).Take(10);
                SongSection ss = new SongSection { Header = section.Header };
                foreach (SongLine l in lines)
                    ss.Lines.Add(l);

                result.Add(ss);
            }

            return result;
        }

        private static void SwapSectionForSections(this SongEditObject song, SongSection section, List<SongSection> newSections)
        {
            int index = song.Sections.IndexOf(section);
            // Reverses the caller's list in place. Each later insert at the same index pushes the
            // earlier ones down, restoring the original order ahead of the old section, which is
            // then removed.
            newSections.Reverse();
            foreach (SongSection newSection in newSections)
            {
                song.Sections.Insert(index, newSection);
            }
            song.Sections.Remove(section);
        }

        private static void TidyUp(this SongEditObject result)
        {
            #region Split one giant section into many smaller sections with empty lines separating them

            // ToList takes a snapshot, because each swap inserts into and removes from
            // result.Sections during the loop.
            foreach (SongSection s in result.Sections.ToList())
            {
                List<SongSection> splitNewLines = s.SplitOnEmptyLines();
                result.SwapSectionForSections(s, splitNewLines);
            }

            foreach (SongSection section in result.Sections)
            {
                foreach (SongLine line in section.Lines)
                {
                    if (line.Lyrics != null)
                    {
                        if (Regex.IsMatch(line.Lyrics, @"^\s*([A-Ga-g]\||[-|])"))
                        {
                            // Clears tab-style lines such as "e|---" or "---|", where the first
                            // word, after any string name, both starts and ends with '-' or '|'.
                            if (line.Lyrics.Split(' ').FirstOrDefault().EndsWith("-") || line.Lyrics.Split(' ').FirstOrDefault().EndsWith("|"))
                            {
                                line.Lyrics = string.Empty;
                            }
                        }

                        // Lines with chords keep their leading spaces, because chord positions are
                        // indices into the lyric. Lines without chords are trimmed on both sides.
                        line.Lyrics = line.Chords.Count == 0 ? line.Lyrics.Trim() : line.Lyrics.TrimEnd();
                    }
                }
            }

            foreach (SongSection section in result.Sections)
            {
                section.RemoveLinesWhere(l => l.IsEmpty);

                //remove any remaing of the above
                section.RemoveLinesWhere(l => (l.Lyrics ?? string.Empty).TrimStart().StartsWith("%") && (l.Lyrics ?? string.Empty).TrimEnd().EndsWith("%"));
                // Lines wrapped in % or # are removed whole. The null-coalescing lets lines with
                // null lyrics pass through these tests.
                section.RemoveLinesWhere(l => (l.Lyrics ?? string.Empty).TrimStart().StartsWith("#") && (l.Lyrics ?? string.Empty).TrimEnd().EndsWith("#"));
            }

            #endregion

            #region If section is over a certain size split into smaller sections

            // The 10-line limit is applied after removals, so only the lines that remain are
            // counted.
            foreach (SongSection s in result.Sections.ToList())
            {
                List<SongSection> splitNewLines = s.SplitWhenTooBig();
                result.SwapSectionForSections(s, splitNewLines);
            }

            #endregion

            #region Remove Empty Section

            // Removes sections with no non-empty lines, including the empty sections left by
            // SplitOnEmptyLines.
            foreach (SongSection section in result.Sections.Where(s => s.Lines.Count(l => !l.IsEmpty) == 0).ToList())
                result.Sections.Remove(section);

            #endregion

            #region If there are other atributes all should be if not turn other into...

            // When no section has a recognised header (and also when there are no sections, since
            // All is then true), every section is labelled Verse.
            if (result.Sections.Select(s => s.Header).All(h => h == SectionHeaderOption.Other))
            {
                foreach (SongSection s in result.Sections)
                {
                    s.Header = SectionHeaderOption.Verse;
                }
            }

            #endregion

            #region Remove sections before the first section with chords

            if (result.Sections.SelectMany(s => s.Lines).SelectMany(l => l.Chords).Count() != 0)
            {
                // Runs only when some chord exists. That chord's section can never be removed, so
                // the loop always stops before the list is empty.
                while (result.Sections.Select(s => s.Lines).FirstOrDefault().SelectMany(l => l.Chords).Count() == 0)
                {
                    result.Sections.RemoveAt(0);
                }
            }

            #endregion
        }

        private static SectionHeaderOption ToSectionHeaderOption(this string lyrics)
        {
            string line = lyrics.ToLowerInvariant();

            // The order of the checks matters. A line such as "pre-chorus" contains "chorus", so
            // PreChorus is checked before Chorus.
            if (line.Contains(SectionHeaderOption.Bridge.ToString().ToLowerInvariant()))
                return SectionHeaderOption.Bridge;

            // Bridge is tested first, so a header naming both a bridge and a chorus yields Bridge.
            // Verse is tested last, so "verse chorus" yields Chorus.
            if (line.Contains(SectionHeaderOption.PreChorus.ToString().ToLowerInvariant()) ||
                line.Contains("Pre-Chorus".ToLowerInvariant()))
                return SectionHeaderOption.PreChorus;

            if (line.Contains(SectionHeaderOption.Chorus.ToString().ToLowerInvariant()))
                return SectionHeaderOption.Chorus;

            if (line.Contains(SectionHeaderOption.Intro.ToString().ToLowerInvariant()))
                return SectionHeaderOption.Intro;

            if (line.Contains(SectionHeaderOption.Tag.ToString().ToLowerInvariant()))
                return SectionHeaderOption.Tag;

            if (line.Contains(SectionHeaderOption.Verse.ToString().ToLowerInvariant()))
                return SectionHeaderOption.Verse;

            return SectionHeaderOption.Other;
        }

        #endregion

        #endregion
    }
}
