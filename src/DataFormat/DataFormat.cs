/*
 * Groups plain data classes: a network message holder, a server address, and two records that copy
 * monster and skill settings out of static config tables. MonsterInfo and SkillConfigs do all
 * their work in the constructor: when the ID is found they copy fields from MonsterConfig.dic or
 * SkillsConfig.dic, and SkillConfigs also follows effect, sound and action IDs into
 * SkillPrefabConfig, AudioConfig and ActionConfig. An ID missing from the main table leaves every
 * field at its initial value. Once built, the objects keep no link to the tables apart from arrays
 * that are shared by reference.
 */
using System;

namespace DataFormat
{
    #region 网络通讯数据包封装类

    /// <summary>
    /// 消息封装类
    /// <summary>
    public class MsgPackage
    {
        #region 私有函数

        // 数据包大小,只包括数据部分
        int mLength;
        // 消息ID
        uint mMsgId;
        // 存储数据
        byte[] mBuffer;

        #endregion

        #region get set 区域

        /// <summary>
        /// Stores the values as given; the array is kept by reference, so later writes to the
        /// caller's array show through Buffer.
        /// </summary>
        public MsgPackage(int length, uint msgId, byte[] buffer)
        {
            mLength = length;
            mMsgId = msgId;
            mBuffer = buffer;
        }

        // 数据包长度
        public int Length
        {
            // Length is stored on its own and is not checked against Buffer's length.
            get { return mLength; }
            set { mLength = value; }
        }

        // 消息ID
        public uint MsgId
        {
            get { return mMsgId; }
            set { mMsgId = value; }
        }

        // 存储数据
        public byte[] Buffer
        {
            // Setting Buffer leaves Length unchanged.
            get { return mBuffer; }
            set { mBuffer = value; }
        }

        #endregion
    }
    #endregion

    #region 服务器信息处理类

    /// <summary>
    /// 服务器信息
    /// </summary>
    public class ServerInfo
    {
        #region 私有变量

        // IP地址
        string mIp;
        // 端口
        int mPort = 0;

        #endregion

        #region get set 区域

        /// <summary>
        /// Address and port are stored as given, with no format or range check.
        /// </summary>
        public ServerInfo(string _IP, int _Port)
        {
            mIp = _IP;
            mPort = _Port;
        }

        // IP地址
        public string IP
        {
            get { return mIp; }
            set { mIp = value; }
        }

        // 端口
        public int Port
        {
            get { return mPort; }
            set { mPort = value; }
        }

        #endregion
    }
    #endregion

    #region 怪物属性数据类

    /// <summary>
    /// Snapshot of one MonsterConfig row, with fields renamed to the _Monster suffix.
    /// </summary>
    public class MonsterInfo
    {
        // 怪物ID
        public int ID_Monster;
        // 怪物类型
        public int type_Monster;
        // 怪物等级
        public int level_Monster;
		// 怪物点灯攻击力
		public int attackPower_Monster = 5;
        // 怪物命中概率
        public int hitRate_Monster;
        // 怪物血量
        public int maxHP_Monster;
        // 怪物防御
        public int defense_Monster;
        // 怪物视察范围
        public float viewRange_Monster;
        // 怪物在规定范围(长度单位)，可用于巡逻范围
        public float standbyTime_Monster;
        // 怪物停留状态的待机时间随机变动区间
        public float randomStandby_Monster;
        // 怪物行走速度
        public float walkSpeed_Monster;
        // 怪物巡逻范围,停留点左右的范围
        public float patrolRange_Monster;
        // 怪物重力
        public int gravity_Monster;
		// 跳跃时向上的力
		public float jumpSpeed_Monster;
        // 怪物移动类型（站撸型，飘忽型）
        public int moveType_Monster;
        // 怪物跑动的速度
        public float runSpeed_Monster;
		// 越障能力
		public int jumpRate_Monster;
		//是否可越障爬坡
		public int jumpStopRate_Monster;
		//是否可越坑
		public int jumpPitRate_Monster;
        // 怪物是否自动看向玩家
        public int isPursuit_Monster;
        // 怪物进入反向追逐的机率
        public int reverseMoveRate_Monster;
        // ai类型
        public int baseAiType;

        // 怪物技能池
        public int[] skillID_Monster;
        // 怪物出招时间间隔
        public float[] attackInterval_Monster;
        // 怪物出招的随机性可以有偏差的范围
        public float[] randomAttack_Monster;
        // 怪物按钮触发条件
        public int[] monsterButtonNum;
        // 怪物按钮触发条件触发等待时间
        public float[] monsterButtonTime;                       //新增
        //怪物追击加速倍率
        public float pursuitSpeed_Monster;
        //怪物追击最大次数
        public int pursuitTimes_Monster;
        //是否可被摇晃
        public int canBreak_Monster;
        //逆弱水衬速度
        public float reverseMoveSpeed_Monster;
        //转身速度
        public int turnSpeed_Monster;
		//追击打击距离
		public float pursuitAtcDis_Monster;

