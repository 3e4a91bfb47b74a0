/*
 * Keeps a screen-following 2D icon for each tracked unit, recycles icon objects through per-type
 * free lists, and groups new icons under shared panels. AddUnitIcon takes an icon from the free
 * list or instantiates the template, parks it off screen and registers it. RemoveUnitIcon shrinks
 * the icon to zero scale and returns it to the free list for its object type. LateUpdate then
 * moves every registered icon, every frame, to the screen point above its unit. Clean destroys
 * both registered and pooled icon objects and empties the shared collections.
 */
using UnityEngine;
using static ObjectDef;
using System.Collections.Generic;
using ZalleVik;

public class UnitIcon2DManager : Form {
    /// <summary>
    /// Set in Awake, so the last manager to wake becomes the one other code reaches.
    /// </summary>
    public static UnitIcon2DManager Instance { get { return m_Instance; } }
    /// <summary>
    /// Counts icons built from the template; each new icon goes to panel groupCount / GroupMax, so
    /// icons 0–9 share panel 0 and icon 10 opens panel 1.
    /// </summary>
    private int groupCount = 0;
    private const int GroupMax = 10;

    /// <summary>
    /// Players that currently hold an icon; its count drives the player and NPC caps in
    /// AddUnitIcon.
    /// </summary>
    private HashSet<PlayerController> m_PlayerDirs = new HashSet<PlayerController>();
    private Dictionary<LocatableController, UnitIcon2D> m_DicUnitIcons = new Dictionary<LocatableController, UnitIcon2D>();
    private static UnitIcon2DManager m_Instance = null;
    private Dictionary<LocatableController, UnitIconBuilder> m_UnitIconMap = new Dictionary<LocatableController, UnitIconBuilder>();
    /// <summary>
    /// Free icons keyed by the object type they last served; GetUnitIcon pops from the end of these
    /// lists.
    /// </summary>
    private Dictionary<OBJECT_TYPE, List<UnitIcon2D>> m_ListUnitIconsFree = new Dictionary<OBJECT_TYPE, List<UnitIcon2D>>();
    private List<UIPanel> GroupPanel = new List<UIPanel>();
    /// <summary>
    /// Parks a newly issued icon far along negative z until LateUpdate gives it a real screen
    /// position.
    /// </summary>
    private Vector3 posInValid = new Vector3(0f, 0f, -100000f);
    public Canvas IconCanvas;
    public Color CreatureColor;

    public Color GmColor;
    public Color NpcColor         = Color.green;

    public Color NpcEffectColor = Color.green;
    public Color CreatureEffectColor;
    public Color PlayerColorBlue = new Color(0.0f, 0.5f, 1.0f);
    public Color PlayerColorDarkGreen = Color.green;
    public Color PlayerColorGreen = new Color(0.3f, 1.0f, 0.3f);
    public Color PlayerColorAggress = new Color(1.0f, 0.5f, 0.0f);
    public Color PlayerColorBrown = new Color(0.5f, 0.5f, 0.0f);
    public Color PlayerColorRed = Color.red;
    public Color PlayerEffectColor = new Color(0.0f, 1.0f, 1.0f, 1.0f);

    public Color PassiveCreatureColor = new Color(1.0f, 0.796f, 0.0f, 1.0f);
    public Color PassiveEffectCreatureColor = new Color(1.0f, 0.796f, 0.0f, 1.0f);

    public Color MineObjectColor = Color.green;
    public Color MineEffectObjectColor = Color.green;
    public Color OtherColor = Color.white;
    public Color OtherEffectColor = Color.white;


    public GameObject m_Template;
    public int m_nHideIconAngle = 18;

    public override FormType GetFormType() { return FormType.FORM_TYPE_UNIT_ICON_2D_VIEW; }

    protected override void Awake() {
        base.Awake();
        m_Instance = this;
    }

    protected override void OnDestroy() {
        base.OnDestroy();

        // Pooled and registered icon objects are destroyed here along with the manager.
        this.Clean();
    }

