/// <summary>
/// Horizontal is value 0 and the default scroll direction of an unset field.
/// </summary>
public enum scrolltype { Horizontal, Vertical }
