/// <summary>
/// Prop keys; PROP_NONE is what CleanSelectProp selects to mean none.
/// </summary>
public enum PropId
{
    PROP_NONE
}
