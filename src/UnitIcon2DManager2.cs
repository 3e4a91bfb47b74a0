/*
 * Keeps a head-icon builder for each NPC, creature and the hero on a shared screen-space canvas,
 * and limits how many icons show. Builders are made by AddUnitIcon and CreateHeadIcon, stored per
 * unit in m_UnitIconMap, and destroyed by RemoveUnitIcon or by OnDestroy. Once a second,
 * LateUpdate shows or hides each icon by its distance from the hero. The distance limit shrinks or
 * grows with the number shown in the previous pass, and a forced-show deadline set by
 * AddForceShowNameIcon lets an icon stay shown regardless of distance.
 */
using UnityEngine;
using static ObjectDef;
using System.Collections.Generic;
using ZalleVik;

public class UnitIcon2DManager2 : Form
{
    //npc的颜色
    public Color NpcColor = new Color(1.0f, 0.93f, 0.694f); 
    public Color NpcEffectColor = new Color(0.396f, 0.337f, 0.137f); 

    public Color PlayerColor = new Color(0.0f, 1.0f, 1.0f, 1.0f);
    public Color PlayerColorYellow = new Color(1.0f, 1.0f, 0.0f, 1.0f);
    public Color PlayerColorDarkGreen = new Color(0.0f, 1.0f, 0.0f);
    public Color PlayerColorGreen = new Color(0.3f, 1.0f, 0.3f);
    public Color PlayerColorBlue = new Color(0.45f, 0.73f, 1.0f);
    public Color PlayerColorAggress = new Color(1.0f, 0.57f, 0.57f);
    public Color PlayerColorBrown = new Color(1.0f, 0.44f, 0.19f);
    public Color PlayerColorRed = new Color(1.0f, 0.0f, 0.0f);
    public Color PlayerEffectColor = new Color(0.0f, 1.0f, 1.0f, 1.0f);

    public Color CreatureColor = new Color(1.0f, 0.39f, 0.39f, 1.0f);
    public Color PassiveCreatureColor = new Color(1.0f, 0.796f, 0.0f, 1.0f);
    public Color PassiveEffectCreatureColor = new Color(0.32f, 0.27f, 0.086f, 0.5f);
	public Color MineObjectColor = Color.green;
	public Color MineEffectObjectColor = Color.green;
	public Color OtherColor = Color.white;
	public Color OtherEffectColor = Color.white;

    public GameObject m_Template;
    public int m_nHideIconAngle = 18;
    public static UnitIcon2DManager2 Instance { get { return m_Instance; } }
    private static UnitIcon2DManager2 m_Instance = null;
    private Dictionary<LocatableController, UnitIconBuilder> m_UnitIconMap = new Dictionary<LocatableController, UnitIconBuilder>();
    public Canvas IconCanvas;
    /// <summary>
    /// Looked up by name in LateUpdate, and looked up again while either value is still zero.
    /// </summary>
    private int guiLayer;
    private int unactiveGuiLayer;
    /// <summary>
    /// Realtime of the last visibility pass; passes run only once more than one second has passed
    /// since then.
    /// </summary>
    private float m_fLastUpdateTime;
    /// <summary>
    /// Current show radius in world units, kept between MIN_SHOWICON_DIS and MAX_SHOWICON_DIS.
    /// </summary>
    private uint m_nCurCheckDis = 15;
    private uint MAX_SHOWICON_DIS = 15;
    private uint MIN_SHOWICON_DIS = 3;
    private uint MAX_PLAYERCOUNT_REDUCE = 20;
    private uint MIN_PLAYERCOUNT_ADD = 15;
    /// <summary>
    /// Icons shown during the current pass; the next pass reads it to adapt the radius, then sets
    /// it back to zero.
    /// </summary>
    private uint m_nLastIconCount = 0;

    public override FormType GetFormType() { return FormType.FORM_TYPE_UNIT_ICON_2D_VIEW; }

    protected override void Awake() {
        base.Awake();
        m_Instance = this;
    }

    protected override void OnDisable() {
        base.OnDisable();
    }

    protected override void OnDestroy() {
        base.OnDestroy();
        // Builders are destroyed at once, not at the end of the frame, and the map is cleared
        // after the loop so the loop never sees it change.
        foreach (UnitIconBuilder builder in m_UnitIconMap.Values) {
            if (builder != null && builder.gameObject != null) {
                builder.RemoveAllEvents();
                GameObject.DestroyImmediate(builder.gameObject);
            }
        }
        m_UnitIconMap.Clear();
    }

    public void ResetUnitIconHeight(LocatableController locatableController)
    {
        UnitIconBuilder builder = null;
        if (m_UnitIconMap.TryGetValue(locatableController, out builder))
        {
            if (builder != null)
            {
                builder.ReCalculateHeight();
            }
        }
    }

