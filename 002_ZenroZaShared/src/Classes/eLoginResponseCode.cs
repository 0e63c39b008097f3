using System.ComponentModel.DataAnnotations;
using ZenroZa.Shared.Resources;

namespace ZenroZa.Shared.Classes
{
    /// <summary>
    /// Outcome codes for a machine logging in.
    /// </summary>
    public enum eLoginResponseCode
    {
        [Display(Name = "UnknownError", ResourceType = typeof(AuthenticationText))]
        UnknownError = 0,
        [Display(Name = "Success", ResourceType = typeof(AuthenticationText))]
        Success = 1
    }
}
