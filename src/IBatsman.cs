/*
 * Declares what a batsman offers: input handlers, running and crease queries, reads of position,
 * side and speed, and calls that reset it or set its animation, bat scale and shadow.
 */
using System.Collections;
using UnityEngine;

public interface IBatsman
{
	IEnumerator OnTap();
	void OnSwipe();
	void OnShake();
	/// <summary>
	/// When omitted, pos is the zero vector and t is 0.
	/// </summary>
	void ToggleBatting(bool em, Vector3 pos = new Vector3(), float t = 0);
	void AcceptInput(bool touch, bool tap, bool swipe);
	bool GetCreaseStatus();
	void SetCreaseStatus(bool em);
	bool DidStartRunning();
	float GetPositionZ();
	bool IsStriker();
	bool GetSide();
	float GetSpeed();
	void Reset(bool em);
	void SetAnimState(int st);
	void StopRunning();
	void SetBatXScale(int x);
	void SetShadowPosition();
}
