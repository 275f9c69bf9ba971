/*
 * Declares moving to a world position, with an overload that also takes a callback.
 */
using UnityEngine;

public interface IBowlerMoveable
{
	void MoveTo(Vector3 pos);
	void MoveTo(Vector3 pos, callback b);
}
