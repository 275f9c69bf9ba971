/// <summary>
/// One row of GST.stressTable, per level: the ranges a chase's strike rate, balls and extra balls
/// are drawn from (the int maxima are exclusive).
/// </summary>
[System.Serializable]
public class StressData
{
	public float minSR, maxSR;
	public int minBalls, maxBalls;
	public int minExtra, maxExtra;
}
