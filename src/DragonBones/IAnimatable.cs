using UnityEngine;

namespace DragonBones
{
    /// <summary>
    /// - Animate objects interface.
    /// </summary>
    /// <see cref="DragonBones.Armature"/>
    /// <see cref="DragonBones.WorldClock"/>
    /// <version>DragonBones 4.5</version>
    /// <language>en_US</language>
    /// <summary>
    /// - 可以更新时间轴的实例接口。
    /// </summary>
    /// <see cref="DragonBones.Armature"/>
    /// <see cref="DragonBones.WorldClock"/>
    /// <version>DragonBones 4.5</version>
    /// <language>zh_CN</language>
    public interface IAnimatable
    {
        /// <summary>
        /// - Advance time.
        /// </summary>
        /// <param name="passedTime">- Passed time. (In seconds)</param>
        /// <version>DragonBones 4.5</version>
        /// <language>en_US</language>
        /// <summary>
        /// - 更新时间。
        /// </summary>
        /// <param name="passedTime">- 前进的时间。 （以秒为单位）</param>
        /// <version>DragonBones 4.5</version>
        /// <language>zh_CN</language>
        void AdvanceTime(float passedTime);

        /// <summary>
        /// - The clock for the instance.
        /// </summary>
        /// <version>DragonBones 4.5</version>
        /// <language>en_US</language>
        /// <summary>
        /// - 该实例所在的时钟。
        /// </summary>
        /// <version>DragonBones 4.5</version>
        /// <language>zh_CN</language>
        WorldClock clock { get; set; }
    }
}
