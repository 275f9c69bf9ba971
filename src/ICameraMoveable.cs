/*
 * Declares moving and rotating towards a vector, each with an optional callback, setting both
 * speeds, and stopping at once.
 */
using UnityEngine;

public interface ICameraMoveable
{
	void MoveTo(Vector3 pos);
	void MoveTo(Vector3 pos, callback b);
	void RotateTo(Vector3 rot);
	void RotateTo(Vector3 rot, callback b);
	void SetSpeed(float f);
	void SetRotSpeed(float f);
	void StopNow();
}