        //怪物压制力
        public int restrainPercentage_Monster;
        //怪物承受压制力比率
        public int restrainedPercentage_Monster;
        // 与主角碰撞后受到的力（以每份像素为单位）
        public float repelRatio_Monster;

        /// <summary>
        /// Copies the row for _id field by field, repeating the dictionary lookup on each line. If
        /// the ID is absent, every field keeps its initial value: zero, null arrays, and 5 for
        /// attackPower_Monster.
        /// </summary>
        public MonsterInfo(int _id)
        {
            // The ContainsKey guard stops an unknown ID from throwing KeyNotFoundException.
            if (MonsterConfig.dic.ContainsKey(_id))
            {
                ID_Monster = MonsterConfig.dic[_id].id;
                type_Monster = MonsterConfig.dic[_id].monsterType;
                level_Monster = MonsterConfig.dic[_id].level;
				attackPower_Monster = MonsterConfig.dic[_id].attackPower;
                hitRate_Monster = MonsterConfig.dic[_id].hitRate;
                maxHP_Monster = MonsterConfig.dic[_id].maxHP;
                defense_Monster = MonsterConfig.dic[_id].defense;
                viewRange_Monster = MonsterConfig.dic[_id].viewRange;
                standbyTime_Monster = MonsterConfig.dic[_id].standbyTime;
                randomStandby_Monster = MonsterConfig.dic[_id].randomStandby;
                walkSpeed_Monster = MonsterConfig.dic[_id].walkSpeed;
                patrolRange_Monster = MonsterConfig.dic[_id].patrolRange;
                gravity_Monster = MonsterConfig.dic[_id].gravity;
                moveType_Monster = MonsterConfig.dic[_id].moveType;
                runSpeed_Monster = MonsterConfig.dic[_id].runSpeed;
				jumpSpeed_Monster = MonsterConfig.dic[_id].jumpSpeed;
				jumpRate_Monster = MonsterConfig.dic[_id].jumpRate;
				jumpStopRate_Monster = MonsterConfig.dic[_id].jumpStopRate;
				jumpPitRate_Monster = MonsterConfig.dic[_id].jumpPitRate;
                isPursuit_Monster = MonsterConfig.dic[_id].isPursuit;
                reverseMoveRate_Monster = MonsterConfig.dic[_id].reverseMoveRate;
                baseAiType = MonsterConfig.dic[_id].baseAiType;
                // These arrays are assigned, not copied, so changing an element of
                // skillID_Monster, attackInterval_Monster or randomAttack_Monster also changes the
                // MonsterConfig row.
                skillID_Monster = MonsterConfig.dic[_id].skillID;
                attackInterval_Monster = MonsterConfig.dic[_id].attackInterval;
                randomAttack_Monster = MonsterConfig.dic[_id].randomAttack;
                pursuitSpeed_Monster = MonsterConfig.dic[_id].pursuitSpeed;
                pursuitTimes_Monster = MonsterConfig.dic[_id].pursuitTimes;
                canBreak_Monster = MonsterConfig.dic[_id].canBreak;
                reverseMoveSpeed_Monster = MonsterConfig.dic[_id].reverseMoveSpeed;
                turnSpeed_Monster = MonsterConfig.dic[_id].turnSpeed;
				// The config field pursuitAttackDistance feeds pursuitAtcDis_Monster.
				pursuitAtcDis_Monster =  MonsterConfig.dic[_id].pursuitAttackDistance;

                // Read from the differently named config fields monsterRestraintPercentage and
                // monsterRestrainedPercentage; repelRatio keeps its name.
                restrainPercentage_Monster = MonsterConfig.dic[_id].monsterRestraintPercentage;
                restrainedPercentage_Monster = MonsterConfig.dic[_id].monsterRestrainedPercentage;
                repelRatio_Monster = MonsterConfig.dic[_id].repelRatio;
            }
        }
    }
    #endregion

    #region 技能数据类

    /// <summary>
    /// Flattened view of a skill: its SkillsConfig row plus effect names, audio settings and action
    /// CD time resolved from other tables. The private ID fields are used only for those lookups.
    /// </summary>
    public class SkillConfigs
    {
        #region 通用配置

