/*
 * A chord placed at a position in a song line, with change-tracked, notifying properties; copying
 * and equality are handed to the SongObject helpers.
 */
using System;
using System.Xml.Serialization;
using ZenroZa.Shared.Classes.SongObject.Helpers;
using ZenroZa.Shared.Classes.ChangeTracking;
using Newtonsoft.Json;

namespace ZenroZa.Shared.Classes.SongObject
{
    [Serializable]
    public class Chord : TrackableObject
    {
        private string _value;
        private SongLine parent;
        private int position;

        public Chord()
        {
            // Every instance, copies included, gets a fresh ID, and the ID is not written to XML.
            ID = Guid.NewGuid();
        }

        [XmlIgnore]
        public Guid ID { get; set; }

        /// <summary>
        /// The back-reference to the owning line is left out of both XML and JSON output, and only
        /// this assembly can set it.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public SongLine Parent
        {
            get { return parent; }
            internal set
            {
                // Setting the same value does nothing. Otherwise TrackChange gets the old and new
                // values before the field is assigned, and then the change is announced; Position
                // and Value follow the same order.
                if (value != parent)
                {
                    TrackChange("Parent", parent, value);
                    parent = value;
                    NotifyPropertyChanged("Parent");
                }
            }
        }

        public int Position
        {
            get { return position; }
            set
            {
                if (value != position)
                {
                    TrackChange("Position", position, value);
                    position = value;
                    NotifyPropertyChanged("Position");
                }
            }
        }

        public string Value
        {
            get { return _value; }
            set
            {
                if (value != _value)
                {
                    TrackChange("Value", _value, value);
                    _value = value;
                    NotifyPropertyChanged("Value");
                }
            }
        }

        public void ChangeKey(int semiToneChange, string key)
        {
            // Goes through the Value setter, so a transposition is tracked and notified like any
            // other edit.
            Value = Transpose.TransposeChord(Value, semiToneChange, key);        
        }

        public Chord Copy()
        {
            return SongEditObjectCopier.CopyChord(this);
        }

        public bool IsEqualTo(object obj)
        {
            // Anything that is not a Chord, including null, compares unequal; ID and Parent are
            // not compared.
            return SongEditObjectComparer.IsEqualTo(this, obj as Chord);
        }
    }
}
