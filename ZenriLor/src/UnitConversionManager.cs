using System;

namespace ZenriLor
{
    /// <summary>
    /// 단위 변환 기능을 정의합니다.
    /// </summary>
    public static class UnitConversionManager
    {
        #region 길이. GetCentimeter(pLengthUnitType, dSource), GetMeter(pLengthUnitType, dSource), GetInch(pLengthUnitType, dSource), GetFeet(pLengthUnitType, dSource), GetYard(pLengthUnitType, dSource), GetMile(pLengthUnitType, dSource)

        /// <summary>
        /// 센티미터를 계산합니다.
        /// </summary>
        /// <param name="pLengthUnitType">길이 단위 종류</param>
        /// <param name="dSource">길이 값</param>
        /// <returns>계산된 센티미터 값</returns>
        public static double GetCentimeter(LengthUnitType pLengthUnitType, double dSource)
        {
            // The argument is in centimeters and the result is in pLengthUnitType. For example,
            // GetCentimeter(LengthUnitType.Meter, 150) returns 150 * 0.01 = 1.5. Each factor is
            // kept as an exact ratio so the double carries as little rounding as possible.
            switch (pLengthUnitType)
            {
                case LengthUnitType.Meter: return dSource * (100D / 10000D); // "1 센티미터 = 0.01 미터"
                case LengthUnitType.Inch: return dSource * (50D / 127D); // "1 센티미터 = 0.393700870609 인치"
                case LengthUnitType.Feet: return dSource * (25D / 762D); // "1 센티미터 = 0.032808339459 피트"
                case LengthUnitType.Yard: return dSource * (25D / 2286D); // "1 센티미터 = 0.010936113153 야드"
                case LengthUnitType.Mile: return dSource * (5D / 804672D); // "1 센티미터 = 0.000006213794449 마일"
                // Passing the method's own unit (Centimeter here) reaches this default, so a
                // same-unit call returns NaN rather than dSource. The same holds for every
                // converter in this class.
                default: return Double.NaN;
            }
        }

        /// <summary>
        /// 미터를 계산합니다.
        /// </summary>
        /// <param name="pLengthUnitType">길이 단위 종류</param>
        /// <param name="dSource">길이 값</param>
        /// <returns>계산된 미터 값</returns>
        public static double GetMeter(LengthUnitType pLengthUnitType, double dSource)
        {
            // The argument is in meters and the result is in pLengthUnitType. For example,
            // GetMeter(LengthUnitType.Feet, 2) returns 2 * 1250 / 381, about 6.5617.
            switch (pLengthUnitType)
            {
                case LengthUnitType.Centimeter: return dSource * (10000D / 100D); // "1 미터 = 100 센티미터"
                case LengthUnitType.Inch: return dSource * (5000D / 127D); // "1 미터 = 39.37007874 인치"
                case LengthUnitType.Feet: return dSource * (1250D / 381D); // "1 미터 = 3.280839895 피트"
                case LengthUnitType.Yard: return dSource * (1250D / 1143D); // "1 미터 = 1.093613298 야드"
                case LengthUnitType.Mile: return dSource * (125D / 201168D); // "1 미터 = 0.000621371192 마일"
                default: return Double.NaN;
            }
        }

        /// <summary>
        /// 인치를 계산합니다.
        /// </summary>
        /// <param name="pLengthUnitType">길이 단위 종류</param>
        /// <param name="dSource">길이 값</param>
        /// <returns>계산된 인치 값</returns>
        public static double GetInch(LengthUnitType pLengthUnitType, double dSource)
        {
            // The argument is in inches and the result is in pLengthUnitType. For example,
            // GetInch(LengthUnitType.Centimeter, 10) returns 10 * 2.54 = 25.4.
            switch (pLengthUnitType)
            {
                case LengthUnitType.Centimeter: return dSource * (127D / 50D); // "1 인치 = 2.54 센티미터"
                case LengthUnitType.Meter: return dSource * (127D / 5000D); // "1 인치 = 0.0254 미터"
                case LengthUnitType.Feet: return dSource * (1D / 12D); // "1 인치 = 0.083333333333 피트"
                case LengthUnitType.Yard: return dSource * (1D / 36D); // "1 인치 = 0.027777777778 야드"
                case LengthUnitType.Mile: return dSource * (1D / 63360D); // "1 인치 = 0.000015782828283 마일"
                default: return Double.NaN;
            }
        }