    public void Clean() {
        // Resetting the counter makes new icons fill the existing panels again from panel 0, since
        // GroupPanel itself is kept.
        groupCount = 0;
        foreach (UnitIcon2D icon in m_DicUnitIcons.Values) {
            
            if (icon.gameObject != null) {
                icon.RemoveAllEvents();
                GameObject.DestroyImmediate(icon.gameObject);
            }
        }

        foreach (KeyValuePair<OBJECT_TYPE, List< UnitIcon2D>> kv in m_ListUnitIconsFree) {
            if (kv.Value == null) continue;
            for (int i = 0; i < kv.Value.Count; ++i) {
                if (kv.Value[i].gameObject != null) {
                    kv.Value[i].RemoveAllEvents();
                    GameObject.DestroyImmediate(kv.Value[i].gameObject);
                }
            }
        }

        // The collections are cleared only after both loops, so neither loop sees its collection
        // change while it runs.
        m_PlayerDirs.Clear();
        m_DicUnitIcons.Clear();
        m_ListUnitIconsFree.Clear();
    }

    public void ShowUnitIcon(LocatableController locatableController, bool show) {
        UnitIcon2D unitIcon2DView = null;
        if (m_DicUnitIcons.TryGetValue(locatableController, out unitIcon2DView)) {
            if (unitIcon2DView != null) {
                // Units with no registered icon are ignored, so hiding never creates an icon.
                unitIcon2DView.SetElementActive(unitIcon2DView.gameObject, show);
            }
        }
    }

    public void ShowUnitIconByOp(LocatableController locatableController, float showTime)
    {
        // AddUnitIcon returns null for mine objects, fire points and units over the caps; the
        // timer and name flag are then left untouched.
        UnitIcon2D unit = AddUnitIcon(locatableController);
        if(unit != null)
        {
            locatableController.m_bNameVisible = true;
            unit.m_HpBarTimer = showTime;
        }
    }

    public UnitIcon2D GetUnitIcon2D(LocatableController locatableController)
    {
        UnitIcon2D unitIcon2DView = null;
        if (!m_DicUnitIcons.TryGetValue(locatableController, out unitIcon2DView))
            return null;
        return unitIcon2DView;
    }


    public void ShowPlayerDir(HashSet<PlayerController> playerDir) {
        // Removals are gathered first because RemoveUnitIcon edits m_PlayerDirs, and changing a
        // HashSet while iterating it throws.
        List<PlayerController> waitToRemove = new List<PlayerController>();
        foreach (PlayerController pc in m_PlayerDirs) {
            if(playerDir.Contains(pc) == false) {
                waitToRemove.Add(pc);
            }
        }
        foreach (PlayerController pc in waitToRemove) {
            RemoveUnitIcon(pc);
        }
        // Players already shown are skipped, so only new entries in playerDir get an icon; any of
        // these may still be refused by the player cap.
        foreach (PlayerController pc in playerDir) {
            if(m_PlayerDirs.Contains(pc) == false) {
                AddUnitIcon(pc);
            }
        }
    }

