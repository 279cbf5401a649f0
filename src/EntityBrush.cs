/*
 * Builds child objects from pairs of prefabs. Paint loads a container prefab and a sprite prefab
 * for brushType, instantiates both at a point, puts the sprite at the container's origin and the
 * container under this object, and names the container from count. snappedPos rounds a point onto
 * the gridIntervalX by gridIntervalY grid before it is painted. The context-menu commands then
 * work on the painted children: clearing them, renaming them in order, removing their inner
 * sprites, or reading each child's MonsterPoint id back into a type.
 */
using UnityEngine;

// 游戏的实体刷子
public class EntityBrush : MonoBehaviour
{
    /// <summary>
    /// Number used for the next container name. Paint increments it before naming, so after a clear
    /// the first new container is named p1.
    /// </summary>
    private int count;

    /// <summary>
    /// Each value selects one pair of Resources paths in getParent and getPrefab. A value added
    /// here loads nothing until both switches gain a case for it.
    /// </summary>
    public enum EntityType
    {
        Rw_Coin1 = 0,
        Rw_Coin2,
        Rw_Coin3,
        Rw_Score1,
        Rw_Score2,
        Rw_Score3,
        Rw_Score4,
        Rw_Score5,
    };

    // X.Y GridInterval
    public float gridIntervalX = 1;
    /// <summary>
    /// Both intervals are divisors in snappedPos, so they must be non-zero.
    /// </summary>
    public float gridIntervalY = 1;

    public EntityBrush.EntityType brushType = EntityBrush.EntityType.Rw_Coin2;

    [ContextMenu("ClearAll")]
    void clear()
    {
        // The children are copied into an array first because destroying them while indexing
        // transform would shift the remaining indices and skip children.
        GameObject[] gameObjectArray = new GameObject[transform.childCount];

        for (int i = 0; i < gameObjectArray.Length; i++)
        {
            gameObjectArray[i] = transform.GetChild(i).gameObject;
        }

        foreach (GameObject theChild in gameObjectArray)
        {
            DestroyImmediate(theChild);
        }

        this.count = 0;
    }

    [ContextMenu("ResetCount")]
    private void ResetCount()
    {
        this.count = 0;
    }

    public void Paint(Vector2 pos)
    {
        // 获取笔刷父类型
        GameObject parent = this.getParent(this.brushType);

        // 获取当前笔刷预设体
        GameObject corespriteobj = this.getPrefab(this.brushType);

        // 获取笔刷类型
        if (corespriteobj == null)
        {
            return;
        }
        // 创建一个3维空间的点.
        Vector3 c = new Vector3(pos.x, pos.y, 0);

        // 创建预设体/查看场景中实际存在的对象列表
        GameObject theParent = null;
        GameObject childSprite = null;

        childSprite = Instantiate(corespriteobj, c, Quaternion.identity) as GameObject;
        theParent = Instantiate(parent, c, Quaternion.identity) as GameObject;
        // Example: with count at 4, this paint makes it 5 and the container is named p5.
        this.count++;

        // 新创建的对象
        theParent.transform.position = c;
        // Setting parent keeps the world position, so the container stays at c under this object.
        theParent.transform.parent = transform;

        // Childsprite
        childSprite.transform.parent = theParent.transform;
        childSprite.transform.localPosition = Vector3.zero;

        // 改名字
        theParent.name = "p" + this.count;
    }

    // 补位飞机
    public Vector2 snappedPos(Vector2 pos)
    {
        // Adding half an interval before flooring rounds to the nearest grid line rather than
        // down. Example with intervals 1 and 0.5: (2.6, 0.2) becomes (3.1, 0.45), which floors to
        // (3, 0).
        Vector2 gridLimit = pos + 0.5f * new Vector2(this.gridIntervalX, this.gridIntervalY);

        gridLimit.x = Mathf.Floor(gridLimit.x / this.gridIntervalX) * this.gridIntervalX;
        gridLimit.y = Mathf.Floor(gridLimit.y / this.gridIntervalY) * this.gridIntervalY;
        return gridLimit;
    }