        /// <summary>
        /// 피트를 계산합니다.
        /// </summary>
        /// <param name="pLengthUnitType">길이 단위 종류</param>
        /// <param name="dSource">길이 값</param>
        /// <returns>계산된 피트 값</returns>
        public static double GetFeet(LengthUnitType pLengthUnitType, double dSource)
        {
            // The argument is in feet and the result is in pLengthUnitType. For example,
            // GetFeet(LengthUnitType.Inch, 3) returns 36.
            switch (pLengthUnitType)
            {
                case LengthUnitType.Centimeter: return dSource * (762D / 25D); // "1 피트 = 30.48 센티미터"
                case LengthUnitType.Meter: return dSource * (381D / 1250D); // "1 피트 = 0.3048 미터"
                case LengthUnitType.Inch: return dSource * (12D / 1D); // "1 피트 = 12 인치"
                case LengthUnitType.Yard: return dSource * (1D / 3D); // "1 피트 = 0.333333333333 야드"
                case LengthUnitType.Mile: return dSource * (1D / 5280D); // "1 피트 = 0.000189393939394 마일"
                default: return Double.NaN;
            }
        }

        /// <summary>
        /// 야드를 계산합니다.
        /// </summary>
        /// <param name="pLengthUnitType">길이 단위 종류</param>
        /// <param name="dSource">길이 값</param>
        /// <returns>계산된 야드 값</returns>
        public static double GetYard(LengthUnitType pLengthUnitType, double dSource)
        {
            // The argument is in yards and the result is in pLengthUnitType. For example,
            // GetYard(LengthUnitType.Meter, 10) returns 10 * 0.9144 = 9.144.
            switch (pLengthUnitType)
            {
                case LengthUnitType.Centimeter: return dSource * (2286D / 25D); // "1 야드 = 91.44 센티미터"
                case LengthUnitType.Meter: return dSource * (1143D / 1250D); // "1 야드 = 0.9144 미터"
                case LengthUnitType.Inch: return dSource * (36D / 1D); // "1 야드 = 36 인치"
                case LengthUnitType.Feet: return dSource * (3D / 1D); // "1 야드 = 3 피트"
                case LengthUnitType.Mile: return dSource * (1D / 1760D); // "1 야드 = 0.000568181818182 마일"
                default: return Double.NaN;
            }
        }

        /// <summary>
        /// 마일을 계산합니다.
        /// </summary>
        /// <param name="pLengthUnitType">길이 단위 종류</param>
        /// <param name="dSource">길이 값</param>
        /// <returns>계산된 마일 값</returns>
        public static double GetMile(LengthUnitType pLengthUnitType, double dSource)
        {
            // The argument is in miles and the result is in pLengthUnitType. For example,
            // GetMile(LengthUnitType.Meter, 2) returns 3218.688.
            switch (pLengthUnitType)
            {
                case LengthUnitType.Centimeter: return dSource * (804672D / 5D); // "1 마일 = 160934.4 센티미터"
                case LengthUnitType.Meter: return dSource * (201168D / 125D); // "1 마일 = 1609.344 미터"
                case LengthUnitType.Inch: return dSource * (63360D / 1D); // "1 마일 = 63360 인치"
                case LengthUnitType.Feet: return dSource * (5280D / 1D); // "1 마일 = 5280 피트"
                case LengthUnitType.Yard: return dSource * (1760D / 1D); // "1 마일 = 1760 야드"
                default: return Double.NaN;
            }
        }
        #endregion

        #region 면적. GetPYEONG(pAreaUnitType, dSource), GetDANBO(pAreaUnitType, dSource), GetJEONGBO(pAreaUnitType, dSource), GetMeter2(pAreaUnitType, dSource)

        /// <summary>
        /// 평을 계산합니다.
        /// </summary>
        /// <param name="pAreaUnitType">면적 단위 종류</param>
        /// <param name="dSource">면적 값</param>
        /// <returns>계산된 평 값</returns>
        public static double GetPYEONG(AreaUnitType pAreaUnitType, double dSource)
        {
            // The argument is in 평 and the result is in pAreaUnitType. The square meter ratio
            // 400/121 comes from 1 평 = 121/400 = 0.3025 제곱미터 in the reverse direction, as
            // GetMeter2 uses. For example, 121 평 becomes 400 제곱미터.
            switch (pAreaUnitType)
            {
                case AreaUnitType.DANBO: return dSource * (1D / 300D); // "1 평 = 0.003333333333 단보"
                case AreaUnitType.JEONGBO: return dSource * (1D / 3000D); // "1 평 = 0.000333333333 정보"
                case AreaUnitType.Meter2: return dSource * (400D / 121D); // "1 평 = 3.305785123967 제곱미터"
                default: return Double.NaN;
            }
        }

