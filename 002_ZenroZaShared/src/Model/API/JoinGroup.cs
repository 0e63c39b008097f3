/*
 * Request body naming the email address and group to join.
 */
using ZenroZa.Shared.Classes;

namespace ZenroZa.Shared.Model.API
{
    public class JoinGroup
    { 
        public string EmailAddress { get; set; }
        public string GroupName { get; set; }
    }
}
