/*
 * Test items and sample data. Person raises PropertyChanged after every setter, which is what the
 * indexes and views follow. Tagged is an IndexableObject. ToString returns the name or tag, which
 * the test logs print for each item.
 */
using System.ComponentModel;
using C1.LiveLinq;

namespace WIN_PROJECT.Tests.LiveLinq
{
    // An item that tells of its changes, as the indexes need to follow them.
    public class Person : INotifyPropertyChanged
    {
        string _name, _city;
        int _age;

        public string Name { get { return _name; } set { _name = value; Changed("Name"); } }
        public string City { get { return _city; } set { _city = value; Changed("City"); } }
        public int Age { get { return _age; } set { _age = value; Changed("Age"); } }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Runs on every set, even when the value does not change. Copying the handler to a local
        /// lets the null check and the call use the same delegate.
        /// </summary>
        void Changed(string property)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(property));
        }

        public override string ToString() { return Name; }
    }

    // An item the collection gives an id to.
    public class Tagged : IndexableObject
    {
        public string Tag { get; set; }
        public override string ToString() { return Tag; }
    }

    static class People
    {
        /// <summary>
        /// Setting the properties in the object initializer raises PropertyChanged before any
        /// listener is attached, so no one hears those events.
        /// </summary>
        public static Person P(string name, string city, int age) { return new Person { Name = name, City = city, Age = age }; }

        /// <summary>
        /// Returns new Person instances on every call, so a later call can serve as an untouched
        /// copy to compare names against.
        /// </summary>
        public static Person[] Sample()
        {
            return new[] { P("Lan", "Hue", 31), P("Binh", "Hanoi", 25), P("Cuong", "Hue", 40), P("Dung", "Vinh", 25), P("An", "Hanoi", 19) };
        }
    }
}
