/// <summary>
/// Holds a hero ID with the soul stone capacity and the count already taken in.
/// </summary>
public class HeroSoulStoneInfo
{
    public int heroID;

    //可以容纳的数量
    public int maxSoulStoneNum;

    //已经接纳的数量
    public int currentSoulStoneNum;
}
