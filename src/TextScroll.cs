/*
 * Runs a ticker that scrolls pushed strings across a panel, either right-to-left or upward, using
 * a pool of UILabel copies of LabelTemplate. PushString fires Appear when nothing is showing, then
 * GenerateElementHere reuses an inactive label or clones a new one. It places the label just
 * behind the trailing edge of the visible labels and starts a TweenPosition toward the end point
 * at SliderSpeed units per second. Update hides each label whose tween is gone or finished and,
 * once none remain active, fires Disappear and turns the component off.
 */
using System.Collections.Generic;

public class TextScroll : ZalleVik.DirtyNode
{
    /// <summary>
    /// Holds every label ever created; inactive entries are reused and nothing is removed, so the
    /// list grows to the largest number shown at once.
    /// </summary>
    private List<UILabel> mLabels;

    //horizontal
    public float StartPointX = 100.0f;
    /// <summary>
    /// The horizontal target x is EndPointX minus the label's printed width, so the whole text has
    /// passed this point before the tween ends.
    /// </summary>
    public float EndPointX = -100.0f;
    /// <summary>
    /// Units per second; each tween's duration is distance divided by this, so zero gives an
    /// infinite duration.
    /// </summary>
    public float SliderSpeed = 10.0f;
    /// <summary>
    /// Gap between the trailing edge of the last visible label and a newly pushed one, used in both
    /// modes.
    /// </summary>
    public float Spacing = 40.0f;

    //vertical
    public float StartPointY = -10.0f;
    /// <summary>
    /// Vertical labels rise until localPosition.y reaches EndPointY plus their printed height.
    /// </summary>
    public float EndPointY = 50.0f;


    public HandlerAppear Appear;
    public HandlerAppear Disappear;
    public delegate void HandlerAppear();
    public delegate void HandlerDisappear();


    public TextScroll()
    {
        mLabels = new List<UILabel>();
    }

    public UILabel LabelTemplate;
    public enum ShowType
    {
        Horizontal,
        Vertical
    }
    public ShowType m_ShowType = ShowType.Horizontal;
    
    private UnityEngine.Vector3 m_LablePos;

    void Awake()
    {
        if (m_ShowType == ShowType.Vertical)
        {
            m_LablePos = LabelTemplate.transform.localPosition;
        }
    }

    public void PushString(string str)
    {
        // Appear fires and the component is enabled only when the ticker was empty.
        if (!IsExistActiveText())
        {
            if (Appear != null) Appear();
            base.enabled = true;
        }
        GenerateElementHere(str);
    }

    protected override void Update()
    {
        base.Update();
        foreach (var label in mLabels)
        {
            if (label.gameObject.activeSelf == true)
            {
                // A label stays visible while its TweenPosition runs; NGUI disables a one-shot
                // tween when it finishes, which marks the text as scrolled off.
                TweenPosition position = label.gameObject.GetComponent<TweenPosition>();
                if (position == null || !position.enabled)
                {
                    NGUITools.SetActive(label.gameObject, false);
                }

            }
        }
        // Disappear fires and the component disables itself only when a handler is attached; with
        // none set, Update keeps running while the ticker is empty.
        if (!IsExistActiveText() && Disappear != null)
        {
            Disappear(); base.enabled = false;
        }
    }

