namespace CinemaDirector
{
    /// <summary>
    /// Available property value types.
    /// </summary>
    public enum PropertyTypeInfo
    {
        /// <summary>
        /// Color is value 0 and the default. None sits in the middle, not first.
        /// </summary>
        Color,
        Double,
        Float,
        Int,
        Long,
        None,
        Quaternion,
        Vector2,
        Vector3,
        Vector4
    }
}
