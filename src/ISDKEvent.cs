/// <summary>
/// Contract for SDK setup, credential getters and keyed lookup of untyped parameters.
/// </summary>
public interface ISDKEvent
{
    void InitSDK();
    string GetAppKey();
    string GetUserId();
    string GetPwd();
    object GetParam(string strParamKey);
}
