using UnityEngine;
using ZalleVik;

/// <summary>
/// Shows one character of a number as a sprite tinted by hit type. Digits map to sprites named
/// after the digit, '-' maps to "minus", '+' maps to "add", and any other character clears the
/// sprite. Types not listed leave the tint unchanged.
/// </summary>
public class BattleTipItemSlot : UIItemSlot
{
	public UISprite _sprite;

	protected override void OnReset()
	{
		base.OnReset();

		BattleNumData numData = GetItemData<BattleNumData>();
		string spriteName = string.Empty;

		switch (numData.type)
		{
			case BattleTipType.CriticalStrike:
				_sprite.color = new Color32(255, 244, 60, 255);
				break;
			case BattleTipType.Attack:
				_sprite.color = new Color32(255, 244, 60, 255);
				break;
			case BattleTipType.BeCriticalStrike:
			case BattleTipType.BeAttack:
				_sprite.color = new Color32(255, 0, 0, 255);
				break;
			case BattleTipType.Recover:
				_sprite.color = new Color32(73, 232, 52, 255);
				break;
			case BattleTipType.Exp:
				_sprite.color = new Color32(73, 232, 52, 255);
				break;
		}

		switch (numData.data)
		{
			case '0':
			case '1':
			case '2':
			case '3':
			case '4':
			case '5':
			case '6':
			case '7':
			case '8':
			case '9':
				spriteName = numData.data.ToString();
				break;
			case '-':
				spriteName = "minus";
				break;
			case '+':
				spriteName = "add";
				break;
		}

		_sprite.spriteName = spriteName;
		_sprite.MakePixelPerfect();
	}
}
