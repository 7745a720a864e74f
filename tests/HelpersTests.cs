/*
 * Unit tests for the RIC and field-validation helpers. They work on a bare TextBox and
 * ErrorProvider with no form shown, and treat a red ForeColor as the mark of an invalid field.
 */
using System.Drawing;
using System.Windows.Forms;
using NUnit.Framework;

namespace Galritro.Tests
{
    [TestFixture]
    public class HelpersTests
    {
        [Test]
        public void IsInvalidRic_RefusesFromMaxRicAndTheTwoReservedRanges()
        {
            // Each refused value is a range edge: 2097144 itself, and the first and last values of
            // 2007664–2007671 and 2045056–2045063. The accepted values sit one step outside each
            // edge, plus the small value 8.
            foreach (var ric in new[] { 2097144, 2007664, 2007671, 2045056, 2045063 })
                Assert.IsTrue(Helpers.IsInvalidRic(ric), ric.ToString());
            foreach (var ric in new[] { 8, 2097143, 2007663, 2007672, 2045055, 2045064 })
                Assert.IsFalse(Helpers.IsInvalidRic(ric), ric.ToString());
        }

        [Test]
        public void ValidateRic_TurnsTheFieldRedForTextOrAReservedRic_AndClearsTheErrorForAGoodOne()
        {
            var tb = new TextBox();
            var ep = new ErrorProvider();
            // The preset error shows two things: a refused RIC only turns the field red and leaves
            // the provider's text as it was, while a good RIC turns the field black and clears the
            // text.
            ep.SetError(tb, "error");
            tb.Text = "12a";
            Helpers.ValidateRic(tb, ep);
            Assert.AreEqual(Color.Red, tb.ForeColor);
            tb.Text = "2007665";
            Helpers.ValidateRic(tb, ep);
            Assert.AreEqual(Color.Red, tb.ForeColor);
            Assert.AreEqual("error", ep.GetError(tb));
            tb.Text = "1234567";
            Helpers.ValidateRic(tb, ep);
            Assert.AreEqual(Color.Black, tb.ForeColor);
            Assert.AreEqual(string.Empty, ep.GetError(tb));
        }

        [Test]
        public void IsFieldValid_SetsTheErrorOnlyOnARedField()
        {
            // The error text is written only when the field is red, and a black field clears it
            // back to empty.
            var tb = new TextBox { ForeColor = Color.Red };
            var ep = new ErrorProvider();
            Assert.IsFalse(Helpers.IsFieldValid(tb, "bad", ep));
            Assert.AreEqual("bad", ep.GetError(tb));
            tb.ForeColor = Color.Black;
            Assert.IsTrue(Helpers.IsFieldValid(tb, "bad", ep));
            Assert.AreEqual(string.Empty, ep.GetError(tb));
        }
    }
}
