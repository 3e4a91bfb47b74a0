using UnityEngine;
using ZalleVik;

/// <summary>
/// A short text over a unit's head, built from the "UnitTip" view. Begin moves it from one world
/// position to another while it grows, keeps it shown for a while and then closes it, which hands
/// it back to the form cache.
/// </summary>
public class HeadTip : Form
{
    public UILabel lblDes;

    public HeadTipType Type { get; set; }

    public string Description
    {
        get { return lblDes.text; }
        set { lblDes.text = value; }
    }

    /// <summary>
    /// Moves from <paramref name="from"/> to <paramref name="to"/> (world positions) and scales from
    /// fromScale to toScale in moveTime seconds, then closes after another stayTime seconds.
    /// </summary>
    public void Begin(Vector3 from, Vector3 to, float fromScale, float toScale, float moveTime, float stayTime)
    {
        transform.position = from;
        transform.localScale = new Vector3(fromScale, fromScale, fromScale);
        TweenPosition.Begin(gameObject, moveTime, to, true);
        TweenScale.Begin(gameObject, moveTime, new Vector3(toScale, toScale, toScale));
        Invoke("Close", moveTime + stayTime);
    }
}
