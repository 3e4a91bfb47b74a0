/*
 * Plain data for a screen shake: direction, swing, count, duration, index and elapsed time.
 */
using UnityEngine;

public struct SShakeScreen
{
	public int curIndex;

	public float curTime;

	public bool bOpened;

	public float swing;

	public int count;

	public float time;

	public Vector3 vecDirection;
}
