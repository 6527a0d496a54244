/// <summary>
/// Names three directions, right, up and down, with the values 0, 1 and 2.
/// </summary>
public enum CircleDirection
{
    right,
    up,
    down
}
