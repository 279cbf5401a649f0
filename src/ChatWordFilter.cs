/*
 * Wraps a WordFilter whose word list is loaded from the keys of StringFilter.dic, offering masking
 * of chat text and a substring test against that list.
 */
using System;
using UnityEngine;

public class ChatWordFilter
{
    static ChatWordFilter instance;
    public ChatWordFilter()
    {
    }

    public static ChatWordFilter Instance()
    {
        if (instance == null)
        {
            instance = new ChatWordFilter();
        }
        return instance;
    }

    public void LoadFilterFile()
    {
        StringFilter.load();

        _filter.s_filters = new string[StringFilter.dic.Count];

        int nIndex = 0;
        foreach (var bs in StringFilter.dic)
        {
            _filter.s_filters[nIndex++] = bs.Key;
        }
    }

    WordFilter _filter = new WordFilter();
    public string Filter(string strContent)
    {
        string strFiltered = null;
        // Returns what WordFilter.filter writes to its out parameter, called with fixed options
        // and "*".
        _filter.filter(strContent, out strFiltered, 1, false, false, "*");

        return strFiltered;
    }

    public bool IsHaveStr(string str)
    {
        bool bIsHave = false;
        // An ordinal, case-sensitive substring check that stops at the first listed word found.
        foreach (var s_filter in _filter.s_filters)
        {
            if (str.Contains(s_filter))
            {
                bIsHave = true;
                break;
            }
        }
        return bIsHave;
    }
}
