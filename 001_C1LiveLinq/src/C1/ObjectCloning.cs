/*
 * Clone<T> copies an item through a Cloner<T> chosen once per type when Cloner<T>.Instance is
 * first initialized. DataRow types get a new row from the same table with the values copied,
 * DataRowView gets a view over a cloned row, ICloneable types use their own Clone, value types are
 * returned as-is since passing them already copies them, and anything else gets a shallow
 * MemberwiseClone.
 */
using System;
using System.Reflection;
using System.Security.Permissions;

namespace C1 {
	static class ObjectCloning {
		[ReflectionPermission(SecurityAction.Demand, MemberAccess = true)]
		internal sealed class MemberwiseCloner<T> : Cloner<T> {
			static readonly Func<object,object> _memberwiseClone = 
				typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance|BindingFlags.NonPublic).CreateDelegate<Func<object,object>>();

			public override T Clone(T item) {
				return (T)_memberwiseClone(item);
			}
		}

		internal sealed class ValueTypeCloner<T> : Cloner<T> where T : struct {
			public override T Clone(T item) {
				return item;
			}
		}

		internal sealed class ClonableCloner<T> : Cloner<T> where T : ICloneable {
			public override T Clone(T item) {
				return (T)item.Clone();
			}
		}

		private sealed class DataRowCloner<TRow> : Cloner<TRow> where TRow : System.Data.DataRow  {
			public override TRow Clone(TRow row) {
				// NewRow gives a row with the table's schema that is not yet added to the table,
				// so the copy stays detached.
				TRow r = (TRow)row.Table.NewRow();
				r.ItemArray = row.ItemArray;
				return r;
			}
		}

		private sealed class DataRowViewCloner : Cloner<System.Data.DataRowView> {
			public override System.Data.DataRowView Clone(System.Data.DataRowView rowView) {
				System.Data.DataRow newRow = Cloner<System.Data.DataRow>.Instance.Clone(rowView.Row);
				// Calls the first non-public instance constructor with the original view and the
				// cloned row.
				return _ctor.Invoke(new object[] { rowView.DataView, newRow }) as System.Data.DataRowView;
			}

			private static readonly ConstructorInfo _ctor = typeof(System.Data.DataRowView).GetConstructors(BindingFlags.NonPublic | BindingFlags.Instance)[0];
		}

		public static T Clone<T>(this T item) {
			return Cloner<T>.Instance.Clone(item);
		}

		internal abstract class Cloner<T> {
			public static readonly Cloner<T> Instance = Cloner<T>.Create();

			/// <summary>
			/// The checks run in order, so a DataRow type implementing ICloneable still uses the
			/// row cloner, and a struct implementing ICloneable uses its Clone.
			/// </summary>
			static Cloner<T> Create() {
				Type cloner = null;
				// special handling for datarows, and dataview rows
				if (typeof(System.Data.DataRow).IsAssignableFrom(typeof(T)))
					cloner = typeof(DataRowCloner<>);
				else if (typeof(System.Data.DataRowView) == typeof(T))
					cloner = typeof(DataRowViewCloner);
				else if (typeof(ICloneable).IsAssignableFrom(typeof(T)))
					cloner = typeof(ClonableCloner<>);
				else if (typeof(T).IsValueType)
					cloner = typeof(ValueTypeCloner<>);
				else
					cloner = typeof(MemberwiseCloner<>);
				if (cloner.IsGenericTypeDefinition)
					cloner = cloner.MakeGenericType(typeof(T));
				return cloner.CreateInstance<Cloner<T>>();
			}


			protected Cloner() { }
			public abstract T Clone(T item);
		}
	}
}
