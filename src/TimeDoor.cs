/*
 * Three step methods switch on particles at indexes 0, 1 and 3, so the array needs at least four
 * entries; StartP2 shows the battle frame's black cover instead.
 */
using UnityEngine;

public class TimeDoor : MonoBehaviour
{
    public GameObject[] particles;

    void Start ()
    {
    
    }
	
	void Update ()
    {
     
    }

    public void StartP0()
    {
        particles[0].SetActive(true);
    }

    public void StartP1()
    {
        particles[1].SetActive(true);
    }

    public void StartP2()
    {
        BattleFrame frame = (BattleFrame) CommonUIManager.Instance.GetFrame(ID_FRAME.ID_BATTLEFRAME);

        frame.ShowBlackCover();
    }
    public void StartP3()
    {
        particles[3].SetActive(true);
    }
}
