/*
 * Hosts the friends window's tabs: contacts, recent contacts, mail and the friend view. It
 * switches between them with SetNextTable and reports locked tabs through ClickCheckIsLocked. The
 * first form argument picks the tab to open, and closing resets it to the friends tab.
 */
using UnityEngine;
using ZalleVik;

public class sdmb_FriendsTableForm : TableForm 
{
    public override void SetupArg(FormParamter p)
    {
        base.SetupArg(p);

        if (p != null)
        {
            mOpenView = (FUNC_FORM_ARG)p.mArg0;
        }
    }
    public override bool IsNeedSetLayer()
    {
        return true;
    }
    protected override void Awake()
    {
        base.Awake();

        AddChild(FUNC_FORM_ARG.SHOW_FRIENDS);
        AddChild(FUNC_FORM_ARG.SHOW_MAIL);
        AddChild(FUNC_FORM_ARG.SHOW_RECENT);
    }

    protected override void OnClose()
    {
        // Reset before the base close, so a later open without an argument starts on the friends
        // tab.
        mOpenView = FUNC_FORM_ARG.SHOW_FRIENDS;
        base.OnClose();
    }
    public override FormType GetFormType()
    {
        return FormType.FORM_TYPE_SDMB_FRIENDS;
    }

    public void OnClickClose()
    {
        Form.SafeClose(FormType.FORM_TYPE_SDMB_FRIENDS);
    }

    public void OnShowLatestContacts()
    {
        // Both contact tabs share one view. If that view is not showing, the type is set and the
        // view is switched in. If it is showing, the type is set and the view is marked dirty,
        // which rebuilds it in place. The type goes through mType so a change drops the old
        // selection.
        if(CurrentTable != "sdmb_ContactsView")
        {
            sdmb_ContactsView.mType = sdmb_ContactsView.TYPE.LatestContacts;
			SetNextTable("sdmb_ContactsView", true);
		}
        else
        {
            sdmb_ContactsView.mType = sdmb_ContactsView.TYPE.LatestContacts;
            sdmb_ContactsView.Instance.Dirty(true);
        }
    }

    public void OnClickLatestContactsLocked()
    {
        Hero.MyHero.ClickCheckIsLocked((uint)FUNC_FORM_ARG.SHOW_RECENT, true);
    }
   
    public void OnShowContacts()
    {
        if (CurrentTable != "sdmb_ContactsView")
        {
            sdmb_ContactsView.mType = sdmb_ContactsView.TYPE.Contacts;
			SetNextTable("sdmb_ContactsView", true);
		}
        else
        {
            sdmb_ContactsView.mType = sdmb_ContactsView.TYPE.Contacts;
            sdmb_ContactsView.Instance.Dirty(true);
        }
    }

    public void OnClickContactsLocked()
    {
        Hero.MyHero.ClickCheckIsLocked((uint)FUNC_FORM_ARG.SHOW_FRIENDS, true);
    }

    public void OnShowMail()
    {
        if (CurrentTable != "sdmb_MailView")
        {
			SetNextTable("sdmb_MailView", true);
		}
    }

    public void OnShowFriend()
    {
        if (CurrentTable != "sdmb_Friend")
        {
            SetNextTable("sdmb_Friend", false);
        }
    }

    public void OnClickMailLocked()
    {
        Hero.MyHero.ClickCheckIsLocked((uint)FUNC_FORM_ARG.SHOW_MAIL, true);
    }
}
