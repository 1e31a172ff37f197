/// <summary>
/// Sprite indices for a piece's filling and border, fixed at 10 and 11.
/// </summary>
public enum PieceSpriteIndex
{
    FILLING = 10,
    BORDER = 11
}