        /// <summary>
        /// 단보를 계산합니다.
        /// </summary>
        /// <param name="pAreaUnitType">면적 단위 종류</param>
        /// <param name="dSource">면적 값</param>
        /// <returns>계산된 단보 값</returns>
        public static double GetDANBO(AreaUnitType pAreaUnitType, double dSource)
        {
            // The argument is in 단보 and the result is in pAreaUnitType, using 1 단보 = 300 평. For
            // example, 2 단보 returns 600 평.
            switch (pAreaUnitType)
            {
                case AreaUnitType.PYEONG: return dSource * (300D / 1D); // "1 단보 = 300 평"
                case AreaUnitType.JEONGBO: return dSource * (1D / 10D); // "1 단보 = 0.1 정보"
                case AreaUnitType.Meter2: return dSource * (120000D / 121D); // "1 단보 = 991.7355371901 제곱미터"
                default: return Double.NaN;
            }
        }

        /// <summary>
        /// 정보를 계산합니다.
        /// </summary>
        /// <param name="pAreaUnitType">면적 단위 종류</param>
        /// <param name="dSource">면적 값</param>
        /// <returns>계산된 정보 값</returns>
        public static double GetJEONGBO(AreaUnitType pAreaUnitType, double dSource)
        {
            // The argument is in 정보 and the result is in pAreaUnitType, using 1 정보 = 10 단보 = 3000
            // 평.
            switch (pAreaUnitType)
            {
                case AreaUnitType.PYEONG: return dSource * (3000D / 1D); // "1 정보 = 3000 평"
                case AreaUnitType.DANBO: return dSource * (10D / 1D); // "1 정보 = 10 단보"
                case AreaUnitType.Meter2: return dSource * (1200000D / 121D); // "1 정보 = 9917.355371900826 제곱미터"
                default: return Double.NaN;
            }
        }

        /// <summary>
        /// 제곱미터를 계산합니다.
        /// </summary>
        /// <param name="pAreaUnitType">면적 단위 종류</param>
        /// <param name="dSource">면적 값</param>
        /// <returns>계산된 제곱미터 값</returns>
        public static double GetMeter2(AreaUnitType pAreaUnitType, double dSource)
        {
            // The argument is in square meters and the result is in pAreaUnitType. For example,
            // 400 제곱미터 returns 121 평.
            switch (pAreaUnitType)
            {
                case AreaUnitType.PYEONG: return dSource * (121D / 400D); // "1 제곱미터 = 0.3025 평"
                case AreaUnitType.DANBO: return dSource * (121D / 120000D); // "1 제곱미터 = 0.001008333333 단보"
                case AreaUnitType.JEONGBO: return dSource * (121D / 1200000D); // "1 제곱미터 = 0.000100833333 정보"
                default: return Double.NaN;
            }
        }
        #endregion

        #region 무게. GetGram(pWeightUnitType, dSource), GetKilogram(pWeightUnitType, dSource), GetTon(pWeightUnitType, dSource), GetGrain(pWeightUnitType, dSource), GetOunce(pWeightUnitType, dSource), GetPound(pWeightUnitType, dSource)

        /// <summary>
        /// 그램을 계산합니다.
        /// </summary>
        /// <param name="pWeightUnitType">무게 단위 종류</param>
        /// <param name="dSource">무게 값</param>
        /// <returns>계산된 그램 값</returns>
        /// <remarks>
        /// http://terms.naver.com/entry.nhn?docId=170399&cid=355&categoryId=355&expCategoryId=355
        /// http://www.kurd.co.kr/8091.gd
        /// </remarks>
        public static double GetGram(WeightUnitType pWeightUnitType, double dSource)
        {
            // The argument is in grams and the result is in pWeightUnitType. The grain, ounce and
            // pound ratios are built from exact definitions, 1 grain = 64.79891 mg and 1 pound =
            // 453.59237 g. For example, 453.59237 g returns exactly 1 pound up to double rounding.
            switch (pWeightUnitType)
            {
                case WeightUnitType.Kilogram: return dSource * (1D / 1000D); // "1 그램 = 0.001 킬로그램"
                case WeightUnitType.Ton: return dSource * (1D / 1000000D); // "1 그램 = 0.000001 톤"
                case WeightUnitType.Grain: return dSource * (100000000D / 6479891D); // "1 그램 = 15.43235836491 그레인"
                case WeightUnitType.Ounce: return dSource * (1600000D / 45359237D); // "1 그램 = 0.0352739619496 온스"
                case WeightUnitType.Pound: return dSource * (100000D / 45359237D); // "1 그램 = 0.00220462262185 파운드"
                default: return Double.NaN;
            }
        }

