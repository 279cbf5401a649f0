/*
 * Base for components that load one embellishment prefab under a character and keep only the
 * newest instance. Init and Switch are empty hooks for subclasses. TranslateEmbellishPrefab queues
 * a load and passes the caller's action as the request argument, and OnLoadEmbellish invokes that
 * action on the new object.
 */
using System;
using UnityEngine;

public class RoleEmbellishBase : MonoBehaviour
{
    protected Transform _cdCurEmbellish;
    protected int _nCurEmbellishID;

    public int CurEmbellishID { get { return _nCurEmbellishID; } }

    public virtual void Init( int nHeroID, HeroInfoBase heroInfo, Action<GameObject> afterLoad = null )
    {

    }

    public virtual bool Drop( int nHeroID, Action<GameObject> afterLoad = null )
    {
        _nCurEmbellishID = 0;
	    return false;
    }

    public virtual void Switch( int nEmbellishID, Action<GameObject> afterLoad = null )
    {

    }

    protected virtual void TranslateEmbellishPrefab( string strEmbellishPrefabName, string strPath, Action<GameObject> afterWeaponLoadAction = null )
    {
        ResourceManager.MyResMgr.AddRequest( strEmbellishPrefabName, strPath, OnLoadEmbellish, afterWeaponLoadAction );
    }

    protected virtual void OnLoadEmbellish( UnityEngine.Object assert, object arg )
    {
        if ( assert == null )
            return;

        GameObject embellish = ( GameObject )UnityEngine.Object.Instantiate( assert );

        embellish.transform.parent = transform;
        embellish.transform.localPosition = Vector3.zero;
        embellish.transform.localScale = Vector3.one;
        // The quaternion (0,0,0,1) is the identity, so the instance takes the parent's rotation.
        embellish.transform.localRotation = new Quaternion( 0, 0, 0, 1 );

        // The previous instance is destroyed only after the new one exists, so a null load leaves
        // the old one in place.
        if ( _cdCurEmbellish != null )
        {
            Destroy( _cdCurEmbellish.gameObject );
            _cdCurEmbellish = null;
        }

        _cdCurEmbellish = embellish.transform;

        if ( arg != null )
            ( ( Action<GameObject> )arg )( embellish );
    }
}
