/*
 * Declares what a fielder offers: picking a point around it, chasing a point with a reaction
 * value, giving a return time, and setting its position and radius and making it a star.
 */
using UnityEngine;

public interface IFielder
{
	Vector3 getRandomPointAround(bool shortLength, bool reachPos);
	void ChaseBall(Vector3 point, float reaction, bool flag);
	float GetReturnTime(Vector3 point);
	void SetPosition(Vector3 pos);
	void SetRadius(float r);
	void MakeStar();
}
