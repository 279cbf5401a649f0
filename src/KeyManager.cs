/*
 * Each frame, quits on Escape. While the resource pop list is showing, it also hides that list
 * when a mouse press or touch lands outside it, as judged by CheckIsChoosePopList.
 */
using UnityEngine;

public class KeyManager : MonoBehaviour
{

    private void Update()
    {
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}

		if (CommonUIManager.Instance.commonFrame.resourceInfo.otherPopList.isShowPopList)
		{
			if (Input.GetKeyDown(KeyCode.Mouse0))
			{
				if (CheckIsChoosePopList(Input.mousePosition))
				{
					CommonUIManager.Instance.commonFrame.resourceInfo.otherPopList.Hide();
				}
			}
			// Touches are checked on every frame while a finger is down, not only when a touch
			// begins.
			if (Input.touches.Length > 0)
			{
				if (CheckIsChoosePopList(Input.touches[0].position))
				{
					CommonUIManager.Instance.commonFrame.resourceInfo.otherPopList.Hide();
				}
			}
		}
    }

	private bool CheckIsChoosePopList(Vector3 _origin)
	{
		Vector3 posSource = UICamera.mainCamera.ScreenToWorldPoint(_origin);
		posSource = PublicHolder.Instance.GlobalData.World2NGUI_UICamera(posSource);
		// The ray starts 100 units back on z and is cast along +z for up to 999 units on the NGUI
		// layer. Only a hit tagged ResourcePopList returns false, and a miss counts as outside.
		posSource = posSource + new Vector3(0, 0, -100f);

		RaycastHit hit;

		int mask = 1 << LayerMask.NameToLayer("NGUI");
		bool isHit = Physics.Raycast(posSource, new Vector3(0, 0, 1), out hit, 999f, mask);
		if (isHit)
		{
			if (hit.collider.tag == "ResourcePopList")
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		else
		{
			return true;
		}
	}

}
