/// <summary>
/// Two enums: three bone control modes and six axis alignments.
/// </summary>
public enum AIBoneControlType
{
    Animated,
    Ragdoll,
    RagdollToAnim
}

public enum AIBoneAlignmentType
{
    XAxis,
    YAxis,
    ZAxis,
    XAxisInverted,
    YAxisInverted,
    ZAxisInverted
}
