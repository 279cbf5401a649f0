/*
 * Loads the CopyConfig CSV table into a static lookup of copy definitions keyed by copyId. load
 * hands OnLoaded to CsvHelper.ParseCSV. OnLoaded clears dic and reads columns 0 to 53 of each data
 * row in the same order as the fields are declared. Single numbers go through int.TryParse. List
 * cells go through CsvHelper.ToIntArray, ToFloatArray or ToStringArray. Text cells are copied
 * unchanged. Because the mapping is purely positional, a new field needs its column inserted at
 * the matching index in both the CSV file and OnLoaded.
 */
using System;
using System.Collections.Generic;
using CSVHelper;

/// <summary>
/// 副本配置
/// 挑战玩法
/// 副本列表
/// 突破玩法
/// </summary>
[Serializable]
public class CopyConfig
{
	/// <summary>
	/// 副本ID
	/// </summary>
	public int copyId;
	/// <summary>
	/// 副本组ID
	/// </summary>
	public int copyGroupId;
	/// <summary>
	/// 副本组名字
	/// </summary>
	public string copyGroupName;
	/// <summary>
	/// 副本组需要等级
	/// </summary>
	public int copyGroupOpenLevel;
	/// <summary>
	/// 副本类型
	/// </summary>
	public int copyType;
	/// <summary>
	/// 副本名字key
	/// </summary>
	public string copyNameKey;
	/// <summary>
	/// 副本描述
	/// </summary>
	public string copyDesc;
	/// <summary>
	/// 首领关挑战图标Type 1资源路径 2本地
	/// </summary>
	public int copyIconType;
	/// <summary>
	/// 首领关挑战图标资源路径
	/// </summary>
	public string copyIcon;
	/// <summary>
	/// 主关目标掉落ID，每一关可以掉落不同的东西
	/// </summary>
	public int[] copyItemId;
	/// <summary>
	/// 分支，在主线中的第几个分支，如果为0为主线
	/// </summary>
	public int copyBranch;
	/// <summary>
	/// 进副本所有条件 排除日常和活动副本，活动副本单一{副本数量：副本需求数量}，活动副本可多个{每关类型：每关数量}（PVE类型 PVP类型EndBoss类型？？？）
	/// </summary>
	public int[] copyNeed;
	/// <summary>
	/// 活动副本需要首领关（BOSS类型）通关完成在进行该活动副本——打通开放扫荡
	/// </summary>
	public int[] copyAfter;
	/// <summary>
	/// 1挑战2日常3活动
	/// </summary>
	public int[] copyStarLevel;
	/// <summary>
	/// 副本里面的场景ID
	/// </summary>
	public int[] copySenceId;
	/// <summary>
	/// 需要人气点数，只有人气类副本才有消耗
	/// </summary>
	public int[] copyNeedGamePoint;
	/// <summary>
	/// 每次进入副本的限定时间（ 单位：分钟 ，只有活动副本才有时间限制）
	/// </summary>
	public int copyLimitTime;
	/// <summary>
	/// 每关建议战斗力
	/// </summary>
	public int[] copyFightPower;
	/// <summary>
	/// 每关通关倒计时（pve副本是每关消耗时间，先只用到副本活动世界BOOS活动上）
	/// </summary>
	public float[] copyTime;
	/// <summary>
	/// 每关通关条件0通常类型1击杀类型，击杀就是在副本中间心心出口，标记角色不可移动（类似怪物死亡后），击杀通关点
	/// </summary>
	public int[] copyCompleteType;
	/// <summary>
	/// 每关通关条件参数1(byte)
	/// </summary>
	public int[] copyCompletePram1;
	/// <summary>
	/// 每关通关条件参数2（int)
	/// </summary>
	public int[] copyCompletePram2;
	/// <summary>
	/// BOSS出现条件类型0怪物死亡全清，1击杀一个指定怪物,
	/// </summary>
	public int[] copyBOSSType;
	/// <summary>
	/// BOSS出现条件参数合入copyBOSSType,如果为0，那么地图上有怪，哪个也行，如果不为0，则为怪物ID
	/// </summary>
	public int[] copyBOSSPram1;
	/// <summary>
	/// 59特殊类型BOSS出现条件参数150（浮游炮中数浮游炮出现1秒倒计时）
	/// </summary>
	public int[] copyBOSSPram2;
	/// <summary>
	/// BOSS关路线条件BOSS关路线名字，根据清怪情况将当前出现BOSS改到BOSS关路线
	/// </summary>
	public string[] copyBOSSRoadName;
	/// <summary>
	/// 过此份副本的人的总的经验积分当前共只18级，积分按副本给，每个副本的总积分为100积分，每个副本的总经验积分为1859.当然人的经验根据人有的经验积分来最后划分
	/// </summary>
	public int[] copyLevelPoint;
	/// <summary>
	/// 每关副本所有经验
	/// </summary>
	public int[] copyExpAward;
	/// <summary>
	/// 每关副本产出包含掉落的物品数量
	/// </summary>
	public int[] copyItemAwardNum;
	/// <summary>
	/// 每关副本产出包含掉落的物品ID
	/// </summary>
	public int[] copyItemAwardId;
	/// <summary>
	/// 每关副本玩家所获经验基础值
	/// </summary>
	public int[] copyBaseExpAward;
	/// <summary>
	/// 每关固定产出物品id
	/// </summary>
	public int[] copyLevelAwardId;
	/// <summary>
	/// 每关固定产出物品数量 
	/// </summary>
	public int[] copyLevelAwardNum;
	/// <summary>
	/// 打怪掉的[可放弃]战斗物品数量 =[怪物剩余总数+0.01*员工星级n]* copyLevelPram1/copyLevelPram2 *copyLevelPram3，怪物剩余总数在服务器计算
	/// </summary>
	public int[] copyLevelPram1;
	/// <summary>
	/// 打怪掉的[可放弃]战斗物品数量 =[怪物剩余总数+0.01*员工星级n]* copyLevelPram1/copyLevelPram2 *copyLevelPram3，怪物剩余总数在服务器计算
	/// </summary>
	public int[] copyLevelPram2;
	/// <summary>
	/// 打怪掉的[可放弃]战斗物品数量 =[怪物剩余总数+0.01*员工星级n]* copyLevelPram1/copyLevelPram2 *copyLevelPram3，怪物剩余总数在服务器计算
	/// </summary>
	public int[] copyLevelPram3;
	/// <summary>
	/// 打怪掉的[不可放弃]战斗物品数量 =Util.Random(0,copyLevelPram4)在服务器计算
	/// </summary>
	public int[] copyLevelPram4;
	/// <summary>
	/// 如果是BOSS通关，则对应CopyBossMapping.csv此处填写CopyBossMapping表BOSS组编号
	/// </summary>
	public int copyBOSSMappingId;
	/// <summary>
	/// 每关副本扫荡消耗次数
	/// </summary>
	public int copySweepConsume;
	/// <summary>
	/// 每关副本扫荡产出包含掉落的物品ID
	/// </summary>
	public int[] copySweepAwardId;
	/// <summary>
	/// 每关副本扫荡产出包含掉落的物品ID对应数量
	/// </summary>
	public int[] copySweepAwardNum;
	/// <summary>
	/// 每关副本产出金币最大值
	/// </summary>
	public int[] copyGoldAwardMaxNum;

