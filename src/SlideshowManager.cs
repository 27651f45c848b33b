/// <summary>
/// Top and Left come first, so they are the default next-button alignment.
/// </summary>
public enum nextbuttonverticalalign { Top, Middle, Bottom };
public enum nextbuttonhorizontalalign { Left, Center, Right }; // For Size, Anchor , Presets and Position.