    public UnitIcon2D AddUnitIcon(LocatableController locatableController) {
        if((locatableController.MyGuid.TID == (int)ObjectDef.OBJECT_TYPE.TYPE_MINEOBJECT
            || locatableController.MyGuid.TID == (int)ObjectDef.OBJECT_TYPE.TYPE_FIRE_POINT)) {
            return null;
        }

        UnitIcon2D unitIcon2DView = null;
        // A unit that is already registered gets its existing icon reset and moved onto the active
        // layer instead of a second icon.
        if (m_DicUnitIcons.TryGetValue(locatableController, out unitIcon2DView)) {
            if (unitIcon2DView != null) {
                unitIcon2DView.Reset();
                unitIcon2DView.gameObject.layer = FormManager.Instance.ActiveLayerMask;

                return unitIcon2DView;
            }
            else {
                // A null entry is dropped so the code below can add a fresh icon under the same
                // key.
                m_DicUnitIcons.Remove(locatableController);
            }
        }



        if (locatableController.MyGuid.TID == (int)ObjectDef.OBJECT_TYPE.TYPE_PLAYER) {
            // The check runs before adding, so a 26th player is still accepted and only later
            // players are refused.
            if(m_PlayerDirs.Count > 25) { return null; }
        }
        else if(locatableController.MyGuid.TID == (int)ObjectDef.OBJECT_TYPE.TYPE_NPC) {
            // Non-player icons are the total minus players; once more than 20 exist, further NPCs
            // are refused. Creatures and other types have no cap.
            if((m_DicUnitIcons.Count - m_PlayerDirs.Count) > 20) { return null; }
        }

        unitIcon2DView = GetUnitIcon((ObjectDef.OBJECT_TYPE)locatableController.MyGuid.TID);
        unitIcon2DView.RemoveAllEvents();
        unitIcon2DView.MyLocatableController = locatableController;
        unitIcon2DView.name = locatableController.MyGuid.UID.ToString();
        unitIcon2DView.Reset();
        unitIcon2DView.gameObject.transform.position = posInValid;
        // Pooled icons come back at zero scale from RemoveUnitIcon, so the scale is restored to
        // one here.
        unitIcon2DView.gameObject.transform.localScale = Vector3.one;
        unitIcon2DView.gameObject.SetActive(true);
        m_DicUnitIcons.Add(locatableController, unitIcon2DView);
        if(locatableController.MyGuid.TID == (int)ObjectDef.OBJECT_TYPE.TYPE_PLAYER) {
            m_PlayerDirs.Add(locatableController as PlayerController);
        }

        return unitIcon2DView;
    }

