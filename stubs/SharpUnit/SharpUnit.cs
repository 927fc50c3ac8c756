// Stand-in for SharpUnit, the unit-test framework the game's tests were written for:
// TestCase with SetUp/TearDown, the [Test] attribute and the asserts the tests call.
// A failed assert throws TestException; tests/ runs every [Test] method.
using System;

namespace SharpUnit
{
	[AttributeUsage(AttributeTargets.Method)]
	public class TestAttribute : Attribute
	{
	}

	public class TestException : Exception
	{
		public TestException(string message) : base(message)
		{
		}
	}

	public abstract class TestCase
	{
		public virtual void SetUp()
		{
		}

		public virtual void TearDown()
		{
		}
	}

	public static class Assert
	{
		public static void AreEqual(object expected, object actual, string message = null)
		{
			if (!Same(expected, actual))
				throw new TestException(message ?? string.Format("expected <{0}> but was <{1}>", expected, actual));
		}

		public static void True(bool condition, string message = null)
		{
			if (!condition)
				throw new TestException(message ?? "expected true");
		}

		public static void False(bool condition, string message = null)
		{
			if (condition)
				throw new TestException(message ?? "expected false");
		}

		public static void Null(object value, string message = null)
		{
			if (value != null)
				throw new TestException(message ?? string.Format("expected null but was <{0}>", value));
		}

		static bool Same(object expected, object actual)
		{
			if (Equals(expected, actual))
				return true;
			if (expected == null || actual == null)
				return false;
			// numbers of different types (an int against a float) compare by value
			if (expected is IConvertible && actual is IConvertible && !(expected is string) && !(actual is string)
				&& !(expected is Enum) && !(actual is Enum))
			{
				try { return Convert.ToDouble(expected) == Convert.ToDouble(actual); }
				catch (Exception) { return false; }
			}
			return false;
		}
	}
}