        /// <summary>
        /// 킬로그램을 계산합니다.
        /// </summary>
        /// <param name="pWeightUnitType">무게 단위 종류</param>
        /// <param name="dSource">무게 값</param>
        /// <returns>계산된 킬로그램 값</returns>
        public static double GetKilogram(WeightUnitType pWeightUnitType, double dSource)
        {
            // The argument is in kilograms and the result is in pWeightUnitType. For example, 1 kg
            // returns 100000000/45359237, about 2.2046 pounds.
            switch (pWeightUnitType)
            {
                case WeightUnitType.Gram: return dSource * (1000D / 1D); // "1 킬로그램 = 1000 그램"
                case WeightUnitType.Ton: return dSource * (1D / 1000D); // "1 킬로그램 = 0.001 톤"
                case WeightUnitType.Grain: return dSource * (100000000000D / 6479891D); // "1 킬로그램 = 15432.35835625 그레인"
                case WeightUnitType.Ounce: return dSource * (1600000000D / 45359237D); // "1 킬로그램 = 35.2739619317 온스"
                case WeightUnitType.Pound: return dSource * (100000000D / 45359237D); // "1 킬로그램 = 2.20462262185 파운드"
                default: return Double.NaN;
            }
        }

        /// <summary>
        /// 톤을 계산합니다.
        /// </summary>
        /// <param name="pWeightUnitType">무게 단위 종류</param>
        /// <param name="dSource">무게 값</param>
        /// <returns>계산된 톤 값</returns>
        public static double GetTon(WeightUnitType pWeightUnitType, double dSource)
        {
            // The argument is in tons and the result is in pWeightUnitType. Here a ton is 1000 kg,
            // as the Kilogram case shows.
            switch (pWeightUnitType)
            {
                case WeightUnitType.Gram: return dSource * (1000000D / 1D); // "1 톤 = 1000000 그램"
                case WeightUnitType.Kilogram: return dSource * (1000D / 1D); // "1 톤 = 1000 킬로그램"
                case WeightUnitType.Grain: return dSource * (100000000000000D / 6479891D); // "1 톤 = 15432358.3562431 그레인"
                case WeightUnitType.Ounce: return dSource * (1600000000000D / 45359237D); // "1 톤 = 35273.9619316545 온스"
                case WeightUnitType.Pound: return dSource * (100000000000D / 45359237D); // "1 톤 = 2204.62262185326 파운드"
                default: return Double.NaN;
            }
        }

        /// <summary>
        /// 그레인을 계산합니다.
        /// </summary>
        /// <param name="pWeightUnitType">무게 단위 종류</param>
        /// <param name="dSource">무게 값</param>
        /// <returns>계산된 그레인 값</returns>
        public static double GetGrain(WeightUnitType pWeightUnitType, double dSource)
        {
            // The argument is in grains and the result is in pWeightUnitType, using 7000 grains =
            // 1 pound and 437.5 grains = 1 ounce. For example, 875 grains returns 2 ounces.
            switch (pWeightUnitType)
            {
                case WeightUnitType.Gram: return dSource * (6479891D / 100000000D); // "1 그레인 = 0.06479891 그램"
                case WeightUnitType.Kilogram: return dSource * (6479891D / 100000000000D); // "1 그레인 = 0.00006479891 킬로그램"
                case WeightUnitType.Ton: return dSource * (6479891D / 100000000000000D); // "1 그레인 = 0.0000000647989100000 톤"
                case WeightUnitType.Ounce: return dSource * (2D / 875D); // "1 그레인 = 0.00228571428571428571428571428571 온스"
                case WeightUnitType.Pound: return dSource * (1D / 7000D); // "1 그레인 = 0.000142857142857143 파운드"
                default: return Double.NaN;
            }
        }

        /// <summary>
        /// 온스를 계산합니다.
        /// </summary>
        /// <param name="pWeightUnitType">무게 단위 종류</param>
        /// <param name="dSource">무게 값</param>
        /// <returns>계산된 온스 값</returns>
        public static double GetOunce(WeightUnitType pWeightUnitType, double dSource)
        {
            // The argument is in ounces and the result is in pWeightUnitType, using 16 ounces = 1
            // pound. For example, 8 ounces returns 0.5 pound.
            switch (pWeightUnitType)
            {
                case WeightUnitType.Gram: return dSource * (45359237D / 1600000D); // "1 온스 = 28.349523125 그램"
                case WeightUnitType.Kilogram: return dSource * (45359237D / 1600000000D); // "1 온스 = 0.028349523125 킬로그램"
                case WeightUnitType.Ton: return dSource * (45359237D / 1600000000000D); // "1 온스 = 0.000028349523125 톤"
                case WeightUnitType.Grain: return dSource * (875D / 2D); // "1 온스 = 437.5 그레인"
                case WeightUnitType.Pound: return dSource * (1D / 16D); // "1 온스 = 0.0625 파운드"
                default: return Double.NaN;
            }
        }

