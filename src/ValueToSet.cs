/// <summary>
/// A two-value enum, NotSet or Set, outside any namespace.
/// </summary>
public enum ValueToSet
{
    NotSet, Set
}
