/// <summary>
/// Enums naming AI states, target kinds and trigger event phases; no behaviour.
/// </summary>
public enum AIStateType
{
    None, Idle, Alerted, Patrol, Attack, Feeding, Pursuit, Dead
}

public enum AITargetType
{
    None, Waypoint, Visual_Player, Visual_Light, Visual_Food, Audio
}

public enum AITriggerEventType
{
    Enter, Stay, Exit
}
