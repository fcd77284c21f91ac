using System.Globalization;

namespace C1
{
	internal static class StringExtensions
	{
		/// <summary>
		/// string.Format with the invariant culture, so messages do not depend on the thread's
		/// culture.
		/// </summary>
		public static string InvariantFormat(this string format, params object[] args)
		{
			return string.Format(CultureInfo.InvariantCulture, format, args);
		}
	}
}
