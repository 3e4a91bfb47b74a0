using System;
using System.Collections.Generic;

/// <summary>
/// Items and the store: asking for an item's details, and the store's goods as the server lists them.
/// </summary>
public class ItemHandler
{
    GameSession m_GameSession;

    /// <summary>The goods of the stores asked for, by goods id.</summary>
    public Dictionary<uint, ShopGoods> m_ShopGoodslist = new Dictionary<uint, ShopGoods>();

    public ItemHandler(GameSession gameSession)
    {
        m_GameSession = gameSession;
        m_GameSession._handles[(int)GAME_OPCODE.SMSG_STORE_ITEMS] += HandleStoreItems;
        m_GameSession._handles[(int)GAME_OPCODE.SMSG_ITEM_LIST] += HandleItemList;
        m_GameSession._handles[(int)GAME_OPCODE.SMSG_ITEM_CHANGE] += HandleItemChange;
    }

    /// <summary>An item as the server reports it: guid, item id, slot and count.</summary>
    private static Item ReadItem(NetPacket recvPacket)
    {
        SIDUID guid;
        uint itemId, slot, count;
        recvPacket.Read(out guid);
        recvPacket.Read(out itemId);
        recvPacket.Read(out slot);
        recvPacket.Read(out count);
        return new Item(itemId, guid, slot, count);
    }

    /// <summary>The hero's items: a count, then each item; they fill the bag and raise ITEM_UPDATE.</summary>
    public void HandleItemList(NetPacket recvPacket)
    {
        UInt32 count;
        recvPacket.Read(out count);
        for (int i = 0; i < count; ++i)
        {
            m_GameSession.MyHero.GetItemStorage().SetItem(ReadItem(recvPacket));
        }
        MPEventManager.Instance.AddNewEvent(MPETypes.ITEM_UPDATE);
    }

    /// <summary>
    /// One item has changed: a new one raises ITEM_ADD, a count of 0 empties its slot and raises
    /// ITEM_REMOVE, another count ITEM_CHANGE_COUNT and ITEM_UPDATE.
    /// </summary>
    public void HandleItemChange(NetPacket recvPacket)
    {
        Item item = ReadItem(recvPacket);
        ItemStorage storage = m_GameSession.MyHero.GetItemStorage();
        Item old = storage.GetItem(item.GetSlot());
        if (item.GetCount() == 0)
        {
            storage.RemoveItem(item.GetSlot());
            MPEventManager.Instance.AddNewEvent(MPETypes.ITEM_REMOVE, item.GetItemId());
            return;
        }
        storage.SetItem(item);
        MPEventManager.Instance.AddNewEvent(old == null ? MPETypes.ITEM_ADD : MPETypes.ITEM_CHANGE_COUNT, item.GetItemId());
        if (old != null)
        {
            MPEventManager.Instance.AddNewEvent(MPETypes.ITEM_UPDATE);
        }
    }

    /// <summary>Asks for the goods of a store (its type and page).</summary>
    public void SendGetStoreItems(uint storeType, uint page)
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)GAME_OPCODE.CMSG_GET_STORE_ITEMS, 0);
        packet.InitMemory();
        packet.Write(storeType);
        packet.Write(page);
        m_GameSession.SendPacket(packet);
    }

    /// <summary>A count, then goods id, item id, currency and price of each; raises SHOP_UPDATA.</summary>
    public void HandleStoreItems(NetPacket recvPacket)
    {
        UInt32 count;
        recvPacket.Read(out count);
        for (int i = 0; i < count; ++i)
        {
            ShopGoods goods = new ShopGoods();
            recvPacket.Read(out goods.id);
            recvPacket.Read(out goods.itemid);
            recvPacket.Read(out goods.currency);
            recvPacket.Read(out goods.sellprice);
            m_ShopGoodslist[goods.id] = goods;
        }
        MPEventManager.Instance.AddNewEvent(MPETypes.SHOP_UPDATA);
    }

    /// <summary>Asks for the details of an item by its guid (the answer opens its introduction).</summary>
    public void SendGetItemInfo(ObjGUID itemGuid)
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)GAME_OPCODE.CMSG_ITEM_GET_INFO, 0);
        packet.InitMemory();
        packet.Write(itemGuid);
        m_GameSession.SendPacket(packet);
    }
}
