/*
 * Checks the expression rules the optimizer uses, each through small lambdas whose results are
 * compiled and run. Lambda.Invert builds a lambda that reads one parameter back from a key, and it
 * returns null when the parameter cannot be read back. InvertSubstitution rewrites a condition on
 * an item as a condition on an index key, and it returns null when the key lacks a member the
 * condition reads. DeepEquals, DeepGetHashCode and ExpressionEqualityComparer compare trees by
 * structure. Greater and Less build comparisons whose bound is inclusive or strict.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using C1.LiveLinq;
using C1.LiveLinq.Expressions;
using C1.LiveLinq.Optimization;
using Xunit;

namespace WIN_PROJECT.Tests.LiveLinq
{
    // The expression rules the optimizer rests on: a lambda turned around (a key builder read back, a condition written in
    // terms of an index key) and expressions compared by their structure.
    public class ExpressionTests
    {
        /// <summary>
        /// F returns its argument unchanged, so a lambda literal becomes an expression tree with
        /// its types inferred. F2 turns a two-parameter lambda into a Function, which is what
        /// InvertParameter1 is called on.
        /// </summary>
        static Expression<Func<T, TResult>> F<T, TResult>(Expression<Func<T, TResult>> f) { return f; }
        static Function<T1, T2, TResult> F2<T1, T2, TResult>(Expression<Func<T1, T2, TResult>> f) { return f.ToFunc(); }

        [Fact]
        public void Invert_ReadsAParameterBackFromTheKeyItBuilt()
        {
            var k1 = Expression.Parameter(typeof(string), "k1");
            var k2 = Expression.Parameter(typeof(int), "k2");
            var key = new { City = "Hue", Age = 31 };
            // The New expression passes k1 and k2 to the anonymous type's constructor and names
            // City and Age as the members they fill, which lets Invert(builder, i) map parameter i
            // to a property of the key.
            var builder = Expression.Lambda(Expression.New(key.GetType().GetConstructors()[0], new Expression[] { k1, k2 },
                key.GetType().GetProperty("City"), key.GetType().GetProperty("Age")), k1, k2);

            // Index 1 is k2, so the inverse reads Age from the key and gives 31. Index 0 is k1 and
            // gives "Hue".
            Assert.Equal(31, Lambda.Invert(builder, 1).Compile().DynamicInvoke(key));
            Assert.Equal("Hue", Lambda.Invert(builder, 0).Compile().DynamicInvoke(key));
            // An identity lambda inverts to an identity, so 7 comes back as 7.
            Assert.Equal(7, Lambda.Invert(Expression.Lambda(k2, k2), 0).Compile().DynamicInvoke(7));
            // k2 + 1 is not read back by subtraction; the result is null.
            Assert.Null(Lambda.Invert(Expression.Lambda(Expression.Add(k2, Expression.Constant(1)), k2), 0));

            var lan = People.P("Lan", "Hue", 31);
            // The body mixes o and g into one string, so o cannot be recovered from it and the
            // result is null.
            Assert.Null(F2((Person o, IEnumerable<Person> g) => o.Name + g.Count()).InvertParameter1());
            var pair = F2((Person o, IEnumerable<Person> g) => new { o, g });
            // The inverse reads o straight off the pair, so it returns the same instance even
            // though g is null.
            Assert.Same(lan, pair.InvertParameter1().Invoke(new { o = lan, g = (IEnumerable<Person>)null }));
        }

        [Fact]
        public void InvertSubstitution_WritesAConditionOnTheKey_OrNoneWhenTheKeyLacksWhatItReads()
        {
            // Over the keys 30, 31, 40 and 41, Age > 30 drops 30 and Age != 40 drops 40, which
            // leaves 31 and 41.
            var onAge = (Expression<Func<int, bool>>)Lambda.InvertSubstitution(F((Person p) => p.Age > 30 && p.Age != 40), F((Person p) => p.Age));
            Assert.Equal(new[] { 31, 41 }, new[] { 30, 31, 40, 41 }.Where(onAge.Compile()));

            var composite = F((Person p) => new { p.City, p.Age });
            // The key is the anonymous type { City, Age }, so the rewritten condition takes such
            // an object and reads both members from it.
            var onBoth = Lambda.InvertSubstitution(F((Person p) => p.City == "Hue" && p.Age < 40), composite);
            Assert.Equal(true, onBoth.Compile().DynamicInvoke(new { City = "Hue", Age = 31 }));
            Assert.Equal(false, onBoth.Compile().DynamicInvoke(new { City = "Hue", Age = 41 }));

            // Name is not part of the composite key, so the whole conjunction cannot be rewritten.
            Assert.Null(Lambda.InvertSubstitution(F((Person p) => p.Age > 30 && p.Name == "Lan"), composite));
            Assert.Null(Lambda.InvertSubstitution(F((Person p) => p.Age > 30), F((Person p) => p.City)));
        }

        [Fact]
        public void DeepEquals_ComparesStructure_ParametersByPositionWhenAsked()
        {
            var byX = F((Person x) => x.Name.StartsWith("L") && x.Age > 30);
            var byY = F((Person y) => y.Name.StartsWith("L") && y.Age > 30);
            // Under ParametersByIndex, x and y match because they are both parameter 0. Under
            // None, the two different parameters make the trees unequal.
            Assert.True(byX.DeepEquals(byY, ExpressionComparisonOptions.ParametersByIndex));
            Assert.False(byX.DeepEquals(byY, ExpressionComparisonOptions.None));
            // The hash follows the same option as equality, which a hashed lookup needs.
            Assert.Equal(byX.DeepGetHashCode(ExpressionComparisonOptions.ParametersByIndex), byY.DeepGetHashCode(ExpressionComparisonOptions.ParametersByIndex));
            Assert.False(byX.DeepEquals(F((Person x) => x.Name.StartsWith("L") && x.Age > 31), ExpressionComparisonOptions.ParametersByIndex));
            Assert.False(byX.DeepEquals(F((Person x) => x.City.StartsWith("L") && x.Age > 30), ExpressionComparisonOptions.ParametersByIndex));
            // The conversion to long adds a node and changes the result type, so the trees differ.
            Assert.False(F((Person x) => x.Age).DeepEquals(F((Person x) => (long)x.Age), ExpressionComparisonOptions.ParametersByIndex));

            // The comparer lets a lambda written with another parameter name find the entry stored
            // under p.City.
            var keys = new Dictionary<LambdaExpression, string>(new ExpressionEqualityComparer(ExpressionComparisonOptions.ParametersByIndex));
            keys[F((Person p) => p.City)] = "city";
            Assert.Equal("city", keys[F((Person q) => q.City)]);
            Assert.False(keys.ContainsKey(F((Person q) => q.Name)));
        }

        [Fact]
        public void GreaterAndLess_IncludeTheBoundOnlyWhenAsked()
        {
            var x = Expression.Parameter(typeof(int), "x");
            var bound = Expression.Constant(5);
            // atBound compiles the comparison over x and evaluates it at x = 5, exactly the bound.
            // An inclusive bound gives true there and a strict one gives false.
            Func<BinaryExpression, bool> atBound = e => Expression.Lambda<Func<int, bool>>(e, x).Compile()(5);
            Assert.Equal(new[] { true, false, true, false }, new[] { ExpressionTools.Greater(x, bound, true), ExpressionTools.Greater(x, bound, false),
                ExpressionTools.Less(x, bound, true), ExpressionTools.Less(x, bound, false) }.Select(atBound));
        }
    }
}
