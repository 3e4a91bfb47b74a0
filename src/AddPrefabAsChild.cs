/*
 * Loads a GUI prefab by the configured name on Awake and instantiates it once as a child of this
 * object, at unit scale and zero local position. Two names are swapped for other prefab names
 * before the lookup. The child's UIPanel depth is then set relative to m_parentPanel. If the
 * parent panel carries a ZalleVik.Form, that form is handed to any background component on the
 * child.
 */
using UnityEngine;

using Object = UnityEngine.Object;

public class AddPrefabAsChild : MonoBehaviour {
	public string name;
	GameObject m_Child;

	public UIPanel m_parentPanel;

	/// <summary>
	/// Added to m_parentPanel.depth to get the child panel depth; e.g. parent depth 10 and
	/// depthDiff 2 give 12.
	/// </summary>
	public int depthDiff;

	void Awake()
	{
		Execute ();
	}

	void OnDestroy()
	{
	}

	[ContextMenu("Execute")]
	void Execute()
	{
		// Keeps a second run from the context menu, after Awake, from adding another child.
		if (m_Child != null)
		{
			return;
		}

		if (name == null || m_parentPanel == null)
		{
			return;
		}
		//宠物metaverse换肤功能 需求 以前的备份这次的版本需要将UI做成动态加载
        string spriteName = name;
        if (string.Equals(name,"sdmb_BackGround1"))
        {
             spriteName = "sngx_BackGroundFull";
        }
        else if (string.Equals(name,"sdmb_BackGroundFull2"))
        {
            spriteName  = "sngx_BackGroundFull2";
        }

		Object prefab = ResourceManager.Instance.GetGui(spriteName);
		if (prefab == null)
		{
			Debug.Log(name);
		}
		if(prefab!=null)
		{
            // The prefab is deactivated before cloning so the clone starts inactive, and it is
            // only switched on once it is parented and placed.
            NGUITools.SetActive(prefab as GameObject,false);
			m_Child = Instantiate(prefab) as GameObject;
		}
		if (m_Child != null)
		{
			m_Child.transform.SetParent(gameObject.transform);
			m_Child.transform.localScale  = new Vector3(1, 1, 1);
			m_Child.transform.localPosition  = new Vector3(0, 0, 0);
			m_Child.name = name;
			NGUITools.SetActive(m_Child, true);
		}
		else
		{
			return;
		}

		// 替换depth
		UIPanel childPanel =  m_Child.GetComponent<UIPanel>();
		if (childPanel != null)
		{
			childPanel.depth = m_parentPanel.depth + depthDiff;
		}

		ZalleVik.Form parentForm = m_parentPanel.GetComponent<ZalleVik.Form>();
		if (parentForm != null)
		{
			sdmb_BackGround background = m_Child.GetComponent<sdmb_BackGround>();
			if (background != null)
			{
				background.m_ParentForm = parentForm;
			}
			
			
			sngx_BackGroundFull backgroundFull = m_Child.GetComponent<sngx_BackGroundFull>();
			if (backgroundFull != null)
			{
				backgroundFull.m_ParentForm = parentForm;
			}
		}
	}
}
