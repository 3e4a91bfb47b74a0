/*
 * Builds the monster manual collection view by grouping every monster template by main type into a
 * type grid and a per-type monster grid, with red dots where a monster has enough cards for its
 * next level. OnReset calls RefreshData, which rebuilds _mMonsterDic and the type list, and
 * selecting a type then feeds the matching list into gridMonsterList. SetupArg can pass an item
 * id, which RefreshData turns into a type to preselect and a monster id to scroll to. Level-up
 * events collect monster ids in _LevelUpList so the next selection pass plays their effect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZalleVik;

public class sngx_MonsterManualCollectView : TableForm
{
    /// <summary>
    /// Returns true as soon as any template passes CheckConsume, and false when the template list
    /// is empty or none qualifies. It reads only hero session data, never this view's state.
    /// </summary>
    public static bool CheckRedDot()
    {
        foreach(MonsterManual mm in MonsterManual.mTemplateList.Values)
        {
            if(CheckConsume(mm))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A monster can level when its level is below nMaxlevel, a level-up row exists for that level,
    /// and the owned card count meets nNeedExp; missing level or card entries count as 0. Example:
    /// level 2, max 5, nNeedExp 10 and 12 cards give true, while at level 5 it is false without any
    /// lookup.
    /// </summary>
    private static bool CheckConsume(MonsterManual mm)
    {
        uint nLevel = 0;
        if (!Hero.MyHero.GameServerSession.m_ModuleHandler.m_dicMonsterManualLevelInfo.TryGetValue(mm.nId, out nLevel))
        {
            nLevel = 0;
        }
        if (nLevel < mm.nMaxlevel)
        {
            MonsterManualLevelUp levelNeed = MonsterManualLevelUp.GetByMonsterIdAndLevel(mm.nId, nLevel);
            if (levelNeed != null)
            {
                int nCardCount = 0;
                if (!Hero.MyHero.GameServerSession.m_ModuleHandler.m_dicMonsterCardInfo.TryGetValue(mm.nItemId, out nCardCount))
                {
                    nCardCount = 0;
                }
                if (nCardCount >= levelNeed.nNeedExp)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public UIItemGrid gridMonsterTypeList;
    public UIItemGrid gridMonsterList;
    public static sngx_MonsterManualCollectView mInstance;
    sngx_MonsterTypeItemData _curSelectMonsterType;
    Dictionary<uint, List<UIItemData>> _mMonsterDic = new Dictionary<uint, List<UIItemData>>();
    List<uint> _LevelUpList = new List<uint>();
    uint _nOpenForId;

    public override void SetupArg(FormParamter p)
    {
        base.SetupArg(p);
        // Holds an item id at this point, not a monster id; RefreshData later overwrites it with
        // the matching monster id.
        _nOpenForId = (uint)(p.mArg0);
    }

    protected override void Awake()
    {
        base.Awake();
        this.gridMonsterTypeList.AutoSelect = true;
        this.gridMonsterTypeList.SelectIndex = 0;
        this.gridMonsterTypeList._OnSelect = new UIItemGrid.OnSelect(this.OnSelectMonsterType);
        sngx_MonsterManualCollectView.mInstance = this;
    }

    protected override void OnOpen()
    {
        _curSelectMonsterType = null;
        this.gridMonsterTypeList.SelectIndex = 0;
        this.gridMonsterTypeList.ResetScrollViewPosition();
        base.OnOpen();
        // Cleared only after base.OnOpen returns, so anything run inside that call still sees the
        // id from SetupArg.
        _nOpenForId = 0;
    }

    protected override void OnReset()
    {
        base.OnReset();
        this.RefreshData();
    }

    // 刷新数据
    private void RefreshData()
    {
        this._mMonsterDic.Clear();
        Dictionary<uint, sngx_MonsterTypeItemData> TypeDic = new Dictionary<uint, sngx_MonsterTypeItemData>();
        Dictionary<uint, uint> curLevelInfo = Hero.MyHero.GameServerSession.m_ModuleHandler.m_dicMonsterManualLevelInfo;
        uint nOpenForType = 0;
        // Copied before the loop because the loop rewrites _nOpenForId, which would otherwise mix
        // item ids with monster ids.
        uint nOpenForItemId = _nOpenForId;
        foreach (MonsterManual mm in MonsterManual.mTemplateList.Values)
        {
            if(mm.nItemId == nOpenForItemId)
            {
                nOpenForType = mm.nMainType;
                _nOpenForId = mm.nId;
            }
            sngx_MonsterItemData mid = new sngx_MonsterItemData();
            mid.nMonsterId = mm.nId;
            if (!curLevelInfo.TryGetValue(mm.nId, out mid.nLevel))
            {
                mid.nLevel = 0;
            }
            sngx_MonsterTypeItemData mType = null;
            // The first template of a main type creates its list and type entry, and later ones
            // append and add to the totals: two monsters at levels 1 and 3, each with max 5, give
            // 4 of 10.
            if (TypeDic.TryGetValue(mm.nMainType, out mType))
            {
                this._mMonsterDic[mm.nMainType].Add(mid);
                mType.nLevel += mid.nLevel;
                mType.nTotalLevel += mm.nMaxlevel;
            }
            else
            {
                this._mMonsterDic.Add(mm.nMainType, new List<UIItemData>());
                this._mMonsterDic[mm.nMainType].Add(mid);
                mType = new sngx_MonsterTypeItemData();
                mType.nType = mm.nMainType;
                mType.strTypeName = mm.strMainName;
                mType.nTotalLevel = mm.nMaxlevel;
                mType.nLevel = mid.nLevel;
                TypeDic.Add(mm.nMainType, mType);
            }
            mType.bRedDot |= CheckConsume(mm);
        }
        // 排序
        foreach (List<UIItemData> vlist in this._mMonsterDic.Values)
        {
            vlist.Sort((a, b) =>
            {
                sngx_MonsterItemData ainfo = a as sngx_MonsterItemData;
                sngx_MonsterItemData binfo = b as sngx_MonsterItemData;
                return (int)(ainfo.nSubType == binfo.nSubType ? ainfo.nMonsterId - binfo.nMonsterId : ainfo.nSubType - binfo.nSubType);
            });
        }
        List<UIItemData> listTypes = this.gridMonsterTypeList.InitDataProvider;
        foreach (sngx_MonsterTypeItemData mtype in TypeDic.Values)
        {
            if(mtype.nType == nOpenForType)
            {
                // Count is read before the Add, so it is the index this type will take; if no
                // template matched the opened item, nOpenForType stays 0 and the earlier
                // SelectIndex is kept unless a type is 0.
                this.gridMonsterTypeList.SelectIndex = listTypes.Count;
            }
            listTypes.Add(mtype);
        }
        this.gridMonsterTypeList.DataProvider = listTypes;
    }

    #region 怪物类型选择
    public void OnSelectMonsterType(UIItemSlot slot)
    {
        sngx_MonsterTypeItemData oldType = this._curSelectMonsterType;
        // Unity's == on a slot is also true for a destroyed one.
        if (slot == null)
        {
            _curSelectMonsterType = null;
        }
        else
        {
            _curSelectMonsterType = slot.GetItemData<sngx_MonsterTypeItemData>();
        }

        if (_curSelectMonsterType != null)
        {
            // The indexer throws for a type with no list, so the selected type must come from the
            // last RefreshData.
            List<UIItemData> listMonsters = this._mMonsterDic[_curSelectMonsterType.nType];
            this.gridMonsterList.DataProvider = listMonsters;
            if(oldType == null || _curSelectMonsterType.nType != oldType.nType)
            {
                this.gridMonsterList.ResetScrollViewPosition();
            }
            List<UIItemSlot> slots = this.gridMonsterList.getComponentsInChildren(false);
            if (listMonsters != null)
            {
                if (_LevelUpList.Count > 0 || _nOpenForId > 0)
                {
                    // Slot i is taken to show list entry i; monsters in _LevelUpList play their
                    // effect, and the opened monster is scrolled into view.
                    for (int i = 0; i < listMonsters.Count && i < slots.Count; i++)
                    {
                        sngx_MonsterItemData monster = listMonsters[i] as sngx_MonsterItemData;
                        if (monster != null && this._LevelUpList.Contains(monster.nMonsterId))
                        {
                            sngx_MonsterItemSlot monsterSlot = slots[i] as sngx_MonsterItemSlot;
                            if (monsterSlot != null)
                            {
                                monsterSlot.ShowSfx();
                            }
                        }
                        if(monster != null && _nOpenForId == monster.nMonsterId)
                        {
                            this.gridMonsterList.AutoScrollWithContraint(i, 0);
                        }
                    }
                }
            }
            // Cleared after each pass with a type selected, so a level-up effect plays only once.
            _LevelUpList.Clear();
        }
    }
    #endregion

    protected override void OnMPEventHandler(MPEventArgs args)
    {
        // Events that arrive while the view is inactive are dropped before the base handler runs.
        if (this.gameObject == null || !this.gameObject.activeSelf)
        {
            return;
        }
        base.OnMPEventHandler(args);
        if (args.Type == MPETypes.MODULE_MPE_MONSTERMANUAL_GET_INFO)
        {
            //刷新怪物图鉴界面
            Dirty();
        }
        //升级
        if (args.Type == MPETypes.MODULE_MPE_MONSTERMANUAL_LEVELUP)
        {
            // Stored as a monster id and matched against nMonsterId in OnSelectMonsterType to play
            // that monster's effect.
            _LevelUpList.Add((uint)args.Params[0]);
            if(this.gridMonsterList != null && this.gridMonsterList.SelectItem != null)
            {
                this.gridMonsterList.SelectItem.Dirty();
            }
            Dirty();
        }
    }
}
