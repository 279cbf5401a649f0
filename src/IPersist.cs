/// <summary>
/// Saves an object under a name and loads it back (null when nothing was saved).
/// </summary>
public interface IPersist
{
	void SaveBinaryToFile(object obj, string strName);
	object LoadBinaryFromFile(string strName);
}
