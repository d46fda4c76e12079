using UnityEngine;

namespace DragonBones
{
    /// <summary>
    /// - The armature proxy interface, the docking engine needs to implement it concretely.
    /// </summary>
    /// <see cref="DragonBones.Armature"/>
    /// <version>DragonBones 4.5</version>
    /// <language>en_US</language>
    /// <summary>
    /// - 骨架代理接口，对接的引擎需要对其进行具体的实现。
    /// </summary>
    /// <see cref="DragonBones.Armature"/>
    /// <version>DragonBones 4.5</version>
    /// <language>zh_CN</language>
    public interface IArmatureProxy : IEventDispatcher<EventObject>
    {
        /// <summary>
        /// The armature calls the engine through these hooks, and each engine binding supplies its
        /// own implementation.
        /// </summary>
        void DBInit(Armature armature);

        void DBClear();

        void DBUpdate();

        void Dispose(bool disposeProxy);

        /// <summary>
        /// Read-only, so callers can reach the armature and its animation but can't replace them
        /// through the proxy.
        /// </summary>
        Armature armature { get; }

        /// <summary>
        /// - The animation player.
        /// </summary>
        /// <version>DragonBones 4.5</version>
        /// <language>en_US</language>
        /// <summary>
        /// - 动画播放器。
        /// </summary>
        /// <version>DragonBones 4.5</version>
        /// <language>zh_CN</language>
        Animation animation { get; }
    }
}
