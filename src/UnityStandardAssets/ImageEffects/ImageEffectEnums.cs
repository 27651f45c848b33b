/*
 * Declares five option enums for image effects in the UnityStandardAssets.ImageEffects namespace.
 */
namespace UnityStandardAssets.ImageEffects
{
    /// <summary>
    /// Seven modes with implicit ordinals from zero, in declaration order.
    /// </summary>
    public enum AAMode
    {
        FXAA2,
        FXAA3Console,
        FXAA1PresetA,
        FXAA1PresetB,
        NFAA,
        SSAA,
        DLAA
    }

    public enum BloomScreenBlendMode
    {
        Screen,
        Add
    }

    public enum HDRBloomMode
    {
        Auto,
        On,
        Off
    }

    public enum LensflareStyle34
    {
        Ghosting,
        Anamorphic,
        Combined
    }

    public enum TweakMode34
    {
        Basic,
        Complex
    }
}
