/*
 * Shows a grade panel for the current dungeon. OnSetValue records the grade and its deadline, sets
 * the sprite, labels and effect names, and starts a slide-in animation; if the main view is
 * inactive, it clears isopen so that playCoroutine can start the animation later. Every frame,
 * Update refreshes two countdown labels until the deadline passes. ResetPos stops the animations,
 * hides both panels and restores the main view's button grid that the slide-in hid. Other code
 * reaches the instance set in Awake through the static Instance.
 */
using System.Collections;
using UnityEngine;

public class sngx_FbAppriaseChange : ZalleVik.Form
{
    public UISprite appriaseSp;

    public UILabel rewardlb;

    public UILabel time;

    public GameObject sfx;

    public UISprite moveSp;

    public UILabel moveLb;

    public UILabel movetimelb;

    public GameObject Movesfx;

    public GameObject appriaseObj;

    public GameObject MoveObj;

    /// <summary>
    /// Indexed by grade value minus one, so grade 1 picks the first name and grade 4 the last.
    /// </summary>
    private string[] sfxName = new string[4]
    {
        "sfx_ui_tongyong_sss", "sfx_ui_tongyong_a", "sfx_ui_tongyong_b", "sfx_ui_tongyong_c"
    };

    /// <summary>
    /// False means a slide-in is waiting for playCoroutine.
    /// </summary>
    private bool isopen = true;

    /// <summary>
    /// Countdown deadline in the same units as GameServerTime; zero means no countdown is running.
    /// </summary>
    private uint mTime;

    private DuplicateHandler.ActInsRate mCurentRate;

    private static sngx_FbAppriaseChange instance;

    private int _width;

    public static sngx_FbAppriaseChange Instance => instance;

    protected override void Awake()
    {
        int adaptationHeight = AppGame.GetAdaptationHeight();
        // Visible UI width in virtual units; for example, a 16:9 screen with an adaptation height
        // of 720 gives 1280.
        _width = (int)((float)Screen.width / Screen.height * adaptationHeight);
        instance = this;
        sfx.gameObject.SetActive(value: false);
        // Stays hidden until OnSetValue shows it.
        base.gameObject.SetActive(value: false);
        base.Awake();
    }

    protected override void Update()
    {
        base.Update();
        TimingChange();
    }

    protected override void OnReset()
    {
        base.OnReset();
        if (Hero.MyHero.MyMapInfo.maptype == 2 && Hero.MyHero.MyMapInfo.subType == 32)
        {
            appriaseObj.gameObject.SetActive(value: true);
            MoveObj.gameObject.SetActive(value: true);
        }
    }

    public void OnSetValue(DuplicateHandler.ActInsRate rate, uint time)
    {
        base.gameObject.SetActive(value: true);
        if (Hero.MyHero.MyMapInfo.maptype == 2)
        {
            // time is divided by 1000 before it is added, so 90000 gives a deadline 90 units after
            // the current server time.
            mTime = time / 1000 + Hero.MyHero.GameServerTime;
            mCurentRate = rate;
            appriaseSp.spriteName = DataManager.GetappraiseSpName(rate);
            if (appriaseSp.spriteName == "common_normal_sss")
            {
                appriaseSp.SetDimensions(100, 60);
            }
            else
            {
                appriaseSp.SetDimensions(47, 67);
            }

            // The text id is offset by the grade value, so each grade gets its own string.
            rewardlb.text = DataManager.GetStringLangById(400200146u + (uint)rate);
            moveLb.text = DataManager.GetStringLangById(400200146u + (uint)rate);
            if (MainView.Instance.isActiveAndEnabled)
            {
                StartCoroutine(ShowappriaseObj());
            }
            else
            {
                isopen = false;
            }

            sfx.GetComponent<SfxUILoader>().SetSfxName(sfxName[(uint)(rate - 1)]);
            Movesfx.GetComponent<SfxUILoader>().SetSfxName(sfxName[(uint)(rate - 1)]);
        }
    }

