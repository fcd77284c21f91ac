/*
 * Decides once per T whether a deleted state is available. DataRow and DataRowView types are
 * always false; otherwise a DeletedStateIsAvailableAttribute on T decides. Without the attribute,
 * the source's own answer is used, or true when no source is given.
 */
using C1.LiveLinq.Collections.Adapters;

namespace C1.LiveLinq
{
	using System.Data;

	internal static class DeletedStateOf<T>
	{
		static DeletedStateOf()
		{
			var t = typeof(T);

			if (typeof(DataRow).IsAssignableFrom(typeof(T)) || typeof(DataRowView).IsAssignableFrom(typeof(T)))
			{
				_isAvailable = false;
			}
			else
			{
				var attr = t.GetCustomAttribute<DeletedStateIsAvailableAttribute>();
				_isAvailable = attr != null ? (bool?)attr.IsAvailable : null;
			}
		}

		private static readonly bool? _isAvailable;

		public static bool IsAvailable()
		{
			return IsAvailable(null);
		}

		public static bool IsAvailable(IObservableSource<T> source)
		{
			return _isAvailable ?? (source == null || source.IsDeletedStateAvailable);
		}
	}
}
