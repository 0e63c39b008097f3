/*
 * Compares song structures value by value from the top down. A song is compared by key, artist,
 * name and sections, and a section by header and lines. A line is compared by lyrics and chords,
 * and a chord by position and value. Each level checks its own fields, then the child count, then
 * calls IsEqualTo on each child pair in index order, stopping at the first difference. IDs and
 * parent links are never compared.
 */
using System;
using System.Linq;

namespace ZenroZa.Shared.Classes.SongObject.Helpers
{
    static class SongEditObjectComparer
    {
        public static bool IsEqualTo(SongEditObject song1, SongEditObject song2)
        {
            bool equal = true;

            // A null second argument gives false; the first argument is dereferenced without a
            // check, so it must not be null.
            if(song2 == null)
            {
                equal = false;
            }
            else
            {
                // String fields are compared with !=, which is ordinal and case-sensitive, so
                // "Amazing" and "amazing" differ.
                if(song1.OriginalKey != song2.OriginalKey)
                {
                    equal = false;
                }
                else if(song1.SongArtist != song2.SongArtist)
                {
                    equal = false;
                }
                else if(song1.SongName != song2.SongName)
                {
                    equal = false;
                }
                else if(song1.Sections.Count != song2.Sections.Count)
                {
                    equal = false;
                }
                else
                {
                    // Sections must match in order, so the same sections in another order make the
                    // songs unequal; two empty section lists are equal.
                    for(int i = 0; i < song1.Sections.Count; i++)
                    {
                        if(!song1.Sections[i].IsEqualTo(song2.Sections[i]))
                        {
                            equal = false;
                            break;
                        }
                    }
                }
            }

            return equal;
        }

        public static bool IsEqualTo(SongSection section1, SongSection section2)
        {
            bool equal = true;

            if(section2 == null)
            {
                equal = false;
            }
            else
            {
                // A null header equals only another null header.
                if(section1.Header != section2.Header)
                {
                    equal = false;
                }
                else if(section1.Lines.Count != section2.Lines.Count)
                {
                    equal = false;
                }
                else
                {
                    for(int i = 0; i < section1.Lines.Count; i++)
                    {
                        // Stops at the first unequal line pair.
                        if(!section1.Lines[i].IsEqualTo(section2.Lines[i]))
                        {
                            equal = false;
                            break;
                        }
                    }
                }
            }

            return equal;
        }

        public static bool IsEqualTo(SongLine line1, SongLine line2)
        {
            bool equal = true;

            if(line2 == null)
            {
                equal = false;
            }
            else
            {
                if(line1.Lyrics != line2.Lyrics)
                {
                    equal = false;
                }
                else if(line1.Chords.Count != line2.Chords.Count)
                {
                    equal = false;
                }
                else
                {
                    for(int i = 0; i < line1.Chords.Count; i++)
                    {
                        // Chords are compared pairwise by index, so lines holding the same chords
                        // in another order are unequal.
                        if(!line1.Chords[i].IsEqualTo(line2.Chords[i]))
                        {
                            equal = false;
                            break;
                        }
                    }
                }
            }

            return equal;
        }

        public static bool IsEqualTo(Chord chord1, Chord chord2)
        {
            bool equal = true;

            if(chord2 == null)
            {
                equal = false;
            }
            else
            {
                // A chord's ID is not compared, so separate instances with the same position and
                // value are equal.
                if(chord1.Position != chord2.Position)
                {
                    equal = false;
                }
                else if(chord1.Value != chord2.Value)
                {
                    equal = false;
                }
                
            }

            return equal;
        }
    }
}
