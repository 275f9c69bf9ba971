/// <summary>
/// Declares three operations: load a list by a flag, set an integer state, and set a scale whose x
/// defaults to 1.
/// </summary>
public interface IAnimatable
{
	void LoadList(bool em);
	void SetState(int st);
	void SetScale(float z, float x = 1);
}
