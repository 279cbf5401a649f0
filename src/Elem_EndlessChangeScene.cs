/// <summary>
/// Runs the inherited flash with fixed timings: 0.6 delay, 0.6 appear, 0.2 disappear.
/// </summary>
public class Elem_EndlessChangeScene : Elem_FlashScreen
{
	private float _fDelay = 0.6f;
	private float _fDuraAppear = 0.6f;
	private float _fDuraDisappear = 0.2f;

	public void Appear()
	{
		this.Run(_fDelay, _fDuraAppear, _fDuraDisappear);
	}
}
