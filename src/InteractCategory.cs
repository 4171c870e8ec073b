/*
 * Declares an interaction category enum whose only member is None.
 */
namespace Undying.Enums
{
    public enum InteractCategory
    {
        None,
    }
}
