/*
 * Debug tool that reads binary collision and navigation data for the hero's current scene and
 * draws their triangles as coloured line passes through LineRender. The files are located by
 * walking up from Application.dataPath to a colData folder, using the scene's resource path. Both
 * drawing methods clear LineRender and then refill the shared m_colTri list, so each call replaces
 * whatever was drawn before it. DebugShowNav also builds a Mesh from the navigation triangles, and
 * OnDrawGizmos paints that mesh as a translucent blue gizmo. Awake publishes the component as a
 * static singleton and makes sure a LineRender is attached to the same GameObject.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class WinDebuger : MonoBehaviour
{
    /// <summary>
    /// Stays null until DebugShowNav has run; until then OnDrawGizmos draws nothing.
    /// </summary>
    private Mesh m_NavMesh;

    /// <summary>
    /// Returns the most recent WinDebuger whose Awake ran, or null before any has.
    /// </summary>
    public static WinDebuger Instance
    {
        get { return mInstance; }
    }

    void Awake()
    {
        mInstance = this;
        // Makes sure this GameObject carries a LineRender; the draw methods reach one through
        // LineRender.Instance.
        LineRender line = GetComponent<LineRender>();

        if (line == null)
        {
            line = gameObject.AddComponent<LineRender>();
        }
    }
    
    static WinDebuger mInstance = null;
    /// <summary>
    /// Scratch list shared by both draw methods; each clears it before refilling, so it only ever
    /// holds the triangles of the latest read.
    /// </summary>
    List<Tri> m_colTri = new List<Tri>();
    public class Tri
    {
        public Vector3 a;
        public Vector3 b;
        public Vector3 c;
    }

    /// <summary>
    /// Reads the .ini collision file in this order: one discarded int32, vertex and face counts,
    /// face-count triangles of nine floats each, two slab counts, a leaf-node count followed by
    /// that many nine-float triples, and a final count. Faces are drawn blue and leaf triples red.
    /// For example, a face count of 2 consumes 18 floats, which is 72 bytes.
    /// </summary>
    public void DebugShowCol()
    {
        //一定要先清掉上次显示的碰撞
        LineRender.Instance.Clear();
        m_colTri.Clear();
        // 从col返回一组三角形边线段
        ResourceNodeInfo info;
        // Looks up the resource entry for the hero's current scene; its path names both the folder
        // and the file.
        ResourceNodeInfo.mTemplateList.TryGetValue(Hero.MyHero.MyMapInfo.sceneId, out info);
        // Goes three levels up from the data folder; with a path of town this yields
        // .../colData/town/town_col.ini.
        string colPath = Application.dataPath + "/../../../server/_build/bin/data/colData/" + info.path + "/" + info.path + "_col.ini";
        // FileMode.Open throws if the file does not exist.
        FileStream file = new FileStream(colPath, FileMode.Open);
        BinaryReader reader = new BinaryReader(file);

        reader.ReadInt32();
        uint uivertexcount = reader.ReadUInt32();
        uint uifacecount = reader.ReadUInt32();

        // BinaryReader reads little-endian values, three floats per corner.
        for (uint i = 0; i < uifacecount; i++)
        {
            Vector3 p1 = new Vector3();
            p1.x = reader.ReadSingle();
            p1.y = reader.ReadSingle();
            p1.z = reader.ReadSingle();

            Vector3 p2 = new Vector3();
            p2.x = reader.ReadSingle();
            p2.y = reader.ReadSingle();
            p2.z = reader.ReadSingle();

            Vector3 p3 = new Vector3();
            p3.x = reader.ReadSingle();
            p3.y = reader.ReadSingle();
            p3.z = reader.ReadSingle();

            Tri tri = new Tri();
            tri.a = p1;
            tri.b = p2;
            tri.c = p3;

            m_colTri.Add(tri);

        }

        // These counts are read so that the stream advances to the leaf-node count.
        uint slab_vertex_count = reader.ReadUInt32();
        uint slab_face_count = reader.ReadUInt32();

        LineRender.Instance.BeginPass(AppStart.Instance.Blue);

        // Each triangle is drawn as its three edges a-b, b-c and a-c.
        for (int i = 0; i < m_colTri.Count; i++)
        {
            LineRender.Instance.PushLine(m_colTri[i].a, m_colTri[i].b);
            LineRender.Instance.PushLine(m_colTri[i].b, m_colTri[i].c);
            LineRender.Instance.PushLine(m_colTri[i].a, m_colTri[i].c);
        }

        // Emptied here so the red pass below draws only the leaf triples, not the faces again.
        m_colTri.Clear();

        uint slab_aabb_leaf_node_count = reader.ReadUInt32();

        for (int i = 0; i < slab_aabb_leaf_node_count; i++)
        {
            Vector3 aabb_a = new Vector3();
            aabb_a.x = reader.ReadSingle();
            aabb_a.y = reader.ReadSingle();
            aabb_a.z = reader.ReadSingle();

            Vector3 aabb_b = new Vector3();
            aabb_b.x = reader.ReadSingle();
            aabb_b.y = reader.ReadSingle();
            aabb_b.z = reader.ReadSingle();

            Vector3 aabb_c = new Vector3();
            aabb_c.x = reader.ReadSingle();
            aabb_c.y = reader.ReadSingle();
            aabb_c.z = reader.ReadSingle();

            Tri tri = new Tri();
            tri.a = aabb_a;
            tri.b = aabb_b;
            tri.c = aabb_c;

            m_colTri.Add(tri);
        }

        // The last count is consumed and the file is closed; the red pass then draws from m_colTri
        // alone.
        uint slab_bs_node_count = reader.ReadUInt32();
        reader.Close();
        file.Close();

        LineRender.Instance.BeginPass(AppStart.Instance.Red);

        for (int i = 0; i < m_colTri.Count; i++)
        {
            LineRender.Instance.PushLine(m_colTri[i].a, m_colTri[i].b);
            LineRender.Instance.PushLine(m_colTri[i].b, m_colTri[i].c);
            LineRender.Instance.PushLine(m_colTri[i].a, m_colTri[i].c);
        }
    }

    /// <summary>
    /// Reads the .nav file in this order: int16 triangle and node counts, then offset, min and max
    /// vectors, node positions, a neighbour list for each node, and finally triangle-count × 3
    /// int16 indices. It then draws the triangles green and stores them as m_NavMesh for the gizmo.
    /// </summary>
    public void DebugShowNav()
    {
        //一定要先清掉上次显示的碰撞
        LineRender.Instance.Clear();
        // 从col返回一组三角形边线段
        ResourceNodeInfo info;
        ResourceNodeInfo.mTemplateList.TryGetValue(Hero.MyHero.MyMapInfo.sceneId, out info);
        string tempPath = info.path;
        // Cuts the path at the first _20LV, so map_20LV_b reads the nav file of map.
        if (info.path.IndexOf("_20LV") != -1)
        {
            int idx = info.path.IndexOf("_20LV");
            tempPath = info.path.Substring(0, idx);
        }
        
        string navPath = Application.dataPath + "/../../../server/_build/bin/data/colData/" + tempPath + "/" + tempPath + "_col.nav";
        FileStream file = new FileStream(navPath, FileMode.Open);
        BinaryReader reader = new BinaryReader(file);

        // The counts are int16, so each is at most 32767.
        short triangleCount = reader.ReadInt16();
        short navNodeCount = reader.ReadInt16();
        Vector3 offset = Vector3.zero;
        offset.x = reader.ReadSingle();
        offset.y = reader.ReadSingle();
        offset.z = reader.ReadSingle();
        Vector3 min = Vector3.zero;
        min.x = reader.ReadSingle();
        min.y = reader.ReadSingle();
        min.z = reader.ReadSingle();
        Vector3 max = Vector3.zero;
        max.x = reader.ReadSingle();
        max.y = reader.ReadSingle();
        max.z = reader.ReadSingle();
        //读取所有顶点坐标
        List<Vector3> vertices = new List<Vector3>();
        for (int i = 0; i < navNodeCount; i++)
        {
            Vector3 vertex = Vector3.zero;
            vertex.x = reader.ReadSingle();
            vertex.y = reader.ReadSingle();
            vertex.z = reader.ReadSingle();
            vertices.Add(vertex);
        }
        //每个点与其他点的连通性
        short[][] neighbors = new short[navNodeCount][];
        short[] neighborCounts = new short[navNodeCount];
        // Each node's neighbour list is prefixed by its own int16 length, so it has to be read in
        // full to reach the indices.
        for (int j = 0; j < navNodeCount; j++)
        {
            short count = reader.ReadInt16();
            neighborCounts[j] = count;
            neighbors[j] = new short[count];
            for (int i = 0; i < count; i++)
            {
                neighbors[j][i] = reader.ReadInt16();
            }
        }
        //三角形的索引
        int indicesCount = triangleCount * 3;
        short[] indices = new short[indicesCount];
        for (int i = 0; i < indicesCount; i++)
        {
            indices[i] = reader.ReadInt16();
        }
        m_colTri.Clear();
        for (int i = 0; i < triangleCount; i++)
        {
            Tri t = new Tri();
            // Indices point into vertices; an index outside the list makes the List indexer throw.
            t.a = vertices[indices[i * 3 + 0]];
            t.b = vertices[indices[i * 3 + 1]];
            t.c = vertices[indices[i * 3 + 2]];
            m_colTri.Add(t);
        }

        m_NavMesh = new Mesh();

        // Each triangle gets its own three vertices with none shared, so the mesh has three times
        // as many vertices as triangles.
        int vec3dCount = m_colTri.Count * 3;
        Vector3[] meshVertices = new Vector3[vec3dCount];

        for (int i = 0; i < m_colTri.Count; i++)
        {
            meshVertices[i * 3] = m_colTri[i].a;
            meshVertices[i * 3 + 1] = m_colTri[i].b;
            meshVertices[i * 3 + 2] = m_colTri[i].c;
        }
        

        m_NavMesh.vertices = meshVertices;

        int[] navIndexs = new int[meshVertices.Length];
        for (int i = 0; i < meshVertices.Length; i++)
        {
            // Lists the vertices in reverse. With 6 vertices the result is 5,4,3,2,1,0, giving
            // triangles (5,4,3) and (2,1,0): each source triangle with its winding flipped, which
            // reverses the side Unity treats as the front.
            navIndexs[i] = meshVertices.Length - i - 1;
        }
        
        m_NavMesh.triangles = navIndexs;
        // Normals follow the reversed winding, and the bounds are refreshed from the new vertices.
        m_NavMesh.RecalculateNormals();
        m_NavMesh.RecalculateBounds();

        LineRender.Instance.BeginPass(Color.green);

        for (int i = 0; i < m_colTri.Count; i++)
        {
            LineRender.Instance.PushLine(m_colTri[i].a, m_colTri[i].b);
            LineRender.Instance.PushLine(m_colTri[i].b, m_colTri[i].c);
            LineRender.Instance.PushLine(m_colTri[i].a, m_colTri[i].c);
        }

        reader.Close();
        file.Close();
    }

    void OnDrawGizmos()
    {
        if (m_NavMesh != null)
        {
            // Draws the mesh in dark blue at 0.7 alpha, at the world origin with no rotation,
            // because DrawMesh is given only the mesh.
            Gizmos.color = new Color(0, 0, 0.7f,0.7f);
            Gizmos.DrawMesh(m_NavMesh);
        }
        
    }
}
