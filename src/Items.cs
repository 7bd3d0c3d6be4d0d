/// <summary>
/// What a Collectable gives when it is picked up.
/// </summary>
public enum Items
{
    root,
    mushroom,
    cherry,
    stick,
    oil,
    flint
}
