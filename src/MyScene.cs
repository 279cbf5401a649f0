/*
 * Builds a level's scrolling background layers, two roads and foreground layers from CSV rows, and
 * drives the spawning of floating buff pickups. Awake loads the config tables and binds twelve
 * layer components by object name. MyStart then picks a scene id by mode and fills those
 * components from RoadConfig1 and MonsterList, where each scene owns a fixed block of rows. In
 * editor mode the same readers also instantiate prefabs, chain Road1 segments end to start and
 * fill monster points, through the shared monPlist and lastBgEndPos fields. Each frame Update may
 * roll a floating buff, whose asset arrives later through LoadFloatBuff.
 */
using UnityEngine;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using CSV;

public class MyScene : MonoBehaviour
{
    public int copyId;
    public bool isEditorMode;
    public int stars;
    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awakened instance.
    /// </summary>
    public static MyScene self;
    public int copyItemAwardNum;
    /// <summary>
    /// One-based: each reader subtracts one before scaling, selecting a 12-row block of RoadConfig1
    /// and a 2-row block of MonsterList.
    /// </summary>
    public int sceneId;
    /// <summary>
    /// Index into GameDefine entry 42 chosen by GetPVPScene, exposed through PVPScenIDIndex.
    /// </summary>
    private int _nPvpSceneIdIndex = 0;

    [HideInInspector]
    public string[] bgNumList;
    public MyBg bg8;
    public MyBg bg7;
    public MyBg bg6;
    public MyBg bg5;
    public MyBg bg4;
    public MyBg bg3;
    public MyBg bg2;
    public MyBg bg1;
    public MyRoad road1;
    public MyRoad2 road2;
    public MyBg front1;
    public MyBg front2;

    string csvPath = "GameConfig/RoadConfig1";
    string monCsvPath = "GameConfig/MonsterList";

    /// <summary>
    /// Scratch prefab cache keyed by name while one layer is read; each layer receives a copy and
    /// this is cleared afterwards, so entries never carry over to the next layer.
    /// </summary>
    public Dictionary<string, GameObject> bgPreDic = new Dictionary<string, GameObject>();

    /// <summary>
    /// Endpoint of the last chained Road1 segment in editor mode; while null, the next segment
    /// starts a new chain at startPoint.
    /// </summary>
    Transform lastBgEndPos;
    /// <summary>
    /// Startpoint child position of the first chained segment, taken before that segment is moved.
    /// </summary>
    Vector3 firstStartPos;
    /// <summary>
    /// Road1 start position parsed in editor mode; the first chained segment is placed here.
    /// </summary>
    Vector3 startPoint;

    #region 浮动buff相关变量声明
    /// <summary>
    /// Time.time of the last buff roll; type-1 spawning waits nBuffTypeParam seconds past it.
    /// </summary>
    float _lastFBTime;
    /// <summary>
    /// Player x at the last buff roll, used by type-2 spawning.
    /// </summary>
    float _lastFBX;
    /// <summary>
    /// Number of rolls that passed the rate check; spawning stops once it reaches the copy's cap.
    /// </summary>
    int _curFloatBuffNum;
    /// <summary>
    /// Root of every instantiated floating buff, appended in LoadFloatBuff; nothing in this class
    /// removes entries.
    /// </summary>
    public List<GameObject> moveBuffs = new List<GameObject>();
    #endregion

    public int PVPScenIDIndex { get { return _nPvpSceneIdIndex; } }

    void Awake()
    {
        self = this;

        // Tables are loaded only while empty, so a later scene reuses tables already in memory.
        if(CopyConfig.dic.Count == 0)
            CopyConfig.load();

        if (UnlimitedModeConfig.dic.Count == 0)
            UnlimitedModeConfig.load();

        if(MonsterPrefabConfig.dic.Count == 0)
            MonsterPrefabConfig.load();

        if(GenerationBuff.dic.Count == 0)
        {
            GenerationBuff.load();
        }

        // Lookups depend on exact object names; if one is missing, Find returns null and
        // GetComponent throws.
        bg8 = GameObject.Find("Bg8").GetComponent<MyBg>();
        bg7 = GameObject.Find("Bg7").GetComponent<MyBg>();
        bg6 = GameObject.Find("Bg6").GetComponent<MyBg>();
        bg5 = GameObject.Find("Bg5").GetComponent<MyBg>();
        bg4 = GameObject.Find("Bg4").GetComponent<MyBg>();
        bg3 = GameObject.Find("Bg3").GetComponent<MyBg>();
        bg2 = GameObject.Find("Bg2").GetComponent<MyBg>();
        bg1 = GameObject.Find("Bg1").GetComponent<MyBg>();
        road1 = GameObject.Find("Road1").GetComponent<MyRoad>();
        road2 = GameObject.Find("Road2").GetComponent<MyRoad2>();
        front1 = GameObject.Find("Front1").GetComponent<MyBg>();
        front2 = GameObject.Find("Front2").GetComponent<MyBg>();
        
        //无尽模式下提前读取后面的地图信息
        if(GameManager.self.isEndlessMode == 1)
        {
            UnlimitedModeMgr.Instance.Init(this);//无尽模式提前读表
        }
    }

