/*
 * Recycles GameObjects through two separate stores. m_ObjsDic is a name-keyed list filled by
 * PutInObject and drained by GetObject, and m_Pool is a capped list used by CreateObject and
 * DestroyObject(GameObject, bool). The first instance to wake becomes poolHandle, which Instance
 * returns. Clear empties only the name-keyed store, while ClearAllObject destroys what m_Pool
 * holds.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
/// <summary>
/// 对象池,用于临时对象的管理
/// </summary>
public class ObjectPool:MonoBehaviour
{
    public static ObjectPool poolHandle;
    int maxNum = 10;
    public Dictionary<string, List<Object>> m_ObjsDic = new Dictionary<string, List<Object>>();
    /// <summary>
    /// 对象池 
    /// </summary>
    List<GameObject> m_Pool = new List<GameObject>();

    void Awake()
    {
        if (null == poolHandle)
        {
            // Later instances do not replace the first; they remain but are not reachable through
            // Instance.
            poolHandle = this;
        }
    }

    public static ObjectPool Instance()
    {
        return poolHandle;
    }

    public Object GetObject(string name)
    {
        // A list for name must exist and hold an object, otherwise the lookup or index throws; the
        // oldest stored object is returned.
        Object reObj = m_ObjsDic[name][0];
        m_ObjsDic[name].RemoveAt(0);
        return reObj;
    }

    public void PutInObject(Object myObject)
    {
        if (myObject != null)
        {
            // The cast requires a GameObject. Stored objects are inactive and detached, and their
            // particles are stopped and cleared so they do not replay when reused.
            GameObject putInObj = (GameObject)myObject;
            putInObj.SetActive(false);
            putInObj.transform.parent = null;

            ParticleSystem[] ps = putInObj.GetComponentsInChildren<ParticleSystem>();
            if (ps != null)
            {
                foreach (var p in ps)
                {
                    p.Stop();
                    p.Clear();
                }
            }

            putInObj.SetActive(false);
            if (m_ObjsDic.ContainsKey(myObject.name))
            {
                m_ObjsDic[myObject.name].Add(myObject);
            }
            else
            {
                m_ObjsDic.Add(myObject.name, new List<Object>());
                m_ObjsDic[myObject.name].Add(myObject);
            }
        }
    }

    public Object InstantiateObj(Object obj)
    {
        GameObject copyObj = (GameObject)Object.Instantiate(obj);
        // Instantiate appends "(Clone)" to the name, so it is reset to the source name to match
        // the key PutInObject uses.
        copyObj.name = obj.name;
        copyObj.SetActive(false);
        return copyObj;
    }

    /// <summary>
    /// 对象池方法：创建一个游戏对象（GameObject），从对象池或者或者实例化一个新对象
    /// </summary>
    /// <param name="prefab">the original GameObject</param>
    public GameObject CreateObject(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        foreach (GameObject v in m_Pool)
        {
            if (null != v)
            {
                if (v.name == prefab.name)
                {
                    v.SetActive(true);
                    v.gameObject.transform.position = position;
                    v.gameObject.transform.rotation = rotation;

                    ParticleSystem[] ps = v.GetComponentsInChildren<ParticleSystem>();
                    if (ps != null)
                    {
                        foreach (var p in ps)
                        {
                            p.Clear();
                            // Clearing before Play restarts the effects from empty.
                            p.Play();
                        }
                    }

                    // Removing inside the foreach works only because the method returns at once;
                    // continuing the loop would throw.
                    m_Pool.Remove(v);
                    return v;
                }  
            }
        }
        GameObject copyObj = (GameObject)Object.Instantiate(prefab, position, rotation);
        copyObj.name = prefab.name;
        return copyObj;

    }

    /// <summary>
    /// 对象池方法,回收一个游戏对象(GameObject).包括将对象保存在对象池中,或者销毁.
    /// </summary>
    public bool DestroyObject(GameObject gobj, bool IsStore = false)
    {
        if (null == gobj)
        {
            return true;
        }
        // The oldest entry is destroyed when more than maxNum are held, even when gobj is not
        // being stored, so the list holds at most maxNum + 1 after a call.
        if (m_Pool.Count > maxNum)
        {
            GameObject go = m_Pool[0];
            Destroy(go);
            m_Pool.Remove(go);
        }
        if (IsStore)
        {
            gobj.transform.parent = null;
            gobj.SetActive(false);
            m_Pool.Add(gobj);
        }
        else
        {
            Destroy(gobj);
        }
        // Returns true only for a null gobj.
        return false;
    }


    /// <summary>
    /// 延迟缓存东西进去
    /// </summary>
    public void DestroyObject(GameObject gobj, float time)
    {
        StartCoroutine(DestroyDelay(gobj, time));
    }

    IEnumerator DestroyDelay(GameObject gobj, float time)
    {
        // With no delay, the object is stored during the StartCoroutine call. It goes into
        // m_ObjsDic through PutInObject, not into m_Pool.
        if (time > 0) yield return new WaitForSeconds(time);
        PutInObject(gobj);
    }


    /// <summary>
    /// 切场景的时候，清空所有的缓存。
    /// 因为场景切换的时候会自动销毁
    /// </summary>
    public void Clear()
    {
        m_ObjsDic.Clear();
    }

    /// <summary>
    /// 清理所有缓存对象
    /// </summary>
    public void ClearAllObject()
    {
        foreach (var v in m_Pool)
        {
            if (null != v)
            {
                Destroy(v);
            }
        }
        m_Pool.Clear();
    }
}
