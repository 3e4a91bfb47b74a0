/*
 * Builds a flat wedge mesh on the local XZ plane, opening around +Z from the origin, and gives it
 * to the MeshFilter found in Awake. Setting update rebuilds it once from the radius and angle
 * fields. Triangles fan from the origin to points on a square of half-width radius, not to an arc.
 */
using UnityEngine;
using System.Collections.Generic;

public class WarningSector : MonoBehaviour
{
	public MeshFilter m_filter;
	public float radius;
	public float angle;
	public bool update;

	private void Awake()
	{
		m_filter = GetComponentInChildren<MeshFilter>();
	}

	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
		if ( update )
		{
			update = false;
			SetSector( radius, angle );
		}
	}

	public void SetSector(float radius, float angle)
	{
		// angle runs from +Z to each edge, so the wedge spans twice angle; 30 gives a 60-degree
		// wedge.
		angle = Mathf.Clamp(angle, 0, 360);
		
		Mesh mesh = new Mesh();
		
		List<Vector3> verticesList = new List<Vector3>();
		float radianAngle = angle * Mathf.Deg2Rad;
		
		if (angle <= 45)
		{
			
			// Up to 45, the edges meet z = radius at x = ±tan(angle)·radius.
			float x = -Mathf.Tan(radianAngle) * radius;
			float z = radius;
			
			verticesList.Add(Vector3.zero);
			verticesList.Add(new Vector3(x, 0, z));
			verticesList.Add(new Vector3(0, 0, z));
			
			verticesList.Add(Vector3.zero);
			verticesList.Add(new Vector3(0, 0, z));
			verticesList.Add(new Vector3(-x, 0, z));
			
		}
		else if (angle > 45 && angle <= 135)
		{
			
			verticesList.Add(Vector3.zero);
			verticesList.Add(new Vector3(-radius, 0, radius));
			verticesList.Add(new Vector3(radius, 0, radius));

			float z;
			// Edges meet the sides x = ±radius at z = tan(90 - angle)·radius; both branches give
			// this, so 60 gives about 0.577·radius and 120 about -0.577·radius.
			float invAng = 90 - angle;
			if (angle <= 90)
			{
				z = Mathf.Tan(invAng * Mathf.Deg2Rad) * radius;
			}
			else
			{
				z = -Mathf.Tan(-invAng * Mathf.Deg2Rad) * radius;
			}
			
			verticesList.Add(Vector3.zero);
			verticesList.Add(new Vector3(-radius, 0, z));
			verticesList.Add(new Vector3(-radius, 0, radius));

			verticesList.Add(Vector3.zero);
			verticesList.Add(new Vector3(radius, 0, radius));
			verticesList.Add(new Vector3(radius, 0, z));
			
		}
		else
		{
			
			verticesList.Add(Vector3.zero);
			verticesList.Add(new Vector3(-radius, 0, radius));
			verticesList.Add(new Vector3(radius, 0, radius));
			
			verticesList.Add(Vector3.zero);
			verticesList.Add(new Vector3(-radius, 0, -radius));
			verticesList.Add(new Vector3(-radius, 0, radius));
			
			verticesList.Add(Vector3.zero);
			verticesList.Add(new Vector3(radius, 0, radius));
			verticesList.Add(new Vector3(radius, 0, -radius));
			
			// Past 135 the top half is filled, and the edges meet z = -radius at x = tan(180 -
			// angle)·radius.
			float invAng = 180 - angle;
			float x = Mathf.Tan(invAng * Mathf.Deg2Rad) * radius;
			
			verticesList.Add(Vector3.zero);
			verticesList.Add(new Vector3(-x, 0, -radius));
			verticesList.Add(new Vector3(-radius, 0, -radius));
			
			verticesList.Add(Vector3.zero);
			verticesList.Add(new Vector3(radius, 0, -radius));
			verticesList.Add(new Vector3(x, 0, -radius));
			
		}
		
		List<Vector2> uvList = new List<Vector2>();
		int[] triangles = new int[verticesList.Count];
		
		for (int i = 0; i < verticesList.Count; i++)
		{
			// Maps the square from -radius to radius onto UV 0 to 1; (radius, 0, -radius) gives
			// (1, 0).
			float x = (verticesList [i].x + radius) / radius / 2;
			float z = (verticesList [i].z + radius) / radius / 2;
			uvList.Add(new Vector2(x, z));
			
			triangles [i] = i;
		}
		
		mesh.vertices = verticesList.ToArray();
		mesh.triangles = triangles;
		mesh.uv = uvList.ToArray();
		
		// The mesh made by the previous call is released before it is replaced.
		Destroy(m_filter.mesh);
		m_filter.mesh = mesh;
	}
}
