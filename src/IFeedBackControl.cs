/// <summary>
/// Declares two setters: one for an integer state and one for a boolean flag.
/// </summary>
public interface IFeedBackControl
{
	void SetState(int n);
	void Set(bool em);
}
