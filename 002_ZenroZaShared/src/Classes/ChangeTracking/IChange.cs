namespace ZenroZa.Shared.Classes.ChangeTracking
{
    /// <summary>
    /// This interface can be used on any object in the application to create
    /// track and undo changes done by the user.
    /// It implements the Command pattern
    /// </summary>
    public interface IChange
    {
        /// <summary>
        /// This function is called to apply the changes done by the user,
        /// implementations of this class usually hold the old and new values
        /// </summary>
        void Redo();

        /// <summary>
        /// This function undoes changes done by the user, implementations of this 
        /// class usually hold the old and new values
        /// </summary>
        void Undo();

    }
}
