/*
 * Option enums for bloom blending, HDR mode, lens flare style and tweak complexity in image
 * effects.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum BloomScreenBlendMode
    {
        Screen,
        Add,
    }

    public enum HDRBloomMode
    {
        Auto,
        On,
        Off,
    }

    public enum LensflareStyle34
    {
        Ghosting,
        Anamorphic,
        Combined,
    }

    public enum TweakMode34
    {
        Basic,
        Complex,
    }
}
