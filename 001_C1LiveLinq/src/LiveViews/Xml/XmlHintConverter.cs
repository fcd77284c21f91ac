/*
 * Converts the XmlExtensions hints IndexedElement and IndexedAttribute in query expressions into
 * IndexingHint values. Each hint is replaced with an ordinary element or attribute lookup, or with
 * its first argument. The static constructor maps each hint overload without an action parameter
 * to its matching overload that has one. Convert unwraps Convert nodes recursively and handles
 * calls directly. FixVariableSettingCore uses that map to send calls through the base helper,
 * which moves them onto the full overloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Xml.Linq;
using C1.LiveLinq.Expressions;
using SmartAssembly.Attributes;

namespace C1.LiveLinq.LiveViews.Xml
{
    [DoNotObfuscate]
    // this is instantiated by reflection
    internal class XmlHintConverter : HintConverterBase
    {
        private static readonly Dictionary<MethodInfo, MethodInfo> _indexedMethodsMap;
        private static readonly Type HintContainer;

        static XmlHintConverter()
        {
            HintContainer = typeof(XmlExtensions);

            var hintMethods =
                from m in HintContainer.GetMethods()
                where m.Name == "IndexedElement" || m.Name == "IndexedAttribute"
                select new { Method = m, Parameters = m.GetParameters() };

            // Full overloads are those whose last parameter is an IndexingHintAction; every other
            // hint overload falls into the next query.
            var fullMethods =
                from m in hintMethods
                where m.Parameters[m.Parameters.Length - 1].ParameterType == typeof(IndexingHintAction)
                select m;

            var methodsWithoutAction =
                from m in hintMethods
                where m.Parameters[m.Parameters.Length - 1].ParameterType != typeof(IndexingHintAction)
                select m;

            // Pairs overloads that have the same name, where the full one has one more parameter
            // and its leading types match. For example, a two-parameter partial pairs with a
            // three-parameter full overload whose first two types are the same.
            var methodPairs =
                from full in fullMethods
                join @partial in methodsWithoutAction on new { Name = full.Method.Name, Count = full.Parameters.Length } equals
                    new { Name = @partial.Method.Name, Count = @partial.Parameters.Length + 1 }
                where Enumerable.Range(0, @partial.Parameters.Length).All(i =>
                    full.Parameters[i].ParameterType == @partial.Parameters[i].ParameterType)
                select new { full, @partial };

            // ToDictionary throws if one partial overload matches more than one full overload.
            _indexedMethodsMap = methodPairs.ToDictionary(x => x.@partial.Method, x => x.full.Method);
        }

        public override IndexingHint Convert(ref Expression expression)
        {
            if ( expression.NodeType == ExpressionType.Convert )
            {
                return ConvertConvertOperator(ref expression);
            }

            if ( expression.NodeType == ExpressionType.Call )
            {
                return ConvertMethodCall(ref expression);
            }

            throw Unexpected(expression);
        }

        private static IndexingHint ConvertMethodCall(ref Expression expression)
        {
            MethodCallExpression call = expression as MethodCallExpression;

            // With two arguments, the first becomes the replacement expression and the second,
            // which is also the last, supplies the action.
            if ( call.Arguments.Count == 2 )
            {
                // it's already translated into RT-1-supported version

                expression = call.Arguments[0];
            }
            else if ( call.Arguments.Count == 3 )
            {
                // it's in compile-time call: need to translate method

                MethodInfo method;

                // A three-argument hint is rebuilt as an instance call on its first argument, with
                // the second argument as the name and the third as the action.
                switch ( call.Method.Name )
                {
                    case "IndexedAttribute":
                        method = typeof(XElement).GetMethod("Attribute");
                        break;
                    case "IndexedElement":
                        method = typeof(XContainer).GetMethod("Element");
                        break;
                    default:
                        throw Unexpected(expression);
                }

                expression = Expression.Call(call.Arguments[0], method, call.Arguments[1]);
            }
            else
            {
                throw Unexpected(expression);
            }

            // In both accepted shapes, the action is the final argument and is evaluated to a
            // value.
            Expression actionExpression = call.Arguments[call.Arguments.Count - 1];
            return Hints.ToIndexingHint(actionExpression.Eval<IndexingHintAction>());
        }

        private IndexingHint ConvertConvertOperator(ref Expression expression)
        {
            UnaryExpression conv = expression as UnaryExpression;
            Expression innerExpression = conv.Operand;

            // Converts the operand first, then wraps the rewritten operand in a new conversion to
            // the original target type.
            IndexingHint hint = Convert(ref innerExpression);

            expression = Expression.Convert(innerExpression, conv.Type);

            return hint;
        }

        protected override Expression FixVariableSettingCore(Expression expression)
        {
            MethodCallExpression call = expression as MethodCallExpression;
            if ( call == null )
            {
                return expression;
            }

            MethodInfo fullMethod;
            // A method missing from the map is treated as its own full overload, so the helper
            // only makes its action argument constant.
            if ( !_indexedMethodsMap.TryGetValue(call.Method, out fullMethod) )
            {
                fullMethod = call.Method;
            }

            return FixVariableSettingHelper(call, fullMethod);
        }
    }
}
