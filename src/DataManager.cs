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
    /// is an array takes a comma-separated list.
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
                fields[i].SetValue(row, ParseCell(cells[i], fields[i].FieldType));
            }
            rows.Add(row);
        }
        return rows;
    }

    private static object ParseCell(string cell, Type type)
    {
        if (type == typeof(string))
        {
            return cell.Replace("\\n", "\n");
        }
        if (type.IsArray)
        {
            string[] parts = cell.Length == 0 ? new string[0] : cell.Split(',');
            Array array = Array.CreateInstance(type.GetElementType(), parts.Length);
            for (int i = 0; i < parts.Length; i++)
            {
                array.SetValue(ParseCell(parts[i], type.GetElementType()), i);
            }
            return array;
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
}
