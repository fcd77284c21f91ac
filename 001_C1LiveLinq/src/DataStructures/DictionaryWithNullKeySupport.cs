/*
 * Non-null keys go to the inner Dictionary, and a null key goes to a flag and a value field. Every
 * member checks whether the key is null and uses one store or the other. Count adds one for the
 * null entry. Enumeration yields the null entry first and then the inner pairs. Keys and Values
 * are lists built from that enumeration.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace C1.LiveLinq
{
	/// <summary>
	/// A dictionary that also takes null as a key (kept beside the inner dictionary, which
	/// refuses it): group names, for one, may be null.
	/// </summary>
	internal sealed class DictionaryWithNullKeySupport<TKey, TValue> : IDictionary<TKey, TValue>
	{
		private readonly Dictionary<TKey, TValue> _dictionary = new Dictionary<TKey, TValue>();
		/// <summary>
		/// The flag, not _nullKeyValue, records whether a null entry exists, because
		/// default(TValue) can be a value that was really stored.
		/// </summary>
		private bool _hasNullKey;
		private TValue _nullKeyValue;

		public TValue this[TKey key]
		{
			get
			{
				TValue value;
				if (!TryGetValue(key, out value))
					throw new KeyNotFoundException();
				return value;
			}
			set
			{
				// Through the indexer, a null key overwrites any earlier null entry, while Add
				// throws for a duplicate.
				if (key != null)
				{
					_dictionary[key] = value;
					return;
				}
				_hasNullKey = true;
				_nullKeyValue = value;
			}
		}

		public int Count
		{
			get { return _dictionary.Count + (_hasNullKey ? 1 : 0); }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public ICollection<TKey> Keys
		{
			// A new list is built on each call, so later changes to the dictionary do not show in
			// it; the null key comes first when present.
			get { return this.Select(p => p.Key).ToList(); }
		}

		public ICollection<TValue> Values
		{
			get { return this.Select(p => p.Value).ToList(); }
		}

		public void Add(TKey key, TValue value)
		{
			if (key != null)
			{
				_dictionary.Add(key, value);
				return;
			}
			// A second null key is refused, as the inner Dictionary refuses a second equal key.
			if (_hasNullKey)
				throw new System.ArgumentException("An item with the same key has already been added.", "key");
			this[key] = value;
		}

		public bool ContainsKey(TKey key)
		{
			return key == null ? _hasNullKey : _dictionary.ContainsKey(key);
		}

		public bool Remove(TKey key)
		{
			if (key != null)
				return _dictionary.Remove(key);
			var had = _hasNullKey;
			_hasNullKey = false;
			// The stored value is reset so the dictionary holds no reference to it after removal.
			_nullKeyValue = default(TValue);
			return had;
		}

		public bool TryGetValue(TKey key, out TValue value)
		{
			if (key != null)
				return _dictionary.TryGetValue(key, out value);
			value = _hasNullKey ? _nullKeyValue : default(TValue);
			return _hasNullKey;
		}

		public void Clear()
		{
			_dictionary.Clear();
			// For a reference or nullable TKey, default(TKey) is null, so this removes the null
			// entry. For a value-type TKey the key is never null, so this calls Remove on the
			// inner dictionary, which is already empty.
			Remove(default(TKey));
		}

		void ICollection<KeyValuePair<TKey, TValue>>.Add(KeyValuePair<TKey, TValue> item)
		{
			Add(item.Key, item.Value);
		}

		bool ICollection<KeyValuePair<TKey, TValue>>.Contains(KeyValuePair<TKey, TValue> item)
		{
			TValue value;
			return TryGetValue(item.Key, out value) && EqualityComparer<TValue>.Default.Equals(value, item.Value);
		}

		bool ICollection<KeyValuePair<TKey, TValue>>.Remove(KeyValuePair<TKey, TValue> item)
		{
			// The pair is removed only when the key is present and the stored value equals
			// item.Value.
			return ((ICollection<KeyValuePair<TKey, TValue>>)this).Contains(item) && Remove(item.Key);
		}

		void ICollection<KeyValuePair<TKey, TValue>>.CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
		{
			array.CheckCopyToArgs(arrayIndex, Count);
			// When a null entry exists, it lands at arrayIndex, because enumeration yields it
			// first.
			foreach (var pair in this)
				array[arrayIndex++] = pair;
		}

		public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
		{
			if (_hasNullKey)
				yield return new KeyValuePair<TKey, TValue>(default(TKey), _nullKeyValue);
			foreach (var pair in _dictionary)
				yield return pair;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
