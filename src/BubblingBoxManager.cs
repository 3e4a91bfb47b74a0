/*
 * Shows pop-up boxes for gained items and a combat value change view. Item lists passed to
 * PopMsgBox are collected into at most two pending batches, and a 0.5 second delayed call starts
 * the WaitExc coroutine if it is not already running. WaitExc takes boxes from the FormManager
 * cache and lays out the first batch three at a time. It records each box in lstRefBox so DeQueue
 * can close the oldest one first. The instance is stored as a static singleton in Awake.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZalleVik;
using UnityEngine;

public class BubblingBoxManager : MonoBehaviour
{
	/// <summary>
	/// Number of boxes shown on screen before WaitExc pauses; it also sets how many vertical slots
	/// there are.
	/// </summary>
	private const int QueueSize = 3;

	private static BubblingBoxManager mInstance;

	/// <summary>
	/// True while WaitExc is running. PopMsgBox reads it to decide whether to merge data into the
	/// running batch or a waiting one.
	/// </summary>
	private bool m_started;

	private Queue msgQue = new Queue();

	private Queue fightQue = new Queue();

	private Queue attrque = new Queue();

	private Queue<BubblingBox> lstRefBox = new Queue<BubblingBox>();

	private List<sdmb_FightValue> lstFightBox = new List<sdmb_FightValue>();

	private List<List<UIItemData>> m_data = new List<List<UIItemData>>();

	private sdmb_FightValue mFightValueView;

	public static BubblingBoxManager Instance
	{
		get
		{
			return BubblingBoxManager.mInstance;
		}
	}

	public void DeQueue()
	{
		if (this.lstRefBox.Count == 0)
		{
			return;
		}
		BubblingBox bubblingBox = this.lstRefBox.Dequeue();
		// The oldest box is closed first, matching the order WaitExc enqueued them.
		bubblingBox.Close();
	}

	private void Awake()
	{
		BubblingBoxManager.mInstance = this;
	}

	public void DequeueFightValue()
	{
		if (this.fightQue.Count <= 0)
		{
			return;
		}
		this.fightQue.Dequeue();
	}

	public int MsgCount()
	{
		return this.msgQue.Count;
	}

	public void Close()
	{
		this.lstRefBox.Clear();
		this.msgQue.Clear();
		this.fightQue.Clear();
		this.attrque.Clear();
		this.lstFightBox.Clear();
	}

	public BubblingBox GetBubblingBox()
	{
		return FormManager.Instance.GetFreeInCache("BubblingBox") as BubblingBox;
	}

	public void PopMsgBox(string text)
	{
		Debug.LogWarning("[WARN]use PromptBoxMgr.Instance.PopPromtpBubblingBox instead");
	}

	public void PopMsgBox(List<UIItemData> data)
	{
		if (data.Count == 0)
		{
			return;
		}
		// While a batch is playing, new data goes to a second batch, and at most two batches are
		// kept; later data merges into the second.
		if (this.m_data.Count == 0)
		{
			this.m_data.Add(data);
		}
		else if (this.m_started)
		{
			if (this.m_data.Count != 2)
			{
				this.m_data.Add(data);
			}
			else
			{
				this.m_data[1].AddRange(data);
			}
		}
		else
		{
			this.m_data[0].AddRange(data);
		}
		// This is scheduled on every call, but InvokeCorout starts nothing while a run is active,
		// so repeated calls start at most one coroutine.
		base.Invoke("InvokeCorout", 0.5f);
	}

	private void InvokeCorout()
	{
		if (!this.m_started)
		{
			base.StartCoroutine("WaitExc");
		}
	}

	public IEnumerator WaitExc()
	{
		this.m_started = true;
		int n = 0;
		List<UIItemData> data = this.m_data[0];
		for (int i = 0; i < data.Count; i++)
		{
			UIGameItemData itemData = data[i] as UIGameItemData;
			if (itemData == null)
			{
				continue;
			}
			BubblingBox bubblingBox = this.GetBubblingBox();
			this.lstRefBox.Enqueue(bubblingBox);
			// A missing pItem is passed as item id 0.
			bubblingBox.ShowBox((itemData.pItem == null) ? 0 : itemData.pItem.GetItemId(), itemData.currencyType, itemData.number);
			n++;
			// Slots count down within each group of three: n=1 gives pos 2 (y 4), n=2 gives pos 1
			// (y -40), and n=3 gives pos 0 (y -84).
			int pos = QueueSize - ((n % QueueSize == 0) ? QueueSize : (n % QueueSize));
			bubblingBox.gameObject.transform.localPosition = new Vector3(0f, 44 * pos - 84, -1000f);
			// After every third box the loop waits an extra 1.5 seconds before moving to the next
			// group.
			if (n % QueueSize == 0)
			{
				yield return new WaitForSeconds(1.5f);
			}
			yield return new WaitForSeconds(0.2f);
		}
		yield return new WaitForSeconds(1.3f);
		// Drops the finished batch so that a waiting second batch becomes index 0 for the nested
		// run.
		if (this.m_data.Count > 0)
		{
			this.m_data.RemoveAt(0);
		}
		if (this.m_data.Count > 0)
		{
			// Runs the next batch as a nested coroutine, and m_started is cleared only after every
			// batch is done.
			yield return this.WaitExc();
		}
		this.m_started = false;
	}

	public sdmb_FightValue GetFightValueBox()
	{
		return FormManager.Instance.GetFreeInCache("sg_FightValue") as sdmb_FightValue;
	}

	public sdmb_AttrChange GetAttrChangeBox()
	{
		return FormManager.Instance.GetFreeInCache("sg_AttrChange") as sdmb_AttrChange;
	}

	public void ShowFightChangeView(ulong oldValue, ulong newValue)
	{
		// Only one combat value view is kept; any earlier one is closed before a new one is taken
		// from the cache.
		if (this.mFightValueView != null)
		{
			this.mFightValueView.Close();
		}
		this.mFightValueView = this.GetFightValueBox();
		this.mFightValueView.SetupArg(new FormParamter(oldValue, newValue));
		this.mFightValueView.Open();
	}
}
