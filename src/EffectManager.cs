using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays effects: the prefab of an effect bundle (Effect/name) loaded under a holder object, told
/// apart by the id PlayEffect returns.
/// </summary>
public class EffectManager
{
    private const string EffectDir = "Effect/";

    private static EffectManager mInstance;

    public static EffectManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new EffectManager();
            }
            return mInstance;
        }
    }

    private long m_NextId;
    private readonly Dictionary<long, GameObject> m_Effects = new Dictionary<long, GameObject>();

    /// <summary>Plays a model's standing effect (none when the name is empty), looping on the model; its id goes into effectIds when given.</summary>
    public void AddDefaultSfx(string sfxName, GameObject model, List<long> effectIds = null)
    {
        if (string.IsNullOrEmpty(sfxName) || model == null)
        {
            return;
        }
        long effectId = PlayEffect(sfxName, model, true, model.transform.position, model.transform.rotation, Vector3.one);
        if (effectIds != null)
        {
            effectIds.Add(effectId);
        }
    }

    /// <summary>
    /// Loads the effect under a new holder in parent (at the root when null) at the world position
    /// and rotation, with the scale. An effect that does not loop goes when its longest particle
    /// cycle ends; one that fails to load goes at once.
    /// </summary>
    public long PlayEffect(string effectName, GameObject parent, bool loop, Vector3 position, Quaternion rotation, Vector3 scale)
    {
        return PlayEffect(effectName, parent, loop, position, rotation, scale, false, null, null);
    }

    /// <summary>An effect at its parent's place, its scale one.</summary>
    public long PlayEffect(string effectName, GameObject parent, bool loop, bool uiLayer, LoadFinishedProcessor.LoadFinishedCallback onLoaded, LoadFinishedProcessor.LoadEventCallback onFailed)
    {
        return PlayEffect(effectName, parent, loop, parent.transform.position, parent.transform.rotation, Vector3.one, uiLayer, onLoaded, onFailed);
    }

    /// <summary>As above; uiLayer puts the effect on the UI layer, and onLoaded / onFailed hear how the load ended.</summary>
    public long PlayEffect(string effectName, GameObject parent, bool loop, Vector3 position, Quaternion rotation, Vector3 scale, bool uiLayer, LoadFinishedProcessor.LoadFinishedCallback onLoaded, LoadFinishedProcessor.LoadEventCallback onFailed)
    {
        List<long> gone = new List<long>();
        foreach (KeyValuePair<long, GameObject> effect in m_Effects)
        {
            if (effect.Value == null)
            {
                gone.Add(effect.Key);
            }
        }
        foreach (long id in gone)
        {
            m_Effects.Remove(id);
        }

        long effectId = ++m_NextId;
        GameObject holder = new GameObject(effectName);
        if (parent != null)
        {
            holder.transform.SetParent(parent.transform, false);
            holder.layer = parent.layer;
        }
        holder.transform.position = position;
        holder.transform.rotation = rotation;
        holder.transform.localScale = scale;
        if (uiLayer)
        {
            holder.layer = LayerMask.NameToLayer("UI");
        }
        m_Effects[effectId] = holder;

        ResourceManager.Instance.LoadGameObjectBundle(holder, EffectDir + effectName, effectName,
            delegate (Object obj, LoadFinishedProcessor customParams)
            {
                if (!loop)
                {
                    float duration = 0f;
                    foreach (ParticleSystem particle in holder.GetComponentsInChildren<ParticleSystem>(true))
                    {
                        duration = Mathf.Max(duration, particle.duration);
                    }
                    Object.Destroy(holder, duration);
                }
                if (onLoaded != null)
                {
                    onLoaded(obj, customParams);
                }
            },
            delegate (LoadFinishedProcessor customParams)
            {
                RemoveEffect(effectId);
                if (onFailed != null)
                {
                    onFailed(customParams);
                }
            });
        return effectId;
    }

    public void RemoveEffect(long effectId)
    {
        GameObject holder;
        if (m_Effects.TryGetValue(effectId, out holder))
        {
            m_Effects.Remove(effectId);
            Object.Destroy(holder);
        }
    }
}
