/// <summary>
/// Implemented by types that expose a read-only ABTestDecisionPoint string, and nothing else.
/// </summary>
public interface IABTestable
{
	string ABTestDecisionPoint { get; }
}
