/*
 * Internal contracts shared across LiveLinq: a collection whose cache can be invalidated, a list
 * with sort bracketing and per-item property lookup, item factories and their generic provider,
 * and a converter that derives an indexing hint from an expression passed by reference.
 */
namespace C1.LiveLinq {
  using System;
  using System.Collections.Generic;

  internal interface ICachingEnumerable<T> : ICollection<T> {
    void InvalidateCache();
  }

  internal interface IDataBindableList<T> : IList<T> {
    void BeginSort();
    void EndSort();
    IList<T> Items { get; }
    object GetPropertyValue(T item, string propertyName);
  }

  internal interface IItemFactory {
    object Create();
  }

  [SmartAssembly.Attributes.DoNotObfuscateType]
  [SmartAssembly.Attributes.DoNotPruneType]
  internal interface IItemFactoryProvider {
    ItemFactory<T> Provide<T>();
  }

  internal interface IHintConverter {
    IndexingHint Convert(ref System.Linq.Expressions.Expression expression);
    System.Linq.Expressions.Expression FixVariableSetting(System.Linq.Expressions.Expression expression);
  }
}
