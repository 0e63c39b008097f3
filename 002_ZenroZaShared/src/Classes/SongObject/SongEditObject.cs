/*
 * Models an editable song as a tree: the song holds sections, each section holds lines, and each
 * line holds chords placed by character position in its lyrics. Every level keeps its children in
 * an ObservableCollection, and each child has a Parent back-reference. CollectionChanged handlers
 * maintain those back-references: adding an item sets its Parent and removing it clears it. For
 * that reason Move, Delete and the Combine and Split methods work by inserting into and removing
 * from collections, never by assigning Parent. Each property setter passes the old and new values
 * to TrackChange before storing, then raises NotifyPropertyChanged. Songs are saved and loaded as
 * XML under a Song root element.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel;
using ZenroZa.Shared.Classes.SongObject.Helpers;
using ZenroZa.Shared.Classes.ChangeTracking;
using Microsoft.Linq.Translations;
using Newtonsoft.Json;
using ZenroZa.Shared.Model;
using ZenroZa.Shared.Classes.Extensions;

namespace ZenroZa.Shared.Classes.SongObject
{
    [Serializable]
    [XmlRootAttribute("Song")]
    public class SongEditObject : TrackableObject
    {
        /// <summary>
        /// Backing fields are written only through their property setters, so every change reaches
        /// TrackChange.
        /// </summary>
        int? ccli;
        string copyright;
        string originalKey;
        ObservableCollection<SongSection> sections;
        string songArtist;
        string songName;

        /// <summary>
        /// Assigns Sections through the property, then hooks the parenting handler to the
        /// collection created here.
        /// </summary>
        public SongEditObject()
        {
            Sections = new ObservableCollection<SongSection>();
            Sections.CollectionChanged += Sections_CollectionChanged;
        }

        #region Properties

        /// <summary>
        /// All setters follow one pattern. They skip the update when the value is equal, using
        /// value equality for strings and int? and reference equality for collections. Otherwise
        /// they record the old and new values with TrackChange before storing, then notify.
        /// </summary>
        public int? CCLI
        {
            get { return ccli; }
            set
            {
                if (value != ccli)
                {
                    TrackChange("CCLI", ccli, value);
                    ccli = value;
                    NotifyPropertyChanged("CCLI");
                }
            }
        }

        public string Copyright
        {
            get { return copyright; }
            set
            {
                if (value != copyright)
                {
                    TrackChange("Copyright", copyright, value);
                    copyright = value;
                    NotifyPropertyChanged("Copyright");
                }
            }
        }

        public string OriginalKey
        {
            get { return originalKey; }
            set
            {
                if (value != originalKey)
                {
                    TrackChange("OriginalKey", originalKey, value);
                    originalKey = value;
                    NotifyPropertyChanged("OriginalKey");
                }
            }
        }

        public ObservableCollection<SongSection> Sections
        {
            get { return sections; }
            set
            {
                if (value != sections)
                {
                    TrackChange("Sections", sections, value);
                    sections = value;
                    NotifyPropertyChanged("Sections");
                }
            }
        }

        public string SongArtist
        {
            get { return songArtist; }
            set
            {
                if (value != songArtist)
                {
                    TrackChange("SongArtist", songArtist, value);
                    songArtist = value;
                    NotifyPropertyChanged("SongArtist");
                }
            }
        }

        /// <summary>
        /// This property is not written to XML, so a deserialized song has a default Guid until one
        /// is assigned.
        /// </summary>
        [XmlIgnore]
        public Guid SongID { get; set; }

        public string SongName
        {
            get { return songName; }
            set
            {
                if (value != songName)
                {
                    TrackChange("SongName", songName, value);
                    songName = value;
                    NotifyPropertyChanged("SongName");
                }
            }
        }

        #endregion

        #region public static methods

        /// <summary>
        /// Reads XML in the shape Serialize produces; malformed input makes XmlSerializer throw
        /// InvalidOperationException.
        /// </summary>
        public static SongEditObject Deserialize(string xml)
        {
            var serializer = new XmlSerializer(typeof(SongEditObject));
            var reader = new System.IO.StringReader(xml);
            return (SongEditObject)serializer.Deserialize(reader);
        }

        /// <summary>
        /// Copies only the song's metadata, so the result has no sections. Values pass through the
        /// setters, so each one that differs from the field's default is reported to TrackChange.
        /// </summary>
        public static SongEditObject FromSong(Song song)
        {
            return new SongEditObject
            {
                SongID = song.SongID,
                SongName = song.SongName,
                SongArtist = song.SongArtist,
                OriginalKey = song.OriginalKey,
                CCLI = song.CCLI,
                Copyright = song.Copyright
            };
        }

        #endregion

        #region public methods

        /// <summary>
        /// Appends by inserting at Sections.Count, so adding and inserting share one path through
        /// the collection handler.
        /// </summary>
        public SongSection AddSection(SectionHeaderOption sectionHeader = SectionHeaderOption.Other)
        {
            return InsertSection(Sections.Count, sectionHeader);
        }

        /// <summary>
        /// Flattens every chord of every line into a list first, then passes semiToneChange and
        /// newKey to each Chord.ChangeKey. Lyrics and section order are untouched.
        /// </summary>
        public void ChangeKey(string newKey, int semiToneChange)
        {
            var chords = Sections.SelectMany(s => s.Lines).SelectMany(l => l.Chords).ToList();

            foreach (var chord in chords)
            {
                chord.ChangeKey(semiToneChange, newKey);
            }
        }

        public SongEditObject Copy()
        {
            return SongEditObjectCopier.CopySong(this);
        }

        /// <summary>
        /// Finds the owning section by matching line IDs rather than references. Returns null when
        /// no section holds that ID.
        /// </summary>
        public SongSection GetParent(SongLine line)
        {
            return Sections.FirstOrDefault(s => s.Lines.Select(l => l.ID).Contains(line.ID));
        }

        /// <summary>
        /// Searches the lines of all sections for one holding the chord's ID. Returns null when
        /// none does.
        /// </summary>
        public SongLine GetParent(Chord chord)
        {
            return Sections.SelectMany(s => s.Lines).FirstOrDefault(l => l.Chords.Select(c => c.ID).Contains(chord.ID));
        }

        /// <summary>
        /// Inserting into Sections fires the handler, so the returned section already has this song
        /// as Parent. The index must be between 0 and Count, or Insert throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public SongSection InsertSection(int index, SectionHeaderOption sectionHeader = SectionHeaderOption.Other)
        {
            var section = new SongSection { Header = sectionHeader };
            Sections.Insert(index, section);

            return section;
        }

        /// <summary>
        /// An obj that is not a SongEditObject reaches the comparer as null.
        /// </summary>
        public Boolean IsEqualTo(object obj)
        {
            return SongEditObjectComparer.IsEqualTo(this, obj as SongEditObject);
        }

        /// <summary>
        /// Gives each line a new sorted collection instead of sorting in place, so each line's
        /// Chords setter runs. OrderBy is stable, so chords sharing a Position keep their relative
        /// order.
        /// </summary>
        public void OrderChordsByPosition()
        {
            Sections.SelectMany(s => s.Lines).ToList().ForEach(line => line.Chords = new ObservableCollection<Chord>(line.Chords.OrderBy(c => c.Position)));
        }

        /// <summary>
        /// Uses the runtime type, so a subclass instance is written as itself. XmlIgnore keeps IDs
        /// and Parent back-references out of the output, so the child-to-parent links are not
        /// written.
        /// </summary>
        public string Serialize()
        {
            var serializer = new XmlSerializer(this.GetType());
            var stream = new System.IO.StringWriter();
            serializer.Serialize(stream, this);

            return stream.ToString();
        }

        #endregion

        /// <summary>
        /// Clears a Parent only if it still points here, so an item already given another owner
        /// keeps it. Clear raises a Reset event whose OldItems is null, so cleared items are not
        /// visited here.
        /// </summary>
        void Sections_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (SongSection section in e.OldItems)
                {
                    if (section.Parent == this)
                        section.Parent = null;
                }
            }
            if (e.NewItems != null)
            {
                foreach (SongSection section in e.NewItems)
                {
                    section.Parent = this;
                }
            }
        }
    }

    /// <summary>
    /// One lyric line; each chord's Position is a character offset into Lyrics.
    /// </summary>
    [Serializable]
    public class SongLine : TrackableObject
    {
        ObservableCollection<Chord> chords;
        string lyrics;
        SongSection parent;

        public SongLine()
        {
            // A new ID is made for each construction. Because ID is XmlIgnore, loaded lines get
            // fresh IDs, and the GetParent lookups compare these IDs.
            ID = Guid.NewGuid();
            Chords = new ObservableCollection<Chord>();
            Chords.CollectionChanged += Chords_CollectionChanged;
        }

        #region Properties

        public ObservableCollection<Chord> Chords
        {
            get { return chords; }
            set
            {
                if (value != chords)
                {
                    TrackChange("Chords", chords, value);
                    // A replacing collection takes over the handler that keeps each chord's Parent.
                    if (chords != null)
                    {
                        chords.CollectionChanged -= Chords_CollectionChanged;
                        if (value != null)
                            value.CollectionChanged += Chords_CollectionChanged;
                    }
                    chords = value;
                    NotifyPropertyChanged("Chords");
                }
            }
        }

        [XmlIgnore]
        public Guid ID { get; set; }

        /// <summary>
        /// Gives the position within the parent section, or -1 when the line is detached.
        /// </summary>
        public int Index
        {
            get
            {
                if (Parent != null)
                {
                    return Parent.Lines.IndexOf(this);
                }
                return -1;
            }
        }

        /// <summary>
        /// True when the lyrics are null, empty or whitespace and the line has no chords.
        /// </summary>
        public bool IsEmpty
        {
            get { return string.IsNullOrWhiteSpace(Lyrics) && Chords.Count == 0; }
        }

        public string Lyrics
        {
            get { return lyrics; }
            set
            {
                if (value != lyrics)
                {
                    TrackChange("Lyrics", lyrics, value);
                    lyrics = value;
                    NotifyPropertyChanged("Lyrics");
                }
            }
        }

        /// <summary>
        /// Assigned by the owning section's Lines handler; the internal setter leaves outside code
        /// to change ownership through the collections.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public SongSection Parent
        {
            get { return parent; }
            internal set
            {
                if (value != parent)
                {
                    TrackChange("Parent", parent, value);
                    parent = value;
                    NotifyPropertyChanged("Parent");
                }
            }
        }

        #endregion

        #region public methods

        public Chord AddChord()
        {
            return AddChord(null, 0);
        }

        /// <summary>
        /// Adding to Chords fires the handler, which sets the new chord's Parent to this line.
        /// </summary>
        public Chord AddChord(string value, int position)
        {
            var chord = new Chord { Value = value, Position = position };
            Chords.Add(chord);

            return chord;
        }

        /// <summary>
        /// Requires a parent and a following line, since Index + 1 past the end throws. The next
        /// line's chords shift by this line's length before the texts join: with Lyrics "Amazing "
        /// (8 chars), a next-line chord at 2 lands at 10. The next line is then removed, and the
        /// handler clears its Parent.
        /// </summary>
        public void CombineWithNext()
        {
            var nextLine = Parent.Lines[Index + 1];

            foreach (var chord in nextLine.Chords)
            {
                AddChord(chord.Value, chord.Position + (Lyrics ?? string.Empty).Length);
            }

            Lyrics += nextLine.Lyrics;

            nextLine.Delete();
        }

        /// <summary>
        /// Prepends the previous text, so this line's own chords shift right by its length while
        /// the previous line's chords keep their positions. With previous "Hello " (6 chars), an
        /// own chord at 1 moves to 7 and a previous chord at 3 stays at 3. Requires Index of at
        /// least 1.
        /// </summary>
        public void CombineWithPrevious()
        {
            var previous = Parent.Lines[Index - 1];
            Lyrics = previous.Lyrics + Lyrics;

            foreach (var chord in Chords)
            {
                chord.Position += (previous.Lyrics ?? string.Empty).Length;
            }

            foreach (var chord in previous.Chords)
            {
                AddChord(chord.Value, chord.Position);
            }

            previous.Delete();

        }

        public SongLine Copy()
        {
            return SongEditObjectCopier.CopyLine(this);
        }

        /// <summary>
        /// Requires a parent. Removal goes through the parent's Lines, whose handler clears this
        /// line's Parent.
        /// </summary>
        public void Delete()
        {
            Parent.Lines.Remove(this);
        }

        public Boolean IsEqualTo(object obj)
        {
            return SongEditObjectComparer.IsEqualTo(this, obj as SongLine);
        }

        /// <summary>
        /// Without an index the line is appended. The target index is computed after the line is
        /// removed from its current section, so a line moved to the end of its own section lands there.
        /// </summary>
        public void Move(SongSection to, int? moveToIndex = null)
        {
            Parent.Lines.Remove(this);
            int newIndex = moveToIndex.HasValue ? moveToIndex.Value : to.Lines.Count;

            to.Lines.Insert(newIndex, this);
        }

        /// <summary>
        /// Removal fires the handler, which clears the chord's Parent; a chord not in this line
        /// leaves everything unchanged.
        /// </summary>
        public void RemoveChord(Chord chord)
        {
            this.Chords.Remove(chord);
        }

        /// <summary>
        /// Text before caretIndex goes to a new line inserted above this one. This line keeps the
        /// rest, minus selectedText.Length characters skipped at the caret. Lyrics must be
        /// non-null, and caretIndex plus selectedText.Length must fit its length, or Substring or
        /// Remove throws.
        /// </summary>
        public void SplitLine(int caretIndex, string selectedText)
        {
            var beginingOfLine = Lyrics.Substring(0, caretIndex);
            var endOfLine = Lyrics.Substring(caretIndex, Lyrics.Length - caretIndex).Remove(0, selectedText.Length);
            // Chords before the caret move to the new line. When nothing follows the caret, every
            // chord moves. For example, "Hello world" split at caret 5 with no selection gives a
            // new line "Hello" and leaves " world" here.
            var chordsInNewLine = Chords.Where(s => endOfLine == string.Empty || s.Position < caretIndex).ToList();

            // Inserting at this line's own Index places the new line directly above and pushes
            // this line down one.
            var newLine = Parent.InsertLine(Index, beginingOfLine);
            Lyrics = endOfLine;

            // The chord list was built before this loop, so removing from Chords here does not
            // disturb the iteration.
            foreach (var chord in chordsInNewLine)
            {
                newLine.AddChord(chord.Value, chord.Position);
                RemoveChord(chord);
            }
            foreach (var chord in Chords)
            {
                // Remaining chords are re-based to the new line start, past any removed selection.
                // With the caret at 5 and nothing selected, a chord at 7 becomes 2, and results are
                // clamped so none goes below 0.
                chord.Position = Math.Max(0, chord.Position - caretIndex - selectedText.Length);
            }
        }

        #endregion



        /// <summary>
        /// Keeps each chord's Parent in step with this line, by the same ownership rule as the
        /// section handler.
        /// </summary>
        void Chords_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (Chord chord in e.OldItems)
                {
                    if (chord.Parent == this)
                        chord.Parent = null;
                }
            }
            if (e.NewItems != null)
            {
                foreach (Chord chord in e.NewItems)
                {
                    chord.Parent = this;
                }
            }
        }
    }

    /// <summary>
    /// A labelled block of lines within a song, such as a verse or chorus.
    /// </summary>
    [Serializable]
    public class SongSection : TrackableObject, Interfaces.ISongSection
    {
        /// <summary>
        /// Shared property names, so TrackChange and NotifyPropertyChanged report the same key.
        /// </summary>
        public const string _Header = "Header";
        public const string _Lines = "Lines";
        public const string _Parent = "Parent";
        SectionHeaderOption header;
        ObservableCollection<SongLine> lines;
        SongEditObject parent;

        public SongSection()
        {
            ID = Guid.NewGuid();
            Lines = new ObservableCollection<SongLine>();
            Lines.CollectionChanged += Lines_CollectionChanged;
        }

        #region Properties

        [Bindable(true)]
        public SectionHeaderOption Header
        {
            get { return header; }
            set
            {
                if (value != header)
                {
                    TrackChange(_Header, header, value);
                    header = value;
                    NotifyPropertyChanged(_Header);
                }
            }
        }

        /// <summary>
        /// Numbers sections only when their header repeats: with two sections of one header, each
        /// gets its 1-based order among them appended. A unique header shows just its display
        /// string. Requires a Parent.
        /// </summary>
        [Bindable(true, BindingDirection.OneWay)]
        public string HeaderDisplayString
        {
            get
            {
                var relevantSections = Parent.Sections.Where(s => s.Header == Header).ToList();

                return relevantSections.Count < 2 ? Header.ToDisplayString() :
                    string.Format("{0} {1}", Header.ToDisplayString(), relevantSections.IndexOf(this) + 1);
            }
        }

        [XmlIgnore]
        public Guid ID { get; set; }

        public int Index
        {
            get
            {
                if (Parent != null)
                {
                    return Parent.Sections.IndexOf(this);
                }
                return -1;
            }
        }

        public ObservableCollection<SongLine> Lines
        {
            get { return lines; }
            set
            {
                if (value != lines)
                {
                    TrackChange(_Lines, lines, value);
                    lines = value;
                    NotifyPropertyChanged(_Lines);
                }
            }
        }

        [XmlIgnore, JsonIgnore]
        public SongEditObject Parent
        {
            get { return parent; }
            internal set
            {
                if (value != parent)
                {
                    TrackChange(_Parent, parent, value);
                    parent = value;
                    NotifyPropertyChanged(_Parent);
                }
            }
        }

        #endregion

        #region public methods

        public SongLine AddLine(string lyrics = null)
        {
            return InsertLine(Lines.Count, lyrics);
        }

        /// <summary>
        /// Moves lines last to first, each to index 0 of the next section, which keeps their order:
        /// lines A,B before C give B,C and then A,B,C. The emptied section is then removed from the
        /// song.
        /// </summary>
        public void CombineWithNext()
        {
            var nextSection = Parent.Sections[Index + 1];

            var linesInSection = Lines.Count;

            for (int i = linesInSection - 1; i >= 0; i--)
            {
                Lines[i].Move(nextSection, 0);
            }

            Delete();
        }

        /// <summary>
        /// Count is read first because each Move shrinks Lines. Always taking Lines[0] and
        /// appending it keeps the original order at the end of the previous section. Requires Index
        /// of at least 1.
        /// </summary>
        public void CombineWithPrevious()
        {
            var previousSection = Parent.Sections[Index - 1];

            var linesInSection = Lines.Count;

            for (int i = 0; i < linesInSection; i++)
            {
                Lines[0].Move(previousSection, null);
            }

            Delete();
        }

        public SongSection Copy()
        {
            return SongEditObjectCopier.CopySection(this);
        }

        public void Delete()
        {
            Parent.Sections.Remove(this);
        }

        /// <summary>
        /// Inserting fires the handler, so the new line's Parent is this section.
        /// </summary>
        public SongLine InsertLine(int index, string lyrics = null)
        {
            var line = new SongLine { Lyrics = lyrics };
            Lines.Insert(index, line);

            return line;
        }

        public Boolean IsEqualTo(object obj)
        {
            return SongEditObjectComparer.IsEqualTo(this, obj as SongSection);
        }

        public void SplitSection(SongLine splitLine)
        {
            var newSection = Parent.InsertSection(Index + 1);

            for (int i = Lines.Count - 1; i > splitLine.Index; i--)
            {
                var curLine = Lines[i];
                curLine.Move(newSection, 0);
            }

            // When splitLine is the last line, nothing moves, so one empty line is added.
            if (newSection.Lines.Count == 0)
            {
                newSection.AddLine();
            }
        }
        #endregion


        /// <summary>
        /// Keeps each line's Parent in step with this section, by the same ownership rule as the
        /// song's section handler.
        /// </summary>
        void Lines_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (SongLine line in e.OldItems)
                {
                    if (line.Parent == this)
                        line.Parent = null;
                }
            }
            if (e.NewItems != null)
            {
                foreach (SongLine line in e.NewItems)
                {
                    line.Parent = this;
                }
            }
        }
    }
}
