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
}
