using UnityEngine;

namespace DragonBones
{
    /// <summary>
    /// - The action type.
    /// </summary>
    /// <version>DragonBones 4.5</version>
    /// <language>en_US</language>
    /// <summary>
    /// - 动作类型。
    /// </summary>
    /// <version>DragonBones 4.5</version>
    /// <language>zh_CN</language>
    public enum ActionType
    {
        /// <summary>
        /// - Play the animation.
        /// </summary>
        /// <language>en_US</language>
        /// <summary>
        /// - 播放动画。
        /// </summary>
        /// <language>zh_CN</language>
        Play = 0,
        /// <summary>
        /// - Frame event.
        /// </summary>
        /// <language>en_US</language>
        /// <summary>
        /// - 帧事件。
        /// </summary>
        /// <language>zh_CN</language>
        Frame = 10,
        /// <summary>
        /// - Sound event.
        /// </summary>
        /// <language>en_US</language>
        /// <summary>
        /// - 声音事件。
        /// </summary>
        /// <language>zh_CN</language>
        Sound = 11 
    }
}
