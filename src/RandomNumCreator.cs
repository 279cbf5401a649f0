/*
 * Static helpers for drawing random integers with UnityEngine.Random, where every int range is
 * [min, max). The list helpers fill a caller-supplied ArrayList with or without repeats, using a
 * shrinking candidate list for the unique case. The single-value helpers redraw until the result
 * avoids the excluded values.
 */
using System;
using System.Collections;
using UnityEngine;

public class RandomNumCreator
{
	/// <summary>
	/// Appends to outLstNum without clearing it; the unique branch returns false when fewer than
	/// nNum values exist, e.g. nMin 0 and nMax 3 give at most 3.
	/// </summary>
	public static bool RandomNumsInRange(int nNum, ref ArrayList outLstNum, int nMin, int nMax, bool bUnique)
	{
		if(!bUnique)
		{
			for(int i=0; i<nNum; i++)
			{
				outLstNum.Add(UnityEngine.Random.Range(nMin, nMax));
			}
		}else
		{
			if(nMin > nMax || (nMax - nMin) < nNum) return false;
			
			ArrayList lstCandidates = new ArrayList();
			for(int i=nMin; i<nMax; i++) lstCandidates.Add(i);
			
			// Counts only values added by this call, since the list may already hold entries.
			int nStartCount = outLstNum.Count;
			while(outLstNum.Count - nStartCount != nNum)
			{
				int nPicked = (int)lstCandidates[UnityEngine.Random.Range(0, lstCandidates.Count)];
				lstCandidates.Remove(nPicked);
				outLstNum.Add(nPicked);
			}
		}
		
		return true;
	}
	
	public static bool RandomNumsInPool(int nNum, ref ArrayList outLstNum, ArrayList lstPoolNums, bool bUnique)
	{
		if(lstPoolNums.Count == 0)
		{
			// An empty pool sets the caller's list to null; the other failure leaves it cleared.
			outLstNum = null;
			return false;
		}
			
		outLstNum.Clear();
		if(!bUnique)
		{
			for(int i=0; i<nNum; i++)
			{
				int nRandomIndex = UnityEngine.Random.Range(0, lstPoolNums.Count);
				outLstNum.Add(lstPoolNums[nRandomIndex]);
			}
		}else
		{
			if(lstPoolNums.Count < nNum) return false;
		
			ArrayList lstCandidates = new ArrayList();
			// Candidates are pool indices, not values, so a pool holding a value twice can still
			// yield it twice.
			for (int i = 0; i < lstPoolNums.Count; i++) lstCandidates.Add(i);
			
			while(outLstNum.Count != nNum)
			{
				int nIndex = (int)lstCandidates[UnityEngine.Random.Range(0, lstCandidates.Count)];
				lstCandidates.Remove(nIndex);
				outLstNum.Add(lstPoolNums[nIndex]);
			}
		}
		
		return true;
	}
	
	
	//随机[nMin, nMax) 范围内排除nExcept的取值
	public static int RandomOneExceptInRange(int nMin, int nMax, int nExcept)
	{
		
		int nRandom = UnityEngine.Random.Range(nMin, nMax);
		
		int nTestCount = 100;
		while(nRandom == nExcept)
		{
			nRandom = UnityEngine.Random.Range(nMin, nMax);
			nTestCount--;
			
			// After 100 redraws that all hit nExcept, returns nMin.
			if(nTestCount == 0)
			{
				return nMin;
			}
		}
		return nRandom;
	}
	
	//随机[nMin, nMax)范围内排除排除lstExcept后的值
	public static int RandomLstExceptInRange(int nMin, int nMax, ArrayList lstExcept)
	{
		
		int nRandom = UnityEngine.Random.Range(nMin, nMax);
		
		int nTestCount = 100;
		while(lstExcept.Contains(nRandom))
		{
			nRandom = UnityEngine.Random.Range(nMin, nMax);
			nTestCount--;
			
			if(nTestCount == 0)
			{
				return nMin;
			}
		}
		return nRandom;
	}
	
	//随机[nMin, nMax)范围内排除nExceptMin到nExceptMax后的值, 效率较高
	public static int RandomLstExceptInRange(int nMin, int nMax, int nExceptMin, int nExceptMax)
	{
		// An exclusion covering the whole range returns nMin.
		if(nMin == nExceptMin && nMax == nExceptMax)
			return nMin;
		
		int nRange = nMax - nMin;
		
		// Each side is weighted by its width. Range 0..10 excluding 3..6 gives left 30, right 40,
		// nProb 42, so draws of 0..41 pick the left side.
		int nProbByLeft = (int)((float)(nExceptMin - (nMin)) / (float)nRange * 100);
		
		int nProbByRight = (int)((float)(nMax - (nExceptMax)) / (float)nRange * 100);
		
		int nProb = (int)((float)nProbByLeft / (float)(nProbByLeft + nProbByRight) * 100);
		
		int n = UnityEngine.Random.Range(0, 100);
		bool bLeft = n < nProb;
		
		// Left values come from [nMin, nExceptMin) and right values from [nExceptMax, nMax).
		if(bLeft)
		{
			return UnityEngine.Random.Range(nMin, nExceptMin);
		}else
		{
			if(nExceptMax + 1 == nMax)
			{
				return nExceptMax;
			}else
			{
				return UnityEngine.Random.Range(nExceptMax, nMax);
			}
		}
	}
}
