/*
 * Enumerator over no items shared through one Instance: MoveNext always returns false and Current
 * yields default(T), so callers can return it without allocating.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace C1.LiveLinq {
	class EmptyEnumerator<T> : IEnumerator<T> {

		public static readonly EmptyEnumerator<T> Instance = new EmptyEnumerator<T>();
		private EmptyEnumerator() { }

        public T Current {
            get { return default(T); }
        }
        void IDisposable.Dispose() {
		}
        object IEnumerator.Current {
			get { return default(T); }
        }
		public bool MoveNext() {
			return false;
		}
		public void Reset() {}
	}
}
