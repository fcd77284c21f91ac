using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Globalization;
using C1.LiveLinq.Expressions;
using C1.LiveLinq.Optimization.LogicalOperators;

namespace C1.LiveLinq
{
	/// <summary>
	/// One key of a sort order: a key selector over the items and its direction.
	/// </summary>
	internal abstract class OrderKey<T> : IKeyComponent
	{
		protected OrderKey(bool ascending)
		{
			Ascending = ascending;
		}

		public abstract LambdaExpression KeySelector { get; }

		public bool Ascending { get; private set; }

		Order IKeyComponent.Order
		{
			get { return Ascending ? Order.Ascending : Order.Descending; }
		}

		IKeyComponent IKeyComponent.Clone(LambdaExpression keySelector, Order order)
		{
			return (OrderKey<T>)new UntypedOrderKey(keySelector, order != Order.Descending);
		}

		/// <summary>
		/// Compares items by this key in its direction (strings in the culture's order).
		/// </summary>
		public abstract IComparer<T> CreateItemComparer(CultureInfo culture);

		/// <summary>
		/// A key with this key's direction but another key selector, possibly over another item
		/// type: the result converts to the OrderKey of the selector's parameter type.
		/// </summary>
		public UntypedOrderKey Create(LambdaExpression keySelector)
		{
			return new UntypedOrderKey(keySelector, Ascending);
		}

		public static implicit operator OrderKey<T>(UntypedOrderKey key)
		{
			var keyType = typeof(OrderKey<,>).MakeGenericType(typeof(T), key.KeySelector.Body.Type);
			return (OrderKey<T>)Activator.CreateInstance(keyType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
				null, new object[] { key.KeySelector, key.Ascending }, null);
		}

		public override string ToString()
		{
			return KeySelector + (Ascending ? " asc" : " desc");
		}
	}

	/// <summary>
	/// An order key whose item type is known only from its key selector.
	/// </summary>
	internal struct UntypedOrderKey
	{
		public UntypedOrderKey(LambdaExpression keySelector, bool ascending)
		{
			KeySelector = keySelector;
			Ascending = ascending;
		}

		public readonly LambdaExpression KeySelector;
		public readonly bool Ascending;
	}

	internal sealed class OrderKey<T, TKey> : OrderKey<T>
	{
		private readonly Function<T, TKey> _keySelector;

		public OrderKey(Function<T, TKey> keySelector, bool ascending)
			: base(ascending)
		{
			Argument.NotNull(keySelector, "keySelector");
			_keySelector = keySelector;
		}

		public OrderKey(Expression<Func<T, TKey>> keySelector, bool ascending)
			: this(keySelector.ToFunc(), ascending)
		{
		}

		public override LambdaExpression KeySelector
		{
			get { return _keySelector.Expression; }
		}

		public override IComparer<T> CreateItemComparer(CultureInfo culture)
		{
			return _keySelector.CreateItemComparer(Ascending, culture);
		}
	}

	/// <summary>
	/// The order in which a sequence returns its items: by the first key, then by the next for
	/// items with equal first keys, and so on.
	/// </summary>
	internal sealed class ResultOrder<T>
	{
		public ResultOrder(IEnumerable<OrderKey<T>> keys)
		{
			Argument.NotNull(keys, "keys");
			Keys = new ReadOnlyCollection<OrderKey<T>>(keys.ToList());
		}

		/// <summary>
		/// From keys that may come from another kind of order (a grouping's, a view's).
		/// </summary>
		public ResultOrder(IEnumerable<IKeyComponent> keys)
			: this(Argument.ArgNotNull(keys, "keys").Select(k => k as OrderKey<T>
				?? (OrderKey<T>)new UntypedOrderKey(k.KeySelector, k.Order != Order.Descending)))
		{
		}

		public IList<OrderKey<T>> Keys { get; private set; }

