/*
 * Each frame, sets the EyeLookAnim's look target to the current player's transform, so it keeps up
 * when the player changes.
 */
using UnityEngine;

[RequireComponent(typeof(EyeLookAnim))]
public class IamLookingYou : MonoBehaviour
{
    private EyeLookAnim _comEyeLook;
    void Awake()
    {
        _comEyeLook = GetComponent<EyeLookAnim>();
    }
    void Update()
    {
        _comEyeLook.m_LookTarget = GameManager.Instance.playerTeam.curPlayer.transform;
    }
}
