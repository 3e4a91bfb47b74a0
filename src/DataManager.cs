using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's data: loads the tables from Resources/Data (tab-separated, first line the field
/// names) and answers the look-ups of names, strings and icons.
/// </summary>
public static class DataManager
{
    public const string DATA_PATH = "Data/";

    private static Dictionary<uint, string> mLanguage = new Dictionary<uint, string>();
    private static Dictionary<string, string> mNames = new Dictionary<string, string>();
    private static Dictionary<uint, IconPrototype> mIcons = new Dictionary<uint, IconPrototype>();

    private class LangRow
    {
        public uint id;
        public string text;
    }

    private class NameRow
    {
        public string kind;
        public uint id;
        public string text;
    }

    private class ErrorPromptRow
    {
        public uint code;
        public uint langId;
    }

    private static Dictionary<uint, ErrorPromptRow> mErrorPrompts = new Dictionary<uint, ErrorPromptRow>();


    private class IconPrototype
    {
        public uint id;
        public string atlas;
        public string sprite;
    }

    /// <summary>Loads every table the game reads.</summary>
    public static void Init()
    {
        mLanguage.Clear();
        foreach (LangRow row in LoadRows<LangRow>(ReadData("Language")))
        {
            mLanguage[row.id] = row.text;
        }
        mNames.Clear();
        foreach (NameRow row in LoadRows<NameRow>(ReadData("Names")))
        {
            mNames[row.kind + ":" + row.id] = row.text;
        }
        mIcons = LoadTable<IconPrototype>(ReadData("Icon"));
        mErrorPrompts = LoadTable<ErrorPromptRow>(ReadData("ErrorPrompt"));
        ItemPrototype.mTemplateList = LoadTable<ItemPrototype>(ReadData("ItemPrototype"));
        LevelRealmPrototype.mTemplateList = LoadTable<LevelRealmPrototype>(ReadData("LevelRealmPrototype"));
        ZalleVik.FormTabBaseItemData.mTemplateList = LoadTable<ZalleVik.FormTabItemData>(ReadData("FormTab"));
        FunctionLockDef.mTemplateList = LoadTable<FunctionLockDef>(ReadData("FunctionLockDef"));
        ResourceNodeInfo.mTemplateList = LoadTable<ResourceNodeInfo>(ReadData("ResourceNodeInfo"));
        TelneTro.Data.MonsterProto.UIModelProto.mTemplateList = LoadTable<TelneTro.Data.MonsterProto.UIModelProto>(ReadData("UIModelProto"));
        AttribFighting.mTemplateList = LoadTable<AttribFighting>(ReadData("AttribFighting"));
        Wing_base.mTemplateList = LoadTable<Wing_base>(ReadData("Wing_base"));
        Wing_refine.mTemplateList = LoadTable<Wing_refine>(ReadData("Wing_refine"));
        Wing_useitem.mTemplateList = LoadTable<Wing_useitem>(ReadData("Wing_useitem"));
        Wing_formula.mTemplateList = LoadTable<Wing_formula>(ReadData("Wing_formula"));
        ItemFashion.mTemplateList = LoadTable<ItemFashion>(ReadData("ItemFashion"));
        SpellPrototype.mTemplateList = LoadTable<SpellPrototype>(ReadData("SpellPrototype"));
        QuestPrototype.mTemplateList = LoadTable<QuestPrototype>(ReadData("QuestPrototype"));
        StringQuest.mTemplateList = LoadTable<StringQuest>(ReadData("StringQuest"));
        QuestTypeRule.mTemplateList = LoadTable<QuestTypeRule>(ReadData("QuestTypeRule"));
        QuestConditionItemList.mTemplateList = LoadTable<QuestConditionItemList>(ReadData("QuestConditionItemList"));
        RealmPrototype.mTemplateList = LoadTable<RealmPrototype>(ReadData("RealmPrototype"));
        NpcPrototype.mTemplateList = LoadTable<NpcPrototype>(ReadData("NpcPrototype"));
        ChatMenu.mTemplateList = LoadTable<ChatMenu>(ReadData("ChatMenu"));
        BiaoJuProtoType.mTemplateList = LoadTable<BiaoJuProtoType>(ReadData("BiaoJuProtoType"));
        VipService.mTemplateList = LoadTable<VipService>(ReadData("VipService"));
        VipServiceBuyTimesInfo.mTemplateList = LoadTable<VipServiceBuyTimesInfo>(ReadData("VipServiceBuyTimesInfo"));
        GlobalVar.mTemplateList = LoadTable<GlobalVar>(ReadData("GlobalVar"));
        ActivityPrototype.mTemplateList = LoadTable<ActivityPrototype>(ReadData("ActivityPrototype"));
        ActivityPrize.mTemplateList = LoadTable<ActivityPrize>(ReadData("ActivityPrize"));
        ClientScriptsDef.mTemplateList = LoadTable<ClientScriptsDef>(ReadData("ClientScriptsDef"));
        ItemBoxAct.mTemplateList = LoadTable<ItemBoxAct>(ReadData("ItemBoxAct"));
        GG_EverydayMustDoGift.mTemplateList = LoadTable<GG_EverydayMustDoGift>(ReadData("GG_EverydayMustDoGift"));
        TreasureTarget.mTemplateList = LoadTable<TreasureTarget>(ReadData("TreasureTarget"));
        CTimeZoneMgr.Instance.mTimeInfos = LoadTable<CTimeInfo>(ReadData("TimeZone"));
        LotteryType.mTemplateList = LoadRows<LotteryType>(ReadData("LotteryType"));
        LevelUpGrowthData.mTemplateList = LoadTable<LevelUpGrowthData>(ReadData("LevelUpGrowthData"));
        PrestigeBase.mTemplateList = LoadTable<PrestigeBase>(ReadData("PrestigeBase"));
        HorcruxesBase.SetTemplates(LoadTable<HorcruxesBase>(ReadData("HorcruxesBase")));
        HorcruxesLevelUp.mTemplateList = LoadTable<HorcruxesLevelUp>(ReadData("HorcruxesLevelUp"));
        Spell_Learn.mTemplateList = LoadTable<Spell_Learn>(ReadData("Spell_Learn"));
        MarrySkillDef.SetTemplates(LoadRows<MarrySkillDef>(ReadData("MarrySkillDef")));
        FunctionShowDef.mTemplateList = LoadTable<FunctionShowDef>(ReadData("FunctionShowDef"));
        MonsterManual.mTemplateList = LoadTable<MonsterManual>(ReadData("MonsterManual"));
        MonsterManualLevelUp.mTemplateList = LoadTable<MonsterManualLevelUp>(ReadData("MonsterManualLevelUp"));
        MonsterManualDef.mTemplateList = LoadTable<MonsterManualDef>(ReadData("MonsterManualDef"));
        MountLevelUp.mTemplateList = LoadTable<MountLevelUp>(ReadData("MountLevelUp"));
        MountAyakashiLevelUp.mTemplateList = LoadTable<MountAyakashiLevelUp>(ReadData("MountAyakashiLevelUp"));
        MountIllusionLevelUp.mTemplateList = LoadTable<MountIllusionLevelUp>(ReadData("MountIllusionLevelUp"));
        ItemMount.mTemplateList = LoadTable<ItemMount>(ReadData("ItemMount"));
        Struct_SMJDInfo.mTemplateList = LoadTable<Struct_SMJDInfo>(ReadData("Struct_SMJDInfo"));
        Struct_Duplicate.mTemplateList = LoadTable<Struct_Duplicate>(ReadData("Struct_Duplicate"));
        CreaturePrototype.mTemplateList = LoadTable<CreaturePrototype>(ReadData("CreaturePrototype"));
        MapInfo.mTemplateList = LoadTable<MapInfo>(ReadData("MapInfo"));
        AudioPrototype.mTemplateList.Clear();
        foreach (AudioPrototype row in LoadRows<AudioPrototype>(ReadData("AudioPrototype")))
        {
            AudioPrototype.mTemplateList[AudioPrototype.MAKE_UInt64(row.category, row.id)] = row;
        }
    }

