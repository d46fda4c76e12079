using UnityEngine;

namespace DragonBones
{
    /// <summary>
    /// SortByZ is 0, so a default-initialised field of this type means sorting by Z.
    /// </summary>
    public enum SortingMode
    {
        /// <summary>
        /// - Sorting all of Z coordinates.
        /// </summary>
        /// <see cref="DragonBones.Slot"/>
        /// <see cref="DragonBones.UnityFactory"/>
        /// <version>DragonBones 5.0</version>
        /// <language>en_US</language>
        /// <summary>
        /// - 对所有的Z坐标进行排序。
        /// </summary>
        /// <see cref="DragonBones.Slot"/>
        /// <see cref="DragonBones.UnityFactory"/>
        /// <version>DragonBones 5.0</version>
        /// <language>zh_CN</language>
        SortByZ = 0,
        /// <summary>
        /// - Only sort the Z parent coordinates.
        /// </summary>
        /// <see cref="DragonBones.Slot"/>
        /// <see cref="DragonBones.UnityFactory"/>
        /// <version>DragonBones 5.0</version>
        /// <language>en_US</language>
        /// <summary>
        /// - 只对 Z 父级坐标进行排序。
        /// </summary>
        /// <see cref="DragonBones.Slot"/>
        /// <see cref="DragonBones.UnityFactory"/>
        /// <version>DragonBones 5.0</version>
        /// <language>zh_CN</language>
        SortByOrder = 1
    }
}
