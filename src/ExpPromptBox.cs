/*
 * Shows a bold italic text label that tweens from one position to another and then fades out.
 * Update hides the label outright once the tracked duration runs out.
 */
using System.Collections;
using UnityEngine;

public class ExpPromptBox : MonoBehaviour
{
	public UILabel lblText;

	private static float FADE_OUT_TIME = 0.5f;

	private float fDurationTime;

	public bool bIsShowing
	{
		get
		{
			// A near-zero alpha counts as hidden, so Update stops counting down once the fade has
			// finished.
			return this.lblText.alpha > 1E-05f;
		}
	}

	public void Reset()
	{
		this.lblText.alpha = 0f;
		UITweener[] components = base.gameObject.GetComponents<UITweener>();
		for (int i = 0; i < components.Length; i++)
		{
			components[i].enabled = false;
		}
	}

	private void Update()
	{
		if (this.fDurationTime > 0f && this.bIsShowing)
		{
			this.fDurationTime -= Time.deltaTime;
			if (this.fDurationTime < 0f)
			{
				this.lblText.alpha = 0f;
			}
		}
	}

	public void Begin(string text, float speed, Vector3 from, Vector3 to)
	{
		this.lblText.alpha = 1f;
		this.lblText.text = StringBuilderManager.Format("[i][b]{0}[/b][/i]", new object[]
		{
			text
		});
		// Example: speed 2 gives 0.5 seconds of movement, and with the added fade allowance Update
		// forces alpha to 0 after 1.5 seconds.
		this.fDurationTime = 1f / speed;
		base.StartCoroutine(this.ShowAnim(this.fDurationTime, from, to));
		this.fDurationTime += ExpPromptBox.FADE_OUT_TIME * 2f;
	}

	private IEnumerator ShowAnim(float dur, Vector3 from, Vector3 to)
	{
		this.transform.localPosition = from;
		TweenPosition.Begin(base.gameObject, dur, to, false, 9.8f);
		yield return new WaitForSeconds(dur);
		TweenAlpha.Begin(base.gameObject, ExpPromptBox.FADE_OUT_TIME, 0f);
		yield break;
	}
}
