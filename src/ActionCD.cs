/// <summary>
/// One cooldown of ActionManagerBase, timed on Time.time and advanced by Update.
/// </summary>
public class ActionCD
{
	public int cdID;
	public bool IsFinished = true;

	private float _fStartTime;
	private float _fDuration;
	private float _fLeft;

	public ActionCD(int nCDID)
	{
		cdID = nCDID;
	}

	/// <summary>
	/// A length of 0 or less finishes the cooldown at once.
	/// </summary>
	public void StartCooldown(int nMilliSec)
	{
		_fStartTime = UnityEngine.Time.time;
		_fDuration = nMilliSec / 1000f;
		_fLeft = _fDuration;
		IsFinished = _fDuration <= 0f;
	}

	public void Update(float fTime)
	{
		_fLeft = _fDuration - (fTime - _fStartTime);
		if (_fLeft <= 0f)
		{
			_fLeft = 0f;
			IsFinished = true;
		}
	}

	public int GetLeftMS()
	{
		return IsFinished ? 0 : (int)(_fLeft * 1000f);
	}

	/// <summary>
	/// The part still to wait, from 1 just after the start to 0 when finished.
	/// </summary>
	public float GetLeftPercent()
	{
		return IsFinished || _fDuration <= 0f ? 0f : _fLeft / _fDuration;
	}
}
