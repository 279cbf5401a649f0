using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ClientProvider;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("Game.Tests.ByName", "Game.Tests")]

namespace Game.Tests
{
	/// <summary>The test classes in the order of their names: xunit's own order changes from run to run, and the game's
	/// singletons (its pools, its tables' state) carry from one class to the next.</summary>
	public class ByName : ITestCollectionOrderer
	{
		public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
		{
			return collections.OrderBy(c => c.DisplayName, StringComparer.Ordinal);
		}
	}

	/// <summary>
	/// One game and one server stand-in per test run, booted on first use (the game's singletons and
	/// ClientAssistant's threads and socket live for the process). Each test starts on a fresh login
	/// screen, reached by the game's own way back (PublicHolder.RealKick, what switching account and a
	/// kick do), and uses accounts of its own.
	/// </summary>
	public static class G
	{
		static GameHost.GameHost host;
		static int serial;

		public static GameHost.GameHost H
		{
			get
			{
				if (host != null) return host;
				host = new GameHost.GameHost();
				string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
				host.Boot(new GameHost.Settings { AccountPort = 0, GamePort = 0, PersistentPath = dir });
				AppDomain.CurrentDomain.ProcessExit += (s, e) => { host.Stop(); try { Directory.Delete(dir, true); } catch (IOException) { } };
				return host;
			}
		}

		public static string NewName() { return "t" + Environment.ProcessId % 10000 + "x" + Interlocked.Increment(ref serial); }

		public static void Click(string path) { Assert.True(H.Click(path), path); }
		public static void Type(string path, string text) { Assert.True(H.Type(path, text), path); }
		public static void Wait() { H.Wait(); }
		public static bool Shown(string path) { return H.TryFind(path) != null; }
		public static string Label(string path) { return H.Find(path).GetComponent<UILabel>().text; }
		public static string Scene { get { return Application.loadedLevelName; } }

		/// <summary>A login screen with no account logged in and no connection, and the engine's random numbers from their seed.</summary>
		public static void ToLogin()
		{
			var h = H;
			bool fresh = Scene == "Login" && LoginManager.Instance._strLoginId.Length == 0 && ClientAssistant.Instance().Status == ClientStatus.Disconnected;
			if (!fresh) { PublicHolder.Instance.RealKick(); Wait(); }
			Assert.Equal("Login", Scene);
			Assert.True(Shown("FrameLogin(Clone)"));
			// the engine's random numbers as at start, whichever tests ran before
			UnityEngine.Random.InitState(0);
		}

		public static void OpenInput()
		{
			if (!Shown("_trInput")) Click("FrameLogin(Clone)/OnBnClickChangeName");
		}

		/// <summary>Logs the account in on the account server, from the login screen's input panel.</summary>
		public static void LoginAccount(string name, string pwd)
		{
			ToLogin();
			OpenInput();
			Type("_trInput/_inputName", name);
			Type("_trInput/_inputPwd", pwd);
			Click("_trInput/OnBnClickLogin");
			Wait();
		}

		public static void Register(string name, string pwd)
		{
			ToLogin();
			OpenInput();
			Click("_trInput/OnBnClickRegister");
			Type("_trRegister/_inputName", name);
			Type("_trRegister/_inputPwd", pwd);
			Type("_trRegister/_inputPwdAgain", pwd);
			Click("_trRegister/OnBnClickLogin");
			Wait();
		}

		public static void Enter()
		{
			Click("FrameLogin(Clone)/OnBnClickEnter");
			Wait();
		}

		public static void ToTown(string name, string pwd)
		{
			LoginAccount(name, pwd);
			Enter();
			Assert.Equal("MainFrame", Scene);
		}

		/// <summary>A new account that has created its role (hero 101) and stands in the town.</summary>
		public static string NewRole()
		{
			string name = NewName();
			Register(name, "secret1");
			Enter();
			Click("_trChooseChar/OnBnClickStart");
			Wait();
			Assert.Equal("MainFrame", Scene);
			return name;
		}

		/// <summary>The text the message box shows last.</summary>
		public static string Message()
		{
			var boxes = MessageBox.instance.GetComponentsInChildren<SingleMessageBox>();
			return boxes.Length == 0 ? null : boxes[boxes.Length - 1].content_UIlabel.text;
		}
	}
}
