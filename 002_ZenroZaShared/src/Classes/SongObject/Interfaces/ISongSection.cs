/*
 * Describes a song section with an identifier, a read-only header text, and a replaceable
 * observable collection of song lines.
 */
using System;
using System.Collections.ObjectModel;

namespace ZenroZa.Shared.Classes.SongObject.Interfaces
{
    public interface ISongSection
    {
        Guid ID
        {
            get;
            set;
        }

        string HeaderDisplayString
        {
            get;
        }

        ObservableCollection<SongLine> Lines
        {
            get;
            set;
        }
    }
}
