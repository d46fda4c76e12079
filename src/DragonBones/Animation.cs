using System;
using UnityEngine;
using Object = System.Object;

namespace DragonBones
{
    /// <summary>
    /// - The animation fade out mode.
    /// </summary>
    /// <version>DragonBones 4.5</version>
    /// <language>en_US</language>
    /// <summary>
    /// - 动画淡出模式。
    /// </summary>
    /// <version>DragonBones 4.5</version>
    /// <language>zh_CN</language>
    public enum AnimationFadeOutMode
    {
        /// <summary>
        /// - Do not fade out of any animation states.
        /// </summary>
        /// <language>en_US</language>
        /// <summary>
        /// - 不淡出任何的动画状态。
        /// </summary>
        /// <language>zh_CN</language>
        None = 0,
        /// <summary>
        /// - Fade out the animation state of the same layer.
        /// </summary>
        /// <language>en_US</language>
        /// <summary>
        /// - 淡出同层的动画状态。
        /// </summary>
        /// <language>zh_CN</language>
        SameLayer = 1,
        /// <summary>
        /// - Fade out the animation state of the same group.
        /// </summary>
        /// <language>en_US</language>
        /// <summary>
        /// - 淡出同组的动画状态。
        /// </summary>
        /// <language>zh_CN</language>
        SameGroup = 2,
        /// <summary>
        /// - Fade out the animation state of the same layer and group.
        /// </summary>
        /// <language>en_US</language>
        /// <summary>
        /// - 淡出同层并且同组的动画状态。
        /// </summary>
        /// <language>zh_CN</language>
        SameLayerAndGroup = 3,
        /// <summary>
        /// - Fade out of all animation states.
        /// </summary>
        /// <language>en_US</language>
        /// <summary>
        /// - 淡出所有的动画状态。
        /// </summary>
        /// <language>zh_CN</language>
        All = 4,
        /// <summary>
        /// - Does not replace the animation state with the same name.
        /// </summary>
        /// <language>en_US</language>
        /// <summary>
        /// - 不替换同名的动画状态。
        /// </summary>
        /// <language>zh_CN</language>
        Single = 5
    }

    /// <summary>
    /// - The offset mode.
    /// </summary>
    /// <version>DragonBones 4.5</version>
    /// <language>en_US</language>
    /// <summary>
    /// - 偏移模式。
    /// </summary>
    /// <version>DragonBones 4.5</version>
    /// <language>zh_CN</language>
    public enum OffsetMode
    {
        /// <summary>
        /// - Do not modify the additional bone mask.
        /// </summary>
        /// <language>en_US</language>
        /// <summary>
        /// - 不修改附加骨骼遮罩。
        /// </summary>
        /// <language>zh_CN</language>
        None = 0,
        /// <summary>
        /// - Additional bone masks for additional settings for this animation state.
        /// </summary>
        /// <language>en_US</language>
        /// <summary>
        /// - 增加该动画状态附加的骨骼遮罩。
        /// </summary>
        /// <language>zh_CN</language>
        Additive = 1,
        /// <summary>
        /// - Replace additional bone masks for additional settings for this animation state.
        /// </summary>
        /// <language>en_US</language>
        /// <summary>
        /// - 替换该动画状态附加的骨骼遮罩。
        /// </summary>
        /// <language>zh_CN</language>
        Override = 2
    }
}
