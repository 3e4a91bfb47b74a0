/*
 * Base class for an overhead icon that follows a bound LocatableController. Each LateUpdate places
 * the icon at the unit's position raised by m_height, mapped through the game camera's viewport
 * into UI camera space. Reset hooks the bound object's attribute changes, recomputes m_height from
 * its colliders and refreshes the text. Chosen attribute changes and MP events call virtual hooks
 * for colour, HP display, repositioning and text. Helpers append colour and sprite rich-text tags
 * to a StringBuilder, and the icon destroys itself once its controller is gone.
 */
using UnityEngine;
using System.Text;

public class UnitIconBuilder : MonoBehaviour
{
    public LocatableController BindController;

    public Color CreatureEffectColor;
    public Color GmColor;
    
    protected float m_height;
    /// <summary>
    /// Update calls RePos on every frame while this is true.
    /// </summary>
    protected bool m_bRepositionNow;
    /// <summary>
    /// Seconds left before HideHpBar runs; counted down in Update.
    /// </summary>
    protected float m_HpBarTimer;

    public float OutOfRangDisTime = 0;
    /// <summary>
    /// Static, so the value is shared by every icon.
    /// </summary>
    protected static float m_HpBarExistTime = 5f;
    protected virtual void Start()
    {
        GmColor = AppStart.Instance.Red;
        BuildTextMesh();
        Reset();
    }
     private void OnEnable()
    {
        MPEventManager.Instance.AddEventHandlerOfObj(this, OnMPEventHandler);
    }

    private void OnDestroy()
    {
        MPEventManager.Instance.onMPEvent -= OnMPEventHandler;
        RemoveAllEvents();
    }
    public void RemoveAllEvents()
    {
        // Detaches only from the current BindController, so it must run before rebinding, as Reset
        // does.
        if (BindController != null && BindController._locatable != null)
            BindController._locatable.onAttrDataChanged -= AttrChange;
    }
    protected virtual void AttrChange(uint attrId)
    {
        if (BindController == null)
            return;

        // Attribute 18 recolours the unit; the other listed ids refresh the HP display and request
        // a reposition.
        if (attrId == 18)
        {
            SetUnitColor();
        }
        else if (attrId == ObjectProperty.OBJECT_VALUE64_START + 2 ||
                    attrId == ObjectProperty.OBJECT_VALUE64_START + 3 ||
                    attrId == 90 || attrId == 89)
        {
            ShowHpValue();
            m_bRepositionNow = true;    
        }

       
    }
    protected virtual void SetUnitColor()
    {
    }
    public virtual void ShowHpValue()
    {
    }
    void OnDisable()
    {
        MPEventManager.Instance.onMPEvent -= OnMPEventHandler;
    }
    public virtual void Reset()
    {
        // Removing first keeps a repeated Reset from registering AttrChange twice.
        RemoveAllEvents();

        if (BindController == null)
            return;

        BindController._locatable.AddAttrEventHandlerOfObj(this, AttrChange);

        ResetInternal();
    }
    
    protected virtual void BuildTextMesh()
    {
    }

    protected virtual void UpdateTextContent()
    {
    }
    
    protected virtual void HideHpBar()
    {
    }
    
    protected virtual void RePos()
    {
    }

    protected virtual void Update()
    {
        #region V1.3 小地图血条检测消失
        // The timer only runs down while the hero or its map info is missing; when it expires it
        // is zeroed and HideHpBar runs once.
        if (Hero.MyHero != null && Hero.MyHero.MyMapInfo != null)
        {

        }
        else if (m_HpBarTimer > 0)
        {
            m_HpBarTimer -= Time.deltaTime;

            if (m_HpBarTimer <= 0)
            {
                m_HpBarTimer = 0;
                HideHpBar();
            }
        }
        #endregion

        if (m_bRepositionNow)
        {
            RePos();
        }
    }

    protected void ClearStringBuilder(StringBuilder stringBuilder)
    {
        // Capacity can't be set below Length, so Length has to be cleared first for Capacity 0 to
        // be accepted.
        stringBuilder.Length = 0;
        stringBuilder.Capacity = 0;
    }

