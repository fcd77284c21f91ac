/*
 * Disposable builds IDisposable handles from actions and chains two handles into one;
 * ItemPropertyValueBackup snapshots an object's writable property values at construction so
 * Restore can put them back later.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using C1.LiveLinq.Utils;

namespace C1.LiveLinq.Utils {
	[SmartAssembly.Attributes.DoNotPrune]
	[SmartAssembly.Attributes.DoNotObfuscate]
	class Disposable {
		private class Anonymous : IDisposable {
			public void Dispose() {
				// Clears _dispose before calling it, so the action runs at most once even if
				// Dispose is called again.
				if (_dispose != null) {
					Action dispose = _dispose;
					_dispose = null;
					dispose();
				}
			}
			internal Action _dispose;
		}

		[SmartAssembly.Attributes.DoNotObfuscate]
		public static IDisposable Create(Action dispose) {
			return new Anonymous
			{
				_dispose = dispose
			};
		}

		[SmartAssembly.Attributes.DoNotObfuscate]
		[SmartAssembly.Attributes.DoNotPrune]
		public static readonly IDisposable Empty = Create(delegate {});

		[SmartAssembly.Attributes.DoNotObfuscate]
		public static IDisposable Concat(IDisposable a, IDisposable b) {
			// A null side is dropped, so Concat can fold handles without a starting value; the
			// combined handle disposes a and then b.
			if (a == null)
				return b;
			if (b == null)
				return a;
			return Create(delegate {
				a.Dispose();
				b.Dispose();
			});
		}
	}

	class ItemPropertyValueBackup {
		object _item;
		Dictionary<PropertyDescriptor,object> _origValues;

		public ItemPropertyValueBackup(object item, IEnumerable<PropertyDescriptor> properties) {
			_item = item;
			_origValues = 
				(from p in properties
				 where !p.IsReadOnly
				 select p).ToDictionary(p => p, p => p.GetValue(item));
		}

		public void Restore() {
			foreach (var item in _origValues)
				item.Key.SetValue(_item, item.Value);
		}
	}
}
