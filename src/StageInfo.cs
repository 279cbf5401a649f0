/*
 * For a chosen stage id, sorts the stages of its group into cleared normal stages (icon type 1),
 * cleared boss stages and uncleared ones. It then moves the highest-weighted uncleared stages into
 * CurrentSubStageList. GenerateInit clears every list and weight before rebuilding, and an id
 * absent from CopyConfig leaves them all empty.
 */
using System.Collections.Generic;

public class StageInfo
{
	private List<int> mNormalSubStageList = new List<int>();
	public List<int> NormalSubStageList
	{
		get
		{
			return this.mNormalSubStageList;
		}
	}
	
	private List<int> mBossSubStageList = new List<int>();
	public List<int> BossSubStageList
	{
		get
		{
			return this.mBossSubStageList;
		}
	}
	
	private List<int> mUnClearSubStageList = new List<int>();
	public List<int> UnClearSubStageList
	{
		get
		{
			return this.mUnClearSubStageList;
		}
	}
	
	private Dictionary<int,int> mSubStageWeight = new Dictionary<int, int>();
	
	private List<int> currentSubStageList = new List<int>();
	public List<int> CurrentSubStageList
	{
		get
		{
			return this.currentSubStageList;
		}
	}
	
	public void GenerateInit(int nCheckCopyId)      // 初始化关卡信息
	{
		mNormalSubStageList.Clear();
		mBossSubStageList.Clear();
		mUnClearSubStageList.Clear();
		mSubStageWeight.Clear();
		currentSubStageList.Clear();
		
		if (!CopyConfig.dic.ContainsKey (nCheckCopyId))
		{
			return;
		}
		
		int checkCopyGroupId = CopyConfig.dic [nCheckCopyId].copyGroupId;
		
		foreach (KeyValuePair<int,CopyConfig> p in CopyConfig.dic)
		{
			if (p.Value.copyGroupId != checkCopyGroupId)
			{
				continue;
			}
			// Each stage in the group must have an entry in copyInfoDic, because this lookup does
			// not check.
			if (CopyInfo.Instance().copyInfoDic[p.Key].isCleared)
			{
				if (CopyConfig.dic[p.Key].copyIconType == 1)      // 普通关卡
				{
					mNormalSubStageList.Add(p.Key);
				}
				else
				{
					mBossSubStageList.Add(p.Key);
				}
			}
			else
			{
				mUnClearSubStageList.Add(p.Key);
				// Only uncleared stages get a weight, starting at 0.
				mSubStageWeight[p.Key] = 0;
			}
		}
		
		if (mUnClearSubStageList.Count > 0)
		{
			currentSubStageList = GetMaxWeightSubStage ();
			if (currentSubStageList.Count > 0)
			{
				for (int i=0; i<currentSubStageList.Count; i++)
				{
					// Chosen stages leave the uncleared list, so the two lists never share an id.
					mUnClearSubStageList.Remove(currentSubStageList[i]);
				}
			}
		}
	}
	
	/// <summary>
	/// Weights each uncleared stage by its copyNeed entries. A 0 adds 999. A cleared prerequisite
	/// adds 1, plus 1 if the stage has copyBranch 0 and 1 more if the prerequisite shares its
	/// branch. Uncleared prerequisites add nothing. Example: a copyBranch 0 stage with one cleared
	/// copyBranch 0 prerequisite scores 3, and one whose copyNeed is {0} scores 999.
	/// </summary>
	private List<int> GetMaxWeightSubStage()
	{
		int maxWeightKey = 0;
		int maxWeight = 0;
		List<int> retList = new List<int>();

		for (int i=0; i<mUnClearSubStageList.Count; i++)
		{
			if (!CopyInfo.Instance().copyInfoDic.ContainsKey(mUnClearSubStageList[i]))
			{
				continue;
			}
			
			if (!CopyConfig.dic.ContainsKey(mUnClearSubStageList[i]))
			{
				continue;
			}

			for (int j=0; j<CopyConfig.dic[mUnClearSubStageList[i]].copyNeed.Length; j++)
			{
				if (CopyConfig.dic[mUnClearSubStageList[i]].copyNeed[j] == 0)
				{
					mSubStageWeight[mUnClearSubStageList[i]] += 999;
				}
				else
				{
					if (CopyInfo.Instance().copyInfoDic[CopyConfig.dic[mUnClearSubStageList[i]].copyNeed[j]].isCleared)
					{
						mSubStageWeight[mUnClearSubStageList[i]] ++;
						if (CopyConfig.dic[mUnClearSubStageList[i]].copyBranch == 0)				// 主线 + 1
						{
							mSubStageWeight[mUnClearSubStageList[i]] ++;
						}
						
						if (CopyConfig.dic[CopyConfig.dic[mUnClearSubStageList[i]].copyNeed[j]].copyBranch  == CopyConfig.dic[mUnClearSubStageList[i]].copyBranch)        // 权重同支线 + 1 
						{
							mSubStageWeight[mUnClearSubStageList[i]] ++;
						}
					}
				}
			}
		}
		maxWeightKey = 0;
		maxWeight = 0;
		
		// Only a strictly greater weight replaces the running maximum, which starts at 0.
		foreach (KeyValuePair<int,int> pair in mSubStageWeight)
		{
			if (pair.Value > maxWeight)
			{
				maxWeightKey = pair.Key;
				maxWeight = pair.Value;
			}
		}
		retList.Clear();

        // Collects all ties, not just the first maximum found; none when no stage scored.
        foreach (KeyValuePair<int, int> pair in mSubStageWeight)
        {
            if (maxWeight > 0 && pair.Value == maxWeight)	// 优化权重过高时就全塞进去的情况
            {
                retList.Add(pair.Key);
            }
        }
		
		return retList;
	}
}