        //技能ID
        public int skillID;
        //技能名字
        public string skillName;
        //技能图标
        public string skillIcon;
        //技能描述
        public string skillDec;
        //技能属性
        public int skillAttribution;
        //技能类型
        public int skillType;
        #endregion

        #region  寻找目标（范围）
        //攻击范围类型
        public int skillRangeType;
        //攻击范围距离(远程连接距离，近程攻击范围距离，暂定)
        public float skillDistance;
        //范围参数（范围基础散射角度）
        public float skillRangeParam;
        #endregion

        #region  演示（结果）
       //动画ID
        public int skillAnimationId;
        //技能特效ID
		int skillEffectId;
        //技特效资源名
        public string skillEffectName;
        //绑定节点名
        public string skillBindNode;
        // 技能打击特效ID
		int skillHitEffectId;
        // 技能打击特效资源名
        public string skillHitEffectName;
        //技能音效1ID
		int skillSoundId1;
        //技能音效1资源名
        public string skillAudioName1;
        //音效1音量
        public float skillAudioVolume1;
        //音效1是否3D
        public int skillAudioIs3D1;
        //技能音效2ID
		int skillSoundId2;
        //技能音效2资源名
        public string skillAudioName2;
        //音效2音量
        public float skillAudioVolume2;
        //音效2是否3D
        public int skillAudioIs3D2;
        //技能打击音效ID
		int skillHitSoundId;
        //技能打击音效资源名
        public string skillHitAudioName;
        //打击音效音量
        public float skillHitAudioVolume;
        //打击音效是否3D
        public int skillHitAudioIs3D;
        #endregion

        #region  伤害计算
        //技能伤害系数
        public float skillDamagePer;
        //怪物技能伤害常数项
        public float skillDamageNum;
        //技能最大波数
        public float skillDamageWave;
        #endregion

        #region  技能消耗
        //技能消耗类型
        public int skillConsumeType;
        //技能消耗值
        public int skillConsume;
        #endregion

        #region  技能硬直（CD）
        //技能行为ID
		int skillActionId;
        //行为CD组ID
        public int skillActionCDId;
        //行为CD时间长度
        public float skillActionCDTime;
        #endregion

        #region  伤害反馈buff
        //友军类型
        public int skillFriendType;
        //打击者金UFBuff
        public int skillUFBuff1;
        //打击者木UFBuff
        public int skillUFBuff2;
        //被打击者金FBuff
        public int skillFBuff1;
        //被打击者木FBuff
        public int skillFBuff2;
        #endregion

        #region  特殊技能
        //特殊技能类型
        public int skillSpecialType;
        //特殊技能参数1
        public int skillSpecialParam1;
        //特殊技能参数2
        public int skillSpecialParam2;
        //特殊技能参数3
        public int skillSpecialParam3;
        //特殊技能参数4
        public int skillSpecialParam4;
        //特殊技能参数5
        public int skillSpecialParam5;
        #endregion

        #region  战斗逻辑参数

        /// <summary>
        /// Logic ID and the ten parameters are copied as-is from the SkillsConfig row.
        /// </summary>
        public int skillLogicId;

        /// <summary>
        /// skillParam2, skillParam8 and skillParam9 are float; the other parameters are int.
        /// </summary>
        public int skillParam1;
        public float skillParam2;
        public int skillParam3;
        public int skillParam4;
        public int skillParam5;
        public int skillParam6;
        public int skillParam7;
        public float skillParam8;
        public float skillParam9;
        public int skillParam10;
        #endregion

