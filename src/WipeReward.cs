/*
 * Merges reward items by id and builds one hidden item widget per distinct id once the item prefab
 * loads. When asked, it reveals them one at a time with an animation clip. InitReward must run
 * first, and its resource callback AfterLoadItem fills itemList. StartShowItemAnimation then walks
 * that list through showCount, chaining ShowItemAnimation with Invoke until every entry is shown
 * and OnAnimationFinished fires.
 */
using UnityEngine;
using System.Collections.Generic;
public class WipeReward : MonoBehaviour {
    public UITable wipeResult_Table_UItable;

    public UIGrid wipeResult_Grid_UIGrid;

    public UILabel Count_UIlabel;

    public UISprite resultBk_UIsprite;

    private List<sysaria.itemdata> itemData = new List<sysaria.itemdata>();

    /// <summary>
    /// Maps item id to summed count. It is never cleared, so a second InitReward adds onto the
    /// totals of the first.
    /// </summary>
    private Dictionary<int, int> itemDataDic = new Dictionary<int, int>();

    private int itemcount;

    private int showCount;
    public AnimationClip singleItemAnimation;

    private List<GameObject> itemList = new List<GameObject>();

    public delegate void VOIDDELEGATE();

    public VOIDDELEGATE OnAnimationFinished;

    public void InitReward(List<sysaria.itemdata> _itemData, int _count = 0) {
        itemData = _itemData;
        itemcount = itemData.Count;

        if (null != Count_UIlabel) {
            Count_UIlabel.text = _count.ToString();
        }

        // Duplicate ids are summed: (id 7, 2) and (id 7, 3) become the single entry 7 → 5. Later
        // counts therefore use distinct ids, not itemcount.
        for (int i = 0; i < itemcount; i++) {
            if (!itemDataDic.ContainsKey((int)itemData[i].itemid)) {
                itemDataDic[(int)itemData[i].itemid] = (int)itemData[i].itemnum;
            } else {
                itemDataDic[(int)itemData[i].itemid] = itemDataDic[(int)itemData[i].itemid] + (int)itemData[i].itemnum;
            }
        }

        ResourceManager.MyResMgr.AddRequest("SingleItem", "UI", AfterLoadItem, null);

    }

    public void AfterLoadItem(Object assert, object arg) {
        foreach (var _kv in itemDataDic) {
            GameObject _itemobj = NGUITools.AddChild(wipeResult_Grid_UIGrid.gameObject, (GameObject)assert);
            _itemobj.GetComponent<SingleItem>().InitItem(_kv.Key, _kv.Value, null, false);
            _itemobj.collider.enabled = false;
            _itemobj.SetActive(true);
            itemList.Add(_itemobj);

            //在这里修改宝库中的宝物；
            TreasureInfo.Instance().AddItem(_kv.Key, _kv.Value);

        }
        if (itemDataDic.Count > 5) {
            resultBk_UIsprite.height = 270;
        } else {
            resultBk_UIsprite.height = 180;
        }
        // The layout is computed while the widgets are still active. They are then hidden, and the
        // whole panel stays off until StartShowItemAnimation.
        wipeResult_Grid_UIGrid.Reposition();
        //初始化结束刚开始要隐藏物品
        for (int i = 0; i < itemList.Count; i++) {
            itemList[i].SetActive(false);
        }
        showCount = 0;
        this.gameObject.SetActive(false);
    }

    private void Reposition() {
        wipeResult_Grid_UIGrid.Reposition();
    }

    public void StartShowItemAnimation(VOIDDELEGATE _on_finish_animation) {
        // Assigning null first drops any earlier listener, so only the newest callback runs.
        OnAnimationFinished = null;
        OnAnimationFinished += _on_finish_animation;
        this.gameObject.SetActive(true);
        wipeResult_Grid_UIGrid.Reposition();
        ShowItemAnimation();
    }

    void ShowItemAnimation() {
        // Example: with three items and a 0.5 s clip, items appear at 0, 0.5 and 1.0 s, and the
        // callback fires at 1.5 s once showCount reaches 3.
        if (showCount >= itemDataDic.Count) {
            if (OnAnimationFinished != null) {
                OnAnimationFinished();
            }
            return;
        }
        //添加动画组件
        Animation _anim = itemList[showCount].AddComponent<Animation>();

        _anim.clip = singleItemAnimation;
        _anim.AddClip(singleItemAnimation, "Single_Item_Animation");
        _anim.playAutomatically = false;

        itemList[showCount].gameObject.SetActive(true);
        _anim.Play();
        float _length = singleItemAnimation.length;
        showCount++;
        // Invoke by method name re-enters this method after the clip's length, so reveals never
        // overlap.
        Invoke("ShowItemAnimation", _length);
    }

}
