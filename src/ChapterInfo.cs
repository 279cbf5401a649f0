/// <summary>
/// Per-chapter record of clear flag, type and opening level.
/// </summary>
public class ChapterInfo
{
    public int chapterID;
    public bool isClear;
    public int chapterType;
    public int chapterOpenLevel;

    public ChapterInfo(int _chapterID)
    {
        chapterID = _chapterID;
    }
}
