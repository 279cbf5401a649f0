/*
 * Plays the exhibit show for obtained items. The static ShowExhibitFrame opens the frame and runs
 * PlayShow, which plays the start effect and then the hero show. It hides the frame before calling
 * the end action. The list overload chains items one after another, and CheckItemIsNeedExhibit
 * decides from an item's action type whether to show it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FrameExhibitShow : IFrame
{
    public Elem_LotteryHeroShow _heroShow;
    public Elem_LotteryAnimEffect _animEffect;
    public static void ShowExhibitFrame(int nItemId, System.Func<ActionConfig, bool> funcCheckShowPieceWnd = null, System.Action endAction = null)
    {
        FrameExhibitShow frame = ToolsUseful.ShowAndGetFrame<FrameExhibitShow>(ID_FRAME.ID_FRAME_EXHIBITSHOW);
        frame.StartCoroutine(frame.PlayShow(nItemId, funcCheckShowPieceWnd, () =>
        {
            frame.Hide();
            if (endAction != null)
            {
                endAction();
            }
        }));
    }

    /// <summary>
    /// lstItemIds must be non-empty and is consumed: after each item finishes, its head entry is
    /// removed and the method recurses. actionAllEnd runs once, when the list is empty.
    /// </summary>
    public static void ShowExhibitFrame(List<int> lstItemIds, System.Func<ActionConfig, bool> funcCheckShowPieceWnd = null, System.Action actionAllEnd = null)
    {
        ShowExhibitFrame(lstItemIds[0], funcCheckShowPieceWnd, () =>
        {
            lstItemIds.RemoveAt(0);
            if (lstItemIds.Count == 0)
            {
                if (actionAllEnd != null)
                {
                    actionAllEnd();
                }
            }
            else
            {
                ShowExhibitFrame(lstItemIds, funcCheckShowPieceWnd, actionAllEnd);
            }
        });
    }

    /// <summary>
    /// Returns true only for items whose action activates a hero, pet, weapon or widget. An unknown
    /// item or action id returns false.
    /// </summary>
    public static bool CheckItemIsNeedExhibit(int nItemId)
    {
        if (ItemConfig.dic.ContainsKey(nItemId) == false)
        {
            return false;
        }
        int actionId = ItemConfig.dic[nItemId].itemActionId;
        if (ActionConfig.dic.ContainsKey(actionId) == false)
        {
            return false;
        }

        ActionType eActionType = (ActionType)ActionConfig.dic[actionId].actionType;
        if (eActionType == ActionType.ActiveHero ||
            eActionType == ActionType.ActivePet ||
            eActionType == ActionType.ActiveWeapon ||
            eActionType == ActionType.ActiveWidget)
        {
            return true;
        }

        return false;
    }

    public IEnumerator PlayShow(int nItemId, System.Func<ActionConfig, bool> funcCheckShowPieceWnd, System.Action endAction = null)
    {
        _heroShow.gameObject.SetActive(false);
        // The hero show stays hidden until the start effect's coroutine finishes, because yield
        // return waits on the started coroutine.
        yield return StartCoroutine(_animEffect.PlayStart());
        _heroShow.gameObject.SetActive(true);
        yield return StartCoroutine(_heroShow.PlayShow(nItemId, funcCheckShowPieceWnd));

        if (endAction != null)
        {
            endAction();
        }
    }
}
