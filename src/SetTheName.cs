/*
 * Holds a two-value enum, NotSet or Set, in the Assets namespace.
 */
namespace Assets
{
    public enum SetTheName
    {
        NotSet, Set
    }
}