    private void AddNpcIcon(LocatableController locatableController)
    {
        if (IconCanvas == null)
        {
            GameObject go = new GameObject("IconCanvas");
            IconCanvas = go.AddComponent<Canvas>();
            IconCanvas.renderMode = RenderMode.ScreenSpaceCamera;
            IconCanvas.worldCamera = CameraController.Instance.MyCamera;
            IconCanvas.planeDistance = 1.5f;
        }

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

    /// <summary>
    /// Icons are not destroyed here: the icon is unregistered, shrunk to zero scale so it stops
    /// showing, and pushed onto the free list for the unit's object type.
    /// </summary>
    public void RemoveUnitIcon(LocatableController locatableController) {
        UnitIcon2D icon = null;
        if (m_DicUnitIcons.TryGetValue(locatableController, out icon) == false) {
            return;
        }
        if(locatableController.MyGuid.TID == (int)ObjectDef.OBJECT_TYPE.TYPE_PLAYER) {
            m_PlayerDirs.Remove(locatableController as PlayerController);
        }
        m_DicUnitIcons.Remove(locatableController);
        icon.RemoveAllEvents();
        icon.gameObject.layer = FormManager.Instance.ActiveLayerMask;
        icon.gameObject.transform.localScale = Vector3.zero;
        List<UnitIcon2D> listIcons = null;
        // The free list is keyed by the departing unit's type, so GetUnitIcon only hands this
        // object to a unit of the same type.
        m_ListUnitIconsFree.TryGetValue((ObjectDef.OBJECT_TYPE)locatableController.MyGuid.TID, out listIcons);

        if (listIcons == null) {
            listIcons = new List<UnitIcon2D>();
            m_ListUnitIconsFree.Add((ObjectDef.OBJECT_TYPE)locatableController.MyGuid.TID, listIcons);
        }

        listIcons.Add(icon);
    }

    public void RefreshTitleSetting() {
        foreach (UnitIcon2D icon in m_DicUnitIcons.Values) {
            icon.ShowTitleAndGangName();
        }
    }

    public void RefreshSeizesWarCamp() {
        foreach (UnitIcon2D icon in m_DicUnitIcons.Values) {
            icon.ShowSeizesWarCamp();
        }
    }

    /// <summary>
    /// Adds at most one panel per call, which is enough because groupCount / GroupMax grows by at
    /// most one between calls.
    /// </summary>
    private UIPanel GetUIPanel(int index) {
        if(index >= GroupPanel.Count) {
            GameObject Panel = new GameObject("NamePanel");
            Panel.transform.parent = this.gameObject.transform;
            Panel.transform.localPosition = Vector3.zero;
            Panel.transform.localRotation = Quaternion.identity;
            Panel.transform.localScale = Vector3.one;
            Panel.layer = this.gameObject.layer;
            GroupPanel.Add(Panel.AddComponent<UIPanel>());
        }

        return GroupPanel[index];
    }

    /// <summary>
    /// A pooled icon of the requested type is reused first, taken from the end of the list so the
    /// removal costs nothing; only an empty list leads to instantiating the template.
    /// </summary>
    private UnitIcon2D GetUnitIcon(OBJECT_TYPE objType) {
        UnitIcon2D icon = null;
        List<UnitIcon2D> listIcons;
        m_ListUnitIconsFree.TryGetValue(objType, out listIcons);
        if (listIcons != null && listIcons.Count > 0) {
            icon = listIcons[listIcons.Count - 1];
            listIcons.RemoveAt(listIcons.Count - 1);
        }
        else {
            GameObject go = (GameObject)GameObject.Instantiate(m_Template);
            icon = go.GetComponent<UnitIcon2D>();

            // Post-increment uses the old count for the panel index; with GroupMax 10, the 11th
            // new icon (count 10) goes to panel 1.
            UIPanel panel = GetUIPanel(groupCount++ / GroupMax);
            icon.transform.parent = panel.gameObject.transform;
            icon.transform.localPosition = new Vector3(0, 0, 0);
            icon.transform.localRotation = Quaternion.identity;
            icon.transform.localScale = Vector3.one;

            // Applies the template object's own layer to all of its children.
            NGUITools.SetLayer(go.gameObject,go.gameObject.layer);
        }

        icon.transform.position = posInValid;

        

        return icon;
    }

    public void ResetIcon(LocatableController locatableController) {
        UnitIcon2D icon = null;
        if (!m_DicUnitIcons.TryGetValue(locatableController, out icon)) {
            return;
        }
        ResetIcon(icon);
    }

    public void RefreshAllUnitIconColor()
    {
        foreach (KeyValuePair<LocatableController, UnitIcon2D> kv in m_DicUnitIcons)
        {
            kv.Value.SetPlayerColor();
        }
    }
    

    private void ResetIcon(UnitIcon2D icon) {
        if (icon != null) {
            icon.Reset();
        }
    }

    public void ShowLeftTime(LocatableController locatableController, float nExpireTs, float nTotalTime) {
        UnitIcon2D icon = null;
        if (!m_DicUnitIcons.TryGetValue(locatableController, out icon)) {
            return;
        }
    }

    private void LateUpdate() {
        if (FormManager.Instance == null || CameraController.Instance == null) {
            return;
        }

        // Runs after the frame's movement updates so each icon follows its unit's final position
        // for that frame.
        foreach (KeyValuePair<LocatableController, UnitIcon2D> kv in m_DicUnitIcons) {
            // A destroyed Unity key compares equal to null and is skipped instead of being
            // dereferenced.
            if (kv.Key == null) continue;

            UpdateUnitIcon2DInPanel(kv.Value);
        }
    }

    private void UpdateUnitIcon2DInPanel(UnitIcon2D icon) {
        // Projects a point NameHeight above the unit into the scene camera's viewport; z is the
        // distance in front of the camera.
        Vector3 vc = CameraController.Instance.MyCamera.WorldToViewportPoint(icon.MyLocatableController.PositionReal + new Vector3(0f, icon.MyLocatableController.NameHeight, 0f));
        // Points behind or almost at the camera would mirror onto the screen, so z is pushed to
        // -10000, which places the icon far behind the UI camera and keeps it from being seen.
        if(vc.z < 0.1f) {
            vc.z = -10000;
        }
        icon.transform.position = FormManager.Instance.GetUiCamera().ViewportToWorldPoint(vc);
    }
}
