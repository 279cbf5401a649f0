/*
 * A breakable obstacle. Awake shows the intact model and finds the child RunHealth. MyStart loads
 * monster stats by id and copies them onto that RunHealth. Die turns off the collider and swaps in
 * the broken model.
 */
using UnityEngine;

public class Block : MonoBehaviour
{
    public int MonsterInfoId;

    public DataFormat.MonsterInfo myMonsterInfo;
    public RunHealth runHealth;

    public GameObject _normalBlock;
    public GameObject _brokenBlock;

    void Awake()
    {
        runHealth = gameObject.GetComponentInChildren<RunHealth>();
        _normalBlock.SetActive(true);
        _brokenBlock.SetActive(false);
    }

    /// <summary>
    /// Call this after MonsterInfoId is set; until then RunHealth is unconfigured, and it starts at
    /// full health.
    /// </summary>
    public void MyStart()
    {
        myMonsterInfo = new DataFormat.MonsterInfo(MonsterInfoId);
        SetRunHealth();
    }

    void SetRunHealth()
    {
        runHealth.myAIType = AIType.Block;
        runHealth.totalHealth = myMonsterInfo.maxHP_Monster;
        runHealth.attackPower = myMonsterInfo.attackPower_Monster;
        runHealth.curHealth = runHealth.totalHealth;
        runHealth.myRestrainAdd = myMonsterInfo.restrainPercentage_Monster;
        runHealth.myRestrainReduce = myMonsterInfo.restrainedPercentage_Monster;
        runHealth.defense = myMonsterInfo.defense_Monster;
        // Score and type come from MonsterConfig.dic, not MonsterInfo, so an id missing there
        // throws KeyNotFoundException.
        runHealth.baseScore = MonsterConfig.dic[MonsterInfoId].baseScore;
        runHealth.myType = MonsterConfig.dic[MonsterInfoId].monsterType;
    }

    public void Die()
    {
        gameObject.collider.enabled = false;
        _normalBlock.SetActive(false);
        _brokenBlock.SetActive(true);
    }
}