        /// <summary>
        /// 파운드를 계산합니다.
        /// </summary>
        /// <param name="pWeightUnitType">무게 단위 종류</param>
        /// <param name="dSource">무게 값</param>
        /// <returns>계산된 파운드 값</returns>
        public static double GetPound(WeightUnitType pWeightUnitType, double dSource)
        {
            // The argument is in pounds and the result is in pWeightUnitType. For example, 2
            // pounds returns 907.18474 g.
            switch (pWeightUnitType)
            {
                case WeightUnitType.Gram: return dSource * (45359237D / 100000D); // "1 파운드 = 453.5923700 그램"
                case WeightUnitType.Kilogram: return dSource * (45359237D / 100000000D); // "1 파운드 = 0.45359237 킬로그램"
                case WeightUnitType.Ton: return dSource * (45359237D / 100000000000D); // "1 파운드 = 0.00045359237 톤"
                case WeightUnitType.Grain: return dSource * (7000D / 1D); // "1 파운드 = 7000 그레인"
                case WeightUnitType.Ounce: return dSource * (16D / 1D); // "1 파운드 = 16 온스"
                default: return Double.NaN;
            }
        }
        #endregion

        #region 金의 중량. GetDON(dGram), GetGram(dDON)

        /// <summary>
        /// 돈을 계산합니다.
        /// </summary>
        /// <param name="dGram">그램 값</param>
        /// <returns>계산된 돈 값</returns>
        /// <remarks>http://www.kurd.co.kr</remarks> 
        public static double GetDON(double dGram) { return dGram * (4D / 15D); }

        /// <summary>
        /// 그램을 계산합니다.
        /// </summary>
        /// <param name="dDON">돈 값</param>
        /// <returns>계산된 그램 값</returns>
        /// <remarks>http://www.kurd.co.kr</remarks>
        public static double GetGram(double dDON) { return dDON * (15D / 4D); }
        #endregion

        #region 부피. GetLiter(pVolumeUnitType, dSource), GetInch3(pVolumeUnitType, dSource), GetFeet3(pVolumeUnitType, dSource), GetYard3(pVolumeUnitType, dSource), GetGallon(pVolumeUnitType, dSource), GetHOP(pVolumeUnitType, dSource)

        /// <summary>
        /// 리터를 계산합니다.
        /// </summary>
        /// <param name="pVolumeUnitType">부피 단위 종류</param>
        /// <param name="dSource">부피 값</param>
        /// <returns>계산된 리터 값</returns>
        /// <remarks>
        /// http://en.wikipedia.org/wiki/Cubic_inch
        /// http://en.wikipedia.org/wiki/Cubic_foot
        /// http://en.wikipedia.org/wiki/Cubic_yard
        /// http://en.wikipedia.org/wiki/United_States_customary_units#Cubic_units
        /// http://en.wikipedia.org/wiki/Imperial_gallon
        /// http://terms.naver.com/entry.nhn?docId=1711796&cid=2988&categoryId=2988
        /// </remarks>
        public static double GetLiter(VolumeUnitType pVolumeUnitType, double dSource)
        {
            // The argument is in liters and the result is in pVolumeUnitType. The cubic inch ratio
            // comes from 1 in³ = 0.016387064 L exactly, and the gallon is the US gallon of 231
            // in³. For example, 1 L returns about 61.024 in³.
            switch (pVolumeUnitType)
            {
                case VolumeUnitType.Inch3: return dSource * (125000000D / 2048383D); // "1 리터 = 61.02374409473228 입방인치"
                case VolumeUnitType.Feet3: return dSource * (1953125D / 55306341D); // "1 리터 = 0.0353146667214885 입방피트"
                case VolumeUnitType.Yard3: return dSource * (1953125D / 1493271207D); // "1 리터 = 0.0013079506567665 입방야드"
                case VolumeUnitType.Gallon: return dSource * (125000000D / 473176473D); // "1 리터 = 0.2641720523581484 미국 갤런"
                case VolumeUnitType.HOP: return dSource * (100000D / 18039D); // "1 리터 = 5.5442760469654696 흡"
                default: return Double.NaN;
            }
        }

