namespace ZenroZa.Shared.Model
{
    /// <summary>
    /// The owner or a user of a group. A group whose owner is inactive or expired is not active.
    /// </summary>
    public class User
    {
        public bool InactiveOrExpired { get; set; }
    }
}
