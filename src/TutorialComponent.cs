using System.Collections.Generic;
using UnityEngine;
using ZalleVik;

/// <summary>
/// The hero's tutorial: its guide form points the player at the forms on screen.
/// </summary>
public class TutorialComponent : MonoBehaviour
{
    /// <summary>
    /// A form has finished opening or closing, or switched its tab: an open guide form redraws on
    /// its next update so that it points at what is shown now.
    /// </summary>
    public void CheckForm()
    {
        foreach (Form guide in FormManager.Instance.GetOpenForms(FormType.FORM_TYPE_GAMEGUIDE))
        {
            guide.Dirty(false);
        }
    }

    /// <summary>The tutorials (TUTORIAL_ENUM) whose condition holds and that wait for their turn.</summary>
    public List<uint> m_WaitCommands = new List<uint>();

    /// <summary>A tutorial's condition holds now: it waits for its turn (once).</summary>
    public void CheckTriggerCondition(uint tutorialId)
    {
        if (!m_WaitCommands.Contains(tutorialId))
        {
            m_WaitCommands.Add(tutorialId);
        }
    }

    /// <summary>A tutorial's condition no longer holds: it stops waiting.</summary>
    public void RemoveWaitCommand(uint tutorialId)
    {
        m_WaitCommands.Remove(tutorialId);
    }
}