        /// <summary>
        /// 입방인치를 계산합니다.
        /// </summary>
        /// <param name="pVolumeUnitType">부피 단위 종류</param>
        /// <param name="dSource">부피 값</param>
        /// <returns>계산된 입방인치 값</returns>
        /// <remarks>
        /// http://en.wikipedia.org/wiki/Cubic_foot
        /// http://en.wikipedia.org/wiki/Cubic_yard
        /// http://en.wikipedia.org/wiki/United_States_customary_units#Cubic_units
        /// http://en.wikipedia.org/wiki/Imperial_gallon
        /// http://terms.naver.com/entry.nhn?docId=1711796&cid=2988&categoryId=2988
        /// </remarks>
        public static double GetInch3(VolumeUnitType pVolumeUnitType, double dSource)
        {
            // The argument is in cubic inches and the result is in pVolumeUnitType. For example,
            // 231 in³ returns 1 gallon, and 1728 in³ returns 1 ft³.
            switch (pVolumeUnitType)
            {
                case VolumeUnitType.Liter: return dSource * (2048383D / 125000000D); // "1 입방인치 = 0.016387064 리터"
                case VolumeUnitType.Feet3: return dSource * (1D / 1728D); // "1 입방인치 = 0.000578703703704 입방피트"
                case VolumeUnitType.Yard3: return dSource * (1D / 46656D); // "1 입방인치 = 0.0000213367598079561 입방야드"
                case VolumeUnitType.Gallon: return dSource * (1D / 231D); // "1 입방인치 = 0.00432900432900433 미국 갤런"
                case VolumeUnitType.HOP: return dSource * (2048383D / 22548750D); // "1 입방인치 = 0.0908447513725812 흡"
                default: return Double.NaN;
            }
        }

        /// <summary>
        /// 입방피트를 계산합니다.
        /// </summary>
        /// <param name="pVolumeUnitType">부피 단위 종류</param>
        /// <param name="dSource">부피 값</param>
        /// <returns>계산된 입방피트 값</returns>
        /// <remarks>
        /// http://en.wikipedia.org/wiki/Cubic_yard
        /// http://en.wikipedia.org/wiki/United_States_customary_units#Cubic_units
        /// http://en.wikipedia.org/wiki/Imperial_gallon
        /// http://terms.naver.com/entry.nhn?docId=1711796&cid=2988&categoryId=2988
        /// </remarks>
        public static double GetFeet3(VolumeUnitType pVolumeUnitType, double dSource)
        {
            // The argument is in cubic feet and the result is in pVolumeUnitType, using 1 ft³ =
            // 1728 in³ = 1728/231 = 576/77 gallons.
            switch (pVolumeUnitType)
            {
                case VolumeUnitType.Liter: return dSource * (55306341D / 1953125D); // "1 입방피트 = 28.316846592 리터"
                case VolumeUnitType.Inch3: return dSource * (1728D / 1D); // "1 입방피트 = 1728 입방인치"
                case VolumeUnitType.Yard3: return dSource * (1D / 27D); // "1 입방피트 = 0.037037037037 입방야드"
                case VolumeUnitType.Gallon: return dSource * (576D / 77D); // "1 입방피트 = 7.48051948051948 미국 갤런"
                case VolumeUnitType.HOP: return dSource * (589934304D / 3758125D); // "1 입방피트 = 156.96666133470781 흡"
                default: return Double.NaN;
            }
        }

        /// <summary>
        /// 입방야드를 계산합니다.
        /// </summary>
        /// <param name="pVolumeUnitType">부피 단위 종류</param>
        /// <param name="dSource">부피 값</param>
        /// <returns>계산된 입방야드 값</returns>
        /// <remarks>
        /// http://en.wikipedia.org/wiki/United_States_customary_units#Cubic_units
        /// http://en.wikipedia.org/wiki/Imperial_gallon
        /// http://terms.naver.com/entry.nhn?docId=1711796&cid=2988&categoryId=2988
        /// </remarks>
        public static double GetYard3(VolumeUnitType pVolumeUnitType, double dSource)
        {
            // The argument is in cubic yards and the result is in pVolumeUnitType, using 1 yd³ =
            // 27 ft³ = 46656 in³.
            switch (pVolumeUnitType)
            {
                case VolumeUnitType.Liter: return dSource * (1493271207D / 1953125D); // "1 입방야드 = 764.5546752 리터"
                case VolumeUnitType.Inch3: return dSource * (46656D / 1D); // "1 입방야드 = 46656 입방인치"
                case VolumeUnitType.Feet3: return dSource * (27D / 1D); // "1 입방야드 = 27 입방피트"
                case VolumeUnitType.Gallon: return dSource * (15552D / 77D); // "1 입방야드 = 201.974025974 미국 갤런"
                case VolumeUnitType.HOP: return dSource * (15928226208D / 3758125D); // "1 입방야드 = 4238.449803637996 흡"
                default: return Double.NaN;
            }
        }

