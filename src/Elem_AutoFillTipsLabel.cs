/*
 * Shows a random localized tip from the tips table each time the label is enabled, and loads the
 * table in Awake if it is empty.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class Elem_AutoFillTipsLabel : MonoBehaviour
{
    private UILabel _comLabel;

    void Awake()
    {
        if(tips.dic.Count == 0)
        {
            tips.load();
        }

        _comLabel = GetComponent<UILabel>();
    }

    void OnEnable()
    {
        // 未加载表格
        if (tips.dic.Count == 0)
        {
            _comLabel.text = "Loading";
            return;
        }

        // Random.Range with int bounds excludes the maximum, so with 5 tips nIdx runs from 1 to 5;
        // the table keys are read as 1 to Count.
        int nIdx = UnityEngine.Random.Range(1, tips.dic.Count + 1);
        _comLabel.text = Localization.Get(tips.dic[nIdx].tipscontent);
    }
}
