/*
 * Declares no members, so everything it has comes from SDKEventBase unchanged.
 */
using UnityEngine;

public class SDKEvent_7659 : SDKEventBase
{
}
