/*
 * Checks that digit slots pick their UISprite from the data they are given. BattleTipItemSlot maps
 * one character of its battle number data to a sprite name and a tint. FightNumSlot names its
 * sprite from an AttrRandPair id, with a prefix that depends on its style.
 */
using UnityEngine;
using Xunit;

public class SpriteDigitTests : Scene
{
    [Fact]
    public void DigitSlotsPickTheSpriteOfTheirCharacter()
    {
        BattleTipItemSlot digit = Make<BattleTipItemSlot>("Digit", s => s._sprite = s.gameObject.AddComponent<UISprite>());
        digit.nIndex = 0;
        digit.SetItemData(new BattleNumData { type = BattleTipType.BeAttack, data = '-' });
        // Dirty(true) is the step that applies the set data to the sprite.
        digit.Dirty(true);
        Assert.Equal("minus", digit._sprite.spriteName);
        Assert.Equal((Color)new Color32(255, 0, 0, 255), digit._sprite.color);
        digit.SetItemData(new BattleNumData { type = BattleTipType.Dodge, data = '7' });
        digit.Dirty(true);
        Assert.Equal("7", digit._sprite.spriteName);
        // The tint is the same red for Dodge as for BeAttack.
        Assert.Equal((Color)new Color32(255, 0, 0, 255), digit._sprite.color);

        FightNumSlot fight = Make<FightNumSlot>("Fight", s => s.m_NumSpr = s.gameObject.AddComponent<UISprite>());
        fight.nIndex = 0;
        fight.SetItemData(new AttrRandPair { id = 7 });
        fight.Dirty(true);
        Assert.Equal("fighting_special_7", fight.m_NumSpr.spriteName);
        fight.mStyle = FightNumSlot.NumStyle.vip;
        // Data of the other kind leaves the sprite as it was, even after the style changed to vip.
        fight.SetItemData(new BattleNumData());
        fight.Dirty(true);
        Assert.Equal("fighting_special_7", fight.m_NumSpr.spriteName);
        fight.SetItemData(new AttrRandPair { id = 12 });
        fight.Dirty(true);
        // With the vip style, id 12 gives the vip_ prefix.
        Assert.Equal("vip_12", fight.m_NumSpr.spriteName);
    }
}
