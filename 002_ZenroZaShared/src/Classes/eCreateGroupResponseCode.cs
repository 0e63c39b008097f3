/*
 * Names the results of creating a group; each value's display name is looked up by its Name key in
 * the AuthenticationText resources.
 */
using System.ComponentModel.DataAnnotations;
using ZenroZa.Shared.Resources;

namespace ZenroZa.Shared.Classes
{
    /// <summary>
    /// Outcome codes for creating a group.
    /// </summary>
    public enum eCreateGroupResponseCode
    {
        [Display(Name = "UnknownError", ResourceType = typeof(AuthenticationText))]
        UnknownError = 0,
        [Display(Name = "Success", ResourceType = typeof(AuthenticationText))]
        Success = 1
    }
}