    public void AddForceShowNameIcon(LocatableController unitController)
    {
        UnitIconBuilder builder = null;
        if(m_UnitIconMap.TryGetValue(unitController, out builder))
        {
            // The deadline is 10 seconds of realtime from now; until then LateUpdate shows this
            // icon whatever its distance. Units without a builder get nothing.
            builder.OutOfRangDisTime = Time.realtimeSinceStartup + 10f;
        }
    }

    public void OnClickUnitIconShow(LocatableController locatableController)
    {
        UnitIconBuilder builder = null;
        if (m_UnitIconMap.TryGetValue(locatableController, out builder))
        {
            if (builder != null)
            {
                //生物未死亡则显示血量
                    //生物死亡则不显示血量条
                
                float hpRatio = locatableController._locatable.GetI64Value((int)PropertyDefine.CREATURE_PROP_ID.CHARPROP_MHP) == 0 ? 0.0f :
                (locatableController._locatable.GetI64Value((int)PropertyDefine.CREATURE_PROP_ID.CHARPROP_HP) * 1.0f / locatableController._locatable.GetI64Value((int)PropertyDefine.CREATURE_PROP_ID.CHARPROP_MHP));
                // The ratio is only tested for being above zero, so a unit with zero max HP (ratio
                // 0) or zero HP gets no bar; HP 300 of 1000 gives 0.3 and shows it.
                if (hpRatio > 0)
                {
                    builder.SetElementActive(builder.gameObject, true);
                    builder.ShowHpValue();
                }
                
               
            }
        }
    }


    public void ShowUnitIcon(LocatableController locatableController, bool show) {
        UnitIconBuilder builder = null;
        if (m_UnitIconMap.TryGetValue(locatableController, out builder)) {
            // Unity's bool conversion is false for a destroyed builder as well as for null.
            if (builder)
            {
                builder.SetElementActive(builder.gameObject, show);
            }
        }
    }

    public void AddUnitIcon(LocatableController locatableController) {
		if((locatableController.MyGuid.TID == (int)ObjectDef.OBJECT_TYPE.TYPE_MINEOBJECT
			|| locatableController.MyGuid.TID == (int)ObjectDef.OBJECT_TYPE.TYPE_FIRE_POINT)) {

			return;
		}

        UnitIconBuilder builder = null;
        // A registered unit keeps its builder and is only made active again.
        if (m_UnitIconMap.TryGetValue(locatableController, out builder)) {
            if (builder != null) {
                builder.SetElementActive(builder.gameObject, true);
                return;
            } else {
                m_UnitIconMap.Remove(locatableController);
            }
        }

        OBJECT_TYPE objType = (OBJECT_TYPE)locatableController._locatable.Guid.TID;
        // Units outside these types get no icon; the hero is accepted by guid, which covers the
        // hero being a player.
        if (objType == OBJECT_TYPE.TYPE_NPC || objType == OBJECT_TYPE.TYPE_CREATURE || locatableController.MyGuid == Hero.MyHero.Guid )
        {
            CreateHeadIcon(locatableController);
            return;
        }
    }

    private void CreateHeadIcon(LocatableController locatableController)
    {
        // The canvas is built on first use and shared by every later icon.
        if (IconCanvas == null)
        {
            GameObject go = new GameObject("IconCanvas");
            IconCanvas = go.AddComponent<Canvas>();
            IconCanvas.renderMode = RenderMode.ScreenSpaceCamera;
            IconCanvas.worldCamera = CameraController.Instance.MyCamera;
            // Placing the canvas just past the camera's near clip plane keeps labels in front of
            // the scene geometry without the camera clipping them.
            IconCanvas.planeDistance = 1.5f;
        }

        // The icon object is parented without keeping its world position, so it takes the canvas's
        // local space.
        GameObject iconGo = new GameObject(locatableController.name + "HeadIcon");
        iconGo.transform.SetParent(IconCanvas.transform, false);
        UnitIconBuilder builder = null;
        OBJECT_TYPE objType = (OBJECT_TYPE)locatableController._locatable.Guid.TID;
        if (objType == OBJECT_TYPE.TYPE_NPC)
        {
            builder = iconGo.AddComponent<OtherUnitIconBuilder>();
        }
        else if (objType == OBJECT_TYPE.TYPE_CREATURE)
        {
            builder = iconGo.AddComponent<CreatureUnitIconBuilder>();
        }
        else if (objType == OBJECT_TYPE.TYPE_PLAYER)
        {
            builder = iconGo.AddComponent<PlayerIconBuilder>();
        }
        if (builder != null)
        {
            builder.BindController = locatableController;
            m_UnitIconMap[locatableController] = builder;
        }
    }

    public void RemoveUnitIcon(LocatableController locatableController) {
        UnitIconBuilder builder = null;
        if (!m_UnitIconMap.TryGetValue(locatableController, out builder)) {
            return;
        }
		if(builder) {
            m_UnitIconMap.Remove(locatableController);
            // Destroy takes effect at the end of the frame, but the entry is removed from the map
            // at once, so later lookups miss it in the same frame.
            GameObject.Destroy(builder.gameObject);
		}
    }

