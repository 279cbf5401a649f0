/*
 * Resolves a sprite name to the UI atlas containing it, loading atlases on demand through
 * ResourceManager and caching every sprite name of each loaded atlas. A cache hit, or a name
 * absent from IconSetConfig, is answered by calling back at once. Otherwise a pending request is
 * queued and the atlas file is requested. When an atlas arrives, OnLoaded indexes its sprites,
 * fires the callback for each queued request it now satisfies, and drops those requests.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class IconSet
{
    private static IconSet instance;
    private Dictionary<string, UIAtlas> mDicIcon = new Dictionary<string, UIAtlas>();
    private List<Request> m_Rs = new List<Request>();
    private List<Request> m_Rm = new List<Request>();
    public class Request
    {
        public string m_Name;
        public UISprite m_Sprite;
        public AtlasLoaded m_OnLoaded;
    }

    /// <summary>
    /// Creates the shared instance on first call and returns it thereafter.
    /// </summary>
    public static IconSet Instance()
    {
        if( instance == null )
        {
            instance = new IconSet();
        }
        return instance;
    }

    public void ClearAllSprite()
    {
        mDicIcon.Clear();
        m_Rs.Clear();
        m_Rm.Clear();
        Resources.UnloadUnusedAssets();
    }
    public delegate void AtlasLoaded( UIAtlas atlas, string spriteName ,UISprite sprite);
    public void FindAtlasBySpriteName( string szName, UISprite sprite ,AtlasLoaded onLoaded )
    {
        // A null or empty name reports a null atlas straight away.
        if (string.IsNullOrEmpty(szName))
        {
            onLoaded(null, szName,sprite);
            return;
        }

        UIAtlas atlasTmp;
        if ( mDicIcon.TryGetValue( szName, out atlasTmp ) )
        {
            onLoaded( atlasTmp, szName ,sprite);
            return;
        }
        else if (IconSetConfig.dic.ContainsKey(szName) == false)
        {
            if (onLoaded != null)
            {
                onLoaded(null, string.Empty,sprite);
            }
            return;
        }
        Request req = new Request();
        req.m_Name = szName;
        req.m_OnLoaded = onLoaded;
        req.m_Sprite = sprite;
        // Repeated misses for sprites of the same atlas each start a load. Each load's OnLoaded
        // serves whichever queued requests its sprites cover.
        this.m_Rs.Add(req);
        ResourceManager.MyResMgr.AddRequestUIAtlas( IconSetConfig.dic[szName].m_File ,"Icons", OnLoaded, null, true, true );
    }
    
    private void OnLoaded( UnityEngine.Object assert, object arg )
    {
        UIAtlas atlas = assert as UIAtlas;
        // m_Rm collects the satisfied requests so they can be removed after the loop, since m_Rs
        // cannot be modified while it is being enumerated.
        this.m_Rm.Clear();
        foreach( string s in atlas.GetListOfSprites() )
        {
            // A sprite name found in several atlases maps to the one loaded last.
            mDicIcon[ s ] = atlas as UIAtlas;
        }
        foreach (Request r in m_Rs)
        {
            UIAtlas atlasTmp;
            if ( mDicIcon.TryGetValue( r.m_Name, out atlasTmp ) )
            {
                if ( r.m_OnLoaded != null )
                {
                    r.m_OnLoaded( atlasTmp, r.m_Name, r.m_Sprite );
                }
                m_Rm.Add( r );
            }
        }
        foreach( Request r in m_Rm )
        {
            this.m_Rs.Remove( r );
        }
    }
}