    private void ResetInternal()
    {
        if (BindController == null)
            return;
        
        ReCalculateHeight();

        
        UpdateTextContent();
    }
    public void ReCalculateHeight()
    {
        ObjectDef.OBJECT_TYPE uType = (ObjectDef.OBJECT_TYPE)BindController._locatable.Guid.TID;

        var colliderArray = BindController.GetComponentsInChildren<CapsuleCollider>();
        m_height = -1;
        // Each capsule's top is half its height (or its diameter if larger) plus center.y, and the
        // highest top wins; e.g. height 2, radius 0.4 and center.y 1 give 2.
        for (int i = 0; i < colliderArray.Length; ++i)
        {
            float height = Mathf.Max(colliderArray[i].height, colliderArray[i].radius * 2);
            m_height = Mathf.Max(height / 2 + colliderArray[i].center.y, m_height);
        }
        // Fallbacks in order: box height ×1.3, then sphere radius ×2.3, then 2 units.
        if (m_height < 0)
        {

            BoxCollider box = BindController.GetComponentInChildren<BoxCollider>();
            if (box != null)
            {
                m_height = box.size.y * 1.3f;
            }
        }
        if (m_height < 0)
        {
            SphereCollider sphere = BindController.GetComponentInChildren<SphereCollider>();
            if (sphere != null)
            {
                m_height = sphere.radius * 2.3f;
            }

        }
        if (m_height < 0)
            m_height = 2;

        // Only the x scale is applied to the height.
        m_height *= BindController.transform.localScale.x;

        // A mounted player is raised by 1.1; otherwise a player with m_PlayOutAngel above 0 is
        // lowered by 0.1.
        if (uType == ObjectDef.OBJECT_TYPE.TYPE_PLAYER)
        {
            var player = BindController as PlayerController;
            if (player != null && player.IsMountInClient())
            {
                m_height += 1.1f;
            }
            else if (player != null && player.m_PlayOutAngel > 0)
            {
                m_height -= 0.1f;
            }
        }

        // Clamped to 1..10 after every adjustment; e.g. a raw 0.5 becomes 1 and 14 becomes 10.
        m_height = Mathf.Max(1, m_height);
        m_height = Mathf.Min(10, m_height); //  NGUI控件之间有间隔 太高的模型去怪物和玩家的名字距离太近了
    }

    protected StringBuilder AppendColorSuf(StringBuilder stringBuilder)
    {
        return stringBuilder.Append("</color>");
    }

    protected void AppendSpriteTag(StringBuilder stringBuilder, string spriteName)
    {
        stringBuilder.Append("<sprite=\"sngx_UnitHeadIcon\" name=\"");
        stringBuilder.Append(spriteName);
        stringBuilder.Append("\">");
    }

    /// <summary>
    /// Writes &lt;#RRGGBBAA&gt; so the text takes this colour until the closing tag from
    /// AppendColorSuf.
    /// </summary>
    protected void AppendColorPre(StringBuilder stringBuilder, Color color)
    {
        stringBuilder.Append("<#");
        stringBuilder.Append(ColorUtility.ToHtmlStringRGBA(color));
        stringBuilder.Append(">");
    }


    protected virtual void LateUpdate()
    {
        // Once the bound controller is gone, the icon removes its own GameObject.
        if (BindController == null)
        {
            Destroy(gameObject);
            return;
        }

        if (CameraController.Instance == null)
            return;

        Vector3 vWorldPos =
            BindController.PositionReal + new Vector3(0, m_height, 0);

        // Subtracting 0.5 moves the viewport origin to the centre, so the UI camera turns it into
        // offsets from the screen centre, used as local position.
        Vector3 vScreenPos = CameraController.Instance.MyCamera.WorldToViewportPoint(vWorldPos) - new Vector3(0.5f, 0.5f, 0);
        Vector3 uiScreenPos = ZalleVik.FormManager.Instance.GetUiCamera().ViewportToScreenPoint(vScreenPos);

        transform.localPosition = uiScreenPos;
    }

    protected virtual void OnMPEventHandler(MPEventArgs args)
    {
        if (gameObject == null || (!gameObject.activeSelf))
            return;

        if (args.Type == MPETypes.WILD_BOSS_STATUS || args.Type == MPETypes.PRESTIGE_UPDATA)
        {
            ResetInternal();
        }
        else if (args.Type == MPETypes.MEDICINE_MAN_CHANGE && Hero.MyHero.MyMapInfo.IsMedicineMap)
        {
            // 红蓝方药秤有数值，需要更换图标
            foreach (var iterInfo in AppGame.Instance.m_PlayersDir)
            {
                UnitIcon2DManager2.Instance.ResetIcon(iterInfo.Value);
            }
        }

        if (args.UID != BindController.MyGuid.objUID)
            return;
    }

    public virtual void SetElementActive(GameObject go, bool active)
    {
        // Hidden elements stay active but are scaled to zero; only showing an element requests a
        // reposition.
        if (active)
        {
            if (!go.activeSelf)
                go.SetActive(true);

            m_bRepositionNow = true;
        }
        
        go.transform.localScale = active ? Vector3.one : Vector3.zero;
    }

    public virtual void ShowSeizesWarCamp()
    {
        m_bRepositionNow = true;

        if (BindController == null ||
            Hero.MyHero.MyMapInfo.maptype != 8 ||
            (Hero.MyHero.m_ActiveSeizesWar != null && Hero.MyHero.m_ActiveSeizesWar._battleStartTime == 0 ))
        {
            return;
        }
    }
}
