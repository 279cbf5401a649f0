/*
 * Sets up a test run of a dungeon. Awake flags the GameManager as a test game, makes sure an
 * ObjectPool exists, picks PvP or endless mode and stores the dungeon id. Start then begins the
 * game and gives the current player boosted attack and health.
 */
using UnityEngine;

public class TestGoGame : MonoBehaviour {

    public int _nCopyID = 1;
    public bool endlessmode;
    public bool PVPMode = false;//PVP模式

    public PvPMonoManager monoManager;

    void Awake()
    {
        GameManager g = GameObject.Find("GameManager").GetComponent<GameManager>();
		g._bIsTestGame = true;

        if (ObjectPool.Instance() == null)
        {
            gameObject.AddComponent<ObjectPool>();
        }
        // PVPMode takes precedence; endlessmode is read only when PVPMode is false.
        if (PVPMode)
        {
            g.GetSelf().isPVPMode = 1;
            (monoManager as MonoBehaviour).gameObject.SetActive(true);
        }
        else if (endlessmode) {
            g.GetSelf().isEndlessMode = 1;
        }
        CopyInfo.Instance().currentDungeonID = _nCopyID;
    }
    void Start()
    {
        Enter();
		GameManager.self.curPlayer.shootController.attackPower = 2000;
        GameManager.self.curPlayer.myRunhealth.curHealth = 2000000;
        GameManager.self.curPlayer.myRunhealth.totalHealth = 2000000;
    }

    public void Enter()
    {
        GameManager.Instance.RealStart();
    }
}
