/*
 * Marks a trigger volume as water. Awake takes the water height from the mesh bounds centre and
 * moves the object to WaterLayer. Player-tagged colliders that enter or leave call EnterWater or
 * LeaveWater on the PlayerController of their parent.
 */
using UnityEngine;

public class WaterTrigger : MonoBehaviour {
	/// <summary>
	/// Stays at positive infinity when there is no MeshRenderer.
	/// </summary>
	[HideInInspector]
	public float m_WaterHeight = float.PositiveInfinity;

	void Awake()
	{
		Renderer renderer = GetComponent<MeshRenderer>();
		if(renderer != null)
		{
			m_WaterHeight = renderer.bounds.center.y;
		}

		gameObject.layer = LayerMask.NameToLayer("WaterLayer");
	}

	void OnTriggerEnter(Collider collider)
	{

        if (collider.CompareTag("Player") && collider.transform.parent != null)
        {
            PlayerController player = collider.transform.parent.GetComponent<PlayerController>();
	        if (player != null)
	        {
		        player.EnterWater(m_WaterHeight);
	        }
        }
	}
	void OnTriggerExit(Collider collider)
	{

        if (collider.CompareTag("Player") && collider.transform.parent != null)
        {
            PlayerController player = collider.transform.parent.GetComponent<PlayerController>();
	        if (player != null)
	        {
		        player.LeaveWater();
	        }
        }
	}
}
