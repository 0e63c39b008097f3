/*
 * Describes a result with a read-only success flag and a settable reason text.
 */
namespace ZenroZa.Shared.Model.Interfaces
{
    interface IResponse
    {
        bool Successful { get; }
        string Reason { get; set; }
    }
}
