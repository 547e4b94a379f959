/*
 * Checks the unit converters against known factors: for the two-argument converters, the method
 * name gives the unit of the input and the first argument gives the unit of the result, as in
 * GetCentimeter(Meter, 150) yielding 1.5.
 */
using System;
using Xunit;
using ZenriLor;

namespace Tests.ZenriLorLibrary
{
    public class UnitConversionTests
    {
        [Fact]
        public void Conversions_UseTheDocumentedFactors()
        {
            Assert.Equal(1.5, UnitConversionManager.GetCentimeter(LengthUnitType.Meter, 150), 12);
            Assert.Equal(1.0, UnitConversionManager.GetInch3(VolumeUnitType.Gallon, 231), 12);
            Assert.Equal(3.785411784, UnitConversionManager.GetGallon(VolumeUnitType.Liter, 1), 9);
            // 212 gives 100 by (212 − 32) × 5 / 9, and −40 is where both scales meet.
            Assert.Equal(100.0, UnitConversionManager.GetCentigrade(212), 12);
            Assert.Equal(-40.0, UnitConversionManager.GetFahrenheit(-40), 12);
        }

        [Fact]
        public void CubicYard_And_HOP_FactorsAgreeAcrossDirections()
        {
            // 1 cubic yard is 764.554857984 litres, and the two directions invert each other.
            Assert.Equal(764.554857984, UnitConversionManager.GetYard3(VolumeUnitType.Liter, 1), 9);
            Assert.Equal(1.0, UnitConversionManager.GetLiter(VolumeUnitType.Yard3, 764.554857984), 12);

            // 1 흡 = 0.0063704 cubic feet, the inverse of GetFeet3's 흡 factor.
            Assert.Equal(0.0063704, UnitConversionManager.GetHOP(VolumeUnitType.Feet3, 1), 7);
            // Converting 1 HOP to cubic feet and back must return 1 to 12 decimal places.
            Assert.Equal(1.0, UnitConversionManager.GetHOP(VolumeUnitType.Feet3, UnitConversionManager.GetFeet3(VolumeUnitType.HOP, 1)), 12);
        }

        [Fact]
        public void SameUnit_GivesNaN()
        {
            // Asking for the input's own unit gives NaN, not the unchanged value.
            Assert.True(double.IsNaN(UnitConversionManager.GetLiter(VolumeUnitType.Liter, 1)));
            Assert.True(double.IsNaN(UnitConversionManager.GetMeter(LengthUnitType.Meter, 1)));
        }
    }
}