    public void MyStart()
    {
        // Resets the timer, distance marker and count, so a new run measures its first interval
        // from now and from x = 0.
        lastFBTime = Time.time;
        lastFBX = 0;
        curFloatBuffNum = 0;

        // PVP takes precedence if both the PVP and endless flags are 1.
        if(GameManager.self.isPVPMode == 1)
        {
            GetPVPScene();
        }
        else if(GameManager.self.isEndlessMode == 1)
        {
            UnlimitedModeMgr.Instance.GetEndlessScene(false);
        }
        else
        {
            copyId = CopyInfo.Instance().currentDungeonID;
            stars = CopyInfo.Instance().currentDungeonStar;

            // stars is one-based: a 3-star run reads copySenceId[2], and stars of 0 indexes -1 and
            // throws.
            sceneId = CopyConfig.dic[copyId].copySenceId[stars - 1];

            ReadSceneCSV();
            // Running after ReadSceneCSV, this reassigns the monster rows of both roads, including
            // Road2's MonPlist that ReadRoad2 nulls when Road2 has no segments.
            ReadMonsCSV();
        }
    }

    void Update()
    {
        // Copy mode only: the current copy's buff settings are read every frame, so copyId must
        // already be a key of CopyConfig.dic. PVP spawns no floating buffs here.
        if (GameManager.self.isEndlessMode != 1 && GameManager.self.isPVPMode != 1)
        {
            Update_GenerateBuff(CopyConfig.dic[copyId].copyBuffId, CopyConfig.dic[copyId].copyBuffRate, CopyConfig.dic[copyId].copyBuffNum, CopyConfig.dic[copyId].copyBuffType, CopyConfig.dic[copyId].copyBuffTypePram);
        }
        else if (GameManager.self.isEndlessMode == 1)
        {
            UnlimitedModeMgr.Instance.Action_GenerateFloatBuff();
        }
    }

    /// <summary>
    /// 更新生成浮动BUFF的数据
    /// </summary>
    void Update_GenerateBuff(int nBuffId, int nBuffRate, int nCopyBuffNum, int nBuffType, int nBuffTypeParam)
    {
        // The cap counts successful rate rolls, not assets actually loaded.
        if (curFloatBuffNum < nCopyBuffNum)
        {
            // Example: type 1 with param 5 and lastFBTime 10 rolls on the first frame after
            // Time.time passes 15; type 2 with param 20 and lastFBX 0 rolls once the player passes
            // x 20. Any other type never rolls.
            if (nBuffType == 1)//按时间
            {
                if (Time.time > lastFBTime + nBuffTypeParam)
                {
                    GenerateFloatBuff(nBuffId, nBuffType, nBuffRate);
                }
            }
            else if (nBuffType == 2)//按路程
            {
                if (GameManager.self.curPlayer.transform.position.x > lastFBX + nBuffTypeParam)
                {
                    GenerateFloatBuff(nBuffId, nBuffType, nBuffRate);
                }
            }
        }
    }

    public void ReadSceneCSV()
    {
        // Rows are relative to (sceneId - 1) * 12: Bg1..Bg8 use 2..9, Road1 10, Road2 11, Front1
        // and Front2 12 and 13. For sceneId 2, Bg1 reads row 14 and Front2 row 25.
        for (int i = 1; i < 9; i++)
        {
            string name = "Bg" + i;
            ReadBg(name, i);
        }
        ReadRoad1();
        ReadRoad2();
        // i runs 11..12 so ReadBg's row formula lands on rows 12 and 13 while the names become
        // Front1 and Front2.
        for (int i = 11; i < 13; i++)
        {
            string name = "Front" + (i - 10);
            ReadBg(name, i);
        }
    }

    /// <summary>
    /// Same order as ReadSceneCSV, but both roads are awaited, so the Front layers are read only
    /// after the roads finish loading across frames; it must run through StartCoroutine.
    /// </summary>
    public IEnumerator ReadSceneCSV_Croutine()
    {
        for (int i = 1; i < 9; i++)
        {
            string name = "Bg" + i;
            ReadBg(name, i);
        }
        yield return StartCoroutine(ReadRoad1_Crountine());
        yield return StartCoroutine(ReadRoad2_Crountine());
        for (int i = 11; i < 13; i++)
        {
            string name = "Front" + (i - 10);
            ReadBg(name, i);
        }
    }

