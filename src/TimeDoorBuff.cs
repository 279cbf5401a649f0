/*
 * When any collider enters this trigger, each ID in buffIDs is added at level 1 to the current
 * player's RunBuffManager.
 */
using UnityEngine;

public class TimeDoorBuff : MonoBehaviour
{
    public int[] buffIDs;

    void Start()
    {

    }

    void Update()
    {

    }

    void OnTriggerEnter(Collider collision)
    {
        for (int i = 0; i < buffIDs.Length; i++)
        {
            GameManager.self.curPlayer.transform.GetComponentInChildren<RunBuffManager>().AddBuff(buffIDs[i]);
        }
    
    }
}
