/*
 * Pairs a skill ID and level with _nSkillOnlyId; the parameterless constructor leaves all three
 * zero.
 */
using System;

public class SkillInfo
{
    public Int32 _nSkillId;
    public Int32 _nSkillOnlyId;
    public Int32 _nSkillLv;

    public SkillInfo()
    {

    }
    public SkillInfo(Int32 nSkillId, Int32 nSkillOlyId, Int32 nSkilLv)
    {
        _nSkillId = nSkillId;
        _nSkillOnlyId = nSkillOlyId;
        _nSkillLv = nSkilLv;
    }
}
