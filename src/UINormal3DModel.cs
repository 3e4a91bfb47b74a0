/*
 * Shows a 3D model inside an NGUI widget. ResetModel picks a UIModelProto entry, tears down any
 * previous model, builds a fresh "Model" parent under this transform and calls DrawPlayerModel to
 * load the bundle asynchronously. ResourceManager then calls OnLoadComplete or OnLoadFailed. On
 * success, ResetModelObj adds effects, starts an idle clip, moves the model to GUILayer and scales
 * it to the widget frame. m_protoId remembers the proto last requested, so asking for it again
 * only re-fires the load-complete callback.
 */
using System;
using TelneTro.Data.MonsterProto;
using UnityEngine;

public class UINormal3DModel : MonoBehaviour
{
    public delegate void LoadCompleteSet(GameObject go);

    public delegate void LoadFail(GameObject go);

    /// <summary>
    /// World height that is mapped onto the widget frame when no collider is used; Awake copies the
    /// inspector value into m_DisplayDefaultHeight.
    /// </summary>
    public float m_DisplayModelHeight = 2f;
    public UIWidget m_backTarget;
    public float m_DisplayOffsetAngle;
    public float m_DisplayHeightOffset;
    public bool m_bAutoReposBySize;
    public float m_fAutoReposUnderSize = 2f;
    /// <summary>
    /// True when ResetModel received a positive height; ResetModelObj then skips the collider and
    /// scales by m_DisplayModelHeight.
    /// </summary>
    private bool m_bModelReHeight;
    /// <summary>
    /// Zero means no proto is cached, so the next ResetModel always rebuilds.
    /// </summary>
    private uint m_protoId;
    public bool m_bClipSfx = true;
    private float m_DisplayDefaultHeight = 2f;
    private uint m_modelId;
    private string m_modelName = string.Empty;
    private string m_modelPath = string.Empty;
    private GameObject m_parentObj;
    private GameObject m_modelObj;
    private SetRenderQueue m_SetRenderQueue;
    private PanelWithMouse m_PanelWithMouse;
    public UIWidget m_Widget;
    /// <summary>
    /// -1 means no special effect is playing.
    /// </summary>
    private long m_EffectId = -1L;

    /// <summary>
    /// Pending special effect name; it is set to null once played, so each call to
    /// setModelEspecialEffect plays at most once.
    /// </summary>
    private string m_modelEspecialEffectName;

    private BoxCollider mBoxCollider;
    public LoadCompleteSet m_loadComplete;
    public LoadFail m_loadFail;

    public uint mCurModelId
    {
        get { return m_modelId; }
    }

    private void SetModelId(uint modelId)
    {
        m_modelId = modelId;
        m_modelName = DataManager.GetResourceDBPath(m_modelId);
        m_modelPath = ResourceManager.Instance.GetBundlePath(m_modelId);
    }

    private void Awake()
    {
        // Kept so ResetModel can restore the inspector height when called without a height.
        m_DisplayDefaultHeight = m_DisplayModelHeight;

        m_SetRenderQueue = GetComponent<SetRenderQueue>();
        if (m_SetRenderQueue == null)
        {
            m_SetRenderQueue = gameObject.AddComponent<SetRenderQueue>();
            m_SetRenderQueue.m_type = SetRenderQueue.RenderType.MESHES_AND_PARTICLES;
            m_SetRenderQueue.Target = m_backTarget;
        }

        mBoxCollider = gameObject.GetComponent<BoxCollider>();
        // Mouse-driven rotation helper whose target is the loaded model.
        m_PanelWithMouse = gameObject.AddComponent<PanelWithMouse>();

        var transform_pos = transform.localPosition;
        transform.localPosition = transform_pos;
    }

    private void OnDestroy()
    {
        // Destroying the parent removes the loaded model and its effects along with this
        // component.
        Destroy(m_parentObj);
    }

    public void SetModelScaleAndRotation(Vector3 scale, Quaternion quat)
    {
        if (m_parentObj != null)
        {
            m_parentObj.transform.localScale = scale;
            m_parentObj.transform.localRotation = quat;
        }
    }

    public void SetModelPosition(Vector3 pos)
    {
        if (m_parentObj != null)
        {
            m_parentObj.transform.localPosition = pos;
        }
    }

    /// <summary>
    /// If the model is already loaded the effect plays now; otherwise ResetModelObj plays it after
    /// the load finishes.
    /// </summary>
    public void setModelEspecialEffect(string inName)
    {
        m_modelEspecialEffectName = inName;
        if (m_modelObj != null)
        {
            LoadModelEspecialEffect();
        }
    }

