/// <summary>
/// An enum with three display choices: None, Connections and Paths.
/// </summary>
public enum PathDisplayMode
{
    None,
    Connections,
    Paths
}