    private void ReadBg(string name, int ii)
    {
        // Cell 0 is ignored, cell 1 holds '&'-separated parameters, and cells 2 onward are
        // background prefab names.
        string [] bgTemp = CSV.CSVManager.MyReadLine(csvPath, 1 + ii + ((sceneId - 1) * 12)).Split(',');

        // Counts cells that are neither empty nor a lone carriage return, then keeps that many
        // from the front, so blank cells must only trail the row. Example:
        // 'x,a&0&1&2&1&1&0,hill,,\r' keeps 3 cells.
        int m_Count = 0;
        for (int i = 0; i < bgTemp.Length; i++)
        {
            if (!string.IsNullOrEmpty(bgTemp[i]) && bgTemp[i].CompareTo("\r") != 0)
            {
                m_Count++;
            }
        }

        string[] bg = new string[m_Count];
        for (int i = 0; i < m_Count; i++)
        {
            bg[i] = bgTemp[i];
        }

        // bbg1 is null for a one-cell row, but it is only read when there are at least three
        // cells.
        string[] bbg1 = bg.Length > 1 ? bg[1].Split('&') : null;
        if (bg.Length > 2)
        {
            GameObject bgParent = GameObject.Find(name).gameObject;
            // Part 0 is skipped; parts 1-3 give the start position, 4 and 5 rateX and rateY, 6
            // uvSpeed, all parsed with the invariant culture so '.' is the decimal separator on
            // any locale.
            bgParent.GetComponent<MyBg>().startPoint = new Vector3(float.Parse(bbg1[1], CultureInfo.InvariantCulture), float.Parse(bbg1[2], CultureInfo.InvariantCulture), float.Parse(bbg1[3], CultureInfo.InvariantCulture));
            bgParent.GetComponent<MyBg>().rateX = float.Parse(bbg1[4], CultureInfo.InvariantCulture);
            bgParent.GetComponent<MyBg>().rateY = float.Parse(bbg1[5], CultureInfo.InvariantCulture);
            bgParent.GetComponent<MyBg>().uvSpeed = float.Parse(bbg1[6], CultureInfo.InvariantCulture);

            bgNumList = new string[bg.Length - 2];
            for (int i = 2; i < bg.Length; i++)
            {
                string prePath = "Prefabs/Scenes/Background/" + bg[i].Trim();
                
                GameObject bgPre = Resources.Load(prePath, typeof(GameObject)) as GameObject;
                // In editor mode each prefab is also instantiated under the layer; at runtime only
                // the names and prefabs are handed over.
                if (isEditorMode)
                {
                    GameObject bgClone = (GameObject)Instantiate(bgPre);
                    bgClone.name = bgPre.name;
                    bgClone.transform.parent = bgParent.transform;
                }
                // A prefab that fails to load leaves its slot in bgNumList null and adds no cache
                // entry.
                if (null != bgPre)
                {
                    bgNumList[i - 2] = bgPre.name;
                    if (!bgPreDic.ContainsKey(bgPre.name))
                    {
                        bgPreDic.Add(bgPre.name, bgPre);
                    }
                }
            }
            bgParent.GetComponent<MyBg>().bgNumList = bgNumList;
            // The layer gets a copy because bgPreDic is cleared below.
            bgParent.GetComponent<MyBg>().bgPreDic = new Dictionary<string, GameObject>(bgPreDic);
        }
        else
        {
            // Fewer than three cells means no prefabs, so the layer is cleared.
            GameObject bgParent = GameObject.Find(name).gameObject;
            bgParent.GetComponent<MyBg>().Clear();
        }
        bgNumList = null;
        bgPreDic.Clear();
    }

    private void ReadRoad1()
    {
        // Cell 1 holds the start position in '&' parts 1-3 and cells 2 onward are road-part prefab
        // names; there is no length check, so the row needs at least two kept cells.
        string[] roadTemp = CSV.CSVManager.MyReadLine(csvPath, 10 + ((sceneId - 1) * 12)).Split(',');

        int m_Count = 0;
        for (int i = 0; i < roadTemp.Length; i++)
        {
            if (!string.IsNullOrEmpty(roadTemp[i]) && roadTemp[i].CompareTo("\r") != 0)
            {
                m_Count++;
            }
        }

        string[] road1 = new string[m_Count];
        for (int i = 0; i < m_Count; i++)
        {
            road1[i] = roadTemp[i];
        }
        string[] bbg1 = road1[1].Split('&');

        GameObject bgParent = GameObject.Find("Road1").gameObject;

        MyRoad myRoad = bgParent.GetComponent<MyRoad>();
        myRoad.startPoint = new Vector3(float.Parse(bbg1[1], CultureInfo.InvariantCulture), float.Parse(bbg1[2], CultureInfo.InvariantCulture), float.Parse(bbg1[3], CultureInfo.InvariantCulture));
        Debug.LogWarning("<color=green>[Warning]</color>---myRoad.startPoint1111111111111111" + myRoad.startPoint);

        // ReadR1Mon must run before the loop because SetMonPoint reads monPlist.
        if (isEditorMode)
        {
            ReadR1Mon();

            startPoint = new Vector3(float.Parse(bbg1[1], CultureInfo.InvariantCulture), float.Parse(bbg1[2], CultureInfo.InvariantCulture), float.Parse(bbg1[3], CultureInfo.InvariantCulture));
        }

        bgNumList = new string[road1.Length - 2];
        for (int i = 2; i < road1.Length; i++)
        {
            string prePath = "Prefabs/Scenes/RoadPart/" + road1[i].Trim();
            GameObject bgPre = Resources.Load(prePath, typeof(GameObject)) as GameObject;
            if (isEditorMode)
            {
                GameObject bgClone = (GameObject)Instantiate(bgPre);
                bgClone.name = bgPre.name;
                bgClone.transform.parent = bgParent.transform;

                // lastBgEndPos is not reset between reads, so a second read in one session
                // continues the earlier chain unless that endpoint was destroyed, which Unity's ==
                // reports as null.
                if (lastBgEndPos == null)
                {
                    firstStartPos = bgClone.transform.FindChild("startpoint").position;
                    lastBgEndPos = bgClone.transform.FindChild("endpoint");

                    bgClone.transform.position = startPoint;

                    // Segment index i - 2 uses monster cell i - 1, because SetMonPoint skips cell
                    // 0.
                    SetMonPoint(bgClone, i - 2);

                    bgClone.SetActive(true);
                }
                else
                {
                    // The clone is shifted so its startpoint child lands on the previous endpoint:
                    // with the endpoint at (10,0,0) and startpoint offset (-2,0,0) from the root,
                    // the root goes to (12,0,0).
                    bgClone.transform.position = lastBgEndPos.position + (bgClone.transform.position - bgClone.transform.FindChild("startpoint").transform.position);
                    lastBgEndPos = bgClone.transform.FindChild("endpoint");

                    SetMonPoint(bgClone, i - 2);

                    bgClone.SetActive(true);
                }
            }
            // Every listed prefab must exist under Resources, since its name is read here.
            bgNumList[i - 2] = bgPre.name;
            if (!bgPreDic.ContainsKey(bgPre.name))
            {
                bgPreDic.Add(bgPre.name, bgPre);
            }
        }
        myRoad.roadNumList = bgNumList;
        myRoad.roadPreDic = new Dictionary<string, GameObject>(bgPreDic);

        bgNumList = null;
        bgPreDic.Clear();
    }

