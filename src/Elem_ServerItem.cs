/// <summary>
/// Fills one server row from ServerConfig.dic, keyed by server id. The id must exist there, or the
/// indexer throws. The area label formats the id into a localized template, and the name is
/// localized from the record. The record's status is cast to ServerState, which picks the colour,
/// outline and text for new, hot or full servers; any other state leaves the state label as it was.
/// The id is stored last and exposed through ServerId.
/// </summary>
public class Elem_ServerItem : UIControl_ListItemBase
{
    public UILabel _lbArea;
    public UILabel _lbServerName;
    public UILabel _lbState;

    private int _nServerId;
    public int ServerId
    {
        get
        {
            return _nServerId;
        }
    }

    public void Init(int nAreaIndex, int nServerId)
    {
        ServerConfig rec = ServerConfig.dic[nServerId];

        _lbArea.text = string.Format(Localization.Get("denglu_areaqu"), nServerId);
        _lbServerName.text = Localization.Get(rec.serverName);
        GenerateStateText(_lbState, (ServerState)rec.serverStatus);

        _nServerId = nServerId;
    }

    private void GenerateStateText(UILabel lbState, ServerState eState)
    {
        switch (eState)
        {
            case ServerState.NewServer:
                lbState.color = ColorFactory.GetColor(ColorName.CustomGreen);
                lbState.effectColor = ColorFactory.GetColor(ColorName.GreenOutLine);
                lbState.text = Localization.Get("denglu_xinfu");
                break;
            case ServerState.Hot:
                lbState.color = ColorFactory.GetColor(ColorName.CustomPurple);
                lbState.effectColor = ColorFactory.GetColor(ColorName.PurpleOutLine);
                lbState.text = Localization.Get("denglu_huore");
                break;
            case ServerState.BoomFull:
                lbState.color = ColorFactory.GetColor(ColorName.CustomOrange);
                lbState.effectColor = ColorFactory.GetColor(ColorName.OrangeOutLine);
                lbState.text = Localization.Get("denglu_baoman");
                break;
            default:
                break;
        }
    }
}
