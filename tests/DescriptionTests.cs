/*
 * Exercises the description types. It covers a writable Description and its independent copy
 * through Clone, and a ReadOnlyDescription whose setters have no effect. It also covers the
 * DescriptionList collection and NameComparer sorting IDescriptive items by name.
 */
using System;
using RALDAREN.Strings;
using Xunit;

namespace RALDAREN.Tests
{
    public class DescriptionTests
    {
        [Fact]
        public void DescriptionIsWritableAndClonesIntoAnIndependentCopy()
        {
            Description d = new Description("volt", "V", "unit of potential");
            d.ShortDescription = "volts";
            // The clone is taken before Name changes, so the copy still holding volt shows it
            // shares no state with d.
            Description copy = (Description)d.Clone();
            d.Name = "ampere";

            Assert.Equal("volt", copy.Name);
            Assert.Equal("volts", copy.ShortDescription);
            Assert.Equal("unit of potential", copy.LongDescription);
            Assert.False(copy.IsReadOnly);
        }

        [Fact]
        public void ReadOnlyDescriptionIgnoresSettersAndClonesReadOnly()
        {
            ReadOnlyDescription d = new ReadOnlyDescription(new Description("volt", "V", "unit"));
            // These setters return without error and leave the wrapped values unchanged.
            d.Name = "x";
            d.ShortDescription = "x";
            d.LongDescription = "x";
            ReadOnlyDescription copy = (ReadOnlyDescription)d.Clone();

            Assert.True(d.IsReadOnly);
            Assert.Equal("volt", d.Name);
            Assert.Equal("V", d.ShortDescription);
            Assert.Equal("unit", d.LongDescription);
            Assert.True(copy.IsReadOnly);
            Assert.Equal("volt", copy.Name);
            // Copying a read-only description through the Description constructor gives a writable
            // one.
            Assert.False(new Description(d).IsReadOnly);
        }

        [Fact]
        public void DescriptionListAddsFindsInsertsAndRemoves()
        {
            Description a = new Description("a"), b = new Description("b"), c = new Description("c");
            DescriptionList list = new DescriptionList();
            list.Add(a);
            list.Add(c);
            // Inserting at 1 places b between a and c.
            list.Insert(1, b);

            Assert.Equal(3, list.Count);
            Assert.Same(b, list[1]);
            Assert.Equal(2, list.IndexOf(c));
            list.Remove(a);
            Assert.False(list.Contains(a));
            IDescription[] copy = new IDescription[3];
            // CopyTo at index 1 leaves slot 0 null and fills the remaining slots in list order.
            list.CopyTo(copy, 1);
            Assert.Equal(new IDescription[] { null, b, c }, copy);
        }

        /// <summary>
        /// Minimal IDescriptive implementation, so NameComparer can be driven without other types.
        /// </summary>
        class Named : IDescriptive
        {
            public string Name { get; set; }
            public string Description { get; set; }
        }

        [Fact]
        public void NameComparerSortsByNameAndRefusesOtherObjects()
        {
            Named[] items = { new Named { Name = "volt" }, new Named { Name = "ampere" }, new Named { Name = "ohm" } };
            // The sort orders the items alphabetically by Name.
            Array.Sort(items, new NameComparer());

            Assert.Equal(new[] { "ampere", "ohm", "volt" }, Array.ConvertAll(items, i => i.Name));
            // A string is not IDescriptive, so comparing with one throws InvalidCastException.
            Assert.Throws<InvalidCastException>(() => new NameComparer().Compare(items[0], "volt"));
        }
    }
}