    public IEnumerator ReadRoad1_Crountine()
    {

        int m_Count = 0;
        string[] roadTemp = CSV.CSVManager.MyReadLine(csvPath, 10 + ((sceneId - 1) * 12)).Split(',');
        for (int i = 0; i < roadTemp.Length; i++)
        {
            if (!string.IsNullOrEmpty(roadTemp[i]) && roadTemp[i].CompareTo("\r") != 0)
            {
                m_Count++;
            }
        }

        string[] road1 = new string[m_Count];
        for (int i = 0; i < m_Count; i++)
        {
            road1[i] = roadTemp[i];
        }
        string[] bbg1 = road1[1].Split('&');

        GameObject bgParent = GameObject.Find("Road1").gameObject;

        MyRoad myRoad = bgParent.GetComponent<MyRoad>();
        myRoad.startPoint = new Vector3(float.Parse(bbg1[1], CultureInfo.InvariantCulture), float.Parse(bbg1[2], CultureInfo.InvariantCulture), float.Parse(bbg1[3], CultureInfo.InvariantCulture));
        Debug.LogWarning("<color=green>[Warning]</color>---myRoad.startPoint:" + myRoad.startPoint);

        if (isEditorMode)
        {
            ReadR1Mon();

            startPoint = new Vector3(float.Parse(bbg1[1], CultureInfo.InvariantCulture), float.Parse(bbg1[2], CultureInfo.InvariantCulture), float.Parse(bbg1[3], CultureInfo.InvariantCulture));
        }

        bgNumList = new string[road1.Length - 2];
        for (int i = 2; i < road1.Length; i++)
        {
            string prePath = "Prefabs/Scenes/RoadPart/" + road1[i].Trim();
            // Each prefab loads through Resources.LoadAsync and the coroutine resumes when the
            // request completes, so a long road spreads its loading over several frames.
            ResourceRequest rr = Resources.LoadAsync(prePath, typeof(GameObject));
            yield return rr;
            GameObject bgPre = rr.asset as GameObject;
            if (isEditorMode)
            {
                GameObject bgClone = (GameObject)Instantiate(bgPre);
                bgClone.name = bgPre.name;
                bgClone.transform.parent = bgParent.transform;

                if (lastBgEndPos == null)
                {
                    firstStartPos = bgClone.transform.FindChild("startpoint").position;
                    lastBgEndPos = bgClone.transform.FindChild("endpoint");
                    
                    bgClone.transform.position = startPoint;

                    SetMonPoint(bgClone, i - 2);

                    bgClone.SetActive(true);
                }
                else
                {
                    bgClone.transform.position = lastBgEndPos.position + (bgClone.transform.position - bgClone.transform.FindChild("startpoint").transform.position);
                    lastBgEndPos = bgClone.transform.FindChild("endpoint");
                    
                    SetMonPoint(bgClone, i - 2);

                    bgClone.SetActive(true);
                }
            }
            bgNumList[i - 2] = bgPre.name;
            if (!bgPreDic.ContainsKey(bgPre.name))
            {
                bgPreDic.Add(bgPre.name, bgPre);
            }
        }
        myRoad.roadNumList = bgNumList;
        myRoad.roadPreDic = new Dictionary<string, GameObject>(bgPreDic);

        bgNumList = null;
        bgPreDic.Clear();
    }

