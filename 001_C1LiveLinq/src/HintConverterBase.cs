/*
 * Turns indexing-hint calls inside query expressions into IndexingHint values, and rewrites hint
 * calls so that their trailing action argument is a constant. FixVariableSetting builds a
 * TypeConversionEncapsulation from the expression by reference, passes the result to the
 * overridable FixVariableSettingCore hook, and applies Restore to what the hook returns.
 * Subclasses use FixVariableSettingHelper inside that hook to move a call onto its overload that
 * takes an action.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using C1.LiveLinq.Expressions;
using C1.LiveLinq.Optimization;

namespace C1.LiveLinq
{
    internal abstract class HintConverterBase : IHintConverter
    {
        public abstract IndexingHint Convert(ref Expression expression);

        public Expression FixVariableSetting(Expression expression)
        {
            TypeConversionEncapsulation encapsulation = new TypeConversionEncapsulation(ref expression);
            expression = FixVariableSettingCore(expression);
            return encapsulation.Restore(expression);
        }

        protected virtual Expression FixVariableSettingCore(Expression expression)
        {
            return expression;
        }

        protected static Exception Unexpected(Expression expression)
        {
            return new QueryOptimizationException(
                StringExtensions.InvariantFormat(EMOptimization.HintConverter_UnexpectedExpression, expression));
        }

        protected static Expression FixVariableSettingHelper(MethodCallExpression call, MethodInfo fullMethod)
        {
            // A closed generic call never equals an open generic definition, so generic calls are
            // compared through their definitions.
            bool isFullMethod = call.Method.IsGenericMethod
                ? call.Method.GetGenericMethodDefinition() == fullMethod
                : call.Method == fullMethod;

            if ( isFullMethod )
            {
                Expression actionExpression = call.Arguments[call.Arguments.Count - 1];
                // An action that is already a constant needs no rewriting, and the original call
                // is returned unchanged.
                if ( actionExpression.NodeType == ExpressionType.Constant )
                {
                    return call;
                }

                Expression[] arguments = call.Arguments.ToArray();
                // Eval turns a variable or computed action into a fixed IndexingHintAction value,
                // which is stored as a constant in place of the last argument.
                arguments[arguments.Length - 1] = Expression.Constant(actionExpression.Eval<IndexingHintAction>());
                return Expression.Call(call.Method, arguments);
            }

            // The call targets the overload without an action, so one extra slot is added and
            // filled with Hints.DefaultAction.
            Expression[] extendedArguments = new Expression[call.Arguments.Count + 1];
            call.Arguments.CopyTo(extendedArguments, 0);
            extendedArguments[call.Arguments.Count] = Expression.Constant(Hints.DefaultAction);

            MethodInfo method = fullMethod;
            if ( method.IsGenericMethodDefinition )
            {
                // An open definition is closed with the call's own generic arguments so that the
                // rebuilt call has the same type arguments.
                method = method.MakeGenericMethod(call.Method.GetGenericArguments());
            }

            return Expression.Call(method, extendedArguments);
        }
    }
}
