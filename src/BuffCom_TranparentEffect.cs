using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes the role see-through while equipped: every renderer colour with "_Color" gets the alpha
/// buffParam1 per mille (half when not set); UnEquip puts the colours back.
/// </summary>
public class BuffCom_TranparentEffect : MonoBehaviour
{
    const string COLOR_NAME = "_Color";

    private List<Material> _lstMats = new List<Material>();
    private List<Color> _lstSrcColors = new List<Color>();

    public void Equip(GameObject goHitter, BuffConfig config)
    {
        UnEquip();
        float fAlpha = config.buffParam1 > 0 ? config.buffParam1 / 1000f : 0.5f;

        Renderer[] arrRends = goHitter.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < arrRends.Length; i++)
        {
            Material mat = arrRends[i].material;
            if (!mat.HasProperty(COLOR_NAME) || _lstMats.Contains(mat))
            {
                continue;
            }
            Color color = mat.GetColor(COLOR_NAME);
            _lstMats.Add(mat);
            _lstSrcColors.Add(color);
            color.a = fAlpha;
            mat.SetColor(COLOR_NAME, color);
        }
    }

    public void UnEquip()
    {
        for (int i = 0; i < _lstMats.Count; i++)
        {
            if (_lstMats[i] != null)
            {
                _lstMats[i].SetColor(COLOR_NAME, _lstSrcColors[i]);
            }
        }
        _lstMats.Clear();
        _lstSrcColors.Clear();
    }
}