    private void ReadRoad2()
    {
        // Cells 2 onward are 'name&x&y&z', placing each segment at an absolute position instead of
        // chaining; cell 1 is not read.
        string[] roadTemp = CSV.CSVManager.MyReadLine(csvPath, 11 + ((sceneId - 1) * 12)).Split(',');

        int m_Count = 0;
        for (int i = 0; i < roadTemp.Length; i++)
        {
            if (!string.IsNullOrEmpty(roadTemp[i]) && roadTemp[i].CompareTo("\r") != 0)
            {
                m_Count++;
            }
        }

        string[] road1 = new string[m_Count];
        for (int i = 0; i < m_Count; i++)
        {
            road1[i] = roadTemp[i];
            Debug.Log("<color=green>" + road1[i] + "</color>");
        }
        GameObject bgParent = GameObject.Find("Road2").gameObject;

        // ReadR2Mon replaces monPlist with Road2's row before SetMonPoint runs below.
        if (isEditorMode)
        {
            ReadR2Mon();
        }
        // The arrays are sized road1.Length - 2 before the length check, clamped at zero so a row
        // with fewer than two cells reaches the else branch and clears the road.
        bgNumList = new string[Mathf.Max(0, road1.Length - 2)];

        float[] roadX = new float[Mathf.Max(0, road1.Length - 2)];
        float[] roadY = new float[Mathf.Max(0, road1.Length - 2)];
        float[] roadZ = new float[Mathf.Max(0, road1.Length - 2)];
        if (road1.Length > 2)
        {
            for (int i = 2; i < road1.Length; i++)
            {
                // Example: 'bridge&12.5&0&3' names bridge at (12.5, 0, 3); the coordinates go to
                // MyRoad2 in parallel arrays indexed like roadNumList.
                bgNumList[i - 2] = road1[i].Split('&')[0];
                roadX[i - 2] = float.Parse(road1[i].Split('&')[1], CultureInfo.InvariantCulture);
                roadY[i - 2] = float.Parse(road1[i].Split('&')[2], CultureInfo.InvariantCulture);
                roadZ[i - 2] = float.Parse(road1[i].Split('&')[3], CultureInfo.InvariantCulture);

                string prePath = "Prefabs/Scenes/RoadPart/" + bgNumList[i - 2].Trim();
                GameObject bgPre = Resources.Load(prePath, typeof(GameObject)) as GameObject;
                if (isEditorMode)
                {
                    GameObject bgClone = (GameObject)Instantiate(bgPre);
                    bgClone.name = bgPre.name;
                    bgClone.transform.parent = bgParent.transform;
                    bgClone.transform.position = new Vector3(roadX[i - 2], roadY[i - 2], roadZ[i - 2]);

                    SetMonPoint(bgClone, i - 2);

                    bgClone.SetActive(true);
                }
                // Every listed prefab must exist under Resources, since bgPre.name is read here.
                if (!bgPreDic.ContainsKey(bgPre.name))
                {
                    bgPreDic.Add(bgPre.name, bgPre);
                }
            }
            bgParent.GetComponent<MyRoad2>().roadNumList = bgNumList;
            bgParent.GetComponent<MyRoad2>().roadPreDic = new Dictionary<string, GameObject>(bgPreDic);

            bgParent.GetComponent<MyRoad2>().roadX = roadX;
            bgParent.GetComponent<MyRoad2>().roadY = roadY;
            bgParent.GetComponent<MyRoad2>().roadZ = roadZ;
        }
        else
        {
            // No segments: the road is cleared and its name and monster lists are set to null.
            bgParent.GetComponent<MyRoad2>().Clear();
            bgParent.GetComponent<MyRoad2>().roadNumList = null;
            bgParent.GetComponent<MyRoad2>().MonPlist = null;
        }

        bgNumList = null;
        bgPreDic.Clear();
        roadX = null;
        roadY = null;
        roadZ = null;
    }

