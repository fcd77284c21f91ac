/*
 * Supplies an IObservableSource<T> over a fixed sequence that never changes: handlers added to
 * Changed are discarded, so no event is ever raised. The parameterless constructor uses an empty
 * sequence, and the deleted-state answer is delegated to DeletedStateOf<T>.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace C1.LiveLinq
{
	internal class ObservableSourceStub<T> : IObservableSource<T>
	{
		private readonly IEnumerable<T> _source;

		public ObservableSourceStub(IEnumerable<T> source)
		{
			_source = source;
		}

		public ObservableSourceStub()
			: this(Enumerable.Empty<T>())
		{ }

		public IEnumerator<T> GetEnumerator()
		{
			return _source.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public event EventHandler<SourceChangeEventArgs<T>> Changed
		{
			add { }
			remove { }
		}

		public void EnableItemOrdinals() { }

		public bool SupportsItemOrdinals
		{
			get { return true; }
		}

		bool IObservableSource<T>.IsDeletedStateAvailable
		{
			get { return DeletedStateOf<T>.IsAvailable(); }
		}

		Func<T> IObservableSource<T>.CreateNew
		{
			get { return null; }
		}
	}
}
