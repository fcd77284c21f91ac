/*
 * Holds an ordered chain of property descriptors that leads from a root component to a value, and
 * builds such chains from expression trees. The Add and Remove methods return new paths and leave
 * the step array as it is. AsProperty collapses a path into one PropertyDescriptor and caches it.
 * The nested ExpressionAnalyzer reads an expression from its outermost access inward, recognizing
 * XML element and attribute access, properties, fields, indexers, DataRow columns,
 * PropertyDescriptor.GetValue calls and conversions, until it reaches a parameter. ExtractAll
 * applies this analysis across a whole lambda body.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using C1.LiveLinq.Expressions;
using System.Xml.Linq;
using C1.LiveLinq.Xml;
using System.Reflection;
using System.Data;
using C1.LiveLinq.AdoNet;
using System.ComponentModel;
using C1.LiveLinq.Metadata;

namespace C1.LiveLinq
{
	internal sealed class PropertyPath : System.Collections.Generic.IEnumerable<PropertyDescriptor>
	{
		/// <summary>
		/// Steps in root-to-leaf order; no member of this class writes to the array after
		/// construction.
		/// </summary>
		internal readonly PropertyDescriptor[] _props;
		/// <summary>
		/// Cache for AsProperty, filled lazily or in advance by CompositePropertyDescriptor.GetPath
		/// with the composite that produced this path.
		/// </summary>
		internal PropertyDescriptor _asSingleProp;

		public PropertyDescriptor First { get { return _props.FirstOrDefault(); } }
		public PropertyDescriptor Last { get { return _props.LastOrDefault(); } }

		/// <summary>
		/// Returns the <see cref="System.Type"/> of the component this <see cref="PropertyDescriptor"/> is bound to. 
		/// For example, if this property was defined by a class named <c>Customer</c>, 
		/// this property would return a <see cref="System.Type"/> object representing the <c>Customer</c> class.
		/// </summary>
		/// <value>
		/// A <see cref="System.Type"/> representing the type of component this property is bound to.
		/// returns null if there is not property in path
		/// </value>
		public Type ComponentType { get { return First == null ? null : First.ComponentType; } }

		/// <summary>
		/// Returns the <see cref="System.Type"/> of the property.
		/// For example, if this property wer defined in a class named <c>Customer</c>, and the property is a string, 
		/// this property would return a <see cref="System.Type"/> object representing the <see cref="System.String"/> class.
		/// </summary>
		/// <value>
		/// A <see cref="System.Type"/> object that represents the type of the property.
		/// </value>
		public Type PropertyType { get { return Last == null ? null : Last.PropertyType; } }

		/// <summary>
		/// Returns true if the property is read-only.
		/// </summary>
		/// <value> true if the property is read-only; otherwise, false.</value>
		public bool IsReadOnly
		{
			get
			{
				// An empty path has no property, so it counts as read-only.
				var p = AsProperty();
				return p == null || p.IsReadOnly;
			}
		}
		
		public int Length { get { return _props.Length; } }
		
		public bool IsEmpty { get { return Length == 0; } }

		/// <summary>
		/// A shared zero-length path, returned by the analyzer for a bare parameter when allowEmpty
		/// is true.
		/// </summary>
		public static readonly PropertyPath Empty = new PropertyPath(EmptyArray<PropertyDescriptor>.Instance);

		public PropertyPath(IEnumerable<PropertyDescriptor> props)
		{
			_props = props.ToArray();
		}

		public PropertyPath(params PropertyDescriptor[] props)
		{
			_props = props.ToArray();
		}

		public PropertyPath(PropertyDescriptor property)
		{
			_props = new[] { property };
		}

		public string Name
		{
			get
			{
				var asProperty = AsProperty();
				return asProperty == null ? string.Empty : asProperty.Name;
			}
		}

		/// <summary>
		/// Expands a descriptor that can supply its own path into that path's steps, so adding a
		/// composite adds its individual steps.
		/// </summary>
		private PropertyDescriptor[] ToArray(PropertyDescriptor prop)
		{
			var arr = prop as IPropertyPathProvider;
			return (arr != null) ? arr.GetPath()._props : new[] { prop };
		}

		public PropertyPath AddFirst(PropertyDescriptor[] props)
		{
			return new PropertyPath(props.Concat(_props));
		}

		public PropertyPath AddFirst(PropertyDescriptor property)
		{
			return AddFirst(ToArray(property));
		}

		public PropertyPath AddFirst(PropertyPath path)
		{
			return AddFirst(path._props);
		}

		public PropertyPath AddLast(PropertyDescriptor[] props)
		{
			return new PropertyPath(_props.Concat(props));
		}

		public PropertyPath AddLast(PropertyDescriptor property)
		{
			return AddLast(ToArray(property));
		}

		public PropertyPath AddLast(PropertyPath path)
		{
			return AddLast(path._props);
		}

		public PropertyPath RemoveFirst()
		{
			return RemoveFirst(1);
		}

		/// <summary>
		/// Zero returns this same instance; Skip allows a count larger than the length and then
		/// gives an empty path.
		/// </summary>
		public PropertyPath RemoveFirst(int count)
		{
			if (count == 0) return this;
			return new PropertyPath(_props.Skip(count));
		}

		public PropertyPath RemoveLast()
		{
			return RemoveLast(1);
		}

		/// <summary>
		/// Keeps the first Length - count steps, so removing 1 from [A, B, C] gives [A, B]; zero
		/// returns this same instance.
		/// </summary>
		public PropertyPath RemoveLast(int count)
		{
			if (count == 0) return this;
			return new PropertyPath(this.Take(_props.Length - count));
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public IEnumerator<PropertyDescriptor> GetEnumerator()
		{
			return new ArrayEnumerator<PropertyDescriptor>(_props);
		}

		public bool StartsWith(PropertyPath path)
		{
			return StartsWith(path._props);
		}

		public bool StartsWith(params PropertyDescriptor[] path)
		{
			if (path.Length > Length) return false;
			var partial = this.Take(path.Length);
			// SequenceEqual compares using the elements of the sequence it is called on, so
			// checking both directions accepts the prefix when the descriptors on either side
			// consider themselves equal.
			return partial.SequenceEqual(path) || path.SequenceEqual(partial);
		}

		public PropertyDescriptor this[int index]
		{
			get { return _props[index]; }
		}

		public override string ToString()
		{
			return _props.ConcatString(p => p.Name, ".");
		}

		public PropertyDescriptor AsProperty()
		{
			// An empty path caches null, so for it the conversion is attempted again on every
			// call.
			if (_asSingleProp == null)
			{
				_asSingleProp = ToProperty(null, null);
			}
			return _asSingleProp;
		}

		public PropertyDescriptor ToProperty(PropertyDescriptor end)
		{
			return ToProperty(null, end);
		}

		public PropertyDescriptor ToProperty(PropertyDescriptor begin, PropertyDescriptor end)
		{
			// Zero steps yield end alone (null if there is none), and one step with no end yields
			// that step itself. Every other case wraps begin, the steps and end in a composite, so
			// begin is used only in that case.
			switch (Length)
			{
				case 0:
					return end == null ? null : end;
				case 1:
					if (end == null) return First;
					break;
			}
			return new CompositePropertyDescriptor(ToArray(begin, end));
		}

		private PropertyDescriptor[] ToArray(PropertyDescriptor begin, PropertyDescriptor end)
		{
			// Builds [begin, steps, end] and skips whichever ends are null; begin B, steps [X, Y]
			// and end E give [B, X, Y, E].
			if (Length == 0 && end == null && begin == null) return EmptyArray<PropertyDescriptor>.Instance;
			var len = Length;
			if (end != null) len++;
			if (begin != null) len++;
			var arr = new PropertyDescriptor[len];
			if (begin != null) arr[0] = begin;
			_props.CopyTo(arr, begin == null ? 0 : 1);
			if (end != null) arr[arr.Length - 1] = end;
			return arr;
		}

		/// <summary>
		/// Lets a path be used where a PropertyDescriptor is expected; an empty path converts to
		/// null.
		/// </summary>
		public static implicit operator PropertyDescriptor(PropertyPath path)
		{
			return path.AsProperty();
		}

		public static PropertyPath From(PropertyDescriptor property)
		{
			var path = property as IPropertyPathProvider;
			return (path != null) ? path.GetPath() : new PropertyPath(property);
		}

		public bool Equals(PropertyPath obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			return _props.SequenceEqual(obj._props);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			// Only instances whose exact type is PropertyPath can compare equal.
			if (obj.GetType() != typeof (PropertyPath)) return false;
			return Equals((PropertyPath) obj);
		}

		public override int GetHashCode()
		{
			int hashCode = 0;
			foreach (var prop in _props)
			{
				hashCode ^= prop.GetHashCode();
			}
			return hashCode;
		}

		class ExpressionAnalyzer
		{
			private const string ExplicitConversationOperatorName = "op_Explicit";
			/// <summary>
			/// Full name of the type whose IndexedAttribute and IndexedElement methods are read as
			/// XML steps; the type is matched by name, not by a type reference.
			/// </summary>
			private const string XmlHintsContainerClass = "C1.LiveLinq.LiveViews.Xml.XmlExtensions";
			private const string AttributeHint = "IndexedAttribute";
			/// <summary>
			/// Name of the indexed element hint extension method.
			/// </summary>
			private const string ElementHint = "IndexedElement";

			LinkedList<PropertyDescriptor> _path;

			/// <summary>
			/// Peels one step at a time from the outside in and adds each at the front, so the
			/// result is in root-to-leaf order. For x.Customer.Address.City it reads City, then
			/// Address, then Customer, and x remains. It returns null unless that remainder, with
			/// conversions stripped, is a parameter, and also null for a bare parameter unless
			/// allowEmpty is set.
			/// </summary>
			public PropertyPath Read(Expression expression, bool allowEmpty, out ParameterExpression parameter)
			{
				Expression next;
				_path = new LinkedList<PropertyDescriptor>();
				var curExp = expression;
				while (true)
				{
					var prop = Read(curExp, out next);
					if (prop == null) break;
					_path.AddFirst(prop);
					curExp = next;
				}
				parameter = curExp.StripConversion() as ParameterExpression;
				if (parameter == null) return null;
			
				if (_path.Count == 0)
				{
					if (!allowEmpty) return null;
					return PropertyPath.Empty;
				}
				return new PropertyPath(_path);
			}

			/// <summary> reads last property access and returns previuos part of expression </summary>
			private PropertyDescriptor Read(Expression expression, out Expression next)
			{
				// The recognizers are tried in this order and the first non-null result wins. XML
				// access is tested before plain member access and conversions, so a string Value
				// access or an explicit XElement or XAttribute conversion becomes one XML step.
				return
					ReadNode(expression, out next) ??
					ReadPropertyOrField(expression, out next) ??
					ReadIndexer(expression, out next) ??
					ReadColumn(expression, out next) ??
					ReadPropertyDescriptorGetValueCall(expression, out next) ??
					ReadConversion(expression, out next);
			}

			private static PropertyDescriptor ReadPropertyOrField(Expression expression, out Expression next)
			{
				next = null;
				if (expression.NodeType != ExpressionType.MemberAccess) return null;
				var member = (MemberExpression)expression;
				if (member.Expression == null) return null; // static property or field
				// Looks the member up among its declaring type's descriptors; a member with no
				// matching descriptor is not read here.
				var prop = TypeInfo.GetProperties(member.Member.DeclaringType).FindByMember(member.Member.Normalize());
				if (prop == null) return null;
				next = member.Expression;
				return prop;
			}

			private static PropertyDescriptor ReadIndexer(Expression expression, out Expression next)
			{
				next = null;
				if (expression.NodeType != ExpressionType.Call) return null;
				var exp = (MethodCallExpression)expression;
				if (exp.Object == null) return null;
				// Only calls whose method Normalize maps to a PropertyInfo are read as indexers.
				var prop = exp.Method.Normalize() as PropertyInfo;
				if (prop == null) return null;
				next = exp.Object;
				var getAccessor = GenerateGetAccessor(exp);
				LambdaExpression setAccessor = null;
				var setMethod = prop.GetSetMethod(true);
				if (setMethod != null)
				{
					setAccessor = GenerateSetAccessor(getAccessor, setMethod);
				}
				return prop.CreateIndexer(getAccessor, setAccessor);
			}

			private static LambdaExpression GenerateGetAccessor(MethodCallExpression getExpression)
			{
				Expression body;
				ParameterExpression parameterExpression;
				// A target that is not the parameter itself is replaced by a fresh parameter x of
				// the same type, so the accessor depends only on the indexer's arguments: for
				// a.B[i] the body becomes x[i].
				if (getExpression.Object.NodeType == ExpressionType.Parameter)
				{
					parameterExpression = (ParameterExpression)getExpression.Object;
					body = getExpression;
				}
				else
				{
					parameterExpression = Expression.Parameter(getExpression.Object.Type, "x");
					body = ((Expression)getExpression).Replace(getExpression.Object, parameterExpression);
				}
				return Expression.Lambda(body, parameterExpression);
			}

			/// <summary>
			/// Reuses the getter's target parameter and index arguments and appends a value
			/// argument, so the getter x =&gt; x.get_Item(i) yields (x, value) =&gt; x.set_Item(i,
			/// value).
			/// </summary>
			private static LambdaExpression GenerateSetAccessor(LambdaExpression getAccessor, MethodInfo setMethod)
			{
				var parameterExpression = getAccessor.Parameters[0];
				var valueParameterExpression = Expression.Parameter(getAccessor.Body.Type, "value");

				var xIndexGetterMethodCall = (MethodCallExpression)getAccessor.Body;
				var args = new Expression[xIndexGetterMethodCall.Arguments.Count + 1];
				xIndexGetterMethodCall.Arguments.CopyTo(args, 0);
				args[args.Length - 1] = valueParameterExpression;
				var body = Expression.Call(parameterExpression, setMethod, args);
				return Expression.Lambda(body, parameterExpression, valueParameterExpression);
			}

			private static PropertyDescriptor ReadNode(Expression expression, out Expression next)
			{
				next = null;
				Type type;
				// An explicit conversion counts only when it uses op_Explicit declared on XElement
				// or XAttribute; the step takes the conversion's target type.
				if (expression.NodeType == ExpressionType.Convert)
				{
					var exp = (UnaryExpression)expression;
					var opRef = exp.Method;
					if (opRef == null || opRef.Name != ExplicitConversationOperatorName) return null;
					if (opRef.DeclaringType != typeof(XElement) && opRef.DeclaringType != typeof(XAttribute)) return null;
					expression = exp.Operand;
					type = exp.Type;
				}
				else if (expression.NodeType == ExpressionType.MemberAccess)
				{
					var member = (MemberExpression)expression;
					var normMember = member.Member.Normalize() as PropertyInfo;
					// A string-typed Value property counts only if its object is one of the calls
					// recognized below, and the step then has type string.
					if (normMember == null || normMember.Name != "Value" || normMember.PropertyType != typeof(string)) return null;
					expression = member.Expression;
					if (expression == null) return null;
					type = typeof(string);
				}
				else
				{
					type = expression.Type;
				}
				if (expression.NodeType != ExpressionType.Call) return null;
				var call = (MethodCallExpression)expression;
				var method = call.Method;
				bool isAttribute;
				var nameExpression = call.Arguments.ElementAtOrDefault(0);
				// For instance calls the target is read next; the hint methods below replace it
				// with their first argument.
				next = call.Object;
				if (method.DeclaringType == typeof(XContainer))
				{
					if (method.Name != "Element") return null;
					isAttribute = false;
				}
				else if (method.DeclaringType == typeof(XElement))
				{
					if (method.Name != "Attribute") return null;
					isAttribute = true;
				}
				else if (method.DeclaringType != null && method.DeclaringType.FullName == XmlHintsContainerClass)
				{
					if (method.Name == AttributeHint)
					{
						isAttribute = true;
					}
					else if (method.Name == ElementHint)
					{
						isAttribute = false;
					}
					else
					{
						return null;
					}
					// The hint methods take the target as their first argument and the name as
					// their second.
					next = call.Arguments[0];
					nameExpression = call.Arguments[1];
				}
				else
				{
					return null;
				}
				// The name is evaluated here, at analysis time, so it must not depend on the
				// lambda parameter.
				if (nameExpression.Contains(ExpressionType.Parameter)) return null;
				var name = nameExpression.Eval<XName>();
				if (isAttribute) return new XAttributeProperty(name, type);
				return new XElementProperty(name, type);
			}

			private static PropertyDescriptor ReadColumn(Expression expression, out Expression next)
			{
				next = null;
				if (expression.NodeType != ExpressionType.Call) return null;
				var call = (MethodCallExpression)expression;
				if (call.Method.DeclaringType == typeof(DataRowExtensions))
				{
					// Only the two-argument Field(row, column) form is read.
					if (call.Method.Name != "Field" || call.Arguments.Count != 2) return null;
				}
				else if (call.Method.DeclaringType == typeof(AdoNetExtensions))
				{
					if (call.Method.Name != "IndexedField") return null;
				}
				else
				{
					return null;
				}

				next = call.Arguments[0];
				return CreateColumnProperty(call, next, call.Arguments[1]);
			}

			private static PropertyDescriptor CreateColumnProperty(Expression expression, Expression next, Expression columnIdentifier)
			{
				// The identifier is evaluated during analysis, so it must not depend on the
				// parameter. A DataColumn, a column name or an ordinal selects the descriptor
				// kind, and any other identifier type yields null.
				if (columnIdentifier.Contains(ExpressionType.Parameter)) return null;
				var type = expression.Type;

				if (columnIdentifier.Type == typeof(DataColumn))
				{
					return new DataColumnProperty(columnIdentifier.Eval<DataColumn>());
				}
				else if (columnIdentifier.Type == typeof(string))
				{
					return new DataColumnPropertyByName(columnIdentifier.Eval<string>(), type);
				}
				else if (columnIdentifier.Type == typeof(int))
				{
					return new DataColumnPropertyByOrdinal(columnIdentifier.Eval<int>(), type);
				}
				else
				{
					return null;
				}
			}

			private PropertyDescriptor ReadConversion(Expression expression, out Expression next)
			{
				next = null;
				if (expression.NodeType != ExpressionType.Convert) return null;
				var unary = (UnaryExpression)expression;
				var prop = Read(unary.Operand, out next);
				if (prop == null) return null;
				// Reads the operand's step and passes the conversion's target type and method to
				// Cast.
				return prop.Cast(unary.Type, unary.Method);
			}

			private PropertyDescriptor ReadPropertyDescriptorGetValueCall(Expression expression, out Expression next)
			{
				next = null;
				if (expression.NodeType != ExpressionType.Call) return null;
				var call = (MethodCallExpression)expression;
				// Matches descriptor.GetValue(component). The descriptor expression must not
				// depend on the parameter, because it is evaluated now and becomes the step, and
				// the component argument is read next.
				if (!typeof(PropertyDescriptor).IsAssignableFrom(call.Method.DeclaringType) ||
					call.Method.Name != "GetValue" || call.Arguments.Count != 1) return null;
				if (call.Object == null || call.Object.Contains(ExpressionType.Parameter)) return null;
				next = call.Arguments[0];
				return call.Object.Eval<PropertyDescriptor>();
			}
		}

		public static PropertyPath From(LambdaExpression expression)
		{
			return From(expression.Body, expression.Parameters[0]);
		}

		public static PropertyPath From(Expression expression, ParameterExpression parameter)
		{
			ParameterExpression param;
			var path = From(expression, out param);
			// Parameters are compared by reference, so a path rooted at any other
			// ParameterExpression gives null, even one with the same name and type.
			if (!ReferenceEquals(param, parameter)) return null;
			return path;
		}

		public static PropertyPath From(Expression expression, out ParameterExpression parameter)
		{
			return From(expression, false, out parameter);
		}

		public static PropertyPath From(Expression expression, bool allowEmpty, out ParameterExpression parameter)
		{
			return new ExpressionAnalyzer().Read(expression, allowEmpty, out parameter);
		}

		public static IEnumerable<KeyValuePair<ParameterExpression, PropertyPath>> ExtractAll(LambdaExpression lambda)
		{
			var result = new List<KeyValuePair<ParameterExpression, PropertyPath>>();
			// Each popped subexpression that reads as a path rooted at one of the lambda's
			// parameters is recorded without descending, so x.A.B is listed once and x.A is not.
			// Anything else goes through PushContent, and bare parameters are never recorded
			// because allowEmpty is false here.
			var stack = new ExpressionStack();
			stack.Push(lambda.Body);
			while (stack.Count > 0)
			{
				var exp = stack.Pop();
				ParameterExpression param;
				var path = PropertyPath.From(exp, out param);
				if (path == null || !lambda.Parameters.Contains(param))
				{
					stack.PushContent(exp);
				}
				else
				{
					result.Add(new KeyValuePair<ParameterExpression, PropertyPath>(param, path));
				}
			}
			return result;
		}
	}
}