    public IEnumerator ReadRoad2_Crountine()
    {
        int m_Count = 0;
        string[] roadTemp = CSV.CSVManager.MyReadLine(csvPath, 11 + ((sceneId - 1) * 12)).Split(',');
        for (int i = 0; i < roadTemp.Length; i++)
        {
            if (!string.IsNullOrEmpty(roadTemp[i]) && roadTemp[i].CompareTo("\r") != 0)
            {
                m_Count++;
            }
        }

        string[] road1 = new string[m_Count];
        for (int i = 0; i < m_Count; i++)
        {
            road1[i] = roadTemp[i];
        }
        GameObject bgParent = GameObject.Find("Road2").gameObject;
        MyRoad2 comR2 = bgParent.GetComponent<MyRoad2>();

        if (isEditorMode)
        {
            ReadR2Mon();
        }
        bgNumList = new string[Mathf.Max(0, road1.Length - 2)];

        float[] roadX = new float[Mathf.Max(0, road1.Length - 2)];
        float[] roadY = new float[Mathf.Max(0, road1.Length - 2)];
        float[] roadZ = new float[Mathf.Max(0, road1.Length - 2)];
        if (road1.Length > 2)
        {
            for (int i = 2; i < road1.Length; i++)
            {
                bgNumList[i - 2] = road1[i].Split('&')[0];
                roadX[i - 2] = float.Parse(road1[i].Split('&')[1], CultureInfo.InvariantCulture);
                roadY[i - 2] = float.Parse(road1[i].Split('&')[2], CultureInfo.InvariantCulture);
                roadZ[i - 2] = float.Parse(road1[i].Split('&')[3], CultureInfo.InvariantCulture);

                string prePath = "Prefabs/Scenes/RoadPart/" + bgNumList[i - 2].Trim();
                GameObject bgPre = Resources.Load(prePath, typeof(GameObject)) as GameObject;

                // Yielding the already loaded object only resumes the coroutine next frame; the
                // load itself is synchronous, so this just spreads the segments over frames.
                yield return bgPre;

                if (isEditorMode)
                {
                    GameObject bgClone = (GameObject)Instantiate(bgPre);
                    bgClone.name = bgPre.name;
                    bgClone.transform.parent = bgParent.transform;
                    bgClone.transform.position = new Vector3(roadX[i - 2], roadY[i - 2], roadZ[i - 2]);

                    SetMonPoint(bgClone, i - 2);

                    bgClone.SetActive(true);
                }
                if (!bgPreDic.ContainsKey(bgPre.name))
                {
                    bgPreDic.Add(bgPre.name, bgPre);
                }
            }
            Debug.Log(bgNumList.Length);
            comR2.roadNumList = bgNumList;
            Debug.Log(bgParent.GetComponent<MyRoad2>().roadNumList.Length);
            comR2.roadPreDic = new Dictionary<string, GameObject>(bgPreDic);

            comR2.roadX = roadX;
            comR2.roadY = roadY;
            comR2.roadZ = roadZ;
        }
        else
        {
            comR2.Clear();
            comR2.roadNumList = null;
            comR2.MonPlist = null;
        }

        bgNumList = null;
        bgPreDic.Clear();
        roadX = null;
        roadY = null;
        roadZ = null;
    }

    public void ReadMonsCSV()
    {
        ReadR1Mon();
        ReadR2Mon();
    }

    string[] monPlist;

    private void ReadR1Mon()
    {
        // MonsterList holds two rows per scene: Road1 at 4 + (sceneId - 1) * 2 and Road2 one row
        // below, so sceneId 3 reads rows 8 and 9.
        string[] monPList = CSV.CSVManager.MyReadLine(monCsvPath, 4 + ((sceneId - 1) * 2)).Split(',');
        GameObject.Find("Road1").GetComponent<MyRoad>().MonPlist = monPList;
        if (isEditorMode)
        {
            // monPlist holds only the last row read, which is why each road reader fetches its own
            // row right before placing segments.
            monPlist = monPList;
        }
    }

    private void ReadR2Mon()
    {
        string[] monPList = CSV.CSVManager.MyReadLine(monCsvPath, 5 + ((sceneId - 1) * 2)).Split(',');
        GameObject.Find("Road2").GetComponent<MyRoad2>().MonPlist = monPList;
        if (isEditorMode)
        {
            monPlist = monPList;
        }
    }

    public float lastFBTime
    {
        get { return _lastFBTime; }
        set { _lastFBTime = value; }
    }
    public float lastFBX
    {
        get { return _lastFBX; }
        set { _lastFBX = value; }
    }

    public int curFloatBuffNum
    {
        get { return _curFloatBuffNum; }
        set { _curFloatBuffNum = value; }
    }

    void GenerateFloatBuff(int nBuffId, int nBuffType, int nBuffRate)
    {
        //刷新时间
        if (nBuffType == 1)
        {
            // The marker is reset before the rate roll, so a failed roll still waits a full
            // interval.
            lastFBTime = Time.time;
        }
        else if (nBuffType == 2)
        {
            lastFBX = GameManager.self.curPlayer.transform.position.x;
        }

        // Random.Range on ints excludes the upper bound, drawing 1..100, so nBuffRate acts as a
        // percentage: 30 passes on draws 1..30.
        if (Random.Range(1, 101) <= nBuffRate)
        {
            int temp = 0;
            int random = Random.Range(1, 101);
            // Weighted pick by cumulative generationRate: rates [20, 50, 30] with a draw of 65
            // reach 70 at index 1. If the rates sum below the draw, nothing is requested, yet the
            // count below still rises.
            for(int i=0; i<GenerationBuff.dic[nBuffId].generationRate.Length; i++)
            {
                temp += GenerationBuff.dic[nBuffId].generationRate[i];
                if (random <= temp)
                {
                    // Index i is passed as the callback argument so LoadFloatBuff reads the
                    // matching buff and destroy-effect entries.
                    ResourceManager.MyResMgr.AddRequest(SkillPrefabConfig.dic[GenerationBuff.dic[nBuffId].generationEffectId[i]].effectName, "Particle/icon", LoadFloatBuff, i);

                    break;
                }
            }

            curFloatBuffNum += 1;
        }
    }