        /// <summary>
        /// 갤런을 계산합니다.
        /// </summary>
        /// <param name="pVolumeUnitType">부피 단위 종류</param>
        /// <param name="dSource">부피 값</param>
        /// <returns>계산된 갤런 값</returns>
        /// <remarks>
        /// http://en.wikipedia.org/wiki/Imperial_gallon
        /// http://terms.naver.com/entry.nhn?docId=1711796&cid=2988&categoryId=2988
        /// http://en.wikipedia.org/wiki/Litre
        /// </remarks>        
        public static double GetGallon(VolumeUnitType pVolumeUnitType, double dSource)
        {
            // The argument is in US gallons and the result is in pVolumeUnitType. For example, 1
            // gallon returns 3.785411784 L.
            switch (pVolumeUnitType)
            {
                case VolumeUnitType.Liter: return dSource * (473176473D / 125000000D); // "1 미국 갤런 = 3.785411784 리터 = 0.83267384 영 갤런"
                case VolumeUnitType.Inch3: return dSource * (231D / 1D); // "1 미국 갤런 = 231 입방인치"
                case VolumeUnitType.Feet3: return dSource * (77D / 576D); // "1 미국 갤런 = 0.133680555555556 입방피트"
                case VolumeUnitType.Yard3: return dSource * (77D / 15552D); // "1 미국 갤런 = 0.00495113803355662 입방야드"
                case VolumeUnitType.HOP: return dSource * (22532213D / 1073750D); // "1 미국 갤런 = 20.9880355479604 흡"
                default: return Double.NaN;
            }
        }

        /// <summary>
        /// 흡을 계산합니다.
        /// </summary>
        /// <param name="pVolumeUnitType">부피 단위 종류</param>
        /// <param name="dSource">부피 값</param>
        /// <returns>계산된 흡 값</returns>
        /// <remarks>
        /// http://terms.naver.com/entry.nhn?docId=1711796&cid=2988&categoryId=2988
        /// </remarks>
        public static double GetHOP(VolumeUnitType pVolumeUnitType, double dSource)
        {
            // The argument is in 흡 and the result is in pVolumeUnitType, using 1 흡 = 0.18039 L.
            // For example, 100 흡 returns 18.039 L.
            switch (pVolumeUnitType)
            {
                case VolumeUnitType.Liter: return dSource * (18039D / 100000D); // "1 흡 = 0.18039 리터"
                case VolumeUnitType.Inch3: return dSource * (22548750D / 2048383D); // "1 흡 = 11.00467418588202 입방인치"
                case VolumeUnitType.Feet3: return dSource * (3758125D / 589934304D); // "1 흡 = 0.006370412729889327 입방피트"
                case VolumeUnitType.Yard3: return dSource * (3758125D / 15928226208D); // "1 흡 = 0.00023590678052877544 입방야드"
                case VolumeUnitType.Gallon: return dSource * (1073750D / 22532213D); // "1 흡 = 0.04764992650504446 미국 갤런"
                default: return Double.NaN;
            }
        }
        #endregion

        #region 속력. GetMeterPerSecond(pSpeedUnitType, dSource), GetKilometerPerSecond(pSpeedUnitType, dSource), GetFeetPerSecond(pSpeedUnitType, dSource), GetMilePerSecond(pSpeedUnitType, dSource)

        /// <summary>
        /// 초당 미터를 계산합니다.
        /// </summary>
        /// <param name="pSpeedUnitType">속력 단위 종류</param>
        /// <param name="dSource">속력 값</param>
        /// <returns>계산된 초당 미터 값</returns>
        /// <remarks>http://en.wikipedia.org/wiki/Foot_per_second</remarks>
        public static double GetMeterPerSecond(SpeedUnitType pSpeedUnitType, double dSource)
        {
            switch (pSpeedUnitType)
            {
                // The argument is in meters per second and the result is in pSpeedUnitType. For
                // example, 1000 m/s returns 1 km/s.
                case SpeedUnitType.KilometerPerSecond: return dSource * (1D / 1000D); // "1 미터/초 = 0.001 킬로미터/초"
                case SpeedUnitType.FeetPerSecond: return dSource * (1250D / 381D); // "1 미터/초 = 3.28083989501312 피트/초"
                case SpeedUnitType.MilePerSecond: return dSource * (3125D / 1397D); // "1 미터/초 = 2.23693629205441 마일/초"
                default: return Double.NaN;
            }
        }

        /// <summary>
        /// 초당 킬로미터를 계산합니다.
        /// </summary>
        /// <param name="pSpeedUnitType">속력 단위 종류</param>
        /// <param name="dSource">속력 값</param>
        /// <returns>계산된 초당 킬로미터 값</returns>
        public static double GetKilometerPerSecond(SpeedUnitType pSpeedUnitType, double dSource)
        {
            switch (pSpeedUnitType)
            {
                // The argument is in kilometers per second and the result is in pSpeedUnitType.
                // For example, 2 km/s returns 2000 m/s.
                case SpeedUnitType.MeterPerSecond: return dSource * (1000D / 1D); // "1 킬로미터/초 = 1000 미터/초"
                case SpeedUnitType.FeetPerSecond: return dSource * (1250000D / 381D); // "1 킬로미터/초 = 3280.8398950131 피트/초"
                case SpeedUnitType.MilePerSecond: return dSource * (3125000D / 1397D); // "1 킬로미터/초 = 2236.93629205 마일/초"
                default: return Double.NaN;
            }
        }