		/// <summary>
		/// True when a sequence in the other order is also in this one: the other order starts
		/// with this one's keys, in the same directions.
		/// </summary>
		public bool IsSatisfiedBy(ResultOrder<T> other)
		{
			if (other == null || other.Keys.Count < Keys.Count)
				return false;
			for (int i = 0; i < Keys.Count; i++)
				if (Keys[i].Ascending != other.Keys[i].Ascending
					|| !Keys[i].KeySelector.DeepEquals(other.Keys[i].KeySelector, ExpressionComparisonOptions.ParametersByIndex))
					return false;
			return true;
		}

		public static ResultOrder<T> Create<TKey>(Function<T, TKey> keySelector, bool ascending)
		{
			return new ResultOrder<T>(new OrderKey<T>[] { new OrderKey<T, TKey>(keySelector, ascending) });
		}

		public static ResultOrder<T> Create<TKey>(Expression<Func<T, TKey>> keySelector, bool ascending)
		{
			return Create(keySelector.ToFunc(), ascending);
		}

		/// <summary>
		/// The order of the results of an equi-join carried out in key order: the results come
		/// ordered by the join key, so the order is known when the key can be read from a result.
		/// That is so when the result selector returns an outer or inner item, or the key itself,
		/// or puts one of them in a member of the object it builds (new { o, i }). Otherwise, or
		/// for an unordered join, no order is promised (null).
		/// </summary>
		public static ResultOrder<T> OfEquiJoin<TInner, TOuter, TRes, TKey>(Order keyOrder,
			Function<TOuter, TKey> outerKeySelector, Function<TInner, TKey> innerKeySelector, Function<TOuter, TInner, TRes> resultSelector)
		{
			if (keyOrder == Order.Unordered || resultSelector == null || !typeof(T).IsAssignableFrom(typeof(TRes)))
				return null;
			var selector = resultSelector.Expression;
			var result = Expression.Parameter(typeof(T), "r");
			var key = FindKey(selector.Body, result, selector.Parameters[0], outerKeySelector == null ? null : outerKeySelector.Expression)
				?? FindKey(selector.Body, result, selector.Parameters[1], innerKeySelector == null ? null : innerKeySelector.Expression);
			if (key == null)
				return null;
			OrderKey<T> orderKey = new UntypedOrderKey(Expression.Lambda(key, result), keyOrder == Order.Ascending);
			return new ResultOrder<T>(new[] { orderKey });
		}

		/// <summary>
		/// Reads the join key from the result: 'path' reaches the part of the result that 'body'
		/// builds.
		/// </summary>
		private static Expression FindKey(Expression body, Expression path, ParameterExpression item, LambdaExpression keySelector)
		{
			if (body == item && keySelector != null && keySelector.Parameters[0].Type.IsAssignableFrom(path.Type))
				return keySelector.Body.Replace(keySelector.Parameters[0], path.Type == item.Type ? path : Expression.Convert(path, keySelector.Parameters[0].Type));
			if (keySelector != null && body.DeepEquals(keySelector.Body.Replace(keySelector.Parameters[0], item), ExpressionComparisonOptions.None))
				return path;

			var newExpression = body as NewExpression;
			if (newExpression != null && newExpression.Members != null)
			{
				for (int i = 0; i < newExpression.Arguments.Count; i++)
				{
					var member = AsReadableMember(newExpression.Members[i]);
					var found = member == null ? null : FindKey(newExpression.Arguments[i], Expression.MakeMemberAccess(path, member), item, keySelector);
					if (found != null)
						return found;
				}
			}
			var init = body as MemberInitExpression;
			if (init != null)
			{
				foreach (var assignment in init.Bindings.OfType<MemberAssignment>())
				{
					var found = FindKey(assignment.Expression, Expression.MakeMemberAccess(path, assignment.Member), item, keySelector);
					if (found != null)
						return found;
				}
			}
			return null;
		}

		/// <summary>
		/// The members of an anonymous type's constructor may be given as the getters of its
		/// properties.
		/// </summary>
		private static MemberInfo AsReadableMember(MemberInfo member)
		{
			var getter = member as MethodInfo;
			if (getter == null)
				return member;
			return getter.DeclaringType.GetProperties().FirstOrDefault(p => p.GetGetMethod() == getter);
		}
	}
}
