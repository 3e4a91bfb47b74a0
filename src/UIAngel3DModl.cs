/*
 * Shows a 3D model loaded from an asset bundle inside an NGUI panel and sizes it to a widget.
 * ResetModel with a new id tears down the previous parent object, unloading its bundle through
 * AssetBundleRefHolder. It then makes a fresh parent under this transform, resolves the bundle
 * path with SetModelId and has DrawPlayerModel request an asynchronous load. OnLoadComplete
 * receives the instance and switches on the _PICMODE_ON material keyword. ResetModelObj then
 * attaches effects, starts animations, moves the model to the GUI layer, refreshes render queues
 * and scales it, before m_loadComplete is called.
 */
using UnityEngine;

/// <summary>
/// 播放UID模型在面板上
/// </summary>
public class UIAngel3DModl : MonoBehaviour
{
    public UIWidget m_backTarget;

    public float m_DisplayModelHeight = 2.0f;

    public float m_DisplayOffsetAngle = 0.0f; // 显示 偏移 角度
    public float m_DisplayHeightOffset = 0.0f; // 显示 高度 偏移

    public bool m_bAutoReposBySize = false;   // 是否自动调整位置（为了解决过小的模型写死Bound不正确的问题
    public float m_fAutoReposUnderSize = 2f;  // 需要微调模型位置的高度低于这个高度的需要做位置现在

    public bool m_bClipSfx = true;          // 是否进行技能特效裁剪

    /// <summary>
    /// Copy of the inspector value of m_DisplayModelHeight taken in Awake; it is restored whenever
    /// ResetModel is called without a positive height.
    /// </summary>
    private float m_DisplayDefaultHeight = 2.0f;

    /// <summary>
    /// Set when a caller passed an explicit height; ResetModelObj then ignores the CapsuleCollider
    /// and divides by m_DisplayModelHeight instead.
    /// </summary>
    private bool m_bModelReHeight = false;

    public delegate void LoadCompleteSet(GameObject go);
    public delegate void LoadFail(GameObject go);

    public LoadCompleteSet m_loadComplete;      // 加载完成回调
    public LoadFail m_loadFail;         // 加载失败回调

    private uint m_modelId = 0; // 模型Id
    public uint mCurModelId 
    {  
        get 
        { 
            return m_modelId; 
        }
    }
    private string m_modelName = string.Empty;  // 模型name， 需要服务器配置
    private string m_modelPath = string.Empty;  // 模型路径， 需要服务器配置

    private GameObject m_parentObj = null;  // 当前显示模型的父结点
    private GameObject m_modelObj = null;   // 当前显示的模型

    private void SetModelId(uint modelId)
    {
        m_modelId = modelId;
        m_modelName = DataManager.GetResourceDBPath(m_modelId);
        m_modelPath = ResourceManager.Instance.GetBundlePath(m_modelId);
    }

    #region
    private SetRenderQueue m_SetRenderQueue;
    private PanelWithMouse m_PanelWithMouse;
    public UIWidget m_Widget;
    #endregion

    private void Awake()
    {
        m_DisplayDefaultHeight = m_DisplayModelHeight;

        // An existing SetRenderQueue is kept as configured; only a newly added one is set to cover
        // meshes and particles and to sort against m_backTarget.
        m_SetRenderQueue = GetComponent<SetRenderQueue>();
        if (m_SetRenderQueue == null)
        {
            m_SetRenderQueue = gameObject.AddComponent<SetRenderQueue>();

            m_SetRenderQueue.m_type = SetRenderQueue.RenderType.MESHES_AND_PARTICLES;
            m_SetRenderQueue.Target = m_backTarget;
        }

        if (m_PanelWithMouse == null)
        {
            m_PanelWithMouse = gameObject.AddComponent<PanelWithMouse>();
            m_PanelWithMouse.target = null;
        }

        Vector3 pos = transform.localPosition;
        pos.z = 500f;
        transform.localPosition = pos;
    }

    private void OnDestroy()
    {
        GameObject.Destroy(m_modelObj);
    }

    #region
    public void SetModelScaleAndRotation(Vector3 scale, Quaternion quat)
    {
        if(m_parentObj != null)
        {
            m_parentObj.transform.localScale = scale;
            m_parentObj.transform.localRotation = quat;            
        }
    }
    #endregion

