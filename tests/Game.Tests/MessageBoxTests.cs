/*
 * Opens message boxes through the message manager after creating AppStart. It checks which buttons
 * show and that OK and Cancel each run only their own callback. It also checks that a closed box
 * comes back from the cache with listener and data cleared. The count-down button shows whole
 * seconds left and answers once, either when time runs out or at once when clicked.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MessageBoxTests : Scene
{
    [Fact]
    public void ButtonsCallTheirResponseAndOnlyTheCloseButtonTellsTheListener()
    {
        Make<AppStart>("AppStart");
        List<string> calls = new List<string>();
        MessageData data = new MessageData();
        // Arguments run text, OK label, OK callback, cancel label, cancel callback; later calls
        // pass count-down data seventh and a close-button flag eighth.
        MessageBox box = MessageManager.Instance.PopMsgBox("Leave the team?", "OK", b => calls.Add("ok " + (b.data == data)), "Cancel", b => calls.Add("cancel"));
        box.data = data;
        box.Closelistener = b => calls.Add("closed");
        Assert.Equal("Leave the team?", box.lblContent.text);
        Assert.Equal("Cancel", box.lblCancel.text);
        Assert.True(box.btnCancel.activeSelf);
        Assert.False(box.btnClose.activeSelf);
        Assert.False(box.btnCountDown.activeSelf);
        Assert.True(UICamera.Click(box.btnOK));
        // The OK callback sees the data set after the box opened, and the close listener set on
        // the box is not called.
        Assert.Equal(new[] { "ok True" }, calls);
        Assert.True(box.IsClosed());
        Assert.False(box.gameObject.activeSelf);

        // The box comes back from the cache with only an OK button and a close button, and
        // without the last listener or data.
        calls.Clear();
        MessageBox again = MessageManager.Instance.PopMsgBox("Done", "OK", null, null, null, null, null, true);
        Assert.Same(box, again);
        Assert.Null(again.data);
        Assert.False(again.btnCancel.activeSelf);
        Assert.True(UICamera.Click(again.btnClose));
        Assert.Empty(calls);
        Assert.True(again.IsClosed());

        MessageBox ask = MessageManager.Instance.PopMsgBox("Enter?", "OK", b => calls.Add("ok"), "Cancel", b => calls.Add("cancel"));
        ask.Closelistener = b => calls.Add("closed");
        Assert.True(UICamera.Click(ask.btnCancel));
        Assert.Equal(new[] { "cancel" }, calls);
    }

    [Fact]
    public void CountDownButtonShowsTheSecondsLeftAndAnswersWhenTheyRunOut()
    {
        Make<AppStart>("AppStart");
        int follows = 0;
        // The count-down callback adds 10 and OK adds 1, so the total shows which one answered and
        // how often.
        MessageBox box = MessageManager.Instance.PopMsgBox("Follow the leader?", "OK", b => follows++, "Cancel", null, null, new CDButtonData(2f, b => follows += 10));
        Assert.True(box.btnCountDown.activeSelf);
        Assert.Equal("2", box.lblCountDown.text);
        PlayerLoop.RunFrame(1.5f);
        // With 0.5 seconds left the label reads "1", so the seconds shown round up.
        Assert.Equal("1", box.lblCountDown.text);
        Assert.False(box.IsClosed());
        PlayerLoop.RunFrame(0.5f);
        // At exactly two seconds the count-down callback runs once and the OK callback does not.
        Assert.Equal(10, follows);
        Assert.True(box.IsClosed());

        MessageBox early = MessageManager.Instance.PopMsgBox("Follow the leader?", "OK", b => follows++, "Cancel", null, null, new CDButtonData(8f, b => follows += 10));
        Assert.True(UICamera.Click(early.btnCountDown));
        // Clicking the count-down button answers at once; the ten-second frame after it shows no
        // second answer once the box is closed.
        Assert.Equal(20, follows);
        PlayerLoop.RunFrame(10f);
        Assert.Equal(20, follows);
    }
}
