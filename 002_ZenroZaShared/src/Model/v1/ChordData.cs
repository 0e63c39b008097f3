/*
 * Holds one chord at a position on a line and produces its display text by transposing the stored
 * chord value by the current key offset. ChordValue and Position are serialized to XML, while Key
 * and KeyOffset are runtime settings. Changing ChordValue or KeyOffset raises a ChordDisplay
 * change so bound views read it again.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ZenroZa.Shared.Model.v1
{
    [Serializable()]
    public class ChordData : INotifyPropertyChanging, INotifyPropertyChanged
    {
        string chordDisplay = String.Empty;
        string chordValue = String.Empty;
        string key;
        int keyOffset;

        [XmlIgnore()]
        public string ChordDisplay
        {
            get
            {
                // Recomputed on every read from chordValue, key and keyOffset, so no transposed
                // text is cached.
                return GetChordDisplay();
            }
            // Stores the given text as the raw chord value and, unlike the ChordValue setter,
            // raises no change notification.
            set { chordValue = value; }
        }

        public string ChordValue
        {
            get { return chordValue; }
            set { chordValue = value;SendPropertyChanged("ChordDisplay"); }
        }

        [XmlIgnore()]
        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        [XmlIgnore()]
        public int KeyOffset
        {
            get { return keyOffset; }
            set
            {
                // Only affects display; chordValue itself is left untouched by changing the
                // offset.
                keyOffset = value;
                SendPropertyChanged("ChordDisplay");
            }
        }

        public double Position { get; set; }

        public void ChangeKey(int amount, string newKey)
        {
            // The ChordValue setter then overwrites the stored chord with the transposed text, so
            // the change persists when serialized.
            Key = newKey;
            ChordValue = ZenroZa.Shared.Classes.Transpose.TransposeChord(chordValue, amount, newKey);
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

        string GetChordDisplay() 
        {
            // Without a key the offset is ignored and the stored value is shown as is.
            if (!String.IsNullOrEmpty(Key))
            {
                // With a zero offset the target key is the current key itself; otherwise GetNewKey
                // derives it from key and keyOffset.
                return ZenroZa.Shared.Classes.Transpose.TransposeChord(chordValue, keyOffset, keyOffset != 0 ? ZenroZa.Shared.Classes.Transpose.GetNewKey(key, keyOffset) : key);
            }
            else
            {
                return chordValue;
            }
        }
    }
}