        /// <summary>
        /// 초당 피트를 계산합니다.
        /// </summary>
        /// <param name="pSpeedUnitType">속력 단위 종류</param>
        /// <param name="dSource">속력 값</param>
        /// <returns>계산된 초당 피트 값</returns>
        public static double GetFeetPerSecond(SpeedUnitType pSpeedUnitType, double dSource)
        {
            switch (pSpeedUnitType)
            {
                // The argument is in feet per second and the result is in pSpeedUnitType. For
                // example, 10 ft/s returns 3.048 m/s.
                case SpeedUnitType.MeterPerSecond: return dSource * (381D / 1250D); // "1 피트/초 = 0.3048 미터/초"
                case SpeedUnitType.KilometerPerSecond: return dSource * (381D / 1250000D); // "1 피트/초 = 0.0003048 킬로미터/초"
                case SpeedUnitType.MilePerSecond: return dSource * (15D / 22D); // "1 피트/초 = 0.68181818181818 마일/초"
                default: return Double.NaN;
            }
        }

        /// <summary>
        /// 초당 마일을 계산합니다.
        /// </summary>
        /// <param name="pSpeedUnitType">속력 단위 종류</param>
        /// <param name="dSource">속력 값</param>
        /// <returns>계산된 초당 마일 값</returns>
        /// <remarks>http://en.wikipedia.org/wiki/Mile_per_hour</remarks>
        public static double GetMilePerSecond(SpeedUnitType pSpeedUnitType, double dSource)
        {
            switch (pSpeedUnitType)
            {
                // The argument is in the method's unit and the result is in pSpeedUnitType.
                case SpeedUnitType.MeterPerSecond: return dSource * (1397D / 3125D); // "1 마일/초 = 0.44704 미터/초"
                case SpeedUnitType.KilometerPerSecond: return dSource * (1397D / 3125000D); // "1 마일/초 = 0.00044704 킬로미터/초"
                case SpeedUnitType.FeetPerSecond: return dSource * (22D / 15D); // "1 마일/초 = 1.4666666666667 피트/초"
                default: return Double.NaN;
            }
        }
        #endregion

        #region 온도. GetCentigrade(dFahrenheit), GetFahrenheit(dCentigrade)

        /// <summary>
        /// 화씨온도를 섭씨온도로 계산합니다.
        /// </summary>
        /// <param name="dFahrenheit">화씨온도</param>
        /// <returns>계산된 섭씨온도</returns>
        /// <remarks>
        /// 섭씨온도 = (5 / 9) * (화씨 온도 - 32)
        /// http://academic.naver.com/view.nhn?dirId=103022&docId=8348578&cid=930074
        /// http://terms.naver.com/entry.nhn?docId=932235&cid=534&categoryId=534
        /// http://terms.naver.com/entry.nhn?docId=84047&cid=536&categoryId=536
        /// http://en.wikipedia.org/wiki/Conversion_of_units_of_temperature
        /// </remarks>
        public static double GetCentigrade(double dFahrenheit)
        {
            // (5/9) is evaluated as a double, so integer division cannot truncate it to 0. For
            // example, 212°F returns 100 and 32°F returns 0.
            try { return (5D / 9D) * (dFahrenheit - 32D); }
            catch (Exception ex) { throw new ExceptionManager(typeof(UnitConversionManager), "GetCentigrade(dFahrenheit)", ex); }
        }

        /// <summary>
        /// 섭씨온도를 화씨온도로 계산합니다.
        /// </summary>
        /// <param name="dCentigrade">섭씨온도</param>
        /// <returns>계산된 화씨온도</returns>
        /// <remarks>
        /// 화씨온도 = 1.8섭씨 온도 + 32
        /// http://terms.naver.com/entry.nhn?docId=172607&cid=355&categoryId=355
        /// </remarks>
        public static double GetFahrenheit(double dCentigrade)
        {
            // For example, 100°C returns 212 and -40°C returns -40. The two scales meet at -40.
            try { return 1.8D * dCentigrade + 32D; }
            catch (Exception ex) { throw new ExceptionManager(typeof(UnitConversionManager), "GetFahrenheit(dCentigrade)", ex); }
        }
        #endregion
    }
}
