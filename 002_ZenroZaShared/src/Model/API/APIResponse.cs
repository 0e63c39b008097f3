/*
 * Request and response shapes for the API. APIResponse stores its success flag directly beside a
 * reason. UserGroup pairs an email address with a group name and fails validation on either
 * missing value with the localized RequiredField message. UserIDGroupID pairs two Guids.
 */
using ZenroZa.Shared.Model.Interfaces;

namespace ZenroZa.Shared.Model.API
{
    public class APIResponse : IResponse
    {
        public string Reason { get; set; }
        public bool Successful { get; set; }
    }

    public class UserGroup
    {
        [System.ComponentModel.DataAnnotations.Required(ErrorMessageResourceName = "RequiredField", ErrorMessageResourceType = typeof(Resources.ValidationText))]
        public string EmailAddress { get; set; }
        [System.ComponentModel.DataAnnotations.Required(ErrorMessageResourceName = "RequiredField", ErrorMessageResourceType = typeof(Resources.ValidationText))]
        public string GroupName { get; set; }
    }

    public class UserIDGroupID
    {
        public System.Guid GroupID { get; set; }
        public System.Guid UserID { get; set; }
    }
}
