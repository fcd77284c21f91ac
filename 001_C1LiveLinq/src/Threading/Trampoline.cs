using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace C1.LiveLinq.Threading
{
	/// <summary>
	/// Runs actions one after another on a thread instead of nested: an action started while
	/// another runs on the same thread (a change made by a handler of a change notification)
	/// waits until the running one has finished. So listeners see the notifications in the order
	/// of the changes, each after the previous one was fully handled.
	/// </summary>
	internal sealed class Trampoline
	{
		[ThreadStatic]
		private static Trampoline _current;

		private readonly Queue<Action> _pending = new Queue<Action>();
		private bool _running;

		/// <summary>
		/// The trampoline of the calling thread.
		/// </summary>
		public static Trampoline Current
		{
			get { return _current ?? (_current = new Trampoline()); }
		}

		/// <summary>
		/// Runs the action now, or after the running one when called from inside it. Every
		/// queued action runs before the outermost call returns, even when one of them throws
		/// (the first exception is rethrown then).
		/// </summary>
		public void EnsureRunning(Action action)
		{
			Argument.NotNull(action, "action");
			if (_running)
			{
				_pending.Enqueue(action);
				return;
			}
			_running = true;
			Exception failure = null;
			try
			{
				for (var next = action; next != null; next = _pending.Count > 0 ? _pending.Dequeue() : null)
				{
					try
					{
						next();
					}
					catch (Exception e)
					{
						if (failure == null)
							failure = e;
					}
				}
			}
			finally
			{
				_running = false;
			}
			if (failure != null)
				ExceptionDispatchInfo.Capture(failure).Throw();
		}

		/// <summary>
		/// Runs a function whose result is needed at once: it runs now even inside a running
		/// action, and what it starts in turn is queued as usual.
		/// </summary>
		public T EnsureRunning<T>(Func<T> function)
		{
			Argument.NotNull(function, "function");
			if (_running)
				return function();
			T result = default(T);
			EnsureRunning(() => { result = function(); });
			return result;
		}

		/// <summary>
		/// The action to post to another context: when it runs there, it runs through this
		/// trampoline.
		/// </summary>
		public Action MakePosted(Action action)
		{
			Argument.NotNull(action, "action");
			return () => EnsureRunning(action);
		}
	}

	/// <summary>
	/// An item of a pool, which tells when it becomes free for reuse.
	/// </summary>
	internal interface IPoolItem
	{
		bool IsFree { get; }

		event EventHandler IsFreeChanged;
	}
}
