/*
 * Checks which sample people pass a text filter set on a BindingListViewImpl over an
 * IndexedCollection. The names that pass are joined, in collection order, into one comma-separated
 * string that each case compares with its expectation. A second test checks that text which fails
 * to parse is refused and leaves the earlier filter in force.
 */
using System;
using System.Linq;
using C1.LiveLinq;
using C1.LiveLinq.Collections;
using Xunit;
using static WIN_PROJECT.Tests.LiveLinq.People;

namespace WIN_PROJECT.Tests.LiveLinq
{
    // The filter string of the collection's data binding (BindingListViewImpl), parsed by ExpressionEngine.
    public class StringFilterTests
    {
        static string Passing(string filter)
        {
            // A new collection and view are built on every call, so one case's filter never
            // carries into the next.
            var people = new IndexedCollection<Person>(Sample().ToList());
            var view = new BindingListViewImpl<Person>(people);
            view.Filter = filter;
            return string.Join(",", people.Where(view.PassesFilter).Select(p => p.Name));
        }

        /// <summary>
        /// The cases show the parser's rules: an empty filter passes everyone, and string
        /// comparison ignores case ('hue' matches 'Hue'). Like takes both * and % as wildcards.
        /// Substring counts from 1, so start 2, length 2 of a four-letter name takes its second and
        /// third letters.
        /// </summary>
        [Theory]
        [InlineData("", "Lan,Binh,Cuong,Dung,An")]
        [InlineData("City = 'Hue'", "Lan,Cuong")]
        [InlineData("City = 'hue' and Age > 35", "Cuong")]
        [InlineData("Age >= 25 And Not (City = 'Hanoi' Or City = 'Vinh')", "Lan,Cuong")]
        [InlineData("Name Like 'C*' Or Name Like '*n'", "Lan,Cuong,An")]
        [InlineData("Name Not Like '%n%'", "")]
        [InlineData("Age In (19, 40)", "Cuong,An")]
        [InlineData("City Not In ('Hue')", "Binh,Dung,An")]
        [InlineData("Age * 2 - 10 = 40 Or Age % 7 = 5", "Binh,Cuong,Dung,An")]
        [InlineData("Len(Trim(Name)) = 4 And Substring(Name, 2, 2) = 'in'", "Binh")]
        [InlineData("Iif(Age > 30, 'old', 'young') = 'old'", "Lan,Cuong")]
        [InlineData("IsNull([City], 'x') <> 'x' And Name + City = 'AnHanoi'", "An")]
        public void FilterTexts(string filter, string expected)
        {
            Assert.Equal(expected, Passing(filter));
        }

        [Fact]
        public void AWrongTextThrowsAndKeepsTheFilterBefore()
        {
            var people = new IndexedCollection<Person>(Sample().ToList());
            var view = new BindingListViewImpl<Person>(people);
            view.Filter = "Age < 20";
            // Both an unclosed bracket and an unclosed quote make the setter throw
            // FormatException, and the filter set before stays in place.
            Assert.Throws<FormatException>(() => view.Filter = "Age < (20");
            Assert.Throws<FormatException>(() => view.Filter = "Name = 'Lan");
            Assert.Equal("Age < 20", view.Filter);
            Assert.Equal(new[] { "An" }, people.Where(view.PassesFilter).Select(p => p.Name));
            view.RemoveFilter();
            Assert.False(view.IsFiltered);
        }
    }
}