    // 获取笔刷父类
    GameObject getParent(EntityType type)
    {
        // Returns null when no case matches or when Resources.Load finds no asset at the path.
        GameObject parent = null;

        switch (type)
        {
            case EntityType.Rw_Coin1:
                parent = Resources.Load<GameObject>("Particle/icon/monsterpoint_Coin1");
                break;
            case EntityType.Rw_Coin2:
                parent = Resources.Load<GameObject>("Particle/icon/monsterpoint_Coin2");
                break;
            case EntityType.Rw_Coin3:
                parent = Resources.Load<GameObject>("Particle/icon/monsterpoint_Coin3");
                break;
            case EntityType.Rw_Score1:
                parent = Resources.Load<GameObject>("Particle/icon/monsterpoint_Score1");
                break;
            case EntityType.Rw_Score2:
                parent = Resources.Load<GameObject>("Particle/icon/monsterpoint_Score2");
                break;
            case EntityType.Rw_Score3:
                parent = Resources.Load<GameObject>("Particle/icon/monsterpoint_Score3");
                break;
            case EntityType.Rw_Score4:
                parent = Resources.Load<GameObject>("Particle/icon/monsterpoint_Score4");
                break;
            case EntityType.Rw_Score5:
                parent = Resources.Load<GameObject>("Particle/icon/monsterpoint_Score5");
                break;

        }
        return parent;
    }

    // 获取笔刷预设体
    GameObject getPrefab(EntityType type)
    {
        // Same lookup as getParent but for the sprite prefab. A null result makes Paint return
        // before it creates anything.
        GameObject prefab_ = null;

        switch (type)
        {
            case EntityType.Rw_Coin1:
                prefab_ = Resources.Load<GameObject>("Particle/icon/Rw_Coin1");
                break;
            case EntityType.Rw_Coin2:
                prefab_ = Resources.Load<GameObject>("Particle/icon/Rw_Coin2");
                break;
            case EntityType.Rw_Coin3:
                prefab_ = Resources.Load<GameObject>("Particle/icon/Rw_Coin3");
                break;
            case EntityType.Rw_Score1:
                prefab_ = Resources.Load<GameObject>("Particle/icon/Rw_Score1");
                break;
            case EntityType.Rw_Score2:
                prefab_ = Resources.Load<GameObject>("Particle/icon/Rw_Score2");
                break;
            case EntityType.Rw_Score3:
                prefab_ = Resources.Load<GameObject>("Particle/icon/Rw_Score3");
                break;
            case EntityType.Rw_Score4:
                prefab_ = Resources.Load<GameObject>("Particle/icon/Rw_Score4");
                break;
            case EntityType.Rw_Score5:
                prefab_ = Resources.Load<GameObject>("Particle/icon/Rw_Score5");
                break;

        }
        return prefab_;
    }

    [ContextMenu("神之笔刷")]
    public void ReViewAllChild()
    {

        // For each child that ToolsUseful.ProcessChildren visits, reads its MonsterPoint id and
        // loads the sprite prefab for the matching type. On a child without a MonsterPoint,
        // GetComponent returns null and reading monsterId throws.
        ToolsUseful.ProcessChildren(transform
            , (Transform child) =>
            {
                int num = child.GetComponent<MonsterPoint>().monsterId;
                EntityType type = getCurEntityType(num);

                GameObject parentObj = getPrefab(type);
                GameObject childObj = null;
            }
            , false);
    }


    EntityType getCurEntityType(int num)
    {
        // Any id without a case falls through to default and keeps this starting value, so it
        // comes back as Rw_Coin1.
        EntityType type = EntityType.Rw_Coin1;

        switch (num)
        {
            case 76:
                type = EntityType.Rw_Coin1;
                break;
            case 77:
                type = EntityType.Rw_Coin2;
                break;
            case 78:
                type = EntityType.Rw_Coin3;
                break;
            case 81:
                type = EntityType.Rw_Score1;
                break;
            case 82:
                type = EntityType.Rw_Score2;
                break;
            case 83:
                type = EntityType.Rw_Score3;
                break;
            case 84:
                type = EntityType.Rw_Score4;
                break;
            case 85:
                type = EntityType.Rw_Score5;
                break;

            default:
                break;
        }

        return type;
    }

    [ContextMenu("神之命名")]
    public void RenameAllChild()
    {
        string strNameHead = "p";
        // The lambda captures this counter, so every callback advances the same variable. With
        // three children the names become p1, p2 and p3, and the counter ends at 4.
        int nCurIndex = 1;
        ToolsUseful.ProcessChildren(transform,
                    (Transform child) =>
                    {
                        child.name = strNameHead + nCurIndex;
                        nCurIndex++;
                    }
                    , false);

        // Subtracting one leaves count equal to the number of children renamed, so in that example
        // the next Paint continues the sequence at p4.
        count = nCurIndex - 1;
    }

    [ContextMenu("神之移除子之子")]
    public void RemoveEntiysChild()
    {
        // Destroys the children of each child, which for painted entries are the sprite instances,
        // and keeps the containers and their names.
        ToolsUseful.ProcessChildren(transform,
                                (Transform child) =>
                                {
                                    ToolsUseful.ProcessChildren(child,
                                                                (Transform childChild) =>
                                                                {
                                                                    DestroyImmediate(childChild.gameObject);
                                                                }
                                                            , false);
                                }
                                , false);
    }
}
