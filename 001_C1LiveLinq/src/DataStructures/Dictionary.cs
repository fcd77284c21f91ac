/*
 * Two-level dictionary: each TKey1 maps to an inner dictionary keyed by TKey2, and the two-key
 * members go through SafeGetInnerDictionary to obtain the inner one.
 */
using System.Collections.Generic;
using SmartAssembly.Attributes;

namespace C1.LiveLinq.DataStructures
{
	// 2-dimensional dictionary wrapper
	[DoNotObfuscate]
	internal class Dictionary<TKey1, TKey2, TValue> : Dictionary<TKey1, Dictionary<TKey2, TValue>>
	{
		internal Dictionary<TKey2, TValue> SafeGetInnerDictionary(TKey1 key1)
		{
			return this.GetValue(key1, k => new Dictionary<TKey2, TValue>());
		}

		[DoNotPrune]
		[DoNotObfuscate]
		public TValue this[TKey1 key1, TKey2 key2]
		{
			get
			{
				// Reading throws KeyNotFoundException if either key is missing, unlike the setter,
				// which goes through SafeGetInnerDictionary.
				return this[key1][key2];
			}

			set
			{
				var inner = this.SafeGetInnerDictionary(key1);
				inner[key2] = value;
			}
		}

		/// <summary>
		/// Returns false, with value left at default, when the outer or the inner key is absent.
		/// </summary>
		public bool TryGetValue(TKey1 key1, TKey2 key2, out TValue value)
		{
			value = default(TValue);
			Dictionary<TKey2, TValue> inner;
			return this.TryGetValue(key1, out inner) && inner.TryGetValue(key2, out value);
		}

		public TValue GetValue(TKey1 key1, TKey2 key2, TValue defaultValue)
		{
			TValue value;
			if (this.TryGetValue(key1, key2, out value))
				return value;

			return defaultValue;
		}

		public void Add(TKey1 key1, TKey2 key2, TValue value)
		{
			this.SafeGetInnerDictionary(key1)
				.Add(key2, value);
		}

		public bool ContainsKey(TKey1 key1, TKey2 key2)
		{
			var inner = this.SafeGetInnerDictionary(key1);
			return inner.ContainsKey(key2);
		}

		public bool Remove(TKey1 key1, TKey2 key2)
		{
			var inner = this.SafeGetInnerDictionary(key1);
			return inner.Remove(key2);
		}

		/// <summary>
		/// Scans every inner dictionary, so the cost grows with all stored entries.
		/// </summary>
		public bool ContainsValue(TValue value)
		{
			foreach (var innerDictionary in this.Values)
				if (innerDictionary.ContainsValue(value))
					return true;

			return false;
		}
	}
}