    public void RefreshTitleSetting() {
        foreach (UnitIconBuilder builder in m_UnitIconMap.Values) {
            if(builder) {
                // Only player builders show gang and title, so NPC and creature entries are passed
                // over.
                PlayerIconBuilder playerBuilder = builder as PlayerIconBuilder;
                if(playerBuilder) {
                    Player locatable = builder.BindController._locatable as Player;
                    playerBuilder.ShowGang(locatable);
                    playerBuilder.ShowTitle(locatable);
                }
            }
        }
    }

    public void RefreshSeizesWarCamp() {
        foreach (UnitIconBuilder builder in m_UnitIconMap.Values) {
            if(builder) {
                builder.ShowSeizesWarCamp();
            }
        }
    }


    public void ResetIcon(LocatableController locatableController) {
        UnitIconBuilder builder = null;
        if (!m_UnitIconMap.TryGetValue(locatableController, out builder)) {
            return;
        }
        if(builder) {
            builder.Reset();
        }
    }


    private void ResetIcon(UnitIcon2D icon) {
        if (icon != null) {
            icon.Reset();
        }
    }

    public void ShowLeftTime(LocatableController locatableController, float nExpireTs, float nTotalTime) {
    }

    private void LateUpdate() {
        if (guiLayer == 0 || unactiveGuiLayer == 0) {
            guiLayer = LayerMask.NameToLayer("GUILayer");
            unactiveGuiLayer = LayerMask.NameToLayer("UnActiveGUILayer");
        }

        if (FormManager.Instance == null || CameraController.Instance == null) {
            return;
        }

        bool bLayerUpdate = false;
        // These bounds stay zero outside a visibility pass, but the loop only tests them when
        // bLayerUpdate is set.
        uint MIN_DIS_SQUARE = 0;
        uint MAX_DIS_SQUARE = 0;
        if(m_fLastUpdateTime + 1 < Time.realtimeSinceStartup) {
            m_fLastUpdateTime = Time.realtimeSinceStartup;
            bLayerUpdate = true;
            // Adapts the radius using the previous pass's count. At 20 or more shown it shrinks by
            // 1; at 15 or fewer it grows by 1. The checks keep it between 3 and 15.
            if(m_nLastIconCount >= MAX_PLAYERCOUNT_REDUCE && m_nCurCheckDis > MIN_SHOWICON_DIS) {
                m_nCurCheckDis--;
            }
            else if(m_nLastIconCount <= MIN_PLAYERCOUNT_ADD && m_nCurCheckDis < MAX_SHOWICON_DIS) {
                m_nCurCheckDis++;
            }
            // The outer bound is four units past the radius; with a radius of 15 the squares are
            // 361 and 225, so full show reaches 15 units and the band reaches 19.
            MAX_DIS_SQUARE = (m_nCurCheckDis + 4) * (m_nCurCheckDis + 4);
            MIN_DIS_SQUARE = m_nCurCheckDis * m_nCurCheckDis;
            m_nLastIconCount = 0;
        }

        foreach (KeyValuePair<LocatableController, UnitIconBuilder> kv in m_UnitIconMap) {
            if (kv.Key == null) continue;

            if (bLayerUpdate)
            {
                // The hero's own icon is never shown or hidden by this pass.
                if (kv.Key.MyGuid == Hero.MyHero.Guid)
                    continue;

                //强制显示10秒
                if(kv.Value.OutOfRangDisTime > Time.realtimeSinceStartup)
                {
                    kv.Value.SetElementActive(kv.Value.gameObject, true);
                    // Forced icons count toward the total, so they can push the radius down and
                    // fill up the 30-icon cap.
                    m_nLastIconCount++;
                    continue;
                }
                // Squared distances are compared with squared bounds, so no square root is needed.
                float DistanceSquare = (Hero.MyHero.Controller.transform.position - kv.Key.PositionReal).sqrMagnitude;
                if(DistanceSquare < MAX_DIS_SQUARE) {
                    // In the band between radius and radius plus four, an icon at zero scale is
                    // left as it is. Only icons closer than the radius, or band icons that do not
                    // have zero scale, go on to be shown.
                    if(DistanceSquare >= MIN_DIS_SQUARE) {
                        if(kv.Value.transform.localScale == Vector3.zero) {
                            continue;
                        }
                    }
                    OBJECT_TYPE icontype = (ObjectDef.OBJECT_TYPE)kv.Key.MyGuid.TID;
                    // Once 30 icons are shown in this pass, players and creatures are hidden, but
                    // NPCs in range are still shown and counted.
                    if(m_nLastIconCount >= 30 && icontype != OBJECT_TYPE.TYPE_NPC) {
                        kv.Value.SetElementActive(kv.Value.gameObject, false);
                        continue;
                    }
                    kv.Value.SetElementActive(kv.Value.gameObject, true);
                    m_nLastIconCount++;
                }
                else {
                    // Units beyond the outer bound are hidden and not counted.
                    kv.Value.SetElementActive(kv.Value.gameObject, false);
                    continue;
                }
            }
        }
    }
}
