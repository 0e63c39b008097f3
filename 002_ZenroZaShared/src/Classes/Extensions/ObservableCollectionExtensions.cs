/*
 * Declares an internal class whose only member is an empty public constructor.
 */
namespace ZenroZa.Shared.Classes.Extensions
{
    internal class ObservableCollectionExtensions
    {
        public ObservableCollectionExtensions()
        {
        }
    }
}
