// Stand-in for the Boo runtime: only the one method that src/Boss03.cs calls. Not the real Boo.Lang.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Unboxes any boxed number as a float.</summary>
		public static float UnboxSingle(object value)
		{
			return System.Convert.ToSingle(value);
		}
	}
}