    private void GenerateElementHere(string str)
    {
        UILabel noticeLabel = null;

        // horizontal
        if (m_ShowType == ShowType.Horizontal)
        {
            // With the defaults and no visible labels, curPosX = 100 + 40 = 140; a 200-wide string
            // gets toX = -100 - 200 = -300 and a duration of |140 - (-300)| / 10 = 44 seconds.
            float curPosX = QueryBackPointX();


            //find label
            foreach (var label in mLabels)
            {
                if (!label.gameObject.activeSelf)
                {
                    noticeLabel = label;
                    break;
                }
            }

            if (noticeLabel == null)
            {
                UnityEngine.GameObject go = NGUITools.AddChild(this.gameObject, LabelTemplate.gameObject);
                noticeLabel = go.GetComponent<UILabel>();

                mLabels.Add(noticeLabel);
            }

            // The label is activated before it is measured, so later QueryBackPointX calls count
            // it.
            NGUITools.SetActive(noticeLabel.gameObject, true);

            // ResizeFreely lets the label grow to the full text width, so printedSize.x below is
            // the real text length that the target and the spacing depend on.
            noticeLabel.overflowMethod = UILabel.Overflow.ResizeFreely;
            noticeLabel.text = str;

            float length = noticeLabel.printedSize.x;
            float toX = EndPointX - length;
            noticeLabel.gameObject.transform.localPosition = new UnityEngine.Vector3(curPosX,0,0);
            TweenPosition.Begin(noticeLabel.gameObject, UnityEngine.Mathf.Abs(curPosX - toX) / SliderSpeed, new UnityEngine.Vector3(toX, 0, 0), false);
        }
        //verticl
        else if (m_ShowType == ShowType.Vertical)
        {
            float curPosY = QueryBackPointY();

            //find label
            foreach (var label in mLabels)
            {
                if (!label.gameObject.activeSelf)
                {
                    noticeLabel = label;
                    break;
                }
            }

            if (noticeLabel == null)
            {
                UnityEngine.GameObject go = NGUITools.AddChild(this.gameObject, LabelTemplate.gameObject);
                noticeLabel = go.GetComponent<UILabel>();

                mLabels.Add(noticeLabel);
            }

            NGUITools.SetActive(noticeLabel.gameObject, true);

            // The top pivot puts localPosition at the label's top edge, which QueryBackPointY
            // relies on when it subtracts the printed height to find the bottom.
            noticeLabel.rawPivot = UIWidget.Pivot.Top;
            noticeLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
            noticeLabel.width = LabelTemplate.width;
            noticeLabel.text = str;
            noticeLabel.gameObject.transform.localPosition = (new UnityEngine.Vector3(0, curPosY, 0));
            // With the defaults and nothing visible, curPosY = -10 - 40 = -50; a 30-high label
            // gets toY = 50 + 30 = 80 and runs |-50 - 80| / 10 = 13 seconds.
            float toY = EndPointY + noticeLabel.printedSize.y;
            TweenPosition.Begin(noticeLabel.gameObject, UnityEngine.Mathf.Abs(curPosY - toY) / SliderSpeed, new UnityEngine.Vector3(0, toY, 0), false);
        }
    }

    private float GetLocalW(string str)
    {
        return NGUIText.CalculatePrintedSize(str).x;
    }

    /// <summary>
    /// Takes the largest localPosition.x plus printed width over the active labels, never below
    /// StartPointX, and adds Spacing. A label at x 140 that is 200 wide yields 340 + 40 = 380.
    /// </summary>
    private float QueryBackPointX()
    {
        float backPoint = StartPointX;

        foreach (var label in mLabels)
        {
            if (label.gameObject.activeSelf)
            {
                float lenth = label.printedSize.x;
                float posX = label.transform.localPosition.x + lenth;

                if (backPoint < posX)
                {
                    backPoint = posX;
                }
            }
        }

        return backPoint + Spacing;
    }

    /// <summary>
    /// Works like QueryBackPointX but downward: it takes the lowest bottom edge (y minus printed
    /// height) among the active labels, never above StartPointY, and subtracts Spacing. A label at
    /// -50 that is 30 high yields -80 - 40 = -120.
    /// </summary>
    private float QueryBackPointY()
    {
        float backPoint = StartPointY;

        foreach (var label in mLabels)
        {
            if (label.gameObject.activeSelf)
            {
                float lenth = label.printedSize.y;
                float posY = label.transform.localPosition.y - lenth;

                if (backPoint > posY)
                {
                    backPoint = posY;
                }
            }
        }

        return backPoint - Spacing;
    }

    /// <summary>
    /// Returns true as soon as any pooled label is active; PushString and Update use it to decide
    /// when Appear and Disappear fire.
    /// </summary>
    public bool IsExistActiveText()
    {
        bool ret = false;
        foreach (var label in mLabels)
        {
            if (label.gameObject.activeSelf)
            {
                ret = true;
                break;
            }
        }

        return ret;
    }
}
