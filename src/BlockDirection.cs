/// <summary>
/// Direction of the Block - used to determine the direction to take as the block change its form
/// </summary>
public enum BlockDirection { UP, RIGHT, DOWN, LEFT, MAX }
