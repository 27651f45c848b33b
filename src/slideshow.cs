/// <summary>
/// Top and Left come first, so they are the default slide alignment.
/// </summary>
public enum slidesverticalalign { Top, Middle, Bottom };
public enum slideshorizontalalign { Left, Center, Right }; // For Size, Anchor , Presets and Position.