        /// <summary>
        /// Every lookup is guarded by ContainsKey: an unknown _id leaves the whole object at
        /// defaults, while an unknown effect, sound or action ID leaves only its own group empty,
        /// with names null and volume, 3D flag and CD time 0.
        /// </summary>
        public SkillConfigs(int _id)
        {
            if (SkillsConfig.dic.ContainsKey(_id))
            {
                #region 通用配置
                
                skillID = SkillsConfig.dic[_id].skillId;
                skillName = SkillsConfig.dic[_id].skillName;
                skillIcon = SkillsConfig.dic[_id].skillIcon;
                skillDec = SkillsConfig.dic[_id].skillDesc;
                skillAttribution = SkillsConfig.dic[_id].skillAttribution;
                skillType = SkillsConfig.dic[_id].skillType;
                #endregion

                #region  寻找目标（范围）
                skillRangeType = SkillsConfig.dic[_id].skillRangeType;
                skillDistance = SkillsConfig.dic[_id].skillDistance;
                skillRangeParam = SkillsConfig.dic[_id].skillRangeParam;
                #endregion

                #region  演示（结果）
                skillAnimationId = SkillsConfig.dic[_id].skillAnimationId;
                // The effect ID is kept only to look up effectName in SkillPrefabConfig.
                skillEffectId = SkillsConfig.dic[_id].skillEffectId;
                if (SkillPrefabConfig.dic.ContainsKey(skillEffectId))
                {
                    skillEffectName = SkillPrefabConfig.dic[skillEffectId].effectName;
                }
				
                skillBindNode = SkillsConfig.dic[_id].skillBindNode;
                // The hit effect is resolved the same way; a missing ID leaves skillHitEffectName
                // null while skillBindNode is still set.
                skillHitEffectId = SkillsConfig.dic[_id].skillHitEffectId;
                if (SkillPrefabConfig.dic.ContainsKey(skillHitEffectId))
                {
                    skillHitEffectName = SkillPrefabConfig.dic[skillHitEffectId].effectName;
                }

                // Each of the three sounds takes name, volume and 3D flag from one AudioConfig
                // row; if skillSoundId1 is found and skillSoundId2 is not, only the first set is
                // filled.
                skillSoundId1 = SkillsConfig.dic[_id].skillSoundId1;
                if (AudioConfig.dic.ContainsKey(skillSoundId1))
                {
                    skillAudioName1 = AudioConfig.dic[skillSoundId1].audioName;
                    skillAudioVolume1 = AudioConfig.dic[skillSoundId1].audioVolume;
                    skillAudioIs3D1 = AudioConfig.dic[skillSoundId1].audioIs3D;
                }
                skillSoundId2 = SkillsConfig.dic[_id].skillSoundId2;
                if (AudioConfig.dic.ContainsKey(skillSoundId2))
                {
                    skillAudioName2 = AudioConfig.dic[skillSoundId2].audioName;
                    skillAudioVolume2 = AudioConfig.dic[skillSoundId2].audioVolume;
                    skillAudioIs3D2 = AudioConfig.dic[skillSoundId2].audioIs3D;
                }

                skillHitSoundId = SkillsConfig.dic[_id].skillHitSoundId;
                if (AudioConfig.dic.ContainsKey(skillHitSoundId))
                {
                    skillHitAudioName = AudioConfig.dic[skillHitSoundId].audioName;
                    skillHitAudioVolume = AudioConfig.dic[skillHitSoundId].audioVolume;
                    skillHitAudioIs3D = AudioConfig.dic[skillHitSoundId].audioIs3D;
                }
                #endregion

                #region  伤害计算
                skillDamagePer = SkillsConfig.dic[_id].skillDamagePer;
                skillDamageNum = SkillsConfig.dic[_id].skillDamageNum;
                skillDamageWave = SkillsConfig.dic[_id].skillDamageWave;
                #endregion

                #region  技能消耗
                skillConsumeType = SkillsConfig.dic[_id].skillConsumeType;
                skillConsume = SkillsConfig.dic[_id].skillConsume;
                #endregion
                // Only the CD time comes from ActionConfig; skillActionId itself stays private.
                skillActionId = SkillsConfig.dic[_id].skillActionId;
                if(ActionConfig.dic.ContainsKey(skillActionId))
                {
                    skillActionCDTime = ActionConfig.dic[skillActionId].actionCDTime;
                }

                #region  伤害反馈buff
                // Buff IDs are copied as-is, with no lookup.
                skillUFBuff1 = SkillsConfig.dic[_id].skillUFBuff1;
                skillUFBuff2 = SkillsConfig.dic[_id].skillUFBuff2;
                skillFBuff1 = SkillsConfig.dic[_id].skillFBuff1;
                skillFBuff2 = SkillsConfig.dic[_id].skillFBuff2;
                #endregion

                #region  战斗逻辑参数
                skillLogicId = SkillsConfig.dic[_id].skillLogicId;
                skillParam1 = SkillsConfig.dic[_id].skillParam1;
                skillParam2 = SkillsConfig.dic[_id].skillParam2;
                skillParam3 = SkillsConfig.dic[_id].skillParam3;
                // If the config value is floating, the cast drops the fractional part, e.g. 2.7
                // becomes 2.
                skillParam4 = (int)SkillsConfig.dic[_id].skillParam4;
                skillParam5 = SkillsConfig.dic[_id].skillParam5;
                skillParam6 = SkillsConfig.dic[_id].skillParam6;
                skillParam7 = SkillsConfig.dic[_id].skillParam7;
                skillParam8 = SkillsConfig.dic[_id].skillParam8;
                skillParam9 = SkillsConfig.dic[_id].skillParam9;
                skillParam10 = SkillsConfig.dic[_id].skillParam10;
                #endregion
            }
        }
    }
    #endregion
}//end namespace DataFormat
