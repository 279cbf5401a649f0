/*
 * Counts currentvalue up to maxvalue in TestThread, logging each step and sleeping two seconds
 * between recursive calls.
 */
using UnityEngine;
using System.Threading;

public class TestMove : MonoBehaviour
{

    public float moveRate;
    public int maxvalue;
    int currentvalue;
    Thread testThread = null;

	void Start ()
    {
	}

    void TestThread()
    {
        if(currentvalue < maxvalue)
        {
            currentvalue++;
            Debug.Log(currentvalue);
            Thread.Sleep(2000);
            TestThread();
        }

    }

}