    /// <summary>
    /// This is the load callback for a floating buff. It reads its GenerationBuff settings from the
    /// copy's config, or in endless mode from the current UnlimitedModeConfig, which also loads it.
    /// </summary>
    public void LoadFloatBuff(Object asset, object arg)
    {
        // arg must be a boxed int; any other type throws on unboxing.
        int i = (int)arg;
        // The buff config is looked up again rather than passed in, so the active copy or endless
        // config must not change between the request and this callback.
        int nBuffId = GameManager.self.isEndlessMode == 1 ? UnlimitedModeConfig.dic[UnlimitedModeMgr.Instance.UnlimitedModeConfigId].unlimitedModeBuffId : CopyConfig.dic[copyId].copyBuffId;
        GameObject fbClone = Instantiate(asset) as GameObject;
        if (fbClone.transform.childCount > 0)
        {
            for (int j = 0; j < fbClone.transform.childCount; j++)
            {
                // Only direct children with a Collider get a MoveBuffItem; deeper colliders get
                // none.
                if (fbClone.transform.GetChild(j).GetComponent<Collider>())
                {
                    MoveBuffItem moveBuff = fbClone.transform.GetChild(j).gameObject.AddComponent<MoveBuffItem>();
                    moveBuff.buffID = GenerationBuff.dic[nBuffId].generationBuffId[i];
                    moveBuff.xSpeed1 = GenerationBuff.dic[nBuffId].generationMoveSpeed1;
                    moveBuff.xSpeed2 = GenerationBuff.dic[nBuffId].generationMoveSpeed2;
                    moveBuff.yFloat = GenerationBuff.dic[nBuffId].yfloat;
                    moveBuff.ySpeed = GenerationBuff.dic[nBuffId].ySpeed;
                    moveBuff.generationX2 = GenerationBuff.dic[nBuffId].generationX2;
                    moveBuff.destroyEffectId = GenerationBuff.dic[nBuffId].generationGetEffectId[i];
                }
            }
        }

        // Viewport y generationY is mapped to world y on the player's depth plane; the viewport x
        // of 0 is discarded, since x is set to the player's x minus 2.
        Vector3 pos = Camera.main.ViewportToWorldPoint(new Vector3(0, GenerationBuff.dic[nBuffId].generationY,
            GameManager.self.curPlayer.transform.position.z - Camera.main.transform.position.z));
        fbClone.transform.position = new Vector3(GameManager.self.curPlayer.transform.position.x - 2, pos.y, GameManager.self.curPlayer.transform.position.z);

        fbClone.SetActive(true);
        // Breadth-first walk that moves the root and all its descendants to the Item layer.
        Queue<object> myQueue = new Queue<object>();
        myQueue.Enqueue(fbClone);
        while (myQueue.Count > 0)
        {
            GameObject curGObj = myQueue.Dequeue() as GameObject;
            foreach (Transform child in curGObj.transform)
            {
                myQueue.Enqueue(child.gameObject);
            }
            curGObj.layer = LayerMask.NameToLayer("Item");
        }
        myQueue.Clear();

        this.moveBuffs.Add(fbClone);
    }

    #region PVP通过计算机随机场景数量概率
    /// <summary>
    /// PVP获取ID
    /// </summary>
    void GetPVPScene()
    {
        // GameDefine entry 42 lists candidate scene ids and the int Random.Range picks an index
        // from 0 to num - 1, so values {3, 7, 9} with index 1 give sceneId 7; the list needs at
        // least one entry.
        int num = GameDefine.dic[42].defineNum.Length;
        _nPvpSceneIdIndex = Random.Range(0, num);
        sceneId = (int)GameDefine.dic[42].defineNum[_nPvpSceneIdIndex];
        Debug.Log("PVPSceneID: " + sceneId);
        ReadSceneCSV();
        ReadMonsCSV();
    }
    #endregion

    #region 显示怪物用方法
    private void SetMonPoint(GameObject road, int curBgNum)
    {
        // Road prefabs without a monsterpoint child are skipped.
        if (road.transform.FindChild("monsterpoint"))
        {
            Transform tempMonPoint = road.transform.FindChild("monsterpoint");
            // Points must be named p1..pN without gaps, because each is found by name while the
            // count comes from childCount.
            for (int i = 1; i <= tempMonPoint.childCount; i++)
            {
                // Cell curBgNum + 1 is split by '$' into one entry per point, each
                // 'generateType;monsterId;monInfoId;monsterNum;monsterRange'; e.g.
                // '1;101;5;3;2.5$2;102;6;1;0' fills p1 and p2.
                tempMonPoint.FindChild("p" + i).GetComponent<MonsterPoint>().generateType = int.Parse(monPlist[curBgNum + 1].Split('$')[i - 1].Split(';')[0]);
                tempMonPoint.FindChild("p" + i).GetComponent<MonsterPoint>().monsterId = int.Parse(monPlist[curBgNum + 1].Split('$')[i - 1].Split(';')[1]);
                tempMonPoint.FindChild("p" + i).GetComponent<MonsterPoint>().monInfoId = int.Parse(monPlist[curBgNum + 1].Split('$')[i - 1].Split(';')[2]);
                tempMonPoint.FindChild("p" + i).GetComponent<MonsterPoint>().monsterNum = int.Parse(monPlist[curBgNum + 1].Split('$')[i - 1].Split(';')[3]);
                tempMonPoint.FindChild("p" + i).GetComponent<MonsterPoint>().monsterRange = float.Parse(monPlist[curBgNum + 1].Split('$')[i - 1].Split(';')[4], CultureInfo.InvariantCulture);
                if (isEditorMode)
                {
                    tempMonPoint.FindChild("p" + i).GetComponent<MonsterPoint>().GenerateObject();
                }
            }
        }
    }
    #endregion

