namespace ZenroZa.Shared.Classes
{
    /// <summary>
    /// A membership's Status. Activated (1) is the status that Group and ActivationGroup count as
    /// active.
    /// </summary>
    public enum eGroupMembershipStatus
    {
        PendingApproval = 0,
        Activated = 1
    }
}