    public void ResetModel(uint modelId, float height = 0.0f)
    {
        if (modelId == m_modelId)
        {
            // With the same id nothing is reloaded and the height argument is ignored; while the
            // load is still pending m_modelObj is null and the call does nothing.
            if (m_modelObj != null)
	        {
		        var anims = m_modelObj.GetComponentsInChildren<Animation>();
                for (int i = 0; i < anims.Length; i++)
                {
                    anims[i].enabled = true;

                    // Only animations that have an idle2 clip are restarted, with idle queued
                    // after it; others keep their current state.
                    if(anims[i].GetClip("idle2") != null)
                    {
                        anims[i].Play("idle2", PlayMode.StopAll);
                        anims[i].PlayQueued("idle");
                    }                    
                }
	        }
        }
        else
        {
            if(m_PanelWithMouse == null)
            {
                m_PanelWithMouse = gameObject.AddComponent<PanelWithMouse>();
                m_PanelWithMouse.target = null;
            }
            // A positive height fixes the display height and turns off collider-based sizing; zero
            // or a negative value falls back to the default captured in Awake.
            if (height > 0.0f)
            {
                m_DisplayModelHeight = height;
                m_bModelReHeight = true;
            }
            else
            {
                m_DisplayModelHeight = m_DisplayDefaultHeight;
                m_bModelReHeight = false;
            }
			if(m_parentObj != null)
			{ 
                if (m_modelObj != null)
                {
                    // Turns off, on each material of the outgoing model, the keyword that
                    // OnLoadComplete turned on, before its bundle is unloaded.
                    Renderer[] renders = m_modelObj.GetComponentsInChildren<Renderer>();
                    for (int i = 0; i < renders.Length; ++i)
                    {
                        Material[] materials = renders[i].materials;
                        for (int j = 0; j < materials.Length; ++j)
                        {
                            if (materials[j] != null)
                            {
                                materials[j].DisableKeyword("_PICMODE_ON");
                            }
                        }
                    }
                }
				AssetBundleRefHolder holder = m_parentObj.GetComponent<AssetBundleRefHolder>();
				if(holder != null)
				{
					holder.UnLoadAssetBundle();
				}
				
                // DestroyImmediate removes the old parent within this call rather than at frame
                // end, so it and the model it contains are gone before the replacement parent is
                // created.
                GameObject.DestroyImmediate(m_parentObj);
				m_PanelWithMouse.target = null;
                m_modelObj = null;
			}
            // A new empty parent is made for each new id; it is handed to the loader as the
            // holder, and SetModelScaleAndRotation acts on its transform.
            m_parentObj = new GameObject();
            m_parentObj.transform.parent = transform;

            m_parentObj.transform.localPosition = Vector3.zero;
            m_parentObj.transform.localRotation = Quaternion.identity;
            m_parentObj.transform.localScale = Vector3.one;

            SetModelId(modelId);
            DrawPlayerModel();
        }
    }

    public void OnLoadComplete(UnityEngine.Object obj, LoadFinishedProcessor _customParams)
    {
        // The loaded object is turned 180 degrees about Y and becomes the transform that
        // PanelWithMouse targets.
        m_modelObj = obj as GameObject;
        m_modelObj.transform.localRotation = Quaternion.Euler(0f, -180.0f, 0);
		m_PanelWithMouse.target = m_modelObj.transform;
        Renderer[] renders = m_modelObj.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renders.Length; ++i)
        {
            Material[] materials = renders[i].materials;
            for (int j = 0; j < materials.Length; ++j)
            {
                if (materials[j] != null)
                {
                    materials[j].EnableKeyword("_PICMODE_ON");
                }
            }
        }
        


        ResetModelObj();

