/// <summary>
/// Declares enums for a lookup mode, game run states and pickup item kinds.
/// </summary>
public enum FindType
{
    name,
    tag
}

public enum GameState
{
    Run,
    Pause,
    Dead,
    Win
}

public enum Item
{
    None,   // 0
    Magnet, // 1
    Shield, // 2
    X2,     // 3
    JetPack,// 4
    Bullet, // 5
    Giant   // 6
}
