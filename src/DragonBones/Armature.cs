using System.Collections.Generic;
using UnityEngine;

namespace DragonBones
{
    /// <summary>
    /// - The slots combined CombineMesh info.
    /// </summary>
    /// <version>DragonBones 5.6</version>
    /// <language>en_US</language>
    /// <summary>
    /// - 槽合并网格的信息。
    /// </summary>
    /// <version>DragonBones 5.6</version>
    /// <language>zh_CN</language>
    public struct CombineMeshInfo
    {
        /// <summary>
        /// CombineInstance is Unity's input type for Mesh.CombineMeshes, one entry per mesh to
        /// merge.
        /// </summary>
        public UnitySlot proxySlot;
        public List<CombineInstance> combines;
        public List<UnitySlot> slots;
    }

    /// <summary>
    /// - The armature type.
    /// </summary>
    /// <version>DragonBones 3.0</version>
    /// <language>en_US</language>
    /// <summary>
    /// - 骨架类型。
    /// </summary>
    /// <version>DragonBones 3.0</version>
    /// <language>zh_CN</language>
    public enum ArmatureType
    {
        /// <summary>
        /// -1 marks no type, outside the 0–2 range of real armature types, so it never collides
        /// with a valid value.
        /// </summary>
        None = -1,
        /// <summary>
        /// - Armature.
        /// </summary>
        /// <version>DragonBones 3.0</version>
        /// <language>en_US</language>
        /// <summary>
        /// - 骨架。
        /// </summary>
        /// <version>DragonBones 3.0</version>
        /// <language>zh_CN</language>
        Armature = 0,
        /// <summary>
        /// - MovieClip.
        /// </summary>
        /// <version>DragonBones 3.0</version>
        /// <language>en_US</language>
        /// <summary>
        /// - 影片剪辑。
        /// </summary>
        /// <version>DragonBones 3.0</version>
        /// <language>zh_CN</language>
        MovieClip = 1,
        /// <summary>
        /// - Stage.
        /// </summary>
        /// <version>DragonBones 4.5</version>
        /// <language>en_US</language>
        /// <summary>
        /// - 舞台。
        /// </summary>
        /// <version>DragonBones 4.5</version>
        /// <language>zh_CN</language>
        Stage = 2
    };
}