    private void LoadModelEspecialEffect()
    {
        if (m_modelEspecialEffectName != null)
        {
            m_modelObj.layer = LayerMask.NameToLayer("GUILayer");
            m_EffectId = EffectManager.Instance.PlayEffect(m_modelEspecialEffectName, m_modelObj, true,
                m_modelObj.transform.position, m_modelObj.transform.rotation, Vector3.one);
            m_modelEspecialEffectName = null;
        }
    }

    /// <summary>
    /// uiModelId, when positive, takes priority over modelId both for the cache check and for the
    /// proto lookup.
    /// </summary>
    public void ResetModel(uint modelId, float height = 0, uint uiModelId = 0)
    {
        // Same proto as last time: no reload, just report the current model (which may still be
        // null while loading).
        if (m_protoId != 0)
            if ((uiModelId > 0 ? uiModelId : modelId) == m_protoId)
            {
                if (m_loadComplete != null)
                    m_loadComplete(m_modelObj);
                return;
            }

        if (m_parentObj != null)
        {
            if (m_modelObj != null)
            {
                // Undoes the _PICMODE_ON keyword that OnLoadComplete enabled on these materials.
                var renderers = m_modelObj.GetComponentsInChildren<Renderer>();
                for (var i = 0; i < renderers.Length; i++)
                {
                    var materials = renderers[i].materials;
                    for (var j = 0; j < materials.Length; j++)
                    {
                        if (materials[j] != null)
                            materials[j].DisableKeyword("_PICMODE_ON");
                    }
                }
            }
            if (m_EffectId != -1)
            {
                EffectManager.Instance.RemoveEffect(m_EffectId);
                m_EffectId = -1;
            }
            var holder = m_parentObj.GetComponent<AssetBundleRefHolder>();
            if (holder != null)
                holder.UnLoadAssetBundle();
            // Immediate destruction removes the old hierarchy before the new parent is created in
            // this same call.
            DestroyImmediate(m_parentObj);
            m_modelObj = null;
            m_parentObj = null;
        }
        if (uiModelId > 0) m_protoId = uiModelId;
        else m_protoId = modelId;
        // With no table entry, a proto is built from modelId; with an entry, its nModelSize
        // overrides the passed height, e.g. 25 becomes 2.5.
        UIModelProto proto = UIModelProto.GetEntry(m_protoId);
        if (proto == null)
        {
            proto = new UIModelProto(modelId);
        }
        else
        {
            height = proto.nModelSize / 10.0f;
        }

        if (mBoxCollider != null)
        {
            // Protos with nDrag above zero disable the box collider; all others enable it.
            if (proto.nDrag > 0)
                mBoxCollider.enabled = false;
            else
                mBoxCollider.enabled = true;
        }

        m_parentObj = new GameObject("Model");
        m_parentObj.transform.parent = transform;
        m_parentObj.transform.localPosition = new Vector3(proto.nDevX, proto.nDevY, proto.nDevZ);
        m_parentObj.transform.localRotation = Quaternion.Euler(proto.nRotX, proto.nRotY, proto.nRotZ);
        m_parentObj.transform.localScale = Vector3.one;

        // Sets m_modelPath, which DrawPlayerModel needs before it will load.
        SetModelId(proto.nModelId);
        // A positive height pins the display height; otherwise the default height applies and
        // collider sizing is allowed.
        if (height > 0)
        {
            m_DisplayModelHeight = height;
            m_bModelReHeight = true;
        }
        else
        {
            m_DisplayModelHeight = m_DisplayDefaultHeight;
            m_bModelReHeight = false;
        }
        DrawPlayerModel();
    }

    public void OnLoadComplete(UnityEngine.Object obj, LoadFinishedProcessor _customParams)
    {
        m_modelObj = obj as GameObject;
        // Yaw of -180 degrees is set before scaling and before the callback sees the object.
        m_modelObj.transform.localRotation = Quaternion.Euler(0, -180, 0);
        if (m_PanelWithMouse != null)
        {
            m_PanelWithMouse.target = m_modelObj.transform;
        }
        // Runs before m_loadComplete so the callback receives an already scaled and layered model.
        ResetModelObj();
        if (m_loadComplete != null)
            m_loadComplete(m_modelObj);

        var renderers = m_modelObj.GetComponentsInChildren<Renderer>();
        for (var i = 0; i < renderers.Length; i++)
        {
            var materials = renderers[i].materials;
            for (var j = 0; j < materials.Length; j++)
            {
                if (materials[j] != null)
                    materials[j].EnableKeyword("_PICMODE_ON");
            }
        }
    }

    private void LoadModelEffect()
    {
        ResourceNodeInfo nodeInfo = null;
        // Only models with a ResourceNodeInfo template get default effects.
        if (ResourceNodeInfo.mTemplateList.TryGetValue(m_modelId, out nodeInfo))
        {
            EffectManager.Instance.AddDefaultSfx(nodeInfo.defaultSfx, m_modelObj);
        }
    }

