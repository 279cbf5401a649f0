/*
 * Stores two hero ids through Init, and PlayAnim passes id i to combine line i. OnLoad paints the
 * background black.
 */
using UnityEngine;

public class FrameConbimeSkill : IFrame
{
    public UISprite _bg;
    public UICombineLine[] _lstLines;
    private int[] _nHeroIds = new int[2];

    public override void OnLoad()
    {
        base.OnLoad();
        _bg.color = Color.black;
    }

    protected override void OnActive(bool active)
    {
        base.OnActive(active);
    }

    public void PlayAnim()
    {
        // _nHeroIds has two slots, so _lstLines may hold at most two entries.
        for (int i = 0; i < _lstLines.Length; i++)
        {
            _lstLines[i].PlayAnim(_nHeroIds[i]);
        }
    }

    public void Init(int nHeroId0, int nHeroId1)
    {
        _nHeroIds[0] = nHeroId0;
        _nHeroIds[1] = nHeroId1;
    }
}
