/*
 * Maps the argument rows of a view to result rows through a lambda, and answers questions about
 * the result's properties. A nested resolver walks the lambda once and fills _bindings. The result
 * is either one property chain rooted at a parameter, or a map from each result member path to the
 * source function that computes it. Row maintenance, updater property resolution, argument
 * reference preservation and property ordering all read that map. In chain mode, most of these
 * calls are passed on to the source info of the chained parameter. Subclasses supply the function,
 * the retransformation and the source info for each parameter ordinal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using C1.LiveLinq.Expressions;

namespace C1.LiveLinq.LiveViews.Transformation
{
	/// <summary>
	/// Performs the transformation of argument rows requested by a view. Maintains argument and result rows, resolves effects of
	/// modified arguments.
	/// </summary>
	/// <remarks>
	/// Each transformation instance is meant to be used only by one view instance.
	/// </remarks>
	/// <typeparam name="TResult">Result row type.</typeparam>
	[DebuggerDisplay("{Function}")]
	internal abstract class Transformation<TResult> : IViewResultInfo, IArgRefPreservation
	{
		#region Data members

		/// <summary>
		/// Static field in a generic class, so it is evaluated once per closed TResult type; it
		/// gates the trace output written during row maintenance.
		/// </summary>
		private static readonly bool Tracing = Trace.IsEnabledFor(typeof (Transformation<>));
		/// <summary>
		/// Anonymous result types are kept out of in-place maintenance in TryMaintainRow, which
		/// then falls back to retransforming the row.
		/// </summary>
		private readonly bool _resultIsAnonymous = typeof (TResult).IsAnonymous();

		/// <summary>
		/// Stays null until bindings are resolved; members that test it return empty, null or false
		/// results while it is null.
		/// </summary>
		internal PropertyBindingMap _bindings;

		private ViewImpl<TResult> _owner;

		/// <summary>
		/// While nonzero, UpdateRow does not raise an early Modify for rows that reference a
		/// changed argument, unless the row is unpinning.
		/// </summary>
		internal int _suppressRaiseModified;

		#endregion

		#region Result property resolution

		internal class PropertyBindingMap : Dictionary<string, PropertyBinding>
		{
			/// <summary>
			/// The ordinal is Count before insertion, so bindings are numbered 0, 1, 2 in add
			/// order; a repeated target name replaces the earlier entry without raising Count.
			/// </summary>
			public void Add(PropertyBinding binding)
			{
				binding.UserPropertyOrdinal = Count;
				this[binding.TargetProperty.Name] = binding;
			}

			public PropertyChain PropertyChain { get; set; }
			public bool IsPropertyChain => PropertyChain != null;

			/// <summary>
			/// Prefix match rather than exact lookup: a request for Customer.Name is satisfied by a
			/// binding whose target is Customer.
			/// </summary>
			internal bool TryGetValue(PropertyPath targetProperty, out PropertyBinding binding)
			{
				foreach (var p in Values)
					if (targetProperty.StartsWith(p.TargetProperty))
					{
						binding = p;
						return true;
					}

				binding = null;
				return false;
			}

			internal PropertyBinding TryFind(PropertyPath targetProperty)
			{
				PropertyBinding binding;
				TryGetValue(targetProperty, out binding);
				return binding;
			}
		}

		/// <summary>
		/// Used when the whole body is a member path from one parameter, e.g. (a, b) =&gt;
		/// b.Order.Customer yields ordinal 1 and path Order.Customer.
		/// </summary>
		internal class PropertyChain
		{
			internal readonly int ParamOrdinal;
			internal readonly PropertyPath Path;

			public PropertyChain(int paramOrdinal, PropertyPath path)
			{
				ParamOrdinal = paramOrdinal;
				Path = path;
			}
		}

		/// <summary>
		/// Walks a lambda body while _returnPath tracks which result member is being built; each
		/// leaf reached under a non-empty path becomes a binding from that target path to a source
		/// function over the lambda's parameters.
		/// </summary>
		internal abstract class PropertyBindingResolver<TParam1, TParam2> : ExpressionVisitor<bool>
		{
			public IPropertyProvider Param1PropertiesProvider { get; set; }
			public IPropertyProvider Param2PropertiesProvider { get; set; }

			/// <summary>
			/// Stack of result members from the outermost new or initializer down to the argument
			/// currently being visited.
			/// </summary>
			private readonly LinkedList<MemberInfo> _returnPath = new LinkedList<MemberInfo>();
			/// <summary>
			/// Compares source lambdas structurally, with parameters matched by position; it is not
			/// cleared by Resolve, so it remembers known source property paths across calls.
			/// </summary>
			private readonly Dictionary<LambdaExpression, PropertyPath> _sourceProperties = new Dictionary<LambdaExpression, PropertyPath>(new ExpressionEqualityComparer(ExpressionComparisonOptions.ParametersByIndex));

			private ParameterExpression _param1;
			private ParameterExpression _param2;
			private PropertyBindingMap _bindings;

			/// <summary>
			/// A property chain is tried first; otherwise the body is visited, and any part that
			/// cannot be mapped makes the whole result null. The finally block resets per-call
			/// state even when visiting throws.
			/// </summary>
			public PropertyBindingMap Resolve(LambdaExpression function)
			{
				_param1 = function.Parameters[0];
				// Only one- or two-parameter lambdas are handled; any further parameter is
				// ignored.
				_param2 = function.Parameters.Count == 2 ? function.Parameters[1] : null;
				_bindings = new PropertyBindingMap();
				try {
					var s = ReadPropertyChain(function);
					if (!s)
						s = Visit(function.Body.StripConversion());
					return s ? _bindings : null;
				} finally {
					_bindings = null;
					_returnPath.Clear();
				}
			}

			/// <summary>
			/// Only the first source property seen for a structurally equal source function is
			/// recorded; later ones are dropped so the earliest mapping wins.
			/// </summary>
			private void AddBinding(PropertyBinding binding)
			{
				_bindings.Add(binding);
				if (binding.SourceProperty == null)
					return;
				var key = binding.SourceFunction.RemoveResultConversion();
				PropertyPath foundSourceProp;
				if (_sourceProperties.TryGetValue(key, out foundSourceProp)) {
					// discard
				} else
					_sourceProperties.Add(key, binding.SourceProperty);
			}

			/// <summary>
			/// Reuses a source property path recorded earlier for an equal source function, so an
			/// unnamed computation can still be traced to a property.
			/// </summary>
			protected PropertyBinding CreateBinding(LambdaExpression targetFunc, LambdaExpression sourceFunc)
			{
				PropertyPath sourceProperty;
				_sourceProperties.TryGetValue(sourceFunc.RemoveResultConversion(), out sourceProperty);
				return CreateBinding(targetFunc, sourceFunc, sourceProperty);
			}

			protected abstract PropertyBinding CreateBinding(LambdaExpression targetFunction, LambdaExpression sourceFunc, PropertyPath sourceProperty);

			protected abstract LambdaExpression CreateIdentitySourceFunction(int paramOrdinal);

			/// <summary>
			/// Retypes the source function to return the target's body type, so both sides of a
			/// binding agree on their value type.
			/// </summary>
			protected static LambdaExpression PrepareSourceFunc(LambdaExpression targetFunc, LambdaExpression sourceFunction)
			{
				return sourceFunction.MakeReturnType(targetFunc.Body.Type);
			}

			private bool ReadPropertyChain(LambdaExpression function)
			{
				var body = function.Body;
				ParameterExpression objectExp;
				var path = PropertyPath.From(body, true, out objectExp);
				if (path == null)
					return false;
				// The root parameter is matched against _param1 only; any other root is taken as
				// the second parameter.
				var chainOrdinal = objectExp == _param1 ? 0 : 1;
				_bindings.PropertyChain = new PropertyChain(chainOrdinal, path);
				return true;
			}

			/// <summary>
			/// Any expression without a dedicated visit method becomes a source lambda over the
			/// original parameters. For example, x =&gt; new { Total = x.Price * x.Qty } binds
			/// Total to x =&gt; x.Price * x.Qty. At top level the return path is empty, so this
			/// fails.
			/// </summary>
			protected override bool DefaultVisit(Expression exp)
			{
				var f = GetReturnPathFunction();
				if (f == null)
					return false;
				var sourceFunction = _param2 != null
					? Lambda.Function(exp, new[] {_param1, _param2})
					: Lambda.Function(exp, new[] {_param1});
				AddBinding(CreateBinding(f, sourceFunction));
				return true;
			}

			/// <summary>
			/// The result type goes through the generic overload; every other type uses the
			/// Type-based lookup.
			/// </summary>
			private static PropertyDescriptorCollection GetProperties(Type type)
			{
				PropertyDescriptorCollection props;
				if (type == typeof(TResult))
					props = TypeInfo.GetProperties<TResult>();
				else
					props = TypeInfo.GetProperties(type);
				return props;
			}

			/// <summary>
			/// A bare parameter assigned to a member binds the identity function for that
			/// parameter; a parameter from elsewhere, such as an inner lambda, is rejected.
			/// </summary>
			protected override bool VisitParameter(ParameterExpression exp)
			{
				if (exp != _param1 && exp != _param2)
					return false;
				var targetFunc = GetReturnPathFunction();
				if (targetFunc == null)
					return false;
				LambdaExpression sourceFunc;
				if (_param2 != null)
					sourceFunc = exp != _param1
						? IdentityFunction<TParam1, TParam2>.Lambda2
						: IdentityFunction<TParam1, TParam2>.Lambda1;
				else
					sourceFunc = IdentityFunction<TParam1>.Lambda;
				AddBinding(CreateBinding(targetFunc, sourceFunc));
				return true;
			}

			/// <summary>
			/// Builds x =&gt; x.M1.M2 from the return path, rooted at the first member's declaring
			/// type. A Convert is inserted where a member is declared on a type the current
			/// expression is not assignable to. For example, path [Customer, Name] gives x =&gt;
			/// x.Customer.Name.
			/// </summary>
			private LambdaExpression GetReturnPathFunction()
			{
				if (_returnPath.Count == 0)
					return null;
				var p = Expression.Parameter(_returnPath.First.Value.DeclaringType, "x");
				Expression e = p;
				foreach (var member in _returnPath) {
					if (!member.DeclaringType.IsAssignableFrom(e.Type))
						e = Expression.Convert(e, member.DeclaringType);
					e = Expression.MakeMemberAccess(e, member.Normalize());
				}
				return Expression.Lambda(e, p);
			}

			/// <summary>
			/// Members is null for constructors that are not mapped to members, so such bodies
			/// cannot be bound. Each argument is visited with its member pushed, and the finally
			/// block pops it on every exit.
			/// </summary>
			protected override bool VisitNew(NewExpression nex)
			{
				if (nex.Members == null)
					return false;
				for (var i = 0; i < nex.Members.Count; i++) {
					_returnPath.AddLast(nex.Members[i]);
					try {
						if (!Visit(nex.Arguments[i].StripConversion()))
							return false;
					} finally {
						_returnPath.RemoveLast();
					}
				}
				return true;
			}

			private bool ContainsAtLeastOneOfParameters(Expression expression)
			{
				if (_param2 == null) return expression.Contains(_param1);

				return expression.Expand().Any(x => x == _param1 || x == _param2);
			}

			/// <summary>
			/// The non-short-circuiting | makes the base visit run even when the bindings already
			/// succeeded; the result is true if either reports true.
			/// </summary>
			protected override bool VisitMemberInit(MemberInitExpression exp)
			{
				var result1 = VisitBindings(exp.Bindings, exp.NewExpression.Type);
				var resutl2 = base.VisitMemberInit(exp);
				return result1 | resutl2;
			}

			private bool VisitBindings(IEnumerable<MemberBinding> bindings, Type ownerType)
			{
				var props = GetProperties(ownerType);

				foreach (var b in bindings) {
					// Collection initializers cannot be expressed as member-to-source bindings, so
					// they fail the whole resolution.
					if (b.BindingType == MemberBindingType.ListBinding)
						return false;

					// Nested initializers recurse using the member's value type, extending the
					// return path with that member.
					if (b.BindingType == MemberBindingType.MemberBinding) {
						var mb = (MemberMemberBinding) b;
						_returnPath.AddLast(mb.Member);
						try {
							if (!VisitBindings(mb.Bindings, mb.Member.GetValueType()))
								return false;
						} finally {
							_returnPath.RemoveLast();
						}
						continue;
					}

					var ma = (MemberAssignment) b;

					_returnPath.AddLast(ma.Member);
					try {
						// Conversions are stripped so that a boxed or cast value still binds to
						// its underlying expression.
						if (!Visit(ma.Expression.StripConversion()))
							return false;
					} finally {
						_returnPath.RemoveLast();
					}
				}
				return true;
			}
		}

		#endregion

		protected Transformation() {}

		/// <summary>
		/// Supplies the lambda that maps argument rows to a result item; Function exposes it.
		/// </summary>
		protected abstract LambdaExpression GetFunction();

		/// <summary>
		/// Recomputes the result item from the row's arguments; UpdateRow uses it when in-place
		/// maintenance is not possible.
		/// </summary>
		public abstract TResult Retransform(ViewRow<TResult> row);

		#region Updater property resolution

		internal IEnumerable<PropertyBinding> EnumerateBindings()
		{
			return _bindings.Values;
		}

		/// <summary>
		/// Matches only the top-level name of each binding's target path, by linear search.
		/// </summary>
		public ExpressionBinding GetBindingByTargetPropertyName(string propertyName)
		{
			return _bindings.Values.FirstOrDefault(p => p.TargetProperty.Name == propertyName);
		}

		/// <summary>
		/// In chain mode the request is extended and passed on, e.g. chain Order.Customer with
		/// target Name asks the source for Order.Customer.Name. A null target returns a binding for
		/// the whole function; otherwise a prefix match is used.
		/// </summary>
		public ExpressionBinding GetBindingOf(PropertyPath targetProperty)
		{
			if (_bindings == null)
				return null;

			if (_bindings.IsPropertyChain) {
				var columnSource = GetSourceInfo(_bindings.PropertyChain.ParamOrdinal);
				if (columnSource == null)
					return null;
				var additionalColumnProps = _bindings.PropertyChain.Path;
				if (targetProperty != null)
					additionalColumnProps = additionalColumnProps.AddLast(targetProperty);
				return columnSource.GetBindingOf(additionalColumnProps);
			}

			if (targetProperty == null)
				return new ResultBinding(Function);

			return _bindings.TryFind(targetProperty);
		}

		protected abstract IViewResultInfo GetSourceInfo(int paramOrdinal);

		#endregion

		public LambdaExpression Function => GetFunction();

		public ViewImpl<TResult> Owner {
			get { return _owner; }
			// OnOwnerChanged runs only when the reference actually changes, so assigning the same
			// owner again has no effect.
			set {
				if (ReferenceEquals(_owner, value)) {
					return;
				}
				_owner = value;
				OnOwnerChanged();
			}
		}

		protected virtual void OnOwnerChanged()
		{
		}

		public bool AreBindingsResolved => _bindings != null;

		public bool IsPropertyChain => _bindings.IsPropertyChain;

		internal PropertyChain AsPropertyChain => _bindings.PropertyChain;

		/// <summary>
		/// Updates the existing item in place: each binding's source value is recomputed and
		/// written when it differs by object.Equals. A false return tells the caller to
		/// retransform. Writes made before a read-only property is reached stay applied.
		/// </summary>
		protected bool TryMaintainRow(ViewRow<TResult> row, int ordinal, out bool stateIsChanged)
		{
			stateIsChanged = false;

			var item = row.Item;

			// Value types cannot be changed through the boxed item, anonymous types are excluded,
			// and without bindings or an item there is nothing to update.
			if (typeof (TResult).IsValueType || _resultIsAnonymous || _bindings == null || item == null)
				return false;

			foreach (PropertyBinding b in _bindings.Values) {
				var newValue = b.InvokeSourceFunction(row);
				var updaterProperty = b.TargetProperty;
				var oldValue = updaterProperty.AsProperty().GetValue(item);
				if (Equals(newValue, oldValue))
					continue;
				if (updaterProperty.IsReadOnly)
					return false;
				stateIsChanged = true;
				Trace.WriteLineIf(Tracing, "New value for {0}: {1}", b.TargetProperty.Name, newValue);
				updaterProperty.AsProperty().SetValue(item, newValue);
			}
			return true;
		}

		/// <summary>
		/// Returns whether the row's observers were notified of a change. The _isUpdating counter
		/// spans the whole call, and the finally block keeps it balanced when an owner callback
		/// throws.
		/// </summary>
		protected bool UpdateRow(ViewRow<TResult> row, bool resultHasRefToChangedArg, int ordinal, bool isModification)
		{
			// Row maintenance can be caused by a modification of the row one level lower. 
			// This way eventual double reevaluation of row is prevented

			row._isUpdating++;
			try {
				Trace.WriteLineIf(Tracing, "Row maintenance: " + row);

				// force reevaluation of even pinned rows (FirstOrDefault, LastOrDefault)
				if (row.IsUnpinning || (resultHasRefToChangedArg && isModification && _suppressRaiseModified == 0))
					Owner.OnChanged(row, RowChangeType.Modify, ordinal);

				// use shortcut if the row can be updated only by assigning new values to properties
				bool isMaintained;
				// The in-place shortcut applies only to per-member bindings; chain results and
				// failed maintenance go on to retransform.
				if (_bindings != null && !IsPropertyChain && TryMaintainRow(row, ordinal, out isMaintained)) {
					if (isMaintained || resultHasRefToChangedArg)
						Owner.OnChanged(row, RowChangeType.Modify, ordinal);
					Trace.WriteLineIf(Tracing, "Row has been maintained: " + row);
					return true;
				}

				// fallback to brute force maintenance

				var newItem = Retransform(row);

				// When retransforming yields an item the row already holds, and no referenced
				// argument changed, nothing is reported and the method returns false.
				if (!resultHasRefToChangedArg && row.ItemIs(newItem))
					return false;

				Trace.WriteLineIf(Tracing, "Replacing item: {0} -> {1}", row.Item, newItem);

				Trace.IncrementIndent();
				// The old item is captured before the overwrite so OnReplaced receives both
				// values.
				var oldItem = row.Item;
				row.Item = newItem;
				Owner.OnReplaced(row, oldItem, ordinal);
				Trace.DecrementIndent();

				Trace.WriteLineIf(Tracing, "Row item has been reevaluated: " + row.Item);
				return true;
			} finally {
				row._isUpdating--;
			}
		}

		/// <summary>
		/// Decides whether the argument at the given parameter ordinal may receive updates written
		/// through the view.
		/// </summary>
		protected delegate bool IsUpdateTargetDelegate(int sourcePropertyParamOrdinal);

		/// <summary>
		/// A property with no source is updatable only if the view stores it and its descriptor is
		/// writable; otherwise it follows its source's CanBeUpdated.
		/// </summary>
		protected void InitUpdaterProperties(UpdaterProperty[] properties)
		{
			foreach (var p in properties) {
				var updatable = p.SourceProperty == null
					? p.IsViewStored && !p.Descriptor.IsReadOnly
					: p.SourceProperty.CanBeUpdated;
				if (!updatable)
					p.MakeNotUpdatable();
			}
		}

		protected UpdaterProperty[] CreateSourceProperties(UpdaterProperty[] targetProperties, IsUpdateTargetDelegate isUpdateTarget)
		{
			if (_bindings == null)
				return EmptyArray<UpdaterProperty>.Instance;

			return _bindings.IsPropertyChain
				? CreatePropertyChainSourceProperties(targetProperties, isUpdateTarget)
				: CreateBoundSourceProperties(targetProperties, isUpdateTarget);
		}

		/// <summary>
		/// The single parameter is searched without descending into nested lambdas. Each target's
		/// source path is the chain path followed by the target path, e.g. chain Customer and
		/// target Name give Customer.Name.
		/// </summary>
		private UpdaterProperty[] CreatePropertyChainSourceProperties(UpdaterProperty[] targetProperties, IsUpdateTargetDelegate isUpdateTarget)
		{
			var parameter = Function.Body.Expand(x => x.NodeType != ExpressionType.Lambda).OfType<ParameterExpression>()
				.Single();
			var parameterOrdinal = Function.Parameters.IndexOf(parameter);

			if (!isUpdateTarget(parameterOrdinal))
				return EmptyArray<UpdaterProperty>.Instance;

			var props = new UpdaterProperty[targetProperties.Length];

			for (var i = 0; i < targetProperties.Length; i++) {
				var tp = targetProperties[i];
				tp.SourceProperty = props[i] = new UpdaterProperty(tp.Path.AddFirst(_bindings.PropertyChain.Path));
			}

			return props;
		}

		/// <summary>
		/// Returns the first binding whose target is a prefix of the path, along with that prefix's
		/// length, so callers can cut off the remainder.
		/// </summary>
		private PropertyBinding FindBinding(PropertyPath targetPropertyPath, out int targetPropertyLength)
		{
			foreach (var binding in EnumerateBindings()) {
				var targetProp = binding.TargetProperty;
				if (!targetPropertyPath.StartsWith(targetProp))
					continue;
				targetPropertyLength = targetProp.Length;
				return binding;
			}

			targetPropertyLength = 0;
			return null;
		}

		/// <summary>
		/// Removes duplicate source properties by path and parameter ordinal, so several targets
		/// bound to the same source share one SourcePropertyInfo.
		/// </summary>
		private class SourcePropertyMap : Dictionary<SourcePropertyMap.PathAndParam, SourcePropertyInfo>
		{
			public struct PathAndParam
			{
				public PropertyPath Path;
				public int ParameterOrdinal;

				public bool Equals(PathAndParam other)
				{
					return Equals(other.Path, Path) && other.ParameterOrdinal == ParameterOrdinal;
				}

				public override bool Equals(object obj)
				{
					if (ReferenceEquals(null, obj)) return false;
					if (obj.GetType() != typeof (PathAndParam)) return false;
					return Equals((PathAndParam) obj);
				}

				public override int GetHashCode()
				{
					// Mixes the path hash with the ordinal through a 397 multiplier; a null path
					// hashes as zero.
					return (Path != null ? Path.GetHashCode() : 0)*397 ^ ParameterOrdinal;
				}
			}

			public bool TryGetValue(int paramOrdinal, PropertyPath path, out SourcePropertyInfo property)
			{
				var key = new PathAndParam {ParameterOrdinal = paramOrdinal, Path = path};
				return TryGetValue(key, out property);
			}

			public void Add(int paramOrdinal, PropertyPath path, SourcePropertyInfo property)
			{
				var key = new PathAndParam {ParameterOrdinal = paramOrdinal, Path = path};
				Add(key, property);
			}
		}

		/// <summary>
		/// Links each target to a shared source property and returns the distinct sources that are
		/// update targets.
		/// </summary>
		private UpdaterProperty[] CreateBoundSourceProperties(IEnumerable<UpdaterProperty> targetProperties, IsUpdateTargetDelegate isUpdateTarget)
		{
			var recognizedSourceProperties = new SourcePropertyMap();

			foreach (var targetProperty in targetProperties) {
				int targetPropertyLength;
				targetProperty.Binding = FindBinding(targetProperty.Path, out targetPropertyLength);

				if (targetProperty.Binding == null) {
					// The target has no binding but lies above one, e.g. target Address while a
					// binding covers Address.City, so the view does not store it as a value of its
					// own.
					if (EnumerateBindings().Any(b => b.TargetProperty.StartsWith(targetProperty.Path)))
						targetProperty.MakeNotViewStored();

					continue;
				}

				var sourceProperty = ResolveSourceProperty(targetProperty, targetPropertyLength);
				if (sourceProperty != null) {
					sourceProperty.IsUpdateTarget = isUpdateTarget(sourceProperty.ParameterOrdinal);

					SourcePropertyInfo property;
					if (recognizedSourceProperties.TryGetValue(targetProperty.Binding.DependParamOrdinal, sourceProperty.Path, out property))
						sourceProperty = property;
					else
						recognizedSourceProperties.Add(targetProperty.Binding.DependParamOrdinal, sourceProperty.Path, sourceProperty);

					targetProperty.SourceProperty = sourceProperty.Property;
				}

				// A target with no source, or whose source parameter is not an update target,
				// cannot be written through.
				if (sourceProperty == null || !sourceProperty.IsUpdateTarget)
					targetProperty.MakeNotUpdatable();
			}

			return recognizedSourceProperties.Values.Where(p => p.IsUpdateTarget).Select(p => p.Property).ToArray();
		}

		/// <summary>
		/// With a source property, the rest of the target path is appended: binding Cust &lt;-
		/// x.Customer and target Cust.Name give Customer.Name. When the binding returns the source
		/// item itself, the remainder alone is used: binding Item &lt;- x and target Item.Price
		/// give Price.
		/// </summary>
		private static SourcePropertyInfo ResolveSourceProperty(UpdaterProperty targetProperty, int targetPropertyLength)
		{
			if (targetProperty.Binding == null)
				return null;

			PropertyPath sourcePath = null;

			if (targetProperty.Binding.SourceProperty != null) {
				sourcePath = targetProperty.Binding.SourceProperty;
				var subpath = targetProperty.Path.RemoveFirst(targetProperty.Binding.TargetProperty.Length);
				if (subpath.Length > 0)
					sourcePath = sourcePath.AddLast(subpath);
			} else if (targetProperty.Binding.DoesTargetPropertyReturnSourceItem() && targetProperty.Path.Length != targetPropertyLength)
				sourcePath = targetProperty.Path.RemoveFirst(targetPropertyLength);

			if (sourcePath == null)
				return null;

			return new SourcePropertyInfo(sourcePath, targetProperty.Binding.DependParamOrdinal);
		}

		#region ITransformationInfo

		/// <summary>
		/// In chain mode the question is passed on. Otherwise, a binding that lies under the
		/// property answers at once, while a property reaching below a binding asks that binding's
		/// source about the remaining subpath.
		/// </summary>
		public bool DoesResultPreserveArgRef(PropertyPath property)
		{
			if (_bindings == null)
				return false;

			if (_bindings.IsPropertyChain) {
				var columnSource = GetSourceInfo(_bindings.PropertyChain.ParamOrdinal);
				return columnSource != null && columnSource.DoesResultPreserveArgRef(_bindings.PropertyChain.Path.AddLast(property));
			}

			foreach (var binding in EnumerateBindings()) {
				var targetProperty = binding.TargetProperty;
				if (targetProperty.StartsWith(property))
					return DoesPreserveArgRef(binding);
				if (property.StartsWith(targetProperty)) {
					var subPath = property.RemoveFirst(binding.TargetProperty.Length);
					var refPreservation = GetArgRefPreservation(binding);
					if (refPreservation != null && refPreservation.DoesResultPreserveArgRef(subPath))
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// In chain mode only the chained argument can be preserved, and an empty path means the
		/// result is the argument itself.
		/// </summary>
		public bool DoesResultPreserveArgRef(int argOrdinal)
		{
			if (_bindings == null)
				return false;

			if (_bindings.IsPropertyChain)
				if (_bindings.PropertyChain.ParamOrdinal != argOrdinal) {
					return false;
				} else {
					if (_bindings.PropertyChain.Path.Length == 0)
						return true;

					var columnSource = GetSourceInfo(argOrdinal);
					return columnSource != null && columnSource.DoesResultPreserveArgRef(_bindings.PropertyChain.Path);
				}

			return _bindings.Values.Where(b => b.DependParamOrdinal == argOrdinal).Any(DoesPreserveArgRef);
		}

		public abstract bool IsResultPreservesArgRef { get; }

		/// <summary>
		/// With a source property, the source decides whether it is preserved. Otherwise the
		/// binding must return the source item itself; a reference type preserves it, and a value
		/// type needs the source result to preserve its reference.
		/// </summary>
		public bool DoesPreserveArgRef(PropertyBinding binding)
		{
			var refPreservation = GetArgRefPreservation(binding);
			var sourceProperty = binding.SourceProperty;
			if (sourceProperty != null)
				return refPreservation != null && refPreservation.DoesResultPreserveArgRef(sourceProperty);

			return binding.DoesTargetPropertyReturnSourceItem()
				&& (!binding.TargetProperty.PropertyType.IsValueType || (refPreservation != null && refPreservation.IsResultPreservesArgRef));
		}

		protected IArgRefPreservation GetArgRefPreservation(PropertyBinding binding)
		{
			return GetSourceInfo(binding.DependParamOrdinal);
		}

		#endregion

		/// <summary>
		/// Bound properties come first in binding order; unbound ones receive int.MaxValue, and
		/// LINQ's stable ordering keeps their original relative order.
		/// </summary>
		public PropertyDescriptorCollection SortProperties(PropertyDescriptorCollection props)
		{
			var sortedProps = from PropertyDescriptor p in props
				orderby GetUserOrdinalForOrderBy(PropertyPath.From(p))
				select p;
			return new PropertyDescriptorCollection(sortedProps.ToArray());
		}

		/// <summary>
		/// If there is no prefix binding for the path, its last name is matched against top-level
		/// target names.
		/// </summary>
		public int? GetUserOrdinal(PropertyPath path)
		{
			// find binding by exact path
			var binding = GetBindingOf(path);
			if (binding == null) // if not found, use target property name
				binding = GetBindingByTargetPropertyName(path.Name);
			if (binding == null) // if still not found, return null
				return null;
			return binding.UserPropertyOrdinal;
		}

		private int GetUserOrdinalForOrderBy(PropertyPath path)
		{
			int? ordinal = GetUserOrdinal(path);
			if (ordinal != null)
				return (int) ordinal;
			return int.MaxValue;
		}

		internal static PropertyDescriptorCollection FallbackCreateItemPropertiesOf(PropertyPath nonEmptyPath)
		{
			return TypeInfo.GetProperties(nonEmptyPath.PropertyType);
		}

		/// <summary>
		/// Resolution order: chain delegation to the source; the result's own or extended type for
		/// an empty path; the referenced source's properties for bound paths; then plain type
		/// reflection.
		/// </summary>
		public PropertyDescriptorCollection CreateItemPropertiesOf(PropertyPath path)
		{
			if (_bindings != null) {
				// property chain
				if (_bindings.IsPropertyChain) {
					var chain = _bindings.PropertyChain;
					var columnSource = GetSourceInfo(chain.ParamOrdinal);
					if (columnSource != null) {
						var columnPath = chain.Path.AddLast(path);
						return (columnSource.CreateItemPropertiesOf(columnPath));
					}
				} else {
					if (path.Length == 0) {
						// empty path, return properties of self
						return SortProperties(TypeInfo.GetProperties(GetExtendedType() ?? typeof (TResult)));
					}

					var bindingBeginningWithPath = GetBindingOf(path) as PropertyBinding;
					if (bindingBeginningWithPath != null) {
						// return properties of referenced source
						if (bindingBeginningWithPath.SourceProperty != null || bindingBeginningWithPath.DoesTargetPropertyReturnSourceItem()) {
							var columnSource = GetSourceInfo(bindingBeginningWithPath.DependParamOrdinal);
							if (columnSource != null) {
								var columnPath = path.RemoveFirst(bindingBeginningWithPath.TargetProperty.Length);
								if (bindingBeginningWithPath.SourceProperty != null)
									columnPath = bindingBeginningWithPath.SourceProperty.AddLast(columnPath);
								return columnSource.CreateItemPropertiesOf(columnPath);
							}
						}

						// return properties defined in our source
						if (path.Length == bindingBeginningWithPath.TargetProperty.Length) {
							var sourceType = GetExtendedType(bindingBeginningWithPath);
							if (sourceType != null) {
								var props = TypeInfo.GetProperties(sourceType).Cast<PropertyDescriptor>()
									.OrderBy(p => GetUserOrdinalForOrderBy(bindingBeginningWithPath.TargetProperty.AddLast(p)));
								return new PropertyDescriptorCollection(props.ToArray());
							}
						}
					}
				}
			}

			if (path.Length == 0)
				return TypeInfo.GetProperties<TResult>();

			// brute-force path - bindings are not ready yet or there is no binding chain matching the path
			return FallbackCreateItemPropertiesOf(path);
		}

		public PropertyDescriptorCollection CreateItemProperties()
		{
			return CreateItemPropertiesOf(PropertyPath.Empty);
		}

		public Type GetExtendedType()
		{
			// In per-member mode GetBindingOf(null) gives the whole-function binding; in chain
			// mode it is the source's binding for the chain path.
			return GetExtendedType(GetBindingOf(null));
		}

		public Type GetExtendedType(ExpressionBinding binding)
		{
			if (binding != null) {
				var bodyType = binding.SourceFunction.Body.StripConversion().Type;
				// Only body types that implement IViewRowItem count as extended; any other type
				// gives null, and callers fall back to TResult.
				if (typeof (IViewRowItem).IsAssignableFrom(bodyType))
					return bodyType;
			}
			return null;
		}
	}
}
