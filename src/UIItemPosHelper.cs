/*
 * Copies the reference object's world position onto this object every frame.
 */
using UnityEngine;

public class UIItemPosHelper : MonoBehaviour
{
	public GameObject PosRefrence;
	void Update()
	{
		if (null == PosRefrence)
		{
			return;
		}
		gameObject.transform.position = PosRefrence.transform.position;
	}
}