        if(m_loadComplete != null)
            m_loadComplete(m_modelObj);
    }

    private void LoadModelEffect()
    {
        //Sfx
        ResourceNodeInfo nodeInfo = null;
        // Default effects are attached only for model ids that have an entry in
        // ResourceNodeInfo.mTemplateList.
        if (ResourceNodeInfo.mTemplateList.TryGetValue(m_modelId,out nodeInfo) == true)
        {
            EffectManager.Instance.AddDefaultSfx(nodeInfo.defaultSfx, m_modelObj, null);
        }
    }

    private void ResetModelObj()
    {
        if (m_modelObj == null)
            return;

        LoadModelEffect();

        //模型动画
        var anims = m_modelObj.GetComponentsInChildren<Animation>();
        for (int i = 0; i < anims.Length; i++)
        {
            anims[i].enabled = true;

            if (anims[i].GetClip("idle2") != null)
            {
                anims[i].Play("idle2", PlayMode.StopAll);
                anims[i].PlayQueued("idle");
            }
        }

        // Moves the whole model hierarchy onto GUILayer before the render queue component
        // refreshes its layer and queues.
        NGUITools.SetLayer(m_modelObj, LayerMask.NameToLayer("GUILayer"));

        if (m_SetRenderQueue != null)
        {
            m_SetRenderQueue.RefreahLayer();
            m_SetRenderQueue.RefreshRenderQueue();
        }

        // Each particle system gets a UISfxClip when m_bClipSfx is on; this happens on every load.
        if(m_bClipSfx)
        {
            ParticleSystem[] particSystems = m_modelObj.GetComponentsInChildren<ParticleSystem>();
            foreach (var item in particSystems)
            {
                item.gameObject.AddComponent<UISfxClip>();
            }
        }

        // calculate scale
        float widget_scale = 250.0f;
        // The target size in UI units is the larger side of m_Widget, or 250 when no widget is set
        // or its size is not positive.
        if (m_Widget != null)
        {
            widget_scale = Mathf.Max(m_Widget.width, m_Widget.height);
            if(widget_scale <= 0)
            {
                widget_scale = 250.0f;
            }
        }

        CapsuleCollider collider = m_modelObj.GetComponent<CapsuleCollider>();
        float scale = 1.0f;
        if (collider != null && !m_bModelReHeight)
        {
            // Uses the collider height, or its diameter when that is larger, less
            // m_DisplayHeightOffset and floored at 0.01 so the division below never hits zero.
            // Height 1.8 with radius 0.4 gives 1.8, which with a 250 widget is a scale of about
            // 138.9.
            float modelHeight = Mathf.Max(collider.height, collider.radius * 2);

            modelHeight = Mathf.Max(0.01f, modelHeight - m_DisplayHeightOffset);

            //自动重定位
            if (m_bAutoReposBySize && modelHeight < m_fAutoReposUnderSize)
            {
                // For small models the y offset works out to |pos.y| × (1 − modelHeight /
                // m_fAutoReposUnderSize), because widget_scale cancels. With pos.y -100, height 1
                // and threshold 2 it is 100 − 0.5 × 250 × 0.4 = 50. The scale is fixed at 250 / 2
                // = 125, so a 1-unit model fills half the widget.
                Vector3 pos = transform.localPosition;
                float fUnder_scale = modelHeight / m_fAutoReposUnderSize;
                //算单位位置
                float fCurUnitPos = Mathf.Abs(pos.y) / widget_scale;
                //再算实际位置
                float fCurPos = Mathf.Abs(pos.y) - fUnder_scale * widget_scale * fCurUnitPos;
                m_modelObj.transform.localPosition = new Vector3(0, fCurPos, 0);

                //算自建缩放
                scale = widget_scale / m_fAutoReposUnderSize;
            }
            else
            { scale = widget_scale / modelHeight; }
        }
        else
        {
            // Without a collider, or after an explicit height, the scale is the widget size over
            // m_DisplayModelHeight: 250 / 2 = 125 with the defaults.
            scale = widget_scale / m_DisplayModelHeight;
        }

        m_modelObj.transform.localScale = Vector3.one * scale;
    }

    public void OnLoadFailed(LoadFinishedProcessor _customParams)
    {
        Debug.LogError("load model Failed: " + m_modelPath);

        if(m_loadFail != null)
            m_loadFail(m_modelObj);
    }

    public void DrawPlayerModel()
    {
        // Loads only when no model is present and SetModelId found a path; m_parentObj goes along
        // as the holder, the object that ResetModel later searches for an AssetBundleRefHolder.
        if (m_modelObj == null && !string.IsNullOrEmpty(m_modelPath))
        {
            LoadFinishedGameObject customParams = new LoadFinishedGameObject();
            customParams._callBack = this.OnLoadComplete;
            customParams._callBackFail = this.OnLoadFailed;
            customParams._holder = m_parentObj;
            ResourceManager.Instance.LoadObjectBundle(m_modelPath, customParams);
        }
    }
}
