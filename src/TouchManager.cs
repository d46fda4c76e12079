using UnityEngine;
// 枚举类型
public enum Platform
{
    // 消失的地板
    DisappearPlatform,
    // 怪兽地板
    MonsterPlatform,
    // 链条地板
    ChainPlatform,
    // 红色恐龙
    Reddragon,
}
/// <summary>
/// Phases of a touch, in the order a gesture passes through them.
/// </summary>
public enum TouchType
{
    TOUCH_BEGIN,
    TOUCH_MOVE,
    TOUCH_END
};
