/// <summary>
/// Declares the TOD_ option enums for ambient, cloud, color output, range and space, fog, mesh,
/// moon position, reflection, sky, star quality and star position settings; each one only names
/// values and carries no behaviour.
/// </summary>
public enum TOD_AmbientType
{
    None,
    Color,
    Gradient,
    Spherical
}

public enum TOD_CloudQualityType
{
    Low,
    Medium,
    High
}

public enum TOD_ColorOutputType
{
    Raw,
    Dithered
}

public enum TOD_ColorRangeType
{
    Auto,
    HDR,
    LDR
}

public enum TOD_ColorSpaceType
{
    Auto,
    Linear,
    Gamma
}

public enum TOD_FogType
{
    None,
    Atmosphere,
    Directional,
    Gradient
}

public enum TOD_MeshQualityType
{
    Low,
    Medium,
    High
}

public enum TOD_MoonPositionType
{
    OppositeToSun,
    Realistic
}

public enum TOD_ReflectionType
{
    None,
    Cubemap
}

public enum TOD_SkyQualityType
{
    PerVertex,
    PerPixel
}

public enum TOD_StarQualityType
{
    Low,
    Medium,
    High
}

public enum TOD_StarsPositionType
{
    Static,
    Rotating
}
