/*
 * Grows the object's X scale, and Z unless m_onlyX, linearly from zero to the targets over
 * m_duration seconds, then holds them; Y stays 1.
 */
using UnityEngine;

public class WarningScale : MonoBehaviour
{
	public float m_duration = 1.0f;
	public bool m_onlyX = false;
	public float m_targetXScale = 1.0f;
	public float m_targetZScale = 1.0f;
	private float m_startTime = 0;

	private void Start()
	{
		m_startTime = Time.realtimeSinceStartup;
	}
	
	private void Update()
	{
		if ( m_duration == 0.0f )
		{
			return;
		}
		// Real time ignores Time.timeScale; a duration of 2 after 1 s gives 0.5.
		float timePct = (Time.realtimeSinceStartup - m_startTime) / m_duration;
		if ( timePct > 1.0f )
		{
			timePct = 1.0f;
		}
		if ( m_onlyX )
		{
			transform.localScale = new Vector3(m_targetXScale * timePct, 1.0f, 1.0f);
		}
		else
		{
			transform.localScale = new Vector3(m_targetXScale * timePct, 1.0f, m_targetZScale * timePct);
		}
	}
}
