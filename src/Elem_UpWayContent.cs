/*
 * Collects this object's children in Awake and hides them. On request it shows a random subset of
 * them, then asks the UIGrid on the same object to lay them out again.
 */
using UnityEngine;
using System.Collections.Generic;

public class Elem_UpWayContent : MonoBehaviour {

	private UIGrid 			_comGrid;
	List<Transform>			_lstUpWay = new List<Transform>();
	List<int>				_lstRandomIndex = new List<int>();
	
	void Awake()
	{
		this._comGrid = this.GetComponent<UIGrid>();
		ToolsUseful.ProcessChildren(this.transform, delegate(Transform child) {
			this._lstUpWay.Add(child);
			child.gameObject.SetActive(false);
		}, false);
	}

	void InitRandom()
	{
		for(int i = 0; i < this._lstUpWay.Count;i++)
		{
			if(this._lstUpWay[i].gameObject.activeSelf)
			{
				this._lstUpWay[i].gameObject.SetActive(false);
			}
		}
	}
	
	public void RandomUpWay(int nCount = 2)
	{
		this.InitRandom();

		this._lstRandomIndex.Clear();
		for(int i = 0; i < this._lstUpWay.Count;i++)
		{
			this._lstRandomIndex.Add(i);
		}

		// Picks without repeats by removing each chosen index from the pool. With four children
		// and nCount 2, two distinct children show; an nCount above the child count shows them
		// all.
		for(int i = 0;i < nCount;i++)
		{
			if(this._lstRandomIndex.Count == 0)
			{
				break;
			}

			int randomSel = Random.Range(0, this._lstRandomIndex.Count);

			int realIndex = this._lstRandomIndex[randomSel];
			this._lstRandomIndex.RemoveAt(randomSel);

			this._lstUpWay[realIndex].gameObject.SetActive(true);
		}

		this._comGrid.repositionNow = true;
	}
}
