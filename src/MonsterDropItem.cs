using UnityEngine;


public class MonsterDropItem : MonoBehaviour
{
    public int myId = 0;
    public int myNum = 0;
    public int collidEffect;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider collision)
    {
        // collidEffect must be a key in SkillPrefabConfig.dic, or the lookup throws before the
        // coins are added.
        ResourceManager.MyResMgr.AddRequest(SkillPrefabConfig.dic[collidEffect].effectName, "Particle/icon", LoadCollidEffect, transform.position);
        GameManager.self.curCoinNum += myNum;
        Destroy(gameObject);
    }
    void LoadCollidEffect(UnityEngine.Object asset, System.Object arg)
    {
     
        // The callback may run after this item is destroyed, so the position comes from arg.
        // The effect removes itself after 2 s.
        GameObject go = Instantiate(asset) as GameObject;
        go.transform.position = (Vector3)arg;
        go.SetActive(true);
        GameObject.Destroy(go,2);
    }
}
