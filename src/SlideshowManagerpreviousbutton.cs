/// <summary>
/// Top and Left come first, so they are the default previous-button alignment.
/// </summary>
public enum previousbuttonverticalalign { Top, Middle, Bottom };
public enum previousbuttonhorizontalalign { Left, Center, Right }; // For Size, Anchor , Presets and Position.
