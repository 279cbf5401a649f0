/*
 * Loads a widget prefab chosen by id from WidgetConfig and keeps one instance of it under this
 * object. Init checks the id, destroys the current instance, records the id and queues an
 * asynchronous load. OnLoadWidget later creates the instance, applies the stored scale and
 * rotation, and moves it onto the NGUI layer. The recorded id is what lets the callback drop loads
 * from earlier requests.
 */
using System;
using UnityEngine;

public class ExhibitWidgetAI : ExhibitBaseAI
{
    private int _nWidgetID;
    private Transform _trWidget;

    public Vector3 _scale = Vector3.one;
    public Vector3 _eulerAngles = Vector3.zero;

    public override void Init( int nWidgetId )
    {
        if ( !WidgetConfig.dic.ContainsKey( nWidgetId ) )
        {
            Debug.LogWarning( "<color=orange>[Warning]</color>---" + nWidgetId + "木有！！！" );
            return;
        }

        // The same id with a live instance does nothing. While a load is still pending, _trWidget
        // is null, so a repeat call queues another request.
        if ( _nWidgetID == nWidgetId && _trWidget != null )
            return;

        if ( _trWidget != null )
        {
            Destroy( _trWidget.gameObject );
            _trWidget = null;
        }

        WidgetConfig widgetConfig = WidgetConfig.dic[ nWidgetId ];
        _nWidgetID = nWidgetId;

        ResourceManager.MyResMgr.AddRequest( widgetConfig.widgetPrefabName, "Prefabs/Widgets", OnLoadWidget, null );
    }

    private void OnLoadWidget( UnityEngine.Object assert, object arg )
    {
        if ( assert == null )
            return;
        // A load that belongs to an earlier request is ignored.
        if ( assert.name != WidgetConfig.dic[ _nWidgetID ].widgetPrefabName )
            return;
        // If two loads for the same prefab both arrive, the second replaces the first here, so
        // only one instance is kept.
        if ( _trWidget != null )
            Destroy( _trWidget.gameObject );

        GameObject widget = ( GameObject )UnityEngine.Object.Instantiate( assert );

        widget.transform.parent = transform;
        widget.transform.localPosition = Vector3.zero;
        widget.transform.localScale = _scale;
        widget.transform.localEulerAngles = _eulerAngles;

        _trWidget = widget.transform;
        _trWidget.gameObject.layer = ToolsUseful.GetLayerIndex( "NGUI" );

        ToolsUseful.ProcessChildren( _trWidget, delegate ( Transform child )
        {
            child.gameObject.layer = ToolsUseful.GetLayerIndex( "NGUI" );
        }, true );
    }
}
