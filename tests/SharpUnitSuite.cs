/*
 * Turns every SharpUnit test in the game assembly into an xUnit theory case, identified by the
 * string "Type.Method". Reflection finds each concrete TestCase subclass and its [Test] methods.
 * Run looks the method up again by that name and executes it with SetUp and TearDown under a time
 * limit. skipped.txt is read once when the class is first used, and a separate fact keeps it
 * naming real tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Xunit;

// Runs every [Test] method of every SharpUnit TestCase in the game assembly as its own case:
// a fresh instance, SetUp, the method, TearDown. Cases named in skipped.txt are left out, each with its reason.
[Collection("engine")]
public class SharpUnitSuite
{
	/// <summary>
	/// Blank lines and lines starting with # are ignored. A tab separates the name from the reason,
	/// and a missing reason becomes "". A duplicate name makes ToDictionary throw, which fails the
	/// class's initialization.
	/// </summary>
	static readonly Dictionary<string, string> skipped = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "skipped.txt"))
		.Where(line => line.Trim().Length > 0 && !line.StartsWith("#"))
		.Select(line => line.Split('\t'))
		.ToDictionary(parts => parts[0].Trim(), parts => parts.Length > 1 ? parts[1].Trim() : "");

	static IEnumerable<MethodInfo> AllTests()
	{
		return typeof(GameModel).Assembly.GetTypes()
			.Where(t => typeof(SharpUnit.TestCase).IsAssignableFrom(t) && !t.IsAbstract)
			.SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
				.Where(m => m.GetCustomAttribute<SharpUnit.TestAttribute>() != null))
			.OrderBy(m => m.DeclaringType.Name).ThenBy(m => m.Name);
	}

	static string Name(MethodInfo m)
	{
		return m.DeclaringType.Name + "." + m.Name;
	}

	public static IEnumerable<object[]> Cases()
	{
		// A case carries the name rather than the MethodInfo, so xUnit can display it. Run
		// resolves the method from the name.
		return AllTests().Where(m => !skipped.ContainsKey(Name(m))).Select(m => new object[] { Name(m) });
	}

	[Theory]
	[MemberData(nameof(Cases))]
	public void Run(string name)
	{
		MethodInfo method = AllTests().First(m => Name(m) == name);
		UnityEngine.EngineLoop.Reset();
		var test = (SharpUnit.TestCase)Activator.CreateInstance(method.DeclaringType);
		// Running on a pool thread lets the wait below time the test out. SetUp is outside the
		// try, so a failing SetUp skips TearDown.
		Task run = Task.Run(() =>
		{
			test.SetUp();
			try
			{
				method.Invoke(test, null);
			}
			catch (TargetInvocationException e)
			{
				// Invoke wraps the test's exception. Rethrowing the inner one through
				// ExceptionDispatchInfo reports the real failure with its own stack trace.
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			finally
			{
				test.TearDown();
			}
		});
		Assert.True(Task.WhenAny(run, Task.Delay(TimeSpan.FromSeconds(20))).Result == run, name + " did not finish in 20 s");
		// Once the task has finished, this surfaces any exception from SetUp, the test or
		// TearDown.
		run.GetAwaiter().GetResult();
	}

	[Fact]
	public void SkipListNamesOnlyExistingTests()
	{
		var names = new HashSet<string>(AllTests().Select(Name));
		// Every skipped name must match a discovered test, so a renamed or deleted test can't
		// leave a stale entry behind.
		Assert.All(skipped.Keys, k => Assert.Contains(k, names));
	}
}
