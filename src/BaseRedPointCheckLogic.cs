/*
 * Base for red-dot check logic: Init runs GenerateCheck once, and subclasses override
 * GenerateCheck to compute state, CheckParam to read it and SendCheckEvent to publish it.
 */
using ProtoBuf;
using sysaria;

//检测红点事件逻辑
public class BaseRedPointCheckLogic 
{
    public BaseRedPointCheckLogic()
    {
    }

    public virtual void Init()
    {
        GenerateCheck();
    }

    public virtual void UnInit()
    {

    }

    //如果有执行方法，就用这个方法进行逻辑的生成
    public virtual void GenerateCheck()
    {

    }

    //只用这个方法来取得检测的结果
    public virtual bool CheckParam(object objParam = null)
    {
        return false;
    }

    //执行了GenerateCheck之后备用的调用方法
    public virtual void SendCheckEvent()
    {

    }

}
