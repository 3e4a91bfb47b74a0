/*
 * Fades and pulses the glow material's _TintColor alpha by horizontal distance to the main camera.
 * Start records the starting alpha and the larger x/y half-extent of the renderer. Update scales
 * the alpha from full within that radius down to zero 20 units beyond it, times a sine swing of
 * ±20% at rate m_breathScale.
 */
using UnityEngine;

public class GlowBlink : MonoBehaviour {
	public Material m_glowMat;
	public float m_breathScale = 1;		// 光圈控制比例
	private Bounds m_RenderBound;
	private float m_boundMax;

	private float m_initAlpha = 0.5f;
	// Use this for initialization
	void Start () {
		m_glowMat = GetComponent<MeshRenderer>().material;

		Color color = m_glowMat.GetColor("_TintColor");
		m_initAlpha = color.a;

		m_RenderBound = GetComponent<MeshRenderer> ().bounds;
		m_boundMax = Mathf.Max (m_RenderBound.extents.x, m_RenderBound.extents.y);
	}
	
	// Update is called once per frame
	void Update () {

		Vector3 cameraPos = Camera.main.transform.position;
		Color color = m_glowMat.GetColor("_TintColor");

		Vector3 pos = this.transform.position - cameraPos;
		pos.y = 0;
		float dis = pos.magnitude;

		float sizeScale = 1;

		float maxDis = 20;
		if (dis <= m_boundMax) {
			sizeScale = 1;
		} else if (dis > maxDis + m_boundMax) {
			sizeScale = 0;
		} else {
			// E.g. m_boundMax 2 and a distance of 12 give 1 - 10/20 = 0.5.
			sizeScale = 1 - (dis - m_boundMax) / maxDis;
		}

		color.a = m_initAlpha * (sizeScale * (1 + Mathf.Sin(m_breathScale * Time.realtimeSinceStartup) * 0.2f));
		m_glowMat.SetColor("_TintColor", color);
	}
}
