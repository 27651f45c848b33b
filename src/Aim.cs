/// <summary>
/// Declares an aim enum with two values, Simple and Sniper.
/// </summary>
public enum Aim
{
	Simple,
	Sniper
}
