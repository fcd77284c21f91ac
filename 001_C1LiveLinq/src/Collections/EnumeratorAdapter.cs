/*
 * Presents a non-generic IEnumerator as IEnumerator<T>: the typed Current casts each element to T,
 * so an element of another type throws InvalidCastException when read, and Dispose reaches the
 * inner enumerator only when it implements IDisposable.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace C1.LiveLinq.Collections
{
	internal class EnumeratorAdapter<T> : IEnumerator<T>
	{
		private readonly IEnumerator _enumerator;

		internal EnumeratorAdapter(IEnumerator enumerator)
		{
			_enumerator = enumerator;
		}

		object IEnumerator.Current
		{
			get { return _enumerator.Current; }
		}

		T IEnumerator<T>.Current
		{
			get { return (T)_enumerator.Current; }
		}

		bool IEnumerator.MoveNext()
		{
			return _enumerator.MoveNext();
		}

		void IEnumerator.Reset()
		{
			_enumerator.Reset();
		}

		void IDisposable.Dispose()
		{
			var disposable = _enumerator as IDisposable;
			if (disposable != null)
				disposable.Dispose();
		}
	}
}
