using System;
using UnityEngine;
using Xunit;

public class TextScrollTests : Scene
{
    static bool Seconds(Func<bool> condition, int max)
    {
        for (int i = 0; i < max && !condition(); i++)
        {
            PlayerLoop.RunFrame(1f);
        }
        return condition();
    }

    [Fact]
    public void TickerQueuesTextsBehindEachOtherAndHidesThemAtTheEnd()
    {
        TextScroll ticker = UnityEngine.Object.Instantiate(PrefabReader.Read("""
            { "components": [ { "type": "TextScroll", "fields": { "LabelTemplate": "#Label" } } ],
              "children": [ { "name": "Label", "active": false, "components": [ { "type": "UILabel" } ] } ] }
            """, "Ticker")).GetComponent<TextScroll>();
        int appear = 0, disappear = 0;
        ticker.Appear = () => appear++;
        ticker.Disappear = () => disappear++;

        // Glyphs are 8 wide: "abcd" starts at StartPointX + Spacing, "xy" 40 behind its end.
        ticker.PushString("abcd");
        ticker.PushString("xy");
        UILabel[] labels = ticker.GetComponentsInChildren<UILabel>();
        Assert.Equal(2, labels.Length);
        Assert.Equal(1, appear);
        Assert.Equal(140f, labels[0].transform.localPosition.x);
        Assert.Equal(212f, labels[1].transform.localPosition.x);
        PlayerLoop.RunFrame(1f);
        Assert.Equal(130f, labels[0].transform.localPosition.x, 3);

        // "abcd" is gone once its end passes EndPointX (27.2 s); the next text takes its label and,
        // with "xy" past the start, starts at the start.
        Assert.True(Seconds(() => !labels[0].gameObject.activeSelf, 30));
        Assert.InRange(Time.time, 27.2f, 29f);
        ticker.PushString("z");
        Assert.True(labels[0].gameObject.activeSelf);
        Assert.Equal("z", labels[0].text);
        Assert.Equal(140f, labels[0].transform.localPosition.x);
        Assert.Equal(2, ticker.GetComponentsInChildren<UILabel>().Length);

        Assert.True(Seconds(() => disappear == 1, 60));
        Assert.False(ticker.IsExistActiveText());
        Assert.False(ticker.enabled);

        // Without an appear handler a new text still turns the ticker on, and it empties again.
        ticker.Appear = null;
        ticker.PushString("w");
        Assert.True(ticker.enabled);
        Assert.True(Seconds(() => disappear == 2, 60));
    }
}
