/*
 * Supplies runtime values that guide listeners look up by key. PetGradeFrameCurPetId returns the
 * pet id shown in the pet grade frame, or 0 when that frame is missing or inactive. Any other key
 * returns null.
 */
using UnityEngine;

public class GuideNeedParam : MonoBehaviour
{

    public GuideNeedParam()
    {
    }

    /// <summary>
    /// 获取特定的参数值
    /// </summary>
    /// <param name="eType"></param>
    /// <returns></returns>
    public static object GetParam(GuideParam eType)
    {
        switch (eType)
        {
            case GuideParam.PetGradeFrameCurPetId:
                return PetGradeFrameCurPetId();
        }
        return null;
    }

    public static int PetGradeFrameCurPetId()
    {
        IFrame frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_FRAMEPETGRADE);
        if (frame == null || frame.gameObject.activeInHierarchy == false) return 0;

        // The cast throws if the frame is not a FramePetGrade.
        FramePetGrade framePet = (FramePetGrade)frame;
        return framePet.GetCurShowPetId();
    }
}