    private static string ReadData(string name)
    {
        TextAsset asset = Resources.Load<TextAsset>(DATA_PATH + name);
        if (asset == null)
        {
            Debug.LogError("DataManager: no table " + name);
            return string.Empty;
        }
        return asset.text;
    }

    /// <summary>The rows of a table, keyed by the value of its first column.</summary>
    public static Dictionary<uint, T> LoadTable<T>(string text) where T : new()
    {
        Dictionary<uint, T> table = new Dictionary<uint, T>();
        string[] lines = text.Replace("\r", "").Split('\n');
        if (lines.Length == 0 || lines[0].Length == 0)
        {
            return table;
        }
        FieldInfo key = typeof(T).GetField(lines[0].Split('\t')[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        foreach (T row in LoadRows<T>(text))
        {
            table[Convert.ToUInt32(key.GetValue(row))] = row;
        }
        return table;
    }

    /// <summary>
    /// Each line after the first as a new T whose fields are named by the first line; a field that
    /// is an array takes a comma-separated list, filled into the declared array when that is long
    /// enough.
    /// </summary>
    public static List<T> LoadRows<T>(string text) where T : new()
    {
        List<T> rows = new List<T>();
        string[] lines = text.Replace("\r", "").Split('\n');
        if (lines.Length == 0 || lines[0].Length == 0)
        {
            return rows;
        }
        string[] names = lines[0].Split('\t');
        FieldInfo[] fields = new FieldInfo[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            fields[i] = typeof(T).GetField(names[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (fields[i] == null)
            {
                throw new ArgumentException(typeof(T).Name + " has no field " + names[i]);
            }
        }
        for (int l = 1; l < lines.Length; l++)
        {
            if (lines[l].Length == 0)
            {
                continue;
            }
            string[] cells = lines[l].Split('\t');
            T row = new T();
            for (int i = 0; i < fields.Length && i < cells.Length; i++)
            {
                fields[i].SetValue(row, ParseCell(cells[i], fields[i].FieldType, fields[i].GetValue(row)));
            }
            rows.Add(row);
        }
        return rows;
    }

    private static object ParseCell(string cell, Type type, object declared = null)
    {
        if (type == typeof(string))
        {
            return cell.Replace("\\n", "\n");
        }
        if (type.IsArray)
        {
            string[] parts = cell.Length == 0 ? new string[0] : cell.Split(',');
            Array array = declared as Array;
            if (array == null || array.Length < parts.Length)
            {
                array = Array.CreateInstance(type.GetElementType(), parts.Length);
            }
            for (int i = 0; i < parts.Length; i++)
            {
                array.SetValue(ParseCell(parts[i], type.GetElementType()), i);
            }
            return array;
        }
        if (type == typeof(AttrPair))
        {
            // An attribute is written "type:value".
            string[] pair = cell.Split(':');
            AttrPair attr = new AttrPair();
            attr.id = Convert.ToUInt32(pair[0], CultureInfo.InvariantCulture);
            attr.value = pair.Length > 1 ? Convert.ToUInt32(pair[1], CultureInfo.InvariantCulture) : 0;
            return attr;
        }
        if (type.IsEnum)
        {
            return Enum.Parse(type, cell.Length == 0 ? "0" : cell);
        }
        if (type == typeof(bool))
        {
            return cell == "1" || cell.Equals("true", StringComparison.OrdinalIgnoreCase);
        }
        return Convert.ChangeType(cell.Length == 0 ? "0" : cell, type, CultureInfo.InvariantCulture);
    }

    public static string GetStringLangById(uint id)
    {
        string text;
        return mLanguage.TryGetValue(id, out text) ? text : string.Empty;
    }

    /// <summary>The text of a server error code, empty when the code has none.</summary>
    public static string GetErrorPrompt(uint errorCode)
    {
        ErrorPromptRow row;
        return mErrorPrompts.TryGetValue(errorCode, out row) ? GetStringLangById(row.langId) : string.Empty;
    }

    /// <summary>The music clip of an audio id (Names table, kind Audio).</summary>
    public static string GetAudioClipById(uint id)
    {
        return GetName("Audio", id);
    }

    private static string GetName(string kind, uint id)
    {
        string text;
        return mNames.TryGetValue(kind + ":" + id, out text) ? text : string.Empty;
    }

    public static string GetCommandName(CommandName name)
    {
        return GetName("CommandName", (uint)name);
    }

    public static string GetCommonName(CommonName name)
    {
        return GetName("CommonName", (uint)name);
    }

    public static string GetCommomState(StateName state)
    {
        return GetName("StateName", (uint)state);
    }

    public static string GetCurrencyTypeName(CurrencyType type)
    {
        return GetName("CurrencyType", (uint)type);
    }

    public static string GetCurrencyIconName(CurrencyType type)
    {
        return GetName("CurrencyIcon", (uint)type);
    }

    /// <summary>The frame sprite of an item quality (its name doubles as the quality's colour tag).</summary>
    public static string GetQualitySpriteName(uint quality)
    {
        return GetName("QualitySprite", quality);
    }

    /// <summary>The item that stands for a currency (the CurrencyItem names); 0 when none does.</summary>
    public static uint GetCurrencyTypeItemId(CurrencyType type)
    {
        uint itemId;
        return uint.TryParse(GetName("CurrencyItem", (uint)type), out itemId) ? itemId : 0;
    }

    /// <summary>An item's phase as text (the ItemPhase names); empty for no item or phase.</summary>
    public static string GetItemPhaseStr(uint itemId)
    {
        ItemPrototype proto = ItemPrototype.GetEntry(itemId);
        return proto == null ? string.Empty : GetName("ItemPhase", proto.phase);
    }

    /// <summary>Shows an item's stars on a grid: one cell a star, none for no item.</summary>
    public static void AddItemQualityStar(uint itemId, ZalleVik.UIItemGrid starGrid)
    {
        ItemPrototype proto = ItemPrototype.GetEntry(itemId);
        List<ZalleVik.UIItemData> stars = new List<ZalleVik.UIItemData>();
        for (uint i = 0; proto != null && i < proto.star; i++)
        {
            stars.Add(new ZalleVik.UIItemData());
        }
        starGrid.DataProvider = stars;
    }

    /// <summary>The name of a team target (the TeamTarget names).</summary>
    public static string GetTeamTargetStringById(uint targetId)
    {
        return GetName("TeamTarget", targetId);
    }

    public static ItemPrototype GetItemPrototype(uint itemId)
    {
        return ItemPrototype.GetEntry(itemId);
    }

    public static string GetItemName(uint itemId)
    {
        ItemPrototype proto = ItemPrototype.GetEntry(itemId);
        return proto == null ? string.Empty : GetStringLangById(proto._nameId);
    }

    /// <summary>Shows icon iconId on the sprite; true sizes the sprite to its picture.</summary>
    public static string GetIconPath(uint iconId, UISprite sprite, bool bMakePixelPerfect = false)
    {
        IconPrototype icon;
        if (!mIcons.TryGetValue(iconId, out icon))
        {
            return string.Empty;
        }
        if (sprite != null)
        {
            sprite.spriteName = icon.sprite;
            if (bMakePixelPerfect)
            {
                sprite.MakePixelPerfect();
            }
        }
        return icon.sprite;
    }

    /// <summary>
    /// A level as realm text: the text of the realm with the highest start at or below the level,
    /// {0} filled with the layer within it; a level below every realm is shown as its number. Every
    /// caller passes nType 0, the only display there is.
    /// </summary>
    public static string GetLevelRealmStringByLevel(uint level, int nType = 0)
    {
        LevelRealmPrototype realm = null;
        foreach (LevelRealmPrototype row in LevelRealmPrototype.mTemplateList.Values)
        {
            if (row.level <= level && (realm == null || row.level > realm.level))
            {
                realm = row;
            }
        }
        if (realm == null)
        {
            return level.ToString();
        }
        return StringBuilderManager.Format(realm.text, level - realm.level + 1);
    }

    public static string GetItemIconPath(uint itemId, UISprite sprite, bool bMakePixelPerfect = false)
    {
        ItemPrototype proto = ItemPrototype.GetEntry(itemId);
        return proto == null ? string.Empty : GetIconPath(proto.iconId, sprite, bMakePixelPerfect);
    }

    /// <summary>The name of a resource in the resource table; empty for an unknown id.</summary>
    public static string GetResourceDBPath(uint resId)
    {
        ResourceNodeInfo info;
        return ResourceNodeInfo.mTemplateList.TryGetValue(resId, out info) ? info.path : string.Empty;
    }

    /// <summary>A resource as a Resources path or bundle name: its folder and name; empty for an unknown id.</summary>
    public static string GetAssetOrBundlePathById(uint resId)
    {
        string path = GetResourceDBPath(resId);
        return path.Length == 0 ? path : ResourcePath.GetBundleDirById(resId) + path;
    }

    /// <summary>The colour of an item quality's text (the Names table holds it as RRGGBB).</summary>
    public static Color GetItemQualityTextColor(uint quality)
    {
        string hex = GetName("QualityColor", quality);
        if (hex.Length != 6)
        {
            return Color.white;
        }
        int rgb = Convert.ToInt32(hex, 16);
        return new Color(((rgb >> 16) & 0xFF) / 255f, ((rgb >> 8) & 0xFF) / 255f, (rgb & 0xFF) / 255f);
    }

    /// <summary>The name of a player attribute type.</summary>
    public static string GetLocationStringPlayerAttr(uint attrType)
    {
        return GetName("PlayerAttr", attrType);
    }

    /// <summary>
    /// The time from the game server's clock to endTime (seconds) as hours:minutes:seconds, each
    /// number written with format ("D2": 170:05:09); 0 once the time has passed.
    /// </summary>
    public static string GetRemainTime(uint endTime, string format = "D2")
    {
        uint now = Hero.MyHero.GameServerTime;
        uint left = endTime > now ? endTime - now : 0;
        return StringBuilderManager.FormatStr((left / 3600).ToString(format), ":", (left / 60 % 60).ToString(format), ":", (left % 60).ToString(format));
    }

    /// <summary>
    /// A number of seconds as a count-down: type 1 hours:minutes:seconds, otherwise minutes:seconds
    /// (minutes past the hour kept), each part in format.
    /// </summary>
    public static string GetRemainTimeByTimeStamp(uint seconds, int type, string format)
    {
        if (type == 1)
        {
            return StringBuilderManager.FormatStr((seconds / 3600).ToString(format), ":", (seconds / 60 % 60).ToString(format), ":", (seconds % 60).ToString(format));
        }
        return StringBuilderManager.FormatStr((seconds / 60).ToString(format), ":", (seconds % 60).ToString(format));
    }

    /// <summary>The items a copy (by map id) rewards, with their counts; none for an unknown copy.</summary>
    public static List<ZalleVik.UIItemData> GetDuplicateReward(uint mapId)
    {
        List<ZalleVik.UIItemData> rewards = new List<ZalleVik.UIItemData>();
        Struct_Duplicate duplicate;
        if (Struct_Duplicate.mTemplateList.TryGetValue(mapId, out duplicate))
        {
            for (int i = 0; i < duplicate.reward_item.Length; i++)
            {
                RewardItem item = new RewardItem();
                item.mItemId = duplicate.reward_item[i];
                item.mCount = i < duplicate.reward_num.Length ? duplicate.reward_num[i] : 1;
                item.mCanShowIntro = true;
                rewards.Add(item);
            }
        }
        return rewards;
    }

    /// <summary>The sprite of a copy grade: common_normal_ and the grade in small letters (common_normal_sss).</summary>
    public static string GetappraiseSpName(DuplicateHandler.ActInsRate rate)
    {
        string name = rate.ToString();
        return "common_normal_" + name.Substring(name.LastIndexOf('_') + 1).ToLowerInvariant();
    }

    /// <summary>The avatar model of a player class.</summary>
    public static string GetPlayerAvatarPath(PlayerClass playerClass)
    {
        return GetName("PlayerAvatar", (uint)playerClass);
    }

    public static string GetNpcName(uint npcId)
    {
        NpcPrototype proto;
        return NpcPrototype.mTemplateList.TryGetValue(npcId, out proto) ? GetStringLangById(proto.NameId) : string.Empty;
    }

    public static string GetCreatureName(uint creatureId)
    {
        return GetName("Creature", creatureId);
    }

    public static string GetSpellName(uint spellId)
    {
        SpellPrototype proto;
        return SpellPrototype.mTemplateList.TryGetValue(spellId, out proto) ? proto.spellName : string.Empty;
    }

    public static string GetMapName(uint mapId)
    {
        return GetName("Map", mapId);
    }

    /// <summary>The boss a map's challenge is about.</summary>
    public static string GetMapTargetBossName(uint mapId)
    {
        return GetName("MapTargetBoss", mapId);
    }

    public static string GetTitleById(uint titleId)
    {
        return GetName("Title", titleId);
    }

    /// <summary>What a quest asks for, as its texts say; empty when they say nothing.</summary>
    public static string GetQuestTargetDescByProto(QuestPrototype questProto)
    {
        StringQuest str;
        return StringQuest.mTemplateList.TryGetValue(questProto.Id, out str) ? str.descTarget : string.Empty;
    }

    /// <summary>The items a quest rewards, with their counts.</summary>
    public static List<UIGameItemData> GetQuestRewardItem(uint questId)
    {
        List<UIGameItemData> items = new List<UIGameItemData>();
        QuestPrototype proto;
        if (QuestPrototype.mTemplateList.TryGetValue(questId, out proto))
        {
            for (int i = 0; i < proto.reward_item.Length; i++)
            {
                UIGameItemData data = new UIGameItemData();
                data.pItem = new Item(proto.reward_item[i]);
                data.number = i < proto.reward_item_num.Length ? proto.reward_item_num[i] : 1;
                items.Add(data);
            }
        }
        return items;
    }

    /// <summary>What the hero gains at a level (the level growth rows of that level).</summary>
    public static List<ZalleVik.UIItemData> GetLevelUpGrowthDataByLevel(int level)
    {
        List<ZalleVik.UIItemData> rows = new List<ZalleVik.UIItemData>();
        foreach (LevelUpGrowthData row in LevelUpGrowthData.mTemplateList.Values)
        {
            if (row.level == level)
            {
                rows.Add(row);
            }
        }
        return rows;
    }

    /// <summary>The language id of a player attribute's name (the Names table holds it).</summary>
    public static uint GetLocationStringIdWithPlayerAttr(uint attrType)
    {
        uint id;
        return uint.TryParse(GetName("PlayerAttrStringId", attrType), out id) ? id : 0;
    }

    /// <summary>The name of an order (a rank of mounts and the like).</summary>
    public static string GetLocationStringOrder(uint order)
    {
        return GetName("Order", order);
    }

    /// <summary>
    /// Puts the effect of an item's quality (the Names table names its sprite) on the item's icon,
    /// depthAdd above the icon, or hides it for a quality without one.
    /// </summary>
    public static void AddQualitySfxToItem(uint itemId, GameObject parent, UISprite icon, int depthAdd = 0)
    {
        ItemPrototype proto = ItemPrototype.GetEntry(itemId);
        string sfx = proto == null ? string.Empty : GetName("QualitySfx", proto.quality);
        Transform found = parent.transform.Find("QualitySfx");
        if (found == null)
        {
            if (sfx.Length == 0)
            {
                return;
            }
            GameObject child = NGUITools.AddChild(parent);
            child.name = "QualitySfx";
            child.AddComponent<UISprite>();
            found = child.transform;
        }
        UISprite sprite = found.GetComponent<UISprite>();
        sprite.spriteName = sfx;
        sprite.depth = icon.depth + depthAdd;
        found.gameObject.SetActive(sfx.Length > 0);
    }
}
