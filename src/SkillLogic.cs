/*
 * Finds target GameObjects for skill areas with Unity physics queries limited to one named layer.
 * Each query returns at most num objects, or null when nothing is found. CheckSector filters a
 * sphere overlap by angle from the caster's forward axis, then sorts the survivors by distance to
 * the current player before cutting the list down. CheckSphere and both CheckBound methods cut the
 * list in the order the physics query returns.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class SkillLogic : MonoBehaviour
{

    // Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public GameObject[] CheckSector(GameObject self ,Vector3 position, float radiu, float angle, string targetLayer, int  num)
    {
        List<GameObject> targets = new List<GameObject>();

        // 目标圈数 
        int targetMark = 1 << LayerMask.NameToLayer(targetLayer);

        Collider[] cols = Physics.OverlapSphere(position, radiu, targetMark);
        if(cols.Length >0 ) 
        {
            // Vector3.Angle gives an unsigned angle from 0 to 180 degrees between the direction to
            // the collider and the caster's forward axis.
            for(int i = 0 ; i < cols.Length ; i ++)
            {
                // 角的绝对值表示在扇形内 
                var ang = Vector3.Angle(cols[i].transform.position- self.transform.position , self.transform.TransformDirection(Vector3.forward));

                // angle is compared with this degree value as given, and also with 360 minus it.
                if (ang < angle || ang > (360f-angle) )
                {
                    targets.Add(cols[i].gameObject);
                }
            }

            if (targets.Count > 0)
            {
                GameObject[] objs = targets.ToArray();
                // Compare ranks by distance to GameManager.self.curPlayer rather than to self, so
                // the nearest targets are those nearest the player.
                Array.Sort(objs, Compare);

                // With fewer than num targets the whole array is returned, so num is an upper
                // bound; with exactly num targets, the copy below returns all of them.
                if (objs.Length < num)
                {
                    return objs;
                }

                // 最近的几个怪
                GameObject[] sortedMonsters = new GameObject[num];
                Array.Copy(objs, sortedMonsters, num);

                return sortedMonsters;
            }
            // Colliders were found but none passed the angle test, so this returns null, the same
            // result as finding nothing.
            return null;
        }

        return null;
    }

    // 球体
    public GameObject[] CheckSphere(Vector3 position, float radiu,string targetLayer ,int  num )
    {
        // 目标圈数 
        int targetMark = 1 << LayerMask.NameToLayer(targetLayer);


        // No angle filter or sort is applied here; the first num colliders in query order are
        // kept.
        Collider[] cols = Physics.OverlapSphere(position, radiu, targetMark);


        if (cols.Length > 0)
        {
            GameObject[] targets = new GameObject[cols.Length];
            for (int i = 0; i < cols.Length; i++)
            {
                targets[i] = cols[i].gameObject;
            }

                if (targets.Length < num)
                {
                    return targets;
                }

                // 最近的几个怪
                GameObject[] sortedMonsters = new GameObject[num];
                Array.Copy(targets, sortedMonsters, num);

                return sortedMonsters;
            

        }

        return null;
    }

    // 矩形1 有高度
    public GameObject[] CheckBound1(GameObject self, float x, float y, string targetLayer, int num)
    {
        // 目标圈数 
        int targetMark = 1 << LayerMask.NameToLayer(targetLayer);

        // The capsule stands vertically at the caster's position shifted by half of x along world
        // x, spans height y and has radius 1. It is swept x units along the caster's forward
        // direction.
        RaycastHit[] hits = Physics.CapsuleCastAll(new Vector3(self.transform.position.x- x / 2, self.transform.position.y - y / 2, self.transform.position.z),
                                        new Vector3(self.transform.position.x - x / 2, self.transform.position.y + y / 2, self.transform.position.z), 1, 
                                        self.transform.TransformDirection(Vector3.forward), x, targetMark);
        


        if (hits.Length > 0)
        {
            GameObject[] targets = new GameObject[hits.Length];
            for (int i = 0; i < hits.Length; i++)
            {
                targets[i] = hits[i].collider.gameObject;
            }

            if (targets.Length < num)
            {
                return targets;
            }

            // 最近的几个怪
            GameObject[] sortedMonsters = new GameObject[num];
            Array.Copy(targets, sortedMonsters, num);

            return sortedMonsters;
        }

        return null;
    }

    // 矩形2 无高度same as
    public GameObject[] CheckBound2(GameObject self, float x, float y, string targetLayer, int num)
    {
        // 目标圈数 
        int targetMark = 1 << LayerMask.NameToLayer(targetLayer);

        // Same sweep as CheckBound1, except the capsule is centred on the caster's own x position.
        RaycastHit[] hits = Physics.CapsuleCastAll(new Vector3(self.transform.position.x, self.transform.position.y - y / 2, self.transform.position.z),
                                        new Vector3(self.transform.position.x , self.transform.position.y + y / 2, self.transform.position.z), 1,
                                        self.transform.TransformDirection(Vector3.forward), x, targetMark);



        if (hits.Length > 0)
        {
            GameObject[] targets = new GameObject[hits.Length];
            for (int i = 0; i < hits.Length; i++)
            {
                targets[i] = hits[i].collider.gameObject;
            }

            if (targets.Length < num)
            {
                return targets;
            }

            // 最近的几个怪
            GameObject[] sortedMonsters = new GameObject[num];
            Array.Copy(targets, sortedMonsters, num);

            return sortedMonsters;
        }

        return null;
    }

    int Compare(GameObject A, GameObject B)
    {
        // Each distance is multiplied by 100 and truncated, so distances of 2.345 and 1.2 become
        // 234 and 120; the positive difference of 114 sorts B before A.
        int rankingA = (int)(100 * Mathf.Abs(Vector3.Distance(A.transform.position, GameManager.self.curPlayer.transform.position)));
        int rankingB = (int)(100 * Mathf.Abs(Vector3.Distance(B.transform.position, GameManager.self.curPlayer.transform.position)));

        return rankingA - rankingB;
    }
}
