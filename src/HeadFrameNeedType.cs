/*
 * Four requirement kinds valued 1 to 4; the default value 0 names none.
 */
using ProtoBuf;

public enum HeadFrameNeedType
{
    NormalOpen                  =  1,//原始状态，暂时无语啊条件达到开放的
    VIPLimit                    =  2,//需要VIP等级
    GainItem                    =  3,//需要获取某个物品，用剩余天数quier达到时间为止
    PVPRankLimit                =  4,//需要PVP达到某个级别
}
