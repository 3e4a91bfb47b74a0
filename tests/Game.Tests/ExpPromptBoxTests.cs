/*
 * Checks that an experience prompt slides between two positions, then fades and hides, and that
 * Reset halts a run in progress.
 */
using UnityEngine;
using Xunit;

public class ExpPromptBoxTests : Scene
{
    [Fact]
    public void ExpPromptMovesForItsTimeThenFadesOut()
    {
        ExpPromptBox box = Make<ExpPromptBox>("ExpPrompt", b => b.lblText = b.gameObject.AddComponent<UILabel>());
        box.Reset();
        Assert.False(box.bIsShowing);

        box.Begin("EXP +120", 2f, new Vector3(0, -50, 0), new Vector3(0, 50, 0));
        Assert.True(box.bIsShowing);
        Assert.Equal("[i][b]EXP +120[/b][/i]", box.lblText.text);
        Assert.Equal(new Vector3(0, -50, 0), box.transform.localPosition);
        // The box moves from -50 to 50 over two quarter-second frames, so halfway through y is 0.
        PlayerLoop.RunFrame(0.25f);
        Assert.Equal(0f, box.transform.localPosition.y, 3);
        PlayerLoop.RunFrame(0.25f);
        Assert.Equal(50f, box.transform.localPosition.y, 3);
        Assert.Equal(1f, box.lblText.alpha);
        // The fade halves the alpha a quarter second after the move ends and hides the box a
        // quarter second later.
        PlayerLoop.RunFrame(0.25f);
        Assert.Equal(0.5f, box.lblText.alpha, 3);
        PlayerLoop.RunFrame(0.25f);
        Assert.False(box.bIsShowing);

        // Reset stops what a reused box still had running.
        box.Begin("EXP +5", 2f, Vector3.zero, new Vector3(0, 100, 0));
        PlayerLoop.RunFrame(0.25f);
        box.Reset();
        PlayerLoop.RunFrame(0.25f);
        // The box was halfway from 0 to 100 when Reset ran, so y stays at 50 on the next frame.
        Assert.Equal(50f, box.transform.localPosition.y, 3);
        Assert.False(box.bIsShowing);
    }
}
