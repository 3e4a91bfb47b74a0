/*
 * Plain data for one directional screen shake: swing sizes, a pre phase counted in frames, a post
 * phase counted in time, and on/state flags.
 */
using UnityEngine;

public struct SShakeFightScreen
{
	public Vector3 vecDirection;

	public int nShakeSwing;

	public int nPreSwing;

	public int nPreFrame;

	public float nPreCurFrame;

	public int nPostTime;

	public bool bOpened;

	public int nShakeState;

	public int nPostCurTime;
}
