using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class FrameworkTests
	{
		[Fact]
		public void ErrorLogRouterShowsADialogForExceptionsWithAKnownCode()
		{
			GameStart game = new GameStart();
			// A logged error containing the code shows no dialog; only an exception carrying it
			// does.
			Debug.LogError("lost: " + DuplicateLoginException.CODE_ERROR);
			Assert.DoesNotContain(game.Log, line => line.StartsWith("462399218: "));

			Debug.LogException(new Exception("lost: " + DuplicateLoginException.CODE_ERROR));
			Assert.Contains(game.Log, line => line.StartsWith("462399218: "));
			Assert.DoesNotContain(game.Log, line => line.StartsWith("462398979: "));

			Debug.LogException(new Exception("kicked: STR_ERR_HAX_SPEED"));
			Assert.Contains(game.Log, line => line.StartsWith("462398979: "));
			UnityEngine.Object.Destroy(game.Scene);
		}

		static IEnumerator Counting(List<int> frames, int count)
		{
			for (int i = 0; i < count; i++)
			{
				frames.Add(i);
				yield return null;
			}
		}

		static IEnumerator Throwing()
		{
			yield return null;
			throw new InvalidOperationException("task failed");
		}

		[Fact]
		public void CoroutineRunnerStepsTasksOnceAFrameAndDropsOnlyTheOneThatThrows()
		{
			CoroutineRunner runner = new CoroutineRunner();
			List<int> frames = new List<int>();
			List<string> log = new List<string>();
			Application.logMessageReceivedThreaded += (message, stack, type) => log.Add(message);
			runner.StartCoroutine(new Svelto.Tasks.PausableTask(Throwing(), runner));
			// The throwing task is started first. It is dropped on its second step, and the
			// counting task keeps running.
			runner.StartCoroutine(new Svelto.Tasks.PausableTask(Counting(frames, 3), runner));

			GameStart.RunFrames(2);
			Assert.Equal(new[] { 0, 1 }, frames);
			Assert.Equal(1, runner.numberOfRunningTasks);
			Assert.Contains(log, line => line.Contains("462333425"));

			GameStart.RunFrames(3);
			Assert.Equal(new[] { 0, 1, 2 }, frames);
			// Counting yields three times and ends on its fourth step, so all tasks are gone.
			Assert.Equal(0, runner.numberOfRunningTasks);
		}

		[Fact]
		public void ABTestHashesANewUserIntoGroupsOneToFourAndKeepsAReturningUsersGroup()
		{
			PlayerPrefs.DeleteAll();
			// The group is cached in a static field. Setting it back to -1 makes the getter
			// compute it again.
			typeof(ABTest).GetField("_abGroup", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, -1);
			ABTest.SetIsNewUser(true);
			int group = ABTest.AbGroup;
			// A new user is hashed into a group from one to four, and the group is stored in the
			// prefs.
			Assert.InRange(group, 1, 4);
			Assert.Equal(group, PlayerPrefs.GetInt("462421953"));

			PlayerPrefs.SetInt("462421953", 4);
			ABTest.SetIsNewUser(false);
			// A returning user reads the stored group instead of hashing again.
			Assert.Equal(4, ABTest.AbGroup);
			Assert.Equal("462421961", ABTest.AbGroupName);

			PlayerPrefs.DeleteAll();
			ABTest.SetIsNewUser(false);
			// A returning user with nothing stored gets group 0.
			Assert.Equal(0, ABTest.AbGroup);
		}

		[Fact]
		public void ABTestGameObjectToggleEnablesOnlyTheDefaultEntryWhenItsTestIsNotRunning()
		{
			GameObject host = new GameObject("toggle");
			// The host stays inactive while it is configured, so the toggle runs on activation
			// with its fields already set.
			host.SetActive(false);
			ABTesting.ABTestGameObjectToggle toggle = host.AddComponent<ABTesting.ABTestGameObjectToggle>();
			GameObject first = new GameObject("first"), second = new GameObject("second");
			second.SetActive(true);
			first.SetActive(false);
			toggle.abTestName = "not-running";
			toggle.toggleInfos = new[]
			{
				new ABTesting.ABTestGameObjectToggle.ToggleInfo { AbGroup = "462421921", TargetGameObjects = new[] { first } },
				new ABTesting.ABTestGameObjectToggle.ToggleInfo { AbGroup = "462421945", TargetGameObjects = new[] { second } }
			};

			host.SetActive(true);

			// With its test not running, only the first entry's objects are enabled and the others
			// are turned off.
			Assert.True(first.activeSelf);
			Assert.False(second.activeSelf);
			UnityEngine.Object.Destroy(host);
		}

		static bool FlagOf(object flag)
		{
			return (bool)typeof(ResettableFlag).GetField("isSet", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(flag);
		}

		static void SetFlag(object flag)
		{
			typeof(ResettableFlag).GetField("isSet", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(flag, true);
		}

		[Fact]
		public void ResetFlagObserverClearsTheFlagWhenTheObservedIntChanges()
		{
			GameStart game = new GameStart();
			object flag = game.Get<IResettable>();
			SetFlag(flag);

			game.Get<IntObservable>().Dispatch(7);

			Assert.False(FlagOf(flag));
			// Once the scene is destroyed, the observer no longer clears the flag.
			UnityEngine.Object.Destroy(game.Scene);
			SetFlag(flag);
			game.Get<IntObservable>().Dispatch(8);
			Assert.True(FlagOf(flag));
		}

		[Fact]
		public void ProxyCommandRunnerResetsTheFlagThroughAFreshCommand()
		{
			GameStart game = new GameStart();
			object flag = game.Get<IResettable>();
			SetFlag(flag);

			game.Get<ProxyCommandRunner>().RunCommand();

			Assert.False(FlagOf(flag));
			UnityEngine.Object.Destroy(game.Scene);
		}

		interface ITestModule : IModule
		{
		}

		sealed class TestModule : ITestModule
		{
		}

		sealed class TestContext : ContextBase
		{
			public TestContext(bool twice)
			{
				Bind<ITestModule, TestModule>();
				// Binding the same interface twice makes the constructor throw an
				// ArgumentException.
				if (twice)
					Bind<ITestModule, TestModule>();
			}
		}

		[Fact]
		public void ContextBaseCreatesOneModulePerBindingAndRejectsASecondBinding()
		{
			// Modules are keyed by the bound interface, with one instance per binding.
			Dictionary<Type, IModule> modules = new TestContext(false).CreateModules();

			Assert.IsType<TestModule>(modules[typeof(ITestModule)]);
			Assert.Throws<ArgumentException>(() => new TestContext(true));
		}
	}
}