	/// <summary>
	/// 是否是进入剧情副本，如果是，则第一个怪物前检测播放对话剧情
	/// </summary>
	public int copyIsBegianStory;
	/// <summary>
	/// 进入剧情对话剧情ID，对话类型在dialog表中
	/// </summary>
	public int copyBegianStoryId;
	/// <summary>
	/// 是否是BOSS剧情副本，如果是，则第BOSS怪物前检测播放对话剧情
	/// </summary>
	public int copyIsBOSSStory;
	/// <summary>
	/// 进入剧情对话剧情ID，对话类型在dialog表中
	/// </summary>
	public int copyBOSSStoryId;
	/// <summary>
	/// 是否是结束剧情副本，如果是，则最后一个怪物前检测播放对话剧情
	/// </summary>
	public int copyIsEndStory;
	/// <summary>
	/// 进入剧情对话剧情ID，对话类型在dialog表中
	/// </summary>
	public int copyEndStoryId;

	/// <summary>
	/// 副本BUFF类型
	/// </summary>
	public int copyBuffType;
	/// <summary>
	/// 副本BUFF
	/// </summary>
	public int copyBuffTypePram;
	/// <summary>
	/// 副本BUFF类型
	/// </summary>
	public int copyBuffRate;
	/// <summary>
	/// 副本BUFF类型
	/// </summary>
	public int copyBuffNum;

	/// <summary>
	/// 副本BUFF类型
	/// </summary>
	public int copyBuffId;

	/// <summary>
	/// 副本音乐ID
	/// </summary>
	public int copyMusciId;

	// 梳理后数据
	// ConfigMananger调用
	public static Dictionary<int, CopyConfig> dic = new Dictionary<int, CopyConfig>();
	/// <summary>
	/// Dic holds nothing until CsvHelper invokes OnLoaded with the rows of the CopyConfig file.
	/// </summary>
	public static void load()
	{
		CsvHelper.ParseCSV("CopyConfig", OnLoaded, true);
	}
	
