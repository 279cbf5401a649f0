using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class BuildingTests
	{
		static GameServer.Player Role(Action<GameServer.Player> setup)
		{
			string name = G.NewRole();
			var st = G.H.Server.State;
			lock (st) setup(st.FindPlayerByLoginId(st.FindAccount(name).LoginId));
			G.ToTown(name, "secret1");
			lock (st) return st.FindPlayerByLoginId(st.FindAccount(name).LoginId);
		}

		static void D(string s) { System.IO.File.AppendAllText("/tmp/explore/1.txt", s + "\n"); }
		static void C(string path) { try { G.H.Click(path); } catch (Exception e) { D("CLICK FAIL " + e.Message); } }
		static string S(string path) { return G.H.TryFind(path) == null ? "(none " + path + ")\n" : G.H.Show(path); }

		[Fact]
		public void Explore()
		{
			System.IO.File.WriteAllText("/tmp/explore/1.txt", "");
			var w = new System.IO.StreamWriter("/tmp/explore/log.txt") { AutoFlush = true };
			Console.SetError(w); UnityEngine.Debug.Quiet = false;
			var p = Role(x => { x.Level = 5; x.Robots[6] = 2; x.Bank[7] = 100; x.Items[8001] = 10; x.Items[8002] = 5; x.PassTime(1300); });
			UnityEngine.Debug.Quiet = false;
			C("OnClickShowBuildingResCreator");
			G.Wait();
			var m = Building_ResCreatorMgr.Instance;
			D("robots " + string.Join(",", m.ResMapRobot.Select(k => k.Key + "=" + k.Value)) + " left " + m.LeftRobotCount + "/" + m.MaxRobotCount + " gains " + m.GetGainTimes() + " mats " + string.Join(",", m.Factory.DictMats.Select(k => k.Key + "=" + k.Value._nTotalCount)) + "\n");
			C("FrameBuildingResCreator(Clone)/OnClickWindUp");
			G.Wait();
			D("after harvest bank crystal " + BankInfo.Instance().Crystal.value + " msg " + G.Message() + "\n");
			C("FrameBuildingResCreator(Clone)/OnClickLevelUp");
			G.Wait();
			D("after lvup " + m.Level + " items " + TreasureInfo.Instance().GetItemCount(8001) + " msg " + G.Message() + "\n");
			D(string.Join("\n", GameHost.GameHost.Active().Select(k => k.Key).Where(k => k.Contains("LevelUp") || k.Contains("LeveUp"))));
			D(string.Join(" ", CommonUIManager.Instance.m_LoadedFrame.Select(k => k.Key + ":" + k.Value.name + ":" + k.Value.gameObject.activeSelf + ":" + k.Value.transform.parent?.name)));
			D(S("FrameBuildingLeveUpInfo(Clone)"));
			C("FrameBuildingLeveUpInfo(Clone)/OnBnClickClose");
			C("FrameBuildingResCreator(Clone)/OnClickBtnClose");
			C("OnClickShowBuildingStorage");
			G.Wait();
			D(S("FrameBuildingStorage(Clone)"));
			C("FrameBuildingStorage(Clone)/OnBnClickLevelUp");
			G.Wait();
			D("after storage lvup " + BankInfo.Instance().BankLev + " msg " + G.Message() + "\n");
			D(S("FrameBuildingLeveUpInfo(Clone)"));
			C("FrameBuildingLeveUpInfo(Clone)/OnBnClickClose");
			C("FrameBuildingStorage(Clone)/OnBnClickClose");
			C("OnClickShowBuildingUpgrade");
			G.Wait();
			D(S("FrameBuidingUpgrade(Clone)"));
			C("OnClickShowResourceBtn");
			G.Wait();
			G.H.Frames(5);
			D(S("MakeItemBuildingFrame(Clone)"));
			
		}
	}
}
