/// <summary>
/// A row of on/off flags addressed by index, all off after Init.
/// </summary>
public class BitContent
{
	private System.Collections.BitArray _bits = new System.Collections.BitArray(0);

	public void Init(int nCount)
	{
		_bits = new System.Collections.BitArray(nCount);
	}

	/// <summary>
	/// An index outside the row reads as off.
	/// </summary>
	public bool GetValue(int nIndex)
	{
		return nIndex >= 0 && nIndex < _bits.Length && _bits[nIndex];
	}
}
