/*
 * Instance() creates one shared object on first call, holding a dictionary of DataFormat.BaseInfo
 * records under int keys.
 */
using System.Collections.Generic;

using DataFormat;

public class BaseInfo
{
    private static BaseInfo instance;

    public Dictionary<int, DataFormat.BaseInfo> baseInfoDic = new Dictionary<int, DataFormat.BaseInfo>();

    public BaseInfo()
    {
    }

    public static BaseInfo Instance()
    {
        if (instance == null)
        {
            instance = new BaseInfo();
        }

        return instance;
    }
}