    public void playCoroutine()
    {
        if (!isopen && MainView.Instance.isActiveAndEnabled)
        {
            StartCoroutine(ShowappriaseObj());
            isopen = true;
        }
    }

    private void TimingChange()
    {
        if (mTime > 0)
        {
            // The label names the next lower grade; any other rate leaves both labels unchanged.
            switch (mCurentRate)
            {
                case DuplicateHandler.ActInsRate.e_Act_Ins_Rate_SSS:
                    SetShowData("A");
                    break;
                case DuplicateHandler.ActInsRate.e_Act_Ins_Rate_A:
                    SetShowData("B");
                    break;
                case DuplicateHandler.ActInsRate.e_Act_Ins_Rate_B:
                    SetShowData("C");
                    break;
                case DuplicateHandler.ActInsRate.e_Act_Ins_Rate_C:
                    SetShowData("D");
                    break;
            }

            // The labels are refreshed once more on the frame the deadline passes, and then the
            // updates stop.
            if (mTime <= Hero.MyHero.GameServerTime)
            {
                mTime = 0u;
            }
        }
    }

    private void SetShowData(string nextGrade)
    {
        time.text = StringBuilderManager.FormatStr(DataManager.GetStringLangById(100669u), DataManager.GetRemainTime(mTime, "D2"));
        movetimelb.text = StringBuilderManager.Format(DataManager.GetStringLangById(400200151u), DataManager.GetRemainTime(mTime, "D2"), nextGrade);
    }

    public void ResetPos()
    {
        // Stopping the coroutines first keeps a pending slide-in from hiding the button grid again
        // after it is restored here.
        StopAllCoroutines();
        appriaseObj.SetActive(value: false);
        MoveObj.SetActive(value: false);
        GameObject gridBtns = UnityHelper.Find(MainView.Instance.gameObject, "gridBtns");
        if (gridBtns != null)
        {
            gridBtns.SetActive(value: true);
        }
    }

    private IEnumerator ShowappriaseObj()
    {
        appriaseObj.SetActive(value: true);
        // Starts off-screen to the right at x 3000 and slides to x 236 over one second.
        transform.localPosition = new Vector3(3000f, 312f, 0f);
        TweenPosition.Begin(base.gameObject, 1f, new Vector3(236f, 312f, 0f), isWorldPosition: false, 9.8f);
        yield return new WaitForSeconds(0.5f);
        // Switching the effect off and then on restarts it even if it was already active.
        sfx.SetActive(value: false);
        sfx.SetActive(value: true);
        GameObject gridBtns = UnityHelper.Find(MainView.Instance.gameObject, "gridBtns");
        if (gridBtns != null)
        {
            gridBtns.SetActive(value: false);
        }
    }

    private void moveAppriase()
    {
        // The target x lies at the left edge: with _width 1280 it is 160 - 1280 = -1120.
        TweenPosition.Begin(appriaseObj, 1f, new Vector3(160 - _width, -405f, 0f), isWorldPosition: false, 9.8f);
    }

    private IEnumerator ShowMoveObj()
    {
        MoveObj.SetActive(value: true);
        MoveObj.transform.localPosition = new Vector3(160f, -150f, 0f);
        yield return new WaitForSeconds(0.5f);
        // With _width 1280, this stops at x -580 before the final slide to (-1120, -405).
        TweenPosition.Begin(MoveObj, 1f, new Vector3(160 - _width / 2 - 100, -150f, 0f), isWorldPosition: false, 9.8f);
        yield return new WaitForSeconds(1.5f);
        TweenPosition.Begin(MoveObj, 1f, new Vector3(160 - _width, -405f, 0f), isWorldPosition: false, 9.8f);
        yield return new WaitForSeconds(1f);
        // Hidden and moved back to its start so that the next run begins from the same place.
        MoveObj.SetActive(value: false);
        MoveObj.transform.localPosition = new Vector3(160f, -150f, 0f);
    }
}