	public static void OnLoaded(List<CsvRow> rows)
	{
		// Clearing here means a reload replaces every copy, so entries for ids no longer in the
		// file do not survive.
		dic.Clear();
		// The first three rows are skipped; data starts at index 3.
		for (int i = 3; i < rows.Count; i++)
		{
			string[] row = rows[i].ToArray();
			// Rows with no cells at all are ignored; any other row yields an entry, even one whose
			// id cell is blank.
			if (row.Length > 0)
			{
				CopyConfig value = new CopyConfig();
				// Every scalar int column follows this pattern. Blank cells leave the field at 0.
				// Non-numeric text also ends up as 0, because TryParse writes 0 on failure. So the
				// text "x" in column 0 files the copy under key 0.
				if (row.Length > 0 && !string.IsNullOrEmpty(row[0]))
				{
					int.TryParse(row[0], out value.copyId);
				}
				if (row.Length > 1 && !string.IsNullOrEmpty(row[1]))
				{
					int.TryParse(row[1], out value.copyGroupId);
				}
				// Text columns have no empty check, so a blank cell gives an empty string while a
				// missing column leaves the field null.
				if (row.Length > 2)
				{
					value.copyGroupName = row[2];
				}
				if (row.Length > 3 && !string.IsNullOrEmpty(row[3]))
				{
					int.TryParse(row[3], out value.copyGroupOpenLevel);
				}
				if (row.Length > 4 && !string.IsNullOrEmpty(row[4]))
				{
					int.TryParse(row[4], out value.copyType);
				}
				// Column 5 is copyNameKey and column 6 is copyDesc, both kept verbatim with no
				// trimming.
				if (row.Length > 5)
				{
					value.copyNameKey = row[5];
				}
				if (row.Length > 6)
				{
					value.copyDesc = row[6];
				}
				if (row.Length > 7 && !string.IsNullOrEmpty(row[7]))
				{
					int.TryParse(row[7], out value.copyIconType);
				}
				if (row.Length > 8)
				{
					value.copyIcon = row[8];
				}
				// Array columns are assigned whenever the column exists, even for a blank cell;
				// only a row that stops before column 9 leaves copyItemId null.
				if (row.Length > 9)
				{
					value.copyItemId = CsvHelper.ToIntArray(row[9]);
				}
				if (row.Length > 10 && !string.IsNullOrEmpty(row[10]))
				{
					int.TryParse(row[10], out value.copyBranch);
				}
				if (row.Length > 11)
				{
					value.copyNeed = CsvHelper.ToIntArray(row[11]);
				}
				if (row.Length > 12)
				{
					value.copyAfter = CsvHelper.ToIntArray(row[12]);
				}
				if (row.Length > 13)
				{
					value.copyStarLevel = CsvHelper.ToIntArray(row[13]);
				}
				if (row.Length > 14)
				{
					value.copySenceId = CsvHelper.ToIntArray(row[14]);
				}
				if (row.Length > 15)
				{
					value.copyNeedGamePoint = CsvHelper.ToIntArray(row[15]);
				}
				// copyLimitTime is the only scalar between the array columns 11 to 15 and 17 to
				// 36, so shifting this block by one column misaligns everything after it.
				if (row.Length > 16 && !string.IsNullOrEmpty(row[16]))
				{
					int.TryParse(row[16], out value.copyLimitTime);
				}
				if (row.Length > 17)
				{
					value.copyFightPower = CsvHelper.ToIntArray(row[17]);
				}
				if (row.Length > 18)
				{
					// This column is the only float list and goes through ToFloatArray instead of
					// ToIntArray.
					value.copyTime = CsvHelper.ToFloatArray(row[18]);
				}
				if (row.Length > 19)
				{
					value.copyCompleteType = CsvHelper.ToIntArray(row[19]);
				}
				if (row.Length > 20)
				{
					value.copyCompletePram1 = CsvHelper.ToIntArray(row[20]);
				}
				if (row.Length > 21)
				{
					value.copyCompletePram2 = CsvHelper.ToIntArray(row[21]);
				}
				if (row.Length > 22)
				{
					value.copyBOSSType = CsvHelper.ToIntArray(row[22]);
				}
				if (row.Length > 23)
				{
					value.copyBOSSPram1 = CsvHelper.ToIntArray(row[23]);
				}
				if (row.Length > 24)
				{
					value.copyBOSSPram2 = CsvHelper.ToIntArray(row[24]);
				}
				if (row.Length > 25)
				{
					// Column 25 is split into strings rather than integers.
					value.copyBOSSRoadName = CsvHelper.ToStringArray(row[25]);
				}
				if (row.Length > 26)
				{
					value.copyLevelPoint = CsvHelper.ToIntArray(row[26]);
				}
				if (row.Length > 27)
				{
					value.copyExpAward = CsvHelper.ToIntArray(row[27]);
				}
				if (row.Length > 28)
				{
					// Item award numbers come from column 28 and the matching ids from column 29.
					// That is the reverse of the fixed and sweep awards, which read id before
					// number (31 then 32, and 39 then 40).
					value.copyItemAwardNum = CsvHelper.ToIntArray(row[28]);
				}
				if (row.Length > 29)
				{
					value.copyItemAwardId = CsvHelper.ToIntArray(row[29]);
				}
				if (row.Length > 30)
				{
					value.copyBaseExpAward = CsvHelper.ToIntArray(row[30]);
				}
				if (row.Length > 31)
				{
					value.copyLevelAwardId = CsvHelper.ToIntArray(row[31]);
				}
				if (row.Length > 32)
				{
					value.copyLevelAwardNum = CsvHelper.ToIntArray(row[32]);
				}
				if (row.Length > 33)
				{
					// Columns 33 to 36 fill the four copyLevelPram arrays one per column; each is
					// an independent list, and this loader does not check that they have equal
					// lengths.
					value.copyLevelPram1 = CsvHelper.ToIntArray(row[33]);
				}
				if (row.Length > 34)
				{
					value.copyLevelPram2 = CsvHelper.ToIntArray(row[34]);
				}
				if (row.Length > 35)
				{
					value.copyLevelPram3 = CsvHelper.ToIntArray(row[35]);
				}
				if (row.Length > 36)
				{
					value.copyLevelPram4 = CsvHelper.ToIntArray(row[36]);
				}
				// Columns 37 and 38 return to single integers: the boss mapping id and the sweep
				// consume count.
				if (row.Length > 37 && !string.IsNullOrEmpty(row[37]))
				{
					int.TryParse(row[37], out value.copyBOSSMappingId);
				}
				if (row.Length > 38 && !string.IsNullOrEmpty(row[38]))
				{
					int.TryParse(row[38], out value.copySweepConsume);
				}
				if (row.Length > 39)
				{
					value.copySweepAwardId = CsvHelper.ToIntArray(row[39]);
				}
				if (row.Length > 40)
				{
					value.copySweepAwardNum = CsvHelper.ToIntArray(row[40]);
				}
				if (row.Length > 41)
				{
					value.copyGoldAwardMaxNum = CsvHelper.ToIntArray(row[41]);
				}
				// Columns 42 to 47 alternate between a story flag and its dialog id, in the order
				// begin, boss and end.
				if (row.Length > 42 && !string.IsNullOrEmpty(row[42]))
				{
					int.TryParse(row[42], out value.copyIsBegianStory);
				}
				if (row.Length > 43 && !string.IsNullOrEmpty(row[43]))
				{
					int.TryParse(row[43], out value.copyBegianStoryId);
				}
				if (row.Length > 44 && !string.IsNullOrEmpty(row[44]))
				{
					int.TryParse(row[44], out value.copyIsBOSSStory);
				}
				if (row.Length > 45 && !string.IsNullOrEmpty(row[45]))
				{
					int.TryParse(row[45], out value.copyBOSSStoryId);
				}
				if (row.Length > 46 && !string.IsNullOrEmpty(row[46]))
				{
					int.TryParse(row[46], out value.copyIsEndStory);
				}
				if (row.Length > 47 && !string.IsNullOrEmpty(row[47]))
				{
					int.TryParse(row[47], out value.copyEndStoryId);
				}
				
				// Columns 48 to 52 are the buff settings, and column 53 is the music id. The
				// column indexes stay in step with the field declarations.
				if (row.Length > 48 && !string.IsNullOrEmpty(row[48]))
				{
					int.TryParse(row[48], out value.copyBuffType);
				}
				if (row.Length > 49 && !string.IsNullOrEmpty(row[49]))
				{
					int.TryParse(row[49], out value.copyBuffTypePram);
				}
				if (row.Length > 50 && !string.IsNullOrEmpty(row[50]))
				{
					int.TryParse(row[50], out value.copyBuffRate);
				}
				if (row.Length > 51 && !string.IsNullOrEmpty(row[51]))
				{
					int.TryParse(row[51], out value.copyBuffNum);
				}

				if (row.Length > 52 && !string.IsNullOrEmpty(row[52]))
				{
					int.TryParse(row[52], out value.copyBuffId);
				}

				if (row.Length > 53 && !string.IsNullOrEmpty(row[53]))
				{
					int.TryParse(row[53], out value.copyMusciId);
				}
				// A later row with the same copyId overwrites the earlier one without any error.
				dic[value.copyId] = value;
			}
		}
	}
}
