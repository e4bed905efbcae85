/*
 * Checks that FiatCurrency keeps its code and name and prints its name through ToString. It also
 * checks that Clone gives a copy whose edits leave the original unchanged.
 */
using IxnoLio.Fiat;

namespace Tests;

public class FiatCurrencyTests
{
    [Fact]
    public void HoldsCodeAndName_PrintsName_ClonesIntoIndependentCopy()
    {
        var euro = new FiatCurrency("EUR", "Euro");

        var copy = (FiatCurrency)euro.Clone();
        copy.Name = "Changed";
        copy.Abbrevation = "XXX";

        Assert.Equal("Euro", euro.ToString());
        Assert.Equal("EUR", euro.Abbrevation);
        Assert.Equal("Changed", copy.ToString());
    }
}
