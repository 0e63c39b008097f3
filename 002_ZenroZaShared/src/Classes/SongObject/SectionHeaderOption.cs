namespace ZenroZa.Shared.Classes.SongObject
{
    /// <summary>
    /// The kind of a song section. Other is the default of a new section.
    /// </summary>
    public enum SectionHeaderOption
    {
        Other,
        Verse,
        Chorus,
        PreChorus,
        Bridge,
        Tag,
        Intro
    }
}
