/*
 * Holds a fiat currency's abbreviation and display name behind a cloneable interface.
 */
using System;

namespace IxnoLio.Fiat;

public interface IFiatCurrency : ICloneable
{
    string Abbrevation { get; set; }
    string Name { get; set; }
}

public class FiatCurrency : IFiatCurrency
{
    public string Abbrevation { get; set; }

    public string Name { get; set; }

    public FiatCurrency(
        string abbrevation,
        string name
    )
    {
        this.Abbrevation = abbrevation;
        this.Name = name;
    }

    public override string ToString()
    {
        return Name;
    }

    public object Clone()
    {
        // A shallow copy is enough because both properties are strings, so reassigning either one
        // on the clone leaves the original unchanged.
        return MemberwiseClone();
    }
}
