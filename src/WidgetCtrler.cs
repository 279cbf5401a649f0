/*
 * Manages a widget attached to a role. Switch clears the old children and loads a configured
 * widget prefab under this object. Drop clears the children and removes this component, and
 * ShowEffect plays or stops the particle systems beneath it. _bIsShow caches the last visibility,
 * so repeating the same value does nothing.
 */
using System;

using UnityEngine;

public class WidgetCtrler : RoleEmbellishBase
{
    private bool _bIsShow = true;
    public override void Init(int nHeroID, HeroInfoBase heroInfo, Action<GameObject> afterLoad = null)
    {
        base.Init(nHeroID, heroInfo, afterLoad);
    }

    /// <summary>
    /// 丢弃
    /// </summary>
    /// <returns>丢弃完成后将创建不掉副本 返回true 否者返回false</returns>
    public override bool Drop(int nHeroID, Action<GameObject> afterLoad = null)
    {
        base.Drop(nHeroID, afterLoad);

        foreach (Transform child in gameObject.transform)
        {
            GameObject.Destroy(child.gameObject);
        }
        // Only this component is destroyed, not its GameObject. Returning true reports that it is
        // gone.
        GameObject.Destroy(this);
        return true;
    }
    public override void Switch(int nEmbellishID, Action<GameObject> afterLoad = null)
    {
        base.Switch(nEmbellishID, afterLoad);
        // Checked after base.Switch has run. An ID missing from WidgetConfig, or one already
        // current, loads nothing here.
        if (!WidgetConfig.dic.ContainsKey(nEmbellishID) || _nCurEmbellishID == nEmbellishID)
            return;
        _nCurEmbellishID = nEmbellishID;
        foreach (Transform child in gameObject.transform)
        {
            GameObject.Destroy(child.gameObject);
        }
        WidgetConfig _config = WidgetConfig.dic[nEmbellishID];
        TranslateEmbellishPrefab(_config.widgetPrefabName, "Prefabs/Widgets", afterLoad);
    }

    public void ShowEffect(bool bShow)
    {
        if (_bIsShow == bShow)
            return;
        // Collects the particle systems on this object and its children at call time.
        ParticleSystem[] effList = GetComponentsInChildren<ParticleSystem>();
        for(int i = 0; i < effList.Length; ++i)
        {
            if (bShow)
                effList[i].Play();
            else
                effList[i].Stop();
        }
        _bIsShow = bShow;
    }
}
