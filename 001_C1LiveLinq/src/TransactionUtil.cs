/*
 * Combines several transactions into one object that only supports opening a scope, and wraps
 * actions so they run inside a scope.
 */
using System;
using System.Collections.Generic;
using C1.LiveLinq.Utils;

namespace C1.LiveLinq
{
	internal class TransactionUtil
	{
		internal static ITransaction CombineScope(IEnumerable<ITransaction> transactions)
		{
			return new CombinedTransactionScope(transactions);
		}

		internal static Action Wrap(Action action, ITransaction scope)
		{
			if (action == null)
				return null;
			// The returned action opens a new scope on each call and disposes it even if the
			// action throws.
			return () =>
			{
				using (scope.Scope())
					action();
			};
		}

		private class CombinedTransactionScope : ITransaction
		{
			private readonly IEnumerable<ITransaction> _transactions;

			public CombinedTransactionScope(IEnumerable<ITransaction> transactions)
			{
				_transactions = transactions;
			}

			/// <summary>
			/// The sequence is enumerated afresh on each call; null scopes are skipped, and the
			/// rest are disposed in the order they were opened.
			/// </summary>
			public IDisposable Scope()
			{
				var scopes = new List<IDisposable>();
				foreach (var transaction in _transactions)
				{
					var scope = transaction.Scope();
					if (scope != null)
						scopes.Add(scope);
				}
				return Disposable.Create(() =>
				{
					foreach (IDisposable disposable in scopes)
						disposable.Dispose();
				});
			}

			/// <summary>
			/// Every member apart from Scope throws NotSupportedException.
			/// </summary>
			public TransactionState State
			{
				get { throw new NotSupportedException(); }
			}

			public void Commit()
			{
				throw new NotSupportedException();
			}

			public void Rollback()
			{
				throw new NotSupportedException();
			}

			public void Dispose()
			{
				throw new NotSupportedException();
			}

			public bool HasChanges
			{
				get { throw new NotSupportedException(); }
			}
		}
	}
}
