/*
 * Builds LINQ expression trees for year-boundary dates, integer increments and inclusive or
 * exclusive comparisons, and runs expressions, typed lambdas and Function wrappers through
 * ExpressionPreparer. StartOfNextYear composes Increment and StartOfYear, so its argument must be
 * an int expression just as StartOfYear's is.
 */
using System;
using System.Linq.Expressions;
using C1.LiveLinq.Expressions;
using C1.LiveLinq.Optimization.LogicalOperators;

namespace C1.LiveLinq.Optimization
{
    /// <summary>
    /// Contains a few helper methods for better working with expressions.
    /// </summary>
    internal static class ExpressionTools
    {
        // (year) -> new DateTime(year, 1, 1);
        public static Expression StartOfYear(this Expression year)
        {
            Expression<Func<int, DateTime>> lambda;
            var x = Expression.Parameter(typeof(int), "x");
            // Picks the DateTime(int year, int month, int day) constructor, so the result is
            // midnight on January 1 of the given year.
            var constructorInfo = typeof(DateTime).GetConstructor(new[] {
                typeof(int), typeof(int), typeof(int)
            });
            var ctor = Expression.New(constructorInfo, x, 
                Expression.Constant(1, typeof(int)), 
                Expression.Constant(1, typeof(int)));
            lambda = Lambda.From<int, DateTime>(
                Expression.Lambda<Func<int, DateTime>>(ctor, x));
            return Lambda.ExtractBody(lambda, year);
        }

        // (year) -> new DateTime(year + 1, 1, 1);
        public static Expression StartOfNextYear(this Expression year)
        {
            // For a year expression evaluating to 2023 this builds new DateTime(2023 + 1, 1, 1),
            // January 1, 2024.
            return year.Increment().StartOfYear();
        }

        // expr + value
        public static Expression Increment(this Expression expr, int value)
        {
            // Expression.Constant(value) is typed int, so Expression.Add throws
            // InvalidOperationException when expr's type defines no addition with int.
            return Expression.Add(expr, Expression.Constant(value));
        }

        // expr + 1
        public static Expression Increment(this Expression expr)
        {
            return expr.Increment(1);
        }

        public static BinaryExpression Greater(Expression left, Expression right, bool including)
        {
            // including true gives >=, false gives >; Less mirrors this with <= and <.
            if (including)
            {
                return Expression.GreaterThanOrEqual(left, right);
            }
            return Expression.GreaterThan(left, right);
        }

        public static BinaryExpression Less(Expression left, Expression right, bool including)
        {
            if (including)
            {
                return Expression.LessThanOrEqual(left, right);
            }
            return Expression.LessThan(left, right);
        }

        public static Expression Prepare(this Expression expression)
        {
            return new ExpressionPreparer().Rewrite(expression);
        }

        public static Expression<Func<T, TResult>> Prepare<T, TResult>(
            this Expression<Func<T, TResult>> lambda)
        {
            // The as cast yields null if the rewrite returns anything but a lambda of this exact
            // delegate type.
            return new ExpressionPreparer().Rewrite(lambda) as Expression<Func<T, TResult>>;
        }

        public static Function<T, TResult> Prepare<T, TResult>(this Function<T, TResult> function)
        {
            var body = function.Body.Prepare();
            // Reference comparison: when preparing changed nothing the same Function is returned
            // with no new wrapper; otherwise the new body is paired with the original parameter.
            if (body == function.Body)
            {
                return function;
            }
            return new Function<T, TResult>(body, function.Parameter);
        }
    }
}