    #region 编辑用工具

    [ContextMenu("GetSceneRoad")]
    void PutRoadInScene()
    {
        // Uses the sceneId and isEditorMode already set on this component; CopyConfig is not
        // consulted.
        MonsterPrefabConfig.load();
        SkillPrefabConfig.load();
        ReadSceneCSV();
    }

    [ContextMenu("clearScene")]
    void ClearScene()
    {
        // The layers are looked up again instead of relying on the fields assigned in Awake.
        bg8 = GameObject.Find("Bg8").GetComponent<MyBg>();
        bg7 = GameObject.Find("Bg7").GetComponent<MyBg>();
        bg6 = GameObject.Find("Bg6").GetComponent<MyBg>();
        bg5 = GameObject.Find("Bg5").GetComponent<MyBg>();
        bg4 = GameObject.Find("Bg4").GetComponent<MyBg>();
        bg3 = GameObject.Find("Bg3").GetComponent<MyBg>();
        bg2 = GameObject.Find("Bg2").GetComponent<MyBg>();
        bg1 = GameObject.Find("Bg1").GetComponent<MyBg>();
        road1 = GameObject.Find("Road1").GetComponent<MyRoad>();
        road2 = GameObject.Find("Road2").GetComponent<MyRoad2>();
        front1 = GameObject.Find("Front1").GetComponent<MyBg>();
        front2 = GameObject.Find("Front2").GetComponent<MyBg>();

        bg8.Clear();
        bg7.Clear();
        bg6.Clear();
        bg5.Clear();
        bg4.Clear();
        bg3.Clear();
        bg2.Clear();
        bg1.Clear();
        road1.Clear();
        road2.Clear();
        front1.Clear();
        front2.Clear();

        EditorDestroyAllSceneObj();
    }

    void EditorDestroyAllSceneObj()
    {
        // DestroyImmediate detaches the child at once, so index 0 is always the next remaining
        // child and each loop ends when its layer is empty.
        while (bg8.transform.childCount > 0)
        {
            DestroyImmediate(bg8.transform.GetChild(0).gameObject);
        }
        while (bg7.transform.childCount > 0)
        {
            DestroyImmediate(bg7.transform.GetChild(0).gameObject);
        }
        while (bg6.transform.childCount > 0)
        {
            DestroyImmediate(bg6.transform.GetChild(0).gameObject);
        }
        while (bg5.transform.childCount > 0)
        {
            DestroyImmediate(bg5.transform.GetChild(0).gameObject);
        }
        while (bg4.transform.childCount > 0)
        {
            DestroyImmediate(bg4.transform.GetChild(0).gameObject);
        }
        while (bg3.transform.childCount > 0)
        {
            DestroyImmediate(bg3.transform.GetChild(0).gameObject);
        }
        while (bg2.transform.childCount > 0)
        {
            DestroyImmediate(bg2.transform.GetChild(0).gameObject);
        }
        while (bg1.transform.childCount > 0)
        {
            DestroyImmediate(bg1.transform.GetChild(0).gameObject);
        }
        while (road1.transform.childCount > 0)
        {
            DestroyImmediate(road1.transform.GetChild(0).gameObject);
        }
        while (road2.transform.childCount > 0)
        {
            DestroyImmediate(road2.transform.GetChild(0).gameObject);
        }
        while (front1.transform.childCount > 0)
        {
            DestroyImmediate(front1.transform.GetChild(0).gameObject);
        }
        while (front2.transform.childCount > 0)
        {
            DestroyImmediate(front2.transform.GetChild(0).gameObject);
        }
    }

    [ContextMenu("神之移除子之子之子")]
    public void RemoveEntiysChildChild()
    {
        road1 = GameObject.Find("Road1").GetComponent<MyRoad>();
        road2 = GameObject.Find("Road2").GetComponent<MyRoad2>();
        //先清除Road1中的怪物对象，然后在清除Road2中的怪物对象
        CleanMonsterObject(road1);
        CleanMonsterObject(road2);
    }

    void CleanMonsterObject(Component road)
    {
        // Each nested callback handles the level below the previous one: segments, their children,
        // the points under a monsterpoint node, and finally each point's own children, which are
        // destroyed while the points remain.
        ToolsUseful.ProcessChildren(road.transform, child =>
        {
            ToolsUseful.ProcessChildren(child, childChild =>
            {
                if (childChild.name == "monsterpoint")
                    ToolsUseful.ProcessChildren(childChild, childChildChild =>
                    {
                        ToolsUseful.ProcessChildren(childChildChild, childChildChildChild =>
                        {
                            DestroyImmediate(childChildChildChild.gameObject);
                        }, false);
                    }, false);
            }, false);
        }, false);
    }
    #endregion
}
