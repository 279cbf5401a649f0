/*
 * Runs the lottery screen. OnLoad subscribes to a one-shot init event and requests lottery data;
 * when the data arrives, the frame is shown and both draw windows are filled from lottery items 1
 * and 2. A buy response hides the window and the common-frame controls, runs the optional
 * _edAfterBuy delegate, then plays a coroutine chain: start effect, a light animation chosen by
 * award count, then the award list. The award OK button resets the effects and restores the draw
 * windows with fresh item data.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class FrameLottery : IFrame
{
    public Elem_LotteryWnd _wnd1;
    public Elem_LotteryWnd _wnd2;
    public Transform _lotteryWnd;

    public Elem_LotterShowAward _awardShow;
    public Elem_LotteryAnimEffect _animEffect;

    public Animation _animLightOneItem;
    public Animation _animLightTenItem;

    /// <summary>
    /// Optional callback, executed on each buy response before the animations start.
    /// </summary>
    public EventDelegate _edAfterBuy;


    public override void OnLoad()
    {
        base.OnLoad();
        // The init handler removes itself when it fires, so each request made here leads to one
        // refresh of the windows.
        LotteryManager.Instance._event._eventOnInitLottery += _event__eventOnInitLottery;
        LotteryManager.Instance.Req_InitLotteryReq();

        // Removed before it is added, so several loads of the same instance keep a single
        // handler; OnDestroy removes it for good.
        LotteryManager.Instance._event._eventOnLotteryBuyReq -= _event__eventOnLotteryBuyReq;
        LotteryManager.Instance._event._eventOnLotteryBuyReq += _event__eventOnLotteryBuyReq;
    }

    void OnDestroy()
    {
        LotteryManager.Instance._event._eventOnLotteryBuyReq -= _event__eventOnLotteryBuyReq;
    }

    void Init()
    {
        // Window 1 gets item 1 and window 2 gets item 2. Each window receives its id, the item's
        // base-data todfrees, cdtime and lottimes cast to int, and the item's _startTime.
        LotteryItem item = LotteryManager.Instance.GetItem(1);
        _wnd1.Init(1, (int)item._baseData.todfrees, (int)item._baseData.cdtime, item._startTime, (int)item._baseData.lottimes);

        item = LotteryManager.Instance.GetItem(2);
        _wnd2.Init(2, (int)item._baseData.todfrees, (int)item._baseData.cdtime, item._startTime, (int)item._baseData.lottimes);
    }

    void LotteryWndActive(bool bActive)
    {
        // The draw window and the common frame's back button, resource bar and menu button are
        // always shown or hidden together.
        _lotteryWnd.gameObject.SetActive(bActive);

        if (bActive)
        {
            CommonUIManager.Instance.commonFrame.ShowBackBtn();
            CommonUIManager.Instance.commonFrame.ShowResource();
            CommonUIManager.Instance.commonFrame.ShowMenuBtn();
        }
        else
        {
            CommonUIManager.Instance.commonFrame.HideBackBtn();
            CommonUIManager.Instance.commonFrame.HideResource();
            CommonUIManager.Instance.commonFrame.HideMenuBtn();
        }
    }

    IEnumerator PlayLightAnim(int nItemCount)
    {
        // Exactly one award picks the one-item animation and any other count picks the ten-item
        // one; for example, 10 awards play _animLightTenItem.
        Animation anim = nItemCount == 1 ? _animLightOneItem : _animLightTenItem;
        ToolsUseful.ReplayParticleRoot(anim.transform);
        anim.gameObject.SetActive(true);
        anim.Play();

        // Waits for the clip's full length; the caller yields on this coroutine, so the award list
        // only appears after the light animation ends.
        yield return new WaitForSeconds(anim.clip.length);
    }

    private void _event__eventOnInitLottery()
    {
        LotteryManager.Instance._event._eventOnInitLottery -= _event__eventOnInitLottery;
        gameObject.SetActive(true);
        LotteryWndActive(true);
        // The award panel stays hidden until a buy response plays it in.
        _awardShow.gameObject.SetActive(false);
        Init();
    }

    private void _event__eventOnLotteryBuyReq(sysaria.player_lottery_buy_resp info)
    {
        LotteryWndActive(false);
        if(_edAfterBuy != null)
            _edAfterBuy.Execute();
        StartCoroutine(PlayLotterItemAnim(info));
    }

    IEnumerator PlayLotterItemAnim(sysaria.player_lottery_buy_resp info)
    {
        // Both light animations are hidden first so one left over from the previous draw doesn't
        // show. Each step below yields on its nested coroutine, so the steps run strictly in
        // sequence.
        _animLightOneItem.gameObject.SetActive(false);
        _animLightTenItem.gameObject.SetActive(false);
        yield return StartCoroutine(_animEffect.PlayStart());
        yield return StartCoroutine(PlayLightAnim(info.awardvect.Count));
        _awardShow.gameObject.SetActive(true);
        yield return StartCoroutine(_awardShow.PlayShowList(info.collectvect, info.awardvect, (int)info.lotteryid, info.awardvect.Count));
    }

    public void OnBnClickLotteryAwardWndOk()
    {
        // Undoes everything the buy sequence switched on, then refreshes the windows with Init so
        // counts and timers reflect the purchase.
        _animEffect.Reset();
        _animLightOneItem.gameObject.SetActive(false);
        _animLightTenItem.gameObject.SetActive(false);
        _awardShow.gameObject.SetActive(false);
        LotteryWndActive(true);
        Init();
    }

}
