/*
 * Lists the outcomes of registering a machine into a group, each linked through its Display
 * attribute to a localized name in the authentication text resources.
 */
using System.ComponentModel.DataAnnotations;
using ZenroZa.Shared.Resources;

namespace ZenroZa.Shared.Classes
{
    public enum eRegisterGroupMembershipResponseCode
    {
        /// <summary>
        /// Each code has an explicit number, so inserting or reordering members leaves existing
        /// values unchanged; zero is UnknownError, so an unset value of this enum reads as an
        /// unknown error.
        /// </summary>
        [Display(Name = "UnknownError", ResourceType = typeof(AuthenticationText))]
        UnknownError = 0,
        [Display(Name = "Success", ResourceType = typeof(AuthenticationText))]
        Success = 1,
        [Display(Name = "GroupAlreadyExists", ResourceType = typeof(AuthenticationText))]
        GroupAlreadyExists = 2,
        [Display(Name = "GroupDoesNotExist", ResourceType = typeof(AuthenticationText))]
        GroupDoesNotExist = 3,
        [Display(Name = "NotEnoughSeatsForGroup", ResourceType = typeof(AuthenticationText))]
        NotEnoughSeatsForGroup = 4,
        [Display(Name = "MachineAlreadyRegisteredInGroup", ResourceType = typeof(AuthenticationText))]
        MachineAlreadyRegisteredInGroup = 5,
        [Display(Name = "NoNetwork", ResourceType = typeof(AuthenticationText))]
        NoNetwork = 6,
        [Display(Name = "OwnerInactiveOrExpired", ResourceType = typeof(AuthenticationText))]
        OwnerInactiveOrExpired = 7,
        [Display(Name = "GroupNotActivated", ResourceType = typeof(AuthenticationText))]
        GroupNotActivated = 8
    }
}