    private void ResetModelObj()
    {
        if (m_modelObj == null)
            return;
        LoadModelEffect();

        if (m_modelEspecialEffectName != null)
        {
            LoadModelEspecialEffect();
        }

        var anims = m_modelObj.GetComponentsInChildren<Animation>();
        for (var i = 0; i < anims.Length; i++)
        {
            anims[i].enabled = true;
            // Prefers a "ui_idle" clip and falls back to the default clip; animations with neither
            // stay enabled but unplayed.
            if (anims[i].GetClip("ui_idle") != null)
            {
                anims[i].Play("ui_idle", PlayMode.StopAll);
            }
            else if (anims[i].clip != null)
            {
                anims[i].Play(anims[i].clip.name, PlayMode.StopAll);
            }
        }

        // Done after effects are attached so their objects move to GUILayer too.
        NGUITools.SetLayer(m_modelObj, LayerMask.NameToLayer("GUILayer"));

        if (m_SetRenderQueue != null)
        {
            m_SetRenderQueue.RefreahLayer();
            m_SetRenderQueue.RefreshRenderQueue();
        }
        if (m_bClipSfx)
        {
            var particleSystems = m_modelObj.GetComponentsInChildren<ParticleSystem>();
            foreach (var particleSystem in particleSystems) {
                particleSystem.gameObject.AddComponent<UISfxClip>();
            }
        }
        // Frame size is the larger widget dimension, falling back to 250 when there is no widget
        // or its size is not positive.
        float frameSize = 250;
        if (m_Widget != null)
        {
            frameSize = Mathf.Max(m_Widget.width, m_Widget.height);
            if (frameSize <= 0)
                frameSize = 250;
        }
        var collider = m_modelObj.GetComponent<CapsuleCollider>();
        float scale = 1;
        if (collider != null && !m_bModelReHeight)
        {
            // Capsule extent is the larger of height and diameter, less m_DisplayHeightOffset,
            // clamped to at least 0.01; height 1.6 with radius 0.5 gives 1.6.
            float colHeight = Mathf.Max(collider.height, collider.radius * 2.0f);
            colHeight = Mathf.Max(0.01f, colHeight - m_DisplayHeightOffset);
            // Example: pos.y -100, frame 250, threshold 2, colHeight 1 gives percent 0.5,
            // percentPos 0.4, reposValue 100 - 50 = 50 and scale 125.
            if (m_bAutoReposBySize && colHeight < m_fAutoReposUnderSize)  // 基础碰撞长度小于指定长度,重新设置坐标
            {
                var pos = transform.localPosition;
                float percent = colHeight / m_fAutoReposUnderSize;

                float percentPos = Mathf.Abs(pos.y) / frameSize;
                float reposValue = Mathf.Abs(pos.y) - percent * frameSize * percentPos;

                m_modelObj.transform.localPosition = new Vector3(0, reposValue, 0);

                scale = frameSize / m_fAutoReposUnderSize;
            }
            else
            {
                // Fits the collider extent to the frame, e.g. 250 / 1.6 = 156.25.
                scale = frameSize / colHeight;
            }
        }
        else
        {
            // Used when there is no capsule collider or a height was pinned, e.g. 250 / 2 = 125.
            scale = frameSize / m_DisplayModelHeight;
        }

        m_modelObj.transform.localScale = Vector3.one * scale;
    }

    public void OnLoadFailed(LoadFinishedProcessor _customParams)
    {
        Debug.LogError("load model Failed: " + m_modelPath);
        // Cleared so asking for the same proto again loads it again.
        m_protoId = 0;
        if (m_loadFail != null)
            m_loadFail(m_modelObj);
    }

    public void DrawPlayerModel()
    {
        // Loads only when no model exists yet and a bundle path was resolved.
        if (m_modelObj == null && !string.IsNullOrEmpty(m_modelPath))
        {
            var customParams = new LoadFinishedGameObject();
            customParams._callBack = OnLoadComplete;
            customParams._callBackFail = OnLoadFailed;
            // The parent object is passed as holder; ResetModel later looks for an
            // AssetBundleRefHolder on it to unload the bundle.
            customParams._holder = m_parentObj;

            ResourceManager.Instance.LoadObjectBundle(m_modelPath, customParams);
        }
    }

    public void ResetRotate(bool canRotate)
    {
        if (m_PanelWithMouse != null)
        {
            // Passing false clears the target, so mouse input no longer rotates the model.
            m_PanelWithMouse.target = canRotate ? m_modelObj.transform : null;
        }
    }
}
