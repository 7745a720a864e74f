/*
 * Checks that Copy on a filled PsdDs returns a PsdDs whose General, Input and RicCodes rows are
 * still reachable through their typed accessors, and that editing the source afterwards leaves the
 * copy unchanged.
 */
using Galritro.UI;
using NUnit.Framework;

namespace Galritro.Tests
{
    [TestFixture]
    public class PsdDsTests
    {
        [Test]
        public void Copy_IsATypedIndependentCopy()
        {
            var ds = new PsdDs();
            ds.General.AddGeneralRow("458.6", "15", "1286", "20", 1, 0);
            ds.Input.AddInputRow(2, "1234567", "Message 1", true, "CN");
            ds.RicCodes.AddRicCodesRow("0000008");

            var copy = (PsdDs)ds.Copy();
            // If Copy shared rows with the source, the Message assertion below would see
            // "Changed".
            ds.Input[0].Message = "Changed";

            Assert.AreEqual("15", copy.General[0].FrequencyBlock);
            Assert.AreEqual("Message 1", ((PsdDs.InputRow)copy.Input.Rows[0]).Message);
            Assert.AreEqual(true, copy.Input[0][4]);
            Assert.AreEqual("0000008", ((PsdDs.RicCodesRow)copy.RicCodes.Rows[0]).Ric);
        }
    }
}
