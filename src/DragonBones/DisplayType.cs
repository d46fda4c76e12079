using UnityEngine;

namespace DragonBones
{
    /// <summary>
    /// - The slot display type.
    /// </summary>
    /// <version>DragonBones 3.0</version>
    /// <language>en_US</language>
    /// <summary>
    /// - 插槽显示类型。
    /// </summary>
    /// <version>DragonBones 3.0</version>
    /// <language>zh_CN</language>
    public enum DisplayType
    {
        /// <summary>
        /// - The display list contains dynamically added display objects.
        /// </summary>
        /// <version>DragonBones 3.0</version>
        /// <language>en_US</language>
        /// <summary>
        /// - 显示列表中包含动态添加的显示对象。
        /// </summary>
        /// <version>DragonBones 3.0</version>
        /// <language>zh_CN</language>
        None = -1,
        /// <summary>
        /// - Display is an normal texture.
        /// </summary>
        /// <version>DragonBones 3.0</version>
        /// <language>en_US</language>
        /// <summary>
        /// - 显示对象是个普通的贴图。
        /// </summary>
        /// <version>DragonBones 3.0</version>
        /// <language>zh_CN</language>
        Image = 0,
        /// <summary>
        /// - Display is armature.
        /// </summary>
        /// <version>DragonBones 3.0</version>
        /// <language>en_US</language>
        /// <summary>
        /// - 显示对象是个骨架。
        /// </summary>
        /// <version>DragonBones 3.0</version>
        /// <language>zh_CN</language>
        Armature = 1,
        /// <summary>
        /// - Display is a mesh texture.
        /// </summary>
        /// <version>DragonBones 3.0</version>
        /// <language>en_US</language>
        /// <summary>
        /// - 显示对象是个网格贴图。
        /// </summary>
        /// <version>DragonBones 3.0</version>
        /// <language>zh_CN</language>
        Mesh = 2,
        /// <summary>
        /// - Display is a bounding box.
        /// </summary>
        /// <version>DragonBones 3.0</version>
        /// <language>en_US</language>
        /// <summary>
        /// - 显示对象是个边界框。
        /// </summary>
        /// <version>DragonBones 3.0</version>
        /// <language>zh_CN</language>
        BoundingBox = 3,
    } 
}
