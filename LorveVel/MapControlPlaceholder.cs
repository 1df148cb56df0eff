/*
 * Declares an empty public class with no members, so it holds no state and does nothing.
 */
namespace LorveVel
{
    public class MapControlPlaceholder
    {
    }
}
