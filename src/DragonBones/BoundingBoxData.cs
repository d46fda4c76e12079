namespace DragonBones
{
    /// <summary>
    /// - Bounding box type.
    /// </summary>
    /// <version>DragonBones 5.0</version>
    /// <language>en_US</language>
    /// <summary>
    /// - 边界框类型。
    /// </summary>
    /// <version>DragonBones 5.0</version>
    /// <language>zh_CN</language>
    public enum BoundingBoxType
    {
        /// <summary>
        /// -1 means no bounding box and stays clear of the real shape values 0–2.
        /// </summary>
        None = -1,
        /// <summary>
        /// - Rectangle.
        /// </summary>
        /// <version>DragonBones 5.0</version>
        /// <language>en_US</language>
        /// <summary>
        /// - 矩形。
        /// </summary>
        /// <version>DragonBones 5.0</version>
        /// <language>zh_CN</language>
        Rectangle = 0,
        /// <summary>
        /// - Ellipse.
        /// </summary>
        /// <version>DragonBones 5.0</version>
        /// <language>en_US</language>
        /// <summary>
        /// - 椭圆。
        /// </summary>
        /// <version>DragonBones 5.0</version>
        /// <language>zh_CN</language>
        Ellipse = 1,
        /// <summary>
        /// - Polygon.
        /// </summary>
        /// <version>DragonBones 5.1</version>
        /// <language>en_US</language>
        /// <summary>
        /// - 多边形。
        /// </summary>
        /// <version>DragonBones 5.1</version>
        /// <language>zh_CN</language>
        Polygon = 2
    };

    /// <summary>
    /// - Region codes of a point relative to a rectangle.
    /// </summary>
    internal enum OutCode
    {
        /// <summary>
        /// InSide is 0, so an inside point has no bits set.
        /// </summary>
        InSide = 0,
        /// <summary>
        /// Powers of two let codes combine with bitwise OR, e.g. Left | Top = 5. Left with Right,
        /// or Top with Bottom, can't both hold for one point.
        /// </summary>
        Left = 1,
        Right = 2,
        Top = 4,
        Bottom = 8
    }
}
