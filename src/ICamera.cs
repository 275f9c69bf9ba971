/// <summary>
/// Declares the camera's zoom operations and a call that stops following; StartZooming's callback
/// defaults to null.
/// </summary>
public interface ICamera
{
	void StartZooming(callback b = null);
	void StartZoomingToScore(callback b);
	void StartZoomingToPitch();
	void TempZooming();
	void DontFollow();
}
