/// <summary>
/// Holds an item ID and amount; AddAmount and ResetAmount clamp the amount to zero or above, but
/// the constructor does not.
/// </summary>
public class BankItemInfo
{
    public int ID;

    int m_value;

    public BankItemInfo(int _id, int _value)
    {
        ID = _id;
        value = _value;
    }

    public int value
    {
        get { return m_value; }

        set 
        {
            m_value = value;
        }
    }

    /// <summary>
    /// Adding -5 to 3 gives -2, which is clamped to 0.
    /// </summary>
    public void AddAmount(int _value)
    {
        value = value + _value;

        if (value <= 0)
        {
            value = 0;
        }
    }

    public void ResetAmount(int _value)
    {
        value = _value;

        if (value <= 0)
        {
            value = 0;
        }
    }
}
