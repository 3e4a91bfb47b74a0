/*
 * Shows short pop-up notices on a UIPanel. Text notices rise and fade together. Reward notices
 * show an item or currency icon with a count and pop from 1.2 down to normal scale. Every frame
 * Update checks the panel alpha and asks BubblingBoxManager to dequeue once it has faded out.
 */
using UnityEngine;
using ZalleVik;
public  class BubblingBox : Form
{

    public UISprite loadingSpr;
	public UILabel tipsLabel;
	public GameObject gbLabelExt;
	public UILabel lbltipsExt;
	public UISprite icon;
	public UISprite iconQulity;
	 

	private UIPanel   m_basePanel;
	
	public override FormType GetFormType ()
	{
		return FormType.FORM_TYPE_BUBBLINGBOX;
	}

	protected override void Awake ()
	{
	}

	
	/// <summary>
	/// The 0.00001 threshold counts a fully faded panel as finished. This runs on every frame while
	/// the alpha stays that low.
	/// </summary>
	protected override void Update ()
	{
		UIPanel panel = base.gameObject.GetComponent<UIPanel> ();
		if (panel != null &&panel.alpha<0.00001f) {

			BubblingBoxManager.Instance.DeQueue();

		}
	}
	public void ShowBox(string tips,int pos)
	{
		if(!string.IsNullOrEmpty(tips))
		{
			tipsLabel.text = tips;
			NGUITools.SetActive(tipsLabel.gameObject,true);
		}
		else
		{
			NGUITools.SetActive(tipsLabel.gameObject,false);
		}
		// Rises to 85 above pos while fading to zero over 2.5 s. For pos 100 it ends at y = 185.
		float toY = pos +85.0f;
		float t = 2.5f;
		if(base.gameObject.GetComponent<UIPanel>() == null)
		{
			base.gameObject.AddComponent<UIPanel>();
		}

		UIPanel panel = base.gameObject.GetComponent<UIPanel>();
		panel.alpha = 1.0f;
		panel.depth = 1000;
		TweenAlpha.Begin(base.gameObject, t, 0f);
		TweenPosition.Begin(base.gameObject, t, new Vector3(0f, toY, 0f),false, 9.8f);
	}

	/// <summary>
	/// Reward notice. A non-zero itemid shows an item, and 0 shows the currency type instead. An
	/// unknown itemid shows no text.
	/// </summary>
	public void ShowBox(uint itemid,CurrencyType type,uint count)
	{
        if (m_basePanel == null)
        {
            m_basePanel = base.gameObject.GetComponent<UIPanel>();
            if (m_basePanel == null)
            {
                m_basePanel = base.gameObject.AddComponent<UIPanel>();
            }
        }

        m_basePanel.alpha = 1.0f;
        m_basePanel.depth = 10000;

        // Stops any coroutines still running on this box before it shows the new reward.
        StopAllCoroutines();
        string tips = string.Empty;
        if (itemid!=0)
        {
            ItemPrototype proto;
            if (!ItemPrototype.mTemplateList.TryGetValue(itemid, out proto))
            {
                lbltipsExt.text = string.Empty;
                return;
            }
            // Wraps the quality sprite name in brackets closed by [-] before the item name. A
            // count of 3 ends the text with ×3.
            tips = StringBuilderManager.Format("[{0}]{1}[-]×{2}",DataManager.GetQualitySpriteName(proto.quality), DataManager.GetItemName(itemid), count);
            DataManager.GetItemIconPath(itemid, icon, true);
            iconQulity.spriteName = DataManager.GetQualitySpriteName(proto.quality);
        }
        else
        {
            tips =StringBuilderManager.Format( "{0}×{1}", DataManager.GetCurrencyTypeName(type), count);
            icon.spriteName = DataManager.GetCurrencyIconName(type);
        }
		

		gbLabelExt.gameObject.SetActive(true);
		NGUITools.SetActive(tipsLabel.gameObject,false);
		lbltipsExt.text = tips;

		this.gameObject.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
		TweenScale.Begin(this.gameObject, 0.2f, new Vector3(1f, 1f, 1f));
		

	}

	/// <summary>
	/// Non-empty tips only replace the text. They do not re-activate a label that an earlier call
	/// hid.
	/// </summary>
	public void SetTips(string tips)
	{
		if(!string.IsNullOrEmpty(tips))
		{
			tipsLabel.text = tips;
		}
		else
		{
			NGUITools.SetActive(tipsLabel.gameObject,false);
		}
	}
}
