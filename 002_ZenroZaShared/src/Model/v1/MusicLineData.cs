/*
 * Represents one line of a song: its lyrics, the chords placed on it, and whether it acts as a
 * section divider with a header. Capo and Key are write-only properties that copy a value onto
 * each ChordData already in Chords. Chords added afterwards keep their own settings until the
 * property is set again. Lyrics and DividerHeader raise change notifications; the divider flags do
 * not.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows;
using System.Xml.Serialization;
using ZenroZa.Shared.Classes;

namespace ZenroZa.Shared.Model.v1
{
    [Serializable()]
    public class MusicLineData : INotifyPropertyChanging, INotifyPropertyChanged
    {
        string dividerHeader = String.Empty;
        Visibility dividerVisibility;
        string lyrics = String.Empty;
        /// <summary>
        /// A public field, so XmlSerializer writes it along with the line; it starts empty so Capo
        /// and Key can loop over it before any chord is added.
        /// </summary>
        public ObservableCollection<ChordData> Chords = new ObservableCollection<ChordData>();

        public MusicLineData()
        {
            // Going through the setter also sets IsSectionHeader to false for a new line.
            DividerVisibility = Visibility.Collapsed;
        }

        [XmlIgnore()]
        public int Capo
        {
            set
            {
                foreach (ChordData chordData in Chords)
                {
                    // Capo becomes each chord's KeyOffset. For example, a capo of 2 makes every
                    // chord display transposed by 2 while its stored ChordValue stays the same.
                    chordData.KeyOffset = value;
                }
            }
        }

        public String DividerHeader
        {
            get { return dividerHeader; }
            set
            {
                dividerHeader = value;
                SendPropertyChanged("DividerHeader");
            }
        }

        public Visibility DividerVisibility
        {
            get { return dividerVisibility; }
            set
            {
                dividerVisibility = value;
                // IsSectionHeader follows visibility: only Visible makes it true, while Collapsed
                // or Hidden make it false. Setting IsSectionHeader directly does not change the
                // visibility.
                IsSectionHeader = (value == Visibility.Visible);
            }
        }

        public bool IsCombinedLine { get; set; }

        public bool IsSectionHeader { get; set; }

        public bool IsSubSection { get; set; }

        [XmlIgnore()]
        public String Key
        {
            set
            {
                foreach (ChordData chordData in Chords)
                {
                    chordData.Key = value;
                }
            }
        }

        public String Lyrics
        {
            get { return lyrics; }
            set
            {
                lyrics = value;
                SendPropertyChanged("Lyrics");
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected virtual void SendPropertyChanging(String propertyName)
        {
            if (null != PropertyChanging)
            {
                PropertyChanging(this, new PropertyChangingEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public event PropertyChangingEventHandler PropertyChanging;

        static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
